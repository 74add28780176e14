/*
 * A BlockXML block that adds a single enumeration ID, 0 by default, to the inherited Name, Type
 * and Position.
 */
using System;


namespace Parser
{
    public class SystemMessages : BlockXML
    {


        private int enum_id;
        public int EnumID
        {
            get { return enum_id; }
            set { enum_id = value; }
        }
        public SystemMessages()
        {
            Name = "";
            Type = 0;
            Position = 0;
        }


    }
}
