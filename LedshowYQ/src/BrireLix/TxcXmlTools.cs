/*
 * Reads and writes a configuration tree rooted at TTx that is spread over two XML files: a tx file
 * and an rxcs file. Get_Tx_Info opens both through Open_Tx_Xml and takes the first child of the
 * root-screen node in each. From the tx file it fills the top-level fields, the Txc block and the
 * DPARA block. From the rxcs file it descends Get_Screen_Info, then Get_TxcInfo_Port_Info,
 * Get_Rxcs_Info and Get_Rxc_ChMux_Info. The Save_* methods mirror those readers with the same
 * TxcXmlString attribute names, and integer codes pass through static switch helpers on the data
 * classes that turn unknown codes into a fixed default.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using LedshowYQ;

namespace LedshowYQ.BrireLix
{
    public class TxcXmlTools
    {
        /// <summary>
        /// Loads both documents only when both paths exist, otherwise nulls both refs and returns
        /// false. A malformed file is not caught: XmlDocument.Load throws, and if only the second
        /// load fails the caller is left with a loaded rxcs document and an empty tx document.
        /// </summary>
        public static bool Open_Tx_Xml(string rxcs_file, string tx_file, ref XmlDocument rxcs_xml_doc, ref XmlDocument tx_xml_doc)
        {
            // Both files are checked before either is loaded, so a missing tx file never leaves a
            // half-loaded pair behind.
            if (File.Exists(rxcs_file) && File.Exists(tx_file))
            {
                rxcs_xml_doc = new XmlDocument();
                // With no resolver, external DTDs or entities referenced by the file are not
                // fetched while loading.
                rxcs_xml_doc.XmlResolver = null;
                rxcs_xml_doc.Load(rxcs_file);
                tx_xml_doc = new XmlDocument();
                tx_xml_doc.XmlResolver = null;
                tx_xml_doc.Load(tx_file);
                return true;
            }
            else
            {
                // Clearing both refs lets Get_Tx_Info rely only on the returned flag and never see
                // documents from an earlier call.
                rxcs_xml_doc = null;
                tx_xml_doc = null;
                return false;
            }
        }

        /// <summary>
        /// Writes both documents back, rxcs first. Errors from Save surface as exceptions, so the
        /// true result carries no information.
        /// </summary>
        public static bool Save_Tx_Xml(string rxcs_file, string tx_file, ref XmlDocument rxcs_xml_doc, ref XmlDocument tx_xml_doc)
        {
            string rxcs_dir = Path.GetDirectoryName(rxcs_file);
            // Only the rxcs file's folder is created here, so the tx file's folder must already
            // exist before this call.
            if (!Directory.Exists(rxcs_dir))
            {
                Directory.CreateDirectory(rxcs_dir);
            }
            // The rxcs save comes first; if the tx save then throws, the rxcs file on disk is
            // already updated.
            rxcs_xml_doc.Save(rxcs_file);
            tx_xml_doc.Save(tx_file);
            return true;
        }

        /// <summary>
        /// Returns null when either file is missing. When the tx root is absent or has no children,
        /// it returns a TTx that keeps whatever its constructor set. Otherwise the top-level
        /// values, Txc and DPARA come from the first screen in the tx file, and Screen comes from
        /// the first screen in the rxcs file.
        /// </summary>
        public static TTx Get_Tx_Info(string rxcs_file, string tx_file)
        {
            XmlDocument rxcs_xml_doc = null;
            XmlDocument tx_xml_doc = null;
            TTx Tx = null;
            if (Open_Tx_Xml(rxcs_file, tx_file, ref rxcs_xml_doc, ref tx_xml_doc))
            {
                Tx = new TTx();

                // Only the first child of this node is read, so any further screens in the file
                // are ignored.
                XmlNode node = tx_xml_doc.SelectSingleNode(TxcXmlString.SO_Root_Screen);
                if (node != null)
                {
                    XmlElement ele = (XmlElement)node;
                    XmlNodeList list = ele.ChildNodes;
                    if (list.Count > 0)
                    {
                        // The first child is cast to XmlElement, so it must be an element; a
                        // leading comment node would make the cast throw.
                        XmlNode screen_node = list[0];
                        XmlElement screen_ele = (XmlElement)screen_node;
                        // Each literal passed here is the value this read falls back to, e.g. Scan
                        // 16 and Green_Mux 1. The (ushort) and (byte) casts run unchecked by
                        // default, so a stored number above the target range wraps instead of
                        // failing.
                        Tx.Scan_Mode = (TTx.Get_Scan_Mode(GobalData.GetXMLAttributeValue(screen_ele, TxcXmlString.SO_Scan_Mode, 1)));
                        Tx.Scan = ((ushort)GobalData.GetXMLAttributeValue(screen_ele, TxcXmlString.SO_Scan, 16));
                        Tx.Conf_Num = ((ushort)GobalData.GetXMLAttributeValue(screen_ele, TxcXmlString.SO_Conf_Num, 0));
                        Tx.Chip_ID = ((ushort)GobalData.GetXMLAttributeValue(screen_ele, TxcXmlString.SO_Chip_ID, 0));
                        Tx.Chip_ID_Sub = (ushort)GobalData.GetXMLAttributeValue(screen_ele, TxcXmlString.SO_Chip_ID_Sub, 0);
                        Tx.Chip_ID_Ord = (ushort)GobalData.GetXMLAttributeValue(screen_ele, TxcXmlString.SO_Chip_ID_Ord, 0);
                        Tx.DA = ((byte)GobalData.GetXMLAttributeValue(screen_ele, TxcXmlString.SO_DA, 1));
                        Tx.OE = ((byte)GobalData.GetXMLAttributeValue(screen_ele, TxcXmlString.SO_OE, 0));
                        Tx.Red_Mux = ((byte)GobalData.GetXMLAttributeValue(screen_ele, TxcXmlString.SO_Red_MUX, 0));
                        Tx.Green_Mux = ((byte)GobalData.GetXMLAttributeValue(screen_ele, TxcXmlString.SO_Green_MUX, 1));
                        Tx.Blue_Mux = ((byte)GobalData.GetXMLAttributeValue(screen_ele, TxcXmlString.SO_Blue_MUX, 2));

                        // This XPath is evaluated relative to the screen element, so the Txc block
                        // must be a child of that first screen.
                        XmlElement txc_element = (XmlElement)screen_ele.SelectSingleNode(TxcXmlString.SO_Txc);
                        Tx.Txc = (Get_Txc_Info(txc_element));

                        // The rxcs document is searched the same way as the tx document; if it has
                        // no root or no screen, Tx.Screen is left as TTx set it.
                        XmlNode node_ = rxcs_xml_doc.SelectSingleNode(TxcXmlString.SO_Root_Screen);
                        if (node_ != null)
                        {
                            XmlElement ele_ = (XmlElement)node_;
                            XmlNodeList list_ = ele_.ChildNodes;
                            if (list_.Count > 0)
                            {
                                XmlNode screen_node_ = list_[0];
                                XmlElement screen_ele_ = (XmlElement)screen_node_;
                                Tx.Screen = Get_Screen_Info(screen_ele_);
                            }
                        }
                        // DPARA is read from the tx file's screen element, not from the rxcs file,
                        // even though it sits in the TRxc_DPARA type.
                        XmlElement dpara_element = (XmlElement)screen_ele.SelectSingleNode(TxcXmlString.SO_DPARA);
                        Tx.DPARA = Get_DPARA_Info(dpara_element);
                    }
                }
            }
            // A null result means only that a file was missing; a structurally empty tx file still
            // yields a non-null object.
            return Tx;
        }

        public static TTxc Get_Txc_Info(XmlElement txc_element)
        {
            // The port defaults stack the two ports vertically: port 1 covers rows 0 to 511 (Y 0,
            // H 512), and port 2 starts at Y 512, exactly Port1_Y + Port1_H, with the same 1280 x
            // 512 size.
            return new TTxc
            {
                Resolution_W = (ushort)GobalData.GetXMLAttributeValue(txc_element, TxcXmlString.SO_Resolution_W, 1024),
                Resolution_H = (ushort)GobalData.GetXMLAttributeValue(txc_element, TxcXmlString.SO_Resolution_H, 768),
                Port1_X = (ushort)GobalData.GetXMLAttributeValue(txc_element, TxcXmlString.SO_Port1_X,0),
                Port1_Y = (ushort)GobalData.GetXMLAttributeValue(txc_element, TxcXmlString.SO_Port1_Y, 0),
                Port1_W = (ushort)GobalData.GetXMLAttributeValue(txc_element, TxcXmlString.SO_Port1_W, 1280),
                Port1_H = (ushort)GobalData.GetXMLAttributeValue(txc_element, TxcXmlString.SO_Port1_H, 512),
                Port2_X = (ushort)GobalData.GetXMLAttributeValue(txc_element, TxcXmlString.SO_Port2_X, 0),
                Port2_Y = (ushort)GobalData.GetXMLAttributeValue(txc_element, TxcXmlString.SO_Port2_Y, 512),
                Port2_W = (ushort)GobalData.GetXMLAttributeValue(txc_element, TxcXmlString.SO_Port2_W, 1280),
                Port2_H = (ushort)GobalData.GetXMLAttributeValue(txc_element, TxcXmlString.SO_Port2_H, 512)                
            };            
        }

        /// <summary>
        /// Both port elements are looked up by name under the same screen element and each is
        /// passed on even when SelectSingleNode finds nothing.
        /// </summary>
        public static TScreen Get_Screen_Info(XmlElement screen_element)
        {
            TScreen Screen = new TScreen();
            // SelectSingleNode returns the first match, so if a screen holds two elements with the
            // same port name, the later one is ignored.
            XmlElement txcinfo_port_1 = (XmlElement)screen_element.SelectSingleNode(TxcXmlString.SO_TxcInfo_Port1);
            XmlElement txcinfo_port_2 = (XmlElement)screen_element.SelectSingleNode(TxcXmlString.SO_TxcInfo_Port2);
            Screen.TxcInfo_Port1 = (Get_TxcInfo_Port_Info(txcinfo_port_1));
            Screen.TxcInfo_Port2 = Get_TxcInfo_Port_Info(txcinfo_port_2);
            return Screen;
        }

        /// <summary>
        /// Reads one port's layout attributes, then its receiver list. Connect and Sort are stored
        /// as integers and mapped to enums by the TTxcPortInfo helpers, so an unknown code such as
        /// 12 becomes the helper's default rather than an error.
        /// </summary>
        public static TTxcPortInfo Get_TxcInfo_Port_Info(XmlElement txcinfo_port_element)
        {
            TTxcPortInfo TxcInfo_Port = new TTxcPortInfo();
            TxcInfo_Port.Connect = (TTxcPortInfo.Get_Rxc_Connect(GobalData.GetXMLAttributeValue(txcinfo_port_element, TxcXmlString.SO_Connect, 0)));
            TxcInfo_Port.Enabled = (GobalData.GetXMLAttributeValue(txcinfo_port_element, TxcXmlString.SO_Enabled, false));
            TxcInfo_Port.Sort = (TTxcPortInfo.Get_Rxc_Sort(GobalData.GetXMLAttributeValue(txcinfo_port_element, TxcXmlString.SO_Sort, 0)));
            TxcInfo_Port.X = ((ushort)GobalData.GetXMLAttributeValue(txcinfo_port_element, TxcXmlString.SO_X, 0));
            TxcInfo_Port.Y = ((ushort)GobalData.GetXMLAttributeValue(txcinfo_port_element, TxcXmlString.SO_Y, 0));
            TxcInfo_Port.ColCount = ((ushort)GobalData.GetXMLAttributeValue(txcinfo_port_element, TxcXmlString.SO_ColCount, 0));
            TxcInfo_Port.RowCount = ((ushort)GobalData.GetXMLAttributeValue(txcinfo_port_element, TxcXmlString.SO_RowCount, 0));

            // The receiver container is dereferenced by Get_Rxcs_Info without a null check, so
            // every port element read here must contain it.
            XmlElement rxcs_element = (XmlElement)txcinfo_port_element.SelectSingleNode(TxcXmlString.SO_Rxcs);
            TxcInfo_Port.Rxcs = (Get_Rxcs_Info(rxcs_element));
                        
            return TxcInfo_Port; 
        }

        /// <summary>
        /// Builds one TRxc per child of the container, in document order. It returns null rather
        /// than an empty array when there are no children, which matches Save_Rxcs_Info writing
        /// nothing for a null array, so zero receivers round-trips as null.
        /// </summary>
        public static TRxc[] Get_Rxcs_Info(XmlElement rxcs_element)
        {
            TRxc[] Rxcs = null;
            // ChildNodes is read directly, so a null container element throws here.
            XmlNodeList list = rxcs_element.ChildNodes;
            if (list.Count > 0)
            {
                Rxcs = new TRxc[list.Count];
                // The 1-based counter maps to a 0-based slot through ind; with 3 children, ind
                // takes 0, 1, 2 and fills the array exactly.
                for (int i = 1; i <= list.Count; i++)
                {
                    int ind = i - 1;
                    Rxcs[ind] = new TRxc();

                    // Every child must be an element; a comment among the receivers would make
                    // this cast throw.
                    XmlElement ele = (XmlElement)list[ind];
                    Rxcs[ind].Empty = (GobalData.GetXMLAttributeValue(ele, TxcXmlString.SO_Empty, false));
                    Rxcs[ind].Seted = (GobalData.GetXMLAttributeValue(ele, TxcXmlString.SO_Seted, false));
                    Rxcs[ind].X = ((ushort)GobalData.GetXMLAttributeValue(ele, TxcXmlString.SO_X, 0));
                    Rxcs[ind].Y = ((ushort)GobalData.GetXMLAttributeValue(ele, TxcXmlString.SO_Y, 0));
                    Rxcs[ind].Width = ((ushort)GobalData.GetXMLAttributeValue(ele, TxcXmlString.SO_Width, 128));
                    Rxcs[ind].Height = ((ushort)GobalData.GetXMLAttributeValue(ele, TxcXmlString.SO_Height, 96));
                    Rxcs[ind].SetOrd = ((ushort)GobalData.GetXMLAttributeValue(ele, TxcXmlString.SO_SetOrd, 0));
                    Rxcs[ind].RealOrd = ((ushort)GobalData.GetXMLAttributeValue(ele, TxcXmlString.SO_RealOrd, 0));
                    // The default 1 maps to Data_24 through Get_Rxc_ChExpand, the same value
                    // TRxc's field initializer uses.
                    Rxcs[ind].Rxc_ChExpand = TRxc.Get_Rxc_ChExpand(GobalData.GetXMLAttributeValue(ele, TxcXmlString.SO_Rxc_ChExpand, 1));
                    XmlElement ele_chmux = (XmlElement)ele.SelectSingleNode(TxcXmlString.SO_Rxc_ChMux);
                    // Each receiver's channel mapping lives in its own child element, looked up
                    // relative to that receiver, so mappings do not leak between receivers.
                    Rxcs[ind].Rxc_ChMux = Get_Rxc_ChMux_Info(ele_chmux);
                }
            }
            return Rxcs;
        }

        public static TRxc_ChMux Get_Rxc_ChMux_Info(XmlElement chmux_element)
        {
            // Every channel defaults to its own index (Ch0 to 0 through Ch23 to 23), the same
            // identity mapping as TRxc_ChMux's initializers, so a missing attribute leaves that
            // channel's position unchanged.
            return new TRxc_ChMux
            {
                Normal = (GobalData.GetXMLAttributeValue(chmux_element, TxcXmlString.SO_Normal, true)),
                Ch0_Mux = ((byte)GobalData.GetXMLAttributeValue(chmux_element, TxcXmlString.SO_Ch0_Mux, 0)),
                Ch1_Mux = ((byte)GobalData.GetXMLAttributeValue(chmux_element, TxcXmlString.SO_Ch1_Mux, 1)),
                Ch2_Mux = ((byte)GobalData.GetXMLAttributeValue(chmux_element, TxcXmlString.SO_Ch2_Mux, 2)),
                Ch3_Mux = ((byte)GobalData.GetXMLAttributeValue(chmux_element, TxcXmlString.SO_Ch3_Mux, 3)),
                Ch4_Mux = ((byte)GobalData.GetXMLAttributeValue(chmux_element, TxcXmlString.SO_Ch4_Mux, 4)),
                Ch5_Mux = ((byte)GobalData.GetXMLAttributeValue(chmux_element, TxcXmlString.SO_Ch5_Mux, 5)),
                Ch6_Mux = ((byte)GobalData.GetXMLAttributeValue(chmux_element, TxcXmlString.SO_Ch6_Mux, 6)),
                Ch7_Mux = ((byte)GobalData.GetXMLAttributeValue(chmux_element, TxcXmlString.SO_Ch7_Mux, 7)),
                Ch8_Mux = ((byte)GobalData.GetXMLAttributeValue(chmux_element, TxcXmlString.SO_Ch8_Mux, 8)),
                Ch9_Mux = ((byte)GobalData.GetXMLAttributeValue(chmux_element, TxcXmlString.SO_Ch9_Mux, 9)),
                Ch10_Mux = ((byte)GobalData.GetXMLAttributeValue(chmux_element, TxcXmlString.SO_Ch10_Mux, 10)),
                Ch11_Mux = ((byte)GobalData.GetXMLAttributeValue(chmux_element, TxcXmlString.SO_Ch11_Mux, 11)),
                Ch12_Mux = ((byte)GobalData.GetXMLAttributeValue(chmux_element, TxcXmlString.SO_Ch12_Mux, 12)),
                Ch13_Mux = ((byte)GobalData.GetXMLAttributeValue(chmux_element, TxcXmlString.SO_Ch13_Mux, 13)),
                Ch14_Mux = ((byte)GobalData.GetXMLAttributeValue(chmux_element, TxcXmlString.SO_Ch14_Mux, 14)),
                Ch15_Mux = ((byte)GobalData.GetXMLAttributeValue(chmux_element, TxcXmlString.SO_Ch15_Mux, 15)),
                Ch16_Mux = ((byte)GobalData.GetXMLAttributeValue(chmux_element, TxcXmlString.SO_Ch16_Mux, 16)),
                Ch17_Mux = ((byte)GobalData.GetXMLAttributeValue(chmux_element, TxcXmlString.SO_Ch17_Mux, 17)),
                Ch18_Mux = ((byte)GobalData.GetXMLAttributeValue(chmux_element, TxcXmlString.SO_Ch18_Mux, 18)),
                Ch19_Mux = ((byte)GobalData.GetXMLAttributeValue(chmux_element, TxcXmlString.SO_Ch19_Mux, 19)),
                Ch20_Mux = ((byte)GobalData.GetXMLAttributeValue(chmux_element, TxcXmlString.SO_Ch20_Mux, 20)),
                Ch21_Mux = ((byte)GobalData.GetXMLAttributeValue(chmux_element, TxcXmlString.SO_Ch21_Mux, 21)),
                Ch22_Mux = ((byte)GobalData.GetXMLAttributeValue(chmux_element, TxcXmlString.SO_Ch22_Mux, 22)),
                Ch23_Mux = ((byte)GobalData.GetXMLAttributeValue(chmux_element, TxcXmlString.SO_Ch23_Mux, 23))
            };
        }

        public static TRxc_DPARA Get_DPARA_Info(XmlElement dpara_element)
        {
            // The two enum defaults are written as Convert.ToInt32 of an enum member, so a missing
            // attribute passes through the same Get_* mapper as a stored code.
            return new TRxc_DPARA
            {
                Display_Mode = (TRxc_DPARA.Get_Rxc_DisplayMode(GobalData.GetXMLAttributeValue(dpara_element, TxcXmlString.SO_Display_Mode, 0))),
                Gray_Scale = ((byte)GobalData.GetXMLAttributeValue(dpara_element, TxcXmlString.SO_Gray_Scale, 12)),
                H_Forward = ((byte)GobalData.GetXMLAttributeValue(dpara_element, TxcXmlString.SO_H_Forward, 8)),
                H_En = ((byte)GobalData.GetXMLAttributeValue(dpara_element, TxcXmlString.SO_H_En, 23)),
                H_Back = ((byte)GobalData.GetXMLAttributeValue(dpara_element, TxcXmlString.SO_H_Back, 9)),
                Freq = ((byte)GobalData.GetXMLAttributeValue(dpara_element, TxcXmlString.SO_Freq, 2)),
                Freq_L = ((byte)GobalData.GetXMLAttributeValue(dpara_element, TxcXmlString.SO_Freq_L, 3)),
                Freq_H = ((byte)GobalData.GetXMLAttributeValue(dpara_element, TxcXmlString.SO_Freq_H, 3)),
                OE_Forward = ((byte)GobalData.GetXMLAttributeValue(dpara_element, TxcXmlString.SO_OE_Forward, 9)),
                OE_Min = ((byte)GobalData.GetXMLAttributeValue(dpara_element, TxcXmlString.SO_OE_Min, 3)),
                OE_Back = ((byte)GobalData.GetXMLAttributeValue(dpara_element, TxcXmlString.SO_OE_Back, 0)),
                Gamma_Mode = (TRxc_DPARA.Get_Gamma_Mode(GobalData.GetXMLAttributeValue(dpara_element, TxcXmlString.SO_GAMMA_Mode, Convert.ToInt32(TGamma_Mode.Gamma_Reduction)))),
                GAMMA_R = ((byte)GobalData.GetXMLAttributeValue(dpara_element, TxcXmlString.SO_GAMMA_R, 28)),
                GAMMA_G = ((byte)GobalData.GetXMLAttributeValue(dpara_element, TxcXmlString.SO_GAMMA_G, 28)),
                GAMMA_B = ((byte)GobalData.GetXMLAttributeValue(dpara_element, TxcXmlString.SO_GAMMA_B, 28)),
                OE_Min_Auto = (GobalData.GetXMLAttributeValue(dpara_element, TxcXmlString.SO_OEMin_Auto, true)),
                OE_Min_Mode = (TRxc_DPARA.Get_Rxc_OEMin_Mode(GobalData.GetXMLAttributeValue(dpara_element, TxcXmlString.SO_OEMin_Mode, Convert.ToInt32(TRxc_OEMin_Mode.OEMin_Recommended)))),
            };
            
        }

        /// <summary>
        /// Writes the same ten attribute names Get_Txc_Info reads, overwriting any existing values
        /// on the element. The element is modified in place and never replaced, and the result is
        /// always true.
        /// </summary>
        public static bool Save_Txc_Info(TTxc txc, ref XmlElement txc_element)
        {
            // Unsigned values format as plain decimal digits, so the text parses back to the same
            // number.
            txc_element.SetAttribute(TxcXmlString.SO_Resolution_W, txc.Resolution_W.ToString());
            txc_element.SetAttribute(TxcXmlString.SO_Resolution_H, txc.Resolution_H.ToString());
            txc_element.SetAttribute(TxcXmlString.SO_Port1_X, txc.Port1_X.ToString());
            txc_element.SetAttribute(TxcXmlString.SO_Port1_Y, txc.Port1_Y.ToString());
            txc_element.SetAttribute(TxcXmlString.SO_Port1_W, txc.Port1_W.ToString());
            txc_element.SetAttribute(TxcXmlString.SO_Port1_H, txc.Port1_H.ToString());
            txc_element.SetAttribute(TxcXmlString.SO_Port2_X, txc.Port2_X.ToString());
            txc_element.SetAttribute(TxcXmlString.SO_Port2_Y, txc.Port2_Y.ToString());
            txc_element.SetAttribute(TxcXmlString.SO_Port2_W, txc.Port2_W.ToString());
            txc_element.SetAttribute(TxcXmlString.SO_Port2_H, txc.Port2_H.ToString());
            return true;
        }

        /// <summary>
        /// Mirrors Get_DPARA_Info attribute by attribute, setting values on the given element
        /// without adding children.
        /// </summary>
        public static bool Save_DPARA_Info(TRxc_DPARA dpara, ref XmlElement dpara_element)
        {
            // Enums are stored as their integer value, the form the readers pass to the TRxc_DPARA
            // mapping helpers.
            dpara_element.SetAttribute(TxcXmlString.SO_Display_Mode, Convert.ToInt32(dpara.Display_Mode).ToString());
            dpara_element.SetAttribute(TxcXmlString.SO_Gray_Scale, Convert.ToInt32(dpara.Gray_Scale).ToString());
            dpara_element.SetAttribute(TxcXmlString.SO_H_Forward, dpara.H_Forward.ToString());
            dpara_element.SetAttribute(TxcXmlString.SO_H_En, dpara.H_En.ToString());
            dpara_element.SetAttribute(TxcXmlString.SO_H_Back, dpara.H_Back.ToString());
            dpara_element.SetAttribute(TxcXmlString.SO_Freq, dpara.Freq.ToString());
            dpara_element.SetAttribute(TxcXmlString.SO_Freq_L, dpara.Freq_L.ToString());
            dpara_element.SetAttribute(TxcXmlString.SO_Freq_H, dpara.Freq_H.ToString());
            dpara_element.SetAttribute(TxcXmlString.SO_OE_Forward, dpara.OE_Forward.ToString());
            dpara_element.SetAttribute(TxcXmlString.SO_OE_Min, dpara.OE_Min.ToString());
            dpara_element.SetAttribute(TxcXmlString.SO_OE_Back, dpara.OE_Back.ToString());
            dpara_element.SetAttribute(TxcXmlString.SO_GAMMA_Mode, Convert.ToInt32(dpara.Gamma_Mode).ToString());
            dpara_element.SetAttribute(TxcXmlString.SO_GAMMA_R, dpara.GAMMA_R.ToString());
            dpara_element.SetAttribute(TxcXmlString.SO_GAMMA_G, dpara.GAMMA_G.ToString());
            dpara_element.SetAttribute(TxcXmlString.SO_GAMMA_B, dpara.GAMMA_B.ToString());
            // A bool's ToString writes "True" or "False".
            dpara_element.SetAttribute(TxcXmlString.SO_OEMin_Auto, dpara.OE_Min_Auto.ToString());
            dpara_element.SetAttribute(TxcXmlString.SO_OEMin_Mode, Convert.ToInt32(dpara.OE_Min_Mode).ToString());

            return true;
        }

        /// <summary>
        /// Builds fresh port elements and appends them, without removing existing children. The
        /// target element should therefore have no port children yet, because on reading
        /// SelectSingleNode picks the first match and any older element would win.
        /// </summary>
        public static bool Save_Screen_Info(TScreen screen, XmlDocument rxcs_xml_doc, ref XmlElement rxcs_screen_element)
        {
            // Elements are created by the document that will own them, because AppendChild rejects
            // nodes created by a different XmlDocument.
            XmlElement element_txcinfo_port_1 = rxcs_xml_doc.CreateElement(TxcXmlString.SO_TxcInfo_Port1);
            Save_TxcInfo_Port_Info(screen.TxcInfo_Port1, rxcs_xml_doc, ref element_txcinfo_port_1);

            XmlElement element_txcinfo_port_2 = rxcs_xml_doc.CreateElement(TxcXmlString.SO_TxcInfo_Port2);
            Save_TxcInfo_Port_Info(screen.TxcInfo_Port2, rxcs_xml_doc, ref element_txcinfo_port_2);

            // Port 1 is appended before port 2 so the saved order matches the property order,
            // though the reader finds each by name.
            rxcs_screen_element.AppendChild(element_txcinfo_port_1);
            rxcs_screen_element.AppendChild(element_txcinfo_port_2);

            return true;
        }

        /// <summary>
        /// Writes the port attributes and then attaches a newly created receiver container, so the
        /// port element ends with exactly one container added per call.
        /// </summary>
        public static bool Save_TxcInfo_Port_Info(TTxcPortInfo txcportinfo, XmlDocument rxcs_xml_doc, ref XmlElement txcinfo_port_element)
        {
            // Connect and Sort are saved as integers for the TTxcPortInfo switch helpers on
            // reload.
            txcinfo_port_element.SetAttribute(TxcXmlString.SO_Connect, Convert.ToInt32(txcportinfo.Connect).ToString());
            txcinfo_port_element.SetAttribute(TxcXmlString.SO_Enabled, txcportinfo.Enabled.ToString());
            txcinfo_port_element.SetAttribute(TxcXmlString.SO_Sort, Convert.ToInt32(txcportinfo.Sort).ToString());
            txcinfo_port_element.SetAttribute(TxcXmlString.SO_X, txcportinfo.X.ToString());
            txcinfo_port_element.SetAttribute(TxcXmlString.SO_Y, txcportinfo.Y.ToString());
            txcinfo_port_element.SetAttribute(TxcXmlString.SO_ColCount, txcportinfo.ColCount.ToString());
            txcinfo_port_element.SetAttribute(TxcXmlString.SO_RowCount, txcportinfo.RowCount.ToString());

            // The container is created even when the port has no receivers, so
            // Get_TxcInfo_Port_Info always finds it after a save.
            XmlElement rxcs_element = rxcs_xml_doc.CreateElement(TxcXmlString.SO_Rxcs);

            Save_Rxcs_Info(txcportinfo.Rxcs, rxcs_xml_doc, ref rxcs_element);
            txcinfo_port_element.AppendChild(rxcs_element);

            return true;
        }

        /// <summary>
        /// Appends one element per receiver in array order, so Get_Rxcs_Info rebuilds the array
        /// index by index. A null array writes no children and the method still returns true.
        /// </summary>
        public static bool Save_Rxcs_Info(TRxc[] rxcs, XmlDocument rxcs_xml_doc, ref XmlElement rxcs_element)
        {
            if (rxcs != null)
            {
                // With the 1-based counter and ind = i - 1, a length-3 array writes indices 0, 1,
                // 2; every slot must be non-null because each is dereferenced.
                for (int i = 1; i <= rxcs.Length; i++)
                {
                    int ind = i - 1;
                    XmlElement element_rxc = rxcs_xml_doc.CreateElement(TxcXmlString.SO_Rxc);

                    element_rxc.SetAttribute(TxcXmlString.SO_Empty, rxcs[ind].Empty.ToString());
                    element_rxc.SetAttribute(TxcXmlString.SO_Seted, rxcs[ind].Seted.ToString());
                    element_rxc.SetAttribute(TxcXmlString.SO_X, rxcs[ind].X.ToString());
                    element_rxc.SetAttribute(TxcXmlString.SO_Y, rxcs[ind].Y.ToString());
                    element_rxc.SetAttribute(TxcXmlString.SO_Width, rxcs[ind].Width.ToString());
                    element_rxc.SetAttribute(TxcXmlString.SO_Height, rxcs[ind].Height.ToString());
                    element_rxc.SetAttribute(TxcXmlString.SO_SetOrd, rxcs[ind].SetOrd.ToString());
                    element_rxc.SetAttribute(TxcXmlString.SO_RealOrd, rxcs[ind].RealOrd.ToString());
                    // Rxc_ChExpand is stored as an integer, read back through
                    // TRxc.Get_Rxc_ChExpand.
                    element_rxc.SetAttribute(TxcXmlString.SO_Rxc_ChExpand, Convert.ToInt32(rxcs[ind].Rxc_ChExpand).ToString());
                    XmlElement element_chmux = rxcs_xml_doc.CreateElement(TxcXmlString.SO_Rxc_ChMux);
                    // The channel element is filled before being attached to the receiver, which
                    // is attached to the container last.
                    Save_Rxc_ChMux_Info(rxcs[ind].Rxc_ChMux, ref element_chmux);                    
                    
                    element_rxc.AppendChild(element_chmux);

                    rxcs_element.AppendChild(element_rxc);
                }
            }
            return true;
        }

        /// <summary>
        /// Writes Normal and all twenty-four channel values as attributes named to match
        /// Get_Rxc_ChMux_Info.
        /// </summary>
        public static bool Save_Rxc_ChMux_Info(TRxc_ChMux rxc_chmux, ref XmlElement chmux_element)
        {
            chmux_element.SetAttribute(TxcXmlString.SO_Normal, rxc_chmux.Normal.ToString());
            chmux_element.SetAttribute(TxcXmlString.SO_Ch0_Mux, rxc_chmux.Ch0_Mux.ToString());
            chmux_element.SetAttribute(TxcXmlString.SO_Ch1_Mux, rxc_chmux.Ch1_Mux.ToString());
            chmux_element.SetAttribute(TxcXmlString.SO_Ch2_Mux, rxc_chmux.Ch2_Mux.ToString());
            chmux_element.SetAttribute(TxcXmlString.SO_Ch3_Mux, rxc_chmux.Ch3_Mux.ToString());
            chmux_element.SetAttribute(TxcXmlString.SO_Ch4_Mux, rxc_chmux.Ch4_Mux.ToString());
            chmux_element.SetAttribute(TxcXmlString.SO_Ch5_Mux, rxc_chmux.Ch5_Mux.ToString());
            chmux_element.SetAttribute(TxcXmlString.SO_Ch6_Mux, rxc_chmux.Ch6_Mux.ToString());
            chmux_element.SetAttribute(TxcXmlString.SO_Ch7_Mux, rxc_chmux.Ch7_Mux.ToString());
            chmux_element.SetAttribute(TxcXmlString.SO_Ch8_Mux, rxc_chmux.Ch8_Mux.ToString());
            chmux_element.SetAttribute(TxcXmlString.SO_Ch9_Mux, rxc_chmux.Ch9_Mux.ToString());
            chmux_element.SetAttribute(TxcXmlString.SO_Ch10_Mux, rxc_chmux.Ch10_Mux.ToString());
            chmux_element.SetAttribute(TxcXmlString.SO_Ch11_Mux, rxc_chmux.Ch11_Mux.ToString());
            chmux_element.SetAttribute(TxcXmlString.SO_Ch12_Mux, rxc_chmux.Ch12_Mux.ToString());
            chmux_element.SetAttribute(TxcXmlString.SO_Ch13_Mux, rxc_chmux.Ch13_Mux.ToString());
            chmux_element.SetAttribute(TxcXmlString.SO_Ch14_Mux, rxc_chmux.Ch14_Mux.ToString());
            chmux_element.SetAttribute(TxcXmlString.SO_Ch15_Mux, rxc_chmux.Ch15_Mux.ToString());
            chmux_element.SetAttribute(TxcXmlString.SO_Ch16_Mux, rxc_chmux.Ch16_Mux.ToString());
            chmux_element.SetAttribute(TxcXmlString.SO_Ch17_Mux, rxc_chmux.Ch17_Mux.ToString());
            chmux_element.SetAttribute(TxcXmlString.SO_Ch18_Mux, rxc_chmux.Ch18_Mux.ToString());
            chmux_element.SetAttribute(TxcXmlString.SO_Ch19_Mux, rxc_chmux.Ch19_Mux.ToString());
            chmux_element.SetAttribute(TxcXmlString.SO_Ch20_Mux, rxc_chmux.Ch20_Mux.ToString());
            chmux_element.SetAttribute(TxcXmlString.SO_Ch21_Mux, rxc_chmux.Ch21_Mux.ToString());
            chmux_element.SetAttribute(TxcXmlString.SO_Ch22_Mux, rxc_chmux.Ch22_Mux.ToString());
            chmux_element.SetAttribute(TxcXmlString.SO_Ch23_Mux, rxc_chmux.Ch23_Mux.ToString());
            return true;
        }

        /// <summary>
        /// Updates only Display_Mode and OE_Min on the first screen's DPARA element of an existing
        /// tx file, leaving every other attribute as it was. It returns false only when the file is
        /// missing.
        /// </summary>
        public static bool Save_DparaInfo(string tx_file, TRxc_DisplayMode displaymode, ushort oemin)
        {
            if (File.Exists(tx_file))
            {
                System.Xml.XmlDocument rxcs_xml_doc = new System.Xml.XmlDocument();
                rxcs_xml_doc.XmlResolver = null;
                // Only the tx file is loaded here; the rxcs file is not touched.
                rxcs_xml_doc.Load(tx_file);


                // If the root or its first screen is missing, nothing is changed but the document
                // is still saved back over the file.
                XmlNode node = rxcs_xml_doc.SelectSingleNode(TxcXmlString.SO_Root_Screen);
                if (node != null)
                {
                    XmlElement ele = (XmlElement)node;
                    XmlNodeList list = ele.ChildNodes;
                    if (list.Count > 0)
                    {
                        XmlNode screen_node = list[0];
                        XmlElement screen_ele = (XmlElement)screen_node;
                        // A screen without a DPARA child yields null here, and the following
                        // SetAttribute throws, so that child must exist.
                        XmlElement dpara_ele = (XmlElement)screen_ele.SelectSingleNode(TxcXmlString.SO_DPARA);
                        dpara_ele.SetAttribute(TxcXmlString.SO_Display_Mode, Convert.ToInt32(displaymode).ToString());
                        // oemin is a ushort, but Get_DPARA_Info reads OE_Min back through a byte
                        // cast.
                        dpara_ele.SetAttribute(TxcXmlString.SO_OE_Min, oemin.ToString());
                    }
                }
                rxcs_xml_doc.Save(tx_file);
                return true;
            }
            else
            {
                return false;
            }
        }
        
    }

    /// <summary>
    /// Holds one receiver's channel mapping. Serializable is needed because TRxc, also
    /// serializable, holds an instance of it.
    /// </summary>
    [Serializable]
    public class TRxc_ChMux
    {
        /// <summary>
        /// Normal defaults to true, the same value Get_Rxc_ChMux_Info falls back to.
        /// </summary>
        public bool Normal = true;
        public byte Ch0_Mux = 0;
        public byte Ch1_Mux = 1;
        public byte Ch2_Mux = 2;
        public byte Ch3_Mux = 3;
        public byte Ch4_Mux = 4;
        public byte Ch5_Mux = 5;
        public byte Ch6_Mux = 6;
        public byte Ch7_Mux = 7;
        public byte Ch8_Mux = 8;
        public byte Ch9_Mux = 9;
        public byte Ch10_Mux = 10;
        public byte Ch11_Mux = 11;
        public byte Ch12_Mux = 12;
        public byte Ch13_Mux = 13;
        public byte Ch14_Mux = 14;
        public byte Ch15_Mux = 15;
        public byte Ch16_Mux = 16;
        public byte Ch17_Mux = 17;
        public byte Ch18_Mux = 18;
        public byte Ch19_Mux = 19;
        public byte Ch20_Mux = 20;
        public byte Ch21_Mux = 21;
        public byte Ch22_Mux = 22;
        public byte Ch23_Mux = 23;
    }

    /// <summary>
    /// Describes one receiver's position, size, ordering numbers and channel settings. Instances
    /// are built by Get_Rxcs_Info and written by Save_Rxcs_Info.
    /// </summary>
    [Serializable]
    public class TRxc
    {
        public bool Empty = false;
        public bool Seted = false;
        public ushort X = 0;
        public ushort Y = 0;
        /// <summary>
        /// Width 128 and Height 96 match the fallbacks used in Get_Rxcs_Info.
        /// </summary>
        public ushort Width = 128;
        public ushort Height = 96;
        public ushort SetOrd = 0;
        public ushort RealOrd = 0;
        /// <summary>
        /// Every new receiver gets its own mapping instance, so editing one receiver's channels
        /// does not affect another.
        /// </summary>
        public TRxc_ChMux Rxc_ChMux = new TRxc_ChMux();
        public TRxc_ChExpand Rxc_ChExpand = TRxc_ChExpand.Data_24;

        /// <summary>
        /// Maps a stored code to a channel-expansion setting: 0 gives Data_16, and 1 or any other
        /// value gives Data_24, so 5 yields Data_24.
        /// </summary>
        public static TRxc_ChExpand Get_Rxc_ChExpand(int value)
        {
            switch (value)
            {
                case 0x00: return TRxc_ChExpand.Data_16;
                case 0x01: return TRxc_ChExpand.Data_24;
                default: return TRxc_ChExpand.Data_24;
            }
        }
    }

    /// <summary>
    /// Holds one port's connection mode, sort order, position, grid counts and receivers. Its
    /// static helpers turn stored codes back into enums.
    /// </summary>
    [Serializable]
    public class TTxcPortInfo
    {
        /// <summary>
        /// Code 1 gives Complex_Connect; 0 and any unknown code, e.g. -1, give Standed_Connect.
        /// </summary>
        public static TRxc_Connect Get_Rxc_Connect(int value)
        {
            switch (value)
            {
                case 0x00: return TRxc_Connect.Standed_Connect;
                case 0x01: return TRxc_Connect.Complex_Connect;
                default: return TRxc_Connect.Standed_Connect;
            }
        }

        /// <summary>
        /// Codes 0 to 8 each select one sort order; anything outside that range, e.g. 9, falls back
        /// to Custom, the same value as the field initializer.
        /// </summary>
        public static TRxc_Sort Get_Rxc_Sort(int value)
        {
            switch (value)
            {
                case 0x00: return TRxc_Sort.Custom;
                case 0x01: return TRxc_Sort.R_B_Z;
                case 0x02: return TRxc_Sort.L_B_Z;
                case 0x03: return TRxc_Sort.R_T_Z;
                case 0x04: return TRxc_Sort.L_T_Z;
                case 0x05: return TRxc_Sort.R_B_N;
                case 0x06: return TRxc_Sort.R_T_N;
                case 0x07: return TRxc_Sort.L_B_N;
                case 0x08: return TRxc_Sort.L_T_N;
                default: return TRxc_Sort.Custom;
            }
        }
        public TRxc_Connect Connect = TRxc_Connect.Standed_Connect;
        public bool Enabled = false;
        public TRxc_Sort Sort = TRxc_Sort.Custom;
        public ushort X = 0;
        public ushort Y = 0;
        public ushort ColCount = 0;
        public ushort RowCount = 0;
        /// <summary>
        /// Left null until assigned; Save_Rxcs_Info writes no receivers for null, and Get_Rxcs_Info
        /// returns null when the container is empty.
        /// </summary>
        public TRxc[] Rxcs;
    }
}
