/*
 * Root document type named root_convert that holds a list of ConvertType records, each as a
 * convert child element. File saving and loading are passed to XmlFileHelper with this type as the
 * target.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute("root_convert", Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class ConvertVideo {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<ConvertType> itemsField;
        
        public ConvertVideo() {
            this.itemsField = new System.Collections.Generic.List<ConvertType>();
        }
        
        /// <summary>
        /// Entries are written as convert elements in list order, and each convert child read from
        /// input is appended here in document order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("convert", Order=0)]
        public System.Collections.Generic.List<ConvertType> Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <summary>
        /// Virtual, so a subclass can change how it is saved; the static LoadFromFile cannot be
        /// overridden the same way.
        /// </summary>
        public virtual void SaveToFile(string fileName) {
            XmlFileHelper.Save(fileName, this);
        }
        
        public static ConvertVideo LoadFromFile(string fileName) {
            return XmlFileHelper.Load<ConvertVideo>(fileName);
        }
    }
}
