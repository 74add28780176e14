using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using brasavel;
using Tests.Service;
using Xunit;

namespace Tests.DataTabs
{
    /// <summary>
    /// The diagrams tab: the work/idle and stop-cause charts and saving one as a picture.
    /// </summary>
    [Collection("Data tabs")]
    public class DiagramTests
    {
        /// <summary>
        /// Save as picture writes the shown diagram as a PNG: the work/idle doughnut of the Orion
        /// sample, whose work slice is green.
        /// </summary>
        [Fact]
        public void SaveDiagramWritesItsPicture()
        {
            string file = Path.Combine(Path.GetTempPath(), "diagram_" + Guid.NewGuid().ToString("N") + ".png");
            try
            {
                OpenedArchive.Run("orion/sample.ehf", a =>
                {
                    a.Tabs.SelectedTab = a.Page<DiagramsControl>();
                    a.Pump(100);
                    var diagrams = (DiagramsControl)a.Page<DiagramsControl>().Controls[0];
                    Func<string> dialog = OpenedArchive.CloseNextDialog(form =>
                    {
                        var save = Ui.Field<CommonDialog>(form, "owner");
                        Ui.Field<ComboBox>(save, "fileNameComboBox").Text = file;
                        // A question the file window might ask is closed rather than left to hold the test.
                        OpenedArchive.CloseNextDialog();
                        Ui.Field<Button>(save, "openSaveButton").PerformClick();
                    });
                    Ui.Field<ToolStripButton>(diagrams, "SaveChartToolStripButton").PerformClick();
                    Assert.NotNull(dialog());
                });

                using (var picture = new Bitmap(file))
                {
                    Assert.True(picture.Width > 100 && picture.Height > 100);
                    // The work slice (70 % of the ring) covers far more than its legend box.
                    int green = 0;
                    for (int x = 0; x < picture.Width; x += 2)
                        for (int y = 0; y < picture.Height; y += 2)
                            if (picture.GetPixel(x, y).ToArgb() == Color.Green.ToArgb()) green++;
                    Assert.True(green * 4 > picture.Width * picture.Height / 10);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
