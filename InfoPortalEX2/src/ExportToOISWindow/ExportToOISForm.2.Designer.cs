namespace InfoPortalEX2.ExportToOISWindow
{
    partial class ExportToOISForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportToOISForm));
            this.btnExportToFileStart = new System.Windows.Forms.Button();
            this.btnExportCancel = new System.Windows.Forms.Button();
            this.progressBarAdv1 = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv();
            this.cbStartDateTime = new System.Windows.Forms.ComboBox();
            this.cbEndDateTime = new System.Windows.Forms.ComboBox();
            this.cbEnabledStartDateTime = new System.Windows.Forms.CheckBox();
            this.cbEnabledEndDateTime = new System.Windows.Forms.CheckBox();
            this.tbSaveFilePath = new System.Windows.Forms.TextBox();
            this.btnCreateFile = new System.Windows.Forms.Button();
            this.btnExportToWebStart = new System.Windows.Forms.Button();
            this.tbWebServiceUrl = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarAdv1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnExportToFileStart
            // 
            resources.ApplyResources(this.btnExportToFileStart, "btnExportToFileStart");
            this.btnExportToFileStart.Name = "btnExportToFileStart";
            this.btnExportToFileStart.UseVisualStyleBackColor = true;
            this.btnExportToFileStart.Click += new System.EventHandler(this.btnExportToFileStart_Click);
            // 
            // btnExportCancel
            // 
            resources.ApplyResources(this.btnExportCancel, "btnExportCancel");
            this.btnExportCancel.Name = "btnExportCancel";
            this.btnExportCancel.UseVisualStyleBackColor = true;
            this.btnExportCancel.Click += new System.EventHandler(this.btnExportCancel_Click);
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
            this.progressBarAdv1.ProgressFallbackStyle = Syncfusion.Windows.Forms.Tools.ProgressBarStyles.RoundPartial;
            this.progressBarAdv1.SegmentWidth = 12;
            this.progressBarAdv1.TextShadow = false;
            this.progressBarAdv1.TextStyle = Syncfusion.Windows.Forms.Tools.ProgressBarTextStyles.Custom;
            this.progressBarAdv1.ThemesEnabled = true;
            this.progressBarAdv1.TubeEndColor = System.Drawing.Color.Black;
            this.progressBarAdv1.TubeStartColor = System.Drawing.Color.Red;
            this.progressBarAdv1.Value = 0;
            this.progressBarAdv1.WaitingGradientWidth = 400;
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
            // btnExportToWebStart
            // 
            resources.ApplyResources(this.btnExportToWebStart, "btnExportToWebStart");
            this.btnExportToWebStart.Name = "btnExportToWebStart";
            this.btnExportToWebStart.UseVisualStyleBackColor = true;
            this.btnExportToWebStart.Click += new System.EventHandler(this.btnExportToWebStart_Click);
            // 
            // tbWebServiceUrl
            // 
            resources.ApplyResources(this.tbWebServiceUrl, "tbWebServiceUrl");
            this.tbWebServiceUrl.Name = "tbWebServiceUrl";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbSaveFilePath);
            this.groupBox1.Controls.Add(this.btnCreateFile);
            this.groupBox1.Controls.Add(this.btnExportToFileStart);
            this.groupBox1.Controls.Add(this.btnExportCancel);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tbWebServiceUrl);
            this.groupBox2.Controls.Add(this.btnExportToWebStart);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // ExportToOISForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cbEnabledEndDateTime);
            this.Controls.Add(this.cbEnabledStartDateTime);
            this.Controls.Add(this.cbEndDateTime);
            this.Controls.Add(this.cbStartDateTime);
            this.Controls.Add(this.progressBarAdv1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ExportToOISForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExportToOISForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarAdv1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnExportToFileStart;
        private System.Windows.Forms.Button btnExportCancel;
        private Syncfusion.Windows.Forms.Tools.ProgressBarAdv progressBarAdv1;
        private System.Windows.Forms.ComboBox cbStartDateTime;
        private System.Windows.Forms.ComboBox cbEndDateTime;
        private System.Windows.Forms.CheckBox cbEnabledStartDateTime;
        private System.Windows.Forms.CheckBox cbEnabledEndDateTime;
        private System.Windows.Forms.TextBox tbSaveFilePath;
        private System.Windows.Forms.Button btnCreateFile;
        private System.Windows.Forms.Button btnExportToWebStart;
        private System.Windows.Forms.TextBox tbWebServiceUrl;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;

    }
}
