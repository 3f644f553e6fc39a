/*
 * Maps one audio unit to attributes for System.Xml.Serialization. Inside an AudioType it is
 * written under the element name audio_unit, while on its own the root element takes the class
 * name AudioUnitType. All setters store values as given, with no checks.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class AudioUnitType {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string fileField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string file_pathField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int linkField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int orderField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string unique_identifierField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int unit_volField;
        
        /// <summary>
        /// file and file_path are two independent strings; neither is derived from the other, and
        /// nothing here verifies that either names an existing file.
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
        /// link is stored as an int, so the file must hold a number here; text such as true makes
        /// the load fail.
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
        /// order keeps whatever number the file gives, duplicates included; the list in AudioType
        /// follows file order, so any sorting is left to callers.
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
        public string unique_identifier {
            get {
                return this.unique_identifierField;
            }
            set {
                this.unique_identifierField = value;
            }
        }
        
        /// <summary>
        /// unit_vol is separate from AudioType.volume; this class does not combine or clamp the
        /// two.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int unit_vol {
            get {
                return this.unit_volField;
            }
            set {
                this.unit_volField = value;
            }
        }
    }
}
