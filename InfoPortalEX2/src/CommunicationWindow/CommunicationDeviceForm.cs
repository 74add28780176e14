/*
 * Drives one Device object from a service window and reflects what it reports back on this window
 * and on the main window. Button handlers pass the serial port settings to the device and start
 * its connect, read, write and clear commands. The device reports back through events that this
 * form subscribes to in its constructor, and since the handlers marshal through Invoke or
 * BeginInvoke they can run off the UI thread. After a settings or archive read, the received text
 * is written to a file, and the main window is told through the public delegates to load it and
 * switch tabs. Command buttons stay disabled until the device reports a connection and are
 * disabled again on disconnect.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using InfoPortalEX2.CommunicationWindow;
using InfoPortalEX2.LocalizationStringsResources;
using InfoPortalEX2.Properties;
using brasavel.CustomGUIComponent;

namespace InfoPortalEX2.CommunicationWindow
{
	/// <summary>
	/// Closing by the user only hides this window, so one instance and its Device keep the
	/// connection between showings.
	/// </summary>
	public class CommunicationDeviceForm : Form
	{
		/// <summary>
		/// Called with the path of each saved file; it is always invoked on MainFormLink's thread,
		/// and a null delegate skips that step.
		/// </summary>
		public LoadImageFromFileDelegate LoadImageFile;

		public SetActiveTabPageDelegate SetActivePage;

		public ExecuteEventHandler_MouseMoveDelegate ExecuteEvent_MouseMove;

		/// <summary>
		/// Supplies the settings text to send; WriteSettingsButton_Click sends nothing while this
		/// is null or returns null.
		/// </summary>
		public GetSettings GetSettingsString;

		public GetHeader GetHeaderString;

		public TabControlAdvEx JournalTabControl { get; set; } = new TabControlAdvEx();


		public MainForm MainFormLink { get; set; }

		/// <summary>The program configuration, handed to the device for its XML configuration folders.</summary>
		public Settings.Setting Config { set { device.Config = value; } }

		public delegate void ExecuteEventHandler_MouseMoveDelegate(object sender, MouseEventArgs e);

		public delegate void LoadImageFromFileDelegate(string fileName);

		public delegate void SetActiveTabPageDelegate(int TabPageIndex);

		private delegate DialogResult ShowSaveFileDialogInvoker();

		public delegate string GetSettings();

		public delegate string GetHeader();

		private IContainer components;

		/// <summary>
		/// Replaced as a whole by the settings dialog, and handed to the device only when
		/// ConnectionButton_Click runs, so a new port takes effect on the next connect.
		/// </summary>
		private SerialPort serialPort = new SerialPort();

		private int responsePeriod = 1;

		private int numbersOfTry = 1;

		/// <summary>
		/// A single device instance serves every command button and raises all the events handled
		/// below.
		/// </summary>
		private Device device = new Device();

		private StatusStrip statusStrip1;

		private ToolStripStatusLabel ConnectionStatusToolStripStatusLabel;

		private ToolStripStatusLabel toolStripStatusLabel2;

		private ToolStripStatusLabel ConnectionSettingsToolStripStatusLabel;

		private Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl gridGroupingControl1;

		private Button SerialPortSettingButton;

		private Button ConnectionButton;

		private Button DisconnectionButton;

		private Button ReadSettingsButton;

		private Button ReadArhiveFileButton;

		private Button WriteSettingsButton;

		private Button ClearArhiveFileButton;

		private ToolStripProgressBar ToolStripProgressBar;

		private CheckBox ShowSaveFileDialogCheckBox;

		private Button WriteDefaultSettingsButton;

		private ToolStripStatusLabel CommandsStatusToolStripStatusLabel;

		private ToolStripStatusLabel toolStripStatusLabel1;

		public CommunicationDeviceForm()
		{
			// Command buttons start disabled; device_UpdateConnectionStatusEvent and
			// device_GetCommandsStatusEvent enable them once the device reports a connection.
			InitializeComponent();
            ReadArhiveFileButton.Enabled = false;
			ClearArhiveFileButton.Enabled = false;
			ReadSettingsButton.Enabled = false;
			WriteSettingsButton.Enabled = false;
			WriteDefaultSettingsButton.Enabled = false;
			ConnectionStatusToolStripStatusLabel.Text = CommunicationDeviceFormStrings.NoConnection;
			ConnectionStatusToolStripStatusLabel.Image = Resources.close_128x128;
			serialPort.PortName = Properties.Settings.Default.PortName;
			serialPort.BaudRate = Properties.Settings.Default.BaudRate;
			serialPort.Parity = Properties.Settings.Default.Parity;
			serialPort.StopBits = Properties.Settings.Default.StopBits;
			serialPort.DataBits = Properties.Settings.Default.DataBits;
			serialPort.ReadTimeout = Properties.Settings.Default.TimeOUT;
			responsePeriod = Properties.Settings.Default.ResponsePeriod;
			numbersOfTry = Properties.Settings.Default.NumbersOfTry;
			// Subscribed once for the form's lifetime; the handlers cast the sender back to
			// Device.
			device.UpdateGroupingGridEvent += device_UpdateGroupingGridEvent;
			device.SaveSettingsFileEvent += device_SaveSettingsFileEvent;
			device.SaveArhiveFileEvent += device_SaveArhiveFileEvent;
			device.UpdateConnectionStatusEvent += device_UpdateConnectionStatusEvent;
			device.GetCommandsStatusEvent += device_GetCommandsStatusEvent;
			device.UpdateProgressBarEvent += device_UpdateProgressBarEvent;
		}

		private void SerialPortSettingButton_Click(object sender, EventArgs e)
		{
			SerialPortSettingsForm serialPortSettingsForm = new SerialPortSettingsForm();
			serialPortSettingsForm.ShowDialog();
			// On cancel the current port and response period are kept unchanged.
			if (serialPortSettingsForm.DialogResult == DialogResult.OK)
			{
				serialPort = serialPortSettingsForm.SerialPort;
				responsePeriod = serialPortSettingsForm.ResponsePeriod;
				ConnectionSettingsToolStripStatusLabel.Text = serialPort.PortName + "; " + serialPort.BaudRate.ToString() + "; " + serialPort.DataBits.ToString() + ".";
			}
		}

		private void ConnectionButton_Click(object sender, EventArgs e)
		{
			// The port and period must be set before Connect; the status label and buttons change
			// later through the device's events, and here only the settings label changes on
			// success.
			device.SerialPort = serialPort;
			device.ResponsePeriod = responsePeriod;
			if (device.Connect())
			{
				ConnectionSettingsToolStripStatusLabel.Text = serialPort.PortName + "; " + serialPort.BaudRate.ToString() + "; " + serialPort.DataBits.ToString() + ".";
			}
		}

		private void DisconnectionButton_Click(object sender, EventArgs e)
		{
			// When the device refuses to disconnect, nothing on screen changes.
			if (!device.Disonnect())
			{
				return;
			}
			ConnectionStatusToolStripStatusLabel.Text = CommunicationDeviceFormStrings.NoConnection;
			ConnectionStatusToolStripStatusLabel.Image = Resources.close_128x128;
			ToolStripProgressBar.Value = 0;
			MainFormLink.BeginInvoke((EventHandler)delegate
			{
				MainFormLink.ConnectionStatusToolStripStatusLabel.Text = CommunicationDeviceFormStrings.NoConnection;
				MainFormLink.ConnectionStatusToolStripStatusLabel.Image = Resources.close_128x128;
			});
			// Clearing the grid drops the identification row shown by
			// device_UpdateGroupingGridEvent.
			gridGroupingControl1.DataSource = null;
			ReadArhiveFileButton.Enabled = false;
			ClearArhiveFileButton.Enabled = false;
			ReadSettingsButton.Enabled = false;
			WriteSettingsButton.Enabled = false;
			WriteDefaultSettingsButton.Enabled = false;
		}

		private void ReadSettingsButton_Click(object sender, EventArgs e)
		{
			// Each command resets the bar; device_UpdateProgressBarEvent then advances it one step
			// per tick.
			ToolStripProgressBar.Value = 0;
			device.ReadSettings();
		}

		private void WriteSettingsButton_Click(object sender, EventArgs e)
		{
			ToolStripProgressBar.Value = 0;
			// The frame is the header, a colon, the settings text and a closing marker; with
			// header "H" and settings "S" the device receives "H:S:.:.:.".
			if (GetSettingsString != null && MainFormLink.Invoke(GetSettingsString) != null)
			{
				string text = (string)MainFormLink.Invoke(GetHeaderString) + ":";
				text += (string)MainFormLink.Invoke(GetSettingsString);
				text += ":.:.:.";
				device.WriteSettings(text);
			}
		}

		private void WriteDefaultSettingsButton_Click(object sender, EventArgs e)
		{
			ToolStripProgressBar.Value = 0;
			device.WriteDefaultSettings();
		}

		private void ReadArhiveFileButton_Click(object sender, EventArgs e)
		{
			ToolStripProgressBar.Value = 0;
			device.ReadArhive();
		}

		private void ClearArhiveFileButton_Click(object sender, EventArgs e)
		{
			ToolStripProgressBar.Value = 0;
			device.ClearArhive();
		}

		/// <summary>
		/// Builds a one-row table from the device header and binds it with a synchronous Invoke, so
		/// the grid shows the new row before the device continues.
		/// </summary>
		public void device_UpdateGroupingGridEvent(object sender)
		{
			Device device = (Device)sender;
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add("Месторождение");
			dataTable.Columns.Add("Куст");
			dataTable.Columns.Add("Скважина");
			dataTable.Columns.Add("Наименование КСУ");
			dataTable.Columns.Add("Версия ПО");
			dataTable.Columns.Add("Номер СУ");
			dataTable.Columns.Add("Номер КСУ");
			DataRow dataRow = dataTable.NewRow();
			dataRow[0] = device.Header.Plase;
			dataRow[1] = device.Header.Node;
			dataRow[2] = device.Header.Hole;
			dataRow[3] = device.Header.NameKSU;
			dataRow[4] = device.Header.SoftVersion;
			dataRow[5] = device.Header.SerialNumberSU;
			dataRow[6] = device.Header.SerialNumberKSU;
			dataTable.Rows.Add(dataRow);
			Invoke((EventHandler)delegate
			{
				gridGroupingControl1.DataSource = dataTable;
			});
		}

		/// <summary>
		/// Wraps instead of overflowing: with a maximum of 100 and a value of 100 the value goes to
		/// 0 and then 1, so a long transfer keeps cycling the bar.
		/// </summary>
		public void device_UpdateProgressBarEvent(object sender)
		{
			BeginInvoke((EventHandler)delegate
			{
				if (ToolStripProgressBar.Value > ToolStripProgressBar.Maximum - 1)
				{
					ToolStripProgressBar.Value = 0;
				}
				ToolStripProgressBar.Value++;
			});
		}

		/// <summary>
		/// Each flag set on the device posts its own status update in this order, so when several
		/// are true the last posted text stays on the label; completed commands put the bar one
		/// step short of full.
		/// </summary>
		public void device_GetCommandsStatusEvent(object sender)
		{
			Device device = (Device)sender;
			// A completed connect also enables every command button, the same as connection status
			// 1.
			if (device.IsConnectComplete)
			{
				BeginInvoke((EventHandler)delegate
				{
					CommandsStatusToolStripStatusLabel.Text = CommunicationDeviceFormStrings.IsConnectComplete;
					ConnectionStatusToolStripStatusLabel.Text = CommunicationDeviceFormStrings.Connection;
					ConnectionStatusToolStripStatusLabel.Image = Resources.connect_128x128;
					ReadArhiveFileButton.Enabled = true;
					ClearArhiveFileButton.Enabled = true;
					ReadSettingsButton.Enabled = true;
					WriteSettingsButton.Enabled = true;
					WriteDefaultSettingsButton.Enabled = true;
				});
			}
			if (device.IsReadArhiveComplete)
			{
				BeginInvoke((EventHandler)delegate
				{
					CommandsStatusToolStripStatusLabel.Text = CommunicationDeviceFormStrings.IsReadArhiveComplete;
					ToolStripProgressBar.Value = ToolStripProgressBar.Maximum - 1;
				});
			}
			if (device.IsClearArhiveComplete)
			{
				BeginInvoke((EventHandler)delegate
				{
					CommandsStatusToolStripStatusLabel.Text = CommunicationDeviceFormStrings.IsClearArhiveComplete;
					ToolStripProgressBar.Value = ToolStripProgressBar.Maximum - 1;
				});
			}
			if (device.IsReadSettingsComplete)
			{
				BeginInvoke((EventHandler)delegate
				{
					CommandsStatusToolStripStatusLabel.Text = CommunicationDeviceFormStrings.IsReadSettingsComplete;
					ToolStripProgressBar.Value = ToolStripProgressBar.Maximum - 1;
				});
			}
			if (device.IsWriteSettingsComplete)
			{
				BeginInvoke((EventHandler)delegate
				{
					CommandsStatusToolStripStatusLabel.Text = CommunicationDeviceFormStrings.IsWriteSettingsComplete;
					ToolStripProgressBar.Value = ToolStripProgressBar.Maximum - 1;
				});
			}
			if (device.IsWriteDefaultSettingsComplete)
			{
				BeginInvoke((EventHandler)delegate
				{
					CommandsStatusToolStripStatusLabel.Text = CommunicationDeviceFormStrings.IsWriteDefaultSettingsComplete;
					ToolStripProgressBar.Value = ToolStripProgressBar.Maximum - 1;
				});
			}
		}

		/// <summary>
		/// Status 1 means connected, 0 not connected and 2 a connection attempt, each mirrored on
		/// the main window's status label; any other value changes nothing.
		/// </summary>
		public void device_UpdateConnectionStatusEvent(object sender)
		{
			switch (((Device)sender).ConnectionStatus)
			{
			case 1:
			{
				BeginInvoke((EventHandler)delegate
				{
					ConnectionStatusToolStripStatusLabel.Text = CommunicationDeviceFormStrings.Connection;
					ConnectionStatusToolStripStatusLabel.Image = Resources.connect_128x128;
					// Connection status 1 is the only place that enables DisconnectionButton.
					DisconnectionButton.Enabled = true;
					ReadArhiveFileButton.Enabled = true;
					ClearArhiveFileButton.Enabled = true;
					ReadSettingsButton.Enabled = true;
					WriteSettingsButton.Enabled = true;
					WriteDefaultSettingsButton.Enabled = true;
				});
				MainFormLink.BeginInvoke((EventHandler)delegate
				{
					MainFormLink.ConnectionStatusToolStripStatusLabel.Text = CommunicationDeviceFormStrings.Connection;
					MainFormLink.ConnectionStatusToolStripStatusLabel.Image = Resources.connect_128x128;
				});
				break;
			}
			case 0:
			{
				BeginInvoke((EventHandler)delegate
				{
					ConnectionStatusToolStripStatusLabel.Text = CommunicationDeviceFormStrings.NoConnection;
					ConnectionStatusToolStripStatusLabel.Image = Resources.close_128x128;
					ReadArhiveFileButton.Enabled = false;
					ClearArhiveFileButton.Enabled = false;
					ReadSettingsButton.Enabled = false;
					WriteSettingsButton.Enabled = false;
					WriteDefaultSettingsButton.Enabled = false;
				});
				MainFormLink.BeginInvoke((EventHandler)delegate
				{
					MainFormLink.ConnectionStatusToolStripStatusLabel.Text = CommunicationDeviceFormStrings.NoConnection;
					MainFormLink.ConnectionStatusToolStripStatusLabel.Image = Resources.close_128x128;
				});
				break;
			}
			case 2:
			{
				BeginInvoke((EventHandler)delegate
				{
					ConnectionStatusToolStripStatusLabel.Text = CommunicationDeviceFormStrings.ConnectionAttempt;
					ConnectionStatusToolStripStatusLabel.Image = Resources.tryConnect_128x128;
				});
				MainFormLink.BeginInvoke((EventHandler)delegate
				{
					MainFormLink.ConnectionStatusToolStripStatusLabel.Text = CommunicationDeviceFormStrings.ConnectionAttempt;
					MainFormLink.ConnectionStatusToolStripStatusLabel.Image = Resources.tryConnect_128x128;
				});
				break;
			}
			}
		}

		/// <summary>
		/// Called once the settings have been read; the bar is filled first and then the text is
		/// saved, either where the user picks in a dialog or straight to the default folder.
		/// </summary>
		public void device_SaveSettingsFileEvent(object sender)
		{
			Invoke((EventHandler)delegate
			{
				ToolStripProgressBar.Value = ToolStripProgressBar.Maximum - 1;
			});
			Device device = (Device)sender;
			 // An empty folder setting falls back to the application's startup folder.
			 string folder = ((!(Properties.Settings.Default.FolderSavedSetting != "")) ? Application.StartupPath : Properties.Settings.Default.FolderSavedSetting);
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			// ShowDialog is wrapped in a delegate so Invoke can run it on the form's UI thread.
			ShowSaveFileDialogInvoker showDialog = saveFileDialog.ShowDialog;
			saveFileDialog.Filter = "(*.UST)|*.UST";
			saveFileDialog.InitialDirectory = folder;
			saveFileDialog.Title = CommunicationDeviceFormStrings.SaveFileDialogTitle_Setting;
			if (device.Header == null)
			{
				saveFileDialog.FileName = CommunicationDeviceFormStrings.SettingsDefaultFileName;
			}
			else
			{
				// With a header, the default name is built from its place, node and hole fields;
				// for an integer the d5 format pads to five digits, so 42 becomes 00042.
				saveFileDialog.FileName = "М-е" + string.Format("{0:d5}", device.Header.Plase) + " Куст" + string.Format("{0:d5}", device.Header.Node) + " скв" + string.Format("{0:d5}", device.Header.Hole) + "(№)";
			}
			if (ShowSaveFileDialogCheckBox.Checked)
			{
				if ((DialogResult)Invoke(showDialog) != DialogResult.OK)
				{
					return;
				}
				// The text is appended to the device's builder itself, so the marker stays in it
				// after the save.
				device.SettingsStringBuilder.Append(".:.:.:.");
				StreamWriter streamWriter = new StreamWriter(saveFileDialog.FileName);
				streamWriter.Write(device.SettingsStringBuilder);
				streamWriter.Close();
				// After writing, the main window loads the file, gets a synthetic left-button
				// mouse move at (100,100) and is switched to page index 2.
				if (LoadImageFile != null)
				{
					MainFormLink.Invoke(LoadImageFile, saveFileDialog.FileName);
				}
				if (ExecuteEvent_MouseMove != null)
				{
					MainFormLink.Invoke(ExecuteEvent_MouseMove, null, new MouseEventArgs(MouseButtons.Left, 0, 100, 100, 0));
				}
				if (SetActivePage != null)
				{
					MainFormLink.Invoke(SetActivePage, 2);
				}
			}
			else
			{
				// Without a dialog the default file name, with the .UST extension the dialog would
				// add, is combined with the folder, and the save is abandoned when the result falls
				// outside that folder.
				string filePath = Path.Combine(folder,  saveFileDialog.FileName + ".UST");
				if (!IsInsideFolder(folder, filePath))
				{
					return;
				}
				device.SettingsStringBuilder.Append(":.:.:.");
				StreamWriter streamWriter2 = new StreamWriter(filePath);
				streamWriter2.Write(device.SettingsStringBuilder);
				streamWriter2.Close();
				if (LoadImageFile != null)
				{
					MainFormLink.Invoke(LoadImageFile, filePath);
				}
				if (ExecuteEvent_MouseMove != null)
				{
					MainFormLink.Invoke(ExecuteEvent_MouseMove, null, new MouseEventArgs(MouseButtons.Left, 0, 100, 100, 0));
				}
				if (SetActivePage != null)
				{
					MainFormLink.Invoke(SetActivePage, 2);
				}
			}
		}

		/// <summary>
		/// Mirrors the settings save with the journal folder, the .ARH filter, the file name the
		/// device supplied and page index 1; nothing is appended to the archive text before it is
		/// written.
		/// </summary>
		public void device_SaveArhiveFileEvent(object sender)
		{
			Invoke((EventHandler)delegate
			{
				ToolStripProgressBar.Value = ToolStripProgressBar.Maximum - 1;
			});
			Device device = (Device)sender;
			 string folder = ((!(Properties.Settings.Default.FolderSavedJournal != "")) ? Application.StartupPath : Properties.Settings.Default.FolderSavedJournal);
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			ShowSaveFileDialogInvoker showDialog = saveFileDialog.ShowDialog;
			saveFileDialog.Filter = "(*.ARH)|*.ARH";
			saveFileDialog.FileName = device.ArhiveFileNameFromDevice;
			saveFileDialog.InitialDirectory = folder;
			saveFileDialog.Title = CommunicationDeviceFormStrings.SaveFileDialogTitle_Journal;
			if (ShowSaveFileDialogCheckBox.Checked)
			{
				if ((DialogResult)Invoke(showDialog) != DialogResult.OK)
				{
					return;
				}
				StreamWriter streamWriter = new StreamWriter(saveFileDialog.FileName);
				streamWriter.Write(device.ArhiveStringBuilder);
				streamWriter.Close();
				if (LoadImageFile != null)
				{
					MainFormLink.Invoke(LoadImageFile, saveFileDialog.FileName);
				}
				if (ExecuteEvent_MouseMove != null)
				{
					MainFormLink.Invoke(ExecuteEvent_MouseMove, null, new MouseEventArgs(MouseButtons.Left, 0, 100, 100, 0));
				}
				if (SetActivePage != null)
				{
					MainFormLink.Invoke(SetActivePage, 1);
				}
			}
			else
			{
				// The name comes from the device, so the combined path is checked against the
				// folder before anything is written.
				string filePath = Path.Combine(folder, device.ArhiveFileNameFromDevice);
				if (!IsInsideFolder(folder, filePath))
				{
					return;
				}
				StreamWriter streamWriter2 = new StreamWriter(filePath);
				streamWriter2.Write(device.ArhiveStringBuilder);
				streamWriter2.Close();
				if (LoadImageFile != null)
				{
					MainFormLink.Invoke(LoadImageFile, filePath);
				}
				if (ExecuteEvent_MouseMove != null)
				{
					MainFormLink.Invoke(ExecuteEvent_MouseMove, null, new MouseEventArgs(MouseButtons.Left, 0, 100, 100, 0));
				}
				if (SetActivePage != null)
				{
					MainFormLink.Invoke(SetActivePage, 1);
				}
			}
		}

		/// <summary>
		/// Both paths are made absolute and the folder gets exactly one trailing separator, so
		/// "C:\Data" accepts "C:\Data\a.ARH" but not "C:\DataX\a.ARH"; the comparison ignores case.
		/// </summary>
		private static bool IsInsideFolder(string folder, string path)
		{
			string folderFull = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string pathFull = Path.GetFullPath(path);
			return pathFull.StartsWith(folderFull, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Only the user's own close is cancelled; closes for any other reason go ahead and dispose
		/// the form.
		/// </summary>
		private void CommunicationDeviceForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the controls, applies the localized resources and wires the button and
		/// FormClosing handlers; the status strip shows its items in the order they are added here.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(CommunicationDeviceForm));
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.ConnectionStatusToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.CommandsStatusToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.ToolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
			this.ConnectionSettingsToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.gridGroupingControl1 = new Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl();
			this.SerialPortSettingButton = new System.Windows.Forms.Button();
			this.ConnectionButton = new System.Windows.Forms.Button();
			this.DisconnectionButton = new System.Windows.Forms.Button();
			this.ReadSettingsButton = new System.Windows.Forms.Button();
			this.ReadArhiveFileButton = new System.Windows.Forms.Button();
			this.WriteSettingsButton = new System.Windows.Forms.Button();
			this.ClearArhiveFileButton = new System.Windows.Forms.Button();
			this.ShowSaveFileDialogCheckBox = new System.Windows.Forms.CheckBox();
			this.WriteDefaultSettingsButton = new System.Windows.Forms.Button();
			statusStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)gridGroupingControl1).BeginInit();
			SuspendLayout();
			componentResourceManager.ApplyResources(statusStrip1, "statusStrip1");
			statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[6]
			{
				ConnectionStatusToolStripStatusLabel,
				toolStripStatusLabel1,
				CommandsStatusToolStripStatusLabel,
				toolStripStatusLabel2,
				ToolStripProgressBar,
				ConnectionSettingsToolStripStatusLabel
			});
			statusStrip1.Name = "statusStrip1";
			componentResourceManager.ApplyResources(ConnectionStatusToolStripStatusLabel, "ConnectionStatusToolStripStatusLabel");
			ConnectionStatusToolStripStatusLabel.Image = global::InfoPortalEX2.Properties.Resources.close_128x128;
			ConnectionStatusToolStripStatusLabel.Name = "ConnectionStatusToolStripStatusLabel";
			componentResourceManager.ApplyResources(toolStripStatusLabel1, "toolStripStatusLabel1");
			toolStripStatusLabel1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			toolStripStatusLabel1.Margin = new System.Windows.Forms.Padding(0);
			toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			componentResourceManager.ApplyResources(CommandsStatusToolStripStatusLabel, "CommandsStatusToolStripStatusLabel");
			CommandsStatusToolStripStatusLabel.Name = "CommandsStatusToolStripStatusLabel";
			componentResourceManager.ApplyResources(toolStripStatusLabel2, "toolStripStatusLabel2");
			toolStripStatusLabel2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			toolStripStatusLabel2.Name = "toolStripStatusLabel2";
			toolStripStatusLabel2.Spring = true;
			componentResourceManager.ApplyResources(ToolStripProgressBar, "ToolStripProgressBar");
			ToolStripProgressBar.Name = "ToolStripProgressBar";
			componentResourceManager.ApplyResources(ConnectionSettingsToolStripStatusLabel, "ConnectionSettingsToolStripStatusLabel");
			ConnectionSettingsToolStripStatusLabel.Name = "ConnectionSettingsToolStripStatusLabel";
			componentResourceManager.ApplyResources(gridGroupingControl1, "gridGroupingControl1");
			gridGroupingControl1.BackColor = System.Drawing.SystemColors.Window;
			gridGroupingControl1.Name = "gridGroupingControl1";
			gridGroupingControl1.VersionInfo = "10.203.0.75";
			componentResourceManager.ApplyResources(SerialPortSettingButton, "SerialPortSettingButton");
			SerialPortSettingButton.Name = "SerialPortSettingButton";
			SerialPortSettingButton.UseVisualStyleBackColor = true;
			SerialPortSettingButton.Click += new System.EventHandler(SerialPortSettingButton_Click);
			componentResourceManager.ApplyResources(ConnectionButton, "ConnectionButton");
			ConnectionButton.Name = "ConnectionButton";
			ConnectionButton.UseVisualStyleBackColor = true;
			ConnectionButton.Click += new System.EventHandler(ConnectionButton_Click);
			componentResourceManager.ApplyResources(DisconnectionButton, "DisconnectionButton");
			DisconnectionButton.Name = "DisconnectionButton";
			DisconnectionButton.UseVisualStyleBackColor = true;
			DisconnectionButton.Click += new System.EventHandler(DisconnectionButton_Click);
			componentResourceManager.ApplyResources(ReadSettingsButton, "ReadSettingsButton");
			ReadSettingsButton.Name = "ReadSettingsButton";
			ReadSettingsButton.UseVisualStyleBackColor = true;
			ReadSettingsButton.Click += new System.EventHandler(ReadSettingsButton_Click);
			componentResourceManager.ApplyResources(ReadArhiveFileButton, "ReadArhiveFileButton");
			ReadArhiveFileButton.Name = "ReadArhiveFileButton";
			ReadArhiveFileButton.UseVisualStyleBackColor = true;
			ReadArhiveFileButton.Click += new System.EventHandler(ReadArhiveFileButton_Click);
			componentResourceManager.ApplyResources(WriteSettingsButton, "WriteSettingsButton");
			WriteSettingsButton.Name = "WriteSettingsButton";
			WriteSettingsButton.UseVisualStyleBackColor = true;
			WriteSettingsButton.Click += new System.EventHandler(WriteSettingsButton_Click);
			componentResourceManager.ApplyResources(ClearArhiveFileButton, "ClearArhiveFileButton");
			ClearArhiveFileButton.Name = "ClearArhiveFileButton";
			ClearArhiveFileButton.UseVisualStyleBackColor = true;
			ClearArhiveFileButton.Click += new System.EventHandler(ClearArhiveFileButton_Click);
			componentResourceManager.ApplyResources(ShowSaveFileDialogCheckBox, "ShowSaveFileDialogCheckBox");
			ShowSaveFileDialogCheckBox.Name = "ShowSaveFileDialogCheckBox";
			ShowSaveFileDialogCheckBox.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(WriteDefaultSettingsButton, "WriteDefaultSettingsButton");
			WriteDefaultSettingsButton.Name = "WriteDefaultSettingsButton";
			WriteDefaultSettingsButton.UseVisualStyleBackColor = true;
			WriteDefaultSettingsButton.Click += new System.EventHandler(WriteDefaultSettingsButton_Click);
			componentResourceManager.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(WriteDefaultSettingsButton);
			base.Controls.Add(ShowSaveFileDialogCheckBox);
			base.Controls.Add(ClearArhiveFileButton);
			base.Controls.Add(WriteSettingsButton);
			base.Controls.Add(ReadArhiveFileButton);
			base.Controls.Add(ReadSettingsButton);
			base.Controls.Add(DisconnectionButton);
			base.Controls.Add(ConnectionButton);
			base.Controls.Add(SerialPortSettingButton);
			base.Controls.Add(gridGroupingControl1);
			base.Controls.Add(statusStrip1);
			Name = "CommunicationDeviceForm";
			base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(CommunicationDeviceForm_FormClosing);
			statusStrip1.ResumeLayout(false);
			statusStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)gridGroupingControl1).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	} //CommunicationDeviceForm
} //CommunicationWindow
