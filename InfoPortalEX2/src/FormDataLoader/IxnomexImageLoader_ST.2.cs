/*
 * Loads an archive image file into a tabbed view. Init opens the file and prepares a 2-second poll
 * timer. LoadImageFile then reads the header, picks an XML configuration whose ISA equals the
 * header's, reads the image blocks and, when the journal comes back split into parts, asks the
 * user which part to open. It builds the journal tab on the calling thread and starts one
 * background thread. That thread fills the shared data views and adds the remaining tabs, reaching
 * the UI thread through Control.Invoke. When the thread sets the all-completed flag and starts the
 * timer, the next tick finishes the links between tabs, attaches the errors and raises
 * LoadCompleted.
 */
using image;
using Infolidar;
using brasavel;
using brasavel.CustomGUIComponent;
using brasavel.SettingsGridControl;
using InfoPortalEX2.LocalizationStringsResources;
using Parser;
using Settings;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

namespace InfoPortalEX2.FormDataLoader
{
    public class IxnomexImageLoader_ST
    {
        #region Переменные класса
        /// <summary>
        /// Full path passed to Init; it is copied into the project block as its file name.
        /// </summary>
        private string _fileName;
        private string _fileExtension;
        /// <summary>
        /// Collects the critical errors from header, configuration and block parsing. It is passed
        /// by ref into the image parsing calls and finally attached to the project block as LError.
        /// </summary>
        private ErrorList _imageErrors;
        /// <summary>
        /// Configuration chosen by GetProjectBlock; every later parsing call receives it, so it
        /// must be set before any block is parsed into data views.
        /// </summary>
        private Beus _beus;
        /// <summary>
        /// Caller's tab control: every tab page is added to it, and its Invoke is how the worker
        /// thread and timer reach the UI thread. Its Tag ends up holding the project block.
        /// </summary>
        private TabControlAdvEx _tabControlAdv;
        /// <summary>
        /// Settings that supply the folders searched for XML configuration files.
        /// </summary>
        private Setting _config;
        private ProjectBlock _projectBlock;
        /// <summary>
        /// Opened in Init and closed either by GetImageBlocks once the blocks are read or by
        /// LoadImageFile when the header or configuration cannot be obtained.
        /// </summary>
        private Stream _stream;
        /// <summary>
        /// Raw image blocks read by the loading thread. The timer handler clears the list after
        /// loading finishes, and a cancelled journal selection sets it to null.
        /// </summary>
        private List<string> _lImageBlocks;
        private bool _isDebugMode;
        /// <summary>
        /// Backing delegate for LoadCompleted, raised once per finished load from the timer handler
        /// on the UI thread.
        /// </summary>
        private event EventHandler _loadCompleted;
        /// <summary>
        /// Journal, settings-changes and start/stop views. They are created on the calling thread
        /// before the worker starts, filled by the worker, and then read by the diagram, chart and
        /// timer code.
        /// </summary>
        private MixedDataViews _mixedDataViews;
        /// <summary>
        /// Settings and parameter views produced by the worker; the settings tab and the diagram
        /// code read them afterwards.
        /// </summary>
        private SettingsDataViews _settingsDataViews;
        /// <summary>
        /// Worker thread that performs the whole load. Its own delegate reads this field to set the
        /// culture, which works because the field is assigned before Start.
        /// </summary>
        private Thread _tJournal_SettCh_StSt_Dgrm_Graphs;
        /// <summary>
        /// Threads used by the separate per-tab loaders further down; each is started as a
        /// background thread.
        /// </summary>
        private Thread _tSettingsParameters;
        private Thread _tLaunches;
        private Thread _tFastTrends;
        private Thread _tCounters;
        /// <summary>
        /// Polls every 2000 ms for the completion flag; only the worker starts it, right after it
        /// sets IsAllCompleted.
        /// </summary>
        private System.Timers.Timer _tmrLoadCompleted;
        /// <summary>
        /// Completion flags written by the loading threads; the timer handler reads IsAllCompleted
        /// and resets it after finishing.
        /// </summary>
        private LoadImageState_ST _loadImageStates;
        #endregion

        #region Свойства
        /// <summary>
        /// Explicit accessors over the private delegate. Subscribers run on the tab control's
        /// thread with the tab control as sender, and any exception they throw is caught and
        /// discarded.
        /// </summary>
        public event EventHandler LoadCompleted
        {
            add
            {
                _loadCompleted += value;
            }
            remove
            {
                _loadCompleted -= value;
            }
        }
        /// <summary>
        /// Null until Init creates the list. After a failed LoadImageFile it holds the critical
        /// errors that explain the failure, except for a cancel or an empty block list.
        /// </summary>
        public ErrorList ImageErrors
        {
            get
            {
                return _imageErrors;
            }
        }
        /// <summary>
        /// Copied into the static image.StandartImage.IsDebugMode by the loading thread, so it has
        /// to be set before LoadImageFile starts that thread.
        /// </summary>
        public bool IsDebugMode
        {
            get
            {
                return _isDebugMode;
            }
            set
            {
                _isDebugMode = value;
            }
        }
        #endregion

        #region Инициализация
        /// <summary>
        /// Leaves the stream, timer, error list and state object null, so Init has to be called
        /// before LoadImageFile or any loading method.
        /// </summary>
        public IxnomexImageLoader_ST()
        {
            _fileName = string.Empty;
            _fileExtension = string.Empty;
            _imageErrors = null;
            _beus = null;
            _tabControlAdv = null;
            _config = null;
            _projectBlock = null;
        }
        #endregion

        #region Инициализация
        /// <summary>
        /// Opens the image file with File.OpenRead, which throws if the file is missing or cannot
        /// be opened, and creates a fresh error list, project block, state object and timer. The
        /// timer is wired here but not started; with the default AutoReset it fires every 2 seconds
        /// once started, until it is stopped. The ref parameter is only read, so the loader keeps
        /// the caller's tab control instance.
        /// </summary>
        public void Init(string fileName, Setting setting, ref TabControlAdvEx tabControlAdvEx)
        {
            _fileExtension = Path.GetExtension(fileName);
            _fileName = fileName;
            _imageErrors = new ErrorList();
            _config = setting;
            _tabControlAdv = tabControlAdvEx;
            _projectBlock = new ProjectBlock();
            _stream = File.OpenRead(fileName);
            _loadImageStates = new LoadImageState_ST();
            _tmrLoadCompleted = new System.Timers.Timer();
            _tmrLoadCompleted.Interval = 2000;
            _tmrLoadCompleted.Elapsed += _tmrAllCompleted_Elapsed;
        }

