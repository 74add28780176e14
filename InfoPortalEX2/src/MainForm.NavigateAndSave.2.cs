/*
 * Handles the main form's settings, save, help, filter, Excel-export, communication and
 * user-filter commands. The handlers share one source of state: MainTabControlExt, whose Tag holds
 * the loaded ProjectBlock and whose pages are found by fixed index or by control type. They also
 * use the static IxnomexEHFImage data and the folder paths in Properties.Settings. The save
 * handlers split the project's file into blocks with ImageTools.ReadBloks, keep some blocks, join
 * them with ":" and ".:" separators, and write the text out. GetSettingsString rebuilds block 1
 * from the values currently shown in the settings grids, and the UST save and the save at closing
 * both depend on it.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;


using System.IO;
using System.Text;

using System.Diagnostics;
using System.Globalization;
////////////////////////////////////////////////
using image;
using brasavel;
using brasavel.CustomGUIComponent;
using brasavel.SettingsGridControl;
using brasavel.ParametersGridControl;
using brasavel.IxnomexEHFParserWrapper;


using Syncfusion.Grouping;
using Syncfusion.GridHelperClasses;

using Syncfusion.Windows.Forms;

using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Grid;

using InfoPortalEX2.CommunicationWindow;
using InfoPortalEX2.UserFilterMasterWindow;

using Parser;
using System.Data;

namespace InfoPortalEX2
{
    public partial class MainForm : Form
    {
        #region Settings
        /// <summary>
        /// Takes the journal row under the current cell and reloads the settings control with the
        /// settings snapshot for that row's date. The journal must be tab 1, so the handler returns
        /// if there are fewer than two tabs or if tab 1's first control is not a JournalControl.
        /// </summary>
        private void MoveToSettingsActualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TabControlAdvEx ctrAux = MainTabControlExt;
            ProjectBlock projSave = (ProjectBlock)MainTabControlExt.Tag;
            if (ctrAux == null || ctrAux.TabCount < 2) return;
            Syncfusion.Windows.Forms.Tools.TabPageAdv journalPage = ctrAux.TabPages[1];
            if (!(journalPage.Controls[0] is JournalControl)) return;

            GridGroupingControl gridJournal = (journalPage.Controls[0] as JournalControl).GroupingGrid;
            GridCurrentCell cell = gridJournal.TableControl.CurrentCell;



            TabPageAdv settingPage = null;

            // Keeps the last tab whose first control is a SettingsControl. If no such tab exists,
            // the handler does nothing.
            foreach (TabPageAdv page in MainTabControlExt.TabPages)
            {
                if (page.Controls[0] is SettingsControl)
                {
                    settingPage = page;
                }

            }
            if (settingPage == null) return;

            TabControlAdvEx CtrlSettings = (settingPage.Controls[0] as SettingsControl).TabControlAdvEx;



            TabPageAdvEx pageJournals = (TabPageAdvEx)CtrlSettings.TabPages[0];

            // Subtracting 4 turns the grid's row index into a position in FilteredRecords, so a
            // current cell on grid row 10 reads filtered record 6.
            Record recordJournal = gridJournal.Table.FilteredRecords[cell.RowIndex - 4];

            // The header text of descriptor column 1 serves as the field name for the date, which
            // is also how GetTargetPosition reads dates.
            string dateColumnHeaderText = gridJournal.TableDescriptor.Columns[1].HeaderText;



            DateTime dateTime = Convert.ToDateTime(recordJournal[dateColumnHeaderText]);
            string eventText = Convert.ToString(recordJournal[gridJournal.TableDescriptor.VisibleColumns[2].Name]);

            SettingsControl settingsControl = (settingPage.Controls[0] as SettingsControl);

            // Builds the settings tables for exactly that date from the loaded EHF image, and they
            // replace what the settings control was showing.
            List<DataTable> tableList = IxnomexEHFImage.CreateSettingsTreeDataTableListByDateTime(dateTime);
            settingsControl.UpdateSettingsDataTable_IxnomexEHF(tableList);


        }
        /// <summary>
        /// Определяет позицию строки в таблице по дате и тексту уставки
        /// </summary>
        /// <param name="firstIndex">Начальный индекс</param>
        /// <param name="targetDataTime">Дата и время</param>
        /// <param name="targetGroupingControl">Таблица ГУИ</param>
        /// <param name="settingColumnName">Наименование столбца для отбера значения</param>
        /// <param name="targetSettingText">Текст в столбце с параметром</param>
        /// <returns>Номер строки с заданным параметром</returns>
        private int GetTargetPosition(int firstIndex, DateTime targetDataTime, GridGroupingControl targetGroupingControl, string settingColumnName, string targetSettingText)
        {
            // Searches a window of 40 records starting at firstIndex and skips indices past the
            // end of the record list. With firstIndex 100 and 120 records, only records 100 to 119
            // are checked. The first match is returned. If nothing matches, firstIndex itself is
            // returned, so a caller cannot tell a miss from a match at firstIndex.
            for (int i = firstIndex; i < firstIndex + 40; i++)
            {


                if (i < targetGroupingControl.Table.Records.Count)
                {
                    Record record = targetGroupingControl.Table.Records[i];
                    string settingText = record[settingColumnName].ToString();
                    string dateColumnName = targetGroupingControl.TableDescriptor.Columns[1].HeaderText;
                    // CompareTo(...) == 0 needs the date and time to be exactly equal. Contains is
                    // an ordinal, case-sensitive substring test on the setting column's text.
                    if (Convert.ToDateTime(record[dateColumnName]).CompareTo(targetDataTime) == 0 &&
                        settingText.Contains(targetSettingText))
                    {
                        return i;
                    }
                }
            }
            return firstIndex;

        }


        #endregion


        #region Save
        /// <summary>
        /// Saves the journal part of the project's file as a new .ARH file. Only block 0 and block
        /// 2 of the source are kept.
        /// </summary>
        private void SaveJournalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProjectBlock projSave = new ProjectBlock();
            TabControlAdv ctrAux = MainTabControlExt;
            if (ctrAux == null) return;

            projSave = (ProjectBlock)MainTabControlExt.Tag;

            // If the configured folder is missing, it is reset to the application's startup
            // folder. Combining with an empty string leaves the startup path unchanged.
            if (!Directory.Exists(Properties.Settings.Default.FolderSavedJournal))
            {
                Properties.Settings.Default.FolderSavedJournal = Path.Combine(Application.StartupPath, "");
            }

            // Saving goes ahead only when the folder exists, a project is loaded and no EHF
            // archive info is present. Any other case shows the error box, which names the folder.
            if (Directory.Exists(Properties.Settings.Default.FolderSavedJournal)
                   && projSave != null && IxnomexEHFImage.ArhiveInfo == null)
            {
                // The suggested file name is built from the project header's Place, Node, Hole and
                // SerialNum values.
                string header = "Журнал М-е" + projSave.ImHead.Place +
                                " Куст" + projSave.ImHead.Node +
                                " Скв" + projSave.ImHead.Hole +
                                " СУ№" + projSave.ImHead.SerialNum;

                string fileName = projSave.FileName;
                SaveFileDialog sfDialog = new SaveFileDialog();
                sfDialog.Filter = "(*.ARH)|*.ARH";
                sfDialog.FileName = "";
                sfDialog.InitialDirectory = Properties.Settings.Default.FolderSavedJournal;
                sfDialog.FileName = header + ".ARH";
                sfDialog.Title = LocalizationStringsResources.MainFormStrings.SaveFilDialogTitle_SaveJournal;
                if (sfDialog.ShowDialog() == DialogResult.OK)
                {
                    // The project file is read again only after the user confirms the dialog. The
                    // list must hold at least three blocks, because blocks[2] is used.
                    Stream input = File.OpenRead(fileName);
                    List<string> blocks = ImageTools.ReadBloks(input);
                    input.Close();
                    // For blocks "A", "B", "C", the text written is "A:.:C.:.:": block 1 is left
                    // empty and block 2 follows it.
                    StringBuilder sb = new StringBuilder();
                    sb.Append(blocks[0]);
                    sb.Append(":.:");
                    sb.Append(blocks[2]);
                    sb.Append(".:");
                    sb.Append(".:");
                    // The StreamWriter creates the chosen file or overwrites it and writes with
                    // its default UTF-8 encoding.
                    StreamWriter sw = new StreamWriter(sfDialog.FileName);
                    sw.Write(sb);
                    sw.Close();

                }

            }
            else
            {
                MessageBox.Show(LocalizationStringsResources.MainFormStrings.SavingDirectory_1 +
                                 Properties.Settings.Default.FolderSavedJournal + "\n" +
                                 LocalizationStringsResources.MainFormStrings.DoesNoExistCheckDirectoryExists_2 + "или это архив .ehf",
                                 LocalizationStringsResources.MainFormStrings.Attention,
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Hands the actual saving to the first tab whose first control is a SettingsControl; the
        /// break stops at that first one. The folder fallback works the same way as in the journal
        /// save.
        /// </summary>
        private void SaveSettingsToESTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProjectBlock projSave = new ProjectBlock();
            TabControlAdv ctrAux = MainTabControlExt;
            if (ctrAux == null) return;

            projSave = (ProjectBlock)MainTabControlExt.Tag;



            if (!Directory.Exists(Properties.Settings.Default.FolderSavedSetting))
            {
                Properties.Settings.Default.FolderSavedSetting = Path.Combine(Application.StartupPath, "");
            }

            foreach (Syncfusion.Windows.Forms.Tools.TabPageAdv page in MainTabControlExt.TabPages)
            {
                if (page.Controls[0] is SettingsControl)
                {
                    SettingsControl con = (SettingsControl)page.Controls[0];
                    con.SaveSettingsToFile(Properties.Settings.Default.FolderSavedSetting, projSave, IxnomexEHFImage.ArhiveInfo);
                    break;
                }
            }


        }

        /// <summary>
        /// Saves the settings part of the project's file as an .ARH file. Blocks 0 and 1 are kept
        /// and the later blocks are left empty.
        /// </summary>
        private void SaveSettingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProjectBlock projSave = new ProjectBlock();
            TabControlAdvEx ctrAux = MainTabControlExt;
            if (ctrAux == null) return;

            projSave = (ProjectBlock)MainTabControlExt.Tag;
            if (projSave == null) return;

            if (!Directory.Exists(Properties.Settings.Default.FolderSavedSetting))
            {
                Properties.Settings.Default.FolderSavedSetting = Path.Combine(Application.StartupPath, "");
            }
            if (Directory.Exists(Properties.Settings.Default.FolderSavedSetting))
            {
                // Each number is padded to five digits by d5, so a Place of 12 becomes "00012" in
                // the suggested name.
                string header = "М-е" + string.Format("{0:d5}", projSave.ImHead.Place)
                + " Куст" + string.Format("{0:d5}", projSave.ImHead.Node)
                + " скв " + string.Format("{0:d5}", projSave.ImHead.Hole)
                + "(№)";


                string fileName = projSave.FileName;

                SaveFileDialog sfDialog = new SaveFileDialog();
                sfDialog.Filter = "(*.ARH)|*.ARH";
                sfDialog.FileName = "";
                sfDialog.InitialDirectory = Properties.Settings.Default.FolderSavedSetting;
                sfDialog.FileName = header + ".ARH";

                if (sfDialog.ShowDialog() == DialogResult.OK)
                {
                    Stream input = File.OpenRead(fileName);
                    List<string> blocks = ImageTools.ReadBloks(input);
                    input.Close();
                    // For blocks "A" and "B", the text written is "A:B.:.:.:".
                    StringBuilder sb = new StringBuilder();
                    sb.Append(blocks[0]);
                    sb.Append(":");
                    sb.Append(blocks[1]);
                    sb.Append(".:");
                    sb.Append(".:");
                    sb.Append(".:");
                    StreamWriter sw = new StreamWriter(sfDialog.FileName);
                    sw.Write(sb);
                    sw.Close();
                }
            }
            else
            {
                MessageBox.Show(LocalizationStringsResources.MainFormStrings.SavingDirectory_1 +
                                 Properties.Settings.Default.FolderSavedSetting + "\n" +
                                 LocalizationStringsResources.MainFormStrings.DoesNoExistCheckDirectoryExists_2,
                                 LocalizationStringsResources.MainFormStrings.Attention,
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Saves block 0 together with a settings string rebuilt from the grids (GetSettingsString)
        /// as a .UST file. The project file is read and the string is built before the dialog
        /// opens, so that work happens even when the user cancels.
        /// </summary>
        private void SaveSettingsToUSTToolStripButton_Click(object sender, EventArgs e)
        {
            ProjectBlock projSave = new ProjectBlock();
            TabControlAdvEx ctrAux = MainTabControlExt;
            if (ctrAux == null) return;
            projSave = (ProjectBlock)MainTabControlExt.Tag;
            if (projSave == null) return;
            if (!Directory.Exists(Properties.Settings.Default.FolderSavedSetting))
            {
                Properties.Settings.Default.FolderSavedSetting = Path.Combine(Application.StartupPath, "");
            }
            if (Directory.Exists(Properties.Settings.Default.FolderSavedSetting))
            {
                string header = "М-е" + string.Format("{0:d5}", projSave.ImHead.Place)
                                + " Куст" + string.Format("{0:d5}", projSave.ImHead.Node)
                                + " скв" + string.Format("{0:d5}", projSave.ImHead.Hole)
                                + "(№)";


                SaveFileDialog sfDialog = new SaveFileDialog();
                sfDialog.Filter = "(*.UST)|*.UST";
                sfDialog.FileName = header + ".UST";
                sfDialog.Title = LocalizationStringsResources.MainFormStrings.SaveFilDialogTitle_SaveSettings;

                string fileName = projSave.FileName;
                Stream input = File.OpenRead(fileName);
                List<string> blocks = ImageTools.ReadBloks(input);
                input.Close();

                // If GetSettingsString returns null, Append adds nothing. With label "L", the
                // result is "A:L.:.:.:.".
                StringBuilder sb = new StringBuilder();
                string label = GetSettingsString();
                sb.Append(blocks[0]);
                sb.Append(":");
                sb.Append(label);
                sb.Append(".:");
                sb.Append(".:");
                sb.Append(".:.");


                sfDialog.InitialDirectory = Properties.Settings.Default.FolderSavedSetting;
                if (sfDialog.ShowDialog() == DialogResult.OK)
                {
                    StreamWriter sw = new StreamWriter(sfDialog.FileName);
                    sw.Write(sb);
                    sw.Close();
                }
            }
            else
            {
                MessageBox.Show(LocalizationStringsResources.MainFormStrings.SavingDirectory_1 +
                                 Properties.Settings.Default.FolderSavedSetting + "\n" +
                                 LocalizationStringsResources.MainFormStrings.DoesNoExistCheckDirectoryExists_2,
                                 LocalizationStringsResources.MainFormStrings.Attention,
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rewrites the project's own file in place with the settings currently in the grids. The
        /// extension test is a case-sensitive substring test on the value from GetExtension, which
        /// includes the dot.
        /// </summary>
        private void SaveArhiveOrSettingsFileAtClosing()
        {
            ProjectBlock projSave = new ProjectBlock();
            TabControlAdvEx ctrAux = MainTabControlExt;

            if (ctrAux == null) return;
            projSave = (ProjectBlock)MainTabControlExt.Tag;
            if (projSave == null) return;
            string fileName = projSave.FileName;
            string extensionFile = Path.GetExtension(fileName);
            Stream input = File.OpenRead(fileName);
            List<string> blocks = ImageTools.ReadBloks(input);
            input.Close();

            // The ARH layout keeps blocks 0, 2, 3 and 4 and replaces block 1, so the file must
            // have at least five blocks. With label "L", the output is "A:L.:C.:D.:E.:.".
            if (extensionFile.Contains("ARH"))
            {
                StringBuilder sb = new StringBuilder();
                string label = GetSettingsString();
                // A null label means the settings tab was not found, and the file is not written.
                // An empty label is still written.
                if (label == null) return;

                sb.Append(blocks[0]);
                sb.Append(":");
                sb.Append(label).Append(".:");
                sb.Append(blocks[2]).Append(".:");
                sb.Append(blocks[3]).Append(".:");
                sb.Append(blocks[4]).Append(".:.");

                StreamWriter sw = new StreamWriter(fileName);
                sw.Write(sb);
                sw.Close();
            }

            // The UST layout keeps only block 0 and the new settings string, the same layout as
            // SaveSettingsToUSTToolStripButton_Click.
            if (extensionFile.Contains("UST"))
            {
                StringBuilder sb = new StringBuilder();

                string label = GetSettingsString();
                if (label == null) return;
                sb.Append(blocks[0]);
                sb.Append(":");
                sb.Append(label);
                sb.Append(".:");
                sb.Append(".:");
                sb.Append(".:.");

                StreamWriter sw = new StreamWriter(fileName);
                sw.Write(sb);
                sw.Close();
            }
        }




        /// <summary>
        /// Returns block 0 of the project's file. It returns null only when the tab control is
        /// null.
        /// </summary>
        private string GetHeaderString()
        {
            ProjectBlock projSave = new ProjectBlock();
            TabControlAdvEx ctrAux = MainTabControlExt;

            if (ctrAux == null) return null;
            projSave = (ProjectBlock)MainTabControlExt.Tag;
            string fileName = projSave.FileName;


            Stream input = File.OpenRead(fileName);
            List<string> blocks = ImageTools.ReadBloks(input);
            input.Close();
            return blocks[0];
        }

        /// <summary>
        /// Builds the hex string for block 1 of the project file from the values in the settings
        /// grids. Block 1 is parsed into 16-bit words, and each ValueSetting's displayed text is
        /// converted back into words at its Position. The patched words are then rendered as hex.
        /// It returns "" when block 1 holds fewer than two words, and null when there is no project
        /// or no settings tab.
        /// </summary>
        private string GetSettingsString()
        {
            ProjectBlock projSave = new ProjectBlock();
            TabControlAdvEx ctrAux = MainTabControlExt;
            if (ctrAux == null) return null;
            projSave = (ProjectBlock)MainTabControlExt.Tag;

            if (projSave == null) return null;
            string fileName = projSave.FileName;
            Stream input = File.OpenRead(fileName);
            List<string> blocks = ImageTools.ReadBloks(input);
            input.Close();
            int cParams = projSave.Beus.Settings.ValueSettings.Count;



            // stm keeps the word count of block 1 as read from the file, and that count limits
            // both the working arrays and the output.
            List<ushort> stm = ImageTools.str2ushorts(blocks[1]);


            if (stm != null && stm.Count > 1)
            {
                // stms is a second parse of the same block, and it is the list that gets patched;
                // words without a matching setting keep their values from the file.
                List<ushort> stms = ImageTools.str2ushorts(blocks[1]);
                List<ushort> cnv = new List<ushort>();

                List<string> values = new List<string>();
                // values and cnv get one slot per word, defaulting to "-" and 0, so any Position
                // smaller than the word count can be indexed.
                for (int i = 0; i < stm.Count; i++)
                {
                    values.Add("-");
                    cnv.Add((ushort)0);
                }

                // The settings tab must be tab 2, its text must contain "ставки", and its first
                // control must be a tab control. Otherwise the method returns null.
                if (!(MainTabControlExt).TabPages[2].Text.Contains("ставки"))
                {
                    return null;
                }
                TabPageAdv p = (MainTabControlExt).TabPages[2];
                if (!((MainTabControlExt).TabPages[2].Controls[0] is System.Windows.Forms.TabControl))
                {
                    return null;
                }
                TabControlAdvEx ctrl = (MainTabControlExt).TabPages[2].Controls[0] as TabControlAdvEx;



                // Clone copies only the schema of the first sub-tab's table. The loop below then
                // copies the first five columns of every row from every sub-tab into it.
                DataTable dataTable = ((DataView)((ctrl.TabPages[0].Controls[0]) as GridGroupingControl).DataSource).Table.Clone();


                foreach (TabPageAdv settingsPage in ctrl.TabPages)
                {
                    GridGroupingControl settingsGrid = (settingsPage.Controls[0] as GridGroupingControl);
                    DataTable tableCurrent = ((DataView)settingsGrid.DataSource).Table;
                    for (int i = 0; i < tableCurrent.Rows.Count; i++)
                    {

                        DataRow nr = dataTable.NewRow();

                        nr[0] = tableCurrent.Rows[i].ItemArray[0];
                        nr[1] = tableCurrent.Rows[i].ItemArray[1];
                        nr[2] = tableCurrent.Rows[i].ItemArray[2];
                        nr[3] = tableCurrent.Rows[i].ItemArray[3];
                        nr[4] = tableCurrent.Rows[i].ItemArray[4];

                        dataTable.Rows.Add(nr);

                    }

                }

                #region Создаётся новая строка уставкок и по номеру смещения вставляется в неё её значение
                // Column 4 of each row is the index into values and column 3 is its text. When two
                // rows share an index, the later row wins.
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    DataRow currDataRow = dataTable.Rows[i];
                    int iCopy = Convert.ToInt32(currDataRow[4]);
                    int iOffset = Convert.ToInt32(currDataRow[0]);

                    values[iCopy] = currDataRow[3].ToString();

                }
                #endregion

                // Each setting's Position is used as an index into both values and the word lists.
                // DeconvertFormat turns the displayed text back into words, using the setting's
                // enum and format IDs.
                for (int i = 0; i < projSave.Beus.Settings.ValueSettings.Count; i++)
                {
                    ValueSetting vs = projSave.Beus.Settings.ValueSettings[i];



                    // The settings at these five positions are written as five consecutive words,
                    // Position to Position+4, in both lists. For Position 765, words 765 to 769
                    // are replaced.
                    if (vs.Position == 760 || vs.Position == 765 || vs.Position == 770
                        || vs.Position == 775 || vs.Position == 780)
                    {
                        string input765 = values[vs.Position];
                        List<ushort> uiInputs = ImageTools.DeconvertFormat(projSave.Beus, vs.EnumID, vs.FormatID, vs.Position,
                                                                           input765);

                        #region Update data

                        cnv[vs.Position] = uiInputs[0];
                        cnv[vs.Position + 1] = uiInputs[1];
                        cnv[vs.Position + 2] = uiInputs[2];
                        cnv[vs.Position + 3] = uiInputs[3];
                        cnv[vs.Position + 4] = uiInputs[4];

                        stms[vs.Position] = uiInputs[0];
                        stms[vs.Position + 1] = uiInputs[1];
                        stms[vs.Position + 2] = uiInputs[2];
                        stms[vs.Position + 3] = uiInputs[3];
                        stms[vs.Position + 4] = uiInputs[4];
                        #endregion

                        Debug.WriteLine("5 words. Input:" + input765 + "  FPosition: " + vs.Position);
                    }
                    else
                    {
                        string input = values[vs.Position];
                        List<ushort> uiInputs = ImageTools.DeconvertFormat(projSave.Beus, vs.EnumID, vs.FormatID, vs.Position, input);
                      
                            #region Update data
                            // An empty conversion result leaves the words from the file untouched.
                            if (uiInputs.Count > 0)
                            {
                                
                                cnv[vs.Position] = uiInputs[0];
                                cnv[vs.Position + 1] = uiInputs[1];
                                

                                Debug.WriteLine("2 WORD   OLD:\t" + stms[vs.Position].ToString() + "\t  NEW:" + uiInputs[0].ToString() + "\t Position: " + vs.Position);

                                // Only an exactly three-word result writes two words into stms.
                                // For any other count only the first word is written: a result of
                                // 3 words for Position 10 sets stms[10] and stms[11], while a
                                // result of 2 words sets only stms[10].
                                if (uiInputs.Count == 3)
                                {
                                    stms[vs.Position] = uiInputs[0];
                                    stms[vs.Position + 1] = uiInputs[1];
                                }
                                else
                                {
                                    stms[vs.Position] = uiInputs[0];
                                    
                                }
                            }
                            #endregion
                        
                    }
                }


                string stmO="";
               
                // Each word becomes four uppercase hex digits, so the words 10 and 255 give
                // "000A00FF". The result is always four characters per word of the original block.
                for (int i = 0; i < stm.Count; i++)
                {
                    stmO += stms[i].ToString("X4");
                }
                return stmO;
            }
            else
            { return ""; }
        }
        /// <summary>
        /// The menu item runs the same code as the toolbar button.
        /// </summary>
        private void SaveSettingsToUSTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveSettingsToUSTToolStripButton_Click(null, null);
        }
        #endregion
        #region Help

        /// <summary>
        /// Opens the user guide, whose file name comes from the localized resources and which is
        /// looked for in the startup folder. If the file is not there, an error box is shown.
        /// </summary>
        private void HelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string pathUserGuide = Path.Combine(Application.StartupPath, LocalizationStringsResources.MainFormStrings.UserGuide);
            if (File.Exists(pathUserGuide))
            {
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = pathUserGuide;
                Process.Start(startInfo);
            }
            else
            {
                MessageBox.Show(LocalizationStringsResources.MainFormStrings.HelpFileNotFoundInRootDirectory,
                    LocalizationStringsResources.MainFormStrings.Error,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

        }
        /// <summary>
        /// F1 opens help. The form sees keys pressed in its child controls only when KeyPreview is
        /// enabled.
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                HelpToolStripMenuItem_Click(null, null);
            }
        }
        #endregion

        #region Filter


        /// <summary>
        /// Saves the journal's column, color and filter-button settings and the user filters under
        /// a key. With a project loaded, the key is the file name of Beus.FileName, and visible
        /// columns are saved as well. Otherwise the key is the extension of the EHF file name, so
        /// "data\a.ehf" gives ".ehf", and every EHF file shares that key.
        /// </summary>
        private void toolStripButton13_Click(object sender, EventArgs e)
        {
            TabControlAdvEx ctrAux = MainTabControlExt;
            if (ctrAux == null) return;

            ProjectBlock projSave = (ProjectBlock)ctrAux.Tag;
            if (projSave != null)
            {
                // сериализация

                string macroName = System.IO.Path.GetFileName(projSave.Beus.FileName);

                ((ctrAux.TabPages[1].Controls[0]) as JournalControl).SerializeJournalVisibleColumns(macroName);
                ((ctrAux.TabPages[1].Controls[0]) as JournalControl).SerializeColorsSetting(macroName);
                ((ctrAux.TabPages[1].Controls[0]) as JournalControl).filterButtonsToolStrip.SerializeFilterButtons(macroName);
                ufmForm.SerializeFilters(macroName);
            }
            else
            {
                if (IxnomexEHFImage.FileName != null)
                {
                    string macroName = System.IO.Path.GetExtension(IxnomexEHFImage.FileName);

                    ((ctrAux.TabPages[1].Controls[0]) as JournalControl).SerializeColorsSetting(macroName);
                    ((ctrAux.TabPages[1].Controls[0]) as JournalControl).filterButtonsToolStrip.SerializeFilterButtons(macroName);
                    ufmForm.SerializeFilters(macroName);
                }
            }
        }
        #endregion

        #region ExcelExport
        /// <summary>
        /// Gathers the grids to export from every tab and passes them to the Excel converter
        /// together with the export folder, the project and the archive info. If the conversion
        /// reports success, the file it produced is opened.
        /// </summary>
        private void ExportToExcelParametersCPToolStripButton_Click(object sender, EventArgs e)
        {
            saveFileDialog1.FileName = "Новый файл";
            List<GridGroupingControl> gridGroupingControls = new List<GridGroupingControl>();
            TabControlAdvEx ctrAux = MainTabControlExt;
            List<DataTable> setDataTables = new List<DataTable>();

            ProjectBlock projSave = (ProjectBlock)ctrAux.Tag;

            foreach (TabPageAdv page in ctrAux.TabPages)
            {
                // One page can pass several of these tests. The else-if belongs only to the direct
                // GridGroupingControl test.
                if (page.Controls[0]is JournalControl)
                {
                    GridGroupingControl grid = (page.Controls[0] as JournalControl).GroupingGrid;
                    gridGroupingControls.Add(grid);
                }
                if (page.Controls[0] is ParametersControl)
                {
                    GridGroupingControl grid = (page.Controls[0] as ParametersControl).GroupingGrid;
                    gridGroupingControls.Add(grid);
                }
                if ((page.Controls[0] is GridGroupingControl) == true)
                {
                    GridGroupingControl grid = (GridGroupingControl)page.Controls[0];
                    // A page's own grid is skipped when its Tag text contains "апуски".
                    if (!grid.Tag.ToString().Contains("апуски"))
                        gridGroupingControls.Add(grid);
                }
                else if(page.Controls[0]is TabControlEx)
                {
                    TabControlEx counterGrids = (TabControlEx)page.Controls[0];
                    // Inside a TabControlEx, each sub-tab adds its first control if that control
                    // is a grid, plus the day-counter grid of every CounterControl it contains.
                    foreach (TabPage tabPage in counterGrids.TabPages)
	                {
		                if (tabPage.Controls[0] is GridGroupingControl)
                        {
                            GridGroupingControl grid = (GridGroupingControl)tabPage.Controls[0];
                            gridGroupingControls.Add(grid);
                        }
                        foreach(var controls in tabPage.Controls)
                        {
                            if(controls is brasavel.CounterControl)
                            {
                                CounterControl counterPage = (CounterControl)controls ;
                                gridGroupingControls.Add(counterPage.GroupingGridDayCounters);
                            }
                        }
	                }
                    
                }              
                
            }

            ADVGroupingGridExcelConverter ggec = new ADVGroupingGridExcelConverter();
            // The Language setting must be a culture name that CultureInfo recognizes, or the
            // constructor throws.
            ggec.CurrentCultureInfo = new CultureInfo(Properties.Settings.Default.Language);
            bool result = ggec.GroupingGridsToExcel(gridGroupingControls, Properties.Settings.Default.FolderSavedExcel, projSave, IxnomexEHFImage.ArhiveInfo, false, true, false, false, true);
                
            if (result)
            {
                Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = ggec.FilePath;
                p.Start();
            }
        }


        private void ExportToExcelParametersCPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExportToExcelParametersCPToolStripButton_Click(null, null);
        }
        #endregion

        #region Communication
        /// <summary>
        /// Opens the communication window without blocking the main form.
        /// </summary>
        private void CommunicationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            communicationForm.Show();
        }
        #endregion

        #region UserFilters
        /// <summary>
        /// Opens the user-filter window modally, bound to the journal on tab 1. It returns if there
        /// are fewer than two tabs or if that tab's first control is not a JournalControl.
        /// </summary>
        private void UserFiltersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TabControlAdvEx ctrAux = MainTabControlExt;
            if (ctrAux == null || ctrAux.TabCount < 2) return;
            Syncfusion.Windows.Forms.Tools.TabPageAdv journalPage = ctrAux.TabPages[1];
            ProjectBlock projSave = (ProjectBlock)ctrAux.Tag;
           
            JournalControl journalControl = (journalPage.Controls[0] as JournalControl);
            if (journalControl == null) return;
            ufmForm.JournalControl = journalControl;
            // Checked items are synced from the newly bound journal before the dialog is shown.
            ufmForm.SetCheckedItems();
            ufmForm.ShowDialog();
        }
        #endregion
    }
}
