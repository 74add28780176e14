/*
 * Loads an .arh archive into the tabs of a TabControlAdvEx. LoadImageFile runs on the thread that
 * owns the tab control. It splits the file into blocks, parses the header block and matches an XML
 * configuration by ISA, asking the user to pick one when several match. It then converts the
 * journal byte blocks to ASCII strings and lets the user choose a journal part. Worker threads
 * then build the journal, start/stop, diagrams, charts, settings, parameters, fast trends,
 * launches and counters tabs, creating controls through Invoke and setting completion flags in
 * _loadImageStates. A two-second timer waits for those flags, links the settings-changes and
 * launches tabs to the journal, raises LoadCompleted and releases the string blocks that all
 * threads share.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CommonLib;
using image;
using brasavel;
using brasavel.CustomGUIComponent;
using brasavel.IxnomexEHFParserWrapper;
using InfoPortalEX2.LocalizationStringsResources;
using InfoPortalEX2.Properties;
using Parser;
using Settings;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using Timer = System.Timers.Timer;

namespace InfoPortalEX2.FormDataLoader
{
    /// <summary>
    /// Holds the state of one archive load: the selected configuration, the raw and string blocks,
    /// and the data views that the loader threads share.
    /// </summary>
    public class IxnomexImageLoader : CommuniterModi
{
    /// <summary>
    /// Configuration chosen in GetProjectBlock; every later parser reads its MixedBlocks and Enums,
    /// so it must be set before any loader thread starts.
    /// </summary>
    private Beus _beus;
    private string _fileName = string.Empty;
    private string _fileExtension = string.Empty;
    private TabControlAdvEx _tabControlAdvEx;
    /// <summary>
    /// Supplies FoldersXML, the folders searched for configuration files.
    /// </summary>
    private Setting _config;
    /// <summary>
    /// Collects parse errors from every stage; parsers receive it by ref, and the completion
    /// handler copies it into the project block.
    /// </summary>
    private ErrorList _imageErrors = new ErrorList();
    private Stream _stream;
    /// <summary>
    /// ASCII blocks that follow the header; all loader threads read this list, and it is set to
    /// null only after every completion flag is seen.
    /// </summary>
    private List<string> _lImageBlocks;
    /// <summary>
    /// Raw byte blocks split on '.' and ':' with the header block removed; they are kept as bytes
    /// so that zero bytes can still be found before the conversion to strings.
    /// </summary>
    private List<List<byte>> _lImageBlocksBytes;
    private bool _isDebugMode;
    private MixedDataViews _mixedDataViews;
    private SettingsDataViews _settingsDataViews;
    private ProjectBlock _projectBlock = new();
    /// <summary>
    /// Raised once, on the tab control's thread, after every tab has been built; exceptions from
    /// subscribers are logged and not rethrown.
    /// </summary>
    public event EventHandler LoadCompleted;
    /// <summary>
    /// Polls completion every 2000 ms on a thread-pool thread; the journal thread starts it after
    /// its own tabs are added.
    /// </summary>
    private Timer _tmrLoadCompleted;
    /// <summary>
    /// Turns 1 after the settings-changes tab has been inserted, so that a later tick never inserts
    /// it a second time.
    /// </summary>
    private int settingsChangesTabAdded;
    public List<Thread> ListAllThread = new List<Thread>();

    /// <summary>
    /// Completion flags that the loader threads set one by one; IsAllCompleted gates the completion
    /// handler and is reset to false after it runs.
    /// </summary>
    private LoadIxnomexImageState _loadImageStates = new();

    public ErrorList ImageErrors
    {
        get { return _imageErrors; }
    }

    public bool IsDebugMode
    {
        get { return _isDebugMode; }
        set { _isDebugMode = value; }
    }

    /// <summary>
    /// Leaves the tab control, configuration and timer unset; only the three-argument constructor
    /// prepares a loader that LoadImageFile can run.
    /// </summary>
    public IxnomexImageLoader()
    { }

    public IxnomexImageLoader(string fileName, Setting setting, TabControlAdvEx tabControlAdvEx)
    {
        _fileName = fileName;
        _config = setting;
        _tabControlAdvEx = tabControlAdvEx;
        _fileExtension = Path.GetExtension(fileName);
        // A System.Timers.Timer has no synchronizing object here, so Elapsed runs off the UI
        // thread and every control access below goes through Invoke.
        _tmrLoadCompleted = new Timer { Interval = 2000 };
        _tmrLoadCompleted.Elapsed += _tmrLoadCompleted_Elapsed;
    }

    /// <summary>
    /// Timer tick that finishes a load: once all loaders report done, it adds the settings-changes
    /// tab, links launches to the journal, raises LoadCompleted and frees the string blocks.
    /// </summary>
    private void _tmrLoadCompleted_Elapsed(object? source, System.Timers.ElapsedEventArgs e)
    {
        // Timer ticks run on pool threads that do not inherit the UI culture, so the configured
        // language is applied before any localized string is read; an invalid culture name in
        // settings throws here.
        Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Properties.Settings.Default.Language);
        Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(Properties.Settings.Default.Language);

        // The state object reports whether every loader is done; until it does, the tick exits and
        // the timer keeps firing every two seconds.
        if (!_loadImageStates.IsAllCompleted) return;

        // Stopped before the UI work, so that a slow Invoke cannot let a second tick repeat the
        // tab insertion.
        _tmrLoadCompleted.Stop();

        foreach (TabPageAdv page in _tabControlAdvEx.TabPages)
        {
            // Every tab page must hold at least one control, because Controls[0] is read without a
            // count check. The settings-changes tab is built only when that table has rows and
            // only once per loader.
            if (page.Controls[0] is SettingsControl settingsControl && _mixedDataViews.SettingsChangesDataView.Table.Rows.Count > 0 && settingsChangesTabAdded == 0)
            {
                settingsChangesTabAdded = 1;
                _tabControlAdvEx.Invoke(new MethodInvoker(() =>
                {
                    // Add settings changes tab
                    var tabPageAdvSettingsChanging = new TabPageAdvEx()
                    {
                        Text = _mixedDataViews.SettingsChangesDataView.Table.TableName,
                        Name = _mixedDataViews.SettingsChangesDataView.Table.TableName
                    };

                    var gridGroupingControl = new GridGroupingControl
                    {
                        Dock = DockStyle.Fill,
                        DataSource = _mixedDataViews.SettingsChangesDataView,
                        Tag = _mixedDataViews.SettingsChangesDataView.Table.TableName
                    };
                    tabPageAdvSettingsChanging.Controls.Add(gridGroupingControl);
                    settingsControl.InitSettingChangingGrid_IxnomexARH(gridGroupingControl);
                    // Inserted at index 0 of the settings control's inner tab control, so the
                    // changes appear before the settings tables.
                    settingsControl.TabControlAdvEx.TabPages.Insert(0, tabPageAdvSettingsChanging);
                }));
            }

            // The launches control needs the finished journal view to map launch times to journal
            // rows, which is why this runs only after every flag is set.
            if (page.Controls[0] is LaunchesControl lc)
            {
                _tabControlAdvEx.Invoke(new MethodInvoker(() =>
                {
                    lc.AssociateDateTimeWithJournal_IXNOMEX(_mixedDataViews.JournalDataView);
                }));
            }
        }

        // Errors gathered by all threads are attached to the project block, and the block is
        // stored again as the Tag, so that listeners see the final error list.
        _projectBlock.LError = _imageErrors;
        _tabControlAdvEx.Tag = _projectBlock;

        if (LoadCompleted != null)
        {
            _tabControlAdvEx.Invoke(new MethodInvoker(() =>
            {
                try
                {
                    // The tab control is passed as sender; its Tag holds the project block with
                    // the error list attached above.
                    LoadCompleted.Invoke(_tabControlAdvEx, new EventArgs());
                }
                catch (Exception exc)
                {
                    LoggerIP.Log.Error(exc.Message + " \n " + exc.StackTrace);
                }
            }));
        }

        // Cleared so that a later tick, if the timer were restarted, would wait for a fresh set of
        // flags.
        _loadImageStates.IsAllCompleted = false;

        // The string blocks can be large; dropping the reference after all readers have finished
        // lets the collector reclaim them.
        _lImageBlocks?.Clear();
        _lImageBlocks = null;
    }

    /// <summary>
    /// Performs the same completion steps as the handler above, but runs the whole UI part in one
    /// SafeInvoke call and stops the timer only after that call returns. A page holding a
    /// SettingsControl is not tested for LaunchesControl.
    /// </summary>
    private void _tmrAllCompleted_Elapsed1(object? source, System.Timers.ElapsedEventArgs e)
    {
        Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Properties.Settings.Default.Language);
        Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(Properties.Settings.Default.Language);

        if (!_loadImageStates.IsAllCompleted) return;

        // All tab enumeration, the LoadCompleted call and the release of blocks happen on the
        // control's thread, so TabPages is never read from the timer thread.
        SafeInvoke(_tabControlAdvEx, () =>
        {
            foreach (TabPageAdv page in _tabControlAdvEx.TabPages)
            {
                if (page.Controls[0] is SettingsControl settingsControl)
                {
                    if (_mixedDataViews.SettingsChangesDataView.Table.Rows.Count > 0 && settingsChangesTabAdded == 0)
                    {
                        settingsChangesTabAdded = 1;
                        // Add settings changes tab
                        var tabPageAdvSettingsChanging = new TabPageAdvEx()
                        {

                            Text = _mixedDataViews.SettingsChangesDataView.Table.TableName,
                            Name = _mixedDataViews.SettingsChangesDataView.Table.TableName
                        };

                        var gridGroupingControl = new GridGroupingControl
                        {
                            Dock = DockStyle.Fill,
                            DataSource = _mixedDataViews.SettingsChangesDataView,
                            Tag = _mixedDataViews.SettingsChangesDataView.Table.TableName
                        };
                        tabPageAdvSettingsChanging.Controls.Add(gridGroupingControl);
                        settingsControl.InitSettingChangingGrid_IxnomexARH(gridGroupingControl);
                        settingsControl.TabControlAdvEx.TabPages.Insert(0, tabPageAdvSettingsChanging);
                    }
                }
                else if (page.Controls[0] is LaunchesControl lc)
                {
                    lc.AssociateDateTimeWithJournal_IXNOMEX(_mixedDataViews.JournalDataView);
                }
            }

            _projectBlock.LError = _imageErrors;
            _tabControlAdvEx.Tag = _projectBlock;

            if (LoadCompleted != null)
            {
                try
                {
                    LoadCompleted.Invoke(_tabControlAdvEx, EventArgs.Empty);
                }
                catch (Exception exc)
                {
                    LoggerIP.Log.Error(exc.Message + "\n" + exc.StackTrace, exc);
                }
            }

            _loadImageStates.IsAllCompleted = false;

            _lImageBlocks?.Clear();
            _lImageBlocks = null;
        });

        // If the tab control was already disposed, SafeInvoke skips the action and this still
        // stops the timer.
        _tmrLoadCompleted.Stop();
    }



    // Thread-safe UI invoker (shared)
    private void SafeInvoke(System.Windows.Forms.Control control, System.Action action)
    {
        // A null or disposed control makes the call a no-op instead of throwing.
        if (control == null || control.IsDisposed) return;
        if (control.InvokeRequired)
        {
            // Invoke blocks until the action finishes. A control disposed between the check and
            // the call raises ObjectDisposedException, which is ignored, and the action does not
            // run.
            try { control.Invoke(action); }
            catch (ObjectDisposedException) { /* Ignore if control disposed */ }
        }
        else
        {
            // The action runs inline when the caller already owns the control's handle.
            action();
        }
    }

    /// <summary>
    /// Returns false when the file, header or configuration cannot be read, or when the user
    /// cancels the journal-part choice. A true result means the loader threads have started and
    /// LoadCompleted will follow later. It must run on the tab control's thread, because it shows
    /// modal dialogs and adds the journal tab directly.
    /// </summary>
    public bool LoadImageFile()
    {
        // On failure the reasons are in ImageErrors; nothing has been added to the tab control yet
        // except the Tag.
        if (!LoadJurnalARHByte())
        {
            return false;
        }

        // A settings file (.ust, .set) ends after the settings block with empty blocks (".:.:.:."),
        // which the splitter drops: the blocks the configuration places there are empty.
        while (_lImageBlocksBytes.Count <= _beus.LastBlokPosition)
            _lImageBlocksBytes.Add(new List<byte>());

        #region Delete Image Blocks 
        // Filled from _lImageBlocksBytes by each mixed block type that has a CRC length. Types
        // whose LengthType is -1 add nothing.
        _lImageBlocks = new List<string>();
        StandartImage standartImage = new StandartImage();
        ImageTools imageTools = new ImageTools();
        foreach (Mixed mixed in _beus.MixedBlocks)
        {
            int type = mixed.Type;
            if (imageTools.LengthType(type, ImageTools.LenType.CRC) != -1)
            {
                // Расчитываем сколько строк будет в журнале
                standartImage.GetCountRows(_lImageBlocksBytes, type, mixed, out _, out _, out int len, out int rows);

                // When the journal fits in MaxOpenJournalRows, each byte block is cut into records
                // of len bytes and every record that contains a zero byte is dropped. Larger
                // journals are converted whole and split into parts later.
                if (rows <= Properties.Settings.Default.MaxOpenJournalRows)
                {
                    // Example: with len 4, bytes 1 2 3 4 | 5 0 7 8 | 9 10 11 12 make three
                    // records. The middle one contains 0 and is dropped, so the resulting string
                    // has 8 bytes. A short last record with no zero is kept.
                    foreach (var arr in _lImageBlocksBytes.Select(bytes => bytes.Select((b, index) => new { b, index })
                                                                     .GroupBy(x => x.index / len)
                                                                     .Select(g => g.Select(x => x.b).ToList())
                                                                     .Where(chunk => !chunk.Contains(0))
                                                                     .SelectMany(chunk => chunk).ToList()).ToList())
                    {
                        _lImageBlocks.Add(GetAsciiString(arr.ToArray()));
                    }
                }
                else
                {
                    foreach (var arr in _lImageBlocksBytes)
                    {
                        _lImageBlocks.Add(GetAsciiString(arr.ToArray()));
                    }
                }
            }
        }
        #endregion
        // Splits the journal into parts of at most MaxOpenJournalRows rows. A null result skips
        // the dialog, and the journal thread then gets a null block info.
        var listBlocks1 = LogPerformance(() => standartImage.GetJournalBlockPartsByMaxRowsCount(_beus, _lImageBlocks, Properties.Settings.Default.MaxOpenJournalRows, ref _imageErrors), $"ARH GetJournalBlockPartsByMaxRowsCount()", LoggerIP.Log);
        ARH_JournalBlockInfo SelectedJournalBlockInfo = null;
        if (listBlocks1 != null)
        {
            // OK returns the chosen part. Cancel, or any other dialog result, leaves IsSuccessful
            // false, and loading stops after the string blocks are released.
            if (!SelectJournalBlockForListOfLs(listBlocks1, out bool IsSuccessful, out SelectedJournalBlockInfo))
            {
                if (!IsSuccessful)
                {
                    _lImageBlocks.Clear();
                    _lImageBlocks = null;
                    GC.Collect();
                    return false;
                }
            }
        }
        // Runs before the other threads start. Its synchronous part creates _mixedDataViews and
        // _settingsDataViews, which the diagrams code reads.
        StartThread_Load_Journal_SettCh_StSt_Dgrm_Graphs_TabPages(SelectedJournalBlockInfo);

        // These three loaders are independent of the journal thread; each sets its own flag in
        // _loadImageStates, which the completion timer checks.
        StartThread(new Action(StartThread_LoadSettings_Parameters_FastTrends_TabPage), "_tSettingsParameters", LoggerIP.Log);
        StartThread(new Action(StartThread_LoadLaunches_TabPage), "_tLaunches", LoggerIP.Log);
        StartThread(new Action(StartThread_LoadCounters_TabPage), "_tCounters", LoggerIP.Log);

        return true;

        // Выбор пользователем блока журнала для открытия
        bool SelectJournalBlockForListOfLs(List<ARH_JournalBlockInfo> listBlocks, out bool isSuccessful, out ARH_JournalBlockInfo selectedJournalBlockInfo)
        {
            isSuccessful = false;
            selectedJournalBlockInfo = null;
            if (listBlocks != null)
            {
                // The title tells the user that parts are multiples of MaxOpenJournalRows rows.
                SelectJournalBlockForm selectJournalBlockForm = new SelectJournalBlockForm
                {
                    Text = "Выберите блок данных журнала для открытия, кратно " + Properties.Settings.Default.MaxOpenJournalRows.ToString() + " строк:"
                };
                selectJournalBlockForm.LoadForm(listBlocks);
                // Modal on the calling thread, so LoadImageFile does not go on until the user
                // chooses or closes the form.
                selectJournalBlockForm.ShowDialog();
                if (selectJournalBlockForm.DialogResult == DialogResult.OK)
                {
                    isSuccessful = true;
                    selectedJournalBlockInfo = selectJournalBlockForm.SelectedJournalBlockInfo;
                    selectJournalBlockForm.Dispose();
                    return true;
                }
                if (selectJournalBlockForm.DialogResult == DialogResult.Cancel)
                {
                    isSuccessful = false;
                    selectedJournalBlockInfo = null;
                    selectJournalBlockForm.Dispose();
                    return false;
                }
                selectJournalBlockForm.Dispose();
            }
            // A null list counts as not chosen, and IsSuccessful stays false.
            return false;
        }
    }


    // Загрузка файлова ARH в формате byte: чтение и парсинг блока ASCII
    private bool LoadJurnalARHByte()
    {
        // Загрузка архива ЭТАЛОН формата .arh в список байтовых блоков
        if (
            !LogPerformance(() =>
            {
                // Splits on '.' and ':' bytes. An empty result, meaning a file made only of
                // separators, fails the load before header parsing.
                _lImageBlocksBytes = GetImageBlocksByte();
                if (_lImageBlocksBytes.Count == 0) return false;
                return true;
            },
                $"ARH GetImageBlocksBytes()", LoggerIP.Log)
            )
        {
            return false;
        }

        // Парсинг блока ASCII
        ImageHead imHead = null;
        if (
            !LogPerformance(() =>
            {
                // The first block is the header and is decoded as ASCII. Any exception from the
                // ImageHead constructor goes to the caller.
                imHead = GetImageHead(Encoding.ASCII.GetString(_lImageBlocksBytes[0].ToArray()));
                if (imHead == null) return false;

        // The header block is removed, so _lImageBlocksBytes holds only data blocks; LoadImageFile
        // relies on this when it converts them.
        _lImageBlocksBytes.RemoveAt(0);
                return true;
            },
                $"ARH GetImageHeadBytes()", LoggerIP.Log)
            )
        {
            return false;
        }

        // Формирование структуры _projectBlock
        if (
            !LogPerformance(() =>
            {
                // Also sets _beus as a side effect and may show a configuration-choice or error
                // dialog. A null result means no usable configuration, and the reason is recorded
                // in _imageErrors.
                _projectBlock = GetProjectBlock(ref imHead);
                if (_projectBlock == null) return false;

        // The Tag is set early because CreateInvokeLaunchesTabPage reads the project block back
        // from it.
        _tabControlAdvEx.Tag = _projectBlock;
                return true;
            },
                $"ARH GetProjectBlockBytes()", LoggerIP.Log)
            )
        {
            return false;
        }
        return true;
    }

    // "Загрузка файлов ARH2,ARH3": чтение и парсинг блока ASCII
    private bool LoadJurnalARHText()
    {
        // Загрузка архива ЭТАЛОН формата .arh в список строк
        if (
            !LogPerformance(() =>
            {
                // Text variant of the same pipeline: the whole file is ASCII-decoded before
                // splitting, so bytes above 127 become '?' and zero bytes can no longer be
                // filtered as records.
                _lImageBlocks = GetImageBlocks();
                if (_lImageBlocks.Count == 0) return false;
                return true;
            },
                $"ARH GetImageBlocks()", LoggerIP.Log)
            )
        {
            return false;
        }

        // Парсинг блока ASCII
        ImageHead imHead = null;
        if (
            !LogPerformance(() =>
            {
                // Header parsing uses the first string block, which is then removed so that only
                // data blocks remain.
                imHead = GetImageHead(_lImageBlocks[0]);
                if (imHead == null) return false;

        _lImageBlocks.RemoveAt(0);
                return true;
            },
                $"ARH GetImageHead()", LoggerIP.Log)
            )
        {
            return false;
        }

        // Формирование структуры _projectBlock
        if (
            !LogPerformance(() =>
            {
                // Same configuration matching as the byte variant, with the same dialogs and
                // null-on-failure rule.
                _projectBlock = GetProjectBlock(ref imHead);
                if (_projectBlock == null) return false;

        _tabControlAdvEx.Tag = _projectBlock;
                return true;
            },
                $"ARH GetProjectBlock()", LoggerIP.Log)
            )
        {
            return false;
        }
        return true;
    }


    /// <summary>
    /// Параллельное создание Журнала, пуск графиков запуска, остановов, диаграмм и т.д. с ожиданием
    /// создания Журнала ЭТАЛОН ARH (параллельное РАЗ)
    /// </summary>
    private void StartThread_Load_Journal_SettCh_StSt_Dgrm_Graphs_TabPages(ARH_JournalBlockInfo selectedJournalBlockInfo)
{
    // Builds the journal tab synchronously on the calling thread, then starts two threads. The
    // first fills the journal and adds the start/stop, diagrams and charts tabs. The second waits
    // for the first and then sizes the journal columns.
    AutoResetEvent waitHandle = new AutoResetEvent(true);
    // Settings such as the row limit, the date-time error display and debug mode are copied into
    // this StandartImage instance. The same instance is shared by both threads, which lets the
    // column-width step read WidthTableColumnHeader.
    StandartImage standartImage = new StandartImage
    {
        MaxCountMixedJournalRow = Properties.Settings.Default.MaxOpenJournalRows,
        IsShowDateTimeErrorsJournalRows = Properties.Settings.Default.ShowDateTimeErrorsJournalRows,
        IsDebugMode = _isDebugMode,
        IsSynetiaSettings = Properties.Settings.Default.IsSynetiaSettings
    };
    // Declared outside the lambdas so that the threads started below can reach the grid and the
    // tab after the synchronous part ends.
    JournalControl journalControl = null; // Объявляем на уровне метода для доступа
        Syncfusion.Windows.Forms.Tools.TabPageAdv tpJournal = null; // Объявляем на уровне метода для доступа
    

    // Runs without Invoke and adds a tab directly, so this method must be called on the thread
    // that owns _tabControlAdvEx.
    LogPerformance(() =>
        {
            journalControl = new()
            {
                Dock = System.Windows.Forms.DockStyle.Fill
            };
            // Colour and filter profiles are keyed by the configuration file's name, so every
            // archive matched to the same configuration shares them.
            journalControl.DeserializeColorsSetting(Path.GetFileName(_beus.FileName)); // Если профиль имеется - десериализовать
            // Cell style and covered-range handlers are attached before the DataSource is set, so
            // that the first paint already uses the IXNOMEX ARH styling.
            journalControl.GroupingGrid.QueryCellStyleInfo += journalControl.GridGroupingForMixed_QueryCellStyleInfo_IxnomexARH;
            journalControl.GroupingGrid.QueryCoveredRange += journalControl.GridGroupingForMixed_QueryCoveredRange_IxnomexARH;
            journalControl.GroupingGrid.Tag = LoadImageFormStrings.TabPageName_Journal;

            // Only the table schema is created here; the rows are filled later on the worker
            // thread, and the grid shows them as they arrive.
            _mixedDataViews = standartImage.CreateMixedDataViewsShemeAV(_beus, _lImageBlocks, ref _imageErrors);
            journalControl.GroupingGrid.BeginUpdate();
            // BeginUpdate and EndUpdate around binding and setup keep the grid from redrawing
            // while columns are configured.
            journalControl.GroupingGrid.DataSource = _mixedDataViews.JournalDataView;
            journalControl.InitGroupingGridForMixedJournal_IxnomexARH();
            journalControl.filterButtonsToolStrip.DeserializeFilterButtons(Path.GetFileName(_beus.FileName));
            journalControl.GroupingGrid.EndUpdate(true);

            // --- Создание вкладки Журнал
            #region Создание вкладки Журнал    
            tpJournal = new(LoadImageFormStrings.TabPageName_Journal)
            {
                Name = LoadImageFormStrings.TabPageName_Journal,
                ImageIndex = 9
            };

            // The journal tab is added and selected before any data loads, so it is always the
            // first tab and is visible while other tabs arrive.
            tpJournal.Controls.Add(journalControl);
                 
        _tabControlAdvEx.TabPages.Add(tpJournal);

            _tabControlAdvEx.SelectedTab = tpJournal;
            #endregion
        },
        "ARH LoadJournal_TabPage", LoggerIP.Log);

    // Loaded synchronously so that _settingsDataViews is set before the journal thread reaches the
    // diagrams code; the settings thread later loads it again and replaces it.
    _settingsDataViews = LogPerformance(() => standartImage.LoadSettingsDataViewsAV(_beus, _lImageBlocks, _imageErrors), "ARH LoadSettingsDataViewsAV", LoggerIP.Log);

    // Worker thread: fills the journal, then builds the start/stop, diagrams and charts tabs in
    // that order, because each of them reads the filled journal table.
    StartThread(new Action(() =>
    {
        // Заполнение Журнала
        LogPerformance(() =>
        {
            // Entries are cleared to null, keeping the list length, so that the column-width pass
            // later reads only values written by the fill below.
            if (standartImage.WidthTableColumnHeader != null)
            {
                for (int i = 0; i < standartImage.WidthTableColumnHeader.Count; i++)
                {
                    standartImage.WidthTableColumnHeader[i] = null;
                }
            }

            // Fills only the journal part chosen in the dialog; a null selection comes from the
            // path where no part list was produced.
            standartImage.LoadMixedDataViewsAV(_beus, _mixedDataViews, _lImageBlocks, ref _imageErrors, selectedJournalBlockInfo);

            if (_mixedDataViews.JournalDataView.Table.Rows.Count == 0)
            {
                // An empty journal removes its tab. The charts tab later returns early on the same
                // empty table.
                _tabControlAdvEx.Invoke(new MethodInvoker(() => _tabControlAdvEx.TabPages.Remove(tpJournal)));
            }
            else
            {
                DataRowCollection journalRows = _mixedDataViews.JournalDataView.Table.Rows;
                // Column 1 of the journal table must hold DateTime values; the last row's time
                // becomes the archive's read date.
                _projectBlock.ImHead.ReadDateKSU = (DateTime)journalRows[journalRows.Count - 1][1];
            }

            // Set before the other tabs of this thread are built; the completion timer starts only
            // at the end of this thread anyway.
            _loadImageStates.IsMixedCompleted = true;
        }, "ARH LoadMixedDataViewsAV", LoggerIP.Log);

        // Загрузка Вкладки Запуски-останова
        LogPerformance(() => CreateInvokeStartStopsTabPage(), "ARH LoadStartStops_TabPage", LoggerIP.Log);
        // Загрузка Вкладки Диаграммы            
        LogPerformance(() => CreateInvokeDiagramsTabPage(), "ARH LoadDiagrams_TabPage", LoggerIP.Log);
        // Загрузка Вкладки Графики
        LogPerformance(() => CreateInvokeCraphsTabPage(journalControl.GroupingGrid), "ARH LoadCraphs_TabPage", LoggerIP.Log);

        // The timer starts only here, so completion can never be reported before the journal,
        // start/stop, diagrams and charts tabs exist.
        _tmrLoadCompleted.Start();
        waitHandle.Set();
    }), "tJournal_SettCh_StSt_Dgrm_Graphs", LoggerIP.Log);

    // Column-width thread: it joins the journal thread found by name, so the widths are measured
    // from the filled WidthTableColumnHeader.
    StartThread(new Action(() =>
    {
        var th = FindThreadByName("tJournal_SettCh_StSt_Dgrm_Graphs");
    if (th != null && th.IsAlive)
        th.Join();

    // BeginInvoke queues the width pass on the grid's thread without blocking this worker.
    var gridGroupingControl = journalControl.GetGridGroupingControl;

    gridGroupingControl.BeginInvoke(new MethodInvoker(() =>
    {

        // Fonts are rebuilt from the grid's appearance settings, keeping bold, italic and
        // underline, so that the measured text matches what is drawn.
        var contentFont = new Font(gridGroupingControl.TableDescriptor.Appearance.RecordFieldCell.Font.Facename, gridGroupingControl.TableDescriptor.Appearance.RecordFieldCell.Font.Size, (gridGroupingControl.TableDescriptor.Appearance.RecordFieldCell.Font.Bold ? FontStyle.Bold : FontStyle.Regular)
                                                 | (gridGroupingControl.TableDescriptor.Appearance.RecordFieldCell.Font.Italic ? FontStyle.Italic : FontStyle.Regular)
                                                 | (gridGroupingControl.TableDescriptor.Appearance.RecordFieldCell.Font.Underline ? FontStyle.Underline : FontStyle.Regular));
        var headerFont = new Font(gridGroupingControl.TableDescriptor.Appearance.ColumnHeaderCell.Font.Facename, gridGroupingControl.TableDescriptor.Appearance.ColumnHeaderCell.Font.Size, (gridGroupingControl.TableDescriptor.Appearance.ColumnHeaderCell.Font.Bold ? FontStyle.Bold : FontStyle.Regular)
                                                 | (gridGroupingControl.TableDescriptor.Appearance.ColumnHeaderCell.Font.Italic ? FontStyle.Italic : FontStyle.Regular)
                                                 | (gridGroupingControl.TableDescriptor.Appearance.ColumnHeaderCell.Font.Underline ? FontStyle.Underline : FontStyle.Regular));
        // Header text margins add to the header's measured width; content cells are measured
        // without margins.
        var textMarginsHeader = gridGroupingControl.TableDescriptor.Appearance.ColumnHeaderCell.TextMargins;
        int widthtextMarginsHeader1 = textMarginsHeader.Left;
        int widthtextMarginsHeader2 = textMarginsHeader.Right;
        // Column i of the data table is assumed to match column i of the table descriptor and
        // entry i of WidthTableColumnHeader.
        for (int i = 0; i < _mixedDataViews.JournalDataView.Table.Columns.Count; i++)
        {
            // A Graphics object is created and disposed for each column; MeasureString returns
            // float sizes in pixels for these fonts.
            using (var graphics = gridGroupingControl.CreateGraphics())
            {
                string currentHeader = gridGroupingControl.TableDescriptor.Columns[i].HeaderText;
                string currentContent = standartImage.WidthTableColumnHeader[i];
                var sizeContent = graphics.MeasureString(currentContent, contentFont);
                var sizeHeader = graphics.MeasureString(currentHeader, headerFont);
                // Width is the larger of content width and header width plus margins, rounded up.
                // Example: content 57.3, header 40.2, margins 3 and 3 give max(57.3, 46.2),
                // rounded up to 58.
                gridGroupingControl.TableDescriptor.Columns[i].Width = (int)Math.Ceiling(Math.Max(sizeContent.Width, sizeHeader.Width + widthtextMarginsHeader1 + widthtextMarginsHeader2));

                // A column of 4 pixels or less is widened by 2, so a width of 3 becomes 5.
                if (gridGroupingControl.TableDescriptor.Columns[i].Width <= 4)
                {
                    gridGroupingControl.TableDescriptor.Columns[i].Width += 2;
                }
            }


        }
        // AutoSize is switched on after the explicit widths are set.
        gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
        gridGroupingControl.Appearance.RecordFieldCell.AutoSize = true;
        // Columns the user hid, moved or resized for this configuration are restored over the
        // measured widths.
        journalControl.DeserializeJournalVisibleColumns(Path.GetFileName(_beus.FileName));


    }));



    }), "tJournal_SettCh_StSt_Dgrm_Graphs1", LoggerIP.Log);
}

    /// <summary>
    /// Загрузка Вкладки Настройки, Параметры, Быстрые тренды
    /// </summary>
    private void StartThread_LoadSettings_Parameters_FastTrends_TabPage1()
    {
    }

    /// <summary>
    /// Загрузка Вкладки Настройки, Параметры, Быстрые тренды
    /// </summary>
    private void StartThread_LoadSettings_Parameters_FastTrends_TabPage()
    {
        // A StandartImage with default options is used here, unlike the journal thread's
        // configured instance.
        StandartImage standartImage = new StandartImage();
        // Создание уставок
        #region Создание уставок
        _settingsDataViews = LogPerformance(() => standartImage.LoadSettingsDataViewsAV(_beus, _lImageBlocks, _imageErrors), "ARH LoadSettingsDataViewsAV", LoggerIP.Log);
        // Set before the tabs are created; the Invoke calls below block until the tabs are added,
        // so this thread finishes only after they exist.
        _loadImageStates.IsSettingsCompleted = true;
        #endregion

        // The settings and parameters tabs appear only when at least one settings table was
        // parsed; a saved journal has an empty settings block, whose parse fails (logged) and
        // gives no settings.
        if (_settingsDataViews?.SettingsDataViewList != null && _settingsDataViews.SettingsDataViewList.Count > 0)
        {
            CreateInvokeSettingsTabPage();
            CreateInvokeParametersTabPage();
        }

        // Создание таблицы БыстрыхТрендов, формирование вкладки Быстрые Тренды       
        List<DataForFastTrends> fastTrendList = LogPerformance(() => standartImage.CreateFastTrandsWindow(_beus, _lImageBlocks, ref _imageErrors), "ARH LoadFastTrends_TabPage", LoggerIP.Log);
        // Fast trends get their own flag, set whether or not any trend was found.
        _loadImageStates.IsFastTrendsCompleted = true;
        // The tab is created only for a non-empty list, because CreateInvokeFastTrendsTabPage
        // selects the first trend.
        if (fastTrendList != null && fastTrendList.Count > 0)
            CreateInvokeFastTrendsTabPage(fastTrendList);
    }

    private void CreateInvokeSettingsTabPage()
    {
        // The whole control is built inside Invoke because controls must be created on the tab
        // control's thread.
        _tabControlAdvEx.Invoke(new MethodInvoker(() =>
        {

            // Wall-clock time from start to tab insertion is logged for performance tracing.
            var sTime = DateTime.Now;
            SettingsControl settingsControl =
               new SettingsControl();
            // Uses the settings list held when this runs; the settings thread sets it just before
            // calling here.
            settingsControl.InitSettingsControl_IxnomexARH(_projectBlock,
                _settingsDataViews.SettingsDataViewList);
            settingsControl.Dock = DockStyle.Fill;
            TabPageAdv tabPageAdvSettings =
                new(LoadImageFormStrings.TabPageName_Settings) { ImageIndex = 6 };
            tabPageAdvSettings.Controls.Add(settingsControl);
                 
        _tabControlAdvEx.TabPages.Add(tabPageAdvSettings);
            LoggerIP.Log.Info($"ARH CreateInvokeSettingsTabPage TIME: {DateTime.Now - sTime}");
        }));
    }

    private void CreateInvokeParametersTabPage()
    {
        _tabControlAdvEx.Invoke(new MethodInvoker(() =>
        {
            var sTime = DateTime.Now;
            // Builds the parameters control in IXNOMEX_ARH mode from the parameters view and the
            // project block.
            brasavel.ParametersGridControl.ParametersControl parametersControl =
                new(brasavel.ParametersGridControl.ControlMode.IXNOMEX_ARH, _settingsDataViews.ParametersDataView, _projectBlock);
            TabPageAdv tabPageAdvParameters =
                new(LoadImageFormStrings.TabPageName_Parameters);
            parametersControl.Dock = DockStyle.Fill;
            tabPageAdvParameters.ImageIndex = 6;
            tabPageAdvParameters.Controls.Add(parametersControl);
                 
        _tabControlAdvEx.TabPages.Add(tabPageAdvParameters);
            LoggerIP.Log.Info($"ARH CreateInvokeParametersTabPage TIME: {DateTime.Now - sTime}");
        }));
    }

    /// <summary>
    /// Загрузка Вкладки Изменения уставок
    /// </summary>
    private void LoadSettingsChanges_TabPage()
    {

    }

    /// <summary>
    /// Загрузка Вкладки Запуски
    /// </summary>
    private void StartThread_LoadLaunches_TabPage1()
    {
    }

    /// <summary>
    /// Загрузка Вкладки Запуски
    /// </summary>
    private void StartThread_LoadLaunches_TabPage()
    {
        // Создание таблицы СтартовыхПараметров
        List<DataForLaunches> launchesList = LogPerformance(() => new StandartImage().CreateLaunchesAV(_beus, _lImageBlocks, ref _imageErrors), "ARH CreateLaunchesAV", LoggerIP.Log);
        // Set before the tab is added; the completion handler later links the tab to the journal
        // by finding the LaunchesControl among the pages.
        _loadImageStates.IsLauchesCompleted = true;
        if (launchesList != null && launchesList.Count > 0)
            CreateInvokeLaunchesTabPage(launchesList);
    }

    /// <summary>
    /// Builds the launches tab on the tab control's thread; the Name is set from the localized
    /// caption.
    /// </summary>
    private void CreateInvokeLaunchesTabPage(List<DataForLaunches> launchesList)
    {
        _tabControlAdvEx.Invoke(new MethodInvoker(delegate
        {
            LogPerformance(() =>
            {
        // Формирование вкладки СтартовыхПараметров
        LaunchesControl lc =
                    new LaunchesControl
                    {
                        ProjectBlock = (ProjectBlock)_tabControlAdvEx.Tag,
                        Dock = DockStyle.Fill
                    };
                // All launches are added before the tab is inserted, so the tab never appears half
                // filled.
                lc.AddLaunches(launchesList);

                TabPageAdv tabPageAdvLaunches =
                    new(LoadImageFormStrings.TabPageName_StartingCharacteristics)
                    {
                        Name = LoadImageFormStrings.TabPageName_StartingCharacteristics,
                        ImageIndex = 6
                    };
                tabPageAdvLaunches.Controls.Add(lc);
                
        // Добавление вкладки СтартовыхПараметров в контрол
        _tabControlAdvEx.TabPages.Add(tabPageAdvLaunches);
                return;
            },
               "ARH CreateInvokeLaunchesTabPage", LoggerIP.Log);
        }));
    }

    /// <summary>
    /// Загрузка таблицы Запуски-последовательности
    /// </summary>
    private void CreateInvokeStartStopsTabPage()
    {

        // An empty start/stop table produces no tab; it runs on the journal thread after the
        // journal fill.
        if (_mixedDataViews.StartsStopsDataView.Table.Rows.Count == 0) return;

        _tabControlAdvEx.Invoke(new System.Windows.Forms.MethodInvoker(() =>
        {
            GridGroupingControl gridGroupingControl = new GridGroupingControl();
            // BeginInit and EndInit in try/finally ensure the grid leaves initialization even if
            // the grid setup throws.
            gridGroupingControl.BeginInit();
        try
                {
                    gridGroupingControl.TopLevelGroupOptions.ShowCaption = false;
                    gridGroupingControl.TableOptions.AllowSortColumns = false;
                    gridGroupingControl.DataSource =
                        _mixedDataViews.StartsStopsDataView;
                    gridGroupingControl.Tag =
                        _mixedDataViews.StartsStopsDataView.Table.TableName;
                    gridGroupingControl.Dock = DockStyle.Fill;
                    // Passed by ref; the initializer configures the grid instance it receives.
                    GroupingGridInitializer.InitGroupingGridForStartsStops(ref gridGroupingControl);

                }
                finally
                {
                    gridGroupingControl.EndInit();
                }
                

        TabPageAdv tabPageAdvStartsStops =
                new(LoadImageFormStrings.TabPageName_StartsStops)
                {
                    Name = LoadImageFormStrings.TabPageName_StartsStops,
                    ImageIndex = 6
                };
                tabPageAdvStartsStops.Controls.Add(gridGroupingControl);

        // Added after the control is fully initialized and docked.
        _tabControlAdvEx.TabPages.Add(tabPageAdvStartsStops);

        }));
    }

    /// <summary>
    /// Caller guarantees a non-empty list; fastTrendList[0] would throw on an empty one.
    /// </summary>
    private void CreateInvokeFastTrendsTabPage(List<DataForFastTrends> fastTrendList)
    {
        _tabControlAdvEx.Invoke(new MethodInvoker(() =>
        {
            var sTime = DateTime.Now;
            ZGraphFT fastArchives = new ZGraphFT() { CurrentProjectBlock = _projectBlock };
            fastArchives.Dock = DockStyle.Fill;
            for (int i = 0; i < fastTrendList.Count; i++)
                fastArchives.AddFastArchive(fastTrendList[i]);

            // The first trend is selected so the chart shows data as soon as the tab opens.
            fastArchives.Selected(fastTrendList[0]);
            TabPageAdv tabPageAdvFastArchives =
                new(LoadImageFormStrings.TabPageName_FastTrends) { ImageIndex = 6 };
            tabPageAdvFastArchives.Controls.Add(fastArchives);
                 
        _tabControlAdvEx.TabPages.Add(tabPageAdvFastArchives);
            LoggerIP.Log.Info($"ARH CreateInvokeFastTrendsTabPage TIME: {DateTime.Now - sTime}");
        }));
    }

    /// <summary>
    /// Загрузка таблицы Диаграммы
    /// </summary>
    private void CreateInvokeDiagramsTabPage()
    {
        // Builds two charts off the UI thread and then adds the diagrams tab through Invoke: one
        // of working versus idle time from the meter settings tables, and one of stop reasons
        // counted from the journal.
        DiagramsControl diagramsControl = new brasavel.DiagramsControl();
        LogPerformance(() =>
        {
        // Создать диаграмму отношения: "работа-простой"
                    if (_settingsDataViews?.SettingsDataViewList?.Count > 0)
                    {
                        // Clone copies only the schema of the first settings table; rows from the
                        // meter tables are imported into it.
                        DataTable metersDataTable =
                            _settingsDataViews.SettingsDataViewList[0].Table.Clone();
                        foreach (DataView dataView in _settingsDataViews.SettingsDataViewList)
                        {
                            DataTable dataTable = dataView.Table;
                            // Case-insensitive match on the table name selects the meter tables
                            // whose counters hold the work and idle times.
                            if (dataTable.TableName.IndexOf(LoadImageFormStrings.Meters,
                                    StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                foreach (DataRow dr in dataTable.Rows)
                                {
                                    metersDataTable.ImportRow(dr);
                                }
                            }
                        }

                        // The merged table has the counter name in column 1, the value in column 2
                        // and the units in column 3, which the local function reads.
                        CreateDiagram_StartStop(metersDataTable);
                    }
                    else
                    {
                        LoggerIP.Log.Info("Нет ни одной записи таблицы уставок");
                    }
        }, "ARH диаграммы работа-простой", LoggerIP.Log);


        #region Диаграмма причин остановов

        // Captured on the journal thread after the fill, so the stop-reason counts cover the whole
        // selected journal part.
        DataTable journalDataTable = _mixedDataViews.JournalDataView.Table;
        // Each value is a one-element list, so the count can be raised in place through the list
        // reference without writing the dictionary again.
        Dictionary<string, List<double>> typeNumbersDictionary = new Dictionary<string, List<double>>();

        LogPerformance(() =>
        {
            // Заполнение словаря причин остановов
            if (_mixedDataViews.JournalDataView == null) return;

                // Keys come from the configuration's enum at index 3, each prefixed with the Stop
                // caption and ':'; duplicate trimmed names share one key.
                EnumItem enumItem = _projectBlock.Beus.Enums[3];
                for (
                    int i1 = 0; i1 < enumItem.Values.Count; i1++)
                {
                    ValueEnum valueEnum = enumItem.Values[i1];
                    var key = LoadImageFormStrings.Stop + ":" + valueEnum.Name.Trim();
                    // Every key starts at 0, so reasons that never occur still appear in the chart
                    // with a zero count.
                    if (!typeNumbersDictionary.ContainsKey(key))
                    {
                        var list = new List<double>();
                        list.Add(0);
                        typeNumbersDictionary.Add(key, list);
                    }
                }
        }, "ARH диаграммы зап. словаря", LoggerIP.Log);

        // Counts journal rows whose text in column 2 names a stop reason and sends the totals to
        // the stop-reasons chart.
        LogPerformance(() =>
        {
                    for (int i = 0; i < journalDataTable.Rows.Count; i++)
                    {
                        DataRow row = journalDataTable.Rows[i];
                        string text = "";
                        // Rows whose text lacks the Stop caption keep an empty key, which no
                        // dictionary entry matches, so they are not counted.
                        if (row[2].ToString().Contains(LoadImageFormStrings.Stop))
                        {
                            // Text with '_' is cut at its first '.'. Example: "X_Y.Z" becomes
                            // "X_Y", while text without '.' is kept whole.
                            if (row[2].ToString().Contains("_"))
                            {
                                text = row[2].ToString().Trim();
                                int n = 0;
                                if (text.Contains('.'))
                                {
                                    while (text[n] != '.')
                                    {
                                        n++;
                                    }

                                    text = text.Remove(n);
                                }
                            }
                            else
                            {
                                text = row[2].ToString().Trim();
                            }
                        }

                        // Если причина есть в словаре, то прибавляем единицу
                        if (typeNumbersDictionary.ContainsKey(text))
                        {
                            // Only exact matches with an enum-derived key are counted; stop texts
                            // with unknown reasons are ignored.
                            List<double> temp = typeNumbersDictionary[text];
                            temp[0] = temp[0] + 1;
                        }
                    }

                // The chart is built with no archive info; the reasons and their counts come only
                // from the dictionary.
                diagramsControl.CrateCausesShutdownsChart(_projectBlock, (ARHIVE_INFO)null, typeNumbersDictionary);
        }, $"ARH _диаграммы поиск причины", LoggerIP.Log);

        #endregion

        //Добавление вкладки Диаграммы
        LogPerformance(() =>
        {
        // The tab is added on the UI thread after both charts are built, so it appears complete.
        _tabControlAdvEx.Invoke(new MethodInvoker(() =>
                {
            // Вкладка Диаграммы
            TabPageAdv tabPageAdv1 = new TabPageAdv(LoadImageFormStrings.TabPageName_Diagrams)
                    {
                        Name = LoadImageFormStrings.TabPageName_Diagrams, ImageIndex = 2
                    };
                    diagramsControl.Dock = System.Windows.Forms.DockStyle.Fill;
                    tabPageAdv1.Controls.Add(diagramsControl);
                         
        _tabControlAdvEx.TabPages.Add(tabPageAdv1);
                }));
        }, "ARH _диаграммы загрузка вкладок", LoggerIP.Log);

    // Scans the merged meter rows for the total work and total stop counters and passes the four
    // collected strings to the chart. Rows are checked in order, so a later matching row, or a
    // later rule in the same row, replaces an earlier value.
    void CreateDiagram_StartStop(DataTable metersTable)
    {
        string workHours = "0";//Время работы-часов
        string workMinutes = "0";//Время работы-минут
        string stopHours = "0";//Время простоя-часов
        string stopMinutes = "0";//Время простоя-минут
        // Column 1 is the counter name, column 2 its value and column 3 its units.
        foreach (DataRow row in metersTable.Rows)//поиск часов и минут для робота и простоя вычислителя.
        {
            string counterName = row[1].ToString();
            string counterValue = row[2].ToString();
            string units = row[3].ToString();
            // Name containing the work-time caption with hour units. A value with an hour marker
            // becomes "h:m" through GetHoursMinutes; otherwise the raw value is kept and the minutes
            // string becomes "00".
            if (counterName.Contains(LoadImageFormStrings.TotalWorkTimeCounters) && units.Contains(LoadImageFormStrings.HourShort))
            {
                if (counterValue.Contains(LoadImageFormStrings.HourShort))
                {
                    workHours = IxnomexImageLoader.GetHoursMinutes(counterValue, LoadImageFormStrings.HourShort, LoadImageFormStrings.MinuteShort);
                }
                else
                {
                    // The value goes into the hours string whole because it has no hour marker to
                    // split on.
                    workHours = counterValue;
                    workMinutes = "00";
                }
            }
            if (counterName.Contains(LoadImageFormStrings.TotalStopTimeCounters) && units.Contains(LoadImageFormStrings.HourShort))
            {
                if (counterValue.Contains(LoadImageFormStrings.HourShort))
                {
                    stopHours = IxnomexImageLoader.GetHoursMinutes(counterValue, LoadImageFormStrings.HourShort, LoadImageFormStrings.MinuteShort);
                }
                else
                {
                    stopHours = counterValue;
                    stopMinutes = "00";
                }
            }
            // The remaining rules need an exact name match and route the raw value by the markers
            // in it and in the units.
            if (counterName == LoadImageFormStrings.TotalWorkTimeCounters && !units.Contains(LoadImageFormStrings.HourShort) && counterValue.Contains(LoadImageFormStrings.HourFull))
            {
                workHours = counterValue;
            }
            if (counterName == LoadImageFormStrings.TotalStopTimeCounters && !units.Contains(LoadImageFormStrings.HourShort) && counterValue.Contains(LoadImageFormStrings.HourFull))
            {
                stopHours = counterValue;
            }
            // A value containing the short minute marker, with units that have no hour marker, is
            // stored as the minutes string.
            if (counterName == LoadImageFormStrings.TotalWorkTimeCounters && !units.Contains(LoadImageFormStrings.HourShort) && counterValue.Contains(LoadImageFormStrings.MinuteShort))
            {
                workMinutes = counterValue;
            }
            if (counterName == LoadImageFormStrings.TotalStopTimeCounters && !units.Contains(LoadImageFormStrings.HourShort) && counterValue.Contains(LoadImageFormStrings.MinuteShort))
            {
                stopMinutes = counterValue;
            }
            // With hour units and no minute marker in the value, the raw value replaces the
            // hours string, even after GetHoursMinutes set it in this row.
            if (counterName == LoadImageFormStrings.TotalWorkTimeCounters && units.Contains(LoadImageFormStrings.HourShort) && !counterValue.Contains(LoadImageFormStrings.MinuteShort))
            {
                workHours = counterValue;
            }
            if (counterName == LoadImageFormStrings.TotalStopTimeCounters && units.Contains(LoadImageFormStrings.HourShort) && !counterValue.Contains(LoadImageFormStrings.MinuteShort))
            {
                stopHours = counterValue;
            }
        }
        // Unmatched counters leave their strings at "0".
        diagramsControl.CreateStartStopChart(_projectBlock, (ARHIVE_INFO)null, workHours, workMinutes, stopHours, stopMinutes);
    }
    }

    /// <summary>
    /// Создания графика
    /// </summary>
    private void CreateInvokeCraphsTabPage(GridGroupingControl journalGroupingGrid)
    {
        // An empty journal produces no charts tab, consistent with the removed journal tab.
        if (_mixedDataViews.JournalDataView.Table.Rows.Count == 0) return;

        _tabControlAdvEx.Invoke(new System.Windows.Forms.MethodInvoker(() =>
        {
            // The chart is built with the project block and no archive info, so its series come
            // only from the journal table.
            brasavel.ZGraph z = new brasavel.ZGraph(_projectBlock, (ARHIVE_INFO)null);
        z.Dock = System.Windows.Forms.DockStyle.Fill;
        // Taken from user settings; the chart uses it when handling gaps between points.
        z.MissingPointInterval = Properties.Settings.Default.MissingPointInterval;
        // The chart keeps a reference to the journal grid, which links the two controls.
        z.GroupingGrid = journalGroupingGrid;
        // Chart series are created from the measurement columns of the filled journal table.
        z.CreateGraphMixedMesures(_mixedDataViews.JournalDataView.Table);

        TabPageAdv tp = new(LoadImageFormStrings.TabPageName_Charts) { ImageIndex = 8 };
            tp.Controls.Add(z);
                 
        _tabControlAdvEx.TabPages.Add(tp);
        }));
    }

    /// <summary>
    /// Parses the counters block on its own thread and builds the counters tab when the first table
    /// has rows.
    /// </summary>
    private void StartThread_LoadCounters_TabPage()
    {
        Stopwatch sw = Stopwatch.StartNew();
        // _lImageBlocks must still hold the string blocks; the completion handler clears them only
        // after this flag and the others are set.
        DataSet ds = new StandartImage().ParseImageFile(StandartImage.BlockTypes.Counters, ref _imageErrors, _beus,
            _lImageBlocks);
        sw.Stop();
        // Elapsed time is logged as hours, minutes, seconds and milliseconds.
        LoggerIP.Log.Info($"ARH ParseCounters: TIME: {sw.Elapsed.ToString("hh\\:mm\\:ss\\.fff")}");
        // Set whether or not counters were found, so that a file without counters does not block
        // completion.
        _loadImageStates.IsCountersCompleted = true;


        if (ds is not null)
        {
            // Returns before any tab is created when the parse produced no tables.
            if (ds.Tables.Count == 0) return;
            // When the first table has rows, a second table must also exist, because the sum
            // builders index Tables[1].
            if (ds.Tables[0].Rows.Count != 0)
            {
                // Each view wraps a new table, so changes in the tab never touch the parsed
                // DataSet.
                DataView dvDayCounter = new DataView(CreateDataTableForDayCounter_IxnomexARH(ds));
                DataView dvSumCounter = new DataView(CreateDataTableForSumCounter_IxnomexARH(ds));
                DataView dvDiffCounter = new DataView(CreateDataTableForDiffCounter_IxnomexARH(ds));
                DataView dvDiffCounter1 = new DataView(CreateDataTableForSumCounter_IxnomexARH1(ds));
                CreateInvokeCountersTabPage(dvDayCounter, dvSumCounter, dvDiffCounter, dvDiffCounter1);
            }
        }
    }


    /// <summary>
    /// Создание вкладки Счетчики
    /// </summary>
    public void CreateInvokeCountersTabPage(DataView dvDayCounter, DataView dvSumCounter, DataView dvDiffCounter, DataView dvDiffCounter1) // создание счетчиков
    {
        // Builds a nested tab control of counter views inside one top-level tab, all on the UI
        // thread.
        _tabControlAdvEx.Invoke(new MethodInvoker(() =>
        {
            var sTime = DateTime.Now;
            // Create a TabControlAdv  
            TabControlAdvEx tabControlAdvExCounters = new TabControlAdvEx();
        tabControlAdvExCounters.Dock = System.Windows.Forms.DockStyle.Fill;
        // The inner tab control is set up with its tabs on top before any page is added.
        tabControlAdvExCounters.InitForTopOrientedTab();

        // Project tab  
        CounterControl _CounterControlDayCounter = new CounterControl()
        {
            Dock = DockStyle.Fill,
            Tag = LoadImageFormStrings.ElectricityMeter_Daily
        };
        // BeginUpdate and EndUpdate around binding and bar creation keep the first grid from
        // redrawing while it is set up.
        _CounterControlDayCounter.GroupingGridDayCounters.BeginUpdate();
        _CounterControlDayCounter.GroupingGridDayCounters.DataSource = dvDayCounter;
        _CounterControlDayCounter.GroupingGridDayCounters.Tag = _CounterControlDayCounter.Tag;
        _CounterControlDayCounter.InitGroupingGridForElectricCounters();
        _CounterControlDayCounter.CreateBars(dvDayCounter.Table);
        _CounterControlDayCounter.GroupingGridDayCounters.EndUpdate(true);
        TabPageAdv _tabPageAdvCounterDayCounter = new TabPageAdv()
        {
            Controls = { _CounterControlDayCounter },
            Text = LoadImageFormStrings.TabPageName_Daily,
            Name = LoadImageFormStrings.TabPageName_Daily
        };
        tabControlAdvExCounters.TabPages.Add(_tabPageAdvCounterDayCounter);

        // This page binds the day-by-day differences.
        CounterControl _CounterControlDayCounter1 = new CounterControl()
        {
            Dock = DockStyle.Fill,
            Tag = LoadImageFormStrings.ElectricityMeter_DailyWithoutAccumulation
        };
        _CounterControlDayCounter1.GroupingGridDayCounters.DataSource = dvDiffCounter;
        _CounterControlDayCounter1.GroupingGridDayCounters.Tag = _CounterControlDayCounter1.Tag;
        _CounterControlDayCounter1.InitGroupingGridForElectricCounters();
        _CounterControlDayCounter1.CreateBars(dvDiffCounter.Table);
        TabPageAdv _tabPageAdvCounterDayCounter1 = new TabPageAdv()
        {
            Controls = { _CounterControlDayCounter1 },
            Text = LoadImageFormStrings.TabPageName_DailyWithoutAccumulation,
            Name = LoadImageFormStrings.TabPageName_DailyWithoutAccumulation
        };
        _tabPageAdvCounterDayCounter1.Controls.Add(_CounterControlDayCounter1);
        tabControlAdvExCounters.TabPages.Add(_tabPageAdvCounterDayCounter1);

        // This control gets no Tag, unlike the two before it.
        CounterControl _CounterControlDayCounter2 = new CounterControl()
        {
            Dock = DockStyle.Fill
        };
        // This page binds the totals summed per day.
        _CounterControlDayCounter2.GroupingGridDayCounters.DataSource = dvDiffCounter1;
        _CounterControlDayCounter2.GroupingGridDayCounters.Tag = LoadImageFormStrings.TabPageName_DailyWithAccumulation;
        _CounterControlDayCounter2.InitGroupingGridForElectricCounters();
        _CounterControlDayCounter2.CreateBars(dvDiffCounter1.Table);
        TabPageAdv _tabPageAdvCounterDayCounter2 = new TabPageAdv()
        {
            Controls = { _CounterControlDayCounter2 },
            Text = LoadImageFormStrings.TabPageName_DailyWithAccumulation,
            Name = LoadImageFormStrings.TabPageName_DailyWithAccumulation
        };
        tabControlAdvExCounters.TabPages.Add(_tabPageAdvCounterDayCounter2);

        // The total page holds a plain grid without bars.
        TabPageAdv _tabPageAdvCounter1 = new TabPageAdv()
        {
            Text = LoadImageFormStrings.TabPageName_Total,
            Name = LoadImageFormStrings.TabPageName_Total,
        };
        // The Tag carries the localized total-meter caption.
        GridGroupingControl _GridGroupingControl1 = new GridGroupingControl()
        {
            Tag = LoadImageFormStrings.ElectricityMeter_Total,
            Dock = DockStyle.Fill,
        };
        _GridGroupingControl1.BeginUpdate();
        _GridGroupingControl1.DataSource = dvSumCounter;
        GroupingGridInitializer.InitGroupingGridForElectricCounters(ref _GridGroupingControl1);
        _GridGroupingControl1.EndUpdate(true);
        // Controls are cleared before the grid is added, so the page holds exactly one control.
        _tabPageAdvCounter1.Controls.Clear(); _tabPageAdvCounter1.Controls.Add(_GridGroupingControl1);
        tabControlAdvExCounters.TabPages.Add(_tabPageAdvCounter1);

        // The outer tab wraps the whole inner tab control.
        TabPageAdv _tabPageAdvCounter = new TabPageAdv()
        {
            Text = LoadImageFormStrings.TabPageName_ElectricityMeter,
            Name = LoadImageFormStrings.TabPageName_ElectricityMeter,
            Dock = DockStyle.Fill,
            ImageIndex = 10,
            Controls = { tabControlAdvExCounters }
        };
         
        // The counters tab is added last, after all inner pages exist.
        _tabControlAdvEx.TabPages.Add(_tabPageAdvCounter);
            LoggerIP.Log.Info($"ARH CreateInvokeCountersTabPage: TIME" + $"{DateTime.Now - sTime}");
        }));
    }

    /// <summary>
    /// Форматирование данных с архива Показания вычислителя ( как в ЭТАЛОН Эксперт ) для отображения на вкладке Счетчики формата Суточный отчет
    /// </summary>
    /// <param name="ds"></param>
    /// <returns></returns>
    private DataTable CreateDataTableForDayCounter_IxnomexARH(DataSet ds)
    {
        // Returns an empty table when there is no first table or it has no rows.
        if (ds.Tables.Count == 0)
            return new DataTable();
        // Works on a copy so the parsed table keeps its TYPE column.
        DataTable dt = ds.Tables[0].Copy();
        if (dt.Rows.Count == 0)
            return new DataTable();
        // Remove throws ArgumentException when there is no TYPE column, so the parsed table must
        // have one.
        dt.Columns.Remove("TYPE");
        return dt;
    }

    /// <summary>
    /// Форматирование данных с архива Показания вычислителя ( как в ЭТАЛОН Эксперт ) для отображения на вкладке Счетчики формата Cумммарный
    /// </summary>
    /// <param name="ds"></param>
    /// <returns></returns>
    private DataTable CreateDataTableForSumCounter_IxnomexARH(DataSet ds)
    {
        // The second table holds the totals; an empty result leaves the total grid without rows.
        if (ds.Tables.Count == 0 || ds.Tables[1].Rows.Count == 0)
            return new DataTable();

        DataTable original = ds.Tables[1];
        // Clone copies only the schema; the result gets just one row, copied from the source's
        // last row.
        DataTable copy = original.Clone();
        if (copy.Columns.Contains("TYPE")) { copy.Columns.Remove("TYPE"); }
        // The last row is taken as the current total.
        DataRow lastRow = original.Rows[original.Rows.Count - 1];
        DataRow newRow = copy.NewRow();

        // Values are copied by column name, so the removed TYPE column is skipped without shifting
        // the others.
        foreach (DataColumn col in copy.Columns)
        {
            newRow[col.ColumnName] = lastRow[col.ColumnName];
        }

        // The result always has exactly one row when the source has at least one.
        copy.Rows.Add(newRow);
        return copy;
    }

    /// <summary>
    /// Форматирование данных с архива Показания вычислителя ( как в ЭТАЛОН Эксперт ) для отображения на вкладке Счетчики формата Cумммарный (Для диаграммы Qнорм)
    /// </summary>
    /// <param name="ds"></param>
    /// <returns></returns>
    private DataTable CreateDataTableForSumCounter_IxnomexARH1(DataSet ds)
    {
        // Copies the second table without TYPE and turns it into one row per day.
        if (ds.Tables.Count == 0)
            return new DataTable();
        DataTable dt = ds.Tables[1].Copy();
        dt.Columns.Remove("TYPE");
        // SumByDay requires the column names it reads to exist in the copy, or the indexer throws.
        return SumByDay(dt);
    }

    /// <summary>
    /// Sums the four energy columns per calendar day. Example: two rows on the same day at 10:00
    /// and 18:00 with A+ 1.5 and 2.0 give one row with A+ 3.5. The days are numbered from 1 in
    /// the first column, so the date is column 1 and the sums columns 2 to 5, as on the other
    /// counter pages.
    /// </summary>
    public DataTable SumByDay(DataTable source)
    {
        DataTable result = new DataTable();
        result.Columns.Add("№", typeof(int));
        result.Columns.Add("Дата", typeof(DateTime));
        result.Columns.Add("A+", typeof(double));
        result.Columns.Add("A-", typeof(double));
        result.Columns.Add("R+", typeof(double));
        result.Columns.Add("R-", typeof(double));

        var grouped = source.AsEnumerable()
            .Select(row => new { row, dt = row.Field<DateTime>("Дата/Время").Date })
            .GroupBy(a => a.dt, a => a.row)
            .Select(g => new
            {
                Дата = g.Key,
                Aplus = g.Sum(r => Convert.ToDouble(r["А+, кВт*час"])),
                Aminus = g.Sum(r => Convert.ToDouble(r["A-, кВт*час"])),
                Rplus = g.Sum(r => Convert.ToDouble(r["R+, кВАр*час"])),
                Rminus = g.Sum(r => Convert.ToDouble(r["R-, кВАр*час"]))
            });

        // GroupBy keeps the order in which each day first appears, so the result rows follow the
        // source order.
        foreach (var item in grouped)
        {
            result.Rows.Add(result.Rows.Count + 1, item.Дата, item.Aplus, item.Aminus, item.Rplus, item.Rminus);
        }
        return result;
    }

    /// <summary>
    /// Форматирование данных с архива Показания вычислителя ( как в ЭТАЛОН Эксперт ) для отображения на вкладке Счетчики формата Cуточный-разница
    /// </summary>
    /// <param name="ds"></param>
    /// <returns></returns>
    private DataTable CreateDataTableForDiffCounter_IxnomexARH(DataSet ds)
    {
        // Returns an empty table when there is no first table or no rows.
        if (ds.Tables.Count == 0)
            return new DataTable();
        // The copy must have at least six columns after TYPE is removed, because columns 0 to 5
        // are read.
        DataTable originalDataTable = ds.Tables[0].Copy();
        if (originalDataTable.Rows.Count == 0)
            return new DataTable();
        originalDataTable.Columns.Remove("TYPE");
        // Clone gives an empty table with the same schema for the differences.
        DataTable resultDataTable = originalDataTable.Clone();
        // Starts from the second row, so N readings give N-1 difference rows and a single reading
        // gives an empty table.
        for (int i = 1; i < originalDataTable.Rows.Count; i++)
        {
            DataRow resultRow = resultDataTable.NewRow();

            if (i == 0)
            {
                resultRow[0] = originalDataTable.Rows[i][0];
                resultRow[1] = originalDataTable.Rows[i][1];
                resultRow[2] = originalDataTable.Rows[i][2];
                resultRow[3] = originalDataTable.Rows[i][3];
                resultRow[4] = originalDataTable.Rows[i][4];
                resultRow[5] = originalDataTable.Rows[i][5];
            }
            else
            {
                resultRow[0] = originalDataTable.Rows[i][0];
                resultRow[1] = originalDataTable.Rows[i][1];

                // Each value is this reading minus the previous one, rounded to three decimals.
                // Example: 100.0 then 103.25 gives 3.25, and columns 0 and 1 are copied unchanged.
                resultRow[2] = Math.Round(Convert.ToDouble(originalDataTable.Rows[i][2]) - Convert.ToDouble(originalDataTable.Rows[i - 1][2]), 3);
                resultRow[3] = Math.Round(Convert.ToDouble(originalDataTable.Rows[i][3]) - Convert.ToDouble(originalDataTable.Rows[i - 1][3]), 3);
                resultRow[4] = Math.Round(Convert.ToDouble(originalDataTable.Rows[i][4]) - Convert.ToDouble(originalDataTable.Rows[i - 1][4]), 3);
                resultRow[5] = Math.Round(Convert.ToDouble(originalDataTable.Rows[i][5]) - Convert.ToDouble(originalDataTable.Rows[i - 1][5]), 3);
            }
            resultDataTable.Rows.Add(resultRow);
        }
        return resultDataTable;
    }


    // Чтение заголовка образа .arh
    private ImageHead GetImageHead1(string fileName)
    {

        // Builds the header from a string, turning an ImageExeption into a critical error entry
        // and a null result.
        try
        {
            return new ImageHead(fileName);
        }
        catch (ImageExeption ie)
        {
            // The message joins the header caption, the localized reading-error text and the
            // exception's message.
            string str = string.Format("{0:S}." + LoadImageFormStrings.ErrorHeaderReading + "{1:s}", LoadImageFormStrings.ImageHeader, ie.Message);
            ErrorDescription ed = new ErrorDescription(ErrorDescription.ErrorType.Critical, str);
            _imageErrors.Add(ed);
            return null;
        }
    }

    /// <summary>
    /// Any exception from the constructor goes to the caller.
    /// </summary>
    private ImageHead GetImageHead(string imageHead)
    {
        return new ImageHead(imageHead);
    }

    /// <summary>
    /// Builds the project block from the file name and header and selects the configuration. It
    /// returns null with a critical error when none is found, the user picks none, or the single
    /// match has critical errors.
    /// </summary>
    private ProjectBlock GetProjectBlock(ref ImageHead imageHead)
    {
        ProjectBlock result = new ProjectBlock();
        result.FileName = _fileName;
        result.ImHead = imageHead;
        // Blocks until every candidate XML has been checked against the header's ISA.
        List<Beus> foundBeus = FindConfigFiles(imageHead);
        // No match adds a critical error naming the ISA and returns null.
        if (foundBeus.Count == 0)
        {
            string str = string.Format("{0:S}." + LoadImageFormStrings.ConfigurationFileNotFound_Format, LoadImageFormStrings.ConfigurationFile, imageHead.ISA2STR);
            ErrorDescription ed = new ErrorDescription(ErrorDescription.ErrorType.Critical, str);
            _imageErrors.Add(ed);
            return null;
        }

        #region Обработка найденных Конфигов
        // Several matches show a modal choice; closing it without a selection returns null with a
        // critical error.
        if (foundBeus.Count > 1)
        {
            SelectConfigs selectcfg =
                new SelectConfigs(foundBeus);
            selectcfg.ShowDialog();
            _beus = selectcfg.SelectedBeus;
            if (_beus == null)
            {
                string str = string.Format("{0:S}." + LoadImageFormStrings.ConfigurationFileNotFound_Format, LoadImageFormStrings.ConfigurationFile, imageHead.ISA2STR);
                ErrorDescription ed = new ErrorDescription(ErrorDescription.ErrorType.Critical, str);
                _imageErrors.Add(ed);
                return null;
            }
        }
        else
        {
            // A single match is taken automatically; its parse errors are written to the log
            // first.
            _beus = foundBeus[0];

            //Отображение ошибок в журнале для конфига
            if (_beus.ErrorList.Errors.Count > 0)
            {
                foreach (var error in _beus.ErrorList.Errors)
                {
                    LoggerIP.Log.Info(string.Format("{0}-{1}: {2}", error.DateTime, error.TError, error.Error));
                }
            }
            string str;
            ErrorDescription ed;
            // A single match with critical errors is rejected: two error entries are added and an
            // errors dialog is shown.
            if (foundBeus.Count == 1 && _beus.ErrorList.ContainErrors(ErrorDescription.ErrorType.Critical))
            {
                str = string.Format("{0:S}. {1:s}", LoadImageFormStrings.ConfigurationFile, _beus.FileName);
                ed = new ErrorDescription(ErrorDescription.ErrorType.Critical, str);
                _imageErrors.Add(ed);

                str = string.Format("{0:S}." + LoadImageFormStrings.ConfiguratioFileContainsErrors, LoadImageFormStrings.ConfigurationFile);
                ed = new ErrorDescription(ErrorDescription.ErrorType.Critical, str);
                _imageErrors.Add(ed);

                ErrorsForm errorsForm =
                    new ErrorsForm(_beus.ErrorList);
                errorsForm.StartPosition = FormStartPosition.CenterParent;
                // Modal, so the load waits until the user closes the error list.
                errorsForm.ShowDialog();

                return null;
            }
        }
        #endregion

        // _beus is set in both branches before this point, and the block refers to the same
        // configuration.
        result.Beus = _beus;
        return result;
    }

    // Построение коллекции строк блоков данных из файла данных .arh
    private List<string> GetImageBlocks()
    {
        // Reads the whole file into memory and splits the ASCII text on '.' and ':', dropping
        // empty entries.
        if (_fileName != null || _fileName == string.Empty)
        {
            byte[] fileBytes = File.ReadAllBytes(_fileName);
            string fileText = Encoding.ASCII.GetString(fileBytes, 0, fileBytes.Length);
            // Consecutive separators yield no empty entries. Example: "AB.:C" gives "AB" and "C".
            return fileText.Split(new char[] { '.', ':' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }
        return null;

    }

    /// <summary>
    /// Splits the raw file bytes on '.' and ':' bytes and keeps the parts as byte lists.
    /// </summary>
    private List<List<byte>> GetImageBlocksByte()
    {
        // Consecutive separators yield no empty parts except an empty block ":." before a later
        // block, and a trailing part without a separator is still added. Example: bytes A B . : C
        // give [A B] and [C]; bytes A : . : C give [A], [] and [C].
        List<List<byte>> SplitArray(byte[] fileBytes)
        {
            List<List<byte>> result = [];
            List<byte> currentPart = [];
            byte previous = 0;

            foreach (byte b in fileBytes)
            {
                if (b == '.' || b == ':')
                {
                    // An empty block (":.", as a saved journal or settings file holds) stays as an
                    // empty part, so the blocks after it keep their positions.
                    if (currentPart.Count > 0 || (b == '.' && previous == ':'))
                    {
                        // A new list is added before Clear, so earlier parts are not emptied when
                        // the buffer is reused.
                        result.Add(new(currentPart));
                        currentPart.Clear();
                    }
                }
                else
                {
                    currentPart.Add(b);
                }
                previous = b;
            }

            if (currentPart.Count > 0)
            {
                result.Add(new List<byte>(currentPart));
            }
            // Empty blocks at the end (".:.:.:." after the settings of a .SET/.UST) hold nothing
            // and are dropped.
            while (result.Count > 0 && result[result.Count - 1].Count == 0)
                result.RemoveAt(result.Count - 1);
            return result;
        }

        // Reads the whole file into memory at once.
        if (_fileName != null || _fileName == string.Empty)
        {
            // A settings file (.ust) holds only the header and the settings block.
            return SplitArray(File.ReadAllBytes(this._fileName));
        }
        return null;
    }

    /// <summary>
    /// Checks every *.xml file in the top level of each existing configured folder on its own
    /// background thread and returns the configurations whose ISA matches the header.
    /// </summary>
    private List<Beus> FindConfigFiles(ImageHead ih)
    {
        List<string> lFiles = new List<string>();
        List<Beus> foundBeus = new List<Beus>();

        // Folders that do not exist are skipped without an error.
        foreach (string fld in _config.FoldersXML)
        {
            if (Directory.Exists(fld))
                lFiles.AddRange(Directory.GetFiles(fld, "*.xml").ToList());
        }

        // Created signaled so it works as a lock: WaitOne takes it and Set releases it, so only
        // one thread adds to foundBeus at a time.
        AutoResetEvent waitHandlerXML = new AutoResetEvent(true);
        Action<Beus> ReturnResult = (Beus b) => { foundBeus.Add(b); };
        var threadList = new List<Thread>();
        foreach (string item in lFiles)
        {
            // Each thread reads only the header first and parses the full XML only when the ISA
            // matches.
            Thread t = new Thread((fileName) =>
            {
                // ReadConfigHeader считывает некоторые поля конфига, чтобы далее проверять с ними подходит ли данный конфиг или нет 
                Beus currBeus = new Beus((string)fileName);
                // The header read gives the IDD fields that are compared with the image header.
                currBeus.ReadConfigHeader();
                // Проверяем подходит ли данный конфиг для данного файла данных 
                if (ih?.ISA == currBeus?.IDD?.ISA)
                {
                    // ParserXML - функция разбора XML самого конфига 
                    currBeus.ParserXML();
                    // List<T> is not thread-safe, so each add is made while holding the event.
                    waitHandlerXML.WaitOne();
                    ReturnResult(currBeus);
                    waitHandlerXML.Set();
                }
            })
            { IsBackground = true, Name = "tJournal_ReadXMLConfig" + item };
            // The file path is passed as the thread argument; the thread name includes it.
            t.Start(item);
            threadList.Add(t);
        }

        // Joins every thread, so the returned list is complete. Its order follows which matching
        // threads finished first.
        foreach (var th in threadList)
        {
            th.Join();
        }
        return foundBeus;
    }

    /// <summary>
    /// Sizes the journal columns by character count: the width is the longest of header and cell
    /// texts times the font size, at least 4, plus 2.
    /// </summary>
    public void SetColumnWith2(Syncfusion.Windows.Forms.Tools.TabPageAdv tpJournal)
    {


        // A worker thread only queues the work; all reading and sizing runs on the grid's thread
        // through BeginInvoke.
        StartThread(new ThreadStart(() =>
        {
            // The tab's first control must be a JournalControl.
            JournalControl jControl = tpJournal.Controls[0] as JournalControl;

            Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl gridGroupingControl = jControl.GetGridGroupingControl;


            gridGroupingControl.BeginInvoke(new MethodInvoker(() =>
            {
                var contentFont = gridGroupingControl.Font;
                DataView dw = jControl.GroupingGrid?.DataSource as DataView;
                for (int i = 0; i < dw.Table.Columns.Count; i++)
                {
                    var headerTextLength = gridGroupingControl.TableDescriptor.Columns[i].HeaderText.Length;
                    int maxTextLength = 0;
                    foreach (DataRow dr in dw.Table.Rows)
                    {
                        string currentText = dr[i]?.ToString() ?? string.Empty;
                        maxTextLength = Math.Max(maxTextLength, currentText.Length);
                    }

                    // Example: header of 8 characters, longest cell of 12, font size 9 gives 108,
                    // plus 2 is 110.
                    gridGroupingControl.TableDescriptor.Columns[i].Width = Math.Max(4, (int)Math.Ceiling(Math.Max(headerTextLength, maxTextLength) * contentFont.Size));
                    gridGroupingControl.TableDescriptor.Columns[i].Width += 2;
                }
            }));


        }), "tJournal_SettCh_StSt_Dgrm_Graphs1", LoggerIP.Log);

    }







    /// <summary>
    /// Uses the same width formula, but each column is measured on its own thread and then set on
    /// the UI thread.
    /// </summary>
    public void SetColumnWith3(Syncfusion.Windows.Forms.Tools.TabPageAdv tpJournal)
    {


        StartThread(new ThreadStart(() =>
        {
            JournalControl jControl = tpJournal.Controls[0] as JournalControl;
            Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl gridGroupingControl = jControl.GetGridGroupingControl;

            gridGroupingControl.BeginInvoke(new MethodInvoker(() =>
            {
                var contentFont = gridGroupingControl.Font;
                DataView dw = jControl.GroupingGrid?.DataSource as DataView;

                // A missing view or an empty table leaves the widths unchanged.
                if (dw == null || dw.Table == null || dw.Table.Columns.Count == 0 || dw.Table.Rows.Count == 0)
                {
                    return;
                }

                DataTable dataTable = dw.Table;
                DataColumnCollection columns = dataTable.Columns;
                DataRowCollection rows = dataTable.Rows;
                List<Thread> th = new List<Thread>();

                for (int i = 0; i < columns.Count; i++)
                {
                    int columnIdx = i; // capture current column index for thread

                    // columnIdx is copied for each iteration, so every thread measures its own
                    // column.
                    var t = new Thread(() =>
                    {
                        int headerTextLength = gridGroupingControl.TableDescriptor.Columns[columnIdx].HeaderText.Length;
                        LoggerIP.Log.Debug($"Длинна заголовка:{headerTextLength} Заголовок:{gridGroupingControl.TableDescriptor.Columns[columnIdx].HeaderText}");
                        int maxTextLength = 0;

                        for (int rowIdx = 0; rowIdx < rows.Count; rowIdx++)
                        {
                            string currentText = rows[rowIdx][columnIdx]?.ToString() ?? string.Empty;
                            maxTextLength = Math.Max(maxTextLength, currentText.Length);
                            LoggerIP.Log.Debug($"Колнка:{columnIdx}; Строка:{rowIdx}; Длинна в строке:{currentText.Length}; Текст:{currentText}; Длинна максимальная:{maxTextLength}");
                        }

                        // At least 4 plus 2, so no column is set narrower than 6.
                        int calculatedWidth = Math.Max(4, (int)Math.Ceiling(Math.Max(headerTextLength, maxTextLength) * contentFont.Size)) + 2;

                        // Apply width setting on UI thread
                        gridGroupingControl.BeginInvoke(new MethodInvoker(() =>
                        {
                            // Widths are applied on the grid's thread in whatever order the column
                            // threads finish.
                            gridGroupingControl.TableDescriptor.Columns[columnIdx].Width = calculatedWidth;
                            LoggerIP.Log.Debug($"Устанавливаю ширину:{calculatedWidth}; колонка:{columnIdx}");
                        }));
                    });

                    th.Add(t);
                    t.Start();
                }
            }));

        }), "tJournal_SettCh_StSt_Dgrm_Graphs1", LoggerIP.Log);
    }

    /// <summary>
    /// Computes all widths in one queued pass on the grid's thread and applies them in a second
    /// queued pass.
    /// </summary>
    public void SetColumnWidth4(Syncfusion.Windows.Forms.Tools.TabPageAdv tpJournal)
    {
        JournalControl jControl = tpJournal.Controls[0] as JournalControl;
        Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl gridGroupingControl = jControl.GetGridGroupingControl;

        // The caller may be any thread; both the measurement and the assignment run on the grid's
        // thread.
        gridGroupingControl.BeginInvoke(new MethodInvoker(() =>
        {
            var contentFont = gridGroupingControl.Font;
            var dw = jControl.GroupingGrid?.DataSource as DataView;
            if (dw == null || dw.Table == null || dw.Table.Columns.Count == 0 || dw.Table.Rows.Count == 0)
            {
                return;
            }

            var dataTable = dw.Table;
            var columns = dataTable.Columns;
            var rows = dataTable.Rows;

            // Widths are keyed by column index so the second pass can apply them in one loop.
            var columnWidths = new Dictionary<int, int>();

            for (var i = 0; i < columns.Count; i++)
            {
                var headerTextLength = gridGroupingControl.TableDescriptor.Columns[i].HeaderText.Length;
                var maxTextLength = 0;

                foreach (var dr in rows)
                {
                    var currentText = ((DataRow)dr)[i]?.ToString() ?? string.Empty;
                    maxTextLength = Math.Max(maxTextLength, currentText.Length);
                }

                // Same formula as the other width methods: max(4, ceil(longest text length × font
                // size)) + 2.
                var calculatedWidth = Math.Max(4, (int)Math.Ceiling(Math.Max(headerTextLength, maxTextLength) * contentFont.Size)) + 2;
                columnWidths[i] = calculatedWidth;
            }

            // A second BeginInvoke applies the widths in a later message-loop pass, after
            // measuring has finished.
            gridGroupingControl.BeginInvoke(new MethodInvoker(() =>
            {
                foreach (var kvp in columnWidths)
                {
                    gridGroupingControl.TableDescriptor.Columns[kvp.Key].Width = kvp.Value;
                    LoggerIP.Log.Debug($"Установлена ширина для столбца {kvp.Key}: {kvp.Value}");
                }
            }));
        }));
    }

    // Индексы нулевых байтов в массиве
    internal static List<int> GetZeroByteIndexes(List<byte> mass)
    {
        // Example: bytes 5 0 7 0 give indexes 1 and 3; a list with no zero gives an empty result.
        return mass.Select((b, index) => (b, index))
                   .Where(pair => pair.b == 0)
                   .Select(pair => pair.index)
                   .ToList();
    }

    /// <summary>
    /// Encoding.ASCII turns bytes above 127 into '?'.
    /// </summary>
    internal static string GetAsciiString(List<byte> bytes)
    {
        return Encoding.ASCII.GetString(bytes.ToArray());
    }

    internal static string GetAsciiString(byte[] bytes)
    {
        return Encoding.ASCII.GetString(bytes);
    }

    // Преобразование строки вида "<часы><маркер часов><минуты><маркер минут>" в "часы:минуты"
    internal static string GetHoursMinutes(string timeString, string hourMarker, string minuteMarker)
    {
        // Splits on the hour marker: "12<h>30<m>" becomes "12:30". A string without the hour
        // marker gives "00:00".
        if (timeString.Contains(hourMarker))
        {
            // All parts past the second are ignored, so a repeated hour marker drops the text
            // after it.
            string[] parts = timeString.Split(new string[] { hourMarker }, StringSplitOptions.None);
            string hours = parts[0];
            // The minute marker is removed from the second part. With nothing after the hour
            // marker that part is empty, so "5<h>" gives "5:".
            string minutes = parts.Length > 1 ? parts[1].Replace(minuteMarker, "") : "00";
            return hours + ":" + minutes;
        }
        return "00:00";
    }

    }

}
