/*
 * Converts between a group XML file and the editor tree. ReadFromFile loads a RootGroup and builds
 * one RootGroupNode with GroupNode, ScreenNode and ScreenProgramNode levels, linking each node to
 * its parent and adding it to that parent's Children. WriteToFile walks the tree the other way: it
 * clears each model object's Items and refills them from the node's children, so the saved XML
 * follows the tree's current contents and order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Alrerel.Xml;
using Alrerel.Utils.Helper;

namespace LedshowYQ2018.Model {
    public class GroupNodeHelper {
        /// <summary>
        /// Returns a one-element collection holding the root node, or null if loading or building
        /// throws, so callers must check for null.
        /// </summary>
        public ObservableCollection<AbstractTreeNode> ReadFromFile(string xmlFile) {
            try {
                ObservableCollection<AbstractTreeNode> list = new ObservableCollection<AbstractTreeNode>();
                RootGroup rootGroup = GroupHelper.Load(xmlFile);
                RootGroupNode rootNode = new RootGroupNode();

                // Only GroupType items become nodes; other item types in the root are left out of
                // the tree.
                foreach (var item in rootGroup.Items) {
                    if (item is GroupType) {
                        GroupType gp = (GroupType)item;
                        PrintGroup(gp, rootNode);
                    }
                }
                list.Add(rootNode);

                return list;
            } catch (Exception) {
                return null;
            }
        }

        /// <summary>
        /// Attaches the new group node under parent before recursing into its screens, so the
        /// returned node is already linked.
        /// </summary>
        private GroupNode PrintGroup(GroupType group, AbstractTreeNode parent) {
            GroupNode groupNode = new GroupNode(group);
            groupNode.Parent = parent;
            parent.Children.Add(groupNode);

            foreach (var item in groupNode.Obj.Items) {
                ScreenType screenType = item;
                ScreenNode screenTypeNode = PrintScreen(screenType, groupNode);
                screenTypeNode.CanDeleteNode = true;
            }

            return groupNode;
        }

        private ScreenNode PrintScreen(ScreenType screen, AbstractTreeNode parent) {
            ScreenNode screenNode = new ScreenNode(screen);
            screenNode.Parent = parent;
            parent.Children.Add(screenNode);

            foreach (var item in screenNode.Obj.Items) {
                ScreenProgramType screenProgramType = item;
                ScreenProgramNode screenProgramNode = PrintScreenProgram(screenProgramType, screenNode);
                screenProgramNode.CanDeleteNode = true;
            }

            return screenNode;
        }

        private ScreenProgramNode PrintScreenProgram(ScreenProgramType unit, AbstractTreeNode parent) {
            ScreenProgramNode programNode = new ScreenProgramNode(unit);
            programNode.Parent = parent;
            parent.Children.Add(programNode);

            return programNode;
        }

        /// <summary>
        /// Each save gets a fresh unique identifier and version "1.0". Every node passed in must be
        /// a GroupNode, or the cast throws InvalidCastException.
        /// </summary>
        public void WriteToFile(string xmlFile, ObservableCollection<AbstractTreeNode> rootNodes) {
            RootGroup rp = new RootGroup();
            rp.unique_identifier = GlobalHelper.OnCreateGuid();
            rp.version = "1.0";
            rp.Items = new List<GroupType>();

            foreach (AbstractTreeNode node in rootNodes) {
                GroupNode groupNode = (GroupNode)node;
                groupNode.Obj.Items.Clear();

                foreach (AbstractTreeNode node2 in groupNode.Children) {
                    // Children that are not ScreenNodes are skipped and left out of the file; each
                    // child of a screen must be a ScreenProgramNode.
                    if (node2 is ScreenNode) {
                        ScreenNode screen = (ScreenNode)node2;
                        screen.Obj.Items.Clear();
                        foreach (AbstractTreeNode node3 in screen.Children) {
                            ScreenProgramNode program = (ScreenProgramNode)node3;
                            // Appends to the model's Items list, which was cleared above and is
                            // rebuilt from the tree.
                            screen.Obj.Items.Add(program.Obj);
                        }
                        groupNode.Obj.Items.Add(screen.Obj);
                    }
                }
                rp.Items.Add(groupNode.Obj);
            }

            rp.SaveToFile(xmlFile);
        }
    }
}
