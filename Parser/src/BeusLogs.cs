/*
 * Wraps each section reader in logging. Every method logs the section it is about to read, runs
 * the supplied action that reads it and fills the matching property inherited from BeusProp, then
 * logs a summary of what that property now holds. The summary has to come after the invocation
 * because it reports the values the action has just set. Several summaries use the filled property
 * or list without a null check, so the action must leave it assigned, or the method throws after
 * the reading has finished.
 */
using System;
using System.Linq;

using static InfoPortalEX2.LoggerParser;
namespace Parser
{
    public class BeusLogs: BeusProp
    {
        /// <summary>
        /// Logs a total count, then one line for each enumeration with its index, name and number
        /// of values. Enums must be non-null after the action because both Count and the foreach
        /// dereference it.
        /// </summary>
        public void EnumerationsLogs(Action  metodAction)
        {
            Log.Info("Читаю секцию " + XmlTagNames.Tags["ENUMERATION"]);
            metodAction.Invoke();
            Log.Info(string.Format("В секции {0} прочитано {1}", _xmltagName["ENUMERATION"], this?.Enums.Count));
            // Running number for the lines about each enumeration; it starts at 1 and goes up
            // after each use.
            int i = 1;
            foreach (var item in Enums)
            {
                Log.Info(string.Format("В секции {0} - {1} index = {2} name = {3}; прочитано значений(value) = {4}",
                    _xmltagName["ENUMERATION"], i++, item.Index, item.Name, item?.Values.Count));
            }
        }
        public void SettingsBlockLogs(Action metodAction)
        {
            Log.Info("Читаю секцию " + XmlTagNames.Tags["SETTINGS_BLOK"]);
            //1. Читаем блок 
            metodAction.Invoke();
            // Only the object reference is null-conditional here, so a null Settings or a null
            // ValueSettings throws.
            Log.Info(string.Format("В секции {0} прочитано блоков {1}",
                _xmltagName["SETTINGS_BLOK"], this?.Settings.ValueSettings.Count));
        }
        public void SettingChangesBlockLogs(Action metodAction)
        {
            Log.Info("Читаю секцию " + XmlTagNames.Tags["SETTINGS_CHANGES_BLOCK"]);
            //1. Читаем блок 
            metodAction.Invoke();
            // Every member access is null-conditional, so a null SettingsChanges logs empty values
            // instead of throwing.
            Log.Info(string.Format("В секции {0} прочитано type = {1} ",
                _xmltagName["SETTINGS_CHANGES_BLOCK"], SettingsChanges?.Type)
            + string.Format("name = {0} block_position = {1}",
            this?.SettingsChanges?.Name, this?.SettingsChanges?.Position));
        }
        public void MeasureBlockLogs(Action metodAction)
        {
            Log.Info("Читаю секцию " + XmlTagNames.Tags["MEASURE_BLOCK"]);
            //1. Читаем блок 
            metodAction.Invoke();
            // This is true for a null list, an empty list, or a list whose first entry is null. In
            // each case only the no-elements line is logged.
            if (this?.Measures?.FirstOrDefault() == null)
            {
                Log.Info("В секции " + _xmltagName["MEASURE_BLOCK"] + " прочитано, нет элементов");
                return;
            }
            // Only the first measurement block is described, even when several were read, and its
            // Parametrs list must be non-null.
            Log.Info(string.Format("В секции {0} прочитано type = {1} ",
                _xmltagName["MEASURE_BLOCK"], this?.Measures[0]?.Type)
            + string.Format("name = {0} block_position = {1} количество элементов - {2}",
            this?.Measures[0]?.Name, this?.Measures[0]?.Position,
            this?.Measures[0]?.Parametrs.Count));
        }
        public void SystemMessageBlockLogs(Action metodAction)
        {
            Log.Info("Читаю секцию " + XmlTagNames.Tags["SYSTEM_MESSAGE_BLOCK"]);
            //1. Читаем блок 
            metodAction.Invoke();
            // Every access is null-conditional, so a missing system message block logs empty
            // fields.
            Log.Info(string.Format("В секции {0} описание блока системных сообщений Type = {1} ",
                _xmltagName["SYSTEM_MESSAGE_BLOCK"], this?.SystemMessages?.Type)
            + string.Format("name = {0} EnumID = {1} ", this?.SystemMessages?.Name, this?.SystemMessages?.EnumID
            ) + string.Format("Position - {0}", this?.SystemMessages?.Position));
        }

        public void TransientBlockLogs(Action metodAction)
        {
            Log.Info("Читаю секцию " + XmlTagNames.Tags["TRANSIENT_BLOCK"]);
            //1. Читаем блок 
            metodAction.Invoke();
            // A null Transient list logs an empty count instead of throwing.
            Log.Info(string.Format("В секции {0}  = {1} ",
                _xmltagName["TRANSIENT_BLOCK"], this?.Transient?.Count));
        }

        public void StatesBlockLogs(Action metodAction)
        {
            Log.Info("Читаю секцию " + XmlTagNames.Tags["STATES_BLOCK"]);
            //1. Читаем блок 
            metodAction.Invoke();
            // Type, Name, Old and both enum values of the states block are logged null-safely.
            Log.Info(string.Format("В секции {0} Position = {1} ",
                _xmltagName["STATES_BLOCK"], this?.States?.Position)
            + string.Format("Type = {0} Name = {1} ", this?.States?.Type, this?.States?.Name)
            + string.Format("Old = {0} EnumOFF = {1} EnumON = {2}", this?.States?.Old, this?.States?.EnumOFF, this?.States?.EnumON));
        }

        public void MixedBlockLogs(Action metodAction)
        {
            Log.Info("Читаю секцию " + XmlTagNames.Tags["SYSTEM_MESSAGE_BLOCK"]);
            //1. Читаем блок 
            metodAction.Invoke();

            // Here the block count is read from MixedBlocks without a null check, so a null list
            // throws after the action has run.
            Log.Info(string.Format("В секции {0} Position = {1} ",
                _xmltagName["STATES_BLOCK"], this?.States?.Position)
            + string.Format("Type = {0} Name = {1} ", this?.States?.Type, this?.States?.Name)
            + string.Format("Old = {0} EnumOFF = {1} EnumON = {2} количество блоков {3}",
            this?.States?.Old, this?.States?.EnumOFF, this?.States?.EnumON, this.MixedBlocks.Count));
        }
        public void FastTrendBlockLogs(Action metodAction)
        {
            Log.Info("Читаю секцию " + XmlTagNames.Tags["FAST_TRENDS_BLOCK"]);
            //1. Читаем блок 
            metodAction.Invoke();
            // A null FastTrends list logs an empty count.
            Log.Info(string.Format("В секции {0} количество элементов = {1}",
                  _xmltagName["FAST_TRENDS_BLOCK"], this?.FastTrends?.Count)
            );
        }

        public void LaunchesBlockLogs(Action metodAction)
        {
            Log.Info("Читаю секцию " + XmlTagNames.Tags["LAUNCHES_BLOCK"]);
            //1. Читаем блок 
            metodAction.Invoke();
            // A null LaunchesBlocks list logs an empty count; elements are counted, not described.
            Log.Info(string.Format("В секции {0} Блоки Пусковых характеристик количество элементов = {1}",
                  _xmltagName["LAUNCHES_BLOCK"], this?.LaunchesBlocks?.Count)
            );
        }
    }
}
