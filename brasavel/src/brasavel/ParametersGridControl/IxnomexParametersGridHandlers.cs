/*
 * Event handlers for a Syncfusion grouping grid whose fourth column (index 3) holds editable
 * setting values. The handlers are static and share two static properties, the grid and the
 * project block, which must be assigned before the grid raises any event. While the grid draws a
 * value cell, the style handler reads the row's VValue from the second column and, when its range
 * text lists separate choices, turns the cell into a drop-down. When the user leaves an edited
 * value cell, the validating handler finds the ValueSetting whose Position matches the row's index
 * column. It passes the typed text, the format code and the limits to ValidateSettingValue, which
 * returns an empty string for accepted input or a message that becomes the cell's error. The
 * resize handler refits row heights after column widths change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using image;
using System.Collections.Specialized;
using Parser;
using System.Linq;

namespace brasavel.ParametersGridControl
{
    /// <summary>
    /// Обработчик событий для процессора
    /// </summary>
    internal class IxnomexParametersGridHandlers
    {
        /// <summary>
        /// The grid whose table and column descriptors both cell handlers use to find the record
        /// under a display row. It must be set before any handler runs.
        /// </summary>
        public static GridGroupingControl GroupingGrid { get; set; }
        /// <summary>
        /// Supplies the settings list, Beus.Settings.ValueSettings, that validation searches by
        /// position. It must be set before a value cell is validated.
        /// </summary>
        public static ProjectBlock ProjBlock { get; set; }

        /// <summary>
        /// Runs for every cell the grid styles, so the nested guards limit the work to record field
        /// cells, plain or alternate, in column 3 on display rows past index 2.
        /// </summary>
        public static void GridGroupingControl_QueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
        {
            GridGroupingControl sd = (GridGroupingControl)sender;
            if (e.TableCellIdentity.RowIndex > 2)
                if (e.TableCellIdentity.ColIndex == 3)
                    if (e.TableCellIdentity.TableCellType == GridTableCellType.RecordFieldCell || e.TableCellIdentity.TableCellType == GridTableCellType.AlternateRecordFieldCell)
                    {
                        //получаем значение ячейки
                        Object cellValue = e.Style.CellValue;
                        //получаем запись
                        Syncfusion.Grouping.Record rec = (Syncfusion.Grouping.Record)((Syncfusion.Grouping.Table)e.TableCellIdentity.Table).DisplayElements[e.TableCellIdentity.RowIndex].GetRecord();
                        //выделяем несколько свойств: Index - порядковй номер параметра, range - перечень возможных значений, CurrentValue - устанавлиемые значения 
                        VValue VVparam = rec.GetValue(GroupingGrid.TableDescriptor.Columns[1].Name) as VValue;
                        Object intValue = rec.GetValue(GroupingGrid.TableDescriptor.Columns[2].Name);
                        string strValue = intValue.ToString();
                        // Range is the setting's allowed-values text. The record it comes from was
                        // fetched from DisplayElements at the same row index the grid is styling.
                        string val = VVparam != null ? VVparam.Range : null;
                        if (e.TableCellIdentity.ColIndex == 3)
                            if (VVparam != null)
                            {
                                // Every value cell that has a VValue is made editable, whether or
                                // not it becomes a list.
                                e.Style.ReadOnly = false;
                                // Only the text up to and including the first ']' is kept. For
                                // "[0,1,2] ед" this gives "[0,1,2]". If there is no ']', IndexOf
                                // returns -1, Substring(0, 0) yields an empty string, and the cell
                                // stays a plain text cell.
                                int iclsPos = val.IndexOf(']');
                                val = val.Substring(0, iclsPos + 1);
                                // A comma without a semicolon is read as a list of separate
                                // values. So "[Off,On]" becomes a drop-down, while "[0;100]" keeps
                                // a free-text cell that the validating handler checks.
                                if (val.IndexOf(',') != -1 && val.IndexOf(';') == -1)
                                {
                                    // Both brackets are removed before splitting, so "[Off,On]"
                                    // yields the items "Off" and "On". Spaces after commas stay
                                    // part of the item text.
                                    string[] ChoiseText = val.Replace("[", "").Replace("]", "").Split(',');
                                    // The cell type changes only for list ranges; other value
                                    // cells keep the grid's default type.
                                    e.Style.CellType = GridCellTypeName.ComboBox;
                                    StringCollection s = new System.Collections.Specialized.StringCollection();
                                    s.AddRange(ChoiseText);
                                    // ChoiceList supplies the drop-down items; the cell value
                                    // itself is not changed here.
                                    e.Style.ChoiceList = s;
                                    e.Style.ReadOnly = false;
                                }
                            }
                    }
        }

        #region валидация записываемого значения
        /// <summary>
        /// Событие проверки введенного значения
        /// </summary>
        public static void GridGroupingControl_CurrentCellValidating(object sender, CancelEventArgs e)
        {
            // Here sender is the table control, not the grouping control, so its CurrentCell gives
            // the row and column being left.
            GridTableControl grid = (GridTableControl)sender;
            GridCurrentCell currentCell = grid.CurrentCell;
            // This is the same gate as in the style handler: only value cells in column 3 past the
            // first three display rows are checked.
            if (currentCell.RowIndex > 2)
                if (currentCell.ColIndex == 3)
                {
                    // The record is looked up through GroupingGrid's table by the current display
                    // row index, so the static property must refer to the grid that raised this
                    // event.
                    Syncfusion.Grouping.Record rec = (Syncfusion.Grouping.Record)((Syncfusion.Grouping.Table)GroupingGrid.Table).DisplayElements[currentCell.RowIndex].GetRecord();
                    VValue VVparam = rec.GetValue(grid.TableDescriptor.Columns[1].Name) as VValue;
                    // Column 0 holds the setting's position number, which links the row to a
                    // ValueSetting in the project block.
                    int EtIndex = Convert.ToInt32(rec.GetValue(grid.TableDescriptor.Columns[0].Name));
                    // If no setting has that position, this newly constructed ValueSetting is the
                    // one validated, with whatever format and limits its constructor leaves.
                    Parser.ValueSetting EtSetting = new Parser.ValueSetting();
                    foreach (var sdvalset in ProjBlock.Beus.Settings.ValueSettings)
                    {
                        // The first match wins; any later setting with the same position is
                        // ignored.
                        if (sdvalset.Position == EtIndex)
                        {
                            EtSetting = sdvalset;
                            break;
                        }
                    }
                    Object intValue = rec.GetValue(GroupingGrid.TableDescriptor.Columns[2].Name);
                    string strValue = intValue.ToString();
                    string val = VVparam.Range;
                    string type = VVparam.TypeValue?.ToString();
                    //производим проверку  
                    string validationError = ValidateSettingValue(grid.CurrentCell.Renderer.ControlText.Trim(), EtSetting.FormatID, EtSetting.MinValue, EtSetting.MaxValue);
                    // An empty result means the value is accepted. A non-empty message is shown on
                    // the cell through SetError, and e.Cancel is left unchanged.
                    if (validationError != string.Empty)
                    {
                        // The error goes to GroupingGrid's current cell, which is the same cell as
                        // the sender's when GroupingGrid is the grid that raised the event.
                        GroupingGrid.TableControl.CurrentCell.SetError(validationError);
                    }
                }
        }
        #endregion

        /// <summary>
        /// Fires while the user drags a column border. Fitting every row of the table to the new
        /// widths keeps wrapped cell text fully visible.
        /// </summary>
        public static void GridGroupingControl_TableControlResizingColumns(object sender, GridTableControlResizingColumnsEventArgs e)
        {
            ((GridGroupingControl)sender).TableModel.RowHeights.ResizeToFit(GridRangeInfo.Table());
        }

        #region Функции валидации введенных значений в зависимости от типа
        /// <summary>
        /// Основной обработчик валидации
        /// </summary>
        private static string ValidateSettingValue(string settingValue, int formatID, float minValue, float maxValue)
        {
            // formatID selects the rule. A number outside minValue..maxValue is refused when
            // minValue is below maxValue. Codes 11, 24, 36 and 37, and any code without a case,
            // accept any text, including an empty string.
            switch (formatID) 
            { 
                case 0:     //U16 - Целочисленное без знака (2 байта)
                    // At most five characters are allowed, and then ushort.TryParse limits the
                    // value to 0..65535. So "65536" passes the length check but fails the parse;
                    // empty text and a minus sign also fail.
                    if (settingValue.Length >= 6)
                        return "Значение не может содержать более 5 разрядов!";
                    ushort w;
                    if (!ushort.TryParse(settingValue, out w) || (minValue < maxValue && (w < minValue || w > maxValue)))
                        return "Введите целое беззнаковое число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    break;
                case 1:     //F1 - Значение с 1-им типом
                    // Six characters at most, e.g. "1234,5". The fractional part is counted after
                    // splitting on a comma, so "12,34" splits into "12" and "34" and is rejected
                    // with the count 2.
                    if (settingValue.Length >= 7)
                        return "Значение не может содержать более 5 разрядов!";
                    string[] qw = settingValue.Split(',');
                    if (qw.Length >= 2)
                        if (qw[1].Length > 1)
                            return "Превышено число знаков после запятой! - " + qw[1].Length;
                    float f1;
                    // The parse uses the current culture's number format with NumberStyles.Float.
                    // That style allows a leading sign, surrounding white space and an exponent.
                    if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out f1) || (minValue < maxValue && (f1 < minValue || f1 > maxValue)))
                        return "Введите число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    break;
                // The same rule as code 1, but with up to two fractional digits, e.g. "123,45" is
                // accepted.
                case 2:     //F2 - Значение со 2-им типом
                    if (settingValue.Length >= 7)
                        return "Значение не может содержать более 5 разрядов!";
                    string[] qw1 = settingValue.Split(',');
                    if (qw1.Length >= 2)
                        if (qw1[1].Length > 2)
                            return "Превышено число знаков после запятой! - " + qw1[1].Length;
                    float f2;
                    if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out f2) || (minValue < maxValue && (f2 < minValue || f2 > maxValue)))
                        return "Введите число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    break;
                // Up to three fractional digits within six characters, e.g. "12,345".
                case 3:     //F3 - Значение с 3-им типом
                    if (settingValue.Length >= 7)
                        return "Значение не может содержать более 5 разрядов!";
                    string[] qw2 = settingValue.Split(',');
                    if (qw2.Length >= 2)
                        if (qw2[1].Length > 3)
                            return "Превышено число знаков после запятой! - " + qw2[1].Length;
                    float f3;
                    if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out f3) || (minValue < maxValue && (f3 < minValue || f3 > maxValue)))
                        return "Введите число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    break;
                case 4:     //I32 - Целочисленное со знаком (4 байта)
                    // Five characters at most, so signed values run from "-9999" to "99999".
                    // int.TryParse then rejects anything that is not an integer.
                    if (settingValue.Length >= 6)
                        return "Значение не может содержать более 5 разрядов!";
                    int i;
                    if (!int.TryParse(settingValue, out i) || (minValue < maxValue && (i < minValue || i > maxValue)))
                        return "Введите целое число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    break;
                case 5:     //относительное изменение
                    // Checked exactly like code 1: six characters at most and one digit after the
                    // comma.
                    if (settingValue.Length >= 7)
                        return "Значение не может содержать более 5 разрядов!";
                    string[] qw3 = settingValue.Split(',');
                    if (qw3.Length >= 2)
                        if (qw3[1].Length > 1)
                            return "Превышено число знаков после запятой! - " + qw3[1].Length;
                    float per;
                    if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out per) || (minValue < maxValue && (per < minValue || per > maxValue)))
                        return "Введите число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    break;
                case 6:     //время в формате Txч21мин
                    // Only the presence of "ч" and then "мин" is tested, so "30ч20мин" passes. The
                    // order of the markers and the digits between them are not examined.
                    if (settingValue.Contains("ч"))
                    {
                        if (settingValue.Contains("мин"))
                        {
                            settingValue.Replace("мин", "").Split('ч');
                            break;
                        }
                        else
                            return "Некорректный формат времени! \n Отсутствует минутный разделитель. Образец: 30ч20мин";
                    }
                    else
                        return "Некорректный формат времени! \n Отсутствует часовой разделитель. Образец: 30ч20мин";
                case 7:   //m123s45 - минуты/время
                    // Requires "мин" and then "с", as in "122мин25с". Both markers are tested only
                    // for presence.
                    if (settingValue.Contains("мин"))
                    {
                        if (settingValue.Contains("с"))
                        {
                            settingValue.Replace("с", "").Replace("мин", ".").Split('.');
                            break;
                        }
                        else
                            return "Некорректный формат времени! \n Отсутствует секундный разделитель. Образец: 122мин25с";
                    }
                    else
                        return "Некорректный формат времени! \n Отсутствует минутный разделитель. Образец: 122мин25с";
                case 8:   //дата в формате 01.06
                    // Any text containing a point is accepted, e.g. "01.06".
                    if (settingValue.Contains("."))
                    {
                        settingValue.Split('.');
                        break;
                    }
                    else
                        return "Некорректный формат даты! \n Отсутствует разделитель. Образец: 01.06";
                case 9:   //00:00
                    // Any text containing a colon is accepted, e.g. "01:15".
                    if (settingValue.Contains(":"))
                    {
                        settingValue.Split(':');
                        break;
                    }
                    else
                        return "Некорректный формат времени! \n Отсутствует разделитель. Образец: 01:15";
                case 10:    //000Fh
                    // The text must contain "h" and then be exactly six characters long.
                    if (settingValue.Contains("h"))
                    {
                        if (settingValue.Length != 6)
                            return "Значение должно содержать 5 разрядов!";
                        break;
                    }
                    else
                        return "Некорректный формат числа! \n Отсутствует символ - h. Образец: 000Fh";
                case 11:    //неизвестное значение без типов
                    break;
                // Codes 13 to 16 repeat the rules of codes 0 to 3.
                case 13:     //U16 - Целочисленное без знака (2 байта)
                    if (settingValue.Length >= 6)
                        return "Значение не может содержать более 5 разрядов!";
                    ushort w1;
                    if (!ushort.TryParse(settingValue, out w1) || (minValue < maxValue && (w1 < minValue || w1 > maxValue)))
                        return "Введите целое беззнаковое число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    break;
                case 14:     //F1 - Значение с 1-им типом
                    if (settingValue.Length >= 7)
                        return "Значение не может содержать более 5 разрядов!";
                    string[] qw4 = settingValue.Split(',');
                    if (qw4.Length >= 2)
                        if (qw4[1].Length > 1)
                            return "Превышено число знаков после запятой! - " + qw4[1].Length;
                    float f14;
                    if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out f14) || (minValue < maxValue && (f14 < minValue || f14 > maxValue)))
                        return "Введите число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    break;
                case 15:     //F2 - Значение со 2-им типом
                    if (settingValue.Length >= 7)
                        return "Значение не может содержать более 5 разрядов!";
                    string[] qw15 = settingValue.Split(',');
                    if (qw15.Length >= 2)
                        if (qw15[1].Length > 2)
                            return "Превышено число знаков после запятой! - " + qw15[1].Length;
                    float f15;
                    if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out f15) || (minValue < maxValue && (f15 < minValue || f15 > maxValue)))
                        return "Введите число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    break;
                case 16:     //F3 - Значение с 3-им типом
                    if (settingValue.Length >= 7)
                        return "Значение не может содержать более 5 разрядов!";
                    string[] qw16 = settingValue.Split(',');
                    if (qw16.Length >= 2)
                        if (qw16[1].Length > 3)
                            return "Превышено число знаков после запятой! - " + qw16[1].Length;
                    float f16;
                    if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out f16) || (minValue < maxValue && (f16 < minValue || f16 > maxValue)))
                        return "Введите число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    break;
                case 19:   //ip адрес
                    string[] ip = settingValue.Split('.');
                    if (ip.Length >= 5 || ip.Length < 4)
                        return "IP адрес должен содержать 4 части!";
                    byte o1, o2, o3, o4;
                    if (!byte.TryParse(ip[0], out o1) || !byte.TryParse(ip[1], out o2) || !byte.TryParse(ip[2], out o3) || !byte.TryParse(ip[3], out o4))
                        return "Каждая часть IP адреса должна быть числом 0-255!";
                    break;
                case 20:   //серийный номер Форинт
                    // Ten characters at most; the characters themselves are not checked.
                    if (settingValue.Length >= 11)
                        return "Значение не может содержать более 10 символов!";
                    break;
                case 21:     //серийный номер макс 11 разрядов
                    // Ten characters at most, and uint.TryParse caps the value at 4294967295. So
                    // "4294967296" is rejected even though it fits the length.
                    if (settingValue.Length >= 11)
                        return "Значение не может содержать более 11 разрядов!";
                    uint l;
                    if (!uint.TryParse(settingValue, out l) || (minValue < maxValue && (l < minValue || l > maxValue)))
                        return "Введите целое положительное число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    break;
                case 22:     //серийный номер HEX макс 4 разряда
                    // Four characters at most, with no check of the characters themselves.
                    if (settingValue.Length >= 5)
                        return "Значение не может содержать более 4 символов!";
                    break;
                case 23:   //тема + уличная
                    // Needs a slash between the two temperatures, as in "23/55"; the parts are not
                    // checked.
                    if (settingValue.Contains("/"))
                    {
                        settingValue.Split('/');
                        break;
                    }
                    else
                        return "Некорректный формат температуры! \n Отсутствует разделитель - /. Образец: 23/55";
                case 24:   //Remote Control
                    break;
                case 25:         //formatClassic - 2016.03.15
                    // The trimmed text must be eleven characters long and contain points, as
                    // ConvertFormat shows format 25: "20.16.03.15". The four pairs are joined
                    // into "2016.03.15", which DateTime.TryParse reads in the current culture.
                    if (settingValue.Trim().Length == 11)
                        if (settingValue.Contains("."))
                        {
                            string[] dat = settingValue.Split('.');
                            if (dat.Length < 4)
                                return "Введите корректные значения даты!";
                            StringBuilder dateText = new StringBuilder();
                            dateText.Append(dat[0] + dat[1]).Append(".").Append(dat[2]).Append(".").Append(dat[3]);
                            DateTime dt;
                            if (!DateTime.TryParse(dateText.ToString(), out dt))
                                return "Введите корректные значения даты!";
                            break;
                        }
                        else
                            return "Некорректный формат даты! \n Отсутствует разделитель. Образец: 2016.03.15";
                    else
                        return "Некорректный формат даты! \n Отсутствует разделитель. Образец: 2016.03.15";
                case 26:   //серийный номер Форинт до 9 символов
                    // Eight characters at most, content unchecked.
                    if (settingValue.Length >= 9)
                        return "Значение не может содержать более 8 символов!";
                    break;
                case 27:   //длина Сигнала до 7 символов
                    // Six characters at most, content unchecked.
                    if (settingValue.Length >= 7)
                        return "Значение не может содержать более 6 символов!";
                    break;
                case 28:         //быстрый доступ до 16 каналов
                    // Sixteen characters at most, one per channel. Convert.ToUInt16 with base 2
                    // reads them as binary digits, e.g. "0000000000000101" is 5.
                    if (settingValue.Length >= 17)
                        return "Значение не может содержать более 16 символов!";
                    if (settingValue.Length == 0 || settingValue.Any(c => c != '0' && c != '1'))
                        return "Значение должно состоять из символов 0 и 1!";
                    UInt16 channel = Convert.ToUInt16(settingValue, 2);
                    break;
                case 29:     //серийный номер макс 11 разрядов
                    // The same rule as code 21: ten characters at most and an unsigned 32-bit
                    // integer.
                    if (settingValue.Length >= 11)
                        return "Значение не может содержать более 11 разрядов!";
                    uint ll;
                    if (!uint.TryParse(settingValue, out ll) || (minValue < maxValue && (ll < minValue || ll > maxValue)))
                        return "Введите целое положительное число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    break;
                case 30:     //F1 - Значение с 1-им типом
                    // Codes 30 to 32 allow up to eleven characters, e.g. "1234567,89" for code 31.
                    // They use the same comma-based fraction limits of one, two and three digits.
                    if (settingValue.Length >= 12)
                        return "Значение не может содержать более 5 разрядов!";
                    string[] qw5 = settingValue.Split(',');
                    if (qw5.Length >= 2)
                        if (qw5[1].Length > 1)
                            return "Превышено число знаков после запятой! - " + qw5[1].Length;
                    float f4;
                    if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out f4) || (minValue < maxValue && (f4 < minValue || f4 > maxValue)))
                        return "Введите число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    break;
                case 31:     //F2 - Значение со 2-им типом
                    if (settingValue.Length >= 12)
                        return "Значение не может содержать более 5 разрядов!";
                    string[] qw6 = settingValue.Split(',');
                    if (qw6.Length >= 2)
                        if (qw6[1].Length > 2)
                            return "Превышено число знаков после запятой! - " + qw6[1].Length;
                    float f5;
                    if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out f5) || (minValue < maxValue && (f5 < minValue || f5 > maxValue)))
                        return "Введите число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    break;
                case 32:     //F3 - Значение с 3-им типом
                    if (settingValue.Length >= 12)
                        return "Значение не может содержать более 5 разрядов!";
                    string[] qw7 = settingValue.Split(',');
                    if (qw7.Length >= 2)
                        if (qw7[1].Length > 3)
                            return "Превышено число знаков после запятой! - " + qw7[1].Length;
                    float f6;
                    if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out f6) || (minValue < maxValue && (f6 < minValue || f6 > maxValue)))
                        return "Введите число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    break;
                case 33:     //F4 - Значение с 4-им типом
                    // Five characters at most, with up to four digits after a comma, e.g. "1,234".
                    if (settingValue.Length >= 6)
                        return "Значение не может содержать более 5 разрядов!";
                    string[] qw8 = settingValue.Split(',');
                    if (qw8.Length >= 2)
                        if (qw8[1].Length > 4)
                            return "Превышено число знаков после запятой! - " + qw8[1].Length;
                    float f7;
                    if (!float.TryParse(settingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out f7) || (minValue < maxValue && (f7 < minValue || f7 > maxValue)))
                        return "Введите число в диапазоне:" + minValue.ToString() + "-" + maxValue.ToString();
                    break;
                case 34:         //formatClassic - 2016.03.15  - 10 символов
                    // Exactly ten characters with a point, e.g. "2016.03.15". DateTime.TryParse
                    // with the current culture then decides whether the date exists, so
                    // "2016.02.30" fails.
                    if (settingValue.Length == 10)
                        if (settingValue.Contains("."))
                        {
                            settingValue.Split('.');
                            DateTime dt1;
                            if (!DateTime.TryParse(settingValue, out dt1))
                                return "Введите некорректные значения даты!";
                            break;
                        }
                        else
                            return "Некорректный формат даты! \n Отсутствует разделитель. Образец: 2016.03.15";
                    else
                        return "Некорректный формат даты! \n Отсутствует разделитель. Образец: 2016.03.15";
                case 35:         //hours - 10:20:17  - 8 символов
                    // The trimmed text must be eight characters long and contain a colon, e.g.
                    // "10:20:17". DateTime.TryParse then rejects impossible times such as
                    // "25:00:00".
                    if (settingValue.Trim().Length == 8)
                        if (settingValue.Contains(":"))
                        {
                            settingValue.Split(':');
                            DateTime dt2;
                            if (!DateTime.TryParse(settingValue, out dt2))
                                return "Введите некорректные значения времени!";
                            break;
                        }
                        else
                            return "Некорректный формат времени! \n Отсутствует разделитель. Образец: 10:20:17";
                    else
                        return "Некорректный формат времени! \n Отсутствует разделитель. Образец: 10:20:17";
                case 36:   //Remote Control
                    break;
                case 37:   //Remote Control
                    break;
                default: break;
            }
            // Reached only through break, so every accepted case returns an empty string.
            return string.Empty;
        }
        #endregion
    }
}
