/*
 * Holds one run's data table with its start time, sequence number and display name, plus the
 * loaded file block it came from. CompareTo orders instances by start time, so sorting a list of
 * runs puts them in chronological order, and ToString shows that time in list controls. The
 * parameterless constructor sets Number to 0 and LaunchesName to a resource string. The
 * two-argument constructor sets only the time and table, so LaunchesName stays null.
 */
using System;

using System.Data;
using Parser;

namespace image
{
    /// <summary>
    /// Класс с данными одного пуска
    /// </summary>
    public class DataForLaunches : IComparable
    {
        /// <summary>
        /// Таблица с данными одного пуска
        /// </summary>
        public DataTable DataTableLaunches;
        /// <summary>
        /// Текущий текущего открытого пакета
        /// </summary>
        public ProjectBlock CurrentProjectBlock;

        /// <summary>
        /// Конструктор
        /// </summary>
        public DataForLaunches()
        {
            Number = 0;
            LaunchesName = brasavel.LocalizationStringsResources.FileImageStrings.StartingDateNotFoundInJournal;
        }
        /// <summary>
        /// Конструктор 
        /// </summary>
        /// <param name="dataTime">DateTime пуска</param>
        /// <param name="dataTable">Таблица с данными одного пуска</param>
        public DataForLaunches(DateTime dataTime, DataTable dataTable)
        {
            DateTimeLaunches = dataTime;
            DataTableLaunches = dataTable;
        }
        /// <summary>
        /// Номер запуска (1, 2, 3, ...)
        /// </summary>
        public int Number
        {
            get;
            set;
        }
        /// <summary>
        /// Дата и время запуска
        /// </summary>
        public DateTime DateTimeLaunches
        {
            get;
            set;
        }
        /// <summary>
        /// Имя пуска ("Пуск 1", "Пуск 2", ...)
        /// </summary>
        public string LaunchesName
        {
            get;
            set;
        }
        /// <summary>
        /// Параметры для сортировки списка пусков
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // Null or an object of another type leaves dl null, and the next line then throws
            // NullReferenceException. Equal start times return 0, so runs with the same time keep
            // no fixed order after sorting.
            DataForLaunches dl = obj as DataForLaunches;
            return DateTimeLaunches.CompareTo(dl.DateTimeLaunches);
        }
        /// <summary>
        /// Представление класса в строку -> "Дата/Время"
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Uses the current culture's default date and time format.
            return DateTimeLaunches.ToString();
        }
    }
}
