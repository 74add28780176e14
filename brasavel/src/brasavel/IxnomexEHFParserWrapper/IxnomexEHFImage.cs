/*
 * Turns a loaded controller archive into ADO.NET tables by reading from two sources: a
 * per-instance ConsoleApp5.Parser, and static OrOldParserWrapper calls that return native linked
 * lists of VVALUE_ORION, which are copied node by node with Marshal.PtrToStructure. ParseImageFile
 * must run first, because it loads the archive into the shared parser that every later getter
 * reads. The mixed journal takes two calls in order: CreateMixedDataViewsSheme fetches the
 * journal, caches it and builds the columns, then LoadJournalDataSet fills the rows from that
 * cache. CreateJournalDataSet sets the tab count that CreateJournalTabDataSet needs. Problems are
 * appended to errorsList, and most builders return null instead of throwing when a block is empty.
 */
using Parser;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using image;
using brasavel.LocalizationStringsResources;

namespace brasavel.IxnomexEHFParserWrapper
{
    public class IxnomexEHFImage
    {
        /// <summary>
        /// Only read and written through the FileName property; ParseImageFile takes its own file
        /// name argument and does not use this field.
        /// </summary>
        string fileName = string.Empty;

        /// <summary>
        /// Info of the archive parsed last in this process, shared by every instance (like the
        /// parser's loaded archive), so a new instance's ArhiveInfo gives it too; ParseImageFile
        /// sets it.
        /// </summary>
        private static ARHIVE_INFO arhiveInfo;

        /// <summary>
        /// One parser instance is shared by every method of this object, so the journal, settings,
        /// notes and stop reasons all come from the last archive passed to LoadArchive.
        /// </summary>
        ConsoleApp5.Parser parser = new ConsoleApp5.Parser();

        /// <summary>
        /// Accumulates entries across all calls on this object; nothing in this class clears it, so
        /// callers see every error and warning since construction or since the list was last
        /// replaced.
        /// </summary>
        private Parser.ErrorList errorsList = new Parser.ErrorList();

        /// <summary>
        /// Row cap for journal tables. LoadJournalDataSet uses it to skip the oldest source rows,
        /// and CreateJournalDataSet and CreateJournalTabDataSet use it to delete the oldest rows
        /// after loading.
        /// </summary>
        public int _maxCountMixedJournalRow = 200000;

        /// <summary>
        /// Cache of the parser's journal: element 0 holds the column headers and elements 1 onward
        /// hold data rows. CreateMixedDataViewsSheme fills it and LoadJournalDataSet reads it, so
        /// the two must be called in that order on the same instance.
        /// </summary>
        List<List<ConsoleApp5.opVValueJ>> journal_2D_VVALUE_List = new List<List<ConsoleApp5.opVValueJ>>();

        private System.Diagnostics.FileVersionInfo journalParserDllInfo;

        /// <summary>
        /// Number of extra journal tabs, taken from the span of the first native node in
        /// CreateJournalDataSet; it stays 0 until that method runs, and CreateJournalTabDataSet
        /// returns null while it is below 1.
        /// </summary>
        private int _tabCount;

