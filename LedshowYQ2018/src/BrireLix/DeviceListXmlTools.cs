/*
 * Loads a device list XML file and finds device entries in it by protocol version, device type,
 * name or barcode. The document's root holds protocol-version groups, each with a version
 * attribute, and their child elements are device entries with type, name and barcode fields.
 * Callers chain these lookups: load the document, take its group list, then pick a group or an
 * entry. The name, type and barcode lookups instead scan the two lists held in GobalData,
 * DeviceLists before DeviceListsSecond. Most methods log any exception and return null, an empty
 * string or 0, but OnGetDeviceNameByDeviceType and the two searches by device type let exceptions
 * reach the caller.
 */
using System;
using System.Xml;
using System.IO;
using Alrerel.Utils;
using LedshowYQ2018.BrireLix;
using log4net;

namespace LedshowYQ2018.BrireLix
{
    class DeviceListXmlTools
    {
        #region ---日志记录---
        private static readonly ILog logger = LogManager.GetLogger(typeof(DeviceListXmlTools));
        #endregion   

        #region ---获取XML---
        /// <summary>
        /// Returns null both when the file does not exist and when opening or parsing fails, so a
        /// null result does not say which case happened; only the failure case is logged.
        /// </summary>
        public static XmlDocument OnGetDeviceListXML(string deviceListFilename)
        {
            try
            {
                if (File.Exists(deviceListFilename))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.IgnoreComments = true;//忽略文档里面的注释
                    // The reader is disposed right after Load, so the file is not held open once
                    // the document is built.
                    using (XmlReader r = XmlReader.Create(deviceListFilename, settings))
                    {
                        xmlDoc.Load(r);
                    }
                    return xmlDoc;
                }
                else
                {                    
                    return null;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnGetDeviceListXML >> ERROR>{0:s}", ex.Message);
                return null;            
            }
        }
        #endregion

        #region ---查询协议下的机型列表---
        public static XmlNodeList OnGetProtocolVersionXmlNodeList(XmlDocument deviceListXml)
        {
            try
            {
                if (deviceListXml != null)
                {
                    // A document whose root does not match the expected path yields null here
                    // instead of an empty list.
                    XmlNode root_node = deviceListXml.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_root);
                    if (root_node != null)
                    {
                        // Selects the same root again and returns all of its direct child nodes,
                        // the protocol-version groups, so callers must cast or test each one.
                        XmlNodeList device_list_protocol_ver_node_list = deviceListXml.SelectSingleNode
                            (ProgramInfoXmlString.YB_Soft_device_list_root).ChildNodes;
                        return device_list_protocol_ver_node_list;
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnGetProtocolVersionXmlNodeList >> ERROR>{0:s}", ex.Message);
                return null;
            }
        }
        #endregion

        #region ---获取指定协议版本的机型列表---
        public static XmlElement OnGetDeviceListByProtocolVersion(XmlNodeList deviceListXml, int protocolVersion)
        {
            try
            {
                if (deviceListXml != null)
                {
                    XmlElement protocolVersionDeviceListElement = null;
                    for (int i = 0; i < deviceListXml.Count; i++)
                    {
                        XmlElement protocolVersionElement = deviceListXml[i] as XmlElement;
                        // Each group must be an element with an integer protocol version
                        // attribute; a non-element child, a missing attribute or non-numeric text
                        // throws, and the catch turns the whole lookup into null.
                        int protocol_ver = Convert.ToInt32(protocolVersionElement.Attributes[ProgramInfoXmlString.YB_Soft_device_list_protocol_ver].Value);
                        // The loop does not stop at a match, so when two groups carry the same
                        // version the last one is returned; no match leaves the result null.
                        if (protocol_ver == protocolVersion)
                        {
                            protocolVersionDeviceListElement = protocolVersionElement;
                        }
                    }
                    return protocolVersionDeviceListElement;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnGetDeviceListByProtocolVersion >> ERROR>{0:s}", ex.Message);
                return null;
            }
        }
        #endregion
        #region ---OnGetDeviceTypeByDeviceBarcodeType 根据机型条码查询类型---
        /// <summary>
        /// Returns the device name of the first entry whose barcode type field matches, searching
        /// DeviceLists before DeviceListsSecond; an empty string means no match or an error.
        /// </summary>
        public static string OnGetDeviceTypeByDeviceBarcodeType(string barcode)
        {
            try
            {
                string endType = "";
                foreach (XmlNode node in GobalData.DeviceLists)
                {
                    XmlElement ele = node as XmlElement;

                    if (ele != null)
                    {
                        // An entry without this child makes SelectSingleNode return null and
                        // InnerText throw, which ends the whole search with an empty string.
                        string type = ele.SelectSingleNode(ProgramInfoXmlString.BarcodeDeviceType).InnerText;
                        // The short type is the first five characters, so a barcode may match the
                        // full field or its prefix; with an eight-character stored field, a
                        // barcode equal to its first five characters also matches. A field shorter
                        // than five characters makes Substring throw, ending the search with an
                        // empty string even if a later entry would have matched.
                        string shortType = type.Substring(0, 5);
                        // Only the barcode is upper-cased, so the stored field must already be
                        // upper-case to match; a null barcode throws and is caught.
                        if (barcode.ToUpper().Equals(type) || barcode.ToUpper().Equals(shortType))
                        {
                            endType = ele.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;
                            return endType;
                        }
                    }
                }

                // Reached only when nothing in the first list matched, so the first list wins when
                // both hold the same barcode type.
                foreach (XmlNode node in GobalData.DeviceListsSecond)
                {
                    XmlElement ele = node as XmlElement;

                    if (ele != null)
                    {
                        string type = ele.SelectSingleNode(ProgramInfoXmlString.BarcodeDeviceType).InnerText;
                        string shortType = type.Substring(0, 5);
                        if (barcode.ToUpper().Equals(type) || barcode.ToUpper().Equals(shortType))
                        {
                            endType = ele.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;
                            return endType;
                        }
                    }
                }
                return endType;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnGetDeviceTypeByDeviceBarcodeType >> ERROR>{0:s}", ex.Message);
                return "";
            }
        }
        #endregion

        #region ---OnGetDeviceTypeByDeviceName 根据机型名称查询类型---
        /// <summary>
        /// Returns the numeric device type of the first entry whose name matches, first list before
        /// second.
        /// </summary>
        public static int OnGetDeviceTypeByDeviceName(string deviceName)
        {
            try
            {
                foreach (XmlNode node in GobalData.DeviceLists)
                {
                    XmlElement ele = node as XmlElement;

                    if (ele != null)
                    {                        
                        string type = ele.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;
                                        
                        // The argument is upper-cased and the stored name is not, so stored names
                        // must be upper-case to match.
                        if (deviceName.ToUpper().Equals(type))
                        {
                            return Convert.ToInt32(ele.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_type).InnerText);
                        }
                    }
                }

                foreach (XmlNode node in GobalData.DeviceListsSecond)
                {
                    XmlElement ele = node as XmlElement;

                    if (ele != null)
                    {
                        string type = ele.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;

                        if (deviceName.ToUpper().Equals(type))
                        {
                            return Convert.ToInt32(ele.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_type).InnerText);
                        }
                    }
                }
                // 0 is returned both when nothing matches and, from the catch, on any error, so
                // callers cannot tell these apart.
                return 0;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnGetDeviceTypeByDeviceName >> ERROR>{0:s}", ex.Message);
                return 0;
            }

        }
        #endregion

