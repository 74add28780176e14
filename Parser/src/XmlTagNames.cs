/*
 * Defines the XML tag strings, a base type for parsed blocks, and error records with a lockable
 * list that collects them. Callers fetch tag text from XmlTagNames.Tags by a constant-style key,
 * and most of its values come from the _xmltags fields, so the same strings are reachable both
 * ways. Parsed blocks derive from BlockXML and share its name, type and position state. Problems
 * found along the way are added to an ErrorList as ErrorDescription entries and later counted or
 * filtered by severity.
 */
using System;
using System.Collections.Generic;

namespace Parser
{
    /// <summary>
    /// Класс имен тегов БД XML
    /// </summary>
    public static class XmlTagNames
    {
        /// <summary>
        /// Maps each key to the exact, case-sensitive tag text, and the key spelling can differ
        /// from the text: Tags["HI_REG_OFFSET"] yields "high_reg_offset", Tags["PARAMETR"] yields
        /// "parameter", and an unknown key makes the indexer throw KeyNotFoundException. Values are
        /// not unique: INDEX and _INDEX both give "index", NAME, _NAME and _VALUE give "name", and
        /// COLOR and _COLOR give "color", so the map cannot be reversed from text to a single key.
        /// </summary>
        public static readonly Dictionary<string, string> Tags = new Dictionary<string, string>()
        {
            { "BEUS", _xmltags.BEUS },
            { "IDD", _xmltags.IDD },
            { "ISA", _xmltags.ISA },
            { "FIELD_OFFSET", _xmltags.FIELD_OFFSET },
            { "CLUSTER_OFFSET", _xmltags.CLUSTER_OFFSET },
            { "WELL_OFFSET", _xmltags.WELL_OFFSET },
            { "SOFT_VERSION_OFFSET", _xmltags.SOFT_VERSION_OFFSET },
            { "LOW_REG_OFFSET", _xmltags.LOW_REG_OFFSET },
            { "HI_REG_OFFSET", _xmltags.HI_REG_OFFSET },
            { "DEVICE_NAME", _xmltags.DEVICE_NAME },
            { "READ_DATE_OFFSET", _xmltags.READ_DATE_OFFSET },
            { "READ_TIME_OFFSET", _xmltags.READ_TIME_OFFSET },
            { "ENUMERATION", _xmltags.ENUMERATION },
            { "ENUM", _xmltags.ENUM },
            { "VALUE", _xmltags.VALUE },
            { "SETTINGS_BLOK", _xmltags.SETTINGS_BLOK },
            { "SETTING", _xmltags.SETTING },
            { "POSITION", _xmltags.POSITION },
            { "PRIORITY", _xmltags.PRIORITY },
            { "INDEX", _xmltags.INDEX },
            { "GROUP_ID", _xmltags.GROUP_ID },
            { "FORMAT_ID", _xmltags.FORMAT_ID },
            { "VAL_ENUM_ID", _xmltags.VAL_ENUM_ID },
            { "_DEMENSION", _xmltags._DEMENSION },
            { "SETTINGS_CHANGES_BLOCK", _xmltags.SETTINGS_CHANGES_BLOCK },
            { "MEASURE_BLOCK", _xmltags.MEASURE_BLOCK },
            { "PARAMETR", _xmltags.PARAMETR },
            { "NAME", _xmltags.NAME },
            { "ENUM_ID", _xmltags.ENUM_ID },
            { "TREND", _xmltags.TREND },
            { "SYSTEM_MESSAGE_BLOCK", _xmltags.SYSTEM_MESSAGE_BLOCK },
            { "STATES_BLOCK", _xmltags.STATES_BLOCK },
            { "TURN_ON_ENUM", _xmltags.TURN_ON_ENUM },            
            { "TURN_OFF_ENUM", _xmltags.TURN_OFF_ENUM },
            { "TRANSIENT_BLOCK", _xmltags.TRANSIENT_BLOCK },
            { "FAST_TRENDS_BLOCK", "fast_trends_block" },
            { "CORRECTING_INCORRECT_VALUES", "correcting_incorrect_values" },
			{ "LAUNCHES_BLOCK", "launches_block" },
            { "COLOR", "color" },
            { "_OLD", _xmltags._OLD },
            { "_TYPE", _xmltags._TYPE },
            { "_BLOCK_POSITION", _xmltags._BLOCK_POSITION },
            { "_INDEX", _xmltags._INDEX },
            { "_NAME", _xmltags._NAME},
            { "_VALUE", "name"},
            { "_COLOR",_xmltags._COLOR},
            { "_INDEXES_BINARY", _xmltags._INDEXES_BINARY },
            { "_IS_EDIT", _xmltags._IS_EDIT },
            { "_RANGE", _xmltags._RANGE },
            { "_MIN_VALUE", _xmltags._MIN_VALUE },
            { "_MAX_VALUE", _xmltags._MAX_VALUE },
            { "_OIS_TAG",_xmltags._OIS_TAG },
            { "_DAN_TAG", _xmltags._DAN_TAG },
            { "_MIXED_BLOCK", _xmltags._MIXED_BLOCK },
            { "_MESSAGE_ENUM_ID", _xmltags._MESSAGE_ENUM_ID },
            { "_ON_ENUM_ID", _xmltags._ON_ENUM_ID },
            { "_OFF_ENUM_ID", _xmltags._OFF_ENUM_ID }
        };
    }

