/*
 * Configures Syncfusion GridGroupingControl instances for the application's different screens.
 * Each initializer expects a grid that is already bound, because it addresses TableDescriptor
 * columns by index or by name. Each initializer applies a similar base: fill docking, auto-sized
 * headers, a read-only table, a visible top-level caption, a filter bar whose cells use the custom
 * filter model registered under "MyFilterCell", and multi-column sort with column dragging. They
 * differ in column widths, alignments, string cell types, which columns allow filtering, and
 * extras such as a field chooser, a sort order, engine tuning or an editable caption. Three
 * initializers replace the process-wide GridEngineFactory.Factory; two of these fit row heights to
 * their content and hook gridGroupingControl_TableControlResizingColumns so that the heights are
 * refit after every column resize.
 */
namespace brasavel
{
    using log4net;
    using Settings;
    using SourceGrid;
    using SourceGrid.Cells.Editors;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.ServiceModel;
    using System.Windows.Forms;
    using Syncfusion.GridHelperClasses;
    using Syncfusion.Windows.Forms;
    using Syncfusion.Windows.Forms.Grid;
    using Syncfusion.Windows.Forms.Grid.Grouping;
    using Syncfusion.Grouping;
    using System.Collections.Generic;

    /// <summary>
    /// Holds no fields of its own; every member is static and changes only the grid it receives,
    /// apart from the shared engine factory that some initializers set.
    /// </summary>
    public class GroupingGridInitializer
    {
        /// <summary>
        /// Expects at least three columns, since indexes 0 to 2 are addressed directly. The grid is
        /// passed by ref, but only its properties are changed, so the caller's variable keeps the
        /// same instance.
        /// </summary>
        public static void InitGroupingGridForStartsStops(ref Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl gridGroupingControl)
        {
            gridGroupingControl.Dock = DockStyle.Fill;
            gridGroupingControl.VerticalScrollTips = true;
            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.RecordFieldCell.AutoSize = true;
            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            gridGroupingControl.TableDescriptor.Columns[0].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            // Gives column 1 the cell type keyed "System.String" in place of whatever its data
            // type would select.
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;
            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            // This false is overwritten by the ShowCaption = true assignment further down, so the
            // caption ends up visible with the "-" text.
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = false;
            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = Color.AliceBlue;

            // Sets AllowFilter on every column, so each one takes part in the filter bar; with six
            // columns, indexes 0 to 5 are all set.
            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                GridColumnDescriptor columnDescriptor = gridGroupingControl.TableDescriptor.Columns[i];
                columnDescriptor.AllowFilter = true;
            }

            // Информация о группировке
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            // The top-level caption shows "-" in place of its default text.
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";
            

            gridGroupingControl.OptimizeFilterPerformance = true;
            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            gridGroupingControl.TableOptions.AllowDragColumns = true;
            gridGroupingControl.TableOptions.AllowSortColumns = true;
            // Any allows cell, row and column range selection on top of the list-box record
            // selection styled below.
            gridGroupingControl.TableOptions.AllowSelection = GridSelectionFlags.Any;
            
            // Установка цвета выделения ячейки в составном списке с нажатой клавишей CTRL или при выделении мышью с нажатой клавишей SHIFT
            // для отображения возможности множественного выделения цветом
            gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.Default;

            // Для корректного отображения элемента
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;

            // Creates the custom filter model with a back reference to this grid and registers it
            // under the key "MyFilterCell". FilterBarCell.CellType then names that key, so the
            // registration has to come first for the filter cells to resolve their model.
            CustomFilterDialogControl.CustomFilterCellModel customFilterCellModel = new CustomFilterDialogControl.CustomFilterCellModel(gridGroupingControl.TableModel);
            customFilterCellModel.GroupingGrid = gridGroupingControl;
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", customFilterCellModel);
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";

            // The chooser is kept only in a local variable; its construction is what attaches it
            // to the grid.
            FieldChooser fieldChooser = new FieldChooser(gridGroupingControl);
        }

