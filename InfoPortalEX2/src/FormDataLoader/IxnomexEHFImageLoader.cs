/*
 * Parses a controller archive image with IxnomexEHFImage and turns its contents into tab pages on a
 * shared TabControlAdvEx. LoadImageFile parses the file and then, on the calling thread, builds
 * the journal page, the work/idle and stop-cause diagrams, the charts and the settings page. It
 * then starts worker threads for parameters, start-up records and dynamograms, and most pages are
 * created inside Invoke so their controls belong to the tab control's thread. The journal step and
 * three of the workers set flags in a LoadOrionImageState, and a one-second timer started after
 * the journal step polls it until all four flags are set. When they are, the timer links the
 * start-up and dynamogram pages to the journal view and calls loadCompletedForm; parse errors from
 * each step are appended to ImageErrors under a lock.
 */
using CommonLib;
using Parser;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid.Grouping;
using brasavel;
using brasavel.CustomGUIComponent;
using image;
using brasavel.IxnomexEHFParserWrapper;
using System.Timers;
using Syncfusion.Windows.Forms.Grid;

namespace InfoPortalEX2.FormDataLoader
{
    /// <summary>
    /// Each instance drives one load of one file into one tab control; its fields are shared
    /// between the calling thread, the worker threads and the timer thread.
    /// </summary>
    public class IxnomexEHFImageLoader : CommuniterModi
    {
        private string _fileName;
        /// <summary>
        /// Extension of FileName, refreshed by its setter; the journal control receives it when
        /// loading saved colour and filter-button settings.
        /// </summary>
        private string _fileExtension;
        /// <summary>
        /// Filled by ParseImageFile through its out parameter, then handed to the launches,
        /// dynamogram, diagram and chart controls and to loadCompletedForm.
        /// </summary>
        private ARHIVE_INFO _arhiveInfo;
        private TabControlAdvEx _tabControlAdvEx;
        private bool _isDebugMode;
        /// <summary>
        /// Journal views built by the journal step; null until then, and read afterwards by the
        /// chart step and by the timer handler.
        /// </summary>
        private MixedDataViewsOR _mixedDataViewsOR;
        /// <summary>
        /// Guards _imageErrors, which several threads append to through CopyErrorsByLock.
        /// </summary>
        private object _lockObject = new object();
        private ErrorList _imageErrors = new ErrorList();

        /// <summary>
        /// Single parser shared by every loading step and thread; each step reads its own part of
        /// the parsed image, and its ErrorsList is copied after the steps.
        /// </summary>
        private IxnomexEHFImage ixnomexEHFImage = new IxnomexEHFImage();

        private Thread _tLF;

        //Threads for EHF
        private Thread _tJournal_SettCh_Dgrm_Graphs;

        private Thread _tJournalTab_Shkaf_1_2;

        private Thread _tSettings;
        private Thread _tParameters;
        private Thread _tLaunches;
        private Thread _tDynamogram;
        /// <summary>
        /// Polls _loadImageStates every 1000 ms; its Elapsed handler runs on a thread-pool thread,
        /// which is why the handler sets the culture and goes through Invoke for every control
        /// access.
        /// </summary>
        private System.Timers.Timer _tmrLoadCompleted = new System.Timers.Timer();
        private LoadOrionImageState _loadImageStates = new LoadOrionImageState();
        /// <summary>
        /// Optional callback, run on the tab control's thread once every tracked part has loaded;
        /// exceptions from it are logged.
        /// </summary>
        public LoadCompletedForm loadCompletedForm;
        /// <summary>
        /// Stays 0 until the settings page has been switched to its first inner tab, so that switch
        /// happens at most once per loader.
        /// </summary>
        private int settingsTabSelected;
        public ARHIVE_INFO ArchiveInfo
        {
            get { return _arhiveInfo; }
        }
        public event EventHandler LoadCompleted;

        public delegate void LoadCompletedForm(ARHIVE_INFO arhiveInfo);

