/*
 * A Syncfusion TabControlAdv that adds two ready-made looks and a helper to switch tabs by index.
 * After construction the caller applies one look with InitForTopOrientedTab or
 * InitForLeftOrientedTab. Both set a 3D tab renderer with their own padding and scrolling. The
 * left variant also moves the tabs to the left edge, sets a bold font for the active tab and a
 * regular font for the rest, and adds line primitives. The components container is created by
 * InitializeComponent and released in Dispose.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace brasavel.CustomGUIComponent
{
    /// <summary>
    /// Summary description for TabControlAdvEx.
    /// </summary>
    public class TabControlAdvEx : TabControlAdv
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region CustomCode
        public TabControlAdvEx()
        {
            InitializeComponent();

            // Это вызывается при создании экземпляра
            // Выполняется до даже до того момента до момента помещения контрола на форму
            // И до начала работы формы
            // Сюда можно добавить, для инициализации контрола свои действия
        }

        /// <summary>
        /// Adding the control to the given container lets that container dispose it together with
        /// its other components.
        /// </summary>
        public TabControlAdvEx(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Selects the tab at position i by setting SelectedIndex; 0 is the first tab.
        /// </summary>
        public void SelectTab(int i)
        {
            SelectedIndex = i;
        }

        public void InitForTopOrientedTab()
        {
            this.ThemesEnabled = true;
            this.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRenderer3D);
            this.Padding = new Point(6,1);
            this.ShowScroll = true;
        }

        /// <summary>
        /// Each call appends two more line primitives to TabPrimitivesHost, so calling it twice on
        /// one control leaves four in the collection. The last byte passed to each Font is its GDI
        /// character set.
        /// </summary>
        public void InitForLeftOrientedTab()
        {
            Alignment = TabAlignment.Left;
            // Главное правило - этот метод длжен быть больше нигде
            this.ThemesEnabled = true;
            // Необходимо указать скин
             TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRenderer3D);
            // При необходиммости - установить другой шрифт
            this.ActiveTabFont = new Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.Font = new Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.Padding = new Point(4, 5);
            TextLineAlignment = System.Drawing.StringAlignment.Near;
            RotateTextWhenVertical = true;
            ShowScroll = false;
            this.TabPrimitivesHost.Alignment = Syncfusion.Windows.Forms.Tools.TabPrimitiveHostAlignment.Center;
            this.TabPrimitivesHost.TabPrimitives.Add(new Syncfusion.Windows.Forms.Tools.TabPrimitive(Syncfusion.Windows.Forms.Tools.TabPrimitiveType.VerticalLine, null, System.Drawing.Color.Empty, true, 1, "TabPrimitive4", ""));
            this.TabPrimitivesHost.TabPrimitives.Add(new Syncfusion.Windows.Forms.Tools.TabPrimitive(Syncfusion.Windows.Forms.Tools.TabPrimitiveType.HorizontalLine, null, System.Drawing.Color.Empty, true, 1, "TabPrimitive1", ""));
            this.TabPrimitivesHost.Visible = true;
        }
        #endregion CustomCode

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent; the null check covers a dispose that
            // happens before it ran.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
