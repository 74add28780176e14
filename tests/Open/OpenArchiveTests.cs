using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using brasavel;
using brasavel.CustomGUIComponent;
using image;
using InfoPortalEX2;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using Tests.Service;
using Xunit;

namespace Tests.Open
{
    /// <summary>
    /// The open tests put the sample configuration in Configs beside the program (the test host)
    /// and change the user settings of the whole host, so they run alone.
    /// </summary>
    [CollectionDefinition("Open archives", DisableParallelization = true)]
    public class OpenArchivesCollection { }

    /// <summary>
    /// Opening, browsing, closing and leaving archives in the main window, as the program's File
    /// menu, toolbar and Directory tab do it; modal windows are answered from a timer (Ui).
    /// </summary>
    [Collection("Open archives")]
    public class OpenArchiveTests : IDisposable
    {
        static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
        static readonly string Configs = Path.Combine(Application.StartupPath, "Configs");
        readonly string sampleConfig = Path.Combine(Configs, "sample_isa1234.xml");
        readonly bool createdConfigs;
        readonly bool copiedConfig;

        public OpenArchiveTests()
        {
            createdConfigs = !Directory.Exists(Configs);
            copiedConfig = !File.Exists(sampleConfig);
            Directory.CreateDirectory(Configs);
            File.Copy(Path.Combine(Data, "parser", "sample_isa1234.xml"), sampleConfig, true);
        }

        public void Dispose()
        {
            if (copiedConfig)
                File.Delete(sampleConfig);
            if (createdConfigs && !Directory.EnumerateFileSystemEntries(Configs).Any())
                Directory.Delete(Configs);
        }

        static TabControlAdvEx Tabs(MainForm form)
        {
            return Ui.Field<TabControlAdvEx>(form, "MainTabControlExt");
        }

        /// <summary>Clicks OK, the first button of a message box.</summary>
        static void PressOk(Form messageBox)
        {
            Ui.Field<Button[]>(messageBox, "buttons")[0].PerformClick();
        }

