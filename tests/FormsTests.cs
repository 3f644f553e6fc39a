using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Alrerel.Xml;
using LedshowYQ.GlobalView;
using LedshowYQ.Model;
using Xunit;

namespace LedshowYQ.Tests
{
    /// <summary>
    /// The dialogs the main form opens, shown modally as their callers show them and answered
    /// through their own controls once they are up.
    /// </summary>
    public class FormsTests
    {
        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// ShowDialog, with act run on the shown dialog (which it must close); a failure inside
        /// closes the dialog and is thrown here.
        /// </summary>
        static void ShowDialog(Form form, Action<Form> act)
        {
            Exception error = null;
            form.Shown += delegate
            {
                try
                {
                    act(form);
                }
                catch (Exception ex)
                {
                    error = ex;
                    form.Close();
                }
            };
            form.ShowDialog();
            if (error != null)
            {
                throw error;
            }
        }

        [Fact]
        public void PasswordFormAdminPasswordLetsTheCommandGoOn()
        {
            // as the device commands do: Config(""), ShowDialog, then m_bModalClose and m_nCloseResult 0 or 1
            PasswordForm form = new PasswordForm();
            form.Config("");
            ShowDialog(form, f =>
            {
                Find<TextBox>(f, "txtbox_Password").Text = GobalData.USER_PASSWORD_ADMIN;
                Find<Button>(f, "btn_OK").PerformClick();
            });
            Assert.True(form.m_bModalClose);
            Assert.Equal(1, form.m_nCloseResult);
        }

        [Fact]
        public void PasswordFormCancelStopsTheCommand()
        {
            PasswordForm form = new PasswordForm();
            form.Config("");
            ShowDialog(form, f =>
            {
                Find<TextBox>(f, "txtbox_Password").Text = GobalData.USER_PASSWORD_GUEST;
                Find<Button>(f, "btn_Cancel").PerformClick();
            });
            Assert.False(form.m_bModalClose);
        }

        [Fact]
        public void ScreenFormGivesTheTickedScreensInTreeOrder()
        {
            RootGroupNode root = new RootGroupNode();
            GroupNode group = new GroupNode();
            root.Children.Add(group);
            ScreenNode[] screens = new ScreenNode[3];
            for (int i = 0; i < screens.Length; i++)
            {
                screens[i] = new ScreenNode(new ScreenType { name = "screen" + i, unique_identifier = Guid.NewGuid().ToString() });
                group.Children.Add(screens[i]);
            }
            ScreenForm form = new ScreenForm(new ObservableCollection<AbstractTreeNode> { root }, screens[1], 4);
            ShowDialog(form, f =>
            {
                TreeNode groupTN = f.Controls.OfType<TreeView>().First().Nodes[0];
                // the screen the job comes from is ticked; a group's tick goes to all its screens
                Assert.True(groupTN.Nodes[1].Checked);
                Assert.False(groupTN.Nodes[0].Checked);
                groupTN.Checked = true;
                groupTN.Nodes[0].Checked = false;
                ((Button)f.AcceptButton).PerformClick();
            });
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal(new[] { screens[1], screens[2] }, form.Screens);
            Assert.Equal(2, form.ScreenTreeNodes.Count);
        }

        [Fact]
        public void SearchFormFindsTheNextNodeRoundFromTheTop()
        {
            TreeView tree = new TreeView();
            TreeNode group = tree.Nodes.Add("Group");
            TreeNode first = group.Nodes.Add("Screen-1");
            first.Nodes.Add("Program-1");
            TreeNode second = group.Nodes.Add("Screen-2");
            tree.SelectedNode = second;
            SearchForm form = new SearchForm();
            form.Config(tree);
            ShowDialog(form, f =>
            {
                f.Controls.OfType<TextBox>().First().Text = "screen";
                ((Button)f.AcceptButton).PerformClick();
                f.Close();
            });
            Assert.Same(first, tree.SelectedNode);
        }

        /// <summary>
        /// Brightness for a group, timed with all four entries, two of them from the same time: the
        /// later of those two holds, and the fourth entry's time and level are in the day given back.
        /// </summary>
        [Fact]
        public void BrightnessTimedWithFourEntriesGivesTheFourthOne()
        {
            ProgramStart.MainWindow();
            ScreenNode screen = new ScreenNode(new ScreenType { name = "screen", light_mode = 1 });
            LedshowYQ.CommView.BrightnessForm form = new LedshowYQ.CommView.BrightnessForm(screen, true);
            int[] hours = { 6, 6, 12, 20 }, levels = { 200, 100, 150, 30 };
            ShowDialog(form, f =>
            {
                for (int i = 0; i < 4; i++)
                {
                    Find<CheckBox>(f, "chk_Time" + (i + 1)).Checked = true;
                    Find<ComboBox>(f, "cbb_TimeHour" + (i + 1)).SelectedIndex = hours[i];
                    Find<ComboBox>(f, "cbb_TimeMinute" + (i + 1)).SelectedIndex = 0;
                    Find<TrackBar>(f, "track_Time" + (i + 1)).Value = levels[i];
                }
                Find<Button>(f, "setupBtn").PerformClick();
            });
            Assert.Equal(1, form.mode);
            // half-hour slots: 30 until 06:00, 100 from 06:00, 150 from 12:00 and 30 from 20:00
            int[] day = Enumerable.Range(0, 48).Select(slot => slot < 12 ? 30 : slot < 24 ? 100 : slot < 40 ? 150 : 30).ToArray();
            Assert.Equal(day, Enumerable.Range(0, 48).Select(slot => form.lightVal[slot * 2] | form.lightVal[slot * 2 + 1] << 8).ToArray());
        }

        /// <summary>
        /// The buttons of Set Screen Paramters draw their captions: the form, laid out for its font
        /// Microsoft YaHei, scales its 30-pixel buttons to the font that stands for it.
        /// </summary>
        [Fact]
        public void ScreenParametersButtonsDrawTheirCaptions()
        {
            ProgramStart.MainWindow();
            ScreenNode screen = (ScreenNode)GobalData.ScreenNodes[0].Children[0].Children[0];
            using (LedshowYQ.CommView.ScreenParamsSetForm form = new LedshowYQ.CommView.ScreenParamsSetForm(GobalData.ScreenNodes, 1, screen))
            {
                foreach (string name in new[] { "findBtn", "closeBtn", "setupParametersBtn" })
                {
                    Button button = Find<Button>(form, name);
                    using (Bitmap drawn = new Bitmap(button.Width, button.Height))
                    {
                        button.DrawToBitmap(drawn, new Rectangle(Point.Empty, button.Size));
                        // the caption's pixels are the only dark ones inside the button's edge
                        Assert.Contains(Enumerable.Range(4, button.Width - 8), x => Enumerable.Range(4, button.Height - 8).Any(y => drawn.GetPixel(x, y).GetBrightness() < 0.3));
                    }
                }
            }
        }

        /// <summary>The GIF window opens and paints where the GIF files of its fixed folder are not there.</summary>
        [Fact]
        public void AnimateFormOpensWithoutItsGifFiles()
        {
            using (LedshowYQ.PopView.AnimateForm form = new LedshowYQ.PopView.AnimateForm())
            {
                form.Show();
                Application.DoEvents();
                Assert.True(form.Visible);
            }
        }
    }
}
