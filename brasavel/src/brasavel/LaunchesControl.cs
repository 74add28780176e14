/*
 * Shows a device's pump starts in a filterable, sortable grid and charts the start the user picks.
 * AddLaunches binds the list, and an AssociateDateTimeWithJournal_ method can then copy number,
 * name and time from the event journal and rebind. Both grid handlers and
 * LoadLaunchesForSelectedRow find the start object by its time and pass its table to the chart.
 * ProjectBlock decides the chart method and which header feeds the caption, and ArhiveInfo is used
 * when it is null. ClearControlMemory ends the control's use and must come last.
 */
namespace brasavel
{
    using image;
    using brasavel.LocalizationStringsResources;
    using Syncfusion.GridHelperClasses;
    using Syncfusion.Grouping;
    using Syncfusion.Windows.Forms.Grid;
    using Syncfusion.Windows.Forms.Grid.Grouping;
    using Syncfusion.Windows.Forms.Tools;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;

    public class LaunchesControl : UserControl
    {
        /// <summary>
        /// Holds the start objects themselves, shared by every method; the journal methods change
        /// these objects in place, so the grid and the chart both see the new values.
        /// </summary>
        private System.Collections.Generic.List<DataForLaunches> _launchesList;
        /// <summary>
        /// When set, the chart uses CreateGraphLaunches and the caption uses its ImHead; when null,
        /// the IxnomexEHF chart method and _arhiveInfo are used.
        /// </summary>
        private ProjectBlock _projectBlock;
        private brasavel.IxnomexEHFParserWrapper.ARHIVE_INFO _arhiveInfo;
        private System.ComponentModel.IContainer components;
        private Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl gridGroupingControl;
        private Syncfusion.Windows.Forms.Tools.TabSplitterContainer MainTabSplitterContainer;
        private Syncfusion.Windows.Forms.Tools.TabSplitterPage tabSplitterPage1;
        private Syncfusion.Windows.Forms.Tools.TabSplitterContainer SecondTabSplitterContainer;
        private Syncfusion.Windows.Forms.Tools.TabSplitterPage tabSplitterPage2;
        private ZGraph zGraph;

        public LaunchesControl()
        {
            this.InitializeComponent();
            // Hides the range buttons and the one-axis checkbox on the chart and sets its launches
            // flag before any data arrives.
            this.zGraph.DefaultRangeToolStripButton.Visible = false;
            this.zGraph.SelectVisibleRangeToolStripButton.Visible = false;
            this.zGraph.LAUNCHES_FLAG = true;
            this.zGraph.OneYAxesCheckBox.Visible = false;
        }

        /// <summary>
        /// Keeps the list and binds a three-column table (number, time, event name) built from it;
        /// InitGroupingGrid reads those columns by index 0 to 2, so their order must stay fixed.
        /// </summary>
        public void AddLaunches(System.Collections.Generic.List<DataForLaunches> launchesList)
        {
            this._launchesList = launchesList;
            DataTable jTable = new DataTable {
                TableName = FileImageStrings.StartingCharacteristics
            };
            jTable.Columns.Add("№", typeof(int));
            jTable.Columns.Add(FileImageStrings.ColumnName_DateTime, typeof(DateTime));
            jTable.Columns.Add(FileImageStrings.ColumnName_EventName, typeof(string));
            foreach (DataForLaunches launches in launchesList)
            {
                jTable.Rows.Add(new object[] { launches.Number, launches.DateTimeLaunches, launches.LaunchesName });
            }
            DataView dataSource = new DataView(jTable);
            this.gridGroupingControl.DataSource = dataSource;
            // Each call adds one more subscription, and the handler runs once for each
            // subscription.
            this.gridGroupingControl.TableControlCellClick += new Syncfusion.Windows.Forms.Grid.Grouping.GridTableControlCellClickEventHandler(this.gridGroupingControl_TableControlCellClick);
            this.InitGroupingGrid();
        }

