/*
 * Plain managed record of one bulletin's box, font, colours, schedule, effects and text. It has no
 * layout attributes, so its strings and Color values stay managed objects.
 */
using System.Drawing;

namespace LedshowYQ
{
    public struct Bulletin_Info
    {
        public int id;
        public int x;
        public int y;
        public int w;
        public int h;
        public string bulletinname;
        public string fontname;
        public int fontsize;
        public Color fontcolor;
        public Color bgcolor;
        public bool coverflag;
        public bool powerdownprotection;
        public int playtime;
        /// <summary>
        /// The start and stop dates and the three on/off time pairs are kept as strings, and
        /// nothing here checks their format.
        /// </summary>
        public string startdate;
        public string stopdate;
        public string ontime1;
        public string offtime1;
        public string ontime2;
        public string offtime2;
        public string ontime3;
        public string offtime3;
        public int display_effects;
        public int display_speed;
        public int clear_effects;
        public int clear_speed;
        public int pixel_speed;
        public string context;
    }
}
