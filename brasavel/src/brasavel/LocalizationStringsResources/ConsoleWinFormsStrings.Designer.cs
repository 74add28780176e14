namespace brasavel.LocalizationStringsResources {
    using System.Globalization;

    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class ConsoleWinFormsStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ConsoleWinFormsStrings() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("brasavel.LocalizationStringsResources.ConsoleWinFormsStrings", typeof(ConsoleWinFormsStrings).Assembly);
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
                resourceCulture = value;
            }
        }
        
        internal static string ConfigurationFileNotFound {
            get {
                return ResourceManager.GetString("ConfigurationFileNotFound", resourceCulture);
            }
        }
        
        internal static string CriticalError_ReadingHeaderError {
            get {
                return ResourceManager.GetString("CriticalError_ReadingHeaderError", resourceCulture);
            }
        }
        
        internal static string DateTimeFormat {
            get {
                return ResourceManager.GetString("DateTimeFormat", resourceCulture);
            }
        }
        
        internal static string ElectricityMeter {
            get {
                return ResourceManager.GetString("ElectricityMeter", resourceCulture);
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
        
        internal static string ErrorsAndWarningsInformation {
            get {
                return ResourceManager.GetString("ErrorsAndWarningsInformation", resourceCulture);
            }
        }
        
        internal static string IncorrectRecordOfBeginDateTime {
            get {
                return ResourceManager.GetString("IncorrectRecordOfBeginDateTime", resourceCulture);
            }
        }
        
        internal static string IncorrectRecordOfEndDateTime {
            get {
                return ResourceManager.GetString("IncorrectRecordOfEndDateTime", resourceCulture);
            }
        }
        
        internal static string IncorrectRecordOfParameter_dt {
            get {
                return ResourceManager.GetString("IncorrectRecordOfParameter_dt", resourceCulture);
            }
        }
        
        internal static string IncorrectRecordOfParameter_enddt {
            get {
                return ResourceManager.GetString("IncorrectRecordOfParameter_enddt", resourceCulture);
            }
        }
        
        internal static string IncorrectRecordOfParameter_out_path {
            get {
                return ResourceManager.GetString("IncorrectRecordOfParameter_out_path", resourceCulture);
            }
        }
        
        internal static string IncorrectRecordOfParameter_rept_path {
            get {
                return ResourceManager.GetString("IncorrectRecordOfParameter_rept_path", resourceCulture);
            }
        }
        
        internal static string IncorrectRecordOfParameter_src_path {
            get {
                return ResourceManager.GetString("IncorrectRecordOfParameter_src_path", resourceCulture);
            }
        }
        
        internal static string Journal {
            get {
                return ResourceManager.GetString("Journal", resourceCulture);
            }
        }
        
        internal static string ParsingCompleted {
            get {
                return ResourceManager.GetString("ParsingCompleted", resourceCulture);
            }
        }
        
        internal static string ParsingJournal {
            get {
                return ResourceManager.GetString("ParsingJournal", resourceCulture);
            }
        }
        
        internal static string ReadingHeader {
            get {
                return ResourceManager.GetString("ReadingHeader", resourceCulture);
            }
        }
        
        internal static string SearchingConfigurationFile {
            get {
                return ResourceManager.GetString("SearchingConfigurationFile", resourceCulture);
            }
        }
        
        internal static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        internal static string SettingsChanges {
            get {
                return ResourceManager.GetString("SettingsChanges", resourceCulture);
            }
        }
        
        internal static string SrcFilePathNotFound {
            get {
                return ResourceManager.GetString("SrcFilePathNotFound", resourceCulture);
            }
        }
    }
}
