/*
 * Links the project tree in a WinForms TreeView with the model collection of AbstractTreeNode
 * objects and with the XML data behind them. Saving hands the model to a NodeHelper with a path
 * built from GobalData. Adding a group creates a TreeNode and a GroupNode together, joined through
 * the Tag, and enrols the GroupNode in the model. Name helpers pick the first unused "Group-n" or
 * "Screen-n" label, and a program's weekday flags are packed into a play mask.
 */
#region Using Derectives

using System;
using System.Xml;
using System.Windows.Forms;
using System.Collections;
using System.Collections.ObjectModel;

using LedshowYQ2018.Model;
using LedshowYQ2018.BrireLix;
using Alrerel.Xml;
using Alrerel.Utils.Helper;

#endregion

namespace LedshowYQ2018.Utils
{
    #region XmlHelper

    public class XmlHelper
    {
        #region Define Variables

        NodeHelper helper;

        static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(XmlHelper));

        #endregion

        #region Constructor

        public XmlHelper()
        {
            helper = new NodeHelper();
        }
        #endregion

        #region Save Data
        /// <summary>
        /// 保存文件
        /// </summary>
        public void OnSave(ObservableCollection<AbstractTreeNode> gs)
        {
            // The path is three GobalData strings joined with no separator added, so any slashes
            // must already be part of them; ProjectPath alone is passed as the base directory.
            helper.WriteToFile(GobalData.ProjectPath + GobalData.projectPath + GobalData.StartUpXmlPath, gs, GobalData.ProjectPath);
        }
        #endregion

        #region Get Xml Item

