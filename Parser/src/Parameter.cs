/*
 * A data holder for one parameter inside a block: its name, priority, format and enumeration IDs,
 * unit text, a trend flag, its position within the block and two tag strings. No validation is
 * done, and every field starts at 0, false or an empty string.
 */
namespace Parser
{
    public class Parameter
    {
        private int priority = 0;
        private string name = "";
        /// <summary>
        /// Format and EnumID are numeric IDs stored exactly as given; nothing here checks that the
        /// referenced format or enumeration exists.
        /// </summary>
        private int format_id = 0;
        private int enum_id = 0;
        private string dimension = "";
        private bool trend = false;
        private int position = 0;
        private string oisTag = "";
        private string danTag = "";

        public int Priority
        {
            get { return priority; }
            set { priority = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public int Format
        {
            get { return format_id; }
            set { format_id = value; }
        }
        public int EnumID
        {
            get { return enum_id; }
            set { enum_id = value; }
        }
        public string Dimension
        {
            get { return dimension; }
            set { dimension = value; }
        }
        public bool Trend
        {
            get { return trend; }
            set { trend = value; }
        }
        public int Position
        {
            get { return position; }
            set { position = value; }
        }
        public string OisTag
        {
            get { return oisTag; }
            set { oisTag = value; }
        }
        public string DanTag
        {
            get { return danTag; }
            set { danTag = value; }
        }
    }
}
