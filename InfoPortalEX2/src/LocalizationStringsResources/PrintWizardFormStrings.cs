/*
 * Provides the print wizard's section captions and its print error message, each read by key from
 * one lazily created ResourceManager under this class's culture override. Some keys also exist in
 * MainFormStrings (Charts, ElectricityMeter, Print, ErrorPrint), but they are read from a separate
 * embedded resource. The same key can therefore carry different text in each class, and setting
 * one class's Culture does not change the other.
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
    internal class PrintWizardFormStrings {
        
        /// <summary>
        /// Manager built on first use and kept for the process lifetime; it is independent of the
        /// managers in the other string classes.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null by default, so lookups use the thread's CurrentUICulture until Culture is assigned.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PrintWizardFormStrings() {
        }
        
        /// <summary>
        ///   Возврат кэшированного экземпляра ResourceManager, использованного этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // No lock: simultaneous first reads may create two managers, and the field keeps
                // the last one assigned.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match this class's embedded resource name. A mismatch
                    // makes the first GetString throw MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("InfoPortalEX2.LocalizationStringsResources.PrintWizardFormStrings", typeof(PrintWizardFormStrings).Assembly);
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
                // Changes all later lookups of this class on every thread; texts already fetched
                // keep their old language.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Причины остановок.
        /// </summary>
        internal static string CausesOfShutdowns {
            get {
                // Caption under its own key, with no placeholder; it is returned as stored.
                return ResourceManager.GetString("CausesOfShutdowns", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Диаграммы.
        /// </summary>
        internal static string Charts {
            get {
                // The same key name exists in MainFormStrings, but this lookup reads only this
                // class's resource file.
                return ResourceManager.GetString("Charts", resourceCulture);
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
        ///   Ищет локализованную строку, похожую на Ошибка печати: {0}.
        /// </summary>
        internal static string ErrorPrint {
            get {
                // Contains {0}, so callers must run it through string.Format with one argument,
                // for example an error message. Without an argument, string.Format throws
                // FormatException.
                return ResourceManager.GetString("ErrorPrint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Журнал событий.
        /// </summary>
        internal static string Journal {
            get {
                return ResourceManager.GetString("Journal", resourceCulture);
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
        ///   Ищет локализованную строку, похожую на Состояния.
        /// </summary>
        internal static string UptimeDowntime {
            get {
                // The text returned is the value stored under UptimeDowntime; a null result means
                // no culture in the fallback chain has the key.
                return ResourceManager.GetString("UptimeDowntime", resourceCulture);
            }
        }
    }
}
