/*
 * Lists the fixed set of DAN channel tags and reports which of them a caller did not find. Each
 * tag is a static DANTag built from a code and a description, and DanTagsArray gathers all 42 of
 * them in a fixed order. Both lookup methods walk that array and test each tag's Name against the
 * caller's list of found names. They return the missing tags in array order, one method as names
 * and the other as the DANTag entries themselves. The class keeps no per-call state, so the
 * methods can be called in any order and any number of times.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Список тегов подготавливающий данные для сохранения в dan формат
/// </summary>
namespace brasavel.ExporterToDAN
{
    public class DANTags
    {

        /// <summary>
        /// Returns the Name of every tag in DanTagsArray that is absent from foundXMLTags, in array
        /// order. The match is an exact, case-sensitive string comparison, so "timd" does not count
        /// as TIMD. An empty list yields all 42 names, duplicates in the list change nothing, and a
        /// null list throws on the first Contains call. Each Contains scans the whole list, so one
        /// call costs 42 list scans.
        /// </summary>
        public static List<string> GetNotFoundXMLTagsAsString(List<string> foundXMLTags)
        {

            List<string> danTags = new List<string>();

            for (int i = 0; i < DanTagsArray.Length; i++)
            {
                DANTag tag = DanTagsArray[i];
                if (!foundXMLTags.Contains(tag.Name))
                {
                    danTags.Add(tag.Name);
                }
                
            }

            return danTags;
        }

        /// <summary>
        /// Applies the same filter as GetNotFoundXMLTagsAsString but returns the DANTag entries.
        /// For example, if foundXMLTags holds only TIMD and PNAG, the result starts with PNA1 and
        /// holds the other 40 tags in array order.
        /// </summary>
        public static List<DANTag> GetNotFoundXMLTagsAsDANTag(List<string> foundXMLTags)
        {

            List<DANTag> danTags = new List<DANTag>();

            for (int i = 0; i < DanTagsArray.Length; i++)
            {
                DANTag tag = DanTagsArray[i];
                if (!foundXMLTags.Contains(tag.Name))
                {
                    danTags.Add(tag);
                }

            }

            return danTags;
        }

        /// <summary>
        /// Static fields are initialized in textual order, so every tag must be declared above
        /// DanTagsArray. A tag declared below it would still be null when the array is built.
        /// </summary>
        public static DANTag TIMD = new DANTag(@"TIMD", @"Время с начала процесса контроля, 0.1 сек");
        public static DANTag PNAG = new DANTag(@"PNAG", @"Давление нагнетания на устье скважины, Атм");
        public static DANTag PNA1 = new DANTag(@"PNA1", @"Давление на насосе 1, Атм");
        public static DANTag RASI = new DANTag(@"RASI", @"Расход жидкости, л/с");
        public static DANTag RAS1 = new DANTag(@"RAS1", @"Расход для контроля плотномера, л/с");
        public static DANTag PLOI = new DANTag(@"PLOI", @"Плотность (удельный вес) жидкости, кг/м3");
        public static DANTag PLO1 = new DANTag(@"PLO1", @"Средняя плотность раствора, кг/м3");
        public static DANTag PLO2 = new DANTag(@"PLO2", @"Плотность раствора на входе в осреднитель, кг/м3");
        public static DANTag PLO3 = new DANTag(@"PLO3", @"Плотность раствора на манифольде, кг/м3");
        public static DANTag TMPI = new DANTag(@"TMPI", @"Температура раствора, °С");
        public static DANTag TMP1 = new DANTag(@"TMP1", @"Средняя температура раствора, °С");
        public static DANTag TMP3 = new DANTag(@"TMP3", @"Средняя температура раствора в пробочнике, °С");
        public static DANTag TMP4 = new DANTag(@"TMP4", @"Температура раствора в линии 1, °С");
        public static DANTag TMP5 = new DANTag(@"TMP5", @"Температура раствора в линии 2, °С");
        public static DANTag WYAI = new DANTag(@"WYAI", @"Вязкость раствора, сек");
        public static DANTag KMAS = new DANTag(@"KMAS", @"Водо-смесевое отношение, усл.");
        public static DANTag PARA = new DANTag(@"PARA", @"Растекаемость, см");
        public static DANTag VKOP = new DANTag(@"VKOP", @"Закачанный в скважину суммарный объем, м3");
        public static DANTag VKO2 = new DANTag(@"VKO2", @"Объем раствора через дополнительный датчик, м3");
        public static DANTag VMAS = new DANTag(@"VMAS", @"Объем цемента-гельцемента, м3");
        public static DANTag VPRO = new DANTag(@"VPRO", @"Объем продавки, м3");
        public static DANTag MASS = new DANTag(@"MASS", @"Суммарная масса цемента, закачанная в скважину, т");
        public static DANTag BUR1 = new DANTag(@"BUR1", @"Уровень жидкости в осреднителе, м");
        public static DANTag BUR4 = new DANTag(@"BUR4", @"Уровень жидкости в Баке линии 1, м");
        public static DANTag BUR5 = new DANTag(@"BUR5", @"Уровень жидкости в Баке линии 2, м");
        public static DANTag VOB1 = new DANTag(@"VOB1", @"Объем жидкости в осреднителе, м3");
        public static DANTag VOB4 = new DANTag(@"VOB4", @"Объем жидкости из Баке линии 1, м3");
        public static DANTag VOB5 = new DANTag(@"VOB5", @"Объем жидкости из Баке линии 2, м3");
        public static DANTag VOLB = new DANTag(@"VOLB", @"Откачанный из баков объем, м3");
        public static DANTag RASB = new DANTag(@"RASB", @"Расход жидкости по уровню в баках, л/с");
        public static DANTag RAD1 = new DANTag(@"RAD1", @"Расход из Бака линии 1, л/с");
        public static DANTag RAD2 = new DANTag(@"RAD2", @"Расход из Бака линии 2, л/с");
        public static DANTag RASR = new DANTag(@"RASR", @"Расход жидкости по РГР, л/с");
        public static DANTag VASR = new DANTag(@"VASR", @"Объем через РГР, м3");
        public static DANTag PNAP = new DANTag(@"PNAP", @"Давление на пробочнике, Атм");
        public static DANTag RASP = new DANTag(@"RASP", @"Расход жидкости из пробочника, л/с");
        public static DANTag VOLP = new DANTag(@"VOLP", @"Ушедший из пробочника объем (по силомеру), м3");
        public static DANTag VSTE = new DANTag(@"VSTE", @"Объем за этап, м3");
        public static DANTag RS_1 = new DANTag(@"RS_1", @"Расчет по 1-й формуле пользователя, усл.");
        public static DANTag RS_2 = new DANTag(@"RS_2", @"Н-100 (силомер), усл.");
        public static DANTag REMW = new DANTag(@"REMW", @"Расход по Турбиному датчику, л/с");
        public static DANTag VAS3 = new DANTag(@"VAS3", @"Объем р-ра по турбинному расходомеру, м3");

        /// <summary>
        /// This array sets the order of the lists that both lookup methods return. A tag declared
        /// as a field but left out of this array is never reported as missing.
        /// </summary>
        public static DANTag[] DanTagsArray = new DANTag[]
        {   
            TIMD,	
            PNAG,	
            PNA1,	
            RASI,	
            RAS1,	
            PLOI,	
            PLO1,	
            PLO2,	
            PLO3,	
            TMPI,	
            TMP1,	
            TMP3,	
            TMP4,	
            TMP5,	
            WYAI,	
            KMAS,	
            PARA,	
            VKOP,	
            VKO2,	
            VMAS,	
            VPRO,	
            MASS,	
            BUR1,	
            BUR4,	
            BUR5,	
            VOB1,	
            VOB4,	
            VOB5,	
            VOLB,	
            RASB,	
            RAD1,	
            RAD2,	
            RASR,	
            VASR,	
            PNAP,	
            RASP,	
            VOLP,	
            VSTE,	
            RS_1,	
            RS_2,	
            REMW,	
            VAS3,
        };


    }

    
}
