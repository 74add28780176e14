/*
 * Writes a list of grouped grid tables into one Excel 2007 workbook and saves it as an .xlsx file.
 * GroupingGridsToExcel stores the grids, the save folder, the header source and the export flags
 * in fields, then calls ExportToExcel, which builds the workbook in workBook; only afterwards does
 * GroupingGridsToExcel save and close it, so the fields must be set before the build. The first
 * sheet gets a device and well header from CreateWorksheetHeader and one hyperlink per table. Each
 * table sheet gets a link back, a filter caption, a coloured header row and the visible cells of
 * its filtered records, and TestNameWS cleans names Excel would reject.
 */
using image;
using brasavel.IxnomexEHFParserWrapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.XlsIO;
using brasavel.LocalizationStringsResources;
using System.Globalization;

namespace brasavel
{
    public class ADVGroupingGridExcelConverter
    {
        /// <summary>
        /// Grids to export, in order; grid i becomes worksheet i+1, because sheet 0 is the summary.
        /// </summary>
        List<GridGroupingControl> _groupingGridsList = new List<GridGroupingControl>();
        ExcelEngine excelEngine;
        /// <summary>
        /// Created by ExportToExcel, then saved and closed by GroupingGridsToExcel; every export
        /// replaces it.
        /// </summary>
        IWorkbook workBook;
        String directoryPath = String.Empty;
        public CultureInfo currentCultureInfo = CultureInfo.CurrentCulture;
        /// <summary>
        /// Header source: CreateWorksheetHeader uses it whenever it is set and falls back to
        /// orionArgiveInfo otherwise.
        /// </summary>
        ProjectBlock _projectBlock = null;
        ARHIVE_INFO orionArgiveInfo = null;
        public CultureInfo CurrentCultureInfo { get => currentCultureInfo; set => currentCultureInfo = value; }
        Thread thread;

