using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using LedshowYQ.CommView;
using LedshowYQ.Model;

namespace LedshowYQ.GlobalView
{
    /// <summary>
    /// 选择屏: picks the screens a group job goes to. The project's groups and screens are listed
    /// with check boxes, the given screen ticked. After OK, Screens holds the ticked screens and
    /// ScreenTreeNodes their nodes in the main tree, in the same order; each screen's IsSend tells
    /// whether it is ticked (the group-send window sends to those).
    /// </summary>
    public class ScreenForm : Form
    {
        private TreeView screenTreeView;

        public IList<ScreenNode> Screens { get; private set; }

        public IList<TreeNode> ScreenTreeNodes { get; private set; }

        /// <summary>
        /// mode tells which group job asks (0 general, 1 program share/copy, 2 firmware update,
        /// 3 synchronous display, 4 program send); every job picks from all screens.
        /// </summary>
        public ScreenForm(ObservableCollection<AbstractTreeNode> screenNodes, ScreenNode screen = null, int mode = 0)
        {
            this.Text = GobalData.allcatalog.GetString("Select Screen");
            ScreenCommandForm.SetDialogStyle(this, 360, 420);
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.Screens = new List<ScreenNode>();
            this.ScreenTreeNodes = new List<TreeNode>();

            screenTreeView = new TreeView { Dock = DockStyle.Fill, CheckBoxes = true };
            screenTreeView.AfterCheck += OnAfterCheck;
            CheckBox allCheckBox = new CheckBox { Text = GobalData.allcatalog.GetString("Select All"), AutoSize = true };
            allCheckBox.CheckedChanged += delegate
            {
                foreach (TreeNode group in screenTreeView.Nodes)
                {
                    group.Checked = allCheckBox.Checked;
                }
            };
            this.Controls.Add(screenTreeView);
            ScreenCommandForm.AddOkCancel(this, OnOK, allCheckBox);

            if (screenNodes != null && screenNodes.Count > 0)
            {
                foreach (AbstractTreeNode groupNode in screenNodes[0].Children)
                {
                    TreeNode group = screenTreeView.Nodes.Add(groupNode.Name);
                    foreach (AbstractTreeNode node in groupNode.Children)
                    {
                        if (node is ScreenNode)
                        {
                            TreeNode item = group.Nodes.Add(node.Name);
                            item.Tag = node;
                            item.Checked = screen != null && node == screen;
                        }
                    }
                }
            }
            screenTreeView.ExpandAll();
        }

        /// <summary>
        /// A group's tick goes to all its screens.
        /// </summary>
        private void OnAfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag == null)
            {
                foreach (TreeNode child in e.Node.Nodes)
                {
                    child.Checked = e.Node.Checked;
                }
            }
        }

        private void OnOK(object sender, EventArgs e)
        {
            Screens.Clear();
            ScreenTreeNodes.Clear();
            foreach (TreeNode group in screenTreeView.Nodes)
            {
                foreach (TreeNode item in group.Nodes)
                {
                    ((ScreenNode)item.Tag).IsSend = item.Checked;
                    if (item.Checked)
                    {
                        ScreenNode screen = (ScreenNode)item.Tag;
                        Screens.Add(screen);
                        ScreenTreeNodes.Add(GobalData.MainForm != null
                            ? GobalData.MainForm.LeftView.treePanelView.OnGetTreeNodeByCsguid(screen.Obj.unique_identifier, "") : null);
                    }
                }
            }
            if (Screens.Count == 0)
            {
                MessageBox.Show(GobalData.allcatalog.GetString("Please select a device!"));
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
