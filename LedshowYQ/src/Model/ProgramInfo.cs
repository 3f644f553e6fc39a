/*
 * Holds one program's settings as a serializable record: colours and background picture, name,
 * path and order, play mode and durations, aging and period windows kept as strings, priority,
 * weekday flags, change, share and music flags, border settings, size values and a list of content
 * items. Every property is a plain get/set over a private field, with no parsing, range check or
 * cross-field rule, so callers decide the formats and keep related fields consistent. Only the
 * constructor does any work: it creates an empty Items list, so a new instance never starts with a
 * null list.
 */
using System;
using System.Collections.Generic;

namespace LedshowYQ.Model
{
    /// <summary>
    /// With [Serializable], serializers that honour this attribute, such as BinaryFormatter, write
    /// the private fields below by name, so renaming or retyping a field changes the stored shape
    /// and older data stops mapping onto it.
    /// </summary>
    [Serializable]
    public class ProgramInfo
    {
        #region fields
        /// <summary>
        /// Until they are set, the string fields are null, the int fields are 0 and the bool fields
        /// are false; nothing here fills in other defaults.
        /// </summary>
        private string _bgColor;
        private string _bgPic;
        private string _deviceType;
        /// <summary>
        /// _isChecked and _locked are ints rather than bools, so any int is accepted, not only 0
        /// and 1.
        /// </summary>
        private int _isChecked;
        private int _locked;
        private string _name;
        private int _order;
        private string _path;
        private int _playMode;
        private int _playSecond;
        private int _playTime;
        /// <summary>
        /// The aging and period start and stop times are raw strings; nothing here parses them or
        /// checks that a start comes before its stop.
        /// </summary>
        private string _playAging;
        private string _agingStartTime;
        private string _agingStopTime;
        private string _playPeroid;
        private string _periodOntime;
        private string _periodOfftime;
        private int _priority;
        private int _time;
        private string _uniqueIdentifier;
        private string _weekEnable;
        /// <summary>
        /// _playWeek is stored alongside the seven weekday flags, and no code here derives one from
        /// the other, so setting week_monday leaves play_week unchanged.
        /// </summary>
        private int _playWeek;
        private bool _weekMonday;
        private bool _weekTuesday;
        private bool _weekWednesday;
        private bool _weekThursday;
        private bool _weekFriday;
        private bool _weekSaturday;
        private bool _weekSunday;
        /// <summary>
        /// These flags are only stored; changing any other property does not set _programChanged.
        /// </summary>
        private bool _programChanged;
        private bool _programShare;
        private bool _bgmusicEnable;
        private int _broderEnable;
        private string _broderKey;
        private int _h;
        /// <summary>
        /// Typed as List&lt;object&gt;, so any kind of item can be added, and elements are not
        /// type-checked when they are stored or read.
        /// </summary>
        private List<object> _items;
        private int _level;
        private string _version;
        private int _w;
        private string _wildCard;
        #endregion

        #region properties

        /// <summary>
        /// Returns the colour string exactly as assigned; its format is not checked.
        /// </summary>
        public string bg_color
        {
            get
            {
                return _bgColor;
            }
            set
            {
                _bgColor = value;
            }
        }

        public string bg_pic
        {
            get
            {
                return _bgPic;
            }
            set
            {
                _bgPic = value;
            }
        }

        /// <summary>
        /// Unlike the other properties this one is PascalCase, but it is still a plain string with
        /// no validation.
        /// </summary>
        public string DeviceType
        {
            get
            {
                return _deviceType;
            }
            set
            {
                _deviceType = value;
            }
        }

