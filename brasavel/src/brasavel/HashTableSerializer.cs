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
            Hashtable hashTable = null;
            try
            {
                FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                try
                {
                    BinaryFormatter binaryFormatter = new BinaryFormatter();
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
    }
}
