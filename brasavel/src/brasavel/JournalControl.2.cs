/*
 * Hosts a journal grid whose layout, row colours and column setup are stored per configuration.
 * Colour settings and the list of visible columns with their widths are kept in binary hashtable
 * files under the Configs folder of the startup path, keyed by configuration name, so several
 * configurations share one file. Several public Init methods configure the same grid for different
 * journal layouts, and each expects the grid's columns to exist before it runs, since it indexes
 * them by position. The QueryCellStyleInfo and QueryCoveredRange handlers read the shared
 * colorRows field and per-record VValueJ values to colour rows and merge cells, and the remaining
 * handlers wire up filtering, the field chooser and the loading animation. ClearControlMemory
 * nulls the grid field, so it has to be the last call made on the control.
 */
using image;
using brasavel.ColoringRows;
using brasavel.CustomFilterDialogControl;
using brasavel.FilterButtonsControl;
using brasavel.LocalizationStringsResources;
using Settings;
using Syncfusion.Grouping;
using Syncfusion.GridHelperClasses;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using zlib;
using brasavel.IxnomexEHFParserWrapper;

namespace brasavel
{
    public partial class JournalControl : UserControl
    {
        /// <summary>
        /// Chooses which colour dialog SetColorButton_Click opens: OrionSetColorRowsForm when true,
        /// SetColorRowsForm otherwise. The constructor sets it to false, so callers switch it on
        /// after construction.
        /// </summary>
        public bool IsEHF { get; set; }
        
        #region -- properties --

        /// <summary>
        /// Exposes the designer-created grid so callers can bind data and attach the
        /// QueryCellStyleInfo and QueryCoveredRange handlers defined below.
        /// </summary>
        public GridGroupingControl GroupingGrid
        {
            get { return gridGroupingControl; }
        }

        /// <summary>
        /// Holds the row colours shared by the style handlers, the colour dialogs and the colour
        /// serialize methods. Replacing it, as the dialog and DeserializeColorsSetting do, takes
        /// effect only on the next repaint, which is why both call Refresh afterwards.
        /// </summary>
        public ColoringRows.ColorRows colorRows = new ColoringRows.ColorRows();

        /// <summary>
        /// Шрифт заголовка частей колонок
        /// </summary>
        private Font _fontColumnText = new Font("Times New Roman", 10, FontStyle.Regular);

        #endregion
        /// <summary>
        /// Installs the grid localizer twice: a plain instance before the designer code builds the
        /// child controls, then a configured instance that stays as the global provider afterwards.
        /// </summary>
        public JournalControl()
        {
            // Assigning the provider before InitializeComponent means a localizer is already in
            // place while the designer code creates the grid.
            LocalizationProvider.Provider = new GridLocalizer();
            InitializeComponent();
            // The four SetOptions flags are all set to true, and this instance replaces the
            // earlier one as the global LocalizationProvider.Provider, so it serves every grid
            // created later in the process as well.
            GridLocalizer gl = new GridLocalizer();
            gl.SetOptions(true, true, true, true);
            LocalizationProvider.Provider = gl;
            IsEHF = false;
        }

        /// <summary>
        /// Saves colorRows into the shared colour file under configFileName, keeping the entries of
        /// every other configuration. When the file can't be read the deserializer result is null
        /// and a fresh table is started, so the first save creates the file with a single entry.
        /// </summary>
        public void SerializeColorsSetting(string configFileName)
        {
            // The whole table is read and then written back, so a save for one configuration
            // rewrites the file with all the other configurations' entries unchanged.
            Hashtable hTable = HashTableSerializer.BinaryFormatterDeserialize(Path.Combine(Application.StartupPath, @"Configs\ColoringJournalRows.dat"));
            if (hTable == null)
            {
                Hashtable hTableColor = new Hashtable();
                if (hTableColor.ContainsKey(configFileName))
                {
                    hTableColor.Remove(configFileName);
                    hTableColor.Add(configFileName, colorRows);
                    HashTableSerializer.BinaryFormatterSerialize(hTableColor, Path.Combine(Application.StartupPath, @"Configs\ColoringJournalRows.dat"));
                }
                else
                {
                    hTableColor.Add(configFileName, colorRows);
                    HashTableSerializer.BinaryFormatterSerialize(hTableColor, Path.Combine(Application.StartupPath, @"Configs\ColoringJournalRows.dat"));
                }
            }
            else
            {
                // Hashtable.Add throws on a duplicate key, so an existing entry is removed before
                // the current colours are added; the effect is a replace.
                if (hTable.ContainsKey(configFileName))
                {
                    hTable.Remove(configFileName);
                    hTable.Add(configFileName, colorRows);
                    HashTableSerializer.BinaryFormatterSerialize(hTable, Path.Combine(Application.StartupPath, @"Configs\ColoringJournalRows.dat"));
                }
                else
                {
                    hTable.Add(configFileName, colorRows);
                    HashTableSerializer.BinaryFormatterSerialize(hTable, Path.Combine(Application.StartupPath, @"Configs\ColoringJournalRows.dat"));
                }
            }
        }

        /// <summary>
        /// Loads the colours stored for configFileName and falls back to a new ColorRows when the
        /// file is missing, empty, has no entry for that name, or holds an object of another type
        /// there. In every case colorRows is replaced and the grid is repainted.
        /// </summary>
        public void DeserializeColorsSetting(string configFileName)
        {
            ColorRows colors = new ColorRows();
            Hashtable hTable = HashTableSerializer.BinaryFormatterDeserialize(Path.Combine(Application.StartupPath, @"Configs\ColoringJournalRows.dat"));
            if (hTable != null)
            {
                if (hTable.Count != 0)
                {
                    // A Hashtable indexer returns null for a missing key, and the is test is false
                    // for null, so an unknown configuration name keeps the default colours instead
                    // of throwing.
                    if (hTable[configFileName] is ColorRows)
                    {
                        colors = hTable[configFileName] as ColorRows;
                    }
                }
            }
            // Assigning and then refreshing makes the style handlers repaint every visible cell
            // with the loaded colours.
            colorRows = colors;
            gridGroupingControl.Refresh();
        }

        /// <summary>
        /// Saves the current visible columns in display order, each as a pair of column name and
        /// width text, under configFileName in the visible-columns file. For example, visible
        /// columns "№" at width 50 and a date column at width 107 are stored as two arrays in that
        /// order, and the list order later drives the reordering in
        /// DeserializeJournalVisibleColumns.
        /// </summary>
        public void SerializeJournalVisibleColumns(string configFileName)
        {
            Hashtable hTable = HashTableSerializer.BinaryFormatterDeserialize(Path.Combine(Application.StartupPath, @"Configs\JournalVisibleColumns.dat"));
            if (hTable == null)
            {
                Hashtable hTableVisibleColumns = new Hashtable();
                List<string[]> lstVisibleColumns = new List<string[]>();
                // The width is read from the full column descriptor looked up by the visible
                // column's name and stored as text; the reader turns it back into a number with
                // Convert.ToInt32.
                for (int i = 0; i < gridGroupingControl.TableDescriptor.VisibleColumns.Count; i++)
                {
                    GridVisibleColumnDescriptor column = gridGroupingControl.TableDescriptor.VisibleColumns[i];
                    string columnWidth = gridGroupingControl.TableDescriptor.Columns[column.Name].Width.ToString();
                    lstVisibleColumns.Add(new[] { column.Name, columnWidth });
                }
                // As in SerializeColorsSetting, an existing key is removed before Add so that
                // saving the same configuration again replaces its entry instead of throwing.
                if (hTableVisibleColumns.ContainsKey(configFileName))
                {
                    hTableVisibleColumns.Remove(configFileName);
                    hTableVisibleColumns.Add(configFileName, lstVisibleColumns);
                    HashTableSerializer.BinaryFormatterSerialize(hTableVisibleColumns, Path.Combine(Application.StartupPath, @"Configs\JournalVisibleColumns.dat"));
                }
                else
                {
                    hTableVisibleColumns.Add(configFileName, lstVisibleColumns);
                    HashTableSerializer.BinaryFormatterSerialize(hTableVisibleColumns, Path.Combine(Application.StartupPath, @"Configs\JournalVisibleColumns.dat"));
                }
            }
            else
            {
                // Same list-building as the branch above, here merged into the table read from
                // disk so that other configurations' entries are kept.
                List<string[]> lstVisibleColumns = new List<string[]>();
                for (int i = 0; i < gridGroupingControl.TableDescriptor.VisibleColumns.Count; i++)
                {
                    GridVisibleColumnDescriptor column = gridGroupingControl.TableDescriptor.VisibleColumns[i];
                    string columnWidth = gridGroupingControl.TableDescriptor.Columns[column.Name].Width.ToString();
                    lstVisibleColumns.Add(new[] { column.Name, columnWidth });
                }
                if (hTable.ContainsKey(configFileName))
                {
                    hTable.Remove(configFileName);
                    hTable.Add(configFileName, lstVisibleColumns);
                    HashTableSerializer.BinaryFormatterSerialize(hTable, Path.Combine(Application.StartupPath, @"Configs\JournalVisibleColumns.dat"));
                }
                else
                {
                    hTable.Add(configFileName, lstVisibleColumns);
                    HashTableSerializer.BinaryFormatterSerialize(hTable, Path.Combine(Application.StartupPath, @"Configs\JournalVisibleColumns.dat"));
                }
            }             
        }

