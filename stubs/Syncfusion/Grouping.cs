// Stands in for Syncfusion.Grouping and Syncfusion.Collections (Syncfusion Essential Studio): the record engine
// behind the grouping grid. A Table reads the rows of the bound DataView in the view's order, sorts them by the
// descriptor's SortedColumns and keeps the records that meet every RecordFilters descriptor.
// Only the types and members the project calls are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace Syncfusion.Collections
{
    public class ListPropertyChangedEventArgs : EventArgs { }
}

namespace Syncfusion.Grouping
{
    // The Is* values are not in the library but the project names them; they compare like their plain twins.
    public enum FilterCompareOperator
    {
        Equals, NotEquals, GreaterThan, GreaterThanOrEqualTo, LessThan, LessThanOrEqualTo, Like, Match, Custom, ExpressionMatch,
        IsEqualTo, IsNotEqualTo, IsGreaterThan, IsGreaterThanOrEqualTo, IsLessThan, IsLessThanOrEqualTo
    }

    public enum FilterLogicalOperator { Or, And }

    public enum EngineCounters { All, FilteredRecords, YAmount, None, Default, Off }

    [Flags]
    public enum EngineOptimizations
    {
        None = 0, PassThroughSort = 1, VirtualMode = 2, FastRecordsInsertRemove = 4, MultilineRowHeights = 8, NotifyToParent = 16
    }

    public class TableEventArgs : EventArgs { }

    /// <summary>A row of the table as displayed: a record, or one of the rows above the records (caption, headers, filter bar).</summary>
    public class Element
    {
        internal Element() { }

        public virtual Record GetRecord() { return null; }

        public bool IsRecord() { return this is Record; }
    }

    public class Record : Element
    {
        readonly Table table;
        internal DataRowView Row;

        internal Record(Table table, DataRowView row) { this.table = table; Row = row; }

        public override Record GetRecord() { return this; }

        /// <summary>The bound list item: the DataRowView.</summary>
        public object GetData() { return Row; }

        public object GetValue(string fieldName) { return Row[fieldName]; }

        public object this[string fieldName] { get { return GetValue(fieldName); } }

        /// <summary>
        /// This always reports success here. In the library, SetCurrent can fail to move the
        /// current record and then returns false.
        /// </summary>
        public bool SetCurrent()
        {
            table.SetCurrentRecord(this);
            return true;
        }
    }

    public class FilterCondition
    {
        public FilterCondition(FilterCompareOperator compareOperator, object compareValue)
        {
            CompareOperator = compareOperator;
            CompareValue = compareValue;
        }

        public FilterCompareOperator CompareOperator { get; }
        public object CompareValue { get; }
    }

    public class FilterConditionCollection : IEnumerable<FilterCondition>
    {
        readonly List<FilterCondition> items = new List<FilterCondition>();
        readonly RecordFilterDescriptor owner;

        internal FilterConditionCollection(RecordFilterDescriptor owner) { this.owner = owner; }

        public int Count { get { return items.Count; } }

        public int Add(FilterCondition condition)
        {
            items.Add(condition);
            owner.OnChanged();
            return items.Count - 1;
        }

        public int Add(FilterCompareOperator compareOperator, object compareValue)
        {
            return Add(new FilterCondition(compareOperator, compareValue));
        }

        public void Clear()
        {
            items.Clear();
            owner.OnChanged();
        }

        public IEnumerator<FilterCondition> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>
    /// A filter on one field: its conditions joined by LogicalOperator; or a filter expression such as
    /// "[Col] = 'x' AND [Col2] >= '5'" added as text.
    /// </summary>
    public class RecordFilterDescriptor
    {
        string name;
        FilterLogicalOperator logicalOperator = FilterLogicalOperator.Or;
        internal RecordFilterDescriptorCollection Owner;
        internal string Expression;
        Func<Record, bool> expressionFilter;

        public RecordFilterDescriptor() { Conditions = new FilterConditionCollection(this); }

        public RecordFilterDescriptor(string name, params FilterCondition[] conditions) : this()
        {
            this.name = name;
            foreach (FilterCondition c in conditions) Conditions.Add(c);
        }

        internal RecordFilterDescriptor(string expression, Func<Record, bool> filter, string firstField) : this()
        {
            Expression = expression;
            expressionFilter = filter;
            name = firstField;
        }

        public string Name
        {
            get { return name; }
            set { name = value; OnChanged(); }
        }

        public FilterLogicalOperator LogicalOperator
        {
            get { return logicalOperator; }
            set { logicalOperator = value; OnChanged(); }
        }

        public FilterConditionCollection Conditions { get; }

        internal void OnChanged()
        {
            if (Owner != null) Owner.OnChanged();
        }

        internal bool Matches(Record record)
        {
            if (expressionFilter != null) return expressionFilter(record);
            if (Conditions.Count == 0 || string.IsNullOrEmpty(name) || !record.Row.DataView.Table.Columns.Contains(name)) return true;
            object value = record.GetValue(name);
            if (logicalOperator == FilterLogicalOperator.And)
                return Conditions.All(c => FilterEvaluator.Compare(value, c.CompareOperator, c.CompareValue));
            return Conditions.Any(c => FilterEvaluator.Compare(value, c.CompareOperator, c.CompareValue));
        }
    }

