/*
 * Exports an archive file to CSV from the command line by turning its parsed data into a list of
 * grid controls and passing that list to CsvExporter. OpenExportToCsv picks a parsing path from
 * the source file extension, and ExportToCsv sets the output path, collects the grids, applies the
 * date filter to the journal grid and starts the export. One path reads the image header, finds
 * XML configurations whose ISA matches it and parses journal, settings and counter blocks. The
 * other uses IxnomexEHFImage to build journal, settings and parameter tables. The grid Tag values
 * and the rewritten table names carry the section names.
 */
using image;
using brasavel.IxnomexEHFParserWrapper;
using Parser;
using Settings;
using Syncfusion.Windows.Forms.Grid.Grouping;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static brasavel.LocalizationStringsResources.ConsoleWinFormsStrings;

namespace brasavel.ConsoleWinForms
{
    public class CmdCsvExport
    {
        /// <summary>
        /// Filled by LoadConfigsIxnomexARH each time configurations are searched; its first folder
        /// is always replaced with _configFolderPath.
        /// </summary>
        Setting _config;              //Настройки. Тут хранится список директорий с конфигурациями.
        /// <summary>
        /// Folder from the command line, written into FoldersXML[0] so it is searched even without
        /// application.cfg.
        /// </summary>
        private string _configFolderPath;
        private CmdArgsParser _cmdArgsParser;
        /// <summary>
        /// Recreated on every header parse; it receives the header and the chosen configuration.
        /// </summary>
        ProjectBlock _projectBlock;
        private ImageTools imageTools = new ImageTools();
        private ExporterToCSV.CsvExporter _csvExporter = new ExporterToCSV.CsvExporter();
        /// <summary>
        /// One parser instance reused for the journal, settings and counters passes over the same
        /// block list.
        /// </summary>
        StandartImage standartImage = new StandartImage();
        public CmdCsvExport(CmdArgsParser cmdArgsParser, string configFolderPath)
        {
            _configFolderPath = configFolderPath;
            _cmdArgsParser = cmdArgsParser;
        }

        /// <summary>
        /// The two checks are independent; an extension found in neither list writes no file and
        /// leaves the exit code unchanged.
        /// </summary>
        public void OpenExportToCsv()
        {
            string fileExtension = Path.GetExtension(_cmdArgsParser.SrcPath);
            if (HelperClasses.ArhiveExtensions.IxnomexArhiveFileExtensions.Contains(fileExtension))
            {
                ExportToCsv(0);
            }
            if (HelperClasses.ArhiveExtensions.OrionArhiveFileExtensions.Contains(fileExtension))
            {                
                ExportToCsv(1);
            }
        }

        private void ExportToCsv(int arhiveType)
        {
            if (_cmdArgsParser.OutPath == "")
                _csvExporter.SaveFilePath = Path.Combine(_cmdArgsParser.OutDirectory != "" ? _cmdArgsParser.OutDirectory : Path.GetDirectoryName(_cmdArgsParser.SrcPath), Path.GetFileNameWithoutExtension(_cmdArgsParser.SrcPath) + ".csv");
            else
                _csvExporter.SaveFilePath = _cmdArgsParser.OutPath;

            if (arhiveType == 0)
                _csvExporter.DataList = GetGroupingGridsListIxnomexARH();
            if (arhiveType == 1)
                _csvExporter.DataList = GetGroupingGridsListOrionARH();
            // Only the header-parsing path returns null, when the header can't be read or no
            // configuration matches; nothing is exported then.
            if (_csvExporter.DataList == null) { Environment.ExitCode = 1; return; }
            foreach (object item in _csvExporter.DataList)
            {
                // Only the grid tagged Journal, set in AddJournalGridToListIxnomexOrionARH,
                // receives the date filter.
                if (item is GridGroupingControl grid && Equals(grid.Tag, LocalizationStringsResources.ConsoleWinFormsStrings.Journal))
                    FilterJournalByDates(grid, _cmdArgsParser);
            }
            // Runs last, after every grid is in DataList and the journal filter is attached.
            _csvExporter.ExportToCSV_CMD();
        }

