/*
 * Maps a group element for XmlSerializer: four attributes plus a list of child screen elements,
 * each read into ScreenType. The constructor creates the empty list, so reading appends screens to
 * it in document order, and a new group can take screens without assigning Items first. On write,
 * the int attributes always appear, name and unique_identifier appear only when not null, and one
 * screen element follows for each list entry.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class GroupType {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<ScreenType> itemsField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int is_checkedField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int lockedField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string nameField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string unique_identifierField;
        
        /// <summary>
        /// is_checked and locked are ints rather than bools, so any integer in the XML is kept, and
        /// absent attributes read as 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int is_checked {
            get {
                return this.is_checkedField;
            }
            set {
                this.is_checkedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int locked {
            get {
                return this.lockedField;
            }
            set {
                this.lockedField = value;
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
        public string unique_identifier {
            get {
                return this.unique_identifierField;
            }
            set {
                this.unique_identifierField = value;
            }
        }
        
        public GroupType() {
            this.itemsField = new System.Collections.Generic.List<ScreenType>();
        }
        
        /// <summary>
        /// Screens appear as repeated screen elements directly under the group, with no wrapper
        /// element. Assigning null through this property makes later enumeration of Items throw.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("screen", Order=0)]
        public System.Collections.Generic.List<ScreenType> Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
}