        /// <summary>
        /// Runs on a thread-pool thread for each tick and does nothing until the worker has set
        /// IsAllCompleted.
        /// </summary>
        private void _tmrAllCompleted_Elapsed(object source, ElapsedEventArgs e)
        {
            if (_loadImageStates.IsAllCompleted == true)
            {
                // Stopping first keeps later ticks from repeating the completion work; the flag
                // reset at the end covers a tick that is already queued.
                _tmrLoadCompleted.Stop();
                // Each page's first control decides what is done with it, so every page is
                // expected to hold at least one control.
                foreach (TabPageAdv tp in _tabControlAdv.TabPages)
                {
                    if (tp.Controls[0] is SettingsControl)
                    {
                        // The settings-changes tab is inserted only when its view has rows. flg
                        // limits this to the first settings control found, and since flg is never
                        // reset, it happens once per loader instance.
                        if (_mixedDataViews.SettingsChangesDataView.Table.Rows.Count > 0 && flg == 0)
                        {
                            flg = 1;
                            // Invoke blocks this timer thread until the UI thread has built the
                            // grid, so the tab exists before LoadCompleted is raised below.
                            _tabControlAdv.Invoke(new MethodInvoker(delegate
                            {
                                SettingsControl sc = tp.Controls[0] as SettingsControl;

                                // Page text, page name and the grid's Tag all take the
                                // settings-changes table name.
                                TabPageAdvEx tpAdv = new TabPageAdvEx();
                                tpAdv.Text = _mixedDataViews.SettingsChangesDataView.Table.TableName;
                                tpAdv.Name = _mixedDataViews.SettingsChangesDataView.Table.TableName;
                                GridGroupingControl dg = new GridGroupingControl();
                                dg.Dock = DockStyle.Fill;
                                dg.DataSource = _mixedDataViews.SettingsChangesDataView;
                                dg.Tag = _mixedDataViews.SettingsChangesDataView.Table.TableName;

                                tpAdv.Controls.Add(dg);

                                // The settings control configures the grid, and the new page is
                                // inserted at index 0 and selected, so it shows first among the
                                // settings control's own tabs.
                                sc.InitSettingChangingGrid_IxnomexARH(dg);

                                sc.TabControlAdvEx.TabPages.Insert(0, tpAdv);
                                sc.TabControlAdvEx.SelectedTab = tpAdv;
                            }));
                        }
                    }
                    // The launches control receives the journal view so it can relate its launch
                    // times to journal rows.
                    if (tp.Controls[0] is brasavel.LaunchesControl)
                    {
                        _tabControlAdv.Invoke(new MethodInvoker(delegate
                        {
                            brasavel.LaunchesControl lc = tp.Controls[0] as brasavel.LaunchesControl;
                            lc.AssociateDateTimeWithJournal_IXNOMEX(_mixedDataViews.JournalDataView);
                        }));
                    }
                }
                // Errors and project block are attached to the tab control before subscribers are
                // notified, so handlers can read both from the sender's Tag.
                _projectBlock.LError = _imageErrors;
                _tabControlAdv.Tag = _projectBlock;
                if (_loadCompleted != null)
                {
                    _tabControlAdv.Invoke(new MethodInvoker(delegate
                    {
                        try
                        {
                            // The sender is the tab control itself, not this loader.
                            _loadCompleted(_tabControlAdv, new EventArgs());
                        }
                        catch (Exception)
                        {
                        }
                    }));
                }
                // Resetting the flag and clearing the blocks make any later tick a no-op and
                // release the raw block data.
                _loadImageStates.IsAllCompleted = false;
                _lImageBlocks.Clear();
            }
        }
        #endregion

        #region Создание вкладок
        #region Метод загрузки образа
        /// <summary>
        /// Returns false when the header cannot be read, no usable configuration is found, no
        /// blocks are read, or the user cancels the journal-part dialog. It returns true as soon as
        /// the loading thread starts, long before the tabs are complete; LoadCompleted marks the
        /// real end. It shows modal dialogs and adds the journal tab directly, so it is expected to
        /// run on the thread that owns the tab control.
        /// </summary>
        public bool LoadImageFile()
        {
            // Each stage is timed from dt and logged together with the working set; dt is reset
            // before the next stage.
            DateTime dt = DateTime.Now;
            ImageHead ih = GetImageHead();

            if (ih == null)
            {
                _stream.Close();
                return false;
            }
            // The working set is divided by 1000 with integer division before it becomes a double,
            // so 123456789 bytes is logged as 123456.
            Process p = Process.GetCurrentProcess();
            Double mem = p.WorkingSet64 / 1000;
            Logger.Log.Info("ARH GetImageHead() TIME: " + (DateTime.Now - dt).ToString() + " MEM: " + mem.ToString());
            dt = DateTime.Now;
            // _beus is set as a side effect. A null result means the error list already holds the
            // reason.
            _projectBlock = GetProjectBlock(ih);

            if (_projectBlock == null)
            {
                _stream.Close();
                return false;
            }
            // The project block is stored in Tag early because the launches tab reads it from
            // there while the load is still running.
            _tabControlAdv.Tag = _projectBlock;
            mem = p.WorkingSet64 / 1000;
            Logger.Log.Info("ARH GetProjectBlock() TIME: " + (DateTime.Now - dt).ToString() + " MEM: " + mem.ToString());
            dt = DateTime.Now;

            _lImageBlocks = GetImageBlocks();

            // GetImageBlocks has already closed the stream, so this early return needs no cleanup.
            if (_lImageBlocks.Count == 0)
            {
                return false;
            }
            mem = p.WorkingSet64 / 1000;
            Logger.Log.Info("ARH GetImageBlocks() TIME: " + (DateTime.Now - dt).ToString() + " MEM: " + mem.ToString());

            #region код по выбору блока рабочих данных в случае превышения числа блоков заданного
            dt = DateTime.Now;
            // The image library is asked to split the journal using the MaxOpenJournalRows
            // setting. A non-null list leads to a modal dialog where the user picks one part.
            List<ARH_JournalBlockInfo> journalBlockPartsList =
                image.StandartImage.GetJournalBlockPartsByMaxRowsCount(_beus, _lImageBlocks, Properties.Settings.Default.MaxOpenJournalRows, ref _imageErrors);
            ARH_JournalBlockInfo selectedJournalBlockInfo = null;
            mem = p.WorkingSet64 / 1000;
            Logger.Log.Info("ARH GetJournalBlockPartsByMaxRowsCount() TIME: " + (DateTime.Now - dt).ToString() + " MEM: " + mem.ToString());
            if (journalBlockPartsList != null)
            {
                SelectJournalBlockForm selectJournalBlockForm = new SelectJournalBlockForm();
                selectJournalBlockForm.Text = "Выберите блок данных журнала для открытия, кратно " + Properties.Settings.Default.MaxOpenJournalRows.ToString() + " строк:";
                selectJournalBlockForm.LoadForm(journalBlockPartsList);
                selectJournalBlockForm.ShowDialog();
                // OK keeps the chosen part and Cancel aborts the whole load. Any other result
                // continues with no part selected, the same as when no list was returned.
                if (selectJournalBlockForm.DialogResult == DialogResult.OK)
                {
                    selectedJournalBlockInfo = selectJournalBlockForm.SelectedJournalBlockInfo;
                }
                else if (selectJournalBlockForm.DialogResult == DialogResult.Cancel)
                {
                    // Cancel disposes the dialog, drops the block list and forces a collection
                    // before returning false; the other results dispose the dialog after the
                    // branch.
                    selectJournalBlockForm.Dispose();
                    _lImageBlocks.Clear();
                    _lImageBlocks = null;
                    GC.Collect();
                    return false;
                }
                selectJournalBlockForm.Dispose();
            }
            #endregion

            // A null selection is passed on when no dialog was shown or no part was chosen.
            StartThread_Load_Journal_SettCh_StSt_Dgrm_Graphs_TabPages(selectedJournalBlockInfo);
            return true;
        }

