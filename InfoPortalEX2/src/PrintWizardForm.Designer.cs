namespace InfoPortalEX2
{
    partial class PrintWizardForm
    {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintWizardForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.TabPrintSelectTreeViewAdv = new Syncfusion.Windows.Forms.Tools.TreeViewAdv();
            this.IconImageList = new System.Windows.Forms.ImageList(this.components);
            this.PrintButtonAdv = new Syncfusion.Windows.Forms.ButtonAdv();
            this.PrintSettingsButtonAdv = new Syncfusion.Windows.Forms.ButtonAdv();
            this.PrintPreviewButtonAdv = new Syncfusion.Windows.Forms.ButtonAdv();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TabPrintSelectTreeViewAdv)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.TabPrintSelectTreeViewAdv);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.PrintButtonAdv);
            this.splitContainer1.Panel2.Controls.Add(this.PrintSettingsButtonAdv);
            this.splitContainer1.Panel2.Controls.Add(this.PrintPreviewButtonAdv);
            // 
            // TabPrintSelectTreeViewAdv
            // 
            this.TabPrintSelectTreeViewAdv.CanSelectDisabledNode = false;
            resources.ApplyResources(this.TabPrintSelectTreeViewAdv, "TabPrintSelectTreeViewAdv");
            this.TabPrintSelectTreeViewAdv.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TabPrintSelectTreeViewAdv.HelpTextControl.Location = ((System.Drawing.Point)(resources.GetObject("TabPrintSelectTreeViewAdv.HelpTextControl.Location")));
            this.TabPrintSelectTreeViewAdv.HelpTextControl.Name = "helpText";
            this.TabPrintSelectTreeViewAdv.HelpTextControl.Size = ((System.Drawing.Size)(resources.GetObject("TabPrintSelectTreeViewAdv.HelpTextControl.Size")));
            this.TabPrintSelectTreeViewAdv.HelpTextControl.TabIndex = ((int)(resources.GetObject("TabPrintSelectTreeViewAdv.HelpTextControl.TabIndex")));
            this.TabPrintSelectTreeViewAdv.HelpTextControl.Text = resources.GetString("TabPrintSelectTreeViewAdv.HelpTextControl.Text");
            this.TabPrintSelectTreeViewAdv.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.TabPrintSelectTreeViewAdv.Name = "TabPrintSelectTreeViewAdv";
            this.TabPrintSelectTreeViewAdv.ShowCheckBoxes = true;
            this.TabPrintSelectTreeViewAdv.ShowFocusRect = true;
            this.TabPrintSelectTreeViewAdv.StateImageList = this.IconImageList;
            this.TabPrintSelectTreeViewAdv.Style = Syncfusion.Windows.Forms.Tools.TreeStyle.Default;
            this.TabPrintSelectTreeViewAdv.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
            this.TabPrintSelectTreeViewAdv.ToolTipControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TabPrintSelectTreeViewAdv.ToolTipControl.Location = ((System.Drawing.Point)(resources.GetObject("TabPrintSelectTreeViewAdv.ToolTipControl.Location")));
            this.TabPrintSelectTreeViewAdv.ToolTipControl.Name = "toolTip";
            this.TabPrintSelectTreeViewAdv.ToolTipControl.Size = ((System.Drawing.Size)(resources.GetObject("TabPrintSelectTreeViewAdv.ToolTipControl.Size")));
            this.TabPrintSelectTreeViewAdv.ToolTipControl.TabIndex = ((int)(resources.GetObject("TabPrintSelectTreeViewAdv.ToolTipControl.TabIndex")));
            this.TabPrintSelectTreeViewAdv.ToolTipControl.Text = resources.GetString("TabPrintSelectTreeViewAdv.ToolTipControl.Text");
            // 
            // IconImageList
            // 
            this.IconImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IconImageList.ImageStream")));
            this.IconImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.IconImageList.Images.SetKeyName(0, "chart_pie.png");
            this.IconImageList.Images.SetKeyName(1, "line_chart.png");
            this.IconImageList.Images.SetKeyName(2, "document_table_3022.png");
            // 
            // PrintButtonAdv
            // 
            resources.ApplyResources(this.PrintButtonAdv, "PrintButtonAdv");
            this.PrintButtonAdv.Name = "PrintButtonAdv";
            this.PrintButtonAdv.Click += new System.EventHandler(this.PrintButtonAdv_Click);
            // 
            // PrintSettingsButtonAdv
            // 
            resources.ApplyResources(this.PrintSettingsButtonAdv, "PrintSettingsButtonAdv");
            this.PrintSettingsButtonAdv.Name = "PrintSettingsButtonAdv";
            this.PrintSettingsButtonAdv.Click += new System.EventHandler(this.PrintSettingsButtonAdv_Click);
            // 
            // PrintPreviewButtonAdv
            // 
            resources.ApplyResources(this.PrintPreviewButtonAdv, "PrintPreviewButtonAdv");
            this.PrintPreviewButtonAdv.Name = "PrintPreviewButtonAdv";
            this.PrintPreviewButtonAdv.Click += new System.EventHandler(this.PrintPreviewButtonAdv_Click);
            // 
            // PrintWizardForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "PrintWizardForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PrintWizardForm_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TabPrintSelectTreeViewAdv)).EndInit();
            this.ResumeLayout(false);

        }
        private Syncfusion.Windows.Forms.ButtonAdv PrintPreviewButtonAdv;
        private Syncfusion.Windows.Forms.ButtonAdv PrintButtonAdv;
        private Syncfusion.Windows.Forms.ButtonAdv PrintSettingsButtonAdv;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Syncfusion.Windows.Forms.Tools.TreeViewAdv TabPrintSelectTreeViewAdv;
        private System.Windows.Forms.ImageList IconImageList;

        #endregion
    }
}
