/*
 * Holds one archive table cell: its value and type, the column span it covers, colour, edit flag,
 * numeric limits, range and descriptor text and a record id. It is filled from a parser structure
 * or from the opVValueJ and opVValueS shapes, orders by the text of its value and prints as that
 * value.
 */
using brasavel;
using ConsoleApp5;
using System;
using System.Data.SqlTypes;
using System.Drawing;

namespace image
{
    public class VValue : IComparable
    {
        public byte FirstSpan;
        public byte LastSpan;
        public byte IsValueGraph;
        public Object Value;
        public Type TypeValue;
        public byte IsEdit;
        public float MinValue;
        public float MaxValue;
        /// <summary>
        /// Defaults to opaque black, so a cell whose constructor sets no colour still carries a
        /// valid ARGB value.
        /// </summary>
        public int ColorArgb = Color.FromArgb(255, Color.Black).ToArgb();
        public String Range = String.Empty;
        public String Descriptor = String.Empty;
        public Int32 IDR_Record = 99;
        public Byte FormatID = 0;

        public VValue()
        {

        }

        public VValue(object v, Type t)
        {
            this.TypeValue = t;
            this.Value = v;
        }

        /// <summary>
        /// A null parser value becomes an empty string; the colour text goes through
        /// ColorTranslator.FromHtml, so "#FF0000" gives opaque red.
        /// </summary>
        public VValue(brasavel.IxnomexEHFParserWrapper.VVALUE_ORION orionVValueStruct)
        {
            this.FirstSpan = Convert.ToByte(orionVValueStruct.FirstSpan);
            this.LastSpan = Convert.ToByte(orionVValueStruct.LastSpan);
            this.Value = orionVValueStruct.Value == null ? "" : orionVValueStruct.Value;
            this.IsValueGraph = Convert.ToByte(orionVValueStruct.IsValueGraph);
            this.IDR_Record = Convert.ToInt32(orionVValueStruct.IDR);
            this.ColorArgb = ColorTranslator.FromHtml(orionVValueStruct.Color).ToArgb();
            this.IsEdit = Convert.ToByte(orionVValueStruct.IsEdit);
            this.MinValue = (float)orionVValueStruct.MinValue;
            this.MaxValue = (float)orionVValueStruct.MaxValue;
            this.Range = orionVValueStruct.Range;
        }

        public VValue(opVValueJ orionVValueJ)
        {
            this.FirstSpan = orionVValueJ.FirstSpan;
            this.LastSpan = orionVValueJ.LastSpan;
            this.Value = orionVValueJ.Value;
            this.IsValueGraph = orionVValueJ.IsValueGraph;
            this.TypeValue = orionVValueJ.TypeValue;
            this.IDR_Record = orionVValueJ.IDR;
            this.ColorArgb = ColorTranslator.FromHtml(orionVValueJ.ColorArgb).ToArgb();
        }

        /// <summary>
        /// Spans stay zero, colour black and record id 99.
        /// </summary>
        public VValue(opVValueS orionVValueS)
        {
            this.Value = orionVValueS.Value;
            this.IsValueGraph = orionVValueS.IsValueGraph;
            this.TypeValue = orionVValueS.TypeValue;
            this.IsEdit = orionVValueS.IsEdit;
            this.Descriptor = orionVValueS.Descriptor;
            this.Range = orionVValueS.Range;
        }

        /// <summary>
        /// Culture-sensitive comparison of the value texts, so "10" sorts before "9"; obj must be a
        /// VValue with a non-null Value.
        /// </summary>
        public int CompareTo(object obj)
        {
            VValue castObj = obj as VValue;
            return this.Value.ToString().CompareTo(castObj.Value.ToString());
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }
}
