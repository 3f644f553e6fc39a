using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Alrerel.Xml
{
    [Serializable]
    [GeneratedCode("System.Xml", "4.8.3752.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://Ledshow.Xml/Model/Xml")]
    [XmlRoot(Namespace = "http://Ledshow.Xml/Model/Xml", IsNullable = true)]
    public class JsonType
    {
        [XmlAttribute]
        public string unique_identifier
        {
            get;
            set;
        }

        [XmlAttribute]
        public string name
        {
            get;
            set;
        }

        [XmlAttribute]
        public int x
        {
            get;
            set;
        }

        [XmlAttribute]
        public int y
        {
            get;
            set;
        }

        [XmlAttribute]
        public int h
        {
            get;
            set;
        }

        [XmlAttribute]
        public int w
        {
            get;
            set;
        }

        [XmlAttribute]
        public int z_order
        {
            get;
            set;
        }

        [XmlAttribute]
        public int transparency
        {
            get;
            set;
        }

        [XmlAttribute]
        public string bg_color
        {
            get;
            set;
        }

        [XmlAttribute]
        public int bg_transparency
        {
            get;
            set;
        }

        [XmlAttribute]
        public string url
        {
            get;
            set;
        }

        [XmlAttribute]
        public string data
        {
            get;
            set;
        }

        [XmlAttribute]
        public int update_time
        {
            get;
            set;
        }

        [XmlAttribute]
        public string font
        {
            get;
            set;
        }

        [XmlAttribute]
        public int font_size
        {
            get;
            set;
        }

        [XmlAttribute]
        public int font_bold
        {
            get;
            set;
        }

        [XmlAttribute]
        public int font_italic
        {
            get;
            set;
        }

        [XmlAttribute]
        public int font_underline
        {
            get;
            set;
        }

        [XmlAttribute]
        public int font_align
        {
            get;
            set;
        }

        [XmlAttribute]
        public int text_multiline
        {
            get;
            set;
        }

        [XmlAttribute]
        public string font_color
        {
            get;
            set;
        }

        [XmlAttribute]
        public int dispaly_fixed_text
        {
            get;
            set;
        }

        [XmlAttribute]
        public string fixed_text
        {
            get;
            set;
        }

        [XmlAttribute]
        public string fixed_text_color
        {
            get;
            set;
        }

        [XmlAttribute]
        public int broder_enable
        {
            get;
            set;
        }

        [XmlAttribute]
        public string broder_key
        {
            get;
            set;
        }

        [XmlAttribute]
        public string field_key
        {
            get;
            set;
        }

        [XmlAttribute]
        public int display_speed
        {
            get;
            set;
        }

        [XmlAttribute]
        public int display_effects
        {
            get;
            set;
        }

        [XmlAttribute]
        public int stay_time
        {
            get;
            set;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        private string unique_identifierField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private string nameField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private int xField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private int yField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private int hField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private int wField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private int z_orderField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private int transparencyField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private string bg_colorField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private int bg_transparencyField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private string urlField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private string dataField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private int update_timeField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private string fontField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private int font_sizeField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private int font_boldField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private int font_italicField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private int font_underlineField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private int font_alignField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private int text_multilineField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private string font_colorField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private int dispaly_fixed_textField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private string fixed_textField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private string fixed_text_colorField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private int broder_enableField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private string broder_keyField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private string field_keyField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private int display_speedField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private int display_effectsField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private int stay_timeField;
        private static XmlSerializer serializer;
        private static XmlSerializer Serializer
        {
            get
            {
                if (serializer == null)
                    serializer = new XmlSerializer(typeof(JsonType));
                return serializer;
            }
        }
        /// <summary>
        /// Serialize current object to the XML string.
        /// </summary>
        /// <param name="encoding">Text encoding</param>
        /// <returns>XML string</returns>
        public virtual string Serialize(Encoding encoding)
        {
            StreamReader streamReader = null;
            MemoryStream memoryStream = null;
            string result;
            try
            {
                memoryStream = new MemoryStream();
                XmlWriterSettings settings = new XmlWriterSettings
                {
                    Encoding = encoding
                };
                XmlWriter xmlWriter = XmlWriter.Create(memoryStream, settings);
                Serializer.Serialize(xmlWriter, this);
                memoryStream.Seek(0L, SeekOrigin.Begin);
                streamReader = new StreamReader(memoryStream, encoding);
                result = streamReader.ReadToEnd();
            }
            finally
            {
                if (streamReader != null)
                {
                    streamReader.Dispose();
                
                }
                if (memoryStream != null)
                {
                    memoryStream.Dispose();
                }
            }
            return result;
        }
        public virtual string Serialize()
        {
            return Serialize(Encoding.ASCII);
        }
        /// <summary>
        /// Deserializes xml markup into an object.
        /// </summary>
        /// <param name="xml">string xml markup to deserialize</param>
        /// <param name="obj">Output object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>True if this XmlSerializer can deserialize the object; otherwise, false.</returns>
        public static bool Deserialize(string xml, out JsonType obj, out Exception exception)
        {
            bool result;
            exception = null;
            obj = default(JsonType);

            try
            {
                obj = Deserialize(xml);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                result = false;
                return result;
            }
        }

        public static bool Deserialize(string xml, out JsonType obj)
        {
            Exception exception = null;
            return Deserialize(xml, out obj, out exception);
        }

        public static JsonType Deserialize(string xml)
        {
            StringReader stringReader = null;
            JsonType result;
            try
            {
                stringReader = new StringReader(xml);
                result = (JsonType)Serializer.Deserialize(XmlReader.Create(stringReader));
            }
            finally
            {                
                if (stringReader != null)
                    stringReader.Dispose();
            }
            return result;
        }
        /// <summary>
        /// Serializes current object into file
        /// </summary>
        /// <param name="fileName">Full path of outupt xml file</param>
        /// <param name="exception">output Exception value if failed</param>
        /// <param name="encoding">Encoding of the file</param>
        /// <returns>True if can serialize and save into file; otherwise, false.</returns>
        public virtual bool SaveToFile(string fileName, Encoding encoding, out Exception exception)
        {
            exception = null;
            bool result;
            try
            {
                SaveToFile(fileName, encoding);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                result = false;
                return result;
            }
        }

        public virtual bool SaveToFile(string fileName, out Exception exception)
        {
            return SaveToFile(fileName, Encoding.ASCII, out  exception);
        }

        public virtual void SaveToFile(string fileName)
        {
            SaveToFile(fileName, Encoding.ASCII);
        }

        public virtual void SaveToFile(string fileName, Encoding encoding)
        {
            StreamWriter streamWriter = null;
            try
            {
                string xmlString = Serialize(encoding);
                streamWriter = new StreamWriter(fileName, false, encoding);
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }
            finally
            {
                if (streamWriter != null)
                    streamWriter.Dispose();
            }
        }
        /// <summary>
        /// Deserializes xml markup from file into an object
        /// </summary>
        /// <param name="fileName">Full path of input xml file</param>
        /// <param name="encoding">Encoding of the file</param>
        /// <param name="obj">Output object</param>
        /// <param name="exception">output Exception value if failed</param>
        /// <returns>True if can initialize an object from file; otherwise, false.</returns>
        public static bool LoadFromFile(string fileName, Encoding encoding, out JsonType obj, out Exception exception)
        {
            bool result;
            exception = null;
            obj = default(JsonType);

            try
            {
                obj = LoadFromFile(fileName, encoding);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                result = false;
                return result;
            }
        }

        public static bool LoadFromFile(string fileName, out JsonType obj, out Exception exception)
        {
            return LoadFromFile(fileName, Encoding.UTF8, out obj, out exception);
        }

        public static bool LoadFromFile(string fileName, out JsonType obj)
        {
            Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        public static JsonType LoadFromFile(string fileName)
        {
            return LoadFromFile(fileName, Encoding.UTF8);
        }

        public static JsonType LoadFromFile(string fileName, Encoding encoding)
        {
            FileStream fileStream = null;
            StreamReader streamReader = null;
            JsonType result;
            try
            {
                fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                streamReader = new StreamReader(fileStream, encoding);
                string xml = streamReader.ReadToEnd();
                streamReader.Close();
                fileStream.Close();
                result = Deserialize(xml);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Dispose();                    
                }
                if (streamReader != null)
                {
                    streamReader.Dispose();
                }
                               
            }
            return result;
        }
    }
}
