/*
 * Main window of the recorder-archive viewer. On construction it loads the program configuration,
 * sets landscape A4 page settings when a printer exists, and opens any file passed on the command
 * line. On load it hands delegates to the file viewer and the device-communication window, so
 * those components can select tabs, open images, refresh the toolbar and read or store default
 * folders through this form. Opening an archive image first stores the journal settings of the
 * image being replaced, clears the tabs, then locks the open commands while a loader fills the tab
 * control. The configuration object is shared by the settings dialog, the config checker and the
 * image loader.
 */
using brasavel;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using InfoPortalEX2.CommunicationWindow;
using InfoPortalEX2.Properties;
using System.Threading;
using InfoPortalEX2.UserFilterMasterWindow;

namespace InfoPortalEX2
{
    public partial class MainForm : Form
    {
        #region Поля и свойства MainForm

        // Класс работы с графиком
        private ZGraph zg;

        // Настройки для печати.
        private PageSettings pageSettings;

        /// <summary>
        /// Reads and writes the program configuration: DeserializeConfig fills config in
        /// LoadOption, and SerializeConfig writes it back in AddConfigPathDefault.
        /// </summary>
        image.ImageTools tools = new image.ImageTools();
        // Имя и путь файла конфигурации программы.
        string configFile = Application.StartupPath + "\\application.cfg";
        // Конфигурационные настройки приложения
        Settings.Setting config = new Settings.Setting();


        /// <summary>
        /// Форма печати
        /// </summary>
        PrintReportAdv printReportAdv;

        /// <summary>
        /// Reset to false while a new image is loading.
        /// </summary>
        bool _isMainTabControlExLoaded = false;
        CommunicationDeviceForm communicationForm;
        /// <summary>
        /// Created in MainForm_Load; TabControlSerialize uses it to store user filters for the
        /// image being closed.
        /// </summary>
        UserFiltersMasterForm ufmForm;

        public string FileName;
        public brasavel.IxnomexEHFParserWrapper.ARHIVE_INFO ArhiveInfo;
        public Parser.ErrorList errorsList = new Parser.ErrorList();
        private image.ProjectBlock projectBlockHeader;

        StringBuilder strBuilder = new StringBuilder();
        #endregion

        #region Элементы формы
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
        private brasavel.CustomGUIComponent.TabControlAdvEx MainTabControlExt;
        private brasavel.CustomGUIComponent.TabPageAdvEx tpDirectory;
        private brasavel.FileViewer CustomFileViewer;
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
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox1;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox2;
        #endregion

        /// <summary>
        /// Конструктор MainForm без параметров.
        /// </summary>
        public MainForm()
            : this(null, null)
        { }

        /// <summary>
        /// Конструктор MainForm (основное окно приложения) с параметрами.
        /// </summary>
        /// <param name="args">
        /// Массив строк с параметрами командной строки при старте программы.
        /// </param>
        public MainForm(string[] args, Program.SpForm sp)
        {
            // Must run first: everything below touches designer-created controls such as
            // printDocument1 and tsslLoadImageAnimation.
            InitializeComponent();
            this.DoubleBuffered = true; // Включение двойной буферизации формы.

            // Чтение параметров программы из файла
            LoadOption();

            try 
            {
                // PageSettings reads its printable area and hard margins from the installed
                // printer, so page setup runs only when at least one printer exists. Any failure
                // there is logged and startup goes on.
                if (PrinterSettings.InstalledPrinters.Count == 0)
                {
                    Console.WriteLine("Принтеры не найдены.");
                    LoggerIP.Log.Info("Принтеры не найдены.");
                }
                else
                {
                    PageSettingControl();
                }
            }
            catch (Exception ex)
            {
                LoggerIP.Log.Error("Ошибка при получении притнеров " + ex.Message);
            }
   

            // Assigned whether or not PageSettingControl ran, so the print document gets the
            // pageSettings field exactly as the step above left it.
            printDocument1.DefaultPageSettings = pageSettings;
            // Called with null arguments as a plain refresh of which toolbar buttons are enabled.
            toolStrip1_MouseMove(null, null);
            tsslLoadImageAnimation.Visible = false;

            // The window is made visible before the constructor ends, so a command-line file can
            // load into a form that is already on screen.
            Visible = true;

            // Если в параметрах программы что-то передали, то
            // проверим, есть ли параметры открытия конфигурационного файла или образа архива
            if ((!ReferenceEquals(null, args)) & (args?.Length > 0))
            {
                // The arguments are joined back with single spaces, so a path that the shell split
                // at its spaces is rebuilt. Example: {"C:\Data", "rec 1.arh"} gives " C:\Data rec
                // 1.arh", which Trim turns into "C:\Data rec 1.arh".
                string process_args = "";  //Что обрабатывать, файл или настройки 

                if (args.Length > 0)
                {
                    for (int i = 0; i < args.Length; i++)
                        process_args = process_args + " " + args[i];
                }

                Show();

                ImportFromFile(process_args.Trim());

                // Brings the first form in the open-forms list back to the front after the load.
                Application.OpenForms[0].Activate();
            }
        }

