/*
 * Loads a chip type list from an XML file and finds one chip entry in it by three numeric IDs.
 * OpenChipTypeList parses the file with comments skipped, GetSeriesListNode finds the series list
 * under the document root, and GetChipTypeNode walks each series and its chip type children.
 * Callers use them in that order and must check for null between steps, since each step can return
 * null and GetChipTypeNode reads its argument's children directly.
 */
using System.Xml;
using System.IO;

namespace LedshowYQ.BrireLix
{
    class ChipTypeListXml
    {
        public static XmlDocument OpenChipTypeList(string chiptypelist_filename)
        {
            if (File.Exists(chiptypelist_filename))
            {
                XmlDocument chip_type_xml = new XmlDocument();
                XmlReaderSettings set = new XmlReaderSettings();
                // Comment nodes are dropped so that they never reach the (XmlElement) casts in
                // GetChipTypeNode, which would fail on an XmlComment.
                set.IgnoreComments = true;
                using (XmlReader reader = XmlReader.Create(chiptypelist_filename, set))
                {
                    chip_type_xml.Load(reader);
                }
                return chip_type_xml;
            }

            // A missing file gives null, while a malformed file throws from Load instead.
            return null;
        }

        public static XmlElement GetSeriesListNode(XmlDocument chiptype_xml)
        {
            XmlElement Series_List_Node = null;
            //找到文档节点
            XmlNode root = chiptype_xml.SelectSingleNode(TxcXmlString.SO_Root_ChipType);

            if (root != null)
            {
                Series_List_Node = (XmlElement)root.SelectSingleNode(TxcXmlString.SO_Series_List);
            }
            // Stays null when either the root or the series list node is absent.
            return Series_List_Node;
        }

        /// <summary>
        /// Returns the first chip type element whose three IDs all match, or null. The ref outputs
        /// are written only on a match, so on a miss they keep the caller's values. For example, if
        /// the first series holds 3 chip types and the match is the 2nd entry of the second series,
        /// the outputs are Series_Index 1, ChipType_Index 1 and ItemIndex 4.
        /// </summary>
        public static XmlElement GetChipTypeNode(XmlElement Series_List_Node, int Chip_ID, 
            int Chip_ID_Sub, int Chip_ID_Ord, 
            ref int Series_Index, ref int ChipType_Index, ref int ItemIndex)
        {
            int tempSeries_Index = 0, tempChipType_Index = 0;
            int tempChip_ID, tempChip_ID_Sub, tempChip_ID_Ord;
            int nItme = 0;
            XmlElement item_node = null;
            bool foundflag = false;
            //遍历一级节点
            foreach (XmlNode series in Series_List_Node.ChildNodes)
            {
                // The index within a series restarts for each series, but nItme is never reset, so
                // ItemIndex counts entries across all series.
                tempChipType_Index = 0;
                foreach (XmlNode chiptype_node in series.ChildNodes)
                {
                    tempChip_ID = GobalData.GetXMLAttributeValue((XmlElement)chiptype_node, TxcXmlString.SO_Chip_ID, 0);
                    tempChip_ID_Sub = GobalData.GetXMLAttributeValue((XmlElement)chiptype_node, TxcXmlString.SO_Chip_ID_Sub, 0);
                    tempChip_ID_Ord = GobalData.GetXMLAttributeValue((XmlElement)chiptype_node, TxcXmlString.SO_Chip_ID_Ord, 0);
                    if (tempChip_ID == Chip_ID
                        && tempChip_ID_Sub == Chip_ID_Sub
                        && tempChip_ID_Ord == Chip_ID_Ord)
                    {
                        Series_Index = tempSeries_Index;
                        ChipType_Index = tempChipType_Index;
                        ItemIndex = nItme;
                        item_node = (XmlElement)chiptype_node;
                        foundflag = true;
                        break;
                    }
                    nItme++;
                    tempChipType_Index++;
                }
                // The inner break only leaves the chip loop, so this flag stops the series loop
                // too.
                if (foundflag) break;
                tempSeries_Index++;
            }
            return item_node;
        }
    }
}
