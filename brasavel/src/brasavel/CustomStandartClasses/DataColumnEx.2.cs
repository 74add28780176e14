/*
 * Extends DataColumn with three extra values a column carries inside its table: an IsGraph flag
 * and the OisTag and DanTag strings. They default to false and to empty strings, and the
 * constructors set only the standard name and data type.
 */
using System;
using System.Data;

using brasavel;

namespace brasavel.CustomStandartClasses
{
    public class DataColumnEx : DataColumn
    {
        public bool IsGraph
        {
            get { return _isGraph; }
            set { _isGraph = value; }
        }

        public string OisTag
        {
            get { return _oisTag; }
            set { _oisTag = value; }
        }

        public string DanTag
        {
            get { return _danTag; }
            set { _danTag = value; }
        }

        private bool _isGraph = false;
        private string _oisTag = string.Empty;
        private string _danTag = string.Empty;

        public DataColumnEx() { }
        public DataColumnEx(string columnName) { this.ColumnName = columnName; }
        public DataColumnEx(string columnName, Type dataType)
        {
            this.ColumnName = columnName;
            this.DataType = dataType;
        }
    }
}
