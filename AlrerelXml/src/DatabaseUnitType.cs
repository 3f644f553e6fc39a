namespace Alrerel.Xml
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class DatabaseUnitType {
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<object> itemsField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string unique_identifierField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int orderField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string database_typeField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string db_ipField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int db_portField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string user_nameField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string user_pwdField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string db_nameField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int update_timeField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string bg_file_imageField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string bg_imageField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int stay_timeField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int display_effectsField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string display_effects_nameField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int display_speedField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int clear_effectsField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int clear_speedField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int pixel_speedField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string bg_oddLines_colorField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string bg_evenLines_colorField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string text_oddLines_colorField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string text_evenLines_colorField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int font_codeField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string font_nameField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int font_sizeField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int font_boldField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int font_italicField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int font_underlineField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int font_strikeoutField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int font_noAntialiasField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int align_horizontalField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int align_verticalField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string auto_lfField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int lines_sizesField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string head_typeField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string row_to_columnField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int paint_tableField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int line_widthField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int linearField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string line_colorField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int row_countField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int column_countField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int row_heightField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int column_widthField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string cmd_dataField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string cmd_fieldnameField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string display_dataField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string table_nameField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string column_nameField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int custom_display_linesField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string custom_display_sqlField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int display_linesField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string turn_page_horizontalField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string turn_page_verticalField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string turn_page_orderField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string display_fieldnameField;
        
        private static System.Xml.Serialization.XmlSerializer serializer;
        private string uniqueIdentifierValue;
        private int orderValue;
        private string databaseTypeValue;
        private string dbIpValue;
        private int dbPortValue;
        private string userNameValue;
        private string userPwdValue;
        private string dbNameValue;
        private int updateTimeValue;
        private string bgFileImageValue;
        private string bgImageValue;
        private int stayTimeValue;
        private int displayEffectsValue;
        private string displayEffectsNameValue;
        private int displaySpeedValue;
        private int clearEffectsValue;
        private int clearSpeedValue;
        private int pixelSpeedValue;
        private string bgOddLinesColorValue;
        private string bgEvenLinesColorValue;
        private string textOddLinesColorValue;
        private string textEvenLinesColorValue;
        private int fontCodeValue;
        private string fontNameValue;
        private int fontSizeValue;
        private int fontBoldValue;
        private int fontItalicValue;
        private int fontUnderlineValue;
        private int fontStrikeoutValue;
        private int fontNoAntialiasValue;
        private int alignHorizontalValue;
        private int alignVerticalValue;
        private string autoLfValue;
        private int linesSizesValue;
        private string headTypeValue;
        private string rowToColumnValue;
        private int paintTableValue;
        private int lineWidthValue;
        private int linearValue;
        private string lineColorValue;
        private int rowCountValue;
        private int columnCountValue;
        private int rowHeightValue;
        private int columnWidthValue;
        private string cmdDataValue;
        private string cmdFieldnameValue;
        private string displayDataValue;
        private string tableNameValue;
        private string columnNameValue;
        private int customDisplayLinesValue;
        private string customDisplaySqlValue;
        private int displayLinesValue;
        private string turnPageHorizontalValue;
        private string turnPageVerticalValue;
        private string turnPageOrderValue;
        private string displayFieldnameValue;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string unique_identifier
        {
            get
            {
                return this.uniqueIdentifierValue;
            }
            set
            {
                this.uniqueIdentifierValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int order
        {
            get
            {
                return this.orderValue;
            }
            set
            {
                this.orderValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string database_type
        {
            get
            {
                return this.databaseTypeValue;
            }
            set
            {
                this.databaseTypeValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string db_ip
        {
            get
            {
                return this.dbIpValue;
            }
            set
            {
                this.dbIpValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int db_port
        {
            get
            {
                return this.dbPortValue;
            }
            set
            {
                this.dbPortValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string user_name
        {
            get
            {
                return this.userNameValue;
            }
            set
            {
                this.userNameValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string user_pwd
        {
            get
            {
                return this.userPwdValue;
            }
            set
            {
                this.userPwdValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string db_name
        {
            get
            {
                return this.dbNameValue;
            }
            set
            {
                this.dbNameValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int update_time
        {
            get
            {
                return this.updateTimeValue;
            }
            set
            {
                this.updateTimeValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string bg_file_image
        {
            get
            {
                return this.bgFileImageValue;
            }
            set
            {
                this.bgFileImageValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string bg_image
        {
            get
            {
                return this.bgImageValue;
            }
            set
            {
                this.bgImageValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int stay_time
        {
            get
            {
                return this.stayTimeValue;
            }
            set
            {
                this.stayTimeValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int display_effects
        {
            get
            {
                return this.displayEffectsValue;
            }
            set
            {
                this.displayEffectsValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string display_effects_name
        {
            get
            {
                return this.displayEffectsNameValue;
            }
            set
            {
                this.displayEffectsNameValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int display_speed
        {
            get
            {
                return this.displaySpeedValue;
            }
            set
            {
                this.displaySpeedValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int clear_effects
        {
            get
            {
                return this.clearEffectsValue;
            }
            set
            {
                this.clearEffectsValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int clear_speed
        {
            get
            {
                return this.clearSpeedValue;
            }
            set
            {
                this.clearSpeedValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int pixel_speed
        {
            get
            {
                return this.pixelSpeedValue;
            }
            set
            {
                this.pixelSpeedValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string bg_oddLines_color
        {
            get
            {
                return this.bgOddLinesColorValue;
            }
            set
            {
                this.bgOddLinesColorValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string bg_evenLines_color
        {
            get
            {
                return this.bgEvenLinesColorValue;
            }
            set
            {
                this.bgEvenLinesColorValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string text_oddLines_color
        {
            get
            {
                return this.textOddLinesColorValue;
            }
            set
            {
                this.textOddLinesColorValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string text_evenLines_color
        {
            get
            {
                return this.textEvenLinesColorValue;
            }
            set
            {
                this.textEvenLinesColorValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int font_code
        {
            get
            {
                return this.fontCodeValue;
            }
            set
            {
                this.fontCodeValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string font_name
        {
            get
            {
                return this.fontNameValue;
            }
            set
            {
                this.fontNameValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int font_size
        {
            get
            {
                return this.fontSizeValue;
            }
            set
            {
                this.fontSizeValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int font_bold
        {
            get
            {
                return this.fontBoldValue;
            }
            set
            {
                this.fontBoldValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int font_italic
        {
            get
            {
                return this.fontItalicValue;
            }
            set
            {
                this.fontItalicValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int font_underline
        {
            get
            {
                return this.fontUnderlineValue;
            }
            set
            {
                this.fontUnderlineValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int font_strikeout
        {
            get
            {
                return this.fontStrikeoutValue;
            }
            set
            {
                this.fontStrikeoutValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int font_noAntialias
        {
            get
            {
                return this.fontNoAntialiasValue;
            }
            set
            {
                this.fontNoAntialiasValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int align_horizontal
        {
            get
            {
                return this.alignHorizontalValue;
            }
            set
            {
                this.alignHorizontalValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int align_vertical
        {
            get
            {
                return this.alignVerticalValue;
            }
            set
            {
                this.alignVerticalValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string auto_lf
        {
            get
            {
                return this.autoLfValue;
            }
            set
            {
                this.autoLfValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lines_sizes
        {
            get
            {
                return this.linesSizesValue;
            }
            set
            {
                this.linesSizesValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string head_type
        {
            get
            {
                return this.headTypeValue;
            }
            set
            {
                this.headTypeValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string row_to_column
        {
            get
            {
                return this.rowToColumnValue;
            }
            set
            {
                this.rowToColumnValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int paint_table
        {
            get
            {
                return this.paintTableValue;
            }
            set
            {
                this.paintTableValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int line_width
        {
            get
            {
                return this.lineWidthValue;
            }
            set
            {
                this.lineWidthValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int linear
        {
            get
            {
                return this.linearValue;
            }
            set
            {
                this.linearValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string line_color
        {
            get
            {
                return this.lineColorValue;
            }
            set
            {
                this.lineColorValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int row_count
        {
            get
            {
                return this.rowCountValue;
            }
            set
            {
                this.rowCountValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int column_count
        {
            get
            {
                return this.columnCountValue;
            }
            set
            {
                this.columnCountValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int row_height
        {
            get
            {
                return this.rowHeightValue;
            }
            set
            {
                this.rowHeightValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int column_width
        {
            get
            {
                return this.columnWidthValue;
            }
            set
            {
                this.columnWidthValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string cmd_data
        {
            get
            {
                return this.cmdDataValue;
            }
            set
            {
                this.cmdDataValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string cmd_fieldname
        {
            get
            {
                return this.cmdFieldnameValue;
            }
            set
            {
                this.cmdFieldnameValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string display_data
        {
            get
            {
                return this.displayDataValue;
            }
            set
            {
                this.displayDataValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string table_name
        {
            get
            {
                return this.tableNameValue;
            }
            set
            {
                this.tableNameValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string column_name
        {
            get
            {
                return this.columnNameValue;
            }
            set
            {
                this.columnNameValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int custom_display_lines
        {
            get
            {
                return this.customDisplayLinesValue;
            }
            set
            {
                this.customDisplayLinesValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string custom_display_sql
        {
            get
            {
                return this.customDisplaySqlValue;
            }
            set
            {
                this.customDisplaySqlValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int display_lines
        {
            get
            {
                return this.displayLinesValue;
            }
            set
            {
                this.displayLinesValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string turn_page_horizontal
        {
            get
            {
                return this.turnPageHorizontalValue;
            }
            set
            {
                this.turnPageHorizontalValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string turn_page_vertical
        {
            get
            {
                return this.turnPageVerticalValue;
            }
            set
            {
                this.turnPageVerticalValue = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string turn_page_order
        {
            get
            {
                return this.turnPageOrderValue;
            }
            set
            {
                this.turnPageOrderValue = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string display_fieldname
        {
            get
            {
                return this.displayFieldnameValue;
            }
            set
            {
                this.displayFieldnameValue = value;
            }
        }
        public override string ToString()
        {
            return db_ip + "(" + user_name + ")";
        }

        public DatabaseUnitType()
        {
            this.itemsField = new System.Collections.Generic.List<object>();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("condition_display", typeof(ConditionDisplayType), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("specify_cell", typeof(DbSpecifyCellType), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("specify_column", typeof(DbSpecifyColumnType), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("specify_row", typeof(DbSpecifyRowType), Order = 0)]
        public System.Collections.Generic.List<object> Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        private static System.Xml.Serialization.XmlSerializer Serializer
        {
            get
            {
                if ((serializer == null))
                {
                    serializer = new System.Xml.Serialization.XmlSerializer(typeof(DatabaseUnitType));
                }
                return serializer;
            }
        }

        /// <summary>
        /// Serializes current DatabaseUnitType object into an XML document
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize(System.Text.Encoding encoding)
        {
            System.IO.StreamReader streamReader = null;
            System.IO.MemoryStream memoryStream = null;
            try
            {
                memoryStream = new System.IO.MemoryStream();
                System.Xml.XmlWriterSettings xmlWriterSettings = new System.Xml.XmlWriterSettings();
                xmlWriterSettings.Encoding = encoding;
                System.Xml.XmlWriter xmlWriter = System.Xml.XmlWriter.Create(memoryStream, xmlWriterSettings);
                Serializer.Serialize(xmlWriter, this);
                memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                streamReader = new System.IO.StreamReader(memoryStream, encoding);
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

        /// <summary>
        /// Serializes current DatabaseUnitType object into an XML document
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize()
        {
            return Serialize(System.Text.Encoding.ASCII);
        }

        /// <summary>
        /// Deserializes workflow markup into an DatabaseUnitType object
        /// </summary>
        /// <param name="xml">string workflow markup to deserialize</param>
        /// <param name="obj">Output DatabaseUnitType object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool Deserialize(string xml, out DatabaseUnitType obj, out System.Exception exception)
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

        public static bool Deserialize(string xml, out DatabaseUnitType obj)
        {
            System.Exception exception = null;
            return Deserialize(xml, out obj, out exception);
        }

        public static DatabaseUnitType Deserialize(string xml)
        {
            System.IO.StringReader stringReader = null;
            try
            {
                stringReader = new System.IO.StringReader(xml);
                return ((DatabaseUnitType)(Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
            }
            finally
            {
                if ((stringReader != null))
                {
                    stringReader.Dispose();
                }
            }
        }

        /// <summary>
        /// Serializes current DatabaseUnitType object into file
        /// </summary>
        /// <param name="fileName">full path of outupt xml file</param>
        /// <param name="exception">output Exception value if failed</param>
        /// <returns>true if can serialize and save into file; otherwise, false</returns>
        public virtual bool SaveToFile(string fileName, System.Text.Encoding encoding, out System.Exception exception)
        {
            exception = null;
            try
            {
                SaveToFile(fileName, encoding);
                return true;
            }
            catch (System.Exception e)
            {
                exception = e;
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
            System.IO.StreamWriter streamWriter = null;
            try
            {
                string xmlString = Serialize(encoding);
                streamWriter = new System.IO.StreamWriter(fileName, false, encoding);
                streamWriter.WriteLine(xmlString);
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

        /// <summary>
        /// Deserializes xml markup from file into an DatabaseUnitType object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <param name="obj">Output DatabaseUnitType object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool LoadFromFile(string fileName, System.Text.Encoding encoding, out DatabaseUnitType obj, out System.Exception exception)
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

        public static bool LoadFromFile(string fileName, out DatabaseUnitType obj, out System.Exception exception)
        {
            return LoadFromFile(fileName, System.Text.Encoding.UTF8, out obj, out exception);
        }

        public static bool LoadFromFile(string fileName, out DatabaseUnitType obj)
        {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        public static DatabaseUnitType LoadFromFile(string fileName)
        {
            return LoadFromFile(fileName, System.Text.Encoding.UTF8);
        }

        public static DatabaseUnitType LoadFromFile(string fileName, System.Text.Encoding encoding)
        {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try
            {
                file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                sr = new System.IO.StreamReader(file, encoding);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
                return Deserialize(xmlString);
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
    }
}
