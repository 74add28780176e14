/*
 * Writes a Hashtable to a file with BinaryFormatter and reads it back, limiting the types the
 * reader may build through a nested binder. Writing overwrites the file. Reading returns null
 * instead of throwing when the file cannot be opened or its contents cannot be read back.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace brasavel
{
    public static class HashTableSerializer
    {      
        public static void BinaryFormatterSerialize(Hashtable hashTable, string fileName)
        {
            // FileMode.Create replaces any existing file. The stream is closed in finally even
            // when serialization throws, and that exception still reaches the caller.
            FileStream stream = new FileStream(fileName, FileMode.Create);
            BinaryFormatter bFormatter = new BinaryFormatter();
            try
            {
                bFormatter.Serialize(stream, hashTable);
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                throw;
            }
            finally
            {
                stream.Close();
            }
        }

        public static Hashtable BinaryFormatterDeserialize(string fileName)
        {
            // Stays null unless deserialization succeeds, which is what callers get for a missing
            // file, a failed open or a refused type.
            Hashtable hashTable = null;
            try
            {
                FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                try
                {
                    // получаем из потока объект
                    BinaryFormatter bFormatter = new BinaryFormatter { Binder = new ConfigsFileBinder() };
                    hashTable = (Hashtable)bFormatter.Deserialize(stream);
                }
                catch (System.Runtime.Serialization.SerializationException)
                {
                }
                finally
                {
                    stream.Close();
                }
            }
            catch (Exception)
            {
                return hashTable;
            }

            return hashTable;
        }

        /// <summary>
        /// Lets the reader build only the types that the files written here hold: a table of
        /// configuration names with filter lists, row colours or visible columns. Any other type
        /// refuses the file.
        /// </summary>
        class ConfigsFileBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Types are matched by exact Type, so each generic list is listed with its own element
            /// type.
            /// </summary>
            static readonly Type[] allowedTypes = { typeof(Hashtable), typeof(string), typeof(System.Collections.Generic.List<string>), typeof(System.Collections.Generic.List<string[]>), typeof(FilterButtonsControl.FilterInfo), typeof(System.Collections.Generic.List<FilterButtonsControl.FilterInfo>), typeof(ColoringRows.ColorRows), typeof(System.Drawing.Color) };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Type.GetType returns null for a name it cannot resolve. Array.IndexOf then gives
                // -1, so unknown types are refused too.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (Array.IndexOf(allowedTypes, type) < 0) throw new System.Runtime.Serialization.SerializationException(typeName);
                return type;
            }
        }
    }
}
