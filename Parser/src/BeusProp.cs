/*
 * Holds everything read from one device description file: the identification block, enumerations,
 * settings, parameter changes, measurement, transient, mixed, fast-trend, correction and start-up
 * blocks, plus the error list and the display groups. Readers fill the properties one section at a
 * time, and LastBlokPosition then scans the filled blocks for the furthest position in the file.
 * The two dictionaries map upper-case keys to the lowercase tag and attribute names that the
 * readers and the logging look up.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Parser
{
    public class BeusProp
    {
        private Idd _idd;
        private List<EnumItem> _enums;
        private Settings _settings;
        private SettingsChange _setttings_changes;
        /// <summary>
        /// Measures, Transient, MixedBlocks and LaunchesBlocks start out null until the parse
        /// assigns them; LastBlokPosition counts a null list as empty.
        /// </summary>
        private List<Measure> _measures;
        private SystemMessages _sysmess;
        private State _states;
        private List<Transient> _transient;
        private List<Mixed> _mixed;
        /// <summary>
        /// cpch_type_hex, настройка для FIND_CPCH
        /// </summary>
        public string cpch_type_hex { get; set; }
        /// <summary>
        /// Список блоков Пусковых характеристик 
        /// </summary>
        public List<Launches> LaunchesBlocks
        {
            get { return _launches; }
            set { _launches = value; }
        }
        /// <summary>
        /// Для запонимания имени полного пути файла.
        /// </summary>
        public string FileName
        {
            get { return _file_name; }
            set { _file_name = value; }
        }

        public Idd IDD
        {
            get
            {
                return _idd;
            }

            set
            {
                _idd = value;
            }
        }

        public List<EnumItem> Enums
        {
            get
            {
                return _enums;
            }

            set
            {
                _enums = value;
            }
        }

        public Settings Settings
        {
            get
            {
                return _settings;
            }

            set
            {
                _settings = value;
            }
        }

        /// <summary>
        /// Блок описания Изменения параметров
        /// </summary>
        public SettingsChange SettingsChanges
        {
            get
            {
                return _setttings_changes;
            }

            set
            {
                _setttings_changes = value;
            }
        }

        public List<Measure> Measures
        {
            get
            {
                return _measures;
            }

            set
            {
                _measures = value;
            }
        }

        public SystemMessages SystemMessages
        {
            get
            {
                return _sysmess;
            }

            set
            {
                _sysmess = value;
            }
        }

        public State States
        {
            get
            {
                return _states;
            }

            set
            {
                _states = value;
            }
        }

        public List<Transient> Transient
        {
            get
            {
                return _transient;
            }

            set
            {
                _transient = value;
            }
        }

        public List<Mixed> MixedBlocks
        {
            get
            {
                return _mixed;
            }

            set
            {
                _mixed = value;
            }
        }


        /// <summary>
        /// Maps an upper-case key to the lowercase attribute name as written in the XML. For
        /// example, xmlAttributName["IF_CPCH_Type"] gives "if_cpch_type", and a key missing from
        /// the table throws KeyNotFoundException.
        /// </summary>
        public Dictionary<string, string> xmlAttributName = new Dictionary<string, string>
        {
            { "SECTION_POSITION" , "section_position"},
            { "NAME"             , "name"},
            { "KF_REG"           , "kf_reg" },
            { "RMS"              , "rms"},
            { "DIVIDE_KT"        , "divide_kt"},
            { "IF_CPCH"          , "if_cpch"},
            { "THEN_CPCH"        , "then_cpch"},
            { "IF_CPCH_Type"     , "if_cpch_type"}
        };

        /// <summary>
        /// Holds a reference to the same dictionary object as XmlTagNames.Tags, not a copy, so a
        /// change made through either name is seen through both. The logging code uses both names
        /// for the same lookups.
        /// </summary>
        public Dictionary<string, string> _xmltagName = XmlTagNames.Tags;
        /// <summary>
        /// Для запонимания имени полного пути файла.
        /// </summary>
        string _file_name = "";
        /// <summary>
        /// Настройки FastTrend
        /// </summary>
        private List<FastTrend> _fastTrends;

        private List<CorrectingIncorrectValues> _correctingIncorrectValues;
        private List<Launches> _launches;
        /// <summary>
        /// XML Document для настроек панели
        /// </summary>
        protected XDocument XmlDocConf;
        /// <summary>
        /// Список FastTrend настроек для этого прибора 
        /// </summary>
        public List<FastTrend> FastTrends
        {
            get
            {
                return _fastTrends;
            }

            set
            {
                _fastTrends = value;
            }
        }

        public List<CorrectingIncorrectValues> correctingIncorrectValues
        {
            get
            {
                return _correctingIncorrectValues;
            }

            set
            {
                _correctingIncorrectValues = value;
            }
        }

        /// <summary>
        /// Объект для хранения и записи в лог ошибок разбора проперти
        /// </summary>
        private ErrorList erlist = new ErrorList();
        /// <summary>
        /// Объект для хранения и записи в лог ошибок разбора проперти
        /// </summary>
        public ErrorList ErrorList
        {
            // There is no setter, so callers always get the one list created with the object.
            // Errors added while parsing therefore stay attached to this instance.
            get
            {
                return erlist;
            }
        }
        /// <summary>
        /// Возвращает позицию последнего блока в файле
        /// </summary>
        public int LastBlokPosition
        {
            get
            {
                // Stays 0 when no block has a position.
                int position= 0;
                List<int> pos_list = new List<int>();

                // A missing single block adds 0 rather than being skipped, so it can never be the
                // maximum unless every entry is 0.
                pos_list.Add(Settings != null      ? Settings.Position:0 );
                pos_list.Add(SettingsChanges != null       ? SettingsChanges.Position:0);
                pos_list.Add(SystemMessages != null ? SystemMessages.Position : 0);
                pos_list.Add(States != null ? States.Position:0);
                // Null entries inside a list add 0, and a list not yet read adds nothing.
                foreach (var m in Measures ?? new List<Measure>())
                    pos_list.Add(m != null ? m.Position : 0);
                foreach (var m in Transient ?? new List<Transient>())
                    pos_list.Add(m!=null? m.Position : 0);
                foreach (var m in MixedBlocks ?? new List<Mixed>())
                    pos_list.Add(m != null ? m.Position : 0);
                foreach (var m in LaunchesBlocks ?? new List<Launches>())
                    pos_list.Add(m != null ? m.Position : 0);

                // An ascending sort puts the largest position last. For example, with Settings at
                // 10, measure blocks at 40 and 25, the other single blocks absent and all other
                // lists empty, the list becomes [0, 0, 0, 10, 25, 40] and the result is 40.
                pos_list.Sort();

                if (pos_list.Count > 0)
                    position = pos_list[pos_list.Count - 1];

                return position;
            }
        }
        /// <summary>
        /// Присутствовал в 31,32 модели это остоток от ЩМ-02. В ЩИТе-2 сделано правило - 
        /// показывать только в одной вкладке . 
        /// Возвращает или устанавливает значения какие группы показывать на дисплее.
        /// </summary>
        public List<ShowOnTheDisplayEnum> ShowOnTheDisplay { get; set; } =
        new List<ShowOnTheDisplayEnum>();
    }
}