        /// <summary>
        /// Оставляет в журнале записи между датами -dt и -enddt (любая из них может быть не задана);
        /// так же и при экспорте в Excel (CmdExcelExport).
        /// </summary>
        internal static void FilterJournalByDates(GridGroupingControl journalGrid, CmdArgsParser cmdArgsParser)
        {
            // With neither bound given the journal is exported whole.
            if (cmdArgsParser.StartDateTime == "" && cmdArgsParser.EndDateTime == "")
                return;
            var filter = new Syncfusion.Grouping.RecordFilterDescriptor();
            // Filters on the journal's second column, the date-time column that
            // FillLaunchesGridToListIxnomexOrionARH also sorts and searches by.
            filter.Name = journalGrid.TableDescriptor.Columns[1].Name;
            // And joins the two conditions, so with both dates given only records inside the
            // inclusive range remain.
            filter.LogicalOperator = Syncfusion.Grouping.FilterLogicalOperator.And;
            // ParseExact throws FormatException when the argument doesn't match DateTimeFormat; it
            // isn't caught here.
            if (cmdArgsParser.StartDateTime != "")
                filter.Conditions.Add(Syncfusion.Grouping.FilterCompareOperator.GreaterThanOrEqualTo, DateTime.ParseExact(cmdArgsParser.StartDateTime, DateTimeFormat, null));
            if (cmdArgsParser.EndDateTime != "")
                filter.Conditions.Add(Syncfusion.Grouping.FilterCompareOperator.LessThanOrEqualTo, DateTime.ParseExact(cmdArgsParser.EndDateTime, DateTimeFormat, null));
            // The filter is attached to the grid's table descriptor; the DataTable rows themselves
            // are not removed.
            journalGrid.TableDescriptor.RecordFilters.Add(filter);
        }

        private ArrayList GetGroupingGridsListOrionARH()
        {
            ArrayList arrayListAV = new ArrayList();
            Console.WriteLine("\n" + LocalizationStringsResources.ConsoleWinFormsStrings.ParsingJournal);

            IxnomexEHFImage image = new IxnomexEHFImage();
            // ParseImageFile has to run first: it yields the ARHIVE_INFO that must be stored in
            // ArhiveInfo before any Create call reads it.
            image.ParseImageFile(_cmdArgsParser.SrcPath, false, out ARHIVE_INFO arhive_Info);
            image.ArhiveInfo = arhive_Info;

            // Each section is added only if its table exists, giving the list order journal,
            // settings, parameters.
            var journalDataSetAV = image.CreateJournalDataSet(false);
            if (journalDataSetAV != null)
            {
                AddJournalGridToListIxnomexOrionARH(journalDataSetAV, arrayListAV);
            }

            var settingsTreeTableListAV = image.CreateSettingsTreeDataTableList(false);
            if (settingsTreeTableListAV != null)
            {
                AddSettingsGridToListOrionARH(settingsTreeTableListAV, journalDataSetAV, arrayListAV);
            }

            var parametersTableListAV = image.CreateSettingsDataTableList(false);
            if (parametersTableListAV != null)
            {
                AddParametersGridToListOrionARH(parametersTableListAV, arrayListAV);
            }

            Console.WriteLine(LocalizationStringsResources.ConsoleWinFormsStrings.ParsingCompleted);
            return arrayListAV;
        }

