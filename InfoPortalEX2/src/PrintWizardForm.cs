/*
 * Builds a checkable tree from the host tab control's pages, where each node's Tag holds the grid
 * or chart bitmap to print, then turns the checked nodes into an object list that
 * PrintReportAdv.Init receives together with one shared PageSettings. The preview, page setup and
 * print buttons all drive the same PrintDocument. Its BeginPrint, PrintPage and EndPrint handlers
 * step the report's page counter from a title page through the content pages until IsEnd. Journal
 * grids on the host view have their VisibleColumns rewritten from the tree before output and reset
 * afterwards. Init must run on the current list before any preview or print, so every entry point
 * rebuilds the list first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using brasavel.IxnomexEHFParserWrapper;
using image;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using brasavel;
using brasavel.CustomGUIComponent;
using InfoPortalEX2.LocalizationStringsResources;

namespace InfoPortalEX2
{
    public partial class PrintWizardForm : Form
    {
        /// <summary>
        /// Host tab control; its Tag must be a ProjectBlock, and its pages are scanned once, in the
        /// constructor.
        /// </summary>
        private TabControlAdvEx _tabControlAdvEx;
        /// <summary>
        /// Keeps CurrentPage and CountPages across the PrintPage calls of one print or preview run.
        /// </summary>
        private PrintReportAdv _printReportAdv;
        /// <summary>
        /// One instance is shared by the document defaults, the page setup dialog and every Init
        /// call, so edits made in page setup reach the next report.
        /// </summary>
        private PageSettings _pageSettings;
        private ProjectBlock _projectBlock;
        private string _printOnlyThisTabPageName;
        /// <summary>
        /// Journal grid that the chart branch filtered to the chart's date range; that filter, the
        /// last one added, is removed when the wizard closes, and the user's own filters stay.
        /// </summary>
        private GridGroupingControl _filteredGrid;
        /// <summary>
        /// A single document is reused for preview and print, and its three handlers are attached
        /// once in the constructor.
        /// </summary>
        private PrintDocument _printDocument = new PrintDocument();
        /// <summary>
        /// Holds GridGroupingControl and Bitmap objects in tree order, as they will appear in the
        /// report.
        /// </summary>
        private List<object> _printObjectList = new List<object>();

        public PrintReportAdv PrintReportAdv { get => _printReportAdv; set => _printReportAdv = value; }
        /// <summary>
        /// The main window's page settings (its page setup dialog edits them): they replace the
        /// wizard's own for the document, the page setup button and every Init call.
        /// </summary>
        public PageSettings PageSettings
        {
            get => _pageSettings;
            set
            {
                _pageSettings = value;
                _printDocument.DefaultPageSettings = value;
            }
        }
        /// <summary>
        /// A document assigned here has none of the handlers the constructor attaches.
        /// </summary>
        public PrintDocument PrintDocumentAdv { get => _printDocument; set => _printDocument = value; }
        public string PrintOnlyThisTabPageName
        {
            get => _printOnlyThisTabPageName;
            // Assigning a value opens the preview modally at once, built from the checked items of
            // the page of that name only, so the assignment blocks until the dialog closes.
            set
            {
                _printOnlyThisTabPageName = value;
                PrintPreviewButtonAdv_Click(null, null);
            }
        }

        /// <summary>
        /// Order matters: the tree must exist before the report is created, and ResetVisibleColumns
        /// reads TabPages[1], so the host needs at least two pages.
        /// </summary>
        public PrintWizardForm(TabControlAdvEx tabControlAdvEx)
        {
            InitializeComponent();

            // This is a direct cast, so a Tag of any other type throws InvalidCastException.
            _projectBlock = (ProjectBlock)tabControlAdvEx.Tag;
            _tabControlAdvEx = tabControlAdvEx;
            // Building the tree also changes host grids: it sets their Tag strings, and the ZGraph
            // branch adds filters and columns.
            LoadTabPrintSelectTreeViewAdv(tabControlAdvEx);
            InitPageSettings();
            _printDocument.BeginPrint +=
                new System.Drawing.Printing.PrintEventHandler(PrintDocument_BeginPrint);
            _printDocument.PrintPage +=
                new System.Drawing.Printing.PrintPageEventHandler(this.PrintDocument_PrintPage);
            _printDocument.EndPrint +=
                new System.Drawing.Printing.PrintEventHandler(PrintDocument_EndPrint);
            // Outside Windows, Mono's printer Graphics loses text drawn in rectangles: pages are
            // printed through bitmaps there (BitmapPrintController), each with its sides as laid out.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                _printDocument.PrintController = new brasavel.Export.BitmapPrintController();
                _printDocument.QueryPageSettings += PrintDocument_QueryPageSettings;
            }
            // Report helper used for printing the selected objects
            _printReportAdv = new PrintReportAdv(_projectBlock, (new IxnomexEHFImage()).ArhiveInfo);
            // Undoes any column set a previous wizard run left on the journal grid of the second
            // host page.
            ResetVisibleColumns();
        }


        /// <summary>
        /// Does the same two steps as the preview button, for callers that print or preview without
        /// pressing it.
        /// </summary>
        public void CreatePrintObjectList()
        {
            _printObjectList = GetGridsFromTreeViewAdv();
            _printReportAdv.Init(_printObjectList, _pageSettings);
        }

        private void InitPageSettings()
        {
            // The field is assigned here, so a new PageSettings is created only on the first call.
            if (_pageSettings == null)
                _pageSettings = new PageSettings();
            _pageSettings.Landscape = true;          // note that landscape mode is true, default is false
            // A fresh PaperSize tagged as A4 replaces the default one, and its size is then
            // overwritten from the printer's printable area.
            _pageSettings.PaperSize = new PaperSize();
            _pageSettings.PaperSize.RawKind = (int)PaperKind.A4;
            // The width is HardMarginY plus PrintableArea.Right, rounded to the nearest whole
            // unit; for example, 12.5 + 1145 = 1157.5 rounds to 1158. The height is built the same
            // way from HardMarginX and PrintableArea.Bottom.
            int paperWidth = (int)Math.Round((double)(_pageSettings.HardMarginY + _pageSettings.PrintableArea.Right));
            int paperHeight = (int)Math.Round((double)(_pageSettings.HardMarginX + _pageSettings.PrintableArea.Bottom));
            _pageSettings.PaperSize.Height = paperHeight;
            _pageSettings.PaperSize.Width = paperWidth;
            // Margins are in hundredths of an inch: 0.28 right, 0.25 left, and 0.40 top and
            // bottom.
            _pageSettings.Margins.Right = 28;
            _pageSettings.Margins.Left = 25;
            _pageSettings.Margins.Top = 40;
            _pageSettings.Margins.Bottom = 40;
            // The document now uses the same object, so later edits to _pageSettings apply to it
            // as well.
            _printDocument.DefaultPageSettings = _pageSettings;
        }

        /// <summary>
        /// Prints only the grid on the host's currently selected page and ignores the tree. It
        /// opens a standard PrintPreviewDialog, not the custom one used by the preview button.
        /// </summary>
        public void PrintSelectedTabPageWithoutShowForm()
        {
            // Clearing first makes the report hold exactly one grid, whichever branch below
            // matches.
            _printObjectList.Clear();
            TabControlAdvEx tabControlAdvEx = _tabControlAdvEx;

            if (tabControlAdvEx == null) return;
            TabPageAdvEx selectedTabPageAdvEx;
            GridGroupingControl grid;

            // A page whose first control is a nested tab control is entered one level down, and
            // the grid on the inner selected page (or its counter's day grid) is taken.
            if (tabControlAdvEx.SelectedTab.Controls[0] is TabControlAdvEx)
            {
                tabControlAdvEx = tabControlAdvEx.SelectedTab.Controls[0] as TabControlAdvEx;
                grid = tabControlAdvEx.SelectedTab.Controls[0] as GridGroupingControl ?? (tabControlAdvEx.SelectedTab.Controls[0] as CounterControl)?.GroupingGridDayCounters;
                _printObjectList.Add(grid);
                _printReportAdv.Init(_printObjectList, _pageSettings);
                PrintPreviewDialog printPreview = new PrintPreviewDialog
                {
                    Document = _printDocument
                };
                printPreview.ShowDialog(this);
                printPreview.Activate();
                printPreview.Dispose();
                return;
            }

            // Otherwise the type of the selected page's first control picks the branch, checked in
            // this order.
            if (tabControlAdvEx.SelectedTab != null)
            {
                TabPageAdv selectedTabPageAdv = tabControlAdvEx.SelectedTab;
                if (selectedTabPageAdv.Controls[0] is JournalControl)
                {
                    grid = ((JournalControl)selectedTabPageAdv.Controls[0]).GroupingGrid;
                    _printObjectList.Add(grid);
                    _printReportAdv.Init(_printObjectList, _pageSettings);
                    PrintPreviewDialog printPreview = new PrintPreviewDialog
                    {
                        Document = _printDocument
                    };
                    printPreview.ShowDialog(this);
                    printPreview.Activate();
                    printPreview.Dispose();
                    return;
                }
                // A settings page shows its own inner tab control, and the grid on that control's
                // selected page is printed.
                if (selectedTabPageAdv.Controls[0] is SettingsControl)
                {
                    selectedTabPageAdvEx =
                        ((SettingsControl)selectedTabPageAdv.Controls[0]).TabControlAdvEx.SelectedTab as
                        TabPageAdvEx;
                    grid = selectedTabPageAdvEx.Controls[0] as GridGroupingControl;
                    _printObjectList.Add(grid);
                    _printReportAdv.Init(_printObjectList, _pageSettings);
                    PrintPreviewDialog printPreview = new PrintPreviewDialog
                    {
                        Document = _printDocument
                    };
                    printPreview.ShowDialog(this);
                    printPreview.Activate();
                    printPreview.Dispose();
                    return;
                }
                // This is the last branch, so no return is needed; a page matching none of the
                // branches shows no preview.
                if (selectedTabPageAdv.Controls[0] is GridGroupingControl)
                {
                    grid = selectedTabPageAdv.Controls[0] as GridGroupingControl;
                    _printObjectList.Add(grid);
                    _printReportAdv.Init(_printObjectList, _pageSettings);
                    PrintPreviewDialog printPreview = new PrintPreviewDialog
                    {
                        Document = _printDocument
                    };
                    printPreview.ShowDialog(this);
                    printPreview.Activate();
                    printPreview.Dispose();
                }
            }
        }

        /// <summary>
        /// Only the second host page is checked. Resetting its journal grid undoes the column set
        /// written by GetGridsFromTreeViewAdv; this runs in the constructor and after every print
        /// or preview.
        /// </summary>
        private void ResetVisibleColumns()
        {
            if (_tabControlAdvEx.TabPages[1].Controls[0] is JournalControl)
                ((JournalControl)_tabControlAdvEx.TabPages[1].Controls[0]).GroupingGrid.TableDescriptor.VisibleColumns.Reset();
        }

        /// <summary>
        /// Mono only: it sizes each page (preview picture, page bounds) from the paper as it stands,
        /// landscape or not, so a landscape page gets the paper turned and the flag cleared. The
        /// printer's sheet comes from the document's own settings and stays landscape.
        /// </summary>
        private void PrintDocument_QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
        {
            if (!e.PageSettings.Landscape)
                return;
            PaperSize paperSize = e.PageSettings.PaperSize;
            e.PageSettings.PaperSize = new PaperSize(paperSize.PaperName, paperSize.Height, paperSize.Width);
            e.PageSettings.Landscape = false;
        }

        /// <param name="sender">The event sender. </param>
        /// <param name="e">The event arguments. </param>
        private void PrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            // Report pages are zero-based and index 0 is the title page. Choosing pages 3–5 starts
            // the report again, lays out page 2 without drawing it and starts at index 2, so page 3
            // shows its own content. Any other range starts again from the title page, so a
            // second run of the document (e.g. from the preview) prints every page.
            if (_printDocument.PrinterSettings.PrintRange == PrintRange.SomePages)
            {
                _printReportAdv.ResetPrintCounters();
                for (int page = 1; page < _printDocument.PrinterSettings.FromPage - 1; page++)
                    _printReportAdv.PrintPages(null);
                _printReportAdv.CurrentPage = _printDocument.PrinterSettings.FromPage - 1;
            }
            else
                _printReportAdv.ResetPrintCounters();
        }

        /// <summary>
        /// Prints the document's pages. 
        /// </summary>
        /// <param name="sender">The event sender. </param>
        /// <param name="e">The event arguments. </param>
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Index 0 always renders the title page; every other index renders content through
            // PrintPages.
            if (_printReportAdv.CurrentPage == 0)
            {
                _printReportAdv.PrintTitlePage(e.Graphics);
            }
            else
            {
                _printReportAdv.PrintPages(e.Graphics);
            }
            
            // The counter moves on before the range test, so the test sees the next page's index.
            // With pages 3–5, printing ends once the index reaches 5.
            _printReportAdv.NextPage();
            if (_printDocument.PrinterSettings.PrintRange == PrintRange.SomePages && _printReportAdv.CurrentPage >= _printDocument.PrinterSettings.ToPage)
            {
                e.HasMorePages = false;
                // Pushing CurrentPage past CountPages makes IsEnd true, so the line below does not
                // turn HasMorePages back on.
                _printReportAdv.CurrentPage = _printReportAdv.CountPages + 1;
            }
            // HasMorePages is only ever set to true here, whenever the report still has pages
            // left.
            if (_printReportAdv.IsEnd() == false) e.HasMorePages = true;

        }

        /// <summary>
        /// Preview also runs the document, so the journal columns are restored after both preview
        /// and print.
        /// </summary>
        private void PrintDocument_EndPrint(object sender, PrintEventArgs e)
        {
            ResetVisibleColumns();
        }

        /// <summary>
        /// Adds one top-level node per host page, typed by the page's first control. Every node
        /// starts checked. Image index 0 is a pie chart, 1 a line chart and 2 a table. Each grid's
        /// or bitmap's Tag becomes a section name and an item name joined by a fixed separator.
        /// </summary>
        private void LoadTabPrintSelectTreeViewAdv(TabControlAdvEx tc)
        {
            foreach (TabPageAdv tp in tc.TabPages)
            {
                // Журнал
                if (tp.Controls[0] is JournalControl)
                {
                    GridGroupingControl grid = ((JournalControl)tp.Controls[0]).GroupingGrid;
                    // A journal has no sub-page, so the page title fills both halves of the Tag.
                    grid.Tag = $"{tp.Text:s}#$%@#{tp.Text:s}";

                    TreeNodeAdv tn = new TreeNodeAdv();
                    tn.OpenImgIndex = 2;
                    tn.ClosedImgIndex = 2;
                    tn.NoChildrenImgIndex = 2;
                    tn.CheckState = CheckState.Checked;
                    // With interactive check boxes, the parent's state follows its column
                    // children. It becomes Indeterminate when only some are checked, and
                    // GetGridsFromTreeViewAdv accepts that state.
                    tn.InteractiveCheckBox = true;
                    tn.Expanded = true;
                    tn.ShowCheckBox = true;
                    tn.Text = tp.Text;
                    tn.Tag = grid;
                    TabPrintSelectTreeViewAdv.Nodes.Add(tn);
                    for (int i = 0; i < grid.TableDescriptor.Columns.Count; i++)
                    {
                        string columnName = grid.TableDescriptor.Columns[i].Name;
                        TreeNodeAdv tna = new TreeNodeAdv();
                        tna.OpenImgIndex = 2;
                        tna.ClosedImgIndex = 2;
                        tna.NoChildrenImgIndex = 2;
                        tna.CheckState = CheckState.Checked;
                        tna.Expanded = true;
                        tna.ShowCheckBox = true;
                        tna.Text = columnName;
                        // Column nodes carry a marker string, not a print object. For journals,
                        // only their Text is read, as column names.
                        tna.Tag = "JColumnTag";

                        // A column hidden in the grid right now starts unchecked, so the tree
                        // mirrors the current view.
                        if (!grid.TableDescriptor.VisibleColumns.Contains(columnName))
                        {
                            tna.CheckState = CheckState.Unchecked;
                        }
                        tn.Nodes.Add(tna);
                    }
                }
                // Параметри 
                if (tp.Controls[0] is brasavel.ParametersGridControl.ParametersControl)
                {
                    // A parameters page gives a single leaf node, which is printed only if it is
                    // checked.
                    GridGroupingControl grid = ((brasavel.ParametersGridControl.ParametersControl)tp.Controls[0]).GroupingGrid;
                    grid.Tag = $"{tp.Text:s}#$%@#{tp.Text:s}";
                    TreeNodeAdv tn = new TreeNodeAdv();
                    tn.OpenImgIndex = 2;
                    tn.ClosedImgIndex = 2;
                    tn.NoChildrenImgIndex = 2;
                    tn.CheckState = CheckState.Checked;
                    tn.Expanded = true;
                    tn.ShowCheckBox = true;
                    tn.Text = tp.Text;
                    tn.Tag = grid;
                    TabPrintSelectTreeViewAdv.Nodes.Add(tn);

                }
                // Настройки
                if (tp.Controls[0] is SettingsControl)
                {
                    // This parent has no Tag. Each inner page whose first control is a grid
                    // becomes a child, and pages with no controls are skipped.
                    TreeNodeAdv tn = new TreeNodeAdv();
                    tn.OpenImgIndex = 2;
                    tn.ClosedImgIndex = 2;
                    tn.NoChildrenImgIndex = 2;
                    tn.CheckState = CheckState.Checked;
                    tn.Expanded = true;
                    tn.ShowCheckBox = true;
                    tn.Text = tp.Text;
                    TabPrintSelectTreeViewAdv.Nodes.Add(tn);

                    foreach (TabPageAdvEx tabpage in ((SettingsControl)tp.Controls[0]).TabControlAdvEx.TabPages)
                    {
                        if (tabpage.Controls.Count > 0 && tabpage.Controls[0] is GridGroupingControl)
                        {
                            GridGroupingControl grid = tabpage.Controls[0] as GridGroupingControl;
                            grid.Tag = $"{tp.Text:s}#$%@#{tabpage.Text:s}";
                            TreeNodeAdv tna = new TreeNodeAdv();
                            tna.OpenImgIndex = 2;
                            tna.ClosedImgIndex = 2;
                            tna.NoChildrenImgIndex = 2;
                            tna.CheckState = CheckState.Checked;
                            tna.Expanded = true;
                            tna.ShowCheckBox = true;
                            tna.Text = tabpage.Text;
                            tna.Tag = grid;
                            tn.Nodes.Add(tna);
                        }
                    }
                }
                if (tp.Controls[0] is GridGroupingControl)
                {
                    // A page that is itself a grid becomes a single leaf.
                    GridGroupingControl grid = (GridGroupingControl)tp.Controls[0];
                    grid.Tag = $"{tp.Text:s}#$%@#{tp.Text:s}";
                    TreeNodeAdv tn = new TreeNodeAdv();
                    tn.OpenImgIndex = 2;
                    tn.ClosedImgIndex = 2;
                    tn.NoChildrenImgIndex = 2;
                    tn.CheckState = CheckState.Checked;
                    tn.Expanded = true;
                    tn.ShowCheckBox = true;
                    tn.Text = tp.Text;
                    tn.Tag = grid;
                    TabPrintSelectTreeViewAdv.Nodes.Add(tn);
                }
                // Графики
                if (tp.Controls[0] is DiagramsControl)
                {
                    DiagramsControl diagramsControl = (DiagramsControl)tp.Controls[0];
                    // Both chart images are captured now, so the report prints the charts as they
                    // looked when the wizard opened.
                    Bitmap diagramCasesBitmap = diagramsControl.GetCausesShutdownsDiagramImage();
                    diagramCasesBitmap.Tag = $"{tp.Text:s}#$%@#{PrintWizardFormStrings.CausesOfShutdowns}";
                    Bitmap diagramUpDownBitmap = diagramsControl.GetStartsStopDiagramImage();
                    diagramUpDownBitmap.Tag = $"{tp.Text:s}#$%@#{PrintWizardFormStrings.UptimeDowntime}";
                    TreeNodeAdv tn = new TreeNodeAdv();
                    tn.OpenImgIndex = 0;
                    tn.ClosedImgIndex = 0;
                    tn.NoChildrenImgIndex = 0;
                    tn.CheckState = CheckState.Checked;
                    tn.InteractiveCheckBox = true;
                    tn.Expanded = true;
                    tn.ShowCheckBox = true;
                    tn.Text = tp.Text;
                    TabPrintSelectTreeViewAdv.Nodes.Add(tn);
                    TreeNodeAdv tna = new TreeNodeAdv();
                    tna.OpenImgIndex = 0;
                    tna.ClosedImgIndex = 0;
                    tna.NoChildrenImgIndex = 0;
                    tna.CheckState = CheckState.Checked;
                    tna.Expanded = true;
                    tna.ShowCheckBox = true;
                    // Children are added in this order, uptime/downtime before causes of
                    // shutdowns, and the report follows that order.
                    tna.Text = PrintWizardFormStrings.UptimeDowntime;
                    tna.Tag = diagramUpDownBitmap;
                    tn.Nodes.Add(tna);
                    TreeNodeAdv tn1 = new TreeNodeAdv {
                        OpenImgIndex = 0,
                        ClosedImgIndex = 0,
                        NoChildrenImgIndex = 0,
                        CheckState = CheckState.Checked,
                        Expanded = true,
                        ShowCheckBox = true,
                        Text = PrintWizardFormStrings.CausesOfShutdowns,
                        Tag = diagramCasesBitmap
                    };
                    tn.Nodes.Add(tn1);
                }
                // Графики
                else if (tp.Controls[0] is ZGraph)
                {
                    ZGraph zgraph = (ZGraph)tp.Controls[0];
                    Bitmap zgraphBitmap = zgraph.GetMasterPaneImage();
                    zgraphBitmap.Tag = $"{tp.Text:s}#$%@#{tp.Text:s}";
                    // The graph's visible date range and series names are read here so the journal
                    // grid can be made to match the chart.
                    List<DateTime> ldt = zgraph.GetVisibleDateTimeRange();
                    List<string> lcol = zgraph.GetVisibleColumnsNames();
                    // Set date for print grids
                    GridGroupingControl grid = (GridGroupingControl)TabPrintSelectTreeViewAdv.Nodes[0].Tag;
                    // Earlier filters are dropped, so only the date filter added below applies.
                    grid.TableDescriptor.RecordFilters.Clear();

                    // Removing every column from index 2 on and then adding them back makes them
                    // all visible, appended in column order after the first two. For example,
                    // visible [A,B,E,C] becomes [A,B,C,D,E].
                    for (int i = 2; i < grid.TableDescriptor.Columns.Count; i++)
                    {
                        string columnName = grid.TableDescriptor.Columns[i].Name;
                        if (grid.TableDescriptor.VisibleColumns.Contains(columnName))
                        {
                            grid.TableDescriptor.VisibleColumns.Remove(columnName);
                        }
                    }
                    for (int i = 2; i < grid.TableDescriptor.Columns.Count; i++)
                    {
                        string columnName = grid.TableDescriptor.Columns[i].Name;
                        if (!grid.TableDescriptor.VisibleColumns.Contains(columnName))
                        {
                            grid.TableDescriptor.VisibleColumns.Add(columnName);
                        }
                    }
                    string tabPageName = _tabControlAdvEx.SelectedTab.Text;
                    // This runs only when the host's selected tab title contains the localized
                    // Charts text and the graph shows any series. Journal column nodes from the
                    // third one on are then checked exactly when a series of the same name is
                    // visible; the first two are not touched.
                    if (lcol.Count > 0 && tabPageName.Contains(PrintWizardFormStrings.Charts))
                    {
                        TreeNodeAdv tnpp = TabPrintSelectTreeViewAdv.Nodes[0];
                        for(int i = 2; i < tnpp.Nodes.Count; i ++)
                        {
                            TreeNodeAdv tna = tnpp.Nodes[i];
                            string columnName = tna.Text.ToString();
                            if (lcol.Contains(columnName))
                            {
                                tna.CheckState = CheckState.Checked;
                            }
                            else
                            {
                                tna.CheckState = CheckState.Unchecked;
                            }
                        }
                    }
                    // The filter is added only when exactly two dates come back. It keeps rows
                    // whose second column lies between them, inclusive, with both bounds given as
                    // DateTime.ToString text in the current culture.
                    if (ldt.Count == 2)
                    {
                        RecordFilterDescriptor rf2 = new RecordFilterDescriptor();
                        rf2.Name = grid.TableDescriptor.Columns[1].Name;
                        rf2.LogicalOperator = FilterLogicalOperator.And;
                        rf2.Conditions.Add(FilterCompareOperator.GreaterThanOrEqualTo, ldt[0].ToString());
                        rf2.Conditions.Add(FilterCompareOperator.LessThanOrEqualTo, ldt[1].ToString());
                        grid.TableDescriptor.RecordFilters.Add(rf2);
                        _filteredGrid = grid;
                        TabPrintSelectTreeViewAdv.Nodes[0].Tag = grid;
                    }
                    // The graph becomes a leaf holding its bitmap, with the line-chart icon.
                    TreeNodeAdv tn = new TreeNodeAdv {
                        OpenImgIndex = 1,
                        ClosedImgIndex = 1,
                        NoChildrenImgIndex = 1,
                        CheckState = CheckState.Checked,
                        Expanded = true,
                        ShowCheckBox = true,
                        Text = tp.Text,
                        Tag = zgraphBitmap
                    };
                    TabPrintSelectTreeViewAdv.Nodes.Add(tn);
                }
                // Счетчики
                else if (tp.Controls[0] is TabControlAdvEx)
                {
                    // A counters page holds a nested tab control. Each inner page adds a child if
                    // its first control is a grid, plus one child for each CounterControl among
                    // its controls.
                    TabControlAdvEx tabControlAdvEx = (TabControlAdvEx)tp.Controls[0];
                    TreeNodeAdv tn = new TreeNodeAdv();
                    tn.OpenImgIndex = 2;
                    tn.ClosedImgIndex = 2;
                    tn.NoChildrenImgIndex = 2;
                    tn.CheckState = CheckState.Checked;
                    tn.InteractiveCheckBox = true;
                    tn.Expanded = true;
                    tn.ShowCheckBox = true;
                    tn.Text = tp.Text;
                    TabPrintSelectTreeViewAdv.Nodes.Add(tn);
                    foreach (TabPageAdv tabpage in tabControlAdvEx.TabPages)
                    {
                        // Controls[0] is read without a count check, so every inner page must have
                        // at least one control.
                        if (tabpage.Controls[0] is GridGroupingControl)
                        {
                            GridGroupingControl grid = (GridGroupingControl)tabpage.Controls[0];
                            grid.Tag = $"{tp.Text:s}#$%@#{tabpage.Text:s}";
                            TreeNodeAdv tna = new TreeNodeAdv();
                            tna.OpenImgIndex = 2;
                            tna.ClosedImgIndex = 2;
                            tna.NoChildrenImgIndex = 2;
                            tna.CheckState = CheckState.Checked;
                            tna.Expanded = true;
                            tna.ShowCheckBox = true;
                            tna.Text = tabpage.Text;
                            tna.Tag = grid;
                            tn.Nodes.Add(tna);
                        }
                        foreach (object obj in tabpage.Controls)
                        {
                            if (obj is CounterControl)
                            {
                                GridGroupingControl grid = ((CounterControl)obj).GroupingGridDayCounters;
                                // Counter grids are titled with the localized ElectricityMeter
                                // text instead of the host page title.
                                grid.Tag = $"{PrintWizardFormStrings.ElectricityMeter:s}#$%@#{tabpage.Text:s}";
                                TreeNodeAdv tna = new TreeNodeAdv();
                                tna.OpenImgIndex = 2;
                                tna.ClosedImgIndex = 2;
                                tna.NoChildrenImgIndex = 2;
                                tna.CheckState = CheckState.Checked;
                                tna.Expanded = true;
                                tna.ShowCheckBox = true;
                                tna.Text = tabpage.Text;
                                tna.Tag = grid;
                                tn.Nodes.Add(tna);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Walks the top-level nodes in order. A leaf adds its Tag if checked. A parent whose text
        /// contains the localized Journal text adds its one grid, with columns rebuilt from its
        /// checked children. Any other parent adds the Tag of each checked child, whatever the
        /// parent's own state.
        /// </summary>
        private List<object> GetGridsFromTreeViewAdv()
        {
            List<object> printObjectList = new List<object>();
            for (int i = 0; i < TabPrintSelectTreeViewAdv.Nodes.Count; i++)
            {
                TreeNodeAdv tnp = TabPrintSelectTreeViewAdv.Nodes[i];
                if (_printOnlyThisTabPageName != null && tnp.Text != _printOnlyThisTabPageName) continue;
                if (tnp.Nodes.Count == 0)
                {
                    if (tnp.CheckState == CheckState.Checked)
                    {
                        printObjectList.Add(tnp.Tag);
                    }
                }
                else
                {
                    bool isJournalReport = tnp.Text.Contains(PrintWizardFormStrings.Journal);
                    if ((isJournalReport) && ((tnp.CheckState == CheckState.Checked) || (tnp.CheckState == CheckState.Indeterminate)))
                    {
                        GridGroupingControl gridGrouping = (GridGroupingControl)tnp.Tag;
                        // All visible columns are cleared and the checked ones are added back in
                        // child order, so the printed column order follows the tree, not the grid.
                        // This changes the live grid on the host view, which is why
                        // ResetVisibleColumns runs when printing ends.
                        while (gridGrouping.TableDescriptor.VisibleColumns.Count > 0)
                        {
                            gridGrouping.TableDescriptor.VisibleColumns.RemoveAt(0);
                        }
                        for (int j = 0; j < tnp.Nodes.Count; j++)
                        {
                            TreeNodeAdv tnpSub = tnp.Nodes[j];
                            string columnName = tnpSub.Text;
                            // The Contains test keeps a name that appears twice among the children
                            // from being added twice.
                            if ((tnpSub.CheckState == CheckState.Checked) && (!gridGrouping.TableDescriptor.VisibleColumns.Contains(columnName)))
                            {
                                gridGrouping.TableDescriptor.VisibleColumns.Add(columnName);
                            }
                        }
                        printObjectList.Add(gridGrouping);
                    }
                    else
                    for (int j = 0; j < tnp.Nodes.Count; j++)
                    {
                        TreeNodeAdv tnpSub = tnp.Nodes[j];
                        if (tnpSub.CheckState == CheckState.Checked)
                        {
                            printObjectList.Add(tnpSub.Tag);
                        }
                    }
                }
            }
            return printObjectList;
        }

        private void PrintPreviewButtonAdv_Click(object sender, EventArgs e)
        {
            // The list is rebuilt on every click, so check changes made since the last preview are
            // picked up.
            _printObjectList = GetGridsFromTreeViewAdv();
            _printReportAdv.Init(_printObjectList, _pageSettings);
            // The custom preview dialog also receives the report object, not only the document.
            brasavel.PrintPreviewDialogAdv dlg = new brasavel.PrintPreviewDialogAdv(_printReportAdv)
            {
                Document = _printDocument
            };
            // Mono's preview puts its own controller in the document and leaves it there: the
            // document's own goes back after the preview.
            PrintController printController = _printDocument.PrintController;
            dlg.ShowDialog(this);
            _printDocument.PrintController = printController;
            dlg.Dispose();
        }

        private void PrintSettingsButtonAdv_Click(object sender, EventArgs e)
        {
            // The dialog edits _pageSettings in place. Its result is not checked, and the next
            // Init passes whatever _pageSettings holds by then.
            PageSetupDialog pageSetupDialog = new PageSetupDialog
            {
                Document = _printDocument,
                PageSettings = _pageSettings,
                EnableMetric = true
            };
            pageSetupDialog.ShowDialog();
            
            
        }

        public void PrintButtonAdv_Click(object sender, EventArgs e)
        {
            // allow the user to choose the page range he or she would like to print
            PrintDialog printDialog = new PrintDialog
            {
                AllowSomePages = true,
                ShowHelp = true,
                Document = _printDocument
            };
            // show the printing options dialog
            _printObjectList = GetGridsFromTreeViewAdv();
            // Mono's dialog wraps the document's controller on OK and leaves the wrapper there: the
            // document's own goes back after printing.
            PrintController printController = _printDocument.PrintController;
            // Init and Print run only after OK. Any exception from either one is reported in a
            // localized error box instead of being thrown on.
            if (printDialog.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    _printReportAdv.Init(_printObjectList, _pageSettings);
                    _printDocument.Print();
                }
                catch (Exception)
                {
                    MessageBox.Show(this, PrintWizardFormStrings.ErrorPrint,
                        PrintWizardFormStrings.Print, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            _printDocument.PrintController = printController;
        }

        /// <summary>
        /// All references are dropped and the tree is emptied, so no member of this form can be
        /// used after it closes. The host grids keep the Tag strings and columns set by this wizard,
        /// except for what ResetVisibleColumns restored; the chart's date filter is removed.
        /// </summary>
        private void PrintWizardForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            _printObjectList.Clear();
            _printObjectList = null;
            _printReportAdv = null;
            _printDocument = null;
            if (_filteredGrid != null && !_filteredGrid.IsDisposed)
            {
                _filteredGrid.TableDescriptor.RecordFilters.RemoveAt(_filteredGrid.TableDescriptor.RecordFilters.Count - 1);
                _filteredGrid = null;
            }
            TabPrintSelectTreeViewAdv.Nodes.Clear();
            // Forces an immediate collection so the chart bitmaps and report objects released
            // above are freed now.
            GC.Collect();
        }
    }
}
