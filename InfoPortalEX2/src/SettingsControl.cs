/*
 * Shows device settings as tabs of grids, lets the user edit them, checks each edit against the
 * setting's format, and writes a new settings file. For ARH data, InitSettingsControl_IxnomexARH
 * builds one filterable grid per DataView and attaches two handlers. The style query decides which
 * value cells are editable (a combo box of enum names for format 11) and colours them by comparing
 * two value columns, while the validating handler runs ValidateSettingValue on the typed text.
 * SaveSettingsToFile asks for a target path, keeps the first block of the source file and replaces
 * the rest with a hex string from GetChangedSettingsBlock, which merges the edited values of all
 * tabs and re-encodes them into the original word array. The EHF initializers reserve the first
 * tab for a changes table, whose quoted text the custom draw handler paints in blue. _projectBlock
 * must be set by the ARH initializer before the ARH handlers run, and ClearControlMemory must be
 * the last call.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CommonLib;
using Parser;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using image;
using brasavel;
using brasavel.CustomFilterDialogControl;
using brasavel.CustomGUIComponent;
using brasavel.LocalizationStringsResources;
using MessageBox = System.Windows.Forms.MessageBox;
using Ushort = System.UInt16;
using Byte = System.Byte;

namespace InfoPortalEX2
{
    public partial class SettingsControl : UserControl
    {
        /// <summary>
        /// Block whose settings metadata (Beus.Settings.ValueSettings) the ARH cell handlers search
        /// by position; it is assigned only in InitSettingsControl_IxnomexARH, so those handlers
        /// assume that method ran first.
        /// </summary>
        private ProjectBlock _projectBlock;
        /// <summary>
        /// Becomes true only when the EHF initializer finds the changes table as its first table;
        /// nothing in this class sets it back to false, and the EHF rebuild path leaves it as it
        /// was.
        /// </summary>
        private bool _isSettingsChangesTable;

        #region ***Переменные ключи***

        /// <summary>
        /// Exposes the changes-table flag; callers can also overwrite it through the setter.
        /// </summary>
        public bool IsSettingsChangesTable
        {
            get { return _isSettingsChangesTable; }
            set { _isSettingsChangesTable = value; }
        }

        /// <summary>
        /// Returns the designer-created tab control, or null once ClearControlMemory has run.
        /// </summary>
        public TabControlAdvEx TabControlAdvEx
        {
            get { return _tabControlAdvEx; }
        }

        #endregion

        /// <summary>
        /// Used here only as the wrapper that runs the save body through LogPerformance.
        /// </summary>
        private CommuniterModi communiterModi = new CommuniterModi();
        public SettingsControl()
        {
            InitializeComponent();
            // InitForLeftOrientedTab must follow InitializeComponent, because the designer code is
            // what creates _tabControlAdvEx; before that call the field is null.
            _tabControlAdvEx.InitForLeftOrientedTab();
        }

        /// <summary>
        /// Builds one tab per view for ARH data, each holding a settings grid bound directly to the
        /// passed view, so committed grid edits land in the view's underlying table, which
        /// GetChangedSettingsBlock later reads back.
        /// </summary>
        public void InitSettingsControl_IxnomexARH(ProjectBlock projectBlock, List<DataView> settingsDataViewList)
        {
            // Stored before any grid is created because the style and validation handlers attached
            // below read it whenever a cell is painted or edited.
            _projectBlock = projectBlock;

            for (int j = 0; j < settingsDataViewList.Count; j++)
            {
                DataTable dataTable = settingsDataViewList[j].Table;

                //***Страница Вкладки***
                TabPageAdvEx newTabPageAdvEx = new TabPageAdvEx();
                // The table name becomes both caption and tab name, so two tables with the same
                // name give two tabs with equal names.
                newTabPageAdvEx.Text = dataTable.TableName;
                newTabPageAdvEx.Name = dataTable.TableName;
                newTabPageAdvEx.ProjectBlock = _projectBlock;


                //***Табличка уставок***
                GridGroupingControl newGroupingGridControl = new GridGroupingControl();
                // The tag joins the settings marker and the table name with a fixed separator
                // string; the EHF initializers use a hyphen instead, so code that splits tags must
                // know which initializer created the grid.
                newGroupingGridControl.Tag = FileImageStrings.Settings + "#$%@#" + dataTable.TableName;
                newGroupingGridControl.Dock = DockStyle.Fill;
                // Handlers are attached before the data source is set, so the very first paint
                // already applies the editable-cell and colouring rules.
                newGroupingGridControl.QueryCellStyleInfo += GridGroupingControl_QueryCellStyleInfo_IxnomexARH;
                newGroupingGridControl.TableControl.CurrentCellValidating += GridGroupingControl_CurrentCellValidating_IxnomexARH;
                newGroupingGridControl.DataSource = settingsDataViewList[j];
                // Passed by ref only to fit the signature; the method configures this same grid
                // object and never assigns a new one to the reference.
                InitGroupingGridForSetting_IxnomexRAH(ref newGroupingGridControl);

                newTabPageAdvEx.AutoScroll = true;
                newTabPageAdvEx.Controls.Add(newGroupingGridControl);
                _tabControlAdvEx.TabPages.Add(newTabPageAdvEx);
            }
        }

        /// <summary>
        /// Configures a grid owned by the caller as the changes list and hooks the quoted-text
        /// painter, so the quoted part of each value in column 3 is drawn in blue.
        /// </summary>
        public void InitSettingChangingGrid_IxnomexARH(GridGroupingControl groupingGrid)
        {
            GroupingGridInitializer.InitGroupingGridForSettingChanging(ref groupingGrid);
            groupingGrid.TableControlDrawCellDisplayText += GridGroupingControl_TableControlDrawCellDisplayText;
        }

        /// <summary>
        /// Builds EHF tabs from raw tables: every table gets a tab, but only tables with rows get a
        /// grid, and each grid views a new DataView over its table.
        /// </summary>
        public void InitSettingsControl_IxnomexEHF(List<DataTable> settingsTableList)
        {
            for (int j = 0; j < settingsTableList.Count; j++)
            {
                DataTable dataTable = settingsTableList[j];

                //***Страница Вкладки***
                TabPageAdvEx newTabPageAdvEx = new TabPageAdvEx();
                newTabPageAdvEx.Text = dataTable.TableName;
                newTabPageAdvEx.Name = dataTable.TableName;

                // Tabs for empty tables hold no controls, while GetChangedSettingsBlock reads
                // Controls[0] of every non-changes tab, so that method needs each such tab to hold
                // a grid.
                if (dataTable.Rows.Count != 0)
                {
                    //***Табличка уставок***
                    GridGroupingControl newGroupingGridControl = new GridGroupingControl();
                    newGroupingGridControl.Tag = FileImageStrings.Settings + "-" + dataTable.TableName;
                    newGroupingGridControl.Dock = DockStyle.Fill;

                    DataView view = new DataView(dataTable);
                    newGroupingGridControl.DataSource = view;

                    // Only the first table is checked for the changes name; a changes table at any
                    // later position is set up as an ordinary settings grid.
                    if (j == 0 && dataTable.TableName == FileImageStrings.SettingsChanges)
                    {
                        _isSettingsChangesTable = true;
                        GroupingGridInitializer.InitGroupingGridForSettingChanging(ref newGroupingGridControl);
                        newGroupingGridControl.TableControlDrawCellDisplayText += GridGroupingControl_TableControlDrawCellDisplayText;
                    }
                    else
                    {
                        // No style or validating handler is attached to EHF settings grids, unlike
                        // the ARH path, so format checks and combo boxes do not apply here.
                        GroupingGridInitializer.InitGroupingGridSettings_IxnomexEHF(ref newGroupingGridControl);
                    }


                    newTabPageAdvEx.Controls.Add(newGroupingGridControl);
                }

                newTabPageAdvEx.AutoScroll = true;
                _tabControlAdvEx.TabPages.Add(newTabPageAdvEx);
            }
        }

        /// <summary>
        /// Rebuilds all EHF settings tabs while keeping the current first tab, the slot
        /// InitSettingsControl_IxnomexEHF gives the changes table; at least one tab must exist,
        /// because reading TabPages[0] on an empty collection throws ArgumentOutOfRangeException.
        /// </summary>
        public void UpdateSettingsDataTable_IxnomexEHF(List<DataTable> settingsTableList)
        {
            // The first tab is taken before Clear and re-added first, so it keeps index 0 ahead of
            // the rebuilt tabs.
            TabPageAdvEx firstTabPage = (TabPageAdvEx)_tabControlAdvEx.TabPages[0];
            _tabControlAdvEx.TabPages.Clear();
            _tabControlAdvEx.TabPages.Add(firstTabPage);

            // Unlike the initial build, no table here is treated as the changes table, so every
            // table with rows gets the settings layout whatever its name.
            for (int j = 0; j < settingsTableList.Count; j++)
            {
                DataTable dataTable = settingsTableList[j];

                //***Страница Вкладки***
                TabPageAdvEx newTabPageAdvEx = new TabPageAdvEx();
                newTabPageAdvEx.Text = dataTable.TableName;
                newTabPageAdvEx.Name = dataTable.TableName;

                if (dataTable.Rows.Count != 0)
                {
                    //***Табличка уставок***
                    GridGroupingControl newGroupingGridControl = new GridGroupingControl();
                    newGroupingGridControl.Tag = FileImageStrings.Settings + "-" + dataTable.TableName;
                    newGroupingGridControl.Dock = DockStyle.Fill;


                    DataView view = new DataView(dataTable);
                    newGroupingGridControl.DataSource = view;

                    GroupingGridInitializer.InitGroupingGridSettings_IxnomexEHF(ref newGroupingGridControl);


                    newTabPageAdvEx.Controls.Add(newGroupingGridControl);
                }

                newTabPageAdvEx.AutoScroll = true;
                _tabControlAdvEx.TabPages.Add(newTabPageAdvEx);
            }
        }

        /// <summary>
        /// Both sources may be given; the block path runs first, and the archive path only shows a
        /// notice and writes nothing.
        /// </summary>
        public void SaveSettingsToFile(string saveFileDirectory, ProjectBlock pBlock = null,
                                       brasavel.IxnomexEHFParserWrapper.ARHIVE_INFO aInfo = null)
        {
            // The whole save runs inside the delegate handed to communiterModi.LogPerformance
            // together with the method name and the LoggerIP.Log logger.
            communiterModi.LogPerformance(() =>
            {
                if (pBlock != null)
                {
                    // Default file name from the block header, e.g. Place 3, Node 12, Hole 405 and
                    // SerialNum 77 give 'Уставки М-е3 Куст12 Скв405 СУ№77' before '.SET' is
                    // appended.
                    string fileHead = "Уставки" + " М-е" + pBlock.ImHead.Place + " Куст" +
                                      pBlock.ImHead.Node + " Скв" + pBlock.ImHead.Hole + " СУ№" +
                                      pBlock.ImHead.SerialNum;
                    SaveFileDialog _saveFileDialog = new SaveFileDialog();
                    _saveFileDialog.Filter = "(*.SET)|*.SET";
                    _saveFileDialog.FileName = fileHead + ".SET";
                    _saveFileDialog.InitialDirectory = saveFileDirectory;
                    // Cancelling the dialog skips all reading and writing.
                    if (_saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // The source file is split into blocks here only to keep its first block;
                        // GetChangedSettingsBlock opens and splits the same file again for the
                        // settings block.
                        Stream str = File.OpenRead(pBlock.FileName);
                        ImageTools imageTools = new ImageTools();
                        List<string> bloks = imageTools.ReadBloks(str);
                        str.Close();

                        // Must run while the tabs are still populated, since the edited values are
                        // collected from the grids' tables.
                        string newSettingsBlock = GetChangedSettingsBlock(pBlock);

                        // Output keeps block 0 unchanged, then a colon, the re-encoded settings
                        // hex and a fixed trailer; when GetChangedSettingsBlock returns an empty
                        // string the saved settings block is empty.
                        string srt = bloks[0] + ":" + newSettingsBlock + ".:.:.:.";
                        // A StreamWriter opened on a path creates or overwrites the chosen file
                        // and writes UTF-8 text.
                        TextWriter _writerTextFunction = new StreamWriter(_saveFileDialog.FileName);
                        _writerTextFunction.Write(srt);
                        _writerTextFunction.Close();

                        bloks.Clear();
                    }
                }

                if (aInfo != null)
                {
                    // The archive path composes a name from the archive fields but then only shows
                    // the notice.
                    string fileHead = "М-е" + aInfo.Field + " Куст" + aInfo.Cluster
                                      + " Скв" + aInfo.Well + " СУ№" + aInfo.SerialNumberSU;
                    MessageBox.Show("Для архивов .ehf временно недоступно", "Внимание");
                }
            }, nameof(SaveSettingsToFile), LoggerIP.Log);
        }

        #region ***Метод: Сформировать блок изменённых уставок измерительного преобразователя***
        /// <summary>
        /// Returns block 1 of pBlock's file as lowercase hex, four digits per 16-bit word, with the
        /// words of every setting that has a value in the tabs replaced by its re-encoded value; it
        /// returns an empty string when block 1 yields null, no words or a single word.
        /// </summary>
        internal string GetChangedSettingsBlock(ProjectBlock pBlock)
        {
            string fileName = pBlock.FileName;
            ImageTools imageTools = new ImageTools();
            Stream str = File.OpenRead(fileName);
            List<string> bloks = imageTools.ReadBloks(str);
            str.Close();
            // originalWords stays the untouched original; parsing the same block again gives an
            // independent list that receives the edits, so words no setting covers are copied as
            // they were.
            List<Ushort> originalWords = imageTools.str2ushorts(bloks[1]);
            if (originalWords != null && originalWords.Count > 1)
            {
                List<Ushort> editedWords = imageTools.str2ushorts(bloks[1]);
                List<Ushort> settingValuesUshorts = new List<Ushort>();
                List<string> settingValuesStr = new List<string>();

                // One slot per word of the block, indexed by word position; '-' marks a position
                // for which no grid row supplied a value.
                for (int i = 0; i < originalWords.Count; i++)
                {
                    settingValuesStr.Add("-");
                    settingValuesUshorts.Add(0);
                }

                #region ***Создать объединенную таблицу из всех вкладок конфигурации***

                DataTable dataTableSettings = new DataTable();
                // The merged table takes its schema from the first settings grid, skipping the
                // changes tab at index 0 when present; Clone copies the columns without any rows.
                if (_tabControlAdvEx.TabPages[0].Text.Contains(FileImageStrings.SettingsChanges))
                {
                    dataTableSettings = ((DataView)((GridGroupingControl)_tabControlAdvEx.TabPages[1].Controls[0]).DataSource).Table.Clone();
                }
                else
                {
                    dataTableSettings = ((DataView)((GridGroupingControl)_tabControlAdvEx.TabPages[0].Controls[0]).DataSource).Table.Clone();
                }

                // Rows of every non-changes tab are merged in tab order; only the first four
                // columns are copied, so each settings table needs at least four, with the
                // position in column 0 and the value text in column 2.
                foreach (TabPageAdvEx tabPageAdvEx in _tabControlAdvEx.TabPages)
                {
                    if (!tabPageAdvEx.Text.Contains(FileImageStrings.SettingsChanges))
                    {
                        DataTable data = ((DataView)((GridGroupingControl)tabPageAdvEx.Controls[0]).DataSource).Table;

                        for (int j = 0; j < data.Rows.Count; j++)
                        {
                            DataRow row = dataTableSettings.NewRow();
                            row[0] = data.Rows[j].ItemArray[0];
                            row[1] = data.Rows[j].ItemArray[1];
                            row[2] = data.Rows[j].ItemArray[2];
                            row[3] = data.Rows[j].ItemArray[3];
                            dataTableSettings.Rows.Add(row);
                        }
                    }
                }

                #endregion

                #region ***Записать для одного массива все значения из зависимых ячеек***

                // Each row writes its value text to the slot at its position, e.g. a row with
                // position 14 and value '2,5' sets settingValuesStr[14] to '2,5'; if two tabs hold
                // the same position the later tab wins, and a position at or beyond the word count
                // throws ArgumentOutOfRangeException.
                for (int i = 0; i < dataTableSettings.Rows.Count; i++)
                {
                    DataRow row = dataTableSettings.Rows[i];
                    int index = Convert.ToInt32(row[0]);
                    settingValuesStr[index] = row[2].ToString();
                }

                #endregion
                dataTableSettings.Clear();
                dataTableSettings = null;

                #region ***Записать новые значения зависимых ячеек в клон***

                // Only settings listed in the block's metadata are re-encoded; a grid row whose
                // position matches no ValueSetting leaves the output unchanged.
                foreach (ValueSetting setting in pBlock.Beus.Settings.ValueSettings)
                {
                    int ind = setting.Position;

                    Byte formatID = (Byte)setting.FormatID;
                    int index = setting.Position;
                    String value = settingValuesStr[index];

                    // Positions without a supplied value are skipped; a cell whose text is exactly
                    // '-' is treated the same way.
                    if (value != "-")
                    {
                        // Every supplied value is re-encoded whether edited or not, so an
                        // untouched setting receives whatever words DeconvertFormat produces from
                        // its displayed text.
                        List<Ushort> settingReult = imageTools.DeconvertFormat(pBlock.Beus, setting.EnumID, formatID,
                            setting.Position, value);

                        #region ***Вставляем числовое значение по месту***

                        // Result words go to consecutive positions from the setting's Position in
                        // editedWords, e.g. a two-word result at Position 20 fills 20 and 21; an
                        // empty result or one longer than five words leaves the original words in
                        // place, and a result running past the end of the list throws
                        // ArgumentOutOfRangeException.
                        if (settingReult.Count > 0)
                        {
                            if (settingReult.Count == 1)
                            {
                                settingValuesUshorts[index] = settingReult[0];
                                System.Diagnostics.Debug.WriteLine("1 WORD" + "   " + "OLD" + ":" + "\t\t " + "Index: " + index.ToString());

                                editedWords[index] = settingReult[0];
                            }
                            else if (settingReult.Count == 2)
                            {
                                settingValuesUshorts[index] = settingReult[0];
                                settingValuesUshorts[index + 1] = settingReult[1];
                                System.Diagnostics.Debug.WriteLine("2 WORD" + "   " + "OLD" + ":" + "\t\t " + "Index: " + index.ToString());
                                editedWords[index] = settingReult[0];
                                editedWords[index + 1] = settingReult[1];
                            }
                            else if (settingReult.Count == 3)
                            {
                                settingValuesUshorts[index] = settingReult[0];
                                settingValuesUshorts[index + 1] = settingReult[1];
                                settingValuesUshorts[index + 2] = settingReult[2];
                                System.Diagnostics.Debug.WriteLine("3 WORD" + "   " + "OLD" + ":" + "\t\t " + "Index: " + index.ToString());
                                editedWords[index] = settingReult[0];
                                editedWords[index + 1] = settingReult[1];
                                editedWords[index + 2] = settingReult[2];
                            }
                            else if (settingReult.Count == 4)
                            {
                                settingValuesUshorts[index] = settingReult[0];
                                settingValuesUshorts[index + 1] = settingReult[1];
                                settingValuesUshorts[index + 1] = settingReult[2];
                                settingValuesUshorts[index + 1] = settingReult[3];
                                System.Diagnostics.Debug.WriteLine("4 WORD" + "   " + "OLD" + ":" + "\t\t " + "Index: " + index.ToString());
                                editedWords[index] = settingReult[0];
                                editedWords[index + 1] = settingReult[1];
                                editedWords[index + 2] = settingReult[2];
                                editedWords[index + 3] = settingReult[3];
                            }
                            else if (settingReult.Count == 5)
                            {
                                settingValuesUshorts[index] = settingReult[0];
                                settingValuesUshorts[index + 1] = settingReult[1];
                                settingValuesUshorts[index + 2] = settingReult[2];
                                settingValuesUshorts[index + 3] = settingReult[3];
                                settingValuesUshorts[index + 4] = settingReult[4];
                                System.Diagnostics.Debug.WriteLine("5 WORD" + "   " + "OLD" + ":" + "\t\t " + "Index: " + index.ToString());
                                editedWords[index] = settingReult[0];
                                editedWords[index + 1] = settingReult[1];
                                editedWords[index + 2] = settingReult[2];
                                editedWords[index + 3] = settingReult[3];
                                editedWords[index + 4] = settingReult[4];
                            }
                        }

                        #endregion
                    }

                }

                #endregion

                #region ***СОЗДАЁМ СТРОКУ ИЗМЕНЁННЫХ СЛЭЙВА***

                string updateSettingsString = "";
                StringBuilder updateSettingsStringBuilder = new StringBuilder();

                #region ***Слейв пути подстановки***

                // Each word is formatted with 'x4', e.g. 10 becomes '000a' and 65535 becomes
                // 'ffff', so the result has exactly four characters per word of the original
                // block.
                for (int i = 0; i < originalWords.Count; i++)
                {
                    updateSettingsString += originalWords[i].ToString("x4");

                    updateSettingsStringBuilder.Append(editedWords[i].ToString("x4"));
                }

                #endregion

                bloks.Clear();
                originalWords.Clear();
                editedWords.Clear();

                // The returned string is built from editedWords, so it carries the re-encoded
                // values.
                return updateSettingsStringBuilder.ToString();

                #endregion
            }

            // Reached when block 1 parses to null or to fewer than two words; the caller then
            // writes an empty settings block.
            return "";
        }
        #endregion

        #region ***Метод: Валидация уставки в зависимости от формата***
        /// <summary>
        /// Returns an empty string when settingValue suits formatID, otherwise a message for the
        /// user; IDs not listed, and 11, 24, 36 and 37, accept any text. A number outside
        /// minValue..maxValue is refused when minValue is below maxValue.
        /// </summary>
        private string ValidateSettingValue(string settingValue, int formatID, float minValue, float maxValue)
        {
            string res = string.Empty;
            switch (formatID)
            {
                // Format 0: at most five characters that parse as UInt16, e.g. '65535' passes
                // while '70000' fails TryParse and gets the range message.
                case 0:
                    if (settingValue.Length >= 6)
                    {
                        res = "Значение не может содержать более 5 разрядов!";
                    }
                    else
                    {
                        UInt16 value;
                        if (!UInt16.TryParse(settingValue, out value) || (minValue < maxValue && (value < minValue || value > maxValue)))
                        {
                            res = "Введите целое беззнаковое число в диапазоне:" + minValue + '-' + maxValue;
                        }
                    }
                    break;
                // Formats 1, 2 and 3 allow up to six characters with at most one, two or three
                // digits after a comma, e.g. for format 2 '12,345' is rejected because '345' has
                // three digits.
                case 1:
                    if (settingValue.Length >= 7)
                    {
                        res = "Значение не может содержать более 5 разрядов!";
                    }
                    else
                    {
                        string[] values = settingValue.Split(',');
                        if (values.Length >= 2 && values[1].Length > 1)
                        {
                            res = "Превышено число знаков после запятой! - " + values[1].Length;
                        }
                        else
                        { 
                        float value;
                        // Parsing uses the current culture with NumberStyles.Float, which permits
                        // no group separators, so a comma parses only in cultures whose decimal
                        // separator is a comma; elsewhere '1,5' gets the range message.
                        if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out value) || (minValue < maxValue && (value < minValue || value > maxValue)))
                        {
                            res = "Введите число в диапазоне:" + minValue + '-' + maxValue;
                        }
                        }
                    }
                    break;
                case 2:
                    if (settingValue.Length >= 7)
                    {
                        res = "Значение не может содержать более 5 разрядов!";
                    }
                    else
                    {
                        string[] values = settingValue.Split(',');
                        if (values.Length >= 2 && values[1].Length > 2)
                        {
                            res = "Превышено число знаков после запятой! - " + values[1].Length;
                        }
                        else
                        {

                        float value;
                        if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out value) || (minValue < maxValue && (value < minValue || value > maxValue)))
                        {
                            res = "Введите число в диапазоне:" + minValue + '-' + maxValue;
                        }
                        }
                    }
                    break;
                case 3:
                    if (settingValue.Length >= 7)
                    {
                        res = "Значение не может содержать более 5 разрядов!";
                    }
                    else
                    {
                        string[] values = settingValue.Split(',');
                        if (values.Length >= 2 && values[1].Length > 3)
                        {
                            res = "Превышено число знаков после запятой! - " + values[1].Length;
                        }
                        else
                        {

                            float value;
                            if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out value) || (minValue < maxValue && (value < minValue || value > maxValue)))
                            {
                                res = "Введите число в диапазоне:" + minValue + '-' + maxValue;
                            }
                        }
                    }
                    break;
                // Format 4: up to five characters parsed as a signed int, so a sign counts toward
                // the length, e.g. '-1234' passes.
                case 4:
                    if (settingValue.Length >= 6)
                    {
                        res = "Значение не может содержать более 5 разрядов!";
                    }
                    else
                    {
                        int value;
                        if (!int.TryParse(settingValue, out value) || (minValue < maxValue && (value < minValue || value > maxValue)))
                        {
                            res = "Введите целое число в диапазоне:" + minValue + '-' + maxValue;
                        }
                    }
                    break;
                // Format 5 applies the same rule as format 1.
                case 5:
                    if (settingValue.Length >= 7)
                    {
                        res = "Значение не может содержать более 5 разрядов!";
                    }
                    else
                    {
                        string[] values = settingValue.Split(',');
                        if (values.Length >= 2 && values[1].Length > 1)
                        {
                            res = "Превышено число знаков после запятой! - " + values[1].Length;
                        }
                        else
                        {
                        float value;
                        if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out value) || (minValue < maxValue && (value < minValue || value > maxValue)))
                        {
                            res = "Введите число в диапазоне:" + minValue + '-' + maxValue;
                        }
                        }
                    }
                    break;
                // Format 6 passes once both the 'ч' and 'мин' markers are present, e.g.
                // '30ч20мин'.
                case 6:
                    if (!settingValue.Contains("ч"))
                    {
                        res = "Некорректный формат времени! \n Отсутствует часовой разделитель. Образец: 30ч20мин";
                    }
                    else if (!settingValue.Contains("мин"))
                    {
                        res = "Некорректный формат времени! \n Отсутствует минутный разделитель. Образец: 30ч20мин";
                    }
                    else
                    {
                        string[] timePart = settingValue.Replace("мин", "").Split('ч');
                    }
                    break;
                // Format 7 passes once both 'мин' and 'с' are present, e.g. '122мин25с'.
                case 7:
                    if (!settingValue.Contains("мин"))
                    {
                        res = "Некорректный формат времени! \n Отсутствует минутный разделитель. Образец: 122мин25с";
                    }
                    else if (!settingValue.Contains("с"))
                    {
                        res = "Некорректный формат времени! \n Отсутствует секундный разделитель. Образец: 122мин25с";
                    }
                    else
                    {
                        string[] timePart = settingValue.Replace("с", "").Replace("мин", ".").Split('.');
                    }
                    break;
                // Format 8 passes whenever the text contains a '.'.
                case 8:
                    if (!settingValue.Contains("."))
                    {
                        res = "Некорректный формат даты! \n Отсутствует разделитель. Образец: 01.06";
                    }
                    else
                    {
                        string[] timePart = settingValue.Split('.');
                    }
                    break;
                // Format 9 passes whenever the text contains a ':'.
                case 9:
                    if (!settingValue.Contains(":"))
                    {
                        res = "Некорректный формат времени! \n Отсутствует разделитель. Образец: 01:15";
                    }
                    else
                    {
                        string[] timePart = settingValue.Split(':');
                    }
                    break;
                // Format 10 needs an 'h' somewhere in the text and a total length of exactly six
                // characters.
                case 10:
                    if (!settingValue.Contains("h"))
                    {
                        res = "Некорректный формат числа! \n Отсутствует символ - h. Образец: 000Fh";
                    }
                    else if (settingValue.Length != 6)
                    {
                        res = "Значение должно содержать 5 разрядов!";
                    }
                    break;
                case 11:
                    break;
                // Format 13 repeats the format 0 rule; ushort is the same type as UInt16.
                case 13:
                    if (settingValue.Length >= 6)
                    {
                        res = "Значение не может содержать более 5 разрядов!";
                    }
                    else
                    {
                        ushort value;
                        if (!ushort.TryParse(settingValue, out value) || (minValue < maxValue && (value < minValue || value > maxValue)))
                        {
                            res = "Введите целое беззнаковое число в диапазоне:" + minValue + '-' + maxValue;
                        }
                    }
                    break;
                // Formats 14, 15 and 16 repeat formats 1, 2 and 3, allowing one, two and three
                // decimals.
                case 14:
                    if (settingValue.Length >= 7)
                    {
                        res = "Значение не может содержать более 5 разрядов!";
                    }
                    else
                    {
                        string[] values = settingValue.Split(',');
                        if (values.Length >= 2 && values[1].Length > 1)
                        {
                            res = "Превышено число знаков после запятой! - " + values[1].Length;
                        }
                        else
                        {

                            float value;
                            if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out value) || (minValue < maxValue && (value < minValue || value > maxValue)))
                            {
                                res = "Введите число в диапазоне:" + minValue + '-' + maxValue;
                            }
                        }
                    }
                    break;
                case 15:
                    if (settingValue.Length >= 7)
                    {
                        res = "Значение не может содержать более 5 разрядов!";
                    }
                    else
                    {
                        string[] values = settingValue.Split(',');
                        if (values.Length >= 2 && values[1].Length > 2)
                        {
                            res = "Превышено число знаков после запятой! - " + values[1].Length;
                        }
                        else
                        {

                            float value;
                            if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out value) || (minValue < maxValue && (value < minValue || value > maxValue)))
                            {
                                res = "Введите число в диапазоне:" + minValue + '-' + maxValue;
                            }
                        }
                    }
                    break;
                case 16:
                    if (settingValue.Length >= 7)
                    {
                        res = "Значение не может содержать более 5 разрядов!";
                    }
                    else
                    {
                        string[] values = settingValue.Split(',');
                        if (values.Length >= 2 && values[1].Length > 3)
                        {
                            res = "Превышено число знаков после запятой! - " + values[1].Length;
                        }
                        else
                        {

                            float value;
                            if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out value) || (minValue < maxValue && (value < minValue || value > maxValue)))
                            {
                                res = "Введите число в диапазоне:" + minValue + '-' + maxValue;
                            }
                        }
                    }
                    break;
                case 19:
                    String[] strarray = settingValue.Split('.');
                    if ((strarray.Length > 4) || (strarray.Length < 4))
                    {
                        res = "IP адрес должен содержать 4 части!";
                    }
                    else
                    {
                        short sI1, sI2, sI3, sI4;
                        if (!short.TryParse(strarray[0], out sI1) || !short.TryParse(strarray[1], out sI2) ||
                            !short.TryParse(strarray[2], out sI3) || !short.TryParse(strarray[3], out sI4))
                        {
                            res = "Части IP адреса должны быть числами!";
                        }
                    }
                    break;
                // Formats 20, 22, 26, 27 and 38 only cap the length, at 10, 4, 8, 6 and 4
                // characters.
                case 20:
                    if (settingValue.Length >= 11)
                    {
                        res = "Значение не может содержать более 10 символов!";
                    }
                    break;
                // Formats 21 and 29 allow up to ten characters parsed as UInt32, so '4294967295'
                // passes and '4294967296' overflows TryParse.
                case 21:
                    if (settingValue.Length >= 11)
                    {
                        res = "Значение не может содержать более 11 разрядов!";
                    }
                    else
                    {
                        uint value;
                        if (!UInt32.TryParse(settingValue, out value) || (minValue < maxValue && (value < minValue || value > maxValue)))
                        {
                            res = "Введите целое положительное число в диапазоне:" + minValue + '-' + maxValue;
                        }
                    }
                    break;
                case 22:
                    if (settingValue.Length >= 5)
                    {
                        res = "Значение не может содержать более 4 символов!";
                    }
                    break;
                // Format 23 needs only a '/' separator, e.g. '23/55'.
                case 23:
                    if (settingValue.Contains("/"))
                    {
                        string[] temp = settingValue.Split('/');
                    }
                    else
                    {
                        res = "Некорректный формат температуры! \n Отсутствует разделитель - /. Образец: 23/55";
                    }
                    break;
                case 24:
                    break;
                // Format 25 requires eleven characters after trimming and a '.', as ConvertFormat
                // shows it ('20.16.03.15'); the four pairs joined as '2016.03.15' go to
                // DateTime.TryParse in the current culture.
                case 25:
                    if (settingValue.Trim().Length != 11)
                    {
                        res = "Некорректный формат даты! \n Отсутствует разделитель. Образец: 2016.03.15";
                    }
                    else if (!settingValue.Contains("."))
                    {
                        res = "Некорректный формат даты! \n Отсутствует разделитель. Образец: 2016.03.15";
                    }
                    else if (settingValue.Split('.').Length < 4)
                    {
                        res = "Введите корректные значения даты!";
                    }
                    else
                    {
                        string[] setDate = settingValue.Split('.');
                        StringBuilder dateBuilder = new StringBuilder();
                        dateBuilder.Append(setDate[0] + setDate[1])
                            .Append(".").Append(setDate[2])
                            .Append(".").Append(setDate[3]);

                        DateTime datetime;
                        if (!DateTime.TryParse(dateBuilder.ToString(), out datetime))
                        {
                            res = "Введите корректные значения даты!";
                        }
                    }
                    break;
                case 26:
                    if (settingValue.Length >= 9)
                    {
                        res = "Значение не может содержать более 8 символов!";
                    }
                    break;
                case 27:
                    if (settingValue.Length >= 7)
                    {
                        res = "Значение не может содержать более 6 символов!";
                    }
                    break;
                // Format 28 reads the text as a binary number, e.g. '1010' is 10; text longer than
                // sixteen characters, or text that Convert.ToUInt16 with base 2 rejects, gets a
                // message.
                case 28:
                    if (settingValue.Length >= 17)
                    {
                        res = "Значение не может содержать более 16 символов!";
                    }
                    else
                    {
                        try
                        {
                            Convert.ToUInt16(settingValue, 2);
                        }
                        catch (Exception)
                        {
                            res = "Введите двоичное число!";
                        }
                    }
                    break;
                case 29:
                    if (settingValue.Length >= 11)
                    {
                        res = "Значение не может содержать более 11 разрядов!";
                    }
                    else
                    {
                        uint value;
                        if (!UInt32.TryParse(settingValue, out value) || (minValue < maxValue && (value < minValue || value > maxValue)))
                        {
                            res = "Введите целое положительное число в диапазоне:" + minValue + '-' + maxValue;
                        }
                    }
                    break;
                // Formats 30, 31 and 32 allow up to eleven characters with one, two or three
                // decimals.
                case 30:
                    if (settingValue.Length >= 12)
                    {
                        res = "Значение не может содержать более 5 разрядов!";
                    }
                    else
                    {
                        string[] values = settingValue.Split(',');
                        if (values.Length >= 2 && values[1].Length > 1)
                        {
                            res = "Превышено число знаков после запятой! - " + values[1].Length;
                        }
                        else
                        {

                            float value;
                            if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out value) || (minValue < maxValue && (value < minValue || value > maxValue)))
                            {
                                res = "Введите число в диапазоне:" + minValue + '-' + maxValue;
                            }
                        }
                    }
                    break;
                case 31:
                    if (settingValue.Length >= 12)
                    {
                        res = "Значение не может содержать более 5 разрядов!";
                    }
                    else
                    {
                        string[] values = settingValue.Split(',');
                        if (values.Length >= 2 && values[1].Length > 2)
                        {
                            res = "Превышено число знаков после запятой! - " + values[1].Length;
                        }
                        else
                        {

                            float value;
                            if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out value) || (minValue < maxValue && (value < minValue || value > maxValue)))
                            {
                                res = "Введите число в диапазоне:" + minValue + '-' + maxValue;
                            }
                        }
                    }
                    break;
                case 32:
                    if (settingValue.Length >= 12)
                    {
                        res = "Значение не может содержать более 5 разрядов!";
                    }
                    else
                    {
                        string[] values = settingValue.Split(',');
                        if (values.Length >= 2 && values[1].Length > 3)
                        {
                            res = "Превышено число знаков после запятой! - " + values[1].Length;
                        }
                        else
                        {

                            float value;
                            if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out value) || (minValue < maxValue && (value < minValue || value > maxValue)))
                            {
                                res = "Введите число в диапазоне:" + minValue + '-' + maxValue;
                            }
                        }
                    }
                    break;
                // Format 33 allows up to five characters and four decimals, e.g. '0,125' passes
                // the decimal check.
                case 33:
                    if (settingValue.Length >= 6)
                    {
                        res = "Значение не может содержать более 5 разрядов!";
                    }
                    else
                    {
                        string[] values = settingValue.Split(',');
                        if (values.Length >= 2 && values[1].Length > 4)
                        {
                            res = "Превышено число знаков после запятой! - " + values[1].Length;
                        }
                        else
                        {

                            float value;
                            if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out value) || (minValue < maxValue && (value < minValue || value > maxValue)))
                            {
                                res = "Введите число в диапазоне:" + minValue + '-' + maxValue;
                            }
                        }
                    }
                    break;
                // Format 34 needs exactly ten characters with a '.', e.g. '2016.03.15', before
                // DateTime.TryParse in the current culture.
                case 34:
                    if (settingValue.Length != 10)
                    {
                        res = "Некорректный формат даты! \n Отсутствует разделитель. Образец: 2016.03.15";
                    }
                    else if (!settingValue.Contains("."))
                    {
                        res = "Некорректный формат даты! \n Отсутствует разделитель. Образец: 2016.03.15";
                    }
                    else
                    {
                        string[] setDate = settingValue.Split('.');
                        DateTime datetime;
                        if (!DateTime.TryParse(settingValue, out datetime))
                        {
                            res = "Введите некорректные значения даты!";
                        }
                    }
                    break;
                // Format 35 needs eight characters after trimming and a ':', e.g. '10:20:17',
                // then runs DateTime.TryParse on the untrimmed text.
                case 35:
                    if (settingValue.Trim().Length != 8)
                    {
                        res = "Некорректный формат времени! \n Отсутствует разделитель. Образец: 10:20:17";
                    }
                    else if (!settingValue.Contains(":"))
                    {
                        res = "Некорректный формат времени! \n Отсутствует разделитель. Образец: 10:20:17";
                    }
                    else
                    {
                        string[] setDate = settingValue.Split(':');
                        DateTime datetime;
                        if (!DateTime.TryParse(settingValue, out datetime))
                        {
                            res = "Введите некорректные значения времени!";
                        }
                    }
                    break;
                case 36:
                    break;
                case 37:
                    break;
                case 38:
                    if (settingValue.Length >= 5)
                    {
                        res = "Значение не может содержать более 4 символов!";
                    }
                    break;
            }
            return res;
        }


        #endregion

        /// <summary>
        /// Runs for every painted cell of an ARH settings grid; the initializer marks the whole
        /// table read-only, so this handler is what unlocks column 3 of record rows, and it also
        /// colours that column when the grid has five columns.
        /// </summary>
        public void GridGroupingControl_QueryCellStyleInfo_IxnomexARH(object sender, GridTableCellStyleInfoEventArgs e)
        {
            GridGroupingControl groupingGrid = (GridGroupingControl)sender;
            // Display rows 0 to 2 and every column other than 3 are left alone, so only the value
            // cells below them are styled.
            if (e.TableCellIdentity.RowIndex > 2 && e.TableCellIdentity.ColIndex == 3)
            {
                if (e.TableCellIdentity.TableCellType == GridTableCellType.RecordFieldCell ||
                    e.TableCellIdentity.TableCellType == GridTableCellType.AlternateRecordFieldCell)
                {
                    Record record = e.TableCellIdentity.Table.DisplayElements[e.TableCellIdentity.RowIndex].GetRecord();

                    #region ***Валидация на изменение значения в одной из ДВУХ колонок***
                    // With five columns, column 2 holds the current value and column 4 the value
                    // it is compared with; an empty column 4 keeps the default colour.
                    if (groupingGrid.TableDescriptor.Columns.Count == 5)
                    {
                        string currentValue = record.GetValue(groupingGrid.TableDescriptor.Columns[2].Name).ToString();
                        string settingsValue = record.GetValue(groupingGrid.TableDescriptor.Columns[4].Name).ToString();
                        if (settingsValue != string.Empty)
                        {
                            double currentValueDouble = 0;
                            double settingsValueDouble = 0;
                            // The numeric comparison comes first, so '007' and '7' count as equal
                            // and turn green; if either side fails to parse in the current
                            // culture, the texts are compared exactly.
                            if (Double.TryParse(currentValue, out currentValueDouble) &&
                                Double.TryParse(settingsValue, out settingsValueDouble))
                            {
                                if (currentValueDouble != settingsValueDouble)
                                {
                                    e.Style.BackColor = Color.LightPink;
                                }
                                else
                                {
                                    e.Style.BackColor = Color.LightGreen;
                                }
                            }
                            else
                            {
                                if (!currentValue.Equals(settingsValue))
                                {
                                    e.Style.BackColor = Color.LightPink;
                                }
                                else
                                {
                                    e.Style.BackColor = Color.LightGreen;
                                }
                            }
                        }
                    }
                    #endregion

                    // Only rows whose column 1 holds a VValue become editable; all others stay
                    // read-only.
                    VValue vValue = record.GetValue(groupingGrid.TableDescriptor.Columns[1].Name) as VValue;
                    if (e.TableCellIdentity.ColIndex == 3 && vValue != null)
                    {
                        int index = Convert.ToInt32(record.GetValue(groupingGrid.TableDescriptor.Columns[0].Name));
                        ValueSetting setting = new ValueSetting();
                        // Linear search by position on every cell query; when no setting matches,
                        // a fresh ValueSetting is used in place of a match.
                        foreach (ValueSetting settingTemp in _projectBlock.Beus.Settings.ValueSettings)
                        {
                            if (settingTemp.Position == index)
                            {
                                setting = settingTemp;
                                break;
                            }
                        }

                        // Format 11 settings get a combo box listing the names of their enum's
                        // values; if the enum is not found the method returns before the cell is
                        // unlocked, so it stays read-only.
                        if (setting.FormatID == 11)
                        {
                            EnumItem enumItem = _projectBlock.Beus.FindEnum(setting.EnumID);
                            if (enumItem == null)
                            {
                                return;
                            }

                            StringCollection listForValueMethod = new StringCollection();

                            foreach (ValueEnum valueEnum in enumItem.Values)
                            {
                                listForValueMethod.Add(valueEnum.Name);
                            }

                            e.Style.CellType = GridCellTypeName.ComboBox;
                            e.Style.ChoiceList = listForValueMethod;
                            e.Style.ReadOnly = false;

                        }
                        else
                        {
                            e.Style.ReadOnly = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validates the pending text of an edited ARH value cell before it is committed, using the
        /// format, minimum and maximum of the setting whose position is in column 0.
        /// </summary>
        public void GridGroupingControl_CurrentCellValidating_IxnomexARH(object sender, CancelEventArgs e)
        {
            GridTableControl gridTableSettings = (GridTableControl)sender;
            GridCurrentCell currentCell = gridTableSettings.CurrentCell;
            // Same gating as the style handler, so only column 3 below the first three display
            // rows is validated.
            if (currentCell.RowIndex > 2 && currentCell.ColIndex == 3)
            {
                Record record = gridTableSettings.Table.DisplayElements[currentCell.RowIndex].GetRecord();
                VValue vValue = record.GetValue(gridTableSettings.TableDescriptor.Columns[1].Name) as VValue;

                #region ***Определение param для ValidateValue***

                // Column 0 holds the setting's word position, which is matched against
                // ValueSetting.Position.
                int index = Convert.ToInt32(record.GetValue(gridTableSettings.TableDescriptor.Columns[0].Name));
                ValueSetting setting = new ValueSetting();
                foreach (ValueSetting settingTemp in _projectBlock.Beus.Settings.ValueSettings)
                {
                    if (settingTemp.Position == index)
                    {
                        setting = settingTemp;
                        break;
                    }
                }

                #endregion

                string currentValue = record.GetValue(gridTableSettings.TableDescriptor.Columns[2].Name).ToString();
                string range = vValue.Range;
                // ControlText is the text currently in the cell editor, trimmed, not the value
                // stored in the record.
                string controlText = currentCell.Renderer.ControlText.Trim();
                var validateText = ValidateSettingValue(controlText, setting.FormatID, setting.MinValue, setting.MaxValue);
                // SetError shows the message through the error box and icon that
                // InitGroupingGridForSetting_IxnomexRAH enables.
                if (validateText != string.Empty)
                {
                    gridTableSettings.CurrentCell.SetError(validateText);
                    e.Cancel = true;
                }
            }

        }



        /// <summary>
        /// Performs the same row, column and cell-type checks as the ARH style handler and fetches
        /// the record, but changes no style.
        /// </summary>
        public void GridGroupingControl_QueryCellStyleInfo_IxnomexEHF(object sender, GridTableCellStyleInfoEventArgs e)
        {
            GridGroupingControl groupingGrid = (GridGroupingControl)sender;
            if (e.TableCellIdentity.RowIndex > 2 && e.TableCellIdentity.ColIndex == 3)
            {
                if (e.TableCellIdentity.TableCellType == GridTableCellType.RecordFieldCell ||
                    e.TableCellIdentity.TableCellType == GridTableCellType.AlternateRecordFieldCell)
                {
                    Record record = e.TableCellIdentity.Table.DisplayElements[e.TableCellIdentity.RowIndex].GetRecord();
                }
            }
        }

        /// <summary>
        /// Paints column 3 of the changes list in three runs when its text holds two double quotes:
        /// the part before the first quote, the quoted part including both quotes, and the rest.
        /// </summary>
        public void GridGroupingControl_TableControlDrawCellDisplayText(object sender,GridTableControlDrawCellDisplayTextEventArgs e)
        {
            GridTableCellStyleInfo style = e.Inner.Style as GridTableCellStyleInfo;
            GridGroupingControl groupingGrid = (GridGroupingControl)sender;
            if (style.TableCellIdentity.RowIndex > 2 && style.TableCellIdentity.ColIndex == 3)
            {
                Graphics graphics = e.Inner.Graphics;
                Record record = style.TableCellIdentity.Table.DisplayElements[style.TableCellIdentity.RowIndex].GetRecord();
                Font font = groupingGrid.Font;

                StringFormat format = new StringFormat();
                format.LineAlignment = StringAlignment.Far;
                format.FormatFlags = StringFormatFlags.NoWrap;
                format.Trimming = StringTrimming.EllipsisWord;


                string currentValue = record.GetValue(groupingGrid.TableDescriptor.Columns[2].Name).ToString();

                // With no quote, indexFirst is -1 and the second search starts at 0, also giving
                // -1; a single quote also leaves indexSecond at -1, so in both cases the grid
                // draws the text itself.
                int indexFirst = currentValue.IndexOf('"');
                int indexSecond = currentValue.IndexOf('"', indexFirst + 1);

                if ((indexFirst != -1) && (indexSecond != -1))
                {
                    string part1 = currentValue.Substring(0, indexFirst);
                    // Example: 'Set "Speed" to 5' splits into 'Set ', '"Speed"' and ' to 5'.
                    string part2 = currentValue.Substring(indexFirst, indexSecond - indexFirst + 1);
                    string part3 = currentValue.Substring(indexSecond + 1, currentValue.Length - indexSecond - 1);

                    Brush blackBrush = Brushes.Black;
                    // The quoted run is drawn with this blue brush; the other runs use black.
                    Brush blueBrush = Brushes.Blue;

                    graphics.DrawString(part1, font, blackBrush, e.Inner.ClipBounds, format);

                    // Each later run starts at the left edge plus the measured width of all
                    // preceding text, and its rectangle shrinks by the same width so ellipsis
                    // trimming applies to what still fits.
                    SizeF sizePart1 = graphics.MeasureString(part1, font, e.Inner.ClipBounds.Location, StringFormat.GenericTypographic);
                    RectangleF clipRect2 = new RectangleF(e.Inner.ClipBounds.X + sizePart1.Width, e.Inner.ClipBounds.Y, e.Inner.ClipBounds.Width - sizePart1.Width, e.Inner.ClipBounds.Height);

                    graphics.DrawString(part2, font, blueBrush, clipRect2, format);

                    SizeF sizePart2 = graphics.MeasureString(part1 + part2, font, e.Inner.ClipBounds.Location, StringFormat.GenericTypographic);
                    RectangleF clipRect3 = new RectangleF(e.Inner.ClipBounds.X + sizePart2.Width, e.Inner.ClipBounds.Y, e.Inner.ClipBounds.Width - sizePart2.Width, e.Inner.ClipBounds.Height);

                    graphics.DrawString(part3, font, blackBrush, clipRect3, format);

                    // Cancel stops the grid from drawing the plain text over the three coloured
                    // runs.
                    e.Inner.Cancel = true;
                }
                format.Dispose();
            }
        }


        /// <summary>
        /// Shared setup for ARH settings grids: auto-sized wrapping cells, a filter bar using the
        /// custom filter cell, sorting by the '№' column, and an error box and icon for validation
        /// failures.
        /// </summary>
        public static void InitGroupingGridForSetting_IxnomexRAH(ref GridGroupingControl gridGroupingControl)
        {
            // GridEngineFactory.Factory is static, so this assignment replaces the engine factory
            // for the whole process, not just for this grid.
            GridEngineFactory.Factory = new Syncfusion.GridHelperClasses.AllowResizingIndividualRows();
            gridGroupingControl.Dock = DockStyle.Fill;

            #region
            gridGroupingControl.VerticalScrollTips = true;
            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.RecordFieldCell.AutoSize = true;
            gridGroupingControl.Appearance.AnyRecordFieldCell.AutoSize = true;
            gridGroupingControl.Appearance.AnyPreviewCell.AutoSize = true;
            gridGroupingControl.Appearance.RecordFieldCell.WrapText = true;
            gridGroupingControl.Appearance.AnyRecordFieldCell.WrapText = true;
            gridGroupingControl.TableControl.CurrentCell.ShowErrorMessageBox = true;
            gridGroupingControl.TableControl.CurrentCell.ShowErrorIcon = true;
            gridGroupingControl.TableControl.CurrentCell.ValidationErrorText = string.Empty;
            gridGroupingControl.Appearance.AnyRecordFieldCell.HorizontalAlignment =
                GridHorizontalAlignment.Center;
            //*****Columns property*****
            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            gridGroupingControl.TableDescriptor.Columns[0].Appearance.AnyRecordFieldCell.CellType = "System.String";
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.HorizontalAlignment =
                GridHorizontalAlignment.Left;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
            gridGroupingControl.TableDescriptor.Columns[2].Width = 130;
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyCell.HorizontalAlignment =
                GridHorizontalAlignment.Left;
            // Removing from VisibleColumns only hides the column; it stays in Columns and in the
            // bound data.
            gridGroupingControl.TableDescriptor.VisibleColumns.Remove("Index");
            gridGroupingControl.TableOptions.ColumnHeaderRowHeight = 30;
            gridGroupingControl.TableOptions.ColumnsMaxLengthStrategy = GridColumnsMaxLengthStrategy.MaxLengthSummary;
            // Every cell starts read-only; the ARH style handler lifts this cell by cell.
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;


            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";
            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = Color.AliceBlue;

            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;

            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                gridGroupingControl.TableDescriptor.Columns[i].AllowFilter = true;
            }
            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            gridGroupingControl.TableOptions.AllowDragColumns = true;
            gridGroupingControl.TableOptions.AllowSortColumns = true;
            gridGroupingControl.TableOptions.ListBoxSelectionMode = SelectionMode.One;
            gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.DrawAlphablend;
            // The custom filter model is registered under 'MyFilterCell' and then named as the
            // filter bar cell type; the two strings must match.
            CustomFilterCellModel customFilterCellModel = new CustomFilterCellModel(gridGroupingControl.TableModel) { GroupingGrid = gridGroupingControl };
            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", customFilterCellModel);
            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";
            // Requires a column named '№', by which the grid is first sorted in ascending order.
            gridGroupingControl.TableDescriptor.SortedColumns.Add("№", System.ComponentModel.ListSortDirection.Ascending);
            // Row heights are fitted once now and again on every column resize through the handler
            // below, so wrapped text keeps its full height.
            gridGroupingControl.TableModel.RowHeights.ResizeToFit(GridRangeInfo.Table());
            gridGroupingControl.TableControlResizingColumns += gridGroupingControl_TableControlResizingColumns;
            #endregion
        }

        /// <summary>
        /// EHF variant of the grid setup: the same auto-size and filter options, plus any-cell
        /// selection, a field chooser, and a filter cell model with no filter options or select
        /// texts.
        /// </summary>
        public static void InitGroupingGridSettings_IxnomexEHF(ref GridGroupingControl gridGroupingControl)
        {
            GridEngineFactory.Factory = new Syncfusion.GridHelperClasses.AllowResizingIndividualRows();
            gridGroupingControl.Dock = DockStyle.Fill;

            #region
            gridGroupingControl.VerticalScrollTips = true;
            gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            gridGroupingControl.Appearance.RecordFieldCell.AutoSize = true;
            gridGroupingControl.Appearance.RecordFieldCell.WrapText = true;
            gridGroupingControl.Appearance.AnyRecordFieldCell.WrapText = true;
            //***Column property***
            gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            gridGroupingControl.TableDescriptor.Columns[0].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;
            gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
            gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;
            gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            // ShowCaption is set false here and true again further down; the later assignment is
            // the one that takes effect.
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = false;
            gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;
            gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = Color.AliceBlue;
            gridGroupingControl.TableOptions.ColumnHeaderRowHeight = 30;
            gridGroupingControl.TableOptions.ColumnsMaxLengthStrategy = GridColumnsMaxLengthStrategy.MaxLengthSummary;
            for (int i = 0; i < gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                gridGroupingControl.TableDescriptor.Columns[i].AllowFilter = true;
            }
            gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";

            gridGroupingControl.OptimizeFilterPerformance = true;
            gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            gridGroupingControl.TableOptions.AllowDragColumns = true;
            gridGroupingControl.TableOptions.AllowSortColumns = true;
            gridGroupingControl.TableOptions.ListBoxSelectionMode = SelectionMode.One;
            gridGroupingControl.TableOptions.AllowSelection = GridSelectionFlags.Any;
            gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.DrawAlphablend;
            gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;

            // The filter model is bound to this grid and configured with an empty options list,
            // null select texts, and floating, merging and choice lists turned off.
            CustomFilterCellModel customFilterCellModel = new CustomFilterCellModel(gridGroupingControl.TableModel)
            {
                ButtonBarSize = new Size(),
                BindingContext = null,
                ForceCoveredCellFullBounds = false,
                AllowFloating = false,
                AllowMerging = false,
                SupportsChoiceList = false,
                AllowDoubleClickChangeSelectedIndex = false,
                SelectAllText = null,
                SelectCustomText = null,
                SelectEmptyText = null,
                GroupingGrid = gridGroupingControl,
                FilterBarOptions = new string[] { }
            };

            gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", customFilterCellModel);

            gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";

            // Constructed only for its side effect of attaching a field chooser to the grid; the
            // instance itself is not kept.
            new Syncfusion.GridHelperClasses.FieldChooser(gridGroupingControl);

            gridGroupingControl.TableModel.RowHeights.ResizeToFit(GridRangeInfo.Table());
            gridGroupingControl.TableControlResizingColumns += gridGroupingControl_TableControlResizingColumns;
            #endregion
        }

        /// <summary>
        /// Re-fits all row heights whenever columns are resized, since narrower columns wrap text
        /// onto more lines.
        /// </summary>
        public static void gridGroupingControl_TableControlResizingColumns(object sender, GridTableControlResizingColumnsEventArgs e)
        {  //авторасширение строк в зависимости от длины текста
            (sender as GridGroupingControl).TableModel.RowHeights.ResizeToFit(GridRangeInfo.Table());
        }

        /// <summary>
        /// Empties the tab control and drops the reference; afterwards every member that touches
        /// _tabControlAdvEx throws NullReferenceException, so this must be the last call made on
        /// the control.
        /// </summary>
        public void ClearControlMemory()
        {
            if (_tabControlAdvEx.TabPages.Count > 0)
            {
                for (int i = 0; i < _tabControlAdvEx.TabPages.Count; i++)
                {
                }
            }
            _tabControlAdvEx.TabPages.Clear();
            _tabControlAdvEx = null;
        }
    }
}
