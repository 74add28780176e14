/*
 * Lets the user pick a start and end date from the grid's records and passes them, with a target
 * path or service address, to an OisExporter that reports back through two events. The constructor
 * wires the exporter, fills both date lists from the grid, and builds a default XML file name from
 * the last record's date and the device or well identifiers. Both start buttons copy the form's
 * fields into the exporter before calling Start, and only the case with a project block and no
 * archive info reaches the exporter. Closing clears the grid's record filters and saves the
 * service address in application settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using brasavel.IxnomexEHFParserWrapper;
using brasavel.ExporterToOIS;
using InfoPortalEX2.LocalizationStringsResources;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid.Grouping;
using image;

namespace InfoPortalEX2.ExportToOISWindow
{
    public partial class ExportToOISForm : Form
    {
        private OisExporter oisExporter;
        /// <summary>
        /// Holds the constructor's default path until a start click reloads it from the text box,
        /// so edits made in the box take precedence.
        /// </summary>
        private string _saveFilePath = string.Empty;
        /// <summary>
        /// The range bounds are the selected combo box strings, handed to the exporter as text
        /// without parsing.
        /// </summary>
        private string _startDateTime = string.Empty;
        private string _endDateTime = string.Empty;

        #region Important Objects
        /// <summary>
        /// Which of these two is set decides both the file name pattern and whether export is
        /// allowed; the exporter itself receives only the project block and the grid.
        /// </summary>
        private ProjectBlock _projectBlock;
        private ARHIVE_INFO _orionInfo;
        private GridGroupingControl _gridGroupingControl;
        #endregion
        /// <summary>
        /// Конструктор класса ExportToOISForm, для этого класса обязательно передать в параметры параметры Сгрупированной таблицы, 
        /// и проекта (по факту транспортное средство) 
        /// </summary>
        /// <param name="grouoingGrid">ИНСТАНЦИЯ Сгрупированной таблицы содержащая все данные для экспорта</param>
        /// <param name="projectBlock">ИНСТАНЦИЯ проекта (по факту транспортное средство), из которого, собственно, и экспортируются данные.</param>
        public ExportToOISForm(GridGroupingControl grouoingGrid, ProjectBlock projectBlock, ARHIVE_INFO orionInfo)
        {
            InitializeComponent();
            _gridGroupingControl = grouoingGrid;
            _projectBlock = projectBlock;
            _orionInfo = orionInfo;
            InitOisExporter();
            // Runs before the file name is built, and it clears record filters, so the last record
            // read below is taken with no filter applied.
            InitDateTimeComboBox();
            int Rows = _gridGroupingControl.Table.FilteredRecords.Count - 1;
            string ColumnName = _gridGroupingControl.TableDescriptor.Columns[1].Name;
            // The last record's column-1 value names the file; its text must parse as a DateTime
            // in the current culture or the constructor throws.
            DateTime Result = DateTime.Parse(_gridGroupingControl.Table.FilteredRecords[Rows][ColumnName].ToString());
            // With a project block and no archive info, the name uses the device name and
            // place-node-hole; every other case reads _orionInfo, which then must not be null.
            if (_projectBlock != null && _orionInfo == null)
            {
                string outFileName = Result.ToString(ExportToOISWindowStrings.OutFileNameDateTimeFormat) + "_" + _projectBlock.Beus.IDD.DeviceName + "_" + _projectBlock.ImHead.Place.ToString() + "-" + _projectBlock.ImHead.Node.ToString() + "-" + _projectBlock.ImHead.Hole.ToString() + ".xml";
                // Slashes would act as directory separators in the combined path, so they are
                // removed; for example, a part "A/B" becomes "AB".
                outFileName = outFileName.Replace("/", "");
                _saveFilePath = System.IO.Path.Combine(Application.StartupPath, outFileName);
            }
            else
            {
                string outFileName = Result.ToString(ExportToOISWindowStrings.OutFileNameDateTimeFormat) + "_" + _orionInfo.NameSU + "_" + _orionInfo.Field.ToString() + "-" + _orionInfo.Cluster.ToString() + "-" + _orionInfo.Well.ToString() + ".xml";
                outFileName = outFileName.Replace("/", "");
                _saveFilePath = System.IO.Path.Combine(Application.StartupPath, outFileName);
            }
            tbSaveFilePath.Text = _saveFilePath;
            // Shows the address saved on the last close of this form or the test form, since both
            // write the same setting.
            tbWebServiceUrl.Text = Properties.Settings.Default.WebServiceUrl;
            // Cancel stays disabled until an export starts.
            btnExportCancel.Enabled = false;
        }

        #region Init Functions
        /// <summary>
        /// Функция инициализирует эксортер
        /// </summary>
        private void InitOisExporter()
        {
            // The exporter works on the same grid whose filters this form clears; its completion
            // and progress events drive the handlers below.
            oisExporter = new OisExporter(_gridGroupingControl, _projectBlock);
            oisExporter.ExportCompleted += _bgwExportToOIS_RunWorkerCompleted;
            oisExporter.ExportProgressChanged += _bgwExportToOIS_ProgressChanged;
        }
        /// <summary>
        /// Функция инициализирует выбор выбор дат репортов из репорта ("Время запуска")
        /// </summary>
        private void InitDateTimeComboBox()
        {
            // Clears record filters so the date lists cover every record rather than a filtered
            // subset.
            _gridGroupingControl.Table.TableDescriptor.RecordFilters.Clear();
            DataView data = (DataView)_gridGroupingControl.DataSource;
            List<string> DateList = new List<string>();
            string columnName = _gridGroupingControl.TableDescriptor.Columns[1].Name;
            for (int index = 0; index < _gridGroupingControl.Table.FilteredRecords.Count; index++)
            {
                // Each record's column-1 value as text, in record order; these same strings later
                // become the exporter's range bounds.
                DateList.Add(_gridGroupingControl.Table.FilteredRecords[index][columnName].ToString());
            }
            string[] DateTimes = DateList.ToArray();
            cbStartDateTime.Items.AddRange(DateTimes);
            cbEndDateTime.Items.AddRange(DateTimes);
            // Start defaults to the first date and end to the last, covering the whole set; with
            // no records both stay unselected.
            cbStartDateTime.SelectedIndex = cbStartDateTime.Items.Count > 0 ? 0 : -1;
            cbEndDateTime.SelectedIndex = cbEndDateTime.Items.Count - 1;
            // Both lists stay locked until their check box is ticked, so an untouched form exports
            // the full range.
            cbStartDateTime.Enabled = false;
            cbEndDateTime.Enabled = false;
        }
        #endregion
        #region Event Functions
        /// <summary>
        /// An error takes priority over cancellation, and only a successful run fills the bar to
        /// its maximum; every outcome re-enables the file start button and disables cancel.
        /// </summary>
        private void _bgwExportToOIS_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // The sender is cast to OisExporter to read the failing row index, so this handler
                // must only be attached to that type's event.
                OisExporter exporter = (OisExporter)sender;
                progressBarAdv1.CustomText = ExportToOISWindowStrings.ExportError + " Row:" + exporter.ErrorIndexRow.ToString();
                MessageBox.Show(e.Error.Message + " Row:" + exporter.ErrorIndexRow.ToString(), ExportToOISWindowStrings.ExportError);
            }
            else
                if (e.Cancelled)
                {
                    progressBarAdv1.CustomText = ExportToOISWindowStrings.AbortExport;
                }
                else
                {
                    progressBarAdv1.Value = progressBarAdv1.Maximum;
                    progressBarAdv1.CustomText = ExportToOISWindowStrings.ExportCompletedSuccessfully;
                }
            btnExportToFileStart.Enabled = true;
            btnExportCancel.Enabled = false;
        }

        /// <summary>
        /// Each start click resets Maximum to 0, so the first progress report afterwards takes the
        /// exporter's TotalPercentage as the limit; with a total of 250, a report of 100 shows "100
        /// / 250" after the progress label.
        /// </summary>
        private void _bgwExportToOIS_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (progressBarAdv1.Maximum == 0)
            {
                progressBarAdv1.Maximum = oisExporter.TotalPercentage;
            }
            progressBarAdv1.Value = e.ProgressPercentage;
            progressBarAdv1.CustomText = ExportToOISWindowStrings.ExportProgress + e.ProgressPercentage.ToString() + " / " + progressBarAdv1.Maximum.ToString();

            // During a web service export, a non-empty message from the exporter replaces the
            // counter text.
            if (oisExporter.IsExportToWebService && oisExporter.ProgressMessage != string.Empty)
            {
                progressBarAdv1.CustomText = oisExporter.ProgressMessage;
            }
        }
        /// <summary>
        /// Unticking resets start to the first date, restoring the full range; record filters are
        /// cleared on every toggle.
        /// </summary>
        private void cbEnabledStartDateTime_CheckedChanged(object sender, EventArgs e)
        {
            _gridGroupingControl.TableDescriptor.RecordFilters.Clear();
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
        /// Mirrors the start handler: unticking resets end to the last date.
        /// </summary>
        private void cbEnabledEndDateTime_CheckedChanged(object sender, EventArgs e)
        {
            _gridGroupingControl.TableDescriptor.RecordFilters.Clear();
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
        /// Reads the path and range from the controls at click time and zeroes the bar's maximum so
        /// the next progress event sets it; this button stays disabled until the completed handler
        /// re-enables it.
        /// </summary>
        private void btnExportToFileStart_Click(object sender, EventArgs e)
        {
            _saveFilePath = tbSaveFilePath.Text;
            _startDateTime = (string)cbStartDateTime.SelectedItem;
            _endDateTime = (string)cbEndDateTime.SelectedItem;
            progressBarAdv1.Value = 0;
            // When archive info is present, export is refused with a message and the exporter is
            // never started.
            if (_projectBlock != null && _orionInfo == null)
            {
                oisExporter.SaveFilePath = _saveFilePath;
                oisExporter.StartDateTime = _startDateTime;
                oisExporter.EndDateTime = _endDateTime;
                btnExportCancel.Enabled = true;
                progressBarAdv1.Maximum = 0;
                oisExporter.IsExportToWebService = false;
                btnExportToFileStart.Enabled = false;
                oisExporter.Start();
            }
            else
            {
                MessageBox.Show("Для архивов .ehf, экспорт временно невозможен.", "Внимание");
            }
        }

        private void btnExportCancel_Click(object sender, EventArgs e)
        {
            // The start button is re-enabled only by the completed handler, not here.
            oisExporter.Stop();
            btnExportCancel.Enabled = false;
        }

        /// <summary>
        /// Only fills the text box; the chosen path takes effect when a start button reads it. The
        /// suggested name comes from the last path read at a start click or from the constructor
        /// default.
        /// </summary>
        private void btnCreateFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog _fbdOutFile = new SaveFileDialog();
            _fbdOutFile.Filter = "(*.xml)|*.xml";
            _fbdOutFile.FileName = System.IO.Path.GetFileName(_saveFilePath);
            _fbdOutFile.Title = ExportToOISWindowStrings.SaveFileDialogTitle;
            if (_fbdOutFile.ShowDialog() == DialogResult.OK)
            {
                tbSaveFilePath.Text = _fbdOutFile.FileName;
            }
            _fbdOutFile.Dispose();
        }

        private void btnExportToWebStart_Click(object sender, EventArgs e)
        {

            _saveFilePath = tbSaveFilePath.Text;
            _startDateTime = (string)cbStartDateTime.SelectedItem;
            _endDateTime = (string)cbEndDateTime.SelectedItem;

            progressBarAdv1.Value = 0;
            string webServiceUrl = tbWebServiceUrl.Text.Trim();
            if (_projectBlock != null && _orionInfo == null)
            {
                // Prefixes the file name with an underscore, for example C:\App\x.xml becomes
                // C:\App\_x.xml; the prefixed value also stays in _saveFilePath for the file
                // dialog's suggestion.
                _saveFilePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(_saveFilePath), "_" + System.IO.Path.GetFileName(_saveFilePath));
                oisExporter.SaveFilePath = _saveFilePath;
                oisExporter.StartDateTime = _startDateTime;
                oisExporter.EndDateTime = _endDateTime;
                btnExportCancel.Enabled = true;
                progressBarAdv1.Maximum = 0;
                // The flag and address must be set before Start; the flag also makes the progress
                // handler show the exporter's message.
                oisExporter.IsExportToWebService = true;
                oisExporter.WebServiceUrl = webServiceUrl;
                oisExporter.Start();
            }
            else
            {
                MessageBox.Show("Для архивов .ehf, экспорт временно невозможен.", "Внимание");
            }
        }

        /// <summary>
        /// Clears any filters left on the grid and saves the trimmed address so the next opening of
        /// either form starts with it.
        /// </summary>
        private void ExportToOISForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            _gridGroupingControl.TableDescriptor.RecordFilters.Clear();
            Properties.Settings.Default.WebServiceUrl = tbWebServiceUrl.Text.Trim();
            Properties.Settings.Default.Save();
        }
        #endregion

    }
}
