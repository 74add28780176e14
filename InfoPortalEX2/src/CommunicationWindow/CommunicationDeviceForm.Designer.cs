namespace InfoPortalEX2.CommunicationWindow
{
    partial class CommunicationDeviceForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommunicationDeviceForm));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.ConnectionStatusToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.CommandsStatusToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.ToolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.ConnectionSettingsToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.gridGroupingControl1 = new Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl();
            this.SerialPortSettingButton = new System.Windows.Forms.Button();
            this.ConnectionButton = new System.Windows.Forms.Button();
            this.DisconnectionButton = new System.Windows.Forms.Button();
            this.ReadSettingsButton = new System.Windows.Forms.Button();
            this.ReadArhiveFileButton = new System.Windows.Forms.Button();
            this.WriteSettingsButton = new System.Windows.Forms.Button();
            this.ClearArhiveFileButton = new System.Windows.Forms.Button();
            this.ShowSaveFileDialogCheckBox = new System.Windows.Forms.CheckBox();
            this.WriteDefaultSettingsButton = new System.Windows.Forms.Button();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridGroupingControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ConnectionStatusToolStripStatusLabel,
            this.toolStripStatusLabel1,
            this.CommandsStatusToolStripStatusLabel,
            this.toolStripStatusLabel2,
            this.ToolStripProgressBar,
            this.ConnectionSettingsToolStripStatusLabel});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // ConnectionStatusToolStripStatusLabel
            // 
            resources.ApplyResources(this.ConnectionStatusToolStripStatusLabel, "ConnectionStatusToolStripStatusLabel");
            this.ConnectionStatusToolStripStatusLabel.Image = InfoPortalEX2.Properties.Resources.close_128x128;
            this.ConnectionStatusToolStripStatusLabel.Name = "ConnectionStatusToolStripStatusLabel";
            // 
            // toolStripStatusLabel1
            // 
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            this.toolStripStatusLabel1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.toolStripStatusLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            // 
            // CommandsStatusToolStripStatusLabel
            // 
            resources.ApplyResources(this.CommandsStatusToolStripStatusLabel, "CommandsStatusToolStripStatusLabel");
            this.CommandsStatusToolStripStatusLabel.Name = "CommandsStatusToolStripStatusLabel";
            // 
            // toolStripStatusLabel2
            // 
            resources.ApplyResources(this.toolStripStatusLabel2, "toolStripStatusLabel2");
            this.toolStripStatusLabel2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Spring = true;
            // 
            // ToolStripProgressBar
            // 
            resources.ApplyResources(this.ToolStripProgressBar, "ToolStripProgressBar");
            this.ToolStripProgressBar.Name = "ToolStripProgressBar";
            // 
            // ConnectionSettingsToolStripStatusLabel
            // 
            resources.ApplyResources(this.ConnectionSettingsToolStripStatusLabel, "ConnectionSettingsToolStripStatusLabel");
            this.ConnectionSettingsToolStripStatusLabel.Name = "ConnectionSettingsToolStripStatusLabel";
            // 
            // gridGroupingControl1
            // 
            resources.ApplyResources(this.gridGroupingControl1, "gridGroupingControl1");
            this.gridGroupingControl1.BackColor = System.Drawing.SystemColors.Window;
            this.gridGroupingControl1.Name = "gridGroupingControl1";
            this.gridGroupingControl1.VersionInfo = "10.203.0.75";
            // 
            // SerialPortSettingButton
            // 
            resources.ApplyResources(this.SerialPortSettingButton, "SerialPortSettingButton");
            this.SerialPortSettingButton.Name = "SerialPortSettingButton";
            this.SerialPortSettingButton.UseVisualStyleBackColor = true;
            this.SerialPortSettingButton.Click += new System.EventHandler(this.SerialPortSettingButton_Click);
            // 
            // ConnectionButton
            // 
            resources.ApplyResources(this.ConnectionButton, "ConnectionButton");
            this.ConnectionButton.Name = "ConnectionButton";
            this.ConnectionButton.UseVisualStyleBackColor = true;
            this.ConnectionButton.Click += new System.EventHandler(this.ConnectionButton_Click);
            // 
            // DisconnectionButton
            // 
            resources.ApplyResources(this.DisconnectionButton, "DisconnectionButton");
            this.DisconnectionButton.Name = "DisconnectionButton";
            this.DisconnectionButton.UseVisualStyleBackColor = true;
            this.DisconnectionButton.Click += new System.EventHandler(this.DisconnectionButton_Click);
            // 
            // ReadSettingsButton
            // 
            resources.ApplyResources(this.ReadSettingsButton, "ReadSettingsButton");
            this.ReadSettingsButton.Name = "ReadSettingsButton";
            this.ReadSettingsButton.UseVisualStyleBackColor = true;
            this.ReadSettingsButton.Click += new System.EventHandler(this.ReadSettingsButton_Click);
            // 
            // ReadArhiveFileButton
            // 
            resources.ApplyResources(this.ReadArhiveFileButton, "ReadArhiveFileButton");
            this.ReadArhiveFileButton.Name = "ReadArhiveFileButton";
            this.ReadArhiveFileButton.UseVisualStyleBackColor = true;
            this.ReadArhiveFileButton.Click += new System.EventHandler(this.ReadArhiveFileButton_Click);
            // 
            // WriteSettingsButton
            // 
            resources.ApplyResources(this.WriteSettingsButton, "WriteSettingsButton");
            this.WriteSettingsButton.Name = "WriteSettingsButton";
            this.WriteSettingsButton.UseVisualStyleBackColor = true;
            this.WriteSettingsButton.Click += new System.EventHandler(this.WriteSettingsButton_Click);
            // 
            // ClearArhiveFileButton
            // 
            resources.ApplyResources(this.ClearArhiveFileButton, "ClearArhiveFileButton");
            this.ClearArhiveFileButton.Name = "ClearArhiveFileButton";
            this.ClearArhiveFileButton.UseVisualStyleBackColor = true;
            this.ClearArhiveFileButton.Click += new System.EventHandler(this.ClearArhiveFileButton_Click);
            // 
            // ShowSaveFileDialogCheckBox
            // 
            resources.ApplyResources(this.ShowSaveFileDialogCheckBox, "ShowSaveFileDialogCheckBox");
            this.ShowSaveFileDialogCheckBox.Name = "ShowSaveFileDialogCheckBox";
            this.ShowSaveFileDialogCheckBox.UseVisualStyleBackColor = true;
            // 
            // WriteDefaultSettingsButton
            // 
            resources.ApplyResources(this.WriteDefaultSettingsButton, "WriteDefaultSettingsButton");
            this.WriteDefaultSettingsButton.Name = "WriteDefaultSettingsButton";
            this.WriteDefaultSettingsButton.UseVisualStyleBackColor = true;
            this.WriteDefaultSettingsButton.Click += new System.EventHandler(this.WriteDefaultSettingsButton_Click);
            // 
            // CommunicationDeviceForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.WriteDefaultSettingsButton);
            this.Controls.Add(this.ShowSaveFileDialogCheckBox);
            this.Controls.Add(this.ClearArhiveFileButton);
            this.Controls.Add(this.WriteSettingsButton);
            this.Controls.Add(this.ReadArhiveFileButton);
            this.Controls.Add(this.ReadSettingsButton);
            this.Controls.Add(this.DisconnectionButton);
            this.Controls.Add(this.ConnectionButton);
            this.Controls.Add(this.SerialPortSettingButton);
            this.Controls.Add(this.gridGroupingControl1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "CommunicationDeviceForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CommunicationDeviceForm_FormClosing);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridGroupingControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel ConnectionStatusToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel ConnectionSettingsToolStripStatusLabel;
        private Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl gridGroupingControl1;
        private System.Windows.Forms.Button SerialPortSettingButton;
        private System.Windows.Forms.Button ConnectionButton;
        private System.Windows.Forms.Button DisconnectionButton;
        private System.Windows.Forms.Button ReadSettingsButton;
        private System.Windows.Forms.Button ReadArhiveFileButton;
        private System.Windows.Forms.Button WriteSettingsButton;
        private System.Windows.Forms.Button ClearArhiveFileButton;
        private System.Windows.Forms.ToolStripProgressBar ToolStripProgressBar;
        private System.Windows.Forms.CheckBox ShowSaveFileDialogCheckBox;
        private System.Windows.Forms.Button WriteDefaultSettingsButton;
        private System.Windows.Forms.ToolStripStatusLabel CommandsStatusToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
    }
}
