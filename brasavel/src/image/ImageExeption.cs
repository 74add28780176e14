/*
 * Defines an ApplicationException subclass for processing errors and passes any message and inner
 * exception to its base.
 */
using System;

namespace image
{
    public class ImageExeption : ApplicationException
    {
        public ImageExeption()
        {
        }

        public ImageExeption(string m) : base(m)
        {
        }

        public ImageExeption(string m, Exception ie) : base(m, ie)
        {
        }
    }
}
