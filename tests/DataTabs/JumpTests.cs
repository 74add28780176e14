using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brasavel;
using InfoPortalEX2;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using Tests.Service;
using Xunit;
using Record = Syncfusion.Grouping.Record;
using ZedGraph;

namespace Tests.DataTabs
{
    /// <summary>
    /// The jumps between the journal and the other tabs, from the journal's context menu, its
    /// double-click, the chart button and the context menus of the settings changes and starts/stops.
    /// </summary>
    [Collection("Data tabs")]
    public class JumpTests
    {
        static DateTime DateOf(GridGroupingControl grid, Record record)
        {
            return (DateTime)record.GetValue(((DataView)grid.DataSource).Table.Columns[1].ColumnName);
        }

        static Record[] Selected(GridGroupingControl grid)
        {
            return grid.Table.SelectedRecords.Select(s => s.Record).ToArray();
        }

        static GridGroupingControl StartsStops(OpenedArchive a)
        {
            return (GridGroupingControl)a.Tabs.TabPages.Cast<TabPageAdv>().Single(p => p.Text == "Пуски и остановки").Controls[0];
        }

        /// <summary>
        /// With the journal filtered, the launch jump takes the row the cursor is on and selects the
        /// launch of that time on the launches tab (Orion archive).
        /// </summary>
        [Fact]
        public void LaunchJumpOnFilteredJournalSelectsTheLaunchOfTheCurrentRow()
        {
            OpenedArchive.Run("orion/sample.ehf", a =>
            {
                GridGroupingControl journal = a.Journal.GroupingGrid;
                journal.TableDescriptor.RecordFilters.Add("[Дата/Время] >= '" + new DateTime(2024, 3, 1, 10, 0, 0) + "'");
                journal.Table.FilteredRecords[1].SetCurrent();

                a.Call("MoveToLaunchesToolStripMenuItem_Click");

                var launches = (LaunchesControl)a.Page<LaunchesControl>().Controls[0];
                Assert.Same(a.Page<LaunchesControl>(), a.Tabs.SelectedTab);
                Assert.Equal(new[] { new DateTime(2024, 3, 1, 10, 30, 0) }, Selected(launches.GroupingControl).Select(r => DateOf(launches.GroupingControl, r)));
            });
        }

        /// <summary>
        /// With the journal filtered, the fast-trend jump shows the fast archive of the current row's
        /// time (ARH archive).
        /// </summary>
        [Fact]
        public void FastTrendJumpOnFilteredJournalShowsTheArchiveOfTheCurrentRow()
        {
            OpenedArchive.Run("arh/sample.arh", a =>
            {
                GridGroupingControl journal = a.Journal.GroupingGrid;
                journal.TableDescriptor.RecordFilters.Add("[Mode] LIKE 'Пуск*'");
                journal.Table.FilteredRecords[0].SetCurrent();

                a.Call("MoveToFastTrendsToolStripMenuItem_Click");

                Assert.Same(a.Page<ZGraphFT>(), a.Tabs.SelectedTab);
                var list = a.Find<ListBox>(a.Page<ZGraphFT>()).First(l => l.GetType() == typeof(ListBox));
                Assert.Equal(new DateTime(2024, 5, 14, 8, 0, 10), ((image.DataForFastTrends)list.SelectedItem).DateTimeTrends);
            });
        }

        /// <summary>
        /// The starts/stops jump selects the stop of the journal row's time on the starts/stops tab,
        /// in both languages of the program (the jump looks the event column up by its caption).
        /// </summary>
        [Theory]
        [InlineData("ru-RU")]
        [InlineData("en-GB")]
        public void StartsStopsJumpSelectsTheStopOfTheRow(string language)
        {
            object chosen = Ui.UserSettings["Language"];
            Ui.UserSettings["Language"] = language;
            try
            {
                OpenedArchive.Run("arh/sample.arh", a =>
                {
                    GridGroupingControl journal = a.Journal.GroupingGrid;
                    journal.Table.FilteredRecords[6].SetCurrent();

                    a.Call("MoveToStartsStopsToolStripMenuItem_Click");

                    var startsStops = (GridGroupingControl)a.Tabs.SelectedTab.Controls[0];
                    Assert.Equal(language == "ru-RU" ? "Пуски и остановки" : "Starts and stops", a.Tabs.SelectedTab.Text);
                    Assert.Equal(new[] { "000007" }, Selected(startsStops).Select(r => r.GetValue("№")));
                });
            }
            finally
            {
                // The window stores the settings when it closes: the language stored is put back too.
                Ui.UserSettings["Language"] = chosen;
                Ui.UserSettings.Save();
            }
        }

