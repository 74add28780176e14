/*
 * Holds two small data carriers. DataForGraphNotes pairs a timestamp with a DataTable, and
 * CompareTo orders instances by that timestamp alone, so sorting a list of them puts it in
 * chronological order and ToString shows each as its timestamp text. MixedDataViewsOR bundles two
 * DataViews with a PtrValPair value so they can travel together.
 */
using System;

using System.Xml.Serialization;
using System.Windows.Forms;

using Parser;
using brasavel.ParametersGridControl;
using System.Data;



namespace brasavel.IxnomexEHFParserWrapper
{
    public class DataForGraphNotes : IComparable
    {
        public int Number { get; set; }

        public DateTime DateTimeGraphNotes { get; set; }

        public string GraphNotesName { get; set; }

        public System.Data.DataTable DataTableGraphNotes;
        
        /// <summary>
        /// Sets Number to 0 and a fixed name; the timestamp stays DateTime.MinValue and the table
        /// stays null.
        /// </summary>
        public DataForGraphNotes()
        { 
        Number = 0;
        GraphNotesName = "Динамограммы";
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one leaves GraphNotesName null and Number at
        /// 0.
        /// </summary>
        public DataForGraphNotes(DateTime dataTime, System.Data.DataTable dataTable)
        {
            this.DateTimeGraphNotes = dataTime;
            this.DataTableGraphNotes = dataTable;
        }

        #region IComparable Members

        public int CompareTo(object obj)
        {
            // obj must be a non-null DataForGraphNotes; anything else makes the cast yield null,
            // and reading its timestamp then throws NullReferenceException.
            DataForGraphNotes other = obj as DataForGraphNotes;

            return this.DateTimeGraphNotes.CompareTo(other.DateTimeGraphNotes);
        }

        public override string ToString()
        {
            // Formatted with the current culture's default date and time pattern.
            return DateTimeGraphNotes.ToString();
        }

        #endregion
    }
    public class MixedDataViewsOR
    {
        public  IxnomexEHFImage.PtrValPair PtrValPairData { get; set; }

        private System.Data.DataView _journalDataView;
        public System.Data.DataView JournalDataView
        {
            get { return _journalDataView; }
            set { _journalDataView = value; }
        }
        private System.Data.DataView _settingsChangesDataView;
        public System.Data.DataView SettingsChangesDataView
        {
            get { return _settingsChangesDataView; }
            set { _settingsChangesDataView = value; }
        }
        /// <summary>
        /// PtrValPairData is not set here and keeps its default until assigned.
        /// </summary>
        public MixedDataViewsOR(System.Data.DataView journalDataView, System.Data.DataView settingsChangesDataView)
        {
            _journalDataView = journalDataView;
            _settingsChangesDataView = settingsChangesDataView;
        }
    }
}
