/*
 * Implements the main window's toolbar, menu and journal context-menu handlers, all working on the
 * tab control MainTabControlExt. The journal grid is expected on tab page 1, while charts, fast
 * trends, launches and settings pages are found by scanning each page's first control or by
 * matching localized page names. The date in the journal's second column is the common key: a
 * handler reads it from the current grid row, looks it up in another page's sorted DataView or
 * chart, then selects that page and record. Other handlers copy a column, a row or the whole table
 * to the clipboard as tab- and newline-separated text, toggle column freezing, clear filters,
 * print or export through other handlers, and register the archive extensions with Windows.
 */
namespace InfoPortalEX2
{
    using brasavel;
    using brasavel.CustomGUIComponent;
    using brasavel.HelperClasses;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using Syncfusion.Grouping;
    using Syncfusion.Windows.Forms.Grid;
    using Syncfusion.Windows.Forms.Grid.Grouping;
    using Syncfusion.Windows.Forms.Tools;
    using Syncfusion.GridHelperClasses;
    using ZedGraph;
    using Settings;
    using image;
    partial class MainForm : Form
    {
        /// <summary>
        /// Moves between the chart and the journal in either direction. If the selected tab holds a
        /// ZGraph, the date at its select_point is looked up in the journal on tab 1 and that
        /// record is selected. Otherwise the date in the journal's current row is written into the
        /// chart's select_point and the Charts tab is selected. The selected tab's first control,
        /// cast to ZGraph, is also stored in the shared field zg.
        /// </summary>
        private void toolStripButton11_Click(object sender, EventArgs e)
        {

            bool isChartsTab = true;
            var tabPagesCollection = MainTabControlExt;
            var tt = tabPagesCollection.SelectedTab;
            zg = tt.Controls[0] as ZGraph;
            // After these two lines isChartsTab is true exactly when the selected tab's first
            // control is a ZGraph, because the second assignment overrides the first.
            if (zg == null) isChartsTab = true;
            if (zg == null) isChartsTab = false;
            if (isChartsTab)
            {
                // x starts at the same constant that select_point is compared with, and when the
                // chart still holds that constant the handler returns without touching the
                // journal.
                double x = -1.010101e+07;
                if (zg != null)
                {
                    x = zg.select_point;
                    if (x == -1.010101e+07)
                    {
                        return;
                    }
                }
                // The journal is searched only when tab page 1 holds a JournalControl; otherwise
                // nothing happens, since isChartsTab stays true and the second branch does not
                // run.
                if (tabPagesCollection.TabPages[1].Controls[0] is JournalControl)
                {
                    tabPagesCollection.SelectedIndex = 1;
                    GridGroupingControl journalGrouping = (tabPagesCollection.TabPages[1].Controls[0] as JournalControl).GroupingGrid;
                    if (journalGrouping == null) return;
                    this.UseWaitCursor = true;
                    int year, month, day, hour, min, sec, msec;
                    // XDate.XLDateToCalendarDate splits the chart's double date into calendar
                    // fields, which become a DateTime and then its text in the current culture,
                    // the key passed to Find.
                    XDate.XLDateToCalendarDate(x, out year, out month, out day, out hour, out min, out sec, out msec);
                    DateTime searchDate = new DateTime(year, month, day, hour, min, sec, msec);
                    string SearchStr = searchDate.ToString();

                    DataView viewOld = (DataView)(journalGrouping.DataSource);
                    string columnForSort = viewOld.Table.Columns[1].ColumnName;
                    // DataView.Find searches the sort key, so the view is sorted by its second
                    // column, the date column; this sort stays on the view after the handler
                    // returns.
                    viewOld.Sort = columnForSort;
                    // Find returns the row's position in the sorted view, or -1 when the key is
                    // absent. That position is used directly as the grid record index, so the view
                    // and the grid must list records in the same order.
                    int index = viewOld.Find(SearchStr);

                    if (index >= 0)
                    {
                        journalGrouping.Table.SelectedRecords.Clear();

                        // When record filters are active they are cleared, which brings the record
                        // list back to the unfiltered set the index was computed against, and that
                        // record is made current.
                        if (journalGrouping.TableDescriptor.RecordFilters.Count > 0)
                        {
                            journalGrouping.TableDescriptor.RecordFilters.Clear();
                            journalGrouping.Table.Records[index].SetCurrent();
                        }

                        Record rec = journalGrouping.Table.Records[index];
                        // The navigation bar is set 13 records past the target and then to index +
                        // 1, the target's position counted from one. For index 20 it goes to 34
                        // and then to 21, and the final value is the one that stays.
                        journalGrouping.RecordNavigationBar.CurrentRecord = index + 14;
                        journalGrouping.RecordNavigationBar.CurrentRecord = index + 1;

                        journalGrouping.Table.SelectedRecords.Add(rec);
                        journalGrouping.RecordNavigationControl.Refresh();
                        this.UseWaitCursor = false;
                        return;
                    }
                    // When the date is not found, the cursor is restored and nothing is selected.
                    this.UseWaitCursor = false;
                    return;

                }
            }
            if (!isChartsTab)
            {
                if (tabPagesCollection == null) return;
                // The journal page is found by a Name equal to the localized Journal string rather
                // than by index; a missing page or another control type gives null, and the
                // handler returns.
                var journaGrouping = tabPagesCollection.TabPages.Cast<TabPageAdv>()
                  .FirstOrDefault(tab => tab.Name == brasavel.LocalizationStringsResources.FileImageStrings.Journal)
                  ?.Controls[0] as JournalControl;

                if ((journaGrouping == null)) return;

                GridCurrentCell currentCell = journaGrouping.GroupingGrid.TableControl.CurrentCell;

                // Grid row indexes below 4 have no record here, and the record index is RowIndex -
                // 4, so row 4 maps to record 0.
                if ((currentCell.RowIndex < 4)) return;

                var record = (journaGrouping.GroupingGrid).Table.FilteredRecords[currentCell.RowIndex - 4];

                string dateTimeAsString = "";

                if (record != null)
                {
                    // Descriptor column 1 holds the date-time value, which is read as text and
                    // parsed back with Convert.ToDateTime below.
                    string columnName = journaGrouping.GroupingGrid.TableDescriptor.Columns[1].Name;
                    dateTimeAsString = record.GetValue(columnName).ToString();

                }
            
                // The charts page is matched by its Text, using an ordinal comparison with the
                // localized Charts string, and its first ZGraph child receives the point.
                ZGraph chartsGraph = tabPagesCollection.TabPages.Cast<TabPageAdv>()
                     .FirstOrDefault(tab => string.Equals(tab.Text, LocalizationStringsResources.MainFormStrings.Charts, StringComparison.Ordinal))
                     ?.Controls.OfType<ZGraph>().FirstOrDefault();

                if (chartsGraph != null)
                {
                    var dt = Convert.ToDateTime(dateTimeAsString);
                    // CalendarDateToXLDate turns the DateTime back into the chart's double date,
                    // the same form that select_point is read in by the first branch.
                    var dDateToFind = ZedGraph.XDate.CalendarDateToXLDate(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, dt.Millisecond);
                    if (chartsGraph != null)
                        chartsGraph.select_point = dDateToFind;
                    else return;
                    // The Charts tab is selected only after select_point is set, and it is found
                    // again by the same Text comparison.
                    tabPagesCollection.SelectedTab = tabPagesCollection.TabPages.Cast<TabPageAdv>().FirstOrDefault(tab => string.Equals(tab.Text, LocalizationStringsResources.MainFormStrings.Charts, StringComparison.Ordinal));
           
                    return;
                }
            }
        }

