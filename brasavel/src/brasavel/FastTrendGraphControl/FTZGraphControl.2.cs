/*
 * Draws "fast trend" line graphs in a ZedGraph control, with a drop-down menu and a checked list
 * box that each switch individual trends on and off. CreateGraphFastTrends turns each table of a
 * DataSet into a main point list and a companion RMS point list, and it adds one menu item per
 * table. The curves are not plotted until OnMenuClick toggles that item. The menu items and the
 * list box hold matching trend names in the same order, and each side's handler updates the other.
 * A guard that acts only when the two sides disagree stops them from calling each other without
 * end. Toolbar buttons, a smoothing check box, zoom limits and a double-click time marker act on
 * the pane that is already drawn.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using image;
using brasavel.FastTrendGraphControl;
using brasavel.LocalizationStringsResources;
using brasavel.Properties;
using ZedGraph;
using Syncfusion.Windows.Forms.Tools;

#endregion

namespace brasavel.FastTrendGraphControl
{
    public class FTZGraphControl : UserControl
    {
        private ToolStrip toolStrip1;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButton4;
        private ToolStripSeparator toolStripSeparator4;
        public ZedGraphControl zg1;
        private TabSplitterContainer tabSplitterContainer1;
        private TabSplitterPage tabSplitterPage1;
        private TabSplitterPage tabSplitterPage2;
        private CheckedListBox CurveVisibleCheckedListBox;

        /// <summary>
        /// Names that were checked in the list box before CreateGraphFastTrends clears it, so the
        /// same trends can be switched back on after the rebuild.
        /// </summary>
        private List<string> CheckedGraphList = new List<string>();
        private List<Color> colorList = new List<Color>();
        private CheckBox cbIsSmoothGraph;
        /// <summary>
        /// Read by OnMenuClick when it adds a non-RMS curve, so trends switched on after the
        /// smoothing box is ticked are drawn smoothed too.
        /// </summary>
        private bool _isSmoothGraph = false;
        /// <summary>
        /// Backing field for DefaultCurve, which creates it on first read. CurrentTimeOnChart reads
        /// this field directly, but only after a read of the property has filled it.
        /// </summary>
        private LineItem defaultCurve = null;

        /// <summary>
        /// Holds the point index from the most recent successful double-click hit test.
        /// </summary>
        private int Intersection_Point_Index = -1;

        private System.ComponentModel.IContainer components = null;

        public FTZGraphControl()
        {
            // The designer code must run first, because every call below uses the controls it
            // creates.
            InitializeComponent();

            // Puts the colour-settings item at drop-down index 0 and a separator at index 1.
            // CreateGraphFastTrends and the ItemCheck handler depend on these two fixed positions.
            SetSelectForm();
            // Button 1 starts checked to match the designer's IsShowPointValues = true on the
            // graph. Button 2 starts unchecked because cursor values are off.
            toolStripButton1.Checked = true;
            toolStripButton2.Checked = false;
            CurrentTimeOnChart();
            CurveVisibleCheckedListBox.CheckOnClick = true;
        }

        /// <summary>
        /// Creates the two fixed drop-down entries that stay at the top of the menu when the trend
        /// items are rebuilt. The first entry has a null Tag, so it carries no FTGraphLine and
        /// opens the colour dialog instead of toggling a curve.
        /// </summary>
        private void SetSelectForm()
        {
            var item2 = new ToolStripMenuItem(ZGraphStrings.ChangeTrendsColor, null,
                                              OnMenuClick2)
                            {
                                Image = Resources.activity_monitor,
                                ImageScaling = ToolStripItemImageScaling.SizeToFit,
                                ImageTransparentColor = Color.Magenta,
                                Tag = null
                            };
            toolStripDropDownButton1.DropDownItems.Add(item2);
            var sep = new ToolStripSeparator();
            toolStripDropDownButton1.DropDownItems.Add(sep);
        }

        /// <summary>
        /// Picks a curve colour by table position from a fixed table of 20 entries, so tables 0 to
        /// 19 each get their own slot.
        /// </summary>
        private Color GetColor(int count)
        {
            var MasColor = new[]
                               {
                                   ColorTranslator.FromHtml("#B22222"), ColorTranslator.FromHtml("#FF0000"),
                                   ColorTranslator.FromHtml("#FF7F50"),
                                   ColorTranslator.FromHtml("#F4A460"), ColorTranslator.FromHtml("#FFA500"),
                                   ColorTranslator.FromHtml("#ADFF2F"),
                                   ColorTranslator.FromHtml("#00FA9A"), ColorTranslator.FromHtml("#48D1CC"),
                                   ColorTranslator.FromHtml("#4169E1"),
                                   ColorTranslator.FromHtml("#FF1493"), ColorTranslator.FromHtml("#BC8F8F"),
                                   ColorTranslator.FromHtml("#8B4513"),
                                   ColorTranslator.FromHtml("#FFDEAD"), ColorTranslator.FromHtml("#F0E68C"),
                                   ColorTranslator.FromHtml("#98FB98"),
                                   ColorTranslator.FromHtml("#4B0082"), ColorTranslator.FromHtml("#4169E1"),
                                   ColorTranslator.FromHtml("#778899"),
                                   ColorTranslator.FromHtml("#BDB76B"), ColorTranslator.FromHtml("#E0FFFF")
                               };

            // An index past the end of the table falls back to the first entry. For example, count
            // 25 fails the test 20 > 25, so the method returns MasColor[0].
            return MasColor.Length > count ? MasColor[count] : (MasColor[count = 0]);
        }

        /// <summary>
        /// Rebuilds the pane and the trend menu from ft.DataSetTrends but plots nothing itself.
        /// Curves appear only when their menu items are toggled, either here for previously checked
        /// names or later by the user. Each table needs an int in column 3 as X and a double in
        /// column 4 as Y, and its Namespace marks it as an RMS table.
        /// </summary>
        public void CreateGraphFastTrends(DataForFastTrends ft, string nametrand)
        {
            DataSet DataForOneGraph = ft.DataSetTrends;

            ZedGraphControl zgc2 = zg1;
            GraphPane GraphPane2 = zgc2.GraphPane;

            // Removes every curve and every text object, including max-point labels and
            // double-click markers, before new data is loaded.
            GraphPane2.CurveList.Clear();
            GraphPane2.GraphObjList.Clear();
            zgc2.Invalidate();

            GraphPane2.Title.Text = ZGraphStrings.FastTrends + " " + nametrand;
            GraphPane2.Title.FontSpec = new FontSpec("Arial", 14, Color.Red, true, false, false);
            GraphPane2.IsFontsScaled = false;
            GraphPane2.XAxis.Title.Text = "";
            GraphPane2.YAxis.Title.Text = "";
            GraphPane2.YAxis.Scale.FontSpec = new FontSpec("Arial", 10, Color.Black, false, false, false);
            GraphPane2.YAxis.Scale.FontSpec.Angle = 90;
            GraphPane2.YAxis.Scale.FontSpec.Border = new Border(false, Color.Black, 1);
            GraphPane2.XAxis.Type = AxisType.Linear;
            GraphPane2.XAxis.Scale.FontSpec = new FontSpec("Arial", 10, Color.Black, false, false, false);
            GraphPane2.XAxis.Scale.FontSpec.Border = new Border(false, Color.Black, 1);

            GraphPane2.Legend.FontSpec = new FontSpec("Arial", 10, Color.Black, false, false, false);
            GraphPane2.Legend.FontSpec.Border = new Border(false, Color.Black, 1);

            var listpoints = new List<PointPairList>();
            var countpoint = new List<int>();

            // Keeps the two fixed entries created by SetSelectForm, empties the drop-down, and
            // puts them back so that trend items always start at index 2.
            var ptiTitle = ((ToolStripMenuItem) (toolStripDropDownButton1.DropDownItems[0]));
            var sepTitle = ((ToolStripSeparator) (toolStripDropDownButton1.DropDownItems[1]));


            toolStripDropDownButton1.DropDownItems.Clear();
            toolStripDropDownButton1.DropDownItems.Add(ptiTitle);
            toolStripDropDownButton1.DropDownItems.Add(sepTitle);

            // Copies the checked names before the list box is cleared, because clearing it loses
            // its check state.
            CheckedGraphList.Clear();
            for (int i = 0; i < CurveVisibleCheckedListBox.CheckedItems.Count; i++)
            {
                object p = CurveVisibleCheckedListBox.CheckedItems[i];
                CheckedGraphList.Add((string) p);
            }

            // From here on, list item j and drop-down item j + 2 refer to the same table, because
            // both are filled in the same loop.
            CurveVisibleCheckedListBox.Items.Clear();

            // Each table adds two lists to listpoints, so table j's main series is at 2j and its
            // RMS series is at 2j + 1. The fill loop below depends on this layout.
            for (int j = 0; j < DataForOneGraph.Tables.Count; j++)
            {
                string label = DataForOneGraph.Tables[j].TableName;

                var ftgl = new FTGraphLine();

                var pointpairList = new PointPairList();
                // These LineItems are templates held in the menu item's Tag. OnMenuClick copies
                // their points, colour and symbol into new curves on the pane.
                var curve = new LineItem(label, pointpairList, GetColor(j), SymbolType.Triangle, 2);
                listpoints.Add(pointpairList);
                ftgl.MainLine = curve;


                // The RMS line shares the table's colour and is labelled with an "_RMS" suffix.
                // CheckCurveVisibleCheckedListBoxItem also matches names in that form.
                var pointpairListRMS = new PointPairList();
                var curveRMS = new LineItem(label + "_RMS", pointpairListRMS, GetColor(j), SymbolType.Triangle, 2);
                listpoints.Add(pointpairListRMS);
                ftgl.RmsLine = curveRMS;
                // Here a table counts as RMS only when its Namespace equals "yes" exactly. The
                // line-drawing step below tests Namespace.Contains("yes").
                ftgl.IsRMS = DataForOneGraph.Tables[j].Namespace == "yes";


                // The FTGraphLine in the Tag is how OnMenuClick finds the curves to add or remove.
                // The ForeColor shows the trend's colour in the menu.
                var mi2 = new ToolStripMenuItem(label, null,
                                                OnMenuClick) {ForeColor = curve.Color, Tag = ftgl};
                toolStripDropDownButton1.DropDownItems.Add(mi2);
                CurveVisibleCheckedListBox.Items.Add(DataForOneGraph.Tables[j].TableName);
            }

            // Index into listpoints of the current table's main series. It moves forward by 2 for
            // each table.
            int number = 0;

            foreach (DataTable dt in DataForOneGraph.Tables)
            {
                double sum = 0;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];

                    // Casting dr[3] to int and dr[4] to Double throws if the columns hold other
                    // boxed types or DBNull.
                    var x = ((int) dr[3]);
                    listpoints[number].Add(x, (Double) dr[4]);


                    // Adds up the squares of the Y values after rounding each one. For Y values
                    // 3.4 and 4.5 the rounded values are 3 and 5, so the sum is 9 + 25 = 34.
                    sum += Math.Pow(Math.Round((Double) dr[4], MidpointRounding.AwayFromZero), 2);
                    // The test is true when i is a multiple of 100, including 0. The UI message
                    // queue is pumped every 100 rows, so the form stays responsive while large
                    // tables load.
                    if ((i/100) == i/100.0)
                        Application.DoEvents();
                }

                double mean;
                double rms;

                // Sorting by X makes elements 0 and Count - 1 the smallest and largest X values,
                // which the RMS line uses as its end points.
                listpoints[number].Sort(SortType.XValues);
                
                // The RMS value is the rounded square root of the sum of squares divided by (rows
                // - 1). For two rows with Y values 3 and 4: sum = 25, mean = 25 / 1 = 25, rms = 5.
                // The result is drawn as a flat line across the full X range of the series.
                if (dt.Namespace.Contains("yes") && dt.Rows.Count > 0)
                {
                    mean = Math.Round(sum/(dt.Rows.Count - 1), MidpointRounding.AwayFromZero);
                    rms = Math.Round(Math.Sqrt(mean), MidpointRounding.AwayFromZero);
                    listpoints[number + 1].Add(listpoints[number][0].X, rms);
                    listpoints[number + 1].Add(listpoints[number][listpoints[number].Count - 1].X, rms);
                }
                else
                {
                    // Tables that are not RMS, and empty tables, still get a two-point RMS list at
                    // (0,0), so every menu item has an RMS curve that the colour dialog and
                    // OnMenuClick can use.
                    listpoints[number + 1].Add(0, 0);
                    listpoints[number + 1].Add(0, 0);
                }

                number = number + 2;
            }

            // Sorts all lists again. Only the RMS lists are new since the first sort, and their
            // two points are already in X order.
            foreach (PointPairList x in listpoints)
                x.Sort(SortType.XValues);


            //Add enable graph
            int NumberLi = 2;
            // Switches back on any trend whose earlier checked name contains a current list item's
            // text as a substring. The first item that matches wins. SetItemChecked raises
            // ItemCheck, which calls OnMenuClick and plots the curve.
            for (int i = 0; i < CheckedGraphList.Count; i++)
            {
                string K = CheckedGraphList[i];


                for (int j = 0; j < CurveVisibleCheckedListBox.Items.Count; j++)
                {
                    string LiN = (string) CurveVisibleCheckedListBox.Items[j];
                    // The j + 2 offset skips the two fixed drop-down entries, which lines the menu
                    // item up with list item j.
                    var macar = ((ToolStripMenuItem) toolStripDropDownButton1.DropDownItems[j + 2]);

                    if (K.Contains(LiN))
                    {
                        int iop = CurveVisibleCheckedListBox.Items.IndexOf(LiN);
                        // After this call the ItemCheck handler has already set macar.Checked to
                        // true through OnMenuClick, so the assignment below leaves it unchanged.
                        CurveVisibleCheckedListBox.SetItemChecked(iop, true);
                        macar.Checked = true;
                        NumberLi++;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Checks every list item whose text equals itemName, or whose text plus "_RMS" equals it.
        /// So the name of either the main curve or its RMS curve finds the table's entry.
        /// </summary>
        private void CheckCurveVisibleCheckedListBoxItem(string itemName)
        {
            for (int j = 0; j < CurveVisibleCheckedListBox.Items.Count; j++)
            {
                object m = CurveVisibleCheckedListBox.Items[j];

                // Calling SetItemChecked raises ItemCheck again. The handler then sees the menu
                // item already in the new state and does nothing, which stops the two from
                // recursing.
                if (itemName == (String) m || itemName == (String) m + "_RMS")
                {
                    int uu = CurveVisibleCheckedListBox.Items.IndexOf(m);
                    CurveVisibleCheckedListBox.SetItemChecked(uu, true);
                }
            }
        }

        /// <summary>
        /// Mirror of CheckCurveVisibleCheckedListBoxItem that clears matching items. When nothing
        /// is checked it does nothing.
        /// </summary>
        private void UnCheckCurveVisibleCheckedListBoxItem(string itemName)
        {
            if (CurveVisibleCheckedListBox.CheckedItems.Count > 0)
                for (int j = 0; j < CurveVisibleCheckedListBox.Items.Count; j++)
                {
                    object m = CurveVisibleCheckedListBox.Items[j];

                    if (itemName == (String) m || itemName == (String) m + "_RMS")
                    {
                        int uu = CurveVisibleCheckedListBox.Items.IndexOf(m);
                        CurveVisibleCheckedListBox.SetItemChecked(uu, false);
                    }
                }
        }

        /// <summary>
        /// Keeps the drop-down in step when the user ticks a list item. It finds the menu item with
        /// the same text and calls OnMenuClick only when the menu's state differs from the new
        /// check value.
        /// </summary>
        private void CurveVisibleCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Starts at 2 to skip the colour-settings item and the separator. The null test below
            // also passes over any other non-menu item.
            for (int k1 = 2; k1 < toolStripDropDownButton1.DropDownItems.Count; k1++)
            {
                var Mi = toolStripDropDownButton1.DropDownItems[k1] as ToolStripMenuItem;

                if (Mi != null)
                    if (Mi.Text != ZGraphStrings.TrendsSetting)
                    {
                        object item = CurveVisibleCheckedListBox.Items[e.Index];
                        // OnMenuClick inverts Checked itself, so Checked is left at its current
                        // value here and the call flips it to the new state. The break stops at
                        // the first menu item with that text.
                        if (Mi.Text == (String) item && !Mi.Checked && e.NewValue == CheckState.Checked)
                        {
                            Mi.Checked = false;
                            OnMenuClick(Mi, null);
                            break;
                        }
                        // Same pattern for unchecking: the menu item stays checked going in, and
                        // OnMenuClick flips it to unchecked and removes the curves.
                        if (Mi.Text == (String) item && Mi.Checked && e.NewValue == CheckState.Unchecked)
                        {
                            Mi.Checked = true;
                            OnMenuClick(Mi, null);
                            break;
                        }
                    }
            }
        }

        /// <summary>
        /// Toggles one trend on the pane. On check it adds copies of the template curves plus a
        /// max-value label, then stores the newly added objects back in the Tag. On uncheck,
        /// removal then finds those exact objects. Any caller must pass a menu item whose Tag is an
        /// FTGraphLine.
        /// </summary>
        private void OnMenuClick(object sender, EventArgs e)
        {
            var Mi = (ToolStripMenuItem) sender;

            // After a check this Tag holds the curves actually on the pane, not the templates, so
            // the uncheck branch removes the right objects.
            var fgl = (FTGraphLine) Mi.Tag;
            LineItem curve = fgl.MainLine;
            LineItem curveDeviation = fgl.RmsLine;
            TextObj textobj = fgl.TextObjectMaxPoint;


            ZedGraphControl zgc = zg1;
            GraphPane GraphPane = zgc.GraphPane;

            // The item is flipped here, so callers that want a given final state leave Checked at
            // the opposite value before they call.
            Mi.Checked = !Mi.Checked;

            if (Mi.Checked)
            {
                if (fgl.IsRMS)
                {
                    // Ticks the list box to match. Re-entry into ItemCheck does nothing because
                    // Mi.Checked is already true.
                    CheckCurveVisibleCheckedListBoxItem(curve.Label.Text);
                    //Add curve
                    curve = GraphPane.AddCurve(curve.Label.Text, curve.Points, curve.Color, curve.Symbol.Type);
                    curve.Line.Width = 2;
                    curve.Symbol.Size = 2;

                    //Add curveDeviation
                    curveDeviation = GraphPane.AddCurve(curveDeviation.Label.Text, curveDeviation.Points,
                                                        curveDeviation.Color,
                                                        curveDeviation.Symbol.Type);
                    curveDeviation.Line.Width = 2;
                    curveDeviation.Symbol.Size = 2;
                    curveDeviation.Line.Style = System.Drawing.Drawing2D.DashStyle.Dash;


                    // The label sits at the highest Y, raised by 1 %. For example, a maximum of
                    // 200 puts the text at Y = 202 at that point's X.
                    PointPair MaxPont = CalculateMaxPointYValue((PointPairList) curve.Points);
                    // The text is the Y value formatted with the current culture and placed in
                    // axis units, so it moves with zoom.
                    textobj = new TextObj(MaxPont.Y.ToString(), MaxPont.X, (MaxPont.Y + (MaxPont.Y/100)), CoordType.AxisXYScale,
                                          AlignH.Left,
                                          AlignV.Center);
                    textobj.ZOrder = ZOrder.A_InFront;
                    textobj.Location.AlignH = AlignH.Center;
                    textobj.Location.AlignV = AlignV.Bottom;
                    textobj.FontSpec = new FontSpec("TimesNewRoman", 10, Color.Black, false, false, false);
                    textobj.FontSpec.Border.IsVisible = false;
                    GraphPane.GraphObjList.Add(textobj);


                    // Replaces the Tag with the objects that are now on the pane, so they can be
                    // removed later and recoloured by the colour dialog.
                    var ftgl = new FTGraphLine();
                    ftgl.TextObjectMaxPoint = textobj;
                    ftgl.MainLine = curve;
                    ftgl.RmsLine = curveDeviation;
                    ftgl.IsRMS = true;
                    Mi.Tag = ftgl;
                }
                else
                {
                    // A non-RMS trend plots only its main curve. Its RMS template stays unplotted
                    // but is still stored so recolouring works.
                    CheckCurveVisibleCheckedListBoxItem(curve.Label.Text);
                    //Add curve
                    curve = GraphPane.AddCurve(curve.Label.Text, curve.Points, curve.Color, curve.Symbol.Type);
                    curve.Line.Width = 2;
                    curve.Symbol.Size = 2;

                    // Smoothing comes from the check box state at the moment the curve is added.
                    // Tension 0.1 here differs from the 0.2 that the check box handler applies.
                    if (_isSmoothGraph)
                    {
                        curve.Line.IsSmooth = true;
                        curve.Line.SmoothTension = 0.1F;
                    }
                    curve.Line.IsAntiAlias = true;

                    // The label's lift depends on the size of the value. For a maximum of 50 it is
                    // placed at 50.1, for 250 at 250.25, and for 1000 at 1000.1. For a maximum of
                    // zero or less it is placed at Y = 0.
                    PointPair MaxPont = CalculateMaxPointYValue((PointPairList) curve.Points);
                    double maxY = 0;
                    
                    double maxPointX = MaxPont.X;
                    if (MaxPont.Y > 0 && MaxPont.Y <= 100)
                        maxY = MaxPont.Y + (MaxPont.Y/500);

                    if (MaxPont.Y > 100 && MaxPont.Y <= 500)
                        maxY = MaxPont.Y + (MaxPont.Y/1000);

                    if (MaxPont.Y > 500)
                        maxY = MaxPont.Y + (MaxPont.Y/10000);

                    textobj = new TextObj(MaxPont.Y.ToString(), MaxPont.X, maxY, CoordType.AxisXYScale,
                                          AlignH.Left,
                                          AlignV.Center);
                    textobj.ZOrder = ZOrder.A_InFront;
                    textobj.Location.AlignH = AlignH.Center;
                    textobj.Location.AlignV = AlignV.Bottom;
                    textobj.FontSpec = new FontSpec("TimesNewRoman", 10, Color.Black, false, false, false);
                    textobj.FontSpec.Border.IsVisible = false;
                    GraphPane.GraphObjList.Add(textobj);


                    // RmsLine keeps the unplotted template so that OnMenuClick2 and the fill step
                    // below always have a non-null RMS curve.
                    var ftgl = new FTGraphLine();
                    ftgl.TextObjectMaxPoint = textobj;
                    ftgl.MainLine = curve;
                    ftgl.RmsLine = curveDeviation;
                    ftgl.IsRMS = false;
                    Mi.Tag = ftgl;
                }
            }

            // Removal uses the objects that the check branch stored in the Tag. If a removal
            // fails, CurveList.Remove and GraphObjList.Remove return false and nothing is thrown.
            if (!Mi.Checked)
            {
                if (fgl.IsRMS)
                {
                    // Unticks the list box first. Its ItemCheck callback sees Mi already unchecked
                    // and does nothing.
                    UnCheckCurveVisibleCheckedListBoxItem(curve.Label.Text);
                    //Remove curve
                    bool retval = GraphPane.CurveList.Remove(curve);

                    //Remove curveDeviation
                    retval = GraphPane.CurveList.Remove(curveDeviation);

                    //Remove max point
                    retval = GraphPane.GraphObjList.Remove(textobj);
                }
                else
                {
                    UnCheckCurveVisibleCheckedListBoxItem(curve.Label.Text);
                    //Remove curve
                    bool retval = GraphPane.CurveList.Remove(curve);

                    //Remove max point
                    retval = GraphPane.GraphObjList.Remove(textobj);
                }
            }

            // Runs after both branches, so it sets the symbol fill on whichever curves this call
            // used, whether they were added or removed.
            curve.Symbol.Fill = new Fill(Color.White);
            curveDeviation.Symbol.Fill = new Fill(Color.White);
            zg1.AxisChange();
            zg1.Invalidate();
        }

        /// <summary>
        /// Returns the point with the largest Y, starting from (0,0). With &lt;=, the last of
        /// several equal maxima wins: Y values 5, 7, 7 at X 1, 2, 3 give (3, 7). An empty list, or
        /// one with only negative Y values, gives (0,0).
        /// </summary>
        private PointPair CalculateMaxPointYValue(PointPairList pointPairList)
        {
            var maxPoint = new PointPair(0.0, 0.0);
            for (int i = 0; i < pointPairList.Count; i++)
            {
                double currentValue = pointPairList[i].Y;
                double SaveX = pointPairList[i].X;
                // The comparison against a start value of 0 means negative values never replace
                // the initial point.
                if (maxPoint.Y <= currentValue)
                {
                    maxPoint.Y = currentValue;
                    maxPoint.X = SaveX;
                }
            }
            return maxPoint;
        }

        #region YAxis

        /// <summary>
        /// Creates, on first read, an unlabelled white two-point curve at Y = 0. The setter lets
        /// CurrentTimeOnChart swap in the copy that was actually added to the pane.
        /// </summary>
        private LineItem DefaultCurve
        {
            get
            {
                if (defaultCurve == null)
                {
                    ZedGraphControl zgc = zg1;
                    GraphPane graphPane = zgc.GraphPane;

                    var list = new PointPairList();
                    // The X values are in XDate units, which count days, so the two points span
                    // one day starting now.
                    double timeNow = XDate.DateTimeToXLDate(DateTime.Now);
                    list.Add(timeNow, 0.0);
                    list.Add(timeNow + 1, 0.0);
                    defaultCurve = new LineItem("", list, Color.White, SymbolType.Triangle, 2);
                }

                return defaultCurve;
            }
            set { defaultCurve = value; }
        }

        /// <summary>
        /// Removes every copy of the default curve. If the pane has no Y axis, it adds one and puts
        /// the default curve on it so the chart still has an axis range when no trend is plotted.
        /// </summary>
        private void CurrentTimeOnChart()
        {
            ZedGraphControl zgc = zg1;
            GraphPane GraphPane = zgc.GraphPane;

            // Remove returns true while a copy is still present, so the empty loop body repeats
            // until all copies are gone. Reading DefaultCurve here also creates the backing field
            // that is used below.
            int yAxisIndex = 0;
            while (GraphPane.CurveList.Remove(DefaultCurve)) ;

            // Nothing happens if a Y axis already exists.
            if (GraphPane.YAxisList.Count == 0)
            {
                yAxisIndex = GraphPane.AddYAxis("");
                if (GraphPane.CurveList.Count == 0)
                {
                    LineItem addCurve = null;

                    // defaultCurve is non-null at this point because the DefaultCurve getter in
                    // the removal loop above has just filled it.
                    addCurve = defaultCurve;
                    // AddCurve returns a new curve. Storing it in DefaultCurve makes later
                    // removals target the object that is on the pane.
                    DefaultCurve = GraphPane.AddCurve(addCurve.Label.Text, addCurve.Points, addCurve.Color,
                                                      addCurve.Symbol.Type);
                    DefaultCurve.YAxisIndex = yAxisIndex;

                    zgc.AxisChange();
                    zgc.Invalidate();
                }
            }
        }

        #endregion

        /// <summary>
        /// Opens a modal dialog listing the menu entries, then applies each row's colour and
        /// visibility choice back to the menu items and their curves. It works through OnMenuClick,
        /// so the list box and the pane stay in step.
        /// </summary>
        private void OnMenuClick2(object sender, EventArgs e)
        {
            var selFrm = new Form();
            var selCtrl = new SelTrends();
            selCtrl.Dock = DockStyle.Fill;
            selFrm.Controls.Add(selCtrl);
            selFrm.StartPosition = FormStartPosition.CenterParent;
            selFrm.MaximizeBox = false;
            selFrm.MinimizeBox = false;
            selFrm.Text = ZGraphStrings.ChangeTrendsColor;
            // The height starts at zero and grows by each returned row's height plus 2, up to a
            // cap of 500 pixels.
            selFrm.Height = 0;

            // Every menu item is offered to AddMI, including the colour-settings entry. Only rows
            // that AddMI actually returns add to the height.
            for (int i = 0; i < toolStripDropDownButton1.DropDownItems.Count; i++)
                if (toolStripDropDownButton1.DropDownItems[i] is ToolStripMenuItem)
                {
                    Control c = selCtrl.AddMI((ToolStripMenuItem) (toolStripDropDownButton1.DropDownItems[i]));
                    if (c != null)
                    {
                        selFrm.Height += c.Height + 2;
                        if (selFrm.Height > 500) selFrm.Height = 500;
                    }
                }
            selFrm.Icon = Resources.activity_monitor2;
            // ShowDialog blocks until the form closes. The form is not yet disposed afterwards, so
            // selCtrl's results can still be read.
            selFrm.ShowDialog(zg1);

            // Each CheckSurf row carries its source menu item in Tag, and that item's Tag is the
            // trend's FTGraphLine.
            for (int i = 0; i < selCtrl.GetMI().Count; i++)
            {
                Control c = selCtrl.GetMI()[i];
                var chkSurf = (CheckSurf) c;
                var fgl = (FTGraphLine) ((ToolStripMenuItem) chkSurf.Tag).Tag;

                ((ToolStripMenuItem) chkSurf.Tag).ForeColor = chkSurf.CurvColor;
                // The colour is set before any toggle below, so a curve that is added next copies
                // the new colour from these lines.
                fgl.MainLine.Color = chkSurf.CurvColor;
                fgl.RmsLine.Color = chkSurf.CurvColor;

                // The dialog asks for the trend, but the menu item is off. Checked is left false
                // so that OnMenuClick flips it to true and plots the curves.
                if (chkSurf.CurvCheck && !((ToolStripMenuItem) chkSurf.Tag).Checked)
                {
                    object lab = ((ToolStripMenuItem) chkSurf.Tag).Name.ToString();
                    CheckCurveVisibleCheckedListBoxItem((String) lab);
                    ((ToolStripMenuItem) chkSurf.Tag).Checked = false;
                    OnMenuClick(chkSurf.Tag, null);
                }
                // The reverse case: Checked stays true, so OnMenuClick flips it to false and
                // removes the curves.
                if (((ToolStripMenuItem) chkSurf.Tag).Checked && !chkSurf.CurvCheck)
                {
                    object lab = ((ToolStripMenuItem) chkSurf.Tag).Name.ToString();
                    UnCheckCurveVisibleCheckedListBoxItem((String) lab);
                    ((ToolStripMenuItem) chkSurf.Tag).Checked = true;
                    OnMenuClick(chkSurf.Tag, null);
                }
            }
            // The form was shown with ShowDialog, so it must be disposed by hand once its results
            // have been read.
            selFrm.Dispose();
            zg1.AxisChange();
            zg1.Invalidate();
        }

        /// <summary>
        /// Flips the button and turns ZedGraph's tooltip of point values on or off to match.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            toolStripButton1.Checked = !toolStripButton1.Checked;
            if (toolStripButton1.Checked)
                zg1.IsShowPointValues = true;
            else zg1.IsShowPointValues = false;
        }

        /// <summary>
        /// Flips the button and turns ZedGraph's live cursor-coordinate display on or off to match.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            toolStripButton2.Checked = !toolStripButton2.Checked;
            if (toolStripButton2.Checked)
                zg1.IsShowCursorValues = true;
            else zg1.IsShowCursorValues = false;
        }

        /// <summary>
        /// Undoes every zoom and pan step saved for the main pane.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            zg1.ZoomOutAll(zg1.GraphPane);
        }

        /// <summary>
        /// Opens ZedGraph's save dialog for an image of the chart.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            zg1.SaveAs();
        }

        private void zg1_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opening the drop-down removes unlabelled curves, such as the default curve and
        /// double-click markers, and clears every text object on each pane, which includes the
        /// max-value labels.
        /// </summary>
        private void toolStripDropDownButton1_Click(object sender, EventArgs e)
        {
            MasterPane masterPan = zg1.MasterPane;
            for (int i = 0; i < masterPan.PaneList.Count; i++)
            {
                GraphPane pan = masterPan.PaneList[i];
                for (int j = 0; j < pan.CurveList.Count; j++)
                {
                    CurveItem curvItem = pan.CurveList[j];
                    // A curve counts as a marker only when its label text equals the empty string
                    // under an ordinal comparison.
                    bool result = String.Equals(curvItem.Label.Text, "",
                                                StringComparison.Ordinal);
                    if (result)
                    {
                        // RemoveAt shifts the later curves down one position while j still moves
                        // forward.
                        pan.CurveList.RemoveAt(j);
                        pan.GraphObjList.Clear();
                    }
                    pan.GraphObjList.Clear();
                }
            }
        }

        /// <summary>
        /// Keeps the Y range within a factor of 1000 of the range the pane had before the first
        /// zoom. A zoom beyond that is undone with one ZoomOut step.
        /// </summary>
        private void zg1_ZoomEvent(ZedGraphControl sender, ZoomState oldState, ZoomState newState)
        {
            GraphPane graphPane = sender.GraphPane;
            // The clone is a scratch pane. Applying the oldest saved zoom state to it gives the
            // original scale without changing the real pane.
            GraphPane initialState = graphPane.Clone();

            // With an empty zoom stack the clone matches the current pane, so the two ranges are
            // equal and neither limit below applies.
            if (graphPane.ZoomStack.Count > 0)
                graphPane.ZoomStack[0].ApplyState(initialState);

            double deltaInitial = initialState.YAxis.Scale.Max - initialState.YAxis.Scale.Min;
            double deltaCurrent = graphPane.YAxis.Scale.Max - graphPane.YAxis.Scale.Min;

            // For example, with an initial Y range of 0 to 100 (width 100), a zoom to a width
            // below 0.1 or above 100000 triggers ZoomOut.
            if (deltaCurrent > deltaInitial*1000)
            {
                sender.ZoomOut(graphPane);
            }

            if (deltaCurrent < deltaInitial/1000)
            {
                sender.ZoomOut(graphPane);
            }
        }

        /// <summary>
        /// Returning false lets ZedGraph carry on with its own mouse-move handling.
        /// </summary>
        private bool zg1_MouseMoveEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            return false;
        }

        private void zg1_ScrollDoneEvent(ZedGraphControl sender, ScrollBar scrollBar, ZoomState oldState,
                                         ZoomState newState)
        {
        }

        private void zg1_ScrollProgressEvent(ZedGraphControl sender, ScrollBar scrollBar, ZoomState oldState,
                                             ZoomState newState)
        {
        }

        /// <summary>
        /// Toggles synchronised X axes across panes through an item that is looked up by name in
        /// the graph's context menu. The lookup needs an item named "SyncAxisZoomToolStripMenuItem"
        /// there.
        /// </summary>
        private void tspSyncAxisZoom_Click(object sender, EventArgs e)
        {
            // If no item has that name, the indexer returns null and the Checked read below
            // throws.
            var tspSyncAxisZoom = (ToolStripMenuItem) (zg1.ContextMenuStrip.Items["SyncAxisZoomToolStripMenuItem"]);

            if (!tspSyncAxisZoom.Checked)
            {
                tspSyncAxisZoom.Checked = true;
                zg1.IsSynchronizeXAxes = true;
                zg1.AxisChange();
                zg1.Refresh();
            }
            else
            {
                tspSyncAxisZoom.Checked = false;
                zg1.IsSynchronizeXAxes = false;
                zg1.AxisChange();
                zg1.Refresh();
            }
        }

        /// <summary>
        /// Marks the clicked sample on each pane with a vertical line and a label that shows its
        /// time and value. Earlier markers and every other text object are cleared first.
        /// </summary>
        private void zg1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Sets ZedGraph's shared default hit-test tolerance in pixels.
            GraphPane.Default.NearestTol = 10;
            int Intersection_Curve_Index;

            // The same clean-up as toolStripDropDownButton1_Click: unlabelled curves are removed
            // and text objects are cleared, so only one marker remains.
            MasterPane masterPan = zg1.MasterPane;
            for (int i = 0; i < masterPan.PaneList.Count; i++)
            {
                GraphPane pan = masterPan.PaneList[i];
                for (int j = 0; j < pan.CurveList.Count; j++)
                {
                    CurveItem curvItem = pan.CurveList[j];
                    bool result = String.Equals(curvItem.Label.Text, "",
                                                StringComparison.Ordinal);
                    if (result)
                    {
                        pan.CurveList.RemoveAt(j);
                        pan.GraphObjList.Clear();
                    }
                    pan.GraphObjList.Clear();
                }
            }

            // Each pane is hit-tested at the click point. On a hit, the point index it returns is
            // then applied to the first curve of every pane.
            for (int i = 0; i < masterPan.PaneList.Count; i++)
            {
                GraphPane pan = masterPan.PaneList[i];
                CurveItem nearestCurve;

                // FindNearestPoint returns false when no point lies within the tolerance. In that
                // case the pane is only redrawn.
                if (pan.FindNearestPoint(e.Location, out nearestCurve, out Intersection_Curve_Index))
                {
                    // The index is kept in a field. This method only writes it.
                    Intersection_Point_Index = Intersection_Curve_Index;

                    for (int j = 0; j < masterPan.PaneList.Count; j++)
                    {
                        GraphPane pane = masterPan.PaneList[j];
                        // Panes with no curves, or whose first curve is shorter than the index,
                        // are skipped so the lookup below stays in range.
                        if (pane.CurveList.Count == 0 || Intersection_Curve_Index >= pane.CurveList[0].Points.Count)
                            continue;
                        IPointList point = pane.CurveList[0].Points;
                        var point1 = (PointPairList) point;
                        PointPair point2 = point1[Intersection_Curve_Index];
                        int year, month, day, hour, minute, second, ms;
                        // X values are read as XDate day numbers and split into calendar parts. A
                        // negative year means the value is not a valid date, and that pane is
                        // skipped.
                        XDate.XLDateToCalendarDate(point2.X, out year, out month, out day, out hour, out minute,
                                                   out second, out ms);
                        if (year < 0)
                            continue;

                        // The Y scale is widened by 100 on each side while the line is created, so
                        // the line runs from 100 below to 100 above the visible range. The scale
                        // is then restored, and the line covers the full plot height.
                        pane.YAxis.Scale.Min = pane.YAxis.Scale.Min - 100;
                        pane.YAxis.Scale.Max = pane.YAxis.Scale.Max + 100;
                        // The line's X comes from the curve that was hit. The label text below
                        // comes from point2 on the pane's first curve, which is a different series
                        // when the hit was on another curve.
                        LineItem curveSelected = pane.AddCurve("",
                                                               new double[]
                                                                   {
                                                                       nearestCurve[Intersection_Curve_Index].X,
                                                                       nearestCurve[Intersection_Curve_Index].X,
                                                                   },
                                                               new double[] {pane.YAxis.Scale.Min, pane.YAxis.Scale.Max}, Color.Black,
                                                               SymbolType.Circle);
                        pane.YAxis.Scale.Min = pane.YAxis.Scale.Min + 100;
                        pane.YAxis.Scale.Max = pane.YAxis.Scale.Max - 100;

                        curveSelected.Line.IsVisible = true;
                        curveSelected.Symbol.Fill.Color = Color.Blue;
                        curveSelected.Symbol.Fill.Type = FillType.Solid;
                        curveSelected.Symbol.Size = 2;
                        curveSelected.Line.Width = 2;

                        // The Millisecond value from XDate is passed to the DateTime constructor,
                        // which throws if any part is out of range.
                        var clickTime = new DateTime(year, month, day, hour, minute, second, ms);
                        string dateString = clickTime.ToString();
                        double xAx = 0;
                        // The label is moved right of the line: by one minute when the first curve
                        // has more than 100 points, and by one second otherwise. This keeps it
                        // from covering the marker.
                        if (point1.Count > 100)
                        {
                            DateTime dateHelloFromMinsk = clickTime.AddMinutes(1);
                            xAx = XDate.CalendarDateToXLDate(dateHelloFromMinsk.Year, dateHelloFromMinsk.Month,
                                                             dateHelloFromMinsk.Day, dateHelloFromMinsk.Hour,
                                                             dateHelloFromMinsk.Minute, dateHelloFromMinsk.Second,
                                                             dateHelloFromMinsk.Millisecond);
                        }
                        if (point1.Count <= 100)
                        {
                            DateTime dateHelloFromMinsk = clickTime.AddSeconds(1);
                            xAx = XDate.CalendarDateToXLDate(dateHelloFromMinsk.Year, dateHelloFromMinsk.Month,
                                                             dateHelloFromMinsk.Day, dateHelloFromMinsk.Hour,
                                                             dateHelloFromMinsk.Minute, dateHelloFromMinsk.Second,
                                                             dateHelloFromMinsk.Millisecond);
                        }


                            // The text has two lines, the click time in current-culture format and
                            // the Y value. It sits 0.5 axis units above the sample.
                            TextObj clickTimeText = new TextObj(dateString + "\n" + point2.Y.ToString()
                                                                , xAx, (point2.Y + 0.5),
                                                            CoordType.AxisXYScale, AlignH.Left, AlignV.Center);
                        clickTimeText.ZOrder = ZOrder.A_InFront;
                        clickTimeText.Location.AlignH = AlignH.Center;
                        clickTimeText.Location.AlignV = AlignV.Bottom;
                        clickTimeText.FontSpec = new FontSpec("TimesNewRoman", 10, Color.Black, false, false, false);
                        clickTimeText.FontSpec.Fill = new Fill(Color.White, Color.PowderBlue, 45);
                        clickTimeText.FontSpec.Border.IsVisible = false;
                        pane.GraphObjList.Add(clickTimeText);
                    }
                }
                // Runs once per pane, hit or not, so a rescale and a synchronous redraw follow
                // every pane that was processed.
                zg1.AxisChange();
                zg1.Refresh();
            }
        }

        /// <summary>
        /// Applies or removes smoothing on every curve of the first pane and records the choice for
        /// curves that are added later. Each curve must be a LineItem or the cast throws.
        /// </summary>
        private void cbIsSmoothGraph_CheckedChanged(object sender, EventArgs e)
        {
            if (cbIsSmoothGraph.CheckState == CheckState.Checked)
            {
                _isSmoothGraph = true;
                // Only PaneList[0] is changed. Curves in any other pane keep their smoothing
                // state.
                CurveList curveList = zg1.MasterPane.PaneList[0].CurveList;
                for (int i = 0; i < curveList.Count; i++)
                {
                    LineItem curve = (LineItem) curveList[i];
                    curve.Line.IsSmooth = true;
                    curve.Line.SmoothTension = 0.2F;
                }
            }
            else if(cbIsSmoothGraph.CheckState == CheckState.Unchecked)
            {
                // The tension is reset to 0.2 even though IsSmooth is now false. The Indeterminate
                // state matches neither branch and only triggers a redraw.
                _isSmoothGraph = false;
                CurveList curveList = zg1.MasterPane.PaneList[0].CurveList;
                for (int i = 0; i < curveList.Count; i++)
                {
                    LineItem curve = (LineItem)curveList[i];
                    curve.Line.IsSmooth = false;
                    curve.Line.SmoothTension = 0.2F;
                }
            }
            // Rescales and repaints in every case, including the Indeterminate state.
            zg1.AxisChange();
            zg1.Invalidate();
        }

        /// <summary>
        /// Disposes the designer's component container, then lets the base control dispose its
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar and a vertical tab splitter, with the graph and the smoothing box on
        /// the primary page and the trend list box on the secondary page. It also wires every event
        /// handler used above. The constructor calls it before anything touches these controls.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            toolStrip1 = new ToolStrip();
            toolStripDropDownButton1 = new ToolStripDropDownButton();
            toolStripSeparator4 = new ToolStripSeparator();
            toolStripButton1 = new ToolStripButton();
            toolStripButton2 = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            toolStripButton3 = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            toolStripButton4 = new ToolStripButton();
            tabSplitterContainer1 = new TabSplitterContainer();
            tabSplitterPage1 = new TabSplitterPage();
            cbIsSmoothGraph = new CheckBox();
            zg1 = new ZedGraphControl();
            tabSplitterPage2 = new TabSplitterPage();
            CurveVisibleCheckedListBox = new CheckedListBox();
            toolStrip1.SuspendLayout();
            tabSplitterContainer1.SuspendLayout();
            tabSplitterPage1.SuspendLayout();
            tabSplitterPage2.SuspendLayout();
            SuspendLayout();
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new ToolStripItem[]
                                          {
                                              toolStripDropDownButton1, toolStripSeparator4, toolStripButton1,
                                              toolStripButton2, toolStripSeparator2, toolStripButton3,
                                              toolStripSeparator1, toolStripButton4
                                          });
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(697, 39);
            toolStrip1.TabIndex = 1;
            toolStrip1.Text = "toolStrip1";
            // 
            // toolStripDropDownButton1
            // 
            toolStripDropDownButton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripDropDownButton1.Image = Resources.selectColorZGraph;
            toolStripDropDownButton1.ImageScaling = ToolStripItemImageScaling.None;
            toolStripDropDownButton1.ImageTransparentColor = Color.Magenta;
            toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            toolStripDropDownButton1.Size = new Size(45, 36);
            toolStripDropDownButton1.Text = "toolStripDropDownButton1";
            toolStripDropDownButton1.ToolTipText = "Изменение цвета трендов";
            toolStripDropDownButton1.Click += toolStripDropDownButton1_Click;
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(6, 39);
            // 
            // toolStripButton1
            // 
            toolStripButton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButton1.Image = Resources.notes;
            toolStripButton1.ImageScaling = ToolStripItemImageScaling.None;
            toolStripButton1.ImageTransparentColor = Color.Magenta;
            toolStripButton1.Name = "toolStripButton1";
            toolStripButton1.Size = new Size(36, 36);
            toolStripButton1.Text = "toolStripButton1";
            toolStripButton1.ToolTipText = "Отображать данные по точке";
            toolStripButton1.Click += toolStripButton1_Click;
            // 
            // toolStripButton2
            // 
            toolStripButton2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButton2.Image = Resources.safari;
            toolStripButton2.ImageScaling = ToolStripItemImageScaling.None;
            toolStripButton2.ImageTransparentColor = Color.Magenta;
            toolStripButton2.Name = "toolStripButton2";
            toolStripButton2.Size = new Size(36, 36);
            toolStripButton2.Text = "toolStripButton2";
            toolStripButton2.ToolTipText = "Отображать навигационную информацию";
            toolStripButton2.Click += toolStripButton2_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(6, 39);
            // 
            // toolStripButton3
            // 
            toolStripButton3.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButton3.Image = Resources.find;
            toolStripButton3.ImageScaling = ToolStripItemImageScaling.None;
            toolStripButton3.ImageTransparentColor = Color.Magenta;
            toolStripButton3.Name = "toolStripButton3";
            toolStripButton3.Size = new Size(36, 36);
            toolStripButton3.Text = "toolStripButton3";
            toolStripButton3.ToolTipText = "Сброс всех масштабов и перемещений";
            toolStripButton3.Click += toolStripButton3_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 39);
            // 
            // toolStripButton4
            // 
            toolStripButton4.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButton4.Image = Resources.floppy;
            toolStripButton4.ImageScaling = ToolStripItemImageScaling.None;
            toolStripButton4.ImageTransparentColor = Color.Magenta;
            toolStripButton4.Name = "toolStripButton4";
            toolStripButton4.Size = new Size(36, 36);
            toolStripButton4.Text = "toolStripButton4";
            toolStripButton4.ToolTipText = "Сохранить картинку на диск";
            toolStripButton4.Click += toolStripButton4_Click;
            // 
            // tabSplitterContainer1
            // 
            tabSplitterContainer1.Dock = DockStyle.Fill;
            tabSplitterContainer1.Location = new Point(0, 39);
            tabSplitterContainer1.Name = "tabSplitterContainer1";
            tabSplitterContainer1.Orientation = Orientation.Vertical;
            tabSplitterContainer1.PrimaryPages.AddRange(new TabSplitterPage[] {tabSplitterPage1});
            tabSplitterContainer1.SecondaryPages.AddRange(new TabSplitterPage[] {tabSplitterPage2});
            tabSplitterContainer1.Size = new Size(697, 341);
            tabSplitterContainer1.SplitterBackColor = SystemColors.Control;
            tabSplitterContainer1.SplitterPosition = 596;
            tabSplitterContainer1.TabIndex = 2;
            tabSplitterContainer1.Text = "tabSplitterContainer1";
            // 
            // tabSplitterPage1
            // 
            tabSplitterPage1.AutoScroll = true;
            tabSplitterPage1.Controls.Add(cbIsSmoothGraph);
            tabSplitterPage1.Controls.Add(zg1);
            tabSplitterPage1.Location = new Point(0, 0);
            tabSplitterPage1.Name = "tabSplitterPage1";
            tabSplitterPage1.Size = new Size(596, 341);
            tabSplitterPage1.TabIndex = 1;
            tabSplitterPage1.Text = "tabSplitterPage1";
            // 
            // cbIsSmoothGraph
            // 
            cbIsSmoothGraph.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cbIsSmoothGraph.AutoSize = true;
            cbIsSmoothGraph.BackColor = Color.White;
            cbIsSmoothGraph.Location = new Point(480, 3);
            cbIsSmoothGraph.Name = "cbIsSmoothGraph";
            cbIsSmoothGraph.Size = new Size(113, 17);
            cbIsSmoothGraph.TabIndex = 1;
            cbIsSmoothGraph.Text = "Сгладить график";
            cbIsSmoothGraph.UseVisualStyleBackColor = false;
            cbIsSmoothGraph.CheckedChanged += cbIsSmoothGraph_CheckedChanged;
            // 
            // zg1
            // 
            zg1.Cursor = Cursors.Default;
            zg1.Dock = DockStyle.Fill;
            zg1.IsShowPointValues = true;
            zg1.Location = new Point(0, 0);
            zg1.Name = "zg1";
            zg1.PointDateFormat = "dd.MM.yyyy HH:mm:ss";
            zg1.PointValueFormat = "f";
            zg1.ScrollGrace = 0;
            zg1.ScrollMaxX = 0;
            zg1.ScrollMaxY = 0;
            zg1.ScrollMaxY2 = 0;
            zg1.ScrollMinX = 0;
            zg1.ScrollMinY = 0;
            zg1.ScrollMinY2 = 0;
            zg1.SelectModifierKeys = Keys.None;
            zg1.Size = new Size(596, 341);
            zg1.TabIndex = 0;
            zg1.ZoomEvent += zg1_ZoomEvent;
            zg1.ScrollDoneEvent += zg1_ScrollDoneEvent;
            zg1.ScrollProgressEvent += zg1_ScrollProgressEvent;
            zg1.MouseMoveEvent += zg1_MouseMoveEvent;
            zg1.Load += zg1_Load;
            zg1.MouseDoubleClick += zg1_MouseDoubleClick;
            // 
            // tabSplitterPage2
            // 
            tabSplitterPage2.AutoScroll = true;
            tabSplitterPage2.Controls.Add(CurveVisibleCheckedListBox);
            tabSplitterPage2.Location = new Point(616, 0);
            tabSplitterPage2.Name = "tabSplitterPage2";
            tabSplitterPage2.Size = new Size(81, 341);
            tabSplitterPage2.TabIndex = 2;
            tabSplitterPage2.Text = "tabSplitterPage2";
            // 
            // CurveVisibleCheckedListBox
            // 
            CurveVisibleCheckedListBox.Dock = DockStyle.Fill;
            CurveVisibleCheckedListBox.FormattingEnabled = true;
            CurveVisibleCheckedListBox.Location = new Point(0, 0);
            CurveVisibleCheckedListBox.Name = "CurveVisibleCheckedListBox";
            CurveVisibleCheckedListBox.Size = new Size(81, 341);
            CurveVisibleCheckedListBox.TabIndex = 0;
            CurveVisibleCheckedListBox.ItemCheck += CurveVisibleCheckedListBox_ItemCheck;
            // 
            // FTZGraphControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tabSplitterContainer1);
            Controls.Add(toolStrip1);
            Name = "FTZGraphControl";
            Size = new Size(697, 380);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            tabSplitterContainer1.ResumeLayout(false);
            tabSplitterPage1.ResumeLayout(false);
            tabSplitterPage1.PerformLayout();
            tabSplitterPage2.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
