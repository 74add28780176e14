/*
 * Tracks whether five separate loading steps have finished, each through its own settable flag,
 * and reports overall completion only when all five are true. Callers set each flag as its step
 * ends and then read IsAllCompleted, which rebuilds the combined result on every read.
 */
namespace InfoPortalEX2.FormDataLoader
{
    public class LoadImageState_TP
    {
        /// <summary>
        /// Every flag starts false, so a new instance reports no step and no overall completion.
        /// </summary>
        private bool _isMixedCompleted = false;
        private bool _isSettingsCompleted = false;                
        private bool _isLauchesCompleted = false;
        private bool _isFastTrendsCompleted = false;
        private bool _isCountersCompleted = false;                
        private bool _isAllCompleted = false;                
                        
        public bool IsMixedCompleted
        {
            get { return _isMixedCompleted; }
            set { _isMixedCompleted = value; }
        }
        
        public bool IsSettingsCompleted
        {
            get { return _isSettingsCompleted; }
            set { _isSettingsCompleted = value; }
        }

        public bool IsLauchesCompleted
        {
            get { return _isLauchesCompleted; }
            set { _isLauchesCompleted = value; }
        }

        public bool IsFastTrendsCompleted
        {
            get { return _isFastTrendsCompleted; }
            set { _isFastTrendsCompleted = value; }
        }

        public bool IsCountersCompleted
        {
            get { return _isCountersCompleted; }
            set { _isCountersCompleted = value; }
        }

        public bool IsAllCompleted
        {            
            // Recomputes from the five step flags on each read, so if only the counters flag is
            // still false the result is false.
            get 
            {
                if (_isMixedCompleted && _isSettingsCompleted && _isLauchesCompleted  && _isFastTrendsCompleted & _isCountersCompleted)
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
            // A value written here lasts only until the next get, which overwrites it from the
            // step flags.
            set
            {
                _isAllCompleted = value;
            }
        }

        /// <summary>
        /// Needs no setup beyond the field initializers.
        /// </summary>
        public LoadImageState_TP()
        { }
    }
}
