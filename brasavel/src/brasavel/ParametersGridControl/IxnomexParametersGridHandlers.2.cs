/*
 * Styles and validates the value cells of the project parameters grid. The two static fields hold
 * the current project and grid and are set by the form before rows are shown. Every handler reads
 * its row from the grid's DisplayElements by row index and treats the record's second column as an
 * image.VValue. QueryCellStyleInfo makes value cells editable and turns enumerated ranges into
 * combo boxes. CurrentCellValidating finds the project's ValueSetting by the position in the
 * record's first column and checks the typed text with ValidateSettingValue. Any message that
 * comes back is attached to the cell as its error.
 */
using ConsoleApp5;
using log4net;
using Parser;
using Syncfusion.Grouping;
using Syncfusion.GridHelperClasses;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;

namespace brasavel.ParametersGridControl
{
    /// <summary>
    /// Everything here is static, so all grids share one project and one grid reference.
    /// </summary>
    class IxnomexParametersGridHandlers
    {
        /// <summary>
        /// Project whose Beus.Settings.ValueSettings supply the format and limits used in
        /// validation.
        /// </summary>
        private static image.ProjectBlock projBlock;
        /// <summary>
        /// Grid whose table descriptor and display elements the handlers read.
        /// </summary>
        private static Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl groupingGrid;

        /// <summary>
        /// Grid для параметров
        /// </summary>
        public static Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl GroupingGrid
        {
            set { groupingGrid = value; }
            get { return groupingGrid; }
        }

        /// <summary>
        /// Текущий проект
        /// </summary>
        public static image.ProjectBlock ProjBlock
        {
            set { projBlock = value; }
            get { return projBlock; }
        }

