/*
 * One entry of an enumeration: a name, an index and a display color that starts as opaque black.
 */
using System.Drawing;


namespace Parser
{
    public class ValueEnum
    {

        private string name = "";
        private Color color = Color.FromArgb(255,0,0,0);
        private int index = 0;



        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// The setter forces alpha to 255 and keeps the RGB channels, so an incoming color of (A=0,
        /// R=10, G=20, B=30) is stored as (255, 10, 20, 30).
        /// </summary>
        public Color Color
        {
            get { return color; }
            set 
            { 
                color = value;
                color = Color.FromArgb(255, color);
            }
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }
    }
}
