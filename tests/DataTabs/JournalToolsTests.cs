using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Xunit;

namespace Tests.DataTabs
{
    /// <summary>
    /// The journal's tools: find by date, copying to the clipboard, clearing filters and sorting,
    /// freezing columns (main toolbar and the journal's context menu).
    /// </summary>
    [Collection("Data tabs")]
    public class JournalToolsTests
    {
        /// <summary>
        /// An unparsable date in the search box stops the search and leaves the journal as it was,
        /// with the wait cursor off.
        /// </summary>
        [Fact]
        public void FindByUnparsableDateIsRefused()
        {
            OpenedArchive.Run("arh/sample.arh", a =>
            {
                GridGroupingControl journal = a.Journal.GroupingGrid;
                journal.Table.FilteredRecords[2].SetCurrent();
                MaskedTextBox box = a.Get<MaskedTextBox>("maskedTextBox1");
                Assert.True(box.Visible);
                box.Text = "31.02.2024 10:00:00";

                a.Get<ToolStripButton>("tsbFindDateTime").PerformClick();

                Assert.False(a.Form.UseWaitCursor);

                Assert.Empty(journal.Table.SelectedRecords);
                Assert.Equal(3, journal.RecordNavigationBar.CurrentRecord);
            });
        }

        /// <summary>
        /// Copy column, row and all put the journal's text on the clipboard: the column and the row
        /// as the filtered grid shows them, all as the whole table with its header.
        /// </summary>
        [Fact]
        public void CopyColumnRowAndAll()
        {
            OpenedArchive.Run("arh/sample.arh", a =>
            {
                GridGroupingControl journal = a.Journal.GroupingGrid;
                journal.TableDescriptor.RecordFilters.Add("[Mode] = 'On'");
                a.SetCurrentCell(journal, 4 + 1, 1);
                string nl = Environment.NewLine;

                a.Call("SelectColumnToolStripMenuItem_Click");
                Assert.Equal("000003" + nl + "000006" + nl, Clipboard.GetText());

                a.Call("SelectRowToolStripMenuItem_Click");
                Assert.Equal("000006\t" + new DateTime(2024, 5, 14, 8, 3, 0) + "\tOn\t13,00\t381\t" + nl, Clipboard.GetText());

                a.Call("SelectAllToolStripMenuItem_Click");
                string[] lines = Clipboard.GetText().Split(new[] { nl }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal("№\tДата/Время\tMode\tIa\tU\t", lines[0]);
                Assert.Equal(1 + 8, lines.Length);
            });
        }

        /// <summary>
        /// Clear filters drops the journal's filters, its sorting and the filter caption.
        /// </summary>
        [Fact]
        public void ClearFiltersAndSorting()
        {
            OpenedArchive.Run("arh/sample.arh", a =>
            {
                GridGroupingControl journal = a.Journal.GroupingGrid;
                journal.TableDescriptor.RecordFilters.Add("[Mode] = 'On'");
                journal.TopLevelGroupOptions.CaptionText = "Mode: On";
                journal.TableDescriptor.SortedColumns.Clear();
                journal.TableDescriptor.SortedColumns.Add("Дата/Время", System.ComponentModel.ListSortDirection.Descending);
                Assert.Equal(new[] { "000006", "000003" }, journal.Table.FilteredRecords.Select(r => r.GetValue("№")));

                a.Call("ClearFiltersToolStripMenuItem_Click");

                Assert.Equal(Enumerable.Range(1, 8).Select(i => i.ToString("000000")), journal.Table.FilteredRecords.Select(r => r.GetValue("№")));
                Assert.Equal("", journal.TopLevelGroupOptions.CaptionText);
            });
        }

        /// <summary>
        /// Freeze columns keeps the columns up to the current one in place; the same item then
        /// releases them.
        /// </summary>
        [Fact]
        public void FreezeAndReleaseColumns()
        {
            OpenedArchive.Run("arh/sample.arh", a =>
            {
                GridGroupingControl journal = a.Journal.GroupingGrid;
                var view = (DataGridView)journal.TableControl.Controls[0];
                a.SetCurrentCell(journal, 4 + 1, 2);

                a.Call("FreezeColumnToolStripMenuItem_Click");
                Assert.True(view.Columns[1].Frozen);
                Assert.False(view.Columns[2].Frozen);

                a.Call("FreezeColumnToolStripMenuItem_Click");
                Assert.DoesNotContain(view.Columns.Cast<DataGridViewColumn>(), c => c.Frozen);
            });
        }
    }
}
