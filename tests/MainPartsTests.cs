using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Alrerel.Xml;
using ControllerStandIn;
using LedshowYQ.BrireLix;
using LedshowYQ.GlobalView;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using LedshowYQ.UtilsView;
using Xunit;
using static LedshowYQ.Tests.DialogHelpers;

namespace LedshowYQ.Tests
{
    /// <summary>
    /// LedshowYQ's main window parts: the tree panel the main form's left dock view holds, the add-screen
    /// dialog, and the preview tiles that post their clicks to the view owning them.
    /// </summary>
    public class MainPartsTests : IDisposable
    {
        // the tests load a project of their own into the tree panel; the program's comes back after
        private readonly string project = ProgramStart.MainWindow().LeftView.treePanelView.SaveGroupPath;

        public void Dispose()
        {
            GobalData.MainForm.LeftView.treePanelView.StartUp(project, true, false, false, out string error);
        }

        /// <summary>
        /// The main form's LeftView holds the tree panel; a new default project (one group, one
        /// screen, one program) is loaded into it.
        /// </summary>
        private static TreePanelView OnStartMainForm()
        {
            GobalData.xmlHelper.OnCreateScreenXml("mainparts_screen.xml");
            TreePanelView tree = GobalData.MainForm.LeftView.treePanelView;
            tree.StartUp(GobalData.ProjectPath + GobalData.projectPath + "mainparts_screen.xml", true, false, false, out string error);
            Assert.Equal(1, tree.programTreeView.Nodes.Count);
            return tree;
        }

        [Fact]
        public void TreePanelAddsScreenAndProgram()
        {
            TreePanelView tree = OnStartMainForm();
            TreeNode groupTN = tree.programTreeView.Nodes[0];
            GroupNode group = (GroupNode)groupTN.Tag;
            ScreenNode first = (ScreenNode)groupTN.Nodes[0].Tag;
            Assert.Same(group, GobalData.ScreenNodes[0].Children[0]);

            // A screen goes into the selected group the way the add-screen dialog puts it there.
            tree.programTreeView.SelectedNode = groupTN;
            AbstractTreeNode selected = group;
            ScreenNode current = first;
            GobalData.xmlHelper.OnAddScreenNode(ref tree.programTreeView, ref selected, ref current, null);
            Assert.Equal(2, groupTN.Nodes.Count);
            TreeNode screenTN = groupTN.Nodes[1];
            ScreenNode screen = (ScreenNode)screenTN.Tag;
            Assert.Same(screen, GobalData.ScreenNodes[0].Children[0].Children[1]);
            Assert.NotEqual(first.Obj.name, screen.Obj.name);

            // A program is loaded under that screen through the tree panel, as copying a program does.
            ScreenProgramType programType = GobalData.xmlHelper.OnCreateProgram(screen.Obj, screenTN.Nodes.Count);
            ProgramInfoNode program = GobalData.xmlHelper.OnInsertProgram(ref screen, programType);
            screen.Obj.Items.Add(programType);
            tree.OnLoadPatserProgramTreeNode(screenTN, program, false);
            Assert.Same(program, screenTN.Nodes[screenTN.Nodes.Count - 1].Tag);
            Assert.Contains(program, GobalData.ScreenNodes[0].Children[0].Children[1].Children);
            Assert.Same(screenTN.Nodes[screenTN.Nodes.Count - 1], tree.OnGetTreeNodeByCsguid(program.Obj.unique_identifier, ""));
        }

