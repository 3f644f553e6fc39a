using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alrerel.Xml;
using LedshowYQ.GlobalView;
using LedshowYQ.Model;
using LedshowYQ.UtilsView;
using Xunit;
using static LedshowYQ.Tests.DialogHelpers;

namespace LedshowYQ.Tests
{
    /// <summary>
    /// Editing the main tree as its user does: Edit > Delete on an area, the program menu's
    /// "Copy program to ..." and ReName, and an area's ReName.
    /// </summary>
    public class TreeEditTests : IDisposable
    {
        // the tests load a project of their own into the tree panel; the program's comes back after
        private readonly string project = ProgramStart.MainWindow().LeftView.treePanelView.SaveGroupPath;

        public void Dispose()
        {
            GobalData.MainForm.LeftView.treePanelView.StartUp(project, true, false, false, out string error);
        }

        /// <summary>
        /// A new default project (one group, one screen, one program) in the tree panel, its
        /// program selected; the tree raises its selection events once it has its window.
        /// </summary>
        private static TreeNode OnSelectNewProgram(TreePanelView tree)
        {
            GobalData.xmlHelper.OnCreateScreenXml("treeedit_screen.xml");
            tree.StartUp(GobalData.ProjectPath + GobalData.projectPath + "treeedit_screen.xml", true, false, false, out string error);
            IntPtr window = tree.programTreeView.Handle;
            tree.programTreeView.SelectedNode = tree.programTreeView.Nodes[0].Nodes[0].Nodes[0];
            return tree.programTreeView.SelectedNode;
        }

        /// <summary>
        /// A lunar area comes with its border; Edit > Delete on the area, confirmed, removes it from
        /// the tree, and the project saved and opened again holds neither the area nor its border.
        /// </summary>
        [Fact]
        public void DeletedAreaLeavesNoBorderInTheSavedProject()
        {
            TreePanelView tree = GobalData.MainForm.LeftView.treePanelView;
            TreeNode programTN = OnSelectNewProgram(tree);
            GobalData.MainForm.OnAddLunarPanelClick(null, EventArgs.Empty);
            TimeNode area = (TimeNode)Assert.Single(programTN.Nodes.Cast<TreeNode>()).Tag;
            Assert.Contains(((ProgramInfoNode)programTN.Tag).Children, c => c is BroderNode b && b.Obj.association_panel == area.Obj.unique_identifier);

            tree.programTreeView.SelectedNode = programTN.Nodes[0];
            OnModal(() => GobalData.MainForm.OnNodeDeleteToolStripButtonClick(null, EventArgs.Empty), open => open.DialogResult = DialogResult.OK);
            Assert.Empty(programTN.Nodes);

            tree.OnSave();
            tree.StartUp(tree.SaveGroupPath, true, false, false, out string error);
            ProgramInfoNode read = (ProgramInfoNode)tree.programTreeView.Nodes[0].Nodes[0].Nodes[0].Tag;
            Assert.DoesNotContain(read.Children, c => c is BroderNode || c is TimeNode);
            Assert.DoesNotContain(read.Obj.Items, i => i is BroderType || i is TimeType);
        }

        /// <summary>
        /// A rainfall and a wind speed area added after a lunar area take the place the add works
        /// out for them (4 pixels on for each area already in the program), and the project saved
        /// and opened again keeps that place.
        /// </summary>
        [Fact]
        public void AddedSensorAreasKeepTheirPlaceInTheSavedProject()
        {
            TreePanelView tree = GobalData.MainForm.LeftView.treePanelView;
            TreeNode programTN = OnSelectNewProgram(tree);
            GobalData.MainForm.OnAddLunarPanelClick(null, EventArgs.Empty);
            tree.programTreeView.SelectedNode = programTN;
            GobalData.MainForm.OnAddRainfalllSensorClick(null, EventArgs.Empty);
            tree.programTreeView.SelectedNode = programTN;
            GobalData.MainForm.OnAddWindSpeedSensorClick(null, EventArgs.Empty);
            Assert.Equal(3, programTN.Nodes.Count);

            tree.OnSave();
            tree.StartUp(tree.SaveGroupPath, true, false, false, out string error);
            ProgramInfoNode read = (ProgramInfoNode)tree.programTreeView.Nodes[0].Nodes[0].Nodes[0].Tag;
            int x = GobalData.sensorDefaultValueSettings.x, y = GobalData.sensorDefaultValueSettings.y;
            Assert.Equal(new[] { (x + 4) + "," + (y + 4), (x + 8) + "," + (y + 8) }, read.Children.OfType<SensorNode>().Select(s => s.Obj.x + "," + s.Obj.y));
        }

