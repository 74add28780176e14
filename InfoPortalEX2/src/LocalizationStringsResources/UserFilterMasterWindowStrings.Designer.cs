namespace InfoPortalEX2.LocalizationStringsResources {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class UserFilterMasterWindowStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UserFilterMasterWindowStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("InfoPortalEX2.LocalizationStringsResources.UserFilterMasterWindowStrings", typeof(UserFilterMasterWindowStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Attention {
            get {
                return ResourceManager.GetString("Attention", resourceCulture);
            }
        }
        
        internal static string ConditionToRemoveUnselected {
            get {
                return ResourceManager.GetString("ConditionToRemoveUnselected", resourceCulture);
            }
        }
        
        internal static string EnterFilterName {
            get {
                return ResourceManager.GetString("EnterFilterName", resourceCulture);
            }
        }
        
        internal static string Equals_Condition {
            get {
                return ResourceManager.GetString("Equals_Condition", resourceCulture);
            }
        }
        
        internal static string GreaterThanOrEqualTo_Condition {
            get {
                return ResourceManager.GetString("GreaterThanOrEqualTo_Condition", resourceCulture);
            }
        }
        
        internal static string GreaterThan_Condition {
            get {
                return ResourceManager.GetString("GreaterThan_Condition", resourceCulture);
            }
        }
        
        internal static string HighlightFilterForEditing {
            get {
                return ResourceManager.GetString("HighlightFilterForEditing", resourceCulture);
            }
        }
        
        internal static string LessThanOrEqualTo_Condition {
            get {
                return ResourceManager.GetString("LessThanOrEqualTo_Condition", resourceCulture);
            }
        }
        
        internal static string LessThan_Condition {
            get {
                return ResourceManager.GetString("LessThan_Condition", resourceCulture);
            }
        }
        
        internal static string NotEquals_Condition {
            get {
                return ResourceManager.GetString("NotEquals_Condition", resourceCulture);
            }
        }
    }
}
