/*
 * Carries ten values of one video entry to and from XML, each property being one attribute of the
 * same name, stored in a private field and returned exactly as set. The root element is named
 * after the class, in the type's namespace. When written, strings left null are omitted, while
 * every int is written, 0 included. When read, an absent attribute leaves the default: null for
 * strings, 0 for ints.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these accessors. Serializable lets runtime
    /// serializers copy the private fields by name, so renaming a field breaks data stored that
    /// way.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class VideoUnitType {
        
        /// <summary>
        /// Each backing field is touched only by its same-named property, so reads and writes never
        /// diverge.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string fileField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string file_pathField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int linkField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int orderField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int play_timeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int scale_modeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int sourceField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string src_file_pathField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string unique_identifierField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int volumeField;
        
        /// <summary>
        /// Written as file exactly as stored: an empty string produces an empty attribute, while
        /// null produces none.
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
        
        /// <summary>
        /// file_path and src_file_path are separate strings, and setting one never fills the other.
        /// </summary>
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
        /// Int attributes such as link must hold whole-number text when read. A value like 1.5, or
        /// an empty attribute, makes deserialization throw.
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
        /// order is kept as given; nothing here sorts entries or checks that values differ.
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int play_time {
            get {
                return this.play_timeField;
            }
            set {
                this.play_timeField = value;
            }
        }
        
        /// <summary>
        /// scale_mode and source carry no mapping to names, so any Int32, negatives included,
        /// round-trips unchanged.
        /// </summary>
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
        public int source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string src_file_path {
            get {
                return this.src_file_pathField;
            }
            set {
                this.src_file_pathField = value;
            }
        }
        
        /// <summary>
        /// Nothing here generates unique_identifier or checks that it is unique.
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
        /// volume has no range check: 150 or -5 is written and read back unchanged.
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
