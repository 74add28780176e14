// Stands in for Syncfusion.Windows.Forms.Grid (Syncfusion Essential Studio): cell styles, the grid model, the
// current cell, cell model/renderer bases and the grid controls, with only the members the project calls.
// A grid control shows its cells through a hosted DataGridView in virtual mode: every shown cell is asked from
// the grid (GridControl raises QueryRowCount / QueryColCount / QueryCellInfo), edits are validated through
// CurrentCellValidating and written back.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Grid
{
    public enum GridCellActivateAction { None, SetCurrent, SelectAll, PositionCaret, ClickOnCell, DblClickOnCell }
    public enum GridHorizontalAlignment { Left, Center, Right }
    public enum GridRefreshCurrentCellBehavior { None, AlwaysRecreateTableControl, NoClear }
    [Flags]
    public enum GridSelectionFlags { None = 0, Row = 1, Column = 2, Table = 4, Cell = 8, Multiple = 16, Shift = 32, Keyboard = 64, AlphaBlend = 128, Any = 255 }
    public enum GridSerializeCellsBehavior { SerializeAll, SerializeDataOnly }
    public enum GridShowCurrentCellBorder { AlwaysVisible, GotFocus, GrayWhenLostFocus, HideAlways, WhenGridActive }

    public static class GridCellTypeName
    {
        public const string ComboBox = "ComboBox";
    }

    public class GridFontInfo
    {
        public bool Bold { get; set; }
        public string Facename { get; set; } = Control.DefaultFont.Name;
        public bool Italic { get; set; }
        public float Size { get; set; } = Control.DefaultFont.Size;
        public bool Underline { get; set; }
        internal GridFontInfo Clone() { return (GridFontInfo)MemberwiseClone(); }
    }

    public class GridMarginsInfo
    {
        public int Left { get; set; }
        public int Right { get; set; }
    }

    /// <summary>A cell's style. Only the values set on it are kept, so styles layer: a later layer overrides what it sets.</summary>
    public class GridStyleInfo
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        T Get<T>(string key, T fallback = default(T))
        {
            object v;
            return Values.TryGetValue(key, out v) ? (T)v : fallback;
        }

        void Set(string key, object value) { Values[key] = value; }

        public bool AutoSize { get { return Get<bool>("AutoSize"); } set { Set("AutoSize", value); } }
        public Color BackColor { get { return Get("BackColor", Color.Empty); } set { Set("BackColor", value); } }
        public string BaseStyle { get { return Get<string>("BaseStyle"); } set { Set("BaseStyle", value); } }
        public string CellType { get { return Get<string>("CellType"); } set { Set("CellType", value); } }
        public object CellValue { get { return Get<object>("CellValue"); } set { Set("CellValue", value); } }
        public StringCollection ChoiceList { get { return Get<StringCollection>("ChoiceList"); } set { Set("ChoiceList", value); } }
        public GridHorizontalAlignment HorizontalAlignment { get { return Get("HorizontalAlignment", GridHorizontalAlignment.Left); } set { Set("HorizontalAlignment", value); } }
        public int ImageIndex { get { return Get("ImageIndex", -1); } set { Set("ImageIndex", value); } }
        public ImageList ImageList { get { return Get<ImageList>("ImageList"); } set { Set("ImageList", value); } }
        public BrushInfo Interior { get { return Get<BrushInfo>("Interior"); } set { Set("Interior", value); } }
        public bool ReadOnly { get { return Get<bool>("ReadOnly"); } set { Set("ReadOnly", value); } }
        public Color TextColor { get { return Get("TextColor", Color.Empty); } set { Set("TextColor", value); } }
        public bool WrapText { get { return Get<bool>("WrapText"); } set { Set("WrapText", value); } }

        /// <summary>The cell value as text; setting it sets the value.</summary>
        public string Text
        {
            // Text here is CellValue.ToString(), and setting it stores the string itself.
            // Syncfusion formats Text and parses it through the style's Format and CellValueType.
            get { object v = CellValue; return v == null ? "" : v.ToString(); }
            set { CellValue = value; }
        }

        public GridFontInfo Font
        {
            get
            {
                GridFontInfo f = Get<GridFontInfo>("Font");
                if (f == null) Set("Font", f = new GridFontInfo());
                return f;
            }
        }

        public GridMarginsInfo TextMargins
        {
            get
            {
                GridMarginsInfo m = Get<GridMarginsInfo>("TextMargins");
                if (m == null) Set("TextMargins", m = new GridMarginsInfo());
                return m;
            }
        }

        internal void MergeFrom(GridStyleInfo other)
        {
            if (other == null) return;
            foreach (KeyValuePair<string, object> kv in other.Values)
                Values[kv.Key] = kv.Value is GridFontInfo ? ((GridFontInfo)kv.Value).Clone() : kv.Value;
        }

        /// <summary>Back colour, taken from Interior when only that was set.</summary>
        internal Color EffectiveBackColor
        {
            get { return BackColor.IsEmpty && Interior != null ? Interior.BackColor : BackColor; }
        }
    }

    public class GridStyleInfoIdentity
    {
        public int RowIndex { get; internal set; }
        public int ColIndex { get; internal set; }
    }

    public class GridBaseStyle
    {
        public string Name { get; set; }
        public GridStyleInfo StyleInfo { get; } = new GridStyleInfo();
    }

    public class GridBaseStylesMap
    {
        internal readonly List<GridBaseStyle> Styles = new List<GridBaseStyle>();
        /// <summary>
        /// Base styles are only stored in this stub. No cell takes settings from them, even when
        /// its BaseStyle names one. In Syncfusion, a cell whose BaseStyle names a base style
        /// inherits that style's settings.
        /// </summary>
        public void AddRange(GridBaseStyle[] styles) { Styles.AddRange(styles); }
    }

    public class GridColWidth
    {
        public GridColWidth(int index, int width) { Index = index; Width = width; }
        public int Index { get; }
        public int Width { get; }
    }

    public class GridColWidthCollection
    {
        readonly GridControlBase grid;
        internal readonly Dictionary<int, int> Widths = new Dictionary<int, int>();

        internal GridColWidthCollection(GridControlBase grid) { this.grid = grid; }

        public int Add(GridColWidth entry)
        {
            Widths[entry.Index] = entry.Width;
            grid.RequestSync();
            return Widths.Count - 1;
        }
    }

    public class GridRangeInfo
    {
        internal enum Kind { Cells, Rows, Cols, Table }
        internal Kind RangeKind;
        internal int Top, Left, Bottom, Right;

        GridRangeInfo(Kind kind, int top, int left, int bottom, int right)
        {
            RangeKind = kind; Top = top; Left = left; Bottom = bottom; Right = right;
        }

        public static GridRangeInfo Cells(int top, int left, int bottom, int right) { return new GridRangeInfo(Kind.Cells, top, left, bottom, right); }
        public static GridRangeInfo Col(int col) { return new GridRangeInfo(Kind.Cols, 0, col, 0, col); }
        public static GridRangeInfo Rows(int top, int bottom) { return new GridRangeInfo(Kind.Rows, top, 0, bottom, 0); }
        public static GridRangeInfo Table() { return new GridRangeInfo(Kind.Table, 0, 0, 0, 0); }
    }

    public class GridModelOptions
    {
        /// <summary>
        /// Both options are stored without effect in this stub. In Syncfusion they decide how the
        /// current cell is refreshed and when its border is drawn.
        /// </summary>
        public GridRefreshCurrentCellBehavior RefreshCurrentCellBehavior { get; set; }
        public GridShowCurrentCellBorder ShowCurrentCellBorderBehavior { get; set; }
    }

    public class GridModelRowColOperations
    {
        readonly GridModel model;
        int frozen;
        internal GridModelRowColOperations(GridModel model) { this.model = model; }

        /// <summary>Columns 1..FrozenCount stay in place when the grid scrolls sideways.</summary>
        public int FrozenCount
        {
            get { return frozen; }
            set { frozen = value; if (model.Grid != null) model.Grid.RequestSync(); }
        }
    }

    public class GridModelRowColSizeIndexer
    {
        readonly GridModel model;
        readonly bool rows;
        internal GridModelRowColSizeIndexer(GridModel model, bool rows) { this.model = model; this.rows = rows; }

        /// <summary>
        /// The range is ignored in this stub: every displayed row, or every displayed column, of
        /// the hosted view is fitted. Syncfusion fits only the rows or columns inside the given
        /// range.
        /// </summary>
        public void ResizeToFit(GridRangeInfo range)
        {
            if (model.Grid != null) model.Grid.ResizeToFit(rows);
        }
    }

    public class GridModelSelections
    {
        readonly GridModel model;
        internal GridModelSelections(GridModel model) { this.model = model; }

        public void SelectRange(GridRangeInfo range, bool select)
        {
            if (model.Grid != null) model.Grid.SelectRange(range, select);
        }
    }

    public class GridProperties
    {
        readonly GridControlBase grid;
        bool rowHeaders = true;
        internal GridProperties(GridControlBase grid) { this.grid = grid; }

        /// <summary>
        /// MarkColHeader and MarkRowHeader are stored without effect here. In Syncfusion they
        /// highlight the headers of the current cell's column and row.
        /// </summary>
        public bool MarkColHeader { get; set; }
        public bool MarkRowHeader { get; set; }
        public bool RowHeaders
        {
            get { return rowHeaders; }
            set { rowHeaders = value; grid.View.RowHeadersVisible = value; }
        }
    }

    public class GridCellModelCollection
    {
        readonly Dictionary<string, GridCellModelBase> models = new Dictionary<string, GridCellModelBase>();

        public void Add(string name, GridCellModelBase model) { models[name] = model; }

        internal GridCellModelBase Find(string name)
        {
            GridCellModelBase m;
            return name != null && models.TryGetValue(name, out m) ? m : null;
        }
    }

    public class GridModel
    {
        internal GridControlBase Grid;

        public GridModel()
        {
            Cols = new GridModelRowColOperations(this);
            RowHeights = new GridModelRowColSizeIndexer(this, true);
            Selections = new GridModelSelections(this);
        }

        public GridCellModelCollection CellModels { get; } = new GridCellModelCollection();
        public GridModelOptions Options { get; } = new GridModelOptions();
        public GridModelRowColOperations Cols { get; }
        public GridModelRowColSizeIndexer RowHeights { get; }
        public GridModelSelections Selections { get; }

        /// <summary>Index of the last row / column (row 0 and column 0 are headers).</summary>
        public int RowCount { get { return Grid == null ? 0 : Grid.ModelRowCount; } }
        public int ColCount { get { return Grid == null ? 0 : Grid.ModelColCount; } }
    }

    public class GridCellModelBase
    {
        public GridCellModelBase(GridModel grid) { Model = grid; }

        public GridModel Model { get; }
        /// <summary>
        /// AllowFloating and AllowMerging are stored without effect in this stub. In Syncfusion,
        /// AllowFloating lets text flow into empty neighbouring cells, and AllowMerging lets
        /// neighbouring cells with equal values merge.
        /// </summary>
        public bool AllowFloating { get; set; }
        public bool AllowMerging { get; set; }
        public BindingContext BindingContext { get; set; }
        public Size ButtonBarSize { get; set; }
        public bool ForceCoveredCellFullBounds { get; set; }
        public bool SupportsChoiceList { get; set; }

        public virtual GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            return new GridCellRendererBase(control, this);
        }
    }

    public class GridCellRendererBase
    {
        public GridCellRendererBase(GridControlBase grid, GridCellModelBase cellModel)
        {
            Grid = grid;
            Model = cellModel;
        }

        public GridControlBase Grid { get; }
        public GridCellModelBase Model { get; }
        public GridStyleInfo StyleInfo { get; internal set; }

        /// <summary>The text in the current cell's editor (the value about to be saved).</summary>
        public string ControlText
        {
            get { return Grid.ControlText; }
            set { Grid.ControlText = value; }
        }
    }

    public class GridCurrentCell
    {
        internal string PendingError;

        internal GridCurrentCell(GridControlBase grid) { Renderer = new GridCellRendererBase(grid, null); }

        public int RowIndex { get; internal set; }
        public int ColIndex { get; internal set; }
        public GridCellRendererBase Renderer { get; }
        public bool ShowErrorIcon { get; set; } = true;
        public bool ShowErrorMessageBox { get; set; } = true;
        public string ValidationErrorText { get; set; } = "";

        /// <summary>Marks the edit being validated as invalid: it is not saved and the text is shown.</summary>
        public void SetError(string text)
        {
            PendingError = text;
            ValidationErrorText = text;
        }
    }

    public class GridCurrentCellActivatingEventArgs : EventArgs { }
    public class GridRowColSizeEventArgs : EventArgs { }
    /// <summary>
    /// This is an empty class in this stub. Syncfusion's GridFilterBar wires a row of filter
    /// drop-downs into a grid.
    /// </summary>
    public class GridFilterBar { }

    public class GridDrawCellDisplayTextEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
        public Rectangle ClipBounds { get; internal set; }
        public Graphics Graphics { get; internal set; }
        public GridStyleInfo Style { get; internal set; }
    }

    public class GridQueryCellInfoEventArgs : EventArgs
    {
        internal GridQueryCellInfoEventArgs(int rowIndex, int colIndex, GridStyleInfo style)
        {
            RowIndex = rowIndex; ColIndex = colIndex; Style = style;
        }

        public int RowIndex { get; }
        public int ColIndex { get; }
        public GridStyleInfo Style { get; }
        public bool Handled { get; set; }
    }
    public delegate void GridQueryCellInfoEventHandler(object sender, GridQueryCellInfoEventArgs e);

    public class GridRowColCountEventArgs : EventArgs
    {
        internal GridRowColCountEventArgs(int count) { Count = count; }
        public int Count { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void GridRowColCountEventHandler(object sender, GridRowColCountEventArgs e);

    public class FieldChooserShowingEventArgs : CancelEventArgs { }
    public delegate void FieldChooserShowingEventHandler(object sender, FieldChooserShowingEventArgs e);

    /// <summary>
    /// Base of the grid controls. Grid row r / column c (row 0 and column 0 are headers) are shown in row
    /// r - FirstViewRow / column c - 1 of the hosted DataGridView; the subclass says what each cell holds.
    /// The view is refreshed on the UI thread after any change, and only once the control has a handle.
    /// </summary>
    public class GridControlBase : Control, ISupportInitialize
    {
        internal readonly DataGridView View;
        internal readonly GridModel Model;
        bool needSync = true, syncPending, syncing;
        int updateDepth;
        GridStyleInfo lastStyle;
        int lastRow = -1, lastCol = -1, pressedHeader = -1;
        string editText, pushOverride;
        ToolStripDropDown dropDown, closedDropDown;

        internal GridControlBase(GridModel model)
        {
            Model = model;
            model.Grid = this;
            View = new BufferedGridView
            {
                Dock = DockStyle.Fill,
                VirtualMode = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                SelectionMode = DataGridViewSelectionMode.RowHeaderSelect,
                RowHeadersWidth = 24,
                BackgroundColor = SystemColors.Window,
            };
            Controls.Add(View);
            CurrentCell = new GridCurrentCell(this);

            View.CellValueNeeded += (s, e) => { lastStyle = null; e.Value = StyleAt(e.RowIndex, e.ColumnIndex).Text; };
            View.CellFormatting += ViewCellFormatting;
            View.CellPainting += ViewCellPainting;
            View.CellBeginEdit += ViewCellBeginEdit;
            View.CellValidating += ViewCellValidating;
            View.CellValuePushed += (s, e) =>
            {
                PushValue(GridRow(e.RowIndex), e.ColumnIndex + 1, pushOverride ?? e.Value);
                pushOverride = null;
            };
            View.CellEndEdit += (s, e) => { editText = null; };
            View.CurrentCellChanged += (s, e) =>
            {
                if (View.CurrentCell == null || syncing) return;
                CurrentCell.RowIndex = GridRow(View.CurrentCell.RowIndex);
                CurrentCell.ColIndex = View.CurrentCell.ColumnIndex + 1;
                OnCurrentCellMoved();
            };
            View.CellClick += (s, e) => { if (e.RowIndex >= 0) OnViewCellClick(GridRow(e.RowIndex), e.ColumnIndex + 1); };
            View.CellDoubleClick += (s, e) =>
            {
                if (e.RowIndex >= 0) CurrentCellControlDoubleClick?.Invoke(this, new ControlEventArgs(View));
            };
            // A left-button press on one header and release on another (Mono's DataGridView does not order columns itself) drags the column there.
            View.MouseDown += (s, e) => { DataGridView.HitTestInfo hit = View.HitTest(e.X, e.Y); pressedHeader = hit.Type == DataGridViewHitTestType.ColumnHeader ? hit.ColumnIndex : -1; };
            View.ColumnHeaderMouseClick += (s, e) =>
            {
                if (e.Button == MouseButtons.Left && pressedHeader >= 0 && pressedHeader != e.ColumnIndex) OnViewHeaderDragged(pressedHeader + 1, e.ColumnIndex + 1);
                else OnViewHeaderClick(e.ColumnIndex + 1, e.Button);
            };
            View.ColumnWidthChanged += (s, e) => { if (!syncing) OnViewColumnWidthChanged(e.Column.Index + 1, e.Column.Width); };
            View.DataError += (s, e) => e.ThrowException = false;
        }

        public GridCurrentCell CurrentCell { get; }
        /// <summary>
        /// These scrolling and theme settings are stored without effect on the hosted DataGridView.
        /// In Syncfusion, HScrollPixel and VScrollPixel scroll by pixels instead of whole columns
        /// or rows, the thumb-track settings scroll while the scroll thumb is dragged, and
        /// ThemesEnabled draws with visual styles.
        /// </summary>
        public bool HScrollPixel { get; set; }
        public bool HorizontalThumbTrack { get; set; }
        public GridShowCurrentCellBorder ShowCurrentCellBorderBehavior { get; set; }
        public bool SmoothMouseWheelScrolling { get; set; }
        public bool ThemesEnabled { get; set; }
        public bool UseRightToLeftCompatibleTextBox { get; set; }
        public bool VScrollPixel { get; set; }
        public bool VerticalThumbTrack { get; set; }

        public event ControlEventHandler CurrentCellControlDoubleClick;
        public event CancelEventHandler CurrentCellValidating;

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Forgets what was shown and asks the grid for every cell again.</summary>
        public void ResetVolatileData() { RequestSync(); }

        public override void Refresh()
        {
            needSync = true;
            SyncNow();
            base.Refresh();
        }

        // ---- what the subclass shows ----
        internal virtual int FirstViewRow { get { return 1; } }
        internal virtual int ModelRowCount { get { return 0; } }
        internal virtual int ModelColCount { get { return 0; } }
        internal virtual int ViewRowCount { get { return ModelRowCount; } }
        internal virtual void SetupColumns() { }
        internal virtual GridStyleInfo GetViewStyle(int rowIndex, int colIndex) { return new GridStyleInfo(); }
        internal virtual void PushValue(int rowIndex, int colIndex, object value) { }
        internal virtual void OnViewCellClick(int rowIndex, int colIndex) { }
        internal virtual void OnViewHeaderClick(int colIndex, MouseButtons button) { }
        internal virtual void OnViewHeaderDragged(int fromColIndex, int toColIndex) { }
        internal virtual void OnViewColumnWidthChanged(int colIndex, int width) { }
        internal virtual void OnCurrentCellMoved() { }
        internal virtual void AfterSync() { }

        /// <summary>Column headers, widths and rows of cell texts, as printed.</summary>
        internal virtual void GetPrintTable(List<string> headers, List<int> widths, List<string[]> rows) { }

        internal virtual void OnCurrentCellValidating(CancelEventArgs e)
        {
            CurrentCellValidating?.Invoke(this, e);
        }

        internal int GridRow(int viewRow) { return viewRow + FirstViewRow; }
        internal int ViewRow(int gridRow) { return gridRow - FirstViewRow; }

        GridStyleInfo StyleAt(int viewRow, int viewCol)
        {
            if (lastStyle == null || viewRow != lastRow || viewCol != lastCol)
            {
                lastStyle = GetViewStyle(GridRow(viewRow), viewCol + 1);
                lastRow = viewRow;
                lastCol = viewCol;
            }
            return lastStyle;
        }

        void ViewCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            GridStyleInfo st = StyleAt(e.RowIndex, e.ColumnIndex);
            Color back = st.EffectiveBackColor;
            if (!back.IsEmpty) e.CellStyle.BackColor = back;
            if (!st.TextColor.IsEmpty) e.CellStyle.ForeColor = st.TextColor;
            e.CellStyle.Alignment = st.HorizontalAlignment == GridHorizontalAlignment.Center ? DataGridViewContentAlignment.MiddleCenter
                : st.HorizontalAlignment == GridHorizontalAlignment.Right ? DataGridViewContentAlignment.MiddleRight
                : DataGridViewContentAlignment.MiddleLeft;
            if (st.WrapText) e.CellStyle.WrapMode = DataGridViewTriState.True;
        }

        void ViewCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            GridStyleInfo st = StyleAt(e.RowIndex, e.ColumnIndex);
            if (st.ImageList == null || st.ImageIndex < 0 || st.ImageIndex >= st.ImageList.Images.Count) return;
            e.Paint(e.CellBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
            Image img = st.ImageList.Images[st.ImageIndex];
            e.Graphics.DrawImage(img, e.CellBounds.X + 2, e.CellBounds.Y + (e.CellBounds.Height - img.Height) / 2);
            var textBounds = new Rectangle(e.CellBounds.X + img.Width + 4, e.CellBounds.Y, Math.Max(0, e.CellBounds.Width - img.Width - 4), e.CellBounds.Height);
            TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font, textBounds, e.CellStyle.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            e.Handled = true;
        }

        void ViewCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            lastStyle = null;
            GridStyleInfo st = StyleAt(e.RowIndex, e.ColumnIndex);
            if (st.ReadOnly) { e.Cancel = true; return; }
            if (st.CellType == GridCellTypeName.ComboBox && st.ChoiceList != null)
            {
                e.Cancel = true;
                int row = GridRow(e.RowIndex), col = e.ColumnIndex + 1;
                var choices = new string[st.ChoiceList.Count];
                st.ChoiceList.CopyTo(choices, 0);
                var list = new ListBox { IntegralHeight = false, Width = View.Columns[e.ColumnIndex].Width, Height = Math.Min(200, 4 + choices.Length * 16) };
                list.Items.AddRange(choices);
                list.MouseUp += (s2, e2) =>
                {
                    if (list.SelectedItem == null) return;
                    CloseDropDown();
                    editText = list.SelectedItem.ToString();
                    if (ValidateEdit()) PushValue(row, col, editText);
                    editText = null;
                    View.InvalidateRow(e.RowIndex);
                };
                ShowDropDown(list, View.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false));
            }
        }

        void ViewCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (!View.IsCurrentCellInEditMode) return;
            editText = Convert.ToString(e.FormattedValue);
            string before = editText;
            if (!ValidateEdit()) { e.Cancel = true; return; }
            if (editText != before) pushOverride = editText;
        }

        /// <summary>Raises CurrentCellValidating for the edit in progress; false when a handler cancels or calls SetError.</summary>
        bool ValidateEdit()
        {
            CurrentCell.PendingError = null;
            var args = new CancelEventArgs();
            OnCurrentCellValidating(args);
            string error = CurrentCell.PendingError;
            DataGridViewCell cell = View.CurrentCell;
            if (!args.Cancel && error == null)
            {
                if (cell != null) cell.ErrorText = "";
                return true;
            }
            if (error != null)
            {
                if (CurrentCell.ShowErrorIcon && cell != null) cell.ErrorText = error;
                if (CurrentCell.ShowErrorMessageBox) MessageBox.Show(this, error);
            }
            return false;
        }

        internal string ControlText
        {
            get
            {
                if (editText != null) return editText;
                if (View.EditingControl != null) return View.EditingControl.Text;
                return View.CurrentCell == null ? "" : Convert.ToString(View.CurrentCell.FormattedValue);
            }
            set
            {
                editText = value;
                if (View.EditingControl != null) View.EditingControl.Text = value;
            }
        }

        internal void ShowDropDown(Control content, Rectangle cellBounds)
        {
            CloseDropDown();
            dropDown = new ToolStripDropDown { Padding = Padding.Empty };
            dropDown.Items.Add(new ToolStripControlHost(content) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = content.Size });
            dropDown.Show(View, new Point(cellBounds.Left, cellBounds.Bottom));
            closedDropDown?.Dispose();
            content.Focus();
        }

        /// <summary>Closes the drop-down; Mono's message loop keeps it as its keyboard capture, so it is disposed once the next one is shown.</summary>
        internal void CloseDropDown()
        {
            if (dropDown == null) return;
            dropDown.Close();
            closedDropDown = dropDown;
            dropDown = null;
        }

        // ---- keeping the view in step ----
        internal void BeginUpdateView() { updateDepth++; }

        internal void EndUpdateView()
        {
            if (updateDepth > 0) updateDepth--;
            RequestSync();
        }

        internal void RequestSync()
        {
            needSync = true;
            lastStyle = null;
            if (updateDepth > 0 || syncPending || !IsHandleCreated) return;
            syncPending = true;
            try { BeginInvoke(new Action(SyncNow)); }
            catch (InvalidOperationException) { syncPending = false; }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            needSync = true;
            SyncNow();
        }

        internal void SyncNow()
        {
            syncPending = false;
            if (!needSync || updateDepth > 0 || IsDisposed || syncing) return;
            needSync = false;
            lastStyle = null;
            syncing = true;
            try
            {
                SetupColumns();
                int frozen = Model.Cols.FrozenCount;
                for (int i = 0; i < View.ColumnCount; i++) View.Columns[i].Frozen = false;
                if (frozen > 0 && frozen <= View.ColumnCount) View.Columns[frozen - 1].Frozen = true;
                int rows = View.ColumnCount == 0 ? 0 : Math.Max(0, ViewRowCount);
                if (View.RowCount != rows) View.RowCount = rows;
                AfterSync();
                if (View.CurrentCell != null)
                {
                    CurrentCell.RowIndex = GridRow(View.CurrentCell.RowIndex);
                    CurrentCell.ColIndex = View.CurrentCell.ColumnIndex + 1;
                }
            }
            finally { syncing = false; }
            View.Invalidate();
        }

        /// <summary>Makes grid cell (rowIndex, colIndex) the current cell and scrolls it into view.</summary>
        internal void MoveCurrentCell(int rowIndex, int colIndex)
        {
            CurrentCell.RowIndex = rowIndex;
            CurrentCell.ColIndex = colIndex;
            if (!View.IsHandleCreated) return;
            SyncNow();
            int r = ViewRow(rowIndex), c = Math.Max(0, colIndex - 1);
            if (r < 0 || r >= View.RowCount || View.ColumnCount == 0) return;
            c = Math.Min(c, View.ColumnCount - 1);
            bool wasSyncing = syncing;
            syncing = true;
            try { View.CurrentCell = View[c, r]; }
            catch (InvalidOperationException) { }
            finally { syncing = wasSyncing; }
        }

        internal void ResizeToFit(bool rows)
        {
            if (!View.IsHandleCreated) return;
            SyncNow();
            if (rows) View.AutoResizeRows(DataGridViewAutoSizeRowsMode.DisplayedCells);
            else View.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }

        internal void SelectRange(GridRangeInfo range, bool select)
        {
            if (!View.IsHandleCreated) return;
            SyncNow();
            if (range.RangeKind == GridRangeInfo.Kind.Table)
            {
                if (select) View.SelectAll(); else View.ClearSelection();
                return;
            }
            int top = range.RangeKind == GridRangeInfo.Kind.Cols ? 0 : Math.Max(0, ViewRow(range.Top));
            int bottom = range.RangeKind == GridRangeInfo.Kind.Cols ? View.RowCount - 1 : Math.Min(View.RowCount - 1, ViewRow(range.Bottom));
            int left = range.RangeKind == GridRangeInfo.Kind.Rows ? 0 : Math.Max(0, range.Left - 1);
            int right = range.RangeKind == GridRangeInfo.Kind.Rows ? View.ColumnCount - 1 : Math.Min(View.ColumnCount - 1, range.Right - 1);
            for (int r = top; r <= bottom; r++)
                for (int c = left; c <= right; c++)
                    View[c, r].Selected = select;
        }

        sealed class BufferedGridView : DataGridView
        {
            public BufferedGridView() { DoubleBuffered = true; }
        }
    }

    /// <summary>A grid of cells. In virtual mode the QueryRowCount / QueryColCount / QueryCellInfo handlers supply the cells.</summary>
    public class GridControl : GridControlBase
    {
        readonly Dictionary<long, GridStyleInfo> cells = new Dictionary<long, GridStyleInfo>();

        public GridControl() : base(new GridModel())
        {
            ColWidthEntries = new GridColWidthCollection(this);
            ColWidths = new GridModelRowColSizeIndexer(Model, false);
            Properties = new GridProperties(this);
        }

        /// <summary>
        /// ActivateCurrentCellBehavior, AllowSelection and ListBoxSelectionMode are stored without
        /// effect, so the hosted DataGridView starts edits and selects cells in its own way.
        /// Syncfusion uses these settings to decide when a cell starts editing and what the user
        /// may select.
        /// </summary>
        public GridCellActivateAction ActivateCurrentCellBehavior { get; set; }
        public GridSelectionFlags AllowSelection { get; set; }
        public GridBaseStylesMap BaseStylesMap { get; } = new GridBaseStylesMap();
        public GridColWidthCollection ColWidthEntries { get; }
        public GridModelRowColSizeIndexer ColWidths { get; }
        public SelectionMode ListBoxSelectionMode { get; set; }
        public GridProperties Properties { get; }
        public GridSerializeCellsBehavior SerializeCellsBehavior { get; set; }
        public bool SmartSizeBox { get; set; }
        public GridStyleInfo TableStyle { get; } = new GridStyleInfo();

        public event GridQueryCellInfoEventHandler QueryCellInfo;
        public event GridRowColCountEventHandler QueryRowCount;
        public event GridRowColCountEventHandler QueryColCount;

        /// <summary>The stored style of a cell (the text of header row 0, for instance).</summary>
        public GridStyleInfo this[int rowIndex, int colIndex]
        {
            get
            {
                long key = ((long)rowIndex << 32) | (uint)colIndex;
                GridStyleInfo st;
                if (!cells.TryGetValue(key, out st)) cells[key] = st = new GridStyleInfo();
                RequestSync();
                return st;
            }
        }

        internal override int ModelRowCount { get { return Count(QueryRowCount); } }
        internal override int ModelColCount { get { return Count(QueryColCount); } }

        /// <summary>
        /// When no handler sets Handled, the count is 0 in this stub, and GridModel has no stored
        /// count to fall back on. In Syncfusion, an unhandled QueryRowCount or QueryColCount keeps
        /// the row or column count stored in the model.
        /// </summary>
        int Count(GridRowColCountEventHandler handler)
        {
            var e = new GridRowColCountEventArgs(0);
            handler?.Invoke(this, e);
            return e.Handled ? e.Count : 0;
        }

        internal override GridStyleInfo GetViewStyle(int rowIndex, int colIndex)
        {
            var st = new GridStyleInfo();
            st.MergeFrom(TableStyle);
            GridStyleInfo stored;
            if (cells.TryGetValue(((long)rowIndex << 32) | (uint)colIndex, out stored)) st.MergeFrom(stored);
            QueryCellInfo?.Invoke(this, new GridQueryCellInfoEventArgs(rowIndex, colIndex, st));
            return st;
        }

        internal override void PushValue(int rowIndex, int colIndex, object value)
        {
            this[rowIndex, colIndex].CellValue = value;
        }

        internal override void SetupColumns()
        {
            int n = ModelColCount;
            if (View.ColumnCount != n) View.ColumnCount = n;
            for (int c = 0; c < n; c++)
            {
                DataGridViewColumn col = View.Columns[c];
                col.HeaderText = GetViewStyle(0, c + 1).Text;
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                int w;
                if (ColWidthEntries.Widths.TryGetValue(c + 1, out w)) col.Width = Math.Max(col.MinimumWidth, w);
            }
        }
    }
}
