/*
 * Reads archives from a USI device over Modbus RTU (devusi.USI). Connect opens the port with the
 * program's port settings and lists the device's archives, decoded with the XML configurations of
 * the program configuration; the checked archives are read into .ARH files of the chosen folder,
 * which the viewer opens, or deleted from the device. The device is asked on a worker thread, one
 * operation at a time, which hands its result back through BeginInvoke; the device's progress events
 * move the progress bar.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using devusi;
using InfoPortalEX2.CommunicationWindow;
using InfoPortalEX2.LocalizationStringsResources;

namespace InfoPortalEX2
{
	public class USI_Form : Form
	{
		/// <summary>
		/// Device link used by every operation. The worker thread calls it, while the window reads
		/// IsPortOpen only after an operation completes.
		/// </summary>
		private readonly USI usi;

		/// <summary>
		/// Holds the chosen port parameters. ConnectButton_Click copies them into usi.
		/// </summary>
		private SerialPort serialPort = new SerialPort();

		/// <summary>Bytes received during the running operation.</summary>
		private long receivedBytes;

		/// <summary>The rows of the device's archives, listed by the last operation.</summary>
		private List<ListViewItem> listed;

		/// <summary>Set on the window's thread while an operation runs on the worker.</summary>
		private bool busy;

		private Button PortSettingsButton;

		private Label PortLabel;

		private NumericUpDown AddressNumericUpDown;

		private Button ConnectButton;

		private Button DisconnectButton;

		private ListView ArchivesListView;

		private TextBox FolderTextBox;

		private Button FolderButton;

		private Button ReadButton;

		private Button DeleteButton;

		private StatusStrip statusStrip1;

		private ToolStripStatusLabel StatusLabel;

		private ToolStripProgressBar ProgressBar;

		public USI_Form(Settings.Setting config)
		{
			InitializeComponent();
			usi = new USI(config);
			usi.BytesReciveEvent += usi_BytesReciveEvent;
			// Port parameters start from the saved program settings, and PortSettingsButton_Click
			// can replace them for this window.
			serialPort.PortName = Properties.Settings.Default.PortName;
			serialPort.BaudRate = Properties.Settings.Default.BaudRate;
			serialPort.Parity = Properties.Settings.Default.Parity;
			serialPort.StopBits = Properties.Settings.Default.StopBits;
			serialPort.DataBits = Properties.Settings.Default.DataBits;
			serialPort.ReadTimeout = Properties.Settings.Default.TimeOUT;
			// If the saved folder no longer exists, the program's own folder is used instead.
			FolderTextBox.Text = Directory.Exists(Properties.Settings.Default.FolderSavedJournal) ? Properties.Settings.Default.FolderSavedJournal : Application.StartupPath;
			ShowPortSettings();
			// Starts disconnected: only port settings, address and Connect are enabled.
			SetConnected(false);
		}

		private void ShowPortSettings()
		{
			// Shows name, baud rate and data bits; for example COM1, 9600 and 8 give "COM1; 9600;
			// 8.". Parity and stop bits are not shown.
			PortLabel.Text = serialPort.PortName + "; " + serialPort.BaudRate.ToString() + "; " + serialPort.DataBits.ToString() + ".";
		}

		private void SetConnected(bool connected)
		{
			PortSettingsButton.Enabled = !connected;
			AddressNumericUpDown.Enabled = !connected;
			ConnectButton.Enabled = !connected;
			DisconnectButton.Enabled = connected;
			ReadButton.Enabled = connected;
			DeleteButton.Enabled = connected;
		}

		private void PortSettingsButton_Click(object sender, EventArgs e)
		{
			SerialPortSettingsForm serialPortSettingsForm = new SerialPortSettingsForm();
			if (serialPortSettingsForm.ShowDialog(this) == DialogResult.OK)
			{
				// The dialog's port object replaces the current one whole, so its timeout, parity
				// and stop bits also apply on the next Connect.
				serialPort = serialPortSettingsForm.SerialPort;
				ShowPortSettings();
			}
		}

		private void ConnectButton_Click(object sender, EventArgs e)
		{
			usi.RSPortName = serialPort.PortName;
			usi.RSBaudRate = serialPort.BaudRate;
			usi.RSDataBits = serialPort.DataBits;
			usi.RSParity = serialPort.Parity;
			usi.RSStopBits = serialPort.StopBits;
			usi.RSTimeOut = serialPort.ReadTimeout;
			// The address is read here, on the window's thread, because the delegate below runs on
			// the worker and must not touch controls.
			byte address = (byte)AddressNumericUpDown.Value;
			Start(UsiFormStrings.Connecting, delegate
			{
				usi.ConnectDev(address);
				// Listing right after connecting fills the table, and its return value becomes the
				// status text.
				return ListArchives();
			});
		}

		private void DisconnectButton_Click(object sender, EventArgs e)
		{
			// While an operation runs, the worker is still using the device, so Disconnect does
			// nothing.
			if (busy)
				return;
			// The port of a device that is gone fails to close (devusi leaves it open); the window
			// ends the connection all the same.
			try
			{
				usi.DisconnectDev();
			}
			catch (ModbusRTUException)
			{
			}
			// Clearing the table and disabling Read and Delete keep rows from a closed link from
			// being acted on.
			ArchivesListView.Items.Clear();
			SetConnected(false);
			StatusLabel.Text = UsiFormStrings.Disconnected;
		}

		private void FolderButton_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.SelectedPath = FolderTextBox.Text;
			if (dialog.ShowDialog(this) == DialogResult.OK)
				FolderTextBox.Text = dialog.SelectedPath;
		}

		/// <summary>
		/// Each checked archive goes to its own file, named after field, pad, well, control station
		/// and read time as the viewer's saved archives are.
		/// </summary>
		private void ReadButton_Click(object sender, EventArgs e)
		{
			// The checked indexes and the folder are captured on the window's thread before the
			// worker starts.
			List<ushort> indexes = CheckedArchives();
			string folder = FolderTextBox.Text;
			// Nothing checked, or a folder that does not exist, stops here with a message before
			// any device traffic.
			if (indexes.Count == 0 || !Directory.Exists(folder))
			{
				StatusLabel.Text = indexes.Count == 0 ? UsiFormStrings.NoArchivesChecked : string.Format(UsiFormStrings.FolderNotFound_Format, folder);
				return;
			}
			Start(UsiFormStrings.ReadingArchives, delegate
			{
				List<string> files = new List<string>();
				foreach (ushort index in indexes)
				{
					Report(string.Format(UsiFormStrings.ReadingArchive_Format, index));
					ArchInfo ai = usi.GetInfoArch(index);
					usi.GetDataBlocks(ai);
					// d5 pads each number to five digits, so field 12 becomes 00012. The time uses
					// hyphens instead of a colon, which Windows file names cannot contain.
					string path = Path.Combine(folder, "М-е" + string.Format("{0:d5}", ai.Field) + " Куст" + string.Format("{0:d5}", ai.Cluster) + " скв" + string.Format("{0:d5}", ai.Well) + "(№" + ai.CUToStr + ") " + ai.DTRead.ToString("dd.MM HH-mm") + ".ARH");
					usi.WriteFile(path, ai);
					files.Add(path);
				}
				// The status shows the count and the file names without their folders, joined with
				// "; ".
				return string.Format(UsiFormStrings.ArchivesRead_Format, files.Count, string.Join("; ", files.ConvertAll(Path.GetFileName).ToArray()));
			});
		}

		/// <summary>Deletes from the last checked archive down, so the numbers of the others hold.</summary>
		private void DeleteButton_Click(object sender, EventArgs e)
		{
			List<ushort> indexes = CheckedArchives();
			if (indexes.Count == 0)
			{
				StatusLabel.Text = UsiFormStrings.NoArchivesChecked;
				return;
			}
			// CheckedArchives sorts ascending, so after Reverse the highest index goes first: 1,
			// 4, 7 becomes 7, 4, 1.
			indexes.Reverse();
			Start(UsiFormStrings.DeletingArchives, delegate
			{
				foreach (ushort index in indexes)
				{
					// A selection the device refuses ends the loop with an exception. Archives
					// deleted so far stay deleted, and the table is not re-read.
					if (!usi.SelectArchive(index))
						throw new ModbusRTUException(string.Format(UsiFormStrings.ArchiveNotSelected_Format, index));
					usi.DelDataArch();
				}
				// Re-reading the list renumbers the table to the archives the device still holds.
				return ListArchives();
			});
		}

		/// <summary>
		/// Returns the Tags of the checked rows in ascending order. The cast unboxes the value
		/// ListArchives stored, so Tag must stay a ushort.
		/// </summary>
		private List<ushort> CheckedArchives()
		{
			List<ushort> indexes = new List<ushort>();
			foreach (ListViewItem item in ArchivesListView.CheckedItems)
				indexes.Add((ushort)item.Tag);
			indexes.Sort();
			return indexes;
		}

		/// <summary>
		/// One row per archive of the device; an archive whose configuration is not found shows the
		/// reason instead of its header.
		/// </summary>
		private string ListArchives()
		{
			int count = usi.GetCountArch();
			List<ListViewItem> items = new List<ListViewItem>();
			for (ushort i = 0; i < count; i++)
			{
				// The loop counter is a ushort, so the boxed Tag is one too.
				ListViewItem item = new ListViewItem(i.ToString()) { Tag = i };
				try
				{
					ArchInfo ai = usi.GetInfoArch(i);
					item.SubItems.AddRange(new string[] { ai.ISA2STR, ai.DeviceName, ai.Field.ToString(), ai.Cluster.ToString(), ai.Well.ToString(), ai.CUToStr, ai.SoftVersionToStr, ai.DTRead.ToString("dd.MM HH:mm"), ai.NumBlocks.ToString() });
				}
				catch (ModbusRTUException ex)
				{
					// Only a device error with code 0 and no inner exception becomes a per-row
					// message. Any other failure is rethrown and ends the whole listing with no
					// rows handed over.
					if (ex.ErrorCode != 0 || ex.InnerException != null)
						throw;
					item.SubItems.Add(ex.Message);
				}
				items.Add(item);
			}
			// Rows are built on the worker and handed over through this field. Completed adds them
			// on the window's thread.
			listed = items;
			return string.Format(UsiFormStrings.Connected_Format, count);
		}

		/// <summary>Runs one device operation on the worker; its result or error lands in the status line.</summary>
		private void Start(string status, Func<string> operation)
		{
			// A click while an operation runs is ignored, not queued.
			if (busy)
				return;
			busy = true;
			StatusLabel.Text = status;
			StatusLabel.ForeColor = SystemColors.ControlText;
			receivedBytes = 0;
			ProgressBar.Value = 0;
			SetButtonsEnabled(false);
			// The thread is a background thread, so it cannot keep the process running at exit.
			new Thread(delegate ()
			{
				string result = null;
				Exception error = null;
				try
				{
					// Any exception from the operation, including from ListArchives, is caught
					// here and passed to Completed instead of ending the thread.
					result = operation();
				}
				catch (Exception ex)
				{
					error = ex;
				}
				// BeginInvoke hands the result to the window's thread, where Completed may touch
				// controls and the busy flag.
				BeginInvoke((MethodInvoker)delegate { Completed(result, error); });
			}) { IsBackground = true }.Start();
		}

		private void Report(string status)
		{
			// Called from the worker, so the label is set through BeginInvoke.
			BeginInvoke((MethodInvoker)delegate { StatusLabel.Text = status; });
		}

		private void SetButtonsEnabled(bool enabled)
		{
			// FolderButton is not in this list and stays usable; a running read has already
			// captured its folder.
			foreach (Button button in new Button[] { PortSettingsButton, ConnectButton, DisconnectButton, ReadButton, DeleteButton })
				button.Enabled = enabled;
		}

		private void Completed(string result, Exception error)
		{
			busy = false;
			ProgressBar.Value = 0;
			if (error != null)
			{
				StatusLabel.Text = error.Message + (error.InnerException != null ? " " + error.InnerException.Message : "");
				StatusLabel.ForeColor = Color.Red;
			}
			else
			{
				StatusLabel.Text = result;
			}
			// Button states follow usi.IsPortOpen after the operation, not whether the operation
			// succeeded.
			SetConnected(usi.IsPortOpen);
			// A new listing replaces the rows and a closed port clears them. A read, or a failed
			// delete, with the port open leaves listed null and keeps the table as it was.
			if (listed != null || !usi.IsPortOpen)
				ArchivesListView.Items.Clear();
			if (listed != null && usi.IsPortOpen)
				ArchivesListView.Items.AddRange(listed.ToArray());
			listed = null;
		}

		/// <summary>Each answer frame fills the bar as it arrives; the status line counts the bytes.</summary>
		private void usi_BytesReciveEvent(object sender, ModbusRTUEventArgs ea)
		{
			// Only a frame that arrived whole adds its size: 40 of 100 bytes adds 0, and 100 of
			// 100 adds 100.
			receivedBytes += ea.CurrentBytes >= ea.FullBytes ? ea.FullBytes : 0;
			// Copied to a local so the delegate shows the count as of this event, not a later one.
			long total = receivedBytes;
			BeginInvoke((MethodInvoker)delegate
			{
				// Math.Max keeps Maximum at least 1 when FullBytes is 0, and Math.Min keeps Value
				// within range.
				ProgressBar.Maximum = Math.Max(1, ea.FullBytes);
				ProgressBar.Value = Math.Min(ea.CurrentBytes, ProgressBar.Maximum);
				ProgressBar.ToolTipText = string.Format(UsiFormStrings.BytesReceived_Format, total);
			});
		}

		private void USI_Form_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing is refused while the worker uses the device. Otherwise the link is closed
			// the same way Disconnect closes it.
			if (busy)
			{
				e.Cancel = true;
				return;
			}
			DisconnectButton_Click(sender, e);
		}

		/// <summary>
		/// Layout is set in code; the column width -2 sizes each list column to fit its header.
		/// </summary>
		private void InitializeComponent()
		{
			PortSettingsButton = new Button();
			PortLabel = new Label();
			AddressNumericUpDown = new NumericUpDown();
			ConnectButton = new Button();
			DisconnectButton = new Button();
			ArchivesListView = new ListView();
			FolderTextBox = new TextBox();
			FolderButton = new Button();
			ReadButton = new Button();
			DeleteButton = new Button();
			statusStrip1 = new StatusStrip();
			StatusLabel = new ToolStripStatusLabel();
			ProgressBar = new ToolStripProgressBar();
			Label addressLabel = new Label();
			Label folderLabel = new Label();
			SuspendLayout();
			PortSettingsButton.Name = "PortSettingsButton";
			PortSettingsButton.Text = CommunicationDeviceFormStrings.PortSettings;
			PortSettingsButton.SetBounds(12, 12, 130, 25);
			PortSettingsButton.Click += new EventHandler(PortSettingsButton_Click);
			PortLabel.Name = "PortLabel";
			PortLabel.SetBounds(150, 17, 200, 20);
			addressLabel.Text = UsiFormStrings.Address;
			addressLabel.SetBounds(360, 17, 50, 20);
			AddressNumericUpDown.Name = "AddressNumericUpDown";
			AddressNumericUpDown.Minimum = 1;
			AddressNumericUpDown.Maximum = 247;
			AddressNumericUpDown.Value = 1;
			AddressNumericUpDown.SetBounds(410, 14, 55, 22);
			ConnectButton.Name = "ConnectButton";
			ConnectButton.Text = UsiFormStrings.Connect;
			ConnectButton.SetBounds(480, 12, 110, 25);
			ConnectButton.Click += new EventHandler(ConnectButton_Click);
			DisconnectButton.Name = "DisconnectButton";
			DisconnectButton.Text = UsiFormStrings.Disconnect;
			DisconnectButton.SetBounds(596, 12, 110, 25);
			DisconnectButton.Click += new EventHandler(DisconnectButton_Click);
			ArchivesListView.Name = "ArchivesListView";
			ArchivesListView.View = View.Details;
			ArchivesListView.CheckBoxes = true;
			ArchivesListView.FullRowSelect = true;
			ArchivesListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			ArchivesListView.SetBounds(12, 45, 694, 250);
			foreach (string column in new string[] { UsiFormStrings.ColumnNumber, "ISA", UsiFormStrings.ColumnDevice, UsiFormStrings.ColumnField, UsiFormStrings.ColumnCluster, UsiFormStrings.ColumnWell, UsiFormStrings.ColumnCU, UsiFormStrings.ColumnSoftVersion, UsiFormStrings.ColumnReadDate, UsiFormStrings.ColumnBlocks })
				ArchivesListView.Columns.Add(column, -2);
			folderLabel.Text = UsiFormStrings.Folder;
			folderLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			folderLabel.SetBounds(12, 308, 50, 20);
			FolderTextBox.Name = "FolderTextBox";
			FolderTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			FolderTextBox.SetBounds(62, 305, 330, 22);
			FolderButton.Name = "FolderButton";
			FolderButton.Text = "...";
			FolderButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			FolderButton.SetBounds(396, 304, 30, 25);
			FolderButton.Click += new EventHandler(FolderButton_Click);
			ReadButton.Name = "ReadButton";
			ReadButton.Text = UsiFormStrings.ReadChecked;
			ReadButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			ReadButton.SetBounds(436, 304, 150, 25);
			ReadButton.Click += new EventHandler(ReadButton_Click);
			DeleteButton.Name = "DeleteButton";
			DeleteButton.Text = UsiFormStrings.DeleteChecked;
			DeleteButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			DeleteButton.SetBounds(590, 304, 116, 25);
			DeleteButton.Click += new EventHandler(DeleteButton_Click);
			StatusLabel.Name = "StatusLabel";
			StatusLabel.Spring = true;
			StatusLabel.TextAlign = ContentAlignment.MiddleLeft;
			ProgressBar.Name = "ProgressBar";
			statusStrip1.Items.AddRange(new ToolStripItem[] { StatusLabel, ProgressBar });
			ClientSize = new Size(718, 362);
			Controls.Add(PortSettingsButton);
			Controls.Add(PortLabel);
			Controls.Add(addressLabel);
			Controls.Add(AddressNumericUpDown);
			Controls.Add(ConnectButton);
			Controls.Add(DisconnectButton);
			Controls.Add(ArchivesListView);
			Controls.Add(folderLabel);
			Controls.Add(FolderTextBox);
			Controls.Add(FolderButton);
			Controls.Add(ReadButton);
			Controls.Add(DeleteButton);
			Controls.Add(statusStrip1);
			MinimumSize = new Size(600, 300);
			StartPosition = FormStartPosition.CenterParent;
			Name = "USI_Form";
			Text = UsiFormStrings.Title;
			FormClosing += new FormClosingEventHandler(USI_Form_FormClosing);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
