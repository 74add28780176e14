using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brasavel.FilterButtonsControl;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Xunit;

namespace Tests.Brasavel
{
    public class FilterButtonsTests
    {
        /// <summary>
        /// A quick-filter button filters the journal grid it is given: its records and the caption follow
        /// the button's conditions (a text one, and a date one given as text, read into a date filter).
        /// A button whose name is part of another's is a button of its own and is deleted alone.
        /// </summary>
        [Fact]
        public void FilterButtonFiltersTheJournalGrid()
        {
            var table = new DataTable();
            table.Columns.Add("№", typeof(int));
            table.Columns.Add("Дата/Время", typeof(DateTime));
            table.Columns.Add("Событие");
            var start = new DateTime(2024, 3, 1, 8, 0, 0);
            string[] events = { "Пуск", "Останов", "Пуск", "Авария", "Пуск", "Останов" };
            for (int i = 0; i < events.Length; i++) table.Rows.Add(i + 1, start.AddHours(i), events[i]);

            var grid = new GridGroupingControl { DataSource = new DataView(table), Dock = DockStyle.Fill };
            grid.TopLevelGroupOptions.ShowFilterBar = true;
            var strip = new FilterButtonsToolStrip { GroupingGrid = grid, Dock = DockStyle.Top };
            var filter = new FilterInfo { FilterName = "Пуски" };
            filter.FiltersStringsList.Add("[Событие] = 'Пуск'");
            filter.FiltersStringsList.Add("[Дата/Время] >= '" + start.AddHours(1) + "'");

            using (var form = new Form())
            {
                form.Controls.Add(grid);
                form.Controls.Add(strip);
                form.Show();
                Application.DoEvents();
                strip.AddFilterButton(filter);
                strip.FBToolStrip.Items[0].PerformClick();

                Assert.Equal(new[] { 3, 5 }, grid.Table.FilteredRecords.Select(r => (int)r.GetValue("№")));
                Assert.StartsWith("Пуски: [Событие] = 'Пуск'; ", grid.TopLevelGroupOptions.CaptionText);

                var part = new FilterInfo { FilterName = "Пуск" };
                part.FiltersStringsList.Add("[Событие] = 'Авария'");
                strip.AddFilterButton(part);
                Assert.Equal(new[] { "Пуски", "Пуск" }, strip.FBToolStrip.Items.OfType<ToolStripButton>().Select(b => b.Text));
                strip.DeleteFilterButton(part);

                Assert.Equal(new[] { "Пуски" }, strip.FBToolStrip.Items.OfType<ToolStripButton>().Select(b => b.Text));
                Assert.Equal(new[] { 3, 5 }, grid.Table.FilteredRecords.Select(r => (int)r.GetValue("№")));
                Assert.StartsWith("Пуски: [Событие] = 'Пуск'; ", grid.TopLevelGroupOptions.CaptionText);
            }
        }
    }
}