        public void AssociateDateTimeWithJournal_IXNOMEX(DataView jDataView)
        {
            // DataView.Find searches by the Sort key, so the view is sorted on the journal's
            // second column, which must hold DateTime values.
            jDataView.Sort = jDataView.Table.Columns[1].ColumnName;
            for (int i = 0; i < this._launchesList.Count; i++)
            {
                DataForLaunches current = this._launchesList[i];
                // Drops the milliseconds so the key can equal a journal time stored to the second;
                // for example, a start at 12:30:45.600 is looked up as 12:30:45.000.
                DateTime searchKey = new DateTime(current.DateTimeLaunches.Year, current.DateTimeLaunches.Month, current.DateTimeLaunches.Day, current.DateTimeLaunches.Hour, current.DateTimeLaunches.Minute, current.DateTimeLaunches.Second, 0);
                int index = jDataView.Find(searchKey);
                // Find returns -1 when no journal row has exactly that time, and the start then
                // keeps its old number, name and time.
                if (index != -1)
                {
                    int limit = Math.Min(index + 10, jDataView.Count);
                    for (int keyIndex = index; keyIndex < limit; keyIndex++)
                    {
                        DataRow row = jDataView[keyIndex].Row;
                        DateTime dateTime2 = (DateTime)row[1];
                        DateTime dateTime3 = new DateTime(dateTime2.Year, dateTime2.Month, dateTime2.Day, dateTime2.Hour, dateTime2.Minute, dateTime2.Second, 0);
                        if (((((dateTime3.CompareTo(searchKey) == 0) || (dateTime3.CompareTo(searchKey.AddSeconds(1.0)) == 0)) || (dateTime3.CompareTo(searchKey.AddSeconds(2.0)) == 0)) || (dateTime3.CompareTo(searchKey.AddSeconds(3.0)) == 0)) || ((dateTime3.CompareTo(searchKey.AddSeconds(4.0)) == 0) || (dateTime3.CompareTo(searchKey.AddSeconds(5.0)) == 0)))
                        {
                            // Journal event cells are VValueJ objects, and the start is matched on
                            // the event text.
                            string strEvent = ((VValueJ)row[2]).Value.ToString();
                            if ((strEvent.Contains(FileImageStrings.Start) || strEvent.Contains("Пуск")) || strEvent.Contains("ПУСК"))
                            {
                                // Takes the journal row's number, text and time; break keeps the
                                // first row that matches.
                                current.Number = Convert.ToInt32(row[0]);
                                current.LaunchesName = strEvent;
                                current.DateTimeLaunches = dateTime2;
                                break;
                            }
                        }
                    }
                }
            }
            // The start times may have changed, so a new table is built and bound in place of the
            // old one; the grid shows the list in its current order.
            DataTable jTable = new DataTable {
                TableName = FileImageStrings.StartingCharacteristics
            };
            jTable.Columns.Add("№", typeof(int));
            jTable.Columns.Add(FileImageStrings.ColumnName_DateTime, typeof(DateTime));
            jTable.Columns.Add(FileImageStrings.ColumnName_EventName, typeof(string));
            foreach (DataForLaunches launches in this._launchesList.ToArray())
            {
                jTable.Rows.Add(new object[] { launches.Number, launches.DateTimeLaunches, launches.LaunchesName });
            }
            this.gridGroupingControl.DataSource = new DataView(jTable);
        }

