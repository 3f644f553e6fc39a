/*
 * Holds one string attribute, main, on an element named VersionType when it is the root; a missing
 * attribute leaves null, an empty one gives the empty string, and the text is never parsed.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class VersionType {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string mainField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string main {
            get {
                return this.mainField;
            }
            set {
                this.mainField = value;
            }
        }
    }
}
