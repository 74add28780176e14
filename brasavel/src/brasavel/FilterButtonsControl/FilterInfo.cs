/*
 * Holds one named data filter with its tooltip text and its current and previous names and
 * condition-string lists; it is marked serializable so the whole object can be saved and restored,
 * and ToString yields the name for display.
 */
using System;

namespace brasavel.FilterButtonsControl
{
	[Serializable]
	public class FilterInfo
	{
        public string FilterName { get; set; }
        public string OldFilterName { get; set; }
        public string FilterToolTipText { get; set; }

        /// <summary>
        /// Список строк с условием отбора данных.
        /// </summary>
        public System.Collections.Generic.List<string> FiltersStringsList
        {
			get { return filtersStringsList; }
			set { filtersStringsList = value; }
		}
		public System.Collections.Generic.List<string> OldFiltersStringsList
		{
			get { return oldFiltersStringsList; }
			set { oldFiltersStringsList = value; }
		}
		/// <summary>
		/// Both lists start empty rather than null, though the setters accept any list, null
		/// included.
		/// </summary>
		private System.Collections.Generic.List<string> filtersStringsList = new System.Collections.Generic.List<string>();
		private System.Collections.Generic.List<string> oldFiltersStringsList = new System.Collections.Generic.List<string>();

		/// <summary>
		/// Переопределение.
		/// </summary>
		/// <returns> Строковое представление.</returns>
		public override string ToString()
		{
			return FilterName.ToString();
		}
	}
}
