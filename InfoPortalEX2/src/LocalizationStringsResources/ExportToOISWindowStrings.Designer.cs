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
    internal class ExportToOISWindowStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ExportToOISWindowStrings() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("InfoPortalEX2.LocalizationStringsResources.ExportToOISWindowStrings", typeof(ExportToOISWindowStrings).Assembly);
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
        
        internal static string AbortExport {
            get {
                return ResourceManager.GetString("AbortExport", resourceCulture);
            }
        }
        
        internal static string ArchivingExportData {
            get {
                return ResourceManager.GetString("ArchivingExportData", resourceCulture);
            }
        }
        
        internal static string ExportCompletedSuccessfully {
            get {
                return ResourceManager.GetString("ExportCompletedSuccessfully", resourceCulture);
            }
        }
        
        internal static string ExportError {
            get {
                return ResourceManager.GetString("ExportError", resourceCulture);
            }
        }
        
        internal static string ExportProgress {
            get {
                return ResourceManager.GetString("ExportProgress", resourceCulture);
            }
        }
        
        internal static string ExportStarted {
            get {
                return ResourceManager.GetString("ExportStarted", resourceCulture);
            }
        }
        
        internal static string OutFileNameDateTimeFormat {
            get {
                return ResourceManager.GetString("OutFileNameDateTimeFormat", resourceCulture);
            }
        }
        
        internal static string SaveFileDialogTitle {
            get {
                return ResourceManager.GetString("SaveFileDialogTitle", resourceCulture);
            }
        }
        
        internal static string SendingDataToServerHasFailed {
            get {
                return ResourceManager.GetString("SendingDataToServerHasFailed", resourceCulture);
            }
        }
        
        internal static string SendingDataToServerIsStarted {
            get {
                return ResourceManager.GetString("SendingDataToServerIsStarted", resourceCulture);
            }
        }
        
        internal static string SendingDataToServerWasSuccessful {
            get {
                return ResourceManager.GetString("SendingDataToServerWasSuccessful", resourceCulture);
            }
        }
    }
}
