/*
 * A modal form that turns up to two conditions typed by the user into a Syncfusion record filter
 * on the grid column the dialog was opened for. The caller passes the clicked cell's style to the
 * constructor and assigns GroupingGrid. It then fills the condition lists with SetupFilterOptions
 * and the value lists with SetupColumnsValues, and may preset the first condition and the join
 * through the properties at the end. On OK, the handler reads the column from StyleInfo and builds
 * the first condition through GetFilterCompareOperator and GetFilter, which use the same list
 * index. It then appends an optional contains-style second condition joined by the AND/OR choice,
 * updates the grid caption and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Grouping;
using System.Data;

namespace brasavel {
    public class CustomFilterDialog: Form {
        internal RecordFilterDescriptor RecordFilter = new RecordFilterDescriptor();
        internal String FilterString = "";
        /// <summary>
        /// Must be a GridTableCellStyleInfo for a cell of the column to filter, because
        /// OkButton_Click casts it to read that column's mapping name and header text; any other
        /// style type makes the cast throw.
        /// </summary>
        public readonly GridStyleInfo StyleInfo;
        /// <summary>
        /// The grid whose TableDescriptor.RecordFilters the OK handler edits; it is set only
        /// through GroupingGrid, so it has to be assigned before OK is clicked.
        /// </summary>
        private GridGroupingControl groupingGrid;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.ComboBox SecondValuesClmnComboBox;
        private System.Windows.Forms.ComboBox FirstValuesClmnComboBox;
        private System.Windows.Forms.ComboBox SecondConditionComboBox;
        private System.Windows.Forms.ComboBox FirstConditionComboBox;
        private System.Windows.Forms.RadioButton OR_RadioButton;
        private System.Windows.Forms.RadioButton AND_RradioButton;
        public System.Windows.Forms.GroupBox CoumnNameGroupBox;

        public CustomFilterDialog(GridStyleInfo styleInfo) {
            InitializeComponent();
            // OR is the starting join choice; the handler tests only AND_RradioButton.Checked, so
            // every other state means Or.
            this.OR_RadioButton.Checked = true;
            this.StyleInfo = styleInfo;
        }
        public GridGroupingControl GroupingGrid {
            get { return groupingGrid; }
            set { groupingGrid = value; }
        }
        /// <summary>
        /// Both condition lists get the same items in the same order, and the order matters:
        /// SelectedIndex 0 to 6 is read as equal, not equal, greater, greater or equal, less, less
        /// or equal and like.
        /// </summary>
        public void SetupFilterOptions(string[] filteroptions) {
            FirstConditionComboBox.Items.AddRange(filteroptions);
            SecondConditionComboBox.Items.AddRange(filteroptions);
        }
        /// <summary>
        /// Both value lists share the items, and their drop-down width is set to the widest item so
        /// long values show in full.
        /// </summary>
        public void SetupColumnsValues(string[] values) {
            FirstValuesClmnComboBox.Items.AddRange(values);
            SecondValuesClmnComboBox.Items.AddRange(values);
            int width = DropDownWidth(values);
            FirstValuesClmnComboBox.DropDownWidth = width;
            SecondValuesClmnComboBox.DropDownWidth = width;
        }
        /// <summary>
        /// Measures each value with the first value list's font and keeps the largest pixel width;
        /// for {"ab", "abcdef"} it returns the width of "abcdef", and for an empty array it returns
        /// 0.
        /// </summary>
        private int DropDownWidth(string[] values) {
            var maxWidth = 0;
            var temp = 0;
            for (var i = 0; i < values.Length; i++)
            {
                temp = TextRenderer.MeasureText(values[i], FirstValuesClmnComboBox.Font).Width;
                if (temp > maxWidth)
                {
                    maxWidth = temp;
                }
            }
            return maxWidth;
        }
        private void OkButton_Click1(object sender, EventArgs e) {
            FilterCondition condition = null;
            RecordFilterDescriptor filter = null;

            void ApplyFiltersToGrid() {
                groupingGrid.TableDescriptor.RecordFilters.Add(filter);
            }

            // Первый набор критериев
            if (FirstConditionComboBox.Text.Length > 0 &&
                FirstValuesClmnComboBox.Text.Length > 0) {

                string filterm = "*" + FirstValuesClmnComboBox.Text.Trim() + "*";

                condition = new FilterCondition(FilterCompareOperator.Like, filterm);
                filter = new RecordFilterDescriptor(groupingGrid.TableDescriptor.Columns[2].MappingName, condition)
                {
                    Name = groupingGrid.TableDescriptor.Columns[2].Name
                };
            }

            // Второй набор (опционально)
            if (SecondConditionComboBox.Text.Length > 0 &&
                SecondValuesClmnComboBox.Text.Length > 0) {

                string filterm = SecondValuesClmnComboBox.Text.Trim();
                RecordFilter.LogicalOperator = AND_RradioButton.Checked ?
                                               FilterLogicalOperator.And :
                                               FilterLogicalOperator.Or;

                RecordFilter.Conditions.Add(FilterCompareOperator.Like, filterm);
            }

            // Применяем фильтр
            ApplyFiltersToGrid();

            // Закрываем диалог
            DialogResult = DialogResult.OK;
            Close();
        }
        private void OkButton_Click2(object sender, EventArgs e) {
            RecordFilterDescriptor FindFilter(RecordFilterDescriptorCollection filters, string columnName) {
                foreach (RecordFilterDescriptor filter in filters) {
                    if (filter.Name == columnName) {
                        return filter;
                    }
                }
                return null;
            }
            // Первый набор критериев
            if (FirstConditionComboBox.Text.Length > 0 &&
                FirstValuesClmnComboBox.Text.Length > 0) {

                FilterCondition condition = new FilterCondition(
                    GetFilterCompareOperator(FirstConditionComboBox.SelectedIndex),
                    GetFilter(FirstConditionComboBox.SelectedIndex,
                             FirstValuesClmnComboBox.Text.Trim()));

                string columnName = groupingGrid.TableDescriptor.Columns[2].MappingName;

                // Ищем существующий фильтр по имени столбца
                RecordFilterDescriptor existingFilter = FindFilter(
                    groupingGrid.TableDescriptor.RecordFilters,
                    columnName);

                if (existingFilter != null) {
                    // Обновляем существующий фильтр
                    existingFilter.Conditions.Clear();  // Очищаем старые условия
                    existingFilter.Conditions.Add(condition);
                }
                else {
                    // Создаем новый фильтр
                    RecordFilterDescriptor newFilter = new RecordFilterDescriptor(
                        columnName,
                        condition)
                    {
                        Name = groupingGrid.TableDescriptor.Columns[2].Name
                    };
                    groupingGrid.TableDescriptor.RecordFilters.Add(newFilter);
                }

                // Обновляем заголовок
                groupingGrid.TopLevelGroupOptions.CaptionText =
                    "Фильтр: " +
                    groupingGrid.TableDescriptor.Columns[2].HeaderText +
                    " LIKE '" +
                    GetFilter(FirstConditionComboBox.SelectedIndex,
                             FirstValuesClmnComboBox.Text.Trim()) + "'";
            }

            // Второй набор критериев (опционально)
            if (SecondConditionComboBox.Text.Length > 0 &&
                SecondValuesClmnComboBox.Text.Length > 0) {

                string filterm = "*" + SecondValuesClmnComboBox.Text.Trim() + "*";
                FilterCondition condition = new FilterCondition(
                    FilterCompareOperator.Like, filterm);

                FilterLogicalOperator logicalOperator = AND_RradioButton.Checked ?
                    FilterLogicalOperator.And : FilterLogicalOperator.Or;

                string columnName = groupingGrid.TableDescriptor.Columns[3].MappingName;
                RecordFilterDescriptor existingFilter = FindFilter(
                    groupingGrid.TableDescriptor.RecordFilters,
                    columnName);

                if (existingFilter != null) {
                    // Обновляем существующий фильтр
                    existingFilter.LogicalOperator = logicalOperator;
                    existingFilter.Conditions.Add(condition);
                }
                else {
                    // Создаем новый фильтр
                    RecordFilterDescriptor newFilter = new RecordFilterDescriptor(
                        columnName,
                        condition)
                    {
                        Name = groupingGrid.TableDescriptor.Columns[3].Name,
                        LogicalOperator = logicalOperator
                    };
                    groupingGrid.TableDescriptor.RecordFilters.Add(newFilter);
                }
            }

            // Закрываем диалог
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
        private void OkButton_Click(object sender, EventArgs e) {
            // Matches on the filter's Name, not its mapping name, so it finds only filters whose
            // Name was set to the column's mapping name, as the new filters below are; returns
            // null when none match.
            RecordFilterDescriptor FindFilter(RecordFilterDescriptorCollection filters, string columnName) {
                foreach (RecordFilterDescriptor filter in filters) {
                    if (filter.Name == columnName) {
                        return filter;
                    }
                }
                return null;
            }
            // Получаем данные о столбце, в котором был вызван фильтр
            GridTableCellStyleInfoIdentity id = ((GridTableCellStyleInfo)StyleInfo).TableCellIdentity;
            string columnName = id.Column.MappingName;
            string headerText = id.Column.HeaderText;

            // Первый набор критериев
            if (FirstConditionComboBox.Text.Length > 0 &&
                FirstValuesClmnComboBox.Text.Length > 0)
            {
                // The operator comes from SelectedIndex and the value is the typed text; index 6
                // with "abc" gives a Like condition on "*abc*". The check above tests Text, so
                // typed condition text with SelectedIndex -1 gives IsEqualTo.
                FilterCondition condition = new FilterCondition(
                    GetFilterCompareOperator(FirstConditionComboBox.SelectedIndex),
                    FirstConditionComboBox.SelectedIndex == 6 ? GetFilter(6, FirstValuesClmnComboBox.Text.Trim()) : FirstValuesClmnComboBox.Text.Trim());

                // Ищем существующий фильтр по имени столбца
                RecordFilterDescriptor existingFilter = FindFilter(
                    groupingGrid.TableDescriptor.RecordFilters,
                    columnName);

                // On a column that is already filtered, the old conditions, including an earlier
                // second condition, are dropped so the new first condition replaces them.
                if (existingFilter != null)
                {
                    // Обновляем существующий фильтр
                    existingFilter.Conditions.Clear();  // Очищаем старые условия
                    existingFilter.Conditions.Add(condition);
                }
                else
                {
                    // Создаем новый фильтр
                    RecordFilterDescriptor newFilter = new RecordFilterDescriptor(
                        columnName,
                        condition)
                    {
                        Name = columnName
                    };
                    // Name is set to the mapping name so that FindFilter finds this filter on a
                    // later OK.
                    groupingGrid.TableDescriptor.RecordFilters.Add(newFilter);
                }

                // Обновляем заголовок
                groupingGrid.TopLevelGroupOptions.CaptionText =
                    "Фильтр: " + headerText +
                    " LIKE '" + GetFilter(FirstConditionComboBox.SelectedIndex,
                    FirstValuesClmnComboBox.Text.Trim()) + "'";
            }

            // Второй набор критериев (опционально)
            if (SecondConditionComboBox.Text.Length > 0 &&
                SecondValuesClmnComboBox.Text.Length > 0)
            {
                // The second condition is always a contains match: only the text of the second
                // condition list is checked, never its selection, and the value is trimmed and
                // wrapped in asterisks, e.g. " x1 " becomes "*x1*".
                string filterm = "*" + SecondValuesClmnComboBox.Text.Trim() + "*";
                FilterCondition condition = new FilterCondition(
                    FilterCompareOperator.Like, filterm);

                FilterLogicalOperator logicalOperator = AND_RradioButton.Checked ?
                    FilterLogicalOperator.And : FilterLogicalOperator.Or;

                // Ищем существующий фильтр по имени столбца
                RecordFilterDescriptor existingFilter = FindFilter(
                    groupingGrid.TableDescriptor.RecordFilters,
                    columnName);

                // If the first set ran, this finds the filter just added or updated, so this
                // condition is appended and the AND/OR choice joins the two. If only the second
                // set is filled and no filter exists, a new filter holds this condition alone.
                if (existingFilter != null)
                {
                    // Обновляем существующий фильтр
                    existingFilter.LogicalOperator = logicalOperator;
                    existingFilter.Conditions.Add(condition);
                }
                else
                {
                    // Создаем новый фильтр
                    RecordFilterDescriptor newFilter = new RecordFilterDescriptor(
                        columnName,
                        condition)
                    {
                        Name = columnName,
                        LogicalOperator = logicalOperator
                    };
                    groupingGrid.TableDescriptor.RecordFilters.Add(newFilter);
                }
            }

            // Закрываем диалог
            DialogResult = System.Windows.Forms.DialogResult.OK;
            // DialogResult is set before Close so that a ShowDialog caller sees OK rather than
            // Cancel.
            Close();
        }

        /// <summary>
        /// Builds a condition's text for the grid caption from the list index. Index 2 with "10"
        /// gives " &gt; '10'", index 6 gives "*text*" from the trimmed text (also the Like
        /// condition's value), and any index outside 0 to 6, including -1, gives an empty string.
        /// </summary>
        string GetFilter(int index, string text) {
            string filter = "";

            switch (index) {
                case 0:
                    filter = " = '" + text + "'";                    
                    break;
                case 1:
                    filter = " <> '" + text + "'";
                    break;
                case 2:
                    filter = " > '" + text + "'";
                    break;
                case 3:
                    filter = " >= '" + text + "'";
                    break;
                case 4:
                    filter = " < '" + text + "'";
                    break;
                case 5:
                    filter = " <= '" + text + "'";
                    break;
                case 6:
                    filter = "*" + text.Trim() + "*";
                    break;
            }
            return filter;
        }

        /// <summary>
        /// Uses the same index order as GetFilter; any index outside 0 to 6 falls back to
        /// IsEqualTo.
        /// </summary>
        FilterCompareOperator GetFilterCompareOperator(int index) {
            switch (index) {
                case 0:
                    return FilterCompareOperator.IsEqualTo;

                case 1:
                    return FilterCompareOperator.IsNotEqualTo;

                case 2:
                    return FilterCompareOperator.IsGreaterThan;

                case 3:
                    return FilterCompareOperator.IsGreaterThanOrEqualTo;

                case 4:
                    return FilterCompareOperator.IsLessThan;

                case 5:
                    return FilterCompareOperator.IsLessThanOrEqualTo;

                case 6:
                    return FilterCompareOperator.Like;

                default:
                    return FilterCompareOperator.IsEqualTo;
            }
        }

        /// <summary>
        /// Leaves the grid untouched; a form shown with ShowDialog and closed this way reports
        /// DialogResult.Cancel.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e) {
            Close();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Designer
        /// <summary>
        /// Sizes, positions and texts come from the form's resources through ApplyResources; the
        /// radio buttons share CoumnNameGroupBox, so checking one unchecks the other.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomFilterDialog));
            this.CoumnNameGroupBox = new System.Windows.Forms.GroupBox();
            this.OR_RadioButton = new System.Windows.Forms.RadioButton();
            this.AND_RradioButton = new System.Windows.Forms.RadioButton();
            this.SecondValuesClmnComboBox = new System.Windows.Forms.ComboBox();
            this.FirstValuesClmnComboBox = new System.Windows.Forms.ComboBox();
            this.SecondConditionComboBox = new System.Windows.Forms.ComboBox();
            this.FirstConditionComboBox = new System.Windows.Forms.ComboBox();
            this.OkButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.CoumnNameGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // CoumnNameGroupBox
            // 
            resources.ApplyResources(this.CoumnNameGroupBox, "CoumnNameGroupBox");
            this.CoumnNameGroupBox.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.CoumnNameGroupBox.Controls.Add(this.OR_RadioButton);
            this.CoumnNameGroupBox.Controls.Add(this.AND_RradioButton);
            this.CoumnNameGroupBox.Controls.Add(this.SecondValuesClmnComboBox);
            this.CoumnNameGroupBox.Controls.Add(this.FirstValuesClmnComboBox);
            this.CoumnNameGroupBox.Controls.Add(this.SecondConditionComboBox);
            this.CoumnNameGroupBox.Controls.Add(this.FirstConditionComboBox);
            this.CoumnNameGroupBox.Name = "CoumnNameGroupBox";
            this.CoumnNameGroupBox.TabStop = false;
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
            // CustomFilterDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.CoumnNameGroupBox);
            this.Name = "CustomFilterDialog";
            this.CoumnNameGroupBox.ResumeLayout(false);
            this.CoumnNameGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The index refers to the items added by SetupFilterOptions, so that call must come first;
        /// -1 clears the selection.
        /// </summary>
        public int FirstConditionIndex {
            get { return FirstConditionComboBox.SelectedIndex; }
            set { FirstConditionComboBox.SelectedIndex = value; }
        }

        /// <summary>
        /// Works on the text, so the value need not be one of the listed items.
        /// </summary>
        public string FirstValue {
            get { return FirstValuesClmnComboBox.Text; }
            set { FirstValuesClmnComboBox.Text = value; }
        }

        /// <summary>
        /// True checks AND and the group unchecks OR; false only unchecks AND, which the OK handler
        /// still reads as Or.
        /// </summary>
        public bool IsAndLogicalOperator {
            get { return AND_RradioButton.Checked; }
            set { AND_RradioButton.Checked = value; }
        }
        void PrintRecordRows() {
            foreach (Record group in groupingGrid.Table.Records)
            {
                // Для данных данные обычно хранятся в Element.Value или внутреннем DataRowView
                if (!group.IsRecord())
                {
                    // Попробуйте получить базовые данные группы
                    object groupData = group.GetData();

                    // Если это DataRowView - получите строку данных
                    if (groupData is System.Data.DataRowView drv)
                    {
                        System.Data.DataRow row = drv.Row;
                        Console.WriteLine($"Данные строки: {row}");
                    }
                }
            }
        }
    }

}
