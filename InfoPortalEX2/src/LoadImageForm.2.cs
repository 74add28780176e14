/*
 * Shows a modal progress dialog that parses a controller archive file on a background worker and
 * builds result tabs for the caller to read through TabControls. The file extension picks one of
 * two parsers. For one format, DoLoadImage reads the image header, finds and picks a matching XML
 * configuration, splits the stream into blocks and runs CreateStandartForm_IxnomexARH. For the
 * other, CrateStandartForm_OrionARH hands the whole path to the static IxnomexEHFImage parser. Each
 * parse step reports progress through TestWorker, then marshals a Fill method to the UI thread
 * with Invoke to create grids, charts and tab pages. EndLoadImage shows the warning and error
 * counts and closes the dialog with OK.
 */
#region using

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Globalization;
using Parser;
using Logger;
using brasavel;
using brasavel.CustomGUIComponent;
using image;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using System.Threading;

#endregion

namespace InfoPortalEX2
{
    /// <summary>
    /// Summary description for LoadImageForm.
    /// </summary>
    public class LoadImageForm : Form
    {
        #region Поля, свойства, конструкторы, декструкторы

        /// <summary>
        /// Exposes the result tab control to the caller after the dialog closes. Its Tag holds the
        /// ProjectBlock that DoLoadImage builds, and several Fill methods and EndLoadImage read
        /// that Tag back.
        /// </summary>
        public TabControlAdvEx TabControls
        {
            get { return tab; }
        }

        /// <summary>
        /// Collects header and parse messages during loading; the parse routines add to it through
        /// ref parameters. EndLoadImage rebuilds it as the final list that button3 shows and that
        /// is stored on the ProjectBlock.
        /// </summary>
        private ErrorList imerrors = new ErrorList();
        /// <summary>
        /// Created and started in LoadImageForm_Load; TestWorker and button1_Click depend on it
        /// being set by then.
        /// </summary>
        private BackgroundWorker loadWorker = null;
        /// <summary>
        /// Shared chart: the journal fill methods feed it data and link its grid, and
        /// AddChartTabPage later places it on its own tab. ShowDialogEx replaces it with a fresh
        /// instance, so it must run before the worker fills it.
        /// </summary>
        private ZGraph zg;
        /// <summary>
        /// Output tab control that receives every page created by the Fill methods.
        /// </summary>
        public TabControlAdvEx tab = new TabControlAdvEx();
        /// <summary>
        /// Configuration chosen for the current image; it stays null until DoLoadImage selects one,
        /// and EndLoadImage checks for that.
        /// </summary>
        private Beus beus = null;
        /// <summary>
        /// Archive stream passed in by the caller; ImageHead and ImageTools.ReadBloks both read
        /// from it.
        /// </summary>
        private System.IO.Stream stream;
        /// <summary>
        /// Supplies the FoldersXML list that FindConfigFiles scans for configuration files.
        /// </summary>
        private Settings.Setting config;
        private string ImageFileName = ""; // полный путь к текущему файлу образа
        private long startTimer; // время начала операции
        private bool isDebugOrionMode = false; // флаг для отладочных целей

        #region Делегаты для IxnomexARH

        /// <summary>
        /// Each delegate type below matches the signature of one Fill method, so the worker can run
        /// that method on the UI thread through Control.Invoke.
        /// </summary>
        private delegate void DelegateFillGridSettings_IxnomexARH(DataSet settingsDataSet, DataSet journalDataSet);
        private DelegateFillGridSettings_IxnomexARH DelegateFillSettings_IxnomexARH;

        private delegate void DelegateFillGridParametersCP(DataSet parametersDataSet, DataSet journalDataSet);
        private DelegateFillGridParametersCP DelegateFillParametersCP;

        private delegate void DelegateFillGridChSettings_IxnomexARH(DataSet ds);
        private DelegateFillGridChSettings_IxnomexARH DelegateFillChSettings_IxnomexARH;

        private delegate void DelegateFillGridMeasures_IxnomexARH(DataSet ds);
        private DelegateFillGridMeasures_IxnomexARH DelegateFillMeasures_IxnomexARH;

        private delegate void DelegateFillGridState_IxnomexARH(DataSet ds);
        private DelegateFillGridState_IxnomexARH DelegateFillState_IxnomexARH;

        private delegate void DelegateFillGridMixed_IxnomexARH(DataSet ds);
        private DelegateFillGridMixed_IxnomexARH DelegateFillMixed_IxnomexARH;

        private delegate void DelegateFillGridLaunches_IxnomexARH(List<DataForLaunches> launchesList, DataSet journalTable);
        private DelegateFillGridLaunches_IxnomexARH DelegateFillLaunches_IxnomexARH;

        private delegate void DelegateFillGridStartsStops_IxnomexARH(DataSet ds);
        private DelegateFillGridStartsStops_IxnomexARH DelegateFillStartsStops_IxnomexARH;

        private delegate void DelegateFillGridFastTrends_IxnomexARH(List<DataForFastTrends> lds);
        private DelegateFillGridFastTrends_IxnomexARH DelegateFillFastTrends_IxnomexARH;

        private delegate void DelegateFillGridCounters_IxnomexARH(DataSet ds);
        private DelegateFillGridCounters_IxnomexARH DelegateFillCounters_IxnomexARH;

        private delegate void DelegateFillDiagramsChart_IxnomexARH(DataSet ds, DataSet journalDataSet, ProjectBlock projectBlock);
        private DelegateFillDiagramsChart_IxnomexARH DelegateFillDiagrams_IxnomexARH;

        private delegate void DelegateAddChartTabPage();
        private DelegateAddChartTabPage DelegateChartTabPage;
        #endregion

        #region Делегаты для OrionARH

        /// <summary>
        /// Delegate fields for the second archive format. The worker reuses
        /// DelegateFillJournal_OrionARH for three different single-argument fill methods.
        /// </summary>
        private delegate void DelegateFillGridJournal_OrionARH(DataSet ds);
        private DelegateFillGridJournal_OrionARH DelegateFillJournal_OrionARH;

        private delegate void DelegateFillGridSettings_OrionARH(DataSet ds);
        private DelegateFillGridSettings_OrionARH DelegateFillSettings_OrionARH;

        private delegate void DelegateFillGridLaunches_OrionARH(List<DataForLaunches> launchesList, DataSet journalTable);
        private DelegateFillGridLaunches_OrionARH DelegateFillLaunches_OrionARH;

        private delegate void DelegateFillGridGraphNotes_OrionARH(List<brasavel.IxnomexEHFParserWrapper.DataForGraphNotes> graphNotesList, DataSet journalTable);
        private DelegateFillGridGraphNotes_OrionARH DelegateFillGraphNotes_OrionARH;

        private delegate void DelegateFillDiagramsChart_OrionARH(uint idleTime, uint workTime, List<string[]> stopReasonsList, brasavel.IxnomexEHFParserWrapper.ARHIVE_INFO arhiveInfo);
        private DelegateFillDiagramsChart_OrionARH DelegateFillDiagrams_OrionARH;

        #endregion

        #endregion

        #region Компоненты

        private ProgressBar progressBar1;
        private Button button1;
        private Button button2;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Button button3;
        private Label label6;
        private System.Windows.Forms.Timer timer1;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private IContainer components = null;
        #endregion

        #region Общие методы

        /// <summary>
        /// Parameterless constructor used by the designer; it creates the chart but leaves stream,
        /// config and file name unset.
        /// </summary>
        public LoadImageForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            zg = new ZGraph();
        }

