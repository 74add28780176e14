/*
 * Manages a list of named grid filters, the quick buttons they become on the journal's filter
 * toolbar, and the saving of that list per configuration. The host must set JournalControl first,
 * because every handler and SetCheckedItems reach the toolbar and grid through it. Create and Edit
 * open child dialogs bound to the journal grid and put their result in the checked list box. Add
 * and Delete-from-main-form pass the checked filters to the toolbar, while Delete removes them
 * only from the list. SerializeFilters and DeserializeFilter move the list box contents through
 * filterInfoList to and from a binary hashtable file keyed by configuration name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using InfoPortalEX2.LocalizationStringsResources;
using brasavel.FilterButtonsControl;
using brasavel;

using Syncfusion.Grouping;
using System.IO;
using System.Linq;


namespace InfoPortalEX2.UserFilterMasterWindow
{
    public partial class UserFiltersMasterForm : Form
    {
        /// <summary>
        /// Null until the JournalControl property is set, so every handler below depends on that
        /// assignment happening first.
        /// </summary>
        JournalControl journalControl;
        public JournalControl JournalControl
        {
            get { return journalControl; }
            set
            {
                journalControl = value;
                // Hands the toolbar the journal's grid each time a journal is assigned; the
                // dialogs opened below are given the same grid.
                journalControl.filterButtonsToolStrip.GroupingGrid = journalControl.GroupingGrid;
            }
        }

        /// <summary>
        /// Staging list for persistence: SerializeFilters refills it from the list box before
        /// writing, and DeserializeFilter replaces it with the list read from the file.
        /// </summary>
        List<FilterInfo> filterInfoList = new List<FilterInfo>();
        public List<FilterInfo> FilterInfoList { get { return filterInfoList; } set { filterInfoList = value; } }

        public UserFiltersMasterForm()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Checks list entries that match buttons already on the toolbar, so the list mirrors the
        /// main window. Only ToolStripButton items count, and other toolbar items are skipped.
        /// Matching is by the whole name, so a button "Errors" checks "Errors" but not
        /// "Errors today". Nothing is ever unchecked here.
        /// </summary>
        public void SetCheckedItems()
        {
            FilterButtonsToolStrip fbts = journalControl.filterButtonsToolStrip;

            for (int i = 0; i < fbts.FBToolStrip.Items.Count; i++)
            {
                if (fbts.FBToolStrip.Items[i] is ToolStripButton)
                {
                    ToolStripButton tsb = (ToolStripButton)fbts.FBToolStrip.Items[i];
           
                    FilterInfo fiForTSB = new FilterInfo();
                    fiForTSB.FilterName = tsb.Text;
                    // Tag must hold a List<string> or null, or this cast throws
                    // InvalidCastException; only FilterName takes part in the match below.
                    fiForTSB.FiltersStringsList = (List<string>)tsb.Tag;

                    for (int j = 0; j < FiltersCheckedListBox.Items.Count; j++)
                    {
                        if ((((FilterInfo)FiltersCheckedListBox.Items[j]).FilterName) == fiForTSB.FilterName)
                        {
                            FiltersCheckedListBox.SetItemChecked(j, true);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// A new filter goes into the list box only; it reaches the toolbar once checked and added,
        /// and reaches the file only when SerializeFilters runs.
        /// </summary>
        private void CreateFilterButton_Click(object sender, EventArgs e)
        {
            SetAndAddFilterForm setAndAddFilterForm = new SetAndAddFilterForm();
            setAndAddFilterForm.GroupingGrid = JournalControl.GroupingGrid;

            setAndAddFilterForm.ShowDialog();
            if (setAndAddFilterForm.DialogResult == DialogResult.OK)
            {
                FiltersCheckedListBox.Items.Add(setAndAddFilterForm.FilterInfo);
            }
            setAndAddFilterForm.Dispose();
        }

        /// <summary>
        /// Copies the checked filters to a local list, then asks the toolbar for one button per
        /// filter in list order; with nothing checked, nothing happens.
        /// </summary>
        private void AddToMainFormButton_Click(object sender, EventArgs e)
        {
            List<FilterInfo> filterInfoList = new List<FilterInfo>();
            for (int i = 0; i < FiltersCheckedListBox.CheckedItems.Count; i++)
            {
                filterInfoList.Add((FilterInfo)FiltersCheckedListBox.CheckedItems[i]);
            }

            for (int i = 0; i < filterInfoList.Count; i++)
            {
                journalControl.filterButtonsToolStrip.AddFilterButton(filterInfoList[i]);
            }
        }

        private void EditFilterButton_Click(object sender, EventArgs e)
        {
            // Editing needs exactly one selected row; zero or several rows show a notice instead.
            if (FiltersCheckedListBox.SelectedIndices.Count == 1)
            {
                int index = FiltersCheckedListBox.SelectedIndices[0];

                EditAndChangeFilterForm editForm = new EditAndChangeFilterForm((FilterInfo)FiltersCheckedListBox.Items[index]);
                editForm.GroupingGrid = JournalControl.GroupingGrid;
                editForm.ShowDialog();

                if (editForm.DialogResult == DialogResult.OK)
                { 
                    FilterInfo filterInfo = editForm.EditedFilterInfo;
                    // The edited filter replaces the old one at the same index, and the toolbar is
                    // told to update its matching button.
                    FiltersCheckedListBox.Items[index] = filterInfo;
                    journalControl.filterButtonsToolStrip.ChangeFilterButton(filterInfo);
                }
                editForm.Dispose();
            }
            else
            { MessageBox.Show(UserFilterMasterWindowStrings.HighlightFilterForEditing, UserFilterMasterWindowStrings.Attention, MessageBoxButtons.OK, MessageBoxIcon.Information); }

        }

        /// <summary>
        /// Counterpart of AddToMainFormButton_Click: each checked filter goes to
        /// DeleteFilterButton, and the list box keeps all its entries.
        /// </summary>
        private void DeleteFromMainFormButton_Click(object sender, EventArgs e)
        {
            List<FilterInfo> deletingFilterInfoList = new List<FilterInfo>();

            for (int i = 0; i < FiltersCheckedListBox.CheckedItems.Count; i++)
            {
                deletingFilterInfoList.Add((FilterInfo)FiltersCheckedListBox.CheckedItems[i]);
            }

            for (int i = 0; i < deletingFilterInfoList.Count; i++)
            {
                journalControl.filterButtonsToolStrip.DeleteFilterButton(deletingFilterInfoList[i]);
            }
        }

        private void DeleteFiltersButton_Click(object sender, EventArgs e)
        {
            // Walks checked indices from last to first because RemoveAt shifts later rows down;
            // with rows 1 and 3 checked, removing 3 first leaves index 1 valid. Toolbar buttons
            // for removed filters stay.
            for (int i = FiltersCheckedListBox.CheckedIndices.Count - 1; i >= 0; i--)
            {
                FiltersCheckedListBox.Items.RemoveAt(FiltersCheckedListBox.CheckedIndices[i]);
            }
        }

       
        /// <summary>
        /// Parses a space-separated expression into a grid filter descriptor. Three tokens give one
        /// condition: "[Level] &gt;= 2" yields name Level with GreaterThanOrEqualTo 2. Seven tokens
        /// give two conditions joined by the fourth token, as in "[Level] &gt;= 2 AND [Level] &lt;=
        /// 5", and the fifth token is not read. Any other count, such as a value containing a
        /// space, returns a descriptor with no name and no conditions.
        /// </summary>
        RecordFilterDescriptor GetRecordFilterDescriptorFromExpression(string filterString)
        { 
            RecordFilterDescriptor recardFilterDescriptor = new RecordFilterDescriptor();

            string[] filterStringParams = filterString.Split(new char[] { ' ' });

            if (filterStringParams.Length == 3)
            {
                // Drops the first and last character, the brackets around the column name.
                recardFilterDescriptor.Name = filterStringParams[0].Substring(1, filterStringParams[0].Length - 2);
                recardFilterDescriptor.Conditions.Add(GetFilterCompareOperator(filterStringParams[1]), filterStringParams[2]);
            }

            if (filterStringParams.Length == 7)
            {
                recardFilterDescriptor.Name = filterStringParams[0].Substring(1, filterStringParams[0].Length - 2);

                recardFilterDescriptor.Conditions.Add(GetFilterCompareOperator(filterStringParams[1]), filterStringParams[2]);

                // Any fourth token not containing "AND" becomes Or.
                if (filterStringParams[3].Contains("AND"))
                {
                    recardFilterDescriptor.LogicalOperator = FilterLogicalOperator.And;
                }
                else
                {
                    recardFilterDescriptor.LogicalOperator = FilterLogicalOperator.Or;
                }

                recardFilterDescriptor.Conditions.Add(GetFilterCompareOperator(filterStringParams[5]), filterStringParams[6]);
            }

            return recardFilterDescriptor;
        }

        /// <summary>
        /// Maps a comparison symbol to the grid operator; an unrecognised symbol falls back to
        /// Equals.
        /// </summary>
        FilterCompareOperator GetFilterCompareOperator(string filterCondition)
        {
            switch (filterCondition)
            {
                case "=":
                    return FilterCompareOperator.Equals;

                case "<>":
                    return FilterCompareOperator.NotEquals;

                case ">":
                    return FilterCompareOperator.GreaterThan;

                case ">=":
                    return FilterCompareOperator.GreaterThanOrEqualTo;

                case "<":
                    return FilterCompareOperator.LessThan;

                case "<=":
                    return FilterCompareOperator.LessThanOrEqualTo;
            }
            return FilterCompareOperator.Equals;
        }



        #region Сериализация / Десериализация

        /// <summary>
        /// Сериализация списка строк фильтров
        /// </summary>
        public void SerializeFilters(string configFileName)
        {
            #region Новая версия

            // Rebuilds the staging list from every list box entry, checked or not.
            filterInfoList.Clear();

            for (int i = 0; i < FiltersCheckedListBox.Items.Count; i++)
            {
                filterInfoList.Add((FilterInfo)FiltersCheckedListBox.Items[i]);
            }
                        
            // The file holds one Hashtable for all configurations, keyed by configFileName with a
            // List<FilterInfo> value. The whole table is read, this key is replaced and the table
            // is written back, so entries for other configurations are kept.
            Hashtable FHashTable = HashTableSerializer.BinaryFormatterDeserialize(Path.Combine(Application.StartupPath, @"Configs\FiltersForm.dat"));

            // When no table can be read, a new table is written that contains only this
            // configuration.
            if (FHashTable == null)
            {
                Hashtable fFHashTable = new Hashtable();

                if (fFHashTable.ContainsKey(configFileName))
                {
                    fFHashTable.Remove(configFileName);
                    fFHashTable.Add(configFileName, filterInfoList);
                    HashTableSerializer.BinaryFormatterSerialize(fFHashTable, Path.Combine(Application.StartupPath, @"Configs\FiltersForm.dat"));
                }
                else
                {
                    fFHashTable.Add(configFileName, filterInfoList);
                    HashTableSerializer.BinaryFormatterSerialize(fFHashTable, Path.Combine(Application.StartupPath, @"Configs\FiltersForm.dat"));
                }

            }
            else
            {
                if (FHashTable.ContainsKey(configFileName))
                {
                    FHashTable.Remove(configFileName);
                    FHashTable.Add(configFileName, filterInfoList);
                    HashTableSerializer.BinaryFormatterSerialize(FHashTable, Path.Combine(Application.StartupPath, @"Configs\FiltersForm.dat"));
                }
                else
                {
                    FHashTable.Add(configFileName, filterInfoList);
                    HashTableSerializer.BinaryFormatterSerialize(FHashTable, Path.Combine(Application.StartupPath, @"Configs\FiltersForm.dat"));
                }

            }
            #endregion
       

        }

        /// <summary>
        /// Десериализация списка строк фильтров
        /// </summary>
        public void DeserializeFilter(string configFileName)
        {

            #region Новая версия

            // If the file has no table or no list for configFileName, filterInfoList stays empty
            // and the list box is left as it was.
            filterInfoList.Clear();

            Hashtable FHashTable = HashTableSerializer.BinaryFormatterDeserialize(Path.Combine(Application.StartupPath, @"Configs\FiltersForm.dat"));

            if (FHashTable != null)
            {
                if (FHashTable.Count != 0)
                {
                    if (FHashTable[configFileName] is List<FilterInfo>)
                    {
                        // filterInfoList now refers to the deserialized list, and its entries are
                        // appended to the list box, which is not cleared first; loading twice
                        // lists each filter twice.
                        filterInfoList = FHashTable[configFileName] as List<FilterInfo>;

                        for (int i = 0; i < filterInfoList.Count; i++)
                        {
                            FiltersCheckedListBox.Items.Add(filterInfoList[i]);
                        }

                    }

                }

            }

            #endregion
        }
        #endregion
    }
}