        public XmlElement OnGetXmlForDeviceType(int deviceType)
        {
            int protocolVersion = -1;
            int deviceIndex = -1;
            // The protocol version and device index are filled by reference but not used here;
            // only the device element is returned.
            XmlElement eleTemp = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, deviceType, ref protocolVersion, ref deviceIndex);
            if (eleTemp == null)
            {
                return null;
            }
            return eleTemp;
        }
        #endregion

        #region Controls
        /// <summary>
        /// 添加组节点
        /// </summary>
        public TreeNode OnAddGroupNode(ref TreeView tv, ref ObservableCollection<AbstractTreeNode> screenNodes, string groupName, bool isShowStateImage = false)
        {
            try
            {
                // Add treenode to treeview
                TreeNode gelement = new TreeNode();
                // A null or empty name is replaced by the first free Group-n label among the
                // tree's top-level nodes.
                gelement.Text = string.IsNullOrEmpty(groupName) ? OnGetGroupName(tv) : groupName;
                gelement.ImageIndex = 0;
                gelement.SelectedImageIndex = 0;

                if (isShowStateImage)
                {
                    // State image 4 is shown and the node starts checked, matching is_checked = 1
                    // on the model below.
                    gelement.StateImageIndex = 4;
                    gelement.Checked = true;
                }

                GroupNode gn = new GroupNode();

                GroupType gt = new GroupType();
                gt.name = gelement.Text;
                gt.is_checked = 1;
                gt.locked = 0;
                gt.unique_identifier = GlobalHelper.OnCreateGuid();

                gn.Obj = gt;

                // The Tag joins the visible node to its GroupNode, the same way OnGetScreenName
                // finds ScreenNode objects through tags.
                gelement.Tag = gn;

                tv.Nodes.Add(gelement);
                tv.SelectedNode = gelement;

                // The first group becomes the single top-level entry of the model collection;
                // every later group is appended to the Children of that first entry, not to the
                // collection itself.
                if (screenNodes.Count <= 0)
                {
                    screenNodes.Add(gn);
                }
                else
                {
                    AbstractTreeNode tn = screenNodes[0];
                    tn.Children.Add(gn);
                }

                return gelement;
            }
            catch (Exception ex)
            {
                
                // Any failure is logged and null returned; a failure after the Nodes.Add call
                // leaves the new TreeNode in the tree with no model entry.
                logger.ErrorFormat("OnAddGroupNode >> ERROR>{0:s}", ex.Message);
                return null;
            }
        }
        private string OnGetGroupName(TreeView tv)
        {
            string result = "";
            if (tv == null)
            {
                return "Group-" + Convert.ToString(1);
            }

            int count = tv.Nodes.Count;

            string name = "";
            Hashtable groupNumbers = new Hashtable();

            for (int i = 0; i < count; i++)
            {
                name = tv.Nodes[i].Text;
                // Only names with a dash count, and the text between the first and second dash is
                // recorded as a string, so Group-3 records "3" while Group-03 records "03".
                if (name.Contains("-"))
                {
                    name = name.Split('-')[1];
                    groupNumbers.Add(i, name);
                }
            }


            // Picks the smallest n from 1 to count whose text is not recorded: with Group-1 and
            // Group-3, count is 2, "1" is found and "2" is not, giving Group-2; if all are taken,
            // count + 1 is used.
            for (int i = 0; i < count; i++)
            {
                if (!groupNumbers.ContainsValue((i + 1).ToString()))
                {
                    result = "Group-" + (i + 1).ToString();
                    return result;
                }
            }

            result = "Group-" + (count + 1).ToString();
            return result;
        }

        /// <summary>
        /// 得到屏幕的Name
        /// </summary>
        internal string OnGetScreenName(TreeView treeview)
        {
            string result = "";
            int prefix = 0;

            // Tries Screen-1 upward and stops at the first name no ScreenNode uses, checking only
            // screen nodes directly under top-level nodes, after trimming; if all 65535 are taken,
            // Screen-65535 is returned.
            for (prefix = 1; prefix <= 65535; prefix++)
            {
                bool ishave = false;

                result = "Screen-" + prefix.ToString();

                for (int i = 1; i < treeview.Nodes.Count + 1; i++)
                {
                    TreeNode treenode = treeview.Nodes[i - 1];
                    for (int j = 1; j < treenode.Nodes.Count + 1; j++)
                    {
                        if (treenode.Nodes[j - 1].Tag is ScreenNode)
                        {
                            ScreenNode sn = (ScreenNode)treenode.Nodes[j - 1].Tag;
                            if (sn.Obj.name.Trim() == result)
                            {
                                ishave = true;
                            }
                        }
                    }
                }

                if (!ishave)
                {
                    break;
                }

            }


            return result;
        }
        #endregion
        /// <summary>
        /// 得到week的Value
        /// </summary>
        public int OnGetPlayWeekValue(ProgramInfo programInfo)
        {
            int result = 0;

            bool weekenable = FormPublicMethod.OnConvertStringToBool(programInfo.week_enable);

            // A disabled weekday filter means every day, whereas an enabled filter with no day
            // ticked yields 0.
            if (!weekenable)
            {
                return 0b01111111; //127 开启一周每天都播放
            }

            string sprWeek = "";
            int[] weeks = new int[8];

            if (programInfo.week_monday)
            {
                weeks[0] = 1;
            }
            else
            {
                weeks[0] = 0;
            }

            if (programInfo.week_tuesday)
            {
                weeks[1] = 1;
            }
            else
            {
                weeks[1] = 0;
            }

            if (programInfo.week_wednesday)
            {
                weeks[2] = 1;
            }
            else
            {
                weeks[2] = 0;
            }

            if (programInfo.week_thursday)
            {
                weeks[3] = 1;
            }
            else
            {
                weeks[3] = 0;
            }
            if (programInfo.week_friday)
            {
                weeks[4] = 1;
            }
            else
            {
                weeks[4] = 0;
            }
            if (programInfo.week_saturday)
            {
                weeks[5] = 1;
            }
            else
            {
                weeks[5] = 0;
            }

            if (programInfo.week_sunday)
            {
                weeks[6] = 1;
            }
            else
            {
                weeks[6] = 0;
            }

            // The string is built from weeks[7] down to weeks[0], so Monday becomes bit 0 and
            // Sunday bit 6 while bit 7 stays 0; Monday plus Friday gives "00010001", which parses
            // to 17.
            weeks[7] = 0;
            for (int i = 7; i >= 0; i--)
            {
                sprWeek += weeks[i].ToString();
            }

            result = System.Convert.ToInt32(sprWeek, 2);

            return result;
        }
    }
    #endregion
}
