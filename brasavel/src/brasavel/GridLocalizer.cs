/*
 * Supplies the display text that Syncfusion grid controls request through ILocalizationProvider,
 * one string per name. SetOptions stores four switches. GetLocalizedString looks up the name, and
 * for a name in a switched group it returns translated text when that group's switch is on and an
 * English string when it is off. Translated text comes partly from the GridLocalizerStrings
 * resource class and partly from literals written in the method. The switches start false, so
 * until SetOptions is called every switched name yields its English fallback, and any name the
 * switch does not list yields an empty string.
 */
namespace brasavel
{
	public class GridLocalizer : Syncfusion.Windows.Forms.ILocalizationProvider
	{
        /// <summary>
        /// When true, the comparison operator names from StartsWith through ExpressionMATCH return
        /// translated text; when false, they return English names.
        /// </summary>
        bool comparerList;
        /// <summary>
        /// Switches the record navigation bar and filter bar names: RecordNavigatorOF,
        /// FilterBarAll, FilterBarCustom and FilterBarEmpty.
        /// </summary>
        bool recordNavigBar;
        /// <summary>
        /// Switches the largest group, every name from SelectAll to Office2007FilterCustomFilteror,
        /// which covers the Office2007 filter names and the CustomAutoFilter names.
        /// </summary>
        bool office2007Filter;
        /// <summary>
        /// Switches only FieldDialogBox and FieldTreeDialogBox.
        /// </summary>
        bool fieldChooserDialog;
         
        /// <summary>
        /// Overwrites all four switches at once, and GetLocalizedString reads them on every call. A
        /// lookup made before SetOptions therefore sees all four as false. Calling it again changes
        /// only the text returned by later lookups; this class does nothing to update strings the
        /// grid has already fetched.
        /// </summary>
        public void SetOptions(bool comparer, bool recordNavig, bool office2007, bool fieldChooser)
        {
            comparerList = comparer;
            recordNavigBar = recordNavig;
            office2007Filter = office2007;
            fieldChooserDialog = fieldChooser;
        }

