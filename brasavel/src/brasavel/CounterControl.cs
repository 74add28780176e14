/*
 * A panel with a grid area on top and a ZedGraph bar chart below, split horizontally. CreateBars
 * turns rows of a DataTable into four dated bar series with value labels.
 * InitGroupingGridForElectricCounters sets up filtering, sorting and a custom filter cell on the
 * grouping grid. The zoom handler undoes any zoom that strays too far from the first saved zoom
 * state, and the context menu item restores the full view. Defining DEBUG here keeps the
 * Debug.WriteLine calls in this file compiled in every build configuration.
 */
#define DEBUG

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;

using System.Windows.Forms;
using System.Diagnostics;

namespace brasavel
{
    public class CounterControl : UserControl
    {
        /// <summary>
        /// Only a container: InitializeComponent places the grouping grid inside it, filling it.
        /// </summary>
        SourceGrid.Grid grid1;
        Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl gridGroupingControl_DayCounter;


        /// <summary>
        /// Assigning replaces only the field; the control already placed in grid1 stays where it
        /// is, and the other methods work on whatever the field holds.
        /// </summary>
        public Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl GroupingGridDayCounters
        {
            get { return this.gridGroupingControl_DayCounter; }
            set { this.gridGroupingControl_DayCounter = value; }
        }

        public CounterControl()
        {

            InitializeComponent();
        }
        /// <summary>
        /// Expects column 1 to hold DateTime values and columns 2 to 5 to hold boxed doubles, since
        /// unboxing casts throw on any other type. A null table leaves the chart unchanged.
        /// </summary>
        public  void CreateBars(DataTable coutersTable)
        {
            if (coutersTable == null)
            {
                return;
            }

            //ceating bars
            ZedGraph.GraphPane pane = zedGraphControl1.GraphPane;

            // Set the title and axis labels
            pane.Title.Text = "";
            pane.XAxis.Title.Text = "";
            pane.YAxis.Title.Text = "";

            ZedGraph.PointPairList list = new ZedGraph.PointPairList();
            ZedGraph.PointPairList list2 = new ZedGraph.PointPairList();
            ZedGraph.PointPairList list3 = new ZedGraph.PointPairList();
            ZedGraph.PointPairList list4 = new ZedGraph.PointPairList();
            Random random = new Random();

            // On a Date axis, X values are ZedGraph date numbers rather than ticks, so every point
            // is converted below.
            pane.XAxis.Type = ZedGraph.AxisType.Date;
            pane.XAxis.Scale.Format = "dd.MM.yyyy" + "\n" + "HH:mm:ss";


            for (int i = 0; i < coutersTable.Rows.Count; i++)
            {
                DateTime time = (DateTime)coutersTable.Rows[i][1];
                double x = ZedGraph.XDate.CalendarDateToXLDate( time.Year , time.Month,time.Day,time.Hour,time.Minute,time.Second,time.Millisecond);
                list.Add(x, (double)coutersTable.Rows[i][2]);
                list2.Add(x, (double)coutersTable.Rows[i][3]);
                list3.Add(x, (double)coutersTable.Rows[i][4]);
                list4.Add(x, (double)coutersTable.Rows[i][5]);

                // A single reading would give the X axis no width, so zero-height points one day
                // later are added to open a range. Example: one row at time t plots bars at t and
                // zero bars at t plus one day.
                if (coutersTable.Rows.Count == 1)
                {
                    DateTime timenext = new DateTime(time.Ticks);
                    timenext = timenext.AddDays(1);
                    double x_next = ZedGraph.XDate.CalendarDateToXLDate(timenext.Year, timenext.Month, timenext.Day, timenext.Hour, timenext.Minute, timenext.Second, timenext.Millisecond);
                    list.Add(x_next, 0);
                    list2.Add(x_next, 0);
                    list3.Add(x_next, 0);
                    list4.Add(x_next, 0);
                }

                // Integer i/100 equals the floating i/100 only when i is a multiple of 100, so
                // pending UI messages are pumped at rows 0, 100, 200 and so on. Other event
                // handlers may run in the middle of this loop.
                if (i / 100 == ((double)i / 100)) Application.DoEvents();
            }

            // The order of AddBar calls sets the order of the four bars inside each date's cluster
            // and in the legend.
            pane.CurveList.Clear();
            pane.GraphObjList.Clear();
            ZedGraph.BarItem myBar1 = pane.AddBar("А+, кВт*час", list, Color.Blue);
            ZedGraph.BarItem myBar2 = pane.AddBar("А-, кВт*час", list2, Color.Red);
            ZedGraph.BarItem myBar3 = pane.AddBar("R+, кВАр*час", list3, Color.Green);
            ZedGraph.BarItem myBar4 = pane.AddBar("R-, кВАр*час", list4, Color.Pink);


            // Fill the axis background with a gradient
            pane.Chart.Fill = new ZedGraph.Fill(Color.White, Color.FromArgb(255, 255, 166), 45.0f);

            // Overrides the anti-aliasing that the designer turned on.
            zedGraphControl1.IsAntiAlias = false;

            // Recomputes the axis ranges from the new points; the next line reads MajorStep, so it
            // must come after this call.
            pane.YAxis.Scale.MaxAuto = true;
            zedGraphControl1.AxisChange();

            // Adds one major step of headroom for the labels above the tallest bar, e.g. Max 100
            // with step 20 becomes 120.
            pane.YAxis.Scale.Max += pane.YAxis.Scale.MajorStep;

            // Labels every bar already in the pane with its value to two decimals, so it must
            // follow the AddBar calls.
            ZedGraph.BarItem.CreateBarLabels(pane, false, "f2", "Arial", 10, Color.Black, false, false, false);

        }



