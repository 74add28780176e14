/*
 * Handlers for a Syncfusion grouping grid that edits parameter values, all working through the
 * shared static GroupingGrid. Each record's column 1 holds a VValue whose Range text such as
 * "[1;10]" or "[a,b,c]" describes allowed input, and whose IsEdit flag controls editing.
 * QueryCellStyleInfo uses that text to style the value cell in column 3, turning a comma list into
 * a combo box. CurrentCellValidating checks typed text against the same text and, when it passes,
 * replaces the cell text with the string from IxnomexEHFImage.GetSettingByDescriptor. Otherwise it
 * sets a cell error.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using image;
using brasavel.IxnomexEHFParserWrapper;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Grouping;

namespace brasavel.ParametersGridControl
{
    class IxnomexEHFParametersGridHandlers
    {

        #region Fields
        /// <summary>
        /// Must be assigned before any handler runs, since both cell handlers read the table
        /// descriptor and current cell from it rather than from the sender.
        /// </summary>
        public static GridGroupingControl GroupingGrid { get; set; }

        #endregion

        #region Handlers

        #region GridGroupingControl

        public static void GridGroupingControl_QueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
        {
            // Пользователям доступна к вводу только ячейка со значением параметра
            if (((GridStyleInfoIdentity)e.TableCellIdentity).RowIndex > 2 && ((GridStyleInfoIdentity)e.TableCellIdentity).ColIndex == 3)
            {
                if (e.TableCellIdentity.TableCellType == GridTableCellType.RecordFieldCell ||
                    e.TableCellIdentity.TableCellType == GridTableCellType.AlternateRecordFieldCell)
                {
                    VValue myRestriction = ((GridStyleInfo)e.Style).CellValue as VValue;
                    // The display element at the cell's row index gives the record, so the
                    // restriction is read from the same row that is being drawn.
                    Element cell = e.TableCellIdentity.Table.DisplayElements[((GridStyleInfoIdentity)e.TableCellIdentity).RowIndex];
                    Record rec = cell.GetRecord();
                    VValue prop = rec.GetValue(GroupingGrid.TableDescriptor.Columns[1].Name) as VValue;
                    string valueOfPriopery = ((object)rec.GetValue(GroupingGrid.TableDescriptor.Columns[2].Name)).ToString();
                    string restriction = prop != null ? prop.Range : null;
                    if (((GridStyleInfoIdentity)e.TableCellIdentity).ColIndex == 3 && prop != null)
                    {
                        ((GridStyleInfo)e.Style).ReadOnly = !Convert.ToBoolean(prop.IsEdit);

                        // Only the text up to and including the first ']' counts. For "[a,b] note"
                        // end is 4, giving "[a,b]".
                        int end = restriction.IndexOf(']');
                        restriction = restriction.Substring(0, end + 1);

                        // A comma without a semicolon marks a list of choices rather than a
                        // numeric or time range.
                        if ((restriction.IndexOf(',') != -1)
                            && (restriction.IndexOf(';') == -1))
                        {
                            // "[a,b,c]" becomes the entries "a", "b", "c"; they are not trimmed
                            // here, unlike in validation.
                            string[] allRestrictions = restriction.Replace("[", "").Replace("]", "").Split(',');
                            e.Style.CellType = "ComboBox";
                            StringCollection strCol = new StringCollection();
                            strCol.AddRange(allRestrictions);
                            ((GridStyleInfo)e.Style).ChoiceList = strCol;
                            ((GridStyleInfo)e.Style).ReadOnly = false;
                        }
                    }
                }
            }
        }

        public static void GridGroupingControl_CurrentCellValidating(object sender, CancelEventArgs e)
        {

            // Обработчик ограничений на введенные пользователем значения и выполнения корректировки
            // значения в зависимости от заданного типа входных данных

            GridCurrentCell curCell = GroupingGrid.TableControl.CurrentCell;
            // Uses the same column 3 and row index limits as the styling handler, so only value
            // cells are checked.
            if (curCell.RowIndex > 2 && curCell.ColIndex == 3)
            {
                Element cell = GroupingGrid.Table.DisplayElements[curCell.RowIndex];
                Record rec = cell.GetRecord();
                VValue prop = rec.GetValue(GroupingGrid.TableDescriptor.Columns[1].Name) as VValue;
                VValue value = rec.GetValue(GroupingGrid.TableDescriptor.Columns[3].Name) as VValue;
                string valueOfPriopery = ((object)rec.GetValue(GroupingGrid.TableDescriptor.Columns[2].Name)).ToString();
                string restriction = prop.Range;
                string val = curCell.Renderer.ControlText.Trim();
                // The Range of the column 3 VValue serves as the descriptor passed to
                // GetSettingByDescriptor.
                string descriptor = value.Range.Trim();
                int end = restriction.IndexOf(']');
                restriction = restriction.Substring(0, end + 1);

                // A semicolon marks a two-bound range. The bound format picks the check: a comma
                // for real numbers, plain digits for integers, colons for times.
                if (restriction.Contains(";"))
                {
                    string[] allRestrictions = restriction.Replace("[", "").Replace("]", "").Split(';');
                    double val1;
                    int counter = 0;
                    // double.TryParse follows the current culture, so this branch is taken only
                    // where the comma parses as part of a number.
                    if (allRestrictions[0].Contains(",") && double.TryParse(allRestrictions[0], out val1))
                    {
                        double min = double.Parse(allRestrictions[0]);
                        double max = double.Parse(allRestrictions[1]);
                        
                        double v1;
                        if (double.TryParse(val, out v1))
                        {
                            // Both bounds are inclusive: with "[0,5;2,5]" and a culture using a
                            // decimal comma, "2,5" passes and "2,6" is rejected.
                            if (v1 >= min && v1 <= max)
                            {
                                // On success the typed text is replaced by the setting string
                                // built for a float value.
                                string resultxml = IxnomexEHFImage.GetSettingByDescriptor(descriptor, val, typeof(float), true);
                                curCell.Renderer.ControlText = resultxml;
                            }

                            else
                                GroupingGrid.TableControl.CurrentCell.SetError("Неверный диапозон значения!");
                        }

                        else
                        {
                            GroupingGrid.TableControl.CurrentCell.SetError("Введите число вещественного типа!");
                            return;
                        }
                    }

                    else if (!allRestrictions[0].Contains(",") && int.TryParse(allRestrictions[0], out counter))
                    {
                        int min = int.Parse(allRestrictions[0]);
                        int max = int.Parse(allRestrictions[1]);
                        
                        int v1;
                        if (int.TryParse(val, out v1))
                        {
                            if (v1 >= min && v1 <= max)
                            {
                                string resultxml = IxnomexEHFImage.GetSettingByDescriptor(descriptor, val, typeof(int), true);
                                curCell.Renderer.ControlText = resultxml;
                            }
                            else
                                GroupingGrid.TableControl.CurrentCell.SetError("Неверный диапозон значения!");
                        }

                        else
                        {
                            GroupingGrid.TableControl.CurrentCell.SetError("Введите число целого типа!");
                            return;
                        }
                    }

                    else if (restriction.Contains(":"))
                    {
                        string leftBorder = allRestrictions[0];
                        string[] l = allRestrictions[0].Split(':');
                        int h1 = int.Parse(l[0]);
                        int m1 = int.Parse(l[1]);
                        int s1 = int.Parse(l[2]);
                        var left = new TimeSpan(h1, m1, s1);
                        string rightBorder = allRestrictions[1];
                        string[] r = allRestrictions[1].Split(':');
                        int h2 = int.Parse(r[0]);
                        int m2 = int.Parse(r[1]);
                        int s2 = int.Parse(r[2]);
                        var right = new TimeSpan(h2, m2, s2);

                        try
                        {
                            // Input must have three colon-separated parts. A part that fails to
                            // parse, or a missing part, throws and leads to the catch below.
                            string[] v = val.Split(':');
                            int h = int.Parse(v[0]);
                            int m = int.Parse(v[1]);
                            int s = int.Parse(v[2]);
                            var time = new TimeSpan(h, m, s);

                            var result = time.CompareTo(left);
                            var result1 = time.CompareTo(right);
                            
                            // CompareTo returns -1, 0 or 1 here. "12:00:00" within
                            // "[08:00:00;17:30:00]" gives 1 and -1, so it is accepted with
                            // typeof(string).
                            if ((result == 1 || result == 0) && (result1 == -1 || result1 == 0))
                            {
                                string resultxml = IxnomexEHFImage.GetSettingByDescriptor(descriptor, val, typeof(string), true);
                                curCell.Renderer.ControlText = resultxml;
                            }

                            // A time before the left bound or after the right bound gets an error
                            // quoting both bounds.
                            if (result == -1 || result1 == 1)
                                GroupingGrid.TableControl.CurrentCell.SetError("Некорректный формат времени!\r\n                                 Введите значение из диапозона: " + leftBorder.ToString()
                                    + " - " + rightBorder.ToString());
                        }

                        catch(Exception ex)
                        {
                            GroupingGrid.TableControl.CurrentCell.SetError("Некорректный формат времени!\r\n                             Введите значение из диапозона: " + leftBorder.ToString()
                                + " - " + rightBorder.ToString());
                        }
                    }
                }

                // Runs independently of the block above and handles list restrictions without a
                // semicolon.
                if (!restriction.Contains(";") && restriction.Contains(","))
                {
                    bool flag = false;
                    string[] allRestrictions = restriction.Replace("[", "").Replace("]", "").Split(',');

                    for (int i = 0; i < allRestrictions.Length; i++)
                    {
                        // The already trimmed input must equal a trimmed entry exactly and with
                        // matching case. For "[on, off]", "off" matches and "Off" does not.
                        if (val.Equals(allRestrictions[i].Trim()))
                        {
                            val = allRestrictions[i].Trim();
                            flag = true;
                            break;
                        }
                    }

                    // Only a matched entry is converted; anything else sets the invalid-value
                    // error.
                    if (flag)
                    {
                        string resultxml = IxnomexEHFImage.GetSettingByDescriptor(descriptor, val, typeof(string), true);
                        curCell.Renderer.ControlText = resultxml;
                    }

                    else
                        GroupingGrid.TableControl.CurrentCell.SetError("Некорректое значение ячейки!");
                }
            }
        }

        public static void GridGroupingControl_TableControlResizingColumns(object sender, GridTableControlResizingColumnsEventArgs e)
        {
            GridGroupingControl grid = (GridGroupingControl)sender;
            // After column widths change, every row height in the table is refit to its content.
            grid.TableModel.RowHeights.ResizeToFit(GridRangeInfo.Table());
        }
        #endregion
        #endregion
    }
}
