/*
 * Shows an event journal in a GridGroupingControl and keeps its user settings between sessions.
 * The host binds data first, then calls one of the three Init methods, which configure the grid by
 * column position and hook up the filter bar, the custom filter cell and the field chooser. While
 * the grid paints, the QueryCellStyleInfo and QueryCoveredRange handlers read a VValueJ from each
 * record: its type code picks a row colour from the shared colorRows, and its span values merge
 * cells to the last visible column. Colours and the visible-column layout are each stored as one
 * hashtable per file under Configs, keyed by configuration name. Each save reads the whole table,
 * replaces one entry and writes it back. The Talneza initializer ends by building five stacked
 * header rows that group the same columns by position.
 */
using brasavel.ColoringRows;
using image;
using Syncfusion.Collections;
using Syncfusion.GridHelperClasses;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace brasavel
{
	/// <summary>
	/// All public members act on the one grid held in gridGroupingControl, so they assume its data
	/// source and columns are already in place when they are called.
	/// </summary>
	public class JournalControl : UserControl
	{
        /// <summary>
        /// Designer container that owns the context menu strip; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// When true, the colour button opens OrionSetColorRowsForm instead of SetColorRowsForm.
        /// The constructor sets it to false.
        /// </summary>
        public bool IsEHF { get; set; }
        private TableLayoutPanel tableLayoutPanel1;
        private GridGroupingControl gridGroupingControl;
        /// <summary>
        /// Gives host code the grid and gives the style handlers their column bound. It returns
        /// null once ClearControlMemory has run.
        /// </summary>
        public GridGroupingControl GroupingGrid => gridGroupingControl;
        private TableLayoutPanel tableLayoutPanel2;
        private Button SetColorButton;
        /// <summary>
        /// Filter-button toolbar. The designer leaves its GroupingGrid null; the three
        /// initializers assign the grid.
        /// </summary>
        public FilterButtonsControl.FilterButtonsToolStrip filterButtonsToolStrip;
        private ToolStripMenuItem DeleteAllFilterButtonsToolStripMenuItem;
        private ContextMenuStrip FilteredButtonsToolStripContextMenuStrip;
        private Button btnShowFieldChooserForm;
        /// <summary>
        /// Colour set that the QueryCellStyleInfo handlers read on every paint. The colour dialogs
        /// and DeserializeColorsSetting replace it as a whole.
        /// </summary>
        public ColorRows colorRows = new ColorRows();

        private Font _fontColumnText = new Font("Times New Roman", 10f, FontStyle.Regular);

        public JournalControl()
		{
            // Provider is static, so whatever localizer is assigned applies to every Syncfusion
            // grid in the process. This one is in place before InitializeComponent creates the
            // grid.
            LocalizationProvider.Provider = (ILocalizationProvider)new GridLocalizer();
            InitializeComponent();
            // A second localizer gets all four prefix options switched on through SetOptions. It
            // then replaces the first as the process-wide provider.
            GridLocalizer localazer = new GridLocalizer();
            localazer.SetOptions(true, true, true, true);
            LocalizationProvider.Provider = (ILocalizationProvider)localazer;

            // With the default false, the non-Orion colour dialog is used until the host sets the
            // flag.
            this.IsEHF = false;

        }

		/// <summary>
		/// Read-modify-write of the shared colour file. The whole hashtable is loaded, the entry
		/// for configFileName is replaced by the current colorRows object, and the table is written
		/// back, so entries saved for other configurations are kept.
		/// </summary>
		public void SerializeColorsSetting(string configFileName)
        {
            // The path is built from Application.StartupPath, so it does not depend on the current
            // working directory; both this method and DeserializeColorsSetting use the same file.
            var configsHashTable = HashTableSerializer.BinaryFormatterDeserialize(Path.Combine(Application.StartupPath, @"Configs\ColoringJournalRows.dat"));

            // A null read leaves nothing to merge with, so a new table holding only this
            // configuration's colours is written.
            if (configsHashTable == null)
            {
                Hashtable newConfigFile = new Hashtable();
                if (newConfigFile.ContainsKey(configFileName))
                {
                    newConfigFile.Remove(configFileName);
                    newConfigFile.Add(configFileName, colorRows);
                    HashTableSerializer.BinaryFormatterSerialize(newConfigFile, Path.Combine(Application.StartupPath, @"Configs\ColoringJournalRows.dat"));
                }
                else
                {
                    newConfigFile.Add(configFileName, colorRows);
                    HashTableSerializer.BinaryFormatterSerialize(newConfigFile, Path.Combine(Application.StartupPath, @"Configs\ColoringJournalRows.dat"));
                }
            }
            else
            {
                // The old entry is removed before Add because Hashtable.Add throws
                // ArgumentException for a key that is already present.
                if (configsHashTable.ContainsKey(configFileName))
                {
                    configsHashTable.Remove(configFileName);
                    configsHashTable.Add(configFileName, colorRows);
                    HashTableSerializer.BinaryFormatterSerialize(configsHashTable, Path.Combine(Application.StartupPath, @"Configs\ColoringJournalRows.dat"));
                }
                else
                {
                    configsHashTable.Add(configFileName, colorRows);
                    HashTableSerializer.BinaryFormatterSerialize(configsHashTable, Path.Combine(Application.StartupPath, @"Configs\ColoringJournalRows.dat"));
                }
            }
        }

        /// <summary>
        /// Loads the colour set stored for configFileName. If the file cannot be read or is empty,
        /// or holds no ColorRows under that key, the defaults of a new ColorRows are used. A
        /// missing key gives null, which fails the is test.
        /// </summary>
        public void DeserializeColorsSetting(string configFileName)
        {
            ColorRows defaultColorRows = new ColorRows();
            var configsHashTable = HashTableSerializer.BinaryFormatterDeserialize(Path.Combine(Application.StartupPath, @"Configs\ColoringJournalRows.dat"));
            if (configsHashTable != null && configsHashTable.Count != 0 && configsHashTable[configFileName] is ColorRows)
            {
                defaultColorRows = configsHashTable[configFileName] as ColorRows;
            }
            // The field is replaced before Refresh, so the repaint triggered here runs the style
            // handlers with the loaded colours.
            colorRows = defaultColorRows;
            gridGroupingControl.Refresh();
        }

        /// <summary>
        /// Сериализует видимость колонок и их ширину
        /// </summary>
        public void SerializeJournalVisibleColumns(string configFileName)
        {
            // Same read-modify-write pattern as the colour file, but in JournalVisibleColumns.dat.
            // Each entry is a List<string[]> of {column name, width as text} in current visible
            // order, for example {"№","50"} then {"Дата/Время","130"}.
            var configsHashTable = HashTableSerializer.BinaryFormatterDeserialize(Path.Combine(Application.StartupPath, @"Configs\JournalVisibleColumns.dat"));

            if (configsHashTable == null)
            {
                Hashtable newConfigFile = new Hashtable();
                List<string[]> listColumnNameAndWidth = new List<string[]>();
                // Only visible columns are recorded, in display order.
                // DeserializeJournalVisibleColumns later reads a missing name as hidden and the
                // list order as the order to restore. Widths are looked up by name in
                // TableDescriptor.Columns.
                for (int i = 0; i < gridGroupingControl.TableDescriptor.VisibleColumns.Count; i++)
                {
                    GridVisibleColumnDescriptor column = gridGroupingControl.TableDescriptor.VisibleColumns[i];

                    int columWidth = gridGroupingControl.TableDescriptor.Columns[column.Name].Width;
                    string widthColumn = columWidth.ToString();
                    listColumnNameAndWidth.Add(new string[2] { column.Name, widthColumn });
                }

                if (newConfigFile.ContainsKey(configFileName))
                {
                    newConfigFile.Remove(configFileName);
                    newConfigFile.Add(configFileName, listColumnNameAndWidth);
                    HashTableSerializer.BinaryFormatterSerialize(newConfigFile, Path.Combine(Application.StartupPath, @"Configs\JournalVisibleColumns.dat"));
                }
                else
                {
                    newConfigFile.Add(configFileName, listColumnNameAndWidth);
                    HashTableSerializer.BinaryFormatterSerialize(newConfigFile, Path.Combine(Application.StartupPath, @"Configs\JournalVisibleColumns.dat"));
                }


            }
            else
            {
                List<string[]> listColumnNameAndWidth = new List<string[]>();
                for (int i = 0; i < gridGroupingControl.TableDescriptor.VisibleColumns.Count; i++)
                {
                    GridVisibleColumnDescriptor column = gridGroupingControl.TableDescriptor.VisibleColumns[i];

                    int columWidth = gridGroupingControl.TableDescriptor.Columns[column.Name].Width;
                    string widthColumn = columWidth.ToString();
                    listColumnNameAndWidth.Add(new string[2] { column.Name, widthColumn });
                }


                // An existing entry for this configuration is overwritten; all other keys are
                // written back as they were read.
                if (configsHashTable.ContainsKey(configFileName))
                {
                    configsHashTable.Remove(configFileName);
                    configsHashTable.Add(configFileName, listColumnNameAndWidth);
                    HashTableSerializer.BinaryFormatterSerialize(configsHashTable, Path.Combine(Application.StartupPath, @"Configs\JournalVisibleColumns.dat"));
                }
                else
                {
                    configsHashTable.Add(configFileName, listColumnNameAndWidth);
                    HashTableSerializer.BinaryFormatterSerialize(configsHashTable, Path.Combine(Application.StartupPath, @"Configs\JournalVisibleColumns.dat"));
                }

            }

        }

        /// <summary>
        /// Десериализует видимость колонок и их ширину
        /// </summary>
        public void DeserializeJournalVisibleColumns(string configFileName)
        {
            // Restores visibility, width and order for configFileName in two passes, and only when
            // a List<string[]> is stored under that key. Remove and Move are the only changes
            // made, so the method can hide, resize and reorder columns but never adds back a
            // column that is not already visible.
            var configsHashTable = HashTableSerializer.BinaryFormatterDeserialize(Path.Combine(Application.StartupPath, @"Configs\JournalVisibleColumns.dat"));
            if (configsHashTable != null && configsHashTable.Count != 0 && configsHashTable[configFileName] is List<string[]>)
            {
                List<string[]> listColumnNameAndWidth = new List<string[]>();
                listColumnNameAndWidth = configsHashTable[configFileName] as List<string[]>;
                // Names alone are collected so the hide test can use Contains.
                List<string> listStringColumnName = new List<string>();
                foreach (string[] columnNameAndWidth in listColumnNameAndWidth)
                {
                    listStringColumnName.Add(columnNameAndWidth[0]);
                }

                // First pass: every visible column whose name is not in the saved list is hidden.
                // The date-time column and the "№" column are exempt and always stay visible. An
                // empty saved list leaves the inner loop unrun, so nothing is hidden or resized.
                for (int i = 0; i < gridGroupingControl.TableDescriptor.VisibleColumns.Count; i++)
                {
                    GridVisibleColumnDescriptor column = gridGroupingControl.TableDescriptor.VisibleColumns[i];
                    bool isNeedToHide = false;

                    for (int j = 0; j < listColumnNameAndWidth.Count; j++)
                    {
                        // Every saved width is applied before the hide test. If a width is not a
                        // valid integer, or a name is not in the table, the exception is caught
                        // and that entry is skipped.
                        try
                        {
                            string columnName = listColumnNameAndWidth[j][0];
                            gridGroupingControl.TableDescriptor.Columns[columnName].Width = Convert.ToInt32(listColumnNameAndWidth[j][1]);
                        }
                        catch (Exception ex)
                        {

                        }

                        
                        // The test does not depend on j, so whenever the saved list is non-empty
                        // it is decided on the first inner iteration.
                        if (!listStringColumnName.Contains(column.Name) && column.Name != LocalizationStringsResources.FileImageStrings.ColumnName_DateTime && column.Name != "№")
                        {
                            // Removing a column shifts the later ones down by one, so the scan
                            // restarts. After the loop's increment it resumes at index 0.
                            gridGroupingControl.TableDescriptor.VisibleColumns.Remove(column.Name);
                            i = -1;
                            break;
                        }
                    }
                }




                // Second pass: each visible column moves to its name's position in the saved list.
                // Example with saved A,B,C and visible B,A,C: at i=0, B is found at j=1, Move(0,1)
                // gives A,B,C and B's saved name is blanked. The rescan from index 1 finds B
                // already blanked and C at its own index, so nothing else moves.
                for (int i = 0; i < gridGroupingControl.TableDescriptor.VisibleColumns.Count; i++)
                {
                    GridVisibleColumnDescriptor column = gridGroupingControl.TableDescriptor.VisibleColumns[i];
                    for (int j = 0; j < listColumnNameAndWidth.Count; j++)
                    {
                        string columnName = listColumnNameAndWidth[j][0];
                        // A column that already sits at its saved index (j equal to i) is left
                        // where it is.
                        if (column.Name == columnName && j != i)
                        {
                            try
                            {
                                // A Move that throws, for example when j is past the visible count
                                // after hiding, is ignored. The saved name is still blanked below.
                                gridGroupingControl.TableDescriptor.VisibleColumns.Move(i, j);
                            }
                            catch
                            {

                            }
                            // Blanking the matched name stops that entry from matching again after
                            // the restart. This edits the list held in memory only; the file is
                            // not rewritten.
                            listColumnNameAndWidth[j][0] = "";
                            i = 0;
                            break;
                        }
                }
                }
            }
        }

        /// <summary>
        /// The dialog receives the current colorRows. Its ColorRows result is taken only on OK; any
        /// other result leaves the colours and the grid unchanged.
        /// </summary>
        private void SetColorButton_Click(object sender, EventArgs e)
        {
            if (IsEHF)
            {
                OrionSetColorRowsForm OrionSetColorRowsForm = new OrionSetColorRowsForm(colorRows);
            OrionSetColorRowsForm.ShowDialog();
                if (OrionSetColorRowsForm.DialogResult == DialogResult.OK)
                {
                    this.colorRows = OrionSetColorRowsForm.ColorRows;
                    this.gridGroupingControl.Refresh();
                }
                OrionSetColorRowsForm.Dispose();
            }
            else
            {
                SetColorRowsForm SetColorRowsForm = new SetColorRowsForm(colorRows);
                SetColorRowsForm.ShowDialog();
                if (SetColorRowsForm.DialogResult == DialogResult.OK)
                {
                    this.colorRows = SetColorRowsForm.ColorRows;
                    this.gridGroupingControl.Refresh();
                }
                SetColorRowsForm.Dispose();
            }

        }

        /// <summary>
        /// Exports a settings archive. The user picks a target file, the blocks of pBlock.FileName
        /// are read with ImageTools.ReadBloks, and blocks 0 and 2 are written with fixed separator
        /// text. Nothing is written when pBlock is null or the dialog is cancelled.
        /// </summary>
        public void SaveJournalToFile(string saveFileDirectory, ProjectBlock pBlock, brasavel.IxnomexEHFParserWrapper.ARHIVE_INFO aInfo)
        {
            if (pBlock == null)
                return;

            // The suggested file name joins the header's Place, Node, Hole and SerialNum. For
            // example, Place "A", Node 5, Hole 12 and SerialNum 301 give "Уставки М-еA Куст5 Скв12
            // СУ№301.ARH".
            string tmpStr = "Уставки М-е" + pBlock.ImHead.Place + " Куст" + pBlock.ImHead.Node + " Скв" + pBlock.ImHead.Hole + " СУ№" + pBlock.ImHead.SerialNum.ToString();

            string sourceFileName = pBlock.FileName;

            SaveFileDialog saveFile = new SaveFileDialog();
            saveFile.Filter = "(*.ARH)|*.ARH";
            saveFile.FileName = "";
            saveFile.FileName = tmpStr + ".ARH";
            if (saveFile.ShowDialog() == DialogResult.OK)
            {
                // The source is read completely and closed before the target is opened. The list
                // needs at least three blocks; with fewer, the index 2 read throws
                // ArgumentOutOfRangeException.
                Stream strm = File.OpenRead(sourceFileName);
                List<string> lstarblock = new ImageTools().ReadBloks(strm);
                strm.Close();

                //в начало файла пишется стандартный блок
                StringBuilder sb = new StringBuilder();
                sb.Append(lstarblock[0]); // stand block
                // Block 1 of the source is not copied. Blocks 0 and 2 are each followed by fixed
                // separator text, and a further ".:" ends the output.
                sb.Append(":.:");

                sb.Append(lstarblock[2]); // ust block
                sb.Append(".:");

                sb.Append(".:");

                // StreamWriter(path) creates the chosen file or replaces an existing one, and
                // writes UTF-8 by default.
                StreamWriter writer = new StreamWriter(saveFile.FileName);
                writer.Write(sb);
                writer.Close();
            }
            else
                return;
        }

        /// <summary>
        /// Every cell of a record row is coloured from one value: the VValueJ in the third table
        /// column. All cells of a row therefore get the same colours, whichever column is being
        /// painted.
        /// </summary>
        public void GridGroupingForMixed_QueryCellStyleInfo_IxnomexARH(object sender, GridTableCellStyleInfoEventArgs e)
        {
            // Rows 0 to 3 are skipped, and RowIndex - 4 maps display row 4 to filtered record 0.
            // For example, display row 10 reads FilteredRecords[6].
            if (e != null && e.TableCellIdentity.RowIndex > 3 && e.TableCellIdentity.ColIndex <= this.GroupingGrid.TableDescriptor.Columns.Count)
            {
                if (e.TableCellIdentity.TableCellType == GridTableCellType.RecordFieldCell || e.TableCellIdentity.TableCellType == GridTableCellType.AlternateRecordFieldCell)
                {
                    Record record = this.gridGroupingControl.Table.FilteredRecords[e.TableCellIdentity.RowIndex - 4];
                    // The colour key is always read from TableDescriptor.Columns[2], not from the
                    // column being painted.
                    string columnName = gridGroupingControl.TableDescriptor.Columns[2].Name;
                    VValueJ statusValue = record.GetValue(columnName) as VValueJ;
                    if (statusValue != null)
                    {
                        // Type 3 keeps the grid's default text colour. Every other type, including
                        // values outside 1 to 9, gets colorRows.TextColor.
                        if (!statusValue.IDR_Record.Equals(3))
                            e.Style.TextColor = colorRows.TextColor;
                        // Type codes 1 to 9 each select one background from colorRows. Any other
                        // value leaves the background as the grid drew it.
                        if (statusValue.IDR_Record.Equals(1))
                            e.Style.BackColor = colorRows.WriteMeasuresColor;
                        if (statusValue.IDR_Record.Equals(2))
                            e.Style.BackColor = colorRows.ChangeRemoteSettingColor;
                        if (statusValue.IDR_Record.Equals(3))
                            e.Style.BackColor = colorRows.ChangOperatorSettingColor;
                        if (statusValue.IDR_Record.Equals(4))
                            e.Style.BackColor = colorRows.SystemMessagesColor;
                        if (statusValue.IDR_Record.Equals(5))
                            e.Style.BackColor = colorRows.LaunchesColor;
                        if (statusValue.IDR_Record.Equals(6))
                            e.Style.BackColor = colorRows.ShutdownsColor;
                        if (statusValue.IDR_Record.Equals(7))
                            e.Style.BackColor = colorRows.NoStartSUMessagesColor;
                        if (statusValue.IDR_Record.Equals(8))
                            e.Style.BackColor = colorRows.PowerOnColor;
                        if (statusValue.IDR_Record.Equals(9))
                            e.Style.BackColor = colorRows.PowerOffColor;
                    }
                }
            }
        }

        /// <summary>
        /// Merges part of a record row when the value in the queried cell's column has FirstSpan 3.
        /// The grid asks this question for each cell it draws.
        /// </summary>
        public void GridGroupingForMixed_QueryCoveredRange_IxnomexARH(object sender, GridTableQueryCoveredRangeEventArgs e)
        {
            if (e != null)
            {
                // ColIndex is offset by one against TableDescriptor.Columns, so ColIndex 3 reads
                // Columns[2]. Rows 0 to 3 are excluded, as in the style handler.
                if (e.ColIndex >= 3 && e.RowIndex > 3 && e.ColIndex <= e.Table.TableDescriptor.VisibleColumns.Count)
                {
                    // The record comes from DisplayElements at the same RowIndex, not from
                    // FilteredRecords with an offset as in the style handler.
                    Record record = ((RuntimeElementsInTableCollection)e.Table.DisplayElements)[e.RowIndex].GetRecord();
                    string columnName = e.Table.TableDescriptor.Columns[e.ColIndex - 1].Name;
                    object ob = record.GetValue(columnName);
                    VValueJ cellValue = ob as VValueJ;
                    if (cellValue != null)
                    {
                        if(cellValue.FirstSpan == 3)
                        {
                            if (e.ColIndex >= cellValue.FirstSpan && e.RowIndex > 3 && e.ColIndex <= e.Table.TableDescriptor.VisibleColumns.Count)
                            {                           
                                // Example: with 8 visible columns and FirstSpan 3, the covered
                                // range is columns 3 to 8 of this row. Handled makes the grid use
                                // this range instead of a single cell.
                                e.Range = GridRangeInfo.Cells(e.RowIndex, (int)cellValue.FirstSpan, e.RowIndex, e.Table.TableDescriptor.VisibleColumns.Count);
                                e.Handled = true;
                            }
                        }     
                    }
                }
            }
        }       

        /// <summary>
        /// Uses the same row mapping and colour-key column as the Ixnomex handler. Here the text
        /// colour is always set, and a background is chosen only when both the type code and the
        /// record's own ColorArgb match; otherwise the background is unchanged.
        /// </summary>
        public void GridGroupingForMixed_QueryCellStyleInfo_OrionARH(object sender, GridTableCellStyleInfoEventArgs e)
        {
                     
            if (e.TableCellIdentity.RowIndex > 3 && e.TableCellIdentity.ColIndex <= this.GroupingGrid.TableDescriptor.Columns.Count)
            {
                if (e.TableCellIdentity.TableCellType == GridTableCellType.RecordFieldCell || e.TableCellIdentity.TableCellType == GridTableCellType.AlternateRecordFieldCell)
                {
                    Record record = this.gridGroupingControl.Table.FilteredRecords[e.TableCellIdentity.RowIndex - 4];
                    string columnName = gridGroupingControl.TableDescriptor.Columns[2].Name;
                    VValueJ statusValue = record.GetValue(columnName) as VValueJ;
                    if (statusValue != null)
                    {
                        e.Style.TextColor = colorRows.TextColor;
                        if (statusValue.IDR_Record.Equals(1))
                        {
                            // ColorTranslator.FromHtml turns the hex string into a Color and
                            // ToArgb packs it into an int. The test is an exact match against the
                            // packed value stored in ColorArgb.
                            if (statusValue.ColorArgb == ColorTranslator.FromHtml(@"#800000").ToArgb()) e.Style.BackColor = colorRows.WriteMeasuresColor;
                        }
                        if (statusValue.IDR_Record.Equals(2))
                        {
                            if (statusValue.ColorArgb == ColorTranslator.FromHtml(@"#ffff00").ToArgb()) e.Style.BackColor = colorRows.ChangeRemoteSettingColor;
                        }
                        if (statusValue.IDR_Record.Equals(3))
                        {
                            if (statusValue.ColorArgb == ColorTranslator.FromHtml(@"#000080").ToArgb()) e.Style.BackColor = colorRows.ChangOperatorSettingColor;
                        }
                        if (statusValue.IDR_Record.Equals(4))
                        {
                            if (statusValue.ColorArgb == ColorTranslator.FromHtml(@"#800080").ToArgb()) e.Style.BackColor = colorRows.SystemMessagesColor;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same merge as the Ixnomex handler, with one extra rule: a value whose LastSpan is 3 is
        /// not merged.
        /// </summary>
        public void GridGroupingForMixed_QueryCoveredRange_OrionARH(object sender, GridTableQueryCoveredRangeEventArgs e)
        {
                        
            if (e.ColIndex >= 3 && e.RowIndex > 3 && e.ColIndex <= e.Table.TableDescriptor.VisibleColumns.Count)
            {
                Record record = ((RuntimeElementsInTableCollection)e.Table.DisplayElements)[e.RowIndex].GetRecord();
                string columnName = e.Table.TableDescriptor.Columns[e.ColIndex - 1].Name;
                object ob = record.GetValue(columnName);
                VValueJ cellValue = ob as VValueJ;
                if (cellValue != null)
                {
                    // LastSpan only decides whether to merge; the range always ends at the last
                    // visible column. With 9 visible columns, FirstSpan 3 and LastSpan 6 cover
                    // columns 3 to 9, while FirstSpan 3 and LastSpan 3 leave single cells.
                    if (cellValue.FirstSpan == 3 && cellValue.LastSpan != 3)
                    {
                        if (e.ColIndex >= cellValue.FirstSpan && e.RowIndex > 3 && e.ColIndex <= e.Table.TableDescriptor.VisibleColumns.Count)
                        {                            
                            e.Range = GridRangeInfo.Cells(e.RowIndex, (int)cellValue.FirstSpan, e.RowIndex, e.Table.TableDescriptor.VisibleColumns.Count);
                            e.Handled = true;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Shows the latest filter choice as the group caption. For example, header "Event" and
        /// selection "Start" give "Event: Start". DeleteAllFilterButtonsToolStripMenuItem_Click
        /// empties this caption again.
        /// </summary>
        public void gridGroupingControl_FilterBarSelectedItemChanged(object sender, FilterBarSelectedItemChangedEventArgs e)
        {
            gridGroupingControl.TopLevelGroupOptions.CaptionText = e?.Column.HeaderText + ": " + e?.SelectedText.ToString();
        }

        /// <summary>
        /// Replaces the grid's built-in field chooser. A modal FieldChooserForm is shown for the
        /// sending grid, and Cancel = true stops the default chooser from opening after it closes.
        /// </summary>
        private void GridGroupingForMixed_FieldChooserShowing(object sender, FieldChooserShowingEventArgs e)
        {
            FieldChooserForm FC = new FieldChooserForm((GridGroupingControl)sender);
            FC.StartPosition = FormStartPosition.CenterParent;
            FC.ShowDialog();
            FC.Dispose();
            e.Cancel = true;
        }

        /// <summary>
        /// Opens the same modal chooser from the toolbar button, always for this control's grid.
        /// </summary>
        private void btnShowFieldChooserForm_Click(object sender, EventArgs e)
        {
            FieldChooserForm FC = new FieldChooserForm(gridGroupingControl);
            FC.StartPosition = FormStartPosition.CenterParent;
            FC.ShowDialog();
            FC.Dispose();
        }

        /// <summary>
        /// Empties SelectedRecords each time a cell is about to become current.
        /// </summary>
        public void TableControl_CurrentCellActivating(object sender, GridCurrentCellActivatingEventArgs e)
        {
            gridGroupingControl.Table.SelectedRecords.Clear();
        }     

        /// <summary>
        /// Configures the grid for the Ixnomex journal. It indexes columns 0 to 2 and sorts by
        /// columns 0 and 1, so it must run after the data source has produced at least three
        /// columns. The local functions only group the settings; they run in the order called at
        /// the end.
        /// </summary>
        public void InitGroupingGridForMixedJournal_IxnomexARH()
        {
            this.gridGroupingControl.Dock = DockStyle.Fill;
            this.gridGroupingControl.Appearance.ColumnHeaderCell.WrapText = true;
            this.gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = false;
            this.gridGroupingControl.Appearance.RecordFieldCell.AutoSize = false;

            void ConfigureColumns()
            {
                GridColumnDescriptorCollection columns = this.gridGroupingControl.TableDescriptor.Columns;
                // Fixed widths of 150, 107 and 82 pixels for the first three columns; any further
                // columns are not given a width here.
                columns[0].Width = 150;
                columns[0].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
                columns[1].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
                columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
                columns[1].Width = 107;
                columns[2].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;
                columns[2].Width = 82;
                // Every column gets filtering, not just the three configured above.
                foreach (GridColumnDescriptor column in columns)
                {
                    column.AllowFilter = true;
                }
            }

            void ConfigureFiltering()
            {
                gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
                gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
                gridGroupingControl.TopLevelGroupOptions.CaptionText = "";
                gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
                gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = Color.AliceBlue;
                // The handler is added on every call, so running this initializer twice makes the
                // caption update run twice per filter change.
                gridGroupingControl.FilterBarSelectedItemChanged += gridGroupingControl_FilterBarSelectedItemChanged;
            }

            void ConfigurePerformance()
            {
                this.gridGroupingControl.OptimizeFilterPerformance = true;
                this.gridGroupingControl.AllowOptimizeLoadTime = true;
                this.gridGroupingControl.InvalidateAllWhenListChanged = false;
                this.gridGroupingControl.AllowedOptimizations = EngineOptimizations.NotifyToParent | EngineOptimizations.FastRecordsInsertRemove;
                this.gridGroupingControl.CounterLogic = EngineCounters.None;
                this.gridGroupingControl.CacheRecordValues = false;
                this.gridGroupingControl.UseDefaultsForFasterDrawing = true;
                this.gridGroupingControl.TableDescriptor.AllowCalculateMaxColumnWidth = false;
                // When a column's content length is needed, only the first 20 records and the last
                // ones are measured.
                this.gridGroupingControl.TableOptions.ColumnsMaxLengthStrategy = GridColumnsMaxLengthStrategy.UseFirstNAndLastRecords;
                this.gridGroupingControl.TableOptions.ColumnsMaxLengthFirstNRecords = 20;
                this.gridGroupingControl.InsertRemoveBehavior = GridListChangedInsertRemoveBehavior.EndEdit;
                this.gridGroupingControl.SortPositionChangedBehavior = GridListChangedInsertRemoveBehavior.EndEdit;
                this.gridGroupingControl.UpdateDisplayFrequency = 500;
                this.gridGroupingControl.BlinkTime = 3000;
            }

            void ConfigureSortingAndSelection()
            {
                this.gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
                this.gridGroupingControl.TableOptions.AllowDragColumns = true;
                this.gridGroupingControl.TableOptions.AllowSortColumns = true;
                // The default sort is the first column, then the second, both ascending.
                // SortedColumns.Add receives the header text, so that text must equal the column's
                // name.
                this.gridGroupingControl.TableDescriptor.SortedColumns.Add(gridGroupingControl.TableDescriptor.Columns[0].HeaderText, ListSortDirection.Ascending);
                this.gridGroupingControl.TableDescriptor.SortedColumns.Add(gridGroupingControl.TableDescriptor.Columns[1].HeaderText, ListSortDirection.Ascending);
                this.gridGroupingControl.TableOptions.AllowSelection = GridSelectionFlags.Any;
                this.gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.UseTableRecordsSelectionColors;
                this.gridGroupingControl.TableOptions.ListBoxSelectionMode = SelectionMode.One;
                this.gridGroupingControl.TableModel.Options.RefreshCurrentCellBehavior = GridRefreshCurrentCellBehavior.AlwaysRecreateTableControl;
                this.gridGroupingControl.TableModel.Options.ShowCurrentCellBorderBehavior = GridShowCurrentCellBorder.GotFocus;
                // The whole table is read-only: rows can be selected and sorted but not edited.
                this.gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;
            }

            void ConfigureCustomFilter()
            {
                // The custom cell model is registered under "MyFilterCell", and the filter bar's
                // CellType refers to the same string, so the two literals must stay equal. The
                // model is also given this grid.
                CustomFilterDialogControl.CustomFilterCellModel filterCellModel = new CustomFilterDialogControl.CustomFilterCellModel(gridGroupingControl.TableModel)
                {
                    GroupingGrid = this.gridGroupingControl
                };
                this.gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", filterCellModel);
                this.gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";
            }

            // As in the two Orion initializers, the filter buttons act on this grid.
            this.filterButtonsToolStrip.GroupingGrid = gridGroupingControl;
            ConfigureColumns();
            this.gridGroupingControl.TableOptions.ColumnHeaderRowHeight = 25;
            this.gridGroupingControl.TableOptions.DefaultColumnWidth = 100;
            this.gridGroupingControl.TableOptions.RecordRowHeight = 22;
            ConfigureFiltering();
            ConfigurePerformance();
            ConfigureSortingAndSelection();
            ConfigureCustomFilter();

            this.gridGroupingControl.FieldChooserShowing += GridGroupingForMixed_FieldChooserShowing;
            // The FieldChooser is built against the grid and not kept in a field. Its showing
            // event is routed to FieldChooserForm by the handler added just above.
            new FieldChooser(this.gridGroupingControl);
        }

        /// <summary>
        /// Starts the LoadingAnimator on the table control while records are being categorized;
        /// CategorizedRecords stops it.
        /// </summary>
        private void gridGroupingControl_CategorizingRecords(object sender, TableEventArgs e)
        {
            LoadingAnimator.Wire(this.gridGroupingControl.TableControl);
        }

        private void gridGroupingControl_CategorizedRecords(object sender, TableEventArgs e)
        {
            LoadingAnimator.UnWire(this.gridGroupingControl.TableControl);
        }

        /// <summary>
        /// A filter change only starts the animator. The next CategorizedRecords or
        /// CurrentCellInitializeControlText handler stops it.
        /// </summary>
        private void RecordFilters_Changed(object sender, ListPropertyChangedEventArgs e)
        {
            LoadingAnimator.Wire(this.gridGroupingControl.TableControl);
        }

        private void gridGroupingControl_TableControlCurrentCellInitializeControlText(object sender, GridTableControlCurrentCellInitializeControlTextEventArgs e)
        {
            LoadingAnimator.UnWire(this.gridGroupingControl.TableControl);
        }

        /// <summary>
        /// Applies the same groups of settings as the Ixnomex initializer, written inline.
        /// Differences: headers and record cells auto-size, the first column is 50 pixels wide, no
        /// default sort is set, and filterButtonsToolStrip is bound to the grid. It needs at least
        /// three columns.
        /// </summary>
        public void InitGroupingGridForMixedJournal_OrionARH()
        {
            this.gridGroupingControl.Dock = DockStyle.Fill;
            this.gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            this.gridGroupingControl.Appearance.RecordFieldCell.AutoSize = true;

            this.gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            this.gridGroupingControl.TableDescriptor.Columns[0].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            this.gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            this.gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
            this.gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;
            this.gridGroupingControl.TableDescriptor.Columns[1].Width = 107;
            this.gridGroupingControl.TableOptions.ColumnHeaderRowHeight = 25;
            this.gridGroupingControl.TableOptions.RecordRowHeight = 22;

            this.gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            this.gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            this.gridGroupingControl.TopLevelGroupOptions.CaptionText = "";
            this.gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            this.gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = Color.AliceBlue;
            this.gridGroupingControl.FilterBarSelectedItemChanged += new FilterBarSelectedItemChangedEventHandler(gridGroupingControl_FilterBarSelectedItemChanged);


            this.gridGroupingControl.OptimizeFilterPerformance = true;
            this.gridGroupingControl.InvalidateAllWhenListChanged = false;
            // Only FastRecordsInsertRemove is enabled; the Ixnomex path also enables
            // NotifyToParent.
            this.gridGroupingControl.AllowedOptimizations = EngineOptimizations.FastRecordsInsertRemove;
            this.gridGroupingControl.CounterLogic = EngineCounters.None;
            this.gridGroupingControl.CacheRecordValues = false;
            this.gridGroupingControl.UseDefaultsForFasterDrawing = true;
            this.gridGroupingControl.TableDescriptor.AllowCalculateMaxColumnWidth = false;
            this.gridGroupingControl.TableOptions.ColumnsMaxLengthStrategy = GridColumnsMaxLengthStrategy.UseFirstNAndLastRecords;
            this.gridGroupingControl.TableOptions.ColumnsMaxLengthFirstNRecords = 20;
            this.gridGroupingControl.AllowOptimizeLoadTime = true;
            this.gridGroupingControl.InsertRemoveBehavior = GridListChangedInsertRemoveBehavior.EndEdit;
            this.gridGroupingControl.SortPositionChangedBehavior = GridListChangedInsertRemoveBehavior.EndEdit;
            this.gridGroupingControl.SortPositionChangedBehaviorWithEndEdit = GridListChangedInsertRemoveBehavior.EndEdit;
            this.gridGroupingControl.UpdateDisplayFrequency = 500;
            this.gridGroupingControl.BlinkTime = 3000;

            this.gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            this.gridGroupingControl.TableOptions.AllowDragColumns = true;
            this.gridGroupingControl.TableOptions.AllowSortColumns = true;
            this.gridGroupingControl.TableOptions.AllowSelection = GridSelectionFlags.Any;
            this.gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.UseTableRecordsSelectionColors;
            this.gridGroupingControl.TableOptions.ListBoxSelectionMode = SelectionMode.One;
            this.gridGroupingControl.TableModel.Options.RefreshCurrentCellBehavior = GridRefreshCurrentCellBehavior.AlwaysRecreateTableControl;
            this.gridGroupingControl.TableModel.Options.ShowCurrentCellBorderBehavior = GridShowCurrentCellBorder.GotFocus;
            this.gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;

            CustomFilterDialogControl.CustomFilterCellModel filterCellModel = new CustomFilterDialogControl.CustomFilterCellModel(gridGroupingControl.TableModel);
            filterCellModel.GroupingGrid = this.gridGroupingControl;

            // The filter-button toolbar receives the grid here, so its buttons can act on this
            // grid's filters.
            this.filterButtonsToolStrip.GroupingGrid = gridGroupingControl;
            
            // The same "MyFilterCell" literal links the registered model to the filter bar cell
            // type.
            this.gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", filterCellModel);
            this.gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";


            for (int i = 0; i < this.gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                this.gridGroupingControl.TableDescriptor.Columns[i].AllowFilter = true;
            }

            new FieldChooser(this.gridGroupingControl);

            this.gridGroupingControl.FieldChooserShowing += GridGroupingForMixed_FieldChooserShowing;
        }

        /// <summary>
        /// Prepares the Talneza journal layout: fixed widths for columns 0 to 5 and for three of the
        /// last four columns, a default sort on the column named "Дата/Время", and five stacked
        /// header rows added last. It assumes the column layout the header builders use: six
        /// leading columns, then a parameter-name range, then four trailing columns.
        /// </summary>
        public void InitGroupingGridForMixedTalnezaJournal_OrionARH()
        {
            this.gridGroupingControl.Dock = DockStyle.Fill;
            this.gridGroupingControl.VerticalScrollTips = true;
            this.gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            this.gridGroupingControl.TableDescriptor.Columns[0].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            this.gridGroupingControl.TableDescriptor.Columns[1].Width = 130;
            this.gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            this.gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
            this.gridGroupingControl.TableDescriptor.Columns[2].Width = 120;
            this.gridGroupingControl.TableDescriptor.Columns[3].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            this.gridGroupingControl.TableDescriptor.Columns[3].Width = 60;
            this.gridGroupingControl.TableDescriptor.Columns[3].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            this.gridGroupingControl.TableDescriptor.Columns[4].Width = 70;
            this.gridGroupingControl.TableDescriptor.Columns[4].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;
            this.gridGroupingControl.TableDescriptor.Columns[5].Width = 80;
            this.gridGroupingControl.TableDescriptor.Columns[5].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;

            this.gridGroupingControl.TableDescriptor.Appearance.AnyHeaderCell.HorizontalAlignment = GridHorizontalAlignment.Center;

            this.gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            this.gridGroupingControl.TableOptions.ColumnHeaderRowHeight = 32;
            this.gridGroupingControl.TableOptions.RecordRowHeight = 22;

            // Widths counted from the end: Count-4 and Count-3 get 65 pixels and Count-2 gets 70.
            // With 12 columns these are columns 8, 9 and 10, the old-value, new-value and unit
            // columns in the parameter header row.
            this.gridGroupingControl.TableDescriptor.Columns[this.gridGroupingControl.TableDescriptor.Columns.Count - 4].Width = 65;
            this.gridGroupingControl.TableDescriptor.Columns[this.gridGroupingControl.TableDescriptor.Columns.Count - 3].Width = 65;
            this.gridGroupingControl.TableDescriptor.Columns[this.gridGroupingControl.TableDescriptor.Columns.Count - 2].Width = 70;

            this.gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            this.gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            this.gridGroupingControl.TopLevelGroupOptions.CaptionText = "";
            this.gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            this.gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = Color.AliceBlue;
            this.gridGroupingControl.FilterBarSelectedItemChanged += new FilterBarSelectedItemChangedEventHandler(gridGroupingControl_FilterBarSelectedItemChanged);


            this.gridGroupingControl.OptimizeFilterPerformance = true;
            this.gridGroupingControl.InvalidateAllWhenListChanged = false;
            this.gridGroupingControl.CounterLogic = EngineCounters.None;
            this.gridGroupingControl.CacheRecordValues = false;
            this.gridGroupingControl.UseDefaultsForFasterDrawing = true;
            this.gridGroupingControl.TableDescriptor.AllowCalculateMaxColumnWidth = false;
            this.gridGroupingControl.TableOptions.ColumnsMaxLengthStrategy = GridColumnsMaxLengthStrategy.UseFirstNAndLastRecords;
            // Only the first 10 and the last records are measured for column length, compared with
            // 20 in the other initializers.
            this.gridGroupingControl.TableOptions.ColumnsMaxLengthFirstNRecords = 10;


            this.gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            this.gridGroupingControl.TableOptions.AllowDragColumns = true;
            this.gridGroupingControl.TableOptions.AllowSortColumns = true;            
            // The sort key is a literal column name, so the bound data must have a column with
            // exactly that name.
            this.gridGroupingControl.TableDescriptor.SortedColumns.Add("Дата/Время", ListSortDirection.Ascending);           
            this.gridGroupingControl.TableOptions.AllowSelection = GridSelectionFlags.Any;
            this.gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.UseTableRecordsSelectionColors;
            this.gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;

            CustomFilterDialogControl.CustomFilterCellModel filterCellModel = new CustomFilterDialogControl.CustomFilterCellModel(gridGroupingControl.TableModel);
            filterCellModel.GroupingGrid = this.gridGroupingControl;

            this.filterButtonsToolStrip.GroupingGrid = gridGroupingControl;

            this.gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", filterCellModel);
            this.gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";


            for (int i = 0; i < this.gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                this.gridGroupingControl.TableDescriptor.Columns[i].AllowFilter = true;
            }

            new FieldChooser(this.gridGroupingControl);
            this.gridGroupingControl.FieldChooserShowing += GridGroupingForMixed_FieldChooserShowing;

            // Stacked headers are built last, from the final TableDescriptor.Columns, after all
            // widths and options are set.
            CreateTalnezaStackedHeaders();
        }
        /// <summary>
        /// Adds five stacked header rows in this order: numbers for the event layout, event
        /// headers, numbers for the parameter layout, parameter headers, and one number per column.
        /// The event pair and the parameter pair are two groupings of the same columns.
        /// </summary>
        public void CreateTalnezaStackedHeaders()
        {
            this.gridGroupingControl.TableDescriptor.StackedHeaderRows.Add(CreateNumbersStackedRowForEventNameColumns());
            this.gridGroupingControl.TableDescriptor.StackedHeaderRows.Add(CreateStackedRowForEventNameColumns());
            this.gridGroupingControl.TableDescriptor.StackedHeaderRows.Add(CreateNumbersStackedRowForParameterNameColumns());
            this.gridGroupingControl.TableDescriptor.StackedHeaderRows.Add(CreateStackedRowForParameterNameColumns());
            this.gridGroupingControl.TableDescriptor.StackedHeaderRows.Add(CreateNumbersStackedRowForAllColumns());
        }
        /// <summary>
        /// One header per column, numbered from 1 in column order. For example, 12 columns give
        /// headers "1" to "12", named gshd_1 to gshd_12.
        /// </summary>
        GridStackedHeaderRowDescriptor CreateNumbersStackedRowForAllColumns()
        {
            GridStackedHeaderRowDescriptor numbersStackedRowForAllColumns = new GridStackedHeaderRowDescriptor();
            numbersStackedRowForAllColumns.Name = "gshrd_ColumnsNumbersRow_1";

            // The array is sized to the column count, and the loop fills every slot before
            // AddRange.
            GridStackedHeaderDescriptor[] stackedHeaderDescriptors = new GridStackedHeaderDescriptor[gridGroupingControl.TableDescriptor.Columns.Count];
            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                GridStackedHeaderVisibleColumnDescriptor visibleColumnDescriptor = new GridStackedHeaderVisibleColumnDescriptor();
                visibleColumnDescriptor.Name = gridGroupingControl.TableDescriptor.Columns[i].Name;
                GridStackedHeaderDescriptor stackedHeaderDescriptor = new GridStackedHeaderDescriptor();
                stackedHeaderDescriptor.Name = "gshd_" + (i + 1).ToString();
                stackedHeaderDescriptor.HeaderText = (i + 1).ToString();

                stackedHeaderDescriptor.VisibleColumns.Add(visibleColumnDescriptor);
                stackedHeaderDescriptors[i] = stackedHeaderDescriptor;
            }

            numbersStackedRowForAllColumns.Headers.AddRange(stackedHeaderDescriptors);
            return numbersStackedRowForAllColumns;
        }

        /// <summary>
        /// Numbers the parameter layout: columns 0 to 5 get 1 to 6, columns 6 up to Count-5 share
        /// header 7, and the last four get 8 to 11. With 12 columns: 0–5 give 1–6, 6–7 give 7, and
        /// 8–11 give 8, 9, 10, 11. These spans match CreateStackedRowForParameterNameColumns.
        /// </summary>
        GridStackedHeaderRowDescriptor CreateNumbersStackedRowForParameterNameColumns()
        {
            GridStackedHeaderRowDescriptor numbersStackedRowForParameterNameColumns = new GridStackedHeaderRowDescriptor();
            numbersStackedRowForParameterNameColumns.Name = "gshrd_ColumnsNumbersRow_2";

            GridStackedHeaderDescriptor[] stackedHeaderDescriptors = new GridStackedHeaderDescriptor[6];
            for (int i = 0; i < 6; i++)
            {
                GridStackedHeaderVisibleColumnDescriptor visibleColumnDescriptor = new GridStackedHeaderVisibleColumnDescriptor();
                visibleColumnDescriptor.Name = gridGroupingControl.TableDescriptor.Columns[i].Name;
                GridStackedHeaderDescriptor stackedHeaderDescriptor = new GridStackedHeaderDescriptor();
                stackedHeaderDescriptor.Name = "gshd_" + (i + 1).ToString();
                stackedHeaderDescriptor.HeaderText = (i + 1).ToString();

                stackedHeaderDescriptor.VisibleColumns.Add(visibleColumnDescriptor);
                stackedHeaderDescriptors[i] = stackedHeaderDescriptor;
            }

            GridStackedHeaderDescriptor lastStackedHeaderDescriptor = new GridStackedHeaderDescriptor();
            lastStackedHeaderDescriptor.Name = "gshd_7";
            lastStackedHeaderDescriptor.HeaderText = "7";
            lastStackedHeaderDescriptor.Appearance.ColumnHeaderCell.HorizontalAlignment = GridHorizontalAlignment.Center;

            // The upper bound Count-4 keeps the four trailing columns out of header 7. With
            // exactly 10 columns this range is empty and header 7 spans no column.
            for (int i = 6; i < gridGroupingControl.TableDescriptor.Columns.Count - 4; i++)
            {
                GridStackedHeaderVisibleColumnDescriptor visibleColumnDescriptor = new GridStackedHeaderVisibleColumnDescriptor();
                visibleColumnDescriptor.Name = gridGroupingControl.TableDescriptor.Columns[i].Name;


                lastStackedHeaderDescriptor.VisibleColumns.Add(visibleColumnDescriptor);
            }

            GridStackedHeaderDescriptor[] ostalStackedHeaderDescriptors = new GridStackedHeaderDescriptor[4];

            // k starts at 7, so the first trailing header reads "8"; j fills the four-slot array
            // in step with i.
            for (int i = gridGroupingControl.TableDescriptor.Columns.Count - 4, j = 0, k = 7; i < gridGroupingControl.TableDescriptor.Columns.Count; i++, j++, k++)
            {
                GridStackedHeaderVisibleColumnDescriptor visibleColumnDescriptor = new GridStackedHeaderVisibleColumnDescriptor();
                visibleColumnDescriptor.Name = gridGroupingControl.TableDescriptor.Columns[i].Name;
                GridStackedHeaderDescriptor stackedHeaderDescriptor = new GridStackedHeaderDescriptor();
                stackedHeaderDescriptor.Name = "gshd_" + (k + 1).ToString();
                stackedHeaderDescriptor.HeaderText = (k + 1).ToString();

                stackedHeaderDescriptor.VisibleColumns.Add(visibleColumnDescriptor);
                ostalStackedHeaderDescriptors[j] = stackedHeaderDescriptor;
            }

            numbersStackedRowForParameterNameColumns.Headers.AddRange(stackedHeaderDescriptors);
            numbersStackedRowForParameterNameColumns.Headers.Add(lastStackedHeaderDescriptor);
            numbersStackedRowForParameterNameColumns.Headers.AddRange(ostalStackedHeaderDescriptors);
            return numbersStackedRowForParameterNameColumns;
        }

        /// <summary>
        /// Numbers the event layout: columns 0 to 3 get 1 to 4, columns 4 up to Count-2 share
        /// header 5, and the last column gets 6. With 12 columns, columns 4–10 fall under 5 and
        /// column 11 gets 6. These spans match CreateStackedRowForEventNameColumns.
        /// </summary>
        GridStackedHeaderRowDescriptor CreateNumbersStackedRowForEventNameColumns()
        {
            GridStackedHeaderRowDescriptor numbersStackedRowForEventNameColumns = new GridStackedHeaderRowDescriptor();
            numbersStackedRowForEventNameColumns.Name = "gshrd_ColumnsNumbersRow_3";

            GridStackedHeaderDescriptor[] stackedHeaderDescriptors = new GridStackedHeaderDescriptor[4];
            for (int i = 0; i < 4; i++)
            {
                GridStackedHeaderVisibleColumnDescriptor visibleColumnDescriptor = new GridStackedHeaderVisibleColumnDescriptor();
                visibleColumnDescriptor.Name = gridGroupingControl.TableDescriptor.Columns[i].Name;
                GridStackedHeaderDescriptor stackedHeaderDescriptor = new GridStackedHeaderDescriptor();
                stackedHeaderDescriptor.Name = "gshd_" + (i + 1).ToString();
                stackedHeaderDescriptor.HeaderText = (i + 1).ToString();

                stackedHeaderDescriptor.VisibleColumns.Add(visibleColumnDescriptor);
                stackedHeaderDescriptors[i] = stackedHeaderDescriptor;
            }

            GridStackedHeaderDescriptor lastStackedHeaderDescriptor = new GridStackedHeaderDescriptor();
            lastStackedHeaderDescriptor.Name = "gshd_5";
            lastStackedHeaderDescriptor.HeaderText = "5";
            lastStackedHeaderDescriptor.Appearance.ColumnHeaderCell.HorizontalAlignment = GridHorizontalAlignment.Center;

            for (int i = 4; i < gridGroupingControl.TableDescriptor.Columns.Count - 1; i++)
            {
                GridStackedHeaderVisibleColumnDescriptor visibleColumnDescriptor = new GridStackedHeaderVisibleColumnDescriptor();
                visibleColumnDescriptor.Name = gridGroupingControl.TableDescriptor.Columns[i].Name;


                lastStackedHeaderDescriptor.VisibleColumns.Add(visibleColumnDescriptor);
            }

            GridStackedHeaderVisibleColumnDescriptor visibleColumnDescriptorLast = new GridStackedHeaderVisibleColumnDescriptor();
            visibleColumnDescriptorLast.Name = gridGroupingControl.TableDescriptor.Columns[gridGroupingControl.TableDescriptor.Columns.Count - 1].Name;
            GridStackedHeaderDescriptor stackedHeaderDescriptorLast = new GridStackedHeaderDescriptor();
            // The name differs from the gshd_n pattern, but the visible text is "6".
            stackedHeaderDescriptorLast.Name = "gshd_LastColumn";
            stackedHeaderDescriptorLast.HeaderText = "6";
            stackedHeaderDescriptorLast.Appearance.ColumnHeaderCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            stackedHeaderDescriptorLast.VisibleColumns.Add(visibleColumnDescriptorLast);

            numbersStackedRowForEventNameColumns.Headers.AddRange(stackedHeaderDescriptors);
            numbersStackedRowForEventNameColumns.Headers.Add(lastStackedHeaderDescriptor);
            numbersStackedRowForEventNameColumns.Headers.Add(stackedHeaderDescriptorLast);

            return numbersStackedRowForEventNameColumns;
        }


        /// <summary>
        /// Names the parameter layout. The first four columns repeat their own header text, column
        /// 4 is the parameter class, column 5 the parameter cell address, columns 6 up to Count-5
        /// share the parameter-name header, and the last four are old value, new value, unit and
        /// change type. With 12 columns these are 0–3, 4, 5, 6–7, then 8, 9, 10 and 11.
        /// </summary>
        GridStackedHeaderRowDescriptor CreateStackedRowForParameterNameColumns()
        {

            GridStackedHeaderRowDescriptor stackedRowForParameterNameColumns = new GridStackedHeaderRowDescriptor();
            stackedRowForParameterNameColumns.Name = "gshrd_2";

            string columnName1 = this.gridGroupingControl.TableDescriptor.Columns[4].Name;

            // IndexOf on the name of column 4 returns 4 when column names are unique, so four
            // leading headers are built.
            int indexColumn1 = this.gridGroupingControl.TableDescriptor.Columns.IndexOf(columnName1);

            GridStackedHeaderDescriptor[] stackedHeaderDescriptorsBeforeParameter = new GridStackedHeaderDescriptor[indexColumn1];
            for (int i = 0; i < indexColumn1; i++)
            {
                GridStackedHeaderVisibleColumnDescriptor visibleColumnDescriptor = new GridStackedHeaderVisibleColumnDescriptor();
                visibleColumnDescriptor.Name = gridGroupingControl.TableDescriptor.Columns[i].Name;
                GridStackedHeaderDescriptor stackedHeaderDescriptor = new GridStackedHeaderDescriptor();
                stackedHeaderDescriptor.Name = gridGroupingControl.TableDescriptor.Columns[i].Name;
                stackedHeaderDescriptor.HeaderText = gridGroupingControl.TableDescriptor.Columns[i].HeaderText;

                stackedHeaderDescriptor.VisibleColumns.Add(visibleColumnDescriptor);
                stackedHeaderDescriptorsBeforeParameter[i] = stackedHeaderDescriptor;
            }

            GridStackedHeaderDescriptor[] stackedHeaderDescriptors = new GridStackedHeaderDescriptor[2];

            GridStackedHeaderVisibleColumnDescriptor visibleColumnDescriptorParameterClass = new GridStackedHeaderVisibleColumnDescriptor();
            visibleColumnDescriptorParameterClass.Name = gridGroupingControl.TableDescriptor.Columns[4].Name;
            GridStackedHeaderDescriptor stackedHeaderDescriptorParameterClass = new GridStackedHeaderDescriptor();
            stackedHeaderDescriptorParameterClass.Name = gridGroupingControl.TableDescriptor.Columns[4].Name;
            stackedHeaderDescriptorParameterClass.HeaderText = "Класс параметра";
            stackedHeaderDescriptorParameterClass.Appearance.ColumnHeaderCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            stackedHeaderDescriptorParameterClass.VisibleColumns.Add(visibleColumnDescriptorParameterClass);

            stackedHeaderDescriptors[0] = stackedHeaderDescriptorParameterClass;

            GridStackedHeaderVisibleColumnDescriptor visibleColumnDescriptorParameterAddress = new GridStackedHeaderVisibleColumnDescriptor();
            visibleColumnDescriptorParameterAddress.Name = gridGroupingControl.TableDescriptor.Columns[5].Name;
            GridStackedHeaderDescriptor stackedHeaderDescriptorParameterAddress = new GridStackedHeaderDescriptor();
            stackedHeaderDescriptorParameterAddress.Name = gridGroupingControl.TableDescriptor.Columns[5].Name;
            stackedHeaderDescriptorParameterAddress.HeaderText = "Адрес ячейки параметра";
            stackedHeaderDescriptorParameterAddress.Appearance.ColumnHeaderCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            stackedHeaderDescriptorParameterAddress.VisibleColumns.Add(visibleColumnDescriptorParameterAddress);

            stackedHeaderDescriptors[1] = stackedHeaderDescriptorParameterAddress;

            // Count-4 marks where the parameter-name span ends and the old-value column begins.
            string columnName2 = this.gridGroupingControl.TableDescriptor.Columns[this.gridGroupingControl.TableDescriptor.Columns.Count - 4].Name;

            int indexColumn2 = this.gridGroupingControl.TableDescriptor.Columns.IndexOf(columnName2);
            GridStackedHeaderDescriptor stackedHeaderDescriptorsParameter = new GridStackedHeaderDescriptor();
            stackedHeaderDescriptorsParameter.Name = "Наименование параметра";
            stackedHeaderDescriptorsParameter.HeaderText = "Наименование параметра";
            stackedHeaderDescriptorsParameter.Appearance.ColumnHeaderCell.HorizontalAlignment = GridHorizontalAlignment.Left;
            // Columns 6 up to Count-5 share the parameter-name header, the same span that header 7
            // covers in the numbers row.
            for (int i = 6; i < indexColumn2; i++)
            {
                GridStackedHeaderVisibleColumnDescriptor visibleColumnDescriptor = new GridStackedHeaderVisibleColumnDescriptor();
                visibleColumnDescriptor.Name = gridGroupingControl.TableDescriptor.Columns[i].Name;

                stackedHeaderDescriptorsParameter.VisibleColumns.Add(visibleColumnDescriptor);
            }

            GridStackedHeaderDescriptor[] stackedHeaderDescriptorsValueAndEu = new GridStackedHeaderDescriptor[3];

            GridStackedHeaderVisibleColumnDescriptor visibleColumnDescriptorOldValue = new GridStackedHeaderVisibleColumnDescriptor();
            visibleColumnDescriptorOldValue.Name = gridGroupingControl.TableDescriptor.Columns[gridGroupingControl.TableDescriptor.Columns.Count - 4].Name;
            GridStackedHeaderDescriptor stackedHeaderDescriptorOldValue = new GridStackedHeaderDescriptor();
            stackedHeaderDescriptorOldValue.Name = gridGroupingControl.TableDescriptor.Columns[gridGroupingControl.TableDescriptor.Columns.Count - 4].Name;
            stackedHeaderDescriptorOldValue.HeaderText = "Старое значение";

            stackedHeaderDescriptorOldValue.VisibleColumns.Add(visibleColumnDescriptorOldValue);
            stackedHeaderDescriptorsValueAndEu[0] = stackedHeaderDescriptorOldValue;

            GridStackedHeaderVisibleColumnDescriptor visibleColumnDescriptorNewValue = new GridStackedHeaderVisibleColumnDescriptor();
            visibleColumnDescriptorNewValue.Name = gridGroupingControl.TableDescriptor.Columns[gridGroupingControl.TableDescriptor.Columns.Count - 3].Name;
            GridStackedHeaderDescriptor stackedHeaderDescriptorVisibleColumnDescriptorNewValue = new GridStackedHeaderDescriptor();
            stackedHeaderDescriptorVisibleColumnDescriptorNewValue.Name = gridGroupingControl.TableDescriptor.Columns[gridGroupingControl.TableDescriptor.Columns.Count - 3].Name;
            stackedHeaderDescriptorVisibleColumnDescriptorNewValue.HeaderText = "Новое значение";

            stackedHeaderDescriptorVisibleColumnDescriptorNewValue.VisibleColumns.Add(visibleColumnDescriptorNewValue);
            stackedHeaderDescriptorsValueAndEu[1] = stackedHeaderDescriptorVisibleColumnDescriptorNewValue;

            GridStackedHeaderVisibleColumnDescriptor visibleColumnDescriptorEu = new GridStackedHeaderVisibleColumnDescriptor();
            visibleColumnDescriptorEu.Name = gridGroupingControl.TableDescriptor.Columns[gridGroupingControl.TableDescriptor.Columns.Count - 2].Name;
            GridStackedHeaderDescriptor stackedHeaderDescriptorVisibleColumnDescriptorEu = new GridStackedHeaderDescriptor();
            stackedHeaderDescriptorVisibleColumnDescriptorEu.Name = gridGroupingControl.TableDescriptor.Columns[gridGroupingControl.TableDescriptor.Columns.Count - 2].Name;
            stackedHeaderDescriptorVisibleColumnDescriptorEu.HeaderText = "Единица измерения";

            stackedHeaderDescriptorVisibleColumnDescriptorEu.VisibleColumns.Add(visibleColumnDescriptorEu);
            stackedHeaderDescriptorsValueAndEu[2] = stackedHeaderDescriptorVisibleColumnDescriptorEu;

            GridStackedHeaderVisibleColumnDescriptor visibleColumnDescriptorTypeChange = new GridStackedHeaderVisibleColumnDescriptor();
            visibleColumnDescriptorTypeChange.Name = gridGroupingControl.TableDescriptor.Columns[gridGroupingControl.TableDescriptor.Columns.Count - 1].Name;
            GridStackedHeaderDescriptor stackedHeaderDescriptorTypeChange = new GridStackedHeaderDescriptor();
            stackedHeaderDescriptorTypeChange.Name = "Вид изменения";
            stackedHeaderDescriptorTypeChange.HeaderText = "Вид изменения";


            stackedHeaderDescriptorTypeChange.VisibleColumns.Add(visibleColumnDescriptorTypeChange);


            stackedRowForParameterNameColumns.Headers.AddRange(stackedHeaderDescriptorsBeforeParameter);
            stackedRowForParameterNameColumns.Headers.AddRange(stackedHeaderDescriptors);
            stackedRowForParameterNameColumns.Headers.Add(stackedHeaderDescriptorsParameter);
            stackedRowForParameterNameColumns.Headers.AddRange(stackedHeaderDescriptorsValueAndEu);
            stackedRowForParameterNameColumns.Headers.Add(stackedHeaderDescriptorTypeChange);

            return stackedRowForParameterNameColumns;
        }

        /// <summary>
        /// Names the event layout: the first four columns repeat their own header text, columns 4
        /// up to Count-2 share the event-name header, and the last column alone gets the event-type
        /// header.
        /// </summary>
        GridStackedHeaderRowDescriptor CreateStackedRowForEventNameColumns()
        {
            GridStackedHeaderRowDescriptor stackedRowForEventNameColumns = new GridStackedHeaderRowDescriptor();
            stackedRowForEventNameColumns.Name = "gshrd_3";

            string columnName1 = this.gridGroupingControl.TableDescriptor.Columns[4].Name;

            int indexColumn1 = this.gridGroupingControl.TableDescriptor.Columns.IndexOf(columnName1);

            GridStackedHeaderDescriptor[] stackedHeaderDescriptorsBeforeParameter = new GridStackedHeaderDescriptor[indexColumn1];
            for (int i = 0; i < indexColumn1; i++)
            {
                GridStackedHeaderVisibleColumnDescriptor visibleColumnDescriptor = new GridStackedHeaderVisibleColumnDescriptor();
                visibleColumnDescriptor.Name = gridGroupingControl.TableDescriptor.Columns[i].Name;
                GridStackedHeaderDescriptor stackedHeaderDescriptor = new GridStackedHeaderDescriptor();
                stackedHeaderDescriptor.Name = gridGroupingControl.TableDescriptor.Columns[i].Name;
                stackedHeaderDescriptor.HeaderText = gridGroupingControl.TableDescriptor.Columns[i].HeaderText;

                stackedHeaderDescriptor.VisibleColumns.Add(visibleColumnDescriptor);
                stackedHeaderDescriptorsBeforeParameter[i] = stackedHeaderDescriptor;
            }

            GridStackedHeaderDescriptor stackedHeaderDescriptorsParameter = new GridStackedHeaderDescriptor();
            stackedHeaderDescriptorsParameter.Name = "Наименование события";
            stackedHeaderDescriptorsParameter.HeaderText = "Наименование события";
            stackedHeaderDescriptorsParameter.Appearance.ColumnHeaderCell.HorizontalAlignment = GridHorizontalAlignment.Left;


            // Starting at column 4, every column except the last falls under the event-name
            // header.
            for (int i = indexColumn1; i < gridGroupingControl.TableDescriptor.Columns.Count - 1; i++)
            {
                GridStackedHeaderVisibleColumnDescriptor visibleColumnDescriptor = new GridStackedHeaderVisibleColumnDescriptor();
                visibleColumnDescriptor.Name = gridGroupingControl.TableDescriptor.Columns[i].Name;


                stackedHeaderDescriptorsParameter.VisibleColumns.Add(visibleColumnDescriptor);
            }

            GridStackedHeaderVisibleColumnDescriptor visibleColumnDescriptorEventType = new GridStackedHeaderVisibleColumnDescriptor();
            visibleColumnDescriptorEventType.Name = gridGroupingControl.TableDescriptor.Columns[gridGroupingControl.TableDescriptor.Columns.Count - 1].Name;
            GridStackedHeaderDescriptor stackedHeaderDescriptorEventType = new GridStackedHeaderDescriptor();
            stackedHeaderDescriptorEventType.Name = "Вид события";
            stackedHeaderDescriptorEventType.HeaderText = "Вид события";


            stackedHeaderDescriptorEventType.VisibleColumns.Add(visibleColumnDescriptorEventType);

            stackedRowForEventNameColumns.Headers.AddRange(stackedHeaderDescriptorsBeforeParameter);
            stackedRowForEventNameColumns.Headers.Add(stackedHeaderDescriptorsParameter);
            stackedRowForEventNameColumns.Headers.Add(stackedHeaderDescriptorEventType);

            return stackedRowForEventNameColumns;
        }

        /// <summary>
        /// Removes all filter buttons, empties the caption set by the filter bar handler and resets
        /// the record filters, so toolbar, caption and applied filters are cleared together.
        /// </summary>
        private void DeleteAllFilterButtonsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.filterButtonsToolStrip.FBToolStrip.Items.Clear();
            this.gridGroupingControl.TopLevelGroupOptions.CaptionText = "";
            gridGroupingControl.Engine.TableDescriptor.ResetRecordFilters();
        }

        /// <summary>
        /// Acts only when the data source is a DataView. The grid is detached, the field is set to
        /// null, the view's table rows are cleared, and a full collection is forced. Afterwards
        /// gridGroupingControl is null, so any other member that uses the grid throws
        /// NullReferenceException.
        /// </summary>
        public void ClearControlMemory()
        {
            if (gridGroupingControl.DataSource is DataView)
            {
                DataView dataView = (DataView)gridGroupingControl.DataSource;
                // The grid is detached before the table is cleared, so clearing the rows does not
                // pass through the grid as list changes.
                gridGroupingControl.DataSource = null;
                gridGroupingControl = null;
                dataView.Table.Clear();
                GC.Collect();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the context menu strip. It is only disposed on an explicit Dispose
            // call, not during finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the layout. tableLayoutPanel1 holds the toolbar panel in row 0 and the grid in
        /// row 1. The toolbar panel has the colour button in column 0, the field-chooser button in
        /// column 1 and the filter buttons in column 2. The context menu with the delete-all item
        /// is attached to the whole control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JournalControl));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gridGroupingControl = new Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.SetColorButton = new System.Windows.Forms.Button();
            this.filterButtonsToolStrip = new FilterButtonsControl.FilterButtonsToolStrip();
            this.btnShowFieldChooserForm = new System.Windows.Forms.Button();
            this.DeleteAllFilterButtonsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FilteredButtonsToolStripContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridGroupingControl)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.FilteredButtonsToolStripContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.gridGroupingControl, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // gridGroupingControl
            // 
            resources.ApplyResources(this.gridGroupingControl, "gridGroupingControl");
            this.gridGroupingControl.BackColor = System.Drawing.SystemColors.Window;
            this.gridGroupingControl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridGroupingControl.Name = "gridGroupingControl";
            this.gridGroupingControl.VersionInfo = "10.104.0.44";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.SetColorButton, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.filterButtonsToolStrip, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnShowFieldChooserForm, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // SetColorButton
            // 
            resources.ApplyResources(this.SetColorButton, "SetColorButton");
            this.SetColorButton.ImageKey = brasavel.LocalizationStringsResources.DiagramsControlStrings.KSU;
            this.SetColorButton.Name = "SetColorButton";
            this.SetColorButton.UseVisualStyleBackColor = true;
            this.SetColorButton.Click += new System.EventHandler(this.SetColorButton_Click);
            // 
            // filterButtonsToolStrip
            // 
            resources.ApplyResources(this.filterButtonsToolStrip, "filterButtonsToolStrip");
            this.filterButtonsToolStrip.GroupingGrid = null;
            this.filterButtonsToolStrip.Name = "filterButtonsToolStrip";
            // btnShowFieldChooserForm
            // 
            resources.ApplyResources(this.btnShowFieldChooserForm, "btnShowFieldChooserForm");
            this.btnShowFieldChooserForm.ImageKey = brasavel.LocalizationStringsResources.DiagramsControlStrings.KSU;
            this.btnShowFieldChooserForm.Name = "btnShowFieldChooserForm";
            this.btnShowFieldChooserForm.UseVisualStyleBackColor = true;
            this.btnShowFieldChooserForm.Click += new System.EventHandler(this.btnShowFieldChooserForm_Click);
            // 
            // DeleteAllFilterButtonsToolStripMenuItem
            // 
            resources.ApplyResources(this.DeleteAllFilterButtonsToolStripMenuItem, "DeleteAllFilterButtonsToolStripMenuItem");
            this.DeleteAllFilterButtonsToolStripMenuItem.Name = "DeleteAllFilterButtonsToolStripMenuItem";
            this.DeleteAllFilterButtonsToolStripMenuItem.Click += new System.EventHandler(this.DeleteAllFilterButtonsToolStripMenuItem_Click);
            // 
            // FilteredButtonsToolStripContextMenuStrip
            // 
            resources.ApplyResources(this.FilteredButtonsToolStripContextMenuStrip, "FilteredButtonsToolStripContextMenuStrip");
            this.FilteredButtonsToolStripContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DeleteAllFilterButtonsToolStripMenuItem});
            this.FilteredButtonsToolStripContextMenuStrip.Name = "contextMenuStrip1";
            // 
            // JournalControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.FilteredButtonsToolStripContextMenuStrip;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "JournalControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridGroupingControl)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.FilteredButtonsToolStripContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

		}


        /// <summary>
        /// Returns the same grid as GroupingGrid.
        /// </summary>
        public GridGroupingControl GetGridGroupingControl
        {
            get { return gridGroupingControl; }
            set { }
        }

        /// <summary>
        /// Registers the custom filter cell under "MyFilterCell" and applies it only to the filter
        /// bar cell of column 2, not to the whole filter bar; filtering is enabled on that one
        /// column.
        /// </summary>
        private void InitCustomFilterForThirdColumn()
        {
            CustomFilterDialogControl.CustomFilterCellModel filterCellModel = new CustomFilterDialogControl.CustomFilterCellModel(gridGroupingControl.TableModel);
            filterCellModel.GroupingGrid = this.gridGroupingControl;
            this.gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", filterCellModel);
            this.gridGroupingControl.TableDescriptor.Columns[2].AllowFilter = true;
            this.gridGroupingControl.TableDescriptor.Columns[2].Appearance.FilterBarCell.CellType = "MyFilterCell";
        }
    }
}
