using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brasavel;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Tests.Service;
using Xunit;
using ZedGraph;

namespace Tests.DataTabs
{
    /// <summary>
    /// The launches, dynamograms, fast trends and electricity counters tabs.
    /// </summary>
    [Collection("Data tabs")]
    public class OtherTabsTests
    {
        static string ChartTitle(OpenedArchive a, Control owner)
        {
            return a.Find<ZedGraphControl>(owner).Single().MasterPane.PaneList[0].Title.Text;
        }

        /// <summary>
        /// A click on a launch of the filtered launches list charts that launch (Orion archive).
        /// </summary>
        [Fact]
        public void ClickOnLaunchChartsIt()
        {
            OpenedArchive.Run("orion/sample.ehf", a =>
            {
                var launches = (LaunchesControl)a.Page<LaunchesControl>().Controls[0];
                a.Tabs.SelectedTab = a.Page<LaunchesControl>();
                a.Pump(50);
                GridGroupingControl list = launches.GroupingControl;
                list.TableDescriptor.RecordFilters.Add("[Дата/Время] >= '" + new DateTime(2024, 3, 1, 10, 0, 0) + "'");

                a.Click(list, 4, 2);

                Assert.Contains(new DateTime(2024, 3, 1, 10, 30, 0).ToString(), ChartTitle(a, launches));
            });
        }

        /// <summary>
        /// "Show all" on the launch chart's menu shows the range of the launch charted last, not of
        /// the first.
        /// </summary>
        [Fact]
        public void DefaultRangeIsThatOfTheLaunchChartedLast()
        {
            OpenedArchive.Run("orion/sample.ehf", a =>
            {
                var launches = (LaunchesControl)a.Page<LaunchesControl>().Controls[0];
                a.Tabs.SelectedTab = a.Page<LaunchesControl>();
                a.Pump(50);
                ZGraph chart = a.Find<ZGraph>(launches).Single();
                Func<int, double[]> defaultRange = row =>
                {
                    a.Click(launches.GroupingControl, row, 2);
                    a.Find<CheckedListBox>(chart).Single().SetItemChecked(0, true);
                    Ui.Call(chart, "tspDefaultRange_Click", null, EventArgs.Empty);
                    Scale x = a.Find<ZedGraphControl>(chart).Single().MasterPane.PaneList[0].XAxis.Scale;
                    return new[] { x.Min, x.Max };
                };

                double[] first = defaultRange(4), second = defaultRange(5);

                Assert.True(second[0] > first[1], string.Join(" ", first) + " / " + string.Join(" ", second));
            });
        }

        /// <summary>
        /// A click on a note of the filtered dynamograms list shows its values and chart.
        /// </summary>
        [Fact]
        public void ClickOnDynamogramShowsItsNotes()
        {
            OpenedArchive.Run("orion/sample.ehf", a =>
            {
                var dynamograms = (DynamogramControl)a.Page<DynamogramControl>().Controls[0];
                a.Tabs.SelectedTab = a.Page<DynamogramControl>();
                a.Pump(50);
                GridGroupingControl[] grids = a.Find<GridGroupingControl>(dynamograms).ToArray();
                GridGroupingControl notes = grids.Single(g => g.DataSource is DataView);
                notes.TableDescriptor.RecordFilters.Add("[Событие] = 'Ваттметрограмма'");

                a.Click(notes, 4, 2);

                Assert.Contains("Ваттметрограмма", ChartTitle(a, dynamograms));
                GridGroupingControl values = grids.Single(g => g != notes);
                Assert.Equal(2, ((DataTable)values.DataSource).Rows.Count);
            });
        }

