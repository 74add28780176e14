/*
 * Holds one DAN tag: its Name and the descriptive Text written beside it.
 */
using brasavel.ExporterToOIS;

namespace brasavel.ExporterToDAN
{
	public class DANTag
    {
        public string Name { get; set; }
		public string Text { get; set; }
		public DANTag(string name,string text)
		{
			this.Name = name;
			this.Text = text;
		}
    }
}
