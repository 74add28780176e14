/*
 * A data holder for one setting entry: its index, group, format and enumeration IDs, unit text and
 * position, plus an edit flag byte, a list of bytes, a range string and numeric minimum and
 * maximum values. It has no logic of its own; Settings.ValueInPosition finds entries by their
 * Position.
 */
using System;
using System.Collections.Generic;

namespace Parser
{
    public class ValueSetting
    {

        /// <summary>
        /// Numeric IDs and the position start at -1, not 0, so a field that was never assigned can
        /// be told apart from one set to 0; note that Settings.ValueInPosition(-1) would match an
        /// entry whose Position was never set.
        /// </summary>
        private int index = -1;
        private int group_id = -1;
        private int format_id = -1;
        private string dimension = string.Empty;
        private int val_enum_id = -1;
        private int position = -1;

        /// <summary>
        /// The byte list starts empty rather than null, so callers can add to it straight away.
        /// </summary>
        private List<byte> indexesBinaryList = new List<byte>();
        private byte isEdit = 0;

        private string range = string.Empty;
        /// <summary>
        /// The minimum and maximum also start at -1; the Range text and these two numbers are
        /// separate fields, and nothing here keeps them consistent.
        /// </summary>
        private float minValue = -1;
        private float maxValue = -1;

        public int Index
        {
            get { return index; }
            set { index = value; }
        }
        public int GroupID
        {
            get { return group_id; }
            set { group_id = value; }
        }
        public int FormatID
        {
            get { return format_id; }
            set { format_id = value; }
        }
        public string Dimension
        {
            get { return dimension; }
            set { dimension = value; }
        }
        public int EnumID
        {
            get { return val_enum_id; }
            set { val_enum_id = value; }
        }
        public int Position
        {
            get { return position; }
            set { position = value; }
        }
        public List<byte> IndexesBinaryList
        {
            get { return indexesBinaryList; }
            set { indexesBinaryList = value; }
        }
        public byte IsEdit
        {
            get { return isEdit; }
            set { isEdit = value; }
        }
        public string Range
        {
            get { return range; }
            set { range = value; }
        }
        public float MinValue
        {
            get { return minValue; }
            set { minValue = value; }
        }
        public float MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; }
        }
    }

}
