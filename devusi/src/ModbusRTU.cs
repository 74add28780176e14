using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;

namespace devusi
{
    /// <summary>
    /// Класс реализации обмена данными по протоколу modbus в режиме RTU
    /// </summary>
    internal class ModbusRTU
    {
        /// <summary>
        /// Тип делегата для отправки информации
        /// </summary>
        /// <param name="sender">Объект инициатор</param>
        /// <param name="ea">Данные для события</param>
        public delegate void BytesSend(object sender, ModbusRTUEventArgs ea);
        /// <summary>
        /// Тип делегата для приема информации
        /// </summary>
        /// <param name="sender">Объект инициатор</param>
        /// <param name="ea">Данные для события</param>
        public delegate void BytesRecive(object sender, ModbusRTUEventArgs ea);
        /// <summary>
        /// Тип делегата для приема ответного сообщения
        /// </summary>
        /// <param name="sender">Объект инициатор</param>
        /// <param name="ea">Данные для события</param>
        public delegate void FullBytesRecive(object sender, ModbusRTUEventArgs ea);

        /// <summary>
        /// Событие для отправки информации
        /// </summary>
        public event BytesSend BytesSendEvent;
        /// <summary>
        /// Событие для приема информации
        /// </summary>
        public event BytesRecive BytesReciveEvent;
        private SerialPort port;

        /// <summary>
        /// Имя порта
        /// </summary>
        public string RSPortName { get { return port.PortName; } set { port.PortName = value; } }
        /// <summary>
        /// Скорость передачи данных, бод
        /// </summary>
        public int RSBaudRate { get { return port.BaudRate; } set { port.BaudRate = value; } }
        /// <summary>
        /// Количество битов данных
        /// </summary>
        public int RSDataBits { get { return port.DataBits; } set { port.DataBits = value; } }
        /// <summary>
        /// Тип паритета
        /// </summary>
        public Parity RSParity { get { return port.Parity; } set { port.Parity = value; } }
        /// <summary>
        /// Таймаут для чтения/записи данных порта
        /// </summary>
        public int RSTimeOut { get { return port.ReadTimeout; } set { port.ReadTimeout = value; port.WriteTimeout = value; } }
        /// <summary>
        /// Количество стоповых битов в протоколе
        /// </summary>
        public StopBits RSStopBits { get { return port.StopBits; } set { port.StopBits = value; } }
        /// <summary>
        /// Статус порта
        /// </summary>
        public bool IsOpen { get { return port.IsOpen; } }