        /// <summary>
        /// Searches the journal for the date typed in maskedTextBox1, using the parsed date as the
        /// Find key on the view sorted by its second column. On a match the record is
        /// selected and scrolled to, as in the chart-to-journal path. On a miss the box is filled
        /// with the first row's date. A text that is no date stops the search.
        /// </summary>
        private void toolStripButton12_Click(object sender, EventArgs e)
        {
            TabControlAdv tabPagesCollection = MainTabControlExt;
            if (tabPagesCollection == null) return;
            var t = maskedTextBox1.Text.ToString();
            
            if (tabPagesCollection.TabPages[1].Controls[0] is JournalControl)
            {
                tabPagesCollection.SelectedIndex = 1;
                GridGroupingControl journalGrouping = (tabPagesCollection.TabPages[1].Controls[0] as JournalControl).GroupingGrid;
                if (journalGrouping == null) return;
                this.UseWaitCursor = true;
                DateTime searchDate;
                if (!DateTime.TryParse(t, out searchDate))
                {
                    this.UseWaitCursor = false;
                    return;
                }
                DataView viewOld = (DataView)(journalGrouping.DataSource);
                string columnForSort = viewOld.Table.Columns[1].ColumnName;
                viewOld.Sort = columnForSort;
                int index = viewOld.Find(searchDate);
                if (index >= 0)
                {
                    journalGrouping.Table.SelectedRecords.Clear();
                    // As in the chart-to-journal path, active record filters are cleared so that
                    // the navigation bar counts the records the index was computed against.
                    if (journalGrouping.TableDescriptor.RecordFilters.Count > 0)
                        journalGrouping.TableDescriptor.RecordFilters.Clear();
                    Record rec = journalGrouping.Table.Records[index];
                    journalGrouping.RecordNavigationBar.CurrentRecord = index + 14;
                    journalGrouping.RecordNavigationBar.CurrentRecord = index + 1;

                    journalGrouping.Table.SelectedRecords.Add(rec);
                    journalGrouping.RecordNavigationControl.Refresh();
                    this.UseWaitCursor = false;
                    return;
                }
                else
                {
                    // When the date is not found, the box gets the first row's date in the table's
                    // own order. If the table has no rows, the indexing throws and the empty catch
                    // leaves the box unchanged.
                    try
                    {
                        maskedTextBox1.Text = viewOld.Table.Rows[0][1].ToString();
                    }
                    catch
                    {
                    }
                }
                this.UseWaitCursor = false;
                return;


            }
        }


