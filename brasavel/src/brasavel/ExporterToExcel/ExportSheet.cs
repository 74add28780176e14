/*
 * Pairs a worksheet name with the DataTable to write to it; both are fixed at construction.
 */
using System.Data;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Grouping;



namespace brasavel.ExporterToExcel
{
    public class ExportSheet
    {

        public string SheetName { get; }
        public DataTable Table { get; }

        public ExportSheet(string sheetName, DataTable table)
        {
            SheetName = sheetName;
            Table = table;
        }
    }
}
