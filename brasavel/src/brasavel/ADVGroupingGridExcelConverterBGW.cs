/*
 * Copies the filtered records of several grouping grids into an Excel workbook on a background
 * worker, and saves the workbook on a later call. InitExcelExporter stores the grids, paths,
 * device data and table flags, and totals the rows to export. Start then runs ExportToExcel, which
 * builds a summary sheet, one linked sheet per tagged grid and the copied rows. Progress,
 * cancellation and completion pass through the worker to ExportProgressChanged and
 * ExportCompleted, and SaveExcelFile then writes the held workbook to SaveFilePath. The workbook,
 * counters and options sit in instance fields shared by these steps, so an instance handles one
 * export at a time.
 */
using Syncfusion.Collections;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Grid;
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.AccessControl;
using System.Security.Policy;
using System.Windows.Forms;
using System.Runtime;
using image;
using System.Data;
using System.Security.Principal;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Net.Sockets;
using Syncfusion.XlsIO;
using Parser;
using Syncfusion.Grouping;

namespace brasavel
{
    public class ADVGroupingGridExcelConverterBGW
    {
        /// <summary>
        /// Both delegates match the BackgroundWorker handler signatures, so the worker's own event
        /// args pass to subscribers unchanged.
        /// </summary>
        public delegate void ExportCompletedEventHandler(object sender, RunWorkerCompletedEventArgs e);
        public delegate void ExportProgressChangedEventHandler(object sender, ProgressChangedEventArgs e);

        public event ExportCompletedEventHandler ExportCompleted;
        public event ExportProgressChangedEventHandler ExportProgressChanged;

        /// <summary>
        /// _totalRecordCount holds the number of records to export: InitExcelExporter sums the
        /// filtered records of the selected tables into it, and _currentProgress grows against it
        /// in steps of 100. The completion handler resets both to zero.
        /// </summary>
        private int _totalRecordCount;
        private int _currentProgress;
        /// <summary>
        /// _startTime is set when DoWork begins. _exportTime is derived from it in the completion
        /// handler only when the save directory exists; otherwise ExportTime keeps its previous
        /// value.
        /// </summary>
        private DateTime _startTime;
        private TimeSpan _exportTime;

        /// <summary>
        /// SaveExcelFile writes here, and the completion handler checks this path's directory.
        /// This class only replaces it with a default path when its directory is missing, so the
        /// caller must set it before the worker completes.
        /// </summary>
        public string SaveFilePath
        {
            get { return _saveFilePath; }
            set { _saveFilePath = value; }
        }

        public TimeSpan ExportTime
        {
            get { return _exportTime; }
        }

        private BackgroundWorker _bgwExportToExcel = new BackgroundWorker();
        /// <summary>
        /// A worker assigned through this setter does not get the handlers attached in
        /// InitBackgroundWorker, so it raises none of this class's events.
        /// </summary>
        public BackgroundWorker BgwExportToExcel
        {
            get { return _bgwExportToExcel; }
            set { _bgwExportToExcel = value; }
        }
        /// <summary>
        /// ExportToExcel creates a new engine and workbook on each run. workBook stays open after
        /// the run so that SaveExcelFile can write it, and is set to null once saved.
        /// </summary>
        private ExcelEngine excelEngine;
        private IWorkbook workBook;
        private string _directoryPath;
        private string _saveFilePath;

        /// <summary>
        /// When projectBlock is null, CreateWorksheetHeader fills the summary sheet from
        /// _orionArgiveInfo instead.
        /// </summary>
        private ProjectBlock projectBlock;
        private IxnomexEHFParserWrapper.ARHIVE_INFO _orionArgiveInfo;
        private bool _exportJournal;
        private bool _exportSettings;
        private bool _exportParametersCP;
        private bool _exportCurrentState;
        private bool _exportOtherTables;

        private List<GridGroupingControl> _groupingGridsList = new List<GridGroupingControl>();

        public int TotalPercentage
        {
            get { return _totalRecordCount; }
            set { _totalRecordCount = value; }
        }

        string _progressMessage = string.Empty;
        public string ProgressMessage
        {
            get { return _progressMessage; }
        }

        public ADVGroupingGridExcelConverterBGW()
        {
            InitBackgroundWorker();
        }

