/*
 * Lists screens from a node tree so one can be picked. The caller sets SelectedScreenNode first
 * and then calls Config. Config reads the group nodes under the first root and adds each screen
 * without a seq_id as a flat tree entry, preselecting the one whose unique_identifier matches. The
 * Enter button writes the chosen entry's ScreenNode back into SelectedScreenNode, while Cancel
 * leaves it unchanged.
 */
using Alrerel.Utils.Helper;
using LedshowYQ.Model;
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using GNU.Gettext.WinForms;
using System.Globalization;
using System.Threading;

namespace LedshowYQ.GlobalView
{
    public partial class ScreenListForm : Form
    {
        /// <summary>
        /// 日志器
        /// </summary>
        private readonly static log4net.ILog logger = log4net.LogManager.GetLogger(typeof(ScreenListForm));

        public ScreenListForm()
        {
            InitializeComponent();
            // Localizes in two passes, first under "en" and then under the configured language.
            // Reverting through the shared store before each pass restores the designer texts, so
            // translations do not stack. The thread's UI culture stays changed after the
            // constructor returns.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            // Turns a language code such as "zh_CN" into the culture name "zh-CN".
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            this.Icon = GobalData.MainForm.Icon;
        }

        private ObservableCollection<AbstractTreeNode> screenNodes;
        public void Config(ObservableCollection<AbstractTreeNode> screenNodes)
        {
            this.screenNodes = screenNodes;
            this.OnLoadGroupTreeView(screenNodes);
        }
        /// <summary>
        /// 加载显示节点
        /// </summary>
        /// <param name="screenNodes"></param>
        private void OnLoadGroupTreeView(ObservableCollection<AbstractTreeNode> screenNodes)
        {
            try
            {
                this.treeview_ScreenList.Nodes.Clear();
                TreeNode selectTreeNode = null;
                // Expects screenNodes[0] to be a root whose children are all GroupNode. An empty
                // collection or a non-group child throws, and the catch below only logs it.
                for(int i = 0; i < screenNodes[0].Children.Count; i++)
                {
                    GroupNode gnode = (GroupNode)screenNodes[0].Children[i];
                    foreach (object obj in gnode.Children)
                    {
                        if (obj is ScreenNode)
                        {
                            ScreenNode node = (ScreenNode)obj;
                            if (string.IsNullOrEmpty(node.Obj.unique_identifier))
                            {
                                // Gives the model a GUID in place when it has no identifier, even
                                // if the screen is skipped by the next check.
                                node.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                            }
                            // Screens that already carry a seq_id are left out of the list.
                            if (!string.IsNullOrEmpty(node.Obj.seq_id))
                                continue;

                            TreeNode treeNode = new TreeNode(node.Name);
                            treeNode.Tag = node;
                            // Uses image 20 ("add.png") when cross_flag is 1, otherwise image 1
                            // ("Screen.bmp").
                            treeNode.ImageIndex = node.Obj.cross_flag == 1 ? 20 : 1;
                            treeNode.SelectedImageIndex = node.Obj.cross_flag == 1 ? 20 : 1;
                            // Preselection matches on unique_identifier, so the property must be
                            // set before Config to take effect.
                            if (this.SelectedScreenNode != null && this.SelectedScreenNode.Obj != null)
                            {
                                if (node.Obj.unique_identifier == this.SelectedScreenNode.Obj.unique_identifier)
                                    selectTreeNode = treeNode;
                            }
                            this.treeview_ScreenList.Nodes.Add(treeNode);
                        }
                    }
                }
                // When no screen is listed, the result is set to OK. The Nodes[0] access that
                // follows then throws, and the catch logs it.
                if (this.treeview_ScreenList.Nodes.Count <= 0)
                {
                    this.DialogResult = DialogResult.OK;
                }
                this.treeview_ScreenList.SelectedNode = selectTreeNode != null ? selectTreeNode : this.treeview_ScreenList.Nodes[0];
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnLoadGroupTreeView >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 确定按钮的处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEnter(object sender, EventArgs e)
        {
            TreeNode treeNode = this.treeview_ScreenList.SelectedNode;
            // With nothing selected, the previous SelectedScreenNode is kept.
            if (treeNode != null)
                this.SelectedScreenNode = (ScreenNode)treeNode.Tag; ;
            this.DialogResult = DialogResult.OK;
        }

        private void OnAfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Serves as the preselection input for Config and, after Enter, as the chosen screen.
        /// </summary>
        public ScreenNode SelectedScreenNode
        {
            get
            {
                return selectedScreenNode;
            }

            set
            {
                selectedScreenNode = value;
            }
        }

        private ScreenNode selectedScreenNode;
  
    }
}