        /// <summary>
        /// Вычисляет CRC16 для заголовка сообщения
        /// </summary>
        /// <param name="msg">CRC16 сообщения (Полином: 0xA001, Сдвиг: Справа)</param>
        /// <returns>Массив из двух байт [HiLo]</returns>
        private byte[] CALCRC16(byte[] msg)
        {
            ushort crc = 0xffff;
            ushort poly = 0xA001;
            byte[] result;

            for (int i = 0; i < msg.Length; i++)
            {
                crc ^= msg[i];
                for (int j = 0; j < 8; j++) crc = ((crc & 0x01) == 1) ? (ushort)((crc >> 1) ^ poly) : (ushort)(crc >> 1);
            }

            result = USortToByte(crc);

            return new byte[] { result[1], result[0] };
        }
        /// <summary>
        /// Преобразует ushort в массив байт
        /// </summary>
        /// <param name="data">Исхоное число в формате ushort</param>
        /// <returns>Массив из двух байт по [0] старший, по [1] младший</returns>
        private byte[] USortToByte(ushort data)
        {
            byte hi = (byte)(data >> 8);
            byte lo = (byte)(data & 0xff);
            return new byte[] { hi, lo };
        }
        /// <summary>
        /// Преобразует массива из 2 байт в число ushort
        /// </summary>
        /// <param name="data">Исходный массив из двух байт [HiLo]</param>
        /// <returns>Число типа ushort</returns>
        private ushort ByteToUSort(byte[] data)
        {
            if (data.Length < 2) return 0;
            return (ushort)(data[0] << 8 | data[1]);
        }
        /// <summary>
        /// Проверяет совпадение CRC16, вычисленного для полученного сообщения, и CRC16, содержащегося в конце полученныого сообщения.
        /// </summary>
        /// <param name="resp_mess">Полученное сообщение</param>
        /// <returns>В случае совпадения CRC16 true</returns>
        private bool GoodCRCResponse(List<byte> resp_mess)
        {
            if (resp_mess.Count < 3) return false;
            int len = resp_mess.Count;
            List<byte> payload = resp_mess.GetRange(0, len - 2);
            byte[] calculatedCrc = CALCRC16(payload.ToArray());
            if (calculatedCrc[0] == resp_mess[len - 2] && calculatedCrc[1] == resp_mess[len - 1]) return true;
            return false;
        }
        /// <summary>
        /// Отправляет и принимает сообщения от slave устройства, номер которого содержится в посылаемом сообщении
        /// </summary>
        /// <param name="send">Отправляемое сообщение</param>
        /// <param name="num_recive_bytes">Количество байт, ожидаемое в ответном сообщении</param>
        /// <param name="recive">Полученное ответное сообщение</param>
        /// <returns>В случае байта проверки ответа (3) != 65535 возвращает сообщение об ошибке устройства, в случае отсуствия ошибок возвращает 65535</returns>
        private ushort SendRecive(List<byte> send, int num_recive_bytes, out List<byte> recive)
        {
            recive = new List<byte>();
            byte[] ba = new byte[num_recive_bytes];
            bool flag = true;
            int read_bytes = 0;
            try
            {
                port.DiscardInBuffer();
                port.DiscardOutBuffer();
                port.Write(send.ToArray(), 0, send.Count);
                if (BytesSendEvent != null) BytesSendEvent(this, new ModbusRTUEventArgs(send.Count, send.Count));
            }
            catch (Exception exc) { throw new ModbusRTUException("Ошибка передачи данных устройству.", exc); }
            while (flag)
            {
                try
                {
                    read_bytes += port.Read(ba, read_bytes, num_recive_bytes - read_bytes);
                    if (BytesReciveEvent != null) BytesReciveEvent(this, new ModbusRTUEventArgs(num_recive_bytes, read_bytes));
                }
                catch (Exception exc) { throw new ModbusRTUException("Ошибка чтения данных из устройства.", exc); }
                if (read_bytes >= 4)
                {
                    if (!(send[0] == ba[0] && send[1] == ba[1])) return ba[2];
                }
                if (read_bytes >= num_recive_bytes)
                {
                    flag = false;
                    recive.AddRange(ba);
                }
            }
            return 0xffff;
        }
        /// <summary>
        /// Проверяет сообщение на наличие ошибок. Прерывает выполнение функции для возникновении ошибок
        /// </summary>
        /// <param name="er">Байт ошибки полученного сообщения</param>
        /// <param name="resp">Полученное ответное сообщение</param>
        private void TestResponse(ushort er, List<byte> resp)
        {
            if (er != 65535) throw new ModbusRTUException("Полученный ответ устройства содержит признак ошибки.", er);
            if (!GoodCRCResponse(resp)) throw new ModbusRTUException("Ответ содержит ошибочный CRC.");
        }

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public ModbusRTU()
        {
            port = new SerialPort();
            RSTimeOut = 2000;
        }
        /// <summary>
        /// Запускает COM-порт 
        /// </summary>
        public void Start()
        {
            Stop();
            port.DtrEnable = true;
            port.RtsEnable = true;

            port.Open();

            port.Handshake = Handshake.None;

            try { if (port.IsOpen) { port.DiscardInBuffer(); port.DiscardOutBuffer(); } }
            catch (Exception exc) { throw new ModbusRTUException("Ошибка запуска/останова порта.", exc); }
        }
        /// <summary>
        /// Останавливает COM-порт
        /// </summary>
        public void Stop()
        {
            try { if (port.IsOpen) { port.DiscardInBuffer(); port.DiscardOutBuffer(); port.Close(); } }
            catch (Exception exc) { throw new ModbusRTUException("Ошибка запуска/останова порта.", exc); }
        }
        /// <summary>
        /// Получает список доступных COM-портов
        /// </summary>
        /// <returns>Массив с доступными COM-портами</returns>
        public List<string> GetPortNames()
        {
            return new List<string>(SerialPort.GetPortNames());
        }
        /// <summary>
        /// Чтение слов (регистров) во внутренних регистрах хранения ведомого устройства
        /// </summary>
        /// <param name="dev_add">Адрес устройства</param>
        /// <param name="start_add">Стартовый адрес заполняемой области регистров в ведомом устройства</param>
        /// <param name="count_reg">Количество заполняемых регистров области регистров в ведомом устройства</param>
        /// <param name="response">Полученные значения регистров из устройства</param>
        public void Function_0x03(byte dev_add, ushort start_add, ushort count_reg, out List<ushort> response)
        {
            response = new List<ushort>();
            if (!port.IsOpen) throw new ModbusRTUException("Порт закрыт.");
            List<byte> send = new List<byte>();
            List<byte> recive;

            send.Add(dev_add);
            send.Add(3);
            send.AddRange(USortToByte(start_add));
            send.AddRange(USortToByte(count_reg));
            send.AddRange(CALCRC16(send.ToArray()));

            int num_recive_bytes = 3 + count_reg * 2 + 2;

            ushort er = this.SendRecive(send, num_recive_bytes, out recive);

            TestResponse(er, recive);
            recive = recive.GetRange(3, recive[2]);

            for (int i = 0; i < recive.Count; i += 2) response.Add(ByteToUSort(recive.GetRange(i, 2).ToArray()));

        }
        /// <summary>
        /// Запись слова (регистра) во внутренний регистр хранения ведомого устройства
        /// </summary>
        /// <param name="dev_add">Адрес устройства</param>
        /// <param name="address">Адрес записываемого регисра в ведомом устройства</param>
        /// <param name="value">Записываемое значения в регистра (слово)</param>
        /// <param name="status_write">Статус выполнения функции</param>
        public void Function_0x06(byte dev_add, ushort address, ushort value, out bool status_write)
        {
            status_write = false;
            if (!port.IsOpen) throw new ModbusRTUException("Порт закрыт.");
            List<byte> send = new List<byte>();
            List<byte> recive;

            send.Add(dev_add);
            send.Add(6);
            send.AddRange(USortToByte(address));
            send.AddRange(USortToByte(value));
            send.AddRange(CALCRC16(send.ToArray()));

            int num_recive_bytes = 8;

            ushort er = this.SendRecive(send, num_recive_bytes, out recive);

            TestResponse(er, recive);
            status_write = true;

            for (int i = 0; i < recive.Count - 2; i++)
            {
                if (recive[i] != send[i]) status_write = false;
            }

        }
        /// <summary>
        /// Чтение записи файла
        /// </summary>
        /// <param name="dev_add">Адрес устройтсва</param>
        /// <param name="files">Описывает ссылку на файл и регистры которые необходимо прочитать
        /// [0, 0] - тип рефернеса (61760), номер файла (ulong)
        /// [0, 1] - тип рефернеса (61760), номер записи (ulong)
        /// [0, 2] - тип рефернеса (61760), длина записи (ulong)
        /// [1, 0] - аналогично
        /// [1, 1]
        /// [1, 2]</param>
        /// <param name="response">Полученный ответ. Число элементов в массиве будет равно числу элементов массива response</param>
        private void _Function_0x14(byte dev_add, List<ushort[]> files, out List<List<ushort>> response)
        {
            response = new List<List<ushort>>();
            if (!port.IsOpen) throw new ModbusRTUException("Порт закрыт.");
            List<byte> send = new List<byte>();
            List<byte> recive;

            send.Add(dev_add);
            send.Add(20);
            byte s = (byte)(files.Count + 6 * files.Count);
            send.Add(s);
            s = 0;
            foreach (ushort[] pr in files)
            {
                send.Add((byte)6);
                send.AddRange(USortToByte(pr[0]));
                send.AddRange(USortToByte(pr[1]));
                send.AddRange(USortToByte(pr[2]));
                s += (byte)pr[2];
            }
            send.AddRange(CALCRC16(send.ToArray()));

            int num_recive_bytes = 3 + s * 2 + files.Count * 2 + 2;

            ushort er = this.SendRecive(send, num_recive_bytes, out recive);

            TestResponse(er, recive);

            recive = recive.GetRange(3, recive.Count - 2 - 3);

            for (int i = 0; i < files.Count; i++)
            {
                List<byte> rd = recive.GetRange(2, recive[0] - 1);

                List<ushort> chd = new List<ushort>();

                for (int j = 0; j < rd.Count; j += 2)
                    chd.Add(ByteToUSort(rd.GetRange(j, 2).ToArray()));
                response.Add(chd);
                recive.RemoveRange(0, recive[0] + 1);
            }
        }
        /// <summary>
        /// Чтение записи файла
        /// </summary>
        /// <param name="dev_add">Адрес устройства</param>
        /// <param name="file_num">Номер файла</param>
        /// <param name="rec_num">Номер записи</param>
        /// <param name="reg_len">Длинна записи</param>
        /// <param name="response">Полученные значения регистров записи</param>
        public void Function_0x14(byte dev_add, ushort file_num, ushort rec_num, ushort reg_len, out List<ushort> response)
        {
            int max_size_for_response = 240;

            int rec_size_b = reg_len * 2;
            int num_request = rec_size_b / max_size_for_response;
            int min_size = rec_size_b - num_request * max_size_for_response;
            if (min_size > 0) num_request++;

            response = new List<ushort>();
            if (!port.IsOpen) throw new ModbusRTUException("Порт закрыт.");
            int recordNumber = rec_num;
            int recordLength = 0;
            for (int i = 0; i < num_request; i++)
            {
                recordLength = (i < num_request - 1 || min_size == 0) ? max_size_for_response / 2 : min_size / 2;

                List<byte> send = new List<byte>();
                List<byte> recive;
                byte byteCount = (byte)7;

                send.Add(dev_add);
                send.Add(20);
                send.Add(byteCount);
                send.Add((byte)6);
                send.AddRange(USortToByte(file_num));
                send.AddRange(USortToByte((ushort)recordNumber));
                send.AddRange(USortToByte((ushort)recordLength));
                send.AddRange(CALCRC16(send.ToArray()));

                recordNumber += recordLength;

                int num_recive_bytes = 3 + recordLength * 2 + 2 + 2;

                ushort er = this.SendRecive(send, num_recive_bytes, out recive);

                TestResponse(er, recive);

                recive = recive.GetRange(3, recive.Count - 2 - 3);

                List<byte> rd = recive.GetRange(2, recive[0] - 1);

                for (int j = 0; j < rd.Count; j += 2)
                    response.Add(ByteToUSort(rd.GetRange(j, 2).ToArray()));
            }


        }
        /// <summary>
        /// Запись записи файла (тип референса 6) частями не более 120 слов; устройство отвечает эхом запроса
        /// </summary>
        /// <param name="dev_add">Адрес устройства</param>
        /// <param name="file_num">Номер файла</param>
        /// <param name="rec_num">Номер записи, с которой начинается запись</param>
        /// <param name="data">Записываемые значения регистров</param>
        /// <param name="status_write">Статус выполнения функции</param>
        public void Function_0x15(byte dev_add, ushort file_num, ushort rec_num, List<ushort> data, out bool status_write)
        {
            int max_size_for_request = 120;

            status_write = true;
            if (!port.IsOpen) throw new ModbusRTUException("Порт закрыт.");
            for (int at = 0; at < data.Count; at += max_size_for_request)
            {
                int recordLength = Math.Min(max_size_for_request, data.Count - at);

                List<byte> send = new List<byte>();
                List<byte> recive;

                send.Add(dev_add);
                send.Add(21);
                send.Add((byte)(7 + recordLength * 2));
                send.Add((byte)6);
                send.AddRange(USortToByte(file_num));
                send.AddRange(USortToByte((ushort)(rec_num + at)));
                send.AddRange(USortToByte((ushort)recordLength));
                for (int i = 0; i < recordLength; i++) send.AddRange(USortToByte(data[at + i]));
                send.AddRange(CALCRC16(send.ToArray()));

                ushort er = this.SendRecive(send, send.Count, out recive);

                TestResponse(er, recive);

                for (int i = 0; i < recive.Count - 2; i++)
                {
                    if (recive[i] != send[i]) status_write = false;
                }
            }
        }

    }
}
