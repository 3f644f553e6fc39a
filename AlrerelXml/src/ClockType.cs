using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml;
using System;

namespace Alrerel.Xml
{
    [GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [XmlRootAttribute(Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class ClockType
    {
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string unique_identifierField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string nameField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int xField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int yField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int hField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int wField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int z_orderField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int transparencyField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string bg_picField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string bg_colorField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int clock_styleField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int clock_unit_styleField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int timediff_flagField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int timediff_hourField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int timediff_minField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string matrix_pathField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int fixed_enableField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string fixed_textField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string fontField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string font_colorField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int font_sizeField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int font_boldField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int font_italicField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int font_underlineField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int fixed_text_xField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int fixed_text_yField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int fixed_text_wField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int fixed_text_hField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int fixed_text_adaptiveField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int ymd_enableField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string ymd_textField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string ymd_fontField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string ymd_font_colorField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int ymd_font_sizeField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int ymd_font_boldField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int ymd_font_italicField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int ymd_font_underlineField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int ymd_xField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int ymd_yField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int ymd_wField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int ymd_hField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int ymd_adaptiveField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int week_enableField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string week_textField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string week_fontField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string week_font_colorField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int week_font_sizeField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int week_font_boldField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int week_font_italicField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int week_font_underlineField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int week_xField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int week_yField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int week_wField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int week_hField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int week_adaptiveField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int rightangle_shapeField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int rightangle_widthField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string rightangle_colorField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int integral_shapeField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int integral_widthField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string integral_colorField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int minute_shapeField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int minute_widthField;
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string minute_colorField;

        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private double hourhand_lengthField;

        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int hourhand_widthField;

        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string hourhand_colorField;

        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private double minhand_lengthField;

        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int minhand_widthField;

        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string minhand_colorField;

        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private double secondhand_lengthField;

        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int secondhand_widthField;

        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string secondhand_colorField;

        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int linkField;

        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private int broder_enableField;

        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string broder_keyField;

        private static System.Xml.Serialization.XmlSerializer serializer;
        
        [XmlAttributeAttribute()]
        public string unique_identifier
        {
            get
            {
                return this.unique_identifierField;
            }
            set
            {
                this.unique_identifierField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int x
        {
            get
            {
                return this.xField;
            }
            set
            {
                this.xField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int y
        {
            get
            {
                return this.yField;
            }
            set
            {
                this.yField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int h
        {
            get
            {
                return this.hField;
            }
            set
            {
                this.hField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int w
        {
            get
            {
                return this.wField;
            }
            set
            {
                this.wField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int z_order
        {
            get
            {
                return this.z_orderField;
            }
            set
            {
                this.z_orderField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int transparency
        {
            get
            {
                return this.transparencyField;
            }
            set
            {
                this.transparencyField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string bg_pic
        {
            get
            {
                return this.bg_picField;
            }
            set
            {
                this.bg_picField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string bg_color
        {
            get
            {
                return this.bg_colorField;
            }
            set
            {
                this.bg_colorField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int clock_style
        {
            get
            {
                return this.clock_styleField;
            }
            set
            {
                this.clock_styleField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int clock_unit_style
        {
            get
            {
                return this.clock_unit_styleField;
            }
            set
            {
                this.clock_unit_styleField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int timediff_flag
        {
            get
            {
                return this.timediff_flagField;
            }
            set
            {
                this.timediff_flagField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int timediff_hour
        {
            get
            {
                return this.timediff_hourField;
            }
            set
            {
                this.timediff_hourField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int timediff_min
        {
            get
            {
                return this.timediff_minField;
            }
            set
            {
                this.timediff_minField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string matrix_path
        {
            get
            {
                return this.matrix_pathField;
            }
            set
            {
                this.matrix_pathField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int fixed_enable
        {
            get
            {
                return this.fixed_enableField;
            }
            set
            {
                this.fixed_enableField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string fixed_text
        {
            get
            {
                return this.fixed_textField;
            }
            set
            {
                this.fixed_textField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string font
        {
            get
            {
                return this.fontField;
            }
            set
            {
                this.fontField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string font_color
        {
            get
            {
                return this.font_colorField;
            }
            set
            {
                this.font_colorField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int font_size
        {
            get
            {
                return this.font_sizeField;
            }
            set
            {
                this.font_sizeField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int font_bold
        {
            get
            {
                return this.font_boldField;
            }
            set
            {
                this.font_boldField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int font_italic
        {
            get
            {
                return this.font_italicField;
            }
            set
            {
                this.font_italicField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int font_underline
        {
            get
            {
                return this.font_underlineField;
            }
            set
            {
                this.font_underlineField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int fixed_text_x
        {
            get
            {
                return this.fixed_text_xField;
            }
            set
            {
                this.fixed_text_xField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int fixed_text_y
        {
            get
            {
                return this.fixed_text_yField;
            }
            set
            {
                this.fixed_text_yField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int fixed_text_w
        {
            get
            {
                return this.fixed_text_wField;
            }
            set
            {
                this.fixed_text_wField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int fixed_text_h
        {
            get
            {
                return this.fixed_text_hField;
            }
            set
            {
                this.fixed_text_hField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int fixed_text_adaptive
        {
            get
            {
                return this.fixed_text_adaptiveField;
            }
            set
            {
                this.fixed_text_adaptiveField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int ymd_enable
        {
            get
            {
                return this.ymd_enableField;
            }
            set
            {
                this.ymd_enableField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string ymd_text
        {
            get
            {
                return this.ymd_textField;
            }
            set
            {
                this.ymd_textField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string ymd_font
        {
            get
            {
                return this.ymd_fontField;
            }
            set
            {
                this.ymd_fontField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string ymd_font_color
        {
            get
            {
                return this.ymd_font_colorField;
            }
            set
            {
                this.ymd_font_colorField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int ymd_font_size
        {
            get
            {
                return this.ymd_font_sizeField;
            }
            set
            {
                this.ymd_font_sizeField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int ymd_font_bold
        {
            get
            {
                return this.ymd_font_boldField;
            }
            set
            {
                this.ymd_font_boldField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int ymd_font_italic
        {
            get
            {
                return this.ymd_font_italicField;
            }
            set
            {
                this.ymd_font_italicField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int ymd_font_underline
        {
            get
            {
                return this.ymd_font_underlineField;
            }
            set
            {
                this.ymd_font_underlineField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int ymd_x
        {
            get
            {
                return this.ymd_xField;
            }
            set
            {
                this.ymd_xField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int ymd_y
        {
            get
            {
                return this.ymd_yField;
            }
            set
            {
                this.ymd_yField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int ymd_w
        {
            get
            {
                return this.ymd_wField;
            }
            set
            {
                this.ymd_wField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int ymd_h
        {
            get
            {
                return this.ymd_hField;
            }
            set
            {
                this.ymd_hField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int ymd_adaptive
        {
            get
            {
                return this.ymd_adaptiveField;
            }
            set
            {
                this.ymd_adaptiveField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int week_enable
        {
            get
            {
                return this.week_enableField;
            }
            set
            {
                this.week_enableField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string week_text
        {
            get
            {
                return this.week_textField;
            }
            set
            {
                this.week_textField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string week_font
        {
            get
            {
                return this.week_fontField;
            }
            set
            {
                this.week_fontField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string week_font_color
        {
            get
            {
                return this.week_font_colorField;
            }
            set
            {
                this.week_font_colorField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int week_font_size
        {
            get
            {
                return this.week_font_sizeField;
            }
            set
            {
                this.week_font_sizeField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int week_font_bold
        {
            get
            {
                return this.week_font_boldField;
            }
            set
            {
                this.week_font_boldField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int week_font_italic
        {
            get
            {
                return this.week_font_italicField;
            }
            set
            {
                this.week_font_italicField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int week_font_underline
        {
            get
            {
                return this.week_font_underlineField;
            }
            set
            {
                this.week_font_underlineField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int week_x
        {
            get
            {
                return this.week_xField;
            }
            set
            {
                this.week_xField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int week_y
        {
            get
            {
                return this.week_yField;
            }
            set
            {
                this.week_yField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int week_w
        {
            get
            {
                return this.week_wField;
            }
            set
            {
                this.week_wField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int week_h
        {
            get
            {
                return this.week_hField;
            }
            set
            {
                this.week_hField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int week_adaptive
        {
            get
            {
                return this.week_adaptiveField;
            }
            set
            {
                this.week_adaptiveField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int rightangle_shape
        {
            get
            {
                return this.rightangle_shapeField;
            }
            set
            {
                this.rightangle_shapeField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int rightangle_width
        {
            get
            {
                return this.rightangle_widthField;
            }
            set
            {
                this.rightangle_widthField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string rightangle_color
        {
            get
            {
                return this.rightangle_colorField;
            }
            set
            {
                this.rightangle_colorField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int integral_shape
        {
            get
            {
                return this.integral_shapeField;
            }
            set
            {
                this.integral_shapeField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int integral_width
        {
            get
            {
                return this.integral_widthField;
            }
            set
            {
                this.integral_widthField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string integral_color
        {
            get
            {
                return this.integral_colorField;
            }
            set
            {
                this.integral_colorField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int minute_shape
        {
            get
            {
                return this.minute_shapeField;
            }
            set
            {
                this.minute_shapeField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int minute_width
        {
            get
            {
                return this.minute_widthField;
            }
            set
            {
                this.minute_widthField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string minute_color
        {
            get
            {
                return this.minute_colorField;
            }
            set
            {
                this.minute_colorField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public double hourhand_length
        {
            get
            {
                return this.hourhand_lengthField;
            }
            set
            {
                this.hourhand_lengthField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int hourhand_width
        {
            get
            {
                return this.hourhand_widthField;
            }
            set
            {
                this.hourhand_widthField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string hourhand_color
        {
            get
            {
                return this.hourhand_colorField;
            }
            set
            {
                this.hourhand_colorField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public double minhand_length
        {
            get
            {
                return this.minhand_lengthField;
            }
            set
            {
                this.minhand_lengthField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int minhand_width
        {
            get
            {
                return this.minhand_widthField;
            }
            set
            {
                this.minhand_widthField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string minhand_color
        {
            get
            {
                return this.minhand_colorField;
            }
            set
            {
                this.minhand_colorField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public double secondhand_length
        {
            get
            {
                return this.secondhand_lengthField;
            }
            set
            {
                this.secondhand_lengthField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int secondhand_width
        {
            get
            {
                return this.secondhand_widthField;
            }
            set
            {
                this.secondhand_widthField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string secondhand_color
        {
            get
            {
                return this.secondhand_colorField;
            }
            set
            {
                this.secondhand_colorField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int link
        {
            get
            {
                return this.linkField;
            }
            set
            {
                this.linkField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int broder_enable
        {
            get
            {
                return this.broder_enableField;
            }
            set
            {
                this.broder_enableField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string broder_key
        {
            get
            {
                return this.broder_keyField;
            }
            set
            {
                this.broder_keyField = value;
            }
        }
        private static XmlSerializer Serializer
        {
            get
            {
                if ((serializer == null))
                {
                    serializer = new XmlSerializer(typeof(ClockType));
                }
                return serializer;
            }
        }
        
        #region Serialize/Deserialize
        /// <summary>
        /// Serializes current ClockType object into an XML document
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize(System.Text.Encoding encoding)
        {
            StreamReader streamReader = null;
            MemoryStream memoryStream = null;
            try
            {
                memoryStream = new MemoryStream();
                XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
                xmlWriterSettings.Encoding = encoding;
                System.Xml.XmlWriter xmlWriter = System.Xml.XmlWriter.Create(memoryStream, xmlWriterSettings);
                Serializer.Serialize(xmlWriter, this);
                memoryStream.Seek(0, SeekOrigin.Begin);
                streamReader = new StreamReader(memoryStream, encoding);
                return streamReader.ReadToEnd();
            }
            finally
            {
                if ((streamReader != null))
                {
                    streamReader.Dispose();
                }
                if ((memoryStream != null))
                {
                    memoryStream.Dispose();
                }
            }
        }
        public virtual string Serialize()
        {
            return Serialize(System.Text.Encoding.ASCII);
        }

        /// <summary>
        /// Deserializes workflow markup into an ClockType object
        /// </summary>
        /// <param name="xml">string workflow markup to deserialize</param>
        /// <param name="obj">Output ClockType object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool Deserialize(string xml, out ClockType obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = Deserialize(xml);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }
        public static bool Deserialize(string xml, out ClockType obj)
        {
            System.Exception exception = null;
            return Deserialize(xml, out obj, out exception);
        }
        public static ClockType Deserialize(string xml)
        {
            StringReader stringReader = null;
            try
            {
                stringReader = new StringReader(xml);
                return ((ClockType)(Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
            }
            finally
            {
                if ((stringReader != null))
                {
                    stringReader.Dispose();
                }
            }
        }
        #endregion

        #region SaveToFile
        /// <summary>
        /// Serializes obj and writes the XML document to a file
        /// </summary>
        /// <param name="fileName">string xml file to save to</param>
        /// <param name="exception">output Exception value if save failed</param>
        /// <returns>true if successful; otherwise, false</returns>
        public virtual bool SaveToFile(string fileName, System.Text.Encoding encoding, out System.Exception exception)
        {
            exception = null;
            try
            {
                SaveToFile(fileName, encoding);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }
        public virtual bool SaveToFile(string fileName, out System.Exception exception)
        {
            return SaveToFile(fileName, System.Text.Encoding.ASCII, out exception);
        }
        public virtual void SaveToFile(string fileName)
        {
            SaveToFile(fileName, System.Text.Encoding.ASCII);
        }
        public virtual void SaveToFile(string fileName, System.Text.Encoding encoding)
        {
            StreamWriter streamWriter = null;
            try
            {
                string xml = Serialize(encoding);
                streamWriter = new StreamWriter(fileName, false, encoding);
                streamWriter.WriteLine(xml);
                streamWriter.Close();
            }
            finally
            {
                if ((streamWriter != null))
                {
                    streamWriter.Dispose();
                }
            }
        }
        #endregion

        #region LoadFromFile
        /// <summary>
        /// Creates a new ClockType object and populates it with data read from an XML file
        /// </summary>
        /// <param name="fileName">string xml file to load</param>
        /// <param name="obj">Output ClockType object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool LoadFromFile(string fileName, System.Text.Encoding encoding, out ClockType obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = LoadFromFile(fileName, encoding);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }
        public static bool LoadFromFile(string fileName, out ClockType obj, out System.Exception exception)
        {
            return LoadFromFile(fileName, System.Text.Encoding.UTF8, out obj, out exception);
        }
        public static bool LoadFromFile(string fileName, out ClockType obj)
        {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        public static ClockType LoadFromFile(string fileName)
        {
            return LoadFromFile(fileName, System.Text.Encoding.UTF8);
        }
        public static ClockType LoadFromFile(string fileName, System.Text.Encoding encoding)
        {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try
            {
                file = new System.IO.FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new System.IO.StreamReader(file, encoding);
                string xml = sr.ReadToEnd();
                sr.Close();
                file.Close();
                return Deserialize(xml);
            }
            finally
            {

                if ((file != null))
                {
                    file.Dispose();
                }
                if ((sr != null))
                {
                    sr.Dispose();
                }
            }
        }
        #endregion
    }
}
