using System;
using System.Collections.Generic;

namespace Settings
{
    /// <summary>
    /// Библиотека реализует доступ к настройкам программы: папки с конфигурационными xml файлами
    /// (первая всегда Configs рядом с программой) и последняя открытая папка. Хранится в
    /// application.cfg через BinaryFormatter (ImageTools.SerializeConfig / DeserializeConfig).
    /// </summary>
    [Serializable]
    public class Setting
    {
        public List<string> FoldersXML { get; set; } = new List<string>();

        public string LastPath { get; set; }
    }
}
