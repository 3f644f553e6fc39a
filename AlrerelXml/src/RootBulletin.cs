/*
 * Wraps the list of bulletins as the root_bulletin document. Each BulletinType becomes a repeated
 * bulletin child element with no wrapper. SaveToFile and LoadFromFile pass this type to
 * XmlFileHelper, which writes or rebuilds the whole document.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute("root_bulletin", Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class RootBulletin {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<BulletinType> itemsField;
        
        /// <summary>
        /// Creating the list up front means a file with no bulletin elements reads back as an empty
        /// Items, not null.
        /// </summary>
        public RootBulletin() {
            this.itemsField = new System.Collections.Generic.List<BulletinType>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("bulletin", Order=0)]
        public System.Collections.Generic.List<BulletinType> Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        public virtual void SaveToFile(string fileName) {
            XmlFileHelper.Save(fileName, this);
        }
        
        /// <summary>
        /// Returns whatever XmlFileHelper.Load yields for RootBulletin; no check or default is
        /// added here.
        /// </summary>
        public static RootBulletin LoadFromFile(string fileName) {
            return XmlFileHelper.Load<RootBulletin>(fileName);
        }
    }
}
