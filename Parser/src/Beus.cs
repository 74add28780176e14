/*
 * Turns one controller configuration XML file into object lists and validates them, recording
 * every problem in ErrorList as a critical error, a warning or a message. ReadConfigHeader must
 * run first: it loads the file into XmlDocConf and reads the idd header, and ParserXML then reads
 * every block from that same document. Enumerations are read before any block because the
 * settings, system-message and state checks look enumerations up through Enums and FindEnum. Each
 * block reader fills its property inside a wrapper such as SettingsBlockLogs, then runs its own
 * duplicate-position and format-range checks, and TestFormatConfig compares block types and
 * positions across the blocks read so far. Text values pass through the ConvertAttr helpers, which
 * turn bad or missing input into 0, false, black or the raw string, mostly with a warning rather
 * than an exception.
 */
using InfoPortalEX2;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using static Parser.ErrorDescription;

namespace Parser
{
    #region Методы и логика разбора конфигурационного xml документа       
    /// <summary>
    /// Keeps the file path, the loaded XDocument and every parsed block as properties shared by all
    /// methods below. ErrorList only grows, so calling ParserXML a second time on the same instance
    /// repeats every warning and overwrites the block properties.
    /// </summary>
    public class Beus : BeusLogs
    {
        /// <summary>
        /// Only stores the path; the file is not touched until ReadConfigHeader, so a missing or
        /// empty file shows up there as a critical error rather than here.
        /// </summary>
        public Beus(string file)
        {
            FileName = file;
        }
        #region Метод считывания заголовка файла конфигурации
        //BEUS частично заполнен идентификационный блок Idd
        public void ReadHead()
        {
            try
            {
                // Descendants searches the whole document at any depth and only the first idd
                // element is used; any further idd elements are ignored.
                var idd = XmlDocConf.Descendants(_xmltags.IDD).FirstOrDefault();
                if(idd != null)
                {
                    // Convert.ToUInt16 on a missing element (null) gives 0, but non-numeric text
                    // throws FormatException and a value above 65535 throws OverflowException;
                    // neither is caught by the XmlException handler below or by ReadConfigHeader,
                    // so they reach the caller unchanged.
                    IDD = new Parser.Idd
                    {
                        ISA = Convert.ToUInt16(idd.Element(_xmltags.ISA)?.Value),
                        Field = Convert.ToUInt16(idd.Element(_xmltags.FIELD_OFFSET)?.Value),
                        Cluster = Convert.ToUInt16(idd.Element(_xmltags.CLUSTER_OFFSET)?.Value),
                        Well = Convert.ToUInt16(idd.Element(_xmltags.WELL_OFFSET)?.Value),
                        SoftVersion = Convert.ToUInt16(idd.Element(_xmltags.SOFT_VERSION_OFFSET)?.Value),
                        DeviceName = idd.Element(_xmltags.DEVICE_NAME)?.Value,
                        ReadDate = Convert.ToUInt16(idd.Element(_xmltags.READ_DATE_OFFSET)?.Value),
                        ReadTime = Convert.ToUInt16(idd.Element(_xmltags.READ_TIME_OFFSET)?.Value),
                        LowReg = Convert.ToUInt16(idd.Element(_xmltags.LOW_REG_OFFSET)?.Value),
                        HiReg = Convert.ToUInt16(idd.Element(_xmltags.HI_REG_OFFSET)?.Value),

                        field_ShowOnTheDisplay = ConvertAttrString(idd.Element("field_ShowOnTheDisplay")?.Value, idd.Name.LocalName)
                    };
                }
            }
            catch (XmlException ex)
            {
                // The XML error is recorded as critical and rethrown as ParserExeption, which
                // ReadConfigHeader catches and wraps again, so this one failure produces two
                // critical entries.
                string ErrorMessage = ParserStrings.ErrorOfXMLFileStack + ex.Message;
                this.ErrorList.Add(ErrorType.Critical, ErrorMessage);
                throw new ParserExeption(ErrorMessage, ex);
            }
            // When no idd element exists IDD is not assigned above; if it is still null the header
            // counts as missing and parsing stops with a ParserExeption.
            if (IDD == null)
            {
                string ErrorMessage = String.Format(ParserStrings.HeaderTagNotFound_Format, ParserStrings.ErrorOfImageFileDiscription, _xmltags.IDD);
                this.ErrorList.Add(ErrorType.Critical, ErrorMessage);
                throw new ParserExeption(ErrorMessage);
            }

            // A zero ISA, which is also what a missing ISA element yields, is only a warning and
            // parsing continues.
            if (IDD.ISA == 0)
            {
                string ErrorMessage = ParserStrings.ISAValueIsZero;
                this.ErrorList.Add(ErrorType.Warning, ErrorMessage);
            }
        }
        #region XmlPars

        /// <summary>
        /// Returns true only when the file exists, has a non-zero length and XDocument.Load
        /// succeeds; on false XmlDocConf is left unassigned, a critical entry is added and the
        /// reason is logged through log4net at Info level.
        /// </summary>
        private bool LoadXmlConf()
        {
            var result = true;

            if (!File.Exists(FileName))
            {
                result = false;
                var error = String.Format(ParserStrings.FileNotExists_Format, FileName);
                this.ErrorList.Add(ErrorType.Critical, error);
                LoggerParser.Log.Info(error);
            }
            else
            {
                // The length check runs before loading so an empty file gets its own message
                // instead of failing inside the XML parser.
                if (new FileInfo(FileName).Length == 0)
                {
                    result = false;
                    LoggerParser.Log.Info(String.Format(ParserStrings.FileSizeZero, FileName));
                    this.ErrorList.Add(ErrorType.Critical, String.Format(ParserStrings.FileSizeZero, FileName));
                }
                else
                {
                    try
                    {
                        // Loads the whole file into memory; malformed XML or an I/O failure throws
                        // and is handled by the catch below.
                        XmlDocConf = XDocument.Load(FileName);
                    }
                    catch(Exception ex)
                    {
                        // Any load exception is swallowed here and reported only through ErrorList
                        // and the log, leaving the method to return false.
                        result = false;
                        this.ErrorList.Add(ErrorType.Critical, String.Format(ParserStrings.FileSizeZero, FileName));
                        LoggerParser.Log.Info(String.Format(ParserStrings.ErroReadFile, FileName) + ", Ошибка: " +   ex.Message);
                    }
                }
            }

            return result;
        }
        
        /// <summary>
        /// Public entry point for the first stage. A false from LoadXmlConf skips ReadHead without
        /// throwing, so the caller must look at ErrorList before calling ParserXML, which reads
        /// XmlDocConf.Root.
        /// </summary>
        public void ReadConfigHeader()
        {
            try
            {
                if (LoadXmlConf())
                {
                    ReadHead();
                }
            }
            catch(ParserExeption ex)
            {
                // Adds a generic critical entry on top of the one ReadHead already recorded and
                // rethrows, keeping the header exception as the inner exception.
                string ErrorMessage = String.Format(ParserStrings.ErrorCriticalOfConfigurationFileParsing);
                this.ErrorList.Add(ErrorType.Critical, ErrorMessage);
                throw new ParserExeption(ErrorMessage, ex);
            }
        }

