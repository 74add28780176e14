/*
 * Turns the text blocks of a sample file into DataSets, DataViews and lists for display, guided by
 * the block layout and enums held in a Beus object. ConvertData turns each block string into
 * ushort words. Journal and launch blocks are then cut into fixed-length records: a marker, a date
 * head, a body that starts with a key word and, for block type 3, a checksum word. Each record is
 * checked with TestCRC, dated with ReadHead and decoded by the ReadBody methods on top of
 * ImageTools.ConvertFormat and Beus.FindEnum. Most problems are appended to the shared ErrorList
 * rather than thrown, and the bad record or block is skipped. Loading settings writes ZoomKf into
 * b.FastTrends, which CreateFastTrandsWindow multiplies into trend scale, so settings must be
 * processed first for that scaling to apply.
 */
using brasavel.CustomStandartClasses;
using Parser;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using brasavel.LocalizationStringsResources;
using brasavel.Properties;

namespace image
{
    /// <summary>
    /// Класс реализации чтения тестового образца.
    /// </summary>
    /// <Верия>2.0</Верия>
    public class StandartImage
    {
        #region Типы блоков файла тестового образца

        /// <summary>
        /// Типы блоков файла тестового образца.
        /// </summary>
        /// <Верия>2.0</Верия>
        public enum BlockTypes
        {
            /// <summary>
            /// Блок уставок пульта управления и регуляторов реактивной мощности.
            /// </summary>
            /// <Верия>2.0</Верия>
            Settings = 0,

            /// <summary>
            /// Блок уставок терминала и панели оператора.
            /// </summary>
            /// <Верия>2.0</Верия>
            ChSettings = 1,

            /// <summary>
            /// Блок измерений терминала и панели оператора.
            /// </summary>
            /// <Верия>2.0</Верия>
            Measures = 2,

            /// <summary>
            /// Блок системных сообщений терминала и панели оператора.
            /// </summary>
            /// <Верия>2.0</Верия>
            SysMessages = 3,

            /// <summary>
            /// Блок состояний терминала и панели оператора.
            /// </summary>
            /// <Верия>2.0</Верия>
            States = 4,

            /// <summary>
            /// Блок переходных процессов.
            /// </summary>
            /// <Верия>2.0</Верия>
            Transient = 5,

            /// <summary>
            /// Блок журнала.
            /// </summary>
            /// <Верия>2.0</Верия>
            Mixed = 6,
            /// <summary>
            /// Блок массива осциллографических замеров.
            /// </summary>
            /// <Верия>2.0</Верия>
            FastTrends = 7,

            /// <summary>
            /// Блок значения счетчиков.
            /// </summary>
            /// <Верия>2.0</Верия>
            Counters = 8
        }
        #endregion

        #region Public members

        // Максимальное количество строк журнала исходящей информации на отображение 
        private static int maxCountMixedJournalRow = 200000;
        /// <summary>
        /// Static, so one cap is shared by every Beus parsed in the process. LoadMixedDataViewsAV
        /// (when no part is selected) and CreateMixedWindowAV use it to drop the leading records of
        /// a journal block that holds more records than this. With the default 200000 and a block
        /// of 200010 records, the first 10 records are dropped and a Critical entry reports 10.
        /// </summary>
        public static int MaxCountMixedJournalRow
        {
            get { return maxCountMixedJournalRow; }
            set { maxCountMixedJournalRow = value; }
        }


        // В журнале исходящей информации отображать ли строки с ошибкой DateTime
        private static bool isShowDateTimeErrorsJournalRows = false; 
        /// <summary>
        /// В журнале исходящей информации отображать ли строки с ошибкой DateTime.
        /// </summary>
        /// <date>25.6.2013</date>
        /// <version>2.1</version>
        public static bool IsShowDateTimeErrorsJournalRows
        {
            // Read only by ReadHead for head type 4, where it is handed to
            // ImageHead.GetFullDataTime as its last argument. Head type 1 passes false, and types
            // 2, 3 and 5 build the DateTime directly, so the flag has no effect on them.
            get { return isShowDateTimeErrorsJournalRows; }
            set { isShowDateTimeErrorsJournalRows = value; }
        }




        /// <summary>
        /// Gates ReadIxnomexDebugInfo. While false, that method returns an empty string, so journal
        /// message texts get no channel and hex suffix. The field is static, so the setting applies
        /// to every parse in the process until it is changed.
        /// </summary>
        private static bool _isDebugMode = false;
        /// <summary>
        /// Обрабатывать и выводить ли доп. сигналы отладки терминала.
        /// </summary>
        /// <date>18.01.2013</date>
        /// <version>2.1</version>
        public static bool IsDebugMode
        {
            get
            {
                return _isDebugMode;
            }
            set
            {
                _isDebugMode = value;
            }
        }

        /// <summary>
        /// When true, LoadSettingsDataViewsAV reads a semicolon-separated position;text file next
        /// to the Beus file and adds an extra column to each group table. That method resets this
        /// static field to false when the file is missing, so later loads also skip the column
        /// until the flag is set again.
        /// </summary>
        private static bool _isSynetiaSettings = false;
        public static bool IsSynetiaSettings
        {
            get { return _isSynetiaSettings; }
            set { _isSynetiaSettings = value; }
        }


        /// <summary>
        /// Проверка СКС (сумма по модулю 65536) полученной записи.
        /// </summary>
        /// <returns>Признак успешности проверки.</returns>
        /// <param name="type">Тип записи.</param>
        /// <param name="data">Запись.</param>
        /// <date>03.01.2013</date>
        /// <version>2.0</version>
        public static bool TestCRC(int type, List<ushort> data)
        {
            // A type whose CRC length from ImageTools.LengthType is 0 has no checksum word, and
            // its records always pass. Otherwise the last word of the record is compared with
            // ImageTools.CRC16 computed on the list with arguments 0 and Count-1. An empty list
            // throws on the index. The journal and launch readers pass 3 for type-3 blocks and 0
            // for every other block type.
            if (ImageTools.LengthType(type, ImageTools.LenType.CRC) != 0)
            {
                return (ImageTools.CRC16(data, 0, data.Count - 1) == data[data.Count - 1]);
            }
            return true;
        }

        /// <summary>
        /// Извлечение маркера записи.
        /// </summary>
        /// <param name="type">Тип записи.</param>
        /// <param name="data">Запись.</param>
        /// <returns>Маркер записи или 0, если у типа записи нет маркера.</returns>
        public static ushort ReadMarker(int type, List<ushort> data)
        {
            // When the type has a marker, the marker is the first word of the record. Types with
            // marker length 0 yield 0, which cannot be told apart from a real marker value of 0.
            if (ImageTools.LengthType(type, ImageTools.LenType.MARKER) != 0)
            {
                return data[0];
            }
            return 0;
        }


        /// <summary>
        /// Maps the source index found in word 3 of a journal body to the channel label that
        /// ReadIxnomexDebugInfo prints. An index outside 0 to 4 produces no text at all, not even
        /// the hex words.
        /// </summary>
        private static Dictionary<int, string> _dicIxnomexDebug = new Dictionary<int, string>()
        {
            {0,"RS485.1"},
            {1,"RS485.2"},
            {2,"Модем1"},
            {3,"Модем2"},
            {4,"Ethernet"}
        };

        /// <summary>
        /// Чтение служебных событий эталона отладки (обрабатывать и выводить такие сигналы в pr_*.txt файлах).
        /// </summary>
        /// <param name="data">Запись.</param>
        /// <returns>Строка отладочной информации или пустая строка.</returns>
        /// <date>11.02.2013</date>
        /// <version>2.1</version>
        public static string ReadIxnomexDebugInfo(List<ushort> data)
        {
            // With debug on and a known source, the result is a leading space, the label, and
            // words 4 to 9 as uppercase hex, each followed by 'h'. Format X2 only sets a minimum
            // of two digits, so 0x1A prints 1A and 0x1234 prints 1234. The body needs at least 4
            // words for the source lookup and 10 words for the hex part, or indexing throws
            // ArgumentOutOfRangeException.
            if (_isDebugMode)
            {
                StringBuilder sb = new StringBuilder();
                int i_source = data[3];
                if (_dicIxnomexDebug.ContainsKey(i_source))
                {
                    sb.Append(" ").Append(_dicIxnomexDebug[i_source]).Append(" ");
                    sb.Append(data[4].ToString("X2")).Append("h ");
                    sb.Append(data[5].ToString("X2")).Append("h ");
                    sb.Append(data[6].ToString("X2")).Append("h ");
                    sb.Append(data[7].ToString("X2")).Append("h ");
                    sb.Append(data[8].ToString("X2")).Append("h ");
                    sb.Append(data[9].ToString("X2")).Append("h");
                }
                return sb.ToString();
            }
            else
            {
                return "";
            }
        }


        /// <summary>
        /// Извлечение заголовка записи (дата/время).
        /// </summary>
        /// <returns>Заголовок записи (дата/время).</returns>
        /// <param name="type">Тип записи.</param>
        /// <param name="data">Запись.</param>
        /// <date>03.01.2013</date>
        /// <version>2.0</version>
        public static DateTime ReadHead(int type, List<ushort> data)
        {
            // The head layout is chosen by block type. Type 0 and any unknown type give
            // default(DateTime), so a record without a head shows the minimum date rather than
            // failing.
            switch (type)
            {
                case 0: return new DateTime();
                case 1:
                    DateTime dt;
                    try
                    {
                        // месяц и день
                        int day = 0;
                        // Word 0 packs month*100+day and word 1 packs hour*100+minute, so 1225
                        // gives month 12 and day 25, and 1430 gives 14:30. Year 1 and second 0 are
                        // passed, so this layout carries no year.
                        int month = Math.DivRem(data[0], 100, out day);
                        // часы и минуты
                        int minute = 0;
                        int hour = Math.DivRem(data[1], 100, out minute);
                        dt = ImageHead.GetFullDataTime(1, month, day, hour, minute, 0, false);
                    }
                    catch (Exception e)
                    {
                        // Any failure, including a head range that is too short or an invalid date
                        // part, is rewrapped as ImageExeption with the original as inner
                        // exception. The journal and launch loaders catch it, log a date
                        // conversion error with the record's words and skip the record.
                        throw new ImageExeption(FileImageStrings.ConversionErrorOfRecord_Format, e);
                    }
                    return dt;
                case 2:
                    try
                    {
                        // месяц и день
                        int day = 0;
                        int month = Math.DivRem(data[0], 100, out day);
                        // часы и минуты
                        int minute = 0;
                        int hour = Math.DivRem(data[1], 100, out minute);
                        // год и секунды
                        int sec = 0;
                        // Word 2 packs year offset*100+second, so 1207 gives year 2000+12 and
                        // second 7. Unlike type 1, the DateTime constructor is called directly, so
                        // a month of 13 or a day of 0 throws and is rewrapped below.
                        int year = Math.DivRem(data[2], 100, out sec);
                        dt = new DateTime(2000 + year, month, day, hour, minute, sec);
                    }
                    catch (Exception e)
                    {
                        throw new ImageExeption(FileImageStrings.ConversionErrorOfRecord_Format, e);
                    }
                    return dt;
                // Type 3 shares the three-word decimal layout of type 2. Its extra checksum word
                // belongs to the record, not the head, and is handled by the callers.
                case 3: return ReadHead(2, data);
                case 4:
                    try
                    {
                        // Binary layout: word 0 is the year offset from 2000, and word 1 holds the
                        // month in its high byte and the day in its low byte. Word 2 holds only
                        // the hour, in its low byte, and word 3 holds the minute high and the
                        // second low. For example, word 1 = 0x0305 gives month 3 and day 5, and
                        // word 3 = 0x1E0A gives minute 30 and second 10.
                        int year = 2000 + data[0];
                        int mesyac = (data[1] >> 8);
                        int den = data[1] & 255;
                        int chas = data[2] & 255;
                        int min = (data[3] >> 8);
                        int sec = data[3] & 255;
                        dt = ImageHead.GetFullDataTime(year, mesyac, den, chas, min, sec, isShowDateTimeErrorsJournalRows);
                    }
                    catch (Exception e)
                    {
                        throw new ImageExeption(FileImageStrings.ConversionErrorOfRecord_Format, e);
                    }
                    return dt;
                case 5:
                    // Type 5 decodes the first three words like type 2 and then adds word 3 as
                    // milliseconds, so its head range must hold four words. A value of 1500 adds
                    // one and a half seconds. Failures here are not rewrapped beyond what the type
                    // 2 call does.
                    dt = ReadHead(3, data);
                    dt = dt.AddMilliseconds(data[3]);
                    return dt;
                default: return new DateTime();
            }
        }

        /// <summary>
        /// Чтение записи изменения уставки.
        /// </summary>
        /// <param name="b">Параметры файла Beus.</param>
        /// <param name="data">Тело записи.</param>
        /// <param name="sc">Найденная уставка.</param>
        /// <returns>Имя уставки, размерность и два значения.</returns>
        public static List<VValueJ> ReadBodyChSettingsAV(Beus b, List<ushort> data, out ValueSetting sc)
        {
            // sc is cleared first so that callers see null whenever this method throws before a
            // setting is found.
            sc = null;
            List<VValueJ> result = new List<VValueJ>();
            // Word 0 is looked up in enum 0 to name the setting, and that entry's Position then
            // selects the ValueSetting giving format, enum and dimension. If either lookup misses,
            // a bare ImageExeption is thrown, which ReadBodyMixedAV turns into a journal reading
            // error for the record.
            ValueEnum index = b.FindEnum(0, data[0]);
            if (index == null)
            {
                throw new ImageExeption();
            }
            ValueSetting vs = b.Settings.ValueInPosition(index.Position);
            if (vs == null)
            {
                throw new ImageExeption();
            }
            sc = vs;
            VValueJ name = new VValueJ(index.Name, typeof(string));
            VValueJ dimension = new VValueJ(vs.Dimension, typeof(string));
            VValueJ firstValue;
            VValueJ secondValue;
            // These format IDs take two words per value, so the first value comes from words 1 and
            // 2 and the second from words 3 and 4. Every other format uses one word per value,
            // from words 1 and 2, with 0 as the second word.
            if (vs.FormatID == 17 || vs.FormatID == 18 || vs.FormatID == 29 || vs.FormatID == 30 || vs.FormatID == 31 ||
                vs.FormatID == 32 || vs.FormatID == 33 || vs.FormatID == 38)
            {
                firstValue = new VValueJ(ImageTools.ConvertFormat(b, vs.EnumID, vs.FormatID, data[1], data[2], new List<ushort>()));
                secondValue = new VValueJ(ImageTools.ConvertFormat(b, vs.EnumID, vs.FormatID, data[3], data[4], new List<ushort>()));
            }
            else
            {
                firstValue = new VValueJ(ImageTools.ConvertFormat(b, vs.EnumID, vs.FormatID, data[1], 0, new List<ushort>()));
                secondValue = new VValueJ(ImageTools.ConvertFormat(b, vs.EnumID, vs.FormatID, data[2], 0, new List<ushort>()));
            }
            // The order is fixed at name, dimension, first value and second value. ReadBodyMixedAV
            // passes indexes 0 to 3 straight into its format strings, so changing this order
            // changes the journal text.
            result.Add(name);
            result.Add(dimension);
            result.Add(firstValue);
            result.Add(secondValue);
            return result;
        }

