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
    internal class ToolsStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ToolsStrings() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("brasavel.LocalizationStringsResources.ToolsStrings", typeof(ToolsStrings).Assembly);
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
        
        internal static string CharacterCodeNotRecognized {
            get {
                return ResourceManager.GetString("CharacterCodeNotRecognized", resourceCulture);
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
        
        internal static string IncorrectDateTimeFormat {
            get {
                return ResourceManager.GetString("IncorrectDateTimeFormat", resourceCulture);
            }
        }
        
        internal static string MinuteShort {
            get {
                return ResourceManager.GetString("MinuteShort", resourceCulture);
            }
        }
        
        internal static string RecordFormatNotRecognized_Format {
            get {
                return ResourceManager.GetString("RecordFormatNotRecognized_Format", resourceCulture);
            }
        }
        
        internal static string RecordInEnumerationsOfConfigurationNotFound {
            get {
                return ResourceManager.GetString("RecordInEnumerationsOfConfigurationNotFound", resourceCulture);
            }
        }
        
        internal static string SecondShort {
            get {
                return ResourceManager.GetString("SecondShort", resourceCulture);
            }
        }
        
        internal static string UnexpecteCharacterOfDataConversion_Format {
            get {
                return ResourceManager.GetString("UnexpecteCharacterOfDataConversion_Format", resourceCulture);
            }
        }
    }
}
