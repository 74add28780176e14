/*
 * A BlockXML block holding a Parameter list; the constructor assigns it through the Parametrs
 * property, so the list starts empty rather than null.
 */
using System;
using System.Collections.Generic;

namespace Parser
{
    public class Transient : BlockXML
    {

        List<Parameter> _parameter;
        public List<Parameter> Parametrs
        {
            get { return _parameter; }
            set { _parameter = value; }
        }

        public Transient()
        {
            Name = "";
            Parametrs = new List<Parameter>();
            Type = 0;
            Position = 0;
        }

    }
}
