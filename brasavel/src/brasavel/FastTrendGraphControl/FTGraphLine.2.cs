/*
 * Bundles one trend's ZedGraph curves (main, RMS, max level), its max-point text label and an RMS
 * flag.
 */
using ZedGraph;

namespace brasavel.FastTrendGraphControl
{
    public class FTGraphLine
    {
        public LineItem MainLine { get; set; }

        public LineItem RmsLine { get; set; }
        
        public LineItem MaxLevelLine { get; set; }

        public TextObj TextObjectMaxPoint { get; set; }

        public bool IsRMS { get; set; }

    }
}
