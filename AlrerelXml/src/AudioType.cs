/*
 * Maps an element named audio, with three attributes and a list of child units, for
 * System.Xml.Serialization. Each AudioUnitType is written as its own audio_unit child directly
 * inside audio, with no wrapping list element.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute("audio", Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class AudioType {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<AudioUnitType> audio_unitField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string nameField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string unique_identifierField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int volumeField;
        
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
        
        /// <summary>
        /// volume is a plain int with no bound check, written as 0 when unset.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int volume {
            get {
                return this.volumeField;
            }
            set {
                this.volumeField = value;
            }
        }
        
        /// <summary>
        /// The constructor starts the list empty rather than null, so a file with no audio_unit
        /// children still yields a list that can be iterated; the setter can still replace it with
        /// null.
        /// </summary>
        public AudioType() {
            this.audio_unitField = new System.Collections.Generic.List<AudioUnitType>();
        }
        
        /// <summary>
        /// Order=0 fixes the position of these children; XmlSerializer requires any other element
        /// property added later to carry an Order too, or building the serializer fails.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("audio_unit", Order=0)]
        public System.Collections.Generic.List<AudioUnitType> audio_unit {
            get {
                return this.audio_unitField;
            }
            set {
                this.audio_unitField = value;
            }
        }
    }
}
