using System.Runtime.InteropServices;
using System;

namespace brasavel.IxnomexEHFParserWrapper
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public unsafe struct VVALUE_ORION
    {
        //____Координаты начального пролёта для конкретного ACU_PARAM
        public int FirstSpan;
        //____Координата конечного пролёта для конкретного ACU_PARAM
        public int LastSpan;
        //____Это значение или диапазон(пролёт) значений
        public bool IsSpan;
        //____Символьное значение параметра
        [MarshalAs(UnmanagedType.LPStr)]
        public string Value;
        //____ID ячейки в таблице ValueGrid
        public int IDR;
        //____Попадает ли это значение в график
        public int IsValueGraph;
        //____Цвет, который отражен в диапазоне, для регистратора
        [MarshalAs(UnmanagedType.LPStr)]
        public string Color;
        //____Редактируется ли диапазон(Runtime проигрыватель)
        public bool IsEdit;
        //____название значения
        [MarshalAs(UnmanagedType.LPStr)]
        public string Range;
        //____Minimum value
        public double MinValue;
        //____Maximum value
        public double MaxValue;
        //____Указатель на следующую структуру, которая связана с данной структурой
        public IntPtr pNextItem;
    }
}
