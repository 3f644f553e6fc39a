using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using Alrerel.Xml;
using LedshowYQ2018;
using LedshowYQ2018.BrireLix;
using LedshowYQ2018.Model;
using LedshowYQ2018.Utils;
using Xunit;

namespace LedshowYQ2018.Tests
{
    /// <summary>
    /// LedshowYQ2018's start and its one job: the device list it unpacks from settings, and the
    /// dynamic areas of the screen named on the command line, sent to the controller (the
    /// LeshowSecondCommand stand-in, whose log the test reads) as the timer of MainForm sends them.
    /// </summary>
    public class LedshowYQ2018Tests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ledshow2018-" + Guid.NewGuid().ToString("N"));
        private readonly string log;
        private readonly string oldLog = Environment.GetEnvironmentVariable("LEDSHOW_STUB_LOG");

        public LedshowYQ2018Tests()
        {
            Directory.CreateDirectory(dir);
            log = Path.Combine(dir, "controller.log");
            Environment.SetEnvironmentVariable("LEDSHOW_STUB_LOG", log);
            GobalData.ProjectPath = dir;
            GobalData.projectPath = "\\Dynamic\\demo\\";
            GobalData.SendSN = null;
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("LEDSHOW_STUB_LOG", oldLog);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void TheShippedDeviceListIsUnpackedAndSplitByProtocol()
        {
            // the file LedshowYQ2018 ships (the test folder's settings\ may hold LedshowYQ's list of the same name)
            GobalData.gdata_yb_appsoft_settings_path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "LedshowYQ2018", "settings");
            GobalData.YB_FmMain_Set_Settings_Folder_Path();

            Assert.Equal("1", GobalData.DeviceLists.GetAttribute("protocol_ver"));
            Assert.Equal("2", GobalData.DeviceListsSecond.GetAttribute("protocol_ver"));
            XmlElement device = new XmlHelper().OnGetXmlForDeviceType(8280);
            Assert.Equal("DEVICE-8280", device["device_name"].InnerText);
            Assert.Null(new XmlHelper().OnGetXmlForDeviceType(4242));
            // the unpacked copy is removed once read
            Assert.False(File.Exists(Path.Combine(dir, "device_list.xml")));
        }

        /// <summary>
        /// A program folder whose settings lack the packed device list: the start's folder step ends with
        /// the missing file, for the start's error message, instead of retrying it every 2 seconds for ever.
        /// </summary>
        [Fact]
        public void WithoutTheDeviceListTheFolderStepEndsWithItsError()
        {
            string settings = GobalData.gdata_yb_appsoft_settings_path;
            try
            {
                GobalData.gdata_yb_appsoft_settings_path = dir;
                System.Threading.Tasks.Task step = System.Threading.Tasks.Task.Run(() => GobalData.InitProjectFolderPath());
                Assert.Equal(0, System.Threading.Tasks.Task.WaitAny(new[] { step }, 10000));
                Assert.IsType<FileNotFoundException>(step.Exception.InnerException);
            }
            finally
            {
                GobalData.gdata_yb_appsoft_settings_path = settings;
            }
        }

        private static ScreenNode Screen(string seqId, string ip, string textFile)
        {
            var screen = new ScreenNode(new ScreenType { name = "Screen-" + seqId, seq_id = seqId, ip = ip, device_type = 8280, w = 128, h = 64 });
            var program = new ProgramInfoNode();
            var info = (ProgramInfo)program.DataType;
            info.path = "\\program_list\\" + seqId + ".xml";
            info.is_checked = 1;
            info.week_enable = "0";
            var dynamic = new DynamicType { name = "dynamic", x = 0, y = 0, w = 128, h = 32, run_mode = "0", update_frequency = "10", relative_program = "" };
            dynamic.Items.Add(new DynamicUnitType { file_path = textFile, unit_type = "1", gif_flag = "0", display_effects = 3, display_speed = 5, stay_time = 9, font = "Arial", font_size = 12, font_color = "0xffff0000", bg_color = "0xff000000" });
            var area = new DynamicNode(dynamic);
            program.AddChildNode(area);
            area.Parent = program;
            screen.Children.Add(program);
            program.Parent = screen;
            return screen;
        }

