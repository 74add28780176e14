/*
 * Loads a device's XML image-description file into typed blocks and validates them, collecting
 * every finding in one shared ErrorList instead of stopping at the first problem. ReadHead1 must
 * run first: it checks that the file exists, loads it into doc with comments stripped and fills
 * IDD, throwing ParserExeption on any critical failure. ParserXML (or ParserXML1, on the thread
 * pool) then walks doc: it reads the enumerations first, and each later block method checks its
 * enum references through FindEnum and records misses as warnings. The Find* helpers turn missing
 * attributes or elements into 0, an empty string or false, and turn unparsable text into 0 with a
 * warning. TestFormatConfig finally cross-checks block types and positions across the block kinds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.IO;
using System.Xml;

using System.Threading;
using System.Xml.Linq;

namespace Parser
{
    /// <summary>
    /// Holds the parsed blocks of one configuration file. Each parse method replaces its block
    /// field rather than merging into it, so parsing again overwrites the earlier results while
    /// ErrorList keeps every entry from both runs.
    /// </summary>
    public class Beus1
    {
        Idd _idd;
        List<EnumItem> _enums;
        Settings _settings;
        SettingsChange _setttings_changes;
        List<Measure> _measures;
        SystemMessages _sysmess;
        State _states;
        List<Transient> _transient;
        List<Mixed> _mixed;
        /// <summary>
        /// Loaded only by ReadHead1. ParserXML and ParserXML1 read from it, so ReadHead1 must run
        /// before either of them.
        /// </summary>
        XmlDocument doc;
        /// <summary>
        /// Set by ReadHead through LINQ to XML. Once the header has been built from it, no other
        /// method here reads it.
        /// </summary>
        XDocument XmlDocConf;
        List<FastTrend> _fastTrends;
        List<Launches> _launches;


        /// <summary>
        /// Filled by LaunchesBlock. After a parse that finds no launch blocks this is an empty
        /// list, not null.
        /// </summary>
        public List<Launches> LaunchesBlocks { get => _launches; set => _launches = value; }


        private string _file_name = "";
        public string FileName { get => _file_name; set => _file_name = value; }
        public Idd IDD { get => _idd; set => _idd = value; }
        public List<EnumItem> Enums { get => _enums; set => _enums = value; }
        public Settings Settings { get => _settings; set => _settings = value; }
        public SettingsChange SettingsChanges { get => _setttings_changes; set => _setttings_changes = value; }
        public List<Measure> Measures { get => _measures; set => _measures = value; }
        public SystemMessages SystemMessages { get => _sysmess; set => _sysmess = value; }
        public State States { get => _states; set => _states = value; }
        public List<Transient> Transient { get => _transient; set => _transient = value; }
        public List<Mixed> MixedBlocks { get => _mixed; set => _mixed = value; }
        public List<FastTrend> FastTrends { get => _fastTrends; set => _fastTrends = value; }

        /// <summary>
        /// One list shared by every read, parse and check method. Entries are only appended here
        /// and never cleared.
        /// </summary>
        private ErrorList erlist = new ErrorList();
        public ErrorList ErrorList
        {
            get => erlist;
        }

        /// <summary>
        /// Returns the largest position among the settings, setting-changes, system-message and
        /// states blocks and every measure, transient, mixed and launch block; a missing single
        /// block counts as 0 and fast trends are not counted. A list that no parse method has
        /// created yet counts as empty.
        /// </summary>
        public int LastBlokPosition
        {
             get {
                int bp = 0;

                List<int> listp = new List<int>();
                listp.Add((Settings != null) ? Settings.Position : 0);
                listp.Add((SettingsChanges != null) ? SettingsChanges.Position : 0);
                listp.Add((SystemMessages != null) ? SystemMessages.Position : 0);
                listp.Add((States != null) ? States.Position : 0);
                foreach (Measure m in Measures ?? new List<Measure>())
                {
                    listp.Add((m != null) ? m.Position : 0);
                }
                foreach (Transient m in Transient ?? new List<Transient>())
                {
                    listp.Add((m != null) ? m.Position : 0);
                }
                foreach (Mixed m in MixedBlocks ?? new List<Mixed>())
                {
                    listp.Add((m != null) ? m.Position : 0);
                }
                foreach (Launches m in LaunchesBlocks ?? new List<Launches>())
                {
                    listp.Add((m != null) ? m.Position : 0);
                }
                // Sorting in ascending order and taking the last element gives the maximum. For
                // example, settings at 1, no changes, messages or states, and measures at 3 and 5
                // give [0,0,0,1,3,5], so the result is 5.
                listp.Sort();
                if (listp.Count > 0) bp = listp[listp.Count - 1];

                return bp;
            }  
        }



        public Beus1()
        {
        }
        public Beus1(string file)
        {
            FileName = file;
        }
        
        /// <summary>
        /// Reads only the header, through LINQ to XML: it checks that the file exists, takes the
        /// first idd element and converts each child's text to UInt16. Convert.ToUInt16 of a null
        /// string returns 0, so a missing child yields 0. Only an XmlException raised by the load
        /// is turned into ParserExeption. This method does not fill doc, so ParserXML still needs
        /// ReadHead1.
        /// </summary>
        public void ReadHead()
        {
            // The missing file is logged as Critical before the throw, so a caller that catches
            // the exception still finds the reason in ErrorList.
            if (!File.Exists(FileName))
            {
                string errorMessage = string.Format(ParserStrings.FileNotExists_Format, FileName);
                ErrorList.Add(ErrorDescription.ErrorType.Critical, errorMessage);
                throw new ParserExeption(errorMessage);
            }
            try
            {
                XmlDocConf = XDocument.Load(FileName);
                // Descendants searches the whole tree, so the idd element is found at any depth,
                // not only directly under the root.
                XElement idd = XmlDocConf.Descendants(_xmltags.IDD).FirstOrDefault();
                if (idd != null)
                {
                    IDD= new Idd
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
                    };
                }
            }
            catch (System.Xml.XmlException exc)
            {
                // The XmlException message is appended to the fixed prefix, and the original
                // exception is kept as the inner exception.
                string errorMessage = ParserStrings.ErrorOfXMLFileStack  + exc.Message;
                ErrorList.Add(ErrorDescription.ErrorType.Critical, errorMessage);

                throw new ParserExeption(errorMessage, exc);
            }


          // IDD is assigned only when the idd element is found, so on a fresh instance null here
          // means the header tag is missing.
          if (IDD == null)
            {
                string errorMessage = string.Format(ParserStrings.HeaderTagNotFound_Format, ParserStrings.ErrorOfImageFileDiscription, _xmltags.IDD);
                ErrorList.Add(ErrorDescription.ErrorType.Critical, errorMessage);
                throw new ParserExeption(errorMessage);
            }

            // A zero ISA is logged only as a warning; reading continues and IDD stays set.
            if (IDD.ISA == 0)
            {
                string errorMessage = ParserStrings.ISAValueIsZero;
                ErrorList.Add(ErrorDescription.ErrorType.Warning, errorMessage);
            }

        }


        /// <summary>
        /// Reads the header through XmlDocument and keeps the loaded document in doc for ParserXML
        /// and ParserXML1. It finds the main node and then the header with SelectSingleNode using
        /// the _xmltags paths; a missing main node or missing header is logged as Critical and
        /// thrown.
        /// </summary>
        public void ReadHead1()
        {
            if (!File.Exists(FileName))
            {
                string errorMessage = string.Format(ParserStrings.FileNotExists_Format, FileName);
                ErrorList.Add(ErrorDescription.ErrorType.Critical, errorMessage);
                throw new ParserExeption(errorMessage);
            }
            doc = new XmlDocument();
            try
            {
                // IgnoreComments keeps comment nodes out of the tree. The block readers treat
                // every child node of a block as an item, so a comment would otherwise become an
                // extra parameter or enum value built from default fields.
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                readerSettings.IgnoreComments = true;
                XmlReader xmlFile;
                using (xmlFile = XmlReader.Create(FileName, readerSettings))
                    doc.Load(xmlFile);
            }
            catch (System.Xml.XmlException exc)
            {
                string errorMessage = ParserStrings.ErrorOfXMLFileStack + exc.Message;
                ErrorList.Add(ErrorDescription.ErrorType.Critical, errorMessage);

                throw new ParserExeption(errorMessage, exc);
            }

            // Selected from the document node, so the BEUS path must match the root element for
            // anything to be found.
            XmlNode Nmainnode = doc.SelectSingleNode(_xmltags.BEUS);
            if (Nmainnode != null)
            {
               // Idd resets IDD to null before searching, so the null check below detects a
               // missing header even when the instance was used before.
               Idd(Nmainnode);
                if (IDD == null)
                {
                    string errorMessage = string.Format(ParserStrings.HeaderTagNotFound_Format, ParserStrings.ErrorOfImageFileDiscription, _xmltags.IDD);
                    ErrorList.Add(ErrorDescription.ErrorType.Critical, errorMessage);
                    throw new ParserExeption(errorMessage);
                }
            }
            else
            {
                string errorMessage = string.Format(ParserStrings.MainTagNotFound_Format, ParserStrings.ErrorOfImageFileDiscription, _xmltags.BEUS);
                ErrorList.Add(ErrorDescription.ErrorType.Critical, errorMessage);
                throw new ParserExeption(errorMessage);
            }

            // As in ReadHead, a zero ISA is only a warning and does not stop reading.
            if (IDD.ISA == 0)
            {
                string errorMessage = ParserStrings.ISAValueIsZero;
                ErrorList.Add(ErrorDescription.ErrorType.Warning, errorMessage);
            }

        }

        /// <summary>
        /// Runs ReadHead. If it fails, a second, generic Critical entry is logged and the exception
        /// is rethrown with the first one as its inner exception, so one failed call leaves two
        /// Critical entries. ReadHead does not load doc, so the parse methods still need ReadHead1.
        /// </summary>
        public void ReadConfigHeader()
        {
            try
            {
                ReadHead();
            }
            catch (ParserExeption exc)
            {
                string errorMessage = string.Format(ParserStrings.ErrorCriticalOfConfigurationFileParsing, Array.Empty<object>());
                ErrorList.Add(ErrorDescription.ErrorType.Critical, errorMessage);
                throw new ParserExeption(errorMessage, exc);
            }
        }
        
        
        /// <summary>
        /// Parses every block in a fixed order. Enumerations must run first because each later
        /// block checks its enum references through FindEnum, which reads Enums. TestFormatConfig
        /// runs once the blocks it checks are filled. LaunchesBlock runs after it, and launch
        /// blocks are not part of that check anyway.
        /// </summary>
        public void ParserXML()
        {
            // Requires doc to have been loaded by ReadHead1.
            XmlNode beusNode = doc.SelectSingleNode(_xmltags.BEUS);
            Enumerations(beusNode);
            SettingsBlock(beusNode);
            SettingChangesBlock(beusNode);
            MeasureBlock(beusNode);
            SystemMessageBlock(beusNode);
            StatesBlock(beusNode);
            TransientBlock(beusNode);
            MixedBlock(beusNode);
            FastTrendBlock(beusNode); ;
            TestFormatConfig();
            LaunchesBlock(beusNode);
        }

        /// <summary>
        /// Runs the same eleven steps as ParserXML, each as a thread-pool work item, and returns
        /// only when all of them have finished. Enumerations finishes before the other items are
        /// queued, and TestFormatConfig waits until all other items are done; the rest may run at
        /// the same time and finish in any order.
        /// </summary>
        public void ParserXML1()
        {
            var node = doc.SelectSingleNode(_xmltags.BEUS);

            // Must equal the number of queued items. Each item decrements it atomically when it
            // finishes, and the item that brings it to 0 sets the event. If an item is added or
            // removed without changing this count, WaitOne either never returns or returns before
            // all items are done.
            int toProcess = 11;
            using (ManualResetEvent resetEvent = new ManualResetEvent(false))
            {
               
                ThreadPool.QueueUserWorkItem(x =>
                {
                    Enumerations(node);
                    if (Interlocked.Decrement(ref toProcess) == 0) resetEvent.Set();
                }, node);
                SpinWait.SpinUntil(() => Volatile.Read(ref toProcess) < 11);
                ThreadPool.QueueUserWorkItem(x =>
                {
                    SettingsBlock(node);
                    if (Interlocked.Decrement(ref toProcess) == 0) resetEvent.Set();
                }, node);
                ThreadPool.QueueUserWorkItem(x =>
                {
                    SettingChangesBlock(node);
                    if (Interlocked.Decrement(ref toProcess) == 0) resetEvent.Set();
                }, node);

                ThreadPool.QueueUserWorkItem(x =>
                {
                    MeasureBlock(node);
                    if (Interlocked.Decrement(ref toProcess) == 0) resetEvent.Set();
                }, node);
                ThreadPool.QueueUserWorkItem(x =>
                {
                    SystemMessageBlock(node);
                    if (Interlocked.Decrement(ref toProcess) == 0) resetEvent.Set();
                }, node);
                ThreadPool.QueueUserWorkItem(x =>
                {
                    StatesBlock(node);
                    if (Interlocked.Decrement(ref toProcess) == 0) resetEvent.Set();
                }, node);

                ThreadPool.QueueUserWorkItem(x =>
                {
                    TransientBlock(node);
                    if (Interlocked.Decrement(ref toProcess) == 0) resetEvent.Set();
                }, node);
                ThreadPool.QueueUserWorkItem(x =>
                {
                    MixedBlock(node);
                    if (Interlocked.Decrement(ref toProcess) == 0) resetEvent.Set();
                }, node);
                ThreadPool.QueueUserWorkItem(x =>
                {
                    FastTrendBlock(node);
                    if (Interlocked.Decrement(ref toProcess) == 0) resetEvent.Set();
                }, node);


   
                ThreadPool.QueueUserWorkItem(x =>
                {
                    SpinWait.SpinUntil(() => Volatile.Read(ref toProcess) == 1);
                    TestFormatConfig();
                    if (Interlocked.Decrement(ref toProcess) == 0) resetEvent.Set();
                }, node);

                ThreadPool.QueueUserWorkItem(x =>
                {
                    LaunchesBlock(node);
                    if (Interlocked.Decrement(ref toProcess) == 0) resetEvent.Set();
                }, node);
                // Blocks until the last work item sets the event. The using block disposes the
                // event only after that point.
                resetEvent.WaitOne();
            }
        }


        /// <summary>
        /// Builds IDD from the idd element's children through FindInnerInt: a missing child gives
        /// 0, and unparsable text gives 0 plus a warning. The cast to UInt16 runs in the default
        /// unchecked context, so out-of-range values wrap; for example, 70000 becomes 4464 and -1
        /// becomes 65535.
        /// </summary>
        private void Idd(XmlNode n)
        {
            // Cleared first, so a missing idd element leaves IDD null for ReadHead1 to report.
            IDD = null;
            XmlNode idd = n.SelectSingleNode(_xmltags.IDD);
            if (idd != null) {
                IDD = new Idd();
                IDD.ISA = (UInt16)FindInnerInt(idd, _xmltags.ISA);
                IDD.Field = (UInt16)FindInnerInt(idd, _xmltags.FIELD_OFFSET);
                IDD.Cluster = (UInt16)FindInnerInt(idd, _xmltags.CLUSTER_OFFSET);
                IDD.Well = (UInt16)FindInnerInt(idd, _xmltags.WELL_OFFSET);
                IDD.SoftVersion = (UInt16)FindInnerInt(idd, _xmltags.SOFT_VERSION_OFFSET);
                IDD.LowReg = (UInt16)FindInnerInt(idd, _xmltags.LOW_REG_OFFSET);
                IDD.HiReg = (UInt16)FindInnerInt(idd, _xmltags.HI_REG_OFFSET);
                IDD.ReadDate = (UInt16)FindInnerInt(idd, _xmltags.READ_DATE_OFFSET);
                IDD.ReadTime = (UInt16)FindInnerInt(idd, _xmltags.READ_TIME_OFFSET);
                IDD.DeviceName = FindInnerString(idd, _xmltags.DEVICE_NAME);

                // The StripStatusLabel child is optional. Each of its three numbers is read from
                // the value attribute of its own element and stays null if that element or
                // attribute is absent.
                XmlNode statusLabelNode = idd.SelectSingleNode("StripStatusLabel");
                if(statusLabelNode!=null)
                {

                    IDD.FieldNumber = statusLabelNode?.SelectSingleNode("FieldNumber")?.Attributes?.GetNamedItem("value")?.Value;
                    IDD.NodeNumber = statusLabelNode?.SelectSingleNode("NodeNumber")?.Attributes?.GetNamedItem("value")?.Value;
                    IDD.HoleNumber = statusLabelNode?.SelectSingleNode("HoleNumber")?.Attributes?.GetNamedItem("value")?.Value;
                }
            



            }

        }
        /// <summary>
        /// Builds Enums from the ENUM children of the enumeration block; children with other names
        /// are skipped. Every child of an ENUM becomes a ValueEnum: its name comes from the inner
        /// text, and its index and color come from attributes. Duplicate indexes are then reported
        /// as Critical but kept in the list.
        /// </summary>
        private void Enumerations(XmlNode n)
        {
            XmlNode _enumBlock = n.SelectSingleNode(_xmltags.ENUMERATION);
            if (_enumBlock != null)
            {
                Enums = new List<EnumItem>();
                foreach (XmlNode nenum in _enumBlock.ChildNodes)
                {
                    if (nenum.Name == _xmltags.ENUM)
                    {
                        EnumItem ei = new EnumItem();
                        ei.Name = FindAttrString(nenum, _xmltags._NAME);
                        ei.Index = FindAttrInt(nenum, _xmltags._INDEX);
                        ei.Values = new List<ValueEnum>();
                        foreach (XmlNode nvalenum in nenum.ChildNodes)
                        {
                            ValueEnum ve = new ValueEnum();
                            ve.Color = FindAttrColor(nvalenum, _xmltags._COLOR);
                            ve.Name = nvalenum.InnerText;
                            ve.Index = FindAttrInt(nvalenum, _xmltags._INDEX);
                            ei.Values.Add(ve);
                        }
                        Enums.Add(ei);
                    }
                }

                // Each unordered pair is compared once. For example, three enumerations sharing
                // Index 4 produce three Critical entries, one for each of the pairs 0-1, 0-2 and
                // 1-2.
                for (int i = 0; i < Enums.Count; i++)
                    for (int j = i + 1; j < Enums.Count; j++)
                        if ((Enums[i].Index == Enums[j].Index) && (Enums[i] != Enums[j]))
                        {
                            string errorMessage = string.Format(ParserStrings.DuplicateOfIndexEnumerationsIsDetected_Format, Enums[i].Index, Enums[i].Name, Enums[j].Name);
                            ErrorList.Add(ErrorDescription.ErrorType.Critical, errorMessage);
                        }

                // Applies the same pairwise rule to the values inside each enumeration. Each
                // duplicate value index is reported as Critical with the enumeration name and both
                // value names.
                foreach (EnumItem t in Enums)
                    for (int i = 0; i < t.Values.Count; i++)
                        for (int j = i + 1; j < t.Values.Count; j++)
                            if ((t.Values[i].Index == t.Values[j].Index) && (t.Values[i] != t.Values[j]))
                            {
                                string errorMessage = string.Format(ParserStrings.DuplicateOfIndexEnumerationValueIsDetected_Format, t.Name, t.Values[i].Name, t.Values[j].Name);
                                ErrorList.Add(ErrorDescription.ErrorType.Critical, errorMessage);
                            }
                 
            }
            else
            {
                // Without an enumeration block, Enums is null and FindEnum returns null for every
                // lookup. Every later enum reference then produces its own warning, while this
                // absence is logged only at Message level.
                Enums = null;
                string errorMessage = string.Format(ParserStrings.EnumerationsBlockNotFound, Array.Empty<object>());
                ErrorList.Add(ErrorDescription.ErrorType.Message, errorMessage);
            }
        }
        /// <summary>
        /// Reads the settings block position and every SETTING child. Each setting is checked for
        /// duplicate position and index, supported format and enum references, and is then appended
        /// even if it drew warnings.
        /// </summary>
        private void SettingsBlock(XmlNode n)
        {
            XmlNode enSetBlock = n.SelectSingleNode(_xmltags.SETTINGS_BLOK);
            if (enSetBlock != null)
            {
                Settings = new Settings();
                Settings.Position = FindAttrInt(enSetBlock, _xmltags._BLOCK_POSITION);
                Settings.ValueSettings = new List<ValueSetting>();
                foreach (XmlNode nvsetting in enSetBlock.ChildNodes)
                {
                    if (nvsetting.Name == _xmltags.SETTING)
                    {
                        ValueSetting vs = new ValueSetting();
                        vs.Position = FindInnerInt(nvsetting, _xmltags.POSITION);
                        vs.Index = FindInnerInt(nvsetting, _xmltags.INDEX);
                        vs.FormatID = FindInnerInt(nvsetting, _xmltags.FORMAT_ID);
                        vs.GroupID = FindInnerInt(nvsetting, _xmltags.GROUP_ID);
                        vs.EnumID = FindInnerInt(nvsetting, _xmltags.VAL_ENUM_ID);
                        vs.Dimension = FindInnerString(nvsetting, _xmltags._DEMENSION);
                        // Returns null when the element is absent, not an empty list.
                        vs.IndexesBinaryList = FindInnerList(nvsetting, _xmltags._INDEXES_BINARY);
                        vs.IsEdit = Convert.ToByte(FindInnerInt(nvsetting, _xmltags._IS_EDIT));
                        vs.Range = FindInnerString(nvsetting, _xmltags._RANGE);
                        vs.MinValue = (float)FindInnerDouble(nvsetting, _xmltags._MIN_VALUE);
                        vs.MaxValue = (float)FindInnerDouble(nvsetting, _xmltags._MAX_VALUE);

                        //testConfig
                        for (int u = 0; u < Settings.ValueSettings.Count; u++)
                        {
                            if (Settings.ValueSettings[u].Position == vs.Position)
                            {
                                string errorMessage = string.Format(ParserStrings.PositionDuplicateInSettings_Format, vs.Position);
                                ErrorList.Add(ErrorDescription.ErrorType.Warning, errorMessage);

                            }
                            if (Settings.ValueSettings[u].Index == vs.Index)
                            {
                                string errorMessage = string.Format(ParserStrings.IndexDuplicateInSettings_Format, vs.Index  );
                                ErrorList.Add(ErrorDescription.ErrorType.Warning, errorMessage);

                            }
                        }
                        // Settings accept format ids 0 through 28. Parameters in the other blocks
                        // accept only 0 through 11.
                        if ((vs.FormatID < 0) || (vs.FormatID > 28))
                        {
                            string errorMessage = string.Format(ParserStrings.FormatNotSupported_Format, vs.FormatID, Settings.Position, vs.Position);
                            ErrorList.Add(ErrorDescription.ErrorType.Warning, errorMessage);
                        }

                        // Enumeration 0 must resolve the setting's Index through FindEnum(0,
                        // Index). The check also warns whenever Enums is null.
                        if (FindEnum(0, vs.Index) == null) {
                            string errorMessage = string.Format(ParserStrings.In0GroupSettingNotFound_Format, vs.Index, Settings.Position, vs.Position );
                            ErrorList.Add(ErrorDescription.ErrorType.Warning, errorMessage);
                        }
                        // проверка значений   
                        if (vs.FormatID == 11) {
                            if (FindEnum(vs.EnumID) == null) {
                                string errorMessage = string.Format(ParserStrings.GroupNotFound_Format_1, vs.EnumID, Settings.Position, vs.Position );
                                ErrorList.Add(ErrorDescription.ErrorType.Warning, errorMessage);
                            }
                        } 
                        // The setting's GroupID must resolve within enumeration 1, in the same way
                        // that Index resolves within enumeration 0.
                        if (FindEnum(1, vs.GroupID) == null) {
                            string errorMessage = string.Format(ParserStrings.In1GroupValueNotFound_Format, vs.GroupID, Settings.Position, vs.Position );
                            ErrorList.Add(ErrorDescription.ErrorType.Warning, errorMessage);
                        }

                        Settings.ValueSettings.Add(vs);
                    }
                }
            }
            else
            {
                // A missing block is logged only as a Message. Settings becomes null, so
                // LastBlokPosition counts it as 0 and TestFormatConfig leaves it out.
                string errorMessage = string.Format(ParserStrings.SettingsBlockNotFound, Array.Empty<object>());
                ErrorList.Add(ErrorDescription.ErrorType.Message, errorMessage);
                Settings = null;
            }
        }
        /// <summary>
        /// Reads only the block's type, name and position attributes. Children are not read, and no
        /// enum references are checked here.
        /// </summary>
        private void SettingChangesBlock(XmlNode n)
        {
            XmlNode _setting_changesBlock = n.SelectSingleNode(_xmltags.SETTINGS_CHANGES_BLOCK);
            if (_setting_changesBlock != null)
            {
                SettingsChanges = new SettingsChange();
                SettingsChanges.Type = FindAttrInt(_setting_changesBlock, _xmltags._TYPE);
                SettingsChanges.Name = FindAttrString(_setting_changesBlock, _xmltags._NAME);
                SettingsChanges.Position = FindAttrInt(_setting_changesBlock, _xmltags._BLOCK_POSITION);
            }
            else
            {
                string errorMessage = string.Format(ParserStrings.SettingsChangesBlockNotFound, Array.Empty<object>());
                ErrorList.Add(ErrorDescription.ErrorType.Message, errorMessage);
                SettingsChanges = null;
            }
        }  
        /// <summary>
        /// Collects every direct child with the measure tag, so the file may contain several
        /// measure blocks. Each child of a measure block becomes a Parameter, whatever its element
        /// name.
        /// </summary>
        private void MeasureBlock(XmlNode n)
        {
            Measures = new List<Measure>();
            foreach (XmlNode nmeasure in n.ChildNodes)
            {
                if (nmeasure.Name == _xmltags.MEASURE_BLOCK)
                {

                    Measure m = new Measure();
                    m.Position = FindAttrInt(nmeasure, _xmltags._BLOCK_POSITION);
                    m.Name = FindAttrString(nmeasure, _xmltags._NAME);
                    m.Type = FindAttrInt(nmeasure, _xmltags._TYPE);
                    m.Parametrs = new List<Parameter>();
                    // Added to the list before its parameters are read. The list holds this same
                    // object, so parameters added later still appear through it.
                    Measures.Add(m);
                    foreach (XmlNode nprametr in nmeasure.ChildNodes)
                    {
                        Parameter prm = new Parameter();
                        parsPrametr(nprametr, ref prm);

                        // Duplicate positions are Critical here, unlike the warnings in settings.
                        // A parameter that matches n earlier ones adds n entries.
                        for (int u = 0; u < m.Parametrs.Count; u++)
                        {
                            if (prm.Position == m.Parametrs[u].Position)
                            {
                                string errorMessage = string.Format(ParserStrings.PositionDuplicateInMeasure_Format, prm.Position, m.Name);
                                ErrorList.Add(ErrorDescription.ErrorType.Critical, errorMessage);

                            }
                        }
                        // Parameter format ids 0 through 11 are supported; anything else is a
                        // warning.
                        if ((prm.Format < 0) || (prm.Format > 11))
                        {
                            string errorMessage = string.Format(ParserStrings.FormatNotSupported_Format, prm.Format, m.Position, prm.Position);
                            ErrorList.Add(ErrorDescription.ErrorType.Warning, errorMessage);
                        }
                        // Runs for every parameter. A missing enum tag reads as 0, so such a
                        // parameter still needs an enumeration with Index 0 to avoid a warning.
                        if (FindEnum(prm.EnumID) == null)
                        {
                            string errorMessage = string.Format(ParserStrings.GroupNotFound_Format_1, prm.EnumID, m.Position, prm.Position);
                            ErrorList.Add(ErrorDescription.ErrorType.Warning, errorMessage);
                        }
                        m.Parametrs.Add(prm);
                    }



                }
            }
            // Measures stays an empty list rather than null, so LastBlokPosition and
            // TestFormatConfig can enumerate it safely after this message.
            if (Measures.Count == 0)
            {
                string errorMessage = string.Format(ParserStrings.MeasuresBlockNotFound, Array.Empty<object>());
                ErrorList.Add(ErrorDescription.ErrorType.Message, errorMessage);
            }
        }
        /// <summary>
        /// Fills the parameter from its child elements through the Find helpers. A missing element
        /// gives 0, an empty string or false, and Trend is true only for the exact text "yes".
        /// </summary>
        private void parsPrametr(XmlNode n, ref Parameter par)
        {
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
        /// Reads position, name and type from attributes but EnumID from a child element. That
        /// EnumID must name an existing enumeration, or a warning is logged with the block
        /// position.
        /// </summary>
        private void SystemMessageBlock(XmlNode n)
        {
            XmlNode _systemMessageBlock = n.SelectSingleNode(_xmltags.SYSTEM_MESSAGE_BLOCK);
            if (_systemMessageBlock != null)
            {
                SystemMessages = new SystemMessages();
                SystemMessages.Position = FindAttrInt(_systemMessageBlock, _xmltags._BLOCK_POSITION);
                SystemMessages.EnumID = FindInnerInt(_systemMessageBlock, _xmltags.ENUM_ID);
                SystemMessages.Name = FindAttrString(_systemMessageBlock, _xmltags._NAME);
                SystemMessages.Type = FindAttrInt(_systemMessageBlock, _xmltags._TYPE);
                if (FindEnum(SystemMessages.EnumID) == null)
                {
                    string errorMessage = string.Format(ParserStrings.GroupNotFound_Format_2, SystemMessages.EnumID, SystemMessages.Position);
                    ErrorList.Add(ErrorDescription.ErrorType.Warning, errorMessage);
                }
            }
            else
            {
                string errorMessage = string.Format(ParserStrings.SystemMessagesBlockNotFound, Array.Empty<object>());
                ErrorList.Add(ErrorDescription.ErrorType.Message, errorMessage);
                SystemMessages = null;
            }
        }
        /// <summary>
        /// Old is true only when the attribute is exactly "yes". EnumON and EnumOFF are checked
        /// separately, so a block missing both enumerations gets two warnings.
        /// </summary>
        private void StatesBlock(XmlNode n)
        {
            XmlNode _StatesBlock = n.SelectSingleNode(_xmltags.STATES_BLOCK);
            if (_StatesBlock != null)
            {
                States = new State();
                States.Position = FindAttrInt(_StatesBlock, _xmltags._BLOCK_POSITION);
                States.Type = FindAttrInt(_StatesBlock, _xmltags._TYPE);
                States.Name = FindAttrString(_StatesBlock, _xmltags._NAME);
                States.Old = FindAttrBool(_StatesBlock, _xmltags._OLD);
                States.EnumOFF = FindInnerInt(_StatesBlock, _xmltags.TURN_OFF_ENUM);
                States.EnumON = FindInnerInt(_StatesBlock, _xmltags.TURN_ON_ENUM);
                // Test Config
                if (FindEnum(States.EnumON ) == null)
                {
                    string errorMessage = string.Format(ParserStrings.GroupNotFound_Format_2, States.EnumON , States.Position);
                    ErrorList.Add(ErrorDescription.ErrorType.Warning, errorMessage);
                }
                if (FindEnum(States.EnumOFF) == null)
                {
                    string errorMessage = string.Format(ParserStrings.GroupNotFound_Format_2, States.EnumOFF, States.Position);
                    ErrorList.Add(ErrorDescription.ErrorType.Warning, errorMessage);
                }

            }
            else
            {
                string errorMessage = string.Format(ParserStrings.StatesBlockNotFound, Array.Empty<object>());
                ErrorList.Add(ErrorDescription.ErrorType.Message, errorMessage);
                States = null;
            }
        }
        /// <summary>
        /// Follows the same steps as MeasureBlock but reads no type attribute. Duplicate parameter
        /// positions are Critical and use the transient-specific message.
        /// </summary>
        private void TransientBlock(XmlNode n)
        {
            Transient = new List<Transient>();
            foreach (XmlNode nTransientBlock in n.ChildNodes)
            {
                if (nTransientBlock.Name == _xmltags.TRANSIENT_BLOCK)
                {
                    Transient tr = new Transient();
                    tr.Position = FindAttrInt(nTransientBlock, _xmltags._BLOCK_POSITION);
                    tr.Name = FindAttrString(nTransientBlock, _xmltags._NAME);
                    Transient.Add(tr);
                    tr.Parametrs = new List<Parameter>();
                    foreach (XmlNode nprametr in nTransientBlock.ChildNodes)
                    {
                        Parameter prm = new Parameter();
                        parsPrametr(nprametr, ref prm);
                        for (int u = 0; u < tr.Parametrs.Count; u++)
                        {
                            if (prm.Position == tr.Parametrs[u].Position)
                            {
                                string errorMessage = string.Format(ParserStrings.PositionDuplicateInTransientProcess_Format, prm.Position, tr.Name);
                                ErrorList.Add(ErrorDescription.ErrorType.Critical, errorMessage);

                            }
                        }
                        if ((prm.Format < 0) || (prm.Format > 11))
                        {
                            string errorMessage = string.Format(ParserStrings.FormatNotSupported_Format, prm.Format, tr.Position , prm.Position );
                            ErrorList.Add(ErrorDescription.ErrorType.Warning, errorMessage);
                        }
                        if (FindEnum(prm.EnumID) == null)
                        {
                            string errorMessage = string.Format(ParserStrings.GroupNotFound_Format_1, prm.EnumID, tr.Position, prm.Position );
                            ErrorList.Add(ErrorDescription.ErrorType.Warning, errorMessage);
                        }
                        tr.Parametrs.Add(prm);
                    }
                }
            }
            if (Transient.Count == 0)
            {
                string errorMessage = string.Format(ParserStrings.TransientProcessMessagesBlockNotFound, Array.Empty<object>());
                ErrorList.Add(ErrorDescription.ErrorType.Message, errorMessage);
            }
        }
        /// <summary>
        /// The message, off and on enum ids are read from attributes and stored, but they are not
        /// checked against Enums here. The parameter checks match MeasureBlock and use the same
        /// duplicate-position message.
        /// </summary>
        private void MixedBlock(XmlNode n)
        {
            MixedBlocks = new List<Mixed>();
            foreach (XmlNode nMixedBlock in n.ChildNodes)
            {
                if (nMixedBlock.Name == _xmltags._MIXED_BLOCK)
                {
                    Mixed m = new Mixed();
                    m.Position = FindAttrInt(nMixedBlock, _xmltags._BLOCK_POSITION );
                    m.Name = FindAttrString(nMixedBlock, _xmltags._NAME );
                    m.Type = FindAttrInt(nMixedBlock, _xmltags._TYPE );
                    m.MessageEnumID = FindAttrInt(nMixedBlock, _xmltags._MESSAGE_ENUM_ID );
                    m.OffEnumID = FindAttrInt(nMixedBlock, _xmltags._OFF_ENUM_ID );
                    m.OnEnumID = FindAttrInt(nMixedBlock, _xmltags._ON_ENUM_ID );
                    m.Parametrs = new List<Parameter>();
                    MixedBlocks.Add(m);

                    foreach (XmlNode nprametr in nMixedBlock.ChildNodes)
                    {
                        Parameter prm = new Parameter();
                        parsPrametr(nprametr, ref prm);

                        for (int u = 0; u < m.Parametrs.Count; u++)
                        {
                            if (prm.Position == m.Parametrs[u].Position)
                            {
                                string errorMessage = string.Format(ParserStrings.PositionDuplicateInMeasure_Format, prm.Position, m.Name);
                                ErrorList.Add(ErrorDescription.ErrorType.Critical, errorMessage);
                            }
                        }
                        if ((prm.Format < 0) || (prm.Format > 11))
                        {
                            string errorMessage = string.Format(ParserStrings.FormatNotSupported_Format, prm.Format, m.Position, prm.Position );
                            ErrorList.Add(ErrorDescription.ErrorType.Warning, errorMessage);
                        }
                        if (FindEnum(prm.EnumID) == null)
                        {
                            string errorMessage = string.Format(ParserStrings.GroupNotFound_Format_1, prm.EnumID, m.Position, prm.Position );
                            ErrorList.Add(ErrorDescription.ErrorType.Warning, errorMessage);
                        }
                        m.Parametrs.Add(prm);
                    }
                }
            }
            if (MixedBlocks.Count == 0)
            {
                string errorMessage = string.Format(ParserStrings.MixedBlockNotFound, Array.Empty<object>());
                ErrorList.Add(ErrorDescription.ErrorType.Message, errorMessage);
            }
        }
        /// <summary>
        /// Follows the same steps as MixedBlock for elements named "launches_block". In ParserXML
        /// it runs after TestFormatConfig, whose cross-check does not include these blocks.
        /// </summary>
        private void LaunchesBlock(XmlNode n)
        {
            LaunchesBlocks = new List<Launches>();
            foreach (XmlNode nLaunchesBlock in n.ChildNodes)
            {
                if (nLaunchesBlock.Name == "launches_block")
                {
                    Launches m = new Launches();
                    m.Position = FindAttrInt(nLaunchesBlock, _xmltags._BLOCK_POSITION);
                    m.Name = FindAttrString(nLaunchesBlock, _xmltags._NAME);
                    m.Type = FindAttrInt(nLaunchesBlock, _xmltags._TYPE);
                    m.MessageEnumID = FindAttrInt(nLaunchesBlock, _xmltags._MESSAGE_ENUM_ID);
                    m.OffEnumID = FindAttrInt(nLaunchesBlock, _xmltags._OFF_ENUM_ID);
                    m.OnEnumID = FindAttrInt(nLaunchesBlock, _xmltags._ON_ENUM_ID);
                    m.Parametrs = new List<Parameter>();
                    LaunchesBlocks.Add(m);

                    foreach (XmlNode nprametr in nLaunchesBlock.ChildNodes)
                    {
                        Parameter prm = new Parameter();
                        parsPrametr(nprametr, ref prm);

                        for (int u = 0; u < m.Parametrs.Count; u++)
                        {
                            if (prm.Position == m.Parametrs[u].Position)
                            {
                                string errorMessage = string.Format(ParserStrings.PositionDuplicateInMeasure_Format, prm.Position, m.Name);
                                ErrorList.Add(ErrorDescription.ErrorType.Critical, errorMessage);
                            }
                        }
                        if ((prm.Format < 0) || (prm.Format > 11))
                        {
                            string errorMessage = string.Format(ParserStrings.FormatNotSupported_Format, prm.Format, m.Position, prm.Position );
                            ErrorList.Add(ErrorDescription.ErrorType.Warning, errorMessage);
                        }
                        if (FindEnum(prm.EnumID) == null)
                        {
                            string errorMessage = string.Format(ParserStrings.GroupNotFound_Format_1, prm.EnumID, m.Position, prm.Position );
                            ErrorList.Add(ErrorDescription.ErrorType.Warning, errorMessage);
                        }
                        m.Parametrs.Add(prm);
                    }
                }
            }
            if (LaunchesBlocks.Count == 0)
            {
                string errorMessage = string.Format(ParserStrings.StartingCharacteristicsBlockNotFound, Array.Empty<object>());
                ErrorList.Add(ErrorDescription.ErrorType.Message, errorMessage);
            }
        }
        /// <summary>
        /// Every child of every fast_trends_block becomes a FastTrend built from four attributes.
        /// No position, format or enum checks are made, and these entries are counted by neither
        /// LastBlokPosition nor TestFormatConfig.
        /// </summary>
        private void FastTrendBlock(XmlNode n)
        {
            FastTrends = new List<FastTrend>();
            foreach (XmlNode ft_block in n.ChildNodes)
            {
                if (ft_block.Name == "fast_trends_block")
                {
                    foreach (XmlNode ft_param in ft_block.ChildNodes)
                    {
                        // The Find helpers catch their own conversion errors, so this catch
                        // handles other failures. One example is a child with no attribute
                        // collection, such as a text node, where indexing a null Attributes
                        // throws; that child is skipped and a Message entry is logged.
                        try
                        {
                            FastTrend ft = new FastTrend();
                            ft.SectionPosition = FindAttrInt(ft_param, "section_position");
                            ft.Name = FindAttrString(ft_param, "name");
                            ft.Kf_Reg = FindAttrInt(ft_param, "kf_reg");
                            ft.RMS = FindAttrString(ft_param, "rms");
                            FastTrends.Add(ft);
                        }
                        catch (Exception)
                        {
                            string errorMessage = string.Format(ParserStrings.ErrorOfReadingInFastTrendsSection_Format, Array.Empty<object>());
                            ErrorList.Add(ErrorDescription.ErrorType.Message, errorMessage);
                        }
                    }
                }
            }
            if (FastTrends.Count == 0)
            {
                string errorMessage = string.Format(ParserStrings.FastTrendsBlockNotFound, Array.Empty<object>());
                ErrorList.Add(ErrorDescription.ErrorType.Message, errorMessage);
            }
        }
        /// <summary>
        /// Parses the attribute as hexadecimal, and Color.FromArgb takes the top byte as alpha. So
        /// "FFFF0000" gives opaque red, while the six digits "FF0000" give red with alpha 0. A
        /// missing attribute returns black silently; unparsable text returns black and logs a
        /// warning.
        /// </summary>
        private System.Drawing.Color FindAttrColor(XmlNode root, string attr)
        {
            XmlAttribute xa = root.Attributes[attr];
            if (xa != null)
            {
                int col = 0;
                try
                {
                    col = Convert.ToInt32(xa.InnerText, 16);
                }
                catch (Exception)
                {
                    col = System.Drawing.Color.Black.ToArgb();
                    string errorMessage = string.Format(ParserStrings.ErrorOfDataValueAndAttribute_Format, xa.InnerText, root.Name, xa.Name);
                    ErrorList.Add(ErrorDescription.ErrorType.Warning, errorMessage);
                }
                return Color.FromArgb(col);
            }
            else return Color.Black;
        }
        /// <summary>
        /// A missing attribute returns 0 silently, and empty text is read as 0. Text that fails to
        /// parse as decimal gives 0 and a warning naming the value, node and attribute. Unlike
        /// FindInnerInt, the text is not trimmed.
        /// </summary>
        private int FindAttrInt(XmlNode root, string attr)
        {
            XmlAttribute xa = root.Attributes[attr];
            if (xa != null)
            {
                string s = xa.InnerText;
                s = (s.Length == 0) ? "0" : s;
                int i = 0;
                try
                {
                    i = Convert.ToInt32(s, 10);
                }
                catch (Exception )
                {
                    i = 0;
                    string errorMessage = string.Format(ParserStrings.ErrorOfDataValueAndAttribute_Format, s, root.Name, xa.Name);
                    ErrorList.Add(ErrorDescription.ErrorType.Warning, errorMessage);
                }
                return i;
            }
            else return 0;
        }
        /// <summary>
        /// Matches the exact, case-sensitive text "yes"; "Yes", "true" and empty text all give
        /// false, as does a missing attribute.
        /// </summary>
        private bool FindAttrBool(XmlNode root, string attr)
        {
            XmlAttribute xa = root.Attributes[attr];
            if (xa != null)
            {
                string s = xa.InnerText;
                s = (s.Length == 0) ? "no" : s;
                return (s == "yes") ? true : false;
            }
            return false;
        }
        /// <summary>
        /// Returns an empty string instead of null when the attribute is absent, so callers can use
        /// the result without a null check.
        /// </summary>
        private string FindAttrString(XmlNode root, string attr)
        {
            XmlAttribute xa = root.Attributes[attr];
            if (xa != null)
            {
                return xa.InnerText;
            }
            else return "";
        }
        /// <summary>
        /// Reads the first node matching the tag. The text is trimmed, so element text that spans
        /// lines still parses. Whitespace-only text is not empty, so it trims to nothing, fails to
        /// convert and returns 0 with a warning. A missing element returns 0 silently.
        /// </summary>
        private int FindInnerInt(XmlNode root, string tag)
        {
            XmlNode xn = root.SelectSingleNode(tag);
            if (xn != null)
            {
                string s = xn.InnerText;
                s = (s.Length == 0) ? "0" : s.Trim();
                int i = 0;
                try
                {
                    i = Convert.ToInt32(s, 10);
                }
                catch (Exception)
                {
                    i = 0;
                    string errorMessage = string.Format(ParserStrings.ErrorOfDataValue_Format, s, root.Name, xn.Name);
                    ErrorList.Add(ErrorDescription.ErrorType.Warning, errorMessage);
                }
                return i;
            }
            else return 0;
        }
        private double FindInnerDouble(XmlNode root, string tag)
        {
            XmlNode xn = root.SelectSingleNode(tag);
            if (xn != null)
            {
                string s = xn.InnerText;
                s = (s.Length == 0) ? "0" : s;
                double i = 0;
                try
                {
                    i = Convert.ToDouble(s.Replace(',', '.'), CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    i = 0;
                    string errorMessage = string.Format(ParserStrings.ErrorOfDataValue_Format, s, root.Name, xn.Name);
                    ErrorList.Add(ErrorDescription.ErrorType.Warning, errorMessage);
                }
                return i;
            }
            else return 0;
        }
        /// <summary>
        /// Returns the raw InnerText, including any surrounding whitespace, or an empty string when
        /// the element is absent.
        /// </summary>
        private string FindInnerString(XmlNode root, string tag)
        {
            XmlNode xn = root.SelectSingleNode(tag);
            if (xn != null)
            {
                return xn.InnerText;
            }
            else return "";
        }
        /// <summary>
        /// Follows the same exact "yes" rule as FindAttrBool, applied to element text.
        /// </summary>
        private bool FindInnerBool(XmlNode root, string tag)
        {
            XmlNode xn = root.SelectSingleNode(tag);
            if (xn != null)
            {
                string s = xn.InnerText;
                s = (s.Length == 0) ? "no" : s;
                return (s == "yes") ? true : false;
            }
            return false;
        }
        /// <summary>
        /// Splits the text on '-' into bytes. For example, "1-3-7" gives [1,3,7]. "1-x-300" gives
        /// [1] and two warnings, each quoting the whole text, because "x" is not a number and 300
        /// exceeds a byte. Empty text gives [0], and a missing element gives null.
        /// </summary>
        private List<byte> FindInnerList(XmlNode root, string tag)
        {
            List<byte> inlist = new List<byte>();
            XmlNode xn = root.SelectSingleNode(tag);
            if (xn != null)
            {
                string s = xn.InnerText;
                s = (s.Length == 0) ? "0" : s;
                string[] ss = s.Split('-');
                byte b = 0;
                for (int i = 0; i < ss.Length; i++)
                {
                    try
                    {
                        b = Convert.ToByte(ss[i]);
                        inlist.Add(b);
                    }
                    catch (Exception)
                    {
                        b = 0;
                        string errorMessage = string.Format(ParserStrings.ErrorOfDataValue_Format, s, root.Name, xn.Name);
                        ErrorList.Add(ErrorDescription.ErrorType.Warning, errorMessage);
                    }
                }
                return inlist;
            }
            return null;
        }

        /// <summary>
        /// Takes the first enumeration whose Index matches, so among duplicates the earliest one in
        /// the document wins, and returns its ValueInPosition result. The result is null when Enums
        /// is null, when no enumeration matches, or when that call yields null.
        /// </summary>
        public ValueEnum FindEnum(int ienum, int ivalue)
        {
            if (Enums == null) return null;
            return Enums.Where(x => x.Index == ienum).Select(x => x.ValueInPosition(ivalue)).FirstOrDefault();
        }
        /// <summary>
        /// Returns the first enumeration with the given Index, or null when there is none or Enums
        /// is null.
        /// </summary>
        public EnumItem FindEnum(int ienum)
        {
            if (Enums == null) return null;
            return Enums.Where(x => x.Index == ienum).FirstOrDefault();
        }

        /// <summary>
        /// Gathers the present single blocks and all measure, transient and mixed blocks as
        /// BlockXML; launch and fast-trend blocks are not included. It checks each block's Type and
        /// compares positions pairwise across all kinds. For example, settings at 2 and a measure
        /// at 2 give one Critical entry, and three blocks at 2 give three.
        /// </summary>
        private void TestFormatConfig()
        {
            ArrayList blocks = new ArrayList();
            if (Settings != null) blocks.Add(Settings);
            if (SettingsChanges != null) blocks.Add(SettingsChanges);
            if (States != null) blocks.Add(States);
            if (SystemMessages != null) blocks.Add(SystemMessages);
            if (Measures != null) blocks.AddRange(Measures);
            if (Transient != null) blocks.AddRange(Transient);
            if (MixedBlocks != null) blocks.AddRange(MixedBlocks);
            for (int i = 0; i < blocks.Count; i++)
            {
                BlockXML block = (BlockXML)blocks[i];
                if (block != null)
                {
                    // A block type outside 0 through 5 is Critical and reported with the block's
                    // name.
                    if ((block.Type < 0) || (block.Type > 5))
                    {
                        string errorMessage = string.Format(ParserStrings.TypeOfBlockInConfigurationNotFound_Format, block.Type, block.Name );
                        ErrorList.Add(ErrorDescription.ErrorType.Critical, errorMessage);
                    }
                    // Only later entries are compared, so each pair of blocks is reported at most
                    // once, using the later block's position and name.
                    for (int j = i + 1; j < blocks.Count; j++)
                    {
                        BlockXML otherBlock = (BlockXML)blocks[j];
                        if ((otherBlock != null) && (otherBlock.Position == block.Position) && (otherBlock != block))
                        {
                            string errorMessage = string.Format(ParserStrings.PositionDuplicateOfBlockInImageFile_Format, otherBlock.Position, otherBlock.Name );
                            ErrorList.Add(ErrorDescription.ErrorType.Critical, errorMessage);
                        }
                    }
                }
            }
        }

    }
}
