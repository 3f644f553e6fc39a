/*
 * Reads a device list XML file and answers lookups between device barcodes, device names and
 * numeric device types. OnGetDeviceListXML loads the document, and OnGetProtocolVersionXmlNodeList
 * returns the children of its root: one node per protocol version, each holding device nodes. The
 * other methods search either those nodes or the two preloaded lists GobalData.DeviceLists and
 * GobalData.DeviceListsSecond. All element and attribute names come from ProgramInfoXmlString
 * constants. Most methods catch exceptions, log the message and return null, "" or 0.
 * OnGetDeviceNameByDeviceType and the two methods that return indices through ref parameters let
 * exceptions reach the caller.
 */
using System;
using System.Linq;
using System.Xml;
using System.IO;
using log4net;

namespace LedshowYQ.BrireLix
{
    class DeviceListXmlTools
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(DeviceListXmlTools));


        /// <summary>
        /// Returns null both when the file does not exist and when opening or parsing fails, so a
        /// null result does not say which. Comments are dropped while reading, so later child-node
        /// walks over this document see no comment nodes.
        /// </summary>
        public static XmlDocument OnGetDeviceListXML(string deviceListFilename)
        {
            try
            {
                if (File.Exists(deviceListFilename))
                {
                    XmlDocument document = new XmlDocument();
                    XmlReaderSettings readerSet = new XmlReaderSettings();
                    readerSet.IgnoreComments = true;
                    // The using block closes the reader and its file as soon as Load finishes,
                    // even if Load throws.
                    using (XmlReader tr = XmlReader.Create(deviceListFilename, readerSet))
                    {
                        document.Load(tr);
                    }
                    return document;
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
        /// <summary>
        /// Selects the root element by the XPath in YB_Soft_device_list_root and returns its direct
        /// children. It returns null for a null document, a missing root or an exception.
        /// </summary>
        public static XmlNodeList OnGetProtocolVersionXmlNodeList(XmlDocument deviceListXml)
        {
            try
            {
                if (deviceListXml != null)
                {
                    XmlNode xcnodelist = deviceListXml.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_root);
                    if (xcnodelist != null)
                    {
                        return deviceListXml.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_root).ChildNodes;
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnGetProtocolVersionXmlNodeList >> ERROR>{0:s}", ex.Message);
                return null;
            }
        }


        /// <summary>
        /// Checks every node and does not stop at the first hit, so when several nodes carry the
        /// same protocol_ver value the last one wins. Null means no match, a null list or an error.
        /// </summary>
        public static XmlElement OnGetDeviceListByProtocolVersion(XmlNodeList deviceListXml,
            int protocolVersion)
        {
            try
            {
                if (deviceListXml != null)
                {
                    XmlElement xmP = null;
                    for (int i = 0; i < deviceListXml.Count; i++)
                    {
                        // A child that is not an element makes this cast throw. A node without the
                        // protocol_ver attribute, or with non-numeric text in it, makes the next
                        // lines throw. Either way the catch logs it and returns null, even if an
                        // earlier node had matched.
                        XmlElement xmlELP = (XmlElement)deviceListXml[i];
                        string ss = xmlELP.Attributes[ProgramInfoXmlString.YB_Soft_device_list_protocol_ver].Value;
                        int tver = Convert.ToInt32(ss);
                        if (tver == protocolVersion)
                        {
                            xmP = xmlELP;
                        }
                    }
                    return xmP;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnGetDeviceListByProtocolVersion >> ERROR>{0:s}", ex.Message);
                return null;
            }

        }


        /// <summary>
        /// Looks the barcode up in GobalData.DeviceLists first and only then in
        /// GobalData.DeviceListsSecond. It returns the device name of the first entry that matches,
        /// and "" when none does or an error occurs.
        /// </summary>
        public static string OnGetDeviceTypeByDeviceBarcodeType(string barcode)
        {
            try
            {
                string deviceName = "";
                XmlNode xc;
                XmlElement xcnode;
                string barcodeStr, barcodeStr5;
                // Each entry is cast to XmlElement, so an entry that is not an element throws and
                // ends the whole search with "".
                foreach (Object var in GobalData.DeviceLists)
                {
                    xc = (XmlNode)var;
                    xcnode = (XmlElement)xc;
                    if (xcnode != null)
                    {
                        barcodeStr = xcnode.SelectSingleNode(ProgramInfoXmlString.BarcodeDeviceType).InnerText; //DV0832333C-L3H
                        // Only the input is upper-cased, so it matches an entry's full barcode
                        // text, or that text's first five characters, only where the entry text is
                        // itself upper case. For an entry reading "AB12CXYZ", both "ab12c" and
                        // "AB12CXYZ" match. An entry shorter than five characters makes Substring
                        // throw, which stops the search and returns "".
                        barcodeStr5 = barcodeStr.Substring(0, 5);
                        if (barcode.ToUpper().Equals(barcodeStr) || barcode.ToUpper().Equals(barcodeStr5))
                        {
                            deviceName = xcnode.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;
                            return deviceName;
                        }

                    }
                }
                // The second list is reached only when nothing in the first matched, so a barcode
                // present in both resolves to the first list's name.
                foreach (Object var in GobalData.DeviceListsSecond)
                {
                    xc = (XmlNode)var;
                    xcnode = (XmlElement)xc;
                    if (xcnode != null)
                    {
                        barcodeStr = xcnode.SelectSingleNode(ProgramInfoXmlString.BarcodeDeviceType).InnerText; //DV0832333C-L3H
                        barcodeStr5 = barcodeStr.Substring(0, 5);
                        if (barcode.ToUpper().Equals(barcodeStr) || barcode.ToUpper().Equals(barcodeStr5))
                        {
                            deviceName = xcnode.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;
                            return deviceName;
                        }

                    }
                }
                return deviceName;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnGetDeviceTypeByDeviceBarcodeType >> ERROR>{0:s}", ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Returns the numeric type of the named device, searching the first list and then the
        /// second. It returns 0 when the name is not found, when the name is null, or on an error
        /// such as non-numeric type text.
        /// </summary>
        public static int OnGetDeviceTypeByDeviceName(string deviceName)
        {
            try
            {
                // Removes every "-YY" occurrence before the alias checks below, so "OVP-Y5E-YY"
                // becomes "OVP-Y5E" and then "BX-Y5E".
                if (deviceName.Contains("-YY"))//OVP-Y5E-YY
                {
                    deviceName = deviceName.Replace("-YY", "");
                }

                // These alias checks are case-sensitive, while the list comparison below
                // upper-cases the name. So "bx-y1m" skips the alias and is looked up as "BX-Y1M".
                if (deviceName.Equals("OVP-Y5E"))
                {
                    deviceName = "BX-Y5E";
                }
                else if (deviceName.Equals("BX-Y1SW"))
                {
                    deviceName = "BX-Y1A";
                }
                else if (deviceName.Equals("BX-Y1M"))
                {
                    deviceName = "BX-Y1A";
                }

                XmlNode xc;
                XmlElement xcnode;
                string name;
                int type;
                foreach (Object var in GobalData.DeviceLists)
                {
                    xc = (XmlNode)var;
                    xcnode = (XmlElement)xc;
                    if (xcnode != null)
                    {
                        name = xcnode.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;
                        if (deviceName.ToUpper().Equals(name))
                        {
                            type = Convert.ToInt32(xcnode.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_type).InnerText);
                            return type;
                        }

                    }
                }

                foreach (Object var in GobalData.DeviceListsSecond)
                {
                    xc = (XmlNode)var;
                    xcnode = (XmlElement)xc;
                    if (xcnode != null)
                    {
                        name = xcnode.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;
                        if (deviceName.ToUpper().Equals(name))
                        {
                            type = Convert.ToInt32(xcnode.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_type).InnerText);
                            return type;
                        }

                    }
                }

                return 0;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnGetDeviceTypeByDeviceName >> ERROR>{0:s}", ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Picks one list by the type's range and searches only that list. Types from 8280 to 42768
        /// inclusive go to DeviceListsSecond; anything else, such as 8279 or 0, goes to
        /// DeviceLists. Returns "" when no entry has that type. There is no catch here, so a
        /// missing or non-numeric type node throws to the caller.
        /// </summary>
        public static string OnGetDeviceNameByDeviceType(int deviceType)
        {
            string deviceName = "";
            int ttype = 0;
            if (deviceType >= 8280 && deviceType <= 42768)
            {
                ttype = 2;
            }
            else
            {
                ttype = 1;
            }
            XmlNode xc;
            XmlElement xcnode;
            int type;
            if (ttype == 1)
            {
                foreach (Object var in GobalData.DeviceLists)
                {
                    xc = (XmlNode)var;
                    xcnode = (XmlElement)xc;
                    if (xcnode != null)
                    {
                        type = Convert.ToInt32(xcnode.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_type).InnerText);
                        if (deviceType == type)
                        {
                            deviceName = xcnode.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;
                            return deviceName;
                        }

                    }
                }
            }
            else if (ttype == 2)
            {
                foreach (Object var in GobalData.DeviceListsSecond)
                {
                    xc = (XmlNode)var;
                    xcnode = (XmlElement)xc;
                    if (xcnode != null)
                    {
                        type = Convert.ToInt32(xcnode.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_type).InnerText);
                        if (deviceType == type)
                        {
                            deviceName = xcnode.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;
                            return deviceName;
                        }

                    }
                }
            }
            return deviceName;
        }



        /// <summary>
        /// Finds the first device element, across all protocol-version nodes in document order,
        /// whose type text equals device_type. It reports the element's zero-based position through
        /// the two ref parameters: a match at the third device of the second protocol node gives 1
        /// and 2.
        /// </summary>
        public static XmlElement OnGetDeviceListByDeviceType(XmlDocument temp_device_list_xml, int device_type,
            ref int nprotocol_ver_index, ref int ndevice_index)
        {
            XmlElement result = null;
            XmlElement xc = null;
            // These -1 values survive only the early returns below.
            nprotocol_ver_index = -1;
            ndevice_index = -1;
            XmlElement xcnode = null;
            int nprotocol_index = 0;
            int ndeivc_index = 0;
            if (temp_device_list_xml != null)
            {
                XmlNodeList xn = DeviceListXmlTools.OnGetProtocolVersionXmlNodeList(temp_device_list_xml);
                if (xn != null)
                {
                    nprotocol_index = 0;
                    foreach (XmlNode var in xn)
                    {
                        xcnode = (XmlElement)var;
                        XmlNodeList list = xcnode.ChildNodes;
                        if (list != null)
                        {
                            ndeivc_index = 0;
                            foreach (XmlNode deviceNode in list)
                            {
                                xc = (XmlElement)deviceNode;
                                if (xc != null)
                                {
                                    // Each device needs a numeric type child. A missing child or
                                    // non-numeric text throws, and with no catch here the
                                    // exception reaches the caller.
                                    int type = Convert.ToInt32(xc.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_type).InnerText);
                                    if (type == device_type)
                                    {
                                        result = xc;
                                        // The break skips ndeivc_index++, so the index stays at
                                        // the matched position. The null check after the inner
                                        // loop then leaves the outer loop before
                                        // nprotocol_index++.
                                        break;
                                    }
                                }
                                ndeivc_index++;
                            }
                        }
                        else
                        {
                            return result;
                        }
                        if (result != null)
                        {
                            break;
                        }
                        nprotocol_index++;
                    }
                }
                else
                {
                    return result;
                }




            }
            else
            {
                return result;
            }

            // When nothing matched, the indices are still written here. The protocol index equals
            // the number of protocol nodes, and the device index equals the child count of the
            // last one, so only a null result shows that the search failed.
            nprotocol_ver_index = nprotocol_index;
            ndevice_index = ndeivc_index;
            return result;
        }


        /// <summary>
        /// Searches like OnGetDeviceListByDeviceType, but nprotocol_ver_index receives the matching
        /// node's protocol_ver attribute value instead of its position. A match at the first device
        /// of a node whose protocol_ver is 2 gives 2 and 0.
        /// </summary>
        public static XmlElement Get_device_list_device_from_device_type(XmlDocument temp_device_list_xml, int device_type,
            ref int nprotocol_ver_index, ref int ndevice_index)
        {
            XmlElement result = null;
            XmlElement xc = null;
            nprotocol_ver_index = -1;
            ndevice_index = -1;
            XmlElement xcnode = null;
            int deviceIndex = 0;
            int protocolVersion = 0;
            if (temp_device_list_xml != null)
            {
                XmlNodeList xn = DeviceListXmlTools.OnGetProtocolVersionXmlNodeList(temp_device_list_xml);
                if (xn != null)
                {
                    foreach (XmlNode var in xn)
                    {
                        xcnode = (XmlElement)var;
                        // A missing or non-numeric protocol_ver attribute throws to the caller.
                        protocolVersion = Convert.ToInt32(xcnode.Attributes[ProgramInfoXmlString.YB_Soft_device_list_protocol_ver].Value);
                        XmlNodeList list = xcnode.ChildNodes;
                        if (list != null)
                        {
                            deviceIndex = 0;
                            foreach (XmlNode deviceNode in list)
                            {
                                xc = (XmlElement)deviceNode;
                                if (xc != null)
                                {
                                    int type = Convert.ToInt32(xc.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_type).InnerText);
                                    if (type == device_type)
                                    {
                                        result = xc;
                                        break;
                                    }
                                }
                                // The device's zero-based position within the current node.
                                deviceIndex++;
                            }
                        }
                        else
                        {
                            return result;
                        }
                        if (result != null)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    return result;
                }




            }
            else
            {
                return result;
            }

            // A failed search still writes values here: the last node's protocol_ver and that
            // node's child count. Test the returned element for null to tell a match from no
            // match.
            nprotocol_ver_index = protocolVersion;
            ndevice_index = deviceIndex;
            return result;
        }





    }
}
