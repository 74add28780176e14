/*
 * Supplies the main window's texts: menu captions, message box titles and prompts, file dialog
 * titles and filters, and composite format strings with numbered placeholders. Every property
 * reads its key through one lazily created ResourceManager, cached in a static field, and passes
 * this class's own culture override, which stays null until Culture is set. Several texts cannot
 * be shown as they are. The filters must keep the description|pattern pairs that FileDialog.Filter
 * expects, and the texts with {0} or {1} must go through string.Format with enough arguments.
 */
namespace InfoPortalEX2.LocalizationStringsResources {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class MainFormStrings {
        
        /// <summary>
        /// Cached manager, null until the first read of ResourceManager; this field belongs only to
        /// this class.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Static override shared by all callers of this class. While it is null, lookups follow
        /// the calling thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MainFormStrings() {
        }
        
        /// <summary>
        ///   Возврат кэшированного экземпляра ResourceManager, использованного этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Lazy creation without a lock; concurrent first reads may each build a manager,
                // and the field keeps the last one assigned.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name has to match the embedded resource's manifest name. Otherwise
                    // the first GetString throws MissingManifestResourceException instead of
                    // returning text.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("InfoPortalEX2.LocalizationStringsResources.MainFormStrings", typeof(MainFormStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                // Affects only lookups made after the assignment, and only those of this class.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Архив.
        /// </summary>
        internal static string Archive {
            get {
                // GetString returns null when no culture in the fallback chain has the key, so a
                // missing entry shows up as a null caption rather than an exception.
                return ResourceManager.GetString("Archive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Внимание.
        /// </summary>
        internal static string Attention {
            get {
                return ResourceManager.GetString("Attention", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Диаграммы.
        /// </summary>
        internal static string Charts {
            get {
                return ResourceManager.GetString("Charts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Конфигурация[{0}].
        /// </summary>
        internal static string Configuration_Format {
            get {
                // Composite format string: the placeholder {0} sits in square brackets right after
                // the word, with no space, and needs one argument in string.Format.
                return ResourceManager.GetString("Configuration_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Конфигурация.
        /// </summary>
        internal static string ConfigurationCheck {
            get {
                // The key is ConfigurationCheck, but its text is the bare word also found at the
                // start of Configuration_Format; the two entries are independent.
                return ResourceManager.GetString("ConfigurationCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Суточные отчеты.
        /// </summary>
        internal static string Daily {
            get {
                return ResourceManager.GetString("Daily", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не существует директории для сохранения
        ///[{0}]. 
        ///
        ///Проверьте правильность написания.
        /// </summary>
        internal static string DoesNoExistCheckDirectoryExists_2 {
            get {
                // The text holds a single placeholder, {0}, followed by a blank line and a hint
                // line. string.Format ignores surplus arguments, so passing extra values does no
                // harm, while passing none throws FormatException.
                return ResourceManager.GetString("DoesNoExistCheckDirectoryExists_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Электросчетчик.
        /// </summary>
        internal static string ElectricityMeter {
            get {
                return ResourceManager.GetString("ElectricityMeter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка.
        /// </summary>
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка в формате конфигурационного файла.
        /// </summary>
        internal static string ErrorOfConfigFileStructure {
            get {
                // Message for a malformed configuration file, kept apart from
                // LoadImageFormStrings.ConfiguratioFileContainsErrors, which lives in another
                // resource file.
                return ResourceManager.GetString("ErrorOfConfigFileStructure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка печати.
        /// </summary>
        internal static string ErrorPrint {
            get {
                // This ErrorPrint has no placeholder; PrintWizardFormStrings.ErrorPrint shares the
                // key name but comes from a different resource file and carries {0}.
                return ResourceManager.GetString("ErrorPrint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Событие.
        /// </summary>
        internal static string EventName {
            get {
                return ResourceManager.GetString("EventName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Чтение журнала событий с прикрепленными файлами для сохранения.
        /// </summary>
        internal static string EventsJournalFileAssociation {
            get {
                // Long descriptive text under the key EventsJournalFileAssociation, with no
                // placeholder.
                return ResourceManager.GetString("EventsJournalFileAssociation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выход.
        /// </summary>
        internal static string Exit {
            get {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Быстрые тренды.
        /// </summary>
        internal static string FastTrends {
            get {
                return ResourceManager.GetString("FastTrends", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Номер поля.
        /// </summary>
        internal static string FieldNumber {
            get {
                return ResourceManager.GetString("FieldNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Закрепить колонки.
        /// </summary>
        internal static string FreezeColumns {
            get {
                // FreezeColumns and RemoveFreezing are the paired captions for turning column
                // freezing on and off.
                return ResourceManager.GetString("FreezeColumns", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Файл помощи не найден, проверьте наличие в корневой директории
        ///приложения..
        /// </summary>
        internal static string HelpFileNotFoundInRootDirectory {
            get {
                // Message text that contains a line break; it has no placeholder and is shown as
                // returned.
                return ResourceManager.GetString("HelpFileNotFoundInRootDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Номер отвеска.
        /// </summary>
        internal static string HoleNumber {
            get {
                return ResourceManager.GetString("HoleNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нет.
        /// </summary>
        internal static string No {
            get {
                // Single-word answer text under the key No; nothing in this class holds a matching
                // Yes key.
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Номер узла.
        /// </summary>
        internal static string NodeNumber {
            get {
                return ResourceManager.GetString("NodeNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Конфигурационные файлы (*.cfg)|*.cfg.
        /// </summary>
        internal static string OpenFilDialogFilter_CheckConfigFile {
            get {
                // Filter text in the form description|pattern, as FileDialog.Filter requires.
                // Assigning a value with an odd number of |-separated parts to Filter throws
                // ArgumentException, so translations must keep exactly one |.
                return ResourceManager.GetString("OpenFilDialogFilter_CheckConfigFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Картинки (*.bmp)|*.BMP|Все файлы (*.*)|*.*.
        /// </summary>
        internal static string OpenFilDialogFilter_OpenImage {
            get {
                // Two description|pattern pairs, so a dialog lists the bitmap filter first and all
                // files second, and a FilterIndex of 1 selects the bitmap entry. Windows file
                // matching ignores case, so *.BMP also matches lower-case names.
                return ResourceManager.GetString("OpenFilDialogFilter_OpenImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор файла конфигурации.
        /// </summary>
        internal static string OpenFilDialogTitle_CheckConfigFile {
            get {
                // Dialog title that goes with OpenFilDialogFilter_CheckConfigFile; title and
                // filter are separate entries.
                return ResourceManager.GetString("OpenFilDialogTitle_CheckConfigFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбрать файл изображения.
        /// </summary>
        internal static string OpenFilDialogTitle_OpenImage {
            get {
                // Dialog title that goes with OpenFilDialogFilter_OpenImage.
                return ResourceManager.GetString("OpenFilDialogTitle_OpenImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Печать.
        /// </summary>
        internal static string Print {
            get {
                return ResourceManager.GetString("Print", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Удалить закрепление.
        /// </summary>
        internal static string RemoveFreezing {
            get {
                // Counterpart of FreezeColumns.
                return ResourceManager.GetString("RemoveFreezing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Таблица {0}..
        /// </summary>
        internal static string SaveFilDialogDefaultFileName_CsvExport {
            get {
                // Composite format string with {0}, meant to become a file name after
                // string.Format. The value itself ends with a period after the placeholder.
                return ResourceManager.GetString("SaveFilDialogDefaultFileName_CsvExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Таблицы (*.csv)|*.csv.
        /// </summary>
        internal static string SaveFilDialogFilter_CsvExport {
            get {
                // A single description|pattern pair for CSV files; the same pairing rule as the
                // other filters applies.
                return ResourceManager.GetString("SaveFilDialogFilter_CsvExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сохранение таблиц.
        /// </summary>
        internal static string SaveFilDialogTitle_CsvExport {
            get {
                // The CSV, journal and settings save dialogs each have their own title key.
                return ResourceManager.GetString("SaveFilDialogTitle_CsvExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сохранение журнала.
        /// </summary>
        internal static string SaveFilDialogTitle_SaveJournal {
            get {
                return ResourceManager.GetString("SaveFilDialogTitle_SaveJournal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сохранение уставок.
        /// </summary>
        internal static string SaveFilDialogTitle_SaveSettings {
            get {
                return ResourceManager.GetString("SaveFilDialogTitle_SaveSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не задана директория для сохранения. Сохранение уставок не возможно.
        ///
        ///Задайте директорию в меню &gt; [{0}] &gt; [{1}]....
        /// </summary>
        internal static string SavingDirectory_1 {
            get {
                // Needs two arguments: {0} and {1} name menu items shown in square brackets, and
                // string.Format with fewer than two throws FormatException. The &gt; in the
                // summary is XML escaping; the stored text contains a plain greater-than sign.
                return ResourceManager.GetString("SavingDirectory_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ДД.ММ.ГГГГ чч:мм:сс.
        /// </summary>
        internal static string SearchTextBoxDateTimeFormat {
            get {
                // A human-readable pattern shown to the user, not a .NET format string. Its
                // Cyrillic letters are not date format specifiers, so DateTime.ToString would copy
                // them literally.
                return ResourceManager.GetString("SearchTextBoxDateTimeFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Уставка.
        /// </summary>
        internal static string Setting {
            get {
                return ResourceManager.GetString("Setting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Серийный номер.
        /// </summary>
        internal static string SU_SerialNumber {
            get {
                // Key SU_SerialNumber, used as it stands.
                return ResourceManager.GetString("SU_SerialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Руководство пользователя.
        /// </summary>
        internal static string UserGuide {
            get {
                // Menu caption for the user guide; the message for a missing help file is
                // HelpFileNotFoundInRootDirectory.
                return ResourceManager.GetString("UserGuide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вы действительно хотите выйти?.
        /// </summary>
        internal static string WantToExit {
            get {
                // Confirmation question text; it already ends with a question mark and holds no
                // placeholder.
                return ResourceManager.GetString("WantToExit", resourceCulture);
            }
        }
    }
}
