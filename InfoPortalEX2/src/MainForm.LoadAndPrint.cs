/*
 * Loads a controller archive into the main tab control and then handles printing what it shows.
 * ImportFromFile picks a loader by file extension. The EHF path first resets the tabs to the first
 * page, then runs the loader. Its completion callback, loadCompletedForm (or eil_LoadCompleted for
 * a load that leaves a ProjectBlock in the tab control's Tag), attaches context menus and
 * double-click handlers to the grids, fills the six status-bar labels and records the last folder.
 * Both completion paths set _isMainTabControlExLoaded, which the File and Service menus read to
 * decide what to enable. For printing, BeginPrint names each tab's grid and table, and PrintPage
 * then steps printReportAdv one page at a time.
 */
using image;
using brasavel;
using brasavel.CustomGUIComponent;
using brasavel.IxnomexEHFParserWrapper;
using brasavel.HelperClasses;
using brasavel.ParametersGridControl;
using InfoPortalEX2.FormDataLoader;
using InfoPortalEX2.LocalizationStringsResources;
using InfoPortalEX2.Properties;
using Parser;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace InfoPortalEX2
{

    ///
    /// Главное окно программы
    ///
    public partial class MainForm : Form
    {
        /// <summary>
        /// Completion handler for a load whose result is a ProjectBlock in MainTabControlExt.Tag.
        /// It wires up the grids, builds the status bar from the block's header and configuration,
        /// persists the last folder and selects the journal tab.
        /// </summary>
        public void eil_LoadCompleted(object sender, EventArgs e)
        {
            // Each tab is classified by its first child control, so every tab here is expected to
            // hold at least one control.
            foreach (TabPageAdv tabPageAdv in MainTabControlExt.TabPages)
            {
                if (tabPageAdv.Controls[0] is JournalControl)
                {
                    GridGroupingControl gridGroupingControl = (tabPageAdv.Controls[0] as JournalControl).GroupingGrid;

                    gridGroupingControl.ContextMenuStrip = JournalGridContextMenuStrip;
                    gridGroupingControl.TableControl.CurrentCellControlDoubleClick += TableControl_CurrentCellControlDoubleClick;
                }

                // A settings tab comes in one of two shapes: a bare TabControlAdvEx whose caption
                // contains the settings name, or a SettingsControl. In both cases the grid on the
                // first inner page gets the settings-changing menu.
                if (tabPageAdv.Controls[0] is TabControlAdvEx &&
                    tabPageAdv.Text.Contains(LoadImageFormStrings.TabPageName_Settings))
                {
                    (((tabPageAdv.Controls[0] as TabControlAdvEx).TabPages[0] as TabPageAdvEx).Controls[0] as GridGroupingControl)
                        .ContextMenuStrip = SettingChangingContextMenuStrip;
                }

                if (tabPageAdv.Controls[0] is SettingsControl)
                {
                    (((tabPageAdv.Controls[0] as SettingsControl).TabControlAdvEx.TabPages[0] as TabPageAdvEx)
                        .Controls[0] as GridGroupingControl).ContextMenuStrip = SettingChangingContextMenuStrip;
                }

                // A start/stop tab is matched by caption and must hold a GridGroupingControl
                // directly, because the cast result is used without a null check.
                if (tabPageAdv.Text.Contains(LoadImageFormStrings.TabPageName_StartsStops))
                {
                    var dataGridView = tabPageAdv.Controls[0] as GridGroupingControl;
                    dataGridView.ContextMenuStrip = StartsStopsContextMenuStrip;
                    dataGridView.TableControl.CurrentCellControlDoubleClick += startsStopsTableControl_CurrentCellControlDoubleClick;
                }
            }


            string cfgFileName;
            string field;
            string node;
            string hole;
            string serialNumber;
            string titleMessageLoadCfgFile;
            // The project block carries both the parsed configuration (Beus) and the archive
            // header (ImHead).
            ProjectBlock pb = (ProjectBlock)this.MainTabControlExt.Tag;

            cfgFileName = System.IO.Path.GetFileName(pb.Beus.FileName);

            // Filters are restored keyed by the bare config file name, whereas
            // BeginFormControlCondition saves them keyed by an extension.
            ufmForm.DeserializeFilter(cfgFileName);

            // Captions come from the ShowOnTheDisplay entry whose Index equals the device's
            // field_ShowOnTheDisplay. If no entry matches, or its caption is empty, the localized
            // default is used instead. For example, an entry with an empty FieldNumber gives
            // MainFormStrings.FieldNumber, a space, then ImHead.Place.
            ShowOnTheDisplayEnum showOnTheDisplayEnum = pb.Beus.ShowOnTheDisplay.FirstOrDefault(i => i.Index == pb.Beus.IDD.field_ShowOnTheDisplay);
            field = $"{(String.IsNullOrEmpty(showOnTheDisplayEnum?.FieldNumber) ? MainFormStrings.FieldNumber : showOnTheDisplayEnum.FieldNumber)} {pb.ImHead.Place}"; ;
            node = $"{(String.IsNullOrEmpty(showOnTheDisplayEnum?.NodeNumber) ? MainFormStrings.NodeNumber : showOnTheDisplayEnum.NodeNumber)} {pb.ImHead.Node}";
            hole = $"{(String.IsNullOrEmpty(showOnTheDisplayEnum?.HoleNumber) ? MainFormStrings.HoleNumber : showOnTheDisplayEnum.HoleNumber)} {pb.ImHead.Hole}";
            serialNumber = $"{(String.IsNullOrEmpty(showOnTheDisplayEnum?.SUSerialNumber) ? MainFormStrings.SU_SerialNumber : showOnTheDisplayEnum.SUSerialNumber)} {pb.ImHead.SerialNum}";

            // The read date is formatted as day.month.year hours:minutes:seconds and followed by
            // the device name.
            titleMessageLoadCfgFile = $"{string.Format("{0:dd.MM.yyyy HH:mm:ss}", pb.ImHead.ReadDateKSU)} {pb.Beus.IDD.DeviceName}";

            // Only the part of the path after the first "Configs" folder is shown, matched
            // case-insensitively. For example, C:\App\Configs\X\a.xml gives X\a.xml; a path
            // without that folder leaves the part empty.
            string pathSeparator = $"Configs{Path.DirectorySeparatorChar}";

            string configPartPath = String.Empty;
            int index = pb.Beus.FileName.IndexOf(pathSeparator, StringComparison.OrdinalIgnoreCase);
            if (index >= 0)
            {
                configPartPath = pb.Beus.FileName.Substring(index + pathSeparator.Length);
            }

            toolStripStatusLabel1.Text = field;
            toolStripStatusLabel2.Text = node;
            toolStripStatusLabel3.Text = hole;
            toolStripStatusLabel4.Text = serialNumber;
            toolStripStatusLabel5.Text = $"{titleMessageLoadCfgFile} {MainFormStrings.Configuration_Format}{configPartPath}";
            toolStripStatusLabel6.Text = $"ver: {pb.ImHead.SoftVersion}";

            // The folder of the opened file is kept twice: in config, which is written to
            // configFile below, and in the application settings.
            config.LastPath = Path.GetDirectoryName(pb.FileName);
            Properties.Settings.Default.RecentFileFolder = Path.GetDirectoryName(pb.FileName);
            Properties.Settings.Default.Save();

            // File.Create truncates any existing configFile before config is binary-serialized
            // into it.
            var s = File.Create(configFile);
            var formatter = new BinaryFormatter();
            formatter.Serialize(s, config);
            s.Close();

            // Marks the archive as open; the File and Service menu handlers enable their items
            // only once this flag is true. toolStrip1_MouseMove is called with null arguments to
            // refresh the toolbar.
            _isMainTabControlExLoaded = true;
            CustomFileViewer.IsOpenFile = true;
            tsslLoadImageAnimation.Visible = false;
            toolStrip1_MouseMove(null, null);

            // The journal tab is found by its localized caption. When it exists it is selected and
            // the search box is seeded with the first row's time; otherwise the third tab is
            // selected.
            var journalTab = MainTabControlExt.TabPages.OfType<TabPageAdv>()
                .FirstOrDefault(tab => tab.Text == brasavel.LocalizationStringsResources.FileImageStrings.Journal);
            var journalControl = journalTab?.Controls[0] as JournalControl;

            if (journalControl != null)
            {
                MainTabControlExt.SelectedTab = journalTab;

                var dt = journalControl.GroupingGrid?.DataSource as DataView;
                // An unbound or empty journal returns here, before UseWaitCursor is cleared.
                if (dt == null || dt.Table.Rows.Count <= 0)
                    return;

                try
                {
                    // Column 1 of the first row is expected to hold a DateTime. Any cast or format
                    // failure is swallowed, and the box keeps its previous text.
                    maskedTextBox1.Text = ((DateTime)dt.Table.Rows[0][1]).ToString(MainFormStrings.SearchTextBoxDateTimeFormat);
                }
                catch
                {
                }
                UseWaitCursor = false;
            }
            else
            {
                // Index 2 assumes at least three tabs exist.
                MainTabControlExt.SelectedIndex = 2;
            }

        }

        /// <summary>
        /// Loads an EHF archive. It clears the current view, then runs IxnomexEHFImageLoader, which
        /// builds tabs into MainTabControlExt and calls loadCompletedForm when done. On failure the
        /// first error is logged and shown and the open buttons are re-enabled; on success the
        /// archive info is kept. The error list is stored in both cases.
        /// </summary>
        public void ImportFromFile_IxnomexEHF_N(string namefile)
        {
        BeginFormControlCondition();
        FileName = namefile;

        // MainTabControlExt is passed by ref, so the loader can replace the tab control instance
        // the form holds.
        var imageLoader = new IxnomexEHFImageLoader(namefile, ref MainTabControlExt) { IsDebugMode = Properties.Settings.Default.IsDebugMode };
        imageLoader.loadCompletedForm = new IxnomexEHFImageLoader.LoadCompletedForm(loadCompletedForm);
        if (!imageLoader.LoadImageFile())
        {
            // Only the first collected error is logged and shown, even when there are several.
            if (imageLoader.ImageErrors.Errors.Count > 0)
            {
                LoggerIP.Log.Error(imageLoader.ImageErrors.Errors[0].Error);
                MessageBox.Show(imageLoader.ImageErrors.Errors[0].Error, "Ошибка!", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            // Only the failure path restores the open buttons here; on success the completion
            // callback hides the animation instead.
            EndFormControlCondition();
        }
        else
        {
            ArhiveInfo = imageLoader.ArchiveInfo;
        }

        errorsList = imageLoader.ImageErrors;
        
        void EndFormControlCondition()
        {
            tsslLoadImageAnimation.Visible = false;

            //вкл кнопки файл - окрыть
            tsbOpenImageFile.Enabled = true;
            tsmiOpenImageFile.Enabled = true;
        }

        // Runs before loading. It saves the current journal's colours, filter buttons and user
        // filters, keyed by the extension of FileName. It then frees the previous archive, drops
        // every tab except the first and disables opening until the load ends.
        void BeginFormControlCondition()
        {
            //выкл. кнопки файл - открыть
            if (MainTabControlExt.TabPages.Count > 1 && MainTabControlExt.TabPages[1].Controls.Count > 0 &&
                MainTabControlExt.TabPages[1].Controls[0] is JournalControl && FileName != null)
            {
                // The stored settings are keyed by the extension alone, so every archive of the
                // same type shares them.
                string ext = Path.GetExtension(FileName);
                (MainTabControlExt.TabPages[1].Controls[0] as JournalControl).SerializeColorsSetting(ext);
                (MainTabControlExt.TabPages[1].Controls[0] as JournalControl).filterButtonsToolStrip
                    .SerializeFilterButtons(ext);
                ufmForm.SerializeFilters(ext);
            }

            ClearMemory_IxnomexARH();

            // The first tab is kept and re-added after Clear, so the tab count drops to 1, which
            // the menu handlers treat as no archive open.
            if (MainTabControlExt != null && MainTabControlExt.TabPages.Count > 0)
            {
                var TP = MainTabControlExt.TabPages[0];
                MainTabControlExt.TabPages.Clear();
                MainTabControlExt.TabPages.Add(TP);
            }

            _isMainTabControlExLoaded = false;
            CustomFileViewer.IsOpenFile = false;
            toolStrip1_MouseMove(null, null);

            tsbOpenImageFile.Enabled = false;
            tsmiOpenImageFile.Enabled = false;
            tsslLoadImageAnimation.Visible = true;
        }
        }

        /// <summary>
        /// Callback from IxnomexEHFImageLoader. Like eil_LoadCompleted it wires the grid menus, with
        /// three differences: it takes the status text from ARHIVE_INFO, expects the journal at tab
        /// index 1, and gives a SettingsControl the settings menu only when IsSettingsChangesTable
        /// is set.
        /// </summary>
        public void loadCompletedForm(ARHIVE_INFO arhiveInfo)
        {
            foreach (TabPageAdv tabPageAdv in MainTabControlExt.TabPages)
            {
                if (tabPageAdv.Controls[0] is JournalControl)
                {
                    GridGroupingControl gridGroupingControl = (tabPageAdv.Controls[0] as JournalControl).GroupingGrid;

                    gridGroupingControl.ContextMenuStrip = JournalGridContextMenuStrip;
                    gridGroupingControl.TableControl.CurrentCellControlDoubleClick += TableControl_CurrentCellControlDoubleClick;
                }

                if (tabPageAdv.Controls[0] is TabControlAdvEx &&
                    tabPageAdv.Text.Contains(LoadImageFormStrings.TabPageName_Settings))
                {
                    (((tabPageAdv.Controls[0] as TabControlAdvEx).TabPages[0] as TabPageAdvEx).Controls[0] as GridGroupingControl)
                        .ContextMenuStrip = SettingChangingContextMenuStrip;
                }

                if (tabPageAdv.Controls[0] is SettingsControl)
                {
                    var settingsControl = tabPageAdv.Controls[0] as SettingsControl;
                    if (settingsControl.IsSettingsChangesTable)
                    {
                        ((settingsControl.TabControlAdvEx.TabPages[0] as TabPageAdvEx).Controls[0] as GridGroupingControl)
                            .ContextMenuStrip = SettingChangingContextMenuStrip;
                    }
                }
            }

            string ext = Path.GetExtension(FileName);
            if (File.Exists(FileName))
            {
                ufmForm.DeserializeFilter(ext);
            }

            // Without archive info, the grids are wired but the status bar, last folder and loaded
            // flags are left unchanged, so the menus stay disabled.
            if (arhiveInfo == null)
                return;

            // The localized prefixes are used directly here, with no ShowOnTheDisplay override and
            // no separating space.
            string field = MainFormStrings.FieldNumber + arhiveInfo.Field;
            string node = MainFormStrings.NodeNumber + arhiveInfo.Cluster;
            string hole = MainFormStrings.HoleNumber + arhiveInfo.Well;
            string serialNumber = MainFormStrings.SU_SerialNumber + arhiveInfo.SerialNumberSU;
            string readDate = arhiveInfo.HistoryReadDateKSU;
            string archive = MainFormStrings.Archive + Path.GetFileName(FileName);

            toolStripStatusLabel1.Text = field;
            toolStripStatusLabel2.Text = node;
            toolStripStatusLabel3.Text = hole;
            toolStripStatusLabel4.Text = serialNumber;
            toolStripStatusLabel5.Text = $"{readDate}, {archive}";
            toolStripStatusLabel6.Text = $"ver: {arhiveInfo.Version} {arhiveInfo.SoftVersionKSU}";

            Properties.Settings.Default.RecentFileFolder = Path.GetDirectoryName(FileName);
            Properties.Settings.Default.Save();

            _isMainTabControlExLoaded = true;
            CustomFileViewer.IsOpenFile = true;
            tsslLoadImageAnimation.Visible = false;
            toolStrip1_MouseMove(null, null);

            // Tab 0 is the page kept across loads, so the journal, when one is built, is expected
            // at index 1.
            if (MainTabControlExt.TabPages.Count > 1 && MainTabControlExt.TabPages[1].Controls.Count > 0 &&
                MainTabControlExt.TabPages[1].Controls[0] is JournalControl)
            {
                TabPageAdv journalTab = MainTabControlExt.TabPages[1];
                MainTabControlExt.SelectedIndex = 1;

                GridGroupingControl gridGroupingControl = (journalTab.Controls[0] as JournalControl).GroupingGrid;
                if (gridGroupingControl == null)
                    return;

                // There is no empty-table check here; a missing first row throws inside the try
                // block and is ignored.
                DataView dv = (DataView)gridGroupingControl.DataSource;
                try
                {
                    maskedTextBox1.Text = ((DateTime)dv.Table.Rows[0][1]).ToString(MainFormStrings.SearchTextBoxDateTimeFormat);
                }
                catch
                {
                }
                UseWaitCursor = false;
                return;
            }

            MainTabControlExt.SelectedIndex = 2;
        }

        /// <summary>
        /// The two extension sets are checked independently, so an extension listed in both would
        /// run both loaders in turn.
        /// </summary>
        private void ImportFromFile(string filePath)
        {
            var ext = Path.GetExtension(filePath);

            if (ArhiveExtensions.IxnomexArhiveFileExtensions.Contains(ext))
                ImportFromFile_IxnomexARH_N(filePath);

            if (ArhiveExtensions.OrionArhiveFileExtensions.Contains(ext))
                ImportFromFile_IxnomexEHF_N(filePath);
        }

        #region Find

        /// <summary>
        /// Returns the first control of the tab whose Name matches, or null when no tab matches.
        /// </summary>
        private Control FindTabPageByName(TabControlAdvEx tc, string TabName)
        {
            TabPageAdv tpa = tc.TabPages.Cast<TabPageAdv>()
                .FirstOrDefault(tab => tab.Name == TabName);
            return tpa?.Controls[0];
        }



        /// <summary>
        /// Scans every existing folder in config.FoldersXML for .xml files and reads only each
        /// file's header. It fully parses just the files whose ISA equals the image header's.
        /// Missing folders are skipped, and an empty list means no configuration matched.
        /// </summary>
        private List<Beus> FindConfigFiles(ImageHead ih)
        {
            var FilesToSearch = new List<string>();
            var bs = new List<Beus>();

            foreach (string s in config.FoldersXML)
            {
                if (Directory.Exists(s))
                {
                    string[] filez = Directory.GetFiles(s, "*.xml");
                    FilesToSearch.AddRange(filez);
                }
            }
  
            foreach (var file in FilesToSearch)
            {
                var b = new Beus(file);
                b.ReadConfigHeader();
                if (ih.ISA != b.IDD.ISA) continue;
                b.ParserXML();
                bs.Add(b);
            }

            return bs;
        }

        #endregion

        #region Печать

        private void настройкаПечатиToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog edits the shared pageSettings object in place, so its changes persist
            // across later prints.
            pageSetupDialog1.Document = printDocument1;
            pageSetupDialog1.PageSettings = pageSettings;
            pageSetupDialog1.EnableMetric = true;
            pageSetupDialog1.ShowDialog();
        }

        private void предпросмотрToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var printForm = new PrintWizardForm(this.MainTabControlExt) { PageSettings = pageSettings };
            printForm.Show();
        }

        /// <summary>
        /// Printing goes through a PrintWizardForm that is never shown; its print button handler is
        /// called directly.
        /// </summary>
        private void печатьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var printForm = new PrintWizardForm(this.MainTabControlExt) { PageSettings = pageSettings };
            printForm.PrintButtonAdv_Click(null, null);
        }

        /// <summary>
        /// Page 0 is printed as the title page and later pages as the report body, and
        /// printReportAdv advances after each page. With a page range, reaching ToPage stops
        /// printing and moves CurrentPage past CountPages. For example, FromPage 2 to ToPage 3
        /// starts at CurrentPage 1 (set in BeginPrint) and stops once CurrentPage reaches 3.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            if (printReportAdv.CurrentPage == 0)
                printReportAdv.PrintTitlePage(e.Graphics);
            else
                printReportAdv.PrintPages(e.Graphics);
            printReportAdv.NextPage();

            if (printDocument1.PrinterSettings.PrintRange == PrintRange.SomePages)
            {
                if (printReportAdv.CurrentPage >= printDocument1.PrinterSettings.ToPage)
                {
                    e.HasMorePages = false;
                    printReportAdv.CurrentPage = printReportAdv.CountPages + 1;
                }
            }

            // HasMorePages is decided here by IsEnd, after the range check may already have moved
            // CurrentPage past CountPages.
            if (!printReportAdv.IsEnd())
                e.HasMorePages = true;
        }

        /// <summary>
        /// Names each printable grid and its table as outer caption, a fixed separator, then inner
        /// caption. Journal, parameter and bare-grid tabs use their own caption for both parts, and
        /// nested tab controls use the outer and inner captions. Counter grids take the
        /// electricity-meter and daily names, and their table is renamed to the inner tab's Name.
        /// </summary>
        private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
        {
            TabControlAdvEx tc = MainTabControlExt;
            var datatables = new List<DataTable>();
            var ggcs = new List<GridGroupingControl>();
            ProjectBlock pb = (ProjectBlock)this.MainTabControlExt.Tag;
            foreach (TabPageAdv tpa in tc.TabPages)
            {
                if (tpa.Controls[0] is JournalControl)
                {
                    GridGroupingControl ggc = (tpa.Controls[0] as JournalControl).GroupingGrid;

                    DataView dv = (DataView)ggc.DataSource;
                    if (dv != null)
                    {
                        DataTable dt = dv.Table;
                        dt.Namespace = $"{tpa.Text}#$%@#{tpa.Text}";
                        ggc.Tag = $"{tpa.Text}#$%@#{tpa.Text}";
                        ggcs.Add(ggc);
                        // A grid whose table has no columns is still named and listed, but its
                        // table is not collected.
                        if (dt.Columns.Count > 0)
                        {
                            datatables.Add(dt);
                        }
                    }
                    
                }

                if (tpa.Controls[0] is ParametersControl)
                {
                    GridGroupingControl ggc = (tpa.Controls[0] as ParametersControl).GroupingGrid;

                    DataView dv = (DataView)ggc.DataSource;
                    if (dv != null)
                    {
                        DataTable dt = dv.Table;
                        dt.Namespace = $"{tpa.Text}#$%@#{tpa.Text}";
                        ggc.Tag = $"{tpa.Text}#$%@#{tpa.Text}";
                        ggcs.Add(ggc);
                        if (dt.Columns.Count > 0)
                        {
                            datatables.Add(dt);
                        }
                    }
                  
                }

                if (tpa.Controls[0] is GridGroupingControl)
                {
                    GridGroupingControl ggc = tpa.Controls[0] as GridGroupingControl;
                    // Bare grids, here and in nested tabs, are assumed to be bound to a DataView;
                    // there is no null check.
                    DataTable dt = (ggc.DataSource as DataView).Table;
                    dt.Namespace = $"{tpa.Text}#$%@#{tpa.Text}";
                    ggc.Tag = $"{tpa.Text}#$%@#{tpa.Text}";
                    ggcs.Add(ggc);
                    if (dt.Columns.Count > 0)
                    {
                        datatables.Add(dt);
                    }
                
                }

                if (tpa.Controls[0] is TabControlAdvEx)
                {
                    TabControlAdvEx tcc = tpa.Controls[0] as TabControlAdvEx;

                    foreach (TabPageAdv g in tcc.TabPages)
                    {
                        if(g.Controls[0] is GridGroupingControl)
                        {
                            GridGroupingControl ggd = g.Controls[0] as GridGroupingControl;
                            DataTable dt = (ggd.DataSource as DataView).Table;
                            dt.Namespace = $"{tpa.Text}#$%@#{g.Text}";
                            ggd.Tag = $"{tpa.Text}#$%@#{g.Text}";
                            ggcs.Add(ggd);
                            if (dt.Columns.Count > 0)
                            {
                                datatables.Add(dt);
                            }
                        }
                        
                        foreach(var itemT in g.Controls)
                        {
                            if(itemT is CounterControl)
                            { 
                                GridGroupingControl ggc = (itemT as CounterControl).GroupingGridDayCounters;
                                var dtc = ggc.DataSource as DataView;
                                var dt = dtc.Table;
                                // Counter tables with no columns are skipped entirely: they are
                                // neither named nor listed.
                                if (dt.Columns.Count == 0)
                                    continue;

                                dt.Namespace = $"{MainFormStrings.ElectricityMeter}#$%@#{MainFormStrings.Daily}";
                                ggc.Tag = $"{MainFormStrings.ElectricityMeter}#$%@#{MainFormStrings.Daily}";
                                ggcs.Add(ggc);
                                dt.TableName = g.Name;
                                datatables.Add(dt);
                                
                            }
                        }
                    }
                }

            }
            // CurrentPage is zero-based, so FromPage 2 starts printing at CurrentPage 1.
            if (printDocument1.PrinterSettings.PrintRange == PrintRange.SomePages)
                printReportAdv.CurrentPage = printDocument1.PrinterSettings.FromPage - 1;
        }

        /// <summary>
        /// A single tab means only the kept first page remains, that is, no archive is open, so
        /// every item is disabled. With more tabs, items are enabled only once loading has
        /// completed, and are left as they are while a load is in progress.
        /// </summary>
        private void файлToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            if (MainTabControlExt.TabPages.Count == 1)
            {
                tsmiPrintPreview.Enabled = false;
                tsmiPrint.Enabled = false;
                tsmiCloseImageFile.Enabled = false;
                PrintActivePageToolStripMenuItem.Enabled = false;
                SaveJournalToolStripMenuItem.Enabled = false;
                SaveSettingToolStripMenuItem.Enabled = false;
                tsmiExportToCSV.Enabled = false;
                tsmiExportToExcel.Enabled = false;
                tsbJournalGraphPass.Enabled = false;
                maskedTextBox1.Enabled = false;
                tsbFindDateTime.Enabled = false;
                SaveSettingsToESTToolStripMenuItem.Enabled = false;
                SaveSettingsToUSTToolStripButton.Enabled = false;
                ExportToExcelParametersCPToolStripButton.Enabled = false;
                ExportToExcelParametersCPToolStripMenuItem.Enabled = false;
                tsmiUserFilters.Enabled = false;
                tsmiExportToOIS.Enabled = false;
                tsmiExportToCSV.Enabled = false;
                tsmiExportToExcel.Enabled = false;
            }
            else
            {
                if (_isMainTabControlExLoaded)
                {
                    tsmiPrintPreview.Enabled = true;
                    tsmiPrint.Enabled = true;
                    tsmiCloseImageFile.Enabled = true;
                    PrintActivePageToolStripMenuItem.Enabled = true;
                    SaveJournalToolStripMenuItem.Enabled = true;
                    SaveSettingToolStripMenuItem.Enabled = true;
                    tsmiExportToCSV.Enabled = true;
                    tsmiExportToExcel.Enabled = true;
                    tsbJournalGraphPass.Enabled = true;
                    maskedTextBox1.Enabled = true;
                    tsbFindDateTime.Enabled = true;
                    SaveSettingsToESTToolStripMenuItem.Enabled = true;
                    SaveSettingsToUSTToolStripButton.Enabled = true;
                    ExportToExcelParametersCPToolStripButton.Enabled = true;
                    ExportToExcelParametersCPToolStripMenuItem.Enabled = true;
                    tsmiUserFilters.Enabled = true;
                    tsmiExportToOIS.Enabled = true;
                    tsmiExportToCSV.Enabled = true;
                    tsmiExportToExcel.Enabled = true;
                    tsmiOpenImageFile.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Uses the same rule as the File menu, here for the export item and the archive-error
        /// list.
        /// </summary>
        private void сервисToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            if (MainTabControlExt.TabPages.Count == 1)
            {
                экспортироватьToolStripMenuItem.Enabled = false;
                tsmiImageErrors.Enabled = false;
            }
            else
            {
                if (_isMainTabControlExLoaded)
                {
                    экспортироватьToolStripMenuItem.Enabled = true;
                    tsmiImageErrors.Enabled = true;
                }
            }
        }

        #endregion
    }
}
