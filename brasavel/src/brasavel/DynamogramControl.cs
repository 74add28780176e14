/*
 * Shows a list of dynamogram records in one grid and, when one is picked, shows its values in a
 * second grid and draws them on a chart. AddLaunches must be called first: it stores the note
 * list, binds the upper grid, wires the cell-click handler and styles the grid.
 * AssociateDateTimeWithJournal_ORION can then renumber the notes from a journal view and rebind
 * the upper grid. A click on a record row, or LoadGraphNotesForSelectedRow, finds the notes whose
 * timestamp equals the row's, binds the note's table to the lower grid and passes it to the chart
 * with a caption built from OrionArhiveInfo.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using brasavel.CustomFilterDialogControl;
using System.Drawing;

namespace brasavel
{
    public partial class DynamogramControl : UserControl
    {
        #region variables
        /// <summary>
        /// Set only by AddLaunches; every other public method reads it, so they throw if called
        /// before AddLaunches.
        /// </summary>
        private List<IxnomexEHFParserWrapper.DataForGraphNotes> _graphNotesList;
        /// <summary>
        /// Read only by GetChartCaption, so it should be assigned before a row is opened; until
        /// then the caption uses its default field values.
        /// </summary>
        private IxnomexEHFParserWrapper.ARHIVE_INFO _orionArhiveInfo;
        #endregion

        #region properties
        /// <summary>
        /// Plain pass-through to the backing field, with no validation or change notification.
        /// </summary>
        public IxnomexEHFParserWrapper.ARHIVE_INFO OrionArhiveInfo
        {
            get { return _orionArhiveInfo; }
            set { _orionArhiveInfo = value; }
        }

        /// <summary>
        /// Exposes the upper record grid so callers can reach its selection, for example before
        /// calling LoadGraphNotesForSelectedRow.
        /// </summary>
        public GridGroupingControl GroupingControl
        {
            get { return this.ggcDynamograms; }
        }
        #endregion

        #region constructors

        public DynamogramControl()
        {
            // Must run first, because it creates zGraph and the lines below dereference it.
            InitializeComponent();
            // Hides the chart's range buttons, the single-Y-axis check box and its series list, so
            // the chart shows only the graph.
            zGraph.DefaultRangeToolStripButton.Visible = false;
            zGraph.SelectVisibleRangeToolStripButton.Visible = false;
            zGraph.OneYAxesCheckBox.Visible = false;
            zGraph.ShowHideCheckedListBox(false);
        }
        #endregion

        #region methods
        public void AddLaunches(List<IxnomexEHFParserWrapper.DataForGraphNotes> graphNotesList)
        {
            _graphNotesList = graphNotesList;
            // The three columns are filled by position (0 number, 1 timestamp, 2 name), so their
            // order must match the dr[0..2] writes below and the column indexes used in
            // InitGroupingGrid.
            DataTable dtFirstGridSource = new DataTable();
            dtFirstGridSource.TableName = LocalizationStringsResources.FileImageStrings.StartingCharacteristics;
            dtFirstGridSource.Columns.Add("№", typeof(int));
            dtFirstGridSource.Columns.Add(LocalizationStringsResources.FileImageStrings.ColumnName_DateTime, typeof(DateTime));
            dtFirstGridSource.Columns.Add(LocalizationStringsResources.FileImageStrings.ColumnName_EventName, typeof(string));
            // One row per note, in list order; an empty list gives an empty grid.
            for (int i = 0; i < _graphNotesList.Count; i++)
            {
                DataRow dr = dtFirstGridSource.NewRow();
                dr[0] = _graphNotesList[i].Number;
                dr[1] = _graphNotesList[i].DateTimeGraphNotes;
                dr[2] = _graphNotesList[i].GraphNotesName;
                dtFirstGridSource.Rows.Add(dr);
            }
            System.Data.DataView view = new System.Data.DataView(dtFirstGridSource);
            // Binding must come before InitGroupingGrid, which styles TableDescriptor columns 0 to
            // 2 that only exist once a source with three columns is bound.
            ggcDynamograms.DataSource = view;
            ggcDynamograms.TableControlCellClick += new GridTableControlCellClickEventHandler(ggcDynamograms_TableControlCellClick);
            InitGroupingGrid();
        }

        public void AssociateDateTimeWithJournal_ORION(DataView jDataView)
        {
            for (int i = 0; i < _graphNotesList.Count; i++)
            {
                IxnomexEHFParserWrapper.DataForGraphNotes gn = _graphNotesList[i];
                DateTime findDateTime = gn.DateTimeGraphNotes;
                // Sorting by column 1 makes DataView.Find search that column; Find returns the
                // index of a row whose key equals the value, or -1 when none does.
                jDataView.Sort = jDataView.Table.Columns[1].ColumnName;
                // Matching is exact: a note at 10:15:00 finds a journal row stamped 10:15:00 but
                // not one a second off.
                int jIndex = jDataView.Find(findDateTime);
                if (jIndex != -1)
                {
                    // Column 0 of the matched journal row becomes the note's number; for example a
                    // match whose column 0 holds 42 makes the note show 42 in the "№" column.
                    // Convert.ToInt32 throws if that cell cannot be converted to int.
                    DataRow dr = jDataView[jIndex].Row;
                    gn.Number = Convert.ToInt32(dr[0]);
                    // The edited copy is written back so the stored list keeps the new Number;
                    // notes with no match keep their earlier number.
                    _graphNotesList[i] = gn;
                }
            }
            // Rebuilds the same three-column table as AddLaunches from the renumbered list and
            // rebinds it; the click handler and grid setup from AddLaunches are not repeated here.
            DataTable dtFirstGridSource = new DataTable();
            dtFirstGridSource.TableName = LocalizationStringsResources.FileImageStrings.StartingCharacteristics;
            dtFirstGridSource.Columns.Add("№", typeof(int));
            dtFirstGridSource.Columns.Add(LocalizationStringsResources.FileImageStrings.ColumnName_DateTime, typeof(DateTime));
            dtFirstGridSource.Columns.Add(LocalizationStringsResources.FileImageStrings.ColumnName_EventName, typeof(string));
            for (int i = 0; i < _graphNotesList.Count; i++)
            {
                DataRow dr = dtFirstGridSource.NewRow();
                dr[0] = _graphNotesList[i].Number;
                dr[1] = _graphNotesList[i].DateTimeGraphNotes;
                dr[2] = _graphNotesList[i].GraphNotesName;
                dtFirstGridSource.Rows.Add(dr);
            }
            System.Data.DataView view = new System.Data.DataView(dtFirstGridSource);
            ggcDynamograms.DataSource = view;
        }

        public void ggcDynamograms_TableControlCellClick(object sender, GridTableControlCellClickEventArgs e)
        {
            // Uses the grid's current cell, not the event arguments, to locate the clicked row.
            GridCurrentCell gcq = ggcDynamograms.TableControl.CurrentCell;
            // Rows 0 to 3 and column 0 are not treated as records; only clicks below them open a
            // note.
            if (gcq.ColIndex > 0 && gcq.RowIndex > 3)
            {
                // Grid row 4 maps to filtered record 0, row 5 to record 1 and so on, so the lookup
                // follows the current filter.
                Record row = ggcDynamograms.Table.FilteredRecords[gcq.RowIndex - 4];
                DateTime dt = (DateTime)row.GetValue(LocalizationStringsResources.FileImageStrings.ColumnName_DateTime);
                // Every note whose timestamp equals the row's is loaded in turn; if several share
                // a timestamp, the last one is what the lower grid and chart end up showing.
                foreach (IxnomexEHFParserWrapper.DataForGraphNotes gn in _graphNotesList)
                {
                    if (gn.DateTimeGraphNotes == dt)
                    {
                        // Caption is the device header from GetChartCaption, two spaces, the note
                        // name, a colon and the row's timestamp text.
                        string chartCaption = GetChartCaption() + "  " + gn.GraphNotesName + ": " + row.GetValue(LocalizationStringsResources.FileImageStrings.ColumnName_DateTime)?.ToString();
                        DataTable dt1 = gn.DataTableGraphNotes;
                        // Clearing the source before assigning the note's table drops the previous
                        // binding first, then InitValuesGroupingGrid styles the new columns.
                        ggcDynamogramValues.DataSource = null;
                        ggcDynamogramValues.DataSource = dt1;
                        InitValuesGroupingGrid();
                        // The note is handed to the chart before the draw call that receives its
                        // table and caption.
                        zGraph.DataForGraphNotes = gn;
                        zGraph.CreateGraphGraphNotes_IxnomexEHF(dt1, chartCaption);
                    }
                }
            }
        }

        public void LoadGraphNotesForSelectedRow()
        {
            // Throws when no record is selected, since index 0 is read without a count check.
            SelectedRecord gdr = ggcDynamograms.Table.SelectedRecords[0];
            Record row = gdr.Record;
            DateTime dt = (DateTime)row.GetValue(LocalizationStringsResources.FileImageStrings.ColumnName_DateTime);
            // Same lookup and display steps as the cell-click handler, but starting from the
            // selected record instead of the current cell.
            foreach (IxnomexEHFParserWrapper.DataForGraphNotes gn in _graphNotesList)
            {
                if (gn.DateTimeGraphNotes == dt)
                {
                    string chartCaption = GetChartCaption() + "  " + gn.GraphNotesName + ": " + row.GetValue(LocalizationStringsResources.FileImageStrings.ColumnName_DateTime)?.ToString();
                    DataTable dt1 = gn.DataTableGraphNotes;
                    ggcDynamogramValues.DataSource = null;
                    ggcDynamogramValues.DataSource = dt1;
                    InitValuesGroupingGrid();
                    zGraph.DataForGraphNotes = gn;
                    zGraph.CreateGraphGraphNotes_IxnomexEHF(dt1, chartCaption);
                }
            }
        }

        private string GetChartCaption()
        {
            // Joins four labelled numbers, each written as label, ":№ " and the value, then the
            // device name and " ver." with its software version, all from _orionArhiveInfo.
            return LocalizationStringsResources.ImageInfoStrings.Field + ":№ " + _orionArhiveInfo.Field + " " +
                            LocalizationStringsResources.ImageInfoStrings.Node + ":№ " + _orionArhiveInfo.Cluster + " " +
                            LocalizationStringsResources.ImageInfoStrings.Hole + ":№ " + _orionArhiveInfo.Well + " " +
                            LocalizationStringsResources.ImageInfoStrings.KSU_SerialNumber + ":№ " + _orionArhiveInfo.SerialNumberKSU + "   " +
                            _orionArhiveInfo.NameKSU + "   ver." + _orionArhiveInfo.SoftVersionKSU;
        }

        /// <summary>
        /// Assumes the three columns built by AddLaunches; indexes 0 to 2 below refer to number,
        /// timestamp and name.
        /// </summary>
        private void InitGroupingGrid()
        {
            ggcDynamograms.VerticalScrollTips = false;
            ggcDynamograms.Appearance.ColumnHeaderCell.AutoSize = true;
            ggcDynamograms.Appearance.AnyRecordFieldCell.AutoSize = true;
            ggcDynamograms.TableDescriptor.Columns[0].HeaderText = "№";
            ggcDynamograms.TableDescriptor.Columns[0].Width = 45;
            ggcDynamograms.TableDescriptor.Columns[0].Appearance.AnyRecordFieldCell.HorizontalAlignment =
                Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            ggcDynamograms.TableDescriptor.Columns[1].Width = 116;
            // Column 1 holds DateTime values but is shown with a string cell type.
            ggcDynamograms.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
            ggcDynamograms.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.HorizontalAlignment =
                Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            ggcDynamograms.TableDescriptor.Columns[2].Appearance.AnyRecordFieldCell.HorizontalAlignment =
                Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;

            // add new record before details
            ggcDynamograms.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            // add new record before details

            // caption text
            ggcDynamograms.TopLevelGroupOptions.ShowCaption = true;
            ggcDynamograms.TopLevelGroupOptions.CaptionText = "-";
            // caption text

            ggcDynamograms.TopLevelGroupOptions.ShowFilterBar = true;
            ggcDynamograms.TableDescriptor.Appearance.FilterBarCell.BackColor = Color.AliceBlue;
            // The bound "Count - 1" skips the last column, so with three columns filtering is
            // enabled on columns 0 and 1 only.
            for (int i = 0; i < ggcDynamograms.TableDescriptor.Columns.Count - 1; i++)
            {
                GridColumnDescriptor col = ggcDynamograms.TableDescriptor.Columns[i];
                col.AllowFilter = true;
            }

            ggcDynamograms.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;

            // caption text
            ggcDynamograms.TopLevelGroupOptions.ShowCaption = true;
            ggcDynamograms.TopLevelGroupOptions.CaptionText = "-";
            // caption text


            // optimize
            ggcDynamograms.OptimizeFilterPerformance = true;
            ggcDynamograms.Table.RecordsAsDisplayElements = true;

            // multi col
            ggcDynamograms.TableOptions.AllowMultiColumnSort = true;
            ggcDynamograms.TableOptions.AllowDragColumns = true;
            ggcDynamograms.TableOptions.AllowSortColumns = true;
            // end multi col

            // selection mode - single
            ggcDynamograms.TableOptions.AllowSelection = Syncfusion.Windows.Forms.Grid.GridSelectionFlags.None;
            ggcDynamograms.TableOptions.ListBoxSelectionColorOptions = Syncfusion.Windows.Forms.Grid.Grouping.GridListBoxSelectionColorOptions.OfficeColor;
            ggcDynamograms.TableOptions.ListBoxSelectionMode = SelectionMode.One;
            // selection mode - single

            ggcDynamograms.Table.Appearance.AnyCell.ReadOnly = true;

            // The field chooser is attached to the grid; no reference to it is kept here.
            Syncfusion.GridHelperClasses.FieldChooser fieldChooser = new Syncfusion.GridHelperClasses.FieldChooser(ggcDynamograms);

            // A custom filter cell model is registered under the key "MyFilterCell" and then used
            // as the filter bar cell type; the two strings must match for the grid to find the
            // model.
            CustomFilterCellModel customFilterCellModel = new CustomFilterCellModel(ggcDynamograms.TableModel);
            customFilterCellModel.GroupingGrid = ggcDynamograms;
            ggcDynamograms.TableModel.CellModels.Add("MyFilterCell", customFilterCellModel);
            ggcDynamograms.Appearance.FilterBarCell.CellType = "MyFilterCell";

            // Filter bar changes update the top-level caption through
            // gridGroupingControl_FilterBarSelectedItemChanged.
            ggcDynamograms.FilterBarSelectedItemChanged += new FilterBarSelectedItemChangedEventHandler(gridGroupingControl_FilterBarSelectedItemChanged);
        }

        /// <summary>
        /// Called after each rebind of the lower grid; it styles columns 0 to 2, so each note table
        /// shown here needs at least three columns.
        /// </summary>
        private void InitValuesGroupingGrid()
        {
            ggcDynamogramValues.VerticalScrollTips = false;
            ggcDynamogramValues.Appearance.ColumnHeaderCell.AutoSize = true;
            ggcDynamogramValues.Appearance.AnyRecordFieldCell.AutoSize = true;
            ggcDynamogramValues.TableDescriptor.Columns[0].Width = 50;
            ggcDynamogramValues.TableDescriptor.Columns[0].Appearance.AnyRecordFieldCell.HorizontalAlignment =
                Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            ggcDynamogramValues.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.HorizontalAlignment =
                Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            ggcDynamogramValues.TableDescriptor.Columns[2].Appearance.AnyRecordFieldCell.HorizontalAlignment =
                Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            // add new record before details
            ggcDynamogramValues.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            // add new record before details

            // caption text
            ggcDynamogramValues.TopLevelGroupOptions.ShowCaption = true;
            ggcDynamogramValues.TopLevelGroupOptions.CaptionText = "-";
            // caption text

            // add new record before details
            ggcDynamogramValues.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            // add new record before details

            // caption text
            ggcDynamogramValues.TopLevelGroupOptions.ShowCaption = true;
            ggcDynamogramValues.TopLevelGroupOptions.CaptionText = "-";
            // caption text


            // optimize
            ggcDynamogramValues.OptimizeFilterPerformance = true;
            ggcDynamogramValues.Table.RecordsAsDisplayElements = true;

            // multi col
            ggcDynamogramValues.TableOptions.AllowMultiColumnSort = true;
            ggcDynamogramValues.TableOptions.AllowDragColumns = true;
            ggcDynamogramValues.TableOptions.AllowSortColumns = true;
            // end multi col

            // selection mode - single
            ggcDynamogramValues.TableOptions.AllowSelection = Syncfusion.Windows.Forms.Grid.GridSelectionFlags.None;
            ggcDynamogramValues.TableOptions.ListBoxSelectionColorOptions = Syncfusion.Windows.Forms.Grid.Grouping.GridListBoxSelectionColorOptions.OfficeColor;
            ggcDynamogramValues.TableOptions.ListBoxSelectionMode = SelectionMode.One;
            ggcDynamogramValues.Table.Appearance.AnyCell.ReadOnly = true;
        }

        public void gridGroupingControl_FilterBarSelectedItemChanged(object sender,
            FilterBarSelectedItemChangedEventArgs e)
        {
            // The caption shows the filtered column's header and the picked value, for example "№:
            // 5" after choosing 5 in the "№" filter.
            string sCol = e.Column.HeaderText;
            string sSelectedText = e.SelectedText.ToString();
            ggcDynamograms.TopLevelGroupOptions.CaptionText = sCol + ": " + sSelectedText;
        }
        #endregion
    }
}
