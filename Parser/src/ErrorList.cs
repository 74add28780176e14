/*
 * Collects ErrorDescription records in a list and answers queries by severity: whether any exist,
 * how many, and which ones. Each query is a linear scan over whatever list Errors currently holds,
 * and the setter can replace that list outright.
 */
using System.Collections.Generic;


namespace Parser
{
    public class ErrorList
    {
        List<ErrorDescription> er = new List<ErrorDescription>();

        public List<ErrorDescription>Errors
        {
            get
            {
                return er;
            }
            set
            {
                er = value;
            }
        }

        /// <summary>
        /// A null argument is not stored but is still passed back, so the result always equals the
        /// argument.
        /// </summary>
        public ErrorDescription Add(ErrorDescription e)
        {
            if (e != null)
            {
              er.Add(e);
            }
            return e;
        }


        /// <summary>
        /// Builds a new record, stamped with the current time, and stores it.
        /// </summary>
        public ErrorDescription Add(ErrorDescription.ErrorType type, string s)
        {
           return Add(new ErrorDescription(type, s));
        }

        public void Clear()
        {
            er.Clear();
        }


        /// <summary>
        /// This stops at the first match; an empty list gives false.
        /// </summary>
        public bool ContainErrors(ErrorDescription.ErrorType ter)
        {
          foreach(ErrorDescription e in er)
          {
              if (ter == e.TError)return true;
          }
          return false;
        }

        public int ContainCountErrors(ErrorDescription.ErrorType ter)
        {
            int i = 0;
            foreach (ErrorDescription e in er)
            {
                if (ter == e.TError)i++;
            }
            return i;
        }

       /// <summary>
       /// This returns a new list on each call, but the records in it are the same objects as in
       /// the stored list, so editing one changes both.
       /// </summary>
       public List<ErrorDescription> GetFilteredErrors(ErrorDescription.ErrorType ter)
        {
            List<ErrorDescription> errs = new List<ErrorDescription>();

            foreach (ErrorDescription e in er)
            {
                if (ter == e.TError)
                    errs.Add(e);
            }
          return errs;
        }
    }
}
