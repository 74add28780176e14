/*
 * Exports the grid's records to a .dan file through a DanExporter created once per dialog,
 * choosing the mode from whether a ProjectBlock or an ARHIVE_INFO was passed in. The constructor
 * fills the time-range combo boxes from the grid and suggests a file path. A start click copies
 * the path and range into the exporter. Progress and completion events from the exporter then
 * drive the progress bar and switch the buttons back.
 */
using InfoPortalEX2.LocalizationStringsResources;
using Syncfusion.Windows.Forms.Grid.Grouping;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using brasavel.IxnomexEHFParserWrapper;
using brasavel.ExporterToDAN;
using image;

namespace InfoPortalEX2.ExportToDanWindow
{
    public partial class ExportToDanForm : Form
    {
        /// <summary>
        /// Exactly one of _projectBlock and _orionInfo is expected to be non-null, and that choice
        /// selects the naming and export branch.
        /// </summary>
        private ProjectBlock _projectBlock = null;
        private ARHIVE_INFO _orionInfo = null;
        private GridGroupingControl _gridGroupingControl;
        /// <summary>
        /// Built in the constructor after the combo boxes are filled and reused for every export
        /// started from this dialog.
        /// </summary>
        private DanExporter danExporter;
        private List<GridGroupingControl> _gridsList;
        private bool _exportResult;
        private string _directoryPath;

        public string SaveFilePath
        {
            get { return _saveFilePath; }
            set { _saveFilePath = value; }
        }
        public bool ExportResult { get { return _exportResult; } }

        /// <summary>
        /// Hold the selected combo-box texts, which are the grid's time-column values rather than
        /// parsed dates.
        /// </summary>
        private string _startDateTime = String.Empty;
        private string _endDateTime = String.Empty;
        private string _saveFilePath = String.Empty;

        public ExportToDanForm(GridGroupingControl grouoingGrid, ProjectBlock projectBlock, ARHIVE_INFO orionInfo)
        {
            InitializeComponent();

            _gridGroupingControl = grouoingGrid;
            _projectBlock = projectBlock;
            _orionInfo = orionInfo;
            InitDateTimeComboBox();
            InitDanExporter();

            int i = 0;
            string _name = String.Empty;

            // Both set or both null falls through to the default name.
            if (_projectBlock != null && _orionInfo == null) //ImpexForm
            {
                _name = "М-е" + projectBlock.ImHead.Place + " Куст" + projectBlock.ImHead.Node + " Скв" + projectBlock.ImHead.Hole + ".dan";
                _saveFilePath = Path.Combine(Application.StartupPath, _name);
            }
            else if (_projectBlock == null && _orionInfo != null)   //EhfForm
            {
                string fieldName = "";
                string clusterName = "";
                string wellName = "";

                // Numeric parts are zero-padded to four digits, so "7" becomes "0007". Text that
                // does not parse, such as "12A", is kept as it is.
                if (int.TryParse(orionInfo.Field, out i))
                    fieldName = i.ToString("0000");
                else
                    fieldName = orionInfo.Field;

                if (int.TryParse(orionInfo.Cluster, out i))
                    clusterName = i.ToString("0000");
                else
                    clusterName = orionInfo.Cluster;

                if (int.TryParse(orionInfo.Well, out i))
                    wellName = i.ToString("0000");
                else
                    wellName = orionInfo.Well;

                _name = "М-е" + fieldName + " куст" + clusterName + " скв" + wellName + ".dan";

                _saveFilePath = Path.Combine(Application.StartupPath, _name);
            }
            else
            {
                _name = "defaultName.dan";
                _saveFilePath = Path.Combine(Application.StartupPath, _name);
            }

            tbSaveFilePath.Text = _saveFilePath;
            // Cancel stays disabled until an export is running.
            btnExportCancel.Enabled = false;
        }

        private void InitDanExporter()
        {
            danExporter = new DanExporter(_gridGroupingControl, _projectBlock);
            danExporter.ExportCompleted += danExporter_ExportCompleted;
            danExporter.ExportProgressChanged += danExporter_ExportProgressChanged;
        }

        private void InitDateTimeComboBox()
        {
            // Record filters are cleared first so that every record's time is offered in the
            // lists.
            _gridGroupingControl.Table.TableDescriptor.RecordFilters.Clear();
            DataView dataView = (DataView)_gridGroupingControl.DataSource;    

            List<string> elCollection = new List<string>();
            // The second column of the grid is taken as the time column.
            string columnTime = _gridGroupingControl.TableDescriptor.Columns[1].Name;
            for (int i = 0; i < _gridGroupingControl.Table.FilteredRecords.Count; i++)
            {
                elCollection.Add(_gridGroupingControl.Table.FilteredRecords[i][columnTime].ToString());
            }

            string[] dateTimes = elCollection.ToArray();
            cbStartDateTime.Items.AddRange(dateTimes);
            cbEndDateTime.Items.AddRange(dateTimes);
            // Start defaults to the first time and end to the last, so leaving both boxes
            // unchecked covers the whole table.
            cbStartDateTime.SelectedIndex = cbStartDateTime.Items.Count > 0 ? 0 : -1;
            cbEndDateTime.SelectedIndex = cbEndDateTime.Items.Count - 1;
            cbStartDateTime.Enabled = false;
            cbEndDateTime.Enabled = false;
        }

