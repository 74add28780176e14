/*
 * Builds an XML export of the grid rows that fall in a date range, and can upload it. Start writes
 * an empty data root to the target file and replaces the grid's record filters with one on column
 * 1 between the start and end values. It then collects the tags carried by the columns, works out
 * which value tags none of them carry, and launches the background worker. The worker reloads the
 * file, appends one object element per row whose column 4 parses as a number, and saves it. When
 * web export is on, the worker then zlib-compresses the file, Base64-encodes it and sends it.
 * Progress and completion are forwarded through the class's own events, and a cancelled run
 * deletes the file.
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
using System.Xml;
using zlib;

namespace brasavel.ExporterToOIS
{
    /// <summary>
    /// Класс экспорта данных в формате ОИС
    /// </summary>
    public class OisExporter
    {
        /// <summary>
        /// The worker's DoWork, ProgressChanged and RunWorkerCompleted handlers are attached once,
        /// in the constructor, where progress reporting and cancellation are also enabled.
        /// </summary>
        private BackgroundWorker _bgwExportToOIS = new BackgroundWorker();
        private string _saveFilePath = string.Empty;
        private string _startDateTime = string.Empty;
        private string _endDateTime = string.Empty;
        private string _webServiceUrl = string.Empty;
        private string _progressMessage = string.Empty;
        private image.ProjectBlock _projectBlock;
        private Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl _gridGroupingControl;
        /// <summary>
        /// Zero-based index of the last filtered record, computed by Start. Progress reports carry
        /// a row index, so this is the maximum a listener should scale against. It is also reported
        /// unchanged during the upload stages.
        /// </summary>
        private int _totalPercentage;
        private bool _isExportToWebService;
        /// <summary>
        /// Holds the tags taken from column namespaces by Start. The next list holds the tags from
        /// the fixed OIS value list that none of those columns carry, and DoWork adds those to
        /// every object element with default values.
        /// </summary>
        private List<string> _foundXMLTagsList = new List<string>();
        private List<string> _notFoundXMLTagsList = new List<string>();
        /// <summary>
        /// Set at the top of every row iteration, before any work on that row, so after an
        /// exception escapes DoWork it names the row that was being processed.
        /// </summary>
        private int _errorIndexRow;




        /// <summary>
        /// Both delegates match the BackgroundWorker event signatures, so the worker's event args
        /// reach subscribers unchanged.
        /// </summary>
        public delegate void ExportCompletedEventHandler(object sender, RunWorkerCompletedEventArgs e);
        public event ExportCompletedEventHandler ExportCompleted;


        public delegate void ExportProgressChangedEventHandler(object sender, ProgressChangedEventArgs e);
        public event ExportProgressChangedEventHandler ExportProgressChanged;



        /// <summary>
        /// Индекс последней обрабатываемой строки
        /// </summary>
        public int ErrorIndexRow
        {
            get { return _errorIndexRow; }
        }

        /// <summary>
        /// Служба выполнения операций в отдельном потоке
        /// </summary>
        public BackgroundWorker BgwExportToOIS
        {
            get { return _bgwExportToOIS; }
            // Handlers are wired only to the worker created with the instance, so a worker
            // assigned here has none of them unless the caller attaches its own.
            set { _bgwExportToOIS = value; }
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
            // Start passes the start and end strings unchanged into the grid's record filter on
            // column 1.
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
        /// Признак, указывающий будет производиться экспорт на сервер или нет
        /// </summary>
        public bool IsExportToWebService
        {
            get { return _isExportToWebService; }
            // Read by DoWork after the XML file is saved. When true, the file is compressed, sent,
            // and then deleted locally.
            set { _isExportToWebService = value; }
        }

        /// <summary>
        /// URl адрес web-сервиса для экпорта данных
        /// </summary>
        public string WebServiceUrl
        {
            get { return _webServiceUrl; }
            set { _webServiceUrl = value; }
        }

        /// <summary>
        /// Состояние процесса экпорта
        /// </summary>
        public string ProgressMessage
        {
            // Cleared by Start and set by DoWork only during the web stages, so it stays empty for
            // a file-only export.
            get { return _progressMessage; }
        }

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="grouoingGrid"></param>
        public OisExporter(Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl grouoingGrid, image.ProjectBlock projectBlock)
        {
            // The grid is kept by reference. Start changes its filters, and DoWork reads its data
            // source, which must be a DataView whose columns are DataColumnEx.
            _gridGroupingControl = grouoingGrid;
            _projectBlock = projectBlock;
            LoggerIC.InitLogger();
            InitBackgroundWorker();
        }

        /// <summary>
        /// Инициализация службы выполнения операций в отдельном потоке
        /// </summary>
        private void InitBackgroundWorker()
        {
            _bgwExportToOIS.WorkerReportsProgress = true;
            _bgwExportToOIS.WorkerSupportsCancellation = true;

            _bgwExportToOIS.DoWork += new DoWorkEventHandler(_bgwExportToOIS_DoWork);
            _bgwExportToOIS.RunWorkerCompleted += _bgwExportToOIS_RunWorkerCompleted;
            _bgwExportToOIS.ProgressChanged += _bgwExportToOIS_ProgressChanged;
        }

        /// <summary>
        /// Метод, выполняющий действия, выполняемые в потоке
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _bgwExportToOIS_DoWork(object sender, DoWorkEventArgs e)
        {
            // The file loaded here is the one Start created with an empty data root; rows are
            // appended under its document element.
            LoggerIC.Log.Info("OisExporter:" + "Начато открытие файла xml");
            var xmlDoc = new XmlDocument();
            xmlDoc.Load(_saveFilePath);
            LoggerIC.Log.Info("OisExporter:" + "Завершено открытие файла xml завершено");
            var dataView = (DataView)_gridGroupingControl.DataSource;


            LoggerIC.Log.Info("OisExporter:" + "Начат экспорт строк таблицы в файл");

            for (int recordIndex = 0; recordIndex < _gridGroupingControl.Table.FilteredRecords.Count; recordIndex++)//в данном случае не запускаем экспорт строк в параллельные потоки, поскольку в будущем строки нужно вывести по порядку
            {
                _errorIndexRow = recordIndex;
                // Result is overwritten on each row, so a run that ends normally reports the index
                // of the last filtered record, whether or not that row was written.
                e.Result = recordIndex;

                var gridRecord = _gridGroupingControl.Table.FilteredRecords[recordIndex];

                double vJValueD = 0;
                // Rows whose column 4 value does not parse as a number, after dots become commas,
                // are skipped entirely. For them no element is written, and neither the
                // cancellation check nor the progress report runs.
                if (double.TryParse(gridRecord.GetValue(dataView.Table.Columns[4].ColumnName).ToString().Replace('.', ','), out vJValueD))
                {
                    XmlElement objectElement;
                    XmlAttribute attr;
                    objectElement = xmlDoc.CreateElement(OISTags.Object); // object
                    xmlDoc.DocumentElement.AppendChild(objectElement);

                    attr = xmlDoc.CreateAttribute(OISTags.Well); //well
                    // Well, cluster and field come from the project header, so every element in
                    // one export carries the same three values; area is always written empty.
                    attr.Value = _projectBlock.ImHead.Hole.ToString();
                    objectElement.Attributes.Append(attr);

                    attr = xmlDoc.CreateAttribute(OISTags.Area); //area
                    attr.Value = "";
                    objectElement.Attributes.Append(attr);

                    attr = xmlDoc.CreateAttribute(OISTags.Cluster); //cluster
                    attr.Value = _projectBlock.ImHead.Node.ToString();
                    objectElement.Attributes.Append(attr);

                    attr = xmlDoc.CreateAttribute(OISTags.Field); // field
                    attr.Value = _projectBlock.ImHead.Place.ToString();
                    objectElement.Attributes.Append(attr);

                    attr = xmlDoc.CreateAttribute(OISTags.Date); // date
                    string dateTimeColumnName = dataView.Table.Columns[1].ColumnName;
                    attr.Value = (gridRecord.GetValue(dateTimeColumnName)).ToString();
                    objectElement.Attributes.Append(attr);


                    // Running sum of values from columns whose tag contains a lowercase i. It is
                    // used only if iPump itself is among the missing tags.
                    double currentDownDepth = 0;

                    for (int inputColumnIndex = 3; inputColumnIndex < dataView.Table.Columns.Count; inputColumnIndex++)
                    {
                        string inputColumnName = dataView.Table.Columns[inputColumnIndex].ColumnName;
                        // The tag is the column namespace up to the first hyphen, so "rPump-2"
                        // gives "rPump". Columns with an empty namespace get no attribute.
                        string inputColumnXmlTag = dataView.Table.Columns[inputColumnIndex].Namespace.Split('-')[0];
                        string inputColumnScheme = ((DataColumnEx)dataView.Table.Columns[inputColumnIndex]).OisTag;

                        if (inputColumnXmlTag != "")
                        {
                            attr = xmlDoc.CreateAttribute(inputColumnXmlTag); // input columns
                            // Decimal commas become dots in the attribute, and any value
                            // containing "##" is written as 0.0.
                            attr.Value = gridRecord.GetValue(inputColumnName).ToString().Trim().Replace(",", ".");
                            if (attr.Value.Contains("##"))
                                attr.Value = "0.0";

                            objectElement.Attributes.Append(attr);

                            if (inputColumnXmlTag.Contains('i'))//производим суммирование глубины каждого насоса для вычисления выпавшего tagType = "iPump";
                            {
                                double column_value = 0;
                                // The attribute text is parsed with the invariant culture. For
                                // example, iaInPump 10, ibInPump 11 and icInPump 12 sum to 33. The
                                // char match is case-sensitive, so tInPump and pInPump add
                                // nothing.
                                if (double.TryParse(attr.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out column_value))
                                    currentDownDepth = currentDownDepth + column_value;
                            }
                        }
                    }

                    if (_notFoundXMLTagsList.Count > 0)
                    {
                        for (int i = 0; i < _notFoundXMLTagsList.Count; i++) // добавление в xml недостающих тегов с пустыми значениями (или 0  в случае с глубиной спуска - будет заполнена общим объемом спущенных глубин)
                        {
                            var xmlTag = _notFoundXMLTagsList[i];
                            attr = xmlDoc.CreateAttribute(xmlTag);
                            // With the example sum of 33, the missing iPump attribute gets 11;
                            // every other missing tag gets "0".
                            if (xmlTag == OISTags.I_Pump)
                                attr.Value = (currentDownDepth / 3).ToString().Replace(",", ".");
                            else
                                attr.Value = "0";

                            objectElement.Attributes.Append(attr);
                        }
                    }

                    //Прерывание экспорта, если получен запрос на завершение.
                    if (_bgwExportToOIS.CancellationPending)
                    {
                        // Setting Cancel and returning skips the save, so the file keeps only its
                        // empty root, and the completed handler then deletes it.
                        e.Cancel = true;
                        LoggerIC.Log.Info("OisExporter:" + "Получен запрос на завершение экспорта от пользователя");
                        return;
                    }

                    //Вывод прогресс-бара
                    if (recordIndex % 100 == 0)
                        _bgwExportToOIS.ReportProgress(recordIndex);
                }

            }

            // Reached only when the loop finishes without cancellation. All elements are saved in
            // one write here, so the whole document stays in memory until this point.
            xmlDoc.Save(_saveFilePath);
            LoggerIC.Log.Info("OisExporter:" + "Завершен экспорт в файл, файл xml закрыт");

            #region Экспорт данных в Web-сервис
            if (_isExportToWebService)
            {
                LoggerIC.Log.Info("OisExporter:" + "Начат экспорт в Web");
                // Progress is pinned at the maximum through the upload stages while
                // ProgressMessage names the stage. The report carries only the number, so
                // listeners read the message from this object.
                _progressMessage = OisExporterStrings.DataArchivingIsStarted;
                _bgwExportToOIS.ReportProgress(_totalPercentage);

                string newFileName = Path.Combine(Path.GetDirectoryName(_saveFilePath), Path.GetFileNameWithoutExtension(_saveFilePath) + ".zip");

                LoggerIC.Log.Info("OisExporter: Начата архивация данных zlib");
                // The saved file is read back whole, so the bytes sent are exactly what was
                // written to disk.
                var inData = File.ReadAllBytes(_saveFilePath);
                byte[] outData = CompressData(inData);
                LoggerIC.Log.Info("OisExporter: Завершена архивация данных zlib");


                LoggerIC.Log.Info("OisExporter: Начата кодирование в Base64");
                // The compressed bytes travel as a Base64 string, which grows the payload by about
                // a third.
                string base64String = Convert.ToBase64String(outData);
                LoggerIC.Log.Info("OisExporter: Завершена кодирование в Base64");


                _progressMessage = OisExporterStrings.DataTransmissionIsStarted;
                _bgwExportToOIS.ReportProgress(_totalPercentage);



                LoggerIC.Log.Info("OisExporter:" + "Начата отправка сформированной строки на сервер через веб сервисный метод fileSave");
                WebServiceClient<IOisWebServiceClientChannel> new_client = new WebServiceClient<IOisWebServiceClientChannel>(_webServiceUrl);

                // When the client reports an error, the run is marked cancelled and nothing is
                // sent; the completed handler then deletes the XML file.
                if (!new_client.IsError)
                {
                    // The server receives the saved file's name, extension included, together with
                    // the encoded compressed content.
                    new_client.Channel.AnonymousFileSave(Path.GetFileName(_saveFilePath), base64String);
                }
                else
                {
                    e.Cancel = true;
                    LoggerIC.Log.Info("OisExporter: Ошибка в WebServiceClient. Завершение экспорта URL:" + _webServiceUrl);
                    return;
                }

                _progressMessage = OisExporterStrings.DataTransmissionIsComplete;
                _bgwExportToOIS.ReportProgress(_totalPercentage);
                LoggerIC.Log.Info("OisExporter:" + "Завершена отправка на сервер строки данных");

                // Local files are removed only after the send call returns. If the call throws,
                // the exception ends the worker and the XML file stays.
                File.Delete(_saveFilePath);
                File.Delete(newFileName);
            }
            #endregion

        }



        /// <summary>
        /// Produces a zlib stream at the default level in memory. finish must run before ToArray so
        /// that the remaining deflate output and the stream trailer reach the buffer.
        /// </summary>
        public byte[] CompressData(byte[] inData)
        {
            using (MemoryStream outMemoryStream = new MemoryStream())
            using (ZOutputStream outZStream = new ZOutputStream(outMemoryStream, zlibConst.Z_DEFAULT_COMPRESSION))
            using (Stream inMemoryStream = new MemoryStream(inData))
            {
                CopyStream(inMemoryStream, outZStream);
                outZStream.finish();
                return outMemoryStream.ToArray();
            }
        }

        /// <summary>
        /// Mirrors CompressData. The ZOutputStream constructor without a level sets the stream up
        /// to inflate, so the same copy turns zlib data back into the original bytes.
        /// </summary>
        public byte[] DecompressData(byte[] inData)
        {
            using (MemoryStream outMemoryStream = new MemoryStream())
            using (ZOutputStream outZStream = new ZOutputStream(outMemoryStream))
            using (Stream inMemoryStream = new MemoryStream(inData))
            {
                CopyStream(inMemoryStream, outZStream);
                outZStream.finish();
                return outMemoryStream.ToArray();
            }
        }


        /// <summary>
        /// Copies in 2000-byte chunks until Read returns 0, then flushes the output; neither stream
        /// is closed here.
        /// </summary>
        public static void CopyStream(Stream input, Stream output)
        {
            byte[] buffer = new byte[2000];
            int len;
            while ((len = input.Read(buffer, 0, 2000)) > 0)
            {
                output.Write(buffer, 0, len);
            }
            output.Flush();
        }

        /// <summary>
        /// Метод, выполняющийся после завершения работы потока
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _bgwExportToOIS_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancellation comes from Stop or from a web client error. Either way, the output file
            // is removed before subscribers are told.
            if (e.Cancelled)
                File.Delete(_saveFilePath);

            // Subscribers get the exporter as sender. If DoWork threw, e.Error holds the exception
            // and the file is left in place.
            if (ExportCompleted != null)
                ExportCompleted(this, e);
        }

        private void _bgwExportToOIS_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Forwards the worker as sender, unlike the completed event, which passes the
            // exporter.
            if (ExportProgressChanged != null)
                ExportProgressChanged(sender, e);
        }

        /// <summary>
        /// Метод запуска работы службы
        /// </summary>
        public void Start()
        {
            // A failure to create the file is shown and logged, and Start then ends the run as
            // cancelled without filtering the grid or starting the worker.
            try
            {
                LoggerIC.Log.Info("OisExporter:" + "Начато создание файла xml");
                XmlWriterSettings settings = new XmlWriterSettings();
                // Code page 1251 is declared in the XML header, and DoWork loads and saves this
                // same document.
                settings.Encoding = Encoding.GetEncoding(1251);
                XmlWriter writer = XmlWriter.Create(_saveFilePath, settings);
                writer.WriteStartDocument();
                writer.WriteStartElement(OISTags.Data);
                writer.WriteEndElement();
                writer.Close();
                LoggerIC.Log.Info("OisExporter:" + "Завершено создание файла xml");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                LoggerIC.Log.Error("OisExporter: " + ex.Message);
                if (ExportCompleted != null)
                    ExportCompleted(this, new RunWorkerCompletedEventArgs(null, null, true));
                return;
            }


            // Existing record filters and column visibility are reset so that FilteredRecords,
            // which the worker iterates, holds exactly the rows whose column 1 lies between the
            // start and end values.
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
            _foundXMLTagsList.Clear();
            for (int i = 3; i < dataView.Table.Columns.Count; i++) // начало с 3, как и при экспорте строк в DoWork
            {
                // Uses the same namespace split as DoWork.
                string xmlTag = dataView.Table.Columns[i].Namespace.Split('-')[0];
                if (xmlTag != "")
                    _foundXMLTagsList.Add(xmlTag); // получение списка найденных тегов для последующих действий
            }

            // Computed from the found tags. If the columns carry only iPump and rPump, the other
            // 14 value tags are returned in list order.
            _notFoundXMLTagsList = OISTags.GetNotFoundXMLTags(_foundXMLTagsList); //получение списка не найденных тегов

            // For example, 250 filtered rows give 249, and progress is then reported at indices 0,
            // 100 and 200. With no rows the value is -1.
            _totalPercentage = _gridGroupingControl.Table.FilteredRecords.Count - 1;

            // RunWorkerAsync throws InvalidOperationException while the worker is busy, so Start
            // must not be called again until ExportCompleted fires.
            _bgwExportToOIS.RunWorkerAsync(_totalPercentage);
        }

        /// <summary>
        /// Метод остановки работы потока
        /// </summary>
        public void Stop()
        {
            // Only sets CancellationPending. DoWork checks it after each written row, so a stop
            // takes effect between rows and has no effect once the upload stage has begun.
            _bgwExportToOIS.CancelAsync();
        }

    }

  
}
