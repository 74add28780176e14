/*
 * A BlockXML block holding ValueSetting entries, with a lookup by their Position field.
 */
using System.Collections.Generic;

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
        /// Compares the argument with each entry's Position, not its Index, and returns the first
        /// match in list order, or null if nothing matches.
        /// </summary>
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
