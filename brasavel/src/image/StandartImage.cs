/*
 * Turns the text blocks of a controller image, four characters per 16-bit word, into DataTables,
 * DataViews and DataSets for the grids. Settings are read at the positions the formatter gives.
 * Journal blocks are cut into fixed-length records of marker, header, body and checksum: the key
 * word of each body picks a decoder, the header gives the time stamp, and the cells are padded,
 * sized and loaded into the journal table, with start/stop and setting-change rows copied to two
 * side tables. Settings parsing writes FastTrend.ZoomKf and b.cpch_type_hex, which the fast-trend
 * and counter readers use, so settings must be loaded first for those scales and corrections to
 * apply. Large journals can be split into row ranges and loaded part by part, and decoding
 * problems are added to the shared ErrorList instead of stopping the load.
 */
using CommonLib;
using brasavel.CustomStandartClasses;
using brasavel.LocalizationStringsResources;
using Parser;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace image
{
    /// <summary>
    /// Holds the decoding state for one image: the row cap, the debug and recommendation flags and
    /// the column width samples are instance fields that the loaders read and change while they
    /// run. LoadSettingsDataViewsAV can clear _isSynetiaSettings and the journal loaders rewrite
    /// WidthTableColumnHeader, so two loads running at once on one instance would mix these values.
    /// </summary>
    public class StandartImage : CommuniterModi
    {
        /// <summary>
        /// Source of per-type field lengths, checksums, value formatting and text-to-word
        /// conversion for every decoder below; a LengthType of -1 for the CRC field is how an
        /// unknown record type is recognised.
        /// </summary>
        private readonly ImageTools tool = new ImageTools();

        /// <summary>
        /// Cap on journal records decoded in one pass when no part is selected. Extra records are
        /// cut from the front so the last ones in the block remain: with 250000 records and the
        /// default 200000, records 0 to 49999 are skipped and a warning naming 50000 is added.
        /// </summary>
        private int maxCountMixedJournalRow = 200000;

        /// <summary>
        /// Forwarded to tool.GetFullDataTime only for header type 4, so the other header layouts
        /// ignore it.
        /// </summary>
        private bool isShowDateTimeErrorsJournalRows;

        private readonly object _syncObject = new object();

        /// <summary>
        /// Maps word 3 of a record body to the channel label printed by the debug readers; only
        /// keys 0 to 4 produce text, and any other key yields an empty suffix.
        /// </summary>
        private Dictionary<int, string> _dicIxnomexDebug = new Dictionary<int, string>()
        {
            { 0, "RS485.1" },
            { 1, "RS485.2" },
            { 2, "Модем1" },
            { 3, "Модем2" },
            { 4, "Ethernet" }
        };

        /// <summary>
        /// ParseImageFile acts on Settings, Mixed and Counters only and returns null for the other
        /// members; launches and fast trends are read through their own public methods.
        /// </summary>
        public enum BlockTypes
        {
            Settings,
            ChSettings,
            Measures,
            SysMessages,
            States,
            Transient,
            Mixed,
            FastTrends,
            Counters
        }

        /// <summary>
        /// Pairs a decoded key with its row cells. Value is a live list: RepeatVValueJ appends
        /// copies to it and LoadJournalDataRow can remove cells from its front, so each Result
        /// serves one row.
        /// </summary>
        public class Result
        {
            public Key KeyData { get; set; }

            public List<VValueJ> Value { get; set; }

            public Result(Key keyData, List<VValueJ> vValueJList)
            {
                KeyData = keyData;
                Value = vValueJList;
            }
        }

        /// <summary>
        /// The ReadIxnomexDebugInfo variants return text only when this is true; otherwise journal
        /// messages get no channel suffix.
        /// </summary>
        private bool _isDebugMode;

        /// <summary>
        /// Enables reading of the recommendations file and the extra recommended-value column.
        /// LoadSynetiaDescriptions sets it back to false when the file is missing or the option is
        /// off, and it stays false for later loads until a caller sets it again.
        /// </summary>
        private bool _isSynetiaSettings;

        /// <summary>
        /// One sample string per grid column, starting with 30 empty slots: slot 0 is the row
        /// number, slot 1 the date text and slot 2 onward the journal cells. UpdateColumnWidths keeps
        /// the longest text seen per slot, and CreateMixedDataViewsShemeAV replaces the list with a
        /// larger empty one when a journal has more columns.
        /// </summary>
        public List<string> WidthTableColumnHeader = new List<string>(30) { null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null };

        /// <summary>
        /// Used by both journal loaders when no part is selected; a value at or above the block's
        /// record count means no trimming.
        /// </summary>
        public int MaxCountMixedJournalRow
        {
            get => maxCountMixedJournalRow;
            set => maxCountMixedJournalRow = value;
        }

        public bool IsShowDateTimeErrorsJournalRows
        {
            get => isShowDateTimeErrorsJournalRows;
            set => isShowDateTimeErrorsJournalRows = value;
        }

        public bool IsDebugMode
        {
            get => _isDebugMode;
            set => _isDebugMode = value;
        }

        public bool IsSynetiaSettings
        {
            get => _isSynetiaSettings;
            set => _isSynetiaSettings = value;
        }

        /// <summary>
        /// Checks a record held in its own list. When the type has no checksum words, every record
        /// passes; otherwise tool.CRC16 is run from word 0 with Count - 1 and must equal the last
        /// word. Callers pass 3 for block type 3 and 0 for every other block type, not the block
        /// type itself.
        /// </summary>
        public bool TestCRC(int type, List<ushort> data)
        {
            if (tool.LengthType(type, ImageTools.LenType.CRC) != 0)
            {
                tool.CRC16(data, 0, data.Count - 1).ToString();
                return tool.CRC16(data, 0, data.Count - 1) == data[data.Count - 1];
            }

            return true;
        }

        /// <summary>
        /// Slice form of the checksum test, used on the flat journal array so no per-record list is
        /// built. With offset 40, length 20 and one checksum word, tool.CRC16_1 covers the 19 words
        /// from index 40 and is compared with data[59]. A slice no longer than the checksum field
        /// is rejected.
        /// </summary>
        public bool TestCRC1(int type, List<ushort> data, int offset, int length)
        {
            int crcCount = tool.LengthType(type, ImageTools.LenType.CRC);

            if (crcCount == 0) return true; // если CRC не предусмотрено — считаем валидным

            if (length <= crcCount) return false; // недостаточно данных

            int payloadLen = length - crcCount;

            ushort computed = tool.CRC16_1(data, offset, payloadLen);
            // Only the final word of the slice is taken as the stored checksum.
            ushort expected = data[offset + length - 1];

            return computed == expected;
        }

        /// <summary>
        /// A marker, when the type has one, is the first word of the record; types without a marker
        /// report 0.
        /// </summary>
        public ushort ReadMarker(int type, List<ushort> data)
        {
            if (tool.LengthType(type, ImageTools.LenType.MARKER) != 0)
            {
                return data[0];
            }

            return 0;
        }

        /// <summary>
        /// Builds a 64-character binary text from bit 63 down to bit 0. With trimming on, leading
        /// zeros go, so 5 gives 101 and 0 gives an empty string, while a negative number keeps all
        /// 64 digits because bit 63 is set. BinToInt reads such text back.
        /// </summary>
        private string IntToBin(long number, bool eraseLeftOffBits = true)
        {
            string res = string.Empty;
            for (int i = 0; i < 64; i++)
            {
                res = ((number & (1L << i)) == 0L ? "0" : "1") + res;
            }

            if (!eraseLeftOffBits)
            {
                return res;
            }

            return res.TrimStart('0');
        }

        /// <summary>
        /// Writes bit 15 first and puts bitsSplitter after every bit, so the text ends with the
        /// splitter: 5 with a comma gives thirteen groups of 0 followed by a comma, then 1,0,1, at
        /// the end.
        /// </summary>
        public string UshortToBin(ushort number, string bitsSplitter)
        {
            string text = string.Empty;
            for (int i = 0; i < 16; i++)
            {
                text = ((number & (1 << i)) == 0 ? "0" : "1") + bitsSplitter + text;
            }

            return text;
        }

        /// <summary>
        /// Получение массива битов ushort числа.
        /// </summary>
        public static UInt16[] UshortToBin(UInt16 number)
        {
            UInt16[] arr = new UInt16[16];
            for (Int32 i = 0; i < 16; i++)
            {
                arr[i] = (UInt16)((number >> i) & 1);
            }
            return arr;
        }

        /// <summary>
        /// Gives one byte per bit in the opposite order to UshortToBin: element i holds bit i, so 5
        /// gives 1, 0, 1 in elements 0 to 2 and zeros in the rest.
        /// </summary>
        public byte[] UshortToBinBytes(ushort number)
        {
            byte[] binBytes = new byte[16];
            for (int i = 0; i < 16; i++)
            {
                binBytes[i] = (byte)((number >> i) & 1);
            }

            return binBytes;
        }

        private int FindMax(VValueJ v1, VValueJ v2, VValueJ v3)
        {
            try
            {
                if (Convert.ToDouble(v1.Value) >= Convert.ToDouble(v2.Value) && Convert.ToDouble(v1.Value) >= Convert.ToDouble(v3.Value))
                {
                    return 0;
                }

                if (Convert.ToDouble(v2.Value) >= Convert.ToDouble(v1.Value) && Convert.ToDouble(v2.Value) >= Convert.ToDouble(v3.Value))
                {
                    return 1;
                }

                if (Convert.ToDouble(v3.Value) >= Convert.ToDouble(v1.Value) && Convert.ToDouble(v3.Value) >= Convert.ToDouble(v2.Value))
                {
                    return 2;
                }
            }
            catch (Exception)
            {
            }

            return 0;
        }

        /// <summary>
        /// Mirror of FindMax for the smallest value: 4, 2, 2 gives 1, and a conversion failure or
        /// NaN gives 0.
        /// </summary>
        private int FindMin(VValueJ v1, VValueJ v2, VValueJ v3)
        {
            try
            {
                if (Convert.ToDouble(v1.Value) <= Convert.ToDouble(v2.Value) && Convert.ToDouble(v1.Value) <= Convert.ToDouble(v3.Value))
                {
                    return 0;
                }

                if (Convert.ToDouble(v2.Value) <= Convert.ToDouble(v1.Value) && Convert.ToDouble(v2.Value) <= Convert.ToDouble(v3.Value))
                {
                    return 1;
                }
                if (Convert.ToDouble(v3.Value) <= Convert.ToDouble(v1.Value) && Convert.ToDouble(v3.Value) <= Convert.ToDouble(v2.Value))
                {
                    return 2;
                }
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// Reads at most the last 64 characters from right to left, treating '1' as a set bit and
        /// any other character as 0. So 101 gives 5, 1x1 also gives 5, and a 70-character text
        /// loses its first six characters. Null or empty text gives 0.
        /// </summary>
        private long BinToInt(string binaryNumber)
        {
            if (string.IsNullOrEmpty(binaryNumber))
            {
                return 0L;
            }

            long num = 0L;
            int num2 = ((binaryNumber.Length > 64) ? 64 : binaryNumber.Length);
            string text = binaryNumber.Substring(binaryNumber.Length - num2, num2);
            for (int i = 0; i < num2; i++)
            {
                if (text[num2 - i - 1] == '1')
                {
                    num |= 1L << i;
                }
            }

            return num;
        }

        /// <summary>
        /// List form of the debug suffix that expects at least 10 words: words 3 to 9 are indexed
        /// directly, so a shorter list throws ArgumentOutOfRangeException. Words 4 to 9 are printed
        /// with X2 and an h suffix; X2 sets only a minimum width, so 10 gives 0Ah and 4660 gives
        /// 1234h.
        /// </summary>
        public string ReadIxnomexDebugInfo1(List<ushort> data)
        {
            if (_isDebugMode)
            {
                StringBuilder sb = new StringBuilder();
                int key = data[3];
                if (_dicIxnomexDebug.ContainsKey(key))
                {
                    sb.Append(" ").Append(_dicIxnomexDebug[key]).Append(" ");
                    sb.Append(data[4].ToString("X2")).Append("h ");
                    sb.Append(data[5].ToString("X2")).Append("h ");
                    sb.Append(data[6].ToString("X2")).Append("h ");
                    sb.Append(data[7].ToString("X2")).Append("h ");
                    sb.Append(data[8].ToString("X2")).Append("h ");
                    sb.Append(data[9].ToString("X2")).Append("h");
                }
                return sb.ToString();
            }
            return "";
        }

        /// <summary>
        /// Debug suffix for a body held in its own list. The label comes from _dicIxnomexDebug by
        /// word 3, and words 4 to 9 follow in hex; a body of fewer than 10 words returns a fixed
        /// error text, which callers append to the message as is. Example: word 3 = 4 and words 4
        /// to 9 = 1 to 6 give a leading space, Ethernet, then 01h to 06h; TrimEnd removes only the
        /// last space.
        /// </summary>
        public string ReadIxnomexDebugInfo(List<ushort> data)
        {
            if (!_isDebugMode)
                return string.Empty;

            if (data == null || data.Count < 10)
                return "Некорректные данные.";

            StringBuilder sb = new StringBuilder();
            int key = data[3];

            if (_dicIxnomexDebug.TryGetValue(key, out string debugName))
            {
                sb.Append(" ").Append(debugName).Append(" ");

                for (int i = 4; i <= 9; i++)
                {
                    sb.Append(data[i].ToString("X2")).Append("h ");
                }
            }

            return sb.ToString().TrimEnd();
        }

        /// <summary>
        /// Decodes a record header of the given layout into a DateTime. Type 0 and unknown types
        /// give default(DateTime). A failure inside a conversion, such as a month out of range or a
        /// header too short, is rethrown as ImageExeption, so callers need to catch only one type.
        /// </summary>
        public DateTime ReadHeadRecordDateTime(int type, List<ushort> data)
        {
            tool.LengthType(type, ImageTools.LenType.HEAD);

            // Used by types 2, 3 and 5: each of the first three words packs two decimal fields as
            // high × 100 + low. Word 0 = 315 gives month 3 and day 15, word 1 = 1230 gives hour 12
            // and minute 30, and word 2 = 907 gives year 2000 + 9 and second 7.
            DateTime ConvertDateTime()
            {
                try
                {
                    int month = Math.DivRem(data[0], 100, out var day);
                    int hour = Math.DivRem(data[1], 100, out var minute);
                    int yearOffset = Math.DivRem(data[2], 100, out var second);
                    return new DateTime(2000 + yearOffset, month, day, hour, minute, second);
                }
                catch (Exception innerException2)
                {
                    throw new ImageExeption(FileImageStrings.ConversionErrorOfRecord_Format, innerException2);
                }
            }

            switch (type)
            {
                case 0:
                    return default(DateTime);
                // Type 1 carries no year or seconds: words 0 and 1 are split the same decimal way
                // and passed to GetFullDataTime with 1 as the first argument and 0 as the last.
                case 1:
                    {
                        try
                        {
                            int month = Math.DivRem(data[0], 100, out var day);
                            int hour = Math.DivRem(data[1], 100, out var minute);
                            return tool.GetFullDataTime(1, month, day, hour, minute, 0);
                        }
                        catch (Exception innerException)
                        {
                            throw new ImageExeption(FileImageStrings.ConversionErrorOfRecord_Format, innerException);
                        }
                    }
                case 2:
                case 3:
                    return ConvertDateTime();
                // Type 4 uses bytes instead of decimal pairs: word 0 is added to 2000, words 1 and
                // 3 are split into high and low bytes, and only the low byte of word 2 is kept.
                // The pieces go to GetFullDataTime in the order shown, together with
                // IsShowDateTimeErrorsJournalRows.
                case 4:
                    {
                        try
                        {
                            int year = 2000 + data[0];
                            int month = data[1] >> 8;
                            int day = data[1] & 0xFF;
                            int hour = data[2] & 0xFF;
                            int minute = data[3] >> 8;
                            int second = data[3] & 0xFF;
                            return tool.GetFullDataTime(year, month, day, hour, minute, second, IsShowDateTimeErrorsJournalRows);
                        }
                        catch (Exception innerException3)
                        {
                            throw new ImageExeption(FileImageStrings.ConversionErrorOfRecord_Format, innerException3);
                        }
                    }
                case 5:
                    // Type 5 is the type 2 layout with word 3 added as milliseconds; a value of 0
                    // to 65535 can add up to about 65.5 seconds on top of the seconds field.
                    return ConvertDateTime().AddMilliseconds(data[3]);
                default:
                    return default(DateTime);
            }
        }

        /// <summary>
        /// Reads the same header layouts in place from a shared array starting at offset, so no
        /// sub-list is made per record. Unlike ReadHeadRecordDateTime, an unknown type throws
        /// ImageExeption, type 0 returns DateTime.MinValue, and the type 5 branch wraps its own
        /// failures.
        /// </summary>
        public DateTime ReadHeadRecordDateTime1(int type, IList<ushort> data, int offset, int hlen)
        {
            DateTime ConvertDateTime()
            {
                try
                {
                    int month = Math.DivRem(data[offset], 100, out var day);
                    int hour = Math.DivRem(data[offset + 1], 100, out var minute);
                    int yearOffset = Math.DivRem(data[offset + 2], 100, out var second);
                    return new DateTime(2000 + yearOffset, month, day, hour, minute, second);
                }
                catch (Exception innerException)
                {
                    throw new ImageExeption(FileImageStrings.ConversionErrorOfRecord_Format, innerException);
                }
            }

            switch (type)
            {
                case 0:
                    return DateTime.MinValue;

                case 1:
                    {
                        try
                        {
                            int month = Math.DivRem(data[offset], 100, out var day);
                            int hour = Math.DivRem(data[offset + 1], 100, out var minute);
                            return tool.GetFullDataTime(1, month, day, hour, minute, 0);
                        }
                        catch (Exception innerException)
                        {
                            throw new ImageExeption(FileImageStrings.ConversionErrorOfRecord_Format, innerException);
                        }
                    }

                case 2:
                case 3:
                    return ConvertDateTime();

                case 4:
                    {
                        try
                        {
                            int year = 2000 + data[offset];
                            int month = data[offset + 1] >> 8;
                            int day = data[offset + 1] & 0xFF;
                            int hour = data[offset + 2] & 0xFF;
                            int minute = data[offset + 3] >> 8;
                            int second = data[offset + 3] & 0xFF;
                            return tool.GetFullDataTime(year, month, day, hour, minute, second, IsShowDateTimeErrorsJournalRows);
                        }
                        catch (Exception innerException)
                        {
                            throw new ImageExeption(FileImageStrings.ConversionErrorOfRecord_Format, innerException);
                        }
                    }

                case 5:
                    {
                        try
                        {
                            return ConvertDateTime().AddMilliseconds(data[offset + 3]);
                        }
                        catch (Exception innerException)
                        {
                            throw new ImageExeption(FileImageStrings.ConversionErrorOfRecord_Format, innerException);
                        }
                    }

                default:
                    // LoadMixedDataViewsAV catches this and drops the record with a date warning,
                    // so a block whose header type is outside 0 to 5 produces no journal rows.
                    throw new ImageExeption($"Неизвестный тип заголовка даты: {type}");
            }
        }

        /// <summary>
        /// Decodes a setting-change body held in its own list: word 0 is the setting code looked up
        /// in enum 0, and that entry's Index selects the ValueSetting that gives format, enum and
        /// unit. The result is always four cells (name, unit and two values), in the order the
        /// setting-change message formats use them. A missing enum entry or setting throws an
        /// ImageExeption without a message.
        /// </summary>
        public List<VValueJ> ReadBodyChSettingsAV(Beus b, List<ushort> data, out ValueSetting vs, out ValueEnum ve)
        {
            ve = b.FindEnum(0, data[0]);
            if (ve == null)
            {
                throw new ImageExeption();
            }

            // The setting is found by the enum entry's Index, not by the raw code, so the enum
            // table decides which setting a code refers to.
            vs = b.Settings.ValueInPosition(ve.Index);
            if (vs == null)
            {
                throw new ImageExeption();
            }

            VValueJ item;
            VValueJ item2;
            // Formats 17, 18 and 29 to 33 take two words per value, so the values come from words
            // 1-2 and 3-4; every other format takes one word each from words 1 and 2, with 0 as
            // the second word. ReadBodyChSettingsAV1 uses the same format list.
            if (vs.FormatID == 17 || vs.FormatID == 18 || vs.FormatID == 29 || vs.FormatID == 30 || vs.FormatID == 31 || vs.FormatID == 32 || vs.FormatID == 33)
            {
                item = new VValueJ(tool.ConvertFormat(in b, vs.EnumID, vs.FormatID, data[1], data[2], new List<ushort>()));
                item2 = new VValueJ(tool.ConvertFormat(in b, vs.EnumID, vs.FormatID, data[3], data[4], new List<ushort>()));
            }
            else
            {
                item = new VValueJ(tool.ConvertFormat(in b, vs.EnumID, vs.FormatID, data[1], 0, new List<ushort>()));
                item2 = new VValueJ(tool.ConvertFormat(in b, vs.EnumID, vs.FormatID, data[2], 0, new List<ushort>()));
            }

            return new List<VValueJ>
            {
                new VValueJ(ve.Name, typeof(string)),
                new VValueJ(vs.Dimension, typeof(string)),
                item,
                item2
            };
        }

        /// <summary>
        /// Same lookup chain as ReadBodyChSettingsAV (enum 0 by code, then the setting at the
        /// entry's Index), but failure is reported by returning null instead of throwing.
        /// </summary>
        private ValueSetting GetValueSetting(Beus b, int ivalue)
        {
            ValueEnum valueEnum = b.FindEnum(0, ivalue);
            if (valueEnum == null)
            {
                return null;
            }

            ValueSetting valueSetting = b.Settings.ValueInPosition(valueEnum.Index);
            if (valueSetting == null)
            {
                return null;
            }

            return valueSetting;
        }

        /// <summary>
        /// Decodes one cell per parameter from a body held in its own list, reading the word at
        /// Parameter.Position and the word after it, or 0 when the position is the last. A
        /// conversion failure becomes an Error cell plus a warning. A position outside the body
        /// adds only a warning and no cell, so the result can be shorter than m.
        /// </summary>
        public List<VValueJ> ReadBodyMeasures(Beus b, List<Parameter> m, List<ushort> data, ref ErrorList el)
        {
            string caption = FileImageStrings.Measures;
            List<VValueJ> list = new List<VValueJ>();
            foreach (Parameter parametr in m)
            {
                ushort data2 = 0;
                try
                {
                    // The list indexer's exception is what detects a position outside the body;
                    // the warning carries the whole body as its tag.
                    data2 = data[parametr.Position];
                }
                catch
                {
                    el.Add(CreateErrorDescription(ErrorDescription.ErrorType.Warning, string.Format(FileImageStrings.PositionNotFound, caption, parametr.Position), data));
                    continue;
                }

                VValueJ vValueJ;
                try
                {
                    ushort dataUshort = 0;
                    if (parametr.Position + 1 < data.Count)
                    {
                        dataUshort = data[parametr.Position + 1];
                    }

                    // Both words go to ConvertFormat so that a value spanning Position and
                    // Position + 1 can be assembled; a failure there is reported with the raw word
                    // and the parameter's enum ID.
                    vValueJ = new VValueJ(tool.ConvertFormat(in b, parametr.EnumID, parametr.Format, data2, dataUshort, new List<ushort>()));
                }
                catch (ImageExeption ex)
                {
                    vValueJ = new VValueJ(FileImageStrings.Error, typeof(string));
                    list.Add(vValueJ);
                    el.Add(CreateErrorDescription(ErrorDescription.ErrorType.Warning, string.Format(FileImageStrings.ConversionErrorOfRecordBodyInPosition_Format_1, caption, data2 + "(EnumItem:" + parametr.EnumID + ")", ex.Message), data));
                    continue;
                }

                // Format 11 cells take the colour of the enum entry that matches the raw word.
                // Trend parameters of other formats are marked plottable only when their text
                // parses as a float; IsValueGraph then holds 1, which CheckForGraphChange uses to
                // mark the column as a graph column.
                if (parametr.Format == 11)
                {
                    ValueEnum valueEnum = b.FindEnum(parametr.EnumID, data2);
                    if (valueEnum != null)
                    {
                        vValueJ.ColorArgb = valueEnum.Color.ToArgb();
                    }
                }
                else if (parametr.Trend)
                {
                    float result = 0f;
                    vValueJ.IsValueGraph = Convert.ToByte(float.TryParse(vValueJ.ToString(), out result));
                }

                list.Add(vValueJ);
            }

            return list;
        }

        /// <summary>
        /// Slice form of ReadBodyMeasures, reading body words at offset + Position. Positions are
        /// checked against length, so a parameter beyond the body is skipped with a warning tagged
        /// with a copy of the body. A conversion failure still yields an Error cell that passes the
        /// colour and trend checks like any other cell; its text does not parse, so it is never
        /// marked plottable.
        /// </summary>
        public List<VValueJ> ReadBodyMeasures1(
    Beus b, List<Parameter> m,
    IList<ushort> data, int offset, int length,
    ref ErrorList el)
        {
            string caption = FileImageStrings.Measures;
            List<VValueJ> list = new List<VValueJ>(m.Count);

            foreach (Parameter parametr in m)
            {
                if (parametr.Position < 0 || parametr.Position >= length)
                {
                    el.Add(CreateErrorDescription(
                        ErrorDescription.ErrorType.Warning,
                        string.Format(FileImageStrings.PositionNotFound, caption, parametr.Position),
                        ExtractSlice(data, offset, length)));
                    continue;
                }

                ushort data2 = data[offset + parametr.Position];

                // второй ushort (если есть)
                ushort dataUshort = 0;
                // The second word must also lie in the body: with length 9 and Position 8,
                // dataUshort stays 0 even though the array goes on.
                if (parametr.Position + 1 < length)
                    dataUshort = data[offset + parametr.Position + 1];


                VValueJ vValueJ;
                try
                {
                    vValueJ = new VValueJ(tool.ConvertFormat(in b, parametr.EnumID, parametr.Format,
                                                             data2, dataUshort, new List<ushort>()));
                }
                catch (ImageExeption ex)
                {
                    vValueJ = new VValueJ(FileImageStrings.Error, typeof(string));
                    el.Add(CreateErrorDescription(
                        ErrorDescription.ErrorType.Warning,
                        string.Format(FileImageStrings.ConversionErrorOfRecordBodyInPosition_Format_1,
                                      caption, data2 + "(EnumItem:" + parametr.EnumID + ")", ex.Message),
                        ExtractSlice(data, offset, length)));
                }

                if (parametr.Format == 11)
                {
                    ValueEnum valueEnum = b.FindEnum(parametr.EnumID, data2);
                    if (valueEnum != null) vValueJ.ColorArgb = valueEnum.Color.ToArgb();
                }
                else if (parametr.Trend)
                {
                    float dummy;
                    vValueJ.IsValueGraph = Convert.ToByte(float.TryParse(vValueJ.ToString(), out dummy));
                }

                list.Add(vValueJ);
            }

            return list;
        }
        /// <summary>
        /// Copies up to length words from offset and stops early at the end of data, so the copy
        /// can be shorter but never throws; it only serves as the tag of warnings.
        /// </summary>
        private static List<ushort> ExtractSlice(IList<ushort> data, int offset, int length)
        {
            List<ushort> s = new List<ushort>(length);
            for (int i = 0; i < length && offset + i < data.Count; i++)
                s.Add(data[offset + i]);
            return s;
        }

        /// <summary>
        /// Slice form of the setting-change decoder with explicit length checks. Both outputs are
        /// set to null first, so after an early throw the caller sees null; a throw after the enum
        /// lookup leaves ve set and vs null. At least 3 words are needed, and 5 for the two-word
        /// formats.
        /// </summary>
        public List<VValueJ> ReadBodyChSettingsAV1(Beus b,
                                           IList<ushort> data,
                                           int offset, int length,
                                           out ValueSetting vs,
                                           out ValueEnum ve)
        {
            vs = null;
            ve = null;

            if (length < 3) // минимум 1 (enum) + 2 (значение)
                throw new ImageExeption("Недостаточно данных для чтения уставки.");

            ushort enumCode = data[offset];
            ve = b.FindEnum(0, enumCode);
            if (ve == null)
                throw new ImageExeption();

            vs = b.Settings.ValueInPosition(ve.Index);
            if (vs == null)
                throw new ImageExeption();

            VValueJ item, item2;

            /* форматы, в которых каждое значение занимает два слова */
            bool longFmt = vs.FormatID is 17 or 18 or 29 or 30 or 31 or 32 or 33;

            // Example: a code word at offset 10 with format 17 reads its values from words 11-12
            // and 13-14; a body of only 4 words throws here before any value is read.
            if (longFmt)
            {
                if (length < 5) // 1 + 4
                    throw new ImageExeption("Недостаточно данных для 32-битного формата уставки.");

                item = new VValueJ(tool.ConvertFormat(
                         in b, vs.EnumID, vs.FormatID,
                         data[offset + 1], data[offset + 2],
                         new List<ushort>()));

                item2 = new VValueJ(tool.ConvertFormat(
                         in b, vs.EnumID, vs.FormatID,
                         data[offset + 3], data[offset + 4],
                         new List<ushort>()));
            }
            else
            {
                if (length < 3) // 1 + 1 + 1
                    throw new ImageExeption("Недостаточно данных для 16-битного формата уставки.");

                item = new VValueJ(tool.ConvertFormat(
                         in b, vs.EnumID, vs.FormatID,
                         data[offset + 1],
                         0,
                         new List<ushort>()));

                item2 = new VValueJ(tool.ConvertFormat(
                         in b, vs.EnumID, vs.FormatID,
                         data[offset + 2],
                         0,
                         new List<ushort>()));
            }

            return new List<VValueJ>
            {
                new VValueJ(ve.Name, typeof(string)),
                new VValueJ(vs.Dimension, typeof(string)),
                item,
                item2
            };
        }


        /// <summary>
        /// Slice form of the debug suffix. It needs ten words from offset and an array long enough
        /// to reach offset + 9: for offset 100 the key is data[103] and the hex words are data[104]
        /// to data[109]. Short input returns one of two fixed texts, which callers append to the
        /// message.
        /// </summary>
        public string ReadIxnomexDebugInfo1(IList<ushort> data, int offset, int length)
        {
            if (!_isDebugMode)
                return string.Empty;

            // нужно минимум 10 ushort "от начальной позиции"
            if (data == null || length < 10)
                return "Некорректные данные.";

            // offset + 9 — последний из необходимых
            if (offset + 9 >= data.Count)
                return "Недостаточно данных для отладки.";

            StringBuilder sb = new StringBuilder();

            int key = data[offset + 3];

            if (_dicIxnomexDebug.TryGetValue(key, out string debugName))
            {
                sb.Append(" ").Append(debugName).Append(" ");
                for (int i = 4; i <= 9; ++i)
                    sb.Append(data[offset + i].ToString("X2")).Append("h ");
            }

            return sb.ToString().TrimEnd();
        }

        /// <summary>
        /// Older journal decoder that returns a flat cell list instead of a Result. Word 0 is the
        /// key and the rest is the body. Each event branch pads its list with the event cell until
        /// it holds Parametrs.Count + 1 entries, or 2 × Count + 1 for a stop, so no RepeatVValueJ
        /// call is needed afterwards.
        /// </summary>
        public List<VValueJ> ReadBodyMixedAV1(Beus b, Mixed m,
                                      List<ushort> data, ErrorList el)
        {
            string caption = FileImageStrings.Journal;
            List<VValueJ> list = new List<VValueJ>();
            Key key = new Key(data[0]);
            // data2 is a copy of words 1 onward, so Parameter positions and the debug reader index
            // the body, not the key.
            List<ushort> data2 = data.GetRange(1, data.Count - 1);
            ValueSetting vs = null;
            List<VValueJ> list2 = null;
            ValueEnum valueEnum = null;

            string msg;

            switch (key.IDR)
            {
                case 1:
                    list = ReadBodyMeasures(b, m.Parametrs, data2, ref el);
                    // Measurement cells are tagged IDR_Record 1 so later stages can tell them from
                    // event cells.
                    for (int i = 0; i < list.Count; i++)
                    {
                        list[i].IDR_Record = 1;
                    }
                    break;
                case 2:
                    {
                        try { list2 = ReadBodyChSettingsAV(b, data2, out vs, out valueEnum); }
                        catch (ImageExeption)
                        {
                            el.Add(CreateErrorDescription(ErrorDescription.ErrorType.Warning,
                                string.Format(FileImageStrings.ErrorOfReading_Format, caption), data2));
                            break;
                        }

                        if (valueEnum != null)
                        {
                            string msg1 = string.Format(FileImageStrings.SettingChangeRemote_Format,
                                              list2[0], list2[1], list2[2], list2[3]);
                            string debug = ReadIxnomexDebugInfo(data2);
                            VValueJ item = new VValueJ(msg1 + debug, typeof(string))
                            {
                                ColorArgb = valueEnum.Color.ToArgb(),
                                FirstSpan = 3,
                                LastSpan = (byte)(m.Parametrs.Count - 1),
                                IDR_Record = 2
                            };

                            // The padding adds the same object each time, so every cell of the row
                            // is one VValueJ, and a change to one, such as its colour, shows in
                            // all of them.
                            list.Add(item);
                            while (list.Count <= m.Parametrs.Count) list.Add(item);
                        }
                        break;
                    }
                case 3:
                    {
                        try { list2 = ReadBodyChSettingsAV(b, data2, out vs, out valueEnum); }
                        catch (ImageExeption)
                        {
                            el.Add(CreateErrorDescription(ErrorDescription.ErrorType.Warning,
                                string.Format(FileImageStrings.ErrorOfReading_Format, caption), data2));
                            break;
                        }

                        if (valueEnum != null)
                        {
                            string msg1 = string.Format(FileImageStrings.SettingChangeUser_Format,
                                              list2[0], list2[1], list2[2], list2[3]);
                            string debug = ReadIxnomexDebugInfo(data2);
                            VValueJ item = new VValueJ(msg1 + debug, typeof(string))
                            {
                                ColorArgb = valueEnum.Color.ToArgb(),
                                FirstSpan = 3,
                                LastSpan = (byte)(m.Parametrs.Count - 1),
                                IDR_Record = 3
                            };
                            list.Add(item);
                            // Enumerable.Repeat reaches the same total as the while loops in the
                            // other branches: one cell plus Count copies.
                            list.AddRange(Enumerable.Repeat(item, m.Parametrs.Count));
                        }
                        break;
                    }
                case 4:
                    {
                        // Message records look Code up in the journal's message enum, start
                        // records in OnEnumID, and stop and failed-start records in OffEnumID.
                        valueEnum = b.FindEnum(m.MessageEnumID, key.Code);
                        if (valueEnum != null)
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.Append(string.Format("{0:s}", valueEnum.Name));
                            // Message codes 0xEC to 0xFE carry extra numbers from fixed body
                            // words: 0xEC-0xEF word 7 with the cubic-metre unit, 0xF0-0xF4 words 3
                            // to 5 divided by 10 as Ia, Ib and Ic, 0xF5-0xF9 words 0 to 2 as Uab,
                            // Ubc and Uca, and 0xFA-0xFE word 6 with the seconds unit. Example:
                            // code 0xF2 with words 3 to 5 = 125, 130, 0 appends Ia = 12.5, Ib = 13
                            // and Ic = 0, printed with the current culture's decimal separator.
                            if ((key.Code >= 0xEC) && (key.Code < 0xFF))
                            {
                                if (key.Code >= 0xEC && key.Code <= 0xEF)
                                {
                                    sb.Append(" ").Append(data2[7]).Append(" ").Append(FileImageStrings.CubicMeter);
                                }
                                if (key.Code >= 0xF0 && key.Code <= 0xF4)
                                {
                                    sb.Append(". ").Append(" Ia = ").Append(data2[3] / 10f).Append(FileImageStrings.Ampere);
                                    sb.Append(". ").Append(" Ib = ").Append(data2[4] / 10f).Append(FileImageStrings.Ampere);
                                    sb.Append(". ").Append(" Ic = ").Append(data2[5] / 10f).Append(FileImageStrings.Ampere);
                                }
                                if (key.Code >= 0xF5 && key.Code <= 0xF9)
                                {
                                    sb.Append(". ").Append(" Uab = ").Append(data2[0]).Append(FileImageStrings.Volt);
                                    sb.Append(". ").Append(" Ubc = ").Append(data2[1]).Append(FileImageStrings.Volt);
                                    sb.Append(". ").Append(" Uca = ").Append(data2[2]).Append(FileImageStrings.Volt);
                                }
                                if (key.Code >= 0xFA && key.Code <= 0xFE)
                                {
                                    sb.Append(" ").Append(data2[6]).Append(FileImageStrings.SecondShort);
                                }
                            }
                            // Only the message entries with Index 93, 94 or 105 get the debug
                            // suffix.
                            if (valueEnum.Index == 93 || valueEnum.Index == 94 || valueEnum.Index == 105)
                            {
                                string debug = ReadIxnomexDebugInfo(data2);
                                sb.Append(debug);
                            }

                            VValueJ item = new VValueJ(sb.ToString(), typeof(string))
                            {
                                ColorArgb = valueEnum.Color.ToArgb(),
                                FirstSpan = 3,
                                LastSpan = (byte)(m.Parametrs.Count - 1),
                                IDR_Record = 4
                            };
                            list.Add(item);
                            while (list.Count <= m.Parametrs.Count) list.Add(item);
                        }
                        else
                        {
                            el.Add(CreateErrorDescription(ErrorDescription.ErrorType.Warning,
                                string.Format(FileImageStrings.EnumOrPositionNotFound_Format,
                                              caption, m.OnEnumID, data2[0]), data2));
                        }
                        break;
                    }
                case 5:
                    {
                        valueEnum = b.FindEnum(m.OnEnumID, key.Code);
                        if (valueEnum != null)
                        {
                            string msg1 = string.Format(FileImageStrings.Start + ":{0:s}", valueEnum.Name);
                            string debug = ReadIxnomexDebugInfo(data2);
                            VValueJ item = new VValueJ(msg1 + debug, typeof(string))
                            {
                                ColorArgb = valueEnum.Color.ToArgb(),
                                FirstSpan = 3,
                                LastSpan = (byte)(m.Parametrs.Count - 1),
                                IDR_Record = 5
                            };
                            list.Add(item);
                            while (list.Count <= m.Parametrs.Count) list.Add(item);
                        }
                        else
                        {
                            el.Add(CreateErrorDescription(ErrorDescription.ErrorType.Warning,
                                string.Format(FileImageStrings.EnumOrPositionNotFound_Format,
                                              caption, m.OnEnumID, data2[0]), data2));
                        }
                        break;
                    }
                case 6:
                    {
                        valueEnum = b.FindEnum(m.OffEnumID, key.Code);
                        // Stop records keep the measurement cells first and the stop cell after
                        // them; padding then runs to 2 × Count + 1 cells so both halves of the row
                        // are filled. The measurements are decoded even when the stop enum lookup
                        // fails, but are then discarded.
                        List<VValueJ> manyData = ReadBodyMeasures(b, m.Parametrs, data2, ref el);
                        if (valueEnum != null)
                        {
                            list.AddRange(manyData);
                            string msg1 = string.Format(FileImageStrings.Stop + ":{0:s}", valueEnum.Name);
                            string debug = ReadIxnomexDebugInfo(data2);
                            VValueJ item = new VValueJ(msg1 + debug, typeof(string))
                            {
                                ColorArgb = valueEnum.Color.ToArgb(),
                                FirstSpan = 3,
                                LastSpan = (byte)(m.Parametrs.Count - 1),
                                IDR_Record = 6
                            };
                            list.Add(item);
                            while (list.Count <= m.Parametrs.Count * 2) list.Add(item);
                        }
                        else
                        {
                            el.Add(CreateErrorDescription(ErrorDescription.ErrorType.Warning,
                                string.Format(FileImageStrings.EnumOrPositionNotFound_Format,
                                              caption, m.OnEnumID, data2[0]), data2));
                        }
                        break;
                    }
                case 7:
                    {
                        valueEnum = b.FindEnum(m.OffEnumID, key.Code);
                        if (valueEnum != null)
                        {
                            // Failed-start records reuse the stop enum and prefix the entry name
                            // with the fixed text НЕ ВКЛ.
                            VValueJ item = new VValueJ(string.Format("НЕ ВКЛ:{0:s}", valueEnum.Name), typeof(string))
                            {
                                ColorArgb = valueEnum.Color.ToArgb(),
                                FirstSpan = 3,
                                LastSpan = (byte)(m.Parametrs.Count - 1),
                                IDR_Record = 7
                            };
                            list.Add(item);
                            while (list.Count <= m.Parametrs.Count) list.Add(item);
                        }
                        else
                        {
                            el.Add(CreateErrorDescription(ErrorDescription.ErrorType.Warning,
                                string.Format(FileImageStrings.EnumOrPositionNotFound_Format,
                                              caption, m.OnEnumID, data2[0]), data2));
                        }
                        break;
                    }
                case 8:
                    {
                        // Power-on and power-off rows need no lookup: text and colour are fixed,
                        // and the 255 passed to Color.FromArgb forces full alpha on the given
                        // colour value.
                        VValueJ item = new VValueJ(FileImageStrings.PowerOn, typeof(string))
                        {
                            ColorArgb = Color.FromArgb(255, Color.FromArgb(15728880)).ToArgb(),
                            FirstSpan = 3,
                            LastSpan = (byte)(m.Parametrs.Count - 1),
                            IDR_Record = 8
                        };
                        list.Add(item);
                        while (list.Count <= m.Parametrs.Count) list.Add(item);
                    }
                    break;
                case 9:
                    {
                        VValueJ item = new VValueJ(FileImageStrings.PowerOff, typeof(string))
                        {
                            ColorArgb = Color.FromArgb(255, Color.FromArgb(15728640)).ToArgb(),
                            FirstSpan = 3,
                            LastSpan = (byte)(m.Parametrs.Count - 1),
                            IDR_Record = 9
                        };
                        list.Add(item);
                        while (list.Count <= m.Parametrs.Count) list.Add(item);
                    }
                    break;
                case 10:
                    {
                        // IDR 10 to 12 reuse the setting-change decoder but add no debug suffix;
                        // 10 uses the user format, 11 the remote format and 12 the controller
                        // format, with IDR_Record 2, 2 and 3.
                        try { list2 = ReadBodyChSettingsAV(b, data2, out vs, out valueEnum); }
                        catch (ImageExeption)
                        {
                            el.Add(CreateErrorDescription(ErrorDescription.ErrorType.Warning,
                                string.Format(FileImageStrings.ErrorOfReading_Format, caption), data2));
                            break;
                        }

                        if (valueEnum != null)
                        {
                            msg = string.Format(FileImageStrings.SettingChangeUser_Format,
                                                list2[0], list2[1], list2[2], list2[3]);
                            VValueJ item = new VValueJ(msg, typeof(string))
                            {
                                ColorArgb = valueEnum.Color.ToArgb(),
                                FirstSpan = 3,
                                LastSpan = (byte)(m.Parametrs.Count - 1),
                                IDR_Record = 2
                            };
                            list.Add(item);
                            while (list.Count <= m.Parametrs.Count) list.Add(item);
                        }
                        break;
                    }
                case 11:
                    {
                        try { list2 = ReadBodyChSettingsAV(b, data2, out vs, out valueEnum); }
                        catch (ImageExeption)
                        {
                            el.Add(CreateErrorDescription(ErrorDescription.ErrorType.Warning,
                                string.Format(FileImageStrings.ErrorOfReading_Format, caption), data2));
                            break;
                        }

                        if (valueEnum != null)
                        {
                            msg = string.Format(FileImageStrings.SettingChangeRemote_Format,
                                                list2[0], list2[1], list2[2], list2[3]);
                            VValueJ item = new VValueJ(msg, typeof(string))
                            {
                                ColorArgb = valueEnum.Color.ToArgb(),
                                FirstSpan = 3,
                                LastSpan = (byte)(m.Parametrs.Count - 1),
                                IDR_Record = 2
                            };
                            list.Add(item);
                            while (list.Count <= m.Parametrs.Count) list.Add(item);
                        }
                        break;
                    }
                case 12:
                    {
                        try { list2 = ReadBodyChSettingsAV(b, data2, out vs, out valueEnum); }
                        catch (ImageExeption)
                        {
                            el.Add(CreateErrorDescription(ErrorDescription.ErrorType.Warning,
                                string.Format(FileImageStrings.ErrorOfReading_Format, caption), data2));
                            break;
                        }

                        if (valueEnum != null)
                        {
                            VValueJ item = new VValueJ(string.Format(FileImageStrings.SettingChangeControllerSU_Format,
                                list2[0], list2[1], list2[2], list2[3]),
                                typeof(string))
                            {
                                ColorArgb = valueEnum.Color.ToArgb(),
                                FirstSpan = 3,
                                LastSpan = (byte)(m.Parametrs.Count - 1),
                                IDR_Record = 3
                            };
                            list.Add(item);
                            while (list.Count <= m.Parametrs.Count) list.Add(item);
                        }
                        break;
                    }
                default:
                    // An unknown IDR gives a full row of !###! marker cells so the record stays
                    // visible in the table.
                    while (list.Count <= m.Parametrs.Count)
                    {
                        list.Add(new VValueJ("!###!", typeof(string))
                        {
                            ColorArgb = Color.FromArgb(255, Color.FromArgb(15728640)).ToArgb()
                        });
                    }
                    break;
            }
            return list;
        }

        /// <summary>
        /// Обрабатывает тело записи журнала AV.
        /// </summary>
        /// <param name="b">Форматер.</param>
        /// <param name="m">Тип записи журнала.</param>
        /// <param name="data">Данные записи.</param>
        /// <param name="el">Список ошибок для логирования.</param>
        /// <returns>Возвращает ключ записи и список значений для строки таблицы.</returns>
        public Result ReadBodyMixedAV(Beus b, Mixed m, List<ushort> data, ref ErrorList el)
        {
            // Builds the cells for one journal record from a list whose word 0 is the key and
            // whose remaining words, copied into lst, are the body. Event branches return a single
            // event cell whose FirstSpan and LastSpan describe the columns it covers. Widening
            // that cell into a full row is left to RepeatVValueJ, unlike the list-returning
            // ReadBodyMixedAV1 above.
            string caption = FileImageStrings.Journal;
            List<VValueJ> manyData = new List<VValueJ>();

            Key key = new Key(data[0]);
            List<ushort> lst = data.GetRange(1, data.Count - 1);

            ValueSetting vs = null;
            ValueEnum valueEnum = null;
            List<VValueJ> settingValues = null;

            // Локальная функция для добавления ошибок
            ErrorDescription CreateWarning(Func<string>[] funcList)
            {
                List<string> error = new List<string>();
                foreach (Func<string> func in funcList)
                {
                    try
                    {
                        error.Add(func());
                    }
                    catch (Exception ex)
                    {
                        error.Add("Не удалось сформировать сообщение об ошибке: " + ex.Message);
                    }
                }
                return new ErrorDescription(ErrorDescription.ErrorType.Warning, string.Join(" ", error));
            }

            // Основной switch по типу записи журнала
            switch (key.IDR)
            {
                case 1:
                    // Column 2 of the journal table carries the last parameter's name (see
                    // CreateMixedDataViewsShemeAV), so the cells are rotated to match: cells c0 to
                    // c4 become c4, c0, c1, c2, c3.
                    manyData = ReadBodyMeasures(b, m.Parametrs, lst, ref el);
                    for (int i = 0; i < manyData.Count; ++i)
                        manyData[i].IDR_Record = 1;
                    // Переносим последний элемент в начало
                    manyData.Insert(0, manyData[manyData.Count - 1]);
                    manyData.RemoveAt(manyData.Count - 1);
                    break;

                case 2:
                    {
                        try
                        {
                            settingValues = ReadBodyChSettingsAV(b, lst, out vs, out valueEnum);
                        }
                        catch (ImageExeption)
                        {
                            el.Add(CreateWarning(new Func<string>[]
                            {
                                () => string.Format(FileImageStrings.ErrorOfReading_Format, caption)
                            }));
                            // On a decoding failure the branch ends with no cell, so the caller's
                            // empty-list check drops the record.
                            break;
                        }

                        if (valueEnum != null)
                        {
                            string message = string.Format(FileImageStrings.SettingChangeRemote_Format,
                                                           settingValues[0], settingValues[1], settingValues[2], settingValues[3]);
                            string debugInfo = ReadIxnomexDebugInfo(lst);
                            VValueJ item = new VValueJ(message + debugInfo, typeof(string))
                            {
                                ColorArgb = valueEnum.Color.ToArgb(),
                                FirstSpan = 3,
                                LastSpan = (byte)(m.Parametrs.Count - 1),
                                IDR_Record = 2
                            };
                            // manyData is still empty here, so both paths leave the event cell as
                            // the only entry.
                            if (manyData.Count > 0)
                                manyData.Insert(0, item);
                            else
                                manyData.Add(item);
                        }
                        else
                        {
                            el.Add(CreateWarning(new Func<string>[]
                            {
                                () => string.Format(FileImageStrings.RequiredSettingsInPositionNotFound_Format, caption, 0, Convert.ToUInt16(vs.Index))
                            }));
                        }
                        break;
                    }

                case 3:
                    {
                        try
                        {
                            settingValues = ReadBodyChSettingsAV(b, lst, out vs, out valueEnum);
                        }
                        catch (ImageExeption)
                        {
                            el.Add(CreateWarning(new Func<string>[]
                            {
                                () => string.Format(FileImageStrings.ErrorOfReading_Format, caption)
                            }));
                            break;
                        }

                        if (valueEnum != null)
                        {
                            string message = string.Format(FileImageStrings.SettingChangeUser_Format,
                                                           settingValues[0], settingValues[1], settingValues[2], settingValues[3]);
                            string debugInfo = ReadIxnomexDebugInfo(lst);
                            VValueJ item = new VValueJ(message + debugInfo, typeof(string))
                            {
                                ColorArgb = valueEnum.Color.ToArgb(),
                                FirstSpan = 3,
                                LastSpan = (byte)(m.Parametrs.Count - 1),
                                IDR_Record = 3
                            };
                            if (manyData.Count > 0)
                                manyData.Insert(0, item);
                            else
                                manyData.Add(item);
                        }
                        else
                        {
                            el.Add(CreateWarning(new Func<string>[]
                            {
                                () => string.Format(FileImageStrings.RequiredSettingsInPositionNotFound_Format, caption, 0, Convert.ToUInt16(vs.Index))
                            }));
                        }
                        break;
                    }

                case 4:
                    {
                        valueEnum = b.FindEnum(m.MessageEnumID, key.Code);
                        if (valueEnum != null)
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.Append(string.Format("{0:s}", valueEnum.Name));
                            // The else-if chain covers the same code ranges as the separate tests
                            // in the list-returning decoder, because each test begins where the
                            // previous one ended.
                            if (key.Code >= 0xEC && key.Code < 0xFF)
                            {
                                if (key.Code <= 0xEF)
                                {
                                    sb.Append(" ").Append(lst[7]).Append(" ").Append(FileImageStrings.CubicMeter);
                                }
                                else if (key.Code <= 0xF4)
                                {
                                    sb.Append(". ").Append(" Ia = ").Append(lst[3] / 10f).Append(FileImageStrings.Ampere);
                                    sb.Append(". ").Append(" Ib = ").Append(lst[4] / 10f).Append(FileImageStrings.Ampere);
                                    sb.Append(". ").Append(" Ic = ").Append(lst[5] / 10f).Append(FileImageStrings.Ampere);
                                }
                                else if (key.Code <= 0xF9)
                                {
                                    sb.Append(". ").Append(" Uab = ").Append(lst[0]).Append(FileImageStrings.Volt);
                                    sb.Append(". ").Append(" Ubc = ").Append(lst[1]).Append(FileImageStrings.Volt);
                                    sb.Append(". ").Append(" Uca = ").Append(lst[2]).Append(FileImageStrings.Volt);
                                }
                                else if (key.Code <= 0xFE)
                                {
                                    sb.Append(" ").Append(lst[6]).Append(FileImageStrings.SecondShort);
                                }
                            }
                            if (valueEnum.Index == 93 || valueEnum.Index == 94 || valueEnum.Index == 105)
                            {
                                string debugInfo = ReadIxnomexDebugInfo(lst);
                                sb.Append(debugInfo);
                            }
                            string strValue = sb.ToString();
                            VValueJ item = new VValueJ(strValue, typeof(string))
                            {
                                ColorArgb = valueEnum.Color.ToArgb(),
                                FirstSpan = 3,
                                LastSpan = (byte)(m.Parametrs.Count - 1),
                                IDR_Record = 4
                            };
                            if (manyData.Count > 0)
                                manyData.Insert(0, item);
                            else
                                manyData.Add(item);
                        }
                        else
                        {
                            // Two messages are joined into one warning: one with OnEnumID and the
                            // whole key word, the other with MessageEnumID and the code.
                            el.Add(CreateWarning(new Func<string>[]
                            {
                                () => string.Format(FileImageStrings.EnumOrPositionNotFound_Format, caption, m.OnEnumID, data[0]),
                                () => string.Format(FileImageStrings.RequiredSettingsInPositionNotFound_Format, caption, m.MessageEnumID, Convert.ToUInt16(key.Code))
                            }));
                        }
                        break;
                    }

                case 5:
                    {
                        valueEnum = b.FindEnum(m.OnEnumID, key.Code);
                        if (valueEnum != null)
                        {
                            string startMsg = string.Format(FileImageStrings.Start + ":{0:s}", valueEnum.Name);
                            string debugInfo = ReadIxnomexDebugInfo(lst);
                            VValueJ item = new VValueJ(startMsg + debugInfo, typeof(string))
                            {
                                ColorArgb = valueEnum.Color.ToArgb(),
                                FirstSpan = 3,
                                LastSpan = (byte)(m.Parametrs.Count - 1),
                                IDR_Record = 5
                            };
                            if (manyData.Count > 0)
                                manyData.Insert(0, item);
                            else
                                manyData.Add(item);
                        }
                        else
                        {
                            el.Add(CreateWarning(new Func<string>[]
                            {
                                () => string.Format(FileImageStrings.EnumOrPositionNotFound_Format, caption, m.OnEnumID, Convert.ToUInt16(key.Code)),
                                () => string.Format(FileImageStrings.RequiredSettingsInPositionNotFound_Format, caption, m.OnEnumID, Convert.ToUInt16(key.Code))
                            }));
                        }
                        break;
                    }

                case 6:
                    {
                        valueEnum = b.FindEnum(m.OffEnumID, key.Code);
                        if (valueEnum != null)
                        {
                            // For a stop, the measurements are decoded only after the enum is
                            // found, and the stop cell is then put in front of them, so the stop
                            // text lands in column 2 with the measurements after it.
                            manyData = ReadBodyMeasures(b, m.Parametrs, lst, ref el);
                            string stopMsg = string.Format(FileImageStrings.Stop + ":{0:s}", valueEnum.Name);
                            string debugInfo = ReadIxnomexDebugInfo(lst);
                            VValueJ item = new VValueJ(stopMsg + debugInfo, typeof(string))
                            {
                                ColorArgb = valueEnum.Color.ToArgb(),
                                FirstSpan = 3,
                                LastSpan = (byte)(m.Parametrs.Count - 1),
                                IDR_Record = 6
                            };
                            if (manyData.Count > 0)
                                manyData.Insert(0, item);
                            else
                                manyData.Add(item);
                        }
                        else
                        {
                            el.Add(CreateWarning(new Func<string>[]
                            {
                                () => string.Format(FileImageStrings.EnumOrPositionNotFound_Format, caption, m.OnEnumID, Convert.ToUInt16(key.Code)),
                                () => string.Format(FileImageStrings.RequiredSettingsInPositionNotFound_Format, caption, m.OffEnumID, Convert.ToUInt16(key.Code))
                            }));
                        }
                        break;
                    }

                case 7:
                    valueEnum = b.FindEnum(m.OffEnumID, key.Code);
                    if (valueEnum != null)
                    {
                        manyData.Add(new VValueJ(string.Format("НЕ ВКЛ:{0:s}", valueEnum.Name), typeof(string))
                        {
                            ColorArgb = valueEnum.Color.ToArgb(),
                            FirstSpan = 3,
                            LastSpan = (byte)(m.Parametrs.Count - 1),
                            IDR_Record = 7
                        });
                    }
                    else
                    {
                        el.Add(CreateWarning(new Func<string>[]
                        {
                            () => string.Format(FileImageStrings.EnumOrPositionNotFound_Format, caption, m.OnEnumID, Convert.ToUInt16(key.Code)),
                            () => string.Format(FileImageStrings.RequiredSettingsInPositionNotFound_Format, caption, m.OffEnumID, Convert.ToUInt16(key.Code))
                        }));
                    }
                    break;

                case 8:
                    manyData.Add(new VValueJ(FileImageStrings.PowerOn, typeof(string))
                    {
                        ColorArgb = Color.FromArgb(255, Color.FromArgb(15728880)).ToArgb(),
                        FirstSpan = 3,
                        LastSpan = (byte)(m.Parametrs.Count - 1),
                        IDR_Record = 8
                    });
                    break;

                case 9:
                    manyData.Add(new VValueJ(FileImageStrings.PowerOff, typeof(string))
                    {
                        ColorArgb = Color.FromArgb(255, Color.FromArgb(15728640)).ToArgb(),
                        FirstSpan = 3,
                        LastSpan = (byte)(m.Parametrs.Count - 1),
                        IDR_Record = 9
                    });
                    break;

                case 10:
                    {
                        try
                        {
                            settingValues = ReadBodyChSettingsAV(b, lst, out vs, out valueEnum);
                        }
                        catch (ImageExeption)
                        {
                            el.Add(CreateWarning(new Func<string>[]
                            {
                                () => string.Format(FileImageStrings.ErrorOfReading_Format, caption)
                            }));
                            break;
                        }
                        if (valueEnum != null)
                        {
                            string message = string.Format(FileImageStrings.SettingChangeUser_Format,
                                                           settingValues[0], settingValues[1], settingValues[2], settingValues[3]);
                            VValueJ item = new VValueJ(message, typeof(string))
                            {
                                ColorArgb = valueEnum.Color.ToArgb(),
                                FirstSpan = 3,
                                LastSpan = (byte)(m.Parametrs.Count - 1),
                                IDR_Record = 2
                            };
                            manyData.Add(item);
                        }
                        else
                        {
                            // vs?.Index gives null when no setting was found, and Convert.ToUInt16
                            // turns a null object into 0, so the message still formats.
                            el.Add(CreateWarning(new Func<string>[]
                            {
                                () => string.Format(FileImageStrings.RequiredSettingsInPositionNotFound_Format, caption, 0, Convert.ToUInt16(vs?.Index))
                            }));
                        }
                        break;
                    }

                case 11:
                    {
                        try
                        {
                            settingValues = ReadBodyChSettingsAV(b, lst, out vs, out valueEnum);
                        }
                        catch (ImageExeption)
                        {
                            el.Add(CreateWarning(new Func<string>[]
                            {
                                () => string.Format(FileImageStrings.ErrorOfReading_Format, caption)
                            }));
                            break;
                        }
                        if (valueEnum != null)
                        {
                            string message = string.Format(FileImageStrings.SettingChangeRemote_Format,
                                                           settingValues[0], settingValues[1], settingValues[2], settingValues[3]);
                            VValueJ item = new VValueJ(message, typeof(string))
                            {
                                ColorArgb = valueEnum.Color.ToArgb(),
                                FirstSpan = 3,
                                LastSpan = (byte)(m.Parametrs.Count - 1),
                                IDR_Record = 2
                            };
                            manyData.Add(item);
                        }
                        else
                        {
                            el.Add(CreateWarning(new Func<string>[]
                            {
                                () => string.Format(FileImageStrings.RequiredSettingsInPositionNotFound_Format, caption, 0, Convert.ToUInt16(vs.Index))
                            }));
                        }
                        break;
                    }

                case 12:
                    try
                    {
                        settingValues = ReadBodyChSettingsAV(b, lst, out vs, out valueEnum);
                    }
                    catch (ImageExeption)
                    {
                        el.Add(CreateWarning(new Func<string>[]
                        {
                            () => string.Format(FileImageStrings.ErrorOfReading_Format, caption)
                        }));
                        break;
                    }
                    if (valueEnum != null)
                    {
                        manyData.Add(new VValueJ(string.Format(FileImageStrings.SettingChangeControllerSU_Format,
                                                settingValues[0], settingValues[1], settingValues[2], settingValues[3]),
                                                typeof(string))
                        {
                            ColorArgb = valueEnum.Color.ToArgb(),
                            FirstSpan = 3,
                            LastSpan = (byte)(m.Parametrs.Count - 1),
                            IDR_Record = 3
                        });
                    }
                    else
                    {
                        el.Add(CreateWarning(new Func<string>[]
                        {
                            () => string.Format(FileImageStrings.RequiredSettingsInPositionNotFound_Format, caption, 0, Convert.ToUInt16(vs.Index))
                        }));
                    }
                    break;

                // An unknown IDR gives one marker cell without span information; RepeatVValueJ
                // pads only IDR 1 to 12, so the row keeps that single cell.
                default:
                    manyData.Add(new VValueJ("!###!", typeof(string))
                    {
                        ColorArgb = Color.FromArgb(255, Color.FromArgb(15728640)).ToArgb()
                    });
                    break;
            }

            return new Result(key, manyData);
        }

        /// <summary>
        /// Обрабатывает тело записи журнала AV, расположенное внутри общего массива данных.
        /// </summary>
        /// <param name="b">Форматер.</param>
        /// <param name="m">Тип записи журнала.</param>
        /// <param name="data">Общий массив данных.</param>
        /// <param name="offset">Начало тела записи.</param>
        /// <param name="length">Длина тела записи.</param>
        /// <param name="el">Список ошибок для логирования.</param>
        /// <returns>Возвращает ключ записи и список значений для строки таблицы.</returns>
        public Result ReadBodyMixedAV1(Beus b, Mixed m, IList<ushort> data, int offset, int length, ref ErrorList el)
        {
            // Same deferred-message helper as in ReadBodyMixedAV: a failing delegate contributes a
            // fallback text and the record still gets one warning.
            ErrorDescription CreateWarning(Func<string>[] generators)
            {
                List<string> messages = new List<string>();
                foreach (Func<string> generator in generators)
                {
                    try
                    {
                        messages.Add(generator());
                    }
                    catch (Exception ex)
                    {
                        messages.Add("Ошибка формирования: " + ex.Message);
                    }
                }
                return new ErrorDescription(ErrorDescription.ErrorType.Warning, string.Join(" ", messages));
            }

            // An empty slice has no key word, so a key built from 0 and a single marker cell are
            // returned without reading data[offset].
            if (length <= 0)
            {
                return new Result(new Key(0), new List<VValueJ> { new VValueJ("!###!", typeof(string)) });
            }

            string caption = FileImageStrings.Journal;
            List<VValueJ> manyData = new List<VValueJ>();
            Key key = new Key(data[offset]);
            // The body starts one word after the key and is one word shorter than the slice:
            // offset 50 and length 9 give body words 51 to 58.
            int bodyLength = length - 1;
            int bodyOffset = offset + 1;
            ValueSetting vs = null;
            ValueEnum settingEnum = null;
            List<VValueJ> settingValues = null;
            ValueEnum valueEnum = null;

            // Безопасное чтение слова внутри тела записи
            ushort ReadSafe(int index)
            {
                if (index >= bodyOffset && index - bodyOffset < bodyLength)
                    return data[index];
                return 0;
            }

            switch (key.IDR)
            {
                case 1:
                    // Parameter positions count from bodyOffset, so position 0 is the first word
                    // after the key.
                    manyData = ReadBodyMeasures1(b, m.Parametrs, data, bodyOffset, bodyLength, ref el);
                    for (int i = 0; i < manyData.Count; i++)
                        manyData[i].IDR_Record = 1;
                    // The rotation runs only with two or more cells; with one cell it would change
                    // nothing, and with none there is no last cell to move.
                    if (manyData.Count > 1)
                    {
                        manyData.Insert(0, manyData[manyData.Count - 1]);
                        manyData.RemoveAt(manyData.Count - 1);
                    }
                    break;

                case 2:
                    {
                        try
                        {
                            settingValues = ReadBodyChSettingsAV1(b, data, bodyOffset, bodyLength, out vs, out settingEnum);
                        }
                        catch (ImageExeption)
                        {
                            el.Add(CreateWarning(new Func<string>[]
                            {
                                () => string.Format(FileImageStrings.ErrorOfReading_Format, caption)
                            }));
                            break;
                        }

                        // settingValues?.Count >= 4 is false for a null list, so a missing result
                        // goes to the warning branch instead of indexing null.
                        if (settingEnum != null && settingValues?.Count >= 4)
                        {
                            string message = string.Format(FileImageStrings.SettingChangeRemote_Format,
                                                           settingValues[0], settingValues[1], settingValues[2], settingValues[3]);
                            string debugInfo = ReadIxnomexDebugInfo1(data, bodyOffset, bodyLength);
                            VValueJ item = new VValueJ(message + debugInfo, typeof(string))
                            {
                                ColorArgb = settingEnum.Color.ToArgb(),
                                FirstSpan = 3,
                                LastSpan = (byte)(m.Parametrs.Count - 1),
                                IDR_Record = 2
                            };
                            if (manyData.Count > 0)
                                manyData.Insert(0, item);
                            else
                                manyData.Add(item);
                        }
                        else
                        {
                            el.Add(CreateWarning(new Func<string>[]
                            {
                                () => string.Format(FileImageStrings.RequiredSettingsInPositionNotFound_Format, caption, 0, vs != null ? Convert.ToUInt16(vs.Index) : (ushort)0)
                            }));
                        }
                        break;
                    }

                case 3:
                    {
                        try
                        {
                            settingValues = ReadBodyChSettingsAV1(b, data, bodyOffset, bodyLength, out vs, out settingEnum);
                        }
                        catch (ImageExeption)
                        {
                            el.Add(CreateWarning(new Func<string>[]
                            {
                                () => string.Format(FileImageStrings.ErrorOfReading_Format, caption)
                            }));
                            break;
                        }

                        if (settingEnum != null && settingValues?.Count >= 4)
                        {
                            string message = string.Format(FileImageStrings.SettingChangeUser_Format,
                                                           settingValues[0], settingValues[1], settingValues[2], settingValues[3]);
                            string debugInfo = ReadIxnomexDebugInfo1(data, bodyOffset, bodyLength);
                            VValueJ item = new VValueJ(message + debugInfo, typeof(string))
                            {
                                ColorArgb = settingEnum.Color.ToArgb(),
                                FirstSpan = 3,
                                LastSpan = (byte)(m.Parametrs.Count - 1),
                                IDR_Record = 3
                            };
                            if (manyData.Count > 0)
                                manyData.Insert(0, item);
                            else
                                manyData.Add(item);
                        }
                        else
                        {
                            el.Add(CreateWarning(new Func<string>[]
                            {
                                () => string.Format(FileImageStrings.RequiredSettingsInPositionNotFound_Format, caption, 0, vs != null ? Convert.ToUInt16(vs.Index) : (ushort)0)
                            }));
                        }
                        break;
                    }

                case 4:
                    {
                        valueEnum = b.FindEnum(m.MessageEnumID, key.Code);
                        if (valueEnum != null)
                        {
                            // The enum name starts the message; any measurement text and debug
                            // suffix are appended to it.
                            StringBuilder sb = new StringBuilder(valueEnum.Name);
                            if (key.Code >= 0xEC && key.Code < 0xFF)
                            {
                                if (key.Code <= 0xEF)
                                {
                                    sb.Append(string.Format(" {0} {1}", ReadSafe(bodyOffset + 7), FileImageStrings.CubicMeter));
                                }
                                else if (key.Code <= 0xF4)
                                {
                                    sb.Append(string.Format(". Ia = {0}{1}", ReadSafe(bodyOffset + 3) / 10f, FileImageStrings.Ampere)
                                              + string.Format(". Ib = {0}{1}", ReadSafe(bodyOffset + 4) / 10f, FileImageStrings.Ampere)
                                              + string.Format(". Ic = {0}{1}", ReadSafe(bodyOffset + 5) / 10f, FileImageStrings.Ampere));
                                }
                                else if (key.Code <= 0xF9)
                                {
                                    sb.Append(string.Format(". Uab = {0}{1}", ReadSafe(bodyOffset), FileImageStrings.Volt)
                                              + string.Format(". Ubc = {0}{1}", ReadSafe(bodyOffset + 1), FileImageStrings.Volt)
                                              + string.Format(". Uca = {0}{1}", ReadSafe(bodyOffset + 2), FileImageStrings.Volt));
                                }
                                else if (key.Code <= 0xFE)
                                {
                                    sb.Append(string.Format(" {0}{1}", ReadSafe(bodyOffset + 6), FileImageStrings.SecondShort));
                                }
                            }
                            if (valueEnum.Index == 93 || valueEnum.Index == 94 || valueEnum.Index == 105)
                            {
                                sb.Append(ReadIxnomexDebugInfo1(data, bodyOffset, bodyLength));
                            }
                            VValueJ item = new VValueJ(sb.ToString(), typeof(string))
                            {
                                ColorArgb = valueEnum.Color.ToArgb(),
                                FirstSpan = 3,
                                LastSpan = (byte)(m.Parametrs.Count - 1),
                                IDR_Record = 4
                            };
                            if (manyData.Count > 0)
                                manyData.Insert(0, item);
                            else
                                manyData.Add(item);
                        }
                        else
                        {
                            el.Add(CreateWarning(new Func<string>[]
                            {
                                () => string.Format(FileImageStrings.EnumOrPositionNotFound_Format, caption, m.MessageEnumID, Convert.ToUInt16(key.Code)),
                                () => string.Format(FileImageStrings.RequiredSettingsInPositionNotFound_Format, caption, m.MessageEnumID, Convert.ToUInt16(key.Code))
                            }));
                        }
                        break;
                    }

                case 5:
                    {
                        valueEnum = b.FindEnum(m.OnEnumID, key.Code);
                        if (valueEnum != null)
                        {
                            string startMsg = FileImageStrings.Start + ":" + valueEnum.Name;
                            string debugInfo = ReadIxnomexDebugInfo1(data, bodyOffset, bodyLength);
                            VValueJ item = new VValueJ(startMsg + debugInfo, typeof(string))
                            {
                                ColorArgb = valueEnum.Color.ToArgb(),
                                FirstSpan = 3,
                                LastSpan = (byte)(m.Parametrs.Count - 1),
                                IDR_Record = 5
                            };
                            if (manyData.Count > 0)
                                manyData.Insert(0, item);
                            else
                                manyData.Add(item);
                        }
                        else
                        {
                            el.Add(CreateWarning(new Func<string>[]
                            {
                                () => string.Format(FileImageStrings.EnumOrPositionNotFound_Format, caption, m.OnEnumID, Convert.ToUInt16(key.Code)),
                                () => string.Format(FileImageStrings.RequiredSettingsInPositionNotFound_Format, caption, m.OnEnumID, Convert.ToUInt16(key.Code))
                            }));
                        }
                        break;
                    }

                case 6:
                    {
                        valueEnum = b.FindEnum(m.OffEnumID, key.Code);
                        if (valueEnum != null)
                        {
                            manyData = ReadBodyMeasures1(b, m.Parametrs, data, bodyOffset, bodyLength, ref el);
                            string stopMsg = FileImageStrings.Stop + ":" + valueEnum.Name;
                            string debugInfo = ReadIxnomexDebugInfo1(data, bodyOffset, bodyLength);
                            VValueJ item = new VValueJ(stopMsg + debugInfo, typeof(string))
                            {
                                ColorArgb = valueEnum.Color.ToArgb(),
                                FirstSpan = 3,
                                LastSpan = (byte)(m.Parametrs.Count - 1),
                                IDR_Record = 6
                            };
                            if (manyData.Count > 0)
                                manyData.Insert(0, item);
                            else
                                manyData.Add(item);
                        }
                        else
                        {
                            el.Add(CreateWarning(new Func<string>[]
                            {
                                () => string.Format(FileImageStrings.EnumOrPositionNotFound_Format, caption, m.OffEnumID, Convert.ToUInt16(key.Code)),
                                () => string.Format(FileImageStrings.RequiredSettingsInPositionNotFound_Format, caption, m.OffEnumID, Convert.ToUInt16(key.Code))
                            }));
                        }
                        break;
                    }

                case 7:
                    valueEnum = b.FindEnum(m.OffEnumID, key.Code);
                    if (valueEnum != null)
                    {
                        manyData.Add(new VValueJ("НЕ ВКЛ:" + valueEnum.Name, typeof(string))
                        {
                            ColorArgb = valueEnum.Color.ToArgb(),
                            FirstSpan = 3,
                            LastSpan = (byte)(m.Parametrs.Count - 1),
                            IDR_Record = 7
                        });
                    }
                    else
                    {
                        el.Add(CreateWarning(new Func<string>[]
                        {
                            () => string.Format(FileImageStrings.EnumOrPositionNotFound_Format, caption, m.OffEnumID, Convert.ToUInt16(key.Code)),
                            () => string.Format(FileImageStrings.RequiredSettingsInPositionNotFound_Format, caption, m.OffEnumID, Convert.ToUInt16(key.Code))
                        }));
                    }
                    break;

                case 8:
                    manyData.Add(new VValueJ(FileImageStrings.PowerOn, typeof(string))
                    {
                        ColorArgb = Color.FromArgb(255, Color.FromArgb(15728880)).ToArgb(),
                        FirstSpan = 3,
                        LastSpan = (byte)(m.Parametrs.Count - 1),
                        IDR_Record = 8
                    });
                    break;

                case 9:
                    manyData.Add(new VValueJ(FileImageStrings.PowerOff, typeof(string))
                    {
                        ColorArgb = Color.FromArgb(255, Color.FromArgb(15728640)).ToArgb(),
                        FirstSpan = 3,
                        LastSpan = (byte)(m.Parametrs.Count - 1),
                        IDR_Record = 9
                    });
                    break;

                // Cases 10 to 12 share one branch; only the message format and IDR_Record differ,
                // and none of them adds a debug suffix.
                case 10:
                case 11:
                case 12:
                    {
                        try
                        {
                            settingValues = ReadBodyChSettingsAV1(b, data, bodyOffset, bodyLength, out vs, out settingEnum);
                        }
                        catch (ImageExeption)
                        {
                            el.Add(CreateWarning(new Func<string>[]
                            {
                                () => string.Format(FileImageStrings.ErrorOfReading_Format, caption)
                            }));
                            break;
                        }

                        if (settingEnum != null && settingValues?.Count >= 4)
                        {
                            string format;
                            switch (key.IDR)
                            {
                                case 10:
                                    format = FileImageStrings.SettingChangeUser_Format;
                                    break;
                                case 11:
                                    format = FileImageStrings.SettingChangeRemote_Format;
                                    break;
                                case 12:
                                    format = FileImageStrings.SettingChangeControllerSU_Format;
                                    break;
                                default:
                                    format = FileImageStrings.SettingChangeUser_Format;
                                    break;
                            }
                            string message = string.Format(format, settingValues[0], settingValues[1], settingValues[2], settingValues[3]);
                            manyData.Add(new VValueJ(message, typeof(string))
                            {
                                ColorArgb = settingEnum.Color.ToArgb(),
                                FirstSpan = 3,
                                LastSpan = (byte)(m.Parametrs.Count - 1),
                                IDR_Record = key.IDR == 12 ? 3 : 2
                            });
                        }
                        else
                        {
                            el.Add(CreateWarning(new Func<string>[]
                            {
                                () => string.Format(FileImageStrings.RequiredSettingsInPositionNotFound_Format, caption, 0, vs != null ? Convert.ToUInt16(vs.Index) : (ushort)0)
                            }));
                        }
                        break;
                    }

                default:
                    manyData.Add(new VValueJ("!###!", typeof(string))
                    {
                        ColorArgb = Color.FromArgb(255, Color.FromArgb(15728640)).ToArgb()
                    });
                    break;
            }

            return new Result(key, manyData);
        }

        /// <summary>
        /// Повторяет VValueJ внутри Result.
        /// </summary>
        /// <param name="row">строка</param>
        public void RepeatVValueJ(ref Result row)
        {
            // Widens a record to a full row by appending copies of its last cell. For IDR 1 to 5
            // and 8 to 12 the list grows to LastSpan + 1 cells, and for IDR 6 to 2 × LastSpan; IDR
            // 7 and unknown IDR values are left as they are. Example: an event cell with LastSpan
            // 7 alone in the list gets 7 copies, giving 8 cells.
            if (row == null)
                return;

            var valueJList = row.Value;
            var keyData = row.KeyData;

            // An empty list has no last cell to copy from.
            if (!valueJList.Any())
                return;

            // && binds tighter than ||, so the test reads as IDR 1 to 5, or IDR 8 to 12.
            if (keyData.IDR >= 1 && keyData.IDR < 6 || keyData.IDR > 7 && keyData.IDR <= 12)
            {
                // Math.Max keeps the count at zero when the list is already as long as LastSpan +
                // 1 or longer.
                int numRepeats = Math.Max(0, valueJList.Last().LastSpan + 1 - valueJList.Count);
                valueJList.AddRange(Enumerable.Repeat(valueJList.Last(), numRepeats));
            }
            else if (keyData.IDR == 6)
            {
                // For a stop row the target comes from the last cell's LastSpan; nothing is added
                // when the list already has that many cells.
                int numRepeats = valueJList.Last().LastSpan * 2 - valueJList.Count;
                if (numRepeats > 0)
                {
                    valueJList.AddRange(Enumerable.Repeat(valueJList.Last(), numRepeats));
                }
            }
        }

        /// <summary>
        /// Рассчет ширины столбца
        /// </summary>
        /// <param name="rowCells"></param>
        public void UpdateColumnWidths(List<VValueJ> rowCells, int rowCount, DateTime dt)
        {
            // Records sample text for column sizing before the row is padded, so only decoded
            // cells count. Column 0 gets the six-digit row number, column 1 the date as the grid
            // shows it, and cell i goes to column i + 2.
            UpdateColumnWidth(0, string.Format("{0:D6}", rowCount + 1));
            UpdateColumnWidth(1, dt.ToString("dd.MM.yyyy HH:mm:ss"));
            for (int columnIndex = 0; columnIndex < rowCells.Count; columnIndex++)
            {
                UpdateColumnWidth(columnIndex + 2, rowCells[columnIndex].Value?.ToString());
            }

            // A slot takes the new text when it is empty or when the trimmed text is longer than
            // the stored one; the text is stored untrimmed. Empty values and columns past the end
            // of the list are ignored.
            void UpdateColumnWidth(int columnIndex, string value)
            {
                if (string.IsNullOrEmpty(value) || columnIndex >= WidthTableColumnHeader.Count)
                {
                    return;
                }

                if (WidthTableColumnHeader[columnIndex] == null && !string.IsNullOrEmpty(value) || value?.Trim().Length > WidthTableColumnHeader[columnIndex]?.Length)
                {
                    WidthTableColumnHeader[columnIndex] = value;
                }
            }
        }

        /// <summary>
        /// Обрабатывает тело записи пусков AV.
        /// </summary>
        /// <param name="b">Форматер.</param>
        /// <param name="m">Тип записи пусков.</param>
        /// <param name="data">Данные записи.</param>
        /// <param name="el">Список ошибок для логирования.</param>
        /// <returns>Возвращает список строк для таблицы, обработанных на основе данных записи.</returns>
        public List<VValueJ> ReadBodyLaunchesAV(Beus b, Launches m, List<ushort> data, ErrorList el)
        {
            // Launch records yield cells only when their key IDR is 1; any other key gives an
            // empty list, which CreateLaunchesAV still writes as a row holding only number and
            // date.
            List<VValueJ> manyData = new List<VValueJ>();
            Key key = new Key();
            key.Parser(data[0]);
            List<ushort> lst = data.GetRange(1, data.Count - 1);
            switch (key.IDR)
            {
                case 1:
                    manyData = ReadBodyMeasures(b, m.Parametrs, lst, ref el);
                    break;
            }

            return manyData;
        }

        /// <summary>
        /// Разборка файла образа.
        /// </summary>
        /// <param name="tblock">Блок файла образа.</param>
        /// <param name="el">Блок для вывода неисправностей.</param>
        /// <param name="b">Форматер.</param>
        /// <param name="bloks">Список данных из файла образа.</param>
        /// <returns>Возвращает DataSet с данными блока или null.</returns>
        public DataSet ParseImageFile(BlockTypes tblock, ref ErrorList el, Beus b, List<string> bloks)
        {
            // Settings and Mixed are read at the positions the formatter gives, while Counters
            // searches the blocks after LastBlokPosition.
            DataSet result = null;
            switch (tblock)
            {
                case BlockTypes.Settings:
                    result = CreateSettingsWindowAV(b, bloks, ref el);
                    break;

                case BlockTypes.Mixed:
                    result = CreateMixedWindowAV(b, bloks, ref el);
                    break;

                case BlockTypes.Counters:
                    result = CreateCountersWindow(b, bloks, el);
                    break;

                default:
                    result = null;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Fetches the block text at index and converts it through tool.str2ushorts. A missing
        /// block adds an UnSupported error and returns null, so every caller has to test for null.
        /// </summary>
        private List<ushort> ConvertData(string caption, int index, List<string> bloks, ref ErrorList el)
        {
            string data = "";
            try
            {
                data = bloks[index];
            }
            catch
            {
                el.Add(new ErrorDescription(ErrorDescription.ErrorType.UnSupported, string.Format(FileImageStrings.BlockWithPositionInImageFileNotFound_Format, caption, index)));
                return null;
            }

            return tool.str2ushorts(data, caption, ref el);
        }

        /// <summary>
        /// Splits the block text into rows of 4 × Column characters, four characters per word, and
        /// converts each row. Rows containing a NUL character are dropped, and a trailing partial
        /// row is never read: with Column 12, a 1000-character block gives 20 rows of 48 characters
        /// and its last 40 characters are ignored. Because dropped rows vanish, the result holds
        /// only the surviving rows back to back.
        /// </summary>
        private List<ushort> ConvertDataRows(string caption, int index, List<string> bloks, int Column, ref ErrorList el)
        {
            string rows = "";
            try
            {
                rows = bloks[index];
            }
            catch
            {
                el.Add(new ErrorDescription(ErrorDescription.ErrorType.UnSupported, string.Format(FileImageStrings.BlockWithPositionInImageFileNotFound_Format, caption, index)));
                return null;
            }

            int lenStr = 4 * Column;
            List<string> strowList = Enumerable.Range(0, rows.Length / lenStr)
                .Select(x => rows.Substring(x * lenStr, lenStr))
                .Where(rowDataStr => !rowDataStr.Contains('\0') && !string.IsNullOrEmpty(rowDataStr)).ToList();

            List<ushort> allRow = new List<ushort>();
            foreach (string strow in strowList)
            {
                allRow.AddRange(tool.str2ushorts(strow, caption, ref el));
            }

            return allRow;
        }

        /// <summary>
        /// Создает набор данных со всеми параметрами из файла образа согласно форматеру для вывода на DataGridView.
        /// </summary>
        /// <param name="b">Форматер.</param>
        /// <param name="bloks">Список данных из файла образа.</param>
        /// <param name="el">Ошибки.</param>
        /// <returns>Возвращает созданный DataSet.</returns>
        private DataSet CreateSettingsWindowAV(Beus b, List<string> bloks, ref ErrorList el)
        {
            // Builds the older settings DataSet: one table per setting group, created on first use
            // and named after the group entry, plus the combined Parameters table added last. A
            // setting becomes a row in both tables only when its position exists, its value
            // converts, its group is found in enum 1 and its name in enum 0. Each other outcome
            // adds a warning or UnSupported entry tagged with the raw word.
            if (b.Settings == null || b.Settings.ValueSettings == null)
            {
                return null;
            }

            string caption = FileImageStrings.SettingsBlock;
            DataTable dataTable = new DataTable(FileImageStrings.Parameters);
            dataTable.Columns.Add(FileImageStrings.ColumnName_CellAddress);
            dataTable.Columns.Add(FileImageStrings.ColumnName_Parameter, typeof(VValue));
            dataTable.Columns.Add(FileImageStrings.ColumnName_Value);
            dataTable.Columns.Add(FileImageStrings.ColumnName_Dimension);
            // The settings block is found through b.Settings.Position; without it there is nothing
            // to read, and null is returned.
            List<ushort> data = ConvertData(caption + ". ", b.Settings.Position, bloks, ref el);
            if (data == null)
            {
                return null;
            }

            DataSet dataSet = new DataSet(caption);
            foreach (ValueSetting valueSetting in b.Settings.ValueSettings)
            {
                ushort num = 0;
                VValue vValue;
                try
                {
                    num = data[valueSetting.Position];
                }
                catch
                {
                    string descr = string.Format(FileImageStrings.PositionInSettingsBlockNotFound_Format, caption, valueSetting.Position);
                    ErrorDescription item = new ErrorDescription(ErrorDescription.ErrorType.Warning, descr);
                    el.Add(item);
                    continue;
                }

                vValue = null;

                try
                {
                    // These five positions are converted from five consecutive words passed as
                    // additional data, and only when all five exist; every other position passes
                    // the next word, or 0 at the end of the block.
                    if (valueSetting.Position == 760 || valueSetting.Position == 765 || valueSetting.Position == 770 || valueSetting.Position == 775 || valueSetting.Position == 780)
                    {
                        if (valueSetting.Position + 4 < data.Count)
                        {
                            List<ushort> additionalData = new List<ushort>();
                            additionalData.Add(data[valueSetting.Position]);
                            additionalData.Add(data[valueSetting.Position + 1]);
                            additionalData.Add(data[valueSetting.Position + 2]);
                            additionalData.Add(data[valueSetting.Position + 3]);
                            additionalData.Add(data[valueSetting.Position + 4]);
                            ushort dataUshort = 0;
                            vValue = tool.ConvertFormat(in b, valueSetting.EnumID, valueSetting.FormatID, num, dataUshort, additionalData);
                        }
                    }
                    else
                    {
                        ushort dataUshort = 0;
                        if (valueSetting.Position + 1 < data.Count)
                        {
                            dataUshort = data[valueSetting.Position + 1];
                        }

                        vValue = tool.ConvertFormat(in b, valueSetting.EnumID, valueSetting.FormatID, num, dataUshort, new List<ushort>());
                    }
                }
                catch (ImageExeption ex)
                {
                    // A conversion failure is logged with the position and the raw word, and the
                    // setting is left out of both tables.
                    ErrorDescription item = new ErrorDescription(ErrorDescription.ErrorType.Warning, string.Format(FileImageStrings.ErrorOfSettingsFormat_Format, caption, valueSetting.Position, ex.Message));
                    List<ushort> list = new List<ushort>();
                    list.Add(num);
                    item.Tag = list;
                    el.Add(item);
                    continue;
                }

                // The group comes from enum 1 by GroupID; its name is also the name of the
                // per-group table.
                ValueEnum valueEnum = b.FindEnum(1, valueSetting.GroupID);
                if (valueEnum != null)
                {
                    string name = valueEnum.Name;
                    DataTable dataTable2 = dataSet.Tables[name];
                    if (dataTable2 == null)
                    {
                        dataTable2 = dataSet.Tables.Add(name);
                        dataTable2.Columns.Add(FileImageStrings.ColumnName_CellAddress);
                        dataTable2.Columns.Add(FileImageStrings.ColumnName_Parameter, typeof(VValue));
                        dataTable2.Columns.Add(FileImageStrings.ColumnName_Value);
                        dataTable2.Columns.Add(FileImageStrings.ColumnName_Dimension);
                    }

                    DataRow dataRow = dataTable.NewRow();
                    // Addresses are five-digit strings in both tables, so position 42 shows as
                    // 00042.
                    dataRow[0] = string.Format("{0:d5}", valueSetting.Position);
                    DataRow dataRow2 = dataTable2.NewRow();
                    dataRow2[0] = string.Format("{0:d5}", valueSetting.Position);
                    ValueEnum valueEnum2 = b.FindEnum(0, valueSetting.Index);
                    VValue vValue2 = null;
                    if (valueEnum2 == null)
                    {
                        string descr2 = string.Format(FileImageStrings.RequiredSettingsInPositionNotFound_Format, caption, valueSetting.Index, valueSetting.Position);
                        ErrorDescription item2 = new ErrorDescription(ErrorDescription.ErrorType.UnSupported, descr2);
                        List<ushort> list2 = new List<ushort>();
                        list2.Add(num);
                        item2.Tag = list2;
                        el.Add(item2);
                    }
                    else
                    {
                        // The group table keeps the VValue object in the value column, while the
                        // combined table keeps only vValue.Value and a range-plus-unit text; the
                        // value and the name cell both take the colour of the name entry.
                        vValue2 = new VValue(valueEnum2.Name, typeof(string));
                        vValue2.IsEdit = valueSetting.IsEdit;
                        vValue2.TypeValue = vValue.TypeValue;
                        vValue2.Range = valueSetting.Range;
                        vValue2.ColorArgb = valueEnum2.Color.ToArgb();
                        dataRow2[1] = vValue2;
                        dataRow2[2] = vValue;
                        dataRow2[3] = valueSetting.Dimension;
                        vValue.ColorArgb = valueEnum2.Color.ToArgb();
                        dataRow[1] = vValue2;
                        dataRow[2] = vValue.Value;
                        dataRow[3] = valueSetting.Range + ", " + valueSetting.Dimension;
                        // This is a side effect on b: CreateFastTrandsWindow multiplies a
                        // section's scale by ZoomKf when Kf_Reg is positive, so settings must be
                        // read before fast trends for the factor to apply. A value that does not
                        // parse as double keeps 1.0.
                        foreach (FastTrend fastTrend in b.FastTrends)
                        {
                            if (fastTrend.Kf_Reg == valueSetting.Index)
                            {
                                double zoomKf = 1.0;
                                try
                                {
                                    zoomKf = double.Parse(vValue.Value.ToString());
                                }
                                catch (Exception)
                                {
                                }

                                fastTrend.ZoomKf = zoomKf;
                            }
                        }

                        dataTable.Rows.Add(dataRow);
                        dataTable2.Rows.Add(dataRow2);
                    }
                }
                else
                {
                    string descr3 = string.Format(FileImageStrings.RequiredGroupInPositionNotFound_Format, caption, valueSetting.GroupID, valueSetting.Position);
                    List<ushort> list3 = new List<ushort>();
                    ErrorDescription item3 = new ErrorDescription(ErrorDescription.ErrorType.Warning, descr3);
                    list3.Add(num);
                    item3.Tag = list3;
                    el.Add(item3);
                }
            }

            // The combined table is added after all group tables, so it is the last table of the
            // DataSet.
            dataSet.Tables.Add(dataTable);
            return dataSet;
        }

        /// <summary>
        /// Builds the settings views: one DataView per entry of enum 1, filled from the settings
        /// block, plus a view over a combined Parameters table. Settings with GroupID 0 are
        /// skipped, binary settings go only to their group view, and transfer and empty group views
        /// are removed at the end. The recommended-value column exists only when the
        /// recommendations file was read.
        /// </summary>
        public SettingsDataViews LoadSettingsDataViewsAV(Beus b, List<string> bloks, ErrorList el)
        {
            if (b.Settings == null || b.Settings.ValueSettings == null)
                return null;

            // A fresh ImageTools is used inside this method in place of the field of the same
            // name.
            var tool = new ImageTools();
            string captionSettings = FileImageStrings.SettingsBlock;

            /* ---------- 0. загружаем рекомендованные значения ---------- */
            string setPath = File.Exists(Path.Combine(Path.GetDirectoryName(b.FileName), "synetia_5.csv"))
                             ? Path.Combine(Path.GetDirectoryName(b.FileName), "synetia_5.csv")
                             : Path.Combine(Path.Combine(Application.StartupPath, "Configs"), "synetia_5.csv");

            // The file is looked up next to b.FileName, then in the Configs folder under the
            // start-up path. It is read before the views are created, so a missing file has
            // already cleared _isSynetiaSettings and no recommended-value column is added.
            var neftDescriptions = LoadSynetiaDescriptions(el, setPath);

            /* ---------- 1. заготовки таблиц ---------- */
            var dataTable = new DataTable(FileImageStrings.Parameters);
            var dataColumnsCollection = dataTable.Columns;
            var dataColumns = new[]
            {
        new DataColumnEx(FileImageStrings.ColumnName_CellAddress),
        new DataColumnEx(FileImageStrings.ColumnName_Parameter),
        new DataColumnEx(FileImageStrings.ColumnName_Value),
        new DataColumnEx(FileImageStrings.ColumnName_Dimension),
    };
            dataColumnsCollection.AddRange(dataColumns);

            var lstDvs = new List<DataView>();
            // Views are made for every group in enum order; rows are routed later by table name,
            // so groups sharing a name all receive the row.
            for (int j = 0; j < b.Enums[1].Values.Count; j++)
            {
                var dt = new DataTable(b.Enums[1].Values[j].Name);
                dt.Columns.AddRange(new DataColumn[] {
            new DataColumn(FileImageStrings.ColumnName_CellAddress),
            new DataColumn(FileImageStrings.ColumnName_Parameter, typeof(VValue)),
            new DataColumn(FileImageStrings.ColumnName_Value),
            new DataColumn(FileImageStrings.ColumnName_Dimension) });

                if (_isSynetiaSettings)
                {
                    dt.Columns.Add("Рекомендованное");
                }

                lstDvs.Add(new DataView(dt));
            }

            /* ---------- 2. список «обычных» уставок ---------- */
            var normalValueSettings = b.Settings.ValueSettings
                                       .Where(x => x.GroupID != 0)
                                       .Select(x => x)
                                       .ToList();

            /* ---------- 3. разбираем значения ---------- */
            List<string> bloks163 = ImageTools.GetListBlokH16Number(bloks[b.Settings.Position]);
            // Word 165 of the settings block is stored on b as cpch_type_hex; CreateCountersWindow
            // compares it with its correction entries, so counters read before this call see
            // whatever value b held then.
            b.cpch_type_hex = bloks163[165];

            foreach (ValueSetting currentVS in normalValueSettings.Select(x => x))
            {
                ValInfo elem = new ValInfo { valueSetting = currentVS, captionSettings = captionSettings };

                // Fills elem from the per-word strings, including the converted VValue and upos1,
                // the raw text that error tags turn back into a word.
                tool.ConvertFormatSettings_block(
                        in b, in bloks163, ref elem, ref el);

                ValueEnum valueEnum = b.FindEnum(1, elem.valueSetting.GroupID);
                if (valueEnum != null)
                {
                    /* --- битовые группы --- */
                    if (elem?.valueSetting?.IndexesBinaryList is not null &&
                        elem?.valueSetting?.IndexesBinaryList.Count > 0)
                    {
                        // A binary setting's converted text is split on '-' and one row is written
                        // per binary index, each named after the enum entry for that index; these
                        // rows do not go to the combined table.
                        var subs = elem.VValue.Value.ToString().Split('-');

                        for (int ivbe = 0; ivbe < currentVS.IndexesBinaryList.Count; ivbe++)
                        {
                            UpdateValInfo(ref elem, ref el, ref subs,
                                     currentVS.IndexesBinaryList[ivbe], ivbe);
                            Debug.WriteLine(elem.VValue.Value);
                            InsertSettingsToTable(ref lstDvs, valueEnum.Name,
                                                  elem.valueSetting.Dimension,
                                                  elem.valueSetting.Position,
                                                  elem.VValueBinary,
                                                  elem.VValue, ref neftDescriptions);
                        }
                        continue; // перейти к следующей уставке
                    }

                    /* --- самая обычная группа --- */
                    ValInfo result = SetupOrdinaryInfo(
                                         b.FindEnum(0, currentVS.Index), ref elem, ref el);

                    // An ordinary setting is written only when its name entry in enum 0 exists;
                    // otherwise SetupOrdinaryInfo has already logged the error.
                    if (result is not null)
                    {
                        InsertSettingsToTable(ref lstDvs, valueEnum.Name,
                                              elem.valueSetting.Dimension,
                                              elem.valueSetting.Position,
                                              elem.VValueBinary,
                                              elem.VValue, ref neftDescriptions);

                        var dataRow = dataTable.NewRow();
                        dataRow[0] = string.Format("{0:d5}", elem.valueSetting.Position);

                        // Проверяем, является ли формат выпадающим списком
                        if (currentVS.FormatID == 11)
                        {
                            // Format 11 settings show their choices as all entry names of their
                            // enum, such as [Off,On]; other settings show [MinValue;MaxValue],
                            // such as [0;100]. The same range text comes before the unit in column
                            // 3.
                            EnumItem enumItem = b.FindEnum(currentVS.EnumID);

                            StringBuilder sb = new StringBuilder();
                            sb.Append("[");
                            foreach (ValueEnum value in enumItem.Values)
                            {
                                sb.Append(value.Name).Append(",");
                            }
                            // Drops the comma after the last name before the bracket is closed.
                            sb.Remove(sb.Length - 1, 1);
                            sb.Append("]");

                            elem.VValueBinary.Range = sb.ToString();
                        }
                        else
                        {
                            // Для обычных параметров - диапазон минЗнач-максЗнач
                            elem.VValueBinary.Range = "[" + currentVS.MinValue + ";" + currentVS.MaxValue + "]";
                        }

                        dataRow[1] = elem.VValueBinary;
                        dataRow[2] = elem.VValue.Value;
                        dataRow[3] = elem.VValueBinary.Range + ", " + currentVS.Dimension;

                        foreach (FastTrend fastTrend in b.FastTrends)
                        {
                            if (fastTrend.Kf_Reg == currentVS.Index)
                            {
                                double zoomKf = 1.0;
                                try
                                {
                                    zoomKf = double.Parse(elem.VValue.Value.ToString());
                                }
                                catch (Exception) { }
                                fastTrend.ZoomKf = zoomKf;
                            }
                        }

                        // The row reaches the combined table only after the group view has
                        // received its copy.
                        dataTable.Rows.Add(dataRow);
                    }
                }
                else
                {
                    var item = new ErrorDescription(ErrorDescription.ErrorType.Warning,
                                   string.Format(FileImageStrings.RequiredGroupInPositionNotFound_Format,
                                                 captionSettings,
                                                 currentVS.GroupID,
                                                 currentVS.Position));
                    // The tag converts elem.upos1 back to a word so the warning shows the raw
                    // value.
                    item.Tag = new List<ushort> { tool.ConverStringTouShort(elem.upos1, elem.captionSettings, ref el) };
                    el.Add(item);
                }
            }

            /* ---------- 4. сборка результата ---------- */
            Check_TMSTransferDataTable(ref lstDvs);
            // Transfer tables are pruned before empty views are removed, so both kinds are gone
            // before the result is built.
            DeleteVoidSettingsTables(ref lstDvs);

            var setsDv = new DataView(dataTable);
            return new SettingsDataViews(lstDvs, setsDv);

            // Prepares one row of a binary setting: the name comes from the enum whose ID is the
            // setting Index and whose value is the binary index, and the value is the split part
            // at the loop position. When the index list holds 5 but not 4, part 3 is always used.
            // A missing entry logs an UnSupported error tagged with the raw word and returns null.
            ValInfo UpdateValInfo(ref ValInfo valInfo, ref ErrorList el1, ref string[] vbs, int ivalue, int ivbeText)
            {
                ValueEnum ven = b.FindEnum(valInfo.valueSetting.Index, valInfo.valueSetting.IndexesBinaryList[ivbeText]);
                if (ven == null)
                {
                    string descr = string.Format(FileImageStrings.RequiredSettingsInPositionNotFound_Format, captionSettings, valInfo.valueSetting.Index,
                                                    valInfo.valueSetting.Position);
                    ErrorDescription item = new ErrorDescription(ErrorDescription.ErrorType.UnSupported, descr);
                    List<ushort> list = new List<ushort>();

                    list.Add(tool.ConverStringTouShort(valInfo.upos1, valInfo.captionSettings, ref el1));
                    item.Tag = list;
                    el1.Add(item);
                    return null;
                }

                valInfo.VValueBinary = new VValue(ven.Name, typeof(string));
                valInfo.VValueBinary.IsEdit = valInfo.valueSetting.IsEdit;
                valInfo.VValueBinary.TypeValue = valInfo.VValue.TypeValue;
                valInfo.VValueBinary.Range = valInfo.valueSetting.Range;
                valInfo.VValueBinary.ColorArgb = ven.Color.ToArgb();
                if (valInfo.valueSetting.IndexesBinaryList.Contains(5) && !valInfo.valueSetting.IndexesBinaryList.Contains(4))
                {
                    valInfo.VValue.Value = vbs[3];
                }
                else
                {
                    valInfo.VValue.Value = vbs[ivbeText];
                }

                return valInfo;
            }

            // Prepares an ordinary setting row: it makes the name cell from the enum 0 entry and
            // gives it and the value the entry's colour. An empty VValue is created when the
            // converter left none, so the colour can still be set. A missing entry logs an
            // UnSupported error and returns null.
            ValInfo SetupOrdinaryInfo(ValueEnum ven, ref ValInfo valInfo, ref ErrorList el1)
            {
                valInfo.VValueBinary = null;

                if (ven == null)
                {
                    string err = string.Format(FileImageStrings.RequiredSettingsInPositionNotFound_Format, valInfo.captionSettings, valInfo.valueSetting.Index,
                                                    valInfo.valueSetting.Position);
                    ErrorDescription item = new ErrorDescription(ErrorDescription.ErrorType.UnSupported, err);
                    List<ushort> list = new List<ushort>();

                    list.Add(tool.ConverStringTouShort(valInfo.upos1, valInfo.captionSettings, ref el1));
                    item.Tag = list;
                    el1.Add(item);
                    return null;
                }

                valInfo.VValueBinary = new VValue(ven.Name, typeof(string));
                valInfo.VValueBinary.IsEdit = valInfo.valueSetting.IsEdit;
                if (valInfo.VValue == null)
                {
                    valInfo.VValue = new VValue();
                }

                valInfo.VValueBinary.TypeValue = valInfo.VValue.TypeValue;
                valInfo.VValueBinary.Range = valInfo.valueSetting.Range;
                valInfo.VValueBinary.ColorArgb = ven.Color.ToArgb();
                valInfo.VValue.ColorArgb = ven.Color.ToArgb();
                return valInfo;
            }

            // Reads position;text lines into a dictionary keyed by position. Lines without exactly
            // two fields, with an empty first field or with a non-numeric position are skipped,
            // and a repeated position throws from Dictionary.Add out of the method. When the
            // option is off or the file is missing, the flag is cleared, a warning tagged with the
            // path is added and null is returned.
            Dictionary<int, string> LoadSynetiaDescriptions(ErrorList errorList, string setPath)
            {
                if (_isSynetiaSettings && File.Exists(setPath))
                {
                    Dictionary<int, string> dicDescriptions = new Dictionary<int, string>();
                    using (StreamReader sr = File.OpenText(setPath))
                    {
                        while (!sr.EndOfStream)
                        {
                            string[] strSplittered = sr.ReadLine().Split(';');
                            if (!string.IsNullOrEmpty(strSplittered[0]) && strSplittered.Length == 2)
                            {
                                int position;
                                if (int.TryParse(strSplittered[0], out position))
                                {
                                    dicDescriptions.Add(position, strSplittered[1]);
                                }
                            }
                        }
                    }
                    return dicDescriptions;
                }
                else
                {
                    string err;

                    if (!_isSynetiaSettings)
                    {
                        err = string.Format("В настройках чтение файл Fentero запрещено ", captionSettings, "");
                    }
                    else
                    {
                        err = string.Format("Файл " + setPath + " Fentero не найден", captionSettings, "");
                    }
                    // Clearing the flag is what stops InsertSettingsToTable from reading the null
                    // dictionary later.
                    _isSynetiaSettings = false;
                    ErrorDescription item = new ErrorDescription(ErrorDescription.ErrorType.Warning, err);
                    List<string> list = new List<string>();
                    list.Add(setPath);
                    item.Tag = list;
                    errorList.Add(item);
                    return null;
                }
            }
        }

        /// <summary>
        /// Вставляет настройки в заполняемый DataTable.
        /// </summary>
        /// <param name="settingsViews">Список DataView для выбора требуемого DataTable.</param>
        /// <param name="tableName">Имя таблицы.</param>
        /// <param name="dimension">Единица измерения.</param>
        /// <param name="position">Позиция ячейки.</param>
        /// <param name="vv">Вывод на дисплей.</param>
        /// <param name="value">Значение.</param>
        /// <param name="dic">Словарь рекомендованных значений.</param>
        private void InsertSettingsToTable(ref List<DataView> settingsViews, string tableName, string dimension, int position, VValue vv, VValue value, ref Dictionary<int, string> dic)
        {
            // Adds the row to every view whose table is named tableName. A null value is written
            // as an empty string, and column 4 is filled only when recommendations are on and one
            // exists for the position.
            foreach (int tableIndex in from x in settingsViews.Select((DataView tn, int index) => new { Tn = tn, Index = index })
                                 where x.Tn.Table.TableName == tableName
                                 select x.Index into x
                                 select x)
            {
                DataTable table = settingsViews[tableIndex].Table;
                DataRow dataRow = table.NewRow();
                dataRow[0] = string.Format("{0:d5}", position);
                dataRow[1] = vv;
                dataRow[2] = value.Value ?? "";
                dataRow[3] = dimension;
                if (_isSynetiaSettings && dic.TryGetValue(position, out string value2))
                {
                    dataRow[4] = value2;
                }

                table.Rows.Add(dataRow);
            }
        }

        /// <summary>
        /// Удаляет пустые таблицы из списка таблиц dataView.
        /// </summary>
        /// <param name="settingsViews">Список таблиц dataView.</param>
        private void DeleteVoidSettingsTables(ref List<DataView> settingsViews)
        {
            // The index steps back after each removal so the view that moved into the freed slot
            // is checked too.
            for (int i = 0; i < settingsViews.Count; i++)
            {
                if (settingsViews[i].Table.Rows.Count == 0)
                {
                    settingsViews.Remove(settingsViews[i]);
                    i--;
                }
            }
        }

        /// <summary>
        /// Удаляет таблицы TMSTransferDataTable из списка таблиц dataView.
        /// </summary>
        /// <param name="ldv">Список таблиц dataView.</param>
        private void Check_TMSTransferDataTable(ref List<DataView> ldv)
        {
            // A table whose name contains ransfer, which matches either case of the first letter,
            // is removed when any row has an address containing 180 and a value other than
            // Transfer. Addresses are five-digit strings, so both 00180 and 01805 match. The
            // method returns after the first removal, so at most one table goes per call.
            for (int i = 0; i < ldv.Count; i++)
            {
                DataTable table = ldv[i].Table;
                if (!table.TableName.Contains("ransfer"))
                {
                    continue;
                }

                for (int j = 0; j < table.Rows.Count; j++)
                {
                    DataRow dataRow = table.Rows[j];
                    if (dataRow[0].ToString().Contains("180") && dataRow[2].ToString() != "Transfer")
                    {
                        ldv.RemoveAt(i);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Создает шаблон для списка DataView и заполняет его строками из файла образа для вывода на DataGrid.
        /// </summary>
        /// <param name="b">Блоки файла образа.</param>
        /// <param name="bloks">Список данных из файла образа.</param>
        /// <param name="el">Ошибки.</param>
        /// <returns>Возвращает ссылки на заполняемый и заполоненный DataView для вывода на DataGridView.</returns>
        public MixedDataViews CreateMixedDataViewsShemeAV(Beus b, List<string> bloks, ref ErrorList el)
        {
            // Builds empty layouts for the journal and its two side tables. The loop runs over
            // every mixed block but overwrites result each time, so the views of the last block
            // are returned.
            _ = DateTime.Now;
            string caption = FileImageStrings.Journal;
            if (b.MixedBlocks == null || b.MixedBlocks.Count == 0)
            {
                return null;
            }

            MixedDataViews result = null;
            for (int i = 0; i < b.MixedBlocks.Count; i++)
            {
                Mixed mixed = b.MixedBlocks[i];
                DataTable dataTable = new DataTable(FileImageStrings.StartsStops);
                DataColumnCollection columns = dataTable.Columns;

                // The start/stop and setting-change tables share the layout number, date, text;
                // the loaders create their rows with NewRow of these same tables, which Rows.Add
                // requires.
                columns.AddRange(new DataColumn[]
                {
                    new DataColumnEx("№"),
                    new DataColumnEx(FileImageStrings.ColumnName_DateTime, typeof(DateTime)),
                    new DataColumnEx(FileImageStrings.ColumnName_EventName, typeof(string))
                });
                DataTable dataTable2 = new DataTable(FileImageStrings.SettingsChanges);
                DataColumnCollection columns2 = dataTable2.Columns;

                columns2.AddRange(new DataColumn[]
                {
                    new DataColumnEx("№"),
                    new DataColumnEx(FileImageStrings.ColumnName_DateTime, typeof(DateTime)),
                    new DataColumnEx(FileImageStrings.ColumnName_Setting)
                });
                DataTable dataTable3 = new DataTable(mixed.Name);
                // The journal puts the last parameter in column 2, right after the date, and the
                // other parameters after it in order; ReadBodyMixedAV rotates measurement cells to
                // match.
                List<DataColumnEx> columnsLst = new List<DataColumnEx>()
                {
                    new DataColumnEx("№"),
                    new DataColumnEx(FileImageStrings.ColumnName_DateTime, typeof(DateTime)),
                    new DataColumnEx(mixed.Parametrs[mixed.Parametrs.Count - 1].Name, typeof(VValueJ))
                };

                for (int j = 0; j < mixed.Parametrs.Count - 1; j++)
                {
                    Parameter parameter = mixed.Parametrs[j];
                    DataColumnEx col = new DataColumnEx
                    {
                        ColumnName = parameter.Name,
                        Namespace = parameter.OisTag,
                        OisTag = parameter.OisTag,
                        DanTag = parameter.DanTag,
                        DataType = typeof(VValueJ)
                    };
                    columnsLst.Add(col);
                    // A parameter whose name contains igbt in any case is followed by two graph
                    // columns, which AddRowGraph fills by splitting a cell whose text contains a
                    // slash with spaces around it. The -GR suffix on Namespace is the mark that
                    // CheckForGraphChange looks for.
                    if (parameter.Name.IndexOf("igbt", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        columnsLst.Add(new DataColumnEx
                        {
                            ColumnName = "T IGBT 1",
                            Namespace = parameter.OisTag,
                            OisTag = parameter.OisTag,
                            DanTag = parameter.DanTag,
                            DataType = typeof(VValueJ),
                            IsGraph = true
                        });
                        columnsLst[columnsLst.Count - 1].Namespace += "-GR";

                        columnsLst.Add(new DataColumnEx()
                        {
                            ColumnName = "T IGBT 2",
                            Namespace = parameter.OisTag,
                            OisTag = parameter.OisTag,
                            DanTag = parameter.DanTag,
                            DataType = typeof(VValueJ),
                            IsGraph = true
                        });
                        columnsLst[columnsLst.Count - 1].Namespace += "-GR";
                    }
                }

                DataColumnCollection columns3 = dataTable3.Columns;
                columns3.AddRange(columnsLst.ToArray());

                // When the journal has more columns than the sample list can hold, the list is
                // replaced by Columns.Count + 2 empty slots and earlier samples are discarded.
                if (WidthTableColumnHeader.Capacity < dataTable3.Columns.Count)
                {
                    WidthTableColumnHeader.Capacity = dataTable3.Columns.Count;
                    WidthTableColumnHeader = new List<string>(Enumerable.Repeat<string>(null, dataTable3.Columns.Count + 2));
                }

                result = new MixedDataViews(new DataView(dataTable3), new DataView(dataTable2), new DataView(dataTable));
            }

            return result;
        }

        /// <summary>
        /// Older journal loader that copies each record into its own list. For every mixed block
        /// with a known type, it computes the record length, keeps the selected part or the last
        /// MaxCountMixedJournalRow records, decodes each record and loads the rows into the three
        /// tables through PublishJournalRows. Numbering starts at 000001 in every call, whichever
        /// part is loaded.
        /// </summary>
        public void LoadMixedDataViewsAV1(Beus b, MixedDataViews mdv, List<string> bloks, ref ErrorList el, ARH_JournalBlockInfo selectedJournalBlockInfo)
        {
            string caption = FileImageStrings.Journal;
            if (b.MixedBlocks.Count == 0)
                return;

            var journalDataTable = mdv.JournalDataView.Table;
            var startsStopsDataTable = mdv.StartsStopsDataView.Table;
            var settingsChangingDataTable = mdv.SettingsChangesDataView.Table;

            /*--------------------------------------------------
             * 2. Перебираем каждый блок mixed
             *------------------------------------------------*/
            for (int i = 0; i < b.MixedBlocks.Count; i++)
            {
                var meas = b.MixedBlocks[i];
                int type = meas.Type;

                /*--- а) проверяем тип блока */
                if (tool.LengthType(type, ImageTools.LenType.CRC) == -1)
                {
                    // A type unknown to tool has a checksum length of -1; such a block is reported
                    // and skipped.
                    string err = string.Format(
                        FileImageStrings.DescriptionOfBlockTypeNotFound_Format,
                        caption, type);
                    el.Add(new ErrorDescription(ErrorDescription.ErrorType.Warning, err));
                    continue;                       // к следующему блоку
                }

                /* --- вычисляем длины полей --- */
                int mlen = tool.LengthType(type, ImageTools.LenType.MARKER);
                int hlen = tool.LengthType(type, ImageTools.LenType.HEAD);
                // Record length = marker + header + one extra word for type 3 + body, where the
                // body is max(parameter count, 3) plus the key word. Example: a 1-word marker, a
                // 3-word header, a type other than 3 and 8 parameters give 1 + 3 + 0 + 9 = 13
                // words.
                int spl = type == 3 ? 1 : 0;
                int blen = meas.Parametrs.Count > 3 ? meas.Parametrs.Count : 3;
                blen += 1;

                int lenMess = mlen + hlen + spl + blen;

                /* --- получаем плоский массив ushort --- */
                var data = ConvertDataRows(caption + ". ",
                                           meas.Position, bloks, lenMess, ref el);
                // A missing block comes back as null from ConvertDataRows and is skipped.
                if (data == null)
                    continue;

                // Only whole records count; the words of an incomplete last record are left out.
                int dataCount = data.Count / lenMess;
                int navi = 0;
                if (selectedJournalBlockInfo != null)
                {
                    // A selected part gives word positions in the decoded data; the slice is taken
                    // as is, and its record count is the word span divided by the record length.
                    var start = selectedJournalBlockInfo.StartPosition;
                    var end = selectedJournalBlockInfo.EndPosition;
                    dataCount = (end - start) / lenMess;
                    data = data.GetRange(start, (end - start));
                }
                else if (dataCount > MaxCountMixedJournalRow)
                {
                    // Example: 250000 records and a limit of 200000 skip 50000 × lenMess words
                    // from the front.
                    int start = dataCount - MaxCountMixedJournalRow;
                    int _skip = start * lenMess;
                    int _count = data.Count - _skip;
                    data = data.GetRange(_skip, _count);
                    dataCount = data.Count / lenMess;
                    string message = FileImageStrings.ExecutedPartialWithdrawalOfJournalFromRow + start.ToString();
                    el.Add(new ErrorDescription(ErrorDescription.ErrorType.Warning, message));
                }

                if (data != null)
                {
                    var manyVJ = new List<object[]>();
                    var startsStop = new List<DataRow>();
                    var settingsChanging = new List<DataRow>();

                    DataRow dr1 = null;
                    DataRow dr2 = null;

                    // All records are copied into separate lists of lenMess words up front.
                    List<List<ushort>> rows = Enumerable.Range(0, dataCount)
                                               .Select(rowIndex => data.GetRange(rowIndex * lenMess, lenMess))
                                               .ToList();

                    uint tmp = 0;                           // индекс записи

                    DateTime dts = DateTime.Now;

                    Result vJ_Data = null;
                    object[] values = null;
                    var journalChunk = new List<object[]>(dataCount);
                    /* --- проходим по всем записям --- */
                    foreach (List<ushort> dataPart in rows)
                    {
                        /*---------- CRC ----------*/
                        if (this.TestCRC(type != 3 ? 0 : 3, dataPart))
                        {
                            /* разбор «тела» записи */
                            vJ_Data = ReadBodyMixedAV(b, meas,
                                                      dataPart.GetRange(mlen + hlen, blen),
                                                      ref el);
                        }
                        else
                        {
                            /* ошибка CRC */
                            // The record is dropped; the previous record's result must not be
                            // loaded again in its place.
                            vJ_Data = null;
                            string msg1 = string.Format(FileImageStrings.ErrorOfCrcRecord_Format,
                                                       caption, tmp);
                            AddRecordError(msg1, dataPart, ref el);
                        }

                        /* --- обрабатываем, если body-парсинг прошёл --- */
                        if (vJ_Data != null && vJ_Data.Value.Count != 0)
                        {
                            try
                            {
                                dts = ReadHeadRecordDateTime(type,
                                                             dataPart.GetRange(mlen, hlen));
                            }
                            catch
                            {
                                string msg2 = string.Format(
                                    FileImageStrings.ConversionErrorOfDateTimeRecord_Format,
                                    caption, tmp);
                                AddRecordError(msg2, dataPart, ref el);
                                continue;
                            }

                            /* --- ширина столбца --- */
                            UpdateColumnWidths(vJ_Data.Value, navi, dts);

                            /* --- предварительная обработка data_VJ --- */
                            RepeatVValueJ(ref vJ_Data);

                            // LoadJournalDataRow lays the cells out in column order and may take
                            // cells off the front of vJ_Data.Value.
                            values = LoadJournalDataRow(navi, dts,
                                                        journalDataTable, vJ_Data);

                            CheckForGraphChange(values);


                            /* --- список стартов/стопов или настроек --- */
                            var valsStr = values[2].ToString();
                            // Rows whose column 2 text contains the start or stop caption are
                            // copied to the start/stop list, and that cell is then spread over
                            // every later column so the journal row reads as one event.
                            if (new[] { FileImageStrings.Stop,
                                        FileImageStrings.Start }
                                .Any(valsStr.Contains))
                            {
                                dr1 = startsStopsDataTable.NewRow();
                                dr1.ItemArray = new object[]
                                {
                            values[0],        // №
                            dts,              // дата-время
                            values[2].ToString()
                                };
                                startsStop.Add(dr1);

                                object val = values[2];
                                for (int j = 3; j < values.Length; j++)
                                    values[j] = val;
                            }

                            // A setting-change row is copied to its side list with the text cell
                            // itself as the value.
                            if (valsStr.Contains(
                                    FileImageStrings.SettingChange))
                            {
                                dr2 = settingsChangingDataTable.NewRow();
                                dr2.ItemArray = new object[]
                                {
                            values[0], dts, values[2]
                                };
                                settingsChanging.Add(dr2);
                            }

                            journalChunk.Add(values);
                            tmp++;
                            navi++;     // «№» следующей записи
                        }
                    }


                    // The rows of one block are loaded before the next block is decoded.
                    manyVJ.AddRange(journalChunk);

                    /* ---------- загрузка накопленных строк в таблицы ---------- */
                    PublishJournalRows(startsStop, settingsChanging, manyVJ);
                }
            }

            // Loads the three collected lists on three thread-pool tasks, one table per task, and
            // blocks until every returned event is set. Each table is touched by only one task,
            // and BeginLoadData suspends notifications, index upkeep and constraints until
            // EndLoadData. Journal rows use LoadDataRow with Upsert; the tables have no primary
            // key, so every call appends a row.
            void PublishJournalRows(List<DataRow> listStartsStopsDataTable,
                                    List<DataRow> listSettingsChangingDataTable,
                                    List<object[]> listJournalDataTable)
            {
                var events = new List<ManualResetEvent>
                {
                    StartThreadPoolTask(() =>
                    {
                        startsStopsDataTable.BeginLoadData();
                        listStartsStopsDataTable.ForEach(row =>
                            startsStopsDataTable.Rows.Add(row));
                        startsStopsDataTable.EndLoadData();
                    }, nameof(startsStopsDataTable), brasavel.LoggerIC.Log),
                    StartThreadPoolTask(() =>
                    {
                        settingsChangingDataTable.BeginLoadData();
                        listSettingsChangingDataTable.ForEach(row =>
                            settingsChangingDataTable.Rows.Add(row));
                        settingsChangingDataTable.EndLoadData();
                    }, nameof(settingsChangingDataTable), brasavel.LoggerIC.Log),
                    StartThreadPoolTask(() =>
                    {
                        journalDataTable.BeginLoadData();
                        listJournalDataTable.ForEach(rowData =>
                            journalDataTable.LoadDataRow(rowData, LoadOption.Upsert));
                        journalDataTable.EndLoadData();
                    }, nameof(journalDataTable), brasavel.LoggerIC.Log)
                };

                /* ждём окончания всех задач */
                foreach (var e in events)
                    e.WaitOne();
            }

            // Marks a journal column as a graph column the first time a cell for it carries
            // IsValueGraph 1, by appending -GR to its Namespace and setting IsGraph; the Contains
            // test keeps the suffix from being added twice.
            void CheckForGraphChange(object[] rowItems)
            {
                int columnIndex = 1;
                foreach (object item in rowItems)
                {
                    if (item is VValueJ vValue && vValue.IsValueGraph == 1 &&
                        columnIndex < journalDataTable.Columns.Count &&
                        !journalDataTable.Columns[columnIndex].Namespace.Contains("GR"))
                    {
                        journalDataTable.Columns[columnIndex].Namespace += "-GR";
                        ((DataColumnEx)journalDataTable.Columns[columnIndex]).IsGraph = true;
                    }
                    columnIndex++;
                }
            }
        }

        /// <summary>
        /// Current journal loader: it works on one flat word array and hands offsets to the slice
        /// readers, so no per-record lists are made. Records that fail the checksum, the body
        /// decode or the date decode are skipped with a warning tagged with a copy of the record.
        /// Numbering continues from the selected part's StartRowNumber, so the rows of a part keep
        /// their place in the whole journal.
        /// </summary>
        public void LoadMixedDataViewsAV(Beus b, MixedDataViews mdv,
                                 List<string> bloks, ref ErrorList el,
                                 ARH_JournalBlockInfo selectedJournalBlockInfo)
        {
            string caption = FileImageStrings.Journal;

            if (b.MixedBlocks.Count == 0)
                return;

            // The three tables come from the views built by CreateMixedDataViewsShemeAV, so rows
            // are appended to that layout.
            var journalDataTable = mdv.JournalDataView.Table;
            var startsStopsDataTable = mdv.StartsStopsDataView.Table;
            var settingsChangingDataTable = mdv.SettingsChangesDataView.Table;

            /*--------------------------------------------------
             * 2. Перебираем каждый блок mixed
             *------------------------------------------------*/
            for (int i = 0; i < b.MixedBlocks.Count; i++)
            {
                var meas = b.MixedBlocks[i];
                int type = meas.Type;

                /*--- а) проверяем тип блока */
                if (tool.LengthType(type, ImageTools.LenType.CRC) == -1)
                {
                    string err = string.Format(
                        FileImageStrings.DescriptionOfBlockTypeNotFound_Format,
                        caption, type);
                    el.Add(new ErrorDescription(ErrorDescription.ErrorType.Warning, err));
                    /* тип не найден – блок просмотреть нет смысла */
                    continue;
                }

                /*--- б) геометрия записи журнала */
                int typeMarker = tool.LengthType(type, ImageTools.LenType.MARKER);
                int typeHead = tool.LengthType(type, ImageTools.LenType.HEAD);
                int splCount = type == 3 ? 1 : 0;

                int metricCount = meas.Parametrs.Count > 3 ? meas.Parametrs.Count : 3;
                metricCount += 1;

                int lenMess = typeMarker + typeHead + splCount + metricCount;

                /*--- в) читаем весь блок как ushort[] */
                var data = this.ConvertDataRows(caption + ". ",
                                          meas.Position, bloks, lenMess, ref el);
                // A missing block comes back as null from ConvertDataRows and, like an empty one,
                // is skipped.
                if (data == null || data.Count == 0)
                    continue;                               // вообще нет данных

                int rowCount = data.Count / lenMess;

                /*--- г) при необходимости режем общее количество строк */
                int navi = 0;
                if (selectedJournalBlockInfo != null)
                {
                    int start = selectedJournalBlockInfo.StartPosition;
                    int end = selectedJournalBlockInfo.EndPosition;
                    rowCount = (end - start) / lenMess;
                    data = data.GetRange(start, end - start);
                    // Example: a part with StartRowNumber 100000 numbers its first row 100001, and
                    // its messages use recIndex = 100000 + r.
                    navi = selectedJournalBlockInfo.StartRowNumber;
                }
                else if (rowCount > MaxCountMixedJournalRow)
                {
                    // Without a selected part, only the last MaxCountMixedJournalRow records are
                    // kept; the warning names the first kept record.
                    int start = rowCount - MaxCountMixedJournalRow;
                    int skip = start * lenMess;
                    data = data.GetRange(skip, data.Count - skip);
                    rowCount = data.Count / lenMess;

                    string msg = FileImageStrings.ExecutedPartialWithdrawalOfJournalFromRow + start;
                    el.Add(new ErrorDescription(ErrorDescription.ErrorType.Warning, msg));
                }

                /*--- д) ни одной записи ――пропускаем блок */
                if (rowCount == 0)
                    continue;

                /*--- е) основной цикл подготовки к импорту */
                var journalChunk = new List<object[]>(rowCount);

                var startStopChunk = new List<DataRow>();
                var settingsChChunk = new List<DataRow>();

                for (int r = 0; r < rowCount; r++)
                {
                    int offset = r * lenMess;
                    uint recIndex = (uint)navi + (uint)r;   // порядковый №

                    /*―― контрольная сумма ――*/
                    if (!TestCRC1(type != 3 ? 0 : 3, data, offset, lenMess))
                    {
                        // The checksum is tested over the whole record in place; checksum type 3
                        // is used only for block type 3, and every other block type is tested with
                        // type 0.
                        string msg = string.Format(FileImageStrings.ErrorOfCrcRecord_Format,
                                                   caption, recIndex);
                        AddRowError(msg, ExtractRow(data, offset, lenMess), ref el);
                        continue;
                    }

                    /*―― чтение значений ――*/
                    var vJ_Data = this.ReadBodyMixedAV1(b, meas,
                                                data,
                                                offset + typeMarker + typeHead,
                                                metricCount,           // длина ТОЛЬКО «тела»
                                                ref el);
                    // The body slice starts after the marker and header and is metricCount words
                    // long: the key word plus the parameter words. Records without cells, such as
                    // failed setting decodes, are skipped without a further warning because the
                    // decoder already logged one.
                    if (vJ_Data == null || vJ_Data.Value.Count == 0)
                        continue;

                    /*―― дата/время ――*/
                    DateTime dt;
                    try
                    {
                        // The header follows the marker; any exception, including the
                        // ImageExeption for an unknown header type, drops the record with a date
                        // warning.
                        dt = this.ReadHeadRecordDateTime1(type, data,
                                                   offset + typeMarker,
                                                   typeHead);
                    }
                    catch
                    {
                        string msg = string.Format(FileImageStrings.ConversionErrorOfDateTimeRecord_Format,
                                                   caption, recIndex);
                        AddRowError(msg, ExtractRow(data, offset, lenMess), ref el);
                        continue;
                    }

                    /*―― ширина колонок + подготовка VJ ――*/
                    UpdateColumnWidths(vJ_Data.Value, r, dt);
                    // Samples are taken before padding; the record is then widened to its full
                    // span.
                    RepeatVValueJ(ref vJ_Data);

                    /*―― формирование строки ――*/
                    var values = LoadJournalDataRow(navi + r, dt,
                                            journalDataTable, vJ_Data);

                    CheckForGraphChange(values);

                    // Column 2 holds the event text or the last parameter's cell; null is read as
                    // an empty string so the caption tests cannot throw.
                    var valStr = values[2]?.ToString() ?? "";

                    // Both tests are substring matches on localized captions, so a row whose text
                    // contains both kinds of caption goes to both side tables.
                    bool isStartStop = valStr.Contains(FileImageStrings.Stop) ||
                                       valStr.Contains(FileImageStrings.Start);
                    bool isSetting = valStr.Contains(FileImageStrings.SettingChange);

                    if (isStartStop)
                    {
                        /* создаём DataRow для таблицы старт/стоп */
                        var dr1 = startsStopsDataTable.NewRow();
                        dr1.ItemArray = new object[] { values[0], dt, valStr };

                        startStopChunk.Add(dr1);

                        /* растягиваем значение во все колонки исходной строки values */
                        object val = values[2];
                        // Every cell from column 3 on is replaced by the column 2 cell, so a stop
                        // row shows its text across the grid, and the measurement cells decoded
                        // with it are not shown in the journal row.
                        for (int j = 3; j < values.Length; j++)
                            values[j] = val;
                    }

                    if (isSetting)
                    {
                        DataRow dr2 = settingsChangingDataTable.NewRow();
                        dr2.ItemArray = new object[] { values[0], dt, valStr };
                        settingsChChunk.Add(dr2);
                    }

                    // The row is kept in the journal even when it also went to a side table.
                    journalChunk.Add(values);
                }

                PublishJournalRows(startStopChunk, settingsChChunk, journalChunk);
            }

            // Same three-task load as in LoadMixedDataViewsAV1.
            void PublishJournalRows(List<DataRow> listStartsStopsDataTable,
                                    List<DataRow> listSettingsChangingDataTable,
                                    List<object[]> listJournalDataTable)
            {
                var events = new List<ManualResetEvent>
                {
                    StartThreadPoolTask(() =>
                    {
                        startsStopsDataTable.BeginLoadData();
                        listStartsStopsDataTable.ForEach(row =>
                            startsStopsDataTable.Rows.Add(row));
                        startsStopsDataTable.EndLoadData();
                    }, nameof(startsStopsDataTable), brasavel.LoggerIC.Log),
                    StartThreadPoolTask(() =>
                    {
                        settingsChangingDataTable.BeginLoadData();
                        listSettingsChangingDataTable.ForEach(row =>
                            settingsChangingDataTable.Rows.Add(row));
                        settingsChangingDataTable.EndLoadData();
                    }, nameof(settingsChangingDataTable), brasavel.LoggerIC.Log),
                    StartThreadPoolTask(() =>
                    {
                        journalDataTable.BeginLoadData();
                        listJournalDataTable.ForEach(rowData =>
                            journalDataTable.LoadDataRow(rowData, LoadOption.Upsert));
                        journalDataTable.EndLoadData();
                    }, nameof(journalDataTable), brasavel.LoggerIC.Log)
                };

                foreach (var e in events)
                    e.WaitOne();
            }

            // The array index is used as the column index, since LoadJournalDataRow lays values
            // out in column order.
            void CheckForGraphChange(object[] rowItems)
            {
                foreach (var item in rowItems.Select((value, index) => new { value, index })
                                             .Where(x => x.value is VValueJ vValue && vValue.IsValueGraph == 1))
                {
                    int columnIndex = item.index;
                    if (columnIndex < journalDataTable.Columns.Count &&
                        !journalDataTable.Columns[columnIndex].Namespace.Contains("GR"))
                    {
                        journalDataTable.Columns[columnIndex].Namespace += "-GR";
                        ((DataColumnEx)journalDataTable.Columns[columnIndex]).IsGraph = true;
                    }
                }
            }
        }

        /// <summary>
        /// Copies exactly length words from offset for an error tag; unlike ExtractSlice, it does
        /// not stop at the end of data, and an index past the end throws.
        /// </summary>
        private static List<ushort> ExtractRow(IList<ushort> data, int offset, int length)
        {
            List<ushort> copy = new List<ushort>(length);
            for (int k = 0; k < length; k++)
            {
                copy.Add(data[offset + k]);
            }
            return copy;
        }

        /// <summary>
        /// Wraps ReadHeadRecordDateTime so a failed header adds a warning tagged with a copy of the
        /// header words and yields null instead of throwing.
        /// </summary>
        private DateTime? TryReadDateTime(int type, List<ushort> headData, string caption,
                           uint tmp, ref ErrorList el)
        {
            try
            {
                return ReadHeadRecordDateTime(type, headData);
            }
            catch
            {
                var desc = new ErrorDescription(ErrorDescription.ErrorType.Warning,
                              string.Format(FileImageStrings.ConversionErrorOfDateTimeRecord_Format,
                                            caption, tmp));
                desc.Tag = new List<ushort>(headData);
                el.Add(desc);
                return null;
            }
        }
        /// <summary>
        /// Sorts one journal row into the side lists by substring tests on column 2: start or stop
        /// captions go to the start/stop list and the setting-change caption to the settings list,
        /// so a row can go to both. Rows are made with NewRow of their destination tables and only
        /// collected here.
        /// </summary>
        private void AddRowToDataTables(object[] rowItems,
                                DateTime? date,
                                DataTable startsStopsDataTable,
                                List<DataRow> listStartsStopsDataTable,
                                DataTable settingsChangingDataTable,
                                List<DataRow> listSettingsChangingDataTable)
        {
            string val = rowItems[2].ToString();

            // Работа с таблицей стартов и стопов
            if (val.Contains(FileImageStrings.Stop) || val.Contains(FileImageStrings.Start))
            {
                DataRow startStopRow = startsStopsDataTable.NewRow();
                startStopRow[0] = rowItems[0];
                startStopRow[1] = date;
                startStopRow[2] = val;
                listStartsStopsDataTable.Add(startStopRow);
            }

            // Работа с таблицей изменений настроек
            if (val.Contains(FileImageStrings.SettingChange))
            {
                DataRow settingsRow = settingsChangingDataTable.NewRow();
                settingsRow[0] = rowItems[0];
                settingsRow[1] = date;
                settingsRow[2] = val;
                listSettingsChangingDataTable.Add(settingsRow);
            }
        }
        /// <summary>
        /// Bulk add with notifications, index upkeep and constraints suspended between
        /// BeginLoadData and EndLoadData.
        /// </summary>
        private void LoadDataIntoTable(DataTable dataTable, List<DataRow> dataRows)
        {
            dataTable.BeginLoadData();
            dataRows.ForEach(row => dataTable.Rows.Add(row));
            dataTable.EndLoadData();
        }
        /// <summary>
        /// Object-array form: each array is loaded with LoadDataRow and Upsert, which appends a row
        /// when there is no primary key.
        /// </summary>
        private void LoadDataIntoTable(DataTable dataTable, List<object[]> dataRows, bool useLoadDataRow)
        {
            dataTable.BeginLoadData();
            dataRows.ForEach(rowData => dataTable.LoadDataRow(rowData, LoadOption.Upsert));
            dataTable.EndLoadData();
        }
        /// <summary>
        /// Older splitter of a large journal into parts of maxOpenRowsCount records. As soon as one
        /// block has no more records than the limit, the whole method returns null. Each part
        /// stores word positions (record × record length), record numbers and, when the record
        /// passes the checksum test, the header dates of its first and end records.
        /// </summary>
        public List<ARH_JournalBlockInfo> GetJournalBlockPartsByMaxRowsCount1(Beus b, List<string> bloks, int maxOpenRowsCount, ref ErrorList el)
        {
            string caption = FileImageStrings.Journal;
            if (b.MixedBlocks == null || b.MixedBlocks.Count == 0)
                return null;
            List<ARH_JournalBlockInfo> result = new List<ARH_JournalBlockInfo>();
            // Перебираем блоки
            for (int i = 0; i < b.MixedBlocks.Count; i++)
            {
                var meas = b.MixedBlocks[i];
                int type = meas.Type;
                if (tool.LengthType(type, ImageTools.LenType.CRC) != -1)
                {
                    GetCountRows(bloks, type, meas, out int mlen, out int hlen, out int len, out int count);

                    if (count <= maxOpenRowsCount)
                    {
                        return null;
                    }
                    // Parts are counted by rounding up: 250000 records with a limit of 100000 give
                    // 2 full parts plus one for the remaining 50000.
                    var blocksCount = count / maxOpenRowsCount;
                    if (count % maxOpenRowsCount != 0)
                    {
                        blocksCount += 1;
                    }
                    for (int j = 0; j < blocksCount; j++)
                    {
                        var job = new ARH_JournalBlockInfo();
                        // The last part ends at the final record, count - 1; every other part ends
                        // at (j + 1) × limit, the first record number of the next part.
                        if (j == blocksCount - 1)
                        {
                            job.BlockNumber = j;
                            var start = j * maxOpenRowsCount;
                            var startPosition = start * len;
                            // Positions are in words and the text has four characters per word,
                            // hence the factor 4 when cutting out one record.
                            var bloks1 = bloks[meas.Position].Substring(startPosition * 4, len * 4);
                            List<ushort> bloksUshort1 = tool.str2ushorts(bloks1);
                            if (TestCRC(type != 3 ? 0 : 3, bloksUshort1))
                            {
                                DateTime dt = ReadHeadRecordDateTime(type, bloksUshort1.GetRange(mlen, hlen));
                                job.StartDateTime = dt;
                            }

                            var end = count - 1;

                            var endPosition = end * len;
                            var bloks2 = bloks[meas.Position].Substring(endPosition * 4, len * 4);
                            List<ushort> bloksUshort2 = tool.str2ushorts(bloks2);
                            if (TestCRC(type != 3 ? 0 : 3, bloksUshort2))
                            {
                                DateTime dt = ReadHeadRecordDateTime(type, bloksUshort2.GetRange(mlen, hlen));
                                job.EndDateTime = dt;
                            }
                            job.StartPosition = startPosition;
                            // The journal readers take the words up to EndPosition, so it is the
                            // position just after the final record.
                            job.EndPosition = endPosition + len;
                            job.StartRowNumber = startPosition / len;
                            job.EndRowNumber = endPosition / len;
                            result.Add(job);
                        }
                        else
                        {
                            job.BlockNumber = j;
                            var start = j * maxOpenRowsCount;
                            var startPosition = start * len;
                            var bloks1 = bloks[meas.Position].Substring(startPosition * 4, len * 4);
                            List<ushort> bloksUshort1 = tool.str2ushorts(bloks1);
                            if (TestCRC(type != 3 ? 0 : 3, bloksUshort1))
                            {
                                DateTime dt = ReadHeadRecordDateTime(type, bloksUshort1.GetRange(mlen, hlen));
                                job.StartDateTime = dt;
                            }
                            var end = (j + 1) * maxOpenRowsCount;
                            var endPosition = end * len;
                            var bloks2 = bloks[meas.Position].Substring(endPosition * 4, len * 4);
                            List<ushort> bloksUshort2 = tool.str2ushorts(bloks2);
                            if (TestCRC(type != 3 ? 0 : 3, bloksUshort2))
                            {
                                DateTime dt = ReadHeadRecordDateTime(type, bloksUshort2.GetRange(mlen, hlen));
                                job.EndDateTime = dt;
                            }
                            job.StartPosition = startPosition;
                            job.EndPosition = endPosition;
                            job.StartRowNumber = startPosition / len;
                            job.EndRowNumber = endPosition / len;
                            result.Add(job);
                        }
                    }
                }
                else
                {
                    continue;
                }
            }
            return result;
        }
        /// <summary>
        /// Splits each mixed block of known type into parts of at most maxOpenRowsCount records,
        /// and returns null as soon as one block fits in a single part. Each part records its first
        /// and last record numbers, their word positions (record × record length) and, when
        /// readable, the header dates of those two records. LoadMixedDataViewsAV later slices the
        /// data by these positions and numbers rows from StartRowNumber.
        /// </summary>
        public List<ARH_JournalBlockInfo> GetJournalBlockPartsByMaxRowsCount(Beus b, List<string> blocks, int maxOpenRowsCount, ref ErrorList el)
        {
            // Безопасный доступ к данным
            var mixedBlocks = b?.MixedBlocks;
            if (mixedBlocks == null || mixedBlocks.Count == 0)
                return null; // Пустое возвращение, если блоков нет

            var results = new List<ARH_JournalBlockInfo>();
            foreach (var meas in b.MixedBlocks)
            {
                int blockType = meas.Type;
                if (tool.LengthType(blockType, ImageTools.LenType.CRC) == -1)
                    continue; // Пропускаем невалидное

                // Получаем параметры блока
                GetCountRows(blocks, blockType, meas,
                             out int mlen, out int hlen, out int rowLength, out int totalRows);

                if (totalRows <= maxOpenRowsCount)
                    return null; // Если данных мало, дальше обработка не нужна

                // Ceiling division: 250000 records with a limit of 100000 give (250000 + 99999) /
                // 100000 = 3 parts.
                int blocksCount = (totalRows + maxOpenRowsCount - 1) / maxOpenRowsCount; // Округление вверх

                for (int j = 0; j < blocksCount; j++)
                {
                    var job = new ARH_JournalBlockInfo { BlockNumber = j };

                    int startRow = j * maxOpenRowsCount;
                    // End records are inclusive and clamped for the last part: with the numbers
                    // above, the parts cover records 0-99999, 100000-199999 and 200000-249999.
                    int endRow = Math.Min((j + 1) * maxOpenRowsCount, totalRows) - 1; // Для последнего блока

                    job.StartRowNumber = startRow;
                    job.EndRowNumber = endRow;
                    job.StartPosition = startRow * rowLength;
                    // The journal readers take the words from StartPosition up to EndPosition, so
                    // EndPosition is the position just after the part's last record.
                    job.EndPosition = (endRow + 1) * rowLength;

                    // Dates are optional; a record out of range or failing the record checksum
                    // leaves the part's date unset.
                    if (TryParseBlockDateTime(blocks, meas.Position, job.StartPosition, rowLength, blockType, hlen, mlen, out var startDateTime))
                        job.StartDateTime = startDateTime;

                    if (TryParseBlockDateTime(blocks, meas.Position, endRow * rowLength, rowLength, blockType, hlen, mlen, out var endDateTime))
                        job.EndDateTime = endDateTime;

                    results.Add(job);
                }
            }

            return results;
        }

        /// <summary>
        /// Cuts one record of len words out of the block text at ushortPosition, four characters
        /// per word, and reads its header date. It returns false for a bad block index, a range
        /// past the end of the text, too few words or a failed checksum over the record.
        /// An exception from ReadHeadRecordDateTime itself is not caught here.
        /// </summary>
        private bool TryParseBlockDateTime(List<string> blocks, int blockIndex, int ushortPosition, int len, int type, int hlen, int mlen,
                                   out DateTime dateTime)
        {
            dateTime = default;

            if (blockIndex < 0 || blockIndex >= blocks.Count)
                return false;

            string block = blocks[blockIndex];
            int startChar = ushortPosition * 4;
            int charCount = len * 4;

            if (startChar < 0 || startChar + charCount > block.Length)
                return false;

            string blockSnippet = block.Substring(startChar, charCount);

            var ushortBlock = tool.str2ushorts(blockSnippet);

            if (ushortBlock.Count < hlen)
                return false;

            int crcVersion = (type != 3) ? 0 : 3;

            if (!TestCRC(crcVersion, ushortBlock))
                return false;

            if (ushortBlock.Count < (mlen + hlen))
                return false;

            dateTime = ReadHeadRecordDateTime(type, ushortBlock.GetRange(mlen, hlen));
            return true;
        }

        /// <summary>
        /// Record geometry for a text block: marker and header lengths come from tool, type 3 adds
        /// one word, and the body is max(parameter count, 3) + 1 words. count is the number of
        /// whole records in the text at four characters per word.
        /// </summary>
        public void GetCountRows(List<string> bloks, int type, Mixed meas, out int mlen, out int hlen, out int len, out int count)
        {
            mlen = tool.LengthType(type, ImageTools.LenType.MARKER);
            hlen = tool.LengthType(type, ImageTools.LenType.HEAD);
            int checksumWords = ((type == 3) ? 1 : 0);
            int bodyLength = ((meas.Parametrs.Count <= 3) ? 3 : meas.Parametrs.Count);
            bodyLength++;
            len = mlen + hlen + checksumWords + bodyLength;
            count = bloks[meas.Position].Length / (4 * len);
        }
        /// <summary>
        /// List-of-bytes form: len is returned as the word count times 4, in list elements rather
        /// than words, and count divides the list length by it, so the len values of the two
        /// overloads cannot be mixed.
        /// </summary>
        public void GetCountRows(List<List<Byte>> bloks, int type, Mixed meas, out int mlen, out int hlen, out int len, out int count)
        {
            mlen = tool.LengthType(type, ImageTools.LenType.MARKER);
            hlen = tool.LengthType(type, ImageTools.LenType.HEAD);
            int checksumWords = ((type == 3) ? 1 : 0);
            int bodyLength = ((meas.Parametrs.Count <= 3) ? 3 : meas.Parametrs.Count);
            bodyLength++;
            len = (mlen + hlen + checksumWords + bodyLength) * 4;
            count = bloks[meas.Position].Count / len;
        }

        /// <summary>
        /// Создает набор данных со всеми параметрами из журнала файла образа согласно форматеру для вывода на DataGridView
        /// </summary>
        /// <param name="b">Данные о создаваемом DataSet</param>
        /// <param name="bloks">Данные из файла образа</param>
        /// <param name="el">Ошибки</param>
        /// <returns>Возвращает созданный DataSet.</returns>
        private DataSet CreateMixedWindowAV(Beus b, List<string> bloks, ref ErrorList el)
        {
            // Older journal reader that builds a full DataSet. For every mixed block it creates
            // the journal, start/stop and setting-change tables, decodes each record from its own
            // copied list and adds the three tables in that order. Only the last
            // maxCountMixedJournalRow records are kept, and the elapsed time is logged through
            // log4net at Info level.
            DateTime dt = DateTime.Now;

            string caption = FileImageStrings.Journal;

            if (b.MixedBlocks.Count == 0)
                return null;
            DataSet ds = new DataSet(caption);

            // Перебираем блоки
            for (int i = 0; i < b.MixedBlocks.Count; i++)
            {
                var meas = b.MixedBlocks[i];

                // A missing block skips only this block; its error was already logged by
                // ConvertData.
                List<ushort> data = ConvertData(caption + ". ", meas.Position, bloks, ref el);
                if (data == null)
                    continue;

                int type = meas.Type;

                if (tool.LengthType(type, ImageTools.LenType.CRC) == -1)
                {
                    string err = string.Format(FileImageStrings.DescriptionOfBlockTypeNotFound_Format, caption, type);
                    ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Warning, err);
                    el.Add(e);
                    continue;
                }

                int typeMarker = tool.LengthType(type, ImageTools.LenType.MARKER);
                int typeHead = tool.LengthType(type, ImageTools.LenType.HEAD);
                int spl = (type == 3) ? 1 : 0;

                int met = (meas.Parametrs.Count > 3) ? meas.Parametrs.Count : 3;
                met++;
                int blen = typeMarker + typeHead + spl + met;

                int count = data.Count / blen;


                if (count > maxCountMixedJournalRow)
                {
                    int start = count - maxCountMixedJournalRow;
                    int _startc = start * blen;
                    int _lpos = data.Count - _startc;
                    data = data.GetRange(_startc, _lpos);
                    count = data.Count / blen;
                    string message = FileImageStrings.ExecutedPartialWithdrawalOfJournalFromRow + start.ToString();
                    ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Warning, message);
                    el.Add(e);
                }

                DataTable startsStopsDataTable = new DataTable(FileImageStrings.StartsStops);
                startsStopsDataTable.Columns.Add("№");
                startsStopsDataTable.Columns.Add(FileImageStrings.ColumnName_DateTime, typeof(DateTime));
                startsStopsDataTable.Columns.Add(FileImageStrings.ColumnName_EventName, typeof(string));

                DataTable settingsChangingDataTable = new DataTable(FileImageStrings.SettingsChanges);
                settingsChangingDataTable.Columns.Add("№");
                settingsChangingDataTable.Columns.Add(FileImageStrings.ColumnName_DateTime, typeof(DateTime));
                settingsChangingDataTable.Columns.Add(FileImageStrings.ColumnName_Setting);

                DataTable journalDataTable = new DataTable(meas.Name);
                journalDataTable.Columns.Add("№");
                journalDataTable.Columns.Add(FileImageStrings.ColumnName_DateTime, typeof(DateTime));
                journalDataTable.Columns.Add(meas.Parametrs[meas.Parametrs.Count - 1].Name, typeof(VValueJ));
                // Every parameter except the last gets a column after column 2; a parameter whose
                // name equals the last one's is skipped as well, since a table cannot hold two
                // columns of the same name. Names containing Tigbt also add Tigbt_1 and Tigbt_2
                // columns marked -GR.
                foreach (Parameter p in meas.Parametrs)
                {
                    if (p.Name != meas.Parametrs[meas.Parametrs.Count - 1].Name)
                    {
                        DataColumn col = new DataColumn();
                        // поменяет имя столбца
                        col.ColumnName = p.Name;
                        col.Namespace = p.OisTag;
                        col.DataType = typeof(VValueJ);
                        journalDataTable.Columns.Add(col);
                    }

                    if (p.Name.Contains("Tigbt"))
                    {
                        DataColumn col1 = new DataColumn();
                        col1.ColumnName = "Tigbt_1";
                        col1.Namespace = p.OisTag;
                        col1.DataType = typeof(VValueJ);
                        col1.Namespace += "-GR";
                        journalDataTable.Columns.Add(col1);

                        DataColumn col2 = new DataColumn();
                        col2.ColumnName = "Tigbt_2";
                        col2.Namespace = p.OisTag;
                        col2.DataType = typeof(VValueJ);
                        col2.Namespace += "-GR";
                        journalDataTable.Columns.Add(col2);
                    }
                }

                List<object[]> manyVJ = new List<object[]>();
                List<DataRow> startStop = new List<DataRow>();
                List<DataRow> settingsChanging = new List<DataRow>();

                for (int j = 0; j < count; j++)
                {
                    List<ushort> blok1;
                    try
                    {
                        // GetRange throws when a record would run past the data; the record is
                        // then reported and skipped.
                        blok1 = data.GetRange(j * blen, blen);
                    }
                    catch
                    {
                        string msg = string.Format(FileImageStrings.RequestedRangeIsOutsideOfBlock_Format, caption, j);
                        ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Warning, msg);
                        el.Add(e);
                        continue;
                    }


                    // The whole record is checked. On failure it is attached to a warning;
                    // otherwise the header date is read, and a date failure skips the record with
                    // its words attached.
                    if (TestCRC(type != 3 ? 0 : 3, blok1.GetRange(0, blen)))
                    {
                        DateTime? dateTimeT;
                        try
                        {
                            dateTimeT = ReadHeadRecordDateTime(type, blok1.GetRange(typeMarker, typeHead));
                        }
                        catch
                        {
                            string msg = string.Format(FileImageStrings.ConversionErrorOfDateTimeRecord_Format, caption, j);
                            ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Warning, msg);
                            e.Tag = new List<ushort>(blok1);
                            el.Add(e);

                            continue;
                        }

                        // The body slice is met words long from the end of the header: the key
                        // word followed by the parameter words.
                        Result vJ_Data = ReadBodyMixedAV(b, meas, blok1.GetRange(typeMarker + typeHead, met), ref el);

                        if (vJ_Data != null && vJ_Data.Value.Count != 0)
                        {
                            try
                            {
                                // Any exception while building or sorting the row is written to
                                // the debug output, and the row is skipped without an ErrorList
                                // entry.
                                object[] rowItems = LoadJournalDataRow(manyVJ.Count, (DateTime)dateTimeT, journalDataTable, vJ_Data);

                                string valStr = rowItems[2].ToString();
                                //StartsOrStop, SettingChange
                                if (valStr.Contains(FileImageStrings.Stop) || valStr.Contains(FileImageStrings.Start) ||
                                    valStr.Contains(FileImageStrings.Stop) || valStr.Contains(FileImageStrings.Start) ||
                                    valStr.Contains(FileImageStrings.Stop) || valStr.Contains(FileImageStrings.Start))
                                {
                                    DataRow row = startsStopsDataTable.NewRow();
                                    row[0] = rowItems[0];
                                    row[1] = dateTimeT;
                                    row[2] = rowItems[2].ToString();
                                    startStop.Add(row);
                                }

                                if (valStr.Contains(FileImageStrings.SettingChange))
                                {
                                    DataRow row = settingsChangingDataTable.NewRow();
                                    row[0] = rowItems[0];
                                    row[1] = dateTimeT;
                                    row[2] = rowItems[2];
                                    settingsChanging.Add(row);
                                }

                                manyVJ.Add(rowItems);
                            }
                            catch (Exception e)
                            {
                                Debug.WriteLine("Exception" + e.Message);
                            }
                        }
                    }
                    else
                    {
                        string msg = string.Format(FileImageStrings.ErrorOfCrcRecord_Format, caption, j);
                        ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Warning, msg);
                        List<ushort> copyBlok = new List<ushort>();
                        copyBlok.AddRange(blok1);
                        e.Tag = copyBlok;
                        el.Add(e);
                    }
                }

                // Rows are added only after all records are decoded, on the calling thread and
                // between BeginLoadData and EndLoadData.
                startsStopsDataTable.BeginLoadData();
                foreach (DataRow row in startStop)
                {
                    startsStopsDataTable.Rows.Add(row);
                }

                startsStopsDataTable.EndLoadData();

                settingsChangingDataTable.BeginLoadData();
                settingsChanging.ForEach(row => settingsChangingDataTable.Rows.Add(row));
                settingsChangingDataTable.EndLoadData();

                journalDataTable.BeginLoadData();
                foreach (var rowData in manyVJ)
                {
                    journalDataTable.LoadDataRow(rowData, LoadOption.Upsert);
                }

                journalDataTable.EndLoadData();

                ds.Tables.Add(journalDataTable);
                ds.Tables.Add(startsStopsDataTable);
                ds.Tables.Add(settingsChangingDataTable);
            }

            brasavel.LoggerIC.Log.Info("CreateMixedWindowAV: " + (DateTime.Now - dt).ToString());
            return ds;
        }

        /// <summary>
        /// Builds a row array from a bare cell list: the row number as six digits, the date text,
        /// then cells until the columns run out. The multi-row path runs only when (Count - 1) /
        /// (Columns - 2) is exactly 2; it takes the first Columns - 2 cells and removes them from
        /// the caller's list. Example: 10 columns and 17 cells give 16 / 8 = 2, so the row gets
        /// cells 0 to 7 and 9 cells stay in the list.
        /// </summary>
        private object[] LoadJournalDataRow2(int rowCount, DateTime dt, DataTable dataTable, List<VValueJ> rowValues)
        {
            object[] AddMultiRow(int rowCount, DateTime dt, DataTable dataTable, List<VValueJ> rowValues)
            {
                int len_values = dataTable.Columns.Count - 2;
                while (rowValues.Count >= len_values)
                {
                    List<VValueJ> addRow = rowValues.Take(len_values).ToList();
                    rowValues.RemoveRange(0, len_values);
                    return CreateRow(rowCount, dt, dataTable, addRow);
                }

                return null;
            }

            object[] AddSingleRow(int rowCount, DateTime dt, DataTable dataTable, List<VValueJ> rowValues)
            {
                return CreateRow(rowCount, dt, dataTable, rowValues);
            }

            object[] CreateRow(int rowCount, DateTime dt, DataTable dataTable, List<VValueJ> rowValues)
            {
                object[] result = new object[dataTable.Columns.Count];
                result[0] = string.Format("{0:D6}", rowCount + 1);
                result[1] = dt.ToString("dd.MM.yyyy HH:mm:ss");

                for (int i = 0; i < rowValues.Count && i + 2 < dataTable.Columns.Count; i++)
                {
                    result[i + 2] = rowValues[i];
                }

                return result;
            }

            // Проверка на null и пустую таблицу
            if (rowValues == null || dataTable == null || dataTable.Columns.Count < 3)
                throw new ArgumentException("Некорректные входные данные.");


            int divisionResult = (rowValues.Count - 1) / (dataTable.Columns.Count - 2);
            if (!(divisionResult % 2 == 0 && divisionResult == 2))
            {
                return AddSingleRow(rowCount, dt, dataTable, rowValues);
            }
            else
            {
                return AddMultiRow(rowCount, dt, dataTable, rowValues);
            }
        }

        /// <summary>
        /// Builds one journal row array from a Result in column order. As in LoadJournalDataRow2, a
        /// quotient of exactly 2 selects the path that takes the first Columns - 2 cells and
        /// removes them from Result.Value; otherwise all cells are offered. Cells are expanded by
        /// AddRowGraph and the array is cut to the column count; a null Result gives an empty
        /// array.
        /// </summary>
        private object[] LoadJournalDataRow(int rowCount, DateTime dt, DataTable dataTable, Result infoValues)
        {
            object[] AddMultiRow(int rowCount, DateTime dt, DataTable dataTable, List<VValueJ> rowValues)
            {
                int len_values = dataTable.Columns.Count - 2;
                while (rowValues.Count >= len_values)
                {
                    List<VValueJ> addRow = rowValues.GetRange(0, len_values);
                    rowValues.RemoveRange(0, len_values);
                    return CreateRow(rowCount, dt, dataTable, addRow);
                }

                return null;
            }

            object[] AddSingleRow(int rowCount, DateTime dt, DataTable dataTable, List<VValueJ> rowValues)
            {
                return CreateRow(rowCount, dt, dataTable, rowValues);
            }

            object[] CreateRow(int rowCount, DateTime dt, DataTable dataTable, List<VValueJ> rowValues)
            {
                var result = new List<Object>(dataTable.Columns.Count + 2);

                // найти столбец "Tigbt,Гр" внутри таблицы
                var targetColumn = dataTable.Columns
                    .Cast<DataColumn>()
                    .FirstOrDefault(c => c.ColumnName.Contains("Tigbt,Гр"));

                int targetColumnIndex;
                if (targetColumn != null)
                {
                    targetColumnIndex = dataTable.Columns.IndexOf(targetColumn);
                }

                result.Add(string.Format("{0:D6}", rowCount + 1));
                result.Add(dt.ToString("dd.MM.yyyy HH:mm:ss"));
                byte offset = 0;
                // The loop stops once the array reaches the column count, and a final AddRowGraph
                // that overshoots is trimmed below. Example: with 12 columns, a cell with text 45
                // / 47 at value index 3 fills columns 5, 6 and 7 with the cell, 45 and 47, and the
                // following cells move right by two.
                for (int i = 0; i < rowValues.Count && result.Count < dataTable.Columns.Count; i++)
                {
                    AddRowGraph(ref result, rowValues[i], ref offset);
                }

                if (result.Count > dataTable.Columns.Count)
                {
                    result.RemoveRange(dataTable.Columns.Count, result.Count - dataTable.Columns.Count);
                }

                return result.ToArray();
            }
            if (infoValues == null)
            {
                return new object[0];
            }

            List<VValueJ> rowValues1 = infoValues.Value;
            // Проверка на null и пустую таблицу
            if (rowValues1 == null || dataTable == null || dataTable.Columns.Count < 3)
                throw new ArgumentException("Некорректные входные данные.");


            int divisionResult = (rowValues1.Count - 1) / (dataTable.Columns.Count - 2);
            if (!(divisionResult % 2 == 0 && divisionResult == 2))
            {
                return AddSingleRow(rowCount, dt, dataTable, rowValues1);
            }
            else
            {
                return AddMultiRow(rowCount, dt, dataTable, rowValues1);
            }
        }
        /// <summary>
        /// Splits the launch journal of each block into one table per launch. Records before the
        /// first IDR 5 record are ignored. Each IDR 5 record starts a new table, consecutive IDR 5
        /// records stay in the same table, and the records after a start are appended until the
        /// next start.
        /// </summary>
        public List<DataForLaunches> CreateLaunchesAV(Beus b, List<string> bloks, ref ErrorList el)
        {
            string caption = FileImageStrings.StartingCharacteristics;
            if (b.LaunchesBlocks.Count == 0)
                return null;

            // Перебираем блоки
            List<DataForLaunches> dataList = new List<DataForLaunches>();

            for (int i = 0; i < b.LaunchesBlocks.Count; i++)
            {
                var meas = b.LaunchesBlocks[i];

                var data = ConvertData(caption + ". ", meas.Position, bloks, ref el);
                if (data == null)
                    continue;

                int type = meas.Type;

                if (tool.LengthType(type, ImageTools.LenType.CRC) == -1)
                {
                    string err = string.Format(FileImageStrings.DescriptionOfBlockTypeNotFound_Format, caption, type);
                    ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Warning, err);
                    el.Add(e);
                    continue;
                }

                int mlen = tool.LengthType(type, ImageTools.LenType.MARKER);
                int hlen = tool.LengthType(type, ImageTools.LenType.HEAD);
                int spl = (type == 3) ? 1 : 0;

                int blen = meas.Parametrs.Count > 3 ? meas.Parametrs.Count : 3;
                blen += 1;

                int len_bloka = mlen + hlen + spl + blen;
                int ccount_blok = data.Count / len_bloka;
                int pos_data = 0;
                int tmp = 0;
                // tmp counts launches and doubles as the stop signal: it is set to 100 when the
                // records run out, and the outer loop also ends at the 100th start, so at most 99
                // launch tables come from one block.
                bool next = false;
                // _in prevents a second break on the same start record: after a break, that record
                // is read again as the first row of the new table, and _in = 2 lets it through;
                // the next non-start record resets _in to 1.
                int _in = 1;
                if (pos_data == ccount_blok)
                {
                    continue;
                }
                DataTable dt2 = null;
                while (tmp < 100)
                {
                    DataForLaunches dataForLaunches = new DataForLaunches();
                    dt2 = new DataTable(caption);
                    if (!dt2.Columns.Contains("№"))
                    {
                        dt2.Columns.Add("№");
                    }

                    if (!dt2.Columns.Contains(FileImageStrings.ColumnName_DateTime))
                    {
                        dt2.Columns.Add(FileImageStrings.ColumnName_DateTime, typeof(DateTime));
                    }

                    // Получаем уникальные имена параметров
                    var distinctNames = meas.Parametrs.Select(p => p.Name).Distinct();
                    // Duplicate parameter names collapse to one column, since a table cannot hold
                    // two columns of the same name.
                    var newColumns = distinctNames.Select(name => new DataColumn(name, typeof(VValueJ))).ToArray();

                    // Проверяем, есть ли уникальные столбцы для добавления
                    if (newColumns.Length != 0)
                        dt2.Columns.AddRange(newColumns);

                    while (pos_data < ccount_blok)
                    {
                        List<ushort> blok1;
                        try
                        {
                            blok1 = data.GetRange(pos_data * len_bloka, len_bloka);
                        }
                        catch
                        {
                            string msg = string.Format(FileImageStrings.RequestedRangeIsOutsideOfBlock_Format, caption);
                            ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Warning, msg);
                            el.Add(e);
                            continue;
                        }

                        // The whole record must pass the checksum; a failing record is attached to
                        // a warning and the position moves on.
                        if (TestCRC(type != 3 ? 0 : 3, blok1.GetRange(0, len_bloka)))
                        {
                            DateTime dateTimeT;
                            try
                            {
                                dateTimeT = ReadHeadRecordDateTime(type, blok1.GetRange(mlen, hlen));
                            }
                            catch
                            {
                                ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Warning, string.Format(FileImageStrings.ConversionErrorOfDateTimeRecord_Format, caption, pos_data));
                                List<ushort> copyBlok = new List<ushort>();
                                copyBlok.AddRange(blok1);
                                e.Tag = copyBlok;
                                el.Add(e);
                                pos_data++;
                                if (pos_data >= ccount_blok)
                                {
                                    tmp = 100;
                                }

                                continue;
                            }

                            List<VValueJ> vJ_Data = ReadBodyLaunchesAV(b, meas, blok1.GetRange(mlen + hlen, blen), el);

                            // The key is read again from the first body word to decide where
                            // launches begin, whatever the body decoder returned.
                            Key key = new Key();
                            key.Parser(blok1.GetRange(mlen + hlen, blen)[0]);
                            if (tmp == 0)
                            {
                                if (key.IDR == 5)
                                {
                                    tmp++;
                                    next = true;
                                }
                                else
                                {
                                    next = false;
                                }
                            }
                            else
                            {
                                if (key.IDR == 5)
                                {
                                    next = true;
                                    if (_in == 1)
                                    {
                                        // начинается новый пуск — переходим к новой таблице
                                        tmp++;
                                        _in = 2;
                                        break;
                                    }
                                }
                                else
                                {
                                    next = false;
                                    _in = 1;
                                }
                            }

                            // Rows are written only after a launch has begun; the number counts
                            // the rows of the current table in five digits.
                            if (tmp > 0)
                            {
                                DataRow new_row = dt2.NewRow();

                                new_row[0] = string.Format("{0:D5}", dt2.Rows.Count + 1);
                                new_row[1] = dateTimeT;
                                int offsLen = 2;
                                try
                                {
                                    // All cells but the last are copied from column 2 on; an
                                    // exception while copying, such as more cells than columns,
                                    // replaces the values with placeholder cells holding 0 between
                                    // spaces.
                                    for (int j = 0; j < vJ_Data.Count - 1; j++)
                                    {
                                        new_row[offsLen] = vJ_Data[j];
                                        offsLen++;
                                    }
                                }
                                catch (Exception)
                                {
                                    new_row[2] = new VValueJ(" 0 ", typeof(string));
                                    offsLen = 3;
                                    for (int j = 0; j < vJ_Data.Count - 1; j++)
                                    {
                                        new_row[offsLen] = new VValueJ(" 0 ", typeof(string));
                                        offsLen++;
                                    }
                                }


                                dt2.Rows.Add(new_row);


                            }

                            // The DataForLaunches is listed when its start row is written; later
                            // rows go into the same dt2 object, so they appear in the listed entry
                            // too. Its date is the date of that first row.
                            if (next)
                            {
                                if (dt2.Rows.Count != 0)
                                {
                                    dataForLaunches.DataTableLaunches = dt2;
                                    dataForLaunches.DateTimeLaunches = (DateTime)dt2.Rows[0][1];
                                    dataList.Add(dataForLaunches);
                                }
                            }
                        }
                        else
                        {
                            // ОШИБКА TEST_CRC
                            ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Warning, string.Format(FileImageStrings.ErrorOfCrcRecord_Format, caption, pos_data));
                            List<ushort> copyBlok = new List<ushort>();
                            copyBlok.AddRange(blok1);
                            e.Tag = copyBlok;

                            el.Add(e);
                            pos_data++;
                            if (pos_data >= ccount_blok)
                            {
                                tmp = 100;
                            }
                            continue;
                        }

                        // Reaching the last record sets tmp to 100, which ends both loops after
                        // this record.
                        pos_data++;
                        if (pos_data >= ccount_blok)
                        {
                            tmp = 100;
                        }
                    }
                }
            }

            return dataList;
        }

        /// <summary>
        /// Bits 4 to 7 of the first word give the section count: a low byte of 0x23 means 2
        /// sections.
        /// </summary>
        private int CountFastTrendsSections(ushort data)
        {
            return (data & 0xFF) >> 4;
        }

        /// <summary>
        /// Bits 0 to 3 are a power of two: a low byte of 0x23 gives 2^3 = 8 samples per section.
        /// </summary>
        private int CountFastTrendsRegisters(ushort data)
        {
            return (int)Math.Pow(2.0, data & 0xF);
        }

        /// <summary>
        /// Reads a date from words 1 to 4 of a block: word 1 plus 2000, the high and low bytes of
        /// words 2 and 4, and word 3 whole, passed to GetFullDataTime in the order shown. The
        /// counter reader reuses it on 13-word records with the same layout.
        /// </summary>
        private DateTime DateTimeFastTrends(List<ushort> data)
        {
            int year = 2000 + data[1];
            int month = data[2] >> 8;
            int day = data[2] & 0xFF;
            int hour = data[3];
            int minute = data[4] >> 8;
            int second = data[4] & 0xFF;
            return tool.GetFullDataTime(year, month, day, hour, minute, second);
        }

        /// <summary>
        /// Turns raw samples into values centred on 32768, so 0 to 65535 maps to -32768 to 32767,
        /// then multiplies by zoom unless zoom is 0. Example: sample 33768 with zoom 0.5 gives 500.
        /// </summary>
        private List<double> CreateTrends(List<ushort> dataTrend, double zoom)
        {
            List<double> list = new List<double>();
            for (int i = 0; i < dataTrend.Count; i++)
            {
                if (zoom != 0.0)
                {
                    list.Add((double)(dataTrend[i] - 32768) * zoom);
                }
                else
                {
                    list.Add((double)(dataTrend[i] - 32768));
                }
            }

            return list;
        }

        /// <summary>
        /// Treats every block after LastBlokPosition as a candidate fast-trend block. A block
        /// qualifies when the high byte of its first word is 85 and it has more than 5 words; each
        /// of its sections becomes one table of a DataSet paired with the block date. Blocks that
        /// do not qualify add an error or warning and are skipped.
        /// </summary>
        public List<DataForFastTrends> CreateFastTrandsWindow(Beus b, List<string> bloks, ref ErrorList el)
        {
            string caption = FileImageStrings.FastTrends;
            List<DataForFastTrends> list = new List<DataForFastTrends>();
            int firstTrendBlock = b.LastBlokPosition + 1;
            if (bloks.Count <= firstTrendBlock)
            {
                return list;
            }

            for (int i = firstTrendBlock; i < bloks.Count; i++)
            {
                List<ushort> blockWords = ConvertData(caption + ". ", i, bloks, ref el);
                // Layout of a qualifying block: word 0 holds the section and sample counts, words
                // 1 to 4 the date, then one scale word per section, then the samples of each
                // section back to back. Example: 2 sections of 8 samples put the scales at words 5
                // and 6, section 0 at words 7 to 14 and section 1 at words 15 to 22.
                if (blockWords.Count != 0 && blockWords[0] >> 8 == 85 && blockWords.Count > 5)
                {
                    DataSet ds = new DataSet(caption);
                    int sectionCount = CountFastTrendsSections(blockWords[0]);
                    int registerCount = CountFastTrendsRegisters(blockWords[0]);
                    // When the date cannot be read, the block keeps the current time and a warning
                    // is added.
                    DateTime dtFastTrends = DateTime.Now;
                    try
                    {
                        dtFastTrends = DateTimeFastTrends(blockWords);
                    }
                    catch (Exception)
                    {
                        string msg = string.Format(FileImageStrings.ConversionErrorOfDateTimeInImageFileBlock_Format, caption, i);
                        ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Warning, msg);
                        el.Add(e);
                    }

                    for (int j = 0; j < sectionCount; j++)
                    {
                        try
                        {
                            // The scale is word 5 + j divided by 1000 and, when FastTrends[j] has
                            // Kf_Reg above 0, multiplied by the ZoomKf that settings parsing
                            // stored: a word of 250 with ZoomKf 2 gives 0.5.
                            double scale = blockWords[5 + j];
                            scale /= 1000.0;
                            List<ushort> sectionWords = blockWords.GetRange(5 + sectionCount + j * registerCount, registerCount);
                            if (b.FastTrends[j].Kf_Reg > 0)
                            {
                                scale *= b.FastTrends[j].ZoomKf;
                            }

                            List<double> trendValues = CreateTrends(sectionWords, scale);
                            DataTable dataTable = new DataTable();
                            try
                            {
                                // The table takes the name and RMS namespace of the FastTrend
                                // whose SectionPosition equals the section index.
                                foreach (FastTrend fastTrend in b.FastTrends)
                                {
                                    if (fastTrend.SectionPosition == j)
                                    {
                                        dataTable.TableName = fastTrend.Name;
                                        dataTable.Namespace = fastTrend.RMS;
                                        break;
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }

                            dataTable.Columns.Add(FileImageStrings.ColumnName_BlockPosition, typeof(int));
                            dataTable.Columns.Add(FileImageStrings.ColumnName_DateTime, typeof(DateTime));
                            dataTable.Columns.Add(FileImageStrings.ColumnName_Section, typeof(int));
                            dataTable.Columns.Add(FileImageStrings.ColumnName_PositionOfReference, typeof(int));
                            dataTable.Columns.Add(FileImageStrings.ColumnName_Value, typeof(double));
                            for (int k = 0; k < trendValues.Count; k++)
                            {
                                DataRow dataRow = dataTable.NewRow();
                                dataRow[0] = i;
                                dataRow[1] = dtFastTrends;
                                dataRow[2] = j;
                                dataRow[3] = k;
                                dataRow[4] = trendValues[k];
                                dataTable.Rows.Add(dataRow);
                            }

                            ds.Tables.Add(dataTable);
                        }
                        catch (Exception)
                        {
                            string msg = string.Format(FileImageStrings.ConversionErrorOfDataInImageFileBlock_Format, caption, firstTrendBlock);
                            ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Error, msg);
                            el.Add(e);
                        }
                    }

                    DataForFastTrends dataForFastTrends = new DataForFastTrends(dtFastTrends, ds);
                    list.Add(dataForFastTrends);
                    continue;
                }

                // A block that failed the test is reported as the wrong type when the high byte is
                // not 85, and as missed otherwise; an empty word list throws on blockWords[0], and the
                // catch ignores it.
                try
                {
                    string err = "";
                    if (blockWords[0] >> 8 != 85)
                    {
                        err = string.Format(FileImageStrings.BlockIsNotRequiredOfType, caption, i);
                        ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Error, err);
                        el.Add(e);
                    }
                    else
                    {
                        err = string.Format(FileImageStrings.ErrorInBlock_BlockMissed, caption, i);
                        ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Warning, err);
                        el.Add(e);
                    }
                }
                catch (Exception)
                {
                }
            }

            return list;
        }

        /// <summary>
        /// Builds the energy-meter DataSet from the first block after LastBlokPosition whose first
        /// word is 43520. Header words 1 to 3 give the factors, and the 13-word records that follow
        /// become rows of the chart table (type 1) or the SumCounter table (type 0); records of
        /// other types are dropped.
        /// </summary>
        private DataSet CreateCountersWindow(Beus b, List<string> bloks, ErrorList el)
        {
            string caption = FileImageStrings.ElectricityMeter;
            DataSet dataSet = new DataSet(caption);
            int pos = b.LastBlokPosition + 1;
            int _spos = -1;
            List<ushort> us = null;
            if (bloks.Count > pos)
            {
                for (int i = pos; i < bloks.Count; i++)
                {
                    us = ConvertData(caption + ". ", i, bloks, ref el);
                    // The search stops at the first match; us then holds that block's words for
                    // CreateCounterRows.
                    if (us.Count != 0 && us[0] == 43520)
                    {
                        _spos = i;
                        break;
                    }
                }
            }

            if (_spos != -1)
            {
                if (us.Count != 0 && us[0] == 43520 && us.Count > 5)
                {
                    DataTable dtChart = new DataTable();
                    dtChart.TableName = string.Format(FileImageStrings.SectionChart_Format, _spos);
                    dtChart.Columns.Add("№", typeof(int));
                    dtChart.Columns.Add(FileImageStrings.ColumnName_DateTime, typeof(DateTime));
                    dtChart.Columns.Add("А+, кВт*час", typeof(double));
                    dtChart.Columns.Add("A-, кВт*час", typeof(double));
                    dtChart.Columns.Add("R+, кВАр*час", typeof(double));
                    dtChart.Columns.Add("R-, кВАр*час", typeof(double));
                    dtChart.Columns.Add("TYPE", typeof(int));
                    dataSet.Tables.Add(dtChart);

                    DataTable dtAll = new DataTable("SumCounter");
                    dtAll.Columns.Add("№", typeof(int));
                    dtAll.Columns.Add(FileImageStrings.ColumnName_DateTime, typeof(DateTime));
                    dtAll.Columns.Add("А+, кВт*час", typeof(double));
                    dtAll.Columns.Add("A-, кВт*час", typeof(double));
                    dtAll.Columns.Add("R+, кВАр*час", typeof(double));
                    dtAll.Columns.Add("R-, кВАр*час", typeof(double));
                    dtAll.Columns.Add("TYPE", typeof(int));
                    dataSet.Tables.Add(dtAll);

                    // The capacity argument only sizes each row list.
                    List<List<object>> listRows = CreateCounterRows((byte)(dtChart.Columns.Count + 1));
                    foreach (List<object> valRow in listRows)
                    {
                        int type = (int)valRow.Last<object>();
                        switch (type)
                        {
                            case 1:
                            {
                                DataRow dr = dtChart.NewRow();

                                dr[0] = valRow[0];
                                dr[1] = (DateTime)valRow[1];
                                dr[2] = valRow[2];
                                dr[3] = valRow[3];
                                dr[4] = valRow[4];
                                dr[5] = valRow[5];
                                dr[6] = valRow[6];
                                dtChart.Rows.Add(dr);
                                break;
                            }
                            case 0:
                            {
                                DataRow dr = dtAll.NewRow();

                                // Rows of the sum table always get 1 as their number.
                                dr[0] = 1;
                                dr[1] = (DateTime)valRow[1];
                                dr[2] = valRow[2];
                                dr[3] = valRow[3];
                                dr[4] = valRow[4];
                                dr[5] = valRow[5];
                                dr[6] = valRow[6];
                                dtAll.Rows.Add(dr);
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                string err = "";
                if (us != null && us[0] != 43520)
                {
                    err = string.Format(FileImageStrings.BlockIsNotRequiredOfType, caption, _spos);
                    el.Add(new ErrorDescription(ErrorDescription.ErrorType.Error, err));
                }
                else
                {
                    err = string.Format(FileImageStrings.ErrorInBlock_BlockMissed, caption, _spos);
                    el.Add(new ErrorDescription(ErrorDescription.ErrorType.Warning, err));
                }
            }

            return dataSet;

            // Decodes the counter records. Words 1, 2 and 3 of the block are Kt, Kn and A, with A
            // replaced by then_cpch when a correction entry matches both b.cpch_type_hex and word
            // 3. Records start at word 4 and take 13 words each; leftover words are ignored, so 4
            // + 2 × 13 + 5 words give 2 records.
            List<List<object>> CreateCounterRows(byte dtDayCounterRowsCount)
            {
                if (us.Count < 4)
                {
                    return new List<List<object>>(0);
                }

                CorrectingIncorrectValues correcting = null;
                foreach (CorrectingIncorrectValues item in b.correctingIncorrectValues)
                {
                    if (ImageTools.IsHexValueEqual(b.cpch_type_hex, item.if_cpch_Type) && ImageTools.IsHexValueEqual(item.if_cpch, us[3]))
                    {
                        correcting = item;
                        break;
                    }
                }

                double A = correcting != null ? correcting.then_cpch : us[3];
                double Kt = us[1];
                double Kn = us[2];
                double factor = Kn * Kt;
                double denominator = 2.0 * A;
                double divideKt = correcting?.divide_Kt ?? 0.0;
                int blocksCount = (us.Count - 4) / 13;

                List<List<object>> results = new List<List<object>>(blocksCount);
                ConcurrentBag<ErrorDescription> errors = new ConcurrentBag<ErrorDescription>();
                for (int k = 0; k < blocksCount; k++)
                {
                    results.Add(null);
                }

                Parallel.For(0, blocksCount, blockIndex =>
                {
                    int start = 4 + blockIndex * 13;
                    int recordType = us[start];
                    DateTime date;
                    try
                    {
                        ushort[] block = new ushort[13];
                        for (int k = 0; k < 13; k++)
                        {
                            block[k] = us[start + k];
                        }
                        date = DateTimeFastTrends(new List<ushort>(block));
                    }
                    catch (Exception)
                    {
                        errors.Add(new ErrorDescription(ErrorDescription.ErrorType.Warning,
                            string.Format(FileImageStrings.ConversionErrorOfDateTimeInImageFileBlock_Format, caption, pos)));
                        return;
                    }

                    List<object> row = new List<object>(dtDayCounterRowsCount) { (uint)(blockIndex + 1), date };
                    for (int k = 0; k < 4; k++)
                    {
                        int index = start + 5 + k * 2;
                        double value = (us[index] << 16 | us[index + 1]) * factor / denominator;
                        if (divideKt != 0.0)
                        {
                            value /= divideKt;
                        }
                        row.Add(value);
                    }
                    row.Add(recordType);
                    results[blockIndex] = row;
                });

                foreach (ErrorDescription error in errors)
                {
                    el.Add(error);
                }

                results.RemoveAll(r => r == null);
                return results;
            }
        }

        private static void AddRecordError(string error, List<ushort> stingList, ref ErrorList el)
        {
            el.Add(new ErrorDescription(ErrorDescription.ErrorType.Warning, error) { Tag = new List<ushort>(stingList) });
        }

        private static void AddRowError(string error, List<ushort> stingList, ref ErrorList el)
        {
            el.Add(new ErrorDescription(ErrorDescription.ErrorType.Warning, error) { Tag = new List<ushort>(stingList) });
        }

        private static void AddRowGraph(ref List<object> addRow, VValueJ vValue, ref byte offset)
        {
            string stringValue = vValue.Value.ToString();
            if (stringValue.Contains(" / "))
            {
                string[] parts = stringValue.Split('/');
                addRow.Add(vValue);
                addRow.Add(new VValueJ(parts[0].Trim(), typeof(string)) { IsValueGraph = 1 });
                addRow.Add(new VValueJ(parts[1].Trim(), typeof(string)) { IsValueGraph = 1 });
                offset = 2;
            }
            else
            {
                addRow.Add(vValue);
            }
        }
    }
}
