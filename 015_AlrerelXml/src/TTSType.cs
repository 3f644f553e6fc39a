namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute("ttsPanel", Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class TTSType {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<TTSUnitType> itemsField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string unique_identifierField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string unique_identifier {
            get {
                return this.unique_identifierField;
            }
            set {
                this.unique_identifierField = value;
            }
        }
        
        public TTSType() {
            this.itemsField = new System.Collections.Generic.List<TTSUnitType>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tts_unit", Order=0)]
        public System.Collections.Generic.List<TTSUnitType> Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
}
