/*
 * Handles the main window's menu and toolbar events for an archive shown as pages of
 * MainTabControlExt; the first page is always kept, and the control's Tag holds the loaded
 * image.ProjectBlock while an archive is open. Closing the archive or the program first saves the
 * journal page's column, color and filter settings under a key built from the file name, then
 * removes or empties the data pages. The CSV and Excel exports walk the same page tree: each
 * page's first control is a journal, a parameters grid, a plain grouping grid, a settings control
 * or a nested tab control. Its grids feed either ExportToCSV or the Excel wizard. Which toolbar
 * items are available depends on the page count and on _isMainTabControlExLoaded, which the close
 * handler resets.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using System.Drawing.Printing;
using System.Text;
using System.Data;

namespace InfoPortalEX2
{
    public partial class MainForm
    {
        #region MainForm Events
        /// <summary>
        /// Методы для обработки событий
        /// </summary>
        #region Метод обработки события MouseMove панели инструментов формы MainForm
        private void toolStrip1_MouseMove(object sender, MouseEventArgs e)
        {
            // When only the first page remains, no archive is open. Every item that needs archive
            // data is disabled and all six status labels show the localized No text. This state is
            // recalculated on each mouse move over the tool strip, not when pages change.
            if (this.MainTabControlExt.TabPages.Count == 1)
            {
                tsbCloseImageFile.Enabled = false;
                toolStripButton13.Enabled = false;
                tsbPrintPreview.Enabled = false;
                tsbPrint.Enabled = false;
                tsbCheckConfigurationFile.Enabled = true;
                tsbExportToCSV.Enabled = false;
                tsbExportToJPEG.Enabled = false;
                tsbSettings.Enabled = true;
                tsbExportToExcel.Enabled = false;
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
                // With more than one page, items are enabled only after _isMainTabControlExLoaded
                // is set. While it is false, nothing changes here, so each item keeps its current
                // state.
                if (_isMainTabControlExLoaded)
                {
                    // tsbOpenImageFile is set only here, and only to true; the single-page branch
                    // does not change it.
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
        #endregion
        #region Метод обработки события Click меню "Закрыть" формы MainForm
        /// <summary>
        /// Метод, срабатывающий при нажатии на пункт меню "Закрыть" формы MainForm.
        /// </summary>
        /// <param name="sender">Объект, инициировавший событие.</param>
        /// <param name="e">Оъект, содержащие данные о событии.</param>
        private void закрытьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Text = "Ixnomex_AV";
            brasavel.CustomGUIComponent.TabControlAdvEx tscurr;
            tscurr = MainTabControlExt; if (tscurr == null) return;

            // The tab control's Tag holds the loaded ProjectBlock. When the Tag is null but
            // FileName is set, the settings are saved under a different key, shown below.
            image.ProjectBlock pbCurr = (image.ProjectBlock)tscurr.Tag;
            if (pbCurr != null)
            {

                // Settings are saved here only when more than two pages exist and page 1 holds a
                // JournalControl, because page 1 holds the journal view.
                if (tscurr.TabPages.Count > 2)
                {
                    if (tscurr.TabPages[1].Controls.Count > 0 && tscurr.TabPages[1].Controls[0] is brasavel.JournalControl)
                    {
                        // The key is the file name without its folder, so files with the same name
                        // in different folders share one set of saved settings.
                        string fn = Path.GetFileName(pbCurr.Beus.FileName);

                        (tscurr.TabPages[1].Controls[0] as brasavel.JournalControl).SerializeJournalVisibleColumns(fn);
                        (tscurr.TabPages[1].Controls[0] as brasavel.JournalControl).SerializeColorsSetting(fn);
                        (tscurr.TabPages[1].Controls[0] as brasavel.JournalControl).filterButtonsToolStrip.SerializeFilterButtons(fn);
                        // The filters of the shared filter master form are saved under the same
                        // key as the journal settings.
                        ufmForm.SerializeFilters(fn);
                    }

                }
            }
            else if (FileName != null)
            {
                // In this branch the key is the extension of FileName, including its dot, so all
                // such files with one extension share one set of colors, filter buttons and
                // filters. Visible columns are not saved in this branch.
                string fn = Path.GetExtension(FileName);
                if (tscurr.TabPages[1].Controls.Count > 0 && tscurr.TabPages[1].Controls[0] is brasavel.JournalControl)
                {
                    (tscurr.TabPages[1].Controls[0] as brasavel.JournalControl).SerializeColorsSetting(fn);
                    (tscurr.TabPages[1].Controls[0] as brasavel.JournalControl).filterButtonsToolStrip.SerializeFilterButtons(fn);
                    ufmForm.SerializeFilters(fn);
                }
            }
            ClearMemory_IxnomexARH();
            // n is read before the loop because each RemoveAt shrinks the collection. Removing
            // index 1 n-1 times strips every page after the first; for example, with 4 pages,
            // three removals leave only page 0.
            int n = MainTabControlExt.TabPages.Count;
            for (int i = 1; i < n; i++)
            {
                // A failure on one removal is swallowed, so the loop still runs its full count and
                // the reset below always happens.
                try
                {
                    this.MainTabControlExt.TabPages.RemoveAt(1);
                }
                catch
                {

                }
            }
            // Forces a garbage collection right after the pages and their grids are dropped.
            GC.Collect();
            // Restores the same toolbar state as the single-page branch of toolStrip1_MouseMove,
            // except for the sixth status label and the CSV and Excel menu items, which keep their
            // current state.
            this.tsbCloseImageFile.Enabled = false;
            this.tsbPrintPreview.Enabled = false;
            this.tsbPrint.Enabled = false;
            this.tsbCheckConfigurationFile.Enabled = true;
            this.tsbExportToCSV.Enabled = false;
            this.tsbExportToJPEG.Enabled = false;
            this.tsbSettings.Enabled = true;
            this.tsbExportToExcel.Enabled = false;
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
            // A new filter master replaces the old one, so the closed archive's filters are not
            // carried into the next archive; the old filters were already saved above.
            ufmForm = new UserFilterMasterWindow.UserFiltersMasterForm();
            // Clearing the flag stops toolStrip1_MouseMove from enabling the archive items again
            // until a new archive sets it.
            _isMainTabControlExLoaded = false;
        }
        #endregion
        #region Метод обработки события Click меню "Формат CSV" формы MainForm
        /// <summary>
        /// Метод, срабатывающий при нажатии на пункт меню "Формат CSV" формы MainForm.
        /// </summary>
        /// <param name="sender">Объект, инициировавший событие.</param>
        /// <param name="e">Оъект, содержащие данные о событии.</param>
        private void cVSФорматToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveFileDialog1.InitialDirectory = Application.StartupPath;
            saveFileDialog1.Filter = LocalizationStringsResources.MainFormStrings.SaveFilDialogFilter_CsvExport;
            // FilterIndex is one-based, so the second entry of the localized filter list is
            // preselected.
            saveFileDialog1.FilterIndex = 2;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.FileName = LocalizationStringsResources.MainFormStrings.SaveFilDialogDefaultFileName_CsvExport;
            saveFileDialog1.Title = LocalizationStringsResources.MainFormStrings.SaveFilDialogTitle_CsvExport;
            if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // Code page 1251 is the Windows Cyrillic encoding, used for all table text and
                // headings. The false argument overwrites any existing file.
                StreamWriter fs = new StreamWriter(saveFileDialog1.FileName, false, Encoding.GetEncoding(1251));
                try
                {
                brasavel.CustomGUIComponent.TabControlAdvEx tab = this.MainTabControlExt;
                // Fields are separated by semicolons and rows by a bare \n. The heading lines
                // written with WriteLine end with the platform newline instead.
                string fieldSeparator = ";", lineSeparator = "\n";
                // Every page, including the first, is examined. Each page's first control decides
                // how its grids are found, and the checks are separate ifs, so each one is tested
                // in turn.
                foreach (TabPageAdv tp in tab.TabPages)
                {
                    if (tp.Controls[0] is brasavel.JournalControl)
                    {
                        // The grid's DataSource is cast to a DataView, and its whole underlying
                        // Table is exported, including rows the view filters out, in table order
                        // rather than view order.
                        DataView mydataView = (DataView)(tp.Controls[0] as brasavel.JournalControl).GroupingGrid.DataSource;
                        if (mydataView != null)
                        {
                            DataTable dt = mydataView.Table;
                            // Tables without columns are skipped entirely, so no heading lines are
                            // written for them.
                            if (dt.Columns.Count != 0)
                            {
                                // Each table block starts with two heading lines. For top-level
                                // grids both lines hold the page title followed by a semicolon;
                                // the s format has no effect on a string argument.
                                fs.WriteLine("{0:s};", tp.Text);
                                fs.WriteLine("{0:s};", tp.Text);
                                ExportToCSV(dt, fs, fieldSeparator, lineSeparator);
                            }
                        }
                    }
                    if (tp.Controls[0] is brasavel.ParametersGridControl.ParametersControl)
                    {
                        DataView mydataView = (DataView)(tp.Controls[0] as brasavel.ParametersGridControl.ParametersControl).GroupingGrid.DataSource;
                        if (mydataView != null)
                        {
                            DataTable dt = mydataView.Table;
                            if (dt.Columns.Count != 0)
                            {
                                fs.WriteLine("{0:s};", tp.Text);
                                fs.WriteLine("{0:s};", tp.Text);
                                ExportToCSV(dt, fs, fieldSeparator, lineSeparator);
                            }
                        }
                    }
                    // A plain grouping grid that is a page's first control is read through its own
                    // DataSource.
                    if (tp.Controls[0] is Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl)
                    {
                        DataView mydataView = (DataView)((Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl)tp.Controls[0]).DataSource;
                        if (mydataView != null)
                        {
                            DataTable dt = mydataView.Table;
                            if (dt.Columns.Count != 0)
                            {
                                fs.WriteLine("{0:s};", tp.Text);
                                fs.WriteLine("{0:s};", tp.Text);
                                ExportToCSV(dt, fs, fieldSeparator, lineSeparator);
                            }
                        }
                    }
                    if (tp.Controls[0] is SettingsControl)
                    {
                        // A settings page holds an inner tab control. Here the two heading lines
                        // are the outer page title and then the inner page title.
                        foreach (brasavel.CustomGUIComponent.TabPageAdvEx tpa in (tp.Controls[0] as SettingsControl).TabControlAdvEx.TabPages)
                        {
                            if (tpa.Controls.Count > 0 && tpa.Controls[0] is Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl)
                            {
                                DataView mydataView = (DataView)(tpa.Controls[0] as Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl).DataSource;
                                if (mydataView != null)
                                {
                                    DataTable dt = mydataView.Table;
                                    if (dt.Columns.Count != 0)
                                    {
                                        fs.WriteLine("{0:s};", tp.Text);
                                        fs.WriteLine("{0:s};", tpa.Text);
                                        ExportToCSV(dt, fs, fieldSeparator, lineSeparator);
                                    }
                                }
                            }
                        }
                    }
                    // Nested tab pages are handled the same way: outer title, inner title, then
                    // the inner grid's table.
                    if (tp.Controls[0] is brasavel.CustomGUIComponent.TabControlAdvEx)
                    {
                        foreach (TabPageAdv tpa in ((brasavel.CustomGUIComponent.TabControlAdvEx)tp.Controls[0]).TabPages)
                        {
                            if (tpa.Controls.Count > 0 && tpa.Controls[0] is Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl)
                            {
                                DataView mydataView = (DataView)((Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl)tpa.Controls[0]).DataSource;
                                if (mydataView != null)
                                {
                                    DataTable dt = mydataView.Table;
                                    if (dt.Columns.Count != 0)
                                    {
                                        fs.WriteLine("{0:s};", tp.Text);
                                        fs.WriteLine("{0:s};", tpa.Text);
                                        ExportToCSV(dt, fs, fieldSeparator, lineSeparator);
                                    }
                                }
                            }
                            // Every control on the inner page is checked. A CounterControl
                            // anywhere on it exports its daily counter table under two fixed
                            // localized headings instead of page titles.
                            foreach (var v in tpa.Controls)
                            {
                                if (v is brasavel.CounterControl)
                                {
                                    DataTable dt = (((brasavel.CounterControl)v).GroupingGridDayCounters.DataSource as DataView).Table;
                                    fs.WriteLine("{0:s};", LocalizationStringsResources.MainFormStrings.ElectricityMeter);
                                    fs.WriteLine("{0:s};", LocalizationStringsResources.MainFormStrings.Daily);
                                    ExportToCSV(dt, fs, fieldSeparator, lineSeparator);
                                }
                            }

                        }
                    }
                }
                }
                finally
                {
                    // Closing the writer flushes the buffered text to the file.
                    fs.Close();
                }
            }
        }
        #endregion
        #region Метод формирования *.csv фала
        /// <summary>
        /// Метод для формирования файла в формате *.csv.
        /// </summary>
        /// <param name="dataTable">Экземпляр класса DataTable.</param>
        /// <param name="stream">Поток записи.</param>
        /// <param name="fieldSeparator">Разделитель.</param>
        /// <param name="lineSeparator">Строка-разделитель таблиц.</param>
        public void ExportToCSV(DataTable dataTable, TextWriter stream, string fieldSeparator, string lineSeparator)
        {
            // The header row writes each DataColumn's own text followed by a literal semicolon,
            // not fieldSeparator, because i is below Count on every pass. For example, columns A,
            // B, C give A;B;C; followed by lineSeparator.
            for (int i = 0; i < dataTable.Columns.Count; i++)
            {
                stream.Write(dataTable.Columns[i]);
                if (i < dataTable.Columns.Count)
                    stream.Write(";");
            }
            stream.Write(lineSeparator);

            // Rows are written in table order, each ending with lineSeparator. Every field,
            // including the last, gets a trailing fieldSeparator for the same reason as in the
            // header.
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow dataRow = dataTable.Rows[i];
                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    // Indexing a DataRow returns DBNull.Value for empty cells, and its ToString is
                    // an empty string, so empty cells still pass through this branch as empty
                    // fields.
                    if (dataRow[j] != null)
                    {
                        string value = dataRow[j].ToString();
                        if (value == null)
                            value = string.Empty;

                        // Double quotes are dropped and every form of line break becomes a space,
                        // so no field opens a quoted section or splits a record across lines. The
                        // \r\n pair is replaced first, so it yields one space instead of two; for
                        // example, "a\r\nb" becomes "a b".
                        value = value.Replace("\"", "");
                        value = value.Replace("\r\n", " ");
                        value = value.Replace("\n", " ");
                        value = value.Replace("\r", " ");
                        // A field holding the separator is quoted, so it stays one field.
                        if (value.Contains(fieldSeparator))
                            value = "\"" + value + "\"";

                        stream.Write(value);
                    }
                    else
                    {
                        stream.Write("");
                    }

                    if (j < dataTable.Columns.Count)
                        stream.Write(fieldSeparator);
                }

                stream.Write(lineSeparator);
            }
        }
        #endregion
        #region Метод обработки события Click меню "Формат графический" формы MainForm
        /// <summary>
        /// Метод, срабатывающий при нажатии на пункт меню "Формат графический" формы MainForm.
        /// </summary>
        /// <param name="sender">Объект, инициировавший событие.</param>
        /// <param name="e">Оъект, содержащие данные о событии.</param>
        private void графическийФорматToolStripMenuItem_Click(object sender, EventArgs e)
        {
            brasavel.Export.ImageExport ie = new brasavel.Export.ImageExport();
            folderBrowserDialog1.ShowNewFolderButton = true;
            folderBrowserDialog1.SelectedPath = Path.GetDirectoryName(Application.ExecutablePath);
            // The wizard form is never shown. It only builds a PrintDocumentAdv from the tab
            // control's pages, and ImageExport writes that document to the chosen folder.
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                string path = folderBrowserDialog1.SelectedPath;
                PrintWizardForm printWizardForm = new PrintWizardForm(this.MainTabControlExt) { PageSettings = pageSettings };
                printWizardForm.CreatePrintObjectList();
                ie.Export(printWizardForm.PrintDocumentAdv, path);
            }
        }
        #endregion
        #region Метод обработки события FormClosing формы MainForm
        /// <summary>
        /// Метод, срабатывающий при запросе на закрытые приложения на форме.
        /// </summary>
        /// <param name="sender">Объект, инициировавший событие.</param>
        /// <param name="e">Объект, содержащий данные о событии.</param>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing continues only after the user confirms with OK; any other answer sets Cancel
            // and the window stays open.
            if (MessageBox.Show(this, LocalizationStringsResources.MainFormStrings.WantToExit, LocalizationStringsResources.MainFormStrings.Exit, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                brasavel.CustomGUIComponent.TabControlAdvEx tscurr;
                // If there is no tab control, the handler returns early with Cancel still at its
                // default of false, so the form closes without saving any settings.
                tscurr = this.MainTabControlExt; if (tscurr == null) return;

                image.ProjectBlock pbCurr = (image.ProjectBlock)tscurr.Tag;

                // The edited settings go back into the opened .ARH/.UST file while the settings
                // grids still exist.
                if (pbCurr != null)
                    SaveArhiveOrSettingsFileAtClosing();

                // Settings are saved and pages emptied only when more than two pages exist; with
                // fewer pages the form simply closes.
                if (tscurr.TabPages.Count > 2)
                {
                    if (tscurr.TabPages[1].Controls.Count > 0 && tscurr.TabPages[1].Controls[0] is brasavel.JournalControl)
                    {
                        if (pbCurr != null)
                        {
                            // Uses the same file-name key as the Close menu handler, so both paths
                            // save the column, color, filter button and filter settings under the
                            // same name.
                            string fn = Path.GetFileName(pbCurr.Beus.FileName);

                            (tscurr.TabPages[1].Controls[0] as brasavel.JournalControl).SerializeJournalVisibleColumns(fn);
                            (tscurr.TabPages[1].Controls[0] as brasavel.JournalControl).SerializeColorsSetting(fn);
                            (tscurr.TabPages[1].Controls[0] as brasavel.JournalControl).filterButtonsToolStrip.SerializeFilterButtons(fn);
                            ufmForm.SerializeFilters(fn);
                        }
                        else if (FileName != null)
                        {
                            // Without a ProjectBlock the key is the extension of FileName, as in
                            // the Close menu handler. Only the filter buttons and filters are
                            // saved here, not the colors.
                            string fn = Path.GetExtension(FileName);
                            if (tscurr.TabPages[1].Controls[0] is brasavel.JournalControl)
                            {
                                (tscurr.TabPages[1].Controls[0] as brasavel.JournalControl).filterButtonsToolStrip.SerializeFilterButtons(fn);
                                ufmForm.SerializeFilters(fn);
                            }
                        }
                    }
                    // Every page after the first loses its controls and shows the centered logo
                    // image instead; the first page is left as it is.
                    for (int i = 1; i < MainTabControlExt.TabPages.Count; i++)
                    {
                        MainTabControlExt.TabPages[i].Controls.Clear();
                        MainTabControlExt.TabPages[i].BackgroundImage = global::InfoPortalEX2.Properties.Resources.logo1_gold;
                        MainTabControlExt.TabPages[i].BackgroundImageLayout = ImageLayout.Center;
                    }
                }
                e.Cancel = false;
            }
            else
                e.Cancel = true;
        }
        #endregion
        #region Метод обработки события Click меню "Данные с ошибками" формы MainForm
        /// <summary>
        /// Метод, срабатывающий при нажатии на пункт меню "Данные с ошибками" формы MainForm.
        /// </summary>
        /// <param name="sender">Объект, инициировавший событие.</param>
        /// <param name="e">Оъект, содержащие данные о событии.</param>
        private void данныеСОшибкамиToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The error list comes from the loaded ProjectBlock when the tab control has one, and
            // otherwise from the form's own errorsList.
            image.ProjectBlock pbCurr = (image.ProjectBlock)this.MainTabControlExt.Tag;
            using (ErrorsForm errorsForm = new ErrorsForm(pbCurr != null ? pbCurr.LError : this.errorsList) { StartPosition = FormStartPosition.CenterParent })
                errorsForm.ShowDialog(this);
        }
        #endregion
        #region Метод обработки события Click меню "О программе" формы MainForm
        /// <summary>
        /// Метод, срабатывающий при нажатии на пункт меню "О программе" формы MainForm.
        /// </summary>
        /// <param name="sender">Объект, инициировавший событие.</param>
        /// <param name="e">Оъект, содержащие данные о событии.</param>
        private void оПрограммеToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new AboutForm().ShowDialog(this);
        }
        #endregion

        private void thread_clear_mem()
        {
        }
        #endregion
        #region MainForm Methods
        /// <summary>
        /// Методы класса MainForm
        /// </summary>

        #region Метод обработки события Select ToolStripMenuItem с ВУТ
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Opens USI_Form modally over this form, passing it the current config.
            new USI_Form(config).ShowDialog(this);
        }
        #endregion
        #region Метод создания excel отчета
        /// <summary>
        /// Метод для создания Excel-файла.
        /// </summary>
        /// <param name="sender">Объект, сгенерировавший событие.</param>
        /// <param name="e">Объект, содержащий данные события.</param>
        private void excelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Collects the grid controls themselves, in tab order, walking the pages the same way
            // as the CSV export; the wizard receives the grids, not their tables.
            List<Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl> grids = new List<Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl>();
            brasavel.CustomGUIComponent.TabControlAdvEx tab = this.MainTabControlExt;
            List<DataTable> tableList = new List<DataTable>();
            // projectBlock is the loaded ProjectBlock, or null when none is set, and is passed to the
            // wizard unchanged.
            image.ProjectBlock projectBlock = (image.ProjectBlock)tab.Tag;
            foreach (TabPageAdv tp in tab.TabPages)
            {
                if (tp.Controls[0] is brasavel.JournalControl)
                {
                    Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl GroupingGrid = (tp.Controls[0] as brasavel.JournalControl).GroupingGrid;
                    grids.Add(GroupingGrid);
                }
                if (tp.Controls[0] is brasavel.ParametersGridControl.ParametersControl)
                {
                    Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl GroupingGrid = (tp.Controls[0] as brasavel.ParametersGridControl.ParametersControl).GroupingGrid;
                    grids.Add(GroupingGrid);
                }
                if (tp.Controls[0] is Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl)
                {
                    Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl GroupingGrid = (Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl)tp.Controls[0];
                    // Top-level grids whose Tag text contains the fragment "апуски" are left out
                    // of the Excel list; the CSV export has no such exclusion.
                    if (!GroupingGrid.Tag.ToString().Contains("апуски"))
                        grids.Add(GroupingGrid);
                }
                if (tp.Controls[0] is SettingsControl)
                {
                    foreach (brasavel.CustomGUIComponent.TabPageAdvEx tpa in (tp.Controls[0] as SettingsControl).TabControlAdvEx.TabPages)
                    {
                        if (tpa.Controls.Count > 0 && tpa.Controls[0] is Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl)
                        {
                            Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl GroupingGrid = (tpa.Controls[0] as Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl);
                            grids.Add(GroupingGrid);
                        }
                    }
                }
                if (tp.Controls[0] is brasavel.CustomGUIComponent.TabControlAdvEx)
                {
                    foreach (TabPageAdv tpa in (tp.Controls[0] as brasavel.CustomGUIComponent.TabControlAdvEx).TabPages)
                    {
                        if (tpa.Controls.Count > 0 && tpa.Controls[0] is Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl)
                        {
                            Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl GroupingGrid = (tpa.Controls[0] as Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl);
                            grids.Add(GroupingGrid);
                        }
                        // Any CounterControl on an inner page adds its daily counter grid to the
                        // list.
                        foreach (var v in (tpa.Controls))
                        {
                            if (v is brasavel.CounterControl)
                            {
                                brasavel.CounterControl CountCont = (brasavel.CounterControl)v;
                                grids.Add(CountCont.GroupingGridDayCounters);
                            }
                        }
                    }
                }
            }

            // The default folder comes from the FolderSavedExcel user setting and is passed to the
            // wizard.
            string excelFolder = Properties.Settings.Default.FolderSavedExcel;

            ExcelWizardForm excelWizardForm = new ExcelWizardForm(grids, projectBlock, ArhiveInfo, excelFolder);
            // The wizard is shown modally without an owner. The list is cleared only after the
            // wizard closes, so it stays filled while the wizard is open.
            excelWizardForm.ShowDialog();
            grids.Clear();
        }
        #endregion

        #region Метод обработки события Click меню "Быстрые графики" формы MainForm
        /// <summary>
        /// Метод, срабатываемый при выборе пункта меню "Быстрые графики" формы MainForm.
        /// </summary>
        /// <param name="sender">Объект, сгенерировавший событие.</param>
        /// <param name="e">Объект, содержащий данные события.</param>
        private void быстрыеГрафикиToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the trend window modally, centered on the screen, with minimizing disabled and
            // its localized title set here rather than by the form itself.
            FastTrendsForm vi = new FastTrendsForm();
            vi.Text = LocalizationStringsResources.MainFormStrings.FastTrends;
            vi.WindowState = FormWindowState.Normal;
            vi.StartPosition = FormStartPosition.CenterScreen;
            vi.MinimizeBox = false;
            vi.ShowDialog();
        }
        #endregion
        #endregion
    }
}
