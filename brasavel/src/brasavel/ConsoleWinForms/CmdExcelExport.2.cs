/*
 * Reads the archive named by the parsed command-line arguments, builds grid controls from its
 * journal, settings, parameters, start/stop and counter data, and hands them to the Excel
 * exporter. OpenExportToExcel picks a parsing route from the file extension, and ExportToExcel
 * calls the matching grid builder and then the exporter. The Ixnomex route also fills
 * _projectBlock and, while searching for configurations, _config, and ExportToExcel_CMD later
 * receives _projectBlock. When a builder returns null, no file is written and the process exit
 * code is set to 1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using brasavel.HelperClasses;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Parser;

using image;
using brasavel.IxnomexEHFParserWrapper;
using brasavel.LocalizationStringsResources;

using brasavel;

namespace brasavel.ConsoleWinForms
{
    public class CmdExcelExport
    {
        /// <summary>
        /// Stays null until LoadConfigsIxnomexARH deserializes application.cfg. Its FoldersXML list
        /// names the folders that FindConfigFiles scans for XML configurations.
        /// </summary>
        private Settings.Setting _config;

        private string _configFolderPath = string.Empty;

        private CmdArgsParser _cmdArgsParser;

        /// <summary>
        /// Set only by the Ixnomex grid builder, which stores the image header, the source file
        /// name and the chosen configuration in it, and then passed to the exporter.
        /// </summary>
        private image.ProjectBlock _projectBlock;

        private string _defaultExcelDirectory = string.Empty;
        private brasavel.ExporterToExcel.ExcelExporter _excelExporter = new brasavel.ExporterToExcel.ExcelExporter();
        /// <summary>
        /// The constructor replaces this default. The value is copied into
        /// StandartImage.MaxCountMixedJournalRow before the Ixnomex journal loads.
        /// </summary>
        private int _maxCountMixedJournalRow = 150000;

        /// <summary>
        /// Only stores its arguments and gives the default directory to the exporter as a fallback
        /// location. No file is read until OpenExportToExcel runs.
        /// </summary>
        public CmdExcelExport(CmdArgsParser cmdArgsParser, string configFolderPath, string defaultExcelDirectory, int maxCountMixedJournalRow)
        {
            _configFolderPath = configFolderPath;
            _cmdArgsParser = cmdArgsParser;
            _defaultExcelDirectory = defaultExcelDirectory;
            _excelExporter.DefaultExcelDirectory = _defaultExcelDirectory;
            _maxCountMixedJournalRow = maxCountMixedJournalRow;
        }

        /// <summary>
        /// The extension is checked against two independent sets, and each match starts an export.
        /// An extension in neither set produces no output and leaves the exit code unchanged. An
        /// extension in both sets would export twice.
        /// </summary>
        public void OpenExportToExcel()
        {
            string fileExtention = Path.GetExtension(_cmdArgsParser.SrcPath);

            //Архив этолонов ГПА
            if (ArhiveExtensions.IxnomexArhiveFileExtensions.Contains(fileExtention))
            { ExportToExcel(0); }

            //ARH/GPA700
            if (ArhiveExtensions.OrionArhiveFileExtensions.Contains(fileExtention))
            {
                ExportToExcel(1);
            }
        }

        /// <summary>
        /// An empty OutPath leaves the exporter's own SaveFilePath in place. Type 0 selects the
        /// Ixnomex builder and type 1 the Orion builder. A null grid list means the header or
        /// configuration step failed, so the method sets exit code 1 and does not export.
        /// </summary>
        private void ExportToExcel(int arhiveType)
        {
            if (_cmdArgsParser.OutPath != "")
                { _excelExporter.SaveFilePath = _cmdArgsParser.OutPath; }

            
            if (arhiveType == 0)
            { _excelExporter.GridsList = GetGroupingGridsListIxnomexARH(); }
            if (arhiveType == 1)
            { _excelExporter.GridsList = GetGroupingGridsListOrionARH(); }
            if (_excelExporter.GridsList == null)
            { Environment.ExitCode = 1; return; }

            _excelExporter.ExportToExcel_CMD(_projectBlock, IxnomexEHFImage.ArhiveInfo);
        }

        /// <summary>
        /// Drives the static IxnomexEHFImage parser. ParseImageFile must run first because the
        /// later Create and Load calls work on the image it parsed. A journal grid is added only
        /// when a journal scheme is produced. Only the first table from CreateSettingsDataTableList
        /// becomes the parameters grid, and each settings-tree table gets its own grid.
        /// </summary>
        List<GridGroupingControl> GetGroupingGridsListOrionARH()
        {
            List<GridGroupingControl> gridsList = new List<GridGroupingControl>();

            #region Журнал
            Console.WriteLine("\n"+ConsoleWinFormsStrings.ReadingHeader);
            IxnomexEHFImage.ParseImageFile(_cmdArgsParser.SrcPath,false);

            Console.WriteLine(ConsoleWinFormsStrings.ParsingJournal);
            bool IsWaitForm = false;
            MixedDataViewsOR mdv = IxnomexEHFImage.CreateMixedDataViewsSheme(IsWaitForm);
            if (mdv != null)
            {
                // Fills the journal view inside mdv from the same scheme's pointer/value data, so
                // the journal grid is created only after this load.
                IxnomexEHFImage.LoadJournalDataSet(mdv, mdv.PtrValPairData, IsWaitForm);
                GridGroupingControl gridJournal = new GridGroupingControl();
                gridJournal.DataSource = mdv.JournalDataView;
                gridJournal.TopLevelGroupOptions.CaptionText = "-";
                gridJournal.Tag = ConsoleWinFormsStrings.Journal;
                gridsList.Add(gridJournal);
            }
            #endregion Журнал

            #region Уставки

            Console.WriteLine("Парсим параметры...");
            List<DataTable> dataTableList = IxnomexEHFImage.CreateSettingsDataTableList(IsWaitForm);
            if (dataTableList != null && dataTableList.Count != 0)
            {
                GridGroupingControl gridParameters = new GridGroupingControl();
                gridParameters.DataSource = new DataView(dataTableList[0]);
                gridParameters.TopLevelGroupOptions.CaptionText = "-";
                gridParameters.Tag = dataTableList[0].TableName;
                gridsList.Add(gridParameters);
            }

            Console.WriteLine("Парсим уставки...");
            List<DataTable> dataTableTreeList = IxnomexEHFImage.CreateSettingsTreeDataTableList(IsWaitForm);
            if (dataTableTreeList != null && dataTableTreeList.Count != 0)
            {
                for (int i = 0; i < dataTableTreeList.Count; i++)
                {
                    GridGroupingControl gridSetting = new GridGroupingControl();
                    gridSetting.DataSource = new DataView(dataTableTreeList[i]);
                    gridSetting.TopLevelGroupOptions.CaptionText = "-";
                    // The tag joins the settings label and the table name with a fixed separator,
                    // so each settings grid carries both parts in one string.
                    gridSetting.Tag = ConsoleWinFormsStrings.Settings + "#$%@#" + dataTableTreeList[i].TableName;
                    gridsList.Add(gridSetting);
                }
            }

            #endregion Уставки
            return gridsList;
        }

        /// <summary>
        /// Opens the archive, reads its header, chooses an XML configuration whose ISA matches the
        /// header, splits the rest of the file into blocks and parses them with StandartImage.
        /// Grids are added in this order: journal, settings changes, settings tables with
        /// parameters, starts/stops, then the three counter tables. It returns null when the header
        /// cannot be read or no configuration matches.
        /// </summary>
        List<GridGroupingControl> GetGroupingGridsListIxnomexARH()
        {
            List<GridGroupingControl> gridsList = new List<GridGroupingControl>();

            #region Журнал
            Console.WriteLine("\n" + ConsoleWinFormsStrings.ParsingJournal);

            #region Разбираем архив на составляющие

            Console.WriteLine(ConsoleWinFormsStrings.ReadingHeader);

            // The same stream is used for the header and later for the block split. It is closed
            // on each early return and right after ReadBloks.
            FileStream fs = File.OpenRead(_cmdArgsParser.SrcPath);
            ImageHead imHead = null;
            _projectBlock = new ProjectBlock();
            try
            {
                imHead = new ImageHead(fs);
            }
            catch (ImageExeption ex)
            {
                Console.WriteLine(ConsoleWinFormsStrings.CriticalError_ReadingHeaderError+ex.Message);
                fs.Close();
                return null;
            }


            _projectBlock.ImHead = imHead;
            _projectBlock.FileName = _cmdArgsParser.SrcPath;

            Console.WriteLine(ConsoleWinFormsStrings.SearchingConfigurationFile);

            Beus configBeus = null;
            // Holds only configurations whose header ISA equals the image header's ISA. When there
            // are several, they are printed with their indexes.
            List<Beus> beusList = FindConfigFiles(imHead);
            if (beusList.Count > 1)
            {
                for (int i = 0; i < beusList.Count; i++)
                {
                    Console.WriteLine(i + ": " + beusList[i].FileName);
                }
                configBeus = beusList[1];
            }
            else
            {
                if (beusList.Count == 0)
                {
                    Console.WriteLine(ConsoleWinFormsStrings.ConfigurationFileNotFound);
                    fs.Close();
                    return null;
                }
                // Reached with exactly one match, which is used directly.
                configBeus = beusList[0];
            }
            _projectBlock.Beus = configBeus;



            Console.WriteLine("Разбираем архив на блоки");
            List<string> blokList = ImageTools.ReadBloks(fs);
            fs.Close();
            blokList.RemoveAt(0);

            #endregion

            Console.WriteLine("Парсим журнал.");

            // One error list is passed by reference to every StandartImage call below, so it
            // collects errors across all stages. It is not read in this method.
            ErrorList el = new ErrorList();
            MixedDataViews mdv = StandartImage.CreateMixedDataViewsShemeAV(configBeus, blokList, ref el);
            // These static settings are assigned after the scheme is created but before
            // LoadMixedDataViewsAV, so they affect this journal load. Being static, they also stay
            // in effect for later StandartImage calls in the process.
            StandartImage.MaxCountMixedJournalRow = _maxCountMixedJournalRow;
            StandartImage.IsShowDateTimeErrorsJournalRows = false;
            StandartImage.IsDebugMode = false;
            StandartImage.LoadMixedDataViewsAV(configBeus, mdv, blokList, ref el, null);
            // Each grid is added only when its table has rows, so the number of grids depends on
            // the archive.
            if (mdv.JournalDataView.Table.Rows.Count != 0)
            {
                GridGroupingControl gridJournal = new GridGroupingControl();
                gridJournal.DataSource = mdv.JournalDataView;
                gridJournal.TopLevelGroupOptions.CaptionText = "-";
                gridJournal.Tag = ConsoleWinFormsStrings.Journal;
                gridsList.Add(gridJournal);
            }
            #endregion Журнал

            #region Уставки

            Console.WriteLine("Парсим уставки.");
            // Uses the same configuration and block list as the journal. The settings changes
            // shown next come from mdv, not from sdv.
            SettingsDataViews sdv = StandartImage.LoadSettingsDataViewsAV(configBeus, blokList, ref el);

            if (mdv.SettingsChangesDataView.Table.Rows.Count != 0)
            {
                GridGroupingControl gridSetting = new GridGroupingControl();
                gridSetting.DataSource = mdv.SettingsChangesDataView;
                gridSetting.TopLevelGroupOptions.CaptionText = "-";
                gridSetting.Tag = ConsoleWinFormsStrings.Settings + "#$%@#" + mdv.SettingsChangesDataView.Table.TableName;
                gridsList.Add(gridSetting);
            }


            // The parameters grid is added only inside this branch, so it is omitted when there
            // are no settings views.
            if (sdv.SettingsDataViewList != null && sdv.SettingsDataViewList.Count != 0)
            {
                for (int i = 0; i < sdv.SettingsDataViewList.Count; i++)
                {
                    GridGroupingControl gridSetting = new GridGroupingControl();
                    gridSetting.DataSource = sdv.SettingsDataViewList[i];
                    gridSetting.TopLevelGroupOptions.CaptionText = "-";
                    gridSetting.Tag = ConsoleWinFormsStrings.Settings + "#$%@#" + sdv.SettingsDataViewList[i].Table.TableName;
                    gridsList.Add(gridSetting);
                }

                GridGroupingControl gridParameters = new GridGroupingControl();
                gridParameters.DataSource = sdv.ParametersDataView;
                gridParameters.TopLevelGroupOptions.CaptionText = "-";
                gridParameters.Tag = sdv.ParametersDataView.Table.TableName;
                gridsList.Add(gridParameters);
            }

            #endregion Уставки


            Console.WriteLine("Парсим Запуски/остановы.");
            if (mdv.StartsStopsDataView.Table.Rows.Count != 0)
            {
                GridGroupingControl gridStartsStops = new GridGroupingControl();
                gridStartsStops.DataSource = mdv.StartsStopsDataView;
                gridStartsStops.TopLevelGroupOptions.CaptionText = "-";
                gridStartsStops.Tag = mdv.StartsStopsDataView.Table.TableName;
                gridsList.Add(gridStartsStops);
            }


            Console.WriteLine("Парсим Счетчики.");
            // Counters are parsed separately from the mixed views. All three counter grids below
            // derive from ds.Tables[0] and are added only when that table has rows.
            DataSet ds = StandartImage.ParseImageFile(StandartImage.BlockTypes.Counters, ref el, configBeus, blokList);
            if (ds != null)
            {
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count != 0)
                {
                    DataView DayCounterDataView = new DataView(CreateDataTableForDayCounter_IxnomexARH(ds));
                    GridGroupingControl gridDayCounter = new GridGroupingControl();
                    gridDayCounter.DataSource = DayCounterDataView;
                    gridDayCounter.TopLevelGroupOptions.CaptionText = "-";
                    gridDayCounter.Tag = ConsoleWinFormsStrings.ElectricityMeter_Daily;
                    gridsList.Add(gridDayCounter);

                    DataView SummingCounterDataView = new DataView(CreateDataTableForSumCounter_IxnomexARH(ds));
                    GridGroupingControl gridSummingCounter = new GridGroupingControl();
                    gridSummingCounter.DataSource = SummingCounterDataView;
                    gridSummingCounter.TopLevelGroupOptions.CaptionText = "-";
                    gridSummingCounter.Tag = ConsoleWinFormsStrings.ElectricityMeter_Total;
                    gridsList.Add(gridSummingCounter);

                    DataView DiffCounterDataView = new DataView(CreateDataTableForDiffCounter_IxnomexARH(ds));
                    GridGroupingControl gridDiffCounter = new GridGroupingControl();
                    gridDiffCounter.DataSource = DiffCounterDataView;
                    gridDiffCounter.TopLevelGroupOptions.CaptionText = "-";
                    gridDiffCounter.Tag = ConsoleWinFormsStrings.ElectricityMeter_DailyWithoutAccumulation;
                    gridsList.Add(gridDiffCounter);
                }
            }

            return gridsList;
        }

        /// <summary>
        /// Works on a copy, so ds is not changed and the other counter tables can reuse it. The
        /// first row is removed, because the total table keeps it, and the TYPE column is dropped.
        /// For example, 4 source rows give 3 rows. An empty source gives an empty table.
        /// </summary>
        DataTable CreateDataTableForDayCounter_IxnomexARH(DataSet ds)
        {
            if (ds.Tables.Count == 0)
                return new DataTable();
            DataTable cntTmp = ds.Tables[0].Copy();
            if (cntTmp.Rows.Count == 0)
                return new DataTable();
            cntTmp.Rows.RemoveAt(0);
            cntTmp.Columns.Remove("TYPE");
            return cntTmp;
        }

        /// <summary>
        /// Removing index 1 repeatedly, Rows.Count − 1 times, leaves only the first row. For
        /// example, 5 rows need 4 removals. The TYPE column is dropped, and the table is named with
        /// the meter label and the total label on two lines.
        /// </summary>
        DataTable CreateDataTableForSumCounter_IxnomexARH(DataSet ds)
        {
            if (ds.Tables.Count == 0)
                return new DataTable();
            DataTable cntTmp = ds.Tables[0].Copy();
            if (cntTmp.Rows.Count == 0)
                return new DataTable();
            int cntrowcont = cntTmp.Rows.Count;
            for (int i = 1; i < cntrowcont; i++)
            {
                cntTmp.Rows.RemoveAt(1);
            }

            cntTmp.Columns.Remove("TYPE");
            cntTmp.TableName = ConsoleWinFormsStrings.ElectricityMeter+"\n"+ConsoleWinFormsStrings.ElectricityMeter_Total;
            return cntTmp;
        }

        /// <summary>
        /// Prepares rows exactly as the daily table does, then builds a table with the same schema.
        /// Columns 0 and 1 are copied. Columns 2–5 of the first row are copied, and on every later
        /// row they hold the value minus the previous raw row's value, rounded to 3 decimals. For
        /// example, column 2 values 10.5, 12.25, 15.0 become 10.5, 1.75, 2.75. The code addresses
        /// six columns by index.
        /// </summary>
        DataTable CreateDataTableForDiffCounter_IxnomexARH(DataSet ds)
        {
            if (ds.Tables.Count == 0)
                return new DataTable();
            DataTable cntTmp = ds.Tables[0].Copy();
            if (cntTmp.Rows.Count == 0)
                return new DataTable();
            cntTmp.Rows.RemoveAt(0);
            cntTmp.Columns.Remove("TYPE");
            // Clone copies only the columns, so the differences are written into an empty table.
            // cntTmp keeps the raw values that each subtraction needs.
            DataTable difTable = cntTmp.Clone();
            for (int i = 0; i < cntTmp.Rows.Count; i++)
            {
                DataRow newRow = difTable.NewRow();
                if (i == 0)
                {
                    newRow[0] = cntTmp.Rows[i][0];
                    newRow[1] = cntTmp.Rows[i][1];
                    newRow[2] = cntTmp.Rows[i][2];
                    newRow[3] = cntTmp.Rows[i][3];
                    newRow[4] = cntTmp.Rows[i][4];
                    newRow[5] = cntTmp.Rows[i][5];
                }
                else
                {
                    newRow[0] = cntTmp.Rows[i][0];
                    newRow[1] = cntTmp.Rows[i][1];

                    // Each subtraction uses the raw previous row from cntTmp, not an already
                    // differenced value.
                    newRow[2] = Math.Round(Convert.ToDouble(cntTmp.Rows[i][2])-Convert.ToDouble(cntTmp.Rows[i-1][2]),3);
                    newRow[3] = Math.Round(Convert.ToDouble(cntTmp.Rows[i][3])-Convert.ToDouble(cntTmp.Rows[i-1][3]),3);
                    newRow[4] = Math.Round(Convert.ToDouble(cntTmp.Rows[i][4])-Convert.ToDouble(cntTmp.Rows[i-1][4]),3);
                    newRow[5] = Math.Round(Convert.ToDouble(cntTmp.Rows[i][5])-Convert.ToDouble(cntTmp.Rows[i-1][5]),3);
                }
                difTable.Rows.Add(newRow);
            }
            return difTable;
        }

        /// <summary>
        /// Reloads the settings on every call. A null _config gives an empty list. Each .xml file
        /// in an existing folder has its header read, and only files whose ISA matches the image
        /// header are fully parsed and returned.
        /// </summary>
        List<Beus> FindConfigFiles(ImageHead ih)
        {
            LoadConfigsIxnomexARH();

            List<string> xmlfiles = new List<string>();
            List<Beus> retconfigs = new List<Beus>();

            if (_config != null)
            {
                foreach (string folder in _config.FoldersXML)
                {
                    if (Directory.Exists(folder))
                    {
                        string[] files = Directory.GetFiles(folder, "*.xml");
                        xmlfiles.AddRange(files);
                    }
                }
            }

            foreach (string file in xmlfiles)
            {
                Beus bh = new Beus(file);
                bh.ReadConfigHeader();
                if (ih.ISA == bh.IDD.ISA)
                {
                    bh.ParserXML();
                    retconfigs.Add(bh);
                }
            }

            return retconfigs;
        }

        /// <summary>
        /// Reads application.cfg from the application's startup folder. After deserializing, the
        /// first XML folder is set to the Configs folder under the startup path, or that folder is
        /// added when the list is empty. This way it is always scanned when the file loads. If the
        /// file is absent, _config stays unchanged.
        /// </summary>
        void LoadConfigsIxnomexARH()
        {
            string cfgFilePath = Application.StartupPath + "\\application.cfg";

            if (File.Exists(cfgFilePath))
            {
                FileStream fs = new FileStream(cfgFilePath, FileMode.Open, FileAccess.Read);
                BinaryFormatter formatter = new BinaryFormatter();
                // Десериализуем объект
               
                try
                {
                    _config = (Settings.Setting)formatter.Deserialize(fs);
                    
                    if (_config.FoldersXML.Count > 0)
                        _config.FoldersXML[0] = Path.Combine(Application.StartupPath, "Configs");
                    else
                        _config.FoldersXML.Add(Path.Combine(Application.StartupPath, "Configs"));
                }
                catch
                { }

                fs.Close();
            }
        }
    }
}
