using System;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brasavel.ColoringRows;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Tests.Service;
using Xunit;

namespace Tests.DataTabs
{
    /// <summary>
    /// The journal's view: row colours chosen with the colour button and the visible columns.
    /// </summary>
    [Collection("Data tabs")]
    public class JournalViewTests
    {
        /// <summary>
        /// A colour chosen for launches in the colour window paints the journal's launch row, and
        /// only it.
        /// </summary>
        [Fact]
        public void LaunchColourPaintsTheLaunchRows()
        {
            OpenedArchive.Run("arh/sample.arh", a =>
            {
                Func<string> dialog = OpenedArchive.CloseNextDialog(form =>
                {
                    ((SetColorRowsForm)form).ColorRows.LaunchesColor = Color.Red;
                    ((Button)form.AcceptButton).PerformClick();
                });
                Ui.Field<Button>(a.Journal, "SetColorButton").PerformClick();
                Assert.NotNull(dialog());

                GridTableControl table = a.Journal.GroupingGrid.TableControl;
                Assert.Equal(Color.Red, table.GetTableViewStyleInfo(4 + 1, 3).BackColor);
                Assert.NotEqual(Color.Red, table.GetTableViewStyleInfo(4 + 6, 3).BackColor);
            });
        }

        /// <summary>
        /// The text colour chosen in the Orion colour window writes the Orion journal's rows.
        /// </summary>
        [Fact]
        public void OrionTextColourWritesTheRows()
        {
            OpenedArchive.Run("orion/sample.ehf", a =>
            {
                Func<string> dialog = OpenedArchive.CloseNextDialog(form =>
                {
                    ((OrionSetColorRowsForm)form).ColorRows.TextColor = Color.Blue;
                    ((Button)form.AcceptButton).PerformClick();
                });
                Ui.Field<Button>(a.Journal, "SetColorButton").PerformClick();
                Assert.NotNull(dialog());

                Assert.Equal(Color.Blue, a.Journal.GroupingGrid.TableControl.GetTableViewStyleInfo(4 + 1, 3).TextColor);
            });
        }

        /// <summary>
        /// An operator setting change of an Orion journal (record type 3, marked #000080) gets the
        /// operator setting background.
        /// </summary>
        [Fact]
        public void OrionOperatorSettingChangeGetsItsBackground()
        {
            string orion = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "orion");
            string archive = Path.Combine(orion, "operator.ehf");
            File.WriteAllText(archive, File.ReadAllText(Path.Combine(orion, "sample.ehf")).Replace("T1 = 30 #0000FF", "T1 = 30 #000080"));
            try
            {
                OpenedArchive.Run("orion/operator.ehf", a =>
                    Assert.Equal(a.Journal.colorRows.ChangOperatorSettingColor, a.Journal.GroupingGrid.TableControl.GetTableViewStyleInfo(4 + 2, 3).BackColor));
            }
            finally { File.Delete(archive); }
        }

        /// <summary>
        /// A column unticked in the column chooser leaves the journal, and stays hidden when the
        /// archive is opened again (the visible columns are kept in Configs).
        /// </summary>
        [Fact]
        public void ColumnChooserHidesAColumnForGood()
        {
            OpenedArchive.Run("arh/sample.arh", a =>
            {
                Func<string> dialog = OpenedArchive.CloseNextDialog(form =>
                {
                    CheckedListBox columns = a.Find<CheckedListBox>(form).Single();
                    columns.SetItemChecked(columns.Items.IndexOf("Ia"), false);
                    ((Button)form.AcceptButton).PerformClick();
                    form.Close();
                });
                Ui.Field<Button>(a.Journal, "btnShowFieldChooserForm").PerformClick();
                Assert.NotNull(dialog());
                Assert.Equal(new[] { "№", "Дата/Время", "Mode", "U" }, a.Journal.GroupingGrid.TableDescriptor.VisibleColumns.Select(c => c.Name));

                a.Open("arh/sample.arh");

                // The loader restores the columns after the rows are measured.
                a.WaitFor(() => !a.Journal.GroupingGrid.TableDescriptor.VisibleColumns.Contains("Ia"));
                Assert.Equal(new[] { "№", "Дата/Время", "Mode", "U" }, a.Journal.GroupingGrid.TableDescriptor.VisibleColumns.Select(c => c.Name));
            });
        }
    }
}
