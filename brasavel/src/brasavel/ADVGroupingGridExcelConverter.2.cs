/*
 * Builds an Excel workbook from a list of grouping grid controls and saves it to disk.
 * GroupingGridsToExcel stores the grids and the device source (a project block or an archive info
 * record) as instance state, then calls ExportToExcel, then saves the workbook either to FilePath
 * or to a file in directoryPath named from the device's identity fields. ExportToExcel fills a
 * main sheet through CreateWorksheetHeader, gives each grid its own sheet with hyperlinks both
 * ways, and then writes each grid's header row and filtered records. TestNameWS and
 * SheetNameExists keep sheet names within Excel's rules; both read workBook, so they only work
 * after ExportToExcel has created it.
 */
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.XlsIO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using image;
using System.Data;

namespace brasavel
{
    /// <summary>
    /// Class allows to uploud CustomGroupingGrid to excel file.
    /// </summary>
    public class ADVGroupingGridExcelConverter
    {
        /// <summary>
        /// Created anew on each ExportToExcel call; workBook belongs to it and is what
        /// GroupingGridsToExcel later saves and closes.
        /// </summary>
        private ExcelEngine excelEngine;
        private IWorkbook workBook;
        /// <summary>
        /// Folder used when FilePath is empty; taken from the filePath argument, with the
        /// application startup folder substituted for an empty string.
        /// </summary>
        private string directoryPath;
        /// <summary>
        /// When this is null, CreateWorksheetHeader reads every header value from orionArgiveInfo
        /// instead, so one of the two must be set before export.
        /// </summary>
        private ProjectBlock _projectBlock;
        private IxnomexEHFParserWrapper.ARHIVE_INFO orionArgiveInfo;

        /// <summary>
        /// Replaced by the caller's list on each export; grid i in this list always maps to
        /// worksheet i + 1, with sheet 0 reserved for the main sheet.
        /// </summary>
        private List<GridGroupingControl> _groupingGridsList = new List<GridGroupingControl>();
        public System.Globalization.CultureInfo currentCultureInfo = System.Globalization.CultureInfo.CurrentCulture;
        public System.Globalization.CultureInfo CurrentCultureInfo { set { currentCultureInfo = value; } get { return currentCultureInfo; } }

        /// <summary>
        /// Путь к сохранению выгруженных таблиц(в случае пустой строки выгружает в директорию запускаемого файла программы)
        /// </summary>
        public string FilePath { get; set; }
        System.Threading.Thread thread;
        bool _exportJournal, _exportSettings, _exportParametersCP, _exportCurrentState, _exportOtherTables;

        /// <summary>
        /// Class Contructor.
        /// </summary>
        public ADVGroupingGridExcelConverter()
        {
            
        }