        /// <summary>
        /// Uses the same search as the IXNOMEX method, but the event text is matched on other
        /// keywords.
        /// </summary>
        public void AssociateDateTimeWithJournal_ORION(DataView jDataView)
        {
            jDataView.Sort = jDataView.Table.Columns[1].ColumnName;
            for (int i = 0; i < this._launchesList.Count; i++)
            {
                DataForLaunches current = this._launchesList[i];
                DateTime searchKey = new DateTime(current.DateTimeLaunches.Year, current.DateTimeLaunches.Month, current.DateTimeLaunches.Day, current.DateTimeLaunches.Hour, current.DateTimeLaunches.Minute, current.DateTimeLaunches.Second);
                int index = jDataView.Find(searchKey);
                if (index != -1)
                {
                    int limit = Math.Min(index + 10, jDataView.Count);
                    for (int keyIndex = index; keyIndex < limit; keyIndex++)
                    {
                        DataRow setRow = jDataView[keyIndex].Row;
                        DateTime dateTime = (DateTime)setRow[1];
                        DateTime dateTime2 = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second);
                        VValueJ vValue = (VValueJ)setRow[2];
                        string strEvent = vValue.Value.ToString();
                        if ((((dateTime2.CompareTo(searchKey) == 0) || (dateTime2.CompareTo(searchKey.AddSeconds(1.0)) == 0)) || ((dateTime2.CompareTo(searchKey.AddSeconds(2.0)) == 0) || (dateTime2.CompareTo(searchKey.AddSeconds(3.0)) == 0))) || ((dateTime2.CompareTo(searchKey.AddSeconds(4.0)) == 0) || (dateTime2.CompareTo(searchKey.AddSeconds(5.0)) == 0)))
                        {
                            // Checks for the words "Пусковая", "Пуск" or "пуск" in the journal
                            // text.
                            if ((strEvent.Contains("Пусковая") || strEvent.Contains("Пуск")) || strEvent.Contains("пуск"))
                            {
                                current.Number = Convert.ToInt32(setRow[0]);
                                current.LaunchesName = vValue.Value.ToString();
                                // The start time becomes the journal's time, so later clicks look
                                // up the start by this value.
                                current.DateTimeLaunches = dateTime;
                                break;
                            }
                        }
                    }
                }
            }
            DataTable jTable = new DataTable {
                TableName = FileImageStrings.StartingCharacteristics
            };
            jTable.Columns.Add("№", typeof(int));
            jTable.Columns.Add(FileImageStrings.ColumnName_DateTime, typeof(DateTime));
            jTable.Columns.Add(FileImageStrings.ColumnName_EventName, typeof(string));
            foreach (DataForLaunches launches in this._launchesList)
            {
                jTable.Rows.Add(new object[] { launches.Number, launches.DateTimeLaunches, launches.LaunchesName });
            }
            // Rebinds the grid to the new values with the same column layout as AddLaunches.
            this.gridGroupingControl.DataSource = new DataView(jTable);
        }

