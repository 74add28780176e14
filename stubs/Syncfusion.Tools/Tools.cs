// Stands in for Syncfusion.Windows.Forms.Tools (Syncfusion Essential Studio): the tab, splitter, progress, tree,
// tooltip and tool strip controls the project creates, with only the members it calls; appearance settings are plain properties.
// Deviation from the library: TabPageAdv derives from System.Windows.Forms.TabPage (there it is a Panel), because the
// project assigns TabControlAdv.TabPages[i] and SelectedTab to TabPage variables; TabControlAdv shows its pages in an
// inner System.Windows.Forms.TabControl, and TabSplitterContainer is a SplitContainer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public class TabPageAdv : TabPage
    {
        public TabPageAdv() { }
        public TabPageAdv(string text) : base(text) { }

        public Image Image { get; set; }
        public Size ImageSize { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ThemesEnabled { get; set; }
    }

    /// <summary>The pages of a TabControlAdv, in tab order; adding, inserting and removing also shows or drops the tab.</summary>
    public class TabPageAdvCollection : ArrayList
    {
        private readonly TabControl tabs;

        internal TabPageAdvCollection(TabControl tabs) { this.tabs = tabs; }

        public new TabPageAdv this[int index] => (TabPageAdv)base[index];

        public override int Add(object value)
        {
            var page = (TabPageAdv)value;
            int index = base.Add(page);
            tabs.TabPages.Add(page);
            SelectFirst();
            return index;
        }

        public override void Insert(int index, object value)
        {
            var page = (TabPageAdv)value;
            base.Insert(index, page);
            tabs.TabPages.Insert(index, page);
            SelectFirst();
        }

        public override void Remove(object obj)
        {
            int index = IndexOf(obj);
            if (index >= 0)
                RemoveAt(index);
        }

        public override void RemoveAt(int index)
        {
            TabPageAdv page = this[index];
            base.RemoveAt(index);
            tabs.TabPages.Remove(page);
        }

        public override void Clear()
        {
            base.Clear();
            tabs.TabPages.Clear();
        }

        // The first page shown is selected, also before the control has a window.
        private void SelectFirst()
        {
            if (tabs.SelectedIndex < 0 && tabs.TabCount > 0)
                tabs.SelectedIndex = 0;
        }
    }

    public class TabRenderer3D { }

    public enum TabPrimitiveHostAlignment { Near, Center }

    public enum TabPrimitiveType { Border, VerticalRule, HorizontalLine, VerticalLine }

    public class TabPrimitive
    {
        /// <summary>
        /// This stub drops every argument, while the library's TabPrimitive keeps its type, image,
        /// colour, visibility, width, name and tool tip so that the host can draw it.
        /// </summary>
        public TabPrimitive(TabPrimitiveType type, Image image, Color color, bool visible, int width, string name, string toolTip) { }
    }

    public class TabPrimitivesCollection : List<TabPrimitive> { }

    /// <summary>
    /// The primitives added here are only stored and never drawn, whereas the library shows them in
    /// the tab strip when Visible is set.
    /// </summary>
    public class TabPrimitivesHost
    {
        public TabPrimitiveHostAlignment Alignment { get; set; }
        public TabPrimitivesCollection TabPrimitives { get; } = new TabPrimitivesCollection();
        public bool Visible { get; set; }
    }

    public class TabControlAdv : Control, ISupportInitialize
    {
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        protected Control m_sbScrollButtons = new Control();

        public TabControlAdv()
        {
            TabPages = new TabPageAdvCollection(tabs);
            Controls.Add(tabs);
        }

        public TabPageAdvCollection TabPages { get; }
        public int TabCount => TabPages.Count;

        public int SelectedIndex
        {
            get => tabs.SelectedIndex;
            set => tabs.SelectedIndex = value;
        }

        public TabPageAdv SelectedTab
        {
            get => (TabPageAdv)tabs.SelectedTab;
            set => tabs.SelectedTab = value;
        }

        public TabAlignment Alignment { get => tabs.Alignment; set => tabs.Alignment = value; }
        public ImageList ImageList { get => tabs.ImageList; set => tabs.ImageList = value; }
        public new Point Padding { get => tabs.Padding; set => tabs.Padding = value; }

        public Font ActiveTabFont { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public bool BorderVisible { get; set; }
        public bool RotateTextWhenVertical { get; set; }
        public bool ShowScroll { get; set; }
        public Type TabStyle { get; set; }
        public StringAlignment TextLineAlignment { get; set; }
        public bool ThemesEnabled { get; set; }
        public TabPrimitivesHost TabPrimitivesHost { get; } = new TabPrimitivesHost();

        public void BeginInit() { }
        public void EndInit() { }

        protected override ControlCollection CreateControlsInstance() => new PageControls(this);

        // A page added through Controls (as the designer does) joins TabPages.
        private class PageControls : ControlCollection
        {
            private readonly TabControlAdv owner;

            public PageControls(TabControlAdv owner) : base(owner) { this.owner = owner; }

            public override void Add(Control value)
            {
                if (value is TabPageAdv page)
                    owner.TabPages.Add(page);
                else
                    base.Add(value);
            }
        }
    }

    public class TabSplitterPage : Panel
    {
        public string ToolTip { get; set; }
    }

    /// <summary>The pages shown on one side of a TabSplitterContainer.</summary>
    public class TabSplitterPageCollection
    {
        private readonly Control side;

        internal TabSplitterPageCollection(Control side) { this.side = side; }

        public void AddRange(TabSplitterPage[] pages)
        {
            foreach (TabSplitterPage page in pages)
            {
                page.Dock = DockStyle.Fill;
                side.Controls.Add(page);
            }
        }
    }

    /// <summary>Primary pages on the first side, secondary pages on the second; Collapsed hides the second side.</summary>
    public class TabSplitterContainer : SplitContainer
    {
        private int pendingPosition = -1;

        public TabSplitterContainer()
        {
            Orientation = Orientation.Horizontal;
            PrimaryPages = new TabSplitterPageCollection(Panel1);
            SecondaryPages = new TabSplitterPageCollection(Panel2);
        }

        public TabSplitterPageCollection PrimaryPages { get; }
        public TabSplitterPageCollection SecondaryPages { get; }
        public Color SplitterBackColor { get; set; }

        public bool Collapsed
        {
            get => Panel2Collapsed;
            set => Panel2Collapsed = value;
        }

        // A position that does not fit yet is kept and applied once the container is large enough.
        public int SplitterPosition
        {
            get => SplitterDistance;
            set { pendingPosition = value; ApplyPosition(); }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ApplyPosition();
        }

        private void ApplyPosition()
        {
            if (pendingPosition < 0)
                return;
            int max = (Orientation == Orientation.Vertical ? Width : Height) - SplitterWidth - Panel2MinSize;
            if (max < Panel1MinSize)
                return;
            SplitterDistance = Math.Max(Panel1MinSize, Math.Min(pendingPosition, max));
            if (pendingPosition <= max)
                pendingPosition = -1;
        }
    }

    public enum ProgressBarStyles { System, Tube, RoundPartial }

    public enum ProgressBarTextStyles { Custom, Both }

    /// <summary>Fills the part Value/Maximum of its width and shows CustomText over it.</summary>
    public class ProgressBarAdv : Control, ISupportInitialize
    {
        private int maximum = 100;
        private int value;
        private string customText;

        public ProgressBarAdv()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public int Maximum { get => maximum; set { maximum = value; Invalidate(); } }
        public int Value { get => value; set { this.value = value; Invalidate(); } }
        public string CustomText { get => customText; set { customText = value; Invalidate(); } }

        public ProgressBarTextStyles TextStyle { get; set; }
        public ProgressBarStyles ProgressFallbackStyle { get; set; }
        public Color BackGradientEndColor { get; set; }
        public Color BackGradientStartColor { get; set; }
        public Color[] BackMultipleColors { get; set; }
        public bool BackSegments { get; set; }
        public Color BackTubeEndColor { get; set; }
        public Color BackTubeStartColor { get; set; }
        public Color BorderColor { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public bool CustomWaitingRender { get; set; }
        public Color FontColor { get; set; }
        public Image ForegroundImage { get; set; }
        public Color GradientEndColor { get; set; }
        public Color GradientStartColor { get; set; }
        public Color[] MultipleColors { get; set; }
        public int SegmentWidth { get; set; }
        public bool TextShadow { get; set; }
        public bool ThemesEnabled { get; set; }
        public Color TubeEndColor { get; set; }
        public Color TubeStartColor { get; set; }
        public int WaitingGradientWidth { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// Only a solid fill in GradientStartColor (or the highlight colour), a border and centred
        /// CustomText are painted here, so the tube, gradient, segment and multiple-colour settings
        /// above have no effect, whereas the library draws those styles.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int filled = maximum > 0 ? (int)((long)Width * Math.Max(0, Math.Min(value, maximum)) / maximum) : 0;
            using (var brush = new SolidBrush(GradientStartColor.IsEmpty ? SystemColors.Highlight : GradientStartColor))
                e.Graphics.FillRectangle(brush, 0, 0, filled, Height);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, BorderColor.IsEmpty ? SystemColors.ControlDark : BorderColor, ButtonBorderStyle.Solid);
            TextRenderer.DrawText(e.Graphics, customText, Font, ClientRectangle, FontColor.IsEmpty ? ForeColor : FontColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    public enum TreeStyle { Default }

    /// <summary>The help-text and tool-tip windows of a TreeViewAdv.</summary>
    public class ToolTipControl : Control
    {
        public BorderStyle BorderStyle { get; set; }
    }

    /// <summary>A tree node with a three-state check box, shown through a System.Windows.Forms.TreeNode.</summary>
    public class TreeNodeAdv
    {
        internal readonly TreeNode Node = new TreeNode();
        internal TreeNodeAdv Parent;
        private CheckState checkState;

        public TreeNodeAdv()
        {
            Node.Tag = this;
            Nodes = new TreeNodeAdvCollection(Node.Nodes, this);
        }

        public string Text { get => Node.Text; set => Node.Text = value; }
        public object Tag { get; set; }
        public TreeNodeAdvCollection Nodes { get; }

        /// <summary>
        /// Indeterminate is kept in checkState but shows as a cleared box, because the inner
        /// TreeNode has only two check states, whereas the library's TreeViewAdv draws the third
        /// state.
        /// </summary>
        public CheckState CheckState
        {
            get => checkState;
            set { checkState = value; Node.Checked = value == CheckState.Checked; }
        }

        public bool Expanded
        {
            get => Node.IsExpanded;
            set { if (value) Node.Expand(); else Node.Collapse(); }
        }

        /// <summary>When set, the node's check box follows its children: checking it checks them, and their mix sets it.</summary>
        public bool InteractiveCheckBox { get; set; }
        public bool ShowCheckBox { get; set; }
        public int OpenImgIndex { get; set; }
        public int ClosedImgIndex { get; set; }
        public int NoChildrenImgIndex { get; set; }
    }

    public class TreeNodeAdvCollection : IEnumerable
    {
        private readonly List<TreeNodeAdv> nodes = new List<TreeNodeAdv>();
        private readonly TreeNodeCollection shown;
        private readonly TreeNodeAdv owner;

        internal TreeNodeAdvCollection(TreeNodeCollection shown, TreeNodeAdv owner)
        {
            this.shown = shown;
            this.owner = owner;
        }

        public int Count => nodes.Count;
        public TreeNodeAdv this[int index] => nodes[index];

        public int Add(TreeNodeAdv node)
        {
            node.Parent = owner;
            nodes.Add(node);
            shown.Add(node.Node);
            return nodes.Count - 1;
        }

        public void Clear()
        {
            nodes.Clear();
            shown.Clear();
        }

        public IEnumerator GetEnumerator() => nodes.GetEnumerator();
    }

    public class TreeViewAdv : Control, ISupportInitialize
    {
        private readonly TreeView tree = new TreeView { Dock = DockStyle.Fill };

        public TreeViewAdv()
        {
            Nodes = new TreeNodeAdvCollection(tree.Nodes, null);
            tree.AfterCheck += Tree_AfterCheck;
            Controls.Add(tree);
        }

        public TreeNodeAdvCollection Nodes { get; }
        public bool ShowCheckBoxes { get => tree.CheckBoxes; set => tree.CheckBoxes = value; }
        public ToolTipControl HelpTextControl { get; } = new ToolTipControl();
        public ToolTipControl ToolTipControl { get; } = new ToolTipControl();
        public bool CanSelectDisabledNode { get; set; }
        public Color MetroColor { get; set; }
        public bool ShowFocusRect { get; set; }
        public ImageList StateImageList { get; set; }
        public TreeStyle Style { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        private void Tree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Action == TreeViewAction.Unknown)
                return; // set from code
            var node = (TreeNodeAdv)e.Node.Tag;
            node.CheckState = e.Node.Checked ? CheckState.Checked : CheckState.Unchecked;
            if (node.InteractiveCheckBox)
                SetChildren(node, node.CheckState);
            TreeNodeAdv parent = node.Parent;
            if (parent != null && parent.InteractiveCheckBox)
            {
                int checkedCount = 0;
                foreach (TreeNodeAdv child in parent.Nodes)
                    if (child.CheckState == CheckState.Checked)
                        checkedCount++;
                parent.CheckState = checkedCount == parent.Nodes.Count ? CheckState.Checked
                    : checkedCount == 0 ? CheckState.Unchecked : CheckState.Indeterminate;
            }
        }

        private static void SetChildren(TreeNodeAdv node, CheckState state)
        {
            foreach (TreeNodeAdv child in node.Nodes)
            {
                child.CheckState = state;
                SetChildren(child, state);
            }
        }
    }

    public class ToolStripEx : ToolStrip
    {
        public Image Image { get; set; }
        public bool Office12Mode { get; set; }
    }
}