        /// <summary>
        /// Prepairs values to the generating of new excel file, calls ExportToExcel method.
        /// </summary>
        /// <param name="gridsList">List of CustomGroupingGrid controls to uplode.</param>
        /// <param name="filePath">Path to file.</param>
        /// <returns>True if create success.</returns>
        public bool GroupingGridsToExcel(List<GridGroupingControl> gridsList, string filePath, ProjectBlock pBlock, IxnomexEHFParserWrapper.ARHIVE_INFO orionAI, bool ExportJournal, bool ExportSettings, bool ExportParametersCP, bool ExportCurrentState, bool ExportOtherTables)
        {
            // The list is kept by reference, not copied, so the grids must not be reordered or
            // changed while the export runs.
            _groupingGridsList = gridsList;
            directoryPath = filePath;
            _exportJournal = ExportJournal;
            _exportSettings = ExportSettings;
            _exportParametersCP = ExportParametersCP;
            _exportCurrentState = ExportCurrentState;
            _exportOtherTables = ExportOtherTables;
            // Only an empty string is replaced; a null filePath stays null, Directory.Exists(null)
            // returns false, and nothing is saved in the default-name branch.
            if (directoryPath == "") directoryPath += System.Windows.Forms.Application.StartupPath;
            _projectBlock = pBlock;
            orionArgiveInfo = orionAI;

            int gridRecordSumm = 0;
            for (int i = 0; i < _groupingGridsList.Count; i++)
            {
                GridGroupingControl groupingControl = _groupingGridsList[i];
                DataView dtv = (DataView)groupingControl.DataSource;
                DataTable dt = dtv.Table;
                if (groupingControl.Tag.ToString().Contains(LocalizationStringsResources.FileImageStrings.Journal) && ExportJournal) gridRecordSumm += groupingControl.TableModel.Table.FilteredRecords.Count;
                if (groupingControl.Tag.ToString().Contains(LocalizationStringsResources.FileImageStrings.CurrentState_Talneza) && ExportCurrentState) gridRecordSumm += groupingControl.TableModel.Table.FilteredRecords.Count;
                if (groupingControl.Tag.ToString().Contains("Параметры по КП") && ExportParametersCP) gridRecordSumm += groupingControl.TableModel.Table.FilteredRecords.Count;
                if (!groupingControl.Tag.ToString().Contains(LocalizationStringsResources.FileImageStrings.CurrentState_Talneza) && !groupingControl.Tag.ToString().Contains(LocalizationStringsResources.FileImageStrings.Journal) && !groupingControl.Tag.ToString().Contains("Параметры по КП") && ExportSettings == true && ExportOtherTables) gridRecordSumm += groupingControl.TableModel.Table.FilteredRecords.Count;
            }

            // The whole workbook is built in memory before any save; the argument is not read by
            // ExportToExcel.
            ExportToExcel(null);
            string path = "";
            // A non-empty FilePath wins over directoryPath, but the file is written only if its
            // containing directory already exists; otherwise nothing is saved and the method still
            // returns true.
            if (FilePath != string.Empty)
            {
                if (System.IO.Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(FilePath))))
                {
                    workBook.SaveAs(FilePath);
                    workBook.Close();
                }
            }
            else
            {
                // Without FilePath the file goes into directoryPath under a name made from the
                // device's place, cluster node, hole and serial number.
                if (System.IO.Directory.Exists(directoryPath))
                {
                    int tmpWell = 0;
                    string fileName;
                    // Example: Place "A", Node 12, Hole 345, SerialNum 7 gives "М-еA Куст12 Скв345
                    // СУ№7.xlsx"; if both sources or neither are set, "defaultName.xlsx" is used.
                    if (_projectBlock != null && orionAI == null)
                        fileName = "М-е" + _projectBlock.ImHead.Place + " Куст" + _projectBlock.ImHead.Node+ " Скв" + _projectBlock.ImHead.Hole + " СУ№" + _projectBlock.ImHead.SerialNum.ToString() + ".xlsx";
                    else if (_projectBlock == null && orionAI != null)
                    {
                        string tmpStr = "";
                        if (int.TryParse(orionAI.Well, out tmpWell)) tmpStr = tmpWell.ToString("0000"); else tmpStr = orionAI.Well;
                        // The well text goes into the name as the archive info holds it.
                        fileName = "М-е" + orionAI.Field + " Куст" + orionAI.Cluster + " Скв" + (orionAI.Well) + " СУ№" + orionAI.SerialNumberSU + ".xlsx";
                    }
                    else
                        fileName = "defaultName.xlsx";

                    path = Path.Combine(directoryPath, fileName);
                    workBook.SaveAs(path);
                    workBook.Close();
                }
            }

