namespace InfoPortalEX2.LocalizationStringsResources {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс был создан автоматически с помощью StronglyTypedResourceBuilder
    // посредством средства, например ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX, а затем перезапустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class MainFormStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MainFormStrings() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("InfoPortalEX2.LocalizationStringsResources.MainFormStrings", typeof(MainFormStrings).Assembly);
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
        
        internal static string Archive {
            get {
                return ResourceManager.GetString("Archive", resourceCulture);
            }
        }
        
        internal static string Attention {
            get {
                return ResourceManager.GetString("Attention", resourceCulture);
            }
        }
        
        internal static string Charts {
            get {
                return ResourceManager.GetString("Charts", resourceCulture);
            }
        }
        
        internal static string Configuration_Format {
            get {
                return ResourceManager.GetString("Configuration_Format", resourceCulture);
            }
        }
        
        internal static string ConfigurationCheck {
            get {
                return ResourceManager.GetString("ConfigurationCheck", resourceCulture);
            }
        }
        
        internal static string Daily {
            get {
                return ResourceManager.GetString("Daily", resourceCulture);
            }
        }
        
        internal static string DoesNoExistCheckDirectoryExists_2 {
            get {
                return ResourceManager.GetString("DoesNoExistCheckDirectoryExists_2", resourceCulture);
            }
        }
        
        internal static string ElectricityMeter {
            get {
                return ResourceManager.GetString("ElectricityMeter", resourceCulture);
            }
        }
        
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        internal static string ErrorOfConfigFileStructure {
            get {
                return ResourceManager.GetString("ErrorOfConfigFileStructure", resourceCulture);
            }
        }
        
        internal static string ErrorPrint {
            get {
                return ResourceManager.GetString("ErrorPrint", resourceCulture);
            }
        }
        
        internal static string EventName {
            get {
                return ResourceManager.GetString("EventName", resourceCulture);
            }
        }
        
        internal static string EventsJournalFileAssociation {
            get {
                return ResourceManager.GetString("EventsJournalFileAssociation", resourceCulture);
            }
        }
        
        internal static string Exit {
            get {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }
        
        internal static string FastTrends {
            get {
                return ResourceManager.GetString("FastTrends", resourceCulture);
            }
        }
        
        internal static string FieldNumber {
            get {
                return ResourceManager.GetString("FieldNumber", resourceCulture);
            }
        }
        
        internal static string FreezeColumns {
            get {
                return ResourceManager.GetString("FreezeColumns", resourceCulture);
            }
        }
        
        internal static string HelpFileNotFoundInRootDirectory {
            get {
                return ResourceManager.GetString("HelpFileNotFoundInRootDirectory", resourceCulture);
            }
        }
        
        internal static string HoleNumber {
            get {
                return ResourceManager.GetString("HoleNumber", resourceCulture);
            }
        }
        
        internal static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        internal static string NodeNumber {
            get {
                return ResourceManager.GetString("NodeNumber", resourceCulture);
            }
        }
        
        internal static string OpenFilDialogFilter_CheckConfigFile {
            get {
                return ResourceManager.GetString("OpenFilDialogFilter_CheckConfigFile", resourceCulture);
            }
        }
        
        internal static string OpenFilDialogFilter_OpenImage {
            get {
                return ResourceManager.GetString("OpenFilDialogFilter_OpenImage", resourceCulture);
            }
        }
        
        internal static string OpenFilDialogTitle_CheckConfigFile {
            get {
                return ResourceManager.GetString("OpenFilDialogTitle_CheckConfigFile", resourceCulture);
            }
        }
        
        internal static string OpenFilDialogTitle_OpenImage {
            get {
                return ResourceManager.GetString("OpenFilDialogTitle_OpenImage", resourceCulture);
            }
        }
        
        internal static string Print {
            get {
                return ResourceManager.GetString("Print", resourceCulture);
            }
        }
        
        internal static string RemoveFreezing {
            get {
                return ResourceManager.GetString("RemoveFreezing", resourceCulture);
            }
        }
        
        internal static string SaveFilDialogDefaultFileName_CsvExport {
            get {
                return ResourceManager.GetString("SaveFilDialogDefaultFileName_CsvExport", resourceCulture);
            }
        }
        
        internal static string SaveFilDialogFilter_CsvExport {
            get {
                return ResourceManager.GetString("SaveFilDialogFilter_CsvExport", resourceCulture);
            }
        }
        
        internal static string SaveFilDialogTitle_CsvExport {
            get {
                return ResourceManager.GetString("SaveFilDialogTitle_CsvExport", resourceCulture);
            }
        }
        
        internal static string SaveFilDialogTitle_SaveJournal {
            get {
                return ResourceManager.GetString("SaveFilDialogTitle_SaveJournal", resourceCulture);
            }
        }
        
        internal static string SaveFilDialogTitle_SaveSettings {
            get {
                return ResourceManager.GetString("SaveFilDialogTitle_SaveSettings", resourceCulture);
            }
        }
        
        internal static string SavingDirectory_1 {
            get {
                return ResourceManager.GetString("SavingDirectory_1", resourceCulture);
            }
        }
        
        internal static string SearchTextBoxDateTimeFormat {
            get {
                return ResourceManager.GetString("SearchTextBoxDateTimeFormat", resourceCulture);
            }
        }
        
        internal static string Setting {
            get {
                return ResourceManager.GetString("Setting", resourceCulture);
            }
        }
        
        internal static string SU_SerialNumber {
            get {
                return ResourceManager.GetString("SU_SerialNumber", resourceCulture);
            }
        }
        
        internal static string UserGuide {
            get {
                return ResourceManager.GetString("UserGuide", resourceCulture);
            }
        }
        
        internal static string WantToExit {
            get {
                return ResourceManager.GetString("WantToExit", resourceCulture);
            }
        }
    }
}