        /// <summary>
        /// Works in two phases. On the calling thread it creates the mixed data views and a journal
        /// tab bound to the journal view. A background thread then parses the blocks into those
        /// views and adds the other tabs in a fixed order: settings, parameters, fast trends,
        /// launches, counters, start/stops, diagrams and charts. Most of those tabs are skipped
        /// when their data is empty.
        /// </summary>
        private void StartThread_Load_Journal_SettCh_StSt_Dgrm_Graphs_TabPages(ARH_JournalBlockInfo selectedJournalBlockInfo)
        {
            DateTime dtLog = DateTime.Now;
            // The views are created here so the journal grid can be bound before the worker loads
            // rows into these same objects.
            _mixedDataViews = image.StandartImage.CreateMixedDataViewsShemeAV(_beus, _lImageBlocks,
                                                                              ref _imageErrors);
            JournalControl journalControl = new JournalControl();
            journalControl.Dock = DockStyle.Fill;
            journalControl.GroupingGrid.DataSource = _mixedDataViews.JournalDataView;
            // Colours, visible columns and filter buttons are restored from settings keyed by the
            // configuration's file name without its folder.
            journalControl.DeserializeColorsSetting(Path.GetFileName(_beus.FileName));
            // Style and covered-range handlers for the mixed journal layout are attached before
            // the grid is initialised.
            journalControl.GroupingGrid.QueryCellStyleInfo += journalControl.GridGroupingForMixed_QueryCellStyleInfo_IxnomexARH;
            journalControl.GroupingGrid.QueryCoveredRange += journalControl.GridGroupingForMixed_QueryCoveredRange_IxnomexARH;
            journalControl.GroupingGrid.Tag = LoadImageFormStrings.TabPageName_Journal;

            journalControl.InitGroupingGridForMixedJournal_IxnomexARH();
            journalControl.DeserializeJournalVisibleColumns(Path.GetFileName(_beus.FileName));
            journalControl.filterButtonsToolStrip.DeserializeFilterButtons(Path.GetFileName(_beus.FileName));



            // The journal tab is added and selected immediately, before any rows are loaded.
            // ImageIndex refers to the tab control's image list.
            TabPageAdv tpJournal = new TabPageAdv(LoadImageFormStrings.TabPageName_Journal);
            tpJournal.Name = LoadImageFormStrings.TabPageName_Journal;
            tpJournal.ImageIndex = 9;
            this._tabControlAdv.TabPages.Add(tpJournal);
            this._tabControlAdv.SelectedTab = tpJournal;
            tpJournal.Controls.Add(journalControl);

            Logger.Log.Info("ARH LoadJournal_TabPage TIME: " + (DateTime.Now - dtLog).ToString());
            // The delegate captures tpJournal and journalControl from this method and reads the
            // thread field, which is already assigned when Start runs.
            _tJournal_SettCh_StSt_Dgrm_Graphs = new Thread(delegate()
            {
                // Both cultures come from the Language setting, so localized strings and number
                // and date formatting on this thread match the UI.
                _tJournal_SettCh_StSt_Dgrm_Graphs.CurrentUICulture = new System.Globalization.CultureInfo(Properties.Settings.Default.Language);
                _tJournal_SettCh_StSt_Dgrm_Graphs.CurrentCulture = new System.Globalization.CultureInfo(Properties.Settings.Default.Language);
                dtLog = DateTime.Now;

                // These are static settings of the image library, so they apply to every load in
                // the process and must be set before LoadMixedDataViewsAV.
                image.StandartImage.MaxCountMixedJournalRow = Properties.Settings.Default.MaxOpenJournalRows;
                image.StandartImage.IsShowDateTimeErrorsJournalRows = Properties.Settings.Default.ShowDateTimeErrorsJournalRows;
                image.StandartImage.IsDebugMode = _isDebugMode;
                image.StandartImage.IsSynetiaSettings = Properties.Settings.Default.IsSynetiaSettings;


                image.StandartImage.LoadMixedDataViewsAV(_beus, _mixedDataViews, _lImageBlocks, ref _imageErrors, selectedJournalBlockInfo);

                // An empty journal removes its tab through Invoke, because the tab control belongs
                // to the UI thread.
                if (_mixedDataViews.JournalDataView.Table.Rows.Count == 0)
                {
                    // если датаВью не вернул ни одной строки - удаляем вкладку с пустым журналом
                    _tabControlAdv.Invoke(new MethodInvoker(delegate()
                    {
                        _tabControlAdv.TabPages.Remove(tpJournal);
                    }));
                }
                else
                {
                    // Column 1 of the last table row is cast to DateTime and stored as the
                    // header's read date; the cast throws if that column holds another type. Rows
                    // are taken in table order, not in the view's sort order.
                    DateTime lastDateTime = ((DateTime)_mixedDataViews.JournalDataView.Table.Rows[_mixedDataViews.JournalDataView.Table.Rows.Count - 1][1]);
                    _projectBlock.ImHead.ReadDateKSU = lastDateTime;
                }

                // IsMixedCompleted is set whether or not the journal had rows.
                _loadImageStates.IsMixedCompleted = true;
                Logger.Log.Info("ARH LoadMixedDataViewsAV TIME: " + (DateTime.Now - dtLog).ToString());
                dtLog = DateTime.Now;
                // Settings are parsed after the journal. The settings and parameters tabs are
                // created only when at least one settings view exists.
                _settingsDataViews = image.StandartImage.LoadSettingsDataViewsAV(_beus, _lImageBlocks, ref _imageErrors);
                Logger.Log.Info("ARH LoadSettingsDataViewsAV TIME: " + (DateTime.Now - dtLog).ToString());
                _loadImageStates.IsSettingsCompleted = true;
                if (_settingsDataViews.SettingsDataViewList != null && _settingsDataViews.SettingsDataViewList.Count != 0)
                {
                    CreateInvokeSettingsTabPage();
                    CreateInvokeParametersTabPage();
                }

                dtLog = DateTime.Now;
                // The fast-trend tab is created only for a non-empty list, because
                // CreateInvokeFastTrendsTabPage selects the first entry.
                List<DataForFastTrends> fastTrendList = image.StandartImage.CreateFastTrandsWindow(_beus, _lImageBlocks, ref _imageErrors);
                Logger.Log.Info("ARH LoadFastTrends_TabPage TIME: " + (DateTime.Now - dtLog).ToString());

                if (fastTrendList != null && fastTrendList.Count != 0)
                {
                    CreateInvokeFastTrendsTabPage(fastTrendList);
                }

                dtLog = DateTime.Now;

                // The launches tab reads the project block from the tab control's Tag, which
                // LoadImageFile set earlier.
                List<image.DataForLaunches> launchesList = image.StandartImage.CreateLaunchesAV(_beus, _lImageBlocks, ref _imageErrors);

                Logger.Log.Info("ARH CreateLaunchesAV TIME: " + (DateTime.Now - dtLog).ToString());
                _loadImageStates.IsLauchesCompleted = true;
                if (launchesList != null && launchesList.Count != 0)
                {
                    CreateInvokeLaunchesTabPage(launchesList);
                }

                // Counter views are built only when the parsed set has a first table with rows;
                // the sum view also reads the second table.
                DataSet ds = image.StandartImage.ParseImageFile(image.StandartImage.BlockTypes.Counters, ref _imageErrors, _beus, _lImageBlocks);
                if (ds != null)
                {
                    if (ds.Tables.Count != 0)
                    {
                        if (ds.Tables[0].Rows.Count != 0)
                        {
                            DataView dvDayCounter = new DataView(CreateDataTableForDayCounter_IxnomexARH(ds));
                            DataView dvSumCounter = new DataView(CreateDataTableForSumCounter_IxnomexARH(ds));
                            DataView dvDiffCounter = new DataView(CreateDataTableForDiffCounter_IxnomexARH(ds));
                            CreateInvokeCountersTabPage(dvDayCounter, dvSumCounter, dvDiffCounter);
                        }
                    }
                }

                dtLog = DateTime.Now;

                // The start/stop method checks its own row count. The diagram and chart methods
                // below both read the journal view filled above.
                CreateInvokeStartStopsTabPage();

                Logger.Log.Info("ARH LoadStartStops_TabPage TIME: " + (DateTime.Now - dtLog).ToString());
                dtLog = DateTime.Now;

                CreateInvokeDiagramsTabPage();

                Logger.Log.Info("ARH LoadDiagrams_TabPage TIME: " + (DateTime.Now - dtLog).ToString());
                dtLog = DateTime.Now;

                // The chart is given the journal grid that was created before this thread started.
                CreateInvokeCraphsTabPage(journalControl.GroupingGrid);

                Logger.Log.Info("ARH LoadCraphs_TabPage TIME: " + (DateTime.Now - dtLog).ToString());

                // The flag is set before the timer starts, so the first tick, 2 seconds later,
                // performs the completion steps.
                _loadImageStates.IsAllCompleted = true;
                _tmrLoadCompleted.Start();
            });
            _tJournal_SettCh_StSt_Dgrm_Graphs.Name = "tJournal_SettCh_StSt_Dgrm_Graphs";
            // As a background thread, it does not keep the process alive once all foreground
            // threads have ended.
            _tJournal_SettCh_StSt_Dgrm_Graphs.IsBackground = true;
            _tJournal_SettCh_StSt_Dgrm_Graphs.Start();
        }
        #region Первый поток загружает вкладки журнлал настр и настр и парам, в нём же загружаются датавью
        /// <summary>
        /// Loads the settings views on a separate background thread and then adds the settings,
        /// parameters and fast-trend tabs. This repeats the middle part of the combined worker and
        /// sets IsSettingsCompleted and IsFastTrendsCompleted along the way.
        /// </summary>
        private void StartThread_LoadSettings_Parameters_TabPage()
        {
            _tSettingsParameters = new Thread(delegate()
            {
                _tSettingsParameters.CurrentUICulture = new System.Globalization.CultureInfo(Properties.Settings.Default.Language);
                _tSettingsParameters.CurrentCulture = new System.Globalization.CultureInfo(Properties.Settings.Default.Language);
                DateTime dtLog = DateTime.Now;

                _settingsDataViews = image.StandartImage.LoadSettingsDataViewsAV(_beus, _lImageBlocks, ref _imageErrors);

                Logger.Log.Info("ARH LoadSettingsDataViewsAV TIME: " + (DateTime.Now - dtLog).ToString());
                _loadImageStates.IsSettingsCompleted = true;

                if (_settingsDataViews.SettingsDataViewList != null && _settingsDataViews.SettingsDataViewList.Count != 0)
                {
                    CreateInvokeSettingsTabPage();
                    CreateInvokeParametersTabPage();
                }

                dtLog = DateTime.Now;
                List<DataForFastTrends> fastTrendList = image.StandartImage.CreateFastTrandsWindow(_beus, _lImageBlocks, ref _imageErrors);

                Logger.Log.Info("ARH LoadFastTrends_TabPage TIME: " + (DateTime.Now - dtLog).ToString());

                // IsFastTrendsCompleted is set whether or not any fast trends were found.
                _loadImageStates.IsFastTrendsCompleted = true;


                if (fastTrendList != null && fastTrendList.Count != 0)
                {
                    CreateInvokeFastTrendsTabPage(fastTrendList);
                }

            });
            _tSettingsParameters.Name = "_tSettingsParameters";
            _tSettingsParameters.IsBackground = true;
            _tSettingsParameters.Start();
        }

