/*
 * A plain data holder for one fast-trend entry, with settable properties and no behaviour.
 */
namespace Parser
{
    public class FastTrend
    {
        public string Name { get; set; }
        public int SectionPosition { get; set; }
        public int Kf_Reg { get; set; }
        public double ZoomKf { get; set; }
        public string RMS { get; set; }
    }
}
