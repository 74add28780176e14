/*
 * Lets the user build a named list of row-filter expression strings for a data grid. On load, the
 * grid's visible column names fill the column combo, and picking a column fills both value combos
 * with that column's distinct cell texts. Each Add click turns one or two operator/value pairs
 * into a bracketed expression and appends it to the list view unless it is already covered. OK
 * copies the list texts and the trimmed name into a new FilterInfo and closes with
 * DialogResult.OK. The GroupingGrid property must be set before the form loads, because loading
 * reads its columns and data source.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid.Grouping;
using brasavel.FilterButtonsControl;
using Syncfusion.Grouping;
using InfoPortalEX2.LocalizationStringsResources;


namespace InfoPortalEX2.UserFilterMasterWindow
{
    public partial class SetAndAddFilterForm : Form
    {
        private GridGroupingControl groupingGrid;
        private DataView columnDataView;
        public RecordFilterDescriptor recordFilter = new RecordFilterDescriptor();
        FilterInfo filterInfo = new FilterInfo();
        string currentFilterName = "";
        /// <summary>
        /// Holds the expression built by the most recent Add click, such as "[Price] &gt; '10' OR
        /// [Price] &lt; '5'".
        /// </summary>
        internal string FilterString = "";

        /// <summary>
        /// Operator items are added here, before any column exists, so both operator combos list
        /// the six conditions in the order that GetFilter's indexes expect.
        /// </summary>
        public SetAndAddFilterForm()
        {
            InitializeComponent();
            SetupFilterOptions();
            OR_RadioButton.Checked = true;
        }

        public GridGroupingControl GroupingGrid
        {
            get { return groupingGrid; }
            set { groupingGrid = value; }
        }

        public RecordFilterDescriptor RecordFilter
        {
            get { return recordFilter; }
            set { recordFilter = value; }
        }

        /// <summary>
        /// OkButton_Click replaces this object with a new instance, so callers should read it after
        /// the dialog returns OK.
        /// </summary>
        public FilterInfo FilterInfo
        {
            get { return filterInfo; }
            set { filterInfo = value; }
        }

        private void SetAndAddFilterForm_Load(object sender, EventArgs e)
        {
            SetupColumnsNames();
        }

        public void SetupFilterOptions()
        {
            string[] conditions = new string[] {UserFilterMasterWindowStrings.Equals_Condition, UserFilterMasterWindowStrings.NotEquals_Condition,
                                                UserFilterMasterWindowStrings.GreaterThan_Condition, UserFilterMasterWindowStrings.GreaterThanOrEqualTo_Condition,
                                                UserFilterMasterWindowStrings.LessThan_Condition, UserFilterMasterWindowStrings.LessThanOrEqualTo_Condition};

            this.FirstConditionComboBox.Items.AddRange(conditions);
            this.SecondConditionComboBox.Items.AddRange(conditions);
            OkButton.Enabled = false;
        }

        public void SetupColumnsValues(string columnName)
        {
            FirstValuesClmnComboBox.Items.Clear();
            SecondValuesClmnComboBox.Items.Clear();

            // The grid's DataSource must be a DataView, or the cast throws. Values come from the
            // view's underlying Table, so every row is read, not only the rows the view shows.
            columnDataView = (DataView)groupingGrid.DataSource;
            int columnIndex = columnDataView.Table.Columns.IndexOf(columnName);

            List<string> cells = new List<string>();
            int tableRowsCount = columnDataView.Table.Rows.Count;

            // Получаем, удаляем повторяющиеся и сортируем данные
            for (int i = 0; i < tableRowsCount; i++)
            {
                 DataRow row = columnDataView.Table.Rows[i];
                 // The List.Contains check makes each distinct cell text appear once, at the cost
                 // of a linear scan per row.
                 if(!cells.Contains(row[columnIndex].ToString()))
                   cells.Add(row[columnIndex].ToString());
            }

            // Values are compared as strings, so numbers sort as text: "10" comes before "9".
            cells.Sort();
            string[] values=cells.ToArray();

            //Вставляем
            this.FirstValuesClmnComboBox.Items.AddRange(values);
            this.SecondValuesClmnComboBox.Items.AddRange(values);

            // Смотрим какая длина самая широкая
            int dropDowWidth = DropDownWidth(values);
            // устанавливем длину
            FirstValuesClmnComboBox.DropDownWidth = dropDowWidth;
            SecondValuesClmnComboBox.DropDownWidth = dropDowWidth;
        }

        /// <summary>
        /// Returns the pixel width of the widest value measured in the first value combo's font, so
        /// no list entry is clipped. It returns 0 for an empty array.
        /// </summary>
        private int DropDownWidth(string[] values)
        {
            int maxWidth = 0;
            int temp = 0;
            for(int i = 0; i < values.Length; i++)
            {
                temp = TextRenderer.MeasureText(values[i], FirstValuesClmnComboBox.Font).Width;
                if (temp > maxWidth) { maxWidth = temp; }
            }
            return maxWidth;
        }
 
        public void SetupColumnsNames()
        {
            List<string> visibleColumnNames=new List<string>();
            for(int i=0;i< groupingGrid.TableDescriptor.VisibleColumns.Count; i++)
                visibleColumnNames.Add(groupingGrid.TableDescriptor.VisibleColumns[i].Name);
            string[] columnsNames = visibleColumnNames.ToArray();
            this.ColumnsNamesComboBox.Items.AddRange(columnsNames);
            // Setting the index raises SelectedIndexChanged, which fills the value combos for the
            // first column. There must be at least one visible column.
            ColumnsNamesComboBox.SelectedIndex = 0;
        }
 

        private void ColumnsNamesComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            string columnName = ColumnsNamesComboBox.Items[ColumnsNamesComboBox.SelectedIndex].ToString();
            SetupColumnsValues(columnName);
        }


        private void AddConditionButton_Click(object sender, EventArgs e)
        {
            FilterString = "";
            if (FirstConditionComboBox.SelectedIndex >= 0 && FirstValuesClmnComboBox.Text.Length > 0)
            {
               // The column name goes in square brackets so names containing spaces still parse,
               // for example "[Unit Price] = 'x'".
               FilterString = "["+ColumnsNamesComboBox.Text + "]" + GetFilter(FirstConditionComboBox.SelectedIndex, FirstValuesClmnComboBox.Text);
            }
            if (SecondConditionComboBox.SelectedIndex >= 0 && SecondValuesClmnComboBox.Text.Length > 0)
            {
                if (FilterString.Length > 0)
                    FilterString += AND_RradioButton.Checked ? " AND " : " OR ";
                FilterString += "[" + ColumnsNamesComboBox.Text + "]" + GetFilter(SecondConditionComboBox.SelectedIndex, SecondValuesClmnComboBox.Text);
            }

            // If this is the first entry, it is added at once. The scan below then finds it, which
            // keeps it from being added twice. A later string is skipped when an existing entry
            // has exactly the same text.
            if (FilterString.Length > 0)
            {
                ListViewItem item = new ListViewItem();
                item.Text = FilterString;
                if(ConditionsFilterListView.Items.Count==0)
                   ConditionsFilterListView.Items.Add(item);
                bool itemIsContains = false;

                for (int i = 0; i < ConditionsFilterListView.Items.Count; i++)
                {
                    if (ConditionsFilterListView.Items[i].Text == FilterString)
                        itemIsContains = true;
                }

                if(!itemIsContains)
                  ConditionsFilterListView.Items.Add(item);
            }
            OkButton.Enabled = ConditionsFilterListView.Items.Count > 0;
        }

        private void DeleteConditionButton_Click(object sender, EventArgs e)
        {
            // The designer sets MultiSelect to false, so at most one index can be selected.
            if (ConditionsFilterListView.SelectedIndices.Count > 0)
            {
                int selectedConditionIndex = ConditionsFilterListView.SelectedIndices[0];
                ConditionsFilterListView.Items.RemoveAt(selectedConditionIndex);
                OkButton.Enabled = ConditionsFilterListView.Items.Count > 0;
            }
            else
                MessageBox.Show(UserFilterMasterWindowStrings.ConditionToRemoveUnselected, UserFilterMasterWindowStrings.Attention, MessageBoxButtons.OK, MessageBoxIcon.Information);
          }

        private void OkButton_Click(object sender, EventArgs e)
        {
            filterInfo = new FilterInfo();
            if (FilterNameTextBox.Text.Trim().Length > 0)
            {
                filterInfo.FilterName = FilterNameTextBox.Text.Trim();

                for (int i = 0; i < ConditionsFilterListView.Items.Count; i++)
                {
                    string item=ConditionsFilterListView.Items[i].Text;
                       filterInfo.FiltersStringsList.Add(item);
                }
                // Setting DialogResult before Close lets a modal caller tell a confirmed filter
                // from a cancelled one. An empty name shows a message and keeps the dialog open.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
                MessageBox.Show(UserFilterMasterWindowStrings.EnterFilterName, UserFilterMasterWindowStrings.Attention, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            // DialogResult is never set to OK here, so a caller checking for OK treats this as
            // dismissed.
            this.Close();
        }


        /// <summary>
        /// Maps an operator index to a quoted comparison. For example, index 2 with "10" gives "
        /// &gt; '10'". Any index outside 0–5 gives an empty string; Add takes a condition only
        /// when its operator was picked.
        /// </summary>
        private string GetFilter(int index, string text)
        {
            string condition = "";
            text = text.Replace("'", "''");
            switch (index)
            {
                case 0:
                    condition = " = '" + text + "'";
                    break;
                case 1:
                    condition = " <> '" + text + "'";
                    break;
                case 2:
                    condition = " > '" + text + "'";
                    break;
                case 3:
                    condition = " >= '" + text + "'";
                    break;
                case 4:
                    condition = " < '" + text + "'";
                    break;
                case 5:
                    condition = " <= '" + text + "'";
                    break;
            }

            return condition;
        }

        private void SetAndAddFilterForm_MouseMove(object sender, MouseEventArgs e)
        {
            // The OK button's enabled state is refreshed here, when the mouse moves over the
            // form's own surface, and after each add or delete of a condition.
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