        /// <summary>
        /// Control.Invoke runs the delegate on the UI thread and blocks the worker until it
        /// returns, so the settings tab exists before the worker's next step. The control is
        /// initialised from the project block and the list of settings views.
        /// </summary>
        private void CreateInvokeSettingsTabPage()
        {
            _tabControlAdv.Invoke(new MethodInvoker(delegate()
            {
                DateTime dtLog = DateTime.Now;
                SettingsControl settingsControl = new SettingsControl();
                settingsControl.InitSettingsControl_IxnomexARH(_projectBlock, _settingsDataViews.SettingsDataViewList);

                settingsControl.Dock = DockStyle.Fill;
                TabPageAdv tPadv = new TabPageAdv(LoadImageFormStrings.TabPageName_Settings);
                tPadv.ImageIndex = 6;
                tPadv.Controls.Add(settingsControl);
                _tabControlAdv.TabPages.Add(tPadv);

                Logger.Log.Info("ARH CreateInvokeSettingsTabPage TIME: " + (DateTime.Now - dtLog).ToString());
            }));
        }

        /// <summary>
        /// The parameters grid is built in online mode from the parameters view and shares the
        /// settings tab's image index.
        /// </summary>
        private void CreateInvokeParametersTabPage()
        {
            _tabControlAdv.Invoke(new MethodInvoker(delegate()
            {
                DateTime dtLog = DateTime.Now;
                brasavel.ParametersGridControl.ParametersControl parametersControl = new brasavel.ParametersGridControl.ParametersControl(
                                                            brasavel.ParametersGridControl.ControlMode.OnlineMode, _settingsDataViews.ParametersDataView, _projectBlock);

                TabPageAdv tPadv = new TabPageAdv(LoadImageFormStrings.TabPageName_Parameters);
                parametersControl.Dock = DockStyle.Fill;
                tPadv.ImageIndex = 6;
                tPadv.Controls.Add(parametersControl);
                _tabControlAdv.TabPages.Add(tPadv);
                Logger.Log.Info("ARH CreateInvokeParametersTabPage TIME: " + (DateTime.Now - dtLog).ToString());
            }));
        }
        private void LoadSettingsChanges_TabPage()
        {
        }
        #endregion

        #region Второй поток загружает вкладку запуски и датавью запуски

