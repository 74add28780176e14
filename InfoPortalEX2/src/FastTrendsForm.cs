/*
 * Window of the fast trends; the caller sets its title, state and position and shows it modally.
 */
using System.Windows.Forms;

namespace InfoPortalEX2
{
    public class FastTrendsForm : Form
    {
        public FastTrendsForm()
        {
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.ShowInTaskbar = false;
        }
    }
}
