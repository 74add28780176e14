using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using ClosedXML.Excel;
using Xunit;

namespace Tests.Exports
{
    /// <summary>
    /// The console export modes of the program, run as a shell runs them: mono Ixnomex_AV.exe
    /// with the keys. The program finds the sample configuration in Configs beside it; the archive
    /// and results are in a temporary folder whose name holds the keys src and out, read as part
    /// of the path that follows a key.
    /// </summary>
    public class ConsoleModeTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "src_out_" + Guid.NewGuid().ToString("N").Substring(0, 8));
        readonly string archive;

        public ConsoleModeTests()
        {
            Directory.CreateDirectory(folder);
            archive = Path.Combine(folder, "sample.arh");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "arh", "sample.arh"), archive);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        static (int exitCode, string output) Run(params string[] args)
        {
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Ixnomex_AV.exe") + "\" " +
                string.Join(" ", args.Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8
            };
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(120000), "the program did not end");
                return (process.ExitCode, output);
            }
        }

        static string Date(int month, int day, int hour, int minute, int second)
        {
            return new DateTime(2024, month, day, hour, minute, second).ToString();
        }

        /// <summary>
        /// -csv src archive: the tables of the archive go to archive.csv beside it (';' between
        /// fields, code page 1251), each after its title, with the progress printed; the counters
        /// with the days and total of the window's counters tab.
        /// </summary>
        [Fact]
        public void CsvModeWritesTheArchiveTablesBesideIt()
        {
            var (exitCode, output) = Run("-csv", "src", archive);

            Assert.Equal(0, exitCode);
            Assert.Contains("Разбор завершен.", output);
            string[] lines = File.ReadAllText(Path.Combine(folder, "sample.csv"), Encoding.GetEncoding(1251)).Split('\n');
            Assert.Equal(new[] { "Журнал", "№;Дата/Время;Mode;Ia;U;" }, lines.Take(2));
            Assert.Equal("000003;" + Date(5, 14, 8, 0, 20) + ";On;12,50;380;", lines[4]);
            Assert.Equal(8, lines.Skip(2).TakeWhile(l => l != "").Count());
            Assert.Contains("000007;" + Date(5, 14, 8, 4, 0) + ";Останов:Overload;", lines);
            Assert.Contains("00011;Setting B;25,00;Hz;", lines);
            int daily = Array.IndexOf(lines, "Электросчетчик за сутки") + 2;
            Assert.Equal(new[] { "1;" + Date(5, 14, 0, 0, 0) + ";1000;10;500;5;", "2;" + Date(6, 6, 0, 0, 0) + ";1250;12;620;6;",
                "3;" + Date(7, 7, 0, 0, 0) + ";70000;15;700;7;", "Электросчетчики" }, lines.Skip(daily).Take(4));
            Assert.Equal("1;" + Date(7, 7, 0, 0, 0) + ";70000;15;700;7;", lines[Array.IndexOf(lines, "Суммарно") + 2]);
        }

        /// <summary>
        /// -excel src archive out file -dt ... -enddt ...: the workbook goes to the out file, its
        /// journal holding the rows of the date range only, its counters the days and total of the
        /// window's counters tab.
        /// </summary>
        [Fact]
        public void ExcelModeWritesTheOutWorkbookWithTheJournalOfTheDateRange()
        {
            string file = Path.Combine(folder, "book.xlsx");
            var (exitCode, output) = Run("-excel", "src", archive, "out", file, "-dt", "14.05.2024_08-01-00", "-enddt", "14.05.2024_08-04-00");

            Assert.Equal(0, exitCode);
            Assert.Contains("Конец экспорта.", output);
            using (var book = new XLWorkbook(file))
            {
                Assert.Equal(new[] { "Главная", "Журнал", "Изменения уставок", "Main", "Параметры", "Пуски и остановы" },
                    book.Worksheets.Select(s => s.Name).Take(6));
                string[][] journal = book.Worksheet("Журнал").RowsUsed().SkipWhile(r => r.Cell(1).GetString() != "№")
                    .Select(r => r.Cells(1, 5).Select(c => c.GetString()).ToArray()).ToArray();
                Assert.Equal(new[] { "4", "5", "6", "7" }, journal.Skip(1).Select(r => r[0]));
                Assert.Equal(new[] { "6", Date(5, 14, 8, 3, 0), "On", "13", "381" }, journal[3]);
                Assert.Equal("sample.arh", book.Worksheet("Главная").Cell(11, 5).GetString());
                Assert.Equal(new[] { "1", "2", "3" }, book.Worksheet("Электросчетчик за сутки").RowsUsed().Skip(3).Select(r => r.Cell(1).GetString()));
                Assert.Equal(new[] { Date(7, 7, 0, 0, 0), "70000" }, book.Worksheet("Суммарно").Row(6).Cells(2, 3).Select(c => c.GetString()));
            }
        }

        /// <summary>A console call on a file that is not there prints the program's message and ends with a non-zero code.</summary>
        [Fact]
        public void MissingSourceFileGivesTheMessageAndANonZeroExit()
        {
            var (exitCode, output) = Run("-csv", "src", Path.Combine(folder, "missing.arh"), "out", Path.Combine(folder, "missing.csv"));

            Assert.NotEqual(0, exitCode);
            Assert.Contains("Файл архива не найден.", output);
            Assert.False(File.Exists(Path.Combine(folder, "missing.csv")));
        }
    }
}
