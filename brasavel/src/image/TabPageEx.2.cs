/*
 * Configures one Syncfusion grouping grid on a tab page for one of several monitoring views. The
 * TabPageEx(int) constructor installs grid localizers and adds the grid to the page; the caller
 * then binds data and calls the Init method that matches the view. Each Init method reads columns
 * by position, so the bound data must already expose those columns or the indexer fails. Each
 * method sets widths and alignment, makes cells read-only, turns on the filter bar with per-column
 * filtering, allows sorting and column dragging, and points filter bar cells at a custom cell
 * model registered as "MyFilterCell". Some views also add a field chooser, a default sort or
 * engine speed options.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Grouping;
using Syncfusion.GridHelperClasses;

using brasavel;



namespace image
{
	/// <summary>
	/// Tab page that owns a single grouping grid and exposes it through GroupingGrid, so callers
	/// can bind data before choosing a layout.
	/// </summary>
	public class TabPageEx : TabPage
	{
		/// <summary>
		/// Designer container; InitializeComponent never fills it, so it stays null and Dispose
		/// skips it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Each page starts with its own ProjectBlock instance, which callers may replace through
		/// the property below.
		/// </summary>
		ProjectBlock projectBlock = new ProjectBlock();
		public ProjectBlock ProjectBlock
		{
			get { return projectBlock; }
			set { projectBlock = value; }
		}

		/// <summary>
		/// The field initializer creates the grid before either constructor body runs, so both
		/// constructors have a grid, but only TabPageEx(int) places it on the page.
		/// </summary>
		GridGroupingControl gridGroupingControl = new GridGroupingControl();
		public GridGroupingControl GroupingGrid
		{
			get { return gridGroupingControl; }
			// Assigning a new grid replaces only the field: the old grid stays in Controls and the
			// new one is not added, while the Init methods configure whichever grid the field
			// holds when they are called.
			set { gridGroupingControl = value; }
		}


		#region Constructor, Dispose
        /// <summary>
        /// LocalizationProvider.Provider is static, so both assignments in this constructor affect
        /// every Syncfusion grid in the process, not only this page's grid.
        /// </summary>
        public TabPageEx(int e)
		{
            // для инициализации локализации таблицы
            LocalizationProvider.Provider = new GridLocalizer();

			InitializeComponent();

			// Once added, the grid is a child control, so base.Dispose disposes it with the page.
			// Dock is set only by the Init methods, so until one of them runs the grid keeps its
			// default size.
			this.Controls.Add(gridGroupingControl);

            // выбор кодовой страницы локализации
            GridLocalizer localizer = new GridLocalizer();
            // The last assignment wins: the provider left in place is this second localizer, after
            // SetOptions has run on it.
            localizer.SetOptions(true, true, true, true);
            LocalizationProvider.Provider = localizer;
		}

        /// <summary>
        /// Builds a page whose grid is created but never added to Controls, and installs no
        /// localizer, so an Init method called on this page configures a grid that the page does
        /// not show.
        /// </summary>
        public TabPageEx()
        {
            InitializeComponent();
        }
		
		/// <summary>
		/// components is always null, so only base.Dispose does real work; it also disposes child
		/// controls, including the grid added by TabPageEx(int).
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();

			this.ResumeLayout(false);

		}

		#endregion
        #region Init Tables

        /// <summary>
        /// Layout for the start/stop view. Needs at least three columns (indexes 0 to 2): column 0
        /// is 50 px and centred, column 1 is a centred string cell and column 2 is left-aligned. It
        /// ends with read-only cells, a filter bar with custom filter cells, multi-column sort,
        /// column dragging and a field chooser.
        /// </summary>
        public void InitGroupingGridForStartsStops()
        {
            // Fill docking makes the grid follow the tab page size; this only matters when the
            // grid is in this page's Controls.
            gridGroupingControl.Dock = System.Windows.Forms.DockStyle.Fill;

            gridGroupingControl.VerticalScrollTips = true;

            // Header and record cells size to their content, while column 0 gets a fixed 50 px
            // width just below.
            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.RecordFieldCell.AutoSize = true;

            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;

            gridGroupingControl.TableDescriptor.Columns[0].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;

            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";


            // alignment to left
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;

            //Enable the filter bar for GroupingTableView
            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            // ShowCaption is set to false here and back to true a few lines later; the later value
            // is the one that stays, so the caption row is shown with the text "-".
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = false;
            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;

            //Set the back color as AliceBlue
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = System.Drawing.Color.AliceBlue;

            // custom filter
            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                // Every column gets AllowFilter, so every filter bar cell can filter. The loop
                // runs over Columns.Count, which is at least 3 here because columns 0 to 2 were
                // already indexed.
                GridColumnDescriptor column = gridGroupingControl.TableDescriptor.Columns[i];
                column.AllowFilter = true;   
            }

            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";
            // Filter optimisation is turned on before the custom filter cell is installed, and it
            // covers every filter set through the filter bar.
            gridGroupingControl.OptimizeFilterPerformance = true;

            /*
             * Использует ли пользователь комбинацию клавиш CTRL + Клик для
             * выбора нескольких объектов и комбинацию SHIFT + Клик для объединения нескольких объектов
             */
            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;

            /*
             * Разрешает ли пользователю перетаскивать столбцы
             */
            gridGroupingControl.TableOptions.AllowDragColumns = true;

            /*
             * Разрешает ли пользователю сортировать столбцы
             */
            gridGroupingControl.TableOptions.AllowSortColumns = true;

            /*
             * Определяет, как может быть выбрана ячейка, принадлежащая данному заголовку строки 
             */
            gridGroupingControl.TableOptions.AllowSelection = GridSelectionFlags.Any;

            /*
             * Определяет то, как выделяются выбранные объекты
             */
            gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.UseColorsOfTableControl;



            //important setting to make CustomSorter accept all type of data
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;

            //create custom model and assign the grid to the filtering cell model
            CustomFilterDialogControl.CustomFilterCellModel filterModel = new CustomFilterDialogControl.CustomFilterCellModel(gridGroupingControl.TableModel);
            // The custom cell model is built on this grid's TableModel and given the grid itself.
            // It is registered under the key "MyFilterCell", which is the exact string the
            // FilterBarCell.CellType assignment must use to select it.
            filterModel.GroupingGrid = gridGroupingControl;
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", filterModel);

            //override existing cellmodel  
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";

            // Configure FieldChooser.
            FieldChooser fieldchooser = new FieldChooser(this.gridGroupingControl);
        }         

        /// <summary>
        /// Layout for the setting-change view. Needs at least three columns, with fixed widths of
        /// 60, 120 and 550 px, and adds engine options that reduce repaint, caching and
        /// width-measuring work.
        /// </summary>
        public void InitGroupingGridForSettingChanging()
        {
            gridGroupingControl.Dock = System.Windows.Forms.DockStyle.Fill;

            gridGroupingControl.VerticalScrollTips = true;

            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.RecordFieldCell.AutoSize = true;

            // Fixed widths: 60 px for column 0, 120 px for column 1 and 550 px for column 2, so
            // the left-aligned text in column 2 gets most of the room.
            gridGroupingControl.TableDescriptor.Columns[0].Width = 60;

            //инициализация
            gridGroupingControl.TableDescriptor.Columns[1].Width = 120;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";

            // конфигурация
            gridGroupingControl.TableDescriptor.Columns[2].Width = 550;
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyRecordFieldCell.CellType = "System.String";

            //Enable the filter bar for GroupingTableView
            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            // The caption is hidden here and shown again further down, so it ends visible with "-"
            // as its text.
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = false;
            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;

            //Set the back color as AliceBlue
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = System.Drawing.Color.AliceBlue;

            // custom filter
            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                // Enables filtering on every column, including the two string-typed columns 1 and
                // 2.
                GridColumnDescriptor column = gridGroupingControl.TableDescriptor.Columns[i];
                column.AllowFilter = true;
            }

            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";
            gridGroupingControl.OptimizeFilterPerformance = true;
            // With InvalidateAllWhenListChanged false, a change in the bound list does not force a
            // repaint of the whole grid.
            gridGroupingControl.InvalidateAllWhenListChanged = false;
            // These options trade engine features for speed: PassThroughSort is the only allowed
            // optimisation, counters track only filtered records, record values are not cached and
            // drawing uses default settings.
            gridGroupingControl.AllowedOptimizations = EngineOptimizations.PassThroughSort;
            gridGroupingControl.CounterLogic = EngineCounters.FilteredRecords;
            gridGroupingControl.CacheRecordValues = false;
            gridGroupingControl.UseDefaultsForFasterDrawing = true;
            // Maximum column width is not computed over all records. The FirstNRecords strategy
            // measures only the first 30 records, so a long value in record 40 does not affect
            // column sizing.
            gridGroupingControl.TableDescriptor.AllowCalculateMaxColumnWidth = false;
            gridGroupingControl.TableOptions.ColumnsMaxLengthStrategy = GridColumnsMaxLengthStrategy.FirstNRecords;
            gridGroupingControl.TableOptions.ColumnsMaxLengthFirstNRecords = 30;

            /*
             * Использует ли пользователь комбинацию клавиш CTRL + Клик для
             * выбора нескольких объектов и комбинацию SHIFT + Клик для объединения нескольких объектов
             */
            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;

            /*
             * Разрешает ли пользователю перетаскивать столбцы
             */
            gridGroupingControl.TableOptions.AllowDragColumns = true;

            /*
             * Разрешает ли пользователю сортировать столбцы
             */
            gridGroupingControl.TableOptions.AllowSortColumns = true;

            /*
             * Определяет, как может быть выбрана ячейка, принадлежащая данному заголовку строки 
             */
            gridGroupingControl.TableOptions.AllowSelection = GridSelectionFlags.Any;

            /*
             * Определяет то, как выделяются выбранные объекты
             */
            gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.UseColorsOfTableControl;
            // In list-box selection mode only one record can be selected at a time, on top of the
            // AllowSelection flags set just above.
            gridGroupingControl.TableOptions.ListBoxSelectionMode = SelectionMode.One;




            //important setting to make CustomSorter accept all type of data
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;

            //create custom model and assign the grid to the filtering cell model
            CustomFilterDialogControl.CustomFilterCellModel filterModel = new CustomFilterDialogControl.CustomFilterCellModel(gridGroupingControl.TableModel);
            // Same registration as in the other views: the model holds this grid and is stored
            // under "MyFilterCell", which the filter bar cell type then names.
            filterModel.GroupingGrid = gridGroupingControl;
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", filterModel);

            //override existing cellmodel  
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";

            // Configure FieldChooser.
            FieldChooser fieldchooser = new FieldChooser(this.gridGroupingControl);
        }

        /// <summary>
        /// Layout for the settings view. Needs columns 0 and 1 and columns named "Position" and
        /// "№". Record cells are centred except column 1, which is left-aligned; "Position" is
        /// hidden and rows are sorted ascending by "№".
        /// </summary>
        public void InitGroupingGridForSetting()
        {
            gridGroupingControl.Dock = System.Windows.Forms.DockStyle.Fill;

            gridGroupingControl.VerticalScrollTips = true;

            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.RecordFieldCell.AutoSize = true;
            // AnyRecordFieldCell auto-size is set as well as RecordFieldCell, so auto-sizing
            // covers every record field cell style.
            gridGroupingControl.Appearance.AnyRecordFieldCell.AutoSize = true;

            // Validation on the current cell reports failures with both a message box and an error
            // icon, and the error text starts empty.
            gridGroupingControl.TableControl.CurrentCell.ShowErrorMessageBox = true;
            gridGroupingControl.TableControl.CurrentCell.ShowErrorIcon = true;
            gridGroupingControl.TableControl.CurrentCell.ValidationErrorText = System.String.Empty;

            // Grid-wide centring of record cells; column 1 sets left alignment at column level
            // below, and that column setting applies to that column in place of the grid-wide one.
            gridGroupingControl.Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;

            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            // Column 0 has a fixed 50 px width and is treated as a string cell.
            gridGroupingControl.TableDescriptor.Columns[0].Appearance.AnyRecordFieldCell.CellType = "System.String";


            //для Полных имен - alignment to left
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Left;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";


            //Скрываем колонну "Позиция"
            gridGroupingControl.TableDescriptor.VisibleColumns.Remove("Position");

            // The header row is fixed at 25 px, while header cells still auto-size their width.
            gridGroupingControl.TableOptions.ColumnHeaderRowHeight = 25;

            // запрещает редактирование в GridControl
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;

            
            // The caption row is shown with "-" as text. Unlike the start/stop view, ShowCaption
            // is never set to false first.
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";


            //Включаем FilterBar
            //Enable the filter bar for GroupingTableView
            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;

            //Set the back color as AliceBlue
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = System.Drawing.Color.AliceBlue;


            // No add-new row is shown before the records, which fits the read-only cells set
            // above.
            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;

            // custom filter
            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                // "Position" was only removed from VisibleColumns, so it is still in Columns and
                // gets AllowFilter here too.
                GridColumnDescriptor column = gridGroupingControl.TableDescriptor.Columns[i];
                column.AllowFilter = true;                
            }


            
            /*
             * Использует ли пользователь комбинацию клавиш CTRL + Клик для
             * выбора нескольких объектов и комбинацию SHIFT + Клик для объединения нескольких объектов
             */
            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;

            /*
             * Разрешает ли пользователю перетаскивать столбцы
             */
            gridGroupingControl.TableOptions.AllowDragColumns = true;

            /*
             * Разрешает ли пользователю сортировать столбцы
             */
            gridGroupingControl.TableOptions.AllowSortColumns = true;



            //create custom model and assign the grid to the filtering cell model
            CustomFilterDialogControl.CustomFilterCellModel filterModel = new CustomFilterDialogControl.CustomFilterCellModel(gridGroupingControl.TableModel);
            filterModel.GroupingGrid = gridGroupingControl;
            // The ascending sort added after this names the column "№" directly, so the bound data
            // must have a column with exactly that name.
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", filterModel);

            //override existing cellmodel  
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";


            // сортировка по номеру по возрастанию
            gridGroupingControl.TableDescriptor.SortedColumns.Add("№", System.ComponentModel.ListSortDirection.Ascending);

        }

        /// <summary>
        /// Layout for the channel-settings view. Needs columns 0 to 3: record cells are centred,
        /// column 3 is left-aligned and column 2 is a string cell, and rows are sorted ascending by
        /// whichever column comes first.
        /// </summary>
        public void InitGroupingGridForChSetting()
        {
            gridGroupingControl.Dock = System.Windows.Forms.DockStyle.Fill;

            gridGroupingControl.VerticalScrollTips = true;

            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            // Only AnyRecordFieldCell auto-sizes here, not RecordFieldCell as in the start/stop
            // view.
            gridGroupingControl.Appearance.AnyRecordFieldCell.AutoSize = true;

            gridGroupingControl.Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;

            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;

            // Column 3 is left-aligned at column level, which overrides the grid-wide centring for
            // that column only.
            gridGroupingControl.TableDescriptor.Columns[3].Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Left;


            //Enable the filter bar for GroupingTableView
            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;

            // This view sets no AliceBlue filter bar colour, so its filter bar cells keep the
            // grid's default back colour.
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";
            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;

            // Column 2 values are shown as string cells; the other columns keep the cell type that
            // the bound data gives them.
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyRecordFieldCell.CellType = "System.String";

            // запрещает редактирование в GridControl
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;

            

            // custom filter
            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                if (i != 0 && i != 3)
                {
                    GridColumnDescriptor column = gridGroupingControl.TableDescriptor.Columns[i];
                    column.AllowFilter = true;
                }
            }


            // Filter optimisation is turned on here as in the start/stop and setting-change views;
            // the state and meter views do not set it.
            gridGroupingControl.OptimizeFilterPerformance = true;


            gridGroupingControl.Table.RecordsAsDisplayElements = true;
            
            /*
             * Использует ли пользователь комбинацию клавиш CTRL + Клик для
             * выбора нескольких объектов и комбинацию SHIFT + Клик для объединения нескольких объектов
             */
            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;

            /*
             * Разрешает ли пользователю перетаскивать столбцы
             */
            gridGroupingControl.TableOptions.AllowDragColumns = true;

            /*
             * Разрешает ли пользователю сортировать столбцы
             */
            gridGroupingControl.TableOptions.AllowSortColumns = true;



            //create custom model and assign the grid to the filtering cell model
            CustomFilterDialogControl.CustomFilterCellModel filterModel = new CustomFilterDialogControl.CustomFilterCellModel(gridGroupingControl.TableModel);
            // The grid passed to the model is the same grid whose TableModel the model was built
            // on, so the filter cell and the records it filters belong to one grid.
            filterModel.GroupingGrid = gridGroupingControl;
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", filterModel);

            //override existing cellmodel  
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";

            // По 0'му параметру выполняем сортировку таблицы
            System.String str_column_name = gridGroupingControl.TableDescriptor.Columns[0].Name;
            // The sort column name is read from column 0 at run time, so this works whatever the
            // first column is called; for example, if column 0 is named "Id", records are ordered
            // by Id ascending.
            gridGroupingControl.TableDescriptor.SortedColumns.Add(str_column_name, System.ComponentModel.ListSortDirection.Ascending);
        }

        /// <summary>
        /// Layout for the device-state view. Needs columns 0 to 4: record cells are centred,
        /// columns 2 and 4 are left-aligned string cells and column 0 is 50 px. No default sort and
        /// no field chooser are added.
        /// </summary>
        public void InitGroupingGridForState()
        {
            gridGroupingControl.Dock = System.Windows.Forms.DockStyle.Fill;

            gridGroupingControl.VerticalScrollTips = true;

            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.AnyRecordFieldCell.AutoSize = true;

            gridGroupingControl.Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;

            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;

            // Columns 2 and 4 are left-aligned at column level, overriding the grid-wide centring
            // just above.
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Left;
            gridGroupingControl.TableDescriptor.Columns[4].Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Left;

            /*
             * Включаем FilterBar
             */
            //Enable the filter bar for GroupingTableView
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            // The caption is shown with "-" as text from the start; it is never hidden first in
            // this view.
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";
            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;

            //Set the back color as AliceBlue
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = System.Drawing.Color.AliceBlue;
            // запрещает редактирование в GridControl
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;

            // No add-new row appears before the records; editing is already blocked by the
            // read-only setting above.
            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;

            // Columns 2 and 4 get both left alignment and the string cell type, so they are the
            // text columns of this view.
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyRecordFieldCell.CellType = "System.String";
            gridGroupingControl.TableDescriptor.Columns[4].Appearance.AnyRecordFieldCell.CellType = "System.String";
            


            // custom filter
            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                if (!(i == 0 || i == 2 || i == 4))
                {
                    GridColumnDescriptor column = gridGroupingControl.TableDescriptor.Columns[i];
                    column.AllowFilter = true;
                }
            }

            


            /*
             * Использует ли пользователь комбинацию клавиш CTRL + Клик для
             * выбора нескольких объектов и комбинацию SHIFT + Клик для объединения нескольких объектов
             */
            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;

            /*
             * Разрешает ли пользователю перетаскивать столбцы
             */
            gridGroupingControl.TableOptions.AllowDragColumns = true;

            /*
             * Разрешает ли пользователю сортировать столбцы
             */
            gridGroupingControl.TableOptions.AllowSortColumns = true;

            // create custom model and assign the grid to the filtering cell model
            CustomFilterDialogControl.CustomFilterCellModel filterModel = new CustomFilterDialogControl.CustomFilterCellModel(gridGroupingControl.TableModel);
            // Filter bar cells switch to the custom model only through the CellType line that
            // follows; registering the model alone does not change them.
            filterModel.GroupingGrid = gridGroupingControl;
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", filterModel);

            //override existing cellmodel  
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";
            
        }


        /// <summary>
        /// Layout for the electricity-meter view. Needs columns 0 to 4: record cells are centred
        /// grid-wide, column 0 is 50 px, column 1 is a string cell and columns 2 and 4 are centred
        /// again at column level.
        /// </summary>
        public void InitGroupingGridForElectricCounters()
        {
            gridGroupingControl.Dock = System.Windows.Forms.DockStyle.Fill;

            gridGroupingControl.VerticalScrollTips = true;

            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            // Record cells and header cells auto-size, except column 0, which keeps its fixed 50
            // px width.
            gridGroupingControl.Appearance.AnyRecordFieldCell.AutoSize = true;

            gridGroupingControl.Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;

            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;

            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";

            // Columns 2 and 4 repeat the centring at column level, so they stay centred even if
            // the grid-wide alignment above is changed.
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridGroupingControl.TableDescriptor.Columns[4].Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;


            /*
             * Включаем FilterBar
             */

            
            //Enable the filter bar for GroupingTableView
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            // The caption row shows "-" and the filter bar is on; both are set once, in this
            // order.
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";
            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;

            //Set the back color as AliceBlue
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = System.Drawing.Color.AliceBlue;

            // запрещает редактирование в GridControl
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;

            // No add-new row is shown before the records.
            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;

            


            // custom filter
            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                // Every column, including the centred columns 2 and 4, can be filtered from the
                // filter bar.
                GridColumnDescriptor column = gridGroupingControl.TableDescriptor.Columns[i];
                column.AllowFilter = true;
            }

            


            /*
             * Использует ли пользователь комбинацию клавиш CTRL + Клик для
             * выбора нескольких объектов и комбинацию SHIFT + Клик для объединения нескольких объектов
             */
            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;

            /*
             * Разрешает ли пользователю перетаскивать столбцы
             */
            gridGroupingControl.TableOptions.AllowDragColumns = true;

            /*
             * Разрешает ли пользователю сортировать столбцы
             */
            gridGroupingControl.TableOptions.AllowSortColumns = true;
            
            


            // create custom model and assign the grid to the filtering cell model
            CustomFilterDialogControl.CustomFilterCellModel filterModel = new CustomFilterDialogControl.CustomFilterCellModel(gridGroupingControl.TableModel);
            // As in the other views, the model is registered under "MyFilterCell" in this grid's
            // TableModel, and FilterBarCell.CellType then selects it for every filter bar cell.
            filterModel.GroupingGrid = gridGroupingControl;
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", filterModel);

            //override existing cellmodel  
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";
        }

        /// <summary>
        /// Follows the same steps as the start/stop view, except that column 1 is left-aligned and
        /// 250 px wide and the header row is 27 px high. Needs at least three columns.
        /// </summary>
        public void InitGroupingGridParameters_OrionARH()
        {
            gridGroupingControl.Dock = System.Windows.Forms.DockStyle.Fill;

            gridGroupingControl.VerticalScrollTips = true;

            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.RecordFieldCell.AutoSize = true;

            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            // Column 0 is 50 px wide and centred in every cell, headers and filter bar included,
            // because AnyCell is used rather than AnyRecordFieldCell.
            gridGroupingControl.TableDescriptor.Columns[0].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;

            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;

            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";

            // Column 1 gets a fixed 250 px width, so its left-aligned string values have room
            // while the other columns auto-size.
            gridGroupingControl.TableDescriptor.Columns[1].Width = 250;

            // alignment to left
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;

            //Enable the filter bar for GroupingTableView
            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            // The caption is hidden here and shown again below, so it ends visible with "-" as its
            // text.
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = false;
            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;

            //Set the back color as AliceBlue
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = System.Drawing.Color.AliceBlue;

            //setting row height
            gridGroupingControl.TableOptions.ColumnHeaderRowHeight = 27;

            // custom filter
            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                // AllowFilter is set on every column; the filter bar shown above then offers
                // filtering on each one.
                GridColumnDescriptor column = gridGroupingControl.TableDescriptor.Columns[i];
                column.AllowFilter = true;
            }

            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";
            // Filter optimisation is on, as in the start/stop view, before the custom filter cell
            // is installed.
            gridGroupingControl.OptimizeFilterPerformance = true;

            /*
             * Использует ли пользователь комбинацию клавиш CTRL + Клик для
             * выбора нескольких объектов и комбинацию SHIFT + Клик для объединения нескольких объектов
             */
            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;

            /*
             * Разрешает ли пользователю перетаскивать столбцы
             */
            gridGroupingControl.TableOptions.AllowDragColumns = true;

            /*
             * Разрешает ли пользователю сортировать столбцы
             */
            gridGroupingControl.TableOptions.AllowSortColumns = true;

            /*
             * Определяет, как может быть выбрана ячейка, принадлежащая данному заголовку строки 
             */
            gridGroupingControl.TableOptions.AllowSelection = GridSelectionFlags.Any;

            /*
             * Определяет то, как выделяются выбранные объекты
             */
            gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.UseColorsOfTableControl;



            //important setting to make CustomSorter accept all type of data
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;

            //create custom model and assign the grid to the filtering cell model
            CustomFilterDialogControl.CustomFilterCellModel filterModel = new CustomFilterDialogControl.CustomFilterCellModel(gridGroupingControl.TableModel);
            // The custom filter model is tied to this grid and registered as "MyFilterCell" before
            // the filter bar cell type is switched to it.
            filterModel.GroupingGrid = gridGroupingControl;
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", filterModel);

            //override existing cellmodel  
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";

            // Configure FieldChooser.
            FieldChooser fieldchooser = new FieldChooser(this.gridGroupingControl);
        }         

        /// <summary>
        /// Identical in every setting to InitGroupingGridParameters_OrionARH, so a change meant for
        /// both layouts must be made in both methods.
        /// </summary>
        public void InitGroupingGridSettings_OrionARH()
        {
            gridGroupingControl.Dock = System.Windows.Forms.DockStyle.Fill;

            gridGroupingControl.VerticalScrollTips = true;

            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.RecordFieldCell.AutoSize = true;

            // Column 0 is 50 px and centred in all its cells; column 1 below is 250 px,
            // left-aligned and typed as a string cell.
            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            gridGroupingControl.TableDescriptor.Columns[0].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;

            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";

            gridGroupingControl.TableDescriptor.Columns[1].Width = 250;

            // alignment to left
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;

            //Enable the filter bar for GroupingTableView
            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            // ShowCaption false is overridden by the true assignment further down, so the caption
            // row is shown.
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = false;
            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;

            //Set the back color as AliceBlue
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = System.Drawing.Color.AliceBlue;

            //setting row height
            gridGroupingControl.TableOptions.ColumnHeaderRowHeight = 27;

            // custom filter
            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                // Every column gets AllowFilter, so the custom filter cells work on all columns.
                GridColumnDescriptor column = gridGroupingControl.TableDescriptor.Columns[i];
                column.AllowFilter = true;
            }

            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";
            // Filter optimisation is on for this layout as well.
            gridGroupingControl.OptimizeFilterPerformance = true;

            /*
             * Использует ли пользователь комбинацию клавиш CTRL + Клик для
             * выбора нескольких объектов и комбинацию SHIFT + Клик для объединения нескольких объектов
             */
            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;

            /*
             * Разрешает ли пользователю перетаскивать столбцы
             */
            gridGroupingControl.TableOptions.AllowDragColumns = true;

            /*
             * Разрешает ли пользователю сортировать столбцы
             */
            gridGroupingControl.TableOptions.AllowSortColumns = true;

            /*
             * Определяет, как может быть выбрана ячейка, принадлежащая данному заголовку строки 
             */
            gridGroupingControl.TableOptions.AllowSelection = GridSelectionFlags.Any;

            /*
             * Определяет то, как выделяются выбранные объекты
             */
            gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.UseColorsOfTableControl;



            //important setting to make CustomSorter accept all type of data
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;

            //create custom model and assign the grid to the filtering cell model
            CustomFilterDialogControl.CustomFilterCellModel filterModel = new CustomFilterDialogControl.CustomFilterCellModel(gridGroupingControl.TableModel);
            // The model gets this grid and is stored under "MyFilterCell"; the
            // FilterBarCell.CellType line that follows must use the same key to select it.
            filterModel.GroupingGrid = gridGroupingControl;
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", filterModel);

            //override existing cellmodel  
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";

            // Configure FieldChooser.
            FieldChooser fieldchooser = new FieldChooser(this.gridGroupingControl);
        } 

        #endregion
	}
}
