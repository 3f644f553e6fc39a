/*
 * Maps one cell's layout, font settings and content onto the attributes of a single XML element
 * for System.Xml.Serialization. Every public property just passes through to a private backing
 * field with no checks or conversion, so any value that is set is written out and any value that
 * is read is stored as it stands. Unlike DatabaseType, this class has no Serialize or LoadFromFile
 * helpers. It is read and written only by an XmlSerializer built for it or for a type that
 * contains it. Fields start at 0 for ints and null for strings, and an attribute missing from the
 * input leaves that default in place.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The XML namespace matches DatabaseType's. IsNullable=true on the root lets a null instance
    /// be written as a nil element when this type is serialized as the document root.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class DbSpecifyCellType {
        
        /// <summary>
        /// XmlSerializer ignores private fields, so these backing fields never appear in the XML
        /// themselves. The data comes only from the public properties below, and EditorBrowsable
        /// just hides these fields from IntelliSense.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int align_horizontalField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int align_verticalField;
        
        /// <summary>
        /// Held as text rather than bool, so whatever string the XML carries is kept unparsed and
        /// written back unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string auto_lfField;
        
        /// <summary>
        /// The colour is stored as a raw string. No parsing or format check happens here, so its
        /// format is set by whoever writes or reads it.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string bg_colorField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string cmdField;
        
        /// <summary>
        /// Together with row_id, this holds the cell's position as plain ints. Nothing here checks
        /// the range, so negative or very large values are accepted and round-trip unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int column_idField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string contentField;
        
        /// <summary>
        /// The font style settings are ints rather than bools. Any integer survives a save and
        /// reload, because this code does not limit them to 0 or 1.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int font_boldField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int font_codeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int font_italicField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string font_nameField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int font_noAntialiasField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int font_sizeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int font_strikeoutField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int font_underlineField;
        
        /// <summary>
        /// header_size and lines_sizes are plain ints with no unit or range enforced here.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int header_sizeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int lines_sizesField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int row_idField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string text_colorField;
        
        /// <summary>
        /// XmlAttribute is given no name, so the attribute name is the property name itself.
        /// Renaming any property here changes the XML format, and files written before the rename
        /// would then load with that value left at its default.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int align_horizontal {
            get {
                return this.align_horizontalField;
            }
            set {
                this.align_horizontalField = value;
            }
        }
        
        /// <summary>
        /// This is an int in the XML just like align_horizontal. Any meaning of particular values
        /// belongs to the code that uses it.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int align_vertical {
            get {
                return this.align_verticalField;
            }
            set {
                this.align_verticalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string auto_lf {
            get {
                return this.auto_lfField;
            }
            set {
                this.auto_lfField = value;
            }
        }
        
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
        /// cmd is stored and emitted verbatim as an attribute string. A null value leaves the
        /// attribute out of the output.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string cmd {
            get {
                return this.cmdField;
            }
            set {
                this.cmdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int column_id {
            get {
                return this.column_idField;
            }
            set {
                this.column_idField = value;
            }
        }
        
        /// <summary>
        /// Because content is written as an attribute and not as element text, it is always a
        /// single string. The XmlWriter escapes any markup characters in it when saving.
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
        public int font_italic {
            get {
                return this.font_italicField;
            }
            set {
                this.font_italicField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string font_name {
            get {
                return this.font_nameField;
            }
            set {
                this.font_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int font_noAntialias {
            get {
                return this.font_noAntialiasField;
            }
            set {
                this.font_noAntialiasField = value;
            }
        }
        
        /// <summary>
        /// The int attributes are written even when they hold 0, since no matching Specified
        /// property exists. Only null strings are left out of the output.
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
        public int font_strikeout {
            get {
                return this.font_strikeoutField;
            }
            set {
                this.font_strikeoutField = value;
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
        public int header_size {
            get {
                return this.header_sizeField;
            }
            set {
                this.header_sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lines_sizes {
            get {
                return this.lines_sizesField;
            }
            set {
                this.lines_sizesField = value;
            }
        }
        
        /// <summary>
        /// This pairs with column_id to place the cell. There is no uniqueness check, so two cells
        /// with the same coordinates can both be stored.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int row_id {
            get {
                return this.row_idField;
            }
            set {
                this.row_idField = value;
            }
        }
        
        /// <summary>
        /// text_color is the last attribute here and is kept as a raw string, just like bg_color.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string text_color {
            get {
                return this.text_colorField;
            }
            set {
                this.text_colorField = value;
            }
        }
    }
}
