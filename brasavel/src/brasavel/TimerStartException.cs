/*
 * An ApplicationException subclass that only carries a caller-supplied message.
 */
using System;

namespace brasavel
{
    public class TimerStartException : ApplicationException
    {
        public TimerStartException(String message) : base(message) { }
    }
}
