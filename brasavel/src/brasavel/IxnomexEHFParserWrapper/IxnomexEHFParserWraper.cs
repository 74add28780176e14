/*
 * Two data holders. The first pairs a chart table with its timestamp, so a list of them sorts by
 * time and displays as that time. The second bundles the journal and settings-change views with a
 * pointer/value pair, so they travel together.
 */
namespace brasavel.IxnomexEHFParserWrapper
{   
    public class DataForGraphNotes : System.IComparable
    {
        public System.Data.DataTable DataTableGraphNotes;

        /// <summary>
        /// Leaves DateTimeGraphNotes at DateTime.MinValue and the table null.
        /// </summary>
        public DataForGraphNotes()
        {
            Number = 0;
            GraphNotesName = "Динамограммы";
        }

        /// <summary>
        /// Leaves Number at 0 and GraphNotesName null, unlike the default constructor.
        /// </summary>
        public DataForGraphNotes(System.DateTime dataTime, System.Data.DataTable dataTable)
        {
            this.DateTimeGraphNotes = dataTime;
            this.DataTableGraphNotes = dataTable;
        }

        public int Number { get; set; }
        public System.DateTime DateTimeGraphNotes { get; set; }
        public string GraphNotesName { get; set; }

        public int CompareTo(object obj)
        {
            // The argument must be a DataForGraphNotes; otherwise b is null and the comparison
            // below throws NullReferenceException.
            DataForGraphNotes b = obj as DataForGraphNotes;
            return this.DateTimeGraphNotes.CompareTo(b.DateTimeGraphNotes);
        }

        public override string ToString()
        {
            // Formatted with the current culture, so the displayed text follows the system locale.
            return this.DateTimeGraphNotes.ToString();
        }
    }

    public class MixedDataViewsOR
    {
        private System.Data.DataView _journalDataView = null;
        private System.Data.DataView _settingsChangesDataView = null;

        public IxnomexEHFImage.PtrValPair PtrValPairData { get; set; }

        public System.Data.DataView JournalDataView
        {
            get { return _journalDataView; }
            set { _journalDataView = value; }
        }

        public System.Data.DataView SettingsChangesDataView
        {
            get { return _settingsChangesDataView; }
            set { _settingsChangesDataView = value; }
        }

        /// <summary>
        /// PtrValPairData is not set here and stays null until assigned.
        /// </summary>
        public MixedDataViewsOR(System.Data.DataView journalDataView, System.Data.DataView settingsChangesDataView)
        {
            _journalDataView = journalDataView;
            _settingsChangesDataView = settingsChangesDataView;
        }
    }
}
