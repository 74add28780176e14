using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using ClosedXML.Excel;
using InfoPortalEX2;
using InfoPortalEX2.ExportToDanWindow;
using InfoPortalEX2.ExportToOISWindow;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using Tests.Service;
using Xunit;

namespace Tests.Exports
{
    /// <summary>
    /// The export tests put a configuration in Configs beside the program (the test host) and
    /// change the user settings of the whole host, so they run alone.
    /// </summary>
    [CollectionDefinition("Exports", DisableParallelization = true)]
    public class ExportsCollection { }

    /// <summary>
    /// Each export of the main window on an archive it opened, started from its menu item, with the
    /// dialogs it shows answered from a timer of the window's thread. The archive is the sample
    /// archive under ISA 1236 and the configuration the sample configuration for that ISA with OIS
    /// tags on the journal's Ia and U and a DAN tag on Ia only, so the OIS and DAN files carry
    /// values and U has no DAN tag.
    /// </summary>
    [Collection("Exports")]
    public class ExportTests : IDisposable
    {
        static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
        static readonly string Configs = Path.Combine(Application.StartupPath, "Configs");
        readonly string config = Path.Combine(Configs, "exports_isa1236.xml");
        readonly bool createdConfigs;
        readonly string folder = Path.Combine(Path.GetTempPath(), "exp_" + Guid.NewGuid().ToString("N").Substring(0, 8));
        readonly string archive;
        readonly Dictionary<string, object> savedSettings = new Dictionary<string, object>();

        public ExportTests()
        {
            Directory.CreateDirectory(folder);
            archive = Path.Combine(folder, "sample.arh");
            File.WriteAllText(archive, File.ReadAllText(Path.Combine(Data, "arh", "sample.arh")).Replace("A0-04D2-", "A0-04D4-"));
            string xml = File.ReadAllText(Path.Combine(Data, "parser", "sample_isa1234.xml")).Replace("<isa>1234</isa>", "<isa>1236</isa>");
            xml = ReplaceFirst(xml, "<name>Ia</name>", "<name>Ia</name><oisTag>iaInPump</oisTag><danTag>PNAG</danTag>");
            xml = ReplaceFirst(xml, "<name>U</name>", "<name>U</name><oisTag>uabInPump</oisTag>");
            createdConfigs = !Directory.Exists(Configs);
            Directory.CreateDirectory(Configs);
            File.WriteAllText(config, xml);
            foreach (string name in new[] { "FolderSavedExcel", "WebServiceUrl" })
                savedSettings[name] = Ui.UserSettings[name];
        }

        public void Dispose()
        {
            foreach (var setting in savedSettings)
                Ui.UserSettings[setting.Key] = setting.Value;
            Ui.UserSettings.Save();
            File.Delete(config);
            if (createdConfigs && !Directory.EnumerateFileSystemEntries(Configs).Any())
                Directory.Delete(Configs);
            Directory.Delete(folder, true);
        }

        static string ReplaceFirst(string text, string what, string with)
        {
            int i = text.IndexOf(what, StringComparison.Ordinal);
            return text.Substring(0, i) + with + text.Substring(i + what.Length);
        }

        /// <summary>
        /// Mono's WindowsFormsSynchronizationContext hands the completion of every background worker
        /// to one control made on the first window thread of the process; each test has a window
        /// thread of its own, so that control is made anew on it.
        /// </summary>
        static void CompletionsToThisThread()
        {
            FieldInfo invokeControl = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic);
            if (invokeControl == null)
                return;
            var control = new Control();
            control.CreateControl();
            invokeControl.SetValue(null, control);
        }

