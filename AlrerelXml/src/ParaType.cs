/*
 * Exposes eight values as XML attributes of one element for XmlSerializer, each property a plain
 * pass-through to its backing field. desturl, ip, pwd, srcurl and user are strings: they are
 * omitted when null and stay null when absent. port, ScreenStatus and size are ints: they are
 * always written and default to 0 when missing. The class does no checking or conversion, so any
 * consistency between fields is left to the code that fills or reads them.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// As a standalone root, an instance is written as a ParaType element in the shared namespace.
    /// IsNullable=true lets a null root be written with xsi:nil.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class ParaType {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string desturlField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string ipField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int portField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string pwdField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int ScreenStatusField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int sizeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string srcurlField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string userField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desturl {
            get {
                return this.desturlField;
            }
            set {
                this.desturlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ip {
            get {
                return this.ipField;
            }
            set {
                this.ipField = value;
            }
        }
        
        /// <summary>
        /// Any 32-bit value is stored and written unchanged. Text that is not an integer makes
        /// Deserialize throw instead of leaving 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int port {
            get {
                return this.portField;
            }
            set {
                this.portField = value;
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
        
        /// <summary>
        /// ScreenStatus is the only capitalised attribute name here, and matching is
        /// case-sensitive. A document spelling it screenstatus leaves this property at 0 without
        /// raising an error, because unknown attributes are ignored.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ScreenStatus {
            get {
                return this.ScreenStatusField;
            }
            set {
                this.ScreenStatusField = value;
            }
        }
        
        /// <summary>
        /// Like port, size is written even when it is 0. A reader therefore cannot tell a missing
        /// size from a zero one.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string srcurl {
            get {
                return this.srcurlField;
            }
            set {
                this.srcurlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string user {
            get {
                return this.userField;
            }
            set {
                this.userField = value;
            }
        }
    }
}