        /// <summary>
        /// Установка режимов, масштаба и прочих размеров.
        /// </summary>
        private void PageSettingControl()
        {
            // Reuses an existing settings object if there is one; otherwise a new one is created,
            // taking its values from the default printer.
            if (pageSettings == null)
                pageSettings = new PageSettings();

            pageSettings.Landscape = true;//альбомный формат для печати

            //размеры печатаемого листа и отступы для печати
            PaperSize printerPaperSize = pageSettings.PaperSize;
            pageSettings.PaperSize = new PaperSize();

            // The A4 kind is set as a raw integer kind on a PaperSize built with the parameterless
            // constructor; its width and height are then set explicitly below.
            pageSettings.PaperSize.RawKind = (int)System.Drawing.Printing.PaperKind.A4; ;
            // Sizes are in hundredths of an inch and are rounded to whole units. Example:
            // HardMarginY 16 and PrintableArea.Right 811 give paperWidth 827, which becomes
            // PaperSize.Width; the X margin plus PrintableArea.Bottom becomes PaperSize.Height.
            int paperWidth = (int)Math.Round(pageSettings.HardMarginY + pageSettings.PrintableArea.Right);
            int paperHeight = (int)Math.Round(pageSettings.HardMarginX + pageSettings.PrintableArea.Bottom);          
            // Mono reports no printable area (all zero): the sheet then keeps the printer's paper size.
            if (pageSettings.PrintableArea.IsEmpty)
            {
                paperWidth = printerPaperSize.Width;
                paperHeight = printerPaperSize.Height;
            }
            pageSettings.PaperSize.Height = paperHeight;
            pageSettings.PaperSize.Width = paperWidth;
            // Margins are also in hundredths of an inch: 25–28 is about a quarter inch at the
            // sides, and 40 is 0.4 inch at top and bottom.
            pageSettings.Margins.Right = 28;
            pageSettings.Margins.Left = 25;
            pageSettings.Margins.Top = 40;
            pageSettings.Margins.Bottom = 40;            
        }

       

        #region Обработка пункта меню Настройка -> Настройка...
        /// <summary>
        /// The dialog gets the shared config object itself. Only when the user confirms with OK is
        /// the config written to disk, through AddConfigPathDefault.
        /// </summary>
        private void настройкиToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Создадим экземпляр класса SettingsForm и отдадим ему объект класса Setting
            SettingsForm sf = new SettingsForm(config);
            // Passing this makes the settings dialog modal to the main window.
            if (sf.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // Makes sure the bundled Configs folder is in the search list, then saves the
                // file.
                AddConfigPathDefault();
            }
        }
        #endregion

        #region Проверка, есть ли путь по умолчанию в настройках и его добавление.

