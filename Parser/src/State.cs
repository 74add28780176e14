/*
 * A BlockXML block with an Old flag and two enumeration IDs, EnumON and EnumOFF, which start as
 * false and 0; the constructor clears the inherited Name, Type and Position.
 */
using System;


namespace Parser
{
    public class State:BlockXML
    {

        private bool old = false;
        private int turn_on_enum = 0;
        private int turn_off_enum = 0;

        public bool Old
        {
            get { return old; }
            set { old = value; }
        }
        public int EnumON
        {
            get { return turn_on_enum; }
            set { turn_on_enum = value; }
        }
        public int EnumOFF
        {
            get { return turn_off_enum; }
            set { turn_off_enum = value; }
        }

        public State()
        {
            Name = "";
            Type = 0;
            Position = 0;
        }
    }
}
