/*
 * Builds one Excel workbook from a list of Syncfusion grouping grids on a BackgroundWorker thread.
 * The first sheet holds device or archive details and a link to one sheet per grid. Each grid
 * sheet gets a link back, the grid's filter caption, its visible column headers and every filtered
 * record. A caller first calls InitExcelExporter to store the grids, paths, source objects and
 * category flags and to total the record counts, then calls Start, and may call Stop to request
 * cancellation. The work runs in ExportToExcel, and progress and completion are forwarded through
 * the ExportProgressChanged and ExportCompleted events. The finished workbook stays in memory in
 * workBook until SaveExcelFile writes it to SaveFilePath.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using image;
using Syncfusion.Windows.Forms.Grid.Grouping;
using System.IO;
using Syncfusion.XlsIO;
using System.Data;
using Syncfusion.Drawing;
using Syncfusion.XlsIO.ChartSerialization;
using System.Drawing;
using Syncfusion.Globalization;
using brasavel.LocalizationStringsResources;
using brasavel.IxnomexEHFParserWrapper;
using System.ComponentModel;
using System.Diagnostics;
using brasavel.GlobalSettingsWrapper;
using brasavel.BEUSerializationMonitor;
using brasavel.BEUSetDescription;
using brasavel.DataJournalStructureWrapper;
using brasavel.JournalServiceWrapper;
using brasavel.JournalCompressionWrapper;
using inrardianComponent;

namespace brasavel
{
    /// <summary>
    /// Holds one export job at a time. The fields set by InitExcelExporter and the workbook built
    /// on the worker thread are shared between that thread and the caller's thread, so they should
    /// not be changed while BgwExportToExcel.IsBusy is true.
    /// </summary>
    public class ADVGroupingGridExcelConverterBGW
    {
        /// <summary>
        ///  Вспомогательные переменные
        /// </summary>
        #region privateVariables

        // Время начала выполнения операции сохранения в excel файл
        private DateTime _startTime;

        // Время выполнения операции сохранения в excel файл
        private TimeSpan _exportTime;
        // Синецфьюжн Эксель
        private ExcelEngine excelEngine;

        // Синецфьюжн воркбук
        private IWorkbook workBook;

        // Директорий пути сохранения фаил
        private string _directoryPath;

        // Фаил сохранения Excel
        private string _saveFilePath;

        // Сообщение выводимое в окне состояния BGW
        private string _progressMessage = string.Empty;

        // Проектный блок
        private ProjectBlock projectBlock;
        // Архив ОРИОНа
        private IxnomexEHFParserWrapper.ARHIVE_INFO _orionArgiveInfo;

        // Экспортировать журнал
        private bool _exportJournal;

        // Экспортировать настройки
        private bool _exportSettings;

        // Экспортировать параметры по КП
        private bool _exportParametersCP;

        // Экспортировать текущее состояние
        private bool _exportCurrentState;

        // Экспортировать остальные таблицы
        private bool _exportOtherTables;
        #endregion

        /// <summary>
        /// Вызывается после окончания экспорта в Excel
        /// </summary>
        public event ExportCompletedEventHandler ExportCompleted;
        /// <summary>
        /// Handlers receive the worker's own RunWorkerCompletedEventArgs, so Cancelled and Error
        /// show whether the export stopped early or threw.
        /// </summary>
        public delegate void ExportCompletedEventHandler(object sender, RunWorkerCompletedEventArgs e);

        /// <summary>
        /// Вызывается во время экспорта в Excel
        /// </summary>
        public event ExportProgressChangedEventHandler ExportProgressChanged;
        /// <summary>
        /// ProgressPercentage carries the running record-based counter from ExportToExcel, which
        /// grows past 100 on large tables; comparing it with TotalPercentage gives the share done.
        /// </summary>
        public delegate void ExportProgressChangedEventHandler(object sender, ProgressChangedEventArgs e);

        /// <summary>
        ///  Свойства
        /// </summary>
        #region properties

        // Фаил сохранения Excel
        public string SaveFilePath
        { get { return _saveFilePath; } set { _saveFilePath = value; } }

        // Время выполнения операции сохранения в excel файл
        public TimeSpan ExportTime
        { get { return _exportTime; } }

        // BackgroundWorker
        //     ->IsBusy           возвращает состояние BackgroundWorker: Исполняется (True/False)
        //     ->WorkerSupportsCancellation используется для устанолвки возмонжости отменения
        //     ->WorkerReportProgress     используется для установки способности отображения ProgressBar
        private BackgroundWorker _bgwExportToExcel = new BackgroundWorker();
        /// <summary>
        /// The setter swaps in another worker without attaching this class's DoWork,
        /// ProgressChanged or RunWorkerCompleted handlers; those were attached only to the worker
        /// created with the field.
        /// </summary>
        public BackgroundWorker BgwExportToExcel
        {
            get { return _bgwExportToExcel; }
            set { _bgwExportToExcel = value; }
        }


        // Общий процент
        private int _totalPercentage = 0;
        /// <summary>
        /// Sum of filtered record counts of the selected grids, computed by InitExcelExporter and
        /// reset to 0 when the worker completes; listeners use it as the scale for the reported
        /// counter.
        /// </summary>
        public int TotalPercentage
        {
            get { return _totalPercentage; }
            set { _totalPercentage = value; }
        }

        // Сообщение отображаемое в ToolStripStatusLafel 
        public string ProgressMessage
        { get { return _progressMessage; } }


        // Текущйи процент
        private int _currentProgress = 0;
        #endregion

        /// <summary>
        /// Таблицы данных для сохранения
        /// </summary>
        private List<GridGroupingControl> _groupingGridsList = new List<GridGroupingControl>();
       
        #region methods

        public ADVGroupingGridExcelConverterBGW()
        {
            // Handlers are attached once here, so Start can be called for repeated runs without
            // stacking duplicate subscriptions.
            InitBackgroundWorker();
        }

        // BackgroundWorker
        //     ->WorkerReportsProgress   задает возможностьобщения с BackgroundWorker с помощью события ProgressChanged
        //     ->WorkerSupportsCancellation   задает возможность отменить выполнение асинхронной операции
        //     ->                ThreadWorker говорит о том что действие(код) будет выполняться в отдельном потоке
        //     ->DoWork             возникает когда вызывается метод Run Worker Async, включает необходимые действия, которые могут занять много времени
        //     ->RunWorkerCompleted   возникает когда выполняемая операция заканчивается завершением, отменой или получением исключения
        //     ->ProgressChanged       возникает всякий раз, когда Report progress вызываетя методом
        private void InitBackgroundWorker()
        {
            // ProgressChanged and CancelAsync() support 
            _bgwExportToExcel.WorkerReportsProgress = true;
            // ReportProgress in ExportToExcel throws InvalidOperationException without the flag
            // set just above, and CancelAsync throws without this one; Stop checks this flag
            // before cancelling.
            _bgwExportToExcel.WorkerSupportsCancellation = true;

            // Add event handlers
            _bgwExportToExcel.DoWork += new DoWorkEventHandler(_bgwExportToExcel_DoWork);
            // RunWorkerCompleted and ProgressChanged are raised through the synchronization
            // context captured by RunWorkerAsync, so when Start is called from a UI thread these
            // handlers, and the events they forward, run on that thread while DoWork runs on a
            // pool thread.
            _bgwExportToExcel.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_bgwExportToExcel_RunWorkerCompleted);
            _bgwExportToExcel.ProgressChanged += new ProgressChangedEventHandler(_bgwExportToExcel_ProgressChanged);
        }

        // BackgroundWorker Method стадия DoWork Поток в котором будут ороисходить вычисления
        private void _bgwExportToExcel_DoWork(object sender, DoWorkEventArgs e)
        {
            // The start time is taken on the worker thread and read later in the completed handler
            // to compute ExportTime.
            _startTime = DateTime.Now;
            Process currentProc = Process.GetCurrentProcess();
            // WorkingSet64 is divided as a long before it is widened, so the logged figure is
            // whole thousands of bytes: 123456789 bytes logs as 123456.
            double debugWorkingSet64 = currentProc.WorkingSet64 / 1000;
            Logger.Log.Info("Function: start ExportToExcel(...) MEM: " + debugWorkingSet64.ToString());
            DateTime dt1 = DateTime.Now;

            // An exception from the export leaves DoWork and reaches the completed handler in
            // e.Error; in that case the end log line below is not written.
            ExportToExcel(sender, e);

            currentProc = Process.GetCurrentProcess();
            debugWorkingSet64 = currentProc.WorkingSet64 / 1000;
            Logger.Log.Info("Function: end ExportToExcel(...) TIME: " + (DateTime.Now - dt1).ToString() + " MEM: " + debugWorkingSet64.ToString());
        }

        // BackGround Worker Method Конец работы BackgroundWorker
        private void _bgwExportToExcel_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
                // Path.GetDirectoryName returns null or an empty string when SaveFilePath is null
                // or has no folder part, and Directory.Exists is false for both, so such paths
                // take the warning branch and ExportTime keeps its previous value.
                if (Directory.Exists(Path.GetDirectoryName(_saveFilePath)))
                {
                    _exportTime = DateTime.Now - _startTime;
                }
                else
                {
                    // The message shows _directoryPath followed by SaveFilePath; it only informs,
                    // and the method goes on to reset the counters and raise ExportCompleted.
                    MessageBox.Show(ADVGroupingGridExcelConverterControlStrings.SavingDirectory + _directoryPath + "\n"
                                            + ADVGroupingGridExcelConverterControlStrings.NotExists + "\n" + ADVGroupingGridExcelConverterControlStrings.CheckDirectoryExists + "\n"
                                            + ADVGroupingGridExcelConverterControlStrings.FileWillBeSavedByDefaultAs + _saveFilePath, ADVGroupingGridExcelConverterControlStrings.Attention,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // Both counters are cleared on every outcome (success, cancel or error), so the
                // next run's progress starts from zero and InitExcelExporter must run again to
                // restore the total.
                _totalPercentage = 0;
                _currentProgress = 0;

                // Вызывается когда Worker закончил работу
                if (ExportCompleted != null)
                {
                    // ExportCompleted fires after the counters are reset, so handlers reading
                    // TotalPercentage see 0; nothing is saved here, and after a full run the
                    // workbook is still held in workBook for SaveExcelFile.
                    ExportCompleted(sender, e);
                }

        }

        /// <summary>
        /// Сохранение созданного файл Excel
        /// </summary>
        public void SaveExcelFile()
        {
            // Must follow a completed export. After a cancelled run ExportToExcel has already
            // closed workBook and set it to null, and this method sets it to null too, so each
            // export can be saved once.
            Process currentProc = Process.GetCurrentProcess();
            double debugWorkingSet64 = currentProc.WorkingSet64 / 1000;
            Logger.Log.Info("Function: start SaveExcelFile() MEM: " + debugWorkingSet64.ToString());
            DateTime dt1 = DateTime.Now;

            // SaveAs writes to SaveFilePath exactly as set; no folder is created and no name is
            // changed here.
            workBook.SaveAs(_saveFilePath);
            workBook.Close();
            workBook = null;
            // The workbook reference is dropped before the forced collection so its memory can be
            // reclaimed; the ExcelEngine itself stays alive until the next ExportToExcel disposes
            // it.
            GC.Collect();

            currentProc = Process.GetCurrentProcess();
            debugWorkingSet64 = currentProc.WorkingSet64 / 1000;
            Logger.Log.Info("Function: end SaveExcelFile() TIME: " + (DateTime.Now - dt1).ToString() + " MEM: " + debugWorkingSet64.ToString());
        }

        // BackGround Worker Method стадия ProgressChanged
        private void _bgwExportToExcel_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Вызывается byBGW для отображения текущего процентного состояния
            if (ExportProgressChanged != null)
            {
                // With no handler attached the worker still calls ReportProgress, and the value is
                // simply discarded.
                ExportProgressChanged(sender, e);
            }
        }

        /// <summary>
        ///  Инициализация переменных для исполнения потока
        /// </summary>
        /// <param name="gridsList"></param>
        /// <param name="directoryPath"></param>
        public void InitExcelExporter(List<GridGroupingControl> gridsList, string directoryPath, ProjectBlock pBlock, IxnomexEHFParserWrapper.ARHIVE_INFO orionAI, bool ExportJournal, bool ExportSettings, bool ExportParametersCP, bool ExportCurrentState, bool ExportOtherTables)
        {
            // The list is stored by reference, not copied, so grids added to or removed from it
            // later change what ExportToExcel writes.
            _groupingGridsList = gridsList;
            _directoryPath = directoryPath;
            _orionArgiveInfo = orionAI;

            // Экспортировать журнал
            _exportJournal = ExportJournal;

            // Экспортировать настройки
            _exportSettings = ExportSettings;

            // Экспортировать параметры по КП
            _exportParametersCP = ExportParametersCP;

            // Экспортировать текущее состояние
            _exportCurrentState = ExportCurrentState;

            // Экспортировать остальные таблицы
            _exportOtherTables = ExportOtherTables;

            // Only an exactly empty string falls back to the application folder; a null
            // directoryPath stays null.
            if (_directoryPath == "")
            {
                _directoryPath += Application.StartupPath;
            }

            // A non-null project block makes CreateWorksheetHeader read its details from the
            // block; with null, the header falls back to orionAI.
            projectBlock = pBlock;
            _orionArgiveInfo = orionAI;

            int totalPerc = 0;

            // Each grid's filtered record count is added once per matching category, so a grid
            // whose tag matches several categories counts several times. For example, a journal
            // grid with 500 filtered records and a settings grid with 40, with all flags true,
            // give a total of 540.
            for (int i = 0; i < _groupingGridsList.Count; i++)
            {
                GridGroupingControl gridGrouppingControl = _groupingGridsList[i];
                // DataSource must be a DataView here; any other source throws
                // InvalidCastException.
                DataView Current_Data_View = (DataView)gridGrouppingControl.DataSource;
                System.Data.DataTable currentTable = Current_Data_View.Table;

                // Every grid needs a non-null Tag, since ToString is called on it; categories are
                // chosen by substring match against the localized strings.
                if (((Control)gridGrouppingControl).Tag.ToString().Contains(FileImageStrings.Journal) && ExportJournal)
                {
                    totalPerc += ((Table)gridGrouppingControl.TableModel.Table).FilteredRecords.Count;
                }
                if (((Control)gridGrouppingControl).Tag.ToString().Contains(FileImageStrings.CurrentState_Talneza) && ExportCurrentState)
                {
                    totalPerc += ((Table)gridGrouppingControl.TableModel.Table).FilteredRecords.Count;
                }
                if (((Control)gridGrouppingControl).Tag.ToString().Contains("Параметры по КП") && ExportParametersCP)
                {
                    totalPerc += ((Table)gridGrouppingControl.TableModel.Table).FilteredRecords.Count;
                }
                // Grids matching none of the three named categories count only when both
                // ExportSettings and ExportOtherTables are true.
                if ((!((Control)gridGrouppingControl).Tag.ToString().Contains(FileImageStrings.CurrentState_Talneza) && !((Control)gridGrouppingControl).Tag.ToString().Contains(FileImageStrings.Journal) && !((Control)gridGrouppingControl).Tag.ToString().Contains("Параметры по КП") && ExportSettings != false) && ExportOtherTables)
                {
                    totalPerc += ((Table)gridGrouppingControl.TableModel.Table).FilteredRecords.Count;
                }
            }
            // Start passes this total to RunWorkerAsync, and progress listeners read it through
            // TotalPercentage.
            _totalPercentage = totalPerc;
        }

        /// <summary>
        /// Начало работы BackgroundWorker
        /// </summary>
        public void Start()
        {
            // A second Start while the worker runs is ignored, since RunWorkerAsync throws
            // InvalidOperationException on a busy worker. The total goes in as e.Argument, which
            // DoWork does not read.
            if (!_bgwExportToExcel.IsBusy)
            {
                _bgwExportToExcel.RunWorkerAsync(_totalPercentage);
            }
        }

        /// <summary>
        /// Окончание работы BackgroundWorker
        /// </summary>
        public void Stop()
        {
            // CancelAsync only sets CancellationPending. The export notices it after each record,
            // closes the workbook and returns with e.Cancel set, so RunWorkerCompleted then
            // reports Cancelled.
            if (_bgwExportToExcel.WorkerSupportsCancellation)
            {
                _bgwExportToExcel.CancelAsync();
            }
        }

        /// <summary>
        /// Функция для сохраниения данных в Excel файл
        /// </summary>
        private void ExportToExcel(object sender, DoWorkEventArgs e)
        {
            // The engine from the previous run is disposed before a new one is made, so a
            // converter holds at most one engine.
            if (excelEngine != null)
            {
                excelEngine.Dispose();
            }
            excelEngine = new ExcelEngine();
            excelEngine.Excel.DefaultVersion = ExcelVersion.Excel2007;

            // One sheet is created per grid plus the main sheet at index 0, so grid i maps to
            // sheet i + 1 in both loops below.
            workBook = excelEngine.Excel.Workbooks.Create(_groupingGridsList.Count + 1);

            // Создаем первичный лист с инфомрцией
            IWorksheet mainSheet = workBook.Worksheets[0];
            mainSheet.Name = ADVGroupingGridExcelConverterControlStrings.MainSheet;

            CreateWorksheetHeader(mainSheet);
            
            // Стартовая строчка каждого создаваемого
            // Экселевского листа
            int rowStartIndex = 14;

            // Стартовый столбец каждого создаваемого
            // Экселевского листа
            int colStartIndex = 2;

            // Ячейка с которой будем делать ссылки
            int rowStartHyperLinkIndex = 14;

            // Последний столбец ссылки
            int colEndIndex = 5;
            // First pass: names each grid sheet and places the links. The main sheet's link for
            // grid i sits in row 14 + i across columns B to E, just below the Tables title that
            // CreateWorksheetHeader puts in row 13.
            for (int i = 0; i < _groupingGridsList.Count; i++)
            {
                GridGroupingControl gridGrouppingControl = _groupingGridsList[i];
                string combinedNames = string.Empty;
                // Text after the five-character marker becomes the sheet name, so a tag
                // "abc#$%@#Journal" gives "Journal"; without the marker the whole tag is used.
                int index = ((Control)gridGrouppingControl).Tag.ToString().IndexOf("#$%@#");
                if (index >= 0)
                {
                    string workSheetName = ((Control)gridGrouppingControl).Tag.ToString();
                    combinedNames = workSheetName.Substring(index + 5);
                }
                else
                {
                    combinedNames = ((Control)gridGrouppingControl).Tag.ToString();
                }
                IWorksheet sheet = workBook.Worksheets[i + 1];
                // TestNameWS may shorten, alter or number the name, so the links below use
                // sheet.Name rather than combinedNames.
                sheet.Name = TestNameWS(combinedNames);
                PastHyperLink(rowStartIndex, colStartIndex, rowStartHyperLinkIndex, colEndIndex, mainSheet, sheet.Name, sheet.Name, ADVGroupingGridExcelConverterControlStrings.ClickForMoveToSelectedSheet);
                // Each grid sheet gets a merged A1:E1 link back to cell A1 of the main sheet,
                // which also puts row 1 in use before the caption is placed.
                PastHyperLink(1, 1, 1, 5, sheet, mainSheet.Name, mainSheet.Name, ADVGroupingGridExcelConverterControlStrings.MoveToMainSheet);
                rowStartIndex++;
                rowStartHyperLinkIndex++;
            }


            // Second pass: writes each grid's block. Positions come from sheet.Rows.Length, the
            // rows already in use, so each part is placed relative to what the previous step
            // wrote.
            for (int i = 0; i < _groupingGridsList.Count; i++)
                {
               // Выбранный сначала ExcelWorkSheet
                IWorksheet sheet = workBook.Worksheets[i+1];

                // Выбранный сначала DataGridView
               GridGroupingControl gridGrouppingControl = _groupingGridsList[i];
               // The filter caption goes two rows below the last used row, merged over columns A
               // to F; with only the row-1 link in use it lands in row 3.
               sheet.Range[sheet.Rows.Length + 2, 1, sheet.Rows.Length + 2, 6].Merge();
               sheet.Range[sheet.Rows.Length + 2, 1, sheet.Rows.Length + 2, 6].Text = ADVGroupingGridExcelConverterControlStrings.UserFilterText + gridGrouppingControl.TopLevelGroupOptions.CaptionText;



               // Выбранный сначала DataTable
               DataView Current_Data_View = (DataView)gridGrouppingControl.DataSource;
               System.Data.DataTable currentTable = Current_Data_View.Table;

               // Запись заголовков видимых колонок
               for (int k = 0, rowC = sheet.Rows.Length + 2, col = 1; k < gridGrouppingControl.TableDescriptor.VisibleColumns.Count; k++, col++)
               {
                   // Headers follow VisibleColumns order, so only visible columns appear, in
                   // display order. rowC is fixed before the loop, so all headers share one row,
                   // two below the caption.
                   string columnName = gridGrouppingControl.TableDescriptor.VisibleColumns[k].Name;
                   sheet[rowC,col].Text = columnName;
                   sheet[rowC, col].CellStyle.Interior.ColorIndex = Syncfusion.XlsIO.ExcelKnownColors.Light_green;

                   // Разделить два листа линией
                   sheet[rowC, col].FreezePanes();
               }

               // Разделить два листа линией
               sheet[sheet.Rows.Length + 1, 1].FreezePanes();
               // Сохранение информации в Excel файл
               // ячейка за ячейкой в цикле

               for (int j = 0, rowC = sheet.Rows.Length + 1; j < ((Table)gridGrouppingControl.TableModel.Table).FilteredRecords.Count; j++, rowC++)
               {
                   // Data starts directly below the header row, and only FilteredRecords are
                   // written, so records hidden by the grid's filter are left out. The record
                   // index j also drives the width and progress steps below.
                   Record currentRecord = (((Table)gridGrouppingControl.TableModel.Table).FilteredRecords[j]);
                   for (int k = 0, currentExcelColIndex = 1; k < gridGrouppingControl.TableDescriptor.VisibleColumns.Count; k++, currentExcelColIndex++)
                   {
                       string columnNameRecord = gridGrouppingControl.TableDescriptor.VisibleColumns[k].Name;
                       // VValueJ values carry a value plus FirstSpan and LastSpan for merging
                       // across columns. Other values are written as their ToString text, and
                       // empty text leaves the cell blank.
                       if (currentRecord.GetValue(columnNameRecord) is VValueJ)
                       {
                           VValueJ curVVal = (VValueJ)currentRecord.GetValue(gridGrouppingControl.TableDescriptor.VisibleColumns[k].Name);
                           if (curVVal.Value.ToString() != string.Empty)
                           {
                               sheet.SetValue(rowC, currentExcelColIndex, curVVal.Value.ToString());
                               // Spans of 0 and 0, or any pair of equal spans, leave the cell
                               // unmerged.
                               if (curVVal.FirstSpan != 0 || curVVal.LastSpan != 0)
                               {
                                   if (!(curVVal.FirstSpan == curVVal.LastSpan))
                                   {
                                       // Hidden columns are Columns.Count minus
                                       // VisibleColumns.Count. A merge happens once the current
                                       // column reaches FirstSpan + LastSpan - hidden, and it runs
                                       // from FirstSpan to two columns past that point. Example:
                                       // FirstSpan 2, LastSpan 3, and 10 columns with 8 visible
                                       // give hidden 2 and threshold 3, so from column 3 on,
                                       // columns 2..5 are merged.
                                       if (!(currentExcelColIndex < (curVVal.FirstSpan + curVVal.LastSpan) - 
                                                  (gridGrouppingControl.TableDescriptor.Columns.Count -
                                                    gridGrouppingControl.TableDescriptor.VisibleColumns.Count)))
                                       {
                                           sheet.Range[rowC, (int)curVVal.FirstSpan, rowC, curVVal.FirstSpan + curVVal.LastSpan - (gridGrouppingControl.TableDescriptor.Columns.Count - gridGrouppingControl.TableDescriptor.VisibleColumns.Count) + 2].Merge();
                                       }
                                   }
                               }
                           }
                       }
                       else if (((Record)currentRecord).GetValue(gridGrouppingControl.TableDescriptor.VisibleColumns[k].Name).ToString() != string.Empty)
                       {
                           sheet.SetValue((int)rowC, (int)currentExcelColIndex, ((Record)currentRecord).GetValue(gridGrouppingControl.TableDescriptor.VisibleColumns[k].Name).ToString());
                       }
                       // Widths are set only while writing the first record, and only for the
                       // first seven visible columns (k 0 to 6). Later columns keep the default
                       // width, and a grid with no filtered records gets no widths at all. The
                       // last-column branches compare k with the full Columns.Count, hidden
                       // columns included.
                       if (k <= 6 && j == 0)
                       {
                           
                       // Journal, Parameters and any other tag form one if/else chain, so exactly
                       // one of these three width sets applies. The later SettingsChanges,
                       // measurement and States checks are separate and overwrite widths for any
                       // tag they also match.
                       if (((Control)gridGrouppingControl).Tag.ToString().Contains(FileImageStrings.Journal))
                           {
                               if (k == 0 && j == 0)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 10);
                               }
                               else if (k == 1 && j == 0)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 22);
                               }
                               else if (k == 2 && j == 0)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 22);
                               }
                               else if (k == (gridGrouppingControl.TableDescriptor.Columns.Count) - 1 && j == 0)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 13);
                               }
                               else if (j == 0)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 13);
                               }
                           }
                           else if (((Control)gridGrouppingControl).Tag.ToString().Contains(FileImageStrings.Parameters))
                           {
                               if (k == 0)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 10);
                               }
                               else if (k == 1)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 45);
                               }
                               else if (k == 2)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 30);
                               }
                               else if (k == 3)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 60);
                               }
                               else if (k == (gridGrouppingControl.TableDescriptor.Columns.Count) - 1 && j == 0)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 16);
                               }
                               else if (j == 0)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 16);
                               }
                           }
                           else // if Another table
                           {
                               if (k == 0)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 10);
                                   // ширина = 10 символов
                               }
                               else if (k == 1)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 50);
                               }
                               else if (k == 2)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 16);
                               }
                               else if (k == (gridGrouppingControl.TableDescriptor.Columns.Count) - 1 && j == 0)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 16);
                               }
                               else if (j == 0)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 16);
                               }
                           }
                           if (((Control)gridGrouppingControl).Tag.ToString().Contains(FileImageStrings.SettingsChanges))
                           {
                               if (k == 0)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 10);
                                   // ширина = 10 символов
                               }
                                else if (k == 1)
                               {
                                   sheet.SetColumnWidth( currentExcelColIndex, 10);
                                   // ширина = 10 символов
                               }
                               else if (k == 2)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 22);
                                   // ширина = 22 символов
                               }
                               else if (k == 3)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 45);
                                   // ширина = 45 символов
                               }
                               else if (k == 4)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 16);
                                   // ширина = 16 символов
                               }
                               else if (k == 5)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 20);
                                   // ширина = 20 символов
                               }
                               else if (k == 6)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 20);
                                   // ширина = 20 символов
                               }
                               else if (k == (gridGrouppingControl.TableDescriptor.Columns.Count)- 1 && j == 0)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 20);
                                   // ширина = 20 символов
                               }
                           }
                           // Both substrings omit their first letter, so the match holds whether
                           // that letter is upper or lower case.
                           if (((Control)gridGrouppingControl).Tag.ToString().Contains("сновные измерения") || ((Control)gridGrouppingControl).Tag.ToString().Contains("оказания телеметрии"))
                           {
                               if (k == 0)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 10);
                               }
                               else if (k == 1)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 10);
                               }
                               else if (k == 2)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 22);
                               }
                               else if (k == 3)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 22);
                               }
                               else if (k == (gridGrouppingControl.TableDescriptor.Columns.Count) - 1 && j == 0)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 12);
                               }
                               else if (j == 0)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 12);
                               }
                           }
                           // This is the last width check, so for a tag that also matched an
                           // earlier set, these widths win for columns 0 to 5.
                           if (((Control)gridGrouppingControl).Tag.ToString().Contains(FileImageStrings.States))
                           {
                               if (k == 0)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 10);
                               }
                               else if (k == 1)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 10);
                               }
                               else if (k == 2)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 22);
                               }
                               else if (k == 3)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 30);
                               }
                               else if (k == 4)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 22);
                               }
                               else if (k == 5)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 30);
                               }
                               else if (k == (gridGrouppingControl.TableDescriptor.Columns.Count) - 1 && j == 0)
                               {
                                   sheet.SetColumnWidth(currentExcelColIndex, 25);
                               }
                           }
                       }
                   }

                   // The counter grows by 100 at records 2, 102, 202 and so on, so a grid of 250
                   // filtered records adds 300 and one of 2 records adds nothing. It accumulates
                   // across all grids of one export, which is why listeners compare it with
                   // TotalPercentage.
                   if (j % 100 == 2)
                   {
                       _currentProgress += 100;
                       this._bgwExportToExcel.ReportProgress(_currentProgress);
                   }

                   // Если пользователем пыталось остановить BackgroundWorker
                   if (_bgwExportToExcel.CancellationPending)
                   {
                       // The workbook is closed and dropped, so nothing is left for SaveExcelFile,
                       // and setting e.Cancel makes the completed event report Cancelled.
                       e.Cancel = true;
                       workBook.Close();
                       workBook = null;
                       return;
                   }
               }
           }

           // Удаление лишних листов, созданных по умолчанию
            for(int i = workBook.Worksheets.Count - 1; i >= 0; i--)
           {
               // The loop runs backwards so Remove does not shift indexes still to be visited.
               // Only sheets after the last grid sheet whose names contain "Sheet" are removed;
               // the grid sheets at indexes 1 to the grid count are never touched.
               if (i > _groupingGridsList.Count && workBook.Worksheets[i].Name.Contains("Sheet"))
               {
                   workBook.Worksheets.Remove(i);
               }
           }
       }

        /// <summary>
        /// Writes one label-and-value pair: the label is merged over colStartIndex..colEndIndex in
        /// bold Arial, and the value over the next six columns in regular Arial. With columns 2 to
        /// 4, the label spans B:D and the value E:J.
        /// </summary>
        private void PastHeaderRow(int rowStartIndex,
                                  int colStartIndex, int rowEndIndex, int colEndIndex, IWorksheet sheet, string textName, string textValue)
        {
            sheet.Range[rowStartIndex, colStartIndex, rowEndIndex, colEndIndex].Merge();
            sheet.Range[rowStartIndex, colStartIndex, rowEndIndex, colEndIndex].Text = textName;
            sheet.Range[rowStartIndex, colStartIndex, rowEndIndex, colEndIndex].HorizontalAlignment = ExcelHAlign.HAlignLeft;
            sheet.Range[rowStartIndex, colStartIndex, rowEndIndex, colEndIndex].CellStyle.Font.FontName = "Arial";
            sheet.Range[rowStartIndex, colStartIndex, rowEndIndex, colEndIndex].CellStyle.Font.Bold = true;

            sheet.Range[rowStartIndex, colEndIndex + 1, rowEndIndex, colEndIndex + 6].Merge();
            sheet.Range[rowStartIndex, colEndIndex + 1, rowEndIndex, colEndIndex + 6].Text = textValue;
            sheet.Range[rowStartIndex, colEndIndex + 1, rowEndIndex, colEndIndex + 6].HorizontalAlignment = ExcelHAlign.HAlignLeft;
            sheet.Range[rowStartIndex, colEndIndex + 1, rowEndIndex, colEndIndex + 6].CellStyle.Font.FontName = "Arial";
            sheet.Range[rowStartIndex, colEndIndex + 1, rowEndIndex, colEndIndex + 6].CellStyle.Font.Bold = false;
        }

        /// <summary>
        /// Merges the given range and turns it into an in-workbook link to cell A1 of
        /// destSheetName. The name is wrapped in single quotes so names with spaces or hyphens
        /// still form a valid reference.
        /// </summary>
        private void PastHyperLink(int rowStartIndex,
                                            int colStartIndex, int rowEndIndex, int colEndIndex, IWorksheet sheet, string textToDisplay, string destSheetName, string screenTip)
        {
            // Выбраем опредленный регион Excel
            sheet.Range[rowStartIndex, colStartIndex, rowEndIndex, colEndIndex].Merge();
            // Создаем hiperlink
            IHyperLink hyperlink = sheet.HyperLinks.Add(sheet.Range[rowStartIndex, colStartIndex, rowEndIndex, colEndIndex]);
            // Тип документируемый
            hyperlink.Type = ExcelHyperLinkType.Workbook;
            // Внутренний перели по выбранному листу
            hyperlink.Address = "'" + destSheetName + "'" + "!A1";
            // Отображаемые подсказки при наведении мыши
            hyperlink.ScreenTip = screenTip;
            // Текст отображаемый в ячейки
            hyperlink.TextToDisplay = textToDisplay;
        }

        /// <summary>
        /// Builds the main sheet's info block: ten label rows from row 2 to row 11, a blank row 12,
        /// and the Tables title in row 13, which is why ExportToExcel starts its links in row 14.
        /// Values come from projectBlock when it is set, otherwise from the archive info, with null
        /// strings shown as empty.
        /// </summary>
        private void CreateWorksheetHeader(IWorksheet sheet)
        {
            string deviceName = "";
            string serialSU = "";
            string softVersionKSU = "";
            string historyReadDateKSU = "";
            string field = "";
            string cluster = "";
            string well = "";
            string ISA2STR = "";
            string archName = "";
            if (projectBlock != null)
            {
                deviceName = projectBlock.Beus.IDD.DeviceName;
                serialSU = projectBlock.ImHead.SerialNum.ToString();
                softVersionKSU = projectBlock.ImHead.SoftVersion.ToString();
                // Only day, month, hour and minute are kept, two digits each and without the year:
                // 5 March at 14:07 gives "05.03-14:07".
                historyReadDateKSU = String.Format("{0:d2}.{1:d2}-{2:d2}:{3:d2}",
                    projectBlock.ImHead.ReadDateKSU.Day,
                    projectBlock.ImHead.ReadDateKSU.Month,
                    projectBlock.ImHead.ReadDateKSU.Hour,
                    projectBlock.ImHead.ReadDateKSU.Minute);
                field = projectBlock.ImHead.Place.ToString();
                cluster = projectBlock.ImHead.Node.ToString();
                well = projectBlock.ImHead.Hole.ToString();
                ISA2STR = projectBlock.Beus.IDD.ISA2STR.ToString();
                archName = Path.GetFileName(projectBlock.FileName);
            }
            else
            {
                // Each archive field is replaced with an empty string when null, so header rows
                // never get null text; the ISA row stays empty on this path.
                deviceName = _orionArgiveInfo.DeviceName ==  null ? "": _orionArgiveInfo.DeviceName;
                serialSU = _orionArgiveInfo.SerialNumberSU == null ? "": _orionArgiveInfo.SerialNumberSU;
                softVersionKSU = _orionArgiveInfo.SoftVersionKSU == null ? "": _orionArgiveInfo.SoftVersionKSU;
                historyReadDateKSU = _orionArgiveInfo.HistoryReadDateKSU == null ? "" : _orionArgiveInfo.HistoryReadDateKSU ;
                field = _orionArgiveInfo.Field == null ? "": _orionArgiveInfo.Field; 
                cluster = _orionArgiveInfo.Cluster == null ? "": _orionArgiveInfo.Cluster;
                well = _orionArgiveInfo.Well == null? "" : _orionArgiveInfo.Well;
                ISA2STR = "";
                // Path.GetFileName returns null for a null name, which is mapped here to an empty
                // archive name.
                archName = Path.GetFileName(IxnomexEHFImage.FileName) == null ? "" : Path.GetFileName(IxnomexEHFImage.FileName);
            }
            int rowStartIndex = 2, colStartIndex = 2, rowEndIndex = 2, colEndIndex = 4;
            
            // Title rows pass colEndIndex + 3, so the bold label spans B:G and the empty value
            // H:M; the detail rows below use B:D and E:J.
            PastHeaderRow(rowStartIndex , colStartIndex, rowEndIndex, colEndIndex + 3, sheet, ADVGroupingGridExcelConverterControlStrings.Information + ":", "");
            rowStartIndex++; rowEndIndex++;

            PastHeaderRow(rowStartIndex , colStartIndex, rowEndIndex, colEndIndex, sheet, ImageInfoStrings.EV_DeviceName + ":",  deviceName);
            rowStartIndex++; rowEndIndex++;

            PastHeaderRow(rowStartIndex , colStartIndex, rowEndIndex, colEndIndex, sheet, ImageInfoStrings.SU_SerialNumber + ":",  serialSU );
            rowStartIndex++; rowEndIndex++;

            PastHeaderRow(rowStartIndex , colStartIndex, rowEndIndex, colEndIndex, sheet, ImageInfoStrings.EV_SoftwareVersion + ":",  softVersionKSU);
            rowStartIndex++; rowEndIndex++;

            PastHeaderRow(rowStartIndex , colStartIndex, rowEndIndex, colEndIndex, sheet, ImageInfoStrings.EV_CreationDate + ":",  historyReadDateKSU);
            rowStartIndex++; rowEndIndex++;

            PastHeaderRow(rowStartIndex , colStartIndex, rowEndIndex, colEndIndex, sheet, ImageInfoStrings.Field + ":",  field);
            rowStartIndex++; rowEndIndex++;

            PastHeaderRow(rowStartIndex , colStartIndex, rowEndIndex, colEndIndex, sheet, ImageInfoStrings.Node + ":",  cluster );
            rowStartIndex++; rowEndIndex++;

            PastHeaderRow(rowStartIndex , colStartIndex, rowEndIndex, colEndIndex, sheet, ImageInfoStrings.Hole + ":",  well );
            rowStartIndex++; rowEndIndex++;

            PastHeaderRow(rowStartIndex , colStartIndex, rowEndIndex, colEndIndex, sheet, ImageInfoStrings.ISA + ":",  ISA2STR );
            rowStartIndex++; rowEndIndex++;

            PastHeaderRow(rowStartIndex , colStartIndex, rowEndIndex, colEndIndex, sheet, ADVGroupingGridExcelConverterControlStrings.ArchiveName + ":",  archName);
            // Skipping two rows leaves row 12 blank and puts the Tables title in row 13.
            rowStartIndex += 2; rowEndIndex += 2;

            PastHeaderRow(rowStartIndex, colStartIndex, rowEndIndex, colEndIndex + 3, sheet, ADVGroupingGridExcelConverterControlStrings.Tables + ":", "");
        }

        /// <summary>
        /// Produces a sheet name that Excel accepts and that no sheet in workBook already has. The
        /// steps run in order: cut to 31 characters, replace an empty name, swap each forbidden
        /// character for '-', then add a numeric suffix until the name is free.
        /// </summary>
        private string TestNameWS(string name)
        {
            // Excel can accept only 31 symbols for the sheet name
            if (name.Length > 31)
            {
                name = name.Substring(0, 31);
            }
            // There must be at least one symbol in name;

            if (name.Length == 0)
            {
                name = "Лист";
            }

            // Cannot contains "[" "]" "*" "?" "/" "\" ":"
            bool hasInvalidChars = true;
            string InvalidChars = "[]*?/\\:";
            foreach (char ch in InvalidChars.ToCharArray())
            {
                hasInvalidChars = true;
                while (hasInvalidChars)
                {
                    hasInvalidChars = false;
                    if(name.Contains(ch.ToString()))
                    {
                        // Replace changes every occurrence at once, so the inner loop ends on its
                        // second pass. Each character is swapped one for one, so the 31-character
                        // limit still holds.
                        name = name.Replace(ch, '-');
                        hasInvalidChars = true;
                    }
                }
            }
            string baseName = name;
            int suffix = 2;
            // The check covers every sheet, including the one being renamed and later grid sheets
            // that still carry their earlier names. Each try keeps the full suffix and trims the
            // base, so a 31-character base with " (2)" becomes its first 27 characters plus "
            // (2)".
            while (SheetNameExists(name))
            {
                string tail = " (" + suffix + ")";
                name = (baseName.Length + tail.Length > 31 ? baseName.Substring(0, 31 - tail.Length) : baseName) + tail;
                suffix++;
            }
            return name;
        }

        /// <summary>
        /// Excel treats sheet names case-insensitively, so the ignore-case comparison counts "Data"
        /// and "DATA" as the same name.
        /// </summary>
        private bool SheetNameExists(string name)
        {
            for (int i = 0; i < workBook.Worksheets.Count; i++)
            {
                if (string.Equals(workBook.Worksheets[i].Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion
    }
}
