/*
 * Sets up a Syncfusion grouping grid for one journal tab: layout and column widths, a top filter
 * bar with a custom filter cell, faster filtering options, sorting and selection, and a
 * replacement field chooser. InitGroupingGridForJournalTab12_OrionARH must run after the grid's
 * columns exist, because it indexes them directly and sorts by a named column. It keeps the grid
 * in a field so that the two handlers it attaches can later rewrite the caption and open the field
 * chooser form on that same grid.
 */
using System;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.GridHelperClasses;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using brasavel.CustomFilterDialogControl;

namespace brasavel
{
    public class GroupingGridInitialization
    {
        /// <summary>
        /// Set by the init method and read by the handlers. If one instance initializes two grids,
        /// both grids' filter-bar captions go to the second grid.
        /// </summary>
        private GridGroupingControl _gridGroupingControl;
        /// <summary>
        /// Used only to measure header names when sizing the columns from index 3 onward.
        /// </summary>
        private Font _fontColumnText = new Font("Times New Roman", 10, FontStyle.Regular);

        public void InitGroupingGridForJournalTab12_OrionARH(GridGroupingControl gridGroupingControl)
        {
            _gridGroupingControl = gridGroupingControl;

            #region Параметры грида

            _gridGroupingControl.Dock = DockStyle.Fill;
            _gridGroupingControl.VerticalScrollTips = true;

            #region Оформление
            _gridGroupingControl.Appearance.ColumnHeaderCell.WrapText = true;
            _gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            _gridGroupingControl.Appearance.RecordFieldCell.AutoSize = true;
            // Columns 0 and 1 get fixed widths, and column 2 gets only an alignment. These
            // indexers need at least three columns to exist.
            _gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            _gridGroupingControl.TableDescriptor.Columns[0].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            _gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            _gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";    // 08.12.2016 костыль 
            _gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;
            _gridGroupingControl.TableDescriptor.Columns[1].Width = 107;
            _gridGroupingControl.TableOptions.ColumnHeaderRowHeight = 28;
            _gridGroupingControl.TableOptions.RecordRowHeight = 22;

            //Проставляем ширину столбцов тут, потому что в TableModel.cs там не срабатывает почему-то
            Graphics gr = _gridGroupingControl.CreateGraphics();
            // Each width is half the measured header text plus 20 px of padding. A name that
            // measures 120 px gives 120 / 2 + 20 = 80. The graphics object is disposed after the
            // loop.
            for (int i = 3; i < _gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                SizeF s = gr.MeasureString(_gridGroupingControl.TableDescriptor.Columns[i].Name, _fontColumnText);
                _gridGroupingControl.TableDescriptor.Columns[i].Width = Convert.ToInt32((s.Width / 2) + 20);
            }
            gr.Dispose();
            
            #endregion

            #region FilterBar сверху
            _gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            _gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            // The caption starts empty and is filled in by the filter-bar handler once a filter
            // value is picked.
            _gridGroupingControl.TopLevelGroupOptions.CaptionText = "";
            
            _gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            _gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = Color.AliceBlue;
            _gridGroupingControl.FilterBarSelectedItemChanged += new FilterBarSelectedItemChangedEventHandler(gridGroupingControl_FilterBarSelectedItemChanged);

            //Ускоряем фильтацию по времени
            _gridGroupingControl.OptimizeFilterPerformance = true;
            _gridGroupingControl.InvalidateAllWhenListChanged = false;
            // Group counters are based on the filtered records only.
            _gridGroupingControl.CounterLogic = EngineCounters.FilteredRecords;
            _gridGroupingControl.CacheRecordValues = false;
            _gridGroupingControl.UseDefaultsForFasterDrawing = true;
            _gridGroupingControl.TableDescriptor.AllowCalculateMaxColumnWidth = false;
            // The maximum column length is estimated from the first 20 records rather than from
            // every record.
            _gridGroupingControl.TableOptions.ColumnsMaxLengthStrategy = GridColumnsMaxLengthStrategy.FirstNRecords;
            _gridGroupingControl.TableOptions.ColumnsMaxLengthFirstNRecords = 20;

            #endregion

            #region Пользовательские возможности
            _gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            _gridGroupingControl.TableOptions.AllowDragColumns = true;
            // Sorting is switched on before the initial ascending sort on the "Дата/Время" column
            // is added. A column with exactly that name must be in the descriptor.
            _gridGroupingControl.TableOptions.AllowSortColumns = true;
            //Сортируем изначально по времени
            _gridGroupingControl.TableDescriptor.SortedColumns.Add("Дата/Время", ListSortDirection.Ascending);
            _gridGroupingControl.TableOptions.AllowSelection = GridSelectionFlags.Any;
            _gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.FocusAndNonFocusRowColRanges;
            // Every cell is read-only, so the grid is used for viewing, sorting and filtering
            // only.
            _gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;

            #endregion

            // The custom filter cell is handed the grid. It is registered under "MyFilterCell"
            // before the filter bar's cell type refers to that name, so the name can be resolved.
            CustomFilterCellModel filterCell = new CustomFilterCellModel(_gridGroupingControl.TableModel);
            filterCell.GroupingGrid = _gridGroupingControl;
            _gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", filterCell);
            _gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";

            //Включение возможности фильтрации по столбцам
            for (int i = 0; i < _gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                // Filtering is allowed on every column, including the ones sized above.
                GridColumnDescriptor column = _gridGroupingControl.TableDescriptor.Columns[i];
                column.AllowFilter = true;
            }

            FieldChooser fieldChooser = new FieldChooser(_gridGroupingControl);
            // The custom form takes the place of the grid's own field chooser whenever the grid
            // raises this event.
            _gridGroupingControl.FieldChooserShowing += new FieldChooserShowingEventHandler(GridGroupingForMixed_FieldChooserShowing);
            #endregion
        }


        /// <summary>
        /// Изменяет название таблицы сверху при изменении фильтров
        /// </summary>
        private void gridGroupingControl_FilterBarSelectedItemChanged(object sender, FilterBarSelectedItemChangedEventArgs e)
        {
            // For example, header "Zone" with the selected text "3" sets the caption to "Zone: 3".
            // Each new pick replaces the previous caption rather than adding to it.
            var colHeader = e.Column.HeaderText;
            var itemValue = e.SelectedText.ToString();
            _gridGroupingControl.TopLevelGroupOptions.CaptionText = colHeader + ": " + itemValue;
        }

        private void GridGroupingForMixed_FieldChooserShowing(object sender, FieldChooserShowingEventArgs e)
        {
            // ShowDialog blocks until the form closes, so Dispose runs only after the user has
            // finished with it.
            FieldChooserForm fieldChooser = new FieldChooserForm((GridGroupingControl)sender);
            fieldChooser.StartPosition = FormStartPosition.CenterParent;
            fieldChooser.ShowDialog();
            fieldChooser.Dispose();
            //Cancel showing the filed chooser if using the custom FieldChooser, otherwise it is displayed too.
            e.Cancel = true;
        }

        private void btnShowFieldChooserForm_Click(object sender, EventArgs e)
        {
            // Opens the same form for the stored grid directly, with no event to cancel.
            FieldChooserForm fieldChooser = new FieldChooserForm(_gridGroupingControl);
            fieldChooser.StartPosition = FormStartPosition.CenterParent;
            fieldChooser.ShowDialog();
            fieldChooser.Dispose();
        }
    }
}
