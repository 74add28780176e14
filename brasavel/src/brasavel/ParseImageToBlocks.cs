/*
 * Loads a saved device memory image, a text of colon-separated sections, and splits it into a
 * parsed header and raw settings, journal, fast-trend and counter strings. ReadArhive decodes the
 * bytes, hands the first part to ParseHeaderBlock and the rest to the four block builders,
 * depending on how many sections there are. The two export methods read an image through
 * ReadArhive and write a copy holding the header plus one section, in the same separator layout,
 * so the copy can be read back. GetArhiveBeus uses the header's ISA to pick matching XML device
 * configurations.
 */
using Parser;
using Settings;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace brasavel
{
    public class ParseImageToBlocks
    {
        /// <summary>
        /// Filled only by ParseHeaderBlock; when the header is rejected every field keeps its
        /// default, so SOFT_VERSION stays "0", RawHeaderString stays empty and DATE_SAVE is
        /// DateTime.MinValue.
        /// </summary>
        public class HeaderBlock
        {
            public ushort ISA;
            public ushort PLACE;
            public ushort NODE;
            public ushort HOLE;
            public Int32 SERIAL_NUMBER;
            public DateTime DATE_SAVE;
            public ushort BLOCK_COUNT;
            public string RawHeaderString = "";
            public string SOFT_VERSION = "0";
        }

        public class ArhiveBlock
        {
            public string BlockName = "";
            public List<DateTime> JournalDates = new List<DateTime>();
            public List<string> RawDataList = new List<string>();
            public List<List<ushort>> ConvertedDataList= new List<List<ushort>>();
        }

        public class SettingBlock
        {
            public string BlockName = "";
            public List<string> RawDataList = new List<string>();
            public List<List<ushort>> ConvertedDataList = new List<List<ushort>>();
        }
        public class JournalBlock
        {
            public string BlockName = "";
            public List<DateTime> JournalDates = new List<DateTime>();
            public List<string> RawDataList = new List<string>();
            public List<List<ushort>> ConvertedDataList = new List<List<ushort>>();
        }
        public class FastTrendBlock
        {
            public string BlockName = "";
            public List<string> RawDataList = new List<string>();
            public List<List<ushort>> ConvertedDataList = new List<List<ushort>>();
        }
        public class CounterBlock
        {
            public string BlockName = "";
            public List<string> RawDataList = new List<string>();
            public List<List<ushort>> ConvertedDataList = new List<List<ushort>>();
        }

        /// <summary>
        /// Result of ReadArhive; a section the image does not reach stays as an empty block with an
        /// empty BlockName, never null.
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
        public ParseImageToBlocks()
        {

        }

        /// <summary>
        /// Writes header, settings and an empty journal as "H:S.:.:", which reads back as settings
        /// S, an empty journal and an empty fast trend. If the source had fewer than two sections,
        /// Setting holds no raw string and RawDataList[0] throws ArgumentOutOfRangeException.
        /// </summary>
        public void SaveOnlySetting(string OpenArhivePath, string SaveArhivePath)
        {
            //Открываем файл
            Stream stream = File.OpenRead(OpenArhivePath);
            Arhive arhive;
            try
            {
                arhive = ReadArhive(stream);
            }
            finally
            {
                stream.Close();
            }

            StreamWriter FileSave = new StreamWriter(SaveArhivePath);
            try
            {
                StringBuilder datas = new StringBuilder();

                // The raw header is written back unchanged; a rejected header leaves RawHeaderString
                // empty, so the copy then begins with a bare colon.
                datas.Append(arhive.Header.RawHeaderString + ":");
                // The dot is added again because ReadArhive trimmed the dots off each section end.
                datas.Append(arhive.Setting.RawDataList[0] + ".:");
                datas.Append(".:");
                FileSave.Write(datas);
            }
            finally
            {
                FileSave.Close();
            }
        }
        /// <summary>
        /// Writes "H:.:J.:", which reads back as empty settings, journal J and an empty fast trend.
        /// A source without a journal gives two empty sections.
        /// </summary>
        public void SaveOnlyJournal(string OpenArhivePath, string SaveArhivePath)
        {
            //Открываем файл
            Stream stream = File.OpenRead(OpenArhivePath);
            Arhive arhive;
            try
            {
                arhive = ReadArhive(stream);
            }
            finally
            {
                stream.Close();
            }

            StreamWriter FileSave = new StreamWriter(SaveArhivePath);
            StringBuilder datas = new StringBuilder();

            datas.Append(arhive.Header.RawHeaderString + ":");
            datas.Append(".:");
            for (int i = 0; i < arhive.Journal.RawDataList.Count; i++)
            {
                datas.Append(arhive.Journal.RawDataList[i]);
            }
            datas.Append(".:");
            FileSave.Write(datas);
            FileSave.Close();
        }

        /// <summary>
        /// Splits on every colon, and the text after the last colon counts as a section too, so
        /// "H:S.:J.:" yields three sections with an empty fast trend. Section counts other than 2,
        /// 3 or 4 leave all four blocks empty, while the header is still parsed.
        /// </summary>
        public Arhive ReadArhive(Stream stream)
        {
            Arhive arhive = new Arhive();
            List<string> rawStrList = new List<string>();
            // Reading stream.Length requires a seekable stream.
            byte[] buffer = new byte[stream.Length];
            stream.Read(buffer, 0, (int)stream.Length);
            string[] value = Encoding.ASCII.GetString(buffer).Split(':');
            for (int i = 1; i < value.Length; i++)
            {
                // Dots, spaces, colons and line breaks are stripped only from the ends, so
                // "S.\r\n" becomes "S".
                rawStrList.Add(value[i].Trim(". :\n\r".ToCharArray()));
            }
            // The header part is not trimmed, so a leading space or line break makes its first
            // token differ from "A0" and the header is rejected.
            arhive.Header = ParseHeaderBlock(value[0]);
            if (rawStrList.Count == 2)
            {
                arhive.Setting = ParseSettingBlock(rawStrList[0]);
                arhive.Journal = ParseJournalBlock(rawStrList[1]);
            }
            if (rawStrList.Count == 3)
            {
                arhive.Setting = ParseSettingBlock(rawStrList[0]);
                arhive.Journal = ParseJournalBlock(rawStrList[1]);
                arhive.FastTrend = ParseFastTrendBlock(rawStrList[2]);
            }
            if (rawStrList.Count == 4)
            {
                arhive.Setting = ParseSettingBlock(rawStrList[0]);
                arhive.Journal = ParseJournalBlock(rawStrList[1]);
                arhive.FastTrend = ParseFastTrendBlock(rawStrList[2]);
                arhive.Counter = ParseCounterdBlock(rawStrList[3]);
            }
            return arhive;
        }


        /// <summary>
        /// Expects fifteen dash-separated tokens starting with "A0" and returns a default
        /// HeaderBlock otherwise. The other fourteen tokens are read as hex; a token that is not
        /// hex or exceeds FFFF throws from Convert.ToUInt16, uncaught here.
        /// </summary>
        public HeaderBlock ParseHeaderBlock(string headerString)
        {

            List<string> datas = new List<string>(headerString.Split('-'));

            if (datas[0] != "A0")
            {
                return new HeaderBlock();
            }
            if (datas.Count != 15)
            {
                return new HeaderBlock();
            }
            datas.RemoveAt(0);
            List<ushort> rawDataInUshorts = new List<ushort>();
            foreach (var data in datas)
            {
                var rawDataHex = Convert.ToUInt16(data.Trim(), 16);
                rawDataInUshorts.Add(rawDataHex);
            }
            HeaderBlock headerBlock = new HeaderBlock();
            headerBlock.ISA = rawDataInUshorts[0];
            headerBlock.PLACE = rawDataInUshorts[1];
            headerBlock.NODE = rawDataInUshorts[2];
            headerBlock.HOLE = rawDataInUshorts[3];
            // Value 9 is the version times 100: hex 00D7 is 215, which becomes "2.15"; replacing
            // the comma keeps a dot under cultures that use a comma as decimal separator.
            headerBlock.SOFT_VERSION = (Convert.ToDouble(rawDataInUshorts[9]) / 100).ToString().Replace(",",".");
            headerBlock.BLOCK_COUNT = rawDataInUshorts[13];

            ushort serialHigh = rawDataInUshorts[5];
            ushort serialLow = rawDataInUshorts[6];
            // Value 5 is the high word and value 6 the low word: 0001 and 0002 give 65538.
            headerBlock.SERIAL_NUMBER = (serialHigh<< 16 | serialLow);

            Int64 day = 0;
            // Values 7 and 8 hold month*100+day and hour*100+minute as numbers: hex 04C9 is 1225,
            // giving month 12 and day 25, and hex 0596 is 1430, giving 14:30.
            Int64 month = Math.DivRem(rawDataInUshorts[7], 100, out day);
            Int64 minute = 0;
            Int64 hour = Math.DivRem(rawDataInUshorts[8], 100, out minute);
            try
            {
                // No year is stored, so year 1 is used, and year 4 for 29 February because year 1
                // is not a leap year. Out-of-range values throw inside the try and leave DATE_SAVE
                // at DateTime.MinValue.
                if (month == 2 && day == 29)  // чтоб не было исключения, если эта "дата" записалась сюда
                    headerBlock.DATE_SAVE = new DateTime(4, (int)month, (int)day, (int)hour, (int)minute, 0);
                else                          // в противном случае будет записана корректная дата
                    headerBlock.DATE_SAVE = new DateTime(1, (int)month, (int)day, (int)hour, (int)minute, 0);
            }
            catch (Exception e) { }
            headerBlock.RawHeaderString = headerString;
            return headerBlock;
        }

        /// <summary>
        /// Scans every folder in setting.FoldersXML, which includes configFiles, and skips folders
        /// that do not exist. Each XML file's config header is read first, and only devices whose
        /// ISA equals the image header's ISA get the full ParserXML pass and are returned. A
        /// rejected header has ISA 0, so it matches only configurations with ISA 0.
        /// </summary>
        public List<Beus> GetArhiveBeus(HeaderBlock headerBlock, string configFiles)
        {

            Setting setting = new Setting();
            setting.FoldersXML.Add(configFiles);

            List<String> listfile = new List<string>();
            List<Beus> listBeus = new List<Beus>();
            foreach (String path in setting.FoldersXML)
            {
                if (Directory.Exists(path))
                {
                    String[] filessystem = Directory.GetFiles(path, "*.xml");
                    listfile.AddRange(filessystem);
                }
            }
            foreach (String file in listfile)
            {
                //просто пишем путь до файла конфигурации в список устройств
                Parser.Beus device = new Parser.Beus(file);
                device.ReadConfigHeader();
                if (headerBlock.ISA == device.IDD.ISA)
                {
                    device.ParserXML();
                    listBeus.Add(device);
                }
            }
            return listBeus;
        }

        /// <summary>
        /// Like the other three builders, this stores the section text unparsed as the only
        /// RawDataList entry and leaves ConvertedDataList empty.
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
            CounterBlock counterBlock = new CounterBlock();
            counterBlock.BlockName = "Counter";
            counterBlock.RawDataList.Add(block);
            return counterBlock;
        }

        /// <summary>
        /// Cuts the string into four-character hex groups and ignores a shorter tail, so
        /// "00120A0F3" gives 18 and 2575 and drops the "3".
        /// </summary>
        private List<UInt16> StrToUshorts(string str)
        {
            List<UInt16> value = new List<UInt16>();
            int count = str.Length / 4;
            for (int i = 0; i < count; i++)
            {
                var a = str.Substring(i * 4, 4).Trim();
                value.Add(Convert.ToUInt16(a, 16));
            }
            return value;
        }

        /// <summary>
        /// Types 0 and unknown types give DateTime.MinValue, type 3 equals type 2, and type 5 is
        /// type 3 plus milliseconds. Failures in types 1, 2 and 4, including too few values, are
        /// rethrown wrapped, with the original as inner exception.
        /// </summary>
        private DateTime GetDate(int type, List<UInt16> data)
        {
            switch (type)
            {
                case 0:
                    {
                        return new DateTime();
                    }
                case 1:
                    {
                        try
                        {
                            Int32 day = 0;
                            // The remainder becomes the day: 1225 and 1430 give 25
                            // December 14:30 of year 1, so a 29 February value throws.
                            Int32 month = Math.DivRem(data[0], 100, out day);
                            Int32 min = 0;
                            Int32 hour = Math.DivRem(data[1], 100, out min);
                            DateTime date = new DateTime(01, month, day, hour, min, 0);
                            return date;
                        }
                        catch (Exception e)
                        {
                            throw new Exception("Ошибка преобразования записи\n", e);
                        }
                    }
                case 2:
                    {
                        try
                        {
                            Int32 day = 0;
                            Int32 month = Math.DivRem(data[0], 100, out day);
                            Int32 min = 0;
                            Int32 hour = Math.DivRem(data[1], 100, out min);
                            Int32 sec = 0;
                            // A third value of year*100+sec: 1225, 1430 and 2345 give 2023-12-25
                            // 14:30:45.
                            Int32 year = Math.DivRem(data[2], 100, out sec);
                            DateTime date = new DateTime(2000 + year, month, day, hour, min, sec);
                            return date;
                        }
                        catch (Exception e)
                        {
                            throw new Exception("Ошибка преобразования записи\n", e);
                        }
                    }
                case 3:
                    {
                        return GetDate(2, data);
                    }
                case 4:
                    {
                        try
                        {
                            // Month sits in the high byte and day in the low byte of data[1], so
                            // 0x0C19 gives 12 and 25; data[3] holds minute high and second low.
                            DateTime date = new DateTime(2000 + data[0], data[1] >> 8, data[1] & 0xFF,
                                data[2] & 0xFF, data[3] >> 8, data[3] & 0xFF);
                            return date;
                        }
                        catch (Exception e)
                        {
                            throw new Exception("Ошибка преобразования записи\n", e);
                        }
                    }
                case 5:
                    {
                        DateTime date = GetDate(3, data);
                        // This access is outside any try, so a missing fourth value throws
                        // ArgumentOutOfRangeException unwrapped.
                        date = date.AddMilliseconds(data[3]);
                        return date;
                    }
                default:
                    {
                        return new DateTime();
                    }
            }
        }
    }
}