        private ArrayList GetGroupingGridsListIxnomexARH()
        {
            ArrayList arrayListAV = new ArrayList();

            Console.WriteLine("\n" + LocalizationStringsResources.ConsoleWinFormsStrings.ParsingJournal);
            Console.WriteLine(LocalizationStringsResources.ConsoleWinFormsStrings.ReadingHeader);

            // The using block closes the stream on the early returns too.
            using (FileStream imageStream = File.OpenRead(_cmdArgsParser.SrcPath))
            {
            ImageHead imageHead = null;

            _projectBlock = new ProjectBlock();
            try
            {
                // A header read failure ends the export: the error is printed and null makes
                // ExportToCsv set exit code 1.
                imageHead = new ImageHead(imageStream);
            }
            catch (ImageExeption imageExeption)
            {
                Console.WriteLine(LocalizationStringsResources.ConsoleWinFormsStrings.CriticalError_ReadingHeaderError + imageExeption.Message);
                return null;
            }
            _projectBlock.ImHead = imageHead;

            Console.WriteLine(LocalizationStringsResources.ConsoleWinFormsStrings.SearchingConfigurationFile);
            Beus curBeus = null;
            // Several matches are listed with their indexes, but the first is taken without
            // asking.
            List<Beus> availableBeuses = FindConfigFilesIxnomexARH(imageHead);
            if (availableBeuses.Count > 1)
            {
                for (int i = 0; i < availableBeuses.Count; i++)
                {
                    Console.WriteLine(i + ": " + availableBeuses[i].FileName);
                }
                curBeus = availableBeuses[0];
            }
            else if (availableBeuses.Count == 0)
            {
                Console.WriteLine(LocalizationStringsResources.ConsoleWinFormsStrings.ConfigurationFileNotFound);
                return null;
            }
            else
                curBeus = availableBeuses[0];
            _projectBlock.Beus = curBeus;

            List<string> originalImage = imageTools.ReadBloks(imageStream);
            // The first entry returned by ReadBloks is dropped before any parse call gets the
            // list.
            originalImage.RemoveAt(0);

            // One error list is passed by ref to all three parse calls, so it gathers the messages
            // printed at the end.
            ErrorList _errors = new ErrorList();
            DataSet journalDataSetAV = standartImage.ParseImageFile(StandartImage.BlockTypes.Mixed, ref _errors, curBeus, originalImage);
            if (journalDataSetAV != null)
            {
                AddJournalGridToListIxnomexOrionARH(journalDataSetAV, arrayListAV);
            }

            // Settings come after the journal because AddSettingsGridToListIxnomexARH also takes
            // the settings-change table from the journal DataSet.
            DataSet settingsDataSetAV = standartImage.ParseImageFile(StandartImage.BlockTypes.Settings, ref _errors, curBeus, originalImage);
            if (settingsDataSetAV != null)
            {
                AddSettingsGridToListIxnomexARH(settingsDataSetAV, journalDataSetAV, arrayListAV);
            }

            // List order here is journal, settings changes, settings tables, starts/stops, then
            // counters.
            if (journalDataSetAV != null)
            {
                AddStartsStopsGridToListIxnomexARH(journalDataSetAV, arrayListAV);
            }

            DataSet electricCountersDataSetAV = standartImage.ParseImageFile(StandartImage.BlockTypes.Counters, ref _errors, curBeus, originalImage);
            if (electricCountersDataSetAV != null)
            {
                AddCountersGridToListIxnomexARH(electricCountersDataSetAV, arrayListAV);
            }

            Console.WriteLine(LocalizationStringsResources.ConsoleWinFormsStrings.ErrorsAndWarningsInformation);
            for (int i = 0; i < _errors.Errors.Count; i++)
            {
                ErrorDescription curErr = _errors.Errors[i];
                Console.WriteLine(curErr.TError.ToString() + ": " + curErr.Error);
            }
            Console.WriteLine(LocalizationStringsResources.ConsoleWinFormsStrings.ParsingCompleted);
            return arrayListAV;
            }
        }
       
        private void AddJournalGridToListIxnomexOrionARH(DataSet ds, ArrayList ggcList)
        {
            // Only the first table is used; its TableName is renamed to the localized Journal
            // string, which is also the Tag that ExportToCsv checks.
            DataTable journalTableAV = ds.Tables[0];
            DataView dataView = new DataView(journalTableAV);
            GridGroupingControl ggc = new GridGroupingControl();
            ggc.DataSource = dataView;
            ggc.Tag = journalTableAV.TableName = LocalizationStringsResources.ConsoleWinFormsStrings.Journal;
            // Displays the date-time column as text.
            ggc.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
            ggcList.Add(ggc);
        }

