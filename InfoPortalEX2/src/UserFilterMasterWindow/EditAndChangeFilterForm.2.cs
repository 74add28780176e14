/*
 * Lets the user build a named filter as a list of condition strings over the columns of a
 * Syncfusion grouping grid, and returns it in a new FilterInfo. The constructor fills the operator
 * lists and preloads the name and conditions from the FilterInfo it is given. The caller must set
 * GroupingGrid before the form loads, because Load reads the grid's visible columns, and choosing
 * a column reads values from the grid's DataView. Each Add click turns one or two operator/value
 * pairs into a bracketed-column expression joined by AND or OR, and appends it unless identical
 * text is already listed. OK packs the new name and conditions, plus the previous name and list,
 * into EditedFilterInfo.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;

using System.Data;
using InfoPortalEX2.LocalizationStringsResources;
using brasavel.FilterButtonsControl;

namespace InfoPortalEX2.UserFilterMasterWindow
{
    public partial class EditAndChangeFilterForm : Form
    {
        public RecordFilterDescriptor recordFilter = new RecordFilterDescriptor();
        FilterInfo filterInfo = new FilterInfo();
        string currentFilterName = "";
        /// <summary>
        /// Assigned only by OkButton_Click; stays null if the dialog is closed before OK is ever
        /// pressed.
        /// </summary>
        FilterInfo filterInfoForEdit;
        /// <summary>
        /// Holds the expression built by the latest Add click; it is reset at the start of each
        /// click.
        /// </summary>
        internal string FilterString = "";
        GridGroupingControl groupingGrid;
        /// <summary>
        /// Re-read from groupingGrid.DataSource on every column change, so the data source must be
        /// a DataView.
        /// </summary>
        DataView columnDataView;
        /// <summary>
        /// Инициализация объекта класса EditAndChangeFilterForm - окна создания новых и редактирования существующих фильтров  
        /// </summary>
        public EditAndChangeFilterForm(FilterInfo fInfo)
        {
            InitializeComponent();

            // Runs before the preloaded conditions are added, so OK starts disabled even when the
            // list is not empty. It is enabled only after an add, a delete or a mouse move over
            // the form.
            SetupFilterOptions();
            OR_RadioButton.Checked = true;
 
            // The passed object replaces the default one; its name and list later become the "old"
            // values in OkButton_Click.
            filterInfo = fInfo;
            for (int i = 0; i < filterInfo.FiltersStringsList.Count; i++)
            {
                ConditionsFilterListView.Items.Add(filterInfo.FiltersStringsList[i]);
            }
            FilterNameTextBox.Text = filterInfo.FilterName;
        }
        /// <summary>
        /// Получение информации о созданном фильтре
        /// </summary>
        public FilterInfo EditedFilterInfo
        {
            // Null until OK succeeds; after a rejected OK (empty name) it is a fresh FilterInfo
            // with no name set.
            get { return filterInfoForEdit; }
        }
        public GridGroupingControl GroupingGrid
        {
            set { groupingGrid = value; }
            get { return groupingGrid; }
        }

        public FilterInfo FilterInfo
        {
            set { filterInfo = value; }
            get { return filterInfo; }
        } 
        public RecordFilterDescriptor RecordFilter
        {
            set { recordFilter = value; }
            get { return recordFilter; }
        }
        private void SetAndAddFilterForm_Load(object sender, EventArgs e)
        {
            // Column names are loaded here rather than in the constructor, so GroupingGrid can
            // still be assigned between construction and showing.
            SetupColumnsNames();
        }
        /// <summary>
        /// Выставление условий по которым фильтровать записи
        /// </summary>
        public void SetupFilterOptions()
        {
            // The order matters: GetFilter maps the selected index 0–5 straight to =, <>, >, >=, <
            // and <=.
            String[] options = {UserFilterMasterWindowStrings.Equals_Condition,
                                UserFilterMasterWindowStrings.NotEquals_Condition,
                                UserFilterMasterWindowStrings.GreaterThan_Condition,
                                UserFilterMasterWindowStrings.GreaterThanOrEqualTo_Condition,
                                UserFilterMasterWindowStrings.LessThan_Condition,
                                UserFilterMasterWindowStrings.LessThanOrEqualTo_Condition};
            FirstConditionComboBox.Items.AddRange(options);
            SecondConditionComboBox.Items.AddRange(options);
            OkButton.Enabled = false;
        }
        /// <summary>
        /// Выставление значения из ячейки по которым фильтровать записи
        /// </summary>
        public void SetupColumnsValues(string columnName)
        {
            FirstValuesClmnComboBox.Items.Clear();
            SecondValuesClmnComboBox.Items.Clear();

            columnDataView = (DataView)groupingGrid.DataSource;
            // Values are read from the view's underlying Table rows, so rows hidden by the view
            // still contribute values.
            int columnIndex = columnDataView.Table.Columns.IndexOf(columnName);

            List<string> columnValuesStrings = new List<string>();
            int rowsCount = columnDataView.Table.Rows.Count;

            for (int a = 0; a < rowsCount; a++)
            {
                DataRow dr = columnDataView.Table.Rows[a];
                // Values are compared as text, so duplicates are removed by their string form;
                // DBNull becomes an empty string.
                if (!columnValuesStrings.Contains(dr[columnIndex].ToString()))
                {
                    columnValuesStrings.Add(dr[columnIndex].ToString());
                }
            }
            // Sorting is by string, so "10" comes before "9".
            columnValuesStrings.Sort();
            string[] columnValues = columnValuesStrings.ToArray();

            FirstValuesClmnComboBox.Items.AddRange(columnValues);
            SecondValuesClmnComboBox.Items.AddRange(columnValues);
        }
        public void SetupColumnsNames()
        {
            List<string> columnNamesStrings = new List<string>();

            // Only visible columns are offered, in the descriptor's order.
            for (int a = 0; a < groupingGrid.TableDescriptor.VisibleColumns.Count; a++)
            {
                columnNamesStrings.Add(groupingGrid.TableDescriptor.VisibleColumns[a].Name);
            }
            string[] columnNames = columnNamesStrings.ToArray();

            ColumnsNamesComboBox.Items.AddRange(columnNames);
            // Setting index 0 raises SelectedIndexChanged, which fills both value lists for the
            // first column.
            ColumnsNamesComboBox.SelectedIndex = 0;
        }

        private void ColumnsNamesComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            string name = ColumnsNamesComboBox.Items[ColumnsNamesComboBox.SelectedIndex].ToString();
            SetupColumnsValues(name);
        }

        private void AddConditionButton_Click(object sender, EventArgs e)
        {
            FilterString = "";
            // A part counts only when an operator is chosen and the value text is non-empty; the
            // value may be typed, not just picked. Example: column Price, ">=" "10", "<" "20" with
            // AND checked gives "[Price] >= '10' AND [Price] < '20'".
            if (FirstConditionComboBox.SelectedIndex >= 0 && FirstValuesClmnComboBox.Text.Length > 0)
            {
                FilterString = "" + "[" + ColumnsNamesComboBox.Text + "]" 
                                + GetFilter(FirstConditionComboBox.SelectedIndex, FirstValuesClmnComboBox.Text);
            }
            if (SecondConditionComboBox.SelectedIndex >= 0 && SecondValuesClmnComboBox.Text.Length > 0)
            {
                // The joiner is added only when the first part exists; a lone second part becomes
                // the whole expression.
                if (FilterString.Length > 0)
                    FilterString += AND_RradioButton.Checked ? " AND " : " OR ";

                FilterString += "" + "[" + ColumnsNamesComboBox.Text + "]"
                                + GetFilter(SecondConditionComboBox.SelectedIndex, SecondValuesClmnComboBox.Text);
            }
        
            if (FilterString.Length > 0)
            {
                ListViewItem lvi = new ListViewItem();
                lvi.Text = FilterString;
                // On an empty list the item is added here; the loop below then finds it and skips
                // the second add.
                if (ConditionsFilterListView.Items.Count == 0)
                {
                    ConditionsFilterListView.Items.Add(lvi);
                }

                bool conditionExists = false;
                // Duplicates are matched by exact text, so the same two parts in swapped order
                // count as different conditions.
                for (int a = 0; a < ConditionsFilterListView.Items.Count; a++)
                {
                    ListViewItem lv = ConditionsFilterListView.Items[a];
                    // проверка на наличие добавляемой записи  
                    if (lv.Text == FilterString)
                    {
                        conditionExists = true;
                    }
                }
                if (!conditionExists)
                {
                    ConditionsFilterListView.Items.Add(lvi);
                }
            }
            OkButton.Enabled = ConditionsFilterListView.Items.Count > 0;
        }

        private void DeleteConditionButton_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one index can be selected.
            if (ConditionsFilterListView.SelectedIndices.Count != 0)
            {
                int index = ConditionsFilterListView.SelectedIndices[0];
                ConditionsFilterListView.Items.RemoveAt(index);
                OkButton.Enabled = ConditionsFilterListView.Items.Count > 0;
            }
            else MessageBox.Show(UserFilterMasterWindowStrings.ConditionToRemoveUnselected, UserFilterMasterWindowStrings.Attention
                , MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // Created before the name check, so a rejected OK still replaces any earlier result
            // with an empty object.
            filterInfoForEdit = new FilterInfo();
            if (FilterNameTextBox.Text.Trim().Length > 0)
            {
                filterInfoForEdit.FilterName = FilterNameTextBox.Text.Trim();
                filterInfoForEdit.OldFilterName = filterInfo.FilterName;

                filterInfoForEdit.OldFiltersStringsList = filterInfo.FiltersStringsList;

                for (int i = 0; i < ConditionsFilterListView.Items.Count; i++)
                {
                    string conditionsString = ConditionsFilterListView.Items[i].Text;
                    filterInfoForEdit.FiltersStringsList.Add(conditionsString);
                }
                // Setting DialogResult lets a ShowDialog caller see OK; CancelButton_Click only
                // closes.
                DialogResult = DialogResult.OK;
                this.Close();
            }
            else MessageBox.Show(UserFilterMasterWindowStrings.EnterFilterName, UserFilterMasterWindowStrings.Attention
                , MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private string GetFilter(int index, string text)
        {
            string str = "";
            // Single quotes are doubled so they stay inside the quoted literal: O'Neil becomes
            // 'O''Neil'. Every value is emitted as a quoted string, and an index outside 0–5
            // returns an empty string.
            text = text.Replace("'", "''");
            switch (index)
            {
                case 0:
                    str = " = '" + text + "'";
                    break;
                case 1:
                    str = " <> '" + text + "'";
                    break;
                case 2:
                    str = " > '" + text + "'";
                    break;
                case 3:
                    str = " >= '" + text + "'";
                    break;
                case 4:
                    str = " < '" + text + "'";
                    break;
                case 5:
                    str = " <= '" + text + "'";
                    break;
            }
            return str;
        }
        /// <summary>
        /// Проверка пустоты листбокса
        /// </summary>
        private void SetAndAddFilterForm_MouseMove(object sender, MouseEventArgs e)
        {
            // Re-syncs OK with the list contents whenever the mouse moves over the form surface.
            if (ConditionsFilterListView.Items.Count == 0)
            {
                OkButton.Enabled = false;
            }
            else OkButton.Enabled = true;
        }
    }
}