        /// <summary>
        /// Restores the saved column set in three passes: it collects the saved names, then applies
        /// the saved widths and hides visible columns missing from the saved list, then moves each
        /// remaining column to its saved position. Nothing happens when the file, the table or the
        /// entry for configFileName is missing. The saved list is changed in memory during the last
        /// pass, but it is never written back.
        /// </summary>
        public void DeserializeJournalVisibleColumns(string configFileName)
        {
            Hashtable hTable = HashTableSerializer.BinaryFormatterDeserialize(Path.Combine(Application.StartupPath, @"Configs\JournalVisibleColumns.dat"));
            if (hTable != null)
            {
                if (hTable.Count != 0)
                {
                    if (hTable[configFileName] is List<string[]>)
                    {
                        List<string[]> columns = (hTable[configFileName] as List<string[]>);

                        // Names only, used by the removal test below to decide whether a currently
                        // visible column was part of the saved layout.
                        List<string> columnNames = new List<string>();
                        foreach (string[] column in columns)
                        {
                            columnNames.Add(column[0]);
                        }

                        // First pass: for each visible column, the inner loop reapplies every
                        // saved width and, when this visible column isn't in the saved list,
                        // removes it and starts the outer scan again.
                        for (int i = 0; i < gridGroupingControl.TableDescriptor.VisibleColumns.Count; i++)
                        {
                            GridVisibleColumnDescriptor column = gridGroupingControl.TableDescriptor.VisibleColumns[i];

                            for (int z = 0; z < columns.Count; z++)
                            {
                                // A saved entry can name a column that no longer exists or hold
                                // width text that isn't a number; either way the exception is
                                // swallowed and that width is skipped, so one bad entry doesn't
                                // stop the rest from loading.
                                try
                                {
                                    string columnName = columns[z][0];
                                    gridGroupingControl.TableDescriptor.Columns[columnName].Width = Convert.ToInt32(columns[z][1]);
                                }
                                catch (Exception)
                                {
                                    // ignored
                                }

                                // The date/time column and the "№" column are never hidden here,
                                // even when the saved layout lacks them, so both stay visible
                                // under every configuration.
                                if (!columnNames.Contains(column.Name))
                                {
                                    if (column.Name != FileImageStrings.ColumnName_DateTime && column.Name != "№")
                                    {
                                        gridGroupingControl.TableDescriptor.VisibleColumns.Remove(column.Name);
                                        // Removal shifts the later visible columns down, so the
                                        // outer scan starts over; because the loop increments i
                                        // afterwards, the next column it checks is at index 1.
                                        i = 0;
                                        break;
                                    }
                                }
                            }
                        }

                        // Second pass: for each visible column, it finds the saved entry with the
                        // same name and moves the column to that entry's index. Example with saved
                        // order A, B, C and visible order B, A, C: at i = 0, B matches z = 1, so
                        // Move(0, 1) gives A, B, C and B's saved name is blanked; the scan then
                        // goes on from i = 1, where B finds no match, and at i = 2, C matches z =
                        // 2, which is its own position, so it stays.
                        for (int i = 0; i < gridGroupingControl.TableDescriptor.VisibleColumns.Count; i++)
                        {
                            GridVisibleColumnDescriptor column = gridGroupingControl.TableDescriptor.VisibleColumns[i];
                            for (int z = 0; z < columns.Count; z++)
                            {
                                string columnName = columns[z][0];
                                // A column already at its saved index (z == i) is left in place;
                                // only columns at other positions are moved.
                                if (column.Name == columnName && !(z == i))
                                {
                                    try
                                    {
                                        // Move can fail, for instance when the saved index is past
                                        // the current visible count because the saved list is
                                        // longer; the failure is swallowed and that entry is still
                                        // marked as used below.
                                        gridGroupingControl.TableDescriptor.VisibleColumns.Move(i, z);
                                    }
                                    catch
                                    {
                                    }
                                    // Blanking the saved name marks the entry as used, so the
                                    // restarted scan can't match and move the same column again,
                                    // which would otherwise keep the loop going forever.
                                    columns[z][0] = "";
                                    i = 0;
                                    break;
                                }
                            }
                        }
                    }   
                }
            }
        }

        /// <summary>
        /// Opens a modal colour dialog on a copy of the current settings, picked by IsEHF, and
        /// adopts the edited colours only when the dialog closes with OK; a cancelled dialog leaves
        /// colorRows and the grid untouched.
        /// </summary>
        private void SetColorButton_Click(object sender, EventArgs e)
        {
            if (IsEHF)
            {
                OrionSetColorRowsForm setColors = new ColoringRows.OrionSetColorRowsForm(colorRows);
                setColors.ShowDialog();
                // The dialog's ColorRows becomes the shared colour set, and Refresh makes the
                // style handlers repaint with it.
                if (setColors.DialogResult == DialogResult.OK)
                {
                    colorRows = setColors.ColorRows;
                    gridGroupingControl.Refresh();
                }
            }
            else
            {
                SetColorRowsForm setColors = new SetColorRowsForm(colorRows);
                setColors.ShowDialog();
                if (setColors.DialogResult == DialogResult.OK)
                {
                    colorRows = setColors.ColorRows;
                    gridGroupingControl.Refresh();
                }
            }
        }

