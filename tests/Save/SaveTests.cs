using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using brasavel;
using brasavel.CustomGUIComponent;
using brasavel.FilterButtonsControl;
using image;
using InfoPortalEX2;
using InfoPortalEX2.UserFilterMasterWindow;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using Tests.Service;
using Xunit;

namespace Tests.Save
{
    /// <summary>
    /// The save tests put the sample configuration in Configs beside the program (the test host),
    /// keep the journal view files there and set the user settings of the whole host, so they run
    /// alone.
    /// </summary>
    [CollectionDefinition("Save", DisableParallelization = true)]
    public class SaveCollection { }

    /// <summary>
    /// Saving what was opened, as the File menu and the toolbar do it on an opened archive: each
    /// saved file is opened again by the program and shows what was saved.
    /// </summary>
    [Collection("Save")]
    public class SaveTests : IDisposable
    {
        static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
        static readonly string Configs = Path.Combine(Application.StartupPath, "Configs");
        static readonly string[] ViewFiles = { "JournalVisibleColumns.dat", "ColoringJournalRows.dat", "FilterButtons.dat", "FiltersForm.dat" };
        readonly string sampleConfig = Path.Combine(Configs, "sample_isa1234.xml");
        readonly bool copiedConfig;
        readonly object maxRows;
        readonly Dictionary<string, byte[]> viewFiles = new Dictionary<string, byte[]>();
        readonly string folder = Path.Combine(Path.GetTempPath(), "save_" + Guid.NewGuid().ToString("N").Substring(0, 8));

        public SaveTests()
        {
            copiedConfig = !File.Exists(sampleConfig);
            Directory.CreateDirectory(Configs);
            File.Copy(Path.Combine(Data, "parser", "sample_isa1234.xml"), sampleConfig, true);
            // The whole sample journal is shown, not a part of it.
            maxRows = Ui.UserSettings["MaxOpenJournalRows"];
            Ui.UserSettings["MaxOpenJournalRows"] = 150000;
            foreach (string file in ViewFiles)
            {
                string path = Path.Combine(Configs, file);
                viewFiles[path] = File.Exists(path) ? File.ReadAllBytes(path) : null;
            }
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Ui.UserSettings["MaxOpenJournalRows"] = maxRows;
            foreach (var file in viewFiles)
            {
                if (file.Value == null)
                    File.Delete(file.Key);
                else
                    File.WriteAllBytes(file.Key, file.Value);
            }
            if (copiedConfig)
                File.Delete(sampleConfig);
            Directory.Delete(folder, true);
        }

        static TabControlAdvEx Tabs(MainForm form)
        {
            return Ui.Field<TabControlAdvEx>(form, "MainTabControlExt");
        }

        static T Tab<T>(MainForm form) where T : Control
        {
            return Tabs(form).TabPages.Cast<TabPageAdv>().Select(t => t.Controls[0]).OfType<T>().SingleOrDefault();
        }

        /// <summary>The rows of the settings grids (the settings-changes grid left out).</summary>
        static IEnumerable<DataRow> SettingRows(MainForm form)
        {
            SettingsControl settings = Tab<SettingsControl>(form);
            Assert.NotNull(settings);
            return settings.TabControlAdvEx.TabPages.Cast<TabPageAdv>().Select(t => (GridGroupingControl)t.Controls[0])
                .Where(g => !g.Tag.ToString().Contains("Изменения"))
                .SelectMany(g => ((DataView)g.DataSource).Table.Rows.Cast<DataRow>());
        }

        /// <summary>The settings as shown: cell address and value text of every settings row.</summary>
        static Dictionary<string, string> Settings(MainForm form)
        {
            return SettingRows(form).ToDictionary(r => r[0].ToString(), r => r[2].ToString());
        }

        /// <summary>Types a value into the settings grid as the user does: the row of that cell address gets the text.</summary>
        static void Edit(MainForm form, string address, string value)
        {
            SettingRows(form).Single(r => r[0].ToString() == address)[2] = value;
        }