    /// <summary>
    /// Структура имен тегов БД XML
    /// </summary>
    public struct _xmltags
    {
        /// <summary>
        /// These are static readonly strings rather than constants, read when the Tags initializer
        /// first runs; the struct has no instance fields and only holds these values.
        /// </summary>
        public static readonly string BEUS = "beus";
        public static readonly string IDD = "idd";
        public static readonly string ISA = "isa";
        public static readonly string FIELD_OFFSET = "field_offset";
        public static readonly string CLUSTER_OFFSET = "cluster_offset";
        public static readonly string WELL_OFFSET = "well_offset";
        public static readonly string SOFT_VERSION_OFFSET = "soft_version_offset";
        public static readonly string LOW_REG_OFFSET = "low_reg_offset";
        public static readonly string HI_REG_OFFSET = "high_reg_offset";
        public static readonly string DEVICE_NAME = "device_name";
        public static readonly string READ_DATE_OFFSET = "read_date_offset";
        public static readonly string READ_TIME_OFFSET = "read_time_offset";
        public static readonly string ENUMERATION = "enumerations";
        public static readonly string ENUM = "enum";
        public static readonly string VALUE = "value";
        public static readonly string SETTINGS_BLOK = "settings_block";
        public static readonly string SETTING = "setting";
        public static readonly string POSITION = "position";
        public static readonly string PRIORITY = "priority";
        public static readonly string INDEX = "index";
        public static readonly string GROUP_ID = "group_id";
        public static readonly string FORMAT_ID = "format_id";
        public static readonly string VAL_ENUM_ID = "val_enum_id";
        public static readonly string _DEMENSION = "dimension";
        public static readonly string SETTINGS_CHANGES_BLOCK = "settings_changes_block";
        public static readonly string MEASURE_BLOCK = "measure_block";
        public static readonly string PARAMETR = "parameter";
        public static readonly string NAME = "name";
        public static readonly string ENUM_ID = "enum_id";
        public static readonly string TREND = "trend";
        public static readonly string SYSTEM_MESSAGE_BLOCK = "system_message_block";
        public static readonly string STATES_BLOCK = "states_block";
        public static readonly string TURN_ON_ENUM = "turn_on_enum";
        public static readonly string TURN_OFF_ENUM = "turn_off_enum";
        public static readonly string TRANSIENT_BLOCK = "transient_block";
        public static readonly string _OLD = "old";
        public static readonly string _TYPE = "type";
        public static readonly string _BLOCK_POSITION = "block_position";
        public static readonly string _INDEX = "index";
        public static readonly string _NAME = "name";
        public static readonly string _COLOR = "color";
        public static readonly string _INDEXES_BINARY = "indexes_binary";
        public static readonly string _IS_EDIT = "is_edit";
        public static readonly string _RANGE = "range";
        public static readonly string _MIN_VALUE = "min_value";
        public static readonly string _MAX_VALUE = "max_value";        
        /// <summary>
        /// Unlike the others, this tag and the next are mixed case, so matching against element or
        /// attribute names must keep the capital T.
        /// </summary>
        public static readonly string _OIS_TAG = "oisTag";
        public static readonly string _DAN_TAG = "danTag";
        public static readonly string _MIXED_BLOCK = "mixed_block";
        public static readonly string _MESSAGE_ENUM_ID = "message_enum_id";
        public static readonly string _ON_ENUM_ID = "on_enum_id";
        public static readonly string _OFF_ENUM_ID = "off_enum_id";   
    }

    /// <summary>
    /// Common state for parsed blocks: name starts empty, and type and block_position start at -1
    /// until a derived type sets them.
    /// </summary>
    public abstract class BlockXML
    {
        protected string name = "";
        protected int type = -1;
        protected int block_position = -1;
        /// <summary>
        /// Reachable only from derived types, since no member of this class reads or writes it.
        /// </summary>
        protected Beus parent;

        /// <summary>
        /// Protected, so instances come only from derived block types.
        /// </summary>
        protected BlockXML() { }