        public void AddSettingsGridToListIxnomexARH(DataSet settingsDataSetAV, DataSet journalDataSetAV, ArrayList ggcList)
        {
            // The settings-change grid is added only when the journal DataSet has exactly three
            // tables; the third is that journal.
            if (journalDataSetAV != null && journalDataSetAV.Tables.Count == 3)
            {
                DataTable settingsChangeJournalAV = journalDataSetAV.Tables[2];
                DataView dataView = new DataView(settingsChangeJournalAV);
                GridGroupingControl ggcAV = new GridGroupingControl();
                ggcAV.DataSource = dataView;
                // The Tag keeps the original table name, and only TableName gets the localized
                // prefix and a line break.
                ggcAV.Tag = settingsChangeJournalAV.TableName;
                settingsChangeJournalAV.TableName = LocalizationStringsResources.ConsoleWinFormsStrings.SettingsChanges + "\n" + settingsChangeJournalAV.TableName;
                ggcList.Add(ggcAV);
            }
            foreach (DataTable table in settingsDataSetAV.Tables)
            {
                GridGroupingControl ggc = new GridGroupingControl();
                // With localized string S and a table named Protection, the Tag becomes
                // "S-Protection" and TableName "S\nProtection".
                ggc.Tag = LocalizationStringsResources.ConsoleWinFormsStrings.Settings + "-" + table.TableName;
                table.TableName = LocalizationStringsResources.ConsoleWinFormsStrings.Settings + "\n" + table.TableName;
                DataView dataView = new DataView(table);
                ggc.DataSource = dataView;
                ggcList.Add(ggc);
            }
        }

        public void AddSettingsGridToListOrionARH(List<DataTable> settingsTableListAV, DataSet journalDataSetAV, ArrayList ggcList)
        {
            foreach (DataTable table in settingsTableListAV)
            {
                GridGroupingControl ggc = new GridGroupingControl();
                ggc.Tag = LocalizationStringsResources.ConsoleWinFormsStrings.Settings + "-" + table.TableName;
                table.TableName = LocalizationStringsResources.ConsoleWinFormsStrings.Settings + "\n" + table.TableName;
                DataView dataView = new DataView(table);
                ggc.DataSource = dataView;
                ggcList.Add(ggc);
            }
        }

        private void AddParametersGridToListOrionARH(List<DataTable> parametersTableListAV, ArrayList ggcList)
        {
            // Only the first table is shown; an empty list throws ArgumentOutOfRangeException.
            DataTable parametersTableAV = parametersTableListAV[0];
            DataView dataView = new DataView(parametersTableAV);
            GridGroupingControl ggc = new GridGroupingControl();
            ggc.DataSource = dataView;
            ggc.Tag = parametersTableAV.TableName;
            ggc.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
            ggcList.Add(ggc);
        }

        private void FillLaunchesGridToListIxnomexOrionARH(List<DataForLaunches> launchesList, DataSet journalDataSet)
        {
            // Launches are filled only if there is at least one and a journal exists; otherwise
            // the list is left as it was.
            if (launchesList != null && launchesList.Count != 0 && journalDataSet != null)
            {
                DataTable journalTable = journalDataSet.Tables[0];
                DataView dataView = new DataView(journalTable);
                for (int i = 0; i < launchesList.Count; i++)
                {
                    DateTime dateTime = launchesList[i].DateTimeLaunches;
                    string columnDateTime = journalTable.Columns[1].ColumnName;
                    // Setting Sort on the date-time column lets Find do a key lookup on that
                    // column.
                    dataView.Sort = columnDateTime;
                    // Find returns -1 when no journal row has exactly this time, and that launch
                    // keeps its values.
                    int findResult = dataView.Find(dateTime);
                    if (findResult >= 0)
                    {
                        DataRow row = dataView[findResult].Row;
                        // Column 0 of the matching row gives the launch number and column 5 its
                        // name.
                        launchesList[i].Number = Convert.ToInt32(row[0]);
                        launchesList[i].LaunchesName = row[5].ToString();
                    }
                }
            }
        }

        private void AddStartsStopsGridToListIxnomexARH(DataSet journalDataSet, ArrayList ggcList)
        {
            // The second journal table holds the starts and stops.
            DataTable startsStopsTable = journalDataSet.Tables[1];
            TabPageEx tab = new TabPageEx(0);
            GridGroupingControl ggc = tab.GroupingGrid;
            DataView dataView = new DataView(startsStopsTable);
            ggc.DataSource = dataView;
            ggc.Tag = startsStopsTable.TableName;
            // Called after DataSource is set, so the grid setup applies to the bound table.
            tab.InitGroupingGridForStartsStops();
            ggcList.Add(ggc);
        }

