/*
 * Maps one unit of the broder list onto XML attributes for System.Xml.Serialization. Within
 * BroderType it appears as a broder_unit element, and on its own its root takes the class name
 * BroderUnitType. It stores a main file and a separate flicker file, each as a name and a path,
 * plus integer sizing and timing values. Every accessor just stores and returns its field, so no
 * unit, range or cross-field rule is enforced here.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class BroderUnitType {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string fileField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int border_wField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int display_effectsField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int display_speedField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int durationField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string file_pathField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string flicker_fileField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int flicker_gradeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string flickerfile_pathField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int orderField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int texture_wField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string unique_identifierField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string file {
            get {
                return this.fileField;
            }
            set {
                this.fileField = value;
            }
        }
        
        /// <summary>
        /// border_w is spelled with border while the surrounding types use broder; attribute names
        /// are matched exactly, so both spellings must stay as they are.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int border_w {
            get {
                return this.border_wField;
            }
            set {
                this.border_wField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int display_effects {
            get {
                return this.display_effectsField;
            }
            set {
                this.display_effectsField = value;
            }
        }
        
        /// <summary>
        /// display_effects and display_speed are separate ints with no bounds; an effect number the
        /// consumer does not know still loads without error.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int display_speed {
            get {
                return this.display_speedField;
            }
            set {
                this.display_speedField = value;
            }
        }
        
        /// <summary>
        /// duration is stored as a bare int with no unit attached in the file or here, and 0
        /// results both from an explicit 0 and from a missing attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int duration {
            get {
                return this.durationField;
            }
            set {
                this.durationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string file_path {
            get {
                return this.file_pathField;
            }
            set {
                this.file_pathField = value;
            }
        }
        
        /// <summary>
        /// flicker_file and flickerfile_path differ in their underscores; each name must match the
        /// XML attribute exactly, or the value silently stays null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string flicker_file {
            get {
                return this.flicker_fileField;
            }
            set {
                this.flicker_fileField = value;
            }
        }
        
        /// <summary>
        /// flicker_grade is an int with no range check, so values outside whatever scale the
        /// consumer expects pass through unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int flicker_grade {
            get {
                return this.flicker_gradeField;
            }
            set {
                this.flicker_gradeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string flickerfile_path {
            get {
                return this.flickerfile_pathField;
            }
            set {
                this.flickerfile_pathField = value;
            }
        }
        
        /// <summary>
        /// order is kept as given, duplicates included; units sit in the list in file order, not
        /// sorted by this value.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int order {
            get {
                return this.orderField;
            }
            set {
                this.orderField = value;
            }
        }
        
        /// <summary>
        /// texture_w is independent of border_w; nothing here requires one to fit inside the other.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int texture_w {
            get {
                return this.texture_wField;
            }
            set {
                this.texture_wField = value;
            }
        }
        
        /// <summary>
        /// unique_identifier is plain text; it is not generated or checked for uniqueness here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string unique_identifier {
            get {
                return this.unique_identifierField;
            }
            set {
                this.unique_identifierField = value;
            }
        }
    }
}
