/*
 * Bundles three DataViews that travel together: the event map, the table of all setting changes,
 * and the start and stop information. The object only keeps references and does no work of its
 * own. A sort or filter set on a view through it therefore shows wherever the same DataView is
 * used.
 */
using System.Data;

namespace image
{
    public class MixedDataViews
    {
        /// <summary>
        /// Карта событий ПЭВМ
        /// </summary>
        private DataView _journalDataView;
        /// <summary>
        /// Таблица всех изменений настроек
        /// </summary>
        private DataView _settingsChangesDataView;
        /// <summary>
        /// Информация о пусках и остановах
        /// </summary>
        private DataView _startsStopsDataView;

        /// <summary>
        /// Карта событий ПЭВМ
        /// </summary>
        public DataView JournalDataView
        {
            get { return _journalDataView; }
            // Each setter replaces one view and leaves the other two as they are.
            set { _journalDataView = value; }
        }
        /// <summary>
        /// Таблица всех изменений настроек
        /// </summary>
        public DataView SettingsChangesDataView
        {
            get { return _settingsChangesDataView; }
            set { _settingsChangesDataView = value; }
        }
        /// <summary>
        /// Информация о пусках и остановах
        /// </summary>
        public DataView StartsStopsDataView
        {
            get { return _startsStopsDataView; }
            set { _startsStopsDataView = value; }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="journalDataView">Карта событий ПЭВМ</param>
        /// <param name="settingsChangesDataView">Таблица всех изменений настроек</param>
        /// <param name="startsStopsDtaView">Информация о пусках и остановах</param>
        public MixedDataViews(DataView journalDataView, DataView settingsChangesDataView, DataView startsStopsDtaView)
        {
            // Stores the three references as given, with no null checks or copies. A null argument
            // stays null in its property, and later changes to a passed view show here.
            _journalDataView = journalDataView;
            _settingsChangesDataView = settingsChangesDataView;
            _startsStopsDataView = startsStopsDtaView;
        }
    }
}
