/*
 * Opens a dialog that edits row colours in a PropertyGrid bound to a new ColorRows object filled
 * from the one passed in. The caller reads ColorRows after the dialog returns OK, and Cancel
 * leaves the passed object as it was. OrionSetColorRowsForm differs only in its title.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace brasavel.ColoringRows
{
    /// <summary>
    /// Настройка цветов строк журнала. Правится копия переданных цветов; ColorRows - результат
    /// (по "ОК").
    /// </summary>
    public class SetColorRowsForm : System.Windows.Forms.Form
    {
        private readonly PropertyGrid propertyGrid = new PropertyGrid();

        public SetColorRowsForm(ColorRows colorRows)
        {
            ColorRows = new ColorRows();
            if (colorRows != null)
            {
                // Only properties of type Color are copied. Properties of other types keep the
                // defaults of new ColorRows(), as all of them do when colorRows is null.
                foreach (PropertyInfo property in typeof(ColorRows).GetProperties())
                {
                    if (property.PropertyType == typeof(Color))
                    {
                        // Color is a value type, so the grid's edits change only this copy and
                        // never the caller's object.
                        property.SetValue(ColorRows, property.GetValue(colorRows, null), null);
                    }
                }
            }

            Text = "Цвета строк журнала";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 340);

            propertyGrid.Dock = DockStyle.Fill;
            propertyGrid.ToolbarVisible = false;
            propertyGrid.SelectedObject = ColorRows;

            Button okButton = new Button { Text = "ОК", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            // Both buttons dock right. Cancel, added later, is docked first and ends up at the far
            // right, with OK to its left.
            Button cancelButton = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            Panel buttonsPanel = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttonsPanel.Controls.Add(okButton);
            buttonsPanel.Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;

            // The grid is added first, so it is docked last and fills whatever space the bottom
            // panel leaves.
            Controls.Add(propertyGrid);
            Controls.Add(buttonsPanel);
        }

        public ColorRows ColorRows { get; private set; }
    }

    /// <summary>
    /// Настройка цветов строк журнала архива Orion.
    /// </summary>
    public class OrionSetColorRowsForm : SetColorRowsForm
    {
        public OrionSetColorRowsForm(ColorRows colorRows) : base(colorRows)
        {
            Text = "Цвета строк журнала Orion";
        }
    }
}
