/*
 * Serializable data holder for one program's settings: background, play mode and timing, aging and
 * period windows, weekday flags, size and an untyped Items list. Besides the constructor it has no
 * logic, so every string except those set by callers starts null, and numbers and flags start at
 * zero or false.
 */
using System;
using System.Collections.Generic;
using Alrerel.Xml;

namespace LedshowYQ2018.Model
{
    [Serializable]
    public class ProgramInfo
    {
        
        public string bg_color { get; set; }
        public string bg_pic { get; set; }

        public string DeviceType { get; set; }

        public int is_checked { get; set; }
        public int locked { get; set; }
        public string name { get; set; }
        public int order { get; set; }
        public string path { get; set; }
        public int play_mode { get; set; }
        public int play_second { get; set; }

        public int play_time { get; set; }
        public string play_aging { get; set; }
        public string aging_start_time { get; set; }
        public string aging_stop_time { get; set; }
        public string play_peroid { get; set; }
        public string period_ontime { get; set; }
        public string period_offtime { get; set; }
        public int priority { get; set; }
        public int time { get; set; }
        public string unique_identifier { get; set; }
        public string week_enable { get; set; }

        /// <summary>
        /// play_week sits beside seven separate weekday booleans, and the class does not keep them
        /// in step.
        /// </summary>
        public int play_week { get; set; }
        public bool week_monday { get; set; }
        public bool week_tuesday { get; set; }
        public bool week_wednesday { get; set; }
        public bool week_thursday { get; set; }
        public bool week_friday { get; set; }
        public bool week_saturday { get; set; }
        public bool week_sunday { get; set; }

        public bool program_changed { get; set; }
        public bool program_share { get; set; }
        public bool bgmusic_enable { get; set; }

        public int h { get; set; }

        /// <summary>
        /// Items is typed as Object, so any content can be stored and readers must cast each entry.
        /// </summary>
        public System.Collections.Generic.List<Object> Items { get; set; }
        public int level { get; set; }
        public string version { get; set; }
        public int w
        {
            get;
            set;
        }
        public string wild_card
        {
            get;
            set;
        }

        public ProgramInfo()
        {
            // Only Items is set up here, so callers can add to it without a null check, though its
            // public setter can still replace it.
            Items = new System.Collections.Generic.List<Object>();
        }

    }
}
