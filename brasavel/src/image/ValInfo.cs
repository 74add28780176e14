/*
 * Holds one value setting with its raw words, two VValue objects and caption strings; strings
 * start empty, the list and VValues null.
 */
using System.Collections.Generic;
using Parser;

namespace image
{
    public class ValInfo
    {
        public Parser.ValueSetting valueSetting;

        public List<ushort> Words_5;

        public VValue VValue;
        public VValue VValueBinary;

        public string upos1 = string.Empty;
        public string upos2 = string.Empty;

        public string captionSettings = string.Empty;
    }
}
