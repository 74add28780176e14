using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using brasavel;
using brasavel.CustomGUIComponent;
using brasavel.Export;
using InfoPortalEX2;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Tests.Service;
using Xunit;

namespace Tests.Printing
{
    /// <summary>
    /// The printing tests run the program's window, which shares Mono's printer list and windowing
    /// with every other window test, so they run alone.
    /// </summary>
    [CollectionDefinition("Printing", DisableParallelization = true)]
    public class PrintingCollection { }

    /// <summary>
    /// Printing and picture export of an archive the program opened, through the print wizard as the
    /// main window's File menu opens it. Needs the PDF printer stand-in (README, "Printing"): the
    /// report goes to a PostScript file the way Mono hands it to CUPS, and Ghostscript reads its text.
    /// </summary>
    [Collection("Printing")]
    public class PrintingTests
    {
        static string Data(string dir, string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", dir, name);
        }

        /// <summary>
        /// Starts the program with the archive (its configuration put in Configs beside the program,
        /// here the test host), waits until its tabs are loaded, then clicks File → Print preview and
        /// hands the wizard it opens to the body; all on one STA thread.
        /// </summary>
        static void WithPrintWizard(string archive, Action<MainForm> beforeClick, Action<PrintWizardForm> body)
        {
            string configs = Path.Combine(Application.StartupPath, "Configs");
            string config = Path.Combine(configs, "sample_isa1234.xml");
            bool createdFolder = !Directory.Exists(configs);
            Directory.CreateDirectory(configs);
            File.Copy(Data("parser", "sample_isa1234.xml"), config, true);
            try
            {
                Ui.WithMainWindow(form =>
                {
                    Ui.WaitLoaded(form);
                    beforeClick(form);
                    Ui.Click(form, "tsmiPrintPreview");
                    PrintWizardForm wizard = Assert.Single(Application.OpenForms.OfType<PrintWizardForm>());
                    body(wizard);
                    wizard.Close();
                }, archive);
            }
            finally
            {
                File.Delete(config);
                if (createdFolder)
                    Directory.Delete(configs, true);
            }
        }

        /// <summary>
        /// The standard printer controller with the page measured in points and scaled back to
        /// hundredths of an inch: there Mono's PostScript Graphics keeps the text drawn in
        /// rectangles (smaller by the scale), so Ghostscript can read the pages' text.
        /// </summary>
        class TextPrintController : StandardPrintController
        {
            public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
            {
                Graphics graphics = base.OnStartPage(document, e);
                graphics.PageUnit = GraphicsUnit.Point;
                graphics.ScaleTransform(0.72f, 0.72f);
                return graphics;
            }
        }

        /// <summary>Prints the document to a PostScript file, as Mono hands it to CUPS.</summary>
        static string PrintToFile(PrintDocument document, string file)
        {
            document.PrinterSettings.PrintToFile = true;
            document.PrinterSettings.PrintFileName = file;
            document.Print();
            return file;
        }

        /// <summary>
        /// Runs a print command and answers as the user does Mono's print dialog ("Print to file"
        /// ticked, OK) and the file name it then asks for; returns the PostScript printed there. The
        /// dialog leaves print-to-file set, which would make the next preview ask for a file name too:
        /// it is cleared after.
        /// </summary>
        static string Print(Action command, PrintDocument document, string file)
        {
            Ui.Answer(command, Ui.IsFileDialog, dialog =>
            {
                if (dialog.Text == "Print")
                    dialog.Controls.OfType<GroupBox>().SelectMany(g => g.Controls.OfType<CheckBox>()).Single(c => c.Text == "Print to fil&e").Checked = true;
                else
                    dialog.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                ((Button)dialog.AcceptButton).PerformClick();
            });
            document.PrinterSettings.PrintToFile = false;
            Assert.True(File.Exists(file), "nothing was printed");
            return File.ReadAllText(file);
        }

        /// <summary>
        /// Presses the wizard's preview button, waits until the preview it shows has drawn its pages,
        /// runs <paramref name="inPreview"/> there and returns how many pages it showed.
        /// </summary>
        static int Preview(PrintWizardForm wizard, Action<PrintPreviewDialogAdv> inPreview)
        {
            PreviewPageInfo[] pages = null;
            Ui.Answer<PrintPreviewDialogAdv>(() => Ui.Click(wizard, "PrintPreviewButtonAdv"), preview =>
            {
                Ui.WaitFor(() => (pages = Ui.Field<PreviewPageInfo[]>(preview.PrintPreviewControl, "page_infos")) != null, "the preview drew no pages");
                inPreview(preview);
            });
            return pages.Length;
        }

