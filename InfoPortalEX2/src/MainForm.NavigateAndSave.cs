/*
 * Lets the user jump between the journal, starts/stops, settings and diagram tabs of the main tab
 * control, and writes the loaded archive's blocks out as .ARH or .UST files. Each jump reads the
 * current cell of a source grid and takes that record's time from the second column. It looks the
 * time up in the target tab's sorted DataView, then narrows to the exact row with
 * GetTargetPosition and selects it. The tab control's Tag holds the ProjectBlock of the loaded
 * archive, and the save handlers re-read its source file through tools.ReadBloks to rebuild the
 * text. GetSettingsString turns the edited settings grids back into a hex word string, which is
 * used by the .UST save and by the save on closing.
 */
using image;
using brasavel;
using brasavel.CustomGUIComponent;
using Parser;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace InfoPortalEX2
{
	public partial class MainForm : Form
	{
		#region Перемещение

		/// <summary>
		/// Jumps from the selected settings row to the journal row that has the same time and whose
		/// fifth visible column contains the row's setting text. Returns quietly when there is no
		/// tab control, no settings tab or no journal row at that time.
		/// </summary>
		void MoveToJournalToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (MainTabControlExt == null)
				return;
		
			TabPageAdv tabPage_Settings = null;

			// The loop does not stop at the first match, so if several tabs hold a SettingsControl
			// the last one is used.
			foreach (TabPageAdv page in MainTabControlExt.TabPages)
			{
				if (page.Controls[0] is SettingsControl)
				{
					tabPage_Settings = page;
				}
			}

			if (tabPage_Settings == null)
			{
				return;
			}

			// Only the grid on the first page of the settings control's inner tab control is read.
			GridGroupingControl gridGroupingControl_Settings = ((TabPageAdvEx)(tabPage_Settings.Controls[0] as SettingsControl).TabControlAdvEx.TabPages[0]).Controls[0] as GridGroupingControl;
			GridCurrentCell targetGridCell = gridGroupingControl_Settings.TableControl.CurrentCell;

			// Grid row numbers count the rows above the first record, so four is subtracted:
			// current row 7 maps to record 3.
			Record targetRecord = gridGroupingControl_Settings.Table.FilteredRecords[targetGridCell.RowIndex - 4];

			// The second column holds the time, and its header text is also used as the record
			// field name.
			string columnHeaderText = gridGroupingControl_Settings.TableDescriptor.Columns[1].HeaderText;
			DateTime targetDataTime = Convert.ToDateTime(targetRecord[columnHeaderText]);
			// GetTargetPosition later looks for this text, as a substring, among journal rows that
			// share the time.
			string targetSettingText = Convert.ToString(targetRecord[LocalizationStringsResources.MainFormStrings.Setting]);

			var journalTabPage = MainTabControlExt.TabPages[1];
			GridGroupingControl gridGroupingControl_Journal = (journalTabPage.Controls[0] as JournalControl).GroupingGrid;

			DataView dataView_Journal = gridGroupingControl_Journal.DataSource as DataView;
			columnHeaderText = dataView_Journal.Table.Columns[1].ColumnName;
			// DataView.Find only searches the sort key, so the view is sorted by its second
			// column, the time, first. Find returns -1 when no row has exactly that time.
			dataView_Journal.Sort = columnHeaderText;
			// When several rows share the time, Find yields one of them, so GetTargetPosition then
			// scans forward from it.
			int pos = dataView_Journal.Find(targetDataTime);

			if (pos == -1)
			{
				return;
			}

			// From here on the view index is used as an index into the grid's records, so the grid
			// must list records in the same order as the sorted view.
			MainTabControlExt.SelectedIndex = 1;
			gridGroupingControl_Journal.Table.SelectedRecords.Clear();

			// An active filter hides records, so filtered indices would not match view indices.
			// The filters are cleared first so they line up, and the found record is then made
			// current.
			if (gridGroupingControl_Journal.TableDescriptor.RecordFilters.Count > 0)
			{
				gridGroupingControl_Journal.TableDescriptor.RecordFilters.Clear();
				// Visible column 4 is searched for the setting text. Example: Find gives 120 and
				// rows 120 and 121 share the time, but only 121 contains the text, so pos becomes
				// 121.
				pos = GetTargetPosition(pos, targetDataTime, gridGroupingControl_Journal, gridGroupingControl_Journal.TableDescriptor.VisibleColumns[4].Name, targetSettingText);
				gridGroupingControl_Journal.Table.Records[pos].SetCurrent();
			}
			else
			{
				pos = GetTargetPosition(pos, targetDataTime, gridGroupingControl_Journal, gridGroupingControl_Journal.TableDescriptor.VisibleColumns[4].Name, targetSettingText);
			}

			Record currentRecord = gridGroupingControl_Journal.Table.Records[pos];

			// The navigation bar is set twice: first fourteen records past the target, then to the
			// target in one-based numbering. For pos 121 it goes to 135 and then to 122, and the
			// last value is the one that stays.
			gridGroupingControl_Journal.RecordNavigationBar.CurrentRecord = pos + 14;
			gridGroupingControl_Journal.RecordNavigationBar.CurrentRecord = pos + 1;
			// Selection was cleared above, so only the found record ends up selected.
			gridGroupingControl_Journal.Table.SelectedRecords.Add(currentRecord);

			gridGroupingControl_Journal.RecordNavigationControl.Refresh();
		}

		/// <summary>
		/// Follows the same steps as the settings jump, but starts from the starts/stops grid. That
		/// grid is found by a tab caption containing the localized starts/stops name, not by
		/// control type.
		/// </summary>
		void MoveToJournalFromStartsStopsToolStripMenuItem_Click_Click(object sender, EventArgs e)
		{
			if (MainTabControlExt == null)
				return;
		
			TabPageAdv tabPage_StartsStops = null;
			foreach (TabPageAdv page in MainTabControlExt.TabPages)
			{
				if (page.Text.Contains(LocalizationStringsResources.LoadImageFormStrings.TabPageName_StartsStops))
				{
					tabPage_StartsStops = page;
				}
			}

			if (tabPage_StartsStops == null)
			{
				return;
			}

			// The starts/stops grid is the tab's first control itself, with no wrapping control.
			GridGroupingControl gridGroupingControl_StartsStops = (tabPage_StartsStops.Controls[0] as GridGroupingControl);
			GridCurrentCell targetGridCell = gridGroupingControl_StartsStops.TableControl.CurrentCell;

			Record targetRecord = gridGroupingControl_StartsStops.Table.FilteredRecords[targetGridCell.RowIndex - 4];
			
			string columnHeaderText = gridGroupingControl_StartsStops.TableDescriptor.Columns[1].HeaderText;
			DateTime targetDataTime = Convert.ToDateTime(targetRecord[columnHeaderText]);
			// The starts/stops record names its event in the column with the localized event-name
			// caption, as the jump from the journal reads it.
			string targetSettingText = Convert.ToString(targetRecord[LocalizationStringsResources.MainFormStrings.EventName]);
		
			var journalTabPage = MainTabControlExt.TabPages[1];
			GridGroupingControl gridGroupingControl_Journal = (journalTabPage.Controls[0] as JournalControl).GroupingGrid;

			DataView dataView_Journal = gridGroupingControl_Journal.DataSource as DataView;
			columnHeaderText = dataView_Journal.Table.Columns[1].ColumnName;
			dataView_Journal.Sort = columnHeaderText;
			int pos = dataView_Journal.Find(targetDataTime);
			if (pos == -1)
			{
				return;
			}

			MainTabControlExt.SelectedIndex = 1;
			gridGroupingControl_Journal.Table.SelectedRecords.Clear();

			if (gridGroupingControl_Journal.TableDescriptor.RecordFilters.Count > 0)
			{
				// As in the settings jump, dropping the filters lets the view index address the
				// same record in the grid.
				gridGroupingControl_Journal.TableDescriptor.RecordFilters.Clear();
				pos = GetTargetPosition(pos, targetDataTime, gridGroupingControl_Journal, gridGroupingControl_Journal.TableDescriptor.VisibleColumns[4].Name, targetSettingText);
				gridGroupingControl_Journal.Table.Records[pos].SetCurrent();
			}
			else
			{
				pos = GetTargetPosition(pos, targetDataTime, gridGroupingControl_Journal, gridGroupingControl_Journal.TableDescriptor.VisibleColumns[4].Name, targetSettingText);
			}

			Record currentRecord = gridGroupingControl_Journal.Table.Records[pos];

			gridGroupingControl_Journal.RecordNavigationBar.CurrentRecord = pos + 14;
			gridGroupingControl_Journal.RecordNavigationBar.CurrentRecord = pos + 1;
			gridGroupingControl_Journal.Table.SelectedRecords.Add(currentRecord);

			gridGroupingControl_Journal.RecordNavigationControl.Refresh();
		}

		/// <summary>
		/// Jumps the other way, from the selected journal row to the starts/stops row with the same
		/// time whose event-name column contains the text of the journal's third visible column.
		/// Does nothing unless tab 1 holds a JournalControl.
		/// </summary>
		void MoveToStartsStopsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			TabControlAdv MainTabControl = MainTabControlExt;
			if (MainTabControl == null)
				return;
			
			TabPageAdv tabPage_Journal = MainTabControl.TabPages[1];

			if ((tabPage_Journal.Controls[0]) is JournalControl)
			{
				var journalControl = (tabPage_Journal.Controls[0]) as JournalControl;
				GridGroupingControl gridGroupingControl_Journal = journalControl.GroupingGrid;
				GridCurrentCell targetGridCell = gridGroupingControl_Journal.TableControl.CurrentCell;
				TabPageAdv tabPage_StartsStops = null;
				foreach (TabPageAdv page in MainTabControlExt.TabPages)
				{
					if (page.Text.Contains(LocalizationStringsResources.LoadImageFormStrings.TabPageName_StartsStops))
					{
						tabPage_StartsStops = page;
					}
				}

				if (tabPage_StartsStops == null)
				{
					return;
				}

				Record targetRecord = gridGroupingControl_Journal.Table.FilteredRecords[targetGridCell.RowIndex - 4];
			
				string columnHeaderText = gridGroupingControl_Journal.TableDescriptor.Columns[1].HeaderText;
				DateTime targetDataTime = Convert.ToDateTime(targetRecord[columnHeaderText]);
				// The event text comes from visible column 2 of the journal and is matched against
				// the starts/stops column named by the localized event-name caption.
				string targetEventText = Convert.ToString(targetRecord[gridGroupingControl_Journal.TableDescriptor.VisibleColumns[2].Name]);
		
				GridGroupingControl gridGroupingControl_StartsStops = (tabPage_StartsStops.Controls[0]) as GridGroupingControl;

				DataView dataView_StartsStops = gridGroupingControl_StartsStops.DataSource as DataView;
				columnHeaderText = dataView_StartsStops.Table.Columns[1].ColumnName;
				dataView_StartsStops.Sort = columnHeaderText;
				int pos = dataView_StartsStops.Find(targetDataTime);
				if (pos == -1)
				{
					return;
				}

				// The tab is selected by reference because its position is only known from the
				// caption search above.
				MainTabControl.SelectedTab = tabPage_StartsStops;

				pos = GetTargetPosition(pos, targetDataTime, gridGroupingControl_StartsStops, LocalizationStringsResources.MainFormStrings.EventName, targetEventText);

				Record currentRecord = gridGroupingControl_StartsStops.Table.Records[pos];

				// No filter is cleared here, so the view index is used as a grid record index as
				// it stands.
				gridGroupingControl_StartsStops.Table.SelectedRecords.Clear();
				gridGroupingControl_StartsStops.Table.SelectedRecords.Add(currentRecord);

				gridGroupingControl_StartsStops.RecordNavigationBar.CurrentRecord = pos + 14;
				gridGroupingControl_StartsStops.RecordNavigationBar.CurrentRecord = pos + 1;

				gridGroupingControl_StartsStops.RecordNavigationControl.Refresh();
			}
		}

		/// <summary>
		/// Jumps from the selected journal row to a diagram tab whose grid has a row at the same
		/// time, selects that row and loads its graph notes.
		/// </summary>
		void MoveToGraphNotesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			TabControlAdvEx MainTabControl = MainTabControlExt;
			if (MainTabControl == null)
				return;
			TabPageAdv tabPage_Journal = MainTabControl.TabPages[1];

			if ((tabPage_Journal.Controls[0]) is JournalControl)
			{
				var journalControl = (tabPage_Journal.Controls[0]) as JournalControl;

				GridGroupingControl gridGroupingControl_Journal = journalControl.GroupingGrid;
				GridCurrentCell targetGridCell = gridGroupingControl_Journal.TableControl.CurrentCell;

				// Every tab holding a DynamogramControl is visited. A tab with no row at that time
				// ends the whole method, so later diagram tabs are not tried after a miss.
				for (int i = 0; i < MainTabControl.TabPages.Count; i++)
				{
					var tabPage_Diagram = MainTabControl.TabPages[i];
					if (tabPage_Diagram.Controls[0] is DynamogramControl)
					{
						Record targetRecord = gridGroupingControl_Journal.Table.FilteredRecords[targetGridCell.RowIndex - 4];
						string columnHeaderText = gridGroupingControl_Journal.TableDescriptor.Columns[1].HeaderText;
						DateTime targetDataTime = Convert.ToDateTime(targetRecord[columnHeaderText]);
						DynamogramControl dynamogramControl = tabPage_Diagram.Controls[0]
							as DynamogramControl;
						GridGroupingControl gridGroupingControl_Dynamogram = dynamogramControl.GroupingControl;
						DataView dataView_Dynamogramm = gridGroupingControl_Dynamogram.DataSource as DataView;
						columnHeaderText = dataView_Dynamogramm.Table.Columns[1].ColumnName;
						dataView_Dynamogramm.Sort = columnHeaderText;
						int pos = dataView_Dynamogramm.Find(targetDataTime);
						if (pos == -1)
						{
							return;
						}

						// If several diagram tabs match, each is selected in turn and the last one
						// stays in view.
						MainTabControlExt.SelectedIndex = i;
						Record currentRecord = gridGroupingControl_Dynamogram.Table.Records[pos];
						gridGroupingControl_Dynamogram.Table.SelectedRecords.Clear();
						gridGroupingControl_Dynamogram.Table.SelectedRecords.Add(currentRecord);
						// Called only after the selection has been replaced, so the found record
						// is the only selected one at this point.
						dynamogramControl.LoadGraphNotesForSelectedRow();
					}
				}
			}
		}

		/// <summary>
		/// A double click in the journal runs these jump handlers in this order with a null sender
		/// and null arguments, so none of them may use those parameters. The graph-notes jump runs
		/// last.
		/// </summary>
		private void TableControl_CurrentCellControlDoubleClick(System.Object sender, System.Windows.Forms.ControlEventArgs e)
		{
			MoveToLaunchesToolStripMenuItem_Click(null, null);
			MoveToFastTrendsToolStripMenuItem_Click(null, null);
			MoveToGraphNotesToolStripMenuItem_Click(null, null);
		}
		
		/// <summary>
		/// A double click in the starts/stops grid jumps back to the matching journal row.
		/// </summary>
		private void startsStopsTableControl_CurrentCellControlDoubleClick(System.Object sender, System.Windows.Forms.ControlEventArgs e)
		{
			MoveToJournalFromStartsStopsToolStripMenuItem_Click_Click(null, null);
		}
		
		/// <summary>
		/// Instead of jumping to a row, reloads the settings grids with the settings as they stood
		/// at the time of the selected journal row. Needs at least two tabs, the journal on tab 1
		/// and a settings tab somewhere.
		/// </summary>
		void MoveToSettingsActualToolStripMenuItem_Click(object sender, EventArgs e)
		{
			TabControlAdvEx MainTabControl = MainTabControlExt;
			ProjectBlock prBlock = (ProjectBlock)MainTabControlExt?.Tag;
			if (MainTabControl == null || MainTabControl.TabCount < 2)
				return;
			TabPageAdv tabPage_Journal = MainTabControl.TabPages[1];

			if (tabPage_Journal.Controls[0] is JournalControl)
			{
				var journalControl = (tabPage_Journal.Controls[0]) as JournalControl;

				GridGroupingControl gridGroupingControl_Journal = journalControl.GroupingGrid;
				GridCurrentCell targetGridCell = gridGroupingControl_Journal.TableControl.CurrentCell;
				TabPageAdv tabPage_Settings = null;

				foreach (TabPageAdv page in MainTabControlExt.TabPages)
				{
					if (page.Controls[0] is SettingsControl)
					{
						tabPage_Settings = page;
					}
				}

				if (tabPage_Settings == null)
				{
					return;
				}

				TabPageAdv currentSettingsTabPage = (TabPageAdvEx)(tabPage_Settings.Controls[0] as SettingsControl).TabControlAdvEx.TabPages[0];
				Record targetRecord = gridGroupingControl_Journal.Table.FilteredRecords[targetGridCell.RowIndex - 4];
			
				string columnHeaderText = gridGroupingControl_Journal.TableDescriptor.Columns[1].HeaderText;
				DateTime targetDataTime = Convert.ToDateTime(targetRecord[columnHeaderText]);

				string targetEventText = Convert.ToString(targetRecord[gridGroupingControl_Journal.TableDescriptor.VisibleColumns[2].Name]);

				SettingsControl settingsControl = (tabPage_Settings.Controls[0] as SettingsControl);
				// A new parser image builds the list of settings tables for that time. Its errors
				// are added to the form's error list before the tables are shown, so they are kept
				// even if the update throws.
				brasavel.IxnomexEHFParserWrapper.IxnomexEHFImage image = new brasavel.IxnomexEHFParserWrapper.IxnomexEHFImage();
				List<DataTable> settingsTreeDataTable = image.CreateSettingsTreeDataTableListByDateTime(
					targetDataTime);

				errorsList.Errors.AddRange(image.ErrorsList.Errors);
				settingsControl.UpdateSettingsDataTable_IxnomexEHF(settingsTreeDataTable);
			}
		}
		
		/// <summary>
		/// Finds the exact record among rows that share a time. Starting at firstIndex, it checks
		/// up to forty records and returns the first whose time equals targetDataTime exactly and
		/// whose settingColumnName value contains targetSettingText. Indices past the record count
		/// are skipped. If nothing matches it returns firstIndex, so the caller still lands on the
		/// row Find gave: firstIndex 50 with no match in records 50 to 89 returns 50.
		/// </summary>
		private int GetTargetPosition(int firstIndex, DateTime targetDataTime, GridGroupingControl targetGroupingControl,
										string settingColumnName, string targetSettingText)
		{
			for (int i = firstIndex; i < firstIndex + 40; i++)
			{
				if (i < targetGroupingControl.Table.Records.Count)
				{
					Record currentRecord = targetGroupingControl.Table.Records[i];
					// The match is a case-sensitive substring test, so a longer cell text that
					// includes the target also matches.
					string tempTextSetting = currentRecord[settingColumnName].ToString();
				
					string columnHeaderText = targetGroupingControl.TableDescriptor.Columns[1].HeaderText;
					if (Convert.ToDateTime(currentRecord[columnHeaderText]).CompareTo(targetDataTime) == 0 && 
						tempTextSetting.Contains(targetSettingText))
					{
					
						return i;
					}
				}
			}

			return firstIndex;
		}

		/// <summary>
		/// Сохранение журнала в формате .ARH для ИнфоЭталон-АВ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SaveJournalToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Only the header fields and file name of the tab control's Tag are used.
			ProjectBlock projectBlock;
			TabControlAdv tabControlAdvEx = MainTabControlExt;
			if (tabControlAdvEx == null)
				return;
			projectBlock = (ProjectBlock)tabControlAdvEx.Tag;
			// If the saved folder no longer exists, the startup folder is used instead; combining
			// it with an empty string leaves the path unchanged.
			if (!Directory.Exists(Properties.Settings.Default.FolderSavedJournal))
			{
				Properties.Settings.Default.FolderSavedJournal = Path.Combine(Application.StartupPath, "");
			}

			// Saving is refused when ArhiveInfo is set. The error message covers that case as well
			// as a missing folder.
			if (Directory.Exists(Properties.Settings.Default.FolderSavedJournal) && projectBlock != null && ArhiveInfo == null)
			{
				// The suggested name joins the header's place, node, hole and serial number as
				// stored, with no padding.
				string name_prefix = "Журнал М-е" + projectBlock.ImHead.Place + 
									" Куст" + projectBlock.ImHead.Node + " Скв" + 
									projectBlock.ImHead.Hole + " СУ№" + projectBlock.ImHead.SerialNum;
				string projectFileName = projectBlock.FileName;

				SaveFileDialog save = new SaveFileDialog();
				save.Filter = "(*.ARH)|*.ARH";
				save.FileName = "";
				save.InitialDirectory = Properties.Settings.Default.FolderSavedJournal;
				save.FileName = name_prefix + ".ARH";
				save.Title = LocalizationStringsResources.MainFormStrings.SaveFilDialogTitle_SaveJournal;
				
				if (save.ShowDialog() == DialogResult.OK)
				{
					// The loaded source file is read again from disk, so it must still exist at
					// its path. Blocks 0 and 2 are copied unchanged.
					Stream stream = File.OpenRead(projectFileName);
					List<string> bloks = tools.ReadBloks(stream);
					stream.Close();

					StringBuilder content = new StringBuilder();

					// The output keeps block 0, leaves the second slot empty and puts block 2 in
					// the third: with header H and journal J the text is "H:.:J.:.:".
					content.Append(bloks[0]);
					content.Append(":.:");
					content.Append(bloks[2]);
					content.Append(".:");
					content.Append(".:");

					// StreamWriter overwrites any existing file of that name.
					TextWriter writer = new StreamWriter(save.FileName);
					writer.Write(content);
					writer.Close();
				}
			}
			else
			{
				MessageBox.Show(LocalizationStringsResources.MainFormStrings.SavingDirectory_1 + Properties.Settings.Default.FolderSavedJournal + "\n" + LocalizationStringsResources.MainFormStrings.DoesNoExistCheckDirectoryExists_2 + "или это архив .ehf", LocalizationStringsResources.MainFormStrings.Attention, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Сохранение настроек и УСТ из Основных настроек для 
		/// загрузки в АВ через программу ИнфоЭталон-АВ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SaveSettingsToESTToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// FormSaveData builds and writes this file from the tab control, its pages, the
			// startup folder and ArhiveInfo.
			FormSaveData saveData = new FormSaveData();
			saveData.SaveSettingsToESTToolStripMenuItem(MainTabControlExt, Application.StartupPath, MainTabControlExt.TabPages, ArhiveInfo);
		}

		/// <summary>
		/// Сохранение настроек в формате .ARH для ИнфоЭталон-АВ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SaveSettingToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Works like the journal save, but copies blocks 0 and 1 and has no ArhiveInfo check.
			ProjectBlock projectBlock;
			TabControlAdv tabControlAdvEx = MainTabControlExt;
			if (tabControlAdvEx == null)
				return;
			projectBlock = (ProjectBlock)tabControlAdvEx.Tag;
			if (projectBlock == null)
				return;

			if (!Directory.Exists(Properties.Settings.Default.FolderSavedSetting))
			{
				Properties.Settings.Default.FolderSavedSetting = Path.Combine(Application.StartupPath, "");
			}

			if (Directory.Exists(Properties.Settings.Default.FolderSavedSetting))
			{
				// Place, node and hole are zero-padded to five digits, so place 12, node 3 and
				// hole 456 appear as 00012, 00003 and 00456.
				string name_prefix = "М-е" + string.Format("{0:d5}", projectBlock.ImHead.Place) + " Куст" +
					string.Format("{0:d5}", projectBlock.ImHead.Node) +
					" скв " + string.Format("{0:d5}", projectBlock.ImHead.Hole) + "(№)";
				string projectFileName = projectBlock.FileName;

				SaveFileDialog save = new SaveFileDialog();
				save.Filter = "(*.ARH)|*.ARH";
				save.FileName = "";
				save.InitialDirectory = Properties.Settings.Default.FolderSavedSetting;
				save.FileName = name_prefix + ".ARH";

				if (save.ShowDialog() == DialogResult.OK)
				{
					Stream stream = File.OpenRead(projectFileName);
					List<string> bloks = tools.ReadBloks(stream);
					stream.Close();

					StringBuilder content = new StringBuilder();

					// Block 1 is copied as read from the file, not rebuilt from the grids: with
					// header H and settings S the text is "H:S.:.:.:".
					content.Append(bloks[0]);
					content.Append(":");
					content.Append(bloks[1]);
					content.Append(".:");
					content.Append(".:");
					content.Append(".:");

					TextWriter writer = new StreamWriter(save.FileName);
					writer.Write(content);
					writer.Close();
				}
			}
			else
			{
				MessageBox.Show(LocalizationStringsResources.MainFormStrings.SavingDirectory_1 + Properties.Settings.Default.FolderSavedSetting +
					"\n" + LocalizationStringsResources.MainFormStrings.DoesNoExistCheckDirectoryExists_2, LocalizationStringsResources.MainFormStrings.Attention, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Сохранение настроек из Текущих для станции управления для загрузки в АВ из канала связи или программы ИнфоЭталон-АВ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SaveSettingsToUSTToolStripButton_Click(object sender, EventArgs e)
		{
			// Unlike the .ARH settings save, this writes the settings rebuilt by
			// GetSettingsString, so edits made in the settings tabs are included.
			ProjectBlock projectBlock;
			TabControlAdv tabControlAdvEx = MainTabControlExt;
			if (tabControlAdvEx == null)
				return;
			projectBlock = (ProjectBlock)tabControlAdvEx.Tag;
			if (projectBlock == null)
				return;
			if (!Directory.Exists(Properties.Settings.Default.FolderSavedSetting))
			{
				Properties.Settings.Default.FolderSavedSetting = Path.Combine(Application.StartupPath, "");
			}

			if (Directory.Exists(Properties.Settings.Default.FolderSavedSetting))
			{
				// Uses the same padded name as the .ARH settings save, but with no space between
				// the last label and the hole number.
				string name_prefix = "М-е" + string.Format("{0:d5}", projectBlock.ImHead.Place) + " Куст" +
					string.Format("{0:d5}", projectBlock.ImHead.Node) +
					" скв" + string.Format("{0:d5}", projectBlock.ImHead.Hole) + "(№)";

				SaveFileDialog save = new SaveFileDialog();
				save.Filter = "(*.UST)|*.UST";
				save.FileName = name_prefix + ".UST";
				save.Title = LocalizationStringsResources.MainFormStrings.SaveFilDialogTitle_SaveSettings;

				// The source file is read and the text built before the dialog opens, so this work
				// is done even when the user cancels.
				string projectFileName = projectBlock.FileName;
				Stream stream = File.OpenRead(projectFileName);
				List<string> bloks = tools.ReadBloks(stream);
				stream.Close();
				StringBuilder content = new StringBuilder();
				string settings = GetSettingsString();
				// With header H and rebuilt settings S the text is "H:S.:.:.:.". If
				// GetSettingsString returns null, nothing is appended between the colon and the
				// dots.
				content.Append(bloks[0]);
				content.Append(":");
				content.Append(settings);
				content.Append(".:");
				content.Append(".:");
				content.Append(".:.");

				save.InitialDirectory = Properties.Settings.Default.FolderSavedSetting;

				if (save.ShowDialog() == DialogResult.OK)
				{
					TextWriter writer = new StreamWriter(save.FileName);
					writer.Write(content);
					writer.Close();
				}
			}
			else
			{
				MessageBox.Show(LocalizationStringsResources.MainFormStrings.SavingDirectory_1 + Properties.Settings.Default.FolderSavedSetting +
					"\n" + LocalizationStringsResources.MainFormStrings.DoesNoExistCheckDirectoryExists_2, LocalizationStringsResources.MainFormStrings.Attention, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Writes the edited settings back into the loaded file itself and chooses the layout by
		/// the file's extension. The file is read completely before it is overwritten, so its own
		/// blocks can be reused. The extension test is case-sensitive, so a file whose extension is
		/// not ARH or UST in capitals is left unchanged.
		/// </summary>
		private void SaveArhiveOrSettingsFileAtClosing()
		{
			TabControlAdvEx tabControlAdvEx = MainTabControlExt;
			if (tabControlAdvEx == null)
				return;

			string projectFileName = ((ProjectBlock)tabControlAdvEx.Tag).FileName;
			string extension = Path.GetExtension(projectFileName);
			Stream stream = File.OpenRead(projectFileName);
			List<string> bloks = tools.ReadBloks(stream);
			stream.Close();
		
			if (extension.Contains(@"ARH"))
			{
				// An .ARH file keeps block 0 and every block from 2 on and gets the rebuilt
				// settings as block 1, giving "H:S.:B2.:B3.:B4.:." for five blocks.
				StringBuilder content = new StringBuilder();
				string settings = GetSettingsString();
				// Without a settings page there is nothing to write back; the file keeps its block.
				if (settings == null)
					return;
				content.Append(bloks[0]);
				content.Append(":");
				content.Append(settings).Append(".:");
				for (int i = 2; i < bloks.Count; i++)
					content.Append(bloks[i]).Append(".:");
				content.Append(".");

				TextWriter writer = new StreamWriter(projectFileName);
				writer.Write(content);
				writer.Close();
			}

			if (extension.Contains(@"UST"))
			{
				// A .UST file is rewritten with the same layout as the .UST save.
				StringBuilder content = new StringBuilder();
				string settings = GetSettingsString();
				if (settings == null)
					return;
				content.Append(bloks[0]);
				content.Append(":");
				content.Append(settings);
				content.Append(".:");
				content.Append(".:");
				content.Append(".:.");

				TextWriter writer = new StreamWriter(projectFileName);
				writer.Write(content);
				writer.Close();
			}
		}

		/// <summary>
		/// Returns block 0 of the loaded file as read, or null when there is no tab control.
		/// </summary>
		private string GetHeaderString()
		{
			TabControlAdvEx tabControlAdvEx = MainTabControlExt;
			if (tabControlAdvEx == null)
				return null;

			string projectFileName = ((ProjectBlock)tabControlAdvEx.Tag).FileName;

			Stream stream = File.OpenRead(projectFileName);
			List<string> bloks = tools.ReadBloks(stream);
			stream.Close();

			return bloks[0].ToString();
		}

		/// <summary>
		/// Rebuilds the settings words from the settings grids and returns them as a hex string of
		/// four digits per word. The loaders put the settings grids into a SettingsControl on the
		/// page whose caption holds "ставки"; that control re-encodes the edited values into block 1
		/// of the loaded file. Returns null without a tab control, a ProjectBlock or a settings
		/// page, and an empty string when block 1 yields fewer than two words.
		/// </summary>
		private string GetSettingsString()
		{
			ProjectBlock projectBlock;

			TabControlAdvEx tabControlAdvEx = MainTabControlExt;
			if (tabControlAdvEx == null)
				return null;
			projectBlock = (ProjectBlock)tabControlAdvEx.Tag;

			if (projectBlock == null)
				return null;

			foreach (TabPageAdv tabPage in tabControlAdvEx.TabPages)
			{
				if (tabPage.Text.Contains("ставки") && tabPage.Controls[0] is SettingsControl settingsControl)
					return settingsControl.GetChangedSettingsBlock(projectBlock);
			}

			return null;
		}
		#endregion

		/// <summary>
		/// The menu item runs the same .UST save as the toolbar button.
		/// </summary>
		private void SaveSettingsToUSTToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveSettingsToUSTToolStripButton_Click(null, null);
		}

		/// <summary>
		/// Opens the user guide from the startup folder. On .NET Framework, ProcessStartInfo uses
		/// the shell by default, so the file opens in the program Windows associates with it. If
		/// the file is missing, an error box is shown instead.
		/// </summary>
		private void HelpToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string helpFilePath = Path.Combine(Application.StartupPath, LocalizationStringsResources.MainFormStrings.UserGuide);

			if (File.Exists(helpFilePath))
			{
				var psi = new ProcessStartInfo();
				psi.FileName = helpFilePath;
				Process.Start(psi);
			}
			else
			{
				MessageBox.Show(LocalizationStringsResources.MainFormStrings.HelpFileNotFoundInRootDirectory, LocalizationStringsResources.MainFormStrings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// F1, when the form receives the key, opens the same guide as the Help menu item.
		/// </summary>
		private void MainForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F1)
			{
				HelpToolStripMenuItem_Click(null, null);
			}
		}
	}
}
