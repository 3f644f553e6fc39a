/*
 * Converts between an XML layout file and a tree of display nodes nested as root, group, screen
 * and screen program. Reading loads the file through GroupHelper, wraps each group, its screens
 * and their programs in node objects linked by Parent and Children, and returns one root node
 * inside a collection. Writing walks the group nodes, clears each model object's item list and
 * refills it from the node's children, so the saved XML follows the tree's current order and
 * contents.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowYQ;


namespace LedshowYQ.Model
{

    public class GroupNodeHelper
    {

        public ObservableCollection<AbstractTreeNode> ReadFromFile(string xmlFile)
        {
            try
            {
                ObservableCollection<AbstractTreeNode> rootNodes = new ObservableCollection<AbstractTreeNode>();

                RootGroup g = GroupHelper.Load(xmlFile);
                RootGroupNode r = new RootGroupNode();
                // Only items that are GroupType become nodes; any other item in the loaded root is
                // skipped.
                foreach (var item in g.Items)
                {
                    if (item is GroupType)
                    {
                        var group = (GroupType)item;
                        PrintGroup(@group, r);
                    }
                }
                rootNodes.Add(r);
                return rootNodes;
            }
            catch (System.Exception)
            {
                // When loading throws for any reason, a new screen file is created and reading
                // starts over by a recursive call on the start-up path.
                GobalData.xmlHelper.OnCreateScreenXml("screen.xml");
                return ReadFromFile(GobalData.StartUpXmlPath);
            }
        }
        private GroupNode PrintGroup(GroupType group, AbstractTreeNode parent)
        {
            GroupNode groupNode = new GroupNode(group);
            groupNode.Parent = parent;
            parent.Children.Add(groupNode);

            foreach (var item in groupNode.Obj.Items)
            {
                ScreenNode screenNode = PrintScreen(item, groupNode);
                // Screens under a group are flagged as deletable, while the group node keeps
                // whatever its constructor sets.
                screenNode.CanDeleteNode = true;
            }

            return groupNode;
        }
        private ScreenNode PrintScreen(ScreenType screen, AbstractTreeNode parent)
        {
            ScreenNode screenNode = new ScreenNode(screen);
            screenNode.Parent = parent;
            parent.Children.Add(screenNode);

            foreach (var item in screenNode.Obj.Items)
            {
                ScreenProgramNode programNode = PrintScreenProgram(item, screenNode);
                programNode.CanDeleteNode = true;
            }

            return screenNode;
        }
        private ScreenProgramNode PrintScreenProgram(ScreenProgramType unit, AbstractTreeNode parent)
        {
            ScreenProgramNode screenProgramNode = new ScreenProgramNode(unit);
            screenProgramNode.Parent = parent;
            parent.Children.Add(screenProgramNode);
            return screenProgramNode;
        }

        public void WriteToFile(string xmlFile, ObservableCollection<AbstractTreeNode> rootNodes)
        {
            RootGroup roup = new RootGroup();
            // Every save stamps the root with a freshly created identifier and the fixed version
            // string "1.0".
            roup.unique_identifier = GlobalHelper.OnCreateGuid();
            roup.version = "1.0";
            roup.Items = new List<GroupType>();
            foreach (GroupNode groupNode in rootNodes)
            {
                // The list is cleared before refilling so that saving twice does not append the
                // same screens again.
                groupNode.Obj.Items.Clear();
                foreach (AbstractTreeNode abstractTreeNode in groupNode.Children)
                {
                    // Children of a group that are not screens are left out of the saved file.
                    if (abstractTreeNode is ScreenNode)
                    {
                        ScreenNode screenNode = (ScreenNode)abstractTreeNode;
                        screenNode.Obj.Items.Clear();
                        foreach (AbstractTreeNode treeNode in screenNode.Children)
                        {
                            // Every child of a screen is cast to a program node, and its model
                            // object is added in tree order.
                            ScreenProgramNode screenProgramNode = (ScreenProgramNode)treeNode;
                            screenNode.Obj.Items.Add(screenProgramNode.Obj);
                        }
                        groupNode.Obj.Items.Add(screenNode.Obj);
                    }
                }
                roup.Items.Add(groupNode.Obj);
            }
            roup.SaveToFile(xmlFile);
        }
    }
}
