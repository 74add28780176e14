// Stands in for Syncfusion.XlsIO (Syncfusion Essential Studio): the workbook calls the project's Excel exporters make,
// handed on to ClosedXML, so SaveAs writes a real .xlsx with the sheets, values, merges, fonts, fills, freeze panes,
// hyperlinks and column widths written.
using System;
using System.Globalization;
using System.Linq;
using ClosedXML.Excel;

namespace Syncfusion.XlsIO
{
    public enum ExcelVersion { Excel97to2003, Excel2007 }

    public enum ExcelHAlign { HAlignLeft }

    public enum ExcelHyperLinkType { Workbook }

    /// <summary>Colours of the Excel palette, by palette index.</summary>
    public enum ExcelKnownColors { Light_green = 42 }

    public interface IApplication
    {
        ExcelVersion DefaultVersion { get; set; }
        IWorkbooks Workbooks { get; }
    }

    public interface IWorkbooks
    {
        IWorkbook Create(int sheetCount);
    }

    public interface IWorkbook
    {
        IWorksheets Worksheets { get; }
        void SaveAs(string fileName);
        void Close();
    }

    public interface IWorksheets
    {
        int Count { get; }
        IWorksheet this[int index] { get; }
        void Remove(int index);
    }

    public interface IWorksheet
    {
        string Name { get; set; }
        IRange Range { get; }
        IRange[] Rows { get; }
        IRange this[int row, int column] { get; }
        IHyperLinks HyperLinks { get; }
        void SetValue(int row, int column, string value);
        void SetColumnWidth(int column, double width);
    }

    public interface IRange
    {
        IRange this[int row, int column, int lastRow, int lastColumn] { get; }
        string Text { get; set; }
        ExcelHAlign HorizontalAlignment { set; }
        IStyle CellStyle { get; }
        void Merge();
        void FreezePanes();
    }

    public interface IStyle
    {
        IFont Font { get; }
        IInterior Interior { get; }
    }

    public interface IFont
    {
        bool Bold { get; set; }
        string FontName { get; set; }
    }

    public interface IInterior
    {
        ExcelKnownColors ColorIndex { set; }
    }

    public interface IHyperLinks
    {
        IHyperLink Add(IRange range);
    }

    public interface IHyperLink
    {
        ExcelHyperLinkType Type { get; set; }
        string Address { get; set; }
        string ScreenTip { get; set; }
        string TextToDisplay { get; set; }
    }

    public class ExcelEngine : IDisposable
    {
        public IApplication Excel { get; } = new XlApplication();

        /// <summary>
        /// Dispose has an empty body in this stub, so a workbook's ClosedXML data is only released
        /// by IWorkbook.Close. Syncfusion's ExcelEngine releases the engine's resources when it is
        /// disposed.
        /// </summary>
        public void Dispose() { }
    }

    internal class XlApplication : IApplication, IWorkbooks
    {
        /// <summary>
        /// DefaultVersion is stored but never read here, so SaveAs always writes ClosedXML's .xlsx
        /// format. In Syncfusion, Excel97to2003 makes new workbooks save in the older .xls format.
        /// </summary>
        public ExcelVersion DefaultVersion { get; set; } = ExcelVersion.Excel2007;
        public IWorkbooks Workbooks => this;

        /// <summary>A new workbook with the sheets Sheet1..SheetN.</summary>
        public IWorkbook Create(int sheetCount)
        {
            var book = new XLWorkbook();
            for (int i = 1; i <= sheetCount; i++)
                book.Worksheets.Add("Sheet" + i);
            return new XlWorkbook(book);
        }
    }

    internal class XlWorkbook : IWorkbook, IWorksheets
    {
        private readonly XLWorkbook book;

        public XlWorkbook(XLWorkbook book) { this.book = book; }

        public IWorksheets Worksheets => this;
        public int Count => book.Worksheets.Count;
        public IWorksheet this[int index] => new XlWorksheet(book.Worksheet(index + 1));
        public void Remove(int index) => book.Worksheet(index + 1).Delete();
        public void SaveAs(string fileName) => book.SaveAs(fileName);
        public void Close() => book.Dispose();
    }

