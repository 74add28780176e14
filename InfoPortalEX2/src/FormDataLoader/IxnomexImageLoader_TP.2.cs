/*
 * Loads a device image file into a shared Syncfusion tab control as a set of data pages. Init
 * opens the file and prepares the error list, the state flags and a 2000 ms polling timer.
 * LoadImageFile then reads the header, matches it against XML configurations in the configured
 * folders, reads the raw block list, may ask the user to pick a journal slice, and starts four
 * loaders. Each loader parses its data through StandartImage on a pool thread, builds its page on
 * the tab control's thread through Invoke, and sets a flag on _loadImageStates. The journal loader
 * waits for the settings flag before it builds the diagrams, then starts the timer, which waits
 * for all flags before it links pages together and raises LoadCompleted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using brasavel;
using brasavel.CustomGUIComponent;
using brasavel.IxnomexEHFParserWrapper;
using brasavel.ParametersGridControl;
using brasavel.SettingsGridControl;
using InfoPortalEX2.LocalizationStringsResources;
using InfoPortalEX2.Properties;
using image;
using Parser;
using Settings;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;

namespace InfoPortalEX2.FormDataLoader
{
    /// <summary>
    /// One instance holds the state of a single load; Init must run before LoadImageFile, because
    /// the constructor leaves the stream, the timer and the state object unset.
    /// </summary>
    public class IxnomexImageLoader_TP
    {
        #region Поля

        /// <summary>
        /// Имя файла загружаемого образа.
        /// </summary>
        private string _fileName;
        /// <summary>
        /// Десширение файла.
        /// </summary>
        private string _fileExtension;
        /// <summary>
        /// Список ошибок при разборе файла.
        /// </summary>
        private ErrorList _imageErrors;
        /// <summary>
        /// Конфигурация прибора.
        /// </summary>
        private Beus _beus;
        /// <summary>
        /// Панель для добавления окон образа.
        /// </summary>
        private TabControlAdvEx _tabControlAdvEx;
        /// <summary>
        /// Настройки(класс работающий напрямую с settings.xml).
        /// </summary>
        private Setting _config;
        /// <summary>
        /// Рабочая область для всех блоков образа
        /// </summary>
        private ProjectBlock _projectBlock;
        /// <summary>
        /// Поток содержащий данные загружаемого файла
        /// </summary>
        private Stream _stream;
        /// <summary>
        /// список изображений блоков данных ЭТАЛОН АРХ
        /// </summary>
        private List<string> _lImageBlocks;
        /// <summary>
        /// The journal loader copies this value into StandartImage.IsDebugMode just before it
        /// parses the mixed data, so it must be set before LoadImageFile starts that loader.
        /// </summary>
        private bool _isDebugMode;
        /// <summary>
        /// Набор преобразованных данных из всех блоков данных ЭТАЛОН АРХ(кроме блоков параметров и настроек)
        /// </summary>
        private MixedDataViews _mixedDataViews;
        /// <summary>
        /// Набор преобразованных данных из блоков параметров и настроек ЭТАЛОН АРХ
        /// </summary>
        private SettingsDataViews _settingsDataViews;
        /// <summary>
        /// Основной поток для создания и заполнения грида журнала и графиков.
        /// </summary>
        private Thread _tJournal_SettCh_StSt_Dgrm_Graphs;
        /// <summary>
        /// Поток для создания и заполнения грида параметров и настроек.
        /// </summary>
        private Thread _tSettingsParameters;
        /// <summary>
        /// Поток для создания и заполнения грида с пусками параметров.
        /// </summary>
        private Thread _tLaunches;
        /// <summary>
        /// Поток для создания и заполнения грида с быстрыми трендами.
        /// </summary>        
        private Thread _tFastTrends;
        /// <summary>
        /// Поток для создания и заполнения грида с счётчиками.
        /// </summary>
        private Thread _tCounters;
        /// <summary>
        /// Таймер для отслеживания загруженности всех данных.
        /// </summary>
        private System.Timers.Timer _tmrLoadCompleted;
        /// <summary>
        /// Состояния загрузки всех данных.
        /// </summary>
        private LoadImageState_TP _loadImageStates;
        #endregion

        #region Свойства

        #region Прочитанные ошибки загрузки образа

        /// <summary>
        /// Получить список ошибок.
        /// </summary>
        public ErrorList ImageErrors
        {
            // Returns null before Init. After Init it is the list the parsing steps receive by
            // ref, so reading it while loaders still run can show only part of the errors.
            get { return _imageErrors; }
        }

        #endregion

        #region Режим отладки

        /// <summary>
        /// Получить или установить режим отладки.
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

        #endregion

        #region События

        /// <summary>
        /// Событие конца загрузки всех данных в TabControl.
        /// </summary>
        public event EventHandler LoadCompleted;

        #endregion

        #region Конструкторы

        /// <summary>
        /// Конструктор по умолчанию.
        /// Устанавливает начальные значения.
        /// </summary>
        public IxnomexImageLoader_TP()
        {
            // Only names, errors, configuration and the project block are reset here; the stream,
            // timer and state object stay null until Init.
            _fileName = string.Empty;
            _fileExtension = string.Empty;
            _imageErrors = null;
            _beus = null;
            _tabControlAdvEx = null;
            _config = null;
            _projectBlock = null;
        }

        #endregion

        #region Инициализация полей выполняемая перед загрузкой данных образа с устройства

        /// <summary>
        /// Задаёт первоначальные значения полям объекта.
        /// </summary>
        /// <param name="fileName">Имя файла.</param>
        /// <param name="setting">Настройки устройства.</param>
        /// <param name="tabControlAdvEx">Общий TabControl для добавления всех данных.</param>
        public void Init(string fileName, Setting setting, ref TabControlAdvEx tabControlAdvEx)
        {
            // Path.GetExtension returns an empty string when the name has no extension.
            _fileExtension = Path.GetExtension(fileName);
            _fileName = fileName;
            _imageErrors = new ErrorList();
            _config = setting;
            // Only the reference passed in is stored, so pages added later go into that control
            // even if the caller's variable is reassigned afterwards.
            _tabControlAdvEx = tabControlAdvEx;
            _projectBlock = new ProjectBlock();

            // The file stays open until GetImageBlocks closes it, or until LoadImageFile closes it
            // when reading the header or finding the configuration fails; File.OpenRead throws if
            // the file cannot be opened.
            _stream = File.OpenRead(fileName);

            // A fresh state object per Init means completion flags from an earlier load on the
            // same instance do not carry over.
            _loadImageStates = new LoadImageState_TP();

            // System.Timers.Timer raises Elapsed on a pool thread, which is why the handler
            // reaches the tab control only through Invoke; it is started at the end of the journal
            // loader, not here.
            _tmrLoadCompleted = new System.Timers.Timer();
            _tmrLoadCompleted.Interval = 2000;
            _tmrLoadCompleted.Elapsed += _tmrAllCompleted_Elapsed;
        }

        #endregion

        #region Workers одного
        
        /// <summary>
        /// Set to 1 the first time the settings-change page is inserted; nothing in this class sets
        /// it back to 0, so one loader instance inserts that page at most once.
        /// </summary>
        private int flg = 0;

        /// <summary>
        /// Обрабатывает ряд событий по окончании потоков. Сохраняет обработанные данные в TabControl.
        /// </summary>
        /// <param name="source">Таймер</param>
        /// <param name="e">Необходимые для таймера параметы</param>
        private void _tmrAllCompleted_Elapsed(object source, System.Timers.ElapsedEventArgs e)
        {
            // Timer ticks run on pool threads, so the application language is applied here just as
            // each loader does it at its start.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Language);
            Thread.CurrentThread.CurrentCulture = new CultureInfo(Properties.Settings.Default.Language);

            // While any loader is unfinished the tick does nothing and the timer fires again after
            // another 2000 ms.
            if (_loadImageStates.IsAllCompleted)
            {
                // Stopping first keeps further ticks from repeating the completion work while this
                // one runs.
                _tmrLoadCompleted.Stop();

                TabPageAdv[] pages = null;
                // The page list is copied into an array on the UI thread, so the loop below can
                // read it on the timer thread without touching the control's collection directly.
                _tabControlAdvEx.Invoke(new MethodInvoker(() => { pages = _tabControlAdvEx.TabPages.Cast<TabPageAdv>().ToArray(); }));
                foreach (TabPageAdv tp in pages)
                {

                    // Each page added by this loader holds its content as the first child control,
                    // which is what the type checks below rely on.
                    if (tp.Controls[0] is SettingsControl)
                    {
                        // The settings page exists only when the settings views were not empty,
                        // and the change grid is added only when the mixed parse produced change
                        // rows.
                        if(_mixedDataViews.SettingsChangesDataView.Table.Rows.Count > 0 && flg == 0)
                        {
                            flg = 1;
                            // The grid is built and inserted on the UI thread because it becomes a
                            // child of the settings control's inner tab control.
                            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
                            {
                                SettingsControl settingsControl = tp.Controls[0] as SettingsControl;
                                TabPageAdvEx tabPageAdvEx = new TabPageAdvEx();
                                tabPageAdvEx.Text = _mixedDataViews.SettingsChangesDataView.Table.TableName;
                                tabPageAdvEx.Name = _mixedDataViews.SettingsChangesDataView.Table.TableName;
                                GridGroupingControl settingsChangesGridGroupingControl = new GridGroupingControl();
                                settingsChangesGridGroupingControl.Dock = DockStyle.Fill;
                                settingsChangesGridGroupingControl.DataSource = _mixedDataViews.SettingsChangesDataView;
                                settingsChangesGridGroupingControl.Tag = _mixedDataViews.SettingsChangesDataView.Table.TableName;
                                tabPageAdvEx.Controls.Add(settingsChangesGridGroupingControl);
                                // The grid is configured before it is inserted at index 0 and
                                // selected, so the change list becomes the first inner page the
                                // user sees.
                                settingsControl.InitSettingChangingGrid_IxnomexARH(settingsChangesGridGroupingControl);
                                settingsControl.TabControlAdvEx.TabPages.Insert(0, tabPageAdvEx);
                                settingsControl.TabControlAdvEx.SelectedTab = tabPageAdvEx;
                            }));
                        }
                    }

                    // The launches page exists only when CreateLaunchesAV returned entries; the
                    // journal view is handed over only now, after the journal loader has filled
                    // it.
                    if (tp.Controls[0] is LaunchesControl)
                    {
                        _tabControlAdvEx.Invoke(new MethodInvoker(() =>
                            {
                                LaunchesControl launchesControl = tp.Controls[0] as LaunchesControl;
                                launchesControl.AssociateDateTimeWithJournal_IXNOMEX(_mixedDataViews.JournalDataView);
                            }));
                    }
                }

                // The final error list is attached to the project block and the block is stored in
                // Tag again, so LoadCompleted handlers can read both from the sender.
                _projectBlock.LError = _imageErrors;
                _tabControlAdvEx.Tag = _projectBlock;
                // The event is raised on the UI thread with the tab control as sender; an
                // exception from a handler is logged and swallowed so the reset below still runs.
                if (LoadCompleted != null)
                {
                    _tabControlAdvEx.Invoke(new MethodInvoker(() =>
                    {
                        try
                        {
                            LoadCompleted.Invoke(_tabControlAdvEx, new EventArgs());
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Info("ARH LoadCompleted handler error: " + ex.ToString());
                            
                        }
                    }));
                }
                // The flag is cleared and the block list emptied once every loader has finished
                // with the shared block strings.
                _loadImageStates.IsAllCompleted = false;
                _lImageBlocks.Clear();
            }
        }

        #endregion

        #region Workers двух

        /// <summary>
        /// Загружает образ в TabControl.
        /// </summary>
        /// <returns>
        /// Возвращает True если образ ЭТАЛОН АРХ загружен в TabControl и False в противном случае.
        /// </returns>
        public bool LoadImageFile()
        {
            // Each stage is timed and logged with the working set; WorkingSet64 / 1000 is long
            // division done before the conversion to double, so 123456789 bytes logs as 123456.
            DateTime _dtLog = DateTime.Now;

            ImageHead imageHead = GetImageHead();
            // GetImageHead has already added the error to _imageErrors; the stream is closed here
            // because no later step will read it.
            if (imageHead == null) { _stream.Close(); return false; }

            Process currentProcess = Process.GetCurrentProcess();
            double Memory = currentProcess.WorkingSet64 / 1000;
            Logger.Log.Info("ARH GetImageHead() TIME: " + (DateTime.Now - _dtLog).ToString() + " MEM: " + Memory.ToString());
            _dtLog = DateTime.Now;

            // GetProjectBlock also sets _beus, which every later parse step uses, and may show a
            // configuration selection dialog.
            _projectBlock = GetProjectBlock(imageHead);
            if (_projectBlock == null) { _stream.Close(); return false; }
            // Storing the block in Tag now lets CreateInvokeLaunchesTabPage read it from Tag on
            // the UI thread later.
            _tabControlAdvEx.Tag = _projectBlock;
            Memory = currentProcess.WorkingSet64 / 1000;
            Logger.Log.Info("ARH GetProjectBlock() TIME: " + (DateTime.Now - _dtLog).ToString() + " MEM: " + Memory.ToString());
            _dtLog = DateTime.Now;

            // GetImageBlocks closes the stream and drops the first block read, so a count of 0
            // here means no data blocks were left after the header.
            _lImageBlocks = GetImageBlocks();
            if (_lImageBlocks.Count == 0) return false;
            Memory = currentProcess.WorkingSet64 / 1000;
            Logger.Log.Info("ARH GetImageBlocks() TIME: " + (DateTime.Now - _dtLog).ToString() + " MEM: " + Memory.ToString());
            _dtLog = DateTime.Now;

            //автоматическое разделение обрабатываемых данных из ФО блоков Журнал, Счётчики, Мгновенные и Иные величины по кол-ву строк для корректной обработки больших объемов данных
            List<ARH_JournalBlockInfo> JournalBlocks = StandartImage.GetJournalBlockPartsByMaxRowsCount(_beus, _lImageBlocks, Properties.Settings.Default.MaxOpenJournalRows, ref _imageErrors);
            ARH_JournalBlockInfo selectedJournalBlockInfo = null;
            Memory = currentProcess.WorkingSet64 / 1000;
            Logger.Log.Info("ARH GetJournalBlockPartsByMaxRowsCount() TIME: " + (DateTime.Now - _dtLog).ToString() + " MEM: " + Memory.ToString());
            if (JournalBlocks != null)
            {
                // The dialog is modal: OK takes the chosen part, Cancel ends the load and returns
                // false, and any other result goes on with a null selection.
                SelectJournalBlockForm dlg = new SelectJournalBlockForm();
                dlg.Text = "Выберите блок данных журнала для открытия, кратно " + Properties.Settings.Default.MaxOpenJournalRows.ToString() + " строк:";
                dlg.LoadForm(JournalBlocks);
                dlg.ShowDialog();

                if (dlg.DialogResult == DialogResult.OK)
                    selectedJournalBlockInfo = dlg.SelectedJournalBlockInfo;
                else if (dlg.DialogResult == DialogResult.Cancel)
                {
                    dlg.Dispose();
                    _lImageBlocks.Clear();
                    _lImageBlocks = null;
                    // Forces a collection so the block strings released just above are freed at
                    // once instead of at the next automatic collection.
                    GC.Collect();
                    return false;
                }
                dlg.Dispose();
            }

            // The journal loader starts first and adds the journal page on the calling thread; the
            // other three are queued to the pool, and this method returns true before any of them
            // ends, so completion is reported only through LoadCompleted.
            StartThread_Load_Journal_SettCh_StSt_Dgrm_Graphs_TabPages(selectedJournalBlockInfo);
            StartThread_LoadSettings_Parameters_TabPage();
            StartThread_LoadLaunches_TabPage();
            StartThread_LoadCounters_TabPage();

            return true;
        }

        #endregion

        #region Потоки работающие параллельно с другими потоками

        #region ФО блоки: Журнал, Смена настроек, Пуски СНВ, Дискретные параметры, Счётчики

        /// <summary>
        /// Builds the empty mixed views and the journal page on the calling thread, then queues the
        /// work that fills them; because the page is added without Invoke, this must run on the
        /// thread that owns the tab control.
        /// </summary>
        private void StartThread_Load_Journal_SettCh_StSt_Dgrm_Graphs_TabPages(ARH_JournalBlockInfo selectedJournalBlockInfo)
        {
            DateTime _dtLog = DateTime.Now;

            // Creates the view structure only; rows are filled later on the pool thread by
            // LoadMixedDataViewsAV, so the grid shows data as it arrives.
            _mixedDataViews = StandartImage.CreateMixedDataViewsShemeAV(_beus, _lImageBlocks, ref _imageErrors);

            JournalControl journalControl = new JournalControl();
            journalControl.Dock = DockStyle.Fill;
            journalControl.GroupingGrid.DataSource = _mixedDataViews.JournalDataView;
            // The configuration file name, without its folder, is the key under which colors,
            // visible columns and filter buttons are saved, so each configuration restores its own
            // journal layout.
            journalControl.DeserializeColorsSetting(Path.GetFileName(_beus.FileName));
            journalControl.GroupingGrid.QueryCellStyleInfo += new GridTableCellStyleInfoEventHandler(journalControl.GridGroupingForMixed_QueryCellStyleInfo_IxnomexARH);
            journalControl.GroupingGrid.QueryCoveredRange += new GridTableQueryCoveredRangeEventHandler(journalControl.GridGroupingForMixed_QueryCoveredRange_IxnomexARH);
            journalControl.GroupingGrid.Tag = InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_Journal;
            journalControl.InitGroupingGridForMixedJournal_IxnomexARH();
            journalControl.DeserializeJournalVisibleColumns(Path.GetFileName(_beus.FileName));
            journalControl.filterButtonsToolStrip.DeserializeFilterButtons(Path.GetFileName(_beus.FileName));

            TabPageAdv tpJournal = new TabPageAdv(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_Journal);
            tpJournal.Name = InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_Journal;
            tpJournal.ImageIndex = 9;
            // The journal page is added and selected before any data is loaded, so it is the first
            // page the user sees.
            _tabControlAdvEx.TabPages.Add(tpJournal);
            _tabControlAdvEx.SelectedTab = tpJournal;
            tpJournal.Controls.Add(journalControl);
            
            Logger.Log.Info("ARH LoadJournal_TabPage TIME: " + (DateTime.Now - _dtLog).ToString());

            int _workerThreadsMin, _completionPortThreadsMin;
            // The worker minimum is raised to 5 while the completion port minimum is kept, so the
            // four queued loaders can start at once instead of waiting for the pool to add threads
            // one by one.
            ThreadPool.GetMinThreads(out _workerThreadsMin, out _completionPortThreadsMin);
            ThreadPool.SetMinThreads(5, _completionPortThreadsMin);
            Thread.Sleep(20);
            ThreadPool.QueueUserWorkItem(delegate(object notUsed)
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Language);
                Thread.CurrentThread.CurrentCulture = new CultureInfo(Properties.Settings.Default.Language);

                // _dtLog is the outer local captured by the closure, so this lambda reuses the
                // variable the synchronous part logged with.
                _dtLog = DateTime.Now;

                // These are static settings on StandartImage, set right before the mixed parse so
                // it sees the current row limit, date-error option, debug mode and settings mode.
                StandartImage.MaxCountMixedJournalRow = Properties.Settings.Default.MaxOpenJournalRows;
                StandartImage.IsShowDateTimeErrorsJournalRows = Properties.Settings.Default.ShowDateTimeErrorsJournalRows;
                StandartImage.IsDebugMode = _isDebugMode;
                StandartImage.IsSynetiaSettings = Properties.Settings.Default.IsSynetiaSettings;
                StandartImage.LoadMixedDataViewsAV(_beus, _mixedDataViews, _lImageBlocks, ref _imageErrors, selectedJournalBlockInfo);
                // With no journal rows the empty journal page is removed; otherwise column 1 of
                // the last row is cast to DateTime, so that column must hold a DateTime there.
                if (_mixedDataViews.JournalDataView.Table.Rows.Count == 0)
                {
                    _tabControlAdvEx.Invoke(new MethodInvoker(() =>
                    {
                        _tabControlAdvEx.TabPages.Remove(tpJournal);
                    }));
                }
                else
                {
                    //Ищем дату и время чтения журнала
                    DateTime dt = (DateTime)_mixedDataViews.JournalDataView.Table.Rows[_mixedDataViews.JournalDataView.Table.Rows.Count - 1][1];
                    // The time of the last journal row is stored as ReadDateKSU in the image
                    // header of the project block.
                    _projectBlock.ImHead.ReadDateKSU = dt;
                }
                // The flag is set before the start/stop, diagrams and charts pages are built; the
                // timer cannot act on it early because it is started only at the end of this
                // lambda.
                _loadImageStates.IsMixedCompleted = true;
                Logger.Log.Info("ARH LoadMixedDataViewsAV TIME: " + (DateTime.Now - _dtLog).ToString());

                _dtLog = DateTime.Now;
                // Runs before the wait below because it reads only the mixed views.
                CreateInvokeStartStopsTabPage();
                Logger.Log.Info("ARH LoadStartStops_TabPage TIME: " + (DateTime.Now - _dtLog).ToString());

                while (!_loadImageStates.IsSettingsCompleted) Thread.Sleep(20);
                _dtLog = DateTime.Now;
                CreateInvokeDiagramsTabPage();
                Logger.Log.Info("ARH LoadDiagrams_TabPage TIME: " + (DateTime.Now - _dtLog).ToString());

                _dtLog = DateTime.Now;
                // The journal grid is handed to the charts so they can work with the same grid the
                // journal page shows.
                CreateInvokeCraphsTabPage(journalControl.GroupingGrid);
                Logger.Log.Info("ARH LoadCraphs_TabPage TIME: " + (DateTime.Now - _dtLog).ToString());

                // Starting the timer last means the completion handler cannot run before every
                // page built by this loader has been added.
                _tmrLoadCompleted.Start();

            }); //end LoadJournalDetailsGroupingGrid worker
        }

        #endregion

        #region ФО блоки: Параметры и настройки

        /// <summary>
        /// Запускает потоки для обработки: 
        /// 1. данных блоков Параметры и Настройки.
        /// </summary>
        private void StartThread_LoadSettings_Parameters_TabPage()
        {
            // Parses the settings and parameters, adds their pages, then parses the fast trends in
            // the same pool thread.
            ThreadPool.QueueUserWorkItem(delegate(object notUsed)
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Language);
                Thread.CurrentThread.CurrentCulture = new CultureInfo(Properties.Settings.Default.Language);

                DateTime _dtLog = DateTime.Now;
                _settingsDataViews = StandartImage.LoadSettingsDataViewsAV(_beus, _lImageBlocks, ref _imageErrors);
                Logger.Log.Info("ARH LoadSettingsDataViewsAV TIME: " + (DateTime.Now - _dtLog).ToString());

                // Both pages are created only when at least one settings view was produced; an
                // empty or null list means neither page is added.
                if (_settingsDataViews.SettingsDataViewList != null && _settingsDataViews.SettingsDataViewList.Count != 0)
                {
                    CreateInvokeSettingsTabPage();
                    CreateInvokeParametersTabPage();
                }
                // Set whether or not pages were made, and only after the synchronous Invoke calls
                // above, so the journal loader waiting for this flag sees the pages and the
                // settings views in place.
                _loadImageStates.IsSettingsCompleted = true;

                _dtLog = DateTime.Now;
                // The fast trends are parsed after the settings flag, so the journal loader's
                // diagrams do not wait for this parse.
                List<DataForFastTrends> lDFFT = StandartImage.CreateFastTrandsWindow(_beus, _lImageBlocks, ref _imageErrors);
                Logger.Log.Info("ARH LoadFastTrends_TabPage TIME: " + (DateTime.Now - _dtLog).ToString());
                // The flag is set before the fast-trend page is created below.
                _loadImageStates.IsFastTrendsCompleted = true;

                if (lDFFT != null && lDFFT.Count != 0)
                {
                    CreateInvokeFastTrendsTabPage(lDFFT);
                }

            }); //endLoadSettingsAndParameters_TabPage worker
        }

        /// <summary>
        /// Создаёт и заполняет новый TabPage данными обработанного блока Настройки.
        /// </summary>
        private void CreateInvokeSettingsTabPage()
        {
            // Invoke blocks the pool thread until the UI thread has run the lambda, so the page
            // exists when this method returns.
            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                DateTime _dtLog = DateTime.Now;

                SettingsControl settingsControl = new SettingsControl();
                // The settings control receives the project block and every settings view, one
                // view per settings table.
                settingsControl.InitSettingsControl_IxnomexARH(_projectBlock, _settingsDataViews.SettingsDataViewList);
                settingsControl.Dock = DockStyle.Fill;
                TabPageAdv tpSettings = new TabPageAdv(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_Settings);
                tpSettings.ImageIndex = 6;
                tpSettings.Controls.Add(settingsControl);
                _tabControlAdvEx.TabPages.Add(tpSettings);
                Logger.Log.Info("ARH CreateInvokeSettingsTabPage TIME: " + (DateTime.Now - _dtLog).ToString());
            }));
        }

        /// <summary>
        /// Создаёт и заполняет новый TabPage данными обработанного блока Параметры.
        /// </summary>
        private void CreateInvokeParametersTabPage()
        {
            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                DateTime _dtLog = DateTime.Now;

                // The parameters control is built in its IxnomexARH mode over the parameters view
                // and the project block.
                ParametersControl parametersControl = new ParametersControl(ControlMode.IxnomexARH, _settingsDataViews.ParametersDataView, _projectBlock);
                TabPageAdv tpParameters = new TabPageAdv(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_Parameters);
                parametersControl.Dock = DockStyle.Fill;
                tpParameters.ImageIndex = 6;
                tpParameters.Controls.Add(parametersControl);
                _tabControlAdvEx.TabPages.Add(tpParameters);
                Logger.Log.Info("ARH CreateInvokeParametersTabPage TIME: " + (DateTime.Now - _dtLog).ToString());
            }));
        }

        private void LoadSettingsChanges_TabPage()
        {
        }

        #endregion

        #region ФО блок: Пуски

        /// <summary>
        /// Запускает потоки для обработки: 
        /// 1. данных блока Пуски.
        /// </summary>
        private void StartThread_LoadLaunches_TabPage()
        {
            // Parses the launch data on a pool thread; the page is created only when at least one
            // launch was found.
            ThreadPool.QueueUserWorkItem(delegate(object notUsed)
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Language);
                Thread.CurrentThread.CurrentCulture = new CultureInfo(Properties.Settings.Default.Language);

                DateTime _dtLog = DateTime.Now;

                List<DataForLaunches> lDFL = StandartImage.CreateLaunchesAV(_beus, _lImageBlocks, ref _imageErrors);
                Logger.Log.Info("ARH CreateLaunchesAV TIME: " + (DateTime.Now - _dtLog).ToString());

                if (lDFL != null && lDFL.Count != 0)
                {
                    CreateInvokeLaunchesTabPage(lDFL);
                }
                // Unlike the fast-trend flag, this one is set after the page was added, so the
                // completion handler always finds the launches page when one exists.
                _loadImageStates.IsLauchesCompleted = true;

            }); //end LoadStartsAndFastTrends worker
        }

        /// <summary>
        /// Создаёт и заполняет новый TabPage данными блока пусков.
        /// </summary>
        private void CreateInvokeLaunchesTabPage(List<DataForLaunches> launchesList)
        {
            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                DateTime _dtLog = DateTime.Now;

                TabPageAdv tp = new TabPageAdv(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_StartingCharacteristics);
                tp.Name = InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_StartingCharacteristics;
                LaunchesControl launchesControl = new LaunchesControl();
                // The project block is read back from Tag, which LoadImageFile set before the
                // loaders started.
                launchesControl.ProjectBlock = (ProjectBlock)_tabControlAdvEx.Tag;
                launchesControl.Dock = DockStyle.Fill;
                launchesControl.AddLaunches(launchesList);
                tp.Controls.Add(launchesControl);
                tp.ImageIndex = 6;
                _tabControlAdvEx.TabPages.Add(tp);
                Logger.Log.Info("ARH CreateInvokeLaunchesTabPage TIME: " + (DateTime.Now - _dtLog).ToString());

            }));
        }

        #endregion

        #region ФО блок: Пуски СНВ

        /// <summary>
        /// Создаёт и заполняет новый TabPage данными блока Пуски СНВ.
        /// </summary>
        private void CreateInvokeStartStopsTabPage()
        {
            // Checked on the pool thread before marshalling, so no page and no grid are created
            // when there are no start/stop rows.
            if (_mixedDataViews.StartsStopsDataView.Table.Rows.Count == 0) return;

            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                GridGroupingControl groupingGridControl = new GridGroupingControl();
                groupingGridControl.DataSource = _mixedDataViews.StartsStopsDataView;
                groupingGridControl.Tag = _mixedDataViews.StartsStopsDataView.Table.TableName;
                groupingGridControl.Dock = DockStyle.Fill;
                // The grid is passed by ref into the start/stop initializer before it is placed on
                // the page.
                GroupingGridInitializer.InitGroupingGridForStartsStops(ref groupingGridControl);

                TabPageAdv tpStartStops = new TabPageAdv(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_StartsStops);
                tpStartStops.Name = InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_StartsStops;
                tpStartStops.ImageIndex = 6;
                tpStartStops.Controls.Add(groupingGridControl);
                _tabControlAdvEx.TabPages.Add(tpStartStops);

            }));

        }

        #endregion

        #region ФО блок: Быстрые тренды

        /// <summary>
        /// Запускает потоки для обработки: 
        /// 1. данных блока быстрые тренды.
        /// </summary>
        private void StartThread_LoadFastTrends_TabPage()
        {
            // Runs the fast-trend parse and page creation alone on a pool thread; the settings
            // loader performs the same steps after the settings pages.
            ThreadPool.QueueUserWorkItem(delegate(object notUsed)
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Language);
                Thread.CurrentThread.CurrentCulture = new CultureInfo(Properties.Settings.Default.Language);

                DateTime _dtLog = DateTime.Now;

                List<DataForFastTrends> lDFFT = StandartImage.CreateFastTrandsWindow(_beus, _lImageBlocks, ref _imageErrors);
                Logger.Log.Info("LoadFastTrends_TabPage: " + (DateTime.Now - _dtLog).ToString());
                _loadImageStates.IsFastTrendsCompleted = true;

                if (lDFFT != null && lDFFT.Count != 0)
                {
                    CreateInvokeFastTrendsTabPage(lDFFT);
                }

            }); //end LoadStartsAndFastTrends worker
        }
        /// <summary>
        /// Adds every fast-trend archive to one graph control and selects the first; callers pass
        /// only non-empty lists, because index 0 of an empty list throws.
        /// </summary>
        private void CreateInvokeFastTrendsTabPage(List<DataForFastTrends> fastTrendList)
        {
            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                DateTime _dtLog = DateTime.Now;

                ZGraphFT zGraphFT = new ZGraphFT();
                zGraphFT.CurrentProjectBlock = _projectBlock;
                zGraphFT.Dock = DockStyle.Fill;
                for (int i = 0; i < fastTrendList.Count; i++)
                {
                    zGraphFT.AddFastArchive(fastTrendList[i]);
                }
                zGraphFT.Selected(fastTrendList[0]);
                TabPageAdv tp = new TabPageAdv(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_FastTrends);
                tp.ImageIndex = 6;
                tp.Controls.Add(zGraphFT);
                _tabControlAdvEx.TabPages.Add(tp);

                Logger.Log.Info("ARH CreateInvokeFastTrendsTabPage TIME: " + (DateTime.Now - _dtLog).ToString());

            }));
        }

        #endregion

        #region ФО графики + Статистика

        /// <summary>
        /// Создаёт и заполняет новый TabPage данными обработанного блока статистики(журнала).
        /// </summary>
        private void CreateInvokeDiagramsTabPage()
        {
            #region Раздел "Суммарное время работы прибора:"

            // The diagrams control and both charts are built on the calling pool thread; only
            // adding the page to the tab control goes through Invoke.
            DiagramsControl diagramsControl = new DiagramsControl();
            // The values stay "0" when no counter rows match, so the work/stop chart still gets
            // numbers.
            string hWorkDevice = "0", mWorkDevice = "0", hStopDevice = "0", mStopDevice = "0";
            TabPageEx tabPageEx = new TabPageEx(ARCH_TYPE.IXNOMEX);
            GridGroupingControl groupingGridControl = tabPageEx.GroupingGrid;

            // The work and stop time chart is built only when settings views exist.
            if (_settingsDataViews.SettingsDataViewList != null && _settingsDataViews.SettingsDataViewList.Count > 0)
            {
                DataTable tableWithAllSumCounters;
                // Clone copies only the schema of the first settings table, and rows from other
                // tables are copied by ItemArray, so every meter table must have that same column
                // layout.
                tableWithAllSumCounters = _settingsDataViews.SettingsDataViewList[0].Table.Clone();
                for (int dvInd = 0; dvInd < _settingsDataViews.SettingsDataViewList.Count; dvInd++)
                {
                    DataTable settingTable = _settingsDataViews.SettingsDataViewList[dvInd].Table;
                    // A table counts as a meter table when its name contains
                    // LoadImageFormStrings.Meters as it is or in lower case.
                    if (settingTable.TableName.Contains(LoadImageFormStrings.Meters) || 
                        settingTable.TableName.Contains(LoadImageFormStrings.Meters.ToLower()))
                    {
                        for (int rInd = 0; rInd < settingTable.Rows.Count; rInd++)
                        {
                            DataRow row = tableWithAllSumCounters.NewRow();
                            row.ItemArray = settingTable.Rows[rInd].ItemArray;
                            tableWithAllSumCounters.Rows.Add(row);
                        }
                    }
                }
                // Column 1 holds the counter name, column 2 its value and column 3 its unit; a
                // later matching row, or a later check on the same row, overwrites values set
                // earlier.
                for (int rowInd = 0; rowInd < tableWithAllSumCounters.Rows.Count; rowInd++)
                {
                    DataRow row = tableWithAllSumCounters.Rows[rowInd];
                    // Name contains the total work time text and the unit contains HourShort: a
                    // value of 12<HourShort>30<MinuteShort> splits at HourShort into "12" as hours
                    // and "30" as minutes after MinuteShort is removed.
                    if (row[1].ToString().Contains(LoadImageFormStrings.TotalWorkTimeCounters) &&
                       row[3].ToString().Contains(LoadImageFormStrings.HourShort))
                    {
                        if (row[2].ToString().Contains(LoadImageFormStrings.HourShort))
                        {
                            // Index 1 exists because the value was just checked to contain
                            // HourShort.
                            hWorkDevice = row[2].ToString().Split(new string[] { LoadImageFormStrings.HourShort }, StringSplitOptions.None)[0];
                            mWorkDevice = row[2].ToString().Split(new string[] { LoadImageFormStrings.HourShort }, StringSplitOptions.None)[1].Replace(LoadImageFormStrings.MinuteShort, String.Empty);
                        }
                        else
                        {
                            // A value without HourShort is taken as hours, so with the value "12"
                            // the result is 12 hours and "00" minutes.
                            hWorkDevice = row[2].ToString();
                            mWorkDevice = "00";
                        }
                    }

                    // Same parsing as above for the total stop time counter.
                    if (row[1].ToString().Contains(LoadImageFormStrings.TotalStopTimeCounters) &&
                        row[3].ToString().Contains(LoadImageFormStrings.HourShort))
                    {
                        if (row[2].ToString().Contains(LoadImageFormStrings.HourShort))
                        {
                            hStopDevice = row[2].ToString().Split(new string[] { LoadImageFormStrings.HourShort }, StringSplitOptions.None)[0];
                            mStopDevice = row[2].ToString().Split(new string[] { LoadImageFormStrings.HourShort }, StringSplitOptions.None)[1].Replace(LoadImageFormStrings.MinuteShort, String.Empty);
                        }
                        else
                        {
                            hStopDevice = row[2].ToString();
                            mStopDevice = "00";
                        }
                    }

                    // These checks need an exact name match and a unit without HourShort; a value
                    // containing HourFull is then taken whole as the hours text.
                    if (row[1].ToString() == LoadImageFormStrings.TotalWorkTimeCounters &&
                        !row[3].ToString().Contains(LoadImageFormStrings.HourShort) &&
                        row[2].ToString().Contains(LoadImageFormStrings.HourFull))
                    {

                        hWorkDevice = row[2].ToString();
                    }

                    // Exact name, unit without HourShort, value containing MinuteShort: the whole
                    // value becomes the minutes text.
                    if (row[1].ToString() == LoadImageFormStrings.TotalWorkTimeCounters &&
                        !row[3].ToString().Contains(LoadImageFormStrings.HourShort) &&
                        row[2].ToString().Contains(LoadImageFormStrings.MinuteShort))
                    {

                        mWorkDevice = row[2].ToString();
                    }

                    if (row[1].ToString() == LoadImageFormStrings.TotalStopTimeCounters &&
                        !row[3].ToString().Contains(LoadImageFormStrings.HourShort) &&
                        row[2].ToString().Contains(LoadImageFormStrings.HourFull))
                    {

                        hStopDevice = row[2].ToString();
                    }

                    if (row[1].ToString() == LoadImageFormStrings.TotalStopTimeCounters &&
                        !row[3].ToString().Contains(LoadImageFormStrings.HourShort) &&
                        row[2].ToString().Contains(LoadImageFormStrings.MinuteShort))
                    {

                        mStopDevice = row[2].ToString();
                    }

                    if (row[1].ToString() == LoadImageFormStrings.TotalWorkTimeCounters &&
                        row[3].ToString().Contains(LoadImageFormStrings.HourShort) &&
                        !row[2].ToString().Contains(LoadImageFormStrings.MinuteShort))
                    {

                        hWorkDevice = row[2].ToString();
                    }

                    if (row[1].ToString() == LoadImageFormStrings.TotalStopTimeCounters &&
                        row[3].ToString().Contains(LoadImageFormStrings.HourShort) &&
                        !row[2].ToString().Contains(LoadImageFormStrings.MinuteShort))
                    {

                        hStopDevice = row[2].ToString();
                    }
                }
                // The four strings are passed on as text; no number parsing happens in this
                // method.
                diagramsControl.CreateStartStopChart(_projectBlock, null, hWorkDevice, mWorkDevice, hStopDevice, mStopDevice);
            }

            #endregion

            #region Раздел "Причины останова и Сообщения об ошибках"

            // Without a journal view the method returns before any page is added, even though the
            // work/stop chart was already built.
            if (_mixedDataViews.JournalDataView == null) return;
            DataTable journalTable = _mixedDataViews.JournalDataView.Table;

            // The names counted below come from the enumeration at index 3 of the configuration.
            Parser.Enum _enum = _projectBlock.Beus.Enums[3];

            Dictionary<string, List<double>> dGraphShutdowns = new Dictionary<string, List<double>>();
            // Each name gets one key made of Stop, a colon and the trimmed name, starting at a
            // count of 0; names that are equal after trimming share one entry.
            for (int v = 0; v < _enum.Values.Count; v++)
            {
                ValueEnum val = _enum.Values[v];

                if (!dGraphShutdowns.ContainsKey(LoadImageFormStrings.Stop + ":" + val.Name.Trim()))
                {
                    List<double> yy = new List<double>();
                    yy.Add(0);
                    dGraphShutdowns.Add(LoadImageFormStrings.Stop + ":" + val.Name.Trim(), yy);
                }
            }

            for (int rInd = 0; rInd < journalTable.Rows.Count; rInd++)
            {
                DataRow row = journalTable.Rows[rInd];
                string rowString = "";
                // Only journal rows whose column 2 contains the Stop text are counted; other rows
                // leave rowString empty, and an empty string can never equal a key because every
                // key contains a colon.
                if (row[2].ToString().Contains(LoadImageFormStrings.Stop))
                {
                    // Text with an underscore is cut at its first dot, so <Stop>:Name_X.2 becomes
                    // <Stop>:Name_X; text without an underscore keeps any dot and must match a key
                    // exactly.
                    if (row[2].ToString().Contains("_"))
                    {
                        rowString = row[2].ToString().Trim();
                        int j = 0;
                        if (rowString.Contains('.'))
                        {
                            // The loop always finds a dot because Contains was checked first;
                            // Remove(j) then drops the dot and everything after it.
                            while (rowString[j] != '.') { j++; }
                            rowString = rowString.Remove(j);
                        }
                    }
                    else
                    {
                        rowString = row[2].ToString().Trim();
                    }
                }

                // Stop texts that match no enumeration name are skipped, so only known causes are
                // counted.
                if (dGraphShutdowns.ContainsKey(rowString))
                {
                    dGraphShutdowns[rowString][0] += 1;
                }
            }

            // The causes chart gets one count per known cause, including zeros for causes that
            // never appear.
            diagramsControl.CrateCausesShutdownsChart(_projectBlock, null, dGraphShutdowns);

            // Only adding the page to the shared control is done on the UI thread.
            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                TabPageAdv tpDiagrams = new TabPageAdv(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_Diagrams);
                tpDiagrams.Name = InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_Diagrams;
                tpDiagrams.ImageIndex = 2;
                diagramsControl.Dock = DockStyle.Fill;
                tpDiagrams.Controls.Add(diagramsControl);
                _tabControlAdvEx.TabPages.Add(tpDiagrams);
            }));
            #endregion

        }

        #region Раздел "График"

        /// <summary>
        /// Создаёт и заполняет новый TabPage графиками мгновенных и дискретных параметров.
        /// </summary>
        private void CreateInvokeCraphsTabPage(GridGroupingControl journalGroupingGrid)
        {
            // With no journal rows no charts page is added; the check runs on the pool thread
            // before marshalling.
            if (_mixedDataViews.JournalDataView.Table.Rows.Count == 0) return;
            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                ZGraph zGraph = new ZGraph(_projectBlock, null);
                // The missing-point interval from the application settings is applied before the
                // curves are created from the journal table.
                zGraph.MissingPointInterval = Properties.Settings.Default.MissingPointInterval;
                zGraph.CreateGraphMixedMesures(_mixedDataViews.JournalDataView.Table);
                // The charts keep the journal grid passed in from the journal loader.
                zGraph.GroupingGrid = journalGroupingGrid;
                zGraph.Dock = DockStyle.Fill;
                TabPageAdv tpGraphs = new TabPageAdv(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_Charts);
                tpGraphs.ImageIndex = 8;
                tpGraphs.Controls.Add(zGraph);
                _tabControlAdvEx.TabPages.Add(tpGraphs);
            }));
        }

        #endregion

        #endregion

        #region ФО блок: Счётчики

        /// <summary>
        /// Запускает потоки для обработки: 
        /// 1. данных внутреннего и внешнего счётчика, а так же объектов их отображающих.
        /// </summary>
        private void StartThread_LoadCounters_TabPage()
        {
            // Parses the counter blocks into a DataSet on a pool thread and builds the three
            // counter views there before marshalling the page.
            ThreadPool.QueueUserWorkItem(delegate(object notUsed)
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Language);
                Thread.CurrentThread.CurrentCulture = new CultureInfo(Properties.Settings.Default.Language);

                DateTime _dtLog = DateTime.Now;

                DataSet ds = StandartImage.ParseImageFile(StandartImage.BlockTypes.Counters, ref _imageErrors, _beus, _lImageBlocks);
                Logger.Log.Info("ARH ParseCounters: TIME: " + (DateTime.Now - _dtLog).ToString());
                // The flag is set right after parsing, before the null and empty checks, so the
                // counters count as completed even when no page appears.
                _loadImageStates.IsCountersCompleted = true;

                if (ds == null) return;
                if (ds.Tables.Count == 0) return;
                // A page is made only when the first table has rows; the sum view also reads the
                // second table, so the DataSet must then hold at least two tables.
                if ((ds.Tables[0].Rows.Count != 0))
                {
                    // All three tables are copies, so later changes in the views do not touch the
                    // parsed DataSet.
                    DataView dvDayCounter = new DataView(CreateDataTableForDayCounter_IxnomexARH(ds));
                    DataView dvSumCounter = new DataView(CreateDataTableForSumCounter_IxnomexARH(ds));
                    DataView dvDiffCounter = new DataView(CreateDataTableForDiffCounter_IxnomexARH(ds));
                    CreateInvokeCountersTabPage(dvDayCounter, dvSumCounter, dvDiffCounter);
                }

            });//end _tCounters worker
        }

        /// <summary>
        /// Создаёт и заполняет новый TabPage данными обработанных счётчиков
        /// </summary>
        public void CreateInvokeCountersTabPage(DataView dvDayCounter, DataView dvSumCounter, DataView dvDiffCounter)
        {
            // Builds a nested tab control with daily, daily without accumulation and total pages,
            // then adds it on one outer page of the shared tab control.
            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                DateTime _dtLog = DateTime.Now;

                TabControlAdvEx tabControl = new TabControlAdvEx();
                tabControl.Dock = DockStyle.Fill;
                tabControl.InitForTopOrientedTab();

                CounterControl dayCounterControl = new CounterControl();
                dayCounterControl.GroupingGridDayCounters.DataSource = dvDayCounter;
                dayCounterControl.GroupingGridDayCounters.Tag = LoadImageFormStrings.ElectricityMeter_Daily;
                dayCounterControl.InitGroupingGridForElectricCounters();
                // The bars are built from the same table the grid shows.
                dayCounterControl.CreateBars(dvDayCounter.Table);
                dayCounterControl.Dock = DockStyle.Fill;
                TabPageAdv dayTabPage = new TabPageAdv();
                dayTabPage.Text = LoadImageFormStrings.TabPageName_Daily;
                dayTabPage.Name = LoadImageFormStrings.TabPageName_Daily;
                dayTabPage.Controls.Add(dayCounterControl);
                tabControl.TabPages.Add(dayTabPage);

                CounterControl diffCounterControl = new CounterControl();
                diffCounterControl.GroupingGridDayCounters.DataSource = dvDiffCounter;
                diffCounterControl.GroupingGridDayCounters.Tag = LoadImageFormStrings.ElectricityMeter_DailyWithoutAccumulation;
                diffCounterControl.InitGroupingGridForElectricCounters();
                diffCounterControl.CreateBars(dvDiffCounter.Table);
                diffCounterControl.Dock = DockStyle.Fill;
                TabPageAdv diffTabPage = new TabPageAdv();
                diffTabPage.Text = LoadImageFormStrings.TabPageName_DailyWithoutAccumulation;
                diffTabPage.Name = LoadImageFormStrings.TabPageName_DailyWithoutAccumulation;
                diffTabPage.Controls.Add(diffCounterControl);
                tabControl.TabPages.Add(diffTabPage);

                TabPageAdv sumTabPage = new TabPageAdv();
                sumTabPage.Text = LoadImageFormStrings.TabPageName_Total;
                sumTabPage.Name = LoadImageFormStrings.TabPageName_Total;
                GridGroupingControl sumDataGridView = new GridGroupingControl();
                sumDataGridView.DataSource = dvSumCounter;
                sumDataGridView.Tag = LoadImageFormStrings.ElectricityMeter_Total;
                sumDataGridView.Dock = DockStyle.Fill;
                GroupingGridInitializer.InitGroupingGridForElectricCounters(ref sumDataGridView);
                sumTabPage.Controls.Clear();
                sumTabPage.Controls.Add(sumDataGridView);
                tabControl.TabPages.Add(sumTabPage);

                TabPageAdv counterTabPage = new TabPageAdv();
                counterTabPage.Text = LoadImageFormStrings.TabPageName_ElectricityMeter;
                counterTabPage.Name = LoadImageFormStrings.TabPageName_ElectricityMeter;
                counterTabPage.Dock = DockStyle.Fill;
                counterTabPage.ImageIndex = 10;
                counterTabPage.Controls.Add(tabControl);
                _tabControlAdvEx.TabPages.Add(counterTabPage);

                Logger.Log.Info("ARH CreateInvokeCountersTabPage: TIME" + (DateTime.Now - _dtLog).ToString());

            }));
        }

        #endregion

        #region Внутренние методы

        /// <summary>
        /// Создаёт и заполняет DataTable данными блока счётчиков по дням.
        /// </summary>
        /// <param name="ds">DataSet</param>
        /// <returns>
        /// DataTable заполненное данными блока счётчиков по дням.
        /// </returns>
        private DataTable CreateDataTableForDayCounter_IxnomexARH(DataSet ds)
        {
            // The first table is copied without its TYPE column; an empty DataSet or an empty
            // table yields an empty DataTable, and a table without a TYPE column makes Remove
            // throw.
            if (ds.Tables.Count == 0) { return new DataTable(); }
            DataTable dt = ds.Tables[0].Copy();
            if ((dt.Rows.Count == 0)) { return new DataTable(); }
            dt.Columns.Remove("TYPE");
            return dt;
        }

        /// <summary>
        /// Создаёт и заполняет DataTable данными внутреннего счётчика
        /// </summary>
        /// <param name="ds">DataSet</param>
        /// <returns>
        /// DataTable заполненное данными внутреннего счётчика
        /// </returns>
        private DataTable CreateDataTableForSumCounter_IxnomexARH(DataSet ds)
        {
            // Only the count of zero tables is checked here, yet the second table is read, so ds
            // must hold at least two tables.
            if (ds.Tables.Count == 0) { return new DataTable(); }
            DataTable dt = ds.Tables[1].Copy();
            if ((dt.Rows.Count == 0)) { return new DataTable(); }
            int rowsCount = dt.Rows.Count;
            // Removing the first row count minus one times keeps only the last row: 5 rows give 4
            // removals and leave the fifth.
            for (int i = 0; i < rowsCount - 1; i++)
            {
                dt.Rows.RemoveAt(0);
            }
            dt.Columns.Remove("TYPE");
            return dt;
        }

        /// <summary>
        /// Создаёт и заполняет DataTable данными внешнего счётчика
        /// </summary>
        /// <param name="ds">DataSet</param>
        /// <returns>
        /// DataTable заполненное данными счётчика по дням
        /// </returns>
        private DataTable CreateDataTableForDiffCounter_IxnomexARH(DataSet ds)
        {
            // Produces the change between each pair of consecutive rows of the first table; n rows
            // give n - 1 rows, and a single row gives an empty table with the schema.
            if (ds.Tables.Count == 0) { return new DataTable(); }
            DataTable dt = ds.Tables[0].Copy();
            if (dt.Rows.Count == 0) { return new DataTable(); }
            dt.Columns.Remove("TYPE");
            // Clone copies the columns without rows, so the result has the layout of the table
            // after TYPE was removed, with at least six columns expected.
            DataTable diffDataTable = dt.Clone();
            for (int i = 1; i < dt.Rows.Count; i++)
            {
                DataRow row = diffDataTable.NewRow();
                // Columns 0 and 1 come from the later row of each pair.
                row[0] = dt.Rows[i][0];
                row[1] = dt.Rows[i][1];
                // Columns 2 to 5 are subtracted and rounded to 3 decimals: 12.75 following 10.5
                // gives 2.25.
                row[2] = Math.Round(Convert.ToDouble(dt.Rows[i][2]) - Convert.ToDouble(dt.Rows[i-1][2]), 3);
                row[3] = Math.Round(Convert.ToDouble(dt.Rows[i][3]) - Convert.ToDouble(dt.Rows[i-1][3]), 3);
                row[4] = Math.Round(Convert.ToDouble(dt.Rows[i][4]) - Convert.ToDouble(dt.Rows[i-1][4]), 3);
                row[5] = Math.Round(Convert.ToDouble(dt.Rows[i][5]) - Convert.ToDouble(dt.Rows[i-1][5]), 3);
                diffDataTable.Rows.Add(row);
            }
            return diffDataTable;
        }
        
        /// <summary>
        /// Ищет в загруженном образе его шапку.
        /// </summary>
        /// <returns>
        /// Возвращает null в случае ошибки выделения шапки образа, в противном случаее возвращает её.
        /// </returns>
        private ImageHead GetImageHead()
        {
            // The header is read from the stream's current position, and GetImageBlocks later goes
            // on reading from wherever this left the stream.
            try
            {
                return new ImageHead(_stream);
            }
            catch (ImageExeption ex)
            {
                // Only ImageExeption is turned into an entry in _imageErrors with a null result;
                // any other exception passes to the caller.
                string msg = string.Format("{0:S}." + LoadImageFormStrings.ErrorHeaderReading + "{1:s}", LoadImageFormStrings.ImageHeader, ex.Message);
                ErrorDescription errorAdd = new ErrorDescription(ErrorDescription.ErrorType.Error, msg);
                _imageErrors.Add(errorAdd);

                return null;
            }
        }

        /// <summary>
        /// Создаёт проектный блок.
        /// </summary>
        /// <param name="imageHead">Шапка загружаемого образа.</param>
        /// <returns>
        /// Возвращает null если конфигурационный файл не найден, не выбран или содержит ошибки.
        /// </returns>
        private ProjectBlock GetProjectBlock(ImageHead imageHead)
        {
            // The new project block gets the file name and header now, and the configuration only
            // once one has been chosen.
            ProjectBlock PB = new ProjectBlock();
            PB.FileName = _fileName;
            PB.ImHead = imageHead;

            // Every XML file in the configured folders whose ISA matches the header is fully
            // parsed here before any choice is made.
            List<Beus> lBeus = FindConfigFiles(imageHead);

            // With no match, an error naming the header's ISA2STR text is recorded and null is
            // returned.
            if (lBeus.Count == 0)
            {
                string msg = string.Format("{0:S}." + LoadImageFormStrings.ConfigurationFileNotFound_Format, LoadImageFormStrings.ConfigurationFile, imageHead.ISA2STR);
                ErrorDescription errorAdd = new ErrorDescription(ErrorDescription.ErrorType.Error, msg);
                _imageErrors.Add(errorAdd);

                return null;
            }
            else if (lBeus.Count > 1)
            {
                // With several matches the user picks one in a modal dialog; a null selection
                // records the same not-found error and returns null.
                SelectConfigs selFrm = new SelectConfigs(lBeus);
                selFrm.ShowDialog();

                _beus = selFrm.SelectedBeus;

                if (_beus == null)
                {
                    string msg = string.Format("{0:S}." + LoadImageFormStrings.ConfigurationFileNotFound_Format, LoadImageFormStrings.ConfigurationFile, imageHead.ISA2STR);
                    ErrorDescription errorAdd = new ErrorDescription(ErrorDescription.ErrorType.Error, msg);
                    _imageErrors.Add(errorAdd);

                    return null;
                }
            }
            else
            {
                // With exactly one match it is used directly, unless its own error list holds
                // Error entries, in which case two errors are recorded and null is returned.
                _beus = lBeus[0];
                if (lBeus.Count == 1 && lBeus[0].ErrorList.ContainErrors(ErrorDescription.ErrorType.Error))
                {
                    string msg = string.Format("{0:S}. {1:s}", LoadImageFormStrings.ConfigurationFile, _beus.FileName);
                    ErrorDescription errorAdd = new ErrorDescription(ErrorDescription.ErrorType.Error, msg);
                    _imageErrors.Add(errorAdd);

                    msg = string.Format("{0:S}." + LoadImageFormStrings.ConfiguratioFileContainsErrors, LoadImageFormStrings.ConfigurationFile);
                    errorAdd = new ErrorDescription(ErrorDescription.ErrorType.Error, msg);
                    _imageErrors.Add(errorAdd);

                    return null;
                }
            }
            // _beus is stored both here and in the field, because the parse steps read the field.
            PB.Beus = _beus;

            return PB;
        }

        /// <summary>
        /// Возвращает список скриншотов всех блоков образа
        /// </summary>
        /// <returns>
        /// список скриншотов всех блоков образа
        /// </returns>
        private List<string> GetImageBlocks()
        {
            // Reads every block from the stream's current position and drops the first one; the
            // stream is then closed, so a second load needs a new Init.
            List<string> lImageBlocks = ImageTools.ReadBloks(_stream);
            lImageBlocks.RemoveAt(0);

            _stream.Flush();
            _stream.Close();

            return lImageBlocks;
        }

        /// <summary>
        /// Ищет конфигурационные файлы для текущего загружаемого образа.
        /// </summary>
        /// <param name="ih">Шапка образа.</param>
        /// <returns>
        /// Возвращает список конфигураций, подходящих образу.
        /// </returns>
        private List<Beus> FindConfigFiles(ImageHead ih)
        {
            // Only the top level of each folder is searched for *.xml files; folders that do not
            // exist are skipped, and a folder listed twice yields its files twice.
            List<string> configFileList = new List<string>();
            List<Beus> returnObj = new List<Beus>();
            // пройдем по всём директориям
            foreach (string folder in _config.FoldersXML)
            {
                // если директория существует
                if (Directory.Exists(folder))
                {
                    // возьмём её файлы конфигураций
                    string[] files = Directory.GetFiles(folder, "*.xml");
                    // добавим в список
                    configFileList.AddRange(files);
                }
            }

            // проходим по всем конфигурационным файлам
            foreach (string configurationFile in configFileList)
            {
                // Only the header of each file is read first, and the full parse runs just for
                // files whose IDD.ISA equals the image header's ISA.
                Beus bc = new Beus(configurationFile);
                bc.ReadConfigHeader();

                if (ih.ISA == bc.IDD.ISA)
                {
                    bc.ParserXML();
                    returnObj.Add(bc);
                }
            }

            return returnObj;
        }
        #endregion

        #endregion

    }
}
