/*
 * Groups the ZedGraph items drawn for one chart line: the main and RMS curves, the maximum-level
 * marker and its text label, plus an RMS flag.
 */
using ZedGraph;

namespace brasavel.FastTrendGraphControl
{
	/// <summary>
	/// Data-master элемента графика.
	/// </summary>
	public class FTGraphLine
    {
        public LineItem  MainLine { get; set; }
        public LineItem RmsLine { get; set; }
        public LineItem MaxLevelLine { get; set; }
        public TextObj TextObjectMaxPoint { get; set; }
        public bool IsRMS { get; set; }
    }
}
