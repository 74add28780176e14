/*
 * Static readonly string constants, grouped by blank lines, give the rest of the parser one place
 * to take these names from instead of literal text. The struct has no instance fields, so it only
 * serves to scope the names. Because the fields are static readonly rather than const, their
 * values are read at run time and cannot serve as switch case labels.
 */
namespace Parser
{
    public struct _xmltags
    {

        public static readonly string BEUS            = "beus";
        public static readonly string IDD             = "idd";
        public static readonly string ISA             = "isa";

        /// <summary>
        /// In this group, HI_REG_OFFSET holds "high_reg_offset", and DEVICE_NAME has no offset
        /// suffix, so the field names and the strings do not line up one to one.
        /// </summary>
        public static readonly string FIELD_OFFSET        = "field_offset";
        public static readonly string CLUSTER_OFFSET      = "cluster_offset";
        public static readonly string WELL_OFFSET         = "well_offset";
        public static readonly string SOFT_VERSION_OFFSET = "soft_version_offset";
        public static readonly string LOW_REG_OFFSET      = "low_reg_offset";
        public static readonly string HI_REG_OFFSET       = "high_reg_offset";
        public static readonly string DEVICE_NAME         = "device_name";
        public static readonly string READ_DATE_OFFSET    = "read_date_offset";
        public static readonly string READ_TIME_OFFSET    = "read_time_offset";

        /// <summary>
        /// ENUMERATION holds the plural "enumerations", while ENUM holds the singular "enum".
        /// </summary>
        public static readonly string ENUMERATION         = "enumerations";
        public static readonly string ENUM                = "enum";
        public static readonly string VALUE               = "value";

        /// <summary>
        /// The field name SETTINGS_BLOK stands as spelled; its value is "settings_block".
        /// </summary>
        public static readonly string SETTINGS_BLOK       = "settings_block";
        public static readonly string SETTING             = "setting";

        /// <summary>
        /// INDEX here and _INDEX below both hold "index", so either field yields the same string.
        /// </summary>
        public static readonly string POSITION            = "position";
        public static readonly string PRIORITY            = "priority";
        public static readonly string INDEX               = "index";
        public static readonly string GROUP_ID            = "group_id";
        public static readonly string FORMAT_ID           = "format_id";
        public static readonly string VAL_ENUM_ID         = "val_enum_id";
        /// <summary>
        /// The field name _DEMENSION stands as spelled; its value is "dimension".
        /// </summary>
        public static readonly string _DEMENSION          = "dimension";


        public static readonly string SETTINGS_CHANGES_BLOCK = "settings_changes_block";

        public static readonly string MEASURE_BLOCK       = "measure_block";
        public static readonly string PARAMETR            = "parameter";
        /// <summary>
        /// NAME and _NAME both hold "name".
        /// </summary>
        public static readonly string NAME                = "name";
        public static readonly string ENUM_ID             = "enum_id";
        public static readonly string TREND               = "trend";


        public static readonly string SYSTEM_MESSAGE_BLOCK = "system_message_block";

        public static readonly string STATES_BLOCK        = "states_block";
        public static readonly string TURN_ON_ENUM        = "turn_on_enum";
        public static readonly string TURN_OFF_ENUM       = "turn_off_enum";


        public static readonly string TRANSIENT_BLOCK     = "transient_block";


        /// <summary>
        /// The underscore-prefixed fields form a separate group, and some of them repeat values
        /// defined above.
        /// </summary>
        public static readonly string _OLD                = "old";
        public static readonly string _TYPE               = "type";
        public static readonly string _BLOCK_POSITION     = "block_position";
        
        public static readonly string _INDEX              = "index";
        public static readonly string _NAME               = "name";
        public static readonly string _COLOR              = "color";
        public static readonly string _INDEXES_BINARY     = "indexes_binary";
        public static readonly string _IS_EDIT            = "is_edit";
        public static readonly string _RANGE              = "range";
        public static readonly string _MIN_VALUE          = "min_value";
        public static readonly string _MAX_VALUE          = "max_value";
        /// <summary>
        /// These two strings use camel case, unlike the snake_case strings elsewhere.
        /// </summary>
        public static readonly string _OIS_TAG            = "oisTag";
        public static readonly string _DAN_TAG            = "danTag";
        public static readonly string _MIXED_BLOCK        = "mixed_block";
        public static readonly string _MESSAGE_ENUM_ID    = "message_enum_id";

        /// <summary>
        /// These hold "on_enum_id" and "off_enum_id", which differ from the TURN_ON_ENUM and
        /// TURN_OFF_ENUM strings in the states group.
        /// </summary>
        public static readonly string _ON_ENUM_ID    = "on_enum_id";
        public static readonly string _OFF_ENUM_ID    = "off_enum_id";

    }
}