        /// <summary>
        /// Parses launches on its own background thread and sets IsLauchesCompleted whether or not
        /// any were found. The tab is added only for a non-empty list.
        /// </summary>
        private void StartThread_LoadLaunches_TabPage()
        {
            _tLaunches = new Thread(delegate()
            {
                _tLaunches.CurrentUICulture = new System.Globalization.CultureInfo(Properties.Settings.Default.Language);
                _tLaunches.CurrentCulture = new System.Globalization.CultureInfo(Properties.Settings.Default.Language);
                DateTime dtLog = DateTime.Now;
                List<DataForLaunches> launchesList = image.StandartImage.CreateLaunchesAV(_beus, _lImageBlocks, ref _imageErrors);

                Logger.Log.Info("ARH CreateLaunchesAV TIME: " + (DateTime.Now - dtLog).ToString());
                _loadImageStates.IsLauchesCompleted = true;
                if (launchesList != null && launchesList.Count != 0)
                {
                    CreateInvokeLaunchesTabPage(launchesList);
                }
            });
            _tLaunches.Name = "_tLaunches";
            _tLaunches.IsBackground = true;
            _tLaunches.Start();
        }
        /// <summary>
        /// The project block is taken from the tab control's Tag rather than the field, so this
        /// relies on LoadImageFile having stored it there first.
        /// </summary>
        private void CreateInvokeLaunchesTabPage(List<image.DataForLaunches> launchesList)
        {
            _tabControlAdv.Invoke(new MethodInvoker(delegate()
            {
                DateTime dtLog = DateTime.Now;
                TabPageAdv tPadv = new TabPageAdv(LoadImageFormStrings.TabPageName_StartingCharacteristics);
                tPadv.Name = LoadImageFormStrings.TabPageName_StartingCharacteristics;
                LaunchesControl launchesControl = new LaunchesControl();
                launchesControl.ProjectBlock = (ProjectBlock)(_tabControlAdv.Tag);
                launchesControl.Dock = DockStyle.Fill;
                launchesControl.AddLaunches(launchesList);
                tPadv.Controls.Add(launchesControl);
                tPadv.ImageIndex = 6;

                _tabControlAdv.TabPages.Add(tPadv);
                Logger.Log.Info("ARH CreateInvokeLaunchesTabPage TIME: " + (DateTime.Now - dtLog).ToString());
            }));
        }
        #endregion

        #region Остальные потоки
        /// <summary>
        /// Called from the worker thread: the row count is checked off the UI thread, and nothing
        /// is created when the start/stop view is empty. The grid gets its data source and
        /// table-name Tag before GroupingGridInitializer configures it.
        /// </summary>
        private void CreateInvokeStartStopsTabPage()
        {
            if (_mixedDataViews.StartsStopsDataView.Table.Rows.Count != 0)
            {
                _tabControlAdv.Invoke(new MethodInvoker(delegate()
                {
                    TabPageAdvEx tPAdv = new TabPageAdvEx();
                    GridGroupingControl gGC = new GridGroupingControl();
                    gGC.DataSource = _mixedDataViews.StartsStopsDataView;
                    gGC.Tag = _mixedDataViews.StartsStopsDataView.Table.TableName;
                    GroupingGridInitializer.InitGroupingGridForStartsStops(ref gGC);
                    TabPageAdv tPadv = new TabPageAdv(LoadImageFormStrings.TabPageName_StartsStops);
                    tPadv.Name = LoadImageFormStrings.TabPageName_StartsStops;
                    tPadv.ImageIndex = 6;
                    gGC.Dock = DockStyle.Fill;
                    tPadv.Controls.Add(gGC);
                    _tabControlAdv.TabPages.Add(tPadv);

                }));
            }
        }

        /// <summary>
        /// Every archive in the list is added to one graph and the first is selected, so callers
        /// must pass a non-empty list.
        /// </summary>
        private void CreateInvokeFastTrendsTabPage(List<DataForFastTrends> fastTrendList)
        {
            _tabControlAdv.Invoke(new MethodInvoker(delegate()
            {
                DateTime dtLog = DateTime.Now;
                ZGraphFT zGraphFT = new ZGraphFT();
                zGraphFT.CurrentProjectBlock = _projectBlock;
                zGraphFT.Dock = DockStyle.Fill;
                for (int i = 0; i < fastTrendList.Count; i++)
                {
                    zGraphFT.AddFastArchive(fastTrendList[i]);
                }
                zGraphFT.Selected(fastTrendList[0]);
                TabPageAdv tPadv = new TabPageAdv(LoadImageFormStrings.TabPageName_FastTrends);
                tPadv.ImageIndex = 6;
                tPadv.Controls.Add(zGraphFT);
                _tabControlAdv.TabPages.Add(tPadv);
                Logger.Log.Info("ARH CreateInvokeFastTrendsTabPage TIME: " + (DateTime.Now - dtLog).ToString());
            }));
        }

        /// <summary>
        /// Builds a nested tab control with three pages: daily counters as a grid with bars, daily
        /// differences without accumulation as a grid with bars, and the single total row as a
        /// plain grid. The nested control is then wrapped in one outer electricity-meter tab on the
        /// main tab control.
        /// </summary>
        public void CreateInvokeCountersTabPage(DataView dvDayCounter, DataView dvSumCounter, DataView dvDiffCounter)
        {
            _tabControlAdv.Invoke(new MethodInvoker(delegate()
            {
                DateTime dtLog = DateTime.Now;
                TabControlAdvEx tabControlAdvEx = new TabControlAdvEx();
                tabControlAdvEx.Dock = DockStyle.Fill;
                tabControlAdvEx.InitForTopOrientedTab();

                CounterControl cc = new CounterControl();

                cc.GroupingGridDayCounters.DataSource = dvDayCounter;
                cc.GroupingGridDayCounters.Tag = LoadImageFormStrings.ElectricityMeter_Daily;
                // The grid is initialised after its DataSource and Tag are set, and the bars are
                // drawn from the same table.
                cc.InitGroupingGridForElectricCounters();
                cc.CreateBars(dvDayCounter.Table);
                cc.Dock = DockStyle.Fill;
                TabPageAdv tPadv = new TabPageAdv();
                tPadv.Text = LoadImageFormStrings.TabPageName_Daily;
                tPadv.Name = LoadImageFormStrings.TabPageName_Daily;
                tPadv.Controls.Add(cc);
                tabControlAdvEx.TabPages.Add(tPadv);

                CounterControl cc2 = new CounterControl();

                cc2.GroupingGridDayCounters.DataSource = dvDiffCounter;
                cc2.GroupingGridDayCounters.Tag = LoadImageFormStrings.ElectricityMeter_DailyWithoutAccumulation;
                cc2.InitGroupingGridForElectricCounters();
                cc2.CreateBars(dvDiffCounter.Table);
                cc2.Dock = DockStyle.Fill;
                TabPageAdv tPadv2 = new TabPageAdv();
                tPadv2.Text = LoadImageFormStrings.TabPageName_DailyWithoutAccumulation;
                tPadv2.Name = LoadImageFormStrings.TabPageName_DailyWithoutAccumulation;
                tPadv2.Controls.Add(cc2);
                tabControlAdvEx.TabPages.Add(tPadv2);

                TabPageAdv tPadv3 = new TabPageAdv();
                tPadv3.Text = LoadImageFormStrings.TabPageName_Total;
                tPadv3.Name = LoadImageFormStrings.TabPageName_Total;

                GridGroupingControl ggDayCounter = new GridGroupingControl();

                ggDayCounter.DataSource = dvSumCounter;
                ggDayCounter.Tag = LoadImageFormStrings.ElectricityMeter_Total;
                ggDayCounter.Dock = DockStyle.Fill;
                GroupingGridInitializer.InitGroupingGridForElectricCounters(ref ggDayCounter);
                tPadv3.Controls.Clear();
                tPadv3.Controls.Add(ggDayCounter);
                tabControlAdvEx.TabPages.Add(tPadv3);

                TabPageAdv tPadvAll = new TabPageAdv();
                tPadvAll.Text = LoadImageFormStrings.TabPageName_ElectricityMeter;
                tPadvAll.Name = LoadImageFormStrings.TabPageName_ElectricityMeter;
                tPadvAll.Dock = DockStyle.Fill;
                tPadvAll.ImageIndex = 10;
                tPadvAll.Controls.Add(tabControlAdvEx);
                _tabControlAdv.TabPages.Add(tPadvAll);
                Logger.Log.Info("ARH CreateInvokeCountersTabPage: TIME" + (DateTime.Now - dtLog).ToString());
            }));
        }

