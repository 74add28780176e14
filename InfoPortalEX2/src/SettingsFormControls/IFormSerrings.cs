/*
 * A page of the settings window: its title, the control that shows it and Apply, which stores
 * what the user changed (GeneralSettingsControl is one such page).
 */
using System.Windows.Forms;

namespace brasavel.Settings
{
    public interface IFormSerrings
    {
        string NameFormSetting { get; }

        UserControl UControl { get; }

        void Apply();
    }
}
