/*
 * Stand-in for System.Windows.Forms.DataVisualization.Charting (the Chart control of .NET Framework;
 * Mono's copy throws NotImplementedException and no package serves one). Only the types and members
 * the project calls are here. The chart draws its titles, its series (pie and doughnut slices with
 * their labels, columns and bars) and its legend on screen and into SaveImage, and HitTest finds the
 * data point or legend item under a point of the drawing.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Point, Line, Bar, Column, Pie, Doughnut }

    public enum ChartValueType { Auto, Double, Single, Int32, Int64, UInt32, UInt64, String, DateTime, Date, Time }

    public enum Docking { Top, Right, Bottom, Left }

    public enum LegendStyle { Column, Row, Table }

    [Flags]
    public enum AntiAliasingStyles { None = 0, Text = 1, Graphics = 2, All = 3 }

    public enum ChartImageFormat { Jpeg, Png, Bmp, Tiff, Gif, Emf }

    public enum ChartElementType { Nothing, Title, PlottingArea, DataPoint, LegendArea, LegendItem }

    public enum ChartHatchStyle { None, Percent05, Percent10, Percent20, Percent25, Percent50 }

    public class ChartArea
    {
        public string Name { get; set; } = "";
        public Color BackColor { get; set; } = Color.Empty;
    }

    public class Legend
    {
        public string Name { get; set; } = "";
        public Docking Docking { get; set; } = Docking.Right;
        public StringAlignment Alignment { get; set; } = StringAlignment.Near;
        public Color BorderColor { get; set; } = Color.Empty;
        public Color BackColor { get; set; } = Color.Empty;
        /// <summary>
        /// In this stub, the drawing never reads IsTextAutoFit, LegendStyle, TextWrapThreshold or
        /// IsEquallySpacedItems; it only stores them. The library lays its legend out by them.
        /// </summary>
        public bool IsTextAutoFit { get; set; } = true;
        public LegendStyle LegendStyle { get; set; } = LegendStyle.Table;
        public int TextWrapThreshold { get; set; } = 25;
        public bool IsEquallySpacedItems { get; set; }
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8f);
    }

    public class Title
    {
        public string Name { get; set; } = "";
        public string Text { get; set; } = "";
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8f);
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; } = { 0 };
        public string CustomProperties { get; set; } = "";
        public string Label { get; set; } = "";
        public string LegendText { get; set; } = "";
        public Color Color { get; set; } = Color.Empty;
        public Color LabelBackColor { get; set; } = Color.Empty;
        public Color LabelForeColor { get; set; } = Color.Black;
        public Color BackSecondaryColor { get; set; } = Color.Empty;
        public ChartHatchStyle BackHatchStyle { get; set; }
        public int BorderWidth { get; set; } = 1;
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8f);

        public void SetValueXY(object xValue, params object[] yValue)
        {
            XValue = xValue is string ? 0 : Convert.ToDouble(xValue, CultureInfo.InvariantCulture);
            YValues = yValue.Select(y => Convert.ToDouble(y, CultureInfo.InvariantCulture)).ToArray();
        }

        /// <summary>"Exploded=true" (spaces and case aside) pulls a slice out of its pie.</summary>
        internal bool Exploded
        {
            get { return (CustomProperties ?? "").Replace(" ", "").IndexOf("Exploded=true", StringComparison.OrdinalIgnoreCase) >= 0; }
        }
    }

    public class DataPointCollection : Collection<DataPoint> { }

    public class Series
    {
        readonly Dictionary<string, string> properties = new Dictionary<string, string>();

        public Series(string name) { Name = name; }

        public string Name { get; set; }
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;
        public string ChartArea { get; set; } = "";
        public ChartValueType XValueType { get; set; }
        public ChartValueType YValueType { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();

        /// <summary>Custom properties such as PieLabelStyle or DoughnutRadius.</summary>
        public string this[string name]
        {
            get { string v; return properties.TryGetValue(name, out v) ? v : null; }
            set { properties[name] = value; }
        }
    }

    public class ChartAreaCollection : Collection<ChartArea> { }

    public class LegendCollection : Collection<Legend> { }

    public class TitleCollection : Collection<Title> { }

    public class SeriesCollection : Collection<Series>
    {
        /// <summary>
        /// A missing name makes First throw InvalidOperationException in this stub, whereas the
        /// library's collection throws ArgumentException.
        /// </summary>
        public Series this[string name] { get { return this.First(s => s.Name == name); } }
    }

    public class HitTestResult
    {
        public ChartElementType ChartElementType { get; internal set; }
        public int PointIndex { get; internal set; } = -1;
        public Series Series { get; internal set; }
    }

    public class Chart : Control, ISupportInitialize
    {
        // Where the last drawing put each point's slice or bar and legend item.
        readonly List<Tuple<GraphicsPath, HitTestResult>> regions = new List<Tuple<GraphicsPath, HitTestResult>>();
        Size regionsSize;

        public Chart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
        }

        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
        public LegendCollection Legends { get; } = new LegendCollection();
        public TitleCollection Titles { get; } = new TitleCollection();
        public SeriesCollection Series { get; } = new SeriesCollection();
        public AntiAliasingStyles AntiAliasing { get; set; } = AntiAliasingStyles.All;

        public void BeginInit() { }
        public void EndInit() { }

        public void SaveImage(string imageFileName, ChartImageFormat format)
        {
            using (FileStream stream = File.Create(imageFileName))
                SaveImage(stream, format);
        }

        public void SaveImage(Stream imageStream, ChartImageFormat format)
        {
            using (var bitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height)))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    Draw(g, new Rectangle(Point.Empty, bitmap.Size));
                bitmap.Save(imageStream, ImageFormatOf(format));
            }
        }

        public HitTestResult HitTest(int x, int y)
        {
            if (regionsSize != ClientSize)
                using (var bitmap = new Bitmap(Math.Max(1, ClientSize.Width), Math.Max(1, ClientSize.Height)))
                using (Graphics g = Graphics.FromImage(bitmap))
                    Draw(g, new Rectangle(Point.Empty, bitmap.Size));
            foreach (var region in regions)
                if (region.Item1.IsVisible(x, y)) return region.Item2;
            return new HitTestResult { ChartElementType = ChartElementType.Nothing };
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Draw(e.Graphics, ClientRectangle);
        }

        static ImageFormat ImageFormatOf(ChartImageFormat format)
        {
            switch (format)
            {
                case ChartImageFormat.Jpeg: return ImageFormat.Jpeg;
                case ChartImageFormat.Bmp: return ImageFormat.Bmp;
                case ChartImageFormat.Tiff: return ImageFormat.Tiff;
                case ChartImageFormat.Gif: return ImageFormat.Gif;
                // Emf falls to this default, so this stub writes a PNG, while the library writes
                // an EMF metafile for it.
                default: return ImageFormat.Png;
            }
        }

        void Draw(Graphics g, Rectangle bounds)
        {
            foreach (var region in regions) region.Item1.Dispose();
            regions.Clear();
            regionsSize = bounds.Size;
            g.SmoothingMode = (AntiAliasing & AntiAliasingStyles.Graphics) != 0 ? SmoothingMode.AntiAlias : SmoothingMode.None;
            g.TextRenderingHint = (AntiAliasing & AntiAliasingStyles.Text) != 0 ? TextRenderingHint.AntiAlias : TextRenderingHint.SystemDefault;
            using (var back = new SolidBrush(BackColor))
                g.FillRectangle(back, bounds);
            Rectangle rest = Rectangle.Inflate(bounds, -6, -6);

            foreach (Title title in Titles.Where(t => !string.IsNullOrEmpty(t.Text)))
            {
                SizeF size = g.MeasureString(title.Text, title.Font, rest.Width);
                var box = new RectangleF(rest.X, rest.Y, rest.Width, size.Height);
                using (var format = new StringFormat { Alignment = StringAlignment.Center })
                    g.DrawString(title.Text, title.Font, Brushes.Black, box, format);
                rest = Rectangle.FromLTRB(rest.Left, rest.Top + (int)Math.Ceiling(size.Height) + 4, rest.Right, rest.Bottom);
            }

            // Only the first legend is drawn here, and only the first chart area's back colour is
            // used; the library draws every legend and area.
            if (Legends.Count > 0)
                rest = DrawLegend(g, Legends[0], rest);

            if (ChartAreas.Count > 0 && ChartAreas[0].BackColor.A > 0)
                using (var area = new SolidBrush(ChartAreas[0].BackColor))
                    g.FillRectangle(area, rest);

            // Series.ChartArea is ignored in this stub. Pies split the space side by side, and
            // other series share one plot that is skipped whenever any pie exists. The library
            // places each series in the chart area it names.
            List<Series> pies = Series.Where(s => s.ChartType == SeriesChartType.Pie || s.ChartType == SeriesChartType.Doughnut).ToList();
            List<Series> bars = Series.Except(pies).ToList();
            if (pies.Count > 0)
            {
                int width = rest.Width / pies.Count;
                for (int i = 0; i < pies.Count; i++)
                    DrawPie(g, pies[i], new Rectangle(rest.X + i * width, rest.Y, width, rest.Height));
            }
            else if (bars.Count > 0)
                DrawBars(g, bars, rest);
        }

        /// <summary>The legend's items: a pie's points, or one item per series of columns or bars.</summary>
        IEnumerable<Tuple<string, Color, HitTestResult>> LegendItems()
        {
            for (int s = 0; s < Series.Count; s++)
            {
                Series series = Series[s];
                if (series.ChartType == SeriesChartType.Pie || series.ChartType == SeriesChartType.Doughnut)
                {
                    for (int i = 0; i < series.Points.Count; i++)
                    {
                        DataPoint p = series.Points[i];
                        string text = !string.IsNullOrEmpty(p.LegendText) ? p.LegendText : !string.IsNullOrEmpty(p.Label) ? p.Label : "Point " + (i + 1);
                        yield return Tuple.Create(text, ColorOf(series, i),
                            new HitTestResult { ChartElementType = ChartElementType.LegendItem, PointIndex = i, Series = series });
                    }
                }
                else
                    yield return Tuple.Create(series.Name, ColorOf(series, s),
                        new HitTestResult { ChartElementType = ChartElementType.LegendItem, Series = series });
            }
        }

        Rectangle DrawLegend(Graphics g, Legend legend, Rectangle rest)
        {
            var items = LegendItems().ToList();
            if (items.Count == 0) return rest;
            const int box = 12, gap = 8;
            bool across = legend.Docking == Docking.Top || legend.Docking == Docking.Bottom;
            var sizes = items.Select(i => g.MeasureString(i.Item1, legend.Font)).ToList();
            int lineHeight = (int)Math.Ceiling(Math.Max(box, sizes.Max(s => s.Height))) + 4;
            // Items flow in rows under or over the chart, or in a column beside it.
            var places = new List<Rectangle>();
            int x = 0, y = 0, widest = 0;
            foreach (SizeF size in sizes)
            {
                int w = box + 4 + (int)Math.Ceiling(size.Width);
                if (across && x > 0 && x + w > rest.Width) { x = 0; y += lineHeight; }
                places.Add(new Rectangle(x, y, w, lineHeight));
                widest = Math.Max(widest, w);
                if (across) x += w + gap; else y += lineHeight;
            }
            int height = across ? y + lineHeight : y;
            int rowWidth = across ? places.Max(p => p.Right) : widest;
            Rectangle area;
            if (across)
            {
                int left = legend.Alignment == StringAlignment.Center ? rest.X + (rest.Width - rowWidth) / 2
                    : legend.Alignment == StringAlignment.Far ? rest.Right - rowWidth : rest.X;
                area = new Rectangle(left, legend.Docking == Docking.Bottom ? rest.Bottom - height : rest.Y, rowWidth, height);
                rest = legend.Docking == Docking.Bottom ? Rectangle.FromLTRB(rest.Left, rest.Top, rest.Right, area.Top - 4)
                    : Rectangle.FromLTRB(rest.Left, area.Bottom + 4, rest.Right, rest.Bottom);
            }
            else
            {
                area = new Rectangle(legend.Docking == Docking.Left ? rest.X : rest.Right - widest, rest.Y, widest, height);
                rest = legend.Docking == Docking.Left ? Rectangle.FromLTRB(area.Right + 4, rest.Top, rest.Right, rest.Bottom)
                    : Rectangle.FromLTRB(rest.Left, rest.Top, area.Left - 4, rest.Bottom);
            }
            if (legend.BackColor.A > 0)
                using (var back = new SolidBrush(legend.BackColor)) g.FillRectangle(back, area);
            if (legend.BorderColor.A > 0)
                using (var border = new Pen(legend.BorderColor)) g.DrawRectangle(border, area);
            for (int i = 0; i < items.Count; i++)
            {
                Rectangle place = places[i];
                place.Offset(area.Location);
                using (var fill = new SolidBrush(items[i].Item2))
                    g.FillRectangle(fill, place.X, place.Y + (place.Height - box) / 2, box, box);
                g.DrawString(items[i].Item1, legend.Font, Brushes.Black, place.X + box + 4, place.Y + 2);
                var path = new GraphicsPath();
                path.AddRectangle(place);
                regions.Add(Tuple.Create(path, items[i].Item3));
            }
            return rest;
        }

        void DrawPie(Graphics g, Series series, Rectangle area)
        {
            double total = series.Points.Sum(p => Math.Max(0, p.YValues.FirstOrDefault()));
            if (total <= 0) return;
            int diameter = Math.Max(10, Math.Min(area.Width, area.Height) - 20);
            var circle = new Rectangle(area.X + (area.Width - diameter) / 2, area.Y + (area.Height - diameter) / 2, diameter, diameter);
            double hole = 0;
            if (series.ChartType == SeriesChartType.Doughnut)
            {
                double percent;
                hole = 1 - (double.TryParse(series["DoughnutRadius"], NumberStyles.Float, CultureInfo.InvariantCulture, out percent) ? percent : 60) / 100.0;
            }
            float start = -90;
            for (int i = 0; i < series.Points.Count; i++)
            {
                DataPoint point = series.Points[i];
                float sweep = (float)(360 * Math.Max(0, point.YValues.FirstOrDefault()) / total);
                double middle = (start + sweep / 2) * Math.PI / 180;
                Rectangle slice = circle;
                if (point.Exploded)
                    slice.Offset((int)(Math.Cos(middle) * diameter / 20), (int)(Math.Sin(middle) * diameter / 20));
                var path = new GraphicsPath();
                if (hole > 0)
                {
                    int inset = (int)(diameter * (1 - hole) / 2);
                    Rectangle inner = Rectangle.Inflate(slice, -inset, -inset);
                    path.AddArc(slice, start, sweep);
                    path.AddArc(inner, start + sweep, -sweep);
                    path.CloseFigure();
                }
                else
                    path.AddPie(slice, start, Math.Max(sweep, 0.01f));
                using (Brush fill = point.BackHatchStyle != ChartHatchStyle.None
                    ? (Brush)new HatchBrush(HatchOf(point.BackHatchStyle), point.BackSecondaryColor, ColorOf(series, i))
                    : new SolidBrush(ColorOf(series, i)))
                    g.FillPath(fill, path);
                using (var border = new Pen(Color.White, Math.Max(1, point.BorderWidth)))
                    g.DrawPath(border, path);
                regions.Add(Tuple.Create(path, new HitTestResult { ChartElementType = ChartElementType.DataPoint, PointIndex = i, Series = series }));

                if (!string.IsNullOrEmpty(point.Label))
                {
                    // Inside the slice (midway through the ring of a doughnut), or outside the circle.
                    bool inside = series["PieLabelStyle"] != "Outside";
                    // In this stub, any PieLabelStyle but Outside puts the label inside the slice,
                    // Disabled included, whereas the library hides the labels when the style is
                    // Disabled.
                    double r = inside ? diameter / 2.0 * (hole > 0 ? 1 - hole / 2 : 0.6) : diameter / 2.0 + 12;
                    var centre = new PointF((float)(slice.X + slice.Width / 2.0 + Math.Cos(middle) * r), (float)(slice.Y + slice.Height / 2.0 + Math.Sin(middle) * r));
                    SizeF size = g.MeasureString(point.Label, point.Font, diameter / 2);
                    var box = new RectangleF(centre.X - size.Width / 2, centre.Y - size.Height / 2, size.Width, size.Height);
                    if (point.LabelBackColor.A > 0)
                        using (var back = new SolidBrush(point.LabelBackColor)) g.FillRectangle(back, box);
                    using (var text = new SolidBrush(point.LabelForeColor))
                        g.DrawString(point.Label, point.Font, text, box);
                }
                start += sweep;
            }
        }

        void DrawBars(Graphics g, List<Series> series, Rectangle area)
        {
            double max = Math.Max(1e-9, series.SelectMany(s => s.Points).Select(p => p.YValues.FirstOrDefault()).DefaultIfEmpty(0).Max());
            int count = series.Max(s => s.Points.Count);
            if (count == 0) return;
            Rectangle plot = Rectangle.FromLTRB(area.Left + 30, area.Top + 4, area.Right - 4, area.Bottom - 20);
            g.DrawLine(Pens.Black, plot.Left, plot.Top, plot.Left, plot.Bottom);
            g.DrawLine(Pens.Black, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
            bool horizontal = series[0].ChartType == SeriesChartType.Bar;
            float slot = (horizontal ? plot.Height : plot.Width) / (float)count;
            float thickness = slot * 0.8f / series.Count;
            for (int s = 0; s < series.Count; s++)
            {
                for (int i = 0; i < series[s].Points.Count; i++)
                {
                    DataPoint point = series[s].Points[i];
                    // Negative values get zero length in this stub, and the axes carry no labels
                    // or gridlines, unlike the library's column and bar charts.
                    float length = (float)(Math.Max(0, point.YValues.FirstOrDefault()) / max * (horizontal ? plot.Width : plot.Height));
                    float offset = i * slot + slot * 0.1f + s * thickness;
                    RectangleF bar = horizontal
                        ? new RectangleF(plot.Left, plot.Top + offset, length, thickness)
                        : new RectangleF(plot.Left + offset, plot.Bottom - length, thickness, length);
                    Color color = series.Count == 1 && !point.Color.IsEmpty ? point.Color : ColorOf(series[s], series.Count == 1 ? i : s);
                    using (var fill = new SolidBrush(color)) g.FillRectangle(fill, bar);
                    var path = new GraphicsPath();
                    path.AddRectangle(bar);
                    regions.Add(Tuple.Create(path, new HitTestResult { ChartElementType = ChartElementType.DataPoint, PointIndex = i, Series = series[s] }));
                    if (!string.IsNullOrEmpty(point.Label))
                        using (var text = new SolidBrush(point.LabelForeColor))
                            g.DrawString(point.Label, point.Font, text, bar.X, horizontal ? bar.Y : bar.Y - point.Font.Height);
                }
            }
        }

        static readonly Color[] Palette = { Color.SteelBlue, Color.Orange, Color.SeaGreen, Color.IndianRed, Color.MediumPurple, Color.Goldenrod, Color.Teal, Color.SlateGray };

        static Color ColorOf(Series series, int index)
        {
            if (index < series.Points.Count && !series.Points[index].Color.IsEmpty && (series.ChartType == SeriesChartType.Pie || series.ChartType == SeriesChartType.Doughnut))
                return series.Points[index].Color;
            if (series.Points.Count > 0 && !series.Points[0].Color.IsEmpty && series.ChartType != SeriesChartType.Pie && series.ChartType != SeriesChartType.Doughnut)
                return series.Points[0].Color;
            return Palette[index % Palette.Length];
        }

        static HatchStyle HatchOf(ChartHatchStyle style)
        {
            switch (style)
            {
                case ChartHatchStyle.Percent05: return HatchStyle.Percent05;
                case ChartHatchStyle.Percent10: return HatchStyle.Percent10;
                case ChartHatchStyle.Percent20: return HatchStyle.Percent20;
                case ChartHatchStyle.Percent50: return HatchStyle.Percent50;
                default: return HatchStyle.Percent25;
            }
        }
    }
}
