/*
 * Holds one parsed record in mutable properties: a marker, two timestamps, a 16-bit checksum, two
 * reading lists and an error text, where a non-empty Error marks a failed parse.
 */
using System;
using System.Collections.Generic;

namespace image
{
    public class FIRecord
    {
        private int marker;

        public int Marker
        {
            get { return marker; }
            set { marker = value; }
        }

        private DateTime dt0;

        public DateTime DT0
        {
            get { return dt0; }
            set { dt0 = value; }
        }

        private DateTime dt1;

        public DateTime DT1
        {
            get { return dt1; }
            set { dt1 = value; }
        }

        private UInt16 crc;

        public UInt16 CRC
        {
            get { return crc; }
            set { crc = value; }
        }

        /// <summary>
        /// Neither reading list is created here, so both stay null until a parser assigns them.
        /// </summary>
        private List<UInt16> data0;

        public List<UInt16> Data0
        {
            get { return data0; }
            set { data0 = value; }
        }

        private List<UInt16> data1;

        public List<UInt16> Data1
        {
            get { return data1; }
            set { data1 = value; }
        }

        /// <summary>
        /// Starting empty means a new record reports no error.
        /// </summary>
        private string error = "";

        public string Error
        {
            get { return error; }
            set { error = value; }
        }

        /// <summary>
        /// Only the message length is checked, so any non-empty text, even whitespace, counts as a
        /// failure.
        /// </summary>
        public bool IsError()
        {
            return Error.Length > 0;
        }   
    }
}
