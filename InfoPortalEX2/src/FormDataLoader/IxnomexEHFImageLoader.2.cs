/*
 * Loads an EHF image file into tab pages. The file is parsed on a worker thread that the caller
 * waits for. Background threads then build the journal, diagrams, graphs, settings, parameters,
 * launches and dynamogram data through the static IxnomexEHFImage API, and hand each finished
 * control to the UI thread with Invoke. Init must run before LoadImageFile, as it creates the
 * error list, the shared LoadOrionImageState and the completion timer. Workers set flags on that
 * state; the journal thread starts a one-second timer last, and once the state reports completion
 * the timer links launches and dynamograms to journal date-times and raises LoadCompleted.
 */
namespace InfoPortalEX2.FormDataLoader
{
    #region Using

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Threading;
    using System.Timers;
    using System.Windows.Forms;
    using brasavel;
    using brasavel.CustomGUIComponent;
    using brasavel.IxnomexEHFParserWrapper;
    using image;
    using InfoPortalEX2.LocalizationStringsResources;
    using InfoPortalEX2.Properties;
    using log4net;
    using Parser;
    using Syncfusion.Windows.Forms.Grid;
    using Syncfusion.Windows.Forms.Grid.Grouping;
    using Syncfusion.Windows.Forms.Tools;

    #endregion

    public class IxnomexEHFImageLoader
    {
        /// <summary>
        /// Full path as given to Init; passed to the parser in LoadImageFile.
        /// </summary>
        private string _fileName;
        /// <summary>
        /// Extension from Path.GetExtension, leading dot included, used as the key for restoring
        /// the journal's colour and filter-button settings.
        /// </summary>
        private string _fileExtension;
        /// <summary>
        /// Null until Init; afterwards replaced by IxnomexEHFImage.ErrorsList when parsing fails or
        /// when the completion timer sees all loading done.
        /// </summary>
        private Parser.ErrorList _imageErrors;
        /// <summary>
        /// Every page is added to this control, and worker threads change it only through its
        /// Invoke so the change runs on the UI thread.
        /// </summary>
        private TabControlAdvEx _tabControlAdvEx;
        private bool _isDebugMode;

        /// <summary>
        /// Result of CreateMixedDataViewsSheme and may be null, in which case no journal or graphs
        /// page is built and the completion step skips the settings reset and the journal links.
        /// </summary>
        private MixedDataViewsOR _mixedDataViewsOR;

        #region ThreadVariables

        /// <summary>
        /// The loader threads started after parsing set their own culture through these fields; all
        /// threads are background threads, so they don't keep the process alive on exit.
        /// </summary>
        private Thread _tLF;
        private Thread _tJournal_SettCh_Dgrm_Graphs;
        private Thread _tJournalTab_Shkaf_1_2;
        private Thread _tSettings;
        private Thread _tParameters;
        private Thread _tLaunches;
        private Thread _tDynamogram;

        #endregion

        /// <summary>
        /// Once the journal thread starts it, it fires every 1000 ms on a thread-pool thread until
        /// the completion step stops it.
        /// </summary>
        private System.Timers.Timer _tmrLoadCompleted;
        /// <summary>
        /// Shared between the loader threads, which each set their flag on it, and the timer, which
        /// reads IsAllCompleted and then clears it.
        /// </summary>
        private LoadOrionImageState _loadImageStates;


        /// <summary>
        /// Raised on the UI thread with the tab control as sender; exceptions thrown by handlers
        /// are logged and not rethrown.
        /// </summary>
        public event EventHandler LoadCompleted;


        public Parser.ErrorList ImageErrors
        {
            get { return this._imageErrors; }
        }

        public bool IsDebugMode
        {
            set { this._isDebugMode = value; }
            get { return this._isDebugMode; }
        }


        /// <summary>
        /// Leaves the loader unusable until Init creates the error list, state object and timer.
        /// </summary>
        public IxnomexEHFImageLoader()
        {
            this._fileName = string.Empty;
            this._fileExtension = string.Empty;
            this._imageErrors = null;
            this._isDebugMode = false;
            this._tabControlAdvEx = null;
        }