        /// <summary>A new folder in the given one, holding copies of the files.</summary>
        static string FolderWith(string parent, params string[] files)
        {
            string folder = Path.Combine(parent, "open_" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            foreach (string file in files)
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            return folder;
        }

        static string[] TabTexts(MainForm form)
        {
            return Tabs(form).TabPages.Cast<TabPageAdv>().Select(t => t.Text).ToArray();
        }

        static string StatusLabelText(MainForm form, int n)
        {
            return Ui.Field<ToolStripStatusLabel>(form, "toolStripStatusLabel" + n).Text;
        }

        static string NormalizedPath(string folder)
        {
            return Path.GetFullPath(folder.Replace('\\', '/')).TrimEnd('/');
        }

        /// <summary>The journal view settings stored beside the program, keyed by configuration or extension.</summary>
        static readonly string VisibleColumnsFile = Path.Combine(Configs, "JournalVisibleColumns.dat");

        /// <summary>Runs body with no stored journal columns and restores the file after.</summary>
        static void WithoutStoredColumns(Action body)
        {
            byte[] before = File.Exists(VisibleColumnsFile) ? File.ReadAllBytes(VisibleColumnsFile) : null;
            File.Delete(VisibleColumnsFile);
            try { body(); }
            finally
            {
                if (before == null)
                    File.Delete(VisibleColumnsFile);
                else
                    File.WriteAllBytes(VisibleColumnsFile, before);
            }
        }

        /// <summary>
        /// File / Open: the chosen archive fills the tabs behind the Directory tab (journal at index
        /// 1, where the handlers look for it), the journal gets its context menu and the status bar
        /// the header and configuration.
        /// </summary>
        [Fact]
        public void FileOpenShowsTheArchiveInItsTabs()
        {
            string archive = Path.Combine(Data, "arh", "sample.arh");
            Ui.WithMainWindow(form =>
            {
                var dialog = Ui.Field<OpenFileDialog>(form, "openFileDialog1");
                Ui.Answer(() => Ui.Click(form, "tsmiOpenImageFile"), Ui.IsFileDialog, f =>
                {
                    Ui.Field<ComboBox>(dialog, "fileNameComboBox").Text = archive;
                    Ui.Field<Button>(dialog, "openSaveButton").PerformClick();
                });
                Ui.WaitLoaded(form);

                var tabs = Tabs(form);
                Assert.Same(Ui.Field<TabPageAdvEx>(form, "tpDirectory"), tabs.TabPages[0]);
                Assert.Equal("Журнал", tabs.TabPages[1].Text);
                var journal = Assert.IsType<JournalControl>(tabs.TabPages[1].Controls[0]);
                Assert.Equal(8, ((DataView)journal.GroupingGrid.DataSource).Count);
                Assert.Same(Ui.Field<ContextMenuStrip>(form, "JournalGridContextMenuStrip"), journal.GroupingGrid.ContextMenuStrip);
                Assert.Subset(TabTexts(form).ToHashSet(), new[] { "Каталог", "Журнал", "Уставки", "Параметры", "Пусковые характеристики",
                    "Пуски и остановки", "Быстрые тренды", "Графики", "Электросчетчик" }.ToHashSet());
                var settings = tabs.TabPages.Cast<TabPageAdv>().Select(t => t.Controls[0]).OfType<SettingsControl>().Single();
                Assert.Equal("Изменения уставок", settings.TabControlAdvEx.TabPages[0].Text);

                Assert.EndsWith(" 00001", StatusLabelText(form, 1));
                Assert.EndsWith(" 00002", StatusLabelText(form, 2));
                Assert.EndsWith(" 00003", StatusLabelText(form, 3));
                Assert.EndsWith(" 12345", StatusLabelText(form, 4));
                Assert.Contains("14.05.2024", StatusLabelText(form, 5));
                Assert.Contains("Sample", StatusLabelText(form, 5));
                Assert.EndsWith("sample_isa1234.xml", StatusLabelText(form, 5));
                Assert.Equal(archive, form.FileName);
                Assert.True(Ui.Field<ToolStripButton>(form, "tsbCloseImageFile").Enabled);
            });
        }

        /// <summary>
        /// The archive loader raises LoadCompleted when the project block in the tab control's Tag
        /// already holds the load's error list.
        /// </summary>
        [Fact]
        public void LoadCompletedFindsTheErrorsOnTheProjectBlock()
        {
            Ui.WithMainWindow(form =>
            {
                var loader = new InfoPortalEX2.FormDataLoader.IxnomexImageLoader(Path.Combine(Data, "arh", "sample.arh"), Ui.Field<Settings.Setting>(form, "config"), Tabs(form));
                Parser.ErrorList seen = null;
                bool raised = false;
                loader.LoadCompleted += (s, e) => { seen = ((ProjectBlock)((Control)s).Tag).LError; raised = true; };
                Assert.True(loader.LoadImageFile());
                Ui.WaitFor(() => raised, "LoadCompleted was not raised");
                Assert.Same(loader.ImageErrors, seen);
            });
        }

        /// <summary>
        /// An Orion archive opens through its own loader behind the Directory tab; the status bar
        /// shows its archive info and name. Between ARH archives, nothing of the one before is
        /// left: no project block with the Orion archive, no archive info with the next ARH one.
        /// </summary>
        [Fact]
        public void OrionArchiveOpensWithItsArchiveInfo()
        {
            string archive = Path.Combine(Data, "orion", "sample.ehf");
            Ui.WithMainWindow(form =>
            {
                Ui.Open(form, Path.Combine(Data, "arh", "sample.arh"));
                Ui.Open(form, archive);

                var tabs = Tabs(form);
                Assert.Null(tabs.Tag);
                Assert.Equal("Каталог", tabs.TabPages[0].Text);
                Assert.Equal("Журнал", tabs.TabPages[1].Text);
                var journal = Assert.IsType<JournalControl>(tabs.TabPages[1].Controls[0]);
                Assert.Equal(9, ((DataView)journal.GroupingGrid.DataSource).Count);
                Assert.Subset(TabTexts(form).ToHashSet(), new[] { "Каталог", "Журнал", "Уставки", "Параметры", "Пусковые характеристики",
                    "Динамограммы", "Графики" }.ToHashSet());
                Assert.EndsWith("12", StatusLabelText(form, 1));
                Assert.EndsWith("567", StatusLabelText(form, 3));
                Assert.EndsWith("sample.ehf", StatusLabelText(form, 5));
                Assert.Equal(archive, form.FileName);
                Assert.NotNull(form.ArhiveInfo);

                Ui.Open(form, Path.Combine(Data, "arh", "sample.arh"));
                Assert.Null(form.ArhiveInfo);
            });
        }

        /// <summary>
        /// A settings file read from a device (.ust: header and settings block only) opens with the
        /// ARH loader and shows its settings.
        /// </summary>
        [Fact]
        public void SettingsFileOpensWithTheArchiveLoader()
        {
            Ui.WithMainWindow(form =>
            {
                Ui.Open(form, Path.Combine(Data, "arh", "sample.ust"));

                Assert.DoesNotContain("Журнал", TabTexts(form));
                var settings = Tabs(form).TabPages.Cast<TabPageAdv>().Select(t => t.Controls[0]).OfType<SettingsControl>().Single();
                var grid = settings.TabControlAdvEx.TabPages.Cast<TabPageAdv>().Select(t => t.Controls[0])
                    .OfType<GridGroupingControl>().First();
                Assert.NotEmpty((DataView)grid.DataSource);
            });
        }

        /// <summary>
        /// Two configurations match the archive: the chosen one is used. The journal is longer than
        /// MaxOpenJournalRows: the chosen part is shown, all its rows.
        /// </summary>
        [Fact]
        public void SeveralConfigurationsAndALongJournalAreChosenFrom()
        {
            string second = Path.Combine(Configs, "second_isa1234.xml");
            File.Copy(sampleConfig, second, true);
            object maxRows = Ui.UserSettings["MaxOpenJournalRows"];
            Ui.UserSettings["MaxOpenJournalRows"] = 5;
            try
            {
                Ui.WithMainWindow(form =>
                {
                    string[] configs = null, parts = null;
                    Ui.Answer(() => Ui.Answer(() => Ui.Call(form, "ImportFromFile", Path.Combine(Data, "arh", "sample.arh")),
                        f => f is SelectConfigs, f =>
                        {
                            var list = Ui.Field<ListBox>(f, "lbConfigs");
                            configs = list.Items.Cast<object>().Select(i => i.ToString()).ToArray();
                            list.SelectedIndex = Array.FindIndex(configs, c => c.StartsWith("second_isa1234.xml"));
                            Ui.Click(f, "btnOk");
                        }),
                        f => f is SelectJournalBlockForm, f =>
                        {
                            var list = Ui.Field<ListBox>(f, "lbBlocks");
                            parts = list.Items.Cast<object>().Select(i => i.ToString()).ToArray();
                            list.SelectedIndex = 1;
                            Ui.Click(f, "btnOk");
                        });
                    Ui.WaitLoaded(form);

                    Assert.Equal(2, configs.Length);
                    Assert.Equal(second, ((ProjectBlock)Tabs(form).Tag).Beus.FileName);
                    Assert.Equal(2, parts.Length);
                    var journal = Assert.IsType<JournalControl>(Tabs(form).TabPages[1].Controls[0]);
                    var rows = ((DataView)journal.GroupingGrid.DataSource).Cast<DataRowView>().Select(r => Convert.ToInt32(r[0])).ToArray();
                    Assert.Equal(new[] { 6, 7, 8 }, rows);
                });
            }
            finally
            {
                // The program saves the user settings while it loads, the changed limit with them.
                Ui.UserSettings["MaxOpenJournalRows"] = maxRows;
                Ui.UserSettings.Save();
                File.Delete(second);
            }
        }

        /// <summary>
        /// No configuration matches the archive's ISA: the program says so and the window stays as
        /// it was, ready to open another archive.
        /// </summary>
        [Fact]
        public void ArchiveWithoutConfigurationGivesTheProgramsMessage()
        {
            string folder = FolderWith(Path.GetTempPath());
            string archive = Path.Combine(folder, "isa1235.arh");
            File.WriteAllText(archive, File.ReadAllText(Path.Combine(Data, "arh", "sample.arh")).Replace("A0-04D2-", "A0-04D3-"));
            try
            {
                Ui.WithMainWindow(form =>
                {
                    string message = null;
                    Ui.Answer(() => Ui.Call(form, "ImportFromFile", archive), Ui.IsMessageBox, f =>
                    {
                        message = Ui.Field<string>(f, "msgbox_text");
                        PressOk(f);
                    });

                    Assert.Contains("Не найден конфигурационный файл", message);
                    Assert.Contains("35.012", message);
                    Assert.Equal(new[] { "Каталог" }, TabTexts(form));
                    Assert.True(Ui.Field<ToolStripButton>(form, "tsbOpenImageFile").Enabled);
                    Assert.False(Ui.Field<bool>(form, "_isMainTabControlExLoaded"));
                });
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// File / Close: the journal view of the archive is stored under its configuration, the
        /// archive's tabs go and the Directory tab stays; the toolbar and status bar are reset.
        /// </summary>
        [Fact]
        public void CloseKeepsOnlyTheDirectoryTab()
        {
            WithoutStoredColumns(() => Ui.WithMainWindow(form =>
            {
                Ui.Open(form, Path.Combine(Data, "arh", "sample.arh"));
                Ui.Click(form, "tsbCloseImageFile");

                var tabs = Tabs(form);
                Assert.Same(Ui.Field<TabPageAdvEx>(form, "tpDirectory"), Assert.Single(tabs.TabPages.Cast<TabPageAdv>()));
                Assert.IsType<FileViewer>(tabs.TabPages[0].Controls[0]);
                Assert.Null(tabs.Tag);
                Assert.False(Ui.Field<ToolStripButton>(form, "tsbCloseImageFile").Enabled);
                Assert.False(Ui.Field<ToolStripButton>(form, "tsbPrint").Enabled);
                Assert.Equal("Нет", StatusLabelText(form, 1));
                Assert.Contains("sample_isa1234.xml", HashTableSerializer.BinaryFormatterDeserialize(VisibleColumnsFile).Keys.Cast<object>());
            }));
        }

        /// <summary>
        /// File / Exit asks first; on OK the journal view of the open archive is stored and the
        /// window closes.
        /// </summary>
        [Fact]
        public void ExitAsksStoresTheJournalViewAndCloses()
        {
            WithoutStoredColumns(() => Ui.WithMainWindow(form =>
            {
                Ui.Open(form, Path.Combine(Data, "arh", "sample.arh"));
                Ui.Answer(() => Ui.Click(form, "tsmiExit"), Ui.IsMessageBox, PressOk);

                Assert.True(form.IsDisposed);
                Assert.Contains("sample_isa1234.xml", HashTableSerializer.BinaryFormatterDeserialize(VisibleColumnsFile).Keys.Cast<object>());
            }));
        }

        static FileViewer Viewer(MainForm form)
        {
            return Ui.Field<FileViewer>(form, "CustomFileViewer");
        }

        static readonly string Documents = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        /// <summary>
        /// Selects a folder of My Documents (or that root, for null) in the Directory tab's tree.
        /// </summary>
        static void SelectFolder(FileViewer viewer, string folder)
        {
            var tree = Ui.Field<TreeView>(viewer, "DirectoryTreeView");
            TreeNode node = tree.Nodes[1];
            if (folder != null)
                node = node.Nodes.Cast<TreeNode>().First(n => n.Text == Path.GetFileName(folder));
            tree.SelectedNode = node;
        }

        static string[] Listed(FileViewer viewer)
        {
            return Ui.Field<ListView>(viewer, "FileListView").Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t).ToArray();
        }

        static void SelectFile(FileViewer viewer, string name)
        {
            var list = Ui.Field<ListView>(viewer, "FileListView");
            foreach (ListViewItem item in list.Items)
                item.Selected = item.Text == name;
        }

        /// <summary>
        /// The Directory tab lists the chosen folder through its mask, shows the header of the
        /// selected archive of either family and opens an archive on activation (double click);
        /// the folder remembered is the archive's.
        /// </summary>
        [Fact]
        public void DirectoryTabBrowsesPreviewsAndOpensArchives()
        {
            string folder = FolderWith(Documents, Path.Combine(Data, "arh", "sample.arh"), Path.Combine(Data, "orion", "sample.ehf"));
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "-");
            try
            {
                Ui.WithMainWindow(form =>
                {
                    FileViewer viewer = Viewer(form);
                    SelectFolder(viewer, folder);
                    Assert.Equal(new[] { "notes.txt", "sample.arh", "sample.ehf" }, Listed(viewer));
                    Ui.Field<ComboBox>(viewer, "FileMaskComboBox").SelectedIndex = 1;
                    Assert.Equal(new[] { "sample.arh", "sample.ehf" }, Listed(viewer));

                    var preview = Ui.Field<TextBox>(viewer, "FileInfoTextBox");
                    SelectFile(viewer, "sample.ehf");
                    Assert.Contains("СУ-250", preview.Text);
                    Assert.Contains("567", preview.Text);
                    SelectFile(viewer, "sample.arh");
                    Assert.Contains("1234", preview.Text);
                    Assert.Contains("Sample", preview.Text);

                    Ui.Call(Ui.Field<ListView>(viewer, "FileListView"), "OnItemActivate", EventArgs.Empty);
                    Ui.WaitLoaded(form);

                    Assert.Equal("Журнал", Tabs(form).SelectedTab.Text);
                    Assert.Equal(NormalizedPath(folder), NormalizedPath(Path.GetDirectoryName(form.FileName)));
                    Assert.Equal(NormalizedPath(folder), NormalizedPath((string)Ui.UserSettings["RecentFileFolder"]));
                });
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// The Directory tab's buttons store the folder shown as the default folder for journals,
        /// settings and Excel files, and show a stored folder again.
        /// </summary>
        [Fact]
        public void DefaultFoldersAreStoredAndRecalled()
        {
            string folder = FolderWith(Documents, Path.Combine(Data, "arh", "sample.arh"));
            string[] names = { "Journal", "Setting", "Excel" };
            object[] before = names.Select(n => Ui.UserSettings["FolderSaved" + n]).ToArray();
            try
            {
                Ui.WithMainWindow(form =>
                {
                    FileViewer viewer = Viewer(form);
                    foreach (string name in names)
                    {
                        SelectFolder(viewer, folder);
                        Ui.Click(viewer, "Save" + name + "PathButton");
                        Assert.Equal(NormalizedPath(folder), NormalizedPath((string)Ui.UserSettings["FolderSaved" + name]));

                        SelectFolder(viewer, null);
                        Ui.Click(viewer, "Load" + name + "PathButton");
                        Assert.Equal(NormalizedPath(folder), NormalizedPath(Ui.Field<TextBox>(viewer, "PathTextBox").Text));
                        Assert.Equal(new[] { "sample.arh" }, Listed(viewer));
                    }
                });
            }
            finally
            {
                for (int i = 0; i < names.Length; i++)
                    Ui.UserSettings["FolderSaved" + names[i]] = before[i];
                Ui.UserSettings.Save();
                Directory.Delete(folder, true);
            }
        }
    }
}