        private void danExporter_ExportCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, ExportToOISWindowStrings.ExportError);
            }
            else if (e.Cancelled)
            {
                progressBarAdv1.CustomText = ExportToOISWindowStrings.AbortExport;
                progressBarAdv1.Value = 0;
            }
            else
            {
                progressBarAdv1.CustomText = "Выполнено: " + progressBarAdv1.Maximum.ToString() + " / " + progressBarAdv1.Maximum.ToString();
                System.Threading.Thread.Sleep(1000); //чтобы прогресс бар успел заполниться
            }

            //Инициализация, сброс фильтра
            if (cbEnabledStartDateTime.Checked || cbEnabledEndDateTime.Checked)
            {
                // The range boxes being checked decides whether the shared grid's record filters
                // are cleared after the export.
                _gridGroupingControl.TableDescriptor.RecordFilters.Clear();
            }

            // Reached after error, cancel and success alike, so Start is always available again.
            btnExportStart.Enabled = true;
            btnExportCancel.Enabled = false; 
        }

        private void danExporter_ExportProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (progressBarAdv1.Maximum == 0)
            {
                // Start sets Maximum to 0, so the exporter's total is read only on the first
                // progress event. With a total of 500 and progress 120, the text ends "120 / 500".
                progressBarAdv1.Maximum = danExporter.TotalPercentage; //Установка значения max последний раз
            }
            progressBarAdv1.Value = e.ProgressPercentage;
            progressBarAdv1.CustomText = ExportToOISWindowStrings.ExportProgress + e.ProgressPercentage.ToString() + " / " + progressBarAdv1.Maximum.ToString();
        }

        private void cbEnabledStartDateTime_CheckedChanged(object sender, EventArgs e)
        {
            if (cbEnabledStartDateTime.CheckState == CheckState.Checked)
                cbStartDateTime.Enabled = true;
            else
            {
                cbStartDateTime.Enabled = false;
                // Unchecking restores the full-range default so a stale start time is not
                // exported.
                cbStartDateTime.SelectedIndex = cbStartDateTime.Items.Count > 0 ? 0 : -1;
            }
        }

        private void cbEnabledEndDateTime_CheckedChanged(object sender, EventArgs e)
        {
            if (cbEnabledEndDateTime.CheckState == CheckState.Checked)
                cbEndDateTime.Enabled = true;
            else
            {
                cbEndDateTime.Enabled = false;
                cbEndDateTime.SelectedIndex = cbEndDateTime.Items.Count - 1;
            }
        }

        private void btnExportStart_Click(object sender, EventArgs e)
        {
            // Read from the text box, so a hand-edited path is used as well.
            _saveFilePath = tbSaveFilePath.Text;
            _startDateTime = (string)cbStartDateTime.SelectedItem;
            _endDateTime = (string)cbEndDateTime.SelectedItem;
            if (_startDateTime == null || _endDateTime == null)
                return;

            // Only the ProjectBlock mode runs the exporter. Any other combination shows a message
            // or does nothing.
            if (_projectBlock != null && _orionInfo == null)
            {
                danExporter.SaveFilePath = _saveFilePath;
                danExporter.StartDateTime = _startDateTime;
                danExporter.EndDateTime = _endDateTime;

                btnExportCancel.Enabled = true;
                // Zero marks the total as unknown until ProgressChanged fills it in.
                progressBarAdv1.Maximum = 0;    //Значение тотал записей узнаем в момент выполнения откусывания данных
                // Start stays disabled until the completion handler re-enables it.
                btnExportStart.Enabled = false; //для бункл работы после выполнения грида
                danExporter.Start();
            }
            else if (_projectBlock == null && _orionInfo != null)
            {
                MessageBox.Show("Для архивов .ehf временно недоступно", "Внимание");
            }
        }

        private void btnExportCancel_Click(object sender, EventArgs e)
        {
            danExporter.Stop();
            // Start is not re-enabled here; that waits for the completion handler.
            btnExportCancel.Enabled = false;
        }

        private void btnCreateFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveDialog = new SaveFileDialog();

            saveDialog.Filter = "(*.dan)|*.dan";
            // Only the file name of _saveFilePath is prefilled. _saveFilePath is the constructor's
            // suggestion or the path from the last export start, not later edits in the text box.
            saveDialog.FileName = Path.GetFileName(_saveFilePath);
            saveDialog.Title = ExportToOISWindowStrings.SaveFileDialogTitle;

            if (saveDialog.ShowDialog() == DialogResult.OK)
                tbSaveFilePath.Text = saveDialog.FileName;
            saveDialog.Dispose();
        } 
    }
} 
