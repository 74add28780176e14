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
    internal class FileImageStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal FileImageStrings() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("brasavel.LocalizationStringsResources.FileImageStrings", typeof(FileImageStrings).Assembly);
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
        
        internal static string Ampere {
            get {
                return ResourceManager.GetString("Ampere", resourceCulture);
            }
        }
        
        internal static string Automatic {
            get {
                return ResourceManager.GetString("Automatic", resourceCulture);
            }
        }
        
        internal static string BlockIsNotRequiredOfType {
            get {
                return ResourceManager.GetString("BlockIsNotRequiredOfType", resourceCulture);
            }
        }
        
        internal static string BlockWithPositionInImageFileNotFound_Format {
            get {
                return ResourceManager.GetString("BlockWithPositionInImageFileNotFound_Format", resourceCulture);
            }
        }
        
        internal static string ColumnName_BlockPosition {
            get {
                return ResourceManager.GetString("ColumnName_BlockPosition", resourceCulture);
            }
        }
        
        internal static string ColumnName_CauseOfShutdown {
            get {
                return ResourceManager.GetString("ColumnName_CauseOfShutdown", resourceCulture);
            }
        }
        
        internal static string ColumnName_CellAddress {
            get {
                return ResourceManager.GetString("ColumnName_CellAddress", resourceCulture);
            }
        }
        
        internal static string ColumnName_DateTime {
            get {
                return ResourceManager.GetString("ColumnName_DateTime", resourceCulture);
            }
        }
        
        internal static string ColumnName_DateTimeOff {
            get {
                return ResourceManager.GetString("ColumnName_DateTimeOff", resourceCulture);
            }
        }
        
        internal static string ColumnName_DateTimeOn {
            get {
                return ResourceManager.GetString("ColumnName_DateTimeOn", resourceCulture);
            }
        }
        
        internal static string ColumnName_Dimension {
            get {
                return ResourceManager.GetString("ColumnName_Dimension", resourceCulture);
            }
        }
        
        internal static string ColumnName_EventName {
            get {
                return ResourceManager.GetString("ColumnName_EventName", resourceCulture);
            }
        }
        
        internal static string ColumnName_Marker {
            get {
                return ResourceManager.GetString("ColumnName_Marker", resourceCulture);
            }
        }
        
        internal static string ColumnName_NewValue {
            get {
                return ResourceManager.GetString("ColumnName_NewValue", resourceCulture);
            }
        }
        
        internal static string ColumnName_OldValue {
            get {
                return ResourceManager.GetString("ColumnName_OldValue", resourceCulture);
            }
        }
        
        internal static string ColumnName_Parameter {
            get {
                return ResourceManager.GetString("ColumnName_Parameter", resourceCulture);
            }
        }
        
        internal static string ColumnName_PositionOfReference {
            get {
                return ResourceManager.GetString("ColumnName_PositionOfReference", resourceCulture);
            }
        }
        
        internal static string ColumnName_Section {
            get {
                return ResourceManager.GetString("ColumnName_Section", resourceCulture);
            }
        }
        
        internal static string ColumnName_Setting {
            get {
                return ResourceManager.GetString("ColumnName_Setting", resourceCulture);
            }
        }
        
        internal static string ColumnName_Uptime {
            get {
                return ResourceManager.GetString("ColumnName_Uptime", resourceCulture);
            }
        }
        
        internal static string ColumnName_Value {
            get {
                return ResourceManager.GetString("ColumnName_Value", resourceCulture);
            }
        }
        
        internal static string ConversionErrorOfDataInImageFileBlock_Format {
            get {
                return ResourceManager.GetString("ConversionErrorOfDataInImageFileBlock_Format", resourceCulture);
            }
        }
        
        internal static string ConversionErrorOfDateTimeInImageFileBlock_Format {
            get {
                return ResourceManager.GetString("ConversionErrorOfDateTimeInImageFileBlock_Format", resourceCulture);
            }
        }
        
        internal static string ConversionErrorOfDateTimeRecord_Format {
            get {
                return ResourceManager.GetString("ConversionErrorOfDateTimeRecord_Format", resourceCulture);
            }
        }
        
        internal static string ConversionErrorOfDateTimeRecordShutdown_Format {
            get {
                return ResourceManager.GetString("ConversionErrorOfDateTimeRecordShutdown_Format", resourceCulture);
            }
        }
        
        internal static string ConversionErrorOfDateTimeRecordStart_Format {
            get {
                return ResourceManager.GetString("ConversionErrorOfDateTimeRecordStart_Format", resourceCulture);
            }
        }
        
        internal static string ConversionErrorOfRecord_Format {
            get {
                return ResourceManager.GetString("ConversionErrorOfRecord_Format", resourceCulture);
            }
        }
        
        internal static string ConversionErrorOfRecordBodyInPosition_Format_1 {
            get {
                return ResourceManager.GetString("ConversionErrorOfRecordBodyInPosition_Format_1", resourceCulture);
            }
        }
        
        internal static string ConversionErrorOfRecordBodyInPosition_Format_2 {
            get {
                return ResourceManager.GetString("ConversionErrorOfRecordBodyInPosition_Format_2", resourceCulture);
            }
        }
        
        internal static string CubicMeter {
            get {
                return ResourceManager.GetString("CubicMeter", resourceCulture);
            }
        }
        
        internal static string Current_Format {
            get {
                return ResourceManager.GetString("Current_Format", resourceCulture);
            }
        }
        
        internal static string CurrentState_Surgut {
            get {
                return ResourceManager.GetString("CurrentState_Surgut", resourceCulture);
            }
        }
        
        internal static string CurrentState_Talneza {
            get {
                return ResourceManager.GetString("CurrentState_Talneza", resourceCulture);
            }
        }
        
        internal static string CurrentUnbalance_Format {
            get {
                return ResourceManager.GetString("CurrentUnbalance_Format", resourceCulture);
            }
        }
        
        internal static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        internal static string DescriptionOfBlockTypeNotFound_Format {
            get {
                return ResourceManager.GetString("DescriptionOfBlockTypeNotFound_Format", resourceCulture);
            }
        }
        
        internal static string DescriptionOfShutdownNotFoundForRecord_Format {
            get {
                return ResourceManager.GetString("DescriptionOfShutdownNotFoundForRecord_Format", resourceCulture);
            }
        }
        
        internal static string DescriptionOfStartNotFoundForRecord_Format {
            get {
                return ResourceManager.GetString("DescriptionOfStartNotFoundForRecord_Format", resourceCulture);
            }
        }
        
        internal static string ElectricityMeter {
            get {
                return ResourceManager.GetString("ElectricityMeter", resourceCulture);
            }
        }
        
        internal static string EnumOrPositionNotFound_Format {
            get {
                return ResourceManager.GetString("EnumOrPositionNotFound_Format", resourceCulture);
            }
        }
        
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        internal static string ErrorInBlock_BlockMissed {
            get {
                return ResourceManager.GetString("ErrorInBlock_BlockMissed", resourceCulture);
            }
        }
        
        internal static string ErrorOfCrcRecord_Format {
            get {
                return ResourceManager.GetString("ErrorOfCrcRecord_Format", resourceCulture);
            }
        }
        
        internal static string ErrorOfReading_Format {
            get {
                return ResourceManager.GetString("ErrorOfReading_Format", resourceCulture);
            }
        }
        
        internal static string ErrorOfSettingsFormat_Format {
            get {
                return ResourceManager.GetString("ErrorOfSettingsFormat_Format", resourceCulture);
            }
        }
        
        internal static string ExecutedPartialWithdrawalOfJournalFromRow {
            get {
                return ResourceManager.GetString("ExecutedPartialWithdrawalOfJournalFromRow", resourceCulture);
            }
        }
        
        internal static string FastTrends {
            get {
                return ResourceManager.GetString("FastTrends", resourceCulture);
            }
        }
        
        internal static string FrequencyOfTurbineRotation {
            get {
                return ResourceManager.GetString("FrequencyOfTurbineRotation", resourceCulture);
            }
        }
        
        internal static string Hz {
            get {
                return ResourceManager.GetString("Hz", resourceCulture);
            }
        }
        
        internal static string InsulationResistance_Format {
            get {
                return ResourceManager.GetString("InsulationResistance_Format", resourceCulture);
            }
        }
        
        internal static string Journal {
            get {
                return ResourceManager.GetString("Journal", resourceCulture);
            }
        }
        
        internal static string JournalBlockIsEmpty {
            get {
                return ResourceManager.GetString("JournalBlockIsEmpty", resourceCulture);
            }
        }
        
        internal static string KOhm {
            get {
                return ResourceManager.GetString("KOhm", resourceCulture);
            }
        }
        
        internal static string Load_Format {
            get {
                return ResourceManager.GetString("Load_Format", resourceCulture);
            }
        }
        
        internal static string Measures {
            get {
                return ResourceManager.GetString("Measures", resourceCulture);
            }
        }
        
        internal static string MPa {
            get {
                return ResourceManager.GetString("MPa", resourceCulture);
            }
        }
        
        internal static string Parameters {
            get {
                return ResourceManager.GetString("Parameters", resourceCulture);
            }
        }
        
        internal static string ParametersBlockIsEmpty {
            get {
                return ResourceManager.GetString("ParametersBlockIsEmpty", resourceCulture);
            }
        }
        
        internal static string PositionInSettingsBlockNotFound_Format {
            get {
                return ResourceManager.GetString("PositionInSettingsBlockNotFound_Format", resourceCulture);
            }
        }
        
        internal static string PositionNotFound {
            get {
                return ResourceManager.GetString("PositionNotFound", resourceCulture);
            }
        }
        
        internal static string PowerOff {
            get {
                return ResourceManager.GetString("PowerOff", resourceCulture);
            }
        }
        
        internal static string PowerOn {
            get {
                return ResourceManager.GetString("PowerOn", resourceCulture);
            }
        }
        
        internal static string Pressure_Format {
            get {
                return ResourceManager.GetString("Pressure_Format", resourceCulture);
            }
        }
        
        internal static string RequestedRangeIsOutsideOfBlock_Format {
            get {
                return ResourceManager.GetString("RequestedRangeIsOutsideOfBlock_Format", resourceCulture);
            }
        }
        
        internal static string RequiredGroupInPositionNotFound_Format {
            get {
                return ResourceManager.GetString("RequiredGroupInPositionNotFound_Format", resourceCulture);
            }
        }
        
        internal static string RequiredSettingsInPositionNotFound_Format {
            get {
                return ResourceManager.GetString("RequiredSettingsInPositionNotFound_Format", resourceCulture);
            }
        }
        
        internal static string START {
            get {
                return ResourceManager.GetString("Start", resourceCulture);
            }
        }
        
        internal static string SecondShort {
            get {
                return ResourceManager.GetString("SecondShort", resourceCulture);
            }
        }
        
        internal static string SectionChart_Format {
            get {
                return ResourceManager.GetString("SectionChart_Format", resourceCulture);
            }
        }
        
        internal static string SettingChange {
            get {
                return ResourceManager.GetString("SettingChange", resourceCulture);
            }
        }
        
        internal static string SettingChangeControllerSU_Format {
            get {
                return ResourceManager.GetString("SettingChangeControllerSU_Format", resourceCulture);
            }
        }
        
        internal static string SettingChangeRemote_Format {
            get {
                return ResourceManager.GetString("SettingChangeRemote_Format", resourceCulture);
            }
        }
        
        internal static string SettingChangeUser_Format {
            get {
                return ResourceManager.GetString("SettingChangeUser_Format", resourceCulture);
            }
        }
        
        internal static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        internal static string SettingsBlock {
            get {
                return ResourceManager.GetString("SettingsBlock", resourceCulture);
            }
        }
        
        internal static string SettingsBlockIsEmpty {
            get {
                return ResourceManager.GetString("SettingsBlockIsEmpty", resourceCulture);
            }
        }
        
        internal static string SettingsChange {
            get {
                return ResourceManager.GetString("SettingsChange", resourceCulture);
            }
        }
        
        internal static string SettingsChanges {
            get {
                return ResourceManager.GetString("SettingsChanges", resourceCulture);
            }
        }
        
        internal static string Start {
            get {
                return ResourceManager.GetString("Start", resourceCulture);
            }
        }
        
        internal static string StartingCharacteristics {
            get {
                return ResourceManager.GetString("StartingCharacteristics", resourceCulture);
            }
        }
        
        internal static string StartingDateNotFoundInJournal {
            get {
                return ResourceManager.GetString("StartingDateNotFoundInJournal", resourceCulture);
            }
        }
        
        internal static string StartsStops {
            get {
                return ResourceManager.GetString("StartsStops", resourceCulture);
            }
        }
        
        internal static string States {
            get {
                return ResourceManager.GetString("States", resourceCulture);
            }
        }
        
        internal static string STOP {
            get {
                return ResourceManager.GetString("Stop", resourceCulture);
            }
        }
        
        internal static string Stop {
            get {
                return ResourceManager.GetString("Stop", resourceCulture);
            }
        }
        
        internal static string String16 {
            get {
                return ResourceManager.GetString("String16", resourceCulture);
            }
        }
        
        internal static string String21 {
            get {
                return ResourceManager.GetString("String21", resourceCulture);
            }
        }
        
        internal static string String22 {
            get {
                return ResourceManager.GetString("String22", resourceCulture);
            }
        }
        
        internal static string String23 {
            get {
                return ResourceManager.GetString("String23", resourceCulture);
            }
        }
        
        internal static string String24 {
            get {
                return ResourceManager.GetString("String24", resourceCulture);
            }
        }
        
        internal static string TemperatureOfESP {
            get {
                return ResourceManager.GetString("TemperatureOfESP", resourceCulture);
            }
        }
        
        internal static string Time {
            get {
                return ResourceManager.GetString("Time", resourceCulture);
            }
        }
        
        internal static string TypeOfStart {
            get {
                return ResourceManager.GetString("TypeOfStart", resourceCulture);
            }
        }
        
        internal static string User {
            get {
                return ResourceManager.GetString("User", resourceCulture);
            }
        }
        
        internal static string ValueOfAnalogInput1_Format {
            get {
                return ResourceManager.GetString("ValueOfAnalogInput1_Format", resourceCulture);
            }
        }
        
        internal static string Vibration_Format {
            get {
                return ResourceManager.GetString("Vibration_Format", resourceCulture);
            }
        }
        
        internal static string Volt {
            get {
                return ResourceManager.GetString("Volt", resourceCulture);
            }
        }
        
        internal static string Voltage_Format {
            get {
                return ResourceManager.GetString("Voltage_Format", resourceCulture);
            }
        }
        
        internal static string VoltageUnbalance_Format {
            get {
                return ResourceManager.GetString("VoltageUnbalance_Format", resourceCulture);
            }
        }
    }
}
