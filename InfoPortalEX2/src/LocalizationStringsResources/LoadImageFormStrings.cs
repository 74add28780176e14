/*
 * Serves the file-loading form's localized texts, such as parsing progress messages, tab titles,
 * report captions and error texts. Each static property asks one shared ResourceManager for a
 * fixed key, passing the class-wide culture override. The manager is built on the first property
 * read and kept for the rest of the process. The culture field starts null, so every lookup
 * follows the calling thread's CurrentUICulture until Culture is assigned. Keys are string
 * literals that must match entry names in the accompanying resources, and no text is formatted
 * here: callers fill placeholders such as {0} themselves.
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
    internal class LoadImageFormStrings {
        
        /// <summary>
        /// Manager shared by every property of this class; it stays null until the first read of
        /// ResourceManager and is never reset afterwards.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture handed to every GetString call in this class. The default of null makes
        /// ResourceManager use the current thread's CurrentUICulture. Because the field is static,
        /// one assignment changes lookups for all threads and callers of this class. It does not
        /// affect the other string classes, which each keep their own field.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Instances hold no state and every member is static, so no text needs an instance to be
        /// read.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LoadImageFormStrings() {
        }
        
        /// <summary>
        ///   Возврат кэшированного экземпляра ResourceManager, использованного этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // ReferenceEquals bypasses any overloaded equality and only tests whether the
                // field is still unset. No lock is taken, so two threads making the first read at
                // the same moment may each build a manager. The field then keeps whichever
                // assignment ran last, and both managers read the same resources.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must equal the manifest name of the embedded neutral
                    // resources, and satellite assemblies for other cultures are looked up
                    // relative to this assembly. If the name does not match, construction still
                    // succeeds, but the first GetString throws MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings", typeof(LoadImageFormStrings).Assembly);
                    // The manager is assigned through a local, so the field only ever holds a
                    // fully constructed instance.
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
                // Returns only the override; null means no override is in effect, not the
                // invariant culture.
                return resourceCulture;
            }
            set {
                // Takes effect on the next property read; texts already fetched and shown on
                // screen are not refreshed. Assigning null goes back to the thread's UI culture.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Конфигурационный файл содержит ошибки..
        /// </summary>
        internal static string ConfiguratioFileContainsErrors {
            get {
                // Each read does a fresh lookup and caches nothing in this class. GetString walks
                // the culture fallback chain down to the neutral resources and returns null if
                // none of them has the key.
                return ResourceManager.GetString("ConfiguratioFileContainsErrors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Конфигурационный файл.
        /// </summary>
        internal static string ConfigurationFile {
            get {
                // The key is ConfigurationFile; it is a separate entry from the error keys around
                // it, so the caption and the messages translate independently.
                return ResourceManager.GetString("ConfigurationFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отсутствует конфигурационный файл.
        /// </summary>
        internal static string ConfigurationFileNotFound {
            get {
                // Plain message with no placeholder, unlike ConfigurationFileNotFound_Format just
                // below.
                return ResourceManager.GetString("ConfigurationFileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не найден конфигурационный файл
        ///[{0}].
        /// </summary>
        internal static string ConfigurationFileNotFound_Format {
            get {
                // Composite format string with one placeholder, {0}, set in square brackets after
                // a line break. It must pass through string.Format with at least one argument, or
                // callers see the raw braces; a call with no arguments throws FormatException.
                return ResourceManager.GetString("ConfigurationFileNotFound_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Время преобразования {0:F3} с..
        /// </summary>
        internal static string ConversionTime {
            get {
                // {0:F3} prints a numeric argument with exactly three decimals: 1.23456 becomes
                // 1.235 and 2 becomes 2.000, using the formatting culture's decimal separator. A
                // string argument does not implement IFormattable, so F3 is ignored and the text
                // appears as it is.
                return ResourceManager.GetString("ConversionTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Итоговый отчет.
        /// </summary>
        internal static string ElectricityMeter_Daily {
            get {
                // Report caption key; it is separate from TabPageName_Daily and TabPageName_Total,
                // so a report caption and a tab title can differ per culture.
                return ResourceManager.GetString("ElectricityMeter_Daily", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Итоговый отчет без накопления.
        /// </summary>
        internal static string ElectricityMeter_DailyWithoutAccumulation {
            get {
                // Counterpart of ElectricityMeter_Daily for the variant without accumulation; the
                // two are distinct entries and share no text at run time.
                return ResourceManager.GetString("ElectricityMeter_DailyWithoutAccumulation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Энергия.
        /// </summary>
        internal static string ElectricityMeter_Total {
            get {
                // Key ElectricityMeter_Total; the text returned is whatever the resources hold
                // under that name, whatever the key suggests.
                return ResourceManager.GetString("ElectricityMeter_Total", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ошибка разбора заголовка.
        /// </summary>
        internal static string ErrorHeaderReading {
            get {
                // Message for a header parsing failure. It is a separate entry from ReadingHeader,
                // which names the same step as progress text.
                return ResourceManager.GetString("ErrorHeaderReading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибки.
        /// </summary>
        internal static string Errors {
            get {
                // Pairs with Warnings at the end of the class as the two section captions; each
                // has its own key.
                return ResourceManager.GetString("Errors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Имя файла.
        /// </summary>
        internal static string FileName {
            get {
                // FileName and FilePath are separate keys, so the name column and the full-path
                // column can carry different captions.
                return ResourceManager.GetString("FileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Путь.
        /// </summary>
        internal static string FilePath {
            get {
                return ResourceManager.GetString("FilePath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Час.
        /// </summary>
        internal static string HourFull {
            get {
                // Full-word form of the hour unit; HourShort below holds the abbreviated form
                // under its own key.
                return ResourceManager.GetString("HourFull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на -ч..
        /// </summary>
        internal static string HourShort {
            get {
                // The abbreviated text begins with a hyphen and ends with a period, so it carries
                // its own punctuation and needs no separator added around it.
                return ResourceManager.GetString("HourShort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показания.
        /// </summary>
        internal static string ImageHeader {
            get {
                // Key ImageHeader; its text is a header caption and contains no placeholder.
                return ResourceManager.GetString("ImageHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Загрузка диаграм.
        /// </summary>
        internal static string LoadingDiagrams {
            get {
                // First of the Loading* keys, one for each kind of data block. They follow the
                // same block kinds as the Parsing* keys further down, but every entry is
                // independent and can be renamed or translated alone.
                return ResourceManager.GetString("LoadingDiagrams", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Загрузка таблиц электросчетчика.
        /// </summary>
        internal static string LoadingTablesOfElectricityMeter {
            get {
                // Loading text for the electricity meter block; ParsingElectricityMeterBlock
                // covers the parsing stage of the same block under its own key.
                return ResourceManager.GetString("LoadingTablesOfElectricityMeter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Загрузка таблиц о быстром тренде.
        /// </summary>
        internal static string LoadingTablesOfFastTrends {
            get {
                // Loading text for the fast trend block; its parsing counterpart is
                // ParsingFastTrendsBlock.
                return ResourceManager.GetString("LoadingTablesOfFastTrends", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Загрузка таблиц о измерении.
        /// </summary>
        internal static string LoadingTablesOfMeasures {
            get {
                // Loading text for the measurement block; its parsing counterpart is
                // ParsingMeasuresBlock.
                return ResourceManager.GetString("LoadingTablesOfMeasures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Загрузка смежных таблиц.
        /// </summary>
        internal static string LoadingTablesOfMixedBlock {
            get {
                // Loading text for the mixed block; its parsing counterpart is ParsingMixedBlock.
                return ResourceManager.GetString("LoadingTablesOfMixedBlock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Загрузка таблиц о параметре.
        /// </summary>
        internal static string LoadingTablesOfParameters {
            get {
                // Loading text for the parameter block; its parsing counterpart is
                // ParsingParametersBlock.
                return ResourceManager.GetString("LoadingTablesOfParameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Загрузка таблиц об уставке.
        /// </summary>
        internal static string LoadingTablesOfSettings {
            get {
                // The settings block and the settings changes block below use separate keys,
                // matching the separate SettingsChanges tab and parsing keys.
                return ResourceManager.GetString("LoadingTablesOfSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Загрузка таблиц об изменениях уставки.
        /// </summary>
        internal static string LoadingTablesOfSettingsChanges {
            get {
                return ResourceManager.GetString("LoadingTablesOfSettingsChanges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Загрузка таблиц о пусковых характеристиках.
        /// </summary>
        internal static string LoadingTablesOfStartingCharacteristics {
            get {
                // Loading text for the starting characteristics block; its parsing counterpart is
                // ParsingStartingCharacteristicsBlock.
                return ResourceManager.GetString("LoadingTablesOfStartingCharacteristics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Загрузка таблиц о пусках и остановках.
        /// </summary>
        internal static string LoadingTablesOfStartsStops {
            get {
                // Loading text for the starts and stops block; its parsing counterpart is
                // ParsingStartsStopsBlock.
                return ResourceManager.GetString("LoadingTablesOfStartsStops", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Загрузка таблиц состояний системы.
        /// </summary>
        internal static string LoadingTablesOfStates {
            get {
                // Loading text for the system states block; its parsing counterpart is
                // ParsingStatesBlock.
                return ResourceManager.GetString("LoadingTablesOfStates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Метки.
        /// </summary>
        internal static string Meters {
            get {
                // Key Meters, used as it stands; the text returned is the resource value, not a
                // translation of the key name.
                return ResourceManager.GetString("Meters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на -мин..
        /// </summary>
        internal static string MinuteShort {
            get {
                // Same pattern as HourShort: the abbreviated unit starts with a hyphen and ends
                // with a period.
                return ResourceManager.GetString("MinuteShort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разбор блока диаграм.
        /// </summary>
        internal static string ParseDiagramsBlock {
            get {
                // Parsing step text for the diagram block; like every Parsing* entry it has no
                // placeholder, so it is shown as returned.
                return ResourceManager.GetString("ParseDiagramsBlock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разбор файла завершен.
        /// </summary>
        internal static string ParsingCompleted {
            get {
                // Final progress text, kept apart from the Starting key that opens the sequence.
                return ResourceManager.GetString("ParsingCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разбор блока информации о электросчетчике.
        /// </summary>
        internal static string ParsingElectricityMeterBlock {
            get {
                return ResourceManager.GetString("ParsingElectricityMeterBlock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разбор блока информации о быстром тренде.
        /// </summary>
        internal static string ParsingFastTrendsBlock {
            get {
                return ResourceManager.GetString("ParsingFastTrendsBlock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разбор файла изображения.
        /// </summary>
        internal static string ParsingImageFile {
            get {
                // Text for parsing the whole file, as distinct from the per-block Parsing* keys
                // around it.
                return ResourceManager.GetString("ParsingImageFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разбор блока информации об измерении.
        /// </summary>
        internal static string ParsingMeasuresBlock {
            get {
                return ResourceManager.GetString("ParsingMeasuresBlock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разбор смежных блоков.
        /// </summary>
        internal static string ParsingMixedBlock {
            get {
                return ResourceManager.GetString("ParsingMixedBlock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разбор блока информации о параметрах.
        /// </summary>
        internal static string ParsingParametersBlock {
            get {
                return ResourceManager.GetString("ParsingParametersBlock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разбор блока информации об уставках.
        /// </summary>
        internal static string ParsingSettingsBlock {
            get {
                return ResourceManager.GetString("ParsingSettingsBlock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разбор блока информации об изменениях уставки.
        /// </summary>
        internal static string ParsingSettingsChangesBlock {
            get {
                return ResourceManager.GetString("ParsingSettingsChangesBlock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разбор блока информации о пусковых характеристиках.
        /// </summary>
        internal static string ParsingStartingCharacteristicsBlock {
            get {
                return ResourceManager.GetString("ParsingStartingCharacteristicsBlock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разбор блока информации о пусках и остановках.
        /// </summary>
        internal static string ParsingStartsStopsBlock {
            get {
                return ResourceManager.GetString("ParsingStartsStopsBlock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разбор блока информации о состоянии системы.
        /// </summary>
        internal static string ParsingStatesBlock {
            get {
                return ResourceManager.GetString("ParsingStatesBlock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разбор заголовка.
        /// </summary>
        internal static string ReadingHeader {
            get {
                // Progress text for the header step; the failure message for the same step is
                // ErrorHeaderReading.
                return ResourceManager.GetString("ReadingHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запуск.
        /// </summary>
        internal static string Run {
            get {
                // Run and Start below have the same Russian text but separate keys, so another
                // culture may translate them differently; changing one entry leaves the other
                // untouched.
                return ResourceManager.GetString("Run", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Поиск конфигурационного файла.
        /// </summary>
        internal static string SearchingConfigurationFile {
            get {
                // Searching and selecting the configuration file are two keys, so each step can
                // show its own text.
                return ResourceManager.GetString("SearchingConfigurationFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор конфигурационного файла.
        /// </summary>
        internal static string SelectingConfigurationFile {
            get {
                return ResourceManager.GetString("SelectingConfigurationFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запуск.
        /// </summary>
        internal static string Start {
            get {
                // Same text as Run in the neutral resources, but read through its own key.
                return ResourceManager.GetString("Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запуск разбора.
        /// </summary>
        internal static string Starting {
            get {
                // Opening progress text; ParsingCompleted closes the sequence.
                return ResourceManager.GetString("Starting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Остановка.
        /// </summary>
        internal static string Stop {
            get {
                // Counterpart of Start under its own key, with no placeholder.
                return ResourceManager.GetString("Stop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на единица.
        /// </summary>
        internal static string String1 {
            get {
                // Key String1 as it stands; its text is a single word with no placeholder.
                return ResourceManager.GetString("String1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Диаграммы.
        /// </summary>
        internal static string TabPageName_Charts {
            get {
                // TabPageName_Charts and TabPageName_Diagrams have the same text in the neutral
                // resources but are separate entries, so editing one leaves the other untouched.
                return ResourceManager.GetString("TabPageName_Charts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Суточный отчет.
        /// </summary>
        internal static string TabPageName_Daily {
            get {
                return ResourceManager.GetString("TabPageName_Daily", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Суточный отчет с накоплением.
        /// </summary>
        internal static string TabPageName_DailyWithAccumulation {
            get {
                // With and without accumulation are two keys, next to the plain TabPageName_Daily;
                // all three can carry different titles.
                return ResourceManager.GetString("TabPageName_DailyWithAccumulation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Суточный отчет без накопления.
        /// </summary>
        internal static string TabPageName_DailyWithoutAccumulation {
            get {
                return ResourceManager.GetString("TabPageName_DailyWithoutAccumulation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Диаграммы.
        /// </summary>
        internal static string TabPageName_Diagrams {
            get {
                // Same text as TabPageName_Charts, read through a different key.
                return ResourceManager.GetString("TabPageName_Diagrams", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Электросчетчик.
        /// </summary>
        internal static string TabPageName_ElectricityMeter {
            get {
                // Tab title key, separate from the ElectricityMeter_* report captions above.
                return ResourceManager.GetString("TabPageName_ElectricityMeter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Быстрые тренды.
        /// </summary>
        internal static string TabPageName_FastTrends {
            get {
                return ResourceManager.GetString("TabPageName_FastTrends", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Журнал событий.
        /// </summary>
        internal static string TabPageName_Journal {
            get {
                // Tab title for the event journal; like every TabPageName_* entry it contains no
                // placeholder.
                return ResourceManager.GetString("TabPageName_Journal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Измерения.
        /// </summary>
        internal static string TabPageName_Measures {
            get {
                return ResourceManager.GetString("TabPageName_Measures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Параметры.
        /// </summary>
        internal static string TabPageName_Parameters {
            get {
                return ResourceManager.GetString("TabPageName_Parameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Уставки.
        /// </summary>
        internal static string TabPageName_Settings {
            get {
                return ResourceManager.GetString("TabPageName_Settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изменения уставок.
        /// </summary>
        internal static string TabPageName_SettingsChanges {
            get {
                return ResourceManager.GetString("TabPageName_SettingsChanges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пусковые характеристики.
        /// </summary>
        internal static string TabPageName_StartingCharacteristics {
            get {
                return ResourceManager.GetString("TabPageName_StartingCharacteristics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пуски и остановки.
        /// </summary>
        internal static string TabPageName_StartsStops {
            get {
                return ResourceManager.GetString("TabPageName_StartsStops", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Состояния.
        /// </summary>
        internal static string TabPageName_States {
            get {
                return ResourceManager.GetString("TabPageName_States", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Итоги.
        /// </summary>
        internal static string TabPageName_Total {
            get {
                // Tab title key for totals; ElectricityMeter_Total is a different entry with its
                // own text.
                return ResourceManager.GetString("TabPageName_Total", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Время остановок.
        /// </summary>
        internal static string TotalStopTimeCounters {
            get {
                // Stop-time and work-time counters below use separate keys, read the same way.
                return ResourceManager.GetString("TotalStopTimeCounters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Время работы.
        /// </summary>
        internal static string TotalWorkTimeCounters {
            get {
                return ResourceManager.GetString("TotalWorkTimeCounters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Предупреждения.
        /// </summary>
        internal static string Warnings {
            get {
                // Last entry of the class; together with Errors it forms the two section captions,
                // each looked up on every read.
                return ResourceManager.GetString("Warnings", resourceCulture);
            }
        }
    }
}
