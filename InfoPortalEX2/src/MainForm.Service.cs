/*
 * Handles the main window's toolbar and menu actions on the archive tab control MainTabControlExt.
 * It saves per-file journal view and filter settings, gathers every grid on the tabs into one
 * Excel export, opens the user filter, communication and external journal export dialogs, and
 * empties tab contents. Most handlers read the loaded project block from the tab control's Tag and
 * take the journal from the second tab page (index 1), while the first page is always kept. The
 * language and debug handlers only write application settings and save them at once. Three
 * memory-release methods use different strategies, and all of them finish with forced garbage
 * collection.
 */
namespace InfoPortalEX2
{
    using InfoPortalEX2.ExportToDanWindow;
    using InfoPortalEX2.ExportToOISWindow;
    using brasavel;
    using brasavel.CustomGUIComponent;
    using brasavel.LocalizationStringsResources;
    using Syncfusion.Windows.Forms.Grid.Grouping;
    using Syncfusion.Windows.Forms.Tools;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Threading;
    using System.Windows.Forms;
    using InfoPortalEX2.CommunicationWindow;
    using InfoPortalEX2.UserFilterMasterWindow;
    using ParametersGridControl = brasavel.ParametersGridControl;

    public partial class MainForm : Form
    {
        private void toolStripButton13_Click(object sender, EventArgs e)
        {
            var cc = this.MainTabControlExt;
            if (cc == null)
            {
                return;
            }

            // The tab control's Tag carries the loaded project block. It is null when no block is
            // attached, which selects the fallback branch below.
            var pb = (image.ProjectBlock)cc.Tag;
            var fp = FindTabPageByName(cc, FileImageStrings.Journal) as JournalControl;
            // A settings file (.SET/.UST) has no journal, so there is no view to save.
            if (fp == null)
            {
                return;
            }
            if (pb != null)
            {
                string fn = Path.GetFileName(pb.Beus.FileName);

                fp.SerializeJournalVisibleColumns(fn);
                fp.SerializeColorsSetting(fn);
                fp.filterButtonsToolStrip.SerializeFilterButtons(fn);
                ufmForm.SerializeFilters(fn);
            }
            else
            {
                if (FileName != null)
                {
                    // Every file with the same extension shares this key, so these settings are
                    // common to all such files rather than kept per file.
                    string fn = Path.GetExtension(FileName);
                    fp.SerializeColorsSetting(fn);
                    fp.filterButtonsToolStrip.SerializeFilterButtons(fn);
                    ufmForm.SerializeFilters(fn);
                }
            }
        }