        /// <summary>
        /// Edit > Copy on a program, then Edit > Paste: the copy comes back from the clipboard as
        /// the screen's next program, in the tree and in the screen's node.
        /// </summary>
        [Fact]
        public void CopiedProgramIsPastedAsTheScreensNextProgram()
        {
            TreePanelView tree = OnStartMainForm();
            TreeNode screenTN = tree.programTreeView.Nodes[0].Nodes[0];
            ProgramInfoNode copied = (ProgramInfoNode)screenTN.Nodes[0].Tag;
            tree.programTreeView.SelectedNode = screenTN.Nodes[0];

            GobalData.MainForm.OnCopyProgramClick(null, EventArgs.Empty);
            typeof(LedshowYQMain).GetMethod("OnPasteProgramToolStripButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(GobalData.MainForm, new object[] { null, EventArgs.Empty });

            Assert.Equal(2, screenTN.Nodes.Count);
            ProgramInfoNode pasted = (ProgramInfoNode)screenTN.Nodes[1].Tag;
            Assert.Contains(pasted, ((ScreenNode)screenTN.Tag).Children);
            Assert.NotEqual(copied.Obj.unique_identifier, pasted.Obj.unique_identifier);
            // the pasted program's node in the tree is the one selected
            Assert.Same(screenTN.Nodes[1], tree.programTreeView.SelectedNode);
        }

        /// <summary>
        /// Tool bar "Plus A Screen" with a controller answering the search: Add, and Enter in the
        /// list of empty screens to replace, puts the found controller with its id, type and size
        /// in the project's screen.
        /// </summary>
        [Fact]
        public void PlusAScreenAddsTheFoundController()
        {
            TreePanelView tree = OnStartMainForm();
            System.Timers.Timer serverTimer = GobalData.MainForm.ServerTimer;
            // the timer that the form's Load makes and the add pauses
            GobalData.MainForm.ServerTimer = new System.Timers.Timer();
            using (Controller controller = new Controller(IPAddress.Loopback) { ControllerType = 344, ScreenWidth = 256, ScreenHeight = 96 })
            {
                controller.Pid = Enumerable.Range(0xB0, 16).Select(b => (byte)b).ToArray();
                string pid = UtiltsHelper.ToHexString(controller.Pid);
                try
                {
                    GobalData.cmdUtils.OnSearchClientModeAndBoardList();
                    for (int i = 0; i < 100 && !GobalData.MainForm.BroadCastList.ContainsKey(pid); i++)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(50);
                    }
                    OnModal(() => GobalData.MainForm.OnAddScreenBtn(null, EventArgs.Empty), open =>
                    {
                        if (open is AddScreenForm)
                        {
                            Field<Button>(open, "finishBtn").PerformClick();
                            if (open.DialogResult != DialogResult.OK)
                            {
                                open.Close();
                            }
                        }
                        else if (open is ScreenListForm)
                        {
                            Field<Button>(open, "sureBtn").PerformClick();
                        }
                        else
                        {
                            open.Close();
                        }
                    });
                }
                finally
                {
                    GobalData.MainForm.ServerTimer.Dispose();
                    GobalData.MainForm.ServerTimer = serverTimer;
                    GobalData.MainForm.BroadCastList.TryRemove(pid, out object found);
                }
                TreeNode groupTN = tree.programTreeView.Nodes[0];
                Assert.Equal(1, groupTN.Nodes.Count);
                ScreenNode screen = (ScreenNode)groupTN.Nodes[0].Tag;
                Assert.Equal(pid, screen.Obj.seq_id);
                Assert.Equal(344, screen.Obj.device_type);
                Assert.Equal(256, screen.Obj.w);
                Assert.Equal(96, screen.Obj.h);
            }
        }

        /// <summary>
        /// Edit > Delete on a program that is not the screen's last, answered OK: the program
        /// leaves the screen and the tree.
        /// </summary>
        [Fact]
        public void DeletedProgramLeavesTheTree()
        {
            TreePanelView tree = OnStartMainForm();
            // the tree raises its selection events once it has its window, as on the shown main form
            IntPtr window = tree.programTreeView.Handle;
            TreeNode screenTN = tree.programTreeView.Nodes[0].Nodes[0];
            tree.programTreeView.SelectedNode = screenTN;
            GobalData.MainForm.OnAddProgramClick(null, EventArgs.Empty);
            Assert.Equal(2, screenTN.Nodes.Count);
            ProgramInfoNode program = (ProgramInfoNode)screenTN.Nodes[1].Tag;
            tree.programTreeView.SelectedNode = screenTN.Nodes[1];

            OnModal(() => GobalData.MainForm.OnNodeDeleteToolStripButtonClick(null, EventArgs.Empty), open => ((IButtonControl)open.AcceptButton).PerformClick());

            Assert.Equal(1, screenTN.Nodes.Count);
            Assert.DoesNotContain(program, ((ScreenNode)screenTN.Tag).Children);
            Assert.Null(tree.OnGetTreeNodeByCsguid(program.Obj.unique_identifier, ""));
        }

