// Stands in for Syncfusion.Windows.Forms (Syncfusion Essential Studio): the button and the localization hook the project uses.
using System.Globalization;

namespace Syncfusion.Windows.Forms
{
    public class ButtonAdv : System.Windows.Forms.Button
    {
    }

    /// <summary>Answers the text shown for a named element of the grid controls, or null for the built-in text.</summary>
    public interface ILocalizationProvider
    {
        string GetLocalizedString(CultureInfo culture, string name, object obj);
    }

    public static class LocalizationProvider
    {
        public static ILocalizationProvider Provider { get; set; }
    }
}
