/*
 * Builds the main window: menus, toolbar, status bar, grid context menus, print and file dialogs,
 * and a tab control whose first page holds a file viewer, with toolbar buttons reusing the menu
 * items' click handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using Settings;                   // библиотека реализует доступ к настройкам программы
using SourceGrid;                 // библиотека работы с табличными данными
using Parser;                     // библиотека работы с данными файла кадра
using ZedGraph;                   // библиотека работы с графиками 
using log4net;
using log4net.Appender;
using devusi;
using image;
using brasavel;
using globals = brasavel.Globals;

namespace InfoPortalEX2
{
    /// <summary>
    /// Главная форма
    /// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
	    #region Windows Form Designer generated code
		/// <summary>
		/// Layout stays suspended while items are added and resumes only at the end, so the form
		/// lays out once; texts and placement come from localized resources.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            image.ProjectBlock projectBlock1 = new image.ProjectBlock();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.файлToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenImageFile = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveJournalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveSettingsToESTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCloseImageFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiPrintSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.PrintActivePageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiExportToExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.ExportToExcelParametersCPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExportToCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExportToOIS = new System.Windows.Forms.ToolStripMenuItem();
            this.TestExportToOISToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExportToDAN = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiAssociateImageFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.сервисToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.CommunicationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiImageErrors = new System.Windows.Forms.ToolStripMenuItem();
            this.экспортироватьToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cVSФорматToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.графическийФорматToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCheckConfigurationFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiUserFilters = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSelectLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSetRussianLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSetEnglishLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiShowOrionDebugInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.помощьToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbOpenImageFile = new System.Windows.Forms.ToolStripButton();
            this.tsbCloseImageFile = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton13 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.SaveSettingsToUSTToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbPrintPreview = new System.Windows.Forms.ToolStripButton();
            this.tsbPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbImageErrors = new System.Windows.Forms.ToolStripButton();
            this.tsbCheckConfigurationFile = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbExportToCSV = new System.Windows.Forms.ToolStripButton();
            this.tsbExportToJPEG = new System.Windows.Forms.ToolStripButton();
            this.tsbExportToExcelEnergy = new System.Windows.Forms.ToolStripButton();
            this.tsbExportToExcel = new System.Windows.Forms.ToolStripButton();
            this.ExportToExcelParametersCPToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSettings = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbFindDateTime = new System.Windows.Forms.ToolStripButton();
            this.tsbJournalGraphPass = new System.Windows.Forms.ToolStripButton();
            this.thbJoinImage = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel6 = new System.Windows.Forms.ToolStripStatusLabel();
            this.ConnectionStatusToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel7 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslLoadImageAnimation = new System.Windows.Forms.ToolStripStatusLabel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.подобратьШиринуКолонокToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.button1 = new System.Windows.Forms.Button();
            this.JournalGridContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ClearFiltersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.FreezeColumnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.MoveToFastTrendsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MoveToLaunchesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MoveToStartsStopsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MoveToSettingsChangingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.MoveToSettingsActualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.SelectColumnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SelectRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SelectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.maskedTextBox1 = new System.Windows.Forms.MaskedTextBox();
            this.SettingChangingContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MoveToJournalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.StartsStopsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MoveToJournalFromStartsStopsToolStripMenuItem_Click = new System.Windows.Forms.ToolStripMenuItem();
            this.MainTabControlExt = new brasavel.CustomGUIComponent.TabControlAdvEx(this.components);
            this.tpDirectory = new brasavel.CustomGUIComponent.TabPageAdvEx(this.components);
            this.CustomFileViewer = new brasavel.FileViewer();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.JournalGridContextMenuStrip.SuspendLayout();
            this.SettingChangingContextMenuStrip.SuspendLayout();
            this.StartsStopsContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainTabControlExt)).BeginInit();
            this.MainTabControlExt.SuspendLayout();
            this.tpDirectory.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.файлToolStripMenuItem,
            this.сервисToolStripMenuItem,
            this.помощьToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // файлToolStripMenuItem
            // 
            resources.ApplyResources(this.файлToolStripMenuItem, "файлToolStripMenuItem");
            this.файлToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOpenImageFile,
            this.SaveJournalToolStripMenuItem,
            this.SaveSettingToolStripMenuItem,
            this.SaveSettingsToESTToolStripMenuItem,
            this.tsmiCloseImageFile,
            this.toolStripSeparator1,
            this.tsmiPrintSettings,
            this.tsmiPrintPreview,
            this.tsmiPrint,
            this.PrintActivePageToolStripMenuItem,
            this.toolStripSeparator14,
            this.tsmiExportToExcel,
            this.ExportToExcelParametersCPToolStripMenuItem,
            this.tsmiExportToCSV,
            this.tsmiExportToOIS,
            this.TestExportToOISToolStripMenuItem,
            this.tsmiExportToDAN,
            this.toolStripSeparator3,
            this.tsmiAssociateImageFiles,
            this.toolStripSeparator13,
            this.tsmiExit});
            this.файлToolStripMenuItem.Name = "файлToolStripMenuItem";
            this.файлToolStripMenuItem.DropDownOpening += new System.EventHandler(this.файлToolStripMenuItem_DropDownOpening);
            // 
            // tsmiOpenImageFile
            // 
            this.tsmiOpenImageFile.Image = global::InfoPortalEX2.Properties.Resources.open_folder;
            this.tsmiOpenImageFile.Name = "tsmiOpenImageFile";
            resources.ApplyResources(this.tsmiOpenImageFile, "tsmiOpenImageFile");
            this.tsmiOpenImageFile.Click += new System.EventHandler(this.открытьToolStripMenuItem_Click);
            // 
            // SaveJournalToolStripMenuItem
            // 
            resources.ApplyResources(this.SaveJournalToolStripMenuItem, "SaveJournalToolStripMenuItem");
            this.SaveJournalToolStripMenuItem.Name = "SaveJournalToolStripMenuItem";
            this.SaveJournalToolStripMenuItem.Click += new System.EventHandler(this.SaveJournalToolStripMenuItem_Click);
            // 
            // SaveSettingToolStripMenuItem
            // 
            resources.ApplyResources(this.SaveSettingToolStripMenuItem, "SaveSettingToolStripMenuItem");
            this.SaveSettingToolStripMenuItem.Name = "SaveSettingToolStripMenuItem";
            this.SaveSettingToolStripMenuItem.Click += new System.EventHandler(this.SaveSettingToolStripMenuItem_Click);
            // 
            // SaveSettingsToESTToolStripMenuItem
            // 
            resources.ApplyResources(this.SaveSettingsToESTToolStripMenuItem, "SaveSettingsToESTToolStripMenuItem");
            this.SaveSettingsToESTToolStripMenuItem.Name = "SaveSettingsToESTToolStripMenuItem";
            this.SaveSettingsToESTToolStripMenuItem.Click += new System.EventHandler(this.SaveSettingsToESTToolStripMenuItem_Click);
            // 
            // tsmiCloseImageFile
            // 
            this.tsmiCloseImageFile.Image = global::InfoPortalEX2.Properties.Resources.delete;
            this.tsmiCloseImageFile.Name = "tsmiCloseImageFile";
            resources.ApplyResources(this.tsmiCloseImageFile, "tsmiCloseImageFile");
            this.tsmiCloseImageFile.Click += new System.EventHandler(this.закрытьToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsmiPrintSettings
            // 
            this.tsmiPrintSettings.Image = global::InfoPortalEX2.Properties.Resources.clipping_uknown;
            this.tsmiPrintSettings.Name = "tsmiPrintSettings";
            resources.ApplyResources(this.tsmiPrintSettings, "tsmiPrintSettings");
            this.tsmiPrintSettings.Click += new System.EventHandler(this.настройкаПечатиToolStripMenuItem_Click);
            // 
            // tsmiPrintPreview
            // 
            this.tsmiPrintPreview.Image = global::InfoPortalEX2.Properties.Resources.computer;
            this.tsmiPrintPreview.Name = "tsmiPrintPreview";
            resources.ApplyResources(this.tsmiPrintPreview, "tsmiPrintPreview");
            this.tsmiPrintPreview.Click += new System.EventHandler(this.предпросмотрToolStripMenuItem_Click);
            // 
            // tsmiPrint
            // 
            this.tsmiPrint.Image = global::InfoPortalEX2.Properties.Resources.printer;
            this.tsmiPrint.Name = "tsmiPrint";
            resources.ApplyResources(this.tsmiPrint, "tsmiPrint");
            this.tsmiPrint.Click += new System.EventHandler(this.печатьToolStripMenuItem_Click);
            // 
            // PrintActivePageToolStripMenuItem
            // 
            resources.ApplyResources(this.PrintActivePageToolStripMenuItem, "PrintActivePageToolStripMenuItem");
            this.PrintActivePageToolStripMenuItem.Name = "PrintActivePageToolStripMenuItem";
            this.PrintActivePageToolStripMenuItem.Click += new System.EventHandler(this.PrintActivePageToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            // 
            // tsmiExportToExcel
            // 
            this.tsmiExportToExcel.Image = global::InfoPortalEX2.Properties.Resources.Excel2;
            this.tsmiExportToExcel.Name = "tsmiExportToExcel";
            resources.ApplyResources(this.tsmiExportToExcel, "tsmiExportToExcel");
            this.tsmiExportToExcel.Click += new System.EventHandler(this.ExportToExcelToolStripMenuItem_Click);
            // 
            // ExportToExcelParametersCPToolStripMenuItem
            // 
            resources.ApplyResources(this.ExportToExcelParametersCPToolStripMenuItem, "ExportToExcelParametersCPToolStripMenuItem");
            this.ExportToExcelParametersCPToolStripMenuItem.Name = "ExportToExcelParametersCPToolStripMenuItem";
            this.ExportToExcelParametersCPToolStripMenuItem.Click += new System.EventHandler(this.ExportToExcelParametersCPToolStripMenuItem_Click);
            // 
            // tsmiExportToCSV
            // 
            this.tsmiExportToCSV.Name = "tsmiExportToCSV";
            resources.ApplyResources(this.tsmiExportToCSV, "tsmiExportToCSV");
            this.tsmiExportToCSV.Click += new System.EventHandler(this.ExportToCSVToolStripMenuItem_Click);
            // 
            // tsmiExportToOIS
            // 
            this.tsmiExportToOIS.Name = "tsmiExportToOIS";
            resources.ApplyResources(this.tsmiExportToOIS, "tsmiExportToOIS");
            this.tsmiExportToOIS.Click += new System.EventHandler(this.tsmiExportToOIS_Click);
            // 
            // TestExportToOISToolStripMenuItem
            // 
            resources.ApplyResources(this.TestExportToOISToolStripMenuItem, "TestExportToOISToolStripMenuItem");
            this.TestExportToOISToolStripMenuItem.Name = "TestExportToOISToolStripMenuItem";
            this.TestExportToOISToolStripMenuItem.Click += new System.EventHandler(this.TestExportToOISToolStripMenuItem_Click);
            // 
            // tsmiExportToDAN
            // 
            this.tsmiExportToDAN.Name = "tsmiExportToDAN";
            resources.ApplyResources(this.tsmiExportToDAN, "tsmiExportToDAN");
            this.tsmiExportToDAN.Click += new System.EventHandler(this.tsmiExportToDAN_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // tsmiAssociateImageFiles
            // 
            this.tsmiAssociateImageFiles.Name = "tsmiAssociateImageFiles";
            resources.ApplyResources(this.tsmiAssociateImageFiles, "tsmiAssociateImageFiles");
            this.tsmiAssociateImageFiles.Click += new System.EventHandler(this.AssociateFilesToolStripMenuItem_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            // 
            // tsmiExit
            // 
            this.tsmiExit.Name = "tsmiExit";
            resources.ApplyResources(this.tsmiExit, "tsmiExit");
            this.tsmiExit.Click += new System.EventHandler(this.выходToolStripMenuItem_Click);
            // 
            // сервисToolStripMenuItem
            // 
            resources.ApplyResources(this.сервисToolStripMenuItem, "сервисToolStripMenuItem");
            this.сервисToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.CommunicationToolStripMenuItem,
            this.tsmiImageErrors,
            this.экспортироватьToolStripMenuItem,
            this.tsmiCheckConfigurationFile,
            this.toolStripSeparator19,
            this.tsmiUserFilters,
            this.toolStripSeparator2,
            this.tsmiSettings,
            this.tsmiSelectLanguage,
            this.toolStripSeparator11,
            this.tsmiShowOrionDebugInfo});
            this.сервисToolStripMenuItem.Name = "сервисToolStripMenuItem";
            this.сервисToolStripMenuItem.DropDownOpening += new System.EventHandler(this.сервисToolStripMenuItem_DropDownOpening);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // CommunicationToolStripMenuItem
            // 
            this.CommunicationToolStripMenuItem.Name = "CommunicationToolStripMenuItem";
            resources.ApplyResources(this.CommunicationToolStripMenuItem, "CommunicationToolStripMenuItem");
            this.CommunicationToolStripMenuItem.Click += new System.EventHandler(this.CommunicationToolStripMenuItem_Click);
            // 
            // tsmiImageErrors
            // 
            this.tsmiImageErrors.Image = global::InfoPortalEX2.Properties.Resources.stop;
            this.tsmiImageErrors.Name = "tsmiImageErrors";
            resources.ApplyResources(this.tsmiImageErrors, "tsmiImageErrors");
            this.tsmiImageErrors.Click += new System.EventHandler(this.данныеСОшибкамиToolStripMenuItem_Click);
            // 
            // экспортироватьToolStripMenuItem
            // 
            this.экспортироватьToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cVSФорматToolStripMenuItem,
            this.графическийФорматToolStripMenuItem,
            this.excelToolStripMenuItem});
            this.экспортироватьToolStripMenuItem.Name = "экспортироватьToolStripMenuItem";
            resources.ApplyResources(this.экспортироватьToolStripMenuItem, "экспортироватьToolStripMenuItem");
            // 
            // cVSФорматToolStripMenuItem
            // 
            this.cVSФорматToolStripMenuItem.Image = global::InfoPortalEX2.Properties.Resources.clipping_text;
            this.cVSФорматToolStripMenuItem.Name = "cVSФорматToolStripMenuItem";
            resources.ApplyResources(this.cVSФорматToolStripMenuItem, "cVSФорматToolStripMenuItem");
            this.cVSФорматToolStripMenuItem.Click += new System.EventHandler(this.cVSФорматToolStripMenuItem_Click);
            // 
            // графическийФорматToolStripMenuItem
            // 
            this.графическийФорматToolStripMenuItem.Image = global::InfoPortalEX2.Properties.Resources.clipping_picture;
            this.графическийФорматToolStripMenuItem.Name = "графическийФорматToolStripMenuItem";
            resources.ApplyResources(this.графическийФорматToolStripMenuItem, "графическийФорматToolStripMenuItem");
            this.графическийФорматToolStripMenuItem.Click += new System.EventHandler(this.графическийФорматToolStripMenuItem_Click);
            // 
            // excelToolStripMenuItem
            // 
            this.excelToolStripMenuItem.Image = global::InfoPortalEX2.Properties.Resources.Excel2;
            this.excelToolStripMenuItem.Name = "excelToolStripMenuItem";
            resources.ApplyResources(this.excelToolStripMenuItem, "excelToolStripMenuItem");
            this.excelToolStripMenuItem.Click += new System.EventHandler(this.excelToolStripMenuItem_Click);
            // 
            // tsmiCheckConfigurationFile
            // 
            this.tsmiCheckConfigurationFile.Image = global::InfoPortalEX2.Properties.Resources.network_utility;
            this.tsmiCheckConfigurationFile.Name = "tsmiCheckConfigurationFile";
            resources.ApplyResources(this.tsmiCheckConfigurationFile, "tsmiCheckConfigurationFile");
            this.tsmiCheckConfigurationFile.Click += new System.EventHandler(this.проверкаКонфигурацииToolStripMenuItem_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            resources.ApplyResources(this.toolStripSeparator19, "toolStripSeparator19");
            // 
            // tsmiUserFilters
            // 
            this.tsmiUserFilters.Name = "tsmiUserFilters";
            resources.ApplyResources(this.tsmiUserFilters, "tsmiUserFilters");
            this.tsmiUserFilters.Click += new System.EventHandler(this.UserFiltersToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tsmiSettings
            // 
            this.tsmiSettings.Image = global::InfoPortalEX2.Properties.Resources.customize;
            this.tsmiSettings.Name = "tsmiSettings";
            resources.ApplyResources(this.tsmiSettings, "tsmiSettings");
            this.tsmiSettings.Click += new System.EventHandler(this.настройкиToolStripMenuItem_Click);
            // 
            // tsmiSelectLanguage
            // 
            this.tsmiSelectLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSetRussianLanguage,
            this.tsmiSetEnglishLanguage});
            this.tsmiSelectLanguage.Name = "tsmiSelectLanguage";
            resources.ApplyResources(this.tsmiSelectLanguage, "tsmiSelectLanguage");
            // 
            // tsmiSetRussianLanguage
            // 
            this.tsmiSetRussianLanguage.Name = "tsmiSetRussianLanguage";
            resources.ApplyResources(this.tsmiSetRussianLanguage, "tsmiSetRussianLanguage");
            this.tsmiSetRussianLanguage.Click += new System.EventHandler(this.tsmiSetRussianLanguage_Click);
            // 
            // tsmiSetEnglishLanguage
            // 
            this.tsmiSetEnglishLanguage.Name = "tsmiSetEnglishLanguage";
            resources.ApplyResources(this.tsmiSetEnglishLanguage, "tsmiSetEnglishLanguage");
            this.tsmiSetEnglishLanguage.Click += new System.EventHandler(this.tsmiSetEnglishLanguage_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // tsmiShowOrionDebugInfo
            // 
            this.tsmiShowOrionDebugInfo.Name = "tsmiShowOrionDebugInfo";
            resources.ApplyResources(this.tsmiShowOrionDebugInfo, "tsmiShowOrionDebugInfo");
            this.tsmiShowOrionDebugInfo.Click += new System.EventHandler(this.IsDebugModeToolStripMenuItem_Click);
            // 
            // помощьToolStripMenuItem
            // 
            resources.ApplyResources(this.помощьToolStripMenuItem, "помощьToolStripMenuItem");
            this.помощьToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiHelp,
            this.toolStripSeparator9,
            this.tsmiAbout});
            this.помощьToolStripMenuItem.Name = "помощьToolStripMenuItem";
            // 
            // tsmiHelp
            // 
            this.tsmiHelp.Image = global::InfoPortalEX2.Properties.Resources.get_info;
            this.tsmiHelp.Name = "tsmiHelp";
            resources.ApplyResources(this.tsmiHelp, "tsmiHelp");
            this.tsmiHelp.Click += new System.EventHandler(this.HelpToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // tsmiAbout
            // 
            this.tsmiAbout.Image = global::InfoPortalEX2.Properties.Resources.logoAll;
            this.tsmiAbout.Name = "tsmiAbout";
            resources.ApplyResources(this.tsmiAbout, "tsmiAbout");
            this.tsmiAbout.Click += new System.EventHandler(this.оПрограммеToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbOpenImageFile,
            this.tsbCloseImageFile,
            this.toolStripButton13,
            this.toolStripSeparator18,
            this.SaveSettingsToUSTToolStripButton,
            this.toolStripSeparator4,
            this.tsbPrintPreview,
            this.tsbPrint,
            this.toolStripSeparator5,
            this.tsbImageErrors,
            this.tsbCheckConfigurationFile,
            this.toolStripSeparator7,
            this.tsbExportToCSV,
            this.tsbExportToJPEG,
            this.tsbExportToExcel,
            this.tsbExportToExcelEnergy,
            this.ExportToExcelParametersCPToolStripButton,
            this.toolStripSeparator8,
            this.tsbSettings,
            this.toolStripSeparator6,
            this.tsbFindDateTime,
            this.tsbJournalGraphPass,
            this.thbJoinImage});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.toolStrip1_MouseMove);
            // 
            // tsbOpenImageFile
            // 
            this.tsbOpenImageFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpenImageFile.Image = global::InfoPortalEX2.Properties.Resources.open_folder;
            resources.ApplyResources(this.tsbOpenImageFile, "tsbOpenImageFile");
            this.tsbOpenImageFile.Name = "tsbOpenImageFile";
            this.tsbOpenImageFile.Click += new System.EventHandler(this.открытьToolStripMenuItem_Click);
            // 
            // tsbCloseImageFile
            // 
            this.tsbCloseImageFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCloseImageFile.Image = global::InfoPortalEX2.Properties.Resources.delete;
            resources.ApplyResources(this.tsbCloseImageFile, "tsbCloseImageFile");
            this.tsbCloseImageFile.Name = "tsbCloseImageFile";
            this.tsbCloseImageFile.Click += new System.EventHandler(this.закрытьToolStripMenuItem_Click);
            // 
            // toolStripButton13
            // 
            resources.ApplyResources(this.toolStripButton13, "toolStripButton13");
            this.toolStripButton13.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton13.Name = "toolStripButton13";
            this.toolStripButton13.Click += new System.EventHandler(this.toolStripButton13_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            resources.ApplyResources(this.toolStripSeparator18, "toolStripSeparator18");
            // 
            // SaveSettingsToUSTToolStripButton
            // 
            this.SaveSettingsToUSTToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.SaveSettingsToUSTToolStripButton, "SaveSettingsToUSTToolStripButton");
            this.SaveSettingsToUSTToolStripButton.Name = "SaveSettingsToUSTToolStripButton";
            this.SaveSettingsToUSTToolStripButton.Click += new System.EventHandler(this.SaveSettingsToUSTToolStripButton_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // tsbPrintPreview
            // 
            this.tsbPrintPreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPrintPreview.Image = global::InfoPortalEX2.Properties.Resources.computer;
            resources.ApplyResources(this.tsbPrintPreview, "tsbPrintPreview");
            this.tsbPrintPreview.Name = "tsbPrintPreview";
            this.tsbPrintPreview.Click += new System.EventHandler(this.предпросмотрToolStripMenuItem_Click);
            // 
            // tsbPrint
            // 
            this.tsbPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPrint.Image = global::InfoPortalEX2.Properties.Resources.printer;
            resources.ApplyResources(this.tsbPrint, "tsbPrint");
            this.tsbPrint.Name = "tsbPrint";
            this.tsbPrint.Click += new System.EventHandler(this.печатьToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // tsbImageErrors
            // 
            this.tsbImageErrors.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbImageErrors.Image = global::InfoPortalEX2.Properties.Resources.stop;
            resources.ApplyResources(this.tsbImageErrors, "tsbImageErrors");
            this.tsbImageErrors.Name = "tsbImageErrors";
            this.tsbImageErrors.Click += new System.EventHandler(this.данныеСОшибкамиToolStripMenuItem_Click);
            // 
            // tsbCheckConfigurationFile
            // 
            this.tsbCheckConfigurationFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCheckConfigurationFile.Image = global::InfoPortalEX2.Properties.Resources.network_utility;
            resources.ApplyResources(this.tsbCheckConfigurationFile, "tsbCheckConfigurationFile");
            this.tsbCheckConfigurationFile.Name = "tsbCheckConfigurationFile";
            this.tsbCheckConfigurationFile.Click += new System.EventHandler(this.проверкаКонфигурацииToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // tsbExportToCSV
            // 
            resources.ApplyResources(this.tsbExportToCSV, "tsbExportToCSV");
            this.tsbExportToCSV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExportToCSV.Image = global::InfoPortalEX2.Properties.Resources.csv;
            this.tsbExportToCSV.Name = "tsbExportToCSV";
            this.tsbExportToCSV.Click += new System.EventHandler(this.cVSФорматToolStripMenuItem_Click);
            // 
            // tsbExportToJPEG
            // 
            resources.ApplyResources(this.tsbExportToJPEG, "tsbExportToJPEG");
            this.tsbExportToJPEG.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExportToJPEG.Image = global::InfoPortalEX2.Properties.Resources.jpeg;
            this.tsbExportToJPEG.Name = "tsbExportToJPEG";
            this.tsbExportToJPEG.Click += new System.EventHandler(this.графическийФорматToolStripMenuItem_Click);
            // 
            // tsbExportToExcelEnergy
            // 
            this.tsbExportToExcelEnergy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExportToExcelEnergy.Image = global::InfoPortalEX2.Properties.Resources.counter_icon_137721;
            resources.ApplyResources(this.tsbExportToExcelEnergy, "tsbExportToExcelEnergy");
            this.tsbExportToExcelEnergy.Name = "tsbExportToExcelEnergy";
            this.tsbExportToExcelEnergy.Click += new System.EventHandler(this.tsbExportToExcelEnergy_Click);
            // 
            // tsbExportToExcel
            // 
            this.tsbExportToExcel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExportToExcel.Image = global::InfoPortalEX2.Properties.Resources.Excel2;
            resources.ApplyResources(this.tsbExportToExcel, "tsbExportToExcel");
            this.tsbExportToExcel.Name = "tsbExportToExcel";
            this.tsbExportToExcel.Click += new System.EventHandler(this.excelToolStripMenuItem_Click);
            // 
            // ExportToExcelParametersCPToolStripButton
            // 
            resources.ApplyResources(this.ExportToExcelParametersCPToolStripButton, "ExportToExcelParametersCPToolStripButton");
            this.ExportToExcelParametersCPToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ExportToExcelParametersCPToolStripButton.Name = "ExportToExcelParametersCPToolStripButton";
            this.ExportToExcelParametersCPToolStripButton.Click += new System.EventHandler(this.ExportToExcelParametersCPToolStripButton_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // tsbSettings
            // 
            this.tsbSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSettings.Image = global::InfoPortalEX2.Properties.Resources.customize;
            resources.ApplyResources(this.tsbSettings, "tsbSettings");
            this.tsbSettings.Name = "tsbSettings";
            this.tsbSettings.Click += new System.EventHandler(this.настройкиToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // tsbFindDateTime
            // 
            this.tsbFindDateTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbFindDateTime, "tsbFindDateTime");
            this.tsbFindDateTime.Image = global::InfoPortalEX2.Properties.Resources.find_1;
            this.tsbFindDateTime.Name = "tsbFindDateTime";
            this.tsbFindDateTime.Click += new System.EventHandler(this.toolStripButton12_Click);
            // 
            // tsbJournalGraphPass
            // 
            this.tsbJournalGraphPass.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbJournalGraphPass, "tsbJournalGraphPass");
            this.tsbJournalGraphPass.Image = global::InfoPortalEX2.Properties.Resources.chart_curve_3;
            this.tsbJournalGraphPass.Name = "tsbJournalGraphPass";
            this.tsbJournalGraphPass.Click += new System.EventHandler(this.toolStripButton11_Click);
            // 
            // thbJoinImage
            // 
            resources.ApplyResources(this.thbJoinImage, "thbJoinImage");
            this.thbJoinImage.CheckOnClick = true;
            this.thbJoinImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.thbJoinImage.Image = global::InfoPortalEX2.Properties.Resources.add_folder_to_archive;
            this.thbJoinImage.Name = "thbJoinImage";
            this.thbJoinImage.Click += new System.EventHandler(this.JoinARHToolStripButton_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel3,
            this.toolStripStatusLabel4,
            this.toolStripStatusLabel5,
            this.toolStripStatusLabel6,
            this.ConnectionStatusToolStripStatusLabel,
            this.toolStripStatusLabel7,
            this.tsslLoadImageAnimation});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.toolStripStatusLabel1.Image = global::InfoPortalEX2.Properties.Resources.chart_organisation;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Image = global::InfoPortalEX2.Properties.Resources.chart_pie;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            resources.ApplyResources(this.toolStripStatusLabel2, "toolStripStatusLabel2");
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Image = global::InfoPortalEX2.Properties.Resources.database_gear;
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            resources.ApplyResources(this.toolStripStatusLabel3, "toolStripStatusLabel3");
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Image = global::InfoPortalEX2.Properties.Resources.computer1;
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            resources.ApplyResources(this.toolStripStatusLabel4, "toolStripStatusLabel4");
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.Image = global::InfoPortalEX2.Properties.Resources.script;
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            resources.ApplyResources(this.toolStripStatusLabel5, "toolStripStatusLabel5");
            // 
            // toolStripStatusLabel6
            // 
            this.toolStripStatusLabel6.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripStatusLabel6.Image = global::InfoPortalEX2.Properties.Resources.configuration_edit_9959;
            resources.ApplyResources(this.toolStripStatusLabel6, "toolStripStatusLabel6");
            this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
            // 
            // ConnectionStatusToolStripStatusLabel
            // 
            this.ConnectionStatusToolStripStatusLabel.Image = global::InfoPortalEX2.Properties.Resources.close_128x128;
            this.ConnectionStatusToolStripStatusLabel.Name = "ConnectionStatusToolStripStatusLabel";
            resources.ApplyResources(this.ConnectionStatusToolStripStatusLabel, "ConnectionStatusToolStripStatusLabel");
            // 
            // toolStripStatusLabel7
            // 
            this.toolStripStatusLabel7.Name = "toolStripStatusLabel7";
            resources.ApplyResources(this.toolStripStatusLabel7, "toolStripStatusLabel7");
            this.toolStripStatusLabel7.Spring = true;
            // 
            // tsslLoadImageAnimation
            // 
            this.tsslLoadImageAnimation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsslLoadImageAnimation.Image = global::InfoPortalEX2.Properties.Resources.loader_progress_bar;
            resources.ApplyResources(this.tsslLoadImageAnimation, "tsslLoadImageAnimation");
            this.tsslLoadImageAnimation.Name = "tsslLoadImageAnimation";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "script.png");
            this.imageList1.Images.SetKeyName(1, "chart_organisation.png");
            this.imageList1.Images.SetKeyName(2, "chart_pie.png");
            this.imageList1.Images.SetKeyName(3, "database_gear.png");
            this.imageList1.Images.SetKeyName(4, "computer.png");
            this.imageList1.Images.SetKeyName(5, "clipping_text.ico");
            this.imageList1.Images.SetKeyName(6, "table_gear.png");
            this.imageList1.Images.SetKeyName(7, "");
            this.imageList1.Images.SetKeyName(8, "");
            this.imageList1.Images.SetKeyName(9, "");
            this.imageList1.Images.SetKeyName(10, "");
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // printDocument1
            // 
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printPreviewDialog1
            // 
            resources.ApplyResources(this.printPreviewDialog1, "printPreviewDialog1");
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            // 
            // подобратьШиринуКолонокToolStripMenuItem1
            // 
            this.подобратьШиринуКолонокToolStripMenuItem1.Name = "подобратьШиринуКолонокToolStripMenuItem1";
            resources.ApplyResources(this.подобратьШиринуКолонокToolStripMenuItem1, "подобратьШиринуКолонокToolStripMenuItem1");
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            // 
            // JournalGridContextMenuStrip
            // 
            this.JournalGridContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ClearFiltersToolStripMenuItem,
            this.toolStripSeparator15,
            this.FreezeColumnToolStripMenuItem,
            this.toolStripSeparator16,
            this.MoveToFastTrendsToolStripMenuItem,
            this.MoveToLaunchesToolStripMenuItem,
            this.MoveToStartsStopsToolStripMenuItem,
            this.MoveToSettingsChangingToolStripMenuItem,
            this.toolStripSeparator10,
            this.MoveToSettingsActualToolStripMenuItem,
            this.toolStripSeparator12,
            this.SelectColumnToolStripMenuItem,
            this.SelectRowToolStripMenuItem,
            this.SelectAllToolStripMenuItem});
            this.JournalGridContextMenuStrip.Name = "JournalGridContextMenuStrip";
            resources.ApplyResources(this.JournalGridContextMenuStrip, "JournalGridContextMenuStrip");
            this.JournalGridContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.JournalGridContextMenuStrip_Opening);
            // 
            // ClearFiltersToolStripMenuItem
            // 
            this.ClearFiltersToolStripMenuItem.Name = "ClearFiltersToolStripMenuItem";
            resources.ApplyResources(this.ClearFiltersToolStripMenuItem, "ClearFiltersToolStripMenuItem");
            this.ClearFiltersToolStripMenuItem.Click += new System.EventHandler(this.ClearFiltersToolStripMenuItem_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            // 
            // FreezeColumnToolStripMenuItem
            // 
            this.FreezeColumnToolStripMenuItem.Name = "FreezeColumnToolStripMenuItem";
            resources.ApplyResources(this.FreezeColumnToolStripMenuItem, "FreezeColumnToolStripMenuItem");
            this.FreezeColumnToolStripMenuItem.Click += new System.EventHandler(this.FreezeColumnToolStripMenuItem_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
            // 
            // MoveToFastTrendsToolStripMenuItem
            // 
            this.MoveToFastTrendsToolStripMenuItem.Name = "MoveToFastTrendsToolStripMenuItem";
            resources.ApplyResources(this.MoveToFastTrendsToolStripMenuItem, "MoveToFastTrendsToolStripMenuItem");
            this.MoveToFastTrendsToolStripMenuItem.Click += new System.EventHandler(this.MoveToFastTrendsToolStripMenuItem_Click);
            // 
            // MoveToLaunchesToolStripMenuItem
            // 
            this.MoveToLaunchesToolStripMenuItem.Name = "MoveToLaunchesToolStripMenuItem";
            resources.ApplyResources(this.MoveToLaunchesToolStripMenuItem, "MoveToLaunchesToolStripMenuItem");
            this.MoveToLaunchesToolStripMenuItem.Click += new System.EventHandler(this.MoveToLaunchesToolStripMenuItem_Click);
            // 
            // MoveToStartsStopsToolStripMenuItem
            // 
            this.MoveToStartsStopsToolStripMenuItem.Name = "MoveToStartsStopsToolStripMenuItem";
            resources.ApplyResources(this.MoveToStartsStopsToolStripMenuItem, "MoveToStartsStopsToolStripMenuItem");
            this.MoveToStartsStopsToolStripMenuItem.Click += new System.EventHandler(this.MoveToStartsStopsToolStripMenuItem_Click);
            // 
            // MoveToSettingsChangingToolStripMenuItem
            // 
            this.MoveToSettingsChangingToolStripMenuItem.Name = "MoveToSettingsChangingToolStripMenuItem";
            resources.ApplyResources(this.MoveToSettingsChangingToolStripMenuItem, "MoveToSettingsChangingToolStripMenuItem");
            this.MoveToSettingsChangingToolStripMenuItem.Click += new System.EventHandler(this.MoveToSettingsChangingToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // MoveToSettingsActualToolStripMenuItem
            // 
            this.MoveToSettingsActualToolStripMenuItem.Name = "MoveToSettingsActualToolStripMenuItem";
            resources.ApplyResources(this.MoveToSettingsActualToolStripMenuItem, "MoveToSettingsActualToolStripMenuItem");
            this.MoveToSettingsActualToolStripMenuItem.Click += new System.EventHandler(this.MoveToSettingsActualToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            // 
            // SelectColumnToolStripMenuItem
            // 
            this.SelectColumnToolStripMenuItem.Name = "SelectColumnToolStripMenuItem";
            resources.ApplyResources(this.SelectColumnToolStripMenuItem, "SelectColumnToolStripMenuItem");
            this.SelectColumnToolStripMenuItem.Click += new System.EventHandler(this.SelectColumnToolStripMenuItem_Click);
            // 
            // SelectRowToolStripMenuItem
            // 
            this.SelectRowToolStripMenuItem.Name = "SelectRowToolStripMenuItem";
            resources.ApplyResources(this.SelectRowToolStripMenuItem, "SelectRowToolStripMenuItem");
            this.SelectRowToolStripMenuItem.Click += new System.EventHandler(this.SelectRowToolStripMenuItem_Click);
            // 
            // SelectAllToolStripMenuItem
            // 
            this.SelectAllToolStripMenuItem.Name = "SelectAllToolStripMenuItem";
            resources.ApplyResources(this.SelectAllToolStripMenuItem, "SelectAllToolStripMenuItem");
            this.SelectAllToolStripMenuItem.Click += new System.EventHandler(this.SelectAllToolStripMenuItem_Click);
            // 
            // maskedTextBox1
            // 
            resources.ApplyResources(this.maskedTextBox1, "maskedTextBox1");
            this.maskedTextBox1.Name = "maskedTextBox1";
            // 
            // SettingChangingContextMenuStrip
            // 
            this.SettingChangingContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MoveToJournalToolStripMenuItem});
            this.SettingChangingContextMenuStrip.Name = "SettingChangingContextMenuStrip";
            resources.ApplyResources(this.SettingChangingContextMenuStrip, "SettingChangingContextMenuStrip");
            // 
            // MoveToJournalToolStripMenuItem
            // 
            this.MoveToJournalToolStripMenuItem.Name = "MoveToJournalToolStripMenuItem";
            resources.ApplyResources(this.MoveToJournalToolStripMenuItem, "MoveToJournalToolStripMenuItem");
            this.MoveToJournalToolStripMenuItem.Click += new System.EventHandler(this.MoveToJournalToolStripMenuItem_Click);
            // 
            // StartsStopsContextMenuStrip
            // 
            this.StartsStopsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MoveToJournalFromStartsStopsToolStripMenuItem_Click});
            this.StartsStopsContextMenuStrip.Name = "StartsStopsContextMenuStrip";
            resources.ApplyResources(this.StartsStopsContextMenuStrip, "StartsStopsContextMenuStrip");
            // 
            // MoveToJournalFromStartsStopsToolStripMenuItem_Click
            // 
            this.MoveToJournalFromStartsStopsToolStripMenuItem_Click.Name = "MoveToJournalFromStartsStopsToolStripMenuItem_Click";
            resources.ApplyResources(this.MoveToJournalFromStartsStopsToolStripMenuItem_Click, "MoveToJournalFromStartsStopsToolStripMenuItem_Click");
            this.MoveToJournalFromStartsStopsToolStripMenuItem_Click.Click += new System.EventHandler(this.MoveToJournalFromStartsStopsToolStripMenuItem_Click_Click);
            // 
            // MainTabControlExt
            // 
            this.MainTabControlExt.BackColor = System.Drawing.SystemColors.Control;
            this.MainTabControlExt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MainTabControlExt.BorderVisible = true;
            this.MainTabControlExt.Controls.Add(this.tpDirectory);
            resources.ApplyResources(this.MainTabControlExt, "MainTabControlExt");
            this.MainTabControlExt.ImageList = this.imageList1;
            this.MainTabControlExt.Name = "MainTabControlExt";
            this.MainTabControlExt.ThemesEnabled = true;
            // 
            // tpDirectory
            // 
            this.tpDirectory.Controls.Add(this.CustomFileViewer);
            this.tpDirectory.Image = null;
            resources.ApplyResources(this.tpDirectory, "tpDirectory");
            this.tpDirectory.ImageSize = new System.Drawing.Size(16, 16);
            this.tpDirectory.Name = "tpDirectory";
            projectBlock1.Beus = null;
            projectBlock1.FileName = null;
            projectBlock1.ImHead = null;
            projectBlock1.LError = null;
            this.tpDirectory.ProjectBlock = projectBlock1;
            this.tpDirectory.ShowCloseButton = true;
            this.tpDirectory.ThemesEnabled = true;
            // 
            // CustomFileViewer
            // 
            resources.ApplyResources(this.CustomFileViewer, "CustomFileViewer");
            this.CustomFileViewer.IsOpenFile = true;
            this.CustomFileViewer.Name = "CustomFileViewer";
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainTabControlExt);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.maskedTextBox1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.button1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.JournalGridContextMenuStrip.ResumeLayout(false);
            this.SettingChangingContextMenuStrip.ResumeLayout(false);
            this.StartsStopsContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MainTabControlExt)).EndInit();
            this.MainTabControlExt.ResumeLayout(false);
            this.tpDirectory.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
    #endregion
    }
}
