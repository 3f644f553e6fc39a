/*
 * Finds the next node in a tree view whose text contains the typed words, then selects it and
 * scrolls to it. The tree is handed over by Config. Each search flattens the whole tree into one
 * list with Collect, starts one place past the selected node and wraps round by modulo. Every node
 * is tested once per click before the search gives up with a message. Nothing is cached between
 * clicks, so nodes added to the tree later are found too.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LedshowYQ.CommView;

namespace LedshowYQ.GlobalView
{
    /// <summary>
    /// 查找 (Ctrl+F): finds the next node of the program tree whose text holds the typed text (any
    /// case), after the selected node and round again from the top, and selects it.
    /// </summary>
    public class SearchForm : Form
    {
        private TextBox findTextBox;
        private TreeView treeView;

        public SearchForm()
        {
            this.Text = GobalData.allcatalog.GetString("Search");
            ScreenCommandForm.SetDialogStyle(this, 380, 80);
            findTextBox = new TextBox { Location = new Point(12, 14), Width = 356, Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top };
            Button findButton = new Button { Text = GobalData.allcatalog.GetString("Find"), Location = new Point(212, 44), Size = new Size(75, 28) };
            findButton.Click += delegate { OnFind(); };
            Button closeButton = new Button { Text = GobalData.allcatalog.GetString("Close"), Location = new Point(293, 44), Size = new Size(75, 28) };
            closeButton.Click += delegate { this.Close(); };
            this.Controls.AddRange(new Control[] { findTextBox, findButton, closeButton });
            this.AcceptButton = findButton;
            this.CancelButton = closeButton;
        }

        /// <summary>
        /// Until this is called the tree is null, and OnFind returns null without a message.
        /// Calling it again moves the search to another tree.
        /// </summary>
        public void Config(TreeView treeView)
        {
            this.treeView = treeView;
        }

        /// <summary>
        /// Depth-first pre-order: a node comes before its children, and its children come before
        /// its next sibling. That is the top-to-bottom order of a fully expanded tree, and
        /// collapsed nodes are included too.
        /// </summary>
        private static void Collect(TreeNodeCollection nodes, List<TreeNode> all)
        {
            foreach (TreeNode node in nodes)
            {
                all.Add(node);
                Collect(node.Nodes, all);
            }
        }

        /// <summary>
        /// Selects the next matching node and returns it; null (with a message) when none holds
        /// the text.
        /// </summary>
        internal TreeNode OnFind()
        {
            string text = findTextBox.Text.Trim();
            if (text.Length == 0 || treeView == null)
            {
                return null;
            }
            List<TreeNode> all = new List<TreeNode>();
            Collect(treeView.Nodes, all);
            // Example with five nodes and the selection at index 4: start is 5, so the first node
            // tested is (5 + 0) % 5 = 0, the top. The selected node itself is tested last, so it
            // is found again only when it is the one match.
            int start = treeView.SelectedNode != null ? all.IndexOf(treeView.SelectedNode) + 1 : 0;
            for (int i = 0; i < all.Count; i++)
            {
                TreeNode node = all[(start + i) % all.Count];
                if (node.Text.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0)
                {
                    treeView.SelectedNode = node;
                    node.EnsureVisible();
                    return node;
                }
            }
            MessageBox.Show(GobalData.allcatalog.GetString("Search is completed, there is no similar nodes."));
            return null;
        }
    }
}
