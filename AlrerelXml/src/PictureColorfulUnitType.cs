/*
 * Maps eleven values onto attributes of a single XML element for XmlSerializer, each property a
 * direct pass-through to its private field. Only file and unique_identifier are strings, omitted
 * when null. The other nine are ints that are always written and default to 0 when their attribute
 * is absent. The four wave_ values, display_effects and display_speed, align_horizontal, order and
 * stay_time are independent, because no property reads or adjusts another. This keeps the class a
 * plain data carrier whose rules live wherever its values are used.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// As a root, the element takes the class name in the shared namespace. IsNullable=true permits
    /// a null root written as xsi:nil.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class PictureColorfulUnitType {
        
        /// <summary>
        /// The private fields are hidden from IntelliSense only; formatter serialization copies
        /// them directly because of Serializable.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int align_horizontalField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int display_effectsField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int display_speedField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string fileField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int orderField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int stay_timeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string unique_identifierField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int wave_amplitudeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int wave_countField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int wave_effectsField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int wave_speedField;
        
        /// <summary>
        /// align_horizontal holds any int, and the class does not restrict it to a set of values.
        /// Text that is not a 32-bit integer makes Deserialize throw InvalidOperationException.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int align_horizontal {
            get {
                return this.align_horizontalField;
            }
            set {
                this.align_horizontalField = value;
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
        /// file is kept exactly as the attribute text; a missing attribute leaves it null rather
        /// than empty.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string file {
            get {
                return this.fileField;
            }
            set {
                this.fileField = value;
            }
        }
        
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
        /// stay_time, like the other ints, is written even when 0, so an absent attribute and an
        /// explicit 0 cannot be told apart after a round trip.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int stay_time {
            get {
                return this.stay_timeField;
            }
            set {
                this.stay_timeField = value;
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
        /// wave_amplitude, wave_count, wave_effects and wave_speed are four separate ints. Setting
        /// wave_effects does not change or require the others, and every one of them is emitted
        /// even when it is 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int wave_amplitude {
            get {
                return this.wave_amplitudeField;
            }
            set {
                this.wave_amplitudeField = value;
            }
        }
        
        /// <summary>
        /// wave_count is not checked against zero or negatives here; whatever integer the document
        /// holds is stored as is.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int wave_count {
            get {
                return this.wave_countField;
            }
            set {
                this.wave_countField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int wave_effects {
            get {
                return this.wave_effectsField;
            }
            set {
                this.wave_effectsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int wave_speed {
            get {
                return this.wave_speedField;
            }
            set {
                this.wave_speedField = value;
            }
        }
    }
}