        /// <summary>
        /// The settings-change jump selects the change of the journal row on the settings tab's
        /// changes page.
        /// </summary>
        [Fact]
        public void SettingsChangeJumpSelectsTheChange()
        {
            OpenedArchive.Run("arh/sample.arh", a =>
            {
                a.Journal.GroupingGrid.Table.FilteredRecords[3].SetCurrent();

                a.Call("MoveToSettingsChangingToolStripMenuItem_Click");

                var settings = (SettingsControl)a.Page<SettingsControl>().Controls[0];
                Assert.Same(a.Page<SettingsControl>(), a.Tabs.SelectedTab);
                var changes = (GridGroupingControl)settings.TabControlAdvEx.TabPages[0].Controls[0];
                Assert.Equal(new[] { "000004" }, Selected(changes).Select(r => r.GetValue("№")));
            });
        }

        /// <summary>
        /// From a settings change the journal jump selects the journal row of that change.
        /// </summary>
        [Fact]
        public void JournalJumpFromSettingsChangeSelectsTheRow()
        {
            OpenedArchive.Run("arh/sample.arh", a =>
            {
                var settings = (SettingsControl)a.Page<SettingsControl>().Controls[0];
                var changes = (GridGroupingControl)settings.TabControlAdvEx.TabPages[0].Controls[0];
                a.Tabs.SelectedTab = a.Page<SettingsControl>();
                changes.Table.FilteredRecords[0].SetCurrent();

                a.Call("MoveToJournalToolStripMenuItem_Click");

                Assert.Same(a.Page<JournalControl>(), a.Tabs.SelectedTab);
                Assert.Equal(new[] { "000004" }, Selected(a.Journal.GroupingGrid).Select(r => r.GetValue("№")));
            });
        }

        /// <summary>
        /// A double-click on a start or stop brings back the journal with that row selected.
        /// </summary>
        [Fact]
        public void DoubleClickOnStopSelectsItsJournalRow()
        {
            OpenedArchive.Run("arh/sample.arh", a =>
            {
                GridGroupingControl startsStops = StartsStops(a);
                a.Tabs.SelectedTab = (TabPageAdv)startsStops.Parent;
                a.Pump(50);
                startsStops.Table.FilteredRecords[1].SetCurrent();

                a.DoubleClick(startsStops, 4 + 1);

                Assert.Same(a.Page<JournalControl>(), a.Tabs.SelectedTab);
                Assert.Equal(new[] { "000007" }, Selected(a.Journal.GroupingGrid).Select(r => r.GetValue("№")));
            });
        }

        /// <summary>
        /// A double-click on a start in the journal selects its launch and shows its fast trend.
        /// </summary>
        [Fact]
        public void DoubleClickOnStartShowsItsLaunchAndFastTrend()
        {
            OpenedArchive.Run("arh/sample.arh", a =>
            {
                GridGroupingControl journal = a.Journal.GroupingGrid;
                journal.Table.FilteredRecords[1].SetCurrent();

                a.DoubleClick(journal, 4 + 1);

                var launches = (LaunchesControl)a.Page<LaunchesControl>().Controls[0];
                Assert.Equal(new[] { new DateTime(2024, 5, 14, 8, 0, 10) }, Selected(launches.GroupingControl).Select(r => DateOf(launches.GroupingControl, r)));
                Assert.Same(a.Page<ZGraphFT>(), a.Tabs.SelectedTab);
            });
        }

        /// <summary>
        /// The journal/chart button puts the chart's cursor at the journal row's time, and from the
        /// chart it selects the journal row at the cursor's time.
        /// </summary>
        [Fact]
        public void JournalAndChartJumpBothWays()
        {
            OpenedArchive.Run("arh/sample.arh", a =>
            {
                ZGraph chart = (ZGraph)a.Page<ZGraph>().Controls[0];
                CheckedListBox curves = a.Find<CheckedListBox>(chart).Single();
                curves.SetItemChecked(curves.Items.IndexOf("Ia"), true);
                GridGroupingControl journal = a.Journal.GroupingGrid;
                journal.Table.FilteredRecords[2].SetCurrent();

                a.Call("toolStripButton11_Click");

                Assert.Same(a.Page<ZGraph>(), a.Tabs.SelectedTab);
                Assert.Equal(XDate.DateTimeToXLDate(new DateTime(2024, 5, 14, 8, 0, 20)), chart.select_point, 6);

                chart.select_point = XDate.DateTimeToXLDate(new DateTime(2024, 5, 14, 8, 3, 0));
                a.Call("toolStripButton11_Click");

                Assert.Same(a.Page<JournalControl>(), a.Tabs.SelectedTab);
                Assert.Equal(new[] { "000006" }, Selected(journal).Select(r => r.GetValue("№")));
            });
        }

