/*
 * Replaces the filter-bar cell of a GridGroupingControl with one that opens CustomFilterDialog.
 * The model creates the renderer and passes it the grid; the renderer fills the dialog with the
 * column's values and adds the dialog's result to the table's record filters. The "no filter" item
 * clears all filters, and every other item falls through to Syncfusion's standard behaviour.
 */
using brasavel.LocalizationStringsResources;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid.Grouping;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace brasavel.CustomFilterDialogControl
{
  /// <summary>
  /// Класс определения новых фильтров GridGroupingControl 
  /// на основе Syncfusion CustomFilterDialog
  /// </summary>
  public class CustomFilterCellModel : GridTableFilterBarCellModel
  {
    #region Var
    /// <summary>
    /// This grid must be assigned before the renderer is created, because the renderer reads its
    /// DataSource in its constructor.
    /// </summary>
    private GridGroupingControl groupingGrid;
    internal GridFilterBar filterBar;
    #endregion

    #region Prop
    public GridGroupingControl GroupingGrid
    {
      get { return groupingGrid; }
      set { groupingGrid = value; }
    }

    /// <summary>
    /// These condition labels come from resources and are handed to the dialog in this order.
    /// </summary>
    public string[] FilterBarOptions = { CustomFilterDialogStrings.Equals_Condition,
                                         CustomFilterDialogStrings.NotEquals_Condition,
                                         CustomFilterDialogStrings.GreaterThan_Condition,
                                         CustomFilterDialogStrings.GreaterThanOrEqualTo_Condition,
                                         CustomFilterDialogStrings.LessThan_Condition,
                                         CustomFilterDialogStrings.LessThanOrEqualTo_Condition,
                                         CustomFilterDialogStrings.Contains_Condition };
    #endregion

    #region Override Methods
    public CustomFilterCellModel(GridModel grid) : base(grid)
    {
      filterBar = new GridFilterBar();
    }
    public override GridCellRendererBase CreateRenderer(GridControlBase control)
    {
      // Each renderer receives this model together with the stored grouping grid.
      return new CustomFilterCellRenderer(control, this, groupingGrid);
    }
    #endregion
  }

  /// <summary>
  /// Класс определения поведения новых фильтров GridGroupingControl 
  /// на основе Syncfusion CustomFilterDialog
  /// </summary>
  class CustomFilterCellRenderer : GridTableFilterBarCellRenderer
  {
    #region Var
    private CustomFilterCellModel filterModel = null;
    private DataView columnDataView;
    private GridGroupingControl groupingGrid;
    #endregion

    #region Override Methods
    public CustomFilterCellRenderer(GridControlBase grid, GridCellModelBase cellModel, GridGroupingControl groupingControl)
      : base(grid, cellModel)
    {
      filterModel = cellModel as CustomFilterCellModel;
      // The grid's DataSource is expected to be a DataView. Any other source type makes this cast
      // throw.
      columnDataView = (DataView)groupingControl.DataSource;
      groupingGrid = groupingControl;
    }

    protected override void ListBoxMouseUp(object sender, MouseEventArgs e)
    {
      GridTableCellStyleInfoIdentity info =
          ((GridTableCellStyleInfo)StyleInfo).TableCellIdentity;

      // Index 1 of the filter drop-down opens the custom dialog, and index 0 clears the filters.
      if (ListBoxPart.SelectedIndex == 1) //Custom Filters Selected
      {
        CustomFilterDialog dlg = new CustomFilterDialog(StyleInfo);
        dlg.CoumnNameGroupBox.Text = info.Column.MappingName;

        dlg.SetupFilterOptions(filterModel.FilterBarOptions);

        dlg.GroupingGrid = this.groupingGrid;

        int colNum = columnDataView.Table.Columns.IndexOf(info.Column.MappingName);
        List<string> columnDataList = new List<string>();

        int rowCount = columnDataView.Table.Rows.Count;
        // The first two columns keep every value, duplicates included, while other columns keep
        // each distinct value once. For example, values 5, 5, 7 list as 5, 5, 7 in column 0 but as
        // 5, 7 in column 2.
        if (colNum == 0 || colNum == 1)
        {
          for (int i = 0; i < rowCount; i++)
          {
            DataRow dataRow = columnDataView.Table.Rows[i];
            columnDataList.Add(dataRow[colNum].ToString());
          };
        }
        else
        {
          for (int i = 0; i < rowCount; i++)
          {
            DataRow dataRow = columnDataView.Table.Rows[i];
            if (!columnDataList.Contains(dataRow[colNum].ToString()))
            {
              columnDataList.Add(dataRow[colNum].ToString());
            }
          };
        }
        // The values are sorted as strings, so numbers order as text, and "10" comes before "9".
        columnDataList.Sort();
        string[] columnDataArray = columnDataList.ToArray();
        dlg.SetupColumnsValues(columnDataArray);

        if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
          var colName = dlg.CoumnNameGroupBox.Text;

          // Columns whose name contains a date, time or date-time marker get the dialog's
          // RecordFilter object. All others get its filter expression string.
          if (!colName.Contains(FileImageStrings.Date) &&
              !colName.Contains(FileImageStrings.Time) &&
              !colName.Contains(FileImageStrings.ColumnName_DateTime))
            info.Table.TableDescriptor.RecordFilters.Add(dlg.FilterString);
          else
            info.Table.TableDescriptor.RecordFilters.Add(dlg.RecordFilter);
        }
        dlg.Dispose();
      }
      else
      {
        if (ListBoxPart.SelectedIndex == 0) //NoFilters Selected
        {
          // This clears every record filter on the table, not only the one on the clicked column,
          // before the base class applies the standard behaviour.
          info.Table.TableDescriptor.RecordFilters.Clear();
        }
        base.ListBoxMouseUp(sender, e);
      }
    }
    #endregion
  }
}
