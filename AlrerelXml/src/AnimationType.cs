/*
 * Maps one XML element named animationbgPanel onto a class for System.Xml.Serialization. Each
 * private field backs one public property, and every property is written as an attribute of that
 * element under exactly the property's name, so renaming a property changes the file format. No
 * accessor checks or converts anything, so values pass through a load and save unchanged. An
 * attribute missing from the file leaves its int at 0 and its string at null, so an absent value
 * and an explicit zero read back alike.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger skip over these accessors, and IsNullable on the root
    /// means a null instance is written as an element marked xsi:nil rather than left out.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute("animationbgPanel", Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class AnimationType {
        
        /// <summary>
        /// Backing fields are hidden from editor completion by EditorBrowsable, and the serializer
        /// ignores them because they are private; only the public properties define the format.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int bg_transparencyField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string colorField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string directionField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int display_densityField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int display_effectsField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int display_picField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string display_pic_pathField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int display_sizeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int display_speedField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int hField;
        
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
        private int broder_enableField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string broder_keyField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int taperField;
        
        /// <summary>
        /// Int attributes are read with XML number rules, so an empty or decimal value in the file
        /// makes the whole load fail rather than leaving this property at 0.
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
        /// The colour is kept as raw text; no format is checked here, so whatever string the file
        /// holds is handed to the consumer as is.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string color {
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
            }
        }
        
        /// <summary>
        /// direction is free text, unlike the numeric display_ settings that follow, so any value
        /// survives a round trip.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int display_density {
            get {
                return this.display_densityField;
            }
            set {
                this.display_densityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int display_effects {
            get {
                return this.display_effectsField;
            }
            set {
                this.display_effectsField = value;
            }
        }
        
        /// <summary>
        /// display_pic and display_pic_path are stored independently; nothing in this class keeps
        /// the int and the path consistent with each other.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int display_pic {
            get {
                return this.display_picField;
            }
            set {
                this.display_picField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string display_pic_path {
            get {
                return this.display_pic_pathField;
            }
            set {
                this.display_pic_pathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int display_size {
            get {
                return this.display_sizeField;
            }
            set {
                this.display_sizeField = value;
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
        /// The single-letter attributes h, w, x and y are plain ints with no range check, so
        /// negative or zero values are accepted and written back as given.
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
        
        /// <summary>
        /// transparency is a separate attribute from bg_transparency; each is read and written on
        /// its own, and no bound is enforced on either.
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
        /// unique_identifier is only carried as text; this class neither generates it nor checks
        /// that it is unique among other elements.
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
        /// z_order holds whatever int the file gives; ordering among elements, including ties, is
        /// decided by the code that reads these objects, not here.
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
        /// broder_enable is an int rather than a bool, so the file holds a number and any integer,
        /// not only 0 and 1, is kept.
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
        /// broder_key is plain text; this class does not look it up, so a key with no matching
        /// target still loads without error.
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
        /// taper, like every int attribute here, is written on every save even when 0, while string
        /// properties that are null are left out of the output.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int taper {
            get {
                return this.taperField;
            }
            set {
                this.taperField = value;
            }
        }
    }
}
