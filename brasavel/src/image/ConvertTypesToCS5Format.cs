/*
 * Defines the cell value wrappers that grids display and the Excel export reads. VValue carries
 * the full set of fields; VValueJ keeps spans, graph flag, record number and colour; VValueS keeps
 * edit limits, range and descriptor. Each can be built from the parser's VVALUE_ORION struct, and
 * VValueJ and VValueS can also be built from a VValue by copying their subset. All three compare
 * and print through Value's string form, so sorting is textual: "10" sorts before "9".
 * ImageExeption is a plain ApplicationException subclass.
 */
using image;
using brasavel;
using System;

namespace image
{
    public class VValue : IComparable
    {
        public object Value;
        public Type TypeValue;
        public Byte FirstSpan = 0;
        public Byte LastSpan = 0;
        public Byte IsValueGraph = 0;
        /// <summary>
        /// Defaults to opaque black stored as a packed ARGB integer; IDR_Record defaults to 99 when
        /// no source sets it.
        /// </summary>
        public int ColorArgb = System.Drawing.Color.FromArgb(255, System.Drawing.Color.Black).ToArgb();
        public Byte IsEdit = 0;
        public float MinValue = 0;
        public float MaxValue = 0;
        public Byte FormatID = 0;
        public string Range = String.Empty;
        public string Descriptor = string.Empty;
        public int IDR_Record = 99;

        public VValue()
        {

        }
        /// <summary>
        /// Sets only the value and its type; every other field keeps its default.
        /// </summary>
        public VValue(object v, Type t)
        {
            TypeValue = t;
            Value = v;
        }
        /// <summary>
        /// A null Value becomes "". Convert.ToByte throws for numbers outside 0 to 255, and
        /// ColorTranslator.FromHtml parses html colour text such as "#FF0000" or a colour name.
        /// TypeValue is not set here and stays null.
        /// </summary>
        public VValue(IxnomexEHFParserWrapper.VVALUE_ORION orionVValueStruct)
        {
            FirstSpan = Convert.ToByte(orionVValueStruct.FirstSpan);  //4 значения + смещение в картинке
            LastSpan = Convert.ToByte(orionVValueStruct.LastSpan);  //Откладывается из таблицы пакетов, 1 значение+смещение
            Value = (orionVValueStruct.Value) == null ? "" : orionVValueStruct.Value;  //Всегда заполняется - 0x00 это "не определено. Все прочие считаются определенными
            IsValueGraph = Convert.ToByte(orionVValueStruct.IsValueGraph);//Откладывается из таблицы пакетов в соостветствии с документом "Состав архивов КСУ"
            IDR_Record = Convert.ToInt32(orionVValueStruct.IDR);//Номер записи из журнала ksu[0].idr
            ColorArgb = System.Drawing.ColorTranslator.FromHtml(orionVValueStruct.Color).ToArgb();
            IsEdit = Convert.ToByte(orionVValueStruct.IsEdit); //Признак возможности редактирования c панели оператора(1 - можно 0 - нет)
            MinValue = (float)orionVValueStruct.MinValue; //Ограничение на минимальное значение, «ниже которого оператор не может ввести значение»
            MaxValue = (float)orionVValueStruct.MaxValue; //Ограничение на максимальное значение, «выше которого оператор не может ввести значение»
            Range = orionVValueStruct.Range; //Описание, которое выводится в диалоговом окне ввода
        }
        /// <summary>
        /// Создает новый объект из VValue (CS5)
        /// </summary>
        /// <param name="orionVValueJ"></param>
        public VValue(ConsoleApp5.opVValueJ orionVValueJ)
        {
            // Copies the span, graph, type, record number and colour fields; the colour text is
            // parsed as html like in the struct constructor. The edit limits and range keep their
            // defaults.
            FirstSpan = orionVValueJ.FirstSpan;
            LastSpan = orionVValueJ.LastSpan;
            Value = orionVValueJ.Value;
            IsValueGraph = orionVValueJ.IsValueGraph;
            TypeValue = orionVValueJ.TypeValue;
            IDR_Record = orionVValueJ.IDR;
            ColorArgb = System.Drawing.ColorTranslator.FromHtml(orionVValueJ.ColorArgb).ToArgb();
        }
        /// <summary>
        /// Создает новый объект из VValue (CS5)
        /// </summary>
        /// <param name="orionVValueS"></param>
        public VValue(ConsoleApp5.opVValueS orionVValueS)
        {
            // Copies only value, type and edit-related fields; spans, colour and record number
            // keep their defaults.
            Value = orionVValueS.Value;
            IsValueGraph = orionVValueS.IsValueGraph;
            TypeValue = orionVValueS.TypeValue;
            IsEdit = orionVValueS.IsEdit;
            Descriptor = orionVValueS.Descriptor;
            Range = orionVValueS.Range;
        }
        /// <summary>
        /// Uses the current culture's string comparison of both values' text, not a numeric
        /// comparison.
        /// </summary>
        public int CompareTo(object obj)
        {
            VValue ob2 = obj as VValue;
            return this.Value.ToString().CompareTo(ob2.Value.ToString());
        }
        /// <summary>
        /// Возвращает текущее значение VValue
        /// </summary>
        /// <returns>Значение VValue</returns>
        public override string ToString()
        {
            return Value.ToString();
        }
    }

