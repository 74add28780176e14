/*
 * Loads a controller archive image into a tab control. The header is read from the file stream, a
 * matching XML configuration is found by its ISA value, and the block list is read before the
 * stream is closed. Four thread-pool work items then build the journal-derived tabs, the
 * settings/parameters/fast-trend tabs, the launches tab and the counters tab, sharing _beus,
 * _lImageBlocks, _imageErrors, _projectBlock and the two data-view holders, and reaching the UI
 * only through Invoke on the tab control. Init must run before LoadImageFile, because it opens the
 * stream and creates the error list, the state flags and the completion timer. Each work item sets
 * its flag on _loadImageStates, and a two-second timer started by the journal work item polls
 * those flags; once all are set it links the settings-changes and launches tabs to the journal,
 * raises LoadCompleted and clears the block list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Parser;
using image;
using brasavel;
using brasavel.CustomGUIComponent;
using brasavel.IxnomexEHFParserWrapper;
using System.Globalization;
using System.Linq;
using brasavel.ParametersGridControl;
using Settings;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using InfoPortalEX2.Properties;
using InfoPortalEX2.LocalizationStringsResources;
using log4net;

namespace InfoPortalEX2.FormDataLoader
{
	/// <summary>
	/// Класс отображения данных на форме LoadImageForm. Дублирует логику без блока параметров
	/// </summary>
	public class IxnomexImageLoader_TP
	{
		/// <summary>
		/// Full path of the image file; GetProjectBlock copies it into the project block as its
		/// file name.
		/// </summary>
		private string _fileName;
		private string _fileExtension;
		/// <summary>
		/// Collects error descriptions from every stage. It is passed by ref into parsers on
		/// several pool threads and stored in the project block when loading ends.
		/// </summary>
		private ErrorList _imageErrors;
		/// <summary>
		/// Configuration chosen in GetProjectBlock. Every parser call reads the image blocks
		/// through it, so it must be set before any work item is queued.
		/// </summary>
		private Beus _beus;
		/// <summary>
		/// Target tab control. All tabs are added to it, its Invoke is how worker threads reach the
		/// UI thread, and its Tag carries the project block.
		/// </summary>
		private TabControlAdvEx _tabControlAdvEx;
		private Setting _config;
		private ProjectBlock _projectBlock;
		/// <summary>
		/// Opened in Init. GetImageHead reads the header from it, then GetImageBlocks reads the
		/// blocks and closes it, so the header and blocks are read in that order from one pass.
		/// </summary>
		private Stream _stream;
		/// <summary>
		/// Block list from ImageTools.ReadBloks minus its first entry. All work items read it, and
		/// the timer handler empties it only after every flag is set.
		/// </summary>
		private List<string> _lImageBlocks;
		
		/// <summary>
		/// Used by the counters work item; the journal, settings and launches steps create their
		/// own StandartImage instances.
		/// </summary>
		private StandartImage standartImage = new StandartImage();
		
		/// <summary>
		/// Список ошибок при чтении файла образа.
		/// </summary>
		public ErrorList ImageErrors
		{
			// Filled in place by every stage, so callers can read it after LoadImageFile returns
			// false or after LoadCompleted is raised.
			get { return _imageErrors; }
		}
		
		/// <summary>
		/// Событие загрузки завершена.
		/// </summary>
		public event EventHandler LoadCompleted;
		
		/// <summary>
		/// Copied into the StandartImage that builds and fills the mixed journal views.
		/// </summary>
		private bool _isDebugMode = false;
		
		/// <summary>
		/// Режим дебага.
		/// </summary>
		public bool IsDebugMode
		{
			get { return _isDebugMode; }
			set { _isDebugMode = value; }
		}
		
		/// <summary>
		/// ctor DataLoader
		/// </summary>
		public IxnomexImageLoader_TP()
		{
			// The constructor only clears references. The stream, timer and state object are
			// created in Init, which must therefore run before LoadImageFile.
			_fileName = string.Empty;
			_fileExtension = string.Empty;

			_imageErrors = null;
			_beus = null;
			_tabControlAdvEx = null;
			_config = null;
			_projectBlock = null;
		}
		
		/// <summary>
		/// Метод инициализации перед загрузкой данных.
		/// </summary>
		/// <param name="fileName">Имя файла</param>
		/// <param name="setting">Параметры программы</param>
		/// <param name="tabControlAdvEx">ссылка на TabControlAdvEx</param>
		public void Init(string fileName, Setting setting, ref TabControlAdvEx tabControlAdvEx)
		{
			_fileExtension = Path.GetExtension(fileName);
			_fileName = fileName;
			_imageErrors = new ErrorList();
			_config = setting;
			// Kept for all later UI work; worker threads use its Invoke, which needs the control's
			// window handle to exist.
			_tabControlAdvEx = tabControlAdvEx;
			_projectBlock = new ProjectBlock();
			// Opened for reading here. The header and the block list are both read from this one
			// stream, in that order.
			_stream = File.OpenRead(fileName);

			// Fresh completion flags for this load; each work item sets its own flag when its
			// parsing is done.
			_loadImageStates = new LoadImageState_TP();
			_settingsLoaded = new ManualResetEvent(false);

			// The timer is not started here; the journal work item starts it after its last tab.
			// It fires every 2000 ms on a pool thread because no synchronizing object is set, so
			// its handler must use Invoke for UI work.
			_tmrLoadCompleted = new System.Timers.Timer();
			_tmrLoadCompleted.Interval = 2000;
			_tmrLoadCompleted.Elapsed += _tmrLoadCompleted_Elapsed;
		}
		/// <summary>
		/// Set to 1 once the settings-changes tab has been inserted and not reset anywhere in this
		/// class, so that tab is added at most once per loader instance even if the final steps run
		/// again.
		/// </summary>
		int settingsChangesTabAdded;
		/// <summary>
		/// Обработчик таймера завершения загрузки.
		/// </summary>
		/// <param name="source">The source of the event.</param>
		/// <param name="e">The <see cref="System.Timers.ElapsedEventArgs"/> instance containing the event data.</param>
		private void _tmrLoadCompleted_Elapsed(object source, ElapsedEventArgs e)
		{
			// Timer callbacks run on pool threads, so the culture is set from the Language setting
			// before any localized text or date formatting is used.
			System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Language);
			System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(Properties.Settings.Default.Language);

			// Until the state object reports IsAllCompleted the handler does nothing, and the
			// timer simply ticks again 2000 ms later.
			if (_loadImageStates.IsAllCompleted)
			{
				// Stopped first, so no further ticks are raised while the final steps below run
				// their Invoke calls.
				_tmrLoadCompleted.Stop();
				
				// Every top-level tab is expected to hold its main control at index 0; the type of
				// that control selects the post-processing step.
				TabPageAdv[] pages = null;
				_tabControlAdvEx.Invoke(new MethodInvoker(() => { pages = _tabControlAdvEx.TabPages.Cast<TabPageAdv>().ToArray(); }));
				foreach (TabPageAdv tp in pages)
				{
					//Добавление вкладки изменения настроек
					if (tp.Controls[0] is SettingsControl && _mixedDataViews.SettingsChangesDataView.Table.Rows.Count > 0&&settingsChangesTabAdded==0)
					{
						settingsChangesTabAdded=1;
						// Invoke runs the delegate on the UI thread and blocks this pool thread
						// until it returns, so the steps below happen in order.
						_tabControlAdvEx.Invoke( new MethodInvoker
						                        (() =>
						                         {

						                         	SettingsControl control = tp.Controls[0] as SettingsControl;
						                         	TabPageAdvEx _settingsTabPage = new TabPageAdvEx();
						                         	_settingsTabPage.Text = _mixedDataViews.SettingsChangesDataView.Table.TableName;
						                         	_settingsTabPage.Name = _mixedDataViews.SettingsChangesDataView.Table.TableName;
						                         	GridGroupingControl _settingsGridGroupingControl = new GridGroupingControl();
						                         	_settingsGridGroupingControl.Dock = DockStyle.Fill;
						                         	_settingsGridGroupingControl.DataSource = _mixedDataViews.SettingsChangesDataView;
						                         	_settingsGridGroupingControl.Tag = (_mixedDataViews.SettingsChangesDataView.Table.TableName);
						                         	_settingsTabPage.Controls.Add(_settingsGridGroupingControl);
						                         	// The settings control sets up the grid's columns
						                         	// before the page is inserted at index 0 of that
						                         	// control's own tab control and selected, so it
						                         	// opens first.
						                         	control.InitSettingChangingGrid_IxnomexARH(_settingsGridGroupingControl);
						                         	control.TabControlAdvEx.TabPages.Insert(0, _settingsTabPage);
						                         	control.TabControlAdvEx.SelectedTab = _settingsTabPage;
						                         }));

					}

					// This runs only after every flag is set, so the journal view read here has
					// already been filled by LoadMixedDataViewsAV.
					if (tp.Controls[0] is LaunchesControl)
					{
						_tabControlAdvEx.Invoke(new MethodInvoker(() =>
						                                          {
						                                          	// Ассоциация датавремени запусков с журналом
						                                          	(tp.Controls[0] as LaunchesControl).AssociateDateTimeWithJournal_IXNOMEX(_mixedDataViews.JournalDataView);
						                                          }));

					}
				}

				// сохраняем ссылки в свойствах
				_projectBlock.LError = _imageErrors;
				// The error list gathered by all work items is attached to the project block, and
				// the block is put back into the tab control's Tag for code that reads the result
				// from there.
				_tabControlAdvEx.Tag = _projectBlock;

				// Handlers run on the UI thread with the tab control as sender; any exception they
				// throw is caught and logged.
				if (LoadCompleted != null)
				{
					_tabControlAdvEx.Invoke(new MethodInvoker(() =>
					                                          {
					                                          	try
					                                          	{
					                                          		LoadCompleted(_tabControlAdvEx, new EventArgs());
					                                          	}
					                                          	catch (Exception ex)
					                                          	{
					                                          		LoggerIP.Log.Error(ex.Message + ": " + ex.StackTrace);
					                                          	}
					                                          }));
				}
				
				// Reset so the state object no longer reports completion; the timer is already
				// stopped.
				_loadImageStates.IsAllCompleted = false;

				// The block list is emptied only now, because every work item reads it until its
				// own flag is set.
				_lImageBlocks.Clear();
			}
		}
		
		/// <summary>
		/// Метод парсинга файла образа.
		/// </summary>
		/// <returns>Результат загрузки файла образа</returns>
		public bool LoadImageFile()
		{
			// The stages run in a fixed order: the header must be read before a configuration can
			// be matched, and the configuration must be known before any block is parsed. A false
			// return means loading stopped; the header and configuration stages add the reason to
			// ImageErrors. Each stage logs its elapsed time and the process working set.
			DateTime _dt = DateTime.Now;
            
			// читаем заголовок файла образа
			ImageHead imageHead = GetImageHead();
            
			if (imageHead == null)
			{
				_stream.Close();
				return false;
			}
            
			Process currentProc;
			currentProc = Process.GetCurrentProcess();
            
			double memKB;
			// WorkingSet64 is in bytes, and the integer division by 1000 happens before the value
			// is stored as a double, so the logged figure is a whole number.
			memKB = currentProc.WorkingSet64 / 1000L;

			LoggerIP.Log.Info("ARH GetImageHead() TIME: " + (DateTime.Now - _dt).ToString() + " MEM: " + memKB.ToString());
            
			_dt = DateTime.Now;
            
			_projectBlock = GetProjectBlock(imageHead);
			if (_projectBlock == null)
			{
				_stream.Close();
				return false;
			}
			// Stored in Tag now, because the launches tab reads the project block from Tag when it
			// is built.
			_tabControlAdvEx.Tag = _projectBlock;
            
			memKB = currentProc.WorkingSet64 / 1000L;

			LoggerIP.Log.Info("ARH GetProjectBlock() TIME: " + (DateTime.Now - _dt).ToString() + " MEM: " + memKB.ToString());
            
			_dt = DateTime.Now;
            
			// GetImageBlocks also closes the image stream, so nothing after this point can read
			// the file again.
			_lImageBlocks = GetImageBlocks();
			if (_lImageBlocks.Count == 0)
			{
				return false;
			}
            
			memKB = currentProc.WorkingSet64 / 1000L;

			LoggerIP.Log.Info("ARH GetImageBlocks() TIME: " + (DateTime.Now - _dt).ToString() + " MEM: " + memKB.ToString());
            
			_dt = DateTime.Now;
            
			// Asks how the journal can be split into parts of at most MaxOpenJournalRows rows, so
			// the user can pick which part to open.
			List<ARH_JournalBlockInfo> listOfJournalBlockInfo = new StandartImage().GetJournalBlockPartsByMaxRowsCount(_beus, _lImageBlocks, Properties.Settings.Default.MaxOpenJournalRows, ref _imageErrors);

			ARH_JournalBlockInfo selectedJournalBlockInfo = null;
            
			memKB = currentProc.WorkingSet64 / 1000L;

			LoggerIP.Log.Info("ARH GetJournalBlockPartsByMaxRowsCount() TIME: " + (DateTime.Now - _dt).ToString() +
			                  " MEM: " + memKB.ToString());
            
			// When the list is null no dialog is shown, and the journal work item receives a null
			// selection.
			if (listOfJournalBlockInfo != null)
			{
				// открываем форму выбора
				SelectJournalBlockForm selectJournalBlockForm = new SelectJournalBlockForm();
                
				selectJournalBlockForm.Text = "Выберите блок данных журнала для открытия, кратно " + Properties.Settings.Default.MaxOpenJournalRows.ToString() + " строк" + ":";
				selectJournalBlockForm.LoadForm(listOfJournalBlockInfo);
				selectJournalBlockForm.ShowDialog();

				// OK takes the chosen part. Cancel aborts the whole load and drops the block list.
				// Any other dialog result continues with no selected part.
				if (selectJournalBlockForm.DialogResult == DialogResult.OK)
				{
					selectedJournalBlockInfo = selectJournalBlockForm.SelectedJournalBlockInfo;
				}
				else if (selectJournalBlockForm.DialogResult == DialogResult.Cancel)
				{
					selectJournalBlockForm.Dispose();
					_lImageBlocks.Clear();
					_lImageBlocks = null;
                    
					System.GC.Collect();
                    
					return false;
				}
				selectJournalBlockForm.Dispose();
			}

			// These four calls only queue work and return at once. Tabs appear as each work item
			// finishes, and the end of loading is signalled later through LoadCompleted.
			StartThread_Load_Journal_SettCh_StSt_Dgrm_Graphs_TabPages(selectedJournalBlockInfo);
            
			StartThread_LoadSettings_Parameters_TabPage();
            
			StartThread_LoadLaunches_TabPage();
         
			StartThread_LoadCounters_TabPage();
            
			return true;
		}

		#region методы для загрузки файла образа
		
		/// <summary>
		/// Стартовать потоки загрузки вкладок для потока Журнал, Изменения настроек, Старты/Остановы, Диаграммы, Графики.
		/// Потоки запускаются по очереди. Во избежании ошибок,связанных с перекрестными потоками.
		/// </summary>
		/// <param name="selectedJournalBlockInfo">Информация о выбранном блоке для открытия в журнале. Для вкладки Журнал</param>
		private void StartThread_Load_Journal_SettCh_StSt_Dgrm_Graphs_TabPages(ARH_JournalBlockInfo selectedJournalBlockInfo)
		{
			// The journal tab is built on the calling thread, the same thread that showed the
			// dialogs, before any work item is queued. The empty mixed views are bound to the grid
			// now and filled later in the background.
			DateTime _dtLog = DateTime.Now;
			// This local instance is set up from settings and captured by the queued delegate, so
			// the same instance that creates the mixed views also fills them.
			StandartImage standartImage = new StandartImage();
			
			standartImage.MaxCountMixedJournalRow = Properties.Settings.Default.MaxOpenJournalRows;
			standartImage.IsShowDateTimeErrorsJournalRows = Properties.Settings.Default.ShowDateTimeErrorsJournalRows;
			standartImage.IsDebugMode = _isDebugMode;
			standartImage.IsSynetiaSettings = Properties.Settings.Default.IsSynetiaSettings;
            
			// Creates only the view structure; rows are loaded later by LoadMixedDataViewsAV on
			// the pool thread.
			_mixedDataViews = standartImage.CreateMixedDataViewsShemeAV(_beus, _lImageBlocks, ref _imageErrors);
			JournalControl jCntrl = new JournalControl();
			jCntrl.Dock = DockStyle.Fill;
			jCntrl.GroupingGrid.DataSource = _mixedDataViews.JournalDataView;
			// Colour, visible-column and filter-button preferences are restored using the
			// configuration file name as the key.
			jCntrl.DeserializeColorsSetting(Path.GetFileName(_beus.FileName));
			jCntrl.GroupingGrid.QueryCellStyleInfo += jCntrl.GridGroupingForMixed_QueryCellStyleInfo_IxnomexARH;
			jCntrl.GroupingGrid.QueryCoveredRange += jCntrl.GridGroupingForMixed_QueryCoveredRange_IxnomexARH;
			jCntrl.GroupingGrid.Tag = LocalizationStringsResources.LoadImageFormStrings.TabPageName_Journal;
			jCntrl.InitGroupingGridForMixedJournal_IxnomexARH();
			jCntrl.DeserializeJournalVisibleColumns(Path.GetFileName(_beus.FileName));
			jCntrl.filterButtonsToolStrip.DeserializeFilterButtons(Path.GetFileName(_beus.FileName));
			TabPageAdv _tpJournal = new TabPageAdv(LocalizationStringsResources.LoadImageFormStrings.TabPageName_Journal);
			_tpJournal.Name = LocalizationStringsResources.LoadImageFormStrings.TabPageName_Journal;
			_tpJournal.ImageIndex = 9;
            
			_tabControlAdvEx.TabPages.Add(_tpJournal);
            
			// Selected before the control is added, so the journal page is shown first while the
			// other tabs are still loading.
			_tabControlAdvEx.SelectedTab = _tpJournal;
			_tpJournal.Controls.Add(jCntrl);
            
			LoggerIP.Log.Info("ARH LoadJournal_TabPage TIME: " + (DateTime.Now - _dtLog).ToString());
            
			int workerThreads = 0;
			int completionPortThreads = 0;
			// Raises the pool's minimum worker count to 5 and keeps the completion-port minimum,
			// so the four queued work items can start at once instead of waiting for the pool to
			// add threads.
			ThreadPool.GetMinThreads(out workerThreads, out completionPortThreads);
			ThreadPool.SetMinThreads(5, completionPortThreads);
			Thread.Sleep(20);

			ThreadPool.QueueUserWorkItem
				(delegate(object notUsed)
				{
				 	// Pool threads get the UI language here so localized tab names and parsed
				 	// dates and numbers match the rest of the program.
				 	System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Language);
				 	System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(Properties.Settings.Default.Language);
				 	_dtLog = DateTime.Now;
				 	// Fills the mixed views in place, limited to the chosen journal part when one
				 	// was selected; errors go into the shared list.
				 	standartImage.LoadMixedDataViewsAV(_beus, _mixedDataViews, _lImageBlocks, ref _imageErrors,
				 	                                   selectedJournalBlockInfo);
				 	// An empty journal removes its tab. The charts step below then adds nothing,
				 	// because it returns on an empty journal.
				 	if (_mixedDataViews.JournalDataView.Table.Rows.Count == 0)
				 	{
				 		_tabControlAdvEx.Invoke(new MethodInvoker(() =>
				 		                                          {
				 		                                          	_tabControlAdvEx.TabPages.Remove(_tpJournal);
				 		                                          }));
				 		
				 	}
				 	else
				 	{
				 		// Время последней считанной записи в журнале будет время из заголовка
				 		// Column 1 of the last journal row must hold a DateTime for this cast to
				 		// succeed.
				 		_projectBlock.ImHead.ReadDateKSU = (DateTime)_mixedDataViews.JournalDataView.Table.Rows[_mixedDataViews.
				 		                                                                                     JournalDataView
				 		                                                                                     .Table.Rows.
				 		                                                                                     Count - 1]
				 			[1];
				 	}
				 	// Set after the views are filled but before the tabs below are built. The
				 	// timer starts only after the last of these tabs, so completion cannot be
				 	// detected earlier.
				 	_loadImageStates.IsMixedCompleted = true;
				 	LoggerIP.Log.Info("ARH LoadMixedDataViewsAV TIME: " + (DateTime.Now - _dtLog).ToString());
				 	_dtLog = DateTime.Now;
					#region вкладка Старты-Остановы
					
				 	// The start/stop, diagrams and charts tabs are built one after another on this
				 	// thread, each waiting on its own Invoke.
				 	CreateInvokeStartStopsTabPage();
				 	LoggerIP.Log.Info("ARH LoadStartStops_TabPage TIME: " + (DateTime.Now - _dtLog).ToString());
				 	_dtLog = DateTime.Now;
				 	#endregion
				 	
					#region вкладка Диаграммы
					
				 	// Reads _settingsDataViews, which the settings work item assigns, so this step
				 	// needs that assignment to have happened.
				 	_settingsLoaded.WaitOne();
				 	CreateInvokeDiagramsTabPage();
				 	LoggerIP.Log.Info("ARH LoadDiagrams_TabPage TIME: " + (DateTime.Now - _dtLog).ToString());
				 	_dtLog = DateTime.Now;
				 	#endregion
				 	
				 	#region вкладка Графики
					
				 	// The journal grid is passed in and set as the chart control's GroupingGrid.
				 	CreateInvokeCraphsTabPage(jCntrl.GroupingGrid);
				 	LoggerIP.Log.Info("ARH LoadCraphs_TabPage TIME: " + (DateTime.Now - _dtLog).ToString());
				 	// Started on this work item's last step. The other work items may still be
				 	// running, which is why the timer polls the flags instead of firing once.
				 	_tmrLoadCompleted.Start();
				 	#endregion
				 });
		}

		/// <summary>
		/// Стартовать поток загрузки вкладок для потоков Настройки и Параметры.
		/// В этом потоке загружаются DatViews. но вкладки создаются в разных потоках.
		/// Это сделано для сокращения времени загрузки. Во время формирования вкладки Настройки, формируется вкладка Параметры.
		/// </summary>
		private void StartThread_LoadSettings_Parameters_TabPage()
		{
			// Settings and fast trends run in one work item, one after the other. First the
			// settings views are parsed, then the settings and parameters tabs are built through
			// two separate Invoke calls, then fast trends are parsed and their tab is added.
			ThreadPool.QueueUserWorkItem(
				(notUsed) =>
				{
				 	System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Language);
				 	System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(Properties.Settings.Default.Language);

					#region формирование вкладки Настройки

				 	DateTime _dt = DateTime.Now;
				 	// Assigned to the shared field that the diagrams step on the journal work item
				 	// also reads.
				 	_settingsDataViews = new StandartImage().LoadSettingsDataViewsAV(_beus, _lImageBlocks, _imageErrors);
				 	LoggerIP.Log.Info("ARH LoadSettingsDataViewsAV TIME: " + (DateTime.Now - _dt).ToString());

				 	// Lets the diagrams step on the journal work item read the settings views.
				 	_settingsLoaded.Set();
                    
				 	// The settings and parameters tabs are both skipped when no settings view was
				 	// loaded, since the parameters view comes from the same parse.
				 	if (_settingsDataViews.SettingsDataViewList != null && _settingsDataViews.SettingsDataViewList.Count != 0)
				 	{
				 		CreateInvokeSettingsTabPage();
				 		CreateInvokeParametersTabPage();
				 	}
				 	// The flag is set after the tabs are built, whether or not any settings were
				 	// found.
				 	_loadImageStates.IsSettingsCompleted = true;
					#endregion
					
				 	_dt = DateTime.Now;
				 	List<DataForFastTrends> dataForFastTrendsList = new StandartImage().CreateFastTrandsWindow(_beus, _lImageBlocks, ref _imageErrors);
				 	LoggerIP.Log.Info("ARH LoadFastTrends_TabPage TIME: " + (DateTime.Now - _dt).ToString());

				 	// Set even when there are no fast trends, so completion does not wait for a
				 	// tab that will not be added.
				 	_loadImageStates.IsFastTrendsCompleted = true;
				 	if (dataForFastTrendsList != null && dataForFastTrendsList.Count != 0)
				 	{
				 		CreateInvokeFastTrendsTabPage(dataForFastTrendsList);
				 	}
				});
		}

		/// <summary>
		/// Метод формирования вкладки Настройи.
		/// </summary>
		private void CreateInvokeSettingsTabPage()
		{
			// Built on the UI thread from the project block and the settings views. The timer
			// handler later finds this tab by the SettingsControl at index 0 and adds the
			// settings-changes grid to it.
			_tabControlAdvEx.Invoke(new MethodInvoker(()=> {

			                                          	//Грузим из образа
			                                          	DateTime _dt = DateTime.Now;
			                                          	
			                                          	SettingsControl settingsControl = new SettingsControl();
			                                          	settingsControl.InitSettingsControl_IxnomexARH(_projectBlock, _settingsDataViews.SettingsDataViewList);
			                                          	
			                                          	settingsControl.Dock = DockStyle.Fill;
			                                          	
			                                          	TabPageAdv tpSettings = new TabPageAdv(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_Settings);
			                                          	tpSettings.ImageIndex = 6;
			                                          	tpSettings.Controls.Add(settingsControl);
			                                          	
			                                          	_tabControlAdvEx.TabPages.Add(tpSettings);
			                                          	LoggerIP.Log.Info("ARH CreateInvokeSettingsTabPage TIME: " +
			                                          	                  (DateTime.Now - _dt).ToString());
			                                          }));
		}

		/// <summary>
		/// Метод формирования вкладки Параметры.
		/// </summary>
		private void CreateInvokeParametersTabPage()
		{
			// Built on the UI thread in IXNOMEX_ARH mode from the parameters view that was parsed
			// together with the settings.
			_tabControlAdvEx.Invoke(new MethodInvoker(delegate
			                                          {
			                                          	DateTime _dt = DateTime.Now;
			                                          	ParametersControl parametersControl =
			                                          		new ParametersControl(ControlMode.IXNOMEX_ARH, _settingsDataViews.ParametersDataView,
			                                          		                      _projectBlock);
			                                          	TabPageAdv tpParams =
			                                          		new TabPageAdv(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_Parameters);
			                                          	parametersControl.Dock = DockStyle.Fill;
			                                          	tpParams.Controls.Add(parametersControl);
			                                          	tpParams.ImageIndex = 6;
			                                          	_tabControlAdvEx.TabPages.Add(tpParams);
			                                          	LoggerIP.Log.Info("ARH CreateInvokeParametersTabPage TIME: " + (DateTime.Now - _dt).ToString());
			                                          }));
		}
		
		private void LoadSettingsChanges_TabPage()
		{
		}

		/// <summary>
		/// Стартовать поток загрузки вкладки Запуски.
		/// </summary>
		private void StartThread_LoadLaunches_TabPage()
		{
			// Parses launches from the image blocks. The flag is set whether or not any launches
			// were found, and the tab is added only when the list has entries.
			ThreadPool.QueueUserWorkItem(
				(notUsed) =>
				{
				 	System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Language);
				 	System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(Properties.Settings.Default.Language);
				 	DateTime _dt = DateTime.Now;
				 	List<DataForLaunches>  launchesDataList = new StandartImage().CreateLaunchesAV(_beus, _lImageBlocks, ref _imageErrors);
				 	LoggerIP.Log.Info("ARH CreateLaunchesAV TIME: " + (DateTime.Now - _dt).ToString());

				 	if (launchesDataList != null && launchesDataList.Count != 0)
				 	{
				 		CreateInvokeLaunchesTabPage(launchesDataList);
				 	}
				 	_loadImageStates.IsLauchesCompleted = true;
				});
		}

		/// <summary>
		/// Создание вкладки Запуски
		/// </summary>
		/// <param name="launchesList">Список структур, хранящих данные о запусках</param>
		private void CreateInvokeLaunchesTabPage(List<DataForLaunches> launchesList)
		{
			// The project block is taken from the tab control's Tag, which LoadImageFile set
			// before this work item was queued. The timer handler later links this control to the
			// journal by finding it at index 0 of its page.
			_tabControlAdvEx.Invoke(new MethodInvoker(() =>
			                                          {
			                                          	DateTime _dt = DateTime.Now;
			                                          	TabPageAdv tpLaunches = new TabPageAdv(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_StartingCharacteristics);
			                                          	tpLaunches.Name = InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_StartingCharacteristics;
			                                          	LaunchesControl lc = new LaunchesControl();
			                                          	lc.ProjectBlock = (ProjectBlock)_tabControlAdvEx.Tag;
			                                          	lc.Dock = DockStyle.Fill;
			                                          	lc.AddLaunches(launchesList);
			                                          	tpLaunches.Controls.Add(lc);
			                                          	tpLaunches.ImageIndex = 6;
			                                          	_tabControlAdvEx.TabPages.Add(tpLaunches);
			                                          	LoggerIP.Log.Info("ARH CreateInvokeLaunchesTabPage TIME: " + (DateTime.Now - _dt).ToString());
			                                          }));
		}
		
		/// <summary>
		/// Runs on the journal work item after the mixed views are filled; nothing is added when
		/// the start/stop view has no rows.
		/// </summary>
		private void CreateInvokeStartStopsTabPage()
		{
			if (_mixedDataViews.StartsStopsDataView.Table.Rows.Count == 0)
				return;
			
			_tabControlAdvEx.Invoke(new MethodInvoker(()=> {
			                                          	TabPageAdvEx tpStartStops = new TabPageAdvEx();
			                                          	// Инициализация грида
			                                          	GridGroupingControl AVStartsStops = new Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl();
			                                          	AVStartsStops.DataSource = _mixedDataViews.StartsStopsDataView;
			                                          	AVStartsStops.Tag = (_mixedDataViews.StartsStopsDataView.Table.TableName);
			                                          	AVStartsStops.Dock = DockStyle.Fill;
			                                          	// Column setup comes from the shared initializer,
			                                          	// which takes the grid by ref.
			                                          	GroupingGridInitializer.InitGroupingGridForStartsStops(ref AVStartsStops);
			                                          	TabPageAdv tp = new TabPageAdv(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_StartsStops);
			                                          	tp.Name = InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_StartsStops;
			                                          	tp.ImageIndex = 6;
			                                          	tp.Controls.Add(AVStartsStops);
			                                          	_tabControlAdvEx.TabPages.Add(tp);
			                                          }));
		}
        
		/// <summary>
		/// Стартовать поток загрузки вкладки Быстрые тренды.
		/// </summary>
		private void StartThread_LoadFastTrends_TabPage()
		{
			ThreadPool.QueueUserWorkItem(
				(notUsed) =>
				{
				 	System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Language);
				 	System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(Properties.Settings.Default.Language);
				 	DateTime _dt = DateTime.Now;
				 	List<DataForFastTrends> dataForFastTrendsList = new StandartImage().CreateFastTrandsWindow(_beus, _lImageBlocks, ref _imageErrors);
				 	LoggerIP.Log.Info("LoadFastTrends_TabPage: " + (DateTime.Now - _dt).ToString());
				 	_loadImageStates.IsFastTrendsCompleted = true;
				 	if (dataForFastTrendsList != null && dataForFastTrendsList.Count != 0)
				 	{
				 		CreateInvokeFastTrendsTabPage(dataForFastTrendsList);
				 	}
				});
		}
		
		/// <summary>
		/// Создание вкладки Быстрые тренды.
		/// </summary>
		/// <param name="fastTrendList">Структура, хранящая информацию о быстрых трендах.</param>
		private void CreateInvokeFastTrendsTabPage(List<DataForFastTrends> fastTrendList)
		{
			// Callers pass only non-empty lists, so fastTrendList[0] exists. Every trend is added
			// in list order before the first one is selected.
			_tabControlAdvEx.Invoke(new MethodInvoker(()=> {
			                                          	DateTime _dt = DateTime.Now;
			                                          	ZGraphFT zedGraph = new ZGraphFT();
			                                          	zedGraph.CurrentProjectBlock = _projectBlock;
			                                          	zedGraph.Dock = DockStyle.Fill;
			                                          	
			                                          	for (int i = 0; i < fastTrendList.Count; i++)
			                                          	{
			                                          		zedGraph.AddFastArchive(fastTrendList[i]);
			                                          	}
			                                          	
			                                          	zedGraph.Selected(fastTrendList[0]);  // HACK: выделяем отображение информации о первом быстром тренде в списке
			                                          	
			                                          	TabPageAdv tpFT = new TabPageAdv(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_FastTrends);
			                                          	tpFT.ImageIndex = 6;
			                                          	tpFT.Controls.Add(zedGraph);
			                                          	
			                                          	_tabControlAdvEx.TabPages.Add(tpFT);
			                                          	LoggerIP.Log.Info("ARH CreateInvokeFastTrendsTabPage TIME: " + (DateTime.Now - _dt).ToString());
			                                          }));
		}

		/// <summary>
		/// Создание вкладки Диаграммы.
		/// </summary>
		private void CreateInvokeDiagramsTabPage()
		{
			// Both charts are built on the calling pool thread, and only the finished control is
			// added to the tab control through Invoke.
			DiagramsControl diagramsControl = new DiagramsControl();
            
			#region Наработка Простоя
			// Defaults used when no counter row matches. Hours and minutes are kept as text and
			// handed to the chart as they are.
			String time_work_h = "0";
			String time_work_m = "0";
			String time_stop_h = "0";
			String time_stop_m = "0";
			
			GridGroupingControl gridGroupingControlForStartsStops = new TabPageEx(0).GroupingGrid;
			
			// Counter rows are gathered from settings views whose table name contains the
			// localized Meters word, in its stored case or in lower case, into one table with the
			// same columns.
			if (_settingsDataViews.SettingsDataViewList != null && _settingsDataViews.SettingsDataViewList.Count > 0)
			{
				// Clone copies only the column schema, so each row is copied in through its
				// ItemArray.
				DataTable counterTable = _settingsDataViews.SettingsDataViewList[0].Table.Clone();
				for (Int32 i = 0; i < _settingsDataViews.SettingsDataViewList.Count; i++)
				{
					DataTable currentTable = _settingsDataViews.SettingsDataViewList[i].Table;
					if (currentTable.TableName.Contains(LocalizationStringsResources.LoadImageFormStrings.Meters) ||
					    currentTable.TableName.Contains(LocalizationStringsResources.LoadImageFormStrings.Meters.ToLower()))
					{
						for (Int32 j = 0; j < currentTable.Rows.Count; j++)
						{
							DataRow rowToCopy = counterTable.NewRow();
							rowToCopy.ItemArray = currentTable.Rows[j].ItemArray;
							counterTable.Rows.Add(rowToCopy);
						}
					}
				}
				
				// Each counter row is read as column 1 = counter name, column 2 = value text,
				// column 3 = unit text. The checks below run in order and later matches overwrite
				// earlier ones, both within a row and across rows, so the last matching row wins.
				for (Int32 i = 0; i < counterTable.Rows.Count; i++)
				{
					DataRow rowTimeCounterWork = counterTable.Rows[i];
					// For a work-time name with an hours unit, a value holding the hour token is
					// split on it. For example, with hour token H and minute token M, the value
					// 120H35M splits into 120 and 35M, giving hours 120 and minutes 35. A value
					// without the token is taken as hours, with minutes 00.
					if (rowTimeCounterWork[1].ToString().Contains(LocalizationStringsResources.LoadImageFormStrings.TotalWorkTimeCounters) && rowTimeCounterWork[3].ToString().Contains(LocalizationStringsResources.LoadImageFormStrings.HourShort))
					{
						if (rowTimeCounterWork[2].ToString().Contains(LocalizationStringsResources.LoadImageFormStrings.HourShort))
						{
							time_work_h = rowTimeCounterWork[2].ToString().Split(new string[] {LocalizationStringsResources.LoadImageFormStrings.HourShort}, StringSplitOptions.None)[0];
							time_work_m = rowTimeCounterWork[2].ToString().Split(new string[] {LocalizationStringsResources.LoadImageFormStrings.HourShort}, StringSplitOptions.None)[1].Replace(LocalizationStringsResources.LoadImageFormStrings.MinuteShort, "");
						}
						else
						{
							time_work_h = rowTimeCounterWork[2].ToString();
							time_work_m = "00";
						}
					}
					// The same split rule applied to the stop-time counter.
					if (rowTimeCounterWork[1].ToString().Contains(LocalizationStringsResources.LoadImageFormStrings.TotalStopTimeCounters) && rowTimeCounterWork[3].ToString().Contains(LocalizationStringsResources.LoadImageFormStrings.HourShort))
					{
						if (rowTimeCounterWork[2].ToString().Contains(LocalizationStringsResources.LoadImageFormStrings.HourShort))
						{
							time_stop_h = rowTimeCounterWork[2].ToString().Split(new string[] {LocalizationStringsResources.LoadImageFormStrings.HourShort}, StringSplitOptions.None)[0];
							time_stop_m = rowTimeCounterWork[2].ToString().Split(new string[] {LocalizationStringsResources.LoadImageFormStrings.HourShort}, StringSplitOptions.None)[1].Replace(LocalizationStringsResources.LoadImageFormStrings.MinuteShort, "");
						}
						else
						{
							time_stop_h = rowTimeCounterWork[2].ToString();
							time_stop_m = "00";
						}
					}
					// When the name matches exactly and the unit has no hour token, hours and
					// minutes come from separate rows: a value containing the full hour word sets
					// the hours, and one containing the minute token sets the minutes, each as the
					// whole value text.
					if (rowTimeCounterWork[1].ToString() == LocalizationStringsResources.LoadImageFormStrings.TotalWorkTimeCounters && !rowTimeCounterWork[3].ToString().Contains(LocalizationStringsResources.LoadImageFormStrings.HourShort) && rowTimeCounterWork[2].ToString().Contains(LocalizationStringsResources.LoadImageFormStrings.HourFull))
					{
						time_work_h = rowTimeCounterWork[2].ToString();
					}
					if (rowTimeCounterWork[1].ToString() == LocalizationStringsResources.LoadImageFormStrings.TotalWorkTimeCounters && !rowTimeCounterWork[3].ToString().Contains(LocalizationStringsResources.LoadImageFormStrings.HourShort) && rowTimeCounterWork[2].ToString().Contains(LocalizationStringsResources.LoadImageFormStrings.MinuteShort))
					{
						time_work_m = rowTimeCounterWork[2].ToString();
					}
					if (rowTimeCounterWork[1].ToString() == LocalizationStringsResources.LoadImageFormStrings.TotalStopTimeCounters && !rowTimeCounterWork[3].ToString().Contains(LocalizationStringsResources.LoadImageFormStrings.HourShort) && rowTimeCounterWork[2].ToString().Contains(LocalizationStringsResources.LoadImageFormStrings.HourFull))
					{
						time_stop_h = rowTimeCounterWork[2].ToString();
					}
					if (rowTimeCounterWork[1].ToString() == LocalizationStringsResources.LoadImageFormStrings.TotalStopTimeCounters && !rowTimeCounterWork[3].ToString().Contains(LocalizationStringsResources.LoadImageFormStrings.HourShort) && rowTimeCounterWork[2].ToString().Contains(LocalizationStringsResources.LoadImageFormStrings.MinuteShort))
					{
						time_stop_m = rowTimeCounterWork[2].ToString();
					}
					// For an exact name with an hours unit and no minute token in the value, the
					// whole value becomes the hours.
					if (rowTimeCounterWork[1].ToString() == LocalizationStringsResources.LoadImageFormStrings.TotalWorkTimeCounters && rowTimeCounterWork[3].ToString().Contains(LocalizationStringsResources.LoadImageFormStrings.HourShort))
					{
						if (!rowTimeCounterWork[2].ToString().Contains(LocalizationStringsResources.LoadImageFormStrings.MinuteShort))
						{
							time_work_h = rowTimeCounterWork[2].ToString();
						}
					}
					if (rowTimeCounterWork[1].ToString() == LocalizationStringsResources.LoadImageFormStrings.TotalStopTimeCounters && rowTimeCounterWork[3].ToString().Contains(LocalizationStringsResources.LoadImageFormStrings.HourShort))
					{
						if (!rowTimeCounterWork[2].ToString().Contains(LocalizationStringsResources.LoadImageFormStrings.MinuteShort))
						{
							time_stop_h = rowTimeCounterWork[2].ToString();
						}
					}
				}
				// Reached only when at least one settings view exists; with none, no work/stop
				// time chart is built.
				diagramsControl.CreateStartStopChart(_projectBlock, null, time_work_h, time_work_m, time_stop_h, time_stop_m);
			}
			#endregion
            
			#region Причины останова
			// Without a journal view the method returns before the Invoke below, so the diagrams
			// tab is not added at all.
			if (_mixedDataViews.JournalDataView == null)
			{
				return;
			}
			DataTable readRows = _mixedDataViews.JournalDataView.Table;
			// The configuration enum at index 3 supplies the list of stop reason names.
			Parser.EnumItem reason = _projectBlock.Beus.Enums[3];
			// Maps the key Stop:name to a one-element list whose element 0 is the count.
			Dictionary<string, List<double>> stopReasonsToCount = new Dictionary<string, List<double>>();
            
			//собираем причины, которые не попались, но должны быть в информационном окне
			for (int i = 0; i < reason.Values.Count; i++)
			{
				ValueEnum we = reason.Values[i];						
				// Every reason gets a zero entry first, so reasons never seen in the journal still
				// appear in the chart. Names that are equal after trimming are added only once.
				if (!stopReasonsToCount.ContainsKey(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.Stop + ":" + we.Name.Trim()))
				{
					List<double> lstId = new List<double>();
					lstId.Add(0);
					stopReasonsToCount.Add(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.Stop + ":" + we.Name.Trim() ,lstId);
				}
			}
			
			//Вносим в таблицу запуски и останы. Я добавляю их в таблицу, потому что иначе пришлось бы создавать почти не используемое поле в классе ARH_ImageRowParser
			for (int i = 0; i < readRows.Rows.Count; i++)
			{
				// Column 2 of each journal row holds the event text.
				DataRow currentRow = readRows.Rows[i];
				String type = "";
				// Only texts containing the localized Stop word are counted. Other rows leave type
				// empty, which matches no key built above.
				if (currentRow[2].ToString().Contains(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.Stop))
				{
					// Text with an underscore is trimmed and cut at its first dot, so a text of
					// the form A_B.7 becomes A_B before the lookup. Text without an underscore is
					// only trimmed.
					if (currentRow[2].ToString().Contains("_"))
					{
						type = currentRow[2].ToString().Trim();
						Int32 numRemoveStartIndex = 0;
						if (type.Contains('.'))
						{
							while (type[numRemoveStartIndex] != '.')
							{
								numRemoveStartIndex++;
							}
							type = type.Remove(numRemoveStartIndex);
						}
					}
					else
					{
						type = currentRow[2].ToString().Trim();		
					}
				}
				// Texts that match no reason key are ignored; a match adds 1 to element 0 of its
				// list.
				if (stopReasonsToCount.ContainsKey(type))
				{
					List<double> listIdStopReason = stopReasonsToCount[type];										
					listIdStopReason[0] = listIdStopReason[0] + 1;
				}
			}
			// The chart receives the whole dictionary of counts and is built here on the pool
			// thread.
			diagramsControl.CrateCausesShutdownsChart(_projectBlock, null, stopReasonsToCount);
			#endregion
            
			// Формируем вкладку диаграмм
			_tabControlAdvEx.Invoke(new MethodInvoker(() => {
			                                          	TabPageAdv tp = new TabPageAdv(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_Diagrams);
			                                          	tp.Name = InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_Diagrams;
			                                          	tp.ImageIndex = 2;
			                                          	diagramsControl.Dock = DockStyle.Fill;
			                                          	tp.Controls.Add(diagramsControl);
			                                          	_tabControlAdvEx.TabPages.Add(tp);
			                                          }));
		}

		/// <summary>
		/// Создание вкладки Графики.
		/// </summary>
		private void CreateInvokeCraphsTabPage(GridGroupingControl journalGroupingGrid)
		{
			// Returns without adding a tab when the journal is empty, which matches the removal of
			// the journal tab in that case.
			if (_mixedDataViews.JournalDataView.Table.Rows.Count == 0)
			{
				return;
			}
            
			_tabControlAdvEx.Invoke(
				new MethodInvoker(
					delegate
					{
					 	ZGraph zg = new ZGraph(_projectBlock, null);
					 	// The missing-point interval is read from settings and set before the
					 	// graph is built from the journal table.
					 	zg.MissingPointInterval = Properties.Settings.Default.MissingPointInterval;
					 	zg.CreateGraphMixedMesures(_mixedDataViews.JournalDataView.Table);
					 	zg.GroupingGrid = journalGroupingGrid;
					 	zg.Dock = DockStyle.Fill;
					 	TabPageAdv tp = new TabPageAdv(InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_Charts);
					 	tp.ImageIndex = 8;
					 	tp.Controls.Add(zg);
					 	_tabControlAdvEx.TabPages.Add(tp);
					}));
		}

		/// <summary>
		/// Стартовать поток загрузки вкладки Счетчики.
		/// </summary>
		private void StartThread_LoadCounters_TabPage()
		{
			// Parses the counters block with the shared standartImage field. The flag is set
			// before any tab is built, and the tab is added only when table 0 has rows.
			ThreadPool.QueueUserWorkItem(
				(notUsed) =>
				{
				 	System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Language);
				 	System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(Properties.Settings.Default.Language);
				 	DateTime _dt = DateTime.Now;
				 	DataSet dsCounters = standartImage.ParseImageFile(StandartImage.BlockTypes.Counters, ref _imageErrors,
				 	                                                   _beus,
				 	                                                   _lImageBlocks);
				 	LoggerIP.Log.Info("ARH ParseCounters: TIME: " + (DateTime.Now - _dt).ToString());

				 	_loadImageStates.IsCountersCompleted = true;
				 	if (dsCounters != null)
				 	{
				 		// An empty DataSet ends the work item with its flag already set.
				 		if (dsCounters.Tables.Count == 0)
				 		{
				 			return;
				 		}
                       
				 		if (dsCounters.Tables[0].Rows.Count != 0)
				 		{
				 			// Three views come from the same DataSet: daily values from table 0,
				 			// the last row of table 1 as totals, and day-to-day differences from
				 			// table 0.
				 			DataView dvDayCounter = new DataView(CreateDataTableForDayCounter_IxnomexARH(dsCounters));
				 			DataView dvSumCounter = new DataView(CreateDataTableForSumCounter_IxnomexARH(dsCounters));
				 			DataView dvDiffCounter = new DataView(CreateDataTableForDiffCounter_IxnomexARH(dsCounters));
							
				 			CreateInvokeCountersTabPage(dvDayCounter, dvSumCounter, dvDiffCounter);
				 		}
				 	}
				});
		}
		
		public void CreateInvokeCountersTabPage(DataView dvDayCounter, DataView dvSumCounter, DataView dvDiffCounter)
		{
			// Builds a nested tab control on the UI thread with daily, daily-without-accumulation
			// and total pages, and adds it as a single counters tab. The first two pages use
			// CounterControl with bars; the total page is a plain grid.
			_tabControlAdvEx.Invoke(new MethodInvoker(() =>
			                                          {
			                                          	DateTime _dt = DateTime.Now;
			                                          	TabControlAdvEx tabControlElectricityMeter = new TabControlAdvEx();
			                                          	tabControlElectricityMeter.Dock = DockStyle.Fill;
			                                          	tabControlElectricityMeter.InitForTopOrientedTab();
			                                          	CounterControl cCtrlDay = new CounterControl();
			                                          	cCtrlDay.GroupingGridDayCounters.DataSource = dvDayCounter;
			                                          	cCtrlDay.GroupingGridDayCounters.Tag = (InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.ElectricityMeter_Daily);
			                                          	cCtrlDay.InitGroupingGridForElectricCounters();
			                                          	cCtrlDay.CreateBars(dvDayCounter.Table);
			                                          	cCtrlDay.Dock = DockStyle.Fill;
			                                          	TabPageAdv tp = new TabPageAdv();
			                                          	tp.Text = InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings
			                                          		.TabPageName_Daily;
			                                          	tp.Name = InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_Daily;
			                                          	tp.Controls.Add(cCtrlDay);
			                                          	tabControlElectricityMeter.TabPages.Add(tp);
									#region вторая вкладка AVAILABILITY_NO_ACCUM_MONTH
			                                          	CounterControl cCtrlDayWithoutAccumulation = new CounterControl();
			                                          	// This page shows the difference view, in which each
			                                          	// row is the change from the previous row.
			                                          	cCtrlDayWithoutAccumulation.GroupingGridDayCounters.DataSource = dvDiffCounter;
			                                          	cCtrlDayWithoutAccumulation.GroupingGridDayCounters.Tag = (InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.ElectricityMeter_DailyWithoutAccumulation);
			                                          	cCtrlDayWithoutAccumulation.InitGroupingGridForElectricCounters();
			                                          	cCtrlDayWithoutAccumulation.CreateBars(dvDiffCounter.Table);
			                                          	cCtrlDayWithoutAccumulation.Dock = DockStyle.Fill;
			                                          	TabPageAdv tpWithoutAccum = new TabPageAdv();
			                                          	tpWithoutAccum.Text = InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings
			                                          		.TabPageName_DailyWithoutAccumulation;
			                                          	tpWithoutAccum.Name = InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_DailyWithoutAccumulation;
			                                          	tpWithoutAccum.Controls.Add(cCtrlDayWithoutAccumulation);
			                                          	tabControlElectricityMeter.TabPages.Add(tpWithoutAccum);
									#endregion
			                                          	
			                                          	TabPageAdv tpSum = new TabPageAdv();
			                                          	tpSum.Text = InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings
			                                          		.TabPageName_Total;
			                                          	tpSum.Name = InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_Total;
			                                          	GridGroupingControl gridGroupingControlForDataView = new GridGroupingControl();
			                                          	gridGroupingControlForDataView.DataSource = dvSumCounter;
			                                          	gridGroupingControlForDataView.Tag = (InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.ElectricityMeter_Total);
			                                          	gridGroupingControlForDataView.Dock = DockStyle.Fill;
			                                          	GroupingGridInitializer.InitGroupingGridForElectricCounters(ref gridGroupingControlForDataView);
			                                          	tpSum.Controls.Clear();
			                                          	tpSum.Controls.Add(gridGroupingControlForDataView);
			                                          	tabControlElectricityMeter.TabPages.Add(tpSum);
									// в глобальную вкладку счетчики
			                                          	TabPageAdv tpElectricityMeter = new TabPageAdv();
			                                          	tpElectricityMeter.Text = InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_ElectricityMeter;
			                                          	tpElectricityMeter.Name = InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings.TabPageName_ElectricityMeter;
			                                          	tpElectricityMeter.Dock = DockStyle.Fill;
			                                          	tpElectricityMeter.ImageIndex = 10;
			                                          	tpElectricityMeter.Controls.Add(tabControlElectricityMeter);
			                                          	_tabControlAdvEx.TabPages.Add(tpElectricityMeter);
			                                          	
			                                          	LoggerIP.Log.Info("ARH CreateInvokeCountersTabPage: TIME" + (DateTime.Now - _dt).ToString());
			                                          }));
		}
		
		/// <summary>
		/// Copies table 0 so the parsed DataSet stays unchanged, then drops its TYPE column. An
		/// empty DataSet or an empty table gives an empty DataTable.
		/// </summary>
		private DataTable CreateDataTableForDayCounter_IxnomexARH (DataSet ds)
		{
			if (ds.Tables.Count == 0)	return new DataTable();
			DataTable dtIxnomexDayCounter = ds.Tables[0].Copy();
			if (dtIxnomexDayCounter.Rows.Count == 0)
			{
				return new DataTable();
			}	
			dtIxnomexDayCounter.Columns.Remove("TYPE");
			return dtIxnomexDayCounter;
		}
		
		private DataTable CreateDataTableForSumCounter_IxnomexARH (DataSet ds)
		{
			if (ds.Tables.Count == 0)	return new DataTable();
			// Uses table 1. All rows but the last are removed from the front, so with 5 rows the
			// loop removes 4 and the last row remains as the total; TYPE is then dropped.
			DataTable dtIxnomexSumCounter = ds.Tables[1].Copy();
			if (dtIxnomexSumCounter.Rows.Count == 0)
			{
				return new DataTable();
			}	
			int giCount = dtIxnomexSumCounter.Rows.Count;
			for (int i = 0; i < giCount-1; i++)
			{
				dtIxnomexSumCounter.Rows.RemoveAt(0);
			}
			dtIxnomexSumCounter.Columns.Remove("TYPE");			
			return dtIxnomexSumCounter;
		}

		/// <summary>
		/// Copies table 0 without TYPE and builds a table of the same shape with one row fewer.
		/// Each output row keeps columns 0 and 1 of row i and holds columns 2 to 5 as row i minus
		/// row i-1, rounded to 3 decimals. For example, 100.5 then 103.25 in column 2 give 2.75. A
		/// single input row gives no output rows.
		/// </summary>
		private DataTable CreateDataTableForDiffCounter_IxnomexARH(DataSet ds)
		{
			if (ds.Tables.Count == 0)	return new DataTable();
			DataTable dtIxnomexDayCounter = ds.Tables[0].Copy();
			if (dtIxnomexDayCounter.Rows.Count == 0)
			{
				return new DataTable();
			}	
			dtIxnomexDayCounter.Columns.Remove("TYPE");
			DataTable temp = dtIxnomexDayCounter.Clone();
			// Starts at 1 because the first row has no previous row to subtract from.
			for (int i = 1; i < dtIxnomexDayCounter.Rows.Count; i++)
			{		
				DataRow dr = temp.NewRow();	
				if (i == 0)
				{
					dr[0] = dtIxnomexDayCounter.Rows[i][0];
					dr[1] = dtIxnomexDayCounter.Rows[i][1];
					dr[2] = dtIxnomexDayCounter.Rows[i][2];
					dr[3] = dtIxnomexDayCounter.Rows[i][3];
					dr[4] = dtIxnomexDayCounter.Rows[i][4];
					dr[5] = dtIxnomexDayCounter.Rows[i][5];	
				}
				else
				{
					dr[0] = dtIxnomexDayCounter.Rows[i][0];
					dr[1] = dtIxnomexDayCounter.Rows[i][1];
					dr[2] = Math.Round(Convert.ToDouble(dtIxnomexDayCounter.Rows[i][2])-Convert.ToDouble(dtIxnomexDayCounter.Rows[i-1][2]), 3);
					dr[3] = Math.Round(Convert.ToDouble(dtIxnomexDayCounter.Rows[i][3])-Convert.ToDouble(dtIxnomexDayCounter.Rows[i-1][3]), 3);
					dr[4] = Math.Round(Convert.ToDouble(dtIxnomexDayCounter.Rows[i][4])-Convert.ToDouble(dtIxnomexDayCounter.Rows[i-1][4]), 3);
					dr[5] = Math.Round(Convert.ToDouble(dtIxnomexDayCounter.Rows[i][5])-Convert.ToDouble(dtIxnomexDayCounter.Rows[i-1][5]), 3);	
				}			
				temp.Rows.Add(dr);
			}			
			return temp;
		}
		#endregion

		#region Закрытые методы

		/// <summary>
		/// Метод формирования заголовка образа.
		/// </summary>
		/// <returns>Заголовок изображения ImageHead</returns>
		private ImageHead GetImageHead()
		{
			// Reads the header from the current position of _stream. A header format error becomes
			// a critical error entry and a null result, which LoadImageFile treats as failure;
			// other exception types are not caught here.
			ImageHead imageHead;
			
			try
			{
				imageHead = new ImageHead(_stream);
			}
			catch (ImageExeption err)
			{
				// ошибка чтения заголовка образа
				string message = String.Format("{0:S}.{1:s}", LocalizationStringsResources.LoadImageFormStrings.ImageHeader + LocalizationStringsResources.LoadImageFormStrings.ErrorHeaderReading, err.Message);
				// String arguments ignore format specifiers, so the message is the header caption
				// joined with the error text, a dot, and the exception message.
				ErrorDescription ed = new ErrorDescription(ErrorDescription.ErrorType.Critical, message);
				_imageErrors.Add(ed);
				return null;
			}
			
			return imageHead;
		}
		
		/// <summary>
		/// Метод поиска конфигурационных файлов, использованных при формировании файла образа.
		/// </summary>
		/// <param name="ih">Заголовок изображения</param>
		/// <returns>Список конфиг. файлов. </returns>
		private List<Beus> FindConfigFiles(ImageHead ih)
		{
			// Collects every *.xml file from the configured folders and skips folders that do not
			// exist; subfolders are not searched.
			List<string> listConfigFiles = new List<string>();
			List<Beus> availableConfigs = new List<Beus>();
			
			// сканируем папки, записанные в настройках
			foreach (string configFolder in _config.FoldersXML)
			{
				if (Directory.Exists(configFolder))
				{
					string[] configs = Directory.GetFiles(configFolder, "*.xml");
					listConfigFiles.AddRange(configs);
				}
			}

			foreach (string configPath in listConfigFiles)
			{
				// читаем только заголовок и если совпадают серийные номера - анализируем файл
				Beus beus = new Beus(configPath);
				// Only the header is read first. The full XML parse runs only for files whose ISA
				// equals the image header's ISA, so non-matching files are skipped cheaply.
				beus.ReadConfigHeader();
				
				if (ih.ISA == beus.IDD.ISA)
				{
					beus.ParserXML();					
					availableConfigs.Add(beus);
				}
			}

			// Matching configurations are returned even if their parse reported errors;
			// GetProjectBlock decides what to do with them.
			return availableConfigs;
		}
        
		/// <summary>
		/// Метод формирует проектный блок.
		/// </summary>
		/// <param name="imageHead">Заголовок изображения ImageHead</param>
		/// <returns>Проектный блок</returns>
		private ProjectBlock GetProjectBlock(ImageHead imageHead)
		{
			// Builds the project block and sets _beus as a side effect. No matches or a declined
			// choice give a critical error and null, several matches open a selection dialog, and
			// a single match is rejected when its own error list has critical errors.
			ProjectBlock projectBlock = new ProjectBlock();
			projectBlock.FileName = _fileName;
            projectBlock.ImHead = imageHead;
			
			// находим все конфигурационные файлы
			List<Beus> availableConfigs = FindConfigFiles(imageHead);
			
			//если файла образа нет проектный блок null
			if (availableConfigs.Count == 0)
			{
				string message = String.Format("{0:S}." + LocalizationStringsResources.LoadImageFormStrings.ConfigurationFileNotFound_Format, LocalizationStringsResources.LoadImageFormStrings.ConfigurationFile, imageHead.ISA2STR);
				ErrorDescription ed = new ErrorDescription(ErrorDescription.ErrorType.Critical, message);
				_imageErrors.Add(ed);
				return null;
			}
			
			// файлов образов больше одного - нужно выбирать вручную
			if (availableConfigs.Count > 1)
			{
				// The dialog is modal; a null SelectedBeus after it closes means no configuration
				// was chosen.
				SelectConfigs selectConfigForm = new SelectConfigs(availableConfigs);
				
				selectConfigForm.ShowDialog();
				
				_beus = selectConfigForm.SelectedBeus;
				
				if (_beus == null)
				{
					// пользователь отказался от выбора конфига - отменяем открытие файла образа
					string message = String.Format("{0:S}." + LocalizationStringsResources.LoadImageFormStrings.ConfigurationFileNotFound_Format, LocalizationStringsResources.LoadImageFormStrings.ConfigurationFile, imageHead.ISA2STR);
					ErrorDescription ed = new ErrorDescription(ErrorDescription.ErrorType.Critical, message);
					_imageErrors.Add(ed);
					return null;
				}
			}
			else
			{
				_beus = availableConfigs[0];
				
				// если есть ошибки чтения конфигурации - прерываем открытие образа
				if (availableConfigs.Count == 1 && availableConfigs[0].ErrorList.ContainErrors(ErrorDescription.ErrorType.Critical))
				{
					// Two critical entries are added: one naming the configuration file, and one
					// saying that it contains errors.
					string message = String.Format("{0:S}. {1:s}", LocalizationStringsResources.LoadImageFormStrings.ConfigurationFile, _beus.FileName);
					ErrorDescription ed = new ErrorDescription(ErrorDescription.ErrorType.Critical, message);
					_imageErrors.Add(ed);
					
					message = String.Format("{0:S}." + LocalizationStringsResources.LoadImageFormStrings.ConfiguratioFileContainsErrors, LocalizationStringsResources.LoadImageFormStrings.ConfigurationFile);
					ed = new ErrorDescription(ErrorDescription.ErrorType.Critical, message);
					_imageErrors.Add(ed);
					
					return null;
				}
			}

			projectBlock.Beus = _beus;
			
			return projectBlock;
		}
        
		/// <summary>
		/// Метод возвращает список блоков в файле образа.
		/// </summary>
		/// <returns>Список блоков файла образа</returns>
		private List<string> GetImageBlocks()
		{
			//попробуем прочитать блоки image
			List<string> imageBlockList = new ImageTools().ReadBloks(_stream);
			//образ может содержать только образ журнала, игнорируем его
			imageBlockList.RemoveAt(0);
			// The stream is closed right after the blocks are read, so the header and the blocks
			// must both come from this one pass, and loading again needs a new Init.
			_stream.Flush();
			_stream.Close();
			return imageBlockList;
		}

		/// <summary>
		/// Filled by the journal work item and read by the start/stop, diagrams and charts steps
		/// and by the timer handler.
		/// </summary>
		private MixedDataViews _mixedDataViews;
		/// <summary>
		/// Assigned by the settings work item and also read by the diagrams step on the journal
		/// work item.
		/// </summary>
		private SettingsDataViews _settingsDataViews;
		/// <summary>
		/// Signalled by the settings work item once _settingsDataViews is assigned.
		/// </summary>
		private ManualResetEvent _settingsLoaded;
		private Thread _tJournal_SettCh_StSt_Dgrm_Graphs;
		private Thread _tSettingsParameters;
		private Thread _tLaunches;
		private Thread _tFastTrends;
		private Thread _tCounters;
		
		private System.Timers.Timer _tmrLoadCompleted;
		
		/// <summary>
		/// Per-load completion flags, set by each work item and polled by the completion timer.
		/// </summary>
		private LoadImageState_TP _loadImageStates;
		#endregion
	}
}
