/*
 * Maps one bulletin record onto XML for System.Xml.Serialization, with every property written as
 * an attribute of a single element whose root name defaults to the class name BulletinType. The
 * attributes cover text and font styling, placement, effects, schedule strings, state flags, a run
 * of tts_ settings, and identifiers that link the record to others. Each accessor only stores or
 * returns its backing field, so any rule between attributes lives in the code that reads these
 * objects. Ints are always written, as 0 when unset, while null strings are omitted, so a missing
 * string reads back as null.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// DebuggerStepThrough keeps the debugger from stepping into these accessors, and IsNullable on
    /// the root writes a null instance as an element marked xsi:nil.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class BulletinType {
        
        /// <summary>
        /// Backing fields are hidden by EditorBrowsable and ignored by the serializer because they
        /// are private; only the public properties define the format.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string bg_colorField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int bg_transparencyField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int clear_effectsField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int clear_speedField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string contentField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int cover_flagField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int display_effectsField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string display_effects_nameField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int display_speedField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string fontField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int font_boldField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int font_codeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string font_colorField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int font_italicField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int font_sizeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int font_underlineField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int hField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int is_checkedField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int is_deleteField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int layout_modeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string nameField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string offtimeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string ontimeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int orderField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int pixel_speedField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string play_agingField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string play_peroidField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string root_unique_identifierField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int save_flagField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string start_dateField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int stay_timeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string stop_dateField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int transparencyField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int tts_effectField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int tts_enableField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int tts_genderField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int tts_loopField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int tts_numberField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int tts_oneField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int tts_silentField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int tts_speedField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int tts_toneField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int tts_volumeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string unique_identifierField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int wField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int xField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int yField;
        
        /// <summary>
        /// bg_color and font_color are raw text; no colour format is parsed, so an invalid value
        /// only shows up when the consumer interprets it.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string bg_color {
            get {
                return this.bg_colorField;
            }
            set {
                this.bg_colorField = value;
            }
        }
        
        /// <summary>
        /// bg_transparency and transparency are separate ints, each read and written on its own
        /// with no upper or lower bound.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int bg_transparency {
            get {
                return this.bg_transparencyField;
            }
            set {
                this.bg_transparencyField = value;
            }
        }
        
        /// <summary>
        /// clear_effects and clear_speed form a second effect pair beside display_effects and
        /// display_speed; the two pairs are stored independently and neither takes a default from
        /// the other.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int clear_effects {
            get {
                return this.clear_effectsField;
            }
            set {
                this.clear_effectsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int clear_speed {
            // clear_speed, like display_speed, accepts any int; the XML must hold a whole number
            // or the load fails.
            get {
                return this.clear_speedField;
            }
            set {
                this.clear_speedField = value;
            }
        }
        
        /// <summary>
        /// content is an attribute, not element text, so quotes, ampersands and angle brackets are
        /// escaped by the XML writer and restored on read; a null content is left out of the file
        /// entirely.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string content {
            get {
                return this.contentField;
            }
            set {
                this.contentField = value;
            }
        }
        
        /// <summary>
        /// cover_flag is an int, so the attribute must hold a number; a word such as true makes the
        /// whole load fail instead of reading as a flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int cover_flag {
            get {
                return this.cover_flagField;
            }
            set {
                this.cover_flagField = value;
            }
        }
        
        /// <summary>
        /// display_effects is a number and display_effects_name a string; they are set separately,
        /// and nothing in this class keeps them consistent when one is changed.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int display_effects {
            get {
                return this.display_effectsField;
            }
            set {
                this.display_effectsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string display_effects_name {
            // display_effects_name may be null, in which case its attribute is left out while
            // display_effects is still written.
            get {
                return this.display_effects_nameField;
            }
            set {
                this.display_effects_nameField = value;
            }
        }
        
        /// <summary>
        /// display_speed has no range check; zero, which is also what a missing attribute yields,
        /// is stored like any other value.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int display_speed {
            get {
                return this.display_speedField;
            }
            set {
                this.display_speedField = value;
            }
        }
        
        /// <summary>
        /// font is text and font_code a separate int; no lookup ties them together here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string font {
            get {
                return this.fontField;
            }
            set {
                this.fontField = value;
            }
        }
        
        /// <summary>
        /// font_bold, font_italic and font_underline are ints rather than bools, so the XML carries
        /// numbers and any integer, not only 0 and 1, survives a round trip.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int font_bold {
            get {
                return this.font_boldField;
            }
            set {
                this.font_boldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int font_code {
            get {
                return this.font_codeField;
            }
            set {
                this.font_codeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string font_color {
            get {
                return this.font_colorField;
            }
            set {
                this.font_colorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int font_italic {
            get {
                return this.font_italicField;
            }
            set {
                this.font_italicField = value;
            }
        }
        
        /// <summary>
        /// font_size is an int, so fractional sizes cannot be stored; text like 12.5 in the file
        /// makes the load fail.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int font_size {
            get {
                return this.font_sizeField;
            }
            set {
                this.font_sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int font_underline {
            get {
                return this.font_underlineField;
            }
            set {
                this.font_underlineField = value;
            }
        }
        
        /// <summary>
        /// h, w, x and y are plain ints with no range or fit check against any surrounding area, so
        /// negative values are kept as given.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int h {
            get {
                return this.hField;
            }
            set {
                this.hField = value;
            }
        }
        
        /// <summary>
        /// is_checked and is_delete are int states stored as attributes; setting is_delete does not
        /// remove the record, which stays in the file with the value written out.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int is_checked {
            get {
                return this.is_checkedField;
            }
            set {
                this.is_checkedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int is_delete {
            get {
                return this.is_deleteField;
            }
            set {
                this.is_deleteField = value;
            }
        }
        
        /// <summary>
        /// layout_mode is an int taken as is; unknown values load without error.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int layout_mode {
            get {
                return this.layout_modeField;
            }
            set {
                this.layout_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            // name is plain text and may be null, in which case no name attribute is written.
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <summary>
        /// offtime, ontime, start_date and stop_date are kept as strings, so no date or time
        /// parsing happens here; comparing them as strings orders them by characters, not by time.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string offtime {
            get {
                return this.offtimeField;
            }
            set {
                this.offtimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ontime {
            get {
                return this.ontimeField;
            }
            set {
                this.ontimeField = value;
            }
        }
        
        /// <summary>
        /// order keeps whatever number the file gives; ties and gaps are allowed, and any sorting
        /// is left to callers.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int order {
            get {
                return this.orderField;
            }
            set {
                this.orderField = value;
            }
        }
        
        /// <summary>
        /// pixel_speed is stored separately from display_speed and clear_speed; none of the three
        /// is derived from another.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int pixel_speed {
            get {
                return this.pixel_speedField;
            }
            set {
                this.pixel_speedField = value;
            }
        }
        
        /// <summary>
        /// play_aging and play_peroid are text as well; the attribute name play_peroid must be
        /// matched exactly, so it keeps that spelling in the file.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string play_aging {
            get {
                return this.play_agingField;
            }
            set {
                this.play_agingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string play_peroid {
            get {
                return this.play_peroidField;
            }
            set {
                this.play_peroidField = value;
            }
        }
        
        /// <summary>
        /// root_unique_identifier names another element by its identifier text; the reference is
        /// not resolved here, so a record can load with a parent that does not exist.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string root_unique_identifier {
            get {
                return this.root_unique_identifierField;
            }
            set {
                this.root_unique_identifierField = value;
            }
        }
        
        /// <summary>
        /// save_flag is an int held alongside is_checked and is_delete; this class attaches no
        /// behaviour to it.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int save_flag {
            get {
                return this.save_flagField;
            }
            set {
                this.save_flagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string start_date {
            // start_date and stop_date are not checked against each other, so a stop before the
            // start loads without error.
            get {
                return this.start_dateField;
            }
            set {
                this.start_dateField = value;
            }
        }
        
        /// <summary>
        /// stay_time is a bare int with no unit recorded in the file; 0 comes back both for an
        /// explicit 0 and for a missing attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int stay_time {
            get {
                return this.stay_timeField;
            }
            set {
                this.stay_timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stop_date {
            get {
                return this.stop_dateField;
            }
            set {
                this.stop_dateField = value;
            }
        }
        
        /// <summary>
        /// transparency is written even when 0, since int attributes are never omitted; there is no
        /// way here to mark it as unset.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int transparency {
            get {
                return this.transparencyField;
            }
            set {
                this.transparencyField = value;
            }
        }
        
        /// <summary>
        /// The tts_ attributes from here to tts_volume are all ints stored independently; for
        /// example a tts_enable of 0 does not clear the other tts_ values, which are still loaded
        /// and saved.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int tts_effect {
            get {
                return this.tts_effectField;
            }
            set {
                this.tts_effectField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int tts_enable {
            // tts_enable is an int, so 1 and any other nonzero number are stored distinctly; the
            // reading code decides which counts as on.
            get {
                return this.tts_enableField;
            }
            set {
                this.tts_enableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int tts_gender {
            // tts_gender is an int code taken as given; this class defines no set of allowed
            // values.
            get {
                return this.tts_genderField;
            }
            set {
                this.tts_genderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int tts_loop {
            // tts_loop and tts_number are separate ints taken as given; no relation between them
            // or with tts_one is checked.
            get {
                return this.tts_loopField;
            }
            set {
                this.tts_loopField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int tts_number {
            get {
                return this.tts_numberField;
            }
            set {
                this.tts_numberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int tts_one {
            // tts_one is an int like its neighbours and is written on every save, as 0 when unset.
            get {
                return this.tts_oneField;
            }
            set {
                this.tts_oneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int tts_silent {
            // tts_silent, tts_speed, tts_tone and tts_volume have no range limits here, so
            // out-of-range numbers reach the consumer unchanged.
            get {
                return this.tts_silentField;
            }
            set {
                this.tts_silentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int tts_speed {
            get {
                return this.tts_speedField;
            }
            set {
                this.tts_speedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int tts_tone {
            get {
                return this.tts_toneField;
            }
            set {
                this.tts_toneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int tts_volume {
            get {
                return this.tts_volumeField;
            }
            set {
                this.tts_volumeField = value;
            }
        }
        
        /// <summary>
        /// unique_identifier is plain text; it is not generated or checked for uniqueness in this
        /// class, so two records may share one.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string unique_identifier {
            get {
                return this.unique_identifierField;
            }
            set {
                this.unique_identifierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int w {
            get {
                return this.wField;
            }
            set {
                this.wField = value;
            }
        }
        
        /// <summary>
        /// x and y are written as attributes named exactly x and y; renaming either property
        /// changes the file format.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int x {
            get {
                return this.xField;
            }
            set {
                this.xField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int y {
            get {
                return this.yField;
            }
            set {
                this.yField = value;
            }
        }
    }
}
