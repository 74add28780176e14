/*
 * Lays out and draws a printed report built from a list of chart bitmaps and grouping grids, each
 * page framed by a one-line header and a footer. Init computes the printable rectangle from the
 * page settings. It then calls PrintPages with no Graphics repeatedly to count pages, and
 * afterwards returns the shared cursor fields to the first object. PrintTitlePage draws the cover
 * and stamps the report time that every later footer shows. Each later PrintPages call draws one
 * page and leaves numTable, numRow and the column-slice fields pointing where the next page must
 * resume; a return of true means every object has been placed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using image;
using brasavel.Properties;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid.Grouping;
using System.Linq;

namespace brasavel
{
    /// <summary>
    /// Класс для печати информации оформленной в список нужных информационных блоков
    /// </summary>
    public class PrintReportAdv
    {
        #region Fields

        /// <summary>
        /// Zero-based index of the page being drawn; the footer shows it plus one, so page 0 prints
        /// as page 1.
        /// </summary>
        private int currentPage;
        /// <summary>
        /// Total shown in the footer; CalcCountPages sets it, starting from two and adding one for
        /// each page break found while counting.
        /// </summary>
        private int countPages;
        
        /// <summary>
        /// Only Bitmap and GridGroupingControl entries are drawn; entries of any other type are
        /// passed over without using page space.
        /// </summary>
        private List<object> printObjectList = new List<object>();

        /// <summary>
        /// False after a chart was cut off by the page bottom, which keeps its group heading from
        /// being drawn again on the next page; set back to true once a chart is placed.
        /// </summary>
        private bool isNewChart = true;

        /// <summary>
        /// Group caption of the last object laid out; a group heading is drawn only when the next
        /// object's caption differs, so consecutive tables or charts of one group share one
        /// heading.
        /// </summary>
        private string prevoiusGroup = String.Empty;

        /// <summary>
        /// Название предыдущего графика
        /// </summary>
        private string previousTitleName = String.Empty;

        /// <summary>
        /// Source of the header details when present; when it is null the constructor reads them
        /// from orionArhiveInfo instead.
        /// </summary>
        private ProjectBlock pblock;
        
        private IxnomexEHFParserWrapper.ARHIVE_INFO orionArhiveInfo;

        /// <summary>
        /// Область печати
        /// </summary>
        private Rectangle rectPrintArea;

        /// <summary>
        /// Дата сформированного отчета
        /// </summary>
        private DateTime printDateTime;

        /// <summary>
        /// Параметры печати
        /// </summary>
        private PageSettings _pageSettings;
        
        /// <summary>
        /// Номер таблицы с которой нужно начать печать
        /// </summary>
        private int numTable;

        /// <summary>
        ///  Номер №строки при печати таблицы по номеру таблицы numTable
        /// </summary>
        private int numRow;

        /// <summary>
        /// Список ширины колонок с учетом содержимого в них
        /// </summary>
        private List<int> columnWidths;
        /// <summary>По индексу строки, на котором закончился вывод на предыдущей странице в таблицу по индексу числу 1 номеру таблицы</summary>
        private int previousRowCount;

        /// <summary>Row at which the first column slice stopped, where each later slice stops too (0: the last record).</summary>
        private int sliceEndRow;

        /// <summary>По индексу числу 2 предыдущей колонки при печатанные вывода таблицы по индексу номера таблицы numTable</summary>
        private int previousColumnIndex;

        /// <summary>По индексу ячейки, на котором закончился вывод на предыдущей странице при печатанные вывода таблицы по индексу номера таблицы numTable</summary>
        private int previousCellIndex;

        /// <summary>Нужное число ячеек для вывода по ширине страницы при печатанные вывода таблицы по индексу номера таблицы numTable</summary>
        private int maxCellsPerRowPage;

        /// <summary>Настройки печати отчета</summary>
        public PageSettings PageSettings
        {
            get { return _pageSettings; }
            set { _pageSettings = value; }
        }

        /// <summary>Имя файла</summary>
        private string fileName = String.Empty;

        /// <summary>Устройство</summary>
        private string deviceName = String.Empty;

        /// <summary>Список объектов для печати</summary>
        public List<object> PrintObjectList {
            // Replacing the list does not recount pages; Init or ResetPrintCounters must run
            // afterwards or countPages and numTable refer to the old list.
            get { return printObjectList; }
            set { printObjectList = value; }
        }

        /// <summary>Серийный номер КСУ</summary>
        private string serialNumberSU = String.Empty;

        /// <summary>Версия ПО КСУ</summary>
        private string softVersion = String.Empty;

        /// <summary>Дата создания отчета</summary>
        private string readDate = String.Empty;

        /// <summary>Месторождение</summary>
        private string plase = String.Empty;

        /// <summary>Куст</summary>
        private string node = String.Empty;

        /// <summary>Скважина</summary>
        private string hole = String.Empty;

        /// <summary>ИСА</summary>
        private string isa = String.Empty;

        /// <summary>
        /// Every font height feeds the page layout, so changing a font after Init needs a recount
        /// through ResetPrintCounters for the page total to match.
        /// </summary>
        private Font fontInfoTitle = new Font("Times New Roman", 9, FontStyle.Bold);
        public Font FontInfoTitle {
            get { return fontInfoTitle; }
            set { fontInfoTitle = value; }
        }

        private Font fontGroupTitle = new Font("Times New Roman", 11, FontStyle.Bold);
        public Font FontGroupTitle {
            get { return fontGroupTitle; }
            set { fontGroupTitle = value; }
        }

        private Font fontTableTitle = new Font("Times New Roman", 9, FontStyle.Bold);
        public Font FontTableTitle {
            get { return fontTableTitle; }
            set { fontTableTitle = value; }
        }

        private Font fontTableText = new Font("Times New Roman", 7, FontStyle.Regular);
        public Font FontTableText {
            get { return fontTableText; }
            set { fontTableText = value; }
        }

        private Font fontHeadTable = new Font("Times New Roman", 7, FontStyle.Regular);
        public Font FontHeadTable
        {
            get { return fontHeadTable; }
            set { fontHeadTable = value; }
        }

        /// <summary>Текущая страница</summary>
        public int CurrentPage {
            get { return currentPage; }
            set { currentPage = value; }
        }

        /// <summary>Общее количество страниц</summary>
        public int CountPages {
            get { return countPages; }
            set { countPages = value; }
        }
        #endregion Fields

        #region Public methods
        public PrintReportAdv(ProjectBlock p,IxnomexEHFParserWrapper.ARHIVE_INFO orionAI)
        {
			// Copies the device and well details into strings once; PrintPages and the headers
			// read only these copies, never the sources.
			pblock = p;
			orionArhiveInfo = orionAI;

            if(pblock != null)
            { // Загрузка информации из объекта формата КИФ
                // With a ProjectBlock the values come from its image header, and the file name is
                // cut to its last path component.
                deviceName = ((Parser.BeusProp)pblock.Beus).IDD.DeviceName;
				serialNumberSU = pblock.ImHead.SerialNum.ToString();
                softVersion = pblock.ImHead.SoftVersion.ToString();
                // Day, full month name and time with no year; the month name follows the current
                // culture.
                readDate = pblock.ImHead.ReadDateKSU.ToString("dd MMMM HH:mm");
                plase = pblock.ImHead.Place.ToString();
                node = pblock.ImHead.Node.ToString();
                hole = pblock.ImHead.Hole.ToString();
                fileName = Path.GetFileName(pblock.FileName);

            }
            else
            { // Загрузка информации из объекта формата ORION
                // Each null field of the archive info becomes an empty string, and no file name is
                // shown for this source.
                deviceName = orionArhiveInfo.DeviceName == null ? "" : orionArhiveInfo.DeviceName;
                serialNumberSU = orionArhiveInfo.SerialNumberSU == null ? "" : orionArhiveInfo.SerialNumberSU;
                softVersion = orionArhiveInfo.SoftVersionKSU == null ? "" : orionArhiveInfo.SoftVersionKSU;
                readDate = orionArhiveInfo.HistoryReadDateKSU == null ? "" : orionArhiveInfo.HistoryReadDateKSU;
                plase = orionArhiveInfo.Field == null ? "" : orionArhiveInfo.Field;
                node = orionArhiveInfo.Cluster == null ? "" : orionArhiveInfo.Cluster;
                hole = orionArhiveInfo.Well == null ? "" : orionArhiveInfo.Well;
                fileName = "";
            }	
        }

        /// <summary>
        /// Печать страниц
        /// </summary>
        /// <param name="gr"></param>
        public bool PrintPages(Graphics gr)
        {
            // With a null Graphics nothing is drawn, but every height and position is still
            // computed, so the page count found without drawing matches the breaks of real
            // printing.
            if (gr != null)
            {
                PrintPageHeader(gr); // печать Верхнего колонтитула
                PrintPageFooter(gr); // печать Нижнего колонтитула
            }
            //выравнивание текста
            StringFormat strFormat = new StringFormat();
            // Near alignment for headings and cell text; character trimming cuts text that
            // overflows its rectangle.
            strFormat.Alignment = StringAlignment.Near;
            strFormat.LineAlignment = StringAlignment.Near;
            strFormat.Trimming = StringTrimming.Character;

            // Content area between header and footer; every printHeight offset is measured from
            // its top.
            var rectTable = GetRectTable(); // рабочая область печати

            Rectangle pbFormat;
            int printHeight = 0;
            // Resumes at the object where the previous page stopped, because numTable persists
            // between calls.
            for (int index = numTable; index < printObjectList.Count; index++)
            { 
                if (printObjectList[index] is Bitmap)
                {
                    // A chart always begins on its own page: if anything is already placed here,
                    // the chart moves to the next call.
                    if (printHeight != 0)
                    {
                        numTable = index;
                        return false;
                    }

                    Bitmap bmp = (Bitmap)printObjectList[index];
                    int calc = 0;

                    string groupName = LocalizationStringsResources.PrintReportAdvStrings.Group + GetChartGroupName(bmp);
                    string titleName = GetChartTitleName(bmp);

                    // Minimal room needed before drawing starts: one text line, a double header
                    // line, and either a group line or a title line.
                    calc = printHeight + GetFontHeightTableText() + GetFontDoubleHeightHeadText();
                    if (isNewChart && groupName.Length != 0)
                        calc += GetFontHeightGroupName();
                    else
                        calc += GetFontHeightTitleName();

                    // Перенос графика на следующую страницу
                    if (calc > rectTable.Height)
                    {
                        numTable = index;
                        return false;
                    }

                    // The heading is drawn only when the group changes and the chart starts fresh
                    // rather than continuing after a cut.
                    if (prevoiusGroup != groupName && groupName.Length != 0 && isNewChart)
                    {
                        // печать Загаловка группы
                        pbFormat = new Rectangle(rectTable.X, rectTable.Y+ printHeight, rectTable.Width, GetFontHeightGroupName());
                        if (gr != null)
                            gr.DrawString(groupName, fontGroupTitle, new SolidBrush(Color.Green), pbFormat, strFormat);

                        printHeight += pbFormat.Height;
                    }
                    // Recorded even when no heading was drawn, so the next object is compared
                    // against this one.
                    prevoiusGroup = groupName;

                    if (titleName.Length != 0 && isNewChart)
                    {
                        // печать Загаловка таблицы
                        pbFormat = new Rectangle(rectTable.X, rectTable.Y + printHeight, rectTable.Width, GetFontHeightTitleName()); // формируем область вывода
                        if (gr != null)
                            gr.DrawString(titleName, fontTableTitle, new SolidBrush(Color.Black), pbFormat, strFormat);

                        printHeight += pbFormat.Height;
                    }

                    // печать График
                    ScaleImage(bmp, rectTable.Width, rectTable.Height - printHeight).Dispose();
                    // The chart takes all remaining height, so printHeight then equals the content
                    // height and the next object of either kind moves to a new page; with an
                    // 869-unit area and 40 units of headings, the chart is 829 tall.
                    pbFormat = new Rectangle(rectTable.X, rectTable.Y+printHeight, rectTable.Width, rectTable.Height - printHeight);
                    printHeight += pbFormat.Height;
                    if (printHeight > rectTable.Height)
                    {
                        numTable = index;
                        isNewChart = false;
                        return false;
                    }
                    isNewChart = true;
                    if (gr != null)
                    {
                        // The whole bitmap is stretched into the remaining area and framed with a
                        // black border.
                        gr.DrawImage(bmp, pbFormat);
                        gr.DrawRectangle(Pens.Black, pbFormat.X, pbFormat.Y,pbFormat.Width, pbFormat.Height);
                        isNewChart = true;
                    }
                }
                
                if (printObjectList[index] is GridGroupingControl)
                {
                    GridGroupingControl groupingGrid = (GridGroupingControl)printObjectList[index];
                    int calc = 0;

                    string groupName = LocalizationStringsResources.PrintReportAdvStrings.Group + GetTablesGroupName(groupingGrid);
                    string titleName = GetTableTitleName(groupingGrid);

                    // Same minimal-room test as for charts; numRow of 0 means the table starts on
                    // this page and still needs its heading line.
                    calc = printHeight + GetFontHeightTableText() + GetFontDoubleHeightHeadText();
                    if (numRow==0 && groupName.Length != 0)
                        calc += GetFontHeightGroupName();
                    else
                        calc += GetFontHeightTitleName();

                    // Перенос таблицы на следующую страницу
                    if (calc > rectTable.Height)
                    {
                        // Moves the whole table to the next page and restarts it from its first
                        // record.
                        numTable = index;
                        numRow = 0;
                        return false;
                    }

                    // Same rule as for charts, but a table continuing after a row break (numRow
                    // above 0) never repeats its group heading.
                    if (prevoiusGroup != groupName && groupName.Length != 0 && numRow == 0)
                    {
                        // печать Загаловка группы
                        pbFormat = new Rectangle(rectTable.X, rectTable.Y + printHeight, rectTable.Width, GetFontHeightGroupName());
                        if (gr != null)
                            gr.DrawString(groupName, fontGroupTitle, new SolidBrush(Color.Green), pbFormat, strFormat);
                       
                        printHeight += pbFormat.Height;
                    }
                    prevoiusGroup = groupName;
					
                    // A new title means a different table, so the column-slice state left by the
                    // previous table is cleared.
                    if (titleName != previousTitleName)
                    {
                        previousCellIndex = 0;
                        previousRowCount = 0;
                        maxCellsPerRowPage = 0;
                    }
                    previousTitleName = titleName;

                    // The title and the column widths are produced only when the table starts from
                    // its first row with no column slice still to print; a continuation page reuses
                    // the columnWidths measured where the table began.
                    if (titleName.Length != 0 && numRow == 0 && (maxCellsPerRowPage == 0 || maxCellsPerRowPage == groupingGrid.TableDescriptor.VisibleColumns.Count))
                    {
                        // печать Загаловка таблицы
                        pbFormat = new Rectangle(rectTable.X, rectTable.Y + printHeight, rectTable.Width, GetFontHeightTitleName()); // формируем область вывода
                        // Widths are measured on the grid's own display surface, so this also
                        // works when gr is null.
                        columnWidths = CalcWidthColumn(gr, groupingGrid); // рассчитываем ширину каждой колонки по содержимому
                        if (gr != null)
                            gr.DrawString(titleName, fontTableTitle, new SolidBrush(Color.Black), pbFormat, strFormat);
                      
                        printHeight += pbFormat.Height;
                    }

                    // печать Заголовок
                    int printWidth = 0;
                    // Column header row, two text lines tall, over the columns of the slice the rows
                    // below print: from column 0, or from the end of the first slice when the page
                    // before printed that slice (the same test as for the rows below).
                    pbFormat = new Rectangle(rectTable.X, rectTable.Y + printHeight, rectTable.Width, GetFontDoubleHeightHeadText() ); // формируем область вывода
                    if (gr != null)
                    {
                        StringFormat strFormat2 = new StringFormat();
                        strFormat2.Alignment = StringAlignment.Center;
                        strFormat2.LineAlignment = StringAlignment.Center;
                        strFormat2.Trimming = StringTrimming.Character;

                        printWidth = 0;
                        for (int i = maxCellsPerRowPage == groupingGrid.TableDescriptor.VisibleColumns.Count ? 0 : maxCellsPerRowPage; i < groupingGrid.TableDescriptor.VisibleColumns.Count; i++)
                        {
                            string text = groupingGrid.TableDescriptor.VisibleColumns[i].Name;
                            // A column is drawn only if its right edge stays strictly inside the
                            // page: with widths 100, 200 and 300 on a width of 550, the first two
                            // are drawn and the loop stops at the third, whose edge would reach
                            // 600.
                            if (printWidth <= pbFormat.Width)
                            {
                                Rectangle pbFormat2 = new Rectangle(pbFormat.X + printWidth, pbFormat.Y, columnWidths[i], pbFormat.Height);
                                printWidth += pbFormat2.Width;
                                if (printWidth >= pbFormat.Width)
                                {
                                    previousColumnIndex = i;
                                    break;
                                }
                                else
                                {
                                    gr.FillRectangle(new SolidBrush(Color.LightCyan), pbFormat2);
                                    gr.DrawRectangle(new Pen(Color.Gray), pbFormat2);
                                    gr.DrawString(text, fontHeadTable, new SolidBrush(Color.Black), pbFormat2, strFormat2);
                                }
                            }
                        }
                        previousColumnIndex = 0;
                    }

                    // Header height is reserved even when nothing is drawn, keeping page breaks
                    // identical.
                    printHeight += pbFormat.Height;

                    // печать строк таблицы
                    int printWidthTotal = 0;
                    // previousCellIndex is the first column and maxCellsPerRowPage the exclusive
                    // end of the columns printed on this page; a slice that already reached the
                    // last column means the table is done, so the state goes back to its start.
                    if (maxCellsPerRowPage == groupingGrid.TableDescriptor.VisibleColumns.Count)
                    {
                        previousCellIndex = 0;
                        maxCellsPerRowPage = 0;
                    }
                    // A stored end short of the last column means the slice before is done; this
                    // pass prints the next columns that fit the page (at least one), from that
                    // index on, starting again at the row where the first slice began and stopping
                    // at the row where the first slice stopped (kept in sliceEndRow; 0 when it
                    // reached the last record).
                    if (maxCellsPerRowPage != 0)
                    {
                        if (previousCellIndex == 0)
                            sliceEndRow = numRow;
                        numRow = previousRowCount;
                        previousCellIndex = maxCellsPerRowPage;
                        for (int sliceWidth = 0; maxCellsPerRowPage < columnWidths.Count && (maxCellsPerRowPage == previousCellIndex || sliceWidth + columnWidths[maxCellsPerRowPage] < pbFormat.Width); maxCellsPerRowPage++)
                            sliceWidth += columnWidths[maxCellsPerRowPage];
                    }
                    if (maxCellsPerRowPage == 0)
                    {
                        // Counts how many leading columns fit: widths 100, 200 and 300 on 550 give
                        // totals of 100 and 300 below the limit and 600 above it, so
                        // maxCellsPerRowPage becomes 2. Every width is at least 2, so the totals
                        // only grow and the last fitting count is the one kept.
                        for (int i = 0; i < columnWidths.Count; i++)
                        {
                            printWidthTotal += columnWidths[i];
                            if (printWidthTotal < pbFormat.Width)
                            {
                                maxCellsPerRowPage = i + 1;
                                // Remembers the first row of this slice so the second slice can
                                // start again from it.
                                previousRowCount= numRow;
                            }
                        }
                    }

                    // Iterates FilteredRecords, so rows hidden by the grid's filter are not
                    // printed.
                    for (int i = numRow; i < groupingGrid.TableModel.Table.FilteredRecords.Count; i++)
                    {
                        Record record = groupingGrid.TableModel.Table.FilteredRecords[i];

                        // Перенос таблицы на следующую страницу; each later slice also ends where the
                        // first one ended, so the next page resumes all slices at that row.
                        if (printHeight + GetFontHeightTableText() > rectTable.Height || (previousCellIndex != 0 && sliceEndRow != 0 && i == sliceEndRow))
                        {
                            numTable = index;
                            numRow = i;
                            return false;
                        }

                        pbFormat = new Rectangle(rectTable.X, rectTable.Y + printHeight, rectTable.Width, GetFontHeightTableText()); // формируем область вывода
                        if (gr != null)
                        {
                            printWidth = 0;
                            // Only the columns of the current slice are drawn.
                            for (int j = previousCellIndex; j < maxCellsPerRowPage; j++)
                            {
                                object obj = record.GetValue(groupingGrid.TableDescriptor.VisibleColumns[j].Name);
                                if (printWidth <= pbFormat.Width)
                                {
                                    // выводим строки
                                    try
                                    {
                                        Rectangle pbFormat2 = new Rectangle(pbFormat.X + printWidth, pbFormat.Y, columnWidths[j], pbFormat.Height);
                                        if (obj is VValueJ)
                                        {
                                            VValueJ val_j = (VValueJ)obj;
                                            // Differing FirstSpan and LastSpan mark a merged cell,
                                            // whose rectangle is widened over several column
                                            // widths.
                                            if (val_j.FirstSpan != val_j.LastSpan)
                                            {
                                                // объединённая ячейка
                                                int w = 0;
                                                // In the first slice the merged cell is drawn once
                                                // as a single wide rectangle, and j jumps past the
                                                // columns it covers.
                                                if (previousCellIndex == 0)
                                                {
                                                    if (maxCellsPerRowPage == groupingGrid.TableDescriptor.VisibleColumns.Count)
                                                    {
                                                        // вывод одной и той же объенинённой ячейки на всю ширину страницы
                                                        // As in the grid, the cell covers every column from j to
                                                        // the last visible one, and the row ends with it.
                                                        for (int p = j; p < columnWidths.Count; p++)
                                                        {
                                                            w += columnWidths[p];
                                                        }
                                                        pbFormat2.Size = new Size(w, pbFormat2.Size.Height);
                                                        j = columnWidths.Count;
                                                    }
                                                    else
                                                    {
                                                        // вывод существующих столбцов таблицы из объединённой ячейки 
                                                        int visibleCellsDifference = groupingGrid.TableDescriptor.Columns.Count - groupingGrid.TableDescriptor.VisibleColumns.Count;                                                                                                                
                                                        // If the merged cell ends inside this slice, its
                                                        // columns are summed and j lands on its last column.
                                                        // With FirstSpan 1, LastSpan 2 and a slice end of 4,
                                                        // columns j through 2 are summed and the row
                                                        // continues at column 3. Otherwise the width is
                                                        // clipped at the slice edge and j is set to the
                                                        // slice end, which finishes the row.
                                                        if (val_j.FirstSpan + val_j.LastSpan-visibleCellsDifference <= maxCellsPerRowPage)
                                                        {
                                                            for (int p = j; p < val_j.FirstSpan + val_j.LastSpan-visibleCellsDifference; p++)
                                                            {
                                                                w += columnWidths[p];
                                                            }
                                                            j = val_j.FirstSpan + val_j.LastSpan - visibleCellsDifference-1;
                                                        }
                                                        else
                                                        {
                                                            for (int p = j; p < maxCellsPerRowPage; p++)
                                                            {
                                                                w += columnWidths[p];
                                                            }
                                                            j = maxCellsPerRowPage;
                                                        }
                                                        pbFormat2.Size = new Size(w, pbFormat2.Size.Height);
                                                    }
                                                }
                                                else
                                                {
                                                    // In a later slice each covered column is drawn
                                                    // separately with only a top edge. The slice's first
                                                    // column adds a left edge and its last a right edge,
                                                    // so the pieces read as one open cell with no text.
                                                    w = columnWidths[j];
                                                    printWidth += pbFormat2.Width;
                                                    if (j == previousCellIndex)
                                                    {
                                                        gr.DrawLine(Pens.Gray, pbFormat2.X, pbFormat2.Y, pbFormat2.X, pbFormat2.Y + pbFormat2.Height);
                                                    }
                                                    if (j == maxCellsPerRowPage - 1)
                                                    {
                                                        gr.DrawLine(Pens.Gray, pbFormat2.X + pbFormat2.Width, pbFormat2.Y, pbFormat2.X + pbFormat2.Width, pbFormat2.Y + pbFormat2.Height);
                                                    }

                                                    gr.DrawLine(Pens.Gray, pbFormat2.X, pbFormat2.Y, pbFormat2.X + pbFormat2.Width, pbFormat2.Y);
                                                    gr.DrawString("", fontHeadTable, Brushes.Black, pbFormat2, strFormat);
                                                    continue;
                                                }
                                            }
                                            // Framed and filled with the value's text; printWidth
                                            // advances so the next cell starts at this one's right
                                            // edge.
                                            printWidth += pbFormat2.Width;
                                            gr.DrawRectangle(Pens.Gray, pbFormat2);
                                            gr.DrawString(val_j.Value.ToString(), fontHeadTable, Brushes.Black, pbFormat2, strFormat);
                                        }
                                        else
                                        {
                                            // For a value of any other type, the width advances
                                            // and the frame is drawn before the text is read.
                                            printWidth += pbFormat2.Width;
                                            gr.DrawRectangle(Pens.Gray, pbFormat2);
                                            // A null value makes ToString throw after the frame is
                                            // drawn; the catch below swallows it, leaving an empty
                                            // framed cell with the layout intact.
                                            gr.DrawString(obj.ToString(), fontHeadTable, Brushes.Black, pbFormat2, strFormat);
                                        }
                                    }
                                    catch (Exception) { }
                                }
                            }
                        }
                        strFormat.Alignment = StringAlignment.Near;
                        // Each record takes one text line, whether or not it was drawn.
                        printHeight += pbFormat.Height;
                    }
                    // All records are finished, so the next table starts from its first row.
                    numRow = 0;
                    // If the table was printed only up to a slice edge, the page ends here so the
                    // remaining columns start on a fresh page with the same table, since numTable
                    // stays on this index.
                    if (maxCellsPerRowPage - groupingGrid.TableDescriptor.VisibleColumns.Count != 0)
                    {
                        numTable = index;
                        return false;
                    }
                }
            }

            // Every object has been placed; no pages remain.
            return true;
        }

        /// <summary>
        /// Печать Верхнего колонтитула
        /// </summary>
        /// <param name="gr"></param>
        private void PrintPageHeader(Graphics gr)
        {
            // 1-я строка
            Font font2 = fontInfoTitle;
            // One centred line in the top band with field, cluster, well, serial number and device
            // name.
            StringFormat strFormat2 = new StringFormat();
            strFormat2.Alignment = StringAlignment.Center;
            strFormat2.LineAlignment = StringAlignment.Center;
            strFormat2.Trimming = StringTrimming.Character;

            Rectangle pbFormat2 = GetHeaderRect();
            // A 2-unit light grey rule runs along the band's bottom edge.
            gr.DrawLine(new Pen(new SolidBrush(Color.LightGray), 2), pbFormat2.Location.X, pbFormat2.Bottom, pbFormat2.Right, pbFormat2.Bottom);
            string text2 = String.Format(LocalizationStringsResources.PrintReportAdvStrings.HeadTopString_Format, plase, node, hole, serialNumberSU, deviceName);
            gr.DrawString(text2, font2, new SolidBrush(Color.Gray), pbFormat2, strFormat2);
        }

        /// <summary>
        /// Печать Нижнего колонтитула
        /// </summary>
        /// <param name="gr"></param>
        private void PrintPageFooter(Graphics gr)
        {
            // логотип    
            Bitmap ixnomexLogo = Resources.ixnomexLogo2;
            // The logo is drawn at one seventh of its pixel size at the footer's left edge, raised
            // 5 units so it sits over the rule.
            SizeF sLogo = new SizeF(ixnomexLogo.Width / 7f, ixnomexLogo.Height / 7f);
            PointF ixnomexLogoPosition = new PointF(GetFooterRect().X, GetFooterRect().Y-5);
            RectangleF pbLogo = new RectangleF(ixnomexLogoPosition, sLogo);
            gr.DrawImage(ixnomexLogo, pbLogo);
            // 2-я строка
            Font font2 = fontInfoTitle;
            StringFormat strFormat2 = new StringFormat();
            strFormat2.Alignment = StringAlignment.Center;
            strFormat2.LineAlignment = StringAlignment.Center;
            strFormat2.Trimming = StringTrimming.Character;

            Rectangle pbFormat2 = GetFooterRect();
            // Rule along the footer's top; the text is shifted down 5 units to clear it.
            gr.DrawLine(new Pen(new SolidBrush(Color.LightGray), 2), pbFormat2.Location.X, pbFormat2.Y+1, pbFormat2.Right, pbFormat2.Y+1);
            pbFormat2.Y += 5;
            // The two format strings are joined with spaces and filled with the archive read date
            // and the report time, in that order. printDateTime is set only by PrintTitlePage, so
            // the title page must be drawn before content pages for the right time to appear.
            string text2 = String.Format(LocalizationStringsResources.PrintReportAdvStrings.CreateReportDate_Format + "      " + LocalizationStringsResources.PrintReportAdvStrings.ReadArchiveDate_Format, readDate, printDateTime.ToString("dd.MM.yyyy HH:mm:ss"));
            gr.DrawString(text2, font2, new SolidBrush(Color.Gray), pbFormat2, strFormat2);

            // The page number shares the footer band.
            PrintPageNum(gr);
        }

        /// <summary>
        /// Печать нумерации страниц
        /// </summary>
        /// <param name="gr"></param>
        private void PrintPageNum(Graphics gr)
        {
            using (Font font2 = new Font("Arial", 8, FontStyle.Bold))
            using (StringFormat strFormat2 = new StringFormat())
            {
            strFormat2.Alignment = StringAlignment.Far;
            strFormat2.LineAlignment = StringAlignment.Far;
            strFormat2.Trimming = StringTrimming.Character;

            // currentPage is zero-based, so with currentPage 2 and countPages 7 the format is
            // filled with 3 and 7.
            string text2 = string.Format(LocalizationStringsResources.PrintReportAdvStrings.PageFrom_Format, currentPage + 1, countPages);
            Rectangle pbFormat2 = GetFooterRect();
            // Same 5-unit drop as the footer text; far alignment puts the number at the bottom
            // right.
            pbFormat2.Y += 5;
            gr.DrawString(text2, font2, Brushes.Gray, pbFormat2, strFormat2);
            }
        }

        /// <summary>
        /// Печать Титульной страницы отчета
        /// </summary>
        /// <param name="gr"></param>
        public void PrintTitlePage(Graphics gr)
        {
            // Frame, logo at two thirds size, report heading, then a label column and a value
            // column; also stamps printDateTime for every footer that follows.
            gr.DrawRectangle(new Pen(new SolidBrush(Color.Gray)), rectPrintArea);
            Bitmap ixnomexLogo = Resources.ixnomexLogo;
            SizeF s = new SizeF(ixnomexLogo.Width / 1.5f, ixnomexLogo.Height / 1.5f);
            // The logo's centre sits at half of the print area's right edge, and its top at the
            // area's top.
            PointF ixnomexLogoPosition = new PointF(rectPrintArea.Right / 2f - s.Width / 2f, rectPrintArea.Y);
            RectangleF pb = new RectangleF(ixnomexLogoPosition, s);

            gr.DrawImage(ixnomexLogo, pb);

            Font f = new Font("Arial", 25, FontStyle.Bold);
            printDateTime = DateTime.Now; // дата формирования отчета
            string text = string.Format(LocalizationStringsResources.PrintReportAdvStrings.Report_Format, printDateTime.ToString("dd.MM.yyyy HH:mm:ss"));
            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Center;
            strFormat.LineAlignment = StringAlignment.Center;
            strFormat.Trimming = StringTrimming.Character;

            s = gr.MeasureString(text, f);
            // The heading sits 60 units below the logo, spans the full width and is one measured
            // line tall.
            pb = new RectangleF(rectPrintArea.X, pb.Bottom + 60, rectPrintArea.Width, s.Height);
            gr.DrawString(text, f, new SolidBrush(Color.Black), pb, strFormat);

            f = new Font("Arial", 14, FontStyle.Bold);
            // Labels joined by newlines; the value block below must list the same eight items in
            // the same order for the rows to line up.
            text = string.Format(LocalizationStringsResources.ImageInfoStrings.EV_DeviceName + ":\n" + LocalizationStringsResources.ImageInfoStrings.SU_SerialNumber + ":\n" + LocalizationStringsResources.ImageInfoStrings.EV_SoftwareVersion + ":\n" + LocalizationStringsResources.ImageInfoStrings.EV_CreationDate + ":\n" + LocalizationStringsResources.ImageInfoStrings.Field + ":\n" + LocalizationStringsResources.ImageInfoStrings.Node + ":\n" + LocalizationStringsResources.ImageInfoStrings.Hole + ":\n" + LocalizationStringsResources.ImageInfoStrings.FileName);
            strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Near;
            strFormat.LineAlignment = StringAlignment.Center;
            strFormat.Trimming = StringTrimming.Character;
            s = gr.MeasureString(text, f);
            // Labels end at Width / 3.1 and values begin at Width / 3.05, both at the same top and
            // centred vertically. With a width of 1000, labels end near 322.6 and values start
            // near 327.9, leaving about 5 units between them.
            pb = new RectangleF(rectPrintArea.Width / 3.1f - s.Width, pb.Bottom + 100, s.Width, s.Height);
            gr.DrawString(text, f, new SolidBrush(Color.Black), pb, strFormat);

            f = new Font("Arial", 14);
            // Format specifiers have no effect on string arguments, so each value prints as
            // stored.
            text = string.Format("{0:s}\n{1:d}\n{2:d}\n{3:s}\n{4:d}\n{5:d}\n{6:d}\n{7:s}", deviceName, serialNumberSU, softVersion, readDate, plase, node, hole, fileName);
            strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Near;
            strFormat.LineAlignment = StringAlignment.Center;
            strFormat.Trimming = StringTrimming.Character;
            s = gr.MeasureString(text, f);
            pb = new RectangleF(rectPrintArea.Width / 3.05f, pb.Top, s.Width, s.Height);
            gr.DrawString(text, f, new SolidBrush(Color.Black), pb, strFormat);
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Расчитать ширину колонок
        /// </summary>
        /// <param name="gr"></param>
        /// <param name="groupingGrid"></param>
        private List<int> CalcWidthColumn(Graphics gr, GridGroupingControl groupingGrid)
        {
            // The passed Graphics is replaced by one from the grid control, so measuring needs no
            // printer context and gives the same widths whether gr is null or not.
            gr = groupingGrid.CreateGraphics();
            List<int> lsWidth = new List<int>();

            for (int i = 0; i < groupingGrid.TableDescriptor.VisibleColumns.Count; i++)
            {
                string text = groupingGrid.TableDescriptor.VisibleColumns[i].Name;
                SizeF charWith = gr.MeasureString(text, fontHeadTable); // ширину заголовка ячейки

                // ищем максимальную ширину среди элементов столбца
                for (int j = 0; j < groupingGrid.TableModel.Table.FilteredRecords.Count; j++)
                {
                    object obj = groupingGrid.TableModel.Table.FilteredRecords[j].GetValue(groupingGrid.TableDescriptor.VisibleColumns[i].Name);
                    try
                    {
                        if (obj is VValueJ)
                        {
                            VValueJ val_j = (VValueJ)(obj);
                            // Merged cells are left out, so a long merged value does not widen a
                            // single column.
                            if (val_j.FirstSpan != val_j.LastSpan)
                                continue;
                        }
                        // If reading a value throws, text keeps the last value measured for this
                        // column, or its header name.
                        text = obj.ToString();
                    }
                    catch (Exception) { }
                    SizeF size = gr.MeasureString(text, fontTableText);
                    if (charWith.Width < size.Width)
                        charWith = size;
                }
                // Each width is the widest of header and cell texts, truncated to whole units,
                // plus 2.
                lsWidth.Add((int)charWith.Width + 2);
            }
            // Needs at least two visible columns; the first two get 4 more units of padding.
            lsWidth[0] += 4;
            lsWidth[1] += 4;

            gr = null;
            return lsWidth;
        }

        /// <summary>
        /// Получить спец символ
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
		private string[] SplitTag(string s)
        {
            // Tags hold a group caption and a title separated by this marker; index 0 is the group
            // and index 1 the title. A tag without the marker yields one element, and reading
            // index 1 then throws.
            string[] delimiter = {"#$%@#"}; // спец символы
            return s.Split(delimiter, StringSplitOptions.None);
        }

        /// <summary>
        /// Название группы таблиц
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        private string GetTablesGroupName(GridGroupingControl grid)
        {
            // Grids and charts share this tag layout; the Tag must be non-null, since ToString is
            // called on it.
            return SplitTag(grid.Tag.ToString())[0];
        }

        /// <summary>
        /// Название таблицы
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        private string GetTableTitleName(GridGroupingControl grid)
        {
            return SplitTag(grid.Tag.ToString())[1];
        }

        /// <summary>
        /// Название группы графиков
        /// </summary>
        /// <param name="bmp"></param>
        /// <returns></returns>
        private string GetChartGroupName(Bitmap bmp)
        {
            return SplitTag(bmp.Tag.ToString())[0];
        }

        /// <summary>
        /// Название графика
        /// </summary>
        /// <param name="bmp"></param>
        /// <returns></returns>
        private string GetChartTitleName(Bitmap bmp)
        {
            return SplitTag(bmp.Tag.ToString())[1];
        }

        /// <summary>
        /// Рассчитать количество страниц
        /// </summary>
        private int CalcCountPages()
        {
            // Starts at two: the title page plus the first content page. Each false return from
            // PrintPages(null) is one more page break.
            countPages = 2;
            // Counting starts as printing does: at the first record, with no previous group or
            // title and no chart cut off, whatever a previous count or print left.
            numRow = 0;
            prevoiusGroup = String.Empty;
            previousTitleName = String.Empty;
            isNewChart = true;
            // Each object's minimal heading height must fit an empty content area; otherwise every
            // call stops at the same object and returns false, and the count keeps growing.
            while (PrintPages(null) == false)
                countPages++;

            // Сбрасываем переменные туда откуда начинать печатать следующие колонки, так как не сброится
            previousRowCount = 0;
            // Counting leaves the slice state, the group and the title at the last table's values,
            // so they are cleared for real printing to start with a fresh column slice and heading.
            previousColumnIndex = 0;
            previousCellIndex = 0;
            maxCellsPerRowPage = 0;
            prevoiusGroup = String.Empty;
            previousTitleName = String.Empty;
            isNewChart = true;
            return countPages;
        }

        /// <summary>
        /// Получить область вывода Верхнего колонтитула
        /// </summary>
        /// <returns></returns>
        private Rectangle GetHeaderRect()
        {
            // One line of the info font across the top of the print area.
            int x = rectPrintArea.X; // исходная точка x    
            int y = rectPrintArea.Y; // исходная точка y
            int width = rectPrintArea.Width;  // ширина
            int height = fontInfoTitle.Height; // высота - 1 ряд
            return new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// Получить область вывода Нижнего колонтитула
        /// </summary>
        /// <returns></returns>
        private Rectangle GetFooterRect()
        {
            // The last line of the print area.
            int x = rectPrintArea.X; // исходная точка x
            int height = fontInfoTitle.Height; // высота - 1 ряд
            int y = rectPrintArea.Bottom - height; // исходная точка y
            int width = rectPrintArea.Width;  // ширина
            return new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// Получить область для вывода Таблицы с параметрами
        /// </summary>
        /// <returns></returns>
        private Rectangle GetRectTable()
        {
            // Content area between the bands, with a 1-unit gap below the header; with the print
            // area at y 100, height 900 and a 15-unit font, it starts at 116 and is 869 tall.
            int x = rectPrintArea.X; // исходная точка x
            int y = GetHeaderRect().Bottom+1; // исходная точка y
            int height = rectPrintArea.Height - GetHeaderRect().Height-GetFooterRect().Height-1; // высоты
            int width = rectPrintArea.Width;  // ширина
            return new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// работа с шрифтами
        /// </summary>
        /// <returns></returns>


        private int GetFontHeightGroupName()
            {
            // Font.Height is the font's line spacing in pixels, used as the reserved height of
            // each line.
            return fontGroupTitle.Height;
            }        
        
        private int GetFontHeightTitleName()
            {
            return fontTableTitle.Height;
            }

        private int GetFontHeightTableText()
        {
            return fontTableText.Height;
        }

        private int GetFontDoubleHeightHeadText()
        {
            // The header row reserves two lines so long column names can wrap inside their cell.
            return fontHeadTable.Height*2;
        }
        #endregion Private methods

        #region Other methods
        /// <summary>
        /// Признак: страниц больше нет
        /// </summary>
        /// <returns></returns>
        public bool IsEnd()
        {
            // Pages run from 0 to countPages minus one, so the end is reached once currentPage
            // climbs to countPages.
            if (currentPage < countPages)
                return false;

            return true;

        }

        /// <summary>
        /// Переход на следующую страницу
        /// </summary>
        /// <returns></returns>
        public int NextPage()
        {
            // Only moves the counter; where content resumes is kept in numTable and numRow.
            currentPage += 1;
            return currentPage;
        }

        /// <summary>
        /// Масштабирование изображения
        /// </summary>
        /// <param name="source">Изображение с которым работаем</param>
        /// <param name="width">Ширина нового изображения</param>
        /// <param name="height">Высота нового изображения</param>
        /// <returns></returns>
        private Image ScaleImage(Image source, int width, int height)
        {
            // Fits source into a new white bitmap of the given size, keeping its aspect ratio and
            // anchoring it at the top left, so any spare space is at the right or bottom; a zero
            // width or height makes the Bitmap constructor throw.
            var dest = new Bitmap(width, height);
            using (Graphics graph = Graphics.FromImage(dest))
            {
                graph.FillRectangle(Brushes.White, 0, 0, width, height);
                graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graph.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                // соотношение сторон исходного изображения и нового
                double sImage = (double)source.Width / (double)source.Height;
                double sWnd = (double)(width) / (double)(height);
                double proportion = 0.0;

                // Source 800 × 400 (ratio 2.0) into 600 × 600 (ratio 1.0): the target is narrower,
                // so the scale is 600 / 800 = 0.75 and the image becomes 600 × 300 with white
                // below.
                if (sWnd > sImage)
                {
                    // свободное место слева и справа
                    proportion = (double)height / (double)source.Height;
                }
                else
                {
                    // Свободное место сверху и снизу
                    proportion = (double)width / (double)source.Width;
                }
                int newWidth = (int)(source.Width * proportion);
                int newHeight = (int)(source.Height * proportion);

                //Рисование изображения
                graph.DrawImage(source, new Rectangle(0, 0, newWidth, newHeight));
                // The Graphics is disposed on leaving the block, while the returned bitmap belongs
                // to the caller.
                return dest;
            }
        }

        /// <summary>
        /// Инициализация объекта настройки печати
        /// </summary>
        /// <param name="printList">Список печатных объектов</param>
        /// <param name="pageSettings">Установка параметров страницы</param>
        public void Init(List<object> printList, PageSettings pageSettings)
        {
            // Must run before printing: it sets the print area and the page count that PrintPages
            // and the footer rely on.
            printObjectList = printList;
            _pageSettings = pageSettings;

            // Получаем область печати
            int left = _pageSettings.Margins.Left;
            int top = _pageSettings.Margins.Top;
            // PaperSize and Margins are in hundredths of an inch; in landscape the sides are
            // swapped before margins are taken off, so A4 at 827 × 1169 with 100 on every margin
            // gives 969 × 627.
            int width = _pageSettings.PaperSize.Width;
            int height = _pageSettings.PaperSize.Height;
            if (_pageSettings.Landscape)
            {
                int h = width; // меняем высоту и ширину местами
                width = height;
                height = h;
            }
            width = width - left - _pageSettings.Margins.Right;
            height = height - top - _pageSettings.Margins.Bottom;

            rectPrintArea = new Rectangle(left, top, width, height);

            // определяем количество страниц
            numTable = 0;
            // Counting moves numTable to the end of the list, so it is returned to the first
            // object afterwards.
            CalcCountPages();
            numTable = 0;
            currentPage = 0;
        }

        /// <summary>
        /// Перезапуск счетчиков печати
        /// </summary>
        public void ResetPrintCounters()
        {
            //определяем количество страниц
            numTable = 0;
            // Recounts pages with the current list and fonts, then also clears the group, title
            // and chart flags so the next printing pass starts like a new one.
            CalcCountPages();
            currentPage = 0;

            // Сбрасываем переменные
            numTable = 0;
            prevoiusGroup = String.Empty;
            previousTitleName = String.Empty;
            isNewChart = true;
        }
        #endregion Other methods
    }
}
