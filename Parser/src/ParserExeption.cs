/*
 * This is the parser's own exception type; its three constructors pass the message and inner
 * exception straight to ApplicationException.
 */
using System;

namespace Parser
{
    public class ParserExeption : ApplicationException
    {
        public ParserExeption() : base() { }
        public ParserExeption(string m) : base(m) { }
        public ParserExeption(string m, Exception ie) : base(m, ie) { }
    }
}
