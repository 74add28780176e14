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
    internal class CustomFilterDialogStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CustomFilterDialogStrings() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("brasavel.LocalizationStringsResources.CustomFilterDialogStrings", typeof(CustomFilterDialogStrings).Assembly);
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
        
        internal static string Contains_Condition {
            get {
                return ResourceManager.GetString("Contains_Condition", resourceCulture);
            }
        }
        
        internal static string Equals_Condition {
            get {
                return ResourceManager.GetString("Equals_Condition", resourceCulture);
            }
        }
        
        internal static string GreaterThan_Condition {
            get {
                return ResourceManager.GetString("GreaterThan_Condition", resourceCulture);
            }
        }
        
        internal static string GreaterThanOrEqualTo_Condition {
            get {
                return ResourceManager.GetString("GreaterThanOrEqualTo_Condition", resourceCulture);
            }
        }
        
        internal static string LessThan_Condition {
            get {
                return ResourceManager.GetString("LessThan_Condition", resourceCulture);
            }
        }
        
        internal static string LessThanOrEqualTo_Condition {
            get {
                return ResourceManager.GetString("LessThanOrEqualTo_Condition", resourceCulture);
            }
        }
        
        internal static string NotEquals_Condition {
            get {
                return ResourceManager.GetString("NotEquals_Condition", resourceCulture);
            }
        }
    }
}
