namespace brasavel
{
    partial class DiagramsControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagramsControl));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Title title2 = new System.Windows.Forms.DataVisualization.Charting.Title();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.DiagramsTabControl = new System.Windows.Forms.TabControl();
            this.StartStopTimeTabPage = new System.Windows.Forms.TabPage();
            this.StartStopChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.CausesShutdownsTabPage = new System.Windows.Forms.TabPage();
            this.CausesShutdownsChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.ToolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.SaveChartToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.DiagramsTabControl.SuspendLayout();
            this.StartStopTimeTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StartStopChart)).BeginInit();
            this.CausesShutdownsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CausesShutdownsChart)).BeginInit();
            this.ToolStripEx.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.DiagramsTabControl, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ToolStripEx, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // DiagramsTabControl
            // 
            resources.ApplyResources(this.DiagramsTabControl, "DiagramsTabControl");
            this.DiagramsTabControl.Controls.Add(this.StartStopTimeTabPage);
            this.DiagramsTabControl.Controls.Add(this.CausesShutdownsTabPage);
            this.DiagramsTabControl.Name = "DiagramsTabControl";
            this.DiagramsTabControl.SelectedIndex = 0;
            // 
            // StartStopTimeTabPage
            // 
            resources.ApplyResources(this.StartStopTimeTabPage, "StartStopTimeTabPage");
            this.StartStopTimeTabPage.Controls.Add(this.StartStopChart);
            this.StartStopTimeTabPage.Name = "StartStopTimeTabPage";
            this.StartStopTimeTabPage.UseVisualStyleBackColor = true;
            // 
            // StartStopChart
            // 
            resources.ApplyResources(this.StartStopChart, "StartStopChart");
            chartArea1.Name = "ChartArea1";
            this.StartStopChart.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.StartStopChart.Legends.Add(legend1);
            this.StartStopChart.Name = "StartStopChart";
            title1.Name = "Title1";
            title1.Text = "Заголовок ";
            this.StartStopChart.Titles.Add(title1);
            // 
            // CausesShutdownsTabPage
            // 
            resources.ApplyResources(this.CausesShutdownsTabPage, "CausesShutdownsTabPage");
            this.CausesShutdownsTabPage.Controls.Add(this.CausesShutdownsChart);
            this.CausesShutdownsTabPage.Name = "CausesShutdownsTabPage";
            this.CausesShutdownsTabPage.UseVisualStyleBackColor = true;
            // 
            // CausesShutdownsChart
            // 
            resources.ApplyResources(this.CausesShutdownsChart, "CausesShutdownsChart");
            chartArea2.Name = "ChartArea1";
            this.CausesShutdownsChart.ChartAreas.Add(chartArea2);
            legend2.Name = "Legend1";
            this.CausesShutdownsChart.Legends.Add(legend2);
            this.CausesShutdownsChart.Name = "CausesShutdownsChart";
            title2.Name = "Title1";
            title2.Text = "Заголовок";
            this.CausesShutdownsChart.Titles.Add(title2);
            // 
            // ToolStripEx
            // 
            resources.ApplyResources(this.ToolStripEx, "ToolStripEx");
            this.ToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.ToolStripEx.Image = null;
            this.ToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SaveChartToolStripButton});
            this.ToolStripEx.Name = "ToolStripEx";
            this.ToolStripEx.Office12Mode = false;
            // 
            // SaveChartToolStripButton
            // 
            resources.ApplyResources(this.SaveChartToolStripButton, "SaveChartToolStripButton");
            this.SaveChartToolStripButton.BackColor = System.Drawing.SystemColors.Control;
            this.SaveChartToolStripButton.ForeColor = System.Drawing.Color.Black;
            this.SaveChartToolStripButton.Image = global::brasavel.Properties.Resources.floppy;
            this.SaveChartToolStripButton.Name = "SaveChartToolStripButton";
            this.SaveChartToolStripButton.Click += new System.EventHandler(this.SaveChartToolStripButton_Click);
            // 
            // DiagramsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "DiagramsControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.DiagramsTabControl.ResumeLayout(false);
            this.StartStopTimeTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.StartStopChart)).EndInit();
            this.CausesShutdownsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CausesShutdownsChart)).EndInit();
            this.ToolStripEx.ResumeLayout(false);
            this.ToolStripEx.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TabControl DiagramsTabControl;
        private System.Windows.Forms.TabPage StartStopTimeTabPage;
        private System.Windows.Forms.DataVisualization.Charting.Chart StartStopChart;
        private System.Windows.Forms.TabPage CausesShutdownsTabPage;
        private System.Windows.Forms.DataVisualization.Charting.Chart CausesShutdownsChart;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx ToolStripEx;
        private System.Windows.Forms.ToolStripButton SaveChartToolStripButton;
    }
}
