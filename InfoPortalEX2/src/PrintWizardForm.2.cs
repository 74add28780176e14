/*
 * Builds a print and preview selection for the tabs of a project view: each tab's content
 * (journal, parameter, settings, grid, diagram, chart or nested tab control) becomes a checkable
 * node in TabPrintSelectTreeViewAdv whose Tag holds the grid or Bitmap to print. On preview, print
 * or CreatePrintObjectList, the checked nodes are collected into _printObjectList and handed with
 * _pageSettings to PrintReportAdv.Init, and the PrintDocument events then drive PrintReportAdv
 * page by page. Journal column choices are written straight into the live grid's VisibleColumns
 * and undone by ResetVisibleColumns after printing. A chart tab may add a date-range record filter
 * to the first node's grid, and FormClosing removes it again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using brasavel;
using InfoPortalEX2.LocalizationStringsResources;
using brasavel.CustomGUIComponent;
using brasavel.SettingsGridControl;
using brasavel.ParametersGridControl;
using image;
using brasavel.IxnomexEHFParserWrapper;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Grouping;

namespace InfoPortalEX2
{
    public partial class PrintWizardForm : Form
    {
        /// <summary>
        /// Source of the tabs; its Tag must be a ProjectBlock, and ResetVisibleColumns reads its
        /// second page.
        /// </summary>
        private TabControlAdvEx _tabControlAdvEx;
        
        /// <summary>
        /// Shared by preview, print and page setup; the constructor wires its BeginPrint, PrintPage
        /// and EndPrint handlers to this instance.
        /// </summary>
        private PrintDocument _printDocument = new PrintDocument();
        private PageSettings _pageSettings;

        /// <summary>
        /// Renders the report; Init must be called with the current object list before each preview
        /// or print.
        /// </summary>
        private PrintReportAdv _printReportAdv;

        /// <summary>
        /// When not null, GetGridsFromTreeViewAdv keeps only the root node whose text equals this
        /// name; null means every root node is considered.
        /// </summary>
        private string _printOnlyThisTabPageName = null;

        /// <summary>
        /// Grid that received the chart's date-range filter, remembered so FormClosing can remove
        /// that filter.
        /// </summary>
        private GridGroupingControl _filteredGrid = null;

        /// <summary>
        /// Mixed list of GridGroupingControl and Bitmap objects, in tree order, taken from the
        /// checked nodes' Tags.
        /// </summary>
        private List<Object> _printObjectList = new List<object>();

        public PrintReportAdv PrintReportAdv
        {
            get { return _printReportAdv; }
            // The setter does not rebuild the report; callers still need Init before printing.
            set { _printReportAdv= value; }
        }
        public PrintDocument PrintDocumentAdv
        {
            get { return _printDocument; }
            // Event handlers were attached only to the instance created with the form, so a
            // replacement document prints nothing through this form unless the caller wires its
            // own handlers.
            set { _printDocument = value; }
        }

        public string PrintOnlyThisTabPageName 
        { 
            get { return _printOnlyThisTabPageName; }
            // Setting this opens the modal preview at once, so the assignment does not return
            // until the dialog is closed.
            set { _printOnlyThisTabPageName = value;
                  PrintPreviewButtonAdv_Click(null,null);
                }
        }
       

        private ProjectBlock _projectBlock;

        public PrintWizardForm(TabControlAdvEx tabControlAdvEx)
        {
            // Must run first: the tree view filled below is created here.
            InitializeComponent();

            // Direct cast, so a Tag that is not a ProjectBlock throws here.
            _projectBlock = (ProjectBlock)tabControlAdvEx.Tag;

            _tabControlAdvEx = tabControlAdvEx;

            // Fills the tree before the report exists; the nodes' Tags are what later feed
            // PrintReportAdv.
            LoadTabPrintSelectTreeViewAdv(tabControlAdvEx);

            // Page settings become the document's defaults before its print events are wired.
            InitPageSettings();
             
            _printDocument.BeginPrint += new PrintEventHandler(PrintDocument_BeginPrint);
            _printDocument.PrintPage += new PrintPageEventHandler(PrintDocument_PrintPage);
            _printDocument.EndPrint += new PrintEventHandler(PrintDocument_EndPrint);

            _printReportAdv = new PrintReportAdv(_projectBlock, IxnomexEHFImage.ArhiveInfo);
           
            // Restores the journal grid's column set in case an earlier print left a column
            // selection applied to it.
            ResetVisibleColumns();
        }
        /// <summary>
        /// Same collect-and-init steps as the preview button, for callers that want the report
        /// prepared without showing a dialog.
        /// </summary>
        public void CreatePrintObjectList()
        {
            _printObjectList = GetGridsFromTreeViewAdv();
            _printReportAdv.Init(_printObjectList, _pageSettings);
           
        }

        /// <summary>
        /// Sets landscape A4 with fixed margins and makes these the document's default page
        /// settings.
        /// </summary>
        private void InitPageSettings()
        {
            // Always true on the only call, from the constructor, so a fresh PageSettings is used.
            if (_pageSettings == null)
            {
                _pageSettings = new PageSettings();
            }

            _pageSettings.Landscape = true;
            _pageSettings.PaperSize = new PaperSize();
            // RawKind selects A4 as a paper kind while the size is set explicitly just below.
            _pageSettings.PaperSize.RawKind = (int)PaperKind.A4;
            // Width comes from the vertical hard margin plus the right edge of the printable area,
            // and height from the horizontal hard margin plus its bottom edge, both rounded to
            // whole hundredths of an inch.
            int w = (int)Math.Round(_pageSettings.HardMarginY + _pageSettings.PrintableArea.Right);
            int h = (int)Math.Round(_pageSettings.HardMarginX + _pageSettings.PrintableArea.Bottom);
            _pageSettings.PaperSize.Height = h;
            _pageSettings.PaperSize.Width = w;

            // PageSettings margins are in hundredths of an inch, so Left 25 is a quarter inch
            // (about 6.35 mm) and Top 40 is 0.4 inch.
            _pageSettings.Margins.Right = 28;
            _pageSettings.Margins.Left = 25;
            _pageSettings.Margins.Top = 40;
            _pageSettings.Margins.Bottom = 40;
          
            // The same object is later handed to PageSetupDialog, so edits made there apply to
            // this document.
            _printDocument.DefaultPageSettings = _pageSettings;
        }

        /// <summary>
        /// Prints only the tab the user is on, with a standard preview dialog and without using the
        /// tree's check states; each branch puts exactly one grid in the list.
        /// </summary>
        public void PrintSelectedTabPageWithoutShowForm()
        {
            // The list is rebuilt from scratch, so an earlier selection never leaks into this
            // print.
            _printObjectList.Clear();
            TabControlAdvEx parentTabControlAdvEx = _tabControlAdvEx;

            if (parentTabControlAdvEx == null) return;

            // Nested tab control case: the grid comes from the inner control's selected page,
            // either a direct grid or a CounterControl's day-counter grid.
            if (parentTabControlAdvEx.SelectedTab != null && parentTabControlAdvEx.SelectedTab.Controls[0] is TabControlAdvEx)
            {
                parentTabControlAdvEx = parentTabControlAdvEx.SelectedTab.Controls[0] as TabControlAdvEx;
                TabPageAdv selectedTabPage = parentTabControlAdvEx.SelectedTab;
                // If Controls[0] is neither a grid nor a CounterControl, the null-conditional
                // yields null and that null is what gets added.
                GridGroupingControl ggc = (selectedTabPage.Controls[0] as GridGroupingControl) ?? (selectedTabPage.Controls[0] as CounterControl)?.GroupingGridDayCounters;
                _printObjectList.Add(ggc);

                // Init must follow the list change so the preview renders the newly chosen grid.
                _printReportAdv.Init(_printObjectList, _pageSettings);

                PrintPreviewDialog ppd = new PrintPreviewDialog();
                ppd.Document = _printDocument;
                ppd.ShowDialog(this);
                ppd.Activate();
                ppd.Dispose();
            }
            else if (parentTabControlAdvEx.SelectedTab != null)
            {
                //закладка не состоит из закладок 
                TabPageAdv selectedTab = parentTabControlAdvEx.SelectedTab;
                // Each branch assumes the selected page has at least one control, since
                // Controls[0] is read without a count check.
                if (selectedTab.Controls[0] is JournalControl)
                {
                    //это закладка журнала
                    GridGroupingControl ggc = (selectedTab.Controls[0] as JournalControl).GroupingGrid;
                    _printObjectList.Add(ggc);

                    _printReportAdv.Init(_printObjectList, _pageSettings);

                    PrintPreviewDialog ppd = new PrintPreviewDialog();
                    ppd.Document = _printDocument;
                    ppd.ShowDialog(this);
                    ppd.Activate();
                    ppd.Dispose();
                }
                else if (selectedTab.Controls[0] is SettingsControl)
                {
                    SettingsControl sc = selectedTab.Controls[0] as SettingsControl;
                    // For a settings tab the grid is on the inner tab control's selected page, not
                    // on the outer page itself.
                    TabPageAdvEx actualSettingTab = sc.TabControlAdvEx.SelectedTab as TabPageAdvEx;
                    GridGroupingControl ggc = (actualSettingTab.Controls[0] as GridGroupingControl);
                    _printObjectList.Add(ggc);

                    _printReportAdv.Init(_printObjectList, _pageSettings);

                    PrintPreviewDialog ppd = new PrintPreviewDialog();
                    ppd.Document = _printDocument;
                    ppd.ShowDialog(this);
                    ppd.Activate();
                    ppd.Dispose();
                }
                else if (selectedTab.Controls[0] is GridGroupingControl)
                {
                    GridGroupingControl ggc = selectedTab.Controls[0] as GridGroupingControl;
                    _printObjectList.Add(ggc);

                    _printReportAdv.Init(_printObjectList, _pageSettings);

                    PrintPreviewDialog ppd = new PrintPreviewDialog();
                    ppd.Document = _printDocument;
                    ppd.ShowDialog(this);
                    ppd.Activate();
                    ppd.Dispose();
                }

            }


        }

        /// <summary>
        /// Resets the journal grid's VisibleColumns to its default set, undoing column selections
        /// written by GetGridsFromTreeViewAdv.
        /// </summary>
        private void ResetVisibleColumns()
        {

            // Requires at least two tab pages; only a JournalControl on the second page is reset.
            if ((_tabControlAdvEx.TabPages[1].Controls[0] as JournalControl) != null)
            {
                GridGroupingControl ggc = (_tabControlAdvEx.TabPages[1].Controls[0] as JournalControl).GroupingGrid;
                ggc.TableDescriptor.VisibleColumns.Reset();
            }

        }


        /// <summary>
        /// Prepares the report's counters before the first PrintPage event; for a page range it
        /// advances to the first requested page.
        /// </summary>
        private void PrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            // For a page range the report is stepped by calling PrintPages with no Graphics for
            // earlier pages; with FromPage 4 the loop runs for page 1 and 2, then CurrentPage is
            // set to 3.
            if (_printDocument.PrinterSettings.PrintRange == PrintRange.SomePages)
            {
                _printReportAdv.ResetPrintCounters();
                for (int page = 1; page < _printDocument.PrinterSettings.FromPage - 1; page++)
                    _printReportAdv.PrintPages(null);
                _printReportAdv.CurrentPage = _printDocument.PrinterSettings.FromPage - 1;
            }
            else
            {
                // Whole-document printing starts from CurrentPage 0, which PrintPage treats as the
                // title page.
                _printReportAdv.ResetPrintCounters();
            }
        }

        /// <summary>
        /// Prints one page per event: page 0 is the title page, every later page comes from
        /// PrintPages, and HasMorePages decides whether another event follows.
        /// </summary>
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            if (_printReportAdv.CurrentPage == 0)
            {
                _printReportAdv.PrintTitlePage(e.Graphics);
            }
            else
            {
                _printReportAdv.PrintPages(e.Graphics);
            }

            // Advancing before the range and end checks means those checks see the number of the
            // next page to print.
            _printReportAdv.NextPage();

            // Once the next page would pass ToPage, CurrentPage is moved to CountPages + 1, beyond
            // the report's last page.
            if (_printDocument.PrinterSettings.PrintRange == PrintRange.SomePages && _printReportAdv.CurrentPage >= _printDocument.PrinterSettings.ToPage)
            {
                e.HasMorePages = false;
                _printReportAdv.CurrentPage = _printReportAdv.CountPages + 1;
            }

            // HasMorePages is only ever set to true here; the PrintDocument default of false ends
            // the job otherwise.
            if (!_printReportAdv.IsEnd())
            {
                e.HasMorePages = true;
            }
        }

        private void PrintDocument_EndPrint(object sender, PrintEventArgs e)
        {
            // Restores journal columns once a print or preview pass finishes, since printing used
            // the user's column choice on the live grid.
            ResetVisibleColumns();
        }

        /// <summary>
        /// Adds one root node per tab whose first control is a known kind, with child nodes where
        /// the tab holds several printable items; image index 0, 1 and 2 are the pie chart, line
        /// chart and table icons of IconImageList.
        /// </summary>
        private void LoadTabPrintSelectTreeViewAdv(TabControlAdvEx tc)
        {
            foreach(TabPageAdv tab in tc.TabPages)
            {
                if (tab.Controls[0] is JournalControl)
                {
                    GridGroupingControl ggc = (tab.Controls[0] as JournalControl).GroupingGrid;
                    // Grid Tags carry two text parts joined by a literal separator: the tab title
                    // and the sub-page title, here the same tab title twice.
                    ggc.Tag = string.Format("{0:s}#$%@#{1:s}", tab.Text, tab.Text);
                    TreeNodeAdv tna = new TreeNodeAdv();
                    tna.OpenImgIndex = 2;
                    tna.ClosedImgIndex = 2;
                    tna.NoChildrenImgIndex = 2;
                    // Every node starts checked, so by default everything is printed.
                    tna.CheckState = CheckState.Checked;
                    tna.InteractiveCheckBox = true;
                    tna.Expanded = true;
                    tna.ShowCheckBox = true;
                    tna.Text = tab.Text;
                    // The root holds the grid; its children are column names, and
                    // GetGridsFromTreeViewAdv turns checked children into visible columns.
                    tna.Tag = ggc;
                    //узел
                    TabPrintSelectTreeViewAdv.Nodes.Add(tna);

                    //столбцы журнала (дочерние узлы (листья))
                    for (int i = 0; i < ggc.TableDescriptor.Columns.Count; i++)
                    {

                        string columnName = ggc.TableDescriptor.Columns[i].Name;

                        TreeNodeAdv childNode = new TreeNodeAdv();
                        childNode.OpenImgIndex = 2;
                        childNode.ClosedImgIndex = 2;
                        childNode.NoChildrenImgIndex = 2;
                        childNode.CheckState = CheckState.Checked;
                        childNode.Expanded = true;
                        childNode.ShowCheckBox = true;
                        childNode.Text = columnName;
                        // Column nodes carry a string Tag, not a printable object, because they
                        // are read only by the journal branch of GetGridsFromTreeViewAdv.
                        childNode.Tag = "JColumnTag";

                        // A column already hidden in the grid starts unchecked, so the default
                        // selection matches what the user currently sees.
                        if (!ggc.TableDescriptor.VisibleColumns.Contains(columnName))
                        {
                           childNode.CheckState = CheckState.Unchecked;
                        }

                      
                        tna.Nodes.Add(childNode);
                    }
                }

                if (tab.Controls[0] is ParametersControl)
                {
                    GridGroupingControl ggc = (tab.Controls[0] as ParametersControl).GroupingGrid;
                    ggc.Tag = string.Format("{0:s}#$%@#{1:s}", tab.Text, tab.Text);

                    //узел
                    TreeNodeAdv tna = new TreeNodeAdv();
                    tna.OpenImgIndex = 2;
                    tna.ClosedImgIndex = 2;
                    tna.NoChildrenImgIndex = 2;
                    tna.CheckState = CheckState.Checked;
                    tna.Expanded = true;
                    tna.ShowCheckBox = true;
                    tna.Text = tab.Text;
                    tna.Tag = ggc;
                    TabPrintSelectTreeViewAdv.Nodes.Add(tna);
                }

                // The root itself has no Tag; only its child nodes, one per settings sub-page
                // holding a grid, are printable.
                if (tab.Controls[0] is SettingsControl)
                {
                    //узел
                    TreeNodeAdv tna = new TreeNodeAdv();
                    tna.OpenImgIndex = 2;
                    tna.ClosedImgIndex = 2;
                    tna.NoChildrenImgIndex = 2;
                    tna.CheckState = CheckState.Checked;
                    tna.Expanded = true;
                    tna.ShowCheckBox = true;
                    tna.Text = tab.Text;
                    TabPrintSelectTreeViewAdv.Nodes.Add(tna);

                    SettingsControl sControl = tab.Controls[0] as SettingsControl;

                    foreach (TabPageAdvEx tabPage in sControl.TabControlAdvEx.TabPages)
                    {
                        // The count check lets settings pages without controls be skipped.
                        if (tabPage.Controls.Count > 0 && tabPage.Controls[0] is GridGroupingControl)
                        {
                            GridGroupingControl ggc = tabPage.Controls[0] as GridGroupingControl;
                            // Tag pairs the outer tab title with the sub-page title.
                            ggc.Tag = string.Format("{0:s}#$%@#{1:s}", tab.Text, tabPage.Text);

                            //подузел
                            TreeNodeAdv childTNA = new TreeNodeAdv();
                            childTNA.OpenImgIndex = 2;
                            childTNA.ClosedImgIndex = 2;
                            childTNA.NoChildrenImgIndex = 2;
                            childTNA.CheckState = CheckState.Checked;
                            childTNA.Expanded = true;
                            childTNA.ShowCheckBox = true;
                            childTNA.Text = tabPage.Text;
                            childTNA.Tag = ggc;
                            tna.Nodes.Add(childTNA);
                        }
                    }
                }

                if (tab.Controls[0] is GridGroupingControl)
                {
                    GridGroupingControl ggc = (GridGroupingControl)tab.Controls[0];
                    ggc.Tag = string.Format("{0:s}#$%@#{1:s}", tab.Text, tab.Text);

                    //узел
                    TreeNodeAdv tna = new TreeNodeAdv();
                    tna.OpenImgIndex = 2;
                    tna.ClosedImgIndex = 2;
                    tna.NoChildrenImgIndex = 2;
                    tna.CheckState = CheckState.Checked;
                    tna.Expanded = true;
                    tna.ShowCheckBox = true;
                    tna.Text = tab.Text;
                    tna.Tag = ggc;
                    TabPrintSelectTreeViewAdv.Nodes.Add(tna);
                }

                // Diagram tabs are printed as two Bitmaps taken when the form is built, not as
                // live controls.
                if (tab.Controls[0] is DiagramsControl)
                {
                    DiagramsControl dc = (DiagramsControl)tab.Controls[0];

                    Bitmap b1 = dc.GetCausesShutdownsDiagramImage();
                    b1.Tag = string.Format("{0:s}#$%@#{1:s}", tab.Text, LocalizationStringsResources.PrintWizardFormStrings.CausesOfShutdowns);

                    Bitmap b2 = dc.GetStartsStopDiagramImage();
                    b2.Tag = string.Format("{0:s}#$%@#{1:s}", tab.Text, LocalizationStringsResources.PrintWizardFormStrings.UptimeDowntime);
                    
              
                    //узел
                    TreeNodeAdv tna = new TreeNodeAdv();
                    tna.OpenImgIndex = 0;
                    tna.ClosedImgIndex = 0;
                    tna.NoChildrenImgIndex = 0;
                    tna.CheckState = CheckState.Checked;
                    tna.InteractiveCheckBox = true;
                    tna.Expanded = true;
                    tna.ShowCheckBox = true;
                    tna.Text = tab.Text;
                    TabPrintSelectTreeViewAdv.Nodes.Add(tna);

                    //подузлы
                    TreeNodeAdv tnas1 = new TreeNodeAdv();
                    tnas1.OpenImgIndex = 0;
                    tnas1.ClosedImgIndex = 0;
                    tnas1.NoChildrenImgIndex = 0;
                    tnas1.CheckState = CheckState.Checked;
                    tnas1.Expanded = true;
                    tnas1.ShowCheckBox = true;
                    // Node order is uptime/downtime first and causes second, though the causes
                    // image is created first.
                    tnas1.Text = LocalizationStringsResources.PrintWizardFormStrings.UptimeDowntime;
                    tnas1.Tag = b2;
                    tna.Nodes.Add(tnas1);

                    //подузлы
                    TreeNodeAdv tnas2 = new TreeNodeAdv();
                    tnas2.OpenImgIndex = 0;
                    tnas2.ClosedImgIndex = 0;
                    tnas2.NoChildrenImgIndex = 0;
                    tnas2.CheckState = CheckState.Checked;
                    tnas2.Expanded = true;
                    tnas2.ShowCheckBox = true;
                    tnas2.Text = LocalizationStringsResources.PrintWizardFormStrings.CausesOfShutdowns;
                    tnas2.Tag = b1;
                    tna.Nodes.Add(tnas2);



                }

                // A chart tab prints its master pane as a Bitmap and also adjusts the first root
                // node's grid to the chart's visible columns and date range.
                if (tab.Controls[0] is ZGraph)
                {
                    ZGraph zedGraph = (ZGraph)tab.Controls[0];

                    Bitmap b = zedGraph.GetMasterPaneImage();
                    b.Tag = string.Format("{0:s}#$%@#{1:s}", tab.Text, tab.Text);
                    List<DateTime> visibleDateTimeRange = zedGraph.GetVisibleDateTimeRange();

                    List<string> visibleColumnNames = zedGraph.GetVisibleColumnsNames();

                    // Requires the first root node to hold a grid, so a grid-type tab must come
                    // before the chart tab; otherwise this cast fails.
                    GridGroupingControl ggc = (GridGroupingControl)TabPrintSelectTreeViewAdv.Nodes[0].Tag;

                    //фильтрация данных
                    ggc.TableDescriptor.RecordFilters.Clear();


                    //скрываем все столбцы
                    for(int i=2;i<ggc.TableDescriptor.Columns.Count;i++)
                   {
                       string columnName = ggc.TableDescriptor.Columns[i].Name;
                        if (ggc.TableDescriptor.VisibleColumns.Contains(columnName))
                        {
                          ggc.TableDescriptor.VisibleColumns.Remove(columnName);
                        }
                   }

                    //отображаем все столбцы
                    for (int i = 2; i < ggc.TableDescriptor.Columns.Count; i++)
                    {
                        string columnName = ggc.TableDescriptor.Columns[i].Name;
                        if (!ggc.TableDescriptor.VisibleColumns.Contains(columnName))
                        {
                            ggc.TableDescriptor.VisibleColumns.Add(columnName);
                        }
                    }

                    // The selected outer tab's title decides whether this is a chart view, not the
                    // tab being loaded.
                    string t = _tabControlAdvEx.SelectedTab.Text;

                    //если мы имеем дело с графиками а не схемами
                    if (visibleColumnNames.Count > 0 && t.Contains(LocalizationStringsResources.PrintWizardFormStrings.Charts))
                    {

                        TreeNodeAdv m = TabPrintSelectTreeViewAdv.Nodes[0];

                        //выделяем только видимые графики
                        for (int i = 2; i < m.Nodes.Count; i++)
                        {
                            TreeNodeAdv n = m.Nodes[i];
                            string nodeName = n.Text;
                            if (visibleColumnNames.Contains(nodeName))
                            {
                                n.CheckState= CheckState.Checked;
                            }
                            else
                            {
                                n.CheckState=CheckState.Unchecked;
                            }

                        }

                    }

                    //если диапазон видимости графика устанавливался 
                    if (visibleDateTimeRange.Count == 2)
                    {
                        RecordFilterDescriptor recordFilterDescriptor = new RecordFilterDescriptor();
                        // The filter applies to column 1 and compares against DateTime.ToString
                        // values, so it depends on the current culture's date format.
                        recordFilterDescriptor.Name = ggc.TableDescriptor.Columns[1].Name;
                        recordFilterDescriptor.LogicalOperator = FilterLogicalOperator.And;
                        recordFilterDescriptor.Conditions.Add(FilterCompareOperator.GreaterThanOrEqualTo, visibleDateTimeRange[0].ToString());
                        recordFilterDescriptor.Conditions.Add(FilterCompareOperator.LessThanOrEqualTo, visibleDateTimeRange[1].ToString());
                        ggc.TableDescriptor.RecordFilters.Add(recordFilterDescriptor);
                        // Remembered so FormClosing can take off the filter just added.
                        _filteredGrid = ggc;
                        TabPrintSelectTreeViewAdv.Nodes[0].Tag = ggc;
                    }

                    

                    TreeNodeAdv tna = new TreeNodeAdv();
                    tna.OpenImgIndex = 1;
                    tna.ClosedImgIndex = 1;
                    tna.NoChildrenImgIndex = 1;
                    tna.CheckState = CheckState.Checked;
                    tna.Expanded = true;
                    tna.ShowCheckBox = true;
                    tna.Text = tab.Text;
                    tna.Tag = b;
                    TabPrintSelectTreeViewAdv.Nodes.Add(tna);
                }

                // A nested tab control gives one child per sub-page holding a grid at position 0,
                // plus one per CounterControl found anywhere on that page.
                if (tab.Controls[0] is TabControlAdvEx)
                {
                    TabControlAdvEx tcAdvEx = (TabControlAdvEx)tab.Controls[0];

                    //узел
                    TreeNodeAdv tna = new TreeNodeAdv();
                    tna.OpenImgIndex = 2;
                    tna.ClosedImgIndex = 2;
                    tna.NoChildrenImgIndex = 2;
                    tna.CheckState = CheckState.Checked;
                    tna.InteractiveCheckBox = true;
                    tna.Expanded = true;
                    tna.ShowCheckBox = true;
                    tna.Text = tab.Text;
                    TabPrintSelectTreeViewAdv.Nodes.Add(tna);

                    foreach (TabPageAdv tabPageAdv  in tcAdvEx.TabPages)
                    {
                        if (tabPageAdv.Controls[0] is GridGroupingControl)
                        {
                            GridGroupingControl ggc = (GridGroupingControl)tabPageAdv.Controls[0];
                            ggc.Tag = string.Format("{0:s}#$%@#{1:s}", tab.Text, tabPageAdv.Text);
                            //подузел
                            TreeNodeAdv tnas = new TreeNodeAdv();
                            tnas.OpenImgIndex = 2;
                            tnas.ClosedImgIndex = 2;
                            tnas.NoChildrenImgIndex = 2;
                            tnas.CheckState = CheckState.Checked;
                            tnas.Expanded = true;
                            tnas.ShowCheckBox = true;
                            tnas.Text = tabPageAdv.Text;
                            tnas.Tag = ggc;
                            tna.Nodes.Add(tnas);
                        }

                        // A page with both a grid at position 0 and a CounterControl gets two
                        // child nodes.
                        foreach (Control item in tabPageAdv.Controls)
                        {
                            if (item is CounterControl)
                            {
                                CounterControl cc = (CounterControl)item;

                                GridGroupingControl ggc = cc.GroupingGridDayCounters;
                                // Counter grids use the electricity-meter caption as the first Tag
                                // part instead of the tab title.
                                ggc.Tag = string.Format("{0:s}#$%@#{1:s}", LocalizationStringsResources.PrintWizardFormStrings.ElectricityMeter, tabPageAdv.Text);
                                //подузел дневных счетчиков
                                TreeNodeAdv tnas = new TreeNodeAdv();
                                tnas.OpenImgIndex = 2;
                                tnas.ClosedImgIndex = 2;
                                tnas.NoChildrenImgIndex = 2;
                                tnas.CheckState = CheckState.Checked;
                                tnas.Expanded = true;
                                tnas.ShowCheckBox = true;
                                tnas.Text = tabPageAdv.Text;
                                tnas.Tag = ggc;
                                tna.Nodes.Add(tnas);
                            }
                         }
                    }
                }

           
            }
        }

        /// <summary>
        /// Turns the tree's check states into the print list in root-node order, returning grids
        /// and Bitmaps as plain objects.
        /// </summary>
        private List<Object> GetGridsFromTreeViewAdv()
        {
            List<Object> printList = new List<object>();

            for (int i = 0; i < TabPrintSelectTreeViewAdv.Nodes.Count; i++)
            {
                TreeNodeAdv tna = TabPrintSelectTreeViewAdv.Nodes[i];

                if (_printOnlyThisTabPageName != null && tna.Text != _printOnlyThisTabPageName) continue;

                // A leaf root is printed only when fully checked.
                if (tna.Nodes.Count == 0)
                {
                    //узел без потомков
                    if (tna.CheckState == CheckState.Checked)
                    {
                        Object o = tna.Tag;
                        printList.Add(o);
                    }
                }
                else
                {
                    //узел с потомками
                    //определяем список выделенных колонок для журнала
                    if (tna.Text.Contains(LocalizationStringsResources.PrintWizardFormStrings.Journal) &&
                        (tna.CheckState == CheckState.Checked || tna.CheckState == CheckState.Indeterminate))
                    {
                        GridGroupingControl ggc = (GridGroupingControl)tna.Tag;

                        // All visible columns are removed first so the grid shows only checked
                        // children, in the children's order.
                        while (ggc.TableDescriptor.VisibleColumns.Count > 0)
                        {
                            ggc.TableDescriptor.VisibleColumns.RemoveAt(0);
                        }

                        for (int j = 0; j < tna.Nodes.Count; j++)
                        {
                            TreeNodeAdv childNode = tna.Nodes[j];
                            string columnName = childNode.Text;
                            if (childNode.CheckState == CheckState.Checked)
                            {

                                if (!ggc.TableDescriptor.VisibleColumns.Contains(columnName))
                                {
                                    ggc.TableDescriptor.VisibleColumns.Add(columnName);
                                }
                            }
                        }

                        // The journal grid is added even if no column child is checked.
                        printList.Add(ggc);
                    }
                    else {

                        // Other roots contribute each fully checked child's Tag; the root's own
                        // state is not consulted.
                        for (int j = 0; j < tna.Nodes.Count; j++)
                        {
                            TreeNodeAdv childNode = tna.Nodes[j];

                            if (childNode.CheckState == CheckState.Checked)
                            {
                                Object o = childNode.Tag;
                                printList.Add(o);
                            }
                        }
                    }
                }
            }
            return printList;
        }

        /// <summary>
        /// Rebuilds the list from the tree, re-inits the report and shows the custom preview
        /// dialog, which is also given the report.
        /// </summary>
        private void PrintPreviewButtonAdv_Click(object sender, EventArgs e)
        {
            
            _printObjectList = GetGridsFromTreeViewAdv();
            _printReportAdv.Init(_printObjectList, _pageSettings);
            
            PrintPreviewDialogAdv printPreviewDialogAdv = new PrintPreviewDialogAdv(_printReportAdv);
            printPreviewDialogAdv.Document = _printDocument;
            printPreviewDialogAdv.ShowDialog(this);
            printPreviewDialogAdv.Dispose();
        }


        /// <summary>
        /// Edits the shared _pageSettings in place; the result is used on the next Init.
        /// </summary>
        private void PrintSettingsButtonAdv_Click(object sender, EventArgs e)
        {
            PageSetupDialog pageSetupDialog = new PageSetupDialog();
            pageSetupDialog.Document = _printDocument;
            pageSetupDialog.PageSettings = _pageSettings;
            // EnableMetric makes the dialog show margins in millimetres while PageSettings keeps
            // hundredths of an inch.
            pageSetupDialog.EnableMetric = true;
            pageSetupDialog.ShowDialog();
        }

        /// <summary>
        /// The list is collected before the dialog, but the report is re-inited only after OK;
        /// cancelling leaves the report as it was.
        /// </summary>
        public void PrintButtonAdv_Click(object sender, EventArgs e)
        {
            this._printObjectList = GetGridsFromTreeViewAdv();

            PrintDialog printDialog = new PrintDialog();
            // Allows a page range, which BeginPrint and PrintPage handle via PrintRange.SomePages.
            printDialog.AllowSomePages = true;
            printDialog.ShowHelp = true;

            printDialog.Document = _printDocument;

            if (printDialog.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    _printReportAdv.Init(this._printObjectList, _pageSettings);
                    _printDocument.Print();
                }
                catch (System.Exception)
                {

                    MessageBox.Show(this, LocalizationStringsResources.PrintWizardFormStrings.ErrorPrint, LocalizationStringsResources.PrintWizardFormStrings.Print, MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
            }
        }

        /// <summary>
        /// Drops the form's print state; the form's print methods can't be used after this because
        /// these references become null.
        /// </summary>
        private void PrintWizardForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            _printObjectList.Clear();
            _printObjectList = null;
            _printReportAdv = null;


            _printDocument = null;
            // Removes the last record filter, which is the date filter added when a chart tab was
            // loaded, only if the grid still exists.
            if (_filteredGrid != null && !_filteredGrid.IsDisposed)
            {
                _filteredGrid.TableDescriptor.RecordFilters.RemoveAt(_filteredGrid.TableDescriptor.RecordFilters.Count - 1);
                _filteredGrid = null;
            }
            // Clearing the tree releases the node Tags that held grids and Bitmaps.
            TabPrintSelectTreeViewAdv.Nodes.Clear();
            GC.Collect();
        }
    }
}