        /// <summary>
        /// Expects at least three columns. Beyond the base setup, it tunes the engine for a data
        /// source that is refreshed often: record values are read live instead of cached, sorting
        /// passes through, and column widths come from a sample of records.
        /// </summary>
        public static void InitGroupingGridForSettingChanging(ref Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl gridGroupingControl)
        {
            gridGroupingControl.Dock = DockStyle.Fill;
            gridGroupingControl.VerticalScrollTips = true;
            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.RecordFieldCell.AutoSize = true;
            // Fixed widths for the first three columns are 60, 120 and 600 pixels; columns 1 and 2
            // also get the string cell type.
            gridGroupingControl.TableDescriptor.Columns[0].Width = 60;
            
            gridGroupingControl.TableDescriptor.Columns[1].Width = 120;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";

            gridGroupingControl.TableDescriptor.Columns[2].Width = 600;
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyRecordFieldCell.CellType = "System.String";

            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = false;
            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = Color.AliceBlue;

            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                GridColumnDescriptor columnDescriptor = gridGroupingControl.TableDescriptor.Columns[i];
                columnDescriptor.AllowFilter = true;
            }

            // Информация о группировке
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";

            gridGroupingControl.OptimizeFilterPerformance = true;
            
            // Не перерисовывать грид целиком при изменении внутреннего списка
            gridGroupingControl.InvalidateAllWhenListChanged = false;

            // Необходимо при работе с таблицей, когда она подключена к базе данных - прочитать о других опциях (уменьшение производительности)
            gridGroupingControl.AllowedOptimizations = EngineOptimizations.PassThroughSort;

            // Для устранения PropertyChangedException при выделении элемента из таблицы настроек
            gridGroupingControl.CounterLogic = EngineCounters.All;

            gridGroupingControl.CacheRecordValues = false;      // Чтобы значения отображались актуальные после каждого обновления DataSource
            gridGroupingControl.UseDefaultsForFasterDrawing = true;     // Отображать корректно даже писмя сортировки данных в таблице
            gridGroupingControl.TableDescriptor.AllowCalculateMaxColumnWidth = false;       // Незначительное увеличение производительности

            gridGroupingControl.TableOptions.ColumnsMaxLengthStrategy = GridColumnsMaxLengthStrategy.CalculateFirstNRecords;	//Расчет ширины столбца только по n первым записям - не зависит от размера самой таблицы
            // With 30 and a table of 10,000 records, only the first 30 records are measured for
            // column widths, so the cost of the measurement does not grow with the table.
            gridGroupingControl.TableOptions.ColumnsMaxLengthFirstNRecords = 30;

            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            gridGroupingControl.TableOptions.AllowDragColumns = true;
            gridGroupingControl.TableOptions.AllowSortColumns = true;
            gridGroupingControl.TableOptions.AllowSelection = GridSelectionFlags.Any;

            // Установка цвета выделения ячейки в составном списке с нажатой клавишей CTRL или при выделении мышью с нажатой клавишей SHIFT
            // для отображения возможности множественного выделения цветом
            gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.Default;
            // Only one record at a time can be selected in list-box mode.
            gridGroupingControl.TableOptions.ListBoxSelectionMode = SelectionMode.One;

            // Для корректного отображения элемента
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;

            CustomFilterDialogControl.CustomFilterCellModel customFilterCellModel = new CustomFilterDialogControl.CustomFilterCellModel(gridGroupingControl.TableModel);
            customFilterCellModel.GroupingGrid = gridGroupingControl;
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", customFilterCellModel);
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";

