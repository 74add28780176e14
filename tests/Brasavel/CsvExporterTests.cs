using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using brasavel.ExporterToCSV;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Xunit;

namespace Tests.Brasavel
{
    public class CsvExporterTests
    {
        [Fact]
        public void GridIsWrittenAsCaptionHeaderAndRowsSeparatedBySemicolons()
        {
            var table = new DataTable("Журнал");
            table.Columns.Add("№");
            table.Columns.Add("Событие");
            table.Rows.Add("000001", "Пуск \"ручной\"");
            table.Rows.Add("000002", "Останов");
            var grid = new GridGroupingControl { DataSource = new DataView(table) };
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");

            try
            {
                new CsvExporter(new ArrayList { grid }, file).ExportToCSV_CMD();

                string text = File.ReadAllText(file, Encoding.GetEncoding(1251));
                Assert.Equal("Журнал\n№;Событие;\n000001;Пуск ручной;\n000002;Останов;\n\n", text);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
