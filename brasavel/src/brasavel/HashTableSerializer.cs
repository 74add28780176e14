/*
 * Writes a Hashtable to a file with BinaryFormatter and reads one back. The write path overwrites
 * any existing file and lets exceptions reach the caller. The read path logs failures through
 * LoggerIC and returns null instead of throwing. Reading goes through the nested
 * ConfigsFileBinder, so a file that names a type outside its list is rejected during
 * deserialization.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using brasavel;

namespace brasavel
{
    public static class HashTableSerializer
    {
        public static void BinaryFormatterSerialize(Hashtable hashTable, string fileName)
        {
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            // FileMode.Create truncates an existing file first, so a Serialize call that throws
            // can leave the file empty or partly written.
            using (FileStream fileStream = new FileStream(fileName, FileMode.Create))
            {
                try
                {
                    binaryFormatter.Serialize(fileStream, hashTable);
                }
                finally { fileStream.Close(); }
            }
        }

        public static Hashtable BinaryFormatterDeserialize(string fileName)
        {
            // Stays null on every failure path, so callers must check the result for null.
            Hashtable hashTable = null;
            try
            {
                FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                try
                {
                    BinaryFormatter binaryFormatter = new BinaryFormatter { Binder = new ConfigsFileBinder() };
                    // If the root object is an allowed type other than Hashtable, such as a
                    // string, the cast throws InvalidCastException. That is not a
                    // SerializationException, so it reaches the outer catch after the stream is
                    // closed.
                    hashTable = (Hashtable)binaryFormatter.Deserialize(fileStream);
                }
                catch (SerializationException)
                {
                    LoggerIC.Log.Info("Не удалось данные из файла " + fileName);
                }
                finally { fileStream.Close(); }
            }
            catch (Exception ex) {
                LoggerIC.Log.Info("Ошибка чтения файла " + fileName + ": " + ex.Message);
                return hashTable;
            }
            return hashTable;
        }

        /// <summary>
        /// Lets the reader build only the types that the files written here hold: a table of
        /// configuration names with filter lists, row colours or visible columns. Any other type
        /// refuses the file.
        /// </summary>
        class ConfigsFileBinder : SerializationBinder
        {
            static readonly Type[] allowedTypes = { typeof(Hashtable), typeof(string), typeof(System.Collections.Generic.List<string>), typeof(System.Collections.Generic.List<string[]>), typeof(FilterButtonsControl.FilterInfo), typeof(System.Collections.Generic.List<FilterButtonsControl.FilterInfo>), typeof(ColoringRows.ColorRows), typeof(System.Drawing.Color) };

            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName);
                // Type.GetType returns null for a name it cannot resolve, and the list contains no
                // null, so unresolvable types are refused as well.
                if (Array.IndexOf(allowedTypes, type) < 0) throw new SerializationException(typeName);
                return type;
            }
        }
    }
}
