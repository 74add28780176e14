/*
 * Exports a list of Syncfusion grouping grids to an .xlsx file through an
 * ADVGroupingGridExcelConverterBGW worker. The constructor fills both date lists from the second
 * column of the first grid's filtered records. It also proposes a file path built from either the
 * project block or the archive info. The start button can put a date range filter on the first
 * grid, then hands the grids to the worker and starts it. Progress and completion events drive the
 * progress bar, and the completion handler saves the file, clears the filter and re-enables the
 * start button.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using brasavel;
using image;

namespace InfoPortalEX2
{

    public class ExcelWizardForm : Form
    {
        #region Members
       
        /// <summary>
        /// One worker is reused for every export from this form; its two events are wired once in
        /// the constructor, so repeated exports add no extra handlers.
        /// </summary>
        private ADVGroupingGridExcelConverterBGW bgwExpExcel = new ADVGroupingGridExcelConverterBGW();

        /// <summary>
        /// Hold the labels chosen in the combo boxes when export starts; they become the bounds of
        /// the date filter.
        /// </summary>
        private string _startDateTime = string.Empty;
        private string _endDateTime = string.Empty;
        /// <summary>Полный путь до сохраняемого файла Excel</summary>
        private string _saveFilePath = string.Empty;
        /// <summary>Аттрибут экспорта</summary>
        private bool _exportResult = false;


        /// <summary>
        /// Whether _projectBlock or _orionInfo is null decides the file name; both are also passed
        /// unchanged to the worker.
        /// </summary>
        private ProjectBlock _projectBlock;
        private brasavel.IxnomexEHFParserWrapper.ARHIVE_INFO _orionInfo;

        /// <summary>
        /// The first grid supplies the date list and is the only grid that gets the date filter.
        /// </summary>
        private List<GridGroupingControl> _gridsList;
        /// <summary>
        /// Proposed output folder, also passed to the worker; if it does not exist, the application
        /// startup folder is proposed instead.
        /// </summary>
        private string _directoryPath;
        #endregion

        #region Conctructor
        /// <param name="gridsList">Список таблиц грид контролов</param>
        /// <param name="directoryPath">Путь до каталога с файлами</param>
        public ExcelWizardForm(List<GridGroupingControl> gridsList, ProjectBlock projectBlock, brasavel.IxnomexEHFParserWrapper.ARHIVE_INFO orionInfo, string directoryPath)
        {
            // Must run first, because every later step touches the controls it creates.
            InitializeComponent();

            _projectBlock = projectBlock;
            _orionInfo = orionInfo;

            _gridsList = gridsList;
            _directoryPath = directoryPath;

            // Needs at least one grid in _gridsList; with none, indexing the first grid throws.
            InitDateTimeComboBox();

            #region Обработчики событий

            bgwExpExcel.ExportCompleted += new ADVGroupingGridExcelConverterBGW.ExportCompletedEventHandler(_bgwExportToExcel_RunWorkerCompleted);
            bgwExpExcel.ExportProgressChanged += new ADVGroupingGridExcelConverterBGW.ExportProgressChangedEventHandler(_bgwExportToExcel_ProgressChanged);

            #endregion

            #region Путь сохранения файла Excel

            string _excelFileName = string.Empty;

            // Header fields come from the project block only when there is no archive info, and
            // from the archive info only when there is no project block; with both or neither the
            // fixed default name is used. For example Place A, Node 3, Hole 12 and SerialNum 7
            // give "М-еA Куст3 Скв12 СУ№7.xlsx".
            if (_projectBlock != null && _orionInfo == null)
            {
                _excelFileName = "М-е" + _projectBlock.ImHead.Place +
                                         " Куст" + _projectBlock.ImHead.Node +
                                         " Скв" + _projectBlock.ImHead.Hole +
                                         " СУ№" + _projectBlock.ImHead.SerialNum.ToString() +
                                         ".xlsx";
            }
            else if (_projectBlock == null && _orionInfo != null)
            {
                _excelFileName = "М-е" + _orionInfo.Field +
                                         " Куст" + _orionInfo.Cluster +
                                         " Скв" + _orionInfo.Well +
                                         " СУ№" + _orionInfo.SerialNumberSU +
                                         ".xlsx";
            }
            else
            {
                _excelFileName = "defaultName.xlsx";
            }
            //---------

            if(System.IO.Directory.Exists(_directoryPath))
            {
                _saveFilePath = System.IO.Path.Combine(_directoryPath, _excelFileName);

                // The text box holds the path the user may edit; btnExportStart_Click reads it
                // back into _saveFilePath.
                tbSaveFilePath.Text = _saveFilePath;
            }
            else
            {
                _saveFilePath = System.IO.Path.Combine(Application.StartupPath, _excelFileName);

                tbSaveFilePath.Text = _saveFilePath;
            }



            #endregion
        }
        #endregion Constructor

        #region Methods

        /// <summary>
        /// Помещение в комбоБоксы всех начальных и конечных дат
        /// </summary>
        public void InitDateTimeComboBox()
        {
            // Создание списка дат на основе первого грида
            GridGroupingControl firstGrid = this._gridsList[0];

            DataView dataView = (DataView)firstGrid.DataSource;

            // Sized by the filtered record count, so records hidden by a filter already on the
            // grid are left out of the date lists.
            string[] dateTimeLst = new string[firstGrid.Table.FilteredRecords.Count];

            // Column index 1 is taken as the date column; btnExportStart_Click names its filter by
            // the same index, so the two must stay in step.
            string dateTimeColumnName = firstGrid.TableDescriptor.Columns[1].Name;

            for (int i = 0; i < firstGrid.Table.FilteredRecords.Count; i++)
            {
                // Each value is stored in its string form, and those strings later become the
                // filter bounds.
                dateTimeLst[i] = firstGrid.Table.FilteredRecords[i][dateTimeColumnName].ToString();
            }
            //------

            // Заполнение комбо боксов коллекцией дат

            //для начала
            cbStartDateTime.BeginUpdate();
            cbStartDateTime.Items.AddRange(dateTimeLst);
            cbStartDateTime.EndUpdate();

            // для конца
            cbEndDateTime.BeginUpdate();
            cbEndDateTime.Items.AddRange(dateTimeLst);
            cbEndDateTime.EndUpdate();
            //------        

            // Инициализация значений по коллекции дат по умолчанию --- От самого раннего к самому позднему
            if (cbStartDateTime.Items.Count > 0) cbStartDateTime.SelectedIndex = 0;
            // With no items this sets -1, meaning no selection; the start list needs the guard
            // above because index 0 would throw on an empty list.
            cbEndDateTime.SelectedIndex = cbEndDateTime.Items.Count - 1;

            // Настройка доступа к элементам
            cbStartDateTime.Enabled = false;
            // The lists stay disabled until their check box is ticked; see the CheckedChanged
            // handlers.
            cbEndDateTime.Enabled = false;
            // Без дат (в первом гриде нет записей) обрезать по дате нечем
            cbEnabledStartDateTime.Enabled = cbEnabledEndDateTime.Enabled = dateTimeLst.Length > 0;
            //------
        }

        /// <summary>
        /// Handles three outcomes: error, cancellation or success, and only success saves the file.
        /// Whatever the outcome, any date filter is removed from the first grid and the buttons are
        /// reset.
        /// </summary>
        private void _bgwExportToExcel_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            #region Обработка ошибок во время выполнения

            // Завершение выполнения потока из-за ошибки
            if (e.Error != null)
            {
                BackgroundWorker _worker = (BackgroundWorker)sender;

                MessageBox.Show(e.Error.Message, InfoPortalEX2.LocalizationStringsResources.ExportToOISWindowStrings.ExportError);
            }

            // Завершение выполнения потока из-за отмены
            else if (e.Cancelled)
            {
                // After a cancellation nothing is saved; the bar is reset to zero with the abort
                // text.
                progressBarAdv1.CustomText = InfoPortalEX2.LocalizationStringsResources.ExportToOISWindowStrings.AbortExport;
                progressBarAdv1.Value = 0;
            }

            // Успешное завершение выполнения потока
            else
            {
                progressBarAdv1.CustomText = "Выполнено: " + progressBarAdv1.Maximum.ToString() + " / " + progressBarAdv1.Maximum.ToString();

                progressBarAdv1.CustomText = InfoPortalEX2.LocalizationStringsResources.ExportToOISWindowStrings.ExportCompletedSuccessfully +
                    "  Время экспорта: " + bgwExpExcel.ExportTime.Seconds.ToString() + " с.";

                // Pauses the calling thread for one second before saving starts.
                System.Threading.Thread.Sleep(1000);

                progressBarAdv1.CustomText = "Сохранение результата в файл, подождите...";

                // The workbook is written to disk only here, after the worker has finished, to the
                // path set on the worker before Start.
                bgwExpExcel.SaveExcelFile();

                progressBarAdv1.CustomText = "Сохранение результата в файл завершено.";

                if (cbOpenAfterExport.Checked)
                {
                    // Starting a process with the .xlsx path as FileName lets the shell open the
                    // file in its associated application.
                    Process _excelAppProc = new Process();
                    _excelAppProc.StartInfo.FileName = bgwExpExcel.SaveFilePath;
                    _excelAppProc.Start();
                }
            }
            //------

            #endregion

            // Убираем фильтры по дате
            if (cbEnabledStartDateTime.Checked || cbEnabledEndDateTime.Checked)
            {
                GridGroupingControl firstGrid = this._gridsList[0];

                firstGrid.TableDescriptor.RecordFilters.Clear();
            }
            //------

            // Настройка доступа к элементам формы
            btnExportStart.Enabled = true;
            btnExportCancel.Enabled = false;
            //------
        }

        /// <summary>
        /// ProgressPercentage is shown as a raw count against Maximum, which the start handler sets
        /// to the worker's TotalPercentage; for example 40 with Maximum 200 shows "... 40 / 200".
        /// </summary>
        private void _bgwExportToExcel_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBarAdv1.Value = e.ProgressPercentage;

            progressBarAdv1.CustomText = InfoPortalEX2.LocalizationStringsResources.ExportToOISWindowStrings.ExportProgress + e.ProgressPercentage.ToString() + " / " + progressBarAdv1.Maximum.ToString();
        }
        #endregion

        #region Public props

        /// <summary>
        /// Полный путь до сохраняемого файла Excel
        /// </summary>
        public string SaveFilePath
        {
            // Setting this does not update the text box, and btnExportStart_Click overwrites the
            // field from the text box, so a value set here is replaced when the next export
            // starts.
            set { _saveFilePath = value; }
            get { return _saveFilePath; }
        }

        public bool ExportResult
        {
            get { return _exportResult; }
        }

        #endregion props

        #region Events

        /// <summary>
        /// Reads the path and the range from the controls and locks the start button. It then
        /// filters the first grid if a bound is ticked, and configures and starts the worker.
        /// </summary>
        private void btnExportStart_Click(object sender, EventArgs e)
        {
            _saveFilePath = tbSaveFilePath.Text;

            // SelectedItem is null when the list is empty, but the range filter cannot be turned
            // on then because both check boxes are disabled.
            _startDateTime = (string)cbStartDateTime.SelectedItem;
            _endDateTime = (string)cbEndDateTime.SelectedItem;

            // Настройка доступа к элементам формы
            btnExportCancel.Enabled = true;
            btnExportStart.Enabled = false;
            //------

            // Настройка Grid-a для экспорта в Excel по дате с обрезкой начала и конца
            if(cbEnabledStartDateTime.Checked || cbEnabledEndDateTime.Checked)
            {
                GridGroupingControl firstGrid = this._gridsList[0];

                // Удаление скрытых столбцов
                firstGrid.TableDescriptor.VisibleColumns.Reset();

                // Очистка списка фильтров
                firstGrid.TableDescriptor.RecordFilters.Clear();

                // Создание новых фильтров
                RecordFilterDescriptor newRecFilterDesc = new RecordFilterDescriptor();

                // Two conditions on the date column, joined with And, keep records from the start
                // value through the end value. An unticked side still holds its default first or
                // last item, so it does not narrow the range.
                newRecFilterDesc.Name = firstGrid.TableDescriptor.Columns[1].Name;
                newRecFilterDesc.LogicalOperator = FilterLogicalOperator.And;
                newRecFilterDesc.Conditions.Add(FilterCompareOperator.GreaterThanOrEqualTo, _startDateTime.ToString());
                newRecFilterDesc.Conditions.Add(FilterCompareOperator.LessThanOrEqualTo, _endDateTime.ToString());

                firstGrid.TableDescriptor.RecordFilters.Add(newRecFilterDesc);
                //------
            }
            //------

            bgwExpExcel.InitExcelExporter(_gridsList,
                                          _directoryPath,
                                          _projectBlock,
                                          _orionInfo,
                                          true,
                                          true,
                                          true,
                                          true,
                                          true);

            // возвращаем размер progressbar-а
            progressBarAdv1.Maximum = bgwExpExcel.TotalPercentage;

            // The save path must reach the worker before Start; the completion handler saves and
            // opens the file through the worker's copy.
            bgwExpExcel.SaveFilePath = _saveFilePath;
            bgwExpExcel.Start();
        }

        /// <summary>
        /// Only asks the worker to stop; the start button comes back only when the completion
        /// handler runs.
        /// </summary>
        private void btnExportCancel_Click(object sender, EventArgs e)
        {
            bgwExpExcel.Stop();

            btnExportCancel.Enabled = false;
        }


        /// <summary>
        /// Unticking disables the list and resets it to the first item, so the start bound again
        /// covers the beginning of the list.
        /// </summary>
        private void cbEnabledStartDateTime_CheckedChanged(object sender, EventArgs e)
        {
            if (cbEnabledStartDateTime.CheckState == CheckState.Checked)
            {
                cbStartDateTime.Enabled = true;
            }
            else
            {
                cbStartDateTime.Enabled = false;
                cbStartDateTime.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Unticking disables the list and resets it to the last item, so the end bound again
        /// covers the end of the list.
        /// </summary>
        private void cbEnabledEndDateTime_CheckedChanged(object sender, EventArgs e)
        {
            if (cbEnabledEndDateTime.CheckState == CheckState.Checked)
            {
                cbEndDateTime.Enabled = true;
            }
            else
            {
                cbEndDateTime.Enabled = false;
                cbEndDateTime.SelectedIndex = cbEndDateTime.Items.Count - 1;
            }
        }

        /// <summary>
        /// Only the text box is updated; the chosen path reaches _saveFilePath when the export
        /// starts. The dialog proposes the file name part of the current path.
        /// </summary>
        private void btnCreateFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog _saveFileDlg = new SaveFileDialog();

            _saveFileDlg.Filter = ("(*.xlsx)|*.xlsx" );
            _saveFileDlg.FileName = System.IO.Path.GetFileName(_saveFilePath);
            _saveFileDlg.Title = InfoPortalEX2.LocalizationStringsResources.ExportToOISWindowStrings.SaveFileDialogTitle;

            if (_saveFileDlg.ShowDialog() == DialogResult.OK)
            {
                this.tbSaveFilePath.Text = _saveFileDlg.FileName;
            }
        }
        #endregion

        #region Windows Form designer generate code
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ExcelWizardForm));
            this.cbStartDateTime = new System.Windows.Forms.ComboBox();
            this.cbEndDateTime = new System.Windows.Forms.ComboBox();
            this.btnExportStart = new System.Windows.Forms.Button();
            this.btnExportCancel = new System.Windows.Forms.Button();
            this.cbEnabledStartDateTime = new System.Windows.Forms.CheckBox();
            this.cbEnabledEndDateTime = new System.Windows.Forms.CheckBox();
            this.progressBarAdv1 = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv();
            this.tbSaveFilePath = new System.Windows.Forms.TextBox();
            this.btnCreateFile = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbOpenAfterExport = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarAdv1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbStartDateTime
            // 
            this.cbStartDateTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStartDateTime.FormattingEnabled = true;
            resources.ApplyResources(this.cbStartDateTime, "cbStartDateTime");
            this.cbStartDateTime.Name = "cbStartDateTime";
            // 
            // cbEndDateTime
            // 
            this.cbEndDateTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEndDateTime.FormattingEnabled = true;
            resources.ApplyResources(this.cbEndDateTime, "cbEndDateTime");
            this.cbEndDateTime.Name = "cbEndDateTime";
            // 
            // btnExportStart
            // 
            resources.ApplyResources(this.btnExportStart, "btnExportStart");
            this.btnExportStart.Name = "btnExportStart";
            this.btnExportStart.UseVisualStyleBackColor = true;
            this.btnExportStart.Click += new System.EventHandler(this.btnExportStart_Click);
            // 
            // btnExportCancel
            // 
            resources.ApplyResources(this.btnExportCancel, "btnExportCancel");
            this.btnExportCancel.Name = "btnExportCancel";
            this.btnExportCancel.UseVisualStyleBackColor = true;
            this.btnExportCancel.Click += new System.EventHandler(this.btnExportCancel_Click);
            // 
            // cbEnabledStartDateTime
            // 
            resources.ApplyResources(this.cbEnabledStartDateTime, "cbEnabledStartDateTime");
            this.cbEnabledStartDateTime.Name = "cbEnabledStartDateTime";
            this.cbEnabledStartDateTime.UseVisualStyleBackColor = true;
            this.cbEnabledStartDateTime.CheckedChanged += new System.EventHandler(this.cbEnabledStartDateTime_CheckedChanged);
            // 
            // cbEnabledEndDateTime
            // 
            resources.ApplyResources(this.cbEnabledEndDateTime, "cbEnabledEndDateTime");
            this.cbEnabledEndDateTime.Name = "cbEnabledEndDateTime";
            this.cbEnabledEndDateTime.UseVisualStyleBackColor = true;
            this.cbEnabledEndDateTime.CheckedChanged += new System.EventHandler(this.cbEnabledEndDateTime_CheckedChanged);
            // 
            // progressBarAdv1
            // 
            this.progressBarAdv1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.progressBarAdv1.BackGradientEndColor = System.Drawing.Color.White;
            this.progressBarAdv1.BackGradientStartColor = System.Drawing.Color.LightGray;
            this.progressBarAdv1.BackMultipleColors = new System.Drawing.Color[0];
            this.progressBarAdv1.BackSegments = false;
            this.progressBarAdv1.BackTubeEndColor = System.Drawing.Color.White;
            this.progressBarAdv1.BackTubeStartColor = System.Drawing.Color.LightGray;
            this.progressBarAdv1.BorderColor = System.Drawing.Color.CornflowerBlue;
            this.progressBarAdv1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.progressBarAdv1.CustomText = "Export progress";
            this.progressBarAdv1.CustomWaitingRender = false;
            this.progressBarAdv1.FontColor = System.Drawing.Color.Black;
            this.progressBarAdv1.ForeColor = System.Drawing.Color.LawnGreen;
            this.progressBarAdv1.ForegroundImage = null;
            this.progressBarAdv1.GradientEndColor = System.Drawing.Color.Lime;
            this.progressBarAdv1.GradientStartColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.progressBarAdv1, "progressBarAdv1");
            this.progressBarAdv1.MultipleColors = new System.Drawing.Color[0];
            this.progressBarAdv1.Name = "progressBarAdv1";
            this.progressBarAdv1.ProgressFallbackStyle = Syncfusion.Windows.Forms.Tools.ProgressBarStyles.System;
            this.progressBarAdv1.SegmentWidth = 12;
            this.progressBarAdv1.TextShadow = false;
            this.progressBarAdv1.TextStyle = Syncfusion.Windows.Forms.Tools.ProgressBarTextStyles.Both;
            this.progressBarAdv1.ThemesEnabled = true;
            this.progressBarAdv1.TubeEndColor = System.Drawing.Color.Black;
            this.progressBarAdv1.TubeStartColor = System.Drawing.Color.Red;
            this.progressBarAdv1.Value = 0;
            this.progressBarAdv1.WaitingGradientWidth = 400;
            // 
            // tbSaveFilePath
            // 
            resources.ApplyResources(this.tbSaveFilePath, "tbSaveFilePath");
            this.tbSaveFilePath.Name = "tbSaveFilePath";
            // 
            // btnCreateFile
            // 
            resources.ApplyResources(this.btnCreateFile, "btnCreateFile");
            this.btnCreateFile.Name = "btnCreateFile";
            this.btnCreateFile.UseVisualStyleBackColor = true;
            this.btnCreateFile.Click += new System.EventHandler(this.btnCreateFile_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnCreateFile);
            this.groupBox1.Controls.Add(this.tbSaveFilePath);
            this.groupBox1.Controls.Add(this.btnExportStart);
            this.groupBox1.Controls.Add(this.btnExportCancel);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cbOpenAfterExport
            // 
            resources.ApplyResources(this.cbOpenAfterExport, "cbOpenAfterExport");
            this.cbOpenAfterExport.Name = "cbOpenAfterExport";
            this.cbOpenAfterExport.UseVisualStyleBackColor = true;
            // 
            // ExcelWizardForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbOpenAfterExport);
            this.Controls.Add(this.progressBarAdv1);
            this.Controls.Add(this.cbEnabledEndDateTime);
            this.Controls.Add(this.cbEnabledStartDateTime);
            this.Controls.Add(this.cbEndDateTime);
            this.Controls.Add(this.cbStartDateTime);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ExcelWizardForm";
            ((System.ComponentModel.ISupportInitialize)(this.progressBarAdv1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion

        /// <summary>
        /// Both date combo boxes use DropDownList style, so only the listed date strings can be
        /// chosen.
        /// </summary>
        private ComboBox cbStartDateTime;
        private ComboBox cbEndDateTime;
        private Button btnExportStart;
        private Button btnExportCancel;
        private CheckBox cbEnabledStartDateTime;
        private CheckBox cbEnabledEndDateTime;
        private ProgressBarAdv progressBarAdv1;
        private TextBox tbSaveFilePath;
        private Button btnCreateFile;

        private GroupBox groupBox1;
        private CheckBox cbOpenAfterExport;
    }
}
