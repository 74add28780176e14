/*
 * Parses the fixed-size text header at the start of a log. The first 155 bytes of a stream are
 * read as ASCII, cut at the first colon, split on dashes, and must start with the tag "A0". The
 * stream constructor runs ReadHeadAV, then ReadBlockHead, ExtractHeaderElements and
 * ReadingLogHeaderElements; the string constructor starts at ExtractHeaderElements with the text
 * already in hand. The 14 numeric fields fill the properties by position: paired bytes are decoded
 * into letters by GetSymbol, and packed numbers are split into dates and times. ReadHead decodes a
 * longer 20-field layout with hex-coded serial numbers and dates, and the format checks raise
 * ImageExeption.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using Parser;

namespace image
{
    [Serializable]
    public class ImageHead
    {
        /// <summary>
        /// Excluded from serialization; only the parsing methods use it, to turn header fields into
        /// numbers and dates.
        /// </summary>
        [NonSerialized]
        ImageTools tool = new ImageTools();

        /// <summary>
        /// Configuration number taken unchanged from the first header field; IsCorrectConfig
        /// compares against it.
        /// </summary>
        ushort isa;
        string place = string.Empty;
        string node = string.Empty;
        string hole = string.Empty;
        uint serial_number;
        private DateTime dt_read;  
        /// <summary>
        /// Stays "0" until a header is parsed.
        /// </summary>
        string version = "0";
        ushort blocks_count;
        private string nameSU;
        private string serialNumberSU;
        private DateTime manufactureDateSU;
        private string nameKSU;
        private string serialNumberKSU;
        private DateTime manufactureDateKSU;
        private DateTime generationDateKSU;
        private DateTime installationDateKSU;
        private DateTime lastTurnDate;
        private DateTime lastShutdownDate;
        /// <summary>
        /// Header text before the first colon; only the stream constructor fills it, so it stays
        /// null when the object is built from a string.
        /// </summary>
        private string hexHeaderString;

        /// <summary>
        /// ReadBlockHead reads from the current position and then sets Position to 0, so the stream
        /// is left at its start.
        /// </summary>
        public ImageHead(Stream st)
        {
            if (st == null)
            {
                throw new ImageExeption("Поток данных не доступен.");
            }
            ReadHeadAV(st);
        }

        /// <summary>
        /// Expects the same dash-separated text that ReadBlockHead returns; HexHeaderString is not
        /// set on this path.
        /// </summary>
        public ImageHead(String Head)
        {
            ReadingLogHeaderElements(ExtractHeaderElements(Head));
        }

        public ushort ISA
        {
            get { return isa; }
            set { isa = value; }
        }

        public string ISA2STR
        {
            get
            {
                // DivRem returns the quotient into sec and the remainder into min, and min is
                // printed first: for isa 1234, sec is 12 and min is 34, giving "34.012".
                long min=0, sec = Math.DivRem(isa, 100, out min);
                return String.Format("{0:D}.{1:D3}", min, sec);
            }
        }

        public string Place
        {
            get { return place; }
            set { place = value; }
        }

        public string Node
        {
            get { return node; }
            set { node = value; }
        }

        public string Hole
        {
            get { return hole; }
            set { hole = value; }
        }

        public uint SerialNum
        {
            get { return serial_number; }
            set { serial_number = value; }
        }

        public DateTime ReadDateKSU
        {
            get { return dt_read; }
            set { dt_read = value; }
        }

        public string SoftVersion
        {
            get { return version; }
            set { version = value; }
        }

        public ushort BlocksCount
        {
            get { return blocks_count; }
            set { blocks_count = value; }
        }


        //AV
        public string NameSU
        {
            get { return nameSU; }
            set { nameSU = value; }
        }

        public string SerialNumberSU
        {
            get { return serialNumberSU; }
            set { serialNumberSU = value; }
        }

        public DateTime ManufactureDateSU
        {
            get { return manufactureDateSU; }
            set { manufactureDateSU = value; }
        }

        public string NameKSU
        {
            get { return nameKSU; }
            set { nameKSU = value; }
        }

        public string SerialNumberKSU
        {
            get { return serialNumberKSU; }
            set { serialNumberKSU = value; }
        }

        public DateTime ManufactureDateKSU
        {
            get { return manufactureDateKSU; }
            set { manufactureDateKSU = value; }
        }

        public DateTime GenerationDateKSU
        {
            get { return generationDateKSU; }
            set { generationDateKSU = value; }
        }

        public DateTime InstallationDateKSU
        {
            get { return installationDateKSU; }
            set { installationDateKSU = value; }
        }

        public DateTime LastTurnDate
        {
            get { return lastTurnDate; }
            set { lastTurnDate = value; }
        }

        public DateTime LastShutdownDate
        {
            get { return lastShutdownDate; }
            set { lastShutdownDate = value; }
        }

        public List<ErrorDescription> Errors
        {
            get { return error; }
        }

        private List<ErrorDescription> error = new List<ErrorDescription>();

        public string HexHeaderString
        {
            get { return hexHeaderString; }
        }

        //AV
        private void ReadHead(Stream sr)
        {
            // Requires the "A0" tag plus 19 fields, 20 elements in all, unlike the 15 that
            // ExtractHeaderElements accepts.
            List<string> Hdata = new List<string>(ReadBlockHead(sr).Split(new char[] { '-' }));
            if (Hdata[0] != "A0")
            {
                throw new ImageExeption("Ошибка формата заголовка.");
            }
            if (Hdata.Count != 20)
            {
                throw new ImageExeption("Ошибка формата заголовка.");
            }
            Hdata.RemoveAt(0);

            List<ushort> list = new List<ushort>();
            // Only the first ten fields are parsed as numbers; fields from index 10 on are read
            // below as hex text.
            for (int it = 0; it < 10; it++)
            {
                String str = Hdata[it].ToString();
                ErrorDescription descr = null;
                ushort elem = tool.str2ushort(str, out descr);
                // A result that is neither a warning nor critical is accepted and its parsed value
                // kept.
                if (descr != null)
                {
                    if (descr.IsWarning || descr.IsCritical)
                    {
                        throw new ImageExeption("Ошибка формата заголовка.");
                    }
                }
                list.Add(elem);
            }

            this.ISA = list[0];
            this.Place = list[1].ToString();
            this.Node = list[2].ToString();
            this.Hole = list[3].ToString();
            // Field 5 is parsed again as a decimal number and zero-padded to five digits, so "42"
            // becomes "00042"; non-numeric text throws FormatException rather than ImageExeption.
            this.nameSU = String.Format("{0:D5}", Convert.ToUInt32(Hdata[5]));

            // Field 6 is the year itself, field 7 packs month*100+day and field 8 packs
            // hour*100+minute, so 1215 means month 12, day 15 and 930 means 09:30.
            ushort year = list[6];
            long readDay=0, readMonth = Math.DivRem(list[7], 100, out readDay);
            long readMinute=0, readHour = Math.DivRem(list[8], 100, out readMinute);

            try
            {
                // Month 2, day 29 is tried as given, so it only succeeds in a leap year; when
                // month or day is zero, both fall back to 1 while the time of day is kept.
                if (readMonth == 2 && readDay == 29)
                {
                    this.ReadDateKSU = new DateTime(year, (int)readMonth, (int)readDay, (int)readHour, (int)readMinute, 0);
                }
                else if ((readMonth != 0) && (readDay != 0))
                {
                    this.ReadDateKSU = new DateTime(year, (int)readMonth, (int)readDay, (int)readHour, (int)readMinute, 0);
                }
                else
                {
                    readMonth = 1;
                    readDay = 1;
                    this.ReadDateKSU = new DateTime(year, (int)readMonth, (int)readDay, (int)readHour, (int)readMinute, 0);
                }
            }
            catch (Exception e)
            {
                // Any out-of-range part, such as year 0, month 13 or hour 24, makes DateTime
                // throw, and the error is reported as a header format error with the cause
                // attached.
                throw new ImageExeption("Ошибка формата заголовка.", e);
            }

            // A value of 123 becomes 1.23 here, written with the current culture's decimal
            // separator, unlike the fixed comma in ReadingLogHeaderElements.
            this.SoftVersion = (Convert.ToDouble(list[9]) / 100).ToString();

            StringBuilder sb = new StringBuilder();

            // Read as pairs of hex digits, each turned into one character by GetSymbol: "4142"
            // gives "AB", and an odd length makes Substring throw.
            string str1 = Hdata[10];
            for (int i = 0; i < str1.Length; i += 2)
            {
                ushort s = Convert.ToUInt16(str1.Substring(i, 2), 16);
                sb.Append(GetSymbol(s));
            }

            this.SerialNumberSU = sb.ToString();

            // Dates are six hex digits: the first pair is added to 2000, so 0x0A gives 2010, and
            // the next two pairs are month and day.
            year = 2000;
            year += Convert.ToUInt16(Hdata[11].Substring(0, 2).Trim(), 16);
            ushort month = Convert.ToUInt16(Hdata[11].Substring(2, 2).Trim(), 16);
            ushort day = Convert.ToUInt16(Hdata[11].Substring(4, 2).Trim(), 16);

            this.ManufactureDateSU = GetShortDataTime(year, month, day);

            // Field 12 is decimal, zero-padded to five digits after the fixed prefix.
            this.NameKSU = "Эталон " + String.Format("{0:D5}", Convert.ToUInt32(Hdata[12]));
            int index = sb.Length;
            if (index > 0)
                sb.Remove(0, index);

            string str2 = Hdata[13];
            for (int i = 0; i < str2.Length; i += 2)
            {
                ushort s = Convert.ToUInt16(str2.Substring(i, 2), 16);
                sb.Append(GetSymbol(s));
            }

            this.SerialNumberKSU = sb.ToString();

            year = 2000;
            year += Convert.ToUInt16(Hdata[14].Substring(0, 2).Trim(), 16);
            month = Convert.ToUInt16(Hdata[14].Substring(2, 2).Trim(), 16);
            day = Convert.ToUInt16(Hdata[14].Substring(4, 2).Trim(), 16);

            this.ManufactureDateKSU = GetShortDataTime(year, month, day);

            year = 2000;
            year += Convert.ToUInt16(Hdata[15].Substring(0, 2).Trim(), 16);
            month = Convert.ToUInt16(Hdata[15].Substring(2, 2).Trim(), 16);
            day = Convert.ToUInt16(Hdata[15].Substring(4, 2).Trim(), 16);

            this.GenerationDateKSU = GetShortDataTime(year, month, day);

            year = 2000;
            year += Convert.ToUInt16(Hdata[16].Substring(0, 2).Trim(), 16);
            month = Convert.ToUInt16(Hdata[16].Substring(2, 2).Trim(), 16);
            day = Convert.ToUInt16(Hdata[16].Substring(4, 2).Trim(), 16);

            this.InstallationDateKSU = GetShortDataTime(year, month, day);

            // Fields 17 and 18 add hour, minute and second as three more hex pairs, twelve digits
            // in all, and are converted by the shared tool rather than GetShortDataTime.
            year = 2000;
            year += Convert.ToUInt16(Hdata[17].Substring(0, 2).Trim(), 16);
            month = Convert.ToUInt16(Hdata[17].Substring(2, 2).Trim(), 16);
            day = Convert.ToUInt16(Hdata[17].Substring(4, 2).Trim(), 16);
            ushort hour = Convert.ToUInt16(Hdata[17].Substring(6, 2).Trim(), 16);
            ushort minute = Convert.ToUInt16(Hdata[17].Substring(8, 2).Trim(), 16);
            ushort second = Convert.ToUInt16(Hdata[17].Substring(10, 2).Trim(), 16);

            this.LastTurnDate = tool.GetFullDataTime(year, month, day,
                                                         hour, minute, second, false);

            year = 2000;
            year += Convert.ToUInt16(Hdata[18].Substring(0, 2).Trim(), 16);
            month = Convert.ToUInt16(Hdata[18].Substring(2, 2).Trim(), 16);
            day = Convert.ToUInt16(Hdata[18].Substring(4, 2).Trim(), 16);
            hour = Convert.ToUInt16(Hdata[18].Substring(6, 2).Trim(), 16);
            minute = Convert.ToUInt16(Hdata[18].Substring(8, 2).Trim(), 16);
            second = Convert.ToUInt16(Hdata[18].Substring(10, 2).Trim(), 16);

            this.LastShutdownDate = tool.GetFullDataTime(year, month, day,
                                                         hour, minute, second, false);
        }

        /// <summary>
        /// Any zero part yields 1 January of year 1 instead of throwing; other invalid values, such
        /// as month 13, still make DateTime throw ArgumentOutOfRangeException.
        /// </summary>
        public DateTime GetShortDataTime(ushort year, ushort month, ushort day)
        {

            if (year == 0 || month == 0 || day == 0)
            {
                year = 1; month = 1; day = 1;
                return new DateTime(year, month, day);
            }
            return new DateTime(year, month, day);
        }

        /// <summary>
        /// Turns one code into a one-character string. Codes 0xC0–0xFF are decoded with code page
        /// 1251 and every other value with ASCII, which turns bytes above 0x7F into "?". Each
        /// branch casts to byte, so only the low byte counts.
        /// </summary>
        private String GetSymbol(ushort SymbolCode)
        {
            if (SymbolCode == 0x20)
            {
                return " ";
            }
            if (SymbolCode >= 0x41 && SymbolCode <= 0x5A)
            {
                return Encoding.ASCII.GetString(new byte[] { (byte)SymbolCode });
            }
            if (SymbolCode >= 0x61 && SymbolCode <= 0x7A)
            {
                return Encoding.ASCII.GetString(new byte[] { (byte)SymbolCode });
            }
            if (SymbolCode >= 0xC0 && SymbolCode <= 0xDF)
            {
                return Encoding.GetEncoding(1251).GetString(new byte[] { (byte)SymbolCode });
            }
            if (SymbolCode >= 0xE0 && SymbolCode <= 0xFF)
            {
                return Encoding.GetEncoding(1251).GetString(new byte[] { (byte)SymbolCode });
            }
            if (SymbolCode >= 0x30 && SymbolCode <= 0x39)
            {
                return Encoding.ASCII.GetString(new byte[] { (byte)SymbolCode });
            }
            if (SymbolCode >= 0x21 && SymbolCode <= 0x2F)
            {
                return Encoding.ASCII.GetString(new byte[] { (byte)SymbolCode });
            }
            if (SymbolCode >= 0x3A && SymbolCode <= 0x40)
            {
                return Encoding.ASCII.GetString(new byte[] { (byte)SymbolCode }); 
            }
            if (SymbolCode >= 0x5B)
            {
                return Encoding.ASCII.GetString(new byte[] { (byte)SymbolCode });
            }
            return Encoding.ASCII.GetString(new byte[] { (byte)SymbolCode });
        }


        /// <summary>
        /// чтение заголовка
        /// </summary>
        /// <param name="sr"></param>
        private void ReadHeadAV(Stream sr)
        {
            // Keeps the header text so HexHeaderString can return it, then parses it the same way
            // as the string constructor.
            this.hexHeaderString = ReadBlockHead(sr);
            ReadingLogHeaderElements(ExtractHeaderElements(hexHeaderString));
        }

        /// <summary>
        /// Maps the 14 numbers by position: 0 to ISA, 1 place, 2 and 3 node and hole numbers, 4 and
        /// 10 node letters, 11 and 12 hole letters, 5 and 6 serial halves, 7 and 8 read date and
        /// time, 9 version, 13 block count.
        /// </summary>
        private void ReadingLogHeaderElements(List<ushort> list)
        {
            this.ISA = list[0];
            this.Place = list[1].ToString("00000");
            this.Node = list[2].ToString();

            // On little-endian Windows GetBytes puts the low byte first, so index 1 is the high
            // byte and is printed first: 0x4142 and 0x2031 give "AB 1", followed by "-" and
            // list[2].
            byte[] CodeInitials = BitConverter.GetBytes(list[4]);
            byte[] CodeLocationCode = BitConverter.GetBytes(list[10]);

            // If all four bytes are spaces, or all are zero, there are no letters and the number
            // alone is padded to five digits; a mix of spaces and zeros takes the letter branch.
            if ((CodeInitials[0] == 0x20 && CodeInitials[1] == 0x20 && CodeLocationCode[0] == 0x20 && CodeLocationCode[1] == 0x20) ||
                (CodeInitials[0] == 0x00 && CodeInitials[1] == 0x00 && CodeLocationCode[0] == 0x00 && CodeLocationCode[1] == 0x00))
            {
                this.Node = list[2].ToString("00000");
            }
            else
            {
                this.Node = (GetSymbol(CodeInitials[1]) + GetSymbol(CodeInitials[0]) + GetSymbol(CodeLocationCode[1]) + GetSymbol(CodeLocationCode[0])).Trim() + "-" + list[2].ToString();
            }
            this.Hole = list[3].ToString();

            // Same rule as for Node, with list[11] and list[12] as the letters and list[3] as the
            // number.
            byte[] CodedName = BitConverter.GetBytes(list[11]);
            byte[] CodedLOC = BitConverter.GetBytes(list[12]);
            if ((CodedName[0] == 0x20 && CodedName[1] == 0x20 && CodedLOC[0] == 0x20 && CodedLOC[1] == 0x20) ||
                (CodedName[0] == 0x00 && CodedName[1] == 0x00 && CodedLOC[0] == 0x00 && CodedLOC[1] == 0x00))
            {
                this.Hole = list[3].ToString("00000");
            }
            else
            {
                this.Hole = (GetSymbol(CodedName[1]) + GetSymbol(CodedName[0]) + GetSymbol(CodedLOC[1]) + GetSymbol(CodedLOC[0])).Trim() + "-" + list[3].ToString();
            }

            this.SoftVersion = list[9].ToString();
            try
            {
                // Puts a comma before the last two digits, so 123 becomes "1,23" and 12 becomes
                // ",12"; for a single digit the index is -1, Insert throws, and the catch leaves
                // "5" as is.
                this.SoftVersion = this.SoftVersion.Insert(this.SoftVersion.Length - 2, ",");
            }
            catch (Exception)
            {

            }
            this.BlocksCount = list[13];

            ushort SerialNumberH = list[5];
            ushort SerialNumberL = list[6];
            // High word from list[5] and low word from list[6]: 1 and 2 give 65538.
            this.SerialNum = ((uint)SerialNumberH << 16) | SerialNumberL;

            // Quotient and remainder by 100 give month and day from list[7] and hour and minute
            // from list[8], so 1215 with 930 is 15 December, 09:30.
            long day, month = Math.DivRem(list[7], 100, out day);
            long minute, hour = Math.DivRem(list[8], 100, out minute);

            try
            {
                // The header carries no year. Year 4 is used for 29 February because year 1 is not
                // a leap year, and year 1 otherwise.
                if (month == 2 && day == 29)
                {
                    this.ReadDateKSU = new DateTime(4, (int)month, (int)day, (int)hour, (int)minute, 0);
                }
                else if ((month != 0) && (day != 0))
                {
                    this.ReadDateKSU = new DateTime(1, (int)month, (int)day, (int)hour, (int)minute, 0);
                }
                else
                {
                    // When month or day is zero, both become 1 and the time is kept.
                    month = 1;
                    day = 1;
                    this.ReadDateKSU = new DateTime(1, (int)month, (int)day, (int)hour, (int)minute, 0);
                }
            }
            catch (Exception e)
            {
                // Reached for a month above 12, a day past the month's length, hour 24 or more, or
                // minute 60 or more.
                throw new ImageExeption("Ошибка формата даты считывания хронологии. ", e);
            }
            
        }

        private List<ushort> ExtractHeaderElements(string hblock)
        {
            // Requires the tag "A0" plus exactly 14 fields, so text such as "A0-1-2" is rejected
            // before any number is parsed.
            List<string> Hdata = new List<string>(hblock.Split(new char[] { '-' }));
            if (Hdata[0] != "A0")
            {
                throw new ImageExeption("Ошибка формата заголовка.");
            }
            if (Hdata.Count != 15)
            {
                throw new ImageExeption("Ошибка формата заголовка.");
            }
            Hdata.RemoveAt(0);

            List<ushort> list = new List<ushort>();
            // Values keep header order, which ReadingLogHeaderElements relies on; only a warning
            // or critical result from str2ushort aborts.
            foreach (string str in Hdata)
            {
                ErrorDescription err = null;
                ushort elem = tool.str2ushort(str, out err);
                if (err != null)
                {
                    if (err.IsWarning || err.IsCritical)
                    {
                        throw new ImageExeption("Ошибка формата заголовка.");
                    }
                }
                list.Add(elem);
            }
            return list;
        }

        private string ReadBlockHead(Stream sr)
        {
            // The header occupies the first 155 bytes; getting fewer bytes, as from a shorter
            // file, is a format error.
            Byte[] buff = new Byte[155];
            int n = sr.Read(buff, 0, 155);
            // Rewinds before the length check, so the stream is back at its start even when the
            // header is rejected; setting Position requires a seekable stream.
            sr.Position = 0;

            if (n != 155)
            {
                throw new ImageExeption("Ошибка формата заголовка.");
            }
            // Only the text before the first ':' is kept; without a colon all 155 characters are
            // returned, with bytes above 0x7F decoded as "?".
            return Encoding.ASCII.GetString(buff).Split(new Char[] { ':' })[0];
        }

        /// <summary>
        /// False when beus or its IDD is null; otherwise true only when the header's ISA equals
        /// beus.IDD.ISA.
        /// </summary>
        public bool IsCorrectConfig(Beus beus)
        {
            if (beus == null || beus.IDD == null)
            {
                return false;
            }
            return ISA == beus.IDD.ISA;
        }
    }
}
