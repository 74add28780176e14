/*
 * Reads a device archive, picks its parser by file extension and turns each data set it extracts
 * into a GridGroupingControl. The grids are handed to ExcelExporter, which writes them as sheets
 * of one workbook. For the first format, the archive header selects matching XML device
 * configurations. The archive is then split into blocks, and those blocks feed the journal,
 * settings, start/stop and counter tables. The second format is read through IxnomexEHFImage. The
 * three counter sheets are derived from the counter tables: the daily readings, the last row of
 * the totals table, and the differences between neighbouring days as the third sheet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Syncfusion.Windows.Forms.Grid.Grouping;
using brasavel.ExporterToExcel;
using brasavel.HelperClasses;
using CommonLib;
using System.IO;
using System.Windows.Forms;
using Settings;
using Parser;
using image;

namespace brasavel.ConsoleWinForms
{
    public class CmdExcelExport
    {
        /// <summary>
        /// Folder passed in by the caller; LoadConfigsIxnomexARH puts it first in _config's folders.
        /// </summary>
        private string _configFolderPath = string.Empty;

        /// <summary>
        /// Filled by LoadConfigsIxnomexARH from application.cfg, or new when that file is missing or
        /// can't be deserialized.
        /// </summary>
        private Setting _config;
        private CmdArgsParser _cmdArgsParser;
        /// <summary>
        /// Built only on the first-format path and passed to the exporter together with the grids.
        /// </summary>
        private ProjectBlock _projectBlock;
        private string _defaultExcelDirectory = string.Empty; //C:\IxnomexARH\SaveToExcel\
        private ExcelExporter _excelExporter = new ExcelExporter();
        /// <summary>
        /// Initial value only; the constructor always overwrites it with the caller's limit, which
        /// is then handed to StandartImage.
        /// </summary>
        private int _maxCountMixedJournalRow = 150000;
        private StandartImage standartImage = new StandartImage();



        public CmdExcelExport(CmdArgsParser cmdArgsParser, string configFolderPath, string defaultExcelDirectory, int maxCountMixedJournalRow)
        {
            this._configFolderPath = configFolderPath;
            this._cmdArgsParser = cmdArgsParser;
            this._defaultExcelDirectory = defaultExcelDirectory;
            // The exporter receives the default directory at construction, so every export made by
            // this instance uses it unless OutPath is given.
            this._excelExporter.DefaultExcelDirectory = this._defaultExcelDirectory;
            this._maxCountMixedJournalRow = maxCountMixedJournalRow;
        }

        public void OpenExportToExcel()
        {
            // Path.GetExtension returns the extension with its leading dot, so both extension
            // lists are matched against that form.
            string fileExt = Path.GetExtension(this._cmdArgsParser.SrcPath);
            // The two checks are independent: an extension in neither list exports nothing, and
            // one in both lists would run both exports.
            if (ArhiveExtensions.IxnomexArhiveFileExtensions.Contains(fileExt)) ExportToExcel(0);
            if (ArhiveExtensions.OrionArhiveFileExtensions.Contains(fileExt)) ExportToExcel(1);
        }


        /// <summary>
        /// 0 selects the block-based reader and 1 selects the IxnomexEHFImage reader; any other
        /// value leaves GridsList unchanged before the export call.
        /// </summary>
        private void ExportToExcel(int arhiveType)
        {
            bool hasStartDateTime = this._cmdArgsParser.StartDateTime != "";  //NOTAS проверяем наличие диапазона TIMESTAMP
            bool hasEndtDateTime = this._cmdArgsParser.EndDateTime != "";

            // With no OutPath given, SaveFilePath keeps whatever the exporter already held.
            if (this._cmdArgsParser.OutPath != "") this._excelExporter.SaveFilePath = this._cmdArgsParser.OutPath;   //NOTAS если задан путь сохранения
            if (this._cmdArgsParser.OutDirectory != "") this._excelExporter.DefaultExcelDirectory = this._cmdArgsParser.OutDirectory;
            bool hasReportPath = this._cmdArgsParser.ReportPath != "";

            // GridsList must be filled before ExportToExcel_CMD runs, because the exporter writes
            // the sheets from this list in its order.
            if (arhiveType == 0) this._excelExporter.GridsList = this.GetGroupingGridsListIxnomexARH();
            if (arhiveType == 1) this._excelExporter.GridsList = this.GetGroupingGridsListOrionARH();
            if (this._excelExporter.GridsList == null) { Environment.ExitCode = 1; return; }
            // The date range keeps the journal rows between -dt and -enddt, as the Excel wizard does.
            if (hasStartDateTime || hasEndtDateTime)
            {
                foreach (GridGroupingControl grid in this._excelExporter.GridsList)
                {
                    if (Equals(grid.Tag, LocalizationStringsResources.ConsoleWinFormsStrings.Journal))
                        CmdCsvExport.FilterJournalByDates(grid, this._cmdArgsParser);
                }
            }
            this._excelExporter.ExportToExcel_CMD(this._projectBlock, new IxnomexEHFParserWrapper.IxnomexEHFImage().ArhiveInfo);
        }


        /// <summary>
        /// Adds, in order, a journal grid, one grid for the first settings table, and one grid per
        /// settings-tree table. Each part is added only when its parser returns data.
        /// </summary>
        private List<GridGroupingControl> GetGroupingGridsListOrionARH()
        {
            List<GridGroupingControl> gridsList = new List<GridGroupingControl>();  //NOTAS

            Console.WriteLine("\n" + LocalizationStringsResources.ConsoleWinFormsStrings.ReadingHeader); //"Читаем заголовок архива"
            IxnomexEHFParserWrapper.IxnomexEHFImage ixnomexEHFParserWrapper = new IxnomexEHFParserWrapper.IxnomexEHFImage();
            IxnomexEHFParserWrapper.ARHIVE_INFO ArhiveInfo = null;
            ixnomexEHFParserWrapper.ParseImageFile(this._cmdArgsParser.SrcPath, false, out ArhiveInfo);  //NOTAS обязательно вызываем, чтобы объект заполнился
            ixnomexEHFParserWrapper.ArhiveInfo = ArhiveInfo;   //NOTAS запомним, это нужно при внешнем экспорте в Excel


            Console.WriteLine(LocalizationStringsResources.ConsoleWinFormsStrings.ParsingJournal); //"Парсим журнал."
            // The same false flag is passed to every parse call below, so all three views are
            // built from the current parse.
            bool reparseTempData = false;
            // A null scheme means no journal sheet; the settings parts still run.
            var mixedDataViews = ixnomexEHFParserWrapper.CreateMixedDataViewsSheme(reparseTempData);
            if (mixedDataViews != null)
            {
                ixnomexEHFParserWrapper.LoadJournalDataSet(mixedDataViews, mixedDataViews.PtrValPairData, reparseTempData);
                GridGroupingControl gridGroup = new GridGroupingControl();
                gridGroup.DataSource = mixedDataViews.JournalDataView;
                gridGroup.TopLevelGroupOptions.CaptionText = "-";
                // The Tag carries the sheet label that the exporter receives with each grid.
                gridGroup.Tag = LocalizationStringsResources.ConsoleWinFormsStrings.Journal;   //NOTAS "Журнал";
                gridsList.Add(gridGroup);
            }


            Console.WriteLine("Парсим параметры...");
            List<System.Data.DataTable> dataTableListSettings = ixnomexEHFParserWrapper.CreateSettingsDataTableList(reparseTempData);
            if (dataTableListSettings != null && dataTableListSettings.Count != 0)
            {
                GridGroupingControl gridGroup = new GridGroupingControl();
                // Only table 0 goes into this sheet; any further tables in the list are not
                // exported here.
                gridGroup.DataSource = new System.Data.DataView(dataTableListSettings[0]);  //Параметры, 0-таблица параметров INI файла
                gridGroup.TopLevelGroupOptions.CaptionText = "-";
                gridGroup.Tag = dataTableListSettings[0].TableName; 
                gridsList.Add(gridGroup);
            }


            Console.WriteLine("Парсим уставки...");
            List<System.Data.DataTable> dataTableListSettingsTree = ixnomexEHFParserWrapper.CreateSettingsTreeDataTableList(reparseTempData);
            if (dataTableListSettingsTree != null && dataTableListSettingsTree.Count != 0)
            {
                for (int i = 0; i < dataTableListSettingsTree.Count; i++)
                {
                    GridGroupingControl gridGroup = new GridGroupingControl();
                    gridGroup.DataSource = new System.Data.DataView(dataTableListSettingsTree[i]);  
                    gridGroup.TopLevelGroupOptions.CaptionText = "-";
                    // The Tag joins the localized settings label and the table's own name with a
                    // fixed marker string, giving each settings sheet a distinct tag.
                    gridGroup.Tag = LocalizationStringsResources.ConsoleWinFormsStrings.Settings + "#$%@#" + dataTableListSettingsTree[i].TableName;   //"Уставки";
                    gridsList.Add(gridGroup);
                }
            }

            return gridsList;
        }



        /// <summary>
        /// Returns null when the header can't be read or no configuration matches it, and then
        /// nothing is exported. Otherwise the sheet order is: journal, settings changes, settings
        /// tables with the parameter view, starts/stops, then the three counter sheets.
        /// </summary>
        private List<GridGroupingControl> GetGroupingGridsListIxnomexARH()
        {
            List<GridGroupingControl> gridsList = new List<GridGroupingControl>();  //NOTAS

            Console.WriteLine("\n" + LocalizationStringsResources.ConsoleWinFormsStrings.ParsingJournal);  
            Console.WriteLine(LocalizationStringsResources.ConsoleWinFormsStrings.ReadingHeader);  //"Читаем заголовок архива"
            //- ReadHeader  -------------------------
            FileStream fs = File.OpenRead(this._cmdArgsParser.SrcPath);
            ImageHead ih = null;
            // A fresh ProjectBlock per run; it collects the header, file name and chosen
            // configuration for the exporter.
            _projectBlock = new ProjectBlock();
            try
            {
                ih = new ImageHead(fs);

            }
            catch (ImageExeption ex)
            {
                // A header read failure is reported and no sheets are built.
                Console.WriteLine(LocalizationStringsResources.ConsoleWinFormsStrings.CriticalError_ReadingHeaderError + ex.Message);
                fs.Close();
                return null;
            }
            _projectBlock.ImHead = ih;
            _projectBlock.FileName = this._cmdArgsParser.SrcPath;

            //Создаем Beus из загруженного конфига для последующей загрузки журнала и уставок
            Console.WriteLine(LocalizationStringsResources.ConsoleWinFormsStrings.SearchingConfigurationFile);

            //NOTAS нужный конфиг, соответствующий заголовку архива, нужно FoldersXML искать! [.Add(@"C:\IxnomexARH\Configs\");]
            Beus ObjBeus = null;
            // Every candidate already matches the header's ISA and has been fully parsed by
            // FindConfigFiles.
            var confFilesList = this.FindConfigFiles(ih);
            if (confFilesList.Count > 1) // если найдено более одного - выводим список пользователю, тут можно при желании
            {
                // Prints each candidate with its index so the user can see which configuration
                // files matched.
                for (int i = 0; i < confFilesList.Count; i++)
                    Console.WriteLine(i + ": " + confFilesList[i].FileName);
                ObjBeus = confFilesList[0];
            }
            else
            {
                if (confFilesList.Count == 0)
                {
                    Console.WriteLine(LocalizationStringsResources.ConsoleWinFormsStrings.ConfigurationFileNotFound);
                    // Without a configuration nothing in the archive can be interpreted, so no
                    // sheets are built.
                    fs.Close();
                    return null;
                }
                ObjBeus = confFilesList[0];  //работаем с единственным. т.к. конфиг всегда один
            }
            _projectBlock.Beus = ObjBeus;

            //--парсим все блоки--------
            Console.WriteLine("Разбираем архив на блоки");
            List<string> BloksImageList = new ImageTools().ReadBloks(fs); //в листе - они по порядку, как в архиве. Но в 0й позиции - заголовок - нам он не нужен.
            fs.Close();
            BloksImageList.RemoveAt(0);

            Console.WriteLine("Парсим журнал.");
            ErrorList er = new ErrorList();
            // The row limit from the constructor caps how many rows the mixed journal may hold;
            // date-time error rows are left out of it.
            StandartImage st = new StandartImage()
            {
                MaxCountMixedJournalRow = this._maxCountMixedJournalRow,
                IsShowDateTimeErrorsJournalRows = false,
                IsDebugMode = false,   //Этот параметр игнорирует, потому что нет окна журнала DebugInfo для отладочного вывода
            };

            //-
            MixedDataViews mv = st.CreateMixedDataViewsShemeAV(ObjBeus, BloksImageList, ref er); //сначала создаем дорожки, хранилище для оперативного отображения данных
            st.LoadMixedDataViewsAV(ObjBeus, mv, BloksImageList, ref er, null);                   //затем по 150  кромсаем блоки и, получая в ответ значения параметров, сразу перекидываем в дорожки       

            // The journal sheet is added only when parsing produced at least one row.
            if (mv.JournalDataView.Table.Rows.Count != 0)
            {
                GridGroupingControl gridGroup = new GridGroupingControl();
                gridGroup.DataSource = mv.JournalDataView;
                gridGroup.TopLevelGroupOptions.CaptionText = "-";
                gridGroup.Tag = LocalizationStringsResources.ConsoleWinFormsStrings.Journal;   //NOTAS "Журнал";
                gridsList.Add(gridGroup);
            }


            Console.WriteLine("Парсим уставки.");
            // Settings tables come from a separate StandartImage instance but use the same
            // configuration, block list and error list as the journal.
            SettingsDataViews sv = new StandartImage().LoadSettingsDataViewsAV(ObjBeus, BloksImageList, er); //добавлять все найденные VPR таблицы с уставками в дорожки
            // The settings-changes view belongs to the journal's mixed views and not to sv. It
            // gets its own sheet whenever it has rows.
            if (mv.SettingsChangesDataView.Table.Rows.Count != 0)
            {
                GridGroupingControl gridGroup = new GridGroupingControl();
                gridGroup.DataSource = mv.SettingsChangesDataView;
                gridGroup.TopLevelGroupOptions.CaptionText = "-";
                gridGroup.Tag = LocalizationStringsResources.ConsoleWinFormsStrings.Settings + "#$%@#" + mv.SettingsChangesDataView.Table.TableName;   //"Уставки";
                gridsList.Add(gridGroup);
            }
            if (sv.SettingsDataViewList != null && sv.SettingsDataViewList.Count != 0)
            {
                for (int i = 0; i < sv.SettingsDataViewList.Count; i++)
                {
                    GridGroupingControl gridGroup = new GridGroupingControl();
                    gridGroup.DataSource = sv.SettingsDataViewList[i];
                    gridGroup.TopLevelGroupOptions.CaptionText = "-";
                    gridGroup.Tag = LocalizationStringsResources.ConsoleWinFormsStrings.Settings + "#$%@#" + sv.SettingsDataViewList[i].Table.TableName;   //NOTAS "Уставки"
                    gridsList.Add(gridGroup);
                }
                // The parameter view is exported only together with the settings tables, inside
                // this branch.
                GridGroupingControl gridGroupSystemVarTypes = new GridGroupingControl();  //NOTAS System_Var_Types 13
                gridGroupSystemVarTypes.DataSource = sv.ParametersDataView;
                gridGroupSystemVarTypes.TopLevelGroupOptions.CaptionText = "-";
                gridGroupSystemVarTypes.Tag = sv.ParametersDataView.Table.TableName;     
                gridsList.Add(gridGroupSystemVarTypes);
            }
             
            Console.WriteLine("Парсим Запуски/остановы.");  
            if (mv.StartsStopsDataView.Table.Rows.Count != 0)
            {
                GridGroupingControl gridGroup = new GridGroupingControl();
                gridGroup.DataSource = mv.StartsStopsDataView;
                gridGroup.TopLevelGroupOptions.CaptionText = "-";
                gridGroup.Tag = mv.StartsStopsDataView.Table.TableName; 
                gridsList.Add(gridGroup);
            }
             

            Console.WriteLine("Парсим Счетчики.");
            // The same block list is parsed once more, this time for counter blocks: the daily
            // readings in the first table of the returned DataSet, the totals in the second.
            DataSet dsCounters = st.ParseImageFile(StandartImage.BlockTypes.Counters, ref er, ObjBeus, BloksImageList);
            if (dsCounters != null && dsCounters.Tables.Count > 0 && dsCounters.Tables[0].Rows.Count != 0)
            {
                // Each builder copies the table, so the three derived sheets don't alter
                // dsCounters or one another.
                DataView dv = new DataView(this.CreateDataTableForDayCounter_IxnomexARH(dsCounters));
                GridGroupingControl gridGroup = new GridGroupingControl();
                gridGroup.DataSource = dv;
                gridGroup.TopLevelGroupOptions.CaptionText = "-";
                gridGroup.Tag = LocalizationStringsResources.ConsoleWinFormsStrings.ElectricityMeter_Daily;  //NOTAS "Электросчетчик за сутки";
                gridsList.Add(gridGroup);

                DataView dvSum = new DataView(this.CreateDataTableForSumCounter_IxnomexARH(dsCounters));
                GridGroupingControl gridGroupSum = new GridGroupingControl();
                gridGroupSum.DataSource = dvSum;
                gridGroupSum.TopLevelGroupOptions.CaptionText = "-";
                gridGroupSum.Tag = LocalizationStringsResources.ConsoleWinFormsStrings.ElectricityMeter_Total;
                gridsList.Add(gridGroupSum);

                DataView dvDiff = new DataView(this.CreateDataTableForDiffCounter_IxnomexARH(dsCounters));
                GridGroupingControl gridGroupDiff = new GridGroupingControl();
                gridGroupDiff.DataSource = dvDiff;
                gridGroupDiff.TopLevelGroupOptions.CaptionText = "-";
                gridGroupDiff.Tag = LocalizationStringsResources.ConsoleWinFormsStrings.ElectricityMeter_DailyWithoutAccumulation; //NOTAS "Электросчетчик за сутки без накопления";
                gridsList.Add(gridGroupDiff);
            }

            return gridsList;
        }


        #region [Counters]
        /// <summary>
        /// Copies the daily counter table and removes the TYPE column. An empty DataSet or an empty
        /// table gives an empty table.
        /// </summary>
        private System.Data.DataTable CreateDataTableForDayCounter_IxnomexARH(System.Data.DataSet ds)
        {
            if (ds.Tables.Count == 0) return new System.Data.DataTable();

            DataTable resultTable = ds.Tables[0].Copy();    //значения c за сутки
            if (resultTable.Rows.Count == 0) return new System.Data.DataTable();

            resultTable.Columns.Remove("TYPE");

            return resultTable;
        }

        /// <summary>
        /// Keeps only the last row of the copied totals table, drops TYPE and renames the table with
        /// a two-line label built from the localized strings.
        /// </summary>
        private System.Data.DataTable CreateDataTableForSumCounter_IxnomexARH(System.Data.DataSet ds)
        {
            if (ds.Tables.Count == 0) return new System.Data.DataTable();

            DataTable resultTable = ds.Tables[1].Copy();    //суммарные значения
            if (resultTable.Rows.Count == 0) return new System.Data.DataTable();

            // i holds the starting row count and the loop runs i-1 times, each time removing index
            // 0. For 5 rows, row 0 is removed four times, which leaves only the original last row.
            for (int i = resultTable.Rows.Count, j = 1; j < i; j++)
            {
                resultTable.Rows.RemoveAt(0);//удалим строки 
            }

            resultTable.Columns.Remove("TYPE");
            resultTable.TableName = LocalizationStringsResources.ConsoleWinFormsStrings.ElectricityMeter + "\n" + LocalizationStringsResources.ConsoleWinFormsStrings.ElectricityMeter_Total;
            return resultTable;
        }

        /// <summary>
        /// Turns the daily readings into per-day increments. After dropping TYPE, output row i-1 is
        /// row i minus row i-1 in columns 2 to 5, rounded to 3 decimals. For example,
        /// readings 100.0, 102.5, 105.25 give 2.5 and 2.75.
        /// </summary>
        private System.Data.DataTable CreateDataTableForDiffCounter_IxnomexARH(System.Data.DataSet ds)
        {
            if (ds.Tables.Count == 0) return new System.Data.DataTable();

            DataTable resultTable = ds.Tables[0].Copy();    //значения c за сутки
            if (resultTable.Rows.Count == 0) return new System.Data.DataTable();

            resultTable.Columns.Remove("TYPE");

            // Clone copies only the columns, so the new table starts empty with the same schema.
            DataTable resultTable2 = resultTable.Clone();  //NOTAS Создадим структуру

            // The loop starts at 1 because the first day has no earlier day to subtract.
            // The result therefore has one row fewer than resultTable, and it is empty when
            // resultTable has one row or none.
            for (int i = 1; i < resultTable.Rows.Count; i++)  //NOTAS
            {
                DataRow dr = resultTable2.NewRow();
                dr[0] = resultTable.Rows[i][0];
                dr[1] = resultTable.Rows[i][1];
                dr[2] = Math.Round((Convert.ToDouble(resultTable.Rows[i][2]) - Convert.ToDouble(resultTable.Rows[i - 1][2])), 3);
                dr[3] = Math.Round((Convert.ToDouble(resultTable.Rows[i][3]) - Convert.ToDouble(resultTable.Rows[i - 1][3])), 3);
                dr[4] = Math.Round((Convert.ToDouble(resultTable.Rows[i][4]) - Convert.ToDouble(resultTable.Rows[i - 1][4])), 3);
                dr[5] = Math.Round((Convert.ToDouble(resultTable.Rows[i][5]) - Convert.ToDouble(resultTable.Rows[i - 1][5])), 3);

                resultTable2.Rows.Add(dr);
            }

            return resultTable2;
        }
        #endregion

        #region [Load ProjectBlock and Configs]

        /// <summary>
        /// Collects every *.xml file from each configured folder that exists, then reads just the
        /// header of each. Only files whose header ISA equals the archive's ISA are fully parsed
        /// and returned, in file-enumeration order.
        /// </summary>
        private List<Beus> FindConfigFiles(ImageHead ih)
        {
            // FoldersXML comes from the configuration loaded here, so this call must run before
            // the folder loop.
            this.LoadConfigsIxnomexARH();
            List<string> Files = new List<string>();
            List<Beus> lb = new List<Beus>();
            foreach (string s in this._config.FoldersXML)  //NOTAS В проекте прописан только каталог c:\IxnomexARH\Configs
            {
                // Folders that don't exist are skipped silently, so no existing folder means no
                // candidates and an empty list.
                if (Directory.Exists(s))
                {
                    string[] files = Directory.GetFiles(s, "*.xml");
                    Files.AddRange(files);
                }
            }

            foreach (string s in Files)
            {
                Beus b = new Beus(s);   //конфигурация из кофига
                // Only the configuration header is read at this point; the full XML parse is done
                // only for matches.
                b.ReadConfigHeader();
                if (ih.ISA == b.IDD.ISA)
                {
                    b.ParserXML();  //следуем вглубь.
                    lb.Add(b);
                }
            }
            return lb;   //далее будет ветвление на выбор нужной конфигурации
        }


        /// <summary>
        /// Deserializes the application.cfg next to the executable into _config with
        /// BinaryFormatter. It then forces the first XML folder entry to the configuration folder
        /// passed in, adding the entry if the list is empty.
        /// </summary>
        private void LoadConfigsIxnomexARH()
        {
            string FileName = Application.StartupPath + "\\application.cfg";
            if (File.Exists(FileName))
            {
                System.IO.FileStream fs = new System.IO.FileStream(FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bfConf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                try
                {
                    // A deserialization failure is caught by the empty catch below, and _config
                    // keeps its previous value.
                    _config = (Setting)bfConf.Deserialize(fs);
                }
                catch
                {
                }
                // The stream is closed after both success and a caught failure.
                fs.Close();
            }
            // Without application.cfg the configurations are searched in the given folder only.
            if (_config == null)
                _config = new Setting();
            if (_config.FoldersXML.Count > 0)
            {
                // Overwriting entry 0 ties the configuration search to the configuration folder
                // passed in, whatever path the saved settings hold there.
                _config.FoldersXML[0] = this._configFolderPath; //NOTAS C:\IxnomexARH\Configs
            }
            else
                _config.FoldersXML.Add(this._configFolderPath);
        }
        #endregion
    }
}
