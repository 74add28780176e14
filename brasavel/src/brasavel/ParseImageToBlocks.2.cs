/*
 * Reads a text archive image into a header and up to four raw text blocks, and can write a reduced
 * copy that holds only the settings or only the journal. ReadArhive decodes the whole stream as
 * ASCII and splits it on ':'. It parses the first segment as a dash-separated hex header and hands
 * the trimmed remaining segments, by position, to the Parse*Block methods, which only wrap the
 * text in a named block. The two Save methods call ReadArhive first and then rebuild a
 * ':'-separated image from the header's raw text and one block, in the block order ReadArhive
 * expects. GetArhiveBeus picks the XML config files whose ISA matches the parsed header.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace brasavel
{
    /// <summary>
    /// Has no fields, so every method builds its result only from its arguments and the files it
    /// opens.
    /// </summary>
    public class ParseImageToBlocks
    {
        /// <summary>
        /// Every field keeps its default (empty raw text, zero numbers, version "0", 1 January of
        /// year 1) when ParseHeaderBlock rejects the header, so callers get a default block rather
        /// than null.
        /// </summary>
        public class HeaderBlock
        {
            public DateTime DATE_SAVE;
            public string RawHeaderString = "";
            public UInt16 ISA = 0;
            public UInt16 PLACE = 0;
            public UInt16 NODE = 0;
            public UInt16 HOLE = 0;
            public int SERIAL_NUMBER = 0;
            public string SOFT_VERSION = "0";
            public UInt16 BLOCK_COUNT = 0;
        }

        public class ArhiveBlock
        {
            public String BlockName = "";
            public List<DateTime> JournalDates = new List<DateTime>();
            public List<String> RawDataList = new List<String>();
            public List<List<UInt16>> ConvertedDataList = new List<List<UInt16>>();
        }

        public class SettingBlock
        {
            public String BlockName = "";
            public List<String> RawDataList = new List<String>();

            public List<List<UInt16>> ConvertedDataList = new List<List<UInt16>>();
        }

        public class JournalBlock
        {
            public String BlockName = "";
            public List<DateTime> JournalDates = new List<DateTime>();
            public List<String> RawDataList = new List<String>();
            public List<List<UInt16>> ConvertedDataList = new List<List<UInt16>>();
        }

        public class FastTrendBlock
        {
            public String BlockName = "";
            public List<String> RawDataList = new List<string>();
            public List<List<UInt16>> ConvertedDataList = new List<List<UInt16>>();
        }

        public class CounterBlock
        {
            public String BlockName = "";
            public List<String> RawDataList = new List<string>();
            public List<List<UInt16>> ConvertedDataList = new List<List<UInt16>>();
        }

        /// <summary>
        /// Each block starts as an empty instance, so a block absent from the image is an object
        /// with empty lists rather than null.
        /// </summary>
        public class Arhive
        {
            public string FilePath = "";
            public HeaderBlock Header = new HeaderBlock();
            public SettingBlock Setting = new SettingBlock();
            public JournalBlock Journal = new JournalBlock();
            public FastTrendBlock FastTrend = new FastTrendBlock();
            public CounterBlock Counter = new CounterBlock();
            public List<ArhiveBlock> Blocks = new List<ArhiveBlock>();
        }

        /// <summary>
        /// Writes the header, the settings and an empty journal placeholder: for setting text S the
        /// output is "HDR:S.:.:". ReadArhive splits that into "HDR", "S.", "." and "", which trim
        /// to S, "" and "", so it reads back as three blocks with S in the setting slot.
        /// </summary>
        public void SaveOnlySetting(string OpenArhivePath, string SaveArhivePath)
        {
            Arhive arhive;
            using (Stream fs = File.OpenRead(OpenArhivePath))
            {
                // The source is fully read and closed before the writer opens, so the output path
                // may be the same as the input path.
                arhive = ReadArhive(fs);
                fs.Close();
            }

            using (StreamWriter sw = new StreamWriter(SaveArhivePath))
            {
            StringBuilder sb = new StringBuilder();
            sb.Append(arhive.Header.RawHeaderString + ":");
            // Setting.RawDataList has an entry only when the source had two to four blocks after
            // the header; otherwise this index throws ArgumentOutOfRangeException.
            sb.Append(arhive.Setting.RawDataList[0] + ".:");            
            sb.Append(".:");
            
            sw.Write(sb);
            sw.Close();
            }
        }

        /// <summary>
        /// The empty ".:" placed first keeps the journal in the second slot, so "HDR:.:J.:" reads
        /// back as setting "", journal J and an empty third block.
        /// </summary>
        public void SaveOnlyJournal(string OpenArhivePath, string SaveArhivePath)
        {
            Arhive arhive;
            using (Stream fs = File.OpenRead(OpenArhivePath))
            {
                arhive = ReadArhive(fs);
                fs.Close();
            }

            StreamWriter sw = new StreamWriter(SaveArhivePath);
            StringBuilder sb = new StringBuilder();
            sb.Append(arhive.Header.RawHeaderString + ":");            
            sb.Append(".:");
            // Entries are joined with no separator; ReadArhive stores exactly one entry here.
            for (int i = 0; i < arhive.Journal.RawDataList.Count; i++ )
            {
                sb.Append(arhive.Journal.RawDataList[i]);
            }
            sb.Append(".:");

            sw.Write(sb);
            sw.Close();            
        }

        /// <summary>
        /// Only the header and the first four segments after it are used, and each is stored as raw
        /// text; no conversion to numbers happens here.
        /// </summary>
        public Arhive ReadArhive(Stream stream)
        {
            Arhive arhive = new Arhive();

            List<string> tesp = new List<string>();

            string s = "";
            // The whole stream is loaded in one array, so it must support Length and fit in an
            // int-sized buffer.
            byte[] bs = new byte[stream.Length];
            stream.Read(bs, 0, (int)stream.Length);
            s = Encoding.ASCII.GetString(bs);
            // Every ':' starts a new segment, so a trailing ':' yields an empty last element,
            // which still counts as a block below.
            string[] spilters = s.Split(':');

            for (int i = 1; i < spilters.Length; i++)
            {
                // Dots, spaces, colons and line breaks are stripped only from both ends, so block
                // text keeps any of them in its middle.
                tesp.Add(spilters[i].Trim(". :\n\r".ToCharArray()));
            }

            // The header is parsed for any segment count, including text with no ':' at all, where
            // segment 0 is the whole image.
            arhive.Header = ParseHeaderBlock(spilters[0]);            

            // Blocks are assigned purely by position. A count of 0, 1 or more than 4 leaves all
            // four blocks at their empty defaults.
            if (tesp.Count == 2)
            {
                arhive.Setting = ParseSettingBlock(tesp[0]);
                arhive.Journal = ParseJournalBlock(tesp[1]);
            }
            if (tesp.Count == 3)
            {
                arhive.Setting = ParseSettingBlock(tesp[0]);
                arhive.Journal = ParseJournalBlock(tesp[1]);
                arhive.FastTrend = ParseFastTrendBlock(tesp[2]);
            }
            if (tesp.Count == 4)
            {
                arhive.Setting = ParseSettingBlock(tesp[0]);
                arhive.Journal = ParseJournalBlock(tesp[1]);
                arhive.FastTrend = ParseFastTrendBlock(tesp[2]);
                arhive.Counter = ParseCounterdBlock(tesp[3]);
            }
            
            return arhive;
        }

        /// <summary>
        /// Example: "A0-0001-…" with 15 fields gives ISA, PLACE, NODE and HOLE from fields 1–4
        /// after "A0". The serial number, version, date and block count come from later fields.
        /// </summary>
        public HeaderBlock ParseHeaderBlock(string headerString)
        {
            List<String> workList = new List<String>(headerString.Split('-'));
            // A rejected header returns a fresh default block instead of throwing.
            if (workList[0] != "A0")
                return new HeaderBlock();
            if (workList.Count != 15) // Если количество полей не равно 15 - возвращаем пустой заголовок
                return new HeaderBlock();

            workList.RemoveAt(0); // Убираем нулевой элемент 'А0'
            List<ushort> tesp = new List<ushort>();
            

            // Fields are hexadecimal and may have surrounding whitespace. A non-hex field or a
            // value above FFFF throws out of this method, unlike the date step below.
            foreach (string s in workList)
            {
                ushort item = Convert.ToUInt16(s.Trim(), 16);
                tesp.Add(item);
            }


            HeaderBlock block = new HeaderBlock();
            block.ISA = tesp[0];
            block.PLACE = tesp[1];
            block.NODE = tesp[2];
            block.HOLE = tesp[3];

            // Field 9 holds the version times 100: 0x7B is 123, giving 1.23. The Replace keeps a
            // dot even where the current culture writes 1,23.
            block.SOFT_VERSION = (Convert.ToDouble(tesp[9]) / 100).ToString().Replace(",",".");
            block.BLOCK_COUNT = tesp[13];

            UInt16 serialN_H = tesp[5];
            UInt16 serialN_L = tesp[6];
            // The high word is shifted up and OR-ed with the low word: 0x0001 and 0x0002 give
            // 65538.
            block.SERIAL_NUMBER = ((serialN_H << 16) | serialN_L);

            Int64 result_month = 0;
            // Field 7 packs month and day as decimal digits of the parsed number: "04C9" is 1225,
            // giving month 12 and day 25. Field 8 works the same way for hour and minute, so 1430
            // gives 14:30.
            Int64 month = Math.DivRem((Int64)tesp[7], 100, out result_month);

            Int64 result_hour = 0;
            Int64 hour = Math.DivRem((Int64)tesp[8], 100, out result_hour);

            // No year is stored, so year 1 is used. An impossible value such as month 13 is
            // swallowed, leaving DATE_SAVE at its default.
            try
            {
                if (month == 2 && result_month == 29) // 29 февраля - берём високосный год
                    block.DATE_SAVE = new DateTime(4, (int)month, (int)result_month, (int)hour, (int)result_hour, 0);
                else
                    block.DATE_SAVE = new DateTime(1, (int)month, (int)result_month, (int)hour, (int)result_hour, 0);
            }
            catch (Exception)
            {                               
            }

            // The unparsed text is kept so the Save methods can write the header back unchanged.
            block.RawHeaderString = headerString;
            
            return block;
        }

        /// <summary>
        /// Scans every existing folder in the settings' XML folder list, including configFiles, for
        /// *.xml files, and skips missing folders. Each file gets only its config header read
        /// first.
        /// </summary>
        public List<Parser.Beus> GetArhiveBeus(ParseImageToBlocks.HeaderBlock headerBlock, string configFiles)
        {
            Settings.Setting AppSetting = new Settings.Setting();
            AppSetting.FoldersXML.Add(configFiles);

            List<String> fList = new List<string>();
            List<Parser.Beus> beList = new List<Parser.Beus>();

            foreach (string s in AppSetting.FoldersXML)
            {
                if (!Directory.Exists(s))
                    continue;

                string[] files = Directory.GetFiles(s, "*.xml");
                fList.AddRange(files);
            }

            foreach (string s in fList)
            {
                Parser.Beus beus = new Parser.Beus(s);
                beus.ReadConfigHeader();

                if (headerBlock.ISA != beus.IDD.ISA)
                    continue;

                // The full ParserXML runs only for files whose IDD.ISA equals the archive header's
                // ISA.
                beus.ParserXML();

                beList.Add(beus);
            }

            return beList;
        }

        /// <summary>
        /// Each Parse*Block method stores the text untouched as its only RawDataList entry and sets
        /// a fixed BlockName; ConvertedDataList stays empty.
        /// </summary>
        public SettingBlock ParseSettingBlock(string block)
        {
            SettingBlock settingBlock = new SettingBlock();
            settingBlock.BlockName = "Setting";
            settingBlock.RawDataList.Add(block);
            return settingBlock;
        }

        public JournalBlock ParseJournalBlock(string JournalBlockString)
        {
            JournalBlock journalBlock = new JournalBlock();
            journalBlock.BlockName = "Journal";
            journalBlock.RawDataList.Add(JournalBlockString);
            return journalBlock;
        }

        public FastTrendBlock ParseFastTrendBlock(string block)
        {
            FastTrendBlock fastTrendBlock = new FastTrendBlock();
            fastTrendBlock.BlockName = "FastTrend";
            fastTrendBlock.RawDataList.Add(block);

            return fastTrendBlock;
        }

        public CounterBlock ParseCounterdBlock(string block)
        {
            CounterBlock CounterBlock = new CounterBlock();
            CounterBlock.BlockName = "Counter";
            CounterBlock.RawDataList.Add(block);
            return CounterBlock;
        }

        /// <summary>
        /// Cuts the text into 4-character hex groups and drops any shorter tail: "00FF1A2B3" (9
        /// chars) gives two values, 255 and 6699.
        /// </summary>
        private List<ushort> StrToUshorts(string str)
        {
            List<ushort> tesp = new List<ushort>();
            int count = str.Length / 4;
            for (int i = 0; i < count; i++)
            {
                tesp.Add(Convert.ToUInt16(str.Substring(i * 4, 4).Trim(), 16));
            }
            return tesp;
        }

        /// <summary>
        /// Decodes a timestamp from words whose layout depends on type. Types 0, 0xFFFF and any
        /// unlisted type give the default DateTime.
        /// </summary>
        private DateTime GetDate(int type, List<UInt16> data)
        {
            DateTime dt;
            switch (type)
            {
                case 0:
                    return new DateTime();
                case 1:
                    try
                    {
                        Int32 result_month = 0;
                        // Type 1 uses decimal digit pairs with year 1: data[0] 1225 gives 25
                        // December, data[1] 1430 gives 14:30.
                        Int32 month = Math.DivRem((Int32)data[0], 100, out result_month);

                        Int32 result_hour = 0;
                        Int32 hour = Math.DivRem((Int32)data[1], 100, out result_hour);

                        dt = new DateTime(1, month, result_month, hour, result_hour, 0);
                    }
                    catch (Exception err)
                    {
                        // Any failure, including a data list too short for the indexes, is
                        // rethrown as a plain Exception with the original as its inner exception.
                        throw new Exception("Ошибка преобразования записи\n", err);
                    }
                    return dt;
                case 2:
                    try
                    {
                        Int32 result_month = 0;
                        Int32 month = Math.DivRem((Int32)data[0], 100, out result_month);

                        Int32 result_hour = 0;
                        Int32 hour = Math.DivRem((Int32)data[1], 100, out result_hour);

                        Int32 result_year = 0;
                        // Type 2 adds data[2], which packs year and seconds: 2345 gives year 2023
                        // and 45 seconds.
                        Int32 year = Math.DivRem((Int32)data[2], 100, out result_year);

                        dt = new DateTime(2000 + year, month, result_month, hour, result_hour, result_year);
                    }
                    catch (Exception err)
                    {
                        throw new Exception("Ошибка преобразования записи\n", err);
                    }
                    return dt;
                case 3:
                    return GetDate(2, data);
                case 4:
                    try
                    {
                        // Type 4 packs fields in bytes: data[0] is the year after 2000, and
                        // data[1] 0x0C19 gives month 12 and day 25. The low byte of data[2] is the
                        // hour, and data[3] holds minute (high byte) and second (low byte).
                        dt = new DateTime(2000 + data[0], data[1] >> 8, data[1] & 0xFF, data[2] & 0xFF, data[3] >> 8, data[3] & 0xFF);
                    }
                    catch (Exception err)
                    {
                        throw new Exception("Ошибка преобразования записи\n", err);
                    }
                    return dt;
                case 5:
                    dt = GetDate(3, data);
                    // Type 5 is type 3 plus data[3] as milliseconds; type 3 itself does not read
                    // data[3].
                    dt = dt.AddMilliseconds((double)data[3]);
                    return dt;
                case 0xFFFF:
                    return new DateTime();
            }
            return new DateTime();
        }
    }
}
