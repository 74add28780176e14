/*
 * Holds the fixed catalogue of DAN channel codes, each paired with a Russian description and unit,
 * and reports which codes are missing from a set found elsewhere. The constructor fills the
 * catalogue once, and the lookup method compares it against a caller-supplied list of found names.
 */
using System.Collections.Generic;
using System.Linq;

namespace brasavel.ExporterToDAN
{
  /// <summary>
  /// Класс DAN тегов
  /// </summary>
  public class DANTags
  {
    #region Var
    #endregion

    #region Prop
    /// <summary>
    /// Список парамтеров DAN
    /// </summary>
    public List<DANTag> DanTagsList { get; set; }
    #endregion

    #region Costructors
    public DANTags()
    {
      // The catalogue holds 42 entries, and their order here is the order in which missing names
      // are reported by GetNotFoundXMLTagsAsString.
      this.DanTagsList = new List<DANTag>()
      {
        new DANTag("TIMD", "Время с начала процесса контроля, 0.1 сек"),
        new DANTag("PNAG", "Давление нагнетания на устье скважины, Атм"),
        new DANTag("PNA1", "Давление на насосе 1, Атм"),
        new DANTag("RASI", "Расход жидкости, л/с"),
        new DANTag("RAS1", "Расход для контроля плотномера, л/с"),
        new DANTag("PLOI", "Плотность (удельный вес) жидкости, кг/м3"),
        new DANTag("PLO1", "Средняя плотность раствора, кг/м3"),
        new DANTag("PLO2", "Плотность раствора на входе в осреднитель, кг/м3"),
        new DANTag("PLO3", "Плотность раствора на манифольде, кг/м3"),
        new DANTag("TMPI", "Температура раствора, °С"),
        new DANTag("TMP1", "Средняя температура раствора, °С"),
        new DANTag("TMP3", "Средняя температура раствора в пробочнике, °С"),
        new DANTag("TMP4", "Температура раствора в линии 1, °С"),
        new DANTag("TMP5", "Температура раствора в линии 2, °С"),
        new DANTag("WYAI", "Вязкость раствора, сек"),
        new DANTag("KMAS", "Водо-смесевое отношение, усл."),
        new DANTag("PARA", "Растекаемость, см"),
        new DANTag("VKOP", "Закачанный в скважину суммарный объем, м3"),
        new DANTag("VKO2", "Объем раствора через дополнительный датчик, м3"),
        new DANTag("VMAS", "Объем цемента-гельцемента, м3"),
        new DANTag("VPRO", "Объем продавки, м3"),
        new DANTag("MASS", "Суммарная масса цемента, закачанная в скважину, т"),
        new DANTag("BUR1", "Уровень жидкости в осреднителе, м"),
        new DANTag("BUR4", "Уровень жидкости в Баке линии 1, м"),
        new DANTag("BUR5", "Уровень жидкости в Баке линии 2, м"),
        new DANTag("VOB1", "Объем жидкости в осреднителе, м3"),
        new DANTag("VOB4", "Объем жидкости из Баке линии 1, м3"),
        new DANTag("VOB5", "Объем жидкости из Баке линии 2, м3"),
        new DANTag("VOLB", "Откачанный из баков объем, м3"),
        new DANTag("RASB", "Расход жидкости по уровню в баках, л/с"),
        new DANTag("RAD1", "Расход из Бака линии 1, л/с"),
        new DANTag("RAD2", "Расход из Бака линии 2, л/с"),
        new DANTag("RASR", "Расход жидкости по РГР, л/с"),
        new DANTag("VASR", "Объем через РГР, м3"),
        new DANTag("PNAP", "Давление на пробочнике, Атм"),
        new DANTag("RASP", "Расход жидкости из пробочника, л/с"),
        new DANTag("VOLP", "Ушедший из пробочника объем (по силомеру), м3"),
        new DANTag("VSTE", "Объем за этап, м3"),
        new DANTag("RS_1", "Расчет по 1-й формуле пользователя, усл."),
        new DANTag("RS_2", "Н-100 (силомер), усл."),
        new DANTag("REMW", "Расход по Турбиному датчику, л/с"),
        new DANTag("VAS3", "Объем р-ра по турбинному расходомеру, м3")
      };
    }
    #endregion

    #region Methods
    /// <summary> 
    /// Возвращает список строк тегов, которые невозможно найти в XML представлении  
    /// </summary> 
    public List<string> GetNotFoundXMLTagsAsString(List<string> foundXMLTags)
    {
      // Loading the found names into a HashSet makes each membership test constant time instead of
      // a scan of the list. Duplicates in the input collapse harmlessly, and the match is exact
      // and case-sensitive, so "timd" does not satisfy "TIMD".
      HashSet<string> foundTagsSet = new HashSet<string>(foundXMLTags);
      // The result follows catalogue order, not input order. For example, given only "PNAG" and
      // "TIMD", the result begins "PNA1", "RASI", and so on, and holds the 40 remaining codes.
      return DanTagsList
          .Where(danTag => !foundTagsSet.Contains(danTag.Name))
          .Select(danTag => danTag.Name)
          .ToList();
    }
    #endregion
  }
}