        /// <summary>
        /// Starts the program on the archive and runs body on the main window once the archive is
        /// shown. A message box nobody answers within 5 s (an export's error) is closed and fails
        /// the test.
        /// </summary>
        void WithArchive(Action<MainForm> body)
        {
            Ui.RunSta(() =>
            {
                CompletionsToThisThread();
                var shown = new Dictionary<Form, DateTime>();
                string unanswered = null;
                var watchdog = new System.Windows.Forms.Timer { Interval = 200 };
                watchdog.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && Ui.IsMessageBox(f)).ToArray())
                    {
                        if (!shown.ContainsKey(box))
                            shown[box] = DateTime.Now;
                        else if (DateTime.Now - shown[box] > TimeSpan.FromSeconds(5))
                        {
                            unanswered = unanswered ?? box.Text + ": " + Ui.Field<string>(box, "msgbox_text");
                            box.Close();
                        }
                    }
                };
                watchdog.Start();
                MainForm form = InfoPortalEX2.Program.Start(new[] { archive });
                try
                {
                    Ui.WaitLoaded(form);
                    body(form);
                }
                finally
                {
                    watchdog.Dispose();
                    form.Dispose();
                }
                Assert.True(unanswered == null, "message box: " + unanswered);
            });
        }

        static string Date(int month, int day, int hour, int minute, int second)
        {
            return new DateTime(2024, month, day, hour, minute, second).ToString();
        }

        /// <summary>Rows of a sheet from the one whose first cell is "№": header and data, as text.</summary>
        static string[][] SheetRows(IXLWorksheet sheet)
        {
            return sheet.RowsUsed().SkipWhile(r => r.Cell(1).GetString() != "№")
                .Select(r => r.Cells(1, r.LastCellUsed().Address.ColumnNumber).Select(c => c.GetString()).ToArray()).ToArray();
        }

        /// <summary>
        /// File / Export to CSV: every table of the open archive goes to the chosen file, ';' between
        /// fields, code page 1251, each table after its tab and table titles.
        /// </summary>
        [Fact]
        public void CsvExportWritesEveryTableOfTheOpenArchive()
        {
            string file = Path.Combine(folder, "tables.csv");
            WithArchive(form => Ui.SaveAs(() => Ui.Click(form, "tsmiExportToCSV"), file));

            string[] lines = File.ReadAllText(file, Encoding.GetEncoding(1251)).Split('\n');
            int journal = Array.IndexOf(lines, "№;Дата/Время;Mode;Ia;U;");
            Assert.Equal(new[] { "Журнал;", "Журнал;" }, lines.Skip(journal - 2).Take(2));
            Assert.Equal("000003;" + Date(5, 14, 8, 0, 20) + ";On;12,50;380;", lines[journal + 3]);
            Assert.Equal("000008;" + Date(5, 14, 8, 5, 0) + ";Отключение питания;Отключение питания;Отключение питания;", lines[journal + 8]);
            Assert.Contains("00011;Setting B;25,00;Hz;", lines);
            Assert.Contains("000007;" + Date(5, 14, 8, 4, 0) + ";Останов:Overload;", lines);
            Assert.Contains("3;" + Date(7, 7, 0, 0, 0) + ";70000;15;700;7;", lines);
        }

        /// <summary>
        /// File / Export to Excel: the wizard writes every table to the workbook named in it, a sheet
        /// per table after the summary sheet.
        /// </summary>
        [Fact]
        public void ExcelWizardWritesEveryTableToItsWorkbook()
        {
            string file = Path.Combine(folder, "wizard.xlsx");
            WithArchive(form => Ui.Answer(() => Ui.Click(form, "tsmiExportToExcel"), f => f is ExcelWizardForm, wizard =>
            {
                Ui.Field<TextBox>(wizard, "tbSaveFilePath").Text = file;
                Button start = Ui.Field<Button>(wizard, "btnExportStart");
                start.PerformClick();
                Ui.WaitFor(() => start.Enabled, "the export did not end");
            }));

            using (var book = new XLWorkbook(file))
            {
                // The loader fills the tabs from several threads, so only the main sheet's place is fixed.
                Assert.Equal("Главная", book.Worksheets.First().Name);
                Assert.Subset(new HashSet<string>(book.Worksheets.Select(s => s.Name)),
                    new HashSet<string> { "Журнал", "Изменения уставок", "Main", "Пуски и остановы", "Параметры" });
                string[][] journal = SheetRows(book.Worksheet("Журнал"));
                Assert.Equal(new[] { "№", "Дата/Время", "Mode", "Ia", "U" }, journal[0]);
                Assert.Equal(9, journal.Length);
                Assert.Equal(new[] { "6", Date(5, 14, 8, 3, 0), "On", "13", "381" }, journal[6]);
                Assert.Contains(book.Worksheet("Main").RowsUsed(), r => r.Cell(2).GetString() == "Work mode" && r.Cell(3).GetString() == "On");
            }
        }

        /// <summary>
        /// With the journal filtered to no row the wizard still opens, with no dates to cut the
        /// journal by, and writes the workbook.
        /// </summary>
        [Fact]
        public void ExcelWizardOnAJournalFilteredToNoRowWritesTheWorkbook()
        {
            string file = Path.Combine(folder, "empty.xlsx");
            WithArchive(form =>
            {
                var tabs = Ui.Field<Syncfusion.Windows.Forms.Tools.TabControlAdv>(form, "MainTabControlExt");
                var journal = tabs.TabPages.Cast<Control>().Select(p => p.Controls[0]).OfType<brasavel.JournalControl>().Single().GroupingGrid;
                journal.TableDescriptor.RecordFilters.Add("[Mode] = 'none'");
                Ui.Answer(() => Ui.Click(form, "tsmiExportToExcel"), f => f is ExcelWizardForm, wizard =>
                {
                    Assert.False(Ui.Field<CheckBox>(wizard, "cbEnabledStartDateTime").Enabled);
                    Ui.Field<TextBox>(wizard, "tbSaveFilePath").Text = file;
                    Button start = Ui.Field<Button>(wizard, "btnExportStart");
                    start.PerformClick();
                    Ui.WaitFor(() => start.Enabled, "the export did not end");
                });
            });

            using (var book = new XLWorkbook(file))
                Assert.Contains("Журнал", book.Worksheets.Select(s => s.Name));
        }

        /// <summary>
        /// File / Parameters by KP to Excel: the workbook is saved in the Excel folder of the user
        /// settings under the well's name, with the tables of the tabs and of the nested counter
        /// pages; the program then opens it (Mono here has no viewer for it: Win32Exception).
        /// </summary>
        [Fact]
        public void ParametersByKpWorkbookIsSavedInTheExcelFolderWithTheCounterPages()
        {
            Ui.UserSettings["FolderSavedExcel"] = folder;
            WithArchive(form =>
            {
                try { Ui.Click(form, "ExportToExcelParametersCPToolStripMenuItem"); }
                catch (Win32Exception) { }
            });

            using (var book = new XLWorkbook(Path.Combine(folder, "М-е00001 Куст00002 Скв00003 СУ№12345.xlsx")))
            {
                Assert.Equal(new[] { "Главная", "Журнал", "Параметры", "Пуски и остановы", "Энергия" },
                    book.Worksheets.Select(s => s.Name).Where(n => !n.Contains("отчет")).OrderBy(n => n == "Главная" ? "" : n, StringComparer.Ordinal));
                Assert.Equal(8, book.Worksheets.Count);
                Assert.Equal(new[] { "1", Date(7, 7, 0, 0, 0), "70000", "15", "700", "7" }, SheetRows(book.Worksheet("Энергия"))[1]);
            }
        }

        /// <summary>
        /// File / Export to OIS, to a file: one object per journal row with measurements, the well,
        /// cluster and field of the archive, the row's date and the tagged values; the OIS tags no
        /// column carries are written as 0.
        /// </summary>
        [Fact]
        public void OisExportWritesAnObjectPerMeasurementRow()
        {
            string file = Path.Combine(folder, "journal.xml");
            WithArchive(form => Ui.Answer(() => Ui.Click(form, "tsmiExportToOIS"), f => f is ExportToOISForm, window =>
            {
                Ui.Field<TextBox>(window, "tbSaveFilePath").Text = file;
                Button start = Ui.Field<Button>(window, "btnExportToFileStart");
                start.PerformClick();
                Ui.WaitFor(() => start.Enabled, "the export did not end");
            }));

            XElement[] objects = XDocument.Load(file).Root.Elements("object").ToArray();
            Assert.Equal(2, objects.Length);
            Assert.Equal(new[] { "00003", "00002", "00001", Date(5, 14, 8, 0, 20), "12.50", "380", "0" },
                new[] { "well", "cluster", "field", "date", "iaInPump", "uabInPump", "rPump" }.Select(a => (string)objects[0].Attribute(a)));
            Assert.Equal(new[] { Date(5, 14, 8, 3, 0), "13.00", "381" }, new[] { "date", "iaInPump", "uabInPump" }.Select(a => (string)objects[1].Attribute(a)));
        }

        /// <summary>A local stand-in of the OIS web service (stubs/OisService) storing what it receives in a folder.</summary>
        sealed class OisService : IDisposable
        {
            readonly Process process;
            public readonly string Url;
            public readonly string Folder;

            public OisService(string folder)
            {
                Folder = folder;
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                Url = "http://127.0.0.1:" + port + "/OisService/";
                var start = new ProcessStartInfo("mono", string.Format("\"{0}\" --url {1} --dir \"{2}\"",
                    Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OisService.exe"), Url, folder))
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                };
                process = Process.Start(start);
                Assert.StartsWith("ready", process.StandardOutput.ReadLine());
            }

            public void Dispose()
            {
                process.Kill();
                process.WaitForExit();
                process.Dispose();
            }
        }

        /// <summary>
        /// File / Export to OIS, to the web service: the file goes zlib-compressed in Base64 through
        /// AnonymousFileSave to the address in the window; the service receives the same XML.
        /// </summary>
        [Fact]
        public void OisWebExportSendsTheFileToTheService()
        {
            string file = Path.Combine(folder, "journal.xml");
            using (var service = new OisService(Path.Combine(folder, "received")))
            {
                WithArchive(form => Ui.Answer(() => Ui.Click(form, "tsmiExportToOIS"), f => f is ExportToOISForm, window =>
                {
                    Ui.Field<TextBox>(window, "tbSaveFilePath").Text = file;
                    Ui.Field<TextBox>(window, "tbWebServiceUrl").Text = service.Url;
                    Button cancel = Ui.Field<Button>(window, "btnExportCancel");
                    Ui.Field<Button>(window, "btnExportToWebStart").PerformClick();
                    Ui.WaitFor(() => !cancel.Enabled, "the export did not end");
                }));

                XElement[] objects = XDocument.Load(Path.Combine(service.Folder, "_journal.xml")).Root.Elements("object").ToArray();
                Assert.Equal(new[] { "12.50", "13.00" }, objects.Select(o => (string)o.Attribute("iaInPump")));
                Assert.False(File.Exists(Path.Combine(folder, "_journal.xml")));
            }
        }

        /// <summary>
        /// File / Export to OIS, to a web service address where nothing listens: the window shows
        /// the send's error with the row it stopped at, and its Export is enabled again.
        /// </summary>
        [Fact]
        public void OisWebExportToNoServiceShowsTheErrorAndEnablesExportAgain()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string message = null;
            WithArchive(form => Ui.Answer(() => Ui.Click(form, "tsmiExportToOIS"), f => f is ExportToOISForm, window =>
            {
                Ui.Field<TextBox>(window, "tbSaveFilePath").Text = Path.Combine(folder, "journal.xml");
                Ui.Field<TextBox>(window, "tbWebServiceUrl").Text = "http://127.0.0.1:" + port + "/OisService/";
                Button start = Ui.Field<Button>(window, "btnExportToFileStart"), cancel = Ui.Field<Button>(window, "btnExportCancel");
                Ui.Answer(() =>
                {
                    Ui.Field<Button>(window, "btnExportToWebStart").PerformClick();
                    Ui.WaitFor(() => message != null, "no error was shown");
                }, Ui.IsMessageBox, box => message = Ui.Field<string>(box, "msgbox_text"));
                Ui.WaitFor(() => start.Enabled && !cancel.Enabled, "the export stayed running");
            }));

            Assert.EndsWith(" Row:7", message);
        }

        /// <summary>
        /// File / Test export to OIS: the window sends its test string as TestString.xml; the
        /// service decodes it to the XML it stands for.
        /// </summary>
        [Fact]
        public void OisTestWindowSendsTheTestFile()
        {
            using (var service = new OisService(Path.Combine(folder, "received")))
            {
                WithArchive(form => Ui.Answer(() => Ui.Click(form, "TestExportToOISToolStripMenuItem"), f => f is OisExportTestForm, window =>
                {
                    Ui.Field<TextBox>(window, "tbWebServiceUrl").Text = service.Url;
                    Ui.Answer(() => Ui.Click(window, "TestWebExportButton"), Ui.IsMessageBox,
                        box => box.Controls.OfType<Button>().First().PerformClick());
                }));

                Assert.Contains("<test></test>", File.ReadAllText(Path.Combine(service.Folder, "TestString.xml")));
            }
        }

        /// <summary>
        /// File / Export to DAN: a cp866 text log with the start time and well, the 42 DAN tags, then
        /// one line per journal row with measurements: tenths of a second since the first row and
        /// a value per tag (the tagged column's value, 0.0 for the others; U, with no DAN tag in
        /// the configuration, is no tag's).
        /// </summary>
        [Fact]
        public void DanExportWritesALinePerMeasurementRow()
        {
            string file = Path.Combine(folder, "journal.dan");
            WithArchive(form => Ui.Answer(() => Ui.Click(form, "tsmiExportToDAN"), f => f is ExportToDanForm, window =>
            {
                Ui.Field<TextBox>(window, "tbSaveFilePath").Text = file;
                Button start = Ui.Field<Button>(window, "btnExportStart");
                start.PerformClick();
                Ui.WaitFor(() => start.Enabled, "the export did not end");
            }));

            string[] lines = File.ReadAllLines(file, Encoding.GetEncoding(866));
            Assert.StartsWith("288000;  00001_00002_00003_", lines[0]);
            Assert.StartsWith("42; TIMD PNAG PNA1 RASI ", lines[1]);
            Assert.Equal(";  PNAG; Давление нагнетания на устье скважины, Атм", lines[4]);
            int data = Array.FindIndex(lines, l => l.StartsWith("FLUID0 (288000);"));
            string zeros = string.Concat(Enumerable.Repeat("0.0 ", 40));
            Assert.Equal(new[] { "200 0.0 12.50 " + zeros, "1800 0.0 13.00 " + zeros, "PROCE9 (291000);___Процесс завершен по команде________" },
                lines.Skip(data + 1));
        }

        /// <summary>
        /// The BSON export of the menu: every table row of the open archive is one document with the
        /// tab and table titles and the row's values by column.
        /// </summary>
        [Fact]
        public void BsonExportWritesEachTableRowAsADocument()
        {
            string file = Path.Combine(folder, "tables.bson");
            WithArchive(form => Ui.SaveAs(() => Ui.Click(form, "toolStripTextBox1"), file));

            var documents = new List<BsonDocument>();
            using (FileStream stream = File.OpenRead(file))
                while (stream.Position < stream.Length)
                    documents.Add(BsonSerializer.Deserialize<BsonDocument>(stream));
            BsonDocument[] journal = documents.Where(d => d["table"] == "Журнал").ToArray();
            Assert.Equal(8, journal.Length);
            Assert.Equal(new DateTime(2024, 5, 14, 8, 0, 20).ToUniversalTime(), journal[2]["Дата/Время"].ToUniversalTime());
            Assert.Equal(new BsonValue[] { "000003", "On", "12,50", "380" }, new[] { "№", "Mode", "Ia", "U" }.Select(c => journal[2][c]));
            BsonDocument total = documents.Single(d => d["table"] == "Итоги");
            Assert.Equal(70000.0, total["А+, кВт*час"].ToDouble());
        }
    }
}
