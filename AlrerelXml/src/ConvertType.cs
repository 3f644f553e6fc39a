/*
 * Stores twelve values, eleven strings and one int, as attributes of a single XML element with no
 * children, for XmlSerializer. ConvertVideo keeps a list of these and writes each one as a convert
 * element. Every property reads or writes its private backing field directly, with no validation.
 * No check ties related values together, such as an id and its matching name.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// XmlRoot gives no element name, so when serialized on its own the root element takes the type
    /// name ConvertType, whereas inside ConvertVideo the same object is written as convert.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class ConvertType {
        
        /// <summary>
        /// String fields start as null; a null value omits its attribute on write, and an attribute
        /// absent from input leaves the field null.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string convert_nameField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string convert_styleField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string force_infoField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string group_idField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string group_nameField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string idField;
        
        /// <summary>
        /// The only numeric field, so unlike the strings it defaults to 0, is always written, and
        /// reads back as 0 when the attribute is missing.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int is_forceField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string program_idField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string program_nameField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string screen_idField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string screen_nameField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string src_nameField;
        
        /// <summary>
        /// Each attribute name equals its property name, because XmlAttribute is given no explicit
        /// name, so renaming a property changes the file format and breaks reading existing files.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string convert_name {
            get {
                return this.convert_nameField;
            }
            set {
                this.convert_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string convert_style {
            get {
                return this.convert_styleField;
            }
            set {
                this.convert_styleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string force_info {
            get {
                return this.force_infoField;
            }
            set {
                this.force_infoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string group_id {
            get {
                return this.group_idField;
            }
            set {
                this.group_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string group_name {
            get {
                return this.group_nameField;
            }
            set {
                this.group_nameField = value;
            }
        }
        
        /// <summary>
        /// No uniqueness is checked here, so two records with the same id both survive a save and
        /// load inside ConvertVideo.Items.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <summary>
        /// Parsed as an int by the serializer, so an attribute value that is not an integer makes
        /// deserialization of the whole document throw rather than default to 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int is_force {
            get {
                return this.is_forceField;
            }
            set {
                this.is_forceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string program_id {
            get {
                return this.program_idField;
            }
            set {
                this.program_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string program_name {
            get {
                return this.program_nameField;
            }
            set {
                this.program_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string screen_id {
            get {
                return this.screen_idField;
            }
            set {
                this.screen_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string screen_name {
            get {
                return this.screen_nameField;
            }
            set {
                this.screen_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string src_name {
            get {
                return this.src_nameField;
            }
            set {
                this.src_nameField = value;
            }
        }
    }
}
