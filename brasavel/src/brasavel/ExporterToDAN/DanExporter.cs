/*
 * Writes the grid rows in a date range to a DAN text log in code page 866. Start creates or
 * empties the target file, puts the same date filter on grid column 1 as the XML export, collects
 * the DAN tags the columns carry and starts the worker. The worker writes a header with a start
 * time, the tag list and one descriptor line per tag. It then writes one line per accepted row,
 * holding a time offset and one value per tag, and a closing line with the last row's time.
 * Progress and completion are forwarded through the class's events, and a cancelled run deletes
 * the file.
 */
using brasavel.CustomStandartClasses;
using brasavel.LocalizationStringsResources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace brasavel.ExporterToDAN
{
    /// <summary>
    /// Класс экспорта данных в файл формата DAN
    /// </summary>
    public class DanExporter
    {
        private BackgroundWorker _bgwExportToDan = new BackgroundWorker();
        private string _saveFilePath = string.Empty;
        private string _startDateTime = string.Empty;
        private string _endDateTime = string.Empty;
        private image.ProjectBlock _projectBlock;
        private Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl _gridGroupingControl;
        /// <summary>
        /// Index of the last filtered record, set by Start and used as the progress maximum.
        /// </summary>
        private int _totalPercentage;
        /// <summary>
        /// Column DanTag strings collected by Start; the header matches DAN tag names against them
        /// as substrings.
        /// </summary>
        private List<string> _foundDANTagsList = new List<string>();
        private List<string> _notFoundDANTagsList = new List<string>();
        string _progressMessage = string.Empty;
        /// <summary>
        /// Supplies the ordered tag list that fixes both the header layout and the field order of
        /// every data line.
        /// </summary>
        DANTags danTags = new DANTags();

        public delegate void ExportCompletedEventHandler(object sender, RunWorkerCompletedEventArgs e);
        public event ExportCompletedEventHandler ExportCompleted;


        public delegate void ExportProgressChangedEventHandler(object sender, ProgressChangedEventArgs e);
        public event ExportProgressChangedEventHandler ExportProgressChanged;


        /// <summary>
        /// Служба выполнения операций в отдельном потоке
        /// </summary>
        public BackgroundWorker BgwExportToDan
        {
            get { return _bgwExportToDan; }
            // Handlers are wired only to the worker created with the instance, so a worker
            // assigned here has none of them.
            set { _bgwExportToDan = value; }
        }

        /// <summary>
        /// Путь к сохраняемому файлу
        /// </summary>
        public string SaveFilePath
        {
            get { return _saveFilePath; }
            set { _saveFilePath = value; }
        }

        /// <summary>
        /// Дата и время, с которого необходимо начать экспорт
        /// </summary>
        public string StartDateTime
        {
            get { return _startDateTime; }
            set { _startDateTime = value; }
        }

        /// <summary>
        /// Дата и время, которым нужно закончить экспорт
        /// </summary>
        public string EndDateTime
        {
            get { return _endDateTime; }
            set { _endDateTime = value; }
        }

        /// <summary>
        /// Общий объем работы
        /// </summary>
        public int TotalPercentage
        {
            get { return _totalPercentage; }
            set { _totalPercentage = value; }
        }

        /// <summary>
        /// Состояние процесса экпорта
        /// </summary>
        public string ProgressMessage
        {
            get { return _progressMessage; }
        }


        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="groupingGrid"></param>
        public DanExporter(Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl groupingGrid, image.ProjectBlock projectBlock)
        {
            // DoWork casts the grid's data source to a DataView of DataColumnEx columns, and reads
            // the date from column 1 and the row check from column 4.
            _gridGroupingControl = groupingGrid;
            _projectBlock = projectBlock;
            LoggerIC.InitLogger();
            InitBackgroundWorker();
        }

        /// <summary>
        /// Инициализация службы выполнения операций в отдельном потоке
        /// </summary>
        private void InitBackgroundWorker()
        {
            _bgwExportToDan.WorkerReportsProgress = true;
            _bgwExportToDan.WorkerSupportsCancellation = true;

            _bgwExportToDan.DoWork += new DoWorkEventHandler(_bgwExportToDan_DoWork);
            _bgwExportToDan.RunWorkerCompleted += _bgwExportToDan_RunWorkerCompleted;
            _bgwExportToDan.ProgressChanged += _bgwExportToDan_ProgressChanged;
        }


        /// <summary>
        /// Метод, выполняющий действия, выполняемые в потоке
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _bgwExportToDan_DoWork(object sender, DoWorkEventArgs e)
        {

            // FileMode.Open needs the file Start created. Because Start truncated it, writing from
            // the beginning leaves no old content.
            StreamWriter sw = new StreamWriter(new FileStream(_saveFilePath, FileMode.Open, FileAccess.Write, FileShare.Write), Encoding.GetEncoding("cp866"));
            try
            {
            StringBuilder sb = new StringBuilder("");

            var dataView = (DataView)_gridGroupingControl.DataSource;

            // With no filtered records the run ends as cancelled, so the empty file is deleted.
            if (_gridGroupingControl.Table.FilteredRecords.Count == 0)
            {
                e.Cancel = true;
                return;
            }
            DateTime firstRecordDate = (DateTime)_gridGroupingControl.Table.FilteredRecords[0].GetValue(dataView.Table.Columns[1].ColumnName);
            // Seconds since midnight of the first record, in tenths; for example, 01:02:03 gives
            // 3723 s and 37230.
            int firstRecord_depth = firstRecordDate.Hour * 3600 + firstRecordDate.Minute * 60 + firstRecordDate.Second;
            int first_point_time = (firstRecord_depth) * 10;
            sb.Append(first_point_time.ToString()).Append(";").Append("  ");
            sb.Append(_projectBlock.ImHead.Place.ToString()).Append("_");
            sb.Append(_projectBlock.ImHead.Node.ToString()).Append("_");
            sb.Append(_projectBlock.ImHead.Hole.ToString()).Append("_");
            // Forms the first header line, such as "37230;  place_node_hole_shortdate_ ;01:02:03",
            // with the date in the current culture's short format.
            sb.Append(firstRecordDate.ToShortDateString()).Append("_").Append(" ").Append(";");
            sb.Append(firstRecordDate.ToString("HH:mm:ss"));
            sb.Append(Environment.NewLine);


            // Second line: the tag count, then the names in list order, each followed by a space.
            sb.Append(danTags.DanTagsList.Count).Append(";").Append(" ");
            foreach (var tag in danTags.DanTagsList)
            {
                sb.Append(tag.Name).Append(" ");
            }
            sb.Append(Environment.NewLine);

            bool flag_tagIsExist = false;
            // First throws if the list has no TIMD entry; TIMD's descriptor is written ahead of
            // the per-tag lines.
            sb.Append(";").Append("  ").Append("TIMD").Append(";").Append(" ").Append(danTags.DanTagsList.First(f => f.Name == "TIMD").Text).Append(Environment.NewLine);     // в первый проход - добавляем такой тег


            for (int tagIndex = 0; tagIndex < danTags.DanTagsList.Count; tagIndex++)//в данном случае не запускаем экспорт строк в параллельные потоки, поскольку в будущем строки нужно вывести по порядку
            {
                var tag = danTags.DanTagsList[tagIndex];
                foreach (var foundTag in _foundDANTagsList)
                {
                    // Substring match, so a column DanTag that holds several names counts for each
                    // name inside it.
                    if (foundTag.Contains(tag.Name))//сравнивем контейнер тегов, полученный из грида, с тегами из справочника
                    {
                        sb.Append(";").Append("  ").Append(tag.Name).Append(";").Append(" ").Append(tag.Text).Append(Environment.NewLine);
                        flag_tagIsExist = true;
                        break;
                    }
                }
                // A tag that no column carries still gets a descriptor line, only with empty text.
                if (flag_tagIsExist == false)
                    sb.Append(";").Append("  ").Append(tag.Name).Append(";").Append(" ").Append(Environment.NewLine);//если информация о теге не найдена, значит его не нужно выводить
                flag_tagIsExist = false;
            }


            // The whole header is built in memory and written once, before the data block.
            sw.Write(sb.ToString());
            // Opens the data block with the first record's time value.
            sw.WriteLine($"FLUID0 ({first_point_time});__Блок Данных //, Смешанный журнал________");





            for (int recordIndex = 0; recordIndex < _gridGroupingControl.Table.FilteredRecords.Count; recordIndex++)//в данном случае не запускаем экспорт строк в параллельные потоки, поскольку в будущем строки нужно вывести по порядку
            {
                sb = new StringBuilder("");
                // A run that ends normally leaves Result at the last filtered index.
                e.Result = recordIndex;
                var gridRecord = _gridGroupingControl.Table.FilteredRecords[recordIndex];
                double vJValueD = 0;
                // Rows whose column 4 value does not parse, after dots become commas, are skipped:
                // they get no line, no cancellation check and no progress report.
                if (double.TryParse(gridRecord.GetValue(dataView.Table.Columns[4].ColumnName).ToString().Replace('.', ','), out vJValueD))
                {
                    TimeSpan totalTime = (DateTime)gridRecord.GetValue(dataView.Table.Columns[1].ColumnName) - firstRecordDate;
                    // Time offset from the first record in tenths of a second, built from the
                    // Days, Hours, Minutes and Seconds components, so fractions of a
                    // second add nothing. For example, 01:02:03 to 01:03:05 is 62 s, written as
                    // 620.
                    int Time = (totalTime.Days * 86400 + totalTime.Hours * 3600 + totalTime.Minutes * 60 + totalTime.Seconds) * 10;

                    sb.Append(Time.ToString()).Append(" ");
                    // Values follow the tag list order, not the column order, so every line has
                    // one field per tag.
                    for (int tagIndex = 0; tagIndex < danTags.DanTagsList.Count; tagIndex++)
                    {
                        string cuttentTagName = danTags.DanTagsList[tagIndex].Name;
                        // Scans from column 3 and takes the first column whose DanTag contains the
                        // tag name.
                        for (int inputColumnIndex = 3; inputColumnIndex < dataView.Table.Columns.Count; inputColumnIndex++)
                        {
                            
                            string inputColumnName = dataView.Table.Columns[inputColumnIndex].ColumnName;
                            string inputColumnScheme = ((DataColumnEx)dataView.Table.Columns[inputColumnIndex]).DanTag;
                            if (inputColumnScheme.Contains(cuttentTagName))
                            {
                                string value = gridRecord.GetValue(inputColumnName).ToString().Trim();
                                if (value.Contains("##"))
                                    value = "0.0";

                                // RASI is divided by 3.6 and written with four decimals and a dot,
                                // so 36 becomes 10.0000.
                                if (cuttentTagName == "RASI")
                                    value = ((Convert.ToDouble(value.Replace(",", "."), CultureInfo.InvariantCulture)) / 3.6).ToString("f4").Replace(",", ".");

                                sb.Append(value.Replace(",", ".")).Append(" ");
                                break;
                            }
                            // Reached only when the last column has been checked without a match,
                            // so a tag that no column carries is written as 0.0. If the table has
                            // no columns past index 2, no value fields are written at all.
                            if (inputColumnIndex == dataView.Table.Columns.Count - 1 && inputColumnScheme.Contains(cuttentTagName) == false)
                            {
                                sb.Append("0.0").Append(" ");
                            }
                        }
                    }

                    // Each accepted row becomes one line: the time offset, then the values, each
                    // followed by a space.
                    sw.WriteLine(sb.ToString());



                    //Прерывание экспорта, если получен запрос на завершение.
                    if (_bgwExportToDan.CancellationPending)
                    {
                        // Closing the writer before returning releases the file before the
                        // completed handler deletes it.
                        sw.Close();
                        e.Cancel = true;
                        LoggerIC.Log.Info("DanExporter:" + "Получен запрос на завершение экспорта от пользователя");
                        return;
                    }

                    //Вывод прогресс-бара
                    if (recordIndex % 100 == 0)
                        _bgwExportToDan.ReportProgress(recordIndex);
                }

            }
            // The closing line is the start time plus the last filtered record's offset, so a
            // range past midnight does not end below the start; 02:00:00 on the same day gives 72000.
            DateTime lastRecordDate = (DateTime)_gridGroupingControl.Table.FilteredRecords[_gridGroupingControl.Table.FilteredRecords.Count - 1].GetValue(dataView.Table.Columns[1].ColumnName);
            int last_depth = firstRecord_depth + (int)(lastRecordDate - firstRecordDate).TotalSeconds;
            int final_point_time = last_depth * 10;
            sw.WriteLine($"PROCE9 ({final_point_time});___Процесс завершен по команде________");
            }
            finally
            {
                sw.Close();
            }

        }

        private void _bgwExportToDan_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Forwards the worker as sender, unlike the completed event, which passes the
            // exporter.
            if (ExportProgressChanged != null)
                ExportProgressChanged(sender, e);
        }


        /// <summary>
        /// Метод, выполняющийся после завершения работы потока
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _bgwExportToDan_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled run deletes the partly written file. If DoWork threw, e.Error holds the
            // exception and the file remains.
            if (e.Cancelled)
                File.Delete(_saveFilePath);

            if (ExportCompleted != null)
                ExportCompleted(this, e);
        }


        /// <summary>
        /// Метод запуска работы службы
        /// </summary>
        public void Start()
        {
            // File.Create makes or truncates the file and it is closed at once, so DoWork can
            // reopen it. A failure is shown and logged, and the run ends as cancelled without
            // starting the worker.
            try
            {
                LoggerIC.Log.Info("DanExporter:" + "Начато создание файла dan");
                File.Create(_saveFilePath).Close();
                LoggerIC.Log.Info("DanExporter:" + "Завершено создание файла dan");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                LoggerIC.Log.Error("DanExporter: " + ex.Message);
                if (ExportCompleted != null)
                    ExportCompleted(this, new RunWorkerCompletedEventArgs(null, null, true));
                return;
            }


            // Resets visibility and filters so FilteredRecords holds exactly the rows between the
            // start and end values on column 1.
            _gridGroupingControl.TableDescriptor.VisibleColumns.Reset();
            _gridGroupingControl.TableDescriptor.RecordFilters.Clear();
            var filter = new Syncfusion.Grouping.RecordFilterDescriptor();
            filter.Name = _gridGroupingControl.TableDescriptor.Columns[1].Name;
            filter.LogicalOperator = Syncfusion.Grouping.FilterLogicalOperator.And;
            filter.Conditions.Add(Syncfusion.Grouping.FilterCompareOperator.IsGreaterThanOrEqualTo, _startDateTime.ToString());
            filter.Conditions.Add(Syncfusion.Grouping.FilterCompareOperator.IsLessThanOrEqualTo, _endDateTime.ToString());
            _gridGroupingControl.TableDescriptor.RecordFilters.Add(filter);
            _progressMessage = string.Empty;

            var dataView = (DataView)_gridGroupingControl.DataSource;
            _foundDANTagsList.Clear();
            for (int i = 2; i < dataView.Table.Columns.Count; i++) // начало с 2 т.к. 0 и 1 - служебные колонки
            {
                // The cast requires every column from index 2 on to be a DataColumnEx; columns
                // with an empty DanTag are not collected.
                string danTag = ((DataColumnEx)dataView.Table.Columns[i]).DanTag;
                if (danTag != "")
                    _foundDANTagsList.Add(danTag); // получение списка найденных тегов для последующих действий
            }

            _notFoundDANTagsList = danTags.GetNotFoundXMLTagsAsString(_foundDANTagsList); //получение списка не найденных тегов

            // For example, 250 filtered rows give 249.
            _totalPercentage = _gridGroupingControl.Table.FilteredRecords.Count - 1;

            // RunWorkerAsync throws InvalidOperationException while the worker is busy, so Start
            // must wait for ExportCompleted.
            _bgwExportToDan.RunWorkerAsync(_totalPercentage);
        }

        /// <summary>
        /// Метод остановки работы потока
        /// </summary>
        public void Stop()
        {
            // Only requests a stop. DoWork checks the request after each written row, then closes
            // the file and returns.
            _bgwExportToDan.CancelAsync();
        }
    }

    /// <summary>
    /// Name is the short DAN identifier that is written in the header lists and matched against
    /// column DanTag strings. Text is the description written after it on its descriptor line.
    /// </summary>
    public class DANTag
    {
        public string Name { set; get; }
        public string Text { set; get; }

        public DANTag(string name, string text)
        {
            Name = name;
            Text = text;
        }
    }
}
