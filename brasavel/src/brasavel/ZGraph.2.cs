/*
 * Hosts a ZedGraph chart beside a checked list of curve names and a toolbar drop-down with one
 * menu item per curve, whose Tag carries that curve's LineItem. The Create methods read a
 * DataTable or DataSet into point lists and rebuild the drop-down and the list, but put no curve
 * on a pane. A curve is drawn only when OnMenuClick toggles its menu item, and both the list box's
 * ItemCheck handler and the color dialog call it. Both collections keep two fixed entries at
 * indexes 0 and 1, so list item j and drop-down item j name the same curve. XAxisMaxMinValue holds
 * the data's X range for the range commands, and curves with an empty label act as slice markers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ZedGraph;
using brasavel;
using brasavel.LocalizationStringsResources;
using brasavel.Properties;
using image;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace brasavel
{
    /// <summary>
    /// Контрол для построения графиков
    /// </summary>
    public class ZGraph : UserControl
    {
        /// <summary>
        /// Свойство означает построен график из файла с Орионом или нет 
        /// </summary>
        public bool LAUNCHES_FLAG = false;

        /// <summary>
        /// Builds the designer controls, then SetSelectForm fills drop-down indexes 0 and 1, which
        /// every Create method later casts back to a menu item and a separator. After that it
        /// places the current-time placeholder curve and switches on synchronized X zoom. This
        /// constructor leaves _projectBlock and _orionInfo null, so the save command suggests the
        /// file name "chart " followed by the first curve label.
        /// </summary>
        public ZGraph()
        {
            InitializeComponent();
            SetSelectForm(); // Добавляет кнопки выбора кривых

            // The button states mirror the chart: the designer turns zg1.IsShowPointValues on, and
            // the click handlers for these two buttons flip the button first and then copy its
            // state to the point-value and cursor-value tooltips.
            toolStripButton1.Checked = true;
            toolStripButton2.Checked = false;

            CurrentTimeOnChart();

            // With CheckOnClick a single click changes an item's state and raises ItemCheck, and
            // that handler is what shows or hides the matching curve, so the list box acts as the
            // curve switchboard.
            CurveVisibleCheckedListBox.CheckOnClick = true;

            InitSyncAxisZoomToolStripMenuItem();
        }

        /// <summary>
        /// Конструктор с параметрами
        /// </summary>
        /// <param name="pBlock">Образ файла в новом формате от ПО КСУ</param>
        /// <param name="orionAI">Образ файла в формате Орион</param>
        public ZGraph(ProjectBlock pBlock, IxnomexEHFParserWrapper.ARHIVE_INFO orionAI)
        {
            // Same set-up as the parameterless constructor; only the two stored file images at the
            // end differ.
            InitializeComponent();
            SetSelectForm(); // Добавляет кнопки выбора кривых

            toolStripButton1.Checked = true;
            toolStripButton2.Checked = false;

            CurrentTimeOnChart();

            CurveVisibleCheckedListBox.CheckOnClick = true;

            InitSyncAxisZoomToolStripMenuItem();

            // toolStripButton4_Click builds the file name and export title from _projectBlock when
            // only it is set and from _orionInfo when only that one is set; when both or neither
            // are set it falls back to "chart " and leaves the title alone.
            _projectBlock = pBlock;
            _orionInfo = orionAI;
        }

        private void zg1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Добавляет кнопки выбора кривых
        /// </summary>
        private void SetSelectForm()
        {
            // The first drop-down entry opens the color and visibility dialog in OnMenuClick2; its
            // Tag stays null because it carries no curve.
            ToolStripMenuItem newMI2 = new ToolStripMenuItem(ZGraphStrings.ChangeTrendsColor,
                                                              null,
                                                              new EventHandler(OnMenuClick2));
            newMI2.Image = Resources.activity_monitor;
            newMI2.ImageScaling = ToolStripItemImageScaling.SizeToFit;
            newMI2.ImageTransparentColor = Color.Magenta;
            newMI2.Tag = null;
            toolStripDropDownButton1.DropDownItems.Add(newMI2);


            // This separator must stay at index 1: the Create methods cast index 0 to
            // ToolStripMenuItem and index 1 to ToolStripSeparator before clearing the rest, and
            // every loop over curve items starts at 2.
            ToolStripSeparator tss = new ToolStripSeparator();
            toolStripDropDownButton1.DropDownItems.Add(tss);
        }

        private void SetSize()
        {
        }

        /// <summary>
        /// Массив цветов
        /// </summary>
        /// <param name="count">Индекс данных цветов</param>
        /// <returns>Цвет графика</returns>
        private Color GetColor(int count)
        {
            // A fixed table of 36 colors indexed by the curve's position, so a given column index
            // always gets the same color across rebuilds.
            Color[] colors = { 
                         ColorTranslator.FromHtml("#B22222"),
                         ColorTranslator.FromHtml("#FF0000"),
                         ColorTranslator.FromHtml("#FF7F50"), 
                         ColorTranslator.FromHtml("#F4A460"),
                         ColorTranslator.FromHtml("#FFA500"), 
                         ColorTranslator.FromHtml("#ADFF2F"), 
                         ColorTranslator.FromHtml("#00FA9A"), 
                         ColorTranslator.FromHtml("#48D1CC"), 
                         ColorTranslator.FromHtml("#4169E1"), 
                         ColorTranslator.FromHtml("#FF1493"), 
                         ColorTranslator.FromHtml("#BC8F8F"), 
                         ColorTranslator.FromHtml("#8B4513"), 
                         ColorTranslator.FromHtml("#FFDEAD"), 
                         ColorTranslator.FromHtml("#F0E68C"), 
                         ColorTranslator.FromHtml("#98FB98"), 
                         ColorTranslator.FromHtml("#4B0082"), 
                         ColorTranslator.FromHtml("#4169E1"), 
                         ColorTranslator.FromHtml("#778899"), 
                         ColorTranslator.FromHtml("#BDB76B"), 
                         ColorTranslator.FromHtml("#F0E68A"),
                         ColorTranslator.FromHtml("#98FB9B"), 
                         ColorTranslator.FromHtml("#4B008C"), 
                         ColorTranslator.FromHtml("#4169ED"), 
                         ColorTranslator.FromHtml("#77889E"), 
                         ColorTranslator.FromHtml("#BDB76F"), 
                         ColorTranslator.FromHtml("#DC143C"), 
                         ColorTranslator.FromHtml("#FF1493"), 
                         ColorTranslator.FromHtml("#FF6347"), 
                         ColorTranslator.FromHtml("#4B0082"), 
                         ColorTranslator.FromHtml("#2F4F4F"), 
                         ColorTranslator.FromHtml("#191970"), 
                         ColorTranslator.FromHtml("#4682B4"), 
                         ColorTranslator.FromHtml("#008080"), 
                         ColorTranslator.FromHtml("#808000"), 
                         ColorTranslator.FromHtml("#00FA9A"),
                         ColorTranslator.FromHtml("#E0AFFF")
            };

            // Indexes 0 to 35 read the table directly.
            if (colors.Length > count)
            {
                return colors[count];
            }
            else
            {
                // Larger indexes are halved and reduced by one: 40 becomes 19, and 36 and 37 both
                // become 17. If the result is still past the table it is halved again and wrapped
                // by the modulo, so 100 becomes 49, then 23, and 1000 becomes 499, then 248, then
                // 32.
                count = (count / 2) - 1;
                if (count >= colors.Length)
                {
                    count = (count / 2) - 1;
                    return colors[count % colors.Length];
                }
                else
                    return colors[count];
            }

        }

        /// <summary>
        /// Символы для графиков
        /// </summary>
        /// <param name="sIndex">Индекс символа графика</param>
        /// <returns>Символ графика</returns>
        private SymbolType GetSymbolTypeByIndex(int sIndex)
        {
            // Eight symbols used in order by the measures builders, so neighbouring curves differ
            // in marker as well as color.
            SymbolType[] arrSymbolType = { SymbolType.Circle,
                                         SymbolType.Diamond,
                                         SymbolType.Plus,
                                         SymbolType.Square,
                                         SymbolType.Star,
                                         SymbolType.Triangle,
                                         SymbolType.TriangleDown,
                                         SymbolType.XCross };

            // Each branch subtracts a multiple of eight, so indexes 0 to 39 cycle through the
            // table like index % 8: index 19 falls in the third branch, becomes 19 - 16 = 3 and
            // gets Square.
            if (sIndex < arrSymbolType.Length)
            {
                return arrSymbolType[sIndex];
            }
            else if (sIndex >= arrSymbolType.Length &&
                     sIndex < (arrSymbolType.Length * 2))
            {
                sIndex -= arrSymbolType.Length;
                return arrSymbolType[sIndex];
            }
            else if (sIndex >= (arrSymbolType.Length * 2) &&
                     sIndex < (arrSymbolType.Length * 3))
            {
                sIndex -= (arrSymbolType.Length * 2);
                return arrSymbolType[sIndex];
            }
            else if (sIndex >= (arrSymbolType.Length * 3) &&
                     sIndex < (arrSymbolType.Length * 4))
            {
                sIndex -= (arrSymbolType.Length * 3);
                return arrSymbolType[sIndex];
            }
            else if (sIndex >= (arrSymbolType.Length * 4) &&
                     sIndex < (arrSymbolType.Length * 5))
            {
                sIndex -= (arrSymbolType.Length * 4);
                return arrSymbolType[sIndex];
            }
            else
            {
                // From 40 upward every index gets the third symbol, Plus.
                return arrSymbolType[2];
            }
        }

        /// <summary>
        /// Формирование графика с измерениями из пакета OCM
        /// </summary>
        public void CreateGraphMixedMesures(object dataTable1)
        {
            // The argument is cast straight to DataTable, so any other object throws
            // InvalidCastException. The table is read by position: column 1 must hold DateTime
            // values, column 2 may hold a VValueJ whose FirstSpan and LastSpan are compared, and
            // data columns start at 3; only columns whose Namespace contains "GR" become curves.
            DataTable dataTable = (DataTable)dataTable1;

            List<PointPairList> listPointPair = new List<PointPairList>();
            List<int> gColumns = new List<int>();
            // An empty table leaves the control untouched. This method does not clear the list box
            // or the drop-down first, so Check all and Uncheck all land at indexes 0 and 1, where
            // the ItemCheck handler expects them, only when the list box starts empty.
            if (dataTable.Rows.Count == 0) return;
            CurveVisibleCheckedListBox.Items.Add(ZGraphStrings.CheckAll);
            CurveVisibleCheckedListBox.Items.Add(ZGraphStrings.UncheckAll);

            for (int i = 3; i < dataTable.Columns.Count; i++)
            {
                if (dataTable.Columns[i].Namespace.Contains("GR"))
                {
                    PointPairList pointPairList = new PointPairList();
                    string name = ZGraphStrings.Measures + " - " + dataTable.Columns[i].ColumnName;
                    // The curve is only prepared here: it holds the new, still empty point list
                    // and lives in the menu item's Tag until OnMenuClick adds it to a pane. Color
                    // and symbol use i - 3, so the first data column gets entry 0 of each table.
                    LineItem curve = new LineItem(name, pointPairList, GetColor(i - 3), GetSymbolTypeByIndex(i - 3), 2.0f);
                    ToolStripMenuItem newMI = new ToolStripMenuItem(name, null,
                                                                    new EventHandler(OnMenuClick));
                    newMI.ForeColor = curve.Color;
                    newMI.Tag = curve;
                    // The name "C" plus the column index is the key that stops a column already
                    // present in the drop-down from being added a second time.
                    newMI.Name = "C" + i;
                    if (!toolStripDropDownButton1.DropDownItems.ContainsKey("C" + i))
                    {
                        // gColumns, listPointPair and the list box grow together, so
                        // listPointPair[j] holds the points of column gColumns[j], and when the
                        // list started empty, list item j + 2 names it.
                        gColumns.Add(i);
                        toolStripDropDownButton1.DropDownItems.Add(newMI);
                        listPointPair.Add(pointPairList);
                        CurveVisibleCheckedListBox.Items.Add(dataTable.Columns[i].ColumnName);
                    }
                }
            }

            // Existing panes are removed here and created again one per curve in OnMenuClick; zero
            // margin and zero pane gap stack those panes without space between them.
            zg1.MasterPane.PaneList.Clear();
            zg1.MasterPane.Margin.All = 0;
            zg1.MasterPane.InnerPaneGap = 0;


            // Rows that share a timestamp with the rows right after them are spread over the
            // following second, so every point gets its own X. Only adjacent rows are grouped;
            // equal times separated by another time stay equal.
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                List<int> temp = new List<int>();
                DateTime first = (DateTime)dataTable.Rows[i][1];
                for (int j = i; j < dataTable.Rows.Count; j++)
                {
                    DateTime second = (DateTime)dataTable.Rows[j][1];
                    if (first.CompareTo(second) == 0)
                    {
                        temp.Add(j);
                    }
                    else
                        break;
                }
                if (temp.Count > 1)
                {
                    double slice = 0;
                    foreach (int elem in temp)
                    {
                        DateTime dt = (DateTime)dataTable.Rows[elem][1];
                        // ItemArray returns a copy of all values; the time in it is changed and
                        // the whole array is written back to the row.
                        object[] items = dataTable.Rows[elem].ItemArray;
                        items[1] = dt.AddMilliseconds(slice);
                        dataTable.Rows[elem].ItemArray = items;
                        // The step is 999 / count in integer division, so three equal rows get
                        // offsets 0, 333 and 666 ms and seven rows get steps of 142 ms. Once
                        // shifted, the later rows of a run no longer equal their neighbours, so
                        // the outer loop does not spread them again.
                        slice += (999 / temp.Count);
                    }
                }
            }

            int matches = 0;
            double maxMinutes = 0;
            //определим максимально часто в данных
            if (dataTable.Rows.Count > 2)
            {
                // The gap between the first two rows is taken as the sampling step and is
                // confirmed once 50 later neighbour gaps agree with it; only then is its length in
                // minutes kept. Tables of two rows or fewer skip this detection.
                DataRow rowFirst = dataTable.Rows[0]; //берем первую строку
                DataRow rowSecond = dataTable.Rows[1]; //берем 2 строку
                DateTime dFirst = (DateTime)rowFirst[1]; //выбираем дату и время из первой строки
                DateTime dSecond = (DateTime)rowSecond[1]; //выбираем дату и время из 2 строки
                TimeSpan ts = dSecond - dFirst; //вычисляем разницу между ними 
                // Gaps are compared by their Minutes component (0 to 59), not by TotalMinutes, so
                // a 10-minute step also matches a gap of 1 hour 10 minutes. Example: a first gap
                // of 10 minutes and 50 later gaps with 10 in the Minutes part give maxMinutes 10;
                // with only 49 matches maxMinutes stays 0.
                for (int i = 1; (i + 1) < dataTable.Rows.Count; i++)
                {
                    DataRow rowHave = dataTable.Rows[i]; //берем строку и 
                    DataRow rowHaveNext = dataTable.Rows[i + 1]; //и следующую 
                    DateTime dHave = (DateTime)rowHave[1]; //выбираем дату и время из них 
                    DateTime dHaveNext = (DateTime)rowHaveNext[1];
                    //если между строками интервал совпадает с тем, что мы вычислели, то записываем в счетчик совпадения
                    if ((dHaveNext - dHave).Minutes == ts.Minutes)
                    {
                        matches += 1;
                        //берем только 50 совпадений
                        if (matches >= 50)
                        {
                            maxMinutes = ts.TotalMinutes; //расчитываем срезы 
                            break;
                        }
                    }
                }
            }
            //Если больше, то заменим 
            if (maxMinutes > _missingPointInterval)
                _missingPointInterval = (int)maxMinutes;

            // The field can only grow in the step above and keeps its value across calls: with the
            // default 5, a detected 10-minute step raises it to 10, while a detected 2-minute step
            // leaves it at 5. The loop below then turns each row into one point per curve.
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {

                DataRow row = dataTable.Rows[i];
                DateTime d = (DateTime)row[1];

                bool flag = false;
                DateTime date = new DateTime();

                // A gap to the next row of at least _missingPointInterval minutes adds, to every
                // curve, one point one second before the next row with Y double.MaxValue, which
                // ZedGraph treats as missing, so the line breaks across the gap. Example with an
                // interval of 5: rows at 10:00 and 10:20 add a break at 10:19:59. This runs before
                // the span test below, so skipped rows still mark gaps.
                if (i + 1 < dataTable.Rows.Count)
                {
                    DataRow row2 = dataTable.Rows[i + 1];
                    DateTime d2 = (DateTime)row2[1];
                    if ((d2 - d).TotalMinutes >= _missingPointInterval)
                    {
                        date = d2.AddSeconds(-1);
                        flag = true;
                    }
                    if (flag)
                    {
                        double time2 = XDate.CalendarDateToXLDate(date.Year, date.Month, date.Day, date.Hour,
                                                                  date.Minute, date.Second, date.Millisecond);

                        for (int j = 0; j < gColumns.Count; j++)
                        {
                            listPointPair[j].Add(time2, double.MaxValue);
                        }
                        flag = false;
                    }
                }

                // Rows whose column 2 is a VValueJ with FirstSpan different from LastSpan give no
                // data points.
                if (row[2] is VValueJ)
                {
                    VValueJ value1 = (VValueJ)row[2];
                    if (value1.FirstSpan != value1.LastSpan)
                        continue;
                }
                double time = XDate.CalendarDateToXLDate(d.Year, d.Month, d.Day, d.Hour,
                                                         d.Minute, d.Second, d.Millisecond);
                double number = 0;
                for (int j = 0; j < gColumns.Count; j++)
                {
                    int g_index = gColumns[j];
                    // Each graph column cell must hold a VValueJ; the cast throws otherwise.
                    VValueJ value = (VValueJ)row[g_index];
                    string tr = value.Value.ToString();

                    // TryParse uses the current culture; text it cannot read becomes a missing Y
                    // at this time, which breaks the line at that row instead of leaving the point
                    // out.
                    if (double.TryParse(value.Value.ToString(), out number))
                    {
                        listPointPair[j].Add(time, number);
                    }
                    else
                    {
                        listPointPair[j].Add(time, double.MaxValue);
                    }
                }

                // i / 100.0 equals i / 100 only when i is a multiple of 100 (0, 100, 200 ...), so
                // the message loop is pumped every 100 rows to keep the window responsive; other
                // UI events can run while the point lists are only partly filled.
                if (i / 100.0 == i / 100)
                {
                    Application.DoEvents();
                }
            }

            // Sorting is needed because each break point is added before the point of the row that
            // precedes it: rows at 10:00 and 10:20 append 10:19:59 first and 10:00 after it.
            foreach (PointPairList pair in listPointPair)
            {
                pair.Sort(SortType.XValues);
            }

            #region MaxMinRange
            // 
            // Определяем минимальное и максимальное значение по оси Х
            XAxisMaxMinValue.Clear();
            // XAxisMaxMinValue ends as [max, min], the order SetDefaultVisibleRange and the range
            // dialog read, and is taken from the first curve only. The backward scan stops at
            // index 1, so a max is stored only if some point after the first is not missing. With
            // no curves both entries are the current time.
            if (listPointPair.Count != 0)
            {
                double minX = 0;
                double maxX = 0;
                for (int i = listPointPair[0].Count - 1; i > 0; i--)
                {
                    if (!listPointPair[0][i].IsMissing)
                    {
                        maxX = listPointPair[0][i].X;
                        XAxisMaxMinValue.Add(maxX);
                        break;
                    }
                }
                for (int i = 0; i < listPointPair[0].Count; i++)
                {
                    if (!listPointPair[0][i].IsMissing)
                    {
                        minX = listPointPair[0][i].X;
                        XAxisMaxMinValue.Add(minX);
                        break;
                    }
                }

            }
            else
            {
                double max = XDate.DateTimeToXLDate(DateTime.Now);
                double min = XDate.DateTimeToXLDate(DateTime.Now);
                XAxisMaxMinValue.Add(min);
                XAxisMaxMinValue.Add(max);
            }
            #endregion
        }

        /// <summary>
        /// Формирование графика с показаниями из ориона
        /// </summary>
        /// <param name="dataTable">Таблица данних в</param>
        /// <param name="title">  Заголовок графика </param>
        public void CreateGraphLaunches(DataTable dataTable, string title)
        {
            // Rebuilds the chart from scratch: resets the pane and menus, remembers which curves
            // were checked, creates one curve per column flagged by IsValueGraph, fills the points
            // and finally re-checks the remembered curves, which draws them again. Column 1 must
            // hold DateTime values and data columns start at 2.
            XAxisMaxMinValue.Clear();
            // Очистка записей графиков в меню
            GraphPane pane = zg1.GraphPane;
            // zg1.GraphPane is the first pane of the master pane; only its curves are cleared
            // here, and any other panes stay as they are.
            pane.CurveList.Clear();
            zg1.Invalidate();

            #region Настройка внешнего вида Панели

            // Установить основной заголовок
            pane.Title.Text = title;
            pane.Title.FontSpec = new FontSpec("TimesNewRoman", 10.5f, Color.Blue, false, false, false);
            pane.Title.FontSpec.Border = new Border(false, System.Drawing.Color.Black, 1.0F);
            pane.Title.FontSpec.StringAlignment = System.Drawing.StringAlignment.Near;
            pane.Legend.Gap = 0.2f;// Расстояние между рамкой легенды и графиком
            pane.Margin.All = 0.4f;
            pane.Margin.Bottom = 1.0f;
            pane.IsFontsScaled = false;


            // Установка заголовков осей
            pane.XAxis.Title.Text = "";
            pane.XAxis.Scale.FontSpec = new FontSpec("TimesNewRoman", 10, Color.Black, false, false, false);
            pane.XAxis.Scale.FontSpec.Border = new Border(false, Color.Black, 1.0F);
            pane.XAxis.Scale.Format = "";
            pane.XAxis.Scale.LabelGap = 0.1f;
            // DateAsOrdinal spaces points by their position in the list and labels them with
            // dates; OnMenuClick switches to Date for starting-characteristics curves and back to
            // DateAsOrdinal when the last one is removed.
            pane.XAxis.Type = AxisType.DateAsOrdinal;


            pane.YAxis.Title.Text = "";
            pane.YAxis.Scale.FontSpec = new FontSpec("TimesNewRoman", 10, Color.Black, false, false, false);
            pane.YAxis.Scale.FontSpec.Angle = 90;
            pane.YAxis.Scale.FontSpec.IsDropShadow = false;
            pane.YAxis.Scale.FontSpec.Border = new Border(false, Color.Black, 1.0F);
            pane.YAxis.IsVisible = true;
            pane.YAxis.Scale.LabelGap = 0.4f;
            pane.YAxis.Scale.MaxAuto = true;
            pane.YAxis.Scale.MinAuto = true;

            pane.Legend.FontSpec = new FontSpec("TimesNewRoman", 10, Color.Black, false, false, false);
            pane.Legend.FontSpec.Border = new Border(false, Color.Black, 1.0F);


            // Установка параметров сетки
            // Основные линии сетки
            pane.XAxis.MajorGrid.IsVisible = true;
            pane.XAxis.MajorGrid.DashOn = 10;
            pane.XAxis.MajorGrid.DashOff = 5;


            pane.YAxis.MajorGrid.IsVisible = true;
            pane.YAxis.MajorGrid.DashOn = 10;
            pane.YAxis.MajorGrid.DashOff = 5;
            #endregion

            // Очищаем ToolStrip от любых участников графика кроме первых двух = (кнопка выбора кривых, разделитель )
            ToolStripMenuItem head = (ToolStripMenuItem)toolStripDropDownButton1.DropDownItems[0];
            // These casts rely on the layout from SetSelectForm. Clearing drops every earlier
            // curve item together with the LineItem in its Tag; curves already on the first pane
            // were cleared above.
            ToolStripSeparator razdel = (ToolStripSeparator)toolStripDropDownButton1.DropDownItems[1];
            toolStripDropDownButton1.DropDownItems.Clear();
            toolStripDropDownButton1.DropDownItems.Add(head);
            toolStripDropDownButton1.DropDownItems.Add(razdel);

            // Очистим буфер крыжиков
            CheckedGraphList.Clear();

            // Names of checked entries are saved before the list is emptied, so the same curves
            // can be re-checked once the new items exist.
            for (int i = 0; i < CurveVisibleCheckedListBox.Items.Count; i++)
            {
                string gr_name = (String)CurveVisibleCheckedListBox.Items[i];
                if (CurveVisibleCheckedListBox.CheckedItems.Contains(gr_name))
                    CheckedGraphList.Add(gr_name);
            }

            CurveVisibleCheckedListBox.Items.Clear();


            List<PointPairList> pointPair = new List<PointPairList>();

            List<int> vColumns = new List<int>();

            CurveVisibleCheckedListBox.Items.Add(ZGraphStrings.CheckAll);
            CurveVisibleCheckedListBox.Items.Add(ZGraphStrings.UncheckAll);

            // The outer index walks rows and is capped by both the row and the column count: with
            // 6 columns and 100 rows, rows 0 to 5 are inspected. A column becomes a curve when any
            // inspected row holds a VValueJ with IsValueGraph above 0 in it; the "C" key check
            // stops later rows from adding it again.
            for (int i = 0; i < dataTable.Columns.Count; i++)
            {
                // With zero rows this break fires at once, so the method goes on with no curves
                // and an X range of two copies of the current time.
                if (i > dataTable.Rows.Count - 1) break; //если столбцов в таблице больше, чем строк

                for (int j = 2; j < dataTable.Columns.Count; j++)
                {
                    if (dataTable.Rows.Count == 0) return; //если строк в таблице нету, то завершаем создание графика
                    if (dataTable.Rows[i][j] is VValueJ)
                    {
                        VValueJ temp = (VValueJ)dataTable.Rows[i][j];
                        if (temp.IsValueGraph > 0) //если кривая нужна для построения графика
                        {
                            if (dataTable.Rows[0][j].ToString() != null)
                            {
                                int ZOrder = 16777215 / dataTable.Columns.Count;
                                PointPairList pointPairList = new PointPairList();

                                // The menu text is the table name, " - ", and the column name,
                                // while the list box shows only the column name;
                                // CheckCurveVisibleCheckedListBoxItem and the ItemCheck handler
                                // pair them by that " - " suffix. The color comes from the raw
                                // column index j.
                                string name = dataTable.TableName + " - " + dataTable.Columns[j].ColumnName;
                                LineItem curve = new LineItem(name, pointPairList, GetColor(j),
                                    SymbolType.Triangle, 2.0f);

                                ToolStripMenuItem newMI = new ToolStripMenuItem(
                                    name,
                                    null,
                                    new EventHandler(OnMenuClick));
                                newMI.ForeColor = curve.Color;

                                newMI.Tag = curve;
                                newMI.Name = "C" + j;

                                if (!toolStripDropDownButton1.DropDownItems.ContainsKey("C" + j))
                                {
                                    vColumns.Add(j);
                                    toolStripDropDownButton1.DropDownItems.Add(newMI);
                                    pointPair.Add(pointPairList);
                                    CurveVisibleCheckedListBox.Items.Add(dataTable.Columns[j].ColumnName);
                                }
                            }
                        }
                    }
                }
            }

            // Collects the rows to plot. Rows whose column 2 is a VValueJ with unequal spans are
            // left out; rows whose column 2 holds anything else are kept, but every column from 2
            // on is replaced by a VValueJ of the text " 0 ".
            List<int> index_dt_row = new List<int>();

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow row = dataTable.Rows[i];
                if (row[2] is VValueJ)
                {
                    VValueJ value1 = (VValueJ)row[2];
                    if (value1.FirstSpan != value1.LastSpan)
                        continue;
                }
                else
                {
                    for (int j = 2; j < dataTable.Columns.Count; j++)
                    {
                        row[j] = new VValueJ(" 0 ", typeof(string));
                    }
                }
                index_dt_row.Add(i);
            }
            // Same millisecond spreading as in CreateGraphMixedMesures, but only over the kept
            // rows, so a skipped row between two equal times neither joins their run nor splits
            // it.
            for (int i = 0; i < index_dt_row.Count; i++)
            {
                DateTime first = (DateTime)dataTable.Rows[index_dt_row[i]][1];
                List<int> temp = new List<int>();
                for (int j = i; j < index_dt_row.Count; j++)
                {
                    if (first == (DateTime)dataTable.Rows[index_dt_row[j]][1])
                        temp.Add(index_dt_row[j]);
                    else
                        break;
                }
                if (temp.Count > 1)
                {
                    double slice = 0;
                    foreach (int elem in temp)
                    {
                        dataTable.Rows[elem][1] = ((DateTime)(dataTable.Rows[elem][1])).AddMilliseconds(slice);
                        slice += (999 / temp.Count);
                    }
                }
            }


            for (int i = 0; i < dataTable.Rows.Count; i++)
            {

                DataRow row = dataTable.Rows[i];
                if (row[2] is VValueJ)
                {
                    VValueJ value1 = (VValueJ)row[2];
                    if (value1.FirstSpan != value1.LastSpan)
                        continue;

                }
                DateTime d = (DateTime)dataTable.Rows[i][1];

                double time = XDate.CalendarDateToXLDate(d.Year, d.Month, d.Day, d.Hour,
                                                         d.Minute, d.Second, d.Millisecond);

                for (int j = 0; j < vColumns.Count; j++)
                {
                    int index = vColumns[j];
                    if (row[index] is VValueJ)
                    {
                        VValueJ value = (VValueJ)row[index];
                        String tr = value.Value.ToString();
                        double number = 0;
                        if (value.IsValueGraph > 0 && tr.Length > 0 && tr[0] != '!')
                        {
                            number = Convert.ToDouble(value.Value);
                            pointPair[j].Add(time, number);
                        }
                        else
                            pointPair[j].Add(Double.MaxValue, Double.MaxValue);
                    }
                }

                if (i / 100.0 == i / 100)
                {
                    Application.DoEvents();
                }
            }

            // Sorting by X puts the missing points, whose X is double.MaxValue, at the end of each
            // list.
            foreach (PointPairList pair in pointPair)
            {
                pair.Sort(SortType.XValues);
            }

            #region MaxMinRange
            // 
            // Определяем минимальное и максимальное значение по оси Х
            if (pointPair.Count != 0)
            {
                // X range as in CreateGraphMixedMesures: [max, min] taken from the first curve
                // only, skipping missing points.
                double min = Double.MaxValue;
                double minX = 0, maxX = 0;
                for (int i = pointPair[0].Count - 1; i > 0; i--)
                {
                    if (!pointPair[0][i].IsMissing)
                    {
                        maxX = pointPair[0][i].X;
                        XAxisMaxMinValue.Add(maxX);
                        break;
                    }
                }
                for (int i = 0; i < pointPair[0].Count; i++)
                {
                    if (!pointPair[0][i].IsMissing)
                    {
                        minX = pointPair[0][i].X;
                        XAxisMaxMinValue.Add(minX);
                        break;
                    }
                }

            }
            else
            {
                double max = XDate.DateTimeToXLDate(DateTime.Now);
                double min = XDate.DateTimeToXLDate(DateTime.Now);
                XAxisMaxMinValue.Add(min);
                XAxisMaxMinValue.Add(max);
            }
            #endregion

            // Restores the saved selection: for each saved name, the first item from index 2 whose
            // text occurs inside it is checked. SetItemChecked raises ItemCheck, which calls
            // OnMenuClick and draws the curve, so MI.Checked is already true when it is set below.
            // The drop-down item at the same index j is the match because both collections were
            // rebuilt in step.
            for (int i = 0; i < CheckedGraphList.Count; i++)
            {
                string savedGraphName = CheckedGraphList[i];
                for (int j = 2; j < CurveVisibleCheckedListBox.Items.Count; j++)
                {
                    string newGName = (String)(CurveVisibleCheckedListBox.Items[j]);
                    ToolStripMenuItem MI = (ToolStripMenuItem)toolStripDropDownButton1.DropDownItems[j];
                    if (savedGraphName.Contains(newGName))
                    {
                        int index = CurveVisibleCheckedListBox.Items.IndexOf(newGName);
                        CurveVisibleCheckedListBox.SetItemChecked(index, true);
                        MI.Checked = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Формирование графика с измерениями из файла Этолон ЭХФ
        /// </summary>
        public void CreateGraphMixedMesures_IxnomexEHF(DataTable dataTable)
        {

            // Same flow as CreateGraphMixedMesures with these differences: data columns start at
            // 2, rows with an empty time are skipped, text starting with '!' marks a missing
            // point, and the break interval is used as it stands instead of being detected from
            // the data.
            List<PointPairList> listPointPair = new List<PointPairList>();
            List<int> gColumns = new List<int>();

            // An empty table leaves the control untouched; as in CreateGraphMixedMesures the list
            // box and drop-down are not cleared first.
            if (dataTable.Rows.Count == 0)
                return;
            CurveVisibleCheckedListBox.Items.Add(ZGraphStrings.CheckAll);
            CurveVisibleCheckedListBox.Items.Add(ZGraphStrings.UncheckAll);
            for (int i = 2; i < dataTable.Columns.Count; i++)
            {
                if (dataTable.Columns[i].Namespace.Contains("GR"))
                {
                    // A column whose first-row value prints as " 0 " gets no curve.
                    if (dataTable.Rows[0][i].ToString() != null &&
                        dataTable.Rows[0][i].ToString() != " 0 ")
                    {
                        int ZOrder = 16777215 / dataTable.Columns.Count;
                        PointPairList pointPairList = new PointPairList();
                        string name = ZGraphStrings.Measures + " - " + dataTable.Columns[i].ColumnName;
                        // Color and symbol use i - 2, so the first data column again gets entry 0
                        // of each table.
                        LineItem curve = new LineItem(name, pointPairList,
                                                      GetColor(i - 2),
                                                      GetSymbolTypeByIndex(i - 2),
                                                      2.0f
                                                     );
                        ToolStripMenuItem newMI = new ToolStripMenuItem(
                            name,
                            null,
                            new EventHandler(OnMenuClick));
                        newMI.ForeColor = curve.Color;

                        newMI.Tag = curve;
                        newMI.Name = "C" + i;

                        if (!toolStripDropDownButton1.DropDownItems.ContainsKey("C" + i))
                        {
                            gColumns.Add(i);
                            toolStripDropDownButton1.DropDownItems.Add(newMI);
                            listPointPair.Add(pointPairList);
                            CurveVisibleCheckedListBox.Items.Add(dataTable.Columns[i].ColumnName);
                        }
                    }

                }

            }

            zg1.MasterPane.PaneList.Clear();
            zg1.MasterPane.Margin.All = 0;
            zg1.MasterPane.InnerPaneGap = 0;

            List<int> index_dt_row = new List<int>();

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {

                DataRow row = dataTable.Rows[i];
                // A DBNull time prints as an empty string, so rows without a time are skipped here
                // and in the point loop below.
                if (row[1].ToString() == "" || row[1] == null)
                    continue;
                if (row[2] is VValueJ)
                {
                    VValueJ value1 = (VValueJ)row[2];

                    if (value1.FirstSpan != value1.LastSpan)
                        continue;
                }
                else
                {
                    // Rows kept without a VValueJ in column 2 get the text "!###!" in every data
                    // column; the point loop treats text starting with '!' as a missing point.
                    for (int j = 2; j < dataTable.Columns.Count; j++)
                    {
                        row[j] = new VValueJ("!###!", typeof(String));
                    }
                }
                index_dt_row.Add(i);
            }

            // Millisecond spreading over the kept rows only, as in CreateGraphLaunches.
            for (int i = 0; i < index_dt_row.Count; i++)
            {
                DateTime first = (DateTime)dataTable.Rows[index_dt_row[i]][1];
                List<int> temp = new List<int>();
                for (int j = i; j < index_dt_row.Count; j++)
                {
                    DateTime second = (DateTime)dataTable.Rows[index_dt_row[j]][1];
                    if (first.CompareTo(second) == 0)
                    {
                        temp.Add(index_dt_row[j]);
                    }
                    else
                        break;
                }
                if (temp.Count > 1)
                {
                    double slice = 0;
                    foreach (int elem in temp)
                    {
                        DateTime dt = (DateTime)dataTable.Rows[elem][1];
                        object[] items = dataTable.Rows[elem].ItemArray;
                        items[1] = dt.AddMilliseconds(slice);
                        dataTable.Rows[elem].ItemArray = items;
                        slice += (999 / temp.Count);
                    }
                }
            }


            for (int i = 0; i < dataTable.Rows.Count; i++)
            {

                DataRow row = dataTable.Rows[i];
                if (row[1].ToString() == "" || row[1] == null)
                    continue;
                DateTime d = (DateTime)row[1];
                bool flag = false;
                DateTime date = new DateTime();

                // A break point is added only when the next row's time is a DateTime, so a
                // following row with a DBNull time never ends a segment.
                if (i + 1 < dataTable.Rows.Count && dataTable.Rows[i + 1][1] is DateTime)
                {
                    DataRow row2 = dataTable.Rows[i + 1];
                    DateTime d2 = (DateTime)row2[1];
                    if ((d2 - d).TotalMinutes >= _missingPointInterval)
                    {
                        date = d2.AddSeconds(-1);
                        flag = true;
                    }
                    if (flag)
                    {
                        double time2 = XDate.CalendarDateToXLDate(date.Year, date.Month, date.Day, date.Hour,
                                                                  date.Minute, date.Second, date.Millisecond);

                        for (int j = 0; j < gColumns.Count; j++)
                        {
                            listPointPair[j].Add(time2, Double.MaxValue);
                        }
                        flag = false;
                    }
                }

                if (row[2] is VValueJ)
                {
                    VValueJ value1 = (VValueJ)row[2];
                    if (value1.FirstSpan != value1.LastSpan)
                        continue;

                }

                double time = XDate.CalendarDateToXLDate(d.Year, d.Month, d.Day, d.Hour,
                                                         d.Minute, d.Second, d.Millisecond);
                double number = 0;
                for (int j = 0; j < gColumns.Count; j++)
                {
                    int g_index = gColumns[j];
                    VValueJ value = (VValueJ)row[g_index];

                    String tr = value.Value.ToString();
                    // Empty text or text starting with '!' adds a point with X and Y at
                    // double.MaxValue; text TryParse cannot read in the current culture adds
                    // nothing, so its neighbours are joined. Example: "12.5" plots 12.5 where the
                    // culture uses a dot as decimal separator, "abc" is left out, "!###!" becomes
                    // a missing point.
                    if (tr.Length > 0 && tr[0] != '!')
                    {
                        if (Double.TryParse(tr, out number))
                        {
                            listPointPair[j].Add(time, number);
                        }
                    }
                    else
                        listPointPair[j].Add(Double.MaxValue, Double.MaxValue);
                }

                if (i / 100.0 == i / 100)
                {
                    Application.DoEvents();
                }
            }

            foreach (PointPairList pair in listPointPair)
            {
                pair.Sort(SortType.XValues);
            }

            #region MaxMinRange
            // 
            // Определяем минимальное и максимальное значение по оси Х
            XAxisMaxMinValue.Clear();
            // Unlike the other builders, the range covers every curve. Each list is sorted, so
            // after dropping points with X double.MaxValue, max_v holds its earliest X and min_v
            // its latest; min takes the earliest and max the latest over all curves with more than
            // one such point. Example: curves spanning 10..20 and 5..15 give min 5 and max 20. If
            // no curve qualifies both stay 0.
            if (listPointPair.Count != 0)
            {
                bool flag = false;
                double min = 0, max = 0;
                for (int i = 0; i < listPointPair.Count; i++)
                {
                    List<PointPair> currentPPList = listPointPair[i].FindAll(pp => pp.X != Double.MaxValue);
                    if (currentPPList.Count > 1)
                    {
                        if (!flag)
                        {
                            min = currentPPList[0].X;
                            max = currentPPList[currentPPList.Count - 1].X;
                            flag = true;
                        }


                        double max_v = currentPPList[0].X;
                        double min_v = currentPPList[currentPPList.Count - 1].X;

                        if (min > max_v)
                            min = max_v;

                        if (max < min_v)
                            max = min_v;
                    }
                }
                // Stored as [max, min], the same order the other builders use.
                XAxisMaxMinValue.Add(max);
                XAxisMaxMinValue.Add(min);

            }
            else
            {
                double max = XDate.DateTimeToXLDate(DateTime.Now);
                double min = XDate.DateTimeToXLDate(DateTime.Now);
                XAxisMaxMinValue.Add(min);
                XAxisMaxMinValue.Add(max);
            }
            #endregion
        }

        /// <summary>
        /// Формирование графика основных характеристик из файла Этолон ЭХФ
        /// </summary>
        /// <param name="dataTable"> Таблица данных</param>
        /// <param name="title">  Заголовок графика </param>
        public void CreateGraphLaunches_IxnomexEHF(DataTable dataTable, string title)
        {
            // Same flow as CreateGraphLaunches with three differences: rows with an empty time are
            // skipped, columns whose first-row value prints as " 0 " get no curve, and values are
            // read with TryParse, so text that is not a number adds no point.
            XAxisMaxMinValue.Clear();
            ZedGraphControl zgc = zg1;

            // Очистка записей графиков в меню
            GraphPane pane = zgc.GraphPane;
            pane.CurveList.Clear();
            zg1.Invalidate();

            #region Настройка внешнего вида Панели

            // Установить основной заголовок
            pane.Title.Text = title;
            pane.Title.FontSpec = new FontSpec("TimesNewRoman", 10.5f, Color.Blue, false, false, false);
            pane.Title.FontSpec.Border = new Border(false, System.Drawing.Color.Black, 1.0F);
            pane.Title.FontSpec.StringAlignment = System.Drawing.StringAlignment.Near;
            pane.Legend.Gap = 0.2f;// Расстояние между рамкой легенды и графиком
            pane.Margin.All = 0.4f;
            pane.Margin.Bottom = 1.0f;
            pane.IsFontsScaled = false;


            // Установка заголовков осей
            pane.XAxis.Title.Text = "";
            pane.XAxis.Scale.FontSpec = new FontSpec("TimesNewRoman", 10, Color.Black, false, false, false);
            pane.XAxis.Scale.FontSpec.Border = new Border(false, Color.Black, 1.0F);
            pane.XAxis.Scale.Format = "";
            pane.XAxis.Scale.LabelGap = 0.1f;
            pane.XAxis.Type = AxisType.DateAsOrdinal;

            pane.YAxis.Title.Text = "";
            pane.YAxis.Scale.FontSpec = new FontSpec("TimesNewRoman", 10, Color.Black, false, false, false);
            pane.YAxis.Scale.FontSpec.Angle = 90;
            pane.YAxis.Scale.FontSpec.IsDropShadow = false;
            pane.YAxis.Scale.FontSpec.Border = new Border(false, Color.Black, 1.0F);
            pane.YAxis.IsVisible = true;
            pane.YAxis.Scale.LabelGap = 0.4f;
            pane.YAxis.Scale.MaxAuto = true;
            pane.YAxis.Scale.MinAuto = true;

            pane.Legend.FontSpec = new FontSpec("TimesNewRoman", 10, Color.Black, false, false, false);
            pane.Legend.FontSpec.Border = new Border(false, Color.Black, 1.0F);


            // Установка параметров сетки
            // Основные линии сетки
            pane.XAxis.MajorGrid.IsVisible = true;
            pane.XAxis.MajorGrid.DashOn = 10;
            pane.XAxis.MajorGrid.DashOff = 5;

            pane.YAxis.MajorGrid.IsVisible = true;
            pane.YAxis.MajorGrid.DashOn = 10;
            pane.YAxis.MajorGrid.DashOff = 5;
            #endregion

            // Очищаем ToolStrip от любых участников графика кроме первых двух = (кнопка выбора кривых, разделитель )
            ToolStripMenuItem head = (ToolStripMenuItem)toolStripDropDownButton1.DropDownItems[0];
            ToolStripSeparator razdel = (ToolStripSeparator)toolStripDropDownButton1.DropDownItems[1];
            toolStripDropDownButton1.DropDownItems.Clear();
            toolStripDropDownButton1.DropDownItems.Add(head);
            toolStripDropDownButton1.DropDownItems.Add(razdel);

            // Очистим буфер крыжиков
            CheckedGraphList.Clear();

            for (int i = 0; i < CurveVisibleCheckedListBox.Items.Count; i++)
            {
                string gr_name = (String)CurveVisibleCheckedListBox.Items[i];
                if (CurveVisibleCheckedListBox.CheckedItems.Contains(gr_name))
                    CheckedGraphList.Add(gr_name);
            }

            CurveVisibleCheckedListBox.Items.Clear();


            List<PointPairList> pointPair = new List<PointPairList>();

            List<int> vColumns = new List<int>();

            CurveVisibleCheckedListBox.Items.Add(ZGraphStrings.CheckAll);
            CurveVisibleCheckedListBox.Items.Add(ZGraphStrings.UncheckAll);

            for (int i = 0; i < dataTable.Columns.Count; i++)
            {
                if (i > dataTable.Rows.Count - 1) break; //если столбцов в таблице больше, чем строк

                for (int j = 2; j < dataTable.Columns.Count; j++)
                {
                    if (dataTable.Rows.Count == 0) return; //если строк в таблице нету, то завершаем создание графика

                    if (dataTable.Rows[i][j] is VValueJ)
                    {
                        VValueJ temp = (VValueJ)dataTable.Rows[i][j];
                        if (temp.IsValueGraph > 0) //если кривая нужна для построения графика
                        {
                            if (dataTable.Rows[0][j].ToString() != null &&
                                dataTable.Rows[0][j].ToString() != " 0 ")
                            {
                                int ZOrder = 16777215 / dataTable.Columns.Count;
                                PointPairList pointPairList = new PointPairList();

                                string name = dataTable.TableName + " - " + dataTable.Columns[j].ColumnName;
                                // Color uses j - 2 here, while CreateGraphLaunches uses j, so the
                                // same column gets different colors in the two builders.
                                LineItem curve = new LineItem(name, pointPairList,
                                                              GetColor(j - 2), SymbolType.Triangle, 2.0f
                                                             );

                                ToolStripMenuItem newMI = new ToolStripMenuItem(
                                    name,
                                    null,
                                    new EventHandler(OnMenuClick));
                                newMI.ForeColor = curve.Color;

                                newMI.Tag = curve;
                                newMI.Name = "C" + j;

                                if (!toolStripDropDownButton1.DropDownItems.ContainsKey("C" + j))
                                {
                                    vColumns.Add(j);
                                    toolStripDropDownButton1.DropDownItems.Add(newMI);
                                    pointPair.Add(pointPairList);
                                    CurveVisibleCheckedListBox.Items.Add(dataTable.Columns[j].ColumnName);
                                }
                            }
                        }
                    }

                }
            }

            List<int> index_dt_row = new List<int>();

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {

                DataRow row = dataTable.Rows[i];
                if (row[1].ToString() == "" || row[1] == null)
                    continue;
                if (row[2] is VValueJ)
                {
                    VValueJ value1 = (VValueJ)row[2];
                    if (value1.FirstSpan != value1.LastSpan)
                        continue;
                }
                else
                {
                    // Rows without a VValueJ in column 2 get " 0 " in every data column; that text
                    // does not start with '!' and TryParse reads it as 0, so such rows plot as
                    // zero when they pass the span test.
                    for (int j = 2; j < dataTable.Columns.Count; j++)
                    {
                        row[j] = new VValueJ(" 0 ", typeof(String));
                    }
                }
                index_dt_row.Add(i);
            }

            // Same millisecond spreading over the kept rows as in CreateGraphLaunches.
            for (int i = 0; i < index_dt_row.Count; i++)
            {
                String temp1 = dataTable.Rows[index_dt_row[i]][1].ToString();
                DateTime first = (DateTime)dataTable.Rows[index_dt_row[i]][1];
                List<int> temp = new List<int>();
                for (int j = i; j < index_dt_row.Count; j++)
                {
                    String temp2 = dataTable.Rows[index_dt_row[j]][1].ToString();
                    if (first == (DateTime)dataTable.Rows[index_dt_row[j]][1])
                        temp.Add(index_dt_row[j]);
                    else
                        break;
                }
                if (temp.Count > 1)
                {
                    double slice = 0;
                    foreach (int elem in temp)
                    {
                        dataTable.Rows[elem][1] = ((DateTime)(dataTable.Rows[elem][1])).AddMilliseconds(slice);
                        slice += (999 / temp.Count);
                    }
                }
            }

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {

                DataRow row = dataTable.Rows[i];
                if (row[1].ToString() == "" || row[1] == null)
                    continue;
                if (row[2] is VValueJ)
                {
                    VValueJ value1 = (VValueJ)row[2];
                    if (value1.FirstSpan != value1.LastSpan)
                        continue;
                }

                DateTime d = (DateTime)dataTable.Rows[i][1];

                double time = XDate.CalendarDateToXLDate(d.Year, d.Month, d.Day, d.Hour,
                                                         d.Minute, d.Second, d.Millisecond);
                for (int j = 0; j < vColumns.Count; j++)
                {
                    int index = vColumns[j];
                    if (row[index] is VValueJ)
                    {
                        VValueJ value = (VValueJ)row[index];
                        String tr = value.Value.ToString();
                        double number = 0;
                        // Empty text or text starting with '!' adds a missing point; text TryParse
                        // cannot read adds none. IsValueGraph is not rechecked per cell here, only
                        // when the curve was chosen.
                        if (tr.Length > 0 && tr[0] != '!')
                        {
                            if (Double.TryParse(tr, out number))
                            {                                
                                pointPair[j].Add(time, number);
                            }
                        }
                        else
                            pointPair[j].Add(Double.MaxValue, Double.MaxValue);
                           
                    }
                }

                if (i / 100.0 == i / 100)
                {
                    Application.DoEvents();
                }
            }

            foreach (PointPairList pair in pointPair)
            {
                pair.Sort(SortType.XValues);
            }

            #region MaxMinRange
            // 
            // Определяем минимальное и максимальное значение по оси Х
            if (pointPair.Count != 0)
            {
                // X range as in the other launches builder: [max, min] from the first curve only.
                double min = Double.MaxValue;
                double minX = 0, maxX = 0;
                for (int i = pointPair[0].Count - 1; i > 0; i--)
                {
                    if (!pointPair[0][i].IsMissing)
                    {
                        maxX = pointPair[0][i].X;
                        XAxisMaxMinValue.Add(maxX);
                        break;
                    }
                }
                for (int i = 0; i < pointPair[0].Count; i++)
                {
                    if (!pointPair[0][i].IsMissing)
                    {
                        minX = pointPair[0][i].X;
                        XAxisMaxMinValue.Add(minX);
                        break;
                    }
                }
            }
            else
            {
                double max = XDate.DateTimeToXLDate(DateTime.Now);
                double min = XDate.DateTimeToXLDate(DateTime.Now);
                XAxisMaxMinValue.Add(min);
                XAxisMaxMinValue.Add(max);
            }
            #endregion

            // Restores the saved selection as in CreateGraphLaunches; each SetItemChecked draws
            // the curve through ItemCheck and OnMenuClick.
            for (int i = 0; i < CheckedGraphList.Count; i++)
            {
                string savedGraphName = CheckedGraphList[i];
                for (int j = 2; j < CurveVisibleCheckedListBox.Items.Count; j++)
                {
                    string newGName = (String)(CurveVisibleCheckedListBox.Items[j]);
                    ToolStripMenuItem MI = (ToolStripMenuItem)toolStripDropDownButton1.DropDownItems[j];
                    if (savedGraphName.Contains(newGName))
                    {
                        int index = CurveVisibleCheckedListBox.Items.IndexOf(newGName);
                        CurveVisibleCheckedListBox.SetItemChecked(index, true);
                        MI.Checked = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Формирование графика с ПЭ из файла Этолон ЭХФ
        /// </summary>
        /// <param name="dataTable"> Таблица данных</param>
        /// <param name="title">  Заголовок графика </param>
        public void CreateGraphGraphNotes_IxnomexEHF(DataTable dataTable, string title)
        {
            // Draws a single curve whose X and Y are plain numbers rather than dates, read from
            // columns 1 and 2 of every row, which must both hold VValueJ values with numeric text.
            // The curve is named after _dataForGraphNotes.GraphNotesName, the same name
            // OnMenuClick uses to recognise it. XAxisMaxMinValue is left as it was.
            ZedGraphControl zgc = zg1;

            // Очистка записей графиков в меню
            GraphPane pane = zgc.GraphPane;
            pane.CurveList.Clear();
            zg1.Invalidate();
            // Removes the double-click slice handler, since X here is not a date; only
            // InitializeComponent subscribes it, so double-click markers stay off in this control
            // for whatever is built later.
            zg1.MouseDoubleClick -= new MouseEventHandler(zg1_MouseDoubleClick);
            #region Настройка внешнего вида Панели

            // Установить основной заголовок
            pane.Title.Text = title;
            pane.Title.FontSpec = new FontSpec("TimesNewRoman", 10.5f, Color.Blue, false, false, false);
            pane.Title.FontSpec.Border = new Border(false, System.Drawing.Color.Black, 1.0F);
            pane.Title.FontSpec.StringAlignment = System.Drawing.StringAlignment.Near;
            pane.Legend.Gap = 0.2f;// Расстояние между рамкой легенды и графиком
            pane.Margin.All = 0.4f;
            pane.Margin.Bottom = 1.0f;
            pane.IsFontsScaled = false;


            // Установка заголовков осей
            pane.XAxis.Title.Text = "";
            pane.XAxis.Scale.FontSpec = new FontSpec("TimesNewRoman", 10, Color.Black, false, false, false);
            pane.XAxis.Scale.FontSpec.Border = new Border(false, Color.Black, 1.0F);
            pane.XAxis.Scale.Format = "";
            pane.XAxis.Scale.LabelGap = 0.1f;
            pane.XAxis.Type = AxisType.DateAsOrdinal;


            pane.YAxis.Title.Text = "";
            pane.YAxis.Scale.FontSpec = new FontSpec("TimesNewRoman", 10, Color.Black, false, false, false);
            pane.YAxis.Scale.FontSpec.Angle = 90;
            pane.YAxis.Scale.FontSpec.IsDropShadow = false;
            pane.YAxis.Scale.FontSpec.Border = new Border(false, Color.Black, 1.0F);
            pane.YAxis.IsVisible = true;
            pane.YAxis.Scale.LabelGap = 0.4f;
            pane.YAxis.Scale.MaxAuto = true;
            pane.YAxis.Scale.MinAuto = true;

            pane.Legend.FontSpec = new FontSpec("TimesNewRoman", 10, Color.Black, false, false, false);
            pane.Legend.FontSpec.Border = new Border(false, Color.Black, 1.0F);


            // Установка параметров сетки
            // Основные линии сетки
            pane.XAxis.MajorGrid.IsVisible = true;
            pane.XAxis.MajorGrid.DashOn = 10;
            pane.XAxis.MajorGrid.DashOff = 5;


            pane.YAxis.MajorGrid.IsVisible = true;
            pane.YAxis.MajorGrid.DashOn = 10;
            pane.YAxis.MajorGrid.DashOff = 5;
            #endregion

            // Очищаем ToolStrip от любых участников графика кроме первых двух = (кнопка выбора кривых, разделитель )
            ToolStripMenuItem head = (ToolStripMenuItem)toolStripDropDownButton1.DropDownItems[0];
            ToolStripSeparator razdel = (ToolStripSeparator)toolStripDropDownButton1.DropDownItems[1];
            toolStripDropDownButton1.DropDownItems.Clear();
            toolStripDropDownButton1.DropDownItems.Add(head);
            toolStripDropDownButton1.DropDownItems.Add(razdel);

            // Очистим буфер крыжиков
            CheckedGraphList.Clear();

            for (int i = 0; i < CurveVisibleCheckedListBox.Items.Count; i++)
            {
                string gr_name = (String)CurveVisibleCheckedListBox.Items[i];
                if (CurveVisibleCheckedListBox.CheckedItems.Contains(gr_name))
                    CheckedGraphList.Add(gr_name);
            }

            CurveVisibleCheckedListBox.Items.Clear();


            List<PointPairList> pointPair = new List<PointPairList>();


            CurveVisibleCheckedListBox.Items.Add(ZGraphStrings.CheckAll);
            CurveVisibleCheckedListBox.Items.Add(ZGraphStrings.UncheckAll);

            PointPairList pointPairList = new PointPairList();
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow row = dataTable.Rows[i];
                // Commas become dots and parsing uses the invariant culture, so "12,5" and "12.5"
                // both read as 12.5; text that is still not a number throws FormatException. Rows
                // are not filtered by span here.
                double time = Convert.ToDouble(((VValueJ)row[1]).Value.ToString().Replace(',', '.'), CultureInfo.InvariantCulture);
                double value = Convert.ToDouble(((VValueJ)row[2]).Value.ToString().Replace(',', '.'), CultureInfo.InvariantCulture);
                pointPairList.Add(time, value);
            }
            string name = _dataForGraphNotes.GraphNotesName;
            LineItem curve = new LineItem(name, pointPairList,
                                          GetColor(4), SymbolType.Triangle, 2.0f
                                          );
            ToolStripMenuItem newMI = new ToolStripMenuItem(
                name,
                null,
                new EventHandler(OnMenuClick));
            newMI.ForeColor = curve.Color;

            newMI.Tag = curve;
            // Unlike the column builders, the menu item is named after the curve rather than "C"
            // plus a column index.
            newMI.Name = _dataForGraphNotes.GraphNotesName;

            toolStripDropDownButton1.DropDownItems.Add(newMI);
            CurveVisibleCheckedListBox.Items.Add(name);
            // The new item sits at list index 2 and drop-down index 2; checking it raises
            // ItemCheck, which calls OnMenuClick and draws the curve right away with a Linear X
            // axis.
            CurveVisibleCheckedListBox.SetItemChecked(2, true);



            // Saved names are matched the same way as in the other builders; with one curve only
            // index 2 can match.
            for (int i = 0; i < CheckedGraphList.Count; i++)
            {
                string savedGraphName = CheckedGraphList[i];
                for (int j = 2; j < CurveVisibleCheckedListBox.Items.Count; j++)
                {
                    string newGName = (String)(CurveVisibleCheckedListBox.Items[j]);
                    ToolStripMenuItem MI = (ToolStripMenuItem)toolStripDropDownButton1.DropDownItems[j];
                    if (savedGraphName.Contains(newGName))
                    {
                        int index = CurveVisibleCheckedListBox.Items.IndexOf(newGName);
                        CurveVisibleCheckedListBox.SetItemChecked(index, true);
                        MI.Checked = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds one curve per table of ft.DataSetTrends, named after the table. X comes from
        /// column 3, which must hold a boxed int, and Y from column 4, which must hold a boxed
        /// double; the unboxing casts throw for any other type. Menu items get no Name, so the "C"
        /// duplicate check of the other builders does not apply and every table is listed.
        /// XAxisMaxMinValue is not updated.
        /// </summary>
        public void CreateGraphFastTrends(DataForFastTrends ft, string nametrand)
        {
            DataSet dataTrends = ft.DataSetTrends;
            // Очистка записей графиков в меню
            GraphPane pane = zg1.GraphPane;
            pane.CurveList.Clear();
            zg1.Invalidate();

            #region Настройка внешнего вида Панели

            // Установить основной заголовок
            pane.Title.Text = ZGraphStrings.FastTrends + nametrand;
            pane.Title.FontSpec = new FontSpec("Arial", 14, Color.Red, true, false, false);
            pane.IsFontsScaled = false;


            // Установка заголовков осей
            pane.XAxis.Title.Text = "";
            pane.YAxis.Title.Text = "";

            pane.YAxis.Scale.FontSpec = new FontSpec("Arial", 10, Color.Black, false, false, false);
            pane.YAxis.Scale.FontSpec.Angle = 90;
            pane.YAxis.Scale.FontSpec.Border = new Border(false, Color.Black, 1.0f);
            pane.XAxis.Type = AxisType.DateAsOrdinal;

            pane.XAxis.Scale.FontSpec = new FontSpec("Arial", 10, Color.Black, false, false, false);
            pane.XAxis.Scale.FontSpec.Border = new Border(false, Color.Black, 1.0f);

            pane.Legend.FontSpec = new FontSpec("Arial", 10, Color.Black, false, false, false);
            pane.Legend.FontSpec.Border = new Border(false, Color.Black, 1.0f);
            #endregion

            // Лакальные служебные переменные
            List<PointPairList> pointPair = new List<PointPairList>();

            List<int> vColumns = new List<int>();

            // Очищаем ToolStrip от любых участников графика кроме первых двух = (кнопка выбора кривых, разделитель )
            ToolStripMenuItem head = (ToolStripMenuItem)toolStripDropDownButton1.DropDownItems[0];
            ToolStripSeparator razdel = (ToolStripSeparator)toolStripDropDownButton1.DropDownItems[1];
            toolStripDropDownButton1.DropDownItems.Clear();
            toolStripDropDownButton1.DropDownItems.Add(head);
            toolStripDropDownButton1.DropDownItems.Add(razdel);

            // Очистим буфер крыжиков
            CheckedGraphList.Clear();
            // Same saving of checked names as the other builders, read here straight from
            // CheckedItems.
            for (int i = 0; i < CurveVisibleCheckedListBox.CheckedItems.Count; i++)
            {
                object gr_name = CurveVisibleCheckedListBox.CheckedItems[i];
                CheckedGraphList.Add((String)gr_name);
            }

            CurveVisibleCheckedListBox.Items.Clear();
            CurveVisibleCheckedListBox.Items.Add(ZGraphStrings.CheckAll);
            CurveVisibleCheckedListBox.Items.Add(ZGraphStrings.UncheckAll);
            for (int j = 0; j < dataTrends.Tables.Count; j++)
            {

                PointPairList pointPairList = new PointPairList();
                string name = dataTrends.Tables[j].TableName;
                String ColumnNameX = dataTrends.Tables[j].Columns[0].ColumnName;
                string name1 = dataTrends.Tables[j].TableName;
                int ZOrder = 16777215 / dataTrends.Tables.Count;
                // Color follows the table index, so table 0 gets the first color of the table.
                LineItem curve = new LineItem(name1, pointPairList, GetColor(j), SymbolType.Triangle, 2.0f);

                ToolStripMenuItem newMI = new ToolStripMenuItem(name1, null, new EventHandler(OnMenuClick));
                newMI.ForeColor = curve.Color;
                newMI.Tag = curve;

                toolStripDropDownButton1.DropDownItems.Add(newMI);
                pointPair.Add(pointPairList);

                CurveVisibleCheckedListBox.Items.Add(dataTrends.Tables[j].TableName);
            }

            int g = 0;
            foreach (DataTable dt in dataTrends.Tables)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {

                    DataRow row = dt.Rows[i];

                    // The int is widened to double for X.
                    double time = ((int)row[3]);

                    pointPair[g].Add(time, (double)(row[4]));


                    // The test uses the table counter g, not the row index, so it holds on every
                    // row of table 0 (and of tables 100, 200 ...) and on no row of the other
                    // tables.
                    if (g / 100.0 == g / 100)
                    {
                        Application.DoEvents();
                    }
                }
                g++;
            }

            foreach (PointPairList pair in pointPair)
            {
                pair.Sort(SortType.XValues);
            }


            // As in the other builders, each re-checked item raises ItemCheck, which draws its
            // curve through OnMenuClick.
            int p = 2;
            for (int i = 0; i < CheckedGraphList.Count; i++)
            {
                string savedGraphName = CheckedGraphList[i];
                for (int j = 2; j < CurveVisibleCheckedListBox.Items.Count; j++)
                {
                    string newGName = (String)(CurveVisibleCheckedListBox.Items[j]);
                    ToolStripMenuItem MI = (ToolStripMenuItem)toolStripDropDownButton1.DropDownItems[j];
                    if (savedGraphName.Contains(newGName))
                    {
                        int index = CurveVisibleCheckedListBox.Items.IndexOf(newGName);
                        CurveVisibleCheckedListBox.SetItemChecked(index, true);
                        MI.Checked = true;
                        p += 1;
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// Проставляет крыжик в checkedListBox "Отображаемый тренд"
        /// </summary>
        /// <param name="itemName">Имя тренда который нужно выбрать</param>
        private void CheckCurveVisibleCheckedListBoxItem(string itemName)
        {
            // Checks every item from index 2 whose text equals itemName or is its part after " -
            // ": "Measures - U1" checks item "U1". All matches are checked, not only the first.
            // Each SetItemChecked that changes a state raises ItemCheck; when called from
            // OnMenuClick the menu item has already been flipped, so that handler finds nothing
            // left to do.
            for (int i = 2; i < CurveVisibleCheckedListBox.Items.Count; i++)
            {
                object item = CurveVisibleCheckedListBox.Items[i];
                if (itemName == (String)item || itemName.EndsWith(" - " + (String)item))
                {
                    int index = CurveVisibleCheckedListBox.Items.IndexOf(item);
                    CurveVisibleCheckedListBox.SetItemChecked(index, true);
                }
            }
        }

        /// <summary>
        /// Убирает крыжик в checkedListBox "Отображаемый тренд"
        /// </summary>
        /// <param name="itemName">Имя тренда которое нужно убрать</param>
        private void UnCheckCurveVisibleCheckedListBoxItem(string itemName)
        {
            // Does nothing when no item is checked; otherwise it uses the same matching as
            // CheckCurveVisibleCheckedListBoxItem and unchecks every hit.
            if (CurveVisibleCheckedListBox.CheckedItems.Count > 0)
            {
                for (int i = 2; i < CurveVisibleCheckedListBox.Items.Count; i++)
                {
                    object item = CurveVisibleCheckedListBox.Items[i];
                    if (itemName == (String)item || itemName.EndsWith(" - " + (String)item))
                    {
                        int index = CurveVisibleCheckedListBox.Items.IndexOf(item);
                        CurveVisibleCheckedListBox.SetItemChecked(index, false);
                    }
                }
            }
        }

        /// <summary>
        /// Авто наложение крыжиков в меню ToolStrip при выборе кривых
        /// </summary>
        private void CurveVisibleCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Item 0 is Check all. Unless LAUNCHES_FLAG is set it first ticks OneYAxesCheckBox,
            // whose handler merges the panes into one, so every curve switched on by the loop goes
            // into that shared pane. The loop uses drop-down index i as list index i, which holds
            // because both carry the same two fixed entries before the curves.
            if (e.Index == 0)
            {
                if (!LAUNCHES_FLAG)
                {
                    OneYAxesCheckBox.Checked = true;
                }
                for (int i = 2; i < toolStripDropDownButton1.DropDownItems.Count; i++)
                {
                    ToolStripMenuItem MI = toolStripDropDownButton1.DropDownItems[i] as ToolStripMenuItem;

                    if (MI != null)
                        if (MI.Text != ZGraphStrings.TrendsSetting)
                            CurveVisibleCheckedListBox.SetItemChecked(i, true);
                }
                // Check all and Uncheck all exclude each other.
                CurveVisibleCheckedListBox.SetItemChecked(1, false);
            }
            else if (e.Index == 1)
            {
                // Item 1 is Uncheck all: each curve item is unchecked, which removes its curve
                // through the nested ItemCheck, and then the single-pane mode is turned off, which
                // moves the remaining curves of the first pane into separate panes.
                CurveVisibleCheckedListBox.SetItemChecked(0, false);
                for (int i = 2; i < toolStripDropDownButton1.DropDownItems.Count; i++)
                {
                    ToolStripMenuItem MI = toolStripDropDownButton1.DropDownItems[i] as ToolStripMenuItem;

                    if (MI != null)
                        if (MI.Text != ZGraphStrings.TrendsSetting)
                            CurveVisibleCheckedListBox.SetItemChecked(i, false);
                }
                OneYAxesCheckBox.Checked = false;
            }
            else if (e.Index > 1)
            {
                // A curve item: the two bulk entries are cleared, then the matching menu item is
                // found by the same text rule as CheckCurveVisibleCheckedListBoxItem. ItemCheck
                // runs before the item's state changes, so e.NewValue gives the target state.
                CurveVisibleCheckedListBox.SetItemChecked(0, false);
                CurveVisibleCheckedListBox.SetItemChecked(1, false);



                for (int i = 2; i < toolStripDropDownButton1.DropDownItems.Count; i++)
                {
                    ToolStripMenuItem MI = toolStripDropDownButton1.DropDownItems[i] as ToolStripMenuItem;

                    if (MI != null)
                        if (MI.Text != ZGraphStrings.TrendsSetting)
                        {
                            object item = CurveVisibleCheckedListBox.Items[e.Index];
                            bool isItem = MI.Text == (String)item || MI.Text.EndsWith(" - " + (String)item);

                            // Checking an item whose curve is hidden: OnMenuClick flips MI.Checked
                            // to true and draws the curve. Only the first matching menu item is
                            // handled.
                            if (isItem && !MI.Checked && e.NewValue == CheckState.Checked)
                            {
                                // Крыжика у соответсвующей кривой нету, но мы его поставили и должна отобразится кривая в окне построения графика
                                MI.Checked = false;
                                OnMenuClick(MI, null);
                                return;
                            }
                            // Unchecking an item whose curve is shown: OnMenuClick flips
                            // MI.Checked to false and removes the curve.
                            if (isItem && MI.Checked && e.NewValue == CheckState.Unchecked)
                            {
                                // крыжик у соответсвующей кривой есть, но мы его убрали и должна пропасть кривая из окна построения графика
                                MI.Checked = true;
                                OnMenuClick(MI, null);
                                return;
                            }
                        }
                }
            }
        }

        #region Наложения крыжика на меню toolStrip
        /// <summary>
        /// Наложение крыжика на меню toolStrip или снятие в нём же
        /// </summary>
        /// <param name="sender">ToolStripItem- элемент меню ToolStrip</param>      
        private void OnMenuClick(object sender,
                                EventArgs e)
        {
            // Toggles one curve. The LineItem in MI.Tag is replaced by the curve actually added to
            // a pane, so the next click removes that same object. The label picks the branch:
            // starting characteristics, the graph-notes name, or measures and journal entries.
            ToolStripMenuItem MI = (ToolStripMenuItem)sender;
            LineItem curve = (LineItem)MI.Tag;

            MasterPane masterPane = zg1.MasterPane;

            // All three names refer to the same first pane; they only label the three branches.
            GraphPane pane1 = zg1.GraphPane;
            GraphPane pane2 = zg1.GraphPane;
            GraphPane pane3 = zg1.GraphPane;

            // The flip comes first so the branches, and the ItemCheck events they cause through
            // the list box, see the new state.
            MI.Checked = !MI.Checked;

            #region Первый график
            if (curve.Label.Text.Contains(ZGraphStrings.StartingCharacteristics))
            {
                if (MI.Checked)
                {
                    CheckCurveVisibleCheckedListBoxItem(curve.Label.Text);
                    pane1.XAxis.Scale.Format = ZGraphStrings.DateTimeFormat;
                    pane1.XAxis.Scale.Format = "";
                    pane1.XAxis.Scale.LabelGap = 0.1f;
                    // The two Format assignments above end at an empty format; the axis switches
                    // to Date so points are spaced by real time rather than by position.
                    pane1.XAxis.Type = AxisType.Date;

                    #region Start Curve
                    // AddCurve makes a new LineItem on the pane from the prepared curve's label,
                    // points, color and symbol, then the current line width and symbol size are
                    // applied.
                    curve = pane1.AddCurve(curve.Label.Text,
                                           curve.Points, curve.Color,
                                           curve.Symbol.Type);
                    curve.Line.Width = _lineWidth;
                    curve.Symbol.Size = _symbolSize;
                    curve.Line.IsAntiAlias = true;
                    MI.Tag = curve;
                    #endregion
                }

                if (!MI.Checked)
                {
                    // удаление кривой Start Curve 
                    if (pane1.CurveList.Count == 1)
                    {
                        // When this is the only curve on the pane, the axis goes back to the
                        // DateAsOrdinal set by the launches builders.
                        pane1.XAxis.Scale.Format = "";
                        pane1.XAxis.Scale.LabelGap = 0.1f;
                        pane1.XAxis.Type = AxisType.DateAsOrdinal;

                    }
                    UnCheckCurveVisibleCheckedListBoxItem(curve.Label.Text);

                    bool flag = pane1.CurveList.Remove(curve);
                }
            }
            #endregion

            #region Второй график
            // The curve from CreateGraphGraphNotes_IxnomexEHF gets a Linear X axis and axis titles
            // taken from columns 1 and 2 of the graph-notes table.
            if (curve.Label.Text.Contains(_dataForGraphNotes.GraphNotesName))
            {
                if (MI.Checked)
                {
                    CheckCurveVisibleCheckedListBoxItem(curve.Label.Text);
                    pane2.XAxis.Scale.Format = "";
                    pane2.XAxis.Scale.LabelGap = 0.1f;
                    pane2.XAxis.Type = AxisType.Linear;
                    pane2.XAxis.Title.Text = _dataForGraphNotes.DataTableGraphNotes.Columns[1].ColumnName;
                    pane2.YAxis.Title.Text = _dataForGraphNotes.DataTableGraphNotes.Columns[2].ColumnName;
                    #region Start Curve
                    curve = pane2.AddCurve(curve.Label.Text,
                                           curve.Points, curve.Color,
                                           curve.Symbol.Type);
                    curve.Line.Width = _lineWidth;
                    curve.Symbol.Size = _symbolSize;
                    curve.Line.IsAntiAlias = true;
                    MI.Tag = curve;
                    PointPairList ggg = (PointPairList)curve.Points;
                    #endregion
                }

                if (!MI.Checked)
                {
                    // удаление кривой Start Curve 
                    if (pane2.CurveList.Count == 1)
                    {
                        // Removing the last notes curve puts back DateAsOrdinal.
                        pane2.XAxis.Scale.Format = "";
                        pane2.XAxis.Scale.LabelGap = 0.1f;
                        pane2.XAxis.Type = AxisType.DateAsOrdinal;

                    }
                    UnCheckCurveVisibleCheckedListBoxItem(curve.Label.Text);

                    bool flag = pane2.CurveList.Remove(curve);
                }
            }
            #endregion

            #region Третий график
            // Measures and journal curves. When the single-Y-axis box is clear, each curve gets
            // its own pane, tagged with its label so removal can find it; otherwise the curve
            // joins the first pane.
            if (curve.Label.Text.Contains(ZGraphStrings.Measures) ||
                curve.Label.Text.Contains(ZGraphStrings.Journal) ||
                curve.Label.Text.Contains(
                    ZGraphStrings.Measures.ToLower()))
            {
                if (MI.Checked)
                {

                    if (!OneYAxesCheckBox.Checked)
                    {
                        // Наложение крыжика в меню Toolstrip
                        CheckCurveVisibleCheckedListBoxItem(curve.Label.Text);

                        #region 3 Графиков
                        // This styling matches InitGraphPane, which
                        // OneYAxesCheckBox_CheckedChanged uses when it splits curves into panes; a
                        // change to one should go to the other as well.
                        GraphPane pane = new GraphPane();

                        pane.Tag = curve.Label.Text;
                        pane.Legend.Gap = 0.2f;
                        pane.Margin.All = 0.4f;
                        pane.Margin.Bottom = 1.0f;
                        pane.IsFontsScaled = false;

                        curve = pane.AddCurve(curve.Label.Text, curve.Points, curve.Color, curve.Symbol.Type);
                        curve.Line.Width = _lineWidth;
                        curve.Symbol.Size = _symbolSize;
                        curve.Line.IsAntiAlias = true;
                        MI.Tag = curve;

                        pane.Title.Text = "";
                        pane.Title.FontSpec = new FontSpec("TimesNewRoman", 10, Color.Red, true, false, false);
                        pane.Border = new Border(false, Color.Black, 1.0F);
                        // Подписи по осям
                        pane.XAxis.Title.Text = "";
                        pane.XAxis.Scale.FontSpec = new FontSpec("TimesNewRoman", 11.5f, Color.Black, false, false, false);
                        pane.XAxis.Scale.FontSpec.Border = new Border(false, Color.Black, 1.0F);
                        pane.XAxis.Scale.FontSpec.IsDropShadow = false;

                        pane.XAxis.Scale.Format = ZGraphStrings.DateTimeFormat;
                        pane.XAxis.Scale.LabelGap = 0.1f;
                        pane.XAxis.Type = AxisType.Date;


                        pane.YAxis.Title.Text = "";
                        pane.YAxis.Scale.FontSpec = new FontSpec("TimesNewRoman", 11.5f, Color.Black, false, false, false);
                        pane.YAxis.Scale.FontSpec.Angle = 90;
                        pane.YAxis.Scale.FontSpec.IsDropShadow = false;
                        pane.YAxis.Scale.FontSpec.Border = new Border(false, Color.Black, 1.0F);
                        pane.YAxis.Scale.LabelGap = 0.0f;
                        pane.YAxis.Scale.MaxAuto = true;
                        pane.YAxis.Scale.MinAuto = true;

                        pane.Legend.FontSpec = new FontSpec("TimesNewRoman", 11.5f, Color.Black, false, false, false);
                        pane.Legend.FontSpec.Border = new Border(false, Color.Black, 1.0F);


                        // Установка параметров сетки
                        // Основные линии сетки
                        pane.XAxis.MajorGrid.IsVisible = true;
                        pane.XAxis.MajorGrid.Color = Color.Black;
                        pane.XAxis.MajorGrid.DashOn = 3;
                        pane.XAxis.MajorGrid.DashOff = 1;
                        pane.XAxis.MajorGrid.PenWidth = 0.5f;


                        pane.YAxis.MajorGrid.IsVisible = true;
                        pane.YAxis.MajorGrid.Color = Color.Black;
                        pane.YAxis.MajorGrid.DashOn = 3;
                        pane.YAxis.MajorGrid.DashOff = 1;
                        pane.YAxis.MajorGrid.PenWidth = 0.5f;
                        pane.YAxis.MajorGrid.IsZeroLine = false;

                        // A new pane starts with the X limits of the first pane, then
                        // SetDefaultVisibleRange resets every pane to the stored data range, which
                        // needs two values in XAxisMaxMinValue.
                        if (masterPane.PaneList.Count > 0)
                        {
                            GraphPane u = masterPane.PaneList[0];
                            pane.XAxis.Scale.Max = u.XAxis.Scale.Max;
                            pane.XAxis.Scale.Min = u.XAxis.Scale.Min;
                        }
                        masterPane.Add(pane);
                        SetDefaultVisibleRange();
                        zg1.AxisChange();
                        zg1.Invalidate();
                        using (Graphics g = this.CreateGraphics())
                        {
                            // SingleColumn stacks the panes vertically; the layout needs a
                            // Graphics, borrowed from the control and released by the using block.
                            masterPane.SetLayout(g, PaneLayout.SingleColumn);
                        }
                        #endregion
                    }
                    else//MasterPane 
                    {
                        // Single-pane mode: the curve joins the first pane and shares its Y axis.
                        curve = pane3.AddCurve(curve.Label.Text,
                                               curve.Points, curve.Color,
                                               curve.Symbol.Type);
                        curve.Line.Width = _lineWidth;
                        curve.Symbol.Size = _symbolSize;
                        curve.Line.IsAntiAlias = true;
                        MI.Tag = curve;
                    }
                }

                if (!MI.Checked)
                {
                    if (!OneYAxesCheckBox.Checked)
                    {
                        // 3 Графика
                        for (int i = 0; i < masterPane.PaneList.Count; i++)
                        {
                            // Снятие соответсвующего крыжика в checkedListBox_Curves
                            UnCheckCurveVisibleCheckedListBoxItem(curve.Label.Text);

                            // Panes are found by the label stored in Tag when they were created; a
                            // Tag containing the label counts as a match.
                            string a1 = (string)masterPane.PaneList[i].Tag;
                            string a2 = curve.Label.Text;

                            int p = a1.IndexOf(a2);
                            if (p != -1)
                            {
                                masterPane.PaneList.RemoveAt(i);
                            }
                        }

                        using (Graphics g = this.CreateGraphics())
                        {
                            masterPane.SetLayout(g, PaneLayout.SingleColumn);
                        }
                    }
                    else
                    {
                        // MasterPane

                        UnCheckCurveVisibleCheckedListBoxItem(curve.Label.Text);
                        // In single-pane mode the curve is found by its label, so this works even
                        // when the pane holds a different LineItem object with the same label.
                        int a = pane3.CurveList.IndexOf(curve.Label.Text);
                        if (a != -1)
                        {
                            int index = pane3.CurveList.IndexOf(curve.Label.Text);
                            pane3.CurveList.RemoveAt(index);
                        }
                    }
                }
            }
            #endregion
            // The curve handled last gets a white symbol fill, then the axes are recomputed and
            // the chart is repainted.
            curve.Symbol.Fill = new Fill(Color.White);
            zg1.AxisChange();
            zg1.Invalidate();
        }
        #endregion

        #region Линия по кнопке CurrentTime

        /// <summary>
        /// Lazily created placeholder: a white, unlabelled line at Y 0 from now to one day later,
        /// since XDate values count days. Its empty label is the same mark the slice code uses, so
        /// get_select_point can return its X and the marker clean-up removes it.
        /// </summary>
        private LineItem DefaultCurve
        {
            get
            {
                if (defaultCurve == null)
                {
                    ZedGraphControl zgc = zg1;
                    GraphPane pane = zgc.GraphPane;

                    PointPairList pointsDefault = new PointPairList();
                    double zzz = XDate.DateTimeToXLDate(DateTime.Now);
                    pointsDefault.Add(zzz, 0);
                    pointsDefault.Add(zzz + 1, 0);

                    defaultCurve = new LineItem("", pointsDefault,
                                                Color.White, SymbolType.Triangle, 2.0f);
                }
                return defaultCurve;
            }
            set
            {
                defaultCurve = value;
            }
        }
        /// <summary>
        /// Убирает/добавляет линию по кпопке CurrentTime
        /// </summary>
        private void CurrentTimeOnChart()
        {
            // Removes every copy of the placeholder from the first pane, then, only if that pane
            // has no Y axis and no curves, adds a Y axis and puts the placeholder on it.
            ZedGraphControl zgc = zg1;
            GraphPane graphPane = zgc.GraphPane;

            int NewYAxisIndex = 0; //индекс новой оси

            while (graphPane.CurveList.Remove(DefaultCurve)) ;

            if (graphPane.YAxisList.Count == 0)
            {
                NewYAxisIndex = graphPane.AddYAxis("");
                if (graphPane.CurveList.Count == 0)
                {
                    LineItem newCurve = null;

                    // The field is set at this point because the DefaultCurve getter ran in the
                    // Remove loop above.
                    newCurve = defaultCurve;

                    // DefaultCurve then holds the pane's own curve, so the next call removes that
                    // object.
                    DefaultCurve = graphPane.AddCurve(newCurve.Label.Text,
                                                      newCurve.Points,
                                                      newCurve.Color, newCurve.Symbol.Type);
                    DefaultCurve.YAxisIndex = NewYAxisIndex;
                    zgc.AxisChange();
                    zgc.Invalidate();
                }
            }
        }

#endregion

        #region Выбор цвета глобальных трендов

        /// <summary>
        /// Shows the SelTrends dialog listing every menu item of the curve drop-down, then applies
        /// its result: each row's color goes to both the menu text and the curve, and a check box
        /// that disagrees with its menu item toggles the curve through OnMenuClick.
        /// </summary>
        private void OnMenuClick2(object sender,
                                          EventArgs e)
        {
            Form myForm = new Form();
            SelTrends mPanel = new SelTrends();
            mPanel.Dock = DockStyle.Fill;
            myForm.Controls.Add(mPanel);
            myForm.StartPosition = FormStartPosition.CenterParent;
            myForm.MaximizeBox = false;
            myForm.MinimizeBox = false;
            myForm.Text = ZGraphStrings.ChangeTrendsColor;
            // The height starts at 0 and grows by each row's height plus 2, capped at 500: rows of
            // 24 pixels add 26 each, so 20 curves reach the cap. Items for which AddMI returns
            // null add nothing.
            myForm.Height = 0;
            for (int i = 0; i < toolStripDropDownButton1.DropDownItems.Count; i++)
            {
                if (toolStripDropDownButton1.DropDownItems[i] is ToolStripMenuItem)
                {
                    Control smedia = mPanel.AddMI((ToolStripMenuItem)toolStripDropDownButton1.DropDownItems[i]);
                    if (smedia == null)
                        continue;
                    myForm.Height += smedia.Height + 2;
                    if (myForm.Height > 500)
                        myForm.Height = 500;
                }
            }
            myForm.Icon = Resources.activity_monitor2;
            myForm.ShowDialog(zg1);
            for (int i = 0; i < mPanel.GetMI().Count; i++)
            {
                // Every control from GetMI must be a CheckSurf whose Tag is a menu item, whose own
                // Tag is the curve.
                Control cb = mPanel.GetMI()[i];
                CheckSurf csurf = (CheckSurf)cb;
                LineItem curve = (LineItem)((ToolStripMenuItem)csurf.Tag).Tag;


                ((ToolStripMenuItem)csurf.Tag).ForeColor = csurf.CurvColor;
                // Once OnMenuClick has drawn the curve the Tag holds the pane's curve, so the new
                // color shows at the next repaint.
                curve.Color = csurf.CurvColor;
                // Если установлен крыжик, но в checkedListBox1 соответсвующего крыжика нету, то добавляем его
                if (csurf.CurvCheck && !((ToolStripMenuItem)csurf.Tag).Checked)
                {
                    object item = ((ToolStripMenuItem)csurf.Tag).Name.ToString();
                    CheckCurveVisibleCheckedListBoxItem((string)item);
                    ((ToolStripMenuItem)csurf.Tag).Checked = false;
                    // MI.Checked is false here, so OnMenuClick flips it to true and draws the
                    // curve.
                    OnMenuClick(csurf.Tag, null);
                }
                // Если НЕ установлен крыжик, но в checkedListBox1 имеется соответсвующий крыжик, то убираем его
                if (((ToolStripMenuItem)csurf.Tag).Checked && !csurf.CurvCheck)
                {
                    object item = ((ToolStripMenuItem)csurf.Tag).Name.ToString();
                    UnCheckCurveVisibleCheckedListBoxItem((string)item);
                    ((ToolStripMenuItem)csurf.Tag).Checked = true;
                    // MI.Checked is true here, so OnMenuClick flips it to false and removes the
                    // curve.
                    OnMenuClick(csurf.Tag, null);
                }
            }
            // The form is disposed only after all values have been read back from its panel.
            myForm.Dispose();
            zg1.AxisChange();
            zg1.Invalidate();
        }

        #endregion

        private void zg1_DoubleClick(object sender, EventArgs e)
        {

        }

        #region Графическая панель инструментов

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Flips the button and copies its state to the point-value tooltip.
            toolStripButton1.Checked = !toolStripButton1.Checked;
            if (toolStripButton1.Checked)
                zg1.IsShowPointValues = true;
            else
                zg1.IsShowPointValues = false;
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            // Flips the button and copies its state to the cursor-value display.
            toolStripButton2.Checked = !toolStripButton2.Checked;
            if (toolStripButton2.Checked)
                zg1.IsShowCursorValues = true;
            else
                zg1.IsShowCursorValues = false;
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            // Undoes every zoom step of the first pane.
            zg1.ZoomOutAll(zg1.GraphPane);
        }

        /// <summary>
        /// Saves the whole master pane as a JPEG. For the export the first pane's title is swapped
        /// for a line built from the file header, and it is put back afterwards whether the dialog
        /// was confirmed or cancelled.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            string nameOfInit = string.Empty;
            string nameTitle = string.Empty;
            int flaggraph = 0;

            if (_projectBlock != null && _orionInfo == null)
            {
                // The suggested file name joins the place, node, hole and serial number fields of
                // the header.
                nameOfInit = "М-е" + _projectBlock.ImHead.Place + " Куст" + _projectBlock.ImHead.Node + " Скв" +
                             _projectBlock.ImHead.Hole + " СУ№" + _projectBlock.ImHead.SerialNum;

                nameTitle = String.Format(ImageInfoStrings.Field + ": {0:d}; " +
                             ImageInfoStrings.Node + ": {1:d}; " +
                             ImageInfoStrings.Hole + ": {2:d}; " +
                             ImageInfoStrings.SU_SerialNumber + ": {3:d}; " +
                             ImageInfoStrings.SU_Name + ": {4:d}",
                            _projectBlock.ImHead.Place,
                            _projectBlock.ImHead.Node,
                            _projectBlock.ImHead.Hole,
                            _projectBlock.ImHead.SerialNum,
                            _projectBlock.Beus.IDD.DeviceName);

            }
            else if (_projectBlock == null && _orionInfo != null)
            {
                nameOfInit = "М-е" + _orionInfo.Field + " Куст" + _orionInfo.Cluster + " Скв" + _orionInfo.Well +
                             " СУ№" + _orionInfo.SerialNumberSU;

                nameTitle = String.Format(ImageInfoStrings.Field + ": {0:d}; " +
                             ImageInfoStrings.Node + ": {1:d}; " +
                             ImageInfoStrings.Hole + ": {2:d}; " +
                             ImageInfoStrings.SU_SerialNumber + ": {3:d}; " +
                             ImageInfoStrings.SU_Name + ": {4:d}",
                             _orionInfo.Field,
                             _orionInfo.Cluster,
                             _orionInfo.Well,
                             _orionInfo.SerialNumberSU,
                             _orionInfo.DeviceName);

            }
            else
            {
                nameOfInit = "chart ";
            }
            Bitmap myBitmap = null;
            string oldTitle = null;
            FontSpec oldTitleFont = null;

            if (zg1.MasterPane.PaneList.Count > 0)
            {
                GraphPane graphPane = zg1.MasterPane.PaneList[0];
                if (nameTitle != string.Empty)
                {
                    oldTitle = graphPane.Title.Text;
                    oldTitleFont = graphPane.Title.FontSpec;
                    graphPane.Title.Text = nameTitle;
                    graphPane.Title.FontSpec = new FontSpec("Arial", 16, Color.Black, true, false, false);
                }
                if (graphPane.CurveList.Count > 0)
                {
                    CurveItem curve = graphPane.CurveList[0];
                    // The first curve's label is appended with '/' replaced by '-', since '/'
                    // cannot appear in a Windows file name: "Measures - U/I" becomes "Measures -
                    // U-I".
                    nameOfInit = nameOfInit + " " + curve.Label.Text.Replace('/', '-');
                }
            }

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "(*.jpeg)|*.jpeg";
            dlg.FileName = nameOfInit;
            dlg.Title = ZGraphStrings.SaveChartAs;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                MasterPane masterPane2 = zg1.MasterPane;
                // The image is rendered at 1920 by 1200 pixels and 300 dpi, independent of the
                // control's size on screen.
                myBitmap = zg1.MasterPane.GetImage(1920, 1200, 300);

                string fName = dlg.FileName;
                myBitmap.Save(fName, System.Drawing.Imaging.ImageFormat.Jpeg);
                myBitmap.Dispose();
            }
            dlg.Dispose();
            if (zg1.MasterPane.PaneList.Count > 0)
            {
                GraphPane graphPane = zg1.MasterPane.PaneList[0];
                if (nameTitle != string.Empty)
                {
                    graphPane.Title.Text = oldTitle;
                    graphPane.Title.FontSpec = oldTitleFont;
                }
            }
        }

        private void toolStripButton5_Click(object sender, EventArgs e)
        {

        }

        private void toolStripButton7_Click(object sender, EventArgs e)
        {

        }

        private void toolStripButton6_Click(object sender, EventArgs e)
        {

        }
        #endregion

        private void toolStripDropDownButton1_Click(object sender, EventArgs e)
        {
            // Before the curve menu opens, curves with an empty label are removed from every pane;
            // those are the slice markers from zg1_MouseDoubleClick and set_select_point, and the
            // DefaultCurve placeholder carries the same mark. Any pane holding a curve also loses
            // its text objects, which are the marker labels.
            MasterPane masterPane = zg1.MasterPane;

            for (int i = 0; i < masterPane.PaneList.Count; i++)
            {
                GraphPane u = masterPane.PaneList[i];

                for (int jj = 0; jj < u.CurveList.Count; jj++)
                {
                    CurveItem g8 = u.CurveList[jj];
                    bool erase = string.Equals(g8.Label.Text, "", StringComparison.Ordinal);
                    if (erase)
                    {
                        u.CurveList.RemoveAt(jj);
                        u.GraphObjList.Clear();
                    }
                    u.GraphObjList.Clear();
                }
            }

        }

        private void zg1_ZoomEvent(ZedGraphControl sender, ZoomState oldState, ZoomState newState)
        {
            // Holds Y zoom within bounds: a clone of the first pane gets the oldest state on the
            // zoom stack, and if the current Y span is more than 1000 times larger or smaller than
            // that one, one zoom step is undone. Example: an original span of 100 zoomed to 0.05
            // is below 0.1 and is undone. With an empty stack the clone matches the pane and
            // nothing happens.
            GraphPane graphpane = sender.GraphPane;
            GraphPane graphpane1 = graphpane.Clone();

            if (graphpane.ZoomStack.Count > 0)
            {
                graphpane.ZoomStack[0].ApplyState(graphpane1);
            }

            double z1 = (graphpane1.YAxis.Scale.Max - graphpane1.YAxis.Scale.Min);
            double z2 = (graphpane.YAxis.Scale.Max - graphpane.YAxis.Scale.Min);
            if (z2 > z1 * 1000)
            {
                sender.ZoomOut(graphpane);
            }
            if (z2 < z1 / 1000)
            {
                sender.ZoomOut(graphpane);
            }
        }

        private void zg1_ScrollDoneEvent(ZedGraphControl sender, ScrollBar scrollBar, ZoomState oldState, ZoomState newState)
        {

        }

        private void zg1_ScrollProgressEvent(ZedGraphControl sender, ScrollBar scrollBar, ZoomState oldState, ZoomState newState)
        {

        }

        private void zg1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // NearestTol is set on ZedGraph's static defaults, so the 10-pixel search radius is
            // shared by all panes.
            ZedGraph.GraphPane.Default.NearestTol = 10;
            int Index; //индекс точки

            MasterPane masterPane3 = zg1.MasterPane;
            // Old markers and their labels go first, as in toolStripDropDownButton1_Click.
            for (int i = 0; i < masterPane3.PaneList.Count; i++)
            {
                GraphPane u = masterPane3.PaneList[i];

                for (int jj = 0; jj < u.CurveList.Count; jj++)
                {
                    CurveItem g8 = u.CurveList[jj];
                    bool erase = string.Equals(g8.Label.Text, "", StringComparison.Ordinal);
                    if (erase)
                    {
                        u.CurveList.RemoveAt(jj);
                        u.GraphObjList.Clear();
                    }
                    u.GraphObjList.Clear();
                }
            }
            for (int i = 0; i < masterPane3.PaneList.Count; i++)
            {
                GraphPane u = masterPane3.PaneList[i];
                CurveItem curve;
                // The clicked point's index is stored for the context menu, and a marker is drawn
                // in every pane at that same index of its first curve, so markers line up in time
                // only when the first curves share X values at that index.
                bool res = u.FindNearestPoint(e.Location, out curve, out Index);
                if (res)
                {
                    Intersection_Point_Index = Index;
                    for (int p = 0; p < masterPane3.PaneList.Count; p++)
                    {
                        GraphPane uu = masterPane3.PaneList[p];

                        IPointList lista = uu.CurveList[0].Points;
                        // Panes whose first curve is empty or shorter than the index are skipped,
                        // as are points whose X converts to a negative year.
                        if (lista.Count == 0 || Index >= lista.Count)
                        {
                            continue;
                        }
                        PointPairList list = (PointPairList)lista;

                        PointPair pt_end1 = list[Index];
                        int year_end;
                        int month_end;
                        int day_end;
                        int hour_end;
                        int minute_end;
                        int second_end;
                        int millisecond_end;
                        XDate.XLDateToCalendarDate(pt_end1.X, out year_end, out month_end, out day_end,
                            out hour_end, out minute_end, out second_end, out millisecond_end);
                        if (year_end < 0)
                            continue;
                        // The Y scale is widened by 100 only while the two end values are read and
                        // then restored, so the vertical marker reaches 100 units past the visible
                        // range at both ends.
                        uu.YAxis.Scale.Min = uu.YAxis.Scale.Min - 100;
                        uu.YAxis.Scale.Max = uu.YAxis.Scale.Max + 100;
                        // The empty label marks this curve as a slice marker for get_select_point
                        // and the clean-up code.
                        LineItem curve1 = uu.AddCurve("",
                                                      new double[] { pt_end1.X, pt_end1.X },
                                                      new double[] { uu.YAxis.Scale.Min, uu.YAxis.Scale.Max },
                                                      Color.Black, SymbolType.Circle);
                        uu.YAxis.Scale.Min = uu.YAxis.Scale.Min + 100;
                        uu.YAxis.Scale.Max = uu.YAxis.Scale.Max - 100;
                        curve1.Line.IsVisible = true;
                        curve1.Symbol.Fill.Color = Color.Blue;
                        curve1.Symbol.Fill.Type = FillType.Solid;
                        curve1.Symbol.Size = _symbolSize;
                        curve1.Line.Width = _lineWidth;

                        // XDate splits X back into calendar parts; the label shows that date in
                        // the current culture's format above the Y value.
                        DateTime dateTime = new DateTime(year_end, month_end, day_end, hour_end, minute_end, second_end, millisecond_end);
                        string text = dateTime.ToString();
                        double minDistance = 0;
                        // The label sits one minute right of the marker on curves with 100 or more
                        // points and one second right otherwise, and 1% above the value: a value
                        // of 250 puts it at 252.5.
                        if (list.Count >= 100)
                        {
                            DateTime dateTime2 = dateTime.AddMinutes(1);
                            minDistance = XDate.CalendarDateToXLDate(dateTime2.Year, dateTime2.Month, dateTime2.Day,
                                                                 dateTime2.Hour, dateTime2.Minute, dateTime2.Second, dateTime2.Millisecond);
                        }
                        if (list.Count < 100)
                        {
                            DateTime dateTime2 = dateTime.AddSeconds(1);
                            minDistance = XDate.CalendarDateToXLDate(dateTime2.Year, dateTime2.Month, dateTime2.Day,
                                                                 dateTime2.Hour, dateTime2.Minute, dateTime2.Second, dateTime2.Millisecond);
                        }
                        TextObj text1 = new TextObj(text + "\n" + pt_end1.Y.ToString(), minDistance, pt_end1.Y + (pt_end1.Y / 100),
                                                     CoordType.AxisXYScale, AlignH.Left, AlignV.Center);
                        text1.ZOrder = ZOrder.A_InFront;

                        // Align the Text to the chart center
                        text1.Location.AlignH = AlignH.Center;
                        text1.Location.AlignV = AlignV.Bottom;
                        // Set the font properties
                        text1.FontSpec = new FontSpec("TimesNewRoman", 10, Color.Black, false, false, false);

                        // Set the text box fill properties
                        text1.FontSpec.Fill = new Fill(Color.White, Color.LightGreen, 45.0F);

                        // Since the angle is set to +45, we don't want the border to show up
                        text1.FontSpec.Border.IsVisible = false;
                        uu.GraphObjList.Add(text1);
                    }
                }
                zg1.AxisChange();
                zg1.Refresh();
            }


        }

        /// <summary>
        /// Срез по клику на чарте
        /// </summary>
        /// <returns></returns>
        public double get_select_point()
        {
            // Returns the X of the first point of the first unlabelled curve, which is the slice
            // marker's time; -10101010 means no pane or no marker. The DefaultCurve placeholder
            // also has an empty label and is found the same way.
            MasterPane masterPane2 = zg1.MasterPane;
            if (masterPane2 == null)
                return -10101010;
            if (masterPane2.PaneList.Count == 0)
                return -10101010;

            for (int i = 0; i < masterPane2.PaneList.Count; i++)
            {
                GraphPane u = masterPane2.PaneList[i];

                for (int jj = 0; jj < u.CurveList.Count; jj++)
                {
                    CurveItem g8 = u.CurveList[jj];
                    bool erase = string.Equals(g8.Label.Text, "", StringComparison.Ordinal);
                    if (erase)
                    {
                        return g8.Points[0].X;
                    }
                }
            }
            return -10101010;
        }

        /// <summary>
        /// Установить на чарт выбранный срез
        /// </summary>
        /// <param name="X_Point"></param>
        public void set_select_point(double X_Point)
        {
            // Draws slice markers at a given X: old markers are removed, then each pane's first
            // curve, which must exist and hold a PointPairList, supplies the Y of the last point
            // whose X equals X_Point exactly, or 0 when none does.
            MasterPane masterPane3 = zg1.MasterPane;
            if (masterPane3 == null)
                return;
            if (masterPane3.PaneList.Count == 0)
                return;
            for (int i = 0; i < masterPane3.PaneList.Count; i++)
            {
                GraphPane u = masterPane3.PaneList[i];

                for (int jj = 0; jj < u.CurveList.Count; jj++)
                {
                    CurveItem g8 = u.CurveList[jj];
                    bool erase = string.Equals(g8.Label.Text, "", StringComparison.Ordinal);
                    if (erase)
                    {
                        u.CurveList.RemoveAt(jj);
                        u.GraphObjList.Clear();
                    }
                }
            }

            for (int i = 0; i < masterPane3.PaneList.Count; i++)
            {
                GraphPane uu = masterPane3.PaneList[i];

                IPointList lista = uu.CurveList[0].Points;
                PointPairList list = (PointPairList)lista;
                double mess = 0;

                for (int j = 0; j < list.Count; j++)
                {
                    if (list[j].X == X_Point)
                    {
                        mess = list[j].Y;

                    }
                }
                PointPair pt_end1 = new PointPair(X_Point, mess);
                // Same temporary widening as in zg1_MouseDoubleClick, so the marker line runs 100
                // units past both ends of the Y scale.
                uu.YAxis.Scale.Min = uu.YAxis.Scale.Min - 100;
                uu.YAxis.Scale.Max = uu.YAxis.Scale.Max + 100;
                LineItem curve1 = uu.AddCurve("",
                                              new double[] { pt_end1.X, pt_end1.X },
                                              new double[] { uu.YAxis.Scale.Min, uu.YAxis.Scale.Max },
                                              Color.Black, SymbolType.Circle);
                uu.YAxis.Scale.Min = uu.YAxis.Scale.Min + 100;
                uu.YAxis.Scale.Max = uu.YAxis.Scale.Max - 100;
                curve1.Line.IsVisible = true;
                curve1.Symbol.Fill.Color = Color.Blue;
                curve1.Symbol.Fill.Type = FillType.Solid;
                curve1.Symbol.Size = _symbolSize;
                curve1.Line.Width = _lineWidth;

                int year_end;
                int month_end;
                int day_end;
                int hour_end;
                int minute_end;
                int second_end;
                int millisecond_end;
                XDate.XLDateToCalendarDate(pt_end1.X, out year_end, out month_end, out day_end,
                                           out hour_end, out minute_end, out second_end, out millisecond_end);

                DateTime dateTime = new DateTime(year_end, month_end, day_end, hour_end, minute_end, second_end, millisecond_end);
                string text = dateTime.ToString();
                double minDistance = 0;
                if (list.Count >= 100)
                {
                    DateTime dateTime2 = dateTime.AddMinutes(1);
                    minDistance = XDate.CalendarDateToXLDate(dateTime2.Year, dateTime2.Month, dateTime2.Day,
                                                             dateTime2.Hour, dateTime2.Minute, dateTime2.Second, dateTime2.Millisecond);
                }
                if (list.Count < 100)
                {
                    DateTime dateTime2 = dateTime.AddSeconds(1);
                    minDistance = XDate.CalendarDateToXLDate(dateTime2.Year, dateTime2.Month, dateTime2.Day,
                                                             dateTime2.Hour, dateTime2.Minute, dateTime2.Second, dateTime2.Millisecond);
                }
                // Here the label sits 0.5 above the value rather than 1% above it: an exact match
                // with Y 37 gives a label with the date and 37 placed at Y 37.5.
                TextObj text1 = new TextObj(text + "\n" + pt_end1.Y.ToString(),
                                            minDistance, pt_end1.Y + (0.5),
                                             CoordType.AxisXYScale, AlignH.Left, AlignV.Center);
                text1.ZOrder = ZOrder.A_InFront;

                // Align the Text to the chart center
                text1.Location.AlignH = AlignH.Center;
                text1.Location.AlignV = AlignV.Bottom;
                // Set the font properties
                text1.FontSpec = new FontSpec("TimesNewRoman", 10, Color.Black, false, false, false);

                // Set the text box fill properties
                text1.FontSpec.Fill = new Fill(Color.White, Color.PowderBlue, 45.0F);

                // Since the angle is set to +45, we don't want the border to show up
                text1.FontSpec.Border.IsVisible = false;
                uu.GraphObjList.Add(text1);

            }
        }

        /// <summary>
        /// Построение контекстного меню графика
        /// </summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="menuStrip">Меню</param>
        /// <param name="mousePt">Положение мыши</param>
        /// <param name="objState">Состояние объекта под курсором</param>
        private void zg1_ContextMenuBuilder(ZedGraphControl sender, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            //удаляем стандартный пункт меню
            menuStrip.Items.RemoveAt(7);

            //добавляем разделитель
            ToolStripSeparator sep1 = new ToolStripSeparator();
            // ZedGraph's default menu must have at least eight items for the removal above; a
            // separator takes the freed position.
            menuStrip.Items.Insert(7, sep1);

            //добавляем новое меню
            if (LAUNCHES_FLAG == false)
            {
                // Range, preview and save commands appear only when LAUNCHES_FLAG is false.
                this.AddToolStripMenuItem(menuStrip);
                ToolStripSeparator sep2 = new ToolStripSeparator();
                menuStrip.Items.Add(sep2);
            }

            // The same tspSyncAxisZoom instance is added on every build, so its Checked state
            // carries over from one menu to the next.
            menuStrip.Items.Add(this.tspSyncAxisZoom);
            ToolStripSeparator sep3 = new ToolStripSeparator();
            menuStrip.Items.Add(sep3);

            if (Intersection_Point_Index == -1)
                return;
            else
            {
                // After a double-click slice, one line per curve is added for each visible grid
                // column from index 3 whose name occurs in the curve's menu text, showing that
                // curve's point at the stored index: its time and its Y with three decimals, so
                // 12.34567 shows as 12.346. A GroupingGrid without visible columns lists nothing.
                MasterPane masterPane = zg1.MasterPane;
                GraphPane pane = masterPane.PaneList[0];
                for (int i = 3; i < GroupingGrid.TableDescriptor.VisibleColumns.Count; i++)
                {
                    for (int j = 2; j < toolStripDropDownButton1.DropDownItems.Count; j++)
                    {
                        GridVisibleColumnDescriptor temp = GroupingGrid.TableDescriptor.VisibleColumns[i];
                        if (toolStripDropDownButton1.DropDownItems[j].Text.IndexOf(temp.Name) != -1)
                        {
                            CurveItem curve = (CurveItem)toolStripDropDownButton1.DropDownItems[j].Tag;
                            IPointList list = curve.Points;
                            PointPairList list1 = (PointPairList)list;
                            // Curves shorter than the stored index are skipped, as are points
                            // whose X converts to a negative year.
                            if (Intersection_Point_Index >= list1.Count)
                                continue;
                            PointPair pt_end1 = list1[Intersection_Point_Index];

                            int year_end;
                            int month_end;
                            int day_end;
                            int hour_end;
                            int minute_end;
                            int second_end;
                            int millisecond_end;
                            XDate.XLDateToCalendarDate(pt_end1.X, out year_end, out month_end, out day_end,
                                                       out hour_end, out minute_end, out second_end, out millisecond_end);

                            if (year_end < 0)
                                continue;
                            DateTime dateTime = new DateTime(year_end, month_end, day_end, hour_end, minute_end, second_end, millisecond_end);
                            string text = dateTime.ToString();

                            ToolStripMenuItem newMI = new ToolStripMenuItem();
                            newMI.Text = toolStripDropDownButton1.DropDownItems[j].Text + ". " + ZGraphStrings.DateTime + text + ZGraphStrings.Value + pt_end1.Y.ToString("F3");
                            newMI.ForeColor = curve.Color;

                            menuStrip.Items.Add(newMI);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Инициализация пункта меню синхронизации масштабирования под осям X
        /// </summary>
        private void InitSyncAxisZoomToolStripMenuItem()
        {
            // tspSyncAxisZoom is created by its field initializer, which runs before the
            // constructor body. Synchronized X zoom starts on, matching the item's check mark.
            this.tspSyncAxisZoom.Text = ZGraphStrings.SyncronizeAxisZoom;
            this.tspSyncAxisZoom.Name = "SyncAxisZoomToolStripMenuItem";
            this.tspSyncAxisZoom.Click += new System.EventHandler(this.tspSyncAxisZoom_Click);
            this.tspSyncAxisZoom.Checked = true;
            this.zg1.IsSynchronizeXAxes = true;
            this.zg1.AxisChange();
            this.zg1.Refresh();
        }

        /// <summary>
        /// Добавить пункты меню в контекстное меню
        /// </summary>
        /// <param name="menuStrip">Контекстное меню графика</param>
        private void AddToolStripMenuItem(ContextMenuStrip menuStrip)
        {
            // Adds the range and preview commands and puts a save command that uses
            // toolStripButton4_Click in place of ZedGraph's item at index 1.
            ToolStripMenuItem tspDefRange = new ToolStripMenuItem();
            tspDefRange.Text = ZGraphStrings.ShowAllMeasures;
            tspDefRange.Click += new EventHandler(tspDefaultRange_Click);
            menuStrip.Items.Add(tspDefRange);

            ToolStripMenuItem tspSelectVisibleRange = new ToolStripMenuItem();
            tspSelectVisibleRange.Text = ZGraphStrings.SetTimePeriod;
            tspSelectVisibleRange.Click += new EventHandler(tspSelectVisibleRange_Click);
            menuStrip.Items.Add(tspSelectVisibleRange);

            ToolStripMenuItem tspPrintPreview = new ToolStripMenuItem();
            tspPrintPreview.Text = ZGraphStrings.Preview;
            tspPrintPreview.Click += new EventHandler(tspPrintPreview_Click);
            // Preview goes in at index 3; the RemoveAt(1) and Insert(1) below shift it to 2 and
            // back, so it ends at 3 with the save command at 1.
            menuStrip.Items.Insert(3, tspPrintPreview);


            ToolStripMenuItem tspSaveChartAs = new ToolStripMenuItem();
            tspSaveChartAs.Text = ZGraphStrings.SaveChartAs;
            tspSaveChartAs.Click += new EventHandler(toolStripButton4_Click);
            menuStrip.Items.RemoveAt(1);
            menuStrip.Items.Insert(1, tspSaveChartAs);
        }

        /// <summary>
        /// Обработчик события клика пункта меню syncronize axis zoom
        /// </summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Агрументы</param>
        private void tspSyncAxisZoom_Click(object sender, EventArgs e)
        {
            // The item is looked up by name in zg1.ContextMenuStrip rather than taken from sender,
            // so it must be in that menu when clicked; zg1_ContextMenuBuilder adds it every time
            // the menu is built. The click flips both the item and zg1.IsSynchronizeXAxes.
            ToolStripMenuItem senderMenuItem = (ToolStripMenuItem)this.zg1.ContextMenuStrip.Items["SyncAxisZoomToolStripMenuItem"];
            if (!senderMenuItem.Checked)
            {
                senderMenuItem.Checked = true;
                this.zg1.IsSynchronizeXAxes = true;
                this.zg1.AxisChange();
                this.zg1.Refresh();
            }
            else
            {
                senderMenuItem.Checked = false;
                this.zg1.IsSynchronizeXAxes = false;
                this.zg1.AxisChange();
                this.zg1.Refresh();
            }
        }

        /// <summary>
        /// Обработчик события клика пункта меню Show all measures
        /// </summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Агрументы</param>
        private void tspDefaultRange_Click(object sender, EventArgs e)
        {
            SetDefaultVisibleRange();
        }

        /// <summary>
        /// Обработчик события клика пункта меню Preview
        /// </summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Агрументы</param>
        private void tspPrintPreview_Click(Object sender, EventArgs e)
        {
            this.zg1.DoPrintPreview();
        }

        private MasterPane masterPaneCopy = new MasterPane();

        private void tspSelectVisibleRange_Click(Object sender, EventArgs e)
        {
            // The dialog is seeded with XAxisMaxMinValue[0] as the latest and [1] as the earliest
            // date; any exception, such as a list with fewer than two values, is caught and
            // nothing changes. On OK every pane shows the chosen period.
            SetVisibleRangeGraphForm setVisibleRangeGraphForm = new SetVisibleRangeGraphForm();
            try
            {
                setVisibleRangeGraphForm.maxDate = XDate.XLDateToDateTime(XAxisMaxMinValue[0]);
                setVisibleRangeGraphForm.minDate = XDate.XLDateToDateTime(XAxisMaxMinValue[1]);
                if (setVisibleRangeGraphForm.ShowDialog() == DialogResult.OK)
                {
                    SetVisibleRange(setVisibleRangeGraphForm.SelectedMinDate, setVisibleRangeGraphForm.SelectedMaxDate);
                }
                if (setVisibleRangeGraphForm.CancelButton.DialogResult == DialogResult.Cancel)
                {
                    return;
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Обработвик события нажатие по кнопке Установить видимый интервал графика в исходное состояние
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DefaultRangeToolStripButton_Click(object sender, EventArgs e)
        {
            SetDefaultVisibleRange();
        }

        /// <summary>
        /// Обработвик события нажатие по кнопке Выбрать видимый интервал графика
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectVisibleRangeToolStripButton_Click(object sender, EventArgs e)
        {
            // Toolbar version of the same dialog, seeded through MaxDate and MinDate; exceptions
            // are caught the same way.
            SetVisibleRangeGraphForm setVisibleRangeGraphForm = new SetVisibleRangeGraphForm();
            try
            {
                setVisibleRangeGraphForm.MaxDate = XDate.XLDateToDateTime(XAxisMaxMinValue[0]);
                setVisibleRangeGraphForm.MinDate = XDate.XLDateToDateTime(XAxisMaxMinValue[1]);
                if (setVisibleRangeGraphForm.ShowDialog() == DialogResult.OK)
                {
                    SetVisibleRange(setVisibleRangeGraphForm.SelectedMinDate, setVisibleRangeGraphForm.SelectedMaxDate);
                }
                if (setVisibleRangeGraphForm.CancelButton.DialogResult == DialogResult.Cancel)
                {
                    return;
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Установка видимого диапозона графика графика в исходное состояние
        /// </summary>
        private void SetDefaultVisibleRange()
        {
            // Every pane gets X from XAxisMaxMinValue[1] to XAxisMaxMinValue[0], the data range
            // the last measures or launches builder stored; fewer than two values throw
            // ArgumentOutOfRangeException.
            MasterPane masterPane = zg1.MasterPane;

            for (int j = 0; j < masterPane.PaneList.Count; j++)
            {
                GraphPane uu = masterPane.PaneList[j];
                uu.XAxis.Scale.Max = XAxisMaxMinValue[0];
                uu.XAxis.Scale.Min = XAxisMaxMinValue[1];
            }
            zg1.AxisChange();
            zg1.Refresh();
        }

        /// <summary>
        /// Установка заданного видимого диапазона графика
        /// </summary>
        /// <param name="MinDate"> Минимальная видимая дата</param>
        /// <param name="MaxDate"> Максимально видимая дата</param>
        private void SetVisibleRange(DateTime MinDate, DateTime MaxDate)
        {
            MasterPane masterPane = zg1.MasterPane;

            // Dates become XDate doubles, and the same range goes to every pane.
            double min = XDate.DateTimeToXLDate(MinDate);
            double max = XDate.DateTimeToXLDate(MaxDate);
            for (int j = 0; j < masterPane.PaneList.Count; j++)
            {
                GraphPane uu = masterPane.PaneList[j];
                uu.XAxis.Scale.Min = min;
                uu.XAxis.Scale.Max = max;
            }
            zg1.AxisChange();
            zg1.Refresh();
        }


        /// <summary>
        /// Read by CreateGraphGraphNotes_IxnomexEHF for the curve name and by OnMenuClick to
        /// recognise that curve and title its axes.
        /// </summary>
        public IxnomexEHFParserWrapper.DataForGraphNotes DataForGraphNotes
        {
            get { return _dataForGraphNotes; }
            set { _dataForGraphNotes = value; }
        }

        /// <summary>
        /// Break threshold in minutes for the two measures builders: consecutive rows at least this
        /// far apart get a missing point between them. CreateGraphMixedMesures may raise it from
        /// the data.
        /// </summary>
        public int MissingPointInterval
        {
            get { return _missingPointInterval; }
            set { _missingPointInterval = value; }
        }

        private void toolStripButton5_Click_1(object sender, EventArgs e)
        {

        }

        private void OneYAxesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Checked: the first curve of each pane, taken from a clone of the master pane, goes
            // into one new pane laid out as a single row. Every pane must hold at least one curve,
            // and curves after the first in a pane are not carried over.
            if (OneYAxesCheckBox.CheckState == CheckState.Checked)
            {
                masterPaneCopy = zg1.MasterPane.Clone();

                zg1.MasterPane.PaneList.Clear();
                double[] maxvalue_YAxix = new double[masterPaneCopy.PaneList.Count];
                double[] maxvalue_XAxix = new double[masterPaneCopy.PaneList.Count];
                double mainYmaxvalue = 0;
                double mainXmaxvalue = 0;
                List<CurveItem> listcurve = new List<CurveItem>();
                for (int i = 0; i < masterPaneCopy.PaneList.Count; i++)
                {
                    LineItem curve = (LineItem)masterPaneCopy.PaneList[i].CurveList[0];
                    listcurve.Add(curve);
                    maxvalue_YAxix[i] = (masterPaneCopy.PaneList[i].XAxis.Scale.Max - masterPaneCopy.PaneList[i].XAxis.Scale.Min) / 20;
                    maxvalue_XAxix[i] = (masterPaneCopy.PaneList[i].YAxis.Scale.Max - masterPaneCopy.PaneList[i].YAxis.Scale.Min) / 10;
                    if (maxvalue_YAxix[i] > mainYmaxvalue)
                        mainYmaxvalue = maxvalue_YAxix[i];
                    if (maxvalue_XAxix[i] > mainXmaxvalue)
                        mainXmaxvalue = maxvalue_XAxix[i];
                }
                zg1.MasterPane.PaneList.Clear();

                GraphPane pane = new GraphPane();

                InitGraphPane(pane);

                // The merged curves share one Y axis; the per-pane label Tags are not carried to
                // the single pane.
                pane.CurveList.AddRange(listcurve);

                zg1.MasterPane.PaneList.Add(pane);
                using (Graphics g = this.CreateGraphics())
                {
                    zg1.MasterPane.SetLayout(g, PaneLayout.SingleRow);
                }
            }
            // Unchecked: every curve of the first pane gets its own pane, tagged with its label so
            // OnMenuClick can remove it, styled by InitGraphPane and stacked in one column.
            // PaneList is cleared first, so curves held only by other panes leave the chart.
            if (OneYAxesCheckBox.CheckState == CheckState.Unchecked)
            {
                MasterPane masterPane = zg1.MasterPane;

                GraphPane curveList = zg1.GraphPane;
                List<LineItem> listcurve = new List<LineItem>();
                for (int i = 0; i < curveList.CurveList.Count; i++)
                {
                    LineItem curve = (LineItem)curveList.CurveList[i];
                    listcurve.Add(curve);


                }
                curveList.CurveList.Clear();
                masterPane.PaneList.Clear();
                for (int i = 0; i < listcurve.Count; i++)
                {

                    #region
                    GraphPane pane = new GraphPane();

                    pane.CurveList.Add(listcurve[i]);
                    pane.Tag = listcurve[i].Label.Text;
                    InitGraphPane(pane);
                    masterPane.Add(pane);
                    using (Graphics g = this.CreateGraphics())
                    {
                        masterPane.SetLayout(g, PaneLayout.SingleColumn);
                    }
                    #endregion
                }
            }
            zg1.AxisChange();
            zg1.Invalidate();
        }

        /// <summary>
        /// Установка внешнего вида области графика
        /// </summary>
        /// <param name="graphPane"></param>
        private void InitGraphPane(GraphPane graphPane)
        {
            // Shared styling for per-curve panes: a Date X axis in ZGraphStrings.DateTimeFormat,
            // automatic Y scale, dashed black grid and no zero line. OnMenuClick repeats these
            // settings inline for panes it creates.
            graphPane.Legend.Gap = 0.2f;
            graphPane.Margin.All = 0.4f;
            graphPane.Margin.Bottom = 1.0f;
            graphPane.IsFontsScaled = false;

            graphPane.Title.Text = "";
            graphPane.Title.FontSpec = new FontSpec("TimesNewRoman", 10, Color.Red, true, false, false);
            graphPane.Border = new Border(false, Color.Black, 1.0F);
            // Подписи по осям
            graphPane.XAxis.Title.Text = "";
            graphPane.XAxis.Scale.FontSpec = new FontSpec("TimesNewRoman", 11.5f, Color.Black, false, false, false);
            graphPane.XAxis.Scale.FontSpec.Border = new Border(false, Color.Black, 1.0F);
            graphPane.XAxis.Scale.FontSpec.IsDropShadow = false;

            graphPane.XAxis.Scale.Format = ZGraphStrings.DateTimeFormat;
            graphPane.XAxis.Scale.LabelGap = 0.1f;
            graphPane.XAxis.Type = AxisType.Date;


            graphPane.YAxis.Title.Text = "";
            graphPane.YAxis.Scale.FontSpec = new FontSpec("TimesNewRoman", 11.5f, Color.Black, false, false, false);
            graphPane.YAxis.Scale.FontSpec.Angle = 90;
            graphPane.YAxis.Scale.FontSpec.IsDropShadow = false;
            graphPane.YAxis.Scale.FontSpec.Border = new Border(false, Color.Black, 1.0F);
            graphPane.YAxis.Scale.LabelGap = 0.0f;
            graphPane.YAxis.Scale.MaxAuto = true;
            graphPane.YAxis.Scale.MinAuto = true;

            graphPane.Legend.FontSpec = new FontSpec("TimesNewRoman", 11.5f, Color.Black, false, false, false);
            graphPane.Legend.FontSpec.Border = new Border(false, Color.Black, 1.0F);
            // Установка параметров сетки
            // Основные линии сетки
            graphPane.XAxis.MajorGrid.IsVisible = true;
            graphPane.XAxis.MajorGrid.Color = Color.Black;
            graphPane.XAxis.MajorGrid.DashOn = 3;
            graphPane.XAxis.MajorGrid.DashOff = 1;
            graphPane.XAxis.MajorGrid.PenWidth = 0.5f;


            graphPane.YAxis.MajorGrid.IsVisible = true;
            graphPane.YAxis.MajorGrid.Color = Color.Black;
            graphPane.YAxis.MajorGrid.DashOn = 3;
            graphPane.YAxis.MajorGrid.DashOff = 1;
            graphPane.YAxis.MajorGrid.PenWidth = 0.5f;
            graphPane.YAxis.MajorGrid.IsZeroLine = false;
        }

        /// <summary>
        /// Получение имен отображаемых тернодов
        /// </summary>
        /// <returns></returns>
        public List<String> GetVisibleColumnsNames()
        {
            // Returns the column names of drawn curves by cutting each label after its first '-'
            // and trimming: "Measures - U1" gives "U1", and a label without '-' comes back whole.
            // Unlabelled marker curves are skipped. With several panes only each pane's first
            // curve counts, so each pane must hold one; with no pane the list is empty.
            List<String> list = new List<string>();
            if (zg1.MasterPane.PaneList.Count > 1)
            {
                for (int i = 0; i < zg1.MasterPane.PaneList.Count; i++)
                {
                    GraphPane currentPane = zg1.MasterPane.PaneList[i];
                    CurveItem currentCurve = currentPane.CurveList[0];
                    if (currentCurve.Label.Text != "")
                    {
                        String nameOfColumn = currentCurve.Label.Text.Substring(currentCurve.Label.Text.IndexOf('-') + 1).Trim();
                        list.Add(nameOfColumn);
                    }
                }
            }
            if (zg1.MasterPane.PaneList.Count == 1)
            {
                for (int i = 0; i < zg1.MasterPane.PaneList[0].CurveList.Count; i++)
                {
                    CurveItem currentCurve = zg1.MasterPane.PaneList[0].CurveList[i];
                    if (currentCurve.Label.Text != "")
                    {
                        String nameOfColumn = currentCurve.Label.Text.Substring(currentCurve.Label.Text.IndexOf('-') + 1).Trim();
                        list.Add(nameOfColumn);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Получение максимального и минимального отображаемого интервала построенного графика
        /// </summary>
        /// <returns> List состоящий из двух элементов min (DateTime) и max (DateTime) </returns>
        public List<DateTime> GetVisibleDateTimeRange()
        {
            // Returns [earliest, latest] of the X limits over all panes, the reverse of
            // XAxisMaxMinValue's [max, min] order; the list is empty when there is no pane.
            List<DateTime> list = new List<DateTime>();
            MasterPane currentMasterPane = zg1.MasterPane;
            if (currentMasterPane.PaneList.Count > 0)
            {
                double minTime = currentMasterPane.PaneList[0].XAxis.Scale.Min;
                double maxTime = currentMasterPane.PaneList[0].XAxis.Scale.Max;
                for (int i = 0; i < currentMasterPane.PaneList.Count; i++)
                {
                    GraphPane currentGraphPane = currentMasterPane.PaneList[i];
                    if (minTime > currentGraphPane.XAxis.Scale.Min)
                    {
                        minTime = currentGraphPane.XAxis.Scale.Min;
                    }
                    if (maxTime < currentGraphPane.XAxis.Scale.Max)
                    {
                        maxTime = currentGraphPane.XAxis.Scale.Max;
                    }
                }
                DateTime min = XDate.XLDateToDateTime(minTime);
                DateTime max = XDate.XLDateToDateTime(maxTime);
                list.Add(min);
                list.Add(max);
            }
            return list;
        }

        /// <summary>
        /// Получение изображения графика не разбитого по отдельным Graph Pane
        /// </summary>
        /// <returns> Изображение групового графика </returns>
        public Bitmap GetMasterPaneImage()
        {
            // Renders all panes together at 1400 by 860 pixels and 300 dpi; the caller owns and
            // disposes the bitmap.
            Bitmap myBitmap = null;
            MasterPane currentMasterPane = zg1.MasterPane;
            myBitmap = zg1.MasterPane.GetImage(1400, 860, 300);
            return myBitmap;
        }

        /// <summary>
        /// Получение массива изображений графиков, разбитых по отдельным Graph Pane
        /// </summary>
        /// <returns> Массив изображений </returns>
        public List<Bitmap> GetChildPaneImages()
        {
            // One bitmap per pane at the pane's current size, made only when there are at least
            // two panes; a single pane gives an empty list.
            List<Bitmap> myBitmapList = new List<Bitmap>();
            if (zg1.MasterPane.PaneList.Count > 1)
            {
                for (int i = 0; i < zg1.MasterPane.PaneList.Count; i++)
                {
                    GraphPane currentPane = zg1.MasterPane.PaneList[i];
                    Bitmap myBitmap = currentPane.GetImage();
                    myBitmapList.Add(myBitmap);
                }
            }
            return myBitmapList;
        }

        /// <summary>
        /// Устанавливает ширину линии, ширину символа графика
        /// </summary>
        /// <param name="lineWidth"> Ширина линии </param>
        /// <param name="symbolSize"> Размер символа </param>
        private void SetChartLinesWidth(float lineWidth, float symbolSize)
        {
            // The stored sizes also apply to curves added later by OnMenuClick and to slice
            // markers. Of the existing curves, every one is updated in single-pane mode, but only
            // the first curve of each pane otherwise.
            _lineWidth = lineWidth;
            _symbolSize = symbolSize;
            if (zg1.MasterPane.PaneList.Count == 1)
            {
                for (int i = 0; i < zg1.MasterPane.PaneList[0].CurveList.Count; i++)
                {
                    ((LineItem)zg1.MasterPane.PaneList[0].CurveList[i]).Line.Width = _lineWidth;
                    ((LineItem)zg1.MasterPane.PaneList[0].CurveList[i]).Symbol.Size = _symbolSize;
                }
            }
            if (zg1.MasterPane.PaneList.Count > 1)
            {
                for (int i = 0; i < zg1.MasterPane.PaneList.Count; i++)
                {
                    GraphPane gp = zg1.MasterPane.PaneList[i];
                    if (gp.CurveList.Count > 0)
                    {
                        ((LineItem)gp.CurveList[0]).Line.Width = _lineWidth;
                        ((LineItem)gp.CurveList[0]).Symbol.Size = _symbolSize;
                    }
                }
            }
            zg1.Refresh();
        }

        /// <summary>
        /// Defaults used until nudLineWidth changes them.
        /// </summary>
        private float _lineWidth = 2.0f;
        private float _symbolSize = 2.4f;
        private bool _isSmoothGraph = false;

        private void nudLineWidth_ValueChanged(object sender, EventArgs e)
        {
            // Symbol size follows line width at 1.5 times: width 2 gives 3, and the maximum of 10
            // gives 15.
            SetChartLinesWidth((float)nudLineWidth.Value, (float)nudLineWidth.Value * (float)1.5);
        }

        // Возврат масштаба на предидущий
        private void tsbPreviousZoom_Click(object sender, EventArgs e)
        {
            // Undoes one zoom step on the first pane; a middle mouse click in zg1_MouseClick does
            // the same.
            zg1.ZoomOut(zg1.GraphPane);
        }

        private void zg1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle)
            {
                zg1.ZoomOut(zg1.GraphPane);
            }
        }

        public void ShowHideCheckedListBox(bool isShow)
        {
            if (isShow)
            {
                // Collapsing the splitter hides the curve list and leaves the chart the full
                // width.
                tabSplitterContainer1.Collapsed = false;
            }
            else
            {
                tabSplitterContainer1.Collapsed = true;
            }
        }

        private void cbIsSmoothGraph_CheckedChanged(object sender, EventArgs e)
        {
            // Smoothing uses tension 0.5 for curves sharing one pane and 0.08 for curves in
            // separate panes; in the unchecked branch the tension values have no visible effect,
            // since IsSmooth is false.
            if (cbIsSmoothGraph.CheckState == CheckState.Checked)
            {
                _isSmoothGraph = true;
                if (zg1.MasterPane.PaneList.Count == 1)
                {
                    CurveList currentCurveList = zg1.MasterPane.PaneList[0].CurveList;
                    for (int i = 0; i < currentCurveList.Count; i++)
                    {
                        LineItem curr = (LineItem)currentCurveList[i];
                        curr.Line.IsSmooth = true;
                        curr.Line.SmoothTension = 0.5f;
                    }
                }
                if (zg1.MasterPane.PaneList.Count > 1)
                {
                    for (int i = 0; i < zg1.MasterPane.PaneList.Count; i++)
                    {
                        GraphPane gp = zg1.MasterPane.PaneList[i];
                        if (gp.CurveList.Count > 0)
                        {
                            ((LineItem)gp.CurveList[0]).Line.IsSmooth = true;
                            ((LineItem)gp.CurveList[0]).Line.SmoothTension = 0.08f;
                        }
                    }
                }
            }
            else if (cbIsSmoothGraph.CheckState == CheckState.Unchecked)
            {
                _isSmoothGraph = false;
                if (zg1.MasterPane.PaneList.Count == 1)
                {
                    CurveList currentCurveList = zg1.MasterPane.PaneList[0].CurveList;
                    for (int i = 0; i < currentCurveList.Count; i++)
                    {
                        LineItem curr = (LineItem)currentCurveList[i];
                        curr.Line.IsSmooth = false;
                        curr.Line.SmoothTension = 0.5f;
                    }
                }
                if (zg1.MasterPane.PaneList.Count > 1)
                {
                    for (int i = 0; i < zg1.MasterPane.PaneList.Count; i++)
                    {
                        GraphPane gp = zg1.MasterPane.PaneList[i];
                        if (gp.CurveList.Count > 0)
                        {
                            ((LineItem)gp.CurveList[0]).Line.IsSmooth = false;
                            ((LineItem)gp.CurveList[0]).Line.SmoothTension = 0.08f;
                        }
                    }
                }
            }
            zg1.Invalidate();
        }

        /// <summary>
        /// Tears the chart down for good: the curve lists and the pane list are set to null, and
        /// zg1 is disposed and set to null, so no member that touches zg1 may be called afterwards.
        /// </summary>
        public void ClearControlMemory()
        {
            if (zg1.MasterPane.PaneList.Count == 1)
            {
                zg1.MasterPane.PaneList[0].CurveList.Clear();
                zg1.MasterPane.PaneList[0].CurveList = null;
            }
            if (zg1.MasterPane.PaneList.Count > 1)
            {
                for (int i = 0; i < zg1.MasterPane.PaneList.Count; i++)
                {
                    zg1.MasterPane.PaneList[i].CurveList.Clear();
                    zg1.MasterPane.PaneList[i].CurveList = null;
                }
            }
            //очистка ToolStripMenuItem
            for (int i = 2; i < toolStripDropDownButton1.DropDownItems.Count; i++)
            {
                ToolStripMenuItem smi = toolStripDropDownButton1.DropDownItems[i] as ToolStripMenuItem;
                if (smi != null)
                {
                    smi.Tag = null;
                    smi.Dispose();
                    smi = null;
                }
            }
            toolStripDropDownButton1.DropDownItems.Clear();
            //очистка CurveVisibleCheckedListBox
            CurveVisibleCheckedListBox.Items.Clear();
            //очистка графиков
            zg1.MasterPane.PaneList.Clear();
            zg1.MasterPane.PaneList = null;
            zg1.Dispose();
            zg1 = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZGraph));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.tsbPreviousZoom = new System.Windows.Forms.ToolStripButton();
            this.DefaultRangeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.SelectVisibleRangeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.tabSplitterContainer1 = new Syncfusion.Windows.Forms.Tools.TabSplitterContainer();
            this.tabSplitterPage1 = new Syncfusion.Windows.Forms.Tools.TabSplitterPage();
            this.cbIsSmoothGraph = new System.Windows.Forms.CheckBox();
            this.nudLineWidth = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.OneYAxesCheckBox = new System.Windows.Forms.CheckBox();
            this.zg1 = new ZedGraph.ZedGraphControl();
            this.tabSplitterPage2 = new Syncfusion.Windows.Forms.Tools.TabSplitterPage();
            this.CurveVisibleCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip1.SuspendLayout();
            this.tabSplitterContainer1.SuspendLayout();
            this.tabSplitterPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLineWidth)).BeginInit();
            this.tabSplitterPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1,
            this.toolStripSeparator4,
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripSeparator2,
            this.toolStripButton3,
            this.toolStripSeparator1,
            this.toolStripButton4,
            this.toolStripSeparator3,
            this.tsbPreviousZoom,
            this.toolStripSeparator5,
            this.DefaultRangeToolStripButton,
            this.toolStripSeparator6,
            this.SelectVisibleRangeToolStripButton});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton1.Image = global::brasavel.Properties.Resources.selectColorZGraph;
            resources.ApplyResources(this.toolStripDropDownButton1, "toolStripDropDownButton1");
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Click += new System.EventHandler(this.toolStripDropDownButton1_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = global::brasavel.Properties.Resources.notes;
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = global::brasavel.Properties.Resources.safari;
            resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Image = global::brasavel.Properties.Resources.find;
            resources.ApplyResources(this.toolStripButton3, "toolStripButton3");
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton4.Image = global::brasavel.Properties.Resources.floppy;
            resources.ApplyResources(this.toolStripButton4, "toolStripButton4");
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // tsbPreviousZoom
            // 
            this.tsbPreviousZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbPreviousZoom, "tsbPreviousZoom");
            this.tsbPreviousZoom.Name = "tsbPreviousZoom";
            this.tsbPreviousZoom.Click += new System.EventHandler(this.tsbPreviousZoom_Click);
            // 
            // DefaultRangeToolStripButton
            // 
            resources.ApplyResources(this.DefaultRangeToolStripButton, "DefaultRangeToolStripButton");
            this.DefaultRangeToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.DefaultRangeToolStripButton.Name = "DefaultRangeToolStripButton";
            this.DefaultRangeToolStripButton.Click += new System.EventHandler(this.DefaultRangeToolStripButton_Click);
            // 
            // SelectVisibleRangeToolStripButton
            // 
            resources.ApplyResources(this.SelectVisibleRangeToolStripButton, "SelectVisibleRangeToolStripButton");
            this.SelectVisibleRangeToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.SelectVisibleRangeToolStripButton.Name = "SelectVisibleRangeToolStripButton";
            this.SelectVisibleRangeToolStripButton.Click += new System.EventHandler(this.SelectVisibleRangeToolStripButton_Click);
            // 
            // tabSplitterContainer1
            // 
            resources.ApplyResources(this.tabSplitterContainer1, "tabSplitterContainer1");
            this.tabSplitterContainer1.Name = "tabSplitterContainer1";
            this.tabSplitterContainer1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tabSplitterContainer1.PrimaryPages.AddRange(new Syncfusion.Windows.Forms.Tools.TabSplitterPage[] {
            this.tabSplitterPage1});
            this.tabSplitterContainer1.SecondaryPages.AddRange(new Syncfusion.Windows.Forms.Tools.TabSplitterPage[] {
            this.tabSplitterPage2});
            this.tabSplitterContainer1.SplitterBackColor = System.Drawing.SystemColors.Control;
            this.tabSplitterContainer1.SplitterPosition = 718;
            // 
            // tabSplitterPage1
            // 
            resources.ApplyResources(this.tabSplitterPage1, "tabSplitterPage1");
            this.tabSplitterPage1.Controls.Add(this.cbIsSmoothGraph);
            this.tabSplitterPage1.Controls.Add(this.nudLineWidth);
            this.tabSplitterPage1.Controls.Add(this.label1);
            this.tabSplitterPage1.Controls.Add(this.OneYAxesCheckBox);
            this.tabSplitterPage1.Controls.Add(this.zg1);
            this.tabSplitterPage1.Name = "tabSplitterPage1";
            // 
            // cbIsSmoothGraph
            // 
            resources.ApplyResources(this.cbIsSmoothGraph, "cbIsSmoothGraph");
            this.cbIsSmoothGraph.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.cbIsSmoothGraph.Name = "cbIsSmoothGraph";
            this.cbIsSmoothGraph.UseVisualStyleBackColor = false;
            this.cbIsSmoothGraph.CheckedChanged += new System.EventHandler(this.cbIsSmoothGraph_CheckedChanged);
            // 
            // nudLineWidth
            // 
            resources.ApplyResources(this.nudLineWidth, "nudLineWidth");
            this.nudLineWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudLineWidth.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudLineWidth.Name = "nudLineWidth";
            this.nudLineWidth.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudLineWidth.ValueChanged += new System.EventHandler(this.nudLineWidth_ValueChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label1.ImageKey = global::brasavel.LocalizationStringsResources.DiagramsControlStrings.KSU;
            this.label1.Name = "label1";
            // 
            // OneYAxesCheckBox
            // 
            resources.ApplyResources(this.OneYAxesCheckBox, "OneYAxesCheckBox");
            this.OneYAxesCheckBox.BackColor = System.Drawing.Color.White;
            this.OneYAxesCheckBox.ImageKey = global::brasavel.LocalizationStringsResources.DiagramsControlStrings.KSU;
            this.OneYAxesCheckBox.Name = "OneYAxesCheckBox";
            this.OneYAxesCheckBox.UseVisualStyleBackColor = false;
            this.OneYAxesCheckBox.CheckedChanged += new System.EventHandler(this.OneYAxesCheckBox_CheckedChanged);
            // 
            // zg1
            // 
            this.zg1.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.zg1, "zg1");
            this.zg1.IsShowPointValues = true;
            this.zg1.Name = "zg1";
            this.zg1.PointDateFormat = "dd.MM.yyyy HH:mm:ss";
            this.zg1.PointValueFormat = "f";
            this.zg1.ScrollGrace = 0D;
            this.zg1.ScrollMaxX = 0D;
            this.zg1.ScrollMaxY = 0D;
            this.zg1.ScrollMaxY2 = 0D;
            this.zg1.ScrollMinX = 0D;
            this.zg1.ScrollMinY = 0D;
            this.zg1.ScrollMinY2 = 0D;
            this.zg1.SelectModifierKeys = System.Windows.Forms.Keys.None;
            this.zg1.ContextMenuBuilder += new ZedGraph.ZedGraphControl.ContextMenuBuilderEventHandler(this.zg1_ContextMenuBuilder);
            this.zg1.ZoomEvent += new ZedGraph.ZedGraphControl.ZoomEventHandler(this.zg1_ZoomEvent);
            this.zg1.ScrollDoneEvent += new ZedGraph.ZedGraphControl.ScrollDoneHandler(this.zg1_ScrollDoneEvent);
            this.zg1.ScrollProgressEvent += new ZedGraph.ZedGraphControl.ScrollProgressHandler(this.zg1_ScrollProgressEvent);
            this.zg1.Load += new System.EventHandler(this.zg1_Load);
            this.zg1.DoubleClick += new System.EventHandler(this.zg1_DoubleClick);
            this.zg1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.zg1_MouseClick);
            this.zg1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.zg1_MouseDoubleClick);
            // 
            // tabSplitterPage2
            // 
            resources.ApplyResources(this.tabSplitterPage2, "tabSplitterPage2");
            this.tabSplitterPage2.Controls.Add(this.CurveVisibleCheckedListBox);
            this.tabSplitterPage2.Name = "tabSplitterPage2";
            // 
            // CurveVisibleCheckedListBox
            // 
            resources.ApplyResources(this.CurveVisibleCheckedListBox, "CurveVisibleCheckedListBox");
            this.CurveVisibleCheckedListBox.FormattingEnabled = true;
            this.CurveVisibleCheckedListBox.Name = "CurveVisibleCheckedListBox";
            this.CurveVisibleCheckedListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.CurveVisibleCheckedListBox_ItemCheck);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // ZGraph
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabSplitterContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "ZGraph";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabSplitterContainer1.ResumeLayout(false);
            this.tabSplitterPage1.ResumeLayout(false);
            this.tabSplitterPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLineWidth)).EndInit();
            this.tabSplitterPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStrip1;
        /// <summary>
        /// Item 0 opens the color dialog, item 1 is a separator, and items from 2 on are curve
        /// toggles carrying their LineItem in Tag.
        /// </summary>
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        /// <summary>
        /// The chart; zg1.GraphPane, its first pane, is what most members here read and write.
        /// </summary>
        public ZedGraph.ZedGraphControl zg1;
        public System.Windows.Forms.ToolStripButton DefaultRangeToolStripButton;
        public System.Windows.Forms.ToolStripButton SelectVisibleRangeToolStripButton;
        private Syncfusion.Windows.Forms.Tools.TabSplitterContainer tabSplitterContainer1;
        private Syncfusion.Windows.Forms.Tools.TabSplitterPage tabSplitterPage1;
        private Syncfusion.Windows.Forms.Tools.TabSplitterPage tabSplitterPage2;
        /// <summary>
        /// Items 0 and 1 are Check all and Uncheck all; items from 2 on are column names in the
        /// same order as the curve items of toolStripDropDownButton1.
        /// </summary>
        private System.Windows.Forms.CheckedListBox CurveVisibleCheckedListBox;
        /// <summary>
        /// Checked means every shown curve shares one pane; its CheckedChanged handler moves curves
        /// between the two layouts.
        /// </summary>
        public System.Windows.Forms.CheckBox OneYAxesCheckBox;
        private System.Windows.Forms.NumericUpDown nudLineWidth;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripButton tsbPreviousZoom;
        private System.Windows.Forms.CheckBox cbIsSmoothGraph;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;

        #region Поля класса
        /// <summary>
        /// Образ файла в новом формате от ПО КСУ
        /// </summary>
        private ProjectBlock _projectBlock;

        /// <summary>
        /// Образ файла в формате Орион
        /// </summary>
        private IxnomexEHFParserWrapper.ARHIVE_INFO _orionInfo;

        /// <summary>
        /// Буфер значений крыжиков из checkedListBox1 для "старого" графика
        /// </summary>
        private List<string> CheckedGraphList = new List<string>();

        private List<Color> colorList = new List<Color>();

        public bool FIRST_START_FLAG = false;

        /// <summary>
        /// Data X range as XDate values, index 0 the latest and index 1 the earliest; filled by the
        /// measures and launches builders and read by the range commands.
        /// </summary>
        private readonly List<double> XAxisMaxMinValue = new List<double>();

        /// <summary>
        /// OnMenuClick tests every curve label against its GraphNotesName.
        /// </summary>
        private IxnomexEHFParserWrapper.DataForGraphNotes _dataForGraphNotes = new IxnomexEHFParserWrapper.DataForGraphNotes();

        /// <summary>
        /// Отображаемый интервал при котором строится график
        /// </summary>
        private int _missingPointInterval = 5;

        /// <summary>
        /// Служебная ссылка на собственное свойство DefaultCurve
        /// </summary>
        private LineItem defaultCurve = null;

        /// <summary>
        /// -1 until a double-click finds a point; it is not reset when markers are removed or when
        /// set_select_point draws new ones.
        /// </summary>
        int Intersection_Point_Index = -1; // индекс точки пересечения всех графиков для вывода значений в контекстомном меню

        /// <summary>
        /// Supplies the column names for the value lines in the context menu.
        /// </summary>
        public GridGroupingControl GroupingGrid = new GridGroupingControl();

        /// <summary>
        /// One instance reused by every build of the context menu; it is found by its Name in
        /// tspSyncAxisZoom_Click.
        /// </summary>
        private ToolStripMenuItem tspSyncAxisZoom = new ToolStripMenuItem();
        #endregion
    }
}
