/*
 * Maps an XML element onto an object for XmlSerializer: Cmd is an int attribute, the other four
 * scalar values are string attributes, and each para child element becomes one ParaType in an
 * ordered list. Setters store values without checks, so the text reaches callers exactly as it was
 * read.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class TaskType {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<ParaType> itemsField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int CmdField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string CmdGroupField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string idField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string sch_start_timeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string typeField;
        
        /// <summary>
        /// A missing Cmd attribute leaves 0. Cmd="7" reads as 7, while Cmd="" or a number outside
        /// the int range makes Deserialize throw.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Cmd {
            get {
                return this.CmdField;
            }
            set {
                this.CmdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CmdGroup {
            get {
                return this.CmdGroupField;
            }
            set {
                this.CmdGroupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <summary>
        /// sch_start_time is plain text, and no time format is parsed or checked here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sch_start_time {
            get {
                return this.sch_start_timeField;
            }
            set {
                this.sch_start_timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <summary>
        /// The constructor creates the list so that deserialization and callers can append para
        /// items without a null check. An element with no para children yields an empty list,
        /// unless null is assigned through the setter.
        /// </summary>
        public TaskType() {
            this.itemsField = new System.Collections.Generic.List<ParaType>();
        }
        
        /// <summary>
        /// para children sit directly under the element, with no wrapper, in the type's XML
        /// namespace. Because this member uses Order=0, any further element member must also carry
        /// an Order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("para", Order=0)]
        public System.Collections.Generic.List<ParaType> Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
}
