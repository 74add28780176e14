/*
 * Static helpers filter a tab control's pages into new lists, the journal by page name and the
 * charts by caption; later tab changes don't alter a returned list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace InfoPortalEX2
{
    /// <summary>
    ///     Main form of the InfoPortalEX
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Compares the page Name, not its caption, case-sensitively; returns an empty list when
        /// nothing matches.
        /// </summary>
        public static ICollection<TabPageAdv> GetProcessJournalTabs(TabControlAdv tabControl)
        {
            // Return all tabs whose name is the journal tab name
            return tabControl.TabPages.Cast<TabPageAdv>().Where(tab => tab.Name == brasavel.LocalizationStringsResources.FileImageStrings.Journal).ToList();
        }

        /// <summary>
        /// Ordinal comparison, so the caption must equal the localized string exactly, case
        /// included.
        /// </summary>
        public static ICollection<TabPageAdv> GetChartsTabs(TabControlAdv tabControl)
        {
            // Return all tabs captioned as charts
            return tabControl.TabPages.Cast<TabPageAdv>().Where(tab => String.Equals(tab.Text, LocalizationStringsResources.MainFormStrings.Charts, StringComparison.Ordinal)).ToList();
        }
        /// <summary>
        /// Same caption test as GetChartsTabs, so both return the same pages.
        /// </summary>
        public static ICollection<TabPageAdv> GetPlotTabs(TabControlAdv tabControl)
        {
            // Return all tabs captioned as charts
            return tabControl.TabPages.Cast<TabPageAdv>().Where(tab => String.Equals(tab.Text, LocalizationStringsResources.MainFormStrings.Charts, StringComparison.Ordinal)).ToList();
        }
    }
}
