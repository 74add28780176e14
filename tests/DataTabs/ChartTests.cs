/*
 * Drives the chart tab of an opened sample archive through its own controls and checks the
 * ZedGraph control behind it. One test ticks a curve in the curve window reached from the chart's
 * drop-down menu and expects the chart to show only that curve. The other sets a period in the
 * visible-range window, checks the X scale, then restores the default range. Both arm
 * CloseNextDialog with a handler before the click that opens a window, and assert its result is
 * not null.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using brasavel;
using Tests.Service;
using Xunit;
using ZedGraph;

namespace Tests.DataTabs
{
    /// <summary>
    /// The charts tab (ZGraph): the choice of curves and the visible period.
    /// </summary>
    [Collection("Data tabs")]
    public class ChartTests
    {
        /// <summary>The labels of the curves a chart shows.</summary>
        internal static string[] Curves(ZedGraphControl zg)
        {
            // Labels are gathered across every pane, and curves with an empty label are dropped,
            // so an unlabelled curve never counts as shown.
            return zg.MasterPane.PaneList.SelectMany(p => p.CurveList).Select(c => c.Label.Text).Where(t => t.Length > 0).ToArray();
        }

        /// <summary>
        /// The curve window (SelTrends, one CheckSurf per curve) of the chart's curve menu shows the
        /// curves ticked in it.
        /// </summary>
        [Fact]
        public void CurveWindowShowsTheTickedCurves()
        {
            OpenedArchive.Run("arh/sample.arh", a =>
            {
                ZGraph chart = (ZGraph)a.Page<ZGraph>().Controls[0];
                ZedGraphControl zg = a.Find<ZedGraphControl>(chart).Single();
                Assert.Empty(Curves(zg));
                var menu = Ui.Field<ToolStripDropDownButton>(chart, "toolStripDropDownButton1");

                // The handler is set up before the click on the first menu item so that it can act
                // on the window that click opens.
                Func<string> window = OpenedArchive.CloseNextDialog(form =>
                {
                    SelTrends trends = a.Find<SelTrends>(form).Single();
                    // Each CheckSurf carries its menu item in Tag; exactly one item's text must
                    // end in "Ia", or Single throws.
                    trends.GetMI().Cast<CheckSurf>().Single(c => ((ToolStripMenuItem)c.Tag).Text.EndsWith("Ia")).CurvCheck = true;
                    form.Close();
                });
                menu.DropDownItems[0].PerformClick();
                Assert.NotNull(window());

                // The expected label is the menu item's full text rather than just "Ia", so the
                // curve label must equal that item's text.
                Assert.Equal(new[] { ((ToolStripMenuItem)menu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text.EndsWith("Ia"))).Text }, Curves(zg));
            });
        }

        /// <summary>
        /// The period chosen in the visible-range window becomes the X range of the chart; the
        /// default-range button brings back the whole period.
        /// </summary>
        [Fact]
        public void VisibleRangeWindowSetsThePeriod()
        {
            OpenedArchive.Run("arh/sample.arh", a =>
            {
                ZGraph chart = (ZGraph)a.Page<ZGraph>().Controls[0];
                ZedGraphControl zg = a.Find<ZedGraphControl>(chart).Single();
                CheckedListBox curves = a.Find<CheckedListBox>(chart).Single();
                curves.SetItemChecked(curves.Items.IndexOf("Ia"), true);
                Scale x = zg.MasterPane.PaneList[0].XAxis.Scale;
                DateTime from = new DateTime(2024, 5, 14, 8, 1, 0), to = new DateTime(2024, 5, 14, 8, 2, 0);
                // The window's own MinDate and MaxDate are read before the pickers change; they
                // stand for the whole period that the default-range button should bring back.
                DateTime first = DateTime.MinValue, last = DateTime.MinValue;

                Func<string> window = OpenedArchive.CloseNextDialog(form =>
                {
                    var range = (SetVisibleRangeGraphForm)form;
                    first = range.MinDate;
                    last = range.MaxDate;
                    Ui.Field<DateTimePicker>(range, "minDateTimePicker").Value = from;
                    Ui.Field<DateTimePicker>(range, "maxDateTimePicker").Value = to;
                    range.OkButton.PerformClick();
                });
                chart.SelectVisibleRangeToolStripButton.PerformClick();
                Assert.NotNull(window());

                // Both sides are OLE-style day numbers compared to 6 decimal places, about 0.09 s
                // (86400 × 0.000001).
                Assert.Equal(XDate.DateTimeToXLDate(from), x.Min, 6);
                Assert.Equal(XDate.DateTimeToXLDate(to), x.Max, 6);

                chart.DefaultRangeToolStripButton.PerformClick();
                Assert.Equal(XDate.DateTimeToXLDate(first), x.Min, 6);
                Assert.Equal(XDate.DateTimeToXLDate(last), x.Max, 6);
            });
        }
    }
}
