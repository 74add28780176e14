/*
 * Handles the main window's closing confirmation and its menu and toolbar commands.
 * MainTabControlExt is the shared state: its Tag holds the open ProjectBlock, or null when an
 * archive image from IxnomexEHFParserWrapper is loaded instead, and its tab page 1 is expected to
 * host the JournalControl. On close, journal view settings are saved under a key built from the
 * open file's name, and the archive pages are emptied. Other handlers open dialogs, gather grids
 * for Excel export, move between a chart cursor and the matching journal record by date, register
 * file associations, build print documents and copy journal values to the clipboard.
 */
using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
using System.Security;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Settings;
using Syncfusion.Windows.Forms.Grid.Grouping;
using image;
using brasavel;
using brasavel.CustomGUIComponent;
using brasavel.ParametersGridControl;
using brasavel.SettingsGridControl;
using ZedGraph;
using Syncfusion.GridHelperClasses;

namespace InfoPortalEX2
{
	public partial class MainForm : Form
	{
        #region Методы
        
        /// <summary>
        /// Only an OK answer lets the form close; Cancel sets e.Cancel so the window stays open.
        /// Settings are saved only when more than two tab pages exist and page 1 hosts a
        /// JournalControl.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (MessageBox.Show(this, LocalizationStringsResources.MainFormStrings.WantToExit, LocalizationStringsResources.MainFormStrings.Exit, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                var tcAdvEx = MainTabControlExt;
                // With no tab control the handler returns without touching e.Cancel, so closing
                // goes ahead with nothing saved.
                if (tcAdvEx == null) return;
               ProjectBlock projBlock = (ProjectBlock)tcAdvEx.Tag;
                // With two or fewer tab pages, nothing is saved and no page is cleared.
                if (tcAdvEx.TabPages.Count > 2)
                {
                    if (tcAdvEx.TabPages[1].Controls.Count > 0 && tcAdvEx.TabPages[1].Controls[0] is JournalControl)
                    {//есть журнал
                        if (projBlock != null)
                        {
                            // For a project, the settings key is the file name with its extension,
                            // e.g. "a.earh" from a full path ending in that name.
                            string extname = Path.GetFileName(projBlock.Beus.FileName);
                           
                            //сохраняем отображенные колонки
                            (tcAdvEx.TabPages[1].Controls[0] as JournalControl).SerializeJournalVisibleColumns(extname);
                            //сохраняем настройки цветов
                            (tcAdvEx.TabPages[1].Controls[0] as JournalControl).SerializeColorsSetting(extname);
                            //сохр. состояние кнопок фильтров 
                            (tcAdvEx.TabPages[1].Controls[0] as JournalControl).filterButtonsToolStrip.SerializeFilterButtons(extname);
                            //сохр. состояния фильтров
                            ufmForm.SerializeFilters(extname);
                        }
                        else if (IxnomexEHFParserWrapper.IxnomexEHFImage.FileName != null)
                        {//если есть арх., то сериализуем его опции
                            // For an archive the key is only the extension, e.g. ".ehf", so filter
                            // settings are shared by every archive with that extension.
                            string extname = Path.GetExtension(IxnomexEHFParserWrapper.IxnomexEHFImage.FileName);
                            //сохр. состояние кнопок фильтров 
                            if (tcAdvEx.TabPages[1].Controls[0] is JournalControl)
                            {
                                (tcAdvEx.TabPages[1].Controls[0] as JournalControl).filterButtonsToolStrip.SerializeFilterButtons(extname);
                                //сохр. состояния фильтров
                                ufmForm.SerializeFilters(extname);
                            }
                            //сбросим в памяти IxnomexEHFImage
                            if (IxnomexEHFParserWrapper.IxnomexEHFImage.ArhiveInfo != null)
                            {
                                // The archive's memory is released only when archive info was
                                // loaded.
                                IxnomexEHFParserWrapper.IxnomexEHFImage.ClearMemory();
                            }
                        }
                    }
                    //закроем все вкладки с архивами
                    for (int i = 1; i < MainTabControlExt.TabPages.Count; i++)
                    {
                        // Page 0 is skipped; every later page loses its hosted controls and shows
                        // the logo image centred instead.
                        MainTabControlExt.TabPages[i].Controls.Clear();
                        MainTabControlExt.TabPages[i].BackgroundImage = Properties.Resources.logo1_gold;
                        MainTabControlExt.TabPages[i].BackgroundImageLayout = ImageLayout.Center;
                    }
                }
                e.Cancel = false;
            }
            else
                e.Cancel = true;
        }

        /// <summary>
        /// Shows the project's LError list when a project is open, otherwise the archive image's
        /// ErrorsList, in a modal dialog centred on this form.
        /// </summary>
        private void данныеСОшибкамиToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TabControlAdvEx tc_Advex = MainTabControlExt;
            ProjectBlock projBlock = (ProjectBlock)tc_Advex.Tag;
            if (projBlock != null)
            {
                ErrorsForm errForm = new ErrorsForm(projBlock.LError);
                errForm.StartPosition = FormStartPosition.CenterParent;
                errForm.ShowDialog(this);
            }
            else
           {
                ErrorsForm errForm = new ErrorsForm(IxnomexEHFParserWrapper.IxnomexEHFImage.ErrorsList);
                errForm.StartPosition = FormStartPosition.CenterParent;
                errForm.ShowDialog(this);
          }
        }

        private void оПрограммеToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutForm aboutform = new AboutForm() {};
            aboutform.ShowDialog(this);
        }

        private void thread_clear_mem()
        {
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        { //USI builder form
            // The USI builder dialog receives the form's config object and is modal to this form.
            USI_Form USI_builder = new USI_Form(config);
            USI_builder.ShowDialog(this);
        }

        /// <summary>
        /// Collects every grid shown in the top-level tab pages, including grids nested one tab
        /// level down, and passes them to the Excel wizard with the project, archive info and the
        /// saved export folder.
        /// </summary>
        private void excelToolStripMenuItem_Click(object sender, EventArgs e)
        {
			var glist = new List<GridGroupingControl>();
            TabControlAdvEx tc_Advex = MainTabControlExt;
			var tableList = new List<DataTable>();
			ProjectBlock projBlock = (ProjectBlock)tc_Advex.Tag;
			//kontrole zhurnala
			foreach (TabPageAdv tPage in tc_Advex.TabPages)
			{
				// Empty pages are skipped, so Controls[0] below always exists.
				if (tPage.Controls.Count == 0)
					continue;
				//journal
				if (tPage.Controls[0] is JournalControl)
				{
					var gr = ((JournalControl) tPage.Controls[0]).GroupingGrid;
					glist.Add(gr);
				}

				//parameters
				if (tPage.Controls[0] is ParametersControl)
				{
					var gr = ((ParametersControl) tPage.Controls[0]).GroupingGrid;
					glist.Add(gr);
				}
				
				//протоколы и ошибки
				if (tPage.Controls[0] is GridGroupingControl)
				{//есть протокол,ошибки
					var gr = (GridGroupingControl) tPage.Controls[0];
					// Plain grids whose Tag text contains this substring are left out of the
					// export; the Tag is converted with ToString, so each such grid needs a Tag.
					if (!(gr.Tag.ToString().Contains("апуски")))
					{
						glist.Add(gr);
					}
				}
                
				//settings
			    if (tPage.Controls[0] is SettingsControl)
			    {
			        SettingsControl settingsControl = tPage.Controls[0] as SettingsControl;
			        // A settings page holds its own tab control; the first control of each of its
			        // pages is added when it is a grid.
			        foreach (TabPageAdvEx spage in settingsControl.TabControlAdvEx.TabPages)
			        {
			            if (spage.Controls.Count > 0 && spage.Controls[0] is GridGroupingControl)
			            {
			                GridGroupingControl gr = spage.Controls[0] as GridGroupingControl;
			                glist.Add(gr);
			            }
			        }
			    }

				// все его TabPageAdvEx
				if (tPage.Controls[0] is TabControlAdvEx)
				{//открыт коммутатор каналов
					// A nested tab control contributes each page's first grid, plus the
					// day-counters grid of any CounterControl anywhere on that page.
					var tcEx = (TabControlAdvEx) tPage.Controls[0];
					foreach (TabPageAdv ctrlPage in tcEx.TabPages)
					{
						//in each TabPageAdvEx
						if (ctrlPage.Controls.Count > 0 && ctrlPage.Controls[0] is GridGroupingControl)
						{
							var gr = (GridGroupingControl) ctrlPage.Controls[0];
							glist.Add(gr);
						}

						//ищем CounterControl и берем его таблицу суточных счетчиков
						foreach (var control in ctrlPage.Controls)
						{
							if (control is CounterControl)
							{
								var counterControl = (CounterControl) control;
								glist.Add(counterControl.GroupingGridDayCounters);
							}
						}

					}
				}
			}
			//read settings for export to Excel
			string folder = Properties.Settings.Default.FolderSavedExcel;
	        //create excel wizard form


	        ExcelWizardForm exWizard = new ExcelWizardForm(glist, projBlock, IxnomexEHFParserWrapper.IxnomexEHFImage.ArhiveInfo, folder);
	        // The dialog is modal, so the list is cleared only after the wizard has finished with
	        // it.
	        exWizard.ShowDialog();
	        glist.Clear();
        }

        private void быстрыеГрафикиToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the fast trends dialog centred on screen with no minimize button.
            FastTrendsForm fastTrends = new FastTrendsForm()
            {
                Text = LocalizationStringsResources.MainFormStrings.FastTrends,
                WindowState = FormWindowState.Normal,
                StartPosition = FormStartPosition.CenterScreen,	
				MinimizeBox = false
            };
            fastTrends.ShowDialog();
        }
        
        /// <summary>
        /// Works in two directions depending on the selected tab. When it hosts a ZGraph, the
        /// journal record whose date matches the chart cursor is found and selected. Otherwise the
        /// date of the journal's current record is pushed to the chart cursor and the chart tab is
        /// shown.
        /// </summary>
        private void toolStripButton11_Click(object sender, EventArgs e)
        {//select-find curr rec
            
        	bool graphs = true;
            TabControlAdvEx tc_Advex = MainTabControlExt;
            TabPageAdv page = tc_Advex.SelectedTab;
         	// The zg field is overwritten here and reused by the reverse branch below.
         	zg =  page.Controls[0] as ZGraph;
         	// After this block, graphs is false exactly when the selected page's first control is
         	// not a ZGraph.
         	if (zg == null) {
            	graphs = true;
            	if (zg == null) {
            		graphs = false;
            	}
            }
            if (graphs) {
	            // The chart reports this same value in select_point when no cursor was placed; in
	            // that case the handler returns.
	            double vp=-1.010101e+07;
	            if(zg != null) {
                	vp = zg.select_point;
                	if(vp == -1.010101e+07) {
                	//нажата кнопка без курсора
                		return;
                	}
	            }
                // The journal is expected on page 1; the view switches to it before searching.
                if (tc_Advex.TabPages[1].Controls[0] is JournalControl)
                {
                	tc_Advex.SelectedIndex = 1;
                	var gridGroup = (tc_Advex.TabPages[1].Controls[0] as JournalControl).GroupingGrid;
                    if (gridGroup == null)
                        return;
                	this.UseWaitCursor = true;
                	int yyyy, mm, dd,h ,m,s ,ms;
                    // The chart's X value is a ZedGraph XLDate; it is split into calendar parts
                    // and rebuilt as a DateTime.
                    ZedGraph.XDate.XLDateToCalendarDate(vp, out yyyy,out mm,out dd, out h, out m, out s, out ms);
                    DateTime date = new DateTime(yyyy, mm, dd, h, m, s, ms);
                    // The search key is the date formatted with the current culture and is matched
                    // against the sort column by Find.
                    string search = date.ToString();
                   
                    DataView dv = (DataView)gridGroup.DataSource;
                    string colName = dv.Table.Columns[1].ColumnName;
                    // Sorting by the second column lets Find search that column, and it also
                    // reorders the view the grid is bound to.
                    dv.Sort = colName;
                    // Find returns the row's index in the sorted view, or -1 when nothing matches,
                    // which only resets the wait cursor.
                    int record_index = dv.Find(search);
                    if (record_index >= 0)
                    {
                        gridGroup.Table.SelectedRecords.Clear();
                        
                        // Clearing record filters shows every record before the found one is made
                        // current and selected.
                        if(gridGroup.TableDescriptor.RecordFilters.Count > 0) {
                       		gridGroup.TableDescriptor.RecordFilters.Clear();
                       		gridGroup.Table.Records[record_index].SetCurrent();
                       	}
                        Record foundRecord =  gridGroup.Table.Records[record_index];
                        // The navigation bar counts from 1; for record_index 99 it is first set to
                        // 113, then to 100, the found record's position.
                        gridGroup.RecordNavigationBar.CurrentRecord = (record_index + 14);
                        gridGroup.RecordNavigationBar.CurrentRecord = (record_index + 1);                        
                        gridGroup.Table.SelectedRecords.Add(foundRecord);
                        gridGroup.RecordNavigationControl.Refresh();
                        this.UseWaitCursor = false;
                    }
                	else
                		this.UseWaitCursor = false;
                }
             }//graphs
            else if(!(graphs)) {
            	// Reverse direction: the current journal row's date is converted to the chart's X
            	// scale.
            	if(tc_Advex == null) return;
            	var journal = tc_Advex.TabPages[1].Controls[0] as JournalControl;
            	if(journal == null) return;
            	var gridGroup = journal.GroupingGrid;
            	if(gridGroup == null) return;
            	var currCell = gridGroup.TableControl.CurrentCell;
            	// Grid rows below 4 are not records; row 4 maps to FilteredRecords[0], row 10 to
            	// FilteredRecords[6].
            	if(currCell.RowIndex < 4) {
            		return;//selected not a record...
            	}
            	Record jrRecord =  gridGroup.Table.FilteredRecords[(currCell.RowIndex - 4)];
            	string selected_date = "";
            	if(jrRecord != null) {
                	// The date is read as text from the second descriptor column of the current
                	// record.
                	string colFieldName1 = gridGroup.TableDescriptor.Columns[1].Name;
                	selected_date = jrRecord.GetValue(colFieldName1).ToString();
            	}

            	// Once any page after page 0 is titled with the charts string, the last tab page
            	// is taken as the chart page.
            	for (int i = 1; i < tc_Advex.TabPages.Count; i++) {
            		bool isGraphs = System.String.Equals(tc_Advex.TabPages[i].Text, LocalizationStringsResources.MainFormStrings.Charts, StringComparison.Ordinal);
            		if(isGraphs) {
            			var mypage = tc_Advex.TabPages[tc_Advex.TabPages.Count - 1];
            			// The text is parsed back with the current culture, then turned into an
            			// XLDate so the cursor lines up with the chart's X axis.
            			DateTime dt = Convert.ToDateTime(selected_date);
            			double xl = ZedGraph.XDate.CalendarDateToXLDate(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, dt.Millisecond);
            			zg = mypage.Controls[0] as brasavel.ZGraph;
            			if (zg != null) {
	                    	// Setting select_point moves the chart cursor to that date; without a
	                    	// ZGraph on the last page the handler returns without switching tabs.
	                    	zg.select_point = xl;
	                    }
						else
							return;
	                    tc_Advex.SelectedIndex = tc_Advex.TabPages.Count - 1;
            			return;
            		}
            	}
            }
        }
        
        /// <summary>
        /// Jumps the journal to the record whose second-column value matches the date typed in
        /// maskedTextBox1.
        /// </summary>
        private void toolStripButton12_Click(object sender, EventArgs e)
        {//2dots butt
        	
        	TabControlAdvEx tc_Advex = MainTabControlExt;
            if (tc_Advex == null)
                return;
            string search = maskedTextBox1.Text.ToString();
            if (tc_Advex.TabPages[1].Controls[0] is JournalControl)
            {
            	tc_Advex.SelectedIndex = 1;
            	var gridGroup = (tc_Advex.TabPages[1].Controls[0] as JournalControl).GroupingGrid;
                if (gridGroup == null)
                    return;
            	this.UseWaitCursor = true;
            	DateTime s;
            	// Text that does not parse as a date ends the search. Find itself still uses the
            	// raw text, not the parsed value.
            	if (!DateTime.TryParse(search, out s)) {
            		this.UseWaitCursor = false;
            		return;
            	}
                DataView dv = (DataView)gridGroup.DataSource;
                string colName = dv.Table.Columns[1].ColumnName;
                dv.Sort = colName;
                int record_index = dv.Find(search);
                if (record_index >= 0)
                {
                    gridGroup.Table.SelectedRecords.Clear();
                    // Record filters are cleared so the found record can be shown even if a filter
                    // had hidden it.
                    if (gridGroup.TableDescriptor.RecordFilters.Count > 0)
                        gridGroup.TableDescriptor.RecordFilters.Clear();
                    Record foundRecord = gridGroup.Table.Records[record_index];
                    // As in the chart search, the bar is first set 14 records ahead, then to the
                    // 1-based position of the found record.
                    gridGroup.RecordNavigationBar.CurrentRecord = (record_index + 14);
                    gridGroup.RecordNavigationBar.CurrentRecord = (record_index + 1);
                    gridGroup.Table.SelectedRecords.Add(foundRecord);
                    gridGroup.RecordNavigationControl.Refresh();
                    this.UseWaitCursor = false;
                }
            	else {
            		try {
            			// With no match, the box is refilled with the second-column value of the
            			// table's first row. An empty table throws here, and the catch leaves the
            			// text unchanged.
            			maskedTextBox1.Text = dv.Table.Rows[0][1].ToString();
            		}
            		catch {
            			
            		}
            		this.UseWaitCursor = false;
            	}
            }
           
        }

        private void JoinARHToolStripButton_Click(object sender, EventArgs e)
        {
            // Opens the archive join dialog with the shared config, modal but without an owner
            // window.
            JoinArhForm joinform = new JoinArhForm(config);
            joinform.ShowDialog();
        }

        /// <summary>
        /// First removes associations for every extension in AllArhiveFileExtensions and the
        /// program ids found by the "Ixnomex_AV" part name. Then it links six extensions to the
        /// executable and icon in the startup folder under one program id. Steps done before an
        /// exception are kept.
        /// </summary>
        private void AssociateFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string sPath = Path.Combine(Application.StartupPath, "Ixnomex_AV.ico");
            string sProgId = "Ixnomex_AV";
            try
            {
                for (int i = 0; i < HelperClasses.ArhiveExtensions.AllArhiveFileExtensions.Count; i++)
                {
                    string ext = HelperClasses.ArhiveExtensions.AllArhiveFileExtensions[i];
                    AF_FileAssociator fa = new AF_FileAssociator(ext);
                    fa.Delete();
                }

                AF_FileAssociator.DeleteProgIDByPartName("Ixnomex_AV");
                AF_FileAssociator arhassoc = new AF_FileAssociator(".ARH");
                arhassoc.Create(sProgId, LocalizationStringsResources.MainFormStrings.EventsJournalFileAssociation, new ProgramIcon(sPath)
                                , new ExecApplication(Application.StartupPath + "\\Ixnomex_AV.exe"), new OpenWithList(new string[] { sProgId }));
                AF_FileAssociator earhassoc = new AF_FileAssociator(".EARH");
                earhassoc.Create(sProgId, LocalizationStringsResources.MainFormStrings.EventsJournalFileAssociation, new ProgramIcon(sPath)
                                , new ExecApplication(Application.StartupPath + "\\Ixnomex_AV.exe"), new OpenWithList(new string[] { sProgId }));

                AF_FileAssociator esfassoc = new AF_FileAssociator(".esf");
                esfassoc.Create(sProgId, LocalizationStringsResources.MainFormStrings.EventsJournalFileAssociation, new ProgramIcon(sPath)
                                , new ExecApplication(Application.StartupPath + "\\Ixnomex_AV.exe"), new OpenWithList(new string[] { sProgId }));

                AF_FileAssociator ehfassoc = new AF_FileAssociator(".ehf");
                ehfassoc.Create(sProgId, LocalizationStringsResources.MainFormStrings.EventsJournalFileAssociation, new ProgramIcon(sPath)
                                , new ExecApplication(Application.StartupPath + "\\Ixnomex_AV.exe"), new OpenWithList(new string[] { sProgId }));

                AF_FileAssociator osfassoc = new AF_FileAssociator(".osf");
                osfassoc.Create(sProgId, LocalizationStringsResources.MainFormStrings.EventsJournalFileAssociation, new ProgramIcon(sPath)
                                , new ExecApplication(Application.StartupPath + "\\Ixnomex_AV.exe"), new OpenWithList(new string[] { sProgId }));

                AF_FileAssociator ohfassoc = new AF_FileAssociator(".ohf");
                ohfassoc.Create(sProgId, LocalizationStringsResources.MainFormStrings.EventsJournalFileAssociation, new ProgramIcon(sPath)
                                , new ExecApplication(Application.StartupPath + "\\Ixnomex_AV.exe"), new OpenWithList(new string[] { sProgId }));
            }
            catch (UnauthorizedAccessException exc)
            {
                // Both access errors get the same message, which advises restarting the program
                // with administrator rights; other exception types are not caught here.
                MessageBox.Show(exc.Message + "\nДля выполнения ассоциации файлов журнала программой, перезапустите программу с правами Администртора.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (SecurityException exc)
            {
                MessageBox.Show(exc.Message + "\nДля выполнения ассоциации файлов журнала программой, перезапустите программу с правами Администртора.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #endregion

        #region printing
        private void ExportToExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {   //экспорт в ексел с фильтрованными параметрами
            // Delegates to the Excel export handler with a null sender, so both commands export
            // the same grids.
            excelToolStripMenuItem_Click(null,EventArgs.Empty);
        }
		private void ExportToCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {   //in CSV format
            // Delegates to cVSФорматToolStripMenuItem_Click with a null sender and empty event
            // args.
            cVSФорматToolStripMenuItem_Click(null,EventArgs.Empty);
        }
        private void PrintActivePageToolStripMenuItem_Click(object sender, EventArgs e)
        {
        	// Prints the selected tab page directly; the wizard form is created but not shown.
        	PrintWizardForm pr = new PrintWizardForm(MainTabControlExt);
        	pr.PrintSelectedTabPageWithoutShowForm();
        }     
        /// <summary>
        /// Returns a print document for the grid on the selected tab, or null when there is no tab
        /// control or no supported grid. As side effects it stores the tab control's ProjectBlock
        /// in projectBlockHeader and appends the page name and ". " to the shared strBuilder.
        /// </summary>
        GridPrintDocumentAdv GetGridPrintDocumentAdv()
        {
            TabControlAdvEx tc_Advex = MainTabControlExt;
            if (tc_Advex == null) return null;
            projectBlockHeader = (ProjectBlock)tc_Advex.Tag;
            // A nested tab control is descended into; the grid comes from its selected page's
            // first control.
            if (tc_Advex.SelectedTab.Controls[0] is TabControl)
            {
                tc_Advex = tc_Advex.SelectedTab.Controls[0] as TabControlAdvEx;
                TabPageAdvEx tPage = tc_Advex.SelectedTab as TabPageAdvEx;
                //+ Имя вкладки         
                strBuilder.Append(tPage.Name + ". ");
                //get active Grid
                GridGroupingControl gridGroup = tPage.Controls[0] as GridGroupingControl;
                GridPrintDocumentAdv gridPrintDoc = new GridPrintDocumentAdv(gridGroup.TableControl);
                return gridPrintDoc;
            }
            else
            {
                if (tc_Advex.SelectedTab != null)
                {
                    TabPageAdv tPage = tc_Advex.SelectedTab;
                    //+ Имя вкладки         
                    strBuilder.Append(tPage.Name + ". ");
                    //get active Grid
                    if (tPage.Controls[0] is JournalControl)
                    {
                        GridGroupingControl gridGroup = (tPage.Controls[0] as JournalControl).GroupingGrid;
                        GridPrintDocumentAdv gridPrintDoc = new GridPrintDocumentAdv(gridGroup.TableControl);
                        // Only journal printouts are switched to landscape.
                        gridPrintDoc.DefaultPageSettings.Landscape = true;
                        return gridPrintDoc;
                    }
                    else if (tPage.Controls[0] is GridGroupingControl)
                    {
                        GridGroupingControl gridGroup = tPage.Controls[0] as GridGroupingControl;
                        GridPrintDocumentAdv gridPrintDoc = new GridPrintDocumentAdv(gridGroup.TableControl);
                        return gridPrintDoc;
                    }
                }
                // Pages whose first control is neither a journal nor a grid give null, as does a
                // missing selected tab.
                return null;
            }            
        }
        #endregion

        #region copy to clipboard
        /// <summary>
        /// Selects the current column of the journal grid and copies its values from every filtered
        /// record, one per line, so hidden records are left out.
        /// </summary>
        private void SelectColumnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TabControlAdvEx tc_Advex = MainTabControlExt;
            if (tc_Advex == null) return;
            TabPageAdv page = tc_Advex.TabPages[1];
            if (page.Controls[0] is JournalControl)
            {
                GridGroupingControl gridGroup = (page.Controls[0] as JournalControl).GroupingGrid;
                gridGroup.Table.SelectedRecords.Clear();
                GridCurrentCell curr_cell = gridGroup.TableControl.CurrentCell;
                GridRangeInfo range = GridRangeInfo.Col(curr_cell.ColIndex);
                gridGroup.TableModel.Selections.SelectRange(range, true);
                
                StringBuilder strBuilder = new StringBuilder();              
                // Grid column indexes run one ahead of descriptor indexes, e.g. ColIndex 3 reads
                // TableDescriptor.Columns[2].
                string colFieldName = gridGroup.TableDescriptor.Columns[curr_cell.ColIndex - 1].Name;
                for (int i = 0; i < gridGroup.Table.FilteredRecords.Count; i++)
                {
                    Record jrRecord = gridGroup.Table.FilteredRecords[i];
                    Object val1 = jrRecord.GetValue(colFieldName);                    
                    strBuilder.Append(val1);
                    strBuilder.Append(Environment.NewLine);
                }
                try
                {
                    Clipboard.Clear();
                    // The text is copied so it stays after the program exits, with up to 5 retries
                    // 50 ms apart when the clipboard is busy.
                    Clipboard.SetDataObject(new DataObject(strBuilder.ToString()), true, 5, 50);
                }
                catch (Exception ex)
                {
                    // Any clipboard failure is shown as a warning instead of being thrown.
                    MessageBox.Show(this, ex.Message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }    
        
        /// <summary>
        /// Copies only the current journal record: the selection is cleared and just that record is
        /// added, so the loop below runs once. Its visible column values follow the visible column
        /// order, each followed by a tab, then a line break.
        /// </summary>
        private void SelectRowToolStripMenuItem_Click(object sender, EventArgs e)
        {            
            TabControlAdvEx tc_Advex = MainTabControlExt;
            if (tc_Advex == null) return;
            TabPageAdv page = tc_Advex.TabPages[1];
            if (page.Controls[0] is JournalControl)
            {
                GridGroupingControl gridGroup = (page.Controls[0] as JournalControl).GroupingGrid;
                gridGroup.Table.SelectedRecords.Clear();
                GridCurrentCell curr_cell = gridGroup.TableControl.CurrentCell;         
                // Header rows above row 4 copy nothing; the same row-minus-4 mapping as the chart
                // search picks the record.
                if (curr_cell.RowIndex < 4)
                    return;
                Record jrRecord = gridGroup.Table.FilteredRecords[(curr_cell.RowIndex - 4)]; 
                gridGroup.Table.SelectedRecords.Add(jrRecord);
                
                StringBuilder strBuilder = new StringBuilder();
                foreach (SelectedRecord rec in gridGroup.Table.SelectedRecords)
                {
                    for (int j = 0; j < gridGroup.TableDescriptor.VisibleColumns.Count; j++)
                    {
                        Syncfusion.Windows.Forms.Grid.Grouping.GridVisibleColumnDescriptor col = gridGroup.TableDescriptor.VisibleColumns[j];
                        Object val1 = rec.Record.GetValue(col.Name); 
                        strBuilder.Append(val1);
                        strBuilder.Append("\t");
                    }
                    strBuilder.Append(Environment.NewLine);
                }
                
                try
                {
                    Clipboard.Clear();
                    Clipboard.SetDataObject(new DataObject(strBuilder.ToString()), true, 5, 50);                    
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }              
            }
        }
        #endregion
    }
}
