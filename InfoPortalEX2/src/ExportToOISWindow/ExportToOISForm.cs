/*
 * Exports the caller's grid rows to an XML file or to a web service through one OisExporter, with
 * progress display and cancel. The constructor clears the grid's record filters and fills the
 * start and end combo boxes from column 1 of every record. It then builds a default file path from
 * the last record's time and from the device or archive fields. Each start button copies the path
 * and chosen bounds into the exporter and calls Start; the exporter's completion and progress
 * events then drive the progress bar and buttons. The service address is loaded from application
 * settings and saved back when the window closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using image;
using brasavel.IxnomexEHFParserWrapper;
using brasavel.ExporterToOIS;
using InfoPortalEX2.LocalizationStringsResources;
using InfoPortalEX2.Properties;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace InfoPortalEX2.ExportToOISWindow
{
    public partial class ExportToOISForm : Form
    {
        /// <summary>
        /// Runs the export and raises ExportCompleted and ExportProgressChanged; one instance
        /// serves both file and web exports for the form's lifetime.
        /// </summary>
        private OisExporter oisExporter = null;

        /// <summary>
        /// These three values are refreshed from the controls on every start click, so they only
        /// hold what was last sent to the exporter.
        /// </summary>
        private string _saveFilePath = string.Empty;
        private string _startDateTime = string.Empty;
        private string _endDateTime = string.Empty;
        /// <summary>
        /// Together with _orionInfo, this picks the branch: a project block without archive info is
        /// the only case that can be exported.
        /// </summary>
        private ProjectBlock _projectBlock = null;
        private ARHIVE_INFO _orionInfo = null;

        private GridGroupingControl _gridGroupingControl = null;

        public ExportToOISForm(GridGroupingControl grouoingGrid, ProjectBlock projectBlock, ARHIVE_INFO orionInfo)
        {
            this.InitializeComponent();

            this._gridGroupingControl = grouoingGrid;
            this._projectBlock = projectBlock;
            this._orionInfo = orionInfo;

            this.InitOisExporter();
            this.InitDateTimeComboBox();

            // Needs at least one record whose column-1 text DateTime.Parse accepts. It runs after
            // InitDateTimeComboBox has cleared the record filters, so this is the last record of
            // the whole table.
            var countRecords = this._gridGroupingControl.Table.FilteredRecords.Count - 1;
            var nameColumn = this._gridGroupingControl.TableDescriptor.Columns[1].Name;
            var lastRecord = this._gridGroupingControl.Table.FilteredRecords[countRecords][nameColumn].ToString();
            var curDatetime = DateTime.Parse(lastRecord);

            // A project block without archive info names the file from its device name and place,
            // node and hole; any other combination reads NameSU, Field, Cluster and Well from the
            // archive info.
            if (this._projectBlock != null && this._orionInfo == null)
            {
                string outname = curDatetime.ToString(ExportToOISWindowStrings.OutFileNameDateTimeFormat) + "_" +
                                 this._projectBlock.Beus.IDD.DeviceName + "_" +
                                 this._projectBlock.ImHead.Place + "-" +
                                 this._projectBlock.ImHead.Node + "-" +
                                 this._projectBlock.ImHead.Hole + ".xml";
                // Strips every slash so that no part of the name is taken as a directory separator
                // by Path.Combine.
                outname = outname.Replace("/", "");
                this._saveFilePath = Path.Combine(Application.StartupPath, outname);
            }
            else
            {
                string outname = curDatetime.ToString(ExportToOISWindowStrings.OutFileNameDateTimeFormat) + "_" + this._orionInfo.NameSU + "_" +
                                 this._orionInfo.Field + "-" +
                                 this._orionInfo.Cluster + "-" +
                                 this._orionInfo.Well + ".xml";
                outname = outname.Replace("/", "");

                this._saveFilePath = Path.Combine(Application.StartupPath, outname);
            }

            // The text box is what each start click reads, so edits here or via the file dialog
            // replace this default.
            this.tbSaveFilePath.Text = this._saveFilePath;
            this.tbWebServiceUrl.Text = Properties.Settings.Default.WebServiceUrl;
            // Cancel only becomes usable once an export has been started.
            this.btnExportCancel.Enabled = false;
        }

        private void InitOisExporter()
        {
            this.oisExporter = new OisExporter(this._gridGroupingControl, this._projectBlock);
            this.oisExporter.ExportCompleted += this.oisExporter_ExportCompleted;
            this.oisExporter.ExportProgressChanged += this.oisExporter_ExportProgressChanged;
        }

        private void InitDateTimeComboBox()
        {
            // Clearing the filters first makes the combo boxes list every record, not just those
            // visible in the grid.
            this._gridGroupingControl.Table.TableDescriptor.RecordFilters.Clear();

            var tableData = (DataView)this._gridGroupingControl.DataSource;
            var listDatetimes = new List<string>();
            var nameColumn = this._gridGroupingControl.TableDescriptor.Columns[1].Name;
            for (int i = 0; i < this._gridGroupingControl.Table.FilteredRecords.Count; i++)
            {
                listDatetimes.Add(this._gridGroupingControl.Table.FilteredRecords[i][nameColumn].ToString());
            }

            var datetimes = listDatetimes.ToArray();
            this.cbStartDateTime.Items.AddRange(datetimes);
            this.cbEndDateTime.Items.AddRange(datetimes);

            // The default range runs from the first to the last record, i.e. everything, while
            // both bounds stay disabled until their check boxes are ticked.
            this.cbStartDateTime.SelectedIndex = 0;
            this.cbEndDateTime.SelectedIndex = this.cbEndDateTime.Items.Count - 1;

            this.cbStartDateTime.Enabled = false;
            this.cbEndDateTime.Enabled = false;
        }

        /// <summary>
        /// Handles three outcomes: error, cancel or success. In every case it re-enables the file
        /// start button and disables cancel.
        /// </summary>
        private void oisExporter_ExportCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // The sender is the exporter itself, cast to read the row index where the error
                // occurred.
                OisExporter obj = (OisExporter)sender;
                this.progressBarAdv1.CustomText = ExportToOISWindowStrings.ExportError + " Row:" + obj.ErrorIndexRow.ToString();
                MessageBox.Show(e.Error.Message + " Row:" + obj.ErrorIndexRow.ToString(), ExportToOISWindowStrings.ExportError);
            }
            else if (e.Cancelled)
            {
                this.progressBarAdv1.CustomText = ExportToOISWindowStrings.AbortExport;
            }
            else
            {
                // On success the bar is forced full, even if the last progress event fell short of
                // the maximum.
                this.progressBarAdv1.Value = this.progressBarAdv1.Maximum;
                this.progressBarAdv1.CustomText = ExportToOISWindowStrings.ExportCompletedSuccessfully;
            }
            this.btnExportToFileStart.Enabled = true;
            this.btnExportCancel.Enabled = false;
        }

        private void oisExporter_ExportProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Start clicks set Maximum to 0 as a marker. The first progress event then takes the
            // exporter's TotalPercentage, e.g. 250, and later events show text like "… 120 / 250".
            if (this.progressBarAdv1.Maximum == 0)
            {
                this.progressBarAdv1.Maximum = this.oisExporter.TotalPercentage;
            }

            this.progressBarAdv1.Value = e.ProgressPercentage;

            this.progressBarAdv1.CustomText = ExportToOISWindowStrings.ExportProgress + e.ProgressPercentage.ToString()
                                              + " / " + this.progressBarAdv1.Maximum.ToString();

            // During a web export a non-empty ProgressMessage from the exporter replaces the count
            // text.
            if (this.oisExporter.IsExportToWebService && this.oisExporter.ProgressMessage != string.Empty)
            {
                this.progressBarAdv1.CustomText = this.oisExporter.ProgressMessage;
            }
        }


        private void cbEnabledStartDateTime_CheckedChanged(object sender, EventArgs e)
        {
            // Any record filter on the grid is dropped when a bound is toggled. Unticking also
            // resets the bound to the first record, so the range covers everything again.
            this._gridGroupingControl.TableDescriptor.RecordFilters.Clear();
            if (this.cbEnabledStartDateTime.CheckState == CheckState.Checked)
            {
                this.cbStartDateTime.Enabled = true;
            }
            else
            {
                this.cbStartDateTime.Enabled = false;
                this.cbStartDateTime.SelectedIndex = 0;
            }
        }

        private void cbEnabledEndDateTime_CheckedChanged(object sender, EventArgs e)
        {
            this._gridGroupingControl.TableDescriptor.RecordFilters.Clear();
            if (this.cbEnabledEndDateTime.CheckState == CheckState.Checked)
            {
                this.cbEndDateTime.Enabled = true;
            }
            else
            {
                this.cbEndDateTime.Enabled = false;
                // Resets the end bound to the last record when it is unticked.
                this.cbEndDateTime.SelectedIndex = this.cbEndDateTime.Items.Count - 1;
            }
        }

        private void btnExportToFileStart_Click(object sender, EventArgs e)
        {
            // The path and bounds are read at click time, so a path chosen in the dialog or typed
            // by hand takes effect here.
            this._saveFilePath = this.tbSaveFilePath.Text;
            this._startDateTime = (string)this.cbStartDateTime.SelectedItem;
            this._endDateTime = (string)this.cbEndDateTime.SelectedItem;
            this.progressBarAdv1.Value = 0;

            // Only a project block without archive info is exported; otherwise a warning box is
            // shown and nothing starts.
            if (this._projectBlock != null && this._orionInfo == null)
            {
                this.oisExporter.SaveFilePath = this._saveFilePath;
                this.oisExporter.StartDateTime = this._startDateTime;
                this.oisExporter.EndDateTime = this._endDateTime;

                this.btnExportCancel.Enabled = true;
                this.progressBarAdv1.Maximum = 0;
                this.oisExporter.IsExportToWebService = false;
                // Stays disabled until ExportCompleted re-enables it, so a second file export
                // cannot start over a running one.
                this.btnExportToFileStart.Enabled = false;

                this.oisExporter.Start();
            }
            else
            {
                MessageBox.Show("Для архивов .ehf, экспорт временно невозможен.", "Внимание");
            }
        }

        private void btnExportCancel_Click(object sender, EventArgs e)
        {
            // The start button is not re-enabled here; that waits for ExportCompleted.
            this.oisExporter.Stop();
            this.btnExportCancel.Enabled = false;
        }

        private void btnCreateFile_Click(object sender, EventArgs e)
        {
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "(*.xml)|*.xml";
            // Only the current file name is pre-filled; the full path the user picks goes to the
            // text box for the next start.
            saveFileDialog.FileName = System.IO.Path.GetFileName(this._saveFilePath);
            saveFileDialog.Title = ExportToOISWindowStrings.SaveFileDialogTitle;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.tbSaveFilePath.Text = saveFileDialog.FileName;
            }
            saveFileDialog.Dispose();
        }

        private void btnExportToWebStart_Click(object sender, EventArgs e)
        {
            this._saveFilePath = this.tbSaveFilePath.Text;
            this._startDateTime = (string)this.cbStartDateTime.SelectedItem;
            this._endDateTime = (string)this.cbEndDateTime.SelectedItem;
            this.progressBarAdv1.Value = 0;

            string webServiceUrl = this.tbWebServiceUrl.Text.Trim();

            if (this._projectBlock != null && this._orionInfo == null)
            {
                // The web export writes to a sibling path with "_" prefixed to the name, e.g.
                // C:\App\out.xml becomes C:\App\_out.xml. Because the text box is reread on every
                // click, the prefix does not pile up.
                this._saveFilePath = Path.Combine(Path.GetDirectoryName(this._saveFilePath),
                    "_" + Path.GetFileName(this._saveFilePath));
                this.oisExporter.SaveFilePath = this._saveFilePath;
                this.oisExporter.StartDateTime = this._startDateTime;
                this.oisExporter.EndDateTime = this._endDateTime;

                this.btnExportCancel.Enabled = true;
                this.progressBarAdv1.Maximum = 0;
                this.oisExporter.IsExportToWebService = true;
                this.oisExporter.WebServiceUrl = webServiceUrl;

                this.oisExporter.Start();
            }
            else
            {
                MessageBox.Show("Для архивов .ehf, экспорт временно невозможен.", "Внимание");
            }
        }

        private void ExportToOISForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The grid belongs to the caller, so its record filters are cleared before the window
            // goes away.
            this._gridGroupingControl.TableDescriptor.RecordFilters.Clear();

            // The trimmed address is stored in the same setting the test window uses, so whichever
            // window closes last decides the saved value.
            Properties.Settings.Default.WebServiceUrl = this.tbWebServiceUrl.Text.Trim();
            Properties.Settings.Default.Save();
        }
    }
}
