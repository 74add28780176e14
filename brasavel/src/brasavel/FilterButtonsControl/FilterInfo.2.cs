using System;
using System.Collections.Generic;

namespace brasavel.FilterButtonsControl
{
    [Serializable()]
    public class FilterInfo
    {
        /// <summary>
        /// Имя фильтра
        /// </summary>
        public string FilterName
        {
            get;
            set;
        }

        /// <summary>
        /// Предыдущее имя фильтра. Нужно для изменения фильтров
        /// </summary>
        public string OldFilterName
        {
            get;
            set;
        }

        /// <summary>
        /// всплывассщая подсказка на кнопке фильтра
        /// </summary>
        public string FilterToolTipText
        {
            get;
            set;
        }

        /// <summary>
        /// Условия фильтра
        /// </summary>
        public List<string> FiltersStringsList
        {
            get { return this.filtersStringsList; }
            set { this.filtersStringsList = value; }
        }

        /// <summary>
        /// Условия старого фильтра. Нужно для их удаления из грида при изменении фильтра
        /// </summary>
        public List<string> OldFiltersStringsList
        {
            get { return oldFiltersStringsList; }
            set { oldFiltersStringsList = value; }
        }

        public override string ToString()
        {
            return FilterName.ToString();
        }

        private List<string> filtersStringsList = new List<string>();
        private List<string> oldFiltersStringsList = new List<string>();
    }
}
