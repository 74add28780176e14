using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using brasavel;
using brasavel.CustomGUIComponent;
using image;
using InfoPortalEX2;
using InfoPortalEX2.SettingsFormControls;
using Microsoft.Win32;
using Parser;
using Syncfusion.Windows.Forms.Tools;
using Xunit;

namespace Tests.Service
{
    [Collection("Service menus")]
    public class ServiceMenuTests : IDisposable
    {
        static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");

        // The program looks for configurations in Configs beside the executable, which in a test
        // run is the test host's folder: the sample configuration is put there.
        readonly string configs = Path.Combine(Application.StartupPath, "Configs");
        readonly string config;
        readonly bool createdFolder;

        public ServiceMenuTests()
        {
            config = Path.Combine(configs, "sample_isa1234.xml");
            createdFolder = !Directory.Exists(configs);
            Directory.CreateDirectory(configs);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Configs", "sample_isa1234.xml"), config, true);
        }

        public void Dispose()
        {
            File.Delete(config);
            if (createdFolder)
                Directory.Delete(configs, true);
        }

        /// <summary>The rows the errors window shows and its counts per type.</summary>
        static (string[] rows, string notes, string cautions, string stops) Read(ErrorsForm form)
        {
            var grid = Ui.Field<Control>(form, "gridControlErrorsInfo");
            var view = grid.Controls.OfType<DataGridView>().Single();
            string[] rows = view.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[2].Value)).ToArray();
            return (rows, Ui.Field<ToolStripItem>(form, "tsslNotes").Text, Ui.Field<ToolStripItem>(form, "tsslCaution").Text,
                Ui.Field<ToolStripItem>(form, "tsslStop").Text);
        }

        /// <summary>
        /// Service / Archive errors: with no archive open the window opens empty; with the sample
        /// archive open it lists the archive's errors, one row each, and counts them per type.
        /// </summary>
        [Fact]
        public void ArchiveErrorsWindowListsTheOpenArchiveErrorsWithCountsPerType()
        {
            Ui.WithMainWindow(form =>
            {
                Ui.Answer<ErrorsForm>(() => Ui.Click(form, "tsmiImageErrors"), errors =>
                {
                    var shown = Read(errors);
                    Assert.Empty(shown.rows);
                    Assert.EndsWith(" - 0", shown.stops);
                });

                Ui.Open(form, Path.Combine(Data, "arh", "sample.arh"));
                var tabs = Ui.Field<TabControlAdvEx>(form, "MainTabControlExt");
                ErrorList archiveErrors = Assert.IsType<ProjectBlock>(tabs.Tag).LError;
                Assert.NotEmpty(archiveErrors.Errors);

                Ui.Answer<ErrorsForm>(() => Ui.Click(form, "tsmiImageErrors"), errors =>
                {
                    var shown = Read(errors);
                    Assert.Equal(archiveErrors.Errors.Select(e => e.Error), shown.rows);
                    Assert.EndsWith(" - " + archiveErrors.ContainCountErrors(ErrorDescription.ErrorType.Notes), shown.notes);
                    Assert.EndsWith(" - " + archiveErrors.ContainCountErrors(ErrorDescription.ErrorType.Caution), shown.cautions);
                    Assert.EndsWith(" - " + archiveErrors.ContainCountErrors(ErrorDescription.ErrorType.Stop), shown.stops);
                });
            });
        }

        /// <summary>
        /// Service / Check a configuration: the chosen XML is parsed and its errors listed (none
        /// critical for the sample configuration, critical ones for the faulty one); a file that is
        /// no XML gives the structure-error message.
        /// </summary>
        [Fact]
        public void ConfigurationCheckListsTheParserErrorsOrReportsABrokenStructure()
        {
            string notXml = Path.Combine(Path.GetTempPath(), "service_not_xml_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(notXml, "<beus><idd>");
            try
            {
                Ui.WithMainWindow(form =>
                {
                    var dialog = Ui.Field<OpenFileDialog>(form, "openFileDialog1");
                    void Check(string file, Func<Form, bool> match, Action<Form> answer)
                    {
                        Ui.Answer(() => Ui.Answer(() => Ui.Click(form, "tsmiCheckConfigurationFile"), Ui.IsFileDialog, f =>
                        {
                            Ui.Field<ComboBox>(dialog, "fileNameComboBox").Text = file;
                            Ui.Field<Button>(dialog, "openSaveButton").PerformClick();
                        }), match, answer);
                    }

                    Check(Path.Combine(Data, "parser", "sample_isa1234.xml"), f => f is ErrorsForm, f =>
                    {
                        Assert.EndsWith("sample_isa1234.xml", f.Text);
                        Assert.EndsWith(" - 0", Read((ErrorsForm)f).stops);
                    });
                    Check(Path.Combine(Data, "parser", "mistakes_isa1299.xml"), f => f is ErrorsForm, f =>
                    {
                        var shown = Read((ErrorsForm)f);
                        Assert.NotEmpty(shown.rows);
                        Assert.DoesNotMatch(" - 0$", shown.stops);
                    });
                    Check(notXml, Ui.IsMessageBox, f => Assert.Equal("Ошибка", f.Text));
                });
            }
            finally
            {
                File.Delete(notXml);
            }
        }

        /// <summary>
        /// Service / Settings: a configuration folder added in the settings window is written to
        /// application.cfg beside the program on OK, and the next start searches it; the general
        /// settings page keeps the stored values it was not asked to change.
        /// </summary>
        [Fact]
        public void SettingsWindowSavesTheConfigurationFoldersReadAtTheNextStart()
        {
            object maxRows = Ui.UserSettings["MaxOpenJournalRows"];
            string folder = Path.Combine(Path.GetTempPath(), "service_configs_" + Guid.NewGuid().ToString("N"));
            string cfg = Path.Combine(Application.StartupPath, "application.cfg");
            byte[] before = File.Exists(cfg) ? File.ReadAllBytes(cfg) : null;
            Directory.CreateDirectory(folder);
            try
            {
                Ui.WithMainWindow(form => Ui.Answer<SettingsForm>(() => Ui.Click(form, "tsmiSettings"), settings =>
                {
                    var pages = Ui.Field<TabControl>(settings, "tabControl").TabPages.Cast<TabPage>();
                    Assert.Contains(pages, p => p.Controls.OfType<GeneralSettingsControl>().Any());
                    // The folder is added with the Add button of the folders tab, found within the tab.
                    var tabs = Ui.Field<TabControl>(settings, "tabControl");
                    tabs.SelectedTab = Ui.Field<TabPage>(settings, "tpFolders");
                    Button add = Ui.Field<Button>(settings, "btnAddFolder");
                    Assert.True(tabs.SelectedTab.ClientRectangle.Contains(add.Bounds), "Add button at " + add.Bounds + " outside the tab " + tabs.SelectedTab.ClientRectangle);
                    Ui.Field<FolderBrowserDialog>(settings, "folderBrowserDialog").SelectedPath = folder;
                    Ui.Answer(() => add.PerformClick(), Ui.IsFileDialog, dialog => ((Button)dialog.AcceptButton).PerformClick());
                    Assert.Contains(folder, Ui.Field<ListBox>(settings, "lbFolders").Items.Cast<string>());
                    Ui.Click(settings, "btnOk");
                }));

                Assert.Equal(maxRows, Ui.UserSettings["MaxOpenJournalRows"]);
                Settings.Setting saved = null;
                Assert.True(new ImageTools().DeserializeConfig(cfg, ref saved));
                Assert.Contains(folder, saved.FoldersXML);
                Ui.WithMainWindow(next => Assert.Contains(folder, Ui.Field<Settings.Setting>(next, "config").FoldersXML));
            }
            finally
            {
                if (before == null)
                    File.Delete(cfg);
                else
                    File.WriteAllBytes(cfg, before);
                Directory.Delete(folder);
            }
        }

        /// <summary>
        /// Service / Language: the chosen language is stored in the user settings and the next
        /// start shows the main window in it (English, then Russian again).
        /// </summary>
        [Fact]
        public void LanguageChosenInTheMenuIsStoredAndAppliedAtTheNextStart()
        {
            var settings = Ui.UserSettings;
            string StartAndChoose(string languageMenuItem)
            {
                // Settings.Reload reads the stored settings as a new start of the program does.
                settings.Reload();
                string about = null;
                Ui.WithMainWindow(form =>
                {
                    if (languageMenuItem != null)
                        Ui.Click(form, languageMenuItem);
                    about = Ui.Field<ToolStripItem>(form, "tsmiAbout").Text;
                });
                return about;
            }

            try
            {
                StartAndChoose("tsmiSetEnglishLanguage");
                Assert.Equal("About...", StartAndChoose("tsmiSetRussianLanguage"));
                Assert.Equal("О программе...", StartAndChoose(null));
            }
            finally
            {
                settings["Language"] = "ru-RU";
                settings.Save();
            }
        }

        /// <summary>
        /// File / Associate archive files: the archive extensions name the program's identifier,
        /// which holds the open command and the icon shipped beside the program. Mono keeps the
        /// registry in files; the user store is moved to a temporary folder for the test.
        /// </summary>
        [Fact]
        public void AssociationRegistersTheArchiveExtensionsForTheProgram()
        {
            FieldInfo userStore = typeof(Registry).Assembly.GetType("Microsoft.Win32.KeyHandler")
                .GetField("user_store", BindingFlags.Static | BindingFlags.NonPublic);
            object realStore = userStore.GetValue(null);
            string store = Path.Combine(Path.GetTempPath(), "service_registry_" + Guid.NewGuid().ToString("N"));
            userStore.SetValue(null, store);
            try
            {
                Ui.WithMainWindow(form =>
                {
                    Ui.Click(form, "tsmiAssociateImageFiles");
                });

                foreach (string extension in new[] { ".arh", ".earh", ".esf", ".ehf", ".osf", ".ohf" })
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Classes\" + extension))
                        Assert.Equal("Ixnomex_AV", key.GetValue(""));
                using (RegistryKey command = Registry.CurrentUser.OpenSubKey(@"Software\Classes\Ixnomex_AV\shell\open\command"))
                    Assert.Contains("Ixnomex_AV.exe\" \"%1\"", (string)command.GetValue(""));
                using (RegistryKey icon = Registry.CurrentUser.OpenSubKey(@"Software\Classes\Ixnomex_AV\DefaultIcon"))
                    Assert.Equal("Ixnomex_AV.ico", Path.GetFileName((string)icon.GetValue("")));
                Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Ixnomex_AV.ico")));
                // The registered command starts the program the build makes.
                Assert.Equal("Ixnomex_AV.exe", Path.GetFileName(typeof(MainForm).Assembly.Location));
            }
            finally
            {
                userStore.SetValue(null, realStore);
                if (Directory.Exists(store))
                    Directory.Delete(store, true);
            }
        }

        /// <summary>
        /// Join archives: two reads of one device (the second repeats the last two journal records
        /// of the first) are listed with their journal dates and saved as one archive, which opens
        /// with the journal rows of both, each once, and the launches of both.
        /// </summary>
        [Fact]
        public void JoinedArchivesOpenAsOneArchiveWithTheRowsOfBoth()
        {
            string joined = Path.Combine(Path.GetTempPath(), "service_joined_" + Guid.NewGuid().ToString("N") + ".arh");
            try
            {
                Ui.RunSta(() =>
                {
                    var config = new Settings.Setting();
                    config.FoldersXML.Add(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Configs"));
                    using (var join = new JoinArhForm(config))
                    {
                        join.AddFiles(new[] { Path.Combine(Data, "arh", "sample2.arh"), Path.Combine(Data, "arh", "sample.arh") });
                        var listed = Ui.Field<ListView>(join, "lvFiles").Items.Cast<ListViewItem>()
                            .Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(5).Take(3).Select(s => s.Text)));
                        Assert.Equal(new[]
                        {
                            "14.05.2024 08:04:00|06.06.2024 09:00:20|sample_isa1234.xml",
                            "14.05.2024 08:00:00|14.05.2024 08:05:00|sample_isa1234.xml"
                        }, listed);
                        join.Join(joined);
                    }
                });

                Ui.WithMainWindow(form =>
                {
                    Ui.Open(form, joined);
                    var tabs = Ui.Field<TabControlAdvEx>(form, "MainTabControlExt");
                    TabPageAdv journalTab = tabs.TabPages.Cast<TabPageAdv>().Single(t => t.Name == brasavel.LocalizationStringsResources.FileImageStrings.Journal);
                    var rows = ((DataView)((JournalControl)journalTab.Controls[0]).GroupingGrid.DataSource).Cast<DataRowView>()
                        .Select(r => Convert.ToDateTime(r[1]).ToString("dd.MM.yyyy HH:mm:ss")).ToList();
                    Assert.Equal(11, rows.Count);
                    Assert.Equal(rows.Count, rows.Distinct().Count());
                    Assert.Contains("14.05.2024 08:00:00", rows);
                    Assert.Contains("06.06.2024 09:00:20", rows);
                });
            }
            finally
            {
                File.Delete(joined);
            }
        }

        /// <summary>
        /// Service / Orion debug information: the menu item stores the mode, and the Orion loader
        /// reads the next archive with it (the unreadable record's error quotes its line); a second
        /// click stores it off.
        /// </summary>
        [Fact]
        public void OrionDebugModeIsStoredAndHandedToTheOrionLoader()
        {
            try
            {
                Ui.WithMainWindow(form =>
                {
                    Ui.Click(form, "tsmiShowOrionDebugInfo");
                    Assert.Equal(true, Ui.UserSettings["IsDebugMode"]);
                    Ui.Open(form, Path.Combine(Data, "orion", "broken.ehf"));
                    Assert.Contains(form.errorsList.Errors, e => e.Error.Contains("line 7 \""));

                    Ui.Click(form, "tsmiShowOrionDebugInfo");
                    Assert.Equal(false, Ui.UserSettings["IsDebugMode"]);
                });
            }
            finally
            {
                Ui.UserSettings["IsDebugMode"] = false;
            }
        }
    }
}