        /// <summary>
        /// Called once from the constructor; attaching the handlers again would raise each event
        /// twice. WorkerReportsProgress must be true, or ReportProgress throws
        /// InvalidOperationException.
        /// </summary>
        private void InitBackgroundWorker()
        {
            _bgwExportToExcel.WorkerReportsProgress = true;
            _bgwExportToExcel.WorkerSupportsCancellation = true;
            _bgwExportToExcel.DoWork += new DoWorkEventHandler(_bgwExportToExcel_DoWork);
            _bgwExportToExcel.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_bgwExportToExcel_RunWorkerCompleted);
            _bgwExportToExcel.ProgressChanged += new ProgressChangedEventHandler(_bgwExportToExcel_ProgressChanged);
        }

        /// <summary>
        /// Runs on a thread-pool thread and logs the working set around ExportToExcel. The integer
        /// division by 1000 happens before the conversion to double. An exception or a cancel
        /// reaches RunWorkerCompleted through the worker's event args, so nothing is caught here.
        /// </summary>
        private void _bgwExportToExcel_DoWork(object sender, DoWorkEventArgs e)
        {
            _startTime = DateTime.Now;
            double memory = Process.GetCurrentProcess().WorkingSet64 / 1000;
            LoggerIC.Log.Info("Function: start ExportToExcel(...) MEM: " + memory.ToString());
            DateTime fStartTime = DateTime.Now;
            ExportToExcel(sender, e);
            memory = Process.GetCurrentProcess().WorkingSet64 / 1000;
            LoggerIC.Log.Info("Function: end ExportToExcel(...) TIME: " + (DateTime.Now - fStartTime) + " MEM: " + memory.ToString());
        }

        /// <summary>
        /// When the worker was started from a Windows Forms UI thread, this handler runs on that
        /// thread, so MessageBox and subscribers can touch controls. It runs after a normal end, a
        /// cancel or an error alike, and leaves e.Cancelled and e.Error to the ExportCompleted
        /// subscriber.
        /// </summary>
        private void _bgwExportToExcel_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // If SaveFilePath is null, GetDirectoryName returns null and Directory.Exists returns
            // false, so the warning branch is taken.
            if (System.IO.Directory.Exists(Path.GetDirectoryName(_saveFilePath)))
            {
                _exportTime = DateTime.Now - _startTime;
            }
            else
            {
                // The file name is kept and moved to the application's startup folder, so
                // SaveExcelFile targets that default location.
                _saveFilePath = Path.Combine(Application.StartupPath, Path.GetFileName(_saveFilePath) ?? "");
                MessageBox.Show(LocalizationStringsResources.ADVGroupingGridExcelConverterControlStrings.SavingDirectory + _directoryPath + "\n" + LocalizationStringsResources.ADVGroupingGridExcelConverterControlStrings.NotExists + "\n" + LocalizationStringsResources.ADVGroupingGridExcelConverterControlStrings.CheckDirectoryExists + "\n" + LocalizationStringsResources.ADVGroupingGridExcelConverterControlStrings.FileWillBeSavedByDefaultAs + _saveFilePath, LocalizationStringsResources.ADVGroupingGridExcelConverterControlStrings.Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // The counters are cleared before subscribers run, so a handler reading
            // TotalPercentage sees zero. A new export needs InitExcelExporter again to recompute
            // the total.
            _totalRecordCount = 0;
            _currentProgress = 0;
            if ((ExportCompleted != null))
            {
                ExportCompleted(sender, e);
            }
        }

        /// <summary>
        /// Must follow a finished ExportToExcel run. It saves and closes workBook and then clears
        /// it, so a second call without a new export finds workBook null.
        /// </summary>
        public void SaveExcelFile()
        {
            double memory = Process.GetCurrentProcess().WorkingSet64 / 1000;
            LoggerIC.Log.Info("Function: start SaveExcelFile() MEM: " + memory.ToString());
            DateTime fStartTime = DateTime.Now;
            this.workBook.SaveAs(this._saveFilePath);
            this.workBook.Close();
            workBook = null;
            excelEngine.Dispose();
            excelEngine = null;
            // Add GC call to free memory:
            GC.Collect();
            memory = Process.GetCurrentProcess().WorkingSet64 / 1000;
            LoggerIC.Log.Info("Function: end SaveExcelFile() TIME: " + (DateTime.Now - fStartTime) + " MEM: " + memory.ToString());
        }

        /// <summary>
        /// Forwards the worker's report to ExportProgressChanged on the starting thread.
        /// ProgressPercentage carries the running row count from _currentProgress, which a
        /// subscriber compares against TotalPercentage.
        /// </summary>
        private void _bgwExportToExcel_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if ((ExportProgressChanged != null))
            {
                ExportProgressChanged(sender, e);
            }
        }

