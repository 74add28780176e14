/*
 * Exports an archive file to CSV from the command line by turning its parsed tables into a list of
 * grid controls and handing that list to a CsvExporter. OpenExportToCsv picks one of two parsing
 * pipelines from the source file extension. ExportToCsv sets the output path, builds the list and
 * then calls ExportToCSV_CMD. One pipeline parses through IxnomexEHFImage. The other reads an
 * image header, matches an XML configuration against it, and parses journal, settings,
 * starts/stops and counter blocks. Each Add… helper wraps a DataTable in a DataView bound to a
 * control and appends it to the shared ArrayList, so the order of the calls sets the order the
 * exporter receives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Parser;
using Settings;
using Syncfusion.Windows.Forms.Grid.Grouping;
using image;
using brasavel;
using brasavel.DataTools;
using brasavel.DataTools.Calclulations;
using brasavel.IxnomexEHFParserWrapper;
using brasavel.ExporterReportXLSIO;
using brasavel.ExporterToCSV;
using brasavel.HelperClasses;
using brasavel.HelperClasses.ArhiveExtensions;
using brasavel.Events;
using brasavel.LocalizationStringsResources;
using brasavel.Grid;
using brasavel.Parser_OrionARH;

namespace brasavel.ConsoleWinForms
{
    public class CmdCsvExport
    {
        /// <summary>
        /// Settings loaded by LoadConfigsIxnomexARH; stays null when application.cfg is absent or
        /// cannot be read.
        /// </summary>
        Setting _config;
        string _configFolderPath;
        CmdArgsParser _cmdArgsParser;
        /// <summary>
        /// Receives SaveFilePath and DataList before ExportToCSV_CMD is called.
        /// </summary>
        CsvExporter _csvExporter = new CsvExporter();
        /// <summary>
        /// Rebuilt on every header-based parse; holds the image header and the configuration chosen
        /// for it.
        /// </summary>
        ProjectBlock _projectBlock;

        public CmdCsvExport(CmdArgsParser cmdArgsParser, string configFolderPath)
        {
            _configFolderPath = configFolderPath;
            _cmdArgsParser = cmdArgsParser;
        }


        /// <summary>
        /// The two extension checks are independent; an extension in neither set produces no export
        /// and leaves the process exit code untouched.
        /// </summary>
        public void OpenExportToCsv()
        {
            string ext = Path.GetExtension(_cmdArgsParser.SrcPath);
            if (ArhiveExtensions.IxnomexArhiveFileExtensions.Contains(ext))
            {
                // Type 0 selects the header-plus-XML-configuration pipeline in ExportToCsv.
                ExportToCsv(0);
            }

            if (ArhiveExtensions.OrionArhiveFileExtensions.Contains(ext))
            {
                // Type 1 selects the IxnomexEHFImage pipeline in ExportToCsv.
                ExportToCsv(1);
            }
        }

        private void ExportToCsv(int arhiveType)
        {
            //дата и время начала извлечения архива в csv
            if (_cmdArgsParser.StartDateTime != "")
            {
            }
            else
            {
            }

            //дата и время конца извлечения архива в csv
            if (_cmdArgsParser.EndDateTime != "")
            {
            }
            else
            {
            }

            //путь сохранения csv-файла
            if (_cmdArgsParser.OutPath == "")
            {
                // With no output path given, the CSV goes next to the source under the same base
                // name, e.g. C:\logs\run.arh gives C:\logs\run.csv.
                _csvExporter.SaveFilePath = Path.Combine(Path.GetDirectoryName(_cmdArgsParser.SrcPath), Path.GetFileNameWithoutExtension(_cmdArgsParser.SrcPath) + ".csv");
            }
            else
            {
                _csvExporter.SaveFilePath = _cmdArgsParser.OutPath;
            }

            //путь сохранения отчета
            if (_cmdArgsParser.ReportPath == "")
            {
            }
            else
            {
            }

            // The list is assigned before the null check, so a failed parse leaves DataList null
            // and stops the export.
            if (arhiveType == 0)
                _csvExporter.DataList = GetGroupingGridsListIxnomexARH();
            if (arhiveType == 1)
                _csvExporter.DataList = GetGroupingGridsListOrionARH();
            // Only the header-based pipeline returns null (unreadable header or no matching
            // configuration); exit code 1 then signals failure to the caller of the process.
            if (_csvExporter.DataList == null)
            {
                Environment.ExitCode = 1;
                return;
            }
            // экспорт в CSV
            _csvExporter.ExportToCSV_CMD();
        }

        /// <summary>
        /// Parses the source through the static IxnomexEHFImage parser, then asks it for the
        /// journal DataSet, settings tables and parameter tables in that order. Each part is added
        /// only when it is non-null. The returned list is never null, even when nothing was parsed,
        /// so ExportToCsv's failure branch never fires for this pipeline.
        /// </summary>
        private ArrayList GetGroupingGridsListOrionARH()
        {
            ArrayList ggcList = new ArrayList();

            Console.WriteLine("\n" + ConsoleWinFormsStrings.ParsingJournal);
            bool res = IxnomexEHFImage.ParseImageFile(_cmdArgsParser.SrcPath, false);
            DataSet journalDataSet = IxnomexEHFImage.CreateJournalDataSet(false);
            if (journalDataSet != null)
            {
                // The journal is added first, so it precedes settings and parameters in the
                // export.
                AddJournalGridToListIxnomexOrionARH(journalDataSet, ggcList);
            }
            List<DataTable> settingsTableList = IxnomexEHFImage.CreateSettingsTreeDataTableList(false);
            if (settingsTableList != null)
            {
                AddSettingsGridToListOrionARH(settingsTableList, journalDataSet, ggcList);
            }
            List<DataTable> parametersTableList = IxnomexEHFImage.CreateSettingsDataTableList(false);
            if (parametersTableList != null)
            {
                AddParametersGridToListOrionARH(parametersTableList, ggcList);
            }
            Console.WriteLine(ConsoleWinFormsStrings.ParsingCompleted);
            return ggcList;
        }

        /// <summary>
        /// Reads the image header, picks a matching XML configuration, reads all blocks and parses
        /// them three times with different block types. All three parses share one errorList, which
        /// is printed at the end. Returns null when the header cannot be read or no configuration
        /// matches. The list order is: journal, settings changes, settings, starts/stops, counters.
        /// </summary>
        private ArrayList GetGroupingGridsListIxnomexARH()
        {
             ArrayList ggcList = new ArrayList();
            
            Console.WriteLine("\n" + ConsoleWinFormsStrings.ParsingJournal);
            Console.WriteLine(ConsoleWinFormsStrings.ReadingHeader);

            FileStream fs = File.OpenRead(_cmdArgsParser.SrcPath);
            ImageHead ih = null;

            _projectBlock = new ProjectBlock();

            try
            {
                // ImageHead reads from the open stream; on an ImageExeption the stream is closed
                // here because the method returns before the later Close.
                ih = new ImageHead(fs);
            }
            catch (ImageExeption exc)
            {
                Console.WriteLine(ConsoleWinFormsStrings.CriticalError_ReadingHeaderError + exc.Message);
                fs.Close();
                return null;
            }

            _projectBlock.ImHead = ih;

            Console.WriteLine(ConsoleWinFormsStrings.SearchingConfigurationFile);

            Beus beus = null;
            List<Beus> beusList = FindConfigFilesIxnomexARH(ih);
            // When several configurations match, every candidate is printed with its index, and
            // the entry at index 1 is used.
            if (beusList.Count > 1)
            {
                for (int k = 0; k < beusList.Count; k++)
                {
                    Console.WriteLine(k.ToString() + ": " + beusList[k].FileName);
                }
                beus = beusList[1];
            }
            else if (beusList.Count == 0)
            {
                Console.WriteLine(ConsoleWinFormsStrings.ConfigurationFileNotFound);
                fs.Close();
                return null;
            }
            else
            {
                beus = beusList[0];
            }

            _projectBlock.Beus = beus;

            // Blocks are read from the same stream after the header, and the stream is closed
            // before any parsing.
            List<string> allBlocks = (List<string>)ImageTools.ReadBloks(fs);
            fs.Close();
            // The first block is dropped before parsing.
            allBlocks.RemoveAt(0);

            ErrorList errorList = new ErrorList();
            // Mixed blocks yield the journal DataSet. Its tables 0, 1 and 2 are used below as
            // journal, starts/stops and settings changes.
            DataSet journalDataSet = StandartImage.ParseImageFile(StandartImage.BlockTypes.Mixed, ref errorList, beus, allBlocks);
            if (journalDataSet != null)
            {
                AddJournalGridToListIxnomexOrionARH(journalDataSet, ggcList);
            }
            DataSet settingsDataSet = StandartImage.ParseImageFile(StandartImage.BlockTypes.Settings, ref errorList, beus,  allBlocks);
            if (settingsDataSet != null)
            {
                AddSettingsGridToListIxnomexARH(settingsDataSet, journalDataSet, ggcList);
            }
            // Runs after the settings step, so the starts/stops grid follows the settings grids in
            // the list.
            if (journalDataSet != null)
            {
                AddStartsStopsGridToListIxnomexARH(journalDataSet, ggcList);
            }
            DataSet countersDataSet = StandartImage.ParseImageFile(StandartImage.BlockTypes.Counters, ref errorList, beus, allBlocks);
            if (countersDataSet != null)
            {
                AddCountersGridToListIxnomexARH(countersDataSet, ggcList);
            }
            Console.WriteLine(ConsoleWinFormsStrings.ErrorsAndWarningsInformation);
            for (int k = 0; k < errorList.Errors.Count; k++)
            {
                ErrorDescription err = errorList.Errors[k];
                Console.WriteLine(err.TError.ToString() + ": " + err.Error);
            }
           
            Console.WriteLine(ConsoleWinFormsStrings.ParsingCompleted);
            return ggcList;
        }

        /// <summary>
        /// Binds the first table of the DataSet. Both the grid Tag and the table name become the
        /// localized Journal caption through one chained assignment.
        /// </summary>
        private void AddJournalGridToListIxnomexOrionARH(DataSet ds, ArrayList ggcList)
        {
            DataTable dt = ds.Tables[0];
            DataView dv = new DataView(dt);
            GridGroupingControl ggc = new GridGroupingControl();
            ggc.DataSource = dv;
            ggc.Tag = dt.TableName = ConsoleWinFormsStrings.Journal;
            // Column 1 is displayed as text, and so is exported as text rather than in its native
            // type.
            ggc.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
            ggcList.Add(ggc);
        }

        /// <summary>
        /// Adds the settings-changes table only when the journal DataSet has exactly three tables,
        /// then one grid per settings table. Each Tag is assigned before the table is renamed, so
        /// the Tag keeps the short name while TableName gets a prefix and a line break. For
        /// example, a table "A" gives Tag "Settings-A" and TableName "Settings\nA".
        /// </summary>
        public void AddSettingsGridToListIxnomexARH(DataSet settingsDataSetAV,
            DataSet journalDataSetAV, ArrayList ggcList)
        {
            if (journalDataSetAV != null && journalDataSetAV.Tables.Count == 3)
            {
                DataTable dt = journalDataSetAV.Tables[2];
                
                GridGroupingControl ggcJournal = new GridGroupingControl();
                DataView dvJournal = new DataView(dt);
                ggcJournal.DataSource = dvJournal;
                ggcJournal.Tag = dt.TableName;
                dt.TableName = ConsoleWinFormsStrings.SettingsChanges + "\n" + dt.TableName;
                
                ggcList.Add(ggcJournal);
            }

            foreach (DataTable dt in settingsDataSetAV.Tables)
            {
                GridGroupingControl ggc = new GridGroupingControl();
                ggc.Tag = ConsoleWinFormsStrings.Settings + "-" + dt.TableName;
                dt.TableName = ConsoleWinFormsStrings.Settings + "\n" + dt.TableName;
                
                DataView dv = new DataView(dt);
                ggc.DataSource = dv;
                ggcList.Add(ggc);
            }
        }

        /// <summary>
        /// Adds one grid per table, using the same Tag and TableName scheme as the header-based
        /// variant. It has no settings-changes grid.
        /// </summary>
        public void AddSettingsGridToListOrionARH(List<DataTable> settingsTableListAV,
            DataSet journalDataSetAV, ArrayList ggcList)
        {
            foreach (DataTable dt in settingsTableListAV)
            {
                GridGroupingControl ggc = new GridGroupingControl();
                ggc.Tag = ConsoleWinFormsStrings.Settings + "-" + dt.TableName;
                dt.TableName = ConsoleWinFormsStrings.Settings + "\n" + dt.TableName;

                DataView dv = new DataView(dt);
                ggc.DataSource = dv;
                ggcList.Add(ggc);
            }
        }

        /// <summary>
        /// Expects at least one table; only the table at index 0 is exported, with column 1 shown
        /// as text.
        /// </summary>
        private void AddParametersGridToListOrionARH(List<DataTable> parametersTableListAV, ArrayList ggcList)
        {
            DataTable dt = parametersTableListAV[0];

            DataView dv = new DataView(dt);
            GridGroupingControl ggc = new GridGroupingControl();
            ggc.DataSource = dv;
            ggc.Tag = dt.TableName;
            ggc.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
            ggcList.Add(ggc);
        }

        private void FillLaunchesGridToListIxnomexOrionARH(List<DataForLaunches> launchesList, DataSet journalDataSet)
        {
            if (launchesList != null && launchesList.Count != 0 && journalDataSet != null)
            {
                DataTable dt = journalDataSet.Tables[0];
                DataView dv = new DataView(dt);
                for (int i = 0; i < launchesList.Count; i++)
                {
                    DateTime dateTimeLaunch = launchesList[i].DateTimeLaunches;
                    string searchField = dt.Columns[1].ColumnName;
                    dv.Sort = searchField;
                    int rowIndex = dv.Find(dateTimeLaunch);
                    if (rowIndex >= 0)
                    {
                        DataRowView dataRowView = dv[rowIndex];
                        DataRow dataRow = dataRowView.Row;
                        launchesList[i].Number = Convert.ToInt32(dataRow[0]);
                        launchesList[i].LaunchesName = dataRow[5].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Uses the grid owned by a TabPageEx and binds journal table 1 to it.
        /// InitGroupingGridForStartsStops is called only after the DataSource is set.
        /// </summary>
        private void AddStartsStopsGridToListIxnomexARH(DataSet journalDataSet, ArrayList ggcList)
        {
            DataTable dt = journalDataSet.Tables[1];

            TabPageEx tpe = new TabPageEx(0);

            GridGroupingControl ggc = tpe.GroupingGrid;
            DataView dv = new DataView(dt);
            ggc.DataSource = dv;
            ggc.Tag = dt.TableName;

            tpe.InitGroupingGridForStartsStops();
            ggcList.Add(ggc);
        }

        /// <summary>
        /// Nothing is added when the DataSet has no tables or its first table has no rows.
        /// Otherwise three views are built from independent copies: daily, daily differences and
        /// total. The first two go into CounterControls, so DataList also holds non-grid controls.
        /// The total goes into a plain grid.
        /// </summary>
        private void AddCountersGridToListIxnomexARH(DataSet electricCountersDataSetAV,
            ArrayList ggcList)
        {
            if (electricCountersDataSetAV.Tables.Count == 0)
            {
                return;
            }
            if (electricCountersDataSetAV.Tables[0].Rows.Count == 0)
            {
                return;
            }
            //for day counters
            DataView dvDayCounters = new DataView(CreateDataTableForDayCounter_IxnomexARH(electricCountersDataSetAV));
            //for sum counters
            DataView dvSumCounters = new DataView(CreateDataTableForSumCounter_IxnomexARH(electricCountersDataSetAV));
            //for diff sum counters
            DataView dvDiffCounters = new DataView(CreateDataTableForDiffCounter_IxnomexARH(electricCountersDataSetAV));

            CounterControl cc = new CounterControl();
            // The daily values grid is configured only after its data source and Tag are assigned.
            cc.GroupingGridDayCounters.DataSource = dvDayCounters;
            cc.GroupingGridDayCounters.Tag = ConsoleWinFormsStrings.ElectricityMeter_Daily;
            cc.InitGroupingGridForElectricCounters();
            ggcList.Add(cc);

            CounterControl ccWithoutAccumulation = new CounterControl();
            ccWithoutAccumulation.GroupingGridDayCounters.DataSource = dvDiffCounters;
            ccWithoutAccumulation.GroupingGridDayCounters.Tag = ConsoleWinFormsStrings.ElectricityMeter_DailyWithoutAccumulation;
            ccWithoutAccumulation.InitGroupingGridForElectricCounters();
            ggcList.Add(ccWithoutAccumulation);

            TabPageEx tpe = new TabPageEx();
            GridGroupingControl ggc = new GridGroupingControl();
            ggc.DataSource = dvSumCounters;
            ggc.Tag = ConsoleWinFormsStrings.ElectricityMeter_Total;
            ggcList.Add(ggc);
        }

        /// <summary>
        /// Works on a copy, so the source DataSet keeps its first row and TYPE column. It drops row
        /// 0 and the TYPE column, leaving the daily rows; with 5 rows the result has 4.
        /// </summary>
        private DataTable CreateDataTableForDayCounter_IxnomexARH(DataSet ds)
        {
            if (ds.Tables.Count == 0)
            {
                return (new DataTable());
            }
            DataTable dt = ds.Tables[0].Copy();
            if (dt.Rows.Count == 0)
            {
                return (new DataTable());
            }
            dt.Rows.RemoveAt(0);
            dt.Columns.Remove("TYPE");
            return (dt);
        }

        private DataTable CreateDataTableForSumCounter_IxnomexARH(DataSet ds)
        {
            if (ds.Tables.Count == 0)
            {
                return (new DataTable());
            }
            DataTable dt = ds.Tables[0].Copy();
            if (dt.Rows.Count == 0)
            {
                return (new DataTable());
            }

            // Removing index 1 repeatedly, rowsCount-1 times, leaves only row 0. With 5 rows, 4
            // removals keep the first row, which becomes the total.
            int rowsCount = dt.Rows.Count;
            for (int i = 1; i < rowsCount; i++)
            {
                dt.Rows.RemoveAt(1);
            }
            dt.Columns.Remove("TYPE");
            dt.TableName = ConsoleWinFormsStrings.ElectricityMeter + "\n" + ConsoleWinFormsStrings.ElectricityMeter_Total;
            return (dt);
        }

        /// <summary>
        /// Builds per-day increments. After dropping row 0 and TYPE, each result row copies columns
        /// 0 and 1 of row i and subtracts row i-1 from row i in columns 2–5, rounded to 3 decimals.
        /// The result has one row fewer than the trimmed table. Columns 2–5 must convert to double.
        /// </summary>
        private DataTable CreateDataTableForDiffCounter_IxnomexARH(DataSet ds)
        {
            if (ds.Tables.Count == 0)
            {
                return (new DataTable());
            }
            DataTable dt = ds.Tables[0].Copy();
            if (dt.Rows.Count == 0)
            {
                return (new DataTable());
            }
            dt.Rows.RemoveAt(0);
            dt.Columns.Remove("TYPE");

            DataTable resultDT = dt.Clone();
            for (int i = 1; i < dt.Rows.Count; i++)
            {
                DataRow r = resultDT.NewRow();

                if (i == 0)
                {
                    r[0] = dt.Rows[i][0];
                    r[1] = dt.Rows[i][1];
                    r[2] = dt.Rows[i][2];
                    r[3] = dt.Rows[i][3];
                    r[4] = dt.Rows[i][4];
                    r[5] = dt.Rows[i][5];
                }
                else
                {
                    r[0] = dt.Rows[i][0];
                    r[1] = dt.Rows[i][1];
                    // For example, 12.7504 on row i minus 10.5 on row i-1 gives 2.2504, rounded to
                    // 2.25.
                    r[2] = Math.Round(Convert.ToDouble(dt.Rows[i][2]) - Convert.ToDouble(dt.Rows[i - 1][2]), 3);
                    r[3] = Math.Round(Convert.ToDouble(dt.Rows[i][3]) - Convert.ToDouble(dt.Rows[i - 1][3]), 3);
                    r[4] = Math.Round(Convert.ToDouble(dt.Rows[i][4]) - Convert.ToDouble(dt.Rows[i - 1][4]), 3);
                    r[5] = Math.Round(Convert.ToDouble(dt.Rows[i][5]) - Convert.ToDouble(dt.Rows[i - 1][5]), 3);
                }

                resultDT.Rows.Add(r);
            }

            return (resultDT);
        }

        /// <summary>
        /// Loads settings, then gathers every *.xml file from each configured folder that exists.
        /// Only files whose header ISA equals the image header's ISA are fully parsed and kept.
        /// Returns an empty list when no settings were loaded, which makes the caller print
        /// "configuration not found" and return null.
        /// </summary>
        private List<Beus> FindConfigFilesIxnomexARH(ImageHead ih)
        {
            LoadConfigsIxnomexARH();

            List<string> files = new List<string>();
            List<Beus> beusList = new List<Beus>();

            if (_config == null)
            {
                return (beusList);
            }

            foreach (string dir in _config.FoldersXML)
            {
                if (Directory.Exists(dir))
                {
                    string[] strFiles = Directory.GetFiles(dir, "*.xml");
                    files.AddRange(strFiles);
                }
            }

            foreach (string file in files)
            {
                Beus beus = new Beus(file);
                // Only the header is read first, so files that do not match are never fully
                // parsed.
                beus.ReadConfigHeader();
                if (ih.ISA == beus.IDD.ISA)
                {
                    beus.ParserXML();
                    beusList.Add(beus);
                }
            }

            return (beusList);
        }

        /// <summary>
        /// Reads application.cfg from the startup folder with BinaryFormatter. The first XML folder
        /// is always redirected to the Configs folder under the startup path, or that folder is
        /// added when the list is empty. A failure while deserializing is swallowed and leaves
        /// _config as it was.
        /// </summary>
        private void LoadConfigsIxnomexARH()
        {
            string xmlfile = Application.StartupPath + "\\" + "application.cfg";

            if (File.Exists(xmlfile))
            {
                FileStream fs = new FileStream(xmlfile, FileMode.Open, FileAccess.Read);
                BinaryFormatter bf = new BinaryFormatter();

                try
                {
                    _config = (Setting)bf.Deserialize(fs);

                    if (_config.FoldersXML.Count > 0)
                    {
                        _config.FoldersXML[0] = Path.Combine(Application.StartupPath, "Configs");
                    }
                    else
                    {
                        _config.FoldersXML.Add(Path.Combine(Application.StartupPath, "Configs"));
                    }
                }
                catch (Exception)
                {
                }

                // The stream is closed after the try block, on both the success and the
                // swallowed-exception paths.
                fs.Close();
            }
        }

    }
}
