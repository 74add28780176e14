/*
 * STAND-IN (stubs/Orion) for the outside managed Orion archive parser, namespace ConsoleApp5:
 * Parser and the value types it hands back, with only the members the viewer calls. It does not
 * read the real .ehf/.esf/.ohf/.osf layout (unknown); it reads the TEXT form of an archive
 * described in Archive.cs and stubs/Orion/README.md, and computes every answer from that file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ConsoleApp5
{
    /// <summary>A journal, launch or graph cell.</summary>
    public class opVValueJ
    {
        public object Value;
        public int IDR;
        public byte FirstSpan;
        public byte LastSpan;
        public byte IsValueGraph;
        /// <summary>HTML colour, #RRGGBB.</summary>
        public string ColorArgb;
        public Type TypeValue;
    }

    /// <summary>A setting's value cell.</summary>
    public class opVValueS
    {
        public object Value;
        public string Range;
        public string Descriptor;
        public byte IsEdit;
        public byte IsValueGraph;
        public Type TypeValue;
    }

    /// <summary>A named table of rows; row 0 holds the column names.</summary>
    public class SettingsTable
    {
        public string Name;
        public List<List<object>> Value;
    }

    public class opDataForLaunches
    {
        public int Number;
        public DateTime DateTimeLaunches;
        /// <summary>Row 0: column names; rows: number, time, cells.</summary>
        public List<List<opVValueJ>> DataListLaunches;
    }

    public class opDataForGraphNotes
    {
        public int Number;
        public DateTime DateTimeGraphNotes;
        public string GraphNotesName;
        /// <summary>Row 0: column names; rows: number, cells.</summary>
        public List<List<opVValueJ>> DataListGraphNotes;
    }

    /// <summary>What the archive says about its well, control station (SU) and controller (KSU).</summary>
    public class ArhiveInfo
    {
        public string Field { get; set; }
        public string Cluster { get; set; }
        public string Well { get; set; }
        public string NameSU { get; set; }
        public string SerialNumberSU { get; set; }
        public string ManufactureDateSU { get; set; }
        public string NameKSU { get; set; }
        public string SoftVersionKSU { get; set; }
        public string SerialNumberKSU { get; set; }
        public string ManufactureDateKSU { get; set; }
        public string SoftDateKSU { get; set; }
        public string SetupDateKSU { get; set; }
        public string PowerOnDate { get; set; }
        public string PowerOffDate { get; set; }
        public string HistoryReadDateKSU { get; set; }
        public string DeviceName { get; set; }
        /// <summary>Version of the archive form (from its signature line).</summary>
        public string Version { get; set; }
    }

    public class Parser
    {
        private Archive archive;

        private Archive Loaded
        {
            get { return Archive.OrLast(archive); }
        }

        /// <summary>
        /// Reads the archive; throws if the file is missing or not an archive. Records that cannot be
        /// read are skipped and listed by GetErrors; with isDebugMode those entries quote the line.
        /// </summary>
        public void LoadArchive(string fileName, bool isDebugMode)
        {
            archive = Archive.Read(fileName, isDebugMode, false);
            Archive.Last = archive;
        }

        public ArhiveInfo GetArhiveInfo()
        {
            return Loaded.Info;
        }

        /// <summary>Reads only the [archive] section of the file; the loaded archive is not touched.</summary>
        public ArhiveInfo FastGetArhiveInfo(string fileName)
        {
            return Archive.Read(fileName, false, true).Info;
        }

        public List<string> GetErrors()
        {
            return new List<string>(Loaded.Errors);
        }

        public List<string> GetWarnings()
        {
            return new List<string>(Loaded.Warnings);
        }

        /// <summary>The main journal: row 0 the column names, then one row per record; empty if the archive has none.</summary>
        public List<List<opVValueJ>> GetJournal()
        {
            Table journal = Loaded.MainJournal;
            return journal == null || journal.Columns == null ? new List<List<opVValueJ>>() : ToValues(journal);
        }

        /// <summary>All settings in one table with their current values; row 0 the column names.</summary>
        public List<List<object>> GetParams()
        {
            Archive current = Loaded;
            List<List<object>> rows = new List<List<object>>();
            List<SettingsGroup> groups = current.Groups.Where(g => g.Columns != null).ToList();
            if (groups.Count == 0)
            {
                return rows;
            }
            Dictionary<string, string> values = current.ValuesAt(null);
            rows.Add(groups[0].Columns.Cast<object>().ToList());
            foreach (SettingsGroup group in groups)
            {
                rows.AddRange(group.Settings.Select(s => SettingRow(s, values)));
            }
            return rows;
        }

        /// <summary>Entry 0: the settings changes of the journal; then one entry per group, current values.</summary>
        public List<SettingsTable> GetParamsTree()
        {
            return SettingsTree(null);
        }

        /// <summary>As GetParamsTree, with the changes and values as they stood at the given time.</summary>
        public List<SettingsTable> GetSettingsCrossSectionByDateTime(DateTime dateTime)
        {
            return SettingsTree(dateTime);
        }

        public List<opDataForLaunches> GetFastNotes()
        {
            List<Table> launches = Loaded.Launches.Where(t => t.Columns != null).ToList();
            return launches.Select((t, i) => new opDataForLaunches
            {
                Number = i + 1,
                DateTimeLaunches = t.Rows.Count > 0 ? t.Rows[0].Time : DateTime.MinValue,
                DataListLaunches = ToValues(t)
            }).ToList();
        }

        public List<opDataForGraphNotes> GetGraphNotes()
        {
            List<Table> graphs = Loaded.Graphs.Where(t => t.Columns != null).ToList();
            return graphs.Select((t, i) => new opDataForGraphNotes
            {
                Number = i + 1,
                DateTimeGraphNotes = t.Time,
                GraphNotesName = t.Title,
                DataListGraphNotes = ToValues(t)
            }).ToList();
        }

        /// <summary>Seconds between each stop and the next start in the main journal.</summary>
        public uint GetIdleTime()
        {
            uint work, idle;
            List<string[]> stops;
            Loaded.CountStops(out work, out idle, out stops);
            return idle;
        }

        /// <summary>Seconds between each start and the next stop in the main journal.</summary>
        public uint GetWorkTime()
        {
            uint work, idle;
            List<string[]> stops;
            Loaded.CountStops(out work, out idle, out stops);
            return work;
        }

        /// <summary>One {cause, idle hours} per stop; null if the journal names no stop event.</summary>
        public List<string[]> GetStopReasons()
        {
            uint work, idle;
            List<string[]> stops;
            Loaded.CountStops(out work, out idle, out stops);
            return stops;
        }

        private List<SettingsTable> SettingsTree(DateTime? time)
        {
            Archive current = Loaded;
            List<SettingsTable> tree = new List<SettingsTable>();
            List<SettingsGroup> groups = current.Groups.Where(g => g.Columns != null).ToList();
            if (groups.Count == 0)
            {
                return tree;
            }
            Table journal = current.MainJournal;
            string[] changesTable = journal == null ? null : journal.ChangesTable;
            SettingsTable changes = new SettingsTable
            {
                Name = changesTable == null ? string.Empty : changesTable[0],
                Value = new List<List<object>>()
            };
            if (changesTable != null)
            {
                changes.Value.Add(changesTable.Skip(1).Cast<object>().ToList());
                changes.Value.AddRange(current.Changes
                    .Where(c => time == null || c.Row.Time <= time.Value)
                    .Select(c => new List<object> { c.Row.Number.ToString(CultureInfo.InvariantCulture), Archive.FormatTime(c.Row.Time), c.Row.Cells[0] }));
            }
            tree.Add(changes);

            Dictionary<string, string> values = current.ValuesAt(time);
            foreach (SettingsGroup group in groups)
            {
                List<List<object>> rows = new List<List<object>> { group.Columns.Cast<object>().ToList() };
                rows.AddRange(group.Settings.Select(s => SettingRow(s, values)));
                tree.Add(new SettingsTable { Name = group.Name, Value = rows });
            }
            return tree;
        }

        /// <summary>number; value cell (current value); name; value at the start of the archive; unit.</summary>
        private static List<object> SettingRow(Setting setting, Dictionary<string, string> values)
        {
            string[] items;
            Type type = Archive.RangeType(setting.Range, out items);
            return new List<object>
            {
                setting.Number.ToString(CultureInfo.InvariantCulture),
                new opVValueS
                {
                    Value = values[setting.Descriptor],
                    Range = setting.Range,
                    Descriptor = setting.Descriptor,
                    IsEdit = (byte)(setting.Range.Length > 0 ? 1 : 0),
                    TypeValue = type == typeof(int) || type == typeof(float) ? type : typeof(string)
                },
                setting.Name,
                setting.Value,
                setting.Unit
            };
        }

        /// <summary>
        /// Column names, then the rows. A message cell spans from grid column 3 (the first data
        /// column) over the row: FirstSpan 3, LastSpan = data columns - 1.
        /// </summary>
        private static List<List<opVValueJ>> ToValues(Table table)
        {
            List<List<opVValueJ>> rows = new List<List<opVValueJ>> { Archive.HeaderCells(table).Select(ToValue).ToList() };
            byte lastSpan = (byte)Math.Min(255, table.Columns.Count - 3);
            foreach (Row row in table.Rows)
            {
                List<opVValueJ> cells = Archive.RowCells(table, row).Select(ToValue).ToList();
                if (row.IsMessage)
                {
                    foreach (opVValueJ cell in cells.Skip(table.LeadColumns))
                    {
                        cell.FirstSpan = 3;
                        cell.LastSpan = lastSpan;
                    }
                }
                rows.Add(cells);
            }
            return rows;
        }

        private static opVValueJ ToValue(Cell cell)
        {
            return new opVValueJ
            {
                Value = cell.Value,
                IDR = cell.IDR,
                IsValueGraph = (byte)(cell.IsGraph ? 1 : 0),
                ColorArgb = cell.Color,
                TypeValue = typeof(string)
            };
        }
    }
}
