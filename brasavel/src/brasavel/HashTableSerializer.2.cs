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
            Hashtable hashTable = null;
            try
            {
                FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                try
                {
                    // получаем из потока объект
                    BinaryFormatter bFormatter = new BinaryFormatter();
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
    }
}