        /// <summary>
        /// Returns a copy of the first table without its TYPE column, leaving the parsed DataSet
        /// unchanged. When the set has no tables, or the first table has no rows, it returns a new
        /// table with no columns.
        /// </summary>
        private System.Data.DataTable CreateDataTableForDayCounter_IxnomexARH(DataSet ds)
        {
            if (ds.Tables.Count == 0)
            {
                return new System.Data.DataTable();
            }

            DataTable resultTable = ds.Tables[0].Copy();

            if (resultTable.Rows.Count == 0)
            {
                return new System.Data.DataTable();
            }

            resultTable.Columns.Remove("TYPE");

            return resultTable;
        }

        /// <summary>
        /// Keeps only the last row of the second table: with 5 rows, RemoveAt(0) runs 4 times and
        /// leaves the former fifth row. An empty table stays empty, and the TYPE column is then
        /// removed.
        /// </summary>
        private System.Data.DataTable CreateDataTableForSumCounter_IxnomexARH(DataSet ds)
        {
            if (ds.Tables.Count == 0)
            {
                return new System.Data.DataTable();
            }

            DataTable resultTable = ds.Tables[1].Copy();
            int rowCount = resultTable.Rows.Count;

            for (int i = 0; i < rowCount - 1; i++)
            {
                resultTable.Rows.RemoveAt(0);
            }

            resultTable.Columns.Remove("TYPE");

            return resultTable;
        }

        /// <summary>
        /// Turns cumulative readings into per-interval increases. Each output row copies columns 0
        /// and 1 of a row and subtracts the previous row's columns 2 to 5, rounded to three
        /// decimals. For example, readings of 100.25 and then 103.5 in column 2 give 3.25. Four
        /// input rows give three output rows, and a single row gives an empty table with the same
        /// columns. At least six columns must remain after TYPE is removed.
        /// </summary>
        private System.Data.DataTable CreateDataTableForDiffCounter_IxnomexARH(DataSet ds)
        {
            if (ds.Tables.Count == 0)
            {
                return new System.Data.DataTable();
            }

            DataTable resultTable = ds.Tables[0].Copy();

            if (resultTable.Rows.Count == 0)
            {
                return new System.Data.DataTable();
            }

            resultTable.Columns.Remove("TYPE");

            // Clone copies the column schema without rows, so diffTable starts empty with the same
            // columns as the source.
            DataTable diffTable = resultTable.Clone();

            for (int row = 1; row < resultTable.Rows.Count; row++)
            {
                DataRow newRow = diffTable.NewRow();

                if (row == 0)
                {
                    newRow[0] = resultTable.Rows[row][0];
                    newRow[1] = resultTable.Rows[row][1];
                    newRow[2] = resultTable.Rows[row][2];
                    newRow[3] = resultTable.Rows[row][3];
                    newRow[4] = resultTable.Rows[row][4];
                    newRow[5] = resultTable.Rows[row][5];
                }
                else
                {
                    newRow[0] = resultTable.Rows[row][0];
                    newRow[1] = resultTable.Rows[row][1];
                    newRow[2] = Math.Round(Convert.ToDouble(resultTable.Rows[row][2]) - Convert.ToDouble(resultTable.Rows[row - 1][2]), 3);
                    newRow[3] = Math.Round(Convert.ToDouble(resultTable.Rows[row][3]) - Convert.ToDouble(resultTable.Rows[row - 1][3]), 3);
                    newRow[4] = Math.Round(Convert.ToDouble(resultTable.Rows[row][4]) - Convert.ToDouble(resultTable.Rows[row - 1][4]), 3);
                    newRow[5] = Math.Round(Convert.ToDouble(resultTable.Rows[row][5]) - Convert.ToDouble(resultTable.Rows[row - 1][5]), 3);
                }
                diffTable.Rows.Add(newRow);
            }

            return diffTable;
        }


