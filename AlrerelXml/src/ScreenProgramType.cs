/*
 * Describes one screen program as a single XML element whose settings are all attributes:
 * scheduling times, background, playback and ordering values, each mapped one to one onto a
 * private field. Strings are kept exactly as read, including time values, so any parsing or
 * validation belongs to the code that uses them. Integers are parsed on read and always written.
 * The class has no children and no methods, so its only contract is the attribute names and types,
 * which the property names define directly.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The class attributes match the other model types, so this element shares their namespace and
    /// can also be serialized on its own as a root.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class ScreenProgramType {
        
        /// <summary>
        /// aging_start_time and aging_stop_time are strings, not DateTime, so no format is imposed;
        /// an empty attribute reads back as an empty string, while a missing one reads back as
        /// null.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string aging_start_timeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string aging_stop_timeField;
        
        /// <summary>
        /// bg_color and bg_pic are strings kept verbatim; neither is parsed, so an invalid colour
        /// or image reference is only found by whatever consumes them.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string bg_colorField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string bg_picField;
        
        /// <summary>
        /// bgmusic_enable is a string while broder_enable is an int, so these two switches are
        /// written and read in different forms and do not share a value range.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string bgmusic_enableField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int broder_enableField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string broder_keyField;
        
        /// <summary>
        /// DeviceType keeps its capitalised name as the attribute name, and XML names are
        /// case-sensitive, so a file spelling it differently leaves this null.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string DeviceTypeField;
        
        /// <summary>
        /// is_checked and locked are ints rather than bools, so any integer is accepted on read,
        /// not just 0 and 1.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int is_checkedField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int lockedField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string nameField;
        
        /// <summary>
        /// order and priority are plain ints; nothing here sorts programs or checks for duplicates,
        /// so two programs may share an order.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int orderField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string pathField;
        
        /// <summary>
        /// period_ontime and period_offtime are strings read verbatim; nothing compares them, so an
        /// on time later than the off time is kept as is.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string period_offtimeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string period_ontimeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string play_agingField;
        
        /// <summary>
        /// play_peroid keeps its spelling as the attribute name, and changing the property name
        /// would stop existing files from filling this field.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string play_peroidField;
        
        /// <summary>
        /// play_second, play_time, play_week and time are independent ints; this class computes and
        /// enforces no relation between them.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int play_secondField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int play_timeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int play_weekField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int priorityField;
        
        /// <summary>
        /// program_share is a string attribute and, like the other strings, is omitted from the
        /// output when null.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string program_shareField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int timeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string unique_identifierField;
        
        /// <summary>
        /// week_enable is a string while play_week is an int; both round-trip unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string week_enableField;
        
        /// <summary>
        /// Each getter and setter only moves the value to and from its own field, so setting one
        /// property never updates another; for example, setting aging_start_time after
        /// aging_stop_time leaves both as given.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string aging_start_time {
            get {
                return this.aging_start_timeField;
            }
            set {
                this.aging_start_timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string aging_stop_time {
            get {
                return this.aging_stop_timeField;
            }
            set {
                this.aging_stop_timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string bg_color {
            get {
                return this.bg_colorField;
            }
            set {
                this.bg_colorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string bg_pic {
            get {
                return this.bg_picField;
            }
            set {
                this.bg_picField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string bgmusic_enable {
            get {
                return this.bgmusic_enableField;
            }
            set {
                this.bgmusic_enableField = value;
            }
        }
        
        /// <summary>
        /// Int attribute: non-numeric text here makes the whole deserialization throw rather than
        /// skip this one value.
        /// </summary>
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
        public string DeviceType {
            get {
                return this.DeviceTypeField;
            }
            set {
                this.DeviceTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int is_checked {
            get {
                return this.is_checkedField;
            }
            set {
                this.is_checkedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int locked {
            get {
                return this.lockedField;
            }
            set {
                this.lockedField = value;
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
        
        /// <summary>
        /// Because int attributes are always emitted, a program whose order was never set is saved
        /// with order="0".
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
        public string period_offtime {
            get {
                return this.period_offtimeField;
            }
            set {
                this.period_offtimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string period_ontime {
            get {
                return this.period_ontimeField;
            }
            set {
                this.period_ontimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string play_aging {
            get {
                return this.play_agingField;
            }
            set {
                this.play_agingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string play_peroid {
            get {
                return this.play_peroidField;
            }
            set {
                this.play_peroidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int play_second {
            get {
                return this.play_secondField;
            }
            set {
                this.play_secondField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int play_time {
            get {
                return this.play_timeField;
            }
            set {
                this.play_timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int play_week {
            get {
                return this.play_weekField;
            }
            set {
                this.play_weekField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int priority {
            get {
                return this.priorityField;
            }
            set {
                this.priorityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string program_share {
            get {
                return this.program_shareField;
            }
            set {
                this.program_shareField = value;
            }
        }
        
        /// <summary>
        /// time is written as an integer attribute named exactly time; this class applies no unit
        /// to it.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int time {
            get {
                return this.timeField;
            }
            set {
                this.timeField = value;
            }
        }
        
        /// <summary>
        /// unique_identifier is free text with no uniqueness check.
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string week_enable {
            get {
                return this.week_enableField;
            }
            set {
                this.week_enableField = value;
            }
        }
    }
}
