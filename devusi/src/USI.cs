using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace devusi {
	/// <summary>
	/// Класс оболочка для работы с интерфейсом обмена информации с устройствами по протоколу сильным Modbus (RTU)
	/// </summary>
	public class USI : IDisposable {
		/// <summary>
		/// Делегат для приема информации
		/// </summary>
		/// <param name="sender">Объект инициатор</param>
		/// <param name="ea">Данные для события</param>
		public delegate void devBytesRecive(object sender, ModbusRTUEventArgs ea);
		/// <summary>
		/// Делегат для передачи информации
		/// </summary>
		/// <param name="sender">Объект инициатор</param>
		/// <param name="ea">Данные для события</param>
		public delegate void devBytesSend(object sender, ModbusRTUEventArgs ea);

		/// <summary>
		/// Событие приема информации
		/// </summary>
		public event devBytesRecive BytesReciveEvent;
		/// <summary>
		/// Событие передачи информации
		/// </summary>
		public event devBytesSend BytesSendEvent;

		/// <summary>
		/// Настройки программы
		/// </summary>
		private Settings.Setting settings;

		private ModbusRTU modbus;
		private byte dev_address;

		/// <summary>
		/// Имя порта
		/// </summary>
		public string RSPortName { get { return modbus.RSPortName; } set { modbus.RSPortName = value; } }
		/// <summary>
		/// Скорость передачи данных, бод
		/// </summary>
		public int RSBaudRate { get { return modbus.RSBaudRate; } set { modbus.RSBaudRate = value; } }
		/// <summary>
		/// Количество битов данных
		/// </summary>
		public int RSDataBits { get { return modbus.RSDataBits; } set { modbus.RSDataBits = value; } }
		/// <summary>
		/// Тип паритета
		/// </summary>
		public System.IO.Ports.Parity RSParity { get { return modbus.RSParity; } set { modbus.RSParity = value; } }
		/// <summary>
		/// Количество стоповых битов в протоколе
		/// </summary>
		public System.IO.Ports.StopBits RSStopBits { get { return modbus.RSStopBits; } set { modbus.RSStopBits = value; } }
		/// <summary>
		/// Таймаут для чтения/записи данных порта
		/// </summary>
		public int RSTimeOut { get { return modbus.RSTimeOut; } set { modbus.RSTimeOut = value; } }
		/// <summary>
		/// Адрес устройства
		/// </summary>
		public byte DevAddress { get { return dev_address; } }

		/// <summary>
		/// Конструктор класса
		/// </summary>
		/// <param name="set">Настройки программы</param>
		public USI(Settings.Setting set) {
			modbus = new ModbusRTU();
			modbus.BytesReciveEvent += new ModbusRTU.BytesRecive(BRecive);
			modbus.BytesSendEvent += new ModbusRTU.BytesSend(BSend);
			settings = set;
		}

		private void BSend(object o, ModbusRTUEventArgs a) {
			if (BytesSendEvent != null) BytesSendEvent(o, a);
		}

		private void BRecive(object o, ModbusRTUEventArgs a) {
			if (BytesReciveEvent != null) BytesReciveEvent(o, a);
		}
		/// <summary>
		/// Получить список доступных COM-портов
		/// </summary>
		/// <returns>Список COM-портов в системе</returns>
		public List<string> GetPortNames() {
			return new List<string>(modbus.GetPortNames());
		}
		/// <summary>
		/// Открывает адрес для работа с устройством по порту
		/// </summary>
		/// <param name="address">Адрес устройства</param>
		public void ConnectDev(byte address) {
			dev_address = address;
			List<ushort> response;
			modbus.Start();
			modbus.Function_0x03(dev_address, 0, 2, out response);
			if (response[0] != 4 || response[1] != 4) {
				DisconnectDev();
				throw new ModbusRTUException(UsiStrings.PLCTypeNotRecognized);

			}
		}
		/// <summary>
		/// Закрывает порт для работы с устройством
		/// </summary>
		public void DisconnectDev() {
			modbus.Stop();
		}
		/// <summary>
		/// Вычисляет число прочитанныхь блоков в архиве
		/// </summary>
		/// <returns>Число прочитанных блоков</returns>
		public int GetCountArch() {
			if (!modbus.IsOpen) throw new ModbusRTUException(UsiStrings.SerialPortClosed);
			List<ushort> response;
			modbus.Function_0x03(dev_address, 0xfffe, 1, out response);
			return response[0];
		}
		/// <summary>
		/// Удаляет архив из устройства
		/// </summary>
		/// <returns>Статус выполнения операции</returns>
		public bool DelDataArch() {
			if (!modbus.IsOpen) throw new ModbusRTUException(UsiStrings.SerialPortClosed);
			bool response = false;
			modbus.Function_0x06(dev_address, 0xfffe, 0, out response);
			if (!response) throw new ModbusRTUException(String.Format(UsiStrings.ErrorOfRemoving));
			return true;
		}
		private ushort GetBlock0Data(int index, List<ushort> block_0) {
			if (index == 0 || index < 0 || index >= block_0.Count) return 0;
			return block_0[index];
		}
		/// <summary>
		/// Получает информация об архиве хранимом в устройстве
		/// </summary>
		/// <param name="index">Номер архива</param>
		/// <returns>Класс хранения информации об архиве</returns>
		public ArchInfo GetInfoArch(ushort index) {
			ArchInfo result = new ArchInfo();
			if (!SelectArchive(index)) throw new ModbusRTUException(UsiStrings.CurrentArchiveNotSelected);
			int isa = GetArchiveIsa();
			result.ISA = (ushort)isa;
			Parser.Beus beus = FindConfigFile(isa);
			if (beus == null) throw new ModbusRTUException(String.Format(UsiStrings.ConfigurationFileNotFound_Format, result.ISA2STR));
			result.DeviceName = beus.IDD.DeviceName;
			List<ushort> block_0 = ReadDataBlock(0);
			if (block_0 == null || block_0.Count==0) throw new ModbusRTUException(UsiStrings.FormSettingsBlockRead0Bytes);
			result.Cluster = this.GetBlock0Data(beus.IDD.Cluster, block_0);
			result.Field = this.GetBlock0Data(beus.IDD.Field, block_0);
			result.Well = this.GetBlock0Data(beus.IDD.Well, block_0);
			ushort date = this.GetBlock0Data(beus.IDD.ReadDate, block_0);
			ushort time = this.GetBlock0Data(beus.IDD.ReadTime, block_0);
			if (date == 0) date = 101;
			string monthDay = date.ToString("d4");
			string stimehm = time.ToString("d4");
			int month = Convert.ToInt32(monthDay.Substring(0, 2), 10);
			int day = Convert.ToInt32(monthDay.Substring(2, 2), 10);
			int minute = Convert.ToInt32(stimehm.Substring(2, 2), 10);
			int hour = Convert.ToInt32(stimehm.Substring(0, 2), 10);
			try { result.DTRead = new DateTime(DateTime.Now.Year, month, day, hour, minute, 0); }
			catch (Exception) { result.DTRead = new DateTime(); }
			result.SoftVersion = this.GetBlock0Data(beus.IDD.SoftVersion, block_0);
			result.CU_H = this.GetBlock0Data(beus.IDD.HiReg, block_0);
			result.CU_L = this.GetBlock0Data(beus.IDD.LowReg, block_0);

			result.Blocks.Add(block_0);
			result.NumBlocks = 1;
			result.NumArh = index;
			bool r = true;
			while (r) {
				if (GetBlockWordCount((ushort)(result.NumBlocks)) == -1) r = false;
				else result.NumBlocks++;
			}
			return result;
		}
		/// <summary>
		/// Дочитывает данные блоков в архиве
		/// </summary>
		/// <param name="ai">Ссылка на архив, в котором заполнен только 0 блок</param>
		public void GetDataBlocks(ArchInfo ai) {
			if (!this.IsArchiveSelect()) throw new ModbusRTUException("Текущий архив не выбран.");
			if (ai.Blocks.Count == 0) throw new ModbusRTUException("Структура архива не заполнена.");
			bool flag = true;
			while (flag) {
				List<ushort> tmp = this.GetDataBlock((ushort)ai.Blocks.Count);
				if (tmp == null) flag = false;
				else {
					ai.Blocks.Add(tmp);
				}
			}
		}
		/// <summary>
		/// Получить данные блока из устройства
		/// </summary>
		/// <param name="index">Номер блока</param>
		/// <returns>Информация блока</returns>
		public List<ushort> GetDataBlock(ushort index) {
			return this.ReadDataBlock(index);
		}

		/// <summary>
		/// Записывает данные блока выбранного архива в устройство (запись записей файла, функция 0x15)
		/// </summary>
		/// <param name="index">Номер блока</param>
		/// <param name="data">Данные блока</param>
		/// <returns>Статус выполнения операции</returns>
		public bool WriteDataBlock(ushort index, List<ushort> data) {
			if (!modbus.IsOpen) throw new ModbusRTUException(UsiStrings.SerialPortClosed);
			bool response = false;
			modbus.Function_0x15(dev_address, index, 0, data, out response);
			return response;
		}
		/// <summary>
		/// Возвращает блоку настроек (блок 0) выбранного архива значения по умолчанию: запись 0 в регистр 0xFFFD
		/// </summary>
		/// <returns>Статус выполнения операции</returns>
		public bool WriteDefaultSettings() {
			if (!modbus.IsOpen) throw new ModbusRTUException(UsiStrings.SerialPortClosed);
			bool response = false;
			modbus.Function_0x06(dev_address, 0xfffd, 0, out response);
			return response;
		}

		private int GetBlockWordCount(ushort num_block) {
			List<ushort> result;
			modbus.Function_0x14(dev_address, num_block, 65534, 2, out result);
			if (result[0] != 40962) return -1;
			return result[1];
		}

		private ushort GetSoftVersion() {
			List<ushort> result;
			modbus.Function_0x14(dev_address, 0, 1, 1, out result);
			return result[0];

		}

		private List<ushort> ReadDataBlock(ushort num_block) {
			int count = GetBlockWordCount(num_block);
			if (count == -1) return null;
			List<ushort> result;
			modbus.Function_0x14(dev_address, num_block, 0, (ushort)count, out result);
			return result;
		}

		private Parser.Beus FindConfigFile(int isa) {
			List<string> list_files = new List<string>();
			List<Parser.Beus> list = new List<Parser.Beus>();
			foreach (string path in settings.FoldersXML)
				if (System.IO.Directory.Exists(path)) {
					string[] files = System.IO.Directory.GetFiles(path, "*.xml");
					list_files.AddRange(files);
				}
			foreach (string file in list_files) {
				Parser.Beus buf = new Parser.Beus(file);
				buf.ReadConfigHeader();
				if (buf.IDD.ISA == isa) { buf.ParserXML(); return buf; }
			}
			return null;
		}
		/// <summary>
		/// Выбрать архив по индексу
		/// </summary>
		/// <param name="index">Индекс архива</param>
		/// <returns>Статус выполнения</returns>
		public bool SelectArchive(ushort index) {
			bool response = false;
			modbus.Function_0x06(dev_address, 65535, index, out response);

			if (!response) throw new ModbusRTUException(string.Format(UsiStrings.ErrorOfArchiveSelecting_Format, index));
			if (!IsArchiveSelect()) return false;
			return true;
		}
		/// <summary>
		/// Возвращает статус выбора архива. Устройство может одновременно хранить доступ только к одному архиву
		/// </summary>
		/// <returns>Статус активации</returns>
		public bool IsArchiveSelect() {
			List<ushort> response;
			modbus.Function_0x03(dev_address, 0xfffa, 1, out response);
			if (response[0] != 40962 && response[0] != 3) return false;
			return true;
		}

		/// <summary>
		/// Возвращает ID прибора выбранного архива
		/// </summary>
		/// <returns>ISA прибора. В случае неудачи возвращает -1.</returns>
		private int GetArchiveIsa() {
			if (!IsArchiveSelect()) return -1;
			List<ushort> response;
			modbus.Function_0x03(dev_address, 65531, 1, out response);
			return response[0];
		}
		/// <summary>
		/// Освобождает ресурсы класса
		/// </summary>
		public void Dispose() {
			if (modbus != null) {
				this.DisconnectDev();
			}
		}
		/// <summary>
		/// Запись файла в формате mod
		/// </summary>
		/// <param name="filename">Имя файла</param>
		/// <param name="ai">Ссылка на архив</param>
		public void WriteFile(string filename, ArchInfo ai) {
			System.IO.TextWriter file = new System.IO.StreamWriter(filename);
			string head = CreateHead(ai);
			file.Write(head);
			for (int x = 0; x < ai.Blocks.Count; x++) {
				List<ushort> buf = ai.Blocks[x];
				StringBuilder strbuf = new StringBuilder();
				strbuf.Append(":");
				for (int i = 0; i < buf.Count; i++) strbuf.AppendFormat("{0:X4}", buf[i]);
				strbuf.Append(".");
				file.Write(strbuf.ToString());
			}
			file.Close();
		}

		private string CreateHead(ArchInfo ai) {
			string a1 = string.Format("A0-{0:X4}", ai.ISA);
			string a2 = string.Format("-{0:X4}-{1:X4}-{2:X4}", ai.Field, ai.Cluster, ai.Well);
			string a3 = string.Format("-0000-{0:X4}-{1:X4}", ai.CU_H, ai.CU_L);
			string a4 = string.Format("-{0:X4}-{1:X4}", ai.DTRead.Month * 100 + ai.DTRead.Day, ai.DTRead.Hour * 100 + ai.DTRead.Minute);
			string a5 = string.Format("-{0:X4}-0000-0000-0000-{1:X4}", ai.SoftVersion, ai.NumBlocks);
			return string.Format("{0:s}{1:s}{2:s}{3:s}{4:s}", a1, a2, a3, a4, a5);
		}
		/// <summary>
		/// Возвращает статус COM-порта
		/// </summary>
		public bool IsPortOpen { get { return modbus.IsOpen; } }
	}
}
