/*
 * Tracks whether five separate loading steps have finished, each as a boolean flag that starts
 * false and is set through its own property. IsAllCompleted combines them: reading it checks that
 * all five flags are true, and assigning it sets all five flags to the given value.
 */
namespace InfoPortalEX2.FormDataLoader
    {
       public class LoadImageState_ST
    { 
       
        private bool _isMixedCompleted=false;
       
        public bool IsMixedCompleted 
        {
            get { return _isMixedCompleted; }
            set { _isMixedCompleted = value; }
        }
        private bool _isSettingsCompleted = false;

        public bool IsSettingsCompleted
        {
            get { return _isSettingsCompleted; }
            set { _isSettingsCompleted = value; }
        }
        private bool _isLauchesCompleted = false;

        public bool IsLauchesCompleted
        {
            get { return _isLauchesCompleted; }
            set { _isLauchesCompleted = value; }
        }
        private bool _isFastTrendsCompleted = false;

        public bool IsFastTrendsCompleted
        {
            get { return _isFastTrendsCompleted; }
            set { _isFastTrendsCompleted = value; }
        }
        private bool _isCountersCompleted = false;
        public bool IsCountersCompleted
        {
            get { return _isCountersCompleted; }
            set { _isCountersCompleted = value; }
        }
        /// <summary>
        /// Holds only the last value read or assigned. The getter recomputes it before each return,
        /// so it is never returned stale.
        /// </summary>
        private bool _isAllCompleted = false;
        /// <summary>
        /// Возвращает true если все загружено
        /// </summary>
        public bool IsAllCompleted
        {
            get 
            {
                // Recomputed from the five flags on every read, so a change to one flag shows at
                // once. For example, four flags true and counters false gives false.
                if (_isMixedCompleted && 
                    _isSettingsCompleted &&
                    _isLauchesCompleted && 
                    _isFastTrendsCompleted && 
                    _isCountersCompleted) 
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
                // Assigning false clears all five flags, so a new load starts from nothing.
                // Assigning true marks every step done until some flag is cleared.
                if (!_isAllCompleted) 
                {
                    _isMixedCompleted = false;
                    _isSettingsCompleted = false;
                    _isLauchesCompleted = false;
                    _isFastTrendsCompleted = false;
                    _isCountersCompleted = false;
                }
                else if (_isAllCompleted) 
                {
                    _isMixedCompleted = true;
                    _isSettingsCompleted = true;
                    _isLauchesCompleted = true;
                    _isFastTrendsCompleted = true;
                    _isCountersCompleted = true;
                }
            }
        }
    }
    }
