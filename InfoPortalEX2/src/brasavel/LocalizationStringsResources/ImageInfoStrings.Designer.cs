#pragma warning disable 1591

namespace brasavel.LocalizationStringsResources {
    
    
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
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("brasavel.LocalizationStringsResources.ImageInfoStrings", typeof(ImageInfoStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Переопределяет свойство CurrentUICulture текущего потока для всех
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

        /// <summary>
        ///   Ищет локализованную строку, похожую на Архив.
        /// </summary>
        internal static string ArchiveInfo {
            get {
                return ResourceManager.GetString("ArchiveInfo", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата записи.
        /// </summary>
        internal static string EV_CreationDate {
            get {
                return ResourceManager.GetString("EV_CreationDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изделие.
        /// </summary>
        internal static string EV_DeviceName {
            get {
                return ResourceManager.GetString("EV_DeviceName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Серийный номер.
        /// </summary>
        internal static string EV_SerialNumber {
            get {
                return ResourceManager.GetString("EV_SerialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Версия програмного обеспечения.
        /// </summary>
        internal static string EV_SoftwareVersion {
            get {
                return ResourceManager.GetString("EV_SoftwareVersion", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Поле.
        /// </summary>
        internal static string Field {
            get {
                return ResourceManager.GetString("Field", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Имя файла.
        /// </summary>
        internal static string FileName {
            get {
                return ResourceManager.GetString("FileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Путь к файлу.
        /// </summary>
        internal static string FilePath {
            get {
                return ResourceManager.GetString("SaveFilePath", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Шпур.
        /// </summary>
        internal static string Hole {
            get {
                return ResourceManager.GetString("Hole", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ИСА.
        /// </summary>
        internal static string ISA {
            get {
                return ResourceManager.GetString("ISA", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата чтения истории.
        /// </summary>
        internal static string KSU_HistoryReadDate {
            get {
                return ResourceManager.GetString("KSU_HistoryReadDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата производства.
        /// </summary>
        internal static string KSU_ManufactureDate {
            get {
                return ResourceManager.GetString("KSU_ManufactureDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Наименование.
        /// </summary>
        internal static string KSU_Name {
            get {
                return ResourceManager.GetString("KSU_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Серийный номер.
        /// </summary>
        internal static string KSU_SerialNumber {
            get {
                return ResourceManager.GetString("KSU_SerialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата производства ПО.
        /// </summary>
        internal static string KSU_SetupSoftwareDate {
            get {
                return ResourceManager.GetString("KSU_SetupSoftwareDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата последних изменений.
        /// </summary>
        internal static string KSU_SoftwareDate {
            get {
                return ResourceManager.GetString("KSU_SoftwareDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Версия ПО.
        /// </summary>
        internal static string KSU_SoftwareVersion {
            get {
                return ResourceManager.GetString("KSU_SoftwareVersion", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Узел.
        /// </summary>
        internal static string Node {
            get {
                return ResourceManager.GetString("Node", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Время выключения.
        /// </summary>
        internal static string PowerOffDate {
            get {
                return ResourceManager.GetString("PowerOffDate", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Время включения.
        /// </summary>
        internal static string PowerOnDate {
            get {
                return ResourceManager.GetString("PowerOnDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата производства.
        /// </summary>
        internal static string SU_ManufactureDate {
            get {
                return ResourceManager.GetString("SU_ManufactureDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Наименование.
        /// </summary>
        internal static string SU_Name {
            get {
                return ResourceManager.GetString("SU_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Серийный номер.
        /// </summary>
        internal static string SU_SerialNumber {
            get {
                return ResourceManager.GetString("SU_SerialNumber", resourceCulture);
            }
        }
    }
}
