/*
 * Carries one row's settings as flat XML attributes for XmlSerializer: twelve ints and three
 * strings, with no child elements and no logic beyond storing values. Its column_id, column_width
 * and display attributes have the same names and types as those in DbSpecifyColumnType, though
 * nothing here links the two classes. Every member reads or writes one private field, so an
 * instance keeps no other state and its members can be called in any order.
 */
namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these accessors, and Serializable lets
    /// runtime serializers copy the private fields, which hold all of the state.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class DbSpecifyRowType {
        
        /// <summary>
        /// EditorBrowsable only hides the backing fields from code completion; all reading and
        /// writing still goes through the public properties.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int align_horizontalField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int align_verticalField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int column_idField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int column_widthField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string displayField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int edit_sizeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int font_boldField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int font_italicField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string font_nameField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int font_sizeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int font_underlineField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int row_heightField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int row_idField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int specify_typeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string unique_identifierField;
        
        /// <summary>
        /// Each int attribute must parse as a whole number on read; text such as an empty value or
        /// a decimal makes XmlSerializer throw instead of leaving the default.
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
        public int align_vertical {
            get {
                return this.align_verticalField;
            }
            set {
                this.align_verticalField = value;
            }
        }
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int edit_size {
            get {
                return this.edit_sizeField;
            }
            set {
                this.edit_sizeField = value;
            }
        }
        
        /// <summary>
        /// font_bold, font_italic and font_underline are plain ints with no range check, so any
        /// integer in the XML is kept and written back unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int font_bold {
            get {
                return this.font_boldField;
            }
            set {
                this.font_boldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int font_italic {
            get {
                return this.font_italicField;
            }
            set {
                this.font_italicField = value;
            }
        }
        
        /// <summary>
        /// font_name is the only string among the font settings; a present but empty attribute
        /// gives an empty string, an absent one gives null, and only the null case is left out on
        /// write.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string font_name {
            get {
                return this.font_nameField;
            }
            set {
                this.font_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int font_size {
            get {
                return this.font_sizeField;
            }
            set {
                this.font_sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int font_underline {
            get {
                return this.font_underlineField;
            }
            set {
                this.font_underlineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int row_height {
            get {
                return this.row_heightField;
            }
            set {
                this.row_heightField = value;
            }
        }
        
        /// <summary>
        /// row_id and column_id are independent ints; nothing here checks that they are unique or
        /// that the pair matches a column element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int row_id {
            get {
                return this.row_idField;
            }
            set {
                this.row_idField = value;
            }
        }
        
        /// <summary>
        /// specify_type is stored as a bare int, and this class maps it to no names.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int specify_type {
            get {
                return this.specify_typeField;
            }
            set {
                this.specify_typeField = value;
            }
        }
        
        /// <summary>
        /// unique_identifier is free text with no format or uniqueness check here, so two rows may
        /// carry the same value after deserialization.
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