        /// <summary>
        /// Stores the stream, settings and debug flag, and fills the path, name, warning and error
        /// labels before the dialog is shown. The full path is kept in ImageFileName so the worker
        /// can choose a parser by extension.
        /// </summary>
        public LoadImageForm(Stream str, string file, Settings.Setting set, bool isDebugMode)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			stream = str;
			config = set;
            isDebugOrionMode = isDebugMode;
            label3.Text = LocalizationStringsResources.LoadImageFormStrings.FilePath + Path.GetDirectoryName(file);
            label2.Text = LocalizationStringsResources.LoadImageFormStrings.FileName + Path.GetFileName(file);
            label5.Text = LocalizationStringsResources.LoadImageFormStrings.Warnings + "0";
            label6.Text = LocalizationStringsResources.LoadImageFormStrings.Errors +" 0";
            ImageFileName = file;
		}

        #region Обработка нажатия кнопок

        /// <summary>
        /// Cancel asks the worker to stop; the worker only sees this at its next TestWorker call.
        /// Setting DialogResult closes the modal dialog straight away.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // отмена загрузки образа
            loadWorker.CancelAsync();
            loadWorker.Dispose();
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// OK closes the dialog. ShowDialogEx disables this button, and EndLoadImage enables it
        /// when loading ends.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        #endregion

        #region Вывод данных в визуальные компоненты

        #region IxnomexARH

        /// <summary>
        /// Builds the journal tab from the first table of the mixed block and makes it the selected
        /// tab. It also feeds the shared chart from the same table, and links the chart to this
        /// grid so AddChartTabPage can show a chart that matches the journal.
        /// </summary>
        public void FillMixedGrid_IxnomexARH(DataSet ds)
        {
            DateTime starttimer = DateTime.Now;
            // An empty data set adds no journal tab and leaves the chart without data.
            if (ds.Tables.Count == 0) return;
            DataTable dt = ds.Tables[0];
            zg.CreateGraphMixedMesures((object)dt);

            JournalControl journalgrid = new JournalControl();
            // Colour, column and filter-button settings are keyed by the configuration file name
            // alone, without its folder, so configs with the same name in different folders share
            // these settings.
            string filename = Path.GetFileName(beus.FileName);
            journalgrid.DeserializeColorsSetting(filename);
            journalgrid.GroupingGrid.QueryCellStyleInfo += new GridTableCellStyleInfoEventHandler(journalgrid.GridGroupingForMixed_QueryCellStyleInfo_IxnomexARH);
            journalgrid.GroupingGrid.QueryCoveredRange += new GridTableQueryCoveredRangeEventHandler(journalgrid.GridGroupingForMixed_QueryCoveredRange_IxnomexARH);

            ((Control)journalgrid.GroupingGrid).Tag = LocalizationStringsResources.LoadImageFormStrings.TabPageName_Journal;
            DataView dv = new DataView(dt);
            journalgrid.GroupingGrid.DataSource = dv;
            journalgrid.InitGroupingGridForMixedJournal_IxnomexARH();

            // The chart keeps this grid reference, so the journal must be built before the chart
            // tab is added.
            zg.GroupingGrid = journalgrid.GroupingGrid;

            journalgrid.DeserializeJournalVisibleColumns(filename);
            journalgrid.filterButtonsToolStrip.DeserializeFilterButtons(filename);

            Log.Info("FillMixedGrid_IxnomexARH: " + (DateTime.Now - starttimer).ToString());

            // The page and the grid Tag share the localized journal name. Adding it and selecting
            // it last makes the journal the page shown first.
            TabPageAdv tp = new TabPageAdv(LocalizationStringsResources.LoadImageFormStrings.TabPageName_Journal);
            ((Control)tp).Name = LocalizationStringsResources.LoadImageFormStrings.TabPageName_Journal;
            ((Control)journalgrid).Dock = DockStyle.Fill;
            ((Control)tp).Controls.Add((Control)journalgrid);

            ((TabControlAdv)tab).TabPages.Add(tp);
            ((TabControlAdv)tab).SelectedTab = tp;
            ((Control)tab).Invalidate(true);
        }

        /// <summary>
        /// Builds the settings tab as a nested tab control. When the journal set has any tables,
        /// its third table (index 2) becomes the first sub-tab, set up with the settings-changing
        /// grid layout. Every settings table except the last follows, one sub-tab each.
        /// </summary>
        public void FillSettingsGrid_IxnomexARH(DataSet settingsDataSetAV, DataSet journalDataSetAV)
        {
            TabControlAdvEx tcsettings = new TabControlAdvEx();

            if (journalDataSetAV != null && journalDataSetAV.Tables.Count > 0)
            {
                // Expects a non-empty journal set to hold at least three tables.
                DataTable dt2 = journalDataSetAV.Tables[2];

                TabPageAdvEx tp2 = new TabPageAdvEx();
                ((Control)tp2).Text = dt2.TableName;
                ((Control)tp2).Name = dt2.TableName;
                
                Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl ggc2 =
                    new Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl();
                

                DataView dv = new DataView(dt2);
                ggc2.DataSource = dv;
                ((Control)ggc2).Tag = dt2.TableName;
                GroupingGridInitializer.InitGroupingGridForSettingChanging(ref ggc2);

                ((Control)tp2).Controls.Add((Control)ggc2);
                ((TabControlAdv)tcsettings).TabPages.Add((TabPageAdv)tp2);
            }

            // The loop stops before the last table, because FillParametersGrid_IxnomexARH shows
            // that table on the parameters tab. With tables A, B and P, only A and B become
            // settings sub-tabs.
            for (int i = 0; i < settingsDataSetAV.Tables.Count - 1; i++)
            {
                DataTable dt = settingsDataSetAV.Tables[i];
                TabPageAdvEx tp = new TabPageAdvEx();
                ((Control)tp).Text = dt.TableName;
                ((Control)tp).Name = dt.TableName;
                
                Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl ggc =
                    new Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl();
                ((Control)ggc).Tag = LocalizationStringsResources.LoadImageFormStrings.TabPageName_Settings + "-" + dt.TableName;
                ((Control)ggc).Dock = DockStyle.Fill;

                DataView dv = new DataView(dt);
                ggc.DataSource = dv;
                GroupingGridInitializer.InitGroupingGridForSetting(ref ggc);

                ((Control)tp).Controls.Add((Control)ggc);

                ((TabControlAdv)tcsettings).TabPages.Add((TabPageAdv)tp);
            }


            // A plain TabPage is added through the ArrayList view of TabPages, not as a
            // TabPageAdv.
            TabPage tp1 = new TabPage(LocalizationStringsResources.LoadImageFormStrings.TabPageName_Settings);
            tp1.Controls.Add((Control)tcsettings);
            ((Control)tcsettings).Dock = DockStyle.Fill;
            ((ArrayList)((TabControlAdv)tab).TabPages).Add(tp1);
        }

        /// <summary>
        /// Shows the last table of the settings data set as the parameters tab. The second argument
        /// is not used here.
        /// </summary>
        public void FillParametersGrid_IxnomexARH(DataSet parametersDataSetAV, DataSet journalDataSetAV)
        {
            // A null set adds no parameters tab. CreateStandartForm_IxnomexARH calls this even when
            // parsing the settings block returned null.
            if (parametersDataSetAV == null) return;
            DataTable dt = parametersDataSetAV.Tables[parametersDataSetAV.Tables.Count - 1];

            DataView dv = new DataView(dt);
            brasavel.ParametersGridControl.ParametersControl pgc = new
                brasavel.ParametersGridControl.ParametersControl(brasavel.ParametersGridControl.ControlMode.Ixnomex, dv, null);

            TabPage tp = new TabPage(LocalizationStringsResources.LoadImageFormStrings.TabPageName_Parameters);

            tp.Controls.Add((Control)pgc);
            ((Control)pgc).Dock = DockStyle.Fill;

            ((ArrayList)((TabControlAdv)tab).TabPages).Add(tp);
        }

        /// <summary>
        /// Numbers and names each launch from the journal, then adds the starting-characteristics
        /// tab. Each launch time is matched exactly against journal column 1; on a match, journal
        /// column 0 gives the launch Number and column 5 its LaunchesName. Launches with no exact
        /// match keep their values. The tab is added even when the list or journal is empty.
        /// </summary>
        public void FillLaunches_IxnomexARH(List<DataForLaunches> launchesList, DataSet journalDataSet)
        {
            if (launchesList != null && launchesList.Count != 0 && journalDataSet != null && journalDataSet.Tables.Count > 0)
            {
                DataTable tableJournal = journalDataSet.Tables[0];
                DataView dvJournal = new DataView(tableJournal);
                for (int i = 0; i < launchesList.Count; i++)
                {
                    DateTime dtLaunch = launchesList[i].DateTimeLaunches;
                    // The view is sorted by the time column so that DataView.Find can search by
                    // that key. Find returns a position in the sorted view, which is why the row
                    // is read through the view and not through the table.
                    dvJournal.Sort = tableJournal.Columns[1].ColumnName;
                    int index = dvJournal.Find(dtLaunch);
                    if (index >= 0)
                    {
                        DataRowView drv = dvJournal[index];
                        DataRow row = drv.Row;
                        launchesList[i].Number = Convert.ToInt32(row[0]);
                        launchesList[i].LaunchesName = row[5].ToString();
                    }
                }
            }

            // The ProjectBlock comes from the tab control's Tag, which DoLoadImage sets before any
            // fill method runs.
            LaunchesControl lc = new LaunchesControl();
            lc.ProjectBlock = (ProjectBlock)((Control)TabControls).Tag;
            lc.AddLaunches(launchesList);
            TabPage tp = new TabPage(LocalizationStringsResources.LoadImageFormStrings.TabPageName_StartingCharacteristics);
            tp.Name = LocalizationStringsResources.LoadImageFormStrings.TabPageName_StartingCharacteristics;
            ((Control)lc).Dock = DockStyle.Fill;
            tp.Controls.Add((Control)lc);
            ((ArrayList)((TabControlAdv)tab).TabPages).Add(tp);

            ((Control)tab).Invalidate(true);
        }

        /// <summary>
        /// Shows the second journal table (index 1) as the starts and stops tab. An empty set adds
        /// nothing; a non-empty set must hold at least two tables.
        /// </summary>
        public void FillStartsStopsGrid_IxnomexARH(DataSet journalDataSet)
        {
            if (journalDataSet.Tables.Count == 0) return;
            DataTable dt = journalDataSet.Tables[1];
            image.TabPageEx ggc = new TabPageEx(0);
            Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl grid = ggc.GroupingGrid;

            DataView dv = new DataView(dt);
            grid.DataSource = dv;
            ((Control)grid).Tag = dt.TableName;
            ggc.InitGroupingGridForStartsStops();

            TabPage tp = new TabPage(LocalizationStringsResources.LoadImageFormStrings.TabPageName_StartsStops);
            tp.Name = LocalizationStringsResources.LoadImageFormStrings.TabPageName_StartsStops;
            ((Control)grid).Dock = DockStyle.Fill;
            tp.Controls.Add((Control)grid);
            ((ArrayList)((TabControlAdv)tab).TabPages).Add(tp);
            ((Control)tab).Invalidate(true);
        }

        /// <summary>
        /// Builds the diagrams tab with two charts. The first shows total work and stop time in
        /// hours and minutes, read from a meters settings table. The second counts journal stop
        /// events for each reason listed in the ProjectBlock's fourth enum.
        /// </summary>
        public void FillDiagrams_IxnomexARH(DataSet settingsDataSet, DataSet journalDataSet, ProjectBlock projectBlock)
        {
            DiagramsControl dc = new DiagramsControl();
            // Hours and minutes stay as "0" when no matching meter row is found, so the chart
            // always gets values.
            string wh = "0";
            string wm = "0";
            string sh = "0";
            string sm = "0";
            TabPageEx temp_tpe = new TabPageEx(0);
            Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl temp_ggc = temp_tpe.GroupingGrid;

            // If no settings table name contains the meters text, this empty table is used and the
            // row loop does nothing.
            DataTable tempMeterDataTable = new DataTable();

            // Like the settings tab, this skips the last table. If several names match, the last
            // one wins. Both the given case and the lower-case form of the meters text are
            // accepted.
            for (int j = 0; settingsDataSet != null && j < settingsDataSet.Tables.Count-1; j++)
            {
                DataTable paramsTable = settingsDataSet.Tables[j];
                // The copy stops the parsing below from touching the settings table that is bound
                // to a grid.
                if (paramsTable.TableName.Contains(LocalizationStringsResources.LoadImageFormStrings.Meters) || paramsTable.TableName.Contains(LocalizationStringsResources.LoadImageFormStrings.Meters.ToLower()))
                {
                    tempMeterDataTable = paramsTable.Copy();
                }
            }
            // In each row, column 1 is the counter name, column 2 the value text and column 3 the
            // unit text. Work-time rows set wh and wm; stop-time rows set sh and sm.
            for (int i = 0; i < tempMeterDataTable.Rows.Count; i++)
            {
                DataRow paramsDataRow = tempMeterDataTable.Rows[i];

                // Case 1: the unit holds the short hour mark. If the value holds it too, the text
                // before the mark gives the hours and the text after it, with the minute mark
                // removed, gives the minutes. For "12" + hour mark + "30" + minute mark, the
                // result is wh "12" and wm "30". Otherwise the whole value is hours and the
                // minutes are "00".
                if (paramsDataRow[1].ToString() == LocalizationStringsResources.LoadImageFormStrings.TotalWorkTimeCounters && paramsDataRow[3].ToString().Contains(LocalizationStringsResources.LoadImageFormStrings.HourShort))
                {
                    if (paramsDataRow[2].ToString().Contains(LocalizationStringsResources.LoadImageFormStrings.HourShort))
                    {
                        wh = paramsDataRow[2].ToString().Split(new string[] { LocalizationStringsResources.LoadImageFormStrings.HourShort }, StringSplitOptions.None)[0];
                        wm = paramsDataRow[2].ToString().Split(new string[] { LocalizationStringsResources.LoadImageFormStrings.HourShort }, StringSplitOptions.None)[1].Replace(LocalizationStringsResources.LoadImageFormStrings.MinuteShort, "");
                    }
                    else
                    {
                        wh = paramsDataRow[2].ToString();
                        wm = "00";
                    }
                }
                if (paramsDataRow[1].ToString() == LocalizationStringsResources.LoadImageFormStrings.TotalStopTimeCounters && paramsDataRow[3].ToString().Contains(LocalizationStringsResources.LoadImageFormStrings.HourShort))
                {
                    if (paramsDataRow[2].ToString().Contains(LocalizationStringsResources.LoadImageFormStrings.HourShort))
                    {
                        sh = paramsDataRow[2].ToString().Split(new string[] { LocalizationStringsResources.LoadImageFormStrings.HourShort }, StringSplitOptions.None)[0];
                        sm = paramsDataRow[2].ToString().Split(new string[] { LocalizationStringsResources.LoadImageFormStrings.HourShort }, StringSplitOptions.None)[1].Replace(LocalizationStringsResources.LoadImageFormStrings.MinuteShort, "");
                    }
                    else
                    {
                        sh = paramsDataRow[2].ToString();
                        sm = "00";
                    }
                }

                // Case 2: the unit lacks the short hour mark, and hours and minutes come from
                // separate rows. A value holding the full hour word becomes the hours text, and a
                // value holding the minute mark becomes the minutes text. Each is taken whole,
                // mark included.
                if (paramsDataRow[1].ToString() == LocalizationStringsResources.LoadImageFormStrings.TotalWorkTimeCounters && !paramsDataRow[3].ToString().Contains(LocalizationStringsResources.LoadImageFormStrings.HourShort) && paramsDataRow[2].ToString().Contains(LocalizationStringsResources.LoadImageFormStrings.HourFull))
                {
                    wh = paramsDataRow[2].ToString();
                }
                if (paramsDataRow[1].ToString() == LocalizationStringsResources.LoadImageFormStrings.TotalWorkTimeCounters && !paramsDataRow[3].ToString().Contains(LocalizationStringsResources.LoadImageFormStrings.HourShort) && paramsDataRow[2].ToString().Contains(LocalizationStringsResources.LoadImageFormStrings.MinuteShort))
                {
                    wm = paramsDataRow[2].ToString();
                }

                if (paramsDataRow[1].ToString() == LocalizationStringsResources.LoadImageFormStrings.TotalStopTimeCounters && !paramsDataRow[3].ToString().Contains(LocalizationStringsResources.LoadImageFormStrings.HourShort) && paramsDataRow[2].ToString().Contains(LocalizationStringsResources.LoadImageFormStrings.HourFull))
                {
                    sh = paramsDataRow[2].ToString();
                }
                if (paramsDataRow[1].ToString() == LocalizationStringsResources.LoadImageFormStrings.TotalStopTimeCounters && !paramsDataRow[3].ToString().Contains(LocalizationStringsResources.LoadImageFormStrings.HourShort) && paramsDataRow[2].ToString().Contains(LocalizationStringsResources.LoadImageFormStrings.MinuteShort))
                {
                    sm = paramsDataRow[2].ToString();
                }
            }

            // The start/stop chart is drawn before the journal check below, so it appears even
            // when the journal set is empty.
            dc.CreateStartStopChart(projectBlock, null, wh, wm, sh, sm);

            // Остановки по причинам
            if (journalDataSet.Tables.Count == 0) return;
            DataTable t = journalDataSet.Tables[0];
            // The fourth enum of the configuration supplies the list of stop reasons. Each reason
            // gets a dictionary key of the localized stop word, a colon and the trimmed name, with
            // a count starting at 0. Repeated names keep a single key.
            Parser.Enum action = projectBlock.Beus.Enums[3];
            Dictionary<string, List<double>> dict = new Dictionary<string, List<double>>();

            // Создаем словарь со всеми возможными причинами остановок
            for (int n = 0; n < action.Values.Count; n++)
            {
                ValueEnum ve = action.Values[n];
                if (!dict.ContainsKey(LocalizationStringsResources.LoadImageFormStrings.Stop + ":" + ve.Name.Trim()))
                {
                    List<double> li = new List<double>();
                    li.Add(0);
                    dict.Add(LocalizationStringsResources.LoadImageFormStrings.Stop + ":" + ve.Name.Trim(), li);
                }
            }

            // Заполняем словарь количеством соответствующих причин остановок
            for (int n = 0; n < t.Rows.Count; n++)
            {
                DataRow dr = t.Rows[n];
                string dictKey = "";
                // Only journal rows whose column 2 text holds the stop word produce a key. Other
                // rows leave the key empty, and it matches no entry.
                if (dr[2].ToString().Contains(LocalizationStringsResources.LoadImageFormStrings.Stop))
                {
                    int counter = 0;
                    // Text holding an underscore is cut at its first '.', so "<stop>:A_B.2" counts
                    // toward "<stop>:A_B". Text without an underscore is matched whole after
                    // trimming.
                    if (dr[2].ToString().Contains("_"))
                    {
                        dictKey = dr[2].ToString().Trim();
                        while (counter < dictKey.Length && dictKey[counter] != '.')
                            counter++;
                        if (counter < dictKey.Length)
                            dictKey = dictKey.Remove(counter);
                    }
                    else
                    {
                        dictKey = dr[2].ToString().Trim();
                    }
                }

                // Stop texts that match no known reason are ignored, so every bar comes from the
                // enum list even when its count is 0.
                if (dict.ContainsKey(dictKey))
                {
                    dict[dictKey][0] += 1;
                }
            }

            dc.CrateCausesShutdownsChart(projectBlock, null, dict);

            TabPage tp = new TabPage(LocalizationStringsResources.LoadImageFormStrings.TabPageName_Diagrams);
            tp.Name = LocalizationStringsResources.LoadImageFormStrings.TabPageName_Diagrams;
            ((Control)dc).Dock = DockStyle.Fill;
            tp.Controls.Add((Control)dc);
            ((ArrayList)((TabControlAdv)tab).TabPages).Add(tp);
            ((Control)tab).Invalidate(true);
        }

        /// <summary>
        /// Adds the fast-trends tab only when there is at least one archive. A new ZGraphFT,
        /// separate from the shared chart field, receives every archive, and the first one is
        /// selected for display.
        /// </summary>
        public void FillFastTrends_IxnomexARH(List<DataForFastTrends> lds)
        {
            if (lds != null && lds.Count > 0)
            {
                ZGraphFT zg = new ZGraphFT();
                ProjectBlock pb = ((ProjectBlock)((Control)TabControls).Tag);
                zg.CurrentProjectBlock = pb;
                ((Control)zg).Dock = DockStyle.Fill;
                for (int i=0; i<lds.Count; i++)
                {
                    zg.AddFastArchive(lds[i]);
                }
                zg.Selected(lds[0]);
                TabPage tp = new TabPage(LocalizationStringsResources.LoadImageFormStrings.TabPageName_FastTrends);
                tp.Controls.Add((Control)zg);
                ((ArrayList)((TabControlAdv)tab).TabPages).Add(tp);
                ((Control)tab).Invalidate(true);
            }
        }

        /// <summary>
        /// Daily counter table: a copy of the first table with its TYPE column removed. A missing
        /// table, or one with no rows, gives an empty table.
        /// </summary>
        DataTable CreateDataTableForDayCounter_IxnomexARH(DataSet ds)
        {
            if (ds.Tables.Count == 0) return new DataTable();
            DataTable ElCountersTable = ds.Tables[0].Copy();
            if (ElCountersTable.Rows.Count == 0) return new DataTable();
            ElCountersTable.Columns.Remove("TYPE");
            return ElCountersTable;
        }

        /// <summary>
        /// Total counter table: a copy of the second table cut down to its last row by removing the
        /// first row again and again. With 5 rows, 4 are removed and only the final reading
        /// remains. The TYPE column is dropped.
        /// </summary>
        DataTable CreateDataTableForSumCounter_IxnomexARH(DataSet ds)
        {
            if (ds.Tables.Count == 0) return new DataTable();
            DataTable ElCountersTable = ds.Tables[1].Copy();
            if (ElCountersTable.Rows.Count == 0) return new DataTable();
            int sch = ElCountersTable.Rows.Count;
            for (int i = 0; i < sch-1; i++)
            {
                ElCountersTable.Rows.RemoveAt(0);
            }
            ElCountersTable.Columns.Remove("TYPE");
            return ElCountersTable;
        }

        /// <summary>
        /// Builds per-day consumption from the cumulative daily table. Columns 0 and 1 are copied,
        /// and columns 2 to 5 become the difference from the previous row, rounded to three
        /// decimals. With n input rows there are n-1 output rows. For example, 10.5 followed by
        /// 12.75 gives 2.25.
        /// </summary>
        DataTable CreateDataTableForDiffCounter_IxnomexARH(DataSet ds)
        {
            if (ds.Tables.Count == 0) return new DataTable();
            DataTable ElCountersTable = ds.Tables[0].Copy();
            if (ElCountersTable.Rows.Count == 0) return new DataTable();
            ElCountersTable.Columns.Remove("TYPE");
            // Clone copies the column layout without rows, so the new rows match the source schema
            // once TYPE is removed.
            DataTable ElCountersTable_diff = ElCountersTable.Clone();
            for (int i = 1; i < ElCountersTable.Rows.Count; i++)
            {
                DataRow row = ElCountersTable_diff.NewRow();
                if (i == 0)
                {
                    row[0] = ElCountersTable.Rows[i][0];
                    row[1] = ElCountersTable.Rows[i][1];
                    row[2] = ElCountersTable.Rows[i][2];
                    row[3] = ElCountersTable.Rows[i][3];
                    row[4] = ElCountersTable.Rows[i][4];
                    row[5] = ElCountersTable.Rows[i][5];
                }
                else
                {
                    row[0] = ElCountersTable.Rows[i][0];
                    row[1] = ElCountersTable.Rows[i][1];
                    row[2] = Math.Round(Convert.ToDouble(ElCountersTable.Rows[i][2]) - Convert.ToDouble(ElCountersTable.Rows[i - 1][2]), 3);
                    row[3] = Math.Round(Convert.ToDouble(ElCountersTable.Rows[i][3]) - Convert.ToDouble(ElCountersTable.Rows[i - 1][3]), 3);
                    row[4] = Math.Round(Convert.ToDouble(ElCountersTable.Rows[i][4]) - Convert.ToDouble(ElCountersTable.Rows[i - 1][4]), 3);
                    row[5] = Math.Round(Convert.ToDouble(ElCountersTable.Rows[i][5]) - Convert.ToDouble(ElCountersTable.Rows[i - 1][5]), 3);
                }
                ElCountersTable_diff.Rows.Add(row);
            }
            return ElCountersTable_diff;
        }

        /// <summary>
        /// Builds the electricity-meter tab: a nested tab control with daily cumulative values,
        /// daily values without accumulation, and the total. Each of the first two pages is a
        /// CounterControl with a grid and a bar chart drawn from the same table. Nothing is added
        /// if the first table is missing or empty.
        /// </summary>
        public void FillCounters_IxnomexARH(DataSet electricCountersDataSetAV)
        {
            if (electricCountersDataSetAV.Tables.Count == 0) return;
            if (electricCountersDataSetAV.Tables[0].Rows.Count == 0) return;
            TabControlAdvEx tc = new TabControlAdvEx();
            // The three views are built from separate copies, so changing one tab does not change
            // the others.
            DataView dv_daycount = new DataView(CreateDataTableForDayCounter_IxnomexARH(electricCountersDataSetAV));
            DataView dv_sumcount = new DataView(CreateDataTableForSumCounter_IxnomexARH(electricCountersDataSetAV));
            DataView dv_diffcount = new DataView(CreateDataTableForDiffCounter_IxnomexARH(electricCountersDataSetAV));

            CounterControl gbc = new CounterControl();
            gbc.GroupingGridDayCounters.DataSource = dv_daycount; // DataView в таблице GroupingGridDayCounters
            ((Control)gbc.GroupingGridDayCounters).Tag = LocalizationStringsResources.LoadImageFormStrings.ElectricityMeter_Daily;
            gbc.InitGroupingGridForElectricCounters();
            gbc.CreateBars(dv_daycount.Table);
            ((Control)gbc).Dock = DockStyle.Fill;
            Syncfusion.Windows.Forms.Tools.TabPageAdv tp4 = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            ((Control)tp4).Text = LocalizationStringsResources.LoadImageFormStrings.TabPageName_Daily;
            ((Control)tp4).Name = LocalizationStringsResources.LoadImageFormStrings.TabPageName_Daily;
            ((Control)tp4).Controls.Add((Control)gbc);
            ((TabControlAdv)tc).TabPages.Add(tp4);

            CounterControl gbc_diff = new CounterControl();
            gbc_diff.GroupingGridDayCounters.DataSource = dv_diffcount; // DataView в таблице GroupingGridDayCounters
            ((Control)gbc_diff.GroupingGridDayCounters).Tag = LocalizationStringsResources.LoadImageFormStrings.ElectricityMeter_DailyWithoutAccumulation;
            gbc_diff.InitGroupingGridForElectricCounters();
            gbc_diff.CreateBars(dv_diffcount.Table);
            ((Control)gbc_diff).Dock = DockStyle.Fill;
            Syncfusion.Windows.Forms.Tools.TabPageAdv tp5 = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            ((Control)tp5).Text = LocalizationStringsResources.LoadImageFormStrings.TabPageName_DailyWithoutAccumulation;
            ((Control)tp5).Name = LocalizationStringsResources.LoadImageFormStrings.TabPageName_DailyWithoutAccumulation;
            ((Control)tp5).Controls.Add((Control)gbc_diff);
            ((TabControlAdv)tc).TabPages.Add(tp5);

            TabPageAdvEx tp6 = new TabPageAdvEx();
            ((Control)tp6).Text = LocalizationStringsResources.LoadImageFormStrings.TabPageName_Total;
            ((Control)tp6).Name = LocalizationStringsResources.LoadImageFormStrings.TabPageName_Total;
            // Expects a new TabPageAdvEx to hold a GridGroupingControl as its first child. That
            // grid is bound, set up, and then added back on its own after the page's controls are
            // cleared.
            Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl ggc = ((Control)tp6).Controls[0] as Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl;
            ggc.DataSource = dv_sumcount;
            ((Control)ggc).Tag = LocalizationStringsResources.LoadImageFormStrings.ElectricityMeter_Total;
            ((Control)ggc).Dock = DockStyle.Fill;
            GroupingGridInitializer.InitGroupingGridForElectricCounters(ref ggc);
            ((Control)tp6).Controls.Clear();
            ((Control)tp6).Controls.Add((Control)ggc);
            ((TabControlAdv)tc).TabPages.Add((TabPageAdv)tp6);

            // Счетчики электроэнергии
            Syncfusion.Windows.Forms.Tools.TabPageAdv tp7 = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            ((Control)tp7).Text = LocalizationStringsResources.LoadImageFormStrings.TabPageName_ElectricityMeter;
            ((Control)tp7).Name = LocalizationStringsResources.LoadImageFormStrings.TabPageName_ElectricityMeter;
            ((Control)tc).Dock = DockStyle.Fill;
            ((Control)tp7).Controls.Add((Control)tc);
            ((TabControlAdv)tab).TabPages.Add(tp7);
            ((Control)tab).Invalidate(true);
        }

        #endregion

        #region OrionARH

        /// <summary>
        /// Journal tab for the second format. It mirrors FillMixedGrid_IxnomexARH but uses that
        /// format's grid handlers and layout, and it also feeds the shared chart from the first
        /// table.
        /// </summary>
        public void FillJournalGrid_OrionARH(DataSet ds)
        {
            DataTable dt = ds.Tables[0];
            zg.CreateGraphMixedMesures_IxnomexEHF(dt);
            JournalControl journalgrid = new JournalControl();
            // IsEHF is set before the colour settings are loaded and the grid is set up.
            journalgrid.IsEHF = true;
            // Settings are keyed by the archive file extension, not a config name, so every
            // archive of this format shares one colour and filter layout.
            string ext = Path.GetExtension(brasavel.IxnomexEHFParserWrapper.IxnomexEHFImage.FileName);
            journalgrid.DeserializeColorsSetting(ext);
            journalgrid.GroupingGrid.QueryCellStyleInfo += new GridTableCellStyleInfoEventHandler(journalgrid.GridGroupingForMixed_QueryCellStyleInfo_OrionARH);
            journalgrid.GroupingGrid.QueryCoveredRange += new GridTableQueryCoveredRangeEventHandler(journalgrid.GridGroupingForMixed_QueryCoveredRange_OrionARH);
            ((Control)journalgrid.GroupingGrid).Tag = LocalizationStringsResources.LoadImageFormStrings.TabPageName_Journal;
            DataView dv = new DataView(dt);
            journalgrid.GroupingGrid.DataSource = dv;
            journalgrid.InitGroupingGridForMixedJournal_OrionARH();

            journalgrid.filterButtonsToolStrip.DeserializeFilterButtons(ext);

            TabPageAdv tp = new TabPageAdv(LocalizationStringsResources.LoadImageFormStrings.TabPageName_Journal);
            ((Control)tp).Name= LocalizationStringsResources.LoadImageFormStrings.TabPageName_Journal;
            ((Control)journalgrid).Dock = DockStyle.Fill;
            ((Control)tp).Controls.Add((Control)journalgrid);

            ((TabControlAdv)tab).TabPages.Add(tp);
            ((TabControlAdv)tab).SelectedTab = tp;
            ((Control)tab).Invalidate(true);
        }

        /// <summary>
        /// Adds one top-level tab per table in the set, each named after its table and set up with
        /// the same journal-tab grid layout.
        /// </summary>
        public void FillJournalTabGrid_OrionARH(DataSet ds)
        {
            for (int i = 0; i < ds.Tables.Count; i++)
            {
                DataTable dt = ds.Tables[i];
                Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl ggc = new Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl();
                DataView dv = new DataView(dt);
                ggc.DataSource = dv;
                ((Control)ggc).Dock = DockStyle.Fill;

                GroupingGridInitialization ggi = new GroupingGridInitialization();
                ggi.InitGroupingGridForJournalTab12_OrionARH(ggc);

                ((Control)ggc).Tag = dt.TableName;
                Syncfusion.Windows.Forms.Tools.TabPageAdv tp = new Syncfusion.Windows.Forms.Tools.TabPageAdv (dt.TableName);
                ((Control)tp).Name = dt.TableName;

                ((Control)ggc).Dock = DockStyle.Fill;
                ((Control)tp).Controls.Add((Control)ggc);

                ((TabControlAdv)tab).TabPages.Add(tp);
            }
        }

        /// <summary>
        /// Shows the first table as the parameters tab, in the control's Orion mode.
        /// </summary>
        public void FillParametersGrid_OrionARH(DataSet parametersDataSetAV)
        {
            DataTable dt = parametersDataSetAV.Tables[0];

            DataView dv = new DataView(dt);
            brasavel.ParametersGridControl.ParametersControl pgc = new
                brasavel.ParametersGridControl.ParametersControl(brasavel.ParametersGridControl.ControlMode.Orion, dv, null);

            Syncfusion.Windows.Forms.Tools.TabPageAdv tp = new Syncfusion.Windows.Forms.Tools.TabPageAdv(LocalizationStringsResources.LoadImageFormStrings.TabPageName_Parameters);

            tp.Controls.Add((Control)pgc);
            ((Control)pgc).Dock = DockStyle.Fill;

            ((TabControlAdv)tab).TabPages.Add(tp);
        }

        /// <summary>
        /// Settings tab for the second format. A settings-change sub-tab is added first, but only
        /// when the journal has at least two tables and the second one's name equals the localized
        /// settings-changes name. Every settings table follows, the last one included.
        /// </summary>
        public void FillSettingsGrid_OrionARH(DataSet settingsDataSetAV, DataSet journalDataSetAV)
        {
            TabControlAdvEx tcsettings = new TabControlAdvEx();

            if ((journalDataSetAV != null) && (journalDataSetAV.Tables.Count >= 2) && journalDataSetAV.Tables[1].TableName.Equals(LocalizationStringsResources.LoadImageFormStrings.TabPageName_SettingsChanges))
            {
                DataTable dt2 = journalDataSetAV.Tables[1];

                TabPageAdvEx tp2 = new TabPageAdvEx();
                ((Control)tp2).Text = dt2.TableName;
                ((Control)tp2).Name = dt2.TableName;
                Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl ggc2 = new Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl();
                ((Control)ggc2).Dock = DockStyle.Fill;

                DataView dv = new DataView(dt2);
                ggc2.DataSource = dv;
                ((Control)ggc2).Tag = dt2.TableName;

                ((Control)tp2).Controls.Add((Control)ggc2);

                GroupingGridInitializer.InitGroupingGridForSettingChanging(ref ggc2);
                ((TabControlAdv)tcsettings).TabPages.Add((TabPageAdv)tp2);
            }

            for (int i = 0; i < settingsDataSetAV.Tables.Count; i++)
            {
                DataTable dt = settingsDataSetAV.Tables[i];
                TabPageAdvEx tp = new TabPageAdvEx();
                ((Control)tp).Text = dt.TableName;
                ((Control)tp).Name = dt.TableName;

                Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl ggc = new Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl();
                ((Control)ggc).Tag = LocalizationStringsResources.LoadImageFormStrings.TabPageName_Settings + "-" + dt.TableName;
                ((Control)ggc).Dock = DockStyle.Fill;

                DataView dv = new DataView(dt);
                ggc.DataSource = dv;

                ((Control)tp).Controls.Add((Control)ggc);

                // Settings grids of this format use the IxnomexEHF layout, while the change table
                // above uses the shared settings-changing layout.
                GroupingGridInitializer.InitGroupingGridSettings_IxnomexEHF(ref ggc);

                ((TabControlAdv)tcsettings).TabPages.Add((TabPageAdv)tp);
            }

            Syncfusion.Windows.Forms.Tools.TabPageAdv tp1 = new Syncfusion.Windows.Forms.Tools.TabPageAdv(LocalizationStringsResources.LoadImageFormStrings.TabPageName_Settings);
            tp1.Controls.Add((Control)tcsettings);
            ((Control)tcsettings).Dock = DockStyle.Fill;

            ((TabControlAdv)tab).TabPages.Add(tp1);
        }

        /// <summary>
        /// Builds the diagrams tab from totals given in seconds. The start/stop chart gets whole
        /// hours and leftover minutes. The stop-reason chart is added only when a reason list is
        /// given.
        /// </summary>
        public void FillDiagrams_OrionARH(uint idleTime, uint workTime, List<string[]> stopReasonList, brasavel.IxnomexEHFParserWrapper.ARHIVE_INFO arhiveInfo)
        {
            DiagramsControl dc = new DiagramsControl();

            //Диаграмма Старты - Остановы
            double wh = 0;
            double wm = 0;
            double sh = 0;
            double sm = 0;

            // The uint division drops leftover seconds before the value is stored. For idleTime
            // 7384 s: 7384/60 = 123 minutes, so sh = 2 and sm = 3.
            sm = idleTime / 60; // секунд
            if (sm < 60)
            {
                sh = 0;
            }
            else
            {
                sh = Convert.ToInt32(sm) / 60;
                sm = Convert.ToInt32(sm) % 60;
            }

            // Same split for work time. 1800 s gives 30 minutes, which is under 60, so wh = 0 and
            // wm = 30.
            wm = workTime / 60; // секунд
            if (wm < 60)
            {
                wh = 0;
            }
            else
            {
                wh = Convert.ToInt32(wm) / 60;
                wm = Convert.ToInt32(wm) % 60;
            }

            // No ProjectBlock is passed; the archive info takes its place for this format.
            dc.CreateStartStopChart(null, arhiveInfo, wh.ToString(), wm.ToString(), sh.ToString(), sm.ToString());

            //Диаграмма Причины отключения
            // Остановки по причинам
            if (stopReasonList != null)
            {
                Dictionary<string, List<double>> dict = new Dictionary<string, List<double>>();

                // Заполняем словарь количеством соответствующих причин остановок
                for (int n = 0; n < stopReasonList.Count; n++)
                {
                    string[] strMas = stopReasonList[n];
                    string dictKey = strMas[0];
                    double dictValue = Convert.ToDouble(strMas[1]);
                    List<double> li = new List<double>() { dictValue };
                    // Each entry holds a reason in element 0 and a numeric count text in element
                    // 1. A repeated reason gets trailing spaces added to its key until the key is
                    // unique, so every entry gets its own bar.
                    if (dict.ContainsKey(dictKey))
                    {
                        while (dict.ContainsKey(dictKey))
                            dictKey = dictKey + " ";
                        dict.Add(dictKey, li);
                    }
                    else
                    {
                        dict.Add(dictKey, li);
                    }
                }

                // This chart reads the static archive info, not the arhiveInfo parameter.
                dc.CrateCausesShutdownsChart(null, brasavel.IxnomexEHFParserWrapper.IxnomexEHFImage.ArhiveInfo, dict);
            }
            Syncfusion.Windows.Forms.Tools.TabPageAdv tp = new Syncfusion.Windows.Forms.Tools.TabPageAdv(LocalizationStringsResources.LoadImageFormStrings.TabPageName_Diagrams);
            ((Control)tp).Name = LocalizationStringsResources.LoadImageFormStrings.TabPageName_Diagrams;
            ((Control)dc).Dock = DockStyle.Fill;
            ((Control)tp).Controls.Add((Control)dc);
            ((TabControlAdv)tab).TabPages.Add(tp);
            ((Control)tab).Invalidate(true);
        }

        /// <summary>
        /// Numbers and names launches for the second format. After an exact time match in the
        /// sorted view, up to ten rows are scanned from that position. The first row timed 0 to 5
        /// seconds after the launch, whose column-2 value text contains a starting or start word,
        /// gives the Number (column 0) and LaunchesName. Unlike the first format, the journal's
        /// table count is not checked.
        /// </summary>
        public void FillLaunches_OrionARH(List<DataForLaunches> launchesList, DataSet journalDataSet)
        {
            if (launchesList != null && launchesList.Count != 0 && journalDataSet != null)
            {
                DataTable tableJournal = journalDataSet.Tables[0];
                DataView dvJournal = new DataView(tableJournal);
                for (int i = 0; i < launchesList.Count; i++)
                {
                    DataForLaunches item = launchesList[i];
                    DateTime dtLaunch = item.DateTimeLaunches;
                    dvJournal.Sort = tableJournal.Columns[1].ColumnName;
                    int index = dvJournal.Find(dtLaunch);
                    if (index != -1)
                    {
                        for (int j = index; j < index + 10 && j < dvJournal.Count; j++)
                        {
                            DataRow row = dvJournal[j].Row;
                            DateTime dt = (DateTime)row[1];
                            // Column 2 here holds VValueJ objects, not plain text, and the launch
                            // name is taken from their Value.
                            VValueJ vValue = (VValueJ)row[2];
                            string str = vValue.Value.ToString();
                            if ((dt.CompareTo(dtLaunch) == 0 || dt.CompareTo(dtLaunch.AddSeconds(1)) == 0 || dt.CompareTo(dtLaunch.AddSeconds(2)) == 0 || dt.CompareTo(dtLaunch.AddSeconds(3)) == 0 || dt.CompareTo(dtLaunch.AddSeconds(4)) == 0 || dt.CompareTo(dtLaunch.AddSeconds(5)) == 0) && (str.Contains(LocalizationStringsResources.LoadImageFormStrings.Starting) || str.Contains(LocalizationStringsResources.LoadImageFormStrings.Start) || str.Contains(LocalizationStringsResources.LoadImageFormStrings.Start.ToLower())))
                            {
                                item.Number = Convert.ToInt32(row[0]);
                                item.LaunchesName = vValue.Value.ToString();
                                break;
                            }
                        }
                    }
                }
            }

            // The tab is added whether or not any launch was matched. The control also gets the
            // static archive info.
            LaunchesControl lc = new LaunchesControl();
            lc.ProjectBlock = (ProjectBlock)((Control)TabControls).Tag;
            lc.ArhiveInfo = brasavel.IxnomexEHFParserWrapper.IxnomexEHFImage.ArhiveInfo;
            lc.AddLaunches(launchesList);
            Syncfusion.Windows.Forms.Tools.TabPageAdv tp = new Syncfusion.Windows.Forms.Tools.TabPageAdv(LocalizationStringsResources.LoadImageFormStrings.TabPageName_StartingCharacteristics);
            ((Control)tp).Name = LocalizationStringsResources.LoadImageFormStrings.TabPageName_StartingCharacteristics;
            ((Control)lc).Dock = DockStyle.Fill;
            ((Control)tp).Controls.Add((Control)lc);
            ((TabControlAdv)tab).TabPages.Add(tp);

            ((Control)tab).Invalidate(true);
        }

        /// <summary>
        /// Sets each graph note's Number from the journal row found by an exact match on the time
        /// column, then adds a tab with a DynamogramControl that lists the notes.
        /// </summary>
        public void FillGraphNotes_OrionARH(List<brasavel.IxnomexEHFParserWrapper.DataForGraphNotes> graphNotesList, DataSet journalDataSet)
        {
           if (graphNotesList != null && graphNotesList.Count != 0 && journalDataSet != null)
           {
                DataTable tableJournal = journalDataSet.Tables[0];
                DataView dvJournal = new DataView(tableJournal);
                for (int i = 0; i < graphNotesList.Count; i++)
                {
                    brasavel.IxnomexEHFParserWrapper.DataForGraphNotes item = graphNotesList[i];
                    DateTime dtLaunch = item.DateTimeGraphNotes;
                    dvJournal.Sort = tableJournal.Columns[1].ColumnName;
                    int index = dvJournal.Find(dtLaunch);
                    if (index != -1)
                    {
                        DataRow row = dvJournal[index].Row;
                        item.Number = Convert.ToInt32(row[0]);
                    }
                }
            }

            DynamogramControl pc = new DynamogramControl();
            pc.OrionArhiveInfo = brasavel.IxnomexEHFParserWrapper.IxnomexEHFImage.ArhiveInfo;
            pc.AddLaunches(graphNotesList);
            // The tab title and name are a fixed literal, not a localized string.
            Syncfusion.Windows.Forms.Tools.TabPageAdv tp = new Syncfusion.Windows.Forms.Tools.TabPageAdv("Динамограммы");
            ((Control)tp).Name ="Динамограммы";
            ((Control)pc).Dock = DockStyle.Fill;
            ((Control)tp).Controls.Add((Control)pc);
            ((TabControlAdv)tab).TabPages.Add(tp);

            ((Control)tab).Invalidate(true);
        }
        #endregion

        #endregion

        #region Общая часть

        /// <summary>
        /// Adds the shared chart as the last tab. The workers call this only after the journal was
        /// filled, so the chart already holds data and its linked grid.
        /// </summary>
        public void AddChartTabPage()
        {
            Syncfusion.Windows.Forms.Tools.TabPageAdv tp = new Syncfusion.Windows.Forms.Tools.TabPageAdv(LocalizationStringsResources.LoadImageFormStrings.TabPageName_Charts);
            ((Control)tp).Controls.Add((Control)zg);
            ((Control)zg).Dock = DockStyle.Fill;
            ((TabControlAdv)tab).TabPages.Add(tp);
            ((Control)tab).Invalidate(true);
        }

        /// <summary>
        /// Callers must open the dialog through this method, not ShowDialog. It creates the chart
        /// the fill methods use, starts the elapsed-time clock, and disables OK and the error list
        /// until EndLoadImage enables them.
        /// </summary>
        public DialogResult ShowDialogEx()
        {
            zg = new ZGraph();

            startTimer = DateTime.Now.Ticks;
            UpdateTime();
            button2.Enabled = false;
            button3.Enabled = false;
            // The timer refreshes the elapsed-time label every 100 ms while parsing runs. This
            // replaces the 10 ms interval set in InitializeComponent.
            timer1.Tick += new EventHandler(TimerEvent);
            timer1.Interval = 100;
            timer1.Start();
            // Blocks until the dialog closes. The worker starts from the Load event during this
            // call.
            return ShowDialog();
        }

        private void TimerEvent(object send, EventArgs a)
        {
            UpdateTime();
        }
        #endregion

        #endregion

        #region Работа потока парсинга образа

        /// <summary>
        /// Runs on the UI thread once the worker finishes, returns early or is cancelled. It shows
        /// the final counts, stops the clock, stores the error list, and sets DialogResult to OK,
        /// which closes the dialog. After a Cancel click, that OK replaces the earlier Cancel
        /// result if the form is still open.
        /// </summary>
        private void EndLoadImage(object sender, RunWorkerCompletedEventArgs arg)
        {
            if (arg.Error != null)
                imerrors.Add(new ErrorDescription(ErrorDescription.ErrorType.Error, arg.Error.Message));

            string ext = Path.GetExtension(ImageFileName);
            if (brasavel.HelperClasses.ArhiveExtensions.IxnomexArhiveFileExtensions.Contains(ext))
			{
				button2.Enabled = true;
				button1.Enabled = false;

                // cerors holds the number of Warning entries and goes to the warnings label
                // (label5); warnings holds the number of Error entries and goes to the errors
                // label (label6). Each count adds the config's list to the image's list.
                int cerors = 0;
                int warnings = 0;

                // beus может быть равно null если при инициализации формы пользователь нажал на кнопку "Отмена"

                if (beus != null)
                {
                    cerors = beus.ErrorList.ContainCountErrors(ErrorDescription.ErrorType.Warning) +
                        imerrors.ContainCountErrors(ErrorDescription.ErrorType.Warning);
                    warnings = beus.ErrorList.ContainCountErrors(ErrorDescription.ErrorType.Error) +
                        imerrors.ContainCountErrors(ErrorDescription.ErrorType.Error);
                }
                else
                {
                    warnings = 1;
                }

                label5.Text = string.Format(LocalizationStringsResources.LoadImageFormStrings.Warnings +"{0:d}", cerors);
                label6.Text = string.Format(LocalizationStringsResources.LoadImageFormStrings.Errors +"{0:d}", warnings);

                // The error-list button is enabled only if there is at least one warning or error.
                if (cerors != 0 || warnings != 0)
                {
                    button3.Enabled = true;
                }

                timer1.Stop();
                UpdateTime();

                // Without a configuration, no ProjectBlock was built, so there is nothing to store
                // the errors on.
                if (beus == null)
                    return;

                // обновить ошибки для блока
                ErrorList NewErrors = new ErrorList();

                // Данные в файлах конфигурации
                NewErrors.Errors.AddRange(beus.ErrorList.Errors);

                // Данные в шапке образа
                NewErrors.Errors.AddRange(imerrors.Errors);

                // Rebuilds imerrors with configuration messages first and image messages after.
                // The ProjectBlock keeps this combined list.
                imerrors.Clear();

                imerrors.Errors.AddRange(NewErrors.Errors);

                // Записать сообщения об ошибках для будущих поколений
                ProjectBlock b = ((ProjectBlock)((Control)TabControls).Tag);
                if (b != null)
                    b.LError = imerrors;
            }

            // For the second format, counts and messages come from the static parser's
            // ErrorsList and the worker's error. The error-list button stays disabled here.
            if (brasavel.HelperClasses.ArhiveExtensions.OrionArhiveFileExtensions.Contains(ext))
            {
                button2.Enabled = true;
                button1.Enabled = false;
                int warnings = 0;
                int cerors = 0;

                 warnings = brasavel.IxnomexEHFParserWrapper.IxnomexEHFImage.ErrorsList.ContainCountErrors(ErrorDescription.ErrorType.Warning);
                 cerors = brasavel.IxnomexEHFParserWrapper.IxnomexEHFImage.ErrorsList.ContainCountErrors(ErrorDescription.ErrorType.Error) + (arg.Error != null ? 1 : 0);

                 label5.Text = string.Format(LocalizationStringsResources.LoadImageFormStrings.Warnings +"{0:d}", warnings);
                 label6.Text = string.Format(LocalizationStringsResources.LoadImageFormStrings.Errors +"{0:d}", cerors);

                 imerrors.Clear();
                 imerrors.Errors.AddRange(brasavel.IxnomexEHFParserWrapper.IxnomexEHFImage.ErrorsList.Errors);
                 if (arg.Error != null)
                     imerrors.Add(new ErrorDescription(ErrorDescription.ErrorType.Error, arg.Error.Message));

                timer1.Stop();
                UpdateTime();
            }
            DialogResult = DialogResult.OK;
        }

		/// <summary>
		/// Worker body. It runs on a pool thread, so UI work goes through Invoke in the form
		/// builders, and every TestWorker call is a place where cancellation can stop it. An error
		/// is added to imerrors and the method returns early when the header is unreadable, no
		/// config matches, the user picks none, or the only config has errors.
		/// </summary>
		private void DoLoadImage(object sender, DoWorkEventArgs arg)
		{
            // The worker thread does not take the UI thread's culture, so both cultures are set
            // from the Language setting. This keeps formatting and culture-dependent lookups on
            // this thread the same as in the UI.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(InfoPortalEX2.Properties.Settings.Default.Language);
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(InfoPortalEX2.Properties.Settings.Default.Language);

            string ext = Path.GetExtension(ImageFileName);
            if (brasavel.HelperClasses.ArhiveExtensions.IxnomexArhiveFileExtensions.Contains(ext))
			{
				ImageHead ih = null;
				ProjectBlock pb = new ProjectBlock();
				if (TestWorker(0, LocalizationStringsResources.LoadImageFormStrings.ReadingHeader)) return;
				try
				{
					// A bad header adds an error and stops the worker. EndLoadImage then runs with
					// beus still null.
					ih = new ImageHead(stream);
				}
				catch (ImageExeption e)
				{
                    string msg = string.Format("{0:S}." + LocalizationStringsResources.LoadImageFormStrings.ErrorHeaderReading + "{1:s}", LocalizationStringsResources.LoadImageFormStrings.ImageHeader, e.Message);
					ErrorDescription errh = new ErrorDescription(ErrorDescription.ErrorType.Error, msg);
					imerrors.Add(errh);
					return;
				}

                // 1. Прочитать параметры Образа и выдать сообщения об ошибках
                pb.ImHead = ih;

                // 2. Найти файлы конфигурации
                if (TestWorker(10, LocalizationStringsResources.LoadImageFormStrings.SearchingConfigurationFile))	 return;

                // Each config whose header matches the image header is fully parsed before it is
                // returned. With none, the load stops with an error; with several, the user picks
                // one; with exactly one, it is used unless its own error list holds errors.
                List<Beus> configs = FindConfigFiles(ih);

                if (TestWorker(15, LocalizationStringsResources.LoadImageFormStrings.SelectingConfigurationFile)) return;
                if (configs.Count == 0)
                {
                    TestWorker(100, LocalizationStringsResources.LoadImageFormStrings.ConfigurationFileNotFound);
                    string msg = string.Format("{0:S}." + LocalizationStringsResources.LoadImageFormStrings.ConfigurationFileNotFound_Format, LocalizationStringsResources.LoadImageFormStrings.ConfigurationFile, ih.ISA2STR);
                    ErrorDescription errh = new ErrorDescription(ErrorDescription.ErrorType.Error, msg);
                    imerrors.Add(errh);
                    return;
                }

                if (configs.Count > 1)
                {
                    // обработка чтобы не учитывать время выбора конфигурационного файла
                    long starttimersel = DateTime.Now.Ticks;
                    SelectConfigs scs = new SelectConfigs(configs);
                    scs.ShowDialog();
                    long diff = DateTime.Now.Ticks - starttimersel;
                    // startTimer is moved forward by the time the selection dialog was open, so
                    // the shown elapsed time leaves it out. If the user spent 3 s (30,000,000
                    // ticks), startTimer grows by 30,000,000 ticks.
                    startTimer = startTimer + diff;
                    beus = scs.SelectedBeus;
                    if (beus == null)
                    {
                        TestWorker(100, LocalizationStringsResources.LoadImageFormStrings.ConfigurationFileNotFound);
                        string msg = string.Format("{0:S}." + LocalizationStringsResources.LoadImageFormStrings.ConfigurationFileNotFound_Format, LocalizationStringsResources.LoadImageFormStrings.ConfigurationFile, ih.ISA2STR);
                        ErrorDescription errh = new ErrorDescription(ErrorDescription.ErrorType.Error, msg);
                        imerrors.Add(errh);
                        return;
                    }
                }
                else
                {
                    beus = configs[0];
                    if (configs.Count == 1 && configs[0].ErrorList.ContainErrors(ErrorDescription.ErrorType.Error))
                    {
                        TestWorker(100, LocalizationStringsResources.LoadImageFormStrings.ConfiguratioFileContainsErrors);
                        string msg = string.Format("{0:S}. {1:s}", LocalizationStringsResources.LoadImageFormStrings.ConfigurationFile, beus.FileName);
                        ErrorDescription errh = new ErrorDescription(ErrorDescription.ErrorType.Error, msg);
                        imerrors.Add(errh);
                        msg = string.Format("{0:S}." + LocalizationStringsResources.LoadImageFormStrings.ConfiguratioFileContainsErrors, LocalizationStringsResources.LoadImageFormStrings.ConfigurationFile);
                        errh = new ErrorDescription(ErrorDescription.ErrorType.Error, msg);
                        imerrors.Add(errh);
                        return;
                    }
                }

                // The ProjectBlock is stored in the tab control's Tag before any fill runs,
                // because FillLaunches, FillFastTrends, FillDiagrams and EndLoadImage read it from
                // there.
                pb.Beus = beus;
				((Control)TabControls).Tag = pb;

				// разочитать указатели на блоки
				if (TestWorker(20, LocalizationStringsResources.LoadImageFormStrings.ParsingImageFile)) return;
				List<string> bloks = ImageTools.ReadBloks(stream);
				// The first entry of the list from ReadBloks is dropped before the list goes to
				// the block parsers.
				bloks.RemoveAt(0);

				// заполнить остальные формы
				CreateStandartForm_IxnomexARH(bloks);
			}

            // Both extension checks run one after the other. An extension in neither list goes
            // straight to the final progress report, and no tabs are added.
            if (brasavel.HelperClasses.ArhiveExtensions.OrionArhiveFileExtensions.Contains(ext))
            {
                if (TestWorker(10, LocalizationStringsResources.LoadImageFormStrings.ParsingImageFile)) return;
                CrateStandartForm_OrionARH(ImageFileName);
            }

            // Sets the progress bar to 100 when parsing ends normally.
            if (TestWorker(100, LocalizationStringsResources.LoadImageFormStrings.ParsingCompleted))	return;
		}

        /// <summary>
        /// Runs on the UI thread for each ReportProgress call. It shows the percentage, the step
        /// text passed as UserState, and the elapsed time.
        /// </summary>
        private void ProgressLoadImage(object sender, ProgressChangedEventArgs arg)
        {
            progressBar1.Value = arg.ProgressPercentage;
            label1.Text = (string)arg.UserState;
            UpdateTime();
        }

        /// <summary>
        /// Ticks are 100 ns each: multiplying by 100 gives nanoseconds, dividing by 1e6 gives
        /// milliseconds, and dividing by 1000 gives seconds. A difference of 12,345,678 ticks shows
        /// as 1.235.
        /// </summary>
        private void UpdateTime()
        {
            // тики (100 нс) переводим в секунды
            double seconds = (DateTime.Now.Ticks - startTimer) * 100L / 1e6 / 1000d;
            label4.Text = string.Format(LocalizationStringsResources.LoadImageFormStrings.ConversionTime + "{0:f3}", seconds);
        }

        /// <summary>
        /// Wraps a list of tables in a data set, copying any table that already belongs to one.
        /// </summary>
        private DataSet TablesToDataSet(List<DataTable> tables)
        {
            DataSet ds = new DataSet();
            foreach (DataTable t in tables)
                ds.Tables.Add(t.DataSet == null ? t : t.Copy());
            return ds;
        }

        /// <summary>
        /// Reports a progress step and returns true if cancellation was requested. Every caller
        /// returns at once when it gets true.
        /// </summary>
        private bool TestWorker(int pr, string pos)
        {
            loadWorker.ReportProgress(pr, pos);
            return loadWorker.CancellationPending;
        }

        /// <summary>
        /// Gathers every *.xml file from the configured folders that exist, skipping missing
        /// folders. Only the header of each file is read first. A full XML parse happens only for
        /// configs that the image header accepts, so files that do not match are never fully
        /// parsed.
        /// </summary>
        private List<Beus> FindConfigFiles(ImageHead ih)
        {
            List<string> files = new List<string>();
            List<Beus> configs = new List<Beus>();

            // собрать все xml-файлы из папок конфигураций
            foreach (string folder in config.FoldersXML)
            {
                if (Directory.Exists(folder))
                {
                    string[] folderFiles = Directory.GetFiles(folder, "*.xml");
                    files.AddRange(folderFiles);
                }
            }

            // оставить только подходящие к заголовку образа
            foreach (string file in files)
            {
                Beus b = new Beus(file);
                b.ReadConfigHeader();
                if (ih.IsCorrectConfig(b))
                {
                    b.ParserXML();
                    configs.Add(b);
                }
            }
            return configs;
        }

		/// <summary>
		/// Parses the blocks of the first format in a fixed order: mixed journal, settings,
		/// parameters, launches, starts/stops, fast trends, electricity meters, diagrams, and then
		/// the chart tab. The mixed data set is passed to several later fills as their journal, so
		/// steps that need it run only when it is not null. Every Invoke blocks this worker until
		/// the UI thread has built that tab, so tabs appear in this order.
		/// </summary>
		private void CreateStandartForm_IxnomexARH(List<string> bloks)
		{
            // Logs managed memory in megabytes before parsing, to the debug output only.
            // GetTotalMemory(true) forces a collection first.
            System.Diagnostics.Debug.WriteLine("Before parsing Memory: " + (GC.GetTotalMemory(true) / 1024 / 1024));
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(InfoPortalEX2.Properties.Settings.Default.Language);
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(InfoPortalEX2.Properties.Settings.Default.Language);

            DataSet MixedDataSet = null;
            DataSet SettingsDataSet = null;
            List<DataForLaunches> launchesList = null;
            List<DataForFastTrends> ftDataList = null;
            DataSet CountersDataSet = null;
            DataSet DiagramsDataSet = null;

            #region смешанный блок

            // 3. Прочитать смешанный блок MIXED
            if (TestWorker(20, LocalizationStringsResources.LoadImageFormStrings.ParsingMixedBlock)) return;
            // The row limit from the settings is set on the static parser before the mixed block
            // is read, so the journal holds at most that many rows.
            StandartImage.MaxCountMixedJournalRow = InfoPortalEX2.Properties.Settings.Default.MaxOpenJournalRows;
            MixedDataSet = StandartImage.ParseImageFile(StandartImage.BlockTypes.MIXED, ref imerrors, beus, bloks);
            if (MixedDataSet != null)
            {
                if (TestWorker(40, LocalizationStringsResources.LoadImageFormStrings.LoadingTablesOfMixedBlock))	return;
                DelegateFillMixed_IxnomexARH = new DelegateFillGridMixed_IxnomexARH(FillMixedGrid_IxnomexARH);
                this.Invoke(DelegateFillMixed_IxnomexARH, new object[] { MixedDataSet });
            }
            #endregion

            #region блок настроек

            // 1. Прочитать блок настроек SETTINGS
            if (TestWorker(40, LocalizationStringsResources.LoadImageFormStrings.ParsingSettingsBlock)) return;
            SettingsDataSet = StandartImage.ParseImageFile(StandartImage.BlockTypes.SETTINGS, ref imerrors, beus, bloks);
            if (SettingsDataSet != null)
            {
                if (TestWorker(45, LocalizationStringsResources.LoadImageFormStrings.LoadingTablesOfSettings))	return;
                DelegateFillSettings_IxnomexARH = new DelegateFillGridSettings_IxnomexARH(FillSettingsGrid_IxnomexARH);
                // The settings tab gets the mixed set as its journal, because its third table
                // supplies the settings-change sub-tab.
                this.Invoke(DelegateFillSettings_IxnomexARH, new object[] { SettingsDataSet, MixedDataSet });
            }
            #endregion

            #region блок параметров

            // 2. Прочитать блок параметров PARAMETERS
            if (TestWorker(40, LocalizationStringsResources.LoadImageFormStrings.ParsingParametersBlock))	return;
            if (TestWorker(45, LocalizationStringsResources.LoadImageFormStrings.LoadingTablesOfParameters))	return;
            DelegateFillParametersCP = new DelegateFillGridParametersCP(FillParametersGrid_IxnomexARH);
            // Parameters use the last table of the settings set, so this step does no parsing of
            // its own. It runs even when that set is null, and the fill method then returns early.
            this.Invoke(DelegateFillParametersCP, new object[] { SettingsDataSet, MixedDataSet });
            GC.GetTotalMemory(true);
            #endregion

            #region Стартовые характеристики

            if (TestWorker(45, LocalizationStringsResources.LoadImageFormStrings.ParsingStartingCharacteristicsBlock)) return;
            // Launches are numbered from the mixed journal, which is passed along with them.
            launchesList = StandartImage.CreateLaunchesAV(beus, bloks, ref imerrors);
            if (launchesList != null)
            {
                if (TestWorker(50, LocalizationStringsResources.LoadImageFormStrings.LoadingTablesOfStartingCharacteristics)) return;
                DelegateFillLaunches_IxnomexARH = new DelegateFillGridLaunches_IxnomexARH(FillLaunches_IxnomexARH);
                this.Invoke(DelegateFillLaunches_IxnomexARH, new object[] { launchesList, MixedDataSet });
            }
            #endregion

            #region запуски и остановы
            if (TestWorker(85, LocalizationStringsResources.LoadImageFormStrings.ParsingStartsStopsBlock)) return;
            if (MixedDataSet != null)
            {
                if (TestWorker(90, LocalizationStringsResources.LoadImageFormStrings.LoadingTablesOfStartsStops))	return;
                DelegateFillStartsStops_IxnomexARH = new DelegateFillGridStartsStops_IxnomexARH(FillStartsStopsGrid_IxnomexARH);
                // Starts and stops come from the second table of the mixed set, so this step is
                // skipped when that set is null.
                this.Invoke(DelegateFillStartsStops_IxnomexARH, new object[] { MixedDataSet });
            }
            #endregion

            #region окна
            if (TestWorker(90, LocalizationStringsResources.LoadImageFormStrings.ParsingFastTrendsBlock)) return;
            // The fast-trend list is used without a null check, so this step relies on
            // CreateFastTrandsWindow returning a list.
            ftDataList = StandartImage.CreateFastTrandsWindow(beus, bloks, ref imerrors);
            if (ftDataList.Count != 0)
            {
                if (TestWorker(95, LocalizationStringsResources.LoadImageFormStrings.LoadingTablesOfFastTrends))	return;
                DelegateFillFastTrends_IxnomexARH = new DelegateFillGridFastTrends_IxnomexARH(FillFastTrends_IxnomexARH);
                this.Invoke(DelegateFillFastTrends_IxnomexARH, new object[] { ftDataList });
            }
            #endregion

            #region счетчики
            if (TestWorker(95, LocalizationStringsResources.LoadImageFormStrings.ParsingElectricityMeterBlock)) return;
            CountersDataSet = StandartImage.ParseImageFile(StandartImage.BlockTypes.CAEP, ref imerrors, beus, bloks);
            if (CountersDataSet != null)
            {
                if (TestWorker(97, LocalizationStringsResources.LoadImageFormStrings.LoadingTablesOfElectricityMeter)) return;
                DelegateFillCounters_IxnomexARH = new DelegateFillGridCounters_IxnomexARH(FillCounters_IxnomexARH);
                this.Invoke(DelegateFillCounters_IxnomexARH, new object[] { CountersDataSet });
            }
            #endregion

            #region диаграммы
            if (TestWorker(98, LocalizationStringsResources.LoadImageFormStrings.ParseDiagramsBlock)) return;
            DiagramsDataSet = new DataSet();
            if (MixedDataSet != null)
            {
                if (TestWorker(99, LocalizationStringsResources.LoadImageFormStrings.LoadingDiagrams)) return;
                DelegateFillDiagrams_IxnomexARH = new DelegateFillDiagramsChart_IxnomexARH(FillDiagrams_IxnomexARH);
                // The diagrams need the settings set for work and stop time and the mixed set for
                // stop reasons, along with the ProjectBlock from the tab control's Tag.
                this.Invoke(DelegateFillDiagrams_IxnomexARH, new object[] { SettingsDataSet, MixedDataSet, (ProjectBlock)((Control)TabControls).Tag });
            }
            if (MixedDataSet != null)
            {
                DelegateChartTabPage = new DelegateAddChartTabPage(AddChartTabPage);
                // The chart tab is added last and only when the journal was filled, so it is never
                // shown empty.
                this.Invoke(DelegateChartTabPage);
            }
            #endregion

            System.Diagnostics.Debug.WriteLine("After parsing Memory: " + (GC.GetTotalMemory(true) / 1024 / 1024));
            // Frees the large data sets and parser objects now that they are bound to controls or
            // out of scope.
            GC.Collect();
        }

        /// <summary>
        /// Parses the second format through the static IxnomexEHFImage, which keeps the parsed
        /// image, its archive info and its error list. Each later Create call reads from that
        /// shared state, and EndLoadImage reads the errors from it too. If the first parse fails,
        /// no tab is built and only the error counts are shown.
        /// </summary>
        private void CrateStandartForm_OrionARH(string filePath)
        {
            // The debug flag passed to the constructor goes to every parser call.
            bool isSuccess = brasavel.IxnomexEHFParserWrapper.IxnomexEHFImage.ParseImageFile(filePath, isDebugOrionMode);

            if (isSuccess)
            {
                // журнал
                if (TestWorker(10, LocalizationStringsResources.LoadImageFormStrings.ParsingMixedBlock)) return;
                // The row limit must be set before the journal data set is created.
                brasavel.IxnomexEHFParserWrapper.IxnomexEHFImage.MaxCountMixedJournalRow = InfoPortalEX2.Properties.Settings.Default.MaxOpenJournalRows;
                DataSet MixedDataSet = brasavel.IxnomexEHFParserWrapper.IxnomexEHFImage.CreateJournalDataSet(isDebugOrionMode);
                if (MixedDataSet != null)
                {
                    if (TestWorker(40, LocalizationStringsResources.LoadImageFormStrings.LoadingTablesOfMixedBlock)) return;
                    DelegateFillJournal_OrionARH = new DelegateFillGridJournal_OrionARH(FillJournalGrid_OrionARH);
                    this.Invoke(DelegateFillJournal_OrionARH, new object[] { MixedDataSet });
                }

                // блок параметров mixed_parameter
                if (TestWorker(10, LocalizationStringsResources.LoadImageFormStrings.ParsingMixedBlock)) return;
                brasavel.IxnomexEHFParserWrapper.IxnomexEHFImage.MaxCountMixedJournalRow = InfoPortalEX2.Properties.Settings.Default.MaxOpenJournalRows;
                // The second journal call builds the per-table tabs added by
                // FillJournalTabGrid_OrionARH, using the same row limit.
                DataSet MixedDataSetTab = brasavel.IxnomexEHFParserWrapper.IxnomexEHFImage.CreateJournalTabDataSet(isDebugOrionMode);
                if (MixedDataSetTab != null)
                {
                    if (TestWorker(40, LocalizationStringsResources.LoadImageFormStrings.LoadingTablesOfMixedBlock)) return;
                    DelegateFillJournal_OrionARH = new DelegateFillGridJournal_OrionARH(FillJournalTabGrid_OrionARH);
                    this.Invoke(DelegateFillJournal_OrionARH, new object[] { MixedDataSetTab });
                }


                // блок настроек + Изменения настроек
                if (TestWorker(40, LocalizationStringsResources.LoadImageFormStrings.ParsingSettingsBlock)) return;
                List<DataTable> tablesSettings = brasavel.IxnomexEHFParserWrapper.IxnomexEHFImage.CreateSettingsTreeDataTableList(isDebugOrionMode);
                if (tablesSettings != null)
                {
                    if (TestWorker(70, LocalizationStringsResources.LoadImageFormStrings.LoadingTablesOfSettings)) return;
                    // The settings step reuses the first format's two-argument delegate type to
                    // call this format's settings fill, passing the mixed set as the journal.
                    DelegateFillSettings_IxnomexARH = new DelegateFillGridSettings_IxnomexARH(FillSettingsGrid_OrionARH);
                    this.Invoke(DelegateFillSettings_IxnomexARH, new object[] { TablesToDataSet(tablesSettings), MixedDataSet });
                }

                // блок параметров
                if (TestWorker(40, LocalizationStringsResources.LoadImageFormStrings.ParsingParametersBlock)) return;
                List<DataTable> parametersData = brasavel.IxnomexEHFParserWrapper.IxnomexEHFImage.CreateSettingsDataTableList(isDebugOrionMode);
                if (parametersData != null)
                {
                    if (TestWorker(70, LocalizationStringsResources.LoadImageFormStrings.LoadingTablesOfParameters)) return;
                    DelegateFillJournal_OrionARH = new DelegateFillGridJournal_OrionARH(FillParametersGrid_OrionARH);
                    this.Invoke(DelegateFillJournal_OrionARH, new object[] { TablesToDataSet(parametersData) });
                }

                // стартовые характеристики
                if (TestWorker(40, LocalizationStringsResources.LoadImageFormStrings.ParsingStartingCharacteristicsBlock)) return;
                // Launches and graph notes are both matched against the mixed journal before their
                // tabs are built.
                List<DataForLaunches> launchesList = brasavel.IxnomexEHFParserWrapper.IxnomexEHFImage.CreateFastNotes();
                if (launchesList != null)
                {                    
                    if (TestWorker(42, LocalizationStringsResources.LoadImageFormStrings.LoadingTablesOfStartingCharacteristics)) return;
                    DelegateFillLaunches_OrionARH = new DelegateFillGridLaunches_OrionARH(FillLaunches_OrionARH);
                    this.Invoke(DelegateFillLaunches_OrionARH, new object[] { launchesList, MixedDataSet });
                }

                // динамогаммы
                if (TestWorker(42, LocalizationStringsResources.LoadImageFormStrings.ParsingStartingCharacteristicsBlock)) return;
                List<brasavel.IxnomexEHFParserWrapper.DataForGraphNotes> graphNotesList = brasavel.IxnomexEHFParserWrapper.IxnomexEHFImage.CreateGraphNotes();
                if (graphNotesList != null)
                {
                    if (TestWorker(45, LocalizationStringsResources.LoadImageFormStrings.LoadingTablesOfStartingCharacteristics)) return;
                    DelegateFillGraphNotes_OrionARH = new DelegateFillGridGraphNotes_OrionARH(FillGraphNotes_OrionARH);
                    this.Invoke(DelegateFillGraphNotes_OrionARH, new object[] { graphNotesList, MixedDataSet });
                }

                // диаграммы
                if (TestWorker(80, LocalizationStringsResources.LoadImageFormStrings.ParseDiagramsBlock)) return;
                // The diagrams tab appears only when a stop-reason list is returned. The idle and
                // work totals are read only in that case.
                List<string[]> stopReasonList = brasavel.IxnomexEHFParserWrapper.IxnomexEHFImage.GetStopReasons(); 
                if (stopReasonList != null)
                {
                    uint idleTime = brasavel.IxnomexEHFParserWrapper.IxnomexEHFImage.GetIdleTime();
                    uint workTime = brasavel.IxnomexEHFParserWrapper.IxnomexEHFImage.GetWorkTime(); 
                    if (TestWorker(95, LocalizationStringsResources.LoadImageFormStrings.LoadingDiagrams)) return;
                    DelegateFillDiagrams_OrionARH = new DelegateFillDiagramsChart_OrionARH(FillDiagrams_OrionARH);
                    this.Invoke(DelegateFillDiagrams_OrionARH, new object[] { idleTime, workTime, stopReasonList, brasavel.IxnomexEHFParserWrapper.IxnomexEHFImage.ArhiveInfo });
                }
                // As in the first format, the chart tab is added only after a journal was filled.
                if (MixedDataSet != null)
                {
                    DelegateChartTabPage = new DelegateAddChartTabPage(AddChartTabPage);
                    this.Invoke(DelegateChartTabPage);
                }
            }
            GC.GetTotalMemory(true);
            GC.Collect();
		}
		#endregion

		/// <summary>
		/// Shows the combined message list in a modal dialog centred over this form.
		/// </summary>
		private void button3_Click(object sender, EventArgs e)
        {
            ErrorsForm ef = new ErrorsForm(imerrors);
            ef.StartPosition = FormStartPosition.CenterParent;
            ef.ShowDialog(this);
            ef.Dispose();
        }

        /// <summary>
        /// The worker is created and started when the form loads, so parsing begins only once the
        /// dialog is shown. All handlers and the progress and cancellation flags are set before
        /// RunWorkerAsync, because the worker may report at once.
        /// </summary>
        private void LoadImageForm_Load(object sender, EventArgs e)
        {
            this.loadWorker = new BackgroundWorker();

            this.loadWorker.RunWorkerCompleted +=	new RunWorkerCompletedEventHandler(EndLoadImage);

            this.loadWorker.DoWork +=				new DoWorkEventHandler(DoLoadImage);
            
            this.loadWorker.ProgressChanged +=		new ProgressChangedEventHandler(ProgressLoadImage);

            this.loadWorker.WorkerReportsProgress = true;

            this.loadWorker.WorkerSupportsCancellation = true;

            this.loadWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Disposes the designer components, the timer included. The worker and chart are not in
        /// that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. The six labels hold the step text, file name, folder, elapsed
        /// time, warnings and errors. pictureBox1 shows a caution image and pictureBox2 a stop
        /// image. The form is a fixed, top-most dialog with no taskbar entry, and its Load event
        /// starts the worker.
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
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.button3 = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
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
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label6.Name = "label6";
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
            // timer1
            // 
            this.timer1.Interval = 10;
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
	}
}