        private void AddCountersGridToListIxnomexARH(DataSet electricCountersDataSetAV, ArrayList ggcList)
        {
            // With no counter tables, or no daily rows, no counter grid is added.
            if (electricCountersDataSetAV.Tables.Count == 0) return;

            if (electricCountersDataSetAV.Tables[0].Rows.Count != 0)
            {
                DataView dataViewDayCounters = new DataView(CreateDataTableForDayCounter_IxnomexARH(electricCountersDataSetAV));
                DataView dataViewSumCounters = new DataView(CreateDataTableForSumCounter_IxnomexARH(electricCountersDataSetAV));
                DataView dataViewDiffCounters = new DataView(CreateDataTableForDiffCounter_IxnomexARH(electricCountersDataSetAV));

                // Adds three entries in order: daily readings, daily increments, and the total as
                // a plain grid.
                CounterControl tab1 = new CounterControl();
                tab1.GroupingGridDayCounters.DataSource = dataViewDayCounters;
                tab1.GroupingGridDayCounters.Tag = LocalizationStringsResources.ConsoleWinFormsStrings.ElectricityMeter_Daily;
                tab1.InitGroupingGridForElectricCounters();
                ggcList.Add(tab1);

                CounterControl tab = new CounterControl();
                tab.GroupingGridDayCounters.DataSource = dataViewDiffCounters;
                tab.GroupingGridDayCounters.Tag = LocalizationStringsResources.ConsoleWinFormsStrings.ElectricityMeter_DailyWithoutAccumulation;
                tab.InitGroupingGridForElectricCounters();
                ggcList.Add(tab);

                TabPageEx tab2 = new TabPageEx();
                GridGroupingControl sumCounterGGC = new GridGroupingControl();
                sumCounterGGC.DataSource = dataViewSumCounters;
                sumCounterGGC.Tag = LocalizationStringsResources.ConsoleWinFormsStrings.ElectricityMeter_Total;
                ggcList.Add(sumCounterGGC);
            }
        }

        private DataTable CreateDataTableForDayCounter_IxnomexARH(DataSet ds)
        {
            if (ds.Tables.Count == 0) return new DataTable();
            // Copy keeps removing TYPE from changing the parsed DataSet.
            DataTable simpleCopyCounterTableAV = ds.Tables[0].Copy();
            // A table without rows becomes an empty DataTable rather than a copy without TYPE.
            if (simpleCopyCounterTableAV.Rows.Count == 0) return new DataTable();
            simpleCopyCounterTableAV.Columns.Remove("TYPE");
            return simpleCopyCounterTableAV;
        }

        private DataTable CreateDataTableForSumCounter_IxnomexARH(DataSet ds)
        {
            if (ds.Tables.Count == 0) return new DataTable();
            DataTable resultTableAV = ds.Tables[1].Copy();
            if (resultTableAV.Rows.Count == 0) return new DataTable();
            // Removes the first row Count-1 times, leaving only the last row: with 5 rows j runs 1
            // to 4, four rows go and the fifth stays as the total.
            for (int i = resultTableAV.Rows.Count, j = 1; j < i; j++)
            {
                resultTableAV.Rows.RemoveAt(0);
            }
            resultTableAV.Columns.Remove("TYPE");
            // The name gets the electricity-meter prefix and a line break, like the settings
            // tables.
            resultTableAV.TableName = LocalizationStringsResources.ConsoleWinFormsStrings.ElectricityMeter + "\n" + LocalizationStringsResources.ConsoleWinFormsStrings.ElectricityMeter_Total;
            return resultTableAV;
        }

