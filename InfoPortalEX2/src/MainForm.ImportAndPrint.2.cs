/*
 * Loads an archive file into MainTabControlExt and drives print setup, preview and page printing.
 * Each import routine first saves the journal settings of the content already shown. It then opens
 * the chosen file through a modal LoadImageForm and moves the tab pages that form built into the
 * main tab control, after the fixed first page. It attaches context menus to the grids on those
 * pages, fills the status bar from the archive header and rewrites the config file with the last
 * used folder. ImportFromFile picks an import routine by extension, and FindConfigFiles returns
 * the XML configs whose header ISA matches an image head. printDocument1_PrintPage prints a title
 * page and then content pages, following the page counter in printReportAdv.
 */
namespace InfoPortalEX2
{
  using brasavel;
  using brasavel.CustomGUIComponent;
  using brasavel.DataViewHelper;
  using brasavel.IxnomexEHFParserWrapper;
  using brasavel.ExceptionHelper;
  using brasavel.GUIHelperClasses;
  using brasavel.HelperClasses;
  using brasavel.JournalFilterControl;
  using brasavel.Logger;
  using brasavel.Serializer;
  using brasavel.Serializer.Journal;
  using brasavel.SettingsGridControl;
  using InfoPortalEX2.LocalizationControl;
  using InfoPortalEX2.LocalizationStringsResources;
  using InfoPortalEX2.Properties;
  using InfoPortalEX2.UserFilterMasterWindow;
  using log4net;
  using Settings;
  using Syncfusion.Grid;
  using Syncfusion.Windows.Forms.Grid.Grouping;
  using Syncfusion.Windows.Forms.Tools;
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Diagnostics;
  using System.Drawing;
  using System.Drawing.Printing;
  using System.IO;
  using System.Runtime.Serialization.Formatters.Binary;
  using System.Windows.Forms;