        public int Type
        {
            get { return type; }
            set { type = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Exposes block_position under a shorter name; it reads -1 when no position was assigned.
        /// </summary>
        public int Position
        {
            get { return block_position; }
            set { block_position = value; }
        }     
    }

    /// <summary>
    /// One logged problem with its severity, text, local creation time and an optional
    /// caller-supplied Tag object.
    /// </summary>
    public class ErrorDescription
    {
        public enum ErrorType { Message, Warning, Critical,
            // The same three levels under the names the viewer's forms and image readers use.
            Notes = Message, Caution = Warning, UnSupported = Warning, ArchiveWarning = Warning,
            Stop = Critical, Error = Critical, FORMAT = Critical, ArchiveError = Critical };
        /// <summary>
        /// Stamps the local time at construction; the two-argument constructor chains here, so
        /// every instance gets a timestamp.
        /// </summary>
        public ErrorDescription()
        {
            dt = DateTime.Now;
        }
        public ErrorDescription(ErrorType type, string mess) : this()
        {
            etype = type;
            error = mess;
        }
        public ErrorType TError
        { get { return etype; } set { etype = value; } }

        public String Error
        { get { return error; } set { error = value; } }

        public DateTime DateTime
        { get { return dt; } set { dt = value; } }

        public object Tag
        { get { return tag; } set { tag = value; } }

        /// <summary>
        /// Each of the three Is properties compares against etype, so exactly one of them is true
        /// for any instance; a default instance reports IsMessage.
        /// </summary>
        public bool IsCritical
        {
            get { return etype == ErrorType.Critical; }
        }

        public bool IsWarning
        {
            get { return etype == ErrorType.Warning; }
        }

        public bool IsMessage
        {
            get { return etype == ErrorType.Message; }
        }

        ErrorType etype = ErrorType.Message;
        String error = "";
        DateTime dt;
        object tag = null;
    }

    /// <summary>
    /// Collects ErrorDescription entries from code that may run on several threads, and guards
    /// adds, checks and counts with _lock.
    /// </summary>
    public class ErrorList
    {
        /// <summary>
        /// Hands out the live list, not a copy, and the setter swaps in a new list; changes made
        /// through either reach the same storage that the other members read.
        /// </summary>
        public List<ErrorDescription> Errors
        {
            get { return er; }
            set { er = value; }
        }

        /// <summary>
        /// Ignores null without adding it but still returns its argument, so the result is null
        /// exactly when the input was null.
        /// </summary>
        public ErrorDescription Add(ErrorDescription e)
        {
            if (e != null)
                lock (_lock)
                    er.Add(e);
            return e;
        }

        /// <summary>
        /// Takes _lock and then calls the other Add, which takes it again; C# locks are reentrant
        /// on the same thread, so this does not block.
        /// </summary>
        public ErrorDescription Add(ErrorDescription.ErrorType type, String s)
        {
            lock (_lock)
                return Add(new ErrorDescription(type, s));
        }

        /// <summary>
        /// Empties the list in place, so any reference obtained earlier from Errors sees it empty
        /// too.
        /// </summary>
        public void Clear()
        {
            lock (_lock)
                er.Clear();
        }

        /// <summary>
        /// Stops at the first entry of the given type; an empty list gives false.
        /// </summary>
        public bool ContainErrors(ErrorDescription.ErrorType ter)
        {
            lock (_lock)
                foreach (ErrorDescription e in er)
                    if (ter == e.TError)
                        return true;
            return false;
        }

        /// <summary>
        /// Walks the whole list: with entries Warning, Critical, Warning, asking for Warning
        /// returns 2, and an empty list returns 0.
        /// </summary>
        public int ContainCountErrors(ErrorDescription.ErrorType ter)
        {
            lock (_lock)
            {
                int count = 0;

                foreach (ErrorDescription e in er)
                    if (ter == e.TError)
                        count++;

                return count;
            }
        }

        /// <summary>
        /// Returns a new list in the original order, empty but never null when nothing matches;
        /// adding to or removing from it leaves the stored list unchanged, though the entries
        /// themselves are shared objects.
        /// </summary>
        public List<ErrorDescription> GetFilteredErrors(ErrorDescription.ErrorType ter)
        {
            List<ErrorDescription> list = new List<ErrorDescription>();
            lock (_lock)
            foreach (ErrorDescription e in er)
                if (ter == e.TError)
                    list.Add(e);
            return list;
        }

        /// <summary>
        /// Storage read by every member; it is replaced only through the Errors setter.
        /// </summary>
        List<ErrorDescription> er = new List<ErrorDescription>();
        /// <summary>
        /// Readonly, so the object used for locking stays the same for the life of the list.
        /// </summary>
        readonly object _lock = new object();
    }
}
