/*
 * Tab page that carries a ProjectBlock instance and, on construction, installs a Russian grid
 * localizer as the Syncfusion-wide localization provider. The provider is global, so creating any
 * page of this type changes the text shown by every Syncfusion grid in the process.
 */
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid.Grouping;
using System.ComponentModel;
using System.Windows.Forms;
using brasavel.CustomStandartClasses;
using image;
using Syncfusion.Windows.Forms.Tools;

namespace brasavel.CustomGUIComponent
{
  /// <summary>
  /// Класс стилизации TabPageAdv
  /// </summary>
  public class TabPageAdvEx : TabPageAdv
  {
    #region Var
    private IContainer components = null;
    /// <summary>
    /// Контроллер проекта
    /// </summary>
    private ProjectBlock _projectBlock = new ProjectBlock();

    /// <summary>
    /// Each page starts with its own new ProjectBlock, which the setter can replace with a shared
    /// one.
    /// </summary>
    public ProjectBlock ProjectBlock
    {
      get { return _projectBlock; }
      set { _projectBlock = value; }
    }
    #endregion

    #region Constructor
    /// <summary>
    /// Основной конструктор
    /// </summary>
    public TabPageAdvEx()
    {
      // This constructor skips InitializeComponent, so components stays null and Dispose has
      // nothing of its own to release.
      InitLocalization();
    }
    /// <summary>
    /// Конструктор с привязкой к метке
    /// </summary>
    /// <param name="label">Метка</param>
    public TabPageAdvEx(string label)
      : base(label)
    {
      InitLocalization();
      InitializeComponent();
    }
    /// <summary>
    /// Конструктор с встраиванием экземпляра IContainer
    /// </summary>
    /// <param name="container">Экземпляр IContainer</param>
    public TabPageAdvEx(IContainer container)
    {
      container.Add(this);
      InitLocalization();
      InitializeComponent();
    }
    #endregion

    #region Methods
    /// <summary>
    /// Инициализация локализации грид панели в русскую версию
    /// </summary>
    private void InitLocalization()
    {
      // Setting the static provider affects every Syncfusion control, and it is set twice. The
      // second assignment, with the configured instance, is the one that remains in effect.
      Syncfusion.Windows.Forms.LocalizationProvider.Provider = new GridLocalizer();
      GridLocalizer gridLocalizer = new GridLocalizer();
      gridLocalizer.SetOptions(true, true, true, true);
      Syncfusion.Windows.Forms.LocalizationProvider.Provider = gridLocalizer;
    }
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
      this.components = new System.ComponentModel.Container();
    }
    #endregion
  }
}