        /// <summary>
        /// The dialog checks the IP address first; with none typed it shows one message and adds no
        /// screen. An empty screen name is not refused: OnCreateScreen then picks the next free name.
        /// </summary>
        [Fact]
        public void AddScreenFormRefusesAnEmptyAddress()
        {
            TreePanelView tree = OnStartMainForm();
            int screens = tree.programTreeView.Nodes[0].Nodes.Count;
            using (AddScreenForm form = new AddScreenForm(false))
            {
                form.Config(tree.programTreeView, IntPtr.Zero, new ConcurrentDictionary<string, object>());
                Field<IPAddressTextBox>(form, "customerInputStaticIPAddressTextBox").Text = "";
                int shown = 0;
                OnModal(() => typeof(AddScreenForm).GetMethod("OnAddClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty }), open =>
                {
                    if (open.GetType().Name == "MessageBoxForm")
                    {
                        shown++;
                        open.Close();
                    }
                });
                Assert.Equal(1, shown);
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                Assert.Equal(screens, tree.programTreeView.Nodes[0].Nodes.Count);
            }
        }

        /// <summary>
        /// Letters pasted into a part of the dialog's address box (its key filter sees only typed
        /// keys) are refused with the message a part above 255 gets, and the part becomes 255.
        /// </summary>
        [Fact]
        public void AddScreenFormAddressBoxRefusesPastedLetters()
        {
            using (AddScreenForm form = new AddScreenForm(false))
            {
                IPAddressTextBox box = Field<IPAddressTextBox>(form, "customerInputStaticIPAddressTextBox");
                box.Text = "192.168.1.10";
                int shown = 0;
                OnModal(() => Field<TextBox>(box, "ip3").Text = "1a", open =>
                {
                    if (open.GetType().Name == "MessageBoxForm")
                    {
                        shown++;
                        open.Close();
                    }
                });
                Assert.Equal(1, shown);
                Assert.Equal("192.168.255.10", box.Text);
            }
        }

        /// <summary>
        /// Network settings with no screen selected: after the password, the network dialog of
        /// the first-generation screens opens.
        /// </summary>
        [Fact]
        public void NetworkSettingsOpenWithNoScreenSelected()
        {
            OnStartMainForm();
            ScreenNode current = GobalData.MainForm.ScreenNode;
            GobalData.MainForm.ScreenNode = null;
            // the job reloads the project from its startup file, here the one the tree was loaded from
            string startUp = GobalData.StartUpXmlPath;
            GobalData.StartUpXmlPath = GobalData.ProjectPath + GobalData.projectPath + "mainparts_screen.xml";
            try
            {
                string shown = "";
                OnModal(() => typeof(LedshowYQMain).GetMethod("OnNetServerConfigToolStripMenuItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(GobalData.MainForm, new object[] { null, EventArgs.Empty }), open =>
                {
                    shown += open.GetType().Name + " ";
                    if (open.GetType().Name == "PasswordForm")
                    {
                        open.Controls.Find("txtbox_Password", true)[0].Text = GobalData.USER_PASSWORD_ADMIN;
                        ((Button)open.Controls.Find("btn_OK", true)[0]).PerformClick();
                        return;
                    }
                    open.Close();
                });
                Assert.Equal("PasswordForm NetServerConfigForm ", shown);
            }
            finally
            {
                GobalData.MainForm.ScreenNode = current;
                GobalData.StartUpXmlPath = startUp;
            }
        }

        /// <summary>
        /// Help > Help opens the help file beside the program (Mono's help viewer, not here, names the
        /// file it was handed).
        /// </summary>
        [Fact]
        public void HelpOpensTheHelpFileBesideTheProgram()
        {
            ProgramStart.MainWindow();
            string message = "";
            OnModal(() => typeof(LedshowYQMain).GetMethod("helpToolStripMenuItem_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(GobalData.MainForm, new object[] { null, EventArgs.Empty }), open =>
            {
                message = (string)open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open);
                open.Close();
            });
            Assert.Contains("\"" + System.IO.Path.Combine(Application.StartupPath, "test.chm") + "\"", message);
        }

        private class MessageReceiver : Control
        {
            internal Message Received;

            protected override void DefWndProc(ref Message m)
            {
                if (m.Msg == 0x400 + 7)
                {
                    Received = m;
                }
                base.DefWndProc(ref m);
            }
        }

        /// <summary>
        /// A clicked tile posts its message to the view that owns it, with its order and the unit's
        /// identifier; the view gets it from its message loop, not during the click.
        /// </summary>
        [Fact]
        public void VideoTileClickReachesItsView()
        {
            using (MessageReceiver view = new MessageReceiver())
            using (PreviewVideoTableUserControl tile = new PreviewVideoTableUserControl())
            {
                view.CreateControl();
                tile.SendMegHandle = view.Handle;
                tile.SendMeg = 0x400 + 7;
                tile.TableOrder = 3;
                tile.Tag = new VideoUnitType { unique_identifier = "unit-3" };
                typeof(PreviewVideoTableUserControl).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(object), typeof(EventArgs) }, null)
                    .Invoke(tile, new object[] { null, EventArgs.Empty });
                Assert.Equal(0, view.Received.Msg);
                for (int i = 0; i < 50 && view.Received.Msg == 0; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
                Assert.Equal(3, view.Received.WParam.ToInt32());
                Assert.Equal("unit-3", Marshal.PtrToStringAnsi(view.Received.LParam));
            }
        }

        /// <summary>
        /// Send program that stops after its login to the controller logs out of it: on a second-generation
        /// screen whose size was changed but not set on its controller (the size message), and on a
        /// first-generation screen whose disk choice is cancelled.
        /// </summary>
        [Fact]
        public void SendProgramStoppedAfterItsLoginLogsOut()
        {
            TreePanelView tree = OnStartMainForm();
            TreeNode programTN = tree.programTreeView.Nodes[0].Nodes[0].Nodes[0];
            ScreenSendInfo info = new ScreenSendInfo { ScreenInfo = (ScreenNode)programTN.Parent.Tag };
            info.ScreenInfo.Obj.ip = "127.0.0.12";
            string[] cards = GobalData.MainForm.BroadCastList.Keys.ToArray();
            string log = System.IO.Path.GetTempFileName();
            string oldLog = Environment.GetEnvironmentVariable("LEDSHOW_STUB_LOG");
            Environment.SetEnvironmentVariable("LEDSHOW_STUB_LOG", log);
            try
            {
                Assert.True(CommHelpers.Setup(new System.Collections.Generic.List<string>()).OnParametersReadback(ref info));
                GobalData.cmdUtils.OnSearchClientModeAndBoardListSecond();
                info.ScreenInfo.Obj.w = 128;
                info.ScreenInfo.Obj.h = 64;
                System.IO.File.WriteAllText(log, "");
                tree.programTreeView.SelectedNode = programTN;
                GobalData.MainForm.ScreenNode = info.ScreenInfo;
                OnModal(() => typeof(LedshowYQMain).GetMethod("OnSendProgram", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(GobalData.MainForm, new object[] { null, EventArgs.Empty }), open => open.Close());

                Assert.StartsWith("The screen parameter is not consistent, the current controller width:256, high:128", Field<ToolStripStatusLabel>(GobalData.MainForm, "statusInfoLabel").Text);
                string[] lines = System.IO.File.ReadAllLines(log);
                Assert.Equal(1, lines.Count(line => line.StartsWith("net_login(\"127.0.0.12\"")));
                Assert.Equal(lines.Count(line => line.StartsWith("net_login(")), lines.Count(line => line.StartsWith("net_logout(")));
            }
            finally
            {
                foreach (string card in GobalData.MainForm.BroadCastList.Keys.Except(cards))
                {
                    GobalData.MainForm.BroadCastList.TryRemove(card, out object found);
                }
                Environment.SetEnvironmentVariable("LEDSHOW_STUB_LOG", oldLog);
                System.IO.File.Delete(log);
            }

            // the same screen made the found first-generation controller of two disks, whose choice is cancelled
            using (Controller controller = new Controller(IPAddress.Loopback) { ControllerType = 344, ScreenWidth = 128, ScreenHeight = 64, Disks = new[] { "emmc", "sd" } })
            {
                string pid = UtiltsHelper.ToHexString(controller.Pid);
                try
                {
                    GobalData.cmdUtils.OnSearchClientModeAndBoardList();
                    for (int i = 0; i < 100 && !GobalData.MainForm.BroadCastList.ContainsKey(pid); i++)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(50);
                    }
                    ScreenType card = UtiltsHelper.CmdScreenNode(GobalData.MainForm.BroadCastList[pid]).Obj;
                    ScreenType screen = info.ScreenInfo.Obj;
                    screen.potocol_version = 1;
                    screen.device_type = card.device_type;
                    screen.seq_id = card.seq_id;
                    screen.ip = screen.ftp_ip = card.ip;
                    screen.tcp_port = card.tcp_port;
                    screen.ip_mode = card.ip_mode;
                    screen.network_mode = card.network_mode;
                    OnModal(() => typeof(LedshowYQMain).GetMethod("OnSendProgram", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(GobalData.MainForm, new object[] { null, EventArgs.Empty }), open => open.Close());
                }
                finally
                {
                    GobalData.MainForm.BroadCastList.TryRemove(pid, out object found);
                }
                Assert.Contains(controller.Received, line => line.StartsWith("RMQueryDiskInfo"));
                Assert.StartsWith("UserLogout", controller.Received.Last());
            }
        }
    }
}
