/*
 * Shows a project's parameter list in an editable grid. Either constructor runs the designer
 * setup, creates the grid editor and lets it set up the grid. The constructor that takes a project
 * checks it, copies the project and this form's grid into the static fields of
 * IxnomexParametersGridHandlers, and then fills the grid from the project's settings DataView. The
 * grid's style and validation handlers are static and read those fields, so the last form to
 * assign them decides which project and grid every handler uses. The draw, click and closing
 * handlers have empty bodies.
 */
using ConsoleApp5;
using log4net;
using Parser;
using Syncfusion.Grouping;
using Syncfusion.GridHelperClasses;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brasavel.Form
{
    /// <summary>
    /// форма просмотра и редактирования параметров проекта
    /// </summary>
    public partial class FormIxnomexParameters : System.Windows.Forms.Form
    {
        private static readonly log4net.ILog m_log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Project whose settings fill the grid; set by the second constructor or by the ProjBlock
        /// setter.
        /// </summary>
        private image.ProjectBlock projBlock;
        public brasavel.ParametersGridControl.IxnomexParametersGridEditor GridEditor;

        /// <summary>
        /// The setter also writes the project and this form's grid into the shared static handlers,
        /// so their cell styling and validation use this form's data.
        /// </summary>
        public image.ProjectBlock ProjBlock
        {
            get { return projBlock; }
            set {
                projBlock = value;
                brasavel.ParametersGridControl.IxnomexParametersGridHandlers.ProjBlock = projBlock;
                brasavel.ParametersGridControl.IxnomexParametersGridHandlers.GroupingGrid = groupingGrid;
            }
        }

        /// <summary>
        /// Assigns no project and fills no data, so the static handlers keep whatever project and
        /// grid were assigned to them last.
        /// </summary>
        public FormIxnomexParameters()
        {
            InitializeComponent();
            buttonCancel.Select();
            buttonCancel.Focus();

            if (GridEditor == null)
            {
                GridEditor = new ParametersGridControl.IxnomexParametersGridEditor();
            }
            // Lets the editor apply its basic configuration to this form's grid.
            GridEditor.GridBasicParametersEditor(groupingGrid);

            groupingGrid.WindowsMetroFrame = false;
            // Both draw handlers below have empty bodies, so cell drawing is unchanged.
            groupingGrid.TableOptions.GridDrawCellBegin += new Syncfusion.Windows.Forms.Grid.GridDrawCellEventHandler(TableOptions_GridDrawCellBegin);
            groupingGrid.TableOptions.GridDrawCellEnd += new Syncfusion.Windows.Forms.Grid.GridDrawCellEventHandler(TableOptions_GridDrawCellEnd);
        }

        public FormIxnomexParameters(image.ProjectBlock proj)
        {
            // A null project is rejected before any control is created.
            if (proj == null) throw new Exception("FormProject конструктор ошибка -> проект(ProjectBlock) == null");

            InitializeComponent();
            projBlock = proj;

            buttonCancel.Enabled = false;
            buttonSave.Enabled = false;

            if (GridEditor == null)
            {
                GridEditor = new ParametersGridControl.IxnomexParametersGridEditor();
            }
            // Assigned before GridDataFill, so the static style and validation handlers see this
            // form's grid and project by the time rows exist.
            brasavel.ParametersGridControl.IxnomexParametersGridHandlers.ProjBlock = projBlock;
            brasavel.ParametersGridControl.IxnomexParametersGridHandlers.GroupingGrid = groupingGrid;

            GridEditor.GridBasicParametersEditor(groupingGrid);

            groupingGrid.WindowsMetroFrame = false;
            groupingGrid.TableOptions.GridDrawCellBegin += new Syncfusion.Windows.Forms.Grid.GridDrawCellEventHandler(TableOptions_GridDrawCellBegin);
            groupingGrid.TableOptions.GridDrawCellEnd += new Syncfusion.Windows.Forms.Grid.GridDrawCellEventHandler(TableOptions_GridDrawCellEnd);

            // Grid rows come from the project's settings ValuesDataView; GridDataFill binds them
            // to the grid.
            DataView dv = projBlock.Beus.Settings.ValuesDataView;
            GridEditor.GridDataFill(groupingGrid, dv);

            autoLabelTopStatus.Text = string.Empty;
        }


        #region Status
        /// <summary>
        /// Статусы
        /// </summary>
        private void TableOptions_GridDrawCellEnd(object sender, Syncfusion.Windows.Forms.Grid.GridDrawCellEventArgs e)
        {
        }
        private void TableOptions_GridDrawCellBegin(object sender, Syncfusion.Windows.Forms.Grid.GridDrawCellEventArgs e)
        {
        }
        #endregion

        private void buttonCancel_Click(object sender, EventArgs e)
        {
        }

        private void FormIxnomexParameters_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void Btn_GetValueFromDevice(object sender, EventArgs e)
        {
            
        }

        private void Btn_SendValuesToDevice(object sender, EventArgs e)
        {
        }
    }
}
