/*
 * Loads a receive-card type list from an XML file and finds entries in it by position or by a
 * numeric type value. Open_rc_type_List_XML builds the XmlDocument that the other three methods
 * take as input. Each of those finds the root through the same ProgramInfoXmlString XPath and
 * treats the root's child nodes as the ordered list. Lookups return the matching XmlElement,
 * report its position through a ref parameter, and return null when nothing is found.
 */
using System;
using System.IO;
using log4net;


namespace LedshowYQ.BrireLix
{
	internal class ReceiveCardListXmlTools
	{    
		public static System.Xml.XmlDocument Open_rc_type_List_XML(string yb_rc_type_list_filename)
		{
			// A missing file gives null, not an exception; a file that exists but is not
			// well-formed XML still throws from Load.
			if (File.Exists(yb_rc_type_list_filename))
			{
				var temp_rc_type_list_xml = new System.Xml.XmlDocument();
				var rders = new System.Xml.XmlReaderSettings();
				// Comment nodes are left out because callers index the root's ChildNodes: a
				// comment would take a position and could not be cast to XmlElement.
				rders.IgnoreComments = true;
				// The reader is disposed once loading finishes or fails, releasing the file handle.
				using (System.Xml.XmlReader red = System.Xml.XmlReader.Create(yb_rc_type_list_filename,rders))
				{
					temp_rc_type_list_xml.Load(red);
				}
				return temp_rc_type_list_xml;
			}
			else
			{
				return null;
			}
		}
		public static System.Xml.XmlNodeList Get_rc_type_List(System.Xml.XmlDocument temp_rc_type_list_xml)
		{			
			System.Xml.XmlNode RootNode = temp_rc_type_list_xml.SelectSingleNode (ProgramInfoXmlString.YB_Soft_rctype_list_root);			
			if (RootNode != null)
			{
				return temp_rc_type_list_xml.SelectSingleNode(ProgramInfoXmlString.YB_Soft_rctype_list_root).ChildNodes;				
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Reads the default index from an attribute on the root and returns the child at that
		/// position. nrc_type_index is reset to 0 first and set only on success. For example, an
		/// attribute of "2" with three children returns the third child and sets 2; with only two
		/// children it returns null.
		/// </summary>
		public static System.Xml.XmlElement Get_rc_type_list_Def_rc_type(System.Xml.XmlDocument temp_rc_type_list_xml, ref int nrc_type_index)
		{
			int def_rc_type_index = 0;
			System.Xml.XmlElement rc_type = null;
			nrc_type_index = 0;
			System.Xml.XmlNode RootNode = temp_rc_type_list_xml.SelectSingleNode(ProgramInfoXmlString.YB_Soft_rctype_list_root);			
			if (RootNode != null)
			{				
				var rootElement = (System.Xml.XmlElement)RootNode;                
                def_rc_type_index = Convert.ToInt32(rootElement.Attributes[ProgramInfoXmlString.YB_Soft_rctype_list_def_rctype_index].Value);
				
				
			}
			else
			{
				return null;
			}
			System.Xml.XmlNodeList list_rc_type = Get_rc_type_List(temp_rc_type_list_xml);
			if (list_rc_type != null)
			{
				if (list_rc_type.Count>def_rc_type_index)
				{
				    rc_type = (System.Xml.XmlElement)list_rc_type[def_rc_type_index];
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
			nrc_type_index = def_rc_type_index;
			return rc_type;
		}
		/// <summary>
		/// Returns the first child whose rc_type sub-node parses to rc_type. nrc_type_index is -1
		/// when the document or root is missing. When nothing matches, it becomes the child count
		/// (4 for four children) while the return is null, so test the element, not the index.
		/// </summary>
		public static System.Xml.XmlElement Get_rc_type_list_rc_type_from_rc_element(System.Xml.XmlDocument temp_rc_type_list_xml, int rc_type, ref int nrc_type_index)
		{
			System.Xml.XmlElement temp_rc_type = null;
			nrc_type_index = -1;
			int index_temp_rc_type = 0;
			if (temp_rc_type_list_xml != null)
			{
                System.Xml.XmlNodeList temp_rc_type_list = Get_rc_type_List(temp_rc_type_list_xml);
				if (temp_rc_type_list != null)
				{
					foreach (System.Xml.XmlNode n in temp_rc_type_list)
					{
						var temp_node = (System.Xml.XmlElement) n;                        					
						int temp_rc_type_value = Convert.ToInt32(temp_node.SelectSingleNode(ProgramInfoXmlString.YB_Soft_rctype_list_rc_type).InnerText); //获取类型					
						if (temp_rc_type_value == rc_type)
						{
							temp_rc_type = temp_node;								
							break;
						}
						index_temp_rc_type++;
					}
				}
				else
				{
					return temp_rc_type;
				}
			}
			else
			{
				return temp_rc_type;
			}
			nrc_type_index = index_temp_rc_type;
			return temp_rc_type;			
		}
	}
}
