/*
 * Pairs a fast-trend DataSet with the time it belongs to and, optionally, the loaded file block it
 * came from. The constructor fills only the time and the DataSet, so CurrentProjectBlock stays
 * null until a caller sets it. ToString returns the time, so instances are listed by date.
 */
using System;

using System.Data;

namespace image
{
    /// <summary>
    /// Класс с данными для просмотра во вкладке Быстрые Тренды
    /// </summary>
    public class DataForFastTrends
    {
        /// <summary>
        /// Конструктор 
        /// </summary>
        /// <param name="dt">DateTime пуска</param>
        /// <param name="ds">Таблица с данными одного пуска</param>
        public DataForFastTrends(DateTime dt, DataSet ds)
        {
            DateTimeTrends = dt;
            DataSetTrends = ds;
        }
        /// <summary>
        /// Дата и время данных
        /// </summary>
        public DateTime DateTimeTrends
        {
            get;
            set;
        }
        /// <summary>
        /// DataSet данных
        /// </summary>
        public DataSet DataSetTrends
        {
            get;
            set;
        }
        /// <summary>
        /// Текущий текущего открытого пакета
        /// </summary>
        public ProjectBlock CurrentProjectBlock
        {
            get;
            set;
        }
        /// <summary>
        /// Представление класса в строку -> Дата/Время.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Uses the current culture's default date and time format, so the text differs between
            // machines.
            return DateTimeTrends.ToString();
        }
    }
}