        /// <summary>
        /// Second stage; needs XmlDocConf from ReadConfigHeader. Enumerations must run first
        /// because SettingsBlock, SystemMessageBlock and StatesBlock look up enumerations in Enums
        /// while validating.
        /// </summary>
        public void ParserXML()
        {
            Enumerations();
            SettingsBlock();
            SettingChangesBlock();
            MeasureBlock();
            SystemMessageBlock();
            StatesBlock();
            TransientBlock();
            MixedBlock();
            FastTrendBlock();
            // Runs after the settings, settings-changes, measure, message, state, transient and
            // mixed blocks are assigned; launch blocks are read only after it, so they never take
            // part in its type and position checks.
            TestFormatConfig();
            CorrectingIncorrectValues();
            LaunchesBlock();

            ReadShowOnTheDisplay();
        }

        private void ReadShowOnTheDisplay()
        {
            // Reads the enum children of every ShowOnTheDisplay element directly under the root; a
            // missing attribute yields null through ?. and is passed on unchanged. For Index the
            // element's text is passed as the node-name argument, which only ever appears in
            // warning text.
            ShowOnTheDisplay = (from e in XmlDocConf.Root.Elements("ShowOnTheDisplay").Elements("enum")
                        select new ShowOnTheDisplayEnum
                        {
                            Index = ConvertAttrString(e.Attribute("index")?.Value, e.Value),
                            FieldNumber = ConvertAttrString(e.Attribute("FieldNumber")?.Value, e.Name.LocalName),
                            NodeNumber = ConvertAttrString(e.Attribute("NodeNumber")?.Value, e.Name.LocalName),
                            HoleNumber = ConvertAttrString(e.Attribute("HoleNumber")?.Value, e.Name.LocalName),
                            SUSerialNumber = ConvertAttrString(e.Attribute("SU_SerialNumber")?.Value, e.Name.LocalName)
                        }).ToList();
        }


