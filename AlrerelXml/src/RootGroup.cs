/*
 * Holds the root_group document: flag, unique_identifier and version are attributes on the root
 * element, and each GroupType in Items becomes a repeated group child element. The constructor
 * creates the list, so reading appends into it and a file with no groups gives an empty list.
 * SaveToFile hands the whole instance to XmlFileHelper.Save.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute("root_group", Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class RootGroup {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<GroupType> itemsField;
        
        /// <summary>
        /// flag is always written, as 0 when never set; version and unique_identifier are plain
        /// strings kept verbatim and omitted when null.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int flagField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string unique_identifierField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string versionField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int flag {
            get {
                return this.flagField;
            }
            set {
                this.flagField = value;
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
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        public RootGroup() {
            this.itemsField = new System.Collections.Generic.List<GroupType>();
        }
        
        /// <summary>
        /// Order=0 places the group elements as the single ordered child sequence; the attributes
        /// take no part in that ordering.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("group", Order=0)]
        public System.Collections.Generic.List<GroupType> Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <summary>
        /// Virtual, so a derived type can change how it is saved; the base only forwards the path
        /// and this instance.
        /// </summary>
        public virtual void SaveToFile(string fileName) {
            XmlFileHelper.Save(fileName, this);
        }
    }
}
