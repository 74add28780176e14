/*
 * Shows archive and trend data as curves on a ZedGraph chart, with a checkable curve list beside
 * it and a toolbar above it. Each Create* builder turns table columns or tables into
 * PointPairLists and wraps each list in a LineItem. That LineItem is stored in the Tag of a
 * drop-down menu item, and a matching entry is added to CurveVisibleCheckedListBox. A curve
 * reaches a pane only when OnMenuClick toggles it, either from the menu or from the list's
 * ItemCheck handler. The menu and the list stay index-aligned: two fixed entries come first in
 * each, then one entry per curve in the same order. Builders also store the data's X extent in
 * XAxisMaxMinValue in place of the last, and the range commands, the double-click cursor, the
 * zoom guard, the smoothing and width controls and image export all act on whatever panes the
 * MasterPane holds at that moment.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZedGraph;
using Syncfusion.Windows.Forms.Grid.Grouping;
using image;
using Image = System.Drawing.Image;
using IContainer = System.ComponentModel.IContainer;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;

namespace brasavel
{
    /// <summary>
    /// Everything drawn lives in zg1.MasterPane. It holds either one pane with every shown curve or
    /// one pane per measure curve, with each pane's Tag set to its curve label. OneYAxesCheckBox
    /// switches between the two layouts, and most methods below branch on PaneList.Count to tell
    /// them apart.
    /// </summary>
    public class ZGraph : UserControl
    {
        #region Fields

        /// <summary>
        /// Holds the names of list entries that were ticked before a launch or trend builder clears
        /// CurveVisibleCheckedListBox. After the rebuild, each saved name is matched by substring
        /// against the new entries to tick them again, and ticking them re-adds their curves
        /// through ItemCheck and OnMenuClick.
        /// </summary>
        private List<string> CheckedGraphList = new List<string>();
        private List<Color> colorList = new List<Color>();
        /// <summary>
        /// Holds X extents as XL dates, which count days as doubles. SetDefaultVisibleRange and the
        /// range dialogs read element 0 as the maximum and element 1 as the minimum, so every
        /// builder appends the larger value first. Each builder clears it first, so these readers
        /// see the pair of the chart built last.
        /// </summary>
        private List<double> XAxisMaxMinValue = new List<double>();
        /// <summary>
        /// Used as Line.Width for every curve OnMenuClick adds and for cursor lines.
        /// SetChartLinesWidth replaces this value and also applies it to the curves already shown.
        /// </summary>
        private float _lineWidth = 2.0f; // Толщина линий графиков информатограммы
        /// <summary>
        /// Used as Symbol.Size for added curves and cursor points. It is kept in step with the
        /// width control at 1.5 times the line width once that control changes.
        /// </summary>
        private float _symbolSize = 2.4f; // Размер точек на линиях графиков

        /// <summary>
        /// ItemCheck reads this flag to decide whether Check all switches to single-pane mode.
        /// ContextMenuBuilder reads it to decide whether the range and preview items are added to
        /// the context menu.
        /// </summary>
        public bool LAUNCHES_FLAG; // Этот флаг стоит, если это пуски
        public bool FIRST_START_FLAG; // Флаг для того, чтобы сразу открывался график с пусками

        /// <summary>
        /// toolStripButton4_Click uses whichever of _projectBlock and _orionInfo is non-null for
        /// the saved file name and image title. When both or neither are set it falls back to a
        /// generic name and no title.
        /// </summary>
        private ProjectBlock _projectBlock;
        private IxnomexEHFParserWrapper.ARHIVE_INFO _orionInfo;

        /// <summary>
        /// GraphNotesName serves as the label and menu name of the notes curve, and OnMenuClick
        /// recognises that curve by it. Columns 1 and 2 of DataTableGraphNotes supply the axis
        /// titles when the notes curve is shown.
        /// </summary>
        private IxnomexEHFParserWrapper.DataForGraphNotes _dataForGraphNotes = new IxnomexEHFParserWrapper.DataForGraphNotes();
        // Данные для построения графика замечаний(заметок) к параметру (имя документа, таблица точек графика)
        private int _missingPointInterval = 5;

        // Точки пересечения с кривой графика (номер точки в массиве)
        private int Intersection_Point_Index = -1;
        /// <summary>
        /// The context menu matches this grid's visible columns, from index 3 on, by name against
        /// the drop-down menu texts when it lists curve values at the cursor point.
        /// </summary>
        public GridGroupingControl GroupingGrid = new GridGroupingControl();

        /// <summary>
        /// The same instance is appended each time the context menu is built, so its check mark
        /// persists between menus and stays in step with zg1.IsSynchronizeXAxes.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tspSyncAxisZoom = new System.Windows.Forms.ToolStripMenuItem();

        #endregion

        #region Constructors

        /// <summary>
        /// The order of calls matters. InitializeComponent creates the controls, and SetSelectForm
        /// then puts the colour-dialog item and a separator at drop-down indexes 0 and 1. Every
        /// builder keeps those two items, and the alignment with the list's Check all and Uncheck
        /// all entries depends on them being there.
        /// </summary>
        public ZGraph()
        {
            InitializeComponent();

            SetSelectForm();

            // This matches the designer's IsShowPointValues = true, so the first click on
            // toolStripButton1 turns the point tooltips off.
            toolStripButton1.Checked = true;
            toolStripButton2.Checked = false;
            // This places DefaultCurve on the main pane before any data is loaded.
            CurrentTimeOnChart();

            // With CheckOnClick, a single click toggles an entry, so ItemCheck fires on the first
            // click rather than after a separate selecting click.
            CurveVisibleCheckedListBox.CheckOnClick = true;
            // This starts with the X axes synchronised and the context menu item checked to match.
            InitSyncAxisZoomToolStripMenuItem();
        }

        /// <summary>
        /// It does the same setup as the parameterless constructor. It also keeps the two header
        /// sources that toolStripButton4_Click uses for the file name and the image title.
        /// </summary>
        public ZGraph(ProjectBlock pBlock, IxnomexEHFParserWrapper.ARHIVE_INFO orionAI) //!!!
        {
            InitializeComponent();

            SetSelectForm();

            toolStripButton1.Checked = true;
            toolStripButton2.Checked = false;
            CurrentTimeOnChart();

            CurveVisibleCheckedListBox.CheckOnClick = true;
            InitSyncAxisZoomToolStripMenuItem();

            _projectBlock = pBlock;
            _orionInfo = orionAI;
        }

        #endregion

        /// <summary>
        /// Callers must set this before CreateGraphGraphNotes_IxnomexEHF runs and before the notes
        /// curve is shown. OnMenuClick reads GraphNotesName and DataTableGraphNotes through this
        /// backing field.
        /// </summary>
        public IxnomexEHFParserWrapper.DataForGraphNotes DataForGraphNotes
        {
            get { return _dataForGraphNotes; }
            set { _dataForGraphNotes = value; }
        }


        /// <summary>
        /// This is the gap threshold in minutes. When two consecutive rows are at least this far
        /// apart, the Measures builders insert a missing point one second before the later row,
        /// which breaks the line. A builder may raise the value from a detected sampling step but
        /// never lowers it.
        /// </summary>
        public int MissingPointInterval
        {
            get { return _missingPointInterval; }
            set { _missingPointInterval = value; }
        }

        #region Overrides

        private void zg1_Load(object sender, EventArgs e)
        {
        }

        #endregion
        #region Methods
        /// <summary>
        /// Создание формы выбора инф-мы
        /// </summary>
        private void SetSelectForm()
        {
            {
                // Tag stays null because this entry opens the colour dialog through ChangeTrendsColorMenuItem_Click
                // rather than standing for a curve. Builders save this item and the separator
                // below, clear the drop-down, and put both back at indexes 0 and 1.
                ToolStripMenuItem tsmen1 =
                    new ToolStripMenuItem(LocalizationStringsResources.ZGraphStrings.ChangeTrendsColor, null, ChangeTrendsColorMenuItem_Click);
                tsmen1.Image = Properties.Resources.activity_monitor;
                tsmen1.ImageScaling = ToolStripItemImageScaling.SizeToFit;
                tsmen1.ImageTransparentColor = Color.Magenta;
                tsmen1.Tag = null;
                toolStripDropDownButton1.DropDownItems.Add(tsmen1);
                ToolStripSeparator tlsepar1 = new ToolStripSeparator();
                toolStripDropDownButton1.DropDownItems.Add(tlsepar1);
            }
        }

        private void SetSize()
        {
        }

        /// <summary>
        /// получить цвет
        /// </summary>
        /// <returns></returns>
        private Color GetColor(int count)
        {
            // This is a fixed palette of 36 colours, indexed by the caller's column, table or
            // offset position. The returned Color is a new value each call, so changing it affects
            // only the curve that receives it.
            Color[] col =
                {
                    ColorTranslator.FromHtml("#B22222"), ColorTranslator.FromHtml("#FF0000"),
                    ColorTranslator.FromHtml("#FF7F50"), ColorTranslator.FromHtml("#F4A460"),
                    ColorTranslator.FromHtml("#FFA500"), ColorTranslator.FromHtml("#ADFF2F"),
                    ColorTranslator.FromHtml("#00FA9A"), ColorTranslator.FromHtml("#48D1CC"),
                    ColorTranslator.FromHtml("#4169E1"), ColorTranslator.FromHtml("#FF1493"),
                    ColorTranslator.FromHtml("#BC8F8F"), ColorTranslator.FromHtml("#8B4513"),
                    ColorTranslator.FromHtml("#FFDEAD"), ColorTranslator.FromHtml("#F0E68C"),
                    ColorTranslator.FromHtml("#98FB98"), ColorTranslator.FromHtml("#4B0082"),
                    ColorTranslator.FromHtml("#4169E1"), ColorTranslator.FromHtml("#778899"),
                    ColorTranslator.FromHtml("#BDB76B"), ColorTranslator.FromHtml("#F0E68A"),
                    ColorTranslator.FromHtml("#98FB9B"), ColorTranslator.FromHtml("#4B008C"),
                    ColorTranslator.FromHtml("#4169ED"), ColorTranslator.FromHtml("#77889E"),
                    ColorTranslator.FromHtml("#BDB76F"), ColorTranslator.FromHtml("#DC143C"),
                    ColorTranslator.FromHtml("#FF1493"), ColorTranslator.FromHtml("#FF6347"),
                    ColorTranslator.FromHtml("#4B0082"), ColorTranslator.FromHtml("#2F4F4F"),
                    ColorTranslator.FromHtml("#191970"), ColorTranslator.FromHtml("#4682B4"),
                    ColorTranslator.FromHtml("#008080"), ColorTranslator.FromHtml("#808000"),
                    ColorTranslator.FromHtml("#00FA9A"), ColorTranslator.FromHtml("#E0AFFF")
                };
            // Indexes 0 to 35 map directly to a palette entry.
            if (col.Length > count)
            {
                return col[count];
            }
            // Larger indexes are folded by halving and subtracting one, at most twice. For
            // example, 40 gives 40/2-1 = 19. An index of 80 gives 39, which is still too large, so
            // it is folded again to 39/2-1 = 18.
            count = (count) / 2 - 1;
            if (count >= col.Length)
            {
                count = (count) / 2 - 1;
                return col[count % col.Length];
            }
            return col[count];
        }
        /// <summary>
        /// получить тип точки по индексу
        /// </summary>
        /// <returns>Вернут тип точки</returns>
        private SymbolType GetSymbolTypeByIndex(int sIndex)
        {
            // There are eight symbol shapes, reused in a cycle. Each branch below subtracts a
            // whole multiple of 8, so index 11 gives 11-8 = 3 (Square) and index 37 gives 37-32 =
            // 5 (Triangle). From 40 upward, every curve gets the shape at index 2, Plus.
            SymbolType[] st = new SymbolType[] { SymbolType.Circle, SymbolType.Diamond, SymbolType.Plus, SymbolType.Square, SymbolType.Star, SymbolType.Triangle, SymbolType.TriangleDown, SymbolType.XCross };
            if (sIndex < st.Length) return st[sIndex];
            else if ((sIndex >= st.Length) && (sIndex < st.Length * 2))
            {
                sIndex -= st.Length;
                return st[sIndex];
            }
            else if ((sIndex >= st.Length * 2) && (sIndex < st.Length * 3))
            {
                sIndex -= st.Length * 2;
                return st[sIndex];
            }
            else if ((sIndex >= st.Length * 3) && (sIndex < st.Length * 4))
            {
                sIndex -= st.Length * 3;
                return st[sIndex];
            }
            else if ((sIndex >= st.Length * 4) && (sIndex < st.Length * 5))
            {
                sIndex -= st.Length * 4;
                return st[sIndex];
            }
            else return st[2];
        }

        /// <summary>
        /// Create a new graph
        /// </summary>
        /// <param name="dataTable">Data for graph</param>
        public void CreateGraphMixedMesures1(DataTable dataTable)
        {
            // lists[k] holds the points for the table column colIsGraph[k]. Both lists grow
            // together, so the data loop below can find a column's point list by position.
            List<PointPairList> lists = new List<PointPairList>();
            List<int> colIsGraph = new List<int>();

            // An empty table returns here and leaves the list, the menu, the panes and
            // XAxisMaxMinValue untouched.
            if (dataTable.Rows.Count == 0)
            {
                return;
            }
            // These two entries take list indexes 0 and 1, which line up with the colour item and
            // separator at the top of the drop-down. As a result, each curve entry has the same
            // index in both collections.
            CurveVisibleCheckedListBox.Items.Add(LocalizationStringsResources.ZGraphStrings.CheckAll);
            CurveVisibleCheckedListBox.Items.Add(LocalizationStringsResources.ZGraphStrings.UncheckAll);

            // Column 1 holds the row time and column 2 holds the row's VValueJ status. Parameter
            // columns start at 3, and only those whose Namespace contains "GR" become curves.
            for (int i = 3; i < dataTable.Columns.Count; i++)
            {
                if (dataTable.Columns[i].Namespace.Contains("GR"))
                {
                    PointPairList list = new PointPairList();
                    string t = LocalizationStringsResources.ZGraphStrings.Measures + " - " + dataTable.Columns[i].ColumnName;
                    // Colour and symbol come from the offset from column 3. Column 3 gets palette
                    // entry 0 and Circle, and column 4 gets entry 1 and Diamond.
                    LineItem myCurve = new LineItem(t, list, GetColor(i - 3), GetSymbolTypeByIndex(i - 3), 2.0f);
                    // Through Tag, the menu item holds the LineItem. OnMenuClick reads it from
                    // there to add the curve, then stores back the instance it actually placed in
                    // a pane.
                    ToolStripMenuItem tsItem = new ToolStripMenuItem(t, null, OnMenuClick)
                    {
                        ForeColor = myCurve.Color,
                        Tag = myCurve,
                        Name = string.Format("C{0}", i)
                    };
                    // The key C{i} makes a second call for the same columns skip any column that
                    // already has a menu item. Such columns get no list entry, no point list and
                    // no slot in colIsGraph.
                    if (!(this.toolStripDropDownButton1.DropDownItems.ContainsKey("C" + i.ToString())))
                    {
                        colIsGraph.Add(i);
                        this.toolStripDropDownButton1.DropDownItems.Add(tsItem);
                        lists.Add(list);
                        CurveVisibleCheckedListBox.Items.Add(dataTable.Columns[i].ColumnName);
                    }
                }
            }


            // All panes are removed and their margins zeroed. Nothing is drawn until OnMenuClick
            // creates panes for the curves that get ticked.
            zg1.MasterPane.PaneList.Clear();
            zg1.MasterPane.Margin.All = 0;
            zg1.MasterPane.InnerPaneGap = 0;

            // This groups all rows, wherever they sit in the table, by their column-1 time and
            // spreads each group of n rows across one second. The offsets are 0, 999/n, 2·999/n
            // ms, so three rows at 10:00:00 become 10:00:00.000, .333 and .666. The new times are
            // written back into the caller's DataTable, so each row gets its own position on the
            // time axis.
            void CalculatingShiftValuesX(DataTable dataTable1)
            {
                var repeatingDates = dataTable1.AsEnumerable()
                    .GroupBy(row => (DateTime)row[1])
                    .Where(g => g.Count() > 1);
                foreach (var group in repeatingDates)
                {
                    double t = 0;
                    // This is a double division, so four equal times get offsets 0, 249.75, 499.5
                    // and 749.25 ms, which DateTime rounds to whole milliseconds.
                    double shiftAmount = 999d / group.Count();
                    foreach (var row in group)
                    {
                        row.SetField(1, ((DateTime)(row[1])).AddMilliseconds(t));
                        t += shiftAmount;
                    }
                }
            }

            // Сдвиг значений х для дат с одинаковой датой
            CalculatingShiftValuesX(dataTable);

            
            // Определение максимальных значений графика для установки равномерной дистанции между точками.
            // Переменные, для определения интервала меджу точками.
            int count = 0;
            // This detects a regular sampling step. firstDelta spans rows 0 to 1, and every
            // adjacent gap whose minute component equals firstDelta's minute component counts as a
            // match, whether or not the matches are consecutive. At the 50th match the step
            // becomes firstDelta.TotalMinutes. With fewer matches, or with three rows or fewer,
            // the step stays 0.
            double divisionCoefficient = 0;
            if (dataTable.Rows.Count > 2)
            {
                DateTime firstX = (DateTime)dataTable.Rows[0][1];
                TimeSpan firstDelta = (DateTime)dataTable.Rows[1][1] - firstX;
                for (int i = 1; i + 1 < dataTable.Rows.Count; i++)
                {
                    DateTime currentX = (DateTime)dataTable.Rows[i][1];
                    TimeSpan delta = (DateTime)dataTable.Rows[i + 1][1] - currentX;
                    // TimeSpan.Minutes is only the 0–59 minute component, so gaps of 10 minutes
                    // and of 1 hour 10 minutes both match a firstDelta of 10 minutes.
                    if (delta.Minutes == firstDelta.Minutes)
                    {
                        count++;
                        if (count >= 50)
                        {
                            divisionCoefficient = firstDelta.TotalMinutes;
                            break;
                        }
                    }
                }
            }
            // The interval can only grow here. With the default of 5 and a detected step of 12.5
            // minutes, the cast makes it 12; a detected step of 3 leaves it at 5.
            if (divisionCoefficient > _missingPointInterval)
            {
                _missingPointInterval = (int)divisionCoefficient;
            }

            // Работа с точками графика и их временем
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // Each row can add two X positions to every list: first a missing point just
                // before a large gap to the next row, then the row's own values.
                var dataRow = dataTable.Rows[i];
                DateTime dTime = (DateTime)dataRow[1];
                bool check = false;
                DateTime newTime = new DateTime();
                // The last row has no successor, so no gap point is added after it.
                if (i + 1 < dataTable.Rows.Count)
                {
                    DateTime nextTime = (DateTime)dataTable.Rows[i + 1][1];
                    TimeSpan tSpan = nextTime - dTime;
                    {
                        // Если время текущей точки минус время следующей больше n минут(то это время определяется из базы), 
                        // то следующая точка графика превратиться из точки в линию.
                        if (tSpan.TotalMinutes >= _missingPointInterval)
                        {
                            // With an interval of 5, rows at 10:00 and 10:07 are 7 minutes apart.
                            // Every list then gets a point at 10:06:59 whose Y is double.MaxValue,
                            // which ZedGraph treats as missing, so the line stops before 10:07.
                            newTime = nextTime.AddSeconds(-1);
                            check = true;
                        }
                    }

                    // Добавление точек графика не нарушая прерывности графика (перед добавлением последней точки)
                    if (check)
                    {
                        // The gap point is converted to an XL date in the same way as regular
                        // points, so after sorting it lands between the two rows it separates.
                        double date = XDate.CalendarDateToXLDate(newTime.Year, newTime.Month, newTime.Day, newTime.Hour, newTime.Minute, newTime.Second, newTime.Millisecond);
                        for (int g = 0; g < colIsGraph.Count; g++)
                        {
                            lists[g].Add(date, double.MaxValue);
                        }
                        check = false;
                    }
                }

                // Если поле не содержит расшифровку или первый и последний записанные сегменты не равны, то не отображать данные на графике
                if (!(dataRow[2] is VValueJ VJ) || VJ.FirstSpan != VJ.LastSpan) continue;

                // Only rows whose status is a VValueJ with FirstSpan equal to LastSpan reach this
                // point. Any other row adds no point of its own, though a gap point may already
                // have been added for it above.
                double date1 = XDate.CalendarDateToXLDate(dTime.Year, dTime.Month, dTime.Day, dTime.Hour, dTime.Minute, dTime.Second, dTime.Millisecond);
                double yVal = 0;
                for (int d = 0; d < colIsGraph.Count; d++)
                {
                    int column = colIsGraph[d];
                    // A DBNull cell and an unparseable value both become a missing point at the
                    // row's time. Every kept row therefore adds exactly one point to every list,
                    // which keeps point indexes aligned across curves for the double-click cursor.
                    if (dataRow[column] == DBNull.Value)
                    {
                        lists[d].Add(date1, double.MaxValue);
                    }
                    else
                    {
                        // A non-null cell is cast to VValueJ, and its Value's text is parsed with
                        // the current culture's number format.
                        if (double.TryParse(((VValueJ)dataRow[column]).Value.ToString(), out yVal))
                        {
                            lists[d].Add(date1, yVal);
                        }
                        else
                        {
                            //если параметр без расшифровки, то не отрисовывать его по координате Y
                            lists[d].Add(date1, double.MaxValue);
                        }
                    }
                }
            }

            //проверяем все графики на монотонать возрастания по х
            foreach (var list in lists)
            {
                // Each list is sorted in place by X so that its points run left to right in time.
                list.Sort(SortType.XValues);
            }
            XAxisMaxMinValue.Clear();
            if (lists.Count != 0)
            {
                // The extent comes from the first curve only: its first and last non-missing
                // points after sorting. max is added before Min to keep index 0 as the maximum and
                // index 1 as the minimum. If the first list has no real point, both stored values
                // are 0.
                PointPair firstPoint = lists[0].FirstOrDefault(p => !p.IsMissing);
                PointPair lastPoint = lists[0].LastOrDefault(p => !p.IsMissing);
                double max = lastPoint?.X ?? 0; double Min = firstPoint?.X ?? 0;
                XAxisMaxMinValue.Add(max);
                XAxisMaxMinValue.Add(Min);
            }
            else
            {

                // With no curves, both stored values are the current time, which gives a
                // zero-width default range.
                double x = XDate.DateTimeToXLDate(DateTime.Now);
                double y = XDate.DateTimeToXLDate(DateTime.Now); //0.0;
                XAxisMaxMinValue.Add(y);
                XAxisMaxMinValue.Add(x);
            }
        }

        /// <summary>
        /// This follows the same pipeline as CreateGraphMixedMesures1 with two differences. Equal
        /// times are spread only within consecutive runs, and rows whose status column is not a
        /// VValueJ are still plotted.
        /// </summary>
        public void CreateGraphMixedMesures(DataTable dataTable)
        {
            List<PointPairList> lists = new List<PointPairList>();
            List<int> colIsGraph = new List<int>();

            if (dataTable.Rows.Count == 0)
            {
                return;
            }
            CurveVisibleCheckedListBox.Items.Add(LocalizationStringsResources.ZGraphStrings.CheckAll);
            CurveVisibleCheckedListBox.Items.Add(LocalizationStringsResources.ZGraphStrings.UncheckAll);

            for (int i = 3; i < dataTable.Columns.Count; i++)
            {
                if (dataTable.Columns[i].Namespace.Contains("GR"))
                {
                    PointPairList list = new PointPairList();
                    string t = LocalizationStringsResources.ZGraphStrings.Measures + " - " + dataTable.Columns[i].ColumnName;
                    LineItem myCurve = new LineItem(t, list, GetColor(i - 3), GetSymbolTypeByIndex(i - 3), 2.0f);
                    ToolStripMenuItem tsItem = new ToolStripMenuItem(t, null, OnMenuClick)
                    {
                        ForeColor = myCurve.Color,
                        Tag = myCurve,
                        Name = string.Format("C{0}", i)
                    };
                    if (!(this.toolStripDropDownButton1.DropDownItems.ContainsKey("C" + i.ToString())))
                    {
                        colIsGraph.Add(i);
                        this.toolStripDropDownButton1.DropDownItems.Add(tsItem);
                        lists.Add(list);
                        CurveVisibleCheckedListBox.Items.Add(dataTable.Columns[i].ColumnName);
                    }
                }
            }


            zg1.MasterPane.PaneList.Clear();
            zg1.MasterPane.Margin.All = 0;
            zg1.MasterPane.InnerPaneGap = 0;

            // Сдвиг точек, если их больше чем 1 в одно дате находятся
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // This collects the run of consecutive rows, starting at row i, that share row i's
                // time. Rows with the same time elsewhere in the table are not grouped with them.
                DateTime rowsTime = (DateTime)dataTable.Rows[i][1];
                List<int> SameTime = new List<int>();
                for (int j = i; j < dataTable.Rows.Count; j++)
                {
                    DateTime nextTime = (DateTime)dataTable.Rows[j][1];
                    if (rowsTime.CompareTo(nextTime) == 0)
                        SameTime.Add(j);
                    else
                        break;
                }
                if (SameTime.Count > 1)
                {
                    double t = 0;
                    foreach (int index in SameTime)
                    {
                        DateTime newData = (DateTime)dataTable.Rows[index][1];
                        // The whole ItemArray is copied, its time is changed, and the array is
                        // written back, so every column of the row is reassigned.
                        object[] rowCopy = dataTable.Rows[index].ItemArray;
                        rowCopy[1] = newData.AddMilliseconds(t);
                        dataTable.Rows[index].ItemArray = rowCopy;
                        // This uses integer division: a run of 4 gets a step of 999/4 = 249 ms,
                        // giving offsets 0, 249, 498 and 747. Once shifted, the run's rows no
                        // longer share a time, so later values of i inside the same run find runs
                        // of length one.
                        t += 999 / SameTime.Count;
                    }
                }
            }

            // Определение максимальных значений графика для установки равномерной дистанции между точками.
            // Переменные, для определения интервала меджу точками.
            int count = 0;
            // This uses the same step detection as CreateGraphMixedMesures1: 50 adjacent gaps
            // whose minute component matches the gap between rows 0 and 1.
            double divisionCoefficient = 0;
            if (dataTable.Rows.Count > 2)
            {
                DateTime firstX = (DateTime)dataTable.Rows[0][1];
                TimeSpan firstDelta = (DateTime)dataTable.Rows[1][1] - firstX;
                for (int i = 1; i + 1 < dataTable.Rows.Count; i++)
                {
                    DateTime currentX = (DateTime)dataTable.Rows[i][1];
                    TimeSpan delta = (DateTime)dataTable.Rows[i + 1][1] - currentX;
                    if (delta.Minutes == firstDelta.Minutes)
                    {
                        count++;
                        if (count >= 50)
                        {
                            divisionCoefficient = firstDelta.TotalMinutes;
                            break;
                        }
                    }
                }
            }
            // The threshold never shrinks. A later call with coarser data can raise it, and it
            // then stays raised for every following build on this control.
            if (divisionCoefficient > _missingPointInterval)
            {
                _missingPointInterval = (int)divisionCoefficient;
            }

            // Работа с точками графика и их временем
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                var dataRow = dataTable.Rows[i];
                DateTime date = (DateTime)dataRow[1];
                bool check = false;
                DateTime date30;
                date30 = default(DateTime);
                // As in the other builder, a gap point one second before the next row breaks the
                // line whenever the gap reaches _missingPointInterval minutes.
                if (i + 1 < dataTable.Rows.Count)
                {
                    DateTime nextDate = (DateTime)dataTable.Rows[i + 1][1];
                    TimeSpan dateDiff = nextDate - date;
                    {
                        // Если время текущей точки минус время следующей больше n минут(то это время определяется из базы), 
                        // то следующая точка графика превратиться из точки в линию.
                        if (dateDiff.TotalMinutes >= _missingPointInterval)
                        {
                            date30 = nextDate.AddSeconds(-1);
                            check = true;
                        }
                    }

                    // Добавление точек графика не нарушая прерывности графика (перед добавлением последней точки)
                    if (check)
                    {
                        double date1 = XDate.CalendarDateToXLDate(date30.Year, date30.Month, date30.Day, date30.Hour, date30.Minute, date30.Second, date30.Millisecond);
                        for (int g = 0; g < colIsGraph.Count; g++)
                        {
                            lists[g].Add(date1, double.MaxValue);
                        }
                        check = false;
                    }
                }

                // A status that is not a VValueJ does not skip the row here. Such rows still reach
                // the loop below, which casts every non-null parameter cell to VValueJ.
                if (dataRow[2] is VValueJ VJ)
                {
                    if (VJ.FirstSpan != VJ.LastSpan) continue; // Если первый и последний записанные сегменты не равны , то не отображать данные на графике
                }

                // From here on the fill matches CreateGraphMixedMesures1: one point per curve for
                // each kept row, and double.MaxValue for DBNull or text that does not parse.
                double date2 = XDate.CalendarDateToXLDate(date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second, date.Millisecond);
                double yVal = 0;
                for (int d = 0; d < colIsGraph.Count; d++)
                {
                    int column = colIsGraph[d];
                    if (dataRow[column] == DBNull.Value)
                    {
                        lists[d].Add(date2, double.MaxValue);
                    }
                    else
                    {
                        if (double.TryParse(((VValueJ)dataRow[column]).Value.ToString(), out yVal))
                        {
                            lists[d].Add(date2, yVal);
                        }
                        else
                        {
                            //если параметр без расшифровки, то не отрисовывать его по координате Y
                            lists[d].Add(date2, double.MaxValue);
                        }
                    }
                }
            }

            //проверяем все графики на монотонать возрастания по х
            foreach (var list in lists)
            {
                // Each list is sorted in place by X so the extent scan below reads the earliest
                // and latest points.
                list.Sort(SortType.XValues);
            }
            XAxisMaxMinValue.Clear();
            if (lists.Count != 0)
            {
                double minX = 0; double maxX = 0;
                // This walks the sorted first list from the end to find the last non-missing X,
                // which is stored first, as the maximum. It then walks from the start to find the
                // first non-missing X, stored second. The backward loop stops before index 0, and
                // a list without a qualifying point appends nothing.
                for (int i = lists[0].Count - 1; i > 0; i--)
                {
                    if (!lists[0][i].IsMissing)
                    {
                        maxX = lists[0][i].X;
                        XAxisMaxMinValue.Add(maxX);
                        break;
                    }
                }
                for (int i = 0; i < lists[0].Count; i++)
                {
                    if (!lists[0][i].IsMissing)
                    {
                        minX = lists[0][i].X;
                        XAxisMaxMinValue.Add(minX);
                        break;
                    }
                }
            }
            else
            {
                // With no curve columns, the current time is stored twice.
                double x = XDate.DateTimeToXLDate(System.DateTime.Now);
                double y = XDate.DateTimeToXLDate(System.DateTime.Now);
                XAxisMaxMinValue.Add(y);
                XAxisMaxMinValue.Add(x);
            }

        }


        /// <summary>
        /// Отрисовка графика каротажа (пуски)
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="title"></param>
        public void CreateGraphLaunches(DataTable dataTable, string title)
        {
            // This rebuilds the launch chart in the main pane with an ordinal X axis. Unlike the
            // Measures builders, it first clears the drop-down and the list. At the end it ticks
            // again whatever was ticked before, which brings those curves back through ItemCheck.
            GraphPane graphPane = zg1.GraphPane;

            // zg1.GraphPane is the first pane of the MasterPane. Clearing its curves leaves any
            // other panes and their curves in place.
            graphPane.CurveList.Clear();
            zg1.Invalidate();

            // Настройки редактирования текущего графика
            graphPane.Title.Text = title;
            // Fonts are fixed-size because IsFontsScaled is turned off below, so text does not
            // grow or shrink with the control.
            graphPane.Title.FontSpec = new FontSpec("TimesNewRoman", 10.5f, Color.Blue, false, false,
                false)
            { Border = { IsVisible = false, Color = Color.Black, Width = 1 }, StringAlignment = StringAlignment.Near };

            graphPane.Legend.Gap = 0.2f;
            graphPane.Margin.All = 0.4f;
            graphPane.Margin.Bottom = 1;
            graphPane.IsFontsScaled = false;

            // настройка оси Х
            graphPane.XAxis.Title.Text = "";
            graphPane.XAxis.Scale.FontSpec = new FontSpec("TimesNewRoman", 10, Color.Black, false, false, false)
            {
                Border = { IsVisible = false, Color = Color.Black, Width = 1 }
            };
            graphPane.XAxis.Scale.Format = "";
            graphPane.XAxis.Scale.LabelGap = 0.1f;
            // An ordinal axis places points by their position rather than their X value.
            // OnMenuClick switches the axis to Date for starting-characteristic curves and to
            // Linear for the notes curve, and back to Ordinal when the last such curve leaves the
            // pane.
            graphPane.XAxis.Type = AxisType.Ordinal;

            // настройка оси Y
            graphPane.YAxis.Title.Text = "";
            graphPane.YAxis.Scale.FontSpec = new FontSpec("TimesNewRoman", 10, Color.Black, false, false, false)
            {
                Angle = 90,
                IsDropShadow = false,
                Border = { IsVisible = false, Color = Color.Black, Width = 1 }
            };
            // The Y range is autoscaled from whatever curves OnMenuClick adds later.
            graphPane.YAxis.IsVisible = true;
            graphPane.YAxis.Scale.LabelGap = 0.4f;
            graphPane.YAxis.Scale.MaxAuto = true;
            graphPane.YAxis.Scale.MinAuto = true;

            graphPane.Legend.FontSpec = new FontSpec("TimesNewRoman", 10, Color.Black, false, false, false)
            {
                Border = { IsVisible = false, Color = Color.Black, Width = 1 }
            };

            // Both axes get dashed major grid lines, 10 units on and 5 off.
            graphPane.XAxis.MajorGrid.IsVisible = true;
            graphPane.XAxis.MajorGrid.DashOn = 10;
            graphPane.XAxis.MajorGrid.DashOff = 5;
            graphPane.YAxis.MajorGrid.IsVisible = true;
            graphPane.YAxis.MajorGrid.DashOn = 10;
            graphPane.YAxis.MajorGrid.DashOff = 5;

            // удаление всех ам. групп из меню
            ToolStripMenuItem tsmen1 = (ToolStripMenuItem)this.toolStripDropDownButton1.DropDownItems[0];
            // This keeps the colour item and separator that SetSelectForm put at indexes 0 and 1
            // and drops every curve item. The casts throw if either of the first two drop-down
            // entries is of another type.
            ToolStripSeparator tlsepar1 = (ToolStripSeparator)this.toolStripDropDownButton1.DropDownItems[1];
            toolStripDropDownButton1.DropDownItems.Clear();
            toolStripDropDownButton1.DropDownItems.Add(tsmen1);
            toolStripDropDownButton1.DropDownItems.Add(tlsepar1);

            // The names of ticked entries are saved before the list is cleared. Check all or
            // Uncheck all are included if they were ticked.
            CheckedGraphList.Clear();
            for (int i = 0; i < CurveVisibleCheckedListBox.Items.Count; i++)
            {
                string newStr = (string)CurveVisibleCheckedListBox.Items[i];
                if (CurveVisibleCheckedListBox.CheckedItems.Contains(newStr))
                {
                    CheckedGraphList.Add(newStr);
                }
            }

            CurveVisibleCheckedListBox.Items.Clear();

            List<PointPairList> lists = new List<PointPairList>();
            List<int> colIsGraph = new List<int>();

            // The two command entries go back in first, so the curve entries added below start at
            // index 2, in step with the drop-down.
            CurveVisibleCheckedListBox.Items.Add(LocalizationStringsResources.ZGraphStrings.CheckAll);
            CurveVisibleCheckedListBox.Items.Add(LocalizationStringsResources.ZGraphStrings.UncheckAll);

            // Curve columns are searched across several rows. i runs over rows from 0 up to the
            // smaller of the column count and the row count. For each such row, every column from
            // 2 is tested, so a column qualifies if any of those rows holds a VValueJ with
            // IsValueGraph above 0.
            for (int i = 0; i < dataTable.Columns.Count; i++)
            {
                if (i > dataTable.Rows.Count - 1)
                    break;
                for (int h = 2; h < dataTable.Columns.Count; h++)
                {
                    if (dataTable.Rows.Count == 0)
                    {
                        return;
                    }
                    if (dataTable.Rows[i][h] is VValueJ && ((VValueJ)dataTable.Rows[i][h]).IsValueGraph > 0 && dataTable.Rows[0][h].ToString() != null)
                    {
                        PointPairList list = new PointPairList();
                        string t = dataTable.TableName + " - " + dataTable.Columns[h].ColumnName;
                        int len = 16777215 / dataTable.Columns.Count;
                        // The colour uses the raw column index h, not an offset from the first
                        // parameter column, and every launch curve uses the Triangle symbol.
                        LineItem myCurve = new LineItem(t, list, GetColor(h), SymbolType.Triangle, 2.0f);
                        ToolStripMenuItem tsItem = new ToolStripMenuItem(t, null, OnMenuClick)
                        {
                            ForeColor = myCurve.Color,
                            Tag = myCurve,
                            Name = "C" + h.ToString()
                        };
                        // The C{h} key stops a column found again in a later row from being added
                        // twice, which keeps lists and colIsGraph in step.
                        if (!(this.toolStripDropDownButton1.DropDownItems.ContainsKey("C" + h.ToString())))
                        {
                            colIsGraph.Add(h);
                            this.toolStripDropDownButton1.DropDownItems.Add(tsItem);

                            lists.Add(list);
                            CurveVisibleCheckedListBox.Items.Add(dataTable.Columns[h].ColumnName);
                        }
                    }
                }
            }

            // Rows collects the indexes of rows whose times may be shifted. These are rows with a
            // VValueJ status whose spans match, and rows whose status is not a VValueJ.
            List<int> Rows = new List<int>();
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow dataRow = dataTable.Rows[i];
                if (dataRow[2] is VValueJ)
                {
                    // Первый и последний записанные сегменты равны, то включить в список
                    var vValue = (VValueJ)dataRow[2];
                    if (vValue.FirstSpan == vValue.LastSpan) Rows.Add(i);
                }
                else
                {
                    // Если поле не содержит расшифровку , то у всех расшифровочных параметров записаваем 0.
                    for (int j = 2; j < dataTable.Columns.Count; j++)
                    {
                        // The caller's table is modified here: every column from 2, the status
                        // column included, receives a new VValueJ built from " 0 ". Later loops
                        // therefore find a VValueJ in every cell of such rows.
                        dataRow[j] = new VValueJ(" 0 ", typeof(string));
                    }
                    Rows.Add(i);
                }
            }

            // Runs of equal times are spread among the row indexes listed in Rows, where
            // consecutive means adjacent in that list. The step is 999/n ms with integer division,
            // and the inner loop starts at i, so Rows[i] itself is part of its run.
            for (int i = 0; i < Rows.Count; i++)
            {
                DateTime rowsTime = (DateTime)dataTable.Rows[Rows[i]][1];
                List<int> SameTime = new List<int>();
                for (int j = i; j < Rows.Count; j++)
                {
                    DateTime nextTime = (DateTime)dataTable.Rows[Rows[j]][1];
                    if (rowsTime != nextTime)
                        break;
                    SameTime.Add(Rows[j]);
                }
                if (SameTime.Count > 1)
                {
                    double t = 0;
                    foreach (int index in SameTime)
                    {
                        dataTable.Rows[index][1] = ((DateTime)dataTable.Rows[index][1]).AddMilliseconds(t);
                        t += 999 / SameTime.Count;
                    }
                }
            }

            // Заполнение каждого графика значениями его масштаба
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow dataRow = dataTable.Rows[i];
                // Rows with a VValueJ status whose spans differ add no point at all. Unlike the
                // Measures builders, there is no gap-point logic here.
                if (dataRow[2] is VValueJ)
                {
                    var vValue = (VValueJ)dataRow[2];
                    if (vValue.FirstSpan != vValue.LastSpan) continue; // Если первый и последний записанные сегменты не равны , то не отображать данные на графике
                }
                // The shifted time from the step above is read here, so rows that shared a time
                // get distinct X values.
                DateTime rowTime = (DateTime)dataTable.Rows[i][1];
                double time = XDate.CalendarDateToXLDate(rowTime.Year, rowTime.Month, rowTime.Day, rowTime.Hour, rowTime.Minute, rowTime.Second, rowTime.Millisecond);

                // перебор всех кривых данных для отображения
                for (int d = 0; d < colIsGraph.Count; d++)
                {
                    int column = colIsGraph[d];
                    if (dataRow[column] is VValueJ)
                    {
                        var vValue = (VValueJ)dataRow[column];
                        string vstring = vValue.Value.ToString();
                        double dVal = 0;
                        // A value is plotted only if IsValueGraph is above 0 and its text does not
                        // start with '!'. Otherwise a point with both X and Y at double.MaxValue
                        // is added, which is treated as missing and sorts to the end of the list.
                        if (vValue.IsValueGraph > 0 && vstring.Length > 0 && vstring[0] != '!')
                        {
                            dVal = System.Convert.ToDouble(vValue.Value);
                            lists[d].Add(time, dVal);
                        }
                        else
                        {
                            lists[d].Add(double.MaxValue, double.MaxValue);
                        }
                    }
                }
            }

            //проверяем все графики на монотонать возрастания по х
            foreach (var list in lists)
            {
                // Sorting moves the (MaxValue, MaxValue) placeholders to the end of each list.
                list.Sort(SortType.XValues);
            }
            XAxisMaxMinValue.Clear();
            if (lists.Count != 0)
            {
                double minX = 0; double maxX = 0;
                // This uses the same extent rule as CreateGraphMixedMesures: the last and then the
                // first non-missing X of the first list, giving the maximum at index 0 and the
                // minimum at index 1.
                for (int i = lists[0].Count - 1; i > 0; i--)
                {
                    if (!lists[0][i].IsMissing)
                    {
                        maxX = lists[0][i].X;
                        XAxisMaxMinValue.Add(maxX);
                        break;
                    }
                }
                for (int i = 0; i < lists[0].Count; i++)
                {
                    if (!lists[0][i].IsMissing)
                    {
                        minX = lists[0][i].X;
                        XAxisMaxMinValue.Add(minX);
                        break;
                    }
                }
            }
            else
            {
                double x = XDate.DateTimeToXLDate(System.DateTime.Now);
                double y = XDate.DateTimeToXLDate(System.DateTime.Now);
                XAxisMaxMinValue.Add(y);
                XAxisMaxMinValue.Add(x);
            }

            // This ticks again the entries that were ticked before the rebuild. A saved name
            // matches new entry j when it contains that entry's text, and the drop-down item with
            // the same j is marked too, which relies on both collections having two leading
            // entries and the curves in the same order.
            for (int i = 0; i < CheckedGraphList.Count; i++)
            {
                string checki = CheckedGraphList[i];
                for (int j = 2; j < CurveVisibleCheckedListBox.Items.Count; j++)
                {
                    string checkj = (string)CurveVisibleCheckedListBox.Items[j];
                    ToolStripMenuItem tsmi2 = (ToolStripMenuItem)this.toolStripDropDownButton1.DropDownItems[j];
                    // SetItemChecked raises ItemCheck when the state changes, and that handler
                    // calls OnMenuClick, which puts the curve back into the pane.
                    if (checki.Contains(checkj))
                    {
                        int newItem = CurveVisibleCheckedListBox.Items.IndexOf(checkj);
                        CurveVisibleCheckedListBox.SetItemChecked(newItem, true);
                        tsmi2.Checked = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// This is the Measures builder for IxnomexEHF tables. Parameter columns start at 2, missing
        /// values are marked by text beginning with '!', and rows without a time are skipped.
        /// </summary>
        public void CreateGraphMixedMesures_IxnomexEHF(DataTable dataTable)
        {
            List<PointPairList> lists = new List<PointPairList>();
            List<int> colIsGraph = new List<int>();

            if (dataTable.Rows.Count == 0)
            {
                return;
            }
            CurveVisibleCheckedListBox.Items.Add(LocalizationStringsResources.ZGraphStrings.CheckAll);
            CurveVisibleCheckedListBox.Items.Add(LocalizationStringsResources.ZGraphStrings.UncheckAll);

            for (int i = 2; i < dataTable.Columns.Count; i++)
            {
                // A column also needs its first row's text to differ from " 0 ", the filler the
                // Launches builders write into rows without a VValueJ status.
                if (dataTable.Columns[i].Namespace.Contains("GR") && dataTable.Rows[0][i].ToString() != null && dataTable.Rows[0][i].ToString() != " 0 ")
                {
                    PointPairList list = new PointPairList();
                    string t = LocalizationStringsResources.ZGraphStrings.Measures + " - " + dataTable.Columns[i].ColumnName;
                    int len = 16777215 / dataTable.Columns.Count;
                    // Offsets start at column 2 here, so column 2 gets palette entry 0 and Circle.
                    LineItem myCurve = new LineItem(t, list, GetColor(i - 2), GetSymbolTypeByIndex(i - 2), 2.0f);
                    ToolStripMenuItem tsItem = new ToolStripMenuItem(t, null, OnMenuClick)
                    {
                        ForeColor = myCurve.Color,
                        Tag = myCurve,
                        Name = "C" + i.ToString()
                    };
                    // As in the other builders, the C{i} key prevents a second menu item and point
                    // list for the same column.
                    if (!(this.toolStripDropDownButton1.DropDownItems.ContainsKey("C" + i.ToString())))
                    {
                        colIsGraph.Add(i);
                        this.toolStripDropDownButton1.DropDownItems.Add(tsItem);
                        lists.Add(list);
                        CurveVisibleCheckedListBox.Items.Add(dataTable.Columns[i].ColumnName);
                    }
                }
            }

            zg1.MasterPane.PaneList.Clear();
            zg1.MasterPane.Margin.All = 0;
            zg1.MasterPane.InnerPaneGap = 0;


            // Rows lists the rows whose times may be shifted: rows with matching spans, and rows
            // that have no VValueJ status.
            List<int> Rows = new List<int>();
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow dataRow = dataTable.Rows[i];
                // A time cell that prints as empty, DBNull included, keeps the row out of both the
                // shifting and the plotting.
                if (dataRow[1].ToString() == "" || dataRow[1] == null) continue;
                if (dataRow[2] is VValueJ)
                {
                    // Первый и последний записанные сегменты равны, то включить в список
                    var vValue = (VValueJ)dataRow[2];
                    if (vValue.FirstSpan == vValue.LastSpan) Rows.Add(i);
                }
                else
                {
                    // Если поле не содержит расшифровку , то у всех расшифровочных параметров записываем признак отсутствия значения.
                    for (int j = 2; j < dataTable.Columns.Count; j++)
                    {
                        // Rows without a VValueJ status get the text "!###!" in every column from
                        // 2. Its leading '!' makes the fill loop below add missing points for
                        // these rows.
                        dataRow[j] = new VValueJ("!###!", typeof(string));
                    }
                    Rows.Add(i);
                }
            }

            //Сдвиг точек, если их больше чем 1 в одно дате находятся
            for (int i = 0; i < Rows.Count; i++)
            {
                // Runs of equal times among the listed rows are spread by 999/n ms (integer
                // division), and the new times are written through ItemArray.
                DateTime rowsTime = (DateTime)dataTable.Rows[Rows[i]][1];
                List<int> SameTime = new List<int>();
                for (int j = i; j < Rows.Count; j++)
                {
                    DateTime nextTime = (DateTime)dataTable.Rows[Rows[j]][1];
                    if (rowsTime.CompareTo(nextTime) != 0)
                        break;
                    SameTime.Add(Rows[j]);
                }
                if (SameTime.Count > 1)
                {
                    double t = 0;
                    foreach (int index in SameTime)
                    {
                        DateTime get = (DateTime)dataTable.Rows[index][1];
                        object[] item = dataTable.Rows[index].ItemArray;
                        item[1] = get.AddMilliseconds(t);
                        dataTable.Rows[index].ItemArray = item;
                        t += 999 / SameTime.Count;
                    }
                }
            }


            // For each row, this optionally adds a gap point before a long pause, then one point
            // per curve, as in the Measures builders.
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow dataRow = dataTable.Rows[i];
                if (dataRow[1].ToString() == "" || dataRow[1] == null) continue;
                DateTime dTime = (DateTime)dataRow[1];
                {
                    bool check = false;
                    DateTime date30;
                    date30 = default(DateTime);
                    if (i + 1 < dataTable.Rows.Count && dataTable.Rows[i + 1][1] is DateTime)
                    {
                        DateTime nextDate = (DateTime)dataTable.Rows[i + 1][1];
                        TimeSpan dateDiff = nextDate - dTime;
                        {
                            // Если разница времени следующей и текущей точки не меньше интервала пропуска, то следующая точка графика превратиться из точки в линию.
                            if (dateDiff.TotalMinutes >= _missingPointInterval)
                            {
                                // A gap of at least _missingPointInterval minutes to the next row
                                // adds a missing point one second before that row in every list.
                                date30 = nextDate.AddSeconds(-1);
                                check = true;
                            }
                        }

                        // Добавление точек графика не нарушая прерывности графика (перед добавлением последней точки)
                        if (check)
                        {
                            double date1 = XDate.CalendarDateToXLDate(date30.Year, date30.Month, date30.Day, date30.Hour, date30.Minute, date30.Second, date30.Millisecond);
                            for (int g = 0; g < colIsGraph.Count; g++)
                            {
                                lists[g].Add(date1, double.MaxValue);
                            }
                            check = false;
                        }
                    }

                    // A status with differing spans skips the row after any gap point has already
                    // been added.
                    if (dataRow[2] is VValueJ)
                    {
                        var vValue = (VValueJ)dataRow[2];
                        if (vValue.FirstSpan != vValue.LastSpan) continue; // Если первый и последний записанные сегменты не равны , то не отображать данные на графике
                    }
                    double date = XDate.CalendarDateToXLDate(dTime.Year, dTime.Month, dTime.Day, dTime.Hour, dTime.Minute, dTime.Second, dTime.Millisecond);
                    double yVal = 0;
                    for (int d = 0; d < colIsGraph.Count; d++)
                    {
                        int column = colIsGraph[d];
                        // Every curve cell is cast to VValueJ and read as text.
                        string _yVal = ((VValueJ)dataRow[column]).Value.ToString();
                        // Text that starts with '!' or is empty adds a point at (MaxValue,
                        // MaxValue), which is missing and sorts to the end. Text that fails to
                        // parse adds no point at all, so lists in this builder can differ in
                        // length.
                        if (_yVal.Length > 0 && _yVal[0] != '!')
                        {
                            if (double.TryParse(_yVal, out yVal))
                            {
                                lists[d].Add(date, yVal);
                            }
                        }
                        else
                        {
                            lists[d].Add(double.MaxValue, double.MaxValue);
                        }
                    }

                }

            }

            //проверяем все графики на монотонать возрастания по х
            foreach (var list in lists)
            {
                // Each list is sorted in place by X before the extent is read from its ends.
                list.Sort(SortType.XValues);
            }

            // The extent is taken from every list that holds more than one point with a real X:
            // the smallest first X and the largest last X after sorting. The first qualifying list
            // seeds both values, and if none qualifies both stay 0. max is appended before Min.
            XAxisMaxMinValue.Clear();
            if (lists.Count != 0)
            {
                // Находим мин и макс значение графиков и записываем в список max и min value
                bool chek = false;
                double max = 0; double Min = 0;
                for (int i = 0; i < lists.Count; i++)
                {
                    var lst = lists[i].Where(p => p.X != double.MaxValue).ToList();
                    if (lst.Count > 1)
                    {
                        if (!chek)
                        {
                            //Закидываем первый график в список с пометкой того, что мы его уже заполнили
                            Min = lst[0].X;
                            max = lst[lst.Count - 1].X;
                            chek = true;
                        }
                        double lstMin = lst[0].X;
                        double lstMax = lst[lst.Count - 1].X;
                        if (Min > lstMin)
                        {
                            Min = lstMin;
                        }

                        if (max < lstMax)
                        {
                            max = lstMax;
                        }
                    }
                }
                // Index 0 receives the maximum and index 1 the minimum, the order
                // SetDefaultVisibleRange reads them in.
                XAxisMaxMinValue.Add(max);
                XAxisMaxMinValue.Add(Min);
            }
            else
            {
                double x = XDate.DateTimeToXLDate(System.DateTime.Now);
                double y = XDate.DateTimeToXLDate(System.DateTime.Now);
                XAxisMaxMinValue.Add(y);
                XAxisMaxMinValue.Add(x);
            }

        }

        public void CreateGraphLaunches_IxnomexEHF(DataTable dataTable, string title)
        {
            // This follows the same flow as CreateGraphLaunches, adapted to IxnomexEHF tables.
            // Columns whose row-0 text is " 0 " are not offered, rows without a time are skipped,
            // colours are offset from column 2, and values are plotted when they parse, with
            // IsValueGraph ignored.
            GraphPane graphPane = zg1.GraphPane;

            graphPane.CurveList.Clear();
            zg1.Invalidate();

            // Настройки редактирования текущего графика
            graphPane.Title.Text = title;
            graphPane.Title.FontSpec = new FontSpec("TimesNewRoman", 10.5f, Color.Blue, false, false,
                false)
            { Border = { IsVisible = false, Color = Color.Black, Width = 1 }, StringAlignment = StringAlignment.Near };

            graphPane.Legend.Gap = 0.2f;
            graphPane.Margin.All = 0.4f;
            graphPane.Margin.Bottom = 1;
            graphPane.IsFontsScaled = false;

            // настройка оси Х
            graphPane.XAxis.Title.Text = "";
            graphPane.XAxis.Scale.FontSpec = new FontSpec("TimesNewRoman", 10, Color.Black, false, false, false)
            {
                Border = { IsVisible = false, Color = Color.Black, Width = 1 }
            };
            graphPane.XAxis.Scale.Format = "";
            graphPane.XAxis.Scale.LabelGap = 0.1f;
            // As in the other launch builder, the axis starts as Ordinal until OnMenuClick
            // switches it for a shown curve.
            graphPane.XAxis.Type = AxisType.Ordinal;

            // настройка оси Y
            graphPane.YAxis.Title.Text = "";
            graphPane.YAxis.Scale.FontSpec = new FontSpec("TimesNewRoman", 10, Color.Black, false, false, false)
            {
                Angle = 90,
                IsDropShadow = false,
                Border = { IsVisible = false, Color = Color.Black, Width = 1 }
            };
            graphPane.YAxis.IsVisible = true;
            graphPane.YAxis.Scale.LabelGap = 0.4f;
            graphPane.YAxis.Scale.MaxAuto = true;
            graphPane.YAxis.Scale.MinAuto = true;

            graphPane.Legend.FontSpec = new FontSpec("TimesNewRoman", 10, Color.Black, false, false, false)
            {
                Border = { IsVisible = false, Color = Color.Black, Width = 1 }
            };

            graphPane.XAxis.MajorGrid.IsVisible = true;
            graphPane.XAxis.MajorGrid.DashOn = 10;
            graphPane.XAxis.MajorGrid.DashOff = 5;
            graphPane.YAxis.MajorGrid.IsVisible = true;
            graphPane.YAxis.MajorGrid.DashOn = 10;
            graphPane.YAxis.MajorGrid.DashOff = 5;

            // удаление всех ам. групп из меню
            ToolStripMenuItem tsmen1 = (ToolStripMenuItem)this.toolStripDropDownButton1.DropDownItems[0];
            // The first two drop-down entries must be the colour item and the separator; the casts
            // throw otherwise.
            ToolStripSeparator tlsepar1 = (ToolStripSeparator)this.toolStripDropDownButton1.DropDownItems[1];
            toolStripDropDownButton1.DropDownItems.Clear();
            toolStripDropDownButton1.DropDownItems.Add(tsmen1);
            toolStripDropDownButton1.DropDownItems.Add(tlsepar1);

            CheckedGraphList.Clear();
            for (int i = 0; i < CurveVisibleCheckedListBox.Items.Count; i++)
            {
                string newStr = (string)CurveVisibleCheckedListBox.Items[i];
                if (CurveVisibleCheckedListBox.CheckedItems.Contains(newStr))
                {
                    CheckedGraphList.Add(newStr);
                }
            }

            CurveVisibleCheckedListBox.Items.Clear();

            List<PointPairList> lists = new List<PointPairList>();
            List<int> colIsGraph = new List<int>();

            CurveVisibleCheckedListBox.Items.Add(LocalizationStringsResources.ZGraphStrings.CheckAll);
            CurveVisibleCheckedListBox.Items.Add(LocalizationStringsResources.ZGraphStrings.UncheckAll);

            // Curve columns are searched across the first rows as in CreateGraphLaunches, but the
            // " 0 " exclusion tests only row 0 of each column.
            for (int i = 0; i < dataTable.Columns.Count; i++)
            {
                if (i > dataTable.Rows.Count - 1)
                    break;
                for (int h = 2; h < dataTable.Columns.Count; h++)
                {
                    if (dataTable.Rows.Count == 0)
                    {
                        return;
                    }
                    if (dataTable.Rows[i][h] is VValueJ && ((VValueJ)dataTable.Rows[i][h]).IsValueGraph > 0 && dataTable.Rows[0][h].ToString() != null && dataTable.Rows[0][h].ToString() != " 0 ")
                    {
                        PointPairList list = new PointPairList();
                        string t = dataTable.TableName + " - " + dataTable.Columns[h].ColumnName;
                        int len = 16777215 / dataTable.Columns.Count;
                        // Colour index h-2 gives column 2 palette entry 0, and every curve uses
                        // Triangle.
                        LineItem myCurve = new LineItem(t, list, GetColor(h - 2), SymbolType.Triangle, 2.0f);
                        ToolStripMenuItem tsItem = new ToolStripMenuItem(t, null, OnMenuClick)
                        {
                            ForeColor = myCurve.Color,
                            Tag = myCurve,
                            Name = "C" + h.ToString()
                        };
                        if (!(this.toolStripDropDownButton1.DropDownItems.ContainsKey("C" + h.ToString())))
                        {
                            colIsGraph.Add(h);
                            this.toolStripDropDownButton1.DropDownItems.Add(tsItem);
                            lists.Add(list);
                            CurveVisibleCheckedListBox.Items.Add(dataTable.Columns[h].ColumnName);
                        }
                    }
                }
            }

            List<int> Rows = new List<int>();
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow dataRow = dataTable.Rows[i];
                // Rows with an empty time cell are left out of Rows, so they are neither shifted
                // nor filled with " 0 ".
                if (dataRow[1].ToString() == "" || dataRow[1] == null) continue;
                if (dataRow[2] is VValueJ)
                {
                    // Первый и последний записанные сегменты равны, то включить в список
                    var vValue = (VValueJ)dataRow[2];
                    if (vValue.FirstSpan == vValue.LastSpan) Rows.Add(i);
                }
                else
                {
                    // Если поле не содержит расшифровку , то у всех расшифровочных параметров записаваем 0.
                    for (int j = 2; j < dataTable.Columns.Count; j++)
                    {
                        // Rows without a VValueJ status get " 0 " in every column from 2, status
                        // included, which also changes the caller's table.
                        dataRow[j] = new VValueJ(" 0 ", typeof(string));
                    }
                    Rows.Add(i);
                }
            }

            // Equal times within the listed rows are spread by 999/n ms, with the same integer
            // step as the other launch builder.
            for (int i = 0; i < Rows.Count; i++)
            {
                DateTime rowsTime = (DateTime)dataTable.Rows[Rows[i]][1];
                List<int> SameTime = new List<int>();
                for (int j = i; j < Rows.Count; j++)
                {
                    DateTime nextTime = (DateTime)dataTable.Rows[Rows[j]][1];
                    if (rowsTime != nextTime)
                        break;
                    SameTime.Add(Rows[j]);
                }
                if (SameTime.Count > 1)
                {
                    double t = 0;
                    foreach (int index in SameTime)
                    {
                        dataTable.Rows[index][1] = ((DateTime)dataTable.Rows[index][1]).AddMilliseconds(t);
                        t += 999 / SameTime.Count;
                    }
                }
            }

            // Заполнение каждого графика значениями его масштаба
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow dataRow = dataTable.Rows[i];

                // Rows without a time are skipped again in the fill loop.
                if (dataRow[1].ToString() == "" || dataRow[1] == null) continue;
                if (dataRow[2] is VValueJ)
                {
                    var vValue = (VValueJ)dataRow[2];
                    if (vValue.FirstSpan != vValue.LastSpan) continue; // Если первый и последний записанные сегменты не равны , то не отображать данные на графике
                }
                DateTime rowTime = (DateTime)dataTable.Rows[i][1];
                double time = XDate.CalendarDateToXLDate(rowTime.Year, rowTime.Month, rowTime.Day, rowTime.Hour, rowTime.Minute, rowTime.Second, rowTime.Millisecond);

                // перебор всех кривых данных для отображения
                for (int d = 0; d < colIsGraph.Count; d++)
                {
                    int column = colIsGraph[d];
                    if (dataRow[column] is VValueJ)
                    {
                        var vValue = (VValueJ)dataRow[column];
                        string vstring = vValue.Value.ToString();
                        double dVal = 0;
                        // IsValueGraph is not consulted here. Text not starting with '!' adds a
                        // point if it parses and nothing if it does not, while '!' text adds a
                        // missing point at (MaxValue, MaxValue).
                        if (vstring.Length > 0 && vstring[0] != '!')
                        {
                            // double.TryParse accepts surrounding spaces, so the " 0 " filler
                            // parses as 0 and such rows plot zero on every curve.
                            if (double.TryParse(vValue.Value.ToString(), out dVal))
                            {
                                lists[d].Add(time, dVal);
                            }
                        }
                        else
                        {
                            lists[d].Add(double.MaxValue, double.MaxValue);
                        }
                    }
                }
            }

            //проверяем все графики на монотонать возрастания по х
            foreach (var list in lists)
            {
                list.Sort(SortType.XValues);
            }
            XAxisMaxMinValue.Clear();
            if (lists.Count != 0)
            {
                double minX = 0; double maxX = 0;
                // The extent is read from the first list only: the last non-missing X first, then
                // the first one.
                for (int i = lists[0].Count - 1; i > 0; i--)
                {
                    if (!lists[0][i].IsMissing)
                    {
                        maxX = lists[0][i].X;
                        XAxisMaxMinValue.Add(maxX);
                        break;
                    }
                }
                for (int i = 0; i < lists[0].Count; i++)
                {
                    if (!lists[0][i].IsMissing)
                    {
                        minX = lists[0][i].X;
                        XAxisMaxMinValue.Add(minX);
                        break;
                    }
                }
            }
            else
            {
                double x = XDate.DateTimeToXLDate(System.DateTime.Now);
                double y = XDate.DateTimeToXLDate(System.DateTime.Now);
                XAxisMaxMinValue.Add(y);
                XAxisMaxMinValue.Add(x);
            }

            // Earlier ticks are restored by the same substring match and index alignment as in
            // CreateGraphLaunches.
            for (int i = 0; i < CheckedGraphList.Count; i++)
            {
                string checki = CheckedGraphList[i];
                for (int j = 2; j < CurveVisibleCheckedListBox.Items.Count; j++)
                {
                    string checkj = (string)CurveVisibleCheckedListBox.Items[j];
                    ToolStripMenuItem tsmi2 = (ToolStripMenuItem)this.toolStripDropDownButton1.DropDownItems[j];
                    if (checki.Contains(checkj))
                    {
                        int newItem = CurveVisibleCheckedListBox.Items.IndexOf(checkj);
                        CurveVisibleCheckedListBox.SetItemChecked(newItem, true);
                        tsmi2.Checked = true;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Создание графика с замечаниями (IxnomexEHD) (тестовый вариант)
        /// </summary>
        /// <param name="dataTable">Таблица точек на графике</param>
        /// <param name="title">Названия</param>
        public void CreateGraphGraphNotes_IxnomexEHF(DataTable dataTable, string title)
        {
            // This builds the notes chart: a single curve of X/Y pairs read from columns 1 and 2,
            // which are numbers rather than times. The curve is offered under GraphNotesName and
            // shown at once by ticking its list entry.
            GraphPane graphPane = zg1.GraphPane;

            graphPane.CurveList.Clear();
            zg1.Invalidate();
            // Removing the double-click handler turns off the time cursor for this chart, because
            // that cursor reads X values as dates.
            zg1.MouseDoubleClick -= zg1_MouseDoubleClick;

            // Настройки редактирования текущего графика
            graphPane.Title.Text = title;
            graphPane.Title.FontSpec = new FontSpec("TimesNewRoman", 10.5f, Color.Blue, false, false,
                false)
            { Border = { IsVisible = false, Color = Color.Black, Width = 1 }, StringAlignment = StringAlignment.Near };

            graphPane.Legend.Gap = 0.2f;
            graphPane.Margin.All = 0.4f;
            graphPane.Margin.Bottom = 1;
            graphPane.IsFontsScaled = false;

            // настройка оси Х
            graphPane.XAxis.Title.Text = "";
            graphPane.XAxis.Scale.FontSpec = new FontSpec("TimesNewRoman", 10, Color.Black, false, false, false)
            {
                Border = { IsVisible = false, Color = Color.Black, Width = 1 }
            };
            graphPane.XAxis.Scale.Format = "";
            graphPane.XAxis.Scale.LabelGap = 0.1f;
            // The axis starts as Ordinal; OnMenuClick switches it to Linear when the notes curve
            // is added.
            graphPane.XAxis.Type = AxisType.Ordinal;

            // настройка оси Y
            graphPane.YAxis.Title.Text = "";
            graphPane.YAxis.Scale.FontSpec = new FontSpec("TimesNewRoman", 10, Color.Black, false, false, false)
            {
                Angle = 90,
                IsDropShadow = false,
                Border = { IsVisible = false, Color = Color.Black, Width = 1 }
            };
            graphPane.YAxis.IsVisible = true;
            graphPane.YAxis.Scale.LabelGap = 0.4f;
            graphPane.YAxis.Scale.MaxAuto = true;
            graphPane.YAxis.Scale.MinAuto = true;

            graphPane.Legend.FontSpec = new FontSpec("TimesNewRoman", 10, Color.Black, false, false, false)
            {
                Border = { IsVisible = false, Color = Color.Black, Width = 1 }
            };

            graphPane.XAxis.MajorGrid.IsVisible = true;
            graphPane.XAxis.MajorGrid.DashOn = 10;
            graphPane.XAxis.MajorGrid.DashOff = 5;
            graphPane.YAxis.MajorGrid.IsVisible = true;
            graphPane.YAxis.MajorGrid.DashOn = 10;
            graphPane.YAxis.MajorGrid.DashOff = 5;

            // The colour item and separator are kept at indexes 0 and 1 while all curve items are
            // dropped.
            ToolStripMenuItem tsmen1 = (ToolStripMenuItem)this.toolStripDropDownButton1.DropDownItems[0];
            ToolStripSeparator tlsepar1 = (ToolStripSeparator)this.toolStripDropDownButton1.DropDownItems[1];
            toolStripDropDownButton1.DropDownItems.Clear();
            toolStripDropDownButton1.DropDownItems.Add(tsmen1);
            toolStripDropDownButton1.DropDownItems.Add(tlsepar1);

            CheckedGraphList.Clear();
            for (int i = 0; i < CurveVisibleCheckedListBox.Items.Count; i++)
            {
                string newStr = (string)CurveVisibleCheckedListBox.Items[i];
                if (CurveVisibleCheckedListBox.CheckedItems.Contains(newStr))
                {
                    CheckedGraphList.Add(newStr);
                }
            }

            // The list is cleared only after the ticked names have been saved above.
            CurveVisibleCheckedListBox.Items.Clear();
            List<PointPairList> lists = new List<PointPairList>();


            CurveVisibleCheckedListBox.Items.Add(LocalizationStringsResources.ZGraphStrings.CheckAll);
            CurveVisibleCheckedListBox.Items.Add(LocalizationStringsResources.ZGraphStrings.UncheckAll);
            // One point is added per row, in table order, and the list is not sorted afterwards.
            PointPairList list = new PointPairList();
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow dataRow = dataTable.Rows[i];
                double dbl1 = System.Convert.ToDouble(((VValueJ)dataRow[1]).Value.ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
                double dbl2 = System.Convert.ToDouble(((VValueJ)dataRow[2]).Value.ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);

                list.Add(dbl1, dbl2);
            }
            string title1 = _dataForGraphNotes.GraphNotesName;
            // The notes curve always uses palette entry 4 and Triangle.
            LineItem myCurve = new LineItem(title1, list, GetColor(4), SymbolType.Triangle, 2.0f);
            // Unlike the column curves, the menu item's Name is GraphNotesName rather than C{n}.
            ToolStripMenuItem tsItem = new ToolStripMenuItem(title1, null, OnMenuClick)
            {
                ForeColor = myCurve.Color,
                Tag = myCurve,
                Name = _dataForGraphNotes.GraphNotesName
            };

            // The new item lands at drop-down index 2, matching the list entry added next.
            this.toolStripDropDownButton1.DropDownItems.Add(tsItem);

            CurveVisibleCheckedListBox.Items.Add(title1);

            // Entry 2 is the notes curve, the first entry after Check all and Uncheck all. Ticking
            // it raises ItemCheck, which finds the drop-down item by text and calls OnMenuClick to
            // add the curve with a Linear X axis.
            CurveVisibleCheckedListBox.SetItemChecked(2, true);
            // Other saved names are then matched against the list as in the launch builders; only
            // the notes entry exists to be matched.
            for (int i = 0; i < CheckedGraphList.Count; i++)
            {
                string checki = CheckedGraphList[i];
                for (int j = 2; j < CurveVisibleCheckedListBox.Items.Count; j++)
                {
                    string checkj = (string)CurveVisibleCheckedListBox.Items[j];
                    ToolStripMenuItem tsmi2 = (ToolStripMenuItem)this.toolStripDropDownButton1.DropDownItems[j];
                    if (checki.Contains(checkj))
                    {
                        int newItem = CurveVisibleCheckedListBox.Items.IndexOf(checkj);
                        CurveVisibleCheckedListBox.SetItemChecked(newItem, true);
                        tsmi2.Checked = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Создание графиков для режима быстрый тренд
        /// </summary>
        /// <param name="ft">Данные по графику</param>
        /// <param name="nametrand">Название графика</param>
        public void CreateGraphFastTrends(DataForFastTrends ft, string nametrand)
        {
            // This builds one curve per DataTable in the DataSet, named after the table. X comes
            // from column 3 and Y from column 4 of each row.
            DataSet ds = ft.DataSetTrends;
            GraphPane graphPane = zg1.GraphPane;

            graphPane.CurveList.Clear();
            zg1.Invalidate();
            // Настройки редактирования текущего графика
            graphPane.Title.Text = LocalizationStringsResources.ZGraphStrings.FastTrends + nametrand;
            // The title is the localised fast-trends prefix followed by the trend name passed in.
            graphPane.Title.FontSpec = new FontSpec("Arial", 14, Color.Red, true, false, false);
            graphPane.IsFontsScaled = false;

            // настройка оси Х
            graphPane.XAxis.Title.Text = "";
            // настройка оси Y
            graphPane.YAxis.Title.Text = "";
            // настройка масштаба по Y
            graphPane.YAxis.Scale.FontSpec = new FontSpec("Arial", 10, Color.Black, false, false, false) { Angle = 90, Border = { IsVisible = false, Color = Color.Black, Width = 1 } };
            // настройка масштаба по X
            graphPane.XAxis.Type = AxisType.Ordinal;
            // The X axis is Ordinal, so points are placed by their position in the sorted list.
            graphPane.XAxis.Scale.FontSpec = new FontSpec("Arial", 10, Color.Black, false, false, false) { Border = { IsVisible = false, Color = Color.Black, Width = 1 } };
            graphPane.Legend.FontSpec = new FontSpec("Arial", 10, Color.Black, false, false, false) { Border = { IsVisible = false, Color = Color.Black, Width = 1 } };

            // Кривые данных CurveList
            List<PointPairList> Lists = new List<PointPairList>();
            List<int> colIsGraph = new List<int>();

            // оставляем пункт меню Параметры графика и сепаратор
            ToolStripMenuItem tsmen1 = (ToolStripMenuItem)this.toolStripDropDownButton1.DropDownItems[0];
            // The colour item and separator are kept and every other drop-down item is removed.
            ToolStripSeparator tlsepar1 = (ToolStripSeparator)this.toolStripDropDownButton1.DropDownItems[1];
            toolStripDropDownButton1.DropDownItems.Clear();
            toolStripDropDownButton1.DropDownItems.Add(tsmen1);
            toolStripDropDownButton1.DropDownItems.Add(tlsepar1);

            CheckedGraphList.Clear();
            // Only ticked entries are saved here, read directly from CheckedItems.
            for (int i = 0; i < CurveVisibleCheckedListBox.CheckedItems.Count; i++)
            {
                var item = CurveVisibleCheckedListBox.CheckedItems[i];
                CheckedGraphList.Add((string)item);
            }

            CurveVisibleCheckedListBox.Items.Clear();
            CurveVisibleCheckedListBox.Items.Add(LocalizationStringsResources.ZGraphStrings.CheckAll);
            CurveVisibleCheckedListBox.Items.Add(LocalizationStringsResources.ZGraphStrings.UncheckAll);

            // выводим список таблиц(комплексов) данных
            for (int i = 0; i < ds.Tables.Count; i++)
            {
                // Table i gets list i, menu item index i+2 and list entry i+2, after the two
                // command entries added above.
                PointPairList list = new PointPairList();
                string tableName = ds.Tables[i].TableName;
                string valueTrends = ds.Tables[i].Columns[0].ColumnName;
                string t = ds.Tables[i].TableName;
                int len = 16777215 / ds.Tables.Count;
                // The colour is the palette entry for table i; every trend uses Triangle.
                LineItem myCurve = new LineItem(t, list, GetColor(i), SymbolType.Triangle, 2.0f);
                // These menu items get no Name, so no C{n} key check applies and every table is
                // added on every call.
                ToolStripMenuItem tsItem = new ToolStripMenuItem(t, null, OnMenuClick) { ForeColor = myCurve.Color, Tag = myCurve };
                this.toolStripDropDownButton1.DropDownItems.Add(tsItem);
                Lists.Add(list);
                CurveVisibleCheckedListBox.Items.Add(ds.Tables[i].TableName);
            }

            // j pairs each table with the list created for it above; both follow the order of
            // ds.Tables.
            int j = 0;
            // Данные для графика-точки
            foreach (DataTable dt in ds.Tables)
            {
                // j элемент таблицы
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow row = dt.Rows[i];
                    // Column 3 must hold a boxed int and column 4 a boxed double; the unboxing
                    // casts throw InvalidCastException for any other stored type. X is therefore a
                    // plain number rather than an XL date.
                    double time = (int)row[3];
                    Lists[j].Add(time, (double)row[4]);
                }
                j++;
            }
            // сортировка по оси Х
            foreach (PointPairList list in Lists)
            {
                // Each list is sorted by X because rows may arrive in any order.
                list.Sort(SortType.XValues);
            }
            // отметить те пукты меню, которые отображались до обновления списка
            int ind = 2;
            // Matching walks the list from index 2, and the drop-down item with the matched list
            // index is checked. SetItemChecked still raises ItemCheck for the matched entry.
            for (int i = 0; i < CheckedGraphList.Count; i++)
            {
                string checki = CheckedGraphList[i];
                for (int j2 = 2; j2 < CurveVisibleCheckedListBox.Items.Count; j2++)
                {
                    string checkj = (string)CurveVisibleCheckedListBox.Items[j2];
                    ToolStripMenuItem tsmi2 = (ToolStripMenuItem)this.toolStripDropDownButton1.DropDownItems[j2];
                    if (checki.Contains(checkj))
                    {
                        int newItem = CurveVisibleCheckedListBox.Items.IndexOf(checkj);
                        CurveVisibleCheckedListBox.SetItemChecked(newItem, true);
                        tsmi2.Checked = true;
                        ind++;
                        break;
                    }
                }
            }
        }

        private void CheckCurveVisibleCheckedListBoxItem(string itemName)
        {
            // This ticks every entry from index 2 whose text equals itemName or ends it after
            // " - ". With itemName "Measures - P10", only P10 is ticked. Each change raises ItemCheck,
            // and when the call comes from OnMenuClick, the menu item is already in its new state,
            // so the handler adds nothing more for it.
            for (int i = 2; i < CurveVisibleCheckedListBox.Items.Count; i++)
            {
                var item = CurveVisibleCheckedListBox.Items[i];
                if (itemName == (string)item || itemName.EndsWith(" - " + (string)item))
                {
                    int newItem = CurveVisibleCheckedListBox.Items.IndexOf(item);
                    CurveVisibleCheckedListBox.SetItemChecked(newItem, true);
                }
            }
        }

        private void UnCheckCurveVisibleCheckedListBoxItem(string itemName)
        {
            // This does nothing when no entry is ticked. Otherwise it unticks every entry from
            // index 2 matched by the same rule as CheckCurveVisibleCheckedListBoxItem.
            if (CurveVisibleCheckedListBox.CheckedItems.Count > 0)
            {
                for (int i = 2; i < CurveVisibleCheckedListBox.Items.Count; i++)
                {
                    var item = CurveVisibleCheckedListBox.Items[i];
                    if (itemName == (string)item || itemName.EndsWith(" - " + (string)item))
                    {
                        int newItem = CurveVisibleCheckedListBox.Items.IndexOf(item);
                        CurveVisibleCheckedListBox.SetItemChecked(newItem, false);
                    }
                }
            }
        }
        /// <summary>
        /// Обработка событий списка отображения CheckedListBox
        /// Включает или выключает отображение графика согласно состоянию компонента
        /// #3.0.34
        /// </summary>
        private void CurveVisibleCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // проверяем, кликнули ли по пункту 1 (выбрать все)
            if (e.Index == 0)
            {
                // Check all first switches OneYAxesCheckBox on, unless LAUNCHES_FLAG is set, so
                // the curves toggled next go into one shared pane rather than a pane each.
                if (!LAUNCHES_FLAG)
                    OneYAxesCheckBox.Checked = true;
                //запускаем обработку меню
                for (int i = 2; i < toolStripDropDownButton1.DropDownItems.Count; i++)
                {
                    // This walks drop-down indexes from 2 and ticks the list entry with the same
                    // index, relying on the two collections being aligned. The menu item whose
                    // text is TrendsSetting is left alone. Each tick raises ItemCheck for that
                    // entry, which turns its curve on.
                    ToolStripMenuItem pItem = toolStripDropDownButton1.DropDownItems[i] as ToolStripMenuItem;
                    if (pItem != null && pItem.Text != LocalizationStringsResources.ZGraphStrings.TrendsSetting)
                    {
                        CurveVisibleCheckedListBox.SetItemChecked(i, true);
                    }
                }
                // Uncheck all is cleared so that both command entries are not left ticked
                // together.
                CurveVisibleCheckedListBox.SetItemChecked(1, false);
            }
            // проверяем, кликнули ли по пункту 2 (не выбрать всех)
            else if (e.Index == 1)
            {
                // Uncheck all first clears Check all, then unticks every curve entry; each untick
                // raises ItemCheck, which removes the curve.
                CurveVisibleCheckedListBox.SetItemChecked(0, false);
                for (int i = 2; i < toolStripDropDownButton1.DropDownItems.Count; i++)
                {
                    ToolStripMenuItem pItem = toolStripDropDownButton1.DropDownItems[i] as ToolStripMenuItem;
                    if (pItem != null && pItem.Text != LocalizationStringsResources.ZGraphStrings.TrendsSetting)
                    {
                        CurveVisibleCheckedListBox.SetItemChecked(i, false);
                    }
                }
                // Turning OneYAxesCheckBox off runs its handler, which splits whatever remains in
                // the first pane into one pane per curve.
                OneYAxesCheckBox.Checked = false;
            }
            // если кликнули по какой-то ам.группе
            else if (e.Index > 1)
            {
                // A curve entry clears both command entries, then looks for the drop-down item
                // whose text is the entry's text or ends with " - " and the entry's text.
                CurveVisibleCheckedListBox.SetItemChecked(0, false);
                CurveVisibleCheckedListBox.SetItemChecked(1, false);
                for (int i = 2; i < toolStripDropDownButton1.DropDownItems.Count; i++)
                {
                    ToolStripMenuItem pItem = toolStripDropDownButton1.DropDownItems[i] as ToolStripMenuItem;
                    if (pItem != null && pItem.Text != LocalizationStringsResources.ZGraphStrings.TrendsSetting)
                    {
                        var item = CurveVisibleCheckedListBox.Items[e.Index];
                        // The handler sets Checked to the value the item already has, and
                        // OnMenuClick then inverts it, so the menu item ends up matching
                        // e.NewValue and its curve is added or removed. This only happens on a
                        // mismatch between the menu state and the new tick, which stops re-entry
                        // when OnMenuClick itself ticks the list.
                        bool isItem = pItem.Text == (string)item || pItem.Text.EndsWith(" - " + (string)item);
                        if (isItem && !pItem.Checked && e.NewValue == CheckState.Checked)
                        {
                            pItem.Checked = false;
                            OnMenuClick(pItem, null);
                            break;
                        }
                        if (isItem && pItem.Checked && e.NewValue == CheckState.Unchecked)
                        {
                            pItem.Checked = true;
                            OnMenuClick(pItem, null);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Иначания значений вкл/откл в таблице
        /// </summary>
        private void OnMenuClick(object sender, EventArgs e)
        {
            // This toggles one curve. The sender's Tag holds its LineItem, and the label text
            // decides where the curve goes. Labels containing StartingCharacteristics or the notes
            // name go into the main pane and set its X axis type. Measures and Journal labels get
            // a pane of their own, or the main pane when OneYAxesCheckBox is ticked.
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            ZedGraph.LineItem currentLine = (ZedGraph.LineItem)tsmi.Tag;
            ZedGraph.MasterPane masterPane = zg1.MasterPane;
            ZedGraph.GraphPane graphPane = zg1.GraphPane;

            // mainPane is the first pane of the MasterPane.
            ZedGraph.GraphPane mainPane = this.zg1.GraphPane;

            // Checked is flipped before anything else, so the branches below act on the new state.
            // Callers that want a particular result therefore set the opposite state first.
            tsmi.Checked = !tsmi.Checked;
            if (currentLine.Label.Text.Contains(LocalizationStringsResources.ZGraphStrings.StartingCharacteristics))
            {
                if (tsmi.Checked)
                {
                    CheckCurveVisibleCheckedListBoxItem(currentLine.Label.Text);
                    mainPane.XAxis.Scale.Format = LocalizationStringsResources.ZGraphStrings.DateTimeFormat;
                    mainPane.XAxis.Scale.Format = "";
                    mainPane.XAxis.Scale.LabelGap = 0.1f;
                    // Date axis labels use the Scale.Format that was just set to an empty string.
                    mainPane.XAxis.Type = AxisType.Date;

                    // AddCurve builds a new LineItem from the old one's label, points, colour and
                    // symbol. Tag is then pointed at the new item so that a later removal finds
                    // the instance actually in the pane.
                    currentLine = mainPane.AddCurve(currentLine.Label.Text, currentLine.Points, currentLine.Color, currentLine.Symbol.Type);
                    currentLine.Line.Width = _lineWidth;
                    currentLine.Symbol.Size = _symbolSize;
                    currentLine.Line.IsAntiAlias = true;
                    tsmi.Tag = currentLine;
                }
                if (!tsmi.Checked)
                {
                    // When this is the pane's last curve, the axis goes back to the Ordinal type
                    // that the builders set.
                    if (mainPane.CurveList.Count == 1)
                    {
                        mainPane.XAxis.Scale.Format = "";
                        mainPane.XAxis.Scale.LabelGap = 0.1f;
                        mainPane.XAxis.Type = AxisType.Ordinal;
                    }

                    UnCheckCurveVisibleCheckedListBoxItem(currentLine.Label.Text);
                    // Removal uses the LineItem instance held in Tag, which is the one added when
                    // the curve was shown.
                    mainPane.CurveList.Remove(currentLine);
                }
            }
            if (currentLine.Label.Text.Contains(_dataForGraphNotes.GraphNotesName))
            {
                if (tsmi.Checked)
                {
                    CheckCurveVisibleCheckedListBoxItem(currentLine.Label.Text);
                    mainPane.XAxis.Scale.Format = "";
                    mainPane.XAxis.Scale.LabelGap = 0.1f;
                    mainPane.XAxis.Type = AxisType.Linear;
                    // The notes table's column names become the axis titles, and X is Linear
                    // because the notes curve's X values are plain numbers.
                    mainPane.XAxis.Title.Text = _dataForGraphNotes.DataTableGraphNotes.Columns[1].ColumnName;
                    mainPane.YAxis.Title.Text = _dataForGraphNotes.DataTableGraphNotes.Columns[2].ColumnName;

                    currentLine = mainPane.AddCurve(currentLine.Label.Text, currentLine.Points, currentLine.Color, currentLine.Symbol.Type);
                    currentLine.Line.Width = _lineWidth;
                    currentLine.Symbol.Size = _symbolSize;
                    currentLine.Line.IsAntiAlias = true;
                    tsmi.Tag = currentLine;
                }
                if (!tsmi.Checked)
                {
                    if (mainPane.CurveList.Count == 1)
                    {
                        mainPane.XAxis.Scale.Format = "";
                        mainPane.XAxis.Scale.LabelGap = 0.1f;
                        mainPane.XAxis.Type = AxisType.Ordinal;
                    }

                    UnCheckCurveVisibleCheckedListBoxItem(currentLine.Label.Text);
                    mainPane.CurveList.Remove(currentLine);
                }
            }
            // The third test also catches labels that contain a lower-case form of the Measures
            // text.
            if (currentLine.Label.Text.Contains(LocalizationStringsResources.ZGraphStrings.Measures) ||
                currentLine.Label.Text.Contains(LocalizationStringsResources.ZGraphStrings.Journal) ||
                currentLine.Label.Text.Contains(LocalizationStringsResources.ZGraphStrings.Measures.ToLower()))
            {
                if (tsmi.Checked)
                {
                    // In multi-pane mode each curve gets its own GraphPane whose Tag is the label;
                    // the unticked branch below finds the pane to remove by that Tag.
                    if (!OneYAxesCheckBox.Checked)
                    {
                        CheckCurveVisibleCheckedListBoxItem(currentLine.Label.Text);
                        GraphPane curvePane = new GraphPane();
                        curvePane.Tag = currentLine.Label.Text;
                        curvePane.Legend.Gap = 0.2f;
                        curvePane.Margin.All = 0.4f;
                        curvePane.Margin.Bottom = 1;
                        curvePane.IsFontsScaled = false;

                        // The curve is added to the new pane before the styling below; the styling
                        // matches InitGraphPane.
                        currentLine = curvePane.AddCurve(currentLine.Label.Text, currentLine.Points, currentLine.Color, currentLine.Symbol.Type);
                        currentLine.Line.Width = _lineWidth;
                        currentLine.Symbol.Size = _symbolSize;
                        currentLine.Line.IsAntiAlias = true;

                        tsmi.Tag = currentLine;
                        // Настройки редактирования текущего графика
                        curvePane.Title.Text = "";
                        curvePane.Title.FontSpec = new FontSpec("TimesNewRoman", 10, Color.Red, true, false,
                            false);
                        curvePane.Border = new Border(false, Color.Black, 1);

                        // настройка оси Х
                        curvePane.XAxis.Title.Text = "";
                        curvePane.XAxis.Scale.FontSpec = new FontSpec("TimesNewRoman", 11.5f, Color.Black, false,
                            false, false)
                        { Border = { IsVisible = false, Color = Color.Black, Width = 1 }, IsDropShadow = false };
                        // Measure panes use a Date X axis with the localised date format.
                        curvePane.XAxis.Scale.Format = LocalizationStringsResources.ZGraphStrings.DateTimeFormat;

                        curvePane.XAxis.Scale.LabelGap = 0.1f;
                        curvePane.XAxis.Type = AxisType.Date;

                        // настройка оси Y
                        curvePane.YAxis.Title.Text = "";
                        curvePane.YAxis.Scale.FontSpec = new FontSpec("TimesNewRoman", 11.5f, Color.Black, false,
                            false, false)
                        { Angle = 90, IsDropShadow = false, Border = { IsVisible = false, Color = Color.Black, Width = 1 } };
                        curvePane.YAxis.Scale.LabelGap = 0.0f;
                        curvePane.YAxis.Scale.MaxAuto = true;
                        curvePane.YAxis.Scale.MinAuto = true;

                        curvePane.Legend.FontSpec = new FontSpec("TimesNewRoman", 11.5f, Color.Black, false, false,
                            false)
                        { Border = { IsVisible = false, Color = Color.Black, Width = 1 } };


                        // Включаем вертикальную сетку
                        curvePane.XAxis.MajorGrid.IsVisible = true;
                        curvePane.XAxis.MajorGrid.Color = Color.Black;
                        curvePane.XAxis.MajorGrid.DashOn = 3;
                        curvePane.XAxis.MajorGrid.DashOff = 1;
                        curvePane.XAxis.MajorGrid.PenWidth = 0.5f;

                        curvePane.YAxis.MajorGrid.IsVisible = true;
                        curvePane.YAxis.MajorGrid.Color = Color.Black;
                        curvePane.YAxis.MajorGrid.DashOn = 3;
                        curvePane.YAxis.MajorGrid.DashOff = 1;
                        curvePane.YAxis.MajorGrid.PenWidth = 0.5f;
                        curvePane.YAxis.MajorGrid.IsZeroLine = false;

                        // A new pane copies the X range of the first pane, so all panes start
                        // aligned. SetDefaultVisibleRange then sets every pane to the stored data
                        // extent.
                        if (masterPane.PaneList.Count > 0)
                        {
                            GraphPane gp = masterPane.PaneList[0];
                            curvePane.XAxis.Scale.Max = gp.XAxis.Scale.Max;
                            curvePane.XAxis.Scale.Min = gp.XAxis.Scale.Min;
                        }
                        // MasterPane.Add appends the pane at the end, so panes appear in the order
                        // their curves were turned on.
                        masterPane.Add(curvePane);

                        SetDefaultVisibleRange();
                        zg1.AxisChange();
                        zg1.Invalidate();

                        using (Graphics g = this.CreateGraphics())
                        {
                            // SetLayout needs a Graphics to measure text; the using block releases
                            // it once the panes are arranged.
                            masterPane.SetLayout(g, PaneLayout.ExplicitCol12);
                        }

                    }
                    else
                    {
                        currentLine = mainPane.AddCurve(currentLine.Label.Text, currentLine.Points, currentLine.Color, currentLine.Symbol.Type);
                        currentLine.Line.Width = _lineWidth;
                        currentLine.Symbol.Size = _symbolSize;
                        currentLine.Line.IsAntiAlias = true;
                        tsmi.Tag = currentLine;
                    }
                }
                if (!tsmi.Checked)
                {
                    if (!OneYAxesCheckBox.Checked)
                    {
                        // This removes every pane whose Tag contains the label, which requires
                        // pane Tags to be strings set when the panes were created. UnCheck runs
                        // once for each pane visited.
                        for (int i = 0; i < masterPane.PaneList.Count; i++)
                        {
                            UnCheckCurveVisibleCheckedListBoxItem(currentLine.Label.Text);
                            if ((masterPane.PaneList[i].Tag).ToString()
                                .IndexOf(currentLine.Label.Text) != -1)
                            {
                                masterPane.PaneList.RemoveAt(i);
                            }
                        }

                        using (Graphics g = this.CreateGraphics())
                        {
                            masterPane.SetLayout(g, PaneLayout.ExplicitCol12);
                        }

                    }
                    else
                    {
                        UnCheckCurveVisibleCheckedListBoxItem(currentLine.Label.Text);
                        // CurveList.IndexOf with a string looks the curve up by its label, so the
                        // first curve with this label is removed.
                        if (mainPane.CurveList.IndexOf(currentLine.Label.Text) != -1)
                        {
                            int index = mainPane.CurveList.IndexOf(currentLine.Label.Text);
                            mainPane.CurveList.RemoveAt(index);
                        }
                    }
                }
            }

            // Заливка точек линии
            currentLine.Symbol.Fill = new Fill(Color.White);


            // This runs on every toggle. The white symbol fill is applied to whichever LineItem
            // currentLine now refers to, then AxisChange recalculates the scales and the chart is
            // repainted.
            zg1.AxisChange();
            zg1.Invalidate();
        }

        private LineItem DefaultCurve
        {
            get
            {
                // The curve is built lazily on first read and then reused.
                if (defaultCurve == null)
                {
                    ZedGraph.GraphPane pane = zg1.GraphPane;

                    PointPairList xVals = new PointPairList();
                    // XL dates count days, so the curve runs from now to one day later at Y 0.
                    double x = ZedGraph.XDate.DateTimeToXLDate(System.DateTime.Now);
                    xVals.Add(x, 0);
                    xVals.Add(x + 1, 0);
                    // The label is empty, so the loops that remove unnamed cursor curves also
                    // remove this one, and GetSelectPoint can find it.
                    defaultCurve = new LineItem("", xVals, System.Drawing.Color.White, SymbolType.Triangle, 2.0f);
                }
                return defaultCurve;
            }
            set => this.defaultCurve = value;
        }

        /// <summary>
        /// This removes every copy of DefaultCurve from the main pane. It then adds a fresh copy on
        /// a new Y axis, but only when the pane has no Y axes and no curves.
        /// </summary>
        private void CurrentTimeOnChart()
        {
            ZedGraph.ZedGraphControl zg = zg1;
            ZedGraph.GraphPane graphPane = zg.GraphPane;
            var indexAxisY = 0;
            // Clean Curve
            while (graphPane.CurveList.Remove(DefaultCurve));
            // Create Axis and Curve
            if (graphPane.YAxisList.Count == 0)
            {
                indexAxisY = graphPane.AddYAxis("");
                if (graphPane.CurveList.Count == 0)
                {
                    LineItem currentLine = null;
                    // Reading the field directly is valid here because the property getter in the
                    // removal loop above has already created the curve.
                    currentLine = defaultCurve;
                    // добавить линию на графике
                    DefaultCurve = graphPane.AddCurve(currentLine.Label.Text, currentLine.Points,
                        currentLine.Color, currentLine.Symbol.Type);
                    // The setter has replaced defaultCurve with the curve AddCurve returned, so
                    // the axis index is set on the copy that is in the pane.
                    DefaultCurve.YAxisIndex = indexAxisY;
                    zg.AxisChange();
                    zg.Invalidate();
                }
            }
        }
        /// <summary>
        /// отобразить форму выбора текущих трендов
        /// </summary>
        private void ChangeTrendsColorMenuItem_Click(object sender, EventArgs e)
        {
            // This shows a modal SelTrends dialog listing every drop-down menu item, then applies
            // the chosen colours and visibility back to the menu items and their curves.
            Form form = new Form();
            SelTrends seltr = new SelTrends();
            seltr.Dock = DockStyle.Fill;
            form.Controls.Add(seltr);
            form.StartPosition = FormStartPosition.CenterParent;
            form.MaximizeBox = false; form.MinimizeBox = false;
            form.Text = LocalizationStringsResources.ZGraphStrings.ChangeTrendsColor;
            form.Height = 0;
            // Every ToolStripMenuItem is offered to AddMI, the colour item at index 0 included;
            // the separator is skipped by the type test.
            for (int i = 0; i < this.toolStripDropDownButton1.DropDownItems.Count; i++)
            {
                if (this.toolStripDropDownButton1.DropDownItems[i] is ToolStripMenuItem)
                {
                    Control ctr
                        = seltr.AddMI((ToolStripMenuItem)this.toolStripDropDownButton1.DropDownItems[i]);
                    if (ctr != null)
                    {
                        // The height starts at 0 and grows by each returned row's height plus 2
                        // pixels, capped at 500. Ten rows of 24 pixels give 260.
                        form.Height += ctr.Height + 2;
                        if (form.Height > 500) form.Height = 500;
                    }
                }
            }
            form.Icon = Properties.Resources.activity_monitor2;
            // The dialog is modal, so the loop below runs only after it closes.
            form.ShowDialog(zg1);

            // Each CheckSurf carries the menu item in Tag together with the chosen colour and
            // visibility. The colour is applied to both the menu text and the LineItem.
            for (int i = 0; i < seltr.GetMI().Count; i++)
            {

                CheckSurf cs = (CheckSurf)seltr.GetMI()[i];
                ZedGraph.LineItem currentLine = (ZedGraph.LineItem)((ToolStripMenuItem)cs.Tag).Tag;
                ((ToolStripMenuItem)cs.Tag).ForeColor = cs.CurvColor;
                currentLine.Color = cs.CurvColor;

                // To change visibility, the menu item's Checked is first set to its current value
                // and OnMenuClick then inverts it, which adds or removes the curve. List entries
                // are matched against the item's Name, which for column curves is C{n}.
                if (cs.CurvCheck && !((ToolStripMenuItem)cs.Tag).Checked)
                {
                    string newItem = ((ToolStripMenuItem)cs.Tag).Name.ToString();
                    CheckCurveVisibleCheckedListBoxItem(newItem);

                    ((ToolStripMenuItem)cs.Tag).Checked = false;
                    OnMenuClick(cs.Tag, null);
                }
                // This is the reverse case: a curve that is shown but not selected in the dialog
                // is removed the same way.
                if (((ToolStripMenuItem)cs.Tag).Checked && !cs.CurvCheck)
                {
                    string newItem = ((ToolStripMenuItem)cs.Tag).Name.ToString();
                    UnCheckCurveVisibleCheckedListBoxItem(newItem);
                    ((ToolStripMenuItem)cs.Tag).Checked = true;
                    OnMenuClick(cs.Tag, null);
                }
            }
            form.Dispose();
            zg1.AxisChange();
            zg1.Invalidate();
        }

        private void zg1_DoubleClick(object sender, EventArgs e)
        {
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // While this is on, ZedGraph shows the nearest point's values in a tooltip.
            toolStripButton1.Checked = !toolStripButton1.Checked;
            if (toolStripButton1.Checked == true)
            {
                this.zg1.IsShowPointValues = true;
            }
            else
            {
                this.zg1.IsShowPointValues = false;
            }
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            // While this is on, ZedGraph shows the values at the mouse position rather than at
            // data points.
            toolStripButton2.Checked = !toolStripButton2.Checked;
            if (toolStripButton2.Checked == true)
            {
                this.zg1.IsShowCursorValues = true;
            }
            else
            {
                this.zg1.IsShowCursorValues = false;
            }
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            // This undoes every zoom step recorded for the main pane.
            this.zg1.ZoomOutAll(this.zg1.GraphPane);
        }

        /// <summary>
        /// Сохранение картинки
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            // Отображение выбранных измерений в левом верхнем углу при сохранении картинки
            string suggestedFileName = string.Empty;
            // imageTitle, the temporary title of the first pane, stays empty in the fallback
            // case, so the pane title is then left unchanged.
            string imageTitle = string.Empty;
            string savedTitle = null;
            FontSpec savedTitleFont = null;
            // suggestedFileName packs place, node, hole and serial number into a short name;
            // imageTitle holds the same fields with localised captions.
            if (_projectBlock != null && _orionInfo == null)
            {
                suggestedFileName = "М-е" + _projectBlock.ImHead.Place + " Куст" + _projectBlock.ImHead.Node + " Скв" +
                              _projectBlock.ImHead.Hole + " СУ№" + _projectBlock.ImHead.SerialNum;

                // The :d format items affect integer arguments only; string arguments are inserted
                // as they are.
                imageTitle = string.Format(LocalizationStringsResources.ImageInfoStrings.Field + ": {0:d}; " +
                                          LocalizationStringsResources.ImageInfoStrings.Node + ": {1:d}; " +
                                          LocalizationStringsResources.ImageInfoStrings.Hole + ": {2:d}; " +
                                          LocalizationStringsResources.ImageInfoStrings.SU_SerialNumber + ": {3:d}; " +
                                          LocalizationStringsResources.ImageInfoStrings.SU_Name + ": {4:d}",
                                        _projectBlock.ImHead.Place,
                                        _projectBlock.ImHead.Node,
                                        _projectBlock.ImHead.Hole,
                                        _projectBlock.ImHead.SerialNum,
                                        _projectBlock.Beus.IDD.DeviceName);
            }
            else if (_projectBlock == null && _orionInfo != null)
            {
                // This is the same pair of texts, built from the ARHIVE_INFO fields instead of the
                // project header.
                suggestedFileName = "М-е" + _orionInfo.Field + " Куст" + _orionInfo.Cluster + " Скв" +
                               _orionInfo.Well + " СУ№" + _orionInfo.SerialNumberSU;

                imageTitle = string.Format(LocalizationStringsResources.ImageInfoStrings.Field + ": {0:d}; " +
                                          LocalizationStringsResources.ImageInfoStrings.Node + ": {1:d}; " +
                                          LocalizationStringsResources.ImageInfoStrings.Hole + ": {2:d}; " +
                                          LocalizationStringsResources.ImageInfoStrings.SU_SerialNumber + ": {3:d}; " +
                                          LocalizationStringsResources.ImageInfoStrings.SU_Name + ": {4:d}",
                                        _orionInfo.Field,
                                        _orionInfo.Cluster,
                                        _orionInfo.Well,
                                        _orionInfo.SerialNumberSU,
                                        _orionInfo.DeviceName);
            }
            else
            {
                // This branch runs when both sources or neither are set.
                suggestedFileName = "chart ";
            }
            // Отображение выбранных измерений в левом верхнем углу при сохранении картинки

            if (zg1.MasterPane.PaneList.Count > 0)
            {
                // The title is placed only on the first pane, so it appears at the top of the
                // combined image.
                GraphPane graphPane = zg1.MasterPane.PaneList[0];
                if (imageTitle != string.Empty)
                {
                    savedTitle = graphPane.Title.Text;
                    savedTitleFont = graphPane.Title.FontSpec;
                    graphPane.Title.Text = imageTitle;
                    graphPane.Title.FontSpec = new FontSpec("Arial", 16, Color.Black, true, false, false);
                }
                if (graphPane.CurveList.Count > 0)
                {
                    CurveItem curveItem = graphPane.CurveList[0];
                    // Slashes in the first curve's label would act as path separators in the file
                    // name, so they become dashes.
                    suggestedFileName += " " + curveItem.Label.Text.Replace('/', '-');
                }
            }


            // Окно сохранения графика
            var dialog = new SaveFileDialog
            {
                Filter = "(*.jpeg)|*.jpeg",
                FileName = suggestedFileName,
                Title = LocalizationStringsResources.ZGraphStrings.SaveChartAs
            };
            // The image is written only when the dialog is confirmed.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                MasterPane mp = zg1.MasterPane;
                // The whole MasterPane, every pane included, is rendered at 1920 by 1200 pixels
                // and 300 dpi and saved as JPEG to the chosen path.
                Bitmap bmp = mp.GetImage(1920, 1200, 300);
                string path = dialog.FileName;
                bmp.Save(path, System.Drawing.Imaging.ImageFormat.Jpeg);
                bmp.Dispose();
            }
            dialog.Dispose();

            // The original title is put back afterwards whether or not the dialog was confirmed.
            if (zg1.MasterPane.PaneList.Count > 0)
            {
                GraphPane graphPane = zg1.MasterPane.PaneList[0];
                if (imageTitle != string.Empty)
                {
                    graphPane.Title.Text = savedTitle;
                    graphPane.Title.FontSpec = savedTitleFont;
                }
            }
        }
        /// <summary>
        /// Нажатие на копку "Фиксировать масштабы по оси Y"
        /// </summary>
        private void toolStripButton5_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Нажатие на кнопку добавления свинчиваний в график
        /// </summary>
        private void toolStripButton7_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Нажатие копки "Нефиксировать масштабы по оси Y"
        /// </summary>
        private void toolStripButton6_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Нажатие на копку изменения цвета кривых
        /// </summary>
        private void toolStripDropDownButton1_Click(object sender, EventArgs e)
        {
            // Clicking the drop-down button itself removes every curve with an empty label, which
            // covers cursor lines and DefaultCurve. It also clears all text objects, such as
            // cursor labels, from every pane.
            var masterPane = zg1.MasterPane; // получили активную панель с графиком

            for (int i = 0; i < masterPane.PaneList.Count; i++) // проходим по всему полю графика
            {
                GraphPane graphPane = masterPane.PaneList[i];

                for (int j = 0; j < graphPane.CurveList.Count; j++)
                {
                    // Нужно проверить, если нет нужно уюрать с graphPane все маркеры 
                    // событий и линии на графике
                    if (string.Equals(graphPane.CurveList[j].Label.Text, "", System.StringComparison.Ordinal))
                    {
                        // Text objects are cleared together with the unnamed curve so that the
                        // cursor label does not remain without its line.
                        graphPane.CurveList.RemoveAt(j);
                        graphPane.GraphObjList.Clear();
                    }

                    graphPane.GraphObjList.Clear();
                }
            }
        }

        private void zg1_ZoomEvent(ZedGraphControl sender, ZoomState oldState, ZoomState newState)
        {
            // This rejects extreme zooms. The clone receives the oldest saved zoom state, which is
            // the Y range before the first zoom. If the new Y span is more than 1000 times larger
            // or less than a thousandth of it, the zoom is undone.
            GraphPane pane = sender.GraphPane;
            GraphPane unzoomedPane = pane.Clone();
            if (pane.ZoomStack.Count > 0)
            {
                // With an empty zoom stack the clone keeps the current scale, so both spans are
                // equal and nothing is undone.
                pane.ZoomStack[0].ApplyState(unzoomedPane);
            }
            double originalHeight = unzoomedPane.YAxis.Scale.Max - unzoomedPane.YAxis.Scale.Min;
            double zoomedHeight = pane.YAxis.Scale.Max - pane.YAxis.Scale.Min;

            // For example, an original span of 50 zoomed in to 0.04 falls below 0.05, so ZoomOut
            // runs; zooming out to 60000 exceeds 50000 and is undone as well.
            if (zoomedHeight > originalHeight * 1000)
            {
                sender.ZoomOut(pane);
            }
            if (zoomedHeight < originalHeight / 1000)
            {
                sender.ZoomOut(pane);
            }
        }

        private void zg1_ScrollDoneEvent(ZedGraphControl sender, System.Windows.Forms.ScrollBar scrollBar, ZoomState oldState, ZoomState newState)
        {
        }

        private void zg1_ScrollProgressEvent(ZedGraphControl sender, System.Windows.Forms.ScrollBar scrollBar, ZoomState oldState, ZoomState newState)
        {
        }

        // "Курсор" для просмотра точек на графике
        private void zg1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Погрешность показательной точки н-р График(0,157894)дол(0,079539)  Погрешность = 0,078355
            GraphPane.Default.NearestTol = 10;
            int ind; // Переменная ind - Это порядковый номер точки в массиве
            // In the first pass, old cursors and labels are removed from every pane. In the second
            // pass, the nearest data point is found and a vertical cursor with a date and value
            // label is drawn in every pane at that point's index.
            var masterPaneZ = zg1.MasterPane; // Получаем список графиков

            for (int i = 0; i < masterPaneZ.PaneList.Count; i++) // перебираем все панели
            {
                GraphPane graphPane = masterPaneZ.PaneList[i];

                for (int j = 0; j < graphPane.CurveList.Count; j++)
                {
                    // нужно проверить, если нет - убрать с graphPane все маркеры событий и линии на графиках
                    if (string.Equals(graphPane.CurveList[j].Label.Text, "", System.StringComparison.Ordinal))
                    {
                        // An unnamed curve is taken to be a cursor line, because cursors are
                        // created with an empty label.
                        graphPane.CurveList.RemoveAt(j); // Удаление курсора
                        graphPane.GraphObjList.Clear();
                    }

                    graphPane.GraphObjList.Clear();// Иначе не будут удаляться служебные строки при одном нажатии 
                }
            }

            for (int i = 0; i < masterPaneZ.PaneList.Count; i++) // перебираем все панели
            {
                CurveItem curve;
                // FindNearestPoint searches every curve of the pane within the NearestTol pixel
                // radius. The index it finds is then used in every pane; that index refers to the
                // same timestamp in each pane when the builder added one point per kept row to
                // each list, as both Measures builders do.
                if (masterPaneZ.PaneList[i].FindNearestPoint(e.Location, out curve, out ind))
                {
                    // "Запоминаем" координату пересечения с графиком т.е. это порядковый номер Х в массиве
                    Intersection_Point_Index = ind;

                    // Every pane gets a cursor, not only the pane that was clicked, so all panes
                    // show the same time position.
                    for (int pane = 0; pane < masterPaneZ.PaneList.Count; pane++) // перебираем все панели
                    {
                        var gp = masterPaneZ.PaneList[pane];

                        // Это количество точек в массиве точек для текущей кривой
                        var pointsList = gp.CurveList[0].Points;

                        // Only each pane's first curve is read; a pane whose first curve has
                        // no point at ind gets no cursor.
                        if (pointsList.Count > ind)
                        {
                            var list = (PointPairList)pointsList;

                            // Cтруктура PointPair (Represents a single data point for a CurveItem)
                            PointPair ppr = list[ind]; // В "ppr" находим текущуюю точку на графике в которую входит        
                                                       // произошло нажатие мышкой. Пример(X:78.5424143751538 Y:29.6969255511453)

                            // Получить доступ к свойствам класса DateTimeAxis который преобразовывает X  с графика в вполне адекватную дату.
                            XDate.XLDateToCalendarDate(ppr.X, out int y, out int mouth, out int d,
                                out int hour, out int min, out int sec, out int msec);

                            // Points whose X does not give a non-negative year are skipped.
                            if (y >= 0)
                            {
                                // The scale is widened by 100 on each side only while the
                                // two-point cursor curve is created. The vertical line therefore
                                // reaches 100 units past the visible range at both ends, and the
                                // original limits are restored afterwards.
                                gp.YAxis.Scale.Min = gp.YAxis.Scale.Min - 100;
                                gp.YAxis.Scale.Max = gp.YAxis.Scale.Max + 100;
                                var cursorCurve = gp.AddCurve("", new[] { ppr.X, ppr.X }, new[] { gp.YAxis.Scale.Min, gp.YAxis.Scale.Max },
                                    Color.Black, SymbolType.Circle);
                                gp.YAxis.Scale.Min = gp.YAxis.Scale.Min + 100;
                                gp.YAxis.Scale.Max = gp.YAxis.Scale.Max - 100;

                                cursorCurve.Line.IsVisible = true;
                                cursorCurve.Symbol.Fill.Color = Color.Blue;
                                cursorCurve.Symbol.Fill.Type = FillType.Solid;
                                cursorCurve.Symbol.Size = _symbolSize;
                                cursorCurve.Line.Width = _lineWidth;

                                // The calendar parts are rebuilt into a DateTime so the label
                                // shows the date in the current culture's format.
                                DateTime newData = new DateTime(y, mouth, d, hour, min, sec, msec);
                                string strNewData = newData.ToString();

                                double newDataPoint = 0;
                                // The label is moved to the right of the cursor: by one minute for
                                // curves with 100 points or more and by one second for fewer
                                // than 100.
                                if (pointsList.Count >= 100)
                                {
                                    var newPointData = newData.AddMinutes(1);
                                    newDataPoint = XDate.CalendarDateToXLDate(newPointData.Year, newPointData.Month, newPointData.Day, newPointData.Hour, newPointData.Minute, newPointData.Second, newPointData.Millisecond);
                                }
                                if (pointsList.Count < 100)
                                {
                                    var newPointData = newData.AddSeconds(1);
                                    newDataPoint = XDate.CalendarDateToXLDate(newPointData.Year, newPointData.Month, newPointData.Day, newPointData.Hour, newPointData.Minute, newPointData.Second, newPointData.Millisecond);
                                }
                                // Y is raised by one percent of the value, so a point at 200 gets
                                // its label at 202, while a negative value moves the label
                                // downward.
                                TextObj textJunction = new TextObj(strNewData + "\n" + ppr.Y.ToString(), newDataPoint, ppr.Y + (ppr.Y / 100));
                                textJunction.ZOrder = ZOrder.A_InFront;
                                textJunction.Location.AlignH = AlignH.Center;
                                textJunction.Location.AlignV = AlignV.Bottom;
                                // The gradient fill and missing border set double-click labels
                                // apart from the PowderBlue labels SetSelectPoint draws.
                                textJunction.FontSpec = new FontSpec("TimesNewRoman", 10, Color.Black, false, false, false) { Fill = new Fill(Color.White, Color.LightGreen, 45.0F), Border = { IsVisible = false } };
                                gp.GraphObjList.Add(textJunction);
                            }
                        }
                    }
                }
                // AxisChange and Refresh run once for each pane visited, after any cursor has been
                // drawn.
                zg1.AxisChange();
                zg1.Refresh(); // это вставлено для того, чтобы на графике отображались изменения вызываемые нажатием мыши
            }
        }

        /// <summary>
        /// Метод добавлен для перемещения контрольного курсора  в методе enterPlanerTab(string father, object filter) в классе MainForm
        /// Возвращает положение контрольного курсора по оси X или признак того, что курсор не выставлен
        /// </summary>
        public double select_point
        {
            get { return GetSelectPoint(); }
            set { SetSelectPoint(value); }
        }

        private double GetSelectPoint()
        {
            // This returns the X of the first curve with an empty label, which is normally the
            // cursor line from a double-click or SetSelectPoint. -1.010101E7 is returned when
            // there are no panes or no such curve, so callers test for that exact value.
            var masterPaneZ = zg1.MasterPane; // Получаем список графиков
            if (masterPaneZ == null)
                return -1.010101E7;

            if (masterPaneZ.PaneList.Count == 0)
                return -1.010101E7;

            for (int i = 0; i < masterPaneZ.PaneList.Count; i++) // перебираем все панели
            {
                GraphPane gformPane = masterPaneZ.PaneList[i];

                for (int j = 0; j < gformPane.CurveList.Count; j++)
                {
                    var curve = gformPane.CurveList[j];
                    // курсор - это кривая без названия
                    if (string.Equals(curve.Label.Text, "", System.StringComparison.Ordinal))
                    {
                        // A cursor curve's two points share one X, so the first point is enough.
                        return curve.Points[0].X;
                    }
                }
            }
            return -1.010101E7;
        }
        private void SetSelectPoint(double X_Point)
        {
            // This draws the cursor at a given X in every pane, as a double-click would, but the
            // label's Y comes from the curve value at exactly that X.
            var masterPaneZ = zg1.MasterPane; // Получаем список графиков
            if (masterPaneZ == null)
                return;

            if (masterPaneZ.PaneList.Count == 0)
                return;

            // Old cursors and labels are removed first so that only one cursor is shown.
            for (int i = 0; i < masterPaneZ.PaneList.Count; i++) // перебираем все панели
            {
                GraphPane graphPane = masterPaneZ.PaneList[i];

                for (int j = 0; j < graphPane.CurveList.Count; j++)
                {
                    // нужно проверить, если нет - убрать с graphPane все маркеры событий и линии на графиках
                    if (string.Equals(graphPane.CurveList[j].Label.Text, "", System.StringComparison.Ordinal))
                    {
                        graphPane.CurveList.RemoveAt(j); // Удаление курсора
                        graphPane.GraphObjList.Clear();
                    }
                }
            }
            for (int i = 0; i < masterPaneZ.PaneList.Count; i++) // перебираем все панели
            {
                GraphPane gp = masterPaneZ.PaneList[i];

                // Это количество точек в массиве точек для текущей кривой
                var pointsList = gp.CurveList[0].Points;

                var list = (PointPairList)pointsList;
                double Y_Coordinate = 0;
                // Exact equality is required, and the last matching point wins. With no match, the
                // label sits at Y 0 plus 0.5.
                for (int j = 0; j < list.Count; j++)
                {
                    if (list[j].X == X_Point)
                    {
                        Y_Coordinate = list[j].Y;
                    }
                }
                PointPair ppr = new PointPair(X_Point, Y_Coordinate); // В "ppr" записываем точку, которую нужно будет отобразить

                // As with the double-click cursor, the scale is widened by 100 only while the line
                // is created, so the line extends beyond the visible range.
                gp.YAxis.Scale.Min = gp.YAxis.Scale.Min - 100;
                gp.YAxis.Scale.Max = gp.YAxis.Scale.Max + 100;
                var curve = gp.AddCurve("", new[] { ppr.X, ppr.X }, new[] { gp.YAxis.Scale.Min, gp.YAxis.Scale.Max },
                    Color.Black, SymbolType.Circle);
                gp.YAxis.Scale.Min = gp.YAxis.Scale.Min + 100;
                gp.YAxis.Scale.Max = gp.YAxis.Scale.Max - 100;

                curve.Line.IsVisible = true;
                curve.Symbol.Fill.Color = Color.Blue;
                curve.Symbol.Fill.Type = FillType.Solid;
                curve.Symbol.Size = _symbolSize;
                curve.Line.Width = _lineWidth;

                XDate.XLDateToCalendarDate(ppr.X, out int y, out int mouth, out int d,
                out int hour, out int min, out int sec, out int msec);

                DateTime newData = new DateTime(y, mouth, d, hour, min, sec, msec);
                string strNewData = newData.ToString();

                double newDataPoint = 0;
                if (pointsList.Count >= 100)
                {
                    var newPointData = newData.AddMinutes(1);
                    newDataPoint = XDate.CalendarDateToXLDate(newPointData.Year, newPointData.Month, newPointData.Day, newPointData.Hour, newPointData.Minute, newPointData.Second, newPointData.Millisecond);
                }
                if (pointsList.Count < 100)
                {
                    var newPointData = newData.AddSeconds(1);
                    newDataPoint = XDate.CalendarDateToXLDate(newPointData.Year, newPointData.Month, newPointData.Day, newPointData.Hour, newPointData.Minute, newPointData.Second, newPointData.Millisecond);
                }
                // The label is a fixed 0.5 above the value and filled PowderBlue, which sets a
                // cursor placed from code apart from one placed by double-click.
                TextObj textJunction = new TextObj(strNewData + "\n" + ppr.Y.ToString(), newDataPoint, ppr.Y + 0.5);
                textJunction.ZOrder = ZOrder.A_InFront;
                textJunction.Location.AlignH = AlignH.Center;
                textJunction.Location.AlignV = AlignV.Bottom;
                textJunction.FontSpec = new FontSpec("TimesNewRoman", 10, Color.Black, false, false, false) { Fill = new Fill(Color.White, Color.PowderBlue, 45.0F), Border = { IsVisible = false } };
                gp.GraphObjList.Add(textJunction);
            }
        }

        /// <summary>
        /// Метод для контектного меню
        /// </summary>
        private void zg1_ContextMenuBuilder(ZedGraphControl sender,
                ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            //Удаление команды "Отобразить триды по умолчанию"--------------------------
            menuStrip.Items.RemoveAt(7);

            // The separator takes over index 7 of ZedGraph's built-in menu. The positions used
            // here and in AddToolStripMenuItem therefore depend on the library's default item
            // order.
            ToolStripSeparator toolStripSep1 = new ToolStripSeparator();
            menuStrip.Items.Insert(7, toolStripSep1);
            // The launch chart gets no range, preview or save entries from AddToolStripMenuItem.
            if (!LAUNCHES_FLAG)
            {
                AddToolStripMenuItem(menuStrip);
                ToolStripSeparator toolStripSep2 = new ToolStripSeparator();
                menuStrip.Items.Add(toolStripSep2);
            }
            // The same shared item is appended every time the menu is built, keeping its check
            // mark.
            menuStrip.Items.Add(tspSyncAxisZoom);
            ToolStripSeparator toolStripSep3 = new ToolStripSeparator();
            menuStrip.Items.Add(toolStripSep3);
            // Пока двойным щелчком не выбрана точка (индекс -1), пункты меню со значениями
            // в точках пересечения линии и курсора не добавляются
            if (Intersection_Point_Index == -1)
                return;

            // The value listing below runs only after a double-click has stored a point index.
            var masterPaneZ = zg1.MasterPane; // Получаем список графиков
            GraphPane graphPane = masterPaneZ.PaneList[0];
            // This lists values at the last double-click point. For each visible grid column from
            // index 3, and each drop-down curve item from 2 whose text contains the column name,
            // it shows the curve's point at Intersection_Point_Index with its date and its Y to
            // three decimals; 12.3456 appears as 12.346.
            for (int i = 3; i < GroupingGrid.TableDescriptor.VisibleColumns.Count; i++) // 3 - это первая отображаемая Ам.группа 
            {
                for (int k = 2; k < toolStripDropDownButton1.DropDownItems.Count; k++) // 2 - первая Ам.группа в ToolStripDropDownButton1.DropDownItems 
                {
                    GridVisibleColumnDescriptor gvcd = GroupingGrid.TableDescriptor.VisibleColumns[i];
                    if (toolStripDropDownButton1.DropDownItems[k].Text.IndexOf(gvcd.Name) != -1)
                    {
                        ZedGraph.CurveItem curve = (ZedGraph.CurveItem)toolStripDropDownButton1.DropDownItems[k].Tag;
                        // The point list held in the menu item's Tag curve is indexed directly, so
                        // curves with fewer than Intersection_Point_Index + 1 points are skipped.
                        if (Intersection_Point_Index >= curve.Points.Count) continue;
                        ZedGraph.PointPair ppr = ((ZedGraph.PointPairList)curve.Points)[Intersection_Point_Index];
                        ZedGraph.XDate.XLDateToCalendarDate(ppr.X, out int y, out int mouth, out int d, out int hour, out int min, out int sec, out int msec);
                        if (y >= 0)
                        {
                            DateTime newData = new DateTime(y, mouth, d, hour, min, sec, msec);
                            string strNewData = newData.ToString();
                            System.Windows.Forms.ToolStripMenuItem mi = new System.Windows.Forms.ToolStripMenuItem();
                            mi.Text = toolStripDropDownButton1.DropDownItems[k].Text + ". " +
                                      LocalizationStringsResources.ZGraphStrings.DateTime + strNewData +
                                      LocalizationStringsResources.ZGraphStrings.Value + ppr.Y.ToString("F3");
                            mi.ForeColor = curve.Color;
                            menuStrip.Items.Add(mi);
                        }
                    }
                }
            }
        }

        private void InitSyncAxisZoomToolStripMenuItem()
        {
            // This runs once from the constructors. X axes start synchronised, so zooming or
            // scrolling one pane moves the X range of every pane, and the item starts checked to
            // match.
            tspSyncAxisZoom.Text = LocalizationStringsResources.ZGraphStrings.SyncronizeAxisZoom;
            tspSyncAxisZoom.Name = "SyncAxisZoomToolStripMenuItem";
            tspSyncAxisZoom.Click += tspSyncAxisZoom_Click;
            tspSyncAxisZoom.Checked = true;
            // AxisChange and Refresh apply the setting at once, even before any curve is shown.
            zg1.IsSynchronizeXAxes = true;
            zg1.AxisChange();
            zg1.Refresh();
        }

        private void AddToolStripMenuItem(ContextMenuStrip menuStrip)
        {
            // The two range items are appended at the end of the menu, so they follow the
            // separator added at index 7.
            ToolStripMenuItem tspDefaultRange = new ToolStripMenuItem();
            tspDefaultRange.Text = LocalizationStringsResources.ZGraphStrings.ShowAllMeasures;
            tspDefaultRange.Click += tspDefaultRange_Click;
            menuStrip.Items.Add(tspDefaultRange);

            ToolStripMenuItem tspSelectVisibleRange = new ToolStripMenuItem();
            tspSelectVisibleRange.Text = LocalizationStringsResources.ZGraphStrings.SetTimePeriod;
            tspSelectVisibleRange.Click += tspSelectVisibleRange_Click;
            menuStrip.Items.Add(tspSelectVisibleRange);

            ToolStripMenuItem tspPrintPreview = new ToolStripMenuItem();
            tspPrintPreview.Text = LocalizationStringsResources.ZGraphStrings.Preview;
            tspPrintPreview.Click += tspPrintPreview_Click;
            // Print preview is inserted at index 3 of the built-in menu.
            menuStrip.Items.Insert(3, tspPrintPreview);

            ToolStripMenuItem tspSavePicture = new ToolStripMenuItem();
            tspSavePicture.Text = LocalizationStringsResources.ZGraphStrings.SaveChartAs;
            tspSavePicture.Click += toolStripButton4_Click;
            // Item 1 of the built-in menu is replaced by a save command handled by
            // toolStripButton4_Click. RemoveAt(1) shifts preview to index 2, and Insert(1) then
            // puts it back at 3.
            menuStrip.Items.RemoveAt(1);
            menuStrip.Items.Insert(1, tspSavePicture);
        }


        private void tspSyncAxisZoom_Click(object sender, EventArgs e)
        {
            // The item is looked up by the name set in InitSyncAxisZoomToolStripMenuItem, so this
            // only works after the context menu has been built and contains it. The check mark and
            // IsSynchronizeXAxes always change together.
            ToolStripMenuItem item = (ToolStripMenuItem)zg1.ContextMenuStrip.Items["SyncAxisZoomToolStripMenuItem"];
            if (!item.Checked)
            {
                item.Checked = true;
                zg1.IsSynchronizeXAxes = true;
                zg1.AxisChange();
                zg1.Refresh();
            }
            else
            {
                item.Checked = false;
                zg1.IsSynchronizeXAxes = false;
                zg1.AxisChange();
                zg1.Refresh();
            }
        }

        private void tspDefaultRange_Click(object sender, EventArgs e)
        {
            // This applies the stored data extent to every pane.
            SetDefaultVisibleRange();
        }

        private void tspPrintPreview_Click(object sender, EventArgs e)
        {
            // This opens ZedGraph's print preview for the whole MasterPane.
            zg1.DoPrintPreview();
        }

        private void tspSelectVisibleRange_Click(object sender, EventArgs e)
        {
            // This passes the stored extent to the dialog, element 0 as the maximum and element 1
            // as the minimum, and applies the chosen range to every pane. Any exception, including
            // an index error on an empty XAxisMaxMinValue, is caught and ignored, so nothing
            // changes.
            SetVisibleRangeGraphForm frmSetVisibleRange = new SetVisibleRangeGraphForm();

            try
            {
                // XL dates are converted back to DateTime for the dialog's date pickers.
                frmSetVisibleRange.MaxDate = XDate.XLDateToDateTime(XAxisMaxMinValue[0]);
                frmSetVisibleRange.MinDate = XDate.XLDateToDateTime(XAxisMaxMinValue[1]);

                // The dialog is modal; the chosen range is read from SelectedMinDate and
                // SelectedMaxDate after it closes.
                frmSetVisibleRange.ShowDialog();
                if (frmSetVisibleRange.OkButton.DialogResult == DialogResult.OK)
                {
                    SetVisibleRange(frmSetVisibleRange.SelectedMinDate, frmSetVisibleRange.SelectedMaxDate);
                }
                if (frmSetVisibleRange.CancelButton.DialogResult == DialogResult.OK)
                {
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This is the toolbar equivalent of the context-menu default range command.
        /// </summary>
        private void DefaultRangeToolStripButton_Click(object sender, EventArgs e)
        {
            SetDefaultVisibleRange();
        }

        private void SelectVisibleRangeToolStripButton_Click(object sender, EventArgs e)
        {
            // This is the toolbar version of the context-menu range command; it fills the dialog's
            // MaxDate and MinDate properties instead.
            SetVisibleRangeGraphForm frmSetVisibleRange = new SetVisibleRangeGraphForm();
            try
            {
                frmSetVisibleRange.MaxDate = XDate.XLDateToDateTime(XAxisMaxMinValue[0]);
                frmSetVisibleRange.MinDate = XDate.XLDateToDateTime(XAxisMaxMinValue[1]);

                frmSetVisibleRange.ShowDialog();
                if (frmSetVisibleRange.OkButton.DialogResult == DialogResult.OK)
                {
                    SetVisibleRange(frmSetVisibleRange.SelectedMinDate, frmSetVisibleRange.SelectedMaxDate);
                }
                if (frmSetVisibleRange.CancelButton.DialogResult == DialogResult.OK)
                {
                }
            }
            catch (Exception)
            {
            }
        }

        private void SetDefaultVisibleRange()
        {
            // This applies the stored extent to the X axis of every pane. With element 0 at 10.75
            // and element 1 at 10.25, each pane shows half a day.
            ZedGraph.MasterPane masterPane = this.zg1.MasterPane;

            for (int i = 0; i < masterPane.PaneList.Count; i++)
            {
                GraphPane graphPane = masterPane.PaneList[i];

                // Index 0 is always written to Max and index 1 to Min, so the order in which
                // builders store the pair decides the direction of the axis.
                graphPane.XAxis.Scale.Max = XAxisMaxMinValue[0];
                graphPane.XAxis.Scale.Min = XAxisMaxMinValue[1];
            }

            zg1.AxisChange();
            zg1.Refresh();
        }

        private void SetVisibleRange(DateTime MinDate, DateTime MaxDate)
        {
            ZedGraph.MasterPane masterPane = zg1.MasterPane;
            // DateTime values are converted to XL dates, days as doubles, to match the axis units.
            double minValue = XDate.DateTimeToXLDate(MinDate);
            double maxValue = XDate.DateTimeToXLDate(MaxDate);

            for (int i = 0; i < masterPane.PaneList.Count; i++)
            {
                GraphPane graphPane = masterPane.PaneList[i];

                graphPane.XAxis.Scale.Min = minValue;
                graphPane.XAxis.Scale.Max = maxValue;
            }
            zg1.AxisChange();
            zg1.Refresh();
        }

        private void toolStripButton5_Click_1(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Изменение графиков при смении их положения - один на весь экран или многоплоскостность #3.0.34
        /// </summary>
        private void OneYAxesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // When checked, the first curve of every pane is gathered into one newly styled pane
            // and the old panes are dropped. masterPaneCopy keeps a clone of the panes as they
            // were.
            if (OneYAxesCheckBox.CheckState == CheckState.Checked)
            {
                // The clone is taken before PaneList is cleared, because the loop below reads the
                // curves from it.
                masterPaneCopy = zg1.MasterPane.Clone();
                zg1.MasterPane.PaneList.Clear();
                double[] shiftX = new double[masterPaneCopy.PaneList.Count];
                double[] shiftY = new double[masterPaneCopy.PaneList.Count];

                double maxShiftX = 0;
                double maxShiftY = 0;
                List<CurveItem> curveItem = new List<CurveItem>();
                for (int i = 0; i < masterPaneCopy.PaneList.Count; ++i)
                {
                    // Only CurveList[0] of each pane is carried over, so further curves in a pane,
                    // such as cursor lines, are left behind.
                    LineItem curve = (LineItem)masterPaneCopy.PaneList[i].CurveList[0];
                    curveItem.Add(curve);
                    shiftX[i] = (masterPaneCopy.PaneList[i].XAxis.Scale.Max - masterPaneCopy.PaneList[i].XAxis.Scale.Min) / 20;
                    shiftY[i] = (masterPaneCopy.PaneList[i].YAxis.Scale.Max - masterPaneCopy.PaneList[i].YAxis.Scale.Min) / 10;
                    if (shiftX[i] > maxShiftX)
                        maxShiftX = shiftX[i];
                    if (shiftY[i] > maxShiftY)
                        maxShiftY = shiftY[i];
                }
                zg1.MasterPane.PaneList.Clear();
                GraphPane gp = new GraphPane();
                // The merged pane gets the same styling as the single-curve panes, with a Date X
                // axis.
                InitGraphPane(gp);
                gp.CurveList.AddRange(curveItem);
                zg1.MasterPane.PaneList.Add(gp);
                using (Graphics g = this.CreateGraphics())
                {
                    zg1.MasterPane.SetLayout(g, PaneLayout.SingleColumn);
                }
            }
            // When unchecked, every curve of the first pane is moved into a pane of its own,
            // tagged with its label so that OnMenuClick can find and remove it later. Three curves
            // in one pane become three panes.
            if (OneYAxesCheckBox.CheckState == CheckState.Unchecked)
            {
                MasterPane masterPane = zg1.MasterPane;
                GraphPane graphPane = zg1.GraphPane;
                List<LineItem> Lists = new List<LineItem>();
                for (int i = 0; i < graphPane.CurveList.Count; ++i)
                {
                    LineItem curve = (LineItem)(graphPane.CurveList[i]);
                    Lists.Add(curve);
                }
                // The curves are removed from the old pane before being added to new ones, so each
                // LineItem sits in exactly one pane.
                graphPane.CurveList.Clear();

                masterPane.PaneList.Clear();
                // The layout is recalculated after each pane is added, each time with a fresh
                // Graphics for text measurement.
                for (int i = 0; i < Lists.Count; ++i)
                {
                    GraphPane gp = new GraphPane();
                    gp.CurveList.Add(Lists[i]);
                    gp.Tag = Lists[i].Label.Text;
                    InitGraphPane(gp);
                    masterPane.Add(gp);
                    using (Graphics g = this.CreateGraphics())
                    {
                        masterPane.SetLayout(g, PaneLayout.ExplicitCol12);
                    }
                }
            }
            zg1.AxisChange();
            zg1.Invalidate();
        }

        private void InitGraphPane(GraphPane graphPane)
        {
            // This is the styling shared by panes created when switching layout: fixed-size fonts,
            // a Date X axis with the localised format, an autoscaled Y axis, and dashed black grid
            // lines. It matches the pane OnMenuClick builds for a single measure curve.
            graphPane.Legend.Gap = 0.2f;
            graphPane.Margin.All = 0.4f;
            graphPane.Margin.Bottom = 1;
            graphPane.IsFontsScaled = false;

            graphPane.Title.Text = "";
            graphPane.Title.FontSpec = new FontSpec("TimesNewRoman", 10, Color.Red, true, false,
                false);
            graphPane.Border = new Border(false, Color.Black, 1);

            // настройка оси Х
            graphPane.XAxis.Title.Text = "";
            graphPane.XAxis.Scale.FontSpec = new FontSpec("TimesNewRoman", 11.5f, Color.Black, false,
                false, false)
            { Border = { IsVisible = false, Color = Color.Black, Width = 1 }, IsDropShadow = false };
            // The localised date format controls how the Date axis labels look.
            graphPane.XAxis.Scale.Format = LocalizationStringsResources.ZGraphStrings.DateTimeFormat;

            graphPane.XAxis.Scale.LabelGap = 0.1f;
            graphPane.XAxis.Type = AxisType.Date;

            // настройка оси Y
            graphPane.YAxis.Title.Text = "";
            graphPane.YAxis.Scale.FontSpec = new FontSpec("TimesNewRoman", 11.5f, Color.Black, false,
                false, false)
            { Angle = 90, IsDropShadow = false, Border = { IsVisible = false, Color = Color.Black, Width = 1 } };
            graphPane.YAxis.Scale.LabelGap = 0.0f;
            graphPane.YAxis.Scale.MaxAuto = true;
            graphPane.YAxis.Scale.MinAuto = true;

            graphPane.Legend.FontSpec = new FontSpec("TimesNewRoman", 11.5f, Color.Black, false, false,
                false)
            { Border = { IsVisible = false, Color = Color.Black, Width = 1 } };


            // Включаем вертикальную сетку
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

        public List<string> GetVisibleColumnsNames()
        {
            // This returns parameter names taken from curve labels of the form "prefix - name", so
            // "Measures - Pressure" gives "Pressure". Everything after the first '-' is kept, so
            // "Measures - P-1" gives "P-1", and a label without '-' is kept whole. Curves with an
            // empty label are skipped.
            List<string> captions = new List<string>();

            // With several panes, only each pane's first curve is read, following the
            // one-curve-per-pane layout.
            if (zg1.MasterPane.PaneList.Count > 1)
            {
                for (int i = 0; i < zg1.MasterPane.PaneList.Count; ++i)
                {
                    CurveItem ci = zg1.MasterPane.PaneList[i].CurveList[0];
                    if (ci.Label.Text != "")
                    {
                        string name = ci.Label.Text.Substring(ci.Label.Text.IndexOf('-') + 1).Trim();
                        captions.Add(name);
                    }
                }
            }

            // With one pane, every named curve in it is read.
            if (zg1.MasterPane.PaneList.Count == 1)
            {
                for (int i = 0; i < zg1.MasterPane.PaneList[0].CurveList.Count; ++i)
                {
                    CurveItem ci = zg1.MasterPane.PaneList[0].CurveList[i];
                    if (ci.Label.Text != "")
                    {
                        string name = ci.Label.Text.Substring(ci.Label.Text.IndexOf('-') + 1).Trim();
                        captions.Add(name);
                    }
                }
            }

            return captions;
        }

        public List<DateTime> GetVisibleDateTimeRange()
        {
            // This returns [min, max] as DateTime values: the widest X range across all panes. It
            // returns an empty list when there are no panes.
            List<DateTime> dts = new List<DateTime>();
            MasterPane mp = zg1.MasterPane;
            if (mp.PaneList.Count > 0)
            {
                double min = mp.PaneList[0].XAxis.Scale.Min;
                double max = mp.PaneList[0].XAxis.Scale.Max;

                for (int i = 0; i < mp.PaneList.Count; i++)
                {
                    GraphPane graphPane = mp.PaneList[i];
                    // Each pane can have its own range when X axes are not synchronised, so the
                    // union of all ranges is taken.
                    if (min > graphPane.XAxis.Scale.Min)
                        min = graphPane.XAxis.Scale.Min;
                    if (max < graphPane.XAxis.Scale.Max)
                        max = graphPane.XAxis.Scale.Max;
                }

                DateTime minD = XDate.XLDateToDateTime(min); dts.Add(minD);
                DateTime maxD = XDate.XLDateToDateTime(max); dts.Add(maxD);
            }
            return dts;
        }

        public System.Drawing.Bitmap GetMasterPaneImage()
        {
            // Every pane is rendered together into one image at 1400 by 860 pixels and 300 dpi.
            MasterPane mp = zg1.MasterPane;
            return mp.GetImage(1400, 860, 300);
        }

        public List<System.Drawing.Bitmap> GetChildPaneImages()
        {
            // This returns one image per pane at ZedGraph's default size, but only in multi-pane
            // mode; a single pane gives an empty list.
            List<System.Drawing.Bitmap> bmps = new List<Bitmap>();
            if (zg1.MasterPane.PaneList.Count > 1)
            {
                for (int i = 0; i < zg1.MasterPane.PaneList.Count; ++i)
                {
                    System.Drawing.Bitmap bmp = zg1.MasterPane.PaneList[i].GetImage();
                    bmps.Add(bmp);
                }
            }
            return bmps;
        }

        private void SetChartLinesWidth(float lineWidth, float symbolSize)
        {
            // The stored values also apply to curves and cursors added later. In single-pane mode
            // every curve is updated; with several panes, only each pane's first curve is.
            _lineWidth = lineWidth;
            _symbolSize = symbolSize;
            if (zg1.MasterPane.PaneList.Count == 1)
            {
                for (int a = 0; a < zg1.MasterPane.PaneList[0].CurveList.Count; ++a)
                {
                    ((LineItem)zg1.MasterPane.PaneList[0].CurveList[a]).Line.Width = _lineWidth;
                    ((LineItem)zg1.MasterPane.PaneList[0].CurveList[a]).Symbol.Size = _symbolSize;
                }
            }
            // Every curve is cast to LineItem, so the panes must hold only line curves.
            if (zg1.MasterPane.PaneList.Count > 1)
            {

                for (int i = 0; i < zg1.MasterPane.PaneList.Count; ++i)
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
        
        private void nudLineWidth_ValueChanged(object sender, EventArgs e)
        {
            // The symbol size follows at 1.5 times the width, so a width of 4 gives symbols of 6.
            // The designer limits the width to 0–10 and starts it at 2.
            SetChartLinesWidth((float)nudLineWidth.Value, (float)nudLineWidth.Value*1.5f);
        }

        private void tsbPreviousZoom_Click(object sender, EventArgs e)
        {
            // This undoes the most recent zoom step of the main pane.
            zg1.ZoomOut(zg1.GraphPane);
        }

        private void zg1_MouseClick(object sender, MouseEventArgs e)
        {
            // A middle click also undoes one zoom step, the same as tsbPreviousZoom.
            if (e.Button == MouseButtons.Middle)
            {
                zg1.ZoomOut(zg1.GraphPane);
            }
        }

        #endregion

        #region Component Designer generated code

        private IContainer components = null;
        public void ShowHideCheckedListBox(bool isShow)
        {
            // Collapsing the splitter hides the curve list panel and gives its space to the chart.
            if(isShow)
            {
                tabSplitterContainer1.Collapsed = false;
            }
            else
            {
                tabSplitterContainer1.Collapsed = true;
            }
        }

        private bool _isSmoothGraph = false;
        private Syncfusion.Windows.Forms.Tools.TabSplitterContainer tabSplitterContainer1;
        private Syncfusion.Windows.Forms.Tools.TabSplitterPage tabSplitterPage1;
        private Syncfusion.Windows.Forms.Tools.TabSplitterPage tabSplitterPage2;
        private CheckedListBox CurveVisibleCheckedListBox;
        /// <summary>
        /// The control is public so the host can switch the layout. Every change runs
        /// OneYAxesCheckBox_CheckedChanged, which rebuilds the panes.
        /// </summary>
        public CheckBox OneYAxesCheckBox;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        /// <summary>
        /// This is the backing field of DefaultCurve. It stays null until that getter first runs,
        /// and CurrentTimeOnChart replaces it with the curve actually added.
        /// </summary>
        private LineItem defaultCurve;
        /// <summary>
        /// ClearControlMemory sets this to null, so it must be the last call on this control.
        /// </summary>
        public ZedGraph.ZedGraphControl zg1;
        private NumericUpDown nudLineWidth;
        private System.Windows.Forms.Label label1;
        private ToolStripButton tsbPreviousZoom;
        private CheckBox cbIsSmoothGraph;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSeparator toolStripSeparator6;
        public ToolStripButton DefaultRangeToolStripButton;
        public ToolStripButton SelectVisibleRangeToolStripButton;
        /// <summary>
        /// This receives a clone of the panes each time single-pane mode is switched on.
        /// </summary>
        private MasterPane masterPaneCopy = new MasterPane();
        /// <summary>
        /// This is the designer-built layout. The toolbar sits on top, above a splitter with two
        /// pages: one holds the chart, the line-width and smoothing controls and the single-axis
        /// check box, and the other holds the curve list. It also wires every chart, list and
        /// button event. The chart starts with point tooltips on, dates shown as dd.MM.yyyy
        /// HH:mm:ss, and scroll limits at 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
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

        private void cbIsSmoothGraph_CheckedChanged(object sender, EventArgs e)
        {
            // Smoothing is set on the curves that exist at the time of the change: tension 0.5 for
            // every curve in single-pane mode, and 0.08 for each pane's first curve when there are
            // several panes.
            if (cbIsSmoothGraph.CheckState == CheckState.Checked)
            {
                _isSmoothGraph = true;
                // Every curve is cast to LineItem, as in SetChartLinesWidth.
                if (zg1.MasterPane.PaneList.Count == 1)
                {
                    CurveList curveList = zg1.MasterPane.PaneList[0].CurveList;
                    for (int i = 0; i < curveList.Count; i++)
                    {
                        LineItem line = (LineItem)curveList[i];
                        line.Line.IsSmooth = true;
                        line.Line.SmoothTension = 0.5f;
                    }
                }

                // With several panes, only the first curve of each is changed, skipping panes that
                // have no curves.
                if (zg1.MasterPane.PaneList.Count > 1)
                {
                    for (int i = 0; i < zg1.MasterPane.PaneList.Count; ++i)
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

            // Unchecking turns smoothing off again; the tension value written back has no visible
            // effect while IsSmooth is false.
            if (cbIsSmoothGraph.CheckState == CheckState.Unchecked)
            {
                _isSmoothGraph = false;
                if (zg1.MasterPane.PaneList.Count == 1)
                {
                    CurveList curveList = zg1.MasterPane.PaneList[0].CurveList;
                    for (int i = 0; i < curveList.Count; i++)
                    {
                        LineItem line = (LineItem)curveList[i];
                        line.Line.IsSmooth = false;
                        line.Line.SmoothTension = 0.5f;
                    }
                }

                if (zg1.MasterPane.PaneList.Count > 1)
                {
                    for (int i = 0; i < zg1.MasterPane.PaneList.Count; ++i)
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
        /// CleanUP ZedGraph Component
        /// </summary>
        public void ClearControlMemory()
        {
            // This tears the chart down for good. Curve lists are emptied and set to null, curve
            // menu items from index 2 lose their Tag and are disposed, the menu and the list are
            // cleared, and zg1 is disposed and set to null, so the control cannot draw again
            // afterwards.
            if (zg1.MasterPane.PaneList.Count == 1)
            {
                zg1.MasterPane.PaneList[0].CurveList.Clear();
                zg1.MasterPane.PaneList[0].CurveList = null;
            }

            if (zg1.MasterPane.PaneList.Count > 1)
            {
                for (int i = 0; i < zg1.MasterPane.PaneList.Count; ++i)
                {
                    zg1.MasterPane.PaneList[i].CurveList.Clear();
                    zg1.MasterPane.PaneList[i].CurveList = null;
                }
            }

            // The loop starts at 2, so the colour item and separator are not disposed, only
            // removed by the Clear below.
            for (int i = 2; i < toolStripDropDownButton1.DropDownItems.Count; ++i)
            {
                ToolStripMenuItem surf = toolStripDropDownButton1.DropDownItems[i] as ToolStripMenuItem;
                if (surf != null)
                {
                    surf.Tag = null;
                    surf.Dispose();
                    surf = null;
                }
            }
            // After this, the drop-down no longer has the two leading entries that the builders
            // read, so no builder can run afterwards.
            toolStripDropDownButton1.DropDownItems.Clear();
            CurveVisibleCheckedListBox.Items.Clear();

            // The pane list is emptied before being set to null so the panes drop their references
            // first.
            zg1.MasterPane.PaneList.Clear();
            zg1.MasterPane.PaneList = null;

            // Clean Up Control Itself As well 
            zg1.Dispose();
            // Any later member that reads zg1 will throw NullReferenceException.
            zg1 = null;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer-registered components are disposed here before the base class
            // releases the control and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
