namespace InfoPortalEX2.ExportToDanWindow
{
    partial class ExportToDanForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportToDanForm));
            this.cbStartDateTime = new System.Windows.Forms.ComboBox();
            this.cbEndDateTime = new System.Windows.Forms.ComboBox();
            this.btnExportStart = new System.Windows.Forms.Button();
            this.btnExportCancel = new System.Windows.Forms.Button();
            this.cbEnabledStartDateTime = new System.Windows.Forms.CheckBox();
            this.cbEnabledEndDateTime = new System.Windows.Forms.CheckBox();
            this.progressBarAdv1 = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv();
            this.tbSaveFilePath = new System.Windows.Forms.TextBox();
            this.btnCreateFile = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbOpenAfterExport = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarAdv1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbStartDateTime
            // 
            this.cbStartDateTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStartDateTime.FormattingEnabled = true;
            resources.ApplyResources(this.cbStartDateTime, "cbStartDateTime");
            this.cbStartDateTime.Name = "cbStartDateTime";
            // 
            // cbEndDateTime
            // 
            this.cbEndDateTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEndDateTime.FormattingEnabled = true;
            resources.ApplyResources(this.cbEndDateTime, "cbEndDateTime");
            this.cbEndDateTime.Name = "cbEndDateTime";
            // 
            // btnExportStart
            // 
            resources.ApplyResources(this.btnExportStart, "btnExportStart");
            this.btnExportStart.Name = "btnExportStart";
            this.btnExportStart.UseVisualStyleBackColor = true;
            this.btnExportStart.Click += new System.EventHandler(this.btnExportStart_Click);
            // 
            // btnExportCancel
            // 
            resources.ApplyResources(this.btnExportCancel, "btnExportCancel");
            this.btnExportCancel.Name = "btnExportCancel";
            this.btnExportCancel.UseVisualStyleBackColor = true;
            this.btnExportCancel.Click += new System.EventHandler(this.btnExportCancel_Click);
            // 
            // cbEnabledStartDateTime
            // 
            resources.ApplyResources(this.cbEnabledStartDateTime, "cbEnabledStartDateTime");
            this.cbEnabledStartDateTime.Name = "cbEnabledStartDateTime";
            this.cbEnabledStartDateTime.UseVisualStyleBackColor = true;
            this.cbEnabledStartDateTime.CheckedChanged += new System.EventHandler(this.cbEnabledStartDateTime_CheckedChanged);
            // 
            // cbEnabledEndDateTime
            // 
            resources.ApplyResources(this.cbEnabledEndDateTime, "cbEnabledEndDateTime");
            this.cbEnabledEndDateTime.Name = "cbEnabledEndDateTime";
            this.cbEnabledEndDateTime.UseVisualStyleBackColor = true;
            this.cbEnabledEndDateTime.CheckedChanged += new System.EventHandler(this.cbEnabledEndDateTime_CheckedChanged);
            // 
            // progressBarAdv1
            // 
            this.progressBarAdv1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.progressBarAdv1.BackGradientEndColor = System.Drawing.Color.White;
            this.progressBarAdv1.BackGradientStartColor = System.Drawing.Color.LightGray;
            this.progressBarAdv1.BackMultipleColors = new System.Drawing.Color[0];
            this.progressBarAdv1.BackSegments = false;
            this.progressBarAdv1.BackTubeEndColor = System.Drawing.Color.White;
            this.progressBarAdv1.BackTubeStartColor = System.Drawing.Color.LightGray;
            this.progressBarAdv1.BorderColor = System.Drawing.Color.CornflowerBlue;
            this.progressBarAdv1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.progressBarAdv1.CustomText = "Export progress";
            this.progressBarAdv1.CustomWaitingRender = false;
            this.progressBarAdv1.FontColor = System.Drawing.Color.Black;
            this.progressBarAdv1.ForeColor = System.Drawing.Color.LawnGreen;
            this.progressBarAdv1.ForegroundImage = null;
            this.progressBarAdv1.GradientEndColor = System.Drawing.Color.Lime;
            this.progressBarAdv1.GradientStartColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.progressBarAdv1, "progressBarAdv1");
            this.progressBarAdv1.MultipleColors = new System.Drawing.Color[0];
            this.progressBarAdv1.Name = "progressBarAdv1";
            this.progressBarAdv1.ProgressFallbackStyle = Syncfusion.Windows.Forms.Tools.ProgressBarStyles.Tube;
            this.progressBarAdv1.SegmentWidth = 12;
            this.progressBarAdv1.TextShadow = false;
            this.progressBarAdv1.TextStyle = Syncfusion.Windows.Forms.Tools.ProgressBarTextStyles.Custom;
            this.progressBarAdv1.ThemesEnabled = true;
            this.progressBarAdv1.TubeEndColor = System.Drawing.Color.Black;
            this.progressBarAdv1.TubeStartColor = System.Drawing.Color.Red;
            this.progressBarAdv1.Value = 0;
            this.progressBarAdv1.WaitingGradientWidth = 400;
            // 
            // tbSaveFilePath
            // 
            resources.ApplyResources(this.tbSaveFilePath, "tbSaveFilePath");
            this.tbSaveFilePath.Name = "tbSaveFilePath";
            // 
            // btnCreateFile
            // 
            resources.ApplyResources(this.btnCreateFile, "btnCreateFile");
            this.btnCreateFile.Name = "btnCreateFile";
            this.btnCreateFile.UseVisualStyleBackColor = true;
            this.btnCreateFile.Click += new System.EventHandler(this.btnCreateFile_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnCreateFile);
            this.groupBox1.Controls.Add(this.tbSaveFilePath);
            this.groupBox1.Controls.Add(this.btnExportStart);
            this.groupBox1.Controls.Add(this.btnExportCancel);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cbOpenAfterExport
            // 
            resources.ApplyResources(this.cbOpenAfterExport, "cbOpenAfterExport");
            this.cbOpenAfterExport.Name = "cbOpenAfterExport";
            this.cbOpenAfterExport.UseVisualStyleBackColor = true;
            // 
            // ExportToDanForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbOpenAfterExport);
            this.Controls.Add(this.progressBarAdv1);
            this.Controls.Add(this.cbEnabledEndDateTime);
            this.Controls.Add(this.cbEnabledStartDateTime);
            this.Controls.Add(this.cbEndDateTime);
            this.Controls.Add(this.cbStartDateTime);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ExportToDanForm";
            ((System.ComponentModel.ISupportInitialize)(this.progressBarAdv1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cbStartDateTime;
        private System.Windows.Forms.ComboBox cbEndDateTime;
        private System.Windows.Forms.Button btnExportStart;
        private System.Windows.Forms.Button btnExportCancel;
        private System.Windows.Forms.CheckBox cbEnabledStartDateTime;
        private System.Windows.Forms.CheckBox cbEnabledEndDateTime;
        private Syncfusion.Windows.Forms.Tools.ProgressBarAdv progressBarAdv1;
        private System.Windows.Forms.TextBox tbSaveFilePath;
        private System.Windows.Forms.Button btnCreateFile;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cbOpenAfterExport;
    }
}
