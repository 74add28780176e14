/*
 * Tears down the content of the main tab control and handles menu commands that open export
 * dialogs and save user settings. ClearMemory_IxnomexARH walks the tab pages, asks each hosted
 * control to release its data, disposes it, empties the DataTable behind each grid, then forces
 * garbage collection. The export handlers read the ProjectBlock kept in the main tab control's Tag
 * and take grids from its pages, so they rely on pages that already hold the expected controls.
 * The settings handlers write to Properties.Settings.Default and save at once.
 */
using System;
using System.Windows.Forms;

namespace InfoPortalEX2
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Releases the content of every tab page from index 1 onward; page 0 is never visited. For
        /// each page only Controls[0] decides which branch runs, and the page's control collection
        /// is emptied afterwards. With four pages, j takes 1, 2 and 3.
        /// </summary>
        private void ClearMemory_IxnomexARH()
        {
            brasavel.CustomGUIComponent.TabControlAdvEx tbPFormu = this.MainTabControlExt;

            // Drops the reference to the project block that the export handlers cast from Tag.
            tbPFormu.Tag = null;

            if (tbPFormu.TabPages.Count > 0)
            for (int j = 1; j < tbPFormu.TabPages.Count; j++)
            {
                Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAdv2 = tbPFormu.TabPages[j];

                // Custom controls get ClearControlMemory before Dispose, so their own data is
                // released while the control still exists.
                if (tabPageAdv2.Controls[0] is brasavel.JournalControl)
                {
                    brasavel.JournalControl jcontrol = tabPageAdv2.Controls[0] as brasavel.JournalControl;
                    jcontrol.ClearControlMemory();
                    jcontrol.Dispose();
                    jcontrol = null;
                    tabPageAdv2.Controls.Clear();
                }
                else if (tabPageAdv2.Controls[0] is brasavel.SettingsGridControl.SettingsControl)
                {
                    brasavel.SettingsGridControl.SettingsControl settcontrol = tabPageAdv2.Controls[0] as brasavel.SettingsGridControl.SettingsControl;
                    settcontrol.ClearControlMemory();
                    settcontrol.Dispose();
                    settcontrol = null;
                    tabPageAdv2.Controls.Clear();
                }
                else if (tabPageAdv2.Controls[0] is brasavel.ParametersGridControl.ParametersControl)
                {
                    brasavel.ParametersGridControl.ParametersControl paramscontrol = tabPageAdv2.Controls[0] as brasavel.ParametersGridControl.ParametersControl;
                    paramscontrol.ClearControlMemory();
                    paramscontrol.Dispose();
                    paramscontrol = null;
                    tabPageAdv2.Controls.Clear();
                }
  
                else if (tabPageAdv2.Controls[0] is brasavel.LaunchesControl)
                {
                    brasavel.LaunchesControl launchescontrol = tabPageAdv2.Controls[0] as brasavel.LaunchesControl;
                    launchescontrol.ClearControlMemory();
                    launchescontrol.Dispose();
                    launchescontrol = null;
                    tabPageAdv2.Controls.Clear();
                }
  
                else if (tabPageAdv2.Controls[0] is Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl)
                {                
                    Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl gridGroupingControl14 = (Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl)tabPageAdv2.Controls[0];
                    // The DataView is held in a local before DataSource is set to null, so its
                    // Table can still be emptied after the grid is disposed; the cast requires the
                    // grid to be bound to a DataView.
                    System.Data.DataView dv = (System.Data.DataView)gridGroupingControl14.DataSource;
                    gridGroupingControl14.DataSource = null;
                    gridGroupingControl14.Dispose();
                    gridGroupingControl14 = null;
                    dv.Table.Clear();
                    dv = null;
                    tabPageAdv2.Controls.Clear();              
                }
  
                else if (tabPageAdv2.Controls[0] is brasavel.ZGraph)
                {
                    brasavel.ZGraph ag = (brasavel.ZGraph)tabPageAdv2.Controls[0];
                    ag.ClearControlMemory();
                    ag.Dispose();
                    ag = null;
                    tabPageAdv2.Controls.Clear();
                }
  
                else if (tabPageAdv2.Controls.Count > 0)
                {
                    if (tabPageAdv2.Controls[0] is brasavel.CustomGUIComponent.TabControlAdvEx)
                    {
                        brasavel.CustomGUIComponent.TabControlAdvEx tcur = (brasavel.CustomGUIComponent.TabControlAdvEx)tabPageAdv2.Controls[0];
                        foreach (Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAdv3 in tcur.TabPages)
                        {
                            // Nested grid pages are handled the same way as top-level grid pages:
                            // detach the DataView, dispose the grid, clear the table, empty the
                            // page.
                            if (tabPageAdv3.Controls.Count > 0 && tabPageAdv3.Controls[0] is Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl)
                            {
                                
                                Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl gridGroupingControl14 = (Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl)tabPageAdv3.Controls[0];
                                System.Data.DataView dv = (System.Data.DataView)gridGroupingControl14.DataSource;
                                gridGroupingControl14.DataSource = null;
                                gridGroupingControl14.Dispose();
                                gridGroupingControl14 = null;
                                dv.Table.Clear();
                                dv = null;
                                tabPageAdv3.Controls.Clear();
                                
                            }
                            else
                            {
                                // For a CounterControl only its day-counter grid is unbound and
                                // its table emptied; the CounterControl and that grid are not
                                // disposed here.
                                foreach (Object oo in tabPageAdv3.Controls)
                                {
                                    if (oo is brasavel.CounterControl)
                                    {
                                        brasavel.CounterControl cc = (brasavel.CounterControl)oo;
                                        Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl gridGroupingControl14 = cc.GroupingGridDayCounters;
                                        System.Data.DataView dv = (System.Data.DataView)gridGroupingControl14.DataSource;
                                        gridGroupingControl14.DataSource = null;
                                        gridGroupingControl14 = null;
                                        dv.Table.Clear();
                                        dv = null;
                                        tabPageAdv3.Controls.Clear();

                                    }            
                                }
                            }
                        }
                        // Nested pages are removed only after their grids and counters have been
                        // handled above.
                        tcur.TabPages.Clear();
                        tcur = null;
                    }
                }
            }            
            
            // Two full collections with a 200 ms pause between them; objects that have finalizers
            // survive the first collection, and the second one can reclaim them once their
            // finalizers have run.
            System.GC.Collect();
            System.Threading.Thread.Sleep(200);
            System.GC.Collect();
        }        
        


        #region Диспетчер экспорта ОИС/Дан

        /// <summary>
        /// Opens the OIS export dialog for the journal grid on page 1. It needs at least two pages;
        /// if page 1's first control is not a JournalControl, nothing is shown.
        /// </summary>
        private void tsmiExportToOIS_Click(object sender, EventArgs e)
        {

            brasavel.CustomGUIComponent.TabControlAdvEx tbPFormu = this.MainTabControlExt;
            if (tbPFormu == null) return;

            // Read before the page check, so the dialog gets whatever project block the last load
            // stored in Tag.
            image.ProjectBlock pBlock = (image.ProjectBlock)tbPFormu.Tag;

            Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAdv2 = tbPFormu.TabPages[1];

            if (tabPageAdv2.Controls[0] is brasavel.JournalControl)
            {
                Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl gridGroupingControl14 = (tabPageAdv2.Controls[0] as brasavel.JournalControl).GroupingGrid;

                // The grid, the project block and the static ArhiveInfo are passed together; the
                // dialog reads its data from them.
                ExportToOISWindow.ExportToOISForm exportForm = new ExportToOISWindow.ExportToOISForm(
                        gridGroupingControl14,
                    pBlock,
                        brasavel.IxnomexEHFParserWrapper.IxnomexEHFImage.ArhiveInfo
                    );
                exportForm.StartPosition = FormStartPosition.CenterParent;
                // ShowDialog blocks until the dialog closes, and a form shown modally is not
                // disposed on close, hence the explicit Dispose.
                exportForm.ShowDialog();
                exportForm.Dispose();
            }

        }


        /// <summary>
        /// Same flow as the OIS handler, but opens the DAN export dialog for the journal grid on
        /// page 1.
        /// </summary>
        private void tsmiExportToDAN_Click(object sender, EventArgs e)
        {

            brasavel.CustomGUIComponent.TabControlAdvEx tbPFormu = this.MainTabControlExt;
            if (tbPFormu == null) return;

            image.ProjectBlock pBlock = (image.ProjectBlock)tbPFormu.Tag;

            Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAdv2 = tbPFormu.TabPages[1];

            if (tabPageAdv2.Controls[0] is brasavel.JournalControl)
            {
                Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl gridGroupingControl14 = (tabPageAdv2.Controls[0] as brasavel.JournalControl).GroupingGrid;

                ExportToDanWindow.ExportToDanForm exportForm = new ExportToDanWindow.ExportToDanForm(
                        gridGroupingControl14,
                    pBlock,
                        brasavel.IxnomexEHFParserWrapper.IxnomexEHFImage.ArhiveInfo
                    );
                exportForm.StartPosition = FormStartPosition.CenterParent;
                exportForm.ShowDialog();
                exportForm.Dispose();
            }

        }


        /// <summary>
        /// Opens the OIS export test form modally, with no parent centring and no Dispose after it
        /// closes.
        /// </summary>
        private void TestExportToOISToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExportToOISWindow.OisExportTestForm sForm = new ExportToOISWindow.OisExportTestForm();
            sForm.ShowDialog();
        }



        /// <summary>
        /// Flips the checked state of tsmiShowOrionDebugInfo and stores the matching IsDebugMode
        /// value, saving in either case so the choice survives a restart.
        /// </summary>
        private void IsDebugModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!tsmiShowOrionDebugInfo.Checked)
            {
                tsmiShowOrionDebugInfo.Checked = true;
                Properties.Settings.Default.IsDebugMode = true;
                Properties.Settings.Default.Save();
            }
            else if (tsmiShowOrionDebugInfo.Checked)
            {
                tsmiShowOrionDebugInfo.Checked = false;
                Properties.Settings.Default.IsDebugMode = false;
                Properties.Settings.Default.Save();
            }

        }

        private void tsmiSetRussianLanguage_Click(object sender, EventArgs e)
        {
            // Only stores and saves the culture name; nothing in this handler changes the culture
            // of the running interface.
            Properties.Settings.Default.Language = "ru-RU";
            Properties.Settings.Default.Save();
        }

        private void tsmiSetEnglishLanguage_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.Language = "en-GB";
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Gathers grids for the Excel wizard from all pages, page 0 included. It takes top-level
        /// grids whose Tag text does not contain "апуски", plus grids on nested pages whose tab
        /// text contains "Потребление активной энергии".
        /// </summary>
        private void tsbExportToExcelEnergy_Click(object sender, EventArgs e)
        {
            System.Collections.Generic.List<Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl> selectedGrids = new System.Collections.Generic.List<Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl>();
            brasavel.CustomGUIComponent.TabControlAdvEx tbPFormu = this.MainTabControlExt;
            #region Отдельные таблицы для экспорта

            System.Collections.Generic.List<System.Data.DataTable> tableList = new System.Collections.Generic.List<System.Data.DataTable>();
            #endregion
            image.ProjectBlock pBlock = (image.ProjectBlock)tbPFormu.Tag;

            foreach (Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAdv2 in tbPFormu.TabPages)
            {
                // Only the first control of each page is examined; grids placed later in a page's
                // Controls are ignored.
                if (tabPageAdv2.Controls[0] is Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl)
                {
                         
                    Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl gridGroupingControl14 = (Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl)tabPageAdv2.Controls[0];
                    // string.Contains is ordinal and case-sensitive, so a grid is skipped when the
                    // substring appears anywhere in its Tag text.
                    if (!gridGroupingControl14.Tag.ToString().Contains("апуски"))
                    {
                        selectedGrids.Add(gridGroupingControl14);
                    }
                }

                // Runs independently of the grid check above; since Controls[0] has a single type,
                // a page matches at most one of the two.
                if (tabPageAdv2.Controls[0] is brasavel.CustomGUIComponent.TabControlAdvEx)
                {
                    brasavel.CustomGUIComponent.TabControlAdvEx TAB_VCount = (brasavel.CustomGUIComponent.TabControlAdvEx)tabPageAdv2.Controls[0];
                    foreach (Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAdv3 in TAB_VCount.TabPages)
                    {

#region Таблицы электроэнергия

                        // Count is checked first so a nested page with no controls is skipped
                        // instead of indexing into an empty collection.
                        if (tabPageAdv3.Controls.Count>0 && tabPageAdv3.Controls[0] is Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl && tabPageAdv3.Text.Contains("Потребление активной энергии"))
                            {
                                Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl gridGroupingControl14 = (Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl)tabPageAdv3.Controls[0];
                                selectedGrids.Add(gridGroupingControl14);

                            }

#endregion

      
                    }


                }//end if (tabPageAdv2.Controls[0] is brasavel.CustomGUIComponent.TabControlAdvEx)

            }//end foreach

            // The user's saved Excel folder is passed to the wizard along with the grids and the
            // project block.
            string userSavedDirect = Properties.Settings.Default.FolderSavedExcel;

            ExcelWizardForm sForm = new ExcelWizardForm(selectedGrids, pBlock, brasavel.IxnomexEHFParserWrapper.IxnomexEHFImage.ArhiveInfo, userSavedDirect);
            sForm.ShowDialog();

            // Only the list is emptied once the wizard closes; the grids stay owned by their tab
            // pages.
            selectedGrids.Clear();


        }

        #endregion

        /// <summary>
        /// Disposes the designer's components container only when called with disposing true, then
        /// lets the base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

   }

}
