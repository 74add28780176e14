/*
 * Maintains a toolbar of named filter buttons tied to a Syncfusion grouping grid. Each button
 * keeps its filter expressions as a List<string> in Tag. Clicking a button adds those expressions
 * to the grid's RecordFilters and appends "Name: expr; expr; " to the top-level caption.
 * DeleteFilterButton and ChangeFilterButton find that same caption segment by name to remove or
 * rewrite it. InitializeComponent creates only the tool strip, so GroupingGrid must be assigned
 * before a button is clicked, deleted or changed. Button sets are saved and restored per
 * configFileName in one Hashtable file under Configs in the startup folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using Syncfusion.Grouping;

namespace brasavel.FilterButtonsControl
{
    public partial class FilterButtonsToolStrip : UserControl
    {
        /// <summary>
        /// грид
        /// </summary>
        public Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl GroupingGrid
        {
            get { return gridGroupingControl; }
            set { gridGroupingControl = value; }
        }

        /// <summary>
        /// SerializeFilterButtons rebuilds this list from the buttons and stores this same instance
        /// in the hashtable. DeserializeFilterButtons replaces it with the loaded list.
        /// </summary>
        List<FilterInfo> filterInfoList = new List<FilterInfo>();

        string FilterString = string.Empty;
        /// <summary>
        /// Records the FilterName of the most recent AddFilterButton call.
        /// </summary>
        string ColumnName = string.Empty;

        public FilterButtonsToolStrip()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Добавление нового фильтра на панель
        /// </summary>
        /// <param name="filterName"></param>
        public void AddFilterButton(FilterInfo filterInfo)
        {
            ColumnName = filterInfo.FilterName;

            // On an empty strip the first filter is added here. The duplicate scan below then
            // finds it by its text, so it is not added a second time.
            if (FBToolStrip.Items.Count == 0)
            {
                ToolStripButton bAll = new ToolStripButton();

                bAll.Text = filterInfo.FilterName;
                // Tag holds the caller's list itself, not a copy. FilterButton_Click,
                // DeleteFilterButton and SerializeFilterButtons cast it back to List<string>.
                bAll.Tag = filterInfo.FiltersStringsList;
                bAll.ToolTipText = "";
                // The tooltip lists each expression on its own line and ends with a newline.
                foreach (String s in filterInfo.FiltersStringsList)
                {
                    bAll.ToolTipText += s + "\n";
                }
                bAll.Click += new EventHandler(FilterButton_Click);
                FBToolStrip.Items.Add(bAll);

                // Every button this class adds is followed by a separator.
                FBToolStrip.Items.Add(new ToolStripSeparator());
            }

            // Buttons are matched only by Text, so a name already on the strip leaves the strip
            // unchanged, even if the expressions differ.
            bool flag = false;

            for (int i = 0; i < FBToolStrip.Items.Count; i++)
            {
                if (FBToolStrip.Items[i] is ToolStripButton)
                {
                    ToolStripButton bttn = (ToolStripButton)FBToolStrip.Items[i];

                    if (bttn.Text == filterInfo.FilterName)
                    {
                        flag = true;
                    }
                }
            }

            if (!flag)
            {
                // Built the same way as the first-button block above, with the same Tag, tooltip
                // and Click handler.
                ToolStripButton b = new ToolStripButton();
                b.Text = filterInfo.FilterName;
                b.Tag = filterInfo.FiltersStringsList;
                b.ToolTipText = "";
                foreach (String s in filterInfo.FiltersStringsList)
                {
                    b.ToolTipText += s + "\n";
                }
                b.Click += new EventHandler(FilterButton_Click);
                FBToolStrip.Items.Add(b);

                FBToolStrip.Items.Add(new ToolStripSeparator());
            }
        }

        /// <summary>
        /// Удаляет существующий фильтр с панели
        /// </summary>
        /// <param name="filterName"></param>
        public void DeleteFilterButton(FilterInfo filterInfo)
        {
            if (FBToolStrip.Items.Count != 0)
            {
                // Walks backwards so that RemoveAt(i) does not shift items that have not been
                // visited yet.
                for (int i = FBToolStrip.Items.Count - 1; i >= 0; i--)
                {
                    if (FBToolStrip.Items[i] is ToolStripButton)
                    {
                        ToolStripButton filterButton = (ToolStripButton)FBToolStrip.Items[i];

                        if (filterButton.Text == filterInfo.FilterName)
                        {
                            // The caption contains "Name: " only once FilterButton_Click or
                            // ChangeFilterButton has written it. Without it the grid is left
                            // untouched and only the button is removed.
                            if (gridGroupingControl.TopLevelGroupOptions.CaptionText.Contains(filterInfo.FilterName + ": "))
                            {
                                int indexOfFilterAsCaption = gridGroupingControl.TopLevelGroupOptions.CaptionText.IndexOf(filterInfo.FilterName + ": ");
                                // This is the length of the segment FilterButton_Click writes: the
                                // name, plus ": ", plus each expression followed by "; ". For name
                                // "A" and the single expression "x = 1" that is 1 + 2 + (5 + 2) =
                                // 10, exactly the length of "A: x = 1; ".
                                int lengthOfFilterAsCaption = filterButton.Text.Length + 2 + ((List<String>)filterButton.Tag).Sum(fs => fs.Length + 2);
                                string oldFilter = gridGroupingControl.TopLevelGroupOptions.CaptionText.Substring(indexOfFilterAsCaption, lengthOfFilterAsCaption);
                                gridGroupingControl.TopLevelGroupOptions.CaptionText = gridGroupingControl.TopLevelGroupOptions.CaptionText.Remove(indexOfFilterAsCaption, lengthOfFilterAsCaption);

                                List<String> filtersStringsList = (List<String>)filterButton.Tag;

                                for (int j = 0; j < filtersStringsList.Count; j++)
                                {
                                    string filterString = filtersStringsList[j];
                                    // Expressions are looked up by their string. Any that are not
                                    // found (-1) are skipped, so an expression already removed
                                    // does not throw.
                                    int recordFilterIndex = gridGroupingControl.TableDescriptor.RecordFilters.IndexOf(filterString);

                                    if (recordFilterIndex == -1)
                                    {
                                        continue;
                                    }

                                    gridGroupingControl.TableDescriptor.RecordFilters.RemoveAt(recordFilterIndex);
                                }
                            }

                            // The button is removed whether or not a caption segment was found.
                            FBToolStrip.Items.RemoveAt(i);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Изменяет строки фильтра и существующего фильтра на панели
        /// </summary>
        /// <param name="filterInfo"></param>
        public void ChangeFilterButton(FilterInfo filterInfo)
        {
            if (FBToolStrip.Items.Count != 0)
            {
                for (int i = FBToolStrip.Items.Count - 1; i >= 0; i--)
                {
                    if (FBToolStrip.Items[i] is ToolStripButton)
                    {
                        ToolStripButton filterButton = (ToolStripButton)FBToolStrip.Items[i];

                        // The button is found by OldFilterName. Callers must therefore set
                        // OldFilterName and OldFiltersStringsList to the values the button
                        // currently holds.
                        if (filterButton.Text == filterInfo.OldFilterName)
                        {
                            //уст новое имя фильра на кнопку
                            FBToolStrip.Items[i].Tag = filterInfo.FiltersStringsList;
                            // Tag and Text are changed in place, so the button keeps its position
                            // and its Click handler.
                            FBToolStrip.Items[i].Text = filterInfo.FilterName;

                            //меняем TooltipText на кнопке на новый фильтр
                            int lengthOfOldFilterAsCaption = filterInfo.OldFilterName.Length + 2 + filterInfo.OldFiltersStringsList.Sum(fs => fs.Length + 2);

                            // The tooltip is rebuilt from the new expressions in the same
                            // one-per-line form AddFilterButton uses.
                            FBToolStrip.Items[i].ToolTipText = "";
                            foreach (String s in filterInfo.FiltersStringsList)
                            {
                                FBToolStrip.Items[i].ToolTipText += s + "\n";
                            }

                            //меняем фильтр в гриде и заголовке грида
                            if (gridGroupingControl.TopLevelGroupOptions.CaptionText.Contains(filterInfo.OldFilterName + ": "))
                            {
                                int indexOfFilterAsCaption = gridGroupingControl.TopLevelGroupOptions.CaptionText.IndexOf(filterInfo.OldFilterName + ": ");
                                // Uses the length computed from the old name and old expressions,
                                // the same formula as in DeleteFilterButton, to cut out the whole
                                // old segment.
                                string oldFilter = gridGroupingControl.TopLevelGroupOptions.CaptionText.Substring(indexOfFilterAsCaption, lengthOfOldFilterAsCaption);

                                string newFilterAsCaption = FBToolStrip.Items[i].Text + ": ";

                                foreach (String s in filterInfo.FiltersStringsList)
                                {
                                    newFilterAsCaption += s + "; ";
                                }

                                // Replace swaps every occurrence of the old segment text. The new
                                // segment keeps the "Name: expr; " form, so later deletes and
                                // changes can still find it.
                                gridGroupingControl.TopLevelGroupOptions.CaptionText = gridGroupingControl.TopLevelGroupOptions.CaptionText.Replace(oldFilter, newFilterAsCaption);
                            }

                            // Old expressions are removed and new ones added even when the caption
                            // had no segment for this filter. The new expressions therefore reach
                            // the grid either way.
                            for (int j = 0; j < filterInfo.OldFiltersStringsList.Count; j++)
                            {
                                string oldFilterString = filterInfo.OldFiltersStringsList[j];
                                int oldFilterIndex = gridGroupingControl.TableDescriptor.RecordFilters.IndexOf(oldFilterString);

                                if (oldFilterIndex == -1)
                                {
                                    continue;
                                }

                                gridGroupingControl.TableDescriptor.RecordFilters.RemoveAt(oldFilterIndex);
                            }

                            //newFilterString
                            for (int j = 0; j < filterInfo.FiltersStringsList.Count; j++)
                            {
                                string newFilterString = filterInfo.FiltersStringsList[j];
                                string[] strings = newFilterString.Split(' ');

                                // Uses the same three-way dispatch as FilterButton_Click.
                                // Date/time expressions with "=" as the second token go in as
                                // strings, other date/time ones are parsed into a descriptor, and
                                // the rest go in as strings.
                                if ((newFilterString.Contains("Дата") || newFilterString.Contains("Время") || 
                                    newFilterString.Contains("Дата/Время")) && strings[1] == "=")
                                {
                                    gridGroupingControl.TableDescriptor.RecordFilters.Add(newFilterString);
                                }

                                if ((newFilterString.Contains("Дата") || newFilterString.Contains("Время") ||
                                    newFilterString.Contains("Дата/Время")) && strings[1] != "=")
                                {
                                    RecordFilterDescriptor filter = GetRecordFilterDescriptorFromExpression(newFilterString);
                                    gridGroupingControl.Table.TableDescriptor.RecordFilters.Add(filter);
                                }

                                if (!newFilterString.Contains("Дата") && !newFilterString.Contains("Время") &&
                                    !newFilterString.Contains("Дата/Время"))
                                {
                                    gridGroupingControl.TableDescriptor.RecordFilters.Add(newFilterString);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Выполняет фильтрацию для конкретной кнопки фильтра
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void FilterButton_Click(object sender, EventArgs e)
        {
            // The sender must be a ToolStripButton whose Tag is a List<string>, as every button
            // built in this class is.
            ToolStripButton button = (ToolStripButton)sender;
            List<String> filterStrings = (List<String>)button.Tag;

            for (int i = 0; i < filterStrings.Count; i++)
            {
                string str = filterStrings[i];
                string[] strings = str.Split(' ');

                // Exactly one of the three branches runs for each expression. An expression
                // containing a date/time marker must have at least two space-separated tokens,
                // because strings[1] is read. For the other expressions the && stops before
                // strings[1] is reached.
                if ((str.Contains("Дата") || str.Contains("Время") || str.Contains("Дата/Время")) && strings[1] == "=")
                {
                    gridGroupingControl.TableDescriptor.RecordFilters.Add(str);
                }

                if ((str.Contains("Дата") || str.Contains("Время") || str.Contains("Дата/Время")) && strings[1] != "=")
                {
                    RecordFilterDescriptor filter = GetRecordFilterDescriptorFromExpression(str);
                    gridGroupingControl.TableDescriptor.RecordFilters.Add(filter);
                }

                if (!str.Contains("Дата") && !str.Contains("Время") && !str.Contains("Дата/Время"))
                {
                    gridGroupingControl.TableDescriptor.RecordFilters.Add(str);
                }
            }

            //ИЗМЕНЕНИЕ ТЕКСТА В ХЕДЕРЕ ГРИДА
            gridGroupingControl.TopLevelGroupOptions.CaptionText += button.Text + ": ";
            // The caption is appended to, not replaced, so clicking the same button twice writes
            // its segment twice.
            foreach (string s in filterStrings)
            {
                gridGroupingControl.TopLevelGroupOptions.CaptionText += s + "; ";
            }
        }

        /// <summary>
        /// возвращает объект фильтра из строки фильтра
        /// </summary>
        /// <param name="filterString"></param>
        /// <returns></returns>
        private RecordFilterDescriptor GetRecordFilterDescriptorFromExpression(string filterString)
        {
            RecordFilterDescriptor recFilter = new RecordFilterDescriptor();
            // Splitting on single spaces breaks a quoted value into two tokens. The value is
            // rebuilt from two tokens joined by one space, with the quotes removed.
            string[] strings = filterString.Split(' ');

            //[Абонент] = 'Имя Абонента'
            if (strings.Length == 4)
            {
                // The name is token 0 without its first and last characters, the square brackets.
                // For [Col] >= 'a b' the tokens are [Col], >=, 'a and b', giving Name Col,
                // operator GreaterThanOrEqualTo and value "a b".
                recFilter.Name = strings[0].Substring(1, strings[0].Length - 2);
                recFilter.Conditions.Add(GetFilterCompareOperator(strings[1]),
                    strings[2].Replace("'", "") + " " + strings[3].Replace("'", ""));
            }

            //[Тип прибора] = 'СПТ-942.03' AND [Регистрация] = 'Тепловычислитель'
            if (strings.Length == 9)
            {
                recFilter.Name = strings[0].Substring(1, strings[0].Length - 2);
                recFilter.Conditions.Add(GetFilterCompareOperator(strings[1]),
                    strings[2].Replace("'", "") + " " + strings[3].Replace("'", ""));

                // Token 4 picks the logical operator: any text containing AND gives And, anything
                // else gives Or. Token 5 is not read, so both conditions attach to the column
                // named by token 0.
                if (strings[4].Contains("AND"))
                {
                    recFilter.LogicalOperator = FilterLogicalOperator.And;
                }
                else
                {
                    recFilter.LogicalOperator = FilterLogicalOperator.Or;
                }

                recFilter.Conditions.Add(GetFilterCompareOperator(strings[6]),
                    strings[7].Replace("'", "") + " " + strings[8].Replace("'", ""));
            }

            // Any token count other than 4 or 9 returns a descriptor with no Name and no
            // conditions.
            return recFilter;
        }

        /// <summary>
        /// преобразует условие фильтра в тип "оператор сравнения" в гриде
        /// </summary>
        /// <param name="filterCondition"></param>
        /// <returns></returns>
        private FilterCompareOperator GetFilterCompareOperator(string filterCondition)
        {
            // Any operator text not listed here falls back to Equals.
            switch(filterCondition)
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
                default:
                    return FilterCompareOperator.Equals;
            }
        }

        /// <summary>
        /// Сериализует кнопки фильтров выводимые в тулбаре
        /// </summary>
        /// <param name="configFileName"></param>
        public void SerializeFilterButtons(string configFileName)
        {
            filterInfoList.Clear();

            // The list is rebuilt from the buttons as they are now. Separators fail the type check
            // and are skipped.
            for (int i = 0; i < FBToolStrip.Items.Count; i++)
            {
                if (FBToolStrip.Items[i] is ToolStripButton)
                {
                    ToolStripButton filterButton = (ToolStripButton)FBToolStrip.Items[i];

                    // FilterInfo keeps the button's Tag list itself and the tooltip text exactly
                    // as shown.
                    FilterInfo fInfo = new FilterInfo();
                    fInfo.FilterName = filterButton.Text;
                    fInfo.FiltersStringsList = (List<string>)filterButton.Tag;
                    fInfo.FilterToolTipText = filterButton.ToolTipText;

                    filterInfoList.Add(fInfo);
                }
            }

            // The path is Configs/FilterButtons.dat under the startup folder. A null result starts
            // a new table; otherwise the entries for other config names are kept.
            Hashtable Hash = HashTableSerializer.BinaryFormatterDeserialize(Path.Combine(Path.Combine(Application.StartupPath, "Configs"), "FilterButtons.dat"));

            if (Hash == null)
            {
                Hashtable NewHash = new Hashtable();
                if (NewHash.ContainsKey(configFileName))
                {
                    NewHash.Remove(configFileName);
                    NewHash.Add(configFileName, filterInfoList);
                    HashTableSerializer.BinaryFormatterSerialize(NewHash, Path.Combine(Path.Combine(Application.StartupPath, "Configs"), "FilterButtons.dat"));
                }
                else
                {
                    NewHash.Add(configFileName, filterInfoList);
                    HashTableSerializer.BinaryFormatterSerialize(NewHash, Path.Combine(Path.Combine(Application.StartupPath, "Configs"), "FilterButtons.dat"));
                }
            }
            else
            {
                if (Hash.ContainsKey(configFileName))
                {
                    // Remove and then Add replaces this config's entry, since Hashtable.Add throws
                    // on an existing key.
                    Hash.Remove(configFileName);
                    Hash.Add(configFileName, filterInfoList);
                    HashTableSerializer.BinaryFormatterSerialize(Hash, Path.Combine(Path.Combine(Application.StartupPath, "Configs"), "FilterButtons.dat"));
                }
                else
                {
                    Hash.Add(configFileName, filterInfoList);
                    HashTableSerializer.BinaryFormatterSerialize(Hash, Path.Combine(Path.Combine(Application.StartupPath, "Configs"), "FilterButtons.dat"));
                }
            }
        }

        /// <summary>
        /// Десириализует кнопки фильтров выводимые в тулбаре
        /// </summary>
        /// <param name="configFileName"></param>
        public void DeserializeFilterButtons(string configFileName)
        {
            filterInfoList.Clear();

            Hashtable Hash = HashTableSerializer.BinaryFormatterDeserialize(Path.Combine(Path.Combine(Application.StartupPath, "Configs"), "FilterButtons.dat"));

            // Nothing is loaded if the file yields null, an empty table, or no List<FilterInfo>
            // under configFileName. For a missing key the indexer returns null, so the is-check is
            // false.
            if (Hash != null)
            {
                if (Hash.Count != 0)
                {
                    if (Hash[configFileName] is List<FilterInfo>)
                    {
                        // filterInfoList now refers to the loaded list, which a later
                        // SerializeFilterButtons clears and rebuilds.
                        filterInfoList = Hash[configFileName] as List<FilterInfo>;

                        for (int i = 0; i < filterInfoList.Count; i++)
                        {
                            FilterInfo filterInfo = filterInfoList[i];

                            // Buttons are appended after any already on the strip, each followed
                            // by a separator. The tooltip is restored as stored, not rebuilt from
                            // the expressions.
                            ToolStripButton b = new ToolStripButton();
                            b.Text = filterInfo.FilterName;
                            b.Tag = filterInfo.FiltersStringsList;
                            b.ToolTipText = filterInfo.FilterToolTipText;

                            b.Click += new EventHandler(FilterButton_Click);
                            FBToolStrip.Items.Add(b);

                            FBToolStrip.Items.Add(new ToolStripSeparator());
                        }
                    }
                }
            }
        }
    }
}
