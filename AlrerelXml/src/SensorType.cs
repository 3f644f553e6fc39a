namespace Alrerel.Xml
{
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class SensorType {
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private string unique_identifierField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private string nameField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private int xField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private int yField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private int hField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private int wField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private int sensor_typeField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private string fontField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private int font_sizeField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private int font_boldField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private int font_italicField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private int font_underlineField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private int dispaly_fixed_textField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private string fixed_textField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private string fixed_text_colorField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private string normal_colorField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private string threshold_colorField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private int z_orderField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private string boardAddrField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private string sensorAddrTypeField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private int updateFrequencyField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private string deviceTypeField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private string protocolVerField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private int unitTypeField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private int showUnitField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private int significantDigitsField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private float unitCoefficientField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private int physicalTypeField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private float correctionField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private int thresh_modeField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private int unit_scaleField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private int threshField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private string bg_picField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private string matrix_pathField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private int transparencyField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private int linkField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private int broder_enableField;
        
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private string broder_keyField;
        
        private static System.Xml.Serialization.XmlSerializer serializer;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string unique_identifier {
            get { return this.unique_identifierField; }
            set { this.unique_identifierField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get { return this.nameField; }
            set { this.nameField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int x {
            get { return this.xField; }
            set { this.xField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int y {
            get { return this.yField; }
            set { this.yField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int h {
            get { return this.hField; }
            set { this.hField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int w {
            get { return this.wField; }
            set { this.wField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int sensor_type {
            get { return this.sensor_typeField; }
            set { this.sensor_typeField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string font {
            get { return this.fontField; }
            set { this.fontField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int font_size {
            get { return this.font_sizeField; }
            set { this.font_sizeField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int font_bold {
            get { return this.font_boldField; }
            set { this.font_boldField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int font_italic {
            get { return this.font_italicField; }
            set { this.font_italicField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int font_underline {
            get { return this.font_underlineField; }
            set { this.font_underlineField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int dispaly_fixed_text {
            get { return this.dispaly_fixed_textField; }
            set { this.dispaly_fixed_textField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string fixed_text {
            get { return this.fixed_textField; }
            set { this.fixed_textField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string fixed_text_color {
            get { return this.fixed_text_colorField; }
            set { this.fixed_text_colorField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string normal_color {
            get { return this.normal_colorField; }
            set { this.normal_colorField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string threshold_color {
            get { return this.threshold_colorField; }
            set { this.threshold_colorField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int z_order {
            get { return this.z_orderField; }
            set { this.z_orderField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string boardAddr {
            get { return this.boardAddrField; }
            set { this.boardAddrField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sensorAddrType {
            get { return this.sensorAddrTypeField; }
            set { this.sensorAddrTypeField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int updateFrequency
        {
            get { return this.updateFrequencyField; }
            set { this.updateFrequencyField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string deviceType {
            get { return this.deviceTypeField; }
            set { this.deviceTypeField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string protocolVer {
            get { return this.protocolVerField; }
            set { this.protocolVerField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int unitType {
            get { return this.unitTypeField; }
            set { this.unitTypeField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int showUnit {
            get { return this.showUnitField; }
            set { this.showUnitField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int significantDigits {
            get { return this.significantDigitsField; }
            set { this.significantDigitsField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float unitCoefficient {
            get { return this.unitCoefficientField; }
            set { this.unitCoefficientField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int physicalType {
            get { return this.physicalTypeField; }
            set { this.physicalTypeField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float correction {
            get { return this.correctionField; }
            set { this.correctionField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int thresh_mode {
            get { return this.thresh_modeField; }
            set { this.thresh_modeField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int unit_scale {
            get { return this.unit_scaleField; }
            set { this.unit_scaleField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int thresh
        {
            get { return this.threshField; }
            set { this.threshField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string bg_pic {
            get { return this.bg_picField; }
            set { this.bg_picField = value; }
        }


        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string matrix_path {
            get { return this.matrix_pathField; }
            set { this.matrix_pathField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int transparency {
            get { return this.transparencyField; }
            set { this.transparencyField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int link {
            get { return this.linkField; }
            set { this.linkField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int broder_enable {
            get { return this.broder_enableField; }
            set { this.broder_enableField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string broder_key {
            get { return this.broder_keyField; }
            set { this.broder_keyField = value; }
        }


        private static System.Xml.Serialization.XmlSerializer Serializer
        {
            get { return serializer ?? (serializer = new System.Xml.Serialization.XmlSerializer(typeof(SensorType))); }
        }

        /// <summary>
        /// Serializes current SensorType object into an XML document
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize(System.Text.Encoding encoding)
        {
            System.IO.StreamReader streamReader = null;
            System.IO.MemoryStream memoryStream = null;
            try
            {
                memoryStream = new System.IO.MemoryStream();
                var xmlWriterSettings = new System.Xml.XmlWriterSettings { Encoding = encoding };
                var xmlWriter = System.Xml.XmlWriter.Create(memoryStream, xmlWriterSettings);
                Serializer.Serialize(xmlWriter, this);
                memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                streamReader = new System.IO.StreamReader(memoryStream, encoding);
                return streamReader.ReadToEnd();
            }
            finally
            {
                if (streamReader != null)
                    streamReader.Dispose();
                if (memoryStream != null)
                    memoryStream.Dispose();
            }
        }

        /// <summary>
        /// Serializes current SensorType object into an XML document
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize()
        {
            return Serialize(System.Text.Encoding.ASCII);
        }

        /// <summary>
        /// Deserializes workflow markup into an SensorType object
        /// </summary>
        /// <param name="xml">string workflow markup to deserialize</param>
        /// <param name="obj">Output SensorType object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this SensorType object can be deserialized</returns>
        public static bool Deserialize(string xml, out SensorType obj, out System.Exception exception)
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

        public static bool Deserialize(string xml, out SensorType obj)
        {
            System.Exception exception = null;
            return Deserialize(xml, out obj, out exception);
        }

        public static SensorType Deserialize(string xml)
        {
            System.IO.StringReader stringReader = null;
            try
            {
                stringReader = new System.IO.StringReader(xml);
                return ((SensorType)(Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
            }
            finally
            {
                if (stringReader != null)
                    stringReader.Dispose();
            }
        }

        /// <summary>
        /// Serializes current SensorType object into file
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
                var xml = Serialize(encoding);
                streamWriter = new System.IO.StreamWriter(fileName, false, encoding);
                streamWriter.WriteLine(xml);
                streamWriter.Close();
            }
            finally
            {
                if (streamWriter != null) streamWriter.Dispose();
            }
        }

        /// <summary>
        /// Deserializes xml markup from file into an SensorType object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <param name="obj">Output SensorType object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this SensorType object can be deserialized</returns>
        public static bool LoadFromFile(string fileName, System.Text.Encoding encoding, out SensorType obj, out System.Exception exception)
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

        public static bool LoadFromFile(string fileName, out SensorType obj, out System.Exception exception)
        {
            return LoadFromFile(fileName, System.Text.Encoding.UTF8, out obj, out exception);
        }

        public static bool LoadFromFile(string fileName, out SensorType obj)
        {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        public static SensorType LoadFromFile(string fileName)
        {
            return LoadFromFile(fileName, System.Text.Encoding.UTF8);
        }



        public static SensorType LoadFromFile(string fileName, System.Text.Encoding encoding)
        {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try
            {
                file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                sr = new System.IO.StreamReader(file, encoding);
                string xml = sr.ReadToEnd();
                sr.Close();
                file.Close();
                return Deserialize(xml);
            }
            finally
            {
                if (file != null) file.Dispose();
                if (sr != null) sr.Dispose();
            }
        }
    }
}
