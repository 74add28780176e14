/*
 * A fixed-size dialog in which the user picks a start and an end time, each shown to the second.
 * The caller sets MinDate and MaxDate, which bound both pickers and put the start at MinDate and
 * the end at MaxDate. The caller then shows the form modally and reads SelectedMinDate and
 * SelectedMaxDate once DialogResult is OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brasavel
{
    /// <summary>
    /// Выбор видимого периода графика: начало и конец в пределах MinDate..MaxDate.
    /// OkButton.DialogResult становится OK только после нажатия "ОК".
    /// </summary>
    public class SetVisibleRangeGraphForm : System.Windows.Forms.Form
    {
        private readonly DateTimePicker minDateTimePicker = new DateTimePicker();
        private readonly DateTimePicker maxDateTimePicker = new DateTimePicker();
        public Button OkButton = new Button();
        /// <summary>
        /// This plain field hides Form.CancelButton, so the constructor must also assign
        /// base.CancelButton for Escape to press it.
        /// </summary>
        public new Button CancelButton = new Button();

        public SetVisibleRangeGraphForm()
        {
            Text = LocalizationStringsResources.ZGraphStrings.SetTimePeriod;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(280, 110);

            foreach (DateTimePicker picker in new[] { minDateTimePicker, maxDateTimePicker })
            {
                picker.Format = DateTimePickerFormat.Custom;
                picker.CustomFormat = "dd.MM.yyyy HH:mm:ss";
                picker.Width = 260;
                picker.Left = 10;
            }
            minDateTimePicker.Top = 10;
            maxDateTimePicker.Top = 40;

            OkButton.Text = "ОК";
            OkButton.SetBounds(110, 75, 75, 25);
            OkButton.Click += OkButton_Click;
            CancelButton.Text = "Отмена";
            CancelButton.SetBounds(195, 75, 75, 25);
            // Closing a modal dialog this way leaves its DialogResult as Cancel, so the caller
            // sees no OK.
            CancelButton.Click += (s, e) => Close();
            AcceptButton = OkButton;
            base.CancelButton = CancelButton;

            Controls.AddRange(new Control[] { minDateTimePicker, maxDateTimePicker, OkButton, CancelButton });
        }

        /// <summary>
        /// Начало периода: нижняя граница выбора и начальное значение.
        /// </summary>
        public DateTime MinDate
        {
            // Returns the lower bound, not the chosen start; SelectedMinDate holds the choice.
            get { return minDateTimePicker.MinDate; }
            set
            {
                // Both pickers get the same lower bound, so neither can go before the period's
                // start. DateTimePicker rejects a Value outside its MinDate..MaxDate, so the bound
                // is set before the Value.
                minDateTimePicker.MinDate = value;
                maxDateTimePicker.MinDate = value;
                minDateTimePicker.Value = value;
            }
        }

        /// <summary>
        /// Конец периода: верхняя граница выбора и начальное значение.
        /// </summary>
        public DateTime MaxDate
        {
            get { return maxDateTimePicker.MaxDate; }
            set
            {
                minDateTimePicker.MaxDate = value;
                maxDateTimePicker.MaxDate = value;
                maxDateTimePicker.Value = value;
            }
        }

        public DateTime SelectedMinDate
        {
            get { return minDateTimePicker.Value; }
        }

        public DateTime SelectedMaxDate
        {
            get { return maxDateTimePicker.Value; }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            OkButton.DialogResult = DialogResult.OK;
            // Setting the form's DialogResult closes a dialog opened with ShowDialog and reports
            // OK to the caller.
            DialogResult = DialogResult.OK;
        }
    }
}
