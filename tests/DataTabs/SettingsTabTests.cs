using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using InfoPortalEX2;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using Xunit;

namespace Tests.DataTabs
{
    /// <summary>
    /// The settings and parameters tabs: editing a setting's value in the grid.
    /// </summary>
    [Collection("Data tabs")]
    public class SettingsTabTests
    {
        /// <summary>
        /// A value outside the setting's format (Setting A: an unsigned number of at most five
        /// digits) is refused with the format's message, and the setting keeps its value.
        /// </summary>
        [Fact]
        public void SettingValueOutsideItsFormatIsRefused()
        {
            OpenedArchive.Run("arh/sample.arh", a =>
            {
                var settings = (SettingsControl)a.Page<SettingsControl>().Controls[0];
                a.Tabs.SelectedTab = a.Page<SettingsControl>();
                TabPageAdv main = settings.TabControlAdvEx.TabPages.Cast<TabPageAdv>().Single(p => p.Text == "Main");
                settings.TabControlAdvEx.SelectedTab = main;
                a.Pump(100);
                var grid = (GridGroupingControl)main.Controls[0];
                var view = (DataGridView)grid.TableControl.Controls[0];
                a.SetCurrentCell(grid, 4, 3);

                Func<string> message = OpenedArchive.CloseNextDialog();
                view.BeginEdit(true);
                view.EditingControl.Text = "70000";
                view.EndEdit();
                a.Pump(100);

                Assert.Contains("Введите целое беззнаковое число", message());
                Assert.True(view.IsCurrentCellInEditMode);
                Assert.Equal("120", grid.Table.FilteredRecords[0].GetValue(grid.TableDescriptor.Columns[2].Name).ToString());
                view.CancelEdit();
                view.EndEdit();

                // A number of the right format above the setting's maximum is refused too.
                Tests.Service.Ui.Field<image.ProjectBlock>(settings, "_projectBlock").Beus.Settings.ValueInPosition(10).MaxValue = 130;
                message = OpenedArchive.CloseNextDialog();
                view.BeginEdit(true);
                view.EditingControl.Text = "140";
                view.EndEdit();
                a.Pump(100);
                Assert.Contains("в диапазоне:0-130", message());
                view.CancelEdit();
                view.EndEdit();
            });
        }

        /// <summary>
        /// The parameters tab of an archive lists its parameters by cell address.
        /// </summary>
        [Fact]
        public void ArchiveParametersAreListedByAddress()
        {
            OpenedArchive.Run("arh/sample.arh", a =>
            {
                var parameters = a.Page<brasavel.ParametersGridControl.ParametersControl>().Controls[0];
                a.Tabs.SelectedTab = a.Page<brasavel.ParametersGridControl.ParametersControl>();
                a.Pump(100);
                var grid = Tests.Service.Ui.Field<GridGroupingControl>(parameters, "_gridGroupingControl");
                const string address = "Адрес ячейки";

                ((DataView)grid.DataSource).Table.Rows[0][address] = "00020";
                a.Pump(100);

                Assert.Equal(new[] { "00011", "00012", "00020" }, grid.Table.FilteredRecords.Select(r => r.GetValue(address).ToString()));
            });
        }
    }
}
