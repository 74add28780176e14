using System;
using System.Collections.Generic;

namespace devusi
{
    /// <summary>
    /// Исключения для отлавливания ошибок при обмене данными с устройством
    /// </summary>
    public class ModbusRTUException : Exception
    {
        /// <summary>
        /// Список расшифровок кодов ошибок устройства
        /// </summary>
        private Dictionary<ushort, string> errorsList = new Dictionary<ushort, string>();
        private ushort code_error = 0xffff;
        /// <summary>
        /// Код ошибки устройства
        /// </summary>
        public ushort ErrorCode { get { return code_error; } }

        /// <summary>
        /// Признак ошибки устройства. В случае ошибки параметра ModbusRTUException.ErrorCode false.
        /// </summary>
        public bool IsErrorDevice
        {
            get { if (code_error == 0xffff) return false; else return true; }
        }
        /// <summary>
        /// Строка для соответствующего ErrorCode кода ошибки. В случае ошибки параметра ModbusRTUException.ErrorCode всегда имеет пустое значение.
        /// </summary>
        public string ErrorCodeString
        {
            get { if (!IsErrorDevice) return ""; else if (!errorsList.ContainsKey(code_error)) return "Код ошибки не опознан."; else return errorsList[code_error]; }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public ModbusRTUException()
        {
            CreateCodesList();
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="message">Строка ошибки</param>
        public ModbusRTUException(string message) : base(message) { CreateCodesList(); }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="message">Строка ошибки</param>
        /// <param name="exc">Тип исключения</param>
        public ModbusRTUException(string message, Exception exc) : base(message, exc) { CreateCodesList(); }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="ecode">Код ошибки</param>
        public ModbusRTUException(ushort ecode) { code_error = ecode; CreateCodesList(); }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="message">Строка ошибки</param>
        /// <param name="ecode">Код ошибки</param>
        public ModbusRTUException(string message, ushort ecode) : base(message) { code_error = ecode; CreateCodesList(); }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="message">Строка ошибки</param>
        /// <param name="exc">Тип исключения</param>
        /// <param name="ecode">Код ошибки</param>
        public ModbusRTUException(string message, Exception exc, ushort ecode) : base(message, exc) { code_error = ecode; CreateCodesList(); }

        /// <summary>
        /// Создает список кодов ошибок и соответствующих им строк с описанием ошибок.
        /// </summary>
        private void CreateCodesList()
        {
            errorsList.Add(0xffff, "Ошибок нет.");
            errorsList.Add(0x01, "Недопустимая функция.");
            errorsList.Add(0x02, "Недопустимый адрес.");
            errorsList.Add(0x03, "Недопустимое значение.");
            errorsList.Add(0x04, "Ощибка ведомого устройства.");
            errorsList.Add(0x05, "Неизвестная ошибка.");
            errorsList.Add(0x06, "Ведомое устройство занято.");
            errorsList.Add(0x08, "Ошибка четности памяти.");
            errorsList.Add(0x0A, "Шлюз недоступен.");
            errorsList.Add(0x0B, "Шлюз недоступен.");
        }
    }
}
