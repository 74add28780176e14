/*
 * Handles printing, CSV export, image export, closing an image file, and enabling or disabling
 * menu and toolbar items, all driven by the tabs of MainTabControlExt. Tab 0 is never removed, and
 * the other tabs hold journal, parameter, settings, counter or plain grid views. Each export walks
 * those tabs and reads the DataTable behind each grid's DataView. Closing saves the journal's view
 * settings, empties memory and the tabs, and clears _isMainTabControlExLoaded. While that flag is
 * false, the state handlers leave the controls as closing set them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using SyncfTools = Syncfusion.Windows.Forms.Tools;
using System.Windows.Forms;
using CustomGUIComponent = brasavel.CustomGUIComponent;
using UserFilterMasterWindow = InfoPortalEX2.UserFilterMasterWindow;
using ZedGraph;
using brasavel;
using brasavel.SettingsGridControl;
using System.Linq;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Parser;
using InfoPortalEX2;
using Syncfusion.Windows.Forms;
using brasavel.CustomGUIComponent;
using image;
using System.Collections.Generic;
using System.IO;
using SubsystemCommunicationInterfaceAdapter;
using brasavel.IxnomexEHFParserWrapper;
using Settings;
namespace InfoPortalEX2
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region Überflüssiges

        /// <summary>
        /// Before printing, labels every printable grid and its DataTable with "outer caption,
        /// separator, inner caption". The same string goes into the table's Namespace and the
        /// grid's Tag, so both carry the same title. For a top-level tab the caption appears twice,
        /// and for a nested tab it is the outer then the inner caption. If the user picked a page
        /// range, printing starts one page below FromPage.
        /// </summary>
        private void printDocument1_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            CustomGUIComponent.TabControlAdvEx tabControlAdvEx = this.MainTabControlExt;
            List<DataTable> tabelList = new List<DataTable>();
            List<GridGroupingControl> ggcList = new List<GridGroupingControl>();
            // The tab control's Tag is cast to a ProjectBlock, so the cast fails if Tag holds any
            // other type.
            image.ProjectBlock projectBlock = (image.ProjectBlock)tabControlAdvEx.Tag;
            foreach (Syncfusion.Windows.Forms.Tools.TabPageAdv tap in tabControlAdvEx.TabPages)
            {
                // Only the first child control of each tab is examined. Each kind of view exposes
                // its grid differently, so each gets its own branch below.
                if (tap.Controls[0] is JournalControl)
                {
                    GridGroupingControl gridModule = (tap.Controls[0] as JournalControl).GroupingGrid;
                    DataView dv = (DataView)gridModule.DataSource;
                    // A grid with no bound view is skipped. Its table is labelled either way, but
                    // it is added to the list only when it has columns.
                    if (dv != null)
                    {
                        DataTable tm = dv.Table;
                        // A top-level tab has no inner page, so its caption fills both halves of
                        // the title.
                        tm.Namespace = string.Format("{0:s}#$%@#{1:s}", tap.Text, tap.Text);
                        gridModule.Tag = string.Format("{0:s}#$%@#{1:s}", tap.Text, tap.Text);
                        ggcList.Add(gridModule);
                        if (tm.Columns.Count != 0)
                        {
                            tabelList.Add(tm);
                        }
                    }
                }
                if (tap.Controls[0] is brasavel.ParametersGridControl.ParametersControl)
                {
                    GridGroupingControl gridModule = (tap.Controls[0] as brasavel.ParametersGridControl.ParametersControl).GroupingGrid;
                    DataView dv = (DataView)gridModule.DataSource;
                    if (dv != null)
                    {
                        DataTable tm = dv.Table;
                        tm.Namespace = string.Format("{0:s}#$%@#{1:s}", tap.Text, tap.Text);
                        gridModule.Tag = string.Format("{0:s}#$%@#{1:s}", tap.Text, tap.Text);
                        ggcList.Add(gridModule);
                        if (tm.Columns.Count != 0)
                        {
                            tabelList.Add(tm);
                        }
                    }
                }
                // Unlike the two branches above, this branch reads the view's Table without a null
                // check, so the grid must already be bound.
                if (tap.Controls[0] is GridGroupingControl)
                {
                    GridGroupingControl gridModule = (GridGroupingControl)tap.Controls[0];
                    DataView dv = (DataView)gridModule.DataSource;
                    DataTable tm = dv.Table;
                    tm.Namespace = string.Format("{0:s}#$%@#{1:s}", tap.Text, tap.Text);
                    gridModule.Tag = string.Format("{0:s}#$%@#{1:s}", tap.Text, tap.Text);
                    ggcList.Add(gridModule);
                    if (tm.Columns.Count != 0)
                    {
                        tabelList.Add(tm);
                    }
                }
                // A tab holding a nested tab control is walked one level deeper. Each inner page
                // contributes its grid under the title "outer caption, inner caption".
                if (tap.Controls[0] is CustomGUIComponent.TabControlAdvEx)
                {
                    CustomGUIComponent.TabControlAdvEx dopTc = (CustomGUIComponent.TabControlAdvEx)tap.Controls[0];
                    foreach (Syncfusion.Windows.Forms.Tools.TabPageAdv tapDop in dopTc.TabPages)
                    {
                        if (tapDop.Controls[0] is GridGroupingControl)
                        {
                            GridGroupingControl gridModule = (GridGroupingControl)tapDop.Controls[0];
                            DataView dv = (DataView)gridModule.DataSource;
                            DataTable tm = dv.Table;
                            tm.Namespace = string.Format("{0:s}#$%@#{1:s}", tap.Text, tapDop.Text);
                            gridModule.Tag = string.Format("{0:s}#$%@#{1:s}", tap.Text, tapDop.Text);
                            ggcList.Add(gridModule);
                            if (tm.Columns.Count != 0)
                            {
                                tabelList.Add(tm);
                            }
                        }
                        // Every control on the inner page is scanned, not just the first, so a
                        // counter control is found wherever it sits in the page's control order.
                        foreach (Control tapDopCtrl in tapDop.Controls)
                        {
                            if (tapDopCtrl is CounterControl)
                            {
                                CounterControl cc = (CounterControl)tapDopCtrl;
                                GridGroupingControl gridModule = cc.GroupingGridDayCounters;
                                DataView dv = (DataView)gridModule.DataSource;
                                DataTable tm = dv.Table;
                                // The daily counter table is labelled only when it has columns.
                                // Its title comes from localized strings instead of tab captions,
                                // and its TableName is set to the inner page's Name.
                                if (tm.Columns.Count > 0)
                                {
                                    tm.Namespace = string.Format("{0:s}#$%@#{1:s}", LocalizationStringsResources.MainFormStrings.ElectricityMeter, LocalizationStringsResources.MainFormStrings.Daily);
                                    gridModule.Tag = string.Format("{0:s}#$%@#{1:s}", LocalizationStringsResources.MainFormStrings.ElectricityMeter, LocalizationStringsResources.MainFormStrings.Daily);
                                    ggcList.Add(gridModule);
                                    tm.TableName = tapDop.Name;
                                    tabelList.Add(tm);
                                }
                            }
                        }
                    }
                }
            }
            // FromPage counts from one while CurrentPage is set one lower. For example, a range
            // starting at page 3 sets CurrentPage to 2.
            if (printDocument1.PrinterSettings.PrintRange == System.Drawing.Printing.PrintRange.SomePages)
            {
                printReportAdv.CurrentPage = printDocument1.PrinterSettings.FromPage - 1;
            }
        }
        #endregion
        #region Set_Control_State
        /// <summary>
        /// Refreshes the File menu each time it opens. A count of exactly one means only the
        /// permanent first tab is left, so nothing is loaded and every file-dependent item is
        /// turned off.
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
                // These two items are set twice in this branch. The second assignment gives the
                // same value, so the final state is unchanged.
                tsmiExportToCSV.Enabled = false;
                tsmiExportToExcel.Enabled = false;
            }
            else
            {
                // Items are enabled only once loading has finished. With more than one tab but the
                // flag still false, the items keep whatever state they had.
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
                    // The open item is only ever re-enabled here. The empty-state branch does not
                    // touch it.
                    tsmiOpenImageFile.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Applies the same rule as the File menu to the Service menu's export and image-error
        /// items.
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

        /// <summary>
        /// Runs the same enable/disable check whenever the mouse moves over the toolbar, so the
        /// buttons follow the tab state without a separate notification.
        /// </summary>
        private void toolStrip1_MouseMove(object sender, MouseEventArgs e)
        {
            if (MainTabControlExt.TabPages.Count == 1)
            {
                tsbCloseImageFile.Enabled = false;
                toolStripButton13.Enabled = false;
                tsbPrintPreview.Enabled = false;
                tsbPrint.Enabled = false;
                // The configuration-check and settings buttons stay enabled even with nothing
                // loaded.
                tsbCheckConfigurationFile.Enabled = true;
                tsbExportToCSV.Enabled = false;
                tsbExportToJPEG.Enabled = false;
                tsbSettings.Enabled = true;
                tsbExportToExcel.Enabled = false;
                tsbExportToExcelEnergy.Enabled = false;

                // All six status labels are reset to the localized "No" text when no file is open.
                toolStripStatusLabel1.Text = string.Format(LocalizationStringsResources.MainFormStrings.No);
                toolStripStatusLabel2.Text = string.Format(LocalizationStringsResources.MainFormStrings.No);
                toolStripStatusLabel3.Text = string.Format(LocalizationStringsResources.MainFormStrings.No);
                toolStripStatusLabel4.Text = string.Format(LocalizationStringsResources.MainFormStrings.No);
                toolStripStatusLabel5.Text = string.Format(LocalizationStringsResources.MainFormStrings.No);
                toolStripStatusLabel6.Text = string.Format(LocalizationStringsResources.MainFormStrings.No);
                tsbImageErrors.Enabled = false;
                tsbJournalGraphPass.Enabled = false;
                maskedTextBox1.Enabled = false;
                tsbFindDateTime.Enabled = false;
                SaveSettingsToESTToolStripMenuItem.Enabled = false;
                SaveSettingsToUSTToolStripButton.Enabled = false;
                ExportToExcelParametersCPToolStripButton.Enabled = false;
                ExportToExcelParametersCPToolStripMenuItem.Enabled = false;
                tsmiUserFilters.Enabled = false;
                tsmiExportToOIS.Enabled = false;
                tsmiExportToDAN.Enabled = false;
                tsmiExportToCSV.Enabled = false;
                tsmiExportToExcel.Enabled = false;
            }
            else
            {
                // When the tabs are still loading, nothing is changed, as in the menu handlers.
                if (_isMainTabControlExLoaded)
                {
                    tsbOpenImageFile.Enabled = true;
                    tsbCloseImageFile.Enabled = true;
                    toolStripButton13.Enabled = true;
                    tsbPrintPreview.Enabled = true;
                    tsbPrint.Enabled = true;
                    tsbCheckConfigurationFile.Enabled = true;
                    tsbExportToCSV.Enabled = true;
                    tsbExportToJPEG.Enabled = true;
                    tsbSettings.Enabled = true;
                    tsbImageErrors.Enabled = true;
                    tsbExportToExcel.Enabled = true;
                    tsbJournalGraphPass.Enabled = true;
                    maskedTextBox1.Enabled = true;
                    tsbFindDateTime.Enabled = true;
                    SaveSettingsToESTToolStripMenuItem.Enabled = true;
                    SaveSettingsToUSTToolStripButton.Enabled = true;
                    ExportToExcelParametersCPToolStripButton.Enabled = true;
                    ExportToExcelParametersCPToolStripMenuItem.Enabled = true;
                    tsmiUserFilters.Enabled = true;
                    tsmiExportToOIS.Enabled = true;
                    tsmiExportToDAN.Enabled = true;
                    tsmiExportToCSV.Enabled = true;
                    tsmiExportToExcel.Enabled = true;
                }
            }
        }
        #endregion Set_Control_State
        #region Close_File

        /// <summary>
        /// Closes the open image. It first saves the journal's column visibility, colours and
        /// filters, then frees data and removes every tab except the first, and finally returns the
        /// toolbar and state flag to the empty state.
        /// </summary>
        private void закрытьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Text = "Ixnomex_AV";
            CustomGUIComponent.TabControlAdvEx tabControlAdvEx = this.MainTabControlExt;
            // A null tab control leaves the window title reset but all tabs and data untouched.
            if (tabControlAdvEx == null)
            {
                return;
            }
            // A ProjectBlock in the Tag means a project file is open. Otherwise the data came from
            // an EHF image, and settings are keyed differently in each case.
            image.ProjectBlock projectBlock = (image.ProjectBlock)tabControlAdvEx.Tag;
            if (projectBlock != null)
            {
                // сохранение видимости столбцов в Журнале; 
                if (tabControlAdvEx.TabPages.Count > 2)
                {
                    // The journal is expected on tab 1. Settings are saved only when more than two
                    // tabs exist and that tab's first control is a JournalControl.
                    if (tabControlAdvEx.TabPages[1].Controls.Count > 0 && tabControlAdvEx.TabPages[1].Controls[0] is JournalControl)
                    {
                        // For a project, settings are stored under the bare file name without its
                        // folder, so the same file name in another folder reuses them.
                        string file = Path.GetFileName(projectBlock.Beus.FileName);
                        (tabControlAdvEx.TabPages[1].Controls[0] as JournalControl).SerializeJournalVisibleColumns(file);
                        (tabControlAdvEx.TabPages[1].Controls[0] as JournalControl).SerializeColorsSetting(file);
                        (tabControlAdvEx.TabPages[1].Controls[0] as JournalControl).filterButtonsToolStrip.SerializeFilterButtons(file);
                        // The current filter window is serialized here, before it is replaced by a
                        // fresh one at the end of this method, so the saved filters are the ones
                        // the user had.
                        ufmForm.SerializeFilters(file);
                    }
                }
            }
            else
            {
                // For an EHF image, settings are keyed by the file extension only, so all files
                // with the same extension share one set of saved colours and filters.
                if (IxnomexEHFImage.FileName != null)
                {
                    string ext = Path.GetExtension(IxnomexEHFImage.FileName);
                    if (tabControlAdvEx.TabPages[1].Controls.Count > 0 && tabControlAdvEx.TabPages[1].Controls[0] is JournalControl)
                    {
                        (tabControlAdvEx.TabPages[1].Controls[0] as JournalControl).SerializeColorsSetting(ext);
                        (tabControlAdvEx.TabPages[1].Controls[0] as JournalControl).filterButtonsToolStrip.SerializeFilterButtons(ext);
                        ufmForm.SerializeFilters(ext);
                    }
                    // Image memory is freed only when archive info is present.
                    if (IxnomexEHFImage.ArhiveInfo != null)
                    {
                        IxnomexEHFImage.ClearMemory();
                    }
                }
            }
            // The archive data is freed on both paths, whether a project or an EHF image was open.
            ClearMemory_IxnomexARH();
            // The count is read once before the loop. Each RemoveAt(1) shifts the next tab into
            // index 1, so with 4 tabs the loop runs 3 times and leaves only tab 0. Any exception
            // from a removal is ignored and the loop goes on.
            int TabPageCount = this.MainTabControlExt.TabPages.Count;
            for (int i = 1; i < TabPageCount; i++)
            {
                //Обнуление вкладок
                try
                {
                    this.MainTabControlExt.TabPages.RemoveAt(1);
                }
                catch { }
            }
            // A collection is forced after the tabs and their grids are released.
            GC.Collect();
            tsbCloseImageFile.Enabled = false;
            tsbPrintPreview.Enabled = false;
            tsbPrint.Enabled = false;
            tsbCheckConfigurationFile.Enabled = true;
            tsbExportToCSV.Enabled = false;
            tsbExportToJPEG.Enabled = false;
            tsbSettings.Enabled = true;
            tsbExportToExcel.Enabled = false;
            tsbExportToExcelEnergy.Enabled = false;

            toolStripStatusLabel1.Text = string.Format(LocalizationStringsResources.MainFormStrings.No);
            toolStripStatusLabel2.Text = string.Format(LocalizationStringsResources.MainFormStrings.No);
            toolStripStatusLabel3.Text = string.Format(LocalizationStringsResources.MainFormStrings.No);
            toolStripStatusLabel4.Text = string.Format(LocalizationStringsResources.MainFormStrings.No);
            toolStripStatusLabel5.Text = string.Format(LocalizationStringsResources.MainFormStrings.No);
            tsbImageErrors.Enabled = false;
            tsbJournalGraphPass.Enabled = false;
            maskedTextBox1.Enabled = false;
            tsbFindDateTime.Enabled = false;
            SaveSettingsToESTToolStripMenuItem.Enabled = false;
            SaveSettingsToUSTToolStripButton.Enabled = false;
            ExportToExcelParametersCPToolStripButton.Enabled = false;
            ExportToExcelParametersCPToolStripMenuItem.Enabled = false;
            tsmiUserFilters.Enabled = false;
            tsmiExportToOIS.Enabled = false;
            tsmiExportToDAN.Enabled = false;
            //Обнуление фильтра
            ufmForm = new UserFilterMasterWindow.UserFiltersMasterForm();
            // Clearing the flag stops the state handlers from re-enabling items until a new file
            // finishes loading.
            _isMainTabControlExLoaded = false;
        }
        #endregion
        #region Export_To_CSV
        /// <summary>
        /// Asks for a target file and writes every non-empty grid from all tabs into one
        /// semicolon-separated file. Each table is preceded by two title lines, each ending in ";".
        /// </summary>
        private void cVSФорматToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveFileDialog1.InitialDirectory = Application.StartupPath;
            saveFileDialog1.Filter = LocalizationStringsResources.MainFormStrings.SaveFilDialogFilter_CsvExport;
            // FilterIndex is one-based, so 2 preselects the second entry of the localized filter
            // string.
            saveFileDialog1.FilterIndex = 2;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.FileName = LocalizationStringsResources.MainFormStrings.SaveFilDialogDefaultFileName_CsvExport;
            saveFileDialog1.Title = LocalizationStringsResources.MainFormStrings.SaveFilDialogTitle_CsvExport;
            if (saveFileDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // The file is overwritten, not appended, and is encoded in Windows code page 1251.
                // Text that cannot be represented there is replaced by the encoder.
                StreamWriter sw = new StreamWriter(saveFileDialog1.FileName, false, System.Text.Encoding.GetEncoding(1251));
                try
                {
                CustomGUIComponent.TabControlAdvEx tabControlAdvEx = this.MainTabControlExt;
                string fieldSeparator = ";";
                // Table rows end with a bare "\n", while the title lines written with WriteLine
                // end with the writer's default line terminator.
                string lineSeparator = "\n";

                foreach (Syncfusion.Windows.Forms.Tools.TabPageAdv tab in tabControlAdvEx.TabPages)
                {
                    if (tab.Controls[0] is JournalControl)
                    {
                        GridGroupingControl gridModule = (tab.Controls[0] as JournalControl).GroupingGrid;
                        DataView dv = (DataView)gridModule.DataSource;

                        if (dv != null)
                        {
                            DataTable tm = dv.Table;
                            if (tm.Columns.Count != 0)
                            {
                                // For a top-level tab the caption is written twice, matching the
                                // two-part title used when printing.
                                sw.WriteLine("{0:s};", tab.Text);
                                sw.WriteLine("{0:s};", tab.Text);
                                ExportToCSV(tm, sw, fieldSeparator, lineSeparator);
                            }
                        }
                    }
                    if (tab.Controls[0] is brasavel.ParametersGridControl.ParametersControl)
                    {
                        GridGroupingControl gridModule = (tab.Controls[0] as brasavel.ParametersGridControl.ParametersControl).GroupingGrid;
                        DataView dv = (DataView)gridModule.DataSource;

                        if (dv != null)
                        {
                            DataTable tm = dv.Table;
                            if (tm.Columns.Count != 0)
                            {
                                sw.WriteLine("{0:s};", tab.Text);
                                sw.WriteLine("{0:s};", tab.Text);
                                ExportToCSV(tm, sw, fieldSeparator, lineSeparator);
                            }
                        }
                    }
                    if (tab.Controls[0] is GridGroupingControl)
                    {
                        GridGroupingControl gridModule = (GridGroupingControl)tab.Controls[0];
                        DataView dv = (DataView)gridModule.DataSource;
                        if (dv != null)
                        {
                            DataTable tm = dv.Table;
                            if (tm.Columns.Count != 0)
                            {
                                sw.WriteLine("{0:s};", tab.Text);
                                sw.WriteLine("{0:s};", tab.Text);
                                ExportToCSV(tm, sw, fieldSeparator, lineSeparator);
                            }
                        }
                    }
                    // A settings view holds its own tab control. Each inner page's grid is
                    // exported under the outer and inner captions, and pages without controls are
                    // skipped.
                    if (tab.Controls[0] is SettingsControl)
                    {
                        SettingsControl gridMC = (SettingsControl)tab.Controls[0] as SettingsControl;
                        foreach (CustomGUIComponent.TabPageAdvEx tabInner in gridMC.TabControlAdvEx.TabPages)
                        {
                            if (tabInner.Controls.Count > 0 && tabInner.Controls[0] is GridGroupingControl)
                            {
                                GridGroupingControl gridModule = (GridGroupingControl)tabInner.Controls[0] as GridGroupingControl;

                                DataView dv = (DataView)gridModule.DataSource;
                                if (dv != null)
                                {
                                    DataTable tm = dv.Table;
                                    if (tm.Columns.Count != 0)
                                    {
                                        sw.WriteLine("{0:s};", tab.Text);
                                        sw.WriteLine("{0:s};", tabInner.Text);
                                        ExportToCSV(tm, sw, fieldSeparator, lineSeparator);
                                    }
                                }
                            }
                        }
                    }
                    if (tab.Controls[0] is CustomGUIComponent.TabControlAdvEx)
                    {
                        CustomGUIComponent.TabControlAdvEx dopTc = (CustomGUIComponent.TabControlAdvEx)tab.Controls[0];
                        foreach (Syncfusion.Windows.Forms.Tools.TabPageAdv tapDop in dopTc.TabPages)
                        {
                            // Inner pages are checked for at least one control before indexing, so
                            // an empty page is skipped.
                            if (tapDop.Controls.Count > 0 && tapDop.Controls[0] is GridGroupingControl)
                            {
                                GridGroupingControl gridModule = (GridGroupingControl)tapDop.Controls[0];
                                DataView dv = (DataView)gridModule.DataSource;
                                if (dv != null)
                                {
                                    DataTable tm = dv.Table;
                                    if (tm.Columns.Count != 0)
                                    {
                                        sw.WriteLine("{0:s};", tab.Text);
                                        sw.WriteLine("{0:s};", tapDop.Text);
                                        ExportToCSV(tm, sw, fieldSeparator, lineSeparator);
                                    }
                                }
                            }
                            // The daily counter grid is exported whenever a counter control is
                            // found, with no column-count check. Its titles are the localized
                            // meter and daily strings.
                            foreach (Control tapDopCtrl in tapDop.Controls)
                            {
                                if (tapDopCtrl is CounterControl)
                                {
                                    CounterControl cc = (CounterControl)tapDopCtrl;
                                    DataView dv = (DataView)cc.GroupingGridDayCounters.DataSource;
                                    DataTable tm = dv.Table;
                                    sw.WriteLine("{0:s};", LocalizationStringsResources.MainFormStrings.ElectricityMeter);
                                    sw.WriteLine("{0:s};", LocalizationStringsResources.MainFormStrings.Daily);
                                    ExportToCSV(tm, sw, fieldSeparator, lineSeparator);
                                }
                            }
                        }
                    }
                }
                }
                finally
                {
                    // Closing in finally releases the file even if an export step throws midway.
                    // The exception still propagates to the caller.
                    sw.Close();
                }
            }
        }
        #endregion Export_To_CSV
        #region "Export to CSV"

        /// <summary>
        /// Writes one table as text: a header line of column names, then one line per row. Every
        /// field, including the last one, is followed by a separator. For example, a row with
        /// values 1 and 2 becomes "1;2;" followed by lineSeparator.
        /// </summary>
        public void ExportToCSV(DataTable dataTable, TextWriter stream, string fieldSeparator, string lineSeparator)
        {
            // Write column header:
            for (int i = 0; i < dataTable.Columns.Count; i++)
            {
                // Each column object is written through its text form, and the header always uses
                // a literal ";" whatever fieldSeparator is passed. The only caller passes ";", so
                // header and rows match.
                stream.Write(dataTable.Columns[i]);
                // i is always below the count inside this loop, so the separator is written after
                // every header cell.
                if (i < dataTable.Columns.Count)
                {
                    stream.Write(";");
                }
            }
            stream.Write(lineSeparator);

            //Write database records.
            for (int j = 0; j < dataTable.Rows.Count; j++)
            {
                DataRow row = dataTable.Rows[j];

                for (int i = 0; i < dataTable.Columns.Count; i++)
                {
                    // DBNull values pass this test and turn into an empty string through ToString,
                    // so missing cells still produce an empty field between separators.
                    if (row[i] != null)
                    {
                        string value = row[i].ToString();
                        value = value ?? string.Empty;

                        // Double quotes are removed rather than escaped. Because of this, a field
                        // wrapped in quotes below never contains an inner quote.
                        value = value.Replace("\"", "");
                        // CRLF is replaced before the single CR and LF characters, so one Windows
                        // line break becomes one space rather than two. For example, "a\r\nb"
                        // becomes "a b".
                        value = value.Replace("\r\n", " ");
                        value = value.Replace("\n", " ");
                        value = value.Replace("\r", " ");
                        // Only fields containing the separator are quoted. For example, a;"b"
                        // first loses its quotes to a;b and is then written as "a;b" in quotes, so
                        // a reader sees one field.
                        if (value.Contains(fieldSeparator))
                            value = "\"" + value + "\"";

                        stream.Write(value);
                    }
                    else
                    {
                        stream.Write("");
                    }
                    // Like the header, every field, including the last, is followed by
                    // fieldSeparator, so each line has one more separator than a reader would
                    // expect from the column count.
                    if (i < dataTable.Columns.Count)
                        stream.Write(fieldSeparator);
                }
                stream.Write(lineSeparator);
            }
        }
        #endregion
        #region "ExportToJPEG"

        /// <summary>
        /// Exports the printable content as image files into a folder the user picks. It reuses the
        /// print wizard's print-object list, so the images match what printing would produce.
        /// </summary>
        private void графическийФорматToolStripMenuItem_Click(object sender, EventArgs e)
        {
            brasavel.Export.ImageExport imageExport = new brasavel.Export.ImageExport();
            folderBrowserDialog1.ShowNewFolderButton = true;
            // The dialog starts from the executable's path, which points at the program file, not
            // a folder.
            folderBrowserDialog1.SelectedPath = Application.ExecutablePath;
            if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string selectedPath = folderBrowserDialog1.SelectedPath;
                PrintWizardForm printWizardForm = new PrintWizardForm(MainTabControlExt);
                // The print-object list must be built before PrintDocumentAdv is read, because the
                // export draws from that document.
                printWizardForm.CreatePrintObjectList();
                imageExport.Export(printWizardForm.PrintDocumentAdv, selectedPath);
            }
        }
        #endregion "ExportToJPEG"
    }
}