        /// <summary>
        /// "Copy program to ..." with a name typed and the program's own screen (ticked at first)
        /// chosen: the screen gets a copy under that name, and the source keeps its name.
        /// </summary>
        [Fact]
        public void CopyProgramToMakesANamedCopyAndKeepsTheSource()
        {
            TreePanelView tree = GobalData.MainForm.LeftView.treePanelView;
            TreeNode programTN = OnSelectNewProgram(tree);
            ProgramInfoNode source = (ProgramInfoNode)programTN.Tag;
            string sourceName = source.Obj.name;

            OnModal(() => GobalData.MainForm.OnCopyProgramPasteToNClick(null, EventArgs.Empty), open =>
            {
                if (open is RenameForm)
                {
                    Field<TextBox>(open, "txtBox_panel_name").Text = "Morning";
                }
                ((Button)open.AcceptButton).PerformClick();
            });

            TreeNode screenTN = programTN.Parent;
            Assert.Equal(new[] { sourceName, "Morning" }, screenTN.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(sourceName, source.Obj.name);
            ProgramInfoNode copy = (ProgramInfoNode)screenTN.Nodes[1].Tag;
            Assert.Equal("Morning", copy.Obj.name);
            Assert.NotEqual(source.Obj.unique_identifier, copy.Obj.unique_identifier);
            Assert.Contains(copy, ((ScreenNode)screenTN.Tag).Children);
        }

        /// <summary>
        /// An added program, Program-2, with a subtitle renamed "Promo" from the tree menu, then a
        /// copy of Program-1 pasted, which takes the old name: the saved project, opened again,
        /// keeps Promo's subtitle (the rename moved Promo's file, as the program panel's rename does).
        /// </summary>
        [Fact]
        public void TreeMenuRenameKeepsTheProgramsFileApartFromAPastedProgram()
        {
            TreePanelView tree = GobalData.MainForm.LeftView.treePanelView;
            TreeNode programTN = OnSelectNewProgram(tree);
            GobalData.MainForm.OnAddProgramClick(null, EventArgs.Empty);
            TreeNode promoTN = tree.programTreeView.SelectedNode;
            GobalData.MainForm.OnAddTextPanelClick(null, EventArgs.Empty);

            tree.programTreeView.SelectedNode = promoTN;
            OnModal(() => GobalData.MainForm.OnRenameProgramClick(null, EventArgs.Empty), open =>
            {
                Field<TextBox>(open, "txtBox_panel_name").Text = "Promo";
                ((Button)open.AcceptButton).PerformClick();
            });
            tree.programTreeView.SelectedNode = programTN;
            GobalData.MainForm.OnCopyProgramClick(null, EventArgs.Empty);
            GobalData.MainForm.OnPasterProgramClick(null, EventArgs.Empty);
            Assert.Equal(new[] { "Program-1", "Promo", "Program-2" }, programTN.Parent.Nodes.Cast<TreeNode>().Select(n => n.Text));

            tree.OnSave();
            tree.StartUp(tree.SaveGroupPath, true, false, false, out string error);
            TreeNode promo = tree.programTreeView.Nodes[0].Nodes[0].Nodes[1];
            Assert.Equal("Promo", promo.Text);
            Assert.Contains(((ProgramInfoNode)promo.Tag).Children, c => c is PictureNode);
        }

        /// <summary>
        /// A time area renamed "Clock" from the tree menu, then its Date ticked in its panel: the
        /// panel, which writes its Name box with every change, keeps the new name.
        /// </summary>
        [Fact]
        public void TreeMenuRenameIsKeptByTheAreasNextChange()
        {
            TreePanelView tree = GobalData.MainForm.LeftView.treePanelView;
            OnSelectNewProgram(tree);
            GobalData.MainForm.OnAddTimePanelClick(null, EventArgs.Empty);
            TimeNode area = (TimeNode)tree.programTreeView.SelectedNode.Tag;
            OnModal(() => GobalData.MainForm.OnRenameTimeClick(null, EventArgs.Empty), open =>
            {
                Field<TextBox>(open, "txtBox_panel_name").Text = "Clock";
                ((Button)open.AcceptButton).PerformClick();
            });
            Field<CheckBox>(tree.SelectedPropView, "chkBoxDate").Checked = true;
            Assert.Equal(1, area.Obj.ymd_enable);
            Assert.Equal("Clock", area.Obj.name);
        }

        /// <summary>
        /// A colourful subtitle area's tree menu: ReName with "Banner" typed renames the area and
        /// its tree node.
        /// </summary>
        [Fact]
        public void ColorfulAreaMenuRenameRenamesTheArea()
        {
            TreePanelView tree = GobalData.MainForm.LeftView.treePanelView;
            OnSelectNewProgram(tree);
            typeof(LedshowYQMain).GetMethod("OnAddColorful", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(GobalData.MainForm, new object[] { null, EventArgs.Empty });
            TreeNode areaTN = tree.programTreeView.SelectedNode;
            // the menu that a right click on the area's node sets
            typeof(TreePanelView).GetMethod("OnTreeViewSetSelectedPanelRightMenu", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { areaTN.Tag });
            ToolStripItem rename = tree.programTreeView.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == "ReName");
            OnModal(() => rename.PerformClick(), open =>
            {
                Field<TextBox>(open, "txtBox_panel_name").Text = "Banner";
                ((Button)open.AcceptButton).PerformClick();
            });
            Assert.Equal("Banner", ((ColorTextNode)areaTN.Tag).Obj.name);
            Assert.Equal("Banner", areaTN.Text);
        }

        /// <summary>
        /// A picture area with a border that was never converted on this machine (a project
        /// brought from another one): the program's preview converts the border's picture into the
        /// converted-border folder, at the border's width.
        /// </summary>
        [Fact]
        public void ProgramPreviewConvertsABorderNotConvertedYet()
        {
            TreePanelView tree = GobalData.MainForm.LeftView.treePanelView;
            TreeNode programTN = OnSelectNewProgram(tree);
            ProgramInfoNode program = (ProgramInfoNode)programTN.Tag;
            PictureType picture = new PictureType { name = "Picture-1", w = 64, h = 32, window_type = 1, unique_identifier = Guid.NewGuid().ToString("N") };
            program.AddChildNode(new PictureNode(picture) { Parent = program });
            BroderType border = new BroderType { name = "Broder", association_panel = picture.unique_identifier, unique_identifier = Guid.NewGuid().ToString("N") };
            border.broder_unit.Add(new BroderUnitType { file_path = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M8_0", border_w = 5 });
            program.AddChildNode(new BroderNode(border) { Parent = program });
            string converted = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "image", "border", "convert", "M8_0_5");
            System.IO.File.Delete(converted);

            GobalData.MainForm.TopView.OnInitDesignForm((ScreenNode)programTN.Parent.Tag);
            tree.LoadAllPreviewOfProgram(programTN);

            using (System.Drawing.Image image = System.Drawing.Image.FromFile(converted))
            {
                Assert.Equal(new System.Drawing.Size(64, 5), image.Size);
            }
        }

        /// <summary>
        /// A backward search from a node with children gives the node before it, not one of its
        /// children, which follow it (tree A, B(B1, B2(B2a))).
        /// </summary>
        [Fact]
        public void SearchingBackwardsFromANodeWithChildrenGivesTheNodeBeforeIt()
        {
            var tree = new TreeView();
            TreeNode b = new TreeNode("B", new[] { new TreeNode("B1"), new TreeNode("B2", new[] { new TreeNode("B2a") }) });
            tree.Nodes.AddRange(new[] { new TreeNode("A"), b });
            string found = null;
            Assert.True(new FindTreeNode(tree).FindPrevNode(b, n => { found = n.Text; return true; }));
            Assert.Equal("A", found);
            Assert.True(new FindTreeNode(tree).FindPrevNode(b.Nodes[1], n => { found = n.Text; return true; }));
            Assert.Equal("B1", found);
        }

        /// <summary>
        /// A notice added to the first of two screens, then the second screen selected, then the
        /// notice: its text typed in the panel is saved in the first screen's notice file.
        /// </summary>
        [Fact]
        public void NoticeSelectedAfterAnotherScreenIsEditedForItsOwnScreen()
        {
            TreePanelView tree = GobalData.MainForm.LeftView.treePanelView;
            TreeNode groupTN = OnSelectNewProgram(tree).Parent.Parent;
            tree.programTreeView.SelectedNode = groupTN;
            AbstractTreeNode selected = (GroupNode)groupTN.Tag;
            ScreenNode first = (ScreenNode)groupTN.Nodes[0].Tag;
            GobalData.xmlHelper.OnAddScreenNode(ref tree.programTreeView, ref selected, ref first, null);
            first = (ScreenNode)groupTN.Nodes[0].Tag;
            tree.programTreeView.SelectedNode = groupTN.Nodes[0];
            GobalData.MainForm.OnAddButtetinClick(null, EventArgs.Empty);
            TreeNode notice = tree.programTreeView.SelectedNode;

            tree.programTreeView.SelectedNode = groupTN.Nodes[1];
            tree.programTreeView.SelectedNode = notice;
            Field<RichTextBox>(tree.SelectedPropView, "richTextBox").Text = "Platform two closed";
            Assert.Equal("Platform two closed", Assert.Single(RootBulletin.LoadFromFile(GobalData.ProjectPath + first.Obj.bulletin_path).Items).content);
        }

        /// <summary>
        /// A program dragged onto the program of a second screen moves there, before it, and
        /// dragged onto its first screen moves back, after that screen's programs: in the tree, in
        /// the screens' programs, and in the project saved and opened again; it takes the screen's
        /// device type, as the send's check reads it.
        /// </summary>
        [Fact]
        public void ProgramDraggedOntoAnotherScreenMovesThere()
        {
            TreePanelView tree = GobalData.MainForm.LeftView.treePanelView;
            TreeNode programTN = OnSelectNewProgram(tree);
            TreeNode groupTN = programTN.Parent.Parent;
            tree.programTreeView.SelectedNode = groupTN;
            AbstractTreeNode selected = (GroupNode)groupTN.Tag;
            ScreenNode current = (ScreenNode)groupTN.Nodes[0].Tag;
            GobalData.xmlHelper.OnAddScreenNode(ref tree.programTreeView, ref selected, ref current, null);
            TreeNode firstTN = groupTN.Nodes[0], secondTN = groupTN.Nodes[1];
            ScreenNode first = (ScreenNode)firstTN.Tag, second = (ScreenNode)secondTN.Tag;
            ProgramInfoNode program = (ProgramInfoNode)programTN.Tag;
            Action<TreeNode> dropOn = target =>
            {
                System.Drawing.Point drop = tree.programTreeView.PointToScreen(new System.Drawing.Point(target.Bounds.X + 2, target.Bounds.Y + target.Bounds.Height / 2));
                typeof(TreePanelView).GetMethod("OnTreeViewDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { null,
                    new DragEventArgs(new DataObject(programTN), 0, drop.X, drop.Y, DragDropEffects.Move | DragDropEffects.Copy, DragDropEffects.Move) });
            };

            ProgramInfoNode other = (ProgramInfoNode)Assert.Single(second.Children);
            tree.OnLoadPatserProgramTreeNode(secondTN, other, false);
            secondTN.Expand();
            dropOn(secondTN.Nodes[0]);
            Assert.Equal(new[] { program, other }, secondTN.Nodes.Cast<TreeNode>().Select(n => n.Tag));
            Assert.Equal(new[] { program, other }, second.Children);
            Assert.Same(second, program.Parent);
            Assert.DoesNotContain(program, first.Children);
            Assert.Equal(second.Obj.device_type, Convert.ToInt32(program.Obj.DeviceType));

            dropOn(firstTN);
            Assert.Same(firstTN, programTN.Parent);
            Assert.Same(first, program.Parent);
            Assert.Contains(program, first.Children);
            Assert.Equal(new[] { other }, second.Children);

            tree.OnSave();
            tree.StartUp(tree.SaveGroupPath, true, false, false, out string error);
            Assert.Contains(tree.programTreeView.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>(), n => ((ProgramInfoNode)n.Tag).Obj.unique_identifier == program.Obj.unique_identifier);
            Assert.DoesNotContain(tree.programTreeView.Nodes[0].Nodes[1].Nodes.Cast<TreeNode>(), n => n.Tag is ProgramInfoNode p && p.Obj.unique_identifier == program.Obj.unique_identifier);
        }
    }
}
