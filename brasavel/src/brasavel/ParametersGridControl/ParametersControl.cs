/*
 * Shows a device's parameter table in a filterable, sortable grouping grid and writes the settings
 * back to a file the user picks. The constructor binds the caller's DataView to the grid and only
 * then configures the columns, because the setup indexes columns that come from the bound table.
 * To save, the image file named by the ProjectBlock is split into blocks by ImageTools. Block 1 is
 * parsed into 16-bit words, and each setting's value from the grid's table is converted back into
 * words at that setting's position. The file is then written as the unchanged head block, the
 * rebuilt hex block and a fixed trailer. ClearControlMemory leaves the grid field null, so it must
 * be the last call made on the control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Parser;
using Syncfusion.GridHelperClasses;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using image;
using System.Diagnostics;

namespace brasavel.ParametersGridControl
{
    public partial class ParametersControl : UserControl
    {
        /// <summary>
        /// Shared helper for splitting an image stream into text blocks and converting between a
        /// block's text, its word list and a formatted parameter value.
        /// </summary>
        private ImageTools tools = new ImageTools();

        public GridGroupingControl GroupingGrid
        {
            get { return _gridGroupingControl; }
        }

        private bool _isEditMode = false;
        /// <summary>
        /// Starts as an empty ProjectBlock, so the getter returns null only if a caller assigns
        /// null.
        /// </summary>
        private ProjectBlock _projectBlock = new ProjectBlock();

        /// <summary>
        /// Параметры текущего блока вызывается из главной формы
        /// </summary>
        public ProjectBlock ProjectBlock
        {
            get { return _projectBlock; }
            set { _projectBlock = value; }
        }

        /// <summary>
        /// Свойство редактирования
        /// </summary>
        public bool IsEditMode
        {
            get { return _isEditMode; }
            set { _isEditMode = value; }
        }

        public List<string> versionList = new List<string>();
        public List<string> VersionList
        {
            get { return versionList; }
            set
            {
                versionList = value;
                // Items are cleared before the new list is added, so each assignment replaces what
                // is listed. For example, setting ["1","2"] and then ["3"] leaves one item, and
                // index 0 selects "3".
                VersionComboBox.Items.Clear();
                VersionComboBox.Items.AddRange(versionList.ToArray());
                if (VersionComboBox.Items.Count > 0)
                    VersionComboBox.SelectedIndex = 0;
            }
        }





        /// <summary>
        /// Both handled modes bind dataView, store its table name in Tag and apply their own grid
        /// setup and column-resize handler. For any other mode the grid stays unbound. In the two
        /// handled modes dataView must not be null, because its Table is dereferenced. BeginUpdate
        /// and EndUpdate batch all the setup into a single repaint.
        /// </summary>
        public ParametersControl(ControlMode controlMode, DataView dataView, ProjectBlock projectBlock)
        {
            InitializeComponent();
            _gridGroupingControl.BeginUpdate();
            if (controlMode == ControlMode.IXNOMEX_ARH)
            {
                _gridGroupingControl.DataSource = dataView;
                // Keeps the bound table's name with the grid, so code holding only the grid can
                // tell which table it shows.
                _gridGroupingControl.Tag = dataView.Table.TableName;
                InitGroupingGrid_IxnomexARH();
                _gridGroupingControl.TableControlResizingColumns += IxnomexParametersGridHandlers.GridGroupingControl_TableControlResizingColumns;
            }
            if (controlMode == ControlMode.IXNOMEX_EHF)
            {

                _gridGroupingControl.DataSource = dataView;
                _gridGroupingControl.Tag = dataView.Table.TableName;
                InitGroupingGrid_IxnomexEHF();
                _gridGroupingControl.TableControlResizingColumns += IxnomexEHFParametersGridHandlers.GridGroupingControl_TableControlResizingColumns;
            }
            _gridGroupingControl.EndUpdate(true);
        }

        /// <summary>
        /// Сохранение растановок из образа в файл настроек
        /// </summary>
        /// <param name="saveFileDirectory">Путь сохранения </param>
        /// <param name="pBlock">Образ</param>
        /// <param name="aInfo"></param>
        public void SaveSettingsToFile_SET(string saveFileDirectory, ProjectBlock pBlock, IxnomexEHFParserWrapper.ARHIVE_INFO aInfo)
        {
            //Сохранение образов
            if (pBlock != null)
            {
                // Suggested name built from the image head's Place, Node and Hole fields; the user
                // can still change it in the dialog.
                string fileName = "Уставки М-е" + pBlock.ImHead.Place + " Куст" + pBlock.ImHead.Node + " Скв" + pBlock.ImHead.Hole + "(№)";
                SaveFileDialog fDialog = new SaveFileDialog();
                fDialog.Filter = "(*.ARH)|*.ARH";
                fDialog.FileName = fileName + ".ARH";
                // If pBlock.FileName does not exist, File.OpenRead throws before any dialog
                // appears. Block 0 is the head, copied to the output unchanged.
                Stream imageFile = File.OpenRead(pBlock.FileName);
                List<string> ImgDataStrings;
                try { ImgDataStrings = tools.ReadBloks(imageFile); }
                finally { imageFile.Close(); }
                // The whole output is built before the dialog is shown. Its layout is head + ":" +
                // rebuilt block + ".:.:.:.", and an empty rebuilt block yields head + ":.:.:.:.".
                StringBuilder sData = new StringBuilder();
                string currentBlockString = GetChangedSettingsBlock(pBlock);
                sData.Append(ImgDataStrings[0]);//Головная чать образа
                sData.Append(":");
                sData.Append(currentBlockString);
                sData.Append(".:");
                sData.Append(".:");
                sData.Append(".:.");
                fDialog.InitialDirectory = saveFileDirectory;
                if (fDialog.ShowDialog() == DialogResult.OK)
                {
                    // StreamWriter(path) overwrites any existing file. On this framework Write
                    // receives the StringBuilder as an object and writes its ToString() text.
                    StreamWriter sWriter = new StreamWriter(fDialog.FileName);
                    sWriter.Write(sData);
                    sWriter.Close();
                }
            }
            // The two branches are independent, so when both pBlock and aInfo are given the user
            // sees two save dialogs in turn. The d5 format zero-pads each number to five digits:
            // Field 12, Cluster 3 and Well 101 give "М-е00012 Куст00003 скв00101(№).esf".
            if (aInfo != null)
            {
                string fileName = "М-е" + string.Format("{0:d5}", aInfo.Field) + " Куст" + string.Format("{0:d5}", aInfo.Cluster) + " скв" + string.Format("{0:d5}", aInfo.Well) + "(№)";
                SaveFileDialog fDialog = new SaveFileDialog();
                fDialog.Filter = "(*.esf)|*.esf";
                fDialog.FileName = fileName + ".esf";
                fDialog.InitialDirectory = saveFileDirectory;
                if (fDialog.ShowDialog() == DialogResult.OK)
                {
                    IxnomexEHFParserWrapper.IxnomexEHFImage eehImage = new IxnomexEHFParserWrapper.IxnomexEHFImage();
                    // Only the chosen path and IntPtr.Zero are passed, so this file's content
                    // comes from the wrapper and not from the edited grid.
                    eehImage.SaveFileSettingsFromArchive(fDialog.FileName, IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// Returns block 1 rebuilt as lowercase hex, four digits per word, with every setting's
        /// words replaced by the value converted from the grid. Returns "" when block 1 parses to
        /// null or to fewer than two words. The block is parsed twice on purpose: originalWords
        /// fixes the length, and imageBlockWords is the copy that gets modified.
        /// </summary>
        string GetChangedSettingsBlock(ProjectBlock pBlock)
        {
            Stream imageFile = File.OpenRead(pBlock.FileName);
            List<string> ImgDataStrings;
            try { ImgDataStrings = tools.ReadBloks(imageFile); }
            finally { imageFile.Close(); }
            List<ushort> originalWords = tools.str2ushorts(ImgDataStrings[1]);

            if (originalWords != null && originalWords.Count > 1)
            {
                List<ushort> imageBlockWords = tools.str2ushorts(ImgDataStrings[1]);
                List<ushort> wordsToChange = new List<ushort>();
                List<string> values = new List<string>();
                DataTable dtable;
                for (int i = 0; i < originalWords.Count; i++)
                {
                    // Each word position starts as the "-" placeholder, so a setting whose
                    // position has no grid row is converted from "-".
                    values.Add("-");
                    wordsToChange.Add((ushort)0);
                }
                // Reads the DataTable behind the view rather than the grid's visible records, so
                // rows hidden by grid filtering or moved by sorting still count.
                dtable = ((DataView)_gridGroupingControl.DataSource).Table;
                //Читаем грид
                for (int i = 0; i < dtable.Rows.Count; i++)
                {
                    DataRow dRow = dtable.Rows[i];
                    // Column 0 holds the word index and column 2 the value text. An index at or
                    // beyond the block's word count throws ArgumentOutOfRangeException.
                    int index = Convert.ToInt32(dRow[0]);
                    values[index] = dRow[2].ToString();
                }
                // Each setting's text is converted back into words by DeconvertFormat using the
                // setting's enum, format and position. The result is written into consecutive
                // words starting at Position; a result of zero words or more than five leaves the
                // block unchanged. Example: Position 10 with result [0x1234, 0x0001] sets words 10
                // and 11.
                for (int i = 0; i < pBlock.Beus.Settings.ValueSettings.Count; i++)
                {
                    ValueSetting el = pBlock.Beus.Settings.ValueSettings[i];


                    string value = values[el.Position];
                    List<ushort> words = tools.DeconvertFormat(pBlock.Beus, el.EnumID, el.FormatID, el.Position, value);
                    if (words.Count > 0)
                    {
                        if (words.Count == 1)
                        {
                            wordsToChange[el.Position] = words[0];
                            Debug.WriteLine("1 WORD   OLD:\t\t Index: " + el.Position);
                            // A multi-word result that runs past the end of the block throws
                            // ArgumentOutOfRangeException here or in the following branches.
                            imageBlockWords[el.Position] = words[0];
                        }
                        else
                          if (words.Count == 2)
                        {
                            wordsToChange[el.Position] = words[0];
                            wordsToChange[el.Position + 1] = words[1];

                            Debug.WriteLine("2 WORD   OLD:\t\t Index: " + el.Position);
                            imageBlockWords[el.Position] = words[0];
                            imageBlockWords[el.Position + 1] = words[1];

                        }
                        else
                            if (words.Count == 3)
                        {
                            wordsToChange[el.Position] = words[0];
                            wordsToChange[el.Position + 1] = words[1];
                            wordsToChange[el.Position + 2] = words[2];

                            Debug.WriteLine("3 WORD   OLD:\t\t Index: " + el.Position);
                            imageBlockWords[el.Position] = words[0];
                            imageBlockWords[el.Position + 1] = words[1];
                            imageBlockWords[el.Position + 2] = words[2];

                        }
                        else
                                if (words.Count == 4)
                        {
                            wordsToChange[el.Position] = words[0];
                            wordsToChange[el.Position + 1] = words[1];
                            wordsToChange[el.Position + 1] = words[2];
                            wordsToChange[el.Position + 1] = words[3];

                            Debug.WriteLine("4 WORD   OLD:\t\t Index: " + el.Position);
                            // Four words fill Position through Position+3 of the working copy.
                            imageBlockWords[el.Position] = words[0];
                            imageBlockWords[el.Position + 1] = words[1];
                            imageBlockWords[el.Position + 2] = words[2];
                            imageBlockWords[el.Position + 3] = words[3];


                        }
                        else
                                    if (words.Count == 5)
                        {
                            wordsToChange[el.Position] = words[0];
                            wordsToChange[el.Position + 1] = words[1];
                            wordsToChange[el.Position + 2] = words[2];
                            wordsToChange[el.Position + 3] = words[3];
                            wordsToChange[el.Position + 4] = words[4];

                            Debug.WriteLine("5 WORD   OLD:\t\t Index: " + el.Position);
                            // Five words fill Position through Position+4, the longest result this
                            // code handles.
                            imageBlockWords[el.Position] = words[0];
                            imageBlockWords[el.Position + 1] = words[1];
                            imageBlockWords[el.Position + 2] = words[2];
                            imageBlockWords[el.Position + 3] = words[3];
                            imageBlockWords[el.Position + 4] = words[4];

                        }

                    }
                }
                StringBuilder newBlock = new StringBuilder();
                // Both lists have the same length, so the output is always originalWords.Count × 4
                // characters. For example, word 0x00AB is written as "00ab".
                for (int i = 0; i < originalWords.Count; i++)
                {
                    newBlock.Append(imageBlockWords[i].ToString("x4"));
                }

                return newBlock.ToString();
            }
            return "";
        }


        /// <summary>
        /// Must run after DataSource is set, because columns 0 to 2 of the bound table are
        /// configured by position; a table with fewer than three columns throws.
        /// GridEngineFactory.Factory is static, so the row-resizing engine applies to grids created
        /// after this call, not only to this one.
        /// </summary>
        void InitGroupingGrid_IxnomexEHF()
        {

            GridEngineFactory.Factory = new AllowResizingIndividualRows();
            _gridGroupingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            _gridGroupingControl.VerticalScrollTips = true;

            _gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            _gridGroupingControl.Appearance.RecordFieldCell.AutoSize = true;


            _gridGroupingControl.TableDescriptor.Columns[0].Width = 50;
            _gridGroupingControl.TableDescriptor.Columns[0].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Center;


            _gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;
            // Cells in column 1 are shown as plain text.
            _gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.CellType = "System.String";
            _gridGroupingControl.TableDescriptor.Columns[2].Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Left;

            //настраиваем таблицу, устанавливая ее свойства
            _gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            _gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;      //включаем показ заголовков
            _gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";
            _gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;   //включаем показ фильтров
            _gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = System.Drawing.Color.AliceBlue; //устанавливаем цвет фона подсказки для фильтра
            _gridGroupingControl.TableOptions.ColumnHeaderRowHeight = 30;
            _gridGroupingControl.TableOptions.ColumnsMaxLengthStrategy = GridColumnsMaxLengthStrategy.CellContent;
            // Lets the user filter on every bound column from the filter bar.
            for (int i = 0; i < _gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                _gridGroupingControl.TableDescriptor.Columns[i].AllowFilter = true;
            }
            _gridGroupingControl.OptimizeFilterPerformance = true;

            _gridGroupingControl.TableOptions.AllowMultiColumnSort = true;  //разрешаем сортировку нескольких колонок одновременно
            _gridGroupingControl.TableOptions.AllowDragColumns = true;      //разрешаем перетаскивать колонку
            _gridGroupingControl.TableOptions.AllowSortColumns = true;      //разрешаем сортировать колонки
            _gridGroupingControl.TableOptions.ListBoxSelectionMode = SelectionMode.One;   //выделенный блок только один
            _gridGroupingControl.TableOptions.AllowSelection = GridSelectionFlags.Any;
            _gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.Default;

            // Makes every cell of the table read-only at the table level.
            _gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;


            // The custom cell model is registered under "MyFilterCell" before the filter bar's
            // CellType refers to that name, so filter bar cells are drawn by this model. The model
            // is given the grid it filters.
            var filterBarCellModel = new CustomFilterDialogControl.CustomFilterCellModel(_gridGroupingControl.TableModel);
            filterBarCellModel.GroupingGrid = this._gridGroupingControl;
            _gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", filterBarCellModel);
            _gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";

            // The constructor attaches the column chooser to the grid, so the instance does not
            // need to be kept.
            new FieldChooser(_gridGroupingControl);

            //Подгоняем высоту колонок для отображения всех надписей
            _gridGroupingControl.TableModel.RowHeights.ResizeToFit(GridRangeInfo.Rows(1, Math.Min(200, _gridGroupingControl.Table.Records.Count)));
        }

        /// <summary>
        /// Expects at least four columns, among them the cell address column, used for sorting; a
        /// column named "Index", where there is one, is hidden.
        /// </summary>
        void InitGroupingGrid_IxnomexARH()
        {


            GridEngineFactory.Factory = new AllowResizingIndividualRows();
            _gridGroupingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            _gridGroupingControl.VerticalScrollTips = true;
            // The current cell reports validation errors with both a message box and an icon,
            // using empty error text.
            _gridGroupingControl.TableControl.CurrentCell.ShowErrorMessageBox = true;
            _gridGroupingControl.TableControl.CurrentCell.ShowErrorIcon = true;
            _gridGroupingControl.TableControl.CurrentCell.ValidationErrorText = string.Empty;

            _gridGroupingControl.Appearance.ColumnHeaderCell.AutoSize = true;
            _gridGroupingControl.Appearance.AnyRecordFieldCell.AutoSize = true;

            // Text wrapping works with the line break in the column 3 header and with AutoSize, so
            // long values grow the row height instead of being cut off.
            _gridGroupingControl.Appearance.RecordFieldCell.WrapText = true;
            _gridGroupingControl.Appearance.AnyRecordFieldCell.WrapText = true;

            _gridGroupingControl.Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;

            _gridGroupingControl.TableDescriptor.Columns[0].Width = 55;
            _gridGroupingControl.TableDescriptor.Columns[1].Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Left;
            _gridGroupingControl.TableDescriptor.Columns[3].HeaderText = "Единицы измерения\n параметра";

            // Устанавливаем высоту заголовка
            _gridGroupingControl.TableOptions.ColumnHeaderRowHeight = 35;
            _gridGroupingControl.Table.Appearance.AnyCell.ReadOnly = true;
            // Hides the column only in the view. GetChangedSettingsBlock reads column 0 of the
            // table by position, so it is not affected.
            _gridGroupingControl.TableDescriptor.VisibleColumns.Remove("Index");// Не отображается 

            //Подгон размера колонок
            _gridGroupingControl.TableOptions.ColumnsMaxLengthStrategy = GridColumnsMaxLengthStrategy.CellContent; //Подстройка по размеру ячейки


            //настраиваем таблицу, устанавливая ее свойства
            _gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;

            _gridGroupingControl.TopLevelGroupOptions.ShowCaption = true;      //включаем показ заголовков
            _gridGroupingControl.TopLevelGroupOptions.CaptionText = "-";
            _gridGroupingControl.TopLevelGroupOptions.ShowFilterBar = true;   //включаем показ фильтров
            _gridGroupingControl.TableDescriptor.Appearance.FilterBarCell.BackColor = System.Drawing.Color.AliceBlue; //устанавливаем цвет фона подсказки для фильтра

            _gridGroupingControl.TableOptions.ListBoxSelectionMode = SelectionMode.One;   //выделенный блок только один
            _gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.Default;
            for (int i = 0; i < _gridGroupingControl.TableDescriptor.Columns.Count; i++)
            {
                _gridGroupingControl.TableDescriptor.Columns[i].AllowFilter = true;
            }

            _gridGroupingControl.TableOptions.AllowMultiColumnSort = true;  //разрешаем сортировку нескольких колонок одновременно
            _gridGroupingControl.TableOptions.AllowDragColumns = true;      //разрешаем перетаскивать колонку
            _gridGroupingControl.TableOptions.AllowSortColumns = true;      //разрешаем сортировать колонки


            var filterBarCellModel = new CustomFilterDialogControl.CustomFilterCellModel(_gridGroupingControl.TableModel);
            filterBarCellModel.GroupingGrid = this._gridGroupingControl;
            _gridGroupingControl.TableModel.CellModels.Add("MyFilterCell", filterBarCellModel);
            _gridGroupingControl.Appearance.FilterBarCell.CellType = "MyFilterCell";
            // Rows are ordered by cell address, ascending.
            _gridGroupingControl.TableDescriptor.SortedColumns.Add(LocalizationStringsResources.FileImageStrings.ColumnName_CellAddress, ListSortDirection.Ascending);

            //Подгоняем высоту строк для отображения всех надписей
            _gridGroupingControl.TableModel.RowHeights.ResizeToFit(GridRangeInfo.Table());
        }

        /// <summary>
        /// Очистка ресурсов
        /// </summary>
        public void ClearControlMemory()
        {
            // Runs only when the grid is bound to a DataView. It unbinds the grid, drops the grid
            // reference and empties the shared DataTable, so any other view over that table also
            // becomes empty. A second call, or any later use of the grid, throws
            // NullReferenceException.
            if (this._gridGroupingControl.DataSource is DataView)
            {
                DataView dv = (DataView)this._gridGroupingControl.DataSource;
                _gridGroupingControl.DataSource = null;
                _gridGroupingControl = null;
                dv.Table.Clear();

            }
        }
    }
}
