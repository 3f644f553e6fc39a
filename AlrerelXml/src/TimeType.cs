/*
 * Maps a timepanel element onto an object for XmlSerializer. Every value is an XML attribute: free
 * text is held as a string and a whole number as an int, and there are no child elements. Reading
 * a document creates the object with the implicit parameterless constructor, then calls the setter
 * for each attribute present. Writing reads every getter back. Setters store values as given, with
 * no range checks, parsing or links between related values, so the meaning of the numbers and
 * format strings is left to the code that uses the object.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// As the root of a serialization, the element is named timepanel rather than TimeType. When a
    /// TimeType is a member of another class, that member's own element name is used instead.
    /// IsNullable makes a null root come out as an element marked xsi:nil.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute("timepanel", Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class TimeType {
        
        /// <summary>
        /// String fields start as null, and XmlSerializer leaves a null string out of the output.
        /// An attribute that is present but empty reads back as the empty string, so callers can
        /// tell an absent value from a blank one.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string bg_colorField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string bg_picField;
        
        /// <summary>
        /// Int fields start at 0, so a document that omits the attribute and one that sets it to 0
        /// read back identically.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int broder_enableField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string broder_keyField;
        
        /// <summary>
        /// combat_day is kept as text while combat_time is an int. The first accepts any text, and
        /// the second rejects non-numeric text when a document is read.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string combat_dayField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int combat_timeField;
        
        /// <summary>
        /// The property name fixes the attribute name, spelled exactly as dispaly_fixed_text.
        /// Renaming the property would stop existing documents from filling this value, which would
        /// then stay 0.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int dispaly_fixed_textField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int display_styleField;
        
        /// <summary>
        /// Stored verbatim. On write, XmlSerializer escapes characters such as ampersand, less-than
        /// and double quote, and reading reverses that escaping.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string fixed_textField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string fixed_text_colorField;
        
        /// <summary>
        /// font is free text, and the five font_ ints are separate values. Nothing here checks that
        /// font_size is positive or that the bold, italic and underline ints are limited to 0 and
        /// 1.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string fontField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int font_alignmentField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int font_boldField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int font_italicField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int font_sizeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int font_underlineField;
        
        /// <summary>
        /// Int attribute named h. Like w, x, y and z_order it takes any int, negative values
        /// included, and has no link to the other int values.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int hField;
        
        /// <summary>
        /// Each color string and enable int share a name prefix only. The code never ties them, so
        /// setting one leaves the other unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string lunar_calendar_colorField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int lunar_calendar_enableField;
        
        /// <summary>
        /// matrix_path is stored as read, and nothing here checks or resolves it.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string matrix_pathField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string nameField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string solar_term_colorField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int solar_term_enableField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string tian_gan_colorField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int tian_gan_enableField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string time_colorField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int time_enableField;
        
        /// <summary>
        /// time_format is passed through unparsed, and nothing here checks that it is a valid
        /// pattern.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string time_formatField;
        
        /// <summary>
        /// timediff_flag, timediff_hour and timediff_min are three independent ints. Nothing
        /// combines or normalizes them, so timediff_min="75" reads back as 75 rather than rolling
        /// into the hour value.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int timediff_flagField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int timediff_hourField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int timediff_minField;
        
        /// <summary>
        /// Any int is accepted for transparency, so values such as -5 or 1000 are kept as given.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int transparencyField;
        
        /// <summary>
        /// Uniqueness is not enforced here: two objects may hold the same unique_identifier. A null
        /// value leaves the attribute out.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string unique_identifierField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int wField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string week_colorField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int week_enableField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string week_formatField;
        
        /// <summary>
        /// Int attributes are read with XmlConvert rules. Surrounding whitespace and a leading plus
        /// or minus sign are allowed, but text such as "1.0" or a number outside the int range
        /// fails deserialization.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int window_typeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int xField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int yField;
        
        /// <summary>
        /// ymd_color, ymd_enable and ymd_format follow the same color, enable and format grouping
        /// as the week values, and are again joined by name only.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string ymd_colorField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int ymd_enableField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string ymd_formatField;
        
        /// <summary>
        /// z_order has no uniqueness or range rule, so two objects may hold the same value.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int z_orderField;
        
        /// <summary>
        /// Every property is a plain pass-through to its private field. Values set in code are
        /// written back unchanged, and a setter never raises an error or notifies anyone.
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string bg_pic {
            get {
                return this.bg_picField;
            }
            set {
                this.bg_picField = value;
            }
        }
        
        /// <summary>
        /// Int attributes have no default-value or specified marker, so XmlSerializer writes every
        /// one of them on each output, including 0. For example, broder_enable="0" always appears.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int broder_enable {
            get {
                return this.broder_enableField;
            }
            set {
                this.broder_enableField = value;
            }
        }
        
        /// <summary>
        /// broder_key is text with no validation, and a null key is omitted from the output.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string broder_key {
            get {
                return this.broder_keyField;
            }
            set {
                this.broder_keyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string combat_day {
            get {
                return this.combat_dayField;
            }
            set {
                this.combat_dayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int combat_time {
            get {
                return this.combat_timeField;
            }
            set {
                this.combat_timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int dispaly_fixed_text {
            get {
                return this.dispaly_fixed_textField;
            }
            set {
                this.dispaly_fixed_textField = value;
            }
        }
        
        /// <summary>
        /// display_style accepts any int, and no meaning for any value is defined in this class.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int display_style {
            get {
                return this.display_styleField;
            }
            set {
                this.display_styleField = value;
            }
        }
        
        /// <summary>
        /// fixed_text is independent of dispaly_fixed_text: setting the text does not change that
        /// int, and setting the int does not change the text.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string fixed_text {
            get {
                return this.fixed_textField;
            }
            set {
                this.fixed_textField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string fixed_text_color {
            get {
                return this.fixed_text_colorField;
            }
            set {
                this.fixed_text_colorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string font {
            get {
                return this.fontField;
            }
            set {
                this.fontField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int font_alignment {
            get {
                return this.font_alignmentField;
            }
            set {
                this.font_alignmentField = value;
            }
        }
        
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
        public int font_italic {
            get {
                return this.font_italicField;
            }
            set {
                this.font_italicField = value;
            }
        }
        
        /// <summary>
        /// font_size="12" reads as 12. font_size="12px" or font_size="" fails the whole Deserialize
        /// call rather than falling back to 0.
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
        /// lunar_calendar_color is a string, so a color in any notation passes, and nothing
        /// converts it to a color value.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lunar_calendar_color {
            get {
                return this.lunar_calendar_colorField;
            }
            set {
                this.lunar_calendar_colorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lunar_calendar_enable {
            get {
                return this.lunar_calendar_enableField;
            }
            set {
                this.lunar_calendar_enableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string matrix_path {
            get {
                return this.matrix_pathField;
            }
            set {
                this.matrix_pathField = value;
            }
        }
        
        /// <summary>
        /// name is free text with no uniqueness rule.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string solar_term_color {
            get {
                return this.solar_term_colorField;
            }
            set {
                this.solar_term_colorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int solar_term_enable {
            get {
                return this.solar_term_enableField;
            }
            set {
                this.solar_term_enableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string tian_gan_color {
            get {
                return this.tian_gan_colorField;
            }
            set {
                this.tian_gan_colorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int tian_gan_enable {
            get {
                return this.tian_gan_enableField;
            }
            set {
                this.tian_gan_enableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string time_color {
            get {
                return this.time_colorField;
            }
            set {
                this.time_colorField = value;
            }
        }
        
        /// <summary>
        /// time_enable, like the other enable ints, accepts any int, so 2 or -1 is kept as given.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int time_enable {
            get {
                return this.time_enableField;
            }
            set {
                this.time_enableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string time_format {
            get {
                return this.time_formatField;
            }
            set {
                this.time_formatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int timediff_flag {
            get {
                return this.timediff_flagField;
            }
            set {
                this.timediff_flagField = value;
            }
        }
        
        /// <summary>
        /// An hour value of 25 or a negative value is accepted unchanged, and no conversion to a
        /// time span happens here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int timediff_hour {
            get {
                return this.timediff_hourField;
            }
            set {
                this.timediff_hourField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int timediff_min {
            get {
                return this.timediff_minField;
            }
            set {
                this.timediff_minField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int transparency {
            get {
                return this.transparencyField;
            }
            set {
                this.transparencyField = value;
            }
        }
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string week_color {
            get {
                return this.week_colorField;
            }
            set {
                this.week_colorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int week_enable {
            get {
                return this.week_enableField;
            }
            set {
                this.week_enableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string week_format {
            get {
                return this.week_formatField;
            }
            set {
                this.week_formatField = value;
            }
        }
        
        /// <summary>
        /// window_type is stored as a bare int, and no named constants or enum limit its values.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int window_type {
            get {
                return this.window_typeField;
            }
            set {
                this.window_typeField = value;
            }
        }
        
        /// <summary>
        /// x="-10" is accepted and reads back as -10.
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ymd_color {
            get {
                return this.ymd_colorField;
            }
            set {
                this.ymd_colorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ymd_enable {
            get {
                return this.ymd_enableField;
            }
            set {
                this.ymd_enableField = value;
            }
        }
        
        /// <summary>
        /// Like time_format and week_format, ymd_format is opaque text to this class.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ymd_format {
            get {
                return this.ymd_formatField;
            }
            set {
                this.ymd_formatField = value;
            }
        }
        
        /// <summary>
        /// Because the class has no element members, a serialized timepanel carries only attributes
        /// and never has child elements.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int z_order {
            get {
                return this.z_orderField;
            }
            set {
                this.z_orderField = value;
            }
        }
    }
}
