/*
 * Applies a fixed set of Syncfusion GridGroupingControl settings to grids whose columns already
 * exist, one public method per kind of data; each method reaches columns by position, so it must
 * run after the bound data has produced the column descriptors. Every method docks the grid, shows
 * a filter bar, makes all cells read-only, enables multi-column and drag sorting, and replaces the
 * filter bar cell with a CustomFilterCellModel registered under the key "MyFilterCell".
 * InitGroupingGridForSetting and the IxnomexEHF settings path also swap the process-wide engine
 * factory, fit row heights to wrapped text and hook a shared handler that refits rows when columns
 * are resized. The IxnomexEHF settings grid is built by three private steps run in order: control
 * options, column options, then filter-bar options.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using brasavel.CustomFilterDialogControl;
using CustomFilterDialogControl = brasavel.CustomFilterDialogControl;
using Syncfusion.GridHelperClasses;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Grid;

namespace InfoPortalEX2
{
    /// <summary>
    /// Holds only static methods and keeps no state of its own; the shared state they touch is the
    /// static GridEngineFactory.Factory and each grid's own cell model collection.
    /// </summary>
    public class GroupingGridInitializer
    {
        #region InitGroupingGrids
        
        /// <summary>
        /// Starts and stops grid: column 0 is 50 pixels wide and centred, column 1 is centred and
        /// text-typed, column 2 is left-aligned, every column is filterable and a field chooser is
        /// attached. Columns 0 to 2 are reached by position, so the bound data must yield at least
        /// three columns.
        /// </summary>
        public static void InitGroupingGridForStartsStops(ref GridGroupingControl gridGroupingControl)
        {
            gridGroupingControl.Dock = DockStyle.Fill;
            gridGroupingControl.VerticalScrollTips = true;
            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.RecordFieldCell.AutoSize = true;

            #region Ширина колонок
            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            #endregion

            #region Форматирование ячеек
            gridGroupingControl.TableDescriptor.Columns[0].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            // Only column 1's record cells get the System.String cell type key, while its header
            // and filter cells keep their own.
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;
            #endregion

            #region Настройки фильтров
            // Hides the add-new row at the top of the table; the grid is for display only, as the
            // read-only setting below also ensures.
            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = false;
            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            // The colour is set at table-descriptor level, while the filter cell type further down
            // is set on the grid-wide appearance.
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = System.Drawing.Color.AliceBlue;
            // Filtering is enabled per column descriptor, so only the columns present at this
            // moment are covered; columns added to the descriptor later keep their own setting.
            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                gridGroupingControl.TableDescriptor.Columns[i].AllowFilter = true;
            }
            // This later assignment decides the final caption state: the caption row is shown,
            // with a single dash as its text.
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";

            gridGroupingControl.OptimizeFilterPerformance = true;
            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            gridGroupingControl.TableOptions.AllowDragColumns = true;
            gridGroupingControl.TableOptions.AllowSortColumns = true;
            // Any cell range can be selected, but with ListBoxSelectionColorOptions set to None,
            // selected records get no extra highlight colour.
            gridGroupingControl.TableOptions.AllowSelection = GridSelectionFlags.Any;
            gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.None;
            // Read-only applies to every cell of the table, so the grid cannot be edited.
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;
            #endregion
            #region Регистрация типа фильтра
            // The custom filter cell model is created against this grid's TableModel and is handed
            // the grid itself, so it can reach the table it filters; each grid gets its own model
            // instance.
            CustomFilterCellModel customModel = new CustomFilterCellModel(gridGroupingControl.TableModel);
            customModel.GroupingGrid = gridGroupingControl;
            // The key used to register the model and the CellType given to the filter bar cell
            // must be the same string, because the cell type is resolved by that key in this
            // table's CellModels.
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", customModel);
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";
            #endregion

            // Constructing the FieldChooser with the grid attaches the column chooser to it; no
            // further call is made on it here.
            FieldChooser fld = new FieldChooser(gridGroupingControl);
        }

        /// <summary>
        /// Setting-changes grid: fixed widths of 60, 120 and 600 pixels for columns 0 to 2, text
        /// cell types for columns 1 and 2, and engine options that trade exact measuring and
        /// caching for faster drawing.
        /// </summary>
        public static void InitGroupingGridForSettingChanging(ref GridGroupingControl gridGroupingControl)
        {
            gridGroupingControl.Dock = DockStyle.Fill;
            gridGroupingControl.VerticalScrollTips = true;
            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.RecordFieldCell.AutoSize = true;

            #region Ширина колонок
            gridGroupingControl.TableDescriptor.Columns[0].Width = 60;
            gridGroupingControl.TableDescriptor.Columns[1].Width = 120;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
            // Column 2 gets the widest fixed width of the three, 600 pixels, with left alignment.
            gridGroupingControl.TableDescriptor.Columns[2].Width = 600;
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyRecordFieldCell.CellType = "System.String";
            #endregion

            #region Настройки фильтров
            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = System.Drawing.Color.AliceBlue;
            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                gridGroupingControl.TableDescriptor.Columns[i].AllowFilter = true;
            }
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";

            gridGroupingControl.OptimizeFilterPerformance = true;
            // With InvalidateAllWhenListChanged off, a change in the bound list does not force a
            // repaint of the whole grid.
            gridGroupingControl.InvalidateAllWhenListChanged = false;
            // Only the MultilineRowHeights optimization is allowed for this grid's engine.
            gridGroupingControl.AllowedOptimizations = Syncfusion.Grouping.EngineOptimizations.MultilineRowHeights;
            #endregion

            gridGroupingControl.CounterLogic = Syncfusion.Grouping.EngineCounters.Default;
            // With CacheRecordValues off, the engine keeps no cached copy of record values.
            gridGroupingControl.CacheRecordValues = false;
            gridGroupingControl.UseDefaultsForFasterDrawing = true;
            // Automatic maximum column width calculation is turned off for the descriptor, so the
            // fixed widths set above are kept.
            gridGroupingControl.TableDescriptor.AllowCalculateMaxColumnWidth = false;
            // Where column lengths are measured, only the first 30 records are examined: with
            // 10,000 rows, a value longer than any in rows 1 to 30 does not widen its column.
            gridGroupingControl.TableOptions.ColumnsMaxLengthStrategy = GridColumnsMaxLengthStrategy.FirstNRecords;
            gridGroupingControl.TableOptions.ColumnsMaxLengthFirstNRecords = 30;
            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            gridGroupingControl.TableOptions.AllowDragColumns = true;
            gridGroupingControl.TableOptions.AllowSortColumns = true;
            gridGroupingControl.TableOptions.AllowSelection = GridSelectionFlags.Any;
            gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.None;
            // ListBoxSelectionMode One allows only a single record to be selected at a time.
            gridGroupingControl.TableOptions.ListBoxSelectionMode = SelectionMode.One;
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;
            #region Регистрация типа фильтра
            // Same filter cell registration as in the other methods, written with an object
            // initializer.
            CustomFilterCellModel customModel = new CustomFilterCellModel(gridGroupingControl.TableModel)
            {
                GroupingGrid = gridGroupingControl
            };
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", customModel);
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";
            #endregion
        }
        /// <summary>
        /// Reference settings grid: wraps text, fits every row's height to its content, hides the
        /// Index column, sorts by the № column and refits rows whenever the user resizes a column.
        /// </summary>
        public static void InitGroupingGridForSetting(ref GridGroupingControl gridGroupingControl)
        {
            // GridEngineFactory.Factory is static, so this swap affects every grid engine created
            // afterwards in the process, not only this grid; it lets rows have individual heights
            // for the ResizeToFit call below.
            GridEngineFactory.Factory = new AllowResizingIndividualRows();

            gridGroupingControl.Dock = DockStyle.Fill;
            gridGroupingControl.VerticalScrollTips = true;
            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.RecordFieldCell.AutoSize = true;
            // AutoSize and WrapText are set on both RecordFieldCell and AnyRecordFieldCell, so
            // wrapped text drives the row heights when rows are fitted.
            gridGroupingControl.Appearance.AnyRecordFieldCell.AutoSize = true;
            gridGroupingControl.Appearance.AnyPreviewCell.AutoSize = true;
            gridGroupingControl.Appearance.RecordFieldCell.WrapText = true;
            gridGroupingControl.Appearance.AnyRecordFieldCell.WrapText = true;
            // Error reporting on the current cell is switched on, with an empty validation text.
            gridGroupingControl.TableControl.CurrentCell.ShowErrorMessageBox = true;
            gridGroupingControl.TableControl.CurrentCell.ShowErrorIcon = true;
            gridGroupingControl.TableControl.CurrentCell.ValidationErrorText = string.Empty;

            #region Настройки колонок
            // Centre alignment is the grid-wide default for record cells; column 1 overrides it to
            // left below, since column appearance takes precedence over the grid appearance.
            gridGroupingControl.Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;

            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            gridGroupingControl.TableDescriptor.Columns[0].Appearance.AnyRecordFieldCell.CellType = "System.String";

            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Left;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
            // Удаление колонки
            gridGroupingControl.TableDescriptor.VisibleColumns.Remove("Index");

            // The header row is 30 pixels high, and column lengths are measured over all records
            // rather than a sample.
            gridGroupingControl.TableOptions.ColumnHeaderRowHeight = 30;
            gridGroupingControl.TableOptions.ColumnsMaxLengthStrategy = GridColumnsMaxLengthStrategy.AllRecords;
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;
            #endregion
            #region Настройки фильтров
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";
            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = System.Drawing.Color.AliceBlue;
            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                gridGroupingControl.TableDescriptor.Columns[i].AllowFilter = true;
            }
            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            gridGroupingControl.TableOptions.AllowDragColumns = true;
            gridGroupingControl.TableOptions.AllowSortColumns = true;
            #endregion
            #region Запрет выделения ячеек грида
            gridGroupingControl.TableOptions.ListBoxSelectionMode = SelectionMode.One;
            gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.None;
            #endregion
            #region Регистрация типа фильтра
            CustomFilterCellModel customModel = new CustomFilterCellModel(gridGroupingControl.TableModel)
            {
                GroupingGrid = gridGroupingControl
            };
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", customModel);
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";
            #endregion

            // Records are sorted ascending by the column whose name is the literal №, so the data
            // must expose a column with exactly that name.
            gridGroupingControl.TableDescriptor.SortedColumns.Add("№", System.ComponentModel.ListSortDirection.Ascending);

            // Fits every row of the whole table to its content once, using the column widths in
            // effect now; after this, rows are refit only through the handler subscribed next.
            gridGroupingControl.TableModel.RowHeights.ResizeToFit(GridRangeInfo.Table());
            // Each call adds another subscription, so initialising the same grid twice makes every
            // column resize refit the rows twice.
            gridGroupingControl.TableControlResizingColumns += new GridTableControlResizingColumnsEventHandler(gridGroupingControl_TableControlResizingColumns);
        }

        /// <summary>
        /// Changed-settings grid: centred record cells with column 3 left-aligned, column 2
        /// text-typed, a filter bar, and an ascending sort by the first column's name. Columns up
        /// to index 3 are reached directly, so they must exist.
        /// </summary>
        public static void InitGroupingGridForChSetting(ref GridGroupingControl gridGroupingControl)
        {
            gridGroupingControl.Dock = DockStyle.Fill;
            gridGroupingControl.VerticalScrollTips = true;
            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.AnyRecordFieldCell.AutoSize = true;

            gridGroupingControl.Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;

            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            gridGroupingControl.TableDescriptor.Columns[3].Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Left;

            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";
            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyRecordFieldCell.CellType = "System.String";
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;
            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                if (i != 0 && i != 3)
                {
                    gridGroupingControl.TableDescriptor.Columns[i].AllowFilter = true;
                }
            }

            gridGroupingControl.OptimizeFilterPerformance = true;
            gridGroupingControl.Table.RecordsAsDisplayElements = true;
            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            gridGroupingControl.TableOptions.AllowDragColumns = true;
            gridGroupingControl.TableOptions.AllowSortColumns = true;
            #region Регистрация типа фильтра
            CustomFilterCellModel customModel = new CustomFilterCellModel(gridGroupingControl.TableModel)
            {
                GroupingGrid = gridGroupingControl
            };
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", customModel);
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";
            #endregion

            #region Сортировка по колонке "№"
            // The sort key is read from the name of column 0 at this point instead of a literal,
            // so it follows whatever the first column is called; with № as the first column, the
            // grid opens sorted by it ascending.
            string columnName = gridGroupingControl.TableDescriptor.Columns[0].Name;
            gridGroupingControl.TableDescriptor.SortedColumns.Add(columnName, System.ComponentModel.ListSortDirection.Ascending);
            #endregion
        }

        /// <summary>
        /// State grid: centred record cells, columns 2 and 4 left-aligned and text-typed, a filter
        /// bar and the custom filter cell; no sort is applied. Columns up to index 4 must exist.
        /// </summary>
        public static void InitGroupingGridForState(ref GridGroupingControl gridGroupingControl)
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
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = System.Drawing.Color.AliceBlue;
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;

            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            // Columns 2 and 4 share both the left alignment set above and the text cell type.
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyRecordFieldCell.CellType = "System.String";
            gridGroupingControl.TableDescriptor.Columns[4].Appearance.AnyRecordFieldCell.CellType = "System.String";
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
            #region Регистрация типа фильтра
            CustomFilterCellModel customModel = new CustomFilterCellModel(gridGroupingControl.TableModel)
            {
                GroupingGrid = gridGroupingControl
            };
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", customModel);
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";
            #endregion
        }

        /// <summary>
        /// Electricity meters grid: centred record cells throughout, column 0 at 50 pixels, column
        /// 1 text-typed, every column filterable. Columns up to index 4 are reached directly.
        /// </summary>
        public static void InitGroupingGridForElectricCounters(ref GridGroupingControl gridGroupingControl)
        {
            gridGroupingControl.Dock = DockStyle.Fill;
            gridGroupingControl.VerticalScrollTips = true;
            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.AnyRecordFieldCell.AutoSize = true;
            gridGroupingControl.Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;

            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
            // Columns 2 and 4 are set to centre again explicitly, matching the grid-wide default
            // set just above.
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridGroupingControl.TableDescriptor.Columns[4].Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;

            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";
            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = System.Drawing.Color.AliceBlue;
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;
            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                gridGroupingControl.TableDescriptor.Columns[i].AllowFilter = true;
            }
            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            gridGroupingControl.TableOptions.AllowDragColumns = true;
            gridGroupingControl.TableOptions.AllowSortColumns = true;
            #region Регистрация типа фильтра
            CustomFilterCellModel customModel = new CustomFilterCellModel(gridGroupingControl.TableModel)
            {
                GroupingGrid = gridGroupingControl
            };
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", customModel);
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";
            #endregion
        }

        #endregion

        #region InitGroupingGrid for IxnomexEHF

        /// <summary>
        /// Reference parameters grid: like the starts and stops grid, but with a 250-pixel,
        /// left-aligned text column 1, a 27-pixel header row and a column chooser. It swaps the
        /// shared engine factory but neither fits row heights nor hooks the resize handler.
        /// </summary>
        public static void InitGroupingGridParameters_IxnomexEHF(ref GridGroupingControl gridGroupingControl)
        {
            // As in InitGroupingGridForSetting, this replaces the process-wide engine factory and
            // affects grid engines created after this call.
            GridEngineFactory.Factory = new AllowResizingIndividualRows();

            //общие параметры грида
            gridGroupingControl.Dock = DockStyle.Fill;
            gridGroupingControl.VerticalScrollTips = true;
            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.RecordFieldCell.AutoSize = true;
            //параметры колонок
            #region Ширина колонок
            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            gridGroupingControl.TableDescriptor.Columns[0].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
            gridGroupingControl.TableDescriptor.Columns[1].Width = 250;
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;
            #endregion

            //фильтры
            #region Настройки фильтров
            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = false;
            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = System.Drawing.Color.AliceBlue;
            // The header row is 27 pixels high, slightly lower than the 30 used by the settings
            // grids.
            gridGroupingControl.TableOptions.ColumnHeaderRowHeight = 27;
            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                gridGroupingControl.TableDescriptor.Columns[i].AllowFilter = true;
            }
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";

            gridGroupingControl.OptimizeFilterPerformance = true;
            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            gridGroupingControl.TableOptions.AllowDragColumns = true;
            gridGroupingControl.TableOptions.AllowSortColumns = true;
            gridGroupingControl.TableOptions.AllowSelection = GridSelectionFlags.Any;
            gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.None;
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;
            #endregion
            //регистрация типа фильтра
            #region Регистрация типа фильтра
            CustomFilterCellModel customModel = new CustomFilterCellModel(gridGroupingControl.TableModel);
            customModel.GroupingGrid = gridGroupingControl;
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", customModel);
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";
            #endregion

            //Выбор столбцов
            FieldChooser fld = new FieldChooser(gridGroupingControl);

        }
        /// <summary>
        /// Runs three private steps in a fixed order: control and engine options with filter cell
        /// registration and row fitting, then per-column options, then filter bar and header
        /// options. Row heights are fitted in the first step, before the second step changes column
        /// widths; the resize handler hooked in the first step refits them when the user resizes
        /// columns.
        /// </summary>
        public static void InitGroupingGridSettings_IxnomexEHF(ref GridGroupingControl gridGroupingControl)
        {
            // 1) Настройки контрола и общих параметров
            ConfigureGridGroupingControl(gridGroupingControl);

            // 2) Настройки колонок
            ConfigureGridColumns(gridGroupingControl);

            // 3) Настройки фильтров
            ConfigureFilters(gridGroupingControl);
        }


        /// <summary>
        /// Sets the engine factory and the control-wide options (wrapping, read-only cells,
        /// selection), fits all row heights, registers the custom filter cell and subscribes the
        /// shared resize handler.
        /// </summary>
        private static void ConfigureGridGroupingControl(GridGroupingControl gridGroupingControl)
        {
            GridEngineFactory.Factory = new AllowResizingIndividualRows();

            gridGroupingControl.Dock = DockStyle.Fill;
            gridGroupingControl.VerticalScrollTips = true;
            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.RecordFieldCell.AutoSize = true;
            gridGroupingControl.Appearance.RecordFieldCell.WrapText = true;
            gridGroupingControl.Appearance.AnyRecordFieldCell.WrapText = true;
            // Общие параметры
            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";

            gridGroupingControl.OptimizeFilterPerformance = true;
            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            gridGroupingControl.TableOptions.AllowDragColumns = true;
            gridGroupingControl.TableOptions.AllowSortColumns = true;
            gridGroupingControl.TableOptions.ListBoxSelectionMode = SelectionMode.One;
            gridGroupingControl.TableOptions.AllowSelection = GridSelectionFlags.Any;
            gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.None;
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;

            // The fit runs before ConfigureGridColumns sets column 0 to 50 pixels, so it uses the
            // widths in effect at this point.
            gridGroupingControl.TableModel.RowHeights.ResizeToFit(GridRangeInfo.Table());

            // Регистрация типа фильтра
            var customModel = new CustomFilterDialogControl.CustomFilterCellModel(gridGroupingControl.TableModel)
            {
                GroupingGrid = gridGroupingControl
            };
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", customModel);
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";

            // This is the same handler that InitGroupingGridForSetting uses; each call adds one
            // more subscription.
            gridGroupingControl.TableControlResizingColumns += gridGroupingControl_TableControlResizingColumns;
        }


        /// <summary>
        /// Every column access here is guarded by Count, so a grid with fewer columns is configured
        /// only as far as its columns reach. Example: with 5 columns, column 0 becomes 50 pixels
        /// wide and centred, column 1 becomes left-aligned text, and columns 2, 3 and 4 become
        /// left-aligned and filterable.
        /// </summary>
        private static void ConfigureGridColumns(GridGroupingControl gridGroupingControl)
        {
            var columns = gridGroupingControl.TableDescriptor.Columns;

            // Колонка №
            if (columns.Count > 0)
            {
                var col0 = columns[0];
                col0.Width = 50;
                col0.Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            }

            // Колонка 2
            if (columns.Count > 1)
            {
                var secondColumn = columns[1];
                secondColumn.Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;
                secondColumn.Appearance.AnyRecordFieldCell.CellType = "System.String";
            }

            // Остальные колонки – выравнивание влево и AllowFilter = true
            for (int i = 2; i < columns.Count; i++)
            {
                // Only columns from index 2 onward get AllowFilter here; columns 0 and 1 keep the
                // descriptor's filter setting.
                var col = columns[i];
                col.Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;
                col.AllowFilter = true;
            }
        }


        /// <summary>
        /// Shows the filter bar with its colour, sets a 30-pixel header row, and has column lengths
        /// measured over all records rather than the first N.
        /// </summary>
        private static void ConfigureFilters(GridGroupingControl gridGroupingControl)
        {
            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = Color.AliceBlue;
            gridGroupingControl.TableOptions.ColumnHeaderRowHeight = 30;
            gridGroupingControl.TableOptions.ColumnsMaxLengthStrategy = GridColumnsMaxLengthStrategy.AllRecords;

        }


        /// <summary>
        /// Refits the height of every row in the table whenever the user resizes columns, so
        /// wrapped text is re-measured at the new widths. It is public and static so any
        /// initializer can subscribe it.
        /// </summary>
        public static void gridGroupingControl_TableControlResizingColumns(object sender, GridTableControlResizingColumnsEventArgs e)
        {
            // The direct cast requires the sender to be a GridGroupingControl, as with the
            // subscriptions above; any other sender throws InvalidCastException.
            var gridGroupingControl_ = (GridGroupingControl)sender;

            // The whole table is fitted, not only the visible rows, so the cost grows with the
            // number of records.
            gridGroupingControl_.TableModel.RowHeights.ResizeToFit(GridRangeInfo.Table());
        }

        public static void TableModel_QueryRowHeight_Settings(object sender, GridRowColSizeEventArgs e)
        {
        }

        #endregion
    }
}