        public int is_checked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                _isChecked = value;
            }
        }

        public int locked
        {
            get
            {
                return _locked;
            }
            set
            {
                _locked = value;
            }
        }

        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public int order
        {
            get
            {
                return _order;
            }
            set
            {
                _order = value;
            }
        }

        public string path
        {
            get
            {
                return _path;
            }
            set
            {
                _path = value;
            }
        }

        /// <summary>
        /// Any int is accepted here; the meaning of each play_mode value is decided by the code
        /// that reads it.
        /// </summary>
        public int play_mode
        {
            get
            {
                return _playMode;
            }
            set
            {
                _playMode = value;
            }
        }

        /// <summary>
        /// play_second, play_time and time are three independent ints, and none of them is computed
        /// from another.
        /// </summary>
        public int play_second
        {
            get
            {
                return _playSecond;
            }
            set
            {
                _playSecond = value;
            }
        }

        public int play_time
        {
            get
            {
                return _playTime;
            }
            set
            {
                _playTime = value;
            }
        }

        public string play_aging
        {
            get
            {
                return _playAging;
            }
            set
            {
                _playAging = value;
            }
        }

        /// <summary>
        /// Returns the string as assigned, or null until it is set, with no time parsing.
        /// </summary>
        public string aging_start_time
        {
            get
            {
                return _agingStartTime;
            }
            set
            {
                _agingStartTime = value;
            }
        }

        public string aging_stop_time
        {
            get
            {
                return _agingStopTime;
            }
            set
            {
                _agingStopTime = value;
            }
        }

        public string play_peroid
        {
            get
            {
                return _playPeroid;
            }
            set
            {
                _playPeroid = value;
            }
        }

        public string period_ontime
        {
            get
            {
                return _periodOntime;
            }
            set
            {
                _periodOntime = value;
            }
        }

        public string period_offtime
        {
            get
            {
                return _periodOfftime;
            }
            set
            {
                _periodOfftime = value;
            }
        }

        public int priority
        {
            get
            {
                return _priority;
            }
            set
            {
                _priority = value;
            }
        }

        public int time
        {
            get
            {
                return _time;
            }
            set
            {
                _time = value;
            }
        }

        public string unique_identifier
        {
            get
            {
                return _uniqueIdentifier;
            }
            set
            {
                _uniqueIdentifier = value;
            }
        }

        /// <summary>
        /// week_enable is a string, while the per-day switches below are bools; nothing here links
        /// them.
        /// </summary>
        public string week_enable
        {
            get
            {
                return _weekEnable;
            }
            set
            {
                _weekEnable = value;
            }
        }

        public int play_week
        {
            get
            {
                return _playWeek;
            }
            set
            {
                _playWeek = value;
            }
        }

        /// <summary>
        /// Each weekday flag is independent, so any mix of days, including none, can be stored.
        /// </summary>
        public bool week_monday
        {
            get
            {
                return _weekMonday;
            }
            set
            {
                _weekMonday = value;
            }
        }

        public bool week_tuesday
        {
            get
            {
                return _weekTuesday;
            }
            set
            {
                _weekTuesday = value;
            }
        }

        public bool week_wednesday
        {
            get
            {
                return _weekWednesday;
            }
            set
            {
                _weekWednesday = value;
            }
        }

        public bool week_thursday
        {
            get
            {
                return _weekThursday;
            }
            set
            {
                _weekThursday = value;
            }
        }

        public bool week_friday
        {
            get
            {
                return _weekFriday;
            }
            set
            {
                _weekFriday = value;
            }
        }

        public bool week_saturday
        {
            get
            {
                return _weekSaturday;
            }
            set
            {
                _weekSaturday = value;
            }
        }

        public bool week_sunday
        {
            get
            {
                return _weekSunday;
            }
            set
            {
                _weekSunday = value;
            }
        }

        /// <summary>
        /// Set only by explicit assignment from outside; this class never sets it itself.
        /// </summary>
        public bool program_changed
        {
            get
            {
                return _programChanged;
            }
            set
            {
                _programChanged = value;
            }
        }

        public bool program_share
        {
            get
            {
                return _programShare;
            }
            set
            {
                _programShare = value;
            }
        }

        public bool bgmusic_enable
        {
            get
            {
                return _bgmusicEnable;
            }
            set
            {
                _bgmusicEnable = value;
            }
        }

        /// <summary>
        /// broder_enable is an int, not a bool, so values other than 0 and 1 pass through
        /// unchanged.
        /// </summary>
        public int broder_enable
        {
            get
            {
                return _broderEnable;
            }
            set
            {
                _broderEnable = value;
            }
        }

        public string broder_key
        {
            get
            {
                return _broderKey;
            }
            set
            {
                _broderKey = value;
            }
        }

        /// <summary>
        /// Plain int with a default of 0 and no lower or upper bound.
        /// </summary>
        public int h
        {
            get
            {
                return _h;
            }
            set
            {
                _h = value;
            }
        }
        /// <summary>
        /// The setter accepts null and replaces the list made in the constructor, so after Items =
        /// null, reads return null.
        /// </summary>
        public List<object> Items
        {
            get { return _items; }
            set { _items = value; }
        }
        public int level
        {
            get
            {
                return _level;
            }
            set
            {
                _level = value;
            }
        }

        public string version
        {
            get
            {
                return _version;
            }
            set
            {
                _version = value;
            }
        }

        /// <summary>
        /// Plain int with a default of 0 and no bound, set independently of h.
        /// </summary>
        public int w
        {
            get
            {
                return _w;
            }
            set
            {
                _w = value;
            }
        }

        public string wild_card
        {
            get
            {
                return _wildCard;
            }
            set
            {
                _wildCard = value;
            }
        }
        #endregion

        /// <summary>
        /// Creates an empty list at construction, so code that adds items to a fresh instance does
        /// not need a null check first.
        /// </summary>
        public ProgramInfo()
        {
            Items = new List<object>();
        }
    }
}
