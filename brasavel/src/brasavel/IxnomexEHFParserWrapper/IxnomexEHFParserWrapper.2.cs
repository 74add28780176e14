/*
 * Loads an archive image through a native-backed parser and turns its contents into ADO.NET tables
 * for display: the combined journal, its per-tab journals, settings tables, launch
 * characteristics, graph notes and stop reasons. All state is static. ParseImageFile loads the
 * archive and sets arhiveInfo and fileName, and every later Create… call reads from the parser it
 * loaded. Journal data comes either as a ready list of rows (CreateMixedDataViewsSheme and then
 * LoadJournalDataSet) or as a native linked list of VVALUE_ORION nodes, which is read with
 * Marshal.PtrToStructure and split into a header and rows by GetColumnNamesList and ReadDataRange.
 * CreateJournalDataSet must run before CreateJournalTabDataSet, because it sets _tabCount.
 * Problems are mostly added to errorsList as ErrorDescription entries, and the method returns null
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Data;
using image;
using Parser;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace brasavel.IxnomexEHFParserWrapper
{
    /// <summary>
    /// структура значения данных
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct VVALUE_ORION
    {
        /// <summary>
        /// Sequential layout and these marshalling attributes set the field offsets that
        /// Marshal.PtrToStructure uses to read each native node. Reordering the fields or changing
        /// their types shifts every field read after the change.
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string Value;                // значение
        [MarshalAs(UnmanagedType.SysInt)]
        public int IDR;						// ID 
        [MarshalAs(UnmanagedType.SysInt)]
        public int FirstSpan;				// начало диапазона, для графиков
        [MarshalAs(UnmanagedType.SysInt)]
        public int LastSpan;				// конец диапазона, для графиков
        /// <summary>
        /// The code in this class treats only the value 1 as meaning the cell is a graph. Any other
        /// byte value is handled as a plain value.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        public byte IsValueGraph;			// значение является графиком
        [MarshalAs(UnmanagedType.BStr)]
        public string ColorArgb;	// цвет ячейки
        /// <summary>
        /// Link to the next node in the native chain. IntPtr.Zero ends the chain, and every walker
        /// in this class stops on it.
        /// </summary>
        [MarshalAs(UnmanagedType.SysInt)]
        public IntPtr pNextItem;            // адрес след.элемента
    }

    /// <summary>
    /// Static facade over the parser. Callers never create an instance; every member works on the
    /// shared static fields, so one archive is handled at a time.
    /// </summary>
    public class IxnomexEHFImage
    {
        #region Вспомогательные структуры

        /// <summary>
        /// Result of walking part of a native chain: the nodes read, the address where the next
        /// read should resume, and, for a header scan, how many names came before the first row.
        /// </summary>
        public struct PtrValPair
        {
            /// <summary>
            /// Address of the first node not yet consumed. It is IntPtr.Zero when the chain ended
            /// exactly at the last node read, or when the read stopped early.
            /// </summary>
            public IntPtr NextItemPtr;
            /// <summary>
            /// Stays null unless the walk succeeded. ReadDataRange leaves it null when the chain
            /// runs out before the requested count, and GetColumnNamesList leaves it null when no
            /// numeric node is found.
            /// </summary>
            public List<VVALUE_ORION> VValuesList;
            /// <summary>
            /// -1 is the sentinel that callers test to detect that no header boundary was found. A
            /// successful scan sets it to the number of header names.
            /// </summary>
            public int ColumnCount;
            /// <summary>
            /// Starts from all-default fields (null list, IntPtr.Zero pointer) and then sets
            /// ColumnCount to -1, so a failed scan can be told apart from a header that has zero
            /// names.
            /// </summary>
            public PtrValPair(int d)
            {
                // Assigning a fresh default to this sets every field of the struct at once, which
                // a struct constructor must do before it returns.
                this = new PtrValPair();
                ColumnCount = -1;
            }
        }

        #endregion

        #region поля
        /// <summary>
        /// Set only by ParseImageFile after a successful load, and reset to null by ClearMemory.
        /// </summary>
        private static ARHIVE_INFO arhiveInfo = null;
        private static String fileName = null;
        /// <summary>
        /// Collects errors, warnings and informational notes from every call in this class. Entries
        /// build up across calls until ClearMemory empties the list.
        /// </summary>
        private static ErrorList errorsList = new ErrorList();
        private static System.Diagnostics.FileVersionInfo journalParserDllInfo = null;    // версия библиотеки PX5Parser.dll

        /// <summary>
        /// Row cap for the journal tables. LoadJournalDataSet, CreateJournalDataSet and
        /// CreateJournalTabDataSet keep only the last this-many rows, so the oldest rows are
        /// dropped. The field is public and is also exposed through MaxCountMixedJournalRow.
        /// </summary>
        public static int _maxCountMixedJournalRow = 200000;
        /// <summary>
        /// Number of extra journal tabs, taken from the span of the first journal node in
        /// CreateJournalDataSet. CreateJournalTabDataSet returns null while this is below 1, so it
        /// depends on that earlier call.
        /// </summary>
        private static int _tabCount = 0;

        /// <summary>
        /// Row 0 holds the column titles and each later entry holds one journal row.
        /// CreateMixedDataViewsSheme replaces this list and LoadJournalDataSet reads it, so the
        /// schema call must come first.
        /// </summary>
        private static List<List<ConsoleApp5.opVValueJ>> journal_2D_VVALUE_List = new List<List<ConsoleApp5.opVValueJ>>();

        #endregion

        public static ARHIVE_INFO ArhiveInfo
        {
            // Null until ParseImageFile has succeeded at least once, or after ClearMemory has run.
            get { return IxnomexEHFImage.arhiveInfo; }
        }

        public static String FileName
        {
            get { return IxnomexEHFImage.fileName; }
            set { IxnomexEHFImage.fileName = value; }
        }

        public static ErrorList ErrorsList
        {
            get { return IxnomexEHFImage.errorsList; }
            set { IxnomexEHFImage.errorsList = value; }
        }

        public static System.Diagnostics.FileVersionInfo JournalParserDllInfo
        {
            get { return IxnomexEHFImage.journalParserDllInfo; }
        }

        /// <summary>
        /// // максимальное число записей в объединенной табличке по журналу
        /// </summary>
        public static int MaxCountMixedJournalRow
        {
            get { return IxnomexEHFImage._maxCountMixedJournalRow; }
            set { _maxCountMixedJournalRow = value; }
        }

        #region Чтение блока информации об архиве

        /// <summary>
        /// Считывает информацию об архиве
        /// </summary>
        /// <param name="fileName">Полное имя файла-источника</param>
        /// <returns>Возвращает структуру ARHIVE_INFO с информацией об архиве или null при возникновении ошибок</returns>
        public static ARHIVE_INFO GetFastArhiveInfo(String fileName)
        {
            // Reads archive information without loading the archive. It does not touch arhiveInfo,
            // fileName or errorsList. Unlike ParseImageFile, it lets any exception from the parser
            // reach the caller.
            ARHIVE_INFO ai = new ARHIVE_INFO(ConsoleApp5.Parser.FastGetArhiveInfo(fileName));
            return ai;
        }

        #endregion

        #region Чтение файла образа

        /// <summary>
        /// Функция загрузки файла-образа
        /// </summary>
        /// <param name="fName">Имя файла-образа</param>
        /// <param name="isDebugMode">Метод вызван из консольного приложения, используется для ускоренной отладки и тестов функционала</param>
        /// <returns>Возвращает true при успешной загрузке, false при возникновении ошибки</returns> 
        public static bool ParseImageFile(String fName, bool isDebugMode)
        {
            // Any exception from loading is caught here. Its message is stored in errorsList as an
            // Error and false is returned, so callers must check the result and then read
            // ErrorsList.
            try
            {
                DateTime st = DateTime.Now;
                // Must run before GetArhiveInfo and before any Create… method, because they all
                // read from the archive loaded here.
                ConsoleApp5.Parser.LoadArchive(fName, isDebugMode);
                // The static fields are assigned only after LoadArchive returns. If it throws,
                // arhiveInfo and fileName keep their values from the previous load.
                arhiveInfo = new ARHIVE_INFO(ConsoleApp5.Parser.GetArhiveInfo());
                fileName = fName;

                // Load duration goes only to the debug output and does not affect the result.
                System.Diagnostics.Debug.WriteLine("\n EHF ConsoleApp5.Parser.LoadArchive: " + (DateTime.Now - st));

                #region Ошибки и предупреждения
               
                
                // Parser errors and warnings are copied into errorsList, but true is still
                // returned. A successful load can therefore carry error entries.
                List<String> errors = ConsoleApp5.Parser.GetErrors();
                List<String> warnings = ConsoleApp5.Parser.GetWarnings();
                LoadErrorsWarningsLists(errors, warnings);
                #endregion

                return true;
            }
            catch (Exception ex)
            {
                ErrorDescription ed = new ErrorDescription(ErrorDescription.ErrorType.Error, ex.Message);
                errorsList.Add(ed);
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Сохранение настроек из файла.
        /// </summary>
        /// <param name="fileName">Имя файла</param>
        /// <param name="noteTime">Время начала действия настроек</param>
        public static void SaveFileSettingsFromArchive(string fileName, IntPtr noteTime)
        {
            OrOldParserWrapper.SaveFileSettingsFromArchive(fileName, noteTime);
        }

        #region Объединенный журнал

        /// <summary>
        /// Создает структуру для хранения журнала. Без заполнения данными
        /// </summary>
        /// <param name="isDebugMode"></param>
        /// <returns></returns>
        public static MixedDataViewsOR CreateMixedDataViewsSheme(bool isDebugMode)
        {
            // Builds only the table structure, not the rows. As a side effect it stores the
            // parser's journal in journal_2D_VVALUE_List, which LoadJournalDataSet then fills the
            // rows from.
            DataTable journalTable = new DataTable();
            journalTable.TableName = LocalizationStringsResources.FileImageStrings.Journal;


            // The settings-changes table gets three columns but no rows here. It is passed on
            // empty inside the returned MixedDataViewsOR.
            DataTable tProtocolSettingsCng = new DataTable(LocalizationStringsResources.FileImageStrings.SettingsChanges);
            tProtocolSettingsCng.Columns.Add("№");
            tProtocolSettingsCng.Columns.Add(LocalizationStringsResources.FileImageStrings.ColumnName_DateTime, typeof(DateTime));
            tProtocolSettingsCng.Columns.Add(LocalizationStringsResources.FileImageStrings.ColumnName_Setting);

            DateTime st = DateTime.Now;
            // Replaces any journal kept from an earlier call. The header row at index 0 supplies
            // the column titles below.
            journal_2D_VVALUE_List = ConsoleApp5.Parser.GetJournal();
            DateTime ed = DateTime.Now;
            System.Diagnostics.Debug.WriteLine("\n EHF ConsoleApp5.Parser.GetJournal: " + (ed - st));

            // Returns before any journal column is added, so a null result means the parser gave
            // no journal rows at all.
            if (journal_2D_VVALUE_List == null || journal_2D_VVALUE_List.Count == 0)
                return null;

            // Column 0 holds the zero-padded row number and column 1 the parsed date. Header
            // entries map to the table columns by position.
            journalTable.Columns.Add("№", typeof(String));
            journalTable.Columns.Add(LocalizationStringsResources.FileImageStrings.ColumnName_DateTime, typeof(DateTime));

            // The loop starts at 0, so header entries 0 and 1 are skipped only when their text
            // matches the names of the two fixed columns. A repeated name at index 2 or above gets
            // its index appended, e.g. a second "Event" at index 5 becomes "Event5".
            for (int i = 0; i < journal_2D_VVALUE_List[0].Count; i++)
            {
                ConsoleApp5.opVValueJ opVV = journal_2D_VVALUE_List[0][i];
                if (!journalTable.Columns.Contains(opVV.Value.ToString()))
                {
                    journalTable.Columns.Add(opVV.Value.ToString(),typeof(VValueJ));
                }
                else if (i > 1)
                {
                    journalTable.Columns.Add(opVV.Value + i.ToString(), typeof(VValueJ));
                }
            }                       

            // Each table is wrapped in a DataView. LoadJournalDataSet reaches the journal table
            // again through JournalDataView.Table.
            MixedDataViewsOR mixedDataViews = new MixedDataViewsOR
                (new DataView(journalTable), new DataView(tProtocolSettingsCng));
            return mixedDataViews;

        }
        /// <summary>
        /// Загружает данные для объединенного журнала. 
        /// Должен вызываться после CreateMixedDataViewsSheme
        /// </summary>
        /// <param name="mixedDataViews"></param>
        /// <param name="isDebugMode"></param>
        public static void LoadJournalDataSet(MixedDataViewsOR mixedDataViews, PtrValPair ptrColCount, bool isDebugMode)
        {
            // Works on the table behind the view and on the static journal list. The row width of
            // that list must match the column count that CreateMixedDataViewsSheme built.
            DataTable mixedDataTable = mixedDataViews.JournalDataView.Table;
           
            // Index 0 is the header, so reading starts at 1. When the list exceeds the cap, only
            // the last rows are read. Example: 250001 entries and a cap of 200000 give
            // beginIterator 50001, and indices 50001 to 250000 are exactly 200000 rows.
            int beginIterator = 1;
            if (journal_2D_VVALUE_List.Count > _maxCountMixedJournalRow)
            {
                beginIterator = journal_2D_VVALUE_List.Count - _maxCountMixedJournalRow;
            }

            for (int i = beginIterator; i < journal_2D_VVALUE_List.Count; i++)
            {
                // The first 3000 rows load normally. When the table reaches 3000 rows,
                // BeginLoadData switches off notifications, index upkeep and constraint checks for
                // the rest of the load. Because the count is checked before each row is added,
                // this happens at most once.
                if (mixedDataTable.Rows.Count == 3000)
                    mixedDataTable.BeginLoadData();

                List<ConsoleApp5.opVValueJ> vValuesList = journal_2D_VVALUE_List[i];

                // A row whose value count differs from the table's column count is skipped and not
                // recorded anywhere, so misaligned rows never shift values into the wrong columns.
                if (vValuesList.Count != mixedDataTable.Columns.Count)
                {                   
                }
                else
                {
                    DataRow dataRow = mixedDataTable.NewRow();

                    // The row number becomes six zero-padded digits, so "42" becomes "000042". An
                    // empty or null value leaves the cell DBNull. Non-numeric text makes
                    // Convert.ToInt32 throw.
                    if(vValuesList[0].Value != null && vValuesList[0].Value.ToString() != "")
                    dataRow[0] = String.Format("{0:d6}", Convert.ToInt32(vValuesList[0].Value));

                    DateTime outDT;
                    // Dates are parsed with the current culture. Text that cannot be parsed leaves
                    // the cell DBNull and does not fail the row.
                    if (DateTime.TryParse(vValuesList[1].Value.ToString(), out outDT))
                        dataRow[1] = outDT;


                    for (int j = 2; j < vValuesList.Count; j++)
                    {
                        VValueJ vv = new VValueJ();
                        vv.Value = vValuesList[j].Value;
                        vv.IDR_Record = vValuesList[j].IDR;
                        vv.FirstSpan = vValuesList[j].FirstSpan;
                        vv.LastSpan = vValuesList[j].LastSpan;
                        vv.IsValueGraph = vValuesList[j].IsValueGraph;
                        // ColorTranslator.FromHtml accepts "#RRGGBB" or a color name, and ToArgb
                        // packs the result into an int. For example, "#FF0000" gives alpha 255,
                        // red 255, which is 0xFFFF0000, or -65536.
                        vv.ColorArgb = ColorTranslator.FromHtml(vValuesList[j].ColorArgb).ToArgb();
                        vv.TypeValue = typeof(String);
                        dataRow[j] = vv;

                        // A column that holds at least one graph value is marked by appending
                        // "-GR" to its Namespace. The Contains check keeps the mark from being
                        // added twice.
                        if (vv.IsValueGraph == 1)
                        {
                            if (!mixedDataTable.Columns[j].Namespace.Contains("GR"))
                                mixedDataTable.Columns[j].Namespace += "-GR";
                        }
                    }
                    // The row built by NewRow is never attached. Only its values are loaded. The
                    // table has no primary key, so the Upsert in LoadDataRow always appends a new
                    // row.
                    object[] iiArr = dataRow.ItemArray;
                    mixedDataTable.LoadDataRow(iiArr, LoadOption.Upsert);
                }
            }
            // Called whether or not BeginLoadData ran. It ends the bulk-load mode switched on at
            // 3000 rows.
            mixedDataTable.EndLoadData();
        }

        #endregion

        #region Чтение данных журнала
        /// <summary>
        /// Считывание колонок, со строками журнала как с единым объектом
        /// </summary>
        /// <param name="isDebugMode"></param>
        /// <returns></returns>
        public static DataSet CreateJournalDataSet(bool isDebugMode)
        {
            // Reads journal tab 1 straight from the native chain. The first node carries the tab
            // range, then come the header names, then the rows one after another. The native
            // journal is freed on both the empty path and the normal path.
            DataSet journalDS = new DataSet();

            DataTable journalTable = new DataTable();
            journalTable.TableName = LocalizationStringsResources.FileImageStrings.Journal;

            DataTable tProtocolSettingsCng = new DataTable(LocalizationStringsResources.FileImageStrings.SettingsChanges);
            tProtocolSettingsCng.Columns.Add("№");
            tProtocolSettingsCng.Columns.Add(LocalizationStringsResources.FileImageStrings.ColumnName_DateTime, typeof(DateTime));
            tProtocolSettingsCng.Columns.Add(LocalizationStringsResources.FileImageStrings.ColumnName_Setting);
            
            // Reading only the first node (count 1) keeps its spans unchanged. ReadDataRange
            // adjusts spans only from the second node onward, so these raw values are what sets
            // _tabCount.
            IntPtr p = OrOldParserWrapper.GetJournalTab(isDebugMode, 1);
            PtrValPair ptrAndValuesList = ReadDataRange(p, 1);            
            IntPtr nextPtr = ptrAndValuesList.VValuesList[0].pNextItem;
            
            
            // The number of extra tabs is the width of the first node's span. For example,
            // FirstSpan 1 and LastSpan 4 give 3, and CreateJournalTabDataSet then requests tabs 2,
            // 3 and 4.
            _tabCount = ptrAndValuesList.VValuesList[0].LastSpan - ptrAndValuesList.VValuesList[0].FirstSpan;

            // The header starts right after the first node. It ends at the first node whose text
            // is an integer, which is the first row's number.
            PtrValPair columnsNames = GetColumnNamesList(nextPtr);
            
           
            List<VVALUE_ORION> vValuesList = columnsNames.VValuesList;
            // A count of -1 means the chain had no numeric node. A count of 1 means only one name
            // came before the first row. Both cases are reported as an empty journal, and the
            // native journal is freed before returning null.
            if (columnsNames.ColumnCount == 1 || columnsNames.ColumnCount == -1)
            {
                ErrorDescription ed = new ErrorDescription(ErrorDescription.ErrorType.Information, LocalizationStringsResources.FileImageStrings.JournalBlockIsEmpty);
                errorsList.Add(ed);
                OrOldParserWrapper.FreeJournal();
                return null;
            }
            // Header entries 0 and 1 stand for these two fixed columns, which is why the name loop
            // below starts at index 2. Repeated names get their index appended.
            journalTable.Columns.Add("№", typeof(String));
            journalTable.Columns.Add(LocalizationStringsResources.FileImageStrings.ColumnName_DateTime, typeof(DateTime));

            for (int i = 2; i < columnsNames.VValuesList.Count; i++)
            {
                if (!journalTable.Columns.Contains(vValuesList[i].Value.ToString()))
                {
                    journalTable.Columns.Add(vValuesList[i].Value.ToString(), typeof(VValueJ));
                }
                else
                {
                    journalTable.Columns.Add(vValuesList[i].Value + i.ToString(), typeof(VValueJ));
                }
            }
            
            // The variable is reused below to hold each row in turn.
            vValuesList = null;
            
            // обработка данных
                        
            IntPtr nextItemPtr = columnsNames.NextItemPtr;
            // Each ReadDataRange call consumes exactly ColumnCount nodes and returns the address
            // of the next row's first node. The loop ends when that address is IntPtr.Zero, i.e.
            // when the last row ended exactly at the end of the chain.
            while(nextItemPtr != IntPtr.Zero)
            {
                PtrValPair st = ReadDataRange(nextItemPtr, columnsNames.ColumnCount);
                nextItemPtr = st.NextItemPtr;
                vValuesList = st.VValuesList;
                DataRow dataRow = journalTable.NewRow();
                // The row number is formatted as six zero-padded digits, the same way as in
                // LoadJournalDataSet.
                if (vValuesList[0].Value != null && vValuesList[0].Value.ToString() != "")
                dataRow[0] = String.Format("{0:d6}", Convert.ToInt32(vValuesList[0].Value));

                DateTime outDT;
                if (DateTime.TryParse(vValuesList[1].Value.ToString(), out outDT))
                   dataRow[1] = outDT;

                for (int i = 2; i < vValuesList.Count; i++)
                {
                    // Here the whole node is handed to the VValueJ constructor. LoadJournalDataSet
                    // instead copies the fields one by one and converts the color itself.
                    dataRow[i] = new VValueJ(vValuesList[i]);
                    if (vValuesList[i].IsValueGraph == 1)
                    {
                        if (!journalTable.Columns[i].Namespace.Contains("GR"))
                            journalTable.Columns[i].Namespace += "-GR";
                    }
                }

                

                // A row whose third cell's text contains the localized settings-change marker is
                // also copied (number, date and that cell) into the settings-changes table. It
                // still goes into the journal as well.
                if (dataRow[2].ToString().Contains(LocalizationStringsResources.FileImageStrings.SettingsChange))
                {
                    DataRow cngTblRow = tProtocolSettingsCng.NewRow();
                    cngTblRow[0] = dataRow[0];
                    cngTblRow[1] = dataRow[1];
                    cngTblRow[2] = dataRow[2];
                    tProtocolSettingsCng.Rows.Add(cngTblRow);
                }
                journalTable.Rows.Add(dataRow);
                vValuesList = null;
            }

            // Trims from the front so the newest rows remain. For example, 250000 rows with a cap
            // of 200000 remove 50000 rows from index 0. The settings-changes table is not trimmed.
            if (journalTable.Rows.Count > _maxCountMixedJournalRow)
            {
                int c = journalTable.Rows.Count - _maxCountMixedJournalRow;
                for(int i = 0;i<c;i++)
                    journalTable.Rows.RemoveAt(0);
            }
            journalDS.Tables.Add(journalTable);
            // The settings-changes table is included only when it has rows. Consumers may
            // therefore get one table or two.
            if (tProtocolSettingsCng.Rows.Count > 0)
                journalDS.Tables.Add(tProtocolSettingsCng);
           
            columnsNames.VValuesList= null;
            GC.Collect();
            // Marshal.PtrToStructure has already copied each node, including its strings, into
            // managed values. Freeing the native journal here leaves the tables intact.
            OrOldParserWrapper.FreeJournal();
            return journalDS;
        }

        /// <summary>
        /// Считывание данных по вкладкам
        /// </summary>
        /// <param name="isDebugMode"></param>
        /// <returns></returns>
        public static DataSet CreateJournalTabDataSet(bool isDebugMode)
        {
            // Builds one table per extra tab, numbered from 2 upward. It relies on _tabCount set
            // by CreateJournalDataSet.
            DataSet journalDS = new DataSet();
            if (_tabCount < 1)
                return null;
            // Tabs are requested as numbers 2 to _tabCount+1. For example, _tabCount 3 gives tabs
            // 2, 3 and 4.
            for (int j = 2; j < _tabCount+2; j++)
            {
                IntPtr p = OrOldParserWrapper.GetJournalTab(isDebugMode,j);
                PtrValPair ptrAndValuesList = ReadDataRange(p, 1);
                DataTable journalTable = new DataTable();
                // Each tab's table is named after the text of that tab's first node.
                journalTable.TableName = ptrAndValuesList.VValuesList[0].Value;
                

                PtrValPair columnsNames = GetColumnNamesList(ptrAndValuesList.VValuesList[0].pNextItem);
                List<VVALUE_ORION> vValuesList = columnsNames.VValuesList;

                // An empty tab adds an Information entry and is left out of the DataSet. The
                // remaining tabs are still read.
                if (columnsNames.ColumnCount == 1 || columnsNames.ColumnCount == -1)
                {
                    ErrorDescription ed = new ErrorDescription(ErrorDescription.ErrorType.Information, LocalizationStringsResources.FileImageStrings.JournalBlockIsEmpty);
                    errorsList.Add(ed);
                    continue;
                }

                // Header parsing and the row loop repeat the combined-journal logic. This tab
                // version has no settings-change split.
                journalTable.Columns.Add("№", typeof(String));
                journalTable.Columns.Add(LocalizationStringsResources.FileImageStrings.ColumnName_DateTime, typeof(DateTime));

                for (int i = 2; i < columnsNames.VValuesList.Count; i++)
                {
                    if (!journalTable.Columns.Contains(vValuesList[i].Value.ToString()))
                    {
                        journalTable.Columns.Add(vValuesList[i].Value.ToString(), typeof(VValueJ));
                    }
                    else
                    {
                        journalTable.Columns.Add(vValuesList[i].Value + i.ToString(), typeof(VValueJ));
                    }
                }

                vValuesList = null;

                // обработка данных

                IntPtr nextItemPtr = columnsNames.NextItemPtr;
                // Rows follow the header for this tab. Each call consumes ColumnCount nodes until
                // the returned address is IntPtr.Zero.
                while (nextItemPtr != IntPtr.Zero)
                {
                    PtrValPair st = ReadDataRange(nextItemPtr, columnsNames.ColumnCount);
                    nextItemPtr = st.NextItemPtr;
                    vValuesList = st.VValuesList;
                    DataRow dataRow = journalTable.NewRow();
                    if (vValuesList[0].Value != null && vValuesList[0].Value.ToString() != "")
                        dataRow[0] = String.Format("{0:d6}", Convert.ToInt32(vValuesList[0].Value));

                    DateTime outDT;
                    if (DateTime.TryParse(vValuesList[1].Value.ToString(), out outDT))
                        dataRow[1] = outDT;

                    for (int i = 2; i < vValuesList.Count; i++)
                    {
                        dataRow[i] = new VValueJ(vValuesList[i]);
                        if (vValuesList[i].IsValueGraph == 1)
                        {
                            if (!journalTable.Columns[i].Namespace.Contains("GR"))
                                journalTable.Columns[i].Namespace += "-GR";
                        }
                    }
                    journalTable.Rows.Add(dataRow);
                    vValuesList = null;
                }

                // Each tab is trimmed to the cap on its own, dropping its oldest rows first.
                if (journalTable.Rows.Count > _maxCountMixedJournalRow)
                {
                    int c = journalTable.Rows.Count - _maxCountMixedJournalRow;
                    for (int i = 0; i < c; i++)
                        journalTable.Rows.RemoveAt(0);
                }
               
                journalDS.Tables.Add(journalTable);
               
                columnsNames.VValuesList = null;
            }
            GC.Collect();
            return journalDS;
        }
        #endregion Конец Чтение данных журнала
                

        #region Чтение блока параметров

        /// <summary>
        /// Формирует массив таблиц состоящих из параметров.
        /// В MRD2 числа необходимые для формирования индекса имели тип INT,DOUBLE,VALSETT.
        /// В MRD3 CHAR32, следовательно, необходимо использовать словарь соответствия индексов.
        /// </summary>
        /// <param name="isDebugMode"></param>
        /// <returns></returns>
        public static List<DataTable> CreateSettingsDataTableList(bool isDebugMode)//данные для setting
        {
            // The parser's first row supplies the five column titles and every later row supplies
            // values. The result always holds a single table when it is not null.
            List<DataTable> settingsTableList = new List<DataTable>();

            DataTable tParameters = new DataTable();
            tParameters.TableName = LocalizationStringsResources.FileImageStrings.Parameters;

            List<List<Object>> csettingsList = ConsoleApp5.Parser.GetParams();
            // An empty result is reported as Information and gives null instead of an empty list.
            if (csettingsList.Count == 0)
            {
                ErrorDescription ed = new ErrorDescription(ErrorDescription.ErrorType.Information, LocalizationStringsResources.FileImageStrings.SettingsBlockIsEmpty);
                errorsList.Add(ed);
                return null;
            }
            // Only the first row turns into columns. The flag is set right after, so every later
            // row is treated as data.
            bool isInitColumn = false;
            for (int i = 0; i < csettingsList.Count; i++)
            {
                if (!isInitColumn)
                {
                    List<Object> st = csettingsList[i];
                    // Column 0 is plain text. The other four hold image.VValue objects.
                    tParameters.Columns.Add(st[0].ToString(), typeof(String));
                    tParameters.Columns.Add(st[1].ToString(), typeof(image.VValue));
                    tParameters.Columns.Add(st[2].ToString(), typeof(image.VValue));
                    tParameters.Columns.Add(st[3].ToString(), typeof(image.VValue));
                    tParameters.Columns.Add(st[4].ToString(), typeof(image.VValue));
                    isInitColumn = true;
                }
                else
                {
                    List<Object> st = csettingsList[i];
                    Object[] itemArray = new Object[tParameters.Columns.Count];
                    // The index is parsed strictly and padded to five digits, so "7" becomes
                    // "00007". Non-numeric text makes Int32.Parse throw.
                    itemArray[0] = String.Format("{0:d5}", Int32.Parse(st[0].ToString()));
                    // The second entry must be an opVValueS. Its Range is reused below for the
                    // range column.
                    itemArray[1] = new image.VValue((ConsoleApp5.opVValueS)st[1]);
                    itemArray[2] = new image.VValue(st[2].ToString(), typeof(String));

                    VValue itemrange = new image.VValue(st[3].ToString(), typeof(String));
                    // With no text of its own, the range cell takes opVValueS.Range. Otherwise the
                    // Range is put in front with a comma: Range "0..100" and text "step 1" give
                    // "0..100, step 1".
                    if (itemrange.Value == null || itemrange.Value.ToString() == String.Empty)
                    {
                        itemrange.Value = ((ConsoleApp5.opVValueS)st[1]).Range;
                    }
                    else
                    {
                        itemrange.Value = itemrange.Value.ToString().Insert(0, ((ConsoleApp5.opVValueS)st[1]).Range + ", ");
                    }

                    itemArray[3] = itemrange;
                    itemArray[4] = new image.VValue(st[4].ToString(), typeof(String));
                    DataRow dataRow = tParameters.NewRow();
                    dataRow.ItemArray = itemArray;
                    tParameters.Rows.Add(dataRow);
                }
            }
            settingsTableList.Add(tParameters);       
            return settingsTableList;
        }

        /// <summary>
        /// Формирует массив таблиц состоящих из параметров.
        /// В MRD2 числа необходимые для формирования индекса имели тип INT,DOUBLE,VALSETT.
        /// В MRD3 CHAR32, следовательно, необходимо использовать словарь соответствия индексов.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static List<DataTable> CreateSettingsTreeDataTableListByDateTime(DateTime dateTime)//данные для setting
        {
            // Same row layout as CreateSettingsDataTableList, but one table per settings group at
            // the given moment. Each table is named after its group.
            List<DataTable> settingsTableList = new List<DataTable>();
            List<ConsoleApp5.SettingsTable> csettingsList = ConsoleApp5.Parser.GetSettingsCrossSectionByDateTime(dateTime);

            // A null from the parser is passed on silently. Only an empty list adds an Information
            // entry.
            if (csettingsList == null)
                return null;
            else if (csettingsList.Count == 0)
            {
                ErrorDescription ed = new ErrorDescription(ErrorDescription.ErrorType.Information, LocalizationStringsResources.FileImageStrings.SettingsBlockIsEmpty);
                errorsList.Add(ed);
                return null;
            }

            // Starts at 1, so the group at index 0 never gets a table in this method.
            for (int i = 1; i < csettingsList.Count; i++)
            {
                List<List<Object>> livst = csettingsList[i].Value;
                DataTable tParameters = new DataTable();
                tParameters.TableName = csettingsList[i].Name;
                bool isInitColumn = false;

                for (int j = 0; j < livst.Count; j++)
                {
                    if (!isInitColumn)
                    {
                        List<Object> st = livst[j];
                        tParameters.Columns.Add(st[0].ToString(), typeof(String));
                        tParameters.Columns.Add(st[1].ToString(), typeof(image.VValue));
                        tParameters.Columns.Add(st[2].ToString(), typeof(image.VValue));
                        tParameters.Columns.Add(st[3].ToString(), typeof(image.VValue));
                        tParameters.Columns.Add(st[4].ToString(), typeof(image.VValue));
                        isInitColumn = true;
                    }
                    else
                    {
                        List<Object> lv = livst[j];
                        Object[] itemArray = new Object[tParameters.Columns.Count];
                        itemArray[0] = String.Format("{0:d5}", Int32.Parse(lv[0].ToString()));
                        itemArray[1] = new image.VValue((ConsoleApp5.opVValueS)lv[1]);
                        itemArray[2] = new image.VValue(lv[2].ToString(), typeof(String));

                        // The range cell is built the same way: Range alone, or Range plus ", " in
                        // front of the row's own text.
                        VValue itemrange = new image.VValue(lv[3].ToString(), typeof(String));
                        if (itemrange.Value == null || itemrange.Value.ToString() == String.Empty)
                        {
                            itemrange.Value = ((ConsoleApp5.opVValueS)lv[1]).Range;
                        }
                        else
                        {
                            itemrange.Value = itemrange.Value.ToString().Insert(0, ((ConsoleApp5.opVValueS)lv[1]).Range + ", ");
                        }

                        itemArray[3] = itemrange;
                        itemArray[4] = new image.VValue(lv[4].ToString(), typeof(String));
                        DataRow dataRow = tParameters.NewRow();
                        dataRow.ItemArray = itemArray;
                        tParameters.Rows.Add(dataRow);
                    }
                }
                settingsTableList.Add(tParameters);
            }

            return settingsTableList;
        }
        /// <summary>
        /// Формирует массив таблиц состоящих из параметров.
        /// В MRD2 числа необходимые для формирования индекса имели тип INT,DOUBLE,VALSETT.
        /// В MRD3 CHAR32, следовательно, необходимо использовать словарь соответствия индексов.
        /// </summary>
        /// <param name="isDebugMode"></param>
        /// <returns></returns>
        public static List<DataTable> CreateSettingsTreeDataTableList(bool isDebugMode)//данные для setting
        {
            // Same per-group tables as the date-based method. The first group is also turned into
            // a three-column changes table when it is the settings-changes list.
            List<DataTable> settingsTableList = new List<DataTable>();
            List<ConsoleApp5.SettingsTable> csettingsList = ConsoleApp5.Parser.GetParamsTree();

            if(csettingsList == null)
                return null;
            else if (csettingsList.Count == 0)
            {
                ErrorDescription ed = new ErrorDescription(ErrorDescription.ErrorType.Information, LocalizationStringsResources.FileImageStrings.SettingsBlockIsEmpty);
                errorsList.Add(ed);
                return null;
            }

            // The first group is used only when its name equals the localized settings-changes
            // title. Otherwise it is dropped, because the loop below starts at 1.
            if (csettingsList[0].Name == LocalizationStringsResources.FileImageStrings.SettingsChanges)
            {
                DataTable tParameters = new DataTable(csettingsList[0].Name);

                List<List<Object>> livst = csettingsList[0].Value;
                bool isInitColumn = false;

                for (int i = 0; i < livst.Count; i++)
                {
                    if (!isInitColumn)
                    {
                        List<Object> st = livst[i];
                        tParameters.Columns.Add(st[0].ToString(), typeof(String));
                        // The changes table has a real DateTime column, unlike the VValue columns
                        // of the other groups.
                        tParameters.Columns.Add(st[1].ToString(), typeof(DateTime));
                        tParameters.Columns.Add(st[2].ToString(), typeof(String));

                        isInitColumn = true;
                    }
                    else
                    {
                        List<Object> lv = livst[i];
                        DataRow dataRow = tParameters.NewRow();
                        dataRow[0] = String.Format("{0:d5}", Int32.Parse(lv[0].ToString()));
                        // DateTime.Parse throws on text it cannot parse. The journal methods use
                        // TryParse instead and leave the cell empty.
                        dataRow[1] = DateTime.Parse(lv[1].ToString());
                        dataRow[2] = lv[2].ToString();

                        tParameters.Rows.Add(dataRow);
                    }
                }
                settingsTableList.Add(tParameters);
            }
            // Every group from index 1 gets a five-column table, with the first row giving the
            // column titles.
            for (int i = 1; i < csettingsList.Count; i++)
            {
                List<List<Object>> livst = csettingsList[i].Value;
                DataTable tParameters = new DataTable();
                tParameters.TableName = csettingsList[i].Name;
                bool isInitColumn = false;
               
                for (int j = 0; j < livst.Count; j++)
                {
                    if (!isInitColumn)
                    {
                        List<Object> st = livst[j];
                        tParameters.Columns.Add(st[0].ToString(), typeof(String));
                        tParameters.Columns.Add(st[1].ToString(), typeof(image.VValue));
                        tParameters.Columns.Add(st[2].ToString(), typeof(image.VValue));
                        tParameters.Columns.Add(st[3].ToString(), typeof(image.VValue));
                        tParameters.Columns.Add(st[4].ToString(), typeof(image.VValue));
                        isInitColumn = true;
                    }
                    else
                    {
                        List<Object> lv = livst[j];
                        Object[] itemArray = new Object[tParameters.Columns.Count];
                        itemArray[0] = String.Format("{0:d5}", Int32.Parse(lv[0].ToString()));
                        itemArray[1] = new image.VValue((ConsoleApp5.opVValueS)lv[1]);
                        itemArray[2] = new image.VValue(lv[2].ToString(), typeof(String));

                        VValue itemrange = new image.VValue(lv[3].ToString(), typeof(String));
                        if (itemrange.Value == null || itemrange.Value.ToString() == String.Empty)
                        {
                            itemrange.Value = ((ConsoleApp5.opVValueS)lv[1]).Range;
                        }
                        else
                        {
                            itemrange.Value = itemrange.Value.ToString().Insert(0, ((ConsoleApp5.opVValueS)lv[1]).Range + ", ");
                        }

                        itemArray[3] = itemrange;
                        itemArray[4] = new image.VValue(lv[4].ToString(), typeof(String));
                        DataRow dataRow = tParameters.NewRow();
                        dataRow.ItemArray = itemArray;
                        tParameters.Rows.Add(dataRow);
                    }
                }
                settingsTableList.Add(tParameters);
            }

            return settingsTableList;
        }

        #endregion Конец Чтение блока параметров

        #region Чтение пусковых характеристик

        /// <summary>
        /// Each launch record becomes a DataForLaunches with its own table. The record's first row
        /// gives the column titles and the remaining rows give the values.
        /// </summary>
        public static List<DataForLaunches> CreateFastNotes()
        {
            List<DataForLaunches> dfLList = new List<DataForLaunches>();
            List<ConsoleApp5.opDataForLaunches> fastnotesList = ConsoleApp5.Parser.GetFastNotes();
            // A null list gives null silently. An empty list adds an Information entry and also
            // gives null.
            if (fastnotesList == null)
                return null;
            else if (fastnotesList.Count == 0)
            {
              
                ErrorDescription ed = new ErrorDescription(ErrorDescription.ErrorType.Information, "Блок пусковых характеристик пуст");
                ErrorsList.Add(ed);
                return null;
            }

            for (int n = 0; n < fastnotesList.Count; n++)
            {
                DataTable fnTable = new DataTable();
                // Every launch table gets the same localized name.
                fnTable.TableName = LocalizationStringsResources.FileImageStrings.StartingCharacteristics;
                DataForLaunches dfL = new DataForLaunches();

                // The launch time is converted to text and parsed back, so its text form must be
                // one the current culture can parse.
                dfL.DateTimeLaunches =DateTime.Parse(fastnotesList[n].DateTimeLaunches.ToString());

                dfL.DataTableLaunches = fnTable;
                dfL.Number = fastnotesList[n].Number;
                
                List<ConsoleApp5.opVValueJ> sListSub = fastnotesList[n].DataListLaunches[0];
                // Column 0 is text, column 1 is a DateTime, and every column from index 2 holds
                // VValueJ.
                dfL.DataTableLaunches.Columns.Add(sListSub[0].Value.ToString(), typeof(String));
                dfL.DataTableLaunches.Columns.Add(sListSub[1].Value.ToString(), typeof(DateTime));

                for (int k = 2; k < sListSub.Count; k++)
                {
                    dfL.DataTableLaunches.Columns.Add(sListSub[k].Value.ToString(), typeof(VValueJ));
                }

                // Data rows start at index 1 because index 0 was used for the column titles.
                for (int i = 1; i < fastnotesList[n].DataListLaunches.Count; i++)
                {
                    List<ConsoleApp5.opVValueJ> cListSub = fastnotesList[n].DataListLaunches[i];
                    DataRow dataRow = dfL.DataTableLaunches.NewRow();

                    // The number is stored as it is, without the zero-padding used for the
                    // journal.
                    dataRow[0] = cListSub[0].Value;
                    dataRow[1] = DateTime.Parse(cListSub[1].Value.ToString());

                    for (int k = 2; k < cListSub.Count; k++)
                    {
                        VValueJ vv = new VValueJ();
                        vv.Value = cListSub[k].Value;
                        vv.IDR_Record = cListSub[k].IDR;
                        vv.FirstSpan = cListSub[k].FirstSpan;
                        vv.LastSpan = cListSub[k].LastSpan;
                        vv.IsValueGraph = cListSub[k].IsValueGraph;
                        // The color is packed the same way as in the journal: "#RRGGBB" or a name
                        // becomes an ARGB int.
                        vv.ColorArgb = ColorTranslator.FromHtml(cListSub[k].ColorArgb).ToArgb();
                        vv.TypeValue = typeof(String);
                        dataRow[k] = vv;
                    }
                    dfL.DataTableLaunches.Rows.Add(dataRow);
                }
                dfLList.Add(dfL);
            }
            // Forces a collection once all launch tables are built.
            GC.Collect();
            return dfLList;
        }

        #endregion Конец Чтение пусковых характеристик

        #region Чтение примечаний графиков

        /// <summary>
        /// Each graph-note record becomes a DataForGraphNotes. Its table is named after the note,
        /// and the first row gives the column titles.
        /// </summary>
        public static List<DataForGraphNotes> CreateGraphNotes()
        {
            List<DataForGraphNotes> dfLList = new List<DataForGraphNotes>();
            List<ConsoleApp5.opDataForGraphNotes> graphnotesList = ConsoleApp5.Parser.GetGraphNotes();
            if (graphnotesList == null)
                return null;
            else if (graphnotesList.Count == 0)
            {
                ErrorDescription ed = new ErrorDescription(ErrorDescription.ErrorType.Information, "Блок пусковых характеристик пуст");
                ErrorsList.Add(ed);
                return null;
            }

            for (int n = 0; n < graphnotesList.Count; n++)
            {
                DataTable fnTable = new DataTable();
                fnTable.TableName = graphnotesList[n].GraphNotesName;
                DataForGraphNotes dfL = new DataForGraphNotes();

                dfL.DateTimeGraphNotes = DateTime.Parse(graphnotesList[n].DateTimeGraphNotes.ToString());

                dfL.DataTableGraphNotes = fnTable;
                dfL.Number = graphnotesList[n].Number;
                dfL.GraphNotesName = graphnotesList[n].GraphNotesName;

                List<ConsoleApp5.opVValueJ> sListSub = graphnotesList[n].DataListGraphNotes[0];
                // Column 0 is text and every other column holds VValueJ. There is no date column
                // here.
                dfL.DataTableGraphNotes.Columns.Add(sListSub[0].Value.ToString(), typeof(String));

                for (int k = 1; k < sListSub.Count; k++)
                {
                    dfL.DataTableGraphNotes.Columns.Add(sListSub[k].Value.ToString(), typeof(VValueJ));
                }

                for (int i = 1; i < graphnotesList[n].DataListGraphNotes.Count; i++)
                {
                    List<ConsoleApp5.opVValueJ> cListSub = graphnotesList[n].DataListGraphNotes[i];
                    DataRow dataRow = dfL.DataTableGraphNotes.NewRow();

                    // A VValueJ is built for every cell, including cell 0, whose color is
                    // therefore converted as well. Cell 0 is then stored only as its value padded
                    // to five digits, so "12" becomes "00012".
                    for (int k = 0; k < cListSub.Count; k++)
                    {
                        VValueJ vv = new VValueJ();
                        vv.Value = cListSub[k].Value;
                        vv.IDR_Record = cListSub[k].IDR;
                        vv.FirstSpan = cListSub[k].FirstSpan;
                        vv.LastSpan = cListSub[k].LastSpan;
                        vv.IsValueGraph = cListSub[k].IsValueGraph;
                        vv.ColorArgb = ColorTranslator.FromHtml(cListSub[k].ColorArgb).ToArgb();
                        vv.TypeValue = typeof(String);
                        if (k == 0) {
                            dataRow[0] = String.Format("{0:d5}", Convert.ToInt32(vv.Value));
                        }
                        else
                         dataRow[k] = vv;
                    }
                    dfL.DataTableGraphNotes.Rows.Add(dataRow);
                }
                dfLList.Add(dfL);
            }
            return dfLList;
        }

        #endregion Конец Чтение примечаний графиков

        public static void ExportHistoryToOIS(
                    String saveFileName,
                    Double startDateTime,
                    Double endDateTime,
                    String reportFileName
            )
        {
            // Passes the call and its arguments on unchanged.
            OrOldParserWrapper.ExportHistoryToOIS(saveFileName, startDateTime, endDateTime, reportFileName);
        }

        public static UInt32 GetIdleTime()
        {
            return ConsoleApp5.Parser.GetIdleTime();
        }

        public static UInt32 GetWorkTime()
        {
            return ConsoleApp5.Parser.GetWorkTime();
        }

        /// <summary>
        /// Получает причины остановов
        /// </summary>
        /// <returns></returns>
        public static List<string[]> GetStopReasons()
        {
            // A null from the parser is passed on. An empty list is reported and also turned into
            // null, so callers get either null or a non-empty list.
            List<string[]> data = ConsoleApp5.Parser.GetStopReasons();
            if (data == null)
                return null;
            else if (data.Count == 0)
            {
                ErrorDescription ed = new ErrorDescription(ErrorDescription.ErrorType.Information, "Инфорация о причинах остановов не доступна.");
                ErrorsList.Add(ed);
                return null;
            }            

            return data;
        }
        #region Вспомогательные функции
        /// <summary>
        /// Resets the archive info, the error list and the file name (to an empty string, not
        /// null). journal_2D_VVALUE_List and _tabCount keep their values.
        /// </summary>
        public static void ClearMemory()
        {
            IxnomexEHFImage.arhiveInfo = null;
            IxnomexEHFImage.errorsList.Clear();
            IxnomexEHFImage.fileName = String.Empty;
        }       

        /// <summary>
        /// Получает список структур значений по цепочке указателей
        /// </summary>
        /// <param name="p">начальный указатель</param>
        /// <returns></returns>
        private static List<VVALUE_ORION> GetVValueList(IntPtr p)
        {
            // Returns null for a zero start pointer. Otherwise it copies every node until
            // pNextItem is zero, so the list has at least one entry. Spans are left unchanged
            // here, unlike in ReadDataRange.
            List<VVALUE_ORION> vValuesList = null;
            if (p != IntPtr.Zero)
            {
                vValuesList = new List<VVALUE_ORION>();
                VVALUE_ORION vValueItem = (VVALUE_ORION)Marshal.PtrToStructure(p, typeof(VVALUE_ORION));
                vValuesList.Add(vValueItem);

                IntPtr nextItemPtr = vValueItem.pNextItem;

                while (nextItemPtr != IntPtr.Zero)
                {
                    VVALUE_ORION vVItemNext = (VVALUE_ORION)Marshal.PtrToStructure(nextItemPtr, typeof(VVALUE_ORION));
                    vValuesList.Add(vVItemNext);
                    nextItemPtr = vVItemNext.pNextItem;
                }
            }
            return vValuesList;
        }

        /// <summary>
        /// Получает структуру значений заданное число раз
        /// </summary>
        /// <param name="p">начальный указатель</param>
        /// <param name="count">число структур для загрузки</param>
        /// <returns></returns>
        private static PtrValPair ReadDataRange(IntPtr p, int count)
        {
            // Reads at most count nodes starting at p. The list and next address are set only when
            // count nodes were reached; a shorter chain leaves the list null, NextItemPtr zero and
            // ColumnCount -1.
            PtrValPair ptrVPair = new PtrValPair(0);
            List<VVALUE_ORION> vValuesList = null;
            int c = 0;
            if (p != IntPtr.Zero)
            {
                vValuesList = new List<VVALUE_ORION>();
                VVALUE_ORION vValueItem = (VVALUE_ORION)Marshal.PtrToStructure(p, typeof(VVALUE_ORION));
                vValuesList.Add(vValueItem);
                c++;
                // A count of 1 or less stops after the first node. NextItemPtr is then its
                // pNextItem and its spans stay raw.
                if (c >= count)
                {
                    ptrVPair.VValuesList = vValuesList;
                    ptrVPair.NextItemPtr = vValueItem.pNextItem;
                    return ptrVPair;
                }
                IntPtr nextItemPtr = vValueItem.pNextItem;

                while (nextItemPtr != IntPtr.Zero)
                {
                    VVALUE_ORION vVItemNext = (VVALUE_ORION)Marshal.PtrToStructure(nextItemPtr, typeof(VVALUE_ORION));
                    // The address advances before the count check, so the NextItemPtr returned
                    // below points to the node after the last one kept.
                    nextItemPtr = vVItemNext.pNextItem;
                    // Nodes after the first with a non-empty span are rewritten: FirstSpan goes up
                    // by 1, then LastSpan becomes LastSpan minus the new FirstSpan plus 1. For
                    // example, 4 and 9 become 5 and 5 (9 - 5 + 1). Equal spans such as 3 and 3
                    // stay unchanged.
                    if (vVItemNext.FirstSpan != vVItemNext.LastSpan)
                    {
                        vVItemNext.FirstSpan++;
                        vVItemNext.LastSpan -= vVItemNext.FirstSpan;
                        vVItemNext.LastSpan++;
                    }
                    vValuesList.Add(vVItemNext);
                    c++;
                    if (c >= count)
                    {
                        ptrVPair.VValuesList = vValuesList;
                        ptrVPair.NextItemPtr = nextItemPtr;
                        break;
                    }
                }
            }
            return ptrVPair;
        }

        /// <summary>
        /// Получает структуру с именами колонок.
        /// </summary>
        /// <param name="p">Указатель на структуру VVALUE_ORION</param>
        /// <returns></returns>
        private static PtrValPair GetColumnNamesList(IntPtr p)//эта функция возвращает имена
        {
            // Collects header names until the first node whose text parses as an Int32. That node
            // is the first data row, so its address becomes NextItemPtr and it is left out of the
            // list.
            PtrValPair ptrVPair = new PtrValPair(0);
            List<VVALUE_ORION> vValuesList = new List<VVALUE_ORION>();
            int col;
            int fakeColumnCount = 0;
            if (p != IntPtr.Zero)
            {
                // The first node is always kept as a name without being tested, so a header always
                // has at least one name.
                VVALUE_ORION vValueItem = (VVALUE_ORION)Marshal.PtrToStructure(p, typeof(VVALUE_ORION));
                vValuesList.Add(vValueItem);
                String checkValue = vValueItem.Value;
                fakeColumnCount++;
                IntPtr nextItemPtr = vValueItem.pNextItem;

                while (nextItemPtr != IntPtr.Zero)
                {
                    // The current node's address is saved because nextItemPtr moves on before the
                    // test. Without it, the returned pointer would skip the first row's number.
                    IntPtr nItemPtr = nextItemPtr;
                    VVALUE_ORION vVItemNext = (VVALUE_ORION)Marshal.PtrToStructure(nextItemPtr, typeof(VVALUE_ORION));
                    checkValue = vVItemNext.Value;
                    nextItemPtr = vVItemNext.pNextItem;

                    vValuesList.Add(vVItemNext);

                    // Example: the names "№", "Date", "Event" followed by "1" stop at "1", with
                    // ColumnCount 3, the three names in the list, and NextItemPtr at "1". A null
                    // Value fails TryParse and is counted as a name.
                    if (Int32.TryParse(checkValue, out col))
                    {
                        ptrVPair.NextItemPtr = nItemPtr;
                        ptrVPair.ColumnCount = fakeColumnCount;
                        vValuesList.RemoveAt(vValuesList.Count - 1);
                        ptrVPair.VValuesList = vValuesList;
                        break;
                    }
                    else
                    {
                        fakeColumnCount++;
                    }
                }
            }
            // If no numeric node was found, ColumnCount stays -1 and VValuesList stays null,
            // because both are set only when the scan breaks.
            return ptrVPair;
        }
        /// <summary>
        /// распределяет колонки. В EHF первое значение -- индекс. Возможны фейковые колонки
        /// </summary>
        /// <param name="vValuesList">Массив структур полученных из функции GetVValueList</param>
        /// <returns></returns>
        private static int GetColumnCount(List<VVALUE_ORION> vValuesList)
        {
            // Counts the leading non-integer values and stops at the first integer. For example,
            // "№", "Date", "5" gives 2. A list with no integer gives its full Count, and an empty
            // list gives 0.
            int col;
            int colCount = 0;
            for (int i = 0; i < vValuesList.Count; i++)
            {
                String checkColumnIndex = vValuesList[i].Value;
                if (!Int32.TryParse(checkColumnIndex, out col))
                {
                    colCount++;
                }
                else
                {
                    break;
                }
            }
            return colCount;
        }

        /// <summary>
        /// Same count as GetColumnCount, over an ArrayList. Every element must be a boxed
        /// VVALUE_ORION, or the cast throws.
        /// </summary>
        private static int GetColumnCountArrayList(ArrayList vValuesList)
        {
            int col;
            int colCount = 0;
            for (int i = 0; i < vValuesList.Count; i++)
            {
                String checkColumnIndex = ((VVALUE_ORION)vValuesList[i]).Value;
                if (!Int32.TryParse(checkColumnIndex, out col))
                {
                    colCount++;
                }
                else
                {
                    break;
                }
            }
            return colCount;
        }

        /// <summary>
        /// Appends every error as Error and then every warning as Warning, each in its original
        /// order. A null or empty list adds nothing.
        /// </summary>
        private static void LoadErrorsWarningsLists(List<string> errors, List<string> warnings)
        {
            if (errors != null && errors.Count != 0)
            {
                for (int i = 0; i < errors.Count; i++)
                {
                    ErrorDescription ed = new ErrorDescription(ErrorDescription.ErrorType.Error, errors[i]);
                    errorsList.Add(ed);
                }
            }

            if (warnings != null && warnings.Count != 0)
            {
                for (int i = 0; i < warnings.Count; i++)
                {
                    ErrorDescription ed = new ErrorDescription(ErrorDescription.ErrorType.Warning, warnings[i]);
                    errorsList.Add(ed);
                }
            }

        }

        /// <summary>
        /// Int32 and String settings share the integer path, float uses the float path, and any
        /// other type returns an empty string.
        /// </summary>
        public static String GetSettingByDescriptor(string descriptor, string value, Type settType, bool isSetSetting)
        {
            String settingResult = String.Empty;
            if (settType == typeof(Int32) || settType == typeof(String))
            {
                // The code from ValSettCodeGet is read as one 4-byte Int32 from the returned
                // pointer. It is then passed by reference to the descriptor lookup, whose result
                // pointer is read as an ANSI string.
                IntPtr res = OrOldParserWrapper.ValSettCodeGet(descriptor, value);
                Int32[] num = new Int32[1];
                Marshal.Copy(res, num, 0, 1);

                IntPtr result = OrOldParserWrapper.GetSettByDscrInt(descriptor, ref num[0], isSetSetting);
                settingResult = Marshal.PtrToStringAnsi(result);
            }
            else if (settType == typeof(float))
            {
                // Same two steps as the integer path, but the first 4 bytes are read as a float
                // and the float lookup is used.
                IntPtr res = OrOldParserWrapper.ValSettCodeGet(descriptor, value);
                float[] num = new float[1];
                Marshal.Copy(res, num, 0, 1);

                IntPtr result = OrOldParserWrapper.GetSettByDscrFloat(descriptor, ref num[0], isSetSetting);
                settingResult = Marshal.PtrToStringAnsi(result);
            }

            return settingResult;
        }

        #endregion Конец вспомогательные функции
    }
}
