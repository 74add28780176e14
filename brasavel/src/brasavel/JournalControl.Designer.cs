namespace brasavel
{
    partial class JournalControl
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl gridGroupingControl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button SetColorButton;
        public brasavel.FilterButtonsControl.FilterButtonsToolStrip filterButtonsToolStrip;
        private System.Windows.Forms.ToolStripMenuItem DeleteAllFilterButtonsToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip FilteredButtonsToolStripContextMenuStrip;
        private System.Windows.Forms.Button btnShowFieldChooserForm;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JournalControl));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gridGroupingControl = new Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.SetColorButton = new System.Windows.Forms.Button();
            this.filterButtonsToolStrip = new brasavel.FilterButtonsControl.FilterButtonsToolStrip();
            this.btnShowFieldChooserForm = new System.Windows.Forms.Button();
            this.DeleteAllFilterButtonsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FilteredButtonsToolStripContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridGroupingControl)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.FilteredButtonsToolStripContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.gridGroupingControl, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // gridGroupingControl
            // 
            resources.ApplyResources(this.gridGroupingControl, "gridGroupingControl");
            this.gridGroupingControl.BackColor = System.Drawing.SystemColors.Window;
            this.gridGroupingControl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridGroupingControl.Name = "gridGroupingControl";
            this.gridGroupingControl.VersionInfo = "10.104.0.44";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.SetColorButton, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.filterButtonsToolStrip, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnShowFieldChooserForm, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // SetColorButton
            // 
            resources.ApplyResources(this.SetColorButton, "SetColorButton");
            this.SetColorButton.ImageKey = brasavel.LocalizationStringsResources.DiagramsControlStrings.KSU;
            this.SetColorButton.Name = "SetColorButton";
            this.SetColorButton.UseVisualStyleBackColor = true;
            this.SetColorButton.Click += new System.EventHandler(this.SetColorButton_Click);
            // 
            // filterButtonsToolStrip
            // 
            resources.ApplyResources(this.filterButtonsToolStrip, "filterButtonsToolStrip");
            this.filterButtonsToolStrip.GroupingGrid = null;
            this.filterButtonsToolStrip.Name = "filterButtonsToolStrip";
            // 
            // btnShowFieldChooserForm
            // 
            resources.ApplyResources(this.btnShowFieldChooserForm, "btnShowFieldChooserForm");
            this.btnShowFieldChooserForm.ImageKey = brasavel.LocalizationStringsResources.DiagramsControlStrings.KSU;
            this.btnShowFieldChooserForm.Name = "btnShowFieldChooserForm";
            this.btnShowFieldChooserForm.UseVisualStyleBackColor = true;
            this.btnShowFieldChooserForm.Click += new System.EventHandler(this.btnShowFieldChooserForm_Click);
            // 
            // DeleteAllFilterButtonsToolStripMenuItem
            // 
            resources.ApplyResources(this.DeleteAllFilterButtonsToolStripMenuItem, "DeleteAllFilterButtonsToolStripMenuItem");
            this.DeleteAllFilterButtonsToolStripMenuItem.Name = "DeleteAllFilterButtonsToolStripMenuItem";
            this.DeleteAllFilterButtonsToolStripMenuItem.Click += new System.EventHandler(this.DeleteAllFilterButtonsToolStripMenuItem_Click);
            // 
            // FilteredButtonsToolStripContextMenuStrip
            // 
            resources.ApplyResources(this.FilteredButtonsToolStripContextMenuStrip, "FilteredButtonsToolStripContextMenuStrip");
            this.FilteredButtonsToolStripContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DeleteAllFilterButtonsToolStripMenuItem});
            this.FilteredButtonsToolStripContextMenuStrip.Name = "contextMenuStrip1";
            // 
            // JournalControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.FilteredButtonsToolStripContextMenuStrip;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "JournalControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridGroupingControl)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.FilteredButtonsToolStripContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