        /// <summary>
        /// Only name and the stored switches decide the result. Example: after SetOptions(true,
        /// false, false, false), the name StartsWith returns GridLocalizerStrings.StartsWith, while
        /// SelectAll returns the English text SelectAll because office2007Filter is still false.
        /// </summary>
        public string GetLocalizedString(System.Globalization.CultureInfo culture, string name, object obj)
        {
            // Matching on a string switch is exact and case-sensitive, so callers must use the
            // casing written here, e.g. CustomAutoFilterlessthanOrEqual with a lowercase l but
            // CustomAutoFilterLessthan with a capital L.
            switch (name)
            {
                //ComparerFilterComboBox
                case "StartsWith":
                    // Every comparer case follows the same pattern: translated text when
                    // comparerList is set, otherwise an English name, usually identical to the
                    // key.
                    if (comparerList == true)
                    {
                        return LocalizationStringsResources.GridLocalizerStrings.StartsWith;
                    }
                    else { return "StartsWith"; }
                case "EndsWith":
                    if (comparerList == true)
                    {
                        return LocalizationStringsResources.GridLocalizerStrings.EndsWith;
                    }
                    else { return "EndsWith"; }
                case "Equals":
                    if (comparerList == true)
                    {
                        return LocalizationStringsResources.GridLocalizerStrings.Equal;
                    }
                    else { return "Equals"; }
                case "GreaterThan":
                    if (comparerList == true)
                    {
                        return LocalizationStringsResources.GridLocalizerStrings.GreaterThan;
                    }
                    else { return "GreaterThan"; }
                case "GreaterThanOrEqualTo":
                    if (comparerList == true)
                    {
                        return LocalizationStringsResources.GridLocalizerStrings.GreaterThanOrEqualTo;
                    }
                    else { return "GreaterThanOrEqualTo"; }
                case "LessThan":
                    if (comparerList == true)
                    {
                        return LocalizationStringsResources.GridLocalizerStrings.LessThan;
                    }
                    else { return "LessThan"; }
                case "LessThanOrEqualTo":
                    if (comparerList == true)
                    {
                        return LocalizationStringsResources.GridLocalizerStrings.LessThanOrEqualTo;
                    }
                    else { return "LessThanOrEqualTo"; }
                // Like, Match and ExpressionMATCH take their translated text from literals in this
                // method rather than from GridLocalizerStrings, so editing the resource file does
                // not change them.
                case "Like":
                    if (comparerList == true)
                    {
                        return "como";
                    }
                    else { return "Like"; }
                case "Match":
                    if (comparerList == true)
                    {
                        return "partido";
                    }
                    else { return "Match"; }
                case "NotEquals":
                    if (comparerList == true)
                    {
                        return LocalizationStringsResources.GridLocalizerStrings.NotEquals;
                    }
                    else { return "NotEqual"; }
                case "ExpressionMATCH":
                    if (comparerList == true)
                    {
                        return "expresión de coincidencia";
                    }
                    else { return "ExpressionMATCH"; }
                //RecordNavigationBar
                case "RecordNavigatorOF":
                    // With recordNavigBar off, these four return short English words (Of, All,
                    // Custom, Empty) rather than their keys.
                    if (recordNavigBar == true) { return LocalizationStringsResources.GridLocalizerStrings.RecordNavigatorOF; } else { return "Of"; }
                case "FilterBarAll":
                    if (recordNavigBar == true) { return LocalizationStringsResources.GridLocalizerStrings.FilterBarAll; } else { return "All"; }
                case "FilterBarCustom":
                    if (recordNavigBar == true) { return LocalizationStringsResources.GridLocalizerStrings.FilterBarCustom; } else { return "Custom"; }
                case "FilterBarEmpty":
                    if (recordNavigBar == true) { return LocalizationStringsResources.GridLocalizerStrings.FilterBarEmpty; } else { return "Empty"; }
                case "FieldDialogBox":
                    // Both field chooser names fall back to the same string, FieldChooser, so with
                    // fieldChooserDialog off the two return identical text.
                    if (fieldChooserDialog == true) { return LocalizationStringsResources.GridLocalizerStrings.FieldDialogBox; } else { return "FieldChooser"; }
                case "FieldTreeDialogBox":
                    if (fieldChooserDialog == true) { return LocalizationStringsResources.GridLocalizerStrings.FieldTreeDialogBox; } else { return "FieldChooser"; }
                // These three names and DragColumnHeaderHereText below are not switched: they
                // return the same literal whatever SetOptions set. They are separate from
                // FilterBarAll, FilterBarCustom and FilterBarEmpty, which do depend on
                // recordNavigBar.
                case "All": return "(todo)";
                case "Custom": return "(costumbre)";
                case "Empty": return "(vacío)";
                case "DragColumnHeaderHereText":
                    return "Столбец для фильтрации";
                case "SelectAll":
                    // From here to the end of the switch every case is gated by office2007Filter,
                    // and all of its translated text is written as literals rather than read from
                    // the resource class.
                    if (office2007Filter==true)
                    {
                        return "Выбрать все";
                    }
                    else { return "SelectAll"; }
                // In Windows Forms menu text the letter after & becomes the access key. Here both
                // strings put it on the first letter, and in SortZtoA below both put it on the
                // second.
                case "SortAtoZ":
                    if (office2007Filter == true)
                    {
                        return "&Сортировка A-Z";
                    }
                    else { return "&SortAtoZ"; }
                case "SortZtoA":
                    if (office2007Filter == true)
                    {
                        return "С&ортировка Z-A";
                    }
                    else { return "S&ortZtoA"; }
                case "TextFilters":
                    if (office2007Filter == true)
                    {
                        return "&Текстовый фильтр";
                    }
                    else { return "TextFilters"; }
                case "ClearFilterFrom":
                    if (office2007Filter == true)
                    {
                        return "Очистить фильтр";
                    }
                    else { return "ClearFilterFrom"; }
                case "Office2007FilterOK":
                    if (office2007Filter == true)
                    {
                        return "Ok";
                    }
                    else { return "Ok"; }
                case "Office2007FilterCancel":
                    if (office2007Filter == true)
                    {
                        return "Отмена";
                    }
                    else { return "Cancel"; }
                case "showstherowswhere":
                    if (office2007Filter == true)
                    {
                        return "Фильтр для столбца:";
                    }
                    else { return "Shows the rows where:"; }
                case "CustomAutoFilter":
                    if (office2007Filter == true)
                    {
                        return "Пользовательский фильтр";
                    }
                    else { return "CustomAutoFilter"; }
                // The CustomAutoFilter fallbacks mostly drop the prefix. For example,
                // CustomAutoFilterLessthan falls back to LessThan, so with the switch off the
                // returned text is not the key itself.
                case "CustomAutoFilterLessthan":
                    if (office2007Filter == true)
                    {
                        return "Меньше чем";
                    }
                    else { return "LessThan"; }
                case "CustomAutoFilterEqual":
                    if (office2007Filter == true)
                    {
                        return "Равно";
                    }
                    else { return "Equal"; }
                case "CustomAutoFilterNotequal":
                    if (office2007Filter == true)
                    {
                        return "Не равно";
                    }
                    else { return "NotEqual"; }
                case "CustomAutoFilterGreaterthan":
                    if (office2007Filter == true)
                    {
                        return "Больше чем";
                    }
                    else { return "Greaterthan"; }
                case "CustomAutoFilterGreaterthanOrEqual":
                    if (office2007Filter == true)
                    {
                        return "Больше чем или равен";
                    }
                    else { return "GreaterthanOrEqual"; }
                case "CustomAutoFilterlessthanOrEqual":
                    if (office2007Filter == true)
                    {
                        return "Меньше чем или равен";
                    }
                    else { return "LessthanOrEqual"; }
                case "CustomAutoFilterLike":
                    if (office2007Filter == true)
                    {
                        return "Как";
                    }
                    else { return "Like"; }
                case "CustomAutoFilterContains":
                    if (office2007Filter == true)
                    {
                        return "Содержит";
                    }
                    else { return "Contains"; }
                case "CustomAutoFilterMatch":
                    if (office2007Filter == true)
                    {
                        return "Включает";
                    }
                    else { return "Match"; }
                case "CustomAutoFilterBeginsWith":
                    if (office2007Filter == true)
                    {
                        return "Начинается с";
                    }
                    else { return "BeginsWith"; }
                case "CustomAutoFilterEndsWith":
                    if (office2007Filter == true)
                    {
                        return "Оканчивается на";
                    }
                    else { return "EndsWith"; }
                case "CustomAutoFilterCancel":
                    if (office2007Filter == true)
                    {
                        return "Отмена";
                    }
                    else { return "Cancel"; }
                case "CustomAutoFilterOK":
                    if (office2007Filter == true)
                    {
                        return "OK";
                    }
                    else { return "Ok"; }
                // Several Office2007Filter operators repeat ones already listed under
                // CustomAutoFilter with the same translated text. For example, this case and
                // CustomAutoFilterEqual return the same word.
                case "Office2007FilterEquals":
                    if (office2007Filter == true)
                    {
                        return "Равно";
                    }
                    else { return "Equals"; }
                case "Office2007FilterNotEquals":
                    if (office2007Filter == true)
                    {
                        return "Не равно";
                    }
                    else { return "NotEqual"; }
                case "Office2007FilterBeginswith":
                    if (office2007Filter == true)
                    {
                        return "Начинается с";
                    }
                    else { return "BeginsWith"; }
                case "Office2007FilterEndswith":
                    if (office2007Filter == true)
                    {
                        return "Оканчивается на";
                    }
                    else { return "Endswith"; }
                // Contains is the exception: this case and CustomAutoFilterContains return
                // different translated text.
                case "Office2007FilterContains":
                    if (office2007Filter == true)
                    {
                        return "Включает в себя";
                    }
                    else { return "Contains"; }
                case "Office2007FilterCustomFilter":
                    if (office2007Filter == true)
                    {
                        return "Пользовательский фильтр";
                    }
                    else { return "CustomFilter"; }
                case "Office2007FilterCustomFilterand":
                    if (office2007Filter == true)
                    {
                        return "И";
                    }
                    else { return "And"; }
                case "Office2007FilterCustomFilteror":
                    if (office2007Filter == true)
                    {
                        return "Или";
                    }
                    else { return "Or"; }
            }
            // Reached only when no case matches, such as a misspelled or differently cased name.
            // The caller then gets an empty string, not null and not the name itself.
            return string.Empty;
        }
    }
}
