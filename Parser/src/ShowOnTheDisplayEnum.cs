namespace Parser
{
    /// <summary>
    /// Элемент enum секции ShowOnTheDisplay: подписи месторождения, куста и скважины для
    /// группы, индекс которой указан в idd/field_ShowOnTheDisplay.
    /// </summary>
    public class ShowOnTheDisplayEnum
    {
        public string Index { get; set; }
        public string FieldNumber { get; set; }
        public string NodeNumber { get; set; }
        public string HoleNumber { get; set; }
        public string SUSerialNumber { get; set; }
    }
}
