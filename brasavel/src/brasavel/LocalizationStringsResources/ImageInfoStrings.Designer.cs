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
    internal class ImageInfoStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ImageInfoStrings() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("brasavel.LocalizationStringsResources.ImageInfoStrings", typeof(ImageInfoStrings).Assembly);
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
        
        internal static string ArchiveInfo {
            get {
                return ResourceManager.GetString("ArchiveInfo", resourceCulture);
            }
        }
        
        internal static string EV_CreationDate {
            get {
                return ResourceManager.GetString("EV_CreationDate", resourceCulture);
            }
        }
        
        internal static string EV_DeviceName {
            get {
                return ResourceManager.GetString("EV_DeviceName", resourceCulture);
            }
        }
        
        internal static string EV_SerialNumber {
            get {
                return ResourceManager.GetString("EV_SerialNumber", resourceCulture);
            }
        }
        
        internal static string EV_SoftwareVersion {
            get {
                return ResourceManager.GetString("EV_SoftwareVersion", resourceCulture);
            }
        }
        
        internal static string Field {
            get {
                return ResourceManager.GetString("Field", resourceCulture);
            }
        }
        
        internal static string FileName {
            get {
                return ResourceManager.GetString("FileName", resourceCulture);
            }
        }
        
        internal static string FilePath {
            get {
                return ResourceManager.GetString("SaveFilePath", resourceCulture);
            }
        }
        
        internal static string Hole {
            get {
                return ResourceManager.GetString("Hole", resourceCulture);
            }
        }
        
        internal static string ISA {
            get {
                return ResourceManager.GetString("ISA", resourceCulture);
            }
        }
        
        internal static string KSU_HistoryReadDate {
            get {
                return ResourceManager.GetString("KSU_HistoryReadDate", resourceCulture);
            }
        }
        
        internal static string KSU_ManufactureDate {
            get {
                return ResourceManager.GetString("KSU_ManufactureDate", resourceCulture);
            }
        }
        
        internal static string KSU_Name {
            get {
                return ResourceManager.GetString("KSU_Name", resourceCulture);
            }
        }
        
        internal static string KSU_SerialNumber {
            get {
                return ResourceManager.GetString("KSU_SerialNumber", resourceCulture);
            }
        }
        
        internal static string KSU_SetupSoftwareDate {
            get {
                return ResourceManager.GetString("KSU_SetupSoftwareDate", resourceCulture);
            }
        }
        
        internal static string KSU_SoftwareDate {
            get {
                return ResourceManager.GetString("KSU_SoftwareDate", resourceCulture);
            }
        }
        
        internal static string KSU_SoftwareVersion {
            get {
                return ResourceManager.GetString("KSU_SoftwareVersion", resourceCulture);
            }
        }
        
        internal static string Node {
            get {
                return ResourceManager.GetString("Node", resourceCulture);
            }
        }
        
        internal static string PowerOffDate {
            get {
                return ResourceManager.GetString("PowerOffDate", resourceCulture);
            }
        }
        
        internal static string PowerOnDate {
            get {
                return ResourceManager.GetString("PowerOnDate", resourceCulture);
            }
        }
        
        internal static string SU_ManufactureDate {
            get {
                return ResourceManager.GetString("SU_ManufactureDate", resourceCulture);
            }
        }
        
        internal static string SU_Name {
            get {
                return ResourceManager.GetString("SU_Name", resourceCulture);
            }
        }
        
        internal static string SU_SerialNumber {
            get {
                return ResourceManager.GetString("SU_SerialNumber", resourceCulture);
            }
        }
    }
}