        /// <summary>
        /// Prepares the loader for one file: the timer is wired here but not started, and pages
        /// will be added to the tab control passed in.
        /// </summary>
        public void Init(string fileName, global::Settings.Setting setting, ref TabControlAdvEx tabControlAdvEx)
        {
            this._fileExtension = Path.GetExtension(fileName);
            this._fileName = fileName;
            this._imageErrors = new Parser.ErrorList();
            this._tabControlAdvEx = tabControlAdvEx;
            this._loadImageStates = new LoadOrionImageState();
            this._tmrLoadCompleted = new System.Timers.Timer();
            this._tmrLoadCompleted.Interval = 1000.0;
            this._tmrLoadCompleted.Elapsed += _tmrAllCompleted_Elapsed;
        }

        /// <summary>
        /// Set to 1 the first time the settings page's inner tabs are reset to their first page;
        /// nothing resets it, so that happens at most once per loader instance.
        /// </summary>
        private int flg = 0;
        /// <summary>
        /// Runs on a thread-pool thread every second; the culture is set from the app language on
        /// each tick because pool threads don't carry the UI culture.
        /// </summary>
        private void _tmrAllCompleted_Elapsed(Object source, ElapsedEventArgs e)
        {
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Settings.Default.Language);
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(Settings.Default.Language);

            // Nothing happens until the shared state reports completion; the timer keeps ticking
            // until then.
            if (this._loadImageStates.IsAllCompleted)
            {
                // Stopped before the completion work so no further ticks start it again.
                this._tmrLoadCompleted.Stop();

                // The loop runs on the UI thread, so the inner Invoke calls are made from the
                // owning thread, where Invoke runs the delegate directly.
                this._tabControlAdvEx.Invoke(new MethodInvoker(() =>
                {
                foreach (TabPageAdv tp in this._tabControlAdvEx.TabPages)
                {
                    // Pages are told apart by their first child control; each page this loader
                    // adds holds exactly one.
                    if (tp.Controls[0] as brasavel.SettingsGridControl.SettingsControl != null)
                    {
                        // The settings page's inner tabs jump to index 0 only when the image has
                        // settings-change rows, and only once per instance because of flg.
                        if (this._mixedDataViewsOR != null && this._mixedDataViewsOR.SettingsChangesDataView.Table.Rows.Count > 0 && flg == 0)
                        {
                            flg = 1;
                            this._tabControlAdvEx.Invoke(new MethodInvoker(() =>
                            {
                                brasavel.SettingsGridControl.SettingsControl sc = tp.Controls[0] as brasavel.SettingsGridControl.SettingsControl;
                                sc.TabControlAdvEx.SelectedIndex = 0;
                            }));
                        }
                    }

                    // Linked only now, after the journal thread has finished loading the journal
                    // table, so the association sees all journal rows.
                    if (this._mixedDataViewsOR != null && tp.Controls[0] as LaunchesControl != null)
                    {
                        this._tabControlAdvEx.Invoke(new MethodInvoker(() =>
                        {
                            LaunchesControl launchesControl = tp.Controls[0] as LaunchesControl;
                            launchesControl.AssociateDateTimeWithJournal_ORION(this._mixedDataViewsOR.JournalDataView);
                        }));
                    }

                    if (this._mixedDataViewsOR != null && tp.Controls[0] as DynamogramControl != null)
                    {
                        this._tabControlAdvEx.Invoke(new MethodInvoker(() =>
                        {
                            DynamogramControl dynamogramControl = tp.Controls[0] as DynamogramControl;
                            dynamogramControl.AssociateDateTimeWithJournal_ORION(this._mixedDataViewsOR.JournalDataView);
                        }));
                    }
                }
                }));

                // Subscribers are checked on the timer thread, then raised through Invoke so
                // handlers run on the UI thread.
                if (this.LoadCompleted != null)
                {
                    this._tabControlAdvEx.Invoke(new MethodInvoker(() =>
                    {
                        try { this.LoadCompleted(this._tabControlAdvEx, new EventArgs()); }
                        catch (Exception ex) { Logger.Log.Error("EHF LoadCompleted handler error", ex); }
                    }));
                }

                // Picks up any errors the parser collected during the background loads.
                this._imageErrors = IxnomexEHFImage.ErrorsList;
                // Cleared so the state no longer reports completion, matching the stopped timer.
                this._loadImageStates.IsAllCompleted = false;
            }
        }


