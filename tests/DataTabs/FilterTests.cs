using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Tests.Service;
using Xunit;

namespace Tests.DataTabs
{
    /// <summary>
    /// Filtering the journal: user filters made in the user-filter windows and used from the
    /// journal's filter buttons, and the custom filter dialog of the filter bar.
    /// </summary>
    [Collection("Data tabs")]
    public class FilterTests
    {
        static string[] Numbers(GridGroupingControl grid)
        {
            return grid.Table.FilteredRecords.Select(r => r.GetValue("№").ToString()).ToArray();
        }

        /// <summary>Opens the drop-down of the journal's filter bar in the Mode column; gives its list.</summary>
        static ListBox OpenModeFilterList(OpenedArchive a)
        {
            OpenedArchive.Raise(a.Journal.GroupingGrid.TableControl.Controls[0], "OnCellClick", new DataGridViewCellEventArgs(2, 0));
            a.Pump(50);
            var dropDown = Ui.Field<ToolStripDropDown>(a.Journal.GroupingGrid.TableControl, "dropDown");
            return (ListBox)((ToolStripControlHost)dropDown.Items[0]).Control;
        }

        /// <summary>
        /// A user filter made with Create in the user-filter window and added to the main window
        /// becomes a button of the journal's filter bar, renamed by Edit; the button filters the
        /// journal.
        /// </summary>
        [Fact]
        public void UserFilterButtonFiltersTheJournal()
        {
            OpenedArchive.Run("arh/sample.arh", a =>
            {
                Func<string> master = OpenedArchive.CloseNextDialog(form =>
                {
                    Func<string> create = OpenedArchive.CloseNextDialog(make =>
                    {
                        Ui.Field<ComboBox>(make, "ColumnsNamesComboBox").SelectedItem = "Mode";
                        Ui.Field<ComboBox>(make, "FirstConditionComboBox").SelectedIndex = 0;
                        Ui.Field<ComboBox>(make, "FirstValuesClmnComboBox").SelectedItem = "On";
                        Ui.Field<Button>(make, "AddConditionButton").PerformClick();
                        Ui.Field<TextBox>(make, "FilterNameTextBox").Text = "Работа";
                        OpenedArchive.Raise(make, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 10, 10, 0));
                        Ui.Field<Button>(make, "OkButton").PerformClick();
                    });
                    Ui.Field<Button>(form, "CreateFilterButton").PerformClick();
                    Assert.NotNull(create());
                    CheckedListBox filters = Ui.Field<CheckedListBox>(form, "FiltersCheckedListBox");
                    filters.SetItemChecked(0, true);
                    Ui.Field<Button>(form, "AddToMainFormButton").PerformClick();

                    Func<string> edit = OpenedArchive.CloseNextDialog(change =>
                    {
                        Ui.Field<TextBox>(change, "FilterNameTextBox").Text = "Включено";
                        OpenedArchive.Raise(change, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 10, 10, 0));
                        Ui.Field<Button>(change, "OkButton").PerformClick();
                    });
                    filters.SelectedIndex = 0;
                    Ui.Field<Button>(form, "EditFilterButton").PerformClick();
                    Assert.NotNull(edit());
                    form.Close();
                });

                a.Call("UserFiltersToolStripMenuItem_Click");
                Assert.NotNull(master());

                ToolStrip buttons = a.Journal.filterButtonsToolStrip.FBToolStrip;
                ToolStripItem button = buttons.Items.Cast<ToolStripItem>().Single(i => i.Text == "Включено");
                button.PerformClick();

                Assert.Equal(new[] { "000003", "000006" }, Numbers(a.Journal.GroupingGrid));
            });
        }

        /// <summary>
        /// With a settings file open there is no journal to filter: the user-filter window does not
        /// open and nothing fails.
        /// </summary>
        [Fact]
        public void UserFiltersWithoutAJournalOpenNothing()
        {
            OpenedArchive.Run("arh/sample.ust", a =>
            {
                Func<string> master = OpenedArchive.CloseNextDialog(null);
                a.Call("UserFiltersToolStripMenuItem_Click");
                Assert.Null(master());
            });
        }

        /// <summary>
        /// A value clicked in the filter bar's drop-down filters the journal on that column, and the
        /// window goes on: a click on a row, then another tab, with the filtered rows shown.
        /// </summary>
        [Fact]
        public void FilterBarValueFiltersTheJournal()
        {
            OpenedArchive.Run("arh/sample.arh", a =>
            {
                GridGroupingControl journal = a.Journal.GroupingGrid;
                var view = (DataGridView)journal.TableControl.Controls[0];
                ListBox list = OpenModeFilterList(a);
                Rectangle item = list.GetItemRectangle(list.Items.IndexOf("On"));
                var itemPoint = new Point(item.X + 5, item.Y + item.Height / 2);
                Ui.PostMouse(list, itemPoint, itemPoint);
                a.WaitFor(() => view.RowCount == 1 + 2);

                Rectangle row = view.GetCellDisplayRectangle(0, 2, false);
                var rowPoint = new Point(row.X + 5, row.Y + row.Height / 2);
                Ui.PostMouse(view, rowPoint, rowPoint);
                a.RunLoop(200);
                a.Tabs.SelectedIndex = 2;
                a.Pump(50);
                a.Tabs.SelectedIndex = 1;
                a.Pump(50);

                Assert.Equal(new[] { "000003", "000006" }, Numbers(journal));
                Assert.Equal(4 + 1, journal.TableControl.CurrentCell.RowIndex);
            });
        }

        /// <summary>
        /// "(Custom)" in the filter bar opens the custom filter dialog; its condition filters the
        /// journal on that column.
        /// </summary>
        [Fact]
        public void FilterBarCustomFilterFiltersTheJournal()
        {
            OpenedArchive.Run("arh/sample.arh", a =>
            {
                GridGroupingControl journal = a.Journal.GroupingGrid;
                ListBox list = OpenModeFilterList(a);

                Func<string> dialog = OpenedArchive.CloseNextDialog(form =>
                {
                    Ui.Field<ComboBox>(form, "FirstConditionComboBox").SelectedIndex = 0;
                    Ui.Field<ComboBox>(form, "FirstValuesClmnComboBox").SelectedItem = "On";
                    Ui.Field<Button>(form, "OkButton").PerformClick();
                });
                list.SelectedIndex = 1;
                OpenedArchive.Raise(list, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 20, 0));
                a.Pump(50);

                Assert.NotNull(dialog());
                Assert.Equal(new[] { "000003", "000006" }, Numbers(journal));
            });
        }
    }
}