            FieldChooser fieldChooser = new FieldChooser(gridGroupingControl);

        }

        /// <summary>
        /// Prepares a grid whose text wraps and whose rows grow to fit their content. It expects at
        /// least two columns, a "Position" column to hide and a "№" column to sort by.
        /// </summary>
        public static void InitGroupingGridForSetting(ref Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl gridGroupingControl)
        {
            // Replaces the process-wide engine factory, so it applies to grid engines the library
            // creates after this point, not only to this grid.
            GridEngineFactory.Factory = new AllowResizingIndividualRows();
            gridGroupingControl.Dock = DockStyle.Fill;
            gridGroupingControl.VerticalScrollTips = true;
            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.RecordFieldCell.AutoSize = true;
            // Auto-size and wrapping let long texts break over several lines; ResizeToFit at the
            // end then sets the row heights from the wrapped content.
            gridGroupingControl.Appearance.AnyRecordFieldCell.AutoSize = true;
            gridGroupingControl.Appearance.AnyPreviewCell.AutoSize = true;
            gridGroupingControl.Appearance.RecordFieldCell.WrapText = true;
            gridGroupingControl.Appearance.AnyRecordFieldCell.WrapText = true;


            // When a current-cell value fails validation, the grid shows both a message box and an
            // error icon.
            gridGroupingControl.TableControl.CurrentCell.ShowErrorMessageBox = true;
            gridGroupingControl.TableControl.CurrentCell.ShowErrorIcon = true;
            gridGroupingControl.TableControl.CurrentCell.ValidationErrorText = String.Empty;

            // Center is the default alignment for all record cells; column 1 overrides it with
            // left alignment below.
            gridGroupingControl.Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            gridGroupingControl.TableDescriptor.Columns[0].Appearance.AnyRecordFieldCell.CellType = "System.String";
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Left;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
            // Removing "Position" from VisibleColumns hides it, but it stays in Columns, so the
            // filter loop below still sets AllowFilter on it.
            gridGroupingControl.TableDescriptor.VisibleColumns.Remove("Position");
            gridGroupingControl.TableOptions.ColumnHeaderRowHeight = 30;
            // Widths are measured over all records here, not over a first-N sample, so the cost
            // grows with the number of rows.
            gridGroupingControl.TableOptions.ColumnsMaxLengthStrategy = GridColumnsMaxLengthStrategy.CalculateAllRecords;
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";
            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = Color.AliceBlue;
            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;

            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                GridColumnDescriptor columnDescriptor = gridGroupingControl.TableDescriptor.Columns[i];
                columnDescriptor.AllowFilter = true;
            }

            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            gridGroupingControl.TableOptions.AllowDragColumns = true;
            gridGroupingControl.TableOptions.AllowSortColumns = true;
            gridGroupingControl.TableOptions.ListBoxSelectionMode = SelectionMode.One;
            gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.Default;

            CustomFilterDialogControl.CustomFilterCellModel customFilterCellModel = new CustomFilterDialogControl.CustomFilterCellModel(gridGroupingControl.TableModel);
            customFilterCellModel.GroupingGrid = gridGroupingControl;
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", customFilterCellModel);
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";

            // Sorting by name relies on the bound data exposing a column called "№".
            gridGroupingControl.TableDescriptor.SortedColumns.Add("№", System.ComponentModel.ListSortDirection.Ascending);//сортировка по номеру в списке

            // Fits every row's height to its content for the current widths; it comes after the
            // wrap, auto-size and width settings so that it measures the final layout.
            gridGroupingControl.TableModel.RowHeights.ResizeToFit(GridRangeInfo.Table());

            // A column resize changes where the text wraps, so this handler refits all rows;
            // without it, rows keep the heights measured for the old widths.
            gridGroupingControl.TableControlResizingColumns += new Syncfusion.Windows.Forms.Grid.Grouping.GridTableControlResizingColumnsEventHandler(gridGroupingControl_TableControlResizingColumns);
        }

        /// <summary>
        /// Expects at least four columns, since index 3 is addressed. Columns 0 and 3 are left out
        /// of filtering, and records are sorted ascending by whatever column comes first.
        /// </summary>
        public static void InitGroupingGridForChSetting(ref Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl gridGroupingControl)
        {
            gridGroupingControl.Dock = DockStyle.Fill;
            gridGroupingControl.VerticalScrollTips = true;
            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            

            gridGroupingControl.Appearance.AnyRecordFieldCell.AutoSize = true;
            gridGroupingControl.Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;

            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            
            // Column 3 overrides the grid-wide centered default with left alignment.
            gridGroupingControl.TableDescriptor.Columns[3].Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Left;

            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";
            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyRecordFieldCell.CellType = "System.String";

            // Для корректного отображения элемента - если таблица только для отображения данных
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;

            // Skips indexes 0 and 3: with five columns, AllowFilter is set on 1, 2 and 4, while 0
            // and 3 keep their existing setting.
            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                if ((i != 0) && (i != 3))
                {
                    GridColumnDescriptor columnDescriptor = gridGroupingControl.TableDescriptor.Columns[i];
                    columnDescriptor.AllowFilter = true;
                }
            }

            gridGroupingControl.OptimizeFilterPerformance = true;
            // Отображать записи в таблице, а не разделы группирования по умолчанию
            gridGroupingControl.Table.RecordsAsDisplayElements = true;
            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            gridGroupingControl.TableOptions.AllowDragColumns = true;
            gridGroupingControl.TableOptions.AllowSortColumns = true;

            CustomFilterDialogControl.CustomFilterCellModel customFilterCellModel = new CustomFilterDialogControl.CustomFilterCellModel(gridGroupingControl.TableModel);
            customFilterCellModel.GroupingGrid = gridGroupingControl;
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", customFilterCellModel);
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";


            // The sort column is taken by position rather than by a fixed name, so it follows
            // whichever field the data source puts first.
            string sortedColumnName = gridGroupingControl.TableDescriptor.Columns[0].Name;
            gridGroupingControl.TableDescriptor.SortedColumns.Add(sortedColumnName, System.ComponentModel.ListSortDirection.Ascending);
        }

        /// <summary>
        /// Expects at least five columns, since index 4 is addressed. Columns 2 and 4 are
        /// left-aligned and given the string cell type, and together with column 0 they are kept
        /// out of the filter loop.
        /// </summary>
        public static void InitGroupingGridForState(ref Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl gridGroupingControl)
        {
            gridGroupingControl.Dock = DockStyle.Fill;
            gridGroupingControl.VerticalScrollTips = true;
            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.AnyRecordFieldCell.AutoSize = true;
            gridGroupingControl.Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;

            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Left;
            gridGroupingControl.TableDescriptor.Columns[4].Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Left;

            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";
            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = Color.AliceBlue;

            // Для корректного отображения элемента - если таблица только для отображения данных
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;
            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyRecordFieldCell.CellType = "System.String";
            gridGroupingControl.TableDescriptor.Columns[4].Appearance.AnyRecordFieldCell.CellType = "System.String";

            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                // With seven columns, AllowFilter is set on 1, 3, 5 and 6; indexes 0, 2 and 4 are
                // skipped.
                if (i != 0 && i != 2 && i != 4)
                {
                    GridColumnDescriptor columnDescriptor = gridGroupingControl.TableDescriptor.Columns[i];
                    columnDescriptor.AllowFilter = true;
                }
            }

            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            gridGroupingControl.TableOptions.AllowDragColumns = true;
            gridGroupingControl.TableOptions.AllowSortColumns = true;

            CustomFilterDialogControl.CustomFilterCellModel customFilterCellModel = new CustomFilterDialogControl.CustomFilterCellModel(gridGroupingControl.TableModel);
            customFilterCellModel.GroupingGrid = gridGroupingControl;
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", customFilterCellModel);
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";
        }

        /// <summary>
        /// Expects at least five columns, since index 4 is addressed. It keeps record cells
        /// centered, gives column 1 the string cell type and sets AllowFilter on every column.
        /// </summary>
        public static void InitGroupingGridForElectricCounters(ref Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl gridGroupingControl)
        {
            gridGroupingControl.Dock = DockStyle.Fill;
            gridGroupingControl.VerticalScrollTips = true;
            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.AnyRecordFieldCell.AutoSize = true;
            gridGroupingControl.Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;

            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridGroupingControl.TableDescriptor.Columns[4].Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;

            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";
            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = Color.AliceBlue;

            // Для корректного отображения элемента - если таблица только для отображения данных
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;
            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;

            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                GridColumnDescriptor columnDescriptor = gridGroupingControl.TableDescriptor.Columns[i];
                columnDescriptor.AllowFilter = true;
            }

            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            gridGroupingControl.TableOptions.AllowDragColumns = true;
            gridGroupingControl.TableOptions.AllowSortColumns = true;

            CustomFilterDialogControl.CustomFilterCellModel customFilterCellModel = new CustomFilterDialogControl.CustomFilterCellModel(gridGroupingControl.TableModel);
            customFilterCellModel.GroupingGrid = gridGroupingControl;
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", customFilterCellModel);
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";
        }

        /// <summary>
        /// Builds a larger-font grid whose caption row shows a two-line header that can be replaced
        /// by editing the caption cell. It expects at least one column.
        /// </summary>
        public static void CreateTab(ref Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl gridGroupingControl)
        {
            gridGroupingControl.Dock = DockStyle.Fill;
            gridGroupingControl.VerticalScrollTips = true;
            gridGroupingControl.Table.Appearance.AnyCell.AutoSize = true;
            gridGroupingControl.TableOptions.CaptionRowHeight = 50;
            gridGroupingControl.Appearance.AnyCell.AutoSize = true;
            // A 12-point font for all cells, together with the 50-pixel caption row and 40-pixel
            // header row set here, leaves room for the larger text.
            gridGroupingControl.Appearance.AnyCell.Font.Size = 12;

            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.TableOptions.ColumnHeaderRowHeight = 40;


            gridGroupingControl.Appearance.RecordFieldCell.AutoSize = true;
            gridGroupingControl.Appearance.AnyRecordFieldCell.AutoSize = true;
            gridGroupingControl.TableDescriptor.Columns[0].Appearance.AnyRecordFieldCell.CellType = "System.String";
            // Initial header text; the "\n" splits it over two lines. Both handlers below capture
            // this local variable, so a value stored by the focus handler is what the style
            // handler draws next.
            string mytabheader = "Журнал данных Потребление активной энергии\nСкважина 111 Куст 11 ЦДНГ 1";

            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            // Runs on every style query and overwrites the text of any caption cell with the
            // current header, so the caption shows this variable rather than CaptionText.
            gridGroupingControl.QueryCellStyleInfo += delegate(object sender, GridTableCellStyleInfoEventArgs e)
            {

                if (e.TableCellIdentity.TableCellType == GridTableCellType.Caption)
                {
                    e.Style.Text = mytabheader;
                }
            
            };

            // When the current cell's editing control loses focus and that cell is the caption,
            // the control's text becomes the new header; the next caption query then draws it.
            // Each call to CreateTab adds another pair of these handlers to the grid.
            gridGroupingControl.TableControl.CurrentCellControlLostFocus+= delegate(object sender, ControlEventArgs e)
            {
                GridTableControl tc = sender as GridTableControl;

                // Looks up the style at the current cell's row and column to learn which kind of
                // cell was being edited.
                GridTableCellStyleInfo style = tc.GetTableViewStyleInfo(tc.CurrentCell.RowIndex, tc.CurrentCell.ColIndex);
                
                // Edits in any cell other than the caption leave the header unchanged.
                if (style.TableCellIdentity.TableCellType == GridTableCellType.Caption)
                    mytabheader = e.Control.Text;
            
            };

            gridGroupingControl.TableOptions.GroupHeaderSectionHeight = 50;
            gridGroupingControl.TableOptions.GroupPreviewSectionHeight = 100;

            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = Color.AliceBlue;

            // Для корректного отображения элемента - если таблица только для отображения данных
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;
            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;

            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                GridColumnDescriptor columnDescriptor = gridGroupingControl.TableDescriptor.Columns[i];
                columnDescriptor.AllowFilter = true;
            }

            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            gridGroupingControl.TableOptions.AllowDragColumns = true;
            gridGroupingControl.TableOptions.AllowSortColumns = true;

            CustomFilterDialogControl.CustomFilterCellModel customFilterCellModel = new CustomFilterDialogControl.CustomFilterCellModel(gridGroupingControl.TableModel);
            customFilterCellModel.GroupingGrid = gridGroupingControl;
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", customFilterCellModel);
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";

        }

        /// <summary>
        /// Follows the starts/stops setup, adding the process-wide row-resizing factory, a
        /// 250-pixel left-aligned string column 1 and a 27-pixel header row. It expects at least
        /// three columns.
        /// </summary>
        public static void InitGroupingGridParameters_IxnomexEHF(ref Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl gridGroupingControl)
        {
            // As in InitGroupingGridForSetting, this replaces the shared factory for every grid
            // engine created after this point.
            GridEngineFactory.Factory = new AllowResizingIndividualRows();
            gridGroupingControl.Dock = DockStyle.Fill;
            gridGroupingControl.VerticalScrollTips = true;
            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.RecordFieldCell.AutoSize = true;
            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            gridGroupingControl.TableDescriptor.Columns[0].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
          
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
            gridGroupingControl.TableDescriptor.Columns[1].Width = 250;
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;
            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            // Overwritten by the ShowCaption = true assignment below, so the caption is shown.
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = false;
            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = Color.AliceBlue;
            gridGroupingControl.TableOptions.ColumnHeaderRowHeight = 27;
            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                GridColumnDescriptor columnDescriptor = gridGroupingControl.TableDescriptor.Columns[i];
                columnDescriptor.AllowFilter = true;
            }

            // Информация о группировке
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";

            gridGroupingControl.OptimizeFilterPerformance = true;
            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            gridGroupingControl.TableOptions.AllowDragColumns = true;
            gridGroupingControl.TableOptions.AllowSortColumns = true;
            gridGroupingControl.TableOptions.AllowSelection = GridSelectionFlags.Any;

            // Установка цвета выделения ячейки в составном списке с нажатой клавишей CTRL или при выделении мышью с нажатой клавишей SHIFT
            // для отображения возможности множественного выделения цветом
            gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.Default;

            // Для корректного отображения элемента
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;

            CustomFilterDialogControl.CustomFilterCellModel customFilterCellModel = new CustomFilterDialogControl.CustomFilterCellModel(gridGroupingControl.TableModel);
            customFilterCellModel.GroupingGrid = gridGroupingControl;
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", customFilterCellModel);
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";

            // Kept only as a local variable; creating it is what attaches the chooser to the grid.
            FieldChooser fieldChooser = new FieldChooser(gridGroupingControl);

        }

        /// <summary>
        /// Combines the parameters setup with wrapped text, all-record width measurement,
        /// single-record selection and rows that refit to their content after every column resize.
        /// It expects at least three columns.
        /// </summary>
        public static void InitGroupingGridSettings_IxnomexEHF(ref Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl gridGroupingControl)
        {
            GridEngineFactory.Factory = new AllowResizingIndividualRows();
            gridGroupingControl.Dock = DockStyle.Fill;
            gridGroupingControl.VerticalScrollTips = true;
            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.RecordFieldCell.AutoSize = true;
            // Wrapping, together with the ResizeToFit call at the end, lets long values in a cell
            // grow the row height instead of being cut off.
            gridGroupingControl.Appearance.RecordFieldCell.WrapText = true;
            gridGroupingControl.Appearance.AnyRecordFieldCell.WrapText = true;
            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            gridGroupingControl.TableDescriptor.Columns[0].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;
            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = false;
            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = Color.AliceBlue;
            gridGroupingControl.TableOptions.ColumnHeaderRowHeight = 30;
            // Measures widths over all records, as InitGroupingGridForSetting does, not over the
            // 30-record sample.
            gridGroupingControl.TableOptions.ColumnsMaxLengthStrategy = GridColumnsMaxLengthStrategy.CalculateAllRecords;
            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                GridColumnDescriptor columnDescriptor = gridGroupingControl.TableDescriptor.Columns[i];
                columnDescriptor.AllowFilter = true;
            }

            // Информация о группировке
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";

            gridGroupingControl.OptimizeFilterPerformance = true;
            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            gridGroupingControl.TableOptions.AllowDragColumns = true;
            gridGroupingControl.TableOptions.AllowSortColumns = true;
            gridGroupingControl.TableOptions.ListBoxSelectionMode = SelectionMode.One;
            gridGroupingControl.TableOptions.AllowSelection = GridSelectionFlags.Any;

            // Установка цвета выделения ячейки в составном списке с нажатой клавишей CTRL или при выделении мышью с нажатой клавишей SHIFT
            // для отображения возможности множественного выделения цветом
            gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.Default;

            // Для корректного отображения элемента
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;

            CustomFilterDialogControl.CustomFilterCellModel customFilterCellModel = new CustomFilterDialogControl.CustomFilterCellModel(gridGroupingControl.TableModel);
            customFilterCellModel.GroupingGrid = gridGroupingControl;
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", customFilterCellModel);
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";

            FieldChooser fieldChooser = new FieldChooser(gridGroupingControl);

            // Runs after all wrapping and width settings are in place; the handler hooked below
            // repeats it after each resize.
            gridGroupingControl.TableModel.RowHeights.ResizeToFit(GridRangeInfo.Table());
            
            // Event subscriptions add up, so calling this method twice on one grid attaches the
            // handler twice and fits the rows twice per resize.
            gridGroupingControl.TableControlResizingColumns += new Syncfusion.Windows.Forms.Grid.Grouping.GridTableControlResizingColumnsEventHandler(gridGroupingControl_TableControlResizingColumns);
        }

        /// <summary>
        /// Shared by InitGroupingGridForSetting and InitGroupingGridSettings_IxnomexEHF. It casts
        /// sender to GridGroupingControl, so it relies on being attached to a grouping control's
        /// event; any other sender type throws InvalidCastException.
        /// </summary>
        public static void gridGroupingControl_TableControlResizingColumns(object sender, Syncfusion.Windows.Forms.Grid.Grouping.GridTableControlResizingColumnsEventArgs e)
        {
            GridGroupingControl gridGroupingControl = (GridGroupingControl)sender;
            // GridRangeInfo.Table() covers every row, so each resize remeasures the whole table,
            // not only the rows on screen.
            gridGroupingControl.TableModel.RowHeights.ResizeToFit(GridRangeInfo.Table());
        }

        /// <summary>
        /// The body is empty, so when this is attached to a row-height query it leaves the event
        /// arguments unchanged and the grid keeps its own row heights.
        /// </summary>
        public static void TableModel_QueryRowHeight_Settings(object sender, GridRowColSizeEventArgs e)
        { 
            
            
        }


    }
}