        /// <summary>
        /// Запись данных в файл Excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportToExcelParametersCPToolStripButton_Click(object sender, EventArgs e)
        {
            saveFileDialog1.FileName = "Новый файл";
            // Grids are collected from each top-level tab by looking only at its first control.
            // Journal and parameters tabs give their inner grouping grids, and bare grouping grids
            // are taken unless their Tag text contains "апуски". Nested TabControlAdvEx tabs give
            // both grids and counter grids.
            List<GridGroupingControl> listGrid = new List<GridGroupingControl>();
            List<DataTable> listTables = new List<DataTable>();
            var cc = MainTabControlExt;
            var pb = (image.ProjectBlock)cc.Tag;
            foreach (TabPageAdv tab in cc.TabPages)
            {
                if (tab.Controls[0] is JournalControl)//сообщения
                {
                    GridGroupingControl ggc = (tab.Controls[0] as JournalControl).GroupingGrid;
                    listGrid.Add(ggc);
                }
                if (tab.Controls[0] is ParametersGridControl.ParametersControl)//параметры
                {
                    GridGroupingControl ggc = (tab.Controls[0] as ParametersGridControl.ParametersControl).GroupingGrid;
                    listGrid.Add(ggc);
                }
                // This else belongs only to the grouping-grid test. Journal and parameters tabs
                // also reach it, but they fail the TabControlAdvEx check and add nothing more.
                if (tab.Controls[0] is GridGroupingControl)//прочее
                {
                    var ggc = (GridGroupingControl)tab.Controls[0];
                    // Tag is turned into text here, so every bare grouping grid on a top-level tab
                    // is expected to carry a Tag.
                    if (!ggc.Tag.ToString().Contains("апуски"))
                    {
                        listGrid.Add(ggc);
                    }
                }
                else
                {
                    if (tab.Controls[0] is brasavel.CustomGUIComponent.TabControlAdvEx)
                    {
                        foreach (TabPageAdv page in ((brasavel.CustomGUIComponent.TabControlAdvEx)tab.Controls[0]).TabPages)
                        {
                            if (page.Controls[0] is GridGroupingControl)//прочее
                            {
                                var ggc = (GridGroupingControl)page.Controls[0];
                                listGrid.Add(ggc);
                            }
                            // Unlike the check above, this scans every control on the nested page,
                            // so each CounterControl there adds its day-counters grid.
                            foreach (var grid in page.Controls)
                            {
                                if (grid is CounterControl)
                                {
                                    brasavel.CounterControl cc2 = (CounterControl)grid;
                                    listGrid.Add(cc2.GroupingGridDayCounters);
                                }
                            }
                        }
                    }
                }
            }
            ADVGroupingGridExcelConverter fEc = new ADVGroupingGridExcelConverter();
            // The export culture follows the saved Language setting, such as "ru-RU" or "en-GB"
            // written by the language handlers below.
            fEc.CurrentCultureInfo = new System.Globalization.CultureInfo(Properties.Settings.Default.Language);
            // The converter writes into the folder from the FolderSavedExcel setting and reports
            // success. Only then is the produced file path opened.
            if (fEc.GroupingGridsToExcel(listGrid, Properties.Settings.Default.FolderSavedExcel, pb, ArhiveInfo, false, true, false, false, true))
            {
                // With only FileName set, .NET Framework starts the file through the shell, so the
                // file opens in the application associated with its type.
                var proc = new System.Diagnostics.Process
                {
                    StartInfo = { FileName = fEc.FilePath }
                };
                proc.Start();
            }
        }
        /// <summary>
        /// The menu entry reuses the toolbar handler, which ignores sender and arguments, so
        /// passing nulls is enough.
        /// </summary>
        private void ExportToExcelParametersCPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExportToExcelParametersCPToolStripButton_Click(null, null);
        }

        #region user filter

