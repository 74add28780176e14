/*
 * A journal-style cell carrying value, type, column span, colour and record id, with no edit flag
 * or limits. It is built empty, from a value and type, from a VValue, from explicit fields or from
 * a parser structure, and it sorts and prints by its value's text.
 */
using brasavel;
using ConsoleApp5;
using System;
using System.Drawing;

namespace image
{
    public class VValueJ : IComparable
    {
        public byte FirstSpan;
        public byte LastSpan;
        public byte IsValueGraph;
        public Object Value;
        public Type TypeValue;
        public int ColorArgb = Color.FromArgb(255, Color.Black).ToArgb();
        public Int32 IDR_Record = 99;
        public String Descriptor = String.Empty;

        public VValueJ()
        {

        }

        public VValueJ(object v, Type t)
        {
            this.TypeValue = t;
            this.Value = v;
        }

        /// <summary>
        /// Copies spans, value, graph flag, record id and colour; TypeValue and Descriptor are left
        /// unset.
        /// </summary>
        public VValueJ(VValue vValue)
        {
            this.FirstSpan = vValue.FirstSpan;
            this.LastSpan = vValue.LastSpan;
            this.Value = vValue.Value;
            this.IsValueGraph = vValue.IsValueGraph;
            this.IDR_Record = vValue.IDR_Record;
            this.ColorArgb = vValue.ColorArgb;
        }

        /// <summary>
        /// color goes through ColorTranslator.FromHtml, so a hex string such as "#00FF00" becomes
        /// opaque green; spans stay zero.
        /// </summary>
        public VValueJ(Byte ivg, Int32 idr, Object val, Type type, String color)
        {
            this.IsValueGraph = ivg;
            this.IDR_Record = idr;
            this.Value = val;
            this.TypeValue = type;
            ColorArgb = ColorTranslator.FromHtml(color).ToArgb();
        }

        public VValueJ(brasavel.IxnomexEHFParserWrapper.VVALUE_ORION orionVValueStruct)
        {
            this.FirstSpan = Convert.ToByte(orionVValueStruct.FirstSpan);
            this.LastSpan = Convert.ToByte(orionVValueStruct.LastSpan);
            // Null parser values become an empty string, so CompareTo and ToString have a non-null
            // Value for cells built here.
            this.Value = orionVValueStruct.Value == null ? "" : orionVValueStruct.Value;
            this.IsValueGraph = Convert.ToByte(orionVValueStruct.IsValueGraph);
            this.IDR_Record = Convert.ToInt32(orionVValueStruct.IDR);
            this.ColorArgb = ColorTranslator.FromHtml(orionVValueStruct.Color).ToArgb();
        }

        public int CompareTo(object obj)
        {
            VValueJ castObj = obj as VValueJ;
            return this.Value.ToString().CompareTo(castObj.Value.ToString());
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }
}