        /// <summary>
        /// Copies the pane and applies the oldest zoom-stack entry, the view before the first zoom,
        /// to the copy, giving the original X width and the zoomed one. A ratio above 50
        /// (e.g. 30 days narrowed to half a day gives 60) or below 0.2 (more than five times wider)
        /// pops a zoom state. Degenerate scale steps do the same. Each test calls ZoomOut on its
        /// own, so one event can pop several states. With an empty stack the ratio is 1.
        /// </summary>
        private void zedGraphControl1_ZoomEvent(ZedGraph.ZedGraphControl sender, ZedGraph.ZoomState oldState, ZedGraph.ZoomState newState)
        {

            ZedGraph.GraphPane pane = sender.GraphPane;
            ZedGraph.GraphPane unzoomedPane = pane.Clone();

            if (pane.ZoomStack.Count > 0)
                pane.ZoomStack[0].ApplyState(unzoomedPane);

            double originalWidth = unzoomedPane.XAxis.Scale.Max - unzoomedPane.XAxis.Scale.Min;
            double zoomedWidth = pane.XAxis.Scale.Max - pane.XAxis.Scale.Min;

            Debug.WriteLine("Start/End " + (originalWidth / zoomedWidth).ToString());
            Debug.WriteLine("StepMinor " + unzoomedPane.XAxis.Scale.MinorStep.ToString());
            Debug.WriteLine("StepMajor " + unzoomedPane.XAxis.Scale.MajorStep.ToString());
            Debug.WriteLine("StepMinor2 " + pane.XAxis.Scale.MinorStep.ToString());
            Debug.WriteLine("StepMajor2 " + pane.XAxis.Scale.MajorStep.ToString());

            Debug.WriteLine("------------------");

            if ((pane.XAxis.Scale.MinorStep == 1 && pane.XAxis.Scale.MajorStep == 1) || (pane.XAxis.Scale.MinorStep > pane.XAxis.Scale.MajorStep))
            {
                sender.ZoomOut(pane);

            }

            if (originalWidth / zoomedWidth > 50)
            {
                sender.ZoomOut(pane);
            }

            if (originalWidth / zoomedWidth < 0.2)
            {
                sender.ZoomOut(pane);
            }
        }

        /// <summary>
        /// Returns to the state before any zoom and clears the zoom stack, undoing all steps at
        /// once.
        /// </summary>
        private void восстановитьМасштабToolStripMenuItem_Click(object sender, EventArgs e)
        {
            zedGraphControl1.ZoomOutAll(zedGraphControl1.GraphPane);
        }