        /// <summary>
        /// File / Save journal: the .ARH holds the header and the journal behind an empty settings
        /// block, and opens again with the journal's rows and no settings.
        /// </summary>
        [Fact]
        public void JournalSavedAsArhOpensWithTheJournal()
        {
            string saved = Path.Combine(folder, "journal.ARH");
            Ui.WithMainWindow(form =>
            {
                Ui.Open(form, Path.Combine(Data, "arh", "sample.arh"));
                Ui.SaveAs(() => Ui.Click(form, "SaveJournalToolStripMenuItem"), saved);
            });
            Ui.WithMainWindow(form =>
            {
                Ui.Open(form, saved);
                var journal = Tab<JournalControl>(form);
                Assert.NotNull(journal);
                Assert.Equal(8, ((DataView)journal.GroupingGrid.DataSource).Count);
                Assert.Null(Tab<SettingsControl>(form));
            });
        }

        /// <summary>File / Save settings: the .ARH holds the header and the settings block, and opens with the same settings and no journal.</summary>
        [Fact]
        public void SettingsSavedAsArhOpenWithTheSettings()
        {
            string saved = Path.Combine(folder, "settings.ARH");
            Dictionary<string, string> before = null;
            Ui.WithMainWindow(form =>
            {
                Ui.Open(form, Path.Combine(Data, "arh", "sample.arh"));
                before = Settings(form);
                Ui.SaveAs(() => Ui.Click(form, "SaveSettingToolStripMenuItem"), saved);
            });
            Ui.WithMainWindow(form =>
            {
                Ui.Open(form, saved);
                Assert.Equal(before, Settings(form));
                Assert.Null(Tab<JournalControl>(form));
            });
        }

        /// <summary>
        /// File / Save settings to .SET and toolbar / Save settings to .UST: the values typed into the
        /// settings grid are written into the file (.SET encoded; for .UST read from the settings tab
        /// where the loader put them, before, the block was written empty), which opens with them.
        /// </summary>
        [Theory]
        [InlineData("SaveSettingsToESTToolStripMenuItem", "edited.SET")]
        [InlineData("SaveSettingsToUSTToolStripButton", "edited.UST")]
        public void EditedSettingsSavedOpenWithTheEdits(string command, string name)
        {
            string saved = Path.Combine(folder, name);
            Dictionary<string, string> before = null;
            Ui.WithMainWindow(form =>
            {
                Ui.Open(form, Path.Combine(Data, "arh", "sample.arh"));
                before = Settings(form);
                Edit(form, "00010", "300");
                Edit(form, "00012", "Off");
                Ui.SaveAs(() => Ui.Click(form, command), saved);
            });
            Ui.WithMainWindow(form =>
            {
                Ui.Open(form, saved);
                var after = Settings(form);
                Assert.Equal("300", after["00010"]);
                Assert.Equal("Off", after["00012"]);
                Assert.Equal(before["00011"], after["00011"]);
            });
        }

        /// <summary>
        /// Leaving the program writes the edited settings back into the opened .ARH; the journal
        /// and every other block of the file stay (the counters block after the fourth included).
        /// </summary>
        [Fact]
        public void ClosingWritesEditedSettingsIntoTheOpenedFile()
        {
            string archive = Path.Combine(folder, "archive.ARH");
            File.Copy(Path.Combine(Data, "arh", "sample.arh"), archive);
            Dictionary<string, string> before = null;
            Ui.WithMainWindow(form =>
            {
                Ui.Open(form, archive);
                before = Settings(form);
                Edit(form, "00010", "300");
                Ui.Answer(() => form.Close(), Ui.IsMessageBox,
                    box => box.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick());
            });
            Ui.WithMainWindow(form =>
            {
                Ui.Open(form, archive);
                var after = Settings(form);
                Assert.Equal("300", after["00010"]);
                Assert.Equal(before["00012"], after["00012"]);
                Assert.Equal(8, ((DataView)Tab<JournalControl>(form).GroupingGrid.DataSource).Count);
                Assert.Contains(Tabs(form).TabPages.Cast<TabPageAdv>(), t => t.Text == "Электросчетчик");
            });
        }