        /// <summary>
        /// Must run before Start. It stores the options and sets _totalRecordCount to the sum of the
        /// FilteredRecords counts of the grids the flags select; grids without a Tag add nothing.
        /// The flags enter only this total, because the export loop walks every grid in the list.
        /// </summary>
        public void InitExcelExporter(List<GridGroupingControl> gridsList, string directoryPath, image.ProjectBlock pBlock, IxnomexEHFParserWrapper.ARHIVE_INFO orionAI, bool ExportJournal, bool ExportSettings, bool ExportParametersCP, bool ExportCurrentState, bool ExportOtherTables)
        {
            _groupingGridsList = gridsList;
            _directoryPath = directoryPath;
            _orionArgiveInfo = orionAI;

            _exportJournal = ExportJournal;
            _exportSettings = ExportSettings;
            _exportParametersCP = ExportParametersCP;
            _exportCurrentState = ExportCurrentState;
            _exportOtherTables = ExportOtherTables;

            // An empty directory falls back to the application's startup folder. Only an exact
            // empty-string match is tested, so a null directory stays null.
            if (_directoryPath == "")
                _directoryPath += Application.StartupPath;

            this.projectBlock = pBlock;
            this._orionArgiveInfo = orionAI;

            int max = 0;
            for (int gridIndex = 0; gridIndex < _groupingGridsList.Count; gridIndex++)
            {
                GridGroupingControl grid = _groupingGridsList[gridIndex];
                if (grid.Tag != null)
                {
                    DataTable dt = ((DataView)grid.DataSource).Table;
                    // Tags are matched by substring, so a grid whose tag contains more than one of
                    // these markers counts once for each marker whose flag is set.
                    if (grid.Tag.ToString().Contains(LocalizationStringsResources.FileImageStrings.Journal) & ExportJournal)
                        max += grid.TableModel.Table.FilteredRecords.Count;
                    if (grid.Tag.ToString().Contains(LocalizationStringsResources.FileImageStrings.CurrentState_Surgut) & ExportCurrentState)
                        max += grid.TableModel.Table.FilteredRecords.Count;
                    if (grid.Tag.ToString().Contains("Параметры по КП") & ExportParametersCP)
                        max += grid.TableModel.Table.FilteredRecords.Count;
                    // Every other tagged grid counts only when ExportSettings and
                    // ExportOtherTables are both true. Example: a journal of 500 filtered rows and
                    // a settings table of 40 rows, with ExportJournal and ExportSettings true and
                    // ExportOtherTables false, give a total of 500.
                    if (!grid.Tag.ToString().Contains(LocalizationStringsResources.FileImageStrings.CurrentState_Surgut) & !grid.Tag.ToString().Contains(LocalizationStringsResources.FileImageStrings.Journal) & !grid.Tag.ToString().Contains("Параметры по КП") & ExportSettings & ExportOtherTables)
                        max += grid.TableModel.Table.FilteredRecords.Count;
                }
            }
            _totalRecordCount = max;
        }

        public void Start()
        {
            // A Start during an active run is ignored. The worker argument carries the total,
            // while DoWork takes its inputs from the fields set by InitExcelExporter.
            if (!_bgwExportToExcel.IsBusy)
            {
                _bgwExportToExcel.RunWorkerAsync(_totalRecordCount);
            }
        }

        /// <summary>
        /// CancelAsync only raises CancellationPending. The export stops at the next per-row check
        /// in ExportToExcel and leaves a partly filled workBook, which SaveExcelFile could still
        /// save.
        /// </summary>
        public void Stop()
        {
            if (_bgwExportToExcel.WorkerSupportsCancellation)
            {
                _bgwExportToExcel.CancelAsync();
            }
        }

