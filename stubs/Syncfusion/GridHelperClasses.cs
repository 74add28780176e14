// Stands in for Syncfusion.GridHelperClasses (Syncfusion Essential Studio): the field chooser, the row-resizing engine
// factory and the grid print document, with only the members the project calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace Syncfusion.GridHelperClasses
{
    public class AllowResizingIndividualRows : GridEngineFactoryBase { }

    /// <summary>Lets the user choose the visible columns from a right click on a column header (FieldChooserShowing first).</summary>
    public class FieldChooser
    {
        public FieldChooser(GridGroupingControl grid) { grid.FieldChooserEnabled = true; }
    }

    /// <summary>
    /// Prints a grid as a table: the column headers on every page, then its rows (for a grouping grid's table
    /// control, the visible columns of the filtered records), as many rows per page as fit. Columns are scaled
    /// down together when they are wider than the page.
    /// </summary>
    public class GridPrintDocumentAdv : PrintDocument
    {
        readonly GridControlBase grid;
        readonly List<string> headers = new List<string>();
        readonly List<int> widths = new List<int>();
        readonly List<string[]> rows = new List<string[]>();
        int nextRow;

        public GridPrintDocumentAdv(GridControlBase grid) { this.grid = grid; }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            headers.Clear();
            widths.Clear();
            rows.Clear();
            grid.GetPrintTable(headers, widths, rows);
            nextRow = 0;
            base.OnBeginPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            Rectangle area = e.MarginBounds;
            float total = Math.Max(1, widths.Sum());
            float scale = Math.Min(1f, area.Width / total);
            using (var font = new Font(grid.Font.FontFamily, Math.Max(4f, grid.Font.Size * scale)))
            using (var bold = new Font(font, FontStyle.Bold))
            using (var format = new StringFormat { Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap, LineAlignment = StringAlignment.Center })
            {
                float lineHeight = font.GetHeight(e.Graphics) + 4;
                float y = area.Top;
                DrawRow(e.Graphics, headers.ToArray(), bold, format, area.Left, y, lineHeight, scale, true);
                y += lineHeight;
                while (nextRow < rows.Count && y + lineHeight <= area.Bottom)
                {
                    DrawRow(e.Graphics, rows[nextRow++], font, format, area.Left, y, lineHeight, scale, false);
                    y += lineHeight;
                }
            }
            e.HasMorePages = nextRow < rows.Count;
        }

        void DrawRow(Graphics g, string[] cells, Font font, StringFormat format, float x, float y, float height, float scale, bool header)
        {
            for (int c = 0; c < cells.Length && c < widths.Count; c++)
            {
                var cell = new RectangleF(x, y, widths[c] * scale, height);
                if (header) g.FillRectangle(Brushes.Gainsboro, cell);
                g.DrawRectangle(Pens.Gray, cell.X, cell.Y, cell.Width, cell.Height);
                g.DrawString(cells[c] ?? "", font, Brushes.Black, new RectangleF(cell.X + 2, cell.Y, Math.Max(0, cell.Width - 4), cell.Height), format);
                x += cell.Width;
            }
        }
    }
}
