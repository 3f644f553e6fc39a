/*
 * Maps nine values onto attributes of one XML element for XmlSerializer, each property a direct
 * pass-through to its private field. direction, display_pic_path and unique_identifier are
 * strings: they are dropped from the output when null and remain null when absent. The six ints
 * are always emitted and become 0 when missing. No property refers to another, so display_pic and
 * display_pic_path, for example, are stored independently; pairing them is up to callers.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The element name defaults to PictureColorfulBGType when an instance is the root.
    /// Serializable makes formatter serialization copy the fields directly, while XmlSerializer
    /// sees only the public properties.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class PictureColorfulBGType {
        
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
        private int orderField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string unique_identifierField;
        
        /// <summary>
        /// direction is free text rather than an int or enum, so any string, including an empty
        /// one, is accepted and written back unchanged.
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
        
        /// <summary>
        /// display_density, display_effects, display_size and display_speed share the int rules.
        /// Non-numeric text such as "fast" makes Deserialize throw rather than being skipped, and 0
        /// is written even when never set.
        /// </summary>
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
        /// display_pic is an int kept apart from display_pic_path; setting either one leaves the
        /// other untouched.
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
        /// order is stored as given; nothing here sorts instances or checks for repeated values.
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
        /// Nothing in this class compares unique_identifier values, so two instances may carry the
        /// same text.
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
    }
}