        /// <summary>
        /// These flags are read only by the record count in GroupingGridsToExcel; ExportToExcel
        /// writes every grid in the list.
        /// </summary>
        bool _exportJournal=false;
        bool _exportSettings = false;
        bool _exportParametersCP = false;
        bool _exportCurrentState= false;
        bool _exportOtherTables= false;
        /// <summary>
        /// When set to a non-empty path whose folder exists, the workbook is saved there and the
        /// generated file name is not used; otherwise it is set to the file saved in the folder.
        /// </summary>
        public string FilePath { get; set; }
        /// <summary>
        /// Returns true on every path that reaches the end, including when neither FilePath's
        /// folder nor directoryPath exists and nothing is saved.
        /// </summary>
        public Boolean GroupingGridsToExcel(List<GridGroupingControl> gridsList, String filePath, ProjectBlock pBlock, ARHIVE_INFO orionAI,bool ExportJournal, bool ExportSettings, bool ExportParametersCP,bool ExportCurrentState, bool ExportOtherTables)
        {
            _groupingGridsList = gridsList;
            directoryPath = filePath;
            _exportJournal = ExportJournal;
            _exportSettings = ExportSettings;
            _exportParametersCP = ExportParametersCP;
            _exportCurrentState = ExportCurrentState;
            _exportOtherTables = ExportOtherTables;

            // An empty folder falls back to the application's startup folder.
            if (directoryPath == "")
            {
                directoryPath += System.Windows.Forms.Application.StartupPath;
            }
            _projectBlock = pBlock;
            orionArgiveInfo = orionAI;

            int n = 0;//Общее количество записей

            // Counts filtered records by tag: journal, current-state and "Параметры по КП" grids
            // count when their own flag is set, every other grid only when both ExportSettings and
            // ExportOtherTables are set; a tag matching several markers is counted once per match.
            for (int i = 0; i < _groupingGridsList.Count; i++)
            {
                GridGroupingControl ggControl = _groupingGridsList[i];
                // Each grid's DataSource must be a DataView, or this cast throws; every Tag must
                // also be non-null for the checks below.
                DataTable dTable = ((DataView)ggControl.DataSource).Table;
                if (ggControl.Tag.ToString().Contains(FileImageStrings.Journal))
                {
                    if (ExportJournal)
                    {
                        n += ggControl.TableModel.Table.FilteredRecords.Count;
                    }
                }
                if (ggControl.Tag.ToString().Contains(FileImageStrings.CurrentState_Talneza))
                {
                    if (ExportCurrentState)
                    {
                        n += ggControl.TableModel.Table.FilteredRecords.Count;
                    }
                }
                if (ggControl.Tag.ToString().Contains("Параметры по КП"))
                {
                    if (ExportParametersCP)
                    {
                        n += ggControl.TableModel.Table.FilteredRecords.Count;
                    }
                }
                if (!ggControl.Tag.ToString().Contains(FileImageStrings.CurrentState_Talneza) && 
                    !ggControl.Tag.ToString().Contains(FileImageStrings.Journal) &&
                     !ggControl.Tag.ToString().Contains("Параметры по КП"))
                {
                    if (ExportSettings)
                    {
                        if (ExportOtherTables)
                        {
                            n += ggControl.TableModel.Table.FilteredRecords.Count;
                        }
                    }
                }
            }

            // The workbook must exist before either save branch below runs.
            ExportToExcel(null);
            String fileName = "";
            if (!string.IsNullOrEmpty(FilePath))
            {
                if (Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(FilePath))))
                {
                    workBook.SaveAs(FilePath);
                    workBook.Close();
                }
            }
            else if (Directory.Exists(directoryPath))
            {
                int tmpInt = 0;
                
                // The name comes from the project block only when archive info is absent, and from
                // archive info only when the block is absent; with both or neither it is
                // defaultName.xlsx.
                if (_projectBlock != null && orionAI == null)
                {
                    fileName = "М-е" + _projectBlock.ImHead.Place +
                        " Куст" + _projectBlock.ImHead.Node +
                        " Скв" + _projectBlock.ImHead.Hole +
                        " СУ№" + _projectBlock.ImHead.SerialNum.ToString() + ".xlsx";
                }
                else if (_projectBlock == null && orionAI != null)
                {
                    if (int.TryParse(orionAI.Well, out tmpInt))
                    {
                        tmpInt.ToString("0000");
                    }
                    else
                    {
                        _ = orionAI.Well;
                    }
                    // Example: Field "A", Cluster "12", Well "7", SerialNumberSU "345" gives "М-еA
                    // Куст12 Скв7 СУ№345.xlsx"; the well text is used as given.
                    fileName = "М-е" + orionAI.Field +
                        " Куст" + orionAI.Cluster +
                        " Скв" + orionAI.Well +
                        " СУ№" + orionAI.SerialNumberSU + ".xlsx";
                }
                else
                {
                    fileName = "defaultName.xlsx";
                }
                
                String fullFileName = Path.Combine(directoryPath, fileName);
                FilePath = fullFileName;
                workBook.SaveAs(fullFileName);
                workBook.Close();
            }
            return true;
        }

        /// <summary>
        /// Builds the whole workbook in memory; sender is not read. The first pass names each table
        /// sheet and cross-links it with the summary, the second fills each table sheet with data,
        /// and a last pass drops leftover sheets.
        /// </summary>
        void ExportToExcel(object sender)
        {

            excelEngine = new ExcelEngine();
            excelEngine.Excel.DefaultVersion = ExcelVersion.Excel2007;
            // One sheet per grid plus the summary sheet at index 0.
            workBook = excelEngine.Excel.Workbooks.Create(_groupingGridsList.Count + 1);

            IWorksheet mainSheet = workBook.Worksheets[0];
            mainSheet.Name = ADVGroupingGridExcelConverterControlStrings.MainSheet;
            CreateWorksheetHeader(mainSheet);

            // Summary links start at row 14, just below the tables label that
            // CreateWorksheetHeader writes in row 13; each link is merged over columns B to E, and
            // the next one goes one row lower.
            int tmpRowStart = 14;
            int tmpColStart = 2;

            int RowStartMainShret = 14;
            int ColStartMainShret = 5;

            for (int i = 0; i < _groupingGridsList.Count; i++)
            {
                GridGroupingControl ggControl = _groupingGridsList[i];
                String nameWorksheet = "";

                // When the tag contains the five-character marker, the sheet name is the text
                // after it; otherwise the whole tag is used.
                int k= ggControl.Tag.ToString().IndexOf("#$%@#");
                if (k >= 0)
                {
                    nameWorksheet = ggControl.Tag.ToString().Substring(k+5);
                }
                else{
                    nameWorksheet = ggControl.Tag.ToString();
                }

                IWorksheet sheetGroupingControl = workBook.Worksheets[i + 1];
                // Both hyperlinks below target this cleaned name, so it has to be set before they
                // are created.
                sheetGroupingControl.Name = TestNameWS(nameWorksheet);

                PastHyperLink(tmpRowStart, tmpColStart, RowStartMainShret, ColStartMainShret, mainSheet, sheetGroupingControl.Name,
                    sheetGroupingControl.Name, ADVGroupingGridExcelConverterControlStrings.ClickForMoveToSelectedSheet);

                // Row 1 of each table sheet holds a link back to the summary, merged over columns
                // A to E.
                PastHyperLink(1, 1, 1, ColStartMainShret, sheetGroupingControl, mainSheet.Name, mainSheet.Name,
                    ADVGroupingGridExcelConverterControlStrings.MoveToMainSheet);
                tmpRowStart++;
                RowStartMainShret++;

            }

            for (int j = 0; j < _groupingGridsList.Count; j++)//Цикл для записи в Worksheets 
            {
                IWorksheet sheet = workBook.Worksheets[j + 1];
                GridGroupingControl ggControl = _groupingGridsList[j];
                // The caption goes two rows below the last used row, is merged over columns A to
                // F, and shows the user-filter label followed by the grid's top-level caption.
                sheet.Range[sheet.Rows.Length + 2, 1, sheet.Rows.Length + 2, 6].Merge();
                sheet.Range[sheet.Rows.Length + 2, 1, sheet.Rows.Length + 2, 6].Text = ADVGroupingGridExcelConverterControlStrings.UserFilterText + ggControl.TopLevelGroupOptions.CaptionText;


                DataTable dTable = ((DataView)ggControl.DataSource).Table;
                int k = 0;
                int currentColumnCount = 1;
                // Read after the caption is written, so the header row lands two rows below it.
                int rowInsertHeader = sheet.Rows.Length+2;
                string ColumnName;
                while (k < ggControl.TableDescriptor.VisibleColumns.Count)
                {
                    ColumnName = ggControl.TableDescriptor.VisibleColumns[k].Name;

                    sheet[rowInsertHeader, currentColumnCount].Text = ColumnName;
                    sheet[rowInsertHeader, currentColumnCount].CellStyle.Interior.ColorIndex = ExcelKnownColors.Light_green;
                    sheet[rowInsertHeader, currentColumnCount].FreezePanes();

                    k++;
                    currentColumnCount++;
                }
                // Each FreezePanes call replaces the previous one, so this last call decides the
                // result: freezing at column A of the row after the header keeps everything above
                // the data in view while no columns are frozen.
                sheet[sheet.Rows.Length+1, 1].FreezePanes();

                // Only filtered records are exported, so the grid's current filter decides the
                // rows; the m visible columns map to sheet columns 1 to m, and l counts hidden
                // columns, which shifts span ends.
                int n = ggControl.TableModel.Table.FilteredRecords.Count;
                int m = ggControl.TableDescriptor.VisibleColumns.Count;
                int l = ggControl.TableDescriptor.Columns.Count - m;
                // Data starts on the row just after the header row.
                int dataRow = sheet.Rows.Length + 1;
                for (int q = 0; q < n; q++)//цикл для строк
                {
                    Record currentRecord = ggControl.TableModel.Table.FilteredRecords[q];

                    for (int p = 0; p < m; p++)//цикл для столбцов
                    {
                        String columnName = ggControl.TableDescriptor.VisibleColumns[p].Name;
                        // A VValueJ cell writes the text of its inner value, any other value
                        // writes its own ToString; empty text leaves the sheet cell blank.
                        if (currentRecord.GetValue(columnName) is VValueJ)
                        {
                            VValueJ vvalue = (VValueJ)currentRecord.GetValue(ggControl.TableDescriptor.VisibleColumns[p].Name);
                            if (vvalue.Value.ToString() != String.Empty)
                            {
                                sheet.SetValue(dataRow, p+1, vvalue.Value.ToString());
                                // A cell spans when either span is set and they differ. Example:
                                // FirstSpan 2, LastSpan 4 and one hidden column give l = 1, so a
                                // cell with these spans at sheet column 2+4-1 = 5 or later merges
                                // columns 2 to 2+4-1+2 = 7 of its row.
                                if ((vvalue.FirstSpan != 0 || vvalue.LastSpan != 0) && (vvalue.FirstSpan != vvalue.LastSpan))
                                {
                                    if (p+1 >= (vvalue.FirstSpan + vvalue.LastSpan-l))
                                    {
                                       
                                        sheet.Range[dataRow, vvalue.FirstSpan, dataRow, vvalue.FirstSpan + vvalue.LastSpan-l+2].Merge();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The value must not be null, because ToString is called on it
                            // directly.
                            if (currentRecord.GetValue(ggControl.TableDescriptor.VisibleColumns[p].Name).ToString() != String.Empty)
                            {
                                sheet.SetValue(dataRow, p+1, currentRecord.GetValue(ggControl.TableDescriptor.VisibleColumns[p].Name).ToString());
                            }

                        }

                        // Widths are set only while writing the first filtered record and only for
                        // the first seven columns, so a grid with no filtered records keeps
                        // default widths. The first if-else chain runs first, and each later
                        // matching block overwrites the widths it repeats.
                        if (p <= 6 && q == 0)
                        {
                            if (ggControl.Tag.ToString().Contains(FileImageStrings.Journal))
                            {
                                if (p == 0 && q == 0)
                                {
                                    sheet.SetColumnWidth(p + 1, 10);
                                }
                                else if (p == 1 && q == 0)
                                {
                                    sheet.SetColumnWidth(p + 1, 22);
                                }
                                else if (p == 2 && q == 0)
                                {
                                    sheet.SetColumnWidth(p + 1, 22);
                                }
                                else if (p == ggControl.TableDescriptor.Columns.Count - 1 && q == 0)
                                {
                                    sheet.SetColumnWidth(p + 1, 13);
                                }
                                else if (q == 0)
                                {
                                    sheet.SetColumnWidth(p + 1, 13);
                                }
                            }
                            else if (ggControl.Tag.ToString().Contains(FileImageStrings.Parameters))
                            {
                                if (p == 0)
                                {
                                    sheet.SetColumnWidth(p + 1, 10);
                                }
                                else if (p == 1)
                                {
                                    sheet.SetColumnWidth(p + 1, 45);
                                }
                                else if (p == 2)
                                {
                                    sheet.SetColumnWidth(p + 1, 30);
                                }
                                else if (p == 3)
                                {
                                    sheet.SetColumnWidth(p + 1, 60);
                                }
                                else if (p == ggControl.TableDescriptor.Columns.Count - 1 && q == 0)
                                {
                                    sheet.SetColumnWidth(p + 1, 16);
                                }
                                else if (q == 0)
                                {
                                    sheet.SetColumnWidth(p + 1, 16);
                                }
                            }
                            else
                            {
                                // All other tables get 10, 50 and 16 for columns A to C, then 16;
                                // the blocks below may overwrite these.
                                if (p == 0)
                                {
                                    sheet.SetColumnWidth(p + 1, 10);
                                }
                                else if (p == 1)
                                {
                                    sheet.SetColumnWidth(p + 1, 50);
                                }
                                else if (p == 2)
                                {
                                    sheet.SetColumnWidth(p + 1, 16);
                                }
                                else if (p == ggControl.TableDescriptor.Columns.Count - 1 && q == 0)
                                {
                                    sheet.SetColumnWidth(p + 1, 16);
                                }
                                else if (q == 0)
                                {
                                    sheet.SetColumnWidth(p + 1, 16);
                                }
                            }
                            if (ggControl.Tag.ToString().Contains(FileImageStrings.SettingsChanges))
                            {
                                // Settings-change tables set columns A to G to 10, 10, 22, 45, 16,
                                // 20 and 20, overwriting whatever the first chain set.
                                if (p == 0)
                                {
                                    sheet.SetColumnWidth(p + 1, 10);
                                }
                                else if (p == 1)
                                {
                                    sheet.SetColumnWidth(p + 1, 10);
                                }
                                else if (p == 2)
                                {
                                    sheet.SetColumnWidth(p + 1, 22);
                                }
                                else if (p == 3)
                                {
                                    sheet.SetColumnWidth(p + 1, 45);
                                }
                                else if (p == 4)
                                {
                                    sheet.SetColumnWidth(p + 1, 16);
                                }
                                else if (p == 5)
                                {
                                    sheet.SetColumnWidth(p + 1, 20);
                                }
                                else if (p == 6)
                                {
                                    sheet.SetColumnWidth(p + 1, 20);
                                }
                                else if (p == ggControl.TableDescriptor.Columns.Count - 1 && q == 0)
                                {
                                    sheet.SetColumnWidth(p + 1, 20);
                                }
                            }
                            //Задавание ширины для Журнала сокращённого, основные измерения и на экран телеметрию
                            if (ggControl.Tag.ToString().Contains("сновные измерения") ||
                                ggControl.Tag.ToString().Contains("оказания телеметрии"))
                            {
                                // The tag fragments leave out their first letter, so a capital or
                                // a lower-case initial both match; these tables get 10, 10, 22 and
                                // 22 for columns A to D, then 12.
                                if (p == 0)
                                {
                                    sheet.SetColumnWidth(p + 1, 10);
                                }
                                else if (p == 1)
                                {
                                    sheet.SetColumnWidth(p + 1, 10);
                                }
                                else if (p == 2)
                                {
                                    sheet.SetColumnWidth(p + 1, 22);
                                }
                                else if (p == 3)
                                {
                                    sheet.SetColumnWidth(p + 1, 22);
                                }
                                else if (p == ggControl.TableDescriptor.Columns.Count - 1 && q == 0)
                                {
                                    sheet.SetColumnWidth(p + 1, 12);
                                }
                                else if (q == 0)
                                {
                                    sheet.SetColumnWidth(p + 1, 12);
                                }
                            }
                            //Задавание ширины для состояния УСВ, УСТ, УСП, УСА и расчётов.
                            if (ggControl.Tag.ToString().Contains(FileImageStrings.States))
                            {
                                // Widths 10, 10, 22, 30, 22 and 30 go to columns A to F; column G
                                // keeps its earlier width unless the descriptor has exactly seven
                                // columns, which gives it 25.
                                if (p == 0)
                                {
                                    sheet.SetColumnWidth(p + 1, 10);
                                }
                                else if (p == 1)
                                {
                                    sheet.SetColumnWidth(p + 1, 10);
                                }
                                else if (p == 2)
                                {
                                    sheet.SetColumnWidth(p + 1, 22);
                                }
                                else if (p == 3)
                                {
                                    sheet.SetColumnWidth(p + 1, 30);
                                }
                                else if (p == 4)
                                {
                                    sheet.SetColumnWidth(p + 1, 22);
                                }
                                else if (p == 5)
                                {
                                    sheet.SetColumnWidth(p + 1, 30);
                                }
                                else if (p == ggControl.TableDescriptor.Columns.Count - 1 && q == 0)
                                {
                                    sheet.SetColumnWidth(p + 1, 25);
                                }
                            }

                        }

                    }
                    // Each filtered record takes one sheet row; the grid's grouping is not
                    // reproduced in the sheet.
                    dataRow++;
                }
            }
            // Drops the sheets of untagged grids, from the last one back, so a removal does not
            // shift the sheets still to be checked.
            for (int i = workBook.Worksheets.Count - 1; i > 0; i--)
            {
                if (_groupingGridsList[i - 1].Tag == null)
                {
                    workBook.Worksheets.Remove(i);
                }
            }
        }

        /// <summary>
        /// Writes a bold Arial label merged over the given range and a plain Arial value merged
        /// over the six columns just right of it, both left-aligned. Example: columns 2 to 4 put
        /// the label in B:D and the value in E:J.
        /// </summary>
        private void PastHeaderRow(int rowStartIndex, int colStartIndex, int rowEndIndex, int colEndIndex, 
                                               IWorksheet sheet, string textName, string textValue)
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
        /// destSheetName; the name is wrapped in single quotes so names with spaces still resolve.
        /// </summary>
        private void PastHyperLink(int rowStartIndex, int colStartIndex, int rowEndIndex, int colEndIndex, 
                                               IWorksheet sheet, string textToDisplay, string destSheetName, string screenTip)
        {
            sheet.Range[rowStartIndex, colStartIndex, rowEndIndex, colEndIndex].Merge();
            IHyperLink hyperlink = sheet.HyperLinks.Add(sheet.Range[rowStartIndex, colStartIndex, rowEndIndex, colEndIndex]);
            hyperlink.Type = ExcelHyperLinkType.Workbook;
            hyperlink.Address = "'" + destSheetName + "'!A1";
            hyperlink.ScreenTip = screenTip;
            hyperlink.TextToDisplay = textToDisplay;

        }

        /// <summary>
        /// Fills the summary header from the project block when it is set, otherwise from the
        /// archive info, whose null strings become empty; for archive info the ISA and file fields
        /// stay blank.
        /// </summary>
        private void CreateWorksheetHeader(IWorksheet sheet)
        {
            string deviceName = "";
            string serNum = "";
            string softwrVer = "";
            string readDateKSU = "";
            string field = "";
            string cluster = "";
            string well = "";
            string ISA2Str = "";
            string file = "";

            if (_projectBlock != null)
            {
                deviceName = _projectBlock.Beus.IDD.DeviceName;
                serNum = _projectBlock.ImHead.SerialNum.ToString();
                softwrVer = _projectBlock.ImHead.SoftVersion.ToString();
                // Example: day 5, month 3, 07:09 gives "05.03-07:09"; the year is not shown.
                readDateKSU = String.Format("{0:d2}.{1:d2}-{2:d2}:{3:d2}", _projectBlock.ImHead.ReadDateKSU.Day, _projectBlock.ImHead.ReadDateKSU.Month,
                    _projectBlock.ImHead.ReadDateKSU.Hour, _projectBlock.ImHead.ReadDateKSU.Minute);
                field = _projectBlock.ImHead.Place.ToString();
                cluster = _projectBlock.ImHead.Node.ToString();
                well = _projectBlock.ImHead.Hole.ToString();
                ISA2Str = _projectBlock.Beus.IDD.ISA2STR.ToString();
                file = Path.GetFileName(_projectBlock.FileName);
            }
            else
            {
                deviceName = orionArgiveInfo.DeviceName == null ? "" : orionArgiveInfo.DeviceName;
                serNum = orionArgiveInfo.SerialNumberSU == null ? "" : orionArgiveInfo.SerialNumberSU;
                softwrVer = orionArgiveInfo.SoftVersionKSU == null ? "" : orionArgiveInfo.SoftVersionKSU;
                readDateKSU = orionArgiveInfo.HistoryReadDateKSU == null ? "" : orionArgiveInfo.HistoryReadDateKSU;
                field = orionArgiveInfo.Field == null ? "" : orionArgiveInfo.Field;
                cluster = orionArgiveInfo.Cluster == null ? "" : orionArgiveInfo.Cluster;
                well = orionArgiveInfo.Well == null ? "" : orionArgiveInfo.Well;
                ISA2Str = "";
                file = "";
            }
            // Row 2 holds the information title, with label B:G and an empty value H:M because its
            // end column is 4+3. Rows 3 to 11 hold nine label and value pairs in B:D and E:J.
            // After the file row the index jumps by two, leaving row 12 empty and putting the
            // tables label in row 13, just above the links that ExportToExcel starts at row 14.
            int startRowIndex = 2;
            int startColIndex = 2;
            int endRowIndex = 2;
            int endColIndex = 4;

            //Информация
            PastHeaderRow(startRowIndex, startColIndex, endRowIndex, endColIndex + 3, sheet, ADVGroupingGridExcelConverterControlStrings.Information + ":", "");
            startRowIndex++;
            endRowIndex++;

            //Наименование прибора
            PastHeaderRow(startRowIndex, startColIndex, endRowIndex, endColIndex, sheet, ImageInfoStrings.EV_DeviceName + ":", deviceName);
            startRowIndex++;
            endRowIndex++;
            //Серийный номер СУ
            PastHeaderRow(startRowIndex, startColIndex, endRowIndex, endColIndex, sheet, ImageInfoStrings.SU_SerialNumber + ":", serNum);
            startRowIndex++;
            endRowIndex++;
            //Версия ПО
            PastHeaderRow(startRowIndex, startColIndex, endRowIndex, endColIndex, sheet, ImageInfoStrings.EV_SoftwareVersion + ":", softwrVer);
            startRowIndex++;
            endRowIndex++;
            //Дата создания архива
            PastHeaderRow(startRowIndex, startColIndex, endRowIndex, endColIndex, sheet, ImageInfoStrings.EV_CreationDate + ":", readDateKSU);
            startRowIndex++;
            endRowIndex++;
            //Месторождение
            PastHeaderRow(startRowIndex, startColIndex, endRowIndex, endColIndex, sheet, ImageInfoStrings.Field + ":", field);
            startRowIndex++;
            endRowIndex++;
            //Куст
            PastHeaderRow(startRowIndex, startColIndex, endRowIndex, endColIndex, sheet, ImageInfoStrings.Node + ":", cluster);
            startRowIndex++;
            endRowIndex++;
            //Скважина
            PastHeaderRow(startRowIndex, startColIndex, endRowIndex, endColIndex, sheet, ImageInfoStrings.Hole + ":", well);
            startRowIndex++;
            endRowIndex++;
            //ИСА
            PastHeaderRow(startRowIndex, startColIndex, endRowIndex, endColIndex, sheet, ImageInfoStrings.ISA + ":", ISA2Str);
            startRowIndex++;
            endRowIndex++;
            //Файл
            PastHeaderRow(startRowIndex, startColIndex, endRowIndex, endColIndex, sheet, ADVGroupingGridExcelConverterControlStrings.ArchiveName + ":", file);
            startRowIndex=startRowIndex+2;
            endRowIndex=endRowIndex+2;

            //Таблицы
            PastHeaderRow(startRowIndex, startColIndex, endRowIndex, endColIndex + 3, sheet, ADVGroupingGridExcelConverterControlStrings.Tables + ":", "");
        }

        /// <summary>
        /// Cuts the name to Excel's 31-character sheet-name limit, turns an empty name into "Лист"
        /// and replaces each of [ ] * ? / \ : with '-', so "A/B*C" becomes "A-B-C"; Replace swaps
        /// every occurrence at once, so each inner loop runs at most twice. A name already in the
        /// workbook gets a " (2)", " (3)", ... suffix.
        /// </summary>
        private String TestNameWS(String name)
        {
            if (name.Length > 31)
            {
                name = name.Substring(0, 31);
            }
            if (name.Length == 0)
            {
                name = "Лист";
            }
            bool needTest = true;
            foreach (char racInvalid in "[]*?/\\:".ToCharArray())
            {
                needTest = true;
                while (needTest)
                {
                    needTest = false;
                    if (name.Contains(racInvalid.ToString()))
                    {
                        name = name.Replace(racInvalid, '-');
                        needTest = true;
                    }
                }
            }

            String baseName = name;
            for (int suffix = 2; SheetNameExists(workBook, name); suffix++)
            {
                String tail = " (" + suffix + ")";
                name = (baseName.Length + tail.Length > 31 ? baseName.Substring(0, 31 - tail.Length) : baseName) + tail;
            }
            return name;
        }

        internal static bool SheetNameExists(IWorkbook workBook, String name)
        {
            for (int i = 0; i < workBook.Worksheets.Count; i++)
            {
                if (String.Equals(workBook.Worksheets[i].Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
