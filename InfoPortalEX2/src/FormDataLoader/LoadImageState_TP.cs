/*
 * Records which of the five blocks of an equipment card have finished loading, and derives from
 * them whether the whole card is done. Each block's flag is a stored value that is written
 * independently, so blocks may finish in any order. IsAllCompleted is recomputed from the five
 * flags on every read rather than being kept in step when a flag changes.
 */
using System;

namespace InfoPortalEX2.FormDataLoader
{
    /// <summary>
    /// All flags start false because no constructor sets them, so a new instance reports the card
    /// as not loaded until every block's flag has been set.
    /// </summary>
    public class LoadImageState_TP
    {
        /// <summary>
        /// Признак завершения загрузки блока производителей смеси
        /// </summary>
        private Boolean _isMixedCompleted;
        /// <summary>
        /// Признак завершения загрузки блока настроек дисков
        /// </summary>
        private Boolean _isSettingsCompleted;
        /// <summary>
        /// Признак завершения загрузки блока запусков
        /// </summary>
        private Boolean _isLauchesCompleted;
        /// <summary>
        /// Признак завершения загрузки блока графика быстрых трендов
        /// </summary>
        private Boolean _isFastTrendsCompleted;
        /// <summary>
        /// Признак завершения загрузки блока счетчиков
        /// </summary>
        private Boolean _isCountersCompleted;
        /// <summary>
        /// Признак завершения загрузки всей карточки
        /// </summary>
        private Boolean _isAllCompleted;
        #region ================================================ СВОЙСТВА ============================================
        /// <summary>
        /// Признак завершения загрузки блока производителей смеси
        /// </summary>
        public bool IsMixedCompleted
        {
            get
            {
                return _isMixedCompleted;
            }
            // The block setters store the value with no other effect; setting a flag back to false
            // makes the next read of IsAllCompleted return false again.
            set
            {
                _isMixedCompleted = value;
            }
        }
        /// <summary>
        /// Признак завершения загрузки блока настроек дисков
        /// </summary>
        public Boolean IsSettingsCompleted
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
        /// <summary>
        /// Признак завершения загрузки блока запусков
        /// </summary>
        public Boolean IsLauchesCompleted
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
        /// <summary>
        /// Признак завершения загрузки блока графика быстрых трендов
        /// </summary>
        public Boolean IsFastTrendsCompleted
        {
            get
            {
                return _isFastTrendsCompleted;
            }
            set
            {
                _isFastTrendsCompleted = value;
            }
        }
        /// <summary>
        /// Признак завершения загрузки блока счетчиков
        /// </summary>
        public Boolean IsCountersCompleted
        {
            get
            {
                return _isCountersCompleted;
            }
            set
            {
                _isCountersCompleted = value;
            }
        }
        /// <summary>
        /// Признак завершения загрузки всей карточки
        /// </summary>
        public Boolean IsAllCompleted
        {
            get
            {
                // The result is true only when all five block flags are true; for example, four
                // blocks done with counters still false gives false.
                if (_isMixedCompleted &&
                    _isSettingsCompleted &&
                    _isLauchesCompleted &&
                    _isFastTrendsCompleted &
                    _isCountersCompleted)
                {
                    // The result is written into _isAllCompleted before returning, but this getter
                    // never reads that field back.
                    _isAllCompleted = true;
                    return _isAllCompleted;
                }
                else
                {
                    _isAllCompleted = false;
                    return _isAllCompleted;
                }

            }
            // A value assigned here is stored but overwritten on the next read of the getter, so
            // it never changes what IsAllCompleted returns.
            set
            {
                _isAllCompleted = value;
            }
        }
        #endregion
    }
}
