/*
 * Holds four separate completion flags for stages of loading an archive and reports whether all
 * four are set. Callers set each flag as its stage finishes, then read IsAllCompleted, which
 * recomputes the answer from the four flags on every read.
 */
namespace InfoPortalEX2.FormDataLoader
{
    public class LoadOrionImageState
    {
        bool _isMixedCompleted = false;
        bool _isSettingsCompleted = false;
        bool _isLauchesCompleted = false;
        bool _isDynamogramCompleted = false;
        bool _isAllCompleted = false;

        public bool IsMixedCompleted
        {
            get
            {
                return _isMixedCompleted;
            }
            set
            {
                _isMixedCompleted = value;
            }
        }

        public bool IsSettingsCompleted
        {
            get
            {
                return _isSettingsCompleted;
            }
            set
            {
                _isSettingsCompleted = value;
            }
        }

        public bool IsLauchesCompleted
        {
            get
            {
                return _isLauchesCompleted;
            }
            set
            {
                _isLauchesCompleted = value;
            }
        }

        public bool IsDynamogramCompleted
        {
            get
            {
                return _isDynamogramCompleted;
            }
            set
            {
                _isDynamogramCompleted = value;
            }
        }


        /// <summary>
        /// The getter overwrites _isAllCompleted with the AND of the four stage flags, so a value
        /// given to the setter is lost on the next read; for example, setting it true while
        /// IsDynamogramCompleted is false still reads back false.
        /// </summary>
        public bool IsAllCompleted
        {
            get
            {
                if (_isMixedCompleted && _isSettingsCompleted && _isLauchesCompleted && _isDynamogramCompleted)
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
            set
            {
                _isAllCompleted = value;
            }
        }
    }
}