        /// <summary>
        /// Проверка, есть ли путь по умолчанию в настройках и его добавление.
        /// </summary>
        private void AddConfigPathDefault()
        {
            // Path.Combine places the folder under the executable's directory, e.g.
            // "<startup>\Configs". The Contains checks compare this exact string, so a path with
            // different case or a trailing slash counts as absent.
            string configsFolder = Path.Combine(Application.StartupPath, "Configs"); // Это путь к конфигурациям в папке со сборкой.

            // Если настройки имеют папку со сборкой с конфигурациями по умолчанию, то устанавливаем ее для поиска в xml.
            if (!config.FoldersXML.Contains(configsFolder))
            {
                // иначе надо вставить и сохранить
                config.FoldersXML.Insert(0, configsFolder);
                //Добавили в настройки для чтения заново ее
                Properties.Settings.Default.FolderConfigs = Path.Combine(Application.StartupPath, "Configs");
                // Only the branch where the folder was missing also updates the FolderConfigs user
                // setting. In both branches the whole config is written to application.cfg, which
                // persists edits made in the settings dialog.
                Properties.Settings.Default.Save();
                // Применить изменения
                tools.SerializeConfig(configFile, config);
            }
            else
            { // Просто сохранили их, без изменений.
                // Writes the config even when the folder list is unchanged, because the settings
                // dialog may have changed other values.
                tools.SerializeConfig(configFile, config);
            }
        }
        #endregion

        #region LoadOption - Загрузка параметров настроек.
        /// <summary>
        /// Загрузка параметров настроек.
        /// </summary>
        void LoadOption()
        {
            //Загружаем параметры, если файл есть, если нет продолжаем в штатном режиме, применяя параметры по умолчанию
            try
            {
                // The first branch runs only when the file was read, the list is non-empty and it
                // lacks the bundled folder; the folder is then put first so it is searched before
                // user folders. Nothing here writes the file back; the insertion exists only in
                // memory until AddConfigPathDefault saves.
                if (tools.DeserializeConfig(configFile, ref config) && config.FoldersXML.Count > 0 && !config.FoldersXML.Contains(Path.Combine(Application.StartupPath, "Configs")))
                {
                    config.FoldersXML.Insert(0, Path.Combine(Application.StartupPath, "Configs"));    
                }
                else
                {
                    //Добавили в настройки для чтения заново ее                       
                    Properties.Settings.Default.FolderConfigs = Path.Combine(Application.StartupPath, "Configs");
                    // Reached when reading failed, the list is empty, or the folder is already
                    // listed. In each case FolderConfigs is set to the bundled folder and saved.
                    Properties.Settings.Default.Save();

                    // When the list lacks the bundled folder (an empty list too, as on the first
                    // start without application.cfg), it is appended at the end.
                    if (!config.FoldersXML.Contains(Path.Combine(Application.StartupPath, "Configs")))
                    {
                        config.FoldersXML.Add(Path.Combine(Application.StartupPath, "Configs"));
                    }
                }
            }
            catch (Exception ex)
            {
                // Выводим в лог информацию.
                LoggerIP.Log.Info("При четнии " + configFile + " возникла ошибка:" + ex.Message);
            }
        }
        #endregion

        #region Обработка вызова формы при открытий программы.
        /// <summary>
        /// Обработка вызова формы.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Writes a blank line to the log to separate startup sessions.
            LoggerIP.Log.Info("\n");
            LoggerIP.Log.Info("Загрузка MainForm_Load...");

            this.DoubleBuffered = true; // Включение двойной буферизации формы.

