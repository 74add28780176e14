/*
 * Finishes loading an image into the main tab control and prepares the form to show it.
 * ImportFromFile_IxnomexEHF_N saves the journal settings of the previous image under its file
 * extension, clears memory and every tab except the first, then starts a loader whose
 * LoadCompleted event calls oil_LoadCompleted. Both completion handlers walk the tab pages the
 * loader built, attach context menus and double-click handlers to their grids, fill the status
 * bar, and select the journal tab if there is one. eil_LoadCompleted also stamps the read date
 * into the energy table and writes the binary config. The handlers share MainTabControlExt, the
 * static IxnomexEHFImage.FileName and the loaded flags.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

using brasavel;
using InfoPortalEX2.FormDataLoader;
using brasavel.CustomGUIComponent;

using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using image;
using devusi;

using log4net;

using IxnomexEHFImage = brasavel.IxnomexEHFParserWrapper.IxnomexEHFImage;
using SettingsGridControl = brasavel.SettingsGridControl;



namespace InfoPortalEX2
{
    public partial class MainForm : Form
    {
        #region IxnomexEHF (Эталон)

        /// <summary>
        /// Обработчик события - Загрузка образа завершена.
        /// </summary>
        public void eil_LoadCompleted(object sender, EventArgs e)
        {
            // Each page is classified by its first control, and Controls[0] is read on every page,
            // so every page must hold at least one control.
            foreach (TabPageAdv tabPageAdv in MainTabControlExt.TabPages)
            {
                // Journal pages get the journal context menu and the double-click handler. The
                // handler is added with +=, so it joins any handlers the grid already has.
                if (tabPageAdv.Controls[0] is JournalControl)
                {
                    JournalControl tl = tabPageAdv.Controls[0] as JournalControl;
                    GridGroupingControl gridGroupingControl = tl.GroupingGrid;
                    gridGroupingControl.ContextMenuStrip = JournalGridContextMenuStrip;
                    gridGroupingControl.TableControl.CurrentCellControlDoubleClick += new ControlEventHandler(TableControl_CurrentCellControlDoubleClick);
                }

                // настройки
                if (tabPageAdv.Controls[0] is TabControlAdvEx && tabPageAdv.Text.Contains(LocalizationStringsResources.LoadImageFormStrings.TabPageName_Settings))
                {
                    // The settings page is recognized by its localized title as well as by holding
                    // a TabControlAdvEx. Only the first inner page is used, and its first control
                    // is taken as the grid of settings changes.
                    TabControlAdvEx tabControlAdvEx = tabPageAdv.Controls[0] as TabControlAdvEx;
                    TabPageAdvEx tabPageAdvEx = (TabPageAdvEx)tabControlAdvEx.TabPages[0];
                    GridGroupingControl grpCOntrol = tabPageAdvEx.Controls[0] as GridGroupingControl;

                    // Если это таблица изменения настроек - назначим ей контекстное меню
                    grpCOntrol.ContextMenuStrip = SettingChangingContextMenuStrip;
                }

                // потребление энергии
                if (tabPageAdv.Controls[0] is TabControlAdvEx && tabPageAdv.Text.Contains("Электросчетчик"))
                {
                    // The energy meter page is matched only by the literal title text. Each inner
                    // page whose title contains the active-energy text enables Excel export, and
                    // its table gets the read timestamp.
                    TabControlAdvEx tabControlAdvEx = tabPageAdv.Controls[0] as TabControlAdvEx;
                    for (int i = 0; i < tabControlAdvEx.TabCount; i++)
                    {
                        TabPageAdv subTabPageAdv = tabControlAdvEx.TabPages[i];
                        if (subTabPageAdv.Text.Contains("Потребление активной энергии"))
                        {
                            tsbExportToExcelEnergy.Enabled = true;
                            GridGroupingControl energyGrid = subTabPageAdv.Controls[0] as GridGroupingControl;
                            // The ProjectBlock is taken from the tab control's Tag, so the loader
                            // must have stored it there before raising LoadCompleted.
                            ProjectBlock energyBlock = (ProjectBlock)MainTabControlExt.Tag;
                            // Date and time go into separate columns. dd.MM.yyyy gives a dotted
                            // day, month and four-digit year, and HH:mm:ss gives 24-hour time.
                            string readDate = energyBlock.ImHead.ReadDateKSU.ToString("dd.MM.yyyy");
                            string readTime = energyBlock.ImHead.ReadDateKSU.ToString("HH:mm:ss");
                            DataView energyView = (DataView)energyGrid.DataSource;
                            // The writes go to the view's underlying DataTable, so columns 1 and 2
                            // of every row get the same values, whatever filter the view applies.
                            for (int row = 0; row < energyView.Table.Rows.Count; row++)
                            {
                                energyView.Table.Rows[row][1] = readDate;
                                energyView.Table.Rows[row][2] = readTime;
                            }
                        }
                    }
                }

                // Unlike oil_LoadCompleted, this branch does not check IsSettingsChangesTable. The
                // first inner grid of every SettingsControl page gets the settings-changing menu.
                if (tabPageAdv.Controls[0] is SettingsGridControl.SettingsControl)
                {
                    SettingsGridControl.SettingsControl tl = tabPageAdv.Controls[0] as SettingsGridControl.SettingsControl;
                    TabPageAdvEx tabPageAdvEx = (TabPageAdvEx)tl.TabControlAdvEx.TabPages[0];
                    GridGroupingControl gridGroupingControl = tabPageAdvEx.Controls[0] as GridGroupingControl;
                    gridGroupingControl.ContextMenuStrip = SettingChangingContextMenuStrip;
                }

                // журнал пусков и остановов
                if (tabPageAdv.Text.Contains(LocalizationStringsResources.LoadImageFormStrings.TabPageName_StartsStops))
                {
                    // The starts/stops page is matched only by its localized title, and its first
                    // control is used directly as the grid.
                    GridGroupingControl gridGroupingControl = tabPageAdv.Controls[0] as GridGroupingControl;
                    gridGroupingControl.ContextMenuStrip = StartsStopsContextMenuStrip;
                    gridGroupingControl.TableControl.CurrentCellControlDoubleClick += new ControlEventHandler(startsStopsTableControl_CurrentCellControlDoubleClick);
                }
            }

            // Файл конфигурации ЭТАЛОН (привязанный к образу)
            ProjectBlock pBlock = (ProjectBlock)MainTabControlExt.Tag;
            // Filters are restored under the config file name without its directory, so two
            // configs with the same name in different folders share one filter set.
            string c_FileName = Path.GetFileName(pBlock.Beus.FileName);
            ufmForm.DeserializeFilter(c_FileName);

            // Each status label is a localized prefix followed by one value from the image header.
            string formatOfDataToDisplay = LocalizationStringsResources.MainFormStrings.FieldNumber + pBlock.ImHead.Place.ToString();
            string formatOfDataToDisplay2 = LocalizationStringsResources.MainFormStrings.NodeNumber + pBlock.ImHead.Node.ToString();
            string formatOfDataToDisplay3 = LocalizationStringsResources.MainFormStrings.HoleNumber + pBlock.ImHead.Hole.ToString();
            string formatOfDataToDisplay4 = LocalizationStringsResources.MainFormStrings.SU_SerialNumber + pBlock.ImHead.SerialNum.ToString();
            // The three trailing spaces in the format string separate the read timestamp from the
            // device name.
            string formatOfDataToDisplay5 = pBlock.ImHead.ReadDateKSU.ToString("dd.MM.yyyy HH:mm:ss   ") + pBlock.Beus.IDD.DeviceName;
            // If "Configs\" occurs at index 1 or later, everything after it is shown, subfolders
            // included. For D:\Configs\sub\a.xml, IndexOf returns 3, and adding the 8 characters
            // of "Configs\" gives index 11, so "sub\a.xml" is shown. Otherwise only the file name
            // is shown. The search starts at index 1, so a match at index 0 is not found.
            string formatOfDataToDisplay6 = pBlock.Beus.FileName.IndexOf("Configs\\", 1) >= 0 ? pBlock.Beus.FileName.Substring(pBlock.Beus.FileName.IndexOf("Configs\\", 1) + 8) : Path.GetFileName(pBlock.Beus.FileName);

            // A string argument does not take format specifiers, so "{0:d}" passes each text
            // through unchanged.
            toolStripStatusLabel1.Text = String.Format("{0:d}", formatOfDataToDisplay);
            toolStripStatusLabel2.Text = String.Format("{0:d}", formatOfDataToDisplay2);
            toolStripStatusLabel3.Text = String.Format("{0:d}", formatOfDataToDisplay3);
            toolStripStatusLabel4.Text = String.Format("{0:d}", formatOfDataToDisplay4);
            toolStripStatusLabel5.Text = String.Format("{0:d}", formatOfDataToDisplay5 + LocalizationStringsResources.MainFormStrings.Configuration_Format + formatOfDataToDisplay6);

            // The header software version is shown after a fixed "ver: " prefix.
            toolStripStatusLabel6.Text = String.Format("{0:d}", "ver: " + pBlock.ImHead.SoftVersion.ToString());

            // запомним последний каталог
            config.LastPath = Path.GetDirectoryName(openFileDialog1.FileName);
            // The folder of the file last picked in openFileDialog1 is kept both in the binary
            // config and in the user settings, and Save persists the user settings.
            InfoPortalEX2.Properties.Settings.Default.RecentFileFolder = System.IO.Path.GetDirectoryName(openFileDialog1.FileName);
            InfoPortalEX2.Properties.Settings.Default.Save();
            // сохранить конфигурацию
            FileStream fs = File.Create(configFile);
            // File.Create truncates any existing configFile, so the whole config object is
            // rewritten on each load.
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize(fs, config);
            fs.Close();

            // With FileName null, the next ImportFromFile_IxnomexEHF_N skips saving journal
            // settings and clearing memory for this image.
            IxnomexEHFImage.FileName = null;

            // These flags mark the tab control as loaded and a file as open. toolStrip1_MouseMove
            // is then called directly with null arguments after they change.
            _isMainTabControlExLoaded = true;
            CustomFileViewer.IsOpenFile = true;
            tsslLoadImageAnimation.Visible = false;
            toolStrip1_MouseMove(null, null);

            /* Загружаем содержимое вкладок */

            if ((MainTabControlExt.TabPages.Count > 1) &&
                (MainTabControlExt.TabPages[1].Controls.Count > 0) &&
                (MainTabControlExt.TabPages[1].Controls[0] is JournalControl))
            {
                // When tab 1 holds a journal, it is selected and the search box is seeded with the
                // time of the first row.
                TabPageAdv tabPageAdv1 = MainTabControlExt.TabPages[1];
                MainTabControlExt.SelectedIndex = 1;
                GridGroupingControl groupingGrid = ((tabPageAdv1.Controls[0] as JournalControl).GroupingGrid as GridGroupingControl);
                // Returning here also skips resetting the wait cursor below.
                if (groupingGrid == null)
                    return;
                DataView dataView1 = (DataView)groupingGrid.DataSource;
                try
                {
                    // An empty table, or a column 1 value that is not a DateTime, throws. The
                    // empty catch then leaves the search box text as it was.
                    maskedTextBox1.Text = ((DateTime)dataView1.Table.Rows[0][1]).ToString(LocalizationStringsResources.MainFormStrings.SearchTextBoxDateTimeFormat);
                }
                catch
                {

                }

                // The wait cursor is turned off only in the journal branch.
                this.UseWaitCursor = false;
            }
            else
            {
                // Without a journal on tab 1, the third tab is selected instead.
                MainTabControlExt.SelectedIndex = 2;
            }

        }

        /// <summary>
        /// Загрузить образ из файла ЭТАЛОН (N).
        /// </summary>
        /// <param name="namefile">Имя файла.</param>
        public void ImportFromFile_IxnomexEHF_N(string namefile)
        {
            // Для загрузки образа из нового файла необходимо сохранить настройки
            // старого файла (цвета, кнопки фильтров, фильтры), очистить память
            // и считать новый файл.
            if (MainTabControlExt.TabPages.Count > 1)
            {
                // These nested checks make sure tab 1 exists, holds a control, and that the
                // control is a journal, before its settings are saved.
                if (MainTabControlExt.TabPages[1].Controls.Count > 0)
                {
                    if (MainTabControlExt.TabPages[1].Controls[0] is JournalControl)
                    {
                        if (IxnomexEHFImage.FileName != null)
                        {
                            // The previous image's extension is the key for saving, so a previous
                            // file a.xyz stores colors, filter buttons and filters under ".xyz".
                            string ext = Path.GetExtension(IxnomexEHFImage.FileName);
                            (MainTabControlExt.TabPages[1].Controls[0] as JournalControl).SerializeColorsSetting(ext);
                            (MainTabControlExt.TabPages[1].Controls[0] as JournalControl).filterButtonsToolStrip.SerializeFilterButtons(ext);
                            ufmForm.SerializeFilters(ext);
                            // Memory of the previous image is released only after its settings
                            // have been serialized.
                            IxnomexEHFImage.ClearMemory();
                        }
                    }
                }
            }


            // The first tab is kept aside, the collection is cleared, and the tab is added back,
            // so only page 0 survives between images.
            ClearMemory_IxnomexARH();
            TabPageAdv tabAdv1 = MainTabControlExt.TabPages[0];
            MainTabControlExt.TabPages.Clear();
            MainTabControlExt.TabPages.Add(tabAdv1);
            // The loaded flags are reset and both open commands are disabled so that no second
            // file can be opened during the load, while the load animation is shown.
            _isMainTabControlExLoaded = false;
            CustomFileViewer.IsOpenFile = false;
            toolStrip1_MouseMove(null, null);
            tsbOpenImageFile.Enabled = false;
            tsmiOpenImageFile.Enabled = false;
            tsslLoadImageAnimation.Visible = true;
            // The loader receives the file name, the config and the tab control by ref, and it
            // builds the pages into that control.
            IxnomexEHFImageLoader eil = new IxnomexEHFImageLoader();
            eil.IsDebugMode = Properties.Settings.Default.IsDebugMode;
            eil.Init(namefile, config, ref MainTabControlExt);
            // The handler is attached after Init but before LoadImageFile, so a completion raised
            // during the load still reaches oil_LoadCompleted.
            eil.LoadCompleted += new EventHandler(oil_LoadCompleted);
            // On failure, only the first recorded error is shown, if there is one. The animation
            // is then hidden and both open commands are enabled again.
            bool flag = eil.LoadImageFile();
            if (!flag)
            {
                if (eil.ImageErrors.Errors.Count > 0)
                {
                    MessageBox.Show(eil.ImageErrors.Errors[0].Error, "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                tsslLoadImageAnimation.Visible = false;
                tsbOpenImageFile.Enabled = true;
                tsmiOpenImageFile.Enabled = true;
            }
        }

        /// <summary>
        /// Обработчик события - Загрузка образа завершена.
        /// </summary>
        public void oil_LoadCompleted(object sender, EventArgs e)
        {
            // This is the same page walk as in eil_LoadCompleted, without the energy and
            // starts/stops pages.
            foreach (TabPageAdv tabPageAdv in MainTabControlExt.TabPages)
            {
                if (tabPageAdv.Controls[0] is JournalControl)
                {
                    JournalControl tl = tabPageAdv.Controls[0] as JournalControl;
                    GridGroupingControl gridGroupingControl = tl.GroupingGrid;
                    gridGroupingControl.ContextMenuStrip = JournalGridContextMenuStrip;
                    gridGroupingControl.TableControl.CurrentCellControlDoubleClick += new ControlEventHandler(TableControl_CurrentCellControlDoubleClick);
                }

                // настройки
                if (tabPageAdv.Controls[0] is TabControlAdvEx && tabPageAdv.Text.Contains(LocalizationStringsResources.LoadImageFormStrings.TabPageName_Settings))
                {
                    TabControlAdvEx tabControlAdvEx = tabPageAdv.Controls[0] as TabControlAdvEx;
                    TabPageAdvEx tabPageAdvEx = (TabPageAdvEx)tabControlAdvEx.TabPages[0];
                    GridGroupingControl grpCOntrol = tabPageAdvEx.Controls[0] as GridGroupingControl;

                    // Если это таблица изменения настроек - назначим ей контекстное меню
                    grpCOntrol.ContextMenuStrip = SettingChangingContextMenuStrip;
                }

                // Here only a SettingsControl flagged as a settings-changes table gets the
                // settings-changing menu.
                if (tabPageAdv.Controls[0] is SettingsGridControl.SettingsControl)
                {
                    SettingsGridControl.SettingsControl tl = tabPageAdv.Controls[0] as SettingsGridControl.SettingsControl;
                    if (tl.IsSettingsChangesTable)
                    {
                        TabPageAdvEx tabPageAdvEx = (TabPageAdvEx)tl.TabControlAdvEx.TabPages[0];
                        GridGroupingControl gridGroupingControl = tabPageAdvEx.Controls[0] as GridGroupingControl;
                        gridGroupingControl.ContextMenuStrip = SettingChangingContextMenuStrip;
                    }
                }
            }

            // extConfig holds only the extension of the loaded file, the same key
            // ImportFromFile_IxnomexEHF_N uses when saving. The filters are deserialized only when
            // File.Exists returns true for that string.
            string extConfig = Path.GetExtension(IxnomexEHFImage.FileName);

            if (File.Exists(extConfig))
            {
                ufmForm.DeserializeFilter(extConfig);
            }

           

            #region Индикация полей
            // The labels are filled only when archive info is present. Otherwise they keep their
            // previous text.
            if (IxnomexEHFImage.ArhiveInfo != null)
            {
            string formatOfDataToDisplay = LocalizationStringsResources.MainFormStrings.FieldNumber + IxnomexEHFImage.ArhiveInfo.Field;
            string formatOfDataToDisplay2 = LocalizationStringsResources.MainFormStrings.NodeNumber + IxnomexEHFImage.ArhiveInfo.Cluster;
            string formatOfDataToDisplay3 = LocalizationStringsResources.MainFormStrings.HoleNumber + IxnomexEHFImage.ArhiveInfo.Well;
            string formatOfDataToDisplay4 = LocalizationStringsResources.MainFormStrings.SU_SerialNumber + IxnomexEHFImage.ArhiveInfo.SerialNumberSU;
            // The archive's read date is already a string and is shown as is, followed by the
            // localized archive prefix and the file name.
            string formatOfDataToDisplay5 = IxnomexEHFImage.ArhiveInfo.HistoryReadDateKSU;
            string formatOfDataToDisplay6 = LocalizationStringsResources.MainFormStrings.Archive + Path.GetFileName(IxnomexEHFImage.FileName);

            toolStripStatusLabel1.Text = String.Format("{0:d}", formatOfDataToDisplay);
            toolStripStatusLabel2.Text = String.Format("{0:d}", formatOfDataToDisplay2);
            toolStripStatusLabel3.Text = String.Format("{0:d}", formatOfDataToDisplay3);
            toolStripStatusLabel4.Text = String.Format("{0:d}", formatOfDataToDisplay4);
            toolStripStatusLabel5.Text = String.Format("{0:d}", formatOfDataToDisplay5 + ", " + formatOfDataToDisplay6);

            // The version label joins the archive version and the KSU software version, separated
            // by a space.
            toolStripStatusLabel6.Text = String.Format("{0:d}", "ver: " + IxnomexEHFImage.ArhiveInfo.Version.ToString() + " " + IxnomexEHFImage.ArhiveInfo.SoftVersionKSU.ToString());
            }

            #endregion

            // Only the user settings are saved here. No binary config is written, unlike in
            // eil_LoadCompleted.
            Properties.Settings.Default.RecentFileFolder = System.IO.Path.GetDirectoryName(openFileDialog1.FileName);
            Properties.Settings.Default.Save();

            // The same post-load flags and toolbar refresh are applied as in eil_LoadCompleted.
            _isMainTabControlExLoaded = true;
            CustomFileViewer.IsOpenFile = true;
            tsslLoadImageAnimation.Visible = false;
            toolStrip1_MouseMove(null, null);

            /* Загружаем содержимое вкладок */

            if ((MainTabControlExt.TabPages.Count > 1) &&
                (MainTabControlExt.TabPages[1].Controls.Count > 0) &&
                (MainTabControlExt.TabPages[1].Controls[0] is JournalControl))
            {
                // As in eil_LoadCompleted, the journal on tab 1 is selected, and its first row's
                // date seeds the search box.
                TabPageAdv tabPageAdv1 = MainTabControlExt.TabPages[1];
                MainTabControlExt.SelectedIndex = 1;
                GridGroupingControl groupingGrid = ((tabPageAdv1.Controls[0] as JournalControl).GroupingGrid as GridGroupingControl);

                // A null grid ends the handler before the wait cursor is reset.
                if (groupingGrid == null)
                    return;
                DataView dataView1 = (DataView)groupingGrid.DataSource;
                try
                {
                    // Any failure while reading the first row's date is swallowed, and the search
                    // box keeps its text.
                    maskedTextBox1.Text = ((DateTime)dataView1.Table.Rows[0][1]).ToString(LocalizationStringsResources.MainFormStrings.SearchTextBoxDateTimeFormat);
                }
                catch
                {

                }

                this.UseWaitCursor = false;
            }
            else
            {
                // When tab 1 does not hold a journal, the third tab is selected.
                MainTabControlExt.SelectedIndex = 2;
            }
        }

        #endregion

    }
}