        public ARHIVE_INFO ArhiveInfo
        {
            get { return arhiveInfo; }
            set { arhiveInfo = value; }
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public Parser.ErrorList ErrorsList 
        { 
            get{return errorsList;}
            set{errorsList=value;}
        }

        public System.Diagnostics.FileVersionInfo JournalParserDllInfo
        {
            get { return journalParserDllInfo; }
        }

        /// <summary>
        /// Максимально число строк в объединенном журнале
        /// </summary>
        public int MaxCountMixedJournalRow
        {
            get { return _maxCountMixedJournalRow; }
            set { _maxCountMixedJournalRow = value; }
        }

        /// <summary>
        /// Быстрое получение сведений о файле
        /// </summary>
        public ARHIVE_INFO GetFastArhiveInfo(string fileName)
        {
            // Does not go through LoadArchive: the given name goes straight to the parser's fast
            // lookup, and its result is wrapped in a new ARHIVE_INFO.
            return new ARHIVE_INFO(parser.FastGetArhiveInfo(fileName));
        }

        public bool ParseImageFile(string fName, bool isDebugMode, out ARHIVE_INFO _arhiveInfo)
        {
            // Cleared first so the out value is null when LoadArchive itself throws.
            _arhiveInfo = null;
            try
            {
                DateTime time1 = DateTime.Now;
                // Loads the archive into the shared parser; every other getter in this class
                // relies on the state this call leaves behind.
                parser.LoadArchive(fName, isDebugMode);
                
                // If a later step throws after this line, the caller still receives this info
                // through the out parameter even though the method returns false.
                _arhiveInfo = new ARHIVE_INFO(parser.GetArhiveInfo());
                arhiveInfo = _arhiveInfo;
                
                Debug.WriteLine("\n EHF Parser.LoadArchive: " + (DateTime.Now - time1).TotalSeconds.ToString());
                // Errors and warnings the parser reported without throwing are appended to
                // errorsList, and the load still counts as successful.
                List<string> errors = parser.GetErrors();
                List<string> warnings = parser.GetWarnings();
                LoadErrorsWarningsLists(errors, warnings);
                return true;
            }
            catch (Exception e)
            {
                // Any exception becomes a single ArchiveError entry carrying its message; it is
                // not rethrown, so false is the only failure signal.
                ErrorDescription errDescr = new ErrorDescription(ErrorDescription.ErrorType.ArchiveError, e.Message);
                errorsList.Add(errDescr);
                return false;
            }
        }

        public void SaveFileSettingsFromArchive(String fileName, IntPtr noteTime)
        {
            // Forwards both arguments unchanged to the static wrapper; noteTime is a native
            // pointer whose meaning is decided there.
            OrOldParserWrapper.SaveFileSettingsFromArchive(fileName, noteTime );
        }

        /// <summary>
        /// Создает структуру, содержащую журнал и его изменения
        /// </summary>
        public MixedDataViewsOR CreateMixedDataViewsSheme(bool isDebugMode)
        {
            // Builds only the schema here; LoadJournalDataSet later adds the rows to this same
            // table through the returned view.
            DataTable journal = new DataTable();
            journal.TableName = FileImageStrings.Journal;
            DataTable changes = new DataTable(FileImageStrings.SettingsChanges);
            // The changes table is given its three columns but no rows in this method; the
            // returned view wraps it empty.
            changes.Columns.Add("№");
            changes.Columns.Add(FileImageStrings.ColumnName_DateTime, typeof(DateTime));
            changes.Columns.Add(FileImageStrings.ColumnName_Setting);
            
            Stopwatch sw = Stopwatch.StartNew();
            // The cached list is what LoadJournalDataSet reads later, so calling this again
            // replaces the data that the next load will use.
            journal_2D_VVALUE_List = parser.GetJournal();
            sw.Stop();
            Debug.WriteLine(string.Format("\nEHF parser.GetJournal: {0} ms", sw.Elapsed.TotalMilliseconds));
            
            // An empty journal yields null, and no error is recorded for that case.
            if (journal_2D_VVALUE_List != null && journal_2D_VVALUE_List.Count == 0)
            {
                return null;
            }
            

            // The first two columns are fixed: a text row number and a typed date and time.
            journal.Columns.AddRange(new DataColumn[]{
                new DataColumn("№", typeof(string)),
                new DataColumn(FileImageStrings.ColumnName_DateTime, typeof(DateTime))});

            // 1. Добавляем все колонки из VValueJ, если их еще нет, и заполняем первую строку
            HashSet<string> existingColumns = new HashSet<string>(
                journal.Columns.Cast<DataColumn>().Select(col => col.ColumnName)
            );

            // Column names come from header row 0. Names already present are skipped, so when
            // header entries 0 and 1 match the two fixed names, the column count equals the header
            // length; LoadJournalDataSet only loads rows of exactly that length. Example: headers
            // [№, date, A, B] give four columns.
            journal.Columns.AddRange(
                journal_2D_VVALUE_List[0].Select((vv, i) => new { Name = vv.Value.ToString(), Index = i })
                    .Where(c => !existingColumns.Contains(c.Name)) // Исключаем уже существующие
                    .ToList()
                    .Select(c => new DataColumn(existingColumns.Add(c.Name) ? c.Name : c.Name + c.Index.ToString(), typeof(VValueJ)))
                    .ToArray()
            );

            // Both views wrap their tables directly, so rows loaded later into the tables show up
            // in these views.
            return new MixedDataViewsOR(new DataView(journal), new DataView(changes));
        }

        public void LoadJournalDataSet(MixedDataViewsOR mixedDataViews, PtrValPair ptrColCount, bool isDebugMode)
        {
            // Writes into the table behind the view made by CreateMixedDataViewsSheme.
            DataTable journal = mixedDataViews.JournalDataView.Table;
             
            //Если число записей в журнале больше заданного максимума, то устанавливаем начальнй индекс, откуда будем брать записи
            //для объединенного журнала
            int indexLoadStart = 1;
            // Start at 1 to skip header row 0. When the cache exceeds the cap, only the newest
            // rows are taken: 250001 cached elements with a cap of 200000 give a start of 50001,
            // and indices 50001 to 250000 are exactly 200000 rows.
            if (journal_2D_VVALUE_List.Count > _maxCountMixedJournalRow)
            {
                indexLoadStart = journal_2D_VVALUE_List.Count - _maxCountMixedJournalRow;
            }

            // BeginLoadData suspends notifications, index upkeep and constraints during the bulk
            // load, and EndLoadData after the loop restores them.
            journal.BeginLoadData();
            for (int i = indexLoadStart; i < journal_2D_VVALUE_List.Count; i++)
            {
                List<ConsoleApp5.opVValueJ> newRowVVal = journal_2D_VVALUE_List[i];
                // Rows whose cell count differs from the column count are skipped without any
                // error entry, because cell positions map to column indices one to one.
                if (newRowVVal.Count == journal.Columns.Count)
                {
                    DataRow row = journal.NewRow();

                    if (newRowVVal[0].Value != null && newRowVVal[0].Value.ToString() != "")
                    {
                        // The row number is zero-padded to six digits, so 42 becomes 000042;
                        // Convert.ToInt32 throws on text that is not a number.
                        row[0] = string.Format("{0:d6}", Convert.ToInt32(newRowVVal[0].Value));
                    }

                    DateTime dt;
                    // A date that fails to parse leaves the cell as DBNull instead of aborting the
                    // row.
                    if (DateTime.TryParse(newRowVVal[1].Value.ToString(), out dt))
                    {
                        row[1] = dt;
                    }

                    for (int j = 2; j < newRowVVal.Count; j++)
                    {
                        ConsoleApp5.opVValueJ opVValueJ = newRowVVal[j];
                        // Each data cell keeps the parser's value, record id, span and graph flag.
                        // ColorTranslator.FromHtml turns the color text, such as #FF0000, into a
                        // packed ARGB integer.
                        row[j] = new VValueJ()
                        {
                            Value = opVValueJ.Value,
                            IDR_Record = opVValueJ.IDR,
                            FirstSpan = opVValueJ.FirstSpan,
                            LastSpan = opVValueJ.LastSpan,
                            IsValueGraph = opVValueJ.IsValueGraph,
                            ColorArgb = ColorTranslator.FromHtml(opVValueJ.ColorArgb).ToArgb(),
                            TypeValue = typeof(string)
                        };
                        // The first graph-valued cell in a column appends -GR to that column's
                        // Namespace, and the Contains check stops the suffix from being added
                        // again on later rows.
                        if (((VValueJ)row[j]).IsValueGraph == 1 &&
                            !journal.Columns[j].Namespace.Contains("GR"))
                        {
                            journal.Columns[j].Namespace += "-GR";

                        }
                    }

                    // row is only a staging buffer and is never added itself. LoadDataRow appends
                    // its values as a new row when the table has no primary key, and Upsert sets
                    // them as the current version.
                    journal.LoadDataRow(row.ItemArray, LoadOption.Upsert);
                }
            }
            journal.EndLoadData();
        }
        /// <summary>
        /// Создает DataSet из журнала и его изменениях
        /// </summary>
        public DataSet CreateJournalDataSet(bool isDebugMode)
        {
            // Builds the main journal from the native lists of the static wrapper instead of the
            // managed parser cache, and also collects settings-change rows into a second table.
            DataSet eventSet = new DataSet();
            DataTable dataTable = new DataTable();
            dataTable.TableName = FileImageStrings.Journal;
            DataTable dtChangingParam = new DataTable(FileImageStrings.SettingsChanges);
            dtChangingParam.Columns.Add("№");
            dtChangingParam.Columns.Add(FileImageStrings.ColumnName_DateTime, typeof(DateTime));
            dtChangingParam.Columns.Add(FileImageStrings.ColumnName_Setting);
            // Tab 1 is the main journal, and a count of 1 reads only its leading title node.
            const int timeCount = 1;
            IntPtr journalTab = OrOldParserWrapper.GetJournalTab(isDebugMode, timeCount);
            PtrValPair tab = ReadDataRange(journalTab, timeCount);
            // The title node links to the header nodes. ReadDataRange does not span-adjust the
            // first node, so its LastSpan minus FirstSpan is taken raw as the extra tab count:
            // spans 0 and 3 give 3 tabs, numbered 2 to 4 later.
            IntPtr ltp = tab.VValuesList[0].pNextItem;
            int tabCount = tab.VValuesList[0].LastSpan - tab.VValuesList[0].FirstSpan;
            _tabCount = tabCount;

            // Reads header nodes up to the first integer-valued node, which becomes the start of
            // the data rows.
            PtrValPair tabHeadersColumn = GetColumnNamesList(ltp);
            List<VVALUE_ORION> tabVVValues = tabHeadersColumn.VValuesList;
            IntPtr tempPtr;
            // -1 means no integer node was found, so there are no data rows; 1 means nothing but
            // the first node came before the first number. Either case is reported as an empty
            // journal block and returns null.
            if (tabHeadersColumn.ColumnCount == 1 || tabHeadersColumn.ColumnCount == -1)
            {
                ErrorDescription error = new ErrorDescription(default(ErrorDescription.ErrorType), FileImageStrings.JournalBlockIsEmpty);
                errorsList.Add(error);
                return null;
            }

            dataTable.Columns.Add("№", typeof(string));
            dataTable.Columns.Add(FileImageStrings.ColumnName_DateTime, typeof(DateTime));

            // Header entries 0 and 1 are covered by the fixed columns. A duplicate name gets its
            // index appended, so a second Temp at index 5 becomes Temp5 and the column count still
            // matches the header count.
            for (int i = 2; i < tabHeadersColumn.VValuesList.Count; i++)
            {
                if (!dataTable.Columns.Contains(tabVVValues[i].Value.ToString()))
                {
                    dataTable.Columns.Add(tabVVValues[i].Value.ToString(), typeof(VValueJ));

                }
                else
                {
                    dataTable.Columns.Add(tabVVValues[i].Value + i.ToString(), typeof(VValueJ));
                }
            }
            tabVVValues = null;

            // Each pass reads exactly ColumnCount nodes as one row and continues from the node
            // after them. When the list ends before a full row, ReadDataRange returns a null list
            // and a zero pointer.
            tempPtr = tabHeadersColumn.NextItemPtr;
            while (tempPtr != IntPtr.Zero)
            {
                PtrValPair tabRange = ReadDataRange(tempPtr, tabHeadersColumn.ColumnCount);
                tempPtr = tabRange.NextItemPtr;
                List<VVALUE_ORION> newRowVVal = tabRange.VValuesList;
                DataRow tRow = dataTable.NewRow();

                if (newRowVVal[0].Value != null && newRowVVal[0].Value.ToString() != "")
                {
                    // Zero-padded to six digits as in LoadJournalDataSet; a non-numeric value
                    // throws.
                    tRow[0] = string.Format("{0:d6}", Convert.ToInt32(newRowVVal[0].Value));
                }

                DateTime dt;
                if (DateTime.TryParse(newRowVVal[1].Value.ToString(), out dt))
                {
                    tRow[1] = dt;
                }

                for (int j = 2; j < newRowVVal.Count; j++)
                {
                    tRow[j] = new VValueJ(newRowVVal[j]);
                    // Marks graph columns with -GR in their Namespace once, the same way
                    // LoadJournalDataSet does.
                    if (newRowVVal[j].IsValueGraph == 1 && !dataTable.Columns[j].Namespace.Contains("GR"))
                    {
                        dataTable.Columns[j].Namespace += "-GR";

                    }
                }

                // Rows whose third cell's text contains the settings-change marker are also
                // copied, by number, time and that cell, into the changes table; they stay in the
                // journal as well.
                if (tRow[2].ToString().Contains(FileImageStrings.SettingsChange))
                {
                    DataRow dataRow = dtChangingParam.NewRow();
                    dataRow[0] = tRow[0];
                    dataRow[1] = tRow[1];
                    dataRow[2] = tRow[2];
                    dtChangingParam.Rows.Add(dataRow);
                }
                dataTable.Rows.Add(tRow);
                newRowVVal = null;
            }
            //Если количество строк в журнале больше заданной константы - удаляем лишние строки
            //(при отображении журнала (журнал, состояние на момент времени) актуальность старых строк не очень...)
            if (dataTable.Rows.Count > _maxCountMixedJournalRow)
            {
                // Oldest rows come first, so removing index 0 repeatedly keeps the newest rows:
                // 200500 rows with a cap of 200000 remove 500.
                int countRowsToRemove = dataTable.Rows.Count - _maxCountMixedJournalRow;
                for (int i = 0; i < countRowsToRemove; i++)
                {
                    dataTable.Rows.RemoveAt(0);
                }
            }
            eventSet.Tables.Add(dataTable);
            // The changes table is added only when it has rows, so callers must check whether the
            // DataSet holds a second table.
            if (dtChangingParam.Rows.Count > 0)
            {
                eventSet.Tables.Add(dtChangingParam);
            }
            tabHeadersColumn.VValuesList = null;
            // All native nodes have already been copied into managed rows, so the journal can be
            // released; FreeJournal has to come after the last ReadDataRange call, because the
            // pointers point into it.
            GC.Collect();
            OrOldParserWrapper.FreeJournal();
            return eventSet;
        }

        public DataSet CreateJournalTabDataSet(bool isDebugMode)
        {
            DataSet eventSetTab = new DataSet();
            // _tabCount is set only by CreateJournalDataSet, which therefore has to run first.
            if (_tabCount < 1)
            {
                return null;
            }
            // Tabs are numbered from 2 because tab 1 is the main journal: with _tabCount 3 this
            // reads tabs 2, 3 and 4.
            for (int i = 2; i < _tabCount + 2; i++)
            {
                IntPtr journalTab = OrOldParserWrapper.GetJournalTab(isDebugMode, i);
                PtrValPair tab = ReadDataRange(journalTab, 1);
                DataTable dataTableTab = new DataTable();
                // The tab's title node supplies the table name, and the header nodes follow it.
                dataTableTab.TableName = tab.VValuesList[0].Value;

                PtrValPair tabHeadersColumn = GetColumnNamesList(tab.VValuesList[0].pNextItem);

                List<VVALUE_ORION> tabVVValues = tabHeadersColumn.VValuesList;
                IntPtr tempPtr;
                // An empty tab is reported and skipped; the other tabs are still built.
                if (tabHeadersColumn.ColumnCount == 1 || tabHeadersColumn.ColumnCount == -1)
                {
                    ErrorDescription error = new ErrorDescription(default(ErrorDescription.ErrorType), FileImageStrings.JournalBlockIsEmpty);
                    errorsList.Add(error);
                    continue;
                }

                dataTableTab.Columns.Add("№", typeof(string));
                dataTableTab.Columns.Add(FileImageStrings.ColumnName_DateTime, typeof(DateTime));

                // Same duplicate-name rule as the main journal: a repeated header name gets its
                // index appended.
                for (int j = 2; j < tabHeadersColumn.VValuesList.Count; j++)
                {
                    if (!dataTableTab.Columns.Contains(tabVVValues[j].Value.ToString()))
                    {
                        dataTableTab.Columns.Add(tabVVValues[j].Value.ToString(), typeof(VValueJ));
                    }
                    else
                    {
                        dataTableTab.Columns.Add(tabVVValues[j].Value + j.ToString(), typeof(VValueJ));
                    }
                }
                tabVVValues = null;

                tempPtr = tabHeadersColumn.NextItemPtr;
                // Reads ColumnCount nodes per row until the native list ends, as in
                // CreateJournalDataSet.
                while (tempPtr != IntPtr.Zero)
                {
                    PtrValPair tabRange = ReadDataRange(tempPtr, tabHeadersColumn.ColumnCount);
                    tempPtr = tabRange.NextItemPtr;
                    List<VVALUE_ORION> newRowVVal = tabRange.VValuesList;
                    DataRow tRow = dataTableTab.NewRow();

                    if (newRowVVal[0].Value != null && newRowVVal[0].Value.ToString() != "")
                    {
                        tRow[0] = string.Format("{0:d6}", Convert.ToInt32(newRowVVal[0].Value));
                    }

                    DateTime dt;
                    if (DateTime.TryParse(newRowVVal[1].Value.ToString(), out dt))
                    {
                        tRow[1] = dt;
                    }

                    for (int j = 2; j < newRowVVal.Count; j++)
                    {
                        tRow[j] = new VValueJ(newRowVVal[j]);
                        if (newRowVVal[j].IsValueGraph == 1 && !dataTableTab.Columns[j].Namespace.Contains("GR"))
                        {
                            dataTableTab.Columns[j].Namespace += "-GR";

                        }
                    }

                    dataTableTab.Rows.Add(tRow);
                    newRowVVal = null;
                }
                //Если количество строк в журнале больше заданной константы - удаляем лишние строки
                //(при отображении журнала (журнал, состояние на момент времени) актуальность старых строк не очень...)
                if (dataTableTab.Rows.Count > _maxCountMixedJournalRow)
                {
                    int countRowsToRemove = dataTableTab.Rows.Count - _maxCountMixedJournalRow;
                    for (int j = 0; j < countRowsToRemove; j++)
                    {
                        dataTableTab.Rows.RemoveAt(0);
                    }
                }
                // Tables are added in tab order, and FreeJournal is not called here.
                eventSetTab.Tables.Add(dataTableTab);
                tabHeadersColumn.VValuesList = null;
            }
            GC.Collect();
            return eventSetTab;
        }
        /// <summary>
        /// Создает список таблиц настроек (ТНУ)
        /// </summary>
        public List<DataTable> CreateSettingsDataTableList(bool isDebugMode)
        {
            // Returns a one-element list holding a flat settings table built from the parser's
            // parameter rows.
            List<DataTable> dataTableList = new List<DataTable>();
            DataTable settings = new DataTable();
            settings.TableName = FileImageStrings.Parameters;
            // Element 0 of the result is the header row; every later element is one setting.
            List<List<object>> Params = parser.GetParams();

            // Если не было ошибок при лоадинге блока настроек
            if (Params.Count == 0)
            {
                ErrorDescription error = new ErrorDescription(default(ErrorDescription.ErrorType), FileImageStrings.SettingsBlockIsEmpty);
                errorsList.Add(error);

                return null;
            }
            // flag is true once the header row has been turned into columns, so only the first
            // element defines the schema.
            bool flag = false;
            for (int i = 0; i < Params.Count; i++)
            {
                if (!flag)
                {
                    List<object> rowColumn = Params[i];
                    // Exactly five columns are made, so the header row needs at least five
                    // entries; entries beyond the fifth are ignored.
                    settings.Columns.Add(rowColumn[0].ToString(), typeof(string));
                    settings.Columns.Add(rowColumn[1].ToString(), typeof(VValue));
                    settings.Columns.Add(rowColumn[2].ToString(), typeof(VValue));
                    settings.Columns.Add(rowColumn[3].ToString(), typeof(VValue));
                    settings.Columns.Add(rowColumn[4].ToString(), typeof(VValue));

                    flag = true;
                }
                else
                {
                    List<object> newRow = Params[i];
                    object[] row = new object[settings.Columns.Count];
                    // The setting number is zero-padded to five digits, so 7 becomes 00007;
                    // int.Parse throws on text that is not an integer.
                    row[0] = string.Format("{0:d5}", int.Parse(newRow[0].ToString()));
                    // Item 1 must be an opVValueS; the cast throws otherwise, and its Range is
                    // reused in column 3.
                    row[1] = new VValue((ConsoleApp5.opVValueS)newRow[1]);
                    row[2] = new VValue(newRow[2].ToString(), typeof(string));
                    // Column 3 is prefixed with the setting's range. An empty value becomes just
                    // the range, and range 0..100 with value s becomes 0..100, s.
                    VValue vValue = new VValue(newRow[3].ToString(), typeof(string));
                    if (vValue.Value == null || vValue.Value.ToString() == string.Empty)
                        vValue.Value = ((ConsoleApp5.opVValueS)newRow[1]).Range;
                    else
                        vValue.Value = vValue.Value.ToString().Insert(0, ((ConsoleApp5.opVValueS)newRow[1]).Range + ", ");
            
                    row[3] = vValue;
                    row[4] = new VValue(newRow[4].ToString(), typeof(string));
                    DataRow dataRow = settings.NewRow();
                    dataRow.ItemArray = row;
                    settings.Rows.Add(dataRow);
                }
            }

            dataTableList.Add(settings);

            return dataTableList;
        }

        /// <summary>
        /// Builds the settings tables as they stood at the given moment, one table per parser entry
        /// from index 1 onward.
        /// </summary>
        public List<DataTable> CreateSettingsTreeDataTableListByDateTime(DateTime dateTime)
        {
            List<DataTable> dataTableList = new List<DataTable>();
            List<ConsoleApp5.SettingsTable> SettingsTableList = parser.GetSettingsCrossSectionByDateTime(dateTime);
            // A null result from the parser returns null without any error entry, unlike an empty
            // list.
            if (SettingsTableList == null)

            {
                return null;
            }
            // Если не было ошибок при лоадинге блока настроек
            if (SettingsTableList.Count == 0)
            {
                ErrorDescription error = new ErrorDescription(default(ErrorDescription.ErrorType), FileImageStrings.SettingsBlockIsEmpty);
                errorsList.Add(error);
                return null;
            }

            // Entry 0 is never turned into a table here; in CreateSettingsTreeDataTableList that
            // position is used for the settings-changes list.
            for (int i = 1; i < SettingsTableList.Count; i++)
            {
                List<List<object>> Params = SettingsTableList[i].Value;
                DataTable settings = new DataTable();
                settings.TableName = SettingsTableList[i].Name;
                bool flag = false;
                // Rows follow the same five-column layout, number padding and range merging as
                // CreateSettingsDataTableList. An entry with no rows still produces a table, with
                // no columns.
                for (int j = 0; j < Params.Count; j++)
                {
                    if (!flag)
                    {
                        List<object> rowColumn = Params[j];
                        settings.Columns.Add(rowColumn[0].ToString(), typeof(string));
                        settings.Columns.Add(rowColumn[1].ToString(), typeof(VValue));
                        settings.Columns.Add(rowColumn[2].ToString(), typeof(VValue));
                        settings.Columns.Add(rowColumn[3].ToString(), typeof(VValue));
                        settings.Columns.Add(rowColumn[4].ToString(), typeof(VValue));

                        flag = true;
                    }
                    else
                    {
                        List<object> newRow = Params[j];
                        object[] row = new object[settings.Columns.Count];
                        row[0] = string.Format("{0:d5}", int.Parse(newRow[0].ToString()));
                        row[1] = new VValue((ConsoleApp5.opVValueS)newRow[1]);
                        row[2] = new VValue(newRow[2].ToString(), typeof(string));
                        VValue vValue = new VValue(newRow[3].ToString(), typeof(string));
                        if (vValue.Value == null || vValue.Value.ToString() == string.Empty)
                            vValue.Value = ((ConsoleApp5.opVValueS)newRow[1]).Range;
                        else
                            vValue.Value = vValue.Value.ToString().Insert(0, ((ConsoleApp5.opVValueS)newRow[1]).Range + ", ");

                        row[3] = vValue;
                        row[4] = new VValue(newRow[4].ToString(), typeof(string));
                        DataRow dataRow = settings.NewRow();
                        dataRow.ItemArray = row;
                        settings.Rows.Add(dataRow);
                    }
                }

                dataTableList.Add(settings);
            }

            return dataTableList;
        }

        /// <summary>
        /// Создает список "Настройки", каждая страница - свой "ТНУ"
        /// </summary>
        public List<DataTable> CreateSettingsTreeDataTableList(bool isDebugMode)
        {
            List<DataTable> dataTableList = new List<DataTable>();
            // Builds the current settings tree: an optional changes table followed by one table
            // per settings group.
            List<ConsoleApp5.SettingsTable> SettingsTableList = parser.GetParamsTree();
            if (SettingsTableList == null)
                
            {
                return null;
            }
            // Если не было ошибок при лоадинге блока настроек
            if (SettingsTableList.Count == 0)
            {
                ErrorDescription error = new ErrorDescription(default(ErrorDescription.ErrorType), FileImageStrings.SettingsBlockIsEmpty);
                errorsList.Add(error);
                return null;
            }

            //Если были последние измененные уставки в журнале - добавляем их в список дата-таблиц:
            if (SettingsTableList[0].Name == FileImageStrings.SettingsChanges)
            {
                DataTable ChangesDataTable = new DataTable(SettingsTableList[0].Name);
                List<List<object>> Params1 = SettingsTableList[0].Value;
                // An entry without rows still adds an empty, column-less changes table.
                if (Params1.Count > 0)
                {
                    List<object> ColumnNamesList = Params1[0];
                    ChangesDataTable.Columns.Add(ColumnNamesList[0].ToString(), typeof(string));
                    // Columns are number, typed date and text; only the header entry's first three
                    // items are used.
                    ChangesDataTable.Columns.Add(ColumnNamesList[1].ToString(), typeof(DateTime));
                    ChangesDataTable.Columns.Add(ColumnNamesList[2].ToString(), typeof(string));
                    for (int i = 1; i < Params1.Count; i++)
                    {
                        List<object> newRow = Params1[i];
                        DataRow dataRow = ChangesDataTable.NewRow();
                        dataRow[0] = string.Format("{0:d5}", int.Parse(newRow[0].ToString()));
                        // DateTime.Parse throws on a malformed date, which aborts the whole
                        // method.
                        dataRow[1] = DateTime.Parse(newRow[1].ToString());
                        dataRow[2] = newRow[2].ToString();
                        ChangesDataTable.Rows.Add(dataRow);
                    }
                }
                dataTableList.Add(ChangesDataTable);
            }
            
            // Each later entry becomes one settings table, with the same layout and range merging
            // as the other settings builders.
            for (int i = 1; i < SettingsTableList.Count; i++)
            {
                List<List<object>> Params = SettingsTableList[i].Value;
                DataTable settings = new DataTable();
                settings.TableName = SettingsTableList[i].Name;
                bool flag = false;
                for (int j = 0; j < Params.Count; j++)
                {
                    if (!flag)
                    {
                        List<object> rowColumn = Params[j];
                        settings.Columns.Add(rowColumn[0].ToString(), typeof(string));
                        settings.Columns.Add(rowColumn[1].ToString(), typeof(VValue));
                        settings.Columns.Add(rowColumn[2].ToString(), typeof(VValue));
                        settings.Columns.Add(rowColumn[3].ToString(), typeof(VValue));
                        settings.Columns.Add(rowColumn[4].ToString(), typeof(VValue));

                        flag = true;
                    }
                    else
                    {
                        List<object> newRow = Params[j];
                        object[] row = new object[settings.Columns.Count];
                        row[0] = string.Format("{0:d5}", int.Parse(newRow[0].ToString()));
                        row[1] = new VValue((ConsoleApp5.opVValueS)newRow[1]);
                        row[2] = new VValue(newRow[2].ToString(), typeof(string));
                        VValue vValue = new VValue(newRow[3].ToString(), typeof(string));
                        if (vValue.Value == null || vValue.Value.ToString() == string.Empty)
                            vValue.Value = ((ConsoleApp5.opVValueS)newRow[1]).Range;
                        else
                            vValue.Value = vValue.Value.ToString().Insert(0, ((ConsoleApp5.opVValueS)newRow[1]).Range + ", ");

                        row[3] = vValue;
                        row[4] = new VValue(newRow[4].ToString(), typeof(string));
                        DataRow dataRow = settings.NewRow();
                        dataRow.ItemArray = row;
                        settings.Rows.Add(dataRow);
                    }
                }

                dataTableList.Add(settings);
            }

            return dataTableList;
        }

        /// <summary>
        /// Создает набор данных Пусковых характеристик
        /// </summary>
        public List<DataForLaunches> CreateFastNotes()
        {
            List<DataForLaunches> dataForLaunchesList = new List<DataForLaunches>();

            // Each parser entry is one recorded launch, holding its own header and data rows.
            List<ConsoleApp5.opDataForLaunches> launchesList = parser.GetFastNotes();
            if (launchesList == null)

            {
                return null;
            }
            // An empty list is logged as an empty block and returns null.
            if (launchesList.Count == 0)
            {
                ErrorDescription error = new ErrorDescription(default(ErrorDescription.ErrorType), "Блок пусковых характеристик пуст");
                ErrorsList.Add(error);
                return null;
            }
            for (int i = 0; i < launchesList.Count; i++)
            {
                DataTable table = new DataTable();
                table.TableName = FileImageStrings.StartingCharacteristics;

                DataForLaunches dataForLaunches = new DataForLaunches();
                // The launch time is parsed from its text form and throws if that text is not a
                // date.
                dataForLaunches.DateTimeLaunches = DateTime.Parse(launchesList[i].DateTimeLaunches.ToString());
                dataForLaunches.DataTableLaunches = table;
                dataForLaunches.Number = launchesList[i].Number;

                // Row 0 of each launch holds the column names: the first column is text, the
                // second is a date, and the rest hold VValueJ cells.
                List<ConsoleApp5.opVValueJ> launchesColumnNames = launchesList[i].DataListLaunches[0];
                dataForLaunches.DataTableLaunches.Columns.Add(launchesColumnNames[0].Value.ToString(), typeof(string));
                dataForLaunches.DataTableLaunches.Columns.Add(launchesColumnNames[1].Value.ToString(), typeof(DateTime));
                for (int j = 2; j < launchesColumnNames.Count; j++)
                {
                    dataForLaunches.DataTableLaunches.Columns.Add(launchesColumnNames[j].Value.ToString(), typeof(VValueJ));
                }

                // Data rows start at 1, after the header row, and the number cell is copied as is
                // without padding.
                for (int j = 1; j < launchesList[i].DataListLaunches.Count; j++)
                {
                    List<ConsoleApp5.opVValueJ> vValues = launchesList[i].DataListLaunches[j];
                    DataRow row = dataForLaunches.DataTableLaunches.NewRow();

                    row[0] = vValues[0].Value;
                    row[1] = DateTime.Parse(vValues[1].Value.ToString());
                    for (int k = 2; k < vValues.Count; k++)
                    {
                        ConsoleApp5.opVValueJ opVValueJ = vValues[k];
                        row[k] = new VValueJ()
                        {
                            Value = opVValueJ.Value,
                            IDR_Record = opVValueJ.IDR,
                            FirstSpan = opVValueJ.FirstSpan,
                            LastSpan = opVValueJ.LastSpan,
                            IsValueGraph = opVValueJ.IsValueGraph,
                            ColorArgb = ColorTranslator.FromHtml(opVValueJ.ColorArgb).ToArgb(),
                            TypeValue = typeof(string)
                        };
                    }
                    dataForLaunches.DataTableLaunches.Rows.Add(row);
                }
                dataForLaunchesList.Add(dataForLaunches);

            }
            // Forces a collection after building possibly large tables; the result list does not
            // depend on it.
            GC.Collect();
            return dataForLaunchesList;
        }

        public List<DataForGraphNotes> CreateGraphNotes()
        {
            List<DataForGraphNotes> dataForGraphNotesList = new List<DataForGraphNotes>();

            // Each parser entry is one graph note, named by GraphNotesName, which also becomes its
            // table name.
            List<ConsoleApp5.opDataForGraphNotes> graphNotesList = parser.GetGraphNotes();
            if (graphNotesList == null)

            {
                return null;
            }
            // An empty list is logged as an empty block, with the same text as the launch block,
            // and yields null.
            if (graphNotesList.Count == 0)
            {
                ErrorDescription error = new ErrorDescription(default(ErrorDescription.ErrorType), "Блок пусковых характеристик пуст");
                ErrorsList.Add(error);
                return null;
            }
            for (int i = 0; i < graphNotesList.Count; i++)
            {
                DataTable table = new DataTable();
                table.TableName = graphNotesList[i].GraphNotesName;

                DataForGraphNotes dataForGraphNotes = new DataForGraphNotes();
                dataForGraphNotes.DateTimeGraphNotes = DateTime.Parse(graphNotesList[i].DateTimeGraphNotes.ToString());
                dataForGraphNotes.DataTableGraphNotes = table;
                dataForGraphNotes.Number = graphNotesList[i].Number;
                dataForGraphNotes.GraphNotesName = graphNotesList[i].GraphNotesName;

                // The first column holds the padded record number and all other columns hold
                // VValueJ; there is no separate date column here.
                List<ConsoleApp5.opVValueJ> graphNotesColumnNames = graphNotesList[i].DataListGraphNotes[0];
                dataForGraphNotes.DataTableGraphNotes.Columns.Add(graphNotesColumnNames[0].Value.ToString(), typeof(string));
                for (int j = 1; j < graphNotesColumnNames.Count; j++)
                {
                    dataForGraphNotes.DataTableGraphNotes.Columns.Add(graphNotesColumnNames[j].Value.ToString(), typeof(VValueJ));
                }

                for (int j = 1; j < graphNotesList[i].DataListGraphNotes.Count; j++)
                {
                    List<ConsoleApp5.opVValueJ> vValues = graphNotesList[i].DataListGraphNotes[j];
                    DataRow row = dataForGraphNotes.DataTableGraphNotes.NewRow();

                    // Every cell is built as a VValueJ, but cell 0 stores only its value
                    // zero-padded to five digits, so 12 becomes 00012.
                    for (int k = 0; k < vValues.Count; k++)
                    {
                        VValueJ opVValueJ = new VValueJ();                        
                        opVValueJ.Value = vValues[k].Value;
                        opVValueJ.IDR_Record = vValues[k].IDR;
                        opVValueJ.FirstSpan = vValues[k].FirstSpan;
                        opVValueJ.LastSpan = vValues[k].LastSpan;
                        opVValueJ.IsValueGraph = vValues[k].IsValueGraph;
                        opVValueJ.ColorArgb = ColorTranslator.FromHtml(vValues[k].ColorArgb).ToArgb();
                        opVValueJ.TypeValue = typeof(string);

                        if (k == 0)
                        {
                            row[k] = string.Format("{0:d5}", Convert.ToInt32(opVValueJ.Value));
                        }
                        else
                        {
                            row[k] = opVValueJ;
                        }
                    }
                    dataForGraphNotes.DataTableGraphNotes.Rows.Add(row);
                }
                dataForGraphNotesList.Add(dataForGraphNotes);

            }
            return dataForGraphNotesList;
        }
        
        public void ExportHistoryToOIS(string saveFileName,
            double startDateTime, double endDateTime, string reportFileName)
        {
            // The time range is passed as raw double values to the static wrapper; how they are
            // interpreted is decided there.
            OrOldParserWrapper.ExportHistoryToOIS(saveFileName, startDateTime, endDateTime, reportFileName);
        }

        public uint GetIdleTime()
        {
            // Passed straight through from the parser as an unsigned count.
            return parser.GetIdleTime();
        }
        
        public uint GetWorkTime()
        {
            return parser.GetWorkTime();
        }
        
        public List<string[]> GetStopReasons()
        {

            // A null result from the parser returns null without any error; an empty list is
            // logged before null is returned.
            List<string[]> stopReasons = parser.GetStopReasons();
            if ( stopReasons == null)
                
            {
                return null;
            }

            if (stopReasons.Count == 0)
            {
                ErrorDescription error = new ErrorDescription(default(ErrorDescription.ErrorType), "Инфорация о причинах остановов не доступна.");
                ErrorsList.Add(error);
                return null;
            }

            return stopReasons;
        }
        /// <summary>
        /// Возвращает связанный список значений из неуправляемой памяти как массив
        /// </summary>

        private List<VVALUE_ORION> GetVValueList(IntPtr p)
        {
            // Stays null for a zero pointer, so callers get null, not an empty list, when there is
            // no data.
            List<VVALUE_ORION> valueList = null;
            if (p != IntPtr.Zero)
            {
                valueList = new List<VVALUE_ORION>();
                // Copies every node of a native singly linked list into managed structs, following
                // pNextItem until it is zero; spans are left as they are.
                VVALUE_ORION v = (VVALUE_ORION)Marshal.PtrToStructure(p, typeof(VVALUE_ORION));
                valueList.Add(v);
                IntPtr tempPtr = v.pNextItem;
                while (tempPtr != IntPtr.Zero)
                {
                    VVALUE_ORION newV = (VVALUE_ORION)Marshal.PtrToStructure(tempPtr, typeof(VVALUE_ORION));
                    valueList.Add(newV);
                    tempPtr = newV.pNextItem;
                }
            }
            return valueList;
        }

        /// <summary>
        /// Чтение необходимого количества элементов списка
        /// </summary>
        private PtrValPair ReadDataRange(IntPtr p, int count)
        {
            // The constructor marks ColumnCount as -1. If fewer than count nodes exist,
            // VValuesList stays null and NextItemPtr zero, because both are only set once the
            // count is reached.
            PtrValPair ptrValPair = new PtrValPair(0);
            List<VVALUE_ORION> valueList = null;
            int currentIndex = 0;
            if (p != IntPtr.Zero)
            {
                valueList = new List<VVALUE_ORION>();
                VVALUE_ORION v = (VVALUE_ORION)Marshal.PtrToStructure(p, typeof(VVALUE_ORION));
                valueList.Add(v);
                currentIndex++;
                // With a count of 1 only the first node is returned, with no span change, and the
                // next pointer is taken from that node.
                if (currentIndex >= count)
                {
                    ptrValPair.VValuesList = valueList;
                    ptrValPair.NextItemPtr = v.pNextItem;
                    return ptrValPair;
                }
                IntPtr tempPtr = v.pNextItem;
                while (tempPtr != IntPtr.Zero)
                {
                    VVALUE_ORION newV = (VVALUE_ORION)Marshal.PtrToStructure(tempPtr, typeof(VVALUE_ORION));
                    tempPtr = newV.pNextItem;

                    // Later nodes with unequal spans are rewritten: FirstSpan moves up by one and
                    // LastSpan becomes the old LastSpan minus the old FirstSpan. Example: 3 and 7
                    // become 4 and 4; equal spans are left as they are.
                    if (newV.FirstSpan != newV.LastSpan)
                    {
                        newV.FirstSpan ++;
                        newV.LastSpan -= newV.FirstSpan;
                        newV.LastSpan ++;
                    }
                    
                    valueList.Add(newV);
                    currentIndex++;
                    if (currentIndex >= count)
                    {
                        ptrValPair.VValuesList = valueList;
                        // tempPtr already points past the node just read, so the next call starts
                        // at the following row.
                        ptrValPair.NextItemPtr = tempPtr;
                        break;
                    }

                }
            }
            return ptrValPair;
        }

        /// <summary>
        /// Чтение заголовков колонок до первого числового значения
        /// </summary>
        private PtrValPair GetColumnNamesList(IntPtr p)
        {
            // Walks header nodes until one whose Value parses as an int. ColumnCount counts the
            // nodes before it, with the first node counted untested, and NextItemPtr points at
            // that numeric node. Example: A, B, C, 17 give 3 and a pointer at 17.
            PtrValPair ptrValPair = new PtrValPair(0);
            List<VVALUE_ORION> valueList = new List<VVALUE_ORION>();
            int startJournalRangeIndex = 0;
            if (p != IntPtr.Zero)
            {
                VVALUE_ORION v = (VVALUE_ORION)Marshal.PtrToStructure(p, typeof(VVALUE_ORION));
                valueList.Add(v);
                startJournalRangeIndex++;
                IntPtr tempPtr = v.pNextItem;
                while (tempPtr != IntPtr.Zero)
                {
                    IntPtr tempPtrRange = tempPtr;
                    VVALUE_ORION newV = (VVALUE_ORION)Marshal.PtrToStructure(tempPtr, typeof(VVALUE_ORION));
                    string nodeValue = newV.Value;
                    tempPtr = newV.pNextItem;


                    valueList.Add(newV);
                    // A non-integer Value counts as a header; the first integer marks where the
                    // data rows begin.
                    if (!int.TryParse(nodeValue, out int intResult))
                    {
                        startJournalRangeIndex++;
                    }
                    else
                    {
                        ptrValPair.NextItemPtr = tempPtrRange;
                        ptrValPair.ColumnCount= startJournalRangeIndex;
                        
                        // The numeric node was already added, so it is removed to keep only
                        // headers; its pointer, saved earlier, lets row reading start with it.
                        valueList.RemoveAt(valueList.Count - 1);
                        ptrValPair.VValuesList = valueList;

                        break;
                    }
                }
            }
            
            return ptrValPair;
        }

        private int GetColumnCount(List<VVALUE_ORION> vValuesList)
        {
            // Counts leading items whose Value is not an integer: the whole list if none is, and 0
            // if the first one is.
            int colCount = 0;
            for (int i = 0; i < vValuesList.Count; i++)
            {
                if (int.TryParse(vValuesList[i].Value, out int intResult))
                {
                    break;
                }
                colCount++;
            }
            return colCount;
        }
        
        private int GetColumnCountArrayList(ArrayList vValuesList)
        {
            // Same count as GetColumnCount, but over an ArrayList whose items are cast to
            // VVALUE_ORION, so any other item type throws.
            int colCount = 0;
            for (int i = 0; i < vValuesList.Count; i++)
            {
                if (int.TryParse(((VVALUE_ORION)vValuesList[i]).Value, out int intResult))
                {
                    break;
                }
                colCount++;
            }
            return colCount;
        }

        /// <summary>
        /// Загружает списки ошибок и предупреждений в класс ErrorList
        /// </summary>
        private void LoadErrorsWarningsLists(List<string> errors, List<string> warnings)
        {
            // The public setter can replace the list with null, so it is recreated here before
            // appending.
            if (errorsList == null)
            {
                errorsList = new ErrorList();
            }
            // Errors are appended before warnings, and each keeps its own type so the two can be
            // told apart later.
            if (errors != null)
            {
                if (errors.Count != 0)
                {
                    for (int i = 0; i < errors.Count; i++)
                    {
                        ErrorDescription error = new ErrorDescription(ErrorDescription.ErrorType.ArchiveError, errors[i]);
                        errorsList.Add(error);
                    }
                }
            }

            if (warnings != null)
            {
                if (warnings.Count != 0)
                {
                    for (int i = 0; i < warnings.Count; i++)
                    {
                        ErrorDescription warning = new ErrorDescription(ErrorDescription.ErrorType.ArchiveWarning, warnings[i]);
                        errorsList.Add(warning);
                    }
                }
            }
        }

        /// <summary>
        /// Result of a native list read: the copied nodes, the pointer to continue from, and a
        /// header count where -1 means none was found.
        /// </summary>
        public struct PtrValPair
        {
            public IntPtr NextItemPtr;
            public List<VVALUE_ORION> VValuesList;
            public int ColumnCount;

            /// <summary>
            /// The argument is ignored; the constructor exists only to start ColumnCount at -1 with
            /// the other fields at their defaults.
            /// </summary>
            public PtrValPair(int d) : this()
            {
                ColumnCount = -1;
            }
        }

        /// <summary>
        /// Blocks until the file can be opened for exclusive read-write access and retries every
        /// 100 ms on IOException with no time limit. A missing file returns at once, and other
        /// exception types propagate.
        /// </summary>
        internal static void WaitForFileAccess(string filePath)
        {
            while (true)
            {
                try
                {
                    if (File.Exists(filePath))
                    {
                        // The stream is opened only to test exclusivity and is closed immediately;
                        // FileShare.None fails while any other handle is open.
                        using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                        {}
                        break;
                    }
                }
                catch (System.IO.IOException)
                {
                    Thread.Sleep(100);
                    continue;
                }
                break;
            }
        }

        /// <summary>
        /// Получает наименование уставки по её дескриптору и коду
        /// </summary>
        public string GetSettingByDescriptor(string descriptor, string value, Type settType, bool isSetSetting)
        {
            // Any settType other than int, string or float returns this empty string without
            // calling the wrapper.
            string strRez = string.Empty;
            if (settType == typeof(int) || settType == typeof(string))
            {
                // The wrapper returns a pointer to the coded value; Marshal.Copy reads one 4-byte
                // int from it, and that value is passed by reference to the lookup, which returns
                // an ANSI string.
                IntPtr ptr = OrOldParserWrapper.ValSettCodeGet(descriptor, value);
                int[] result = new int[1];                

                Marshal.Copy(ptr, result, 0, 1);
                    strRez = Marshal.PtrToStringAnsi(OrOldParserWrapper.GetSettByDscrInt(descriptor, ref result[0],
                                                          isSetSetting));
                
            }
            else if(settType == typeof(float))
            {
                // Same as the integer path, but the first four bytes are read as a float and
                // passed to the float lookup.
                IntPtr ptr = OrOldParserWrapper.ValSettCodeGet(descriptor, value);
                float[] result = new float[1];

                Marshal.Copy(ptr, result, 0, 1);
                    strRez = Marshal.PtrToStringAnsi(OrOldParserWrapper.GetSettByDscrFloat(descriptor, ref result[0],
                                                          isSetSetting));
            }
            return strRez;
        }
    }
}
