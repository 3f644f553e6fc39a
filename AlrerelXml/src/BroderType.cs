/*
 * Maps an element named broderPanel for System.Xml.Serialization: five attributes on the panel
 * plus repeated broder_unit children, each read into a BroderUnitType. The children sit directly
 * under broderPanel with no wrapper element. The layout matches AudioType, with the same list
 * initialisation and ordering rules.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute("broderPanel", Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class BroderType {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<BroderUnitType> broder_unitField;
        
        /// <summary>
        /// association_panel holds another element's identifier as text; this class does not
        /// resolve it, so it may name an element that does not exist.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string association_panelField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string nameField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string unique_identifierField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int transparencyField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int z_orderField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string association_panel {
            get {
                return this.association_panelField;
            }
            set {
                this.association_panelField = value;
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
        
        /// <summary>
        /// transparency and z_order are ints written on every save, as 0 when unset, and accept any
        /// integer.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int transparency {
            get {
                return this.transparencyField;
            }
            set {
                this.transparencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int z_order {
            get {
                return this.z_orderField;
            }
            set {
                this.z_orderField = value;
            }
        }
        
        /// <summary>
        /// Creating the list up front means an element without broder_unit children gives an empty
        /// list, not null, so callers can enumerate or add straight away.
        /// </summary>
        public BroderType() {
            this.broder_unitField = new System.Collections.Generic.List<BroderUnitType>();
        }
        
        /// <summary>
        /// Order=0 places the units first among child elements; another element property added
        /// later needs its own Order or the serializer refuses the type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("broder_unit", Order=0)]
        public System.Collections.Generic.List<BroderUnitType> broder_unit {
            get {
                return this.broder_unitField;
            }
            set {
                this.broder_unitField = value;
            }
        }
    }
}
