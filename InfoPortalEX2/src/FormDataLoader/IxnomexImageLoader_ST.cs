/*
 * Opens a controller archive image, matches it to an XML configuration and fills the tab control
 * with journal, settings, parameters, fast-trend, launch, counter, start/stop, diagram and chart
 * pages. The caller must call Init and then LoadImageFile on the UI thread. LoadImageFile reads
 * the header, picks a configuration by ISA, reads the block list, may ask the user for a journal
 * slice, and adds the journal tab directly. One background thread then fills the shared data views
 * and adds the other tabs through Control.Invoke. A 2000 ms timer polls the shared
 * LoadImageState_ST; once the thread marks everything done, the timer adds the settings-changes
 * sub-tab, links launches to the journal and raises LoadCompleted.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using System.Diagnostics;

using brasavel;
using InfoPortalEX2.Properties;
using InfoPortalEX2.LocalizationStringsResources;

using Settings;
using Parser;
using image;

using log4net;
using log4net.Config;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Grouping;
using Syncfusion.GridHelperClasses;
using System.Data;
using System.Timers;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using brasavel.CustomGUIComponent;
using System.Linq;
using brasavel.IxnomexEHFParserWrapper;
using brasavel.ParametersGridControl;
using System.Globalization;

namespace InfoPortalEX2.FormDataLoader
{
    /// <summary>
    /// One instance handles one file load. Its fields are written by the UI thread, the background
    /// loader thread and the timer thread, so the order of stages in the worker lambda is what
    /// keeps reads after writes.
    /// </summary>
    public class IxnomexImageLoader_ST
    {
        /// <summary>
        /// Kept so GetProjectBlock can copy it into ProjectBlock.FileName.
        /// </summary>
        private string _fileName;
        private string _fileExtension;
        /// <summary>
        /// Collects ErrorDescription entries from every stage. It is passed by ref to the
        /// StandartImage calls, so a callee can replace the reference. The completion handler
        /// attaches the final list to the project block.
        /// </summary>
        private ErrorList _imageErrors;
        /// <summary>
        /// Set only in GetProjectBlock, either to the single matching configuration or to the one
        /// picked in the SelectConfigs dialog; every parse call reads it.
        /// </summary>
        private Beus _beus; //конфигурация для загружаемого файла
        /// <summary>
        /// Every tab added after the journal tab goes through this control's Invoke, because those
        /// calls run on the worker or timer threads.
        /// </summary>
        private TabControlAdvEx _tabControlAdvEx;
        /// <summary>
        /// Supplies FoldersXML, the directories that FindConfigFiles scans for configuration XML
        /// files.
        /// </summary>
        private Setting _config;
        /// <summary>
        /// Replaced in LoadImageFile by the result of GetProjectBlock. The worker writes
        /// ReadDateKSU into its ImHead, and the object is also stored in the tab control's Tag.
        /// </summary>
        private ProjectBlock _projectBlock; //используется для хранения инфы о текущем файле журнала
        /// <summary>
        /// Opened in Init and read twice in sequence: ImageHead consumes the header, then ReadBloks
        /// continues from that position. GetImageBlocks closes it, so nothing can read from it
        /// afterwards.
        /// </summary>
        private Stream _stream;
        /// <summary>
        /// The archive blocks without the first entry returned by ReadBloks. Every parse stage
        /// shares this list, and the completion handler clears it.
        /// </summary>
        private List<string> _lImageBlocks;

        /// <summary>
        /// A shared instance used for the counters parse. The other stages create their own
        /// StandartImage, so options set on one instance do not reach this one.
        /// </summary>
        StandartImage standartImage = new StandartImage();

        /// <summary>
        /// Polls for completion every 2000 ms. Only the worker starts it, as its final step.
        /// </summary>
        private System.Timers.Timer _tmrLoadCompleted;
        /// <summary>
        /// Copied onto the StandartImage that loads the mixed journal, before LoadMixedDataViewsAV
        /// runs.
        /// </summary>
        private bool _isDebugMode;

        //Переменные для сериализации с другого потока
        private MixedDataViews _mixedDataViews;
        /// <summary>
        /// Assigned by the worker after the mixed load. The settings, parameters and diagrams
        /// builders read it, so those builders must run after this assignment.
        /// </summary>
        private SettingsDataViews _settingsDataViews;

        //Нити загрузки для Журнала, КИП, АСТ(звезда),
        //Графики(а значит и Диаграммы), Уставки
        private Thread _tJournal_SettCh_StSt_Dgrm_Graphs;

        //Параметры
        private Thread _tSettingsParameters;

        //Пуски
        private Thread _tLaunches;

        //Быстрые тренды
        private Thread _tFastTrends;

        //Счетчики
        private Thread _tCounters;

        //После загрузки всех частей ***ARH*** итоговый сигнал о конце работы
        public event EventHandler LoadCompleted;

        /// <summary>
        /// Null until Init. After LoadImageFile returns false because of the header or the
        /// configuration, the Critical entries explaining the failure are here.
        /// </summary>
        public ErrorList ImageErrors
        {
            get
            {
                return _imageErrors;
            }
        }

        public bool IsDebugMode
        {
            get => _isDebugMode;
            set => _isDebugMode = value;
        }

        /// <summary>
        /// Сущность загрузчика, который будет заниматься загрузкой файла журнала и обработкой исключений
        /// </summary>
        public IxnomexImageLoader_ST()
		{
            // Leaves the stream, timer, state object and block list unset; Init must run before
            // LoadImageFile.
            _fileName = String.Empty;
            _fileExtension = String.Empty;
            _imageErrors = null;
            _beus = null;
            _tabControlAdvEx = null;
            _config = null;
            _projectBlock = null;
        }

        /// <summary>
        /// Метод принимает имя файла загружаемого журнала и настройки конфигурации программы, если лога нет то выбрасывает исключение
        /// </summary>
        /// <param name="fileName">Имя файла загружаемого журнала</param>
        /// <param name="setting">Настройки конфигурации программы</param>
        /// <param name="tabControlAdvEx">Визуализируемый контрол</param>
        public void Init(string fileName, Setting setting, ref TabControlAdvEx tabControlAdvEx)
		{
            // The extension is derived from the path, for example ".arh" for "c:\x\a.arh".
            _fileExtension = Path.GetExtension(fileName);
            _fileName = fileName;
            _imageErrors = new ErrorList();
            _config = setting;
            _tabControlAdvEx = tabControlAdvEx;
            _projectBlock = new ProjectBlock();
            // File.OpenRead throws if the file is missing or locked, so Init fails before any
            // state is used. The stream stays open until GetImageBlocks closes it.
            _stream = System.IO.File.OpenRead(fileName);

            // A fresh state object, so completion flags from an earlier load cannot satisfy the
            // timer.
            _loadImageStates = new LoadImageState_ST();

            // System.Timers.Timer raises Elapsed on a thread-pool thread. That is why the handler
            // marshals every UI change through Invoke.
            _tmrLoadCompleted = new System.Timers.Timer();
            _tmrLoadCompleted.Interval = 2000;
            // Subscribed here but not started; the worker starts it after it sets IsAllCompleted.
            _tmrLoadCompleted.Elapsed += _tmrLoadCompleted_Elapsed;
        }

        #region СИГНАЛ О ЗАВЕРШЕНИИ ВСЕХ ПОТОКОВ
        /// <summary>
        /// Each tick returns at once until IsAllCompleted is true. The worker sets that flag right
        /// before starting the timer, so normally the first tick, about 2 s later, does the
        /// finishing work.
        /// </summary>
        private void _tmrLoadCompleted_Elapsed(object source, System.Timers.ElapsedEventArgs e)
        {
            if (_loadImageStates.IsAllCompleted)
            {
                // Stopped before any UI work, so a slow Invoke cannot let a later tick run this
                // block a second time.
                _tmrLoadCompleted.Stop();
                // Each top-level page is identified by its first child control, which the tab
                // builders add as the page's only control.
                foreach (TabPageAdv tp in _tabControlAdvEx.TabPages) 
                {
                    // Runs only for the settings page, only when the change log has rows, and only
                    // while settingsChangesTabAdded is 0. The check runs on the timer thread before the Invoke.
                    if (tp.Controls[0] is SettingsControl && _mixedDataViews.SettingsChangesDataView.Table.Rows.Count > 0 && settingsChangesTabAdded == 0)
                    {
                        // Set before the Invoke so no later pass of the loop can add a second
                        // change-log sub-tab.
                        settingsChangesTabAdded = 1;
                        _tabControlAdvEx.Invoke(new MethodInvoker(() =>
                        {
                            SettingsControl sc_i = tp.Controls[0] as SettingsControl;
                            // The sub-tab's text, name and grid Tag all use the change-log table
                            // name.
                            TabPageAdvEx tpAdvEx = new TabPageAdvEx();
                            tpAdvEx.Text = _mixedDataViews.SettingsChangesDataView.Table.TableName;
                            tpAdvEx.Name = _mixedDataViews.SettingsChangesDataView.Table.TableName; 
                            GridGroupingControl gridGroupingControl = new GridGroupingControl();
                            gridGroupingControl.Dock = DockStyle.Fill;
                            gridGroupingControl.DataSource = _mixedDataViews.SettingsChangesDataView;
                            gridGroupingControl.Tag = _mixedDataViews.SettingsChangesDataView.Table.TableName;
                            tpAdvEx.Controls.Add(gridGroupingControl);
                            // The settings control configures the grid's columns and appearance
                            // itself.
                            sc_i.InitSettingChangingGrid_IxnomexARH(gridGroupingControl);
                            // Inserted at index 0 and selected, so the change log opens first
                            // inside the settings control.
                            sc_i.TabControlAdvEx.TabPages.Insert(0, tpAdvEx);
                            sc_i.TabControlAdvEx.SelectedTab = tpAdvEx;
                        }));
                    }
                    // Done here rather than in CreateInvokeLaunchesTabPage because the journal
                    // view is complete only after the mixed load, which comes before the launches
                    // stage.
                    if (tp.Controls[0] is LaunchesControl) 
                    {
                        _tabControlAdvEx.Invoke(new MethodInvoker(() =>
                        {
                            ((tp.Controls[0] as LaunchesControl)).AssociateDateTimeWithJournal_IXNOMEX(_mixedDataViews.JournalDataView);
                        }));
                    }
                }

                // Attaches every error gathered during the load to the project block that the
                // caller reads from Tag.
                _projectBlock.LError = _imageErrors;
                _tabControlAdvEx.Tag = _projectBlock;

                // Handlers run on the UI thread. Any exception they throw is swallowed inside the
                // delegate, so the steps that follow still run.
                if (LoadCompleted != null)
                {
                    _tabControlAdvEx.Invoke(new MethodInvoker(() =>
                    {
                        try
                        {
                            // The sender is the tab control, whose Tag holds the project block.
                            LoadCompleted(_tabControlAdvEx, new EventArgs());
                        }
                        catch (Exception)
                        { }
                    }));
                }

                // Reset so that a stray tick finds nothing to do.
                _loadImageStates.IsAllCompleted = false;
                // Safe to clear here because the worker touches the list for the last time before
                // setting IsAllCompleted.
                _lImageBlocks.Clear();
            }
        }
        #endregion

        ////////////////////////////////LOAD_IMAGE_FILE///////////////////////////////////////////////////////////

        /// <summary>
        /// Загрузка файла образа
        /// </summary>
        public bool LoadImageFile()
        {
            //Загрузка заголовка файла образа АРХИВА
            DateTime dtLoadImageFileTimeStart = DateTime.Now;
            // A null header means an ImageExeption was recorded as Critical in _imageErrors; the
            // caller then gets false.
            ImageHead imageHead = GetImageHead();
            if (imageHead == null) { _stream.Close(); return false; }

            Process myProcess = Process.GetCurrentProcess();
            // WorkingSet64 divided by 1000 gives a rough kilobyte figure; for example, 52,000,000
            // bytes logs as 52000.
            long kbWorkingSet = myProcess.WorkingSet64 / 1000L;
            LoggerIP.Log.Info("ARH GetImageHead() TIME: " + (DateTime.Now - dtLoadImageFileTimeStart).ToString()
                + " MEM: " + kbWorkingSet.ToString());

            //Создание объекта, хранящего инфу ПРОЕКТА(БЛОКА), в котором ведется журнал
            dtLoadImageFileTimeStart = DateTime.Now;
            // Null when no configuration matches, when the user closes the selection dialog
            // without a choice, or when the only match has critical errors. Each case adds a
            // Critical error first.
            _projectBlock = GetProjectBlock(imageHead);
            if (_projectBlock == null) { _stream.Close(); return false; }
            // Set early because CreateInvokeLaunchesTabPage reads the project block back from Tag.
            _tabControlAdvEx.Tag = _projectBlock;
            kbWorkingSet = myProcess.WorkingSet64 / 1000L;
            LoggerIP.Log.Info("ARH GetProjectBlock() TIME: " + (DateTime.Now - dtLoadImageFileTimeStart).ToString()
                + " MEM: " + kbWorkingSet.ToString());

            //Загрузка ползунков (список блоков)
            dtLoadImageFileTimeStart = DateTime.Now;
            // GetImageBlocks also closes the file stream. An empty list returns false without
            // adding an error entry.
            _lImageBlocks = GetImageBlocks();
            if (_lImageBlocks.Count == 0) return false;
            kbWorkingSet = myProcess.WorkingSet64 / 1000L;
            LoggerIP.Log.Info("ARH GetImageBlocks() TIME: " + (DateTime.Now - dtLoadImageFileTimeStart).ToString()
                    + " MEM: " + kbWorkingSet.ToString());

            //Создание выбора блоков в случае если имеется журнал больший чем - кол-во строк по умолчанию
            dtLoadImageFileTimeStart = DateTime.Now;
            // The Ixnomex configuration decides how the journal splits into parts of at most
            // MaxOpenJournalRows rows. When this returns null, no dialog is shown and the whole
            // journal is loaded with a null selection.
            List<ARH_JournalBlockInfo> jBlInf = new StandartImage().GetJournalBlockPartsByMaxRowsCount(_beus, _lImageBlocks, Properties.Settings.Default.MaxOpenJournalRows, ref _imageErrors);
            ARH_JournalBlockInfo selectedJournalBlockInfo = null;
            kbWorkingSet = myProcess.WorkingSet64 / 1000L;
            LoggerIP.Log.Info("ARH GetJournalBlockPartsByMaxRowsCount() TIME: " + (DateTime.Now - dtLoadImageFileTimeStart).ToString()
                    + " MEM: " + kbWorkingSet.ToString());

            if (jBlInf != null)
            {
                SelectJournalBlockForm sjbf = new SelectJournalBlockForm();
                sjbf.Text = "Выберите блок данных журнала для открытия, кратно " + Properties.Settings.Default.MaxOpenJournalRows.ToString() + " строк:";
                sjbf.LoadForm(jBlInf);
                // A modal dialog, so LoadImageFile must run on the UI thread.
                sjbf.ShowDialog();
                // Results other than OK or Cancel keep a null selection and the load continues.
                if (sjbf.DialogResult == DialogResult.OK)
                {
                    selectedJournalBlockInfo = sjbf.SelectedJournalBlockInfo;
                }
                else if (sjbf.DialogResult == DialogResult.Cancel)
                {
                    sjbf.Dispose();
                    // Cancel drops the block list and aborts before any tab or thread is created.
                    _lImageBlocks.Clear();
                    _lImageBlocks = null;
                    GC.Collect();
                    return false;
                }
                sjbf.Dispose();
            }

            //Запуск нити создания таблиц (основной таблицы и допонительных(графики))
            StartThread_Load_Journal_SettCh_StSt_Dgrm_Graphs_TabPages(selectedJournalBlockInfo);

            // True only means the worker was started. The caller learns the load has finished from
            // LoadCompleted.
            return true;
        }

        //Создание нити создания таблиц и вкладок
        private void StartThread_Load_Journal_SettCh_StSt_Dgrm_Graphs_TabPages(ARH_JournalBlockInfo selectedJournalBlockInfo)
        {
            // The lambda captures this local and reassigns it for each stage's timing.
            DateTime dtLog = DateTime.Now;
            // Builds the empty view schemas synchronously, so the journal grid can bind before any
            // rows exist. The worker later fills this same object in place.
            _mixedDataViews = new StandartImage().CreateMixedDataViewsShemeAV(_beus, _lImageBlocks, ref _imageErrors);
            JournalControl journalControl1;
            journalControl1 = new JournalControl();
            journalControl1.Dock = DockStyle.Fill;
            // The grid binds to the live journal view, so rows added later by LoadMixedDataViewsAV
            // reach the same data source.
            journalControl1.GroupingGrid.DataSource = _mixedDataViews.JournalDataView;
            // Colors, visible columns and filter buttons are restored under the configuration file
            // name, so each configuration keeps its own layout.
            journalControl1.DeserializeColorsSetting(Path.GetFileName(_beus.FileName));
            // The Ixnomex-specific handlers style cells and merge covered ranges on every redraw.
            journalControl1.GroupingGrid.QueryCellStyleInfo += journalControl1.GridGroupingForMixed_QueryCellStyleInfo_IxnomexARH;
            journalControl1.GroupingGrid.QueryCoveredRange += journalControl1.GridGroupingForMixed_QueryCoveredRange_IxnomexARH;
            journalControl1.GroupingGrid.Tag = LoadImageFormStrings.TabPageName_Journal;
            journalControl1.InitGroupingGridForMixedJournal_IxnomexARH();
            journalControl1.DeserializeJournalVisibleColumns(Path.GetFileName(_beus.FileName));
            journalControl1.filterButtonsToolStrip.DeserializeFilterButtons(Path.GetFileName(_beus.FileName));
            TabPageAdv tpJournal = new TabPageAdv(LoadImageFormStrings.TabPageName_Journal);
            tpJournal.Name = LoadImageFormStrings.TabPageName_Journal;
            tpJournal.ImageIndex = 9;

            // Added without Invoke, so this method must run on the UI thread. LoadImageFile
            // guarantees that.
            _tabControlAdvEx.TabPages.Add(tpJournal);
            _tabControlAdvEx.SelectedTab = tpJournal;
            tpJournal.Controls.Add(journalControl1);
            LoggerIP.Log.Info("ARH LoadJournal_TabPage TIME: " + (DateTime.Now - dtLog).ToString());

            // A single worker runs all remaining stages in a fixed order: mixed journal, settings,
            // settings and parameter tabs, fast trends, launches, counters, starts/stops, diagrams
            // and charts. The later stages read views that earlier stages fill, so reordering them
            // breaks those reads.
            _tJournal_SettCh_StSt_Dgrm_Graphs = new Thread(() =>
            {
                // A new thread does not inherit the UI thread's culture. Setting it from the
                // Language setting keeps localized strings and number and date formats the same as
                // in the UI.
                _tJournal_SettCh_StSt_Dgrm_Graphs.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Language);
                _tJournal_SettCh_StSt_Dgrm_Graphs.CurrentCulture = new CultureInfo(Properties.Settings.Default.Language);

                //Обработка и заполнение MixedView
                //
                dtLog = DateTime.Now;
                StandartImage standartImage = new StandartImage();
                // MaxOpenJournalRows caps the mixed journal at the same size used to split it into
                // parts.
                standartImage.MaxCountMixedJournalRow = Properties.Settings.Default.MaxOpenJournalRows;
                standartImage.IsShowDateTimeErrorsJournalRows = Properties.Settings.Default.ShowDateTimeErrorsJournalRows;
                standartImage.IsDebugMode = _isDebugMode;
                standartImage.IsSynetiaSettings = Properties.Settings.Default.IsSynetiaSettings;

                // Fills the views already bound to the journal grid. A null
                // selectedJournalBlockInfo means the whole journal is loaded.
                standartImage.LoadMixedDataViewsAV(_beus, _mixedDataViews, _lImageBlocks, ref _imageErrors, selectedJournalBlockInfo);

                // An empty journal has no time data, so its tab is removed on the UI thread.
                if (_mixedDataViews.JournalDataView.Table.Rows.Count == 0)
                {
                    //TabPage удаляется по причине того что отсутвтвуюь данные о времени в Журнале этой архивной сигмы
                    _tabControlAdvEx.Invoke(new MethodInvoker(() =>
                    {
                        _tabControlAdvEx.TabPages.Remove(tpJournal);
                    }));
                }
                else
                {
                    // Column 1 of the last journal row, cast to DateTime, becomes ReadDateKSU. For
                    // example, a last row stamped 12:40 gives a read date of 12:40.
                    _projectBlock.ImHead.ReadDateKSU = (DateTime)_mixedDataViews.JournalDataView.Table.Rows[_mixedDataViews.JournalDataView.Table.Rows.Count - 1][1];
                }
                _loadImageStates.IsMixedCompleted = true;
                LoggerIP.Log.Info("ARH LoadMixedDataViewsAV TIME: " + (DateTime.Now - dtLog).ToString());

                //Обработка и заполнение SettingsDataViews
                //
                dtLog = DateTime.Now;
                // Errors are passed without ref here, so this call cannot replace the list.
                _settingsDataViews = standartImage.LoadSettingsDataViewsAV(_beus, _lImageBlocks, _imageErrors);
                LoggerIP.Log.Info("ARH LoadSettingsDataViewsAV TIME: " + (DateTime.Now - dtLog).ToString());
                _loadImageStates.IsSettingsCompleted = true;

                //Не выводим вкладку с параметрами если таковых нет
                //
                if (_settingsDataViews.SettingsDataViewList != null && _settingsDataViews.SettingsDataViewList.Count != 0)
                {
                    // Settings come before parameters in the tab order, and both appear only when
                    // at least one settings view exists.
                    CreateInvokeSettingsTabPage();

                    CreateInvokeParametersTabPage();
                }


                //Создание вкладки с быстрыми трендами
                dtLog = DateTime.Now;
                List<DataForFastTrends> fastTrendList = standartImage.CreateFastTrandsWindow(_beus, _lImageBlocks, ref _imageErrors);
                LoggerIP.Log.Info("ARH LoadFastTrends_TabPage TIME: " + (DateTime.Now - dtLog).ToString());
                // No tab is added when the parser returns null or an empty list, so
                // CreateInvokeFastTrendsTabPage can always select element 0.
                if (fastTrendList != null && fastTrendList.Count != 0) CreateInvokeFastTrendsTabPage(fastTrendList);


                //Создание вкладки с пусками
                dtLog = DateTime.Now;
                List<DataForLaunches> launchesList = new StandartImage().CreateLaunchesAV(_beus, _lImageBlocks, ref _imageErrors);
                LoggerIP.Log.Info("ARH CreateLaunchesAV TIME: " + (DateTime.Now - dtLog).ToString());
                _loadImageStates.IsLauchesCompleted = true;
                // The launches tab is added here, but its link to the journal happens later, in
                // the completion handler.
                if (launchesList != null && launchesList.Count != 0) CreateInvokeLaunchesTabPage(launchesList);

                // Uses the shared field instance rather than the local standartImage.
                DataSet ds1 = this.standartImage.ParseImageFile(StandartImage.BlockTypes.Counters, ref _imageErrors, _beus, _lImageBlocks);

                // Counters need at least one table, and rows in the first one. Otherwise no
                // counters tab is added.
                if (ds1 != null && ds1.Tables.Count != 0 && ds1.Tables[0].Rows.Count != 0)
                {
                    // One view each for the daily cumulative readings, the final totals and the
                    // day-to-day differences.
                    DataView dvDayCounter = new DataView(CreateDataTableForDayCounter_IxnomexARH(ds1));
                    DataView dvSumCounter = new DataView(CreateDataTableForSumCounter_IxnomexARH(ds1));
                    DataView dvDiffCounter = new DataView(CreateDataTableForDiffCounter_IxnomexARH(ds1));

                    CreateInvokeCountersTabPage(dvDayCounter, dvSumCounter, dvDiffCounter);
                }

                dtLog = DateTime.Now;
                // Reads StartsStopsDataView, which the mixed load has filled, and adds no tab when
                // it is empty.
                CreateInvokeStartStopsTabPage();
                LoggerIP.Log.Info("ARH LoadStartStops_TabPage TIME: " + (DateTime.Now - dtLog).ToString());

                dtLog = DateTime.Now;
                // Reads both the settings views and the journal, so it must follow both loads.
                CreateInvokeDiagramsTabPage();
                LoggerIP.Log.Info("ARH LoadDiagrams_TabPage TIME: " + (DateTime.Now - dtLog).ToString());

                dtLog = DateTime.Now;
                // Passes the journal grid created on the UI thread, so the chart control can work
                // with the journal grid.
                CreateInvokeCraphsTabPage(journalControl1.GroupingGrid);
                LoggerIP.Log.Info("ARH LoadCraphs_TabPage TIME: " + (DateTime.Now - dtLog).ToString());

                // The last state change. The completion handler relies on every earlier stage
                // having finished once this is true.
                _loadImageStates.IsAllCompleted = true;

                // The first tick fires about 2000 ms later and finishes the load.
                _tmrLoadCompleted.Start();
            }
            );
            _tJournal_SettCh_StSt_Dgrm_Graphs.Name = "tJournal_SettCh_StSt_Dgrm_Graphs";
            // A background thread does not keep the process alive when the main form closes during
            // a load.
            _tJournal_SettCh_StSt_Dgrm_Graphs.IsBackground = true;
            _tJournal_SettCh_StSt_Dgrm_Graphs.Start();
        }

        //Создание нити создания Настроек и Параметров
        private void StartThread_LoadSettings_Parameters_TabPage()
        {
            // Runs the settings, parameters and fast-trend stages on their own thread. This path
            // also sets IsFastTrendsCompleted.
            _tSettingsParameters = new Thread(() =>
            {
                _tSettingsParameters.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Language);
                _tSettingsParameters.CurrentCulture = new CultureInfo(Properties.Settings.Default.Language);

                //Обработка и заполнение SettingsDataViews
                //
                DateTime dtLog = DateTime.Now;
                // Assigns _settingsDataViews before either tab builder reads it inside its Invoke.
                _settingsDataViews = new StandartImage().LoadSettingsDataViewsAV(_beus, _lImageBlocks, _imageErrors);
                LoggerIP.Log.Info("ARH LoadSettingsDataViewsAV TIME: " + (DateTime.Now - dtLog).ToString());
                _loadImageStates.IsSettingsCompleted = true;

                //Не выводим вкладку с параметрами если таковых нет
                if (_settingsDataViews.SettingsDataViewList != null && _settingsDataViews.SettingsDataViewList.Count != 0)
                {
                    CreateInvokeSettingsTabPage();

                    CreateInvokeParametersTabPage();
                }

                //Создание вкладки с быстрыми трендами
                dtLog = DateTime.Now;
                List<DataForFastTrends> fastTrendList = new StandartImage().CreateFastTrandsWindow(_beus, _lImageBlocks, ref _imageErrors);
                LoggerIP.Log.Info("ARH LoadFastTrends_TabPage TIME: " + (DateTime.Now - dtLog).ToString());
                _loadImageStates.IsFastTrendsCompleted = true;
                if (fastTrendList != null && fastTrendList.Count != 0) CreateInvokeFastTrendsTabPage(fastTrendList);
            }
            );
            _tSettingsParameters.Name = "_tSettingsParameters";
            _tSettingsParameters.IsBackground = true;
            _tSettingsParameters.Start();
        }
        
        //Создание вкладки с Настройками - xlsx7
        private void CreateInvokeSettingsTabPage()
        {
            // Control.Invoke blocks the worker until the UI thread has run the delegate, so tabs
            // appear in the order the stages run.
            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
                {
                    DateTime dt = DateTime.Now;
                    SettingsControl sc = new SettingsControl();
                    // The control gets the project block as well as the views; the completion
                    // handler later finds this control by type.
                    sc.InitSettingsControl_IxnomexARH(_projectBlock, _settingsDataViews.SettingsDataViewList);
                    sc.Dock = DockStyle.Fill;
                    TabPageAdv tpa = new TabPageAdv(LoadImageFormStrings.TabPageName_Settings);
                    tpa.ImageIndex = 6;
                    tpa.Controls.Add(sc);
                    _tabControlAdvEx.TabPages.Add(tpa);
                    LoggerIP.Log.Info("ARH CreateInvokeSettingsTabPage TIME: " + (DateTime.Now - dt).ToString());
                }));
        }

        //Создание вкладки с Параметры - xlsx8
        private void CreateInvokeParametersTabPage()
        {
            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                DateTime dt = DateTime.Now;
                // IXNOMEX_ARH mode makes the parameters control work from the parameters view and
                // the project block.
                ParametersControl pc = new ParametersControl(ControlMode.IXNOMEX_ARH, _settingsDataViews.ParametersDataView, _projectBlock);
                TabPageAdv tpa = new TabPageAdv(LoadImageFormStrings.TabPageName_Parameters);
                pc.Dock = DockStyle.Fill;
                tpa.ImageIndex = 6;
                tpa.Controls.Add(pc);
                _tabControlAdvEx.TabPages.Add(tpa);
                LoggerIP.Log.Info("ARH CreateInvokeParametersTabPage TIME: " + (DateTime.Now - dt).ToString());
            }));
        }

        ///////////////////////////////////////////////////////////////////////////////////////

        //Создание нити загрузки Пусков(смежные Тренды и Формы)
         private void StartThread_LoadLaunches_TabPage()
         {
         	// Runs only the launches stage on its own thread and sets IsLauchesCompleted once
         	// parsing ends.
         	_tLaunches = new Thread(() =>
                 {
                 	_tLaunches.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Language);
                 	_tLaunches.CurrentCulture = new CultureInfo(Properties.Settings.Default.Language);
                 
                 	//Создание вкладки с пусками
                 	DateTime dt = DateTime.Now;
                 	List<DataForLaunches> launchesList = new StandartImage().CreateLaunchesAV(_beus, _lImageBlocks, ref _imageErrors);
                 	LoggerIP.Log.Info("ARH CreateLaunchesAV TIME: " + (DateTime.Now - dt).ToString());
                 	_loadImageStates.IsLauchesCompleted = true;
                 	if (launchesList != null && launchesList.Count != 0) CreateInvokeLaunchesTabPage(launchesList);
                 }
             	);
         	_tLaunches.Name = "_tLaunches";
         	_tLaunches.IsBackground = true;
         	_tLaunches.Start();
         }
        
        //Создание вкладки с пусками - xlsx9
        private void CreateInvokeLaunchesTabPage(List<DataForLaunches> launchesList)
        {
            // Builds the launches page inside the Invoke, so the two launch charts are created on
            // the UI thread.
            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
                {
                    DateTime dt = DateTime.Now;
                    //Контрол для отображения пусков (2 графика)
                    //
                    TabPageAdv tpLaunches = new TabPageAdv(LoadImageFormStrings.TabPageName_StartingCharacteristics);
                    tpLaunches.Name = LoadImageFormStrings.TabPageName_StartingCharacteristics;
                    LaunchesControl launchesControl = new LaunchesControl();
                    // The project block is read back from Tag, which LoadImageFile set before the
                    // worker started.
                    launchesControl.ProjectBlock = (ProjectBlock)_tabControlAdvEx.Tag;
                    launchesControl.Dock = DockStyle.Fill;
                    launchesControl.AddLaunches(launchesList);
                    tpLaunches.Controls.Add(launchesControl);
                    tpLaunches.ImageIndex = 6;
                    _tabControlAdvEx.TabPages.Add(tpLaunches);
                    LoggerIP.Log.Info("ARH CreateInvokeLaunchesTabPage TIME: " + (DateTime.Now - dt).ToString());
                }));
        }

        ///////////////////////////////////////////////////////////////////////////////////////

        //Загрузка вкладки с Уставками - Содержимое Вкладки Настройки в себе включает информацию об Уставках внутри метода
        private void LoadSettingsChanges_TabPage()
        {
        }

        //Создание Звезды - по сути прототип
        private void CreateInvokeStartStopsTabPage()
        {
            // Checked on the worker thread before the Invoke, so no tab appears when there are no
            // start/stop rows.
            if (_mixedDataViews.StartsStopsDataView.Table.Rows.Count == 0) return;
            
            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                TabPageAdvEx tpStartsStops = new TabPageAdvEx();
                GridGroupingControl startsStopsGroupingGrid = new GridGroupingControl();
                startsStopsGroupingGrid.DataSource = _mixedDataViews.StartsStopsDataView;
                startsStopsGroupingGrid.Tag = _mixedDataViews.StartsStopsDataView.Table.TableName;
                // Passed by ref, so the initializer can replace the grid instance before the page
                // uses it.
                GroupingGridInitializer.InitGroupingGridForStartsStops(ref startsStopsGroupingGrid);
                TabPageAdv tpa = new TabPageAdv(LoadImageFormStrings.TabPageName_StartsStops);
                tpa.Name = LoadImageFormStrings.TabPageName_StartsStops;
                tpa.ImageIndex = 6;
                startsStopsGroupingGrid.Dock = DockStyle.Fill;
                tpa.Controls.Add(startsStopsGroupingGrid);
                _tabControlAdvEx.TabPages.Add(tpa);
            }));
        }

        //Создание вкладки с быстрыми трендами - xlsx10 (активный xlsx)
        private void CreateInvokeFastTrendsTabPage(List<DataForFastTrends> fastTrendList)
        {
            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                DateTime dt = DateTime.Now;
                ZGraphFT ftt = new ZGraphFT();
                ftt.CurrentProjectBlock = _projectBlock;
                ftt.Dock = DockStyle.Fill;

                // Every archive is loaded into the control and the first one is shown. The caller
                // guarantees the list is not empty.
                for (int i = 0; i < fastTrendList.Count; i++) ftt.AddFastArchive(fastTrendList[i]);
                ftt.Selected(fastTrendList[0]);
                TabPageAdv tpFastTrends = new TabPageAdv(LoadImageFormStrings.TabPageName_FastTrends);
                tpFastTrends.ImageIndex = 6;
                tpFastTrends.Controls.Add(ftt);
                _tabControlAdvEx.TabPages.Add(tpFastTrends);
                LoggerIP.Log.Info("ARH CreateInvokeFastTrendsTabPage TIME: " + (DateTime.Now - dt).ToString());
            }));
        }

        //Создание вкладки с диаграммами
        private void CreateInvokeDiagramsTabPage()
        {
            // The diagram control is filled with charts off the UI thread; only adding it to a tab
            // goes through Invoke.
            DiagramsControl diagramsControl = new DiagramsControl();

            // Hours and minutes for work time (hw, mw) and stop time (hs, ms). They stay "0" when
            // no matching counter row is found.
            string hw = "0";
            string mw = "0";
            string hs = "0";
            string ms = "0";

            image.TabPageEx tpx = new image.TabPageEx(0);
            GridGroupingControl jg = tpx.GroupingGrid;

            // The start/stop chart is built only when at least one settings view exists.
            if (_settingsDataViews.SettingsDataViewList != null && _settingsDataViews.SettingsDataViewList.Count > 0)
            {
                // Clone copies only the schema, so tblTimes starts empty with the first settings
                // table's columns.
                DataTable tblTimes = _settingsDataViews.SettingsDataViewList[0].Table.Clone();

                for (int k = 0; k < _settingsDataViews.SettingsDataViewList.Count; k++)
                {
                    DataTable tbl = _settingsDataViews.SettingsDataViewList[k].Table;
                    // Any settings table whose name contains the Meters text, as given or in lower
                    // case, is treated as a meter table.
                    if (tbl.TableName.Contains(LoadImageFormStrings.Meters) || tbl.TableName.Contains(LoadImageFormStrings.Meters.ToLower()))
                    {
                        for (int i = 0; i < tbl.Rows.Count; i++)
                        {
                            DataRow row = tblTimes.NewRow();
                            // Assigning ItemArray needs the meter tables to match the first
                            // table's columns. A longer array throws ArgumentException.
                            row.ItemArray = tbl.Rows[i].ItemArray;
                            tblTimes.Rows.Add(row);
                        }
                    }
                }

                // Column 1 holds the name, column 2 the value and column 3 the unit. Rows are
                // scanned in order, and a later match overwrites an earlier one.
                for (int i = 0; i < tblTimes.Rows.Count; i++)
                {
                    DataRow dr = tblTimes.Rows[i];

                    // Matches when the name contains the total-work text and the unit contains the
                    // short hour marker.
                    if (dr[1].ToString().Contains(LoadImageFormStrings.TotalWorkTimeCounters)
                        && dr[3].ToString().Contains(LoadImageFormStrings.HourShort))
                    {
                        if (dr[2].ToString().Contains(LoadImageFormStrings.HourShort))
                        {
                            // For a value "12" + HourShort + "30" + MinuteShort, the split gives
                            // hw "12". The second piece with the minute marker removed gives mw
                            // "30".
                            hw = dr[2].ToString().Split(new string[] { LoadImageFormStrings.HourShort }, StringSplitOptions.None)[0];
                            mw = dr[2].ToString().Split(new string[] { LoadImageFormStrings.HourShort }, StringSplitOptions.None)[1].Replace(LoadImageFormStrings.MinuteShort, "");
                        }
                        else
                        {
                            // Without an hour marker in the value, the whole value counts as hours
                            // and minutes default to "00".
                            hw = dr[2].ToString();
                            mw = "00";
                        }
                    }

                    // The same parsing as for work time, applied to total stop time.
                    if (dr[1].ToString().Contains(LoadImageFormStrings.TotalStopTimeCounters)
                        && dr[3].ToString().Contains(LoadImageFormStrings.HourShort))
                    {
                        if (dr[2].ToString().Contains(LoadImageFormStrings.HourShort))
                        {
                            hs = dr[2].ToString().Split(new string[] { LoadImageFormStrings.HourShort }, StringSplitOptions.None)[0];
                            ms = dr[2].ToString().Split(new string[] { LoadImageFormStrings.HourShort }, StringSplitOptions.None)[1].Replace(LoadImageFormStrings.MinuteShort, "");
                        }
                        else
                        {
                            hs = dr[2].ToString();
                            ms = "00";
                        }
                    }

                    // The exact-name checks handle values in which hours and minutes arrive as
                    // separate rows with units other than hours.
                    if (dr[1].ToString() == LoadImageFormStrings.TotalWorkTimeCounters
                        && !dr[3].ToString().Contains(LoadImageFormStrings.HourShort)
                        && dr[2].ToString().Contains(LoadImageFormStrings.HourFull))
                    {
                        hw = dr[2].ToString();
                    }

                    if (dr[1].ToString() == LoadImageFormStrings.TotalWorkTimeCounters
                        && !dr[3].ToString().Contains(LoadImageFormStrings.HourShort)
                        && dr[2].ToString().Contains(LoadImageFormStrings.MinuteShort))
                    {
                        mw = dr[2].ToString();
                    }

                    if (dr[1].ToString() == LoadImageFormStrings.TotalStopTimeCounters
                        && !dr[3].ToString().Contains(LoadImageFormStrings.HourShort)
                        && dr[2].ToString().Contains(LoadImageFormStrings.HourFull))
                    {
                        hs = dr[2].ToString();
                    }

                    if (dr[1].ToString() == LoadImageFormStrings.TotalStopTimeCounters
                        && !dr[3].ToString().Contains(LoadImageFormStrings.HourShort)
                        && dr[2].ToString().Contains(LoadImageFormStrings.MinuteShort))
                    {
                        ms = dr[2].ToString();
                    }

                    // An exact-name row with an hour unit and no minute marker sets hours to the
                    // whole value and leaves minutes as they are.
                    if (dr[1].ToString() == LoadImageFormStrings.TotalWorkTimeCounters
                        && dr[3].ToString().Contains(LoadImageFormStrings.HourShort)
                        && !dr[2].ToString().Contains(LoadImageFormStrings.MinuteShort))
                    {
                        hw = dr[2].ToString();
                    }

                    if (dr[1].ToString() == LoadImageFormStrings.TotalStopTimeCounters
                        && dr[3].ToString().Contains(LoadImageFormStrings.HourShort)
                        && !dr[2].ToString().Contains(LoadImageFormStrings.MinuteShort))
                    {
                        hs = dr[2].ToString();
                    }
                }
                // The start/stop chart takes the four hour and minute strings collected above; the
                // second argument is passed as null.
                diagramsControl.CreateStartStopChart(_projectBlock, null, hw, mw, hs, ms);
            }

            // Returning here skips adding the tab, so the start/stop chart built above is never
            // shown.
            if (_mixedDataViews.JournalDataView == null)
            {
                return; //выход если не открывать вкладку
            }

            DataTable jgTable = _mixedDataViews.JournalDataView.Table;

            // The values of the fourth configuration enum become the keys of the shutdown-cause
            // diagram.
            Parser.EnumItem enumItem = _projectBlock.Beus.Enums[3];

            // Keys look like Stop + ":" + name and each value is a one-element list holding a
            // count. The duplicate check keeps names that match after trimming from adding the key
            // twice.
            Dictionary<string, List<double>> DictionaryStopRange = new Dictionary<string, List<double>>();

            for (int i = 0; i < enumItem.Values.Count; i++)
            {
                Parser.ValueEnum ve = enumItem.Values[i];
                if (!DictionaryStopRange.ContainsKey(LoadImageFormStrings.Stop + ":" + ve.Name.Trim()))
                {
                    List<double> l = new List<double>();
                    l.Add(0);
                    DictionaryStopRange.Add(LoadImageFormStrings.Stop + ":" + ve.Name.Trim(), l);
                }
            }

            // Counts the journal rows whose column 2 contains the stop text. Rows that yield an
            // empty or unknown key are ignored.
            for (int i = 0; i < jgTable.Rows.Count; i++)
            {
                DataRow dr = jgTable.Rows[i];
                string key = "";
                if (dr[2].ToString().Contains(LoadImageFormStrings.Stop))
                {
                    // Text with an underscore is cut at the first dot; for example, "Stop:X_1.2"
                    // gives the key "Stop:X_1". Text without an underscore is used whole after
                    // trimming.
                    if (dr[2].ToString().Contains("_"))
                    {
                        key = dr[2].ToString().Trim();
                        int quasiindex = 0;
                        if (key.Contains('.'))
                        {
                            while (key[quasiindex] != '.') quasiindex++;
                            // Remove(index) drops the dot and everything after it.
                            key = key.Remove(quasiindex);
                        }
                    }
                    else
                    {
                        key = dr[2].ToString().Trim();
                    }
                }

                if (DictionaryStopRange.ContainsKey(key))
                {
                    List<double> l = DictionaryStopRange[key];
                    // Increments the count in place, since the list object is the one stored in
                    // the dictionary.
                    l[0] += 1;
                }
            }

            // Causes that never occur keep a count of 0 and still appear in the chart data.
            diagramsControl.CrateCausesShutdownsChart(_projectBlock, null, DictionaryStopRange);

            //
            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                TabPageAdv tpDiagrams = new TabPageAdv(LoadImageFormStrings.TabPageName_Diagrams);
                tpDiagrams.Name = LoadImageFormStrings.TabPageName_Diagrams;
                tpDiagrams.ImageIndex = 2;
                diagramsControl.Dock = DockStyle.Fill;
                tpDiagrams.Controls.Add(diagramsControl);
                _tabControlAdvEx.TabPages.Add(tpDiagrams);
            }));
        }

        //Создание вкладки с графиками - активный xlsx2
        private void CreateInvokeCraphsTabPage(GridGroupingControl journalGroupingGrid)
        {
            if (_mixedDataViews.JournalDataView.Table.Rows.Count == 0) return;

            // Only the page creation runs inside the Invoke; the empty-journal check before it
            // runs on the worker.
            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
                {
                    ZGraph zGraph = new ZGraph(_projectBlock, null);
                    // MissingPointInterval comes from the application settings and controls how
                    // the chart treats gaps between points.
                    zGraph.MissingPointInterval = Properties.Settings.Default.MissingPointInterval;
                    // The curves are built from the mixed journal table after it has been fully
                    // loaded.
                    zGraph.CreateGraphMixedMesures(_mixedDataViews.JournalDataView.Table);
                    // Links the chart to the journal grid created on the UI thread.
                    zGraph.GroupingGrid = journalGroupingGrid;

                    zGraph.Dock = DockStyle.Fill;

                    TabPageAdv tpGraphs = new TabPageAdv(LoadImageFormStrings.TabPageName_Charts);
                    tpGraphs.ImageIndex = 8;
                    tpGraphs.Controls.Add(zGraph);
                    _tabControlAdvEx.TabPages.Add(tpGraphs);
                }));
        }

        //Создание вкладки с Счётчиками - xlsx3
        private void StartThread_LoadCounters_TabPage()
        {
            // Runs the counters parse and tab creation on a separate thread, using the shared
            // standartImage field.
            _tCounters = new Thread(() =>
            {
                _tCounters.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Language);
                _tCounters.CurrentCulture = new CultureInfo(Properties.Settings.Default.Language);

                DateTime dt = DateTime.Now;
                DataSet ds = standartImage.ParseImageFile(StandartImage.BlockTypes.Counters, ref _imageErrors, _beus, _lImageBlocks);
                LoggerIP.Log.Info("ARH ParseCounters: TIME: " + (DateTime.Now - dt).ToString());
                // Set right after parsing, even when no tab will follow.
                _loadImageStates.IsCountersCompleted = true;

                if (ds != null)
                {
                    // No tables means no counters tab.
                    if (ds.Tables.Count == 0) return;
                    if (ds.Tables[0].Rows.Count != 0)
                    {
                        DataView dvDayCounter = new DataView(CreateDataTableForDayCounter_IxnomexARH(ds));
                        DataView dvSumCounter = new DataView(CreateDataTableForSumCounter_IxnomexARH(ds));
                        DataView dvDiffCounter = new DataView(CreateDataTableForDiffCounter_IxnomexARH(ds));

                        CreateInvokeCountersTabPage(dvDayCounter, dvSumCounter, dvDiffCounter);
                    }
                }
            }
            );
            _tCounters.Name = "_tCounters";
            _tCounters.IsBackground = true;
            _tCounters.Start();
        }
        
        //Доработка подсчётов в счётчиках - закладка xlsx3
        public void CreateInvokeCountersTabPage(DataView dvDayCounter, DataView dvSumCounter, DataView dvDiffCounter)
        {
            // Builds a nested tab control with Daily, Daily-without-accumulation and Total
            // sub-tabs, all inside one Invoke, then adds it as a single top-level counters page.
            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                DateTime dt = DateTime.Now;
                TabControlAdvEx tcaCountersTabPages = new TabControlAdvEx();
                tcaCountersTabPages.Dock = DockStyle.Fill;

                // Sets up the nested tabs with their strip on top.
                tcaCountersTabPages.InitForTopOrientedTab();

                //Вкладка за день с накопительным
                CounterControl counterControlDayCounters = new CounterControl();
                counterControlDayCounters.GroupingGridDayCounters.DataSource = dvDayCounter;
                counterControlDayCounters.GroupingGridDayCounters.Tag = LoadImageFormStrings.ElectricityMeter_Daily;
                counterControlDayCounters.InitGroupingGridForElectricCounters();

                // The bar chart reads the same table that the grid shows.
                counterControlDayCounters.CreateBars(dvDayCounter.Table);

                counterControlDayCounters.Dock = DockStyle.Fill;

                TabPageAdv tabPageAdvDayCounters = new TabPageAdv();
                tabPageAdvDayCounters.Text = LoadImageFormStrings.TabPageName_Daily;
                tabPageAdvDayCounters.Name = LoadImageFormStrings.TabPageName_Daily;
                tabPageAdvDayCounters.Controls.Add(counterControlDayCounters);
                tcaCountersTabPages.TabPages.Add(tabPageAdvDayCounters);

                //Вкладка "За день" (без накопления)
                CounterControl ccUseMixedCountersMode0x4 = new CounterControl();
                // This sub-tab shows the difference view: each day's increase rather than the
                // running reading.
                ccUseMixedCountersMode0x4.GroupingGridDayCounters.DataSource = dvDiffCounter;
                ccUseMixedCountersMode0x4.GroupingGridDayCounters.Tag = LoadImageFormStrings.ElectricityMeter_DailyWithoutAccumulation;
                ccUseMixedCountersMode0x4.InitGroupingGridForElectricCounters();

                ccUseMixedCountersMode0x4.CreateBars(dvDiffCounter.Table);

                ccUseMixedCountersMode0x4.Dock = DockStyle.Fill;

                TabPageAdv tabPageAdvEmptyNfill = new TabPageAdv();
                tabPageAdvEmptyNfill.Text = LoadImageFormStrings.TabPageName_DailyWithoutAccumulation;
                tabPageAdvEmptyNfill.Name = LoadImageFormStrings.TabPageName_DailyWithoutAccumulation;
                tabPageAdvEmptyNfill.Controls.Add(ccUseMixedCountersMode0x4);
                tcaCountersTabPages.TabPages.Add(tabPageAdvEmptyNfill);

                //Вкладка с "Итого"
                TabPageAdv tpAdvSum = new TabPageAdv();
                tpAdvSum.Text = LoadImageFormStrings.TabPageName_Total;
                tpAdvSum.Name = LoadImageFormStrings.TabPageName_Total;
                GridGroupingControl groupingGridSumCounters = new GridGroupingControl();
                groupingGridSumCounters.DataSource = dvSumCounter;
                groupingGridSumCounters.Tag = LoadImageFormStrings.ElectricityMeter_Total;
                groupingGridSumCounters.Dock = DockStyle.Fill;
                // Passed by ref, so the initializer can replace the grid before it goes into the
                // page.
                GroupingGridInitializer.InitGroupingGridForElectricCounters(ref groupingGridSumCounters);
                tpAdvSum.Controls.Clear();
                tpAdvSum.Controls.Add(groupingGridSumCounters);
                tcaCountersTabPages.TabPages.Add(tpAdvSum);

                //Вкладка со Счетчиками
                TabPageAdv tpCounters = new TabPageAdv();
                tpCounters.Text = LoadImageFormStrings.TabPageName_ElectricityMeter;
                tpCounters.Name = LoadImageFormStrings.TabPageName_ElectricityMeter;
                tpCounters.Dock = DockStyle.Fill;
                tpCounters.ImageIndex = 10;
                tpCounters.Controls.Add(tcaCountersTabPages);
                _tabControlAdvEx.TabPages.Add(tpCounters);
                LoggerIP.Log.Info("ARH CreateInvokeCountersTabPage: TIME" + (DateTime.Now - dt).ToString());
            }));
        }

        //Создание таблицы накопителя счётчиков за день - вариация для Эталонного образа
        private DataTable CreateDataTableForDayCounter_IxnomexARH(DataSet ds)
        {
            // Returns an empty table when there is no data, so the caller's DataView never wraps
            // null.
            if (ds.Tables.Count == 0) return new DataTable();

            // Copy takes data as well as schema, so removing TYPE leaves the parsed DataSet
            // unchanged.
            DataTable tblDayCounter = ds.Tables[0].Copy();

            if (tblDayCounter.Rows.Count == 0)
                return new DataTable();

            // Remove throws ArgumentException if the table has no TYPE column.
            tblDayCounter.Columns.Remove("TYPE");

            return tblDayCounter;
        }

        //Создание таблицы накопителя счётчиков Суммарного - вариация для Эталонного образа
        private DataTable CreateDataTableForSumCounter_IxnomexARH(DataSet ds)
        {
            if (ds.Tables.Count == 0) return new DataTable();

            // Reads the second table of the DataSet. The check above only ensures that at least
            // one table exists.
            DataTable tblSumCounter = ds.Tables[1].Copy();

            // The count is cached because Rows.Count shrinks during the removals.
            var tblSumCounterCount = tblSumCounter.Rows.Count;

            // Removes all but the last row; for example, 5 rows lose 4 and only the final total
            // stays. With 0 or 1 rows nothing is removed.
            for (int i = 0; i < tblSumCounterCount - 1; i++)
                tblSumCounter.Rows.RemoveAt(0);

            tblSumCounter.Columns.Remove("TYPE");

            return tblSumCounter;
        }

        //Создание таблицы накопителя счётчиков разницы - вариация для Эталонного образа
        private DataTable CreateDataTableForDiffCounter_IxnomexARH(DataSet ds)
        {
            if (ds.Tables.Count == 0) return new DataTable();

            DataTable tblDayCounter = ds.Tables[0].Copy();
            if (tblDayCounter.Rows.Count == 0) return new DataTable();

            tblDayCounter.Columns.Remove("TYPE");
            // Clone runs after TYPE is removed, so the difference table has the same remaining
            // columns with no rows.
            DataTable tblDiffCounter = tblDayCounter.Clone();

            for (int i = 0; i < tblDayCounter.Rows.Count; i++)
            {
                DataRow dr = tblDiffCounter.NewRow();
                if (i == 0)
                {
                    // The first row has no earlier row to subtract, so it is copied unchanged as
                    // the baseline.
                    dr[0] = tblDayCounter.Rows[i][0];
                    dr[1] = tblDayCounter.Rows[i][1];
                    dr[2] = tblDayCounter.Rows[i][2];
                    dr[3] = tblDayCounter.Rows[i][3];
                    dr[4] = tblDayCounter.Rows[i][4];
                    dr[5] = tblDayCounter.Rows[i][5];
                }
                else
                {
                    dr[0] = tblDayCounter.Rows[i][0];
                    dr[1] = tblDayCounter.Rows[i][1];
                    // The change since the previous row, rounded to 3 decimals. For example,
                    // 112.75 minus 100.5 gives 12.25.
                    dr[2] = Math.Round((Convert.ToDouble(tblDayCounter.Rows[i][2]) - Convert.ToDouble(tblDayCounter.Rows[i - 1][2])), 3);
                    dr[3] = Math.Round((Convert.ToDouble(tblDayCounter.Rows[i][3]) - Convert.ToDouble(tblDayCounter.Rows[i - 1][3])), 3);
                    dr[4] = Math.Round((Convert.ToDouble(tblDayCounter.Rows[i][4]) - Convert.ToDouble(tblDayCounter.Rows[i - 1][4])), 3);
                    dr[5] = Math.Round((Convert.ToDouble(tblDayCounter.Rows[i][5]) - Convert.ToDouble(tblDayCounter.Rows[i - 1][5])), 3);
                }
                tblDiffCounter.Rows.Add(dr);
            }

            return tblDiffCounter;
        }

        /// <summary>
        /// Получение заголовка образа ***ARH***
        /// </summary>
        /// <returns></returns>
        private ImageHead GetImageHead()
        {
            try
            {
                // Reads from the current stream position, which must be the start of the file.
                // Only ImageExeption is caught; any other exception reaches the caller of
                // LoadImageFile.
                return new ImageHead(_stream);
            }
            catch (ImageExeption imageException)
            {
                // The message combines the header label with the exception text and is recorded as
                // Critical, so the caller sees why the load stopped.
                string message = String.Format("{0:S}." + LoadImageFormStrings.ErrorHeaderReading + "{1:s}", LoadImageFormStrings.ImageHeader, imageException.Message);
                ErrorDescription errorDescription = new ErrorDescription(ErrorDescription.ErrorType.Critical, message);
                _imageErrors.Add(errorDescription);
                return null;
            }
        }

        //Создание объекта ПРОЕКТА(БЛОКА) - **ARH**
        /// <summary>
        /// Возвращает блок загружаемого проекта + проверка на наличие соответствующего XML файлов конфигурации
        /// </summary>
        /// <param name="imageHead">Блок образа</param>
        /// <returns></returns>
        private ProjectBlock GetProjectBlock(ImageHead imageHead)
        {
            ProjectBlock pb = new ProjectBlock();
            pb.FileName = _fileName;
            pb.ImHead = imageHead;
            // Every XML file whose header ISA equals the image ISA is parsed in full and returned.
            List<Beus> beusXMLs = FindConfigFiles(imageHead);

            // No match adds a Critical error naming the image ISA string and stops the load.
            if (beusXMLs.Count == 0)
            {
                //Конфигурационный файл не найден
                string message = string.Format("{0:S}." + LoadImageFormStrings.ConfigurationFileNotFound_Format,
                    LoadImageFormStrings.ConfigurationFile, imageHead.ISA2STR);
                ErrorDescription errorDescription = new ErrorDescription(ErrorDescription.ErrorType.Critical, message);
                _imageErrors.Add(errorDescription);
                return null;

            }
            //Найдено несколько подходящих конфигураций
            else if (beusXMLs.Count > 1)
            {
                // A modal choice between several matching configurations. The same file found in
                // two folders also counts as two matches.
                SelectConfigs selectConfigs = new SelectConfigs(beusXMLs);
                selectConfigs.ShowDialog();
                _beus = selectConfigs.SelectedBeus;

                // Closing the dialog without a choice is reported the same way as no configuration
                // found.
                if (_beus == null)
                {
                    string message = string.Format("{0:S}." + LoadImageFormStrings.ConfigurationFileNotFound_Format, LoadImageFormStrings.ConfigurationFile, imageHead.ISA2STR);
                    ErrorDescription errorDescription = new ErrorDescription(ErrorDescription.ErrorType.Critical, message);
                    _imageErrors.Add(errorDescription);
                    return null;
                }
            }
            else
            {
                _beus = beusXMLs[0];

                // A single match is rejected when its own ErrorList contains Critical entries. Two
                // entries are logged, one naming the file and one stating that it has errors.
                if (beusXMLs.Count == 1 && beusXMLs[0].ErrorList.ContainErrors(ErrorDescription.ErrorType.Critical))
                {
                    string message = string.Format("{0:S}. {1:s}", LoadImageFormStrings.ConfigurationFile, _beus.FileName);
                    ErrorDescription errorDescription = new ErrorDescription(ErrorDescription.ErrorType.Critical, message);
                    _imageErrors.Add(errorDescription);

                    message = string.Format("{0:S}." + LoadImageFormStrings.ConfiguratioFileContainsErrors, LoadImageFormStrings.ConfigurationFile);
                    errorDescription = new ErrorDescription(ErrorDescription.ErrorType.Critical, message);
                    _imageErrors.Add(errorDescription);

                    return null;
                }
            }

            // Reached only with a chosen configuration, so later stages can rely on a non-null
            // Beus.
            pb.Beus = _beus;
            return pb;
        }

        //Создание ползунков
        private List<string> GetImageBlocks()
        {
            ImageTools imageTools = new ImageTools();
            // Continues from where ImageHead stopped reading, so it must run after GetImageHead.
            List<string> lImageBlocks = imageTools.ReadBloks(_stream);
            // Drops the first entry; the remaining entries are what every parse stage receives. An
            // empty result would make RemoveAt throw ArgumentOutOfRangeException.
            lImageBlocks.RemoveAt(0);
            _stream.Flush();
            // The file is closed here; all further work uses the block list in memory.
            _stream.Close();

            return lImageBlocks;
        }

        //Поиск файлов конфигурации
        /// <summary>
        /// Метод возвращает список найденных xml конфигурации
        /// </summary>
        /// <param name="imageHead"></param>
        /// <returns></returns>
        private List<Beus> FindConfigFiles(ImageHead imageHead)
        {
            List<string> xmlFiles = new List<string>();
            List<Beus> lBeusXMLs = new List<Beus>();

            // Directories that do not exist are skipped without an error.
            foreach (string dir in _config.FoldersXML)
            {
                if (Directory.Exists(dir))
                {
                    // GetFiles without a SearchOption scans only the top level of each folder.
                    string[] ss = Directory.GetFiles(dir, "*.xml");
                    xmlFiles.AddRange(ss); // найли все смежные xml файлы
                }
            }

            //проверяем какие беусы нам подходят
            foreach (string s in xmlFiles)
            {
                Beus beusTemp = new Beus(s);
                // Only the header is read to get the ISA, so a full ParserXML runs only for files
                // that match.
                beusTemp.ReadConfigHeader();
                // Compares the image header's ISA with the configuration's IDD.ISA.
                if (imageHead.ISA == beusTemp.IDD.ISA)
                {
                    beusTemp.ParserXML();
                    lBeusXMLs.Add(beusTemp);
                }
            }

            return lBeusXMLs;
        }

        //////////////////Переменные/////////////////////////
        private LoadImageState_ST _loadImageStates;
        /// <summary>
        /// 0 until the first settings change log is inserted. It then stays 1, so a loader instance
        /// adds that sub-tab at most once.
        /// </summary>
        private int settingsChangesTabAdded = 0;
    }
}
