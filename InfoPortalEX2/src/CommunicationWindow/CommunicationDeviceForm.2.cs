/*
 * Provides the window for a serial-connected device: connecting and disconnecting, reading and
 * writing its settings, and reading or clearing its archive. Each button hands the work to one
 * shared Device object, which takes the serial port and response period only when Connect is
 * clicked. The device reports back through the events wired in the constructor. Those handlers
 * move control updates onto the form's UI thread with Invoke or BeginInvoke, write the received
 * text to .UST or .ARH files, and then call back into the main form through the public delegate
 * fields and MainFormLink. MainFormLink must be assigned before the device reports anything or the
 * user disconnects, because those paths dereference it unchecked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.IO.Ports;

using brasavel.CustomGUIComponent;

namespace InfoPortalEX2.CommunicationWindow
{
    public partial class CommunicationDeviceForm : Form
    {
        #region Delegate

        public delegate void ExecuteEventHandler_MouseMoveDelegate(object sender, MouseEventArgs e);
        public delegate void LoadImageFromFileDelegate(String fileName);
        public delegate void SetActiveTabPageDelegate(int TabPageIndex);
        private delegate DialogResult ShowSaveFileDialogInvoker();
        public delegate String GetSettings();
        public delegate String GetHeader();

        /// <summary>
        /// Callback fields the owner assigns to reach into the main form. The save handlers invoke
        /// them through mainFormLink.Invoke, so they run on the main form's thread, and skip any
        /// that are still null.
        /// </summary>
        public LoadImageFromFileDelegate LoadImageFile = null;
        public SetActiveTabPageDelegate SetActivePage = null;
        public ExecuteEventHandler_MouseMoveDelegate ExecuteEvent_MouseMove = null;
        /// <summary>
        /// WriteSettingsButton_Click sends nothing while this is null. GetHeaderString has no null
        /// check of its own and is only reached once this one is set.
        /// </summary>
        public GetSettings GetSettingsString = null;
        public GetHeader GetHeaderString = null;

        #endregion

        #region Properties

        public TabControlAdvEx JournalTabControl
        {
            get { return journalTabControl; }
            set { journalTabControl = value; }
        }
        public MainForm MainFormLink
        {
            get { return mainFormLink; }
            set { mainFormLink = value; }
        }

        #endregion

        #region Private Fields

        private TabControlAdvEx journalTabControl = new TabControlAdvEx();

        private MainForm mainFormLink = null;
        
        /// <summary>
        /// Configured from saved settings in the constructor and replaced wholesale by the port
        /// settings dialog. Device.SerialPort receives it only when Connect is clicked, so a change
        /// made while connected takes effect at the next connection.
        /// </summary>
        private SerialPort serialPort = new SerialPort();
        /// <summary>
        /// Like serialPort, this is passed to the device only in ConnectionButton_Click.
        /// </summary>
        private int responsePeriod = 1; //Period response unit in second. Default - 1 second.
        private int numbersOfTry = 1;

        /// <summary>
        /// The single device shared by every button handler. Its events are subscribed once, in the
        /// constructor.
        /// </summary>
        Device device = new Device();

        #endregion

        public CommunicationDeviceForm()
        {
            // The command buttons start disabled. They are enabled only when the device reports a
            // completed connection (IsConnectComplete or ConnectionStatus 1), and disabled again
            // on disconnect or status 0.
            InitializeComponent();

            this.ReadArhiveFileButton.Enabled = false;
            this.ClearArhiveFileButton.Enabled = false;

            this.ReadSettingsButton.Enabled = false;
            this.WriteSettingsButton.Enabled = false;
            this.WriteDefaultSettingsButton.Enabled = false;

            //Connect status
            ConnectionStatusToolStripStatusLabel.Text = InfoPortalEX2.LocalizationStringsResources.CommunicationDeviceFormStrings.NoConnection;
            ConnectionStatusToolStripStatusLabel.Image = Properties.Resources.close_128x128;

            //Setting Serial Port Object
            serialPort.PortName = Properties.Settings.Default.PortName;
            serialPort.BaudRate = Properties.Settings.Default.BaudRate;
            serialPort.Parity = Properties.Settings.Default.Parity;
            serialPort.StopBits = Properties.Settings.Default.StopBits;
            serialPort.DataBits = Properties.Settings.Default.DataBits;
            serialPort.ReadTimeout = Properties.Settings.Default.TimeOUT;
            // The response period and retry count come from the same saved settings as the port
            // parameters.
            responsePeriod = Properties.Settings.Default.ResponsePeriod;
            numbersOfTry = Properties.Settings.Default.NumbersOfTry;

            //Device events wiring
            device.UpdateGroupingGridEvent += new Device.UpdateGroupingGrid(device_UpdateGroupingGridEvent);
            device.SaveSettingsFileEvent += new Device.SaveSettingsFile(device_SaveSettingsFileEvent);
            device.SaveArhiveFileEvent += new Device.SaveArhiveFile(device_SaveArhiveFileEvent);
            device.UpdateConnectionStatusEvent += new Device.UpdateConnectionStatus(device_UpdateConnectionStatusEvent);
            device.GetCommandsStatusEvent += new Device.GetCommandsStatus(device_GetCommandsStatusEvent);
            device.UpdateProgressBarEvent += new Device.UpdateProgressBar(device_UpdateProgressBarEvent);
        }

        /// <summary>
        /// Shows the port settings dialog modally. Only on OK does it replace the port object and
        /// response period and show the chosen port, baud rate and data bits, e.g. "COM3; 9600;
        /// 8.". Cancel leaves the previous values in place.
        /// </summary>
        private void SerialPortSettingButton_Click(object sender, EventArgs e)
        {
            SerialPortSettingsForm serialPortSettingsForm = new SerialPortSettingsForm();
            serialPortSettingsForm.ShowDialog();
            if (serialPortSettingsForm.DialogResult == DialogResult.OK)
            {
                serialPort = serialPortSettingsForm.SerialPort;
                responsePeriod = serialPortSettingsForm.ResponsePeriod;

                ConnectionSettingsToolStripStatusLabel.Text = serialPort.PortName + "; " + serialPort.BaudRate.ToString() + "; " + serialPort.DataBits.ToString() + ".";
            }
        }
        //Linking
        private void ConnectionButton_Click(object sender, EventArgs e)
        {
            // The current port and period must be handed over before Connect, since the device
            // uses whatever it was given last. A successful call only refreshes the settings
            // label; the connection status label and the buttons change later, through device
            // events.
            device.SerialPort = serialPort;
            device.ResponsePeriod = responsePeriod;

            if (device.Connect() == true)
            {
                ConnectionSettingsToolStripStatusLabel.Text = serialPort.PortName + "; " +
                                                              serialPort.BaudRate.ToString() + "; " +
                                                              serialPort.DataBits.ToString() + ".";
            }
        }
        //Diconnect
        private void DisconnectionButton_Click(object sender, EventArgs e)
        {
            // On a successful disconnect this resets both this form's and the main form's status
            // labels, clears the progress bar and header grid, and disables the command buttons.
            // DisconnectionButton itself is left as it is.
            if (device.Disonnect() == true)
            {
                ConnectionStatusToolStripStatusLabel.Text = InfoPortalEX2.LocalizationStringsResources.CommunicationDeviceFormStrings.NoConnection;
                ConnectionStatusToolStripStatusLabel.Image = Properties.Resources.close_128x128;
                
                ToolStripProgressBar.Value = 0;

                this.mainFormLink.BeginInvoke(new EventHandler(delegate
                {
                    this.mainFormLink.ConnectionStatusToolStripStatusLabel.Text = InfoPortalEX2.LocalizationStringsResources.CommunicationDeviceFormStrings.NoConnection;
                    this.mainFormLink.ConnectionStatusToolStripStatusLabel.Image = Properties.Resources.close_128x128;
                }
                )); 

                gridGroupingControl1.DataSource = null;

                ReadArhiveFileButton.Enabled = false;
                ClearArhiveFileButton.Enabled = false;
                ReadSettingsButton.Enabled = false;
                WriteSettingsButton.Enabled = false;
                WriteDefaultSettingsButton.Enabled = false;
            }
        }

        //Read settings
        private void ReadSettingsButton_Click(object sender, EventArgs e)
        {
            // Each command resets the progress bar to 0 before starting, so the ticks from
            // device_UpdateProgressBarEvent count from the start of this operation.
            ToolStripProgressBar.Value = 0;

            device.ReadSettings();
        }
        //Write settings
        private void WriteSettingsButton_Click(object sender, EventArgs e)
        {
            ToolStripProgressBar.Value = 0;
            if (this.GetSettingsString != null)
            {
                // Sends "header:settings:.:.:." to the device. Both strings come from main-form
                // callbacks, invoked on the main form's thread. If the settings callback returns
                // null, nothing is sent.
                if (this.mainFormLink.Invoke(this.GetSettingsString) != null)
                {
                    String buffer = (String)this.mainFormLink.Invoke(this.GetHeaderString) + ":";
                    buffer += (String)this.mainFormLink.Invoke(this.GetSettingsString);
                    buffer += ":.:.:.";

                    device.WriteSettings(buffer.ToString());
                }
            }
        }
        //Write default settings
        private void WriteDefaultSettingsButton_Click(object sender, EventArgs e)
        {
            ToolStripProgressBar.Value = 0;

            device.WriteDefaultSettings();
        }
        //Read arhive
        private void ReadArhiveFileButton_Click(object sender, EventArgs e)
        {
            ToolStripProgressBar.Value = 0;

            device.ReadArhive();
        }
        //Clear arhive
        private void ClearArhiveFileButton_Click(object sender, EventArgs e)
        {
            ToolStripProgressBar.Value = 0;

            device.ClearArhive();
        }

        #region Device events

        /// <summary>
        /// Builds a one-row table with seven header columns filled from the device's Header, in the
        /// column order shown. It then swaps it into the grid synchronously on the UI thread,
        /// replacing any earlier table; disconnecting sets the data source back to null.
        /// </summary>
        public void device_UpdateGroupingGridEvent(Object sender)
        {
            Device d = (Device)sender;

            DataTable headerInfoTable = new DataTable();
            headerInfoTable.Columns.Add("Месторождение");
            headerInfoTable.Columns.Add("Куст");
            headerInfoTable.Columns.Add("Скважина");
            headerInfoTable.Columns.Add("Наименование КСУ");
            headerInfoTable.Columns.Add("Версия ПО");
            headerInfoTable.Columns.Add("Номер СУ");
            headerInfoTable.Columns.Add("Номер КСУ");
            
            DataRow row = headerInfoTable.NewRow();
            row[0] = d.Header.Plase;
            row[1] = d.Header.Node;
            row[2] = d.Header.Hole;
            row[3] = d.Header.NameKSU;
            row[4] = d.Header.SoftVersion;
            row[5] = d.Header.SerialNumberSU;
            row[6] = d.Header.SerialNumberKSU;
            headerInfoTable.Rows.Add(row);

            this.Invoke(new EventHandler(delegate
            {
                gridGroupingControl1.DataSource = headerInfoTable;
            }
            ));
        }

        /// <summary>
        /// Advances the progress bar by one tick per report, wrapping around instead of
        /// overflowing. With Maximum 100, a value of 100 passes the check (100 &gt; 99), resets to
        /// 0, and ends at 1. Completion handlers park the bar at Maximum - 1, so one further tick
        /// reaches Maximum without wrapping.
        /// </summary>
        public void device_UpdateProgressBarEvent(Object sender)
        {

            this.BeginInvoke(new EventHandler(delegate
            {
                if (ToolStripProgressBar.Value > (ToolStripProgressBar.Maximum - 1))
                {
                    ToolStripProgressBar.Value = 0;
                }

                ToolStripProgressBar.Value += 1;
            }
            ));
        }

        /// <summary>
        /// Each completion flag is checked on its own, so one report can queue several updates.
        /// They run in the order checked, and the last one queued sets the command status text.
        /// Only the connect branch enables the buttons.
        /// </summary>
        public void device_GetCommandsStatusEvent(Object sender)
        {
            Device d = (Device)sender;

            if (d.IsConnectComplete == true)
            {
                this.BeginInvoke(new EventHandler(delegate
                {
                    CommandsStatusToolStripStatusLabel.Text = InfoPortalEX2.LocalizationStringsResources.CommunicationDeviceFormStrings.IsConnectComplete;
                    ConnectionStatusToolStripStatusLabel.Text = InfoPortalEX2.LocalizationStringsResources.CommunicationDeviceFormStrings.Connection;
                    ConnectionStatusToolStripStatusLabel.Image = Properties.Resources.connect_128x128;

                    ReadArhiveFileButton.Enabled = true;
                    ClearArhiveFileButton.Enabled = true;

                    ReadSettingsButton.Enabled = true;
                    WriteSettingsButton.Enabled = true;
                    WriteDefaultSettingsButton.Enabled = true;
                }
                ));
            }
            if (d.IsReadArhiveComplete == true)
            {
                this.BeginInvoke(new EventHandler(delegate
                {
                    CommandsStatusToolStripStatusLabel.Text = InfoPortalEX2.LocalizationStringsResources.CommunicationDeviceFormStrings.IsReadArhiveComplete;

                    // Leaves the bar one step short of full. A later progress tick then fills it
                    // to Maximum rather than triggering the wrap back to 1.
                    ToolStripProgressBar.Value = ToolStripProgressBar.Maximum - 1;
                }
                ));
            }
            if (d.IsClearArhiveComplete == true)
            {
                this.BeginInvoke(new EventHandler(delegate
                {
                    CommandsStatusToolStripStatusLabel.Text = InfoPortalEX2.LocalizationStringsResources.CommunicationDeviceFormStrings.IsClearArhiveComplete;

                    ToolStripProgressBar.Value = ToolStripProgressBar.Maximum - 1;
                }
                ));
            }

            if (d.IsReadSettingsComplete == true)
            {
                this.BeginInvoke(new EventHandler(delegate
                {
                    CommandsStatusToolStripStatusLabel.Text = InfoPortalEX2.LocalizationStringsResources.CommunicationDeviceFormStrings.IsReadSettingsComplete;

                    ToolStripProgressBar.Value = ToolStripProgressBar.Maximum - 1;
                }
                ));
            }
            if (d.IsWriteSettingsComplete == true)
            {
                this.BeginInvoke(new EventHandler(delegate
                {
                    CommandsStatusToolStripStatusLabel.Text = InfoPortalEX2.LocalizationStringsResources.CommunicationDeviceFormStrings.IsWriteSettingsComplete;

                    ToolStripProgressBar.Value = ToolStripProgressBar.Maximum - 1;
                }
                ));
            }
            if (d.IsWriteDefaultSettingsComplete == true)
            {
                this.BeginInvoke(new EventHandler(delegate
                {
                    CommandsStatusToolStripStatusLabel.Text = InfoPortalEX2.LocalizationStringsResources.CommunicationDeviceFormStrings.IsWriteDefaultSettingsComplete;

                    ToolStripProgressBar.Value = ToolStripProgressBar.Maximum - 1;
                }
                ));
            }
        }

        /// <summary>
        /// Status 1 shows connected and enables every command button, including Disconnect. Status
        /// 0 shows not connected and disables the command buttons. Status 2 shows a connection
        /// attempt and leaves the buttons unchanged. Any other value changes nothing. Each branch
        /// also updates the main form's status label through its own BeginInvoke.
        /// </summary>
        public void device_UpdateConnectionStatusEvent(Object sender)
        {
            Device d = (Device)sender;

            if (d.ConnectionStatus == 1)
            {
                this.BeginInvoke(new EventHandler(delegate
                {
                    ConnectionStatusToolStripStatusLabel.Text = InfoPortalEX2.LocalizationStringsResources.CommunicationDeviceFormStrings.Connection;
                    ConnectionStatusToolStripStatusLabel.Image = Properties.Resources.connect_128x128;

                    DisconnectionButton.Enabled = true;
                    ReadArhiveFileButton.Enabled = true;
                    ClearArhiveFileButton.Enabled = true;
                    ReadSettingsButton.Enabled = true;
                    WriteSettingsButton.Enabled = true;
                    WriteDefaultSettingsButton.Enabled = true;
                }
                ));
                this.mainFormLink.BeginInvoke(new EventHandler(delegate
                {
                    this.mainFormLink.ConnectionStatusToolStripStatusLabel.Text = InfoPortalEX2.LocalizationStringsResources.CommunicationDeviceFormStrings.Connection;
                    this.mainFormLink.ConnectionStatusToolStripStatusLabel.Image = Properties.Resources.connect_128x128;
                }
                ));
            }
            if (d.ConnectionStatus == 0)
            {
                this.BeginInvoke(new EventHandler(delegate
                {
                    ConnectionStatusToolStripStatusLabel.Text = InfoPortalEX2.LocalizationStringsResources.CommunicationDeviceFormStrings.NoConnection;
                    ConnectionStatusToolStripStatusLabel.Image = Properties.Resources.close_128x128;

                    ReadArhiveFileButton.Enabled = false;
                    ClearArhiveFileButton.Enabled = false;

                    ReadSettingsButton.Enabled = false;
                    WriteSettingsButton.Enabled = false;
                    WriteDefaultSettingsButton.Enabled = false;
                }
                ));

                this.mainFormLink.BeginInvoke(new EventHandler(delegate
                {
                    this.mainFormLink.ConnectionStatusToolStripStatusLabel.Text = InfoPortalEX2.LocalizationStringsResources.CommunicationDeviceFormStrings.NoConnection;
                    this.mainFormLink.ConnectionStatusToolStripStatusLabel.Image = Properties.Resources.close_128x128;
                }
                ));
            }
            if (d.ConnectionStatus == 2)
            {
                this.BeginInvoke(new EventHandler(delegate
                {
                    ConnectionStatusToolStripStatusLabel.Text = InfoPortalEX2.LocalizationStringsResources.CommunicationDeviceFormStrings.ConnectionAttempt;
                    ConnectionStatusToolStripStatusLabel.Image = Properties.Resources.tryConnect_128x128;
                }
                ));
                this.mainFormLink.BeginInvoke(new EventHandler(delegate
                {
                    this.mainFormLink.ConnectionStatusToolStripStatusLabel.Text = InfoPortalEX2.LocalizationStringsResources.CommunicationDeviceFormStrings.ConnectionAttempt;
                    this.mainFormLink.ConnectionStatusToolStripStatusLabel.Image = Properties.Resources.tryConnect_128x128;
                }
                ));
            }
        }

        /// <summary>
        /// Saves the settings text the device collected to a .UST file, then asks the main form to
        /// load it and switch to tab page index 2. The progress update uses Invoke, so it finishes
        /// before the file work begins on the calling thread.
        /// </summary>
        public void device_SaveSettingsFileEvent(Object sender)
        {
            this.Invoke(new EventHandler(delegate
            {
                ToolStripProgressBar.Value = ToolStripProgressBar.Maximum - 1;
            }
            ));
            
            Device senderDevice = (Device)sender;

            string currentFolderPath;
            // An empty saved folder setting falls back to the application's startup folder. The
            // same rule applies in the archive handler, using FolderSavedJournal.
            if (Properties.Settings.Default.FolderSavedSetting != "")
            {
                currentFolderPath = Properties.Settings.Default.FolderSavedSetting;
            }
            else
            {
                currentFolderPath = Application.StartupPath;
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // The dialog's ShowDialog is wrapped in a delegate so it can be run on the UI thread
            // through this.Invoke, which returns its DialogResult.
            ShowSaveFileDialogInvoker d = new ShowSaveFileDialogInvoker(saveFileDialog.ShowDialog);

            //Setting up saveFileDialog.
            saveFileDialog.Filter = "(*.UST)|*.UST";
            saveFileDialog.InitialDirectory = currentFolderPath;
            saveFileDialog.Title = InfoPortalEX2.LocalizationStringsResources.CommunicationDeviceFormStrings.SaveFileDialogTitle_Setting;
            
            // The suggested name uses the form's own device header, while the text written comes
            // from the sender. Each header number is zero-padded to five digits, so an integer 42
            // becomes 00042.
            if (device.Header == null)
            {
                saveFileDialog.FileName = InfoPortalEX2.LocalizationStringsResources.CommunicationDeviceFormStrings.SettingsDefaultFileName;
            }
            else
            {
                saveFileDialog.FileName = "М-е" + String.Format("{0:d5}", device.Header.Plase) +
                                          " Куст" + String.Format("{0:d5}", device.Header.Node) +
                                          " скв" + String.Format("{0:d5}", device.Header.Hole) + "(№)";
            }

            // When checked, the user picks the path, and Cancel writes nothing and skips the
            // main-form callbacks. When unchecked, the suggested name is written straight into
            // currentFolderPath, and StreamWriter overwrites any existing file with that name.
            if (ShowSaveFileDialogCheckBox.Checked == true)
            {
                if ((DialogResult)this.Invoke(d) == DialogResult.OK)
                {
                    // The suffix is appended to the device's own builder, so the builder itself is
                    // changed, not a copy of its text.
                    senderDevice.SettingsStringBuilder.Append(".:.:.:.");
                    StreamWriter writer = new StreamWriter(saveFileDialog.FileName);
                    writer.Write(senderDevice.SettingsStringBuilder);
                    writer.Close();
                    if (this.LoadImageFile != null)
                    {
                        this.mainFormLink.Invoke(LoadImageFile, saveFileDialog.FileName);
                    }
                    if (this.ExecuteEvent_MouseMove != null)
                    {
                        // Calls the main form's mouse-move handler with a null sender and null
                        // event args. Whatever that handler does must tolerate both being null.
                        this.mainFormLink.Invoke(this.ExecuteEvent_MouseMove, new Object[2] { null, null });
                    }
                    if (this.SetActivePage != null)
                    {
                        this.mainFormLink.Invoke(this.SetActivePage, 2);
                    }
                }
            }
            else
            {
                // Path.GetFileName keeps only the name part of the suggestion, so the file always
                // lands in currentFolderPath.
                string fileName = Path.Combine(currentFolderPath, Path.GetFileName(saveFileDialog.FileName));
                senderDevice.SettingsStringBuilder.Append(":.:.:.");
                StreamWriter writer = new StreamWriter(fileName);
                writer.Write(senderDevice.SettingsStringBuilder);
                writer.Close();
                if (this.LoadImageFile != null)
                {
                    this.mainFormLink.Invoke(LoadImageFile, fileName);
                }
                if (this.ExecuteEvent_MouseMove != null)
                {
                    this.mainFormLink.Invoke(this.ExecuteEvent_MouseMove, new Object[2] { null, null });
                }
                if (this.SetActivePage != null)
                {
                    this.mainFormLink.Invoke(this.SetActivePage, 2);
                }
            }
        }

        /// <summary>
        /// Writes the archive text the device collected to an .ARH file named by the device. It
        /// follows the same dialog-or-direct rule as the settings handler, then asks the main form
        /// to load the file and show tab page index 1.
        /// </summary>
        public void device_SaveArhiveFileEvent(Object sender)
        {
            this.Invoke(new EventHandler(delegate
            {
                ToolStripProgressBar.Value = ToolStripProgressBar.Maximum - 1;
            }
            ));

            // This local holds the sender and hides the form's device field for the rest of the
            // method. Every device reference below therefore reads the sender's name and archive
            // text.
            Device device = (Device)sender;

            string currentFolderPath;
            if (Properties.Settings.Default.FolderSavedJournal != "")
            {
                currentFolderPath = Properties.Settings.Default.FolderSavedJournal;
            }
            else
            {
                currentFolderPath = Application.StartupPath;
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            ShowSaveFileDialogInvoker d = new ShowSaveFileDialogInvoker(saveFileDialog.ShowDialog);
            //Setting up 'saveFileDialog'
            saveFileDialog.Filter = "(*.ARH)|*.ARH";
            saveFileDialog.FileName = device.ArhiveFileNameFromDevice;
            saveFileDialog.InitialDirectory = currentFolderPath;
            saveFileDialog.Title = InfoPortalEX2.LocalizationStringsResources.CommunicationDeviceFormStrings.SaveFileDialogTitle_Journal;

            if (ShowSaveFileDialogCheckBox.Checked == true)
            {
                if ((DialogResult)this.Invoke(d) == DialogResult.OK)
                {
                    StreamWriter writer = new StreamWriter(saveFileDialog.FileName);
                    writer.Write(device.ArhiveStringBuilder);
                    writer.Close();
                    if (this.LoadImageFile != null)
                    {
                        this.mainFormLink.Invoke(LoadImageFile, saveFileDialog.FileName);
                    }
                    if (this.ExecuteEvent_MouseMove != null)
                    {
                        this.mainFormLink.Invoke(this.ExecuteEvent_MouseMove, new Object[2] { null, null });
                    }
                    if (this.SetActivePage != null)
                    {
                        this.mainFormLink.Invoke(this.SetActivePage, 1);
                    }
                }
            }
            else
            {
                // Any directory part of the device-supplied name is dropped, so the archive is
                // written into the chosen folder. An existing file with the same name is
                // overwritten.
                string fileName = Path.Combine(currentFolderPath, Path.GetFileName(device.ArhiveFileNameFromDevice));
                StreamWriter writer = new StreamWriter(fileName);
                writer.Write(device.ArhiveStringBuilder);
                writer.Close();

                if (this.LoadImageFile != null)
                {
                    this.mainFormLink.Invoke(LoadImageFile, fileName);
                }
                if (this.ExecuteEvent_MouseMove != null)
                {
                    this.mainFormLink.Invoke(this.ExecuteEvent_MouseMove, new Object[2] { null, null });
                }
                if (this.SetActivePage != null)
                {
                    this.mainFormLink.Invoke(this.SetActivePage, 1);
                }
            }
        }
        #endregion

        /// <summary>
        /// A user close only hides the window, keeping this form, its device and its connection
        /// alive for the next time it is shown. Closes for any other reason go ahead normally.
        /// </summary>
        private void CommunicationDeviceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}