        /// <summary>
        /// Builds the diagrams tab from two sources. Work and stop times read from meter settings
        /// tables feed the start/stop chart, and stop events counted in the journal feed the
        /// shutdown-causes chart. Only adding the finished control's tab goes through Invoke.
        /// </summary>
        private void CreateInvokeDiagramsTabPage()
        {
            DiagramsControl dc = new DiagramsControl();
            // Hours and minutes stay "0" when no matching meter row is found; they are passed to
            // the chart as text.
            string workTimeHour = "0";
            string workTimeMinute = "0";
            string stopTimeMinute = "0";
            string stopTimehour = "0";
            TabPageEx tabPageEx = new TabPageEx(0);
            GridGroupingControl gg = tabPageEx.GroupingGrid;



            // Only tables whose name contains the Meters text, as given or in lower case, are
            // merged into one table with the first view's schema. Without any settings views the
            // start/stop chart is not drawn.
            if (_settingsDataViews.SettingsDataViewList != null && _settingsDataViews.SettingsDataViewList.Count > 0)
            {
                DataTable dtImageParams = new DataTable();
                dtImageParams = _settingsDataViews.SettingsDataViewList[0].Table.Clone();
                for (int i = 0; i < _settingsDataViews.SettingsDataViewList.Count; i++)
                {
                    DataTable dt = _settingsDataViews.SettingsDataViewList[i].Table;
                    if (dt.TableName.Contains(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.Meters) ||
                        dt.TableName.Contains(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.Meters.ToLower()))
                    {
                        for (int r = 0; r < dt.Rows.Count; r++)
                        {
                            DataRow row = dtImageParams.NewRow();
                            // ItemArray copies values by position, so each meter table is expected
                            // to have the first table's column layout.
                            row.ItemArray = dt.Rows[r].ItemArray;
                            dtImageParams.Rows.Add(row);
                        }

                    }
                }

                // Columns are read by position: column 1 is compared with the counter names,
                // column 2 supplies the value and column 3 is checked for the short hour text.
                // Within one row the checks run in order, so a later match overwrites an earlier
                // one; across rows, the last matching row wins.
                for (int i = 0; i < dtImageParams.Rows.Count; i++)
                {
                    DataRow rowIP = dtImageParams.Rows[i];
                    // When both column 3 and the value contain HourShort, the value is split at
                    // it, so 12<HourShort>30<MinuteShort> gives hour "12" and minute "30". A value
                    // without HourShort is taken whole as the hour, with the minute set to "00".
                    if (rowIP[1].ToString().Contains(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TotalWorkTimeCounters) && rowIP[3].ToString().Contains(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.HourShort))
                    {
                        if (rowIP[2].ToString().Contains(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.HourShort))
                        {
                            workTimeHour = rowIP[2].ToString().Split(new string[] { InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.HourShort }, StringSplitOptions.None)[0];
                            workTimeMinute = rowIP[2].ToString().Split(new string[] { InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.HourShort }, StringSplitOptions.None)[1].Replace(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.MinuteShort, "");
                        }
                        else
                        {
                            workTimeHour = rowIP[2].ToString();
                            workTimeMinute = "00";
                        }
                    }
                    if (rowIP[1].ToString().Contains(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TotalStopTimeCounters) && rowIP[3].ToString().Contains(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.HourShort))
                    {
                        if (rowIP[2].ToString().Contains(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.HourShort))
                        {
                            stopTimehour = rowIP[2].ToString().Split(new string[] { InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.HourShort }, StringSplitOptions.None)[0];
                            stopTimeMinute = rowIP[2].ToString().Split(new string[] { InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.HourShort }, StringSplitOptions.None)[1].Replace(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.MinuteShort, "");
                        }
                        else
                        {
                            stopTimehour = rowIP[2].ToString();
                            stopTimeMinute = "00";
                        }
                    }
                    
                    // The exact-name checks below handle values split across rows. A value
                    // containing the full hour word sets the hour, and one containing MinuteShort
                    // sets the minute. A row whose unit contains HourShort and whose value has no
                    // minute text sets only the hour.
                    if (rowIP[1].ToString() == InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TotalWorkTimeCounters && !rowIP[3].ToString().Contains(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.HourShort) && rowIP[2].ToString().Contains(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.HourFull))
                    {
                        workTimeHour = rowIP[2].ToString();
                    }
                    if (rowIP[1].ToString() == InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TotalWorkTimeCounters && !rowIP[3].ToString().Contains(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.HourShort) && rowIP[2].ToString().Contains(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.MinuteShort))
                    {
                        workTimeMinute = rowIP[2].ToString();
                    }
                    if (rowIP[1].ToString() == InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TotalStopTimeCounters && !rowIP[3].ToString().Contains(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.HourShort) && rowIP[2].ToString().Contains(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.HourFull))
                    {
                        stopTimehour = rowIP[2].ToString();
                    }
                    if (rowIP[1].ToString() == InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TotalStopTimeCounters && !rowIP[3].ToString().Contains(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.HourShort) && rowIP[2].ToString().Contains(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.MinuteShort))
                    {
                        stopTimeMinute = rowIP[2].ToString();
                    }
                    if (rowIP[1].ToString() == InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TotalWorkTimeCounters && rowIP[3].ToString().Contains(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.HourShort) && !rowIP[2].ToString().Contains(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.MinuteShort))
                    {
                        workTimeHour = rowIP[2].ToString();
                    }
                    if (rowIP[1].ToString() == InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TotalStopTimeCounters && rowIP[3].ToString().Contains(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.HourShort) && !rowIP[2].ToString().Contains(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.MinuteShort))
                    {
                        stopTimehour = rowIP[2].ToString();
                    }
                }
                // The project block and the four text values are passed to the chart; the second
                // argument is null.
                dc.CreateStartStopChart(_projectBlock, null, workTimeHour, workTimeMinute, stopTimehour, stopTimeMinute);

            }


            // Without a journal view no diagrams tab is added at all, even if the start/stop chart
            // was drawn above.
            if (_mixedDataViews.JournalDataView == null)
            {
                return;
            }
            DataTable dtJournal = _mixedDataViews.JournalDataView.Table;
            // The enum at index 3 of the configuration supplies the shutdown causes. Each cause
            // gets a key made of the Stop text, a colon and the trimmed name, with a one-element
            // count list starting at zero. A repeated name keeps a single key.
            Parser.Enum causesShutdownsChart = _projectBlock.Beus.Enums[3];
            Dictionary<string, List<double>> stopsValuesList = new Dictionary<string, List<double>>();

            for (int findCountColumn = 0; findCountColumn < causesShutdownsChart.Values.Count; findCountColumn++)
            {
                ValueEnum val = causesShutdownsChart.Values[findCountColumn];
                if (!stopsValuesList.ContainsKey(LoadImageFormStrings.Stop + ":" + val.Name.Trim()))
                {
                    List<double> stopsValue = new List<double>();
                    stopsValue.Add(0);
                    stopsValuesList.Add(LoadImageFormStrings.Stop + ":" + val.Name.Trim(), stopsValue);
                }
            }

            // Column 2 of each journal row is checked for the Stop text. Rows without it leave
            // stopEvent empty, which never matches a key because every key contains the colon.
            for (int row = 0; row < dtJournal.Rows.Count; row++)
            {
                DataRow dr = dtJournal.Rows[row];
                string stopEvent = "";
                if (dr[2].ToString().Contains(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.Stop))
                {
                    // Text with an underscore is trimmed and cut at its first dot, so <Stop>:A_B.2
                    // is counted under <Stop>:A_B; other text is only trimmed. Text that matches
                    // no known cause is ignored.
                    if (dr[2].ToString().Contains("_"))
                    {
                        stopEvent = dr[2].ToString().Trim();
                        int index = 0;
                        if (stopEvent.Contains('.'))
                        {
                            while (stopEvent[index] != '.')
                            {
                                index++;
                            }
                            stopEvent = stopEvent.Remove(index);
                        }
                    }
                    else
                    {
                        stopEvent = dr[2].ToString().Trim();
                    }
                }
                if (stopsValuesList.ContainsKey(stopEvent))
                {
                    stopsValuesList[stopEvent][0] += 1;
                }


            }

            // Counts are passed keyed by cause; causes never seen in the journal keep a count of
            // zero.
            dc.CrateCausesShutdownsChart(_projectBlock, null, stopsValuesList);

            _tabControlAdv.Invoke(new MethodInvoker(delegate()
            {
                TabPageAdv tPadv = new TabPageAdv(LoadImageFormStrings.TabPageName_Diagrams);
                tPadv.Name = LoadImageFormStrings.TabPageName_Diagrams;
                tPadv.ImageIndex = 2;
                dc.Dock = DockStyle.Fill;
                tPadv.Controls.Add(dc);
                _tabControlAdv.TabPages.Add(tPadv);

            }));
        }

        /// <summary>
        /// Skipped for an empty journal. The graph plots the journal table using the configured
        /// missing-point interval and is given the journal grid created with the journal tab.
        /// </summary>
        private void CreateInvokeCraphsTabPage(GridGroupingControl journalGroupingGrid)
        {
            if (_mixedDataViews.JournalDataView.Table.Rows.Count == 0)
            {
                return;
            }

            _tabControlAdv.Invoke(new MethodInvoker(delegate()
            {
                ZGraph zGraph = new ZGraph(_projectBlock, null);
                zGraph.MissingPointInterval = Properties.Settings.Default.MissingPointInterval;
                zGraph.CreateGraphMixedMesures(_mixedDataViews.JournalDataView.Table);
                zGraph.GroupingGrid = journalGroupingGrid;
                zGraph.Dock = DockStyle.Fill;
                TabPageAdv tPadv = new TabPageAdv(LoadImageFormStrings.TabPageName_Charts);
                tPadv.ImageIndex = 8;
                tPadv.Controls.Add(zGraph);
                _tabControlAdv.TabPages.Add(tPadv);
            }));
        }

