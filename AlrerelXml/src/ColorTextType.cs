/*
 * Holds one colortext element's settings for XmlSerializer. Thirteen scalar properties map to XML
 * attributes, and Items holds its child elements, each of which may be a colorful_unit,
 * colorful_style_unit or colorful_bg entry. Every property passes straight through to a private
 * backing field with no validation or change notification, so any range check belongs to the code
 * that fills or reads the object. The constructor creates Items as an empty list, and the
 * serializer then appends children to it when reading.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The debugger steps over these trivial accessors. When serialized as a document root the
    /// element is named colortext, and IsNullable lets a null root be written as an element marked
    /// xsi:nil.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute("colortext", Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class ColorTextType {
        
        /// <summary>
        /// Typed as object so one list can hold all three child kinds in document order; only the
        /// three types named on Items have an element name to map to, so an item of any other
        /// runtime type cannot be serialized.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<object> itemsField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int bg_transparencyField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int broder_enableField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int colorful_enableField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int hField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int layoutField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string nameField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int transparencyField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string unique_identifierField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int wField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int xField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int yField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int z_orderField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string broder_keyField;
        
        /// <summary>
        /// Int attributes have no companion Specified flag, so they are always written, 0 included.
        /// An absent attribute reads back as 0, so 0 and missing cannot be told apart.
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
        public int colorful_enable {
            get {
                return this.colorful_enableField;
            }
            set {
                this.colorful_enableField = value;
            }
        }
        
        /// <summary>
        /// Read and written as a plain int attribute named h, with no bounds enforced, so negative
        /// or oversized values round-trip unchanged; w, x and y behave the same way.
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
        public int layout {
            get {
                return this.layoutField;
            }
            set {
                this.layoutField = value;
            }
        }
        
        /// <summary>
        /// A null string omits the attribute on write, and an absent attribute leaves the property
        /// null on read, unlike the int properties that fall back to 0.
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
        /// Stored as given; nothing here compares it with the values on other elements, so
        /// duplicates or gaps survive a save and load.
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
        /// The attribute name is the property name as spelled, so renaming the property changes the
        /// XML it reads and writes.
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
        
        /// <summary>
        /// Because the list exists from construction, a new or freshly deserialized instance never
        /// has a null Items, and with no colorful children it stays empty.
        /// </summary>
        public ColorTextType() {
            this.itemsField = new System.Collections.Generic.List<object>();
        }
        
        /// <summary>
        /// On write, each item's element name is chosen from its runtime type, for example a
        /// PictureColorfulBGType item becomes colorful_bg. On read, each of these element names
        /// creates an instance of the matching type and appends it, so mixed kinds keep their
        /// order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("colorful_unit", typeof(PictureColorfulUnitType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("colorful_style_unit", typeof(PictureColorfulStyleUnitType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("colorful_bg", typeof(PictureColorfulBGType), Order=0)]
        public System.Collections.Generic.List<object> Items {
            get {
                return this.itemsField;
            }
            // Assigning null replaces the list, after which Items returns null, so code that adds
            // to it must assign a new list first.
            set {
                this.itemsField = value;
            }
        }
    }
}
