/*
 * Binds one XML element in the shared namespace to this class for XmlSerializer. Each public
 * property only stores to and returns its private backing field, and each maps to an attribute
 * with the same name. Nothing is validated or derived, so values come out exactly as they went in.
 * String properties that are null are left out of the output and stay null when their attribute is
 * missing. The two ints, order and volume, are always written and read back as 0 when their
 * attribute is absent.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// With no name given in XmlRoot, both the root element and the XML type take the class name.
    /// IsNullable=true lets a null root be written as an element marked xsi:nil. Serializable lets
    /// formatter-based serialization copy the private fields directly, bypassing the properties.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class NvrUnitType {
        
        /// <summary>
        /// EditorBrowsable(Never) only hides these fields from IntelliSense; XmlSerializer ignores
        /// private fields and works only through the public properties.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string addrField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string nameField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string nvridField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int orderField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string pwdField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string unique_identifierField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string usernameField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int volumeField;
        
        /// <summary>
        /// Attribute names match property names exactly and case-sensitively, so renaming a
        /// property changes which attribute is read and written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string addr {
            get {
                return this.addrField;
            }
            set {
                this.addrField = value;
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
        public string nvrid {
            get {
                return this.nvridField;
            }
            set {
                this.nvridField = value;
            }
        }
        
        /// <summary>
        /// Attribute text that does not parse as a 32-bit integer makes Deserialize throw
        /// InvalidOperationException. Because 0 is always written, an absent attribute and an
        /// explicit 0 look the same after a round trip.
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
        public string pwd {
            get {
                return this.pwdField;
            }
            set {
                this.pwdField = value;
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
        public string username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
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