        /// <summary>
        /// Returns true as soon as the page-loading threads are started, before the pages exist;
        /// LoadCompleted signals when they are done. On a parse failure it copies the parser's
        /// errors into ImageErrors and returns false without starting any page thread.
        /// </summary>
        public bool LoadImageFile()
        {
            bool isLoad = false;

            #region LoadImageFile

            // Parsing runs on its own thread, but Join below blocks the caller until it ends, so
            // isLoad is read only after the thread has written it.
            _tLF = new Thread(new ThreadStart(delegate
            {
                DateTime timeExecution = DateTime.Now;

                isLoad = IxnomexEHFImage.ParseImageFile(_fileName, _isDebugMode);

                Process p = Process.GetCurrentProcess();
                // WorkingSet64 is divided as a long before conversion, so the logged value is
                // whole thousands of bytes, e.g. 123456789 bytes logs as 123456; every memory log
                // below works the same way.
                double mem = (p.WorkingSet64 / 1000);
                Logger.Log.Info("EHF ParseImageFile() TIME: " + (DateTime.Now - timeExecution) + " MEM: " + mem);
            }));
            _tLF.Name = "_tLF";
            _tLF.IsBackground = true;
            _tLF.Start();
            _tLF.Join();

            #endregion

            if (isLoad)
            {
                StartThread_Load_Journal_SettCh_Dgrm_Graphs_TabPages();

                StartThread_Load_Settings_TabPages();
                StartThread_Load_Parameters_TabPages();

                // The first three loaders get a 500 ms head start before the launches and
                // dynamogram threads are started.
                Thread.Sleep(500);

                StartThread_Load_Launches_TabPages();
                StartThread_Load_Dynamogram_TabPages();
            }
            else
            {
                this._imageErrors = IxnomexEHFImage.ErrorsList;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Загрузить журнал, схему, диаграммы, графики в отдельном потоке
        /// </summary>
        private void StartThread_Load_Journal_SettCh_Dgrm_Graphs_TabPages()
        {
            // This part runs on the thread that called LoadImageFile, so the mixed views and the
            // journal page exist before any page worker starts. The _dtLog local is captured by
            // the worker delegate below and reused there for its own timings.
            DateTime _dtLog = DateTime.Now;

            #region LoadJournal_TabPage

            // Смешанный журнал
            this._mixedDataViewsOR = IxnomexEHFImage.CreateMixedDataViewsSheme(this._isDebugMode);
            // Created even when the mixed views are null, because the worker later passes its grid
            // to CreateInvokeCraphsTabPage, which then returns early.
            JournalControl journalControl = new JournalControl();
            if (this._mixedDataViewsOR != null)
            {
                journalControl.IsEHF = true;
                journalControl.Dock = DockStyle.Fill;

                journalControl.GroupingGrid.DataSource = this._mixedDataViewsOR.JournalDataView;
                journalControl.DeserializeColorsSetting(this._fileExtension);
                // Providing Quick Cell info for every cell 
                journalControl.GroupingGrid.QueryCellStyleInfo += new Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventHandler(journalControl.GridGroupingForMixed_QueryCellStyleInfo_OrionARH);
                journalControl.GroupingGrid.QueryCoveredRange += new Syncfusion.Windows.Forms.Grid.Grouping.GridTableQueryCoveredRangeEventHandler(journalControl.GridGroupingForMixed_QueryCoveredRange_OrionARH);
                journalControl.GroupingGrid.Tag = LoadImageFormStrings.TabPageName_Journal;
                journalControl.InitGroupingGridForMixedJournal_OrionARH();

                // Colour and filter-button settings are both restored per file extension, so
                // images with the same extension share them.
                journalControl.filterButtonsToolStrip.DeserializeFilterButtons(this._fileExtension);

                // Добавить журнал на "Таб"
                TabPageAdv tabPageAdv = new TabPageAdv(LoadImageFormStrings.TabPageName_Journal);
                tabPageAdv.Name = LoadImageFormStrings.TabPageName_Journal;
                tabPageAdv.ImageIndex = 9;
                this._tabControlAdvEx.TabPages.Add(tabPageAdv);
                // Added and selected directly rather than through Invoke, so this code expects to
                // run on the thread that owns the tab control; the journal becomes the visible tab
                // before any other page is loaded.
                this._tabControlAdvEx.SelectedTab = tabPageAdv;
                tabPageAdv.Controls.Add(journalControl);

                Process p = Process.GetCurrentProcess();
                double mem = (p.WorkingSet64 / 1000);
                Logger.Log.Info("EHF LoadJournal_TabPage TIME: " + (DateTime.Now - _dtLog) + " MEM: " + mem);
            }

            #endregion

            // Worker that fills the journal table, then builds the diagrams and graphs pages, and
            // finally starts the completion timer.
            this._tJournal_SettCh_Dgrm_Graphs = new Thread(new ThreadStart(delegate
            {
                // New threads don't inherit the UI culture, so each page worker sets both cultures
                // from the app language before building localized content.
                _tJournal_SettCh_Dgrm_Graphs.CurrentUICulture = new System.Globalization.CultureInfo(Settings.Default.Language);
                _tJournal_SettCh_Dgrm_Graphs.CurrentCulture = new System.Globalization.CultureInfo(Settings.Default.Language);

                _dtLog = DateTime.Now;

                #region LoadJournalDataSet
                // Читаем журнал в смешанную таблицу
                if (this._mixedDataViewsOR != null)
                {
                    // Максимальное кол-во строк в журнале
                    IxnomexEHFImage.MaxCountMixedJournalRow = Settings.Default.MaxOpenJournalRows;

                    // Runs after the row limit is assigned, so the limit from settings is set
                    // before the journal rows are read.
                    IxnomexEHFImage.LoadJournalDataSet(this._mixedDataViewsOR, this._mixedDataViewsOR.PtrValPairData, this._isDebugMode);

                    Process p = Process.GetCurrentProcess();
                    double mem = (p.WorkingSet64 / 1000);
                    Logger.Log.Info("EHF LoadJournalDataSet() TIME: " + (DateTime.Now - _dtLog) + " MEM: " + mem);

                    // An image whose journal comes out empty loses its journal page; the graphs
                    // step below skips such a journal too.
                    if (this._mixedDataViewsOR.JournalDataView.Table.Rows.Count == 0)
                    {
                        this._tabControlAdvEx.Invoke(new MethodInvoker(() =>
                        {
                            // Removes by position, so it relies on the journal page sitting at
                            // index 1 of the tab control at this moment.
                            this._tabControlAdvEx.TabPages.RemoveAt(1);// "Журнал"
                        }));
                    }
                }
                #endregion

                _dtLog = DateTime.Now;

                // Set once the journal rows are loaded, before the diagrams and graphs are built.
                this._loadImageStates.IsMixedCompleted = true;

                #region Get StopReasons, WorkTime, IdleTime
                // A null list means no diagrams page at all; an empty list still builds the page,
                // with the start/stop chart and a causes chart from an empty dictionary.
                List<string[]> stopReasonList = IxnomexEHFImage.GetStopReasons();
                if (stopReasonList != null)
                {
                    _dtLog = DateTime.Now;

                    uint idleTime = IxnomexEHFImage.GetIdleTime();
                    uint workTime = IxnomexEHFImage.GetWorkTime();
                    CreateInvokeDiagramsTabPage(idleTime, workTime, stopReasonList, IxnomexEHFImage.ArhiveInfo);

                    Process p = Process.GetCurrentProcess();
                    double mem = (p.WorkingSet64 / 1000);
                    Logger.Log.Info("EHF CreateInvokeDiagramsTabPage() TIME: " + (DateTime.Now - _dtLog) + " MEM: " + mem);
                }
                #endregion

                _dtLog = DateTime.Now;

                // Gets the journal's grid; returns without adding a page when the journal is
                // missing or empty.
                CreateInvokeCraphsTabPage(journalControl.GroupingGrid);

                Process p2 = Process.GetCurrentProcess();
                double mem2 = (p2.WorkingSet64 / 1000);
                Logger.Log.Info("EHF CreateInvokeCraphsTabPage() TIME: " + (DateTime.Now - _dtLog) + " MEM: " + mem2);

                // Started only as this thread's last step, so the completion check never runs
                // before the journal, diagrams and graphs steps finish.
                this._tmrLoadCompleted.Start();
            }));
            this._tJournal_SettCh_Dgrm_Graphs.Name = "_tJournal_SettCh_Dgrm_Graphs;";
            this._tJournal_SettCh_Dgrm_Graphs.IsBackground = true;
            this._tJournal_SettCh_Dgrm_Graphs.Start();
        }

        /// <summary>
        /// Загрузить "Схема" в отдельном потоке
        /// </summary>
        private void StartThread_Load_Settings_TabPages()
        {
            // Builds the settings tree tables off the UI thread and adds the page only when the
            // list is non-empty.
            this._tSettings = new Thread(new ThreadStart(delegate
            {
                _tSettings.CurrentUICulture = new System.Globalization.CultureInfo(Settings.Default.Language);
                _tSettings.CurrentCulture = new System.Globalization.CultureInfo(Settings.Default.Language);

                DateTime timeExecution = DateTime.Now;

                List<DataTable> settingsTableList = IxnomexEHFImage.CreateSettingsTreeDataTableList(this._isDebugMode);

                Process p = Process.GetCurrentProcess();
                double mem = (p.WorkingSet64 / 1000);
                Logger.Log.Info("EHF CreateSettingsTreeDataTableList() TIME: " + (DateTime.Now - timeExecution) + " MEM: " + mem);

                if (settingsTableList != null && settingsTableList.Count != 0)
                {
                    CreateInvokeSettingsTabPage(settingsTableList);
                }

                // Set whether or not a page was added.
                this._loadImageStates.IsSettingsCompleted = true;
            }));
            this._tSettings.Name = "_tSettings";
            this._tSettings.IsBackground = true;
            this._tSettings.Start();
        }

        /// <summary>
        /// Загрузить параметры в отдельном потоке
        /// </summary>
        private void StartThread_Load_Parameters_TabPages()
        {
            // Same pattern for the parameters page, whose tables come from
            // CreateSettingsDataTableList.
            this._tParameters = new Thread(new ThreadStart(delegate
            {
                _tParameters.CurrentUICulture = new System.Globalization.CultureInfo(Settings.Default.Language);
                _tParameters.CurrentCulture = new System.Globalization.CultureInfo(Settings.Default.Language);

                DateTime timeExecution = DateTime.Now;

                List<DataTable> parametersTableList = IxnomexEHFImage.CreateSettingsDataTableList(this._isDebugMode);

                Process p = Process.GetCurrentProcess();
                double mem = (p.WorkingSet64 / 1000);
                Logger.Log.Info("EHF CreateSettingsDataTableList() TIME: " + (DateTime.Now - timeExecution) + " MEM: " + mem);

                if (parametersTableList != null && parametersTableList.Count != 0)
                {
                    CreateInvokeParametersTabPage(parametersTableList);
                }
            }));
            this._tParameters.Name = "_tParameters";
            this._tParameters.IsBackground = true;
            this._tParameters.Start();
        }

        /// <summary>
        /// Загрузить "Пуски" в отдельном потоке
        /// </summary>
        private void StartThread_Load_Launches_TabPages()
        {
            // Launch entries come from CreateFastNotes; the page is skipped when there are none,
            // but the completion flag is still set.
            this._tLaunches = new Thread(new ThreadStart(delegate
            {
                _tLaunches.CurrentUICulture = new System.Globalization.CultureInfo(Settings.Default.Language);
                _tLaunches.CurrentCulture = new System.Globalization.CultureInfo(Settings.Default.Language);

                DateTime timeExecution = DateTime.Now;

                List<DataForLaunches> launchesList = IxnomexEHFImage.CreateFastNotes();

                Process p = Process.GetCurrentProcess();
                double mem = (p.WorkingSet64 / 1000);
                Logger.Log.Info("EHF CreateFastNotes() TIME: " + (DateTime.Now - timeExecution) + " MEM: " + mem);

                if (launchesList != null && launchesList.Count != 0)
                {
                    CreateInvokeLaunchesTabPage(launchesList);
                }

                this._loadImageStates.IsLauchesCompleted = true;
            }));
            this._tLaunches.Name = "_tLaunches";
            this._tLaunches.IsBackground = true;
            this._tLaunches.Start();
        }

        /// <summary>
        /// Загрузить "Динамограммы" в отдельном потоке
        /// </summary>
        private void StartThread_Load_Dynamogram_TabPages()
        {
            // Same for dynamograms from CreateGraphNotes; the flag is set even when no page was
            // added.
            this._tDynamogram = new Thread(new ThreadStart(delegate
            {
                _tDynamogram.CurrentUICulture = new System.Globalization.CultureInfo(Settings.Default.Language);
                _tDynamogram.CurrentCulture = new System.Globalization.CultureInfo(Settings.Default.Language);

                DateTime timeExecution = DateTime.Now;

                List<DataForGraphNotes> graphNotesList = IxnomexEHFImage.CreateGraphNotes();

                Process p = Process.GetCurrentProcess();
                double mem = (p.WorkingSet64 / 1000);
                Logger.Log.Info("EHF CreateGraphNotes() TIME: " + (DateTime.Now - timeExecution) + " MEM: " + mem);

                if (graphNotesList != null && graphNotesList.Count != 0)
                {
                    CreateInvokeGraphNotesTreeTabPage(graphNotesList);
                }

                this._loadImageStates.IsDynamogramCompleted = true;
            }));
            this._tDynamogram.Name = "_tDynamogram";
            this._tDynamogram.IsBackground = true;
            this._tDynamogram.Start();
        }

        // Создаем закладку с таблицей JournalTab 1,2
        private void CreateInvokeJournalTabTabPages(DataSet journalTabDataSetAV)
        {
            // Builds one grid page per table in the data set, each named and tagged with its table
            // name, all inside a single Invoke on the UI thread.
            this._tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                for (int i = 0; i < journalTabDataSetAV.Tables.Count; i++)
                {
                    DataTable dt = journalTabDataSetAV.Tables[i];

                    GridGroupingControl ggJournalTab = new GridGroupingControl();

                DataView dataView = new DataView(dt);
                    ggJournalTab.DataSource = dataView;
                    ggJournalTab.Dock = DockStyle.Fill;

                    GroupingGridInitialization _groupingGridInitialization = new GroupingGridInitialization();
                    _groupingGridInitialization.InitGroupingGridForJournalTab12_OrionARH(ggJournalTab);
                    ggJournalTab.Tag = dt.TableName;

                    // Создаем TabPageAdv
                    TabPageAdv tabPageAdvTemp = new TabPageAdv(dt.TableName);
                    tabPageAdvTemp.Name = dt.TableName;
                    tabPageAdvTemp.ImageIndex = 6;
                    ggJournalTab.Dock = DockStyle.Fill;
                    tabPageAdvTemp.Controls.Add(ggJournalTab);
                    this._tabControlAdvEx.TabPages.Add(tabPageAdvTemp);
                }
            }));
        }

        // Отображаем "Схема"
        private void CreateInvokeSettingsTabPage(List<DataTable> settingsTableListAV)
        {
            // The settings control and its page are built entirely on the UI thread; the logged
            // time covers only this UI work, not the table building on the worker.
            this._tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                DateTime _dtLog = DateTime.Now;

                brasavel.SettingsGridControl.SettingsControl _sc = new brasavel.SettingsGridControl.SettingsControl();
                _sc.InitSettingsControl_IxnomexEHF(settingsTableListAV);
                _sc.Dock = DockStyle.Fill;

                TabPageAdv _tabPageAdv = new TabPageAdv(LoadImageFormStrings.TabPageName_Settings);
                _tabPageAdv.ImageIndex = 6;
                _tabPageAdv.Controls.Add(_sc);
                this._tabControlAdvEx.TabPages.Add(_tabPageAdv);

                Process p = Process.GetCurrentProcess();
                double mem = (p.WorkingSet64 / 1000);
                Logger.Log.Info("EHF CreateInvokeSettingsTabPage() TIME: " + (DateTime.Now - _dtLog) + " MEM: " + mem);
            }));
        }

        private void CreateInvokeParametersTabPage(List<DataTable> parametersTableListAV)
        {
            this._tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                // Only the first table of the list is shown; the worker calls this only with a
                // non-empty list.
                DataTable dt = parametersTableListAV[0];
                DataView parameterDataSetAv = new DataView(dt);
                brasavel.ParametersGridControl.ParametersControl pc = new brasavel.ParametersGridControl.ParametersControl(brasavel.ParametersGridControl.ControlMode.OnlyView, parameterDataSetAv, null);

                TabPageAdv _tabPageAdv = new TabPageAdv(LoadImageFormStrings.TabPageName_Parameters);
                pc.Dock = DockStyle.Fill;
                _tabPageAdv.ImageIndex = 6;
                _tabPageAdv.Controls.Add(pc);
                this._tabControlAdvEx.TabPages.Add(_tabPageAdv);
            }));
        }

        // Отображаем "Пуски"
        private void CreateInvokeLaunchesTabPage(List<DataForLaunches> launchesList)
        {
            // The launches page also takes the parser's archive info as it stands when the page is
            // built.
            this._tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                LaunchesControl launchesControl = new LaunchesControl();
                launchesControl.ArhiveInfo = IxnomexEHFImage.ArhiveInfo;
                launchesControl.Dock = DockStyle.Fill;
                launchesControl.AddLaunches(launchesList);

                TabPageAdv _tabPageAdv = new TabPageAdv(LoadImageFormStrings.TabPageName_StartingCharacteristics);
                _tabPageAdv.Name = LoadImageFormStrings.TabPageName_StartingCharacteristics;
                _tabPageAdv.ImageIndex = 6;
                _tabPageAdv.Controls.Add(launchesControl);
                this._tabControlAdvEx.TabPages.Add(_tabPageAdv);
            }));
        }

        // Отображаем "Динамограммы"
        private void CreateInvokeGraphNotesTreeTabPage(List<DataForGraphNotes> graphNotesList)
        {
            this._tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                DynamogramControl dynamogramControl = new DynamogramControl();
                dynamogramControl.OrionArhiveInfo = IxnomexEHFImage.ArhiveInfo;
                dynamogramControl.Dock = DockStyle.Fill;
                dynamogramControl.AddLaunches(graphNotesList);

                // Title and name here are a fixed string, not a localized resource.
                TabPageAdv _tabPageAdv = new TabPageAdv("Динамограммы");
                _tabPageAdv.Name = "Динамограммы";
                _tabPageAdv.ImageIndex = 6;
                _tabPageAdv.Controls.Add(dynamogramControl);
                this._tabControlAdvEx.TabPages.Add(_tabPageAdv);
            }));
        }

        // Отображаем "Диаграммы"
        private void CreateInvokeDiagramsTabPage(uint idleTime, uint workTime, List<string[]> stopReasonList, ARHIVE_INFO arhiveInfo)
        {
            // Builds the start/stop chart from the idle and work times and, when a stop-reason
            // list is given, a causes chart.
            this._tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                DiagramsControl diagramsControl = new DiagramsControl();

                double hourStarts = 0;
                double minStarts = 0;
                double hourStops = 0;
                double minStops = 0;

                // Integer division by 60 gives a value the code treats as minutes; at 60 or more
                // it is split into hours and remaining minutes. For example, idleTime 7530 gives
                // 125, which becomes 2 hours and 5 minutes.
                minStops = (uint)idleTime / 60;

                if (minStops < 60)
                {
                    hourStops = 0;
                }
                else
                {
                    hourStops = (Convert.ToInt32(minStops) / 60);
                    minStops = (Convert.ToInt32(minStops) % 60);
                }

                // Work time follows the same split, e.g. 3000 gives 50, which stays at 0 hours and
                // 50 minutes.
                minStarts = (uint)workTime / 60;

                if (minStarts < 60)
                {
                    hourStarts = 0;
                }
                else
                {
                    hourStarts = (Convert.ToInt32(minStarts) / 60);
                    minStarts = (Convert.ToInt32(minStarts) % 60);
                }

                // The values reach the chart as double.ToString text, so whole numbers show as "2"
                // or "50".
                diagramsControl.CreateStartStopChart(null, arhiveInfo, hourStarts.ToString(), minStarts.ToString(), hourStops.ToString(), minStops.ToString());

                // Записываем только причины остановки
                if (stopReasonList != null)
                {
                    // Each stop reason becomes its own entry, keyed by its first field and holding
                    // a one-element list with its time.
                    Dictionary<string, List<double>> causesShutdownDictionary = new Dictionary<string, List<double>>();

                    for (int i = 0; i < stopReasonList.Count; i++)
                    {
                        string[] causeShutdownArray = stopReasonList[i];

                        string causeShutdownCode = causeShutdownArray[0];
                        double timeShutdown = Convert.ToDouble(causeShutdownArray[1]);

                        List<double> time = new List<double>() { 
                            timeShutdown
                        };


                        if (causesShutdownDictionary.ContainsKey(causeShutdownCode))
                        {
                            // Duplicate codes are kept apart by appending spaces until the key is
                            // unused, e.g. three "A" reasons become "A", "A " and "A  ".
                            while (causesShutdownDictionary.ContainsKey(causeShutdownCode))
                                causeShutdownCode = causeShutdownCode + " ";
                            causesShutdownDictionary.Add(causeShutdownCode, time);
                        }
                        else
                        {
                            causesShutdownDictionary.Add(causeShutdownCode, time);
                        }
                    }

                    // The causes chart gets the parser's static archive info, not the arhiveInfo
                    // argument used for the start/stop chart.
                    diagramsControl.CrateCausesShutdownsChart(null, IxnomexEHFImage.ArhiveInfo, causesShutdownDictionary);

                }

                TabPageAdv _tabPageAdv = new TabPageAdv(LoadImageFormStrings.TabPageName_Diagrams);
                _tabPageAdv.Name = LoadImageFormStrings.TabPageName_Diagrams;
                _tabPageAdv.ImageIndex = 2;
                diagramsControl.Dock = DockStyle.Fill;
                _tabPageAdv.Controls.Add(diagramsControl);
                this._tabControlAdvEx.TabPages.Add(_tabPageAdv);
            }));
        }

        // Отображаем "Графики"
        private void CreateInvokeCraphsTabPage(GridGroupingControl journalGroupingGrid)
        {
            // Checked on the worker before Invoke: the same condition under which the journal page
            // was removed or never built.
            if (this._mixedDataViewsOR == null || this._mixedDataViewsOR.JournalDataView.Table.Rows.Count == 0) return;
            this._tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                // The graphs control takes its missing-point interval from settings and draws from
                // the journal table, keeping a reference to the journal page's grid.
                ZGraph zgrapf = new ZGraph(null, IxnomexEHFImage.ArhiveInfo);
                zgrapf.MissingPointInterval = Settings.Default.MissingPointInterval;
                zgrapf.CreateGraphMixedMesures_IxnomexEHF(this._mixedDataViewsOR.JournalDataView.Table);
                zgrapf.GroupingGrid = journalGroupingGrid;
                zgrapf.Dock = DockStyle.Fill;

                TabPageAdv _tabPageAdv = new TabPageAdv(LoadImageFormStrings.TabPageName_Charts);
                _tabPageAdv.ImageIndex = 8;
                _tabPageAdv.Controls.Add(zgrapf);
                this._tabControlAdvEx.TabPages.Add(_tabPageAdv);
            }));
        }
    }
}