        /// <summary>
        /// Parses counter blocks on its own background thread and sets IsCountersCompleted right
        /// after parsing. The three counter views are built only when the first table has rows, and
        /// a set with no tables ends the thread early.
        /// </summary>
        private void StartThread_LoadCounters_TabPage()
        {
            _tCounters = new Thread(delegate()
            {
                _tCounters.CurrentUICulture = new System.Globalization.CultureInfo(Properties.Settings.Default.Language);
                _tCounters.CurrentCulture = new System.Globalization.CultureInfo(Properties.Settings.Default.Language);

                DateTime dtLog = DateTime.Now;
                DataSet ds = image.StandartImage.ParseImageFile(image.StandartImage.BlockTypes.Counters, ref _imageErrors, _beus, _lImageBlocks);

                Logger.Log.Info("ARH ParseCounters: TIME: " + (DateTime.Now - dtLog).ToString());
                _loadImageStates.IsCountersCompleted = true;

                if (ds != null)
                {
                    if (ds.Tables.Count == 0)
                    {
                        return;
                    }
                    if (ds.Tables[0].Rows.Count != 0)
                    {
                        DataView dvDayCounter = new DataView(CreateDataTableForDayCounter_IxnomexARH(ds));
                        DataView dvSumCounter = new DataView(CreateDataTableForSumCounter_IxnomexARH(ds));
                        DataView dvDiffCounter = new DataView(CreateDataTableForDiffCounter_IxnomexARH(ds));
                        CreateInvokeCountersTabPage(dvDayCounter, dvSumCounter, dvDiffCounter);
                    }
                }
            });
            _tCounters.Name = "_tCounters";
            _tCounters.IsBackground = true;
            _tCounters.Start();
        }


        #endregion
        #endregion
        #endregion

        #region Методы
        #region Чтение Image
        //Чтение заголовка
        private ImageHead GetImageHead()
        {
            // The ImageHead constructor parses the header from the open stream. Only ImageExeption
            // becomes a critical error and a null result; any other exception propagates to
            // LoadImageFile's caller.
            try
            {
                return new ImageHead(_stream);
            }
            catch (ImageExeption e)
            {
                // The message combines the header label, the localized reading-error text and the
                // exception message.
                string message = string.Format("{0:S}." + LoadImageFormStrings.ErrorHeaderReading + "{1:s}", LoadImageFormStrings.ImageHeader, e.Message);
                ErrorDescription ed = new ErrorDescription(ErrorDescription.ErrorType.Critical, message);
                _imageErrors.Add(ed);
                return null;
            }
        }

        //Создает объект меты (предварительно ищет конфигурационный файл)
        private ProjectBlock GetProjectBlock(ImageHead imageHead)
        {
            // Returns null with a critical error when no configuration matches the header's ISA or
            // the user selects none. With several matches the user chooses one in a modal dialog.
            // _beus is assigned here and read by every later parsing step.
            ProjectBlock pb = new ProjectBlock();
            pb.FileName = _fileName;
            pb.ImHead = imageHead;

            List<Beus> lBeus = FindConfigFiles(imageHead);
            if (lBeus.Count == 0)
            {
                string error = string.Format("{0:S}." + LoadImageFormStrings.ConfigurationFileNotFound_Format, LoadImageFormStrings.ConfigurationFile, imageHead.ISA2STR);
                ErrorDescription ed = new ErrorDescription(ErrorDescription.ErrorType.Critical, error);
                _imageErrors.Add(ed);
                return null;
            }
            if (lBeus.Count > 1)
            {
                SelectConfigs sc = new SelectConfigs(lBeus);
                sc.ShowDialog();
                _beus = sc.SelectedBeus;
                if (_beus == null)
                {
                    string error = string.Format("{0:S}." + LoadImageFormStrings.ConfigurationFileNotFound_Format, LoadImageFormStrings.ConfigurationFile, imageHead.ISA2STR);
                    ErrorDescription ed = new ErrorDescription(ErrorDescription.ErrorType.Critical, error);
                    _imageErrors.Add(ed);
                    return null;
                }
            }
            else
            {
                _beus = lBeus[0];
                // Only this single-match branch inspects the configuration's own error list. A
                // configuration with critical errors adds two entries, one with its file name and
                // one saying it contains errors, and the load stops.
                if (lBeus.Count == 1 && (lBeus[0].ErrorList.ContainErrors(ErrorDescription.ErrorType.Critical) == true))
                {
                    string error = string.Format("{0:S}. {1:s}", LoadImageFormStrings.ConfigurationFile, _beus.FileName);
                    ErrorDescription ed = new ErrorDescription(ErrorDescription.ErrorType.Critical, error);
                    _imageErrors.Add(ed);
                    error = string.Format("{0:S}." + LoadImageFormStrings.ConfiguratioFileContainsErrors, LoadImageFormStrings.ConfigurationFile);
                    ed = new ErrorDescription(ErrorDescription.ErrorType.Critical, error);
                    _imageErrors.Add(ed);
                    return null;
                }
            }
            pb.Beus = _beus;
            return pb;
        }

        //Вычитывает блочки образа
        private List<string> GetImageBlocks()
        {
            // Reads all blocks from the stream and drops the first entry, then flushes and closes
            // the stream, so nothing can read _stream afterwards.
            List<string> bloksList = ImageTools.ReadBloks(_stream);
            bloksList.RemoveAt(0);
            _stream.Flush();
            _stream.Close();
            return bloksList;
        }

        //В указанной папке ищет конфигурационные файлы
        private List<Beus> FindConfigFiles(ImageHead ih)
        {
            // Collects *.xml files from the top level of each listed folder that exists, skipping
            // missing folders, and reads only the header of each. ParserXML runs only when that
            // header's ISA equals the image header's ISA. A file reached through two listed
            // folders is parsed and returned twice, which leads to the selection dialog.
            List<string> xmlFiles = new List<string>();
            List<Beus> lBeus = new List<Beus>();
            foreach (string folder in _config.FoldersXML)
            {
                if (Directory.Exists(folder))
                {
                    string[] files = Directory.GetFiles(folder, "*.xml");
                    xmlFiles.AddRange(files);
                }
            }
            foreach (string pathFile in xmlFiles)
            {
                Beus b = new Beus(pathFile);
                b.ReadConfigHeader();
                if (ih.ISA == b.IDD.ISA)
                {
                    b.ParserXML();
                    lBeus.Add(b);
                }
            }
            return lBeus;
        }
        #endregion
        #endregion
        /// <summary>
        /// The timer handler sets this to 1 after inserting the settings-changes tab. Nothing
        /// resets it, so that insertion happens once per loader instance.
        /// </summary>
        int flg = 0;
    }
}