        /// <summary>
        /// Чтение записи измерений.
        /// </summary>
        /// <param name="b">Параметры файла Beus.</param>
        /// <param name="m">Список параметров.</param>
        /// <param name="data">Тело записи.</param>
        /// <param name="el">Список ошибок.</param>
        /// <returns>Значения параметров.</returns>
        public static List<VValueJ> ReadBodyMeasures(Beus b, List<Parameter> m, List<ushort> data, ErrorList el)
        {
            // Produces one output value per parameter in m, in list order. A parameter whose
            // Position lies outside data is logged and skipped, so the result can be shorter than
            // m, and later values then shift left in the journal row.
            string caption = FileImageStrings.Measures;
            List<VValueJ> result = new List<VValueJ>();
            foreach (Parameter p in m)
            {
                ushort df = 0;
                VValueJ val;
                try
                {
                    // On an index failure, a copy of the whole record goes into the error's Tag so
                    // that the raw words can be shown with the message.
                    df = data[p.Position];
                }
                catch
                {
                    string err = String.Format(FileImageStrings.PositionNotFound, caption, p.Position);
                    ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Critical, err);
                    List<ushort> tag = new List<ushort>();
                    tag.AddRange(data);
                    e.Tag = tag;
                    el.Add(e);
                    continue;
                }
                try
                {
                    // The following word is passed as the second word for formats that need two.
                    // At the end of data, 0 is used instead, so the last parameter never reads
                    // past the list.
                    ushort s = 0;
                    if (p.Position + 1 < data.Count)
                    {
                        s = data[p.Position + 1];
                    }
                    val = new VValueJ(ImageTools.ConvertFormat(b, p.EnumID, p.Format, df, s, new List<ushort>()));
                }
                catch (ImageExeption ex)
                {
                    // A conversion failure still contributes a placeholder string cell, unlike a
                    // missing position. This keeps the column alignment for the parameters that
                    // follow.
                    val = new VValueJ(FileImageStrings.Error, typeof(string));
                    result.Add(val);
                    string err = String.Format(FileImageStrings.ConversionErrorOfRecordBodyInPosition_Format_1, caption, df.ToString() + "(Enum:" + p.EnumID.ToString() + ")", ex.Message);
                    ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Critical, err);
                    List<ushort> tag = new List<ushort>();
                    tag.AddRange(data);
                    e.Tag = tag;
                    el.Add(e);
                    continue;
                }
                // Format 11 values are enum codes and take the color of the matching enum entry,
                // if one exists. Trend parameters are flagged for plotting only when their text
                // parses as a float, so 12.5 gets IsValueGraph 1 while a word such as a state name
                // gets 0.
                if (p.Format == 11)
                {
                    ValueEnum ve = b.FindEnum(p.EnumID, df);
                    if (ve != null)
                    {
                        val.ColorArgb = ve.Color.ToArgb();
                    }
                }
                else if (p.Trend)
                {
                    float f = 0f;
                    val.IsValueGraph = Convert.ToByte(float.TryParse(val.ToString(), out f));
                }
                result.Add(val);
            }
            return result;
        }

        /// <summary>
        /// Чтение тела записи журнала.
        /// </summary>
        /// <param name="b">Параметры файла Beus.</param>
        /// <param name="m">Блок журнала.</param>
        /// <param name="data">Тело записи (первое слово - ключ записи).</param>
        /// <param name="el">Список ошибок.</param>
        /// <returns>Значения ячеек строки журнала.</returns>
        public static List<VValueJ> ReadBodyMixedAV(Beus b, Mixed m, List<ushort> data, ErrorList el)
        {
            // Builds the cell list for one journal record. Word 0 is parsed into a Key, whose IDR
            // selects the record kind and whose Code selects an enum entry, and the remaining
            // words form the body passed to the readers.
            string caption = FileImageStrings.Journal;
            List<VValueJ> result = new List<VValueJ>();
            Key key = new Key();
            key.Parser(data[0]);
            // data must hold at least the key word; GetRange with a count of -1 on an empty list
            // throws.
            List<ushort> body = data.GetRange(1, data.Count - 1);
            ValueSetting setting = null;
            List<VValueJ> settingValues = null;
            ValueEnum settingEnum = null;
            // For message kinds the result is one text value, repeated until the list has
            // Parametrs.Count+1 entries, so LoadJournalDataRow sees exactly one data set.
            // FirstSpan 3 and LastSpan Count-1 record the column range over which the text is
            // meant to span.
            switch (key.IDR)
            {
                // Measurement records yield one value per parameter, each tagged with record kind
                // 1. No filling to Count+1 happens here, so LoadJournalDataRow takes its
                // single-row branch.
                case 1:
                    result = ReadBodyMeasures(b, m.Parametrs, body, el);
                    for (int i = 0; i < result.Count; i++)
                    {
                        result[i].IDR_Record = 1;
                    }
                    break;
                case 2:
                    {
                        // If either lookup fails, settingEnum stays null, the error is logged with
                        // the body words, and the case adds nothing. The record then produces an
                        // empty list, which the loaders skip without writing a row.
                        try
                        {
                            settingValues = ReadBodyChSettingsAV(b, body, out setting);
                            // The setting's Index is looked up again in enum 0 only to get the
                            // color for the row.
                            settingEnum = b.FindEnum(0, setting.Index);
                        }
                        catch (ImageExeption)
                        {
                            string err = String.Format(FileImageStrings.ErrorOfReading_Format, caption);
                            ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Critical, err);
                            List<ushort> tag = new List<ushort>();
                            tag.AddRange(body);
                            e.Tag = tag;
                            el.Add(e);
                        }
                        if (settingEnum != null)
                        {
                            // settingValues holds name, dimension, first value and second value in
                            // that order. These fill the four placeholders of the remote-change
                            // format string, and the debug suffix is appended when debug mode is
                            // on.
                            string text = String.Format(FileImageStrings.SettingChangeRemote_Format, settingValues[0].ToString(), settingValues[1].ToString(), settingValues[2].ToString(), settingValues[3].ToString());
                            VValueJ vv = new VValueJ(text + ReadIxnomexDebugInfo(body), typeof(string));
                            vv.ColorArgb = settingEnum.Color.ToArgb();
                            vv.FirstSpan = 3;
                            vv.LastSpan = (byte)(m.Parametrs.Count - 1);
                            vv.IDR_Record = 2;
                            result.Add(vv);
                            // The list is topped up to Count+1 entries. With 5 parameters, that
                            // gives 6 entries carrying the same text, color and span values.
                            while (result.Count <= m.Parametrs.Count)
                            {
                                result.Add(vv);
                            }
                        }
                    }
                    break;
                case 3:
                    {
                        try
                        {
                            // Same handling as kind 2, but with the user-change format string and
                            // record kind 3.
                            settingValues = ReadBodyChSettingsAV(b, body, out setting);
                            settingEnum = b.FindEnum(0, setting.Index);
                        }
                        catch (ImageExeption)
                        {
                            string err = String.Format(FileImageStrings.ErrorOfReading_Format, caption);
                            ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Critical, err);
                            List<ushort> tag = new List<ushort>();
                            tag.AddRange(body);
                            e.Tag = tag;
                            el.Add(e);
                        }
                        if (settingEnum != null)
                        {
                            string text = String.Format(FileImageStrings.SettingChangeUser_Format, settingValues[0].ToString(), settingValues[1].ToString(), settingValues[2].ToString(), settingValues[3].ToString());
                            VValueJ vv = new VValueJ(text + ReadIxnomexDebugInfo(body), typeof(string));
                            vv.ColorArgb = settingEnum.Color.ToArgb();
                            vv.FirstSpan = 3;
                            vv.LastSpan = (byte)(m.Parametrs.Count - 1);
                            vv.IDR_Record = 3;
                            result.Add(vv);
                            while (result.Count <= m.Parametrs.Count)
                            {
                                result.Add(vv);
                            }
                        }
                    }
                    break;
                case 4:
                    {
                        // System messages take their text from the message enum entry selected by
                        // the key code. Codes 236 to 254 then append readings taken from fixed
                        // body positions.
                        ValueEnum messageEnum = b.FindEnum(m.MessageEnumID, key.Code);
                        if (messageEnum != null)
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.Append(String.Format("{0:s}", messageEnum.Name));
                            if (key.Code >= 236 && key.Code < 255)
                            {
                                if (key.Code >= 236 && key.Code <= 239)
                                {
                                    // Codes 236 to 239 append word 7 followed by the cubic-meter
                                    // unit.
                                    sb.Append(" ").Append(body[7]).Append(" ").Append(FileImageStrings.CubicMeter);
                                }
                                if (key.Code >= 240 && key.Code <= 244)
                                {
                                    // Codes 240 to 244 append three phase currents from words 3 to
                                    // 5 in tenths, so a word of 125 is shown as 12.5 with the
                                    // ampere unit.
                                    sb.Append(". ").Append(" Ia = ").Append(body[3] / 10f).Append(FileImageStrings.Ampere);
                                    sb.Append(". ").Append(" Ib = ").Append(body[4] / 10f).Append(FileImageStrings.Ampere);
                                    sb.Append(". ").Append(" Ic = ").Append(body[5] / 10f).Append(FileImageStrings.Ampere);
                                }
                                if (key.Code >= 245 && key.Code <= 249)
                                {
                                    // Codes 245 to 249 append the three line voltages from words 0
                                    // to 2, unscaled, with the volt unit.
                                    sb.Append(". ").Append(" Uab = ").Append(body[0]).Append(FileImageStrings.Volt);
                                    sb.Append(". ").Append(" Ubc = ").Append(body[1]).Append(FileImageStrings.Volt);
                                    sb.Append(". ").Append(" Uca = ").Append(body[2]).Append(FileImageStrings.Volt);
                                }
                                if (key.Code >= 250 && key.Code <= 254)
                                {
                                    // Codes 250 to 254 append word 6 with the short seconds unit.
                                    sb.Append(" ").Append(body[6]).Append(FileImageStrings.SecondShort);
                                }
                            }
                            // Only messages at these three enum positions get the debug suffix,
                            // and only while debug mode is on.
                            if (messageEnum.Position == 93 || messageEnum.Position == 94 || messageEnum.Position == 105)
                            {
                                sb.Append(ReadIxnomexDebugInfo(body));
                            }
                            VValueJ vv = new VValueJ(sb.ToString(), typeof(string));
                            vv.ColorArgb = messageEnum.Color.ToArgb();
                            vv.FirstSpan = 3;
                            vv.LastSpan = (byte)(m.Parametrs.Count - 1);
                            vv.IDR_Record = 4;
                            result.Add(vv);
                            while (result.Count <= m.Parametrs.Count)
                            {
                                result.Add(vv);
                            }
                        }
                        else
                        {
                            // The error reports body word 0, which is the first word after the
                            // key, not the key code used in the lookup.
                            string err = String.Format(FileImageStrings.EnumOrPositionNotFound_Format, caption, m.MessageEnumID, body[0]);
                            ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Critical, err);
                            List<ushort> tag = new List<ushort>();
                            tag.AddRange(body);
                            e.Tag = tag;
                            el.Add(e);
                        }
                    }
                    break;
                case 5:
                    {
                        // Start events take their text from the on-enum with the START prefix. The
                        // loaders later search for that prefix to copy the row into the
                        // starts/stops table.
                        ValueEnum onEnum = b.FindEnum(m.OnEnumID, key.Code);
                        if (onEnum != null)
                        {
                            string text = String.Format(FileImageStrings.START + ":{0:s}", onEnum.Name);
                            VValueJ vv = new VValueJ(text + ReadIxnomexDebugInfo(body), typeof(string));
                            vv.ColorArgb = onEnum.Color.ToArgb();
                            vv.FirstSpan = 3;
                            vv.LastSpan = (byte)(m.Parametrs.Count - 1);
                            vv.IDR_Record = 5;
                            result.Add(vv);
                            while (result.Count <= m.Parametrs.Count)
                            {
                                result.Add(vv);
                            }
                        }
                        else
                        {
                            string err = String.Format(FileImageStrings.EnumOrPositionNotFound_Format, caption, m.OnEnumID, body[0]);
                            ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Critical, err);
                            List<ushort> tag = new List<ushort>();
                            tag.AddRange(body);
                            e.Tag = tag;
                            el.Add(e);
                        }
                    }
                    break;
                case 6:
                    {
                        // Stop records carry measurements too. The values from ReadBodyMeasures
                        // come first, and the stop text is then repeated up to 2*Count+1 entries,
                        // which LoadJournalDataRow reads as two data sets and writes as two
                        // journal rows. If the off-enum entry is missing, the measures are
                        // discarded, but any errors they logged remain in el.
                        ValueEnum offEnum = b.FindEnum(m.OffEnumID, key.Code);
                        List<VValueJ> measures = ReadBodyMeasures(b, m.Parametrs, body, el);
                        if (offEnum != null)
                        {
                            result.AddRange(measures);
                            string text = String.Format(FileImageStrings.STOP + ":{0:s}", offEnum.Name);
                            VValueJ vv = new VValueJ(text + ReadIxnomexDebugInfo(body), typeof(string));
                            vv.ColorArgb = offEnum.Color.ToArgb();
                            vv.FirstSpan = 3;
                            vv.LastSpan = (byte)(m.Parametrs.Count - 1);
                            vv.IDR_Record = 6;
                            result.Add(vv);
                            while (result.Count <= m.Parametrs.Count * 2)
                            {
                                result.Add(vv);
                            }
                        }
                        else
                        {
                            string err = String.Format(FileImageStrings.EnumOrPositionNotFound_Format, caption, m.OffEnumID, body[0]);
                            ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Critical, err);
                            List<ushort> tag = new List<ushort>();
                            tag.AddRange(body);
                            e.Tag = tag;
                            el.Add(e);
                        }
                    }
                    break;
                case 7:
                    {
                        // Kind 7 also uses the off-enum, but with a fixed literal prefix, no debug
                        // suffix and no measurements.
                        ValueEnum offEnum = b.FindEnum(m.OffEnumID, key.Code);
                        if (offEnum != null)
                        {
                            string text = String.Format("НЕ ВКЛ:{0:s}", offEnum.Name);
                            VValueJ vv = new VValueJ(text, typeof(string));
                            vv.ColorArgb = offEnum.Color.ToArgb();
                            vv.FirstSpan = 3;
                            vv.LastSpan = (byte)(m.Parametrs.Count - 1);
                            vv.IDR_Record = 7;
                            result.Add(vv);
                            while (result.Count <= m.Parametrs.Count)
                            {
                                result.Add(vv);
                            }
                        }
                        else
                        {
                            string err = String.Format(FileImageStrings.EnumOrPositionNotFound_Format, caption, m.OffEnumID, body[0]);
                            ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Critical, err);
                            List<ushort> tag = new List<ushort>();
                            tag.AddRange(body);
                            e.Tag = tag;
                            el.Add(e);
                        }
                    }
                    break;
                case 8:
                    {
                        // Power-on and power-off records need no lookup and carry a fixed text and
                        // color. Color.FromArgb(int) on a six-digit value gives alpha 0, so the
                        // outer FromArgb(255, ...) makes the color opaque.
                        VValueJ vv = new VValueJ(FileImageStrings.PowerOn, typeof(string));
                        vv.ColorArgb = Color.FromArgb(255, Color.FromArgb(0xF000F0)).ToArgb();
                        vv.FirstSpan = 3;
                        vv.LastSpan = (byte)(m.Parametrs.Count - 1);
                        vv.IDR_Record = 8;
                        result.Add(vv);
                        while (result.Count <= m.Parametrs.Count)
                        {
                            result.Add(vv);
                        }
                    }
                    break;
                case 9:
                    {
                        // Same as kind 8, with the power-off text, another fixed opaque color and
                        // record kind 9.
                        VValueJ vv = new VValueJ(FileImageStrings.PowerOff, typeof(string));
                        vv.ColorArgb = Color.FromArgb(255, Color.FromArgb(0xF00000)).ToArgb();
                        vv.FirstSpan = 3;
                        vv.LastSpan = (byte)(m.Parametrs.Count - 1);
                        vv.IDR_Record = 9;
                        result.Add(vv);
                        while (result.Count <= m.Parametrs.Count)
                        {
                            result.Add(vv);
                        }
                    }
                    break;
                case 10:
                    {
                        // Kinds 10 and 11 repeat the setting-change handling without the debug
                        // suffix, and both are tagged with record kind 2. Kind 10 uses the
                        // user-change format, and kind 11 uses the remote-change format.
                        try
                        {
                            settingValues = ReadBodyChSettingsAV(b, body, out setting);
                            settingEnum = b.FindEnum(0, setting.Index);
                        }
                        catch (ImageExeption)
                        {
                            string err = String.Format(FileImageStrings.ErrorOfReading_Format, caption);
                            ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Critical, err);
                            List<ushort> tag = new List<ushort>();
                            tag.AddRange(body);
                            e.Tag = tag;
                            el.Add(e);
                        }
                        if (settingEnum != null)
                        {
                            string text = String.Format(FileImageStrings.SettingChangeUser_Format, settingValues[0].ToString(), settingValues[1].ToString(), settingValues[2].ToString(), settingValues[3].ToString());
                            VValueJ vv = new VValueJ(text, typeof(string));
                            vv.ColorArgb = settingEnum.Color.ToArgb();
                            vv.FirstSpan = 3;
                            vv.LastSpan = (byte)(m.Parametrs.Count - 1);
                            vv.IDR_Record = 2;
                            result.Add(vv);
                            while (result.Count <= m.Parametrs.Count)
                            {
                                result.Add(vv);
                            }
                        }
                    }
                    break;
                case 11:
                    {
                        try
                        {
                            settingValues = ReadBodyChSettingsAV(b, body, out setting);
                            settingEnum = b.FindEnum(0, setting.Index);
                        }
                        catch (ImageExeption)
                        {
                            string err = String.Format(FileImageStrings.ErrorOfReading_Format, caption);
                            ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Critical, err);
                            List<ushort> tag = new List<ushort>();
                            tag.AddRange(body);
                            e.Tag = tag;
                            el.Add(e);
                        }
                        if (settingEnum != null)
                        {
                            string text = String.Format(FileImageStrings.SettingChangeRemote_Format, settingValues[0].ToString(), settingValues[1].ToString(), settingValues[2].ToString(), settingValues[3].ToString());
                            VValueJ vv = new VValueJ(text, typeof(string));
                            vv.ColorArgb = settingEnum.Color.ToArgb();
                            vv.FirstSpan = 3;
                            vv.LastSpan = (byte)(m.Parametrs.Count - 1);
                            vv.IDR_Record = 2;
                            result.Add(vv);
                            while (result.Count <= m.Parametrs.Count)
                            {
                                result.Add(vv);
                            }
                        }
                    }
                    break;
                // Kind 12 uses the controller format string and is tagged with record kind 3.
                case 12:
                    {
                        try
                        {
                            settingValues = ReadBodyChSettingsAV(b, body, out setting);
                            settingEnum = b.FindEnum(0, setting.Index);
                        }
                        catch (ImageExeption)
                        {
                            string err = String.Format(FileImageStrings.ErrorOfReading_Format, caption);
                            ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Critical, err);
                            List<ushort> tag = new List<ushort>();
                            tag.AddRange(body);
                            e.Tag = tag;
                            el.Add(e);
                        }
                        if (settingEnum != null)
                        {
                            string text = String.Format(FileImageStrings.SettingChangeControllerSU_Format, settingValues[0].ToString(), settingValues[1].ToString(), settingValues[2].ToString(), settingValues[3].ToString());
                            VValueJ vv = new VValueJ(text, typeof(string));
                            vv.ColorArgb = settingEnum.Color.ToArgb();
                            vv.FirstSpan = 3;
                            vv.LastSpan = (byte)(m.Parametrs.Count - 1);
                            vv.IDR_Record = 3;
                            result.Add(vv);
                            while (result.Count <= m.Parametrs.Count)
                            {
                                result.Add(vv);
                            }
                        }
                    }
                    break;
                default:
                    // Unknown kinds fill Count+1 separately created placeholder cells. The row
                    // keeps the expected shape and stands out by its fixed color.
                    while (result.Count <= m.Parametrs.Count)
                    {
                        VValueJ vv = new VValueJ("!###!", typeof(string));
                        vv.ColorArgb = Color.FromArgb(255, Color.FromArgb(0xF00000)).ToArgb();
                        result.Add(vv);
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Чтение тела записи пусковых характеристик.
        /// </summary>
        /// <param name="b">Параметры файла Beus.</param>
        /// <param name="m">Блок пусков.</param>
        /// <param name="data">Тело записи (первое слово - ключ записи).</param>
        /// <param name="el">Список ошибок.</param>
        /// <returns>Значения параметров, если запись является измерением.</returns>
        public static List<VValueJ> ReadBodyLaunchesAV(Beus b, Launches m, List<ushort> data, ErrorList el)
        {
            // Only measurement records (IDR 1) yield values, and every other kind returns an empty
            // list. CreateLaunchesAV still turns such a record into a row holding just its number
            // and time.
            List<VValueJ> result = new List<VValueJ>();
            Key key = new Key();
            key.Parser(data[0]);
            List<ushort> body = data.GetRange(1, data.Count - 1);
            if (key.IDR == 1)
            {
                result = ReadBodyMeasures(b, m.Parametrs, body, el);
            }
            return result;
        }



        #endregion

        /// <summary>
        /// Получение строки с битами числа в виде цепочки "0101 " с резделением каждых 4-х битов пробелом
        /// </summary>
        /// <param name="number"></param>
        /// <param name="eraseLeftOffBits">Признак удаления левых младших битов</param>
        /// <returns></returns>
        /// <date>11.2.2013</date>
        /// <version>2.1</version>
        private static string IntToBin(long number, bool eraseLeftOffBits = true)
        {
            // Builds all 64 bits, most significant first, by prepending each bit. Trimming leading
            // zeros turns 5 into 101 and 0 into an empty string. A negative number has bit 63 set,
            // so nothing is trimmed.
            String result = String.Empty;
            for (Int32 i = 0; i < 64; i++)
            {
                result = ((number & (1L << i)) != 0 ? '1' : '0') + result;
            }
            return eraseLeftOffBits ? result.TrimStart(new char[] { '0' }) : result;
        }
        /// <summary>
        /// Получение цепочки "1|0|0|1|0|0|1|0|0|1|0|0|1| " для ushort числа с указанием разделителя бит, например | или пробел.
        /// </summary>
        /// <param name="number"></param>
        /// <param name="bitsSplitter"></param>
        /// <returns></returns>
        /// <date>11.2.2013</date>
        /// <version>2.1</version>
        public static String UshortToBin(UInt16 number, String bitsSplitter)
        {
            // Each bit is prepended together with the splitter, so the string starts with bit 15
            // and ends with the splitter after bit 0. For example, 5 with '|' gives thirteen '0|'
            // pairs followed by '1|0|1|'.
            String result = String.Empty;
            for (Int32 i = 0; i < 16; i++)
            {
                result = ((number & (1 << i)) != 0 ? '1' : '0') + bitsSplitter + result;
            }
            return result;
        }
        /// <summary>
        /// Получение массива битов ushort числа.
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static UInt16[] UshortToBin(UInt16 number)
        {
            // Index 0 holds the least significant bit, the opposite order to the string overload,
            // so 5 gives 1, 0, 1 followed by thirteen zeros.
            UInt16[] arr = new UInt16[16];
            for (Int32 i = 0; i < 16; i++)
            {
                arr[i] = (UInt16)((number >> i) & 1);
            }
            return arr;
        }
        /// <summary>
        /// Получение массива битов ushort числа.
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static byte[] UshortToBinBytes(UInt16 number)
        {
            // Same bit order as the UInt16 array overload, with each bit stored as a byte of 0 or
            // 1.
            byte[] arr = new byte[16];
            for (Int32 i = 0; i < 16; i++)
            {
                arr[i] = (byte)((number >> i) & 1);
            }
            return arr;
        }

        /// <summary>
        /// Найти максимум из трех VValueJ.
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <param name="v3"></param>
        /// <returns></returns>
        private static int FindMax(VValueJ v1, VValueJ v2, VValueJ v3)
        {
            // Returns the position 0, 1 or 2 of the largest value; ties go to the earliest
            // position because the checks run in order. If any value cannot be converted to
            // double, the exception is swallowed and 0 is returned. The result is also 0 when no
            // branch matches, for example when a value converts to NaN.
            try
            {
                if (Convert.ToDouble(v1.Value) >= Convert.ToDouble(v2.Value) && Convert.ToDouble(v1.Value) >= Convert.ToDouble(v3.Value))
                    return 0;
                if (Convert.ToDouble(v2.Value) >= Convert.ToDouble(v1.Value) && Convert.ToDouble(v2.Value) >= Convert.ToDouble(v3.Value))
                    return 1;
                if (Convert.ToDouble(v3.Value) >= Convert.ToDouble(v1.Value) && Convert.ToDouble(v3.Value) >= Convert.ToDouble(v2.Value))
                    return 2;
            }
            catch (Exception)
            {
            }

            return 0;
        }
        /// <summary>
        /// Найти минимум из трех VValueJ.
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <param name="v3"></param>
        /// <returns></returns>
        private static int FindMin(VValueJ v1, VValueJ v2, VValueJ v3)
        {
            // Mirror of FindMax using <=, so the earliest smallest position wins. Conversion
            // failures and NaN values give 0.
            try
            {
                if (Convert.ToDouble(v1.Value) <= Convert.ToDouble(v2.Value) && Convert.ToDouble(v1.Value) <= Convert.ToDouble(v3.Value))
                    return 0;
                if (Convert.ToDouble(v2.Value) <= Convert.ToDouble(v1.Value) && Convert.ToDouble(v2.Value) <= Convert.ToDouble(v3.Value))
                    return 1;
                if (Convert.ToDouble(v3.Value) <= Convert.ToDouble(v1.Value) && Convert.ToDouble(v3.Value) <= Convert.ToDouble(v2.Value))
                    return 2;
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// Binary to Decimal converter
        /// </summary>
        /// <param name="binaryNumber"></param>
        /// <returns></returns>
        /// <date>25.8.2012</date>
        /// <version>2.0</version>
        private static Int64 BinToInt(String binaryNumber)
        {
            // Null or empty input gives 0. Only the last 64 characters are used, read right to
            // left as bits 0 upward, so "101" gives 5. Any character other than '1' counts as a
            // zero bit rather than causing an error.
            if (String.IsNullOrEmpty(binaryNumber)) return 0;

            Int64 result = 0;
            Int32 length = binaryNumber.Length <= 64 ? binaryNumber.Length : 64;
            String tmp = binaryNumber.Substring(binaryNumber.Length - length, length);
            for (Int32 i = 0; i < length; i++)
            {
                if (tmp[length - i - 1] == '1')
                {
                    result |= 1L << i;
                }
            }
            return result;
        }

        /// <summary>
        /// Разбор блока файла образца заданного типа.
        /// </summary>
        /// <param name="tblock">Тип блока файла образца.</param>
        /// <param name="el">Список ошибок.</param>
        /// <param name="b">Параметры файла Beus.</param>
        /// <param name="bloks">Данные для образца.</param>
        /// <returns>Набор таблиц или null.</returns>
        /// <date>03.01.2013</date>
        /// <version>2.1</version>
        public static DataSet ParseImageFile(BlockTypes tblock, ref ErrorList el, Beus b,
            List<string> bloks)
        {
            // Only settings, journal and counter blocks are built here, and every other BlockTypes
            // value returns null. The chosen builder receives el and appends its errors there. The
            // settings builder can also return null when its description or block is missing.
            DataSet ds = null;
            switch (tblock)
            {
                case BlockTypes.Settings:
                    ds = CreateSettingsWindowAV(b, bloks, ref el);
                    break;
                case BlockTypes.Mixed:
                    ds = CreateMixedWindowAV(b, bloks, ref el);
                    break;
                case BlockTypes.Counters:
                    ds = CreateCountersWindow(b, bloks, ref el);
                    break;

                default: ds = null; break;
            }
            return ds;
        }

        /// <summary>
        /// Fetches the text block at the given index and converts it to words with
        /// ImageTools.str2ushorts, which receives the same caption and error list. A missing index
        /// is logged as Information and returns null. The settings and journal callers check for
        /// null, while the fast-trend and counter loops only pass indexes below bloks.Count.
        /// </summary>
        private static List<ushort> ConvertData(string caption, int index, List<string> bloks, ref ErrorList el)
        {
            string str = "";
            try
            {
                str = bloks[index];
            }
            catch
            {
                string err = String.Format(FileImageStrings.BlockWithPositionInImageFileNotFound_Format, caption, index);
                ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Information, err);
                el.Add(e);
                return null;
            }

            List<ushort> data = ImageTools.str2ushorts(str, caption, ref el);

            return data;
        }

        #region CreateSettingsWindowAV

        /// <summary>
        /// Создание окна отображения блока уставок пульта управления и регуляторов реактивной мощности.
        /// </summary>
        /// <param name="b">Параметры файла Beus.</param>
        /// <param name="bloks">Данные для образца.</param>
        /// <param name="el">Список ошибок.</param>
        /// <returns>Набор заполненных таблиц.</returns>
        /// <date>03.01.2013</date>
        /// <version>2.1</version>
        private static DataSet CreateSettingsWindowAV(Beus b, List<string> bloks, ref ErrorList el)
        {
            // Returns null when the Beus has no settings description or when the block is missing.
            // Otherwise each setting is placed both in the flat Parameters table and in a table
            // named after its group, which is created in the DataSet on first use.
            if (b.Settings == null || b.Settings.ValueSettings == null) return null;
            string caption = FileImageStrings.SettingsBlock;
            string settings = FileImageStrings.Parameters;
            DataTable dtTest = new DataTable(settings);
            dtTest.Columns.Add(FileImageStrings.ColumnName_CellAddress);
            dtTest.Columns.Add(FileImageStrings.ColumnName_Parameter, typeof(VValue));
            dtTest.Columns.Add(FileImageStrings.ColumnName_Value);
            dtTest.Columns.Add(FileImageStrings.ColumnName_Dimension);

            // The settings block is the string at the index held in the settings description's
            // Position. The caption with a trailing ". " prefixes any conversion error messages.
            List<ushort> data = ConvertData(caption + ". ", ((BlockXML)b.Settings).Position, bloks, ref el);
            if (data == null) return null;
            DataSet dsTable = new DataSet(caption);
            foreach (ValueSetting vs in b.Settings.ValueSettings)
            {
                ushort df = 0;
                try
                {
                    // A setting whose position lies beyond the end of the block is logged and left
                    // out of both tables.
                    df = data[vs.Position];
                }
                catch
                {
                    string err = String.Format(FileImageStrings.PositionInSettingsBlockNotFound_Format, caption, vs.Position);
                    ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Critical, err);
                    el.Add(e);
                    continue;
                }
                VValue val = null;
                try
                {
                    // These five positions, five words apart, hold values spread over five words,
                    // so the whole span is passed as the extra word list with 0 as the second
                    // word. With fewer than five words left, val stays null, and the check below
                    // logs Position+4, the last word needed. For example, position 760 is reported
                    // as 764.
                    if (vs.Position == 760 || vs.Position == 765 || vs.Position == 770 || vs.Position == 775 || vs.Position == 780) //дата и время импорт/экспорт
                    {
                        if ((vs.Position + 4) < data.Count)
                        {
                            List<ushort> data2 = new List<ushort>();
                            data2.Add(Convert.ToUInt16(data[vs.Position]));
                            data2.Add(Convert.ToUInt16(data[vs.Position + 1]));
                            data2.Add(Convert.ToUInt16(data[vs.Position + 2]));
                            data2.Add(Convert.ToUInt16(data[vs.Position + 3]));
                            data2.Add(Convert.ToUInt16(data[vs.Position + 4]));
                            ushort sw = 0;
                            val = ImageTools.ConvertFormat(b, vs.EnumID, vs.FormatID, df, sw, data2);
                        }
                    }
                    else
                    {
                        ushort s = 0;
                        // Other settings get the next word as the optional second word, or 0 at
                        // the end of the block.
                        if (vs.Position + 1 < data.Count)
                        {
                            s = data[vs.Position + 1];
                        }
                        val = ImageTools.ConvertFormat(b, vs.EnumID, vs.FormatID, df, s, new List<ushort>());
                    }
                }
                catch (ImageExeption e)
                {
                    string err = String.Format(FileImageStrings.ErrorOfSettingsFormat_Format, caption, vs.Position, e.Message);
                    ErrorDescription e1 = new ErrorDescription(ErrorDescription.ErrorType.Critical, err);
                    List<ushort> tag = new List<ushort>();
                    tag.Add(df);
                    e1.Tag = tag;
                    el.Add(e1);
                    continue;
                }
                if (val == null)
                {
                    string errPos = String.Format(FileImageStrings.PositionInSettingsBlockNotFound_Format, caption, vs.Position + 4);
                    el.Add(new ErrorDescription(ErrorDescription.ErrorType.Critical, errPos));
                    continue;
                }
                // Group names come from enum 1. A setting whose group is missing is logged as
                // Critical and appears in neither table.
                ValueEnum groupEnum = b.FindEnum(1, vs.GroupID);
                if (groupEnum != null)
                {
                    string table_name = groupEnum.Name;
                    // Looking up a table by name returns null when no table of that name exists
                    // yet, which triggers creation with the same four columns as the flat table.
                    System.Data.DataTable dtActive = dsTable.Tables[table_name];
                    if (dtActive == null)
                    {
                        dtActive = dsTable.Tables.Add(table_name);
                        dtActive.Columns.Add(FileImageStrings.ColumnName_CellAddress);
                        dtActive.Columns.Add(FileImageStrings.ColumnName_Parameter, typeof(VValue));
                        dtActive.Columns.Add(FileImageStrings.ColumnName_Value);
                        dtActive.Columns.Add(FileImageStrings.ColumnName_Dimension);
                    }
                    DataRow drTest = dtTest.NewRow();
                    // Address cells hold the position padded to five digits, so 42 becomes 00042.
                    drTest[0] = String.Format("{0:d5}", vs.Position);

                    DataRow drActive = dtActive.NewRow();
                    drActive[0] = String.Format("{0:d5}", vs.Position);
                    ValueEnum index = b.FindEnum(0, vs.Index);
                    VValue prop_name = null;
                    // Without a name in enum 0, the setting is logged as Information, and both
                    // prepared rows are dropped rather than added half filled.
                    if (index == null)
                    {
                        string err1 = String.Format(FileImageStrings.RequiredSettingsInPositionNotFound_Format, caption, vs.Index, vs.Position);
                        ErrorDescription err = new ErrorDescription(ErrorDescription.ErrorType.Information, err1);
                        List<ushort> tag = new List<ushort>();
                        tag.Add(df);
                        err.Tag = tag;
                        el.Add(err);
                    }
                    else
                    {
                        // The name cell carries editing and range metadata along with the value's
                        // type, so a grid can decide per row whether and how the value may be
                        // edited.
                        prop_name = new VValue(index.Name, typeof(string));
                        prop_name.IsEdit = vs.IsEdit;
                        prop_name.TypeValue = val.TypeValue;
                        prop_name.Range = vs.Range;
                        prop_name.ColorArgb = index.Color.ToArgb();
                        drActive[1] = prop_name;
                        drActive[2] = val;
                        drActive[3] = vs.Dimension;

                        val.ColorArgb = index.Color.ToArgb();
                        drTest[1] = prop_name;
                        // The flat table stores the raw value and a 'range, dimension' text. The
                        // group table keeps the VValue object itself and the bare dimension.
                        drTest[2] = val.Value;
                        drTest[3] = vs.Range + ", " + vs.Dimension;
                        //Если есть этот коэфф. в быстрых трендах
                        foreach (FastTrend ft in b.FastTrends)
                        {
                            // Any fast trend whose coefficient register is this setting takes the
                            // setting's value as ZoomKf, and CreateFastTrandsWindow later
                            // multiplies that into the trend's scale. A value that does not parse
                            // as a double leaves x at 1, so ZoomKf becomes 1.
                            if (ft.Kf_Reg == vs.Index)
                            {
                                double x = 1;
                                try
                                {
                                    x = Double.Parse(val.Value.ToString());
                                }
                                catch (Exception)
                                { }
                                ft.ZoomKf = x;
                            }
                        }

                        dtTest.Rows.Add(drTest);
                        dtActive.Rows.Add(drActive);
                    }
                }
                else
                {
                    string err = String.Format(FileImageStrings.RequiredGroupInPositionNotFound_Format, caption, vs.GroupID, vs.Position);
                    List<ushort> tag = new List<ushort>();
                    ErrorDescription err1 = new ErrorDescription(ErrorDescription.ErrorType.Critical, err);
                    tag.Add(df);
                    err1.Tag = tag;
                    el.Add(err1);
                }
            }
            // The flat table is added after all group tables, so it is the last table in the
            // DataSet.
            dsTable.Tables.Add(dtTest);
            return dsTable;
        }
        #endregion

        #region LoadSettingsDataViewsAV
        /// <summary>
        /// Заполнение окна отображения блока уставок пульта управления и регуляторов реактивной мощности.
        /// </summary>
        /// <param name="b">Параметры файла Beus.</param>
        /// <param name="bloks">Данные для образца.</param>
        /// <param name="el">Список ошибок.</param>
        /// <returns>Представления таблиц групп уставок и общей таблицы.</returns>
        /// <date>03.01.2013</date>
        /// <version>2.1</version>
        public static SettingsDataViews LoadSettingsDataViewsAV(Beus b, List<string> bloks, ref ErrorList el)
        {
            // Builds the same settings content as CreateSettingsWindowAV, but as DataViews: one
            // per value of enum 1 plus one flat view, returned together as SettingsDataViews.
            // Unlike that method, settings with GroupID 0 are left out entirely. Bit-field
            // settings are split into one row per bit index, and the range text is rebuilt from
            // the enum list or from min and max.
            if (b.Settings == null || b.Settings.ValueSettings == null) return null;

            string caption = FileImageStrings.SettingsBlock;
            string settings = FileImageStrings.Parameters;

            Dictionary<int, string> dic = new Dictionary<int, string>();

            // The recommended-values file is looked for in the directory that contains b.FileName.
            string pathSynetiaSettings = Path.Combine(Path.GetDirectoryName(b.FileName), "synetia_5.csv");
            if (_isSynetiaSettings && File.Exists(pathSynetiaSettings))
            {
                using (StreamReader sr = File.OpenText(pathSynetiaSettings))
                while (!sr.EndOfStream)
                {
                    // Each line must be 'position;text', with an integer position and non-empty
                    // text, so 760;12 maps position 760 to the text 12. Other lines are ignored. A
                    // position repeated in the file makes Dictionary.Add throw ArgumentException,
                    // which is not caught here.
                    string[] ss = sr.ReadLine().Split(new char[] { ';' });
                    int pos = 0;
                    if (ss.Length == 2 && int.TryParse(ss[0], out pos) && ss[1] != string.Empty)
                    {
                        dic.Add(pos, ss[1]);
                    }
                }
            }
            else if (_isSynetiaSettings)
            {
                // The flag is static, so clearing it here also drops the extra column for later
                // loads until it is set again. The looked-up path goes into the error's Tag so it
                // can be shown to the user.
                _isSynetiaSettings = false;
                string err = String.Format("Файл Fentero не найден", caption, "");
                ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Critical, err);
                List<string> tag = new List<string>() { pathSynetiaSettings };
                e.Tag = tag;
                el.Add(e);
            }

            ///добавление первичной таблицы в список
            DataTable dtTest = new DataTable(settings);
            dtTest.Columns.Add(FileImageStrings.ColumnName_CellAddress);
            dtTest.Columns.Add(FileImageStrings.ColumnName_Parameter, typeof(VValue));
            dtTest.Columns.Add(FileImageStrings.ColumnName_Value);
            dtTest.Columns.Add(FileImageStrings.ColumnName_Dimension);

            List<ushort> data = ConvertData(caption + ". ", ((BlockXML)b.Settings).Position, bloks, ref el);
            if (data == null) return null;

            List<DataView> ldvTEST = new List<DataView>();

            #region Создание групповых таблиц настроек как ftv для DataSet пустые
            // A view is created for every value of enum 1 before any data is read, so
            // InsertSettingsToTable can find its target by name. Views that receive no rows are
            // removed at the end.
            for (int i = 0; i < b.Enums[1].Values.Count; i++)
            {
                ValueEnum ve = b.Enums[1].Values[i];
                DataTable dtActive = new DataTable(ve.Name);


                dtActive.Columns.Add(FileImageStrings.ColumnName_CellAddress);
                dtActive.Columns.Add(FileImageStrings.ColumnName_Parameter, typeof(VValue));
                dtActive.Columns.Add(FileImageStrings.ColumnName_Value);
                dtActive.Columns.Add(FileImageStrings.ColumnName_Dimension);

                if (_isSynetiaSettings)
                {
                    // This fifth column exists only while the flag is set, which is also the
                    // condition InsertSettingsToTable checks before writing column 4.
                    dtActive.Columns.Add("Рекомендованное");
                }

                ldvTEST.Add(new DataView(dtActive));
            }
            #endregion

            foreach (ValueSetting vs in b.Settings.ValueSettings)
            {
                ushort df = 0;
                try
                {
                    df = data[vs.Position];
                }
                catch
                {
                    string err = String.Format(FileImageStrings.PositionInSettingsBlockNotFound_Format, caption, vs.Position);
                    ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Critical, err);
                    el.Add(e);
                    continue;
                }
                VValue val = null;
                try
                {
                    if (vs.Position == 760 || vs.Position == 765 || vs.Position == 770 || vs.Position == 775 || vs.Position == 780) //дата и время импорт/экспорт
                    {
                        if ((vs.Position + 4) < data.Count)
                        {
                            List<ushort> data2 = new List<ushort>();
                            data2.Add(Convert.ToUInt16(data[vs.Position]));
                            data2.Add(Convert.ToUInt16(data[vs.Position + 1]));
                            data2.Add(Convert.ToUInt16(data[vs.Position + 2]));
                            data2.Add(Convert.ToUInt16(data[vs.Position + 3]));
                            data2.Add(Convert.ToUInt16(data[vs.Position + 4]));
                            ushort sw = 0;
                            val = ImageTools.ConvertFormat(b, vs.EnumID, vs.FormatID, df, sw, data2);
                        }
                    }
                    else
                    {
                        ushort s = 0;
                        if (vs.Position + 1 < data.Count)
                        {
                            s = data[vs.Position + 1];
                        }
                        val = ImageTools.ConvertFormat(b, vs.EnumID, vs.FormatID, df, s, new List<ushort>());
                    }
                }
                catch (ImageExeption e)
                {
                    string err = String.Format(FileImageStrings.ErrorOfSettingsFormat_Format, caption, vs.Position, e.Message);
                    ErrorDescription e1 = new ErrorDescription(ErrorDescription.ErrorType.Critical, err);

                    List<ushort> tag = new List<ushort>();
                    tag.Add(df);
                    e1.Tag = tag;
                    el.Add(e1);
                    continue;
                }

                // Settings outside any group are parsed and checked for conversion errors, but
                // they are shown in no view, not even the flat one.
                if (vs.GroupID == 0)
                {
                    continue;
                }
                ValueEnum groupEnum = b.FindEnum(1, vs.GroupID);
                if (groupEnum != null)
                {

                    #region для того чтобы закинуть в таблицу сразу все биты регистра
                    if (vs.IndexesBinaryList != null)
                    {

                        // For bit-field settings the converted value is text whose parts are
                        // separated by '-'. Each index in IndexesBinaryList takes one part and is
                        // named from the enum whose ID is the setting's Index.
                        String[] arr = val.Value.ToString().Split('-');

                        for (int j = 0; j < vs.IndexesBinaryList.Count; j++)///проход по индексам
                        {
                            ValueEnum blindex = b.FindEnum(vs.Index, vs.IndexesBinaryList[j]);
                            VValue prop_name = null;
                            if (blindex == null)
                            {
                                string err1 = String.Format(FileImageStrings.RequiredSettingsInPositionNotFound_Format, caption, vs.Index, vs.Position);
                                ErrorDescription err = new ErrorDescription(ErrorDescription.ErrorType.Information, err1);

                                List<ushort> tag = new List<ushort>();
                                tag.Add(df);
                                err.Tag = tag;
                                el.Add(err);
                            }
                            else
                            {
                                prop_name = new VValue(blindex.Name, typeof(string));
                                prop_name.IsEdit = vs.IsEdit;
                                prop_name.TypeValue = val.TypeValue;
                                prop_name.Range = vs.Range;
                                prop_name.ColorArgb = blindex.Color.ToArgb();

                                // When the index list contains 5 but not 4, every index takes part
                                // 3. Otherwise index j takes part j, so the list must not be
                                // longer than the number of parts, or indexing throws outside any
                                // try block.
                                if ((vs.IndexesBinaryList.Contains(5)) && (!vs.IndexesBinaryList.Contains(4)))
                                {
                                    val.Value = arr[3];
                                }
                                else
                                {
                                    val.Value = arr[j];
                                }

                                System.Diagnostics.Debug.WriteLine(val.Value);

                                InsertSettingsToTable(ref ldvTEST, groupEnum.Name, vs.Dimension, vs.Position, prop_name, val, dic);
                            }
                        }
                    }
                    #endregion

                    #region Набивка элементов текущими данными второй вариант,если регистр уставки предназначен для определения его по индексу
                    else
                    {
                        // Ordinary settings are named from enum 0 by Index, and they go to both
                        // the group view and the flat table.
                        ValueEnum index = b.FindEnum(0, vs.Index);
                        DataRow drTest = dtTest.NewRow();
                        drTest[0] = String.Format("{0:d5}", vs.Position);

                        VValue prop_name = null;
                        if (index == null)
                        {
                            string err1 = String.Format(FileImageStrings.RequiredSettingsInPositionNotFound_Format, caption, vs.Index, vs.Position);
                            ErrorDescription err = new ErrorDescription(ErrorDescription.ErrorType.Information, err1);
                            List<ushort> tag = new List<ushort>();
                            tag.Add(df);
                            err.Tag = tag;
                            el.Add(err);
                        }
                        else
                        {
                            prop_name = new VValue(index.Name, typeof(string));
                            prop_name.IsEdit = vs.IsEdit;
                            prop_name.TypeValue = val.TypeValue;
                            prop_name.Range = vs.Range;
                            prop_name.ColorArgb = index.Color.ToArgb();
                            val.ColorArgb = index.Color.ToArgb();

                            InsertSettingsToTable(ref ldvTEST, groupEnum.Name, vs.Dimension, vs.Position, prop_name, val, dic);

                            // prop_name is a reference type (it starts as null) and is already
                            // stored in the group row, so the Range set here also shows there.
                            // Format 11 lists the enum names, giving for example '[A,B,]' with a
                            // trailing comma. Other formats show '[min;max]'.
                            if (vs.FormatID == 11)//Если формат это список то надо сформировать список
                            {
                                Parser.Enum lse = b.FindEnum(vs.EnumID);
                                StringBuilder lstrsb = new StringBuilder();
                                lstrsb.Append("[");
                                foreach (ValueEnum sll in lse.Values)
                                {
                                    lstrsb.Append(sll.Name).Append(",");
                                }
                                lstrsb.Append("]");
                                prop_name.Range = lstrsb.ToString();
                            }
                            else
                            {
                                System.Text.StringBuilder sb1 = new System.Text.StringBuilder();
                                sb1.Append("[");
                                sb1.Append(vs.MinValue.ToString());
                                sb1.Append(";");
                                sb1.Append(vs.MaxValue.ToString());
                                sb1.Append("]");

                                prop_name.Range = sb1.ToString();
                            }

                            drTest[1] = prop_name;
                            drTest[2] = val.Value;
                            drTest[3] = prop_name.Range + ", " + vs.Dimension;
                            //Если есть этот коэфф. в быстрых трендах
                            foreach (FastTrend ft in b.FastTrends)
                            {
                                // As in CreateSettingsWindowAV, a matching fast trend takes this
                                // value as ZoomKf, or 1 when the value does not parse.
                                if (ft.Kf_Reg == vs.Index)
                                {
                                    double x = 1;
                                    try
                                    {
                                        x = Double.Parse(val.Value.ToString());
                                    }
                                    catch (Exception) { }
                                    ft.ZoomKf = x;
                                }
                            }
                            // Only named, grouped settings that are not bit fields reach the flat
                            // table.
                            dtTest.Rows.Add(drTest);
                        }
                    }
                    #endregion
                }
                else
                {
                    string err = String.Format(FileImageStrings.RequiredGroupInPositionNotFound_Format, caption, vs.GroupID, vs.Position);
                    List<ushort> tag = new List<ushort>();
                    ErrorDescription err1 = new ErrorDescription(ErrorDescription.ErrorType.Critical, err);
                    tag.Add(df);
                    err1.Tag = tag;
                    el.Add(err1);
                }
            }

            // The transfer check runs before empty views are dropped, and both steps edit the list
            // passed by reference.
            Check_TMSTransferDataTable(ref ldvTEST);
            DeleteVoidSettingsTables(ref ldvTEST);
            SettingsDataViews sdv = new SettingsDataViews(ldvTEST, new DataView(dtTest));

            return sdv;
        }
        /// <summary>
        /// Добавляем каждый параметр в нужную таблицу
        /// </summary>
        /// <param name="ldvTEST"></param>
        /// <param name="tableName"></param>
        /// <param name="dimension"></param>
        /// <param name="position"></param>
        /// <param name="vv"></param>
        /// <param name="value"></param>
        /// <date>5.2.2013</date>
        /// <version>2.1</version>
        private static void InsertSettingsToTable(ref List<DataView> ldvTEST, string tableName, string dimension, int position, VValue vv, VValue value, Dictionary<int, string> dic)
        {
            // Every view whose table name equals the group name gets a row. Two groups with the
            // same name would therefore each receive the setting.
            for (int i = 0; i < ldvTEST.Count; i++)
            {
                if (ldvTEST[i].Table.TableName == tableName)
                {
                    DataRow drActiv = ldvTEST[i].Table.NewRow();
                    drActiv[0] = String.Format("{0:d5}", position);
                    drActiv[1] = vv;
                    drActiv[2] = value;
                    drActiv[3] = dimension;

                    if (_isSynetiaSettings)
                    {
                        if (dic.ContainsKey(position))
                        {
                            // Column 4 is written only when the file had an entry for this
                            // position; otherwise it stays empty.
                            drActiv[4] = dic[position];
                        }
                    }

                    ldvTEST[i].Table.Rows.Add(drActiv);
                }
            }
        }
        /// <summary>
        /// Удаляем не заполненные таблицы групп настроек
        /// </summary>
        /// <param name="ldvTEST"></param>
        /// <date>5.2.2013</date>
        /// <version>2.1</version>
        private static void DeleteVoidSettingsTables(ref List<DataView> ldvTEST)
        {
            // Stepping i back after a removal keeps the element that slid into slot i from being
            // skipped.
            for (int i = 0; i < ldvTEST.Count; i++)
            {
                if (ldvTEST[i].Table.Rows.Count == 0)
                {
                    ldvTEST.Remove(ldvTEST[i]);
                    --i;
                }
            }
        }
        /// <summary>
        /// Удаляем таблицу ТУ если некорректный файл
        /// </summary>
        /// <param name="ldv"></param>
        /// <date>5.2.2013</date>
        /// <version>2.1</version>
        private static void Check_TMSTransferDataTable(ref List<DataView> ldv)
        {
            for (int i = 0; i < ldv.Count; i++)
            {
                DataTable dt = ldv[i].Table;
                // A table whose name contains 'ransfer' is dropped when a row's address text
                // contains 180 (as 00180 does) and its value is anything other than the literal
                // Transfer. At most one table is removed, because the method returns immediately
                // after the removal.
                if (dt.TableName.Contains("ransfer"))
                {
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        DataRow dr = dt.Rows[j];
                        if (dr[0].ToString().Contains("180"))
                        {
                            if (dr[2].ToString() != "Transfer")
                            {
                                ldv.RemoveAt(i);
                                return;
                            }
                        }
                    }
                }
            }
        }


        #endregion


        #region CreateMixedDataViewsShemeAV
        /// <summary>
        /// Создание окна отображения блока журнала.
        /// </summary>
        /// <param name="b">Параметры файла Beus.</param>
        /// <param name="bloks">Данные для образца.</param>
        /// <param name="el">Список ошибок.</param>
        /// <returns>Таблицы вида data table.</returns>
        /// <date>03.01.2013</date>
        /// <version>2.1</version>
        public static MixedDataViews CreateMixedDataViewsShemeAV(Beus b, List<string> bloks, ref ErrorList el)
        {
            // Builds empty journal, settings-change and starts/stops tables for each journal
            // block. mdv is overwritten on each pass, so with several blocks only the last block's
            // views are returned. LoadMixedDataViewsAV then fills these tables.
            if (b.MixedBlocks.Count == 0) return null;

            MixedDataViews mdv = null;

            for (int index = 0; index < b.MixedBlocks.Count; index++)
            {
                Mixed m = b.MixedBlocks[index];
                DataTable dtActions = new DataTable(FileImageStrings.StartsStops);
                dtActions.Columns.Add("№");
                dtActions.Columns.Add(FileImageStrings.ColumnName_DateTime, typeof(DateTime));
                dtActions.Columns.Add(FileImageStrings.ColumnName_EventName, typeof(string));
                DataTable dtSettings = new DataTable(FileImageStrings.SettingsChanges);
                dtSettings.Columns.Add("№");
                dtSettings.Columns.Add(FileImageStrings.ColumnName_DateTime, typeof(DateTime));
                dtSettings.Columns.Add(FileImageStrings.ColumnName_Setting);
                DataTable dtJournal = new DataTable(m.Name);
                dtJournal.Columns.Add(new DataColumnEx("№"));
                dtJournal.Columns.Add(new DataColumnEx(FileImageStrings.ColumnName_DateTime, typeof(DateTime)));
                // Column 2 is named after the last parameter. This is why the loop below skips
                // that name and why LoadJournalDataRow puts the last value of each record in
                // column 2.
                dtJournal.Columns.Add(new DataColumnEx(m.Parametrs[m.Parametrs.Count - 1].Name, typeof(VValueJ)));
                #region Создание колонок имен параметров для заполнения

                foreach (Parameter p in m.Parametrs)
                {
                    if (p.Name != m.Parametrs[m.Parametrs.Count - 1].Name)
                    {
                        DataColumnEx dce = new DataColumnEx();
                        dce.ColumnName = p.Name;
                        dce.Namespace = p.OisTag;
                        dce.OisTag = p.OisTag;
                        dce.DanTag = p.DanTag;
                        dce.DataType = typeof(VValueJ);

                        dtJournal.Columns.Add(dce);
                    }

                    // A parameter whose name contains igbt, in any letter case, gets two extra
                    // graph columns right after its own column. These receive the two halves of an
                    // 'a / b' value in LoadJournalDataRow. The extra columns are added even for
                    // the last parameter, whose own column is column 2.
                    if (p.Name.IndexOf("igbt", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        DataColumnEx dce = new DataColumnEx();
                        dce.ColumnName = "T IGBT 1";
                        dce.Namespace = p.OisTag;
                        dce.OisTag = p.OisTag;
                        dce.DanTag = p.DanTag;
                        dce.DataType = typeof(VValueJ);

                        // The -GR suffix in Namespace and IsGraph both mark the column as one to
                        // be plotted.
                        dce.Namespace += "-GR";
                        dce.IsGraph = true;
                        dtJournal.Columns.Add(dce);

                        dce = new DataColumnEx();
                        dce.ColumnName = "T IGBT 2";
                        dce.Namespace = p.OisTag;
                        dce.OisTag = p.OisTag;
                        dce.DanTag = p.DanTag;
                        dce.DataType = typeof(VValueJ);

                        dce.Namespace += "-GR";
                        dce.IsGraph = true;
                        dtJournal.Columns.Add(dce);
                    }
                }
                #endregion
                mdv = new MixedDataViews(new DataView(dtJournal), new DataView(dtSettings), new DataView(dtActions));
            }
            return mdv;
        }
        #endregion
        #region LoadMixedDataViewsAV

        /// <summary>
        /// Загрузка блока журнала.
        /// </summary>
        /// <param name="b">Параметры файла Beus.</param>
        /// <param name="mdv">Ссылка на заполняемое окно вида MixedDataViews.</param>
        /// <param name="bloks">Данные для образца.</param>
        /// <param name="el">Список ошибок.</param>
        /// <param name="selectedJournalBlockInfo">Загружаемая часть журнала или null для всего журнала.</param>
        /// <date>03.01.2013</date>
        /// <version>2.1</version>
        public static void LoadMixedDataViewsAV(Beus b, MixedDataViews mdv, List<string> bloks, ref ErrorList el, ARH_JournalBlockInfo selectedJournalBlockInfo)
        {
            // Fills the tables built by CreateMixedDataViewsShemeAV. The record layout and checks
            // match CreateMixedWindowAV, but rows go into the existing tables and may be limited
            // to one part described by selectedJournalBlockInfo.
            string caption = FileImageStrings.Journal;
            if (b.MixedBlocks.Count == 0) return;
            // mdv must come from CreateMixedDataViewsShemeAV for the same Beus, since its column
            // layout must match what ReadBodyMixedAV returns.
            DataTable dtJournal = mdv.JournalDataView.Table;
            DataTable dtActions = mdv.StartsStopsDataView.Table;
            DataTable dtSettings = mdv.SettingsChangesDataView.Table;
            #region Заполнение окна данными
            for (int index = 0; index < b.MixedBlocks.Count; index++)
            {
                Mixed m = b.MixedBlocks[index];

                List<ushort> data = ConvertData(caption + ". ", ((BlockXML)m).Position, bloks, ref el);
                // A missing block is skipped; ConvertData has already logged it.
                if (data == null) continue;

                int type = ((BlockXML)m).Type;
                // A CRC length of -1 from LengthType means the block type has no known layout, so
                // the whole block is skipped.
                if (ImageTools.LengthType(type, ImageTools.LenType.CRC) == -1)
                {
                    string err = String.Format(FileImageStrings.DescriptionOfBlockTypeNotFound_Format, caption, type);
                    ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Critical, err);
                    el.Add(e);
                    continue;
                }

                int lenMarker = ImageTools.LengthType(type, ImageTools.LenType.MARKER);
                int lenHead = ImageTools.LengthType(type, ImageTools.LenType.HEAD);
                // Only type 3 has a checksum word per record. The body is at least 3 words plus
                // one key word, so 5 parameters give 6 and 2 parameters give 4. With a 1-word
                // marker, a 3-word head and type 3, a record with 5 parameters is 1+3+1+6 = 11
                // words.
                int lenCRC = (type == 3) ? 1 : 0;
                int lenBodyParametrs = 0;
                if (m.Parametrs.Count > 3)
                    lenBodyParametrs = m.Parametrs.Count;
                else
                    lenBodyParametrs = 3;
                lenBodyParametrs++;//для chedd

                int len = lenMarker + lenHead + lenCRC + lenBodyParametrs;

                // Trailing words that do not fill a whole record are ignored by the integer
                // division.
                int count = data.Count / len;
                int rowNumber = 0;

                #region Выбор загружаемой части журнала
                if (selectedJournalBlockInfo != null)
                {
                    // Positions are word offsets into the block, as produced by
                    // GetJournalBlockPartsByMaxRowsCount. Only that slice is read, and numbering
                    // starts from the part's first row, so row numbers match those of the whole
                    // journal.
                    int startPosition = selectedJournalBlockInfo.StartPosition;
                    int endPosition = selectedJournalBlockInfo.EndPosition;
                    count = (endPosition - startPosition) / len;
                    data = data.GetRange(startPosition, endPosition - startPosition);
                    rowNumber = selectedJournalBlockInfo.StartRowNumber;
                }
                else if (count > maxCountMixedJournalRow)
                {
                    // Without a selected part, an over-long block keeps only its last
                    // maxCountMixedJournalRow records. With 200005 records and a cap of 200000,
                    // the first 5*len words are dropped, and the remaining rows are numbered from
                    // 1.
                    int reduce = count - maxCountMixedJournalRow;
                    int r = reduce * len;
                    int s = data.Count - r;
                    data = data.GetRange(r, s);
                    count = data.Count / len;
                    string sb = FileImageStrings.ExecutedPartialWithdrawalOfJournalFromRow + reduce.ToString();
                    ErrorDescription ed = new ErrorDescription(ErrorDescription.ErrorType.Critical, sb);
                    el.Add(ed);
                }
                #endregion

                #region Заполнение очередной записи
                for (int r = 0; r < count; r++, rowNumber++)
                {
                    // BeginLoadData starts at row 3000, suspending notifications, index
                    // maintenance and constraints for the rest of the load. EndLoadData after all
                    // blocks ends that mode.
                    if (r == 3000) dtJournal.BeginLoadData();
                    List<ushort> recode;
                    try
                    {
                        recode = data.GetRange(r * len, len);
                    }
                    catch
                    {
                        string err = String.Format(FileImageStrings.RequestedRangeIsOutsideOfBlock_Format, caption, r);
                        ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Critical, err);
                        el.Add(e);
                        continue;
                    }
                    // Type-3 blocks are checked with the type-3 checksum rule, and every other
                    // type uses the rule of record type 0. A failed check logs the record's words
                    // and skips it.
                    if (TestCRC(((type == 3) ? 3 : 0), recode.GetRange(0, len)))
                    {
                        DateTime dt;
                        try
                        {
                            // The head follows the marker. A bad date logs the record and skips
                            // it, but rowNumber still advances.
                            dt = ReadHead(type, recode.GetRange(lenMarker, lenHead));
                        }
                        catch
                        {
                            string err = String.Format(FileImageStrings.ConversionErrorOfDateTimeRecord_Format, caption, r);
                            ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Critical, err);
                            List<ushort> tag = new List<ushort>();
                            tag.AddRange(recode);
                            e.Tag = tag;
                            el.Add(e);
                            continue;
                        }

                        // The body range starts at the key word and spans lenBodyParametrs words,
                        // so for type 3 the checksum word at the end of the record is not part of
                        // it.
                        List<VValueJ> lvv = ReadBodyMixedAV(b, m, recode.GetRange(lenMarker + lenHead, lenBodyParametrs), el);
                        if (lvv == null || lvv.Count == 0) continue;
                        object[] data_row = new object[len];
                        try
                        {
                            // rowNumber counts every record position, including skipped ones, so
                            // numbering matches positions in the block. data_row receives the item
                            // array of the last row written, and column 2 of that row holds the
                            // record's text.
                            LoadJournalDataRow(rowNumber, dt, dtJournal, ref data_row, lvv);
                            string temp;
                            //выборка старт/стоп
                            temp = data_row[2].ToString();
                            // Rows whose text contains the START or STOP prefix are copied to the
                            // starts/stops table, and setting changes are copied to the settings
                            // table. Both copies reuse the journal number and the head time.
                            if (temp.Contains(FileImageStrings.STOP) || temp.Contains(FileImageStrings.START))
                            {
                                DataRow dr = dtActions.NewRow();
                                dr[0] = data_row[0];// "Событие";
                                dr[1] = dt;// "Время";
                                dr[2] = data_row[2].ToString();// "Описание";

                                dtActions.Rows.Add(dr);
                            }
                            //выборка уставки
                            if (temp.Contains(FileImageStrings.SettingChange))
                            {
                                DataRow dr = dtSettings.NewRow();
                                dr[0] = data_row[0];// "Событие";
                                dr[1] = dt;// "Время";
                                dr[2] = data_row[2];// "Описание";

                                dtSettings.Rows.Add(dr);
                            }
                        }
                        catch (Exception err)
                        {
                            // A failure while writing the row only goes to the debug output and
                            // does not reach el.
                            Debug.WriteLine("Exception" + err.Message);
                        }
                    }
                    else
                    {
                        string err = String.Format(FileImageStrings.ErrorOfCrcRecord_Format, caption, r);
                        ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Critical, err);
                        List<ushort> tag = new List<ushort>();
                        tag.AddRange(recode);
                        e.Tag = tag;
                        el.Add(e);
                    }
                }
                #endregion
            }
            #endregion
            dtJournal.EndLoadData();
        }
        #endregion
        /// <summary>
        /// Получить информацию о частях журнала, отступ которых ограничен сверху количеством строк.
        /// </summary>
        /// <param name="b"></param>
        /// <param name="bloks"></param>
        /// <param name="maxOpenRowsCount"></param>
        /// <param name="el"></param>
        /// <returns></returns>
        /// <date>16.7.2013</date>
        public static List<ARH_JournalBlockInfo> GetJournalBlockPartsByMaxRowsCount(Beus b, List<string> bloks, int maxOpenRowsCount, ref ErrorList el)
        {
            // Splits each journal block into parts of at most maxOpenRowsCount records, giving
            // each part its word range, row range and the head times of its first and last
            // records. Returns null when there are no journal blocks. Also returns null as soon as
            // a block is found whose row count does not exceed the limit.
            if (b.MixedBlocks.Count == 0) return null;

            List<ARH_JournalBlockInfo> ltotalJournalBlocks = new List<ARH_JournalBlockInfo>();

            for (Int32 index = 0; index < b.MixedBlocks.Count; index++)
            {
                Mixed m = b.MixedBlocks[index];
                Int32 type = ((BlockXML)m).Type;
                #region Проверка целостности блока журнала
                if (ImageTools.LengthType(type, ImageTools.LenType.CRC) == -1)
                {
                    continue;
                }

                Int32 lenMarker = ImageTools.LengthType(type, ImageTools.LenType.MARKER);
                Int32 lenHead = ImageTools.LengthType(type, ImageTools.LenType.HEAD);
                Int32 lenCRC = (type == 3) ? 1 : 0;
                Int32 lenBodyParametrs = 0;
                if (m.Parametrs.Count > 3)
                    lenBodyParametrs = m.Parametrs.Count;
                else
                    lenBodyParametrs = 3;
                lenBodyParametrs++;//для chedd
                Int32 len = lenMarker + lenHead + lenCRC + lenBodyParametrs;//длина одной записи журнала
                // Each word is four text characters, so the record count comes from the string
                // length without converting the whole block. Positions below are in words and are
                // multiplied by 4 for Substring.
                Int32 totalCount = bloks[((BlockXML)m).Position].Length / 4;//по 4 символа на ushort
                #endregion
                // Количество строк журнала
                Int32 rowsCount = (totalCount / len);
                if (rowsCount <= maxOpenRowsCount)
                    return null;
                #region
                // Количество частей журнала
                Int32 blockFullCount = rowsCount / maxOpenRowsCount;
                // Остаток строк для неполной последней части
                Int32 rest = rowsCount % maxOpenRowsCount;
                // Worked example: 2500 rows with a limit of 1000 give 2 full parts and a rest of
                // 500, so 3 parts.
                if (rest != 0)
                    blockFullCount++;


                for (Int32 countBlock = 0; countBlock < blockFullCount; countBlock++)
                {
                    ARH_JournalBlockInfo jbi = new ARH_JournalBlockInfo();

                    // The last part runs from row countBlock*limit to the final row. In the
                    // example it covers rows 2000 to 2499, that is, words 2000*len up to 2500*len.
                    if (countBlock == blockFullCount - 1)    //если блок последний
                    {
                        #region
                        jbi.BlockNumber = countBlock;
                        //номер начальной ячейки начала очередного блока журнала
                        Int32 beginNewBlokPosition = countBlock * maxOpenRowsCount * len;
                        String lastBlokOfMixed = bloks[((BlockXML)m).Position].Substring(beginNewBlokPosition * 4, len * 4);
                        List<UInt16> lastBlokMixedList = ImageTools.str2ushorts(lastBlokOfMixed);
                        //первая запись в блоке журнала
                        if (TestCRC(((type == 3) ? 3 : 0), lastBlokMixedList.GetRange(0, len)))
                        {
                            // The start and end times are set only when those records pass the
                            // checksum; otherwise they keep their default values. A bad head here
                            // is not caught, so ReadHead's ImageExeption leaves this method.
                            DateTime dtBeginBlok = ReadHead(type, lastBlokMixedList.GetRange(lenMarker, lenHead));
                            jbi.StartDateTime = dtBeginBlok;
                        }

                        Int32 beginNewEndPosition = (rowsCount - 1) * len;
                        //последняя запись в блоке журнала
                        String lastEndPartOfMixed = bloks[((BlockXML)m).Position].Substring(beginNewEndPosition * 4, len * 4);
                        List<UInt16> lastEndBlokMixedList = ImageTools.str2ushorts(lastEndPartOfMixed);
                        if (TestCRC(((type == 3) ? 3 : 0), lastEndBlokMixedList.GetRange(0, len)))
                        {
                            DateTime dtEndBlok = ReadHead(type, lastEndBlokMixedList.GetRange(lenMarker, lenHead));
                            jbi.EndDateTime = dtEndBlok;
                        }
                        jbi.StartPosition = beginNewBlokPosition;
                        // EndPosition is one past the last record, so LoadMixedDataViewsAV reads
                        // exactly (EndPosition-StartPosition)/len records for this part.
                        jbi.EndPosition = beginNewEndPosition + len;
                        jbi.StartRowNumber = beginNewBlokPosition / len;
                        jbi.EndRowNumber = beginNewEndPosition / len;
                        ltotalJournalBlocks.Add(jbi);
                        #endregion
                    }
                    else
                    {
                        #region
                        jbi.BlockNumber = countBlock;
                        //номер начальной ячейки начала очередного блока журнала
                        Int32 beginNewBlokPosition = countBlock * maxOpenRowsCount * len;
                        String lastBlokOfMixed = bloks[((BlockXML)m).Position].Substring(beginNewBlokPosition * 4, len * 4);
                        List<UInt16> lastBlokMixedList = ImageTools.str2ushorts(lastBlokOfMixed);
                        if (TestCRC(((type == 3) ? 3 : 0), lastBlokMixedList.GetRange(0, len)))
                        {
                            DateTime dtBeginBlok = ReadHead(type, lastBlokMixedList.GetRange(lenMarker, lenHead));
                            jbi.StartDateTime = dtBeginBlok;
                        }

                        // For a full part the end word is the first record of the next part. In
                        // the example, part 0 gets StartPosition 0 and EndPosition 1000*len, and
                        // its EndDateTime comes from row 1000, which is also the first row of part
                        // 1. EndRowNumber is likewise that next part's first row.
                        Int32 beginNewEndPosition = ((countBlock + 1) * maxOpenRowsCount) * len;
                        //последняя запись в блоке журнала
                        String lastEndPartOfMixed = bloks[((BlockXML)m).Position].Substring(beginNewEndPosition * 4, len * 4);
                        List<UInt16> lastEndBlokMixedList = ImageTools.str2ushorts(lastEndPartOfMixed);
                        if (TestCRC(((type == 3) ? 3 : 0), lastEndBlokMixedList.GetRange(0, len)))
                        {
                            DateTime dtEndBlok = ReadHead(type, lastEndBlokMixedList.GetRange(lenMarker, lenHead));
                            jbi.EndDateTime = dtEndBlok;
                        }
                        jbi.StartPosition = beginNewBlokPosition;
                        jbi.EndPosition = beginNewEndPosition;
                        jbi.StartRowNumber = beginNewBlokPosition / len;
                        jbi.EndRowNumber = beginNewEndPosition / len;
                        ltotalJournalBlocks.Add(jbi);
                        #endregion
                    }

                }
                #endregion
            }
            return ltotalJournalBlocks;
        }
        /// <summary>
        /// Создание окна блоков Журнал, Только журнал
        /// </summary>
        /// <param name="b"></param>
        /// <param name="bloks"></param>
        /// <param name="el"></param>
        /// <returns></returns>
        private static DataSet CreateMixedWindowAV(Beus b, List<string> bloks, ref ErrorList el)
        {
            // Used by ParseImageFile. Creates and fills journal, starts/stops and settings-change
            // tables for every journal block in one DataSet, then logs the elapsed time.
            DateTime dt1 = DateTime.Now;
            string caption = FileImageStrings.Journal;
            if (b.MixedBlocks.Count == 0) return null;

            DataSet dsTable = new DataSet(caption);
            for (int index = 0; index < b.MixedBlocks.Count; index++)
            {
                Mixed m = b.MixedBlocks[index];

                List<ushort> data = ConvertData(caption + ". ", ((BlockXML)m).Position, bloks, ref el);
                if (data == null) continue;

                int type = ((BlockXML)m).Type;
                if (ImageTools.LengthType(type, ImageTools.LenType.CRC) == -1)
                {
                    string err = String.Format(FileImageStrings.DescriptionOfBlockTypeNotFound_Format, caption, type);
                    ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Critical, err);
                    el.Add(e);
                    continue;
                }

                int lenMarker = ImageTools.LengthType(type, ImageTools.LenType.MARKER);
                int lenHead = ImageTools.LengthType(type, ImageTools.LenType.HEAD);
                int lenCRC = (type == 3) ? 1 : 0;
                int lenBodyParametrs = 0;
                if (m.Parametrs.Count > 3)
                    lenBodyParametrs = m.Parametrs.Count;
                else
                    lenBodyParametrs = 3;
                lenBodyParametrs++;//для chedd

                int len = lenMarker + lenHead + lenCRC + lenBodyParametrs;

                int count = data.Count / len;



                #region Анализ на слишком большое количество записей
                // Same tail-keeping rule as in LoadMixedDataViewsAV: only the last
                // maxCountMixedJournalRow records stay, and the drop is reported as Critical.
                if (count > maxCountMixedJournalRow)
                {
                    int reduce = count - maxCountMixedJournalRow;
                    int r = reduce * len;
                    int s = data.Count - r;
                    data = data.GetRange(r, s);
                    count = data.Count / len;
                    string sb = FileImageStrings.ExecutedPartialWithdrawalOfJournalFromRow + reduce.ToString();
                    ErrorDescription ed = new ErrorDescription(ErrorDescription.ErrorType.Critical, sb);
                    el.Add(ed);
                }
                #endregion

                DataTable dtActions = new DataTable(FileImageStrings.StartsStops);
                dtActions.Columns.Add("№");
                dtActions.Columns.Add(FileImageStrings.ColumnName_DateTime, typeof(DateTime));
                dtActions.Columns.Add(FileImageStrings.ColumnName_EventName, typeof(string));

                DataTable dtSettings = new DataTable(FileImageStrings.SettingsChanges);
                dtSettings.Columns.Add("№");
                dtSettings.Columns.Add(FileImageStrings.ColumnName_DateTime, typeof(DateTime));
                dtSettings.Columns.Add(FileImageStrings.ColumnName_Setting);

                DataTable dtJournal = new DataTable(m.Name);
                // These are plain DataColumns. Column 2 is named after the last parameter, as in
                // CreateMixedDataViewsShemeAV.
                dtJournal.Columns.Add("№");
                dtJournal.Columns.Add(FileImageStrings.ColumnName_DateTime, typeof(DateTime));
                dtJournal.Columns.Add(m.Parametrs[m.Parametrs.Count - 1].Name, typeof(VValueJ));

                #region Создание колонок имен параметров для заполнения
                foreach (Parameter p in m.Parametrs)
                {
                    if (p.Name != m.Parametrs[m.Parametrs.Count - 1].Name)
                    {
                        System.Data.DataColumn dc = new System.Data.DataColumn();
                        dc.ColumnName = p.Name;
                        dc.Namespace = p.OisTag;
                        dc.DataType = typeof(VValueJ);
                        dtJournal.Columns.Add(dc);
                    }

                    // Here the match is case-sensitive on Tigbt, and the extra columns are Tigbt_1
                    // and Tigbt_2. They are marked for graphing only through the -GR suffix in
                    // Namespace.
                    if (p.Name.Contains("Tigbt"))
                    {
                        DataColumn dc = new DataColumn();
                        dc.ColumnName = "Tigbt_1";
                        dc.Namespace = p.OisTag;
                        dc.DataType = typeof(VValueJ);
                        
                        dc.Namespace += "-GR";
                        dtJournal.Columns.Add(dc);

                        DataColumn dc1 = new DataColumn();
                        dc1.ColumnName = "Tigbt_2";
                        dc1.Namespace = p.OisTag;
                        dc1.DataType = typeof(VValueJ);

                        dc1.Namespace += "-GR";
                        dtJournal.Columns.Add(dc1);
                    }
                }
                #endregion

                #region Заполнение окна данными
                for (int r = 0; r < count; r++)
                {
                    List<ushort> recode;
                    try
                    {
                        recode = data.GetRange(r * len, len);
                    }
                    catch
                    {
                        string err = String.Format(FileImageStrings.RequestedRangeIsOutsideOfBlock_Format, caption, r);
                        ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Critical, err);
                        el.Add(e);
                        continue;
                    }
                    if (TestCRC(((type == 3) ? 3 : 0), recode.GetRange(0, len)))
                    {
                        DateTime dt;
                        try
                        {
                            dt = ReadHead(type, recode.GetRange(lenMarker, lenHead));
                        }
                        catch
                        {
                            string err = String.Format(FileImageStrings.ConversionErrorOfDateTimeRecord_Format, caption, r);
                            ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Critical, err);
                            List<ushort> tag = new List<ushort>();
                            tag.AddRange(recode);
                            e.Tag = tag;
                            el.Add(e);
                            continue;
                        }

                        List<VValueJ> lvv = ReadBodyMixedAV(b, m, recode.GetRange(lenMarker + lenHead, lenBodyParametrs), el);
                        if (lvv == null || lvv.Count == 0) continue;
                        object[] data_row = new object[len];
                        try
                        {
                            // Numbering follows the table's current row count rather than the
                            // record position, so skipped records leave no gaps.
                            LoadJournalDataRow(dtJournal.Rows.Count, dt, dtJournal, ref data_row, lvv);
                            string temp;
                            //выборка старт/стоп
                            temp = data_row[2].ToString();
                            // The repeated START/STOP terms change nothing; the test is only
                            // whether the text contains either prefix.
                            if (temp.Contains(FileImageStrings.STOP) || temp.Contains(FileImageStrings.START) || temp.Contains(FileImageStrings.STOP) || temp.Contains(FileImageStrings.START) || temp.Contains(FileImageStrings.STOP) || temp.Contains(FileImageStrings.START))
                            {
                                DataRow dr = dtActions.NewRow();
                                dr[0] = data_row[0];// "Событие";
                                dr[1] = dt;// "Время";
                                dr[2] = data_row[2].ToString();// "Описание";

                                dtActions.Rows.Add(dr);
                            }
                            //выборка уставки
                            if (temp.Contains(FileImageStrings.SettingChange))
                            {
                                DataRow dr = dtSettings.NewRow();
                                dr[0] = data_row[0];// "Событие";
                                dr[1] = dt;// "Время";
                                dr[2] = data_row[2];// "Описание";

                                dtSettings.Rows.Add(dr);
                            }
                        }
                        catch (Exception err)
                        {
                            Debug.WriteLine("Exception" + err.Message);
                        }
                    }
                    else
                    {
                        string err = String.Format(FileImageStrings.ErrorOfCrcRecord_Format, caption, r);
                        ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Critical, err);
                        List<ushort> tag = new List<ushort>();
                        tag.AddRange(recode);
                        e.Tag = tag;
                        el.Add(e);
                    }
                }
                #endregion
                dsTable.Tables.Add(dtJournal);
                dsTable.Tables.Add(dtActions);
                dsTable.Tables.Add(dtSettings);
            }
            // Elapsed wall-clock time of the whole build, written to the application log.
            brasavel.Logger.Log.Info("CreateMixedWindowAV: " + (DateTime.Now - dt1));
            return dsTable;
        }
        /// <summary>
        /// загрузка строки осциллограммы
        /// </summary>
        /// <param name="rowCount"></param>
        /// <param name="dt"></param>
        /// <param name="dataTable"></param>
        /// <param name="rowItems"></param>
        /// <param name="rowValues"></param>
        /// <date>6.8.2013</date>
        private static void LoadJournalDataRow(Int32 rowCount, DateTime dt, DataTable dataTable, ref Object[] rowItems, List<VValueJ> rowValues)
        {
            // The quotient tells how many data sets the values hold: all values but the last,
            // divided by the parameter columns (every column except number and time). With 5
            // parameter columns, a stop record's 11 values give (11-1)/5 = 2, so two rows are
            // written. A message's 6 values give 1 and a measurement's 5 values give 0, and both
            // use the single-row branch.
            int iC_TIGBT = (rowValues.Count - 1) / (dataTable.Columns.Count - 2);
            if ((iC_TIGBT % 2 == 0) && (iC_TIGBT == 2))
            {
                for (int i_TIGBT = 0; i_TIGBT < iC_TIGBT; i_TIGBT++)
                {
                    // rowValues содержит несколько наборов данных строки,
                    // поэтому очередной набор извлекается и удаляется из списка
                    List<VValueJ> lst = rowValues.GetRange(0, dataTable.Columns.Count - 2);
                    rowValues.RemoveRange(0, dataTable.Columns.Count - 2);

                    DataRow dr = dataTable.NewRow();
                    dr[0] = String.Format("{0:D6}", rowCount + 1);
                    dr[1] = dt;

                    int index = 2;
                    //первый tigbt
                    dr[2] = lst[lst.Count - 1];
                    index = 3;
                    //все остальные осцилы
                    for (int i = 0; i < lst.Count - 1; i++)
                    {
                        dr[index] = lst[i];
                        index++;
                        if (index > dr.ItemArray.Length - 1) break;
                    }

                    // rowItems ends up holding the second row's items, so the caller's start/stop
                    // test reads the row that carries the stop text.
                    rowItems = dr.ItemArray;
                    dataTable.Rows.Add(dr);
                }
            }
            else
            {
                DataRow dr = dataTable.NewRow();
                dr[0] = String.Format("{0:D6}", rowCount + 1);
                dr[1] = dt;

                int index = 2;
                //первый tigbt
                dr[2] = rowValues[rowValues.Count - 1];

                index = 3;
                //все остальные осцилы
                for (int i = 0; i < rowValues.Count - 1; i++)
                {
                    dr[index] = rowValues[i];

                    // A value whose text contains ' / ' also fills the two following columns with
                    // the text on either side of '/'. Each part is flagged for graphing, and the
                    // index moves past them, so '45 / 47' gives '45 ' and ' 47'.
                    if (rowValues[i].ToString().Contains(" / "))
                    {
                        string[] s = rowValues[i].ToString().Split('/');

                        VValueJ v1 = new VValueJ(s[0], typeof(string));
                        v1.IsValueGraph = 1;
                        VValueJ v2 = new VValueJ(s[1], typeof(string));
                        v2.IsValueGraph = 1;
                        dr[index + 1] = v1;
                        dr[index + 2] = v2;

                        index += 2;

                    }
                    else if ((dataTable.Columns[i + 3].ColumnName.Contains("Tigbt,Гр")) && (rowValues[i].ToString().Contains("###")))//добиваем осциллы tigbt если они не пришли
                    {
                        // A placeholder value (containing ###) in a column whose name contains
                        // 'Tigbt,Гр' is copied into both following columns so that they are not
                        // left empty. The index then moves past them.
                        VValueJ v1 = new VValueJ(rowValues[i], typeof(string));
                        v1.IsValueGraph = 1;
                        VValueJ v2 = new VValueJ(rowValues[i], typeof(string));
                        v2.IsValueGraph = 1;
                        dr[index + 1] = v1;
                        dr[index + 2] = v2;

                        index += 2;

                    }

                    // После формирования табл. помечается графиком которая
                    if (rowValues[i].IsValueGraph == 1)
                    {
                        // The first graphable value seen for a column tags that column with -GR,
                        // and with IsGraph when it is a DataColumnEx. Later rows see the suffix
                        // and leave the column alone.
                        if (!dataTable.Columns[index].Namespace.Contains("GR"))
                        {
                            dataTable.Columns[index].Namespace += "-GR";
                            DataColumnEx dce = dataTable.Columns[index] as DataColumnEx;
                            if (dce != null) dce.IsGraph = true;
                        }
                    }

                    index++;
                    if (index > dr.ItemArray.Length - 1) break;
                }

                rowItems = dr.ItemArray;
                // The tables built in this file define no primary key, so LoadDataRow with Upsert
                // appends a new row.
                dataTable.LoadDataRow(rowItems, LoadOption.Upsert);
            }
        }
        #region CreateLaunches
        /// <summary>
        /// Создание окна осциллограмм переходных процессов.
        /// </summary>
        /// <param name="b">Параметры файла Beus.</param>
        /// <param name="bloks">Данные для образца.</param>
        /// <param name="el">Список ошибок.</param>
        /// <returns>Списков заполненных таблиц вида DataTable.</returns>
        /// <date>03.01.2013</date>
        /// <version>2.1</version>
        public static List<DataForLaunches> CreateLaunchesAV(Beus b, List<string> bloks, ref ErrorList el)
        {
            // Splits each launches block into separate launch tables. A launch starts at a record
            // whose key IDR is 5 and takes every following record up to the next IDR 5. Records
            // before the first IDR 5 are read and checked but not stored.
            string caption = FileImageStrings.StartingCharacteristics;
            if (b.LaunchesBlocks.Count == 0) return null;
            List<DataForLaunches> structAllLaunches = new List<DataForLaunches>();
            foreach (Launches m in b.LaunchesBlocks)
            {

                List<ushort> data = ConvertData(caption + ". ", ((BlockXML)m).Position, bloks, ref el);
                if (data == null) continue;

                int type = ((BlockXML)m).Type;
                if (ImageTools.LengthType(type, ImageTools.LenType.CRC) == -1)
                {
                    string err = String.Format(FileImageStrings.DescriptionOfBlockTypeNotFound_Format, caption, type);
                    ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Critical, err);
                    el.Add(e);
                    continue;
                }

                int lenMarker = ImageTools.LengthType(type, ImageTools.LenType.MARKER);
                int lenHead = ImageTools.LengthType(type, ImageTools.LenType.HEAD);
                int lenCRC = (type == 3) ? 1 : 0;
                int lenBodyParametrs = 0;
                if (m.Parametrs.Count > 3)
                    lenBodyParametrs = m.Parametrs.Count;
                else
                    lenBodyParametrs = 3;
                lenBodyParametrs++;//для chedd
                int len = lenMarker + lenHead + lenCRC + lenBodyParametrs;

                int count = data.Count / len;
                int r = 0;
                int numlanchcounter = 0;
                bool skip_readed_lanch = false;
                int launchState = 1;
                // An empty block is skipped before the launch loop starts.
                if (r == count) continue;

                // numlanchcounter counts the launches begun, and it is forced to 100 when the
                // block's records run out, which ends this loop. The launch that raises the count
                // to 100 ends the loop through break before it gets any rows, so at most 99
                // launches are collected per block.
                while (numlanchcounter < 100)
                {
                    #region ЗАПОЛНЕНИЕ ОДНОГО ПУСКА
                    DataForLaunches dflLaunch = new DataForLaunches();
                    DataTable dtJournal = new DataTable(caption);
                    dtJournal.Columns.Add("№");
                    dtJournal.Columns.Add(FileImageStrings.ColumnName_DateTime, typeof(DateTime));
                    // Every parameter gets its own column, unlike the journal tables, so values
                    // land in parameter order from column 2.
                    foreach (Parameter p in m.Parametrs)
                    {
                        dtJournal.Columns.Add(p.Name, typeof(VValueJ));
                    }                    
                    #region Заполнение окна данными, одного пуска заполняется здесь
                    while (r < count)
                    {
                        List<ushort> rc;
                        #region Чтении пакета
                        try
                        {
                            rc = data.GetRange(r * len, len);
                        }
                        catch
                        {
                            string err = String.Format(FileImageStrings.RequestedRangeIsOutsideOfBlock_Format, caption);
                            ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Critical, err);
                            el.Add(e);
                            continue;
                        }
                        #endregion
                        #region Обработка пакета
                        if (TestCRC(((type == 3) ? 3 : 0), rc.GetRange(0, len)))
                        {
                            DateTime dt;
                            #region Чтение даты
                            try
                            {
                                dt = ReadHead(type, rc.GetRange(lenMarker, lenHead));
                            }
                            catch
                            {
                                string err = String.Format(FileImageStrings.ConversionErrorOfDateTimeRecord_Format, caption, r);
                                ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Critical, err);
                                List<ushort> tag = new List<ushort>();
                                tag.AddRange(rc);
                                e.Tag = tag;
                                el.Add(e);
                                r++;
                                if (r >= count)
                                {
                                    numlanchcounter = 100;
                                }
                                continue;
                            }
                            #endregion
                            #region Чтение параметров пакета

                            // The key word is parsed again here because ReadBodyLaunchesAV does
                            // not return the key.
                            List<VValueJ> lvv = ReadBodyLaunchesAV(b, m, rc.GetRange(lenMarker + lenHead, lenBodyParametrs), el);
                            Key key = new Key();
                            key.Parser(rc.GetRange(lenMarker+lenHead,lenBodyParametrs)[0]);
                            // The first IDR 5 starts launch 1 without leaving the loop, because
                            // its table is still empty.
                            if (numlanchcounter == 0)
                            {
                                if (key.IDR == 5)
                                {
                                    numlanchcounter++;
                                    skip_readed_lanch = true;
                                }
                                else
                                {
                                    skip_readed_lanch = false;
                                }
                            }
                            else
                            {
                                if (key.IDR == 5)
                                {
                                    skip_readed_lanch = true;
                                    // A later IDR 5 ends the current launch: the counter is
                                    // raised, launchState becomes 2, and the loop breaks without
                                    // advancing r, so the same record is read again into a fresh
                                    // table. On that second read launchState is 2, so the record
                                    // becomes the new table's first row instead of breaking again.
                                    // Any other record sets launchState back to 1.
                                    if (launchState == 1)
                                    {
                                        numlanchcounter++;
                                        launchState = 2;
                                        break;
                                    }
                                }
                                else
                                {
                                    skip_readed_lanch = false;
                                    launchState = 1;
                                }
                            }
                            #region Заполнение строки данных пуска
                            // Rows are written only after a launch has begun.
                            if (numlanchcounter > 0)
                            {
                                DataRow dr = dtJournal.NewRow();
                                // Rows are numbered from 00001 within each launch table.
                                dr[0] = String.Format("{0:D5}", dtJournal.Rows.Count + 1);
                                dr[1] = dt;
                                int index = 2;
                                try
                                {
                                    // Values are written from column 2 up to the second-to-last
                                    // value, so the last value is not placed. If the values do not
                                    // fit the columns, the row is refilled with ' 0 ' texts.
                                    for (int i = 0; i < lvv.Count - 1; i++)
                                    {
                                        dr[index] = lvv[i];
                                        index++;
                                    }
                                }
                                catch (Exception)
                                {
                                    dr[2] = new VValueJ(" 0 ", typeof(string));
                                    index = 3;
                                    for (int i = 0; i < lvv.Count - 1; i++)
                                    {
                                        dr[index] = new VValueJ(" 0 ", typeof(string));
                                        index++;
                                    }
                                }
                                dtJournal.Rows.Add(dr);
                            }
                            #endregion
                            #endregion
                            #region Новые действия с пусками
                            // When the record was an IDR 5, the current table is registered with
                            // the time of its first row. Rows added later go into the same
                            // DataTable object that this entry refers to.
                            if (skip_readed_lanch)
                            {
                                if (dtJournal.Rows.Count != 0)
                                {
                                    dflLaunch.DataTableLaunches = dtJournal;
                                    dflLaunch.DateTimeLaunches = (DateTime)dtJournal.Rows[0][1];
                                    structAllLaunches.Add(dflLaunch);
                                }

                            }
                            #endregion
                        }
                        else
                        {
                            string err = String.Format(FileImageStrings.ErrorOfCrcRecord_Format, caption, r);
                            ErrorDescription e = new ErrorDescription(ErrorDescription.ErrorType.Critical, err);
                            List<ushort> tag = new List<ushort>();
                            tag.AddRange(rc);
                            e.Tag = tag;
                            el.Add(e);
                            // A checksum failure logs the record and moves on. If it was the last
                            // record, the counter is set to 100 so the block ends.
                            r++;
                            if (r >= count)
                            {
                                numlanchcounter = 100;
                            }
                            continue;
                        }
                        #endregion
                        #region Окончание заполнения пуска в любом случае
                        // Normal advance to the next record. Running past the end sets the counter
                        // to 100, so the outer loop stops after this table.
                        r++;
                        if (r >= count)
                        {
                            numlanchcounter = 100;
                        }
                        #endregion
                    }
                    #endregion
                    #endregion
                }
            }
            return structAllLaunches;
        }
        #endregion

        /// <summary>
        /// Получение количества секций быстрого тренда
        /// </summary>
        /// <param name="data">ushort из файла образца</param>
        /// <returns>int</returns>
        /// <date>27.7.2012</date>
        /// <version>1.0</version>
        private static int CountFastTrendsSections(UInt16 data)
        {
            // Bits 4 to 7 of the low byte give the section count, so header 0x5534 gives 3
            // sections.
            return ((data & 255) >> 4);
        }
        /// <summary> 
        /// Получение количества резистров быстрого тренда
        /// </summary>
        /// <param name="data">ushort из файла образца</param>
        /// <returns>int</returns>
        /// <date>27.7.2012</date>
        /// <version>1.0</version>
        private static int CountFastTrendsRegisters(UInt16 data)
        {
            // Bits 0 to 3 give a power of two, so header 0x5534 gives 2^4 = 16 registers per
            // section.
            return (int)Math.Pow(2, (data & 15));
        }
        /// <summary> 
        /// Получение даты/времени записи быстрого тренда
        /// </summary>
        /// <param name="data">Блок данных быстрого тренда из файла образца</param>
        /// <returns>DateTime</returns>
        /// <date>27.7.2012</date>
        /// <version>1.0</version>
        private static DateTime DateTimeFastTrends(List<ushort> data)
        {
            // Word 0 is skipped, since it holds the block header or the record type. Word 1 is the
            // year offset from 2000, word 2 holds the month in its high byte and the day in its
            // low byte, word 3 is the whole hour, and word 4 holds the minute high and the second
            // low. Invalid parts make the DateTime constructor throw, and both callers catch this.
            int year = 2000 + data[1];
            int month = data[2] >> 8;
            int day = data[2] & 255;

            int hour = data[3];
            int min = data[4] >> 8;
            int sec = data[4] & 255;

            return new DateTime(year, month, day, hour, min, sec);
        }
        /// <summary>
        /// Создание быстрого тренда
        /// </summary>
        /// <param name="dataTrend">Массив ushort из одного быстрого тренда</param>
        /// <param name="zoom">Коэффициент из уставки</param>
        /// <returns>Набор координатных значений</returns>
        /// <date>27.7.2012</date>
        /// <version>1.0</version>
        private static List<double> CreateTrends(List<UInt16> dataTrend, double zoom)
        {
            // Samples are offset-binary around 32768 and are multiplied by zoom, so 33768 with a
            // zoom of 0.5 gives 500. A zoom of exactly 0 keeps the raw offset value instead of
            // zeroing every point.
            List<double> xyList = new List<double>();
            double temp = zoom;
            for (int index = 0; index < dataTrend.Count; index++)
            {
                if (temp != 0)
                {
                    xyList.Add((dataTrend[index] - 32768) * temp);
                }
                else
                {
                    xyList.Add((dataTrend[index] - 32768));
                }
            }

            return xyList;
        }
        /// <summary>
        /// Создание окна быстрых трендов.
        /// </summary>
        /// <param name="b">Параметры файла Beus.</param>
        /// <param name="bloks">Данные для образца.</param>
        /// <param name="el">Список ошибок.</param>
        /// <returns>Таблиц вида DataTable.</returns>
        /// <date>27.7.2012</date>
        /// <version>2.1</version>
        public static List<DataForFastTrends> CreateFastTrandsWindow(Beus b, List<string> bloks, ref ErrorList el)
        {
            // Fast-trend blocks follow the last described block, so every block after
            // b.LastBlokPosition is examined. Each block whose header has high byte 0x55 becomes
            // one DataForFastTrends holding a DataSet with one table per section.
            string caption = FileImageStrings.FastTrends;

            List<DataForFastTrends> resultListDataTables = new List<DataForFastTrends>();
            int begin_block = b.LastBlokPosition + 1;
            if (bloks.Count <= begin_block)
            {
                return resultListDataTables;
            }

            for (int i = begin_block; i < bloks.Count; i++)///проход по блокам, Осциллограмма
            {
                List<ushort> data = ConvertData(caption + ". ", i, bloks, ref el);
                // Blocks of 5 words or fewer are rejected, because the header and date take words
                // 0 to 4.
                if (data.Count != 0 && data[0] >> 8 == 0x55 && data.Count > 5)
                {
                    DataSet dsTable = new DataSet(caption);
                    //Количество секций в осциллограмме
                    int iCountFastTrendsSections = CountFastTrendsSections(data[0]);
                    //количество регистров в секции в степени 2****
                    int iCountFastTrendsRegisters = CountFastTrendsRegisters(data[0]);
                    // If the date cannot be built, the current time is used and a Critical error
                    // is logged, so the block is still shown.
                    DateTime dt = DateTime.Now;
                    try
                    {
                        dt = DateTimeFastTrends(data);
                    }
                    catch (Exception)
                    {
                        string err = String.Format(FileImageStrings.ConversionErrorOfDateTimeInImageFileBlock_Format, caption, i);
                        el.Add(new ErrorDescription(ErrorDescription.ErrorType.Critical, err));
                    }
                    for (int iSection = 0; iSection < iCountFastTrendsSections; iSection++)///цикл по сехциям в блоке
                    {
                        try
                        {
                            // Word 5+section holds the section's scale value in thousandths, so
                            // 2500 gives 2.5. It is multiplied by ZoomKf of the fast trend at the
                            // same list index when that trend has a positive coefficient register.
                            double val = data[5 + iSection];
                            //Конечное значение быстрого тренда
                            val /= 1000;

                            // Samples follow the scale words, with section s starting at word 5 +
                            // sections + s*registers. With 3 sections of 16 registers, section 1
                            // starts at word 24.
                            List<ushort> lufSection = data.GetRange(5 + iCountFastTrendsSections + iSection * iCountFastTrendsRegisters, iCountFastTrendsRegisters);
                            int indexKoef = b.FastTrends[iSection].Kf_Reg;
                            if (indexKoef > 0)
                                val *= b.FastTrends[iSection].ZoomKf; //Тут умножается на соответствующий Kf ч-з его номер

                            List<double> lxy = CreateTrends(lufSection, val);

                            DataTable dataTable = new DataTable();
                            try
                            {
                                // The table name and Namespace come from the fast trend whose
                                // SectionPosition equals this section. If there is none, the table
                                // has no name of its own.
                                foreach (Parser.FastTrend fts in b.FastTrends)
                                {
                                    if (fts.SectionPosition == iSection)
                                    {
                                        dataTable.TableName = fts.Name;
                                        dataTable.Namespace = fts.RMS;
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
                            // One row per sample: block index, block time, section, sample index
                            // and scaled value.
                            for (int jindex = 0; jindex < lxy.Count; jindex++)
                            {
                                DataRow dr = dataTable.NewRow();
                                dr[0] = i;
                                dr[1] = dt;
                                dr[2] = iSection;
                                dr[3] = jindex;

                                dr[4] = lxy[jindex];

                                dataTable.Rows.Add(dr);
                            }
                            dsTable.Tables.Add(dataTable);
                        }
                        catch (Exception)
                        {
                            // Any failure in a section, such as a sample range past the end of the
                            // block or a missing fast trend entry, is logged as a Warning citing
                            // begin_block. Only that section is left out.
                            string err = String.Format(FileImageStrings.ConversionErrorOfDataInImageFileBlock_Format, caption, begin_block);
                            el.Add(new ErrorDescription(ErrorDescription.ErrorType.Warning, err));
                        }
                    }
                    DataForFastTrends dft = new DataForFastTrends(dt, dsTable);

                    resultListDataTables.Add(dft);
                }
                else//иначе если данных нет
                {
                    try
                    {
                        string er = "";
                        // An empty block throws on data[0], and the exception is ignored without a
                        // log entry. A wrong header is logged as a Warning, and a valid header
                        // with too few words as Critical.
                        if (data[0] >> 8 != 0x55)
                        {
                            er = String.Format(FileImageStrings.BlockIsNotRequiredOfType, caption, i);
                            el.Add(new ErrorDescription(ErrorDescription.ErrorType.Warning, er));
                        }
                        else
                        {
                            er = String.Format(FileImageStrings.ErrorInBlock_BlockMissed, caption, i);
                            el.Add(new ErrorDescription(ErrorDescription.ErrorType.Critical, er));
                        }


                    }
                    catch (Exception) { }
                }
            }

            return resultListDataTables;
        }
        #region CreateCountersWindow
        /// <summary>
        /// Создание окна счетчиков тренда.
        /// </summary>
        /// <param name="b">Параметры файла Beus.</param>
        /// <param name="bloks">Данные для образца.</param>
        /// <param name="el">Список ошибок.</param>
        /// <returns>Таблиц вида DataTable.</returns>
        /// <date>27.7.2012</date>
        /// <version>2.1</version>
        private static DataSet CreateCountersWindow(Beus b, List<string> bloks, ref ErrorList el)
        {
            // Scans every block after b.LastBlokPosition for the header word 0xAA00 and uses the
            // last one found. Its 13-word records are decoded into a running table and a
            // SumCounter table.
            string caption = FileImageStrings.ElectricityMeter;
            DataSet dsTable = new DataSet(caption);

            int begin_block = b.LastBlokPosition + 1;
            int block_CH_VS2100 = -1;
            if (bloks.Count > begin_block)
            {
                for (int i = begin_block; i < bloks.Count; i++)///проход по блокам
                {
                    List<ushort> data = ConvertData(caption + ". ", i, bloks, ref el);
                    // Every candidate block is converted here, and the chosen one is converted
                    // again below. When several blocks match, the later one wins.
                    if (data.Count != 0 && data[0] == 0xAA00)
                        block_CH_VS2100 = i;
                }
            }

            if (block_CH_VS2100 != -1)
            {
                List<ushort> data = ConvertData(caption + ". ", block_CH_VS2100, bloks, ref el);
                if (data.Count != 0 && data[0] == 0xAA00 && data.Count > 5)
                {
                    // Words 1 to 3 are the factors used to scale every counter value in the block.
                    int mult_t = data[1];
                    int mf = data[2];
                    int iTr = data[3];

                    DataTable dtAllCounter = new DataTable();
                    dtAllCounter.TableName = String.Format(FileImageStrings.SectionChart_Format, block_CH_VS2100);
                    dtAllCounter.Columns.Add("№", typeof(int));
                    dtAllCounter.Columns.Add(FileImageStrings.ColumnName_DateTime, typeof(DateTime));
                    dtAllCounter.Columns.Add("А+, кВт*час", typeof(double));
                    dtAllCounter.Columns.Add("A-, кВт*час", typeof(double));
                    dtAllCounter.Columns.Add("R+, кВАр*час", typeof(double));
                    dtAllCounter.Columns.Add("R-, кВАр*час", typeof(double));
                    dtAllCounter.Columns.Add("TYPE", typeof(int));
                    dsTable.Tables.Add(dtAllCounter);

                    DataTable dtLastCounter = new DataTable("SumCounter");
                    dtLastCounter.Columns.Add("№", typeof(int));
                    dtLastCounter.Columns.Add(FileImageStrings.ColumnName_DateTime, typeof(DateTime));
                    dtLastCounter.Columns.Add("А+, кВт*час", typeof(double));
                    dtLastCounter.Columns.Add("A-, кВт*час", typeof(double));
                    dtLastCounter.Columns.Add("R+, кВАр*час", typeof(double));
                    dtLastCounter.Columns.Add("R-, кВАр*час", typeof(double));
                    dtLastCounter.Columns.Add("TYPE", typeof(int));
                    dsTable.Tables.Add(dtLastCounter);

                    // Records start at word 4, and each is 13 words long: a type, four date words
                    // read by DateTimeFastTrends, then four 32-bit counters as high/low word
                    // pairs.
                    int index = 4;
                    for (; index < data.Count; )//проход по записям счетчика
                    {
                        List<ushort> lufStep = data.GetRange(index, 13);
                        List<object> ldData = new List<object>();
                        ldData.Add(dtAllCounter.Rows.Count + 1);

                        int type = lufStep[0];
                        DateTime dt;
                        try
                        {
                            dt = DateTimeFastTrends(lufStep);
                            ldData.Add(dt);
                        }
                        catch (Exception)
                        {
                            // A bad date skips the whole 13-word record, and the error cites
                            // begin_block rather than the chosen block.
                            string err = String.Format(FileImageStrings.ConversionErrorOfDateTimeInImageFileBlock_Format, caption, begin_block);
                            el.Add(new ErrorDescription(ErrorDescription.ErrorType.Critical, err));
                            index += 13;
                            continue;
                        }
                        int istep = 5;
                        while (istep < 13)
                        {
                            try
                            {
                                // The high word comes first, so high 0x0001 and low 0x0000 give
                                // 65536. The value is then ival*mf*mult_t/(2*iTr), so 1000 with mf
                                // 2, mult_t 10 and iTr 5 gives 2000. Because the divisor is a
                                // double, an iTr of 0 yields infinity or NaN instead of throwing.
                                int ival = lufStep[istep] << 16;
                                ival |= lufStep[istep + 1];
                                double res = (double)ival * mf * mult_t / (2d * iTr);
                                ldData.Add(res);
                            }

                            catch (Exception)
                            {
                                string err = String.Format(FileImageStrings.ConversionErrorOfDataInImageFileBlock_Format, caption, begin_block);
                                el.Add(new ErrorDescription(ErrorDescription.ErrorType.Critical, err));
                                ldData.Add(0);
                            }
                            istep += 2;
                        }

                        // ldData ends as number, time, A+, A-, R+, R- and type, matching the seven
                        // columns of both tables.
                        ldData.Add(type);
                        // Type 1 records go to the running table, numbered in order. Type 0
                        // records go to SumCounter, always numbered 1. Records of any other type
                        // are decoded but dropped.
                        if (type == 1)
                        {
                            DataRow dr = dtAllCounter.NewRow();
                            dr[0] = ldData[0];
                            dr[1] = dt;
                            dr[2] = ldData[2];
                            dr[3] = ldData[3];
                            dr[4] = ldData[4];
                            dr[5] = ldData[5];
                            dr[6] = ldData[6];

                            dtAllCounter.Rows.Add(dr);
                        }
                        else if (type == 0)
                        {
                            DataRow dr = dtLastCounter.NewRow();
                            dr[0] = 1;
                            dr[1] = dt;
                            dr[2] = ldData[2];
                            dr[3] = ldData[3];
                            dr[4] = ldData[4];
                            dr[5] = ldData[5];
                            dr[6] = ldData[6];

                            dtLastCounter.Rows.Add(dr);
                        }
                        index += 13;
                    }
                }
                else//иначе если данных нет
                {
                    string er = "";
                    // The chosen block had the 0xAA00 header when it was scanned, so this branch
                    // normally reports a block of 5 words or fewer as missing data.
                    if (data[0] != 0xAA00)
                    {
                        er = String.Format(FileImageStrings.BlockIsNotRequiredOfType, caption, block_CH_VS2100);
                        el.Add(new ErrorDescription(ErrorDescription.ErrorType.Warning, er));
                    }
                    else
                    {
                        er = String.Format(FileImageStrings.ErrorInBlock_BlockMissed, caption, block_CH_VS2100);
                        el.Add(new ErrorDescription(ErrorDescription.ErrorType.Critical, er));
                    }
                }
            }
            // With no matching block, an empty DataSet is returned rather than null.
            return dsTable;
        }
        #endregion
    }
}
