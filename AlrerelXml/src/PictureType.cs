/*
 * Binds one XML element of the shared namespace, named picture when it is the document root, to
 * this class for XmlSerializer. The scalar properties each pass straight through to a private
 * field and become attributes of that element. Items instead gathers every pic_unit child element
 * into a List of PictureUnitType. The constructor creates that list, so Items starts empty rather
 * than null and the serializer has a list to fill. No property validates or derives anything, so
 * whether the values fit together, such as which _enable flags are set alongside which names, is
 * decided by the code that reads them.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// As the root, the element is named picture rather than after the class. When a PictureType is
    /// a member of another serialized type, that member's mapping chooses the element name instead.
    /// IsNullable=true allows a null root to be written as a picture element carrying xsi:nil.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute("picture", Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class PictureType {
        
        /// <summary>
        /// Backing store for Items. It is the only field set by the constructor and the only one
        /// mapped to child elements rather than attributes.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<PictureUnitType> itemsField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int alignment_hField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string areaField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string area_idField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int bg_transparencyField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int broder_enableField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string broder_keyField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string cityField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string city_aliasField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int city_enableField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int comfort_index_enableField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string countyField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string data_sourceField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string display_modeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string display_styleField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int dressing_index_enableField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string fontField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int font_boldField;
        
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
        private int icon_enableField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int icon_hField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int icon_wField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int morning_exercise_index_enableField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string nameField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int temperature_enableField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int temperature_unitField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int transparencyField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string unique_identifierField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int wField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int weather_enableField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int weather_quality_enableField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int wind_direction_enableField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int window_typeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int xField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int yField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int z_orderField;
        
        /// <summary>
        /// alignment_h, like every int attribute in this class, is written even when 0. Text that
        /// does not parse as a 32-bit integer makes Deserialize throw an InvalidOperationException
        /// that reports the position in the document.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int alignment_h {
            get {
                return this.alignment_hField;
            }
            set {
                this.alignment_hField = value;
            }
        }
        
        /// <summary>
        /// area and area_id are independent strings; setting one never changes the other, and
        /// either may be null while the other is set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string area {
            get {
                return this.areaField;
            }
            set {
                this.areaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string area_id {
            get {
                return this.area_idField;
            }
            set {
                this.area_idField = value;
            }
        }
        
        /// <summary>
        /// bg_transparency and transparency are separate ints. Each round-trips whatever number it
        /// holds, negatives included, and neither is limited to a range here.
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
        /// The attribute names are exactly broder_enable and broder_key. Matching is spelling- and
        /// case-sensitive, so a document using any other spelling leaves these at 0 and null
        /// without an error.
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
        public string city {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string city_alias {
            get {
                return this.city_aliasField;
            }
            set {
                this.city_aliasField = value;
            }
        }
        
        /// <summary>
        /// city_enable is stored apart from city and city_alias. The class never checks that a city
        /// is present when the flag is nonzero, or the reverse.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int city_enable {
            get {
                return this.city_enableField;
            }
            set {
                this.city_enableField = value;
            }
        }
        
        /// <summary>
        /// The _enable properties are plain ints, not bools. Any value, not only 0 or 1, is stored
        /// and written back, and code that reads them decides how nonzero values are treated.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int comfort_index_enable {
            get {
                return this.comfort_index_enableField;
            }
            set {
                this.comfort_index_enableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string county {
            get {
                return this.countyField;
            }
            set {
                this.countyField = value;
            }
        }
        
        /// <summary>
        /// data_source, display_mode and display_style are free text. A null value drops the
        /// attribute from the output, while an empty string writes an empty attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string data_source {
            get {
                return this.data_sourceField;
            }
            set {
                this.data_sourceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string display_mode {
            get {
                return this.display_modeField;
            }
            set {
                this.display_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string display_style {
            get {
                return this.display_styleField;
            }
            set {
                this.display_styleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int dressing_index_enable {
            get {
                return this.dressing_index_enableField;
            }
            set {
                this.dressing_index_enableField = value;
            }
        }
        
        /// <summary>
        /// font and font_color are strings, so a colour value stays whatever text the document
        /// holds and is never parsed in this class.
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
        /// font_bold, font_italic and font_underline are ints, so they are written as numbers such
        /// as 0 or 1. Changing them to bool would make the serializer write true or false instead,
        /// which alters the document format.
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
        /// font_size takes any 32-bit value, including 0 and negatives; no minimum is applied.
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
        /// h, w, x and y are int attributes with these exact one-letter names. Each is emitted even
        /// when 0, and non-numeric text fails deserialization.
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int icon_enable {
            get {
                return this.icon_enableField;
            }
            set {
                this.icon_enableField = value;
            }
        }
        
        /// <summary>
        /// icon_h and icon_w are independent of h and w and of icon_enable; nothing here scales or
        /// checks one against another.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int icon_h {
            get {
                return this.icon_hField;
            }
            set {
                this.icon_hField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int icon_w {
            get {
                return this.icon_wField;
            }
            set {
                this.icon_wField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int morning_exercise_index_enable {
            get {
                return this.morning_exercise_index_enableField;
            }
            set {
                this.morning_exercise_index_enableField = value;
            }
        }
        
        /// <summary>
        /// name is a string attribute, omitted when null; a document without it leaves the property
        /// null rather than empty.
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
        public int temperature_enable {
            get {
                return this.temperature_enableField;
            }
            set {
                this.temperature_enableField = value;
            }
        }
        
        /// <summary>
        /// temperature_unit is an int with no enum mapping, so whatever number the document carries
        /// is kept unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int temperature_unit {
            get {
                return this.temperature_unitField;
            }
            set {
                this.temperature_unitField = value;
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
        
        /// <summary>
        /// Nothing in this class compares unique_identifier values, so several picture elements may
        /// carry the same text without any error.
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int weather_enable {
            get {
                return this.weather_enableField;
            }
            set {
                this.weather_enableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int weather_quality_enable {
            get {
                return this.weather_quality_enableField;
            }
            set {
                this.weather_quality_enableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int wind_direction_enable {
            get {
                return this.wind_direction_enableField;
            }
            set {
                this.wind_direction_enableField = value;
            }
        }
        
        /// <summary>
        /// window_type is an int with no set of allowed values here; unknown numbers round-trip
        /// unchanged.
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
        
        /// <summary>
        /// z_order is stored as given; this class does not sort or compare instances by it.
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
        
        /// <summary>
        /// Creating the list here ensures a new or deserialized instance always has a non-null
        /// Items. XmlSerializer reads a collection property through its getter and adds each
        /// pic_unit to that same list. An empty list produces a picture element with no pic_unit
        /// children, and reading such an element back leaves the empty list.
        /// </summary>
        public PictureType() {
            this.itemsField = new System.Collections.Generic.List<PictureUnitType>();
        }
        
        /// <summary>
        /// Each list entry becomes a pic_unit child placed directly under the picture element, with
        /// no wrapper element. Because Order is set here, any element-mapped member added to this
        /// class later must also set Order, or building the serializer throws. Attribute members
        /// are unaffected by this rule.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("pic_unit", Order=0)]
        public System.Collections.Generic.List<PictureUnitType> Items {
            get {
                return this.itemsField;
            }
            // The setter accepts null. Serialization then writes no pic_unit elements, and code
            // reading Items afterwards must handle the null.
            set {
                this.itemsField = value;
            }
        }
    }
}
