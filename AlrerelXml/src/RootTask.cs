/*
 * Models the root_task document as a flat run of task child elements built from Items. The
 * constructor creates the list empty, so a file with no tasks reads back as an empty list.
 * SaveToFile passes the instance and path to XmlFileHelper.Save.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute("root_task", Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class RootTask {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<TaskType> itemsField;
        
        public RootTask() {
            this.itemsField = new System.Collections.Generic.List<TaskType>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("task", Order=0)]
        public System.Collections.Generic.List<TaskType> Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <summary>
        /// Exceptions from XmlFileHelper.Save are not caught here and reach the caller.
        /// </summary>
        public virtual void SaveToFile(string fileName) {
            XmlFileHelper.Save(fileName, this);
        }
    }
}
