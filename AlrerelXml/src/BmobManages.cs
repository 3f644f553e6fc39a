/*
 * Ties the root_bmob root element to a class with no data members and exposes a single static
 * loader.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute("root_bmob", Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class BmobManages {
        
        /// <summary>
        /// Passes the path straight to XmlFileHelper.Load with this type as the target.
        /// </summary>
        public static BmobManages LoadFromFile(string fileName) {
            return XmlFileHelper.Load<BmobManages>(fileName);
        }
    }
}
