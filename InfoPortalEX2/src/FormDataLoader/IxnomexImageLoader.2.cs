/*
 * Loads a binary image file into WinForms tab pages on a caller-supplied tab control, using an XML
 * configuration whose header matches the image header. Init opens the file and prepares the shared
 * state. LoadImageFile then reads the header, picks a configuration, splits the rest of the file
 * into block strings and asks which journal part to open. It builds the journal page itself and
 * starts four background threads that parse the same block list into journal, settings,
 * fast-trend, launch and counter pages. Each thread sets a flag in a shared state object and
 * creates its pages through Invoke on the tab control. The settings thread signals an event that
 * the diagram and counter code wait on, and a two-second timer links the pages and raises
 * LoadCompleted once every load has reported finishing.
 */
using Settings;
using image;
using Parser;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Grid.Grouping;
using System.Timers;
using System.Diagnostics;
using brasavel;
using brasavel.CustomGUIComponent;
using InfoPortalEX2.LocalizationStringsResources;
using InfoPortalEX2.Properties;
using System.Threading;
using System.Globalization;

namespace InfoPortalEX2.FormDataLoader
{
    /// <summary>
    /// Класс загрузки файла образа в формат архива Эталон Базовый
    /// </summary>
    public class IxnomexImageLoader
    {
        #region …Поля и свойства

        /// <summary>
        /// Имя загружаемого файла
        /// </summary>
        private string _fileName;

        /// <summary>
        /// Расширение загружаемого файла
        /// </summary>
        private string _fileExtension;

        /// <summary>
        /// Список ошибок
        /// </summary>
        private ErrorList _imageErrors;

        /// <summary>
        /// Конфигурация
        /// </summary>
        private Beus _beus;

        /// <summary>
        /// Компонент контейнер. На нем располагаются вкладки.
        /// </summary>
        private TabControlAdvEx _tabControlAdvEx;

        /// <summary>
        /// Настройки загрузки
        /// </summary>
        private Setting _config;

        /// <summary>
        /// Результат загрузки
        /// </summary>
        private ProjectBlock _projectBlock;

        /// <summary>
        /// Поток для чтения файла
        /// </summary>
        private Stream _stream;

        /// <summary>
        /// Список заголовков блоков
        /// </summary>
        private List<string> _lImageBlocks;

        /// <summary>
        /// Флаг режима отладки
        /// </summary>
        private bool _isDebugMode;

        /// <summary>
        /// Raised on the UI thread through Invoke on the tab control, once the completion timer
        /// sees that all loading has finished. The sender is the tab control, whose Tag then holds
        /// the ProjectBlock with the error list attached. Any exception thrown by a handler is
        /// caught and discarded.
        /// </summary>
        public event EventHandler LoadCompleted;

        /// <summary>
        /// Свойство, возвращающее список ошибок в функциях загрузки
        /// </summary>
        public ErrorList ImageErrors
        {
            get
            {
                // Returns the list that the header, configuration and worker-thread steps fill.
                // Init replaces it with a new list, so a reference taken before Init points to the
                // previous load's errors.
                return _imageErrors;
            }
        }

        /// <summary>
        /// Holds the journal, settings-changes and start-stop views. Its structure is created on
        /// the calling thread before the journal worker fills it. The completion timer later reads
        /// it to add the settings-changes page and to pass the journal to the launches page.
        /// </summary>
        private MixedDataViews _mixedDataViews;

        /// <summary>
        /// Флаг режима отладки
        /// </summary>
        public bool IsDebugMode
        {
            // The journal thread copies this value into StandartImage.IsDebugMode when it runs, so
            // set it before calling LoadImageFile. Init does not reset it.
            set { _isDebugMode = value; }
            get { return _isDebugMode; }
        }


        /// <summary>
        /// Данные Сетпоинты и настройки
        /// </summary>
        private SettingsDataViews _settingsDataViews;

        /// <summary>
        /// Потоки загрузки вкладок
        /// </summary>
        private Thread _tJournal_SettCh_StSt_Dgrm_Graphs, _tSettingsParameters, _tLaunches, _tFastTrends, _tCounters;

        /// <summary>
        /// Таймер для проверки всех загруженных потоков
        /// </summary>
        private System.Timers.Timer _tmrLoadCompleted;

        /// <summary>
        /// Состояния вкладок
        /// </summary>
        private LoadIxnomexImageState _loadImageStates;

        /// <summary>
        /// Событие готовности данных настроек
        /// </summary>
        private ManualResetEvent _settingsLoaded;

        /// <summary>
        /// Becomes 1 the first time the settings-changes page is inserted. Init does not reset it,
        /// so on a reused loader instance that page is added at most once.
        /// </summary>
        private int flg = 0;

        #endregion

        #region …Методы

        /// <summary>
        /// Конструктор
        /// </summary>
        public IxnomexImageLoader()
        {
        }

        /// <summary>
        /// Метод инициализации класса IxnomexImageLoader
        /// </summary>
        /// <param name="fileName">путь к исходному файлу</param>
        /// <param name="setting">params: setting - настройки</param>
        /// <param name="tabControlAdvEx">params: tabControlAdvEx - конетейнер для вкладок</param>
        public void Init(string fileName, Setting setting, ref TabControlAdvEx tabControlAdvEx)
        {
            // Clears the previous load's references before filling them again. _stream and the
            // thread fields are simply replaced by the assignments below or by LoadImageFile.
            _fileName = String.Empty;
            _fileExtension = String.Empty;
            _imageErrors = null;
            _beus = null;
            _tabControlAdvEx = null;
            _config = null;
            _projectBlock = null;

            //определяем расширение файла
            _fileExtension = Path.GetExtension(fileName);
            _fileName = fileName;
            _imageErrors = new ErrorList();
            _config = setting;
            _tabControlAdvEx = tabControlAdvEx;
            _projectBlock = new ProjectBlock();
            // Opens the image at once, so a missing or locked file throws from Init itself. The
            // stream stays open until GetImageBlocks closes it after reading, or until
            // LoadImageFile closes it when the header or configuration step fails.
            _stream = File.OpenRead(fileName);

            // Fresh completion flags for this load. Each worker thread sets its own flag, and the
            // timer tests IsAllCompleted on this object.
            _loadImageStates = new LoadIxnomexImageState();
            // Starts unsignalled. The settings thread sets it once _settingsDataViews exists, and
            // both the diagram code and the counters thread block on it before reading that field.
            _settingsLoaded = new ManualResetEvent(false);
            _tmrLoadCompleted = new System.Timers.Timer();
            // The timer is only created and wired here. The journal thread starts it after
            // building its last page, and from then on each 2000 ms tick checks the completion
            // state.
            _tmrLoadCompleted.Interval = 2000;
            _tmrLoadCompleted.Elapsed += new ElapsedEventHandler(_tmrAllCompleted_Elapsed);
        }

        

