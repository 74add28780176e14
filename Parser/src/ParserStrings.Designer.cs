namespace Parser
{
    /// <summary>
    ///   Класс ресурса со строгим порядком следования, предназначенный для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан средствами StronglyTypedResourceBuilder
    // класс с помощью таких средств, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ParserStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ParserStrings() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Parser.ParserStrings", typeof(ParserStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгим порядком следования.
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
        ///   Ищет локализованную строку, похожую на Не инициализирован экземпляр класса конфигурации.
        /// </summary>
        internal static string ConfirationClassNotInitialized {
            get {
                return ResourceManager.GetString("ConfirationClassNotInitialized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В конфигурации блока, индексом {0:D}, имеется дубликат индекса перечисления.
        /// </summary>
        internal static string DuplicateOfIndexEnumerationsIsDetected_Format {
            get {
                return ResourceManager.GetString("DuplicateOfIndexEnumerationsIsDetected_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Обнаружен дубликат индекса {1} значения перечисления &apos;{0}&apos; (цвет {2}).
        /// </summary>
        internal static string DuplicateOfIndexEnumerationValueIsDetected_Format {
            get {
                return ResourceManager.GetString("DuplicateOfIndexEnumerationValueIsDetected_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В файле конфигурации не найден блок &lt;PERMISSION&gt;.
        /// </summary>
        internal static string EnumerationsBlockNotFound {
            get {
                return ResourceManager.GetString("EnumerationsBlockNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В файле конфигурации не найден блок перечисления с индексом {0}.
        /// </summary>
        internal static string EnumerationWithOneIndexNotFound_Formatd {
            get {
                return ResourceManager.GetString("EnumerationWithOneIndexNotFound_Formatd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В файле конфигурации не найден блок перечисления с индексом {0:d}.
        /// </summary>
        internal static string EnumerationWithTwoIndexNotFound_Format {
            get {
                return ResourceManager.GetString("EnumerationWithTwoIndexNotFound_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка чтения файла конфигурации &apos;{0}&apos;
        /// </summary>
        internal static string ErroReadFile {
            get {
                return ResourceManager.GetString("ErroReadFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка парсинга конфигурационного файла.
        /// </summary>
        internal static string ErrorCriticalOfConfigurationFileParsing {
            get {
                return ResourceManager.GetString("ErrorCriticalOfConfigurationFileParsing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Величина значения &apos;{0:D}&apos; не входит в припустимый диапазон.
        /// </summary>
        internal static string ErrorOfDataValue_Format {
            get {
                return ResourceManager.GetString("ErrorOfDataValue_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Величина данных &apos;{0:D}&apos; не входит в допустимый диапазон. Значение атрибута &apos;{1:D}&apos;.
        /// </summary>
        internal static string ErrorOfDataValueAndAttribute_Format {
            get {
                return ResourceManager.GetString("ErrorOfDataValueAndAttribute_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка в описании графических файлов.
        /// </summary>
        internal static string ErrorOfImageFileDiscription {
            get {
                return ResourceManager.GetString("ErrorOfImageFileDiscription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка чтения в секции быстрых кривых.
        /// </summary>
        internal static string ErrorOfReadingInFastTrendsSection_Format {
            get {
                return ResourceManager.GetString("ErrorOfReadingInFastTrendsSection_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка XML файла.
        /// </summary>
        internal static string ErrorOfXMLFileStack {
            get {
                return ResourceManager.GetString("ErrorOfXMLFileStack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В файле конфигурации не найден блок &lt;FASTTRENDS&gt;.
        /// </summary>
        internal static string FastTrendsBlockNotFound {
            get {
                return ResourceManager.GetString("FastTrendsBlockNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Файл конфигурации &apos;{0}&apos; не найден.
        /// </summary>
        internal static string FileNotExists_Format {
            get {
                return ResourceManager.GetString("FileNotExists_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Размер файла конфигурации &apos;{0}&apos; равен нулю.
        /// </summary>
        internal static string FileSizeZero {
            get {
                return ResourceManager.GetString("FileSizeZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не поддерживаемый формат {0:X2} в группе параметров {1}, позиция {2}.
        /// </summary>
        internal static string FormatNotSupported_Format {
            get {
                return ResourceManager.GetString("FormatNotSupported_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Блок перечисления &apos;{0}&apos; не найден (блок {1}, позиция {2}).
        /// </summary>
        internal static string GroupNotFound_Format_1 {
            get {
                return ResourceManager.GetString("GroupNotFound_Format_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Блок перечисления &apos;{0}&apos; не найден (блок {1}).
        /// </summary>
        internal static string GroupNotFound_Format_2 {
            get {
                return ResourceManager.GetString("GroupNotFound_Format_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на {0} В файле конфигурации не найдена секция &apos;{1}&apos;.
        /// </summary>
        internal static string HeaderTagNotFound_Format {
            get {
                return ResourceManager.GetString("HeaderTagNotFound_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Настройка с индексом {0} не найдена в перечислении 0 (блок {1}, позиция {2}).
        /// </summary>
        internal static string In0GroupSettingNotFound_Format {
            get {
                return ResourceManager.GetString("In0GroupSettingNotFound_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Начального блока &lt;CONTROL&gt; не найдено.
        /// </summary>
        internal static string In1GroupValueNotFound_Format {
            get {
                return ResourceManager.GetString("In1GroupValueNotFound_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не найден блок:  &lt;CONTROL&gt;, &lt;PERMISSION&gt; или &lt;RESTRICTION&gt;.
        /// </summary>
        internal static string In23GroupValueNotFound_Format {
            get {
                return ResourceManager.GetString("In23GroupValueNotFound_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В блоке &lt;SETTINGS&gt; имеется дубликат индекса {0}.
        /// </summary>
        internal static string IndexDuplicateInSettings_Format {
            get {
                return ResourceManager.GetString("IndexDuplicateInSettings_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Значение ISA не может быть нулевым.
        /// </summary>
        internal static string ISAValueIsZero {
            get {
                return ResourceManager.GetString("ISAValueIsZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В файле конфигурации не найден границы основной секции.
        /// </summary>
        internal static string MainTagNotFound_Format {
            get {
                return ResourceManager.GetString("MainTagNotFound_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В файле конфигурации не найден блок &lt;MEASURES&gt;.
        /// </summary>
        internal static string MeasuresBlockNotFound {
            get {
                return ResourceManager.GetString("MeasuresBlockNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В файле конфигурации не найден блок &lt;MIXED&gt;.
        /// </summary>
        internal static string MixedBlockNotFound {
            get {
                return ResourceManager.GetString("MixedBlockNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В файле конфигурации не найден блок &lt;CP_PARAMETERS&gt;.
        /// </summary>
        internal static string ParametersCPBlockNotFound {
            get {
                return ResourceManager.GetString("ParametersCPBlockNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В блоке &apos;{1}&apos; имеется дубликат позиции параметра {0}.
        /// </summary>
        internal static string PositionDuplicateInMeasure_Format {
            get {
                return ResourceManager.GetString("PositionDuplicateInMeasure_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В блоке &lt;SETTINGS&gt; имеется дубликат позиции {0}.
        /// </summary>
        internal static string PositionDuplicateInSettings_Format {
            get {
                return ResourceManager.GetString("PositionDuplicateInSettings_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В блоке &lt;STARTING-CHARACTERISTICS&gt; имеется дубликат индекса {0}.
        /// </summary>
        internal static string PositionDuplicateInTransientProcess_Format {
            get {
                return ResourceManager.GetString("PositionDuplicateInTransientProcess_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В блоке &apos;{1}&apos; имеется дубликат позиции блока {0}.
        /// </summary>
        internal static string PositionDuplicateOfBlockInImageFile_Format {
            get {
                return ResourceManager.GetString("PositionDuplicateOfBlockInImageFile_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В файле конфигурации не найден блок &lt;SETTINGS&gt;.
        /// </summary>
        internal static string SettingsBlockNotFound {
            get {
                return ResourceManager.GetString("SettingsBlockNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В файле конфигурации не найден блок &lt;SETTINGS-CHANGES&gt;.
        /// </summary>
        internal static string SettingsChangesBlockNotFound {
            get {
                return ResourceManager.GetString("SettingsChangesBlockNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В файле конфигурации не найден блок &lt;STARTING-CHARACTERISTICS&gt;.
        /// </summary>
        internal static string StartingCharacteristicsBlockNotFound {
            get {
                return ResourceManager.GetString("StartingCharacteristicsBlockNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В файле конфигурации не найден блок &lt;STATES&gt;.
        /// </summary>
        internal static string StatesBlockNotFound {
            get {
                return ResourceManager.GetString("StatesBlockNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В файле конфигурации не найден блок &lt;SYSTEM-MESSAGES&gt;.
        /// </summary>
        internal static string SystemMessagesBlockNotFound {
            get {
                return ResourceManager.GetString("SystemMessagesBlockNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В файле конфигурации не найден блок &lt;TRANSIENT-PROCESS-MESSAGES&gt;.
        /// </summary>
        internal static string TransientProcessMessagesBlockNotFound {
            get {
                return ResourceManager.GetString("TransientProcessMessagesBlockNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В конфигурации не найден тип {0} блока &apos;{1}&apos;.
        /// </summary>
        internal static string TypeOfBlockInConfigurationNotFound_Format {
            get {
                return ResourceManager.GetString("TypeOfBlockInConfigurationNotFound_Format", resourceCulture);
            }
        }
    }
}
