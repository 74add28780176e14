/*
 * A WinForms user control that shows a Syncfusion grouping grid bound to a DataView. The
 * constructor binds the view and applies one of two grid setups chosen by ControlMode, hooking the
 * matching column-resize handler. Saving settings works from the grid's DataTable:
 * SaveSettingsToFile_SET rereads the project block file, and GetChangedSettingsBlock rebuilds that
 * file's settings block from the engineering values in the grid's rows. The new text goes to a
 * file picked in a save dialog. Archive info is saved through IxnomexEHFImage instead. The
 * VersionList setter keeps the version combo box in step with its list.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.GridHelperClasses;
using Syncfusion.Collections;
 
using Parser;
using brasavel.CustomFilterDialogControl;

namespace brasavel.ParametersGridControl
{
    public partial class ParametersControl : UserControl
    {
        private image.ProjectBlock _projectBlock = new image.ProjectBlock();
        private bool _isEditMode = false;

        public GridGroupingControl GroupingGrid { get { return _gridGroupingControl; } }
        public image.ProjectBlock ProjectBlock { get { return _projectBlock; } set { _projectBlock = value; } }
        public bool IsEditMode { get { return _isEditMode; } set { _isEditMode = value; } }
        /// <summary>
        /// Assigning this field directly does not refresh the combo box; only the VersionList
        /// setter does.
        /// </summary>
        public List<string> versionList = new List<string>();

        public List<string> VersionList 
        {
            get { return versionList; } 
            // Replaces the combo box items and selects the first one. An empty list makes
            // SelectedIndex = 0 throw ArgumentOutOfRangeException, and a null value throws when
            // ToArray is called.
            set 
            { 
                versionList = value;
                VersionComboBox.Items.Clear();
                VersionComboBox.Items.AddRange(versionList.ToArray());
                VersionComboBox.SelectedIndex = 0;

            } 
        }

        /// <summary>
        /// dataView must be non-null because its Table name is read and stored in the grid's Tag. A
        /// mode other than the two handled leaves the grid unbound and unstyled.
        /// </summary>
        public ParametersControl(ControlMode controlMode, DataView dataView, image.ProjectBlock projectBlock)
        {
            InitializeComponent();

            // The data source is bound before the setup method runs, because that setup indexes
            // TableDescriptor columns that exist only once the grid has a source.
            if (controlMode == ControlMode.IXNOMEX_ARH)
            {
                _gridGroupingControl.DataSource = dataView;
                _gridGroupingControl.Tag = dataView.Table.TableName;
                
                InitGroupingGrid_IxnomexARH();
               
                _gridGroupingControl.TableControlResizingColumns += new GridTableControlResizingColumnsEventHandler(IxnomexParametersGridHandlers.GridGroupingControl_TableControlResizingColumns);

            }

            if (controlMode == ControlMode.IXNOMEX_EHF)
            {
                _gridGroupingControl.DataSource = dataView;
                _gridGroupingControl.Tag = dataView.Table.TableName;

                InitGroupingGrid_IxnomexEHF();

                _gridGroupingControl.TableControlResizingColumns += new GridTableControlResizingColumnsEventHandler(IxnomexEHFParametersGridHandlers.GridGroupingControl_TableControlResizingColumns);

            }
        }

        #region helper methods

        /// <summary>
        /// Requires pBlock.FileName to hold at least two blocks; block 1 is the settings block,
        /// decoded into 16-bit words. Fewer than two words returns an empty string. Otherwise each
        /// word keeps its file value unless a ValueSetting re-encodes it from the grid text. The
        /// words are returned as four lowercase hex digits each, so words 0x001A and 0x0200 give
        /// "001a0200".
        /// </summary>
        private string GetChangedSettingsBlock(image.ProjectBlock pBlock)
        {
            string saveFileDirectory = pBlock.FileName;
            
            Stream stream = File.OpenRead(saveFileDirectory);
            List<string> bloks;
            try { bloks = image.ImageTools.ReadBloks(stream); }
            finally { stream.Close(); }

            List<ushort> lstUShorts = image.ImageTools.str2ushorts(bloks[1]);
            if (lstUShorts!=null && lstUShorts.Count > 1)
            {
                List<ushort> lstUShorts_init = image.ImageTools.str2ushorts(bloks[1]);
                
                List<ushort> lstUShorts_old = new List<ushort>();
                List<string> tempList = new List<string>();

                // One text slot per settings word. Slots with no matching grid row keep "-", and
                // that placeholder is what DeconvertFormat receives for them.
                for (int i = 0; i < lstUShorts.Count; i++)
                {
                    tempList.Add("-");
                    lstUShorts_old.Add(0);
                }


                // Grid column 0 holds the word position and column 2 the engineering value as
                // text. A position at or beyond the word count throws ArgumentOutOfRangeException.
                DataTable dataTable = ((DataView)_gridGroupingControl.DataSource).Table;
                for (int cur_i = 0; cur_i < dataTable.Rows.Count; cur_i++)
                {
                    DataRow row = dataTable.Rows[cur_i];
                    int pos = Convert.ToInt32(row[0]);

                    tempList[pos] = row[2].ToString();
                }

                // Each ValueSetting converts the text at its Position back into one to five words.
                // Those words overwrite the file words starting at Position. For example, a row
                // with position 3 and text "12.5" whose conversion yields two words replaces words
                // 3 and 4.
                for (int i = 0; i < pBlock.Beus.Settings.ValueSettings.Count; i++)
                {
                    ValueSetting vs = pBlock.Beus.Settings.ValueSettings[i];

                    string str_in_engineering_value = tempList[vs.Position];
                    List<ushort> lstUShorts_newval = image.ImageTools.DeconvertFormat(pBlock.Beus, vs.EnumID, vs.FormatID, vs.Position, str_in_engineering_value);

                    // An empty result, or one longer than five words, leaves the words read from
                    // the file unchanged.
                    if (lstUShorts_newval.Count > 0)
                    {
                        if (lstUShorts_newval.Count == 1)
                        {
                            lstUShorts_old[vs.Position] = lstUShorts_newval[0];
                            System.Diagnostics.Debug.WriteLine("1 WORD   OLD:\t\t Position: " + vs.Position.ToString());
                            lstUShorts[vs.Position] = lstUShorts_newval[0];
                        }
                        else if (lstUShorts_newval.Count == 2)
                        {
                            lstUShorts_old[vs.Position] = lstUShorts_newval[0];
                            lstUShorts_old[vs.Position + 1] = lstUShorts_newval[1];
                            System.Diagnostics.Debug.WriteLine("2 WORD   OLD:\t\t Position: " + vs.Position.ToString());

                            lstUShorts[vs.Position] = lstUShorts_newval[0];
                            lstUShorts[vs.Position + 1] = lstUShorts_newval[1];
                        }
                        else if (lstUShorts_newval.Count == 3)
                        {
                            lstUShorts_old[vs.Position] = lstUShorts_newval[0];
                            lstUShorts_old[vs.Position + 1] = lstUShorts_newval[1];
                            lstUShorts_old[vs.Position + 2] = lstUShorts_newval[2];
                            System.Diagnostics.Debug.WriteLine("3 WORD   OLD:\t\t Position: " + vs.Position.ToString());
                            lstUShorts[vs.Position] = lstUShorts_newval[0];
                            lstUShorts[vs.Position + 1] = lstUShorts_newval[1];
                            lstUShorts[vs.Position + 2] = lstUShorts_newval[2];
                        }
                        else if (lstUShorts_newval.Count == 4)
                        {
                            lstUShorts_old[vs.Position] = lstUShorts_newval[0];
                            lstUShorts_old[vs.Position + 1] = lstUShorts_newval[1];
                            lstUShorts_old[vs.Position + 1] = lstUShorts_newval[2];
                            lstUShorts_old[vs.Position + 1] = lstUShorts_newval[3];
                            System.Diagnostics.Debug.WriteLine("4 WORD   OLD:\t\t Position: " + vs.Position.ToString());
                            lstUShorts[vs.Position] = lstUShorts_newval[0];
                            lstUShorts[vs.Position + 1] = lstUShorts_newval[1];
                            lstUShorts[vs.Position + 2] = lstUShorts_newval[2];
                            lstUShorts[vs.Position + 3] = lstUShorts_newval[3];
                        }
                        else if (lstUShorts_newval.Count == 5)
                        {
                            lstUShorts_old[vs.Position] = lstUShorts_newval[0];
                            lstUShorts_old[vs.Position + 1] = lstUShorts_newval[1];
                            lstUShorts_old[vs.Position + 2] = lstUShorts_newval[2];
                            lstUShorts_old[vs.Position + 3] = lstUShorts_newval[3];
                            lstUShorts_old[vs.Position + 4] = lstUShorts_newval[4];
                            System.Diagnostics.Debug.WriteLine("5 WORD   OLD:\t\t Position: " + vs.Position.ToString());

                            lstUShorts[vs.Position] = lstUShorts_newval[0];
                            lstUShorts[vs.Position + 1] = lstUShorts_newval[1];
                            lstUShorts[vs.Position + 2] = lstUShorts_newval[2];
                            lstUShorts[vs.Position + 3] = lstUShorts_newval[3];
                            lstUShorts[vs.Position + 4] = lstUShorts_newval[4];
                        }
                    }
                }

                //сравнения изменить только при отладке для проверки!
                string tmp = "";
                StringBuilder sb2Hex = new StringBuilder();
                for (int tt = 0; tt < lstUShorts.Count; tt++)
                {
                    tmp += lstUShorts[tt].ToString("x4");

                    sb2Hex.Append(lstUShorts[tt].ToString("x4"));
                }

                return sb2Hex.ToString();
            }
            else
                {
                    return "";
                
                }
        }

        #endregion

        #region setup Grid

        /// <summary>
        /// Setup for EHF mode. Columns 0 to 2 are indexed directly, so the bound view needs at
        /// least three columns. GridEngineFactory.Factory is a static property, so this assignment
        /// applies process-wide rather than to this grid alone.
        /// </summary>
        private void InitGroupingGrid_IxnomexEHF()
        {
            GridEngineFactory.Factory = new Syncfusion.GridHelperClasses.AllowResizingIndividualRows();

            _gridGroupingControl.Dock = DockStyle.Fill;
            
            _gridGroupingControl.VerticalScrollTips = true;

            _gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            _gridGroupingControl.Appearance.RecordFieldCell.AutoSize = true;

            _gridGroupingControl.TableDescriptor.Columns[0].Width = 50;

            _gridGroupingControl.TableDescriptor.Columns[0].Appearance.AnyCell.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;

            _gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyCell.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            _gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";

            _gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyCell.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;

            #region STANDARD_SYNCFUSION_PROPERTY

            _gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            _gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            _gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";
            _gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;

            _gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = System.Drawing.Color.AliceBlue;

            _gridGroupingControl.TableOptions.ColumnHeaderRowHeight = 30;
            _gridGroupingControl.TableOptions.ColumnsMaxLengthStrategy = Syncfusion.Windows.Forms.Grid.Grouping.GridColumnsMaxLengthStrategy.Limit;

            for (int col = 0; col < _gridGroupingControl.TableDescriptor.Columns.Count; ++col)
            {
                GridColumnDescriptor col_desc = _gridGroupingControl.TableDescriptor.Columns[col];
                col_desc.AllowFilter = true;
            }

            _gridGroupingControl.OptimizeFilterPerformance = true;
            _gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            _gridGroupingControl.TableOptions.AllowDragColumns = true;
            _gridGroupingControl.TableOptions.AllowSortColumns = true;

            _gridGroupingControl.TableOptions.ListBoxSelectionMode = System.Windows.Forms.SelectionMode.One;

             _gridGroupingControl.TableOptions.AllowSelection = GridSelectionFlags.Any;
             _gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = Syncfusion.Windows.Forms.Grid.Grouping.GridListBoxSelectionColorOptions.EntireRecord;
             // Every cell is read-only, so the grid only displays and filters; values change only
             // through the data source.
             _gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;//ни одна ячейка не активна таблицы

            #endregion

            // The custom filter cell model is registered under "MyFilterCell" before the filter
            // bar's CellType names it, so the type name resolves to a registered model.
            CustomFilterCellModel cfcm = new CustomFilterCellModel(_gridGroupingControl.TableModel);
            cfcm.GroupingGrid = _gridGroupingControl;

            _gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", cfcm);
            _gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";

            FieldChooser fieldChooser = new FieldChooser(_gridGroupingControl);
            // Row heights are fitted last so they reflect the autosize settings applied above.
            _gridGroupingControl.TableModel.RowHeights.ResizeToFit(GridRangeInfo.Table());
        }
        /// <summary>
        /// Setup for ARH mode. It indexes column 3, so the view needs at least four columns. It
        /// also expects columns named "Position" and "Адрес\n ячейки", written exactly as here with
        /// the newline and space. Unlike EHF mode, it wraps and centres record text and turns on
        /// error display for the current cell.
        /// </summary>
        private void InitGroupingGrid_IxnomexARH()
        {
            GridEngineFactory.Factory = new Syncfusion.GridHelperClasses.AllowResizingIndividualRows();

            _gridGroupingControl.Dock = DockStyle.Fill;



            _gridGroupingControl.VerticalScrollTips = true;

            _gridGroupingControl.TableControl.CurrentCell.ShowErrorMessageBox = true;
            _gridGroupingControl.TableControl.CurrentCell.ShowErrorIcon = true;
            _gridGroupingControl.TableControl.CurrentCell.ValidationErrorText = string.Empty;

            _gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            _gridGroupingControl.Appearance.AnyRecordFieldCell.AutoSize = true;

            _gridGroupingControl.Appearance.RecordFieldCell.WrapText = true;
            _gridGroupingControl.Appearance.AnyRecordFieldCell.WrapText = true;
          
            _gridGroupingControl.Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;

            _gridGroupingControl.TableDescriptor.Columns[0].Width = 55;


            _gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;

            _gridGroupingControl.TableDescriptor.Columns[3].HeaderText = "Единицы измерения\n параметра";

            _gridGroupingControl.TableOptions.ColumnHeaderRowHeight = 35;

            _gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;//ни одна ячейка не активна таблицы
            // Position stays in the table and filters but is hidden from view.
            _gridGroupingControl.TableDescriptor.VisibleColumns.Remove("Position");

            _gridGroupingControl.TableOptions.ColumnsMaxLengthStrategy = Syncfusion.Windows.Forms.Grid.Grouping.GridColumnsMaxLengthStrategy.Limit;

            #region STANDARD_SYNCFUSION_PROPERTY

            _gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            _gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;
            _gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";
            _gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;

            _gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = System.Drawing.Color.AliceBlue;

            _gridGroupingControl.TableOptions.ListBoxSelectionMode = System.Windows.Forms.SelectionMode.One;
            _gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = Syncfusion.Windows.Forms.Grid.Grouping.GridListBoxSelectionColorOptions.EntireRecord;
            
            for (int col = 0; col < _gridGroupingControl.TableDescriptor.Columns.Count; ++col)
            {
                GridColumnDescriptor col_desc = _gridGroupingControl.TableDescriptor.Columns[col];
                col_desc.AllowFilter = true;
            }

            _gridGroupingControl.TableOptions.AllowMultiColumnSort = true;
            _gridGroupingControl.TableOptions.AllowDragColumns = true;
            _gridGroupingControl.TableOptions.AllowSortColumns = true;

            #endregion

            CustomFilterCellModel cfcm = new CustomFilterCellModel(_gridGroupingControl.TableModel);
            cfcm.GroupingGrid = _gridGroupingControl;

            _gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", cfcm);
            _gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";


            // The initial ascending sort uses the column's full name, including its embedded line
            // break.
            _gridGroupingControl.TableDescriptor.SortedColumns.Add("Адрес\n ячейки", ListSortDirection.Ascending);
            _gridGroupingControl.TableModel.RowHeights.ResizeToFit(GridRangeInfo.Table());
        }

        #endregion

        #region control service
        
        /// <summary>
        /// Acts only when the source is a DataView. Clear removes the rows from the underlying
        /// DataTable itself, so any other view of that table also becomes empty. The grid field is
        /// set to null, so GroupingGrid returns null afterwards, and the setup or save methods
        /// would throw. Call this last.
        /// </summary>
        public void ClearControlMemory()
        {
            if (_gridGroupingControl.DataSource is DataView)
            {
                DataView dataView = (DataView)_gridGroupingControl.DataSource;
                _gridGroupingControl.DataSource = null;
                _gridGroupingControl = null;
                dataView.Table.Clear();
                dataView = null;
            }
        }

        /// <summary>
        /// The two branches are independent: when both pBlock and aInfo are non-null, two save
        /// dialogs appear one after another. Cancelling a dialog writes nothing for that branch.
        /// </summary>
        public void SaveSettingsToFile_SET(string saveFileDirectory, image.ProjectBlock pBlock, IxnomexEHFParserWrapper.ARHIVE_INFO aInfo)
        {
            if (pBlock != null)
            {

                // Builds the suggested file name from the block header's Place, Node and Hole
                // values.
                string fileName = "Уставки М-е" + pBlock.ImHead.Place + " Куст" + pBlock.ImHead.Node + " Скв" + pBlock.ImHead.Hole + "(№)";

                System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();

                    saveFileDialog1.Filter = "(*.ARH)|*.ARH";
                    saveFileDialog1.FileName = fileName + ".ARH";


                // The block file is read here for block 0, and GetChangedSettingsBlock reads the
                // same file again for block 1, so it must still exist and be unchanged between the
                // two reads.
                Stream m_stream = File.OpenRead(pBlock.FileName);
                List<string> bloks;
                try { bloks = image.ImageTools.ReadBloks(m_stream); }
                finally { m_stream.Close(); }

                // Keeps block 0, puts the rebuilt settings after a colon, then writes "." for each
                // of the three following segments. Block 0 "A" with settings "001a0200" gives
                // "A:001a0200.:.:.:.".
                StringBuilder strBuild = new StringBuilder();
                string modef_settingsBlock = GetChangedSettingsBlock(pBlock);
                strBuild.Append(bloks[0]);
                strBuild.Append(":");
                strBuild.Append(modef_settingsBlock);
                strBuild.Append(".:");
                strBuild.Append(".:");
                strBuild.Append(".:.");

                saveFileDialog1.InitialDirectory = saveFileDirectory;

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // StreamWriter.Write(object) writes the builder's ToString text, using the
                    // writer's default UTF-8 encoding.
                    StreamWriter writer = new StreamWriter(saveFileDialog1.FileName);
                    writer.Write(strBuild);
                    writer.Close();
                }

            }

            if(aInfo!=null)
            {
                // Field, cluster and well are zero-padded to five digits, so Field 12 gives
                // "М-е00012".
                string fileName_2 = "М-е" + string.Format("{0:d5}", aInfo.Field) + " Куст" + string.Format("{0:d5}", aInfo.Cluster) + " скв" + string.Format("{0:d5}", aInfo.Well) + "(№)";

                System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();

                saveFileDialog1.Filter = "(*.esf)|*.esf";
                saveFileDialog1.FileName = fileName_2 + ".esf";


                saveFileDialog1.InitialDirectory = saveFileDirectory;

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // Only the chosen path is passed; the archive data itself is handled inside
                    // SaveFileSettingsFromArchive.
                    IxnomexEHFParserWrapper.IxnomexEHFImage.SaveFileSettingsFromArchive(saveFileDialog1.FileName, IntPtr.Zero);
                }
            }

        }

        #endregion
    }
}
