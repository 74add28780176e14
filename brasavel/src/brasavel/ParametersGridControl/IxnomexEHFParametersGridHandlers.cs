/*
 * Attaches behaviour to a grouping grid of parameter records. While cells are styled, the value
 * column becomes a drop-down when the record's range text is a plain comma list, and its read-only
 * state follows the record's edit flag. When the current cell is validated, the entered text is
 * checked against the same range text as a real interval, an integer interval, a time interval or
 * a list. On success the text is replaced by what GetSettingByDescriptor returns for the record's
 * original value. Both handlers read records through the static GroupingGrid, so it must be
 * assigned before the grid raises events.
 */
#region

using System;
using System.Collections.Specialized;
using System.ComponentModel;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;

#endregion

namespace brasavel.ParametersGridControl
{
    class IxnomexEHFParametersGridHandlers
    {
        /// <summary>
        /// Shared by all handlers, including the instance validator; the column indices 1, 2 and 3
        /// used below refer to its table descriptor.
        /// </summary>
        public static GridGroupingControl GroupingGrid { get; set; }

         /// <summary>
        /// Обработка QueryCellStyleInfo.
        /// </summary>
        public static void GridGroupingControl_QueryCellStyleInfo(
            object sender, GridTableCellStyleInfoEventArgs e)
        {
            // Only the value column (index 3) of rows past index 2 gets range-driven styling;
            // every other cell keeps its default style.
            if (e.TableCellIdentity.RowIndex > 2 && e.TableCellIdentity.ColIndex == 3)
            {
                if (e.TableCellIdentity.TableCellType == GridTableCellType.RecordFieldCell ||
                    e.TableCellIdentity.TableCellType == GridTableCellType.AlternateRecordFieldCell)
                {
                    var id = ((GridStyleInfo)e.Style).CellValue;
                    // The display element at the cell's row index is taken as the record, so the
                    // row index must map directly onto DisplayElements.
                    var record = ((Syncfusion.Grouping.RuntimeElementsInTableCollection)((Syncfusion.Grouping.Table)e.TableCellIdentity.Table).DisplayElements)[e.TableCellIdentity.RowIndex].GetRecord();

                    // Column 1 holds the VValue whose Range text and IsEdit flag drive this cell.
                    var range = record.GetValue(GroupingGrid.TableDescriptor.Columns[1].Name) as image.VValue;
                    var param_name = record.GetValue(GroupingGrid.TableDescriptor.Columns[2].Name).ToString();

                    string Value = range != null ? range.Range : null;

                    if ((e.TableCellIdentity.ColIndex == 3) && (range != null))
                    {
                        ((GridStyleInfo)e.Style).ReadOnly = !Convert.ToBoolean(range.IsEdit);
                        // Everything after the first ']' is dropped, so "[1,2,3] units" becomes
                        // "[1,2,3]"; if there is no ']', IndexOf gives -1 and the substring is
                        // empty.
                        int lastPos = Value.IndexOf(']');
                        Value = Value.Substring(0, lastPos + 1);

                        // A comma without a semicolon marks a list of allowed values; with a
                        // semicolon present, the comma sits inside interval bounds and no list is
                        // built.
                        if (Value.IndexOf(",") != -1 && Value.IndexOf(";") == -1)
                        {
                            // Brackets are stripped and the text is split at commas, so "[1,2,3]"
                            // yields the choices "1", "2" and "3"; spaces around items are kept.
                            string[] Values = Value.Replace("[", "").Replace("]", "").Split(',');

                            // List cells are made editable whatever IsEdit says, overriding the
                            // read-only flag set just above.
                            e.Style.CellType = "ComboBox";
                            StringCollection Collection = new StringCollection();
                            Collection.AddRange(Values);
                            ((GridStyleInfo)e.Style).ChoiceList = Collection;
                            ((GridStyleInfo)e.Style).ReadOnly = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Проверка перед вводом значения в таблицу.
        /// </summary>
        public void GridGroupingControl_CurrentCellValidating(object sender, CancelEventArgs e)
        {
            // Validates the cell the user is leaving, found through the static grid rather than
            // the sender.
            GridCurrentCell currentCell = GroupingGrid.TableControl.CurrentCell;
            var ixnomexEHFParameter = new IxnomexEHFParserWrapper.IxnomexEHFImage();
            if (currentCell.RowIndex > 2 && currentCell.ColIndex == 3)
            {
                var record = ((Syncfusion.Grouping.RuntimeElementsInTableCollection)((Syncfusion.Grouping.Table)GroupingGrid.Table).DisplayElements)[currentCell.RowIndex].GetRecord();

                var range = record.GetValue( GroupingGrid.TableDescriptor.Columns[1].Name) as image.VValue;
                // Column 3 holds the record's original VValue; its trimmed Range text is the
                // descriptor passed to every conversion below.
                var range_original = record.GetValue(GroupingGrid.TableDescriptor.Columns[3].Name) as image.VValue;
                string param_name = record.GetValue(GroupingGrid.TableDescriptor.Columns[2].Name).ToString();
                string str = range.Range;
                string text = currentCell.Renderer.ControlText.Trim();
                string original_str = range_original.Range.Trim();

                // The same cut at the first ']' as in styling, so both handlers interpret the same
                // range text.
                int lastPos = str.IndexOf(']');
                str = str.Substring(0, lastPos + 1);

                // A semicolon separates the lower and upper bound of an interval; the lower
                // bound's text then decides which of three interval kinds applies.
                if (str.Contains(";"))
                {
                    string[] values = str.Replace("[", "").Replace("]", "").Split(';');
                    double result;
                    int resultint = 0;
                    // A lower bound that contains a comma and parses as a double selects the
                    // real-number case; for example "[0,5;10,0]" gives bounds 0,5 and 10,0 under a
                    // culture with comma decimals.
                    if (values[0].Contains(",") && double.TryParse(values[0], out result))
                    {
                        double x = double.Parse(values[0]);
                        double y = double.Parse(values[1]);
                        double tt = 0;

                        if (double.TryParse(text, out tt))
                        {
                            // Both bounds are inclusive: with bounds 0,5 and 10,0, entering 10,0
                            // passes and 10,1 gets the range message.
                            if (tt >= x && tt <= y)
                            {
                                // On success the typed text is replaced by the converted setting,
                                // so the cell keeps the stored form, not what the user typed.
                                string HexValue = ixnomexEHFParameter.GetSettingByDescriptor(original_str, text, typeof(float), true);
                                currentCell.Renderer.ControlText = HexValue;
                            }
                            else
                            {
                                GroupingGrid.TableControl.CurrentCell.SetError("Неверный диапозон значения!");
                            }
                        }
                        else
                        {
                            GroupingGrid.TableControl.CurrentCell.SetError("Введите число вещественного типа!");
                            return;
                        }
                    }
                    else if (!values[0].Contains(",") && int.TryParse(values[0], out resultint))
                    {
                        // Integer interval, for example "[1;100]": entering 50 is converted with
                        // typeof(int), 0 or 101 get the range message, and "abc" gets the
                        // integer-type message.
                        int x = int.Parse(values[0]);
                        int y = int.Parse(values[1]);
                        int zz = 0;
                        if (int.TryParse(text, out zz))
                        {
                            if (zz >= x && zz <= y)
                            {
                                string HexValue = ixnomexEHFParameter.GetSettingByDescriptor(original_str, text, typeof(int), true);
                                currentCell.Renderer.ControlText = HexValue;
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
                    else if (str.Contains(":"))
                    {
                        // Bounds such as "00:00:00" fail both number checks and reach this branch;
                        // each bound must have hours, minutes and seconds separated by colons.
                        string time1 = values[0];
                        string[] section = values[0].Split(':');
                        int hour = int.Parse(section[0]);
                        int minute = int.Parse(section[1]);
                        int second = int.Parse(section[2]);
                        TimeSpan tm1 = new TimeSpan(hour, minute, second);
                        string time2 = values[1];
                        string[] section1 = values[1].Split(':');
                        int hour1 = int.Parse(section1[0]);
                        int minute1 = int.Parse(section1[1]);
                        int second1 = int.Parse(section1[2]);
                        TimeSpan tm2 = new TimeSpan(hour1, minute1, second1);

                        try
                        {
                            // An entry with a part missing, such as "12:30", throws when tm[2] is
                            // read and is caught below with the same range message.
                            string[] tm = text.Split(':');
                            int hour2 = int.Parse(tm[0]);
                            int minute2 = int.Parse(tm[1]);
                            int second2 = int.Parse(tm[2]);
                            TimeSpan textTS = new TimeSpan(hour2, minute2, second2);
                            int c1 = textTS.CompareTo(tm1);
                            int c2 = textTS.CompareTo(tm2);
                            // The entry must be at or after the lower bound and at or before the
                            // upper one; with 00:00:00 to 23:59:59, entering 25:00:00 builds a
                            // span of one day and one hour, so c2 is 1 and the message is set.
                            if (c1 == 1 || c1 == 0)
                            {
                                if (c2 == -1 || c2 == 0)
                                {
                                    string HexValue = ixnomexEHFParameter.GetSettingByDescriptor(original_str, text, typeof(string), true);
                                    currentCell.Renderer.ControlText = HexValue;
                                }
                            }
                            if (c1 == -1 || c2 == 1)
                                GroupingGrid.TableControl.CurrentCell.SetError("Некорректный формат времени!\r\n                                 Введите значение из диапозона: " + time1.ToString() + " - " + time2.ToString());
                        }
                        catch (Exception) { GroupingGrid.TableControl.CurrentCell.SetError("Некорректный формат времени!\r\n                             Введите значение из диапозона: " + time1.ToString() + " - " + time2.ToString()); }
                    }
                }
                // List ranges (commas, no semicolon) are checked here; interval ranges were fully
                // handled above.
                if (!str.Contains(";") && str.Contains(","))
                {
                    bool IsValuePresent = false;
                    // разбиваем строку str и получем строковый массив из
                    // подстрок; подстроки либо числа либо строковые константы
                    string[] arr = str.Replace("[", "").Replace("]", "").Split(',');
                    // перебираем каждый эл-т массива (от начала)
                    foreach (string item in arr)
                    {
                        // если введенная строка присутствует в массиве...
                        if (text.Equals(item.Trim()))
                        {
                            // Only an entry equal to an item matches; the text becomes the bare
                            // item.
                            text = item.Trim();
                            IsValuePresent = true;
                            break;
                        }
                    }
                    // если введенное значение корректно...
                    if (IsValuePresent)
                    {
                        // A matched item goes through the same conversion as the time interval,
                        // using typeof(string).
                        string HexValue = ixnomexEHFParameter.GetSettingByDescriptor(original_str, text, typeof(string), true);
                        currentCell.Renderer.ControlText = HexValue;
                    }
                    else
                    {
                        GroupingGrid.TableControl.CurrentCell.SetError("Некорректое значение ячейки!");
                    }
                }
            }
        }

        /// <summary>
        /// Устраняем недостаток элемента "TableControlResizingColumns",
        /// отвечающего за перемещения границ колонок таблицы.
        /// </summary>
        public static void GridGroupingControl_TableControlResizingColumns(object sender,
            GridTableControlResizingColumnsEventArgs e)
        {
            ((GridGroupingControl)sender).TableModel.RowHeights.ResizeToFit(GridRangeInfo.Table());
        }


    }
}
