/*
 * Stand-in for SourceGrid.Grid (SourceGrid library, not served). The project's forms set only the
 * properties below in designer code and use the grid as a container for other controls, so this is
 * a Panel that keeps those settings and stretches its child controls to its width when asked.
 */
using System.Windows.Forms;

namespace SourceGrid
{
    public enum CellOptimizeMode
    {
        None,
        ForRows,
        ForColumns
    }

    public enum GridSelectionMode
    {
        Cell,
        Row,
        Column
    }

    public class Grid : Panel
    {
        private bool autoStretchColumnsToFitWidth;

        public CellOptimizeMode OptimizeMode { get; set; }

        public GridSelectionMode SelectionMode { get; set; }

        public string ToolTipText { get; set; }

        /// <summary>
        /// Растягивает вложенные элементы по ширине сетки.
        /// </summary>
        public bool AutoStretchColumnsToFitWidth
        {
            get { return autoStretchColumnsToFitWidth; }
            set
            {
                autoStretchColumnsToFitWidth = value;
                PerformLayout();
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (autoStretchColumnsToFitWidth)
            {
                foreach (Control control in Controls)
                {
                    if (control.Dock == DockStyle.None)
                    {
                        control.Width = ClientSize.Width - control.Left;
                    }
                }
            }
        }
    }
}
