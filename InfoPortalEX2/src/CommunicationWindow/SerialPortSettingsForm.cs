/*
 * Edits the serial port settings of the device windows: port name, baud rate, data bits, parity,
 * stop bits, the read timeout and the period of the connection check. It opens with the program's
 * saved settings; OK keeps the edited values in them and hands them on through SerialPort and
 * ResponsePeriod.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using InfoPortalEX2.LocalizationStringsResources;

namespace InfoPortalEX2.CommunicationWindow
{
	/// <summary>
	/// Fills the controls from Properties.Settings.Default when it is built. OkButton_Click then
	/// copies them into a new, unopened SerialPort whose property setters check the values. Only
	/// when every assignment succeeds does it publish SerialPort and ResponsePeriod, save the
	/// values back to the settings and close with OK. A dialog closed any other way leaves
	/// SerialPort null unless an earlier OK had set it.
	/// </summary>
	public class SerialPortSettingsForm : Form
	{
		/// <summary>A port with the edited settings; read it after ShowDialog returned OK.</summary>
		public SerialPort SerialPort { get; private set; }

		/// <summary>Seconds between the checks that the connected device still answers.</summary>
		public int ResponsePeriod { get; private set; }

		private ComboBox PortNameComboBox;

		private ComboBox BaudRateComboBox;

		private ComboBox DataBitsComboBox;

		private ComboBox ParityComboBox;

		private ComboBox StopBitsComboBox;

		private NumericUpDown TimeOutNumericUpDown;

		private NumericUpDown ResponsePeriodNumericUpDown;

		private Button OkButton;

		private Button CancelFormButton;

		public SerialPortSettingsForm()
		{
			InitializeComponent();
			// Lists the ports present now; the saved name is put in Text, so it still shows when
			// that port is not among them.
			PortNameComboBox.Items.AddRange(SerialPort.GetPortNames());
			PortNameComboBox.Text = Properties.Settings.Default.PortName;
			BaudRateComboBox.Text = Properties.Settings.Default.BaudRate.ToString();
			DataBitsComboBox.Text = Properties.Settings.Default.DataBits.ToString();
			// Parity and StopBits items are boxed enum values, so a saved enum value matches its
			// item by equality.
			ParityComboBox.SelectedItem = Properties.Settings.Default.Parity;
			StopBitsComboBox.SelectedItem = Properties.Settings.Default.StopBits;
			// NumericUpDown rejects a Value outside Minimum..Maximum, so the saved value is
			// clamped first; e.g. a saved TimeOUT of 20 becomes Max(50, Min(60000, 20)) = 50.
			TimeOutNumericUpDown.Value = Math.Max(TimeOutNumericUpDown.Minimum, Math.Min(TimeOutNumericUpDown.Maximum, Properties.Settings.Default.TimeOUT));
			ResponsePeriodNumericUpDown.Value = Math.Max(ResponsePeriodNumericUpDown.Minimum, Math.Min(ResponsePeriodNumericUpDown.Maximum, Properties.Settings.Default.ResponsePeriod));
		}

		/// <summary>
		/// A baud rate or data bits the port refuses keeps the dialog open with the message.
		/// </summary>
		private void OkButton_Click(object sender, EventArgs e)
		{
			// Any failed assignment below (an unparsable number, a baud rate or data bits the port
			// refuses, an empty port name, a missing selection) lands in the catch, so nothing is
			// published or saved.
			SerialPort port = new SerialPort();
			try
			{
				port.PortName = PortNameComboBox.Text;
				port.BaudRate = int.Parse(BaudRateComboBox.Text);
				port.DataBits = int.Parse(DataBitsComboBox.Text);
				port.Parity = (Parity)ParityComboBox.SelectedItem;
				port.StopBits = (StopBits)StopBitsComboBox.SelectedItem;
				port.ReadTimeout = (int)TimeOutNumericUpDown.Value;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			SerialPort = port;
			ResponsePeriod = (int)ResponsePeriodNumericUpDown.Value;
			Properties.Settings.Default.PortName = port.PortName;
			Properties.Settings.Default.BaudRate = port.BaudRate;
			Properties.Settings.Default.DataBits = port.DataBits;
			Properties.Settings.Default.Parity = port.Parity;
			Properties.Settings.Default.StopBits = port.StopBits;
			Properties.Settings.Default.TimeOUT = port.ReadTimeout;
			Properties.Settings.Default.ResponsePeriod = ResponsePeriod;
			Properties.Settings.Default.Save();
			// Setting DialogResult closes the modal dialog; the early return above leaves it open.
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// The response period may be 0, which Device.Connect treats as no periodic check, since it
		/// starts its timer only for a period above 0.
		/// </summary>
		private void InitializeComponent()
		{
			PortNameComboBox = new ComboBox();
			BaudRateComboBox = new ComboBox();
			DataBitsComboBox = new ComboBox();
			ParityComboBox = new ComboBox();
			StopBitsComboBox = new ComboBox();
			TimeOutNumericUpDown = new NumericUpDown();
			ResponsePeriodNumericUpDown = new NumericUpDown();
			OkButton = new Button();
			CancelFormButton = new Button();
			TableLayoutPanel table = new TableLayoutPanel();
			SuspendLayout();
			table.ColumnCount = 2;
			table.Dock = DockStyle.Top;
			table.AutoSize = true;
			table.Padding = new Padding(8);
			AddRow(table, CommunicationDeviceFormStrings.PortName, PortNameComboBox);
			AddRow(table, CommunicationDeviceFormStrings.BaudRate, BaudRateComboBox);
			AddRow(table, CommunicationDeviceFormStrings.DataBits, DataBitsComboBox);
			AddRow(table, CommunicationDeviceFormStrings.Parity, ParityComboBox);
			AddRow(table, CommunicationDeviceFormStrings.StopBits, StopBitsComboBox);
			AddRow(table, CommunicationDeviceFormStrings.TimeOut, TimeOutNumericUpDown);
			AddRow(table, CommunicationDeviceFormStrings.ResponsePeriod, ResponsePeriodNumericUpDown);
			BaudRateComboBox.Items.AddRange(new object[] { "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" });
			DataBitsComboBox.Items.AddRange(new object[] { "5", "6", "7", "8" });
			ParityComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			ParityComboBox.Items.AddRange(new object[] { Parity.None, Parity.Odd, Parity.Even, Parity.Mark, Parity.Space });
			StopBitsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			StopBitsComboBox.Items.AddRange(new object[] { StopBits.One, StopBits.OnePointFive, StopBits.Two });
			TimeOutNumericUpDown.Minimum = 50;
			TimeOutNumericUpDown.Maximum = 60000;
			TimeOutNumericUpDown.Increment = 100;
			ResponsePeriodNumericUpDown.Minimum = 0;
			ResponsePeriodNumericUpDown.Maximum = 3600;
			OkButton.Text = "OK";
			OkButton.Location = new System.Drawing.Point(96, 250);
			OkButton.Click += new EventHandler(OkButton_Click);
			CancelFormButton.Text = CommunicationDeviceFormStrings.Cancel;
			CancelFormButton.Location = new System.Drawing.Point(184, 250);
			CancelFormButton.DialogResult = DialogResult.Cancel;
			AcceptButton = OkButton;
			CancelButton = CancelFormButton;
			ClientSize = new System.Drawing.Size(280, 285);
			Controls.Add(OkButton);
			Controls.Add(CancelFormButton);
			Controls.Add(table);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "SerialPortSettingsForm";
			Text = CommunicationDeviceFormStrings.PortSettings;
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// The panel has two columns and the controls flow into its cells in order, so each call
		/// fills one row: caption on the left, control on the right.
		/// </summary>
		private static void AddRow(TableLayoutPanel table, string caption, Control control)
		{
			control.Width = 120;
			table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
			table.Controls.Add(control);
		}
	}
}
