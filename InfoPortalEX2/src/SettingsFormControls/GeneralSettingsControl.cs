/*
 * Settings page that shows four application settings and writes them back: Load copies the stored
 * values into the controls, and Apply copies them back and saves. NameFormSetting gives the page's
 * localized title, and UControl returns the control itself for a host to display.
 */
using System;
using System.Windows.Forms;

using Settings;
using InfoPortalEX2.Properties;
using brasavel.Settings;



namespace InfoPortalEX2.SettingsFormControls
{
    public partial class GeneralSettingsControl : UserControl, IFormSerrings
    {
        public string NameFormSetting
        {
            get
            {
                return GeneralSettingsControlStrings.NameFormGeneralSettings;
            }
        }

        public UserControl UControl
        {
            get
            {
                return this;
            }
        }

        public GeneralSettingsControl()
        {
            InitializeComponent();
        }

        private void GeneralSettingsControl_Load(object sender, EventArgs e)
        {
            // Assigning a value outside a NumericUpDown's Minimum and Maximum throws
            // ArgumentOutOfRangeException; the interval box accepts 1 to 350000.
            nudMaxOpenJournalRows.Value = Properties.Settings.Default.MaxOpenJournalRows;
            nudMissingPointInterval.Value = Properties.Settings.Default.MissingPointInterval;
            cbShowDateTimeErrorsJournalRows.Checked = Properties.Settings.Default.ShowDateTimeErrorsJournalRows;
            cbIsSynetiaSettings.Checked = Properties.Settings.Default.IsSynetiaSettings;
        }

        public void Apply()
        {
            // Decimal values are cast to int, and Save persists the settings so they survive a
            // restart.
            Properties.Settings.Default.MaxOpenJournalRows = (int)nudMaxOpenJournalRows.Value;
            Properties.Settings.Default.MissingPointInterval = (int)nudMissingPointInterval.Value;
            Properties.Settings.Default.ShowDateTimeErrorsJournalRows = cbShowDateTimeErrorsJournalRows.Checked;
            Properties.Settings.Default.IsSynetiaSettings = cbIsSynetiaSettings.Checked;
            Properties.Settings.Default.Save();
        }
    }
}