        [Fact]
        public void TheScreenNamedAtStartHasItsDynamicAreaSentToItsController()
        {
            string text = Path.Combine(dir, "news.txt");
            File.WriteAllText(text, "news");
            Directory.CreateDirectory(Path.Combine(dir, "Dynamic", "demo"));
            var root = new RootGroupNode();
            var group = new GroupNode(new GroupType { name = "Group-1" });
            root.Children.Add(group);
            group.Parent = root;
            foreach (var screen in new[] { Screen("A0", "127.0.0.2", text), Screen("A1", "127.0.0.1", text) })
            {
                group.Children.Add(screen);
                screen.Parent = group;
            }
            new XmlHelper().OnSave(new ObservableCollection<AbstractTreeNode> { root });

            GobalData.OnInitXml("a1");
            Assert.Equal(typeof(ScreenNode), GobalData.SendSN.GetType());
            Assert.Equal("Screen-A1", GobalData.SendSN.Name);

            var info = new ScreenSendInfo { ScreenInfo = GobalData.SendSN, ThreadType = LedCommThreadType.PlayProgram };
            Assert.True(new GroupSetupUtils { ScreenSendInfo = info }.Execute());

            string sent = File.ReadAllLines(log).Single(l => l.StartsWith("update_dynamic_unit("));
            Assert.Contains("\"127.0.0.1\", 80, \"guest\"", sent);
            Assert.Contains("dynamic_unit(1, 50, 5, 9, \\\"" + text + "\\\"", sent);
            Assert.Contains("cancel_send_program(", File.ReadAllText(log));
        }

        /// <summary>
        /// The program started as a user starts it, with "1;demo;A1" in a copy of its folder: it sends
        /// screen A1 of the shipped demo project every second, the timeout given, not at its config's
        /// UDP.TIMEOUT (5 s).
        /// </summary>
        [Fact]
        public void TheProgramSendsAtTheTimeoutGivenOnItsCommandLine()
        {
            string bin = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "LedshowYQ2018", "bin", "Debug");
            foreach (string file in Directory.GetFiles(bin, "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(dir, file.Substring(bin.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            var sends = new List<DateTime>();
            using (Process program = Process.Start(new ProcessStartInfo("mono", "LedshowYQ2018.exe \"1;demo;A1\"") { WorkingDirectory = dir, UseShellExecute = false }))
            {
                try
                {
                    for (int i = 0; i < 200 && sends.Count < 3; i++)
                    {
                        Thread.Sleep(100);
                        int count = File.Exists(log) ? File.ReadAllLines(log).Count(l => l.StartsWith("update_dynamic_unit(")) : 0;
                        while (sends.Count < count)
                        {
                            sends.Add(DateTime.Now);
                        }
                    }
                }
                finally
                {
                    program.Kill();
                    program.WaitForExit();
                }
            }
            Assert.Equal(3, sends.Count);
            Assert.InRange((sends[2] - sends[0]).TotalSeconds, 1, 4);
        }

        /// <summary>
        /// A child removed from a database cell, row or condition display node (which take children)
        /// takes its own data out of the unit; the node keeps its own.
        /// </summary>
        [Fact]
        public void AChildRemovedFromADatabaseCellRowOrConditionTakesItsOwnDataOut()
        {
            foreach (AbstractTreeNode owner in new AbstractTreeNode[] { new DatabaseCellNode(), new DatabaseRowNode(), new DatabaseConditionDisplayNode() })
            {
                var unit = new DatabaseUnitType();
                var child = new DatabaseColumnNode { Parent = owner };
                owner.Parent = new DatabaseUnitNode(unit);
                unit.Items.AddRange(new[] { owner.DataType, child.DataType });
                owner.Children.Add(child);
                owner.RemoveChildNode(child);
                Assert.Empty(owner.Children);
                Assert.Equal(new[] { owner.DataType }, unit.Items);
            }
        }

        /// <summary>
        /// A backward search from a node with children gives the node before it, not one of its
        /// children, which follow it (tree A, B(B1, B2(B2a))).
        /// </summary>
        [Fact]
        public void SearchingBackwardsFromANodeWithChildrenGivesTheNodeBeforeIt()
        {
            var tree = new System.Windows.Forms.TreeView();
            System.Windows.Forms.TreeNode b = new System.Windows.Forms.TreeNode("B", new[] { new System.Windows.Forms.TreeNode("B1"), new System.Windows.Forms.TreeNode("B2", new[] { new System.Windows.Forms.TreeNode("B2a") }) });
            tree.Nodes.AddRange(new[] { new System.Windows.Forms.TreeNode("A"), b });
            string found = null;
            Assert.True(new FindTreeNode(tree).FindPrevNode(b, n => { found = n.Text; return true; }));
            Assert.Equal("A", found);
            Assert.True(new FindTreeNode(tree).FindPrevNode(b.Nodes[1], n => { found = n.Text; return true; }));
            Assert.Equal("B1", found);
        }

        [Fact]
        public void WithoutAProjectFileThereIsNoScreenToSend()
        {
            GobalData.OnInitXml("A1");
            Assert.Null(GobalData.SendSN);
            Assert.False(new GroupSetupUtils { ScreenSendInfo = new ScreenSendInfo { ThreadType = LedCommThreadType.PlayProgram } }.Execute());
        }
    }
}
