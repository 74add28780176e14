using System;
using System.Collections.Generic;

namespace brasavel.HelperClasses
{
    /// <summary>
    /// Определения класса файлов - Lorvorix (*.arh; *.ust), Einec (*.earh; *.set), Компакт-Эксперт (*.ehf; *.esf),  Deltalog (*.ohf; *.osf)
    /// </summary>
    public class ArhiveExtensions
    {
        public ArhiveExtensions()
        {

        }
        /// <summary>
        /// Полный список всех поддерживаемых расширений файлов
        /// </summary>
        public static List<String> AllArhiveFileExtensions = new List<string>() { ".ARH", ".arh", ".EARH", ".earh", ".UST", ".ust",
                                                                                            ".EHF", ".ehf", ".ESF", ".esf", ".OHF", ".ohf", ".OSF", ".osf", ".SET", ".set", };
        /// <summary>
        /// Тепловычислители
        /// </summary>
        public static List<String> IxnomexArhiveFileExtensions = new List<string>() { ".ARH", ".arh", ".EARH", ".earh", ".SET", ".set", ".UST", ".ust" };

        /// <summary>
        /// Одноканалки
        /// </summary>
        public static List<String> OrionArhiveFileExtensions = new List<string>() { ".OHF", ".ohf", ".OSF", ".osf", ".EHF", ".ehf", ".ESF", ".esf" };
    }
}
