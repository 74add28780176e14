/*
 * Gives a grouping grid a filter bar cell whose drop-down can open a custom filter dialog.
 * CustomFilterCellModel holds the grouping grid and the operator names for the dialog, and it
 * creates a CustomFilterCellRenderer for the grid. When the user picks from the drop-down, the
 * renderer clears all record filters on the first entry and opens the dialog on the second. Every
 * other entry goes to the base filter bar. The dialog is filled with the column's values from the
 * grid's DataView, and its result is added to the table's record filters.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Grid;
using brasavel.LocalizationStringsResources;

namespace brasavel.CustomFilterDialogControl
{
    internal class CustomFilterCellModel : GridTableFilterBarCellModel
    {
        private GridGroupingControl groupingGrid;
        
        internal GridFilterBar filterBar;
        
        /// <summary>
        /// Gets or sets the grouping grid.
        /// </summary>
        /// <value>The grouping grid.</value>
        public GridGroupingControl GroupingGrid
        {
            get { return groupingGrid; }
            set { groupingGrid = value; }
        }

        /// <summary>
        /// Passed unchanged to SetupFilterOptions each time the dialog opens.
        /// </summary>
        public string[] FilterBarOptions = new string[]{CustomFilterDialogStrings.Equals_Condition,
                                                       CustomFilterDialogStrings.NotEquals_Condition,
                                                       CustomFilterDialogStrings.GreaterThan_Condition,
                                                       CustomFilterDialogStrings.GreaterThanOrEqualTo_Condition,
                                                       CustomFilterDialogStrings.LessThan_Condition,
                                                       CustomFilterDialogStrings.LessThanOrEqualTo_Condition};

        public CustomFilterCellModel(GridModel grid)
            : base(grid)
        {
           this.filterBar = new GridFilterBar();
        }

        /// <summary>
        /// groupingGrid must be set before this runs, because the renderer reads its DataSource in
        /// its constructor; an unset grid throws there.
        /// </summary>
        public override GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            return new CustomFilterCellRenderer(control, this, groupingGrid);
        }
    }


    internal class CustomFilterCellRenderer : GridTableFilterBarCellRenderer
    {
        CustomFilterCellModel filterModel;
        DataView columnDataView;
        GridGroupingControl groupingGrid;

        public CustomFilterCellRenderer(GridControlBase grid, GridCellModelBase cellModel, GridGroupingControl groupingControl)
            : base(grid, cellModel)
        {
            filterModel = cellModel as CustomFilterCellModel;
            // The DataSource must be a DataView. The dialog's values come from its underlying
            // Table, so they include every row, not only those the view or the current filters
            // show.
            columnDataView = (DataView)groupingControl.DataSource;
            groupingGrid = groupingControl;
        }

        protected override void ListBoxMouseUp(object sender, MouseEventArgs e)
        {

            GridTableCellStyleInfo styleInfo = (GridTableCellStyleInfo)this.StyleInfo;

            GridTableCellStyleInfoIdentity styleInfoIdentity = styleInfo.TableCellIdentity;

            //Select Custom... option in the filterbar dropdown
            if (ListBoxPart.SelectedIndex == 1)
            {
                //Setup the values and show Custome Filter Dialog
                CustomFilterDialog customDialog = new CustomFilterDialog();
                // Drop-down entry 1 opens the dialog. The column's mapping name becomes the group
                // box title, which later decides which kind of filter is added.
                customDialog.CoumnNameGroupBox.Text = styleInfoIdentity.Column.MappingName;

                //Set filter options
                customDialog.SetupFilterOptions(filterModel.FilterBarOptions);

                customDialog.GroupingGrid = groupingGrid;

                // Get the column index
                int pos = columnDataView.Table.Columns.IndexOf(styleInfoIdentity.Column.MappingName);

                // Populate List
                List<string> myList = new List<string>();
                int count = columnDataView.Table.Rows.Count;

                if (pos == 0 || pos == 1) // в первых двух колонках идет перебор всех записей - это связано с тем, что тут могут быть совпадения
                {
                    for (int i = 0; i < count; i++)
                    {
                        DataRow row = (DataRow)columnDataView.Table.Rows[i];
                        myList.Add(row[pos].ToString());
                    }
                }
                else
                {
                    // Other columns keep each distinct text once. Values 5, 3, 5 give 3 and 5
                    // here, while columns 0 and 1 would give 3, 5, 5.
                    for (int i = 0; i < count; i++)
                    {
                        DataRow row = (DataRow)columnDataView.Table.Rows[i];

                        if (!myList.Contains(row[pos].ToString()))
                        {
                            myList.Add(row[pos].ToString());
                        }
                    }
                }

                // The sort compares strings, so "10" comes before "9".
                myList.Sort();
                string[] myArray = myList.ToArray();
                customDialog.SetupColumnsValues(myArray);

                DialogResult dr = customDialog.ShowDialog();
                // Filters are added to those already on the table, so each confirmed dialog
                // narrows the rows further until entry 0 clears them.
                if (dr == DialogResult.OK)
                {
                    // если не дата и не время
                    if (!customDialog.CoumnNameGroupBox.Text.Contains(FileImageStrings.Date)
                       &!customDialog.CoumnNameGroupBox.Text.Contains(FileImageStrings.Time)
                       &!customDialog.CoumnNameGroupBox.Text.Contains(FileImageStrings.ColumnName_DateTime))
                    {
                        // Titles containing none of the date, time or date-time resource texts get
                        // the dialog's FilterString expression. The single & evaluates all three
                        // Contains calls but gives the same result as &&.
                        styleInfoIdentity.Table.TableDescriptor.RecordFilters.Add(customDialog.FilterString);
                    }
                    else
                    {
                        // Date and time columns get the dialog's RecordFilter object instead of
                        // the expression.
                        styleInfoIdentity.Table.TableDescriptor.RecordFilters.Add(customDialog.RecordFilter);
                    }
                }
                customDialog.Dispose();
            }
            else
            {
                if (ListBoxPart.SelectedIndex == 0)
                {
                    // Clear removes every record filter on the table, not only this column's,
                    // before the base handler applies the chosen entry.
                    styleInfoIdentity.Table.TableDescriptor.RecordFilters.Clear();
                   
                }

                base.ListBoxMouseUp(sender, e);
            }  

        }
    }
}