        /// <summary>
        /// Makes three passes over the workbook. The first names each tagged sheet and links it
        /// both ways to the summary sheet, the second fills each sheet with its grid's filtered
        /// records, and the third drops the sheets of untagged grids. Sheet i+1 always
        /// belongs to grid i, which is why the workbook is created with one sheet more than there
        /// are grids.
        /// </summary>
        private void ExportToExcel(object sender, DoWorkEventArgs e)
        {
            if (workBook != null)
                workBook.Close();
            if (excelEngine != null)
                excelEngine.Dispose();
            excelEngine = new ExcelEngine();
            excelEngine.Excel.DefaultVersion = ExcelVersion.Excel2007;
            workBook = excelEngine.Excel.Workbooks.Create(_groupingGridsList.Count + 1);
            IWorksheet mainSheet = workBook.Worksheets[0];
            mainSheet.Name = LocalizationStringsResources.ADVGroupingGridExcelConverterControlStrings.MainSheet;

            CreateWorksheetHeader(mainSheet);

            // The summary header ends with the Tables row at row 13, so the links start at row 14:
            // one row per tagged grid, each merged across columns 2 to 5.
            int destRowStartIndex = 14;
            int destColStartIndex = 2;
            int destRowEndIndex = 14;
            int destColEndIndex = 5;
            for (int gridIndex = 0; gridIndex < _groupingGridsList.Count; gridIndex++)
            {
                GridGroupingControl grid = _groupingGridsList[gridIndex];
                if (grid.Tag != null)
                {
                    string sheetName = "";
                    // A tag may carry a prefix that ends with the five-character marker "#$%@#";
                    // only the text after its first occurrence names the sheet. Example: the tag
                    // "abc#$%@#Journal" gives the sheet name "Journal".
                    int nameIndex = grid.Tag.ToString().IndexOf("#$%@#");
                    if (nameIndex >= 0)
                    {
                        sheetName = grid.Tag.ToString().Substring(nameIndex + 5);
                    }
                    else
                    {
                        sheetName = grid.Tag.ToString();
                    }
                    IWorksheet worksheet = workBook.Worksheets[gridIndex + 1];
                    // Both links below read the cleaned name back from worksheet.Name, so their
                    // targets match the sheet's actual name.
                    worksheet.Name = TestNameWS(sheetName);
                    PastHyperLink(destRowStartIndex, destColStartIndex, destRowEndIndex, destColEndIndex, mainSheet, worksheet.Name, worksheet.Name, LocalizationStringsResources.ADVGroupingGridExcelConverterControlStrings.ClickForMoveToSelectedSheet);
                    // Each data sheet gets a link back to the summary sheet in row 1, merged over
                    // columns 1 to 5; the next pass places the sheet's content below this row.
                    PastHyperLink(1, 1, 1, 5, worksheet, mainSheet.Name, mainSheet.Name, LocalizationStringsResources.ADVGroupingGridExcelConverterControlStrings.MoveToMainSheet);
                    destRowStartIndex++;
                    destRowEndIndex++;
                }
            }

            // This pass has no Tag check, so an untagged grid is still copied into its sheet. That
            // sheet keeps the name it got at creation, and the final pass removes it.
            for (int gridIndex = 0; gridIndex < _groupingGridsList.Count; gridIndex++)
            {
                IWorksheet worksheet = workBook.Worksheets[gridIndex + 1];
                GridGroupingControl grid = _groupingGridsList[gridIndex];

                // worksheet.Rows.Length is read again on every use, so each write that extends the
                // used rows moves the next position down. With the row-1 link in place, the filter
                // caption lands two rows below it, merged across columns 1 to 6.
                worksheet.Range[worksheet.Rows.Length + 2, 1, worksheet.Rows.Length + 2, 6].Merge();
                worksheet.Range[worksheet.Rows.Length + 2, 1, worksheet.Rows.Length + 2, 6].Text = LocalizationStringsResources.ADVGroupingGridExcelConverterControlStrings.UserFilterText + grid.TopLevelGroupOptions.CaptionText;

                DataTable dt = ((DataView)grid.DataSource).Table;

                // Headers go two rows below the caption, one per visible column, filled light
                // green. After the per-cell FreezePanes calls, the call after the loop sets the
                // final split at column 1 just below the header row, so the headers stay visible
                // and no column is frozen.
                int headerRowIndex = worksheet.Rows.Length + 2;
                for (int colIndex = 0, destColIndex = 1; colIndex < grid.TableDescriptor.VisibleColumns.Count; colIndex++, destColIndex++)
                {
                    string columnName = grid.TableDescriptor.VisibleColumns[colIndex].Name;
                    worksheet[headerRowIndex, destColIndex].Text = columnName;
                    worksheet[headerRowIndex, destColIndex].CellStyle.Interior.ColorIndex = ExcelKnownColors.Light_green;
                    worksheet[headerRowIndex, destColIndex].FreezePanes();
                }
                worksheet[worksheet.Rows.Length + 1, 1].FreezePanes();
                // These values are taken once per grid. visibleColumnCount columns are written
                // per row, and hiddenColumnCount, the number of descriptor columns beyond them,
                // shifts the span positions in the merge below.
                var count = grid.TableModel.Table.FilteredRecords.Count;
                int visibleColumnCount = grid.TableDescriptor.VisibleColumns.Count;
                int hiddenColumnCount = grid.TableDescriptor.Columns.Count - visibleColumnCount;

                // Data starts on the row right after the headers, and destRowIndex advances with
                // rowIndex, so record n lands n rows below that first row.
                for (int rowIndex = 0, destRowIndex = worksheet.Rows.Length + 1; rowIndex < count; rowIndex++, destRowIndex++)
                {
                    Record record = grid.TableModel.Table.FilteredRecords[rowIndex];
                    for (int colIndex = 0, destColIndex = 1; colIndex < visibleColumnCount; colIndex++, destColIndex++)
                    {
                        var item = grid.TableDescriptor.VisibleColumns[colIndex].Name;
                        // A VValueJ cell is written from its Value and carries span bounds. Other
                        // values are written through ToString. An empty string is skipped in both
                        // cases, so the cell stays blank.
                        if (record.GetValue(item) is VValueJ)
                        {
                            VValueJ cellValue = (VValueJ)record.GetValue(grid.TableDescriptor.VisibleColumns[colIndex].Name);
                            if (cellValue.Value.ToString() != string.Empty)
                            {
                                worksheet.SetValue(destRowIndex, destColIndex, cellValue.Value.ToString());
                                // A span is merged only when at least one bound is nonzero, the
                                // bounds differ, and the current column has reached FirstSpan +
                                // LastSpan - hiddenColumnCount. Example: FirstSpan 3, LastSpan 5 and two hidden
                                // columns give 6, so from column 6 on, the row's columns 3 to 8
                                // are merged.
                                if ((cellValue.FirstSpan != 0 | cellValue.LastSpan != 0) && (cellValue.FirstSpan != cellValue.LastSpan) && destColIndex >= cellValue.FirstSpan + cellValue.LastSpan - hiddenColumnCount)
                                    worksheet.Range[destRowIndex, (int)cellValue.FirstSpan, destRowIndex, cellValue.FirstSpan + cellValue.LastSpan - hiddenColumnCount + 2].Merge();
                            }
                        }
                        else if (record.GetValue(grid.TableDescriptor.VisibleColumns[colIndex].Name).ToString() != string.Empty)
                        {
                            worksheet.SetValue(destRowIndex, destColIndex, record.GetValue(grid.TableDescriptor.VisibleColumns[colIndex].Name).ToString());
                        }

                        // Widths are set while writing the first record, and only for the first
                        // seven visible columns; later columns keep the default width, and a grid
                        // with no records gets none. The tag chooses the width table. The blocks
                        // after this if/else chain run later, so a tag matching one of them
                        // overwrites widths set here. The comparisons with Columns.Count - 1 count
                        // hidden columns too.
                        if (colIndex <= 6 && rowIndex == 0 && grid.Tag != null)
                        {
                            // On a journal sheet the first column is 10 wide, the next two are 22,
                            // and the rest up to the seventh are 13; both 13 branches give the
                            // same width.
                            if (grid.Tag.ToString().Contains(LocalizationStringsResources.FileImageStrings.Journal))
                            {
                                if (colIndex == 0 && rowIndex == 0)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 10);
                                }
                                else if (colIndex == 1 && rowIndex == 0)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 22);
                                }
                                else if (colIndex == 2 && rowIndex == 0)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 22);
                                }
                                else if (colIndex == grid.TableDescriptor.Columns.Count - 1 && rowIndex == 0)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 13);
                                }
                                else if (rowIndex == 0)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 13);
                                }
                            }
                            else if (grid.Tag.ToString().Contains(LocalizationStringsResources.FileImageStrings.Parameters))
                            {
                                if (colIndex == 0)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 10);
                                }
                                else if (colIndex == 1)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 45);
                                }
                                else if (colIndex == 2)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 30);
                                }
                                else if (colIndex == 3)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 60);
                                }
                                else if (colIndex == grid.TableDescriptor.Columns.Count - 1 && rowIndex == 0)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 16);
                                }
                                else if (rowIndex == 0)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 16);
                                }
                            }
                            else
                            {
                                // Any other sheet gets 10 and 50 for the first two columns and 16
                                // for columns three to seven.
                                if (colIndex == 0)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 10);
                                }
                                else if (colIndex == 1)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 50);
                                }
                                else if (colIndex == 2)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 16);
                                }
                                else if (colIndex == grid.TableDescriptor.Columns.Count - 1 && rowIndex == 0)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 16);
                                }
                                else if (rowIndex == 0)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 16);
                                }
                            }

                            // This if has no braces, and its body is the whole else-if chain
                            // below, so nothing in the chain runs for other tags. For a
                            // settings-changes tag, the widths are 10, 10, 22, 45, 16, 20 and 20
                            // for the first seven columns.
                            if (grid.Tag.ToString().Contains(LocalizationStringsResources.FileImageStrings.SettingsChanges))
                                if (colIndex == 0)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 10);
                                }
                                else if (colIndex == 1)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 10);
                                }
                                else if (colIndex == 2)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 22);
                                }
                                else if (colIndex == 3)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 45);
                                }
                                else if (colIndex == 4)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 16);
                                }
                                else if (colIndex == 5)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 20);
                                }
                                else if (colIndex == 6)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 20);
                                }
                                else if (colIndex == grid.TableDescriptor.Columns.Count - 1 && rowIndex == 0)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 20);
                                }
                            // A tag containing either literal substring gets 10, 10, 22 and 22 for
                            // the first four columns and 12 for the remaining ones up to the
                            // seventh.
                            if (grid.Tag.ToString().Contains("сновные измерения") || grid.Tag.ToString().Contains("оказания телеметрии"))
                            {
                                if (colIndex == 0)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 10);
                                }
                                else if (colIndex == 1)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 10);
                                }
                                else if (colIndex == 2)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 22);
                                }
                                else if (colIndex == 3)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 22);
                                }
                                else if (colIndex == grid.TableDescriptor.Columns.Count - 1 && rowIndex == 0)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 12);
                                }
                                else if (rowIndex == 0)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 12);
                                }
                            }
                            // On a states sheet the first six columns are 10, 10, 22, 30, 22 and
                            // 30 wide. The seventh keeps the width an earlier block set, unless it
                            // is the last descriptor column, which gets 25.
                            if (grid.Tag.ToString().Contains(LocalizationStringsResources.FileImageStrings.States))
                            {
                                if (colIndex == 0)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 10);
                                }
                                else if (colIndex == 1)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 10);
                                }
                                else if (colIndex == 2)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 22);
                                }
                                else if (colIndex == 3)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 30);
                                }
                                else if (colIndex == 4)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 22);
                                }
                                else if (colIndex == 5)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 30);
                                }
                                else if (colIndex == grid.TableDescriptor.Columns.Count - 1 && rowIndex == 0)
                                {
                                    worksheet.SetColumnWidth(destColIndex, 25);
                                }
                            }
                        }
                    }
                    // A report goes out at rowIndex 2, 102, 202 and so on, each adding 100 to a
                    // total that carries over between grids. Example: grids of 250 and 50 rows
                    // report 100, 200, 300 and then 400, which is more than the total of 300. A
                    // grid with fewer than three rows reports nothing.
                    if (rowIndex % 100 == 2)
                    {
                        _currentProgress += 100;
                        _bgwExportToExcel.ReportProgress(_currentProgress);
                    }

                    // Checked after every record, so a cancel takes effect within one row.
                    // Returning here skips the final sheet-removal pass and leaves workBook open
                    // with whatever was written.
                    if (_bgwExportToExcel.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }

            // The sheets of untagged grids are removed, from the last one back, so a removal does
            // not shift the sheets still to be checked.
            for (int i = workBook.Worksheets.Count - 1; i > 0; i--)
            {
                if (_groupingGridsList[i - 1].Tag == null)
                {
                    workBook.Worksheets.Remove(i);
                }
            }
        }

        /// <summary>
        /// Writes one label and value pair on the given rows. The label is merged over
        /// colStartIndex to colEndIndex in bold Arial, and the value is merged over the six columns
        /// after it in regular Arial, both aligned left. Example: a label in columns 2 to 4 puts
        /// the value in columns 5 to 10.
        /// </summary>
        private void PastHeaderRow(int rowStartIndex, int colStartIndex, int rowEndIndex, int colEndIndex, IWorksheet sheet, string textName, string textValue)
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
        /// Merges the range and turns it into a link to cell A1 of destSheetName in the same
        /// workbook. The sheet name is wrapped in single quotes so that names with spaces resolve.
        /// The tip shows on hover, and textToDisplay becomes the cell text.
        /// </summary>
        private void PastHyperLink(int rowStartIndex, int colStartIndex, int rowEndIndex, int colEndIndex, IWorksheet sheet, string textToDisplay, string destSheetName, string screenTip)
        {

            sheet.Range[rowStartIndex, colStartIndex, rowEndIndex, colEndIndex].Merge();
            IHyperLink hl = sheet.HyperLinks.Add(sheet.Range[rowStartIndex, colStartIndex, rowEndIndex, colEndIndex]);

            hl.Type = ExcelHyperLinkType.Workbook;

            hl.Address = "'" + destSheetName + "'!A1";
            hl.ScreenTip = screenTip;

            hl.TextToDisplay = textToDisplay;
        }

        /// <summary>
        /// Fills rows 2 to 13 of the summary sheet: an Information heading, nine label and value
        /// rows from device name to archive name, a blank row, and a Tables heading at row 13.
        /// Values come from projectBlock when it is set. Otherwise they come from _orionArgiveInfo
        /// with nulls turned into empty strings, and ISA and archive name stay empty.
        /// </summary>
        private void CreateWorksheetHeader(IWorksheet sheet)
        {
            string device = "";
            string serialNumber = "";
            string software = "";
            string creationDate = "";
            string field = "";
            string node = "";
            string hole = "";
            string isa = "";
            string archiveName = "";

            if (projectBlock != null)
            {
                device = projectBlock.Beus.IDD.DeviceName;
                serialNumber = projectBlock.ImHead.SerialNum.ToString();
                software = projectBlock.ImHead.SoftVersion.ToString();
                // Day, month, hour and minute are each padded to two digits; the year and the
                // seconds are left out.
                creationDate = string.Format("{0:d2}.{1:d2}-{2:d2}:{3:d2}", projectBlock.ImHead.ReadDateKSU.Day, projectBlock.ImHead.ReadDateKSU.Month, projectBlock.ImHead.ReadDateKSU.Hour, projectBlock.ImHead.ReadDateKSU.Minute);
                field = projectBlock.ImHead.Place.ToString();
                node = projectBlock.ImHead.Node.ToString();
                hole = projectBlock.ImHead.Hole.ToString();
                isa = projectBlock.Beus.IDD.ISA2STR.ToString();
                archiveName = Path.GetFileName(projectBlock.FileName);
            }
            else
            {
                device = _orionArgiveInfo.DeviceName == null ? "" : _orionArgiveInfo.DeviceName;
                serialNumber = _orionArgiveInfo.SerialNumberSU == null ? "" : _orionArgiveInfo.SerialNumberSU;
                software = _orionArgiveInfo.SoftVersionKSU == null ? "" : _orionArgiveInfo.SoftVersionKSU;
                creationDate = _orionArgiveInfo.HistoryReadDateKSU == null ? "" : _orionArgiveInfo.HistoryReadDateKSU;
                field = _orionArgiveInfo.Field == null ? "" : _orionArgiveInfo.Field;
                node = _orionArgiveInfo.Cluster == null ? "" : _orionArgiveInfo.Cluster;
                hole = _orionArgiveInfo.Well == null ? "" : _orionArgiveInfo.Well;
                isa = "";
                archiveName = "";
            }
            int rowStartIndex = 2;
            int colStartIndex = 2;
            int rowEndIndex = 2;
            int colEndIndex = 4;

            // The two heading rows pass colEndIndex + 3, so their label spans columns 2 to 7 and
            // their empty value spans columns 8 to 13.
            PastHeaderRow(rowStartIndex, colStartIndex, rowEndIndex, colEndIndex + 3, sheet, LocalizationStringsResources.ADVGroupingGridExcelConverterControlStrings.Information + ":", "");
            rowStartIndex++;
            rowEndIndex++;
            PastHeaderRow(rowStartIndex, colStartIndex, rowEndIndex, colEndIndex, sheet, LocalizationStringsResources.ImageInfoStrings.EV_DeviceName + ":", device);
            rowStartIndex++;
            rowEndIndex++;
            PastHeaderRow(rowStartIndex, colStartIndex, rowEndIndex, colEndIndex, sheet, LocalizationStringsResources.ImageInfoStrings.SU_SerialNumber + ":", serialNumber);
            rowStartIndex++;
            rowEndIndex++;
            PastHeaderRow(rowStartIndex, colStartIndex, rowEndIndex, colEndIndex, sheet, LocalizationStringsResources.ImageInfoStrings.EV_SoftwareVersion + ":", software);
            rowStartIndex++;
            rowEndIndex++;
            PastHeaderRow(rowStartIndex, colStartIndex, rowEndIndex, colEndIndex, sheet, LocalizationStringsResources.ImageInfoStrings.EV_CreationDate + ":", creationDate);
            rowStartIndex++;
            rowEndIndex++;
            // The field, node and hole labels come from the ShowOnTheDisplay entry whose Index
            // equals IDD.field_ShowOnTheDisplay. With no projectBlock, no list or no match, the
            // null-conditionals yield null, and each label falls back to its localized default.
            // The trailing ?? "" only covers a null resource string.
            ShowOnTheDisplayEnum field_FildNumber = projectBlock?.Beus?.ShowOnTheDisplay?.FirstOrDefault(i => i.Index == projectBlock.Beus.IDD.field_ShowOnTheDisplay);
            string FildNumber = (string.IsNullOrEmpty(field_FildNumber?.FieldNumber) ? LocalizationStringsResources.ImageInfoStrings.Field : field_FildNumber.FieldNumber) ?? "";
            string NodeNumber = (string.IsNullOrEmpty(field_FildNumber?.NodeNumber) ? LocalizationStringsResources.ImageInfoStrings.Node : field_FildNumber.NodeNumber) ?? "";
            string HoleNumber = (string.IsNullOrEmpty(field_FildNumber?.HoleNumber) ? LocalizationStringsResources.ImageInfoStrings.Hole : field_FildNumber.HoleNumber) ?? "";
            PastHeaderRow(rowStartIndex, colStartIndex, rowEndIndex, colEndIndex, sheet, FildNumber + ":", field);
            rowStartIndex++;
            rowEndIndex++;
            PastHeaderRow(rowStartIndex, colStartIndex, rowEndIndex, colEndIndex, sheet, NodeNumber + ":", node);
            rowStartIndex++;
            rowEndIndex++;
            PastHeaderRow(rowStartIndex, colStartIndex, rowEndIndex, colEndIndex, sheet, HoleNumber + ":", hole);
            rowStartIndex++;
            rowEndIndex++;
            PastHeaderRow(rowStartIndex, colStartIndex, rowEndIndex, colEndIndex, sheet, LocalizationStringsResources.ImageInfoStrings.ISA + ":", isa);
            rowStartIndex++;
            rowEndIndex++;
            PastHeaderRow(rowStartIndex, colStartIndex, rowEndIndex, colEndIndex, sheet, LocalizationStringsResources.ADVGroupingGridExcelConverterControlStrings.ArchiveName + ":", archiveName);
            // Skips one row so the Tables heading lands on row 13, just above the first link row
            // used by ExportToExcel. A change to the header rows needs the same change to
            // destRowStartIndex there.
            rowStartIndex += 2;
            rowEndIndex += 2;
            PastHeaderRow(rowStartIndex, colStartIndex, rowEndIndex, colEndIndex + 3, sheet, LocalizationStringsResources.ADVGroupingGridExcelConverterControlStrings.Tables + ":", "");
        }

        /// <summary>
        /// Turns a tag into a valid Excel sheet name: at most 31 characters, never empty, and each
        /// of [ ] * ? / \ : replaced by '-'. Truncation comes first and replacement keeps the length,
        /// so the result stays within 31 characters. Example: "Data/2*" becomes "Data-2-". A name
        /// already in the workbook gets a " (2)", " (3)", ... suffix.
        /// </summary>
        private string TestNameWS(string name)
        {
            //ограничение на длину
            if (name.Length > 31)
                name = name.Substring(0, 31);
            if (name.Length == 0)
                name = "Лист";
            //замена некоторых символов
            char[] subCharRemove = new[] { '[', ']', '*', '?', '/', '\\', ':' };

            bool next = true;
            foreach (char chR in subCharRemove)
            {
                next = true;
                // Replace already swaps every occurrence, so each loop ends after at most a second
                // pass that finds none.
                while (next)
                {
                    next = false;
                    if (name.Contains(chR.ToString()))
                    {
                        name = name.Replace(chR, '-');
                        next = true;
                    }
                }
            }

            string baseName = name;
            for (int suffix = 2; ADVGroupingGridExcelConverter.SheetNameExists(workBook, name); suffix++)
            {
                string tail = " (" + suffix + ")";
                name = (baseName.Length + tail.Length > 31 ? baseName.Substring(0, 31 - tail.Length) : baseName) + tail;
            }
            return name;
        }
    }
}