    /// <summary>The table's record filters: a record is shown when it meets every descriptor.</summary>
    public class RecordFilterDescriptorCollection : IEnumerable<RecordFilterDescriptor>
    {
        readonly List<RecordFilterDescriptor> items = new List<RecordFilterDescriptor>();
        readonly TableDescriptor owner;

        internal RecordFilterDescriptorCollection(TableDescriptor owner) { this.owner = owner; }

        public int Count { get { return items.Count; } }

        public int Add(RecordFilterDescriptor descriptor)
        {
            descriptor.Owner = this;
            items.Add(descriptor);
            OnChanged();
            return items.Count - 1;
        }

        /// <summary>Adds a filter expression, e.g. "[Col] = 'x' OR [Col] LIKE '*y*'"; IndexOf finds it by the same text.</summary>
        public int Add(string expression)
        {
            return Add(FilterEvaluator.Parse(expression));
        }

        public int IndexOf(string expression)
        {
            return items.FindIndex(d => d.Expression == expression);
        }

        public void RemoveAt(int index)
        {
            items[index].Owner = null;
            items.RemoveAt(index);
            OnChanged();
        }

        public void Clear()
        {
            foreach (RecordFilterDescriptor d in items) d.Owner = null;
            items.Clear();
            OnChanged();
        }

        internal void OnChanged() { owner.OnChanged(); }

        internal bool Matches(Record record)
        {
            foreach (RecordFilterDescriptor d in items)
                if (!d.Matches(record)) return false;
            return true;
        }

        public IEnumerator<RecordFilterDescriptor> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class SortColumnDescriptorCollection
    {
        internal readonly List<KeyValuePair<string, ListSortDirection>> Items = new List<KeyValuePair<string, ListSortDirection>>();
        readonly TableDescriptor owner;

        internal SortColumnDescriptorCollection(TableDescriptor owner) { this.owner = owner; }

        public int Add(string name, ListSortDirection direction)
        {
            Items.RemoveAll(i => i.Key == name);
            Items.Add(new KeyValuePair<string, ListSortDirection>(name, direction));
            owner.OnChanged();
            return Items.Count - 1;
        }

        public void Clear()
        {
            Items.Clear();
            owner.OnChanged();
        }
    }

    public class TableDescriptor
    {
        public TableDescriptor()
        {
            RecordFilters = new RecordFilterDescriptorCollection(this);
            SortedColumns = new SortColumnDescriptorCollection(this);
        }

        public RecordFilterDescriptorCollection RecordFilters { get; }
        public SortColumnDescriptorCollection SortedColumns { get; }

        public void ResetRecordFilters() { RecordFilters.Clear(); }
        public void ResetSortedColumns() { SortedColumns.Clear(); }

        /// <summary>Raised when filters, sort or columns change.</summary>
        internal event EventHandler Changed;
        internal void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>
    /// The records of the bound view. Records come in the view's order, stably sorted by SortedColumns;
    /// FilteredRecords are those meeting RecordFilters. DisplayElements index the rows as the grid numbers
    /// them: 0-3 are the rows above the records, record i of FilteredRecords is element 4 + i.
    /// </summary>
    public class Table
    {
        /// <summary>
        /// This stub always puts the same four rows above the records, so the first filtered record
        /// is always display element 4. In the library, the number of rows above the records
        /// depends on which caption, column header and filter bar rows the table shows.
        /// </summary>
        internal const int FirstRecordRow = 4;
        readonly TableDescriptor descriptor;
        DataView view;
        bool dirty = true;
        List<Record> records = new List<Record>();
        List<Record> filtered = new List<Record>();
        readonly Dictionary<DataRow, Record> recordOf = new Dictionary<DataRow, Record>();
        internal static readonly Element[] HeaderElements = { new Element(), new Element(), new Element(), new Element() };

        protected Table(TableDescriptor descriptor)
        {
            this.descriptor = descriptor;
            descriptor.Changed += (s, e) => Invalidate();
            Records = new RecordsInTableCollection(this);
            FilteredRecords = new FilteredRecordsInTableCollection(this);
            DisplayElements = new DisplayElementsInTableCollection(this);
            SelectedRecords = new SelectedRecordsCollection(this);
        }

        public TableDescriptor TableDescriptor { get { return descriptor; } }
        public RecordsInTableCollection Records { get; }
        public FilteredRecordsInTableCollection FilteredRecords { get; }
        public DisplayElementsInTableCollection DisplayElements { get; }
        public SelectedRecordsCollection SelectedRecords { get; }
        /// <summary>
        /// This is only stored; nothing in this stub reads it, so DisplayElements stay the same
        /// whichever value it holds. In the library, it changes how records appear among the
        /// display elements.
        /// </summary>
        public bool RecordsAsDisplayElements { get; set; }

        /// <summary>Set silently when the user moves the current cell; SetCurrentRecord also moves the grid's current cell.</summary>
        internal Record CurrentRecord { get; set; }

