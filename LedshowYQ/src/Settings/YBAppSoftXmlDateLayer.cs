/*
 * Saves any object to an XML file and reads it back with XmlSerializer. The two static methods do
 * the work, and the instance methods only forward to them. The reader takes the target type from
 * the runtime type of a sample object. Errors raised during serialization are logged and returned
 * as false or null rather than thrown.
 */
using System;
using log4net; 
using System.Xml;
using System.Xml.Serialization;

namespace LedshowYQ.Settings
{
    public class YBAppSoftXmlDateLayer
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(YBAppSoftXmlDateLayer));
        public YBAppSoftXmlDateLayer()
        {
        }

        /// <summary>
        /// Writes the object's public fields and properties to the path. FileMode.Create truncates
        /// an existing file first, so its old contents are gone even if serialization then fails
        /// and leaves the file empty or partial.
        /// </summary>
        public static bool YB_Xml_Serialize_Object(Object yb_seri_obj, string yb_xml_path)
        {
            System.IO.FileStream yb_xml_file_stream = new System.IO.FileStream(yb_xml_path, System.IO.FileMode.Create);
            try
            {
                // The serializer is built from the runtime type, so a derived object is written
                // with its own members. A null argument throws here, is caught, and gives false.
                XmlSerializer yb_xml_serializer = new XmlSerializer(yb_seri_obj.GetType());
                yb_xml_serializer.Serialize(yb_xml_file_stream, yb_seri_obj);
                return true;
            }
            catch (Exception Ex)
            {
                logger.ErrorFormat("YB_Xml_Serialize_Object >> ERROR>{0:s}", Ex.Message);
                return false;
            }
            finally
            {
                // Runs on both the success and the failure path, so the file handle is released
                // before the result reaches the caller.
                yb_xml_file_stream.Close();
                yb_xml_file_stream.Dispose();
            }
        }

        /// <summary>
        /// Returns the deserialized object, or null when reading or parsing fails, so callers must
        /// check for null and cast to the type they passed.
        /// </summary>
        public static Object YB_Xml_Deserializer_Object(Type yb_seri_obj_type, string yb_xml_path)
        {
            System.Object yb_xml_obj = null;
            logger.Info("FileStream begin");
            System.IO.FileStream yb_xml_file_stream = new System.IO.FileStream(yb_xml_path, System.IO.FileMode.Open);
            logger.Info("FileStream end");
            try
            {
                logger.Info("XmlReader begin");
                XmlTextReader yb_xml_reader = new XmlTextReader(yb_xml_file_stream);
                // With no resolver, the reader does not fetch external DTDs or entities that the
                // document references.
                yb_xml_reader.XmlResolver = null;
                logger.Info("XmlReader end");
                logger.Info("XmlSerializer begin");
                XmlSerializer yb_xml_serializer = new XmlSerializer(yb_seri_obj_type);
                logger.Info("XmlSerializer end");
                logger.Info("XmlSerializer Deserialize begin");
                yb_xml_obj = yb_xml_serializer.Deserialize(yb_xml_reader);
                logger.Info("XmlSerializer Deserialize end");
            }
            catch (Exception Ex)
            {
                logger.ErrorFormat("YB_Xml_Deserializer_Object >> ERROR>{0:s}", Ex.Message);
            }
            finally
            {
                yb_xml_file_stream.Close();
                yb_xml_file_stream.Dispose();
            }

            return yb_xml_obj;
        }

        public bool YB_AppSoft_Writer_Xml_Doc(Object yb_appsoft_obj_class, string yb_appsoft_xml_path)
        {
            
            return YB_Xml_Serialize_Object(yb_appsoft_obj_class, yb_appsoft_xml_path);
        }

        /// <summary>
        /// Only the runtime type of the sample object is used. Its values are neither read nor
        /// filled in, so the caller must keep the returned object.
        /// </summary>
        public Object YB_AppSoft_Reader_Xml_Doc(Object yb_appsoft_obj_class, String yb_appsoft_path)
        {
            return YB_Xml_Deserializer_Object(yb_appsoft_obj_class.GetType(), yb_appsoft_path);
        }
    }
}
