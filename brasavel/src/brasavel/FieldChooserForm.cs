/*
 * Lets the user choose which columns of a grouping grid are shown. The constructor lists every
 * column of the grid's table descriptor, checking each one whose name is in VisibleColumns. The OK
 * button writes the checks back, changing only the columns whose state differs, and ends the form
 * with OK. Closing the form any other way leaves the grid unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace brasavel
{
    /// <summary>
    /// Выбор отображаемых столбцов таблицы: флажок на каждый столбец, применяется по "ОК".
    /// </summary>
    public class FieldChooserForm : System.Windows.Forms.Form
    {
        private readonly GridGroupingControl gridGroupingControl;
        private readonly CheckedListBox columnsCheckedListBox = new CheckedListBox();

        public FieldChooserForm(GridGroupingControl gridGroupingControl)
        {
            this.gridGroupingControl = gridGroupingControl;

            Text = "Выбор столбцов";
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ClientSize = new Size(260, 360);

            columnsCheckedListBox.Dock = DockStyle.Fill;
            columnsCheckedListBox.CheckOnClick = true;
            // Items are added in Columns order, so item i stands for Columns[i]; OkButton_Click
            // relies on this pairing.
            foreach (GridColumnDescriptor column in gridGroupingControl.TableDescriptor.Columns)
            {
                columnsCheckedListBox.Items.Add(column.HeaderText,
                    gridGroupingControl.TableDescriptor.VisibleColumns.Contains(column.Name));
            }

            Button okButton = new Button { Text = "ОК", Dock = DockStyle.Bottom };
            okButton.Click += OkButton_Click;
            // As AcceptButton, the OK button is also pressed by the Enter key.
            AcceptButton = okButton;

            Controls.Add(columnsCheckedListBox);
            Controls.Add(okButton);
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            GridTableDescriptor tableDescriptor = gridGroupingControl.TableDescriptor;
            for (int i = 0; i < tableDescriptor.Columns.Count; i++)
            {
                string name = tableDescriptor.Columns[i].Name;
                bool isVisible = tableDescriptor.VisibleColumns.Contains(name);
                // Names are added or removed only when their state changed, so untouched columns
                // keep their entries and no name is added twice.
                if (columnsCheckedListBox.GetItemChecked(i) && !isVisible)
                {
                    tableDescriptor.VisibleColumns.Add(name);
                }
                else if (!columnsCheckedListBox.GetItemChecked(i) && isVisible)
                {
                    tableDescriptor.VisibleColumns.Remove(name);
                }
            }
            // Setting DialogResult closes a modally shown form and returns OK from ShowDialog.
            DialogResult = DialogResult.OK;
        }
    }
}
