/*
 * Keeps the views for the settings display together: a list with one DataView of selected set
 * points per run, and one DataView over all parameters. Both are stored by reference, so changes
 * made by the code that built them show here.
 */
using System.Collections.Generic;

using System.Data;

namespace image
{
    public class SettingsDataViews
    {
        /// <summary>
        /// Список видов для для выбранных уставок (для различных пусков)
        /// </summary>
        private List<DataView> _settingsDataViewList;
        /// <summary>
        /// Вид для всех параметров
        /// </summary>
        private DataView _parametersDataView;

        /// <summary>
        /// Список видов для для выбранных уставок (для различных пусков)
        /// </summary>
        public List<DataView> SettingsDataViewList
        {
            // The getter returns the stored list itself, so adding or removing views through it
            // changes what this object holds.
            get { return _settingsDataViewList; }
            set { _settingsDataViewList = value; }
        }
        /// <summary>
        /// Вид для всех параметров
        /// </summary>
        public DataView ParametersDataView
        {
            get { return _parametersDataView; }
            set { _parametersDataView = value; }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="settingsDataViewList">Список видов для для выбранных уставок (для различных пусков)</param>
        /// <param name="parametersDataView">Вид для всех параметров</param>
        public SettingsDataViews(List<DataView> settingsDataViewList, DataView parametersDataView)
        {
            // Neither argument is copied or checked: a null list or view stays null.
            _settingsDataViewList = settingsDataViewList;
            _parametersDataView = parametersDataView;
        }
    }
}
