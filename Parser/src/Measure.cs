/*
 * A BlockXML block holding only a list of Parameter items; the constructor clears the inherited
 * Name, Position and Type and starts the list empty.
 */
using System.Collections.Generic;

namespace Parser
{
    public class Measure : BlockXML
    {

        private List<Parameter> _parameters = null;

        public List<Parameter> Parametrs
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        public Measure()
        {
            Name = "";
            Position = 0;
            Type = 0;
            _parameters = new System.Collections.Generic.List<Parameter>();
        }

    }
}
