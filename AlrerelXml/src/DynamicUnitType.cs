/*
 * Describes one dynamic_unit element as twenty-five flat XML attributes read and written by
 * XmlSerializer, and it is the item type of the Items list in DynamicType. Each value is kept
 * exactly as the XML gives it: ints are parsed as whole numbers and strings are stored raw. There
 * are no child elements and no behavior, so a unit's state is just its fields, and any combination
 * of values is accepted.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// As a root element on its own, this type is named DynamicUnitType; inside a panel, the
    /// element name comes from the parent's XmlElement attribute, dynamic_unit.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class DynamicUnitType {
        
        /// <summary>
        /// Fields start at null or 0, which is also what a unit gets for any attribute missing from
        /// its element.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string alignment_hField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string alignment_vField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string bg_colorField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int bg_transparencyField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string contentField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int display_effectsField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int display_speedField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string fileField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string file_pathField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int file_typeField;
        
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
        private string gif_flagField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int linkField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int orderField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int pixel_speedField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int rotation_modeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int scale_modeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int stay_timeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string unique_identifierField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string unit_typeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int volumeField;
        
        /// <summary>
        /// alignment_h and alignment_v are strings here, while DbSpecifyRowType keeps its alignment
        /// values as ints, so values cannot be copied between the two without conversion.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string alignment_h {
            get {
                return this.alignment_hField;
            }
            set {
                this.alignment_hField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string alignment_v {
            get {
                return this.alignment_vField;
            }
            set {
                this.alignment_vField = value;
            }
        }
        
        /// <summary>
        /// bg_color and font_color are raw strings, and no parsing happens in this class, so a
        /// malformed value is only noticed by whatever reads it later.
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
        /// bg_transparency is a bare int with no range check here.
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
        /// content is an attribute, not element text, so even long content travels inside the
        /// opening tag, with special characters escaped by the writer.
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
        /// display_effects is a bare int passed through as given.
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
        public int display_speed {
            get {
                return this.display_speedField;
            }
            set {
                this.display_speedField = value;
            }
        }
        
        /// <summary>
        /// file and file_path are separate strings; nothing here keeps them consistent or joins
        /// them into one path.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string file {
            get {
                return this.fileField;
            }
            set {
                this.fileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string file_path {
            get {
                return this.file_pathField;
            }
            set {
                this.file_pathField = value;
            }
        }
        
        /// <summary>
        /// file_type is an int while unit_type is a string, and this class ties neither one to the
        /// other or to the file name.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int file_type {
            get {
                return this.file_typeField;
            }
            set {
                this.file_typeField = value;
            }
        }
        
        /// <summary>
        /// font is text while the other font settings are ints; font_size accepts 0 or negative
        /// numbers because no check is made.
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
        /// font_bold, font_italic and font_underline are ints, so any integer value survives a read
        /// and write unchanged.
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
        /// gif_flag is a string rather than an int, so its text is kept as written. An absent
        /// attribute gives null and is left out on write, while an empty one gives an empty string
        /// and is written back that way.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string gif_flag {
            get {
                return this.gif_flagField;
            }
            set {
                this.gif_flagField = value;
            }
        }
        
        /// <summary>
        /// link is an int like order; values from separate units are not compared here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int link {
            get {
                return this.linkField;
            }
            set {
                this.linkField = value;
            }
        }
        
        /// <summary>
        /// order is only stored. The Items list in DynamicType keeps document order, and nothing
        /// here sorts units by this value.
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
        /// display_speed, pixel_speed and stay_time are independent ints, so a unit can carry any
        /// mix of them, including zeros from missing attributes.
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
        /// rotation_mode and scale_mode are bare ints, and this class maps them to no names.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int rotation_mode {
            get {
                return this.rotation_modeField;
            }
            set {
                this.rotation_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int scale_mode {
            get {
                return this.scale_modeField;
            }
            set {
                this.scale_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int stay_time {
            get {
                return this.stay_timeField;
            }
            set {
                this.stay_timeField = value;
            }
        }
        
        /// <summary>
        /// unique_identifier is free text, and duplicates across units are not detected here.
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
        
        /// <summary>
        /// unit_type is a string attribute, so an empty value and an absent one load differently,
        /// as "" and as null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string unit_type {
            get {
                return this.unit_typeField;
            }
            set {
                this.unit_typeField = value;
            }
        }
        
        /// <summary>
        /// volume is read as a whole number; a decimal or empty attribute makes deserialization of
        /// the whole document fail rather than leaving 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int volume {
            get {
                return this.volumeField;
            }
            set {
                this.volumeField = value;
            }
        }
    }
}
