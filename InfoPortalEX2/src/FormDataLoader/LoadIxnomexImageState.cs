/*
 * Tracks which of five loading stages of an Ixnomex image have finished. Callers set each stage
 * flag through its property, and IsAllCompleted reports whether all five are true.
 */
namespace InfoPortalEX2.FormDataLoader
{
    public class LoadIxnomexImageState
    {
        public bool IsMixedCompleted
        {
            set { _isMixedCompleted = value; }
            get { return _isMixedCompleted; }
        }

        public bool IsSettingsCompleted
        {
            set { _isSettingsCompleted = value; }
            get { return _isSettingsCompleted; }
        }

        public bool IsLauchesCompleted
        {
            set { _isLauchesCompleted = value; }
            get { return _isLauchesCompleted; }
        }

        public bool IsFastTrendsCompleted
        {
            set { _isFastTrendsCompleted = value; }
            get { return _isFastTrendsCompleted; }
        }

        public bool IsCountersCompleted
        {
            set { _isCountersCompleted = value; }
            get { return _isCountersCompleted; }
        }

        /// <summary>
        /// The getter recomputes from the five flags on every read and overwrites the stored field.
        /// A value written through the setter therefore lasts only until the next read. For
        /// example, setting it to true while IsCountersCompleted is false still reads back false.
        /// </summary>
        public bool IsAllCompleted
        {
            set { _isAllCompleted = value; }
            get
            {
                if (_isMixedCompleted && _isSettingsCompleted && _isLauchesCompleted &&
                    _isFastTrendsCompleted && _isCountersCompleted)
                {
                    _isAllCompleted = true;
                    return _isAllCompleted;
                }
                else
                {
                    _isAllCompleted = false;
                    return _isAllCompleted;
                }
            }
        }

        /// <summary>
        /// Every flag starts false, so a new instance reports IsAllCompleted as false until all
        /// five stage setters have received true.
        /// </summary>
        private bool _isMixedCompleted = false;
        private bool _isSettingsCompleted = false;
        private bool _isLauchesCompleted = false;
        private bool _isFastTrendsCompleted = false;
        private bool _isCountersCompleted = false;
        private bool _isAllCompleted = false;
    }
}
