/*
 * Exports the filtered rows of a grouping grid to an XML file on a background worker and can
 * upload the result to a web service. Start writes a file with an empty root element, filters the
 * grid to the date range on its second column, and records which value tags the columns provide.
 * DoWork reloads the file, appends one element per row with project attributes and column values,
 * fills in tags missing from the columns, and saves. When IsExportToWebService is set, the saved
 * file is zlib-compressed, Base64-encoded, sent, and then deleted. Cancellation is checked after
 * each row, and a cancelled run deletes the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Xml;
using System.IO;
using System.Data;
using System.Globalization;
using Syncfusion.Windows.Forms.Grid.Grouping;
using brasavel.CustomStandartClasses;
using brasavel.LocalizationStringsResources;
using Syncfusion.Grouping;
using brasavel.IxnomexEHFParserWrapper;
using image;
using zlib;

namespace brasavel.ExporterToOIS
{
	public class OisExporter
	{
		/// <summary>
		/// Raised when the worker completes, or directly by Start with Cancelled true when the file
		/// cannot be created.
		/// </summary>
		public event ExportCompletedEventHandler ExportCompleted;		
		public delegate void ExportCompletedEventHandler(object sender, RunWorkerCompletedEventArgs e); 
		
		public event ExportProgressChangedEventHandler ExportProgressChanged; 		
		public delegate void ExportProgressChangedEventHandler(object sender, ProgressChangedEventArgs e); 

		private BackgroundWorker _bgwExportToOIS = new BackgroundWorker();
		private string _saveFilePath = string.Empty;
		private string _startDateTime = string.Empty;
		private string _endDateTime = string.Empty;
		private int _totalPercentage = 0;
		
		private ProjectBlock _projectBlock;
		private GridGroupingControl _gridGroupingControl;
		private bool _isExportToWebService = false;
		private string _webServiceUrl = string.Empty;
		private string _progressMessage = string.Empty;
		private List<string> _foundXMLTagsList = new List<string>();
		private List<string> _notFoundXMLTagsList = new List<string>();		
		/// <summary>
		/// Index of the row being processed. It is updated before each row, so it still names that
		/// row if the export fails there.
		/// </summary>
		private int _errorIndexRow = 0;

		#region Properties
		public int ErrorIndexRow
		{
			get { return _errorIndexRow; }
		}

		public BackgroundWorker BgwExportToOIS
		{
			get { return _bgwExportToOIS; }
			set { _bgwExportToOIS = value; }
		}
		public string SaveFilePath
		{
			get { return _saveFilePath; }
			set { _saveFilePath = value; }
		}
		public string StartDateTime
		{
			get { return _startDateTime; }
			set { _startDateTime = value; }
		}
		public string EndDateTime
		{
			get { return _endDateTime; }
			set { _endDateTime = value; }
		}
		public int TotalPercentage
		{
			get { return _totalPercentage; }
			set { _totalPercentage = value; }
		}

		/// <summary>
		/// When true, DoWork uploads the file to WebServiceUrl after saving it and then removes it
		/// locally.
		/// </summary>
		public bool IsExportToWebService
		{
			set { _isExportToWebService = value; }
			get { return _isExportToWebService; }
		}
		public string WebServiceUrl
		{
			get { return _webServiceUrl; }
			set { _webServiceUrl = value; }
		}

		/// <summary>
		/// Set during the upload phase just before each progress report, so a listener can read a
		/// stage message along with it; Start resets it to empty.
		/// </summary>
		public string ProgressMessage
		{
			get { return _progressMessage; }
		}


        #endregion

		public OisExporter(GridGroupingControl grouoingGrid, ProjectBlock projectBlock)
		{
			_gridGroupingControl = grouoingGrid;
			_projectBlock = projectBlock;
			Logger.InitLogger();
			
			InitBackgroundWorker();
		}

		private void InitBackgroundWorker()
		{
			_bgwExportToOIS.WorkerReportsProgress = true;
			_bgwExportToOIS.WorkerSupportsCancellation = true;
			_bgwExportToOIS.DoWork += new DoWorkEventHandler(_bgwExportToOIS_DoWork);
			_bgwExportToOIS.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_bgwExportToOIS_RunWorkerCompleted);
			_bgwExportToOIS.ProgressChanged += new ProgressChangedEventHandler(_bgwExportToOIS_ProgressChanged);
		}

		/// <summary>
		/// Runs on the worker thread and relies on Start having written the file with its root
		/// element. An exception reaches RunWorkerCompleted as e.Error with Cancelled false, so the
		/// file is kept.
		/// </summary>
		private void _bgwExportToOIS_DoWork(object sender, DoWorkEventArgs e)
		{
			Logger.Log.Info("OisExporter:Начато открытие файла xml");
			XmlDocument xmlNode = new XmlDocument();
			xmlNode.Load(_saveFilePath);
			Logger.Log.Info("OisExporter:Завершено открытие файла xml завершено");

			DataView dataView = (DataView)_gridGroupingControl.DataSource;
			
			Logger.Log.Info("OisExporter:Начат экспорт строк таблицы в файл");
			
			for (int i = 0; i < _gridGroupingControl.Table.FilteredRecords.Count; i++)
			{
				_errorIndexRow = i;
				e.Result = i;
				Record record = _gridGroupingControl.Table.FilteredRecords[i];

				double ia = 0.0;
				// A row whose fifth column does not parse as a number gets no element.
				if (!double.TryParse(((VValueJ)(record.GetValue(dataView.Table.Columns[4].ColumnName))).ToString().Replace('.', ','), out ia))
					continue;

				// Each row becomes an object element under the root. It carries well, cluster and
				// field from the project header, an empty area, and the row's date-time.
				XmlElement objectLevel = xmlNode.CreateElement(OISTags.Object);
				xmlNode.DocumentElement.AppendChild(objectLevel);

				XmlAttribute objectWell = xmlNode.CreateAttribute(OISTags.Well);
				objectWell.Value = _projectBlock.ImHead.Hole.ToString();
				objectLevel.Attributes.Append(objectWell);

				XmlAttribute objectArea = xmlNode.CreateAttribute(OISTags.Area);
				objectArea.Value = "";
				objectLevel.Attributes.Append(objectArea);

				XmlAttribute objectCluster = xmlNode.CreateAttribute(OISTags.Cluster);
				objectCluster.Value = _projectBlock.ImHead.Node.ToString();
				objectLevel.Attributes.Append(objectCluster);

				XmlAttribute objectField = xmlNode.CreateAttribute(OISTags.Field);
				objectField.Value = _projectBlock.ImHead.Place.ToString();
				objectLevel.Attributes.Append(objectField);

				XmlAttribute objectDate = xmlNode.CreateAttribute(OISTags.Date);
				string dateTimeColumnName = dataView.Table.Columns[1].ColumnName;
				// The date is formatted with the current culture.
				objectDate.Value = ((DateTime)record.GetValue(dateTimeColumnName)).ToString();
				objectLevel.Attributes.Append(objectDate);				

				//заполним таблицу значениями
				double iSum = 0;
				for (int j = 3; j < dataView.Table.Columns.Count; j++)
				{
					string tabelValueName = dataView.Table.Columns[j].ColumnName;
					// The attribute name is the part of the column Namespace before the first '-'.
					// Columns with an empty prefix are not exported.
					string valueName = dataView.Table.Columns[j].Namespace.Split('-')[0];
					string oisTag = ((DataColumnEx)dataView.Table.Columns[j]).OisTag;
					if (valueName != "")
					{
						XmlAttribute XMLValue = xmlNode.CreateAttribute(valueName);
						// Values are trimmed and decimal commas are turned into dots; "##" cells
						// become 0.0.
						XMLValue.Value = ((VValueJ)record.GetValue(tabelValueName)).ToString().Trim().Replace(",",".");
						if (XMLValue.Value.Contains("##"))
							XMLValue.Value = "0.0";
						objectLevel.Attributes.Append(XMLValue);
						//найдем сумму токов
						if (valueName.Contains('i'))
						{
							// Every attribute whose name contains a lowercase i is added to the
							// current sum; among the OISTags names, these are iPump, iaInPump,
							// ibInPump and icInPump. Values that do not parse add nothing.
							double iValue = 0.0;
							if (double.TryParse(XMLValue.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out iValue))
								iSum += iValue;
						}
					}
				}

				//добавим в файл данные для xml-тегов, которые не найдены в таблице
				if (_notFoundXMLTagsList.Count > 0)
				{
					// Each value tag missing from the columns is still written. iPump gets the sum
					// of the currents divided by three (10 + 11 + 12 gives 11), and every other
					// missing tag gets 0.
					for (int j = 0; j < _notFoundXMLTagsList.Count; j++)
					{
						string xmlTag = _notFoundXMLTagsList[j];
						XmlAttribute XMLValue = xmlNode.CreateAttribute(xmlTag);
						if (xmlTag == OISTags.I_Pump)
							XMLValue.Value = (iSum / 3).ToString().Replace(",", ".");
						else
							XMLValue.Value = "0";
						objectLevel.Attributes.Append(XMLValue);
					}
				}

				// Checked after the row's element is built. On cancellation the document is never
				// saved, and RunWorkerCompleted deletes the file.
				if (_bgwExportToOIS.CancellationPending)
				{
					e.Cancel = true;
					Logger.Log.Info("OisExporter:Получен запрос на завершение экспорта от пользователя");
					return;
				}
				// Progress is the row index, reported every 100 rows.
				if (i % 100 == 0)
				{
					_bgwExportToOIS.ReportProgress(i);
				}
			}

			// The file is written only after all rows are processed, so an interrupted export
			// leaves it as Start created it.
			xmlNode.Save(_saveFilePath);
			Logger.Log.Info("OisExporter:Завершен экспорт в файл, файл xml закрыт");
			
			//экспортируем в интернет
			if (_isExportToWebService == true)
			{
				Logger.Log.Info("OisExporter:Начат экспорт в Web");
				_progressMessage = OisExporterStrings.DataArchivingIsStarted;
				// Reports the total so progress reads as full while ProgressMessage names the
				// current stage.
				_bgwExportToOIS.ReportProgress(_totalPercentage);
				
				// zipPath names a .zip next to the XML file and is deleted after the upload.
				string zipPath = Path.Combine(Path.GetDirectoryName(_saveFilePath), Path.GetFileNameWithoutExtension(_saveFilePath)+".zip");
				//Делаем архивацию с помощью zlin.dll
				Logger.Log.Info("OisExporter: Начата архивация данных zlib");
				byte[] inputFile = File.ReadAllBytes(_saveFilePath);
				// The compressed bytes stay in memory and are sent as Base64 text.
				byte[] OutputFile = CompressData(inputFile);
				Logger.Log.Info("OisExporter: Завершена архивация данных zlib");
				
				//сделаем байт-строку передаваемой
				Logger.Log.Info("OisExporter: Начата кодирование в Base64");
				string fileContent = Convert.ToBase64String(OutputFile);
				Logger.Log.Info("OisExporter: Завершена кодирование в Base64");
				
				_progressMessage = OisExporterStrings.DataTransmissionIsStarted;
				_bgwExportToOIS.ReportProgress(_totalPercentage);
					
				Logger.Log.Info("OisExporter:Начата отправка сформированной строки на сервер через веб сервисный метод fileSave");
				WebServiceClient<IOisWebServiceClientChannel> wsClient = new WebServiceClient<IOisWebServiceClientChannel>(_webServiceUrl);
				// If the client reports an error, the export is marked cancelled: nothing is sent,
				// and RunWorkerCompleted deletes the saved XML file.
				if (true != wsClient.IsError)
				{
					//передаем данные на сервер
					wsClient.Channel.AnonymousFileSave(Path.GetFileName(_saveFilePath), fileContent);
				}
				else
				{
					e.Cancel = true;
					Logger.Log.Info("OisExporter: Ошибка в WebServiceClient. Завершение экспорта URL:" + _webServiceUrl);
					return;
				}

				_progressMessage = OisExporterStrings.DataTransmissionIsComplete;
				_bgwExportToOIS.ReportProgress(_totalPercentage);

				Logger.Log.Info("OisExporter:Завершена отправка на сервер строки данных");
				// After a successful send, the local XML file is removed.
				File.Delete(_saveFilePath);

				//передали файл на сервер, архивный файл удалим
				File.Delete(zipPath);
			}
		}

		//Делает архивацию файла
		public static byte[] CompressData(byte[] inData)
		{
			// Compresses at zlib's default level. finish writes the final block before the memory
			// stream is read, and ToArray runs before the using blocks dispose the streams.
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
		/// Распаковка файла
		/// </summary>
		/// <param name="inData"></param>
		/// <returns></returns>
		public static byte[] DecompressData(byte[] inData)
		{
			// Uses the same pipeline as CompressData, but the ZOutputStream is created without a
			// compression level, so it inflates what is written to it.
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
		/// Copies in 2000-byte chunks until Read returns 0, then flushes; empty input is only
		/// flushed.
		/// </summary>
		public static void CopyStream(System.IO.Stream input, System.IO.Stream output)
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
		/// A cancelled run, including one where the web client failed, deletes the XML file before
		/// ExportCompleted is raised with this exporter as sender.
		/// </summary>
		private void _bgwExportToOIS_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Cancelled == true)
			{
				File.Delete(_saveFilePath);
			}

			if (ExportCompleted != null)
			{
				ExportCompleted(this, e);
			}
		}

		private void _bgwExportToOIS_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			if (ExportProgressChanged != null)
			{
				ExportProgressChanged(sender, e);
			}
		}

		/// <summary>
		/// Call only after SaveFilePath and the date range are set. The file is created in code
		/// page 1251 with an empty data root element so that DoWork can load it. A failure is
		/// shown, logged and reported as a cancelled completion, without starting the worker.
		/// </summary>
		public void Start()
		{
			try
			{
				Logger.Log.Info("OisExporter:Начато создание файла xml");
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Encoding = Encoding.GetEncoding(1251);
				XmlWriter writer = XmlWriter.Create(_saveFilePath, settings);
				writer.WriteStartDocument();
				writer.WriteStartElement(OISTags.Data);
				writer.WriteEndElement();
				writer.Close();
				
				Logger.Log.Info("OisExporter:Завершено создание файла xml");
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show((ex.Message), "Ошибка!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				Logger.Log.Error("OisExporter: " + ex.Message);
				if (ExportCompleted != null)
				{
					ExportCompleted(this, new RunWorkerCompletedEventArgs(null, null, true));
				}
				return;
			}

			// Resets the visible columns and replaces any grid filters with an inclusive date-time
			// range on the second column.
			_gridGroupingControl.TableDescriptor.VisibleColumns.Reset();
			_gridGroupingControl.TableDescriptor.RecordFilters.Clear();

			//Задаем условия фильтрации по столбцу дата-время
			RecordFilterDescriptor recordFilterDescriptor = new RecordFilterDescriptor();
			recordFilterDescriptor.Name = _gridGroupingControl.TableDescriptor.Columns[1].Name;
			recordFilterDescriptor.LogicalOperator = FilterLogicalOperator.And;
			recordFilterDescriptor.Conditions.Add(FilterCompareOperator.GreaterThanOrEqualTo, _startDateTime.ToString());
			recordFilterDescriptor.Conditions.Add(FilterCompareOperator.LessThanOrEqualTo, _endDateTime.ToString());
			_gridGroupingControl.TableDescriptor.RecordFilters.Add(recordFilterDescriptor);						

			_progressMessage = string.Empty;

			DataView dataView = (DataView)_gridGroupingControl.DataSource;
			_foundXMLTagsList.Clear();
			// Columns from index 3 onward supply tag names from their Namespace prefix; these are
			// the same columns DoWork exports.
			for (int i = 3; i < dataView.Table.Columns.Count; i++)
			{
				string xmlTag = dataView.Table.Columns[i].Namespace.Split('-')[0];

				if (xmlTag != "")
				{
					_foundXMLTagsList.Add(xmlTag);
				}
			}

			_notFoundXMLTagsList = OISTags.GetNotFoundXMLTags(_foundXMLTagsList);
			
			// Index of the last row, used as the maximum progress value; it is -1 when the range
			// is empty.
			_totalPercentage = _gridGroupingControl.Table.FilteredRecords.Count - 1;
			_bgwExportToOIS.RunWorkerAsync(_totalPercentage);
		}

		/// <summary>
		/// Only requests cancellation; DoWork stops after the current row.
		/// </summary>
		public void Stop()
		{
			_bgwExportToOIS.CancelAsync();
		}
	}
}