  /// <summary>
  /// Форма просмотра данных
  /// </summary>
  public partial class MainForm : Form
  {
    #region открытие контроллера из файла
    public void ImportFromFile_IxnomexARH(string namefile)
    {
      // Stays false while pages are swapped; it is set back to true only near the end, so an early
      // return on a missing file leaves it false.
      _isMainTabControlExLoaded = false;

      if (IxnomexEHFImage.ArhiveInfo != null)
      {
        IxnomexEHFImage.ClearMemory();
      }

      // The nested checks make sure page 1 exists, has a child and that child is a JournalControl
      // before any journal settings are saved.
      if (this.MainTabControlExt.TabPages.Count > 1)
        if (this.MainTabControlExt.TabPages[1].Controls.Count > 0)
          if (this.MainTabControlExt.TabPages[1].Controls[0] is JournalControl)
          {
            // The Tag holds the ProjectBlock of the previously loaded archive. The bare file name
            // of its Beus config is the key under which columns, colors, filter buttons and user
            // filters are saved, and the same key is used to restore filters after loading.
            image.ProjectBlock pbtemp = (image.ProjectBlock)MainTabControlExt.Tag;
            if (pbtemp != null)
            {
              String fileNameJournal = Path.GetFileName(pbtemp.Beus.FileName);
              (this.MainTabControlExt.TabPages[1].Controls[0] as JournalControl).SerializeJournalVisibleColumns(fileNameJournal);
              (this.MainTabControlExt.TabPages[1].Controls[0] as JournalControl).SerializeColorsSetting(fileNameJournal);
              (this.MainTabControlExt.TabPages[1].Controls[0] as JournalControl).filterButtonsToolStrip.SerializeFilterButtons(fileNameJournal);
              ufmForm.SerializeFilters(fileNameJournal);
            }
          }

      Stream myStream = null;

      openFileDialog1.FileName = namefile;
      // A missing file ends the method here, after the previous settings were already saved and
      // any EHF image memory was cleared, so the old pages stay on screen.
      if (!File.Exists(namefile))
        return;
      if ((myStream = openFileDialog1.OpenFile()) != null)
      {
        // Passes false as the last argument, where the EHF path passes
        // Settings.Default.IsDebugMode.
        LoadImageForm form = new LoadImageForm(myStream, openFileDialog1.FileName, config, false);
        form.ShowDialogEx();
        // A null TabControls means the load form produced no pages; then only the stream is closed
        // and the config is saved.
        if (form.TabControls != null)
        {
          form.TabControls.ImageList = this.imageList1;
          // The first three checks test pages 0 and 1 of the loaded control whatever tp is, so
          // they repeat on every pass; only the SettingsControl check and the icon use tp itself.
          foreach (TabPage tp in form.TabControls.TabPages)
          {
            if (form.TabControls.TabPages[0].Controls[0] is GridGroupingControl)
            {
              TabPageAdv templateTabPage = form.TabControls.TabPages[0];
              GridGroupingControl tempGrid = templateTabPage.Controls[0] as GridGroupingControl;
              tempGrid.ContextMenuStrip = JournalGridContextMenuStrip;
            }

            if (form.TabControls.TabPages[0].Controls[0] is JournalControl)
            {
              TabPageAdv templateTabPage = form.TabControls.TabPages[0];
              JournalControl journalControl = templateTabPage.Controls[0] as JournalControl;

              GridGroupingControl tempGrid = journalControl.GroupingGrid;
              tempGrid.ContextMenuStrip = JournalGridContextMenuStrip;
            }

            // On the settings page the nested tab control's first page holds the configuration
            // grid, which gets the settings context menu instead of the journal one.
            if (form.TabControls.TabPages[1].Controls[0] is TabControlAdvEx)
            {
              TabPageAdv templateTabPage = form.TabControls.TabPages[1];
              TabControlAdvEx settingsTabControl = templateTabPage.Controls[0] as TabControlAdvEx;

              TabPageAdvEx configTabPage = (TabPageAdvEx)settingsTabControl.TabPages[0];
              GridGroupingControl tempGrid = configTabPage.Controls[0] as GridGroupingControl;
              tempGrid.ContextMenuStrip = SettingChangingContextMenuStrip;
            }

            //Для Orion-а
            if (tp.Controls[0] is SettingsControl)
            {
              SettingsControl sc = tp.Controls[0] as SettingsControl;
              TabPageAdvEx configTabPage = (TabPageAdvEx)sc.TabControlAdvEx.TabPages[0];
              GridGroupingControl tempGrid = configTabPage.Controls[0] as GridGroupingControl;
              tempGrid.ContextMenuStrip = SettingChangingContextMenuStrip;
            }


            // Every imported page shows image 6 of imageList1.
            tp.ImageIndex = 6;
          }

          form.TabControls.Invalidate();
          ClearMemory_IxnomexARH();

          // Page 0 of the main control is kept as a fixed template, and every page after it is
          // replaced by the imported pages.
          TabPageAdv templatePage = this.MainTabControlExt.TabPages[0];
          this.MainTabControlExt.TabPages.Clear();
          this.MainTabControlExt.TabPages.Add(templatePage);

          // Copying the pages into an array first gives AddRange a fixed list that does not depend
          // on the source collection while the pages change parent.
          TabPageAdv[] tempage = new TabPageAdv[form.TabControls.TabPages.Count];
          for (int j = 0; j < form.TabControls.TabPages.Count; j++)
          {
            tempage[j] = form.TabControls.TabPages[j];
          }

          MainTabControlExt.ImageList = imageList1;
          this.MainTabControlExt.TabPages.AddRange(tempage);
          // The Tag now carries the new ProjectBlock, which the next import reads back when it
          // saves the journal settings.
          this.MainTabControlExt.Tag = form.TabControls.Tag;
          this.MainTabControlExt.Invalidate();

          //Обращаемся к блоку
          image.ProjectBlock pb = (image.ProjectBlock)MainTabControlExt.Tag;
          pb.FileName = openFileDialog1.FileName;

          //Освобождение памяти
          form.TabControls.TabPages.Clear();
          // The source collection was cleared first so that disposing this control does not also
          // dispose the pages now shown in the main form.
          form.TabControls.Dispose();
          form.Close();
          form.Dispose();

          #region работы со строчкой
          // This is the same key used when saving at the start, so filters saved for one config
          // come back for any archive that uses it.
          string fid = Path.GetFileName(pb.Beus.FileName);

          //попытка десериализовать фильтр
          ufmForm.DeserializeFilter(fid);

          String FieldProp = MainFormStrings.FieldNumber + pb.ImHead.Place.ToString();
          String NodeProp = MainFormStrings.NodeNumber + pb.ImHead.Node.ToString();
          String HoleProp = MainFormStrings.HoleNumber + pb.ImHead.Hole.ToString();
          String SNUProp = MainFormStrings.SU_SerialNumber + pb.ImHead.SerialNum.ToString();
          String DataProp = pb.ImHead.ReadDateKSU.ToString("dd.MM.yyyy HH:mm:ss   ") + pb.Beus.IDD.DeviceName;
          // Keeps the path after "Configs\" (8 characters). Example: "D:\Data\Configs\Sub\a.xml"
          // gives "Sub\a.xml", and a path without that folder gives just "a.xml". The search
          // starts at index 1, so a match at position 0 is ignored.
          String ArchiveProp = pb.Beus.FileName.IndexOf(@"Configs\", 1) >= 0 ? pb.Beus.FileName.Substring(pb.Beus.FileName.IndexOf(@"Configs\", 1) + 8) : Path.GetFileName(pb.Beus.FileName);

          // "{0:d}" has no effect on a string argument, so each label simply gets the built text.
          toolStripStatusLabel1.Text = string.Format("{0:d}", FieldProp);
          toolStripStatusLabel2.Text = string.Format("{0:d}", NodeProp);
          toolStripStatusLabel3.Text = string.Format("{0:d}", HoleProp);
          toolStripStatusLabel4.Text = string.Format("{0:d}", SNUProp);

          toolStripStatusLabel5.Text = string.Format("{0:d}", DataProp + MainFormStrings.Configuration_Format + ArchiveProp);
          toolStripStatusLabel6.Text = string.Format("{0:d}", "ver: " + pb.ImHead.SoftVersion.ToString());
          #endregion
        }

        myStream.Close();

        // The whole config object is written again with BinaryFormatter, replacing configFile, so
        // the dialog starts in this folder next time.
        config.LastPath = Path.GetDirectoryName(openFileDialog1.FileName);
        FileStream fs = File.Create(configFile);
        BinaryFormatter bf = new BinaryFormatter();
        bf.Serialize(fs, config);
        fs.Close();
      }

      // Setting this to null makes the EHF import's save step, which requires a non-null FileName,
      // skip after an ARH load.
      IxnomexEHFImage.FileName = null;


      // If the new content has a journal on page 1, that page is selected and the search box is
      // filled from the first row.
      if (MainTabControlExt.TabPages.Count > 1 && MainTabControlExt.TabPages[1].Controls.Count > 0 && MainTabControlExt.TabPages[1].Controls[0] is JournalControl)
      {
        TabPageAdv tabpage = this.MainTabControlExt.TabPages[1];
        MainTabControlExt.SelectedIndex = 1;
        _isMainTabControlExLoaded = true;
        GridGroupingControl grid = (tabpage.Controls[0] as JournalControl).GroupingGrid;
        if (grid == null)
          return;
        // This cast sits outside the try, so a DataSource that is not a DataView throws here.
        DataView dv = (DataView)grid.DataSource;
        try
        {
          // Column 1 of the first row is taken as a DateTime. An empty table or a value of another
          // type is swallowed, and the box keeps its old text.
          maskedTextBox1.Text = ((DateTime)dv.Table.Rows[0][1]).ToString(MainFormStrings.SearchTextBoxDateTimeFormat);
        }
        catch (Exception)
        { }
        this.UseWaitCursor = false;
      }
      else
      {
        // Without a journal the view jumps to page 2.
        MainTabControlExt.SelectedIndex = 2;//инициализация последней страницы для дебага
        _isMainTabControlExLoaded = true;
      }
    }

    /// <summary>
    /// Same flow as the ARH import, but journal settings are keyed by the extension of the previous
    /// file instead of a config name. All archives with the same extension therefore share colors,
    /// filter buttons and filters.
    /// </summary>
    public void ImportFromFile_IxnomexEHF(string namefile)
    {
      _isMainTabControlExLoaded = false;
      if (this.MainTabControlExt.TabPages.Count > 1)
        if (this.MainTabControlExt.TabPages[1].Controls.Count > 0)
          if (this.MainTabControlExt.TabPages[1].Controls[0] is JournalControl)
          {
            if (IxnomexEHFImage.FileName != null)
            {
              string extension = Path.GetExtension(IxnomexEHFImage.FileName);
              (this.MainTabControlExt.TabPages[1].Controls[0] as JournalControl).SerializeColorsSetting(extension);
              (this.MainTabControlExt.TabPages[1].Controls[0] as JournalControl).filterButtonsToolStrip.SerializeFilterButtons(extension);
              ufmForm.SerializeFilters(extension);
              // Image memory is cleared only when a journal was shown and a file name was set.
              IxnomexEHFImage.ClearMemory();
            }
          }

      Stream myStream = null;

      openFileDialog1.FileName = namefile;
      if (!File.Exists(namefile))
        return;
      if ((myStream = openFileDialog1.OpenFile()) != null)
      {
        Debug.WriteLine(Settings.Default.IsDebugMode);
        LoadImageForm form = new LoadImageForm(myStream, openFileDialog1.FileName, config, Settings.Default.IsDebugMode);
        form.ShowDialogEx();
        if (form.TabControls != null)
        {
          form.TabControls.ImageList = this.imageList1;
          foreach (TabPageAdv tp in form.TabControls.TabPages)
          {
            if (form.TabControls.TabPages[0].Controls[0] is JournalControl)
            {
              TabPageAdv templateTabPage = form.TabControls.TabPages[0];
              JournalControl journalControl = templateTabPage.Controls[0] as JournalControl;

              GridGroupingControl tempGrid = journalControl.GroupingGrid;
              tempGrid.ContextMenuStrip = JournalGridContextMenuStrip;
            }

            // Checking the count first avoids an index error on pages that have no child control.
            if (tp.Controls.Count > 0)
              if (tp.Controls[0] is TabControlAdvEx)
              {
                TabPageAdv templateTabPage = tp;
                TabControlAdvEx settingsTabControl = templateTabPage.Controls[0] as TabControlAdvEx;

                TabPageAdvEx configTabPage = (TabPageAdvEx)settingsTabControl.TabPages[0];
                GridGroupingControl tempGrid = configTabPage.Controls[0] as GridGroupingControl;
                tempGrid.ContextMenuStrip = SettingChangingContextMenuStrip;
              }

            //Для Orion-а
            if (tp.Controls.Count > 0 && tp.Controls[0] is SettingsControl)
            {
              SettingsControl sc = tp.Controls[0] as SettingsControl;
              TabPageAdvEx configTabPage = (TabPageAdvEx)sc.TabControlAdvEx.TabPages[0];
              GridGroupingControl tempGrid = configTabPage.Controls[0] as GridGroupingControl;
              tempGrid.ContextMenuStrip = SettingChangingContextMenuStrip;
            }

            tp.ImageIndex = 6;
          }

          form.TabControls.Invalidate();

          TabPageAdv templatePage = this.MainTabControlExt.TabPages[0];
          this.MainTabControlExt.TabPages.Clear();
          this.MainTabControlExt.TabPages.Add(templatePage);

          //выполнить сборку мусора перед добавлением новых страниц
          //дабы считывание с файлов производилось чисто
          GC.Collect();
          GC.WaitForPendingFinalizers();
          GC.Collect();

          TabPageAdv[] tempage = new TabPageAdv[form.TabControls.TabPages.Count];

          for (int j = 0; j < form.TabControls.TabPages.Count; j++)
          {
            tempage[j] = form.TabControls.TabPages[j];
          }

          MainTabControlExt.ImageList = imageList1;
          this.MainTabControlExt.TabPages.AddRange(tempage);
          this.MainTabControlExt.Tag = form.TabControls.Tag;
          this.MainTabControlExt.Invalidate();


          //Освобождение памяти
          form.TabControls.TabPages.Clear();
          form.TabControls.Dispose();
          form.Close();
          form.Dispose();

          // The key is the extension of IxnomexEHFImage.FileName, matching the save key above.
          // Filters are restored only if a file with exactly that name exists relative to the
          // current working directory.
          string fid = Path.GetExtension(IxnomexEHFImage.FileName);

          //попытка десериализовать фильтр
          if (File.Exists(fid))
          {
            ufmForm.DeserializeFilter(fid);
          }

          #region работы со строчкой
          // Without archive info the status labels keep the text from the previous load.
          if (IxnomexEHFImage.ArhiveInfo != null)
          {

          String FieldProp = MainFormStrings.FieldNumber + IxnomexEHFImage.ArhiveInfo.Field;
          String NodeProp = MainFormStrings.NodeNumber + IxnomexEHFImage.ArhiveInfo.Cluster;
          String HoleProp = MainFormStrings.HoleNumber + IxnomexEHFImage.ArhiveInfo.Well;
          String SNUProp = MainFormStrings.SU_SerialNumber + IxnomexEHFImage.ArhiveInfo.SerialNumberSU;
          String DataProp = IxnomexEHFImage.ArhiveInfo.HistoryReadDateKSU + " Dll_ver:" + IxnomexEHFImage.JournalParserDllInfo.FileVersion;
          String ArchiveProp = MainFormStrings.Archive + Path.GetFileName(IxnomexEHFImage.FileName);

          toolStripStatusLabel1.Text = string.Format("{0:d}", FieldProp);
          toolStripStatusLabel2.Text = string.Format("{0:d}", NodeProp);
          toolStripStatusLabel3.Text = string.Format("{0:d}", HoleProp);
          toolStripStatusLabel4.Text = string.Format("{0:d}", SNUProp);

          toolStripStatusLabel5.Text = string.Format("{0:d}", DataProp + ", " + ArchiveProp);
          toolStripStatusLabel6.Text = string.Format("{0:d}", "ver: " + IxnomexEHFImage.ArhiveInfo.Version.ToString());
          }

          #endregion
        }

        myStream.Close();

        config.LastPath = Path.GetDirectoryName(openFileDialog1.FileName);
        FileStream fs = File.Create(configFile);
        BinaryFormatter bf = new BinaryFormatter();
        bf.Serialize(fs, config);
        fs.Close();
        // Passing true forces a full collection before returning; the returned byte count is
        // discarded.
        GC.GetTotalMemory(true);
      }

      // Set before the journal check, so the flag is already true when the grid handlers are
      // attached below.
      _isMainTabControlExLoaded = true;
      this.toolStrip1_MouseMove(null, null);
      //вкладки прогружены и можно сразу показать вкладку журнала
      if (MainTabControlExt.TabPages.Count > 1 && MainTabControlExt.TabPages[1].Controls.Count > 0 && MainTabControlExt.TabPages[1].Controls[0] is JournalControl)
      {
        TabPageAdv tabpage = this.MainTabControlExt.TabPages[1];
        MainTabControlExt.SelectedIndex = 1;
        GridGroupingControl grid = (tabpage.Controls[0] as JournalControl).GroupingGrid;
        if (grid == null)
          return;
        // Only this path attaches the double-click handler. It goes on the newly loaded grid each
        // time a journal is shown.
        grid.TableControl.CurrentCellControlDoubleClick += new ControlEventHandler(TableControl_CurrentCellControlDoubleClick);
        DataView dv = (DataView)grid.DataSource;
        try
        {
          maskedTextBox1.Text = ((DateTime)dv.Table.Rows[0][1]).ToString(MainFormStrings.SearchTextBoxDateTimeFormat);
        }
        catch (Exception)
        { }
        this.UseWaitCursor = false;
      }
      else
        MainTabControlExt.SelectedIndex = 2;//Debug Mode
    }
    #endregion

    /// <summary>
    /// Открытие файла
    /// </summary>
    private void ImportFromFile(string filePath)
    {
      // GetExtension includes the leading dot, and the value is matched as returned. The two
      // checks are independent, so an extension found in both lists runs both imports.
      String ext = Path.GetExtension(filePath);
      if (ArhiveExtensions.IxnomexArhiveFileExtensions.Contains(ext)) ImportFromFile_IxnomexARH_N(filePath);
      if (ArhiveExtensions.OrionArhiveFileExtensions.Contains(ext)) ImportFromFile_IxnomexEHF_N(filePath);
    }

    /// <summary>
    /// Поиск конфигурационных файлов
    /// </summary>
    /// <param name="ih"> Заголовок файла</param>
    /// <returns> Список рекомендованных конфигов *.xml</returns>
    private List<Parser.Beus> FindConfigFiles(image.ImageHead ih)
    {
      // Only the top level of each folder in config.FoldersXML is searched for *.xml, and folders
      // that do not exist are skipped. If nothing matches, an empty list is returned.
      List<string> files = new List<string>();//список всех имен файлов конфигов
      List<Parser.Beus> beusInit = new List<Parser.Beus>();//список инициализации БЭУСов
      foreach (string item in config.FoldersXML)
      {
        if (Directory.Exists(item))
        {
          string[] ss = Directory.GetFiles(item, "*.xml");
          files.AddRange(ss);
        }
      }

      foreach (string item in files)
      {
        Parser.Beus beus = new Parser.Beus(item);
        // Only the header is read first, so the full ParserXML runs just for files whose ISA
        // equals the image head's ISA.
        beus.ReadConfigHeader();
        if (ih.ISA == beus.IDD.ISA)
        {
          beus.ParserXML();
          beusInit.Add(beus);
        }
      }
      return beusInit;
    }

    private void настройкаПечатиToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // The dialog edits the shared pageSettings object, so the chosen settings stay in that field
      // after it closes. EnableMetric shows margins in millimetres.
      pageSetupDialog1.Document = printDocument1;
      pageSetupDialog1.PageSettings = pageSettings;
      pageSetupDialog1.EnableMetric = true;
      pageSetupDialog1.ShowDialog();
    }

