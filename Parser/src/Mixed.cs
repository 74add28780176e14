/*
 * Has the same shape as Launches: a BlockXML block with a Parameter list and message, on and off
 * enumeration IDs.
 */
using System.Collections.Generic;

namespace Parser
{
    public class Mixed : BlockXML
    {

        private List<Parameter> _parameters = null;

        public List<Parameter> Parametrs
        {
            get { return _parameters; }
            set { _parameters = value; }
        }


        /// <summary>
        /// These IDs stay 0 until whatever code fills the block assigns them.
        /// </summary>
        private int messageEID = 0;
        private int onEID = 0;
        private int offEID = 0;

        public int MessageEnumID
        {
            get { return messageEID; }
            set { messageEID = value; }
        }
        public int OnEnumID
        {
            get { return onEID; }
            set { onEID = value; }
        }
        public int OffEnumID
        {
            get { return offEID; }
            set { offEID = value; }
        }

        /// <summary>
        /// Clears the inherited fields and starts the parameter list empty, not null.
        /// </summary>
        public Mixed()
        {
            Name = "";
            Position = 0;
            Type = 0;
            _parameters = new List<Parameter>();
        }

    }
}
