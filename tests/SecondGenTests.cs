using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Alrerel.Xml;
using LedshowYQ.BrireLix;
using LedshowYQ.GlobalView;
using LedshowYQ.GroupManageView;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using LedshowYQ.UtilsView;
using Xunit;

namespace LedshowYQ.Tests
{
    /// <summary>
    /// The send jobs for second-generation controllers (GroupSetupUtils.OnPlayProgram with
    /// ProgramUploads2 building the play list, Insert Program, Send To USB, the group-send window),
    /// against the controller library's stand-in, whose log (LEDSHOW_STUB_LOG) shows what the program
    /// handed over.
    /// </summary>
    public class SecondGenTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "secondgen-" + Guid.NewGuid().ToString("N"));
        private readonly string oldLog = Environment.GetEnvironmentVariable("LEDSHOW_STUB_LOG");
        private readonly BackgroundWorker worker = CommHelpers.UseMainFormWorker();

        public SecondGenTests()
        {
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("LEDSHOW_STUB_LOG", Path.Combine(dir, "controller.log"));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("LEDSHOW_STUB_LOG", oldLog);
            GobalData.MainForm.bgWorker = worker;
            Directory.Delete(dir, true);
        }

        /// <summary>A new second-generation screen (no controller id yet) at an address of its own, with a program of two pictures.</summary>
        private ScreenNode Screen(string ip)
        {
            ScreenNode screen = new ScreenNode(new ScreenType { name = "Screen-" + ip, ip = ip, w = 256, h = 128, device_type = 9304, potocol_version = 2, seq_id = "", barcode = "", place = "", unique_identifier = Guid.NewGuid().ToString("N") });
            ProgramInfoNode program = GobalData.xmlHelper.OnInsertProgram(ref screen, GobalData.xmlHelper.OnCreateProgram(screen.Obj, 0));
            string logo = Path.Combine(dir, "logo.png");
            using (Bitmap bitmap = new Bitmap(64, 32))
            {
                bitmap.Save(logo, ImageFormat.Png);
            }
            foreach (int x in new[] { 0, 64 })
            {
                PictureType picture = new PictureType { name = "Picture-" + x, x = x, w = 64, h = 32, window_type = 1 };
                picture.Items.Add(new PictureUnitType { file_path = logo, display_effects = 3, stay_time = 5 });
                program.AddChildNode(new PictureNode(picture) { Parent = program });
            }
            return screen;
        }

        /// <summary>A firmware file (.bxf) for controller type 9304, firmware 1.2.3 and FPGA 4.5.</summary>
        private string Firmware()
        {
            string file = Path.Combine(dir, "firmware.bxf");
            byte[] comment = System.Text.Encoding.ASCII.GetBytes("controllertype=9304\nfirmwareversion=1.2.3\nfpgaversion=4.5\nfirmwaretype=upgrade\nminwait=0\nmaxwait=0\n");
            using (BinaryWriter writer = new BinaryWriter(File.Create(file)))
            {
                writer.Write("HDR1\0\0\0\0\0\0\0\0A0101.00".ToCharArray());
                writer.Write(28u);
                writer.Write((uint)comment.Length);
                writer.Write(comment);
            }
            return file;
        }

        private string[] Log()
        {
            string log = Path.Combine(dir, "controller.log");
            return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
        }

        /// <summary>
        /// The controller's check refuses a screen it does not know until the screen's parameters are read
        /// back (with the controller's own id); then its parameters are set and its program is sent.
        /// </summary>
        [Fact]
        public void TheNewScreenIsReadBackThenItsParametersAndProgramAreSent()
        {
            List<string> notices = new List<string>();
            GroupSetupUtils setup = CommHelpers.Setup(notices);
            ScreenSendInfo info = new ScreenSendInfo { ScreenInfo = Screen("127.0.0.4") };
            // a subtitle with a new text item (Subtitle button), whose page the renderer draws at send
            string text = Path.Combine(dir, "rtxt_1.rtxt");
            File.WriteAllText(text, "");
            PictureType subtitle = new PictureType { name = "Subtitle-1", y = 32, w = 128, h = 32, window_type = 3 };
            subtitle.Items.Add(new PictureUnitType { file_path = text, file_type = 100, display_effects = 46, display_speed = 2, stay_time = 5, bg_transparency = 1 });
            ProgramInfoNode program = (ProgramInfoNode)info.ScreenInfo.Children[0];
            program.AddChildNode(new PictureNode(subtitle) { Parent = program });
            // a subtitle holding a .txs file (its panel's Open)
            string txs = Path.Combine(dir, "news.txs");
            File.WriteAllText(txs, "news");
            PictureType news = new PictureType { name = "Subtitle-2", y = 64, w = 128, h = 32, window_type = 3 };
            news.Items.Add(new PictureUnitType { file_path = txs, display_effects = 3, stay_time = 5 });
            program.AddChildNode(new PictureNode(news) { Parent = program });
            LedNetPropertyInfo disk = new LedNetPropertyInfo { propertyVal = "emmc" };
            Assert.False(setup.OnPlayProgram(info, disk));
            Assert.Contains(notices, notice => notice.Contains("please read the parameters back"));

            Assert.True(setup.OnParametersReadback(ref info));
            Assert.Matches("^[0-9A-F]{32}$", info.ScreenInfo.Obj.seq_id);
            Assert.NotEqual(new string('0', 32), info.ScreenInfo.Obj.seq_id);
            Assert.True(setup.OnSendScreenParameters(info, 0));
            Assert.True(setup.OnPlayProgram(info, disk));

            string sent = Log().Single(line => line.StartsWith("send_program("));
            Assert.StartsWith("send_program(\"127.0.0.4\"", sent);
            Assert.Matches(@"tree: playlist#\d+\(256, 128, 9304\)\{program#\d+\(""program_0"".*\{pic#\d+\(0, 0, 64, 32, 0\)\{pic_unit\(5, .*\}, pic#\d+\(64, 0, 64, 32, 0\)\{pic_unit\(5, ", sent);
            Assert.Matches(@"text#\d+\(0, 32, 128, 32, .*\)\{text_unit_img\(", sent);
            Assert.Matches(@"text#\d+\(0, 64, 128, 32, .*\)\{text_unit_img\(.*news\.txs-1\.png", sent);
            // the pictures handed over are the area-sized copies that the send job wrote
            string[] pictures = Log().Where(line => line.StartsWith("add_pic_unit(")).Select(line => Regex.Match(line, "\"(.*)\"\\)$").Groups[1].Value.Replace("\\\\", "\\")).ToArray();
            Assert.Equal(2, pictures.Length);
            Assert.All(pictures, picture => Assert.True(File.Exists(picture)));
        }

        /// <summary>
        /// A new project's Screen-1 (DEVICE-9304) read back, then Send program in the main window: the
        /// controller the search finds is of the screen's model, so the send goes on to the controller's disks.
        /// </summary>
        [Fact]
        public void TheNewProjectsScreenIsReadBackThenSentFromTheMainWindow()
        {
            TreePanelView tree = GobalData.MainForm.LeftView.treePanelView;
            string project = tree.SaveGroupPath;
            List<string> cards = GobalData.MainForm.BroadCastList.Keys.ToList();
            try
            {
                GobalData.xmlHelper.OnCreateScreenXml("secondgen_screen.xml");
                tree.StartUp(GobalData.ProjectPath + GobalData.projectPath + "secondgen_screen.xml", true, false, false, out string error);
                TreeNode programTN = tree.programTreeView.Nodes[0].Nodes[0].Nodes[0];
                ScreenSendInfo info = new ScreenSendInfo { ScreenInfo = (ScreenNode)programTN.Parent.Tag };
                info.ScreenInfo.Obj.ip = "127.0.0.10";
                Assert.True(CommHelpers.Setup(new List<string>()).OnParametersReadback(ref info));
                GobalData.cmdUtils.OnSearchClientModeAndBoardListSecond();
                tree.programTreeView.SelectedNode = programTN;
                GobalData.MainForm.ScreenNode = info.ScreenInfo;
                DialogHelpers.OnModal(() => typeof(LedshowYQMain).GetMethod("OnSendProgram", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(GobalData.MainForm, new object[] { null, EventArgs.Empty }), open => open.Close());
                // the send job that the form's worker runs: Program-1 holds only its audio area, and is sent with a full-screen backdrop
                Assert.True(CommHelpers.Setup(new List<string>()).OnPlayProgram(info, new LedNetPropertyInfo { propertyVal = "emmc" }));
            }
            finally
            {
                foreach (string card in GobalData.MainForm.BroadCastList.Keys.Except(cards))
                {
                    GobalData.MainForm.BroadCastList.TryRemove(card, out object found);
                }
                tree.StartUp(project, true, false, false, out string error);
            }
            Assert.Equal("", DialogHelpers.Field<ToolStripStatusLabel>(GobalData.MainForm, "statusInfoLabel").Text);
            Assert.Contains(Log(), line => line.StartsWith("get_screen_disk_list_dwhand("));
            Assert.Matches(@"\{pic#\d+\(0, 0, 256, 128, \d+\)\{pic_unit\(", Log().Single(line => line.StartsWith("send_program(")));
        }

        /// <summary>
        /// A weather area (Add Weather, updated by the software) is sent as a picture area of the pages the
        /// renderer draws for it.
        /// </summary>
        [Fact]
        public void AWeatherAreaReachesTheControllerWithItsPage()
        {
            GroupSetupUtils setup = CommHelpers.Setup(new List<string>());
            ScreenSendInfo info = new ScreenSendInfo { ScreenInfo = Screen("127.0.0.9") };
            PictureType weather = new PictureType { name = "Weather-1", y = 32, w = 228, h = 96, window_type = 5, area = "Beijing", area_id = "WX4FBXXFKE4F", data_source = "", font = "Arial", font_color = "0xFFFFFFFF", display_mode = "1", display_style = "1", icon_w = 24, icon_h = 24, transparency = 100 };
            weather.Items.Add(new PictureUnitType { file = "", file_path = "weather.bmp", display_speed = 16, stay_time = 1, pixel_speed = 1 });
            ProgramInfoNode program = (ProgramInfoNode)info.ScreenInfo.Children[0];
            program.AddChildNode(new PictureNode(weather) { Parent = program });
            Assert.True(setup.OnParametersReadback(ref info));
            using (new WeatherServerFixture())
            {
                Assert.True(setup.OnPlayProgram(info, new LedNetPropertyInfo { propertyVal = "emmc" }));
            }

            Assert.Matches(@"pic#\d+\(0, 32, 228, 96, 100\)\{pic_unit\(", Log().Single(line => line.StartsWith("send_program(")));
        }

        /// <summary>
        /// Add Colorful Sub and its text button (which opens the editor on a new text file) on a new project's
        /// program: the sent colourful area holds the text's page as its font unit. With its border ticked
        /// but the program's only border another area's, no border is drawn around it.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AColorfulSubtitlesTextReachesTheController(bool borderOfAnotherArea)
        {
            TreePanelView tree = GobalData.MainForm.LeftView.treePanelView;
            string project = tree.SaveGroupPath;
            try
            {
                GobalData.xmlHelper.OnCreateScreenXml("colorful_screen.xml");
                tree.StartUp(GobalData.ProjectPath + GobalData.projectPath + "colorful_screen.xml", true, false, false, out string error);
                IntPtr window = tree.programTreeView.Handle;
                tree.programTreeView.SelectedNode = tree.programTreeView.Nodes[0].Nodes[0].Nodes[0];
                typeof(LedshowYQMain).GetMethod("OnAddColorful", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(GobalData.MainForm, new object[] { null, EventArgs.Empty });
                ColorTextNode area = (ColorTextNode)tree.programTreeView.SelectedNode.Tag;
                typeof(PopView.ColorfulSubtitleView).GetMethod("OnAddTextOpenEditForm", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree.SelectedPropView, new object[] { null, EventArgs.Empty });
                Application.DoEvents();
                if (borderOfAnotherArea)
                {
                    area.Obj.broder_enable = 1;
                    area.Parent.Children.OfType<BroderNode>().Single().Obj.association_panel = Guid.NewGuid().ToString("N");
                }
                ScreenSendInfo info = new ScreenSendInfo { ScreenInfo = (ScreenNode)area.Parent.Parent };
                info.ScreenInfo.Obj.ip = "127.0.0.12";
                Assert.True(CommHelpers.Setup(new List<string>()).OnParametersReadback(ref info));
                Assert.True(CommHelpers.Setup(new List<string>()).OnPlayProgram(info, new LedNetPropertyInfo { propertyVal = "emmc" }));
            }
            finally
            {
                tree.StartUp(project, true, false, false, out string error);
            }
            Assert.Matches(@"colortext#\d+\(.*\{.*colorful_fontunit\(", Log().Single(line => line.StartsWith("send_program(")));
            Assert.DoesNotContain("broder#", Log().Single(line => line.StartsWith("send_program(")));
        }

        /// <summary>
        /// A countdown area (Add Countdown) whose target date is empty, as a project file can hold it: the
        /// program is sent, and the area counts to today.
        /// </summary>
        [Fact]
        public void ACountdownWithoutATargetDateCountsToToday()
        {
            TreePanelView tree = GobalData.MainForm.LeftView.treePanelView;
            string project = tree.SaveGroupPath;
            try
            {
                GobalData.xmlHelper.OnCreateScreenXml("countdown_screen.xml");
                tree.StartUp(GobalData.ProjectPath + GobalData.projectPath + "countdown_screen.xml", true, false, false, out string error);
                IntPtr window = tree.programTreeView.Handle;
                tree.programTreeView.SelectedNode = tree.programTreeView.Nodes[0].Nodes[0].Nodes[0];
                GobalData.MainForm.OnAddCountDownPanelClick(null, EventArgs.Empty);
                CountDownNode area = (CountDownNode)tree.programTreeView.SelectedNode.Tag;
                area.Obj.target_date = "";
                ScreenSendInfo info = new ScreenSendInfo { ScreenInfo = (ScreenNode)area.Parent.Parent };
                info.ScreenInfo.Obj.ip = "127.0.0.23";
                Assert.True(CommHelpers.Setup(new List<string>()).OnParametersReadback(ref info));
                Assert.True(CommHelpers.Setup(new List<string>()).OnPlayProgram(info, new LedNetPropertyInfo { propertyVal = "emmc" }));
            }
            finally
            {
                tree.StartUp(project, true, false, false, out string error);
            }
            Assert.Contains("\"" + DateTime.Now.ToString("yyyy-MM-dd") + "\"", Log().Single(line => line.StartsWith("add_count(")));
        }

        /// <summary>
        /// Insert Program stops at the same check until the screen is read back, and ends its login either way.
        /// </summary>
        [Fact]
        public void AnInsertedProgramReachesTheControllerOnceTheScreenIsReadBack()
        {
            GroupSetupUtils setup = CommHelpers.Setup(new List<string>());
            ScreenSendInfo info = new ScreenSendInfo { ScreenInfo = Screen("127.0.0.6") };
            LedNetPropertyInfo disk = new LedNetPropertyInfo { propertyVal = "emmc" };
            Assert.False(setup.OnPlayInsertProgram(info, disk, 1, 0));
            Assert.True(setup.OnParametersReadback(ref info));
            Assert.True(setup.OnPlayInsertProgram(info, disk, 2, 0));

            Assert.Contains(Log(), line => line.StartsWith("add_insert_list(") && line.EndsWith(", 2, 0)"));
            Assert.Contains(Log(), line => line.StartsWith("send_program(\"127.0.0.6\""));
            Assert.Equal(Log().Count(line => line.StartsWith("net_login(")), Log().Count(line => line.StartsWith("net_logout(")));
        }

        /// <summary>
        /// Set parameters and the multi-screen parameters stop at the same check while the screen is not read
        /// back, and end the login they made.
        /// </summary>
        [Fact]
        public void TheParametersOfAScreenNotReadBackAreRefusedAndTheLoginEnds()
        {
            List<string> notices = new List<string>();
            GroupSetupUtils setup = CommHelpers.Setup(notices);
            ScreenSendInfo info = new ScreenSendInfo { ScreenInfo = Screen("127.0.0.22") };
            Assert.False(setup.OnSendScreenParameters(info, 0));
            Assert.False(setup.OnSendMutilScreenXserParameters(info));

            Assert.Equal(2, notices.Count(notice => notice.Contains("please read the parameters back")));
            Assert.Equal(2, Log().Count(line => line.StartsWith("net_login(")));
            Assert.Equal(2, Log().Count(line => line.StartsWith("net_logout(")));
        }

        /// <summary>
        /// Check output type on a controller that refuses the program's login ends failed, without a later
        /// success that hands the dialog the output style the screen had.
        /// </summary>
        [Fact]
        public void CheckOutputTypeOfAControllerThatRefusesTheLoginEndsFailed()
        {
            List<string> notices = new List<string>();
            ScreenSendInfo info = new ScreenSendInfo { ScreenInfo = Screen("127.0.0.36") };
            LeshowSecondCommand.NetCommSecondGeneration.change_password(System.Text.Encoding.ASCII.GetBytes("127.0.0.36"), 5005, "admin", "", "another password", 0);
            Assert.False(CommHelpers.Setup(notices).OnCheckOutputType(info));
            Assert.Equal("0  failed!", notices.Last());
            Assert.DoesNotContain(notices, notice => notice.Contains("successed"));
        }

        /// <summary>
        /// Check the screen state reads back what Turn on/off and Time for switch set on the controller.
        /// </summary>
        [Fact]
        public void TheScreenStateShowsTheSwitchAndTimingThatWereSet()
        {
            GroupSetupUtils setup = CommHelpers.Setup(new List<string>());
            ScreenSendInfo info = new ScreenSendInfo { ScreenInfo = Screen("127.0.0.14") };
            Assert.True(setup.OnParametersReadback(ref info));
            IntPtr times = LeshowSecondCommand.NetCommSecondGeneration.create_turnonoff();
            LeshowSecondCommand.NetCommSecondGeneration.add_turnonoff(times, 1, "07:00:00");
            LeshowSecondCommand.NetCommSecondGeneration.add_turnonoff(times, 0, "09:30:00");
            Assert.True(setup.OnScreenSwitch(info, "", "", times));
            Assert.True(setup.OnScreenTurnOnOff(info, 1));
            Assert.True(setup.OnQueryControllerStatus(info, out ScreenParameter state, out IList<string> modes));

            using (QueryControllerStatusForm form = new QueryControllerStatusForm(info.ScreenInfo) { ContrStatus = state, ContrStatusStr = modes })
            {
                form.Config(2);
                string[] lines = DialogHelpers.Field<ListBox>(form, "listBox").Items.Cast<string>().ToArray();
                Assert.EndsWith(": turn on", lines[0]);
                Assert.Contains("turn on 07:00:00", lines);
                Assert.Contains("turn off 09:30:00", lines);
            }
        }

        /// <summary>
        /// Send To USB, as the main form's worker runs it, writes the package into onbonbx inside the chosen
        /// folder (a drive name off Windows has no trailing separator).
        /// </summary>
        [Fact]
        public void SendToUsbWritesThePackageInsideTheChosenFolder()
        {
            string usb = Path.Combine(dir, "usb");
            Directory.CreateDirectory(usb);
            ScreenNode screen = Screen("127.0.0.5");
            using (USBForm form = new USBForm())
            {
                ComboBox drives = DialogHelpers.Field<ComboBox>(form, "comboBox_Usb");
                drives.Items.Add(new USBDriveInfo { Name = usb, FreeSpace = 1024 });
                drives.SelectedIndex = 0;
                DialogHelpers.Field<RadioButton>(form, "udiskRadioBtn").Checked = true;
                typeof(USBForm).GetMethod("btn_Save_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                BackgroundWorker job = new BackgroundWorker { WorkerReportsProgress = true };
                job.DoWork += (DoWorkEventHandler)Delegate.CreateDelegate(typeof(DoWorkEventHandler), GobalData.MainForm, "OnDoWorkAnimate");
                bool done = false;
                job.RunWorkerCompleted += delegate { done = true; };
                job.RunWorkerAsync(new object[] { LedCommThreadType.SaveToUSB, screen, form });
                for (int i = 0; i < 600 && !done; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
            }

            Assert.False(Directory.Exists(usb + "onbonbx"));
            Assert.True(File.Exists(Path.Combine(usb, "onbonbx", "usboption.ini")));
            Assert.Single(Directory.GetFiles(Path.Combine(usb, "onbonbx", "lists")));
            Assert.True(File.Exists(Path.Combine(usb, "onbonbx", "programs", "program_0", "program_0.xml")));
        }

        /// <summary>
        /// A group job (Group > adjust brightness) goes to the screens picked in the screen picker; closing its
        /// window gives the window under it back.
        /// </summary>
        [Fact]
        public void AGroupJobReachesThePickedScreensAndItsWindowGivesTheOwnerBack()
        {
            GroupNode group = new GroupNode();
            RootGroupNode root = new RootGroupNode();
            root.AddChildNode(group);
            foreach (string ip in new[] { "127.0.0.7", "127.0.0.8" })
            {
                ScreenNode screen = Screen(ip);
                screen.Parent = group;
                group.Children.Add(screen);
            }
            ScreenForm picker = new ScreenForm(new ObservableCollection<AbstractTreeNode> { root });
            // the group's tick goes to its two screens
            DialogHelpers.Field<TreeView>(picker, "screenTreeView").Nodes[0].Checked = true;
            typeof(ScreenForm).GetMethod("OnOK", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(picker, new object[] { null, EventArgs.Empty });
            picker.Dispose();

            ScreenNode current = GobalData.MainForm.ScreenNode;
            GobalData.MainForm.ScreenNode = picker.Screens[0];
            try
            {
                using (Form owner = new Form())
                using (GroupSendForm form = new GroupSendForm())
                {
                    owner.Show();
                    form.Config(picker.Screens, LedCommThreadType.Brightness);
                    form.SendValue = 100;
                    DialogHelpers.OnModal(() => form.ShowDialog(owner), open =>
                    {
                        if (open != form) return;
                        typeof(GroupSendForm).GetMethod("OnSend", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                        for (int i = 0; i < 200 && Log().Count(line => line.StartsWith("set_screen_brightness_dwhand(")) < 2; i++)
                        {
                            Application.DoEvents();
                            Thread.Sleep(50);
                        }
                        form.Close();
                    });
                    Assert.True(owner.Enabled);
                }
            }
            finally
            {
                GobalData.MainForm.ScreenNode = current;
            }
            Assert.Equal(2, Log().Count(line => line.StartsWith("set_screen_brightness_dwhand(") && line.EndsWith(", 100)")));
        }

        /// <summary>
        /// Group brightness in English: Send again sends the screen whose row says its send failed once
        /// more, and gives the window's buttons back when it is done (at once when no row failed); a row
        /// that asks for screen parameters gets its own Send back during a send.
        /// </summary>
        [Fact]
        public void GroupSendAgainResendsTheFailedScreen()
        {
            // the screens ticked in the screen picker
            List<ScreenNode> screens = new List<ScreenNode> { Screen("127.0.0.21"), Screen("127.0.0.22") };
            screens.ForEach(screen => screen.IsSend = true);
            ScreenNode current = GobalData.MainForm.ScreenNode;
            GobalData.MainForm.ScreenNode = screens[0];
            try
            {
                using (GroupSendForm form = new GroupSendForm())
                {
                    IntPtr window = form.Handle;
                    form.Config(screens, LedCommThreadType.Brightness);
                    form.SendValue = 100;
                    XPTable.Models.Table table = DialogHelpers.Field<XPTable.Models.Table>(form, "groupProgramTable");
                    ToolStripButton send = DialogHelpers.Field<ToolStripButton>(form, "sendToolStripBtn");
                    Func<int, bool> sent = count =>
                    {
                        Func<bool> done = () => Log().Count(line => line.StartsWith("set_screen_brightness_dwhand(")) == count && send.Enabled
                            && table.TableModel.Rows.All(row => (int)row.Cells[4].Data == 100);
                        for (int i = 0; i < 200 && !done(); i++)
                        {
                            Application.DoEvents();
                            Thread.Sleep(50);
                        }
                        return done();
                    };
                    typeof(GroupSendForm).GetMethod("OnSend", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                    Assert.True(sent(2));

                    // no row failed: nothing is sent again, and the buttons come back
                    typeof(GroupSendForm).GetMethod("OnAgainSend", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                    Assert.True(sent(2));

                    typeof(GroupSendForm).GetMethod("OnResetTable", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { 0, 0, "Adjust brightness failed!", null });
                    typeof(GroupSendForm).GetMethod("OnAgainSend", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                    Assert.True(sent(3));

                    // during a send, a row that asks for screen parameters gets its own Send back at once
                    typeof(GroupSendForm).GetMethod("OnResetButtonEnable", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { false });
                    typeof(GroupSendForm).GetMethod("OnResetTable", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { 1, 0, "Please setting screen!", null });
                    Assert.True(table.TableModel.Rows[1].Cells[6].Enabled);
                }
            }
            finally
            {
                GobalData.MainForm.ScreenNode = current;
            }
            Assert.Equal(3, Log().Count(line => line.StartsWith("set_screen_brightness_dwhand(") && line.EndsWith(", 100)")));
        }

        /// <summary>
        /// Group send program with one screen whose only program is unticked: Send leaves that screen
        /// out, and neither Send again nor the row's own Send sends it, while the other screen, which
        /// the controller refused, is sent again.
        /// </summary>
        [Fact]
        public void GroupProgramSendAgainLeavesOutAScreenWithoutATickedProgram()
        {
            List<ScreenNode> screens = new List<ScreenNode> { Screen("127.0.0.24"), Screen("127.0.0.25") };
            screens.ForEach(screen => screen.IsSend = true);
            ((ProgramInfoNode)screens[0].Children[0]).Obj.is_checked = 0;
            // the main window's tree nodes of the two screens, as the screen picker hands them on
            TreeNode group = new TreeView().Nodes.Add("Group-1");
            List<TreeNode> nodes = screens.Select(screen =>
            {
                TreeNode node = group.Nodes.Add(screen.Obj.name);
                node.Tag = screen;
                foreach (AbstractTreeNode program in screen.Children)
                {
                    TreeNode programTN = node.Nodes.Add(program.Name);
                    programTN.Tag = program;
                    program.Children.ToList().ForEach(area => programTN.Nodes.Add(area.Name).Tag = area);
                }
                return node;
            }).ToList();
            ScreenNode current = GobalData.MainForm.ScreenNode;
            GobalData.MainForm.ScreenNode = screens[1];
            try
            {
                using (GroupSendForm form = new GroupSendForm())
                {
                    IntPtr window = form.Handle;
                    form.Config(screens, LedCommThreadType.PlayProgram);
                    form.ScreenTreeNodes = nodes;
                    ToolStripButton send = DialogHelpers.Field<ToolStripButton>(form, "sendToolStripBtn");
                    Action<string> run = method =>
                    {
                        typeof(GroupSendForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                        for (int i = 0; i < 200 && !send.Enabled; i++)
                        {
                            Application.DoEvents();
                            Thread.Sleep(50);
                        }
                        Assert.True(send.Enabled);
                    };
                    run("OnSend");
                    run("OnAgainSend");
                    XPTable.Models.Table table = DialogHelpers.Field<XPTable.Models.Table>(form, "groupProgramTable");
                    typeof(DataGridView).GetMethod("OnCellMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table, new object[] { new DataGridViewCellMouseEventArgs(6, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
                    Assert.True(send.Enabled);
                }
            }
            finally
            {
                GobalData.MainForm.ScreenNode = current;
            }
            Assert.DoesNotContain(Log(), line => line.Contains("127.0.0.24"));
            // the other screen's program went to the controller's check twice, by Send and by Send again
            Assert.Equal(2, Log().Count(line => line.StartsWith("check_screen_info_dwhand(")));
        }

        /// <summary>
        /// A row's own Send button in the group brightness window hands on the automatic settings as the
        /// window's Send does: without BX-VMF (BRI_Auto 10) the controller gets "0x823", not "0x8000".
        /// </summary>
        [Fact]
        public void AGroupRowsOwnSendKeepsTheAutomaticBrightnessWithoutVmf()
        {
            ScreenNode screen = Screen("127.0.0.9");
            using (GroupSendForm form = new GroupSendForm())
            {
                // the window's handle, as on the shown window: the jobs' notices then reach its table on this thread
                IntPtr window = form.Handle;
                form.Config(new List<ScreenNode> { screen }, LedCommThreadType.Brightness);
                form.ThreadTypeMode = 2;
                form.ThreadTypeData = new byte[64];
                form.VMF = new XSer.XSer_YQ.srt_MfcBrightness { BRI_Auto = 10 };
                typeof(GroupSendForm).GetMethod("OnSingleSend", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { screen });
            }
            Assert.EndsWith(", \"0x823\")", Log().Single(line => line.StartsWith("set_screen_auto_brightness_dwhand(")));
        }

        /// <summary>
        /// After three group jobs set the group-send window up, one click on a row's own Send turns the
        /// screen on once; the send runs beside the window, which gives its buttons back when it ends.
        /// </summary>
        [Fact]
        public void AGroupRowsOwnSendRunsOnceAfterThreeGroupJobs()
        {
            ScreenNode screen = Screen("127.0.0.9");
            ScreenNode current = GobalData.MainForm.ScreenNode;
            GobalData.MainForm.ScreenNode = screen;
            try
            {
                using (GroupSendForm form = new GroupSendForm())
                {
                    IntPtr window = form.Handle;
                    form.ThreadTypeMode = 1;
                    for (int job = 0; job < 3; job++)
                    {
                        form.Config(new List<ScreenNode> { screen }, LedCommThreadType.ScreenTurnOff);
                    }
                    XPTable.Models.Table table = DialogHelpers.Field<XPTable.Models.Table>(form, "groupProgramTable");
                    ToolStripButton send = DialogHelpers.Field<ToolStripButton>(form, "sendToolStripBtn");
                    typeof(DataGridView).GetMethod("OnCellMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table, new object[] { new DataGridViewCellMouseEventArgs(6, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
                    Assert.False(send.Enabled);
                    for (int i = 0; i < 200 && !send.Enabled; i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(50);
                    }
                    Assert.True(send.Enabled);
                }
            }
            finally
            {
                GobalData.MainForm.ScreenNode = current;
            }
            Assert.Single(Log(), line => line.StartsWith("set_screen_turnonoff_dwhand("));
        }

        /// <summary>Firmware maintenance's Group Setup: a row's own Send updates the firmware as the window's Send does.</summary>
        [Fact]
        public void AGroupRowsOwnSendUpdatesTheFirmware()
        {
            ScreenSendInfo info = new ScreenSendInfo { ScreenInfo = Screen("127.0.0.17") };
            Assert.True(CommHelpers.Setup(new List<string>()).OnParametersReadback(ref info));
            string file = Firmware();
            Assert.True(GobalData.OnReadRELFileHeader2(file, out GobalData.YB_Firmware_Rel_Header header));
            using (GroupSendForm form = new GroupSendForm())
            {
                IntPtr window = form.Handle;
                form.Config(new List<ScreenNode> { info.ScreenInfo }, LedCommThreadType.UpdateApp);
                form.UAI = new UpdateAppInfo { Aimpath = "/emmc/onbonbx/update/", FirmwareFile = file, FirmwareMd5file = file, FirmwareRelHeadedr = header };
                typeof(GroupSendForm).GetMethod("OnSingleSend", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { info.ScreenInfo });
            }
            Assert.Contains(Log(), line => line.StartsWith("update_firmware_dwhand("));
        }

        /// <summary>The status bar's "Group(G) / Log" shows the group-send window of the last group job again.</summary>
        [Fact]
        public void TheGroupLogLabelShowsTheGroupSendWindowAgain()
        {
            GroupSendForm last = GobalData.MainForm.GroupForm;
            using (GroupSendForm form = new GroupSendForm())
            {
                GobalData.MainForm.GroupForm = form;
                try
                {
                    bool shown = false;
                    DialogHelpers.OnModal(() => GobalData.MainForm.groupSendStatusLabel.PerformClick(), open =>
                    {
                        shown = open == form;
                        open.Close();
                    });
                    Assert.True(shown);
                }
                finally
                {
                    GobalData.MainForm.GroupForm = last;
                }
            }
        }

        /// <summary>
        /// Multi Screen Sync Display with a half-hour zone chosen (UTC+05:30): Settings keeps the half hour,
        /// so the controller is set to Asia/Kolkata (the whole hour alone gave Etc/GMT-5); UTC+06:30 sets
        /// Asia/Rangoon.
        /// </summary>
        [Theory]
        [InlineData(5, "Asia/Kolkata")]
        [InlineData(6, "Asia/Rangoon")]
        public void TheSyncDisplaysHalfHourTimezoneIsSetOnTheController(int hours, string zone)
        {
            double timezone = GobalData.AppSoftConfigInfo.Timezone;
            ScreenSendInfo info = new ScreenSendInfo { ScreenInfo = Screen("127.0.0.9") };
            try
            {
                using (CommView.MultiScreenSyncDisplaySetForm form = new CommView.MultiScreenSyncDisplaySetForm())
                {
                    form.Config(info.ScreenInfo, true);
                    ComboBox zones = DialogHelpers.Field<ComboBox>(form, "timezoneCmb");
                    zones.SelectedItem = zones.Items.Cast<TimeZoneInfo>().First(item => item.BaseUtcOffset == new TimeSpan(hours, 30, 0));
                    typeof(CommView.MultiScreenSyncDisplaySetForm).GetMethod("OnSetting", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                }
                Assert.True(CommHelpers.Setup(new List<string>()).OnSetTimeZone(info));
            }
            finally
            {
                GobalData.AppSoftConfigInfo.Timezone = timezone;
            }
            Assert.Contains(Log(), line => line.StartsWith("set_screen_timezone_dwhand(") && line.Contains(", \"" + zone + "\", "));
        }

        /// <summary>
        /// Firmware maintenance's Update with a firmware file (.bxf): the controller then reports the file's
        /// firmware and FPGA versions, which the job compares with the file's header.
        /// </summary>
        [Fact]
        public void AFirmwareUpdateEndsWithTheFilesVersionOnTheController()
        {
            ScreenSendInfo info = new ScreenSendInfo { ScreenInfo = Screen("127.0.0.15") };
            GroupSetupUtils setup = CommHelpers.Setup(new List<string>());
            Assert.True(setup.OnParametersReadback(ref info));
            string file = Firmware();
            Assert.True(GobalData.OnReadRELFileHeader2(file, out GobalData.YB_Firmware_Rel_Header header));
            Assert.True(setup.OnUpdateApp(info, file, file, "/emmc/onbonbx/update/", header));
        }

        /// <summary>
        /// Group Set IP lists the controllers the search found, numbered from 001 however often the list is
        /// loaded (each load numbered on from the rows of the list it replaced).
        /// </summary>
        [Fact]
        public void GroupSetIPNumbersTheFoundControllersFromOneOnEveryLoad()
        {
            ScreenSendInfo info = new ScreenSendInfo { ScreenInfo = Screen("127.0.0.16") };
            Assert.True(CommHelpers.Setup(new List<string>()).OnParametersReadback(ref info));
            List<string> cards = GobalData.MainForm.BroadCastList.Keys.ToList();
            GobalData.cmdUtils.OnSearchClientModeAndBoardListSecond();
            try
            {
                using (GroupSetIPConfigForm form = new GroupSetIPConfigForm())
                {
                    form.OnConfig(GobalData.MainForm.BroadCastList, info.ScreenInfo);
                    form.OnConfig(GobalData.MainForm.BroadCastList, info.ScreenInfo);
                    XPTable.Models.Table table = DialogHelpers.Field<XPTable.Models.Table>(form, "tableBoard");
                    Assert.Equal("001", table.TableModel.Rows[0].Cells[1].Text);
                }
            }
            finally
            {
                // the controllers the search found leave the main form's list, as the other tests' do
                foreach (string card in GobalData.MainForm.BroadCastList.Keys.Except(cards))
                {
                    GobalData.MainForm.BroadCastList.TryRemove(card, out object found);
                }
            }
        }

        /// <summary>
        /// Group Set IP's batch addresses for many cards run on one by one from the start address, into the
        /// next subnet only past .254: from 10.9.8.200 the 29th card gets 10.9.8.228 and the 56th 10.9.9.2.
        /// </summary>
        [Fact]
        public void GroupSetIPGivesTheCardsConsecutiveAddressesFromTheStartAddress()
        {
            using (GroupSetIPConfigForm form = new GroupSetIPConfigForm())
            {
                XPTable.Models.Table table = DialogHelpers.Field<XPTable.Models.Table>(form, "tableBoard");
                table.TableModel = new XPTable.Models.TableModel(Enumerable.Range(0, 60).Select(i =>
                {
                    XPTable.Models.Row row = new XPTable.Models.Row();
                    row.Cells.AddRange(Enumerable.Range(0, 20).Select(c => new XPTable.Models.Cell("")).ToArray());
                    return row;
                }).ToArray());
                typeof(GroupSetIPConfigForm).GetField("isBatch", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, true);
                DialogHelpers.Field<IPAddressTextBox>(form, "staticIPAddressTextBox").Text = "10.9.8.200";
                typeof(GroupSetIPConfigForm).GetMethod("OnApplyIPBtnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });

                Assert.Equal("10.9.8.201", table.TableModel.Rows[1].Cells[3].Text);
                Assert.Equal("10.9.8.228", table.TableModel.Rows[28].Cells[3].Text);
                Assert.Equal("10.9.8.254", table.TableModel.Rows[54].Cells[3].Text);
                Assert.Equal("10.9.9.2", table.TableModel.Rows[55].Cells[3].Text);
            }
        }

        /// <summary>
        /// Setup > Wifi Config for a controller the search found that no project screen holds: AP WiFi's
        /// Check asks the controller at the address the search reported.
        /// </summary>
        [Fact]
        public void WifiConfigChecksTheAPOfAFoundControllerAtItsAddress()
        {
            ScreenSendInfo info = new ScreenSendInfo { ScreenInfo = Screen("127.0.0.17") };
            Assert.True(CommHelpers.Setup(new List<string>()).OnParametersReadback(ref info));
            List<string> cards = GobalData.MainForm.BroadCastList.Keys.ToList();
            GobalData.cmdUtils.OnSearchClientModeAndBoardListSecond();
            try
            {
                using (WIFIView.WIFIForm form = new WIFIView.WIFIForm { ScreenKey = "" })
                {
                    GobalData.MainForm.ScreenNode = info.ScreenInfo;
                    form.Config(new System.Collections.Concurrent.ConcurrentDictionary<string, object>(GobalData.MainForm.BroadCastList.Where(card => card.Key == info.ScreenInfo.Obj.seq_id)), 0, true);
                    form.Show();
                    DialogHelpers.Field<TabControl>(form, "tabControl1").SelectedIndex = 1;
                    DialogHelpers.Field<Button>(form, "apStatusCheckBtn").PerformClick();
                    for (int i = 0; i < 200 && DialogHelpers.Field<BackgroundWorker>(form, "bgWorker").IsBusy; i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(50);
                    }
                }
            }
            finally
            {
                foreach (string card in GobalData.MainForm.BroadCastList.Keys.Except(cards))
                {
                    GobalData.MainForm.BroadCastList.TryRemove(card, out object found);
                }
            }
            Assert.Contains(Log(), line => line.StartsWith("get_ap_wifi_status(\"127.0.0.17\""));
        }

        /// <summary>
        /// Wifi Config's server mode on the cloud server: ticking Custom before the port was ever edited
        /// unlocks the custom server (the cloud choice locked) and keeps the port the box shows.
        /// </summary>
        [Fact]
        public void WifiConfigCustomServerKeepsThePortShown()
        {
            using (WIFIView.WIFIForm form = new WIFIView.WIFIForm())
            {
                DialogHelpers.Field<CheckGroupBox>(form, "serverConfigCheckGroupBox").Checked = true;
                DialogHelpers.Field<RadioButton>(form, "webServerRadioBtn").Checked = true;
                DialogHelpers.Field<CheckBox>(form, "checkBoxCustom").Checked = true;
                Assert.False(DialogHelpers.Field<RadioButton>(form, "chinaRadioButton").Enabled);
                Assert.Equal(GobalData.AppSoftConfigInfo.WebSecondServerPort, DialogHelpers.Field<NumericUpDown>(form, "serverPortNumeric").Value);
            }
        }

        /// <summary>
        /// A wind speed area read over USB 232 (the Sensor panel's address USB 1/232 or USB 2/232) is sent
        /// with the flag of the port chosen.
        /// </summary>
        [Fact]
        public void AWindSpeedAreaOnAUsb232PortIsSentWithThatPortsFlag()
        {
            GroupSetupUtils setup = CommHelpers.Setup(new List<string>());
            ScreenSendInfo info = new ScreenSendInfo { ScreenInfo = Screen("127.0.0.42") };
            ProgramInfoNode program = (ProgramInfoNode)info.ScreenInfo.Children[0];
            foreach (string port in new[] { "USB 1/232", "USB 2/232" })
            {
                program.AddChildNode(new SensorNode(new SensorType { name = port, y = 32, w = 64, h = 32, font = "Arial", font_size = 12, physicalType = 7, sensorAddrType = port }) { Parent = program });
            }
            Assert.True(setup.OnParametersReadback(ref info));
            Assert.True(setup.OnPlayProgram(info, new LedNetPropertyInfo { propertyVal = "emmc" }));

            string[] sensors = Log().Where(line => line.StartsWith("add_sensor(")).ToArray();
            Assert.Contains("\"0x2002\"", sensors[0]);
            Assert.Contains("\"0x2102\"", sensors[1]);
        }
    }
}