        /// <summary>
        /// Showing the settings at a journal row's time fills the settings pages with the values
        /// of that time: before the change of T1 its old value (Orion archive).
        /// </summary>
        [Fact]
        public void SettingsAtRowTimeShowTheValuesOfThatTime()
        {
            OpenedArchive.Run("orion/sample.ehf", a =>
            {
                var settings = (SettingsControl)a.Page<SettingsControl>().Controls[0];
                a.Journal.GroupingGrid.Table.FilteredRecords[1].SetCurrent();

                a.Call("MoveToSettingsActualToolStripMenuItem_Click");

                var protections = settings.TabControlAdvEx.TabPages.Cast<TabPageAdv>().Single(p => p.Text == "Защиты");
                DataView values = (DataView)((GridGroupingControl)protections.Controls[0]).DataSource;
                Assert.Equal("20", values[0]["Значение"].ToString());
            });
        }

        /// <summary>
        /// Find by date selects the journal row of the date typed in the search box, in the form the
        /// program fills it with.
        /// </summary>
        [Fact]
        public void FindByDateSelectsTheRow()
        {
            OpenedArchive.Run("orion/sample.ehf", a =>
            {
                a.Get<MaskedTextBox>("maskedTextBox1").Text = "01.03.2024 10:30:00";

                a.Get<ToolStripButton>("tsbFindDateTime").PerformClick();

                Assert.Equal(new[] { "000005" }, Selected(a.Journal.GroupingGrid).Select(r => r.GetValue("№")));
                Assert.Equal(5, a.Journal.GroupingGrid.RecordNavigationBar.CurrentRecord);
            });
        }

        /// <summary>
        /// Find by date on a filtered journal makes the found row the current one, as the chart jump
        /// does, so the jumps from the journal take that row.
        /// </summary>
        [Fact]
        public void FindByDateOnFilteredJournalMakesTheRowCurrent()
        {
            OpenedArchive.Run("orion/sample.ehf", a =>
            {
                GridGroupingControl journal = a.Journal.GroupingGrid;
                journal.TableDescriptor.RecordFilters.Add("[Дата/Время] >= '" + new DateTime(2024, 3, 1, 10, 0, 0) + "'");
                a.Get<MaskedTextBox>("maskedTextBox1").Text = "01.03.2024 10:30:00";

                a.Get<ToolStripButton>("tsbFindDateTime").PerformClick();
                a.Pump(50);

                Assert.Equal(new[] { "000005" }, Selected(journal).Select(r => r.GetValue("№")));
                Assert.Equal("000005", journal.Table.FilteredRecords[journal.TableControl.CurrentCell.RowIndex - 4].GetValue("№"));
            });
        }

        /// <summary>
        /// A double-click on a journal row at the time of a dynamogram shows that dynamogram's
        /// notes on the dynamograms tab (Orion archive).
        /// </summary>
        [Fact]
        public void DoubleClickOnRowShowsTheDynamogramOfItsTime()
        {
            OpenedArchive.Run("datatabs/notes.ehf", a =>
            {
                GridGroupingControl journal = a.Journal.GroupingGrid;
                Record row = journal.Table.FilteredRecords.Single(r => DateOf(journal, r) == new DateTime(2024, 3, 1, 9, 30, 0));
                row.SetCurrent();

                a.DoubleClick(journal, 4 + journal.Table.FilteredRecords.IndexOf(row));

                Assert.Same(a.Page<DynamogramControl>(), a.Tabs.SelectedTab);
                GridGroupingControl[] grids = a.Find<GridGroupingControl>(a.Page<DynamogramControl>()).ToArray();
                GridGroupingControl notes = grids.Single(g => g.DataSource is DataView);
                Assert.Equal(new[] { new DateTime(2024, 3, 1, 9, 30, 0) }, Selected(notes).Select(r => DateOf(notes, r)));
                GridGroupingControl values = grids.Single(g => g.DataSource is DataTable);
                Assert.Equal(3, ((DataTable)values.DataSource).Rows.Count);
            });
        }
    }
}
