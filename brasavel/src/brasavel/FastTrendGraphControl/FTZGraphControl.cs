/*
 * Shows fast-trend data from a DataSet in a ZedGraph chart, one table per series, with a toolbar,
 * a smoothing check box and a side list of series check boxes. CreateGraphFastTrends turns each
 * table into a main line and an RMS line and stores them in an FTGraphLine on the Tag of a
 * drop-down menu item. It then rebuilds the check list and re-checks the series that were checked
 * before. A series is drawn only while its menu item is checked: OnMenuClick adds or removes its
 * curves and peak label, and the check list and colour dialog both route their changes through it,
 * so menu checks, list checks and pane curves stay in step. A double-click places a vertical
 * marker with a time/value readout, and the zoom handler caps zoom at a factor of 1000 either way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using brasavel.Properties;
using Syncfusion.Windows.Forms.Tools;
using Cursors = System.Windows.Forms.Cursors;
using image;
using ToolBar = System.Windows.Forms.ToolBar;
using ZedGraph;
using brasavel.LocalizationStringsResources;

namespace brasavel.FastTrendGraphControl
{
    /// <summary>
    /// Owns the chart pane, the series menu and the check list; the drop-down's first two entries
    /// are always the colour item and a separator, and series items start at index 2.
    /// </summary>
    public class FTZGraphControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Set by the smoothing check box; read only when a non-RMS curve is added in OnMenuClick,
        /// so it decides whether newly shown curves start smoothed.
        /// </summary>
        private bool _isSmoothGraph = false;
        /// <summary>
        /// Names that were checked in the list box before CreateGraphFastTrends clears it, used to
        /// re-check the same series after a reload.
        /// </summary>
        private List<string> CheckedGraphList = new List<string>();
        private List<Color> colorList = new List<Color>();
        /// <summary>
        /// Index of the point found by the last successful double-click; -1 until then.
        /// </summary>
        private int Intersection_Point_Index = -1;
        /// <summary>
        /// Backing field for DefaultCurve, filled on the first read of the property.
        /// </summary>
        private ZedGraph.LineItem defaultCurve;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        public ZedGraph.ZedGraphControl zg1;
        private Syncfusion.Windows.Forms.Tools.TabSplitterContainer tabSplitterContainer1;
        private Syncfusion.Windows.Forms.Tools.TabSplitterPage tabSplitterPage1;
        private Syncfusion.Windows.Forms.Tools.TabSplitterPage tabSplitterPage2;
        private System.Windows.Forms.CheckedListBox CurveVisibleCheckedListBox;
        private System.Windows.Forms.CheckBox cbIsSmoothGraph;

        /// <summary>
        /// InitializeComponent must run first because SetSelectForm adds to the designer-made
        /// drop-down, and SetSelectForm must run before any CreateGraphFastTrends call, which casts
        /// drop-down items 0 and 1 back to the colour item and separator.
        /// </summary>
        public FTZGraphControl()
        {
            InitializeComponent();

            SetSelectForm();

            // Button 1 starts checked to match zg1.IsShowPointValues, which the designer sets to
            // true; button 2 starts unchecked, and each click handler flips its button before
            // copying the state to the chart.
            toolStripButton1.Checked = true;
            toolStripButton2.Checked = false;
            // Инициализируем график
            CurrentTimeOnChart();
            // With CheckOnClick a single click toggles an item, and each toggle raises ItemCheck,
            // which shows or hides the series.
            CurveVisibleCheckedListBox.CheckOnClick = true;

        }

        /// <summary>
        /// Puts the colour dialog item and a separator at positions 0 and 1 of the drop-down;
        /// CreateGraphFastTrends keeps exactly these two and CurveVisibleCheckedListBox_ItemCheck
        /// skips them by starting at 2.
        /// </summary>
        private void SetSelectForm()
        {
            ToolStripMenuItem mi = new ToolStripMenuItem(ZGraphStrings.ChangeTrendsColor, null, ChangeTrendsColorMenuItem_Click);
            mi.Image = Properties.Resources.activity_monitor;
            mi.ImageScaling = ToolStripItemImageScaling.SizeToFit;
            mi.ImageTransparentColor = Color.Magenta;
            // A null Tag marks this as the non-series item; series items carry an FTGraphLine.
            mi.Tag = null;
            toolStripDropDownButton1.DropDownItems.Add(mi);
            ToolStripSeparator tss1 = new ToolStripSeparator();
            toolStripDropDownButton1.DropDownItems.Add(tss1);
        }

        /// <summary>
        /// Returns a palette entry by series index; any index of 20 or more gets entry 0 rather
        /// than wrapping, so series 20 and 21 both take the same colour as series 0.
        /// </summary>
        private Color GetColor(int count)
        {
            Color[] _colors = new Color[]
                             {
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
                                                       ColorTranslator.FromHtml("#E0FFFF")
                                                   };
            if (_colors.Length > count)
                return _colors[count];
            count = 0;
            return _colors[count];
        }

        /// <summary>
        /// Rebuilds everything from ft.DataSetTrends: each DataTable becomes one series named by
        /// its TableName, with X from column 3 unboxed as int and Y from column 4 unboxed as
        /// double, so those columns must hold exactly those types or the casts throw. The pane is
        /// emptied, so no series is drawn until its menu item is checked again, either by the
        /// restore loop at the end or by the user.
        /// </summary>
        public void CreateGraphFastTrends(DataForFastTrends ft, string nametrand)
        {
            DataSet dataPeriod = ft.DataSetTrends;

            // Получить панель для рисования
            GraphPane myPane = zg1.GraphPane;

            // Установить титульные надписи
            myPane.CurveList.Clear();
            // Clears the peak labels and double-click readouts that belonged to the old curves.
            myPane.GraphObjList.Clear();
            zg1.Invalidate();  //  Обновление всей картинки
            myPane.Title.Text = ZGraphStrings.FastTrends + " " + nametrand;
            myPane.Title.FontSpec = new FontSpec("Arial", 14, Color.Red, true, false, false);
            // Keeps fonts at their fixed point sizes when the control is resized.
            myPane.IsFontsScaled = false;
            // Установите заголовки осей
            myPane.XAxis.Title.Text = "";
            myPane.YAxis.Title.Text = "";

            myPane.YAxis.Scale.FontSpec = new FontSpec("Arial", 10, Color.Black, false, false, false);
            myPane.YAxis.Scale.FontSpec.Angle = 90;
            myPane.YAxis.Scale.FontSpec.Border = new ZedGraph.Border(false, Color.Black, 1f);

            myPane.XAxis.Type = AxisType.Linear;
            myPane.XAxis.Scale.FontSpec = new FontSpec("Arial", 10, Color.Black, false, false, false);
            myPane.XAxis.Scale.FontSpec.Border = new ZedGraph.Border(false, Color.Black, 1f);
            myPane.Legend.FontSpec = new FontSpec("Arial", 10, Color.Black, false, false, false);
            myPane.Legend.FontSpec.Border = new ZedGraph.Border(false, Color.Black, 1f);


            // Holds two lists per table, main at 2*i and RMS at 2*i+1; the fill loop below walks
            // them with count stepping by 2, so both loops must see the tables in the same order.
            List<PointPairList> listPointPair = new List<PointPairList>();

            // Keeps the colour item and separator, drops the previous load's series items and puts
            // the two back at positions 0 and 1.
            ToolStripMenuItem mi1 =
                (ToolStripMenuItem)toolStripDropDownButton1.DropDownItems[0];
            ToolStripSeparator tss =
                 (ToolStripSeparator)toolStripDropDownButton1.DropDownItems[1];
            toolStripDropDownButton1.DropDownItems.Clear();
            toolStripDropDownButton1.DropDownItems.Add(mi1);
            toolStripDropDownButton1.DropDownItems.Add(tss);

            // Saves the checked names before Items.Clear wipes the check state, so the restore
            // loop at the end can re-check the same series.
            CheckedGraphList.Clear();
            for (int j = 0; j < CurveVisibleCheckedListBox.CheckedItems.Count; j++)
            {
                object oSel = CurveVisibleCheckedListBox.CheckedItems[j];
                CheckedGraphList.Add((string)oSel);
            }
            CurveVisibleCheckedListBox.Items.Clear();
            for (int i = 0; i < dataPeriod.Tables.Count; i++)
            {
                string name = dataPeriod.Tables[i].TableName;

                // These LineItems are templates: OnMenuClick passes their label, points, colour
                // and symbol to AddCurve, and the FTGraphLine on the menu item's Tag is what
                // carries them there.
                FTGraphLine ftgl = new FTGraphLine();

                PointPairList list = new PointPairList();
                // The main and RMS lines of a series share the colour picked by table index.
                LineItem muTable = new LineItem(name, list, GetColor(i), SymbolType.Triangle, 2f);
                listPointPair.Add(list);
                ftgl.MainLine = muTable;

                PointPairList listRms = new PointPairList();
                LineItem muTableRms = new LineItem(name + "_RMS", listRms, GetColor(i), SymbolType.Triangle, 2f);
                listPointPair.Add(listRms);
                ftgl.RmsLine = muTableRms;

                // A table whose Namespace is exactly "yes" is flagged so OnMenuClick shows the RMS
                // line together with the main line.
                ftgl.IsRMS = dataPeriod.Tables[i].Namespace == "yes" ? true : false;
                
                // The menu text is the table name; the list-box handler finds the menu item by
                // equal text, so the two must keep the same name.
                ToolStripMenuItem mi = new ToolStripMenuItem(name, null, OnMenuClick);
                mi.ForeColor = muTable.Color;
                mi.Tag = ftgl;
                toolStripDropDownButton1.DropDownItems.Add(mi);

                CurveVisibleCheckedListBox.Items.Add(dataPeriod.Tables[i].TableName);
            }

            // count indexes listPointPair: 0, 2, 4 and so on for main lists, count + 1 for the
            // matching RMS list.
            int count = 0;
            foreach (DataTable dt in dataPeriod.Tables)
            {
                // Sum of the squares of each Y value rounded to a whole number.
                double dispers = 0;
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    DataRow dr = dt.Rows[j];
                    double lne = (int)dr[3];

                    listPointPair[count].Add(lne, (double)dr[4]);
                    dispers += Math.Pow(Math.Round((double)dr[4], MidpointRounding.AwayFromZero), 2);
                }
                // Sorting by X puts the first and last X at the ends, which the RMS line below
                // takes as its span.
                listPointPair[count].Sort(SortType.XValues);

                if (dt.Namespace.Contains("yes") && dt.Rows.Count > 0)
                {
                    // Worked example with Y values 3 and 4: dispers is 9 + 16 = 25, then 25 / (2 -
                    // 1) = 25, whose square root 5 is where the RMS line sits.
                    double dsp = Math.Round(Math.Sqrt(Math.Round(dispers / (dt.Rows.Count - 1), MidpointRounding.AwayFromZero)), MidpointRounding.AwayFromZero);
                    // Draws the RMS as a flat two-point line from the first to the last X of the
                    // sorted main list.
                    listPointPair[count + 1].Add(listPointPair[count][0].X, dsp);
                    listPointPair[count + 1].Add(listPointPair[count][listPointPair[count].Count - 1].X, dsp);
                }
                else
                {
                    // Tables without "yes", or without rows, still get a two-point list at (0,0),
                    // so every RMS slot holds a list.
                    listPointPair[count + 1].Add(0, 0);
                    listPointPair[count + 1].Add(0, 0);
                }
                count += 2;
            }

            // Sorts every list again, the RMS lists included; the main lists were already sorted
            // above.
            foreach (PointPairList pointpairlist in listPointPair)
            {
                pointpairlist.Sort(SortType.XValues);
            }  

            //
            // Стохраняем выбронные графики для трендов
            //
            // Re-checks each saved name against the new list items; matching is by substring, so a
            // saved name such as "P10" also matches an item "P1" if that item comes first, and the
            // inner loop stops at the first match.
            for (int i = 0; i < CheckedGraphList.Count; i++)
            {
                string chb = CheckedGraphList[i];

                for (int j = 0; j < CurveVisibleCheckedListBox.Items.Count; j++)
                {
                    string chb2 = (string)CurveVisibleCheckedListBox.Items[j];
                    // Series menu items start at 2 in the same order as the list items, so list
                    // item j maps to drop-down item j + 2.
                    ToolStripMenuItem mi2 = (ToolStripMenuItem)toolStripDropDownButton1.DropDownItems[j + 2];
                    if (chb.Contains(chb2))
                    {
                        int indx = CurveVisibleCheckedListBox.Items.IndexOf(chb2);
                        // SetItemChecked raises ItemCheck, so CurveVisibleCheckedListBox_ItemCheck
                        // finds the still-unchecked menu item with this name and calls
                        // OnMenuClick, which adds the curves; the Checked assignment below then
                        // sets that same menu item.
                        CurveVisibleCheckedListBox.SetItemChecked(indx, true);
                        mi2.Checked = true;
                        break;
                    }
                }        
            }
        }

        /// <summary>
        /// Checks the list item named itemName, or whose RMS label it is, so a label like "A_RMS" also
        /// checks item "A". Each change raises ItemCheck; callers flip the menu item first, so that
        /// handler finds nothing to do and does not call OnMenuClick again.
        /// </summary>
        private void CheckCurveVisibleCheckedListBoxItem(string itemName)
        {
            for (int i = 0; i < CurveVisibleCheckedListBox.Items.Count; i++)
            {
                object oSel = CurveVisibleCheckedListBox.Items[i];

                if (itemName == (string)oSel || itemName == (string)oSel + "_RMS")
                {
                    int indx = CurveVisibleCheckedListBox.Items.IndexOf(oSel);
                    CurveVisibleCheckedListBox.SetItemChecked(indx, true);
                }
            }
        }
        /// <summary>
        /// Clears the check of the list item matched as in CheckCurveVisibleCheckedListBoxItem;
        /// when nothing is checked it does nothing.
        /// </summary>
        private void UnCheckCurveVisibleCheckedListBoxItem(string itemName)
        {
            if (CurveVisibleCheckedListBox.CheckedItems.Count > 0)
            {
                for (int i = 0; i < CurveVisibleCheckedListBox.Items.Count; i++)
                {
                    object oSel = CurveVisibleCheckedListBox.Items[i];

                    if (itemName == (string)oSel || itemName == (string)oSel + "_RMS")
                    {
                        int indx = CurveVisibleCheckedListBox.Items.IndexOf(oSel);
                        CurveVisibleCheckedListBox.SetItemChecked(indx, false);
                    }
                }
            }
        }

        /// <summary>
        /// Turns a list-box check change into a menu click. ItemCheck fires before the item's state
        /// changes, so e.NewValue is the state being set; only a menu item whose Checked differs
        /// from that new state is clicked, which stops the echo when OnMenuClick itself changes the
        /// list.
        /// </summary>
        private void CurveVisibleCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Starts at 2 to skip the colour item and separator.
            for (int i = 2; i < toolStripDropDownButton1.DropDownItems.Count; i++)
            {
                ToolStripMenuItem mi = toolStripDropDownButton1.DropDownItems[i] as ToolStripMenuItem;
                if (mi != null && mi.Text != ZGraphStrings.TrendsSetting)
                {
                    object sel = CurveVisibleCheckedListBox.Items[e.Index];

                    if (mi.Text == (string)sel && mi.Checked == false && e.NewValue == CheckState.Checked)
                    {
                        // OnMenuClick flips Checked, so it is first set opposite to the wanted
                        // state; here false becomes true and the series is added.
                        mi.Checked = false;
                        OnMenuClick(mi, null);
                        break;
                    }
                    if (mi.Text == (string)sel && mi.Checked && e.NewValue == CheckState.Unchecked)
                    {
                        // Set to true so OnMenuClick flips it to false and removes the series.
                        mi.Checked = true;
                        OnMenuClick(mi, null);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Shows or hides one series. On show, new curves are added to the pane and a fresh
        /// FTGraphLine holding those exact curve instances and the new peak label replaces the Tag,
        /// so a later hide removes the same objects from CurveList and GraphObjList.
        /// </summary>
        private void OnMenuClick(object sender, EventArgs e)
        {
            ToolStripMenuItem mi = (ToolStripMenuItem)sender;
            FTGraphLine ftgl = (FTGraphLine)mi.Tag;
            LineItem muTable = ftgl.MainLine;
            LineItem muTableRms = ftgl.RmsLine;
            TextObj textObjectMaxPoint = ftgl.TextObjectMaxPoint;

            GraphPane myPane = zg1.GraphPane;
            // Flipping Checked before syncing the list box makes the ItemCheck handler see a menu
            // state that already matches, so it does not call back into this method.
            mi.Checked = !mi.Checked;

            if (mi.Checked)
            {
                // RMS series: main line plus a dashed RMS line, with a peak label lifted by one
                // hundredth of the peak, so a peak of 200 is labelled at Y = 202.
                if (ftgl.IsRMS)
                {
                    CheckCurveVisibleCheckedListBoxItem(muTable.Label.Text);

                    muTable = myPane.AddCurve(muTable.Label.Text, muTable.Points, muTable.Color, muTable.Symbol.Type);
                    muTable.Line.Width = 2f;
                    muTable.Symbol.Size = 2;
                    muTableRms = myPane.AddCurve(muTableRms.Label.Text, muTableRms.Points, muTableRms.Color, muTableRms.Symbol.Type);
                    muTableRms.Line.Width = 2f;
                    muTableRms.Symbol.Size = 2;
                    muTableRms.Line.Style = DashStyle.Dash;

                    PointPair maxYPoint = CalculateMaxPointYValue((PointPairList)muTable.Points);
                    textObjectMaxPoint = new TextObj(maxYPoint.Y.ToString(), maxYPoint.X, maxYPoint.Y + maxYPoint.Y / 100, CoordType.AxisXYScale, AlignH.Left, AlignV.Center);
                    textObjectMaxPoint.ZOrder = ZOrder.A_InFront;
                    textObjectMaxPoint.Location.AlignH = AlignH.Center;
                    textObjectMaxPoint.Location.AlignV = AlignV.Bottom;
                    textObjectMaxPoint.FontSpec = new FontSpec("TimesNewRoman", 10, Color.Black, false, false, false);
                    textObjectMaxPoint.FontSpec.Border.IsVisible = false;
                    myPane.GraphObjList.Add(textObjectMaxPoint);

                    FTGraphLine ftgLine = new FTGraphLine();
                    ftgLine.TextObjectMaxPoint = textObjectMaxPoint;
                    ftgLine.MainLine = muTable;
                    ftgLine.RmsLine = muTableRms;
                    ftgLine.IsRMS = true;

                    mi.Tag = ftgLine;
                }
                else
                {
                    CheckCurveVisibleCheckedListBoxItem(muTable.Label.Text);
                    muTable = myPane.AddCurve(muTable.Label.Text, muTable.Points, muTable.Color, muTable.Symbol.Type);
                    muTable.Line.Width = 2f;
                    muTable.Symbol.Size = 2;

                    // Curves shown while smoothing is on start smoothed with tension 0.1; the
                    // check box handler uses 0.2 when it changes all curves at once.
                    if (_isSmoothGraph)
                    {
                        muTable.Line.IsSmooth = true;
                        muTable.Line.SmoothTension = 0.1f;
                    }

                    muTable.Line.IsAntiAlias = true;
                    PointPair maxYPoint = CalculateMaxPointYValue((PointPairList)muTable.Points);
                  

                    // Lifts the peak label by a share of the peak that shrinks as the peak grows:
                    // 50 gives 50.1, 300 gives 300.3, 1000 gives 1000.1. A peak of 0 or less
                    // leaves point2 at 0, so the label sits on Y = 0.
                    double point2 = 0;
                    if (maxYPoint.Y > 0 && maxYPoint.Y <= 100)
                    {
                        point2 = maxYPoint.Y + maxYPoint.Y / 500;
                    }
                    if (maxYPoint.Y > 100 && maxYPoint.Y <= 500)
                    {
                        point2 = maxYPoint.Y + maxYPoint.Y / 1000;
                    }
                    if (maxYPoint.Y > 500)
                    {

                        point2 = maxYPoint.Y + maxYPoint.Y / 10000;
                    }

                    textObjectMaxPoint = new TextObj(maxYPoint.Y.ToString(), maxYPoint.X, point2, CoordType.AxisXYScale, AlignH.Left, AlignV.Center);
                    textObjectMaxPoint.ZOrder = ZOrder.A_InFront;
                    textObjectMaxPoint.Location.AlignH = AlignH.Center;
                    textObjectMaxPoint.Location.AlignV = AlignV.Bottom;
                    textObjectMaxPoint.FontSpec = new FontSpec("TimesNewRoman", 10, Color.Black, false, false, false);
                    textObjectMaxPoint.FontSpec.Border.IsVisible = false;
                    myPane.GraphObjList.Add(textObjectMaxPoint);

                    FTGraphLine ftgLine = new FTGraphLine();
                    ftgLine.TextObjectMaxPoint = textObjectMaxPoint;
                    ftgLine.MainLine = muTable;
                    // The RMS template is kept in the new Tag so the colour dialog can still
                    // recolour it while it is not drawn.
                    ftgLine.RmsLine = muTableRms;
                    ftgLine.IsRMS = false;

                    mi.Tag = ftgLine;
                }

            }
            // Hide path: removes the curves and label that the show path stored in the Tag read at
            // entry.
            if (!mi.Checked)
            {
                if (ftgl.IsRMS)
                {
                    UnCheckCurveVisibleCheckedListBoxItem(muTable.Label.Text);
                    myPane.CurveList.Remove(muTable);
                    myPane.CurveList.Remove(muTableRms);
                    myPane.GraphObjList.Remove(textObjectMaxPoint);
                }
                else
                {
                    UnCheckCurveVisibleCheckedListBoxItem(muTable.Label.Text);
                    myPane.CurveList.Remove(muTable);
                    myPane.GraphObjList.Remove(textObjectMaxPoint);
                }
            }

            // Runs on both paths; after a show, muTable and muTableRms point at the newly added
            // curves, after a hide at the removed ones.
            muTable.Symbol.Fill = new Fill(Color.White);
            muTableRms.Symbol.Fill = new Fill(Color.White);

            zg1.AxisChange();  // Вычисление нового масштаба
            zg1.Invalidate();  //  Обновление всей картинки
        }

        /// <summary>
        /// Метод предназначен для определения точки максимального значения
        /// </summary>
        /// <param name="pointPairList"></param>
        /// <returns></returns>
        private PointPair CalculateMaxPointYValue(PointPairList pointPairList)
        {
            // Starts at (0,0), so an empty list, or one whose Y values are all below 0, returns
            // (0,0); the <= comparison lets the last of equal peaks win.
            PointPair result = new PointPair(0, 0);

            for (int i = 0; i < pointPairList.Count; i++)
            {
                double yValue = pointPairList[i].Y;
                double xValue = pointPairList[i].X;
                if (result.Y <= yValue)
                {
                    result.Y = yValue;
                    result.X = xValue;
                }
            }
            return result;
        }

        /// <summary>
        /// Lazy two-point curve with an empty label and white colour, from now to one XLDate unit
        /// later at Y = 0; empty-labelled curves are the ones the double-click and drop-down
        /// handlers strip from the pane.
        /// </summary>
        ZedGraph.LineItem DefaultCurve
        {
            get
            {
                if (defaultCurve == null)
                {
                    PointPairList list = new PointPairList();
                    double x = XDate.DateTimeToXLDate(DateTime.Now);

                    list.Add(x, 0);
                    list.Add(x + 1, 0);

                    defaultCurve = new LineItem("", list, Color.White, SymbolType.Triangle, 2f);
                }
                return defaultCurve;
            }
            set { defaultCurve = value; }
        }

        /// <summary>
        /// Инициализируем график
        /// </summary>
        private void CurrentTimeOnChart()
        {
            ZedGraph.ZedGraphControl graph = zg1;
            GraphPane myPane = graph.GraphPane;
            int axisNumber = 0;
            // Removes every copy of the default curve, since Remove returns true while one is
            // still found; reading DefaultCurve here also creates it. Only when the pane has no Y
            // axis is an axis added and, on an empty pane, a curve built from the default curve
            // and bound to that axis.
            while (myPane.CurveList.Remove(DefaultCurve)) { }

            if (myPane.YAxisList.Count == 0)
            {
                axisNumber = myPane.AddYAxis("");
                if (myPane.CurveList.Count == 0)
                {
                    LineItem graphCurve = null;
                    // Reads the field, which the DefaultCurve read in the Remove loop has already
                    // filled.
                    graphCurve = defaultCurve;
                    // The added curve replaces the field, so the next Remove loop finds it in the
                    // pane.
                    DefaultCurve = myPane.AddCurve(graphCurve.Label.Text, graphCurve.Points, graphCurve.Color, graphCurve.Symbol.Type);
                    DefaultCurve.YAxisIndex = axisNumber;
                    graph.AxisChange();
                    graph.Invalidate();
                }
            }
        }

        /// <summary>
        /// Opens a modal SelTrends dialog listing the menu items, then applies the colours and
        /// checks it returns.
        /// </summary>
        private void ChangeTrendsColorMenuItem_Click(object sender, EventArgs e)
        {
            Form form = new Form();
            SelTrends st = new SelTrends();
            st.Dock = DockStyle.Fill;
            form.Controls.Add(st);
            form.StartPosition = FormStartPosition.CenterParent;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.Text = ZGraphStrings.ChangeTrendsColor;
            // Height starts at 0 and grows by each row's height plus 2 pixels, capped at 500; ten
            // 30-pixel rows give 320.
            form.Height = 0;
            for (int i = 0; i < toolStripDropDownButton1.DropDownItems.Count; i++)
            {
                ToolStripMenuItem mi = toolStripDropDownButton1.DropDownItems[i] as ToolStripMenuItem;
                if (mi != null)
                {
                    Control cntrl = st.AddMI(mi);
                    if (cntrl != null)
                    {
                        form.Height += cntrl.Height + 2;
                        if (form.Height > 500) form.Height = 500;
                    }
                }
            }
            form.Icon = Properties.Resources.activity_monitor2;
            // ShowDialog blocks until the dialog closes, so the loop below reads the final
            // choices.
            form.ShowDialog(zg1);

            //
            // Метод изменения цвета
            //
            for (int i = 0; i < st.GetMI().Count; i++)
            {
                // Each CheckSurf's Tag is the menu item it was built from, whose own Tag is the
                // series' FTGraphLine.
                CheckSurf cs = (CheckSurf)st.GetMI()[i];
                ToolStripMenuItem mi = (ToolStripMenuItem)(cs.Tag);
                FTGraphLine ftgl = (FTGraphLine)mi.Tag;
                //
                // Меняем цвет пункта и трендов
                //
                Color cl = cs.CurvColor; // цвет
                mi.ForeColor = cl;
                // Recolours the lines held in the Tag; while the series is shown these are the
                // curves on the pane, so the change appears after the redraw below.
                ftgl.MainLine.Color = cl;
                ftgl.RmsLine.Color = cl;
                //
                // Меняем статус пункта и тренда
                //
                if (cs.CurvCheck == true && mi.Checked == false)
                {
                    string mid = mi.Name.ToString();
                    CheckCurveVisibleCheckedListBoxItem(mid);
                    mi.Checked = false;
                    OnMenuClick(cs.Tag, null);
                }

                if (mi.Checked == true && cs.CurvCheck == false)
                {
                    string mid = mi.Name.ToString();
                    UnCheckCurveVisibleCheckedListBoxItem(mid);
                    mi.Checked = true;
                    OnMenuClick(cs.Tag, null);
                }
            }
            zg1.AxisChange();
            zg1.Invalidate();
            form.Dispose();
        }

        /// <summary>
        /// Flips the button, then copies its state to ZedGraph's point-value tooltip.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            toolStripButton1.Checked = !toolStripButton1.Checked;
            if (toolStripButton1.Checked)
            {
                this.zg1.IsShowPointValues = true;
            }
            else
            {
                this.zg1.IsShowPointValues = false;
            }
        }

        /// <summary>
        /// Same pattern for the cursor-value tooltip.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            toolStripButton2.Checked = !toolStripButton2.Checked;
            if (toolStripButton2.Checked)
            {
                this.zg1.IsShowCursorValues = true;
            }
            else
            {
                this.zg1.IsShowCursorValues = false;
            }
        }

        /// <summary>
        /// Undoes every zoom and pan on the main pane.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            this.zg1.ZoomOutAll(this.zg1.GraphPane);
        }

        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            // Opens ZedGraph's save dialog for the chart image.
            this.zg1.SaveAs();
        }

        private void zg1_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opening the series drop-down strips empty-labelled curves, which are the double-click
        /// markers and the default curve, and clears every graph object in all panes, peak labels
        /// included. The Clear runs inside the curve loop, so a pane without curves keeps its
        /// objects.
        /// </summary>
        private void toolStripDropDownButton1_Click(object sender, EventArgs e)
        {
            MasterPane mp = zg1.MasterPane;
            for (int i = 0; i < mp.PaneList.Count; i++)
            {
                GraphPane myPane = mp.PaneList[i];
                for (int j = 0; j < myPane.CurveList.Count; j++)
                {
                    if (myPane.CurveList[j].Label.Text == "")
                    {
                        myPane.CurveList.RemoveAt(j);
                        myPane.GraphObjList.Clear();
                    }
                    myPane.GraphObjList.Clear();
                }
            }
        }

        /// <summary>
        /// Caps Y zoom both ways at a factor of 1000. The pane is cloned and the first zoom-stack
        /// entry is applied to the clone to get the base range; with a base of 0 to 100 (dy = 100),
        /// the current span must stay between 0.1 and 100000, and outside that one zoom step is
        /// undone.
        /// </summary>
        private void zg1_ZoomEvent(ZedGraph.ZedGraphControl sender, ZedGraph.ZoomState oldState, ZedGraph.ZoomState newState)
        {
            GraphPane pane = sender.GraphPane;
            GraphPane base_pane = pane.Clone();
            if (pane.ZoomStack.Count > 0)
                pane.ZoomStack[0].ApplyState(base_pane);

            double dy = base_pane.YAxis.Scale.Max - base_pane.YAxis.Scale.Min;
            double dy2 = pane.YAxis.Scale.Max - pane.YAxis.Scale.Min;

            if (dy2 > dy * 1000) // maximum unzoom = factor of 1000
                sender.ZoomOut(pane);

            if (dy2 < dy / 1000) // maximum zoom = factor of 1000
                sender.ZoomOut(pane);
        }

        private bool zg1_MouseMoveEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            return false;
        }

        private void zg1_ScrollDoneEvent(ZedGraphControl sender, ScrollBar scrollBar, ZoomState oldState, ZoomState newState)
        {

        }

        private void zg1_ScrollProgressEvent(ZedGraphControl sender, ScrollBar scrollBar, ZoomState oldState, ZoomState newState)
        {

        }

        /// <summary>
        /// Toggles the context-menu item keyed SyncAxisZoomToolStripMenuItem and IsSynchronizeXAxes
        /// together, then recomputes the axes and repaints at once with Refresh.
        /// </summary>
        private void tspSyncAxisZoom_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem syncAxisZoomTSMI = (ToolStripMenuItem)this.zg1.ContextMenuStrip.Items["SyncAxisZoomToolStripMenuItem"];
            if (syncAxisZoomTSMI.Checked == false)
            {
                syncAxisZoomTSMI.Checked = true;
                this.zg1.IsSynchronizeXAxes = true;
                this.zg1.AxisChange();
                this.zg1.Refresh();
            }
            else
            {
                syncAxisZoomTSMI.Checked = false;
                this.zg1.IsSynchronizeXAxes = false;
                this.zg1.AxisChange();
                this.zg1.Refresh();
            }
        }

        /// <summary>
        /// Marks the point nearest the double-click with a vertical line and a date/value readout;
        /// earlier markers and readouts are removed first, peak labels included.
        /// </summary>
        private void zg1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // GraphPane.Default is shared by all panes, so this tolerance holds for every later
            // search too.
            GraphPane.Default.NearestTol = 10;  // Толщина линии в пикселах для нахождения точки

            MasterPane mp = zg1.MasterPane;
            for (int i = 0; i < mp.PaneList.Count; i++)
            {
                GraphPane myPane = mp.PaneList[i];
                for (int j = 0; j < myPane.CurveList.Count; j++)
                {
                    if (myPane.CurveList[j].Label.Text == "")
                    {
                        myPane.CurveList.RemoveAt(j);
                        myPane.GraphObjList.Clear();
                    }
                    myPane.GraphObjList.Clear();
                }
            }

            for (int i = 0; i < mp.PaneList.Count; i++)
            {
                ZedGraph.CurveItem CI;
                int indexPoint;
                // The index of the found point is applied to the first curve of every pane, so all
                // panes mark the same point position whichever curve was hit.
                if (mp.PaneList[i].FindNearestPoint(e.Location, out CI, out indexPoint))
                {
                    // Циклически прокручиваем все точки и отмечаем ту, которая указана 
                    // (и вообще может быть только одна)
                    Intersection_Point_Index = indexPoint;
                    for (int j = 0; j < mp.PaneList.Count; j++)
                    {
                        GraphPane myPane = mp.PaneList[j];
                        PointPairList list = (PointPairList)myPane.CurveList[0].Points;
                        if (indexPoint >= list.Count) continue;

                        PointPair pp = list[indexPoint];

                        int year;
                        int mon;
                        int day;
                        int hour;
                        int min;
                        int sec;
                        int msec;
                        // Treats the point's X as an XLDate and splits it into calendar parts for
                        // the readout text and the offset below.
                        ZedGraph.XDate.XLDateToCalendarDate(pp.X, out year, out mon, out day, out hour, out min, out sec, out msec);
                        if (year >= 0) // If area not empty
                        {
                            // Widens the Y scale by 100 each way only while the marker is built,
                            // so the vertical line runs past the visible range; for a scale of 0
                            // to 50 it spans -100 to 150, and the scale is put back right after.
                            myPane.YAxis.Scale.Min = myPane.YAxis.Scale.Min - 100;
                            myPane.YAxis.Scale.Max = myPane.YAxis.Scale.Max + 100;
                            ZedGraph.LineItem myCurve = myPane.AddCurve("",
                              new double[] { CI[indexPoint].X, CI[indexPoint].X },
                              new double[] { myPane.YAxis.Scale.Min, myPane.YAxis.Scale.Max },
                              Color.Black, SymbolType.Circle);
                            myPane.YAxis.Scale.Min = myPane.YAxis.Scale.Min + 100;
                            myPane.YAxis.Scale.Max = myPane.YAxis.Scale.Max - 100;

                            myCurve.Line.IsVisible = true;
                            myCurve.Symbol.Fill.Color = Color.Blue;
                            myCurve.Symbol.Fill.Type = FillType.Solid;
                            myCurve.Symbol.Size = 2;
                            myCurve.Line.Width = 2;

                            DateTime dt = new DateTime(year, mon, day, hour, min, sec, msec);
                            string dateValue = dt.ToString();

                            // Calculate additional value of X for point time
                            double pointX = 0;

                            // If X values quantity > 100  We need to calculate value for minute
                            if (list.Count > 100)
                            {
                                // Lists with more than 100 points shift the readout one minute
                                // right of the point; lists with 100 or fewer shift it one second.
                                DateTime valueDateTime = dt.AddMinutes(1);
                                pointX = XDate.CalendarDateToXLDate(valueDateTime.Year, valueDateTime.Month, valueDateTime.Day, valueDateTime.Hour,
                                                                valueDateTime.Minute, valueDateTime.Second, valueDateTime.Millisecond);
                            }

                            if(list.Count <= 100)
                            { 
                                DateTime valueDateTime = dt.AddSeconds(1);
                                pointX = XDate.CalendarDateToXLDate(valueDateTime.Year, valueDateTime.Month, valueDateTime.Day, valueDateTime.Hour,
                                                                valueDateTime.Minute, valueDateTime.Second, valueDateTime.Millisecond);
                            }
                               

                                            // The readout shows the date text and the Y value,
                                            // placed at the shifted X and 0.5 above the point.
                                            ZedGraph.TextObj readoutText = new ZedGraph.TextObj(dateValue + "\n" + pp.Y.ToString(), pointX, pp.Y + 0.5,
                                                                        ZedGraph.CoordType.AxisXYScale, ZedGraph.AlignH.Left, ZedGraph.AlignV.Center);
                            readoutText.ZOrder = ZedGraph.ZOrder.A_InFront;
                            readoutText.Location.AlignH = ZedGraph.AlignH.Center;
                            readoutText.Location.AlignV = ZedGraph.AlignV.Bottom;
                            readoutText.FontSpec = new ZedGraph.FontSpec("TimesNewRoman", 10, Color.Black, false, false, false);
                            readoutText.FontSpec.Fill = new ZedGraph.Fill(Color.White, Color.PowderBlue, 45);
                            readoutText.FontSpec.Border.IsVisible = false;
                            myPane.GraphObjList.Add(readoutText);
                        }
                    }
                }
                // Runs once per pane of the outer loop, whether or not a point was found.
                zg1.AxisChange();  // Производим вычисление и обновление графика
                zg1.Refresh();
            }
        }

        /// <summary>
        /// Stores the flag for curves shown later and applies it now to every curve in the first
        /// pane; the indeterminate state changes neither.
        /// </summary>
        private void cbIsSmoothGraph_CheckedChanged(object sender, EventArgs e)
        {
            if (cbIsSmoothGraph.CheckState == CheckState.Checked)
                _isSmoothGraph = true;
            else if (cbIsSmoothGraph.CheckState == CheckState.Unchecked)
                _isSmoothGraph = false;

            if (cbIsSmoothGraph.CheckState == CheckState.Checked)
            {
                CurveList cl = zg1.MasterPane.PaneList[0].CurveList;
                for (int i = 0; i < cl.Count; i++)
                {
                    // Every curve there is cast to LineItem, which holds for the curves that
                    // AddCurve creates in this control.
                    ZedGraph.LineItem mu = (ZedGraph.LineItem)cl[i];
                    mu.Line.IsSmooth = true;
                    mu.Line.SmoothTension = 0.2f;
                }
            }

            else if (cbIsSmoothGraph.CheckState == CheckState.Unchecked)
            {
                CurveList cl = zg1.MasterPane.PaneList[0].CurveList;
                for (int i = 0; i < cl.Count; i++)
                {
                    ZedGraph.LineItem mu = (ZedGraph.LineItem)cl[i];
                    mu.Line.IsSmooth = false;
                    mu.Line.SmoothTension = 0.2f;
                }
            }

            zg1.AxisChange();

            zg1.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a toolbar on top and a Syncfusion tab splitter below, with the chart
        /// and the smoothing check box on the left page and the series check list on the right
        /// page, the splitter sitting at 596 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.tabSplitterContainer1 = new Syncfusion.Windows.Forms.Tools.TabSplitterContainer();
            this.tabSplitterPage1 = new Syncfusion.Windows.Forms.Tools.TabSplitterPage();
            this.cbIsSmoothGraph = new System.Windows.Forms.CheckBox();
            this.zg1 = new ZedGraph.ZedGraphControl();
            this.tabSplitterPage2 = new Syncfusion.Windows.Forms.Tools.TabSplitterPage();
            this.CurveVisibleCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.toolStrip1.SuspendLayout();
            this.tabSplitterContainer1.SuspendLayout();
            this.tabSplitterPage1.SuspendLayout();
            this.tabSplitterPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1,
            this.toolStripSeparator4,
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripSeparator2,
            this.toolStripButton3,
            this.toolStripSeparator1,
            this.toolStripButton4});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(697, 39);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton1.Image = global::brasavel.Properties.Resources.selectColorZGraph;
            this.toolStripDropDownButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(45, 36);
            this.toolStripDropDownButton1.Text = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.ToolTipText = "Изменение цвета трендов";
            this.toolStripDropDownButton1.Click += new System.EventHandler(this.toolStripDropDownButton1_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = global::brasavel.Properties.Resources.notes;
            this.toolStripButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(36, 36);
            this.toolStripButton1.Text = "toolStripButton1";
            this.toolStripButton1.ToolTipText = "Отображать данные по точке";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = global::brasavel.Properties.Resources.safari;
            this.toolStripButton2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(36, 36);
            this.toolStripButton2.Text = "toolStripButton2";
            this.toolStripButton2.ToolTipText = "Отображать навигационную информацию";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Image = global::brasavel.Properties.Resources.find;
            this.toolStripButton3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(36, 36);
            this.toolStripButton3.Text = "toolStripButton3";
            this.toolStripButton3.ToolTipText = "Сброс всех масштабов и перемещений";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton4.Image = global::brasavel.Properties.Resources.floppy;
            this.toolStripButton4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(36, 36);
            this.toolStripButton4.Text = "toolStripButton4";
            this.toolStripButton4.ToolTipText = "Сохранить картинку на диск";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // tabSplitterContainer1
            // 
            this.tabSplitterContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSplitterContainer1.Location = new System.Drawing.Point(0, 39);
            this.tabSplitterContainer1.Name = "tabSplitterContainer1";
            this.tabSplitterContainer1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tabSplitterContainer1.PrimaryPages.AddRange(new Syncfusion.Windows.Forms.Tools.TabSplitterPage[] {
            this.tabSplitterPage1});
            this.tabSplitterContainer1.SecondaryPages.AddRange(new Syncfusion.Windows.Forms.Tools.TabSplitterPage[] {
            this.tabSplitterPage2});
            this.tabSplitterContainer1.Size = new System.Drawing.Size(697, 341);
            this.tabSplitterContainer1.SplitterBackColor = System.Drawing.SystemColors.Control;
            this.tabSplitterContainer1.SplitterPosition = 596;
            this.tabSplitterContainer1.TabIndex = 2;
            this.tabSplitterContainer1.Text = "tabSplitterContainer1";
            // 
            // tabSplitterPage1
            // 
            this.tabSplitterPage1.AutoScroll = true;
            this.tabSplitterPage1.Controls.Add(this.cbIsSmoothGraph);
            this.tabSplitterPage1.Controls.Add(this.zg1);
            this.tabSplitterPage1.Location = new System.Drawing.Point(0, 0);
            this.tabSplitterPage1.Name = "tabSplitterPage1";
            this.tabSplitterPage1.Size = new System.Drawing.Size(596, 341);
            this.tabSplitterPage1.TabIndex = 1;
            this.tabSplitterPage1.Text = "tabSplitterPage1";
            // 
            // cbIsSmoothGraph
            // 
            this.cbIsSmoothGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbIsSmoothGraph.AutoSize = true;
            this.cbIsSmoothGraph.BackColor = System.Drawing.Color.White;
            this.cbIsSmoothGraph.Location = new System.Drawing.Point(480, 3);
            this.cbIsSmoothGraph.Name = "cbIsSmoothGraph";
            this.cbIsSmoothGraph.Size = new System.Drawing.Size(113, 17);
            this.cbIsSmoothGraph.TabIndex = 1;
            this.cbIsSmoothGraph.Text = "Сгладить график";
            this.cbIsSmoothGraph.UseVisualStyleBackColor = false;
            this.cbIsSmoothGraph.CheckedChanged += new System.EventHandler(this.cbIsSmoothGraph_CheckedChanged);
            // 
            // zg1
            // 
            this.zg1.Cursor = Cursors.Default;
            this.zg1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zg1.IsShowPointValues = true;
            this.zg1.Location = new System.Drawing.Point(0, 0);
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
            this.zg1.Size = new System.Drawing.Size(596, 341);
            this.zg1.TabIndex = 0;
            this.zg1.ZoomEvent += new ZedGraph.ZedGraphControl.ZoomEventHandler(this.zg1_ZoomEvent);
            this.zg1.ScrollDoneEvent += new ZedGraph.ZedGraphControl.ScrollDoneHandler(this.zg1_ScrollDoneEvent);
            this.zg1.ScrollProgressEvent += new ZedGraph.ZedGraphControl.ScrollProgressHandler(this.zg1_ScrollProgressEvent);
            this.zg1.MouseMoveEvent += new ZedGraph.ZedGraphControl.ZedMouseEventHandler(this.zg1_MouseMoveEvent);
            this.zg1.Load += new System.EventHandler(this.zg1_Load);
            this.zg1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.zg1_MouseDoubleClick);
            // 
            // tabSplitterPage2
            // 
            this.tabSplitterPage2.AutoScroll = true;
            this.tabSplitterPage2.Controls.Add(this.CurveVisibleCheckedListBox);
            this.tabSplitterPage2.Location = new System.Drawing.Point(616, 0);
            this.tabSplitterPage2.Name = "tabSplitterPage2";
            this.tabSplitterPage2.Size = new System.Drawing.Size(81, 341);
            this.tabSplitterPage2.TabIndex = 2;
            this.tabSplitterPage2.Text = "tabSplitterPage2";
            // 
            // CurveVisibleCheckedListBox
            // 
            this.CurveVisibleCheckedListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CurveVisibleCheckedListBox.FormattingEnabled = true;
            this.CurveVisibleCheckedListBox.Location = new System.Drawing.Point(0, 0);
            this.CurveVisibleCheckedListBox.Name = "CurveVisibleCheckedListBox";
            this.CurveVisibleCheckedListBox.Size = new System.Drawing.Size(81, 341);
            this.CurveVisibleCheckedListBox.TabIndex = 0;
            this.CurveVisibleCheckedListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.CurveVisibleCheckedListBox_ItemCheck);
            // 
            // FTZGraphControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabSplitterContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "FTZGraphControl";
            this.Size = new System.Drawing.Size(697, 380);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabSplitterContainer1.ResumeLayout(false);
            this.tabSplitterPage1.ResumeLayout(false);
            this.tabSplitterPage1.PerformLayout();
            this.tabSplitterPage2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
