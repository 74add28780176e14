/*
 * A BlockXML block with no data of its own; its constructor sets Position to 1 rather than 0.
 */
using System;


namespace Parser
{
    public class SettingsChange:BlockXML
    {
        public SettingsChange()
        {
            Name = "";
            Position = 1;
            Type = 0;
        }

    }
}