    private void предпросмотрToolStripMenuItem_Click(object sender, EventArgs e)
    {
      PrintWizardForm pwf = new PrintWizardForm(MainTabControlExt);
      // Preview opens the wizard without blocking the main form.
      pwf.Show();
    }

    private void печатьToolStripMenuItem_Click(object sender, EventArgs e)
    {
      PrintWizardForm pwf = new PrintWizardForm(MainTabControlExt);
      // Printing skips the wizard's window and calls its print handler directly, with null
      // arguments.
      pwf.PrintButtonAdv_Click(null, null);
    }

    /// <summary>
    /// PrintDocument calls this once per page. Counter value 0 prints the title page, any other
    /// value prints content, and the counter then advances.
    /// </summary>
    private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
    {
      if (printReportAdv.CurrentPage == 0)
      {
        printReportAdv.PrintTitlePage(e.Graphics);
      }
      else
      {
        printReportAdv.PrintPages(e.Graphics);
      }

      printReportAdv.NextPage();

      // When a page range was chosen and the counter has reached ToPage, CurrentPage is moved past
      // CountPages so the IsEnd check below can end the job. For example, with ToPage 3, printing
      // stops once the counter reaches 3.
      if ((printDocument1.PrinterSettings.PrintRange == PrintRange.SomePages) && (printReportAdv.CurrentPage >= printDocument1.PrinterSettings.ToPage))
      {
        e.HasMorePages = false;
        printReportAdv.CurrentPage = printReportAdv.CountPages + 1;
      }

      // HasMorePages is set to true only while IsEnd returns false.
      if (!printReportAdv.IsEnd())
      {
        e.HasMorePages = true;
      }
    }

  }
}