        public ErrorList ImageErrors
        {
            get { return _imageErrors; }
        }
        public bool IsDebugMode
        {
            get { return _isDebugMode; }
            set { _isDebugMode = value; }
        }
        public string FileName
        {
            get { return _fileName; }
            set
            {
                _fileName = value;
                // Path.GetExtension keeps the leading dot, e.g. "archive.bin" gives ".bin", and
                // returns an empty string for a name without an extension.
                _fileExtension = Path.GetExtension(_fileName);
            }
        }
        /// <summary>
        /// Only stores the file name and wires the timer handler; nothing is parsed and the timer
        /// is not started until LoadImageFile runs.
        /// </summary>
        public IxnomexEHFImageLoader(string fileName, ref TabControlAdvEx tabControlAdvEx)
        {
            FileName = fileName;
            _tabControlAdvEx = tabControlAdvEx;
            _tmrLoadCompleted.Interval = 1000;
            _tmrLoadCompleted.Elapsed += _tmrLoadCompleted_Elapsed;
        }

        /// <summary>
        /// Each tick does nothing until the four completion flags are set; then it stops the timer,
        /// finishes the cross-page links on the UI thread and notifies the form.
        /// </summary>
        private void _tmrLoadCompleted_Elapsed(object source, ElapsedEventArgs e)
        {
            // Pool threads do not carry the UI culture, so the configured language is applied
            // before any localized work on this tick.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(InfoPortalEX2.Properties.Settings.Default.Language);
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(InfoPortalEX2.Properties.Settings.Default.Language);
            if (_loadImageStates.IsAllCompleted == true)
            {
                _tmrLoadCompleted.Stop();
                // Reads Controls[0] of every page, so each page in the tab control must hold at
                // least one control.
                _tabControlAdvEx.Invoke(new MethodInvoker(() =>
                {
                foreach (TabPageAdv tp in _tabControlAdvEx.TabPages)
                {
                    // Selects the first inner tab of the settings page only when the
                    // settings-change view has rows; settingsTabSelected limits this to the first tick that finds
                    // it.
                    if (tp.Controls[0] is SettingsControl && _mixedDataViewsOR != null && _mixedDataViewsOR.SettingsChangesDataView.Table.Rows.Count > 0 && settingsTabSelected == 0)
                    {
                        settingsTabSelected = 1;
                        _tabControlAdvEx.Invoke(new MethodInvoker(() =>
                        {
                            (tp.Controls[0] as SettingsControl).TabControlAdvEx.SelectedIndex = 0;
                        }));
                    }
                    // The start-up and dynamogram pages get the journal view only here, because
                    // their flags are set after their pages are added, so by now both they and the
                    // journal exist.
                    if (tp.Controls[0] is LaunchesControl && _mixedDataViewsOR != null)
                    {
                        _tabControlAdvEx.Invoke(new MethodInvoker(() =>
                        {
                            (tp.Controls[0] as LaunchesControl).AssociateDateTimeWithJournal_ORION(_mixedDataViewsOR.JournalDataView);
                        }));
                    }
                    if (tp.Controls[0] is DynamogramControl && _mixedDataViewsOR != null)
                    {
                        _tabControlAdvEx.Invoke(new MethodInvoker(() =>
                        {
                            (tp.Controls[0] as DynamogramControl).AssociateDateTimeWithJournal_ORION(_mixedDataViewsOR.JournalDataView);
                        }));
                    }

                }
                }));
                // The callback receives the archive info filled by the parse; any exception it
                // throws is caught and logged inside the Invoke.
                if (loadCompletedForm != null)
                {
                    _tabControlAdvEx.Invoke(new MethodInvoker(() =>
                    {
                        try
                        {
                            loadCompletedForm.Invoke(ArchiveInfo);
                        }
                        catch (Exception ex) { LoggerIP.Log.Error(ex.Message + ": " + ex.StackTrace); }
                    }));
                }
                _loadImageStates.IsAllCompleted = false;
            }
        }
        /// <summary>
        /// Returns false, with the parser's errors in ImageErrors, when parsing fails; otherwise it
        /// starts building the pages and returns true before the worker threads finish, so full
        /// completion is reported only through the timer and loadCompletedForm.
        /// </summary>
        public bool LoadImageFile()
        {
            bool isSuccessfulRead = false;

            LogPerformance("EHF ParseImageFile()", () =>
            {
                // If ParseImageFile throws, LogPerformance logs and swallows the exception and
                // isSuccessfulRead stays false, so the failure branch below is taken.
                isSuccessfulRead = ixnomexEHFImage.ParseImageFile(FileName, _isDebugMode, out _arhiveInfo);

                if (isSuccessfulRead == true)
                    CopyErrorsByLock(ixnomexEHFImage.ErrorsList);
            });

            if (isSuccessfulRead == true)
            {
                // Runs on the calling thread: builds the journal page, diagrams and charts, sets
                // IsMixedCompleted and starts the completion timer.
                StartThread_Load_Journal_SettCh_Dgrm_Graphs_TabPages();

                _tSettings = new Thread(StartThread_Load_Settings_TabPages) { Name = "_tSettings", IsBackground = true };

                // Also runs on the calling thread, so the settings page exists and
                // IsSettingsCompleted is set before the parameters thread starts.
                StartThread_Load_Settings_TabPages();

                _tParameters = new Thread(StartThread_Load_Parameters_TabPages) { Name = "_tParameters", IsBackground = true };
                _tParameters.Start();

                Thread.Sleep(500);
                // All workers are background threads, so they do not keep the process alive if the
                // application exits mid-load; each one applies the configured culture to itself on
                // entry.
                _tLaunches = new Thread(StartThread_Load_Launches_TabPages) { Name = "_tLaunches", IsBackground = true };
                _tLaunches.Start();
                _tDynamogram = new Thread(StartThread_Load_Dynamogram_TabPages) { Name = "_tDynamogram", IsBackground = true };
                _tDynamogram.Start();

            }
            else
            {
                _imageErrors.Errors.AddRange(ixnomexEHFImage.ErrorsList.Errors);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs func and returns its result, or default(T) when it throws; the exception's message
        /// and stack trace go to the error log. The start and end lines record the caller's line
        /// and member name, the elapsed time and the working set divided by 1000, e.g. 52,428,800
        /// bytes is logged as 52428 because the long division drops the fraction.
        /// </summary>
        public T LogPerformance<T>(Func<T> func, string actionName, [System.Runtime.CompilerServices.CallerLineNumber] int lineNumber = 0, [System.Runtime.CompilerServices.CallerMemberName] string memberName = "")
        {
            DateTime startDate = DateTime.Now;

            LoggerIP.Log.Info($"Запуск: {actionName}-{lineNumber}-{memberName}  TIME: " + DateTime.Now.ToString());
            try
            {

                return func();
            }
            catch (Exception ex)
            {
                LoggerIP.Log.Error(ex.Message + ": " + ex.StackTrace);
                return default(T);
            }
            finally
            {
                double usedMemOnAction = System.Diagnostics.Process.GetCurrentProcess().WorkingSet64 / 1000;
                LoggerIP.Log.Info($"Завершение: {actionName}-{lineNumber}-{memberName} TIME: " + (DateTime.Now - startDate).ToString() + " MEM: " + usedMemOnAction);
            }
        }
        /// <summary>
        /// Action form of the same logger: exceptions are logged by message only and not rethrown,
        /// so a variable the action was meant to fill keeps its previous value, and the callers'
        /// null checks then skip the page.
        /// </summary>
        public void LogPerformance(string titleLog, Action func, [System.Runtime.CompilerServices.CallerLineNumber] int lineNumber = 0, [System.Runtime.CompilerServices.CallerMemberName] string memberName = "")
        {
            DateTime startDate = DateTime.Now;

            LoggerIP.Log.Info($"Запуск: {titleLog}-{lineNumber}-{memberName} TIME: " + DateTime.Now.ToString());
            try
            {
                func();
            }
            catch (Exception ex)
            {
                LoggerIP.Log.Error(ex.Message);
            }
            finally
            {
                double usedMemOnAction = System.Diagnostics.Process.GetCurrentProcess().WorkingSet64 / 1000;
                LoggerIP.Log.Info($"Завершение: {titleLog}-{lineNumber} TIME: " + (DateTime.Now - startDate).ToString() + " MEM: " + usedMemOnAction);
            }
        }

        /// <summary>
        /// Builds the journal page, fills its data, then adds the diagram and chart pages; the
        /// chart page uses the journal grid created here, so these steps must stay in this order.
        /// </summary>
        private void StartThread_Load_Journal_SettCh_Dgrm_Graphs_TabPages()
        {
            JournalControl journalControl = new JournalControl();

            // createMixedDataViewsSheme
            _mixedDataViewsOR = ixnomexEHFImage.CreateMixedDataViewsSheme(_isDebugMode);

            // LoadJournalTab()
            LogPerformance("EHF LoadJournal_TabPage", () =>
            {
                if (_mixedDataViewsOR != null)
                {
                    journalControl.IsEHF = true;
                    journalControl.Dock = DockStyle.Fill;
                    journalControl.GroupingGrid.DataSource = _mixedDataViewsOR.JournalDataView;
                    journalControl.DeserializeColorsSetting(_fileExtension);
                    journalControl.GroupingGrid.QueryCellStyleInfo += new
                             GridTableCellStyleInfoEventHandler(journalControl.GridGroupingForMixed_QueryCellStyleInfo_OrionARH);
                    journalControl.GroupingGrid.QueryCoveredRange += new
                             GridTableQueryCoveredRangeEventHandler(journalControl.GridGroupingForMixed_QueryCoveredRange_OrionARH);
                    journalControl.GroupingGrid.Tag = InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_Journal;
                    journalControl.InitGroupingGridForMixedJournal_OrionARH();
                    journalControl.filterButtonsToolStrip.DeserializeFilterButtons(_fileExtension);
                    TabPageAdv tabPage = new TabPageAdv(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_Journal)
                    {
                        Name = InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_Journal,
                        ImageIndex = 9,
                    };
                    tabPage.Controls.Add(journalControl);
                    _tabControlAdvEx.TabPages.Add(tabPage);
                    // The page is added without Invoke, which relies on the caller being on the
                    // tab control's thread, as LoadImageFile calls this method directly.
                    _tabControlAdvEx.SelectedTab = tabPage;
                }
            });

            if (_mixedDataViewsOR != null)
            {
                //LoadJournalDataSet()
                LogPerformance("EHF LoadJournalDataSet() TIME:", () =>
                {
                    // The row limit from settings is set on the parser before LoadJournalDataSet
                    // fills the views created above.
                    ixnomexEHFImage.MaxCountMixedJournalRow = InfoPortalEX2.Properties.Settings.Default.MaxOpenJournalRows;
                    ixnomexEHFImage.LoadJournalDataSet(_mixedDataViewsOR, _mixedDataViewsOR.PtrValPairData, _isDebugMode);
                });

                // An empty journal removes the page at index 1, which is the journal page only
                // when exactly one page was in the tab control before it was added.
                if (_mixedDataViewsOR.JournalDataView.Table.Rows.Count == 0)
                {
                    _tabControlAdvEx.Invoke(new MethodInvoker(() => { _tabControlAdvEx.TabPages.RemoveAt(1); }));
                }
            }
            // Set even when the views are null or empty, so a missing journal does not hold up the
            // timer.
            _loadImageStates.IsMixedCompleted = true;

            // A null list means no diagrams page at all; an empty list still creates the page,
            // with an empty stop-cause chart.
            List<string[]> stopReasonsList = ixnomexEHFImage.GetStopReasons();
            if (stopReasonsList != null)
            {
                LogPerformance("EHF CreateInvokeDiagramsTabPage()", () =>
                {
                    uint idleTime = ixnomexEHFImage.GetIdleTime();
                    uint workTime = ixnomexEHFImage.GetWorkTime();
                    CreateInvokeDiagramsTabPage(idleTime, workTime, stopReasonsList, _arhiveInfo);
                });
            }

            LogPerformance("EHF CreateInvokeCraphsTabPage()", () =>
            {
                // Grid updates are suspended while the chart is attached to the grid;
                // EndUpdate(true) then redraws the grid once.
                journalControl.GroupingGrid.BeginUpdate();
                CreateInvokeCraphsTabPage(journalControl.GroupingGrid);
                journalControl.GroupingGrid.EndUpdate(true);

            });
            // The timer starts only here, after the journal step; any earlier tick would have
            // found IsMixedCompleted false anyway.
            _tmrLoadCompleted.Start();
            CopyErrorsByLock(ixnomexEHFImage.ErrorsList);
        }
        /// <summary>
        /// Appends the given list's errors to ImageErrors while holding _lockObject, since the
        /// calling thread and the parameters thread both reach this.
        /// </summary>
        private void CopyErrorsByLock(ErrorList errorList)
        {
            lock (_lockObject)
            {
                _imageErrors.Errors.AddRange(errorList.Errors);
            }
        }
        /// <summary>
        /// Builds the settings tree tables and adds the settings page. The page is skipped for a
        /// null or empty list, but IsSettingsCompleted is set either way so the timer can finish.
        /// </summary>
        private void StartThread_Load_Settings_TabPages()
        {
            List<DataTable> settingsTableListAV = null;
            LogPerformance("EHF CreateSettingsTreeDataTableList", () =>
            {
                settingsTableListAV = ixnomexEHFImage.CreateSettingsTreeDataTableList(_isDebugMode);
            });
            if (settingsTableListAV != null && settingsTableListAV.Count != 0)
            {
                CreateInvokeSettingsTabPage(settingsTableListAV);
            }
            _loadImageStates.IsSettingsCompleted = true;
            CopyErrorsByLock(ixnomexEHFImage.ErrorsList);
        }
        /// <summary>
        /// Applies the configured language to the given thread; the workers pass their own Thread
        /// field, which is the thread they are running on.
        /// </summary>
        private void SetCultureThead(ref Thread fealdThread)
        {
            fealdThread.CurrentUICulture = new System.Globalization.CultureInfo(InfoPortalEX2.Properties.Settings.Default.Language);
            fealdThread.CurrentCulture = new System.Globalization.CultureInfo(InfoPortalEX2.Properties.Settings.Default.Language);
        }

        /// <summary>
        /// Runs on _tParameters, builds the parameter tables and adds the parameters page if any
        /// exist. It sets no flag in _loadImageStates, so the timer does not wait for it.
        /// </summary>
        private void StartThread_Load_Parameters_TabPages()
        {
            SetCultureThead(ref _tParameters);
            List<DataTable> parametersTableListAV = null;
            LogPerformance("EHF CreateSettingsDataTableList()", () =>
            {
                parametersTableListAV = ixnomexEHFImage.CreateSettingsDataTableList(_isDebugMode);
            });
            if (parametersTableListAV != null && parametersTableListAV.Count != 0)
            {
                CreateInvokeParametersTabPage(parametersTableListAV);
            }
            CopyErrorsByLock(ixnomexEHFImage.ErrorsList);
        }
        /// <summary>
        /// Runs on _tLaunches: reads the start-up records, adds their page when the list is
        /// non-empty, then sets IsLauchesCompleted whether or not a page was added.
        /// </summary>
        private void StartThread_Load_Launches_TabPages()
        {
            SetCultureThead(ref _tLaunches);
            List<DataForLaunches> launchesList = null;
            LogPerformance("EHF CreateFastNotes()", () =>
            {
                launchesList = ixnomexEHFImage.CreateFastNotes();
            });
            if (launchesList != null && launchesList.Count != 0)
            {
                CreateInvokeLaunchesTabPage(launchesList);
            }
            _loadImageStates.IsLauchesCompleted = true;
        }
        /// <summary>
        /// Runs on _tDynamogram with the same pattern for dynamogram notes, ending with
        /// IsDynamogramCompleted.
        /// </summary>
        private void StartThread_Load_Dynamogram_TabPages()
        {
            SetCultureThead(ref _tDynamogram);
            List<DataForGraphNotes> graphNotesList = null;
            LogPerformance("EHF CreateGraphNotes()", () =>
            {
                graphNotesList = ixnomexEHFImage.CreateGraphNotes();
            });
            if (graphNotesList != null && graphNotesList.Count != 0)
            {
                CreateInvokeGraphNotesTreeTabPage(graphNotesList);
            }
            _loadImageStates.IsDynamogramCompleted = true;
        }

        private void CreateInvokeJournalTabTabPages(DataSet journalTabDataSetAV)
        {
            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                for (int i = 0; i < journalTabDataSetAV.Tables.Count; i++)
                {
                    DataTable dtTabJournal = journalTabDataSetAV.Tables[i];
                    GridGroupingControl groupingGrid = new GridGroupingControl();
                    DataView dataView = new DataView(dtTabJournal);
                    groupingGrid.DataSource = dataView;
                    groupingGrid.Dock = DockStyle.Fill;
                    GroupingGridInitialization groupingGridInitialization = new GroupingGridInitialization();
                    groupingGridInitialization.InitGroupingGridForJournalTab12_OrionARH(groupingGrid);
                    groupingGrid.Tag = dtTabJournal.TableName;
                    TabPageAdv myTab = new TabPageAdv(dtTabJournal.TableName);
                    myTab.Name = dtTabJournal.TableName;
                    myTab.ImageIndex = 6;
                    groupingGrid.Dock = DockStyle.Fill;
                    myTab.Controls.Add(groupingGrid);
                    _tabControlAdvEx.TabPages.Add(myTab);
                }
            }));
        }
        /// <summary>
        /// Control.Invoke needs a window handle; without one the settings page is skipped with a
        /// console message, while the caller still marks settings as done.
        /// </summary>
        private void CreateInvokeSettingsTabPage(List<DataTable> settingsTableListAV)
        {
            if (!_tabControlAdvEx.IsHandleCreated)
            {
                Console.WriteLine("Handle for _tabControlAdvEx is not created.");
                return;
            }
            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                LogPerformance("EHF CreateInvokeSettingsTabPage()", () =>
                {
                    SettingsControl settngControlNew = new SettingsControl();
                    settngControlNew.Dock = DockStyle.Fill;
                    settngControlNew.InitSettingsControl_IxnomexEHF(settingsTableListAV);
                    TabPageAdv myTab = new TabPageAdv(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_Settings) { ImageIndex = 6 };
                    myTab.Controls.Add(settngControlNew);
                    _tabControlAdvEx.SuspendLayout();
                    _tabControlAdvEx.TabPages.Add(myTab);
                    _tabControlAdvEx.ResumeLayout();
                });
            }));
        }

        /// <summary>
        /// Only the first table in the list is shown; the caller only calls this with a non-empty
        /// list.
        /// </summary>
        private void CreateInvokeParametersTabPage(List<DataTable> parametersTableListAV)
        {
            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                DataView dataView = new DataView(parametersTableListAV[0]);

                brasavel.ParametersGridControl.ParametersControl control =
                    new brasavel.ParametersGridControl.ParametersControl(
                        brasavel.ParametersGridControl.ControlMode.IXNOMEX_EHF,
                        dataView,
                        null);
                TabPageAdv myTab = new TabPageAdv(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_Parameters);
                control.Dock = DockStyle.Fill;
                myTab.ImageIndex = 6;
                myTab.Controls.Add(control);
                _tabControlAdvEx.TabPages.Add(myTab);
            }));
        }
        private void CreateInvokeLaunchesTabPage(List<DataForLaunches> launchesList)
        {
            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                LaunchesControl lCtrl = new LaunchesControl();
                lCtrl.ArhiveInfo = _arhiveInfo;
                lCtrl.Dock = DockStyle.Fill;
                lCtrl.AddLaunches(launchesList);
                TabPageAdv myTab = new TabPageAdv(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_StartingCharacteristics);
                myTab.Name = InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_StartingCharacteristics;
                myTab.ImageIndex = 6;
                myTab.Controls.Add(lCtrl);
                _tabControlAdvEx.TabPages.Add(myTab);
            }));
        }
        private void CreateInvokeGraphNotesTreeTabPage(List<DataForGraphNotes> graphNotesList)
        {
            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                LogPerformance("EHF DynamogramControl() _Show", () =>
                {
                    DynamogramControl dCtrl = new DynamogramControl();
                    dCtrl.OrionArhiveInfo = _arhiveInfo;
                    dCtrl.Dock = DockStyle.Fill;
                    dCtrl.SuspendLayout();
                    dCtrl.AddLaunches(graphNotesList);
                    dCtrl.ResumeLayout();
                    // The page title is a fixed literal rather than a localized resource, so it
                    // does not follow the language setting.
                    TabPageAdv myTab = new TabPageAdv("Динамограммы");
                    myTab.Name = "Динамограммы";
                    myTab.ImageIndex = 6;
                    myTab.Controls.Add(dCtrl);
                    _tabControlAdvEx.TabPages.Add(myTab);
                });
            }));
        }
        /// <summary>
        /// Builds the work/idle chart and, when stop reasons are given, the stop-cause chart, then
        /// places both controls on one diagrams page.
        /// </summary>
        private void CreateInvokeDiagramsTabPage(uint idleTime, uint workTime, List<string[]> stopReasonList, ARHIVE_INFO arhiveInfo)
        {
            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                DiagramsControl myCtrl = new DiagramsControl();
                myCtrl.SuspendLayout();
                double nWorkHours = 0;
                double nWorkMinutes = 0;
                double nIdleHours = 0;
                double nIdleMinutes = 0;

                // idleTime / 60 is unsigned integer division, so the remainder is dropped before
                // the double is stored. For example, 7500 gives 125, which is split below into 2
                // hours and 5 minutes, while 3000 gives 50 minutes and 0 hours.
                nIdleMinutes = idleTime / 60;
                if (nIdleMinutes < 60)
                {
                    nIdleHours = 0;
                }
                else
                {
                    nIdleHours = Convert.ToInt32(nIdleMinutes) / 60;
                    nIdleMinutes = Convert.ToInt32(nIdleMinutes) % 60;
                }

                // Work time is split the same way, e.g. 3725 gives 62 minutes, then 1 hour and 2
                // minutes.
                nWorkMinutes = workTime / 60;
                if (nWorkMinutes < 60)
                {
                    nWorkHours = 0;
                }
                else
                {
                    nWorkHours = Convert.ToInt32(nWorkMinutes) / 60;
                    nWorkMinutes = Convert.ToInt32(nWorkMinutes) % 60;
                }
                // All four values are whole numbers after the splits above, so ToString yields
                // plain strings such as "1" and "2".
                myCtrl.CreateStartStopChart(null, arhiveInfo, nWorkHours.ToString(), nWorkMinutes.ToString(), nIdleHours.ToString(), nIdleMinutes.ToString());

                if (stopReasonList != null)
                { 
                    Dictionary<string, List<double>> causeStopsList = new Dictionary<string, List<double>>();

                    for (int i = 0; i < stopReasonList.Count; i++)
                    {
                        string[] strarrtStopInfo = stopReasonList[i];
                        string strCause = strarrtStopInfo[0];
                        double durationHours = System.Convert.ToDouble(strarrtStopInfo[1]);
                        List<double> liObj = new List<double>() { durationHours };
                        // Dictionary keys must be unique, so a repeated cause gets trailing spaces
                        // until it is new: three "Pump" entries become "Pump", "Pump " and "Pump
                        // ", each with its own one-element list.
                        while (causeStopsList.ContainsKey(strCause))
                        {
                            strCause = strCause + " ";
                        }
                        causeStopsList.Add(strCause, liObj);
                    }
                    // _arhiveInfo here is the same object the caller passed in as arhiveInfo.
                    myCtrl.CrateCausesShutdownsChart(null, _arhiveInfo, causeStopsList);
                }
                
                
                TabPageAdv tabPageDiags = new TabPageAdv(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_Diagrams)
                {
                    Name = InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_Diagrams,
                    ImageIndex = 2,
                };
                myCtrl.Dock = DockStyle.Fill;
                tabPageDiags.Controls.Add(myCtrl);                
                _tabControlAdvEx.TabPages.Add(tabPageDiags);
                myCtrl.ResumeLayout();
            }));
        }
        /// <summary>
        /// Adds the measurement chart page built from the journal table; nothing is added when the
        /// journal views are missing or have no rows. The chart keeps a reference to the journal
        /// grid passed in.
        /// </summary>
        private void CreateInvokeCraphsTabPage(GridGroupingControl journalGroupingGrid)
        {
            if (_mixedDataViewsOR == null || _mixedDataViewsOR.JournalDataView.Table.Rows.Count == 0)
            {
                return;
            }
            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                ZGraph zGraph = new ZGraph(null, _arhiveInfo);
                zGraph.MissingPointInterval = InfoPortalEX2.Properties.Settings.Default.MissingPointInterval;
                zGraph.CreateGraphMixedMesures_IxnomexEHF(_mixedDataViewsOR.JournalDataView.Table);
                zGraph.GroupingGrid = journalGroupingGrid;
                zGraph.Dock = DockStyle.Fill;

                TabPageAdv tabPageCharts = new TabPageAdv(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_Charts);
                tabPageCharts.ImageIndex = 8;
                tabPageCharts.Controls.Add(zGraph);
                _tabControlAdvEx.TabPages.Add(tabPageCharts);
            }));
        }
    }
    /// <summary>
    /// Completion flags shared between the loader's threads and its timer; each flag is written by
    /// its own loading step and read by the timer.
    /// </summary>
    public class LoadOrionImageState
    {
        private bool _isMixedCompleted = false;
        private bool _isSettingsCompleted = false;
        private bool _isLauchesCompleted = false;
        private bool _isDynamogramCompleted = false;
        private bool _isAllCompleted = false;

        public bool IsMixedCompleted
        {
            get { return _isMixedCompleted; }
            set { _isMixedCompleted = value; }
        }
        public bool IsSettingsCompleted
        {
            get { return _isSettingsCompleted; }
            set { _isSettingsCompleted = value; }
        }
        public bool IsLauchesCompleted
        {
            get { return _isLauchesCompleted; }
            set { _isLauchesCompleted = value; }
        }
        public bool IsDynamogramCompleted
        {
            get { return _isDynamogramCompleted; }
            set { _isDynamogramCompleted = value; }
        }
        /// <summary>
        /// The getter recomputes the value from the four flags on every read and stores it, so a
        /// value written through the setter lasts only until the next read.
        /// </summary>
        public bool IsAllCompleted
        {
            get {
                if ((_isMixedCompleted == true) && (_isSettingsCompleted == true) && (_isLauchesCompleted == true)&&(_isDynamogramCompleted==true))
                {
                    _isAllCompleted = true;
                    return _isAllCompleted;
                }
                else
                {
                    _isAllCompleted = false;
                    return _isAllCompleted;
                }
            }
            set { _isAllCompleted = value; }
        }
    }
}
