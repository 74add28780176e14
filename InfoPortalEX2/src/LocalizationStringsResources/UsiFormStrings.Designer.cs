namespace InfoPortalEX2.LocalizationStringsResources {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class UsiFormStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UsiFormStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("InfoPortalEX2.LocalizationStringsResources.UsiFormStrings", typeof(UsiFormStrings).Assembly);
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
        
        internal static string Address {
            get {
                return ResourceManager.GetString("Address", resourceCulture);
            }
        }
        
        internal static string ArchiveNotSelected_Format {
            get {
                return ResourceManager.GetString("ArchiveNotSelected_Format", resourceCulture);
            }
        }
        
        internal static string ArchivesRead_Format {
            get {
                return ResourceManager.GetString("ArchivesRead_Format", resourceCulture);
            }
        }
        
        internal static string BytesReceived_Format {
            get {
                return ResourceManager.GetString("BytesReceived_Format", resourceCulture);
            }
        }
        
        internal static string ColumnBlocks {
            get {
                return ResourceManager.GetString("ColumnBlocks", resourceCulture);
            }
        }
        
        internal static string ColumnCluster {
            get {
                return ResourceManager.GetString("ColumnCluster", resourceCulture);
            }
        }
        
        internal static string ColumnCU {
            get {
                return ResourceManager.GetString("ColumnCU", resourceCulture);
            }
        }
        
        internal static string ColumnDevice {
            get {
                return ResourceManager.GetString("ColumnDevice", resourceCulture);
            }
        }
        
        internal static string ColumnField {
            get {
                return ResourceManager.GetString("ColumnField", resourceCulture);
            }
        }
        
        internal static string ColumnNumber {
            get {
                return ResourceManager.GetString("ColumnNumber", resourceCulture);
            }
        }
        
        internal static string ColumnReadDate {
            get {
                return ResourceManager.GetString("ColumnReadDate", resourceCulture);
            }
        }
        
        internal static string ColumnSoftVersion {
            get {
                return ResourceManager.GetString("ColumnSoftVersion", resourceCulture);
            }
        }
        
        internal static string ColumnWell {
            get {
                return ResourceManager.GetString("ColumnWell", resourceCulture);
            }
        }
        
        internal static string Connect {
            get {
                return ResourceManager.GetString("Connect", resourceCulture);
            }
        }
        
        internal static string Connected_Format {
            get {
                return ResourceManager.GetString("Connected_Format", resourceCulture);
            }
        }
        
        internal static string Connecting {
            get {
                return ResourceManager.GetString("Connecting", resourceCulture);
            }
        }
        
        internal static string DeleteChecked {
            get {
                return ResourceManager.GetString("DeleteChecked", resourceCulture);
            }
        }
        
        internal static string DeletingArchives {
            get {
                return ResourceManager.GetString("DeletingArchives", resourceCulture);
            }
        }
        
        internal static string Disconnect {
            get {
                return ResourceManager.GetString("Disconnect", resourceCulture);
            }
        }
        
        internal static string Disconnected {
            get {
                return ResourceManager.GetString("Disconnected", resourceCulture);
            }
        }
        
        internal static string Folder {
            get {
                return ResourceManager.GetString("Folder", resourceCulture);
            }
        }
        
        internal static string FolderNotFound_Format {
            get {
                return ResourceManager.GetString("FolderNotFound_Format", resourceCulture);
            }
        }
        
        internal static string NoArchivesChecked {
            get {
                return ResourceManager.GetString("NoArchivesChecked", resourceCulture);
            }
        }
        
        internal static string ReadChecked {
            get {
                return ResourceManager.GetString("ReadChecked", resourceCulture);
            }
        }
        
        internal static string ReadingArchive_Format {
            get {
                return ResourceManager.GetString("ReadingArchive_Format", resourceCulture);
            }
        }
        
        internal static string ReadingArchives {
            get {
                return ResourceManager.GetString("ReadingArchives", resourceCulture);
            }
        }
        
        internal static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
    }
}
