namespace InfoPortalEX2.LocalizationStringsResources {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CommunicationDeviceFormStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CommunicationDeviceFormStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("InfoPortalEX2.LocalizationStringsResources.CommunicationDeviceFormStrings", typeof(CommunicationDeviceFormStrings).Assembly);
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
        
        internal static string BaudRate {
            get {
                return ResourceManager.GetString("BaudRate", resourceCulture);
            }
        }
        
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        internal static string Connection {
            get {
                return ResourceManager.GetString("Connection", resourceCulture);
            }
        }
        
        internal static string ConnectionAttempt {
            get {
                return ResourceManager.GetString("ConnectionAttempt", resourceCulture);
            }
        }
        
        internal static string DataBits {
            get {
                return ResourceManager.GetString("DataBits", resourceCulture);
            }
        }
        
        internal static string IsClearArhiveComplete {
            get {
                return ResourceManager.GetString("IsClearArhiveComplete", resourceCulture);
            }
        }
        
        internal static string IsConnectComplete {
            get {
                return ResourceManager.GetString("IsConnectComplete", resourceCulture);
            }
        }
        
        internal static string IsReadArhiveComplete {
            get {
                return ResourceManager.GetString("IsReadArhiveComplete", resourceCulture);
            }
        }
        
        internal static string IsReadSettingsComplete {
            get {
                return ResourceManager.GetString("IsReadSettingsComplete", resourceCulture);
            }
        }
        
        internal static string IsWriteDefaultSettingsComplete {
            get {
                return ResourceManager.GetString("IsWriteDefaultSettingsComplete", resourceCulture);
            }
        }
        
        internal static string IsWriteSettingsComplete {
            get {
                return ResourceManager.GetString("IsWriteSettingsComplete", resourceCulture);
            }
        }
        
        internal static string NoConnection {
            get {
                return ResourceManager.GetString("NoConnection", resourceCulture);
            }
        }
        
        internal static string Parity {
            get {
                return ResourceManager.GetString("Parity", resourceCulture);
            }
        }
        
        internal static string PortName {
            get {
                return ResourceManager.GetString("PortName", resourceCulture);
            }
        }
        
        internal static string PortSettings {
            get {
                return ResourceManager.GetString("PortSettings", resourceCulture);
            }
        }
        
        internal static string ResponsePeriod {
            get {
                return ResourceManager.GetString("ResponsePeriod", resourceCulture);
            }
        }
        
        internal static string SaveFileDialogTitle_Journal {
            get {
                return ResourceManager.GetString("SaveFileDialogTitle_Journal", resourceCulture);
            }
        }
        
        internal static string SaveFileDialogTitle_Setting {
            get {
                return ResourceManager.GetString("SaveFileDialogTitle_Setting", resourceCulture);
            }
        }
        
        internal static string SettingsDefaultFileName {
            get {
                return ResourceManager.GetString("SettingsDefaultFileName", resourceCulture);
            }
        }
        
        internal static string StopBits {
            get {
                return ResourceManager.GetString("StopBits", resourceCulture);
            }
        }
        
        internal static string TimeOut {
            get {
                return ResourceManager.GetString("TimeOut", resourceCulture);
            }
        }
    }
}
