namespace brasavel
{
  partial class LaunchesControl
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

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LaunchesControl));
        brasavel.IxnomexEHFParserWrapper.DataForGraphNotes dataForGraphNotes1 = new brasavel.IxnomexEHFParserWrapper.DataForGraphNotes();
        this.MainTabSplitterContainer = new Syncfusion.Windows.Forms.Tools.TabSplitterContainer();
        this.tabSplitterPage1 = new Syncfusion.Windows.Forms.Tools.TabSplitterPage();
        this.gridGroupingControl = new Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl();
        this.tabSplitterPage2 = new Syncfusion.Windows.Forms.Tools.TabSplitterPage();
        this.zGraph = new ZGraph();
        this.SecondTabSplitterContainer = new Syncfusion.Windows.Forms.Tools.TabSplitterContainer();
        this.MainTabSplitterContainer.SuspendLayout();
        this.tabSplitterPage1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gridGroupingControl)).BeginInit();
        this.tabSplitterPage2.SuspendLayout();
        this.SuspendLayout();
        // 
        // MainTabSplitterContainer
        // 
        resources.ApplyResources(this.MainTabSplitterContainer, "MainTabSplitterContainer");
        this.MainTabSplitterContainer.Name = "MainTabSplitterContainer";
        this.MainTabSplitterContainer.PrimaryPages.AddRange(new Syncfusion.Windows.Forms.Tools.TabSplitterPage[] {
            this.tabSplitterPage1});
        this.MainTabSplitterContainer.SecondaryPages.AddRange(new Syncfusion.Windows.Forms.Tools.TabSplitterPage[] {
            this.tabSplitterPage2});
        this.MainTabSplitterContainer.SplitterBackColor = System.Drawing.SystemColors.Control;
        this.MainTabSplitterContainer.SplitterPosition = 241;
        this.MainTabSplitterContainer.Click += new System.EventHandler(this.MainTabSplitterContainer_Click);
        // 
        // tabSplitterPage1
        // 
        resources.ApplyResources(this.tabSplitterPage1, "tabSplitterPage1");
        this.tabSplitterPage1.Controls.Add(this.gridGroupingControl);
        this.tabSplitterPage1.Name = "tabSplitterPage1";
        // 
        // gridGroupingControl
        // 
        resources.ApplyResources(this.gridGroupingControl, "gridGroupingControl");
        this.gridGroupingControl.BackColor = System.Drawing.SystemColors.Window;
        this.gridGroupingControl.Name = "gridGroupingControl";
        this.gridGroupingControl.VersionInfo = "10.104.0.44";
        // 
        // tabSplitterPage2
        // 
        resources.ApplyResources(this.tabSplitterPage2, "tabSplitterPage2");
        this.tabSplitterPage2.Controls.Add(this.zGraph);
        this.tabSplitterPage2.Name = "tabSplitterPage2";
        // 
        // zGraph
        // 
        resources.ApplyResources(this.zGraph, "zGraph");
        dataForGraphNotes1.DateTimeGraphNotes = new System.DateTime(((long)(0)));
        dataForGraphNotes1.GraphNotesName = "Динамограммы";
        dataForGraphNotes1.Number = 0;
        this.zGraph.DataForGraphNotes = dataForGraphNotes1;
        this.zGraph.MissingPointInterval = 5;
        this.zGraph.Name = "zGraph";
        // 
        // SecondTabSplitterContainer
        // 
        resources.ApplyResources(this.SecondTabSplitterContainer, "SecondTabSplitterContainer");
        this.SecondTabSplitterContainer.Name = "SecondTabSplitterContainer";
        this.SecondTabSplitterContainer.SplitterBackColor = System.Drawing.SystemColors.Control;
        this.SecondTabSplitterContainer.SplitterPosition = 0;
        // 
        // LaunchesControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.MainTabSplitterContainer);
        this.Name = "LaunchesControl";
        this.MainTabSplitterContainer.ResumeLayout(false);
        this.tabSplitterPage1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.gridGroupingControl)).EndInit();
        this.tabSplitterPage2.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion

    private Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl gridGroupingControl;
    private Syncfusion.Windows.Forms.Tools.TabSplitterContainer MainTabSplitterContainer;
    private Syncfusion.Windows.Forms.Tools.TabSplitterPage tabSplitterPage1;
    private Syncfusion.Windows.Forms.Tools.TabSplitterContainer SecondTabSplitterContainer;
    private Syncfusion.Windows.Forms.Tools.TabSplitterPage tabSplitterPage2;
    private ZGraph zGraph;

  }
}
