/*
 * Edits a saved grid filter, made of a name and a list of condition strings. The caller passes the
 * current filter to the constructor and must assign GroupingGrid before the form loads. Loading
 * lists the grid's visible columns, and choosing a column fills both value lists from the grid's
 * DataView table. Add builds one or two bracketed comparisons on that column, joins them with AND
 * or OR, and appends the text unless the list already holds it. OK returns the new name and the
 * listed conditions, together with the old name and old conditions, through EditedFilterInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid.Grouping;
using brasavel;

namespace InfoPortalEX2.UserFilterMasterWindow
{
    public class EditAndChangeFilterForm : Form
    {
        /// <summary>
        /// Result handed back to the caller; it is only assigned when OK is clicked with a
        /// non-empty name.
        /// </summary>
        private brasavel.FilterButtonsControl.FilterInfo filterInfoForEdit;

        private GridGroupingControl groupingGrid;
        /// <summary>
        /// Re-read from the grid's DataSource on every column selection; the cast expects the grid
        /// to be bound to a DataView.
        /// </summary>
        private System.Data.DataView columnDataView;
        private System.ComponentModel.IContainer components = null;
        private Button OkButton;
        private Button CancelButton;
        private ComboBox SecondValuesClmnComboBox;
        private ComboBox FirstValuesClmnComboBox;
        private ComboBox SecondConditionComboBox;
        private ComboBox FirstConditionComboBox;
        private RadioButton OR_RadioButton;
        private RadioButton AND_RradioButton;
        public GroupBox CoumnNameGroupBox;
        private Button AddConditionButton;
        private Label label1;
        private ComboBox ColumnsNamesComboBox;
        private ListView ConditionsFilterListView;
        private ColumnHeader ConditionsColumn;
        private Button DeleteConditionButton;
        private TextBox FilterNameTextBox;
        private Label label2;

        public RecordFilterDescriptor recordFilter = new
                            RecordFilterDescriptor();

        private brasavel.FilterButtonsControl.FilterInfo filterInfo =
                       new brasavel.FilterButtonsControl.FilterInfo();

        private string currentFilterName = "";
        internal string FilterString = "";

        /// <summary>
        /// The condition combo boxes are filled before the saved conditions are shown, and OR is
        /// the default joiner. The list and the name box start with the saved values, so clicking
        /// OK without changes returns the same name and conditions.
        /// </summary>
        public EditAndChangeFilterForm(brasavel.FilterButtonsControl.FilterInfo fInfo)
        {
            InitializeComponent();


            SetupFilterOptions();

            OR_RadioButton.Checked = true;

            this.filterInfo = fInfo;

            for (int i = 0; i < filterInfo.FiltersStringsList.Count; i++)
            {
                ConditionsFilterListView.Items.Add(filterInfo.FiltersStringsList[i]);
            }

            FilterNameTextBox.Text = filterInfo.FilterName;

        }

        /// <summary>
        /// Stays null when the dialog is cancelled, so callers check the dialog result before
        /// reading it.
        /// </summary>
        public brasavel.FilterButtonsControl.FilterInfo EditedFilterInfo
        {
            get { return filterInfoForEdit; }
        }

        /// <summary>
        /// Динамичная таблица для установки условий.
        /// </summary>
        public GridGroupingControl GroupingGrid
        {
            get
            {
                return groupingGrid;
            }
            set
            {
                groupingGrid = value;
            }
        }

        public RecordFilterDescriptor RecordFilter
        {
            get
            {
                return recordFilter;
            }
            set
            {
                recordFilter = value;
            }
        }

        public brasavel.FilterButtonsControl.FilterInfo FilterInfo
        {
            get { return filterInfo; }
            set { filterInfo = value; }
        }

        /// <summary>
        /// groupingGrid must already be set here, because SetupColumnsNames reads its
        /// TableDescriptor.
        /// </summary>
        private void EditAndChangeFilterForm_Load(object sender, EventArgs e)
        {
            SetupColumnsNames();
        }

        /// <summary>
        /// Item order matters: GetFilter maps SelectedIndex 0 to 5 onto =, &lt;&gt;, &gt;, &gt;=,
        /// &lt;, &lt;=, so both combo boxes must list the six conditions in this order. OK stays
        /// disabled until the MouseMove handler, an Add or a Delete sees at least one condition.
        /// </summary>
        public void SetupFilterOptions()
        {
            // Занесение строковых условий.
            string[] conditions = new string[]{
            InfoPortalEX2.LocalizationStringsResources.UserFilterMasterWindowStrings.Equals_Condition, 
            InfoPortalEX2.LocalizationStringsResources.UserFilterMasterWindowStrings.NotEquals_Condition,
            InfoPortalEX2.LocalizationStringsResources.UserFilterMasterWindowStrings.GreaterThan_Condition,
            InfoPortalEX2.LocalizationStringsResources.UserFilterMasterWindowStrings.GreaterThanOrEqualTo_Condition,
            InfoPortalEX2.LocalizationStringsResources.UserFilterMasterWindowStrings.LessThan_Condition,
            InfoPortalEX2.LocalizationStringsResources.UserFilterMasterWindowStrings.LessThanOrEqualTo_Condition};

            FirstConditionComboBox.Items.AddRange(conditions);
            SecondConditionComboBox.Items.AddRange(conditions);

            OkButton.Enabled = false;
        }

        public void SetupColumnsValues(string columnName)
        {
            FirstValuesClmnComboBox.Items.Clear();
            SecondValuesClmnComboBox.Items.Clear();

            columnDataView = (DataView)groupingGrid.DataSource;

            // Узнаем индекс выбранного столбца( по имени столбца).
            int indexColumn = columnDataView.Table.Columns.IndexOf(columnName);

            // Выгружаем значения выбранного колонки в ComboBox.
            List<string> strList = new List<string>();
            // Walks every row of the underlying table, not only the rows the view shows, so values
            // hidden by the view's own filter are still offered.
            int ItemsInColumnCount = columnDataView.Table.Rows.Count;

            for (int i = 0; i < ItemsInColumnCount; i++)
            {
                DataRow dr = columnDataView.Table.Rows[i];

                // Keeps each distinct text once. DBNull converts to an empty string, so null cells
                // appear as one empty entry.
                if (!strList.Contains(dr[indexColumn].ToString()))
                {
                    strList.Add(dr[indexColumn].ToString());
                }
            }

            // Uses the default string sort, so numbers are ordered as text: "10", "2", "9".
            strList.Sort();

            string[] stringListOfColumnValues = strList.ToArray();

            FirstValuesClmnComboBox.Items.AddRange(stringListOfColumnValues);
            SecondValuesClmnComboBox.Items.AddRange(stringListOfColumnValues);
        }

        public void SetupColumnsNames()
        {
            List<string> listColumnVisible = new List<string> { };

            // Only visible columns are offered, in the descriptor's order.
            for (int i = 0; i < groupingGrid.TableDescriptor.VisibleColumns.Count; ++i)
            {
                listColumnVisible.Add(groupingGrid.TableDescriptor.VisibleColumns[i].Name);
            }


            string[] arrayColumnsNames = listColumnVisible.ToArray();

            ColumnsNamesComboBox.Items.AddRange(arrayColumnsNames);

            // Setting the index raises SelectedIndexChanged, which fills the value lists for the
            // first column at once.
            ColumnsNamesComboBox.SelectedIndex = 0;
        }

        private void ColumnsNamesComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid column name is used directly as the DataTable column name in
            // SetupColumnsValues.
            string columName = ColumnsNamesComboBox.Items[ColumnsNamesComboBox.SelectedIndex].ToString();

            SetupColumnsValues(columName);
        }

        /// <summary>
        /// Example: column Price, first condition index 2 with value 10, second condition index 4
        /// with value 20, AND checked, gives "[Price] &gt; '10' AND [Price] &lt; '20'". Both parts
        /// always use the same column, and values are always quoted.
        /// </summary>
        private void AddConditionButton_Click(object sender, EventArgs e)
        {
            // A condition is taken when an item is selected in its combo box, and GetFilter
            // receives its SelectedIndex.
            FilterString = "";
            if ((FirstConditionComboBox.SelectedIndex >= 0) &&
                 (FirstValuesClmnComboBox.Text.Length > 0))
            {
                FilterString = "[" + ColumnsNamesComboBox.Text + "]" +
                               GetFilter(FirstConditionComboBox.SelectedIndex, FirstValuesClmnComboBox.Text);
            }

            // The second part is appended to whatever FilterString holds at this point.
            if ((SecondConditionComboBox.SelectedIndex >= 0) &&
                (SecondValuesClmnComboBox.Text.Length > 0))
            {
                FilterString = FilterString + (FilterString.Length > 0 ? (AND_RradioButton.Checked ? " AND " : " OR ") : "") + "[" +
                  ColumnsNamesComboBox.Text + "]" +
                  GetFilter(SecondConditionComboBox.SelectedIndex, SecondValuesClmnComboBox.Text);
            }

            if (FilterString.Length > 0)
            {
                ListViewItem item = new ListViewItem();
                item.Text = FilterString;
                // When the list is empty, the item is added here. The loop below then finds it, so
                // it is not added a second time.
                if (ConditionsFilterListView.Items.Count == 0)
                {
                    ConditionsFilterListView.Items.Add(item);
                }

                bool alreadyExist = false;

                for (int i = 0; i < ConditionsFilterListView.Items.Count; i++)
                {
                    // A new condition counts as present only if an entry has exactly the same text.
                    if (ConditionsFilterListView.Items[i].Text == FilterString)
                    {
                        alreadyExist = true;
                    }
                }

                if (!alreadyExist)
                {
                    ConditionsFilterListView.Items.Add(item);
                }
            }
            OkButton.Enabled = ConditionsFilterListView.Items.Count > 0;
        }

        private void DeleteConditionButton_Click(object sender, EventArgs e)
        {
            if (ConditionsFilterListView.SelectedIndices.Count == 0)
            {
                MessageBox.Show(InfoPortalEX2.LocalizationStringsResources.UserFilterMasterWindowStrings.ConditionToRemoveUnselected,
                                InfoPortalEX2.LocalizationStringsResources.UserFilterMasterWindowStrings.Attention, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // MultiSelect is off, so index 0 is the only possible selection.
                int index = ConditionsFilterListView.SelectedIndices[0];
                ConditionsFilterListView.Items.RemoveAt(index);
                OkButton.Enabled = ConditionsFilterListView.Items.Count > 0;
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            filterInfoForEdit = new brasavel.FilterButtonsControl.FilterInfo();
            if (FilterNameTextBox.Text.Trim().Length > 0)
            {
                filterInfoForEdit.FilterName = FilterNameTextBox.Text.Trim();
                filterInfoForEdit.OldFilterName = filterInfo.FilterName;
                // The previous name and conditions come from filterInfo, which holds the
                // constructor argument unless the FilterInfo property was reassigned.
                filterInfoForEdit.OldFiltersStringsList = filterInfo.FiltersStringsList;

                // Conditions are returned in list order, as plain strings.
                for (int i = 0; i < ConditionsFilterListView.Items.Count; i++)
                {
                    string filterString = ConditionsFilterListView.Items[i].Text;
                    filterInfoForEdit.FiltersStringsList.Add(filterString);
                }

                // Setting DialogResult is what tells a ShowDialog caller to read EditedFilterInfo.
                this.DialogResult = DialogResult.OK;
                Close();

            }
            else
            {
                MessageBox.Show(InfoPortalEX2.LocalizationStringsResources.UserFilterMasterWindowStrings.EnterFilterName,
                    InfoPortalEX2.LocalizationStringsResources.UserFilterMasterWindowStrings.Attention, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Closing without setting DialogResult makes ShowDialog return Cancel, and
        /// EditedFilterInfo keeps its previous value.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Turns a condition index and a value into the operator part of a condition. For example,
        /// index 3 with "5" gives " &gt;= '5'". Any index outside 0 to 5, such as -1 when nothing
        /// is selected, returns an empty string.
        /// </summary>
        private string GetFilter(int index, string text)
        {
            string filterString = "";
            text = text.Replace("'", "''");

            switch (index)
            {
                case 0:
                    filterString = " = '" + text + "'";
                    break;

                case 1:
                    filterString = " <> '" + text + "'";
                    break;

                case 2:
                    filterString = " > '" + text + "'";
                    break;

                case 3:
                    filterString = " >= '" + text + "'";
                    break;

                case 4:
                    filterString = " < '" + text + "'";
                    break;

                case 5:
                    filterString = " <= '" + text + "'";
                    break;

                default:
                    break;
            }

            return filterString;
        }

        /// <summary>
        /// Add and Delete also set OK from the list. The form's MouseMove fires only while the
        /// pointer is over the form's own surface, not over its child controls.
        /// </summary>
        private void EditAndChangeFilterForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (ConditionsFilterListView.Items.Count == 0)
            {
                OkButton.Enabled = false;
            }
            else
                OkButton.Enabled = true;
        }

        /// <summary>
        /// components holds designer-created components; base.Dispose releases the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts, sizes and positions come from the form's resources. This method also wires Load,
        /// the column combo box's SelectedIndexChanged, the four button clicks and the form's
        /// MouseMove.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditAndChangeFilterForm));
            this.CoumnNameGroupBox = new System.Windows.Forms.GroupBox();
            this.FilterNameTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ConditionsFilterListView = new System.Windows.Forms.ListView();
            this.ConditionsColumn = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.ColumnsNamesComboBox = new System.Windows.Forms.ComboBox();
            this.OR_RadioButton = new System.Windows.Forms.RadioButton();
            this.AND_RradioButton = new System.Windows.Forms.RadioButton();
            this.SecondValuesClmnComboBox = new System.Windows.Forms.ComboBox();
            this.FirstValuesClmnComboBox = new System.Windows.Forms.ComboBox();
            this.SecondConditionComboBox = new System.Windows.Forms.ComboBox();
            this.FirstConditionComboBox = new System.Windows.Forms.ComboBox();
            this.OkButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.AddConditionButton = new System.Windows.Forms.Button();
            this.DeleteConditionButton = new System.Windows.Forms.Button();
            this.CoumnNameGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // CoumnNameGroupBox
            // 
            resources.ApplyResources(this.CoumnNameGroupBox, "CoumnNameGroupBox");
            this.CoumnNameGroupBox.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.CoumnNameGroupBox.Controls.Add(this.FilterNameTextBox);
            this.CoumnNameGroupBox.Controls.Add(this.label2);
            this.CoumnNameGroupBox.Controls.Add(this.ConditionsFilterListView);
            this.CoumnNameGroupBox.Controls.Add(this.label1);
            this.CoumnNameGroupBox.Controls.Add(this.ColumnsNamesComboBox);
            this.CoumnNameGroupBox.Controls.Add(this.OR_RadioButton);
            this.CoumnNameGroupBox.Controls.Add(this.AND_RradioButton);
            this.CoumnNameGroupBox.Controls.Add(this.SecondValuesClmnComboBox);
            this.CoumnNameGroupBox.Controls.Add(this.FirstValuesClmnComboBox);
            this.CoumnNameGroupBox.Controls.Add(this.SecondConditionComboBox);
            this.CoumnNameGroupBox.Controls.Add(this.FirstConditionComboBox);
            this.CoumnNameGroupBox.Name = "CoumnNameGroupBox";
            this.CoumnNameGroupBox.TabStop = false;
            // 
            // FilterNameTextBox
            // 
            resources.ApplyResources(this.FilterNameTextBox, "FilterNameTextBox");
            this.FilterNameTextBox.Name = "FilterNameTextBox";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ConditionsFilterListView
            // 
            resources.ApplyResources(this.ConditionsFilterListView, "ConditionsFilterListView");
            this.ConditionsFilterListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ConditionsColumn});
            this.ConditionsFilterListView.FullRowSelect = true;
            this.ConditionsFilterListView.GridLines = true;
            this.ConditionsFilterListView.MultiSelect = false;
            this.ConditionsFilterListView.Name = "ConditionsFilterListView";
            this.ConditionsFilterListView.UseCompatibleStateImageBehavior = false;
            this.ConditionsFilterListView.View = System.Windows.Forms.View.Details;
            // 
            // ConditionsColumn
            // 
            resources.ApplyResources(this.ConditionsColumn, "ConditionsColumn");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ColumnsNamesComboBox
            // 
            resources.ApplyResources(this.ColumnsNamesComboBox, "ColumnsNamesComboBox");
            this.ColumnsNamesComboBox.FormattingEnabled = true;
            this.ColumnsNamesComboBox.Name = "ColumnsNamesComboBox";
            this.ColumnsNamesComboBox.SelectedIndexChanged += new System.EventHandler(this.ColumnsNamesComboBox_SelectedIndexChanged);
            // 
            // OR_RadioButton
            // 
            resources.ApplyResources(this.OR_RadioButton, "OR_RadioButton");
            this.OR_RadioButton.Name = "OR_RadioButton";
            this.OR_RadioButton.TabStop = true;
            this.OR_RadioButton.UseVisualStyleBackColor = true;
            // 
            // AND_RradioButton
            // 
            resources.ApplyResources(this.AND_RradioButton, "AND_RradioButton");
            this.AND_RradioButton.Name = "AND_RradioButton";
            this.AND_RradioButton.TabStop = true;
            this.AND_RradioButton.UseVisualStyleBackColor = true;
            // 
            // SecondValuesClmnComboBox
            // 
            resources.ApplyResources(this.SecondValuesClmnComboBox, "SecondValuesClmnComboBox");
            this.SecondValuesClmnComboBox.FormattingEnabled = true;
            this.SecondValuesClmnComboBox.Name = "SecondValuesClmnComboBox";
            // 
            // FirstValuesClmnComboBox
            // 
            resources.ApplyResources(this.FirstValuesClmnComboBox, "FirstValuesClmnComboBox");
            this.FirstValuesClmnComboBox.FormattingEnabled = true;
            this.FirstValuesClmnComboBox.Name = "FirstValuesClmnComboBox";
            // 
            // SecondConditionComboBox
            // 
            resources.ApplyResources(this.SecondConditionComboBox, "SecondConditionComboBox");
            this.SecondConditionComboBox.FormattingEnabled = true;
            this.SecondConditionComboBox.Name = "SecondConditionComboBox";
            // 
            // FirstConditionComboBox
            // 
            resources.ApplyResources(this.FirstConditionComboBox, "FirstConditionComboBox");
            this.FirstConditionComboBox.FormattingEnabled = true;
            this.FirstConditionComboBox.Name = "FirstConditionComboBox";
            // 
            // OkButton
            // 
            resources.ApplyResources(this.OkButton, "OkButton");
            this.OkButton.Name = "OkButton";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // CancelButton
            // 
            resources.ApplyResources(this.CancelButton, "CancelButton");
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // AddConditionButton
            // 
            resources.ApplyResources(this.AddConditionButton, "AddConditionButton");
            this.AddConditionButton.Name = "AddConditionButton";
            this.AddConditionButton.UseVisualStyleBackColor = true;
            this.AddConditionButton.Click += new System.EventHandler(this.AddConditionButton_Click);
            // 
            // DeleteConditionButton
            // 
            resources.ApplyResources(this.DeleteConditionButton, "DeleteConditionButton");
            this.DeleteConditionButton.Name = "DeleteConditionButton";
            this.DeleteConditionButton.UseVisualStyleBackColor = true;
            this.DeleteConditionButton.Click += new System.EventHandler(this.DeleteConditionButton_Click);
            // 
            // EditAndChangeFilterForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DeleteConditionButton);
            this.Controls.Add(this.AddConditionButton);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.CoumnNameGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "EditAndChangeFilterForm";
            this.Load += new System.EventHandler(this.EditAndChangeFilterForm_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.EditAndChangeFilterForm_MouseMove);
            this.CoumnNameGroupBox.ResumeLayout(false);
            this.CoumnNameGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

    }
}
