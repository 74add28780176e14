using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace brasavel
{
    /// <summary>
    /// Список трендов графика для выбора видимости и цвета: по строке CheckSurf на пункт меню
    /// трендов. Пункт без кривой в Tag (например, пункт настройки цвета) не добавляется.
    /// </summary>
    public class SelTrends : UserControl
    {
        private readonly List<Control> items = new List<Control>();

        public SelTrends()
        {
            AutoScroll = true;
        }

        /// <summary>
        /// Добавляет строку для пункта меню; возвращает ее или null, если у пункта нет кривой.
        /// </summary>
        public Control AddMI(ToolStripMenuItem menuItem)
        {
            if (menuItem == null || menuItem.Tag == null)
            {
                return null;
            }

            CheckSurf checkSurf = new CheckSurf(menuItem.Text, menuItem.Checked, menuItem.ForeColor);
            checkSurf.Tag = menuItem;
            checkSurf.Dock = DockStyle.Top;
            items.Add(checkSurf);
            Controls.Add(checkSurf);
            // Dock = Top stacks the last added control on top: keep the menu order.
            checkSurf.BringToFront();
            return checkSurf;
        }

        /// <summary>
        /// Строки в порядке добавления.
        /// </summary>
        public List<Control> GetMI()
        {
            return items;
        }
    }

    /// <summary>
    /// Строка списка трендов: флажок видимости, название и цвет кривой (щелчок по цвету
    /// открывает выбор цвета). Tag - пункт меню тренда.
    /// </summary>
    public class CheckSurf : UserControl
    {
        private readonly CheckBox checkBox = new CheckBox();
        private readonly Button colorButton = new Button();

        public CheckSurf(string text, bool check, Color color)
        {
            Height = 24;

            colorButton.Dock = DockStyle.Right;
            colorButton.Width = 40;
            colorButton.FlatStyle = FlatStyle.Flat;
            colorButton.BackColor = color;
            colorButton.Click += ColorButton_Click;

            checkBox.Dock = DockStyle.Fill;
            checkBox.Text = text;
            checkBox.Checked = check;
            checkBox.ForeColor = color;

            Controls.Add(checkBox);
            Controls.Add(colorButton);
        }

        /// <summary>
        /// Показывать ли кривую.
        /// </summary>
        public bool CurvCheck
        {
            get { return checkBox.Checked; }
            set { checkBox.Checked = value; }
        }

        /// <summary>
        /// Цвет кривой.
        /// </summary>
        public Color CurvColor
        {
            get { return colorButton.BackColor; }
            set
            {
                colorButton.BackColor = value;
                checkBox.ForeColor = value;
            }
        }

        private void ColorButton_Click(object sender, EventArgs e)
        {
            using (ColorDialog colorDialog = new ColorDialog())
            {
                colorDialog.Color = CurvColor;
                if (colorDialog.ShowDialog(this) == DialogResult.OK)
                {
                    CurvColor = colorDialog.Color;
                }
            }
        }
    }
}