        /// <summary>
        /// Runs on a thread-pool thread at each timer tick and does nothing until the state object
        /// reports that all loading has finished. Then it stops the timer, adds the links between
        /// pages, publishes the ProjectBlock with its errors in the tab control's Tag and raises
        /// LoadCompleted.
        /// </summary>
        private void _tmrAllCompleted_Elapsed(object source, ElapsedEventArgs e)
        {
            // Sets the configured language on whichever pool thread runs this tick, so localized
            // strings and formatting used here follow the setting.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Language);
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(Properties.Settings.Default.Language); 
            if (_loadImageStates.IsAllCompleted)
            {
                // Stopped before the completion steps so later ticks do not repeat them.
                _tmrLoadCompleted.Stop();


                #region Модификация вкладки Настройки + добавление вкладки с настройками и сетпоинтами + настройки

                // Every top-level page is expected to hold at least one control, because
                // Controls[0] is read for each page.
                foreach (TabPageAdv tp in _tabControlAdvEx.TabPages)
                {
                    // Only the settings page built by CreateInvokeSettingsTabPage holds a
                    // SettingsControl. For other pages the as-cast gives null and the page is
                    // skipped here.
                    if ((tp.Controls[0] as brasavel.SettingsGridControl.SettingsControl) != null)
                    {
                        // The settings-changes page is added only when that view has rows, and flg
                        // stops it from being added a second time.
                        if (_mixedDataViews.SettingsChangesDataView.Table.Rows.Count > 0 && flg == 0)
                        {
                            flg = 1;
                            // The page is built on the UI thread because the controls belong to
                            // it. Invoke blocks this pool thread until the lambda has finished.
                            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
                            {
                                brasavel.SettingsGridControl.SettingsControl control = tp.Controls[0] as brasavel.SettingsGridControl.SettingsControl;
                               
                                    TabPageAdvEx tpSettingsChanges = new TabPageAdvEx();
                                    tpSettingsChanges.Text = _mixedDataViews.SettingsChangesDataView.Table.TableName;
                                    tpSettingsChanges.Name = _mixedDataViews.SettingsChangesDataView.Table.TableName;

                                    GridGroupingControl groupingGrid = new GridGroupingControl();
                                    groupingGrid.Dock = DockStyle.Fill;
                                    groupingGrid.DataSource = _mixedDataViews.SettingsChangesDataView;
                                    groupingGrid.Tag = _mixedDataViews.SettingsChangesDataView.Table.TableName;
                                    tpSettingsChanges.Controls.Add(groupingGrid);

                                    // The settings control configures the new grid for this
                                    // archive format before the page is inserted.
                                    control.InitSettingChangingGrid_IxnomexARH(groupingGrid);

                                    // Inserted at index 0 of the settings control's own inner tab
                                    // control and then selected, so it is the first sub-page the
                                    // user sees there.
                                    control.TabControlAdvEx.TabPages.Insert(0, tpSettingsChanges);
                                    control.TabControlAdvEx.SelectedTab = tpSettingsChanges;
                                
                            }));
                        }

                    }
      
                    // The launches page from CreateInvokeLaunchesTabPage is given the journal view
                    // through AssociateDateTimeWithJournal_IXNOMEX. This happens only after all
                    // threads have finished, so the journal rows are complete at this point.
                    if ((tp.Controls[0] as LaunchesControl) != null)
                    {
                      
                            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
                            {
                                LaunchesControl launchesControl = tp.Controls[0] as LaunchesControl;
                                launchesControl.AssociateDateTimeWithJournal_IXNOMEX(_mixedDataViews.JournalDataView);
                            }));
                    }
                }
                #endregion


                // The shared error list, filled by the header step, the configuration step and
                // every worker thread, is attached to the ProjectBlock before it is published in
                // the tab control's Tag.
                _projectBlock.LError = _imageErrors;
                _tabControlAdvEx.Tag = _projectBlock;

                // Raised through Invoke so that subscribers run on the UI thread. When there are
                // no subscribers, nothing is invoked.
                if (LoadCompleted != null)
                {
                    _tabControlAdvEx.Invoke(new MethodInvoker(() =>
                        {
                            try
                            {
                                LoadCompleted.Invoke(_tabControlAdvEx, new EventArgs());
                            }
                            catch (Exception)
                            {
                            }
                        }));
                }


                // Reset so the state reads as unfinished after the completion work is done.
                _loadImageStates.IsAllCompleted = false;

                // Releases the block strings after every thread that parses them has finished.
                // _lImageBlocks stays null until the next LoadImageFile call.
                _lImageBlocks.Clear();
                _lImageBlocks = null;

                DateTime dt = DateTime.Now;
                Process p = Process.GetCurrentProcess();
                // WorkingSet64 is divided by 1000 in integer arithmetic before conversion to
                // double. For example, 52,345,678 bytes is logged as 52345.
                double ram = p.WorkingSet64 / 1000;
                Logger.Log.Info("ARH _tmrAllCompleted_Elapsed TIME: " + (DateTime.Now - dt) + " MEM: " + ram);
            }
        }


        /// <summary>
        /// Метод загрузки образа из файла.
        /// </summary>
        public bool LoadImageFile()
        {
            // Called on the thread that owns the tab control, because it shows modal dialogs and
            // adds the journal page directly. It returns false when the header, the configuration
            // or the block list cannot be obtained, or when the user cancels journal selection. A
            // true result only means the worker threads have started; completion is signalled
            // later by LoadCompleted.
            DateTime _dtLog = DateTime.Now;
            // A header that fails with ImageExeption comes back as null, with an entry added to
            // ImageErrors. The stream is closed on that path because GetImageBlocks will not run
            // to close it.
            ImageHead ih = GetImageHead();

            if ((ih == null))
            {
                _stream.Close();
                return false;
            }
            Process p = Process.GetCurrentProcess();
            double ram = p.WorkingSet64 / 1000;
            Logger.Log.Info("ARH GetImageHead() TIME: " + (DateTime.Now - _dtLog) + " MEM: " + ram);
            _dtLog = DateTime.Now;

            // Also sets _beus as a side effect. A null result means no usable configuration was
            // found or chosen, and the reason is already recorded in ImageErrors.
            _projectBlock = GetProjectBlock(ih);
            if (_projectBlock == null)
            {
                _stream.Close();
                return false;
            }
            // Published before the threads start so that the launches page, which reads this Tag,
            // can get the ProjectBlock. The completion timer sets it again at the end.
            _tabControlAdvEx.Tag = _projectBlock;


            ram = p.WorkingSet64 / 1000;
            Logger.Log.Info("ARH GetProjectBlock() TIME: " + (DateTime.Now - _dtLog) + " MEM: " + ram);
            _dtLog = DateTime.Now;


            // Reads all remaining blocks and closes the stream. The header block is dropped, so an
            // image that contains only a header gives an empty list and loading stops here.
            _lImageBlocks = GetImageBlocks();
            if (_lImageBlocks.Count == 0)
            {
                return false;
            }
            #region  Журнал части

            ram = p.WorkingSet64 / 1000;
            Logger.Log.Info("ARH GetImageBlocks() TIME: " + (DateTime.Now - _dtLog) + " MEM: " + ram);
            _dtLog = DateTime.Now;


            // Groups the journal blocks into parts sized by MaxOpenJournalRows. A null result
            // skips the dialog, and the journal thread then receives no selected part.
            List<ARH_JournalBlockInfo> journalBlockInfos = StandartImage.GetJournalBlockPartsByMaxRowsCount(_beus, _lImageBlocks, Properties.Settings.Default.MaxOpenJournalRows, ref _imageErrors);
            ARH_JournalBlockInfo selectedJournalBlockInfo = null;
            ram = p.WorkingSet64 / 1000;
            Logger.Log.Info("ARH GetJournalBlockPartsByMaxRowsCount() TIME: " + (DateTime.Now - _dtLog) + " MEM: " + ram);
            // When parts are available, the user picks one in a modal dialog. OK keeps the chosen
            // part and Cancel discards the block list and aborts the load. Any other result closes
            // the dialog and continues with no part selected.
            if (journalBlockInfos != null)
            {
                SelectJournalBlockForm selectJournalBlockForm = new SelectJournalBlockForm();
                selectJournalBlockForm.Text = "Выберите блок данных журнала для открытия, кратно " + Properties.Settings.Default.MaxOpenJournalRows + " строк:";
                selectJournalBlockForm.LoadForm(journalBlockInfos);
                selectJournalBlockForm.ShowDialog();
                if (selectJournalBlockForm.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    selectedJournalBlockInfo = selectJournalBlockForm.SelectedJournalBlockInfo;
                }
                else if (selectJournalBlockForm.DialogResult == DialogResult.Cancel)
                {
                    selectJournalBlockForm.Dispose();
                    _lImageBlocks.Clear();
                    _lImageBlocks = null;
                    GC.Collect();
                    return false;
                }
                selectJournalBlockForm.Dispose();
            }
            #endregion

            //показание и настройки
            StartThread_Load_Journal_SettCh_StSt_Dgrm_Graphs_TabPages(selectedJournalBlockInfo);


            //активные сетпоинты и параметры
            StartThread_LoadSettings_Parameters_FastTrends_TabPage();

            //пускОстановы
            StartThread_LoadLaunches_TabPage();

            //Счетчики
            StartThread_LoadCounters_TabPage();

            // Each of the four calls above returns once its thread has started. Their pages appear
            // on the tab control later.
            return true;
        }






        #region Потоки вкладок
        //поток вкладок показания и настройки
        private void StartThread_Load_Journal_SettCh_StSt_Dgrm_Graphs_TabPages(ARH_JournalBlockInfo selectedJournalBlockInfo)
        {
            // Runs on the calling UI thread up to the thread start. It creates the structure of
            // the mixed views and a journal page bound to the still-empty journal view, then hands
            // the filling and the remaining pages to a background thread. _mixedDataViews is
            // assigned here, before any other thread starts, so the settings, launches and
            // counters threads and the timer never see it unset.
            DateTime _dtLog = DateTime.Now;

            //журнал пользователя, смены настроек пользователя, старт-стоп, диаграммы, графики
            _mixedDataViews = StandartImage.CreateMixedDataViewsShemeAV(_beus, _lImageBlocks, ref _imageErrors);

            JournalControl journalControl = new JournalControl();
            journalControl.Dock = DockStyle.Fill;
            // The grid is bound before any rows exist. LoadMixedDataViewsAV fills this same view
            // later, on the worker thread.
            journalControl.GroupingGrid.DataSource = _mixedDataViews.JournalDataView;
            // Colour, visible-column and filter-button settings are keyed by the configuration
            // file name without its folder.
            journalControl.DeserializeColorsSetting(Path.GetFileName(_beus.FileName));
            journalControl.GroupingGrid.QueryCellStyleInfo += new GridTableCellStyleInfoEventHandler(journalControl.GridGroupingForMixed_QueryCellStyleInfo_IxnomexARH);
            journalControl.GroupingGrid.QueryCoveredRange += new GridTableQueryCoveredRangeEventHandler(journalControl.GridGroupingForMixed_QueryCoveredRange_IxnomexARH);
            journalControl.GroupingGrid.Tag = LoadImageFormStrings.TabPageName_Journal;
            journalControl.InitGroupingGridForMixedJournal_IxnomexARH();
            journalControl.DeserializeJournalVisibleColumns(Path.GetFileName(_beus.FileName));
            journalControl.filterButtonsToolStrip.DeserializeFilterButtons(Path.GetFileName(_beus.FileName));

            TabPageAdv tpJournal = new TabPageAdv(LoadImageFormStrings.TabPageName_Journal);
            tpJournal.Name = LoadImageFormStrings.TabPageName_Journal;
            tpJournal.ImageIndex = 9;
            _tabControlAdvEx.TabPages.Add(tpJournal);

            // Selected right away so the journal is the page shown while the other pages are still
            // loading.
            _tabControlAdvEx.SelectedTab = tpJournal;
            tpJournal.Controls.Add(journalControl);
            Logger.Log.Info("ARH LoadJournal_TabPage TIME: " + (DateTime.Now - _dtLog));

            // The delegate captures tpJournal and journalControl. It also captures the local
            // _dtLog and reuses it for its own timings.
            _tJournal_SettCh_StSt_Dgrm_Graphs = new Thread(delegate()
            {

            // A new thread does not take the culture of the thread that created it, so the
            // configured language is applied before any localized strings are read on this thread.
            // The other worker threads do the same.
            _tJournal_SettCh_StSt_Dgrm_Graphs.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Language);
            _tJournal_SettCh_StSt_Dgrm_Graphs.CurrentCulture = new CultureInfo(Properties.Settings.Default.Language);



                _dtLog = DateTime.Now;


                // These StandartImage switches are static, so they are shared by every loader.
                // They are set immediately before the load that reads them.
                StandartImage.MaxCountMixedJournalRow = Properties.Settings.Default.MaxOpenJournalRows;
                StandartImage.IsShowDateTimeErrorsJournalRows = Properties.Settings.Default.ShowDateTimeErrorsJournalRows;
                StandartImage.IsDebugMode = _isDebugMode;
                StandartImage.IsSynetiaSettings = Properties.Settings.Default.IsSynetiaSettings;
                // Fills the views created earlier. selectedJournalBlockInfo is null when no part
                // dialog was shown, or when the dialog closed with neither OK nor Cancel.
                StandartImage.LoadMixedDataViewsAV(_beus, _mixedDataViews, _lImageBlocks, ref _imageErrors, selectedJournalBlockInfo);

                // An empty journal has its page removed again, and the removal runs on the UI
                // thread.
                if (_mixedDataViews.JournalDataView.Table.Rows.Count == 0)
	        {
                    _tabControlAdvEx.Invoke(new MethodInvoker(() =>
                    {
                        _tabControlAdvEx.TabPages.Remove(tpJournal);
                    }));
	        }
                else
                {
                    // Column 1 of the last journal row is unboxed directly, so it has to hold a
                    // DateTime. That value becomes ReadDateKSU, which the energy-only counters
                    // page later shows as its date and time.
                    DateTime dateKSU = (DateTime)_mixedDataViews.JournalDataView.Table.Rows[_mixedDataViews.JournalDataView.Table.Rows.Count - 1][1];
                    _projectBlock.ImHead.ReadDateKSU = dateKSU;
                }

                // The flag is set before the start-stop, diagram and chart pages are built. The
                // completion timer is started only at the end of this delegate, so it still cannot
                // finish before those pages exist.
                _loadImageStates.IsMixedCompleted = true;
                Logger.Log.Info("ARH LoadMixedDataViewsAV TIME: " + (DateTime.Now - _dtLog));


                _dtLog = DateTime.Now;
                CreateInvokeStartStopsTabPage();
                Logger.Log.Info("ARH LoadStartStops_TabPage TIME: " + (DateTime.Now - _dtLog));


                _dtLog = DateTime.Now;
                // Builds the diagram charts on this worker thread. Inside, it waits for the
                // settings thread's event before reading the settings views.
                CreateInvokeDiagramsTabPage();
                Logger.Log.Info("ARH LoadDiagrams_TabPage TIME: " + (DateTime.Now - _dtLog));


                _dtLog = DateTime.Now;
                // The charts page is given the journal grid, so the graph is linked to the same
                // rows the journal shows.
                CreateInvokeCraphsTabPage(journalControl.GroupingGrid);
                Logger.Log.Info("ARH LoadCraphs_TabPage TIME: " + (DateTime.Now - _dtLog));


                // Only this thread starts the timer; the other threads just set their flags.
                // Completion checking therefore begins after the journal, start-stop, diagram and
                // chart work is done.
                _tmrLoadCompleted.Start();




            });
            _tJournal_SettCh_StSt_Dgrm_Graphs.Name = "tJournal_SettCh_StSt_Dgrm_Graphs";
            // As background threads, these do not keep the process alive if the application exits
            // during loading.
            _tJournal_SettCh_StSt_Dgrm_Graphs.IsBackground = true;
            _tJournal_SettCh_StSt_Dgrm_Graphs.Start();
        }

        //поток вкладок сетпоинты и парамтеры
        private void StartThread_LoadSettings_Parameters_FastTrends_TabPage()
        {
            // Parses the settings and parameters, then signals _settingsLoaded. It adds the
            // settings and parameters pages when settings views exist, then parses the fast trends
            // and adds their page.
            _tSettingsParameters = new Thread(delegate()
            {
                _tSettingsParameters.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Language);
                _tSettingsParameters.CurrentCulture = new CultureInfo(Properties.Settings.Default.Language);
                DateTime _dtLog = DateTime.Now;
                _settingsDataViews = StandartImage.LoadSettingsDataViewsAV(_beus, _lImageBlocks, ref _imageErrors);
                // Signalled right after parsing and before any page is built, so the diagram code
                // and the counters thread stop waiting as early as possible.
                _settingsLoaded.Set();
                Logger.Log.Info("ARH LoadSettingsDataViewsAV TIME: " + (DateTime.Now - _dtLog));
                _loadImageStates.IsSettingsCompleted = true;
                // With a null or empty list, neither page is added. The completion timer then
                // finds no SettingsControl to extend.
                if (_settingsDataViews.SettingsDataViewList != null && _settingsDataViews.SettingsDataViewList.Count > 0)
                {
                    CreateInvokeSettingsTabPage();
                    CreateInvokeParametersTabPage();
                }
               
                _dtLog = DateTime.Now;
                List<DataForFastTrends> fastTrendDataList = StandartImage.CreateFastTrandsWindow(_beus, _lImageBlocks, ref _imageErrors);
                Logger.Log.Info("ARH LoadFastTrends_TabPage TIME: " + (DateTime.Now - _dtLog));
                _loadImageStates.IsFastTrendsCompleted = true;
                // The fast-trend page is added only for a non-empty list, because
                // CreateInvokeFastTrendsTabPage selects the first entry.
                if (fastTrendDataList != null && fastTrendDataList.Count > 0)
                {
                    CreateInvokeFastTrendsTabPage(fastTrendDataList);
                }

            });
            _tSettingsParameters.Name = "_tSettingsParameters";
            _tSettingsParameters.IsBackground = true;
            _tSettingsParameters.Start();
        }
        /// <summary>
        /// Called from the settings thread. The body runs on the UI thread, and the blocking Invoke
        /// returns only after the page has been added.
        /// </summary>
        private void CreateInvokeSettingsTabPage()
        {
            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                DateTime _dtLog = DateTime.Now;
                brasavel.SettingsGridControl.SettingsControl settingsControl = new brasavel.SettingsGridControl.SettingsControl();
                settingsControl.InitSettingsControl_IxnomexARH(_projectBlock, _settingsDataViews.SettingsDataViewList);
                settingsControl.Dock = DockStyle.Fill;
                //вкладка Настройки
                TabPageAdv tp1 = new TabPageAdv(LoadImageFormStrings.TabPageName_Settings);
                tp1.ImageIndex = 6;
                tp1.Controls.Add(settingsControl);
                _tabControlAdvEx.TabPages.Add(tp1);
                Logger.Log.Info("ARH CreateInvokeSettingsTabPage TIME: " + (DateTime.Now - _dtLog));
            }));
        }
        private void CreateInvokeParametersTabPage()
        {
            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                DateTime _dtLog = DateTime.Now;
                // Built in archive mode over the parameters view, together with the current
                // ProjectBlock.
                brasavel.ParametersGridControl.ParametersControl parametersControl = new brasavel.ParametersGridControl.ParametersControl(brasavel.ParametersGridControl.ControlMode.ArhivAV, _settingsDataViews.ParametersDataView, _projectBlock);
                TabPageAdv tp3 = new TabPageAdv(LoadImageFormStrings.TabPageName_Parameters);
                parametersControl.Dock = DockStyle.Fill;
                tp3.ImageIndex = 6;
                tp3.Controls.Add(parametersControl);
                _tabControlAdvEx.TabPages.Add(tp3);
                Logger.Log.Info("ARH CreateInvokeParametersTabPage TIME: " + (DateTime.Now - _dtLog));
            }));
        }

        private void LoadSettingsChanges_TabPage()
        {
        }

        //поток пуск-останова
        private void StartThread_LoadLaunches_TabPage()
        {
            // Parses the launch records and sets its flag. The launches page is added only when at
            // least one record was found.
            _tLaunches = new Thread(delegate()
            {
                _tLaunches.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Language);
                _tLaunches.CurrentCulture = new CultureInfo(Properties.Settings.Default.Language);
                DateTime _dtLog = DateTime.Now;
                List<DataForLaunches> launchesLists = StandartImage.CreateLaunchesAV(_beus, _lImageBlocks, ref _imageErrors);
                Logger.Log.Info("ARH CreateLaunchesAV TIME: " + (DateTime.Now - _dtLog));
                _loadImageStates.IsLauchesCompleted = true;
                if (launchesLists != null && launchesLists.Count > 0)
                {
                    CreateInvokeLaunchesTabPage(launchesLists);
                }
            });
            _tLaunches.Name = "_tLaunches";
            _tLaunches.IsBackground = true;
            _tLaunches.Start();
        }
        private void CreateInvokeLaunchesTabPage(List<DataForLaunches> launchesList)
        {
            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                DateTime _dtLog = DateTime.Now;
                TabPageAdv tabPageAdvLaunches = new TabPageAdv(LoadImageFormStrings.TabPageName_StartingCharacteristics);
                tabPageAdvLaunches.Name = LoadImageFormStrings.TabPageName_StartingCharacteristics;

                LaunchesControl launchesControl = new LaunchesControl();
                // Reads the ProjectBlock that LoadImageFile stored in the tab control's Tag before
                // the threads started.
                launchesControl.ProjectBlock = (ProjectBlock)_tabControlAdvEx.Tag;
                launchesControl.Dock = DockStyle.Fill;
                launchesControl.AddLaunches(launchesList);
                tabPageAdvLaunches.Controls.Add(launchesControl);
                tabPageAdvLaunches.ImageIndex = 6;
                _tabControlAdvEx.TabPages.Add(tabPageAdvLaunches);

                Logger.Log.Info("ARH CreateInvokeLaunchesTabPage TIME: " + (DateTime.Now - _dtLog));
            }));
        }

        //«старт-стоп»
        private void CreateInvokeStartStopsTabPage()
        {
            // Called from the journal thread. When the start-stop view has no rows, no page is
            // created.
            if (_mixedDataViews.StartsStopsDataView.Table.Rows.Count == 0)
                return;

            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                GridGroupingControl startsControl = new GridGroupingControl();
                startsControl.DataSource = _mixedDataViews.StartsStopsDataView;
                startsControl.Tag = _mixedDataViews.StartsStopsDataView.Table.TableName;
                startsControl.Dock = DockStyle.Fill;
                GroupingGridInitializer.InitGroupingGridForStartsStops(ref startsControl);
                TabPageAdv tabPageAdvStartsStops = new TabPageAdv(LoadImageFormStrings.TabPageName_StartsStops);
                tabPageAdvStartsStops.Name = LoadImageFormStrings.TabPageName_StartsStops;
                tabPageAdvStartsStops.ImageIndex = 6;
                tabPageAdvStartsStops.Controls.Add(startsControl);
                _tabControlAdvEx.TabPages.Add(tabPageAdvStartsStops);
            }));
        }



        /// <summary>
        /// fastTrendList has to be non-empty, because its first entry is selected after all entries
        /// are added. The only caller checks this.
        /// </summary>
        private void CreateInvokeFastTrendsTabPage(List<DataForFastTrends> fastTrendList)
        {
            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                DateTime _dtLog = DateTime.Now;
                ZGraphFT ftControl = new ZGraphFT();
                ftControl.CurrentProjectBlock = _projectBlock;
                ftControl.Dock = DockStyle.Fill;
                for (int i = 0; i < fastTrendList.Count; i++)
                {
                    ftControl.AddFastArchive(fastTrendList[i]);
                }
                ftControl.Selected(fastTrendList[0]);

                TabPageAdv tp5 = new TabPageAdv(LoadImageFormStrings.TabPageName_FastTrends);
                tp5.ImageIndex = 6;
                tp5.Controls.Add(ftControl);
                _tabControlAdvEx.TabPages.Add(tp5);
                Logger.Log.Info("ARH CreateInvokeFastTrendsTabPage TIME: " + (DateTime.Now - _dtLog));
            }));
        }

        //диаграммы
        private void CreateInvokeDiagramsTabPage()
        {
            // The control is created and filled with charts on the journal thread; only attaching
            // it to a new page happens inside Invoke. It holds two charts: work and stop time
            // taken from the counter settings, and stop causes counted from the journal.
            DiagramsControl diagramsControl = new DiagramsControl();

            #region

            DateTime _dtLog = DateTime.Now;
            // These defaults go to the chart when no matching counter rows are found.
            string totalWorkHours = "0";
            string totalWorkMinutes = "0";
            string totalStopsHours = "0";
            string totalStopsMinutes = "0";
            // Blocks until the settings thread has assigned _settingsDataViews. Reading the field
            // before that would find it unset.
            _settingsLoaded.WaitOne();
            if (_settingsDataViews.SettingsDataViewList != null && _settingsDataViews.SettingsDataViewList.Count > 0)
            {
                DataTable dtm = new DataTable();

                // dtm takes the schema of the first settings table. Every table merged in below is
                // copied by position through ItemArray, so each is expected to share that column
                // layout.
                dtm = _settingsDataViews.SettingsDataViewList[0].Table.Clone();



                for (int i = 0; i < _settingsDataViews.SettingsDataViewList.Count; i++)
                {
                    DataTable dt = _settingsDataViews.SettingsDataViewList[i].Table;
                    // A table is merged when its name contains the Meters text, either as it is or
                    // in lower case.
                    if (dt.TableName.Contains(LoadImageFormStrings.Meters) || dt.TableName.Contains(LoadImageFormStrings.Meters.ToLower()))
                    {
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            DataRow dr = dtm.NewRow();
                            dr.ItemArray = dt.Rows[j].ItemArray;
                            dtm.Rows.Add(dr);
                        }


                    }

                }
                // Reads column 1 as the name, column 2 as the value and column 3 as the unit. Each
                // row is tested against every rule below, and a later match overwrites an earlier
                // one, so the last matching row wins.
                for (int i = 0; i < dtm.Rows.Count; i++)
                {
                    DataRow dr = dtm.Rows[i];

                    // For the HourShort unit, a value that contains HourShort is split on it.
                    // Taking HourShort as "h" and MinuteShort as "m", the value "12h30m" splits
                    // into "12" and "30m", which gives hours "12" and minutes "30". A value
                    // without HourShort is taken whole as the hours, with the minutes set to "00".
                    if (dr[1].ToString().Contains(LoadImageFormStrings.TotalWorkTimeCounters) && dr[3].ToString().Contains(LoadImageFormStrings.HourShort))
                    {
                        if (dr[2].ToString().Contains(LoadImageFormStrings.HourShort))
                        {
                            totalWorkHours = dr[2].ToString().Split(new string[] { LoadImageFormStrings.HourShort }, StringSplitOptions.None)[0];
                            totalWorkMinutes = dr[2].ToString().Split(new string[] { LoadImageFormStrings.HourShort }, StringSplitOptions.None)[1].Replace(LoadImageFormStrings.MinuteShort, "");
                        }
                        else
                        {
                            totalWorkHours = dr[2].ToString();
                            totalWorkMinutes = "00";
                        }
                    }
                    if (dr[1].ToString().Contains(LoadImageFormStrings.TotalStopTimeCounters) && dr[3].ToString().Contains(LoadImageFormStrings.HourShort))
                    {
                        if (dr[2].ToString().Contains(LoadImageFormStrings.HourShort))
                        {
                            totalStopsHours = dr[2].ToString().Split(new string[] { LoadImageFormStrings.HourShort }, StringSplitOptions.None)[0];
                            totalStopsMinutes = dr[2].ToString().Split(new string[] { LoadImageFormStrings.HourShort }, StringSplitOptions.None)[1].Replace(LoadImageFormStrings.MinuteShort, "");
                        }
                        else
                        {
                            totalStopsHours = dr[2].ToString();
                            totalStopsMinutes = "00";
                        }
                    }
                    // These four rules need an exact name match and a unit that does not contain
                    // HourShort. The whole value is stored as hours if it contains HourFull, or as
                    // minutes if it contains MinuteShort.
                    if (dr[1].ToString() == LoadImageFormStrings.TotalWorkTimeCounters && (!dr[3].ToString().Contains(LoadImageFormStrings.HourShort))
                        && dr[2].ToString().Contains(LoadImageFormStrings.HourFull))
                    {
                        totalWorkHours = dr[2].ToString();
                    }
                    if (dr[1].ToString() == LoadImageFormStrings.TotalWorkTimeCounters && (!dr[3].ToString().Contains(LoadImageFormStrings.HourShort))
                        && dr[2].ToString().Contains(LoadImageFormStrings.MinuteShort))
                    {
                        totalWorkMinutes = dr[2].ToString();
                    }

                    if (dr[1].ToString() == LoadImageFormStrings.TotalStopTimeCounters && (!dr[3].ToString().Contains(LoadImageFormStrings.HourShort))
                        && dr[2].ToString().Contains(LoadImageFormStrings.HourFull))
                    {
                        totalStopsHours = dr[2].ToString();
                    }
                    if (dr[1].ToString() == LoadImageFormStrings.TotalStopTimeCounters && (!dr[3].ToString().Contains(LoadImageFormStrings.HourShort))
                        && dr[2].ToString().Contains(LoadImageFormStrings.MinuteShort))
                    {
                        totalStopsMinutes = dr[2].ToString();
                    }

                    // With the HourShort unit, an exact name match and no MinuteShort in the
                    // value, the whole value becomes the hours. This overwrites what the split
                    // rule above set for the same row; for "12h", the hours become "12h" rather
                    // than "12".
                    if (dr[1].ToString() == LoadImageFormStrings.TotalWorkTimeCounters && (dr[3].ToString().Contains(LoadImageFormStrings.HourShort))
                        && (!dr[2].ToString().Contains(LoadImageFormStrings.MinuteShort)))
                    {
                        totalWorkHours = dr[2].ToString();
                    }
                    if (dr[1].ToString() == LoadImageFormStrings.TotalStopTimeCounters && (dr[3].ToString().Contains(LoadImageFormStrings.HourShort))
                        && (!dr[2].ToString().Contains(LoadImageFormStrings.MinuteShort)))
                    {
                        totalStopsHours = dr[2].ToString();
                    }
                }


                // The four strings are passed exactly as found; no numeric conversion happens
                // here.
                diagramsControl.CreateStartStopChart(_projectBlock, null, totalWorkHours, totalWorkMinutes, totalStopsHours, totalStopsMinutes);
            }
            Logger.Log.Info("ARH диаграммы работа-простой: " + (DateTime.Now - _dtLog));
            #endregion

            #region
            _dtLog = DateTime.Now;
            // The causes chart and the diagrams page itself both depend on the journal view. When
            // it is null, no diagrams page is added, even if the work-stop chart was already
            // built.
            if (_mixedDataViews.JournalDataView != null)
            {
                DataTable dtJ = _mixedDataViews.JournalDataView.Table;
                // Stop causes come from the configuration enum at index 3. Each value gets a key
                // made of the Stop text, a colon and the trimmed value name, mapped to a
                // one-element list that holds its count, starting at 0. Names that repeat share
                // one entry.
                Parser.Enum ve = _projectBlock.Beus.Enums[3];
                Dictionary<string, List<double>> dict = new Dictionary<string, List<double>>();
                for (int i = 0; i < ve.Values.Count; i++)
                {
                    ValueEnum getEnumValue = ve.Values[i];
                    if (!dict.ContainsKey(LoadImageFormStrings.Stop + ":" + getEnumValue.Name.Trim()))
                    {
                        List<double> d = new List<double>();
                        d.Add(0);
                        dict.Add(LoadImageFormStrings.Stop + ":" + getEnumValue.Name.Trim(), d);

                    }
                }
                Logger.Log.Info("ARH диаграммы зап. словаря TIME: " + (DateTime.Now - _dtLog));
                _dtLog = DateTime.Now;

                // Column 2 of each journal row is matched against these keys.
                for (int i = 0; i < dtJ.Rows.Count; i++)
                {
                    DataRow dr = dtJ.Rows[i];
                    string stopReason = "";

                    if (dr[2].ToString().Contains(LoadImageFormStrings.Stop))
                    {
                        // Text containing an underscore is trimmed and cut before its first dot,
                        // so "<Stop>:A_B. details" becomes "<Stop>:A_B"; without a dot it stays
                        // whole. Other stop text is only trimmed.
                        if (dr[2].ToString().Contains("_"))// Остановка «Противопожарная защита. Защита агрегатов от горения»
                        {
                            stopReason  = dr[2].ToString().Trim();
                            int indexOfDot = 0;
                            if (stopReason.Contains('.'))
                            {
                                while (stopReason[indexOfDot] != '.')
                                {
                                    indexOfDot = indexOfDot + 1;
                                }
                                stopReason = stopReason.Remove(indexOfDot);
                            }
                        }else
                        {
                            stopReason = dr[2].ToString().Trim(); ;
                        }

                    }
                    // Rows without stop text leave stopReason empty. Text that matches no enum key
                    // is not counted.
                    if (dict.ContainsKey(stopReason))
                    {
                        dict[stopReason][0] += 1;

                    }
                }


                diagramsControl.CrateCausesShutdownsChart(_projectBlock, null, dict);

                Logger.Log.Info("ARH _диаграммы поиск причины TIME: " + (DateTime.Now - _dtLog));
                _dtLog = DateTime.Now;
                // Only creating the page and adding it to the tab control run on the UI thread.
                _tabControlAdvEx.Invoke(new MethodInvoker(() =>
                {
                    TabPageAdv tp6 = new TabPageAdv(LoadImageFormStrings.TabPageName_Diagrams);
                    tp6.Name = LoadImageFormStrings.TabPageName_Diagrams;
                    tp6.ImageIndex = 2;
                    diagramsControl.Dock = DockStyle.Fill;
                    tp6.Controls.Add(diagramsControl);
                    _tabControlAdvEx.TabPages.Add(tp6);

                }));
                Logger.Log.Info("ARH _диаграммы загрузка вкладок: " + (DateTime.Now - _dtLog));
            }
            #endregion
        }

        /// <summary>
        /// Skipped for an empty journal, just as the journal page itself is removed in that case.
        /// </summary>
        private void CreateInvokeCraphsTabPage(GridGroupingControl journalGroupingGrid)
        {
            if (_mixedDataViews.JournalDataView.Table.Rows.Count == 0)
                return;

            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                ZGraph graphAv = new ZGraph(_projectBlock, null);
                // The gap threshold is taken from the settings and passed straight to the graph.
                graphAv.MissingPointInterval = Properties.Settings.Default.MissingPointInterval;
                graphAv.CreateGraphMixedMesures(_mixedDataViews.JournalDataView.Table);
                graphAv.GroupingGrid = journalGroupingGrid;
                graphAv.Dock = DockStyle.Fill;

                TabPageAdv tp2 = new TabPageAdv(LoadImageFormStrings.TabPageName_Charts);
                tp2.ImageIndex = 8;
                tp2.Controls.Add(graphAv);
                _tabControlAdvEx.TabPages.Add(tp2);

            }));
        }

        //поток вкладки Счетчики
        private void StartThread_LoadCounters_TabPage()
        {
            // Parses the counters and sets its flag. It then waits for the settings before
            // choosing a page layout, because both page builders read _settingsDataViews.
            _tCounters = new Thread(delegate()
            {
                _tCounters.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Language);
                _tCounters.CurrentCulture = new CultureInfo(Properties.Settings.Default.Language);
                DateTime _dtLog = DateTime.Now;
                System.Data.DataSet countersDataSet = StandartImage.ParseImageFile(StandartImage.BlockTypes.Counters, ref _imageErrors, _beus, _lImageBlocks);
                Logger.Log.Info("ARH ParseCounters: TIME: " + (DateTime.Now - _dtLog));
                _loadImageStates.IsCountersCompleted = true;
                _settingsLoaded.WaitOne();
                if (countersDataSet != null)
                {
                    // When the DataSet has no tables, only the active energy page is built from
                    // the settings. When the first table has rows, the full counters page is
                    // built. A first table that exists but has no rows adds no page.
                    if (countersDataSet.Tables.Count == 0)
                        CreateInvokeCountersTabPage2();
                    else if (countersDataSet.Tables[0].Rows.Count > 0)
                    {
                        // Three views come from the same DataSet: the first table as it is, the
                        // day-to-day differences of the first table, and the last row of the
                        // second table.
                        DataView dvDayCounter = new DataView(CreateDataTableForDayCounter_IxnomexARH(countersDataSet));
                        DataView dvSumCounter = new DataView(CreateDataTableForSumCounter_IxnomexARH(countersDataSet));
                        DataView dvDiffCounter = new DataView(CreateDataTableForDiffCounter_IxnomexARH(countersDataSet));
                        CreateInvokeCountersTabPage(dvDayCounter, dvSumCounter, dvDiffCounter);
                    }
                }

            });
            _tCounters.Name = "_tCounters";
            _tCounters.IsBackground = true;
            _tCounters.Start();
        }
        /// <summary>
        /// Builds a nested tab control with daily, daily-difference and total sub-pages. It adds an
        /// active energy sub-page when the settings table with the hard-coded name has rows, and
        /// places the whole nested control on one top-level page. Runs inside a blocking Invoke.
        /// </summary>
        public void CreateInvokeCountersTabPage(DataView dvDayCounter, DataView dvSumCounter, DataView dvDiffCounter)
        {
            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                DateTime _dtLog = DateTime.Now;
                TabControlAdvEx tabControlAdvExCounter = new TabControlAdvEx();
                tabControlAdvExCounter.Dock = System.Windows.Forms.DockStyle.Fill;
                tabControlAdvExCounter.InitForTopOrientedTab();

                CounterControl counterControlDay = new CounterControl();
                counterControlDay.GroupingGridDayCounters.DataSource = dvDayCounter;
                counterControlDay.GroupingGridDayCounters.Tag = LoadImageFormStrings.ElectricityMeter_Daily;
                counterControlDay.InitGroupingGridForElectricCounters();
                counterControlDay.CreateBars(dvDayCounter.Table);
                counterControlDay.Dock = DockStyle.Fill;
                TabPageAdv tpDayCounter = new TabPageAdv();
                tpDayCounter.Text = LoadImageFormStrings.TabPageName_Daily;
                tpDayCounter.Name = LoadImageFormStrings.TabPageName_Daily;
                tpDayCounter.Controls.Add(counterControlDay);
                tabControlAdvExCounter.TabPages.Add(tpDayCounter);

                CounterControl counterControlDayDiff = new CounterControl();
                counterControlDayDiff.GroupingGridDayCounters.DataSource = dvDiffCounter;
                counterControlDayDiff.GroupingGridDayCounters.Tag = LoadImageFormStrings.ElectricityMeter_DailyWithoutAccumulation;
                counterControlDayDiff.InitGroupingGridForElectricCounters();
                counterControlDayDiff.CreateBars(dvDiffCounter.Table);
                counterControlDayDiff.Dock = DockStyle.Fill;
                TabPageAdv tpDayCounterDiff = new TabPageAdv();
                tpDayCounterDiff.Text = LoadImageFormStrings.TabPageName_DailyWithoutAccumulation;
                tpDayCounterDiff.Name = LoadImageFormStrings.TabPageName_DailyWithoutAccumulation;
                tpDayCounterDiff.Controls.Add(counterControlDayDiff);
                tabControlAdvExCounter.TabPages.Add(tpDayCounterDiff);


                TabPageAdv tpSumCounter = new TabPageAdv();
                tpSumCounter.Text = LoadImageFormStrings.TabPageName_Total;
                tpSumCounter.Name = LoadImageFormStrings.TabPageName_Total;
                GridGroupingControl GridGroupingSumCounters = new GridGroupingControl();
                GridGroupingSumCounters.DataSource = dvSumCounter;
                GridGroupingSumCounters.Tag = LoadImageFormStrings.ElectricityMeter_Total;
                GridGroupingSumCounters.Dock = DockStyle.Fill;
                GroupingGridInitializer.InitGroupingGridForElectricCounters(ref GridGroupingSumCounters);
                tpSumCounter.Controls.Clear();
                tpSumCounter.Controls.Add(GridGroupingSumCounters);
                tabControlAdvExCounter.TabPages.Add(tpSumCounter);



                // Активная энергия..
                DataView dv = new DataView();
                // Starts from an empty DataView, whose Count is 0. The last settings view whose
                // table has the hard-coded name replaces it.
                _settingsDataViews.SettingsDataViewList.ForEach(view =>
                {
                    if (view.Table.TableName.Equals("1 Измер. параметры - 1.6 Потребление активной энергии"))
                    {
                        dv = view;
                    }
                });

                // The energy values are read by position, from rows 0 to 3 of the view in column
                // 2. The table is therefore expected to hold at least four rows in that order. The
                // date and time columns stay empty in this variant.
                if (dv.Count != 0)
                {
                    TabPageAdv tpAE = new TabPageAdv();
                    tpAE.Text = LoadImageFormStrings.TabPageName_ActiveEnergyConsumption;
                    tpAE.Name = LoadImageFormStrings.TabPageName_ActiveEnergyConsumption;

                    GridGroupingControl GridGroupingAE = new GridGroupingControl();
                    GridGroupingAE.Tag = LoadImageFormStrings.TabPageName_ActiveEnergyConsumption;
                    GridGroupingAE.Dock = DockStyle.Fill;

                    DataSet AE = new DataSet();
                    DataTable AET = new DataTable();
                    DataColumn Column1 = new DataColumn("Период", typeof(System.String));
                    DataColumn Column2 = new DataColumn("Дата", typeof(System.String));
                    DataColumn Column3 = new DataColumn("Время", typeof(System.String));
                    DataColumn Column4 = new DataColumn("Потребление \nактивной энергии", typeof(System.String));
                    AET.Columns.Add(Column1);
                    AET.Columns.Add(Column2);
                    AET.Columns.Add(Column3);
                    AET.Columns.Add(Column4);



                    DataRow newRow1 = AET.NewRow();

                    newRow1["Период"] = "За предыдущие сутки"; 
                    newRow1["Потребление \nактивной энергии"] =
                        dv.ToTable().Rows[0][2].ToString();
                    DataRow newRow2 = AET.NewRow();
                    newRow2["Период"] = "За текущие сутки";
                    newRow2["Потребление \nактивной энергии"] =
                        dv.ToTable().Rows[1][2].ToString();
                    DataRow newRow3 = AET.NewRow();
                    newRow3["Период"] = "За предыдущий месяц";
                    newRow3["Потребление \nактивной энергии"] =
                        dv.ToTable().Rows[2][2].ToString();
                    DataRow newRow4 = AET.NewRow();
                    newRow4["Период"] = "За текущий месяц";
                    newRow4["Потребление \nактивной энергии"] =
                        dv.ToTable().Rows[3][2].ToString();


                    AET.Rows.Add(newRow1);
                    AET.Rows.Add(newRow2);
                    AET.Rows.Add(newRow3);
                    AET.Rows.Add(newRow4);

                    AE.Tables.Add(AET);
                    // The grid is bound to a view over a copy of the four-row table.
                    GridGroupingAE.DataSource = new DataView(AE.Tables[0].Copy());
                    // The caption is filled from the image header fields Hole, Node and Place.
                    GridGroupingAE.TopLevelGroupOptions.CaptionText = string.Format("Журнал данных Потребление активной энергии\nСкважина {0} Куст {1} ЦДНГ {2}", _projectBlock.ImHead.Hole,
                        _projectBlock.ImHead.Node, _projectBlock.ImHead.Place);
                    GroupingGridInitializer.CreateTab(ref GridGroupingAE);
                    tpAE.Controls.Add(GridGroupingAE);
                    tabControlAdvExCounter.TabPages.Add(tpAE);
                }

                // Активная энергия..












                TabPageAdv tpEMeter = new TabPageAdv();
                tpEMeter.Text = LoadImageFormStrings.TabPageName_ElectricityMeter;
                tpEMeter.Name = LoadImageFormStrings.TabPageName_ElectricityMeter;
                tpEMeter.Dock = System.Windows.Forms.DockStyle.Fill;
                tpEMeter.ImageIndex = 10;
                tpEMeter.Controls.Add(tabControlAdvExCounter);
                _tabControlAdvEx.TabPages.Add(tpEMeter);
                Logger.Log.Info("ARH CreateInvokeCountersTabPage: TIME" + (DateTime.Now - _dtLog));
            }
));
        }

        /// <summary>
        /// Synchronous: it returns only after the page has been built on the UI thread.
        /// </summary>
        public void CreateInvokeCountersTabPage2()
        {
            _tabControlAdvEx.Invoke(new MethodInvoker(CreateInvokeCountersTabPage2CM));
        }
        /// <summary>
        /// Runs on the UI thread and builds a counters page that holds only the active energy
        /// sub-page. If no settings view with the hard-coded name has rows, it returns without
        /// adding any page.
        /// </summary>
        private void CreateInvokeCountersTabPage2CM()
        {
            DateTime _dtLog = DateTime.Now;

            // Активная энергия..

            TabControlAdvEx tabControlAdvExCounter = new TabControlAdvEx();

            tabControlAdvExCounter.Dock = System.Windows.Forms.DockStyle.Fill;

            tabControlAdvExCounter.InitForTopOrientedTab();

            TabPageAdv tpAE = new TabPageAdv();
            tpAE.Text = LoadImageFormStrings.TabPageName_ActiveEnergyConsumption;
            tpAE.Name = LoadImageFormStrings.TabPageName_ActiveEnergyConsumption;

            GridGroupingControl GridGroupingAE = new GridGroupingControl();
            GridGroupingAE.Tag = LoadImageFormStrings.TabPageName_ActiveEnergyConsumption;
            GridGroupingAE.Dock = DockStyle.Fill;

            DataSet AE = new DataSet();
            DataTable AET = new DataTable();
            DataColumn Column1 = new DataColumn("Период", typeof(System.String));
            DataColumn Column2 = new DataColumn("Дата", typeof(System.String));
            DataColumn Column3 = new DataColumn("Время", typeof(System.String));
            DataColumn Column4 = new DataColumn("Потребление \nактивной энергии", typeof(System.String));
            AET.Columns.Add(Column1);
            AET.Columns.Add(Column2);
            AET.Columns.Add(Column3);
            AET.Columns.Add(Column4);

            // Активная энергия из параметров..
            Thread.Sleep(1000);

            // Performs the same search as CreateInvokeCountersTabPage; when several views match,
            // the last one is used.
            DataView dv = new DataView();

            _settingsDataViews.SettingsDataViewList.ForEach(view => 
            { 
                if (view.Table.TableName.Equals("1 Измер. параметры - 1.6 Потребление активной энергии"))
                {
                    dv = view;
                }
            });

            if (dv.Count == 0) return;

            DataRow newRow1 = AET.NewRow();
            DataRow newRow2 = AET.NewRow();
            DataRow newRow3 = AET.NewRow();
            DataRow newRow4 = AET.NewRow();

            // Добавим дату и время..........

            string date0 = _projectBlock.ImHead.ReadDateKSU.ToString("dd.MM.yyyy");
            // All four rows take their date and time from ReadDateKSU, which the journal thread
            // set from the last journal row. They are formatted with the dd.MM.yyyy and HH:mm:ss
            // patterns, and the energy values are again read from rows 0 to 3, column 2.
            string time0 = _projectBlock.ImHead.ReadDateKSU.ToString("HH:mm:ss");

            newRow1["Период"] = "За предыдущие сутки";
            newRow1["дата"] = date0;
            newRow1["Время"] = time0;

            newRow1["Потребление \nактивной энергии"] =
                        dv.ToTable().Rows[0][2].ToString();
            
            newRow2["Период"] = "За текущие сутки";
            newRow2["дата"] = date0;
            newRow2["Время"] = time0;
            newRow2["Потребление \nактивной энергии"] =
                        dv.ToTable().Rows[1][2].ToString();
            
            newRow3["Период"] = "За предыдущий месяц";
            newRow3["Дата"] = date0;
            newRow3["Время"] = time0;
            newRow3["Потребление \nактивной энергии"] =
                        dv.ToTable().Rows[2][2].ToString();
           
            newRow4["Период"] = "За текущий месяц";
            newRow4["Дата"] = date0;
            newRow4["Время"] = time0;
            newRow4["Потребление \nактивной энергии"] =
                        dv.ToTable().Rows[3][2].ToString();


            AET.Rows.Add(newRow1);
            AET.Rows.Add(newRow2);
            AET.Rows.Add(newRow3);
            AET.Rows.Add(newRow4);

            AE.Tables.Add(AET);
            GridGroupingAE.DataSource = new DataView(AE.Tables[0].Copy());
            GridGroupingAE.TopLevelGroupOptions.CaptionText = string.Format("Журнал данных Потребление активной энергии\nСкважина {0} Куст {1} ЦДНГ {2}", _projectBlock.ImHead.Hole,
                _projectBlock.ImHead.Node, _projectBlock.ImHead.Place);
            GroupingGridInitializer.CreateTab(ref GridGroupingAE);
            tpAE.Controls.Add(GridGroupingAE);
            tabControlAdvExCounter.TabPages.Add(tpAE);


            // Активная энергия..
            


            TabPageAdv tpEMeter = new TabPageAdv();
            tpEMeter.Text = LoadImageFormStrings.TabPageName_ElectricityMeter;
            tpEMeter.Name = LoadImageFormStrings.TabPageName_ElectricityMeter;
            tpEMeter.Dock = System.Windows.Forms.DockStyle.Fill;
            tpEMeter.ImageIndex = 10;
            tpEMeter.Controls.Add(tabControlAdvExCounter);
            _tabControlAdvEx.TabPages.Add(tpEMeter);
            Logger.Log.Info("ARH CreateInvokeCountersTabPage: TIME" + (DateTime.Now - _dtLog));
        }

        #endregion

        #region Служебные функции с вкладкой Счетчики

        /// <summary>
        /// Copies the first table without its TYPE column, so the DataSet's own table is left
        /// untouched. Returns an empty DataTable when there is no table or no rows.
        /// </summary>
        private DataTable CreateDataTableForDayCounter_IxnomexARH(DataSet ds)
        {

            #region …
            if (ds.Tables.Count == 0)
                return new DataTable();
            DataTable refTable = ds.Tables[0].Copy();
            if (refTable.Rows.Count == 0)
                return new DataTable();
            refTable.Columns.Remove("TYPE");
            return refTable;
            #endregion



        }

        /// <summary>
        /// Keeps only the last row of the second table: with 5 rows, four RemoveAt(0) calls leave
        /// the fifth. A table with no rows stays empty. A second table is expected whenever any
        /// table exists.
        /// </summary>
        private DataTable CreateDataTableForSumCounter_IxnomexARH(DataSet ds)
        {
            if (ds.Tables.Count == 0)
                return new DataTable();
            DataTable refTable = ds.Tables[1].Copy();
            int count = refTable.Rows.Count;
            for (int i = 0; i < count - 1; i++)
                refTable.Rows.RemoveAt(0);
            refTable.Columns.Remove("TYPE");
            return refTable;
        }

        /// <summary>
        /// Returns one row for each pair of consecutive rows. Columns 0 and 1 come from the later
        /// row, and columns 2 to 5 are the later value minus the earlier one, rounded to three
        /// decimals. For example, 100.5 followed by 103.25 gives 2.75. So n rows give n−1 rows, and
        /// columns 2 to 5 have to convert to double.
        /// </summary>
        private DataTable CreateDataTableForDiffCounter_IxnomexARH(DataSet ds)
        {
            if (ds.Tables.Count == 0)
                return new DataTable();

            DataTable refTable = ds.Tables[0].Copy();
            if (refTable.Rows.Count == 0)
                return new DataTable();
            refTable.Columns.Remove("TYPE");

            // Clone copies only the schema, so diffTable starts empty with the same columns.
            DataTable diffTable = refTable.Clone();
            for (int i = 1; i < refTable.Rows.Count; i++)
            {
                DataRow row = diffTable.NewRow();
                if (i == 0)
                {
                    row[0] = refTable.Rows[i][0];
                    row[1] = refTable.Rows[i][1];
                    row[2] = refTable.Rows[i][2];
                    row[3] = refTable.Rows[i][3];
                    row[4] = refTable.Rows[i][4];
                    row[5] = refTable.Rows[i][5];
                }
                else
                {
                    row[0] = refTable.Rows[i][0];
                    row[1] = refTable.Rows[i][1];
                    row[2] = Math.Round((Convert.ToDouble(refTable.Rows[i][2]) - Convert.ToDouble(refTable.Rows[i - 1][2])), 3);
                    row[3] = Math.Round((Convert.ToDouble(refTable.Rows[i][3]) - Convert.ToDouble(refTable.Rows[i - 1][3])), 3);
                    row[4] = Math.Round((Convert.ToDouble(refTable.Rows[i][4]) - Convert.ToDouble(refTable.Rows[i - 1][4])), 3);
                    row[5] = Math.Round((Convert.ToDouble(refTable.Rows[i][5]) - Convert.ToDouble(refTable.Rows[i - 1][5])), 3);
                }
                diffTable.Rows.Add(row);
            }
            return diffTable;
        }
        #endregion

        #region Служебные функции

        /// <summary>
        /// Метод получения заголовка файла образа
        /// </summary>
        /// <returns>объект содержащий заголовок</returns>
        private ImageHead GetImageHead()
        {
            // Only ImageExeption becomes an error entry with a null result. Any other exception
            // passes on to the caller of LoadImageFile.
            try
            {
                return new ImageHead(_stream);
            }
            catch (ImageExeption e)
            {
                // The message is built from the header label, the localized reading-error text and
                // the exception's message.
                string error = String.Format("{0:S}." + LoadImageFormStrings.ErrorHeaderReading + "{1:s}", LoadImageFormStrings.ImageHeader, e.Message);
                ErrorDescription ed = new ErrorDescription(ErrorDescription.ErrorType.ERROR_TYPE_2, error);
                _imageErrors.Add(ed);
                return null;
            }
        }

        /// <summary>
        /// Метод получения блока проекта
        /// </summary>
        private ProjectBlock GetProjectBlock(ImageHead imageHead)
        {
            // Builds the ProjectBlock and sets _beus. It returns null, after adding error entries
            // to _imageErrors, in three cases: no matching configuration, a selection dialog
            // closed without a choice, or a single match that carries ERROR_TYPE_2 errors.
            ProjectBlock projectBlock = new ProjectBlock();
            projectBlock.FileName = _fileName;
            projectBlock.ImHead = imageHead;

            List<Beus> beusList = FindConfigFiles(imageHead);

            if (beusList.Count == 0)
            {
                string error = string.Format("{0:S}." + LoadImageFormStrings.ConfigurationFileNotFound_Format, LoadImageFormStrings.ConfigurationFile, imageHead.ISA2STR);
                ErrorDescription ed = new ErrorDescription(ErrorDescription.ErrorType.ERROR_TYPE_2, error);
                _imageErrors.Add(ed);
                return null;
            }
            else if (beusList.Count > 1)
            {
                // When more than one configuration matches the header, the user picks one in a
                // modal dialog.
                SelectConfigs selectConfigsForm = new SelectConfigs(beusList);
                selectConfigsForm.ShowDialog();

                _beus = selectConfigsForm.SelectedBeus;
                if (_beus == null)
                {
                    string error = string.Format("{0:S}." + LoadImageFormStrings.ConfigurationFileNotFound_Format, LoadImageFormStrings.ConfigurationFile, imageHead.ISA2STR);
                    ErrorDescription ed = new ErrorDescription(ErrorDescription.ErrorType.ERROR_TYPE_2, error);
                    _imageErrors.Add(ed);
                    return null;
                }
            }
            else if (beusList.Count == 1)
            {
                _beus = beusList[0];
                // A single match that carries type-2 errors adds two entries: one naming the file,
                // and one stating that it contains errors.
                if ((beusList.Count == 1) && (beusList[0].ErrorList.ContainErrors(ErrorDescription.ErrorType.ERROR_TYPE_2)))
                {
                    string error = string.Format("{0:S}. {1:s}", LoadImageFormStrings.ConfigurationFile, _beus.FileName);
                    ErrorDescription ed = new ErrorDescription(ErrorDescription.ErrorType.ERROR_TYPE_2, error);
                    _imageErrors.Add(ed);

                    error = string.Format("{0:S}." + LoadImageFormStrings.ConfiguratioFileContainsErrors, LoadImageFormStrings.ConfigurationFile);
                    ed = new ErrorDescription(ErrorDescription.ErrorType.ERROR_TYPE_2, error);
                    _imageErrors.Add(ed);
                    return null;
                }
            }

            // Reached only when _beus is non-null.
            projectBlock.Beus = _beus;
            return projectBlock;
        }

        /// <summary>
        /// Метод получения заголовков блоков 
        /// </summary>
        private List<string> GetImageBlocks()
        {
            // ReadBloks returns the blocks as strings, and the stream is closed right after. From
            // here on the worker threads use only these strings, never the file.
            List<string> lImagesBlocks = ImageTools.ReadBloks(_stream);

            //удаляем заголовок (нулевой блок)
            lImagesBlocks.RemoveAt(0);

            _stream.Flush();
            _stream.Close();

            return lImagesBlocks;
        }

        /// <summary>
        /// Метод поиска подходящих конфигурационных файлов по заголовку образа
        /// </summary>
        /// <param name="ih">объект с заголовком файла-образа</param>
        /// <returns>лист подходящих файлов-конфигурации</returns>
        private List<Beus> FindConfigFiles(ImageHead ih)
        {
            List<string> filePaths = new List<string>();

            List<Beus> returned = new List<Beus>();

            // Folders that do not exist are skipped. Only the *.xml files directly inside each
            // folder are listed, not files in subfolders.
            foreach (string path in _config.FoldersXML)
            {
                if (Directory.Exists(path))
                {
                    string[] actual = Directory.GetFiles(path, "*.xml");
                    filePaths.AddRange(actual);
                }
            }

            foreach (string configFile in filePaths)
            {
                // Each candidate file has only its header read at first. The full XML parse runs
                // only when the header's ISA equals the image's, so a file that does not match
                // costs just the header read.
                Beus eb = new Beus(configFile);
                eb.ReadConfigHeader();
                if (ih.ISA == eb.IDD.ISA)
                {
                    eb.ParserXML();
                    returned.Add(eb);
                }
            }
            return returned;
        }
        #endregion



        #endregion
    }
}
