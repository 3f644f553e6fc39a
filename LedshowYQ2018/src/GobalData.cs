/*
 * Holds process-wide static state for the LED program editor: fixed UDP and FTP settings, the
 * parsed device list, the screen chosen for sending and the project folder layout under the
 * startup folder. InitProjectFolderPath builds the Dynamic folder with its program_list, resource
 * and preview_pic subfolders and copies device_list.renrira into it.
 * YB_FmMain_Set_Settings_Folder_Path has UtiltsHelper write device_list.xml from the settings copy
 * of that file, then fills the four device-list fields from it. OnInitXml reads Dynamic\screen.xml
 * and sets SendSN. The GetXML* helpers read typed XML values with a default, and StructToBytes
 * returns the raw bytes of a marshalable struct.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml;
using LedshowYQ2018.Model;
using LedshowYQ2018.Utils;

namespace LedshowYQ2018
{
    public class GobalData
    {
        /// <summary>
        /// UDP led信息长度1024，不包含0XFF
        /// </summary>
        public const int USER_INFO = 1024;

        /// <summary>
        /// UDP广播地址
        /// </summary>
        public const string UDP_BROADCAST_IP = "255.255.255.255";

        /// <summary>
        /// UDP广播端口
        /// </summary>
        public const int UDP_BROADCAST_PORT = 5007; //UDP 端口

        /// <summary>
        ///默认Ftp端口
        /// </summary>
        public const int DEFAULT_FTP_PORT = 21;

        #region 上传方式

        /// <summary>
        /// 网口2,采用协议2
        /// </summary>
        public const int DEVICECODEC2 = 0x2D58;

        #endregion

        /// <summary>
        /// 错误次数
        /// </summary>
        public static int ErrorCount = 0;

        private static readonly log4net.ILog logger =
            log4net.LogManager.GetLogger(typeof(GobalData));

        /// <summary>
        /// Set by OnInitXml to the screen whose seq_id matches the given pid; it stays null, or
        /// keeps its earlier value, when screen.xml is absent or nothing matches.
        /// </summary>
        public static ScreenNode SendSN = null;
        public static CommandUtils cmdUtils = new CommandUtils();

        /// <summary>
        /// 本机IP地址；Admin或Client使用
        /// </summary>
        public static IList<string> LocalIP = new List<string>();

        /// <summary>
        /// 判断此电脑是否分配服务端
        /// </summary>
        public static bool ThisPCIsServer = false;

        /// <summary>
        /// These four fields are filled by YB_FmMain_Set_Settings_Folder_Path and stay null until
        /// it succeeds, because its failures are only logged.
        /// </summary>
        public static System.Xml.XmlDocument DeviceListXml = null;

        public static XmlNodeList ProtocolVersionListNode = null;
        public static XmlElement DeviceLists = null;
        public static XmlElement DeviceListsSecond = null;

        /// <summary>
        /// Read once, when the class is first used; a missing UDP.TIMEOUT key or a non-numeric
        /// value makes int.Parse throw in the type initializer, so the first access to any
        /// GobalData member fails with TypeInitializationException.
        /// </summary>
        public static int DEFULT_UDP_BROADCAST_TIMEOUT_SEC = int.Parse(ConfigurationManager.AppSettings["UDP.TIMEOUT"]);

        /// <summary>
        ///应用路径
        /// </summary>
        public static string appPath = System.Windows.Forms.Application.StartupPath;

        /// <summary>
        ///工程根路径
        /// </summary>
        public static string ProjectPath = System.Windows.Forms.Application.StartupPath;

        /// <summary>
        /// Static initializers run in the order written, so the fields below can build on those
        /// above them. Full paths come from plain concatenation, e.g. ProjectPath + projectPath +
        /// projectResourcePicPath gives &lt;startup&gt;\Dynamic\resource\preview_pic\.
        /// </summary>
        public static string projectPath = "\\Dynamic\\";
        public static string projectProgramListPath = "program_list\\";
        public static string projectResourcePath = "resource\\";
        public static string projectResourcePicPath = projectResourcePath + "preview_pic\\";
        public static string StartUpXmlPath = "screen.xml";
        public static string gdata_yb_appsoft_settings_path = ProjectPath + "\\settings";

        /// <summary>
        /// 初始化工程目录
        /// </summary>
        public static void InitProjectFolderPath()
        {
            try
            {
                if (!Directory.Exists(ProjectPath + projectPath))
                {
                    Directory.CreateDirectory(ProjectPath + projectPath);
                }

                if (!Directory.Exists(ProjectPath + projectPath + projectProgramListPath))
                {
                    Directory.CreateDirectory(ProjectPath + projectPath + projectProgramListPath);
                }

                if (!Directory.Exists(ProjectPath + projectPath + projectResourcePath))
                {
                    Directory.CreateDirectory(ProjectPath + projectPath + projectResourcePath);
                }

                if (!Directory.Exists(ProjectPath + projectPath + projectResourcePicPath))
                {
                    Directory.CreateDirectory(ProjectPath + projectPath + projectResourcePicPath);
                }

                // Overwrite is on, so each call replaces the copy in Dynamic with the current one
                // from settings; this copy is the step an open file can block.
                System.IO.File.Copy(gdata_yb_appsoft_settings_path + "//device_list.renrira",
                    ProjectPath + projectPath + "device_list.renrira", true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitProjectFolderPath >> ERROR>{0:s}", ex.Message);
                // A file in use (a plain IOException) waits 2 s and calls itself again; any other
                // failure (a missing device list or folder, no right to write) stays, so it goes up
                // to the start's error message.
                if (ex.GetType() != typeof(IOException))
                {
                    throw;
                }
                System.Threading.Thread.Sleep(2000);
                // The retry starts again from the top. Folders made before the failure now exist
                // and are skipped, so in effect only the failed step runs again, every 2 s, for as
                // long as the same IOException recurs.
                InitProjectFolderPath();
            }
        }

        /// <summary>
        /// 读取设置目录并解析device_list文件
        /// </summary>
        public static void YB_FmMain_Set_Settings_Folder_Path()
        {
            try
            {
                // A device_list.xml left behind, for example by a run that threw before the final
                // delete, is removed first, so only freshly written content gets parsed.
                string file_path = ProjectPath + "//device_list.xml";
                if (System.IO.File.Exists(file_path))
                {
                    System.IO.File.Delete(file_path);
                    System.Threading.Thread.Sleep(200); //这里等一会别的进程结束
                }

                UtiltsHelper.DecompressFile(gdata_yb_appsoft_settings_path + "//device_list.renrira", file_path);
                if (System.IO.File.Exists(file_path))
                {
                    DeviceListXml = BrireLix.DeviceListXmlTools.OnGetDeviceListXML(file_path);
                    ProtocolVersionListNode =
                        BrireLix.DeviceListXmlTools.OnGetProtocolVersionXmlNodeList(DeviceListXml);
                    DeviceLists = BrireLix.DeviceListXmlTools.OnGetDeviceListByProtocolVersion(
                        ProtocolVersionListNode, 1);
                    DeviceListsSecond = BrireLix.DeviceListXmlTools.OnGetDeviceListByProtocolVersion(
                        ProtocolVersionListNode, 2);
                    System.Threading.Thread.Sleep(200); //这里等一会别的进程结束
                    // The XML is deleted once it is parsed, so it stays on disk only while this
                    // method runs, unless a step above throws.
                    System.IO.File.Delete(file_path);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, and callers get no signal; the device-list
                // fields keep their previous values.
                logger.ErrorFormat("YB_FmMain_Set_Settings_Folder_Path >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 初始化xml
        /// </summary>
        /// <param name="pid">操作后退出的Sn标识</param>
        public static void OnInitXml(string pid)
        {
            try
            {
                string startupXmlPath = ProjectPath + projectPath + StartUpXmlPath;
                if (!System.IO.File.Exists(startupXmlPath))
                {
                    return;
                }

                NodeHelper nh = new NodeHelper();
                // rootNodes[0] is taken as the root. Each of its children is cast to GroupNode,
                // and a child of another type makes the cast throw into the catch below.
                var rootNodes = nh.ReadScreenProgramFromFile(startupXmlPath, ProjectPath);
                for (int i = 0; i < rootNodes[0].Children.Count; i++)
                {
                    var sGroup = (GroupNode) rootNodes[0].Children[i];
                    foreach (var s in sGroup.Children)
                    {
                        if (s is ScreenNode)
                        {
                            var sn = (ScreenNode) s;
                            // The comparison ignores case under the current culture, e.g. "ab12"
                            // matches "AB12".
                            if (sn.Obj.seq_id.Equals(pid, StringComparison.CurrentCultureIgnoreCase))
                            {
                                SendSN = sn;
                                // break leaves only this group's loop; the outer loop goes on, so
                                // a match in a later group replaces SendSN.
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors such as an empty root list, a bad cast or a null seq_id are only logged;
                // SendSN keeps whatever was set before the failure.
                logger.ErrorFormat("OnInitXml >{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 获取xml属性是否存在
        /// </summary>
        /// <param name="xml_element">节点</param>
        /// <param name="szattribute">属性名称</param>
        /// <param name="ADefault">属性值;默认为-1，则添加属性并值为默认值;-1则返回无效值</param>
        /// <returns></returns>
        public static int GetXMLAttributeValue(XmlElement xml_element, string szattribute, int ADefault = 0)
        {
            // Reading also writes: a missing attribute is added to the element with ADefault, so
            // reading "speed" with a default of 3 from <a/> returns 3 and leaves <a speed="3"/>. A
            // present value that is not integer text makes Convert.ToInt32 throw. The type of the
            // third argument selects among the three overloads.
            int result = ADefault;
            if (xml_element.HasAttribute(szattribute))
            {
                result = Convert.ToInt32(xml_element.Attributes[szattribute].Value);
            }
            else
            {
                xml_element.SetAttribute(szattribute, ADefault.ToString());
            }

            return result;
        }

        /// <summary>
        /// 获取xml属性是否存在
        /// </summary>
        /// <param name="xml_element">节点</param>
        /// <param name="szattribute">属性名称</param>
        /// <param name="ADefault">属性值;默认为-1，则添加属性并值为默认值;-1则返回无效值</param>
        /// <returns></returns>
        public static bool GetXMLAttributeValue(XmlElement xml_element, string szattribute, bool ADefault = false)
        {
            bool result = ADefault;
            if (xml_element.HasAttribute(szattribute))
            {
                // Convert.ToBoolean accepts "true" and "false" in any case, and bool.ToString
                // writes "True" or "False", so a default that is added here reads back as the same
                // value.
                result = Convert.ToBoolean(xml_element.Attributes[szattribute].Value);
            }
            else
            {
                xml_element.SetAttribute(szattribute, ADefault.ToString());
            }

            return result;
        }

        /// <summary>
        /// 获取xml属性是否存在
        /// </summary>
        /// <param name="xml_element">节点</param>
        /// <param name="szattribute">属性名称</param>
        /// <param name="ADefault">属性值;默认为空字符串,则添加属性并值为默认值;为""则返回无效值</param>
        /// <returns></returns>
        public static string GetXMLAttributeValue(XmlElement xml_element, string szattribute, string ADefault = "")
        {
            string result = ADefault;
            if (xml_element.HasAttribute(szattribute))
            {
                result = xml_element.Attributes[szattribute].Value;
            }
            else
            {
                xml_element.SetAttribute(szattribute, ADefault);
            }

            return result;
        }

        /// <summary>
        /// 获取xml节点是否存在
        /// </summary>
        /// <param name="xml_element">节点</param>
        /// <param name="sznodename">节点名称</param>
        /// <param name="ADefault">节点值;默认为-1，则添加属性并值为默认值;-1则返回无效值</param>
        /// <returns></returns>
        public static int GetXMLNodeValue(XmlElement xml_element, string sznodename, int ADefault = 0)
        {
            // Unlike the attribute readers, this adds nothing when the node is missing and just
            // returns ADefault. sznodename is an XPath relative to xml_element, and only the first
            // match is used; an empty node makes Convert.ToInt32 throw FormatException.
            int result = ADefault;
            if (xml_element.SelectSingleNode(sznodename) != null)
            {
                result = Convert.ToInt32(xml_element.SelectSingleNode(sznodename).InnerText);
            }

            return result;
        }

        /// <summary>
        /// 获取xml节点是否存在
        /// </summary>
        /// <param name="xml_element">节点</param>
        /// <param name="sznodename">节点名称</param>
        /// <param name="ADefault">节点值;默认为空字符串，则添加属性并值为默认值;""则返回无效值</param>
        /// <returns></returns>
        public static string GetXMLNodeValue(XmlElement xml_element, string sznodename,string ADefault="")
        {
            string result = ADefault;
            if (xml_element.SelectSingleNode(sznodename) != null)
            {
                result = xml_element.SelectSingleNode(sznodename).InnerText;
            }

            return result;
        }
        
        
        /// <summary>
        /// The size comes from Marshal.SizeOf, so the array holds the unmanaged layout, padding
        /// included; e.g. a sequential struct of an int and a byte gives 8 bytes.
        /// </summary>
        public static byte[] StructToBytes(Object structObj)
        {
            int size = Marshal.SizeOf(structObj);
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(structObj, buffer, false);
                byte[] bytes = new byte[size];
                Marshal.Copy(buffer, bytes, 0, size);
                return bytes;
            }
            finally
            {
                // The block is freed in finally, so it is released even when StructureToPtr
                // throws.
                Marshal.FreeHGlobal(buffer);
            }
        }
    }
}
