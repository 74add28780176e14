/*
 * Plain record of one journal block: its number, the time span it covers, and its start and end
 * positions and row numbers.
 */
using System;

namespace image
{
    public class ARH_JournalBlockInfo
    {
        public int BlockNumber;
        public DateTime StartDateTime;
        public DateTime EndDateTime;
        public int StartPosition;
        public int EndPosition;
        public int StartRowNumber;
        public int EndRowNumber;
    }
}
