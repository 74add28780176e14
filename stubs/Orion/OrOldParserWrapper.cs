/*
 * STAND-IN (stubs/Orion) for OrOldParserWrapper, the P/Invoke wrapper over the native old Orion
 * parser DLL (not in the tree), with only the calls the viewer makes. Like that DLL it keeps one
 * loaded archive for the process: it answers from the archive a ConsoleApp5.Parser loaded last,
 * read from the TEXT form described in Archive.cs and stubs/Orion/README.md. It hands back native
 * memory as the DLL did: journal tabs as singly linked lists of nodes laid out like
 * VVALUE_ORION (sequential, ANSI strings), kept until FreeJournal; a 4-byte code and an ANSI
 * string, each kept until the next call of its kind.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using ConsoleApp5;

namespace brasavel.IxnomexEHFParserWrapper
{
    public static class OrOldParserWrapper
    {
        /// <summary>Same layout as brasavel's VVALUE_ORION.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct Node
        {
            public int FirstSpan;
            public int LastSpan;
            public bool IsSpan;
            [MarshalAs(UnmanagedType.LPStr)]
            public string Value;
            public int IDR;
            public int IsValueGraph;
            [MarshalAs(UnmanagedType.LPStr)]
            public string Color;
            public bool IsEdit;
            [MarshalAs(UnmanagedType.LPStr)]
            public string Range;
            public double MinValue;
            public double MaxValue;
            public IntPtr pNextItem;
        }

        private static readonly object sync = new object();
        private static readonly List<IntPtr> journalNodes = new List<IntPtr>();
        private static IntPtr codeBuffer = IntPtr.Zero;
        private static IntPtr textBuffer = IntPtr.Zero;

        /// <summary>
        /// Journal tab (1 = main journal, 2.. = the further [journal: Title] sections) as a linked
        /// list: a title node (Value = title; on tab 1, LastSpan - FirstSpan = number of further
        /// tabs), one node per column name, then each row at full width. A message cell spans the
        /// data columns by 0-based column indices (FirstSpan 2, LastSpan last column). Zero for a
        /// tab that does not exist. isDebugMode does not change the list.
        /// </summary>
        public static IntPtr GetJournalTab(bool isDebugMode, int index)
        {
            Archive archive = Archive.OrLast(null);
            if (index < 1 || index > archive.Journals.Count)
            {
                return IntPtr.Zero;
            }
            Table table = archive.Journals[index - 1];
            List<Node> nodes = new List<Node>
            {
                new Node { Value = table.Title, LastSpan = index == 1 ? archive.Journals.Count - 1 : 0, Color = "#000000", Range = string.Empty }
            };
            if (table.Columns != null)
            {
                nodes.AddRange(Archive.HeaderCells(table).Select(c => ToNode(c, table)));
                foreach (Row row in table.Rows)
                {
                    nodes.AddRange(Archive.RowCells(table, row).Select(c => ToNode(c, table)));
                }
            }
            return Link(nodes);
        }

        /// <summary>Frees every list GetJournalTab handed out.</summary>
        public static void FreeJournal()
        {
            lock (sync)
            {
                foreach (IntPtr node in journalNodes)
                {
                    Marshal.DestroyStructure(node, typeof(Node));
                    Marshal.FreeHGlobal(node);
                }
                journalNodes.Clear();
            }
        }

        /// <summary>
        /// Writes the archive's settings, in the same text form (a settings-only archive), to
        /// fileName. noteTime zero: the current values (journal changes and edits applied); else it
        /// points to an 8-byte OLE Automation date, and the values as they stood then are written.
        /// </summary>
        public static void SaveFileSettingsFromArchive(string fileName, IntPtr noteTime)
        {
            Archive archive = Archive.OrLast(null);
            DateTime? time = null;
            if (noteTime != IntPtr.Zero)
            {
                time = DateTime.FromOADate(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(noteTime)));
            }
            Dictionary<string, string> values = archive.ValuesAt(time);
            List<string> lines = new List<string> { Archive.Signature + " " + archive.Info.Version, "[archive]" };
            foreach (var property in typeof(ArhiveInfo).GetProperties().Where(p => p.Name != "Version"))
            {
                object value = property.GetValue(archive.Info, null);
                if (value != null)
                {
                    lines.Add(property.Name + " = " + value);
                }
            }
            foreach (SettingsGroup group in archive.Groups.Where(g => g.Columns != null))
            {
                lines.Add("[settings: " + group.Name + "]");
                lines.Add("columns = " + string.Join("; ", group.Columns));
                lines.AddRange(group.Settings.Select(s => string.Join("; ",
                    s.Number.ToString(CultureInfo.InvariantCulture), s.Descriptor, s.Name, values[s.Descriptor], s.Range, s.Unit)));
            }
            File.WriteAllLines(fileName, lines, Encoding.UTF8);
        }

        /// <summary>
        /// Writes the main journal's value rows between two OLE Automation dates to saveFileName as
        /// OIS XML (data/object with well, area, cluster, field and date, one value element per
        /// column), and what was written to reportFileName.
        /// </summary>
        public static void ExportHistoryToOIS(string saveFileName, double startDateTime, double endDateTime, string reportFileName)
        {
            Archive archive = Archive.OrLast(null);
            DateTime from = DateTime.FromOADate(startDateTime);
            DateTime to = DateTime.FromOADate(endDateTime);
            Table journal = archive.MainJournal;
            List<Row> rows = journal == null || journal.Columns == null
                ? new List<Row>()
                : journal.Rows.Where(r => r.Time >= from && r.Time <= to).ToList();
            int exported = 0;
            using (XmlWriter writer = XmlWriter.Create(saveFileName, new XmlWriterSettings { Indent = true }))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("data");
                foreach (Row row in rows.Where(r => !r.IsMessage))
                {
                    writer.WriteStartElement("object");
                    writer.WriteAttributeString("well", archive.Info.Well ?? string.Empty);
                    writer.WriteAttributeString("area", string.Empty);
                    writer.WriteAttributeString("cluster", archive.Info.Cluster ?? string.Empty);
                    writer.WriteAttributeString("field", archive.Info.Field ?? string.Empty);
                    writer.WriteAttributeString("date", Archive.FormatTime(row.Time));
                    for (int c = 0; c < row.Cells.Count; c++)
                    {
                        writer.WriteStartElement("value");
                        writer.WriteAttributeString("name", journal.Columns[c + 2].Name);
                        writer.WriteString(row.Cells[c].Replace(",", "."));
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                    exported++;
                }
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
            File.WriteAllLines(reportFileName, new[]
            {
                "Archive: " + archive.FileName,
                "Period: " + Archive.FormatTime(from) + " - " + Archive.FormatTime(to),
                "Rows exported: " + exported,
                "Event rows skipped: " + (rows.Count - exported)
            }, Encoding.UTF8);
        }

        /// <summary>
        /// Code of a setting's value text, as 4 bytes: the number for an integer range, the float
        /// for a real range, seconds for a time range, the item index for a list.
        /// </summary>
        public static IntPtr ValSettCodeGet(string descriptor, string value)
        {
            Setting setting = FindSetting(descriptor);
            string[] items;
            Type type = Archive.RangeType(setting.Range, out items);
            int bits;
            value = value.Trim();
            if (type == typeof(int))
                bits = int.Parse(value, CultureInfo.InvariantCulture);
            else if (type == typeof(float))
                bits = BitConverter.ToInt32(BitConverter.GetBytes(float.Parse(value.Replace(',', '.'), CultureInfo.InvariantCulture)), 0);
            else if (type == typeof(TimeSpan))
                bits = (int)ParseTime(value).TotalSeconds;
            else if (type == typeof(Enum) && Array.IndexOf(items, value) >= 0)
                bits = Array.IndexOf(items, value);
            else
                throw new ArgumentException("\"" + value + "\" is not a coded value of setting " + descriptor);
            lock (sync)
            {
                if (codeBuffer == IntPtr.Zero)
                {
                    codeBuffer = Marshal.AllocHGlobal(4);
                }
                Marshal.WriteInt32(codeBuffer, bits);
                return codeBuffer;
            }
        }

        /// <summary>
        /// Text of an integer-coded value of a setting (integer, time or list range), brought into
        /// the range first (value is given back changed); with isSet it becomes the setting's
        /// current value. Returns an ANSI string.
        /// </summary>
        public static IntPtr GetSettByDscrInt(string descriptor, ref int value, bool isSet)
        {
            Setting setting = FindSetting(descriptor);
            string[] items;
            Type type = Archive.RangeType(setting.Range, out items);
            string result;
            if (type == typeof(int))
            {
                value = Math.Max(int.Parse(items[0], CultureInfo.InvariantCulture), Math.Min(int.Parse(items[1], CultureInfo.InvariantCulture), value));
                result = value.ToString(CultureInfo.InvariantCulture);
            }
            else if (type == typeof(TimeSpan))
            {
                value = Math.Max((int)ParseTime(items[0]).TotalSeconds, Math.Min((int)ParseTime(items[1]).TotalSeconds, value));
                result = TimeSpan.FromSeconds(value).ToString(@"hh\:mm\:ss", CultureInfo.InvariantCulture);
            }
            else if (type == typeof(Enum))
            {
                value = Math.Max(0, Math.Min(items.Length - 1, value));
                result = items[value];
            }
            else
            {
                throw new ArgumentException("setting " + descriptor + " has no integer codes");
            }
            return SetResult(descriptor, result, isSet);
        }

        /// <summary>As GetSettByDscrInt, for a setting with a real range.</summary>
        public static IntPtr GetSettByDscrFloat(string descriptor, ref float value, bool isSet)
        {
            Setting setting = FindSetting(descriptor);
            string[] items;
            if (Archive.RangeType(setting.Range, out items) != typeof(float))
            {
                throw new ArgumentException("setting " + descriptor + " has no real range");
            }
            float min = float.Parse(items[0].Replace(',', '.'), CultureInfo.InvariantCulture);
            float max = float.Parse(items[1].Replace(',', '.'), CultureInfo.InvariantCulture);
            value = Math.Max(min, Math.Min(max, value));
            // Written with a decimal comma, as real ranges and values are in the archive form.
            return SetResult(descriptor, value.ToString(CultureInfo.InvariantCulture).Replace('.', ','), isSet);
        }

        private static Setting FindSetting(string descriptor)
        {
            Setting setting = Archive.OrLast(null).FindSetting(descriptor);
            if (setting == null)
            {
                throw new ArgumentException("unknown setting \"" + descriptor + "\"");
            }
            return setting;
        }

        private static TimeSpan ParseTime(string value)
        {
            return TimeSpan.ParseExact(value, @"hh\:mm\:ss", CultureInfo.InvariantCulture);
        }

        private static IntPtr SetResult(string descriptor, string result, bool isSet)
        {
            lock (sync)
            {
                if (isSet)
                {
                    Archive.OrLast(null).Edits[descriptor] = result;
                }
                if (textBuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(textBuffer);
                }
                textBuffer = Marshal.StringToHGlobalAnsi(result);
                return textBuffer;
            }
        }

        private static Node ToNode(Cell cell, Table table)
        {
            return new Node
            {
                FirstSpan = cell.Spans ? 2 : 0,
                LastSpan = cell.Spans ? table.Columns.Count - 1 : 0,
                IsSpan = cell.Spans,
                Value = cell.Value,
                IDR = cell.IDR,
                IsValueGraph = cell.IsGraph ? 1 : 0,
                Color = cell.Color,
                Range = string.Empty
            };
        }

        /// <summary>Copies the nodes to native memory, each pointing at the next; returns the first.</summary>
        private static IntPtr Link(List<Node> nodes)
        {
            lock (sync)
            {
                IntPtr[] pointers = nodes.Select(n => Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Node)))).ToArray();
                for (int i = 0; i < nodes.Count; i++)
                {
                    Node node = nodes[i];
                    node.pNextItem = i + 1 < pointers.Length ? pointers[i + 1] : IntPtr.Zero;
                    Marshal.StructureToPtr(node, pointers[i], false);
                }
                journalNodes.AddRange(pointers);
                return pointers[0];
            }
        }
    }
}
