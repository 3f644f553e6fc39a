namespace Alrerel.Xml {
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;

    /// <summary>
    /// Class representing the "DatabaseType" XML type.
    /// </summary>
    [Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public partial class DatabaseType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string unique_identifier {
            get {
                return this.uniqueIdentifierValue;
            }
            set {
                this.uniqueIdentifierValue = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameValue;
            }
            set {
                this.nameValue = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int h {
            get {
                return this.heightValue;
            }
            set {
                this.heightValue = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int w {
            get {
                return this.widthValue;
            }
            set {
                this.widthValue = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int x {
            get {
                return this.xValue;
            }
            set {
                this.xValue = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int y {
            get {
                return this.yValue;
            }
            set {
                this.yValue = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int z_order {
            get {
                return this.zOrderValue;
            }
            set {
                this.zOrderValue = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int transparency {
            get {
                return this.transparencyValue;
            }
            set {
                this.transparencyValue = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int bg_transparency {
            get {
                return this.bgTransparencyValue;
            }
            set {
                this.bgTransparencyValue = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string path {
            get {
                return this.pathValue;
            }
            set {
                this.pathValue = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int broder_enable {
            get {
                return this.borderEnableValue;
            }
            set {
                this.borderEnableValue = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string broder_key {
            get {
                return this.borderKeyValue;
            }
            set {
                this.borderKeyValue = value;
            }
        }
        
        public DatabaseType() {
            this.db_unitField = new System.Collections.Generic.List<DatabaseUnitType>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("db_unit", Order=0)]
        public System.Collections.Generic.List<DatabaseUnitType> db_unit {
            get {
                return this.db_unitField;
            }
            set {
                this.db_unitField = value;
            }
        }
        
        private static System.Xml.Serialization.XmlSerializer Serializer {
            get {
                if ((serializer == null)) {
                    serializer = new System.Xml.Serialization.XmlSerializer(typeof(DatabaseType));
                }
                return serializer;
            }
        }
        
        /// <summary>
        /// Serializes current DatabaseType object into an XML document
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize(System.Text.Encoding encoding) {
            System.IO.StreamReader streamReader = null;
            System.IO.MemoryStream memoryStream = null;
            try {
                memoryStream = new System.IO.MemoryStream();
                System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
                settings.Encoding = encoding;
                System.Xml.XmlWriter xmlWriter = System.Xml.XmlWriter.Create(memoryStream, settings);
                Serializer.Serialize(xmlWriter, this);
                memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                streamReader = new System.IO.StreamReader(memoryStream, encoding);
                return streamReader.ReadToEnd();
            }
            finally {
                if ((streamReader != null)) {
                    streamReader.Dispose();
                }
                if ((memoryStream != null)) {
                    memoryStream.Dispose();
                }
            }
        }
        
        public virtual string Serialize() {
            return this.Serialize(System.Text.Encoding.ASCII);
        }

        /// <summary>
        /// Deserializes a string that represents a valid DatabaseType object into a new DatabaseType object
        /// </summary>
        /// <param name="xml">string value</param>
        /// <param name="obj">DatabaseType object</param>
        /// <param name="exception">Exception object if deserialize failed</param>
        /// <returns>True if deserialize succesfuly, otherwise False</returns>
        public static bool Deserialize(string xml, out DatabaseType obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = Deserialize(xml);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool Deserialize(string xml, out DatabaseType obj) {
            System.Exception exception = null;
            return Deserialize(xml, out obj, out exception);
        }
        
        public static DatabaseType Deserialize(string xml) {
            System.IO.StringReader stringReader = null;
            try {
                stringReader = new System.IO.StringReader(xml);
                return ((DatabaseType)(Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
            }
            finally {
                if ((stringReader != null)) {
                    stringReader.Dispose();
                }
            }
        }
        
        /// <summary>
        /// Saves current DatabaseType object into a file
        /// </summary>
        /// <param name="fileName">name of the file</param>
        /// <param name="exception">Exception object if save failed</param>
        /// <returns>True if saved successfully, otherwise False</returns>
        public virtual bool SaveToFile(string fileName, System.Text.Encoding encoding, out System.Exception exception) {
            exception = null;
            try {
                this.SaveToFile(fileName, encoding);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            return this.SaveToFile(fileName, System.Text.Encoding.ASCII, out exception);
        }
        
        public virtual void SaveToFile(string fileName) {
            this.SaveToFile(fileName, System.Text.Encoding.ASCII);
        }

        public virtual void SaveToFile(string fileName, System.Text.Encoding encoding) {
            System.IO.StreamWriter streamWriter = null;
            try {
                string xmlString = this.Serialize(encoding);
                streamWriter = new System.IO.StreamWriter(fileName, false, encoding ?? System.Text.Encoding.ASCII);
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            } finally {
                if ((streamWriter != null)) {
                    streamWriter.Dispose();
                }
            }
        }
        
        /// <summary>
        /// Deserializes an xml file into a DatabaseType object
        /// </summary>
        /// <param name="fileName">string XML file name</param>
        /// <param name="obj">Output DatabaseType object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>True if this file deserialized successfully</returns>
        public static bool LoadFromFile(string fileName, System.Text.Encoding encoding, out DatabaseType obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = LoadFromFile(fileName, encoding);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool LoadFromFile(string fileName, out DatabaseType obj, out System.Exception exception) {
            return LoadFromFile(fileName, System.Text.Encoding.UTF8, out obj, out exception);
        }
        
        public static bool LoadFromFile(string fileName, out DatabaseType obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        public static DatabaseType LoadFromFile(string fileName) {
            return LoadFromFile(fileName, System.Text.Encoding.UTF8);
        }
        
        public static DatabaseType LoadFromFile(string fileName, System.Text.Encoding encoding) {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try {
                file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                sr = new System.IO.StreamReader(file, encoding);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
                return Deserialize(xmlString);
            }
            finally {
                if ((file != null)) {
                    file.Dispose();
                }
                if ((sr != null)) {
                    sr.Dispose();
                }
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<DatabaseUnitType> db_unitField;
        
        private static System.Xml.Serialization.XmlSerializer serializer;
        
        private string uniqueIdentifierValue;
        
        private string nameValue;
        
        private int heightValue;
        
        private int widthValue;
        
        private int xValue;
        
        private int yValue;
        
        private int zOrderValue;
        
        private int transparencyValue;
        
        private int bgTransparencyValue;
        
        private string pathValue;
        
        private int borderEnableValue;
        
        private string borderKeyValue;
    }
}
