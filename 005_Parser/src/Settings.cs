using System.Collections.Generic;
using System.Data;

namespace Parser
{
    public class Settings : BlockXML
    {

        private List<ValueSetting> _settings = null;

        public List<ValueSetting> ValueSettings
        {
            get { return _settings; }
            set { _settings = value; }
        }

        public Settings()
        {
            _settings = new List<ValueSetting>();
            Position = 0;
            Type = 0;
        }
        /// <summary>
        /// Настройки блока таблицей (строка на настройку) для сетки параметров.
        /// </summary>
        public DataView ValuesDataView
        {
            get
            {
                DataTable dt = new DataTable(Name);
                dt.Columns.Add("Position", typeof(int));
                dt.Columns.Add("Index", typeof(int));
                dt.Columns.Add("GroupID", typeof(int));
                dt.Columns.Add("FormatID", typeof(int));
                dt.Columns.Add("EnumID", typeof(int));
                dt.Columns.Add("Dimension", typeof(string));
                dt.Columns.Add("IsEdit", typeof(byte));
                dt.Columns.Add("Range", typeof(string));
                dt.Columns.Add("MinValue", typeof(float));
                dt.Columns.Add("MaxValue", typeof(float));
                foreach (ValueSetting v in ValueSettings)
                    dt.Rows.Add(v.Position, v.Index, v.GroupID, v.FormatID, v.EnumID, v.Dimension, v.IsEdit, v.Range, v.MinValue, v.MaxValue);
                return dt.DefaultView;
            }
        }
        public ValueSetting ValueInPosition(int index)
        {
            foreach (ValueSetting v in ValueSettings)
            {
                if (v.Position == index)
                    return v;
            }
            return null;
        }
    }
}
