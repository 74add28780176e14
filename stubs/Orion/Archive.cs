/*
 * STAND-IN (stubs/Orion): reader of the TEXT form of an Orion archive. It stands in for the file
 * reading of the outside Orion parser (ConsoleApp5 library and the native old parser), whose real
 * .ehf/.esf/.ohf/.osf layout is unknown. The form is invented for this stand-in:
 *
 *   ORION-TEXT 1                    first line that is not blank or a comment: signature and form
 *                                   version (given back as the archive info Version)
 *   # comment                       lines starting with # and blank lines are ignored
 *   [archive]                       "Key = value" lines; keys are the ArhiveInfo members: Field,
 *                                   Cluster, Well, NameSU, SerialNumberSU, ManufactureDateSU, NameKSU,
 *                                   SoftVersionKSU, SerialNumberKSU, ManufactureDateKSU, SoftDateKSU,
 *                                   SetupDateKSU, PowerOnDate, PowerOffDate, HistoryReadDateKSU,
 *                                   DeviceName
 *   [journal]  or  [journal: Title] the first one is the main journal (old-parser tab 1), each
 *                                   further one is an extra tab (2, 3, ...) named by its title
 *     columns = №; Дата/Время; Ток, А *; Режим #0000FF
 *                                   column names; a trailing "*" puts the column on graphs, a
 *                                   trailing #RRGGBB gives its colour (default #000000)
 *     start = Пуск                  main journal only, optional: text that begins a start event
 *     stop = Останов                ... a stop event; the text after it (":" trimmed) is the cause
 *     change = Изменение уставки    ... a settings change: "<change> <descriptor> = <value>"
 *     changes = Изменения уставок; №; Дата/Время; Уставка
 *                                   name and three column names of the settings-changes table
 *     12; 2024-03-01 08:00:00; 12,5; Авто
 *                                   a row: number; time (yyyy-MM-dd HH:mm:ss); one cell per data
 *                                   column, OR a single cell (an event message) that spans all the
 *                                   data columns. Any cell may end with " #RRGGBB" (its colour)
 *   [settings: Group]               one page of the settings tree
 *     columns = №; Значение; Наименование; Диапазон; Ед. изм.     (exactly five names)
 *     1; T1; Время задержки; 20; [0;100]; с
 *                                   number; descriptor; name; value at the start of the archive;
 *                                   range ("[a;b]" integer, "[0,5;9,5]" real, "[00:00:00;23:59:59]"
 *                                   time, "[a,b,c]" list, empty = not editable); unit
 *   [launch]                        one launch (пусковая характеристика); number = its order in
 *     columns = №; Время; Ток, А *  the file, time = time of its first row
 *     1; 2024-03-01 08:00:00; 55    number; time; one cell per data column
 *   [graph: Динамограмма; 2024-03-01 10:00:00]
 *     columns = №; Ход, м; Нагрузка, кН                           one graph note: name; time
 *     1; 0,0; 20,5                  number; one cell per further column
 *
 * Fields are separated by ";" (a ";" inside [...] belongs to the field). A record that cannot be
 * read (wrong field count, bad time or range, a row before its columns, an unknown section) is
 * skipped and reported in the errors list with its line number; doubtful but readable records
 * (unknown key, time going back, change of an unknown setting) go to the warnings list.
 * A missing file or a file without the signature is not an archive: Read throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace ConsoleApp5
{
    internal class Column
    {
        public string Name;
        public bool IsGraph;
        public string Color = "#000000";
    }

    internal class Row
    {
        public int Line;
        public int Number;
        public DateTime Time;
        public List<string> Cells = new List<string>();
        public List<string> Colors = new List<string>();
        /// <summary>One message cell spanning every data column.</summary>
        public bool IsMessage;
    }

    /// <summary>A journal tab, a launch or a graph note.</summary>
    internal class Table
    {
        public string Title = string.Empty;
        public DateTime Time;
        public List<Column> Columns;
        public List<Row> Rows = new List<Row>();
        public string StartText;
        public string StopText;
        public string ChangeText;
        public string[] ChangesTable;
        /// <summary>Columns before the data cells: number and time (journal, launch) or number only.</summary>
        public int LeadColumns = 2;
    }

    internal class Setting
    {
        public int Number;
        public string Descriptor;
        public string Name;
        public string Value;
        public string Range;
        public string Unit;
    }

    internal class SettingsGroup
    {
        public string Name;
        public List<string> Columns;
        public List<Setting> Settings = new List<Setting>();
    }

    internal class Change
    {
        public Row Row;
        public string Descriptor;
        public string Value;
    }

    /// <summary>One cell of a row as both parsers hand it on.</summary>
    internal class Cell
    {
        public string Value;
        public int IDR;
        public bool IsGraph;
        public string Color = "#000000";
        /// <summary>An event message repeated over all data columns of its row.</summary>
        public bool Spans;
    }

    internal class Archive
    {
        public const string Signature = "ORION-TEXT";
        public const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// The archive loaded last in this process. The native old parser kept one loaded archive
        /// for the whole process; OrOldParserWrapper and a Parser that loaded nothing answer from it.
        /// </summary>
        public static Archive Last;

        public string FileName;
        public ArhiveInfo Info = new ArhiveInfo();
        public List<Table> Journals = new List<Table>();
        public List<SettingsGroup> Groups = new List<SettingsGroup>();
        public List<Table> Launches = new List<Table>();
        public List<Table> Graphs = new List<Table>();
        public List<Change> Changes = new List<Change>();
        public List<string> Errors = new List<string>();
        public List<string> Warnings = new List<string>();
        /// <summary>Values set through OrOldParserWrapper.GetSettByDscr* with isSet.</summary>
        public Dictionary<string, string> Edits = new Dictionary<string, string>();

        static readonly Regex ColorSuffix = new Regex(@"(^|\s)(#[0-9A-Fa-f]{6})$");
        static readonly Regex KeyLine = new Regex(@"^\s*([A-Za-z]+)\s*=(.*)$");

        public Table MainJournal
        {
            get { return Journals.Count > 0 ? Journals[0] : null; }
        }

        public static Archive Read(string fileName, bool debug, bool infoOnly)
        {
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException("Orion archive not found: " + fileName, fileName);
            }
            string[] lines = File.ReadAllLines(fileName);
            Archive archive = new Archive();
            archive.FileName = fileName;
            int i = 0;
            while (i < lines.Length && IsSkipped(lines[i]))
            {
                i++;
            }
            string[] signature = i < lines.Length ? lines[i].Trim().Split(' ') : new string[0];
            if (signature.Length != 2 || signature[0] != Signature)
            {
                throw new InvalidDataException(fileName + ": not an Orion archive (no \"" + Signature + " <version>\" line)");
            }
            archive.Info.Version = signature[1];

            string kind = null;
            Table table = null;
            SettingsGroup group = null;
            for (i++; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (IsSkipped(line))
                {
                    continue;
                }
                string where = "line " + (i + 1) + (debug ? " \"" + line + "\"" : string.Empty) + ": ";
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    kind = archive.OpenSection(line.Substring(1, line.Length - 2), where, out table, out group);
                    if (infoOnly && kind != "archive")
                    {
                        kind = null;
                    }
                    continue;
                }
                if (kind == null)
                {
                    if (!infoOnly)
                    {
                        archive.Errors.Add(where + "record outside a known section");
                    }
                    continue;
                }
                List<string> fields = SplitFields(line);
                int number;
                Match key = KeyLine.Match(line);
                if (kind == "archive")
                {
                    archive.ReadInfo(key, where);
                }
                else if (int.TryParse(fields[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                {
                    if (kind == "settings")
                    {
                        archive.ReadSetting(group, fields, number, where);
                    }
                    else
                    {
                        archive.ReadRow(table, fields, number, i + 1, where);
                    }
                }
                else if (key.Success)
                {
                    archive.ReadKey(kind, table, group, key.Groups[1].Value, key.Groups[2].Value.Trim(), where);
                }
                else
                {
                    archive.Errors.Add(where + "unreadable record");
                }
            }
            if (!infoOnly)
            {
                archive.FindChanges();
            }
            return archive;
        }

        static bool IsSkipped(string line)
        {
            line = line.Trim();
            return line.Length == 0 || line.StartsWith("#");
        }

        /// <summary>Splits at ";" outside square brackets and trims every field.</summary>
        public static List<string> SplitFields(string text)
        {
            List<string> fields = new List<string>();
            int depth = 0;
            int start = 0;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '[') depth++;
                else if (text[i] == ']' && depth > 0) depth--;
                else if (text[i] == ';' && depth == 0)
                {
                    fields.Add(text.Substring(start, i - start).Trim());
                    start = i + 1;
                }
            }
            fields.Add(text.Substring(start).Trim());
            return fields;
        }

        string OpenSection(string header, string where, out Table table, out SettingsGroup group)
        {
            table = null;
            group = null;
            int colon = header.IndexOf(':');
            string kind = (colon < 0 ? header : header.Substring(0, colon)).Trim().ToLowerInvariant();
            List<string> args = colon < 0 ? new List<string>() : SplitFields(header.Substring(colon + 1));
            switch (kind)
            {
                case "archive":
                    return kind;
                case "journal":
                    table = new Table { Title = args.Count > 0 ? args[0] : string.Empty };
                    Journals.Add(table);
                    return kind;
                case "launch":
                    table = new Table();
                    Launches.Add(table);
                    return kind;
                case "graph":
                    DateTime time;
                    if (args.Count != 2 || args[0].Length == 0 || !TryParseTime(args[1], out time))
                    {
                        Errors.Add(where + "graph section needs \"[graph: name; " + TimeFormat + "]\"");
                        return null;
                    }
                    table = new Table { Title = args[0], Time = time, LeadColumns = 1 };
                    Graphs.Add(table);
                    return kind;
                case "settings":
                    if (args.Count != 1 || args[0].Length == 0)
                    {
                        Errors.Add(where + "settings section needs \"[settings: group name]\"");
                        return null;
                    }
                    group = new SettingsGroup { Name = args[0] };
                    Groups.Add(group);
                    return kind;
                default:
                    Errors.Add(where + "unknown section [" + header + "]");
                    return null;
            }
        }

        void ReadInfo(Match key, string where)
        {
            if (!key.Success)
            {
                Errors.Add(where + "archive record is not \"Key = value\"");
                return;
            }
            var property = typeof(ArhiveInfo).GetProperty(key.Groups[1].Value);
            if (property == null || property.Name == "Version")
            {
                Warnings.Add(where + "unknown archive key " + key.Groups[1].Value);
                return;
            }
            property.SetValue(Info, key.Groups[2].Value.Trim(), null);
        }

        void ReadKey(string kind, Table table, SettingsGroup group, string key, string value, string where)
        {
            if (key == "columns")
            {
                List<string> names = SplitFields(value);
                if (kind == "settings")
                {
                    if (names.Count != 5)
                    {
                        Errors.Add(where + "settings need exactly five column names");
                        return;
                    }
                    group.Columns = names;
                    return;
                }
                if (names.Count <= table.LeadColumns || names.Any(n => n.Length == 0))
                {
                    Errors.Add(where + "columns need " + table.LeadColumns + " leading names and at least one data column");
                    return;
                }
                List<Column> columns = new List<Column>();
                foreach (string name in names)
                {
                    Column column = new Column { Name = name };
                    Match color = ColorSuffix.Match(column.Name);
                    if (color.Success)
                    {
                        column.Color = color.Groups[2].Value;
                        column.Name = column.Name.Substring(0, color.Index).Trim();
                    }
                    if (column.Name.EndsWith("*"))
                    {
                        column.IsGraph = true;
                        column.Name = column.Name.TrimEnd('*').Trim();
                    }
                    columns.Add(column);
                }
                table.Columns = columns;
            }
            else if (kind == "journal" && table == MainJournal && (key == "start" || key == "stop" || key == "change"))
            {
                if (key == "start") table.StartText = value;
                else if (key == "stop") table.StopText = value;
                else table.ChangeText = value;
            }
            else if (kind == "journal" && table == MainJournal && key == "changes")
            {
                string[] parts = SplitFields(value).ToArray();
                if (parts.Length != 4)
                {
                    Errors.Add(where + "changes needs a name and three column names");
                    return;
                }
                table.ChangesTable = parts;
            }
            else
            {
                Warnings.Add(where + "unknown key " + key + " in [" + kind + "]");
            }
        }

        void ReadRow(Table table, List<string> fields, int number, int line, string where)
        {
            if (table.Columns == null)
            {
                Errors.Add(where + "row before the columns line");
                return;
            }
            Row row = new Row { Line = line, Number = number };
            if (table.LeadColumns == 2 && (fields.Count < 2 || !TryParseTime(fields[1], out row.Time)))
            {
                Errors.Add(where + "time is not " + TimeFormat);
                return;
            }
            int dataColumns = table.Columns.Count - table.LeadColumns;
            List<string> cells = fields.Skip(table.LeadColumns).ToList();
            row.IsMessage = Journals.Contains(table) && cells.Count == 1 && dataColumns > 1;
            if (cells.Count != dataColumns && !row.IsMessage)
            {
                Errors.Add(where + cells.Count + " cells, expected " + dataColumns + (Journals.Contains(table) ? " or 1" : string.Empty));
                return;
            }
            for (int c = 0; c < cells.Count; c++)
            {
                string color = table.Columns[table.LeadColumns + c].Color;
                Match suffix = ColorSuffix.Match(cells[c]);
                if (suffix.Success)
                {
                    color = suffix.Groups[2].Value;
                    cells[c] = cells[c].Substring(0, suffix.Index).Trim();
                }
                row.Cells.Add(cells[c]);
                row.Colors.Add(color);
            }
            if (table.Rows.Count > 0 && table.LeadColumns == 2 && row.Time < table.Rows[table.Rows.Count - 1].Time)
            {
                Warnings.Add(where + "time goes back");
            }
            table.Rows.Add(row);
        }

        void ReadSetting(SettingsGroup group, List<string> fields, int number, string where)
        {
            if (group.Columns == null)
            {
                Errors.Add(where + "setting before the columns line");
                return;
            }
            if (fields.Count != 6 || fields[1].Length == 0)
            {
                Errors.Add(where + "setting needs number; descriptor; name; value; range; unit");
                return;
            }
            string range = fields[4];
            if (range.Length > 0 && (!range.StartsWith("[") || !range.Contains("]")))
            {
                Errors.Add(where + "range is not [...]");
                return;
            }
            if (FindSetting(fields[1]) != null)
            {
                Errors.Add(where + "setting " + fields[1] + " is given twice");
                return;
            }
            group.Settings.Add(new Setting
            {
                Number = number,
                Descriptor = fields[1],
                Name = fields[2],
                Value = fields[3],
                Range = range,
                Unit = fields[5]
            });
        }

        /// <summary>Settings changes are the main journal's events that begin with its change text.</summary>
        void FindChanges()
        {
            Table journal = MainJournal;
            if (journal == null || string.IsNullOrEmpty(journal.ChangeText))
            {
                return;
            }
            foreach (Row row in journal.Rows)
            {
                string text = row.Cells[0];
                if (!text.StartsWith(journal.ChangeText))
                {
                    continue;
                }
                string rest = text.Substring(journal.ChangeText.Length).Trim().TrimStart(':').Trim();
                int eq = rest.IndexOf('=');
                string descriptor = eq < 0 ? string.Empty : rest.Substring(0, eq).Trim();
                if (FindSetting(descriptor) == null)
                {
                    Warnings.Add("line " + row.Line + ": change of unknown setting \"" + rest + "\"");
                    continue;
                }
                Changes.Add(new Change { Row = row, Descriptor = descriptor, Value = rest.Substring(eq + 1).Trim() });
            }
        }

        public Setting FindSetting(string descriptor)
        {
            return Groups.SelectMany(g => g.Settings).FirstOrDefault(s => s.Descriptor == descriptor);
        }

        /// <summary>
        /// Values of all settings at the given time: the file's values with the journal's changes up
        /// to that time applied; without a time, all changes and the edits made since loading.
        /// </summary>
        public Dictionary<string, string> ValuesAt(DateTime? time)
        {
            Dictionary<string, string> values = Groups.SelectMany(g => g.Settings).ToDictionary(s => s.Descriptor, s => s.Value);
            foreach (Change change in Changes)
            {
                if (time == null || change.Row.Time <= time.Value)
                {
                    values[change.Descriptor] = change.Value;
                }
            }
            if (time == null)
            {
                foreach (var edit in Edits)
                {
                    values[edit.Key] = edit.Value;
                }
            }
            return values;
        }

        /// <summary>Header cells of a table: its column names.</summary>
        public static List<Cell> HeaderCells(Table table)
        {
            return table.Columns.Select(c => new Cell { Value = c.Name, IsGraph = c.IsGraph, Color = c.Color }).ToList();
        }

        /// <summary>
        /// A row at full width: number, time (if the table has one), then one cell per data column;
        /// a message row repeats its message in every data column.
        /// </summary>
        public static List<Cell> RowCells(Table table, Row row)
        {
            List<Cell> cells = new List<Cell> { new Cell { Value = row.Number.ToString(CultureInfo.InvariantCulture), IDR = row.Number } };
            if (table.LeadColumns == 2)
            {
                cells.Add(new Cell { Value = FormatTime(row.Time), IDR = row.Number });
            }
            for (int c = table.LeadColumns; c < table.Columns.Count; c++)
            {
                int source = row.IsMessage ? 0 : c - table.LeadColumns;
                cells.Add(new Cell
                {
                    Value = row.Cells[source],
                    IDR = row.Number,
                    IsGraph = table.Columns[c].IsGraph && !row.IsMessage,
                    Color = row.Colors[source],
                    Spans = row.IsMessage
                });
            }
            return cells;
        }

        /// <summary>The given archive, else the one loaded last in the process; throws if there is none.</summary>
        public static Archive OrLast(Archive own)
        {
            Archive archive = own ?? Last;
            if (archive == null)
            {
                throw new InvalidOperationException("No Orion archive has been loaded");
            }
            return archive;
        }

        /// <summary>
        /// What a range allows, by the rules the settings grid checks entries with: "[a;b]" with a
        /// decimal comma in a is real, "[a;b]" with integers is integer, "[hh:mm:ss;hh:mm:ss]" is a
        /// time, "[x,y,z]" is a list; anything else is free text.
        /// </summary>
        public static Type RangeType(string range, out string[] items)
        {
            int end = range.IndexOf(']');
            string inner = (end < 0 ? range : range.Substring(0, end)).Replace("[", string.Empty).Trim();
            items = inner.Split(';').Select(x => x.Trim()).ToArray();
            if (items.Length == 2)
            {
                double real;
                int whole;
                if (items[0].Contains(",") && double.TryParse(items[0].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out real))
                    return typeof(float);
                if (int.TryParse(items[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out whole))
                    return typeof(int);
                if (items[0].Contains(":"))
                    return typeof(TimeSpan);
            }
            items = inner.Split(',').Select(x => x.Trim()).ToArray();
            return items.Length > 1 ? typeof(Enum) : typeof(string);
        }

        public static bool TryParseTime(string text, out DateTime time)
        {
            return DateTime.TryParseExact(text, TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out time);
        }

        public static string FormatTime(DateTime time)
        {
            return time.ToString(TimeFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Work and idle seconds and the stops (cause, idle hours after it) of the main journal: a
        /// stop ends a run begun by a start, a start ends an idle spell begun by a stop; a spell
        /// still open at the last row ends there. Null when the journal names no stop text.
        /// </summary>
        public void CountStops(out uint workSeconds, out uint idleSeconds, out List<string[]> stops)
        {
            workSeconds = 0;
            idleSeconds = 0;
            stops = null;
            Table journal = MainJournal;
            if (journal == null || string.IsNullOrEmpty(journal.StopText))
            {
                return;
            }
            stops = new List<string[]>();
            DateTime? runFrom = null;
            DateTime? idleFrom = null;
            string cause = null;
            foreach (Row row in journal.Rows)
            {
                string text = row.Cells[0];
                bool isStart = !string.IsNullOrEmpty(journal.StartText) && text.StartsWith(journal.StartText);
                bool isStop = text.StartsWith(journal.StopText);
                if (isStart && runFrom == null)
                {
                    if (idleFrom != null)
                    {
                        idleSeconds += AddStop(stops, cause, idleFrom.Value, row.Time);
                        idleFrom = null;
                    }
                    runFrom = row.Time;
                }
                else if (isStop && idleFrom == null)
                {
                    if (runFrom != null)
                    {
                        workSeconds += (uint)(row.Time - runFrom.Value).TotalSeconds;
                        runFrom = null;
                    }
                    idleFrom = row.Time;
                    cause = text.Substring(journal.StopText.Length).Trim().TrimStart(':').Trim();
                    if (cause.Length == 0)
                    {
                        cause = text;
                    }
                }
            }
            if (journal.Rows.Count > 0)
            {
                DateTime end = journal.Rows[journal.Rows.Count - 1].Time;
                if (runFrom != null) workSeconds += (uint)(end - runFrom.Value).TotalSeconds;
                if (idleFrom != null) idleSeconds += AddStop(stops, cause, idleFrom.Value, end);
            }
        }

        static uint AddStop(List<string[]> stops, string cause, DateTime from, DateTime to)
        {
            TimeSpan idle = to - from;
            stops.Add(new[] { cause, Math.Round(idle.TotalHours, 2).ToString(CultureInfo.CurrentCulture) });
            return (uint)idle.TotalSeconds;
        }
    }
}