        public void gridGroupingControl_TableControlCellClick(object sender, GridTableControlCellClickEventArgs e)
        {
            GridCurrentCell currentCell = this.gridGroupingControl.TableControl.CurrentCell;
            // Grid rows up to 3 and column 0 hold no record cells, so clicks there do nothing.
            if ((currentCell.ColIndex > 0) && (currentCell.RowIndex > 3))
            {
                // Row 4 is the first shown record, so RowIndex 6 reads FilteredRecords[2].
                Record selectedRecord = this.gridGroupingControl.Table.FilteredRecords[currentCell.RowIndex - 4];
                DateTime value = (DateTime)selectedRecord.GetValue(FileImageStrings.ColumnName_DateTime);
                // Any start whose time equals the row's time is charted, so starts with the same
                // time are drawn one after another.
                foreach (DataForLaunches launches in this._launchesList)
                {
                    if (launches.DateTimeLaunches == value)
                    {
                        string title = this.GetChartCaption(this._projectBlock, this._arhiveInfo) + "  Параметры пуска от: " + selectedRecord.GetValue(FileImageStrings.ColumnName_DateTime)?.ToString() + "  " + selectedRecord.GetValue(FileImageStrings.ColumnName_EventName)?.ToString();
                        if (this._projectBlock != null)
                        {
                            this.zGraph.CreateGraphLaunches(launches.DataTableLaunches, title);
                        }
                        else
                        {
                            this.zGraph.CreateGraphLaunches_IxnomexEHF(launches.DataTableLaunches, title);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Charts the first selected record the same way a cell click does; with no selected
        /// record, SelectedRecords[0] throws.
        /// </summary>
        public void LoadLaunchesForSelectedRow()
        {
            Record selectedRecord = this.gridGroupingControl.Table.SelectedRecords[0].Record;
            DateTime value = (DateTime)selectedRecord.GetValue(FileImageStrings.ColumnName_DateTime);
            foreach (DataForLaunches launches in this._launchesList)
            {
                if (launches.DateTimeLaunches == value)
                {
                    string title = this.GetChartCaption(this._projectBlock, this._arhiveInfo) + "  Параметры пуска от: " + selectedRecord.GetValue(FileImageStrings.ColumnName_DateTime)?.ToString() + "  " + selectedRecord.GetValue(FileImageStrings.ColumnName_EventName)?.ToString();
                    if (this._projectBlock != null)
                    {
                        this.zGraph.CreateGraphLaunches(launches.DataTableLaunches, title);
                    }
                    else
                    {
                        this.zGraph.CreateGraphLaunches_IxnomexEHF(launches.DataTableLaunches, title);
                    }
                }
            }
        }

        /// <summary>
        /// Builds field, node, well and controller serial, name and version from the project header
        /// when there is one, otherwise from orionAI.
        /// </summary>
        private string GetChartCaption(ProjectBlock projectBlock, brasavel.IxnomexEHFParserWrapper.ARHIVE_INFO orionAI)
        {
            if (projectBlock != null)
            {
                return ImageInfoStrings.Field + ":№ " + projectBlock.ImHead.Place + " " + ImageInfoStrings.Node + ":№ " + projectBlock.ImHead.Node + " " + ImageInfoStrings.Hole + ":№ " + projectBlock.ImHead.Hole + " " + ImageInfoStrings.KSU_SerialNumber + ":№ " + projectBlock.ImHead.SerialNumberKSU + " " + projectBlock.ImHead.NameKSU + "   ver." + projectBlock.ImHead.SoftVersion;
            }
            return (ImageInfoStrings.Field + ":№ " + orionAI.Field + " " + ImageInfoStrings.Node + ":№ " + orionAI.Cluster + " " + ImageInfoStrings.Hole + ":№ " + orionAI.Well + " " + ImageInfoStrings.KSU_SerialNumber + ":№ " + orionAI.SerialNumberKSU + "   " + orionAI.NameKSU + "   ver." + orionAI.SoftVersionKSU);
        }

        /// <summary>
        /// Styles the three bound columns, turns on the filter bar, sorting and column dragging,
        /// and installs the custom filter cell.
        /// </summary>
        private void InitGroupingGrid()
        {
            this.gridGroupingControl.VerticalScrollTips = true;
            ((GridStyleInfo)this.gridGroupingControl.Appearance.ColumnHeaderCell).AutoSize = true;
            ((GridStyleInfo)this.gridGroupingControl.Appearance.AnyRecordFieldCell).AutoSize = true;
            this.gridGroupingControl.TableDescriptor.Columns[0].HeaderText = "№";
            this.gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            ((GridStyleInfo)this.gridGroupingControl.TableDescriptor.Columns[0].Appearance.AnyRecordFieldCell).HorizontalAlignment = GridHorizontalAlignment.Center;
            this.gridGroupingControl.TableDescriptor.Columns[1].HeaderText = FileImageStrings.ColumnName_DateTime;
            // The time column is drawn with a string cell type.
            this.gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
            ((GridStyleInfo)this.gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell).HorizontalAlignment = GridHorizontalAlignment.Center;
            this.gridGroupingControl.TableDescriptor.Columns[2].HeaderText = FileImageStrings.ColumnName_EventName;
            ((GridStyleInfo)this.gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyRecordFieldCell).HorizontalAlignment = GridHorizontalAlignment.Left;
            this.gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            this.gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            this.gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";
            this.gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            ((GridStyleInfo)this.gridGroupingControl.TableDescriptor.Appearance.FilterBarCell).BackColor = System.Drawing.Color.AliceBlue;
            // The upper bound is Count - 1, so the last column is skipped in this loop.
            for (int i = 0; i < (this.gridGroupingControl.TableDescriptor.Columns.Count - 1); i++)
            {
                this.gridGroupingControl.TableDescriptor.Columns[i].AllowFilter = true;
            }
            this.gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            this.gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            this.gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";
            this.gridGroupingControl.OptimizeFilterPerformance = true;
            this.gridGroupingControl.Table.RecordsAsDisplayElements = true;
            this.gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            this.gridGroupingControl.TableOptions.AllowDragColumns = true;
            this.gridGroupingControl.TableOptions.AllowSortColumns = true;
            this.gridGroupingControl.TableOptions.AllowSelection = GridSelectionFlags.None;
            this.gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.StyleCellDescriptor;
            this.gridGroupingControl.TableOptions.ListBoxSelectionMode = SelectionMode.One;
            ((GridStyleInfo)this.gridGroupingControl.Table.Appearance.AnyCell).ReadOnly = true;
            // Attaches a FieldChooser to the grid; no reference to it is kept.
            new FieldChooser(this.gridGroupingControl);
            brasavel.CustomFilterDialogControl.CustomFilterCellModel model = new brasavel.CustomFilterDialogControl.CustomFilterCellModel(this.gridGroupingControl.TableModel);
            model.GroupingGrid = this.gridGroupingControl;
            // The name given here must equal the CellType set on the filter-bar cells on the next
            // line.
            this.gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", model);
            this.gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";
            this.gridGroupingControl.FilterBarSelectedItemChanged += new Syncfusion.Windows.Forms.Grid.Grouping.FilterBarSelectedItemChangedEventHandler(this.gridGroupingControl_FilterBarSelectedItemChanged);
        }

        /// <summary>
        /// Puts the filtered column's header and the chosen filter text in the group caption, for
        /// example "Event: Пуск".
        /// </summary>
        public void gridGroupingControl_FilterBarSelectedItemChanged(object sender, FilterBarSelectedItemChangedEventArgs e)
        {
            string str = e.Column.HeaderText;
            string str2 = e.SelectedText.ToString();
            this.gridGroupingControl.TopLevelGroupOptions.CaptionText = str + ": " + str2;
        }

        private void MainTabSplitterContainer_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reads the DataView before unbinding, because its table is cleared afterwards. The grid
        /// field and the start list are set to null, so later calls to the other methods throw; it
        /// also throws if AddLaunches was never called, since DataSource is then null.
        /// </summary>
        public void ClearControlMemory()
        {
            DataView dataView = (DataView)this.GroupingControl.DataSource;
            this.GroupingControl.DataSource = null;
            this.GroupingControl = null;
            dataView.Table.Clear();
            this._launchesList.Clear();
            this._launchesList = null;
        }

        /// <summary>
        /// Disposes the designer components container, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the grid in the primary page and the chart in the secondary page of
        /// MainTabSplitterContainer, and sets the chart's note data and missing-point interval.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(brasavel.LaunchesControl));
            brasavel.IxnomexEHFParserWrapper.DataForGraphNotes notes = new brasavel.IxnomexEHFParserWrapper.DataForGraphNotes();
            this.MainTabSplitterContainer = new Syncfusion.Windows.Forms.Tools.TabSplitterContainer();
            this.tabSplitterPage1 = new Syncfusion.Windows.Forms.Tools.TabSplitterPage();
            this.gridGroupingControl = new Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl();
            this.tabSplitterPage2 = new Syncfusion.Windows.Forms.Tools.TabSplitterPage();
            this.zGraph = new ZGraph();
            this.SecondTabSplitterContainer = new Syncfusion.Windows.Forms.Tools.TabSplitterContainer();
            this.MainTabSplitterContainer.SuspendLayout();
            this.tabSplitterPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridGroupingControl)).BeginInit();
            this.tabSplitterPage2.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.MainTabSplitterContainer, "MainTabSplitterContainer");
            this.MainTabSplitterContainer.Name = "MainTabSplitterContainer";
            this.MainTabSplitterContainer.PrimaryPages.AddRange(new Syncfusion.Windows.Forms.Tools.TabSplitterPage[] { this.tabSplitterPage1 });
            this.MainTabSplitterContainer.SecondaryPages.AddRange(new Syncfusion.Windows.Forms.Tools.TabSplitterPage[] { this.tabSplitterPage2 });
            this.MainTabSplitterContainer.SplitterBackColor = System.Drawing.SystemColors.Control;
            this.MainTabSplitterContainer.SplitterPosition = 0xf1;
            this.MainTabSplitterContainer.Click += new EventHandler(this.MainTabSplitterContainer_Click);
            resources.ApplyResources(this.tabSplitterPage1, "tabSplitterPage1");
            this.tabSplitterPage1.Controls.Add(this.gridGroupingControl);
            this.tabSplitterPage1.Name = "tabSplitterPage1";
            resources.ApplyResources(this.gridGroupingControl, "gridGroupingControl");
            this.gridGroupingControl.BackColor = System.Drawing.SystemColors.Window;
            this.gridGroupingControl.Name = "gridGroupingControl";
            this.gridGroupingControl.VersionInfo = "10.104.0.44";
            resources.ApplyResources(this.tabSplitterPage2, "tabSplitterPage2");
            this.tabSplitterPage2.Controls.Add(this.zGraph);
            this.tabSplitterPage2.Name = "tabSplitterPage2";
            resources.ApplyResources(this.zGraph, "zGraph");
            notes.DateTimeGraphNotes = new DateTime(0L);
            notes.GraphNotesName = "Динамограммы";
            notes.Number = 0;
            this.zGraph.DataForGraphNotes = notes;
            this.zGraph.MissingPointInterval = 5;
            this.zGraph.Name = "zGraph";
            resources.ApplyResources(this.SecondTabSplitterContainer, "SecondTabSplitterContainer");
            this.SecondTabSplitterContainer.Name = "SecondTabSplitterContainer";
            this.SecondTabSplitterContainer.SplitterBackColor = System.Drawing.SystemColors.Control;
            this.SecondTabSplitterContainer.SplitterPosition = 0;
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.MainTabSplitterContainer);
            base.Name = "LaunchesControl";
            this.MainTabSplitterContainer.ResumeLayout(false);
            this.tabSplitterPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridGroupingControl)).EndInit();
            this.tabSplitterPage2.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Must be set before a click to get the project-style caption and chart; null chooses the
        /// IxnomexEHF path.
        /// </summary>
        public ProjectBlock ProjectBlock
        {
            get
            {
                return this._projectBlock;
            }
            set
            {
                this._projectBlock = value;
            }
        }

        /// <summary>
        /// Feeds the caption when ProjectBlock is null.
        /// </summary>
        public brasavel.IxnomexEHFParserWrapper.ARHIVE_INFO ArhiveInfo
        {
            get
            {
                return this._arhiveInfo;
            }
            set
            {
                this._arhiveInfo = value;
            }
        }

        /// <summary>
        /// The setter only replaces the field, not the control shown in the layout;
        /// ClearControlMemory sets it to null.
        /// </summary>
        public Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl GroupingControl
        {
            get
            {
                return this.gridGroupingControl;
            }
            set
            {
                this.gridGroupingControl = value;
            }
        }
    }
}
