namespace InfoPortalEX2.UserFilterMasterWindow
{
    partial class SetAndAddFilterForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetAndAddFilterForm));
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
            // SetAndAddFilterForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DeleteConditionButton);
            this.Controls.Add(this.AddConditionButton);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.CoumnNameGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "SetAndAddFilterForm";
            this.Load += new System.EventHandler(this.SetAndAddFilterForm_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SetAndAddFilterForm_MouseMove);
            this.CoumnNameGroupBox.ResumeLayout(false);
            this.CoumnNameGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button OkButton;
        private new System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.ComboBox SecondValuesClmnComboBox;
        private System.Windows.Forms.ComboBox FirstValuesClmnComboBox;
        private System.Windows.Forms.ComboBox SecondConditionComboBox;
        private System.Windows.Forms.ComboBox FirstConditionComboBox;
        private System.Windows.Forms.RadioButton OR_RadioButton;
        private System.Windows.Forms.RadioButton AND_RradioButton;
        public System.Windows.Forms.GroupBox CoumnNameGroupBox;
        private System.Windows.Forms.Button AddConditionButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox ColumnsNamesComboBox;
        private System.Windows.Forms.ListView ConditionsFilterListView;
        private System.Windows.Forms.ColumnHeader ConditionsColumn;
        private System.Windows.Forms.Button DeleteConditionButton;
        private System.Windows.Forms.TextBox FilterNameTextBox;
        private System.Windows.Forms.Label label2;
    }
}
