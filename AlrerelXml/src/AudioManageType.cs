/*
 * Maps a record of seven attributes onto XML for System.Xml.Serialization, with every property
 * written as an attribute of one element. The XmlRoot attribute gives no element name, so when
 * this type is the document root the element takes the class name AudioManageType. Property names
 * become attribute names verbatim and case-sensitively, so each must keep its exact spelling to
 * match existing files.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class AudioManageType {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string DeviceTypeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string file_pathField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string nameField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int orderField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string root_unique_identifierField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string unique_identifierField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string versionField;
        
        /// <summary>
        /// DeviceType is the only capitalised attribute; XML names are case-sensitive, so a file
        /// spelling it devicetype would leave this property null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DeviceType {
            get {
                return this.DeviceTypeField;
            }
            set {
                this.DeviceTypeField = value;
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
        /// order is an int, so it is always written, as 0 when unset, while null string properties
        /// are omitted from the output.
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
        /// root_unique_identifier refers to another element by its identifier text; the link is not
        /// resolved or validated in this class, so a dangling value loads fine.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string root_unique_identifier {
            get {
                return this.root_unique_identifierField;
            }
            set {
                this.root_unique_identifierField = value;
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
        /// version is kept as a string, so no numeric comparison or parsing happens here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }
}
