/*
 * Maps one XML element in the shared namespace to three attributes through XmlSerializer: two ints
 * and one string, each named exactly as its property. On read the serializer calls the
 * parameterless constructor and then the setters, so a missing int attribute leaves 0 and a
 * missing display attribute leaves null. On write both ints are always emitted, but display is
 * left out while it is null. The setters store any value without checking it.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class DbSpecifyColumnType {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int column_idField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int column_widthField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string displayField;
        
        /// <summary>
        /// The attribute name comes from the property name, so renaming column_id also changes the
        /// XML it reads and writes.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int column_id {
            get {
                return this.column_idField;
            }
            set {
                this.column_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int column_width {
            get {
                return this.column_widthField;
            }
            set {
                this.column_widthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string display {
            get {
                return this.displayField;
            }
            set {
                this.displayField = value;
            }
        }
    }
}
