/*
 * Serializable holder of three string properties: bText, bToolTipText and FilterString.
 */
using System;

namespace brasavel.FilterButtonsControl
{
    [Serializable()]
    public class FilterButtonInfo
    {
        public string bText { get; set; }
        public string bToolTipText { get; set; }
        public string FilterString { get; set; } 
    }
}