        /// <summary>Each page's text, read by Ghostscript, with white space runs as one space.</summary>
        static string[] PageTexts(string ps, string folder)
        {
            var gs = Process.Start(new ProcessStartInfo("gs", $"-q -dNOPAUSE -dBATCH -sDEVICE=txtwrite -sOutputFile={folder}/page%03d.txt {ps}") { UseShellExecute = false });
            gs.WaitForExit();
            Assert.Equal(0, gs.ExitCode);
            return Directory.GetFiles(folder, "page*.txt").OrderBy(f => f)
                .Select(f => Regex.Replace(File.ReadAllText(f), @"\s+", " ")).ToArray();
        }

        /// <summary>
        /// Makes the wizard take only the named host page's items, as the page's own print command
        /// does (PrintOnlyThisTabPageName), without the preview that command opens.
        /// </summary>
        static void PrintOnlyPage(PrintWizardForm wizard, string page)
        {
            typeof(PrintWizardForm).GetField("_printOnlyThisTabPageName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(wizard, page);
        }

        static string TempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "print-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// The printed report of sample.arh: a title page with the archive's device details, then
        /// pages framed by the header (field, cluster, well, serial number) and the page footer, with
        /// the journal table's columns and records; as many pages as the report counted. In one
        /// wizard, preview, print, preview again and print from that preview follow each other:
        /// each preview shows, and each print gives, every page.
        /// </summary>
        [Fact]
        public void PrintedReportHasTitlePageArchiveHeaderAndTables()
        {
            string folder = TempFolder();
            WithPrintWizard(Data("arh", "sample.arh"), main => { }, wizard =>
            {
                int count = Preview(wizard, preview => { });
                Assert.Equal(wizard.PrintReportAdv.CountPages, count);
                Assert.True(count > 2);
                // The wizard's own printing (pages through bitmaps outside Windows) gives every page.
                string printed = Print(() => Ui.Click(wizard, "PrintButtonAdv"), wizard.PrintDocumentAdv, Path.Combine(folder, "printed.ps"));
                Assert.Contains($"%%Pages: {count}\n", printed);
                Assert.Equal(count, Regex.Matches(printed, "^%%Page: ", RegexOptions.Multiline).Count);
                string again = null;
                Assert.Equal(count, Preview(wizard, preview => again = Print(() => ((ToolStrip)preview.Controls[1]).Items[0].PerformClick(), wizard.PrintDocumentAdv, Path.Combine(folder, "again.ps"))));
                Assert.Contains($"%%Pages: {count}\n", again);

                wizard.CreatePrintObjectList();
                wizard.PrintDocumentAdv.PrintController = new TextPrintController();
                string[] pages = PageTexts(PrintToFile(wizard.PrintDocumentAdv, Path.Combine(folder, "text.ps")), folder);
                Assert.Equal(count, pages.Length);
                Assert.Contains("Отчет от", pages[0]);
                Assert.Contains("12345", pages[0]);
                Assert.Contains("sample.arh", pages[0]);
                for (int i = 1; i < count; i++)
                {
                    Assert.Contains("Месторождение: 00001 Куст: 00002 Скважина: 00003 Заводской номер СУ: 12345", pages[i]);
                    Assert.Contains($"Страница {i + 1} из {count}", pages[i]);
                }
                string body = string.Join(" ", pages.Skip(1));
                Assert.Contains("Дата/Время", body);
                Assert.Contains("Door open", body);
                Assert.Contains("Overload", body);
            });
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// An Orion archive has no project block: the report takes the device and well details from
        /// the info of the archive the program opened (title page and page headers).
        /// </summary>
        [Fact]
        public void PrintedReportOfAnOrionArchiveHasItsArchiveInfo()
        {
            string folder = TempFolder();
            WithPrintWizard(Data("orion", "sample.ehf"), main => { }, wizard =>
            {
                wizard.CreatePrintObjectList();
                wizard.PrintDocumentAdv.PrintController = new TextPrintController();
                string[] pages = PageTexts(PrintToFile(wizard.PrintDocumentAdv, Path.Combine(folder, "text.ps")), folder);

                Assert.Contains("Orion-5", pages[0]);
                Assert.Contains("2024-03-01 13:10:00", pages[0]);
                Assert.All(pages.Skip(1), page => Assert.Contains("Месторождение: 12 Куст: 34 Скважина: 567 Заводской номер СУ: 1001 Orion-5", page));
            });
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// A page range prints the range's own pages: page 3 of sample.arh's report is the first
        /// chart, not the tables of page 2.
        /// </summary>
        [Fact]
        public void PageRangePrintsItsOwnPages()
        {
            string folder = TempFolder();
            WithPrintWizard(Data("arh", "sample.arh"), main => { }, wizard =>
            {
                wizard.CreatePrintObjectList();
                wizard.PrintDocumentAdv.PrintController = new TextPrintController();
                PrinterSettings settings = wizard.PrintDocumentAdv.PrinterSettings;
                settings.PrintRange = PrintRange.SomePages;
                settings.FromPage = 3;
                settings.ToPage = 3;
                string page = Assert.Single(PageTexts(PrintToFile(wizard.PrintDocumentAdv, Path.Combine(folder, "text.ps")), folder));

                Assert.Contains("Группа: Диаграммы Работа-простой", page);
                Assert.Contains($"Страница 3 из {wizard.PrintReportAdv.CountPages}", page);
                Assert.DoesNotContain("Журнал", page);
            });
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// The journal alone (its first group is also its last) on a page with room for its title,
        /// column header and records but not for its group heading as well: the count made for
        /// printing leaves room for that heading, so the records that move to the next page print.
        /// </summary>
        [Fact]
        public void ReportOfOneGroupCountsThePageItsGroupHeadingPushesRecordsTo()
        {
            string folder = TempFolder();
            WithPrintWizard(Data("arh", "sample.arh"), main => Ui.Field<PageSettings>(main, "pageSettings").Landscape = false, wizard =>
            {
                PrintOnlyPage(wizard, "Журнал");
                wizard.CreatePrintObjectList();
                PrintReportAdv report = wizard.PrintReportAdv;
                int records = ((GridGroupingControl)Assert.Single(report.PrintObjectList)).TableModel.Table.FilteredRecords.Count;
                int content = report.FontTableTitle.Height + 2 * report.FontHeadTable.Height + records * report.FontTableText.Height;
                Margins margins = wizard.PageSettings.Margins;
                margins.Bottom = wizard.PageSettings.PaperSize.Height - margins.Top - 2 * report.FontInfoTitle.Height - 1 - content;
                wizard.CreatePrintObjectList();
                wizard.PrintDocumentAdv.PrintController = new TextPrintController();
                string[] pages = PageTexts(PrintToFile(wizard.PrintDocumentAdv, Path.Combine(folder, "text.ps")), folder);

                Assert.Equal(3, report.CountPages);
                Assert.Equal(report.CountPages, pages.Length);
                Assert.Contains("Группа: Журнал", pages[1]);
                string body = string.Join(" ", pages.Skip(1));
                for (int i = 1; i <= records; i++)
                    Assert.Contains($"{i:d6}", body);
            });
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// The journal on portrait pages with wide margins, too narrow for its columns and too short
        /// for its records: each page of leading columns is followed by pages of the next columns
        /// that fit (two slices at 330, three at 370: №, Дата/Время, the rest) for the same records,
        /// headed by those columns, and every record and value is printed once.
        /// </summary>
        [Theory]
        [InlineData(330)]
        [InlineData(370)]
        public void TableWiderThanThePagePrintsEveryRecordInColumnSlicesHeadedByTheirColumns(int margin)
        {
            string folder = TempFolder();
            WithPrintWizard(Data("arh", "sample.arh"), main =>
            {
                PageSettings settings = Ui.Field<PageSettings>(main, "pageSettings");
                settings.Landscape = false;
                settings.Margins = new Margins(margin, margin, 520, 520);
            }, wizard =>
            {
                PrintOnlyPage(wizard, "Журнал");
                wizard.CreatePrintObjectList();
                wizard.PrintDocumentAdv.PrintController = new TextPrintController();
                string[] pages = PageTexts(PrintToFile(wizard.PrintDocumentAdv, Path.Combine(folder, "text.ps")), folder);

                string body = string.Join(" ", pages.Skip(1));
                for (int i = 1; i <= 8; i++)
                    Assert.Single(Regex.Matches(body, $"{i:d6}").Cast<Match>());
                foreach (string text in new[] { "14.05.2024 8:00:20", "14.05.2024 8:05:00", "380", "381" })
                    Assert.Single(Regex.Matches(body, text).Cast<Match>());
                string[] iaPages = pages.Where(p => p.Contains("12,50") || p.Contains("13,00")).ToArray();
                Assert.Equal(2, iaPages.Length);
                Assert.All(iaPages, p => Assert.Contains("Ia", p));
                Assert.All(iaPages, p => Assert.DoesNotContain("Дата/Время", p));
            });
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Page setup in the main window reaches the wizard (portrait chosen there), and the picture
        /// export writes one JPEG per report page, each the size of the chosen page.
        /// </summary>
        [Fact]
        public void PictureExportWritesOnePortraitJpegPerPageAfterPageSetup()
        {
            string folder = TempFolder();
            WithPrintWizard(Data("arh", "sample.arh"), main => Ui.Field<PageSettings>(main, "pageSettings").Landscape = false, wizard =>
            {
                wizard.CreatePrintObjectList();
                new ImageExport().Export(wizard.PrintDocumentAdv, folder);

                string[] files = Directory.GetFiles(folder, "Page_*.jpg").Select(Path.GetFileName).OrderBy(f => f).ToArray();
                Assert.Equal(Enumerable.Range(1, wizard.PrintReportAdv.CountPages).Select(i => $"Page_{i:d3}.jpg"), files);
                using (var page = new Bitmap(Path.Combine(folder, files[0])))
                    Assert.True(page.Height > page.Width);
            });
            Directory.Delete(folder, true);
        }
    }
}
