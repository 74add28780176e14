/*
 * A settings-style cell holding value, type, edit flag, numeric limits, colour, range text and
 * descriptor, with no span or record id. It is built from raw parts, from a VValue or from a
 * parser structure, and sorts and prints by its value's text.
 */
using ConsoleApp5;
using brasavel;
using System;
using System.Drawing;

namespace image
{
    public class VValueS : IComparable
    {
        public Object Value;
        public Type TypeValue;
        public byte IsEdit;

        public Single MinValue;
        public Single MaxValue;
        public int ColorArgb = Color.FromArgb(255, Color.Black).ToArgb();

        public String Range = String.Empty;
        public String Descriptor = String.Empty;

        public VValueS()
        {

        }

        public VValueS(object v, Type t)
        {
            this.TypeValue = t;
            this.Value = v;
        }

        /// <summary>
        /// Takes value, colour, edit flag, limits and range from the VValue; TypeValue and
        /// Descriptor stay unset.
        /// </summary>
        public VValueS(VValue vValue)
        {
            this.Value = vValue.Value;
            this.ColorArgb = vValue.ColorArgb;
            this.IsEdit = vValue.IsEdit;
            this.MinValue = vValue.MinValue;
            this.MaxValue = vValue.MaxValue;
            this.Range = vValue.Range;
        }

        /// <summary>
        /// Only value, edit flag, range, descriptor and type are stored, so colour stays black and
        /// both limits stay zero.
        /// </summary>
        public VValueS(String val, Byte ivg, Byte edit, String rng, String dscr, Type type)
        {
            this.Value = val;
            this.IsEdit = edit;
            this.Range = rng;
            this.Descriptor = dscr;
            this.TypeValue = type;
        }

        public VValueS(brasavel.IxnomexEHFParserWrapper.VVALUE_ORION orionVValueStruct)
        {
            this.Value = orionVValueStruct.Value == null ? "" : orionVValueStruct.Value;
            this.ColorArgb = ColorTranslator.FromHtml(orionVValueStruct.Color).ToArgb();
            this.IsEdit = Convert.ToByte(orionVValueStruct.IsEdit);
            this.MinValue = (float)orionVValueStruct.MinValue;
            this.MaxValue = (float)orionVValueStruct.MaxValue;
            this.Range = orionVValueStruct.Range;
        }

        /// <summary>
        /// Culture-sensitive comparison of the value texts, so "10" precedes "9"; obj must be a
        /// VValueS with a non-null Value.
        /// </summary>
        public int CompareTo(object obj)
        {
            VValueS castObj = obj as VValueS;
            return this.Value.ToString().CompareTo(castObj.Value.ToString());
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }
}
