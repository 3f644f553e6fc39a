/*
 * Wraps the list of audio entries as the root_audio document. Each AudioManageType becomes a
 * repeated audio child element with no wrapper. SaveToFile and LoadFromFile pass this type to
 * XmlFileHelper, which writes or rebuilds the whole document.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute("root_audio", Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class RootAudio {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<AudioManageType> itemsField;
        
        /// <summary>
        /// Starting with an empty list means a file with no audio elements reads back as an empty
        /// Items, not null.
        /// </summary>
        public RootAudio() {
            this.itemsField = new System.Collections.Generic.List<AudioManageType>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("audio", Order=0)]
        public System.Collections.Generic.List<AudioManageType> Items {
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
        /// Returns whatever XmlFileHelper.Load yields for RootAudio; no check or default is added
        /// here.
        /// </summary>
        public static RootAudio LoadFromFile(string fileName) {
            return XmlFileHelper.Load<RootAudio>(fileName);
        }
    }
}
