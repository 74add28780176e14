/*
 * Window that keeps a list of named filters, lets the user create, edit and delete them, and puts
 * the checked ones on the journal control's filter toolbar as buttons. Create and Edit open modal
 * dialogs on the journal's grid and take back a FilterInfo when the dialog returns OK.
 * JournalControl must be set before any button is used, because every handler reaches the grid or
 * the toolbar through it. SerializeFilters and DeserializeFilter store the whole list in one
 * hashtable file under the startup folder, keyed by a configuration name, so several
 * configurations share that file.
 */
using InfoPortalEX2;

using InfoPortalEX2.LocalizationStringsResources;

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace InfoPortalEX2.UserFilterMasterWindow
{
  public partial class UserFiltersMasterForm : Form
  {
    #region fields
    /// <summary>
    /// Holds the list last written by SerializeFilters or read by DeserializeFilter. The list box
    /// items are the live set that the handlers work on.
    /// </summary>
    List<brasavel.FilterButtonsControl.FilterInfo> filterInfoList = new List<brasavel.FilterButtonsControl.FilterInfo>();

    private brasavel.JournalControl journalControl;

    public brasavel.JournalControl JournalControl
    {
      get
      {
        return journalControl;
      }
      set
      {
        journalControl = value;
        // Points the toolbar at the same grid as the journal control each time the control is
        // assigned.
        journalControl.filterButtonsToolStrip.GroupingGrid = journalControl.GroupingGrid;
      }
    }
    public List<brasavel.FilterButtonsControl.FilterInfo> FilterInfoList
    {
      set
      {
        filterInfoList = value;
      }
      get
      {
        return filterInfoList;
      }
    }
    #endregion fields

    #region constructor

    public UserFiltersMasterForm()
    {
      InitializeComponent();
    }

    #endregion constructor

    #region methods

    /// <summary>
    /// Checks each list entry whose name matches the text of a toolbar button, so the list shows
    /// which filters are already placed. Matching is by name only, and items that are not
    /// ToolStripButtons are skipped. Each button's Tag must hold a List of strings, or the cast
    /// throws.
    /// </summary>
    public void SetCheckedItems()
    {
      brasavel.FilterButtonsControl.FilterButtonsToolStrip fbTS = journalControl.filterButtonsToolStrip;
      for (int i = 0; i < fbTS.FBToolStrip.Items.Count; i++)
      {
        if (fbTS.FBToolStrip.Items[i] is ToolStripButton)
        {
          ToolStripButton tsbTemp = (ToolStripButton)fbTS.FBToolStrip.Items[i];
          brasavel.FilterButtonsControl.FilterInfo newFI = new brasavel.FilterButtonsControl.FilterInfo();
          newFI.FilterName = tsbTemp.Text;
          newFI.FiltersStringsList = (List<string>)tsbTemp.Tag;
          for (int j = 0; j < this.FiltersCheckedListBox.Items.Count; j++)
          {
            brasavel.FilterButtonsControl.FilterInfo fiTempTwo = (brasavel.FilterButtonsControl.FilterInfo)FiltersCheckedListBox.Items[j];
            if (fiTempTwo.FilterName == newFI.FilterName)
            {
              FiltersCheckedListBox.SetItemChecked(j, true);
            }
          }
        }
      }
    }

    #endregion methods

    #region events

    private void CreateFilterButton_Click(object sender, EventArgs e)
    {
      SetAndAddFilterForm setAndAddFilterForm = new SetAndAddFilterForm();
      setAndAddFilterForm.GroupingGrid = this.JournalControl.GroupingGrid;
      // Closing a modal dialog leaves it undisposed, so its FilterInfo can still be read here
      // before the explicit Dispose below.
      setAndAddFilterForm.ShowDialog();

      if (setAndAddFilterForm.DialogResult == DialogResult.OK)
      {
        FiltersCheckedListBox.Items.Add(setAndAddFilterForm.FilterInfo);
      }
      setAndAddFilterForm.Dispose();
    }

    private void AddToMainFormButton_Click(object sender, EventArgs e)
    {
      List<brasavel.FilterButtonsControl.FilterInfo> addedFilters = new List<brasavel.FilterButtonsControl.FilterInfo>();
      // Checked items are copied to a separate list first, and each one is then passed to the
      // toolbar.
      for (int i = 0; i < FiltersCheckedListBox.CheckedItems.Count; i++)
      {
        addedFilters.Add((brasavel.FilterButtonsControl.FilterInfo)FiltersCheckedListBox.CheckedItems[i]);
      }
      for (int i = 0; i < addedFilters.Count; i++)
      {
        journalControl.filterButtonsToolStrip.AddFilterButton(addedFilters[i]);
      }
    }

    private void EditFilterButton_Click(object sender, EventArgs e)
    {
      // Exactly one entry must be selected; otherwise a prompt is shown.
      if (FiltersCheckedListBox.SelectedIndices.Count == 1)
      {
        int index = FiltersCheckedListBox.SelectedIndices[0];
        brasavel.FilterButtonsControl.FilterInfo filterInfo = (brasavel.FilterButtonsControl.FilterInfo)FiltersCheckedListBox.Items[index];
        EditAndChangeFilterForm editAndChangeFilterForm = new EditAndChangeFilterForm(filterInfo);
        editAndChangeFilterForm.GroupingGrid = this.JournalControl.GroupingGrid;
        editAndChangeFilterForm.ShowDialog();

        if (editAndChangeFilterForm.DialogResult == DialogResult.OK)
        {
          brasavel.FilterButtonsControl.FilterInfo changedFilterInfo = editAndChangeFilterForm.EditedFilterInfo;
          // Replaces the entry in place at the same index and also updates the matching toolbar
          // button.
          FiltersCheckedListBox.Items[index] = changedFilterInfo;
          journalControl.filterButtonsToolStrip.ChangeFilterButton(changedFilterInfo);
        }
        editAndChangeFilterForm.Dispose();
      }
      else
      {
        MessageBox.Show(UserFilterMasterWindowStrings.HighlightFilterForEditing, UserFilterMasterWindowStrings.Attention, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
    }

    private void DeleteFromMainFormButton_Click(object sender, EventArgs e)
    {
      List<brasavel.FilterButtonsControl.FilterInfo> addedFilters = new List<brasavel.FilterButtonsControl.FilterInfo>();
      for (int i = 0; i < FiltersCheckedListBox.CheckedItems.Count; i++)
      {
        addedFilters.Add((brasavel.FilterButtonsControl.FilterInfo)FiltersCheckedListBox.CheckedItems[i]);
      }
      for (int i = 0; i < addedFilters.Count; i++)
      {
        journalControl.filterButtonsToolStrip.DeleteFilterButton(addedFilters[i]);
      }
    }

    private void DeleteFiltersButton_Click(object sender, EventArgs e)
    {
      // Removes entries from the highest checked index downward, so earlier removals do not shift
      // indices still waiting to be removed. Example: with entries 1 and 3 checked, entry 3 goes
      // first and index 1 still points at the right entry.
      for (int i = FiltersCheckedListBox.CheckedIndices.Count - 1; i >= 0; i--)
      {
        FiltersCheckedListBox.Items.RemoveAt(FiltersCheckedListBox.CheckedIndices[i]);
      }
    }

    private Syncfusion.Grouping.RecordFilterDescriptor GetRecordFilterDescriptorFromExpression(string filterString)
    {
      Syncfusion.Grouping.RecordFilterDescriptor recordFD = new Syncfusion.Grouping.RecordFilterDescriptor();

      // Splits on single spaces, so it expects the shapes the filter dialog builds. Example:
      // [Price] = '5' gives three tokens: the name Price after stripping the brackets, Equals, and
      // the value '5' with its quotes kept. [Price] = '5' AND [Price] < '9' gives seven tokens:
      // token 3 chooses And or Or, token 4 is not read, and tokens 5 and 6 make the second
      // condition. Any other token count returns a descriptor with no name and no conditions.
      string[] array = filterString.Split(new char[] { ' ' });
      if (array.Length == 3)
      {
        recordFD.Name = array[0].Substring(1, array[0].Length - 2);
        recordFD.Conditions.Add(GetFilterCompareOperator(array[1]), array[2]);
      }
      else if (array.Length == 7)
      {
        recordFD.Name = array[0].Substring(1, array[0].Length - 2);
        recordFD.Conditions.Add(GetFilterCompareOperator(array[1]), array[2]);

        if ((array[3]).Contains("AND"))
        {
          recordFD.LogicalOperator = Syncfusion.Grouping.FilterLogicalOperator.And;
        }
        else
        {
          recordFD.LogicalOperator = Syncfusion.Grouping.FilterLogicalOperator.Or;
        }
        recordFD.Conditions.Add(GetFilterCompareOperator(array[5]), array[6]);
      }

      return recordFD;
    }

    private Syncfusion.Grouping.FilterCompareOperator GetFilterCompareOperator(string filterCondition)
    {
      switch (filterCondition)
      {
        case "=":
          {
            return Syncfusion.Grouping.FilterCompareOperator.Equals;
          }
        case "<>":
          {
            return Syncfusion.Grouping.FilterCompareOperator.NotEquals;
          }
        case ">":
          {
            return Syncfusion.Grouping.FilterCompareOperator.GreaterThan;
          }
        case ">=":
          {
            return Syncfusion.Grouping.FilterCompareOperator.GreaterThanOrEqualTo;
          }
        case "<":
          {
            return Syncfusion.Grouping.FilterCompareOperator.LessThan;
          }
        case "<=":
          {
            return Syncfusion.Grouping.FilterCompareOperator.LessThanOrEqualTo;
          }
      }
      // Any text other than the six operators falls back to Equals.
      return Syncfusion.Grouping.FilterCompareOperator.Equals;
    }
    #endregion events

    #region Serialize
    public void SerializeFilters(string configFileName)
    {
      // The list is rebuilt from every list box entry, checked or not, in list order.
      filterInfoList.Clear();

      for (int i = 0; i < FiltersCheckedListBox.Items.Count; i++)
      {
        filterInfoList.Add((brasavel.FilterButtonsControl.FilterInfo)FiltersCheckedListBox.Items[i]);
      }

      // Reads the whole table so entries for other configuration names survive the rewrite.
      Hashtable ht = brasavel.HashTableSerializer.BinaryFormatterDeserialize(Path.Combine(Application.StartupPath, "Configs\\FiltersForm.dat"));
      if (ht == null)
      {
        // When nothing could be read, a new table holding only this entry is written.
        Hashtable htNew = new Hashtable();

        if (htNew.ContainsKey(configFileName))
        {
          htNew.Remove(configFileName);
          htNew.Add(configFileName, filterInfoList);

          brasavel.HashTableSerializer.BinaryFormatterSerialize(htNew, Path.Combine(Application.StartupPath, "Configs\\FiltersForm.dat"));
        }
        else
        {
          htNew.Add(configFileName, filterInfoList);

          brasavel.HashTableSerializer.BinaryFormatterSerialize(htNew, Path.Combine(Application.StartupPath, "Configs\\FiltersForm.dat"));
        }
      }
      else
      {
        // Remove followed by Add replaces any list already stored under this name.
        if (ht.ContainsKey(configFileName))
        {
          ht.Remove(configFileName);
          ht.Add(configFileName, filterInfoList);

          brasavel.HashTableSerializer.BinaryFormatterSerialize(ht, Path.Combine(Application.StartupPath, "Configs\\FiltersForm.dat"));
        }
        else
        {
          ht.Add(configFileName, filterInfoList);

          brasavel.HashTableSerializer.BinaryFormatterSerialize(ht, Path.Combine(Application.StartupPath, "Configs\\FiltersForm.dat"));
        }
      }
    }
    #endregion Serialize

    #region Deserialize
    public void DeserializeFilter(string configFileName)
    {
      // If the file holds no list under this name, filterInfoList stays empty and the list box is
      // left as it was.
      filterInfoList.Clear();

      Hashtable ht = brasavel.HashTableSerializer.BinaryFormatterDeserialize(Path.Combine(Application.StartupPath, "Configs\\FiltersForm.dat"));
      if (ht != null)
      {
        if (ht.Count != 0)
        {
          // This type test also covers a missing key, for which the Hashtable indexer returns
          // null.
          if (ht[configFileName] is List<brasavel.FilterButtonsControl.FilterInfo>)
          {
            // filterInfoList now refers to the stored list itself. Its entries are appended to the
            // list box, which is not cleared first.
            filterInfoList = ht[configFileName] as List<brasavel.FilterButtonsControl.FilterInfo>;
            for (int i = 0; i < filterInfoList.Count; i++)
            {
              FiltersCheckedListBox.Items.Add(filterInfoList[i]);
            }
          }
        }
      }
    }
    #endregion Deserialize
  }
}
