/*
 * Two static parsers split a setting-change line into a name, an old value and a new value, and
 * return a SettOldNewValue. They differ only in how the name and the value text end.
 */
using System;

namespace brasavel.HelperClasses
{
    public class TextOperations
    {
        /// <summary>
        /// для получения устаревших значений параметров (некоторые тепловычислители моделей Орион, Компакт, Deltalog)
        /// </summary>
        /// <param name="settingChanges"></param>
        /// <returns></returns>
        public static SettOldNewValue GetSettChangesAsNameOldNew_Orion(string settingChanges)
        {
            // The name runs from the first double quote to the next comma, or to the next quote if
            // there is no comma. The values run from the following quote to the end of the line
            // and are split on ">>". For "Rate," 5 >> 7 this gives Rate, 5 and 7.
            int indexSettNameStart = settingChanges.IndexOf('"', 0);
            int indexSettNameEnd = settingChanges.IndexOf(',', indexSettNameStart + 1);
            if (indexSettNameEnd == -1) indexSettNameEnd = settingChanges.IndexOf('"', indexSettNameStart + 1);

            string sName = settingChanges.Substring(indexSettNameStart, indexSettNameEnd - indexSettNameStart).Trim('"', ' ', '.', ',');


            int indexValuesStart = settingChanges.IndexOf('"', indexSettNameEnd);
            string strValuesChanges = settingChanges.Substring(indexValuesStart + 1, settingChanges.Length - 1 - indexValuesStart).Trim(' ');

            string[] valuesSplit = strValuesChanges.Split(new string[] { ">>" }, StringSplitOptions.RemoveEmptyEntries);

            // Fewer than two ">>" pieces throw IndexOutOfRangeException.
            return new SettOldNewValue(sName, valuesSplit[0].Trim(), valuesSplit[1].Trim());
        }

        /// <summary>
        /// для получения текущих значений параметров
        /// </summary>
        /// <param name="settingChanges"></param>
        /// <returns></returns>
        public static SettOldNewValue GetSettChangesAsNameOldNew_Ixnomex(string settingChanges)
        {
            int indexSettNameStart = settingChanges.IndexOf('"', 0);
            int indexSettNameEnd = settingChanges.IndexOf(',', indexSettNameStart + 1);

            string sName = settingChanges.Substring(indexSettNameStart, indexSettNameEnd - indexSettNameStart).Trim('"', ' ', '.', ',');

            int indexValuesStart = settingChanges.IndexOf('"', indexSettNameEnd);
            // Here the name must end at a comma. The values stop at the first '(' after it, and
            // spaces and parentheses are trimmed. For "Rate," 5 >> 7 (unit) this gives Rate, 5 and
            // 7.
            int indexValuesEnd = settingChanges.IndexOf('(', indexSettNameEnd);
            string strValuesChanges = settingChanges.Substring(indexValuesStart + 1, indexValuesEnd - indexValuesStart).Trim(' ', ')', '(');

            string[] valuesSplit = strValuesChanges.Split(new string[]{ ">>" }, StringSplitOptions.RemoveEmptyEntries);

            return new SettOldNewValue(sName, valuesSplit[0].Trim(), valuesSplit[1].Trim());
        }
    }
}
