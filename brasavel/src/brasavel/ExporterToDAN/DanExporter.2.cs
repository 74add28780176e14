/*
 * Exports the filtered rows of a grouping grid to a DAN text file on a background worker. Start
 * creates an empty file, filters the grid to the StartDateTime–EndDateTime range on its second
 * column, collects each column's DanTag into _foundDANTagsList and launches the worker. The
 * worker's DoWork writes a header from the project block and DANTags, then one line per row with
 * values matched to tags, and then a closing line. Progress and completion are forwarded through
 * ExportProgressChanged and ExportCompleted, and a cancelled run deletes the file. Stop requests
 * cancellation, which is checked after each row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.IO;
using System.Data;
using System.Globalization;
using Syncfusion.Windows.Forms.Grid.Grouping;
using brasavel.CustomStandartClasses;
using Syncfusion.Grouping;
using image;

namespace brasavel.ExporterToDAN
{
	public class DanExporter
	{
		/// <summary>
		/// Raised with this exporter as sender, either when the worker completes or directly by
		/// Start with Cancelled true when the file cannot be created.
		/// </summary>
		public event ExportCompletedEventHandler ExportCompleted;
		public delegate void ExportCompletedEventHandler(object sender, RunWorkerCompletedEventArgs e);

		/// <summary>
		/// Re-raises the worker's progress reports; ProgressPercentage carries a row index, not a
		/// percent.
		/// </summary>
		public event ExportProgressChangedEventHandler ExportProgressChanged;
		public delegate void ExportProgressChangedEventHandler(object sender, ProgressChangedEventArgs e);

		private BackgroundWorker _bgwExportToDan = new BackgroundWorker();
		private string _saveFilePath = string.Empty;
		private string _startDateTime = string.Empty;
		private string _endDateTime = string.Empty;

		private ProjectBlock _projectBlock;
		private GridGroupingControl _gridGroupingControl;
		/// <summary>
		/// DanTag strings of the grid columns, filled by Start and matched by substring when DoWork
		/// writes the tag header lines.
		/// </summary>
		private List<string> _foundDANTagsList = new List<string>();
		private List<string> _notFoundDANTagsList = new List<string>();
		private int _totalPercentage = 0;
		private string _progressMessage = string.Empty;

		#region Properties
		public BackgroundWorker BgwExportToDan
		{
			get { return _bgwExportToDan; }
			set { _bgwExportToDan = value; }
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
		/// <summary>
		/// Set by Start to the index of the last filtered row, which is the upper bound of the row
		/// indices reported as progress.
		/// </summary>
		public int TotalPercentage
		{
			get { return _totalPercentage; }
			set { _totalPercentage = value; }
		}

		public string ProgressMessage
		{
			get { return _progressMessage; }
		}
		#endregion
		
		public DanExporter(GridGroupingControl groupingGrid, ProjectBlock projectBlock)
		{
			_gridGroupingControl = groupingGrid;
			_projectBlock = projectBlock;
			Logger.InitLogger();

			InitBackgroundWorker();
		}

		/// <summary>
		/// Must run once before Start, because DoWork calls ReportProgress and Stop calls
		/// CancelAsync, and both need these flags enabled.
		/// </summary>
		private void InitBackgroundWorker()
		{
			_bgwExportToDan.WorkerReportsProgress = true;
			_bgwExportToDan.WorkerSupportsCancellation = true;			
			_bgwExportToDan.DoWork += new DoWorkEventHandler(_bgwExportToDan_DoWork);
			_bgwExportToDan.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_bgwExportToDan_RunWorkerCompleted);
			_bgwExportToDan.ProgressChanged += new ProgressChangedEventHandler(_bgwExportToDan_ProgressChanged);
		}
		
		/// <summary>
		/// Runs on the worker thread. It opens the file with FileMode.Open, so Start must have
		/// created it first. An exception here reaches RunWorkerCompleted as e.Error with Cancelled
		/// false, so the partial file is kept.
		/// </summary>
		private void _bgwExportToDan_DoWork(object sender, DoWorkEventArgs e)
		{
			FileStream fs = new FileStream(
				_saveFilePath,
				FileMode.Open,
				FileAccess.Write,
				FileShare.Write);
			StreamWriter sw = null;
			try
			{
			// All text is encoded in code page 866.
			sw = new StreamWriter(fs, Encoding.GetEncoding("cp866"));

			StringBuilder sb = new StringBuilder();
		
			//Заголовок файла********
			DataView dataView = (DataView)_gridGroupingControl.DataSource;

			//первое значение с кодом DAN, к той секунде, с которой начинается экспорт
			if (_gridGroupingControl.Table.FilteredRecords.Count == 0)
			{
				e.Cancel = true;
				return;
			}
			Record tempRecord = (_gridGroupingControl.Table.FilteredRecords[0]);			
			DateTime twoDAN = (DateTime)tempRecord.GetValue(dataView.Table.Columns[1].ColumnName);
			// Time of the first row in tenths of a second since midnight: 01:02:03 gives (3600 +
			// 120 + 3) * 10 = 37230.
			int oneDAN = (twoDAN.Hour * 3600 + twoDAN.Minute * 60 + twoDAN.Second) * 10;

			// First header line: the time code, then place, node and hole joined by underscores,
			// then the short date, then the time of the first row.
			sb.Append(oneDAN.ToString()).Append(";").Append("  ");
			sb.Append(_projectBlock.ImHead.Place.ToString()).Append("_");
			sb.Append(_projectBlock.ImHead.Node.ToString()).Append("_");
			sb.Append(_projectBlock.ImHead.Hole.ToString()).Append("_");
			sb.Append(twoDAN.ToShortDateString()).Append("_").Append(" ").Append(";");
			sb.Append(twoDAN.ToString("HH:mm:ss"));
			sb.Append(Environment.NewLine);
			// Second header line: the number of DAN tags followed by their names, separated by
			// spaces.
			sb.Append(DANTags.DanTagsArray.Length).Append(";").Append(" ");
			foreach (DANTag danTag in DANTags.DanTagsArray)
			{
				sb.Append(danTag.Name).Append(" ");
			}
			sb.Append(Environment.NewLine);

			//первое значение для даных: Время, в котором будет CдвЕМ время (от полуночи)
			bool isAdded = false;
			// The TIMD line is always written with its text. The loop below starts at index 1 and
			// writes the text of each other tag only when some found column tag contains the tag
			// name; otherwise the text field is left empty.
			sb.Append(';').Append("  ").Append(DANTags.TIMD.Name).Append(";").Append(" ").Append(DANTags.TIMD.Text).Append(Environment.NewLine);
			for (int i = 1; i < DANTags.DanTagsArray.Length; i++)
			{
				DANTag danTag = DANTags.DanTagsArray[i];					
				
				foreach (string foundTag in _foundDANTagsList)
				{
					if (foundTag.Contains(danTag.Name))
					{
						sb.Append(';').Append("  ").Append(danTag.Name).Append(";").Append(" ").Append(danTag.Text).Append(Environment.NewLine);
						isAdded = true;
						break;
					}
				}
				if (!isAdded)
				{
					sb.Append(';').Append("  ").Append(danTag.Name).Append(";").Append(" ").Append(Environment.NewLine);
				}
				// Reset so the next tag starts out unmatched.
				isAdded = false;
			}
			sw.Write(sb.ToString());
			
			string firstLineOfDANFile = "FLUID0 (" + oneDAN + ");__Блок Данных //, Смешанный журнал________";
			
			sw.WriteLine(firstLineOfDANFile);

			for (int i = 0; i < _gridGroupingControl.Table.FilteredRecords.Count; i++)
			{
				sb = new StringBuilder();
				e.Result = i;
				Record record = _gridGroupingControl.Table.FilteredRecords[i];

				double ia = 0.0;
				// A row whose value in the fifth column does not parse as a number is skipped and
				// writes no line.
				if (!double.TryParse(((VValueJ)(record.GetValue(dataView.Table.Columns[4].ColumnName))).ToString().Replace('.', ','), out ia))
					continue;
				
				DateTime date = (DateTime)record.GetValue(dataView.Table.Columns[1].ColumnName);
				TimeSpan SS = (date - twoDAN);
				double timeSpan = SS.TotalSeconds;
				// Whole seconds since the first row, times ten: a row 12.7 s later gets 120.
				// Unlike the closing line, oneDAN is not added here.
				int howDAN = ((int)SS.TotalSeconds) * 10;
				sb.Append(howDAN.ToString()).Append(" ");

				//Заполним строку файла
				for (int j = 1; j < DANTags.DanTagsArray.Length; j++)
				{
					// For each tag after TIMD, the first column from index 3 whose DanTag contains
					// the tag name supplies the value, so values follow the same tag order as the
					// header.
					string DanTag = DANTags.DanTagsArray[j].Name;
					for (int k = 3; k < dataView.Table.Columns.Count; k++)
					{
						string tabelValueName = dataView.Table.Columns[k].ColumnName;
						string variableType = ((DataColumnEx)dataView.Table.Columns[k]).DanTag;
						if (variableType.Contains(DanTag))
						{
							string value = ((VValueJ)record.GetValue(tabelValueName)).ToString().Trim();
							// Cells containing "##" are written as 0.0.
							if (value.Contains("##"))
							{
								value = "0.0";
							}
							if (DanTag == "RASI")
							{
								// RASI values are divided by 3.6 and written with four decimals,
								// so 36 becomes 10.0000.
								value = (double.Parse(value.Replace(',', '.'), CultureInfo.InvariantCulture)/3.6).ToString("f4").Replace(",", ".");
							}
							
							// Decimal commas are turned into dots, so every value uses a dot
							// separator.
							sb.Append((value).Replace(",",".")).Append(" ");
							break;
						}
						// This is reached only when no column matched, because a match breaks out
						// first. An unmatched tag therefore still gets a 0.0 placeholder and the
						// columns stay aligned. With three or fewer table columns, nothing is
						// written for any tag.
						if (k == dataView.Table.Columns.Count - 1)
						{
							if (!variableType.Contains(DanTag))
							{
								sb.Append("0.0").Append(" ");
							}
						}
					}
				}
				sw.WriteLine(sb.ToString());
				// Cancellation is checked only after a full row is written; RunWorkerCompleted
				// then deletes the cancelled file.
				if (_bgwExportToDan.CancellationPending) 
				{
					sw.Close();
					e.Cancel = true;
					Logger.Log.Info("DanExporter:Получен запрос на завершение экспорта от пользователя");
					return;
				}
				// Reports progress every 100 rows, passing the row index.
				if (i % 100 == 0)			
				{
					_bgwExportToDan.ReportProgress(i);
				}				
			}
			
			//конец файла******
			Record lastRecord = _gridGroupingControl.Table.FilteredRecords[_gridGroupingControl.Table.FilteredRecords.Count-1];
			DateTime lastDate = (DateTime)lastRecord.GetValue(dataView.Table.Columns[1].ColumnName);
			// The closing time code is absolute: oneDAN plus the last row's offset. For example,
			// 37230 with a last row one hour later gives 37230 + 36000 = 73230.
			int lastHowDAN = oneDAN + ((int)(lastDate - twoDAN).TotalSeconds) * 10;
			string lastLineOfDANFile = "PROCE9 (" + lastHowDAN + ");___Процесс завершен по команде________";
			sw.WriteLine(lastLineOfDANFile);
			}
			finally
			{
				// Closing the writer also closes the stream; the stream is closed on its own only
				// when the writer was never created.
				if (sw != null)
					sw.Close();
				else
					fs.Close();
			}
		}
		private void _bgwExportToDan_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			if (ExportProgressChanged != null)
			{
				ExportProgressChanged(sender, e);
			}
		}
		/// <summary>
		/// Runs on the thread that started the worker. A cancelled export, including one with an
		/// empty range, leaves no file behind.
		/// </summary>
		private void _bgwExportToDan_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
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

		/// <summary>
		/// Call only after SaveFilePath, StartDateTime and EndDateTime are set. If the file cannot
		/// be created, the error is shown in a message box and logged, and ExportCompleted fires as
		/// cancelled without starting the worker.
		/// </summary>
		public void Start()
		{
			try
			{
				Logger.Log.Info("DanExporter:Начато создание файла dan");
				FileStream fileStream = File.Create(_saveFilePath);
				fileStream.Close();
				Logger.Log.Info("DanExporter:Завершено создание файла dan");
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show((ex.Message), "Ошибка!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				Logger.Log.Error("DanExporter: " + ex.Message);
				if (ExportCompleted != null)
				{
					ExportCompleted(this, new RunWorkerCompletedEventArgs(null, null, true));
				}
				return;
			}

			// Resets the grid's visible columns and clears every record filter, so any filter the
			// user set is replaced by the date range filter below.
			_gridGroupingControl.TableDescriptor.VisibleColumns.Reset();
			_gridGroupingControl.TableDescriptor.RecordFilters.Clear();
			
			//Задаем условия фильтрации по столбцу дата-время
			RecordFilterDescriptor recordFilterDescriptor = new RecordFilterDescriptor();
			recordFilterDescriptor.Name = _gridGroupingControl.TableDescriptor.Columns[1].Name;
			recordFilterDescriptor.LogicalOperator = FilterLogicalOperator.And;
			// Both bounds are inclusive and are passed as strings.
			recordFilterDescriptor.Conditions.Add(FilterCompareOperator.GreaterThanOrEqualTo, _startDateTime.ToString());
			recordFilterDescriptor.Conditions.Add(FilterCompareOperator.LessThanOrEqualTo, _endDateTime.ToString());
			_gridGroupingControl.TableDescriptor.RecordFilters.Add(recordFilterDescriptor);

			_progressMessage = string.Empty;

			DataView dataView = (DataView)_gridGroupingControl.DataSource;
			_foundDANTagsList.Clear();
			// Collects columns from index 2 onward that have a non-empty DanTag. This range
			// includes column 2, which the row loop in DoWork does not read.
			for (int i = 2; i < dataView.Table.Columns.Count; i++)
			{
				string danTag = ((DataColumnEx)dataView.Table.Columns[i]).DanTag;
				string columnName = dataView.Table.Columns[i].ColumnName;
				
				if (danTag != "")
				{
					_foundDANTagsList.Add(danTag);
				}
			}

			_notFoundDANTagsList = DANTags.GetNotFoundXMLTagsAsString(_foundDANTagsList);
			
			// Index of the last row, which is -1 when the range is empty; DoWork then cancels.
			_totalPercentage = _gridGroupingControl.Table.FilteredRecords.Count - 1;
			_bgwExportToDan.RunWorkerAsync(_totalPercentage);
		}
		/// <summary>
		/// Only sets CancellationPending; the export stops after the row in progress.
		/// </summary>
		public void Stop()
		{
			_bgwExportToDan.CancelAsync();
		}
	}
}