        private DataTable CreateDataTableForDiffCounter_IxnomexARH(DataSet ds)
        {
            if (ds.Tables.Count == 0) return new DataTable();
            DataTable tableForDiffCounter = ds.Tables[0].Copy();
            if (tableForDiffCounter.Rows.Count == 0) return new DataTable();
            tableForDiffCounter.Columns.Remove("TYPE");
            // Clone copies the columns without rows, so the differences go into a table with the
            // same schema.
            DataTable diffCounterTableAV = tableForDiffCounter.Clone();
            for (int i = 0; i < tableForDiffCounter.Rows.Count; i++)
            {
                DataRow newDataRow = diffCounterTableAV.NewRow();
                // The first row is copied unchanged and gives the starting reading.
                if (i == 0)
                {
                    newDataRow[0] = tableForDiffCounter.Rows[i][0];
                    newDataRow[1] = tableForDiffCounter.Rows[i][1];
                    newDataRow[2] = tableForDiffCounter.Rows[i][2];
                    newDataRow[3] = tableForDiffCounter.Rows[i][3];
                    newDataRow[4] = tableForDiffCounter.Rows[i][4];
                    newDataRow[5] = tableForDiffCounter.Rows[i][5];
                }
                else
                {
                    newDataRow[0] = tableForDiffCounter.Rows[i][0];
                    newDataRow[1] = tableForDiffCounter.Rows[i][1];
                    // Each later row keeps columns 0 and 1 and stores the change in columns 2 to 5
                    // since the row before, rounded to three decimals: readings 10.5 then 12.75
                    // give 2.25. Those columns must convert to double.
                    newDataRow[2] = Math.Round((Convert.ToDouble(tableForDiffCounter.Rows[i][2]) - Convert.ToDouble(tableForDiffCounter.Rows[i - 1][2])),3);
                    newDataRow[3] = Math.Round((Convert.ToDouble(tableForDiffCounter.Rows[i][3]) - Convert.ToDouble(tableForDiffCounter.Rows[i - 1][3])),3);
                    newDataRow[4] = Math.Round((Convert.ToDouble(tableForDiffCounter.Rows[i][4]) - Convert.ToDouble(tableForDiffCounter.Rows[i - 1][4])),3);
                    newDataRow[5] = Math.Round((Convert.ToDouble(tableForDiffCounter.Rows[i][5]) - Convert.ToDouble(tableForDiffCounter.Rows[i - 1][5])),3);
                }
                diffCounterTableAV.Rows.Add(newDataRow);
            }
            return diffCounterTableAV;
        }
        /// <summary>
        /// Ищет все имеющиеся файлы конфигурации
        /// </summary>
        /// <returns>лист описателей конфигурации</returns>
        private List<Beus> FindConfigFilesIxnomexARH(ImageHead ih)
        {
            // Reloads the settings on every search so FoldersXML[0] always holds the command-line
            // folder.
            LoadConfigsIxnomexARH();


            List<string> tempList = new List<string>();
            foreach (string str in _config.FoldersXML)
            {
                // Folders that don't exist are skipped without an error.
                if (Directory.Exists(str))
                {
                    string[] fileNames = Directory.GetFiles(str, "*.xml");
                    tempList.AddRange(fileNames);
                }
            }

            List<Beus> availableBeuses = new List<Beus>();
            foreach (string path in tempList)
            {
                Beus curBeus = new Beus(path);
                // Only the header is read for every file; the full ParserXML runs only when the
                // header ISA matches the image, and only those configurations are returned.
                curBeus.ReadConfigHeader();
                if (ih.ISA == curBeus.IDD.ISA)
                {
                    curBeus.ParserXML();
                    availableBeuses.Add(curBeus);
                }
            }
            // Order follows the FoldersXML order and then GetFiles order; the caller takes index
            // 0.
            return availableBeuses;
        }

        private void LoadConfigsIxnomexARH()
        {
            //Десериализация
            string configFilePath = Application.StartupPath + @"\application.cfg";
            // application.cfg is looked for next to the executable.
            if (File.Exists(configFilePath))
            {
                System.IO.FileStream fs = new FileStream(configFilePath, FileMode.Open, FileAccess.Read);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                try
                {
                    // A failed deserialization is ignored and _config keeps its earlier value,
                    // null on the first call.
                    _config = (Setting)bf.Deserialize(fs);
                }
                catch
                {
                }
                // Closed after the try so the file is released whether or not deserialization
                // failed.
                fs.Close();
            }
            // Без application.cfg конфигурации ищутся только в заданной папке.
            if (_config == null)
                _config = new Setting();
            // The command-line folder replaces the first saved folder rather than being added
            // before it.
            if (_config.FoldersXML.Count > 0)
                _config.FoldersXML[0] = _configFolderPath;
            else _config.FoldersXML.Add(_configFolderPath);
        }
    }
}
