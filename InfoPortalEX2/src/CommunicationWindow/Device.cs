/*
 * The recorder that CommunicationDeviceForm drives. It talks to the device through devusi.USI (Modbus
 * RTU on the serial port the form sets): the device's archive 0 is the recorder's archive, and its
 * block 0 holds the recorder's settings. Every command runs on a worker thread and reports back
 * through the events, raised on that thread (the form marshals them); the Is...Complete flags are
 * cleared when a command starts. While connected, the device is asked for its archive count every
 * ResponsePeriod seconds; a device that stops answering gives connection status 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using devusi;
using image;

namespace InfoPortalEX2.CommunicationWindow
{
	/// <summary>
	/// Identification of the connected recorder, read from block 0 of its archive at the offsets of
	/// its XML configuration.
	/// </summary>
	public class DeviceHeader
	{
		public int Plase;
		public int Node;
		public int Hole;
		public string NameKSU;
		public string SoftVersion;
		public string SerialNumberSU;
		public string SerialNumberKSU = "";
	}

	public class Device
	{
		public delegate void UpdateGroupingGrid(object sender);

		public delegate void SaveSettingsFile(object sender);

		public delegate void SaveArhiveFile(object sender);

		public delegate void UpdateConnectionStatus(object sender);

		public delegate void GetCommandsStatus(object sender);

		public delegate void UpdateProgressBar(object sender);

		public event UpdateGroupingGrid UpdateGroupingGridEvent;

		public event SaveSettingsFile SaveSettingsFileEvent;

		public event SaveArhiveFile SaveArhiveFileEvent;

		public event UpdateConnectionStatus UpdateConnectionStatusEvent;

		public event GetCommandsStatus GetCommandsStatusEvent;

		public event UpdateProgressBar UpdateProgressBarEvent;

		/// <summary>Modbus address of the recorder and the index of its archive on the device.</summary>
		private const byte Address = 1;

		private const ushort ArchiveIndex = 0;

		private readonly USI usi;

		private readonly Settings.Setting config = new Settings.Setting();

		private Timer poll;

		private int responsePeriod = 1;

		/// <summary>Set while a command runs: only its answers move the progress bar, not the checks.</summary>
		private bool commandRunning;

		/// <summary>
		/// The port settings are copied into the USI, which opens its own port on Connect.
		/// </summary>
		public SerialPort SerialPort
		{
			set
			{
				usi.RSPortName = value.PortName;
				usi.RSBaudRate = value.BaudRate;
				usi.RSDataBits = value.DataBits;
				usi.RSParity = value.Parity;
				usi.RSStopBits = value.StopBits;
				usi.RSTimeOut = value.ReadTimeout;
			}
		}

		/// <summary>
		/// The program configuration: its XML configuration folders decode the device's archives
		/// (the folder list is shared, so later edits of it hold here too).
		/// </summary>
		public Settings.Setting Config { set { config.FoldersXML = value.FoldersXML; } }

		/// <summary>Seconds between the checks that the connected device still answers.</summary>
		public int ResponsePeriod { set { responsePeriod = value; } }

		/// <summary>0 no connection, 1 connected, 2 connection attempt.</summary>
		public int ConnectionStatus { get; private set; }

		public bool IsConnectComplete { get; private set; }

		public bool IsReadSettingsComplete { get; private set; }

		public bool IsReadArhiveComplete { get; private set; }

		public bool IsWriteSettingsComplete { get; private set; }

		public bool IsWriteDefaultSettingsComplete { get; private set; }

		public bool IsClearArhiveComplete { get; private set; }

		/// <summary>Null until settings or the archive have been read.</summary>
		public DeviceHeader Header { get; private set; }

		/// <summary>Header and settings block read last ("H:S"; the form adds the closing marks).</summary>
		public StringBuilder SettingsStringBuilder { get; private set; } = new StringBuilder();

		/// <summary>The archive read last, as an .ARH file: header, then ":block." for each block.</summary>
		public StringBuilder ArhiveStringBuilder { get; private set; } = new StringBuilder();

		/// <summary>File name (no folder) for the archive read last, ending in .ARH.</summary>
		public string ArhiveFileNameFromDevice { get; private set; }

		/// <summary>
		/// Until Config is set, the device's archives are decoded with the XML configurations of the
		/// Configs folder beside the program.
		/// </summary>
		public Device()
		{
			config.FoldersXML.Add(Path.Combine(System.Windows.Forms.Application.StartupPath, "Configs"));
			usi = new USI(config);
			usi.BytesReciveEvent += delegate (object sender, ModbusRTUEventArgs ea)
			{
				if (commandRunning && ea.CurrentBytes >= ea.FullBytes && UpdateProgressBarEvent != null)
					UpdateProgressBarEvent(this);
			};
		}

		/// <summary>
		/// Reports a connection attempt and returns; the worker then reports status 1 and a completed
		/// connect, or status 0 when the port does not open or no recorder answers on it.
		/// </summary>
		public bool Connect()
		{
			StopPolling();
			ClearFlags();
			SetConnectionStatus(2);
			Run(delegate
			{
				try
				{
					usi.ConnectDev(Address);
				}
				catch (Exception ex)
				{
					LoggerIP.Log.Error("Связь с регистратором не установлена: " + ex.Message);
					usi.DisconnectDev();
					SetConnectionStatus(0);
					return;
				}
				SetConnectionStatus(1);
				IsConnectComplete = true;
				RaiseCommandsStatus();
				if (responsePeriod > 0)
					poll = new Timer(Poll, null, responsePeriod * 1000, responsePeriod * 1000);
			});
			return true;
		}

		/// <summary>
		/// Closes the port at once; a command still running fails and is dropped. The port of a device
		/// that is gone fails to close (devusi leaves it open); the connection ends all the same.
		/// </summary>
		public bool Disonnect()
		{
			StopPolling();
			try
			{
				usi.DisconnectDev();
			}
			catch (ModbusRTUException ex)
			{
				LoggerIP.Log.Error("Порт регистратора не закрыт: " + ex.Message);
			}
			ConnectionStatus = 0;
			return true;
		}

		public void ReadSettings()
		{
			Command(delegate
			{
				ArchInfo ai = ReadHeader();
				string text = ToArhiveText(ai);
				// Without the closing dot of block 0.
				SettingsStringBuilder = new StringBuilder(text, 0, text.Length - 1, text.Length);
				IsReadSettingsComplete = true;
				if (SaveSettingsFileEvent != null) SaveSettingsFileEvent(this);
			});
		}

		public void ReadArhive()
		{
			Command(delegate
			{
				ArchInfo ai = ReadHeader();
				usi.GetDataBlocks(ai);
				ArhiveStringBuilder = new StringBuilder(ToArhiveText(ai));
				ArhiveFileNameFromDevice = "М-е" + string.Format("{0:d5}", ai.Field) + " Куст" + string.Format("{0:d5}", ai.Cluster) + " скв" + string.Format("{0:d5}", ai.Well) + "(№" + ai.CUToStr + ").ARH";
				IsReadArhiveComplete = true;
				if (SaveArhiveFileEvent != null) SaveArhiveFileEvent(this);
			});
		}

		/// <summary>
		/// Writes the settings block of a settings text ("H:S:.:.:.", header and settings block as the
		/// program's files hold them) into the recorder's block 0.
		/// </summary>
		public void WriteSettings(string file)
		{
			Command(delegate
			{
				ImageTools tools = new ImageTools();
				List<string> bloks = tools.ReadBloks(new MemoryStream(Encoding.ASCII.GetBytes(file)));
				SelectArchive();
				IsWriteSettingsComplete = usi.WriteDataBlock(0, tools.str2ushorts(bloks[1]));
			});
		}

		public void WriteDefaultSettings()
		{
			Command(delegate
			{
				SelectArchive();
				IsWriteDefaultSettingsComplete = usi.WriteDefaultSettings();
			});
		}

		public void ClearArhive()
		{
			Command(delegate
			{
				SelectArchive();
				IsClearArhiveComplete = usi.DelDataArch();
			});
		}

		/// <summary>
		/// Runs a command on a worker and reports the flags when it ends. A failed command is logged;
		/// when the device no longer answers, the connection status goes to 0.
		/// </summary>
		private void Command(ThreadStart body)
		{
			ClearFlags();
			Run(delegate
			{
				try
				{
					commandRunning = true;
					body();
				}
				catch (Exception ex)
				{
					LoggerIP.Log.Error("Команда регистратору не выполнена: " + ex.Message);
					if (ex.InnerException is TimeoutException || !usi.IsPortOpen)
						Disonnect();
					if (ConnectionStatus == 0)
						SetConnectionStatus(0);
				}
				commandRunning = false;
				RaiseCommandsStatus();
			});
		}

		/// <summary>One command at a time talks to the device.</summary>
		private void Run(ThreadStart body)
		{
			new Thread(delegate ()
			{
				lock (usi)
				{
					body();
				}
			}) { IsBackground = true }.Start();
		}

		private void Poll(object state)
		{
			if (!Monitor.TryEnter(usi))
				return;
			try
			{
				if (ConnectionStatus == 1)
					usi.GetCountArch();
			}
			catch (Exception ex)
			{
				LoggerIP.Log.Error("Регистратор не отвечает: " + ex.Message);
				Disonnect();
				SetConnectionStatus(0);
			}
			finally
			{
				Monitor.Exit(usi);
			}
		}

		private void StopPolling()
		{
			Timer timer = poll;
			poll = null;
			if (timer != null)
				timer.Dispose();
		}

		private void SelectArchive()
		{
			if (!usi.SelectArchive(ArchiveIndex))
				throw new ModbusRTUException("Архив регистратора не выбран.");
		}

		/// <summary>Reads block 0 of the recorder's archive and shows its identification.</summary>
		private ArchInfo ReadHeader()
		{
			ArchInfo ai = usi.GetInfoArch(ArchiveIndex);
			Header = new DeviceHeader
			{
				Plase = ai.Field,
				Node = ai.Cluster,
				Hole = ai.Well,
				NameKSU = ai.DeviceName,
				SoftVersion = ai.SoftVersionToStr,
				SerialNumberSU = ai.CUToStr
			};
			if (UpdateGroupingGridEvent != null) UpdateGroupingGridEvent(this);
			return ai;
		}

		/// <summary>The blocks read so far as USI writes them to a file.</summary>
		private string ToArhiveText(ArchInfo ai)
		{
			string path = Path.GetTempFileName();
			try
			{
				usi.WriteFile(path, ai);
				return File.ReadAllText(path);
			}
			finally
			{
				File.Delete(path);
			}
		}

		private void ClearFlags()
		{
			IsConnectComplete = false;
			IsReadSettingsComplete = false;
			IsReadArhiveComplete = false;
			IsWriteSettingsComplete = false;
			IsWriteDefaultSettingsComplete = false;
			IsClearArhiveComplete = false;
		}

		private void SetConnectionStatus(int status)
		{
			ConnectionStatus = status;
			if (UpdateConnectionStatusEvent != null) UpdateConnectionStatusEvent(this);
		}

		private void RaiseCommandsStatus()
		{
			if (GetCommandsStatusEvent != null) GetCommandsStatusEvent(this);
		}
	}
}