        /// <summary>
        /// Обработчик
        /// </summary>
        public static void GridGroupingControl_QueryCellStyleInfo(object sender, Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventArgs e)
        {
            var grid = (Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl)sender;
            // Only display rows past index 2 in the third column are styled; the first rows and
            // the other columns keep their default style.
            if (((Syncfusion.Windows.Forms.Grid.GridStyleInfoIdentity)(e.TableCellIdentity)).RowIndex > 2
                && ((Syncfusion.Windows.Forms.Grid.GridStyleInfoIdentity)(e.TableCellIdentity)).ColIndex == 3
                )
            {
                if (e.TableCellIdentity.TableCellType == Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellType.DataCell
                    || e.TableCellIdentity.TableCellType == Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellType.DataCaption)
                {
                    var vvalue = ((Syncfusion.Windows.Forms.Grid.GridStyleInfo)(e.Style)).CellValue as image.VValue;
                    // The row index selects the display element; GetRecord then gives the data
                    // record behind it.
                    var element = ((Syncfusion.Grouping.RuntimeElementsInTableCollection)(((Syncfusion.Grouping.Table)(e.TableCellIdentity.Table)).DisplayElements))[((Syncfusion.Windows.Forms.Grid.GridStyleInfoIdentity)(e.TableCellIdentity)).RowIndex];
                    var record = element.GetRecord();
                    // The record's second column holds the VValue; when it is not a VValue the
                    // cell keeps its default style.
                    var valueCol = record.GetValue(GroupingGrid.TableDescriptor.Columns[1].Name) as image.VValue;
                    string name = record.GetValue(GroupingGrid.TableDescriptor.Columns[2].Name).ToString();
                    // Range is only read when a VValue exists.
                    string range = valueCol != null ? valueCol.Range : null;
                    if (((Syncfusion.Windows.Forms.Grid.GridStyleInfoIdentity)(e.TableCellIdentity)).ColIndex == 3
                        && valueCol != null)
                    {//если в выбранной ячейке "редактируемое значение"
                        ((Syncfusion.Windows.Forms.Grid.GridStyleInfo)(e.Style)).ReadOnly = false;
                        // The range is cut just after its first ']'. For "[Off,On] x" this gives
                        // "[Off,On]". With no ']' IndexOf returns -1, so Substring(0, 0) leaves an
                        // empty string and no combo box is built.
                        int rangeEnd = range.IndexOf(']');
                        range = range.Substring(0, rangeEnd + 1);
                        // A comma without a semicolon marks a list of choices. "[Off,On]" loses
                        // its brackets, becomes "Off,On" and splits into the choices Off and On. A
                        // range holding a ';' stays a plain text cell.
                        if (range.IndexOf(',') != -1 && range.IndexOf(';') == -1)
                        {//если значение является перечислением, А НЕ ИМЕЕТ РАЗМЕРНОСТИ
                            string[] comboValue = range.Replace("[", "").Replace("]", "").Split(',');
                            e.Style.CellType = Syncfusion.Windows.Forms.Grid.GridCellTypeName.ComboBox;
                            StringCollection st = new StringCollection();
                            st.AddRange(comboValue);
                            ((Syncfusion.Windows.Forms.Grid.GridStyleInfo)(e.Style)).ChoiceList = st;
                            ((Syncfusion.Windows.Forms.Grid.GridStyleInfo)(e.Style)).ReadOnly = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Обработчик
        /// </summary>
        public static void GridGroupingControl_CurrentCellValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Here the sender is the table control, not the grouping control, so CurrentCell gives
            // the edited row and column directly.
            var grid = (Syncfusion.Windows.Forms.Grid.Grouping.GridTableControl)sender;
            var currentCell = grid.CurrentCell;

            // Same row and column limits as QueryCellStyleInfo, so only cells that can be edited
            // are checked.
            if (currentCell.RowIndex > 2
                && currentCell.ColIndex == 3
                )
            {
                // The element is taken from the GroupingGrid static, so that field must point at
                // the grid being edited.
                var element = ((Syncfusion.Grouping.RuntimeElementsInTableCollection)(((Syncfusion.Grouping.Table)(GroupingGrid.Table)).DisplayElements))[currentCell.RowIndex];
                var record = element.GetRecord();
                var valueCol = record.GetValue(grid.TableDescriptor.Columns[1].Name) as image.VValue;
                // The first column holds the parameter position, which links the row to a
                // ValueSetting.
                int position = Convert.ToInt32(record.GetValue(grid.TableDescriptor.Columns[0].Name));

                // A fresh ValueSetting is used when no position matches, so the check then runs on
                // that object's default format and limits.
                ValueSetting vs = new ValueSetting();
                // A linear search; the first setting with an equal Position wins, so duplicate
                // positions resolve to the earliest one.
                foreach (ValueSetting settValue in projBlock.Beus.Settings.ValueSettings)
                {
                    if (settValue.Position == position)
                    {
                        vs = settValue;
                        break;
                    }
                }
                string name = record.GetValue(GroupingGrid.TableDescriptor.Columns[2].Name).ToString();
                string range = valueCol.Range;
                Type typeValue = valueCol.TypeValue;

                // The editor's current text is checked, not the stored cell value, and outer
                // whitespace is ignored.
                string settingValue = currentCell.Renderer.ControlText.Trim();
                string err = ValidateSettingValue(settingValue, vs.FormatID, vs.MinValue, vs.MaxValue);

                // An empty string means success and leaves the cell alone; any other text is set
                // as the cell's error.
                if (err == string.Empty)
                {
                }
                else
                {
                    ((Syncfusion.Windows.Forms.Grid.GridControlBase)(GroupingGrid.TableControl)).CurrentCell.SetError(err);
                }
            }
        }

        /// <summary>
        /// Fits every row's height to its content across the whole table.
        /// </summary>
        public static void GridGroupingControl_TableControlResizingColumns(object sender, Syncfusion.Windows.Forms.Grid.Grouping.GridTableControlResizingColumnsEventArgs e)
        {
            var grid = (Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl)sender;
            grid.TableModel.RowHeights.ResizeToFit(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Table());
        }

        /// <summary>
        /// Returns string.Empty when the text is acceptable for the format, otherwise a message for
        /// the user. Length checks come before parsing, so an input that is too long is reported as
        /// too long even when it is also malformed. minValue and maxValue are compared only in the
        /// Int case; elsewhere they appear only in message text.
        /// </summary>
        private static string ValidateSettingValue(string settingValue, int formatID, float minValue, float maxValue)
        {
            switch (formatID)
            {
                // Up to 5 characters, parsed as ushort. The range is enforced only when minValue <
                // maxValue, e.g. min 0, max 100: "150" fails and "50" passes. "70000" passes the
                // length check but fails ushort parsing.
                case (int)SettingValueFormatEnum.Int:
                    // проверка на длину строки
                    if (settingValue.Length >= 6)
                    {
                        return "Значение не может содержать более 5 разрядов!";
                    }

                    ushort intValue;

                    if (!ushort.TryParse(settingValue, out intValue) || (minValue < maxValue && (intValue < minValue || intValue > maxValue)))
                    {
                        return "Введите целое беззнаковое число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    }
                    else return string.Empty;

                // Up to 6 characters. The part after the first comma may have 1 digit, so "12,34"
                // reports 2. Parsing then uses the current culture.
                case (int)SettingValueFormatEnum.Float_XX:

                    // проверка на длину строки
                    if (settingValue.Length >= 7)
                    {
                        return "Значение не может содержать более 5 разрядов!";
                    }

                    // A comma is assumed as the decimal separator, whatever the culture; with a
                    // '.' separator this digit limit is not applied.
                    string[] p1 = settingValue.Split(',');
                    if (p1.Length >= 2)
                    {
                        if (p1[1].Length > 1)
                        {
                            return "Превышено число знаков после запятой! - " + p1[1].Length.ToString();
                        }
                    }
                    float floatValue_XX;

                    if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out floatValue_XX))
                    {
                        return "Введите число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    }
                    else return string.Empty;

                // Like Float_XX but allows 2 digits after the comma.
                case (int)SettingValueFormatEnum.Float_XXX:

                    // проверка на длину строки
                    if (settingValue.Length >= 7)
                    {
                        return "Значение не может содержать более 5 разрядов!";
                    }

                    string[] p2 = settingValue.Split(',');
                    if (p2.Length >= 2)
                    {
                        if (p2[1].Length > 2)
                        {
                            return "Превышено число знаков после запятой! - " + p2[1].Length.ToString();
                        }
                    }
                    float floatValue_XXX;

                    if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out floatValue_XXX))
                    {
                        return "Введите число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    }
                    else return string.Empty;

                // Like Float_XX but allows 3 digits after the comma.
                case (int)SettingValueFormatEnum.Float_XXXX:

                    // проверка на длину строки
                    if (settingValue.Length >= 7)
                    {
                        return "Значение не может содержать более 5 разрядов!";
                    }

                    string[] p3 = settingValue.Split(',');
                    if (p3.Length >= 2)
                    {
                        if (p3[1].Length > 3)
                        {
                            return "Превышено число знаков после запятой! - " + p3[1].Length.ToString();
                        }
                    }

                    float floatValue_XXXX;

                    if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out floatValue_XXXX))
                    {
                        return "Введите число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    }
                    else return string.Empty;

                // Up to 5 characters parsed as a signed int, so a leading minus is allowed; no
                // range is checked.
                case (int)SettingValueFormatEnum.Int32:

                    // проверка на длину строки
                    if (settingValue.Length >= 6)
                    {
                        return "Значение не может содержать более 5 разрядов!";
                    }

                    int intValueInt32;

                    if (!int.TryParse(settingValue, out intValueInt32))
                    {
                        return "Введите целое число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    }
                    else return string.Empty;

                // Same rules as Float_XX: 6 characters, 1 digit after the comma.
                case (int)SettingValueFormatEnum.Float:
                    // проверка на длину строки
                    if (settingValue.Length >= 7)
                    {
                        return "Значение не может содержать более 5 разрядов!";
                    }

                    string[] p4 = settingValue.Split(',');
                    if (p4.Length >= 2)
                    {
                        if (p4[1].Length > 1)
                        {
                            return "Превышено число знаков после запятой! - " + p4[1].Length.ToString();
                        }
                    }
                    float floatValue;

                    if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out floatValue))
                    {
                        return "Введите число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    }
                    else return string.Empty;

                // Only checks that both "ч" and "мин" occur somewhere; the numbers around them are
                // not parsed.
                case (int)SettingValueFormatEnum.TimeHour:
                    if (settingValue.Contains("ч"))
                    {
                        if (settingValue.Contains("мин"))
                        {
                            string[] p5 = settingValue.Replace("мин", "").Split('ч');
                            return string.Empty;
                        }
                        else
                            return "Некорректный формат времени! \n Отсутствует минутный разделитель. Образец: 30ч20мин";
                    }
                    else
                        return "Некорректный формат времени! \n Отсутствует часовой разделитель. Образец: 30ч20мин";
                // Only checks that "мин" and "с" both occur; the numbers are not parsed.
                case (int)SettingValueFormatEnum.TimeMin:
                    if (settingValue.Contains("мин"))
                    {
                        if (settingValue.Contains("с"))
                        {
                            string[] p6 = settingValue.Replace("с", "").Replace("мин", ".").Split('.');
                            return string.Empty;
                        }
                        else
                            return "Некорректный формат времени! \n Отсутствует секундный разделитель. Образец: 122мин25с";
                    }
                    else
                        return "Некорректный формат времени! \n Отсутствует минутный разделитель. Образец: 122мин25с";

                // Any text holding a '.' is accepted.
                case (int)SettingValueFormatEnum.TimeDDMM:
                    if (settingValue.Contains("."))
                    {
                        string[] p7 = settingValue.Split('.');
                        return string.Empty;
                    }
                    else
                        return "Некорректный формат даты! \n Отсутствует разделитель. Образец: 01.06";

                // Any text holding a ':' is accepted.
                case (int)SettingValueFormatEnum.TimeHHMM:
                    if (settingValue.Contains(":"))
                    {
                        string[] p8 = settingValue.Split(':');
                        return string.Empty;
                    }
                    else
                        return "Некорректный формат времени! \n Отсутствует разделитель. Образец: 01:15";

                // Needs an 'h' anywhere and exactly 6 characters in total, e.g. "0000Fh"; the
                // digits are not checked as hex.
                case (int)SettingValueFormatEnum.HEX:
                    if (settingValue.Contains("h"))
                    {
                        if (settingValue.Length == 6)
                        { }
                        else
                            return "Значение должно содержать 5 разрядов!";
                        return string.Empty;
                    }
                    else
                        return "Некорректный формат числа! \n Отсутствует символ - h. Образец: 000Fh";

                // Always accepted.
                case (int)SettingValueFormatEnum.ENUM:
                    return string.Empty;

                // Like Int (5 characters, ushort) but without the min/max comparison.
                case (int)SettingValueFormatEnum.IntWithoutChar:
                    // проверка на длину строки
                    if (settingValue.Length >= 6)
                    {
                        return "Значение не может содержать более 5 разрядов!";
                    }

                    ushort intValueWithoutChar;

                    if (!ushort.TryParse(settingValue, out intValueWithoutChar))
                    {
                        return "Введите целое беззнаковое число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    }
                    else return string.Empty;

                // Same rules as Float_XX: 6 characters, 1 digit after the comma.
                case (int)SettingValueFormatEnum.Float_X_X:

                    // проверка на длину строки
                    if (settingValue.Length >= 7)
                    {
                        return "Значение не может содержать более 5 разрядов!";
                    }

                    string[] p9 = settingValue.Split(',');
                    if (p9.Length >= 2)
                    {
                        if (p9[1].Length > 1)
                        {
                            return "Превышено число знаков после запятой! - " + p9[1].Length.ToString();
                        }
                    }
                    float floatValue_XX_;

                    if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out floatValue_XX_))
                    {
                        return "Введите число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    }
                    else return string.Empty;

                // 6 characters, 2 digits after the comma.
                case (int)SettingValueFormatEnum.Float_X_XX:

                    // проверка на длину строки
                    if (settingValue.Length >= 7)
                    {
                        return "Значение не может содержать более 5 разрядов!";
                    }

                    string[] p10 = settingValue.Split(',');
                    if (p10.Length >= 2)
                    {
                        if (p10[1].Length > 2)
                        {
                            return "Превышено число знаков после запятой! - " + p10[1].Length.ToString();
                        }
                    }
                    float floatValue_X_XX;

                    if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out floatValue_X_XX))
                    {
                        return "Введите число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    }
                    else return string.Empty;

                // 6 characters, 3 digits after the comma.
                case (int)SettingValueFormatEnum.Float_X_XXX:

                    // проверка на длину строки
                    if (settingValue.Length >= 7)
                    {
                        return "Значение не может содержать более 5 разрядов!";
                    }

                    string[] p11 = settingValue.Split(',');
                    if (p11.Length >= 2)
                    {
                        if (p11[1].Length > 3)
                        {
                            return "Превышено число знаков после запятой! - " + p11[1].Length.ToString();
                        }
                    }

                    float floatValue_X_XXX;

                    if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out floatValue_X_XXX))
                    {
                        return "Введите число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    }
                    else return string.Empty;

                case (int)SettingValueFormatEnum.IP_Address:

                    string[] p12 = settingValue.Split('.');
                    if (p12.Length >= 5 || p12.Length < 4)
                    {
                        return "IP адрес должен содержать 4 части!";
                    }
                    byte val1, val2, val3, val4;
                    if (!byte.TryParse(p12[0], out val1) || !byte.TryParse(p12[1], out val2)
                        || !byte.TryParse(p12[2], out val3) || !byte.TryParse(p12[3], out val4))
                    {
                        return "Каждая часть IP адреса должна быть числом от 0 до 255!";
                    }

                    return string.Empty;



                // Up to 10 characters of any kind.
                case (int)SettingValueFormatEnum.PhoneNumber:
                    if (settingValue.Length >= 11)
                    {
                        return "Значение не может содержать более 10 символов!";
                    }
                    return string.Empty;

                // Up to 10 characters parsed as uint; no range check.
                case (int)SettingValueFormatEnum.uInt32:
                    // проверка на длину строки
                    if (settingValue.Length >= 11)
                    {
                        return "Значение не может содержать более 11 разрядов!";
                    }

                    uint uintValue;

                    if (!uint.TryParse(settingValue, out uintValue))
                    {
                        return "Введите целое положительное число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    }
                    else return string.Empty;

                // Up to 4 characters of any kind.
                case (int)SettingValueFormatEnum.PhoneNumberWithoutChar:
                    if (settingValue.Length >= 5)
                    {
                        return "Значение не может содержать более 4 символов!";
                    }
                    return string.Empty;

                // Any text holding a '/' is accepted.
                case (int)SettingValueFormatEnum.TemiterstureWithSeparator:
                    if (settingValue.Contains("/"))
                    {
                        string[] p13 = settingValue.Split('/');
                        return string.Empty;
                    }
                    else
                        return "Некорректный формат температуры! \n Отсутствует разделитель - /. Образец: 23/55";

                // Always accepted.
                case (int)SettingValueFormatEnum.WithoutCheck:
                    return string.Empty;

                case (int)SettingValueFormatEnum.Date:

                    // Needs 11 characters after trimming plus a '.'.
                    if (settingValue.Trim().Length == 11 && settingValue.Contains("."))
                    {
                        string[] p14 = settingValue.Split('.');
                        if (p14.Length < 4)
                        {
                            return "Введите корректные значения даты!";
                        }
                        StringBuilder dateStr = new StringBuilder();
                        dateStr.Append(p14[0] + p14[1]).Append(".").Append(p14[2]).Append(".").Append(p14[3]);
                        DateTime date;
                        if (!DateTime.TryParse(dateStr.ToString(), out date))
                        {
                            return "Введите корректные значения даты!";
                        }
                        else
                            return string.Empty;
                    }
                    else
                        return "Некорректный формат даты! \n Отсутствует разделитель. Образец: 2016.03.15";

                // Up to 8 characters of any kind.
                case (int)SettingValueFormatEnum.UInt64WithChar:

                    if (settingValue.Length >= 9)
                    {
                        return "Значение не может содержать более 8 символов!";
                    }
                    return string.Empty;

                // Up to 6 characters; the text is not parsed.
                case (int)SettingValueFormatEnum.Float_XXXXX:

                    if (settingValue.Length >= 7)
                    {
                        return "Значение не может содержать более 6 символов!";
                    }
                    return string.Empty;

                // At most 16 binary digits, so a valid value always fits in a ushort.
                case (int)SettingValueFormatEnum.BIN:

                    if (settingValue.Length >= 17)
                    {
                        return "Значение не может содержать более 16 символов!";
                    }

                    ushort binValue;
                    try
                    {
                        // Convert.ToUInt16 with base 2 throws FormatException on a character other
                        // than 0 or 1; argument errors land in the second catch. Both give the
                        // same message.
                        binValue = Convert.ToUInt16(settingValue, 2);
                    }
                    catch (FormatException)
                    {
                        return "Значение должно содержать только символы 0 и 1!";
                    }
                    catch (ArgumentException)
                    {
                        return "Значение должно содержать только символы 0 и 1!";
                    }

                    return string.Empty;

                // Up to 10 characters parsed as uint; no range check.
                case (int)SettingValueFormatEnum.Int64:

                    // проверка на длину строки
                    if (settingValue.Length >= 11)
                    {
                        return "Значение не может содержать более 11 разрядов!";
                    }

                    uint i64Value;

                    if (!uint.TryParse(settingValue, out i64Value))
                    {
                        return "Введите целое положительное число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    }
                    else return string.Empty;

                // Up to 11 characters and 1 digit after the comma, then a current-culture float
                // parse.
                case (int)SettingValueFormatEnum.Float_XXXVV:

                    // проверка на длину строки
                    if (settingValue.Length >= 12)
                    {
                        return "Значение не может содержать более 5 разрядов!";
                    }

                    string[] p15 = settingValue.Split(',');
                    if (p15.Length >= 2)
                    {
                        if (p15[1].Length > 1)
                        {
                            return "Превышено число знаков после запятой! - " + p15[1].Length.ToString();
                        }
                    }
                    float floatValue_XXXVV;

                    if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out floatValue_XXXVV))
                    {
                        return "Введите число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    }
                    else return string.Empty;

                // Up to 11 characters and 2 digits after the comma.
                case (int)SettingValueFormatEnum.Float_XXXVVV:

                    // проверка на длину строки
                    if (settingValue.Length >= 12)
                    {
                        return "Значение не может содержать более 5 разрядов!";
                    }

                    string[] p16 = settingValue.Split(',');
                    if (p16.Length >= 2)
                    {
                        if (p16[1].Length > 2)
                        {
                            return "Превышено число знаков после запятой! - " + p16[1].Length.ToString();
                        }
                    }
                    float floatValue_XXXVVV;

                    if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out floatValue_XXXVVV))
                    {
                        return "Введите число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    }
                    else return string.Empty;

                // Up to 11 characters and 3 digits after the comma.
                case (int)SettingValueFormatEnum.Float_XXXVVVV:

                    // проверка на длину строки
                    if (settingValue.Length >= 12)
                    {
                        return "Значение не может содержать более 5 разрядов!";
                    }

                    string[] p17 = settingValue.Split(',');
                    if (p17.Length >= 2)
                    {
                        if (p17[1].Length > 3)
                        {
                            return "Превышено число знаков после запятой! - " + p17[1].Length.ToString();
                        }
                    }

                    float floatValue_XXXVVVV;

                    if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out floatValue_XXXVVVV))
                    {
                        return "Введите число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    }
                    else return string.Empty;

                // Up to 5 characters and 4 digits after the comma.
                case (int)SettingValueFormatEnum.Float_XXXXXVVVVV:

                    // проверка на длину строки
                    if (settingValue.Length >= 6)
                    {
                        return "Значение не может содержать более 5 разрядов!";
                    }

                    string[] p18 = settingValue.Split(',');
                    if (p18.Length >= 2)
                    {
                        if (p18[1].Length > 4)
                        {
                            return "Превышено число знаков после запятой! - " + p18[1].Length.ToString();
                        }
                    }
                    float floatValue_XXXXXVVVVV;

                    if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out floatValue_XXXXXVVVVV))
                    {
                        return "Введите число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    }
                    else return string.Empty;
                case (int)SettingValueFormatEnum.DateYYYYMMDD:
                    // Needs exactly 10 characters with a '.', e.g. "2016.03.15", and the whole
                    // text must parse with DateTime.TryParse.
                    if (settingValue.Length == 10 && settingValue.Contains("."))
                    {
                        string[] p19 = settingValue.Split('.');
                        DateTime dateSK;
                        if (!DateTime.TryParse(settingValue, out dateSK))
                        {
                            return "Введите некорректные значения даты!";
                        }
                        else return string.Empty;
                    }
                    else
                        return "Некорректный формат даты! \n Отсутствует разделитель. Образец: 2016.03.15";

                case (int)SettingValueFormatEnum.Christmastide:

                    // Needs 8 characters after trimming plus a ':', e.g. "10:20:17".
                    // DateTime.TryParse then reads it as a time of day.
                    if (settingValue.Trim().Length == 8 && settingValue.Contains(":"))
                    {
                        string[] p20 = settingValue.Split(':');
                        DateTime dateSK;
                        if (!DateTime.TryParse(settingValue, out dateSK))
                        {
                            return "Введите некорректные значения времени!";
                        }
                        else
                            return string.Empty;
                    }

                    else
                        return "Некорректный формат времени! \n Отсутствует разделитель. Образец: 10:20:17";

                // Always accepted.
                case (int)SettingValueFormatEnum.ImpFoot:

                    return string.Empty;

                // Always accepted.
                case (int)SettingValueFormatEnum.Trashold:

                    return string.Empty;
                // Format IDs without a case here are accepted unchecked.
                default:
                    return string.Empty;
            }
        }
    }
}
