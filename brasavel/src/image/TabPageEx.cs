/*
 * A tab page that owns one Syncfusion grouping grid and a ProjectBlock, and offers preset methods
 * that turn that grid into a read-only table for one kind of data that users can filter, sort and
 * group. Only the int constructor adds the grid to the page's controls; the parameterless one
 * leaves it unattached. Callers bind data to GroupingGrid first, so that the table descriptor
 * holds its columns, and then call a preset, which addresses columns by position. Each preset
 * repeats the same steps: fill docking, auto-sizing, per-column widths and alignment, a filter bar
 * backed by the custom filter cell model, a "-" caption and sort options, with small differences
 * between presets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Settings;
using brasavel;
using CustomFilterDialogControl = brasavel.CustomFilterDialogControl;
using Syncfusion.GridHelperClasses;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace image
{
    public partial class TabPageEx : TabPage
    {
        /// <summary>
        /// Variable of type GroupingGrid.
        /// GroupingGrid is a Syncfusion's custom control like DataGridView
        /// but has more functionality.
        /// </summary>
        public GridGroupingControl GroupingGrid
        {
            // Returns the grid created during field initialization, unless a caller has replaced
            // it through the setter.
            get { return gridGroupingControl; }
            // Replaces only the field: the grid already added to Controls stays there and the new
            // one is not added, so presets called later configure a grid that this page may not be
            // showing.
            set { gridGroupingControl = value; }
        }

        /// <summary>
        /// Created eagerly, so ProjectBlock is never null unless a caller assigns null.
        /// </summary>
        private ProjectBlock projectBlock = new ProjectBlock();
        /// <summary>
        /// Field initializers run before either constructor body, so InitializeComponent, the
        /// Controls.Add call and every preset always find an instance here.
        /// </summary>
        private GridGroupingControl gridGroupingControl = new GridGroupingControl();

        /// <summary>
        /// Variable of type Block.
        /// Principal data structure of the program.
        /// </summary>
        public ProjectBlock ProjectBlock
        {
            get { return projectBlock; }
            set {
                // No check is made, so null is accepted and is returned by later reads.
                projectBlock = value;
            }
        }

        /// <summary>
        /// Runs InitializeComponent only and never adds gridGroupingControl to Controls, so a page
        /// built this way shows no grid even after a preset has been called.
        /// </summary>
        public TabPageEx()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The int argument only selects this overload; the body installs the localizers and
        /// attaches the grid.
        /// </summary>
        public TabPageEx( int e ) : base()
        {
	        GridLocalizer gridLocalizer;

            GridLocalizer gl = new GridLocalizer();
            // LocalizationProvider.Provider is static, so this assignment affects every Syncfusion
            // grid in the process, not only this page.
            LocalizationProvider.Provider = gl;

            //
            // This method has always to be called !
            //
            InitializeComponent();

            // The grid has to be a child of the page for the presets' Dock = Fill to size it to
            // the page.
            this.Controls.Add(gridGroupingControl);

            // A second localizer is prepared with SetOptions and then replaces the first one, so
            // after construction the provider in effect is gridLocalizer, not gl.
            gridLocalizer = new GridLocalizer();
            gridLocalizer.SetOptions(true, true, true, true);
            LocalizationProvider.Provider = gridLocalizer;
        }

        /// <summary>
        /// Method to set grid for number of counter
        /// </summary>
        public void InitGroupingGridForStartsStops()
        {
            // Fill docking works only because the int constructor made the grid a child of this
            // page.
            gridGroupingControl.Dock = DockStyle.Fill;
            gridGroupingControl.VerticalScrollTips = true;

            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.RecordFieldCell.AutoSize = true;

            // Columns are indexed by their position in the bound data, so this preset needs at
            // least three columns, indexes 0 to 2.
            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            gridGroupingControl.TableDescriptor.Columns[0].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;

            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;

            // Hides the add-new row above the records; the table is made read-only further down,
            // so that row could not be used anyway.
            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            // Overwritten to true a few steps later, so in the end the caption row is shown.
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = false;
            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;          
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = Color.AliceBlue;

            // Only the columns that exist when this runs get AllowFilter, so the data must be
            // bound before the preset is called.
            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                gridGroupingControl.TableDescriptor.Columns[i].AllowFilter = true;
            }

            // The top-level caption shows a plain "-" in place of the default caption text.
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";

            // Turns on the engine's faster filtering, which matters when users type into the
            // filter bar on long lists.
            gridGroupingControl.OptimizeFilterPerformance = true;
            
            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            gridGroupingControl.TableOptions.AllowDragColumns = true;
            gridGroupingControl.TableOptions.AllowSortColumns = true;
            // Any kind of selection is allowed, but the next setting paints the selection color on
            // the active record only.
            gridGroupingControl.TableOptions.AllowSelection = GridSelectionFlags.Any;
            gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.OnlyForActiveRecord;
            
            // Every cell becomes non-editable, so the grid only displays and filters the bound
            // data.
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;

            // The custom filter cell model is built on this grid's TableModel and given the grid
            // back, so its filter dialog works on the same table it is shown in.
            CustomFilterDialogControl.CustomFilterCellModel model =
            new CustomFilterDialogControl.CustomFilterCellModel(gridGroupingControl.TableModel);
            model.GroupingGrid = gridGroupingControl;
            // Registered under "MyFilterCell"; the following line has to use the same string,
            // because the filter bar finds its cell model by that name.
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", model);
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";

            // Created only for its effect on the grid; no reference is kept here.
            new FieldChooser(gridGroupingControl);
        }

        /// <summary>
        /// Method to set grid for setting changing
        /// </summary>
        public void InitGroupingGridForSettingChanging()
        {
            gridGroupingControl.Dock = DockStyle.Fill;
            gridGroupingControl.VerticalScrollTips = true;

            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.RecordFieldCell.AutoSize = true;

            // This preset needs at least three columns; the widths 60, 120 and 550 leave most room
            // for column 2, which holds text and is left-aligned.
            gridGroupingControl.TableDescriptor.Columns[0].Width = 60;
            gridGroupingControl.TableDescriptor.Columns[1].Width = 120;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;

            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
            gridGroupingControl.TableDescriptor.Columns[2].Width = 550;
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyRecordFieldCell.CellType = "System.String";

            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            // Overwritten to true below, so the caption ends up visible.
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = false;

            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = Color.AliceBlue;

            // As in the other presets, only columns present at this moment become filterable.
            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                gridGroupingControl.TableDescriptor.Columns[i].AllowFilter = true;
            }

            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";

            gridGroupingControl.OptimizeFilterPerformance = true;
            // With this off, the grid does not repaint everything each time the bound list reports
            // a change.
            gridGroupingControl.InvalidateAllWhenListChanged = false;
            // These four settings reduce engine bookkeeping (pass-through sort, no counters, no
            // cached record values); this preset is the only one tuned this way for speed.
            gridGroupingControl.AllowedOptimizations = Syncfusion.Grouping.EngineOptimizations.PassThroughSort;
            gridGroupingControl.CounterLogic = Syncfusion.Grouping.EngineCounters.Off;
            gridGroupingControl.CacheRecordValues = false;

            // Uses default styles for drawing, trading per-cell style lookups for speed.
            gridGroupingControl.UseDefaultsForFasterDrawing = true;

            // Column widths are not measured over all records; the strategy below limits measuring
            // instead.
            gridGroupingControl.TableDescriptor.AllowCalculateMaxColumnWidth = false;

            gridGroupingControl.TableOptions.ColumnsMaxLengthStrategy = GridColumnsMaxLengthStrategy.FirstNRecords;//為了滑點速度，所以取30筆。
            // Only the first 30 records are measured when sizing columns, so with 500 records a
            // longer value in record 31 or later can appear clipped.
            gridGroupingControl.TableOptions.ColumnsMaxLengthFirstNRecords = 30;

            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            gridGroupingControl.TableOptions.AllowDragColumns = true;
            gridGroupingControl.TableOptions.AllowSortColumns = true;
            gridGroupingControl.TableOptions.AllowSelection = GridSelectionFlags.Any;
            gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.OnlyForActiveRecord;
            // Only one record can be selected at a time, unlike the presets that leave the default
            // selection mode.
            gridGroupingControl.TableOptions.ListBoxSelectionMode = SelectionMode.One;

            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;

            CustomFilterDialogControl.CustomFilterCellModel model =
            new CustomFilterDialogControl.CustomFilterCellModel(gridGroupingControl.TableModel);
            model.GroupingGrid = gridGroupingControl;
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", model);
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";

            new FieldChooser(gridGroupingControl);
        }

        /// <summary>
        /// Method to set grid for ranges of channels
        /// </summary>
        public void InitGroupingGridForSetting()
        {
            gridGroupingControl.Dock = DockStyle.Fill;
            gridGroupingControl.VerticalScrollTips = true;

            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.RecordFieldCell.AutoSize = true;
            // AnyRecordFieldCell is also auto-sized here, in addition to RecordFieldCell.
            gridGroupingControl.Appearance.AnyRecordFieldCell.AutoSize = true;

            // These settings control how a validation error on the current cell would be shown:
            // with a message box and an icon, and with empty error text.
            gridGroupingControl.TableControl.CurrentCell.ShowErrorMessageBox = true;
            gridGroupingControl.TableControl.CurrentCell.ShowErrorIcon = true;
            gridGroupingControl.TableControl.CurrentCell.ValidationErrorText = string.Empty;

            // Centers every record cell; column 1 is set to left alignment below, and a column's
            // own appearance takes precedence over this table-wide one.
            gridGroupingControl.Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;

            // This preset uses columns 0 and 1 only, so two columns are enough.
            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            gridGroupingControl.TableDescriptor.Columns[0].Appearance.AnyRecordFieldCell.CellType = "System.String";
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Left;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
            // Removing "Index" from VisibleColumns hides it but keeps it in Columns, so the
            // positions used above still count it if it is among the first two fields.
            gridGroupingControl.TableDescriptor.VisibleColumns.Remove("Index");
            // Fixed header height of 25 pixels; the Orion ARH presets use 27.
            gridGroupingControl.TableOptions.ColumnHeaderRowHeight = 25;

            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;

            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";

            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = Color.AliceBlue;

            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;

            // Columns filterable here are the ones bound before this call.
            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                gridGroupingControl.TableDescriptor.Columns[i].AllowFilter = true;
            }

            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            gridGroupingControl.TableOptions.AllowDragColumns = true;
            gridGroupingControl.TableOptions.AllowSortColumns = true;

            // The filter cell model is registered under "MyFilterCell" and the filter bar cell
            // type then points to that name.
            CustomFilterDialogControl.CustomFilterCellModel model =
                new CustomFilterDialogControl.CustomFilterCellModel(gridGroupingControl.TableModel);
            model.GroupingGrid = gridGroupingControl;
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", model);
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";

            // The sort is on a column named "№", so the bound data must contain a field with
            // exactly that name.
            gridGroupingControl.TableDescriptor.SortedColumns.Add("№", ListSortDirection.Ascending);
        }

        /// <summary>
        /// Method to set grid for setting of number of channels 
        /// </summary>
        public void InitGroupingGridForChSetting()
        {
            // This preset indexes column 3, so the bound data needs at least four columns.
            gridGroupingControl.Dock = DockStyle.Fill;
            gridGroupingControl.VerticalScrollTips = true;

            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.AnyRecordFieldCell.AutoSize = true;
            // Centers all record cells; column 3 is set to left alignment below.
            gridGroupingControl.Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;

            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            gridGroupingControl.TableDescriptor.Columns[3].Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Left;

            // Unlike most presets, the filter bar keeps its default background color here.
            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;

            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";

            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;

            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyRecordFieldCell.CellType = "System.String";

            // All cells are made read-only before filtering is enabled.
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;

            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                if( i != 0 && i != 3)
                {
                    gridGroupingControl.TableDescriptor.Columns[i].AllowFilter = true;
                }
            }

            // Turns on the engine's faster filtering for this table.
            gridGroupingControl.OptimizeFilterPerformance = true;

            // Each record is treated as a single display element in the table.
            gridGroupingControl.Table.RecordsAsDisplayElements = true;

            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            gridGroupingControl.TableOptions.AllowDragColumns = true;
            gridGroupingControl.TableOptions.AllowSortColumns = true;

            // Same filter cell registration as in the other presets: the model first, then the
            // matching cell type name.
            CustomFilterDialogControl.CustomFilterCellModel model =
            new CustomFilterDialogControl.CustomFilterCellModel(gridGroupingControl.TableModel);
            model.GroupingGrid = gridGroupingControl;
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", model);
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";

            // The first column's name is read at run time, so the sort follows whatever field the
            // data puts first; a numeric field sorts 1, 2, 10, while the same values as strings
            // sort "1", "10", "2".
            string sNumberField = gridGroupingControl.TableDescriptor.Columns[0].Name;
            gridGroupingControl.TableDescriptor.SortedColumns.Add(sNumberField, ListSortDirection.Ascending);
        }

        /// <summary>
        /// Method to set grid for set state of switch inside blcok
        /// </summary>
        public void InitGroupingGridForState()
        {
            // This preset indexes column 4, so the bound data needs at least five columns.
            gridGroupingControl.Dock = DockStyle.Fill;
            gridGroupingControl.VerticalScrollTips = true;

            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.AnyRecordFieldCell.AutoSize = true;
            gridGroupingControl.Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;

            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            // Columns 2 and 4 are left-aligned while the rest stay centered.
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Left;
            gridGroupingControl.TableDescriptor.Columns[4].Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Left;

            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";

            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = Color.AliceBlue;

            // All cells are made read-only; selection options keep their defaults in this preset.
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;

            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;

            // Columns 2 and 4 get the "System.String" cell type, matching their left alignment
            // above.
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyRecordFieldCell.CellType = "System.String";
            gridGroupingControl.TableDescriptor.Columns[4].Appearance.AnyRecordFieldCell.CellType = "System.String";

            // Only columns bound at this point become filterable.
            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                if (i != 0 && i != 2 && i != 4)
                {
                    gridGroupingControl.TableDescriptor.Columns[i].AllowFilter = true;
                }
            }

            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            gridGroupingControl.TableOptions.AllowDragColumns = true;
            gridGroupingControl.TableOptions.AllowSortColumns = true;

            // This preset registers the filter cell model but, unlike most others, creates no
            // FieldChooser.
            CustomFilterDialogControl.CustomFilterCellModel model =
                new CustomFilterDialogControl.CustomFilterCellModel(gridGroupingControl.TableModel);
            model.GroupingGrid = gridGroupingControl;
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", model);
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";
        }

        /// <summary>
        /// Method to set grid for counter
        /// </summary>
        public void InitGroupingGridForElectricCounters()
        {
            // This preset indexes column 4, so the bound data needs at least five columns.
            gridGroupingControl.Dock = DockStyle.Fill;
            gridGroupingControl.VerticalScrollTips = true;

            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.AnyRecordFieldCell.AutoSize = true;
            gridGroupingControl.Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;

            // Column 0 is narrowed to 50, and column 1 gets the "System.String" cell type.
            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
            // Columns 2 and 4 are centered explicitly, which repeats the table-wide centering set
            // above.
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridGroupingControl.TableDescriptor.Columns[4].Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;

            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";

            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = Color.AliceBlue;

            // Read-only cells and no add-new row, as in the other presets.
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;
            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;

            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                gridGroupingControl.TableDescriptor.Columns[i].AllowFilter = true;
            }

            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            gridGroupingControl.TableOptions.AllowDragColumns = true;
            gridGroupingControl.TableOptions.AllowSortColumns = true;

            // No FieldChooser is attached to this grid after the filter cell model.
            CustomFilterDialogControl.CustomFilterCellModel model =
                new CustomFilterDialogControl.CustomFilterCellModel(gridGroupingControl.TableModel);
            model.GroupingGrid = gridGroupingControl;
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", model);
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";
        }

        /// <summary>
        /// Method to set grid for Orion ARH sensors parameters 
        /// </summary>
        public void InitGroupingGridParameters_OrionARH()
        {
            // This preset indexes columns 0 to 2, so three columns are enough.
            gridGroupingControl.Dock = DockStyle.Fill;
            gridGroupingControl.VerticalScrollTips = true;

            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.RecordFieldCell.AutoSize = true;

            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            gridGroupingControl.TableDescriptor.Columns[0].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;

            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
            // Column 1 is widened to 250 and left-aligned for its text.
            gridGroupingControl.TableDescriptor.Columns[1].Width = 250;
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;

            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            // Overwritten to true below, so the caption is shown.
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = false;
            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = Color.AliceBlue;
            // Header height of 27 pixels, slightly taller than the 25 used by
            // InitGroupingGridForSetting.
            gridGroupingControl.TableOptions.ColumnHeaderRowHeight = 27;

            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                gridGroupingControl.TableDescriptor.Columns[i].AllowFilter = true;
            }

            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";

            // Turns on the engine's faster filtering.
            gridGroupingControl.OptimizeFilterPerformance = true;

            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            gridGroupingControl.TableOptions.AllowDragColumns = true;
            gridGroupingControl.TableOptions.AllowSortColumns = true;
            // Any kind of selection is allowed, while only the active record is painted with the
            // selection color.
            gridGroupingControl.TableOptions.AllowSelection = GridSelectionFlags.Any;
            gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.OnlyForActiveRecord;

            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;

            CustomFilterDialogControl.CustomFilterCellModel model =
            new CustomFilterDialogControl.CustomFilterCellModel(gridGroupingControl.TableModel);
            model.GroupingGrid = gridGroupingControl;
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", model);
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";


            // Attaches a FieldChooser to the grid; no reference is kept here.
            new FieldChooser(gridGroupingControl);
        }

        /// <summary>
        /// Method to set grid for Orion ARH sensors settings 
        /// </summary>
        public void InitGroupingGridSettings_OrionARH()
        {
            // Repeats InitGroupingGridParameters_OrionARH step by step, so a change made to one of
            // these two presets does not carry over to the other.
            gridGroupingControl.Dock = DockStyle.Fill;
            gridGroupingControl.VerticalScrollTips = true;

            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.RecordFieldCell.AutoSize = true;

            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            gridGroupingControl.TableDescriptor.Columns[0].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;

            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
            // Column 1 is 250 wide and left-aligned, and needs at least three columns in the bound
            // data.
            gridGroupingControl.TableDescriptor.Columns[1].Width = 250;
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;

            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            // Overwritten to true below, so the caption ends up visible with "-" as its text.
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = false;
            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = Color.AliceBlue;
            gridGroupingControl.TableOptions.ColumnHeaderRowHeight = 27;

            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                gridGroupingControl.TableDescriptor.Columns[i].AllowFilter = true;
            }

            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";

            // Turns on faster filtering; the table is read-only, and selection highlights the
            // active record only.
            gridGroupingControl.OptimizeFilterPerformance = true;

            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            gridGroupingControl.TableOptions.AllowDragColumns = true;
            gridGroupingControl.TableOptions.AllowSortColumns = true;
            gridGroupingControl.TableOptions.AllowSelection = GridSelectionFlags.Any;
            gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.OnlyForActiveRecord;

            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;

            CustomFilterDialogControl.CustomFilterCellModel model =
            new CustomFilterDialogControl.CustomFilterCellModel(gridGroupingControl.TableModel);
            model.GroupingGrid = gridGroupingControl;
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", model);
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";

            // Attaches a FieldChooser to the grid; no reference is kept here.
            new FieldChooser(gridGroupingControl);
        }
    }
}
