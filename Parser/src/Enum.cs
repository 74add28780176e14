/*
 * Holds one named enumeration, with its index and its ValueEnum entries, and looks entries up by
 * their own Index.
 */
using System;
using System.Collections.Generic;

namespace Parser
{
    public class EnumItem
    {
        private string name = "";
        private int index = 0;
        private List<ValueEnum> _values = null;

        public EnumItem()
        {
            _values = new List<ValueEnum>();
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public int Index
        {
            get { return index; }
            set { index = value; }
        }
        public List<ValueEnum> Values
        {
            get { return _values; }
            set { _values = value; }

        }

        /// <summary>
        /// Scans the list in order and returns the first entry whose Index matches, so a duplicate
        /// index resolves to the earlier entry; returns null when nothing matches or the list is
        /// empty.
        /// </summary>
        public ValueEnum ValueInPosition(int index)
        {
            foreach (ValueEnum v in Values)
            {
                if (v.Index == index)
                    return v;
            }
            return null;
        }
    }
}
