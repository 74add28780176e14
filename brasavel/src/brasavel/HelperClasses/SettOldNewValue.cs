/*
 * Holds one setting change as a name plus old and new text values, as returned by the
 * TextOperations parsers.
 */
namespace brasavel.HelperClasses
{
    /// <summary>
    /// A value type, so copies are independent. The default instance has all three strings null.
    /// </summary>
    public struct SettOldNewValue
    {
        private string _settingName;
        private string _oldValue;
        private string _newValue;

        public string SettingName
        {
            get { return _settingName; }
            set { _settingName = value; }
        }
        public string OldValue
        {
            get { return _oldValue; }
            set { _oldValue = value; }
        }
        public string NewValue
        {
            get { return _newValue; }
            set { _newValue = value; }
        }

        public SettOldNewValue(string settName, string oldValue, string newValue)
        {
            _settingName = settName;
            _oldValue = oldValue;
            _newValue = newValue;
        }
    }
}
