/*
 * These handlers let the user copy, sort, filter and freeze columns in the journal grid, and jump
 * from a journal row to matching records on other tabs and back. The journal is always taken from
 * tab index 1, and a tab's role is recognised by the type of its first child control, except for
 * the starts/stops tab, which is recognised by its caption text. Most jumps follow the same path:
 * take the current grid row, map it to a filtered record by subtracting 4, and read the date from
 * the second column. The target DataView is then sorted by its second column, DataView.Find is
 * called with that date, and on a hit the tab is switched and the record selected. The
 * context-menu Opening handler sets the Enabled, Checked and Text state of the menu items before
 * the matching Click handlers run. Every lookup leaves the target DataView sorted by its second
 * column.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Data;
using System.Windows.Forms;

using System.ComponentModel;
using System.Runtime.CompilerServices;

using Parser;
using Settings;
using InfoPortalEX2.LocalizationStringsResources;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Grouping;
using ZedGraph;
using brasavel;
using brasavel.CustomGUIComponent;
using System.Windows.Forms.VisualStyles;

namespace InfoPortalEX2
{
    public partial class MainForm : Form
    {	
        /// <summary>
        /// Selects the whole journal grid and puts its data on the clipboard as tab-separated text.
        /// The text is built from dv1.Table, the DataTable behind the view, not from the grid's
        /// filtered records, so it holds every table row in table order whatever sort or filter the
        /// grid shows. For example, columns "№" and "Date" with one row give a header line
        /// "№\tDate\t", then a line for that row, each ending with a tab and a newline.
        /// </summary>
        private void SelectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
        	Syncfusion.Windows.Forms.Tools.TabControlAdv    tabMain = MainTabControlExt;
       		// With no main tab control the handler does nothing and shows no message.
       		if (tabMain == null) return;
           	
            // The journal is expected on the second tab; the cast assumes that page is a
            // TabPageAdv.
            Syncfusion.Windows.Forms.Tools.TabPageAdv tabPage = (Syncfusion.Windows.Forms.Tools.TabPageAdv)(tabMain.TabPages[1]);
            
            // If tab 1 does not host a JournalControl as its first control, nothing is selected or
            // copied.
            if (tabPage.Controls[0] is JournalControl)
            {
                GridGroupingControl targetTable = (tabPage.Controls[0] as JournalControl).GroupingGrid;
                
	            // The range starts at cell (0,0) and runs to RowCount and ColCount, so the header
	            // rows and columns are highlighted too; this only affects the on-screen selection,
	            // not the copied text.
	            GridRangeInfo range = GridRangeInfo.Cells(0, 0, targetTable.TableModel.RowCount, targetTable.TableModel.ColCount);
	            targetTable.TableModel.Selections.SelectRange(range, true);
	            		
				StringBuilder sb = new System.Text.StringBuilder(); 
				
				DataView dv1 =  (DataView)targetTable.DataSource;
				
				DataTable dt = dv1.Table;
				
				// The header line is the DataTable column names, each followed by a tab, so the
				// line ends with a trailing tab.
				for (int i = 0; i < dt.Columns.Count; i++)
				{ 
					sb.Append(dt.Columns[i].ColumnName); 
					sb.Append("\t"); 
				} 
				sb.Append(Environment.NewLine); 
				
				for (int i=0;i<dt.Rows.Count;i++) 
				{ 
					for (int j=0;j<dt.Columns.Count;j++)
					{ 
						// A DBNull field becomes an empty string through ToString, so empty cells
						// still keep their tab separators and the columns stay aligned.
						string val = dt.Rows[i][j].ToString(); 
						
						sb.Append(val); 
						sb.Append("\t");
					} 
					sb.Append(Environment.NewLine); 
				} 
				try
				{
					// The clipboard is cleared first so no earlier format stays alongside the new
					// text.
					Clipboard.Clear(); 
					
					DataObject clipObj = new System.Windows.Forms.DataObject(sb.ToString());
					
					// The arguments mean the data remains after the program exits, and the set is
					// retried up to 5 times with 50 ms between attempts when another process holds
					// the clipboard.
					Clipboard.SetDataObject(clipObj, true, 5, 50);
				}
				catch (Exception ex)
				{
					// Any clipboard failure is shown as a warning box owned by this form instead
					// of being thrown to the caller.
					MessageBox.Show(this, ex.Message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				} 
		 	}
        }
        /// <summary>
        /// Returns the journal grid to its unfiltered, unsorted state. The filter caption is
        /// blanked, and the underlying DataView is sorted by the "№" column so rows come back in
        /// record-number order. Setting DataView.Sort throws if the table has no column with that
        /// exact name.
        /// </summary>
        private void ClearFiltersToolStripMenuItem_Click(object sender, EventArgs e)
        {
        	Syncfusion.Windows.Forms.Tools.TabControlAdv    tabMain = MainTabControlExt;
       		if (tabMain == null) return;
           	
            Syncfusion.Windows.Forms.Tools.TabPageAdv tabPage = (Syncfusion.Windows.Forms.Tools.TabPageAdv)(tabMain.TabPages[1]);
            
            if (tabPage.Controls[0] is JournalControl)
            {
                GridGroupingControl targetTable = (tabPage.Controls[0] as JournalControl).GroupingGrid;
                
                //очищаем сортировку
                targetTable.Engine.TableDescriptor.ResetSortedColumns();
	            //очищаем фильтр
	            targetTable.Engine.TableDescriptor.ResetRecordFilters();
	            //убираем текст заголовка - что было отфильтровано
	            targetTable.TopLevelGroupOptions.CaptionText = "";
	            //доупорядочиваем по номеру записи
	            DataView dv =  (DataView)targetTable.DataSource;
	            dv.Sort = "№";
         	}
        }
        
        /// <summary>
        /// Toggles frozen journal columns, using the menu item's Checked flag as the toggle state.
        /// When freezing, FrozenCount becomes the current cell's column index, so columns up to
        /// that index stay fixed during horizontal scrolling. For example, a current cell in column
        /// 3 gives FrozenCount 3 and the caption RemoveFreezing followed by "3". Unfreezing sets
        /// FrozenCount to -1 and leaves the caption unchanged; the Opening handler rewrites it the
        /// next time the menu opens over a data row.
        /// </summary>
        void FreezeColumnToolStripMenuItem_Click(object sender, EventArgs e)
        {
        	Syncfusion.Windows.Forms.Tools.TabControlAdv    tabMain = MainTabControlExt;
       		if (tabMain == null) return;
           	
            Syncfusion.Windows.Forms.Tools.TabPageAdv tabPage = (Syncfusion.Windows.Forms.Tools.TabPageAdv)(tabMain.TabPages[1]);
            
            if (tabPage.Controls[0] is JournalControl)
            {
                GridGroupingControl targetTable = (tabPage.Controls[0] as JournalControl).GroupingGrid;
                
				// The current cell is read before the toggle, so the frozen boundary follows where
				// the user last clicked, not where the menu was opened.
				GridCurrentCell curr =  targetTable.TableControl.CurrentCell;
                
                if (!FreezeColumnToolStripMenuItem.Checked)
                {
                	targetTable.TableModel.Cols.FrozenCount = curr.ColIndex;
                	
                	FreezeColumnToolStripMenuItem.Checked = true;
                	
	                this.FreezeColumnToolStripMenuItem.Text = MainFormStrings.RemoveFreezing + curr.ColIndex.ToString();                	
                }
                else
                {
                 	// A FrozenCount of -1 removes the freeze.
                 	targetTable.TableModel.Cols.FrozenCount = -1;
                 	
                 	this.FreezeColumnToolStripMenuItem.Checked = false;
                }
         	}
        }
        
        /// <summary>
        /// Prepares the journal context menu before it shows. It only acts when the current row
        /// index is above 3, because the code maps grid row 4 to the first filtered record. Row 4
        /// gives FilteredRecords[0] and row 10 gives FilteredRecords[6]. When the row is 3 or
        /// lower, both move items keep their Enabled state from the last opening.
        /// </summary>
        private void JournalGridContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
        	TabControlAdvEx    tabMain = (TabControlAdvEx)MainTabControlExt;
       		if (tabMain == null) return;
          
            TabPageAdv tabPage = (TabPageAdv)(tabMain.TabPages[1]);
            
            if (tabPage.Controls[0] is JournalControl)
            {
                GridGroupingControl targetTable = (tabPage.Controls[0] as JournalControl).GroupingGrid;
                
                GridCurrentCell curr = targetTable.TableControl.CurrentCell;
                
                // Header rows fail this check, so no record lookup happens for them and the index
                // below never goes negative.
                if (curr.RowIndex > 3)
                {
                	// The freeze caption shows the column that would be frozen, but only while
                	// nothing is frozen; when frozen, it keeps the column that was actually
                	// frozen.
                	if (!FreezeColumnToolStripMenuItem.Checked)
                	{
		                this.FreezeColumnToolStripMenuItem.Text = MainFormStrings.FreezeColumns + curr.ColIndex.ToString();
                	}
                	
                	// bFT and bLA record whether a fast-trends or launches tab has already been
                	// seen. A later tab of another type cannot then clear the Enabled value set by
                	// the match. With no such tab at all, the item ends up disabled.
                	bool bFT = false;
                	bool bLA = false;
                	
                	for (int i=0;i<tabMain.TabPages.Count;i++)
                	{
                		TabPageAdv tabPageFT = (TabPageAdv)(tabMain.TabPages[i]);
                		// tabPageFT and tabPageLA are the same page, so each tab is tested for
                		// both roles in one pass.
                		TabPageAdv tabPageLA = (TabPageAdv)(tabMain.TabPages[i]);
                		    
                        if (tabPageFT.Controls[0] is ZGraphFT)
                        {
                            bFT = true;
                            ZGraphFT fastTrends = (tabPageFT.Controls[0] as ZGraphFT);
                            
                            DataTable dt = (targetTable.DataSource as DataView).Table;
                			
                            // The date comes from the field named like the DataTable's second
                            // column, read from the record under the current cell.
                            Record record = targetTable.Table.FilteredRecords[curr.RowIndex - 4];
                            DateTime d   = Convert.ToDateTime(record[dt.Columns[1].ColumnName]);
                
                            
                			// FindFastArhive returns -1 when no fast archive covers the date; here
                			// the result only decides whether the menu item is enabled.
                			int index = fastTrends.FindFastArhive(d);
                            if (index != -1)
                            {
                                // включаем возможность перехода к быстрым трендам
                				MoveToFastTrendsToolStripMenuItem.Enabled = true;
                            }
                            else
                            {
                                //отключаем возможность перехода к быстрым трендам
                				MoveToFastTrendsToolStripMenuItem.Enabled = false;
                            }
                        }
                        else
                        {
                        	// Disable only while no fast-trends tab has been seen, so a match
                        	// found on an earlier tab is kept.
                        	if (!bFT)
                        	{
                            	//отключаем возможность перехода к быстрым трендам
                				MoveToFastTrendsToolStripMenuItem.Enabled = false;
                        	}
                        }
                        
                        if (tabPageLA.Controls[0] is LaunchesControl)
                        {
                            bLA = true;
                            
                            DataTable dt = (targetTable.DataSource as DataView).Table;
                			
                            Record record = targetTable.Table.FilteredRecords[curr.RowIndex - 4];
                            DateTime d   = Convert.ToDateTime(record[dt.Columns[1].ColumnName]);
                
                            //выбрать закладку LaunchesControl
                            GridGroupingControl targetLaunchesTable = (tabPageLA.Controls[0] as LaunchesControl).GroupingControl;
							// The launches view must be sorted by its second column because
							// DataView.Find searches the current sort key. As a side effect, the
							// launches grid is re-ordered by that column every time the menu
							// opens.
							DataView dv_L = targetLaunchesTable.DataSource as DataView;
				            string sortColumnL = dv_L.Table.Columns[1].ColumnName;
				            dv_L.Sort=sortColumnL;
				            // Find needs an exact match on the sort key; a date that differs even
				            // by seconds gives -1.
				            int index_L = dv_L.Find(d);
                
                            if (index_L != -1)
                            {
                                // включаем возможность перехода к "Нагружениям"
                				MoveToLaunchesToolStripMenuItem.Enabled = true;
                            }
                            else
                            {
                                //отключаем возможность перехода к "Нагружениям"
                				MoveToLaunchesToolStripMenuItem.Enabled = false;
                            }
                        }
                        else
                        {
                        	// As with bFT, a launches match found on an earlier tab is not
                        	// overwritten by a later non-matching tab.
                        	if (!bLA)
                        	{
                            	//отключаем возможность перехода к "Нагружениям"
                				MoveToLaunchesToolStripMenuItem.Enabled = false;
                        	}
                        }
                    }
                }
             }
        }
        
        /// <summary>
        /// Opens the fast-trends tab at the archive for the date of the current journal row. For
        /// each tab hosting a ZGraphFT, it looks up the archive, loads it with SelectFastArhive and
        /// then makes that tab active. Loading happens before the switch, so the tab shows the new
        /// graphs as soon as it appears. There is no check here that the current row is a data row;
        /// that guard exists only in the Opening handler.
        /// </summary>
        private void MoveToFastTrendsToolStripMenuItem_Click(object sender, EventArgs e)
        {
        	TabControlAdv    tabMain = MainTabControlExt;
       		if (tabMain == null) return;
           	
            TabPageAdv tabPage = (TabPageAdv)(tabMain.TabPages[1]);
            
            if (tabPage.Controls[0] is JournalControl)
            {
                GridGroupingControl targetTable = (tabPage.Controls[0] as JournalControl).GroupingGrid;
                
                GridCurrentCell curr = targetTable.TableControl.CurrentCell;
                
                for (int i=0;i<tabMain.TabPages.Count;i++)
                {
                	TabPageAdv tabPageFT = (TabPageAdv)(tabMain.TabPages[i]);
                	
                    if (tabPageFT.Controls[0] is ZGraphFT)
                    {
                        ZGraphFT fastTrends = (tabPageFT.Controls[0] as ZGraphFT);
                        
                        DataTable dt = (targetTable.DataSource as DataView).Table;
                        
                        // The same row-minus-4 mapping as in the Opening handler turns the grid
                        // row into a filtered record.
                        Record tabert = targetTable.Table.FilteredRecords[curr.RowIndex - 4];
                        
                        DateTime d = Convert.ToDateTime(tabert[dt.Columns[1].ColumnName]);
                        
                        int index = fastTrends.FindFastArhive(d);
                        if (index != -1)
                        {
                            //загружаем графики
                        	fastTrends.SelectFastArhive(index);
                        	
                        	//устанавливаем активной вкладку графиков
                        	tabMain.SelectedIndex = i;
                        }
                        else
                        {
                          	// A miss returns from the whole handler, so later fast-trends tabs are
                          	// not tried and the active tab stays as it was.
                          	return;
                        }
                    }
                }
          	}
        }
        
        /// <summary>
        /// Opens the launches tab at the launch whose date equals the current journal row's date.
        /// Here the date field is looked up by the header text of descriptor column 1, so this
        /// relies on that header being usable as a field name in the record. On a hit, the record
        /// is selected and the launch charts are loaded; on a miss, the handler returns without
        /// changing tabs.
        /// </summary>
        private void MoveToLaunchesToolStripMenuItem_Click(object sender, EventArgs e)
        {
        	TabControlAdvEx    tabMain = MainTabControlExt;
       		if (tabMain == null) return;
          
            TabPageAdv tabPage = (TabPageAdv)(tabMain.TabPages[1]);
            
            if (tabPage.Controls[0] is JournalControl)
            {
                GridGroupingControl targetTable = (tabPage.Controls[0] as JournalControl).GroupingGrid;
                
                GridCurrentCell curr = targetTable.TableControl.CurrentCell;

                for (int i = 0; i < tabMain.TabPages.Count; i++)
                {
                    TabPageAdv tabPageLA = (TabPageAdv)(tabMain.TabPages[i]);

                    if (tabPageLA.Controls[0] is LaunchesControl)
					{
                        Record record = targetTable.Table.FilteredRecords[curr.RowIndex - 4];
                        string column0 = targetTable.TableDescriptor.Columns[1].HeaderText;
                        DateTime d = Convert.ToDateTime(record[column0]);

                        //выбрать закладку LaunchesControl
                        LaunchesControl laCtrl = (tabPageLA.Controls[0] as LaunchesControl);
                        GridGroupingControl targetLaunchesTable = laCtrl.GroupingControl;
                        DataView dv_L = targetLaunchesTable.DataSource as DataView;
                        string sortColumnL = dv_L.Table.Columns[1].ColumnName;
                        // Sorting by the second column is what lets Find search by date; the same
                        // sort order then decides which record the returned index refers to.
                        dv_L.Sort = sortColumnL;
                        int index_L = dv_L.Find(d);

                        if (index_L != -1)
						{
                            // перейти к дате в "Нагружениях"
                            tabMain.SelectedIndex = i;
                            // The position from the sorted DataView is used directly as an index
                            // into the grid's Records, which relies on the grid following the
                            // view's new sort.
                            Record target = targetLaunchesTable.Table.Records[index_L];
                            targetLaunchesTable.Table.SelectedRecords.Clear();
                            targetLaunchesTable.Table.SelectedRecords.Add(target);
                            //загружаем графики
                            laCtrl.LoadLaunchesForSelectedRow();
						}
                        else
                        {
							return;
                        }
                    }
                }
          	}
        }
        
        /// <summary>
        /// Jumps from the current journal row to the matching entry in the settings-change grid.
        /// That grid is the first control on the first inner page of the SettingsControl's own tab
        /// control. The date and the value of visible column 2 of the journal row are read as the
        /// search keys. The tab is switched only after the date is found, so a miss leaves the view
        /// unchanged.
        /// </summary>
        private void MoveToSettingsChangingToolStripMenuItem_Click(object sender, EventArgs e)
        {
        	TabControlAdvEx    tabMain = MainTabControlExt;
       		if (tabMain == null) return;
          
            TabPageAdv tabPage = (TabPageAdv)(tabMain.TabPages[1]);
            
            if (tabPage.Controls[0] is JournalControl)
            {
                GridGroupingControl targetTable = (tabPage.Controls[0] as JournalControl).GroupingGrid;
                
                GridCurrentCell curr =  targetTable.TableControl.CurrentCell;
                
                DateTime recDate;
                string recCurvesName;
                
                TabPageAdv tabPageSC = null;
                // The loop does not stop at the first match, so if several tabs host a
                // SettingsControl, the last one is used.
                foreach (TabPageAdv item in MainTabControlExt.TabPages)
                {
                    if (item.Controls[0] is brasavel.SettingsGridControl.SettingsControl )
                    {
                        tabPageSC = item;
                    }
                }
                if(tabPageSC == null)
                	return;
                
                TabControlAdvEx tabSC = (tabPageSC.Controls[0] as brasavel.SettingsGridControl.SettingsControl).TabControlAdvEx;
    			TabPageAdvEx tabPageSC1 = (TabPageAdvEx )tabSC.TabPages[0];
                GridGroupingControl targetTableSC =  (tabPageSC1.Controls[0] as GridGroupingControl);
                    			               
                    			Record record = targetTable.Table.FilteredRecords[curr.RowIndex - 4];
                                string column0 = targetTable.TableDescriptor.Columns[1].HeaderText;
                                recDate   = Convert.ToDateTime(record[column0]);
                                recCurvesName = Convert.ToString(record[targetTable.TableDescriptor.VisibleColumns[2].Name]);
                    			
                				DataView dv_ = targetTableSC.DataSource as DataView;
	                			string sortColumn_ = dv_.Table.Columns[1].ColumnName;
	                			dv_.Sort=sortColumn_;
	                			// Find gives the position of a row with this exact date in the
	                			// view sorted by its second column, or -1.
	                			int index_ = dv_.Find(recDate);
                				if (index_ == -1)
                    			{
                    				return;
                    			}
                				tabMain.SelectedTab = tabPageSC;
                				tabSC.SelectedIndex = 0;
                				
                				// GetTargetPosition receives the date hit, the grid, the Setting
                				// column name and the name from the journal row; its result
                				// replaces the index used for selection.
                				index_ = GetTargetPosition( index_,
                               	                           recDate,
                               	                           targetTableSC,
                               	                           MainFormStrings.Setting,
                               	                           recCurvesName);
                				
                    			Record target = targetTableSC.Table.Records[index_];
                    			targetTableSC.Table.SelectedRecords.Clear();
                    			targetTableSC.Table.SelectedRecords.Add(target);
                    			// The navigation bar is one-based. It is first set 13 records past
                    			// the target and then to the target itself. For example, index 20
                    			// sets 34 and then 21.
                    			targetTableSC.RecordNavigationBar.CurrentRecord = index_ + 14;
                                targetTableSC.RecordNavigationBar.CurrentRecord = index_ + 1;
						        targetTableSC.RecordNavigationControl.Refresh();
          	}
        }
        
        /// <summary>
        /// Jumps back from the current row of the settings-change grid to the journal row with the
        /// same date. If the journal has record filters, they are cleared so the target row can be
        /// made current. GetTargetPosition is then matched against the journal's visible column 4
        /// using the row's Setting value. Unlike the journal-side handlers, this one does not check
        /// that tab 1 hosts a JournalControl.
        /// </summary>
        private void MoveToJournalToolStripMenuItem_Click(object sender, EventArgs e)
        {
        	TabControlAdvEx    tabMain = MainTabControlExt;
       		if (tabMain == null) return;
          
			TabPageAdv tabPageSC = null;
            foreach (TabPageAdv item in MainTabControlExt.TabPages)
            {
                if (item.Controls[0] is brasavel.SettingsGridControl.SettingsControl)
                {
                    tabPageSC = item;
                }
            }
            if(tabPageSC == null)
            	return;
            
            TabControlAdvEx tabSC = (tabPageSC.Controls[0] as brasavel.SettingsGridControl.SettingsControl).TabControlAdvEx;
            TabPageAdvEx tabPageSC1 = (TabPageAdvEx)tabSC.TabPages[0];
            GridGroupingControl targetTableSC = (tabPageSC1.Controls[0] as GridGroupingControl);
            
            GridCurrentCell curr =  targetTableSC.TableControl.CurrentCell;
            
            // The settings grid uses the same mapping as the journal: grid row 4 is filtered
            // record 0.
            Record record = targetTableSC.Table.FilteredRecords[curr.RowIndex - 4];
            string column0 = targetTableSC.TableDescriptor.Columns[1].HeaderText;
            DateTime d = Convert.ToDateTime(record[column0]);
            string sSettingsName = Convert.ToString(record[MainFormStrings.Setting]);
            
            TabPageAdv tabPage = tabMain.TabPages[1];
            GridGroupingControl targetTable = (tabPage.Controls[0] as JournalControl).GroupingGrid;
            DataView dv = targetTable.DataSource as DataView;
            string sortColumn = dv.Table.Columns[1].ColumnName;
            dv.Sort=sortColumn;
            // Find runs on the DataView, so grid-level record filters do not affect whether the
            // date is found.
            int index = dv.Find(d);
            if (index == -1)
               	return;
            tabMain.SelectedIndex = 1;
            targetTable.Table.SelectedRecords.Clear();
            
            // With filters active, the filters are cleared first and the target record is then
            // made current explicitly. Without filters, only the position is refined, and the
            // navigation bar below moves to it.
            if(targetTable.TableDescriptor.RecordFilters.Count > 0)
            {
            	targetTable.TableDescriptor.RecordFilters.Clear();
            	index = GetTargetPosition( index,
                               	           d,
                               	           targetTable,
                               	           targetTable.TableDescriptor.VisibleColumns[4].Name,
                               	           sSettingsName);
            	targetTable.Table.Records[index].SetCurrent();
            }
            else
            {
            	index = GetTargetPosition( index,
                               	           d,
                               	           targetTable,
                               	           targetTable.TableDescriptor.VisibleColumns[4].Name,
                               	           sSettingsName);
            }
            	
            // Table.Records is indexed by the refined position, and the navigation bar is set 13
            // past the target and then to index+1, as in the settings jump.
            Record target = targetTable.Table.Records[index];
            targetTable.RecordNavigationBar.CurrentRecord = index+14;
            targetTable.RecordNavigationBar.CurrentRecord = index+1 ;
            targetTable.Table.SelectedRecords.Add(target);
			targetTable.RecordNavigationControl.Refresh();
        }
        /// <summary>
        /// Jumps from the current starts/stops row to the journal row with the same date, using the
        /// same steps as the jump back from the settings grid. The starts/stops tab is found by its
        /// caption containing a localized tab name. That tab's first control must itself be the
        /// GridGroupingControl.
        /// </summary>
        private void MoveToJournalFromStartsStopsToolStripMenuItem_Click_Click(object sender, EventArgs e)
        {
        	TabControlAdvEx    tabMain = MainTabControlExt;
       		if (tabMain == null) return;
            
            TabPageAdv tabPageSS = null;
            // As with the settings tab, the last tab whose caption matches is used.
            foreach (TabPageAdv item in MainTabControlExt.TabPages)
            {
                 if (item.Text.Contains(LocalizationStringsResources.LoadImageFormStrings.TabPageName_StartsStops))
                 {
                    tabPageSS = item;
                 }
            }
            
            if(tabPageSS == null)
            	return;
            
            GridGroupingControl targetTableSS = (tabPageSS.Controls[0] as GridGroupingControl);
            
            GridCurrentCell curr =  targetTableSS.TableControl.CurrentCell;
            
            Record record = targetTableSS.Table.FilteredRecords[curr.RowIndex - 4];
            string column0 = targetTableSS.TableDescriptor.Columns[1].HeaderText;
            DateTime d = Convert.ToDateTime(record[column0]);
            // The record is read by the localized Setting column name, so this fails if the
            // starts/stops table has no such field.
            string sSettingsName = Convert.ToString(record[MainFormStrings.Setting]);
            
            TabPageAdv tabPage = tabMain.TabPages[1];
            GridGroupingControl targetTable = (tabPage.Controls[0] as JournalControl).GroupingGrid;
            DataView dv = targetTable.DataSource as DataView;
            string sortColumn = dv.Table.Columns[1].ColumnName;
            dv.Sort=sortColumn;
            int index = dv.Find(d);
            if (index == -1)
               	return;
            tabMain.SelectedIndex = 1;
            targetTable.Table.SelectedRecords.Clear();
            
            if(targetTable.TableDescriptor.RecordFilters.Count > 0)
            {
            	// Filters are cleared before the target is made current so it is not hidden from
            	// the grid.
            	targetTable.TableDescriptor.RecordFilters.Clear();
            	index = GetTargetPosition( index,
                               	           d,
                               	           targetTable,
                               	           targetTable.TableDescriptor.VisibleColumns[4].Name,
                               	           sSettingsName);
            	targetTable.Table.Records[index].SetCurrent();
            }
            else
            {
            	index = GetTargetPosition( index,
                               	           d,
                               	           targetTable,
                               	           targetTable.TableDescriptor.VisibleColumns[4].Name,
                               	           sSettingsName);
            }
            	
            Record target = targetTable.Table.Records[index];
            // The record is made current before it is added to the selection, and the bar ends on
            // index+1, its one-based position.
            targetTable.RecordNavigationBar.CurrentRecord = index+14;
            targetTable.RecordNavigationBar.CurrentRecord = index+1 ;
            targetTable.Table.SelectedRecords.Add(target);
			targetTable.RecordNavigationControl.Refresh();
        }
        
        /// <summary>
        /// Jumps from the current journal row to the starts/stops grid. The search uses the row's
        /// date and the value of visible column 2, with the final position refined against the
        /// EventName column. The tab is switched only after the date is found in the starts/stops
        /// view.
        /// </summary>
        private void MoveToStartsStopsToolStripMenuItem_Click(object sender, EventArgs e)
        {
        	Syncfusion.Windows.Forms.Tools.TabControlAdv    tabMain = MainTabControlExt;
       		if (tabMain == null) return;
            
            Syncfusion.Windows.Forms.Tools.TabPageAdv tabPage = (Syncfusion.Windows.Forms.Tools.TabPageAdv)(tabMain.TabPages[1]);
            
            if (tabPage.Controls[0] is JournalControl)
            {
                GridGroupingControl targetTable = (tabPage.Controls[0] as JournalControl).GroupingGrid;
                
                GridCurrentCell curr =  targetTable.TableControl.CurrentCell;
                
                TabPageAdv tabPageSS = null;
                foreach (TabPageAdv item in MainTabControlExt.TabPages)
                {
                     if (item.Text.Contains(LocalizationStringsResources.LoadImageFormStrings.TabPageName_StartsStops))
                     {
                        tabPageSS = item;
                     }
                }
                
                if(tabPageSS == null)
                	return;
                
                Record record = targetTable.Table.FilteredRecords[curr.RowIndex - 4];
                string column0 = targetTable.TableDescriptor.Columns[1].HeaderText;
                DateTime d = Convert.ToDateTime(record[column0]);
                // The journal's visible column 2 gives the value that GetTargetPosition compares
                // against the event names of the rows sharing this date.
                string sSettingsName = Convert.ToString(record[targetTable.TableDescriptor.VisibleColumns[2].Name]);
                
                GridGroupingControl targetTableSS = (tabPageSS.Controls[0] as GridGroupingControl);
                DataView dv = targetTableSS.DataSource as DataView;
                string sortColumn = dv.Table.Columns[1].ColumnName;
                dv.Sort = sortColumn;
                int index = dv.Find(d);
                if (index == -1)
                	return;
                // The tab is activated before the target row is selected and scrolled into
                // position.
                tabMain.SelectedTab = tabPageSS;
                index = GetTargetPosition( index,
                                           d,
                                           targetTableSS,
                                           MainFormStrings.EventName,
                                           sSettingsName);
                
                Record target = targetTableSS.Table.Records[index];
                targetTableSS.Table.SelectedRecords.Clear();
                targetTableSS.Table.SelectedRecords.Add(target);
                // The same two-step move as elsewhere: 13 past the target, then the one-based
                // target position.
                targetTableSS.RecordNavigationBar.CurrentRecord = index + 14;
                targetTableSS.RecordNavigationBar.CurrentRecord = index + 1;
                targetTableSS.RecordNavigationControl.Refresh();
          	}
        }
        /// <summary>
        /// Jumps from the current journal row to the graph-notes record with the same date on the
        /// tab hosting a DynamogramControl. On a hit, the note row is selected and its graphs are
        /// loaded; on a miss, the handler returns without changing tabs.
        /// </summary>
        private void MoveToGraphNotesToolStripMenuItem_Click(object sender, EventArgs e)
        {
        	TabControlAdvEx    tabMain = MainTabControlExt;
       		if (tabMain == null) return;
          
            TabPageAdv tabPage = (TabPageAdv)(tabMain.TabPages[1]);
            
            if (tabPage.Controls[0] is JournalControl)
            {
                GridGroupingControl targetTable = (tabPage.Controls[0] as JournalControl).GroupingGrid;
                
                GridCurrentCell curr = targetTable.TableControl.CurrentCell;

                for (int i = 0; i < tabMain.TabPages.Count; i++)
                {
                    TabPageAdv tabPageDM = (TabPageAdv)(tabMain.TabPages[i]);

                    if (tabPageDM.Controls[0] is DynamogramControl)
					{
                        Record record = targetTable.Table.FilteredRecords[curr.RowIndex - 4];
                        string column0 = targetTable.TableDescriptor.Columns[1].HeaderText;
                        DateTime d = Convert.ToDateTime(record[column0]);

                        //выбрать закладку DynamogramControl
                        DynamogramControl dmCtrl = (tabPageDM.Controls[0] as DynamogramControl);
                        GridGroupingControl targetNotesTable = dmCtrl.GroupingControl;
                        DataView dv = targetNotesTable.DataSource as DataView;
                        string sortColumn = dv.Table.Columns[1].ColumnName;
                        dv.Sort = sortColumn;
                        // An exact date match in the notes view, sorted by its second column, is
                        // required.
                        int index = dv.Find(d);

                        if (index != -1)
						{
                            // перейти к дате в "Дополнении к графику"
                            tabMain.SelectedIndex = i;
                            Record target = targetNotesTable.Table.Records[index];
                            targetNotesTable.Table.SelectedRecords.Clear();
                            targetNotesTable.Table.SelectedRecords.Add(target);
                            //загружаем графики
                            dmCtrl.LoadGraphNotesForSelectedRow();
						}
                        else
                        {
							// Returning here ends the scan, so later DynamogramControl tabs are
							// not tried.
							return;
                        }
                    }
                }
          	}
        }
        /// <summary>
        /// Обработчик события двойного клика по таблице нагружений с перескоком на выбранное нагружение в закладках
        /// </summary>
        private void TableControl_CurrentCellControlDoubleClick(object sender, ControlEventArgs e)
        {
            // The three jumps run one after another with null arguments; each succeeds or returns
            // on its own. Each success sets the active tab, so the last one that succeeds wins:
            // with matches everywhere, the graph-notes tab ends up shown.
            MoveToLaunchesToolStripMenuItem_Click(null, null);
            MoveToFastTrendsToolStripMenuItem_Click(null, null);
            MoveToGraphNotesToolStripMenuItem_Click(null, null);
        }   
        /// <summary>
        /// Обработчик события двойного клика по таблице пусков-остановов с перескоком на выбранную запись в журнале
        /// </summary>
        private void startsStopsTableControl_CurrentCellControlDoubleClick(object sender, ControlEventArgs e)
        {
            // Double-clicking a starts/stops row uses the same path as the menu command that jumps
            // to the journal.
            MoveToJournalFromStartsStopsToolStripMenuItem_Click_Click(null, null);
        }
    }
    }