        /// <summary>
        /// Opens JoinArhForm modally with the shared config, so this handler waits until the form
        /// closes.
        /// </summary>
        private void JoinARHToolStripButton_Click(object sender, EventArgs e)
        {
            JoinArhForm a = new JoinArhForm(config);
            a.ShowDialog();
        }

        /// <summary>
        /// Registers the archive extensions with Windows under the single ProgID Ixnomex_AV,
        /// pointing at Ixnomex_AV.exe and Ixnomex_AV.ico in the startup folder. First the
        /// registrations of every extension in ArhiveExtensions.AllArhiveFileExtensions are
        /// deleted, then ProgIDs are removed through DeleteProgIDByPartName with that name, and
        /// then six extensions are created. Access and security exceptions show a message; any
        /// other exception propagates to the caller.
        /// </summary>
        private void AssociateFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string iconFilepath = Path.Combine(Application.StartupPath, "Ixnomex_AV.ico");
            string progId = "Ixnomex_AV";

            try
            {
                AF_FileAssociator ass;
                int size = ArhiveExtensions.AllArhiveFileExtensions.Count;

                //remove registration before reassociation
                for (int i = 0; i < size; i++)
                {
                    AF_FileAssociator f_ass = new AF_FileAssociator(ArhiveExtensions.AllArhiveFileExtensions[i]);
                    f_ass.Delete();
                }

                // Очистим ProgID
                AF_FileAssociator.DeleteProgIDByPartName("Ixnomex_AV");

                // Each Create call gives its extension the same ProgID, localized description,
                // icon, executable and open-with entry; the six blocks differ only in the
                // extension.
                ass = new AF_FileAssociator(".ARH");

                ass.Create(progId,
                LocalizationStringsResources.MainFormStrings.EventsJournalFileAssociation,
                new ProgramIcon(iconFilepath),
                new ExecApplication(System.Windows.Forms.Application.StartupPath + "\\Ixnomex_AV.exe"),
                new OpenWithList(progId));

                ass = new AF_FileAssociator(".EARH");
                ass.Create(progId,
                LocalizationStringsResources.MainFormStrings.EventsJournalFileAssociation,
                new ProgramIcon(iconFilepath),
                new ExecApplication(System.Windows.Forms.Application.StartupPath + "\\Ixnomex_AV.exe"),
                new OpenWithList(progId));

                ass = new AF_FileAssociator(".esf");
                ass.Create(progId,
                LocalizationStringsResources.MainFormStrings.EventsJournalFileAssociation,
                new ProgramIcon(iconFilepath),
                new ExecApplication(System.Windows.Forms.Application.StartupPath + "\\Ixnomex_AV.exe"),
                new OpenWithList(progId));

                ass = new AF_FileAssociator(".ehf");
                ass.Create(progId,
                LocalizationStringsResources.MainFormStrings.EventsJournalFileAssociation,
                new ProgramIcon(iconFilepath),
                new ExecApplication(System.Windows.Forms.Application.StartupPath + "\\Ixnomex_AV.exe"),
                new OpenWithList(progId));

                ass = new AF_FileAssociator(".osf");
                ass.Create(progId,
                LocalizationStringsResources.MainFormStrings.EventsJournalFileAssociation,
                new ProgramIcon(iconFilepath),
                new ExecApplication(System.Windows.Forms.Application.StartupPath + "\\Ixnomex_AV.exe"),
                new OpenWithList(progId));

                ass = new AF_FileAssociator(".ohf");
                ass.Create(progId,
                    LocalizationStringsResources.MainFormStrings.EventsJournalFileAssociation,
                    new ProgramIcon(iconFilepath),
                    new ExecApplication(System.Windows.Forms.Application.StartupPath + "\\Ixnomex_AV.exe"),
                    new OpenWithList(progId));
            }
            catch (UnauthorizedAccessException ex)
            {
                // Both catch blocks show the same message: the exception text plus a request to
                // restart the program with administrator rights.
                System.Windows.Forms.MessageBox.Show(ex.Message + "\nДля выполнения ассоциации файлов журнала программой, перезапустите программу с правами Администртора.",
                  "Внимание!",
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Information);
            }
            catch (System.Security.SecurityException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message + "\nДля выполнения ассоциации файлов журнала программой, перезапустите программу с правами Администртора.",
                  "Внимание!",
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Delegates to excelToolStripMenuItem_Click with a null sender, so that handler must not
        /// depend on sender.
        /// </summary>
        private void ExportToExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            excelToolStripMenuItem_Click(null, EventArgs.Empty);
        }