        private void CounterControl_DockChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs on both show and hide, each time overriding the designer's splitter distance of
        /// 183. Panel2 is the fixed panel, so when the control resizes the chart keeps its height.
        /// </summary>
        private void CounterControl_VisibleChanged(object sender, EventArgs e)
        {
            splitContainer1.SplitterDistance = 250;
        }


        /// <summary>
        /// Indexes columns 0 to 4 of the table descriptor, so the grid needs at least five columns
        /// (typically a bound data source) before this is called; otherwise the indexing throws.
        /// </summary>
        public  void InitGroupingGridForElectricCounters()
        {
            this.gridGroupingControl_DayCounter.Dock = DockStyle.Fill;
            this.gridGroupingControl_DayCounter.VerticalScrollTips = true;
            this.gridGroupingControl_DayCounter.Appearance.ColumnHeaderCell.AutoSize = true;
            this.gridGroupingControl_DayCounter.Appearance.AnyRecordFieldCell.AutoSize = true;
            this.gridGroupingControl_DayCounter.Appearance.AnyRecordFieldCell.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;

            this.gridGroupingControl_DayCounter.TableDescriptor.Columns[0].Width = 50;
            // Column 1 is shown as plain text instead of the cell type it would otherwise get.
            this.gridGroupingControl_DayCounter.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";//тип данных системный - текстовый.   
            this.gridGroupingControl_DayCounter.TableDescriptor.Columns[2].Appearance.AnyRecordFieldCell.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            this.gridGroupingControl_DayCounter.TableDescriptor.Columns[4].Appearance.AnyRecordFieldCell.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;

            this.gridGroupingControl_DayCounter.TopLevelGroupOptions.ShowCaption = true;
            this.gridGroupingControl_DayCounter.TopLevelGroupOptions.CaptionText = "-";
            this.gridGroupingControl_DayCounter.TopLevelGroupOptions.ShowFilterBar = true;
            this.gridGroupingControl_DayCounter.TableDescriptor.Appearance.FilterBarCell.BackColor = Color.AliceBlue;
            this.gridGroupingControl_DayCounter.Table.Appearance.AnyCell.ReadOnly = true;
            this.gridGroupingControl_DayCounter.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;

            for (int i = 0; i < this.gridGroupingControl_DayCounter.TableDescriptor.Columns.Count; i++)
                this.gridGroupingControl_DayCounter.TableDescriptor.Columns[i].AllowFilter = true;

            // Allow sorting by multiple columns
            this.gridGroupingControl_DayCounter.TableOptions.AllowMultiColumnSort = true;

            // Allow dragging columns
           
            this.gridGroupingControl_DayCounter.TableOptions.AllowDragColumns = true;
            // Allow sorting a column by clicking on the column header
            this.gridGroupingControl_DayCounter.TableOptions.AllowSortColumns = true;

            // The custom model is registered under a name, and that name is then assigned as the
            // filter-bar cell type; the registration must come first for the name to resolve.
            CustomFilterDialogControl.CustomFilterCellModel cellModel = new CustomFilterDialogControl.CustomFilterCellModel(this.gridGroupingControl_DayCounter.TableModel);
            cellModel.GroupingGrid = this.gridGroupingControl_DayCounter;
            this.gridGroupingControl_DayCounter.TableModel.CellModels.Add("MyFilterCell", cellModel);

            //Appearance.FilterBarCell.CellType set to MyFilterCell
            this.gridGroupingControl_DayCounter.Appearance.FilterBarCell.CellType = "MyFilterCell";

        }


        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ZedGraph.ZedGraphControl zedGraphControl1;
        private SplitContainer splitContainer1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem восстановитьМасштабToolStripMenuItem;


        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.grid1 = new SourceGrid.Grid();
            this.gridGroupingControl_DayCounter = new Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl();
            this.zedGraphControl1 = new ZedGraph.ZedGraphControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.восстановитьМасштабToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.grid1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridGroupingControl_DayCounter)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.grid1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.zedGraphControl1);
            this.splitContainer1.Size = new System.Drawing.Size(764, 511);
            this.splitContainer1.SplitterDistance = 183;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 1;
            // 
            // grid1
            // 
            this.grid1.AutoStretchColumnsToFitWidth = true;
            this.grid1.Controls.Add(this.gridGroupingControl_DayCounter);
            this.grid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid1.Location = new System.Drawing.Point(0, 0);
            this.grid1.Name = "grid1";
            this.grid1.OptimizeMode = SourceGrid.CellOptimizeMode.ForRows;
            this.grid1.SelectionMode = SourceGrid.GridSelectionMode.Row;
            this.grid1.Size = new System.Drawing.Size(764, 183);
            this.grid1.TabIndex = 0;
            this.grid1.TabStop = true;
            this.grid1.ToolTipText = "";
            // 
            // gridGroupingControl_DayCounter
            // 
            this.gridGroupingControl_DayCounter.BackColor = System.Drawing.SystemColors.Window;
            this.gridGroupingControl_DayCounter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridGroupingControl_DayCounter.Location = new System.Drawing.Point(0, 0);
            this.gridGroupingControl_DayCounter.Name = "gridGroupingControl_DayCounter";
            this.gridGroupingControl_DayCounter.Size = new System.Drawing.Size(764, 183);
            this.gridGroupingControl_DayCounter.TabIndex = 4;
            this.gridGroupingControl_DayCounter.Text = "gridGroupingControl1";
            this.gridGroupingControl_DayCounter.VersionInfo = "10.203.0.75";
            // 
            // zedGraphControl1
            // 
            this.zedGraphControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.zedGraphControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphControl1.IsAntiAlias = true;
            this.zedGraphControl1.IsAutoScrollRange = true;
            this.zedGraphControl1.IsEnableVPan = false;
            this.zedGraphControl1.IsEnableVZoom = false;
            this.zedGraphControl1.IsShowContextMenu = false;
            this.zedGraphControl1.IsShowHScrollBar = true;
            this.zedGraphControl1.IsShowPointValues = true;
            this.zedGraphControl1.Location = new System.Drawing.Point(0, 0);
            this.zedGraphControl1.Name = "zedGraphControl1";
            this.zedGraphControl1.PointDateFormat = "dd.MM.yyyy HH:mm:ss";
            this.zedGraphControl1.PointValueFormat = "f4";
            this.zedGraphControl1.ScrollGrace = 0D;
            this.zedGraphControl1.ScrollMaxX = 0D;
            this.zedGraphControl1.ScrollMaxY = 0D;
            this.zedGraphControl1.ScrollMaxY2 = 0D;
            this.zedGraphControl1.ScrollMinX = 0D;
            this.zedGraphControl1.ScrollMinY = 0D;
            this.zedGraphControl1.ScrollMinY2 = 0D;
            this.zedGraphControl1.Size = new System.Drawing.Size(764, 323);
            this.zedGraphControl1.TabIndex = 0;
            this.zedGraphControl1.ZoomEvent += new ZedGraph.ZedGraphControl.ZoomEventHandler(this.zedGraphControl1_ZoomEvent);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.восстановитьМасштабToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(203, 26);
            // 
            // восстановитьМасштабToolStripMenuItem
            // 
            this.восстановитьМасштабToolStripMenuItem.Name = "восстановитьМасштабToolStripMenuItem";
            this.восстановитьМасштабToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.восстановитьМасштабToolStripMenuItem.Text = "Восстановить масштаб";
            this.восстановитьМасштабToolStripMenuItem.Click += new System.EventHandler(this.восстановитьМасштабToolStripMenuItem_Click);
            // 
            // CounterControl
            // 
            this.Controls.Add(this.splitContainer1);
            this.Name = "CounterControl";
            this.Size = new System.Drawing.Size(764, 511);
            this.DockChanged += new System.EventHandler(this.CounterControl_DockChanged);
            this.VisibleChanged += new System.EventHandler(this.CounterControl_VisibleChanged);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.grid1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridGroupingControl_DayCounter)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion

    }
}