    internal class XlWorksheet : IWorksheet, IHyperLinks
    {
        private readonly IXLWorksheet sheet;

        public XlWorksheet(IXLWorksheet sheet) { this.sheet = sheet; }

        public string Name { get => sheet.Name; set => sheet.Name = value; }

        /// <summary>The whole sheet; its indexer gives a range by first and last row and column.</summary>
        public IRange Range => new XlRange(sheet, null);

        /// <summary>The rows of the used range.</summary>
        public IRange[] Rows
        {
            get
            {
                IXLRange used = sheet.RangeUsed();
                return used == null ? new IRange[0] : used.Rows().Select(r => (IRange)new XlRange(sheet, r.AsRange())).ToArray();
            }
        }

        public IRange this[int row, int column] => new XlRange(sheet, sheet.Cell(row, column).AsRange());
        public IHyperLinks HyperLinks => this;

        /// <summary>Stores a number when the text reads as one in the current culture, else the text.</summary>
        public void SetValue(int row, int column, string value)
        {
            IXLCell cell = sheet.Cell(row, column);
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out double number) && !double.IsNaN(number) && !double.IsInfinity(number))
                cell.Value = number;
            else
                cell.Value = value;
        }

        public void SetColumnWidth(int column, double width) => sheet.Column(column).Width = width;

        public IHyperLink Add(IRange range) => new XlHyperLink(((XlRange)range).Cells.FirstCell());
    }

    internal class XlRange : IRange, IStyle, IFont, IInterior
    {
        private readonly IXLWorksheet sheet;
        private IXLRange range;

        public XlRange(IXLWorksheet sheet, IXLRange range)
        {
            this.sheet = sheet;
            this.range = range;
        }

        internal IXLRange Cells => range ?? (range = sheet.Range(1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber));

        public IRange this[int row, int column, int lastRow, int lastColumn] => new XlRange(sheet, sheet.Range(row, column, lastRow, lastColumn));

        /// <summary>The text of the first cell (the one a merged range shows).</summary>
        public string Text
        {
            get => Cells.FirstCell().GetString();
            set => Cells.FirstCell().Value = value;
        }

        public ExcelHAlign HorizontalAlignment
        {
            set => Cells.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left;
        }

        public IStyle CellStyle => this;
        public IFont Font => this;
        public IInterior Interior => this;

        public bool Bold { get => Cells.Style.Font.Bold; set => Cells.Style.Font.Bold = value; }
        public string FontName { get => Cells.Style.Font.FontName; set => Cells.Style.Font.FontName = value; }

        public ExcelKnownColors ColorIndex
        {
            set => Cells.Style.Fill.BackgroundColor = XLColor.FromIndex((int)value);
        }

        public void Merge() => Cells.Merge();

        /// <summary>Freezes the rows above and the columns left of the range's first cell.</summary>
        public void FreezePanes()
        {
            IXLAddress first = Cells.RangeAddress.FirstAddress;
            sheet.SheetView.Freeze(first.RowNumber - 1, first.ColumnNumber - 1);
        }
    }

    /// <summary>A link in a cell; each setting is written to the cell at once.</summary>
    internal class XlHyperLink : IHyperLink
    {
        private readonly IXLCell cell;
        private string address;
        private string screenTip;

        public XlHyperLink(IXLCell cell) { this.cell = cell; }

        /// <summary>
        /// Type is kept but never read. Apply writes every address through XLHyperlink's string
        /// form, which is a location inside the workbook. Syncfusion instead reads Address
        /// according to Type, for example as a URL.
        /// </summary>
        public ExcelHyperLinkType Type { get; set; }

        public string Address { get => address; set { address = value; Apply(); } }
        public string ScreenTip { get => screenTip; set { screenTip = value; Apply(); } }

        public string TextToDisplay
        {
            get => cell.GetString();
            set => cell.Value = value;
        }

        // Workbook links point inside the workbook, e.g. 'Sheet'!A1.
        private void Apply()
        {
            if (address != null)
                cell.SetHyperlink(new XLHyperlink(address, screenTip));
        }
    }
}
