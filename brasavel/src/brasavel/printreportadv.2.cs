/*
 * Lays out and draws a printed report of charts (Bitmap) and tables (Syncfusion
 * GridGroupingControl) page by page with System.Drawing. Init builds the printable rectangle from
 * PageSettings and then runs PrintPages with a null Graphics as a dry run to count pages.
 * PrintPages with a real Graphics draws the header, the footer and one page of content, and
 * returns false while more content remains. The position between pages is kept in instance fields
 * (object index, row index, column-slice bounds, last group and title), so pages must be drawn in
 * order and the counters reset before a new pass. PrintTitlePage draws a cover page with the
 * archive details and stamps the report time that the footers use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Syncfusion.Windows.Forms.Grid.Grouping;
using System.Windows.Forms;
using image;
using Syncfusion.Grouping;

namespace brasavel
{
    /// <summary>
    /// Печать таблиц и графиков расчетов
    /// </summary>
    public class PrintReportAdv
    {
        /// <summary>
        /// Source archive. When it is non-null its image header supplies the device details in the
        /// constructor; otherwise the archive-info structure is used.
        /// </summary>
        ProjectBlock pblock;
        IxnomexEHFParserWrapper.ARHIVE_INFO orionArhiveInfo;
        
        /// <summary>
        /// Размер страницы. Без ичета полей
        /// </summary>
        Rectangle        rectPrintArea;

        /// <summary>
        /// Time the report was created. It is assigned only in PrintTitlePage and is printed in
        /// every footer, so until that call the footer shows the default DateTime.
        /// </summary>
        DateTime printDateTime;

        System.Drawing.Printing.PageSettings _pageSettings;

        /// <summary>
        /// Парамерты страницы печати
        /// </summary>
        public System.Drawing.Printing.PageSettings PageSettings
        {
            get { return _pageSettings; }
            set { _pageSettings = value; }
        }
        
        /// <summary>
        /// Width of each visible column of the table being printed, indexed like VisibleColumns.
        /// CalcWidthColumn rebuilds it when a table starts, and the header, slice and cell layout
        /// all read it.
        /// </summary>
        List<int> wcols;

        /// <summary>
        /// Текущая страница печати
        /// </summary>
        int currentPage = 0;

        /// <summary>
        /// Полное кол-во страниц
        /// </summary>
        int countPages=0;

        /// <summary>
        /// Список с объектами для печати
        /// </summary>
        List<object> printObjectList = new List<object>();
        /// <summary>
        /// Objects are printed in list order. Only Bitmap and GridGroupingControl entries are
        /// drawn. Both kinds need a Tag whose text holds a group and a title separated by the
        /// marker GetTextCode splits on.
        /// </summary>
        public List<object> PrintObjectList
        {
            get { return printObjectList;}
            set { printObjectList = value;}
        }

        #region Параметры печати

        /// <summary>
        /// Позиция печати
        /// </summary>
        int numTable = 0;

        /// <summary>
        /// Index of the next filtered record of the table at numTable. Zero means the table starts
        /// fresh on this page, which also decides whether its group and title are printed.
        /// </summary>
        int numRow = 0;

        /// <summary>
        /// Controls whether a chart's group and title are drawn. It is cleared only when a chart
        /// does not fit in the space left.
        /// </summary>
        bool isNewChart = true;

        /// <summary>
        /// First record of the current row block. Every column slice of a wide table reprints
        /// records starting from this index.
        /// </summary>
        int previousRowCount = 0;

        /// <summary>
        /// Record index where the first slice of the current row block stopped. Later column slices
        /// break the page when they reach it, so all slices cover the same rows.
        /// </summary>
        int sliceEndRow = 0;

        int previousColumnIndex = 0;

        /// <summary>
        /// First visible column of the slice being printed; 0 for the leftmost slice.
        /// </summary>
        int previousCellIndex = 0;

        /// <summary>
        /// Exclusive end column of the current slice. 0 means no slice has been computed yet for
        /// this table; a value equal to VisibleColumns.Count means the last slice is done.
        /// </summary>
        int maxCellsPerRowPage = 0;

        /// <summary>
        /// Group name printed last. A group heading is drawn only when this value changes.
        /// </summary>
        string prevoiusGroup = String.Empty;

        /// <summary>
        /// Title of the last table. A change resets the slicing state so that a new table starts at
        /// column 0.
        /// </summary>
        string previousTitleName = String.Empty;

        #endregion

        #region Параметры шрифтов

        /// <summary>
        /// Шрифт для отображения информации о устройстве
        /// </summary>
        Font fontInfoTitle = new Font("Times New Roman", 9, FontStyle.Bold);
        public Font FontInfoTitle
        {
            get { return fontInfoTitle;}
            set { fontInfoTitle = value;}
        }

        /// <summary>
        /// Шрифт для отображения имени группы таблиц и графиков
        /// </summary>
        Font fontGroupTitle = new Font("Times New Roman", 11, FontStyle.Bold);
        public Font FontGroupTitle
        {
            get { return fontGroupTitle; }
            set { fontGroupTitle = value; }
        }

        /// <summary>
        /// Шрифт для отображения заголовка таблицы
        /// </summary>
        Font fontTableTitle = new Font("Times New Roman", 9, FontStyle.Bold);
        public Font FontTableTitle
        {
            get { return fontTableTitle; }
            set { fontTableTitle = value; }
        }

        /// <summary>
        /// Шрифт для отображения значений таблицы
        /// </summary>
        Font fontTableText = new Font("Times New Roman", 7, FontStyle.Regular);
        public Font FontTableText
        {
            get { return fontTableText; }
            set { fontTableText = value; }
        }

        /// <summary>
        /// Шрифт для отображения имен колонок таблицы
        /// </summary>
        Font fontHeadTable = new Font("Times New Roman", 7, FontStyle.Regular);
        public Font FontHeadTable
        {
            get { return fontHeadTable; }
            set { fontHeadTable = value; }
        }

        #endregion

        #region Информация об архиве (имена файлов, метки, итд)

        string deviceName = String.Empty;

        string serialNumberSU = String.Empty;

        string softVersion = String.Empty;

        string readDate = String.Empty;

        string plase = String.Empty;

        string node = String.Empty;

        string hole = String.Empty;

        string isa = String.Empty;

        string fileName = String.Empty;

        #endregion
        
        /// <summary>
        /// Конструктор для печати таблиц, графеков EHF
        /// </summary>
        /// <param name="p"> архив в формате EHF</param>
        public PrintReportAdv(ProjectBlock p, IxnomexEHFParserWrapper.ARHIVE_INFO orionAI)
        {
            pblock = p;
            orionArhiveInfo = orionAI;

            // With an archive block, the values come from its image header and the read date is
            // formatted as day, month name and time. Otherwise each field of the info structure is
            // copied, with null mapped to an empty string.
            if (pblock != null)
            {
                deviceName = pblock.Beus.IDD.DeviceName;
                serialNumberSU = pblock.ImHead.SerialNum.ToString();
                softVersion = pblock.ImHead.SoftVersion.ToString();
                readDate = pblock.ImHead.ReadDateKSU.ToString("dd MMMM HH:mm");
                plase = pblock.ImHead.Place.ToString();
                node = pblock.ImHead.Node.ToString();
                hole = pblock.ImHead.Hole.ToString();
                fileName = System.IO.Path.GetFileName(pblock.FileName);
            }
            else
            {
                deviceName = (orionArhiveInfo.DeviceName == null) ? "" : orionArhiveInfo.DeviceName;
                serialNumberSU = (orionArhiveInfo.SerialNumberSU == null)?"": orionArhiveInfo.SerialNumberSU;
                softVersion = (orionArhiveInfo.SoftVersionKSU == null)?"": orionArhiveInfo.SoftVersionKSU;
                readDate = (orionArhiveInfo.HistoryReadDateKSU == null)?"": orionArhiveInfo.HistoryReadDateKSU;
                plase = (orionArhiveInfo.Field == null)?"":orionArhiveInfo.Field;
                node = (orionArhiveInfo.Cluster == null)? "":orionArhiveInfo.Cluster;
                hole = (orionArhiveInfo.Well == null)?"": orionArhiveInfo.Well;
                // Only the last path part of the static image file name is kept.
                fileName = (System.IO.Path.GetFileName(IxnomexEHFParserWrapper.IxnomexEHFImage.FileName) == null)?"": System.IO.Path.GetFileName(IxnomexEHFParserWrapper.IxnomexEHFImage.FileName);
            }
        }

        /// <summary>
        /// Печать страниц
        /// </summary>
        /// <param name="gr"></param>
        /// <returns>Вернет true, если печать завершена</returns>
        public bool PrintPages(Graphics gr)
        {
            // With a null Graphics nothing is drawn, but all the layout arithmetic still runs;
            // CalcCountPages relies on this to count pages without printing.
            if (gr != null)
            {
                PrintHeadTop(gr);
                PrintHeadBottom(gr);
            }
            // задаем формат печати текста
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Near;
            format.Trimming = StringTrimming.Character;

            // Область печати надписей
            Rectangle printRect = GetRectTable();

            // Область печати для текстового блока, имен колонок и значений
            Rectangle textRect;
            // Vertical offset already used inside printRect on this page. Every block that is
            // drawn adds its height.
            int indexLine = 0;

            // Resumes at numTable, the object where the previous page stopped. Returning false
            // saves the position in fields; returning true means the whole list has been laid out.
            for (int j = numTable; j < printObjectList.Count; j++)
            {
                // Печать графиков
                if (printObjectList[j] is Bitmap)
                {
                    // A chart never shares a page with content above it. If anything has already
                    // been drawn on this page, the chart moves to the next one.
                    if (indexLine != 0)
                    {
                        // Переходим на следующую страницу
                        numTable = j;
                        return false;
                    }

                    Bitmap bmp = (Bitmap)printObjectList[j];

                    int glob = 0;

                    string groupName = String.Concat(LocalizationStringsResources.PrintReportAdvStrings.Group, GetChartGroupName(bmp));
                    string titleName = GetChartTitleName(bmp);

                    // glob is the minimum height needed: one text line, the two-line header band
                    // and a heading. For example, with 11-unit text, a 22-unit band and a 17-unit
                    // group line, the chart needs 50 units of free space.
                    glob = indexLine + GetFontHeightTableText() + GetFontDoubleHeightHeadText();

                    // Замеряем высоту заголовка и добавляем в отступ
                    if (isNewChart && groupName.Length != 0)
                    {
                        glob += GetFontHeightGroupName();
                    }
                    else
                    {
                        glob += GetFontHeightTitleName();
                    }

                    // Если значения не умещаются на одной облати печати, печатаем на другой странице
                    if (glob > printRect.Height)
                    {
                        // Переходим на следующую страницу
                        numTable = j;
                        return false;
                    }

                    // Если группы таблиц не совпадали, печатаем название группы
                    if (prevoiusGroup != groupName)
                    {
                        // The group heading is drawn only when the group changed and the chart
                        // starts fresh.
                        if (groupName.Length != 0 && isNewChart)
                        {
                            textRect = new Rectangle(printRect.X, printRect.Y + indexLine, printRect.Width, GetFontHeightGroupName());

                            if (gr != null)
                                gr.DrawString(groupName, fontGroupTitle, new SolidBrush(Color.Green), textRect, format);

                            indexLine += textRect.Height;
                        }
                    }

                    prevoiusGroup = groupName;

                    if (titleName.Length != 0 && isNewChart)
                    {
                        textRect = new Rectangle(printRect.X, printRect.Y + indexLine, printRect.Width, GetFontHeightTitleName());

                        if (gr != null)
                            gr.DrawString(titleName, fontTableTitle, new SolidBrush(Color.Black), textRect, format);

                        indexLine += textRect.Height;
                    }

                    ScaleImage(bmp, printRect.Width, printRect.Height - indexLine).Dispose();

                    // The chart takes all the space left below its headings, so indexLine reaches
                    // printRect.Height and whatever object follows, chart or table, goes to the
                    // next page.
                    textRect = new Rectangle(printRect.X, printRect.Y + indexLine, printRect.Width, printRect.Height - indexLine);
                    indexLine += textRect.Height;

                    if (indexLine > printRect.Height)
                    {
                        // Переходим на следующую страницу
                        numTable = j;
                        isNewChart = false;
                        return false;
                    }
                    else
                    {
                        isNewChart = true;
                    }

                    // Отображаем график
                    if (gr != null)
                    {
                        // DrawImage stretches bmp to exactly textRect, so the chart's proportions
                        // follow the remaining page area.
                        gr.DrawImage(bmp, textRect); // Отображаем график на той и только той области, которую выделили под него
                        gr.DrawRectangle(Pens.Black, textRect.X, textRect.Y, textRect.Width, textRect.Height);
                        isNewChart = true;
                    }
                }

                // Печать таблиц
                if (printObjectList[j] is GridGroupingControl)
                {
                    GridGroupingControl grid = (GridGroupingControl)printObjectList[j];

                    int glob = 0;

                    string groupName = String.Concat(LocalizationStringsResources.PrintReportAdvStrings.Group, GetTablesGroupName(grid));
                    string titleName = GetTableTitleName(grid);

                    // Считаем высоту текста, высоту надписей в таблице, высоту заголовка, добавляем в общий отступ                   
                    glob = indexLine + GetFontHeightTableText() + GetFontDoubleHeightHeadText();

                    // Замеряем высоту заголовка и добавляем в отступ
                    if (numRow == 0 && groupName.Length != 0)
                    {
                        glob += GetFontHeightGroupName();
                    }
                    else
                    {
                        glob += GetFontHeightTitleName();
                    }
            
                    // Если значения не умещаются на одной облати печати, печатаем на другой странице
                    if (glob > printRect.Height)
                    {
                        // Переходим на следующую страницу
                        numTable = j;
                        numRow = 0;
                        return false;
                    }

                    // Если группы таблиц не совпадали, печатаем название группы
                    if (prevoiusGroup != groupName)
                    {
                        // The group heading is printed only when a table starts at its first
                        // record.
                        if (groupName.Length != 0 && numRow == 0)
                        {
                            textRect = new Rectangle(printRect.X, printRect.Y + indexLine, printRect.Width, GetFontHeightGroupName());

                            if (gr != null)
                                gr.DrawString(groupName, fontGroupTitle, new SolidBrush(Color.Green), textRect, format);

                            indexLine += textRect.Height;
                        }
                    }

                    prevoiusGroup = groupName;

                    // A new table title clears the column-slice state, so the table's first page
                    // starts at column 0 and its slices are recomputed.
                    if (titleName != previousTitleName)
                    {
                        previousCellIndex = 0;
                        previousRowCount = 0;
                        maxCellsPerRowPage = 0;
                    }
                    previousTitleName = titleName;


                    // The title is drawn and column widths are recomputed only at the start of a
                    // table on its first slice. That is when maxCellsPerRowPage is 0, or equal to
                    // the column count after a finished slice cycle. Continuation pages reuse
                    // wcols.
                    if (titleName.Length != 0 && numRow == 0 && (maxCellsPerRowPage == 0 || maxCellsPerRowPage == grid.TableDescriptor.VisibleColumns.Count))
                    {
                        textRect = new Rectangle(printRect.X, printRect.Y + indexLine, printRect.Width, GetFontHeightTitleName());

                        // Расчитываем размер столбцов таблицы
                        wcols = CalcWidthColumn(gr, grid);

                        if (gr != null)
                            gr.DrawString(titleName, fontTableTitle, new SolidBrush(Color.Black), textRect, format);

                        indexLine += textRect.Height;
                    }

                    // Вывод колонок таблицы
                    textRect = new Rectangle(printRect.X, printRect.Y + indexLine, printRect.Width, GetFontDoubleHeightHeadText());

                    if (gr != null)
                    {
                        StringFormat hf = new StringFormat();
                        hf.Alignment = StringAlignment.Center;
                        hf.LineAlignment = StringAlignment.Center;
                        hf.Trimming = StringTrimming.Character;

                        int cwidth = 0;
                        bool columnsOverflow = false;
                        // Headers start at the current slice. maxCellsPerRowPage still holds the
                        // end of the slice just printed, which becomes previousCellIndex below.
                        // After the last slice it equals the column count, and the header restarts
                        // at column 0.
                        for (int i = maxCellsPerRowPage == grid.TableDescriptor.VisibleColumns.Count ? 0 : maxCellsPerRowPage; i < grid.TableDescriptor.VisibleColumns.Count; i++)
                        {
                            string val = grid.TableDescriptor.VisibleColumns[i].Name;
                            // Header cells are drawn left to right until the running width reaches
                            // the band width; the cell that reaches it is not drawn.
                            if (cwidth <= textRect.Width)
                            {
                                Rectangle rc = new Rectangle(textRect.X + cwidth, textRect.Y, wcols[i], textRect.Height);
                                cwidth += rc.Width;
                                if (cwidth >= textRect.Width)
                                {
                                    previousColumnIndex = i;
                                    columnsOverflow = true;
                                    break;
                                }
                                else
                                {
                                    gr.FillRectangle(new SolidBrush(Color.LightCyan), rc);
                                    gr.DrawRectangle(new Pen(Color.Gray), rc);
                                    gr.DrawString(val, fontHeadTable, new SolidBrush(Color.Black), rc, hf);
                                }
                            }
                        }
                        if (!columnsOverflow)
                            previousColumnIndex = 0;
                    }

                    indexLine += textRect.Height;

                    int glob2 = 0;
                    # region Начало попытки
                     // After the last slice of a row block, the slice bounds go back to the left
                     // edge so that the next row block starts with column 0.
                     if (maxCellsPerRowPage == grid.TableDescriptor.VisibleColumns.Count)
                     {
                         previousCellIndex = 0;
                         maxCellsPerRowPage = 0;
                     }

                     // This continues a wide table with its next column slice. The first
                     // continuation records where the row block ended in sliceEndRow, rows rewind
                     // to the block start, and the slice extends from the old end while the
                     // columns fit. The first column of a slice is always taken. For example, five
                     // columns 300 wide on a 700-wide area give the slices 0–1, 2–3 and then 4.
                     if (maxCellsPerRowPage != 0)
                    {
                        if (previousCellIndex == 0)
                            sliceEndRow = numRow;
                        numRow = previousRowCount;
                        previousCellIndex = maxCellsPerRowPage;
                        for (int sliceWidth = 0; maxCellsPerRowPage < wcols.Count && (maxCellsPerRowPage == previousCellIndex || sliceWidth + wcols[maxCellsPerRowPage] < textRect.Width); maxCellsPerRowPage++)
                            sliceWidth += wcols[maxCellsPerRowPage];
                    }

                    // On the first slice of a row block, maxCellsPerRowPage becomes the number of
                    // leading columns whose running sum stays below the width, and the block start
                    // is remembered. If every column fits, this equals the column count and the
                    // table is not split.
                    if (maxCellsPerRowPage == 0)
                    {
                        for (int i = 0; i < wcols.Count; i++)
                        {
                            glob2 += wcols[i];
                            if (glob2 < textRect.Width)
                            {
                                maxCellsPerRowPage = i + 1;
                                previousRowCount = numRow;
                            }
                        }
                    }
                     # endregion

                    // Печать значений таблицы
                        for (int i = numRow; i < grid.TableModel.Table.FilteredRecords.Count; i++)
                        {
                            Record Row = grid.TableModel.Table.FilteredRecords[i];

                            // A page ends when the next text line would not fit, or when a later
                            // column slice reaches sliceEndRow. The record index is saved for the
                            // next call.
                            if (indexLine + GetFontHeightTableText() > printRect.Height || (previousCellIndex != 0 && sliceEndRow != 0 && i == sliceEndRow))
                            {
                                // Переходим на следующую страницу
                                numTable = j;
                                numRow = i;
                                return false;
                            }

                            textRect = new Rectangle(printRect.X, printRect.Y + indexLine, printRect.Width, GetFontHeightTableText());

                            if (gr != null)
                            {
                                // For each record, only the columns of the current slice are
                                // drawn, from previousCellIndex up to maxCellsPerRowPage.
                                int cwidth = 0;
                                // Определяем ячейки, которые умещаются в область печати по ширине 
                                for (int t = previousCellIndex; t < maxCellsPerRowPage; t++)
                                {
                                    // Печатаем значение ячейки
                                    object val = Row.GetValue(grid.TableDescriptor.VisibleColumns[t].Name);

                                    if (cwidth <= textRect.Width)
                                    {
                                        try
                                        {
                                        Rectangle rc = new Rectangle(textRect.X + cwidth, textRect.Y, wcols[t], textRect.Height);
                                        // A VValueJ whose FirstSpan differs from LastSpan covers
                                        // several columns. In the leftmost slice it is drawn as
                                        // one merged cell; in later slices it is drawn as open
                                        // boxes with no text.
                                        if (val is VValueJ)
                                        {
                                            VValueJ vv = ((VValueJ)val);
                                            if (vv.FirstSpan != vv.LastSpan)
                                            {
                                                int w = 0;
                                                if (previousCellIndex == 0)
                                                {
                                                    // When the whole table fits, the merged cell runs
                                                    // from t to FirstSpan + LastSpan minus the
                                                    // hidden-column count (Columns minus VisibleColumns)
                                                    // plus 2. t then jumps to the cell's last column so
                                                    // the loop continues after it.
                                                    if (maxCellsPerRowPage == grid.TableDescriptor.VisibleColumns.Count)
                                                    {
                                                        //выравниваем
                                                        int states_col_count = grid.TableDescriptor.Columns.Count - grid.TableDescriptor.VisibleColumns.Count;
                                                        for (int r = t; r < vv.FirstSpan + vv.LastSpan - states_col_count + 2; r++)
                                                    {
                                                        w += wcols[r];
                                                    }
                                                        rc.Size = new Size(w, rc.Size.Height);
                                                        t = vv.FirstSpan + vv.LastSpan - states_col_count + 2 - 1;
                                                    }
                                                    else
                                                    {
                                                        int states_col_count = grid.TableDescriptor.Columns.Count - grid.TableDescriptor.VisibleColumns.Count;
                                                        // In a split table, the merged width stops at the
                                                        // span end or at the slice end, whichever comes
                                                        // first. In the second case t is set to the slice
                                                        // end and the row ends.
                                                        if (vv.FirstSpan + vv.LastSpan - states_col_count <= maxCellsPerRowPage)
                                                        {
                                                        for (int r = t; r < vv.FirstSpan + vv.LastSpan - states_col_count; r++)
                                                        {
                                                            w += wcols[r];
                                                        }
                                                            t = vv.FirstSpan + vv.LastSpan - states_col_count - 1;
                                                    }
                                                        else
                                                        {
                                                            for (int r = t; r < maxCellsPerRowPage; r++)
                                                            {
                                                                w += wcols[r];
                                                            }
                                                            t = maxCellsPerRowPage;
                                                        }
                                                        rc.Size = new Size(w, rc.Size.Height);
                                                    }
                                                }
                                                else
                                                {
                                                    // Later slices draw spanned columns only as borders:
                                                    // a left edge on the slice's first column, a right
                                                    // edge on its last column and a top line, so they
                                                    // read as one continuing box.
                                                    w = wcols[t];
                                                    cwidth += rc.Width;
                                                    if (t == previousCellIndex)
                                                    {
                                                        gr.DrawLine(new Pen(Color.Gray), rc.X, rc.Y, rc.X, rc.Y + rc.Height);
                                                    }

                                                    if (t == maxCellsPerRowPage - 1)
                                                    {
                                                        gr.DrawLine(new Pen(Color.Gray), rc.X + rc.Width, rc.Y, rc.X + rc.Width, rc.Y + rc.Height);
                                                    }

                                                    gr.DrawLine(new Pen(Color.Gray), rc.X, rc.Y, rc.X + rc.Width, rc.Y);
                                                    gr.DrawString("", fontHeadTable, new SolidBrush(Color.Black), rc, format);

                                                    continue;
                                                }
                                            }

                                            // cwidth advances by the possibly merged width, so the
                                            // next cell starts after the span.
                                            cwidth += rc.Width;
                                            gr.DrawRectangle(Pens.Gray, rc);
                                            gr.DrawString(((VValueJ)val).Value.ToString(), fontHeadTable, Brushes.Black, rc, format);
                                        }
                                        else
                                        {
                                            cwidth += rc.Width;
                                        gr.DrawRectangle(Pens.Gray, rc);
                                            gr.DrawString(val.ToString(), fontHeadTable, Brushes.Black, rc, format);
                                        }
                                        }
                                        catch (Exception ex)
                                        {
                                            // An exception from a single cell, such as a null
                                            // value, is caught so that the rest of the row and the
                                            // page still print.
                                            string message = ex.Message;
                                        }
                                    }
                                }
                            }

                            format.Alignment = StringAlignment.Near;

                            indexLine += textRect.Height;
                        }

                        // The row block is done for this slice. numRow returns to 0; a following
                        // slice rewinds to previousRowCount.
                        numRow = 0;
                        
                        // Columns remain to the right, so the same table is printed again on the
                        // next page with its next column slice.
                        if (maxCellsPerRowPage - grid.TableDescriptor.VisibleColumns.Count != 0)
                        {
                            numTable = j;
                            return false;
                        }
                }
            }

            // Every object has been laid out; this is the last page.
            return true;
        }
       
        /// <summary>
        /// Draws the header band at the top of the print area: a light gray rule under it and one
        /// centered line built from place, node, hole, serial number and device name.
        /// </summary>
        private void PrintHeadTop(Graphics gr)
        {
            // Печать колонтитулов
            Font FontInfoTitleLocal = fontInfoTitle;

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            format.Trimming = StringTrimming.Character;

            Rectangle rectTop = this.GetRectChTop();

            // разделительные линии в шапке
            gr.DrawLine(new Pen(new SolidBrush(Color.LightGray), 2), rectTop.Location.X, rectTop.Bottom, rectTop.Right,rectTop.Bottom);

            // Верхний колонтитул
            string str1 = String.Format(LocalizationStringsResources.PrintReportAdvStrings.HeadTopString_Format, plase, node, hole, serialNumberSU, deviceName);
            gr.DrawString(str1, FontInfoTitleLocal, new SolidBrush(Color.Gray), rectTop, format);
        }

        /// <summary>
        /// Draws the footer band: the logo at one seventh of its size at the band's left, a rule
        /// along the band's top, the read date and report time centered, and the page number at the
        /// right.
        /// </summary>
        private void PrintHeadBottom(Graphics gr)
        {
            // Печатаю нижний колонтитул
            Image logo = Properties.Resources.ixnomexLogo2;
            SizeF newSize = new SizeF(logo.Width / 7f, logo.Height / 7f);
            PointF imagepoint = new PointF(this.GetRectChBottom().X, this.GetRectChBottom().Y - 5);
            RectangleF rectImage = new RectangleF(imagepoint, newSize);
            gr.DrawImage(logo, rectImage);
            
            Font FontInfoTitleLocal = fontInfoTitle;

            StringFormat format_bottom = new StringFormat();
            format_bottom.Alignment = StringAlignment.Center;
            format_bottom.LineAlignment = StringAlignment.Center;
            format_bottom.Trimming = StringTrimming.Character;

            Rectangle rectBottom = this.GetRectChBottom();

            // разделительная линия в нижнем колонтитуле
            gr.DrawLine(new Pen(new SolidBrush(Color.LightGray), 2), rectBottom.Location.X, rectBottom.Y + 1, rectBottom.Right, rectBottom.Y + 1);
            // The text moves 5 units down to clear the rule drawn at Y + 1.
            rectBottom.Y += 5;
            //footer
            string str2 = String.Format(LocalizationStringsResources.PrintReportAdvStrings.CreateReportDate_Format+"      "+ LocalizationStringsResources.PrintReportAdvStrings.ReadArchiveDate_Format, readDate, printDateTime.ToString("dd.MM.yyyy HH:mm:ss"));
            gr.DrawString(str2, FontInfoTitleLocal, new SolidBrush(Color.Gray), rectBottom, format_bottom);

            this.PrintPageNum(gr);
        }

        private void PrintPageNum(Graphics gr)
        {
            //Печатаю номер страницы

            using (Font FontInfoTitleLocal = new Font("Arial",8, FontStyle.Bold ))
            using (StringFormat format_bottom1 = new StringFormat())
            {
            format_bottom1.Alignment = StringAlignment.Far;
            format_bottom1.LineAlignment = StringAlignment.Far;
            format_bottom1.Trimming = StringTrimming.Character;

            // CurrentPage is zero-based, so one is added for display.
            string page = String.Format(LocalizationStringsResources.PrintReportAdvStrings.PageFrom_Format, this.CurrentPage + 1, this.CountPages);
            int sz = page.Length * (int)(FontInfoTitleLocal.SizeInPoints) + 1;
            // The number is aligned to the bottom right of the footer band, at the same offset as
            // the footer text.
            Rectangle rectBottom1 = this.GetRectChBottom();
            rectBottom1.Y += 5;

            //footer
            gr.DrawString(page, FontInfoTitleLocal, Brushes.Gray, rectBottom1, format_bottom1);
            }


        }


        /// <summary>
        /// Печать титульной страницы 
        /// </summary>
        /// <param name="gr"></param>
        public void PrintTitlePage(Graphics gr)
        {
            // Рамка страницы
            gr.DrawRectangle(new Pen(new SolidBrush(Color.Gray)), rectPrintArea);


            // Логотип
            Image logo = Properties.Resources.ixnomexLogo;
            // The logo is drawn at two thirds of its size, its top at the print area top, centered
            // on half of rectPrintArea.Right.
            SizeF newSize = new SizeF(logo.Width / 1.5f, logo.Height / 1.5f);
            PointF imagepoint = new PointF(rectPrintArea.Right / 2.0f - newSize.Width / 2, rectPrintArea.Y);
            RectangleF rectImage = new RectangleF(imagepoint, newSize);
            gr.DrawImage(logo, rectImage);


            // Текст в области печати
            Font f = new Font("Arial", 25, FontStyle.Bold);
            // The report time is fixed here and reused by every footer, so this page must be drawn
            // before the content pages for the footers to show it.
            printDateTime = System.DateTime.Now;
            string line = String.Format(LocalizationStringsResources.PrintReportAdvStrings.Report_Format, printDateTime.ToString("dd.MM.yyyy HH:mm:ss"));

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            format.Trimming = StringTrimming.Character;

            SizeF szf = gr.MeasureString(line, f);
            // The report line sits 60 units below the logo, one measured line tall.
            RectangleF rect_for_print = new RectangleF(rectPrintArea.X, rectImage.Bottom + 60, rectPrintArea.Width, szf.Height);
            gr.DrawString(line, f, new SolidBrush(Color.Black), rect_for_print, format);

            f = new Font("Arial", 14, FontStyle.Bold);

            // Eight labels, one per line, that pair in order with the eight values in line2.
            string line1 = String.Format(LocalizationStringsResources.ImageInfoStrings.EV_DeviceName + ":\n" + LocalizationStringsResources.ImageInfoStrings.SU_SerialNumber + ":\n" + LocalizationStringsResources.ImageInfoStrings.EV_SoftwareVersion + ":\n" + LocalizationStringsResources.ImageInfoStrings.EV_CreationDate + ":\n" 
                                        + LocalizationStringsResources.ImageInfoStrings.Field + ":\n" + LocalizationStringsResources.ImageInfoStrings.Node + ":\n" + LocalizationStringsResources.ImageInfoStrings.Hole + ":\n" + LocalizationStringsResources.ImageInfoStrings.FileName);

            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;
            format.Trimming = StringTrimming.Character;

            szf = gr.MeasureString(line1, f);
            // The label block ends at Width / 3.1: its left edge is that point minus its measured
            // width. The values start at Width / 3.05 with the same top, so the lines pair up.
            rect_for_print = new RectangleF(rectPrintArea.Width / 3.1f - szf.Width, rect_for_print.Bottom + 100, szf.Width, szf.Height);

            gr.DrawString(line1, f, new SolidBrush(Color.Black), rect_for_print, format);

            f = new Font("Arial", 14);
            // The fields are strings, and string.Format writes strings as they are, ignoring the s
            // and d specifiers.
            string line2 = String.Format("{0:s}\n{1:d}\n{2:d}\n{3:s}\n{4:d}\n{5:d}\n{6:d}\n{7:s}",
                                            deviceName, serialNumberSU, softVersion, readDate,plase, node, hole, fileName );
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;
            format.Trimming = StringTrimming.Character;

            szf = gr.MeasureString(line2, f);
            rect_for_print = new RectangleF(rectPrintArea.Width / 3.05f, rect_for_print.Top, szf.Width, szf.Height);

            gr.DrawString(line2, f, new SolidBrush(Color.Black), rect_for_print, format);
        }

   
        /// <summary>
        /// Вычисляет ширину для столбцов таблицы
        /// </summary>
        /// <param name="groupingGrid"></param>
        private List<int> CalcWidthColumn(Graphics gr, GridGroupingControl groupingGrid)
        {
            // The passed Graphics is replaced by one created from the grid, so measuring also
            // works when PrintPages runs with null. This Graphics is disposed at the end.
            gr = groupingGrid.CreateGraphics();
            // Определяем отступ для выравнивания ячеек
            List<int> cws = new List<int>();

            // Each visible column gets the width of its widest entry plus 2, comparing the header
            // name in the head font with every filtered value in the text font. For example, a
            // 40-wide header and a widest value of 55.3 give 57.
            for (int i = 0; i < groupingGrid.TableDescriptor.VisibleColumns.Count; i++)
            {
                // Замеряем длину имени колонки
                string val = groupingGrid.TableDescriptor.VisibleColumns[i].Name;
                SizeF zv = gr.MeasureString(val, fontHeadTable);

                // Замеряем длину значения колонки
                for (int j = 0; j < groupingGrid.TableModel.Table.FilteredRecords.Count; j++)
                {
                    Record rec = groupingGrid.TableModel.Table.FilteredRecords[j];
                    object obj = rec.GetValue(groupingGrid.TableDescriptor.VisibleColumns[i].Name);
                    try
                    {
                        if (obj is VValueJ)
                        {
                            VValueJ vj = (VValueJ)obj;
                            // A merged VValueJ spans several columns, so its text is not counted
                            // toward a single column's width.
                            if (vj.FirstSpan != vj.LastSpan)
                            {
                                continue;
                            }
                        }
                        val = obj.ToString();
                    }
                    catch(Exception ex)
                    {
                        // If GetValue returns null, ToString throws and val keeps the previously
                        // measured text.
                        string message = ex.Message;
                    }

                    SizeF zv2 = gr.MeasureString(val, fontTableText);

                    // Устанавливаем максимальную длину
                    if (zv.Width < zv2.Width) zv = zv2;
                }

                cws.Add((int)zv.Width + 2);
            }
            // The first two columns get 4 extra units. This needs at least two visible columns, or
            // the indexing throws.
            cws[0] += 4;
            cws[1] += 4;

            gr.Dispose();
            gr = null;
            return cws;
      }

        string[] GetTextCode(string s)
        {
            // The Tag text is split on this marker with empty parts kept. Callers take part 0 as
            // the group and part 1 as the title, so a Tag without the marker makes index 1 throw.
            string[] stringSeparators = new string[] { "#$%@#" };
            string[] result = s.Split(stringSeparators, StringSplitOptions.None);
            return result;
        }

        /// <summary>
        /// Получаем имя группы таблицы
        /// </summary>
        /// <returns></returns>
        string GetTablesGroupName(GridGroupingControl grid)
        {
            return GetTextCode(grid.Tag.ToString())[0];
        }

        /// <summary>
        /// Получаем имя таблицы
        /// </summary>
        /// <returns></returns>
        string GetTableTitleName(GridGroupingControl grid)
        {
            return GetTextCode(grid.Tag.ToString())[1];
        }

        /// <summary>
        /// Получаем имя группы графика
        /// </summary>
        /// <returns></returns>
        string GetChartGroupName(System.Drawing.Bitmap bmp)
        {
            return GetTextCode(bmp.Tag.ToString())[0];
        }

        /// <summary>
        /// Получаем имя графика
        /// </summary>
        /// <returns></returns>
        string GetChartTitleName(System.Drawing.Bitmap bmp)
        {
            return GetTextCode(bmp.Tag.ToString())[1];
        }

        /// <summary>
        /// Определение кол-ва страниц
        /// </summary>
        /// <returns></returns>
        private int CalcCountPages()
        {
            // Первая страница "Титра", если заполнена информация об архиве
            countPages = 2;
            // The count starts at 2, the title page plus the first content page, and each false
            // from a dry run adds one page. Layout state is reset before and after so the real
            // pass starts clean. The caller must set numTable to 0 first, as Init and
            // ResetPrintCounters do.
            numRow = 0;
            prevoiusGroup = String.Empty;
            previousTitleName = String.Empty;
            isNewChart = true;
            while (!PrintPages(null))
            {
                countPages++;
            }

            previousRowCount = 0;
            previousColumnIndex = 0;
            previousCellIndex = 0;
            maxCellsPerRowPage = 0;
            prevoiusGroup = String.Empty;
            previousTitleName = String.Empty;
            isNewChart = true;
            return countPages;
        }

        /// <summary>
        /// Header band: full width at the top of the print area, one info-font line tall.
        /// </summary>
        private Rectangle GetRectChTop()
        {
            int x = rectPrintArea.X;
            int y = rectPrintArea.Y;
            int width = rectPrintArea.Width;
            int height = fontInfoTitle.Height;

            return new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// Footer band of the same height, at the bottom of the print area.
        /// </summary>
        private Rectangle GetRectChBottom()
        {
            int x = rectPrintArea.X;
            int height = fontInfoTitle.Height;
            int y = rectPrintArea.Bottom - height;
            int width = rectPrintArea.Width;

            return new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// Content area between the two bands. For example, a 969-tall area with 15-unit bands
        /// gives Y = top + 16 and a height of 969 − 15 − 15 − 1 = 938.
        /// </summary>
        private Rectangle GetRectTable()
        {
            int x = rectPrintArea.X;
            int y = GetRectChTop().Bottom + 1;
            int height = rectPrintArea.Height - GetRectChTop().Height - GetRectChBottom().Height - 1;
            int width = rectPrintArea.Width;

            return new Rectangle(x, y, width, height);
        }


        private int GetFontHeightGroupName()
        {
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
            // The head-text band is two lines tall so column names may wrap onto a second line.
            return (fontHeadTable.Height) * 2;
        }

        /// <summary>
        /// Возвращает false, если есть еще страницы 
        /// </summary>
        /// <returns></returns>
        public bool IsEnd()
        {
            // True once currentPage reaches countPages.
            if (currentPage < countPages)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Возвращает текущую страницу
        /// </summary>
        /// <returns></returns>
        public int NextPage()
        {
            // Advances and returns the new page index.
            currentPage++;
            return currentPage;
        }

        /// <summary>
        /// Полное кол-во страниц
        /// </summary>
        public int CountPages
        {
            get { return countPages; }
            set { countPages = value; }
        }

        /// <summary>
        /// Номер текущей страницы
        /// </summary>
        public int CurrentPage
        {
            get { return currentPage; }
            set { currentPage = value; }
        }

        /// <summary>
        /// Fits source inside width × height keeping its aspect ratio, aligned top-left on white.
        /// For example, an 800×400 source into 600×600: the destination aspect 1 is not above 2, so
        /// the scale is 600/800 = 0.75, giving 600×300. The caller owns the returned bitmap.
        /// </summary>
        private System.Drawing.Image ScaleImage(System.Drawing.Image source, int width, int height)
        {
            Image newImg = new Bitmap(width, height);
            using (Graphics gr = Graphics.FromImage(newImg))
            {
                // отрисовываем картинку на белом фоне
                gr.FillRectangle(Brushes.White, 0, 0, width, height);

                gr.SmoothingMode = SmoothingMode.HighQuality;
                gr.InterpolationMode = InterpolationMode.HighQualityBicubic;
                gr.PixelOffsetMode = PixelOffsetMode.HighQuality;

                double srclaspect = (double)(source.Width) / (double)(source.Height);
                double destlaspect = (double)width / (double)height;
                double scl = 0;
                if (destlaspect > srclaspect)
                    scl = (double)(height) / (double)(source.Height);
                else
                    scl = (double)(width) / (double)(source.Width);

                int w = (int)(source.Width * scl);
                int h = (int)(source.Height * scl);
                gr.DrawImage(source, new Rectangle(0, 0, w, h));
                return newImg;
            }
        }

        /// <summary>
        /// Stores the objects and page settings, builds the print rectangle and counts pages; it
        /// must run before PrintPages. PaperSize and Margins are in hundredths of an inch, so A4
        /// (827×1169) with 100 margins gives a 627×969 area at (100,100), or 969×627 in landscape.
        /// </summary>
        public void Init(List<object> printList, System.Drawing.Printing.PageSettings pageSettings)
        {
            printObjectList = printList;
            _pageSettings = pageSettings;
            int left_margin = _pageSettings.Margins.Left;
            int top_margin = _pageSettings.Margins.Top;
            int paper_width = _pageSettings.PaperSize.Width;
            int paper_height = _pageSettings.PaperSize.Height;
            if (_pageSettings.Landscape)   // если альбомная ориентация
            {
                int t = paper_width;
                paper_width = paper_height;
                paper_height = t;
            }
            paper_width = paper_width - left_margin - _pageSettings.Margins.Right;
            paper_height = paper_height - top_margin - _pageSettings.Margins.Bottom;

            rectPrintArea = new Rectangle(left_margin, top_margin, paper_width, paper_height);

            // numTable is reset before and after counting because the dry run leaves it at the
            // last object.
            numTable = 0;

            this.CalcCountPages();

            numTable = 0;
            currentPage = 0;
        }

        /// <summary>
        /// Recounts pages from the first object and rewinds to page 0 for a new print pass.
        /// </summary>
        public void ResetPrintCounters()
        {
            numTable = 0;

            this.CalcCountPages();

            currentPage = 0;

            numTable = 0;
            prevoiusGroup = String.Empty;
            previousTitleName = String.Empty;
            isNewChart = true;
        }
    }
}
