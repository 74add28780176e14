namespace brasavel
{
    partial class DynamogramControl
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
            this.tscDynamogram = new Syncfusion.Windows.Forms.Tools.TabSplitterContainer();
            this.tspGrid = new Syncfusion.Windows.Forms.Tools.TabSplitterPage();
            this.scGrids = new System.Windows.Forms.SplitContainer();
            this.ggcDynamograms = new Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl();
            this.ggcDynamogramValues = new Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl();
            this.tspDynamogramChart = new Syncfusion.Windows.Forms.Tools.TabSplitterPage();
            this.zGraph = new ZGraph();
            this.zGraph1 = new ZGraph();
            this.tscDynamogram.SuspendLayout();
            this.tspGrid.SuspendLayout();
            this.scGrids.Panel1.SuspendLayout();
            this.scGrids.Panel2.SuspendLayout();
            this.scGrids.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ggcDynamograms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ggcDynamogramValues)).BeginInit();
            this.tspDynamogramChart.SuspendLayout();
            this.SuspendLayout();
            // 
            // tscDynamogram
            // 
            this.tscDynamogram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tscDynamogram.Location = new System.Drawing.Point(0, 0);
            this.tscDynamogram.Name = "tscDynamogram";
            this.tscDynamogram.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tscDynamogram.PrimaryPages.AddRange(new Syncfusion.Windows.Forms.Tools.TabSplitterPage[] {
            this.tspGrid});
            this.tscDynamogram.SecondaryPages.AddRange(new Syncfusion.Windows.Forms.Tools.TabSplitterPage[] {
            this.tspDynamogramChart});
            this.tscDynamogram.Size = new System.Drawing.Size(1069, 691);
            this.tscDynamogram.SplitterBackColor = System.Drawing.SystemColors.Control;
            this.tscDynamogram.SplitterPosition = 221;
            this.tscDynamogram.TabIndex = 0;
            this.tscDynamogram.Text = "tabSplitterContainer1";
            // 
            // tspGrid
            // 
            this.tspGrid.AutoScroll = true;
            this.tspGrid.Controls.Add(this.scGrids);
            this.tspGrid.Location = new System.Drawing.Point(0, 0);
            this.tspGrid.Name = "tspGrid";
            this.tspGrid.Size = new System.Drawing.Size(221, 691);
            this.tspGrid.TabIndex = 1;
            this.tspGrid.Text = "Динамограммы";
            // 
            // scGrids
            // 
            this.scGrids.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.scGrids.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scGrids.Location = new System.Drawing.Point(0, 0);
            this.scGrids.Name = "scGrids";
            this.scGrids.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scGrids.Panel1
            // 
            this.scGrids.Panel1.Controls.Add(this.ggcDynamograms);
            // 
            // scGrids.Panel2
            // 
            this.scGrids.Panel2.Controls.Add(this.ggcDynamogramValues);
            this.scGrids.Size = new System.Drawing.Size(221, 691);
            this.scGrids.SplitterDistance = 293;
            this.scGrids.TabIndex = 2;
            // 
            // ggcDynamograms
            // 
            this.ggcDynamograms.BackColor = System.Drawing.SystemColors.Window;
            this.ggcDynamograms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggcDynamograms.Location = new System.Drawing.Point(0, 0);
            this.ggcDynamograms.Name = "ggcDynamograms";
            this.ggcDynamograms.Size = new System.Drawing.Size(219, 291);
            this.ggcDynamograms.TabIndex = 0;
            this.ggcDynamograms.Text = "gridGroupingControl1";
            this.ggcDynamograms.VersionInfo = "10.403.0.71";
            // 
            // ggcDynamogramValues
            // 
            this.ggcDynamogramValues.BackColor = System.Drawing.SystemColors.Window;
            this.ggcDynamogramValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggcDynamogramValues.Location = new System.Drawing.Point(0, 0);
            this.ggcDynamogramValues.Name = "ggcDynamogramValues";
            this.ggcDynamogramValues.Size = new System.Drawing.Size(219, 392);
            this.ggcDynamogramValues.TabIndex = 1;
            this.ggcDynamogramValues.Text = "gridGroupingControl1";
            this.ggcDynamogramValues.VersionInfo = "10.403.0.71";
            // 
            // tspDynamogramChart
            // 
            this.tspDynamogramChart.AutoScroll = true;
            this.tspDynamogramChart.Controls.Add(this.zGraph);
            this.tspDynamogramChart.Location = new System.Drawing.Point(241, 0);
            this.tspDynamogramChart.Name = "tspDynamogramChart";
            this.tspDynamogramChart.Size = new System.Drawing.Size(828, 691);
            this.tspDynamogramChart.TabIndex = 0;
            this.tspDynamogramChart.Text = "График динамограмы";
            this.tspDynamogramChart.ToolTip = "График динамограмм";
            // 
            // zGraph
            // 
            this.zGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zGraph.Location = new System.Drawing.Point(0, 0);
            this.zGraph.Name = "zGraph";
            this.zGraph.Size = new System.Drawing.Size(828, 691);
            this.zGraph.TabIndex = 0;
            // 
            // zGraph1
            // 
            this.zGraph1.Location = new System.Drawing.Point(599, 498);
            this.zGraph1.Name = "zGraph1";
            this.zGraph1.Size = new System.Drawing.Size(697, 380);
            this.zGraph1.TabIndex = 1;
            // 
            // DynamogramControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tscDynamogram);
            this.Name = "DynamogramControl";
            this.Size = new System.Drawing.Size(1069, 691);
            this.tscDynamogram.ResumeLayout(false);
            this.tspGrid.ResumeLayout(false);
            this.scGrids.Panel1.ResumeLayout(false);
            this.scGrids.Panel2.ResumeLayout(false);
            this.scGrids.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ggcDynamograms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ggcDynamogramValues)).EndInit();
            this.tspDynamogramChart.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Syncfusion.Windows.Forms.Tools.TabSplitterContainer tscDynamogram;
        private ZGraph zGraph1;
        private Syncfusion.Windows.Forms.Tools.TabSplitterPage tspGrid;
        private Syncfusion.Windows.Forms.Tools.TabSplitterPage tspDynamogramChart;
        private ZGraph zGraph;
        private Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl ggcDynamograms;
        private System.Windows.Forms.SplitContainer scGrids;
        private Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl ggcDynamogramValues;
    }
}