        private void CorrectingIncorrectValues()
        {
            // Shares the FastTrendBlockLogs wrapper with FastTrendBlock. Every child element of
            // CORRECTING_INCORRECT_VALUES is taken regardless of its name, and attribute names
            // come from xmlAttributName rather than _xmltagName.
            FastTrendBlockLogs(() =>
            {
                correctingIncorrectValues = XmlDocConf.Root.Elements(_xmltagName["CORRECTING_INCORRECT_VALUES"]).Elements()
                                             .Select(entry =>
                                             {
                                                 var ifCpchType = ConvertAttrString(entry.Attribute(xmlAttributName["IF_CPCH_Type"])?.Value, entry.Name.LocalName);
                                                 var ifCpch = ConvertAttrString(entry.Attribute(xmlAttributName["IF_CPCH"])?.Value, entry.Name.LocalName);
                                                 var thenCpchText = ConvertAttrString(entry.Attribute(xmlAttributName["THEN_CPCH"])?.Value, entry.Name.LocalName);
                                                 var divideKtText = ConvertAttrString(entry.Attribute(xmlAttributName["DIVIDE_KT"])?.Value, entry.Name.LocalName);

                                                 // THEN_CPCH is read as hexadecimal: "1A" becomes 26.
                                                 // HexNumber accepts no "0x" prefix, and any text
                                                 // that fails to parse leaves thenCpch at 0 with no
                                                 // warning.
                                                 int.TryParse(thenCpchText, NumberStyles.HexNumber, null, out int thenCpch);
                                                 // DIVIDE_KT tries a dot decimal separator first and
                                                 // a comma second: "2.5" parses under the invariant
                                                 // culture, while "2,5" fails there
                                                 // (NumberStyles.Float allows no thousands separator)
                                                 // and parses as 2.5 under ru-RU. If both fail
                                                 // divideKt stays 0.
                                                 if (!float.TryParse(divideKtText, NumberStyles.Float, CultureInfo.InvariantCulture, out float divideKt))
                                                 {
                                                     float.TryParse(divideKtText, NumberStyles.Float, CultureInfo.GetCultureInfo("ru-RU"), out divideKt);
                                                 }

                                                 return new CorrectingIncorrectValues()
                                                 {
                                                     if_cpch_Type = ifCpchType,
                                                     if_cpch = ifCpch,
                                                     then_cpch = thenCpch,
                                                     divide_Kt = divideKt
                                                 };
                                             }).ToList();
            });
        }
        /// <summary>
        /// Reads all enumerations, then reports values that share an index inside the same
        /// enumeration as critical errors. Duplicates between different enumerations are not
        /// checked, since grouping is done per enumeration.
        /// </summary>
        private void Enumerations()
        {
            EnumerationsLogs(() =>
            {
                // Takes ENUM elements under ENUMERATION elements directly below the root. The
                // index, name, value index and color attributes are read with .Value and no null
                // check, so a missing one throws inside the lambda. A value's Name is the element
                // text and values keep document order.
                this.Enums = (from e in XmlDocConf.Root.Elements(_xmltagName["ENUMERATION"]).Elements(_xmltagName["ENUM"])
                              select new EnumItem()
                              {
                                  Index = this.ConvertAttrInt(e.Attribute(_xmltagName["INDEX"]).Value, e.Value),
                                  Name = this.ConvertAttrString(e.Attribute(_xmltagName["NAME"]).Value, e.Name.LocalName),
                                  Values = (from v in e.Elements(_xmltagName["VALUE"])
                                            select new ValueEnum
                                            {
                                                // The second argument is the parent enum element's
                                                // whole text, used only when a bad index produces a
                                                // warning.
                                                Index = this.ConvertAttrInt(v.Attribute(_xmltagName["INDEX"]).Value, e.Value),
                                                Color = this.ConvertAttrColor(v.Attribute(_xmltagName["COLOR"]).Value),
                                                Name = v.Value
                                            }).ToList()
                              }).ToList();
            });

            #region TEST Of Dublicate Index for Group
            // Shared result list that every worker thread appends its duplicate groups to.
            var DublicateEnumValue = new List<IGrouping<int, ValueEnum>>();
            Action<List<IGrouping<int, ValueEnum>>> appendDuplicates = new Action<List<IGrouping<int, ValueEnum>>>(duList => { DublicateEnumValue.AddRange(duList); });
            var threads = new List<Thread>();
            // Created in the signalled state, the AutoResetEvent acts as a lock: WaitOne lets one
            // thread through and resets, Set lets the next one in, so List.AddRange never runs on
            // two threads at once.
            var iautoEvents = new AutoResetEvent(true);

            foreach (var e in this.Enums)
            {
                // One background thread per enumeration; each groups only its own enumeration's
                // values, so the grouping itself needs no locking and only the append is
                // serialised.
                var t = new Thread(new ParameterizedThreadStart(en =>
                {
                    var res = (from g in (en as EnumItem).Values.GroupBy(v => v.Index)
                               where g.Count() > 1
                               select g).ToList();

                    iautoEvents.WaitOne();
                    appendDuplicates(res);
                    iautoEvents.Set();
                }))
                { Name = "ThEnumXlm", IsBackground = true };

                t.Start(e);
                threads.Add(t);
                t = null;
            }

            // Waits for every worker before the list is read; without the joins the check below
            // could see only part of the results.
            foreach (var th in threads)
            {
                th.Join();
            }

            if (DublicateEnumValue.Count > 0)
            {
                // Every member of a duplicated group gets its own critical error: values with
                // indices 1, 2, 2, 2 give three errors that all name index 2, each with that
                // value's name and color.
                foreach (var de in DublicateEnumValue)
                {
                    foreach (var ee in de)
                    {
                        string ErrorMessage = String.Format(ParserStrings.DuplicateOfIndexEnumerationValueIsDetected_Format, ee.Name, ee.Index.ToString(), ee.Color);
                        this.ErrorList.Add(ErrorType.Critical, ErrorMessage);
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// Reads the settings block, then validates positions, indexes, format ids and enumeration
        /// references of its settings; all findings are warnings.
        /// </summary>
        private void SettingsBlock()
        {
            SettingsBlockLogs(() =>
            {
                // Only the first SETTINGS_BLOK under the root is kept. Setting fields come from
                // child elements read with ?., so a missing one becomes 0 or null.
                // IndexesBinaryList splits its text on '-', so "1-2-10" becomes [1, 2, 10], and a
                // non-numeric piece or one above 255 throws from Convert.ToByte instead of
                // producing a warning.
                Settings = (from sb in XmlDocConf.Root.Elements(_xmltagName["SETTINGS_BLOK"])
                            select new Settings()
                            {
                                Position = ConvertAttrInt(sb.Attribute(_xmltagName["_BLOCK_POSITION"])?.Value, sb.Name.LocalName),
                                ValueSettings = (from st in sb.Elements(_xmltagName["SETTING"])
                                                 select new ValueSetting()
                                                 {
                                                     Position = ConvertAttrInt(st.Element(_xmltagName["POSITION"])?.Value, sb.Name.LocalName, st.Name.LocalName),
                                                     Index = ConvertAttrInt(st.Element(_xmltagName["INDEX"])?.Value, sb.Name.LocalName, st.Name.LocalName),
                                                     FormatID = ConvertAttrInt(st.Element(_xmltagName["FORMAT_ID"])?.Value, sb.Name.LocalName, st.Name.LocalName),
                                                     GroupID = ConvertAttrInt(st.Element(_xmltagName["GROUP_ID"])?.Value, sb.Name.LocalName, st.Name.LocalName),
                                                     EnumID = ConvertAttrInt(st.Element(_xmltagName["VAL_ENUM_ID"])?.Value, sb.Name.LocalName, st.Name.LocalName),
                                                     Dimension = ConvertAttrString(st.Element(_xmltagName["_DEMENSION"])?.Value, sb.Name.LocalName, st.Name.LocalName),
                                                     IndexesBinaryList = ConvertAttrString(st.Element(_xmltagName["_INDEXES_BINARY"])?.Value, sb.Name.LocalName)?.Split('-').Select(eg => Convert.ToByte(eg)).ToList(),
                                                     IsEdit = ConvertAttrByte(st.Element(_xmltagName["_IS_EDIT"])?.Value, sb.Name.LocalName, st.Name.LocalName),
                                                     Range = ConvertAttrString(st.Element(_xmltagName["_RANGE"])?.Value, sb.Name.LocalName, st.Name.LocalName),
                                                     MinValue = ConvertStringToFloat(st.Element(_xmltagName["_MIN_VALUE"])?.Value, sb.Name.LocalName, st.Name.LocalName),
                                                     MaxValue = ConvertStringToFloat(st.Element(_xmltagName["_MAX_VALUE"])?.Value, sb.Name.LocalName, st.Name.LocalName)
                                                 }).ToList()

                            }).FirstOrDefault();
            });

            // The checks need Settings and run only when a block was found; each one only appends
            // to ErrorList, so their order does not change the result.
            if (Settings != null)
            {
                TestDuplicateSettingsPosition();
                TestDuplicateSetingIndex();
                TestBetweenFormatID();
                TestMatchIndexValueEnumByIndex();
                TestMatchValueSettingEnumByIndexFormatID();
            }

            // A missing settings block is recorded only at Message level and parsing goes on.
            if (Settings == null)
            {
                this.ErrorList.Add(ErrorType.Message, String.Format(ParserStrings.SettingsBlockNotFound));
                Settings = null;
            }
        }
        /// <summary>
        /// Settings with FormatID 11 must point to an existing enumeration through EnumID. Example:
        /// a setting at position 3 with EnumID 7 while no enumeration has index 7 gives one warning
        /// naming 7, the block position and 3; two such settings give two warnings.
        /// </summary>
        private void TestMatchValueSettingEnumByIndexFormatID()
        {
            var enumSettings = (from vs in Settings.ValueSettings
                          where vs.FormatID == 11
                          select vs).ToList();

            foreach (var setting in enumSettings)
            {
                var enumExists = (from e in Enums
                                   where e.Index == setting.EnumID
                                   select e).Any();

                if (!enumExists)
                {
                    string ErrorMessage = String.Format(ParserStrings.GroupNotFound_Format_1, setting.EnumID.ToString(), Settings.Position.ToString(), setting.Position.ToString());
                    this.ErrorList.Add(ErrorType.Warning, ErrorMessage);
                }
            }
        }
        /// <summary>
        /// Groups settings by Position and reports every member of each group, so three settings at
        /// position 4 produce three identical warnings naming 4.
        /// </summary>
        private void TestDuplicateSettingsPosition()
        {
            var duplicateGroups = (from vs in Settings.ValueSettings
                            group vs by vs.Position into g
                            where g.Count() > 1
                            select g).ToList();

            if (duplicateGroups != null)
            {
                if (duplicateGroups.Count > 0)
                {
                    foreach (var group in duplicateGroups)
                    {
                        foreach (var setting in group)
                        {
                            var ErrorMessage = String.Format(ParserStrings.PositionDuplicateInSettings_Format, setting.Position.ToString());
                            this.ErrorList.Add(ErrorType.Warning, ErrorMessage);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same scheme keyed on Index: two settings with index 12 give two warnings naming 12.
        /// </summary>
        private void TestDuplicateSetingIndex()
        {
            var duplicateGroups = (from vs in Settings.ValueSettings
                            group vs by vs.Index into g
                            where g.Count() > 1
                            select g).ToList();

            if (duplicateGroups != null)
            {
                if (duplicateGroups.Count > 0)
                {
                    foreach (var group in duplicateGroups)
                    {
                        foreach (var setting in group)
                        {
                            var ErrorMessage = String.Format(ParserStrings.IndexDuplicateInSettings_Format, setting.Index.ToString());
                            this.ErrorList.Add(ErrorType.Warning, ErrorMessage);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Settings accept format ids 0 to 24 inclusive, wider than the 0 to 11 allowed for
        /// parameters in measure, transient, mixed and launch blocks; a FormatID of 25 or -1
        /// produces a warning with the block and setting positions.
        /// </summary>
        private void TestBetweenFormatID()
        {
            var unsupportedFormats = (from w in Settings.ValueSettings
                          where w.FormatID < 0 || w.FormatID > 24
                          select w)
                              .ToList();

            if (unsupportedFormats != null)
            {
                if (unsupportedFormats.Count > 0)
                {
                    unsupportedFormats.ForEach((row) =>
                    {
                        this.ErrorList.Add(ErrorType.Warning, String.Format(ParserStrings.FormatNotSupported_Format, row.FormatID, Settings.Position, row.Position));
                    });
                }
            }
        }
        /// <summary>
        /// Looks up the enumeration with index 0 and reports every setting whose Index equals the
        /// index of none of its values. Example: if enumeration 0 has values with indices 3 and 5,
        /// a setting with index 4 is reported and one with index 5 is not. Nothing happens when no
        /// enumeration 0 exists. Settings must be non-null; SettingsBlock calls it only after
        /// checking.
        /// </summary>
        public void TestMatchIndexValueEnumByIndex()
        {
            var enumWithIndex = Enums.FirstOrDefault(e => e.Index == 0);

            if (enumWithIndex != null)
            {
                var listByIndex = Settings.ValueSettings.Where(setting => !enumWithIndex.Values.Any(valueEnum => valueEnum.Index == setting.Index)).ToList();

                if (listByIndex.Any())
                {
                    listByIndex.ForEach(un =>
                    {
                        ErrorList.Add(ErrorType.Warning, string.Format(ParserStrings.In0GroupSettingNotFound_Format, un.Index, Settings.Position, un.Position));
                    });
                }
            }
        }
        /// <summary>
        /// Same comparison against the enumeration with index 1, but matched on each setting's
        /// GroupID, and the warning shows the GroupID in place of the index.
        /// </summary>
        public void TestMatchIndexValueEnumByGroupID()
        {
            var enumItemWithIndex = Enums.FirstOrDefault(e => e.Index == 1);

            if (enumItemWithIndex != null)
            {
                var listByIndex = Settings.ValueSettings.Where(setting => enumItemWithIndex.Values.Any(valueEnum => valueEnum.Index == setting.GroupID)).ToList();

                if (listByIndex.Any())
                {
                    listByIndex.ForEach(un =>
                    {
                        ErrorList.Add(ErrorType.Warning, string.Format(ParserStrings.In0GroupSettingNotFound_Format, un.GroupID, Settings.Position, un.Position));
                    });
                }
            }
        }
        /// <summary>
        /// Проверка типов блоков и дубликатов позиций блоков
        /// </summary>
        private void TestFormatConfig()
        {
            #region Коллекции

            // An ArrayList holds single blocks and whole lists together; AddRange flattens the
            // lists so that every measure, transient and mixed block becomes its own entry. Each
            // entry is later cast to BlockXML.
            var blocks = new ArrayList();
            if (Settings != null) blocks.Add(Settings);
            if (SettingsChanges != null) blocks.Add(SettingsChanges);
            if (States != null) blocks.Add(States);
            if (SystemMessages != null) blocks.Add(SystemMessages);
            if (Measures != null) blocks.AddRange(Measures);
            if (Transient != null) blocks.AddRange(Transient);
            if (MixedBlocks != null) blocks.AddRange(MixedBlocks);

            #endregion
            for (int i = 0; i < blocks.Count; i++)
            {
                var item = (BlockXML)blocks[i];

                if (item != null)
                {
                    // Block types outside 0 to 5 are critical errors naming the type and the block
                    // name.
                    if ((item.Type < 0) || (item.Type > 5))
                    {
                        this.ErrorList.Add(ErrorType.Critical, String.Format(ParserStrings.TypeOfBlockInConfigurationNotFound_Format, item.Type, item.Name));
                    }
                    //проверка блока на дупликаты по позиции
                    for (int j = i + 1; j < blocks.Count; j++)
                    {
                        // The inner loop starts after i, so each pair is compared once. With three
                        // blocks A, B, C at position 2 the pairs are A-B, A-C and B-C: B is
                        // reported once, C twice, and A never appears in a message.
                        var otherBlock = (BlockXML)blocks[j];
                        if (otherBlock != null)
                        {
                            if (otherBlock.Position == item.Position)
                            {
                                // Compares references, so the same block object added twice is not
                                // reported against itself.
                                if (otherBlock != item)
                                {
                                    this.ErrorList.Add(ErrorType.Critical, String.Format(ParserStrings.PositionDuplicateOfBlockInImageFile_Format, otherBlock.Position, otherBlock.Name));
                                }
                            }
                        }

                    }
                }

            }
        }
        /// <summary>
        /// Descendants finds the first SETTINGS_CHANGES_BLOCK at any depth; only its type, name and
        /// position are read and no child elements. These three attributes are read with .Value and
        /// no null check, so a missing one throws inside the wrapper.
        /// </summary>
        private void SettingChangesBlock()
        {
            SettingChangesBlockLogs(() =>
            {
                var settingsChangesBlock = XmlDocConf.Descendants(_xmltagName["SETTINGS_CHANGES_BLOCK"]).FirstOrDefault();
                if (settingsChangesBlock != null)
                {
                    this.SettingsChanges = new SettingsChange();
                    this.SettingsChanges.Type = ConvertAttrInt(settingsChangesBlock.Attribute(_xmltagName["_TYPE"]).Value, settingsChangesBlock.Name.LocalName);
                    this.SettingsChanges.Name = ConvertAttrString(settingsChangesBlock.Attribute(_xmltagName["_NAME"]).Value, settingsChangesBlock.Name.LocalName);
                    this.SettingsChanges.Position = ConvertAttrInt(settingsChangesBlock.Attribute(_xmltagName["_BLOCK_POSITION"]).Value, settingsChangesBlock.Name.LocalName);
                }
                else
                {
                    ErrorList.Add(ErrorType.Message, string.Format(ParserStrings.SettingsChangesBlockNotFound));
                    SettingsChanges = null;
                }
            });
        }
        private void MeasureBlock()
        {
            MeasureBlockLogs(() =>
            {
                // Takes every MEASURE_BLOCK directly below the root. Block position, name and type
                // attributes are required, while each parameter's child elements are read with ?.,
                // so a missing one becomes 0, null or false.
                Measures = (from mb in XmlDocConf.Root.Elements(_xmltagName["MEASURE_BLOCK"])
                            select new Measure
                            {
                                Position = ConvertAttrInt(mb.Attribute(_xmltagName["_BLOCK_POSITION"]).Value, mb.Name.LocalName),
                                Name = ConvertAttrString(mb.Attribute(_xmltagName["_NAME"]).Value, mb.Name.LocalName),
                                Type = ConvertAttrInt(mb.Attribute(_xmltagName["_TYPE"]).Value, mb.Name.LocalName),
                                Parametrs = (from p in mb.Elements(_xmltagName["PARAMETR"])
                                             select new Parameter
                                             {
                                                 Position = ConvertAttrInt(p.Element(_xmltagName["POSITION"])?.Value, mb.Name.LocalName),
                                                 Priority = ConvertAttrInt(p.Element(_xmltagName["PRIORITY"])?.Value, mb.Name.LocalName),
                                                 Format = ConvertAttrInt(p.Element(_xmltagName["FORMAT_ID"])?.Value, mb.Name.LocalName),
                                                 Dimension = ConvertAttrString(p.Element(_xmltagName["_DEMENSION"])?.Value, mb.Name.LocalName),
                                                 EnumID = ConvertAttrInt(p.Element(_xmltagName["ENUM_ID"])?.Value, mb.Name.LocalName),
                                                 Name = ConvertAttrString(p.Element(_xmltagName["NAME"])?.Value, mb.Name.LocalName),
                                                 Trend = ConvertAttrBool(p.Element(_xmltagName["TREND"])?.Value, mb.Name.LocalName),
                                                 OisTag = ConvertAttrString(p.Element(_xmltagName["_OIS_TAG"])?.Value, mb.Name.LocalName),
                                                 DanTag = ConvertAttrString(p.Element(_xmltagName["_DAN_TAG"])?.Value, mb.Name.LocalName)
                                             }).ToList()

                            }).ToList();
            });

            #region Duplicate -  ДУБЛИКАТ ПОЗИЦИИ
            // Local function declared after the lambda but executed only at the calls below, once
            // Measures is set. Every parameter in a duplicated group is reported, so two
            // parameters at position 4 give two critical errors.
            void DuplicatePosition()
            {
                Measures.ForEach(mes =>
                {
                    var test = from g in mes.Parametrs.GroupBy(par => par.Position)
                               where g.Count() > 1
                               select g;

                    foreach (var i in test)
                    {
                        foreach (var par in i)
                        {
                            this.ErrorList.Add(ErrorType.Critical, String.Format(ParserStrings.PositionDuplicateInMeasure_Format, par.Position, mes.Name));
                        }
                    }
                });
            }
            #endregion

            #region Проверка формата на корректность
            // Parameter formats 0 to 11 inclusive are accepted; anything else becomes a warning
            // with the block and parameter positions.
            void TestFormatID()
            {
                Measures.ForEach(mes =>
                {
                    var unsupportedFormats = from x in mes.Parametrs
                                 where x.Format < 0 || x.Format > 11
                                 select x;

                    foreach (var item in unsupportedFormats)
                    {
                        ErrorList.Add(ErrorType.Warning, String.Format(ParserStrings.FormatNotSupported_Format, item.Format, mes.Position, item.Position));
                    }
                });
            }
            #endregion

            // Both checks run even when no block was found; on an empty list they do nothing and
            // only the message below is added.
            DuplicatePosition();
            TestFormatID();

            if (Measures.Count == 0)
            {
                this.ErrorList.Add(ErrorType.Message, String.Format(ParserStrings.MeasuresBlockNotFound));
            }
        }
        private void SystemMessageBlock()
        {
            SystemMessageBlockLogs(() =>
            {
                // Only the first SYSTEM_MESSAGE_BLOCK, searched at any depth, is used; its
                // position, enum id, name and type attributes are required and a missing one
                // throws inside the wrapper.
                this.SystemMessages = (from smb in XmlDocConf.Descendants(_xmltagName["SYSTEM_MESSAGE_BLOCK"])
                                       select new SystemMessages
                                       {
                                           Position = ConvertAttrInt(smb.Attribute(_xmltagName["_BLOCK_POSITION"]).Value, smb.Name.LocalName),
                                           EnumID = this.ConvertAttrInt(smb.Attribute(_xmltagName["ENUM_ID"]).Value, smb.Name.LocalName),
                                           Name = ConvertAttrString(smb.Attribute(_xmltagName["_NAME"]).Value, smb.Name.LocalName),
                                           Type = this.ConvertAttrInt(smb.Attribute(_xmltagName["_TYPE"]).Value, smb.Name.LocalName)
                                       }).FirstOrDefault();
            });

            if (this.SystemMessages != null)
            {
                // The referenced enumeration must exist; FindEnum with one argument returns null
                // when no enumeration has that index, which turns into a warning.
                var messageEnum = FindEnum(this.SystemMessages.EnumID);
                if (messageEnum == null)
                {
                    String ErrorMessage = String.Format(ParserStrings.GroupNotFound_Format_2, this.SystemMessages.EnumID, this.SystemMessages.Position);
                    this.ErrorList.Add(ErrorType.Warning, ErrorMessage);
                }
            }
            else
            {
                String ErrorMessage = String.Format(ParserStrings.SystemMessagesBlockNotFound);
                this.ErrorList.Add(ErrorType.Message, ErrorMessage);
                this.SystemMessages = null;
            }
        }
        private void StatesBlock()
        {
            StatesBlockLogs(() =>
            {
                // Only the first STATES_BLOCK at any depth is used. _OLD is true only for the
                // exact text "yes", and the on and off enumeration ids come from TURN_ON_ENUM and
                // TURN_OFF_ENUM.
                States = (from sb in XmlDocConf.Descendants(_xmltagName["STATES_BLOCK"])
                          select new State
                          {
                              Position = ConvertAttrInt(sb.Attribute(_xmltagName["_BLOCK_POSITION"]).Value, sb.Name.LocalName),
                              Type = ConvertAttrInt(sb.Attribute(_xmltagName["_TYPE"]).Value, sb.Name.LocalName),
                              Name = ConvertAttrString(sb.Attribute(_xmltagName["_NAME"]).Value, sb.Name.LocalName),
                              Old = ConvertAttrBool(sb.Attribute(_xmltagName["_OLD"]).Value, sb.Name.LocalName),
                              EnumOFF = ConvertAttrInt(sb.Attribute(_xmltagName["TURN_OFF_ENUM"]).Value, sb.Name.LocalName),
                              EnumON = ConvertAttrInt(sb.Attribute(_xmltagName["TURN_ON_ENUM"]).Value, sb.Name.LocalName)
                          }).FirstOrDefault();
            });

            if (this.States != null)
            {
                // The on and off enumerations are checked separately, so when both are missing two
                // warnings are added.
                var onEnum = FindEnum(this.States.EnumON);
                if (onEnum == null)
                {
                    String ErrorMessage = String.Format(ParserStrings.GroupNotFound_Format_2, this.States.EnumON, this.States.Position);
                    this.ErrorList.Add(ErrorType.Warning, ErrorMessage);
                }

                var offEnum = FindEnum(this.States.EnumOFF);
                if (offEnum == null)
                {
                    String ErrorMessage = String.Format(ParserStrings.GroupNotFound_Format_2, this.States.EnumOFF, this.States.Position);
                    this.ErrorList.Add(ErrorType.Warning, ErrorMessage);
                }
            }
            else
            {
                String ErrorMessage = String.Format(ParserStrings.StatesBlockNotFound);
                this.ErrorList.Add(ErrorType.Message, ErrorMessage);
                this.States = null;
            }
        }
        private void TransientBlock()
        {
            TransientBlockLogs(() =>
            {
                // Unlike the measure, mixed and launch readers, parameter child elements here are
                // read with .Value and no null check, so a parameter that lacks any of the nine
                // elements, for example _OIS_TAG, throws inside the wrapper. Warning text names
                // the PARAMETR element rather than the block.
                Transient = (from tb in XmlDocConf.Descendants(_xmltagName["TRANSIENT_BLOCK"])
                             select new Transient
                             {
                                 Position = ConvertAttrInt(tb.Attribute(_xmltagName["_BLOCK_POSITION"]).Value, tb.Name.LocalName),
                                 Name = ConvertAttrString(tb.Attribute(_xmltagName["_NAME"]).Value, tb.Name.LocalName),
                                 Parametrs = (from ps in tb.Elements(_xmltagName["PARAMETR"])
                                              select new Parameter
                                              {
                                                  Position = ConvertAttrInt(ps.Element(_xmltagName["POSITION"]).Value, ps.Name.LocalName),
                                                  Priority = ConvertAttrInt(ps.Element(_xmltagName["PRIORITY"]).Value, ps.Name.LocalName),
                                                  Format = ConvertAttrInt(ps.Element(_xmltagName["FORMAT_ID"]).Value, ps.Name.LocalName),
                                                  Dimension = ConvertAttrString(ps.Element(_xmltagName["_DEMENSION"]).Value, ps.Name.LocalName),
                                                  EnumID = ConvertAttrInt(ps.Element(_xmltagName["ENUM_ID"]).Value, ps.Name.LocalName),
                                                  Name = ConvertAttrString(ps.Element(_xmltagName["NAME"]).Value, ps.Name.LocalName),
                                                  Trend = ConvertAttrBool(ps.Element(_xmltagName["TREND"]).Value, ps.Name.LocalName),
                                                  OisTag = ConvertAttrString(ps.Element(_xmltagName["_OIS_TAG"]).Value, ps.Name.LocalName),
                                                  DanTag = ConvertAttrString(ps.Element(_xmltagName["_DAN_TAG"]).Value, ps.Name.LocalName)
                                              }).ToList()

                             }).ToList();
            });
            #region Duplicate -  ДУБЛИКАТ ПОЗИЦИИ

            void DuplicatePosition()
            {
                this.Transient.ForEach(trn =>
                {
                    var test = from g in trn.Parametrs.GroupBy(par => par.Position)
                               where g.Count() > 1
                               select g;

                    foreach (var i in test)
                    {
                        foreach (var par in i)
                        {
                            // Duplicates are reported with the measure message format, one
                            // critical error per member of each duplicated group.
                            this.ErrorList.Add(ErrorType.Critical, String.Format(ParserStrings.PositionDuplicateInMeasure_Format, par.Position, trn.Name));
                        }
                    }
                });
            }
            #endregion

            #region Проверка формата на корректность
            void TestFormatID()
            {
                this.Transient.ForEach(trn =>
                {
                    var unsupportedFormats = from x in trn.Parametrs
                                 where x.Format < 0 || x.Format > 11
                                 select x;

                    foreach (var item in unsupportedFormats)
                    {
                        ErrorList.Add(ErrorType.Warning, String.Format(ParserStrings.FormatNotSupported_Format, item.Format, trn.Position, item.Position));
                    }
                });
            }
            #endregion

            // The checks run only when at least one transient block was read; otherwise a
            // Message-level entry is added.
            if (this.Transient != null && this.Transient.Count > 0)
            {
                DuplicatePosition();
                TestFormatID();
            }
            else
            {
                this.ErrorList.Add(ErrorType.Message, String.Format(ParserStrings.TransientProcessMessagesBlockNotFound));
            }
        }
        private void MixedBlock()
        {
            MixedBlockLogs(() =>
            {
                // Mixed blocks carry three enumeration ids as required attributes besides
                // position, name and type; parameter child elements are optional, as in measure
                // blocks.
                MixedBlocks = (from mb in XmlDocConf.Root.Elements(_xmltagName["_MIXED_BLOCK"])
                               select new Mixed
                               {
                                   Position = ConvertAttrInt(mb.Attribute(_xmltagName["_BLOCK_POSITION"]).Value, mb.Name.LocalName),
                                   Name = ConvertAttrString(mb.Attribute(_xmltagName["_NAME"]).Value, mb.Name.LocalName),
                                   Type = ConvertAttrInt(mb.Attribute(_xmltagName["_TYPE"]).Value, mb.Name.LocalName),
                                   MessageEnumID = ConvertAttrInt(mb.Attribute(_xmltagName["_MESSAGE_ENUM_ID"]).Value, mb.Name.LocalName),
                                   OffEnumID = ConvertAttrInt(mb.Attribute(_xmltagName["_OFF_ENUM_ID"]).Value, mb.Name.LocalName),
                                   OnEnumID = ConvertAttrInt(mb.Attribute(_xmltagName["_ON_ENUM_ID"]).Value, mb.Name.LocalName),
                                   Parametrs = (from p in mb.Elements(_xmltagName["PARAMETR"])
                                                select new Parameter
                                                {
                                                    Position = ConvertAttrInt(p.Element(_xmltagName["POSITION"])?.Value, p.Name.LocalName),
                                                    Priority = ConvertAttrInt(p.Element(_xmltagName["PRIORITY"])?.Value, p.Name.LocalName),
                                                    Format = ConvertAttrInt(p.Element(_xmltagName["FORMAT_ID"])?.Value, p.Name.LocalName),
                                                    Dimension = ConvertAttrString(p.Element(_xmltagName["_DEMENSION"])?.Value, p.Name.LocalName),
                                                    EnumID = ConvertAttrInt(p.Element(_xmltagName["ENUM_ID"])?.Value, p.Name.LocalName),
                                                    Name = ConvertAttrString(p.Element(_xmltagName["NAME"])?.Value, p.Name.LocalName),
                                                    Trend = ConvertAttrBool(p.Element(_xmltagName["TREND"])?.Value, p.Name.LocalName),
                                                    OisTag = ConvertAttrString(p.Element(_xmltagName["_OIS_TAG"])?.Value, p.Name.LocalName),
                                                    DanTag = ConvertAttrString(p.Element(_xmltagName["_DAN_TAG"])?.Value, p.Name.LocalName)
                                                }).ToList()

                               }).ToList();
            });

            #region Duplicate -  ДУБЛИКАТ ПОЗИЦИИ
            // Uses two HashSets instead of grouping, so each duplicated position is reported once
            // per block: three parameters at position 4 give one critical error here, while the
            // measure, transient and launch checks give three.
            void DuplicatePosition()
            {
                foreach (var mb in MixedBlocks)
                {

                    var positionSet = new HashSet<int>(); // чтобы отслеживать уникальные позиции
                    var duplicatePositions = new HashSet<int>(); // для хранения дубликатов позиций

                    foreach (var par in mb.Parametrs)
                    {
                        // HashSet.Add returns false when the position is already present, which
                        // marks it as a duplicate; the second set keeps a position from being
                        // reported twice.
                        if (!positionSet.Add(par.Position)) // Если добавление не удалось, значит - это дубликат
                        {
                            duplicatePositions.Add(par.Position);
                        }
                    }

                    foreach (var dupPosition in duplicatePositions)
                    {
                        this.ErrorList.Add(ErrorType.Critical, String.Format(ParserStrings.PositionDuplicateInMeasure_Format, dupPosition, mb.Name));
                    }
                }
            }
            #endregion
            #region Проверка формата на корректность
            // Same 0 to 11 format range as the other parameter blocks, with a guard for a null
            // list.
            void TestFormatID()
            {
                if (MixedBlocks == null)
                    return;

                foreach (var mb in MixedBlocks)
                {
                    foreach (var param in mb.Parametrs)
                    {
                        var format = param.Format;

                        if (format < 0 || format > 11)
                        {
                            ErrorList.Add(ErrorType.Warning, String.Format(ParserStrings.FormatNotSupported_Format, param.Format, mb.Position, param.Position));
                        }
                    }
                }
            }

            #endregion

            if (MixedBlocks == null || MixedBlocks.Count == 0)
            {
                this.ErrorList.Add(ErrorType.Message, String.Format(ParserStrings.MixedBlockNotFound));
            }
            else
            {
                DuplicatePosition();
                TestFormatID();
            }
        }
        private void LaunchesBlock()
        {
            LaunchesBlockLogs(() =>
            {
                // Takes every LAUNCHES_BLOCK directly below the root with the same attributes and
                // parameter layout as mixed blocks.
                LaunchesBlocks = (from lb in XmlDocConf.Root.Elements(_xmltagName["LAUNCHES_BLOCK"])
                                  select new Launches
                                  {
                                      Position = ConvertAttrInt(lb.Attribute(_xmltagName["_BLOCK_POSITION"]).Value, lb.Name.LocalName),
                                      Name = ConvertAttrString(lb.Attribute(_xmltagName["_NAME"]).Value, lb.Name.LocalName),
                                      Type = ConvertAttrInt(lb.Attribute(_xmltagName["_TYPE"]).Value, lb.Name.LocalName),
                                      MessageEnumID = ConvertAttrInt(lb.Attribute(_xmltagName["_MESSAGE_ENUM_ID"]).Value, lb.Name.LocalName),
                                      OffEnumID = ConvertAttrInt(lb.Attribute(_xmltagName["_OFF_ENUM_ID"]).Value, lb.Name.LocalName),
                                      OnEnumID = ConvertAttrInt(lb.Attribute(_xmltagName["_ON_ENUM_ID"]).Value, lb.Name.LocalName),
                                      Parametrs = (from p in lb.Elements(_xmltagName["PARAMETR"])
                                                   select new Parameter
                                                   {
                                                       Position = ConvertAttrInt(p.Element(_xmltagName["POSITION"])?.Value, p.Name.LocalName),
                                                       Priority = ConvertAttrInt(p.Element(_xmltagName["PRIORITY"])?.Value, p.Name.LocalName),
                                                       Format = ConvertAttrInt(p.Element(_xmltagName["FORMAT_ID"])?.Value, p.Name.LocalName),
                                                       Dimension = ConvertAttrString(p.Element(_xmltagName["_DEMENSION"])?.Value, p.Name.LocalName),
                                                       EnumID = ConvertAttrInt(p.Element(_xmltagName["ENUM_ID"])?.Value, p.Name.LocalName),
                                                       Name = ConvertAttrString(p.Element(_xmltagName["NAME"])?.Value, p.Name.LocalName),
                                                       Trend = ConvertAttrBool(p.Element(_xmltagName["TREND"])?.Value, p.Name.LocalName),
                                                       OisTag = ConvertAttrString(p.Element(_xmltagName["_OIS_TAG"])?.Value, p.Name.LocalName),
                                                       DanTag = ConvertAttrString(p.Element(_xmltagName["_DAN_TAG"])?.Value, p.Name.LocalName)
                                                   }).ToList()
                                  }).ToList();
            });

            #region Duplicate -  ДУБЛИКАТ ПОЗИЦИИ
            void DuplicatePosition()
            {
                LaunchesBlocks.ForEach(lb =>
                {
                    var test = from g in lb.Parametrs.GroupBy(par => par.Position)
                               where g.Count() > 1
                               select g;

                    foreach (var i in test)
                    {
                        foreach (var par in i)
                        {
                            ErrorList.Add(ErrorType.Critical, String.Format(ParserStrings.PositionDuplicateInMeasure_Format, par.Position, lb.Name));
                        }
                    }
                });
            }
            #endregion

            #region Проверка формата на корректность
            void TestFormatID()
            {
                LaunchesBlocks.ForEach(lb =>
                {
                    var unsupportedFormats = from x in lb.Parametrs
                                 where x.Format < 0 || x.Format > 11
                                 select x;

                    foreach (var item in unsupportedFormats)
                    {
                        ErrorList.Add(ErrorType.Warning, String.Format(ParserStrings.FormatNotSupported_Format, item.Format, lb.Position, item.Position));
                    }
                });
            }
            #endregion

            // Runs unconditionally; on an empty list both checks add nothing and only the message
            // below is recorded.
            DuplicatePosition();
            TestFormatID();

            if (LaunchesBlocks.Count == 0)
            {
                this.ErrorList.Add(ErrorType.Message, String.Format(ParserStrings.StartingCharacteristicsBlockNotFound));
            }
        }
        /// <summary>
        /// Public, and also called from ParserXML. Takes every child element of FAST_TRENDS_BLOCK
        /// whatever its name; attributes are optional through ?., so a missing SECTION_POSITION or
        /// KF_REG becomes 0 and a missing name or RMS stays null.
        /// </summary>
        public void FastTrendBlock()
        {
            FastTrendBlockLogs(() =>
            {
                FastTrends = (from ftb in XmlDocConf.Root.Elements(_xmltagName["FAST_TRENDS_BLOCK"]).Elements()
                              select new FastTrend()
                              {
                                  SectionPosition = ConvertAttrInt(ftb.Attribute(xmlAttributName["SECTION_POSITION"])?.Value, ftb.Name.LocalName),
                                  Name = ConvertAttrString(ftb.Attribute(xmlAttributName["NAME"])?.Value, ftb.Name.LocalName),
                                  Kf_Reg = ConvertAttrInt(ftb.Attribute(xmlAttributName["KF_REG"])?.Value, ftb.Name.LocalName),
                                  RMS = ConvertAttrString(ftb.Attribute(xmlAttributName["RMS"])?.Value, ftb.Name.LocalName)
                              }).ToList();
            });

            // An absent FAST_TRENDS_BLOCK gives an empty list, recorded only at Message level.
            if (FastTrends.Count == 0)
            {
                this.ErrorList.Add(ErrorType.Message, String.Format(ParserStrings.FastTrendsBlockNotFound));
            }
        }
        /// <summary>
        /// Parses the color attribute as hexadecimal; a null or empty value gives black without any
        /// warning.
        /// </summary>
        private System.Drawing.Color ConvertAttrColor(String value)
        {
            if (value != null && value != String.Empty)
            {
                var dest = 0; // black  
                try
                {
                    // Text longer than eight hex digits or containing non-hex characters throws
                    // and falls into the catch.
                    dest = System.Convert.ToInt32(value.Trim(), 16);
                }
                catch (Exception)
                {
                    dest = System.Drawing.Color.Black.ToArgb();

                    var ErrorMessage = String.Format(ParserStrings.ErrorOfDataValueAndAttribute_Format, "", "", "");
                    this.ErrorList.Add(ErrorType.Warning, ErrorMessage);
                }
                // FromArgb(int) takes the top byte as alpha: "FFFF0000" is opaque red, while
                // "FF0000" gives red with alpha 0, which is fully transparent.
                return System.Drawing.Color.FromArgb(dest);
            }
            else
            {
                return System.Drawing.Color.Black;
            }
        }
        /// <summary>
        /// Whitespace-only or null text returns 0 without a warning; text that int.TryParse rejects
        /// also returns 0 but adds a warning naming the value and both node names. Example: " 42 "
        /// gives 42 and "4.5" gives 0 plus a warning.
        /// </summary>
        private int ConvertAttrInt(String value, String nodeName1, String nodeName2 = "")
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                var str = value.Trim();
                if (str.Length == 0) { str = "0"; }

                if (!int.TryParse(str, out int result))
                {
                    result = 0;

                    var ErrorMessage = string.Format(ParserStrings.ErrorOfDataValueAndAttribute_Format, str, nodeName1, nodeName2);
                    ErrorList.Add(ErrorType.Warning, ErrorMessage);
                }

                return result;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Accepts base-10 text in 0 to 255. Whitespace-only text becomes "0". Any failure returns
        /// 0 and adds a warning with the exception message appended.
        /// </summary>
        private byte ConvertAttrByte(String value, String nodeName1, String nodeName2 = "")
        {
            if (value != null && value != String.Empty)
            {
                var str = value?.Trim().Length == 0 ? "0" : value.Trim();

                var res = 0;
                byte dest = 0;
                try
                {
                    res = System.Convert.ToInt32(str, 10);
                    // The range is checked before Convert.ToByte so that "300" or "-1" raises this
                    // method's own message rather than an overflow, and the catch below reports it
                    // like any other bad value.
                    if (res >= 0 && res <= 255)
                    {
                        dest = System.Convert.ToByte(res);
                    }
                    else
                    {
                        throw new ParserExeption($"Ошибка данных {str}. Значение больше 255");
                    }
                }
                catch (Exception ex)
                {
                    res = 0;

                    var ErrorMessage = String.Format(ParserStrings.ErrorOfDataValueAndAttribute_Format, str, nodeName1, nodeName2);
                    this.ErrorList.Add(ErrorType.Warning, ErrorMessage + ex.Message);
                }
                return dest;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Only the exact text "yes" after trimming gives true; "Yes", "true" and "1" all give
        /// false, and null or empty gives false without a warning.
        /// </summary>
        private bool ConvertAttrBool(String value, String nodeName1, String nodeName2 = "")
        {
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    var str = value.Length == 0 ? "no" : value.Trim();
                    return str == "yes" ? true : false;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                var ErrorMessage = String.Format(ParserStrings.ErrorOfDataValueAndAttribute_Format, value, nodeName1, nodeName2);
                this.ErrorList.Add(ErrorType.Warning, ErrorMessage + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Returns the value it is given; the two node names appear only in the warning raised from
        /// the catch.
        /// </summary>
        private string ConvertAttrString(String value, String nodeName1, String nodeName2 = "")
        {
            try
            {
                if (value != null || value != String.Empty)
                    return value;
                else
                    return "";
            }
            catch (Exception ex)
            {
                var ErrorMessage = String.Format(ParserStrings.ErrorOfDataValueAndAttribute_Format, value, nodeName1, nodeName2);
                this.ErrorList.Add(ErrorType.Warning, ErrorMessage + ex.Message);
                return "";
            }
        }
        private double FindInnerDouble(XmlNode root, String tag)
        {
            var node = root.SelectSingleNode(tag);
            if (node != null)
            {
                var value = node.InnerText;
                value = value.Length == 0 ? "0" : value;

                double dest = 0;
                try
                {
                    dest = System.Convert.ToDouble(value);
                }
                catch (Exception)
                {
                    dest = 0;

                    var ErrorMessage = String.Format(ParserStrings.ErrorOfDataValue_Format, value, root.Name, node.Name);
                    this.ErrorList.Add(ErrorType.Warning, ErrorMessage);
                }
                return dest;
            }
            return 0;
        }
        /// <summary>
        /// Reads a decimal point first and a comma second, as DIVIDE_KT is read: "2.5" and "2,5"
        /// both give 2.5. Whitespace-only or null text returns 0 without a warning; text that
        /// neither reads returns 0 and adds a warning naming the value and both node names.
        /// </summary>
        private Single ConvertStringToFloat(String value, String nodeName1, String nodeName2 = "")
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return 0;
            }

            var str = value.Trim();
            if (!float.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out float result)
                && !float.TryParse(str, NumberStyles.Float, CultureInfo.GetCultureInfo("ru-RU"), out result))
            {
                result = 0;

                var ErrorMessage = string.Format(ParserStrings.ErrorOfDataValueAndAttribute_Format, str, nodeName1, nodeName2);
                ErrorList.Add(ErrorType.Warning, ErrorMessage);
            }

            return result;
        }
        /// <summary>
        /// Splits the node text on '-' and converts each piece to a byte; pieces that fail are
        /// skipped with one warning each, and every warning quotes the whole text. Example: "1-x-3"
        /// gives [1, 3] and one warning.
        /// </summary>
        private List<byte> FindInnerList(XmlNode root, String tag)
        {
            List<byte> list = new List<byte>();
            var node = root.SelectSingleNode(tag);
            if (node != null)
            {
                var value = node.InnerText;
                // Empty text is turned into "0", so an empty node yields [0].
                value = value.Length == 0 ? "0" : value;
                var l = value.Split('-');

                byte dest = 0;
                for (int i = 0; i < l.Length; i++)
                {
                    try
                    {
                        dest = System.Convert.ToByte(l[i]);
                        list.Add(dest);
                    }
                    catch (Exception)
                    {
                        dest = 0;
                        var ErrorMessage = String.Format(ParserStrings.ErrorOfDataValue_Format, value, root.Name, node.Name);
                        this.ErrorList.Add(ErrorType.Warning, ErrorMessage);
                    }
                }
                return list;
            }
            // A missing node returns null, unlike an empty node, which returns [0].
            return null;
        }
        #endregion

        /// <summary>
        /// First throws InvalidOperationException when no enumeration has index ienum, unlike the
        /// one-argument overload, which returns null.
        /// </summary>
        public ValueEnum FindEnum(Int32 ienum, Int32 ivalue)
        {
            return Enums.First(x => x.Index == ienum).ValueInPosition(ivalue);
        }
        /// <summary>
        /// Returns the first enumeration with the given index, or null when none exists;
        /// SystemMessageBlock and StatesBlock use that null to raise their warnings.
        /// </summary>
        public EnumItem FindEnum(Int32 ienum)
        {
            return (from e in Enums
                    where e.Index == ienum
                    select e).FirstOrDefault();
        }
        #endregion
    }
    #endregion
}