        /// <summary>
        /// On the fast trends tab the chosen archive is charted with the trends ticked in its list
        /// and in its curve window (SelTrends).
        /// </summary>
        [Fact]
        public void FastTrendsTabChartsTheTickedTrends()
        {
            OpenedArchive.Run("arh/sample.arh", a =>
            {
                var fastTrends = (ZGraphFT)a.Page<ZGraphFT>().Controls[0];
                a.Tabs.SelectedTab = a.Page<ZGraphFT>();
                a.Pump(50);
                ListBox archives = a.Find<ListBox>(fastTrends).First(l => l.GetType() == typeof(ListBox));
                archives.SelectedIndex = 0;
                ZedGraphControl zg = a.Find<ZedGraphControl>(fastTrends).Single();
                CheckedListBox trends = a.Find<CheckedListBox>(fastTrends).Single();

                trends.SetItemChecked(trends.Items.IndexOf("Ia"), true);
                Assert.Equal(new[] { "Ia" }, ChartTests.Curves(zg));

                var menu = Ui.Field<ToolStripDropDownButton>(a.Find<brasavel.FastTrendGraphControl.FTZGraphControl>(fastTrends).Single(), "toolStripDropDownButton1");
                Func<string> window = OpenedArchive.CloseNextDialog(form =>
                {
                    a.Find<SelTrends>(form).Single().GetMI().Cast<CheckSurf>().Single(c => ((ToolStripMenuItem)c.Tag).Text == "U").CurvCheck = true;
                    form.Close();
                });
                menu.DropDownItems[0].PerformClick();
                Assert.NotNull(window());

                Assert.Equal(new[] { "Ia", "U" }, ChartTests.Curves(zg).OrderBy(t => t));
            });
        }

        /// <summary>
        /// A ticked trend whose table is marked for RMS is drawn with its RMS line, at the root of
        /// the sum of its rounded squares over the count less one (Y values 3 and 4: 5).
        /// </summary>
        [Fact]
        public void FastTrendRmsLineIsTheRootOfTheSquaresOverCountLessOne()
        {
            var table = new DataTable("Ia") { Namespace = "yes" };
            foreach (string column in new[] { "a", "b", "c" }) table.Columns.Add(column);
            table.Columns.Add("x", typeof(int));
            table.Columns.Add("y", typeof(double));
            table.Rows.Add(null, null, null, 1, 3.0);
            table.Rows.Add(null, null, null, 2, 4.0);
            var trends = new DataSet();
            trends.Tables.Add(table);

            using (var chart = new brasavel.FastTrendGraphControl.FTZGraphControl())
            {
                chart.CreateGraphFastTrends(new image.DataForFastTrends(new DateTime(2024, 5, 14), trends), "Ia");
                Ui.Field<CheckedListBox>(chart, "CurveVisibleCheckedListBox").SetItemChecked(0, true);

                CurveItem rms = chart.zg1.GraphPane.CurveList["Ia_RMS"];
                Assert.Equal(new[] { 5.0, 5.0 }, Enumerable.Range(0, rms.Points.Count).Select(i => rms.Points[i].Y));
            }
        }

        /// <summary>
        /// The daily page of the electricity meter tab lists the daily counters and draws them as
        /// bars, one cluster per day.
        /// </summary>
        [Fact]
        public void DailyCountersAreListedAndDrawnAsBars()
        {
            OpenedArchive.Run("arh/sample.arh", a =>
            {
                CounterControl daily = a.Find<CounterControl>(a.Tabs).First();
                Assert.Equal(3, ((DataView)daily.GroupingGridDayCounters.DataSource).Count);

                CurveItem bar = a.Find<ZedGraphControl>(daily).Single().MasterPane.PaneList[0].CurveList.Single(c => c.Label.Text == "А+, кВт*час");
                Assert.IsType<BarItem>(bar);
                Assert.Equal(new[] { 1000.0, 1250.0, 70000.0 }, Enumerable.Range(0, bar.Points.Count).Select(i => bar.Points[i].Y));
            });
        }

        /// <summary>
        /// The daily page with accumulation lists the meter totals summed per day (the sample has
        /// one total, on 7 July) and draws them, not the differences of the page without
        /// accumulation.
        /// </summary>
        [Fact]
        public void AccumulatedDailyPageListsTheTotalsPerDay()
        {
            OpenedArchive.Run("arh/sample.arh", a =>
            {
                CounterControl accumulated = a.Find<CounterControl>(a.Tabs).Single(c => "Суточный отчет с накоплением".Equals(c.GroupingGridDayCounters.Tag));
                DataRowView day = Assert.Single(((DataView)accumulated.GroupingGridDayCounters.DataSource).Cast<DataRowView>());
                Assert.Equal(new DateTime(2024, 7, 7), day[1]);

                CurveItem bar = a.Find<ZedGraphControl>(accumulated).Single().MasterPane.PaneList[0].CurveList.Single(c => c.Label.Text == "А+, кВт*час");
                Assert.Equal(new[] { 70000.0, 0.0 }, Enumerable.Range(0, bar.Points.Count).Select(i => bar.Points[i].Y));
            });
        }
    }
}
