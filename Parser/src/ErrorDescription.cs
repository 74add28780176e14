/*
 * A single diagnostic record holds a severity, a message text, a free-form tag object and a
 * timestamp. Every constructor records the creation time. The three Is flags each compare the
 * stored severity against one enum value, so exactly one of them is true for a given record.
 */
using System;

namespace Parser
{
    public class ErrorDescription
    {
        /// <summary>
        /// The numeric values are fixed at 0, 1 and 2, rising from Message to Critical.
        /// </summary>
        public enum ErrorType {Message = 0,Warning = 1,Critical = 2};
        DateTime dt;

        private object tag = null;
        /// <summary>
        /// A record built with the parameterless constructor is a Message with empty text.
        /// </summary>
        private ErrorType etype = ErrorType.Message;
        private string error = "";

        public ErrorDescription()
        {
            // This is local clock time, not UTC, and the DateTime setter can overwrite it later.
            dt = DateTime.Now;
        }

        /// <summary>
        /// Chaining to this() sets the timestamp first, then the severity and the message.
        /// </summary>
        public  ErrorDescription(ErrorType type ,string mess):this()
        {
            etype = type;
            error = mess;
        }

        public ErrorType TError
        {
            get
            {
                return etype;
            }
            set
            {
                etype = value;
            }
        }

        public string Error
        {
            get
            {
                return error;
            }
            set
            {
                error = value;
            }
        }

        public DateTime DateTime
        {
            get
            {
                return dt;
            }
            set
            {
                dt = value;
            }
        }

        public object Tag
        {
            get
            {
                return tag;
            }
            set
            {
                tag = value;
            }
        }

       public bool IsCritical
       {
           get
           {
               return etype == ErrorType.Critical;
           }
       }

       public bool IsWarning
       {
           get
           {
               return etype == ErrorType.Warning;
           }
       }

       public bool IsMessage
       {
           get
           {
               return etype == ErrorType.Message ;
           }
       }
    }
}
