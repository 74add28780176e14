/*
 * Handles start-up and file opening for the main window. The constructor sets landscape A4 print
 * defaults and, when launched with command-line arguments, opens the file they name. The Load
 * handler restores the binary-serialized config from application.cfg and forces its first XML
 * folder to the Configs folder beside the exe. It also hands the file viewer and the communication
 * window delegates back into this form for tab switching, importing, toolbar refresh and
 * remembered folders. ImportFromFile_IxnomexARH_N saves the current journal's view settings,
 * clears the tabs down to the directory page, then passes the file to an IxnomexImageLoader. The
 * handlers share config, MainTabControlExt and Properties.Settings.Default.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using image;
using Parser;
using brasavel;
using brasavel.Enums;
using InfoPortalEX2.FormDataLoader;
using brasavel.IxnomexEHFParserWrapper;
using brasavel.MsrParserWrapper;

using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Grouping;
using Syncfusion.Runtime.Serialization;

using brasavel.Orion;
using brasavel.Orion.Asn1Structures;
using brasavel.CustomGUIComponent;
using brasavel.MPrParserWrapper;
using brasavel.Journal.Printing;
using InfoPortalEX2.CommunicationWindow;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Grid.Grouping.Serializer;
using brasavel.ImageOperations;
using InfoPortalEX2.Properties;
using InfoPortalEX2.UserFilterMasterWindow;

using brasavel.PrintUtil;
using Syncfusion.Windows.Forms.Printing;

namespace InfoPortalEX2
{
    public partial class MainForm : Form
    {
        System.Text.StringBuilder strBuilder = new StringBuilder();

        /// <summary>
        /// Full path of the binary settings file beside the executable; the Settings dialog writes
        /// it and MainForm_Load reads it back.
        /// </summary>
        string configFile = System.Windows.Forms.Application.StartupPath + "\\application.cfg";
        ZGraph zg;
        /// <summary>
        /// Starts as a fresh Setting so the form has a usable config when application.cfg is
        /// missing or cannot be deserialized; a successful load in MainForm_Load replaces this
        /// instance.
        /// </summary>
        Settings.Setting config = new Settings.Setting();
        /// <summary>
        /// Reset to false whenever ImportFromFile_IxnomexARH_N clears the tab control before
        /// loading a new archive.
        /// </summary>
        bool _isMainTabControlExLoaded = false;

        /// <summary>
        /// Created and filled in the constructor, then assigned to printDocument1 as its default
        /// page settings.
        /// </summary>
        System.Drawing.Printing.PageSettings pageSettings = null;

        PrintReportAdv printReportAdv;

        CommunicationDeviceForm communicationForm;

        UserFiltersMasterForm ufmForm;

        ProjectBlock projectBlockHeader;

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripMenuItem файлToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiExit;
        private System.Windows.Forms.ToolStripMenuItem сервисToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiSettings;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpenImageFile;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem tsmiCheckConfigurationFile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmiPrintSettings;
        private System.Windows.Forms.ToolStripMenuItem tsmiPrintPreview;
        private System.Windows.Forms.ToolStripMenuItem tsmiPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Windows.Forms.ToolStripMenuItem tsmiCloseImageFile;
        private System.Windows.Forms.ToolStripMenuItem экспортироватьToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cVSФорматToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem графическийФорматToolStripMenuItem;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ToolStripButton tsbOpenImageFile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tsbPrintPreview;
        private System.Windows.Forms.ToolStripButton tsbPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton tsbCloseImageFile;
        private System.Windows.Forms.ToolStripButton tsbCheckConfigurationFile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton tsbExportToCSV;
        private System.Windows.Forms.ToolStripButton tsbExportToJPEG;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton tsbSettings;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem помощьToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiHelp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem tsmiAbout;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
        private System.Windows.Forms.ToolStripMenuItem tsmiImageErrors;
        private System.Windows.Forms.ToolStripButton tsbImageErrors;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem excelToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tsbExportToExcel;
        private System.Windows.Forms.ToolStripMenuItem подобратьШиринуКолонокToolStripMenuItem1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ToolStripButton tsbJournalGraphPass;
        private System.Windows.Forms.ToolStripButton tsbFindDateTime;
        private System.Windows.Forms.ToolStripButton thbJoinImage;
        private TabControlAdvEx MainTabControlExt;
        private TabPageAdvEx tpDirectory;
        private FileViewer CustomFileViewer;
        private System.Windows.Forms.ToolStripMenuItem tsmiAssociateImageFiles;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem tsmiExportToExcel;
        private System.Windows.Forms.ToolStripMenuItem tsmiExportToCSV;
        private System.Windows.Forms.ToolStripMenuItem PrintActivePageToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip JournalGridContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem SelectColumnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SelectRowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SelectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SaveJournalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SaveSettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ClearFiltersToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem FreezeColumnToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripButton toolStripButton13;
        private System.Windows.Forms.ToolStripButton SaveSettingsToUSTToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem SaveSettingsToESTToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripButton ExportToExcelParametersCPToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem ExportToExcelParametersCPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CommunicationToolStripMenuItem;
        /// <summary>
        /// Public, unlike the other controls, so code holding a MainForm reference can reach this
        /// status label directly.
        /// </summary>
        public System.Windows.Forms.ToolStripStatusLabel ConnectionStatusToolStripStatusLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripMenuItem tsmiUserFilters;
        private System.Windows.Forms.MaskedTextBox maskedTextBox1;
        private System.Windows.Forms.ToolStripMenuItem MoveToFastTrendsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem MoveToLaunchesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem tsmiShowOrionDebugInfo;
        private System.Windows.Forms.ToolStripMenuItem tsmiExportToOIS;
        private System.Windows.Forms.ToolStripMenuItem MoveToSettingsChangingToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip SettingChangingContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem MoveToJournalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TestExportToOISToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiSelectLanguage;
        private System.Windows.Forms.ToolStripMenuItem tsmiSetRussianLanguage;
        private System.Windows.Forms.ToolStripMenuItem tsmiSetEnglishLanguage;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel6;
        private System.Windows.Forms.ToolStripMenuItem MoveToSettingsActualToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel7;
        private System.Windows.Forms.ToolStripStatusLabel tsslLoadImageAnimation;
        private System.Windows.Forms.ContextMenuStrip StartsStopsContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem MoveToJournalFromStartsStopsToolStripMenuItem_Click;
        private System.Windows.Forms.ToolStripMenuItem MoveToStartsStopsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiExportToDAN;
        private System.Windows.Forms.ToolStripButton tsbExportToExcelEnergy;

        /// <summary>
        /// Chains with null arguments, so the command-line branch of the main constructor is
        /// skipped and no file is opened at start.
        /// </summary>
        public MainForm()
            : this(null, null)
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public MainForm(string[] args, SpForm sp)
        {
            // Designer controls must exist before the code below touches printDocument1 and
            // tsslLoadImageAnimation.
            InitializeComponent();

            this.DoubleBuffered = true;

            // The field initializer leaves pageSettings null, so a default PageSettings is created
            // here before it is adjusted.
            if (pageSettings == null)
                pageSettings = new System.Drawing.Printing.PageSettings();

            pageSettings.Landscape = true;
            // Replaces the paper size with a new PaperSize and tags it as A4 through RawKind;
            // width and height are then set by hand below.
            pageSettings.PaperSize = new System.Drawing.Printing.PaperSize();
            pageSettings.PaperSize.RawKind = (int)System.Drawing.Printing.PaperKind.A4;

            // Width is the hard Y margin plus the right edge of the printable area, rounded; for
            // example 16.6 + 1150 gives 1166.6, which rounds to 1167 hundredths of an inch. Height
            // is built the same way from the X margin and the bottom edge.
            int hardMarginY = (int)Math.Round(pageSettings.HardMarginY + pageSettings.PrintableArea.Right);
            int hardMarginX = (int)Math.Round(pageSettings.HardMarginX + pageSettings.PrintableArea.Bottom);

            pageSettings.PaperSize.Height = hardMarginX;
            pageSettings.PaperSize.Width = hardMarginY;

            // Margins are in hundredths of an inch: about 0.28 in right, 0.25 in left and 0.4 in
            // top and bottom.
            pageSettings.Margins.Right = 28;
            pageSettings.Margins.Left = 25;
            pageSettings.Margins.Top = 40;
            pageSettings.Margins.Bottom = 40;

            printDocument1.DefaultPageSettings = this.pageSettings;

            // Runs the toolbar MouseMove handler directly with null sender and arguments; the same
            // call follows opening and loading so the toolbar state is refreshed.
            this.toolStrip1_MouseMove(null, null);
            this.tsslLoadImageAnimation.Visible = false;

            Visible = true;

            // Only runs when the form was started with arguments, such as a file opened from
            // Explorer or passed on the command line.
            if (args != null && args.Length > 0)
            {
                string values = "";

                if (args.Length > 0)
                {
                    // Rejoins every argument with single spaces so a path split by the shell is
                    // rebuilt; {"C:\My", "image.arh"} becomes " C:\My image.arh", and Trim below
                    // removes the leading space.
                    for (int j = 0; j < args.Length; j++)
                    {
                        values = values + " " + args[j];
                    }
                }

                // The form is shown before importing so the loaded tabs and the load animation
                // appear on a visible window; the first open form is then activated to bring it to
                // the front.
                this.Show();
                ImportFromFile(values.Trim().ToString());
                Application.OpenForms[0].Activate();
            }
        }

        private void настройкиToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The settings dialog edits the shared config instance in place; nothing is saved
            // unless the user confirms with OK.
            SettingsForm frm = new SettingsForm(config);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                // File.Create overwrites application.cfg, and the whole config object graph is
                // written with BinaryFormatter.
                FileStream streamout = File.Create(configFile);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf =
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Serialize(streamout, config);
                streamout.Close();

                // Done after saving, so the file keeps whatever the dialog set while the in-memory
                // first XML folder is forced back to StartupPath\Configs. The same override runs
                // on load; when the list is empty, the Configs path is also stored as the
                // FolderConfigs user setting.
                if (config.FoldersXML.Count > 0)
                {
                    config.FoldersXML[0] = Path.Combine(Application.StartupPath, "Configs");
                }
                else
                {
                    Properties.Settings.Default.FolderConfigs = Path.Combine(Application.StartupPath, "Configs");
                    Properties.Settings.Default.Save();
                    config.FoldersXML.Add(Path.Combine(Application.StartupPath, "Configs"));
                }
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            Logger.Log.Info("\n");
            Logger.Log.Info("Загрузка MainForm_Load...");

            /* Load settings from file path*/
            if (File.Exists(configFile))
            {
                // Opens the existing settings file for reading; the stream is closed on both the
                // success and failure paths.
                FileStream stream = new FileStream(configFile, FileMode.Open);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf =
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                try
                {
                    // If deserialization or the folder fix-up throws, the catch only closes the
                    // stream, so config keeps its default instance and loading carries on.
                    config = (Settings.Setting)bf.Deserialize(stream);

                    // Оставляем эту настройку берем путь с exe файла.
                    if (config.FoldersXML.Count > 0)
                    {
                        config.FoldersXML[0] = Path.Combine(Application.StartupPath, "Configs");
                    }
                    else
                    {
                        Properties.Settings.Default.FolderConfigs = Path.Combine(Application.StartupPath, "Configs");
                        Properties.Settings.Default.Save();
                        config.FoldersXML.Add(Path.Combine(Application.StartupPath, "Configs"));
                    }

                    stream.Close();
                }
                catch
                {
                    stream.Close();
                }
            }

            // Delegates below let FileViewer call back into this form without holding a MainForm
            // reference: activating a tab, importing a dropped file, refreshing the toolbar, and
            // reading and writing remembered folders.
            this.DoubleBuffered = true;

            /* Установка делегата для активации закладки*/
            CustomFileViewer.SetActivePage = new FileViewer.SetActiveTabPageDelegate(MainTabControlExt.SelectTab);

            /* Установка делегата для загрузки образа из файла путем ДАД - file IN*/
            CustomFileViewer.LoadImageFile = new FileViewer.LoadImageFromFileDelegate(ImportFromFile);

            /* Установка делегата для метода выполнения события MouseMove*/
            CustomFileViewer.ExecuteEvent_MouseMove = new FileViewer.ExecuteEventHandler_MouseMoveDelegate(toolStrip1_MouseMove);

            // Save delegates store a folder in user settings at once; Load delegates return the
            // stored folder, falling back to the start-up folder when it no longer exists.
            CustomFileViewer.SaveJournalPath = new FileViewer.SaveFilePathDelegate(SaveJournalPath);
            CustomFileViewer.SaveSettingPath = new FileViewer.SaveFilePathDelegate(SaveSettingPath);
            CustomFileViewer.SaveExcelPath = new FileViewer.SaveFilePathDelegate(SaveExcelPath);
            CustomFileViewer.LoadJournalPath = new FileViewer.LoadFilePathDelegate(LoadJournalPath);
            CustomFileViewer.LoadSettingPath = new FileViewer.LoadFilePathDelegate(LoadSettingPath);
            CustomFileViewer.LoadExcelPath = new FileViewer.LoadFilePathDelegate(LoadExcelPath);
            CustomFileViewer.LoadCofigFilePath = new FileViewer.LoadFilePathDelegate(LoadCofigFilePath);

            // Built at load time so the communication window already has its callbacks before it
            // is first used.
            InitCommunicationForm();
            
            // Created once and reused; ImportFromFile_IxnomexARH_N calls SerializeFilters on it
            // before each new archive load.
            ufmForm = new UserFiltersMasterForm();

            // Debug mode is reset and saved on every start, so a new loader starts with
            // IsDebugMode false unless something switches it on later in the session.
            Properties.Settings.Default.IsDebugMode = false;
            Properties.Settings.Default.Save();

            Logger.Log.Info("Загрузка MainForm_Load завершена.");
        }

        private void InitCommunicationForm()
        {
            // создание дочерней формы
            communicationForm = new CommunicationDeviceForm();
            // Receives the same tab, MouseMove and import callbacks as the file viewer, plus the
            // journal tab control, two string providers and a direct reference to this form.
            communicationForm.SetActivePage = new CommunicationDeviceForm.SetActiveTabPageDelegate(MainTabControlExt.SelectTab);
            communicationForm.JournalTabControl = MainTabControlExt;
            communicationForm.ExecuteEvent_MouseMove
                = new CommunicationWindow.CommunicationDeviceForm.ExecuteEventHandler_MouseMoveDelegate(this.toolStrip1_MouseMove);
            communicationForm.LoadImageFile = new CommunicationDeviceForm.LoadImageFromFileDelegate(ImportFromFile);
            communicationForm.GetSettingsString = new CommunicationDeviceForm.GetSettings(GetSettingsString);
            communicationForm.GetHeaderString = new CommunicationDeviceForm.GetHeader(GetHeaderString);
            communicationForm.MainFormLink = this;
        }

        private void SaveJournalPath(string journalPath)
        {
            // Settings.Save persists all user settings, not only this folder.
            Properties.Settings.Default.FolderSavedJournal = journalPath;
            Properties.Settings.Default.Save();
        }

        private void SaveSettingPath(string settingPath)
        {
            Properties.Settings.Default.FolderSavedSetting = settingPath;
            Properties.Settings.Default.Save();
        }

        private void SaveExcelPath(string excelPath)
        {
            Properties.Settings.Default.FolderSavedExcel = excelPath;
            Properties.Settings.Default.Save();
        }

        private string LoadJournalPath()
        {
            // A folder that was deleted or never set is replaced by the start-up folder;
            // Path.Combine with an empty second part returns StartupPath unchanged. The fallback
            // stays in memory and is written only by a later Save.
            if (!Directory.Exists(Properties.Settings.Default.FolderSavedJournal))
                Properties.Settings.Default.FolderSavedJournal = Path.Combine(Application.StartupPath, "");
            return Properties.Settings.Default.FolderSavedJournal;
        }

        private string LoadSettingPath()
        {
            if (!Directory.Exists(Properties.Settings.Default.FolderSavedSetting))
                Properties.Settings.Default.FolderSavedSetting = Path.Combine(Application.StartupPath, "");
            return Properties.Settings.Default.FolderSavedSetting;
        }

        private string LoadExcelPath()
        {
            if (!Directory.Exists(Properties.Settings.Default.FolderSavedExcel))
                Properties.Settings.Default.FolderSavedExcel = Path.Combine(Application.StartupPath, "");
            return Properties.Settings.Default.FolderSavedExcel;
        }

        private string LoadCofigFilePath()
        {
            // Returned as stored, with no existence check or fallback, unlike the three Load*Path
            // methods above.
            return Properties.Settings.Default.FolderConfigs;
        }

        private void открытьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts browsing in the last folder recorded in user settings; with RestoreDirectory
            // set, the process working directory is restored after the dialog closes.
            openFileDialog1.InitialDirectory = Properties.Settings.Default.RecentFileFolder;

            openFileDialog1.Filter = LocalizationStringsResources.MainFormStrings.OpenFilDialogFilter_OpenImage;
            // FilterIndex is one-based, so the second entry of the localized filter list is
            // selected first.
            openFileDialog1.FilterIndex = 2;
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.FileName = "";
            openFileDialog1.Title = LocalizationStringsResources.MainFormStrings.OpenFilDialogTitle_OpenImage;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The import only runs on OK; the toolbar refresh below runs even after a cancel.
                ImportFromFile(openFileDialog1.FileName);
            }

            this.toolStrip1_MouseMove(null, null);
        }

        private void выходToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void проверкаКонфигурацииToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Always starts in the Configs folder beside the executable, regardless of the
            // remembered folders.
            openFileDialog1.InitialDirectory = Path.Combine(Application.StartupPath, "Configs");
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = LocalizationStringsResources.MainFormStrings.OpenFilDialogFilter_CheckConfigFile;
            openFileDialog1.FilterIndex = 2;
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The header is read before the XML is parsed; errors gathered along the way
                    // are then listed in ErrorsForm, titled with the checked file's name.
                    Beus b = new Beus(openFileDialog1.FileName);
                    b.ReadConfigHeader();
                    b.ParserXML();

                    ErrorsForm formError = new ErrorsForm(b.ErrorList);
                    formError.Text = LocalizationStringsResources.MainFormStrings.ConfigurationCheck + 
                        b.FileName;
                    formError.ShowDialog(this);
                }
                catch (Exception)
                {
                    // Any exception from reading or parsing ends up as one generic message about a
                    // bad configuration file structure, and the exception details are not shown.
                    MessageBox.Show(this, LocalizationStringsResources.MainFormStrings.ErrorOfConfigFileStructure,
                        LocalizationStringsResources.MainFormStrings.Error,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Метод загрузки файла архива, при открытии архивного файла через главную форму.
        /// </summary>
        /// <param name="namefile"></param>
        public void ImportFromFile_IxnomexARH_N(string namefile)
        {       
            // Archive data kept in IxnomexEHFImage is released only when an archive is loaded.
            if (IxnomexEHFImage.ArhiveInfo != null)
            {
                IxnomexEHFImage.ClearMemory();         
            }

            // сохранение имен файлов в которых лежат архивы пользовательских фильтров
            if (MainTabControlExt.TabPages.Count > 1)
            {
                // Saving happens only when tab 1 exists and its first control is a JournalControl.
                // The tab control's Tag is cast to ProjectBlock, so a Tag of another type throws
                // here, and a null Tag skips the saving.
                if (MainTabControlExt.TabPages[1].Controls.Count > 0)
                {
                    if (MainTabControlExt.TabPages[1].Controls[0] is JournalControl)
                    {
                        ProjectBlock ps = (ProjectBlock)MainTabControlExt.Tag;

                        if (ps != null)
                        {
                            // Settings are keyed by the configuration file name without its
                            // folder, so configurations with the same name in different folders
                            // share saved columns, colors, filter buttons and user filters.
                            string fileName = Path.GetFileName(ps.Beus.FileName);
                            JournalControl jc = MainTabControlExt.TabPages[1].Controls[0] as JournalControl;

                            // Сереализация файла с видимыми колонками
                            jc.SerializeJournalVisibleColumns(fileName);
                            // This must run before the memory and tab clearing below, because it
                            // reads the live journal control that is about to be removed.
                            jc.SerializeColorsSetting(fileName);
                            jc.filterButtonsToolStrip.SerializeFilterButtons(fileName);
                            ufmForm.SerializeFilters(fileName);
                        }
                    }
                }
            }

            ClearMemory_IxnomexARH();

            // удаление закладок
            TabPageAdv tabPageDir = MainTabControlExt.TabPages[0];
            MainTabControlExt.TabPages.Clear();
            MainTabControlExt.TabPages.Add(tabPageDir);

            _isMainTabControlExLoaded = false;

            CustomFileViewer.IsOpenFile = false;
            this.toolStrip1_MouseMove(null, null);

            // Both open commands stay disabled and the animation stays visible while loading, so a
            // second import cannot start on top of this one. This method re-enables them only when
            // LoadImageFile returns false.
            tsbOpenImageFile.Enabled = false;
            tsmiOpenImageFile.Enabled = false;
            tsslLoadImageAnimation.Visible = true;

            IxnomexImageLoader eil = new IxnomexImageLoader();

            // Copied from user settings, which MainForm_Load resets to false at every start.
            eil.IsDebugMode = Properties.Settings.Default.IsDebugMode;

            // The tab control field is passed by ref, so the loader can add pages to it or replace
            // the field itself.
            eil.Init(namefile, config, ref MainTabControlExt);
            // Subscribed before LoadImageFile so the loader's completion event is not missed if
            // raised during that call.
            eil.LoadCompleted += new EventHandler(eil_LoadCompleted);

            bool flag = eil.LoadImageFile();

            // On failure only the first recorded error is shown, and only if there is one; the
            // animation is hidden and the open commands are re-enabled.
            if (!flag)
            {
                if (eil.ImageErrors.Errors.Count > 0)
                    MessageBox.Show(eil.ImageErrors.Errors[0].Error, "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tsslLoadImageAnimation.Visible = false;

                tsbOpenImageFile.Enabled = true;
                tsmiOpenImageFile.Enabled = true;
            }
        }
    }
}
