/*
 * Loads an archive image file on a BackgroundWorker and builds one tab page per kind of data in
 * the public tab control, picking one of two parsing paths by the file extension. The worker
 * parses each block and reports progress through TestWorker, which also returns true once
 * cancellation was requested. Each parsed DataSet or list goes to a Fill method through Invoke, so
 * every control is created on the UI thread while the worker waits. The parsed mixed journal is
 * reused by later stages to number launches, count stop causes and decide the Charts tab.
 * EndLoadImage counts the errors gathered in imerrors, stops the elapsed-time timer and closes the
 * dialog. Open the form with ShowDialogEx: it creates the chart control and starts the timer
 * before ShowDialog raises Load, and Load starts the worker.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Globalization;
using image;
using Parser;
using Settings;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using brasavel;
using brasavel.CustomGUIComponent;
using InfoPortalEX2.LocalizationStringsResources;
using InfoPortalEX2.Properties;
using brasavel.IxnomexEHFParserWrapper;
using brasavel.ParametersGridControl;
using brasavel.HelperClasses;

namespace InfoPortalEX2
{
	/// <summary>
	/// Окно для загрузки архива просмотра и печати
	/// </summary>
	public class LoadImageForm : Form
	{
		/// <summary>
		/// Chart control shared by the journal fill methods, which build the mixed-measure graph
		/// into it, and AddChartTabPage, which docks it into the Charts tab; ShowDialogEx replaces
		/// it with a fresh instance before loading starts.
		/// </summary>
		private ZGraph zg;                                     //Графическая составляющая
		/// <summary>
		/// Created and started in LoadImageForm_Load; DoLoadImage runs on its worker thread, while
		/// ProgressLoadImage and EndLoadImage run on the UI thread.
		/// </summary>
		private BackgroundWorker loadWorker;                   //Процесс обработки образа
		/// <summary>
		/// Supplied by the caller and not opened here; the Ixnomex path reads the header from it
		/// with ImageHead first and then the blocks with ImageTools.ReadBloks.
		/// </summary>
		private Stream stream;                                 //Поток чтения
		/// <summary>
		/// Only FoldersXML is read from it, to find candidate configuration files.
		/// </summary>
		private Setting config;                                //Все настройки
		/// <summary>
		/// Set only on the Orion path, from ImageFileName; FillJournalGrid_OrionARH uses its
		/// extension as the key for saved journal colours and filter buttons.
		/// </summary>
		private string FileName;
		/// <summary>
		/// Configuration chosen on the worker thread; FillMixedGrid_IxnomexARH keys journal settings
		/// on its file name, and EndLoadImage adds its error list to the counts, treating null as
		/// one critical error.
		/// </summary>
		private Beus beus;                                  //Конфигурационный файл
		/// <summary>
		/// Ticks taken when ShowDialogEx ran; the time spent in the configuration selection dialog
		/// is added to it, so the elapsed time shown leaves that wait out.
		/// </summary>
		private long startTimer;                            //Время обработки архива
		/// <summary>
		/// Passed unchanged to every IxnomexEHFImage parse call on the Orion path.
		/// </summary>
		private bool isDebugOrionMode;
		/// <summary>
		/// Written on the worker thread by CrateStandartForm_OrionARH and read later by the Orion
		/// fill methods, which run through Invoke after it is set.
		/// </summary>
		private ARHIVE_INFO ArhiveInfo;
		/// <summary>
		/// Parsers add to it by ref on the worker thread; EndLoadImage counts it and, on the Ixnomex
		/// path, merges the configuration's errors into it; button3 shows its contents.
		/// </summary>
		private ErrorList imerrors = new ErrorList();       //Ошибки, которые возникают при обработке

		/// <summary>
		/// Returns the same control as the tab field; its Tag holds the ProjectBlock set by
		/// DoLoadImage on the Ixnomex path and read by the launches, fast trends, diagrams and
		/// EndLoadImage code.
		/// </summary>
		public TabControlAdvEx TabControls => tab; //Ссылка на страницы отображения архива

		/// <summary>
		/// Every Fill method adds its page here; this control is not among the form's own controls,
		/// so the caller shows it through TabControls.
		/// </summary>
		public TabControlAdvEx tab = new TabControlAdvEx();   //Страницы архива

		/// <summary>
		/// Full path given to the constructor; its extension picks the Ixnomex or Orion branch in
		/// both DoLoadImage and EndLoadImage.
		/// </summary>
		private string ImageFileName = "";
		private StandartImage standartImage = new StandartImage();

		/// <summary>
		/// Delegates handed to Invoke from the worker thread; each is created just before its call,
		/// and one field may be reused for several methods with the same signature.
		/// </summary>
		private DelegateFillGridSettings_IxnomexARH DelegateFillSettings_IxnomexARH;
		private DelegateFillGridParametersCP DelegateFillParametersCP;
		private DelegateFillGridChSettings_IxnomexARH DelegateFillChSettings_IxnomexARH;
		private DelegateFillGridMeasures_IxnomexARH DelegateFillMeasures_IxnomexARH;
		private DelegateFillGridState_IxnomexARH DelegateFillState_IxnomexARH;
		private DelegateFillGridMixed_IxnomexARH DelegateFillMixed_IxnomexARH;
		private DelegateFillGridLaunches_IxnomexARH DelegateFillLaunches_IxnomexARH;
		private DelegateFillGridStartsStops_IxnomexARH DelegateFillStartsStops_IxnomexARH;
		private DelegateFillGridFastTrends_IxnomexARH DelegateFillFastTrends_IxnomexARH;
		private DelegateFillGridCounters_IxnomexARH DelegateFillCounters_IxnomexARH;
		private DelegateFillDiagramsChart_IxnomexARH DelegateFillDiagrams_IxnomexARH;
		private DelegateAddChartTabPage DelegateChartTabPage;
		private DelegateFillGridJournal_OrionARH DelegateFillJournal_OrionARH;
		private DelegateFillGridSettings_OrionARH DelegateFillSettings_OrionARH;
		private DelegateFillGridLaunches_OrionARH DelegateFillLaunches_OrionARH;
		private DelegateFillGridGraphNotes_OrionARH DelegateFillGraphNotes_OrionARH;
		private DelegateFillDiagramsChart_OrionARH DelegateFillDiagrams_OrionARH;
		#region Элементы интерфейса
		/// <summary>
		/// Обязательная переменная конструктора.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Timer timer1;
		private PictureBox pictureBox1;
		private PictureBox pictureBox2;
		#endregion

		/// <summary>
		/// Creates the chart control but sets no stream, file or settings, so loading through
		/// DoLoadImage needs the other constructor.
		/// </summary>
		public LoadImageForm()
		{
			InitializeComponent();
			zg = new ZGraph();
		}

		/// <summary>
		/// Stores the inputs the worker uses and shows the path, the name and zero counters; the
		/// worker itself starts only later, from the Load event.
		/// </summary>
		public LoadImageForm(Stream str, string file, Setting set, bool isDebugMode)
		{
			InitializeComponent();
			stream = str;
			config = set;
			isDebugOrionMode = isDebugMode;
			label3.Text = LoadImageFormStrings.FilePath + Path.GetDirectoryName(file);
			label2.Text = LoadImageFormStrings.FileName + Path.GetFileName(file);
			label5.Text = LoadImageFormStrings.Warnings + "0";
			label6.Text = LoadImageFormStrings.Errors + " 0";
			ImageFileName=file;
		}
		/// <summary>
		/// Closes the modal dialog with OK; ShowDialogEx disables the button and EndLoadImage
		/// enables it again.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Заполнение плитки смешанного журнала
		/// данными из таб. поля d_MIXED
		/// </summary>
		public void FillMixedGrid_IxnomexARH(DataSet ds)
		{
			// Start time for the duration written to the log below.
			System.DateTime dt1 = System.DateTime.Now;
			// With no tables no journal tab is added and zg gets no graph.
			if (ds.Tables.Count == 0) return;
			DataTable dtWork = ds.Tables[0]; // Смешанный журнал
			// The graph is built now; AddChartTabPage shows it later as the Charts tab.
			zg.CreateGraphMixedMesures(dtWork);
			JournalControl mixedJournal = new JournalControl();
			// The configuration file name is the key under which colours, visible columns and
			// filter buttons are saved, so beus must be set before this runs.
			var imageFormat = Path.GetFileName(beus.FileName);
			mixedJournal.DeserializeColorsSetting(imageFormat);
			// Cell style and covered range handlers are attached before the data source is bound
			// and the grid initialised.
			mixedJournal.GroupingGrid.QueryCellStyleInfo += new GridTableCellStyleInfoEventHandler(mixedJournal.GridGroupingForMixed_QueryCellStyleInfo_IxnomexARH);
			mixedJournal.GroupingGrid.QueryCoveredRange += new GridTableQueryCoveredRangeEventHandler(mixedJournal.GridGroupingForMixed_QueryCoveredRange_IxnomexARH);
			mixedJournal.GroupingGrid.Tag = LoadImageFormStrings.TabPageName_Journal;
			DataView dtv = new DataView(dtWork);
			mixedJournal.GroupingGrid.DataSource = dtv;
			mixedJournal.InitGroupingGridForMixedJournal_IxnomexARH();
			zg.GroupingGrid = mixedJournal.GroupingGrid;
			mixedJournal.DeserializeJournalVisibleColumns(imageFormat);
			mixedJournal.filterButtonsToolStrip.DeserializeFilterButtons(imageFormat);
			LoggerIP.Log.Info("FillMixedGrid_IxnomexARH: " + (System.DateTime.Now - dt1));
			TabPageAdv tpJournal = new TabPageAdv(LoadImageFormStrings.TabPageName_Journal);
			tpJournal.Name = LoadImageFormStrings.TabPageName_Journal;
			mixedJournal.Dock = System.Windows.Forms.DockStyle.Fill;
			tpJournal.Controls.Add(mixedJournal);
			tab.TabPages.Add(tpJournal);
			// The journal becomes the selected tab; pages added later do not change the selection.
			tab.SelectedTab = tpJournal;
			tab.Invalidate(true);
		}
		/// <summary>
		/// Заполнение плитки "Конфигурация/Изменения конфигурации" данными из таблиц
		/// settings_[n]
		/// </summary>
		public void FillSettingsGrid_IxnomexARH(DataSet settingsDataSetAV, DataSet journalDataSetAV)
		{
			// Inner tab control holding the change history page first, then one page per settings
			// table.
			TabControlAdvEx tbSettings = new TabControlAdvEx();
			if (journalDataSetAV != null && journalDataSetAV.Tables.Count > 2)
			{
				// Table 2 of the journal data set is the settings change history shown on the
				// first page.
				DataTable dtJournal = journalDataSetAV.Tables[2];
				TabPageAdvEx tpJournal = new TabPageAdvEx();
				tpJournal.Text = dtJournal.TableName;
				tpJournal.Name = dtJournal.TableName;
				GridGroupingControl gridSettings = new GridGroupingControl();
				DataView dtv = new DataView(dtJournal);
				gridSettings.DataSource = dtv;
				gridSettings.Tag = dtJournal.TableName;                       // Tag = заголовок вкладки
				GroupingGridInitializer.InitGroupingGridForSettingChanging(ref gridSettings);
				tpJournal.Controls.Add(gridSettings);
				tbSettings.TabPages.Add(tpJournal);
			}

			// The last settings table is left out here because FillParametersGrid_IxnomexARH shows
			// it as the current parameters tab; with three tables, indexes 0 and 1 get pages.
			for (int i = 0; i < settingsDataSetAV.Tables.Count-1; i++)
			{		
				var dt = settingsDataSetAV.Tables[i];
				TabPageAdvEx tpSettings = new TabPageAdvEx();
				tpSettings.Text = dt.TableName;
				tpSettings.Name = dt.TableName;
				GridGroupingControl gridSettings = new GridGroupingControl();
				gridSettings.Tag = LoadImageFormStrings.TabPageName_Settings + "-" + dt.TableName;
				gridSettings.Dock = System.Windows.Forms.DockStyle.Fill;
				var dtv = new DataView(dt);
				gridSettings.DataSource = dtv;
				GroupingGridInitializer.InitGroupingGridForSetting(ref gridSettings);
				tpSettings.Controls.Add(gridSettings);
				tbSettings.TabPages.Add(tpSettings);
			}
			// One top-level Settings tab wraps the inner tab control.
			TabPage tpSettingsTab = new TabPage(LoadImageFormStrings.TabPageName_Settings);
			tpSettingsTab.Controls.Add(tbSettings);
			tbSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			tab.TabPages.Add(tpSettingsTab);		
		}

		/// <summary>
		/// Заполнение плитки "Текущие параметры" данными из таблиц
		/// "Измерения", "Состояния"
		/// </summary>
		public void FillParametersGrid_IxnomexARH(DataSet parametersDataSetAV, DataSet journalDataSetAV)
		{
			// Called with the settings data set even when its parse returned null, so null just
			// skips the tab.
			if (parametersDataSetAV == null) return;
			// The last table of the settings data set is the parameter table that
			// FillSettingsGrid_IxnomexARH leaves out.
			DataView dtv = new DataView(parametersDataSetAV.Tables[parametersDataSetAV.Tables.Count - 1]);
			ParametersControl pc = new ParametersControl(ControlMode.IXNOMEX_ARH, dtv, null);
			TabPage tpMeasures = new TabPage(LoadImageFormStrings.TabPageName_Parameters);
			tpMeasures.Controls.Add(pc);
			pc.Dock = System.Windows.Forms.DockStyle.Fill;
			tab.TabPages.Add(tpMeasures);
		}
		/// <summary>
		/// Заполняет вкладку пусков.
		/// </summary>
		/// <param name="launchesList">Данные о пуске.</param>
		/// <param name="journalDataSet">Таблицы журнала.</param>
		public void FillLaunches_IxnomexARH(List<DataForLaunches> launchesList, DataSet journalDataSet)
		{
			// Launches are numbered only when both the list and the journal have data; the
			// launches tab is added either way.
			if (launchesList != null && launchesList.Count != 0 && journalDataSet !=null && journalDataSet.Tables.Count > 0)
			{
				var journalTable = journalDataSet.Tables[0];
				DataView dView = new DataView(journalTable);
				for (int i = 0; i < launchesList.Count; i++)
				{
					DateTime dateLaunches = launchesList[i].DateTimeLaunches;
					// Sorting the view by the journal's second column, the timestamp, lets Find
					// look up the exact launch time.
					dView.Sort = journalTable.Columns[1].ColumnName;
					// Find returns the view index of a row whose sort key equals the launch time,
					// or -1 when none matches.
					int rowNumber = dView.Find(dateLaunches);
					if (rowNumber >= 0)
					{
						var dataRow = dView[rowNumber].Row;
						// Journal column 0 gives the launch its record number and column 5 its
						// text.
						launchesList[i].Number = Convert.ToInt32(dataRow[0]);
						launchesList[i].LaunchesName = dataRow[5].ToString();
					}
				}
			}
			LaunchesControl lcStarts = new LaunchesControl();
			// The ProjectBlock comes from the tab Tag, which DoLoadImage sets before any block is
			// parsed.
			lcStarts.ProjectBlock = (ProjectBlock)TabControls.Tag;
			lcStarts.AddLaunches(launchesList);
			TabPage tpStarts = new TabPage(LoadImageFormStrings.TabPageName_StartingCharacteristics);
			tpStarts.Name = LoadImageFormStrings.TabPageName_StartingCharacteristics;
			lcStarts.Dock = DockStyle.Fill;
			tpStarts.Controls.Add(lcStarts);
			tab.TabPages.Add(tpStarts);
			tab.Invalidate(true);
		}
		/// <summary>
		/// Заполнение плитки "Пуски/остановы" данными из таблиц
		/// d_DAYS, d_WORK, d_STATE
		/// </summary>
		public void FillStartsStopsGrid_IxnomexARH(DataSet journalDataSet)
		{
			// Table 1 of the mixed journal data set holds the per-day rows.
			if (journalDataSet.Tables.Count == 0) return;
			DataTable daysTable = journalDataSet.Tables[1];     // Дни
			TabPageEx dpm = new TabPageEx(0);     // Дневные суммы (0) или максимумы (1)
			GridGroupingControl gridDpm = dpm.GroupingGrid;
			DataView dtvDays = new DataView(daysTable);
			gridDpm.DataSource = dtvDays;
			gridDpm.Tag = daysTable.TableName;                         // Tag = заголовок вкладки
			dpm.InitGroupingGridForStartsStops();
			TabPage tpStartsStops = new TabPage(LoadImageFormStrings.TabPageName_StartsStops);
			tpStartsStops.Name = LoadImageFormStrings.TabPageName_StartsStops;
			gridDpm.Dock = System.Windows.Forms.DockStyle.Fill;
			// The grid is taken out of the TabPageEx and placed on a plain TabPage; the TabPageEx
			// is used only to build and set up the grid.
			tpStartsStops.Controls.Add(gridDpm);
			tab.TabPages.Add(tpStartsStops);
			tab.Invalidate(true);
		}

		/// <summary>
		/// Заполнение плитки "Диаграммы" данными из таблиц
		/// d_MEASURES
		/// </summary>
		public void FillDiagrams_IxnomexARH(DataSet settingsDataSet, DataSet journalDataSet, ProjectBlock projectBlock)
		{
			DiagramsControl dc = new DiagramsControl();
			// These defaults of "0" stay when no matching counter row is found.
			string hoursWork = "0";
			string minutesWork = "0";
			string hoursStop = "0";
			string minutesStop = "0";
			TabPageEx dpm = new TabPageEx(0);     // Дневные суммы (0) или максимумы (1)
			GridGroupingControl gridDpm = dpm.GroupingGrid;
			DataTable dtMeters = new DataTable();
			// Scans every settings table except the last, the parameters table; the last one whose
			// name contains Meters in either case is copied, and when none matches the table stays
			// empty and no counter is read.
			for (int i = 0; settingsDataSet != null && i < settingsDataSet.Tables.Count - 1; i++)
			{
				DataTable dt = settingsDataSet.Tables[i];
				if (dt.TableName.Contains(LoadImageFormStrings.Meters) || dt.TableName.Contains(LoadImageFormStrings.Meters.ToLower()))
				{
					dtMeters = dt.Copy();
				}
			}
			// Columns used: 1 is the counter name, 2 its value and 3 its unit text.
			for (int r = 0; r < dtMeters.Rows.Count; r++)
			{
				var row = dtMeters.Rows[r];
				// When the unit holds HourShort, the value is either hours and minutes joined by
				// HourShort and ending in MinuteShort, split into its two parts, or plain hours
				// with the minutes set to "00".
				if (row[1].ToString() == LoadImageFormStrings.TotalWorkTimeCounters && row[3].ToString().Contains(LoadImageFormStrings.HourShort))
				{
					if (row[2].ToString().Contains(LoadImageFormStrings.HourShort))
					{
						// Example: a value made of 12, HourShort, 30 and MinuteShort splits into
						// "12" and "30" once MinuteShort is removed.
						hoursWork = row[2].ToString().Split(new string[] { LoadImageFormStrings.HourShort }, StringSplitOptions.None)[0];
						minutesWork = row[2].ToString().Split(new string[] { LoadImageFormStrings.HourShort }, StringSplitOptions.None)[1].Replace(LoadImageFormStrings.MinuteShort, "");
					}
					else
					{
						hoursWork = row[2].ToString();
						minutesWork = "00";
					}
				}
				if (row[1].ToString() == LoadImageFormStrings.TotalStopTimeCounters && row[3].ToString().Contains(LoadImageFormStrings.HourShort))
				{
					if (row[2].ToString().Contains(LoadImageFormStrings.HourShort))
					{
						hoursStop = row[2].ToString().Split(new string[] { LoadImageFormStrings.HourShort }, StringSplitOptions.None)[0];
						minutesStop = row[2].ToString().Split(new string[] { LoadImageFormStrings.HourShort }, StringSplitOptions.None)[1].Replace(LoadImageFormStrings.MinuteShort, "");
					}
					else
					{
						hoursStop = row[2].ToString();
						minutesStop = "00";
					}
				}
				// When the unit lacks HourShort, hours and minutes come from separate rows: a
				// value holding HourFull sets the hours string and one holding MinuteShort sets
				// the minutes string, each taken whole.
				if (row[1].ToString() == LoadImageFormStrings.TotalWorkTimeCounters && !row[3].ToString().Contains(LoadImageFormStrings.HourShort) && row[2].ToString().Contains(LoadImageFormStrings.HourFull))
				{
					hoursWork = row[2].ToString();
				}
				if (row[1].ToString() == LoadImageFormStrings.TotalWorkTimeCounters && !row[3].ToString().Contains(LoadImageFormStrings.HourShort) && row[2].ToString().Contains(LoadImageFormStrings.MinuteShort))
				{
					minutesWork = row[2].ToString();
				}
				if (row[1].ToString() == LoadImageFormStrings.TotalStopTimeCounters && !row[3].ToString().Contains(LoadImageFormStrings.HourShort) && row[2].ToString().Contains(LoadImageFormStrings.HourFull))
				{
					hoursStop = row[2].ToString();
				}
				if (row[1].ToString() == LoadImageFormStrings.TotalStopTimeCounters && !row[3].ToString().Contains(LoadImageFormStrings.HourShort) && row[2].ToString().Contains(LoadImageFormStrings.MinuteShort))
				{
					minutesStop = row[2].ToString();
				}
			}
			// Built before the journal check, so the work and stop chart is created even when no
			// journal tables follow.
			dc.CreateStartStopChart(projectBlock,null, hoursWork, minutesWork, hoursStop, minutesStop);
			// With no journal tables the method returns here and no Diagrams tab is added.
			if (journalDataSet.Tables.Count == 0) return;
			DataTable loadTable = journalDataSet.Tables[0];      // Замеры
			// The fourth enumeration of the configuration lists the stop causes charted below.
			EnumItem stopCausesEnum = projectBlock.Beus.Enums[3];
			Dictionary<string, List<double>> stopCauseValues = new Dictionary<string, List<double>>();
			for (int i = 0; i < stopCausesEnum.Values.Count; i++)    //для корректного отображения столбчатой диаграмы. Добавляем элементы c нулливыми значениями.
			{
				// Keys are built from LoadImageFormStrings.Stop, a colon and the trimmed cause
				// name, the same form that journal texts are matched against below.
				ValueEnum v = stopCausesEnum.Values[i];
				if (!stopCauseValues.ContainsKey(LoadImageFormStrings.Stop + ":" + v.Name.Trim()))  //добавляем только если таких нет
				{
					var list = new List<double>();
					list.Add(0);
					stopCauseValues.Add(LoadImageFormStrings.Stop + ":" + v.Name.Trim(), list);
				}
			}
			for (int r = 0; r < loadTable.Rows.Count; r++)
			{
				var row = loadTable.Rows[r];
				string check = "";
				// Texts in column 2 without the Stop word are not counted.
				if (row[2].ToString().Contains(LoadImageFormStrings.Stop))
				{
					// A text containing an underscore is cut at its first dot; a text without one
					// is used whole after trimming.
					if (row[2].ToString().Contains("_"))
					{
						check = row[2].ToString().Trim();
						int size = 0;
						while (size < check.Length && check[size] != '.')
						{
							size++;
						}
						check = check.Substring(0, size);
					}
					else
					{
						check = row[2].ToString().Trim();
					}
				}
				if (stopCauseValues.ContainsKey(check))
				{
					// Each match adds one to the single element of the cause's list, so three
					// journal rows naming the same cause give a bar of 3.
					stopCauseValues[check][0]++;
				}
			}
			// Counts for every cause, zeros included, go to the shutdown causes chart.
			dc.CrateCausesShutdownsChart(projectBlock, null, stopCauseValues);
			TabPage tpGraph = new TabPage(LoadImageFormStrings.TabPageName_Diagrams);
			tpGraph.Name = LoadImageFormStrings.TabPageName_Diagrams;
			dc.Dock = DockStyle.Fill;
			tpGraph.Controls.Add(dc);
			tab.TabPages.Add(tpGraph);
			tab.Invalidate(true);
		}
		/// <summary>
		/// Adds every fast-trend archive to one chart control and selects the first; a null or
		/// empty list adds no tab.
		/// </summary>
		public void FillFastTrends_IxnomexARH(List<DataForFastTrends> lds)
		{
			if (lds != null && lds.Count != 0)
			{
				ZGraphFT zgft = new ZGraphFT();
				ProjectBlock projectBlock = (ProjectBlock)TabControls.Tag;
				zgft.CurrentProjectBlock = projectBlock;
				zgft.Dock = DockStyle.Fill;
				for (int i = 0; i < lds.Count; i++)
				{
					zgft.AddFastArchive(lds[i]);
				}
				zgft.Selected(lds[0]);
				TabPage tpFastTrends = new TabPage(LoadImageFormStrings.TabPageName_FastTrends);
				tpFastTrends.Controls.Add(zgft);
				tab.TabPages.Add(tpFastTrends);
				tab.Invalidate(true);

			}
		}
		/// <summary>
		/// Создание таблицы со значениями показаний счетчиков за сутки.
		/// </summary>
		/// <param name="ds">Исходная таблица из образа архива, которая содержит информацию о счетчиках.</param>
		/// <returns>Заполненная таблица.</returns>
		private DataTable CreateDataTableForDayCounter_IxnomexARH(DataSet ds)
		{
			// Works on a copy of table 0, so removing the TYPE column leaves the parsed data set
			// as it was; an empty source gives a new table with no columns.
			if (ds.Tables.Count == 0) return new DataTable();
			DataTable dtDayCounter = ds.Tables[0].Copy();
			if (dtDayCounter.Rows.Count == 0) return new DataTable();
			dtDayCounter.Columns.Remove("TYPE");
			return dtDayCounter;
		}
		/// <summary>
		/// Создание таблицы со значениями накопительных показаний счетчиков за сутки.
		/// </summary>
		/// <param name="ds">Исходная таблица из образа архива, которая содержит информацию о счетчиках</param>
		/// <returns>Заполненная таблица.</returns>
		private DataTable CreateDataTableForSumCounter_IxnomexARH(DataSet ds)
		{
			// Uses table 1, the accumulated readings, and keeps only its last row.
			if (ds.Tables.Count == 0) return new DataTable();
			DataTable dtSumCounter = ds.Tables[1].Copy();
			if (dtSumCounter.Rows.Count == 0) return new DataTable();
			int count = dtSumCounter.Rows.Count;
			// Removing at index 0 count-1 times leaves only the last row: with 5 rows, four are
			// removed and the fifth remains.
			for (int i = 0; i < count - 1; i++)
			{
				dtSumCounter.Rows.RemoveAt(0);
			}
			dtSumCounter.Columns.Remove("TYPE");
			return dtSumCounter;
		}
		/// <summary>
		/// Созздание таблицы со значениями показаний счетчиков без накопления
		/// </summary>
		/// <param name="ds">Исходная таблица из образа архива, которая содержит информацию о счетчиках.</param>
		/// <returns>Заполненная таблица.</returns>
		private DataTable CreateDataTableForDiffCounter_IxnomexARH(DataSet ds)
		{
			if (ds.Tables.Count == 0) return new DataTable();
			// Copy of table 0 without TYPE; its schema is cloned for the result, so columns 0 to 5
			// keep their order.
			DataTable dt = ds.Tables[0].Copy();
			if (dt.Rows.Count == 0) return new DataTable();
			dt.Columns.Remove("TYPE");
			DataTable dtDiffCounters = dt.Clone();
			// Each output row is a reading minus the previous one, so N input rows give N-1 rows
			// and the first row has no output; columns 0 and 1 come from the later row.
			for (int i = 1; i < dt.Rows.Count; i++)
			{
				DataRow row = dtDiffCounters.NewRow();
				row[0] = dt.Rows[i][0];
				row[1] = dt.Rows[i][1];
				// Example: 10.5 followed by 12.25 in column 2 gives 1.75; columns 2 to 5 must
				// convert to double, and each difference is rounded to three places.
				row[2] = Math.Round((Convert.ToDouble(dt.Rows[i][2]) - Convert.ToDouble(dt.Rows[i - 1][2])), 3);
				row[3] = Math.Round((Convert.ToDouble(dt.Rows[i][3]) - Convert.ToDouble(dt.Rows[i - 1][3])), 3);
				row[4] = Math.Round((Convert.ToDouble(dt.Rows[i][4]) - Convert.ToDouble(dt.Rows[i - 1][4])), 3);
				row[5] = Math.Round((Convert.ToDouble(dt.Rows[i][5]) - Convert.ToDouble(dt.Rows[i - 1][5])), 3);
				dtDiffCounters.Rows.Add(row);
			}
			return dtDiffCounters;
		}
		/// <summary>
		/// Заполнения вкладки со счетчиками
		/// </summary>
		/// <param name="electricCountersDataSetAV"></param>
		public void FillCounters_IxnomexARH(DataSet electricCountersDataSetAV)
		{
			// Nothing is added when the data set has no tables or table 0 has no rows.
			if (electricCountersDataSetAV.Tables.Count == 0) return;
			if (electricCountersDataSetAV.Tables[0].Rows.Count != 0)
			{
				TabControlAdvEx tabElectricCounters = new TabControlAdvEx();
				// Three views built from the same data set: daily readings, daily differences and
				// the last accumulated row.
				DataView dtvDay = new DataView(CreateDataTableForDayCounter_IxnomexARH(electricCountersDataSetAV));
				DataView dtvSum = new DataView(CreateDataTableForSumCounter_IxnomexARH(electricCountersDataSetAV));
				DataView dtvDiff = new DataView(CreateDataTableForDiffCounter_IxnomexARH(electricCountersDataSetAV));
				//		 счётчики daily
				CounterControl dayCounters = new CounterControl();
				// The data source and Tag are set before InitGroupingGridForElectricCounters runs,
				// and CreateBars draws from the view's underlying table.
				dayCounters.GroupingGridDayCounters.DataSource = dtvDay;
				dayCounters.GroupingGridDayCounters.Tag = LoadImageFormStrings.ElectricityMeter_Daily;
				dayCounters.InitGroupingGridForElectricCounters();
				dayCounters.CreateBars(dtvDay.Table);
				dayCounters.Dock = DockStyle.Fill;
				TabPageAdv tpDayCounters = new TabPageAdv();
				tpDayCounters.Text = LoadImageFormStrings.TabPageName_Daily;
				tpDayCounters.Name = LoadImageFormStrings.TabPageName_Daily;
				tpDayCounters.Controls.Add(dayCounters);
				tabElectricCounters.TabPages.Add(tpDayCounters);
				//		 счётчики daily diff
				CounterControl diffCounters = new CounterControl();
				diffCounters.GroupingGridDayCounters.DataSource = dtvDiff;
				diffCounters.GroupingGridDayCounters.Tag = LoadImageFormStrings.ElectricityMeter_DailyWithoutAccumulation;
				diffCounters.InitGroupingGridForElectricCounters();
				diffCounters.CreateBars(dtvDiff.Table);
				diffCounters.Dock = DockStyle.Fill;
				TabPageAdv tpDiffCounters = new TabPageAdv();
				tpDiffCounters.Text = LoadImageFormStrings.TabPageName_DailyWithoutAccumulation;
				tpDiffCounters.Name = LoadImageFormStrings.TabPageName_DailyWithoutAccumulation;
				tpDiffCounters.Controls.Add(diffCounters);
				tabElectricCounters.TabPages.Add(tpDiffCounters);
				TabPageAdvEx tpTotal = new TabPageAdvEx();          //счётчики total
				tpTotal.Text = LoadImageFormStrings.TabPageName_Total;
				tpTotal.Name = LoadImageFormStrings.TabPageName_Total;
				// TabPageAdvEx supplies its own grid as its first control; that grid is reused,
				// and after Clear it is added back as the page's only child.
				var gridTotal = (tpTotal.Controls[0]) as GridGroupingControl;
				gridTotal.DataSource = dtvSum;
				gridTotal.Tag = LoadImageFormStrings.ElectricityMeter_Total;
				gridTotal.Dock = DockStyle.Fill;
				GroupingGridInitializer.InitGroupingGridForElectricCounters(ref gridTotal);
				tpTotal.Controls.Clear();
				tpTotal.Controls.Add(gridTotal);
				tabElectricCounters.TabPages.Add(tpTotal);
				TabPageAdv tpElectricityCounters = new TabPageAdv();
				tpElectricityCounters.Text = LoadImageFormStrings.TabPageName_ElectricityMeter;
				tpElectricityCounters.Name = LoadImageFormStrings.TabPageName_ElectricityMeter;
				tabElectricCounters.Dock = System.Windows.Forms.DockStyle.Fill;
				tpElectricityCounters.Controls.Add(tabElectricCounters);
				tab.TabPages.Add(tpElectricityCounters);
				tab.Invalidate(true);
			}
		}

		/// <summary>
		/// ЗАполнения плитки смешанного журнала
		/// c образа орион-архива.
		/// </summary>
		/// <param name="ds"></param>
		public void FillJournalGrid_OrionARH(DataSet ds)
		{
			// Table 0 is the mixed journal; unlike the Ixnomex variant there is no empty check, so
			// the data set must hold at least one table.
			DataTable journalTable = ds.Tables[0];
			zg.CreateGraphMixedMesures_IxnomexEHF(journalTable);
			JournalControl mixedJournal = new JournalControl();
			mixedJournal.IsEHF = true;
			// Saved colours and filter buttons are keyed by the archive's extension, taken from
			// FileName set in CrateStandartForm_OrionARH.
			var imageFormat = Path.GetExtension(FileName);
			mixedJournal.DeserializeColorsSetting(imageFormat);
			mixedJournal.GroupingGrid.QueryCellStyleInfo += new GridTableCellStyleInfoEventHandler(mixedJournal.GridGroupingForMixed_QueryCellStyleInfo_OrionARH);
			mixedJournal.GroupingGrid.QueryCoveredRange += new GridTableQueryCoveredRangeEventHandler(mixedJournal.GridGroupingForMixed_QueryCoveredRange_OrionARH);
			mixedJournal.GroupingGrid.Tag = LoadImageFormStrings.TabPageName_Journal;
			DataView dtv = new DataView(journalTable);
			mixedJournal.GroupingGrid.DataSource = dtv;
			mixedJournal.InitGroupingGridForMixedJournal_OrionARH();
			mixedJournal.filterButtonsToolStrip.DeserializeFilterButtons(imageFormat);
			TabPageAdv tpJournal = new TabPageAdv(LoadImageFormStrings.TabPageName_Journal);
			tpJournal.Name = LoadImageFormStrings.TabPageName_Journal;
			mixedJournal.Dock = System.Windows.Forms.DockStyle.Fill;
			tpJournal.Controls.Add(mixedJournal);
			tab.TabPages.Add(tpJournal);
			tab.SelectedTab = tpJournal;
			tab.Invalidate(true);
		}
		/// <summary>
		/// Заполнения вкладки журнала осталных таблиц
		/// c образ орион-архива.
		/// </summary>
		/// <param name="ds"></param>
		public void FillJournalTabGrid_OrionARH(DataSet ds)
		{
			// Each table becomes its own top-level tab titled with the table name, placed after
			// the pages already added.
			for (int n = 0; n < ds.Tables.Count; n++)
			{
				DataTable dt = ds.Tables[n];
				GridGroupingControl gridGroupingControl = new GridGroupingControl();
				DataView dtvMixed = new DataView(dt);
				gridGroupingControl.DataSource = dtvMixed;
				gridGroupingControl.Dock = DockStyle.Fill;
				GroupingGridInitialization gridInitFor12Journals = new GroupingGridInitialization();
				gridInitFor12Journals.InitGroupingGridForJournalTab12_OrionARH(gridGroupingControl);
				gridGroupingControl.Tag = dt.TableName;
				var tpMixedJournal = new TabPageAdv(dt.TableName);
				tpMixedJournal.Name = dt.TableName;
				gridGroupingControl.Dock = DockStyle.Fill;
				tpMixedJournal.Controls.Add(gridGroupingControl);
				tab.TabPages.Add(tpMixedJournal);
			}
		}
		/// <summary>
		/// Заполнения вкладки параметров.
		/// c образ орион-архива.
		/// </summary>
		/// <param name="parametersDataSetAV"></param>
		public void FillParametersGrid_OrionARH(DataSet parametersDataSetAV)
		{
			// Only table 0 is shown, in IXNOMEX_EHF mode.
			DataView dtv = new DataView(parametersDataSetAV.Tables[0]);
			ParametersControl pc = new ParametersControl(ControlMode.IXNOMEX_EHF, dtv, null);
			TabPageAdv tpParameters = new TabPageAdv(LoadImageFormStrings.TabPageName_Parameters);
			tpParameters.Controls.Add(pc);
			pc.Dock = System.Windows.Forms.DockStyle.Fill;
			tab.TabPages.Add(tpParameters);
		}
		/// <summary>
		/// Заполнения вкладки конфигурации орион-архива.
		/// </summary>
		/// <param name="settingsDataSetAV"></param>
		/// <param name="journalDataSetAV"></param>
		public void FillSettingsGrid_OrionARH(DataSet settingsDataSetAV, DataSet journalDataSetAV)
		{
			TabControlAdvEx tbSettings = new TabControlAdvEx();
			// The change history page is added only when journal table 1 carries the
			// SettingsChanges name; unlike the Ixnomex path, every settings table below gets a
			// page.
			if (journalDataSetAV != null && journalDataSetAV.Tables.Count >= 2 && journalDataSetAV.Tables[1].TableName.Equals(LoadImageFormStrings.TabPageName_SettingsChanges))
			{
				DataTable dt = journalDataSetAV.Tables[1];
				TabPageAdvEx tpSettings = new TabPageAdvEx();
				tpSettings.Text = dt.TableName;
				tpSettings.Name = dt.TableName;
				GridGroupingControl gridSettings = new GridGroupingControl();
				gridSettings.Dock = DockStyle.Fill;
				DataView dtv = new DataView(dt);
				gridSettings.DataSource = dtv;
				gridSettings.Tag = dt.TableName;
				tpSettings.Controls.Add(gridSettings);
				GroupingGridInitializer.InitGroupingGridForSettingChanging(ref gridSettings);
				tbSettings.TabPages.Add(tpSettings);
			}
			for (int i = 0; i < settingsDataSetAV.Tables.Count; i++)
			{
				DataTable dt = settingsDataSetAV.Tables[i];
				TabPageAdvEx tpSettings = new TabPageAdvEx();
				tpSettings.Text = dt.TableName;
				tpSettings.Name = dt.TableName;
				GridGroupingControl gridSettings = new GridGroupingControl();
				gridSettings.Tag = LoadImageFormStrings.TabPageName_Settings + "-" + dt.TableName;
				gridSettings.Dock = DockStyle.Fill;
				DataView dtv = new DataView(dt);
				gridSettings.DataSource = dtv;
				tpSettings.Controls.Add(gridSettings);
				GroupingGridInitializer.InitGroupingGridSettings_IxnomexEHF(ref gridSettings);
				tbSettings.TabPages.Add(tpSettings);
			}
			TabPageAdv tpSettingsTab = new TabPageAdv(LoadImageFormStrings.TabPageName_Settings);
			tpSettingsTab.Controls.Add(tbSettings);
			tbSettings.Dock = DockStyle.Fill;
			tab.TabPages.Add(tpSettingsTab);
		}
		/// <summary>
		/// Заполнения вкладки диаграм.
		/// Причины останова.
		/// Время простоя, работы и останова.
		/// </summary>
		/// <param name="idleTime">Время простоя в секундах.</param>
		/// <param name="workTime">Время работы в секундах.</param>
		/// <param name="stopReasonList">Список причин останова.</param>
		public void FillDiagrams_OrionARH(uint idleTime, uint workTime, List<string[]> stopReasonList, ARHIVE_INFO arhiveInfo)
		{
			DiagramsControl dc = new DiagramsControl();
			//Диаграма (часы,минуты) и 
			//TotalWorkingtime
			//TotalIdletime
			//TotalShutdowntime
			double workHour = 0, workMinute = 0, leaveHour = 0, leaveMinute = 0;
			// Integer division of the uint seconds drops leftover seconds before the minutes are
			// split into hours; example: 7384 s gives 123 min, then 2 h and 3 min.
			leaveMinute = idleTime / 60;
			// Under 60 minutes the hours stay 0 and the minutes are used as they are.
			if (leaveMinute < 60)
			{
				leaveHour = 0;
			}
			else
			{
				leaveHour = Convert.ToInt32(leaveMinute) / 60;
				leaveMinute = Convert.ToInt32(leaveMinute) % 60;
			}
			// Work time is split into hours and minutes the same way as idle time.
			workMinute = workTime / 60;
			if (workMinute < 60)
			{
				workHour = 0;
			}
			else
			{
				workHour = Convert.ToInt32(workMinute) / 60;
				workMinute = Convert.ToInt32(workMinute) % 60;
			}
			// Values reach the chart as strings, the same form FillDiagrams_IxnomexARH passes.
			dc.CreateStartStopChart(null, arhiveInfo, workHour.ToString(), workMinute.ToString(), leaveHour.ToString(), leaveMinute.ToString());
			if (stopReasonList != null)
			{
				// Each reason array holds the cause text at index 0 and its time, which must parse
				// as a double, at index 1.
				Dictionary<string, List<double>> stopCauseValues = new Dictionary<string, List<double>>();
				for (int i = 0; i < stopReasonList.Count; i++)
				{
					var reason = stopReasonList[i];
					var str = reason[0];      //блочная константа 
					var x = Convert.ToDouble(reason[1]); // и ее временная выдержка
					var list = new List<double>();
					list.Add(x);
					// A repeated cause name gets trailing spaces so every entry becomes a separate
					// key.
					if (stopCauseValues.ContainsKey(str))
					{
						while (stopCauseValues.ContainsKey(str)) str = str + " ";
						stopCauseValues.Add(str, list);
					}
					else
					{
						stopCauseValues.Add(str, list);
					}
				}
				dc.CrateCausesShutdownsChart(null, ArhiveInfo, stopCauseValues);
			}
			TabPageAdv tpGraph = new TabPageAdv(LoadImageFormStrings.TabPageName_Diagrams);
			tpGraph.Name = LoadImageFormStrings.TabPageName_Diagrams;
			dc.Dock = DockStyle.Fill;
			tpGraph.Controls.Add(dc);
			tab.TabPages.Add(tpGraph);
			tab.Invalidate(true);
		}
		/// <summary>
		/// Заполнения вкладки пусков.
		/// c образ орион-архива.
		/// </summary>
		/// <param name="launchesList"></param>
		/// <param name="journalDataSet"></param>
		public void FillLaunches_OrionARH(List<DataForLaunches> launchesList, DataSet journalDataSet)
		{
			// Launches are numbered only when both inputs are present; the tab is added either
			// way.
			if (launchesList != null && launchesList.Count != 0 && journalDataSet !=null)
			{
				DataTable journalTable = journalDataSet.Tables[0];
				DataView dView = new DataView(journalTable);
				for (int i = 0; i < launchesList.Count; i++)
				{
					DataForLaunches data = launchesList[i];
					DateTime dateLaunches = data.DateTimeLaunches;
					// Sorting by the second journal column, the timestamp, lets Find look up the
					// launch time.
					dView.Sort = journalTable.Columns[1].ColumnName;
					int rowNumber = dView.Find(dateLaunches);
					if (rowNumber != -1)
					{
						// Scans up to ten rows from the found position, stopping at the table end,
						// for a row whose time is 0 to 5 seconds after the launch and whose text
						// contains Starting or Start in either case; the first such row gives the
						// launch its number and name.
						for (int j = rowNumber; j < rowNumber + 10 && j < dView.Count; j++)
						{
							DataRow rowData = dView[j].Row;
							DateTime date = (DateTime)rowData[1];
							// Column 2 holds VValueJ objects rather than text, so the cast needs
							// that type and the match runs on the string form of their Value.
							VValueJ value = (VValueJ)rowData[2];
							var valueText = value.Value.ToString();
							if (date.CompareTo(dateLaunches) == 0 || date.CompareTo(dateLaunches.AddSeconds(1)) == 0 || date.CompareTo(dateLaunches.AddSeconds(2)) == 0 || date.CompareTo(dateLaunches.AddSeconds(3)) == 0 || date.CompareTo(dateLaunches.AddSeconds(4)) == 0 || date.CompareTo(dateLaunches.AddSeconds(5)) == 0)
							{
								if (valueText.Contains(LoadImageFormStrings.Starting) || valueText.Contains(LoadImageFormStrings.Start) || valueText.Contains(LoadImageFormStrings.Start.ToLower()))
								{
									data.Number = Convert.ToInt32(rowData[0]);
									data.LaunchesName = value.Value.ToString();
									break;
								}
							}
						}
					}
				}
			}
			LaunchesControl launchesControl = new LaunchesControl();
			launchesControl.ProjectBlock = (ProjectBlock)TabControls.Tag;
			// The Orion archive info is set on the control before the launches are added.
			launchesControl.ArhiveInfo = ArhiveInfo;
			launchesControl.AddLaunches(launchesList);
			TabPageAdv tpStarts = new TabPageAdv(LoadImageFormStrings.TabPageName_StartingCharacteristics);
			tpStarts.Name = LoadImageFormStrings.TabPageName_StartingCharacteristics;
			launchesControl.Dock = DockStyle.Fill;
			tpStarts.Controls.Add(launchesControl);
			tab.TabPages.Add(tpStarts);
			tab.Invalidate(true);
		}
		/// <summary>
		/// Заполнения вкладки графических заметок.
		/// </summary>
		/// <param name="graphNotesList">Список гарфических заметок.</param>
		/// <param name="journalDataSet">Таблицы журнала обытий.</param>
		public void FillGraphNotes_OrionARH(List<DataForGraphNotes> graphNotesList, DataSet journalDataSet)
		{
			// Notes are numbered only when both inputs are present; the tab is added either way.
			if (graphNotesList != null && graphNotesList.Count != 0 && journalDataSet != null)
			{
				DataTable journalTable = journalDataSet.Tables[0];
				DataView dView = new DataView(journalTable);
				for (int i = 0; i < graphNotesList.Count; i++)
				{
					DataForGraphNotes data = graphNotesList[i];
					DateTime dateGraphNotes = data.DateTimeGraphNotes;
					dView.Sort = journalTable.Columns[1].ColumnName;
					int rowNumber = dView.Find(dateGraphNotes);
					if (rowNumber != -1)
					{
						// Only the record number is copied to the note.
						DataRow rowData = dView[rowNumber].Row;
						data.Number = Convert.ToInt32(rowData[0]);
					}
				}
			}
			DynamogramControl dynamogramControl = new DynamogramControl();
			dynamogramControl.OrionArhiveInfo = ArhiveInfo;
			dynamogramControl.AddLaunches(graphNotesList);
			// The tab title is a fixed string rather than one from LoadImageFormStrings.
			TabPageAdv tpDynamograms = new TabPageAdv("Динамограммы");
			tpDynamograms.Name = "Динамограммы";
			dynamogramControl.Dock = DockStyle.Fill;
			tpDynamograms.Controls.Add(dynamogramControl);
			tab.TabPages.Add(tpDynamograms);
			tab.Invalidate(true);
		}

		/// <summary>
		/// Adds the shared chart control, already filled by a journal fill method, as the Charts
		/// tab; both worker paths call it last and only when the journal data set is not null.
		/// </summary>
		public void AddChartTabPage()
		{
			TabPageAdv tpChart = new TabPageAdv(LoadImageFormStrings.TabPageName_Charts);
			tpChart.Controls.Add(zg);
			zg.Dock = DockStyle.Fill;
			tab.TabPages.Add(tpChart);
			tab.Invalidate(true);
		}
		/// <summary>
		/// Opens the form as a modal dialog after creating the chart control, recording the start
		/// time and starting a 100 ms timer; the Load event raised by ShowDialog then starts the
		/// worker, and button2 and button3 stay disabled until EndLoadImage decides on them.
		/// </summary>
		public DialogResult ShowDialogEx()
		{
			// Replaces any chart made by the default constructor, so the fill methods always draw
			// on a new instance.
			zg = new ZGraph();
			startTimer = System.DateTime.Now.Ticks;
			UpdateTime();
			button2.Enabled = false;
			button3.Enabled = false;
			timer1.Tick += new EventHandler(this.TimerEvent);
			// Overrides the 10 ms interval set in InitializeComponent.
			timer1.Interval = 100;
			timer1.Start();
			return base.ShowDialog();
		}
		/// <summary>
		/// Runs on the UI thread every tick to refresh the elapsed time.
		/// </summary>
		private void TimerEvent(object send, EventArgs a)
		{
			UpdateTime();
		}
		/// <summary>
		/// Signatures used to build the Invoke delegates; FillParametersGrid_OrionARH and
		/// FillJournalTabGrid_OrionARH are invoked through DelegateFillGridJournal_OrionARH because
		/// they share its single DataSet parameter.
		/// </summary>
		private delegate void DelegateFillGridMixed_IxnomexARH(DataSet ds);
		private delegate void DelegateFillGridSettings_IxnomexARH(DataSet settingsDataSet, DataSet journalDataSet);
		private delegate void DelegateFillGridParametersCP(DataSet parametersDataSet, DataSet journalDataSet);
		private delegate void DelegateFillGridMeasures_IxnomexARH(DataSet ds);
		private delegate void DelegateFillGridState_IxnomexARH(DataSet ds);
		private delegate void DelegateFillGridChSettings_IxnomexARH(DataSet ds);
		private delegate void DelegateFillGridLaunches_IxnomexARH(List<DataForLaunches> launchesList, DataSet journalTable);
		private delegate void DelegateFillGridStartsStops_IxnomexARH(DataSet ds);
		private delegate void DelegateFillDiagramsChart_IxnomexARH(DataSet ds, DataSet journalDataSet, ProjectBlock projectBlock);
		private delegate void DelegateFillGridFastTrends_IxnomexARH(List<DataForFastTrends> lds);
		private delegate void DelegateFillGridCounters_IxnomexARH(DataSet ds);
		private delegate void DelegateAddChartTabPage();
		private delegate void DelegateFillGridJournal_OrionARH(DataSet ds);
		private delegate void DelegateFillGridSettings_OrionARH(DataSet ds);
		private delegate void DelegateFillGridLaunches_OrionARH(List<DataForLaunches> launchesList, DataSet journalTable);
		private delegate void DelegateFillGridGraphNotes_OrionARH(List<DataForGraphNotes> graphNotesList, DataSet journalTable);
		private delegate void DelegateFillDiagramsChart_OrionARH(uint idleTime, uint workTime, List<string[]> stopReasonsList, ARHIVE_INFO arhiveInfo);
		/// <summary>
		/// Runs on the UI thread when DoLoadImage returns, whether it finished or stopped at a
		/// stage; it shows the warning and error counts, stops the timer and closes the dialog with
		/// OK.
		/// </summary>
		private void EndLoadImage(object sender, RunWorkerCompletedEventArgs arg)
		{
			if (arg.Error != null)
			{
				imerrors.Add(new ErrorDescription(ErrorDescription.ErrorType.Critical, arg.Error.Message));
			}

			var extension = Path.GetExtension(ImageFileName);
			if (ArhiveExtensions.IxnomexArhiveFileExtensions.Contains(extension))
			{
				button2.Enabled = true;
				// Cancel is disabled once loading has ended.
				button1.Enabled = false;
				int wCount = 0;
				int cCount = 0;
				if (beus != null)
				{
					// The counts add the configuration's own parse errors to those of the image.
					wCount = beus.ErrorList.ContainCountErrors(ErrorDescription.ErrorType.Warning) + imerrors.ContainCountErrors(ErrorDescription.ErrorType.Warning);
					cCount = beus.ErrorList.ContainCountErrors(ErrorDescription.ErrorType.Critical) + imerrors.ContainCountErrors(ErrorDescription.ErrorType.Critical);
				}
				else
				{
					// One critical error is shown when no configuration was chosen, whatever
					// imerrors holds.
					cCount = 1;
				}
				label5.Text = string.Format(LoadImageFormStrings.Warnings + "{0:d}", wCount);
				label6.Text = string.Format(LoadImageFormStrings.Errors + "{0:d}", cCount);
				// The error list button is enabled only when a warning or an error was counted.
				if (wCount != 0 || cCount != 0)
				{
					button3.Enabled = true;
				}
				timer1.Stop();
				UpdateTime();
				// Without a configuration the error merge and the ProjectBlock update are skipped.
				if (beus == null) return;
				// Rebuilds imerrors as the configuration errors followed by the image errors, so
				// button3 and the ProjectBlock both see the full list.
				ErrorList errs = new ErrorList();
				errs.Errors.AddRange(beus.ErrorList.Errors);
				errs.Errors.AddRange(imerrors.Errors);
				imerrors.Clear();
				imerrors.Errors.AddRange(errs.Errors);
				ProjectBlock pb = (ProjectBlock)TabControls.Tag;
				if (pb != null)
					pb.LError = imerrors;
			}
			// Only image errors are counted; this path has no configuration file.
			if (ArhiveExtensions.OrionArhiveFileExtensions.Contains(extension))
			{
				button2.Enabled = true;
				button1.Enabled = false;
				int wCount = 0;
				int cCount = 0;
				wCount = imerrors.ContainCountErrors(ErrorDescription.ErrorType.Warning);
				cCount = imerrors.ContainCountErrors(ErrorDescription.ErrorType.Critical);
				label5.Text = string.Format(LoadImageFormStrings.Warnings + "{0:d}", wCount);
				label6.Text = string.Format(LoadImageFormStrings.Errors + "{0:d}", cCount);
				timer1.Stop();
				UpdateTime();
			}
			// Setting DialogResult closes the modal dialog, so the form closes as soon as loading
			// ends and ShowDialogEx returns OK.
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// метод, запускаемый в потоке обработки, основной метод обработки
		/// </summary>
		//---------------------------Главный поток
		private void DoLoadImage(object sender, DoWorkEventArgs arg)
		{
			// The worker thread's culture is set from the saved Language setting so that strings
			// and formats produced here follow it.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Language); // Загружаем нужную локаль
			Thread.CurrentThread.CurrentCulture = new CultureInfo(Properties.Settings.Default.Language);
			var extension = Path.GetExtension(ImageFileName);
			if (ArhiveExtensions.IxnomexArhiveFileExtensions.Contains(extension))
			{
				ImageHead ih = null;                    //Заголовок
				ProjectBlock pb = new ProjectBlock();   //Временное хранилище
				// Each TestWorker call reports a percentage and stage text and returns true when
				// cancel was asked; the stage then returns and EndLoadImage still runs.
				if (TestWorker(0, LoadImageFormStrings.ReadingHeader))
				{
					return;
				}
				try
				{
					ih = new ImageHead(stream);         //Чтение заголовка
				}
				catch (ImageExeption e)
				{
					// An unreadable header ends loading with one critical error, and beus stays
					// null.
					string s = string.Format("{0:S}." + LoadImageFormStrings.ErrorHeaderReading + "{1:s}", LoadImageFormStrings.ImageHeader, e.Message);
					ErrorDescription err = new ErrorDescription(ErrorDescription.ErrorType.Critical, s);
					imerrors.Add(err);
					return;
				}
				pb.ImHead = ih;
				if (TestWorker(10, LoadImageFormStrings.SearchingConfigurationFile))
				{
					return;
				}
				List<Beus> vs = FindConfigFiles(ih);    // Берем подходящие конфигурационные файлы
				if (TestWorker(15, LoadImageFormStrings.SelectingConfigurationFile))
				{
					return;
				}
				if (vs.Count == 0)                      //Ни одного файла не нашли
				{

					TestWorker(100, LoadImageFormStrings.ConfigurationFileNotFound);
					string s = string.Format("{0:S}." + LoadImageFormStrings.ConfigurationFileNotFound_Format, LoadImageFormStrings.ConfigurationFile, ih.ISA2STR);
					ErrorDescription err = new ErrorDescription(ErrorDescription.ErrorType.Critical, s);
					imerrors.Add(err);
					return;
				}
				if (vs.Count > 1)                      //Нашли больше одного файла, выбираем нужный
				{
					// The time spent in the selection dialog is added to startTimer, so a 4 s wait
					// moves it by 40,000,000 ticks and the elapsed time shown leaves that wait
					// out.
					long time1 = System.DateTime.Now.Ticks;
					SelectConfigs und = new SelectConfigs(vs);
					und.ShowDialog();
					long d = System.DateTime.Now.Ticks - time1;
					startTimer += d;
					// A null SelectedBeus means no configuration was picked.
					beus = und.SelectedBeus;
					if (beus == null)                  //Невыбрали ни одного?!
					{
						TestWorker(100, LoadImageFormStrings.ConfigurationFileNotFound);
						string s = string.Format("{0:S}." + LoadImageFormStrings.ConfigurationFileNotFound_Format, LoadImageFormStrings.ConfigurationFile, ih.ISA2STR);
						ErrorDescription err = new ErrorDescription(ErrorDescription.ErrorType.Critical, s);
						imerrors.Add(err);
						return;
					}
				}
				else
				{
					beus = vs[0];                      //Нашли 1 файл, подходит однозначно
					// A single match with critical errors stops loading; its errors are counted in
					// EndLoadImage through beus.ErrorList.
					if (vs.Count == 1 && vs[0].ErrorList.ContainErrors(ErrorDescription.ErrorType.Critical)) //Но он с ошибками
					{
						TestWorker(100, LoadImageFormStrings.ConfiguratioFileContainsErrors);
						string s = string.Format("{0:S}. {1:s}", LoadImageFormStrings.ConfigurationFile, beus.FileName);
						ErrorDescription err = new ErrorDescription(ErrorDescription.ErrorType.Critical, s);
						imerrors.Add(err);
						s = string.Format("{0:S}." + LoadImageFormStrings.ConfiguratioFileContainsErrors, LoadImageFormStrings.ConfigurationFile);
						err = new ErrorDescription(ErrorDescription.ErrorType.Critical, s);
						imerrors.Add(err);
						return;
					}
				}
				// The ProjectBlock is published through the tab Tag before any fill method runs,
				// since launches, fast trends and diagrams read it from there.
				pb.Beus = beus;
				TabControls.Tag = pb;
				if (TestWorker(20, LoadImageFormStrings.ParsingImageFile))
				{
					return;
				}
				ImageTools it = new ImageTools();
				// The first block from ReadBloks is dropped, and the remaining blocks go to every
				// block parser below.
				List<string> bloks = it.ReadBloks(stream);
				bloks.RemoveAt(0);
				CreateStandartForm_IxnomexARH(bloks);
			}
			// The two extension sets are checked separately; a file in neither set only reports
			// completion.
			if (ArhiveExtensions.OrionArhiveFileExtensions.Contains(extension))
			{
				if (TestWorker(10, LoadImageFormStrings.ParsingImageFile))
				{
					return;
				}
				CrateStandartForm_OrionARH(ImageFileName);
			}
			// Reached only when no stage returned early.
			TestWorker(100, LoadImageFormStrings.ParsingCompleted);
		}
		/// <summary>
		/// В настоящий момент - обработка формирования заголовка окна,
		/// так как функция окончания активна всё время
		/// </summary>
		private void ProgressLoadImage(object sender, ProgressChangedEventArgs arg)
		{
			// Runs on the UI thread; the bar accepts only 0 to 100, the range every TestWorker
			// call keeps to.
			progressBar1.Value = arg.ProgressPercentage;
			label1.Text = (string)arg.UserState;
			UpdateTime();
		}

		private void button1_Click(object sender, EventArgs e )
		{
			// Only sets CancellationPending; the worker stops at its next TestWorker call, and the
			// dialog closes at once with Cancel.
			loadWorker.CancelAsync();               //Отмена процесса создания образа
			loadWorker.Dispose();
			DialogResult = DialogResult.Cancel;
		}

		private void UpdateTime()
		{
			// Ticks are 100 ns: 25,000,000 ticks times 100 is 2.5e9 ns, divided by 1e6 is 2,500 ms
			// and by 1,000 is 2.5 s, shown as 2.500.
			double x = (System.DateTime.Now.Ticks - startTimer) * 100 / 1000000.0 / 1000.0; //Обновление счетчика времени
			label4.Text = string.Format(LoadImageFormStrings.ConversionTime + "{0:f3}", x);

		}

		//----------------------Используемые в процессе обработки функции

		private bool TestWorker(int pr, string pos)        //Оповещение о прогрессе обработки
		{
			// ReportProgress needs WorkerReportsProgress, which LoadImageForm_Load turns on.
			loadWorker.ReportProgress(pr, pos);
			return loadWorker.CancellationPending;
		}

		/// <summary>
		/// Collects every *.xml file from the configuration folders that exist, reads only each
		/// file's header to test it against the image header, and fully parses only the files that
		/// fit; an empty result makes DoLoadImage stop with a critical error.
		/// </summary>
		private List<Beus> FindConfigFiles(ImageHead ih)   // Функция для поиска конфигурационных файлов
		{
			List<string> fns = new List<string>();
			List<Beus> openbeus = new List<Beus>();
			foreach (string s in config.FoldersXML)        //Перебираем папки с конфигурационными файлами (их может быть несколько)
			{
				if (Directory.Exists(s))                    //Если папка сущестует
				{
					string[] files = Directory.GetFiles(s, "*.xml"); //Берем все файлы формата XML
					fns.AddRange(files);
				}
			}
			foreach (string s in fns)                      //Перебираем полученные имена файлов
			{
				Beus b = new Beus(s);                      //Создаем ББОУ
				b.ReadConfigHeader();
				if (ih.IsCorrectConfig(b))                // Проверка подходит ли нам этот конфигурацинный файл
				{
					b.ParserXML();                          // Полный парсинг конфигурации
					openbeus.Add(b);
				}
			}
			return openbeus;
		}

		/// <summary>
		/// создание "стандартной" формы - для образов архива просмотра и печати
		/// </summary>
		/// <param name="bloks"></param>
		private void CreateStandartForm_IxnomexARH(List<string> bloks)
		{
			// Logs managed memory in megabytes; GetTotalMemory(true) runs a collection before
			// measuring.
			Debug.WriteLine("Before parsing Memory: " + GC.GetTotalMemory(true) / 1024 / 1024);
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Language);   //Загружаем нужную локаль
			Thread.CurrentThread.CurrentCulture = new CultureInfo(Properties.Settings.Default.Language);


			///-------------------------------------
			///Плитка смешанный журнал
			///-------------------------------------
			if (TestWorker(20, LoadImageFormStrings.ParsingMixedBlock))
			{
				return;
			}

			// здесь берем значение заполнения журнала из настроек пользователя
			StandartImage standartImage = new StandartImage { MaxCountMixedJournalRow = Properties.Settings.Default.MaxOpenJournalRows }; 
			// Parses the mixed block up to the row limit taken from user settings; this
			// StandartImage is reused for the settings and counters blocks, and errors go into
			// imerrors by ref.
			DataSet ds = standartImage.ParseImageFile(StandartImage.BlockTypes.Mixed, ref imerrors, beus, bloks); //Парсим блок
			if (ds != null)
			{

				if (TestWorker(40, LoadImageFormStrings.LoadingTablesOfMixedBlock))
				{
					return;
				}
				// Invoke runs the fill method on the UI thread and blocks until it returns, so
				// each tab is complete before the next block is parsed.
				DelegateFillMixed_IxnomexARH = new DelegateFillGridMixed_IxnomexARH(FillMixedGrid_IxnomexARH);
				Invoke(DelegateFillMixed_IxnomexARH, new object[] { ds });//Отображаем на форме
			}
			///-------------------------------------
			///Плитка настроек журнала
			///-------------------------------------
			if (TestWorker(40, LoadImageFormStrings.ParsingSettingsBlock))
			{
				return;
			}
			DataSet settingsDataSetAV = standartImage.ParseImageFile(StandartImage.BlockTypes.Settings, ref imerrors, beus, bloks); //Парсим блок
			if (settingsDataSetAV != null)
			{
				if (TestWorker(45, LoadImageFormStrings.LoadingTablesOfSettings))
				{
					return;
				}
				DelegateFillSettings_IxnomexARH = new DelegateFillGridSettings_IxnomexARH(FillSettingsGrid_IxnomexARH);
				// The mixed journal data set ds is passed as the source of the change history.
				Invoke(DelegateFillSettings_IxnomexARH, new object[] { settingsDataSetAV, ds }); //Отображаем на форме
			}
			///-------------------------------------
			///Плитка текущих параметров
			///-------------------------------------
			if (TestWorker(40, LoadImageFormStrings.ParsingParametersBlock))  //Парсим блок
			{
				return;
			}
			// Parameters need no parse of their own: the settings data set, which may be null, is
			// passed and its last table shown.
			if (TestWorker(45, LoadImageFormStrings.LoadingTablesOfParameters))
			{
				return;
			}
			DelegateFillParametersCP = new DelegateFillGridParametersCP(FillParametersGrid_IxnomexARH);
			Invoke(DelegateFillParametersCP, new object[] { settingsDataSetAV, ds });//Отображаем на форме
			// Forces a full collection between stages; the returned size is not used.
			GC.GetTotalMemory(true);
			///-------------------------------------
			///Плитка пусков/останова
			///-------------------------------------
			if (TestWorker(45, LoadImageFormStrings.ParsingStartingCharacteristicsBlock))
			{
				return;
			}
			StandartImage startImage = new StandartImage();
			// A separate StandartImage parses the launches; a null list skips the launches tab.
			List<DataForLaunches> launchesList = startImage.CreateLaunchesAV(beus, bloks, ref imerrors);
			if (launchesList != null)
			{
				if (TestWorker(50, LoadImageFormStrings.LoadingTablesOfStartingCharacteristics))
				{
					return;
				}
				DelegateFillLaunches_IxnomexARH = new DelegateFillGridLaunches_IxnomexARH(FillLaunches_IxnomexARH);
				Invoke(DelegateFillLaunches_IxnomexARH, new object[] { launchesList,ds });	//Отображаем на форме
			}
			if (TestWorker(85, LoadImageFormStrings.ParsingStartsStopsBlock))
			{
				return;
			}
			///-------------------------------------
			///Плитка пуски/остановы 
			///-------------------------------------
			if (ds != null)                      
			{
				if (TestWorker(90, LoadImageFormStrings.LoadingTablesOfStartsStops))
				{
					return;
				}
				// Starts and stops, diagrams and the chart tab all use the mixed journal, so all
				// are skipped without it.
				DelegateFillStartsStops_IxnomexARH = new DelegateFillGridStartsStops_IxnomexARH(FillStartsStopsGrid_IxnomexARH);
				Invoke(DelegateFillStartsStops_IxnomexARH, new object[] { ds }); //Отображаем на форме
			}
			///-------------------------------------
			///Плитка трендов
			///-------------------------------------
			if (TestWorker(90, LoadImageFormStrings.ParsingFastTrendsBlock))
			{
				return;
			}
			StandartImage fastTrendsImage = new StandartImage();
			List<DataForFastTrends> lds = fastTrendsImage.CreateFastTrandsWindow(beus, bloks, ref imerrors);
			// An empty list adds no fast trends tab.
			if (lds.Count != 0)
			{
				if (TestWorker(95, LoadImageFormStrings.LoadingTablesOfFastTrends))
				{
					return;
				}
				DelegateFillFastTrends_IxnomexARH = new DelegateFillGridFastTrends_IxnomexARH(FillFastTrends_IxnomexARH);
				Invoke(DelegateFillFastTrends_IxnomexARH, new object[] { lds });
			}
			///-------------------------------------
			///Плитка электросчетчики
			///-------------------------------------
			if (TestWorker(95, LoadImageFormStrings.ParsingElectricityMeterBlock))
			{
				return;
			}
			// The counters block is parsed by the first StandartImage.
			DataSet electricCountersDataSetAV = standartImage.ParseImageFile(StandartImage.BlockTypes.Counters, ref imerrors, beus, bloks); //Парсим блок
			if (electricCountersDataSetAV != null)
			{
				if (TestWorker(97, LoadImageFormStrings.LoadingTablesOfElectricityMeter))                      
				{
					return;
				}
				DelegateFillCounters_IxnomexARH = new DelegateFillGridCounters_IxnomexARH(FillCounters_IxnomexARH);
				Invoke(DelegateFillCounters_IxnomexARH, new object[] { electricCountersDataSetAV }); //Отображаем на форме
			}
			///-------------------------------------
			///Плитка диаграм журнала
			///-------------------------------------
			if (TestWorker(98, LoadImageFormStrings.ParseDiagramsBlock))
			{
				return;
			}
			if (ds != null)
			{
				if (TestWorker(99, LoadImageFormStrings.LoadingDiagrams))
				{
					return;
				}
				DelegateFillDiagrams_IxnomexARH = new DelegateFillDiagramsChart_IxnomexARH(FillDiagrams_IxnomexARH);
				// Diagrams take the settings data set for the hour counters, the journal for stop
				// causes and the ProjectBlock for the cause enumeration.
				Invoke(DelegateFillDiagrams_IxnomexARH, new object[] { settingsDataSetAV, ds, (ProjectBlock)TabControls.Tag}); //Отображаем на форме
			}
			//------------------------------------Добавляем страницу с гафиками
			if (ds != null)
			{
				// Added last, so the Charts tab follows all others and its graph built from the
				// journal is complete.
				DelegateChartTabPage = new DelegateAddChartTabPage(AddChartTabPage);
				Invoke(DelegateChartTabPage, new object[] { });
			}

			GC.GetTotalMemory(true);
			// Full collection after the large parsed tables were handed to the UI controls.
			GC.Collect();
		}
		/// <summary>
		/// Parses the whole Orion file once into IxnomexEHFImage, then asks it in turn for each
		/// table set and hands each to a fill method through Invoke. If ParseImageFile returns
		/// false no tab is added, and ArhiveInfo is still stored.
		/// </summary>
		private void CrateStandartForm_OrionARH(string filePath)
		{
			FileName = filePath;
			IxnomexEHFImage ixnomexEHFImage = new IxnomexEHFImage();
			ARHIVE_INFO ai = null;
			var ret = ixnomexEHFImage.ParseImageFile(filePath, isDebugOrionMode, out ai);
			// ArhiveInfo is stored in both the image and the form before any fill method reads it.
			ixnomexEHFImage.ArhiveInfo = ArhiveInfo = ai;
			if (ret)
			{
				///-------------------------------------
				///Плитка смешанный журнал
				///-------------------------------------
				if (TestWorker(10, LoadImageFormStrings.ParsingMixedBlock))
				{
					return;
				}

				// здесь берем значение заполнения журнала из настроек пользователя
				ixnomexEHFImage.MaxCountMixedJournalRow = Properties.Settings.Default.MaxOpenJournalRows;

				// The journal data set ds is later passed to settings, launches and graph notes,
				// and decides whether the Charts tab is added.
				DataSet ds = ixnomexEHFImage.CreateJournalDataSet(isDebugOrionMode);
				if (ds != null)
				{
						if (TestWorker(40, LoadImageFormStrings.LoadingTablesOfMixedBlock))
						{
							return;
						}
						DelegateFillJournal_OrionARH = new DelegateFillGridJournal_OrionARH(FillJournalGrid_OrionARH);
						Invoke(DelegateFillJournal_OrionARH, new object[] { ds });//Отображаем на форме
				}
				///-------------------------------------
				///Плитка остальных журналов
				///-------------------------------------
				{
					if (TestWorker(10, LoadImageFormStrings.ParsingMixedBlock))
					{
						return;
					}

					// здесь берем значение заполнения журнала из настроек пользователя
					ixnomexEHFImage.MaxCountMixedJournalRow = Properties.Settings.Default.MaxOpenJournalRows;

					// The remaining journals, each shown as its own top-level tab by
					// FillJournalTabGrid_OrionARH.
					DataSet journalTabDataSet = ixnomexEHFImage.CreateJournalTabDataSet(isDebugOrionMode);
					if (journalTabDataSet != null)
					{

						if (TestWorker(40, LoadImageFormStrings.LoadingTablesOfMixedBlock))
						{
							return;
						}
						DelegateFillJournal_OrionARH = new DelegateFillGridJournal_OrionARH(FillJournalTabGrid_OrionARH);
						Invoke(DelegateFillJournal_OrionARH, new object[] { journalTabDataSet });//Отображаем на форме
					}
				}
				///-------------------------------------
				///Плитка настроек журнала
				///-------------------------------------
				if (TestWorker(40, LoadImageFormStrings.ParsingSettingsBlock))
				{
					return;
				}
				// Settings tree tables meant for the Settings tab.
				List<DataTable> settingsDataSetAV = ixnomexEHFImage.CreateSettingsTreeDataTableList(isDebugOrionMode);
				if (settingsDataSetAV != null)
				{
					if (TestWorker(70, LoadImageFormStrings.LoadingTablesOfSettings))
					{
						return;
					}
					DelegateFillSettings_IxnomexARH = new DelegateFillGridSettings_IxnomexARH(FillSettingsGrid_OrionARH);
					Invoke(DelegateFillSettings_IxnomexARH, new object[] { ToDataSet(settingsDataSetAV), ds });              //Отображаем на форме
				}
				///-------------------------------------
				///Плитка текущих параметров
				///-------------------------------------
				{
						if (TestWorker(40, LoadImageFormStrings.ParsingParametersBlock))
						{
							return;
						}
						// Flat settings tables shown on the parameters tab.
						List<DataTable> setDataSetAV = ixnomexEHFImage.CreateSettingsDataTableList(isDebugOrionMode);
						if (setDataSetAV != null)
						{
							if (TestWorker(70, LoadImageFormStrings.LoadingTablesOfParameters))
							{
								return;
							}
							DelegateFillJournal_OrionARH = new DelegateFillGridJournal_OrionARH(FillParametersGrid_OrionARH);
							Invoke(DelegateFillJournal_OrionARH, new object[] { ToDataSet(setDataSetAV) });//Отображаем на форме
						}
					 
				}
				///-------------------------------------
				///Плитка пусков/останова, заметоки
				///-------------------------------------
				{
					if (TestWorker(40, LoadImageFormStrings.ParsingStartingCharacteristicsBlock))
					{
						return; 
					}
					// Launch notes; a null list skips the launches tab.
					List<DataForLaunches> launchesList = ixnomexEHFImage.CreateFastNotes();
					if (launchesList != null)
					{
						if (TestWorker(42, LoadImageFormStrings.LoadingTablesOfStartingCharacteristics))
						{
							return;
						}
						DelegateFillLaunches_OrionARH = new DelegateFillGridLaunches_OrionARH(FillLaunches_OrionARH);
						Invoke(DelegateFillLaunches_OrionARH, new object[] { launchesList, ds });	//Отображаем на форме
					}
					if (TestWorker(42, LoadImageFormStrings.ParsingStartingCharacteristicsBlock))
					{
						return;
					}
					// Graph notes shown on the dynamogram tab; a null list skips it.
					List<DataForGraphNotes> graphNotesList = ixnomexEHFImage.CreateGraphNotes();
					if (graphNotesList != null)
					{
						if (TestWorker(45, LoadImageFormStrings.LoadingTablesOfStartingCharacteristics))
						{
							return;
						}
						DelegateFillGraphNotes_OrionARH = new DelegateFillGridGraphNotes_OrionARH(FillGraphNotes_OrionARH);
						Invoke(DelegateFillGraphNotes_OrionARH, new object[] { graphNotesList, ds });	//Отображаем на форме
					}
				}
				///-------------------------------------
				///Плитка диаграм
				///-------------------------------------
				if (TestWorker(80, LoadImageFormStrings.ParseDiagramsBlock))
				{
					return;
				}
				//у нас нет удачных оконых заметок, вычисляем диаграмму причин по таблице журнала
				List<string[]> reasons = ixnomexEHFImage.GetStopReasons();
				if (reasons != null)
				{
					// Idle and work times are read only when stop reasons exist, so the Diagrams
					// tab needs a non-null reason list.
					uint idleTime = ixnomexEHFImage.GetIdleTime();
					uint workTime = ixnomexEHFImage.GetWorkTime();
					if (TestWorker(95, LoadImageFormStrings.LoadingDiagrams))
					{
						return;
					}
					DelegateFillDiagrams_OrionARH = new DelegateFillDiagramsChart_OrionARH(FillDiagrams_OrionARH);
					// The archive info taken from the image is passed as the start and stop
					// chart's source.
					Invoke(DelegateFillDiagrams_OrionARH, new object[] { idleTime, workTime, reasons, ixnomexEHFImage.ArhiveInfo });	//Отображаем на форме
				}
				//------------------------------------Добавляем страницу с гафиками
				if (ds != null)
				{
					DelegateChartTabPage = new DelegateAddChartTabPage(AddChartTabPage);
					Invoke(DelegateChartTabPage, new object[] { });
				}
			}
			GC.GetTotalMemory(true);
			GC.Collect();
		}
		private static DataSet ToDataSet(List<DataTable> tables)
		{
			DataSet set = new DataSet();
			foreach (DataTable t in tables)
			{
				set.Tables.Add(t.DataSet == null ? t : t.Copy());
			}
			return set;
		}
		private void button3_Click(object sender, EventArgs e)
		{
			// Shows imerrors; after EndLoadImage on the Ixnomex path it also holds the
			// configuration errors.
			ErrorsForm ef = new ErrorsForm(imerrors);
			ef.StartPosition = FormStartPosition.CenterParent;
			ef.ShowDialog(this);
			ef.Dispose();
		}

		/// <summary>
		/// Освобождение используемых ресурсов.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer's components, which hold the timer.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Обязательный метод для поддержки конструктора - не изменяйте
		/// содержимое данного метода при помощи редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadImageForm));
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.button3 = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// progressBar1
			// 
			resources.ApplyResources(this.progressBar1, "progressBar1");
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Step = 1;
			this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			resources.ApplyResources(this.button2, "button2");
			this.button2.Name = "button2";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label2.Name = "label2";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label3.Name = "label3";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label4.Name = "label4";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label5.Name = "label5";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label6.Name = "label6";
			// 
			// timer1
			// 
			this.timer1.Interval = 10;
			// 
			// pictureBox2
			// 
			resources.ApplyResources(this.pictureBox2, "pictureBox2");
			this.pictureBox2.Image = global::InfoPortalEX2.Properties.Resources.stop;
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.TabStop = false;
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.ErrorImage = global::InfoPortalEX2.Properties.Resources.caution;
			this.pictureBox1.Image = global::InfoPortalEX2.Properties.Resources.caution;
			this.pictureBox1.InitialImage = global::InfoPortalEX2.Properties.Resources.caution;
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// button3
			// 
			resources.ApplyResources(this.button3, "button3");
			this.button3.Image = global::InfoPortalEX2.Properties.Resources.notes;
			this.button3.Name = "button3";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// LoadImageForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.progressBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LoadImageForm";
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.Load += new System.EventHandler(this.LoadImageForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}

		private void LoadImageForm_Load(object sender, EventArgs e)
		{
			// The worker is created on Load, which ShowDialog raises after ShowDialogEx has
			// created zg and started the timer.
			loadWorker = new BackgroundWorker();
			this.loadWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.EndLoadImage);
			this.loadWorker.DoWork += new DoWorkEventHandler(this.DoLoadImage);
			this.loadWorker.ProgressChanged += new ProgressChangedEventHandler(this.ProgressLoadImage);
			// Both flags are required: ReportProgress throws without the first and CancelAsync
			// without the second.
			loadWorker.WorkerReportsProgress = true;
			loadWorker.WorkerSupportsCancellation = true;
			// DoWork runs on a thread-pool thread, and the progress and completion events come
			// back on the UI thread.
			loadWorker.RunWorkerAsync();
		}
	}
}
