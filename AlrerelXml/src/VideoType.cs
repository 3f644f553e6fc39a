/*
 * Maps a video element onto an object for XmlSerializer. Scalar values are attributes on the
 * element, held as strings or ints, and each video_unit child element becomes one VideoUnitType in
 * an ordered list. Reading a document runs the constructor, which prepares an empty list, then
 * sets each attribute present through its setter and appends units in document order. Writing
 * reads the same members back. No setter validates or converts, so numbers and text reach callers
 * exactly as parsed.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// As a root, the element is named video, and IsNullable makes a null root serialize as an
    /// element marked xsi:nil.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute("video", Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class VideoType {
        
        /// <summary>
        /// Backing list for the video_unit children. It keeps units in the order they appeared in
        /// the document, and they are written back in list order.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<VideoUnitType> video_unitField;
        
        /// <summary>
        /// String fields start as null and are left out of the output while null. Int fields start
        /// at 0 and are always written.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string backupField;
        
        /// <summary>
        /// The attribute name broder_enable comes from the property name as spelled. Renaming the
        /// property changes the XML and stops existing documents from filling the value.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int broder_enableField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string broder_keyField;
        
        /// <summary>
        /// clone_mode, rotation_mode and volume_mode are bare ints with no constants defined, so
        /// any value, such as 90 or -1, is stored as given.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int clone_modeField;
        
        /// <summary>
        /// crop_type is text even though the mode values beside it are ints, so it never fails
        /// parsing and an unknown value is kept as read.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string crop_typeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int hField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string nameField;
        
        /// <summary>
        /// path is stored as text only, and nothing here checks it or resolves it.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string pathField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int rotation_modeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int transparencyField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string unique_identifierField;
        
        /// <summary>
        /// video_type is an int, so non-numeric text in this attribute makes deserialization fail
        /// rather than falling back to 0.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int video_typeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int volume_modeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int wField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int xField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int yField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int z_orderField;
        
        /// <summary>
        /// Each property passes straight through to its field, with no checks or notifications.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string backup {
            get {
                return this.backupField;
            }
            set {
                this.backupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int broder_enable {
            get {
                return this.broder_enableField;
            }
            set {
                this.broder_enableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string broder_key {
            get {
                return this.broder_keyField;
            }
            set {
                this.broder_keyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int clone_mode {
            get {
                return this.clone_modeField;
            }
            set {
                this.clone_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string crop_type {
            get {
                return this.crop_typeField;
            }
            set {
                this.crop_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int h {
            get {
                return this.hField;
            }
            set {
                this.hField = value;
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
        public string path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int rotation_mode {
            get {
                return this.rotation_modeField;
            }
            set {
                this.rotation_modeField = value;
            }
        }
        
        /// <summary>
        /// transparency accepts any int, with no clamping to a range.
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
        public string unique_identifier {
            get {
                return this.unique_identifierField;
            }
            set {
                this.unique_identifierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int video_type {
            get {
                return this.video_typeField;
            }
            set {
                this.video_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int volume_mode {
            get {
                return this.volume_modeField;
            }
            set {
                this.volume_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int w {
            get {
                return this.wField;
            }
            set {
                this.wField = value;
            }
        }
        
        /// <summary>
        /// x, y, w, h and z_order are independent ints. A value such as x="-20" is kept, and
        /// nothing checks that they fit any bounds.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int x {
            get {
                return this.xField;
            }
            set {
                this.xField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int y {
            get {
                return this.yField;
            }
            set {
                this.yField = value;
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
        /// Creating the list here lets deserialization and callers add units without a null check.
        /// A video element with no video_unit children yields an empty list, unless the setter is
        /// given null.
        /// </summary>
        public VideoType() {
            this.video_unitField = new System.Collections.Generic.List<VideoUnitType>();
        }
        
        /// <summary>
        /// Units are repeated video_unit elements directly under video, with no wrapper. They must
        /// use the same XML namespace as the video element, or they are skipped as unknown. Every
        /// attribute is written before them regardless of declaration order, and any further
        /// element member would also need an Order value.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("video_unit", Order=0)]
        public System.Collections.Generic.List<VideoUnitType> video_unit {
            get {
                return this.video_unitField;
            }
            set {
                this.video_unitField = value;
            }
        }
    }
}
