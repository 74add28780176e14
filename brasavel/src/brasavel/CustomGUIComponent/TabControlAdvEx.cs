/*
 * Styles the Syncfusion tab control for one of two layouts, 3D-themed tabs along the top or
 * vertical tabs down the left with a ruled edge. One of the Init methods is meant to be called
 * after construction, and each constructor runs InitializeComponent, which attaches a handler to
 * the base class's scroll buttons.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace brasavel.CustomGUIComponent
{
  /// <summary>
  /// Класс стилизации TabControlAdv
  /// </summary>
  public class TabControlAdvEx : TabControlAdv
  {
    #region Var
    private System.ComponentModel.IContainer components;
    #endregion

    #region Constructor
    /// <summary>
    /// Основной конструктор
    /// </summary>
    public TabControlAdvEx()
    {
      // This wires the scroll-button click handler and wraps it in Begin/EndInit with layout
      // suspended.
      InitializeComponent();
    }
    /// <summary>
    /// Конструктор с встраиванием экземпляра IContainer
    /// </summary>
    /// <param name="container">Экземпляр IContainer</param>
    public TabControlAdvEx(System.ComponentModel.IContainer container)
    {
      // Adding the control to the container ties its disposal to the container's.
      container.Add(this);
      InitializeComponent();
    }
    #endregion

    #region Methods
    /// <summary>
    /// Выбор вкладки, где i - номер вкладки, начиная с нуля
    /// </summary>
    /// <param name="i"></param>
    public void SelectTab(int i)
    {
      // This sets the selected tab by zero-based index through the base SelectedIndex property.
      this.SelectedIndex = i;
    }
    /// <summary>
    /// Инициализация для стилизации вкладок сверху
    /// </summary>
    public void InitForTopOrientedTab()
    {
      this.ThemesEnabled = true;
      // The tab renderer is chosen by type, and the 3D renderer draws the tabs with themes
      // enabled.
      this.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRenderer3D);

      // The padding is 6 horizontal by 1 vertical around each tab's text.
      this.Padding = new System.Drawing.Point(6, 1);
      //for set Arrows
      this.ShowScroll = true;
    }
    /// <summary>
    /// Инициализация для стилизации вкладок слева
    /// </summary>
    public void InitForLeftOrientedTab()
    {
      // Tabs are placed on the left, and RotateTextWhenVertical below turns their labels to run
      // vertically.
      this.Alignment = System.Windows.Forms.TabAlignment.Left;
      this.ThemesEnabled = true;
      this.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRenderer3D);

      this.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.5f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.Padding = new System.Drawing.Point(4, 5);
      //for get Right alignment
      this.TextLineAlignment = System.Drawing.StringAlignment.Near;
      this.RotateTextWhenVertical = true;
      this.ShowScroll = false;

      //for showing right line
      this.TabPrimitivesHost.Alignment = Syncfusion.Windows.Forms.Tools.TabPrimitiveHostAlignment.Near;
      this.TabPrimitivesHost.TabPrimitives.Add(new Syncfusion.Windows.Forms.Tools.TabPrimitive(Syncfusion.Windows.Forms.Tools.TabPrimitiveType.VerticalRule, null, new System.Drawing.Color(), true, 1, "TabPrimitive4", ""));
      this.TabPrimitivesHost.TabPrimitives.Add(new Syncfusion.Windows.Forms.Tools.TabPrimitive(Syncfusion.Windows.Forms.Tools.TabPrimitiveType.Border, null, new System.Drawing.Color(), true, 1, "TabPrimitive1", ""));
      // The primitives host is made visible so the added rule and border are drawn.
      this.TabPrimitivesHost.Visible = true;
    }
    private void m_sbScrollButtons_Click(object sender, System.EventArgs e)
    {
    }
    /// <summary>
    /// Owned components, if any, are disposed before the base control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      this.m_sbScrollButtons.Click += new System.EventHandler(this.m_sbScrollButtons_Click);
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion
  }
}
