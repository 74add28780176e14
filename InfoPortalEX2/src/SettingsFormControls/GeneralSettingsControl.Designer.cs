namespace InfoPortalEX2.SettingsFormControls
{
    partial class GeneralSettingsControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralSettingsControl));
            this.label1 = new System.Windows.Forms.Label();
            this.nudMaxOpenJournalRows = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.nudMissingPointInterval = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.cbShowDateTimeErrorsJournalRows = new System.Windows.Forms.CheckBox();
            this.cbIsSynetiaSettings = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxOpenJournalRows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMissingPointInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ImageKey = GeneralSettingsControlStrings.NameFormGeneralSettings;
            this.label1.Name = "label1";
            // 
            // nudMaxOpenJournalRows
            // 
            this.nudMaxOpenJournalRows.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            resources.ApplyResources(this.nudMaxOpenJournalRows, "nudMaxOpenJournalRows");
            this.nudMaxOpenJournalRows.Maximum = new decimal(new int[] {
            350000,
            0,
            0,
            0});
            this.nudMaxOpenJournalRows.Name = "nudMaxOpenJournalRows";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // nudMissingPointInterval
            // 
            resources.ApplyResources(this.nudMissingPointInterval, "nudMissingPointInterval");
            this.nudMissingPointInterval.Maximum = new decimal(new int[] {
            350000,
            0,
            0,
            0});
            this.nudMissingPointInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMissingPointInterval.Name = "nudMissingPointInterval";
            this.nudMissingPointInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cbShowDateTimeErrorsJournalRows
            // 
            resources.ApplyResources(this.cbShowDateTimeErrorsJournalRows, "cbShowDateTimeErrorsJournalRows");
            this.cbShowDateTimeErrorsJournalRows.Name = "cbShowDateTimeErrorsJournalRows";
            this.cbShowDateTimeErrorsJournalRows.UseVisualStyleBackColor = true;
            // 
            // cbIsSynetiaSettings
            // 
            resources.ApplyResources(this.cbIsSynetiaSettings, "cbIsSynetiaSettings");
            this.cbIsSynetiaSettings.Name = "cbIsSynetiaSettings";
            this.cbIsSynetiaSettings.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // GeneralSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbIsSynetiaSettings);
            this.Controls.Add(this.cbShowDateTimeErrorsJournalRows);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.nudMissingPointInterval);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.nudMaxOpenJournalRows);
            this.Controls.Add(this.label1);
            this.Name = "GeneralSettingsControl";
            this.Load += new System.EventHandler(this.GeneralSettingsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxOpenJournalRows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMissingPointInterval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudMaxOpenJournalRows;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nudMissingPointInterval;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox cbShowDateTimeErrorsJournalRows;
        private System.Windows.Forms.CheckBox cbIsSynetiaSettings;
        private System.Windows.Forms.Label label4;
    }
}
