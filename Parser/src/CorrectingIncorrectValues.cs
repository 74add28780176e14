namespace Parser
{
    /// <summary>
    /// Одна запись секции correcting_incorrect_values: если тип ЦПЧ (cpch_type_hex) и значение
    /// совпадают с if_cpch_Type и if_cpch, значение заменяется на then_cpch и делится на divide_Kt.
    /// </summary>
    public class CorrectingIncorrectValues
    {
        public string if_cpch_Type { get; set; }
        public string if_cpch { get; set; }
        public int then_cpch { get; set; }
        public double divide_Kt { get; set; }
    }
}