        private void ExportToCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Delegates to cVSФорматToolStripMenuItem_Click with a null sender, so that handler
            // must not depend on sender.
            cVSФорматToolStripMenuItem_Click(null, EventArgs.Empty);
        }

        /// <summary>
        /// Prints the selected tab page directly through PrintWizardForm, without showing the
        /// wizard.
        /// </summary>
        private void PrintActivePageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintWizardForm form = new PrintWizardForm(MainTabControlExt) { PageSettings = pageSettings };
            form.PrintSelectedTabPageWithoutShowForm();
        }

        /// <summary>
        /// Builds a print document for the grid in the selected tab, or returns null when there is
        /// no tab control, no selected tab or no recognized grid. As side effects,
        /// projectBlockHeader is set from the tab control's Tag, and the printed page's name
        /// followed by ". " is appended to the shared strBuilder, which this method never clears.
        /// </summary>
        private GridPrintDocumentAdv GetGridPrintDocumentAdv()
        {
            var tabControl = MainTabControlExt;
            if (tabControl is null)
                return null;

            projectBlockHeader = (ProjectBlock)tabControl.Tag;

            // A page whose first control is a TabControl holds nested pages. The nested control's
            // selected page is used, and that page's first control must be a GridGroupingControl.
            if (tabControl.SelectedTab.Controls[0] is System.Windows.Forms.TabControl)
            {
                tabControl = (tabControl.SelectedTab.Controls[0] as TabControlAdvEx);
                TabPageAdvEx selectedTabPage = tabControl.SelectedTab as TabPageAdvEx;
                strBuilder.Append(selectedTabPage.Name + ". ");
                return new GridPrintDocumentAdv((selectedTabPage.Controls[0] as GridGroupingControl).TableControl);

            }
            if ((tabControl.SelectedTab) != null)
            {
                TabPage tabPage = tabControl.SelectedTab;
                strBuilder.Append(tabPage.Name + ". ");
                // Journal pages print in landscape, while plain grid pages keep the default page
                // settings.
                if (tabPage.Controls[0] is JournalControl)
                {
                    return new GridPrintDocumentAdv((tabPage.Controls[0] as JournalControl).GroupingGrid.TableControl)
                    { DefaultPageSettings = { Landscape = true } };
                }

                if (tabPage.Controls[0] is GridGroupingControl)
                    return new GridPrintDocumentAdv((tabPage.Controls[0] as GridGroupingControl).TableControl);
            }

            return null;
        }
        /// <summary>
        /// Copies the current column of the journal grid on tab 1. The column is selected in the
        /// grid, and the value of every filtered record in that column is put on the clipboard, one
        /// value per line.
        /// </summary>
        private void SelectColumnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TabControlAdv tabPagesCollection = MainTabControlExt;

            if (tabPagesCollection == null) return;

            TabPage gridSerchPage = tabPagesCollection.TabPages[1];

            if (gridSerchPage.Controls[0] is JournalControl)
            {
                GridGroupingControl GridGroupingControlActivatedArhive = (gridSerchPage.Controls[0] as JournalControl).GroupingGrid;

                GridGroupingControlActivatedArhive.Table.SelectedRecords.Clear();
                GridCurrentCell cl = GridGroupingControlActivatedArhive.TableControl.CurrentCell;
                GridRangeInfo range = GridRangeInfo.Col(cl.ColIndex);
                GridGroupingControlActivatedArhive.TableModel.Selections.SelectRange(range, true);

                StringBuilder x = new StringBuilder();
                // Descriptor columns are indexed one lower than the grid column index, so ColIndex
                // 3 reads descriptor column 2.
                string columnName = GridGroupingControlActivatedArhive.TableDescriptor.Columns[cl.ColIndex - 1].Name;
                // FilteredRecords limits the copy to records that pass the current filters, in the
                // grid's order.
                for (int i = 0; i < GridGroupingControlActivatedArhive.Table.FilteredRecords.Count; i++)
                {

                    object value = GridGroupingControlActivatedArhive.Table.FilteredRecords[i].GetValue(columnName);
                    x.Append(value);
                    x.Append(Environment.NewLine);
                }

                try
                {
                    Clipboard.Clear();
                    // SetDataObject with copy set to true keeps the text on the clipboard after
                    // the program exits and retries 5 times, 50 ms apart. A failure after that is
                    // reported to the user.
                    Clipboard.SetDataObject(new DataObject(x.ToString()), true, 5, 50);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Copies the current journal row. The selection is replaced by the filtered record at
        /// RowIndex - 4, and that record's visible columns are put on the clipboard, each value
        /// followed by a tab and the line ending with a newline.
        /// </summary>
        private void SelectRowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TabControlAdvEx tabPagesCollection = MainTabControlExt;

            if (tabPagesCollection == null) return;

            TabPage gridSerchPage = tabPagesCollection.TabPages[1];

            if (gridSerchPage.Controls[0] is JournalControl)
            {
                GridGroupingControl GridGroupingControlActivatedArhive = (gridSerchPage.Controls[0] as JournalControl).GroupingGrid;

                GridGroupingControlActivatedArhive.Table.SelectedRecords.Clear();
                GridCurrentCell cl = GridGroupingControlActivatedArhive.TableControl.CurrentCell;
                if (cl.RowIndex < 4) return;

                Record record = GridGroupingControlActivatedArhive.Table.FilteredRecords[cl.RowIndex - 4];
                GridGroupingControlActivatedArhive.Table.SelectedRecords.Add(record);
                StringBuilder x = new StringBuilder();
                // SelectedRecords holds only the record added just above, so the loop writes a
                // single line.
                foreach (SelectedRecord s_record in GridGroupingControlActivatedArhive.Table.SelectedRecords)
                {

                    for (int i = 0; i < GridGroupingControlActivatedArhive.TableDescriptor.VisibleColumns.Count; i++)
                    {
                        GridVisibleColumnDescriptor column = GridGroupingControlActivatedArhive.TableDescriptor.VisibleColumns[i];
                        object value = s_record.Record.GetValue(column.Name);
                        x.Append(value);
                        x.Append("\t");
                    }
                    x.Append(Environment.NewLine);
                }

                try
                {
                    Clipboard.Clear();
                    Clipboard.SetDataObject(new DataObject(x.ToString()), true, 5, 50);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Copies the whole journal table. The grid is visually selected from cell 0,0 to its last
        /// row and column, but the text is built from the underlying DataTable. The text therefore
        /// has every row regardless of filters and every column, hidden ones included, in the
        /// table's own order, after a header line of column names, with a tab after each cell.
        /// </summary>
        private void SelectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TabControlAdvEx tabPagesCollection = MainTabControlExt;

            if (tabPagesCollection == null) return;

            TabPage gridSerchPage = tabPagesCollection.TabPages[1];

            if (gridSerchPage.Controls[0] is JournalControl)
            {
                GridGroupingControl GridGroupingControlActivatedArhive = (gridSerchPage.Controls[0] as JournalControl).GroupingGrid;

                GridRangeInfo range = GridRangeInfo.Cells
                    (0, 0, GridGroupingControlActivatedArhive.TableModel.RowCount, GridGroupingControlActivatedArhive.TableModel.ColCount);
                GridGroupingControlActivatedArhive.TableModel.Selections.SelectRange(range, true);
                StringBuilder x = new StringBuilder();
                DataTable dt = ((DataView)GridGroupingControlActivatedArhive.DataSource).Table;
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    x.Append(dt.Columns[i].ColumnName);
                    x.Append("\t");
                }
                x.Append(Environment.NewLine);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        var colText = string.Empty;
                        {

                            // DBNull's ToString gives an empty string, so null cells leave an
                            // empty field between tabs.
                            colText = dt.Rows[i][j].ToString();
                        }
                        x.Append(colText);
                        x.Append("\t");
                    }

                    x.Append(Environment.NewLine);
                }

                try
                {
                    Clipboard.Clear();
                    Clipboard.SetDataObject(new DataObject(x.ToString()), true, 5, 50);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Removes sorting and record filters from the journal grid, empties the top-level caption,
        /// and sorts the underlying view by the column named №.
        /// </summary>
        private void ClearFiltersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var tabControl = MainTabControlExt;
            if (tabControl is null)
                return;

            TabPage gridSerchPage = tabControl.TabPages[1];

            if (gridSerchPage.Controls[0] is JournalControl)
            {
                GridGroupingControl journalGrouping = (gridSerchPage.Controls[0] as JournalControl).GroupingGrid;

                journalGrouping.Engine.TableDescriptor.ResetSortedColumns();
                journalGrouping.Engine.TableDescriptor.ResetRecordFilters();

                journalGrouping.TopLevelGroupOptions.CaptionText = "";
                ((DataView)journalGrouping.DataSource).Sort = "№";
            }
        }
        /// <summary>
        /// Toggles column freezing. When the item is unchecked, FrozenCount is set from the current
        /// column and the item's text becomes the unfreeze caption followed by that index. When it
        /// is checked, FrozenCount -1 removes the freezing. While the item is unchecked, the freeze
        /// caption is refreshed by the context-menu opening handler.
        /// </summary>
        private void FreezeColumnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var tabControl = MainTabControlExt;
            if (tabControl is null)
                return;

            TabPage gridSearchPage = tabControl.TabPages[1];

            if (gridSearchPage.Controls[0] is JournalControl)
            {
                GridGroupingControl journalGrouping = (gridSearchPage.Controls[0] as JournalControl).GroupingGrid;

                GridCurrentCell cl = journalGrouping.TableControl.CurrentCell;

                if (FreezeColumnToolStripMenuItem.Checked == false)
                {
                    // FrozenCount takes the current cell's grid column index, for example 3 when
                    // the cursor is in column 3.
                    journalGrouping.TableModel.Cols.FrozenCount = cl.ColIndex;
                    FreezeColumnToolStripMenuItem.Checked = true;
                    FreezeColumnToolStripMenuItem.Text = LocalizationStringsResources.MainFormStrings.RemoveFreezing + cl.ColIndex.ToString();
                }
                else
                {
                    journalGrouping.TableModel.Cols.FrozenCount = -1;
                    FreezeColumnToolStripMenuItem.Checked = false;
                }
            }
        }

        /// <summary>
        /// Updates the journal context menu before it opens, and only when the current row index is
        /// above 3. The freeze caption shows the current column. The fast-trend and launch items
        /// are enabled only when the current row's date can be found on a page of that kind.
        /// </summary>
        private void JournalGridContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            var myTabControl = MainTabControlExt;

            if (myTabControl is null)
                return;

            TabPage gridSearchPage = myTabControl.TabPages[1];

            if (gridSearchPage.Controls[0] is JournalControl)
            {
                GridGroupingControl journalGrouping = (gridSearchPage.Controls[0] as JournalControl).GroupingGrid;

                GridCurrentCell currentCell = journalGrouping.TableControl.CurrentCell;

                if (currentCell.RowIndex > 3)
                {
                    if (FreezeColumnToolStripMenuItem.Checked == false)
                    {
                        FreezeColumnToolStripMenuItem.Text = LocalizationStringsResources.MainFormStrings.FreezeColumns + currentCell.ColIndex.ToString();
                    }

                    bool isFastTrendForm = false;
                    bool isLaunchForm = false;
                    // For each kind, a matching page sets its item from its own lookup, and pages
                    // before the first such page disable the item. With several pages of one kind,
                    // the last one decides.
                    for (int i = 0; i < myTabControl.TabPages.Count; i++)
                    {
                        var controlInTabPage = myTabControl.TabPages[i];
                        var tabPageInMainFrom = myTabControl.TabPages[i];
                        if (controlInTabPage.Controls[0] is ZGraphFT)
                        {
                            isFastTrendForm = true;
                            ZGraphFT zGraphFt = controlInTabPage.Controls[0] as ZGraphFT;
                            DataTable dtable = (journalGrouping.DataSource as DataView).Table;
                            DateTime key = Convert.ToDateTime(journalGrouping.Table.FilteredRecords[currentCell.RowIndex - 4][dtable.Columns[1].ColumnName]);
                            // FindFastArhive returns -1 when no fast archive exists for the date,
                            // and that disables the item.
                            if (zGraphFt.FindFastArhive(key) != -1)
                            {
                                MoveToFastTrendsToolStripMenuItem.Enabled = true;
                            }
                            else
                            {
                                MoveToFastTrendsToolStripMenuItem.Enabled = false;
                            }
                        }
                        else if (!isFastTrendForm)
                        {
                            MoveToFastTrendsToolStripMenuItem.Enabled = false;
                        }

                        if (controlInTabPage.Controls[0] is LaunchesControl)
                        {
                            isLaunchForm = true;
                            DataTable dtable = (journalGrouping.DataSource as DataView).Table;
                            DateTime key = Convert.ToDateTime(journalGrouping.Table.FilteredRecords[currentCell.RowIndex - 4][dtable.Columns[1].ColumnName]);

                            DataView dView = ((tabPageInMainFrom.Controls[0] as LaunchesControl).GroupingControl.DataSource) as DataView;
                            string columnName = dView.Table.Columns[1].ColumnName;
                            // Find needs the launch view sorted by its second column, and this
                            // sort stays in effect after the menu opens.
                            dView.Sort = columnName;
                            if (dView.Find(key) == -1)
                            {
                                MoveToLaunchesToolStripMenuItem.Enabled = false;
                            }
                            else
                            {
                                MoveToLaunchesToolStripMenuItem.Enabled = true;
                            }
                        }
                        else if (!isLaunchForm)
                        {
                            MoveToLaunchesToolStripMenuItem.Enabled = false;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Opens the fast-trend page that holds the current journal row's date. Each ZGraphFT page
        /// looks the date up with FindFastArhive; on a hit the archive is selected and that page
        /// becomes the selected tab. The first page without a match ends the handler.
        /// </summary>
        private void MoveToFastTrendsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TabControlAdv tabControl = MainTabControlExt;

            if (tabControl is null)
                return;

            TabPage gridSearchPage = tabControl.TabPages[1];

            if (gridSearchPage.Controls[0] is JournalControl)
            {
                GridGroupingControl journalGrouping = (gridSearchPage.Controls[0] as JournalControl).GroupingGrid;
                GridCurrentCell currentCell = journalGrouping.TableControl.CurrentCell;
                for (int i = 0; i < tabControl.TabPages.Count; i++)
                {
                    var controlInTabPage = tabControl.TabPages[i];
                    if (controlInTabPage.Controls[0] is ZGraphFT)
                    {
                        ZGraphFT zGraphFt = controlInTabPage.Controls[0] as ZGraphFT;
                        DateTime key = Convert.ToDateTime(journalGrouping.Table.FilteredRecords[currentCell.RowIndex - 4][(journalGrouping.DataSource as DataView).Table.Columns[1].ColumnName]);
                        int index = zGraphFt.FindFastArhive(key);

                        if (index != -1)
                        {
                            zGraphFt.SelectFastArhive(index);
                            tabControl.SelectedIndex = i;
                        }
                        else return;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the launches page at the launch that matches the current journal record's date.
        /// The launch view is sorted by its second column and searched, then the page and record
        /// are selected and LoadLaunchesForSelectedRow loads that launch's data. A miss on any
        /// launches page ends the handler.
        /// </summary>
        private void MoveToLaunchesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TabControlAdvEx tabControl = MainTabControlExt;

            if (tabControl is null)
                return;

            TabPageAdv gridSearchPage = tabControl.TabPages[1];

            if (gridSearchPage.Controls[0] is JournalControl)
            {
                GridGroupingControl journalGrouping = (gridSearchPage.Controls[0] as JournalControl).GroupingGrid;
                GridCurrentCell currentCell = journalGrouping.TableControl.CurrentCell;
                for (int i = 0; i < tabControl.TabPages.Count; i++)
                {
                    var controlInTabPage = tabControl.TabPages[i];
                    if (controlInTabPage.Controls[0] is LaunchesControl)
                    {
                        Record currentRecord = journalGrouping.Table.FilteredRecords[currentCell.RowIndex - 4];
                        string dateHeaderName = journalGrouping.TableDescriptor.Columns[1].HeaderText;
                        // The record value is read by the header text of descriptor column 1,
                        // which serves here as the field name.
                        DateTime key = Convert.ToDateTime(currentRecord[dateHeaderName]);


                        LaunchesControl lc = (controlInTabPage.Controls[0] as LaunchesControl);
                        GridGroupingControl gridGroupingControl_launches = lc.GroupingControl;
                        DataView dView = (gridGroupingControl_launches.DataSource) as DataView;
                        string columnName = dView.Table.Columns[1].ColumnName;
                        dView.Sort = columnName;


                        int index = dView.Find(key);
                        if (index == -1) return;

                        tabControl.SelectedIndex = i;
                        // The index from the sorted launch view is used as the launch grid's
                        // record index, so both must share the same order.
                        Record record = gridGroupingControl_launches.Table.Records[index];
                        gridGroupingControl_launches.Table.SelectedRecords.Clear();
                        gridGroupingControl_launches.Table.SelectedRecords.Add(record);


                        lc.LoadLaunchesForSelectedRow();

                    }
                }
            }
        }

        /// <summary>
        /// Opens the settings page at the settings change that matches the current journal record.
        /// The last page holding a SettingsControl is used, together with the grid on its first
        /// nested page. The date comes from the record's second descriptor column and the module
        /// type from its third visible column.
        /// </summary>
        private void MoveToSettingsChangingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TabControlAdvEx tabControl = MainTabControlExt;

            if (tabControl is null)
                return;

            TabPage gridSearchPage = tabControl.TabPages[1];

            if (gridSearchPage.Controls[0] is JournalControl)
            {
                GridGroupingControl journalGrouping = (gridSearchPage.Controls[0] as JournalControl).GroupingGrid;
                GridCurrentCell currentCell = journalGrouping.TableControl.CurrentCell;
                TabPageAdv settingsTabPage = null;
                foreach (TabPageAdv tab in MainTabControlExt.TabPages)
                {
                    if (tab.Controls[0] is SettingsControl)
                    {
                        settingsTabPage = tab;
                    }
                }
                if (settingsTabPage is null) return;
                TabControlAdvEx tabCollection = (settingsTabPage.Controls[0] as SettingsControl).TabControlAdvEx;
                TabPageAdvEx tabConstSetting = (TabPageAdvEx)tabCollection.TabPages[0];
                Record currentRecord = journalGrouping.Table.FilteredRecords[currentCell.RowIndex - 4];
                string dateHeaderName = journalGrouping.TableDescriptor.Columns[1].HeaderText;
                DateTime key = Convert.ToDateTime(currentRecord[dateHeaderName]);
                // VisibleColumns[2] depends on which columns are visible, so hiding a column
                // changes which value is read as the module type.
                string moduleType = Convert.ToString(currentRecord[journalGrouping.TableDescriptor.VisibleColumns[2].Name]);

                GridGroupingControl gridGroupingControl_settings = (tabConstSetting.Controls[0] as GridGroupingControl);
                DataView dView = (gridGroupingControl_settings.DataSource) as DataView;
                dateHeaderName = dView.Table.Columns[1].ColumnName;
                dView.Sort = dateHeaderName;


                // Find looks for a row with that date in the settings view sorted by its second
                // column; when none exists, the handler returns before switching tabs.
                int index = dView.Find(key);
                if (index == -1) return;

                tabControl.SelectedTab = settingsTabPage;
                tabCollection.SelectedIndex = 0;
         
                // GetTargetPosition receives the found index, the date, the settings grid, the
                // localized Setting string and the module type, and its result replaces the index
                // used to select and scroll.
                index = GetTargetPosition(index, key, gridGroupingControl_settings, LocalizationStringsResources.MainFormStrings.Setting, moduleType);

                Record record = gridGroupingControl_settings.Table.Records[index];
                gridGroupingControl_settings.Table.SelectedRecords.Clear();
                gridGroupingControl_settings.Table.SelectedRecords.Add(record);


                // Uses the same two-step navigation as the journal: first 13 records past the
                // target, then index + 1.
                gridGroupingControl_settings.RecordNavigationBar.CurrentRecord = index + 14;
                gridGroupingControl_settings.RecordNavigationBar.CurrentRecord = index + 1;

                gridGroupingControl_settings.RecordNavigationControl.Refresh();

            }

        }
    }
}