            // The result does not reflect whether a file was actually written.
            return true;
        }

        /// <summary>
        /// Creates an xlsx-format workbook with one sheet per grid plus the main sheet. It works in
        /// two passes: the first names every grid sheet and writes the links, the second writes
        /// each grid's data. Sheets whose grid has a null Tag are then removed.
        /// </summary>
        private void ExportToExcel(object sender)
        {
            excelEngine = new ExcelEngine();
            excelEngine.Excel.DefaultVersion = ExcelVersion.Excel2007;
            // Sheet 0 is the main sheet and sheet i + 1 belongs to grid i, so the sheet count is
            // the grid count plus one.
            workBook = excelEngine.Excel.Workbooks.Create(_groupingGridsList.Count + 1);

            IWorksheet mainWorkSheet = workBook.Worksheets[0];
            mainWorkSheet.Name = LocalizationStringsResources.ADVGroupingGridExcelConverterControlStrings.MainSheet;

            // The header fills rows 2 to 13 of the main sheet: the title in row 2, nine labelled
            // values in rows 3 to 11, a blank row 12 and the tables title in row 13. This is why
            // the link list below starts at row 14.
            CreateWorksheetHeader(mainWorkSheet);

            // Each grid gets one link row on the main sheet, merged across columns B to E,
            // starting at row 14 and moving down one row per grid.
            int rowStartIndex = 14; int colStartIndex = 2; int rowEndIndex = 14; int colEndIndex = 5;
            for (int i = 0; i < _groupingGridsList.Count; i++)
            {
                GridGroupingControl groupingControl = _groupingGridsList[i];
                string tag = "";
                // Text after the five-character marker "#$%@#" is used as the sheet name. For
                // example, a tag "x#$%@#Journal" gives "Journal"; a tag without the marker is used
                // whole.
                int tagBeginIndex = groupingControl.Tag.ToString().IndexOf("#$%@#");
                if (tagBeginIndex >= 0)
                {
                    string localizedTag = groupingControl.Tag.ToString();
                    tag = localizedTag.Substring(tagBeginIndex + 5);
                }
                else tag = groupingControl.Tag.ToString();

                IWorksheet workSheet = workBook.Worksheets[i + 1];
                // The name must be final before the links below are made, because they address the
                // sheet by this name; TestNameWS adds " (2)", " (3)" and so on when a name already
                // exists.
                workSheet.Name = TestNameWS(tag);
                // Link from the main sheet's current row to cell A1 of the grid's sheet.
                PastHyperLink(rowStartIndex, colStartIndex, rowEndIndex, colEndIndex, mainWorkSheet, workSheet.Name, workSheet.Name, LocalizationStringsResources.ADVGroupingGridExcelConverterControlStrings.ClickForMoveToSelectedSheet);
                // Each grid sheet gets a merged link in row 1, columns A to E, back to the main
                // sheet.
                PastHyperLink(1, 1, 1, 5, workSheet, mainWorkSheet.Name, mainWorkSheet.Name, LocalizationStringsResources.ADVGroupingGridExcelConverterControlStrings.MoveToMainSheet);
                rowStartIndex++; rowEndIndex++;
            }

            for (int i = 0; i < _groupingGridsList.Count; i++)
            {
                IWorksheet workSheet = workBook.Worksheets[i + 1];
                GridGroupingControl groupingControl = _groupingGridsList[i];
                // Rows are placed from workSheet.Rows.Length, the rows in use on the sheet, and
                // recomputed at each step. The caption, the column header and the records are
                // therefore stacked below what is already written, so the order of these writes
                // matters.
                workSheet.Range[workSheet.Rows.Length + 2, 1, workSheet.Rows.Length + 2, 6].Merge();
                // The caption row is merged over columns 1 to 6 and shows the filter text prefix
                // followed by the grid's caption.
                workSheet.Range[workSheet.Rows.Length + 2, 1, workSheet.Rows.Length + 2, 6].Text = LocalizationStringsResources.ADVGroupingGridExcelConverterControlStrings.UserFilterText +  groupingControl.TopLevelGroupOptions.CaptionText;
                DataView dtv = (DataView)groupingControl.DataSource;
                DataTable dt = dtv.Table;
                // One header cell per visible column, in grid order from column 1; j is fixed for
                // the whole row.
                for (int k = 0, j = workSheet.Rows.Length + 2, columnIndex = 1; k < groupingControl.TableDescriptor.VisibleColumns.Count; k++, columnIndex++)
                {
                    string columnName = groupingControl.TableDescriptor.VisibleColumns[k].Name.ToString();
                    workSheet[j, columnIndex].Text = columnName;
                    workSheet[j, columnIndex].CellStyle.Interior.ColorIndex = ExcelKnownColors.Light_green;
                    workSheet[j, columnIndex].FreezePanes();
                }
                // A sheet has one frozen pane, so each FreezePanes call replaces the last one.
                // This final call decides where the sheet is frozen.
                workSheet[workSheet.Rows.Length + 1, 1].FreezePanes();

                // Only FilteredRecords are exported, so the grid's current filters decide which
                // rows reach the sheet. Hidden columns are counted as all descriptor columns minus
                // the visible ones.
                int countWhithoutHiddend = groupingControl.TableModel.Table.FilteredRecords.Count;
                int visibleCollumnsCount = groupingControl.TableDescriptor.VisibleColumns.Count;
                int hiddenColumnsCount = groupingControl.TableDescriptor.Columns.Count - visibleCollumnsCount;
                // Record k goes to row j and visible column l goes to sheet column m = l + 1;
                // empty values leave their cell blank.
                for (int k = 0, j = workSheet.Rows.Length + 1; k < countWhithoutHiddend; k++, j++)
                {
                    for (int l = 0, m = 1; l < visibleCollumnsCount; l++, m++)
                    {
                        string columnName = groupingControl.TableDescriptor.VisibleColumns[l].Name;

                        Record r = groupingControl.TableModel.Table.FilteredRecords[k];
                        // For VValueJ cells the inner Value text is written, and its span fields
                        // can merge cells across the row.
                        if (r.GetValue(groupingControl.TableDescriptor.VisibleColumns[l].Name) is VValueJ)
                        {
                            VValueJ val = (VValueJ)r.GetValue(groupingControl.TableDescriptor.VisibleColumns[l].Name);
                            if (val.Value.ToString() != string.Empty)
                            {
                                workSheet.SetValue(j, m, val.Value.ToString());
                                // A merge happens only when the spans are non-zero and differ, and
                                // only from column FirstSpan + LastSpan - hidden onward. Example:
                                // FirstSpan 2, LastSpan 3 and 1 hidden column give the threshold m
                                // >= 4 and merge columns 2 to 6 of row j. Later columns repeat the
                                // same merge.
                                if (val.FirstSpan != 0 || val.LastSpan != 0)
                                {
                                    if (val.FirstSpan != val.LastSpan)
                                    {
                                        if (m >= val.FirstSpan + val.LastSpan - hiddenColumnsCount)
                                        {
                                            workSheet.Range[j, (int)val.FirstSpan, j, (int)val.FirstSpan + (int)val.LastSpan - hiddenColumnsCount + 2].Merge();
                                        }
                                    }
                                }
                            }
                        }
                        else if (r.GetValue(groupingControl.TableDescriptor.VisibleColumns[l].Name).ToString() != string.Empty)
                        {
                            workSheet.SetValue(j, m, r.GetValue(groupingControl.TableDescriptor.VisibleColumns[l].Name).ToString());
                        }
                        // Widths are set only while writing the first record (k == 0) and only for
                        // the first seven visible columns. A grid with no filtered records keeps
                        // default widths. The branches below run in order, so a later matching
                        // block overrides a width already set.
                        if (l <= 6 && k == 0)
                        {
                            if (groupingControl.Tag.ToString().Contains(LocalizationStringsResources.FileImageStrings.Journal))
                            {
                                if (l == 0 && k == 0) { workSheet.SetColumnWidth(m, 10); }
                                else if (l == 1 && k == 0) { workSheet.SetColumnWidth(m, 22); }
                                else if (l == 2 && k == 0) { workSheet.SetColumnWidth(m, 22); }
                                else if (l == groupingControl.TableDescriptor.Columns.Count - 1 && k == 0) { workSheet.SetColumnWidth(m, 13); }
                                else if (k == 0) { workSheet.SetColumnWidth(m, 13); }
                            }
                            else if (groupingControl.Tag.ToString().Contains(LocalizationStringsResources.FileImageStrings.Parameters))
                            {
                                // Widths for tags containing the Parameters text.
                                if (l == 0)
                                { workSheet.SetColumnWidth(m, 10); }
                                else if (l == 1)
                                { workSheet.SetColumnWidth(m, 45); }
                                else if (l == 2)
                                { workSheet.SetColumnWidth(m, 30); }
                                else if (l == 3)
                                { workSheet.SetColumnWidth(m, 60); }
                                else if (l == groupingControl.TableDescriptor.Columns.Count - 1 && k == 0)
                                { workSheet.SetColumnWidth(m, 16); }
                                else if (k == 0)
                                { workSheet.SetColumnWidth(m, 16); }
                            }
                            else
                            {
                                // Widths for every tag that matches neither Journal nor
                                // Parameters.
                                if (l == 0) { workSheet.SetColumnWidth(m, 10); }
                                else if (l == 1) { workSheet.SetColumnWidth(m, 50); }
                                else if (l == 2) { workSheet.SetColumnWidth(m, 16); }
                                else if (l == groupingControl.TableDescriptor.Columns.Count - 1 && k == 0) { workSheet.SetColumnWidth(m, 16); }
                                else if (k == 0) { workSheet.SetColumnWidth(m, 16); }
                            }
                            // This is a separate if, not an else branch, so for matching tags its
                            // widths replace those set by the fallback block above.
                            if (groupingControl.Tag.ToString().Contains(LocalizationStringsResources.FileImageStrings.SettingsChanges))
                            {
                                if (l == 0) { workSheet.SetColumnWidth(m, 10); }
                                else if (l == 1) { workSheet.SetColumnWidth(m, 10); }
                                else if (l == 2) { workSheet.SetColumnWidth(m, 22); }
                                else if (l == 3) { workSheet.SetColumnWidth(m, 45); }
                                else if (l == 4) { workSheet.SetColumnWidth(m, 16); }
                                else if (l == 5) { workSheet.SetColumnWidth(m, 20); }
                                else if (l == 6) { workSheet.SetColumnWidth(m, 20); }
                                else if (l == groupingControl.TableDescriptor.Columns.Count - 1 && k == 0) { workSheet.SetColumnWidth(m, 20); }
                            }
                            // Matched by literal fragments of the tag text rather than by
                            // localized resource strings.
                            if (groupingControl.Tag.ToString().Contains("сновные измерения") || groupingControl.Tag.ToString().Contains("оказания телеметрии"))
                            {
                                if (l == 0) { workSheet.SetColumnWidth(m, 10); }
                                else if (l == 1) { workSheet.SetColumnWidth(m, 10); }
                                else if (l == 2) { workSheet.SetColumnWidth(m, 22); }
                                else if (l == 3) { workSheet.SetColumnWidth(m, 22); }
                                else if (l == groupingControl.TableDescriptor.Columns.Count - 1 && k == 0) { workSheet.SetColumnWidth(m, 12); }
                                else if (k == 0) { workSheet.SetColumnWidth(m, 12); }
                            }
                            // Widths for tags containing the States text; they override any
                            // earlier width for the same column.
                            if (groupingControl.Tag.ToString().Contains(LocalizationStringsResources.FileImageStrings.States))
                            {
                                if (l == 0) { workSheet.SetColumnWidth(m, 10); }
                                else if (l == 1) { workSheet.SetColumnWidth(m, 10); }
                                else if (l == 2) { workSheet.SetColumnWidth(m, 22); }
                                else if (l == 3) { workSheet.SetColumnWidth(m, 30); }
                                else if (l == 4) { workSheet.SetColumnWidth(m, 22); }
                                else if (l == 5) { workSheet.SetColumnWidth(m, 30); }
                                else if (l == groupingControl.TableDescriptor.Columns.Count - 1 && k == 0) { workSheet.SetColumnWidth(m, 25); }
                            }
                        }
                        
                    }
                }
            }

            // Runs from the last sheet down so that each removal does not shift the indexes still
            // to be checked. Sheet z pairs with grid z - 1, and sheet 0 is never removed.
            for (int z = workBook.Worksheets.Count - 1; z > 0; z--)
            {
                if (_groupingGridsList[z - 1].Tag == null)
                {
                    workBook.Worksheets.Remove(z);
                }
            }
        }

        /// <summary>
        /// Writes one label/value row: the label range is merged, left-aligned and in bold Arial,
        /// and the value goes into the six merged columns just to its right, not bold. Example:
        /// label columns 2 to 4 put the value in columns 5 to 10.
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
        /// Merges the range and turns it into an in-workbook link to cell A1 of destSheetName. The
        /// name is quoted so that names with spaces work, for example "'Journal (2)'!A1".
        /// </summary>
        private void PastHyperLink(int rowStartIndex, int colStartIndex, int rowEndIndex, int colEndIndex, IWorksheet sheet, string textToDisplay, string destSheetName, string screenTip)
        {
            sheet.Range[rowStartIndex, colStartIndex, rowEndIndex, colEndIndex].Merge();
            IHyperLink hyperLink = sheet.HyperLinks.Add(sheet.Range[rowStartIndex, colStartIndex, rowEndIndex, colEndIndex]);
            hyperLink.Type = ExcelHyperLinkType.Workbook;
            hyperLink.Address = "'" + destSheetName + "'!A1";
            hyperLink.ScreenTip = screenTip;
            hyperLink.TextToDisplay = textToDisplay;
        }

        /// <summary>
        /// Fills the main sheet's header from _projectBlock when it is set and otherwise from
        /// orionArgiveInfo, where each null string becomes "". The project read date is formatted
        /// as day.month-hour:minute with two digits each, so 5 March 14:07 gives "05.03-14:07".
        /// </summary>
        private void CreateWorksheetHeader(IWorksheet sheet)
        {
            string devName = "";
            string devSerialNumber = "";
            string devSwVersion = "";
            string devReadDateKSU = "";
            string place = "";
            string node = "";
            string hole = "";
            string ip = "";
            string fileName = "";
            if (_projectBlock != null)
            {
                devName = _projectBlock.Beus.IDD.DeviceName;
                devSerialNumber = _projectBlock.ImHead.SerialNum.ToString();
                devSwVersion = _projectBlock.ImHead.SoftVersion.ToString();
                devReadDateKSU = String.Format("{0:d2}.{1:d2}-{2:d2}:{3:d2}", _projectBlock.ImHead.ReadDateKSU.Day, _projectBlock.ImHead.ReadDateKSU.Month, _projectBlock.ImHead.ReadDateKSU.Hour, _projectBlock.ImHead.ReadDateKSU.Minute);
                place = _projectBlock.ImHead.Place.ToString();
                node = _projectBlock.ImHead.Node.ToString();
                hole = _projectBlock.ImHead.Hole.ToString();
                ip = _projectBlock.Beus.IDD.ISA2STR.ToString();
                fileName = System.IO.Path.GetFileName(_projectBlock.FileName);
            }
            else
            {
                devName = orionArgiveInfo.DeviceName == null ? "" : orionArgiveInfo.DeviceName;
                devSerialNumber = orionArgiveInfo.SerialNumberSU == null ? "" : orionArgiveInfo.SerialNumberSU;
                devSwVersion = orionArgiveInfo.SoftVersionKSU == null ? "" : orionArgiveInfo.SoftVersionKSU;
                devReadDateKSU = orionArgiveInfo.HistoryReadDateKSU == null ? "" : orionArgiveInfo.HistoryReadDateKSU;
                place = orionArgiveInfo.Field == null ? "" : orionArgiveInfo.Field;
                node = orionArgiveInfo.Cluster == null ? "" : orionArgiveInfo.Cluster;
                hole = orionArgiveInfo.Well == null ? "" : orionArgiveInfo.Well;
                ip = "";
                // The archive file name comes from the parser image's static FileName, with the
                // directory part removed.
                fileName = System.IO.Path.GetFileName(IxnomexEHFParserWrapper.IxnomexEHFImage.FileName == null ? "" : IxnomexEHFParserWrapper.IxnomexEHFImage.FileName);
            }
            // Label cells span columns B to D (2 to 4), so the values land in columns E to J.
            int rowsLeftStartIndex = 2; int colsLeftStartIndex = 2; int rowsLeftEndIndex = 2; int colsLeftEndIndex = 4;

            // The title row uses a wider label span, columns 2 to 7, with an empty value merged
            // over columns 8 to 13.
            PastHeaderRow(rowsLeftStartIndex, colsLeftStartIndex, rowsLeftEndIndex, colsLeftEndIndex + 3, sheet, LocalizationStringsResources.ADVGroupingGridExcelConverterControlStrings.Information + ":", "");

            rowsLeftStartIndex++; rowsLeftEndIndex++;
            PastHeaderRow(rowsLeftStartIndex, colsLeftStartIndex, rowsLeftEndIndex, colsLeftEndIndex, sheet, LocalizationStringsResources.ImageInfoStrings.EV_DeviceName + ":", devName);
            rowsLeftStartIndex++; rowsLeftEndIndex++;
            PastHeaderRow(rowsLeftStartIndex, colsLeftStartIndex, rowsLeftEndIndex, colsLeftEndIndex, sheet, LocalizationStringsResources.ImageInfoStrings.SU_SerialNumber + ":", devSerialNumber);
            rowsLeftStartIndex++; rowsLeftEndIndex++;
            PastHeaderRow(rowsLeftStartIndex, colsLeftStartIndex, rowsLeftEndIndex, colsLeftEndIndex, sheet, LocalizationStringsResources.ImageInfoStrings.EV_SoftwareVersion + ":", devSwVersion);
            rowsLeftStartIndex++; rowsLeftEndIndex++;
            PastHeaderRow(rowsLeftStartIndex, colsLeftStartIndex, rowsLeftEndIndex, colsLeftEndIndex, sheet, LocalizationStringsResources.ImageInfoStrings.EV_CreationDate + ":", devReadDateKSU);

            rowsLeftStartIndex++; rowsLeftEndIndex++;
            PastHeaderRow(rowsLeftStartIndex, colsLeftStartIndex, rowsLeftEndIndex, colsLeftEndIndex, sheet, LocalizationStringsResources.ImageInfoStrings.Field + ":", place);
            rowsLeftStartIndex++; rowsLeftEndIndex++;
            PastHeaderRow(rowsLeftStartIndex, colsLeftStartIndex, rowsLeftEndIndex, colsLeftEndIndex, sheet, LocalizationStringsResources.ImageInfoStrings.Node + ":", node);
            rowsLeftStartIndex++; rowsLeftEndIndex++;
            PastHeaderRow(rowsLeftStartIndex, colsLeftStartIndex, rowsLeftEndIndex, colsLeftEndIndex, sheet, LocalizationStringsResources.ImageInfoStrings.Hole + ":", hole);
            rowsLeftStartIndex++; rowsLeftEndIndex++;
            PastHeaderRow(rowsLeftStartIndex, colsLeftStartIndex, rowsLeftEndIndex, colsLeftEndIndex, sheet, LocalizationStringsResources.ImageInfoStrings.ISA + ":", ip);
            rowsLeftStartIndex++; rowsLeftEndIndex++;
            PastHeaderRow(rowsLeftStartIndex, colsLeftStartIndex, rowsLeftEndIndex, colsLeftEndIndex, sheet, LocalizationStringsResources.ADVGroupingGridExcelConverterControlStrings.ArchiveName + ":", fileName);

            // Leaves row 12 blank so that the tables title sits in row 13, directly above the link
            // list that ExportToExcel starts at row 14.
            rowsLeftStartIndex += 2; rowsLeftEndIndex += 2;
            PastHeaderRow(rowsLeftStartIndex, colsLeftStartIndex, rowsLeftEndIndex, colsLeftEndIndex + 3, sheet, LocalizationStringsResources.ADVGroupingGridExcelConverterControlStrings.Tables + ":", "");
        }

        /// <summary>
        /// Makes a name Excel accepts: at most 31 characters, not empty, without any of [ ] * ? / \
        /// :, and unused in the workbook. Each forbidden character becomes '-', which keeps the
        /// length unchanged.
        /// </summary>
        private string TestNameWS(string name)
        {
            if (name.Length > 31)
                name = name.Substring(0, 31);
            if (name.Length == 0)
                name = "Лист";

            bool namesIsEquals = true;
            char[] testSimbols = { '[', ']', '*', '?', '/', '\\', ':' };
            foreach (char i in testSimbols)
            {
                namesIsEquals = true;
                // Replace already swaps every occurrence, so the loop's second check finds none
                // and ends.
                while (namesIsEquals)
                {
                    namesIsEquals = false;
                    if (name.Contains(i.ToString()))
                    {
                        name = name.Replace(i, '-');
                        namesIsEquals = true;
                    }
                }
            }
            string baseName = name;
            // Adds " (2)", " (3)" and so on until the name is free, trimming the base so the total
            // stays at 31. Example: a 30-character base with " (2)" is 34 characters, so the base
            // is cut to 27.
            for (int suffix = 2; SheetNameExists(name); suffix++)
            {
                string tail = " (" + suffix + ")";
                name = (baseName.Length + tail.Length > 31 ? baseName.Substring(0, 31 - tail.Length) : baseName) + tail;
            }
            return name;
        }

        /// <summary>
        /// Case-insensitive, because Excel treats sheet names that differ only in case as the same
        /// name. The check runs over every sheet, including ones not yet renamed.
        /// </summary>
        private bool SheetNameExists(string name)
        {
            for (int i = 0; i < workBook.Worksheets.Count; i++)
            {
                if (string.Equals(workBook.Worksheets[i].Name, name, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
    }
}