        /// <summary>Raised (possibly on a worker thread) when the records or their order may have changed.</summary>
        internal event EventHandler Changed;
        internal event EventHandler CurrentRecordChanged;
        internal event EventHandler SelectionChanged;

        internal DataView View
        {
            get { return view; }
            set
            {
                if (view != null) view.ListChanged -= ViewListChanged;
                view = value;
                if (view != null) view.ListChanged += ViewListChanged;
                lock (recordOf) recordOf.Clear();
                CurrentRecord = null;
                SelectedRecords.ClearSilently();
                Invalidate();
            }
        }

        void ViewListChanged(object sender, ListChangedEventArgs e) { Invalidate(); }

        internal void Invalidate()
        {
            dirty = true;
            Changed?.Invoke(this, EventArgs.Empty);
        }

        internal List<Record> AllRecords { get { Ensure(); return records; } }
        internal List<Record> Filtered { get { Ensure(); return filtered; } }

        void Ensure()
        {
            if (!dirty) return;
            lock (recordOf)
            {
                if (!dirty) return;
                dirty = false;
                var list = new List<Record>();
                if (view != null)
                {
                    foreach (DataRowView drv in view)
                    {
                        Record r;
                        if (!recordOf.TryGetValue(drv.Row, out r)) recordOf[drv.Row] = r = new Record(this, drv);
                        else r.Row = drv;
                        list.Add(r);
                    }
                    IOrderedEnumerable<Record> sorted = null;
                    foreach (var s in descriptor.SortedColumns.Items)
                    {
                        if (!view.Table.Columns.Contains(s.Key)) continue;
                        string name = s.Key;
                        Func<Record, object> key = r => r.GetValue(name);
                        bool desc = s.Value == ListSortDirection.Descending;
                        sorted = sorted == null
                            ? (desc ? list.OrderByDescending(key, FilterEvaluator.ValueComparer) : list.OrderBy(key, FilterEvaluator.ValueComparer))
                            : (desc ? sorted.ThenByDescending(key, FilterEvaluator.ValueComparer) : sorted.ThenBy(key, FilterEvaluator.ValueComparer));
                    }
                    if (sorted != null) list = sorted.ToList();
                }
                records = list;
                filtered = list.Where(descriptor.RecordFilters.Matches).ToList();
            }
        }

        internal void SetCurrentRecord(Record record)
        {
            CurrentRecord = record;
            CurrentRecordChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void OnSelectionChanged() { SelectionChanged?.Invoke(this, EventArgs.Empty); }
    }

    public class RecordsInTableCollectionBase : IEnumerable<Record>
    {
        internal readonly Table Table;
        readonly bool filteredOnly;

        internal RecordsInTableCollectionBase(Table table, bool filteredOnly)
        {
            Table = table;
            this.filteredOnly = filteredOnly;
        }

        List<Record> List { get { return filteredOnly ? Table.Filtered : Table.AllRecords; } }

        public int Count { get { return List.Count; } }
        public Record this[int index] { get { return List[index]; } }
        public int IndexOf(Record record) { return List.IndexOf(record); }

        public IEnumerator<Record> GetEnumerator() { return List.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class RecordsInTableCollection : RecordsInTableCollectionBase
    {
        internal RecordsInTableCollection(Table table) : base(table, false) { }
    }

    public class FilteredRecordsInTableCollection : RecordsInTableCollectionBase
    {
        internal FilteredRecordsInTableCollection(Table table) : base(table, true) { }
    }

    public class RuntimeElementsInTableCollection : IEnumerable<Element>
    {
        readonly Table table;

        internal RuntimeElementsInTableCollection(Table table) { this.table = table; }

        public Element this[int index]
        {
            // No group caption or group rows ever come between the records here, unlike the
            // library when the table is grouped, so index minus four is always the position in
            // FilteredRecords.
            get { return index < Table.FirstRecordRow ? Table.HeaderElements[index] : table.Filtered[index - Table.FirstRecordRow]; }
        }

        public IEnumerator<Element> GetEnumerator()
        {
            return Table.HeaderElements.Concat(table.Filtered.Cast<Element>()).GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class DisplayElementsInTableCollection : RuntimeElementsInTableCollection
    {
        internal DisplayElementsInTableCollection(Table table) : base(table) { }
    }

    public class SelectedRecord
    {
        internal SelectedRecord(Record record) { Record = record; }
        public Record Record { get; }
    }

    public class SelectedRecordsCollection : IEnumerable<SelectedRecord>
    {
        readonly Table table;
        internal readonly List<SelectedRecord> Items = new List<SelectedRecord>();

        internal SelectedRecordsCollection(Table table) { this.table = table; }
        public SelectedRecord this[int index] { get { return Items[index]; } }

        public void Add(Record record)
        {
            if (record == null || Items.Any(s => s.Record == record)) return;
            Items.Add(new SelectedRecord(record));
            table.OnSelectionChanged();
        }

        public void Clear()
        {
            Items.Clear();
            table.OnSelectionChanged();
        }

        internal void ClearSilently() { Items.Clear(); }

        public IEnumerator<SelectedRecord> GetEnumerator() { return Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
