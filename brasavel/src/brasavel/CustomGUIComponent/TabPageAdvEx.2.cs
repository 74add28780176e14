/*
 * A Syncfusion tab page that carries a ProjectBlock holding the data its tab works on. Code that
 * owns the page reads or replaces that block through the ProjectBlock property. Every constructor
 * also installs a new grid localization provider, replacing the one set before.
 */
using System.ComponentModel;
using System.Windows.Forms;

// Для локализации
using brasavel.CustomGUIComponent;
using Syncfusion.Windows.Forms;

namespace brasavel.CustomGUIComponent
{
    /// <summary>
    /// Summary description for TabPageAdvEx.
    /// </summary>
    public class TabPageAdvEx : Syncfusion.Windows.Forms.Tools.TabPageAdv
    {
        public image.ProjectBlock ProjectBlock
        {
            get { return _projectBlock; }
            set { _projectBlock = value; }
        }
        /// <summary>
        /// Each page starts with a newly created ProjectBlock until a caller assigns another one.
        /// </summary>
        private image.ProjectBlock _projectBlock = new image.ProjectBlock();//Данные, с кооторыми будет работать данный таб

        

        #region Division by designer
        private System.ComponentModel.IContainer components = null;

        #region CustomCode
        //==============================
        public TabPageAdvEx()
        {
            // Для поддержки интернационализации
            InitLocalization();
        }

        public TabPageAdvEx(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            // Для поддержки интернационализации
            InitLocalization();

            InitializeComponent();
        }

        public TabPageAdvEx(string label)
            : base(label)
        {
            // Для поддержки интернационализации
            InitLocalization();
            InitializeComponent();
        }

        // Для поддержки интернационализации
        private void InitLocalization()
        {
            {
                // Для поддержки интернационализации
                LocalizationProvider.Provider = new GridLocalizer();
                // The provider assigned on the line above is replaced at once by this instance
                // after its SetOptions call, so only Loc stays installed. Provider is a static
                // property, so each new page replaces the provider set by the one before.
                GridLocalizer Loc = new GridLocalizer();

                Loc.SetOptions(true, true, true, true);
                LocalizationProvider.Provider = Loc; 
            }
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The parameterless constructor never calls InitializeComponent, so components can
            // still be null here; the check covers that case.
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
        #endregion

    }
}