        #region ---OnGetDeviceNameByDeviceType 根据机型类型查询名称---
        /// <summary>
        /// Unlike the other lookups, this one searches a single list chosen by the type's range and
        /// has no catch, so a missing or non-numeric type field throws to the caller.
        /// </summary>
        public static string OnGetDeviceNameByDeviceType(int deviceType)
        {
            string endName = "";
            int deviceListNo = 0;
            // The range is inclusive: 8280 and 9304 both select DeviceListsSecond, while 8279 or
            // 9305 select DeviceLists.
            if (deviceType >= 8280 && deviceType <= 9304)
            {
                deviceListNo = 2;
            }
            else
            {
                deviceListNo = 1;
            }

            if (deviceListNo == 1)
            {
                foreach (XmlNode node in GobalData.DeviceLists)
                {
                    XmlElement ele = node as XmlElement;

                    if (ele != null)
                    {
                        int type = Convert.ToInt32(ele.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_type).InnerText);

                        if (deviceType == type)
                        {
                            endName = ele.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;
                            return endName;
                        }
                    }
                }
            }
            else if (deviceListNo == 2)
            {
                foreach (XmlNode node in GobalData.DeviceListsSecond)
                {
                    XmlElement ele = node as XmlElement;

                    if (ele != null)
                    {
                        int type = Convert.ToInt32(ele.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_type).InnerText);

                        if (deviceType == type)
                        {
                            endName = ele.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;
                            return endName;
                        }
                    }
                }
            }
            // Empty when no entry in the chosen list has that type; the other list is not tried.
            return endName;
        }
        #endregion

        //LED屏发送数据之前，先读LED屏硬件序列号，再根据LED屏硬件序列号从当前机型列表中查找出机型类型
        public static XmlElement OnGetDeviceListByDeviceType(XmlDocument temp_device_list_xml, int device_type, ref int nprotocol_ver_index, ref int ndevice_index)
        {
            // Walks the protocol-version groups in order and returns the first device entry whose
            // type equals device_type, passing back its position through the two ref values. Both
            // ref values start at -1 and stay -1 on the early returns for a null document, a
            // missing root, or a group with null ChildNodes.
            XmlElement temp_xmlElement = null;
            XmlElement return_xmlElement = null;
            nprotocol_ver_index = -1;
            ndevice_index = -1;
            int i1 = 0;
            int i2 = 0;
            if (temp_device_list_xml != null)
            {
                //查询协议
                XmlNodeList protocol_ver_xmlNodeList = DeviceListXmlTools.OnGetProtocolVersionXmlNodeList(temp_device_list_xml);
                if (protocol_ver_xmlNodeList != null)
                {
                    for (i1 = 0; i1 < protocol_ver_xmlNodeList.Count; i1++)
                    {
                        XmlElement protocol_ver_xmlElement = (XmlElement)protocol_ver_xmlNodeList[i1];
                        
                        //查询设备type
                        XmlNodeList deviceTypeXmlNode = protocol_ver_xmlElement.ChildNodes;
                        if (deviceTypeXmlNode != null)
                        {
                            i2 = 0;
                            foreach (XmlNode node in deviceTypeXmlNode)
                            {
                                // Each child is cast directly, so a non-element child throws
                                // InvalidCastException, and this method has no catch.
                                temp_xmlElement = (XmlElement)node;
                                if (temp_xmlElement != null)
                                {
                                    // Every entry's type is parsed until the match is found, so an
                                    // earlier entry with a missing or non-numeric type throws
                                    // before the match is reached.
                                    int nback_type = Convert.ToInt32(temp_xmlElement.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_type).InnerText);
                                    if (nback_type == device_type) //---获取设备信息
                                    {
                                        return_xmlElement = temp_xmlElement;
                                        break;                                                                                
                                    }                        
                                }
                                // The break skips this increment, so after a match i2 is the
                                // entry's position among the group's children; a match on the
                                // third child leaves it at 2.
                                i2++;
                            }
                        }
                        else//机型没查到，结束查询
                        {
                            return return_xmlElement;
                        }

                        if (return_xmlElement != null)//--为什么嵌套两次：1、上一次的返回值上一次的break只能结束当次发送循环，不能结束外层的机型搜索循环。--
                        {
                            break;
                        }
                    }
                }
                else //协议没查到，结束查询
                {
                    return return_xmlElement;
                }
            }
            else //机型xml没打开，结束查询
            {
                return return_xmlElement;
            }
            // Set only after the loops end; on a match the outer break keeps i1 at the matched
            // group's position.
            nprotocol_ver_index = i1;
            ndevice_index = i2;
            return return_xmlElement;
        }
        #region ---LED屏发送数据之前，先读LED屏硬件序列号，再根据LED屏硬件序列号从当前机型列表中查找出机型类型---
        /// <summary>
        /// Runs the same search as OnGetDeviceListByDeviceType, but the first ref value receives
        /// the matched group's protocol version number, read from its attribute, instead of the
        /// group's position.
        /// </summary>
        public static XmlElement Get_device_list_device_from_device_type(XmlDocument temp_device_list_xml, int device_type, ref int nprotocol_ver_index, ref int ndevice_index)
        {
            XmlElement temp_xmlElement = null;
            XmlElement return_xmlElement = null;
            nprotocol_ver_index = -1;
            ndevice_index = -1;
            int nprotocol_ver = 0;
            int ndevice = 0;
            if (temp_device_list_xml != null)
            {
                //查询协议
                XmlNodeList protocol_ver_xmlNodeList = DeviceListXmlTools.OnGetProtocolVersionXmlNodeList(temp_device_list_xml);
                if (protocol_ver_xmlNodeList != null)
                {
                    foreach (XmlNode nodeProtocol in protocol_ver_xmlNodeList)
                    {
                        XmlElement protocol_ver_xmlElement = (XmlElement)nodeProtocol;
                        // The version is read before the group's entries are scanned, so a group
                        // lacking the attribute or holding non-numeric text throws even if it has
                        // no matching entry.
                        nprotocol_ver = Convert.ToInt32(protocol_ver_xmlElement.Attributes[ProgramInfoXmlString.YB_Soft_device_list_protocol_ver].Value);
                        //查询设备type
                        XmlNodeList deviceTypeXmlNode = protocol_ver_xmlElement.ChildNodes;
                        if (deviceTypeXmlNode != null)
                        {
                            ndevice = 0;
                            foreach (XmlNode node in deviceTypeXmlNode)
                            {
                                temp_xmlElement = (XmlElement)node;
                                if (temp_xmlElement != null)
                                {
                                    int nback_type = Convert.ToInt32(temp_xmlElement.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_type).InnerText);
                                    if (nback_type == device_type) //---获取设备信息
                                    {
                                        return_xmlElement = temp_xmlElement;
                                        break;
                                    }
                                }
                                ndevice++;
                            }
                        }
                        else//机型没查到，结束查询
                        {
                            return return_xmlElement;
                        }

                        if (return_xmlElement != null)//--为什么嵌套两次：1、上一次的返回值上一次的break只能结束当次发送循环，不能结束外层的机型搜索循环。--
                        {
                            break;
                        }
                    }
                }
                else //协议没查到，结束查询
                {
                    return return_xmlElement;
                }
            }
            else //机型xml没打开，结束查询
            {
                return return_xmlElement;
            }
            // On a match, the outer break stops the loop before a later group can overwrite
            // nprotocol_ver, so it holds the matched group's version.
            nprotocol_ver_index = nprotocol_ver;
            ndevice_index = ndevice;
            return return_xmlElement;
        }
        #endregion
    }
}