            //Подключаем "Наблюдателя"
            CustomFileViewer.SetActivePage = MainTabControlExt.SelectTab;
            CustomFileViewer.LoadImageFile = ImportFromFile;
            CustomFileViewer.ExecuteEvent_MouseMove = toolStrip1_MouseMove;
            CustomFileViewer.SaveJournalPath = SaveJournalPath;
            CustomFileViewer.SaveSettingPath = SaveSettingPath;
            CustomFileViewer.SaveExcelPath = SaveExcelPath;
            CustomFileViewer.LoadJournalPath = LoadJournalPath;
            CustomFileViewer.LoadSettingPath = LoadSettingPath;
            CustomFileViewer.LoadExcelPath = LoadExcelPath;
            CustomFileViewer.LoadCofigFilePath = LoadCofigFilePath;

            // The communication window is created once per main window and gets the same tab
            // control and callbacks, so files fetched from a device open through the same
            // ImportFromFile path.
            InitCommunicationForm();

            // The filter master form must exist before the first image is replaced, because
            // TabControlSerialize calls ufmForm.SerializeFilters.
            ufmForm = new UserFiltersMasterForm();
       
            // Debug mode is cleared and saved on every start, so the image loader begins with
            // IsDebugMode false until something changes the setting.
            Properties.Settings.Default.IsDebugMode = false;
            Properties.Settings.Default.Save();