        /// <summary>
        /// Shows the existing communication form modelessly, so the main window stays usable while
        /// it is open.
        /// </summary>
        private void CommunicationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            communicationForm.Show();
        }
        private void UserFiltersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var cc = MainTabControlExt;
            if (cc == null)
            {
                return;
            }

            if (cc.TabPages.Count < 2)
            {
                return;
            }
            TabPageAdv tabPage1 = cc.TabPages[1];//индекс 1 пока неважно что там - журнал или параметры (важно чтобы на этой вкладке в элементе управления был грид)
            var pb = (image.ProjectBlock)cc.Tag;
            var journalControl = tabPage1.Controls[0] as JournalControl;
            if (journalControl == null)
            {
                return;
            }
            // The journal is assigned before SetCheckedItems and the modal ShowDialog, so both
            // work with the control from this tab.
            ufmForm.JournalControl = journalControl;
            ufmForm.SetCheckedItems();
            ufmForm.ShowDialog();
        }
        #endregion
      
        /// <summary>
        /// Empties every tab page except the first by dispatching on the type of the page's first
        /// control. Custom controls get ClearControlMemory and Dispose. Bare grouping grids are
        /// unbound and their table is cleared, and nested TabControlAdvEx pages are walked. The
        /// pages themselves stay in the tab control.
        /// </summary>
        private void ClearMemory_IxnomexARH1()
        {
            var cc = MainTabControlExt;
            // Clearing Tag drops the project block reference, so later handlers see no loaded
            // archive.
            cc.Tag = null;
            if ((cc.TabPages != null) && (0 < cc.TabPages.Count))
            {
                // The loop starts at 1 so the first page and its contents survive.
                for (int i = 1; i < cc.TabPages.Count; i++)
                {
                    TabPageAdv page = cc.TabPages[i];
                    JournalControl JC = page.Controls[0] as JournalControl;
                    if (JC != null)
                    {
                        JC.ClearControlMemory();
                        JC.Dispose();
                        JC = null;
                        page.Controls.Clear();
                        continue;
                    }
                    SettingsControl SC = page.Controls[0] as SettingsControl;
                    if (SC != null)
                    {
                        SC.ClearControlMemory();
                        SC.Dispose();
                        SC = null;
                        page.Controls.Clear();
                        continue;
                    }
                    ParametersGridControl.ParametersControl ParC = page.Controls[0] as ParametersGridControl.ParametersControl;
                    if (ParC != null)
                    {
                        ParC.ClearControlMemory();
                        ParC.Dispose();
                        ParC = null;
                        page.Controls.Clear();
                        continue;
                    }
                    LaunchesControl LC = page.Controls[0] as LaunchesControl;
                    if (LC != null)
                    {
                        LC.ClearControlMemory();
                        LC.Dispose();
                        LC = null;
                        page.Controls.Clear();
                        continue;
                    }
                    GridGroupingControl GGC = page.Controls[0] as GridGroupingControl;

                    if (GGC != null)
                    {
                        System.Data.DataView s = GGC.DataSource as System.Data.DataView;
                        // Detaching first means the grid is no longer bound when the table's rows
                        // are removed. The same order is used for the nested grids below.
                        GGC.DataSource = null;
                        GGC = null;
                        s.Table.Clear();
                        s = null;
                        page.Controls.Clear();
                        continue;
                    }
                    if (page.Controls[0] is ZGraph)
                    {
                        var ZG = (ZGraph)page.Controls[0];
                        ZG.ClearControlMemory();
                        ZG.Dispose();
                        page.Controls.Clear();
                        continue;
                    }
                    // Only this branch checks that the page has a control. Every earlier branch
                    // reads Controls[0] directly.
                    if ((0 < page.Controls.Count) && (page.Controls[0] is TabControlAdvEx))
                    {
                        var TCAE = (TabControlAdvEx)page.Controls[0];
                        foreach (TabPageAdv currentPageInAdvTabControl in TCAE.TabPages)
                        {
                            if (currentPageInAdvTabControl.Controls[0] is GridGroupingControl)
                            {
                                GGC = (GridGroupingControl)currentPageInAdvTabControl.Controls[0];
                                DataView s2 = (DataView)GGC.DataSource;
                                GGC.DataSource = null;
                                GGC = null;
                                s2.Table.Clear();
                                s2 = null;
                                currentPageInAdvTabControl.Controls.Clear();
                            }
                            else
                            {
                                // Sub-pages without a grid as first control are treated as counter
                                // pages. Each counter's day grid is unbound and emptied before the
                                // page's controls are removed.
                                var listCC = currentPageInAdvTabControl.Controls.OfType<CounterControl>().ToList();
                                foreach (var cc2 in listCC)
                                {
                                    GGC = cc2.GroupingGridDayCounters;
                                    if (GGC != null && GGC.DataSource is DataView dv)
                                    {
                                        GGC.DataSource = null;
                                        dv.Table.Clear();
                                    }
                                }
                                currentPageInAdvTabControl.Controls.Clear();
                            }
                        }
                        // Removes the emptied sub-pages from the nested control, so it is left
                        // with no pages.
                        TCAE.TabPages.Clear();
                        TCAE = null;
                    }
                }
            }
            // A 200 ms pause separates two collections, giving objects released by the first pass
            // another chance to be reclaimed.
            GC.Collect();
            Thread.Sleep(200);
            GC.Collect();
            return;
        }
        /// <summary>
        /// Performs the same per-page cleanup as the method above, using a type switch instead.
        /// Pages with no controls are skipped, and each page is wrapped in its own try so one
        /// failure does not stop the rest. The first matching case wins, so case order decides how
        /// a control fitting several types is handled.
        /// </summary>
        void ClearMemory_IxnomexARH2()
        {
            var cc = MainTabControlExt;
            cc.Tag = null;

            if ((cc.TabPages != null) && (cc.TabPages.Count > 0))
            {
                // Skip(1) keeps the first page. ToList takes a snapshot of the pages before the
                // loop changes their contents.
                var filteredPages = cc.TabPages.OfType<TabPageAdv>()
                                      .Skip(1)
                                      .ToList(); 

                foreach (TabPageAdv currentPageInAdvTabControl in filteredPages)
                {
                    if (currentPageInAdvTabControl.Controls.Count == 0)
                        continue;
                    Control control = currentPageInAdvTabControl.Controls[0];

                    try
                    {
                        switch (control)
                        {
                            case JournalControl jc:
                                jc.ClearControlMemory();
                                jc.Dispose();
                                break;
                            case SettingsControl sc:
                                sc.ClearControlMemory();
                                sc.Dispose();
                                break;
                            case ParametersGridControl.ParametersControl pc:
                                pc.ClearControlMemory();
                                pc.Dispose();
                                break;
                            case LaunchesControl lc:
                                lc.ClearControlMemory();
                                lc.Dispose();
                                break;
                            case GridGroupingControl ggc:
                                {
                                    if (ggc.DataSource is DataView dv)
                                    {
                                        ggc.DataSource = null;
                                        dv.Table.Clear();
                                    }
                                }
                                break;
                            case ZGraph ds:
                                ds.ClearControlMemory();
                                ds.Dispose();
                                break;
                            // Only CounterControls on the nested pages are emptied here. Any other
                            // controls on those pages are removed without their data being
                            // cleared.
                            case TabControlAdvEx tcae:
                                {
                                    var subPages = tcae.TabPages.OfType<TabPageAdv>();

                                    foreach (TabPageAdv page in subPages)
                                    {
                                        var innerControls = page.Controls.OfType<CounterControl>();
                                        foreach (var innerCounter in innerControls)
                                        {
                                            if (innerCounter.GroupingGridDayCounters?.DataSource is DataView dv2)
                                            {
                                                innerCounter.GroupingGridDayCounters.DataSource = null;
                                                dv2.Table.Clear();
                                            }
                                        }

                                        page.Controls.Clear();
                                    }

                                    tcae.TabPages.Clear();
                                }
                                break;
                            default:
                                currentPageInAdvTabControl.Controls.Clear();
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // The error is only written to the console. Cleanup goes on with the next
                        // step and the next page.
                        Console.WriteLine("Ошибка при очистке: " + ex.Message);
                    }


                    // Runs after the switch even when it threw, so every visited page is left
                    // without controls.
                    currentPageInAdvTabControl.Controls.Clear();
                }
            }

            // Waiting for pending finalizers between the two collections lets objects freed by
            // finalizers be reclaimed in the second pass.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }
        /// <summary>
        /// Unlike the two methods above, removes and disposes every page after the first instead of
        /// emptying them. It does not call ClearControlMemory. With four pages, index 1 is removed
        /// three times, because each removal shifts the rest down, leaving only the first page.
        /// </summary>
        private void ClearMemory_IxnomexARH()
        {
            // A missing control or an empty page list leaves nothing to remove, so the method
            // returns without collecting.
            if (MainTabControlExt == null || MainTabControlExt.TabPages.Count == 0)
            {
                return;
            }

            // The project block of the closed archive goes with its pages, so later handlers see
            // no loaded ARH archive (an Orion archive leaves the Tag empty).
            MainTabControlExt.Tag = null;

            while (MainTabControlExt.TabPages.Count > 1)
            {
                TabPageAdv tabPageAdv = MainTabControlExt.TabPages[1];
                foreach (Control child in tabPageAdv.Controls.OfType<Control>().ToList())
                {
                    child.Dispose();
                }
                tabPageAdv.Controls.Clear();
                MainTabControlExt.TabPages.Remove(tabPageAdv);
                tabPageAdv.Dispose();
            }

            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }


        /// <summary>
        /// Components from the container are disposed only on an explicit Dispose call (disposing
        /// true). The base form then releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Flips the menu check mark and persists IsDebugMode at once, so the saved value always
        /// matches the check state shown.
        /// </summary>
        private void IsDebugModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tsmiShowOrionDebugInfo.Checked == false)
            {

                tsmiShowOrionDebugInfo.Checked = true;
                Properties.Settings.Default.IsDebugMode = true;
                Properties.Settings.Default.Save();
            }
            else if (tsmiShowOrionDebugInfo.Checked == true)
            {
                tsmiShowOrionDebugInfo.Checked = false;
                Properties.Settings.Default.IsDebugMode = false;
                Properties.Settings.Default.Save();

            }
        }

        /// <summary>
        /// Works only when the second tab holds a JournalControl. The grid, project block and
        /// ArhiveInfo are handed to the modal OIS export form, centred on the main window, and
        /// otherwise nothing happens.
        /// </summary>
        private void tsmiExportToOIS_Click(object sender, EventArgs e)
        {

            var cc = MainTabControlExt;
            if (cc == null)
            {
                return;
            }
            var pb = (image.ProjectBlock)cc.Tag;
            if (cc.TabPages.Count < 2)
            {
                return;
            }
            TabPageAdv tabPage1 = cc.TabPages[1];
            if (tabPage1.Controls[0] is JournalControl)
            {
                var journalForm = new ExportToOISForm((tabPage1.Controls[0] as JournalControl).GroupingGrid, pb, ArhiveInfo);
                journalForm.StartPosition = FormStartPosition.CenterParent;
                journalForm.ShowDialog();
                journalForm.Dispose();
            }
        }

        /// <summary>
        /// Follows the same rule as the OIS export: a journal on the second tab is required, and
        /// its grid, project block and ArhiveInfo go to the modal DAN export form.
        /// </summary>
        private void tsmiExportToDAN_Click(object sender, EventArgs e)
        {
            var cc = MainTabControlExt;
            if (cc == null)
            {
                return;
            }
            var pb = (image.ProjectBlock)cc.Tag;
            if (cc.TabPages.Count < 2)
            {
                return;
            }
            TabPageAdv tabPage1 = cc.TabPages[1];
            if (tabPage1.Controls[0] is JournalControl jc)
            {
                var journalForm = new ExportToDanForm(jc.GroupingGrid, pb, ArhiveInfo);
                journalForm.StartPosition = FormStartPosition.CenterParent;
                journalForm.ShowDialog();
                journalForm.Dispose();
            }
        }
        private void TestExportToOISToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the OIS export test form modally. It gets no data from the loaded archive.
            var testForm = new OisExportTestForm();
            testForm.ShowDialog();
        }

        /// <summary>
        /// Only the saved Language setting changes. Code that reads it, such as the Excel export
        /// culture, picks it up on its next run.
        /// </summary>
        private void tsmiSetRussianLanguage_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.Language = "ru-RU";
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Uses the same setting as the Russian handler, storing "en-GB" as the culture name.
        /// </summary>
        private void tsmiSetEnglishLanguage_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.Language = "en-GB";
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Exports the tables of the open archive as the CSV export does, to a .bson file: each
        /// table row becomes one document holding the tab and table titles (the CSV caption lines)
        /// and the row's value per column name; dates stay dates and numbers numbers.
        /// </summary>
        private void toolExportBSON_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = "BSON (*.bson)|*.bson";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.FileName = LocalizationStringsResources.MainFormStrings.SaveFilDialogDefaultFileName_CsvExport;
            if (saveFileDialog1.ShowDialog(this) != DialogResult.OK)
                return;
            using (FileStream fs = File.Create(saveFileDialog1.FileName))
            using (var writer = new MongoDB.Bson.IO.BsonBinaryWriter(fs))
            {
                void ExportTable(string tabText, string tableText, DataTable dataTable)
                {
                    foreach (DataRow row in dataTable.Rows)
                    {
                        var document = new MongoDB.Bson.BsonDocument { { "tab", tabText }, { "table", tableText } };
                        foreach (DataColumn column in dataTable.Columns)
                            document[column.ColumnName] = MongoDB.Bson.BsonTypeMapper.TryMapToBsonValue(row[column], out MongoDB.Bson.BsonValue value)
                                ? value : (MongoDB.Bson.BsonValue)row[column].ToString();
                        MongoDB.Bson.Serialization.BsonSerializer.Serialize(writer, document);
                    }
                }

                foreach (TabPageAdv tp in MainTabControlExt.TabPages)
                {
                    Control first = tp.Controls[0];
                    GridGroupingControl grid = first is JournalControl journal ? journal.GroupingGrid
                        : first is ParametersGridControl.ParametersControl parameters ? parameters.GroupingGrid
                        : first as GridGroupingControl;
                    if (grid?.DataSource is DataView view)
                        ExportTable(tp.Text, tp.Text, view.Table);

                    IEnumerable<TabPageAdv> innerPages = first is SettingsControl settings ? settings.TabControlAdvEx.TabPages.Cast<TabPageAdv>()
                        : first is TabControlAdvEx inner ? inner.TabPages.Cast<TabPageAdv>() : Enumerable.Empty<TabPageAdv>();
                    foreach (TabPageAdv tpa in innerPages)
                    {
                        if (tpa.Controls.Count > 0 && tpa.Controls[0] is GridGroupingControl innerGrid && innerGrid.DataSource is DataView innerView)
                            ExportTable(tp.Text, tpa.Text, innerView.Table);
                        foreach (CounterControl counter in tpa.Controls.OfType<CounterControl>())
                            ExportTable(LocalizationStringsResources.MainFormStrings.ElectricityMeter, LocalizationStringsResources.MainFormStrings.Daily,
                                ((DataView)counter.GroupingGridDayCounters.DataSource).Table);
                    }
                }
            }
        }
    }
}