    /// <summary>
    /// Holds the span, graph flag, record number and colour that the Excel export reads when
    /// merging cells.
    /// </summary>
    public class VValueJ : IComparable
    {
        public object Value;
        public Type TypeValue;
        public Byte FirstSpan = 0;
        public Byte LastSpan = 0;
        public Byte IsValueGraph = 0;
        public int ColorArgb = System.Drawing.Color.FromArgb(255, System.Drawing.Color.Black).ToArgb();
        public int IDR_Record = 99;
        public string Descriptor = string.Empty;

        public VValueJ()
        {

        }
        public VValueJ(object v, Type t)
        {
            TypeValue = t;
            Value = v;
        }
        /// <summary>
        /// Copies only the shared journal fields; TypeValue is not copied and stays null.
        /// </summary>
        public VValueJ(VValue vValue)
        {
            FirstSpan = vValue.FirstSpan;
            LastSpan = vValue.LastSpan;
            Value = vValue.Value;
            IsValueGraph = vValue.IsValueGraph;
            IDR_Record = vValue.IDR_Record;
            ColorArgb = vValue.ColorArgb;
        }
        /// <summary>
        /// The colour arrives as html text and is parsed into ARGB.
        /// </summary>
        public VValueJ(byte ivg,int idr, object val, Type type, string color)
        {
            IsValueGraph = ivg;
            IDR_Record = idr;
            Value = val;
            TypeValue = type;
            ColorArgb = System.Drawing.ColorTranslator.FromHtml(color).ToArgb();
        }
        /// <summary>
        /// Same conversion as VValue's struct constructor, but limited to this class's fields;
        /// TypeValue stays null.
        /// </summary>
        public VValueJ(IxnomexEHFParserWrapper.VVALUE_ORION orionVValueStruct)
        {
            FirstSpan = Convert.ToByte(orionVValueStruct.FirstSpan);
            LastSpan = Convert.ToByte(orionVValueStruct.LastSpan);
            Value = (orionVValueStruct.Value) == null ? "" : orionVValueStruct.Value;
            IsValueGraph = Convert.ToByte(orionVValueStruct.IsValueGraph);
            IDR_Record = Convert.ToInt32(orionVValueStruct.IDR);
            ColorArgb = System.Drawing.ColorTranslator.FromHtml(orionVValueStruct.Color).ToArgb();
        }
        public int CompareTo(object obj)
        {
            VValueJ ob2 = obj as VValueJ;
            return this.Value.ToString().CompareTo(ob2.Value.ToString());
        }
        /// <summary>
        /// Возвращает текущее значение VValueJ
        /// </summary>
        /// <returns>Значение VValueJ</returns>
        public override string ToString()
        {
            return Value.ToString();
        }
    }
    /// <summary>
    /// Holds the edit flag, min/max limits, range and descriptor; it has no spans or record number.
    /// </summary>
    public class VValueS : IComparable
    {
        public object Value;
        public Type TypeValue;
        public int ColorArgb = System.Drawing.Color.FromArgb(255, System.Drawing.Color.Black).ToArgb();
        public Byte IsEdit = 0;
        public float MinValue = 0;
        public float MaxValue = 0;
        public string Range = String.Empty;
        public string Descriptor = string.Empty;

        public VValueS()
        {

        }
        public VValueS(object v, Type t)
        {
            TypeValue = t;
            Value = v;
        }
        /// <summary>
        /// TypeValue and Descriptor are not copied and keep their defaults.
        /// </summary>
        public VValueS(VValue vValue)
        {
            Value = vValue.Value;
            ColorArgb = vValue.ColorArgb;
            IsEdit = vValue.IsEdit;
            MinValue = vValue.MinValue;
            MaxValue = vValue.MaxValue;
            Range = vValue.Range;
        }
        public VValueS(string val, byte ivg, Byte edit, string rng, string dscr, Type type)
        {
            Value = val;
            IsEdit = edit;
            Range = rng;
            Descriptor = dscr;
            TypeValue = type;
        }
        /// <summary>
        /// A null Value becomes ""; the colour text is parsed as html, and the limits are cast to
        /// float.
        /// </summary>
        public VValueS(IxnomexEHFParserWrapper.VVALUE_ORION orionVValueStruct)
        {
            Value = (orionVValueStruct.Value) == null ? "" : orionVValueStruct.Value;
            ColorArgb = System.Drawing.ColorTranslator.FromHtml(orionVValueStruct.Color).ToArgb();
            IsEdit = Convert.ToByte(orionVValueStruct.IsEdit);
            MinValue = (float)orionVValueStruct.MinValue;
            MaxValue = (float)orionVValueStruct.MaxValue;
            Range = orionVValueStruct.Range;
        }
        /// <summary>
        /// Textual comparison of the Value strings, the same as in the other two wrappers.
        /// </summary>
        public int CompareTo(object obj)
        {
            VValueS ob2 = obj as VValueS;
            return this.Value.ToString().CompareTo(ob2.Value.ToString());
        }
        /// <summary>
        /// Возвращает текущее значение VValueS
        /// </summary>
        /// <returns>Значение VValueS</returns>
        public override string ToString()
        {
            return Value.ToString();
        }
    }
    
    /// <summary>
    /// Offers the three usual constructors: none, a message, or a message with an inner exception.
    /// </summary>
    public class ImageExeption : System.ApplicationException
    {
        public ImageExeption() { }
        public ImageExeption(string m) : base(m) { }
        public ImageExeption(string m, Exception ie) : base(m, ie) { }

    }
}
