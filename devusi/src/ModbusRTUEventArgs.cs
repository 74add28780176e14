using System;

namespace devusi
{
    /// <summary>
    /// Данные для событий
    /// </summary>
    public class ModbusRTUEventArgs : EventArgs
    {
        /// <summary>
        /// Всего байт
        /// </summary>
        public int FullBytes { get { return f_bytes; } }
        /// <summary>
        /// Принято или передано байт
        /// </summary>
        public int CurrentBytes { get { return c_bytes; } }

        private int f_bytes = 0;
        private int c_bytes = 0;

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public ModbusRTUEventArgs() { }
        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="full_bytes">Всего байт</param>
        /// <param name="current_bytes">Принято или передано байт</param>
        public ModbusRTUEventArgs(int full_bytes, int current_bytes) { f_bytes = full_bytes; c_bytes = current_bytes; }
    }

}
