namespace InfoPortalEX2.LocalizationStringsResources {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс был создан автоматически с помощью StronglyTypedResourceBuilder
    // посредством такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и перезапустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class LoadImageFormStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LoadImageFormStrings() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("InfoPortalEX2.LocalizationStringsResources.LoadImageFormStrings", typeof(LoadImageFormStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   подстановок ресурсов с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ConfiguratioFileContainsErrors {
            get {
                return ResourceManager.GetString("ConfiguratioFileContainsErrors", resourceCulture);
            }
        }
        
        internal static string ConfigurationFile {
            get {
                return ResourceManager.GetString("ConfigurationFile", resourceCulture);
            }
        }
        
        internal static string ConfigurationFileNotFound {
            get {
                return ResourceManager.GetString("ConfigurationFileNotFound", resourceCulture);
            }
        }
        
        internal static string ConfigurationFileNotFound_Format {
            get {
                return ResourceManager.GetString("ConfigurationFileNotFound_Format", resourceCulture);
            }
        }
        
        internal static string ConversionTime {
            get {
                return ResourceManager.GetString("ConversionTime", resourceCulture);
            }
        }
        
        internal static string ElectricityMeter_Daily {
            get {
                return ResourceManager.GetString("ElectricityMeter_Daily", resourceCulture);
            }
        }
        
        internal static string ElectricityMeter_DailyWithoutAccumulation {
            get {
                return ResourceManager.GetString("ElectricityMeter_DailyWithoutAccumulation", resourceCulture);
            }
        }
        
        internal static string ElectricityMeter_Total {
            get {
                return ResourceManager.GetString("ElectricityMeter_Total", resourceCulture);
            }
        }
        
        internal static string ErrorHeaderReading {
            get {
                return ResourceManager.GetString("ErrorHeaderReading", resourceCulture);
            }
        }
        
        internal static string Errors {
            get {
                return ResourceManager.GetString("Errors", resourceCulture);
            }
        }
        
        internal static string FileName {
            get {
                return ResourceManager.GetString("FileName", resourceCulture);
            }
        }
        
        internal static string FilePath {
            get {
                return ResourceManager.GetString("FilePath", resourceCulture);
            }
        }
        
        internal static string HourFull {
            get {
                return ResourceManager.GetString("HourFull", resourceCulture);
            }
        }
        
        internal static string HourShort {
            get {
                return ResourceManager.GetString("HourShort", resourceCulture);
            }
        }
        
        internal static string ImageHeader {
            get {
                return ResourceManager.GetString("ImageHeader", resourceCulture);
            }
        }
        
        internal static string LoadingDiagrams {
            get {
                return ResourceManager.GetString("LoadingDiagrams", resourceCulture);
            }
        }
        
        internal static string LoadingTablesOfElectricityMeter {
            get {
                return ResourceManager.GetString("LoadingTablesOfElectricityMeter", resourceCulture);
            }
        }
        
        internal static string LoadingTablesOfFastTrends {
            get {
                return ResourceManager.GetString("LoadingTablesOfFastTrends", resourceCulture);
            }
        }
        
        internal static string LoadingTablesOfMeasures {
            get {
                return ResourceManager.GetString("LoadingTablesOfMeasures", resourceCulture);
            }
        }
        
        internal static string LoadingTablesOfMixedBlock {
            get {
                return ResourceManager.GetString("LoadingTablesOfMixedBlock", resourceCulture);
            }
        }
        
        internal static string LoadingTablesOfParameters {
            get {
                return ResourceManager.GetString("LoadingTablesOfParameters", resourceCulture);
            }
        }
        
        internal static string LoadingTablesOfSettings {
            get {
                return ResourceManager.GetString("LoadingTablesOfSettings", resourceCulture);
            }
        }
        
        internal static string LoadingTablesOfSettingsChanges {
            get {
                return ResourceManager.GetString("LoadingTablesOfSettingsChanges", resourceCulture);
            }
        }
        
        internal static string LoadingTablesOfStartingCharacteristics {
            get {
                return ResourceManager.GetString("LoadingTablesOfStartingCharacteristics", resourceCulture);
            }
        }
        
        internal static string LoadingTablesOfStartsStops {
            get {
                return ResourceManager.GetString("LoadingTablesOfStartsStops", resourceCulture);
            }
        }
        
        internal static string LoadingTablesOfStates {
            get {
                return ResourceManager.GetString("LoadingTablesOfStates", resourceCulture);
            }
        }
        
        internal static string Meters {
            get {
                return ResourceManager.GetString("Meters", resourceCulture);
            }
        }
        
        internal static string MinuteShort {
            get {
                return ResourceManager.GetString("MinuteShort", resourceCulture);
            }
        }
        
        internal static string ParseDiagramsBlock {
            get {
                return ResourceManager.GetString("ParseDiagramsBlock", resourceCulture);
            }
        }
        
        internal static string ParsingCompleted {
            get {
                return ResourceManager.GetString("ParsingCompleted", resourceCulture);
            }
        }
        
        internal static string ParsingElectricityMeterBlock {
            get {
                return ResourceManager.GetString("ParsingElectricityMeterBlock", resourceCulture);
            }
        }
        
        internal static string ParsingFastTrendsBlock {
            get {
                return ResourceManager.GetString("ParsingFastTrendsBlock", resourceCulture);
            }
        }
        
        internal static string ParsingImageFile {
            get {
                return ResourceManager.GetString("ParsingImageFile", resourceCulture);
            }
        }
        
        internal static string ParsingMeasuresBlock {
            get {
                return ResourceManager.GetString("ParsingMeasuresBlock", resourceCulture);
            }
        }
        
        internal static string ParsingMixedBlock {
            get {
                return ResourceManager.GetString("ParsingMixedBlock", resourceCulture);
            }
        }
        
        internal static string ParsingParametersBlock {
            get {
                return ResourceManager.GetString("ParsingParametersBlock", resourceCulture);
            }
        }
        
        internal static string ParsingSettingsBlock {
            get {
                return ResourceManager.GetString("ParsingSettingsBlock", resourceCulture);
            }
        }
        
        internal static string ParsingSettingsChangesBlock {
            get {
                return ResourceManager.GetString("ParsingSettingsChangesBlock", resourceCulture);
            }
        }
        
        internal static string ParsingStartingCharacteristicsBlock {
            get {
                return ResourceManager.GetString("ParsingStartingCharacteristicsBlock", resourceCulture);
            }
        }
        
        internal static string ParsingStartsStopsBlock {
            get {
                return ResourceManager.GetString("ParsingStartsStopsBlock", resourceCulture);
            }
        }
        
        internal static string ParsingStatesBlock {
            get {
                return ResourceManager.GetString("ParsingStatesBlock", resourceCulture);
            }
        }
        
        internal static string ReadingHeader {
            get {
                return ResourceManager.GetString("ReadingHeader", resourceCulture);
            }
        }
        
        internal static string Run {
            get {
                return ResourceManager.GetString("Run", resourceCulture);
            }
        }
        
        internal static string SearchingConfigurationFile {
            get {
                return ResourceManager.GetString("SearchingConfigurationFile", resourceCulture);
            }
        }
        
        internal static string SelectingConfigurationFile {
            get {
                return ResourceManager.GetString("SelectingConfigurationFile", resourceCulture);
            }
        }
        
        internal static string Start {
            get {
                return ResourceManager.GetString("Start", resourceCulture);
            }
        }
        
        internal static string Starting {
            get {
                return ResourceManager.GetString("Starting", resourceCulture);
            }
        }
        
        internal static string Stop {
            get {
                return ResourceManager.GetString("Stop", resourceCulture);
            }
        }
        
        internal static string String1 {
            get {
                return ResourceManager.GetString("String1", resourceCulture);
            }
        }
        
        internal static string TabPageName_ActiveEnergyConsumption {
            get {
                return ResourceManager.GetString("TabPageName_ActiveEnergyConsumption", resourceCulture);
            }
        }
        
        internal static string TabPageName_Charts {
            get {
                return ResourceManager.GetString("TabPageName_Charts", resourceCulture);
            }
        }
        
        internal static string TabPageName_Daily {
            get {
                return ResourceManager.GetString("TabPageName_Daily", resourceCulture);
            }
        }
        
        internal static string TabPageName_DailyWithoutAccumulation {
            get {
                return ResourceManager.GetString("TabPageName_DailyWithoutAccumulation", resourceCulture);
            }
        }
        
        internal static string TabPageName_Diagrams {
            get {
                return ResourceManager.GetString("TabPageName_Diagrams", resourceCulture);
            }
        }
        
        internal static string TabPageName_ElectricityMeter {
            get {
                return ResourceManager.GetString("TabPageName_ElectricityMeter", resourceCulture);
            }
        }
        
        internal static string TabPageName_FastTrends {
            get {
                return ResourceManager.GetString("TabPageName_FastTrends", resourceCulture);
            }
        }
        
        internal static string TabPageName_Journal {
            get {
                return ResourceManager.GetString("TabPageName_Journal", resourceCulture);
            }
        }
        
        internal static string TabPageName_Measures {
            get {
                return ResourceManager.GetString("TabPageName_Measures", resourceCulture);
            }
        }
        
        internal static string TabPageName_Parameters {
            get {
                return ResourceManager.GetString("TabPageName_Parameters", resourceCulture);
            }
        }
        
        internal static string TabPageName_Settings {
            get {
                return ResourceManager.GetString("TabPageName_Settings", resourceCulture);
            }
        }
        
        internal static string TabPageName_SettingsChanges {
            get {
                return ResourceManager.GetString("TabPageName_SettingsChanges", resourceCulture);
            }
        }
        
        internal static string TabPageName_StartingCharacteristics {
            get {
                return ResourceManager.GetString("TabPageName_StartingCharacteristics", resourceCulture);
            }
        }
        
        internal static string TabPageName_StartsStops {
            get {
                return ResourceManager.GetString("TabPageName_StartsStops", resourceCulture);
            }
        }
        
        internal static string TabPageName_States {
            get {
                return ResourceManager.GetString("TabPageName_States", resourceCulture);
            }
        }
        
        internal static string TabPageName_Total {
            get {
                return ResourceManager.GetString("TabPageName_Total", resourceCulture);
            }
        }
        
        internal static string TotalStopTimeCounters {
            get {
                return ResourceManager.GetString("TotalStopTimeCounters", resourceCulture);
            }
        }
        
        internal static string TotalWorkTimeCounters {
            get {
                return ResourceManager.GetString("TotalWorkTimeCounters", resourceCulture);
            }
        }
        
        internal static string Warnings {
            get {
                return ResourceManager.GetString("Warnings", resourceCulture);
            }
        }
    }
}
