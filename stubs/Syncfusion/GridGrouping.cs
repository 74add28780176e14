// Stands in for Syncfusion.Windows.Forms.Grid.Grouping (Syncfusion Essential Studio): the grouping grid bound to a
// DataView or DataTable, with only the members the project calls. Columns come from the bound table; the grid shows
// VisibleColumns x Table.FilteredRecords through its TableControl (a hosted DataGridView). Grid rows are numbered as
// the library numbers them: 1 caption, 2 column headers, 3 filter bar, 4 + i = FilteredRecords[i]; column c
// (from 1) is VisibleColumns[c - 1]. Styles asked for a cell raise QueryCellStyleInfo.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Grouping;
using GroupingTable = Syncfusion.Grouping.Table;

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    // Several values are not in the library but the project names them.
    public enum GridColumnsMaxLengthStrategy
    {
        None, FirstNRecords, MaxLengthSummary, AllRecords, CalculateAllRecords, CalculateFirstNRecords, CellContent, Limit, UseFirstNAndLastRecords
    }

    [Flags]
    public enum GridListBoxSelectionColorOptions
    {
        None = 0, ApplySelectionColor = 1, DrawAlphablend = 2, InvertCells = 4, Default = 8, DisplayBlackOutline = 16, EntireRecord = 32,
        FocusAndNonFocusRowColRanges = 64, Highlight = 128, OfficeColor = 256, OnlyForActiveRecord = 512, StyleCellDescriptor = 1024,
        UseColorsOfTableControl = 2048, UseTableCoveredCellStyleInfo = 4096, UseTableRecordsSelectionColors = 8192
    }

    public enum GridListChangedInsertRemoveBehavior { InvalidateAll, InvalidateVisible, ScrollWithImmediateUpdate, EndEdit }

    /// <summary>Record cells are RecordFieldCell (even records) or AlternateRecordFieldCell (odd records).</summary>
    public enum GridTableCellType
    {
        None, Caption, ColumnHeaderCell, FilterBarCell, RecordFieldCell, AlternateRecordFieldCell, RecordField, QueryCell, DataCell, DataCaption
    }

    public class GridTableCellStyleInfoIdentity : GridStyleInfoIdentity
    {
        public GridColumnDescriptor Column { get; internal set; }
        public GridTable Table { get; internal set; }
        public GridTableCellType TableCellType { get; internal set; }
    }

    public class GridTableCellStyleInfo : GridStyleInfo
    {
        public GridTableCellStyleInfoIdentity TableCellIdentity { get; internal set; }
    }

    /// <summary>Style layers of a table or a column; record cells take AnyCell, AnyRecordFieldCell, RecordFieldCell in turn.</summary>
    public class GridAppearance
    {
        public GridTableCellStyleInfo AnyCell { get; } = new GridTableCellStyleInfo();
        public GridTableCellStyleInfo AnyHeaderCell { get; } = new GridTableCellStyleInfo();
        public GridTableCellStyleInfo AnyPreviewCell { get; } = new GridTableCellStyleInfo();
        public GridTableCellStyleInfo AnyRecordFieldCell { get; } = new GridTableCellStyleInfo();
        public GridTableCellStyleInfo ColumnHeaderCell { get; } = new GridTableCellStyleInfo();
        public GridTableCellStyleInfo FilterBarCell { get; } = new GridTableCellStyleInfo();
        public GridTableCellStyleInfo RecordFieldCell { get; } = new GridTableCellStyleInfo();

        internal void ApplyTo(GridStyleInfo style, GridTableCellType type)
        {
            style.MergeFrom(AnyCell);
            switch (type)
            {
                case GridTableCellType.ColumnHeaderCell:
                    style.MergeFrom(AnyHeaderCell);
                    style.MergeFrom(ColumnHeaderCell);
                    break;
                case GridTableCellType.FilterBarCell:
                    style.MergeFrom(FilterBarCell);
                    break;
                case GridTableCellType.RecordFieldCell:
                case GridTableCellType.AlternateRecordFieldCell:
                    style.MergeFrom(AnyRecordFieldCell);
                    style.MergeFrom(RecordFieldCell);
                    break;
            }
        }
    }

    public class GridColumnDescriptor
    {
        readonly GridTableDescriptor owner;
        string headerText;
        int width = 100;

        internal GridColumnDescriptor(GridTableDescriptor owner, string name)
        {
            this.owner = owner;
            Name = MappingName = name;
        }

        public string Name { get; }
        public string MappingName { get; }
        public bool AllowFilter { get; set; } = true;
        public GridAppearance Appearance { get; } = new GridAppearance();

        public string HeaderText
        {
            get { return headerText ?? Name; }
            set { headerText = value; owner.OnChanged(); }
        }

        public int Width
        {
            get { return width; }
            set { width = value; owner.OnChanged(); }
        }

        internal void SetWidthSilently(int value) { width = value; }
    }

    public class GridColumnDescriptorCollection : IEnumerable<GridColumnDescriptor>
    {
        internal readonly List<GridColumnDescriptor> Items = new List<GridColumnDescriptor>();

        public int Count { get { return Items.Count; } }
        public GridColumnDescriptor this[int index] { get { return Items[index]; } }
        public GridColumnDescriptor this[string name] { get { return Items.FirstOrDefault(c => c.Name == name); } }
        public int IndexOf(string name) { return Items.FindIndex(c => c.Name == name); }

        public IEnumerator<GridColumnDescriptor> GetEnumerator() { return Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class GridVisibleColumnDescriptor
    {
        internal GridVisibleColumnDescriptor(string name) { Name = name; }
        public string Name { get; }
    }

    /// <summary>The shown columns, in order; after binding, all columns of the table.</summary>
    public class GridVisibleColumnDescriptorCollection : IEnumerable<GridVisibleColumnDescriptor>
    {
        readonly GridTableDescriptor owner;
        internal readonly List<GridVisibleColumnDescriptor> Items = new List<GridVisibleColumnDescriptor>();

        internal GridVisibleColumnDescriptorCollection(GridTableDescriptor owner) { this.owner = owner; }

        public int Count { get { return Items.Count; } }
        public GridVisibleColumnDescriptor this[int index] { get { return Items[index]; } }
        public bool Contains(string name) { return Items.Any(v => v.Name == name); }

        public int Add(string name)
        {
            int i = Items.FindIndex(v => v.Name == name);
            if (i >= 0) return i;
            Items.Add(new GridVisibleColumnDescriptor(name));
            owner.OnChanged();
            return Items.Count - 1;
        }

        public void Remove(string name)
        {
            int i = Items.FindIndex(v => v.Name == name);
            if (i >= 0) RemoveAt(i);
        }

        public void RemoveAt(int index)
        {
            Items.RemoveAt(index);
            owner.OnChanged();
        }

        public void Move(int from, int to)
        {
            GridVisibleColumnDescriptor v = Items[from];
            Items.RemoveAt(from);
            Items.Insert(Math.Min(to, Items.Count), v);
            owner.OnChanged();
        }

        /// <summary>Shows every column again, in the table's order.</summary>
        public void Reset()
        {
            Items.Clear();
            foreach (GridColumnDescriptor c in owner.Columns) Items.Add(new GridVisibleColumnDescriptor(c.Name));
            owner.OnChanged();
        }

        public IEnumerator<GridVisibleColumnDescriptor> GetEnumerator() { return Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class GridStackedHeaderVisibleColumnDescriptor
    {
        public string Name { get; set; }
    }

    public class GridStackedHeaderVisibleColumnDescriptorCollection : List<GridStackedHeaderVisibleColumnDescriptor>
    {
        public new int Add(GridStackedHeaderVisibleColumnDescriptor item) { base.Add(item); return Count - 1; }
    }

    public class GridStackedHeaderDescriptor
    {
        public string Name { get; set; }
        public string HeaderText { get; set; }
        public GridAppearance Appearance { get; } = new GridAppearance();
        public GridStackedHeaderVisibleColumnDescriptorCollection VisibleColumns { get; } = new GridStackedHeaderVisibleColumnDescriptorCollection();
    }

    public class GridStackedHeaderDescriptorCollection : List<GridStackedHeaderDescriptor>
    {
        public new int Add(GridStackedHeaderDescriptor item) { base.Add(item); return Count - 1; }
    }

    public class GridStackedHeaderRowDescriptor
    {
        public string Name { get; set; }
        public GridStackedHeaderDescriptorCollection Headers { get; } = new GridStackedHeaderDescriptorCollection();
    }

    public class GridStackedHeaderRowDescriptorCollection : List<GridStackedHeaderRowDescriptor>
    {
        public new int Add(GridStackedHeaderRowDescriptor item) { base.Add(item); return Count - 1; }
    }

    public class GridTableDescriptor : TableDescriptor
    {
        List<GridColumnDescriptor> shown;

        internal GridTableDescriptor()
        {
            VisibleColumns = new GridVisibleColumnDescriptorCollection(this);
            Changed += (s, e) => shown = null;
        }

        /// <summary>
        /// Only stored in this stub; nothing reads it, so column widths never grow to fit their
        /// content, unlike Syncfusion, where setting it lets the grid size columns to their values.
        /// </summary>
        public bool AllowCalculateMaxColumnWidth { get; set; }
        public GridAppearance Appearance { get; } = new GridAppearance();
        public GridColumnDescriptorCollection Columns { get; } = new GridColumnDescriptorCollection();
        /// <summary>
        /// The stacked header rows are only stored in this stub and never drawn, unlike Syncfusion,
        /// which shows them as extra header rows above the column headers.
        /// </summary>
        public GridStackedHeaderRowDescriptorCollection StackedHeaderRows { get; } = new GridStackedHeaderRowDescriptorCollection();
        public GridVisibleColumnDescriptorCollection VisibleColumns { get; }

        /// <summary>The visible columns that exist, in display order.</summary>
        internal List<GridColumnDescriptor> ShownColumns
        {
            get
            {
                List<GridColumnDescriptor> s = shown;
                if (s == null)
                    shown = s = VisibleColumns.Items.Select(v => Columns[v.Name]).Where(c => c != null).ToList();
                return s;
            }
        }

        /// <summary>Takes the columns from a newly bound table unless it has the same columns as before.</summary>
        internal void Bind(DataTable table)
        {
            if (table == null) return;
            List<string> names = table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
            if (names.SequenceEqual(Columns.Items.Select(c => c.Name))) return;
            Columns.Items.Clear();
            foreach (string name in names) Columns.Items.Add(new GridColumnDescriptor(this, name));
            VisibleColumns.Reset();
        }
    }

    public class GridTable : Table
    {
        readonly GridGroupingControl grid;

        internal GridTable(GridTableDescriptor descriptor, GridGroupingControl grid) : base(descriptor) { this.grid = grid; }

        public GridAppearance Appearance { get { return grid.Appearance; } }
        public new GridTableDescriptor TableDescriptor { get { return (GridTableDescriptor)base.TableDescriptor; } }
    }

    public class GridTableModel : GridModel
    {
        internal GridTableModel(GridTable table) { Table = table; }
        public GridTable Table { get; }
    }

    public class GridEngine
    {
        internal GridEngine(GridTableDescriptor descriptor) { TableDescriptor = descriptor; }
        public GridTableDescriptor TableDescriptor { get; }
    }

    public class GridEngineFactoryBase { }

    public static class GridEngineFactory
    {
        public static GridEngineFactoryBase Factory { get; set; }
    }

    public class GridGroupOptionsStyleInfo
    {
        readonly GridGroupingControl grid;
        string captionText = "";
        bool showCaption = true, showFilterBar;

        internal GridGroupOptionsStyleInfo(GridGroupingControl grid) { this.grid = grid; }

        public string CaptionText
        {
            get { return captionText; }
            set { captionText = value ?? ""; grid.TableControl.RequestSync(); }
        }

        public bool ShowCaption
        {
            get { return showCaption; }
            set { showCaption = value; grid.TableControl.RequestSync(); }
        }

        /// <summary>Shows the filter bar row under the column headers.</summary>
        public bool ShowFilterBar
        {
            get { return showFilterBar; }
            set { showFilterBar = value; grid.TableControl.RequestSync(); }
        }

        public bool ShowAddNewRecordBeforeDetails { get; set; }
    }

    public class GridTableOptionsStyleInfo
    {
        public bool AllowDragColumns { get; set; }
        public bool AllowMultiColumnSort { get; set; }
        /// <summary>
        /// AllowSelection and the ListBoxSelection options are only stored in this stub and nothing
        /// reads them, unlike Syncfusion, where they decide whether and how records can be selected
        /// and how selected records are colored.
        /// </summary>
        public GridSelectionFlags AllowSelection { get; set; } = GridSelectionFlags.Any;
        public bool AllowSortColumns { get; set; } = true;
        public int ColumnHeaderRowHeight { get; set; }
        /// <summary>
        /// ColumnsMaxLengthFirstNRecords, ColumnsMaxLengthStrategy and DefaultColumnWidth are only
        /// stored; columns here start at the width of 100 set in GridColumnDescriptor, unlike
        /// Syncfusion, where these settings size the columns.
        /// </summary>
        public int ColumnsMaxLengthFirstNRecords { get; set; }
        public GridColumnsMaxLengthStrategy ColumnsMaxLengthStrategy { get; set; }
        public int DefaultColumnWidth { get; set; }
        public GridListBoxSelectionColorOptions ListBoxSelectionColorOptions { get; set; }
        public SelectionMode ListBoxSelectionMode { get; set; }
        public int RecordRowHeight { get; set; }
    }

    /// <summary>CurrentRecord (from 1) makes that filtered record current and scrolls to it.</summary>
    public class GridRecordNavigationBar
    {
        readonly GridGroupingControl grid;
        internal GridRecordNavigationBar(GridGroupingControl grid) { this.grid = grid; }

        public int CurrentRecord
        {
            get { Record r = grid.Table.CurrentRecord; return r == null ? 0 : grid.Table.Filtered.IndexOf(r) + 1; }
            set
            {
                List<Record> records = grid.Table.Filtered;
                if (records.Count > 0) records[Math.Max(0, Math.Min(records.Count, value) - 1)].SetCurrent();
            }
        }
    }

    public class GridRecordNavigationControl : Control { }

    public class GridTableCellStyleInfoEventArgs : EventArgs
    {
        internal GridTableCellStyleInfoEventArgs(GridTableCellStyleInfo style) { Style = style; }
        public GridTableCellStyleInfo Style { get; }
        public GridTableCellStyleInfoIdentity TableCellIdentity { get { return Style.TableCellIdentity; } }
    }
    public delegate void GridTableCellStyleInfoEventHandler(object sender, GridTableCellStyleInfoEventArgs e);

    public class FilterBarSelectedItemChangedEventArgs : EventArgs
    {
        internal FilterBarSelectedItemChangedEventArgs(GridColumnDescriptor column, object selectedText)
        {
            Column = column; SelectedText = selectedText;
        }
        public GridColumnDescriptor Column { get; }
        public object SelectedText { get; }
    }
    public delegate void FilterBarSelectedItemChangedEventHandler(object sender, FilterBarSelectedItemChangedEventArgs e);

    public class GridTableQueryCoveredRangeEventArgs : EventArgs
    {
        public int RowIndex { get; internal set; }
        public int ColIndex { get; internal set; }
        public GridTable Table { get; internal set; }
        public GridRangeInfo Range { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void GridTableQueryCoveredRangeEventHandler(object sender, GridTableQueryCoveredRangeEventArgs e);

    public class GridTableControlCellClickEventArgs : EventArgs { }
    public delegate void GridTableControlCellClickEventHandler(object sender, GridTableControlCellClickEventArgs e);
    public class GridTableControlCurrentCellInitializeControlTextEventArgs : EventArgs { }
    public class GridTableControlResizingColumnsEventArgs : EventArgs { }
    public delegate void GridTableControlResizingColumnsEventHandler(object sender, GridTableControlResizingColumnsEventArgs e);

    public class GridTableControlDrawCellDisplayTextEventArgs : EventArgs
    {
        public GridDrawCellDisplayTextEventArgs Inner { get; } = new GridDrawCellDisplayTextEventArgs();
    }
    public delegate void GridTableControlDrawCellDisplayTextEventHandler(object sender, GridTableControlDrawCellDisplayTextEventArgs e);

    /// <summary>The filter bar cell: its drop-down lists "(All)", "(Custom)", "(Empty)" when some value is empty, then the column's values.</summary>
    public class GridTableFilterBarCellModel : GridCellModelBase
    {
        public GridTableFilterBarCellModel(GridModel grid) : base(grid) { }

        public bool AllowDoubleClickChangeSelectedIndex { get; set; }
        public string SelectAllText { get; set; }
        public string SelectCustomText { get; set; }
        public string SelectEmptyText { get; set; }

        public override GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            return new GridTableFilterBarCellRenderer(control, this);
        }
    }

    public class GridTableFilterBarCellRenderer : GridCellRendererBase
    {
        internal List<object> ItemValues = new List<object>();
        internal bool HasEmptyItem;

        public GridTableFilterBarCellRenderer(GridControlBase grid, GridCellModelBase cellModel) : base(grid, cellModel) { }

        public ListBox ListBoxPart { get; } = new ListBox { IntegralHeight = false };

        internal void OnListBoxMouseUp(object sender, MouseEventArgs e) { ListBoxMouseUp(sender, e); }

        /// <summary>
        /// Applies the chosen item to the column: "(All)" drops the column's filters, a value filters the column on
        /// it, "(Empty)" on empty values; then raises FilterBarSelectedItemChanged. "(Custom)" is left to subclasses.
        /// </summary>
        protected virtual void ListBoxMouseUp(object sender, MouseEventArgs e)
        {
            int index = ListBoxPart.SelectedIndex;
            var tableControl = Grid as GridTableControl;
            GridTableCellStyleInfoIdentity id = ((GridTableCellStyleInfo)StyleInfo).TableCellIdentity;
            if (index < 0 || index == 1 || tableControl == null || id.Column == null) return;
            RecordFilterDescriptorCollection filters = id.Table.TableDescriptor.RecordFilters;
            for (int i = filters.Count - 1; i >= 0; i--)
                if (filters.ElementAt(i).Name == id.Column.Name) filters.RemoveAt(i);
            if (index >= 2)
            {
                object value = HasEmptyItem && index == 2 ? "" : ItemValues[index - (HasEmptyItem ? 3 : 2)];
                filters.Add(new RecordFilterDescriptor(id.Column.Name, new FilterCondition(FilterCompareOperator.Equals, value)));
            }
            tableControl.GroupingControl.OnFilterBarSelectedItemChanged(new FilterBarSelectedItemChangedEventArgs(id.Column, ListBoxPart.SelectedItem));
        }
    }

    /// <summary>Shows the grouping grid's rows: an optional filter bar row, then the filtered records.</summary>
    public class GridTableControl : GridControlBase
    {
        internal readonly GridGroupingControl GroupingControl;

        internal GridTableControl(GridGroupingControl grid, GridTableModel model) : base(model)
        {
            GroupingControl = grid;
        }

        public GridTable Table { get { return GroupingControl.Table; } }
        public GridTableDescriptor TableDescriptor { get { return GroupingControl.TableDescriptor; } }

        public GridTableCellStyleInfo GetTableViewStyleInfo(int rowIndex, int colIndex)
        {
            return GroupingControl.GetCellStyle(rowIndex, colIndex);
        }

        bool FilterBarShown { get { return GroupingControl.TopLevelGroupOptions.ShowFilterBar; } }

        internal override int FirstViewRow { get { return FilterBarShown ? GroupingTable.FirstRecordRow - 1 : GroupingTable.FirstRecordRow; } }
        internal override int ModelRowCount { get { return GroupingTable.FirstRecordRow - 1 + Table.Filtered.Count; } }
        internal override int ModelColCount { get { return TableDescriptor.ShownColumns.Count; } }
        internal override int ViewRowCount { get { return (FilterBarShown ? 1 : 0) + Table.Filtered.Count; } }

        internal override GridStyleInfo GetViewStyle(int rowIndex, int colIndex) { return GroupingControl.GetCellStyle(rowIndex, colIndex); }

        internal override void PushValue(int rowIndex, int colIndex, object value) { GroupingControl.PushValue(rowIndex, colIndex, value); }

        internal override void OnCurrentCellValidating(CancelEventArgs e)
        {
            base.OnCurrentCellValidating(e);
            GroupingControl.OnCurrentCellValidating(this, e);
        }

        internal override void OnViewCellClick(int rowIndex, int colIndex)
        {
            if (rowIndex == GroupingTable.FirstRecordRow - 1 && FilterBarShown) GroupingControl.ShowFilterBarList(colIndex);
            GroupingControl.OnTableControlCellClick();
        }

        internal override void OnViewHeaderClick(int colIndex, MouseButtons button)
        {
            List<GridColumnDescriptor> cols = TableDescriptor.ShownColumns;
            if (colIndex < 1 || colIndex > cols.Count) return;
            if (button == MouseButtons.Right)
            {
                GroupingControl.ShowFieldChooser();
                return;
            }
            if (button != MouseButtons.Left || !GroupingControl.TableOptions.AllowSortColumns) return;
            string name = cols[colIndex - 1].Name;
            SortColumnDescriptorCollection sorted = TableDescriptor.SortedColumns;
            bool ascending = sorted.Items.Any(s => s.Key == name && s.Value == ListSortDirection.Ascending);
            if (!GroupingControl.TableOptions.AllowMultiColumnSort || (ModifierKeys & Keys.Control) == 0) sorted.Items.Clear();
            sorted.Add(name, ascending ? ListSortDirection.Descending : ListSortDirection.Ascending);
        }

        /// <summary>Where AllowDragColumns is set, the dragged column takes the place of the one it is dropped on.</summary>
        internal override void OnViewHeaderDragged(int fromColIndex, int toColIndex)
        {
            List<GridColumnDescriptor> cols = TableDescriptor.ShownColumns;
            GridVisibleColumnDescriptorCollection visible = TableDescriptor.VisibleColumns;
            if (GroupingControl.TableOptions.AllowDragColumns)
                visible.Move(visible.Items.FindIndex(v => v.Name == cols[fromColIndex - 1].Name), visible.Items.FindIndex(v => v.Name == cols[toColIndex - 1].Name));
        }

        internal override void OnViewColumnWidthChanged(int colIndex, int width)
        {
            List<GridColumnDescriptor> cols = TableDescriptor.ShownColumns;
            if (colIndex >= 1 && colIndex <= cols.Count) cols[colIndex - 1].SetWidthSilently(width);
        }

        internal override void SetupColumns()
        {
            GridGroupingControl g = GroupingControl;
            List<GridColumnDescriptor> cols = TableDescriptor.ShownColumns;
            if (View.ColumnCount != cols.Count) View.ColumnCount = cols.Count;
            for (int i = 0; i < cols.Count; i++)
            {
                DataGridViewColumn col = View.Columns[i];
                col.HeaderText = cols[i].HeaderText;
                col.Width = Math.Max(col.MinimumWidth, cols[i].Width);
                col.SortMode = DataGridViewColumnSortMode.Programmatic;
                int s = TableDescriptor.SortedColumns.Items.FindIndex(k => k.Key == cols[i].Name);
                col.HeaderCell.SortGlyphDirection = s < 0 ? SortOrder.None
                    : TableDescriptor.SortedColumns.Items[s].Value == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending;
            }
            if (g.TableOptions.RecordRowHeight > 0) View.RowTemplate.Height = g.TableOptions.RecordRowHeight;
            if (g.TableOptions.ColumnHeaderRowHeight > 0) View.ColumnHeadersHeight = g.TableOptions.ColumnHeaderRowHeight;
            g.UpdateCaption();
        }

        internal override void OnCurrentCellMoved()
        {
            int i = CurrentCell.RowIndex - GroupingTable.FirstRecordRow;
            List<Record> records = Table.Filtered;
            Table.CurrentRecord = i >= 0 && i < records.Count ? records[i] : null;
        }

        internal override void AfterSync()
        {
            if (FilterBarShown && View.RowCount > 0) View.Rows[0].Frozen = true;
            List<Record> records = Table.Filtered;
            int current = Table.CurrentRecord == null ? -1 : records.IndexOf(Table.CurrentRecord);
            if (current >= 0) MoveCurrentCell(GroupingTable.FirstRecordRow + current, Math.Max(1, CurrentCell.ColIndex));
            else if (FilterBarShown && View.CurrentCell != null && View.CurrentCell.RowIndex == 0 && View.RowCount > 1 && !View.ContainsFocus)
                View.CurrentCell = View[View.CurrentCell.ColumnIndex, 1];
            View.ClearSelection();
            foreach (SelectedRecord s in Table.SelectedRecords.Items)
            {
                int i = records.IndexOf(s.Record);
                if (i >= 0) View.Rows[ViewRow(GroupingTable.FirstRecordRow + i)].Selected = true;
            }
        }

        internal override void GetPrintTable(List<string> headers, List<int> widths, List<string[]> rows)
        {
            List<GridColumnDescriptor> cols = TableDescriptor.ShownColumns;
            headers.AddRange(cols.Select(c => c.HeaderText));
            widths.AddRange(cols.Select(c => c.Width));
            int n = Table.Filtered.Count;
            for (int r = 0; r < n; r++)
            {
                var row = new string[cols.Count];
                for (int c = 0; c < cols.Count; c++) row[c] = GroupingControl.GetCellStyle(GroupingTable.FirstRecordRow + r, c + 1).Text;
                rows.Add(row);
            }
        }
    }

    /// <summary>A grid bound to a DataView or DataTable (DataSource). It works without being shown.</summary>
    public class GridGroupingControl : Control, ISupportInitialize
    {
        object dataSource;
        readonly Label caption;
        readonly GridTableFilterBarCellModel defaultFilterModel;

        public GridGroupingControl()
        {
            TableDescriptor = new GridTableDescriptor();
            Table = new GridTable(TableDescriptor, this);
            TableModel = new GridTableModel(Table);
            TableControl = new GridTableControl(this, TableModel) { Dock = DockStyle.Fill };
            Engine = new GridEngine(TableDescriptor);
            TopLevelGroupOptions = new GridGroupOptionsStyleInfo(this);
            RecordNavigationBar = new GridRecordNavigationBar(this);
            defaultFilterModel = new GridTableFilterBarCellModel(TableModel);
            caption = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 22, TextAlign = ContentAlignment.MiddleLeft, Visible = false };
            Controls.Add(TableControl);
            Controls.Add(caption);
            Table.Changed += (s, e) => TableControl.RequestSync();
            Table.SelectionChanged += (s, e) => TableControl.RequestSync();
            Table.CurrentRecordChanged += (s, e) =>
            {
                int i = Table.CurrentRecord == null ? -1 : Table.Filtered.IndexOf(Table.CurrentRecord);
                if (i >= 0) TableControl.MoveCurrentCell(GroupingTable.FirstRecordRow + i, Math.Max(1, TableControl.CurrentCell.ColIndex));
            };
        }

        /// <summary>A DataView or a DataTable (its DefaultView gives the records); null clears the grid.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                DataView view = value as DataView ?? (value as DataTable)?.DefaultView;
                if (view != null) TableDescriptor.Bind(view.Table);
                Table.View = view;
            }
        }

        public GridTable Table { get; }
        public GridTableDescriptor TableDescriptor { get; }
        public GridTableModel TableModel { get; }
        public GridTableControl TableControl { get; }
        public GridEngine Engine { get; }
        public GridAppearance Appearance { get { return TableDescriptor.Appearance; } }
        public GridGroupOptionsStyleInfo TopLevelGroupOptions { get; }
        public GridTableOptionsStyleInfo TableOptions { get; } = new GridTableOptionsStyleInfo();
        public GridRecordNavigationBar RecordNavigationBar { get; }
        /// <summary>
        /// An empty control with no navigation buttons in this stub, unlike Syncfusion's record
        /// navigation control.
        /// </summary>
        public GridRecordNavigationControl RecordNavigationControl { get; } = new GridRecordNavigationControl();

        /// <summary>
        /// From here to VerticalScrollTips, the properties only store their value and nothing in
        /// this stub reads them, unlike Syncfusion, where they change how the grid loads, redraws
        /// or looks.
        /// </summary>
        public bool AllowOptimizeLoadTime { get; set; }
        public EngineOptimizations AllowedOptimizations { get; set; }
        public int BlinkTime { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public bool CacheRecordValues { get; set; }
        public EngineCounters CounterLogic { get; set; }
        public GridListChangedInsertRemoveBehavior InsertRemoveBehavior { get; set; }
        public bool InvalidateAllWhenListChanged { get; set; }
        public bool OptimizeFilterPerformance { get; set; }
        public GridListChangedInsertRemoveBehavior SortPositionChangedBehavior { get; set; }
        public GridListChangedInsertRemoveBehavior SortPositionChangedBehaviorWithEndEdit { get; set; }
        public int UpdateDisplayFrequency { get; set; }
        public bool UseDefaultsForFasterDrawing { get; set; }
        public string VersionInfo { get; set; }
        public bool VerticalScrollTips { get; set; }

        public event CancelEventHandler CurrentCellValidating;
        public event FieldChooserShowingEventHandler FieldChooserShowing;
        public event FilterBarSelectedItemChangedEventHandler FilterBarSelectedItemChanged;
        public event GridTableCellStyleInfoEventHandler QueryCellStyleInfo;
        /// <summary>
        /// Never raised in this stub, so no cells are merged, unlike Syncfusion, which raises it so
        /// handlers can join cells into covered ranges.
        /// </summary>
        public event GridTableQueryCoveredRangeEventHandler QueryCoveredRange;
        public event GridTableControlCellClickEventHandler TableControlCellClick;
        /// <summary>
        /// Never raised in this stub, unlike Syncfusion, which raises it before drawing a cell's
        /// display text so handlers can change or draw that text.
        /// </summary>
        public event GridTableControlDrawCellDisplayTextEventHandler TableControlDrawCellDisplayText;
        /// <summary>
        /// Never raised in this stub, even when the user drags a column border, unlike Syncfusion,
        /// which raises it while columns are being resized.
        /// </summary>
        public event GridTableControlResizingColumnsEventHandler TableControlResizingColumns;

        public void BeginInit() { }
        public void EndInit() { }
        public void BeginUpdate() { TableControl.BeginUpdateView(); }
        /// <summary>
        /// The invalidate argument is ignored, so true and false end the update the same way here,
        /// unlike Syncfusion, where true also invalidates the grid so it repaints.
        /// </summary>
        public void EndUpdate(bool invalidate) { TableControl.EndUpdateView(); }

        public override void Refresh()
        {
            TableControl.Refresh();
            base.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Table.View = null;
            base.Dispose(disposing);
        }

        internal void OnCurrentCellValidating(GridTableControl sender, CancelEventArgs e) { CurrentCellValidating?.Invoke(sender, e); }
        internal void OnFilterBarSelectedItemChanged(FilterBarSelectedItemChangedEventArgs e) { FilterBarSelectedItemChanged?.Invoke(this, e); }
        internal void OnTableControlCellClick() { TableControlCellClick?.Invoke(this, new GridTableControlCellClickEventArgs()); }

        /// <summary>The style of grid cell (rowIndex, colIndex) after the appearance layers and QueryCellStyleInfo.</summary>
        internal GridTableCellStyleInfo GetCellStyle(int rowIndex, int colIndex)
        {
            List<GridColumnDescriptor> cols = TableDescriptor.ShownColumns;
            GridColumnDescriptor column = colIndex >= 1 && colIndex <= cols.Count ? cols[colIndex - 1] : null;
            int first = GroupingTable.FirstRecordRow;
            List<Record> records = Table.Filtered;
            Record record = rowIndex >= first && rowIndex - first < records.Count ? records[rowIndex - first] : null;
            GridTableCellType type = rowIndex <= 1 ? GridTableCellType.Caption
                : rowIndex == first - 2 ? GridTableCellType.ColumnHeaderCell
                : rowIndex == first - 1 ? GridTableCellType.FilterBarCell
                : (rowIndex - first) % 2 == 0 ? GridTableCellType.RecordFieldCell : GridTableCellType.AlternateRecordFieldCell;
            var style = new GridTableCellStyleInfo();
            style.TableCellIdentity = new GridTableCellStyleInfoIdentity
            {
                RowIndex = rowIndex, ColIndex = colIndex, Column = column, Table = Table, TableCellType = type
            };
            Appearance.ApplyTo(style, type);
            if (column != null) column.Appearance.ApplyTo(style, type);
            if (type == GridTableCellType.Caption) style.CellValue = TopLevelGroupOptions.CaptionText;
            else if (type == GridTableCellType.ColumnHeaderCell) style.CellValue = column?.HeaderText;
            else if (type == GridTableCellType.FilterBarCell)
            {
                style.CellValue = column == null ? "" : FilterText(column);
                style.ReadOnly = true;
            }
            else if (record != null && column != null) style.CellValue = record.GetValue(column.MappingName);
            QueryCellStyleInfo?.Invoke(this, new GridTableCellStyleInfoEventArgs(style));
            return style;
        }

        string FilterText(GridColumnDescriptor column)
        {
            RecordFilterDescriptor[] mine = TableDescriptor.RecordFilters.Where(d => d.Name == column.Name).ToArray();
            if (mine.Length == 0) return "";
            if (mine.Length == 1 && mine[0].Expression == null && mine[0].Conditions.Count == 1)
            {
                FilterCondition c = mine[0].Conditions.First();
                return c.CompareOperator == FilterCompareOperator.Equals ? Convert.ToString(c.CompareValue) : c.CompareOperator + " " + c.CompareValue;
            }
            return FilterBarText("FilterBarCustom", "Custom", null);
        }

        static string FilterBarText(string key, string fallback, string modelText)
        {
            if (modelText != null) return modelText;
            ILocalizationProvider provider = LocalizationProvider.Provider;
            string text = provider == null ? null : provider.GetLocalizedString(CultureInfo.CurrentUICulture, key, null);
            return "(" + (text ?? fallback) + ")";
        }

        internal void PushValue(int rowIndex, int colIndex, object value)
        {
            List<GridColumnDescriptor> cols = TableDescriptor.ShownColumns;
            int i = rowIndex - GroupingTable.FirstRecordRow;
            if (i < 0 || i >= Table.Filtered.Count || colIndex < 1 || colIndex > cols.Count) return;
            DataRowView row = Table.Filtered[i].Row;
            DataColumn column = row.DataView.Table.Columns[cols[colIndex - 1].MappingName];
            try
            {
                string text = value as string;
                if (text != null && column.DataType != typeof(string) && column.DataType != typeof(object))
                    value = text.Length == 0 ? DBNull.Value : Convert.ChangeType(text, column.DataType, CultureInfo.CurrentCulture);
                row[column.ColumnName] = value ?? DBNull.Value;
                row.EndEdit();
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException || ex is ArgumentException)
            {
                row.CancelEdit();
                MessageBox.Show(this, ex.Message);
            }
        }

        internal void UpdateCaption()
        {
            string text = TopLevelGroupOptions.ShowCaption ? GetCellStyle(1, 1).Text : "";
            caption.Text = text;
            caption.Visible = text.Length > 0;
        }

        /// <summary>Drops down the filter bar list of column colIndex, through the cell model registered for Appearance.FilterBarCell.CellType.</summary>
        internal void ShowFilterBarList(int colIndex)
        {
            List<GridColumnDescriptor> cols = TableDescriptor.ShownColumns;
            if (colIndex < 1 || colIndex > cols.Count || !cols[colIndex - 1].AllowFilter) return;
            GridColumnDescriptor column = cols[colIndex - 1];
            GridTableCellStyleInfo style = GetCellStyle(GroupingTable.FirstRecordRow - 1, colIndex);
            GridCellModelBase model = TableModel.CellModels.Find(style.CellType) ?? defaultFilterModel;
            var renderer = model.CreateRenderer(TableControl) as GridTableFilterBarCellRenderer;
            if (renderer == null) return;
            renderer.StyleInfo = style;
            var filterBarModel = model as GridTableFilterBarCellModel;
            ListBox list = renderer.ListBoxPart;
            list.Items.Add(FilterBarText("FilterBarAll", "All", filterBarModel?.SelectAllText));
            list.Items.Add(FilterBarText("FilterBarCustom", "Custom", filterBarModel?.SelectCustomText));
            var values = new SortedDictionary<string, object>(StringComparer.CurrentCultureIgnoreCase);
            foreach (Record r in Table.AllRecords)
            {
                object v = r.GetValue(column.MappingName);
                string s = v == null || v is DBNull ? "" : v.ToString();
                if (s.Length == 0) renderer.HasEmptyItem = true;
                else if (!values.ContainsKey(s)) values[s] = v;
            }
            if (renderer.HasEmptyItem) list.Items.Add(FilterBarText("FilterBarEmpty", "Empty", filterBarModel?.SelectEmptyText));
            foreach (KeyValuePair<string, object> kv in values)
            {
                list.Items.Add(kv.Key);
                renderer.ItemValues.Add(kv.Value);
            }
            DataGridView view = TableControl.View;
            Rectangle cell = view.GetCellDisplayRectangle(colIndex - 1, 0, false);
            list.Size = new Size(Math.Max(120, cell.Width), Math.Min(300, 4 + list.Items.Count * list.ItemHeight));
            list.MouseUp += (s, e) =>
            {
                if (list.SelectedIndex < 0) return;
                TableControl.CloseDropDown();
                renderer.OnListBoxMouseUp(s, e);
            };
            TableControl.ShowDropDown(list, cell);
        }

        /// <summary>Raises FieldChooserShowing; unless a handler cancels, lets the user tick the visible columns.</summary>
        internal void ShowFieldChooser()
        {
            if (!FieldChooserEnabled) return;
            var args = new FieldChooserShowingEventArgs();
            FieldChooserShowing?.Invoke(this, args);
            if (args.Cancel) return;
            using (var form = new Form { Text = "Field Chooser", FormBorderStyle = FormBorderStyle.SizableToolWindow, StartPosition = FormStartPosition.CenterParent, Size = new Size(260, 360) })
            {
                var list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
                foreach (GridColumnDescriptor c in TableDescriptor.Columns) list.Items.Add(c.HeaderText, TableDescriptor.VisibleColumns.Contains(c.Name));
                var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                form.Controls.Add(list);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                if (form.ShowDialog(this) != DialogResult.OK) return;
                for (int i = 0; i < TableDescriptor.Columns.Count; i++)
                {
                    string name = TableDescriptor.Columns[i].Name;
                    if (list.GetItemChecked(i)) TableDescriptor.VisibleColumns.Add(name);
                    else TableDescriptor.VisibleColumns.Remove(name);
                }
            }
        }

        /// <summary>Set by Syncfusion.GridHelperClasses.FieldChooser.</summary>
        internal bool FieldChooserEnabled;
    }
}
