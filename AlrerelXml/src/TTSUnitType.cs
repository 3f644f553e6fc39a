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
    /// <summary>
    /// 文字播报单元（TTS单元）
    /// </summary>
    [Serializable]
    [GeneratedCode("System.Xml", "4.8.3752.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://Ledshow.Xml/Model/Xml")]
    [XmlRoot(Namespace = "http://Ledshow.Xml/Model/Xml", IsNullable = true)]
    public class TTSUnitType
    {

        [XmlAttribute]
        public string unique_identifier
        {
            get;
            set;
        }

        [XmlAttribute]
        public int order
        {
            get;
            set;
        }

        [XmlAttribute]
        public string tts_gender
        {
            get;
            set;
        }

        [XmlAttribute]
        public int tts_speed
        {
            get;
            set;
        }

        [XmlAttribute]
        public string file
        {
            get;
            set;
        }

        [XmlAttribute]
        public string file_path
        {
            get;
            set;
        }

        [XmlAttribute]
        public int tts_tone
        {
            get;
            set;
        }

        [XmlAttribute]
        public int tts_volume
        {
            get;
            set;
        }

        [XmlAttribute]
        public int tts_number
        {
            get;
            set;
        }

        [XmlAttribute]
        public int tts_one
        {
            get;
            set;
        }

        [XmlAttribute]
        public int tts_basespeed
        {
            get;
            set;
        }

        [XmlAttribute]
        public int tts_effect
        {
            get;
            set;
        }

        [XmlAttribute]
        public int tts_silent
        {
            get;
            set;
        }

        [XmlAttribute]
        public int tts_loop
        {
            get;
            set;
        }

        [XmlAttribute]
        public string content
        {
            get;
            set;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        private string unique_identifierField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private int orderField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private string tts_genderField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private int tts_speedField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private string fileField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private string file_pathField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private int tts_toneField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private int tts_volumeField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private int tts_numberField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private int tts_oneField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private int tts_basespeedField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private int tts_effectField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private int tts_silentField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private int tts_loopField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private string contentField;

        private static XmlSerializer serializer;

        public override string ToString()
        {
            return file_path;
        }

        private static XmlSerializer Serializer
        {
            get
            {
                if (serializer == null)
                    serializer = new XmlSerializer(typeof(TTSUnitType));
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
        public static bool Deserialize(string xml, out TTSUnitType obj, out Exception exception)
        {
            bool result;
            exception = null;
            obj = default(TTSUnitType);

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

        public static bool Deserialize(string xml, out TTSUnitType obj)
        {
            Exception exception = null;
            return Deserialize(xml, out obj, out exception);
        }

        public static TTSUnitType Deserialize(string xml)
        {
            StringReader stringReader = null;
            TTSUnitType result;
            try
            {
                stringReader = new StringReader(xml);
                result = (TTSUnitType)Serializer.Deserialize(XmlReader.Create(stringReader));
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
        public static bool LoadFromFile(string fileName, Encoding encoding, out TTSUnitType obj, out Exception exception)
        {
            bool result;
            exception = null;
            obj = default(TTSUnitType);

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

        public static bool LoadFromFile(string fileName, out TTSUnitType obj, out Exception exception)
        {
            return LoadFromFile(fileName, Encoding.UTF8, out obj, out exception);
        }

        public static bool LoadFromFile(string fileName, out TTSUnitType obj)
        {
            Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        public static TTSUnitType LoadFromFile(string fileName)
        {
            return LoadFromFile(fileName, Encoding.UTF8);
        }

        public static TTSUnitType LoadFromFile(string fileName, Encoding encoding)
        {
            FileStream fileStream = null;
            StreamReader streamReader = null;
            TTSUnitType result;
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
