// Stands in for Syncfusion.Drawing (Syncfusion Essential Studio): only the brush description the project's designers and grids set.
using System.Drawing;

namespace Syncfusion.Drawing
{
    public enum GradientStyle { None, ForwardDiagonal }

    /// <summary>A solid or two-colour gradient fill; BackColor is the solid (or first) colour.</summary>
    public class BrushInfo
    {
        public BrushInfo(Color color) { BackColor = color; ForeColor = color; }

        public BrushInfo(GradientStyle style, Color foreColor, Color backColor)
        {
            GradientStyle = style; ForeColor = foreColor; BackColor = backColor;
        }

        public GradientStyle GradientStyle { get; }
        public Color ForeColor { get; }
        public Color BackColor { get; }
    }
}
