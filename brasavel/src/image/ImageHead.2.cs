/*
 * Parses the text header at the start of a stream into installation, version, serial-number and
 * date fields. The constructor calls ReadHeadAV. That reads the header with ReadBlockHead, splits
 * it on '-', converts each token with ImageTools.str2ushort and maps the numbers to properties by
 * position. ReadHead maps a longer 20-token layout, including text serial numbers and packed hex
 * dates, through the shared GetSymbol, GetShortDataTime and GetFullDataTime helpers.
 * IsCorrectConfig compares the parsed ISA with a Beus object. TabControlEx is a TabControl that
 * adds TabPageEx pages by key.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Parser;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;

namespace image
{
    /// <summary>
    /// Структура буфера шлейфа
    /// </summary>
    [Serializable]
    public class ImageHead
    {
        /// <summary>
        /// Raw ushort taken from the first number after the "A0" marker. ISA2STR renders it as
        /// text.
        /// </summary>
        ushort isa = 0;
        string place=string.Empty;
        string node = string.Empty;
        string hole=string.Empty;
        uint serial_number = 0;
        /// <summary>
        /// Set by the parsers from a month/day word and an hour/minute word. In ReadHeadAV the year
        /// is a placeholder, so only month, day, hour and minute carry data.
        /// </summary>
        DateTime dt_read;
        /// <summary>
        /// Keeps "0" until a parser overwrites it.
        /// </summary>
        string version = "0";
        ushort blocks_count = 0;
        List<ErrorDescription> error = new List<ErrorDescription>();
        /// <summary>
        /// A null stream is rejected before any read. Any format error raised while parsing
        /// propagates out of the constructor, so no partly parsed instance is returned.
        /// </summary>
        public ImageHead(Stream st)
        {
            if (st != null)
            {
                ReadHeadAV(st);
            }
            else
            {
                throw new ImageExeption("Поток данных не доступен.");
            }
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
                long n = 0;
                // DivRem returns the quotient and puts the remainder in n, so the remainder is
                // printed first. For isa = 1234: d = 12, n = 34, giving "34.012".
                long d = Math.DivRem((long)isa, 100, out n);
                return string.Format("{0:D}.{1:D3}", n, d);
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
        /// <summary>
        /// Дата и время считывания образа
        /// </summary>
        public DateTime ReadDateKSU
        {
            get {return dt_read;}
            set {dt_read=value;}
        }
        public string SoftVersion
        {
            get { return version; }
            set { version = value; }
        }
        public ushort BlocksCount
        {
            get {return blocks_count;}
            set {blocks_count = value;}
        }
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
        /// <summary>
        /// Of the two parsing methods, only ReadHead fills these fields. After ReadHeadAV they keep
        /// their default values unless set through the properties.
        /// </summary>
        string nameSU;
        string serialNumberSU;
        DateTime manufactureDateSU;
        string nameKSU;
        string serialNumberKSU;
        DateTime manufactureDateKSU;
        DateTime generationDateKSU;
        DateTime installationDateKSU;
        DateTime lastTurnDate;
        DateTime lastShutdownDate;
        public List<ErrorDescription> Errors
        {
            get { return error; }
        }
        /// <summary>
        /// The raw header text before the first ':'. It is kept by ReadHeadAV so callers can show
        /// exactly what was parsed.
        /// </summary>
        string hexHeaderString;
        public string HexHeaderString
        {
            get { return hexHeaderString; }
        }

        /// <summary>
        /// Считать из файла данные заголовка
        /// </summary>
        /// <param name="sr">Поток для считывания</param>
        void ReadHead(Stream sr)
        {
            string hexWorld = ReadBlockHead(sr);
            // Tokens keep their text form here. Later regions in this method read some of them
            // directly as decimal text or as packed hex digit pairs, not through the converted
            // values.
            List<string> hexList = new List<string>(hexWorld.Split(new char[] { '-' }));
            if (hexList[0] != "A0")
            { 
                throw new ImageExeption("Ошибка формата заголовка."); 
            }
            // This layout needs the "A0" marker plus 19 fields.
            if (hexList.Count != 20)
            {
                throw new ImageExeption("Ошибка формата заголовка."); 
            }
            hexList.RemoveAt(0);
            List<UInt16> value = new List<UInt16>();
            // Only the first ten fields are numeric words. The rest are decoded per region from
            // hexList, whose indices line up with value after the marker was removed.
            for (int i = 0; i < 10; i++)
            {
                string hexWord = hexList[i].ToString();
                ErrorDescription err = null;
                UInt16 a = ImageTools.str2ushort(hexWord, out err);
                if (err!=null)
                    if (err.IsWarning || err.IsCritical)
                    { throw new ImageExeption("Ошибка формата заголовка."); }
                value.Add(a);
            }
            #region Признак МУ
            ISA=value[0];
            #endregion
            #region Место установки СУ
            Place=value[1].ToString();
            #endregion
            #region Узел установки СУ
            Node = value[2].ToString();
            #endregion
            #region Номер лючка установки СУ
            Hole = value[3].ToString();
            #endregion
            #region Модель системы управления
            // Convert.ToUInt32 parses the token text as a decimal number, and D5 zero-pads it. For
            // example, "123" becomes "00123".
            nameSU = string.Format("{0:D5}", Convert.ToUInt32(hexList[5]));
            #endregion
            #region Дата считывания заголовка из КСУ
            uint year = value[6];
            long day = 0;
            // value[7] packs month*100+day and value[8] packs hour*100+minute. For example, 1231
            // and 1405 give 31 December at 14:05.
            long month = Math.DivRem((long)value[7], 100, out day);
            long minute = 0;
            long hour = Math.DivRem((long)value[8], 100, out minute);
            try
            {
                if ((month == 2) && (day == 29))
                {
                    ReadDateKSU = new DateTime((int)year, (int)month, (int)day, (int)hour, (int)minute, 0);
                }
                else
                {
                    // A zero month or day is replaced by 1 January so the DateTime constructor
                    // does not throw. Other out-of-range parts still throw and are wrapped below.
                    if ((month == 0) || (day == 0))
                    {
                        month = 1;
                        day = 1;
                        ReadDateKSU = new DateTime((int)year, (int)month, (int)day, (int)hour, (int)minute, 0);
                    }
                    else
                    {
                        ReadDateKSU = new DateTime((int)year, (int)month, (int)day, (int)hour, (int)minute, 0);
                    }
                }
            }
            catch (Exception ex) { throw new ImageExeption("Ошибка формата заголовка.", ex); }
            #endregion
            // The version word holds hundredths. For example, 123 becomes 1.23, printed with the
            // current culture's decimal separator.
            SoftVersion = (Convert.ToDouble(value[9]) / 100).ToString();
            #region Серийный номер СУ
            StringBuilder sb = new StringBuilder();
            string hexWord1 = hexList[10];
            // Each pair of hex digits is one character code decoded by GetSymbol. For example,
            // "4142" gives "AB".
            for (int i = 0; i < hexWord1.Length; i += 2)
            {
                UInt16 iAscii = Convert.ToUInt16(hexWord1.Substring(i, 2), 16);
                sb.Append(ImageHead.GetSymbol(iAscii));
            }
            SerialNumberSU = sb.ToString();
            #endregion
            #region Дата производства СУ
            year = 2000;
            // The date token packs hex digit pairs: year offset from 2000, month and day. For
            // example, "150A1F" gives 2015-10-31.
            year = year + Convert.ToUInt16(hexList[11].Substring(0, 2).Trim(), 16);
            month = Convert.ToUInt16(hexList[11].Substring(2, 2).Trim(), 16);
            day = Convert.ToUInt16(hexList[11].Substring(4, 2).Trim(), 16);
            ManufactureDateSU = GetShortDataTime((ushort)year, (ushort)month, (ushort)day);
            #endregion
            #region Модель комплекса средств измерений
            NameKSU = "Эталон " + string.Format("{0:D5}", Convert.ToUInt32(hexList[12]));
            #endregion
            #region Серийный номер КСУ
            // The builder is reused, so it must be emptied first. Otherwise the KSU serial would
            // start with the SU serial.
            int len = sb.Length;
            if (len > 0)
            {
                sb.Remove(0, len);
            }
            string hexWord2 = hexList[13];
            for (int i = 0; i < hexWord2.Length; i += 2)
            {
                UInt16 iAscii = Convert.ToUInt16(hexWord2.Substring(i, 2), 16);
                sb.Append(ImageHead.GetSymbol(iAscii));
            }
            SerialNumberKSU = sb.ToString();
            #endregion
            #region Дата изготовления КСУ
            year = 2000;
            year = year + Convert.ToUInt16(hexList[14].Substring(0, 2).Trim(), 16);
            month = Convert.ToUInt16(hexList[14].Substring(2, 2).Trim(), 16);
            day = Convert.ToUInt16(hexList[14].Substring(4, 2).Trim(), 16);
            ManufactureDateKSU = GetShortDataTime((ushort)year, (ushort)month, (ushort)day);
            #endregion
            #region Дата формирования КСУ
            year = 2000;
            year = year + Convert.ToUInt16(hexList[15].Substring(0, 2).Trim(), 16);
            month = Convert.ToUInt16(hexList[15].Substring(2, 2).Trim(), 16);
            day = Convert.ToUInt16(hexList[15].Substring(4, 2).Trim(), 16);
            GenerationDateKSU = GetShortDataTime((ushort)year, (ushort)month, (ushort)day);
            #endregion
            #region Дата ввода в эксплуатацию КСУ 
            year = 2000;
            year = year + Convert.ToUInt16(hexList[16].Substring(0, 2).Trim(), 16);
            month = Convert.ToUInt16(hexList[16].Substring(2, 2).Trim(), 16);
            day = Convert.ToUInt16(hexList[16].Substring(4, 2).Trim(), 16);
            InstallationDateKSU = GetShortDataTime((ushort)year, (ushort)month, (ushort)day);
            #endregion
            #region Время последнего включения/выключения
            year = 2000;
            year = year + Convert.ToUInt16(hexList[17].Substring(0, 2).Trim(), 16);
            month = Convert.ToUInt16(hexList[17].Substring(2, 2).Trim(), 16);
            day = Convert.ToUInt16(hexList[17].Substring(4, 2).Trim(), 16);
            // Full timestamps add hex pairs for hour, minute and second at offsets 6, 8 and 10. An
            // invalid combination throws because the flag passed is false.
            ushort turnHour = Convert.ToUInt16(hexList[17].Substring(6, 2).Trim(), 16);
            ushort turnMinute = Convert.ToUInt16(hexList[17].Substring(8, 2).Trim(), 16);
            ushort turnSecond = Convert.ToUInt16(hexList[17].Substring(10, 2).Trim(), 16);
            LastTurnDate = GetFullDataTime((ushort)year, (ushort)month, (ushort)day, (ushort)turnHour, (ushort)turnMinute, (ushort)turnSecond, false);
            #endregion
            #region Дата и время последнего отключения СУ 
            year = 2000;
            year = year + Convert.ToUInt16(hexList[18].Substring(0, 2).Trim(), 16);
            month = Convert.ToUInt16(hexList[18].Substring(2, 2).Trim(), 16);
            day = Convert.ToUInt16(hexList[18].Substring(4, 2).Trim(), 16);
            turnHour = Convert.ToUInt16(hexList[18].Substring(6, 2).Trim(), 16);
            turnMinute = Convert.ToUInt16(hexList[18].Substring(8, 2).Trim(), 16);
            turnSecond = Convert.ToUInt16(hexList[18].Substring(10, 2).Trim(), 16);
            LastShutdownDate = GetFullDataTime((ushort)year, (ushort)month, (ushort)day, (ushort)turnHour, (ushort)turnMinute, (ushort)turnSecond, false);
            #endregion
        }

        /// <summary>
        /// Получает дату и время
        /// </summary>
        /// <param name="year">Год</param>
        /// <param name="month">Месяц</param>
        /// <param name="day">День</param>
        /// <param name="hour">Час</param>
        /// <param name="minute">Минута</param>
        /// <param name="second">Секунда</param>
        /// <param name="isShowDateTimeErrorsJournalRows">Для журнала КСУ. По умолчанию - FALSE.
        /// Значение TRUE - в случае некорректных параметров даты вернется дата 01.01.2000.
        /// Значение FALSE - в случае некорректных параметров даты сгенерируется исключение System.Exception</param>
        /// <returns>Дата и время</returns>
        public static DateTime GetFullDataTime(int year, int month, int day,
            int hour, int minute, int second, bool isShowDateTimeErrorsJournalRows)
        {
            // Any exception from the DateTime constructor, such as an out-of-range day, is caught
            // here. The flag then decides between the fixed fallback date and rethrowing.
            try
            {
                return new DateTime(year, month, day, hour, minute, second);
            }
            catch (Exception)
            {
                if (isShowDateTimeErrorsJournalRows)
                {
                    return new DateTime(2000, 1, 1, 0, 0, 0);
                }
                else
                {
                    // The new exception carries no message or inner exception, so the original
                    // cause is not kept.
                    throw new Exception();
                }
            }
        }

        /// <summary>
        /// Header dates use zero to mean "not set". Any zero part yields 0001-01-01, the smallest
        /// DateTime. Nonzero but invalid parts, such as month 13, still throw from the constructor.
        /// </summary>
        public static DateTime GetShortDataTime(ushort year, ushort month, ushort day)
        {
            if ((year == 0) || (month == 0) || (day == 0))
            {
                year = 1;
                month = 1;
                day = 1;
                return new DateTime(year, month, day);
            }
            else
            {
                return new DateTime(year, month, day);
            }
        }

        /// <summary>
        /// Преобразовать код ASCII в Unicode
        /// </summary>
        /// <param name="SymbolCode">код ASCII</param>
        /// <returns>символ</returns>
        static string GetSymbol(ushort SymbolCode)
        {
            // Space, Latin letters, digits and ASCII punctuation decode as ASCII. Codes 0xC0–0xFF
            // decode through code page 1251, which maps them to Cyrillic letters. Every other code
            // also goes through ASCII, which turns bytes above 0x7F into '?'. The cast to byte
            // keeps only the low 8 bits.
            if (SymbolCode == 0x20)
            {
                return " ";
            }
            else if ((SymbolCode >= 0x41) && (SymbolCode <= 0x5A))
            {
                return (System.Text.Encoding.ASCII.GetString(new byte[1] { (byte)SymbolCode }));
            }
            else if ((SymbolCode >= 0x61) && (SymbolCode <= 0x7A))
            {
                return (System.Text.Encoding.ASCII.GetString(new byte[1] { (byte)SymbolCode }));
            }
            else if ((SymbolCode >= 0xC0) && (SymbolCode <= 0xDF))
            {
                return (System.Text.Encoding.GetEncoding(1251).GetString(new byte[1] { (byte)SymbolCode }));
            }
            else if ((SymbolCode >= 0xE0) && (SymbolCode <= 0xFF))
            {
                return (System.Text.Encoding.GetEncoding(1251).GetString(new byte[1] { (byte)SymbolCode }));
            }
            else if ((SymbolCode >= 0x30) && (SymbolCode <= 0x39))
            {
                return (System.Text.Encoding.ASCII.GetString(new byte[1] { (byte)SymbolCode }));
            }
            else if ((SymbolCode >= 0x21) && (SymbolCode <= 0x2F))
            {
                return (System.Text.Encoding.ASCII.GetString(new byte[1] { (byte)SymbolCode }));
            }
            else if ((SymbolCode >= 0x3A) && (SymbolCode <= 0x40))
            {
                return (System.Text.Encoding.ASCII.GetString(new byte[1] { (byte)SymbolCode }));
            }
            else if ((SymbolCode >= 0x5B) && (SymbolCode <= 0x60))
            {
                return (System.Text.Encoding.ASCII.GetString(new byte[1] { (byte)SymbolCode }));
            }
            else
            {
                return (System.Text.Encoding.ASCII.GetString(new byte[1] { (byte)SymbolCode }));
            }
        }

        void ReadHeadAV(Stream sr)
        {
            string hexWorld = ReadBlockHead(sr);
            // Stored before any validation, so the text is available even when parsing below
            // throws.
            hexHeaderString = hexWorld;
            List<string> hexList = new List<string>(hexWorld.Split(new char[] { '-' }));
            if (hexList[0] != "A0")
            {
                throw new ImageExeption("Ошибка формата заголовка.");
            }
            // This layout needs the "A0" marker plus 14 fields, and every one of them must convert
            // to a number.
            if (hexList.Count != 15)
            {
                throw new ImageExeption("Ошибка формата заголовка.");
            }
            hexList.RemoveAt(0);
            List<UInt16> value = new List<UInt16>();

            foreach (string s in hexList)
            {
                ErrorDescription err = null;
                UInt16 a = ImageTools.str2ushort(s, out err);
                if (err != null)
                    if (err.IsWarning || err.IsCritical)
                    { throw new ImageExeption("Ошибка формата заголовка."); }
                value.Add(a);
            }
            #region Признак МУ
            ISA = value[0];
            #endregion
            #region Место установки СУ
            // Zero-padded to five digits. For example, 42 becomes "00042".
            Place = value[1].ToString("00000");
            #endregion
            #region Узел установки СУ
            Node = value[2].ToString();
            #endregion
            // value[4] and value[10] can carry a four-character text prefix for the node.
            // BitConverter returns bytes in machine order, so on little-endian hardware b[1] is
            // the high byte. That is why the high byte is decoded before the low byte below.
            byte[] b1 = BitConverter.GetBytes(value[4]);
            byte[] b2 = BitConverter.GetBytes(value[10]);
            // If all four bytes are spaces or all are zero, there is no prefix and only the padded
            // number is used.
            if (((b1[0] == 0x20) && (b1[1] == 0x20) && (b2[0] == 0x20) && (b2[1] == 0x20)) ||
                ((b1[0] == 0) && (b1[1] == 0) && (b2[0] == 0) && (b2[1] == 0))
            )
            {
                Node = value[2].ToString("00000");
            }
            else
            {
                Node = GetSymbol(b1[1]) + GetSymbol(b1[0]) + GetSymbol(b2[1]) + GetSymbol(b2[0]);
                // For example, value[4] = 0x4142, value[10] = 0x2020 and value[2] = 7 give "AB  ",
                // trimmed to "AB", and then "AB-7".
                Node = Node.Trim() + "-" + value[2].ToString();
            }
            Hole = value[3].ToString();
            // value[11] and value[12] give the same optional text prefix for Hole, using the same
            // space-or-zero rule.
            byte[] b3 = BitConverter.GetBytes(value[11]);
            byte[] b4 = BitConverter.GetBytes(value[12]);
            if (((b3[0] == 0x20) && (b3[1] == 0x20) && (b4[0] == 0x20) && (b4[1] == 0x20)) ||
                ((b3[0] == 0) && (b3[1] == 0) && (b4[0] == 0) && (b4[1] == 0))
            )
            {
                Hole = value[3].ToString("00000");
            }
            else
            {
                Hole = GetSymbol(b3[1]) + GetSymbol(b3[0]) + GetSymbol(b4[1]) + GetSymbol(b4[0]);
                Hole = Hole.Trim() + "-" + value[3].ToString();
            }
            SoftVersion = value[9].ToString();
            try
            {
                // Inserts a comma before the last two digits, so 123 becomes "1,23". For values
                // below 10 the insert index is negative and Insert throws. The catch then leaves
                // the plain digits, so 5 stays "5". For 10–99 the comma goes first, so 45 becomes
                // ",45".
                SoftVersion = SoftVersion.Insert(SoftVersion.Length - 2, ",");
            }
            catch (Exception ) { }
            BlocksCount = value[13];

            ushort U11 = value[5];
            ushort U10 = value[6];
            // value[5] is the high word and value[6] the low word. For example, 0x0001 and 0x0002
            // give 65538.
            SerialNum = (((uint)U11 << 16) | U10);
            long day = 0;
            long month = Math.DivRem((long)value[7], 100, out day);
            long minute = 0;
            long hour = Math.DivRem((long)value[8], 100, out minute);
            try
            {
                if ((month == 2) && (day == 29))
                {
                    // Year 4 is a leap year, so 29 February can be built. The header carries no
                    // year here.
                    ReadDateKSU = new DateTime(4, (int)month, (int)day, (int)hour, (int)minute, 0);
                }
                else
                {
                    if ((month == 0) || (day == 0))
                    {
                        month = 1;
                        day = 1;
                        // Year 1 is a placeholder. The month/day and hour/minute packing is the
                        // same as in ReadHead.
                        ReadDateKSU = new DateTime(1, (int)month, (int)day, (int)hour, (int)minute, 0);
                    }
                    else
                    {
                        ReadDateKSU = new DateTime(1, (int)month, (int)day, (int)hour, (int)minute, 0);
                    }
                }
            }
            catch (Exception e) { throw new ImageExeption("Ошибка формата даты считывания хронологии. ", e); }
        }

        /// <summary>
        /// Считает блок хронологии 
        /// </summary>
        /// <param name="sr">Поток</param>
        string ReadBlockHead(Stream sr)
        {
            string h = "";
            // The header is a fixed 155 bytes, taken in a single Read call. A shorter result from
            // that call is treated as a format error.
            byte[] block0 = new byte[155];
            int s = sr.Read(block0, 0, 155);
            // Rewinds to the start, so the stream must be seekable. Code that reads the stream
            // after construction starts again at the beginning.
            sr.Position = 0;
            if (s != 155)
            { throw new ImageExeption("Ошибка формата заголовка."); }
            h = System.Text.Encoding.ASCII.GetString(block0);
            // Only the text before the first ':' is the header. If there is no ':', all 155
            // characters are returned.
            string[] gg = h.Split(new char[] { ':' });
            h = gg[0];
            return h;
        }
        /// <summary>
        /// Проверить заголовок образа на корректность
        /// </summary>
        /// <param name="beus">Проверяемый объект БЭУС</param>
        /// <returns>true - корректен</returns>
        public bool IsCorrectConfig(Beus beus)
        {
            // A missing Beus or missing IDD counts as a mismatch rather than an error. Otherwise
            // the check compares only the ISA values.
            if (beus == null)
                return false;
                   if (beus.IDD == null)
                      return false;
            return (this.ISA == beus.IDD.ISA);
        }
    }

    /// <summary>
    /// Класс для TabControl
    /// </summary>
    public class TabControlEx : TabControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Инициализация TabControlEx
        /// </summary>
        public TabControlEx() : base()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Добавить TabPageEx
        /// </summary>
        public void AddTabPageEx(string key, string text, int t)
        {
            // t is passed straight to the TabPageEx constructor. Name is set to key so the page
            // can later be found by key through the TabPages collection.
            TabPageEx page = new TabPageEx(t);
            page.Name = key;
            page.Text = text;
            this.TabPages.Add(page);
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose, not from
            // finalization. base.Dispose always runs afterwards.
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TabControlEx
            // 
            this.ResumeLayout(false);
        }
        #endregion
    }
}
