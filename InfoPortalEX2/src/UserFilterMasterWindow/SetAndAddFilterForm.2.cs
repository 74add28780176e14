/*
 * Dialog that builds one named filter for the grid passed in through GroupingGrid. The constructor
 * fills both operator lists, and the Load handler fills the column list; each change of column
 * loads that column's distinct values into both value lists. Each Add click turns the current
 * column, up to two operator/value pairs and the AND/OR choice into one expression string, and
 * appends it to the condition list unless identical text is already there. OK packs the trimmed
 * name and every listed expression, in list order, into a new FilterInfo and closes with
 * DialogResult.OK. GroupingGrid must be set before the form loads.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

using InfoPortalEX2.LocalizationStringsResources;

namespace InfoPortalEX2.UserFilterMasterWindow
{
  public partial class SetAndAddFilterForm : Form
  {
    #region fields

    public Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl GroupingGrid
    {
      set
      {
        groupingGrid = value;
      }
      get
      {
        return groupingGrid;
      }
    }
    public Syncfusion.Grouping.RecordFilterDescriptor RecordFilter
    {
      set
      {
        recordFilter = value;
      }
      get
      {
        return recordFilter;
      }
    }

    public brasavel.FilterButtonsControl.FilterInfo FilterInfo
    {
      set
      {
        filterInfo = value;
      }
      get
      {
        return filterInfo;
      }
    }

    private Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl groupingGrid;

    public Syncfusion.Grouping.RecordFilterDescriptor recordFilter = new Syncfusion.Grouping.RecordFilterDescriptor();
    private brasavel.FilterButtonsControl.FilterInfo filterInfo = new brasavel.FilterButtonsControl.FilterInfo();

    private string currentFilterName = "";

    private System.Data.DataView columnDataView;

    /// <summary>
    /// Holds the expression built by the last Add click. It is reset to empty at the start of each
    /// click, so no text carries over between clicks.
    /// </summary>
    internal string FilterString = "";
    #endregion

    #region constuctor

    public SetAndAddFilterForm()
    {
      // The controls must exist before SetupFilterOptions fills their item lists, so this call has
      // to come first.
      InitializeComponent();//so to appear first
      SetupFilterOptions();

      // OR is the default joiner when both conditions are filled in.
      OR_RadioButton.Checked = true;
    }

    #endregion

    #region events
    private void SetAndAddFilterForm_Load(object sender, EventArgs e)
    {
      // This runs at load rather than in the constructor because it reads groupingGrid, which the
      // caller assigns after construction.
      SetupColumnsNames();
    }

    public void SetupFilterOptions()
    {
      #region set first conditions

      // Order matters here. GetFilter maps the selected index to an operator, so position 0 is
      // equals and position 5 is less than or equal, and both combo boxes share this order.
      string[] ConditionsArray = new string[]
      {
        UserFilterMasterWindowStrings.Equals_Condition,
        UserFilterMasterWindowStrings.NotEquals_Condition,
        UserFilterMasterWindowStrings.GreaterThan_Condition,
        UserFilterMasterWindowStrings.GreaterThanOrEqualTo_Condition,
        UserFilterMasterWindowStrings.LessThan_Condition,
        UserFilterMasterWindowStrings.LessThanOrEqualTo_Condition
      };

      #endregion set first conditions

      this.FirstConditionComboBox.Items.AddRange(ConditionsArray);

      #region set second conditions

      this.SecondConditionComboBox.Items.AddRange(ConditionsArray);
      #endregion set second conditions

      // OK stays disabled until at least one condition is listed. The Add handler, the Delete
      // handler and the mouse-move handler re-enable it from the list count.
      OkButton.Enabled = false; 
    }

    public void SetupColumnsValues(string columnName)
    {
      this.FirstValuesClmnComboBox.Items.Clear();
      this.SecondValuesClmnComboBox.Items.Clear();

      #region

      // Precondition: the grid's DataSource is a DataView, or this cast throws.
      columnDataView = (System.Data.DataView)groupingGrid.DataSource;

      // columnName must name a column of the underlying table; the values below are read by this
      // index.
      int c = columnDataView.Table.Columns.IndexOf(columnName);
      #region create and sort array
      List<string> list = new List<string>();
      // Rows are read from the table, not through the view, so rows hidden by the view's own
      // filter still contribute values.
      int n = columnDataView.Table.Rows.Count;
      for (int i = 0; i < n; i++)
      {
        System.Data.DataRow row = columnDataView.Table.Rows[i];
        // Keeps each distinct text once. Example: rows B, A, B give the list B, A, and Sort then
        // makes it A, B.
        if (!list.Contains(row[c].ToString()))
        {
          list.Add(row[c].ToString());
        }
      }
      list.Sort();
      string[] array = list.ToArray();
      #endregion create and sort array

      this.FirstValuesClmnComboBox.Items.AddRange(array);
      this.SecondValuesClmnComboBox.Items.AddRange(array);

      // Both value lists get the same drop-down width, the widest measured item, so long values
      // are not cut off.
      int width = DropDownWidth(array);
      this.FirstValuesClmnComboBox.DropDownWidth = width;
      this.SecondValuesClmnComboBox.DropDownWidth = width;
      #endregion
    }

    /// <summary>
    /// Measures each value in the first value box's font and returns the largest pixel width; an
    /// empty array gives 0.
    /// </summary>
    private int DropDownWidth(string[] values)
    {
      int width = 0;
      int tempWidth = 0;
      for (int i = 0; i < values.Length; i++)
      {
        tempWidth = TextRenderer.MeasureText(values[i], FirstValuesClmnComboBox.Font).Width;
        if (tempWidth > width)
        {
          width = tempWidth;
        }
      }
      return width;
    }

    public void SetupColumnsNames()
    {
      #region get all columns names except CheckBoxSelectionColumn
      List<string> list = new List<string>();
      
      for (int i = 0; i < groupingGrid.TableDescriptor.VisibleColumns.Count; i++)
      {
        list.Add(groupingGrid.TableDescriptor.VisibleColumns[i].Name);
      }
      string[] array = list.ToArray();
      #endregion get all columns names except CheckBoxSelectionColumn

      this.ColumnsNamesComboBox.Items.AddRange(array);
      // Setting index 0 fires ColumnsNamesComboBox_SelectedIndexChanged, which fills the value
      // lists for the first column. The grid therefore needs at least one visible column at this
      // point.
      this.ColumnsNamesComboBox.SelectedIndex = 0;
    }

    private void ColumnsNamesComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      string currentColumnName = ColumnsNamesComboBox.Items[ColumnsNamesComboBox.SelectedIndex].ToString();
      SetupColumnsValues(currentColumnName);
    }

    private void AddConditionButton_Click(object sender, EventArgs e)
    {
      FilterString = "";
      // A half is used only when an operator is chosen and its value text is non-empty. The value
      // may be typed as well as picked.
      if (FirstConditionComboBox.SelectedIndex >= 0 && FirstValuesClmnComboBox.Text.Length > 0)
      {
        FilterString = "[" + ColumnsNamesComboBox.Text + "]" + GetFilter(FirstConditionComboBox.SelectedIndex, FirstValuesClmnComboBox.Text);
      }
      if (SecondConditionComboBox.SelectedIndex >= 0 && SecondValuesClmnComboBox.Text.Length > 0)
      {
        // The joiner is added only when the first half exists. Example: column Price, first Equals
        // 5, second LessThan 9, AND checked gives [Price] = '5' AND [Price] < '9'. With only the
        // second half filled, the result is [Price] < '9'.
        if (FilterString.Length > 0)
        {
          FilterString += (AND_RradioButton.Checked) ? " AND " : " OR ";
        }

        FilterString = FilterString + "[" + ColumnsNamesComboBox.Text + "]" + GetFilter(SecondConditionComboBox.SelectedIndex, SecondValuesClmnComboBox.Text);
      }

      if (FilterString.Length > 0)
      {
        ListViewItem item = new ListViewItem();
        item.Text = FilterString;

        // On an empty list the item is added here, and the scan below then finds it, so it is not
        // added twice.
        if (ConditionsFilterListView.Items.Count == 0)
        {
          ConditionsFilterListView.Items.Add(item);
        }

        bool isAdded = false;
        
        // Uses an exact text match, so an identical expression is never listed a second time.
        for (int i = 0; i < ConditionsFilterListView.Items.Count; i++)
        {
          ListViewItem lvi = ConditionsFilterListView.Items[i];
          if (lvi.Text == FilterString)
          {
            isAdded = true; 
          }
        }

        if (isAdded == false)
        {
          ConditionsFilterListView.Items.Add(item);
        }
      }
      OkButton.Enabled = ConditionsFilterListView.Items.Count > 0;
    }

    private void DeleteConditionButton_Click(object sender, EventArgs e)
    {
      if (ConditionsFilterListView.SelectedIndices.Count != 0)
      {
        // MultiSelect is off, so at most one index is selected.
        int indexOfConditionSelectedToRemove = ConditionsFilterListView.SelectedIndices[0];
        ConditionsFilterListView.Items.RemoveAt(indexOfConditionSelectedToRemove);
        OkButton.Enabled = ConditionsFilterListView.Items.Count > 0;
      }
      else
      {
        MessageBox.Show(UserFilterMasterWindowStrings.ConditionToRemoveUnselected, UserFilterMasterWindowStrings.Attention, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
    }

    private void OkButton_Click(object sender, EventArgs e)
    {
      // A fresh FilterInfo is made on each OK click, so nothing from earlier clicks carries over.
      this.filterInfo = new brasavel.FilterButtonsControl.FilterInfo();

      // A blank or whitespace-only name keeps the dialog open and shows a prompt.
      if (this.FilterNameTextBox.Text.Trim().Length > 0)
      {
        filterInfo.FilterName = FilterNameTextBox.Text.Trim();
        for (int i = 0; i < ConditionsFilterListView.Items.Count; i++)
        {
          string filterRow = ConditionsFilterListView.Items[i].Text;
          filterInfo.FiltersStringsList.Add(filterRow);

          string[] array = filterRow.Split(new char[] {' '});
        }
        // The caller reads FilterInfo after ShowDialog returns and takes it only when DialogResult
        // is OK.
        this.DialogResult = DialogResult.OK;
        this.Close();
      }
      else
      {
        MessageBox.Show(UserFilterMasterWindowStrings.EnterFilterName, UserFilterMasterWindowStrings.Attention, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
    }

    private void CancelButton_Click(object sender, EventArgs e)
    {
      this.Close();
    }
    #endregion events

    #region methods

    /// <summary>
    /// Doubles single quotes so the value stays inside one quoted literal: it's becomes 'it''s'.
    /// Example: index 3 with 10 gives &gt;= '10'. An index outside 0 to 5, such as -1 when nothing
    /// is chosen, gives an empty string.
    /// </summary>
    private string GetFilter(int index, string text)
    {
      text = text.Replace("'", "''");
      string filter = "";
      switch (index)
      {
        case 0:
          {
            filter = " = '" + text + "'";
            break;
          }
        case 1:
          {
            filter = " <> '" + text + "'";
            break;
          }
        case 2:
          {
            filter = " > '" + text + "'";
            break;
          }
        case 3:
          {
            filter = " >= '" + text + "'";
            break;
          }
        case 4:
          {
            filter = " < '" + text + "'";
            break;
          }
        case 5:
          {
            filter = " <= '" + text + "'";
            break;
          }
      }
      return filter;
    }


    #endregion methods

    private void SetAndAddFilterForm_MouseMove(object sender, MouseEventArgs e)
    {
      // Keeps OK's enabled state in step with the condition list whenever the pointer moves over
      // the form.
      if (ConditionsFilterListView.Items.Count == 0)
      {
        OkButton.Enabled = false;
      }
      else
      {
        OkButton.Enabled = true;
      }
    }
  }
}
