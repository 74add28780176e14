/*
 * Holds the XML element and attribute names used by the OIS export, plus the fixed list of per-row
 * value tags, and works out which of those value tags a set of grid columns lacks.
 */
using System.Collections.Generic;
using System.Linq;

namespace brasavel.ExporterToOIS
{
    /// <summary>
    /// Класс, содержащий XML теги в экспортируемых файлах формата ОИС
    /// </summary>
    public class OISTags
    {
        /// <summary>
        /// Метод, возвращающий список не найденных тегов
        /// </summary>
        /// <param name="foundXMLTags"></param>
        /// <returns></returns>
        public static List<string> GetNotFoundXMLTags(List<string> foundXMLTags)
        {
            // Keeps the order of xmlValuesTags and matches exact, case-sensitive strings; an empty
            // input returns all 16 tags.
            return xmlValuesTags.Where(tag => foundXMLTags.Contains(tag) == false).ToList();
        }

        /// <summary>
        /// The fields are public and writable, so changing one alters the names used by every later
        /// export in the process.
        /// </summary>
        public static string Data = "data";
        public static string Object = "object";
        public static string Well = "well";
        public static string Area = "area";
        public static string Cluster = "cluster";
        public static string Field = "field";
        public static string Date = "date";

        public static string I_Pump = "iPump";
        public static string R_Pump = "rPump";
        public static string Td_Pump = "tdPump";
        public static string TIn_Pump = "tInPump";
        public static string UV_Pump = "uvPump";
        public static string PIn_Pump = "pInPump";
        public static string IaIn_Pump = "iaInPump";
        public static string IbIn_Pump = "ibInPump";
        public static string IcIn_Pump = "icInPump";
        public static string UabIn_Pump = "uabInPump";
        public static string UbcIn_Pump = "ubcInPump";
        public static string UcaIn_Pump = "ucaInPump";
        public static string ZIn_Pump = "zInPump";
        public static string VxIn_Pump = "vxInPump";
        public static string VyIn_Pump = "vyInPump";
        public static string A1In_Pump = "a1InPump";
        public static string A2In_Pump = "a2InPump";

        /// <summary>
        /// Static initialisers run in textual order, so this array must stay after the string
        /// fields it reads, or its entries would be null. uvPump is not listed, so it is never
        /// added as a missing tag.
        /// </summary>
        private readonly static string[] xmlValuesTags =
            {
        I_Pump,
        R_Pump,
        Td_Pump,
        TIn_Pump,
        PIn_Pump,
        IaIn_Pump,
        IbIn_Pump,
        IcIn_Pump,
        UabIn_Pump,
        UbcIn_Pump,
        UcaIn_Pump,
        ZIn_Pump,
        VxIn_Pump,
        VyIn_Pump,
        A1In_Pump,
        A2In_Pump
        };


    };


}
