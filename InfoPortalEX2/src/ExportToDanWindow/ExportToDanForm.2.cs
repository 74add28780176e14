/*
 * Offers export of the grid's rows to a .dan file, with an optional time range and a chosen save
 * path, and shows the DanExporter's progress. The constructor fills both time combo boxes from the
 * grid's time column and creates the exporter. It also builds a default file name from either the
 * project block or the archive info. The start button copies the text box path and the selected
 * times into the exporter and starts it. The exporter's progress and completion events then drive
 * the progress bar and turn the start and cancel buttons back on or off.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using image;
using brasavel.ExporterToDAN;
using brasavel.IxnomexEHFParserWrapper;
using InfoPortalEX2.LocalizationStringsResources;

namespace InfoPortalEX2.ExportToDanWindow
{
    /// <summary>
    /// Форма опций экспорта в файл.
    /// </summary>
    public partial class ExportToDanForm : Form
    {
        /// <summary>
        /// Exactly one of _projectBlock and _orionInfo is expected to be set; that choice picks the
        /// file-name pattern in the constructor and whether the start button runs the exporter at
        /// all.
        /// </summary>
        private ProjectBlock _projectBlock;
        private ARHIVE_INFO _orionInfo;
        private GridGroupingControl _gridGroupingControl;
        private DanExporter danExporter;
        private List<GridGroupingControl> _gridsList;
        private string _directoryPath;

        /// <summary>
        /// These keep the values read at the last start click: the path from the text box and the
        /// selected combo items, which are null when the lists are empty.
        /// </summary>
        private string _startDateTime = String.Empty;
        private string _endDateTime = String.Empty;
        private string _saveFilePath = String.Empty;
        private bool _exportResult = false;

        /// <summary>
        /// The start button reads the path from the text box and overwrites this field, so a value
        /// set here only affects the dialog's suggested file name until export starts.
        /// </summary>
        public string SaveFilePath
        {
            get
            {
                return this._saveFilePath;
            }
            set
            {
                this._saveFilePath = value;
            }
        }
        public bool ExportResult
        {
            get { return this._exportResult; }
        }
        /// <summary>
        /// Конструктор.
        /// Для .ehf - projectBlock = null
        /// Для .isd - orionInfo = null
        /// </summary>
        public ExportToDanForm(GridGroupingControl grouoingGrid, ProjectBlock projectBlock, ARHIVE_INFO orionInfo)
        {
            // The date combos must be filled before the exporter is created, because
            // InitDateTimeComboBox clears the grid's record filters that the exporter will read
            // from.
            InitializeComponent();

            this._gridGroupingControl = grouoingGrid;

            this._projectBlock = projectBlock;
            this._orionInfo = orionInfo;

            InitDateTimeComboBox();
            InitDanExporter();

            int result = 0;
            string tempStr = String.Empty;

            if (this._projectBlock != null && this._orionInfo == null)
            {
                tempStr = "М-е" + projectBlock.ImHead.Place + " Куст" + projectBlock.ImHead.Node + " Скв" + projectBlock.ImHead.Hole + ".dan";
                this._saveFilePath = Path.Combine(Application.StartupPath, tempStr);
            }
            else if (this._projectBlock == null && this._orionInfo != null)
            {
                string tempField = "";
                string tempCluster = "";
                string tempWell = "";

                // Numeric parts are zero-padded to four digits and other text is used as is: Field
                // "12", Cluster "5", Well "103" give "М-е0012 куст0005 скв0103.dan", while Well
                // "103a" stays "103a".
                if (Int32.TryParse(orionInfo.Field, out result))
                {
                    tempField = result.ToString("0000");
                }
                else
                {
                    tempField = orionInfo.Field;
                }

                if (Int32.TryParse(orionInfo.Cluster, out result))
                {
                    tempCluster = result.ToString("0000");
                }
                else
                {
                    tempCluster = orionInfo.Cluster;
                }

                if (Int32.TryParse(orionInfo.Well, out result))
                {
                    tempWell = result.ToString("0000");
                }
                else
                {
                    tempWell = orionInfo.Well;
                }

                tempStr = "М-е" + tempField + " куст" + tempCluster + " скв" + tempWell + ".dan";
                this._saveFilePath = Path.Combine(Application.StartupPath, tempStr);
            }
            else
            {
                // This branch is taken when both sources are null or both are set.
                tempStr = "defaultName.dan";
                this._saveFilePath = Path.Combine(Application.StartupPath, tempStr);
            }

            this.tbSaveFilePath.Text = this._saveFilePath;
            btnExportCancel.Enabled = false;
        }

        /// <summary>
        /// Функция инициализации ДанЭкспорт.
        /// </summary>
        private void InitDanExporter()
        {
            // Subscribing here, once per form, means each export run reports to the same two
            // handlers.
            this.danExporter = new DanExporter(this._gridGroupingControl, this._projectBlock);
            this.danExporter.ExportCompleted += new DanExporter.ExportCompletedEventHandler(this._bgwExportToDan_RunWorkerCompleted);
            this.danExporter.ExportProgressChanged += new DanExporter.ExportProgressChangedEventHandler(this._bgwExportToDan_ProgressChanged);
        }

        /// <summary>
        /// Функция инициализации комбобоксов с датами.
        /// </summary>
        private void InitDateTimeComboBox()
        {
            // Clearing the filters first makes FilteredRecords cover every record, so the combos
            // list all times and not only a previously filtered subset.
            this._gridGroupingControl.Table.TableDescriptor.RecordFilters.Clear();

            System.Data.DataView dataView = (System.Data.DataView)this._gridGroupingControl.DataSource;

            List<string> listCurrTimesItems = new List<string>();
            // The time values are taken from the column at index 1 and converted with ToString, so
            // the combos hold strings in grid order.
            string colName = this._gridGroupingControl.TableDescriptor.Columns[1].Name;//CURR_TIME
            for (var i =0;i < this._gridGroupingControl.Table.FilteredRecords.Count;i++)
            {
                listCurrTimesItems.Add(this._gridGroupingControl.Table.FilteredRecords[i][colName].ToString());
            }
            string[] s = listCurrTimesItems.ToArray();

            cbStartDateTime.Items.AddRange(s);
            cbEndDateTime.Items.AddRange(s);

            // By default the range is the first to the last entry, so with the checkboxes
            // unchecked the full span is still passed to the exporter. With no records, start is
            // set to -1 and end to Count - 1, which is also -1.
            cbStartDateTime.SelectedIndex = cbStartDateTime.Items.Count > 0 ? 0 : -1;
            cbEndDateTime.SelectedIndex = cbEndDateTime.Items.Count - 1;

            cbStartDateTime.Enabled = false;
            cbEndDateTime.Enabled = false;

        }

        #region Events

        /// <summary>
        /// Функция закрытия экспорта и формы.
        /// </summary>
        private void _bgwExportToDan_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Only one outcome branch runs: error, then cancellation, then success. The filter
            // reset and button restore after them run in every case.
            if (e.Error != null)
            {
                DanExporter exporter = (DanExporter)sender;

                MessageBox.Show(e.Error.Message, ExportToOISWindowStrings.ExportError);
            }
            else if (e.Cancelled)
            {
                this.progressBarAdv1.CustomText = ExportToOISWindowStrings.AbortExport;
                this.progressBarAdv1.Value = 0;
            }
            else
            {
                // On success the label shows Maximum over Maximum (e.g. "Выполнено: 250 / 250")
                // whatever the last reported value was.
                progressBarAdv1.CustomText = "Выполнено: " + progressBarAdv1.Maximum.ToString() + " / " + progressBarAdv1.Maximum.ToString();

                // Надо для того чтобы все входит записалось в файл.
                System.Threading.Thread.Sleep(1000);
            }

            // Record filters are cleared only when a range bound was enabled.
            if (this.cbEnabledStartDateTime.Checked || this.cbEnabledEndDateTime.Checked)
            {
                GridGroupingControl cntrl = this._gridGroupingControl;
                cntrl.TableDescriptor.RecordFilters.Clear();
            }
            btnExportStart.Enabled = true;
            btnExportCancel.Enabled = false;
        }
        /// <summary>
        /// Функция оттображения ProgressBar.
        /// </summary>
        private void _bgwExportToDan_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Maximum is reset to 0 at each start, so the first progress event of a run loads
            // TotalPercentage from the exporter. With a total of 250 and a report of 40, the label
            // reads "...40 / 250".
            if (this.progressBarAdv1.Maximum == 0)
            {
                this.progressBarAdv1.Maximum = this.danExporter.TotalPercentage;
            }
            progressBarAdv1.Value = e.ProgressPercentage;
            progressBarAdv1.CustomText = ExportToOISWindowStrings.ExportProgress + e.ProgressPercentage.ToString() + " / " + this.progressBarAdv1.Maximum.ToString();
        }
        /// <summary>
        /// Функция установки начального времени.
        /// </summary>
        private void cbEnabledStartDateTime_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbEnabledStartDateTime.CheckState == CheckState.Checked)
            {
                this.cbStartDateTime.Enabled = true;
            }
            else
            {
                // Unchecking resets to the first item, so the disabled start bound again means the
                // earliest time.
                this.cbStartDateTime.Enabled = false;
                this.cbStartDateTime.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Функция установки конечного времени.
        /// </summary>
        private void cbEnabledEndDateTime_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbEnabledEndDateTime.CheckState == CheckState.Checked)
            {
                this.cbEndDateTime.Enabled = true;
            }
            else
            {
                // Unchecking resets to the last item, so the disabled end bound again means the
                // latest time.
                this.cbEndDateTime.Enabled = false;
                //last index
                this.cbEndDateTime.SelectedIndex = this.cbEndDateTime.Items.Count - 1;
            }
        }

        /// <summary>
        /// Функция начала экспорта.
        /// </summary>
        private void btnExportStart_Click(object sender, EventArgs e)
        {
            // The path is read from the text box, so paths typed by hand are used as well as those
            // picked in the save dialog.
            this._saveFilePath = this.tbSaveFilePath.Text;
            this._startDateTime = (string)this.cbStartDateTime.SelectedItem;
            this._endDateTime = (string)this.cbEndDateTime.SelectedItem;

            // Only a project-block source runs the exporter; an archive source shows a notice and
            // returns, and any other combination does nothing.
            if (this._projectBlock != null && this._orionInfo == null)
            {
                this.danExporter.SaveFilePath = this._saveFilePath;
                this.danExporter.StartDateTime = this._startDateTime;
                this.danExporter.EndDateTime = this._endDateTime;

                this.btnExportCancel.Enabled = true;


                // Start stays disabled until the completion handler runs, so a second export
                // cannot be started while one is running.
                this.progressBarAdv1.Maximum = 0;
                btnExportStart.Enabled = false;
                this.danExporter.Start();
            }
            else if (this._projectBlock == null && this._orionInfo != null)
            {
                MessageBox.Show("Для архивов .ehf временно недоступно", "Внимание");
                return;
            }
        }
        /// <summary>
        /// Функция отмены экспорта.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnExportCancel_Click(object sender, EventArgs e)
        {
            // Only the cancel button is disabled here; the completion handler turns the start
            // button back on after the exporter reports its end.
            this.danExporter.Stop();
            this.btnExportCancel.Enabled = false;
        }
        /// <summary>
        /// Функция создания файла.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnCreateFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.Filter = "(*.dan)|*.dan";
            // Only the file name from the last saved path is suggested, not its directory.
            saveFileDialog1.FileName = Path.GetFileName(this._saveFilePath);
            saveFileDialog1.Title = ExportToOISWindowStrings.SaveFileDialogTitle;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The chosen path goes only into the text box; it is copied to the exporter when
                // the start button is clicked.
                this.tbSaveFilePath.Text = saveFileDialog1.FileName;
            }
        }
        #endregion
    }
}