        /// <summary>
        /// Toolbar / Save journal view: hidden columns, the column order (a column moved by dragging its
        /// header), row colours, filter buttons and user filters are stored for the configuration and
        /// come back when an archive of it opens in a new window.
        /// </summary>
        [Fact]
        public void JournalViewSettingsAreRestoredWhenTheArchiveKindOpensAgain()
        {
            string archive = Path.Combine(Data, "arh", "sample.arh");
            Ui.WithMainWindow(form =>
            {
                Ui.Open(form, archive);
                var journal = Tab<JournalControl>(form);
                journal.GroupingGrid.TableDescriptor.VisibleColumns.Remove("U");
                // The user drags the header of "Mode" onto that of "Ia": Mode moves there.
                form.Show();
                var view = (DataGridView)journal.GroupingGrid.TableControl.Controls[0];
                Ui.WaitFor(() => view.ColumnCount == 4, "the journal does not show its four columns");
                Func<int, Point> header = i => { Rectangle r = view.GetColumnDisplayRectangle(i, false); return new Point(r.X + r.Width / 2, view.ColumnHeadersHeight / 2); };
                Ui.PostMouse(view, header(2), header(3));
                Ui.WaitFor(() => journal.GroupingGrid.TableDescriptor.VisibleColumns[3].Name == "Mode", "the column was not moved");
                journal.colorRows.LaunchesColor = Color.FromArgb(255, 1, 2, 3);
                journal.filterButtonsToolStrip.FBToolStrip.Items.Add(new ToolStripButton("Пуски") { Tag = new List<string> { "x" }, ToolTipText = "tip" });
                var userFilters = Ui.Field<UserFiltersMasterForm>(form, "ufmForm");
                Ui.Field<CheckedListBox>(userFilters, "FiltersCheckedListBox").Items.Add(new FilterInfo { FilterName = "Мой фильтр", FiltersStringsList = new List<string> { "y" } });
                Ui.Click(form, "toolStripButton13");
            });
            Ui.WithMainWindow(form =>
            {
                Ui.Open(form, archive);
                var journal = Tab<JournalControl>(form);
                Assert.Equal(new[] { "№", "Дата/Время", "Ia", "Mode" }, journal.GroupingGrid.TableDescriptor.VisibleColumns.Select(c => c.Name));
                Assert.Equal(Color.FromArgb(255, 1, 2, 3), journal.colorRows.LaunchesColor);
                Assert.Contains("Пуски", journal.filterButtonsToolStrip.FBToolStrip.Items.OfType<ToolStripButton>().Select(b => b.Text));
                var userFilters = Ui.Field<UserFiltersMasterForm>(form, "ufmForm");
                Assert.Contains("Мой фильтр", Ui.Field<CheckedListBox>(userFilters, "FiltersCheckedListBox").Items.Cast<FilterInfo>().Select(f => f.FilterName));
            });
        }

        /// <summary>
        /// The user filters file is read back when it holds the filter lists alone; a file that holds
        /// any other type is refused, and nothing of it is built.
        /// </summary>
        [Fact]
        public void FiltersFileWithAnotherTypeIsRefused()
        {
            string file = Path.GetTempFileName();
            try
            {
                var filters = new System.Collections.Hashtable { { "sample_isa1234.xml", new List<FilterInfo> { new FilterInfo { FilterName = "Мой фильтр" } } } };
                HashTableSerializer.BinaryFormatterSerialize(filters, file);
                Assert.Equal("Мой фильтр", ((List<FilterInfo>)HashTableSerializer.BinaryFormatterDeserialize(file)["sample_isa1234.xml"])[0].FilterName);

                filters["other.xml"] = new System.Collections.ArrayList { new Version(1, 0) };
                HashTableSerializer.BinaryFormatterSerialize(filters, file);
                Assert.Null(HashTableSerializer.BinaryFormatterDeserialize(file));
            }
            finally { File.Delete(file); }
        }

        /// <summary>A settings file has no journal: saving the journal view there leaves nothing to save and fails on nothing.</summary>
        [Fact]
        public void JournalViewSaveOnASettingsFileDoesNothing()
        {
            Ui.WithMainWindow(form =>
            {
                Ui.Open(form, Path.Combine(Data, "arh", "sample.ust"));
                Assert.Null(Tab<JournalControl>(form));
                Ui.Click(form, "toolStripButton13");
            });
        }
    }
}