            LoggerIP.Log.Info("Загрузка MainForm_Load завершена.");
        }
        #endregion

        #region Обработка вызова формы связи с регистратором.
        private void InitCommunicationForm()
        {
            communicationForm = new CommunicationDeviceForm();
            communicationForm.SetActivePage = MainTabControlExt.SelectTab;
            communicationForm.JournalTabControl = MainTabControlExt;
            communicationForm.ExecuteEvent_MouseMove = toolStrip1_MouseMove;
            communicationForm.LoadImageFile = ImportFromFile;
            communicationForm.GetSettingsString = GetSettingsString;
            communicationForm.GetHeaderString = GetHeaderString;
            communicationForm.Config = config;
            // A back-reference lets the communication window reach public members of this form,
            // such as ConnectionStatusToolStripStatusLabel.
            communicationForm.MainFormLink = this;
        }
        #endregion

        #region Пути к папкам с файлами для различных задач.

        /// <summary>
        /// Сохранение пути по умолчанию при записи в файл журнала.
        /// </summary>
        /// <param name="journalPath"></param>
        void SaveJournalPath(string journalPath)
        {
            // Each save writes the user settings to disk at once, so the folder survives a crash
            // or an unusual exit.
            Properties.Settings.Default.FolderSavedJournal = journalPath;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Сохранение пути по умолчанию при записи в файл настроек.
        /// </summary>
        /// <param name="settingPath"></param>
        void SaveSettingPath(string settingPath)
        {
            Properties.Settings.Default.FolderSavedSetting = settingPath;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Сохранение пути по умолчанию при записи в файл Excel.
        /// </summary>
        /// <param name="excelPath"></param>
        void SaveExcelPath(string excelPath)
        {
            Properties.Settings.Default.FolderSavedExcel = excelPath;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Загрузка пути по умолчанию для записи файла журнала.
        /// </summary>
        /// <returns></returns>
        string LoadJournalPath()
        {
            // Directory.Exists also returns false for a null or empty string, so an unset or
            // deleted folder falls back to the executable's directory. Path.Combine with ""
            // returns the first path unchanged. The fallback is not saved here; it stays in memory
            // until some later Save.
            if (!Directory.Exists(Properties.Settings.Default.FolderSavedJournal))
            {
                Properties.Settings.Default.FolderSavedJournal = Path.Combine(Application.StartupPath, "");
            }

            return Properties.Settings.Default.FolderSavedJournal;
        }

        /// <summary>
        /// Загрузка пути по умолчанию для записи файла настроек.
        /// </summary>
        /// <returns></returns>
        string LoadSettingPath()
        {
            // Same fallback rule as LoadJournalPath, applied to the settings-file folder.
            if (!Directory.Exists(Properties.Settings.Default.FolderSavedSetting))
            {
                Properties.Settings.Default.FolderSavedSetting = Path.Combine(Application.StartupPath, "");
            }
            return Properties.Settings.Default.FolderSavedSetting;
        }

        /// <summary>
        /// Загрузка пути по умолчанию для записи файла Excel.
        /// </summary>
        string LoadExcelPath()
        {
            // Same fallback rule, applied to the Excel export folder.
            if (!Directory.Exists(Properties.Settings.Default.FolderSavedExcel))
            {
                Properties.Settings.Default.FolderSavedExcel = Path.Combine(Application.StartupPath, "");
            }
            return Properties.Settings.Default.FolderSavedExcel;
        }

        string LoadCofigFilePath()
        {
            // Unlike the other loaders, this one returns the stored value without checking that
            // the folder exists.
            return Properties.Settings.Default.FolderConfigs;
        }
        #endregion

        #region Обработка вызова файла для считывания Файл -> Открыть.
        private void открытьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts the dialog in the most recently used folder. FilterIndex is 1-based, so 2
            // preselects the second pair in the localized filter string. RestoreDirectory puts the
            // process's current directory back after the dialog closes.
            openFileDialog1.InitialDirectory = Properties.Settings.Default.RecentFileFolder;
            openFileDialog1.Filter = LocalizationStringsResources.MainFormStrings.OpenFilDialogFilter_OpenImage;
            openFileDialog1.FilterIndex = 2;
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.FileName = "";
            openFileDialog1.Title = LocalizationStringsResources.MainFormStrings.OpenFilDialogTitle_OpenImage;


            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                ImportFromFile(openFileDialog1.FileName);
            }
            // Refreshes toolbar state whether the dialog was confirmed or cancelled.
            toolStrip1_MouseMove(null, null);
        }
        #endregion

        #region Обработка вызова выхода Файл -> Выход.
        private void выходToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region Обработка вызова проверки конфигурации Сервис -> Проверка конфигурации...
        private void проверкаКонфигурацииToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Always starts in the bundled Configs folder, regardless of the folders listed in the
            // config.
            openFileDialog1.InitialDirectory = Path.Combine(Application.StartupPath, "Configs");
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = LocalizationStringsResources.MainFormStrings.OpenFilDialogFilter_CheckConfigFile;
            openFileDialog1.FilterIndex = 2;
            openFileDialog1.RestoreDirectory = true;


            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The header is read before the XML is parsed. ErrorList then holds everything
                    // found, and the errors window shows it with the file name in the title.
                    Parser.Beus Config = new Parser.Beus(openFileDialog1.FileName);
                    Config.ReadConfigHeader();
                    Config.ParserXML();
                    new ErrorsForm(Config.ErrorList) { Text = LocalizationStringsResources.MainFormStrings.ConfigurationCheck + Config.FileName }.ShowDialog(this);
                }
                catch (Exception)
                {
                    // Any exception from loading or parsing is reduced to one localized
                    // structure-error message; its details are not shown or logged.
                    MessageBox.Show(this, LocalizationStringsResources.MainFormStrings.ErrorOfConfigFileStructure, LocalizationStringsResources.MainFormStrings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error); ;
                }
            }
        }
        #endregion


        #region Загрузка файла Образа/Изображения Архива/Файла конфигурации *.eh3
        /// <summary>
        /// Загрузка файла образа/изображения архива.
        /// </summary>
        /// <param name="namefile">Имя файла для чтения.</param>
        public void ImportFromFile_IxnomexARH_N(string namefile)
        {
            // Блокировка от нечаянного закрывания базы.
            void ControlDisable()
            {
                // Marks both the tab control and the viewer as having no open file, then refreshes
                // the toolbar so commands that need a loaded image turn off.
                _isMainTabControlExLoaded = false;
                CustomFileViewer.IsOpenFile = false;
                toolStrip1_MouseMove(null, null); // Обновление доступности кнопок тулбар.

                // The open commands stay disabled while the loader works, so a second load cannot
                // start on top of this one.
                tsbOpenImageFile.Enabled = false;
                tsmiOpenImageFile.Enabled = false;

                tsslLoadImageAnimation.Visible = true; // Включение анимации загрузки файла образа/изображения архива.
            }

            void PreparingControls()
            {
                // Must run before the tabs are cleared: it reads the journal control from the tab
                // that is about to be removed.
                TabControlSerialize(); // Сохранение фильтров текущего журнала.

                // Closes every tab but the first (the Directory tab), which the later handlers
                // keep at index 0.
                ClearMemory_IxnomexARH(); // Очистка памяти.
            }

            void TabControlSerialize()
            {
                // Settings are stored only when a second tab exists, its first control is a
                // JournalControl, and the tab control's Tag holds the previous ProjectBlock.
                // Otherwise, for example on the very first load, nothing is written.
                if (MainTabControlExt?.TabPages?.Count > 1)
                {
                    if (MainTabControlExt?.TabPages[1]?.Controls is Control.ControlCollection controlCollection && controlCollection.Count > 0)
                    {
                        if (controlCollection[0] is JournalControl)
                        {
                            if (MainTabControlExt?.Tag is image.ProjectBlock projectBlock)
                            {
                                // Visible columns, colors, filter buttons and user filters are all
                                // keyed by the previous configuration's file name without its
                                // folder, so files with the same name in different folders share
                                // one saved set.
                                string FileName = Path.GetFileName(projectBlock.Beus.FileName);
                                if (MainTabControlExt.TabPages[1].Controls[0] is JournalControl jControl)
                                {
                                    jControl.SerializeJournalVisibleColumns(FileName);
                                    jControl.SerializeColorsSetting(FileName);
                                    jControl.filterButtonsToolStrip.SerializeFilterButtons(FileName);   
                                }

                                ufmForm.SerializeFilters(FileName);
                            }
                        }
                    }
                }
            }

            PreparingControls();
            ControlDisable();            
            // The path of the open archive; the archive info of an Orion archive opened before
            // no longer applies.
            FileName = namefile;
            ArhiveInfo = null;
            // The loader gets the shared config and the tab control it will fill, plus the current
            // debug flag from user settings.
            FormDataLoader.IxnomexImageLoader imgLoader = new FormDataLoader.IxnomexImageLoader(namefile, config, MainTabControlExt) { IsDebugMode = Properties.Settings.Default.IsDebugMode };

            // The completion handler is attached before loading starts, so it is in place for the
            // LoadCompleted event.
            imgLoader.LoadCompleted += eil_LoadCompleted;

            // Загружает файл образа архива или изображения.
            bool result_load = false;
            try
            { result_load = imgLoader.LoadImageFile(); }
            catch (Exception ex)
            { 
                // The exception is logged with thread name and stack trace and also stored as a
                // Critical entry in ImageErrors, so the failure branch below shows it in its
                // message box.
                LoggerIP.Log.Error("Ошибка в потоке " + Thread.CurrentThread.Name + ": " + ex.Message + "; \\n " + ex.StackTrace);
                imgLoader.ImageErrors.Errors.Add(new Parser.ErrorDescription(Parser.ErrorDescription.ErrorType.Critical, "Ошибка в потоке " + Thread.CurrentThread.Name + ": " + ex.Message + "; \\n " + ex.StackTrace));
            }

            // Файл не загружен.
            if (!result_load)
            {
                // Only the first error is shown. If the list is empty, the load fails silently
                // apart from the controls being restored.
                if (imgLoader.ImageErrors.Errors.Count > 0) 
                    MessageBox.Show(imgLoader.ImageErrors.Errors[0].Error, "Ошибка!",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
               
                // Only the failure path hides the animation and re-enables the open commands here;
                // on success this method leaves them as ControlDisable set them.
                tsslLoadImageAnimation.Visible = false;
                tsbOpenImageFile.Enabled = true;
                tsmiOpenImageFile.Enabled = true;
            }
        }
       
        #endregion
    }
}
