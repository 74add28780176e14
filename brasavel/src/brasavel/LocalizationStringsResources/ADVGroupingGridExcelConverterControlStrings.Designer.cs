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
    internal class ADVGroupingGridExcelConverterControlStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ADVGroupingGridExcelConverterControlStrings() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("brasavel.LocalizationStringsResources.ADVGroupingGridExcelConverterControlStrings", typeof(ADVGroupingGridExcelConverterControlStrings).Assembly);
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
        
        internal static string ArchiveName {
            get {
                return ResourceManager.GetString("ArchiveName", resourceCulture);
            }
        }
        
        internal static string Attention {
            get {
                return ResourceManager.GetString("Attention", resourceCulture);
            }
        }
        
        internal static string CheckDirectoryExists {
            get {
                return ResourceManager.GetString("CheckDirectoryExists", resourceCulture);
            }
        }
        
        internal static string ClickForMoveToSelectedSheet {
            get {
                return ResourceManager.GetString("ClickForMoveToSelectedSheet", resourceCulture);
            }
        }
        
        internal static string FileWillBeSavedByDefaultAs {
            get {
                return ResourceManager.GetString("FileWillBeSavedByDefaultAs", resourceCulture);
            }
        }
        
        internal static string Information {
            get {
                return ResourceManager.GetString("Information", resourceCulture);
            }
        }
        
        internal static string MainSheet {
            get {
                return ResourceManager.GetString("MainSheet", resourceCulture);
            }
        }
        
        internal static string MoveToMainSheet {
            get {
                return ResourceManager.GetString("MoveToMainSheet", resourceCulture);
            }
        }
        
        internal static string NotExists {
            get {
                return ResourceManager.GetString("NotExists", resourceCulture);
            }
        }
        
        internal static string SavingDirectory {
            get {
                return ResourceManager.GetString("SavingDirectory", resourceCulture);
            }
        }
        
        internal static string Tables {
            get {
                return ResourceManager.GetString("Tables", resourceCulture);
            }
        }
        
        internal static string UserFilterText {
            get {
                return ResourceManager.GetString("UserFilterText", resourceCulture);
            }
        }
    }
}
