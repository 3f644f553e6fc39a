/*
 * Maps the dynamicPanel element for XmlSerializer: a set of position, size and mode attributes
 * plus a list of child dynamic_unit elements, each read into a DynamicUnitType. On read the
 * serializer creates the object, whose constructor has already made an empty list. It then sets
 * the attributes and appends each dynamic_unit element to Items in document order. On write it
 * emits every int attribute, each non-null string attribute, and one dynamic_unit element per list
 * entry, with no wrapping element.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute("dynamicPanel", Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class DynamicType {
        
        /// <summary>
        /// Holds the dynamic_unit children. It is created in the constructor, so a panel with no
        /// units reads and writes as an empty list rather than null.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<DynamicUnitType> itemsField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int hField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string nameField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string relative_programField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string run_modeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int transparencyField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string unique_identifierField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string update_frequencyField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int wField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int window_typeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int xField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int yField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int z_orderField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string pathField;
        
        /// <summary>
        /// h, w, x, y and z_order are plain ints with no range or overlap check, and absent
        /// attributes read as 0.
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
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string relative_program {
            get {
                return this.relative_programField;
            }
            set {
                this.relative_programField = value;
            }
        }
        
        /// <summary>
        /// run_mode and update_frequency are strings, not numbers, so their text passes through
        /// unparsed and unchecked.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string run_mode {
            get {
                return this.run_modeField;
            }
            set {
                this.run_modeField = value;
            }
        }
        
        /// <summary>
        /// transparency is a bare int with no range check.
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
        public string update_frequency {
            get {
                return this.update_frequencyField;
            }
            set {
                this.update_frequencyField = value;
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
        /// path and relative_program are separate strings; both are stored as given, with no
        /// normalization or existence check.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
        
        /// <summary>
        /// Creating the list here lets deserialization append into it, and it lets callers add
        /// units to a new panel without first assigning Items.
        /// </summary>
        public DynamicType() {
            this.itemsField = new System.Collections.Generic.List<DynamicUnitType>();
        }
        
        /// <summary>
        /// Each list entry becomes its own dynamic_unit element placed directly under the panel.
        /// Order=0 puts these elements first among the child elements. Once any element member uses
        /// Order, XmlSerializer requires every element member of the class to set it as well.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("dynamic_unit", Order=0)]
        public System.Collections.Generic.List<DynamicUnitType> Items {
            get {
                return this.itemsField;
            }
            // Assigning null replaces the list outright, so code that later enumerates Items will
            // throw. Assigning another list makes this panel refer to that same list instance.
            set {
                this.itemsField = value;
            }
        }
    }
}
