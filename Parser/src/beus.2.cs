/*
 * Loads an XML configuration file and turns its header, enumerations and data blocks into typed
 * objects, logging each problem it finds in ErrorList as a Message, Warning or Critical entry.
 * ReadHead, or ReadConfigHeader which wraps it, must run first: it resets state, loads the file
 * into the shared doc field and reads the header. It throws ParserExeption when the file, the XML,
 * the root tag or the header is unusable. ParserXML then reuses doc, parses enumerations before
 * the blocks that reference them through FindEnum, runs an integrity check over block types and
 * positions, and reads launch blocks last. Most Find helpers return 0, an empty string, false or
 * black for missing input and log a Warning for malformed values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Drawing;
using System.Globalization;

namespace Parser
{
    /// <summary>
    /// Holds the parse results and the error list for one configuration file; an instance can be
    /// read again because ReadHead resets most of its state first.
    /// </summary>
    public class Beus
    {
        /// <summary>
        /// Path opened by ReadHead; it starts empty, so an instance made with the parameterless
        /// constructor fails the existence check unless FileName is set before reading.
        /// </summary>
        private string _file_name = "";
        /// <summary>
        /// Set only by Idd; it is null when the header tag is missing, which ReadHead turns into an
        /// exception.
        /// </summary>
        private Idd _idd = null;
        /// <summary>
        /// Null until Enumerations finds its block, and null again if it does not; FindEnum treats
        /// null as "no enumeration", so every enum check in the later block parsers then warns.
        /// </summary>
        private List<Enum> _enums = null;
        private Settings _settings = null;
        private SettingsChange _setttings_changes = null;
        private List<Measure> _measures = null;
        private SystemMessages _sysmess = null;
        private State _states = null;
        private List<Transient> _transient = null;        
        /// <summary>
        /// The loaded document shared by ReadHead, which fills it, and ParserXML, which reads it
        /// again; ParserXML does not load the file itself.
        /// </summary>
        private XmlDocument doc;
        /// <summary>
        /// Created once per instance and emptied at the start of each ReadHead, so entries from the
        /// constructor or an earlier run do not survive a new read.
        /// </summary>
        ErrorList erlist = new ErrorList();
        private List<Mixed> _mixed = null;
        private List<FastTrend> _ft = null;
        private List<Launches> _launches = null;

        /// <summary>
        /// Блоки запуска
        /// <para>
        /// Заполняется методом ParserXML()
        /// </para>
        /// </summary>
        public List<Launches> LaunchesBlocks { get { return _launches; } set { _launches = value; } }
        /// <summary>
        /// Имя файла образа
        /// </summary>
        public string FileName { get { return _file_name; } set  { _file_name = value; } }
        /// <summary>
        /// Информация об образе
        /// </summary>
        public Idd IDD { get { return _idd;} set { _idd = value; } }
        /// <summary>
        /// Список Перечислений
        /// </summary>
        public List<Enum> Enums { get { return _enums; } set { _enums = value; } }
        /// <summary>
        /// Настройки
        /// </summary>
        public Settings Settings { get { return _settings; } set { _settings = value; } }
        /// <summary>
        /// Settings-change block; it is set by SettingChangesBlock from attributes only and is null
        /// when that block is absent.
        /// </summary>
        public SettingsChange SettingsChanges { get { return _setttings_changes; } set { _setttings_changes = value; } }
        /// <summary>
        /// Блоки измерения
        /// </summary>
        public List<Measure> Measures { get { return _measures; } set { _measures = value; } }
        /// <summary>
        /// Блок системных сообщений
        /// </summary>
        public SystemMessages SystemMessages { get { return _sysmess; } set { _sysmess = value; } }
        /// <summary>
        /// Блок состояний 
        /// </summary>
        public State States { get { return _states; } set { _states = value; } }
        /// <summary>
        /// Блоки переходных процессов
        /// </summary>
        public List<Transient> Transient { get { return _transient; } set { _transient = value; } }
        /// <summary>
        /// Блоки смешаных сообщенй
        /// </summary>
        public List<Mixed> MixedBlocks { get { return _mixed; } set { _mixed = value; } }
        /// <summary>
        /// Entries from every fast_trends_block element, merged into one list; after ParserXML this
        /// is a list, possibly empty, and not null.
        /// </summary>
        public List<FastTrend> FastTrends { get { return _ft; } set { _ft = value; } }
        /// <summary>
        /// Список обнаруженых ошибок формата конфигурации
        /// </summary>
        public ErrorList ErrorList { get { return erlist; } }
        /// <summary>
        /// Возвращает позицию последнего блока в файле конфигурации
        /// </summary>
        public int LastBlokPosition 
        {
            // Collects the Position of each parsed block and returns the largest. Absent single
            // blocks and null list entries add 0, so an empty parse returns 0. Example: Settings
            // at 3, States at 7 and measures at 5 and 9 give the list 3, 0, 0, 7, 5, 9, which
            // sorts to end in 9. Enumerations and fast trends are not counted.
            get
            {
                int pos = 0;
                List<int> sortL = new List<int>();
                //блоки
                sortL.Add((Settings != null) ? Settings.Position : 0);
                sortL.Add((SettingsChanges != null) ? SettingsChanges.Position : 0);
                sortL.Add((SystemMessages != null) ? SystemMessages.Position : 0);
                sortL.Add((States != null) ? States.Position : 0);
                // A null list, as before ParserXML has run, is read as empty rather than failing.
                foreach (Measure m in Measures ?? new List<Measure>())
                {
                    sortL.Add((m != null) ? m.Position : 0);
                }
                foreach (Transient tr in Transient ?? new List<Transient>())
                {
                    sortL.Add((tr != null) ? tr.Position : 0);
                }
                foreach (Mixed mix in MixedBlocks ?? new List<Mixed>())
                {
                    sortL.Add((mix != null) ? mix.Position : 0);
                }
                foreach (Launches l in LaunchesBlocks ?? new List<Launches>())
                {
                    sortL.Add((l != null) ? l.Position : 0);
                }

                //поиск максимального
                sortL.Sort();
                if (sortL.Count != 0)
                {
                    // After the ascending sort the maximum is the last element.
                    pos = sortL[sortL.Count - 1];
                }
                return pos;
            }
        }
        /// <summary>
        /// конструктор
        /// </summary>
        public Beus()
        {
            // A fresh instance starts with a Critical "not initialized" entry, so a caller who
            // checks ErrorList before any read sees it as unusable; ReadHead clears that entry.
            ErrorList.Add(ErrorDescription.ErrorType.Critical, ParserStrings.ConfirationClassNotInitialized);
        }
        /// <summary>
        /// Конструктор 
        /// </summary>
        /// <param name="file">Имя файла</param>
        public Beus(string file)
            :this()
        {
            // Only stores the path; nothing is opened until ReadHead runs.
            FileName = file;
        }
        #region ICSCBEUSparser
        /// <summary>
        /// Считывает шапку образа
        /// <para>
        /// Данный метод обнуляет объекты списков Enums и типа Idd которые перед работой должны быть созданы
        /// </para>
        /// </summary>
        public void ReadHead()
        {
            // Drops the results of an earlier read so a failed read leaves no stale header or
            // block data. SettingsChanges, MixedBlocks, FastTrends and LaunchesBlocks are not
            // cleared here; they keep their old values until ParserXML replaces them.
            _idd = null;
            _enums = null;
            _settings = null;
            _measures = null;
            _sysmess = null;
            _states = null;
            _transient = null;

            // Empties all earlier messages, including the constructor's Critical entry. Each
            // failure below both records its message and throws it, so callers can rely on either
            // the exception or ErrorList.
            ErrorList.Clear();
            XmlNode n;

            //проверяет файл на существование
            if (!File.Exists(FileName))
            {
                // A missing file is fatal: the message goes to ErrorList and is thrown as
                // ParserExeption before doc is replaced.
                string errStr = string.Format(ParserStrings.FileNotExists_Format, FileName);
                ErrorList.Add(ErrorDescription.ErrorType.Critical, errStr);
                throw new ParserExeption(errStr);
            }
            

            //считать фаил
            doc = new XmlDocument();
            try
            {
                // Comments are skipped during load so they never appear among ChildNodes; several
                // parsers below treat every child node of a block as an entry without checking its
                // name.
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreComments = true;
                using (XmlReader reader = XmlReader.Create(FileName ,settings))
                {
                    doc.Load(reader);
                }
               
            }
            catch (XmlException exp)
            {
                // Only malformed XML is caught and wrapped, and the original exception is kept as
                // the inner one; other failures while opening the file, such as access errors,
                // pass through unchanged.
                string errStr = ParserStrings.ErrorOfXMLFileStack + exp.Message;
                ErrorList.Add(ErrorDescription.ErrorType.Critical, errStr);
                throw new ParserExeption(errStr, exp);
            }
            //Найдем главный узел
            n = doc.SelectSingleNode(_xmltags.BEUS);
            // The root element is the anchor for every later lookup in both ReadHead and
            // ParserXML, so its absence is fatal.
            if (n == null)
            {
                string errStr = string.Format(ParserStrings.MainTagNotFound_Format, 
                    ParserStrings.ErrorOfImageFileDiscription, _xmltags.BEUS);
                ErrorList.Add(ErrorDescription.ErrorType.Critical, errStr);
                throw new ParserExeption(errStr);
            }

            //Парсим  блок IDD
            Idd(n);

            //Проверяет существование блоков
            if (IDD == null) 
            {
                string errStr = string.Format(ParserStrings.HeaderTagNotFound_Format, 
                    ParserStrings.ErrorOfImageFileDiscription, _xmltags.IDD);
                ErrorList.Add(ErrorDescription.ErrorType.Critical, errStr);
                throw new ParserExeption(errStr);
            }

            // A zero ISA only produces a warning; the header still counts as read and the method
            // returns normally.
            if (IDD.ISA == 0) ErrorList.Add(ErrorDescription.ErrorType.Warning, ParserStrings.ISAValueIsZero);
        }
        /// <summary>
        /// Читает xml шапку конфигурации
        /// <para>
        /// Данный метод обнуляет объекты типа Idd и списков Enums которые перед работой должны быть созданы
        /// </para>
        /// </summary>
        public void ReadConfigHeader()
        {
            try
            {
                // Any ParserExeption from ReadHead is rethrown below as a second one with a
                // general message and the original as its inner exception. ErrorList then ends
                // with both the specific and the general Critical entry.
                ReadHead();
            }
            catch (ParserExeption exp)
            {
                //ошибка в образе
                string errStr = string.Format(ParserStrings.ErrorCriticalOfConfigurationFileParsing);
                ErrorList.Add(ErrorDescription.ErrorType.Critical, errStr);
                throw new ParserExeption(errStr, exp);
            }
        }
        /// <summary>
        /// Парсер
        /// </summary>
        public void ParserXML()
        {
            //Найдем главный узел
            XmlNode n = doc.SelectSingleNode(_xmltags.BEUS);

            //парсинг перечислений
            Enumerations(n);

            //парсинг блока настроек
            SettingsBlock(n);

            //парсим блок изменения настроек
            SettingChangesBlock(n);

            //парсим блоки измерений
            MeasureBlock(n);

            //Парсим блоки системных сообщений
            SystemMessageBlock(n);

            //парсим блок состояний
            StatesBlock(n);

            //парсим блоки переходных процессов
            TransientBlock(n);

            //парсим блоки смешаных
            MixedBlock(n);

            //парсим блоки быстрых трендов
            FastTrendBlock(n);

            //проверяет формат конфигурации
            TestFormatConfig();

            // Launch blocks are parsed after the integrity check and are not among the blocks it
            // compares, though LastBlokPosition does count them.
            LaunchesBlock(n);
        }
        #endregion
        #region HeadParser
        /// <summary>
        /// Парсер шапки люстры
        /// </summary>
        /// <param name="n">XML описание узла</param>
        private void Idd(XmlNode n)
        {
            // Reset first so a missing header leaves IDD null rather than a value from an earlier
            // read.
            IDD = null;

            XmlNode header = n.SelectSingleNode(_xmltags.IDD);
            if (header != null)
            {
                IDD = new Idd();
                // Each header value is read as an int and narrowed to UInt16. In the default
                // unchecked context out-of-range values wrap, so 70000 becomes 4464 and -1 becomes
                // 65535, while a missing or malformed tag gives 0.
                IDD.ISA = (UInt16)FindInnerInt(header, _xmltags.ISA);
                IDD.Field = (UInt16)FindInnerInt(header, _xmltags.FIELD_OFFSET);
                IDD.Cluster = (UInt16)FindInnerInt(header, _xmltags.CLUSTER_OFFSET);
                IDD.Well = (UInt16)FindInnerInt(header, _xmltags.WELL_OFFSET);
                IDD.SoftVersion = (UInt16)FindInnerInt(header, _xmltags.SOFT_VERSION_OFFSET);
                IDD.LowReg = (UInt16)FindInnerInt(header, _xmltags.LOW_REG_OFFSET);
                IDD.HiReg = (UInt16)FindInnerInt(header, _xmltags.HI_REG_OFFSET);
                IDD.ReadDate = (UInt16)FindInnerInt(header, _xmltags.READ_DATE_OFFSET);
                IDD.ReadTime = (UInt16)FindInnerInt(header, _xmltags.READ_TIME_OFFSET);
                IDD.DeviceName = FindInnerString(header, _xmltags.DEVICE_NAME);
            }
        }
        /// <summary>
        /// Парсер перечислений
        /// </summary>
        /// <param name="n">XML описание узла</param>
        private void Enumerations(XmlNode n)
        {
            // If several enumeration blocks exist, SelectSingleNode returns only the first.
            XmlNode enumerations = n.SelectSingleNode(_xmltags.ENUMERATION);
            
            if (enumerations != null)
            {
                Enums = new List<Enum>();
                foreach (XmlNode N in enumerations.ChildNodes)
                {
                    // Children with other names are skipped without any message.
                    if (N.Name == _xmltags.ENUM)
                    {
                        Enum E = new Enum();
                        E.Name = FindAttrString(N, _xmltags._NAME);
                        // Position is the key by which FindEnum later locates this enumeration; a
                        // missing or malformed index attribute yields 0.
                        E.Position = FindAttrInt(N, _xmltags._INDEX);
                        E.Values = new List<ValueEnum>();

                        // Every child of an enum element becomes a value, whatever its tag;
                        // comments were already excluded by the load settings.
                        foreach (XmlNode V in N.ChildNodes)
                        {
                            ValueEnum val = new ValueEnum();
                            // The colour is parsed from a hex attribute and falls back to black
                            // when the attribute is absent or malformed.
                            val.Color = FindAttrColor(V, _xmltags._COLOR);
                            val.Name = V.InnerText;                            
                            val.Position = FindAttrInt(V, _xmltags._INDEX);
                            E.Values.Add(val);
                        }
                        Enums.Add(E);
                    }
                }
                //проверка позиции всех перечислений
                for (int i = 0; i < Enums.Count; i++)
                {
                    for (int j = i + 1; j < Enums.Count; j++)
                    {
                        if ((Enums[i].Position == Enums[j].Position) && (Enums[i] != Enums[j]))
                        {
                            string errStr = string.Format(ParserStrings.
                             DuplicateOfIndexEnumerationsIsDetected_Format, Enums[i].Position, Enums[i].Name, Enums[j].Name);
                            ErrorList.Add(ErrorDescription.ErrorType.Critical, errStr);
                        }
                    }
                }
                //проверка позиции всех переменных в перечислениях
                foreach (Enum EN in Enums)
                {
                    // The same pairwise check runs within each enumeration's values, reporting the
                    // enumeration name and both value names.
                    for (int i = 0; i < EN.Values.Count; i++)
                    {
                        for (int j = i + 1; j < EN.Values.Count; j++)
                        {
                            if ((EN.Values[i].Position == EN.Values[j].Position) && (EN.Values[i] != EN.Values[j]))
                            {
                                string errStr = string.Format(ParserStrings.
                                  DuplicateOfIndexEnumerationValueIsDetected_Format, EN.Name,
                                  EN.Values[i].Name, EN.Values[j].Name);
                                ErrorList.Add(ErrorDescription.ErrorType.Critical, errStr);
                            }
                        }
                    }
                }
            }
            else
            {
                // Without the block Enums is null and only a Message is logged, but every later
                // FindEnum returns null, so each enum reference in the block parsers then produces
                // a warning.
                Enums = null;
                string errStr = string.Format(ParserStrings.EnumerationsBlockNotFound);
                ErrorList.Add(ErrorDescription.ErrorType.Message, errStr);
            }
        }
        /// <summary>
        /// Парсер блока настроек
        /// </summary>
        /// <param name="n">XML описание узла</param>
        private void SettingsBlock(XmlNode n)
        {
            XmlNode setts = n.SelectSingleNode(_xmltags.SETTINGS_BLOK);
            if (null != setts)
            {
                // Settings rely on two enumerations: position 0 holds the valid setting indexes
                // and position 1 the valid group IDs, as the checks for each setting below show.
                // Their absence is Critical, yet parsing continues.
                if (FindEnum(0) == null || FindEnum(1) == null)
                {
                    string errStr = string.Format(ParserStrings.EnumerationWithTwoIndexNotFound_Format);
                    ErrorList.Add(ErrorDescription.ErrorType.Critical, errStr);
                }

                // Replaces any earlier settings object; ValueSettings is created empty before the
                // loop so the duplicate checks can scan it.
                this.Settings = new Settings();
                //читаем списки настроек
                this.Settings.Position = FindAttrInt(setts, _xmltags._BLOCK_POSITION);
                this.Settings.ValueSettings = new List<ValueSetting>();

                foreach (XmlNode sett in setts.ChildNodes)
                {
                    // Only setting elements are read; other children are ignored.
                    if (sett.Name == _xmltags.SETTING)
                    {
                        ValueSetting v = new ValueSetting();
                        // Each missing tag yields 0, an empty string or false from the helpers, so
                        // an incomplete setting still gets a full object.
                        v.Position = FindInnerInt(sett, _xmltags.POSITION);
                        v.Index = FindInnerInt(sett, _xmltags.INDEX);
                        v.FormatID = FindInnerInt(sett, _xmltags.FORMAT_ID);
                        v.GroupID = FindInnerInt(sett, _xmltags.GROUP_ID);
                        v.EnumID = FindInnerInt(sett, _xmltags.VAL_ENUM_ID);
                        v.Dimension = FindInnerString(sett, _xmltags._DEMENSION);
                        // IndexesBinaryList is null, not empty, when the tag is absent.
                        v.IndexesBinaryList = FindInnerList(sett, _xmltags._INDEXES_BINARY);
                        // The int is narrowed with Convert.ToByte, which throws OverflowException
                        // for values outside 0 to 255; that exception is not caught in this
                        // method.
                        v.IsEdit = Convert.ToByte(FindInnerInt(sett, _xmltags._IS_EDIT));
                        v.Range = FindInnerString(sett, _xmltags._RANGE);
                        // The doubles are narrowed to float, so any precision beyond float is
                        // lost.
                        v.MinValue = (float)FindInnerDouble(sett, _xmltags._MIN_VALUE);
                        v.MaxValue = (float)FindInnerDouble(sett, _xmltags._MAX_VALUE);

                        //обработка ошибочной конфигурации
                        for (int i = 0; i < Settings.ValueSettings.Count; i++)
                        {
                            if (Settings.ValueSettings[i].Position == v.Position)
                            {
                                string errStr = string.Format(ParserStrings.
                                    PositionDuplicateInSettings_Format, v.Position);
                                ErrorList.Add(ErrorDescription.ErrorType.Warning, errStr);
                            }
                            if (Settings.ValueSettings[i].Index == v.Index)
                            {
                                string errStr = string.Format(ParserStrings.
                                    IndexDuplicateInSettings_Format, v.Index);
                                ErrorList.Add(ErrorDescription.ErrorType.Warning, errStr);
                            }
                        }
                        // Setting formats 0 through 28 are accepted, a wider range than the 0
                        // through 11 allowed for block parameters.
                        if (v.FormatID < 0 || v.FormatID > 28)
                        {
                            string errStr = string.Format(ParserStrings.FormatNotSupported_Format,
                                v.FormatID, this.Settings.Position, v.Position);
                            ErrorList.Add(ErrorDescription.ErrorType.Warning, errStr);
                        }
                        // The index must exist as a value of enumeration 0; the value lookup goes
                        // through that enumeration's ValueInPosition.
                        if (FindEnum(0, v.Index) == null)
                        {
                            string errStr = string.Format(ParserStrings.
                                In0GroupSettingNotFound_Format, v.Index, this.Settings.Position, v.Position);
                            ErrorList.Add(ErrorDescription.ErrorType.Warning, errStr);
                        }
                        // EnumID is checked only for format 11, the only setting format that
                        // refers to an enumeration for its value.
                        if (v.FormatID == 11 && FindEnum(v.EnumID) == null)
                        {
                            string errStr = string.Format(ParserStrings.
                                GroupNotFound_Format_1, v.EnumID, this.Settings.Position, v.Position);
                            ErrorList.Add(ErrorDescription.ErrorType.Warning, errStr);
                        }
                        // GroupID must exist as a value of enumeration 1.
                        if (FindEnum(1, v.GroupID) == null)
                        {
                            string errStr = string.Format(ParserStrings.
                                In1GroupValueNotFound_Format, v.GroupID, this.Settings.Position, v.Position);
                            ErrorList.Add(ErrorDescription.ErrorType.Warning, errStr);
                        }

                        // Settings are kept even after warnings; the checks only report.
                        Settings.ValueSettings.Add(v);
                    }
                }
            }
            else
            {
                string errStr = string.Format(ParserStrings.SettingsBlockNotFound);
                ErrorList.Add(ErrorDescription.ErrorType.Message, errStr);
                // Null marks the block as absent for LastBlokPosition and TestFormatConfig, which
                // both skip null blocks.
                this.Settings = null;
            }
        }
        /// <summary>
        /// Парсер блока изменения настроек
        /// </summary>
        /// <param name="n">XML описание узла</param>
        private void SettingChangesBlock(XmlNode n)
        {
            // SelectSingleNode uses only the first matching element.
            XmlNode setts_ch = n.SelectSingleNode(_xmltags.SETTINGS_CHANGES_BLOCK);
            if (null != setts_ch)
            {
                SettingsChanges = new SettingsChange();
                //читаем списки настроек
                SettingsChanges.Type = FindAttrInt(setts_ch, _xmltags._TYPE);
                SettingsChanges.Name = FindAttrString(setts_ch, _xmltags._NAME);
                SettingsChanges.Position = FindAttrInt(setts_ch, _xmltags._BLOCK_POSITION);
            }
            else
            {
                string errStr = string.Format(ParserStrings.SettingsChangesBlockNotFound);
                ErrorList.Add(ErrorDescription.ErrorType.Message, errStr);
                SettingsChanges = null;
            }
        }
        /// <summary>
        /// Парсер блоков измерений
        /// </summary>
        /// <param name="n">XML описание узла</param>
        private void MeasureBlock(XmlNode n)
        {
            // Always a new list, so Measures is non-null after this runs even when no block
            // exists; TestFormatConfig relies on that when it calls AddRange.
            Measures = new List<Measure>();
            
            // Scans the root's direct children, so any number of measure blocks are collected in
            // document order, unlike the single blocks found with SelectSingleNode.
            foreach (XmlNode MeasBlock in n.ChildNodes)
            {
                if (MeasBlock.Name == _xmltags.MEASURE_BLOCK)
                {
                    Measure measBloc = new Measure();
                    //читаем списки настроек
                    measBloc.Position = FindAttrInt(MeasBlock, _xmltags._BLOCK_POSITION);
                    measBloc.Name = FindAttrString(MeasBlock, _xmltags._NAME);
                    measBloc.Type = FindAttrInt(MeasBlock, _xmltags._TYPE);
                    measBloc.Parametrs = new List<Parameter>();
                    // The block is added before its parameters are filled; the list holds the
                    // reference, so later additions show up in Measures.
                    Measures.Add(measBloc);

                    // Every child node is treated as a parameter without checking its tag name.
                    foreach (XmlNode par in MeasBlock.ChildNodes)
                    {
                        Parameter pars = new Parameter();
                        parsPrametr(par, ref pars);

                        //обработка ошибочной конфигурации
                        for (int i = 0; i < measBloc.Parametrs.Count; i++)
                        {
                            // A parameter is compared only against earlier parameters of the same
                            // block; positions may repeat across different blocks.
                            if (pars.Position == measBloc.Parametrs[i].Position)
                            {
                                string errStr = string.Format(ParserStrings.
                                   PositionDuplicateInMeasure_Format, pars.Position, measBloc.Name);
                                ErrorList.Add(ErrorDescription.ErrorType.Critical, errStr);
                            }
                        }
                        // Parameter formats 0 through 11 are accepted here.
                        if (pars.Format < 0 || pars.Format > 11)
                        {
                            string errStr = string.Format(ParserStrings.FormatNotSupported_Format,
                                pars.Format, measBloc.Position, pars.Position);
                            ErrorList.Add(ErrorDescription.ErrorType.Warning, errStr);
                        }
                        // A parameter without an enum tag gets EnumID 0 and passes whenever
                        // enumeration 0 exists; otherwise it produces a warning.
                        if (FindEnum(pars.EnumID) == null)
                        {
                            string errStr = string.Format(ParserStrings.
                                GroupNotFound_Format_1, pars.EnumID,
                                measBloc.Position, pars.Position);
                            ErrorList.Add(ErrorDescription.ErrorType.Warning, errStr);
                        }

                        // The parameter is kept despite any Warning or Critical entry.
                        measBloc.Parametrs.Add(pars);
                    }
                }
            }
            // An empty result is not an error, only a Message.
            if (Measures.Count == 0)
            {
                string errStr = string.Format(ParserStrings.MeasuresBlockNotFound);
                ErrorList.Add(ErrorDescription.ErrorType.Message, errStr);
            }
        }
        /// <summary>
        /// Парсер разбора параметра в блоке измерений
        /// </summary>
        /// <param name="n">XML описание параметра</param>
        /// <param name="par">Дестинейшн объект</param>
        private void parsPrametr(XmlNode n, ref Parameter par)
        {
            // Each field falls back to 0, an empty string or false when its tag is missing; Trend
            // is true only for the exact text "yes".
            par.Position = FindInnerInt(n, _xmltags.POSITION);
            par.Priority = FindInnerInt(n, _xmltags.PRIORITY);
            par.Format = FindInnerInt(n, _xmltags.FORMAT_ID);
            par.Dimension = FindInnerString(n, _xmltags._DEMENSION);
            par.EnumID = FindInnerInt(n, _xmltags.ENUM_ID);
            par.Name = FindInnerString(n, _xmltags.NAME);
            par.Trend = FindInnerBool(n, _xmltags.TREND);
            par.OisTag = FindInnerString(n, _xmltags._OIS_TAG);
            par.DanTag = FindInnerString(n, _xmltags._DAN_TAG);


        }
        /// <summary>
        /// Парсер блока описания системных ошибок
        /// </summary>
        /// <param name="n">XML описание узла</param>
        private void SystemMessageBlock(XmlNode n)
        {
            // Only the first matching system-message element is read.
            XmlNode sysm = n.SelectSingleNode(_xmltags.SYSTEM_MESSAGE_BLOCK);
            if (null != sysm)
            {
                SystemMessages = new SystemMessages();
                SystemMessages.Position = FindAttrInt(sysm, _xmltags._BLOCK_POSITION);
                // EnumID comes from a child element, while the position, name and type come from
                // attributes.
                SystemMessages.EnumID = FindInnerInt(sysm, _xmltags.ENUM_ID);
                SystemMessages.Name = FindAttrString(sysm, _xmltags._NAME);
                SystemMessages.Type = FindAttrInt(sysm, _xmltags._TYPE);

                // The system-message enum is checked at block level and reported with
                // GroupNotFound_Format_2, which takes only the enum ID and the block position.
                if (FindEnum(SystemMessages.EnumID) == null)
                {
                    string errStr = string.Format(ParserStrings.
                        GroupNotFound_Format_2, SystemMessages.EnumID,
                        SystemMessages.Position);
                    ErrorList.Add(ErrorDescription.ErrorType.Warning, errStr);
                }
            }
            else
            {
                string errStr = string.Format(ParserStrings.SystemMessagesBlockNotFound);
                ErrorList.Add(ErrorDescription.ErrorType.Message, errStr);
                SystemMessages = null;
            }
        }
        /// <summary>
        /// Парсер блока описания состояний
        /// </summary>
        /// <param name="n">XML описание узла</param>
        private void StatesBlock(XmlNode n)
        {
            XmlNode state = n.SelectSingleNode(_xmltags.STATES_BLOCK);
            if (null != state)
            {
                States = new State();
                States.Position = FindAttrInt(state, _xmltags._BLOCK_POSITION);
                States.Type = FindAttrInt(state, _xmltags._TYPE);
                States.Name = FindAttrString(state, _xmltags._NAME);
                // Old is true only when the attribute is exactly "yes".
                States.Old = FindAttrBool(state, _xmltags._OLD);
                // The off and on enum IDs are child elements; a missing one gives 0, which is then
                // checked against Enums like any other ID.
                States.EnumOFF = FindInnerInt(state, _xmltags.TURN_OFF_ENUM);
                States.EnumON = FindInnerInt(state, _xmltags.TURN_ON_ENUM);

                // Each of the two IDs gets its own warning, so a state block with both references
                // missing produces two.
                if (FindEnum(States.EnumON) == null)
                {
                    string errStr = string.Format(ParserStrings.
                        GroupNotFound_Format_2, States.EnumON,
                        States.Position);
                    ErrorList.Add(ErrorDescription.ErrorType.Warning, errStr);
                }
                if (FindEnum(States.EnumOFF) == null)
                {
                    string errStr = string.Format(ParserStrings.
                        GroupNotFound_Format_2, States.EnumOFF,
                        States.Position);
                    ErrorList.Add(ErrorDescription.ErrorType.Warning, errStr);
                }
            }
            else
            {
                string errStr = string.Format(ParserStrings.StatesBlockNotFound);
                ErrorList.Add(ErrorDescription.ErrorType.Message, errStr);
                States = null;
            }
        }
        /// <summary>
        /// Парсер блоков описания переходных процессов
        /// </summary>
        /// <param name="n">XML описание узла</param>
        private void TransientBlock(XmlNode n)
        {
            // Same scan as MeasureBlock: any number of transient blocks is collected, and the list
            // is non-null even when none exist.
            Transient = new List<Transient>();
            
            foreach (XmlNode ATrans in n.ChildNodes)
            {
                if (ATrans.Name == _xmltags.TRANSIENT_BLOCK)
                {
                    Transient Trans = new Transient();
                    //читаем списки настроек
                    Trans.Position = FindAttrInt(ATrans, _xmltags._BLOCK_POSITION);

                    // Transient blocks read no type attribute, only position and name.
                    Trans.Name = FindAttrString(ATrans, _xmltags._NAME);
                    Transient.Add(Trans);
                    Trans.Parametrs = new List<Parameter>();

                    foreach (XmlNode par in ATrans.ChildNodes)
                    {
                        Parameter pars = new Parameter();
                        parsPrametr(par, ref pars);

                        //обработка ошибочной конфигурации
                        for (int i = 0; i < Trans.Parametrs.Count; i++)
                        {
                            // Duplicate positions within one transient block are Critical, and the
                            // entry is still added below.
                            if (pars.Position == Trans.Parametrs[i].Position)
                            {
                                string errStr = string.Format(ParserStrings.
                                   PositionDuplicateInTransientProcess_Format, pars.Position, Trans.Name);
                                ErrorList.Add(ErrorDescription.ErrorType.Critical, errStr);
                            }
                        }
                        if (pars.Format < 0 || pars.Format > 11)
                        {
                            string errStr = string.Format(ParserStrings.FormatNotSupported_Format,
                                pars.Format, Trans.Position, pars.Position);
                            ErrorList.Add(ErrorDescription.ErrorType.Warning, errStr);
                        }
                        // As in MeasureBlock, a missing enum tag means EnumID 0, which passes only
                        // if enumeration 0 exists.
                        if (FindEnum(pars.EnumID) == null)
                        {
                            string errStr = string.Format(ParserStrings.
                                GroupNotFound_Format_1, pars.EnumID, Trans.Position , pars.Position);
                            ErrorList.Add(ErrorDescription.ErrorType.Warning, errStr);
                        }

                        Trans.Parametrs.Add(pars);

                    }
                }
            }
            // A Message is logged only when no transient block exists at all.
            if (Transient.Count == 0)
            {
                string errStr = string.Format(ParserStrings.TransientProcessMessagesBlockNotFound);
                ErrorList.Add(ErrorDescription.ErrorType.Message, errStr);
            }
        }
        /// <summary>
        /// Парсер блоков описания смешаных сообенений
        /// </summary>
        /// <param name="n">XML описание узла</param>
        private void MixedBlock(XmlNode n)
        {
            // Works like MeasureBlock, but the block attributes also carry message, off and on
            // enum IDs.
            MixedBlocks = new List<Mixed>();
            foreach (XmlNode mb in n.ChildNodes)
            {
                if (mb.Name == _xmltags._MIXED_BLOCK)
                {
                    Mixed mix = new Mixed();
                    mix.Position = FindAttrInt(mb, _xmltags._BLOCK_POSITION);
                    mix.Name = FindAttrString(mb, _xmltags._NAME);
                    mix.Type = FindAttrInt(mb, _xmltags._TYPE);
                    // These three IDs are stored as read; unlike the parameters' EnumID they are
                    // not checked against Enums.
                    mix.MessageEnumID = FindAttrInt(mb, _xmltags._MESSAGE_ENUM_ID);
                    mix.OffEnumID = FindAttrInt(mb, _xmltags._OFF_ENUM_ID);
                    mix.OnEnumID = FindAttrInt(mb, _xmltags._ON_ENUM_ID);
                    mix.Parametrs = new List<Parameter>();
                    MixedBlocks.Add(mix);

                    foreach (XmlNode par in mb.ChildNodes)
                    {
                        Parameter pars = new Parameter();
                        parsPrametr(par, ref pars);

                        //обработка ошибочной конфигурации
                        for (int i = 0; i < mix.Parametrs.Count; i++)
                        {
                            // Duplicate positions within one mixed block are Critical.
                            if (pars.Position == mix.Parametrs[i].Position)
                            {
                                string errStr = string.Format(ParserStrings.
                                   PositionDuplicateInMeasure_Format, pars.Position, mix.Name);
                                ErrorList.Add(ErrorDescription.ErrorType.Critical, errStr);
                            }
                        }
                        if (pars.Format < 0 || pars.Format > 11)
                        {
                            string errStr = string.Format(ParserStrings.FormatNotSupported_Format,
                                pars.Format, mix.Position, pars.Position);
                            ErrorList.Add(ErrorDescription.ErrorType.Warning, errStr);
                        }
                        if (FindEnum(pars.EnumID) == null)
                        {
                            string errStr = string.Format(ParserStrings.
                                GroupNotFound_Format_1, pars.EnumID,
                                mix.Position, pars.Position);
                            ErrorList.Add(ErrorDescription.ErrorType.Warning, errStr);
                        }

                        mix.Parametrs.Add(pars);
                    }
                }
            }
            // A Message is logged only when no mixed block exists at all.
            if (MixedBlocks.Count == 0)
            {
                string errStr = string.Format(ParserStrings.MixedBlockNotFound);
                ErrorList.Add(ErrorDescription.ErrorType.Message, errStr);
            }
        }
        /// <summary>
        /// Парсер блоков запуска
        /// </summary>
        /// <param name="n">XML описание узла</param>
        private void LaunchesBlock(XmlNode n)
        {
            // Same structure as MixedBlock, but the tag name is the literal "launches_block"
            // rather than an _xmltags constant.
            LaunchesBlocks = new List<Launches>();
            foreach (XmlNode mb in n.ChildNodes)
            {
                if (mb.Name == "launches_block")
                {
                    Launches launch = new Launches();
                    launch.Position = FindAttrInt(mb, _xmltags._BLOCK_POSITION);
                    launch.Name = FindAttrString(mb, _xmltags._NAME);
                    launch.Type = FindAttrInt(mb, _xmltags._TYPE);
                    launch.MessageEnumID = FindAttrInt(mb, _xmltags._MESSAGE_ENUM_ID);
                    launch.OffEnumID = FindAttrInt(mb, _xmltags._OFF_ENUM_ID);
                    launch.OnEnumID = FindAttrInt(mb, _xmltags._ON_ENUM_ID);
                    launch.Parametrs = new List<Parameter>();
                    LaunchesBlocks.Add(launch);

                    foreach (XmlNode par in mb.ChildNodes)
                    {
                        Parameter pars = new Parameter();
                        parsPrametr(par, ref pars);

                        //обработка ошибочной конфигурации
                        for (int i = 0; i < launch.Parametrs.Count; i++)
                        {
                            if (pars.Position == launch.Parametrs[i].Position)
                            {
                                string errStr = string.Format(ParserStrings.
                                   PositionDuplicateInMeasure_Format, pars.Position, launch.Name);
                                // Duplicate positions within one launch block are Critical; each
                                // entry is still added.
                                ErrorList.Add(ErrorDescription.ErrorType.Critical, errStr);
                            }
                        }
                        if (pars.Format < 0 || pars.Format > 11)
                        {
                            string errStr = string.Format(ParserStrings.FormatNotSupported_Format,
                                pars.Format, launch.Position, pars.Position);
                            ErrorList.Add(ErrorDescription.ErrorType.Warning, errStr);
                        }
                        if (FindEnum(pars.EnumID) == null)
                        {
                            string errStr = string.Format(ParserStrings.
                                GroupNotFound_Format_1, pars.EnumID,
                                launch.Position, pars.Position);
                            ErrorList.Add(ErrorDescription.ErrorType.Warning, errStr);
                        }

                        launch.Parametrs.Add(pars);
                    }
                }
            }
            // A Message is logged only when no launch block exists at all.
            if (LaunchesBlocks.Count == 0)
            {
                string errStr = string.Format(ParserStrings.StartingCharacteristicsBlockNotFound);
                ErrorList.Add(ErrorDescription.ErrorType.Message, errStr);
            }
        }
        /// <summary>
        /// Парсер блоков описания быстрых трендов
        /// </summary>
        /// <param name="n">XML описание узла</param>
        private void FastTrendBlock(XmlNode n)
        {
            // Fast trends form one flat list built from the children of every fast_trends_block
            // element, with tag and attribute names given as literals.
            FastTrends = new List<FastTrend>();
            foreach (XmlNode mb in n.ChildNodes)
            {
                if (mb.Name == "fast_trends_block")
                {
                    // Each child becomes a trend entry, whatever its tag.
                    foreach (XmlNode par in mb.ChildNodes)
                    {
                        // An exception while reading one entry drops only that entry and logs a
                        // Message, so the remaining entries are still read.
                        try
                        {
                            FastTrend fast = new FastTrend();
                            // SectionPosition and Kf_Reg use FindAttrInt, which already turns
                            // malformed numbers into 0 with its own warning.
                            fast.SectionPosition = FindAttrInt(par, "section_position");
                            fast.Name = FindAttrString(par, "name");
                            fast.Kf_Reg = FindAttrInt(par, "kf_reg");
                            fast.RMS = FindAttrString(par, "rms");
                            FastTrends.Add(fast);
                        }
                        catch (Exception ex)
                        {
                            string errStr = string.Format(ParserStrings.ErrorOfReadingInFastTrendsSection_Format);
                            ErrorList.Add(ErrorDescription.ErrorType.Message, errStr);
                        }
                    }
                }
            }
            // A Message is logged when no entries were read, whether no block exists or every
            // entry failed.
            if (FastTrends.Count == 0)
            {
                string errStr = string.Format(ParserStrings.FastTrendsBlockNotFound);
                ErrorList.Add(ErrorDescription.ErrorType.Message, errStr);
            }
        }
        #endregion
        #region Search functions

        /// <summary>
        /// Ищет атрибут с цветом в шестнадцатеричной записи в заданном XML Node
        /// </summary>
        /// <param name="root">XML Node для поиска Атрибута</param>
        /// <param name="attr">Имя атрибута</param>
        /// <returns>Если находит атрибут, возращает его цвет, 
        /// в противном случае возвращает черный цвет</returns>
        private Color FindAttrColor(XmlNode root, string attr)
        {
            // The indexer yields null for a missing attribute, which falls through to the black
            // default at the end.
            XmlAttribute a = root.Attributes[attr];
            if (a != null)
            {
                int i = 0;
                try
                {
                    // Parses in base 16; values above 7FFFFFFF wrap to negative ints, so
                    // "FFFF0000" gives -65536.
                    i = Convert.ToInt32(a.InnerText, 16);
                }
                catch (Exception ex)
                {
                    // Malformed text, including an empty value, falls back to black and adds a
                    // warning naming the value, node and attribute.
                    i = Color.Black.ToArgb();
                    string errStr = string.Format(ParserStrings.ErrorOfDataValueAndAttribute_Format, a.InnerText, root.Name, a.Name);
                    ErrorList.Add(ErrorDescription.ErrorType.Warning, errStr);
                }

                // FromArgb takes the high byte as alpha: "FFFF0000" is opaque red, while a
                // six-digit "FF0000" leaves alpha at 0.
                return Color.FromArgb(i);
            }
            return Color.Black;//возвращает чорный цвет
        }
        /// <summary>
        /// Ищет атрибут как целое по имени тега и имени атрибута в заданном XML Node
        /// </summary>
        /// <param name="root">XML Node для поиска Атрибута</param>
        /// <param name="attr">Имя атрибута</param>
        /// <returns>Если находит атрибут, возращает его значение, 
        /// в противном случае возвращает 0</returns>
        private int FindAttrInt(XmlNode root, string attr)
        {

            // A missing attribute returns 0 without any message, while a present but malformed one
            // also returns 0 and adds a Warning.
            XmlAttribute a = root.Attributes[attr];
            if (a != null)
            {
                string data = a.InnerText;
                // Empty text is treated as "0", so it parses without a warning.
                data = (data.Length == 0) ? "0" : data;
                int i = 0;
                try
                {
                    // Base-10 parse: "12" gives 12, and "abc" gives 0 plus a warning naming the
                    // value, the node and the attribute.
                    i = Convert.ToInt32(data, 10);
                }
                catch (Exception ex)
                {
                    i = 0;
                    string errStr = string.Format(ParserStrings.ErrorOfDataValueAndAttribute_Format, data, root.Name, a.Name);
                    ErrorList.Add(ErrorDescription.ErrorType.Warning, errStr);
                }

                return i;
            }
            return 0;
        }
        /// <summary>
        /// Ищет атрибут с типом данных bool в заданном XML Node
        /// </summary>
        /// <param name="root">XML Node для поиска Атрибута</param>
        /// <param name="attr">Имя атрибута</param>
        /// <returns>Если находит атрибут, возращает его логическое значение, 
        /// в противном случае возвращает false</returns>
        private bool FindAttrBool(XmlNode root, string attr)
        {
            XmlAttribute a = root.Attributes[attr];
            if (a != null)
            {
                string data = a.InnerText;
                data = (data.Length == 0) ? "no" : data;
                
                // Only the exact lowercase "yes" is true; "Yes", "true" or "1" give false.
                return (data == "yes") ? true : false;
            }
            return false;
        }
        /// <summary>
        /// Ищет атрибут с типом данных string в заданном XML Node
        /// </summary>
        /// <param name="root">XML Node для поиска Атрибута</param>
        /// <param name="attr">Имя атрибута</param>
        /// <returns>Если находит атрибут, возвращает его текстовое значение, 
        /// в противном случае возвращает пустую строку</returns>
        private string FindAttrString(XmlNode root, string attr)
        {
            // A missing attribute and an empty one both give "", so callers cannot tell them
            // apart.
            XmlAttribute a = root.Attributes[attr];
            if (a != null)
                return a.InnerText;
            return "";
        }
        /// <summary>
        /// Ищет целое по имени тега заданного XML Node
        /// </summary>
        /// <param name="root">XML Node для поиска</param>
        /// <param name="tag">Имя тега</param>
        /// <returns>Если находит целое, возвращает его, 
        /// в противном случае возвращает 0</returns>
        private int FindInnerInt(XmlNode root, string tag)
        {
            // SelectSingleNode takes the first node matching the tag path relative to root;
            // InnerText includes the text of any nested elements.
            XmlNode target = root.SelectSingleNode(tag);
            if (target != null)
            {
                string data = target.InnerText;
                // Empty text counts as 0 without a warning; only unparsable text warns.
                data = (data.Length == 0) ? "0" : data;
                int i = 0;
                try
                {
                    i = Convert.ToInt32(data, 10);
                }
                catch (Exception ex)
                {
                    i = 0;
                    // Uses the element message format, naming the root and the tag instead of an
                    // attribute.
                    string errStr = string.Format(ParserStrings.ErrorOfDataValue_Format, data, root.Name, target.Name);
                    ErrorList.Add(ErrorDescription.ErrorType.Warning, errStr);
                }
                return i;
            }
            return 0;
        }
        /// <summary>
        /// Ищет вещественное по имени тега заданного XML Node
        /// </summary>
        /// <param name="root">XML Node для поиска</param>
        /// <param name="tag">Имя тега</param>
        /// <returns>Если находит  вещественное, возвращает его, 
        /// в противном случае возвращает 0</returns>
        private double FindInnerDouble(XmlNode root, string tag)
        {
            XmlNode target = root.SelectSingleNode(tag);
            if (target != null)
            {
                string data = target.InnerText;
                data = (data.Length == 0) ? "0" : data;

                double i = 0;
                try
                {
                    // Commas become dots before an invariant-culture parse, so "1,5" and "1.5"
                    // both give 1.5; "1,234.5" becomes "1.234.5", fails, and gives 0 with a
                    // warning.
                    i = Convert.ToDouble(data.Replace(',', '.'), CultureInfo.InvariantCulture);
                }
                catch (Exception ex) 
                { 
                    i = 0;
                    string errStr = string.Format(ParserStrings.ErrorOfDataValue_Format, data, root.Name, target.Name);
                    ErrorList.Add(ErrorDescription.ErrorType.Warning, errStr);
                }
                return i;
            }
            return 0;
        }
        /// <summary>
        /// Ищет текст по имени тега заданного XML Node
        /// </summary>
        /// <param name="root">XML Node для поиска</param>
        /// <param name="tag">Имя тега</param>
        /// <returns>Если находит текст, возвращает его, 
        /// в противном случае возвращает пустую строку</returns>
        private string FindInnerString(XmlNode root, string tag)
        {
            XmlNode target = root.SelectSingleNode(tag);
            if (target != null)
                return target.InnerText;
            // A missing tag and an empty element both give "".
            return "";
        }
        /// <summary>
        /// Ищет значение с типом данных bool по имени тега заданного XML Node
        /// </summary>
        /// <param name="root">XML Node для поиска</param>
        /// <param name="tag">Имя тега</param>
        /// <returns>Если находит логическое значение, возвращает его, 
        /// в противном случае возвращает false</returns>
        private bool FindInnerBool(XmlNode root, string tag)
        {
            XmlNode target = root.SelectSingleNode(tag);
            if (target != null)
            {
                string data = target.InnerText;
                data = (data.Length == 0) ? "no" : data;

                // Same rule as FindAttrBool: only the exact text "yes" is true.
                return (data == "yes") ? true : false;
            }
            return false;
        }
        /// <summary>
        /// Парсит бинарную запись по имени в виде 1-2-3 по тегу 
        /// и заданном XML Node
        /// </summary>
        /// <param name="root">XML Node для поиска</param>
        /// <param name="tag">Имя тега</param>
        /// <returns>Возвращает список чисел</returns>
        private List<byte> FindInnerList(XmlNode root, string tag)
        {
            List<byte> l = new List<byte>();
            XmlNode target = root.SelectSingleNode(tag);
            if (target != null)
            {
                string data = target.InnerText;
                data = (data.Length == 0) ? "0" : data;
                // Splits on '-' into bytes: "1-2-3" gives 1, 2, 3 and empty text gives a single 0.
                string[] elements = data.Split(new char[]{'-'});
                byte i = 0; 
                for (int j = 0; j < elements.Length; j++)
                {
                    try
                    {
                        // Parts that fail, such as the empty part in "1--3", "x" or an
                        // out-of-range "300", are skipped, each with a warning quoting the whole
                        // text, so "1-x-3" yields 1, 3.
                        i = Convert.ToByte(elements[j]);
                        l.Add(i);
                    }
                    catch (Exception ex) 
                    { 
                        i = 0;
                        string errStr = string.Format(ParserStrings.ErrorOfDataValue_Format, data, root.Name, target.Name);
                        ErrorList.Add(ErrorDescription.ErrorType.Warning, errStr);
                    }
                }
                return l;
            }
            // Returns null, not an empty list, when the tag is missing.
            return null;
        }
        
        #endregion
        #region
        /// <summary>
        /// Ищет в списке перечислений
        /// </summary>
        /// <param name="ienum">Перечисление в списке перечислений</param>
        /// <param name="ivalue">Значение перечисления</param>
        /// <returns></returns>
        public ValueEnum FindEnum(int ienum, int ivalue)
        {
            // Null Enums means no enumeration block was found; the lookup then fails like a
            // missing enumeration.
            if (Enums == null) return null;
            foreach (Enum e in Enums)
            {
                // The first enumeration with a matching position wins, so later duplicates are
                // never searched; the value lookup is delegated to ValueInPosition.
                if (e.Position == ienum)
                    return e.ValueInPosition(ivalue);
            }
            return null;
        }
        /// <summary>
        /// Ищет в списке перечислений перечисление по его позиции
        /// </summary>
        /// <param name="ienum">Перечисление в списке перечислений</param>
        /// <returns></returns>
        public Enum FindEnum(int ienum)
        {
            // Same first-match rule as the two-argument overload; the block parsers use this form
            // to check that a referenced enumeration exists.
            if (Enums == null) return null;
            foreach (Enum e in Enums)
            {
                if (e.Position == ienum)
                    return e;
            }
            return null;
        }
#endregion
        /// <summary>
        /// Проверяет формат конфигурации на целостность
        /// </summary>
        private void TestFormatConfig()
        {
            // Gathers the single blocks and the contents of the measure, transient and mixed lists
            // into one list; the three lists are non-null here because their parsers create them
            // just before this runs in ParserXML.
            ArrayList header = new ArrayList();
            header.Add(this.Settings);
            header.Add(this.SettingsChanges);
            header.Add(this.States);
            header.Add(this.SystemMessages);
            header.AddRange(this.Measures);
            header.AddRange(this.Transient);
            header.AddRange(this.MixedBlocks);

            //проверка поля Type
            for (int i = 0; i < header.Count; i++)
            {
                // Absent single blocks are null and skipped.
                if (header[i] == null) continue;

                // Every entry is cast to BlockXML, so each block type added to the list must
                // derive from it.
                BlockXML block = (BlockXML)header[i];

                // Block types outside 0 through 5 are Critical.
                if (block.Type < 0 || block.Type > 5)
                {
                    string errStr = string.Format(ParserStrings.TypeOfBlockInConfigurationNotFound_Format,
                        block.Type, block.Name);
                    ErrorList.Add(ErrorDescription.ErrorType.Critical, errStr);
                }

                // Each pair is compared once: settings at position 2 and a measure at position 2
                // give one Critical entry naming the later block. Launch blocks and fast trends
                // are not part of this check.
                for (int j = i + 1; j < header.Count; j++)
                {
                    if (header[j] == null) continue;

                    BlockXML block2 = (BlockXML)header[j];
                    if ((block2.Position == block.Position) && (header[j] != header[i]))
                    {
                        string errStr = string.Format(ParserStrings.PositionDuplicateOfBlockInImageFile_Format,
                            block2.Position, block2.Name);
                        ErrorList.Add(ErrorDescription.ErrorType.Critical, errStr);
                    }
                }
            }
        }

    }
}