        /// <summary>
        /// Lets the user save a text extract of the project's source file. The default file name is
        /// built from four header fields of pBlock, and the output is blocks 0 and 2 returned by
        /// ImageTools.ReadBloks, joined by fixed separators. Nothing happens when pBlock is null or
        /// when the dialog is cancelled.
        /// </summary>
        public void SaveJournalToFile(string saveFileDirectory, ProjectBlock pBlock, IxnomexEHFParserWrapper.ARHIVE_INFO aInfo)
        {
            if (pBlock != null)
            {
                // Concatenates the fixed prefix with the place, node, hole and serial-number
                // header fields, each after its own label, to form the suggested ".ARH" file name.
                string arhFileName = "Уставки М-е" + pBlock.ImHead.Place +
                    " Куст" + pBlock.ImHead.Node +
                    " Скв" + pBlock.ImHead.Hole +
                    " СУ№" + pBlock.ImHead.SerialNum;
                string filePath = pBlock.FileName;

                SaveFileDialog save = new SaveFileDialog();
                save.Filter = "(*.ARH)|*.ARH";
                save.FileName = "";
                save.FileName = arhFileName + ".ARH";
                if (save.ShowDialog() == DialogResult.OK)
                {
                    List<string> BlokInfo;
                    // Block data comes from the file pBlock was loaded from, not from the grid
                    // contents. The stream is closed before anything is written.
                    using (Stream s = File.OpenRead(filePath))
                    {
                        BlokInfo = ImageTools.ReadBloks(s);
                    }

                    // The result is block 0, then ":.:", then block 2, then ".:" twice; for blocks
                    // "A", "B" and "C" the file holds "A:.:C.:.:". ReadBloks has to return at
                    // least three entries, or the index 2 access throws.
                    StringBuilder file = new StringBuilder();

                    file.Append(BlokInfo[0]);
                    file.Append(":.:");
                    file.Append(BlokInfo[2]);

                    // для формирования подачи в выходном журнале
                    file.Append(".:");
                    file.Append(".:");

                    StreamWriter writer = new StreamWriter(save.FileName);
                    writer.Write(file);
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Colours each record cell by the IDR_Record value of the VValueJ stored in the record's
        /// third column. Values 1 to 9 each pick one background colour from colorRows, and any
        /// other value sets only the text colour. Cells in rows 3 and above, columns past the
        /// column count and cells that aren't record fields keep their default style.
        /// </summary>
        public void GridGroupingForMixed_QueryCellStyleInfo_IxnomexARH(object sender, Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventArgs e)
        {
            // The first four display rows, indexes 0 to 3, aren't mapped to records here; row 4
            // maps to FilteredRecords[0], and row 10 maps to FilteredRecords[6].
            if ((e.TableCellIdentity as GridStyleInfoIdentity).RowIndex > 3)
            {
                // Column indexes greater than the descriptor's column count have no data column
                // behind them, so they are left alone.
                if (!((e.TableCellIdentity as GridStyleInfoIdentity).ColIndex > GroupingGrid.TableDescriptor.Columns.Count))
                {
                    if (e.TableCellIdentity.TableCellType == GridTableCellType.RecordFieldCell ||
                        e.TableCellIdentity.TableCellType == GridTableCellType.AlternateRecordFieldCell)
                    {
                        // Subtracting 4 turns the display row into a position in the filtered
                        // record list, which follows the current filter and sort.
                        Record record = GroupingGrid.Table.FilteredRecords[(e.TableCellIdentity as GridStyleInfoIdentity).RowIndex - 4];
                        // The value always comes from the third descriptor column, whichever
                        // column is being drawn, so every cell of a record gets the same colour
                        // and the whole row is coloured as one.
                        string name = GroupingGrid.TableDescriptor.Columns[2].Name;
                        VValueJ value = record.GetValue(name) as VValueJ;
                        if (value != null)
                        {
                            // The text colour is set for every record that has a VValueJ, even
                            // when no background case below matches.
                            e.Style.TextColor = colorRows.TextColor;
                            // The checks are independent ifs, but each value matches at most one
                            // of them, so exactly one background is set for values 1 to 9.
                            if (value.IDR_Record == 1)
                            {
                                e.Style.BackColor = colorRows.WriteMeasuresColor;
                            }
                            if (value.IDR_Record == 2)
                            {
                                e.Style.BackColor = colorRows.ChangeRemoteSettingColor;
                            }
                            if (value.IDR_Record == 3)
                            {
                                e.Style.BackColor = colorRows.ChangOperatorSettingColor;
                            }
                            if (value.IDR_Record == 4)
                            {
                                e.Style.BackColor = colorRows.SystemMessagesColor;
                            }
                            if (value.IDR_Record == 5)
                            {
                                e.Style.BackColor = colorRows.LaunchesColor;
                            }
                            if (value.IDR_Record == 6)
                            {
                                e.Style.BackColor = colorRows.ShutdownsColor;
                            }
                            if (value.IDR_Record == 7)
                            {
                                e.Style.BackColor = colorRows.NoStartSUMessagesColor;
                            }
                            if (value.IDR_Record == 8)
                            {
                                e.Style.BackColor = colorRows.PowerOnColor;
                            }
                            if (value.IDR_Record == 9)
                            {
                                e.Style.BackColor = colorRows.PowerOffColor;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Merges a record row from grid column 3 through the last visible column when the VValueJ
        /// in the queried cell has FirstSpan equal to 3. Setting Handled tells the grid to use the
        /// returned range.
        /// </summary>
        public void GridGroupingForMixed_QueryCoveredRange_IxnomexARH(object sender, Syncfusion.Windows.Forms.Grid.Grouping.GridTableQueryCoveredRangeEventArgs e)
        {
            // Only data rows below the first four and columns from 3 onward can start a merge; the
            // first two columns always keep their own cells.
            if (e.ColIndex >= 3 && e.RowIndex > 3)
            {
                if (!(e.ColIndex > e.Table.TableDescriptor.VisibleColumns.Count))
                {
                    // Here the record comes from DisplayElements at the raw row index, whereas the
                    // style handler indexes FilteredRecords with RowIndex - 4.
                    Element element = e.Table.DisplayElements[e.RowIndex];
                    Record record = element.GetRecord();
                    // Grid column indexes start at 1 where descriptor indexes start at 0, so grid
                    // column 3 reads descriptor column 2.
                    string name = e.Table.TableDescriptor.Columns[e.ColIndex - 1].Name;
                    VValueJ value = record.GetValue(name) as VValueJ;
                    if (value != null)
                    {
                        // Only a span starting at column 3 is honoured; other FirstSpan values
                        // leave the cell unmerged.
                        if (value.FirstSpan == 3)
                        {
                            if (e.ColIndex >= value.FirstSpan && e.RowIndex > 3)
                            {
                                if (!(e.ColIndex > e.Table.TableDescriptor.VisibleColumns.Count))
                                {
                                    // For row 10 with 8 visible columns, queried at column 5, the
                                    // covered range becomes row 10, columns 3 to 8, so every cell
                                    // in that part of the row reports the same merged block.
                                    e.Range = GridRangeInfo.Cells(e.RowIndex, (int)value.FirstSpan, e.RowIndex, e.Table.TableDescriptor.VisibleColumns.Count);
                                    e.Handled = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Like the Ixnomex style handler, but a background is applied only when both the
        /// IDR_Record value (1 to 4) and the record's stored ColorArgb match a fixed HTML colour,
        /// and values 5 to 9 aren't handled. A record whose stored colour differs keeps the default
        /// background while still getting the text colour.
        /// </summary>
        public void GridGroupingForMixed_QueryCellStyleInfo_OrionARH(object sender, Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventArgs e)
        {
            if ((e.TableCellIdentity as GridStyleInfoIdentity).RowIndex > 3)
            {
                if (!((e.TableCellIdentity as GridStyleInfoIdentity).ColIndex > GroupingGrid.TableDescriptor.Columns.Count))
                {
                    if (e.TableCellIdentity.TableCellType == GridTableCellType.RecordFieldCell ||
                        e.TableCellIdentity.TableCellType == GridTableCellType.AlternateRecordFieldCell)
                    {
                        Record record = GroupingGrid.Table.FilteredRecords[(e.TableCellIdentity as GridStyleInfoIdentity).RowIndex - 4];
                        string name = GroupingGrid.TableDescriptor.Columns[2].Name;
                        VValueJ value = record.GetValue(name) as VValueJ;
                        if (value != null)
                        {
                            e.Style.TextColor = colorRows.TextColor;
                            // ColorArgb is compared with the ARGB value of the parsed HTML colour,
                            // so both are integers in the same form; only the pairing of code and
                            // stored colour listed in each test chooses a colour.
                            if (value.IDR_Record == 1 && value.ColorArgb == ColorTranslator.FromHtml("#800000").ToArgb())
                            {
                                e.Style.BackColor = colorRows.WriteMeasuresColor;
                            }
                            if (value.IDR_Record == 2 && value.ColorArgb == ColorTranslator.FromHtml("#ffff00").ToArgb())
                            {
                                e.Style.BackColor = colorRows.ChangeRemoteSettingColor;
                            }
                            if (value.IDR_Record == 3 && value.ColorArgb == ColorTranslator.FromHtml("#000080").ToArgb())
                            {
                                e.Style.BackColor = colorRows.ChangOperatorSettingColor;
                            }
                            if (value.IDR_Record == 4 && value.ColorArgb == ColorTranslator.FromHtml("#800080").ToArgb())
                            {
                                e.Style.BackColor = colorRows.SystemMessagesColor;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same merging rule as the Ixnomex handler, with one more condition: a value whose
        /// LastSpan is also 3 is not merged, so it stays a single cell in column 3.
        /// </summary>
        public void GridGroupingForMixed_QueryCoveredRange_OrionARH(object sender, Syncfusion.Windows.Forms.Grid.Grouping.GridTableQueryCoveredRangeEventArgs e)
        {
            if (e.ColIndex >= 3 && e.RowIndex > 3)
            {
                if (!(e.ColIndex > e.Table.TableDescriptor.VisibleColumns.Count))
                {
                    Element element = e.Table.DisplayElements[e.RowIndex];
                    Record record = element.GetRecord();
                    string name = e.Table.TableDescriptor.Columns[e.ColIndex - 1].Name;
                    VValueJ value = record.GetValue(name) as VValueJ;
                    if (value != null)
                    {
                        // FirstSpan 3 with a LastSpan other than 3 is the only case merged here;
                        // the range always runs to the last visible column, whatever LastSpan
                        // holds.
                        if (value.FirstSpan == 3 && value.LastSpan != 3)
                        {
                            if (e.ColIndex >= value.FirstSpan && e.RowIndex > 3)
                            {
                                if (!(e.ColIndex > e.Table.TableDescriptor.VisibleColumns.Count))
                                {
                                    e.Range = GridRangeInfo.Cells(e.RowIndex, (int)value.FirstSpan, e.RowIndex, e.Table.TableDescriptor.VisibleColumns.Count);
                                    e.Handled = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the latest filter choice in the table caption as "header: selected text"; for
        /// header "Column A" and choice "5" the caption reads "Column A: 5". Only the last change
        /// is shown, because each call replaces the caption.
        /// </summary>
        public void gridGroupingControl_FilterBarSelectedItemChanged(object sender, Syncfusion.Windows.Forms.Grid.Grouping.FilterBarSelectedItemChangedEventArgs e)
        {
            string columnName = e.Column.HeaderText;
            string filterName = e.SelectedText.ToString();
            this.gridGroupingControl.TopLevelGroupOptions.CaptionText = columnName + ": " + filterName;
        }

        /// <summary>
        /// Replaces the grid's own field chooser with a modal FieldChooserForm centred on its
        /// parent and disposed on close.
        /// </summary>
        private void GridGroupingForMixed_FieldChooserShowing(object sender, FieldChooserShowingEventArgs e)
        {
            using (FieldChooserForm fieldChooserForm = new FieldChooserForm((GridGroupingControl)sender))
            {
                fieldChooserForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                fieldChooserForm.ShowDialog();
            }

            // Cancelling the event after the custom form closes stops the grid from opening its
            // built-in chooser as well.
            e.Cancel = true;
        }

        /// <summary>
        /// Opens the same field chooser form from the toolbar button, bound to this control's grid.
        /// </summary>
        private void btnShowFieldChooserForm_Click(object sender, EventArgs e)
        {
            FieldChooserForm fieldChooserForm = new FieldChooserForm(gridGroupingControl);
            fieldChooserForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            fieldChooserForm.ShowDialog();
        }

        /// <summary>
        /// Clears the record selection whenever a cell becomes current, so activating a cell never
        /// leaves earlier selected records highlighted.
        /// </summary>
        public void TableControl_CurrentCellActivating(object sender, GridCurrentCellActivatingEventArgs e)
        {
            gridGroupingControl.Table.SelectedRecords.Clear();
        }

        /// <summary>
        /// Configures the grid for the Ixnomex layout: fixed widths and alignment for the first
        /// three columns, a caption and filter bar, the custom filter cell, performance options and
        /// an ascending sort on the first two columns. Columns 0 to 2 must already exist, so the
        /// data source has to be bound first. Each call subscribes the filter and field chooser
        /// handlers again, so a second call makes them run twice per event.
        /// </summary>
        public void InitGroupingGridForMixedJournal_IxnomexARH()
        {
            gridGroupingControl.Dock = DockStyle.Fill;

            gridGroupingControl.Appearance.ColumnHeaderCell.WrapText = true;
            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.RecordFieldCell.AutoSize = true;
            // Only columns 0 to 2 get fixed sizes and alignment; column 1 is forced to a string
            // cell type, so its values are shown as text.
            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            gridGroupingControl.TableDescriptor.Columns[0].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;
            gridGroupingControl.TableDescriptor.Columns[1].Width = 107;
            gridGroupingControl.TableDescriptor.Columns[2].Width = 82;
            gridGroupingControl.TableOptions.ColumnHeaderRowHeight = 25;
            gridGroupingControl.TableOptions.RecordRowHeight = 22;
            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "";
            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = Color.AliceBlue;
            // The caption made visible just above is filled by this handler with the active
            // filter.
            gridGroupingControl.FilterBarSelectedItemChanged += new Syncfusion.Windows.Forms.Grid.Grouping.FilterBarSelectedItemChangedEventHandler(gridGroupingControl_FilterBarSelectedItemChanged);

            // Virtual mode and pass-through sort are enabled together with disabled value caching,
            // so the engine works on the source list directly instead of holding copies of record
            // values.
            gridGroupingControl.OptimizeFilterPerformance = true;
            gridGroupingControl.AllowOptimizeLoadTime = true;
            gridGroupingControl.InvalidateAllWhenListChanged = false;
            gridGroupingControl.AllowedOptimizations = EngineOptimizations.VirtualMode | EngineOptimizations.PassThroughSort;
            gridGroupingControl.CounterLogic = EngineCounters.All;
            gridGroupingControl.CacheRecordValues = false;

            // Enables the usage of approximate CellSize when calculating the MaxColumnWidth. 
            // May increase performance but also adverstely affect the sizing of columns.
            gridGroupingControl.UseDefaultsForFasterDrawing = true;

            gridGroupingControl.TableDescriptor.AllowCalculateMaxColumnWidth = false;

            // Column length estimates look only at the first 20 records, which goes with the
            // max-width calculation being switched off above.
            gridGroupingControl.TableOptions.ColumnsMaxLengthStrategy = GridColumnsMaxLengthStrategy.FirstNRecords;
            gridGroupingControl.TableOptions.ColumnsMaxLengthFirstNRecords = 20;
            gridGroupingControl.InsertRemoveBehavior = GridListChangedInsertRemoveBehavior.ScrollWithImmediateUpdate;
            gridGroupingControl.SortPositionChangedBehavior = GridListChangedInsertRemoveBehavior.ScrollWithImmediateUpdate;
            gridGroupingControl.SortPositionChangedBehaviorWithEndEdit = GridListChangedInsertRemoveBehavior.ScrollWithImmediateUpdate;
            gridGroupingControl.UpdateDisplayFrequency = 500;
            gridGroupingControl.BlinkTime = 3000;
            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            gridGroupingControl.TableOptions.AllowDragColumns = true;
            gridGroupingControl.TableOptions.AllowSortColumns = true;
            // The grid sorts by the first column, then by the second, both ascending; the columns
            // are passed by their header text.
            gridGroupingControl.TableDescriptor.SortedColumns.Add(gridGroupingControl.TableDescriptor.Columns[0].HeaderText, ListSortDirection.Ascending);
            gridGroupingControl.TableDescriptor.SortedColumns.Add(gridGroupingControl.TableDescriptor.Columns[1].HeaderText, ListSortDirection.Ascending);

            gridGroupingControl.TableOptions.AllowSelection = GridSelectionFlags.Any;
            gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.UseTableCoveredCellStyleInfo;
            gridGroupingControl.TableOptions.ListBoxSelectionMode = SelectionMode.One;

            gridGroupingControl.TableModel.Options.RefreshCurrentCellBehavior = GridRefreshCurrentCellBehavior.NoClear;
            gridGroupingControl.TableModel.Options.ShowCurrentCellBorderBehavior = GridShowCurrentCellBorder.GrayWhenLostFocus;

            // turn off showing cell buttons while editing (for example "Browse All", "Browse Calendar" and "Browse Currency")
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;
            // Registers a custom filter bar cell model under the key "MyFilterCell" and points the
            // filter bar cells at that key; the same grid is handed to the filter model and the
            // filter toolbar so both act on this grid's filters.
            CustomFilterCellModel filtercellmodel = new CustomFilterCellModel(this.gridGroupingControl.TableModel);
            filtercellmodel.GroupingGrid = gridGroupingControl;
            filterButtonsToolStrip.GroupingGrid = gridGroupingControl;
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", filtercellmodel);
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";

            // Filtering is switched on for every column that exists when this runs; columns added
            // later aren't covered.
            for (int col = 0; col < gridGroupingControl.TableDescriptor.Columns.Count; col++)
            {
                Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor columnDescriptor = gridGroupingControl.TableDescriptor.Columns[col];
                columnDescriptor.AllowFilter = true;
            }
            Syncfusion.GridHelperClasses.FieldChooser fc = new Syncfusion.GridHelperClasses.FieldChooser(gridGroupingControl);
            // The FieldChooser helper is created on the grid, and the FieldChooserShowing
            // subscription routes its opening to the custom form.
            gridGroupingControl.FieldChooserShowing += new Syncfusion.Windows.Forms.Grid.FieldChooserShowingEventHandler(GridGroupingForMixed_FieldChooserShowing);
        }

        /// <summary>
        /// Wires the loading animator to the table control while records are being categorized;
        /// gridGroupingControl_CategorizedRecords removes it once they are done.
        /// </summary>
        private void gridGroupingControl_CategorizingRecords(object sender, Syncfusion.Grouping.TableEventArgs e)
        {
            LoadingAnimator.Wire(gridGroupingControl.TableControl);
            
        }

        /// <summary>
        /// Ends the animation started when categorizing began.
        /// </summary>
        private void gridGroupingControl_CategorizedRecords(object sender, Syncfusion.Grouping.TableEventArgs e)
        {
            LoadingAnimator.UnWire(gridGroupingControl.TableControl);
        }

        /// <summary>
        /// A change to the record filters starts the animation, because the grid re-categorizes
        /// records after a filter change.
        /// </summary>
        private void RecordFilters_Changed(object sender, Syncfusion.Collections.ListPropertyChangedEventArgs e)
        {
            LoadingAnimator.Wire(gridGroupingControl.TableControl);
        }

        /// <summary>
        /// A second point where the animation is removed, reached when the current cell's text is
        /// initialized.
        /// </summary>
        private void gridGroupingControl_TableControlCurrentCellInitializeControlText(object sender, GridTableControlCurrentCellInitializeControlTextEventArgs e)
        {
            LoadingAnimator.UnWire(gridGroupingControl.TableControl);
        }

        /// <summary>
        /// Configures the grid for the Orion layout. The settings are nearly the same as the
        /// Ixnomex version, but there is no header wrapping, no fixed width for column 2, no preset
        /// sort, and pass-through sort is the only engine optimization. Columns 0 to 2 must exist,
        /// and repeated calls subscribe the handlers again.
        /// </summary>
        public void InitGroupingGridForMixedJournal_OrionARH()
        {
            gridGroupingControl.Dock = DockStyle.Fill;
            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.RecordFieldCell.AutoSize = true;
            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            gridGroupingControl.TableDescriptor.Columns[0].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;
            gridGroupingControl.TableDescriptor.Columns[1].Width = 107;
            gridGroupingControl.TableOptions.ColumnHeaderRowHeight = 25;
            gridGroupingControl.TableOptions.RecordRowHeight = 22;
            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "";
            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = Color.AliceBlue;
            gridGroupingControl.FilterBarSelectedItemChanged += new Syncfusion.Windows.Forms.Grid.Grouping.FilterBarSelectedItemChangedEventHandler(gridGroupingControl_FilterBarSelectedItemChanged);
            gridGroupingControl.OptimizeFilterPerformance = true;
            gridGroupingControl.InvalidateAllWhenListChanged = false;
            // Virtual mode is left out here, unlike the Ixnomex setup, so only the pass-through
            // sort optimization is active.
            gridGroupingControl.AllowedOptimizations = EngineOptimizations.PassThroughSort;
            gridGroupingControl.CounterLogic = EngineCounters.All;
            gridGroupingControl.CacheRecordValues = false;

            // Enables the usage of approximate CellSize when calculating the MaxColumnWidth. 
            // May increase performance but also adverstely affect the sizing of columns.
            gridGroupingControl.UseDefaultsForFasterDrawing = true;

            gridGroupingControl.TableDescriptor.AllowCalculateMaxColumnWidth = false;

            gridGroupingControl.TableOptions.ColumnsMaxLengthStrategy = GridColumnsMaxLengthStrategy.FirstNRecords;
            gridGroupingControl.TableOptions.ColumnsMaxLengthFirstNRecords = 20;
            gridGroupingControl.AllowOptimizeLoadTime = true;
            gridGroupingControl.InsertRemoveBehavior = GridListChangedInsertRemoveBehavior.ScrollWithImmediateUpdate;
            gridGroupingControl.SortPositionChangedBehavior = GridListChangedInsertRemoveBehavior.ScrollWithImmediateUpdate;
            gridGroupingControl.SortPositionChangedBehaviorWithEndEdit = GridListChangedInsertRemoveBehavior.ScrollWithImmediateUpdate;
            gridGroupingControl.UpdateDisplayFrequency = 500;
            gridGroupingControl.BlinkTime = 3000;
            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            gridGroupingControl.TableOptions.AllowDragColumns = true;
            gridGroupingControl.TableOptions.AllowSortColumns = true;
            gridGroupingControl.TableOptions.AllowSelection = GridSelectionFlags.Any;
            gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.UseTableCoveredCellStyleInfo;
            gridGroupingControl.TableOptions.ListBoxSelectionMode = SelectionMode.One;

            gridGroupingControl.TableModel.Options.RefreshCurrentCellBehavior = GridRefreshCurrentCellBehavior.NoClear;
            gridGroupingControl.TableModel.Options.ShowCurrentCellBorderBehavior = GridShowCurrentCellBorder.GrayWhenLostFocus;

            // turn off showing cell buttons while editing (for example "Browse All", "Browse Calendar" and "Browse Currency")
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;
            CustomFilterCellModel filtercellmodel = new CustomFilterCellModel(this.gridGroupingControl.TableModel);
            filtercellmodel.GroupingGrid = gridGroupingControl;
            filterButtonsToolStrip.GroupingGrid = gridGroupingControl;
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", filtercellmodel);
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";

            for (int col = 0; col < gridGroupingControl.TableDescriptor.Columns.Count; col++)
            {
                Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor columnDescriptor = gridGroupingControl.TableDescriptor.Columns[col];
                columnDescriptor.AllowFilter = true;
            }
            Syncfusion.GridHelperClasses.FieldChooser fc = new Syncfusion.GridHelperClasses.FieldChooser(gridGroupingControl);
            gridGroupingControl.FieldChooserShowing += new Syncfusion.Windows.Forms.Grid.FieldChooserShowingEventHandler(GridGroupingForMixed_FieldChooserShowing);
        }

        /// <summary>
        /// Configures the grid for the Talneza layout and then builds its stacked headers. It needs
        /// at least six columns and sets widths from both ends of the column list. It sorts by the
        /// column named by the literal, and it must run after the data source is bound, because the
        /// header builders read the column names and the column count.
        /// </summary>
        public void InitGroupingGridForMixedTalnezaJournal_OrionARH()
        {
            gridGroupingControl.Dock = DockStyle.Fill;
            gridGroupingControl.VerticalScrollTips = true;
            // Widths are set from the front (columns 0 to 5) and then from the end (Count - 4 to
            // Count - 2); with few columns both ranges can hit the same column, and the later
            // assignment wins.
            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            gridGroupingControl.TableDescriptor.Columns[0].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridGroupingControl.TableDescriptor.Columns[1].Width = 130;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
            gridGroupingControl.TableDescriptor.Columns[2].Width = 120;
            gridGroupingControl.TableDescriptor.Columns[3].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridGroupingControl.TableDescriptor.Columns[3].Width = 60;
            gridGroupingControl.TableDescriptor.Columns[3].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridGroupingControl.TableDescriptor.Columns[4].Width = 70;
            gridGroupingControl.TableDescriptor.Columns[4].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;
            gridGroupingControl.TableDescriptor.Columns[5].Width = 80;
            gridGroupingControl.TableDescriptor.Columns[5].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridGroupingControl.TableDescriptor.Appearance.AnyHeaderCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.TableOptions.ColumnHeaderRowHeight = 32;
            gridGroupingControl.TableOptions.RecordRowHeight = 22;
            // The last column is not given a width here; only the three columns before it are.
            gridGroupingControl.TableDescriptor.Columns[gridGroupingControl.TableDescriptor.Columns.Count - 4].Width = 65;
            gridGroupingControl.TableDescriptor.Columns[gridGroupingControl.TableDescriptor.Columns.Count - 3].Width = 65;
            gridGroupingControl.TableDescriptor.Columns[gridGroupingControl.TableDescriptor.Columns.Count - 2].Width = 70;
            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "";
            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = Color.AliceBlue;
            gridGroupingControl.FilterBarSelectedItemChanged += new Syncfusion.Windows.Forms.Grid.Grouping.FilterBarSelectedItemChangedEventHandler(gridGroupingControl_FilterBarSelectedItemChanged);
            gridGroupingControl.OptimizeFilterPerformance = true;
            gridGroupingControl.InvalidateAllWhenListChanged = false;
            gridGroupingControl.CounterLogic = EngineCounters.All;
            gridGroupingControl.CacheRecordValues = false;

            // Enables the usage of approximate CellSize when calculating the MaxColumnWidth. 
            // May increase performance but also adverstely affect the sizing of columns.
            gridGroupingControl.UseDefaultsForFasterDrawing = true;

            gridGroupingControl.TableDescriptor.AllowCalculateMaxColumnWidth = false;
            gridGroupingControl.TableOptions.ColumnsMaxLengthStrategy = GridColumnsMaxLengthStrategy.FirstNRecords;
            gridGroupingControl.TableOptions.ColumnsMaxLengthFirstNRecords = 10;
            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            gridGroupingControl.TableOptions.AllowDragColumns = true;
            gridGroupingControl.TableOptions.AllowSortColumns = true;
            // The sort is set by a column name literal, so the column with that exact name must
            // exist in the descriptor.
            gridGroupingControl.TableDescriptor.SortedColumns.Add("Дата/Время", ListSortDirection.Ascending);
            gridGroupingControl.TableOptions.AllowSelection = GridSelectionFlags.Any;
            gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.UseTableCoveredCellStyleInfo;
            // turn off showing cell buttons while editing (for example "Browse All", "Browse Calendar" and "Browse Currency")
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;
            CustomFilterCellModel filtercellmodel = new CustomFilterCellModel(this.gridGroupingControl.TableModel);
            filtercellmodel.GroupingGrid = gridGroupingControl;
            filterButtonsToolStrip.GroupingGrid = gridGroupingControl;
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", filtercellmodel);
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";

            for (int col = 0; col < gridGroupingControl.TableDescriptor.Columns.Count; col++)
            {
                Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor columnDescriptor = gridGroupingControl.TableDescriptor.Columns[col];
                columnDescriptor.AllowFilter = true;
            }
            Syncfusion.GridHelperClasses.FieldChooser fc = new Syncfusion.GridHelperClasses.FieldChooser(gridGroupingControl);
            gridGroupingControl.FieldChooserShowing += new Syncfusion.Windows.Forms.Grid.FieldChooserShowingEventHandler(GridGroupingForMixed_FieldChooserShowing);

            // Stacked headers are built last, after the widths and options, and each builder reads
            // the current column list by position.
            CreateTalnezaStackedHeaders();
        }

        /// <summary>
        /// Adds five stacked header rows: a numbering row and a caption row for the event layout,
        /// then a numbering row and a caption row for the parameter layout, then a row that numbers
        /// every column. Each numbering row uses the same column spans as the caption row added
        /// right after it, so a number sits above each caption group.
        /// </summary>
        public void CreateTalnezaStackedHeaders()
        {
            #region -- cells --

            // Each row is built from the columns present now; running this again adds five more
            // rows instead of replacing the existing ones.
            this.gridGroupingControl.TableDescriptor.StackedHeaderRows.Add(CreateNumbersStackedRowForEventNameColumns());
            this.gridGroupingControl.TableDescriptor.StackedHeaderRows.Add(CreateStackedRowForEventNameColumns());
            this.gridGroupingControl.TableDescriptor.StackedHeaderRows.Add(CreateNumbersStackedRowForParameterNameColumns());
            this.gridGroupingControl.TableDescriptor.StackedHeaderRows.Add(CreateStackedRowForParameterNameColumns());

            // The all-columns numbering row is added last and gives each column its own number.
            this.gridGroupingControl.TableDescriptor.StackedHeaderRows.Add(CreateNumbersStackedRowForAllColumns());

            #endregion
        }
        /// <summary>
        /// Builds one single-column header per descriptor column, captioned with its position
        /// counted from 1; for 12 columns the captions are "1" to "12", named gshd_1 to gshd_12.
        /// </summary>
        private GridStackedHeaderRowDescriptor CreateNumbersStackedRowForAllColumns()
        {
            GridStackedHeaderRowDescriptor stackedRow = new GridStackedHeaderRowDescriptor();
            stackedRow.Name = "gshrd_ColumnsNumbersRow_1";
            // The array is sized to the column count, and each slot is filled in the loop, so
            // AddRange receives no empty entries.
            GridStackedHeaderDescriptor[] stackedHeaders = new GridStackedHeaderDescriptor[this.gridGroupingControl.TableDescriptor.Columns.Count];

            for (int i = 0; i < this.gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                GridStackedHeaderVisibleColumnDescriptor columnCell = new GridStackedHeaderVisibleColumnDescriptor();
                columnCell.Name = this.gridGroupingControl.TableDescriptor.Columns[i].Name;
                GridStackedHeaderDescriptor header = new GridStackedHeaderDescriptor();

                // Header names repeat across rows (gshd_1 and so on), but each row holds them in
                // its own collection.
                header.Name = ("gshd_" + (i + 1));
                header.HeaderText = Convert.ToString(i + 1);

                header.VisibleColumns.Add(columnCell);
                stackedHeaders[i] = header;
            }

            stackedRow.Headers.AddRange(stackedHeaders);
            return stackedRow;
        }

        /// <summary>
        /// Numbers the parameter layout in three parts: columns 0 to 5 get "1" to "6", columns 6 to
        /// Count - 5 share one header "7", and the last four columns get "8" to "11". With 14
        /// columns, columns 6 to 9 fall under "7" and columns 10 to 13 are numbered "8" to "11".
        /// With fewer than 10 columns the shared header gets no columns and the last four overlap
        /// the first six.
        /// </summary>
        private GridStackedHeaderRowDescriptor CreateNumbersStackedRowForParameterNameColumns()
        {
            GridStackedHeaderRowDescriptor stackedRow = new GridStackedHeaderRowDescriptor();
            stackedRow.Name = "gshrd_ColumnsNumbersRow_2";
            GridStackedHeaderDescriptor[] stackedHeaders = new GridStackedHeaderDescriptor[6];

            // Assumes at least six columns; fewer make the index lookup throw.
            for (int i = 0; i < 6; i++)
            {
                GridStackedHeaderVisibleColumnDescriptor columnCell = new GridStackedHeaderVisibleColumnDescriptor();
                columnCell.Name = this.gridGroupingControl.TableDescriptor.Columns[i].Name;
                GridStackedHeaderDescriptor header = new GridStackedHeaderDescriptor();

                header.Name = ("gshd_" + (i + 1));
                header.HeaderText = Convert.ToString(i + 1);

                header.VisibleColumns.Add(columnCell);
                stackedHeaders[i] = header;
            }

            GridStackedHeaderDescriptor header_eventsValue = new GridStackedHeaderDescriptor();

            header_eventsValue.Name = "gshd_7";
            header_eventsValue.HeaderText = Convert.ToString("7");
            header_eventsValue.Appearance.ColumnHeaderCell.HorizontalAlignment = GridHorizontalAlignment.Center;
                        
            // The spans here have to match CreateStackedRowForParameterNameColumns, where the same
            // columns 6 to Count - 5 sit under the parameter-name caption.
            for (int i = 6; i < this.gridGroupingControl.TableDescriptor.Columns.Count - 4; i++)
            {
                GridStackedHeaderVisibleColumnDescriptor columnCell = new GridStackedHeaderVisibleColumnDescriptor();
                columnCell.Name = this.gridGroupingControl.TableDescriptor.Columns[i].Name;

                header_eventsValue.VisibleColumns.Add(columnCell);
            }

            GridStackedHeaderDescriptor[] stackedHeaders_lastColumns = new GridStackedHeaderDescriptor[4];
            // Three counters move together: i walks the last four columns, startNum fills array
            // slots 0 to 3, and nameNum runs from 7, so the captions shown are nameNum + 1, from
            // "8" to "11".
            for (int startNum = 0, nameNum = 7, i = this.gridGroupingControl.TableDescriptor.Columns.Count - 4; i < this.gridGroupingControl.TableDescriptor.Columns.Count; i++, startNum++, nameNum++)
            {
                GridStackedHeaderVisibleColumnDescriptor columnCell = new GridStackedHeaderVisibleColumnDescriptor();
                columnCell.Name = this.gridGroupingControl.TableDescriptor.Columns[i].Name;
                GridStackedHeaderDescriptor header = new GridStackedHeaderDescriptor();

                header.Name = ("gshd_" + (nameNum + 1));
                header.HeaderText = Convert.ToString(nameNum + 1);
                header.VisibleColumns.Add(columnCell);
                stackedHeaders_lastColumns[startNum] = header;
            }

            // Headers are added left to right: the six singles, the shared group, then the last
            // four, matching the order of the columns they cover.
            stackedRow.Headers.AddRange(stackedHeaders);
            stackedRow.Headers.Add(header_eventsValue);
            stackedRow.Headers.AddRange(stackedHeaders_lastColumns);
            return stackedRow;
        }
        /// <summary>
        /// Numbers the event layout: columns 0 to 3 get "1" to "4", columns 4 to Count - 2 share
        /// header "5", and the last column gets "6". With 14 columns, columns 4 to 12 fall under
        /// "5" and column 13 is "6". These spans match CreateStackedRowForEventNameColumns.
        /// </summary>
        private GridStackedHeaderRowDescriptor CreateNumbersStackedRowForEventNameColumns()
        {
            GridStackedHeaderRowDescriptor stackedRow = new GridStackedHeaderRowDescriptor();
            stackedRow.Name = "gshrd_ColumnsNumbersRow_3";
            GridStackedHeaderDescriptor[] stackedHeaders = new GridStackedHeaderDescriptor[4];

            for (int i = 0; i < 4; i++)
            {
                GridStackedHeaderVisibleColumnDescriptor columnCell = new GridStackedHeaderVisibleColumnDescriptor();
                columnCell.Name = this.gridGroupingControl.TableDescriptor.Columns[i].Name;
                GridStackedHeaderDescriptor header = new GridStackedHeaderDescriptor();

                header.Name = ("gshd_" + (i + 1));
                header.HeaderText = Convert.ToString(i + 1);

                header.VisibleColumns.Add(columnCell);
                stackedHeaders[i] = header;
            }

            GridStackedHeaderDescriptor header_eventsValue = new GridStackedHeaderDescriptor();

            header_eventsValue.Name = "gshd_5";
            header_eventsValue.HeaderText = Convert.ToString("5");

            header_eventsValue.Appearance.ColumnHeaderCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            
            // The shared span stops one column before the end, because the last column gets its
            // own header below.
            for (int i = 4; i < this.gridGroupingControl.TableDescriptor.Columns.Count - 1; i++)
            {
                GridStackedHeaderVisibleColumnDescriptor columnCell = new GridStackedHeaderVisibleColumnDescriptor();
                columnCell.Name = this.gridGroupingControl.TableDescriptor.Columns[i].Name;

                header_eventsValue.VisibleColumns.Add(columnCell);
            }

            // The last column's header uses a fixed name instead of a numbered one, while its
            // caption is still "6".
            GridStackedHeaderVisibleColumnDescriptor columnCell_1 = new GridStackedHeaderVisibleColumnDescriptor();
            columnCell_1.Name = this.gridGroupingControl.TableDescriptor.Columns[this.gridGroupingControl.TableDescriptor.Columns.Count - 1].Name;
            GridStackedHeaderDescriptor header_1 = new GridStackedHeaderDescriptor();

            header_1.Name = ("gshd_" + "LastColumn");
            header_1.HeaderText = Convert.ToString("6");

            header_1.Appearance.ColumnHeaderCell.HorizontalAlignment = GridHorizontalAlignment.Center;

            header_1.VisibleColumns.Add(columnCell_1);

            stackedRow.Headers.AddRange(stackedHeaders);
            stackedRow.Headers.Add(header_eventsValue);
            stackedRow.Headers.Add(header_1);

            return stackedRow;
        }
        /// <summary>
        /// Captions the parameter layout: each of the first four columns repeats its own header
        /// text, columns 4 and 5 get fixed captions, columns 6 to Count - 5 share the
        /// parameter-name caption, and the last four get fixed captions of their own. With 14
        /// columns, the shared caption covers columns 6 to 9 and the fixed captions cover columns
        /// 10 to 13.
        /// </summary>
        private GridStackedHeaderRowDescriptor CreateStackedRowForParameterNameColumns()
        {
            GridStackedHeaderRowDescriptor stackedRow = new GridStackedHeaderRowDescriptor();
            stackedRow.Name = "gshrd_2";

            string columnname_pervii = this.gridGroupingControl.TableDescriptor.Columns[4].Name;
            // IndexOf on column 4's own name returns 4 as long as the names are unique, so the
            // first group always covers columns 0 to 3.
            int i_pervii = this.gridGroupingControl.TableDescriptor.Columns.IndexOf(columnname_pervii);

            GridStackedHeaderDescriptor[] stackedHeaders_pervii = new GridStackedHeaderDescriptor[i_pervii];

            for (int i = 0; i < i_pervii; i++)
            {
                GridStackedHeaderVisibleColumnDescriptor columnCell = new GridStackedHeaderVisibleColumnDescriptor();
                columnCell.Name = gridGroupingControl.TableDescriptor.Columns[i].Name;
                GridStackedHeaderDescriptor header = new GridStackedHeaderDescriptor();

                // These headers reuse the column's name and header text, so over the first four
                // columns the stacked row repeats the normal captions.
                header.Name = this.gridGroupingControl.TableDescriptor.Columns[i].Name;
                header.HeaderText = this.gridGroupingControl.TableDescriptor.Columns[i].HeaderText;

                header.VisibleColumns.Add(columnCell);
                stackedHeaders_pervii[i] = header;
            }

            // Columns 4 and 5 each get a centred fixed caption instead of their header text.
            GridStackedHeaderDescriptor[] stackedHeaders_second = new GridStackedHeaderDescriptor[2];
            GridStackedHeaderVisibleColumnDescriptor columnCell_second_begin = new GridStackedHeaderVisibleColumnDescriptor();
            columnCell_second_begin.Name = this.gridGroupingControl.TableDescriptor.Columns[4].Name;
            GridStackedHeaderDescriptor header_second_begin = new GridStackedHeaderDescriptor();

            header_second_begin.Name = this.gridGroupingControl.TableDescriptor.Columns[4].Name;
            header_second_begin.HeaderText = "Класс параметра";
            header_second_begin.Appearance.ColumnHeaderCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            header_second_begin.VisibleColumns.Add(columnCell_second_begin);
            stackedHeaders_second[0] = header_second_begin;

            GridStackedHeaderVisibleColumnDescriptor columnCell_second_end = new GridStackedHeaderVisibleColumnDescriptor();
            columnCell_second_end.Name = this.gridGroupingControl.TableDescriptor.Columns[5].Name;
            GridStackedHeaderDescriptor header_second_end = new GridStackedHeaderDescriptor();

            header_second_end.Name = this.gridGroupingControl.TableDescriptor.Columns[5].Name;
            header_second_end.HeaderText = "Адрес ячейки параметра";
            header_second_end.Appearance.ColumnHeaderCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            header_second_end.VisibleColumns.Add(columnCell_second_end);
            stackedHeaders_second[1] = header_second_end;

            // As above, the lookup by name gives Count - 4, the first of the four trailing columns
            // and the end of the shared parameter-name span.
            string columnname_paramName = this.gridGroupingControl.TableDescriptor.Columns[this.gridGroupingControl.TableDescriptor.Columns.Count - 4].Name;
            int i_paramName = this.gridGroupingControl.TableDescriptor.Columns.IndexOf(columnname_paramName);

            GridStackedHeaderDescriptor header_paramName = new GridStackedHeaderDescriptor();

            header_paramName.Name = "Наименование параметра";
            header_paramName.HeaderText = "Наименование параметра";
            header_paramName.Appearance.ColumnHeaderCell.HorizontalAlignment = GridHorizontalAlignment.Left;

            // The loop starts at 6, after the two fixed-caption columns, and stops before the
            // trailing four, so it lines up with the "7" group in the numbering row.
            for (int i = 6; i < i_paramName; i++)
            {
                GridStackedHeaderVisibleColumnDescriptor columnCell = new GridStackedHeaderVisibleColumnDescriptor();
                columnCell.Name = gridGroupingControl.TableDescriptor.Columns[i].Name;

                header_paramName.VisibleColumns.Add(columnCell);
            }    

            // Columns Count - 4 to Count - 2 each get one fixed caption, and the last column gets
            // its own header below; together they match the numbers "8" to "11".
            GridStackedHeaderDescriptor[] stackedHeaders_last = new GridStackedHeaderDescriptor[3];
            GridStackedHeaderVisibleColumnDescriptor columnCell_last_oldValue = new GridStackedHeaderVisibleColumnDescriptor();
            columnCell_last_oldValue.Name = this.gridGroupingControl.TableDescriptor.Columns[this.gridGroupingControl.TableDescriptor.Columns.Count - 4].Name;
            GridStackedHeaderDescriptor header_last_oldValue = new GridStackedHeaderDescriptor();

            header_last_oldValue.Name = this.gridGroupingControl.TableDescriptor.Columns[this.gridGroupingControl.TableDescriptor.Columns.Count - 4].Name;
            header_last_oldValue.HeaderText = "Старое значение";
            header_last_oldValue.VisibleColumns.Add(columnCell_last_oldValue);
            stackedHeaders_last[0] = header_last_oldValue;

            GridStackedHeaderVisibleColumnDescriptor columnCell_last_curValue = new GridStackedHeaderVisibleColumnDescriptor();
            columnCell_last_curValue.Name = this.gridGroupingControl.TableDescriptor.Columns[this.gridGroupingControl.TableDescriptor.Columns.Count - 3].Name;
            GridStackedHeaderDescriptor header_last_curValue = new GridStackedHeaderDescriptor();

            header_last_curValue.Name = this.gridGroupingControl.TableDescriptor.Columns[this.gridGroupingControl.TableDescriptor.Columns.Count - 3].Name;
            header_last_curValue.HeaderText = "Новое значение";
            header_last_curValue.VisibleColumns.Add(columnCell_last_curValue);
            stackedHeaders_last[1] = header_last_curValue;

            GridStackedHeaderVisibleColumnDescriptor columnCell_last_measure = new GridStackedHeaderVisibleColumnDescriptor();
            columnCell_last_measure.Name = this.gridGroupingControl.TableDescriptor.Columns[this.gridGroupingControl.TableDescriptor.Columns.Count - 2].Name;
            GridStackedHeaderDescriptor header_last_measure = new GridStackedHeaderDescriptor();

            header_last_measure.Name = this.gridGroupingControl.TableDescriptor.Columns[this.gridGroupingControl.TableDescriptor.Columns.Count - 2].Name;
            header_last_measure.HeaderText = "Единица измерения";
            header_last_measure.VisibleColumns.Add(columnCell_last_measure);
            stackedHeaders_last[2] = header_last_measure;

            GridStackedHeaderVisibleColumnDescriptor columnCell_last_changes = new GridStackedHeaderVisibleColumnDescriptor();
            columnCell_last_changes.Name = this.gridGroupingControl.TableDescriptor.Columns[this.gridGroupingControl.TableDescriptor.Columns.Count - 1].Name;
            GridStackedHeaderDescriptor header_last_changes = new GridStackedHeaderDescriptor();

            // The last header takes its name from the caption text instead of the column name, so
            // it doesn't clash with the column-named headers in this row.
            header_last_changes.Name = "Вид изменения";
            header_last_changes.HeaderText = "Вид изменения";
            header_last_changes.VisibleColumns.Add(columnCell_last_changes);

            stackedRow.Headers.AddRange(stackedHeaders_pervii);
            stackedRow.Headers.AddRange(stackedHeaders_second);
            stackedRow.Headers.Add(header_paramName);
            stackedRow.Headers.AddRange(stackedHeaders_last);
            stackedRow.Headers.Add(header_last_changes);

            return stackedRow;
        }
        /// <summary>
        /// Captions the event layout: the first four columns repeat their own header text, columns
        /// 4 to Count - 2 share the event-name caption, and the last column gets the event-type
        /// caption. With 14 columns, the shared caption covers columns 4 to 12, the same spans as
        /// numbers "5" and "6" in the row above it.
        /// </summary>
        private GridStackedHeaderRowDescriptor CreateStackedRowForEventNameColumns()
        {
             GridStackedHeaderRowDescriptor stackedRow = new GridStackedHeaderRowDescriptor();
            stackedRow.Name = "gshrd_3";

            string columnname_pervii = this.gridGroupingControl.TableDescriptor.Columns[4].Name;
            // The lookup resolves to index 4 when names are unique, so the leading single headers
            // are columns 0 to 3.
            int i_pervii = this.gridGroupingControl.TableDescriptor.Columns.IndexOf(columnname_pervii);

            GridStackedHeaderDescriptor[] stackedHeaders_pervii = new GridStackedHeaderDescriptor[i_pervii];
            
            for (int i = 0; i < i_pervii; i++)
            {
                GridStackedHeaderVisibleColumnDescriptor columnCell = new GridStackedHeaderVisibleColumnDescriptor();
                columnCell.Name = this.gridGroupingControl.TableDescriptor.Columns[i].Name;
                GridStackedHeaderDescriptor header = new GridStackedHeaderDescriptor();

                header.Name = this.gridGroupingControl.TableDescriptor.Columns[i].Name;
                header.HeaderText = this.gridGroupingControl.TableDescriptor.Columns[i].HeaderText;

                header.VisibleColumns.Add(columnCell);
                stackedHeaders_pervii[i] = header;
            }

            GridStackedHeaderDescriptor header_eventName = new GridStackedHeaderDescriptor();

            header_eventName.Name = "Наименование события";
            header_eventName.HeaderText = "Наименование события";
            header_eventName.Appearance.ColumnHeaderCell.HorizontalAlignment = GridHorizontalAlignment.Left;

            // This span starts at the end of the leading group and stops one before the last
            // column, in step with the "5" group of the event numbering row.
            for (int i = i_pervii; i < this.gridGroupingControl.TableDescriptor.Columns.Count - 1; i++)
            {
                GridStackedHeaderVisibleColumnDescriptor columnCell = new GridStackedHeaderVisibleColumnDescriptor();
                columnCell.Name = this.gridGroupingControl.TableDescriptor.Columns[i].Name;

                header_eventName.VisibleColumns.Add(columnCell);
            }

            // The last column gets its own header, which sits under the number "6".
            GridStackedHeaderVisibleColumnDescriptor columnCell_last = new GridStackedHeaderVisibleColumnDescriptor();
            columnCell_last.Name = this.gridGroupingControl.TableDescriptor.Columns[this.gridGroupingControl.TableDescriptor.Columns.Count - 1].Name;
            GridStackedHeaderDescriptor header_last = new GridStackedHeaderDescriptor();

            header_last.Name = "Вид события";
            header_last.HeaderText = "Вид события";
            header_last.VisibleColumns.Add(columnCell_last);

            stackedRow.Headers.AddRange(stackedHeaders_pervii);
            stackedRow.Headers.Add(header_eventName);
            stackedRow.Headers.Add(header_last);

            return stackedRow;
        }

        /// <summary>
        /// Clears the filter toolbar buttons, the caption set by the filter bar handler and the
        /// grid's record filters together, so all three stay in step after a reset.
        /// </summary>
        private void DeleteAllFilterButtonsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            filterButtonsToolStrip.FBToolStrip.Items.Clear();
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "";
            // Resetting the record filters on the engine's table descriptor shows all records
            // again.
            gridGroupingControl.Engine.TableDescriptor.ResetRecordFilters();
        }

        /// <summary>
        /// Releases the bound data when the grid shows a DataView; with any other data source it
        /// does nothing. Afterwards the grid field is null, so every other member that touches the
        /// grid throws a NullReferenceException, and no further calls may be made on this control.
        /// </summary>
        public void ClearControlMemory()
        {
            // Only a DataView source is handled, because the cleanup reaches the rows through its
            // Table.
            if (gridGroupingControl.DataSource is DataView)
            {
                DataView dw = (DataView)gridGroupingControl.DataSource;
                // The grid is unbound before the rows are cleared, so the grid no longer holds the
                // view while the table is emptied.
                gridGroupingControl.DataSource = null;
                // Only this control's field is set to null; the grid stays in the designer's
                // layout panel as a child control.
                gridGroupingControl = null;
                dw.Table.Clear();
                dw = null;
                // Forces a full garbage collection right away instead of waiting for the runtime
                // to schedule one.
                GC.Collect();
            }
        }
    }
}
