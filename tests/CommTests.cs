using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Alrerel.Xml;
using ControllerStandIn;
using LedshowYQ.BrireLix;
using LedshowYQ.ftp;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using Xunit;

namespace LedshowYQ.Tests
{
    /// <summary>
    /// LedshowYQ's controller jobs, run as the main form runs them, against the controller stand-in
    /// (stubs/ControllerStandIn) on loopback, reached through the LedNetServerLib stand-in, and against
    /// a local FTP server (Debian's pyftpdlib). LEDSHOW_BROADCAST_IP points the search at this machine.
    /// </summary>
    public class CommTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "comm-tests-" + Guid.NewGuid().ToString("N"));
        private readonly List<string> notices = new List<string>();
        private readonly BackgroundWorker worker;
        private string card = "";

        public CommTests()
        {
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("LEDSHOW_BROADCAST_IP", "127.0.0.1");
            worker = CommHelpers.UseMainFormWorker();
        }

        public void Dispose()
        {
            GobalData.MainForm.bgWorker = worker;
            GobalData.MainForm.BroadCastList.TryRemove(card, out object found);
            Directory.Delete(dir, true);
        }

        /// <summary>A first-generation screen at 127.0.0.1 with a fixed address, as the screen dialog stores one.</summary>
        private static ScreenSendInfo Screen()
        {
            ScreenType screen = new ScreenType
            {
                unique_identifier = Guid.NewGuid().ToString("N"),
                ip = "127.0.0.1",
                tcp_port = 5005,
                ip_mode = (int)IPType.STATIC_IP,
                network_mode = (int)ConnectType.CONNECT_UDP,
                potocol_version = 1,
                user = "guest",
                pwd = "guest",
                w = 128,
                h = 64,
            };
            return new ScreenSendInfo { ScreenInfo = new ScreenNode(screen) };
        }

        [Fact]
        public void SearchFindsTheControllerAndReadsItsIdSizeAndAddress()
        {
            using (Controller controller = new Controller(IPAddress.Loopback) { ScreenWidth = 256, ScreenHeight = 96 })
            {
                controller.Pid = Enumerable.Range(0xA0, 16).Select(b => (byte)b).ToArray();
                string pid = card = UtiltsHelper.ToHexString(controller.Pid);

                Assert.Equal(1, GobalData.cmdUtils.OnSearchClientModeAndBoardList());
                // the main form takes the found cards from its message queue
                for (int i = 0; i < 100 && !GobalData.MainForm.BroadCastList.ContainsKey(pid); i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                // the send job makes the screen from the one card found
                ScreenNode screen = UtiltsHelper.CmdScreenNode(GobalData.MainForm.BroadCastList[pid]);

                Assert.Equal(pid, screen.Obj.seq_id);
                Assert.Equal(256, screen.Obj.w);
                Assert.Equal(96, screen.Obj.h);
                Assert.Equal("127.0.0.1", screen.Obj.ip);
            }
        }

        /// <summary>
        /// The binding dialog lists the card the search found, and binding a screen to it gives the screen
        /// the card's id and address.
        /// </summary>
        [Fact]
        public void BindingAScreenToTheFoundControllerGivesItTheControllersIdAndAddress()
        {
            using (Controller controller = new Controller(IPAddress.Loopback) { ScreenWidth = 128, ScreenHeight = 64, ControllerType = 344 })
            {
                controller.Pid = Enumerable.Range(0xB0, 16).Select(b => (byte)b).ToArray();
                string pid = card = UtiltsHelper.ToHexString(controller.Pid);
                Assert.Equal(1, GobalData.cmdUtils.OnSearchClientModeAndBoardList());
                for (int i = 0; i < 100 && !GobalData.MainForm.BroadCastList.ContainsKey(pid); i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                ScreenNode screen = Screen().ScreenInfo;
                screen.Obj.device_type = 344;
                System.Collections.ObjectModel.ObservableCollection<AbstractTreeNode> screens = new System.Collections.ObjectModel.ObservableCollection<AbstractTreeNode>();
                // the bind saves the screens it was handed as the start project: here into a file of the test's own
                string startUp = GobalData.StartUpXmlPath;
                GobalData.StartUpXmlPath = Path.GetTempFileName();
                try
                {
                    using (LedshowYQ.GlobalView.BindingForm form = new LedshowYQ.GlobalView.BindingForm())
                    {
                        form.Config(ref screens, new List<object> { GobalData.MainForm.BroadCastList[pid] }, screen, true);
                        // Enter's bind, after its confirmation
                        Assert.True((bool)typeof(LedshowYQ.GlobalView.BindingForm).GetMethod("Binding", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                            .Invoke(form, new object[] { screen }));
                    }
                }
                finally
                {
                    GobalData.StartUpXmlPath = startUp;
                }

                Assert.Equal(pid, screen.Obj.seq_id);
                Assert.Equal("127.0.0.1", screen.Obj.ip);
                Assert.Equal(1, screen.Obj.is_binding);
            }
        }

        [Fact]
        public void BrightnessIsSentAndTheControllersAnswerRead()
        {
            using (Controller controller = new Controller(IPAddress.Loopback))
            {
                byte[] levels = new byte[96];
                levels[0] = 7;
                levels[1] = 9;

                Assert.True(CommHelpers.Setup(notices).OnAdjustBrightness(Screen(), 0, levels, new XSer.XSer_YQ.srt_MfcBrightness()));

                Assert.Equal("0,7,9", controller.Brightness);
                Assert.StartsWith("UserLogin", controller.Received[0]);
                Assert.Equal("100 " + GobalData.allcatalog.GetString("Adjust brightness success!"), notices.Last());
            }
        }

        /// <summary>Manual brightness ends its session on the controller, as the other commands do.</summary>
        [Fact]
        public void AdjustBrightnessLogsOutOfTheController()
        {
            using (Controller controller = new Controller(IPAddress.Loopback))
            {
                Assert.True(CommHelpers.Setup(notices).OnAdjustBrightness(Screen(), 0, new byte[96], new XSer.XSer_YQ.srt_MfcBrightness()));

                Assert.StartsWith("UserLogout", controller.Received.Last());
            }
        }

        /// <summary>Sending a bulletin ends its session on the controller once the bulletins are enabled again.</summary>
        [Fact]
        public void SendBulletinLogsOutOfTheController()
        {
            using (Controller controller = new Controller(IPAddress.Loopback))
            {
                ScreenSendInfo info = Screen();
                info.ScreenInfo.Bulletins = new RootBulletin();
                info.ScreenInfo.Bulletins.Items.Add(new BulletinType { is_checked = 1, name = "Notice", content = "Hello", font = "Microsoft YaHei", font_color = "#FFFFFF", bg_color = "#000000" });
                Assert.True(CommHelpers.Setup(notices).OnSendBulletin(info));

                Assert.StartsWith("Bulletin_Enable", controller.Received[controller.Received.Count - 2]);
                Assert.StartsWith("UserLogout", controller.Received.Last());
            }
        }

        /// <summary>Locking the screen ends its session on the controller once the lock is done.</summary>
        [Fact]
        public void LockScreenLogsOutOfTheController()
        {
            using (Controller controller = new Controller(IPAddress.Loopback))
            {
                Assert.True(CommHelpers.Setup(notices).OnLock(Screen(), 1));

                Assert.StartsWith("Conf_LockScreen", controller.Received[controller.Received.Count - 2]);
                Assert.StartsWith("UserLogout", controller.Received.Last());
            }
        }

        /// <summary>Locking the current program ends its session on the controller once the lock is done.</summary>
        [Fact]
        public void LockProgramLogsOutOfTheController()
        {
            using (Controller controller = new Controller(IPAddress.Loopback))
            {
                Assert.True(CommHelpers.Setup(notices).OnLockUnLockProgram(Screen(), 1, 0));

                Assert.StartsWith("Program_Lock", controller.Received[controller.Received.Count - 2]);
                Assert.StartsWith("UserLogout", controller.Received.Last());
            }
        }

        /// <summary>
        /// Reset screen parameters: the controller's ping answer names its model, and the device list's output rule gives
        /// the boot size, which is the screen's.
        /// </summary>
        [Fact]
        public void ResetScreenParametersSendsTheScreensSizeToTheController()
        {
            int reset = GobalData.DEFULT_APP_RESET;
            GobalData.DEFULT_APP_RESET = 0;
            try
            {
                using (Controller controller = new Controller(IPAddress.Loopback) { ControllerType = 344 })
                {
                    ScreenSendInfo info = Screen();
                    info.ScreenInfo.Obj.device_type = 344;

                    Assert.True(CommHelpers.Setup(notices).OnResetScreenParameters(info));

                    Assert.Contains(controller.Received, line => line.StartsWith("Conf_SetBootPara") && line.Contains(" screen=128x64 "));
                    Assert.Equal("100 " + GobalData.allcatalog.GetString("Set the screen parameters") + GobalData.allcatalog.GetString(" successed!"), notices.Last());
                }
            }
            finally
            {
                GobalData.DEFULT_APP_RESET = reset;
            }
        }

        /// <summary>
        /// Controller IP Configuration to another fixed address: once the controller has restarted there,
        /// the screen's address (which the next send connects to) is the new one, as is its FTP address.
        /// </summary>
        [Fact]
        public void AFixedAddressSetOnTheControllerBecomesTheScreensAddress()
        {
            int reset = GobalData.DEFULT_APP_RESET;
            GobalData.DEFULT_APP_RESET = 0;
            try
            {
                using (Controller controller = new Controller(IPAddress.Loopback))
                {
                    card = UtiltsHelper.ToHexString(controller.Pid);
                    ScreenSendInfo info = Screen();
                    DateTime restarted;

                    Assert.True(CommHelpers.Setup(notices).OnForceSetIPAddress(ref info, (int)IPModel.IPModelType.STATIC, "127.0.0.9", "255.255.255.0", "127.0.0.1",
                        0, 0, "", 0, "", 21, "", "", "", "", out restarted));

                    Assert.Equal(IPAddress.Parse("127.0.0.9"), controller.Ip);
                    Assert.Equal("127.0.0.9", info.ScreenInfo.Obj.ip);
                    Assert.Equal("127.0.0.9", info.ScreenInfo.Obj.ftp_ip);
                }
            }
            finally
            {
                GobalData.DEFULT_APP_RESET = reset;
            }
        }

        [Fact]
        public void WithoutAControllerTheFailedConnectionIsReported()
        {
            GroupSetupUtils setup = CommHelpers.Setup(notices);

            Assert.False(setup.OnAdjustBrightness(Screen(), 0, new byte[96], new XSer.XSer_YQ.srt_MfcBrightness()));

            Assert.Equal(GobalData.allcatalog.GetString("TCP connection control card failed!"), setup.ErrorMeg);
            Assert.Equal("0 " + setup.ErrorMeg, notices.Last());
        }

        [Fact]
        public void ProgramUploadsSendsTheScreensFilesToTheFtpServer()
        {
            string root = Path.Combine(dir, "ftp");
            int port = FreePort();
            using (Process server = FtpServer(root, port))
            {
                try
                {
                    string background = Path.Combine(dir, "background.png");
                    using (Bitmap bitmap = new Bitmap(16, 8))
                    {
                        bitmap.SetPixel(3, 2, Color.Red);
                        bitmap.Save(background, ImageFormat.Png);
                    }
                    ScreenNode screen = Screen().ScreenInfo;
                    screen.Obj.ftp_ip = "127.0.0.1";
                    screen.Obj.ftp_port = port;
                    screen.Obj.bg_pic = background;
                    ProgramUploads upload = new ProgramUploads
                    {
                        ScreenNode = screen,
                        WorkSpace = new LedNetPropertyInfo { propertyVal = "emmc" },
                        CreateTask = 0,
                    };

                    Assert.True(upload.Execute());
                    Assert.True(upload.FTPComm.OnUpload(GobalData.UploadCount));
                    upload.FTPComm.Disconnect();

                    long size;
                    string md5 = FormPublicMethod.OnGetMD5HashFromFile(background, out size);
                    string uploaded = Assert.Single(Directory.GetFiles(Path.Combine(root, "emmc"), md5 + ".png", SearchOption.AllDirectories));
                    Assert.Equal(File.ReadAllBytes(background), File.ReadAllBytes(uploaded));
                    Assert.EndsWith(Path.Combine("share", md5 + ".png"), uploaded);
                    Assert.Equal("/share/" + md5 + ".png", screen.Obj.bg_pic);
                }
                finally
                {
                    server.Kill();
                }
            }
        }

        /// <summary>
        /// With synchronous display on, a program of 12 hours fills the day in two slots, so two
        /// copies of it go up; the database area of each holds the table's header once: one header
        /// cell per column and one header row.
        /// </summary>
        [Fact]
        public void SynchronousDisplayUploadsEachCopyOfAProgramWithItsTableHeaderOnce()
        {
            string root = Path.Combine(dir, "ftp");
            int port = FreePort();
            bool synchronous = GobalData.AppSoftConfigInfo.SynchronousDisplay;
            using (Process server = FtpServer(root, port))
            {
                try
                {
                    GobalData.AppSoftConfigInfo.SynchronousDisplay = true;
                    ScreenNode screen = Screen().ScreenInfo;
                    screen.Obj.ftp_ip = "127.0.0.1";
                    screen.Obj.ftp_port = port;
                    ProgramInfoNode program = GobalData.xmlHelper.OnInsertProgram(ref screen, GobalData.xmlHelper.OnCreateProgram(screen.Obj, 0));
                    program.Obj.play_second = 12 * 3600;
                    DatabaseUnitType unit = new DatabaseUnitType { column_count = 3, row_count = 2, row_to_column = "false", display_effects_name = "" };
                    unit.Items.Add(new DbSpecifyCellType { header_size = 16, content = "item" });
                    DatabaseType table = new DatabaseType { name = "Database-1", w = 128, h = 64 };
                    table.db_unit.Add(unit);
                    program.AddChildNode(new DatabaseNode(table) { Parent = program });
                    ProgramUploads upload = new ProgramUploads
                    {
                        ScreenNode = screen,
                        WorkSpace = new LedNetPropertyInfo { propertyVal = "emmc" },
                        CreateTask = 0,
                    };

                    Assert.True(upload.Execute());
                    Assert.True(upload.FTPComm.OnUpload(GobalData.UploadCount));
                    upload.FTPComm.Disconnect();

                    string[] copies = Directory.GetFiles(Path.Combine(root, "emmc", "onbonbx", "programs"), "*.xml", SearchOption.AllDirectories);
                    Assert.Equal(2, copies.Length);
                    foreach (string copy in copies)
                    {
                        string xml = File.ReadAllText(copy);
                        Assert.Equal(3, xml.Split(new[] { "<specify_cell" }, StringSplitOptions.None).Length - 1);
                        Assert.Equal(1, xml.Split(new[] { "<specify_row" }, StringSplitOptions.None).Length - 1);
                    }
                }
                finally
                {
                    GobalData.AppSoftConfigInfo.SynchronousDisplay = synchronous;
                    server.Kill();
                }
            }
        }

        /// <summary>
        /// The send job for a new first-generation screen (DHCP, LAN, 128x64) at the controller stand-in's address (the
        /// screen's model), whose program the areas fill, to pyftpdlib, after Set parameters; its result and what the
        /// controller received in the send.
        /// </summary>
        private bool OnSendNewScreen(Action<ProgramInfoNode> areas, out List<string> received, bool insert = false)
        {
            int port = FreePort();
            using (Controller controller = new Controller(IPAddress.Loopback) { ControllerType = 344 })
            using (Process server = FtpServer(Path.Combine(dir, "ftp"), port))
            {
                try
                {
                    ScreenNode screen = new ScreenNode(new ScreenType { name = "Screen-1", ip = "127.0.0.1", tcp_port = 5005, ftp_ip = "127.0.0.1", ftp_port = port, user = "guest", pwd = "guest", w = 128, h = 64, device_type = 344, potocol_version = 1, unique_identifier = Guid.NewGuid().ToString("N") });
                    areas(GobalData.xmlHelper.OnInsertProgram(ref screen, GobalData.xmlHelper.OnCreateProgram(screen.Obj, 0)));
                    // as the README's walk-through: Set parameters gives the controller (256x128 at start) the screen's size
                    Assert.True(CommHelpers.Setup(notices).OnSendScreenParameters(new ScreenSendInfo { ScreenInfo = screen }, 0));
                    int before = controller.Received.Count;
                    ScreenSendInfo info = new ScreenSendInfo { ScreenInfo = screen };
                    LedNetPropertyInfo disk = new LedNetPropertyInfo { propertyVal = "emmc" };
                    bool sent = insert ? CommHelpers.Setup(notices).OnPlayInsertProgram(info, disk, 1, 0) : CommHelpers.Setup(notices).OnPlayProgram(info, disk);
                    received = controller.Received.Skip(before).ToList();
                    return sent;
                }
                finally
                {
                    server.Kill();
                }
            }
        }

        /// <summary>The controller's folder on the FTP server where the send puts the program's files.</summary>
        private string Share => Path.Combine(dir, "ftp", "emmc", "onbonbx", "share");

        [Fact]
        public void TheSendJobPutsTheProgramOfANewScreenOnTheControllersFtpServer()
        {
            Assert.True(OnSendNewScreen(program =>
            {
                PictureType picture = new PictureType { name = "Picture-1", w = 64, h = 32, window_type = 1 };
                foreach (Color color in new[] { Color.Red, Color.Blue })
                {
                    string file = Path.Combine(dir, color.Name + ".png");
                    using (Bitmap bitmap = new Bitmap(64, 32))
                    {
                        bitmap.SetPixel(0, 0, color);
                        bitmap.Save(file, ImageFormat.Png);
                    }
                    picture.Items.Add(new PictureUnitType { file_path = file, display_effects = 3, stay_time = 5 });
                }
                program.AddChildNode(new PictureNode(picture) { Parent = program });
                // a subtitle with a new text item, whose page the renderer draws into a picture at send
                string text = Path.Combine(dir, "rtxt_1.rtxt");
                File.WriteAllText(text, "");
                PictureType subtitle = new PictureType { name = "Subtitle-1", w = 128, h = 32, window_type = 3 };
                subtitle.Items.Add(new PictureUnitType { file_path = text, file_type = 100, display_effects = 46 });
                program.AddChildNode(new PictureNode(subtitle) { Parent = program });
                // a subtitle holding a .txs file (its panel's Open), whose page the renderer draws at send
                string txs = Path.Combine(dir, "news.txs");
                File.WriteAllText(txs, "news");
                PictureType news = new PictureType { name = "Subtitle-2", y = 32, w = 128, h = 32, window_type = 3 };
                news.Items.Add(new PictureUnitType { file_path = txs, display_effects = 3, stay_time = 5 });
                program.AddChildNode(new PictureNode(news) { Parent = program });
            }, out List<string> received));

            Assert.Contains(received, line => line.StartsWith("Program_Playlist hand="));
            Assert.Single(Directory.GetFiles(Path.Combine(dir, "ftp", "emmc", "onbonbx", "programs"), "*.xml", SearchOption.AllDirectories));
            Assert.Equal(3, Directory.GetFiles(Share, "*.png").Length);
            Assert.Single(Directory.GetFiles(Share, "*.bmp"));
            Assert.Equal("100 " + GobalData.allcatalog.GetString("Play emmc files successfully!") + "\r\n", notices.Last());
        }

        /// <summary>A send that fails after the controller's screen was locked and its program stopped (here: a program with no areas
        /// gives no playlist) unlocks the screen and resumes the program before it logs out.</summary>
        [Fact]
        public void AFailedSendUnlocksTheControllersScreenBeforeLoggingOut()
        {
            Assert.False(OnSendNewScreen(program => { }, out List<string> received));

            int logout = received.FindIndex(line => line.StartsWith("UserLogout"));
            Assert.InRange(received.FindIndex(line => line.StartsWith("Conf_LockScreen") && line.EndsWith("mode=0")), 0, logout - 1);
            Assert.InRange(received.FindIndex(line => line.StartsWith("Program_Resume")), 0, logout - 1);
        }

        /// <summary>Insert Program: a send that fails after the controller's screen was locked (a program with no areas) unlocks the
        /// screen and resumes the program before it logs out.</summary>
        [Fact]
        public void AFailedInsertedProgramUnlocksTheControllersScreenBeforeLoggingOut()
        {
            Assert.False(OnSendNewScreen(program => { }, out List<string> received, true));

            int logout = received.FindLastIndex(line => line.StartsWith("UserLogout"));
            Assert.InRange(received.FindLastIndex(line => line.StartsWith("Conf_LockScreen") && line.EndsWith("mode=0")), 0, logout - 1);
            Assert.InRange(received.FindLastIndex(line => line.StartsWith("Program_Resume")), 0, logout - 1);
        }

        /// <summary>The renderer saves a time area's picture and dot matrix, which the send puts on the server beside the program.</summary>
        [Fact]
        public void TheSendJobPutsATimeAreasPictureAndMatrixOnTheControllersFtpServer()
        {
            Assert.True(OnSendNewScreen(program =>
            {
                string white = "#FFFFFFFF";
                TimeType time = new TimeType { name = "Time-1", w = 64, h = 32, window_type = 0, font = "Arial", font_size = 12, bg_color = "#00000000", fixed_text = "", fixed_text_color = white, ymd_color = white, week_color = white, time_color = white, time_enable = 1 };
                program.AddChildNode(new TimeNode(time) { Parent = program });
            }, out _));

            Assert.Single(Directory.GetFiles(Share, "*.png"));
            Assert.Single(Directory.GetFiles(Share, "*.matrix"));
            Assert.Equal("100 " + GobalData.allcatalog.GetString("Play emmc files successfully!") + "\r\n", notices.Last());
        }

        /// <summary>A weather area (as Add Weather makes one, Beijing) is sent as the page the renderer draws of it.</summary>
        [Fact]
        public void TheSendJobPutsAWeatherAreasPageOnTheControllersFtpServer()
        {
            using (new WeatherServerFixture())
            {
                Assert.True(OnSendNewScreen(program =>
                {
                    PictureType weather = new PictureType { name = "Weather-1", w = 120, h = 48, window_type = 5, area_id = "WX4FBXXFKE4F", data_source = "中国", display_mode = "1", display_style = "1", font = "Arial", font_size = 12, font_color = "#FFFFFFFF", icon_w = 24, city_enable = 1, weather_enable = 1, temperature_enable = 1 };
                    weather.Items.Add(new PictureUnitType { file_path = Path.Combine(dir, "weather.bmp"), display_speed = 1, stay_time = 1 });
                    program.AddChildNode(new PictureNode(weather) { Parent = program });
                }, out _));
            }

            Assert.Single(Directory.GetFiles(Share, "*.png"));
            Assert.Equal("100 " + GobalData.allcatalog.GetString("Play emmc files successfully!") + "\r\n", notices.Last());
        }

        /// <summary>A weather area's PM2.5 box (kept in dressing_index_enable) puts the city's PM2.5 on its page.</summary>
        [Fact]
        public void AWeatherPagesPm25LineIsTheCitysPm25()
        {
            PictureType weather = new PictureType { area_id = "WX4FBXXFKE4F", data_source = "中国", font = "Arial", font_size = 12, dressing_index_enable = 1 };
            using (new WeatherServerFixture())
            {
                Assert.Equal("18\n", typeof(UtiltsHelper).GetMethod("OnGetDisplayWeather", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, new object[] { weather, 5.0, null, null }));
            }
        }

        /// <summary>An audio file kept only in the project's resource folder (its path stored relative) goes up with the program.</summary>
        [Fact]
        public void TheSendJobPutsAnAudioFileOfTheResourceFolderOnTheControllersFtpServer()
        {
            string name = Guid.NewGuid().ToString("N") + ".mp3";
            string file = (GobalData.ProjectPath + GobalData.projectResourcePath + name).Replace('\\', '/');
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllBytes(file, new byte[] { 0xFF, 0xFB, 0x90, 0x00 });
            try
            {
                Assert.True(OnSendNewScreen(program =>
                {
                    PictureType picture = new PictureType { name = "Picture-1", w = 64, h = 32, window_type = 1 };
                    string png = Path.Combine(dir, "red.png");
                    using (Bitmap bitmap = new Bitmap(64, 32))
                    {
                        bitmap.Save(png, ImageFormat.Png);
                    }
                    picture.Items.Add(new PictureUnitType { file_path = png, display_effects = 3, stay_time = 5 });
                    program.AddChildNode(new PictureNode(picture) { Parent = program });
                    AudioType audio = new AudioType { name = "Audio-1" };
                    audio.audio_unit.Add(new AudioUnitType { file_path = name });
                    program.AddChildNode(new AudioNode(audio) { Parent = program });
                }, out _));
            }
            finally
            {
                File.Delete(file);
            }

            Assert.Single(Directory.GetFiles(Share, "*.mp3"));
        }

        /// <summary>
        /// Wifi Config's Connect with a fixed Wi-Fi address: the controller joins the network with the
        /// Wi-Fi gateway entered, not the gateway of its wired address.
        /// </summary>
        [Fact]
        public void AFixedWifiAddressJoinsWithTheWifiGateway()
        {
            using (Controller controller = new Controller(IPAddress.Loopback))
            {
                ScreenSendInfo info = Screen();
                ScreenType screen = info.ScreenInfo.Obj;
                screen.seq_id = UtiltsHelper.ToHexString(controller.Pid);
                screen.ssid = "office";
                screen.psk = "12345678";
                screen.wifi_mode = (int)WIFIType.P2P;
                screen.wifi_ip = "192.168.5.20";
                screen.wifi_submark = "255.255.255.0";
                screen.wifi_gateway = "192.168.5.1";
                screen.gateway = "127.0.0.1";

                CommHelpers.Setup(notices).OnConnectWifi(ref info, 1, screen.wifi_ip, screen.wifi_submark, screen.wifi_gateway, 0, 0, "", 0, "", 21, "");

                Assert.Contains(controller.Received, line => line.StartsWith("Wifi_ConnectNetwork") && line.Contains(" gw=192.168.5.1"));
            }
        }

        /// <summary>Switching a first-generation controller to play from its flash sends the switch to flash.</summary>
        [Fact]
        public void SwitchingToFlashSendsTheSwitchToTheController()
        {
            using (Controller controller = new Controller(IPAddress.Loopback))
            {
                Assert.True(CommHelpers.Setup(notices).OnCommSystemInitialize(Screen(), LedNetStorageMedia.Flash));

                Assert.Contains(controller.Received, line => line.StartsWith("Conf_SystemInitialize") && line.Contains(" storageMedia=0"));
            }
        }

        /// <summary>pyftpdlib on loopback at port, serving root with the program's FTP account.</summary>
        private static Process FtpServer(string root, int port)
        {
            Directory.CreateDirectory(root);
            Process server = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                "-m pyftpdlib -i 127.0.0.1 -p " + port + " -w -d " + root + " -u " + GobalData.FtpUser + " -P " + GobalData.FtpPwd) { UseShellExecute = false, RedirectStandardError = true });
            WaitForPort(port);
            return server;
        }

        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static void WaitForPort(int port)
        {
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                    {
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Firmware update refused by the version rules (a controller below the main version to a firmware past it, one
        /// above it back to it or below): the job shows the rule and ends failed, logged out.
        /// </summary>
        [Theory]
        [InlineData("16070101", "16090101")]
        [InlineData("16090101", "16070101")]
        public void AFirmwareUpdateTheVersionRulesRefuseEndsFailed(string controllerVersion, string fileVersion)
        {
            using (Controller controller = new Controller(IPAddress.Loopback) { FirmwareVersion = controllerVersion })
            {
                string file = Path.Combine(dir, "firmware.rel");
                File.WriteAllText(file, "");
                GobalData.YB_Firmware_Rel_Header header = new GobalData.YB_Firmware_Rel_Header { FirmwareVersion = fileVersion };

                Assert.False(CommHelpers.Setup(notices).OnUpdateApp(Screen(), file, file, "/emmc/onbonbx/update/", header));
                Assert.Contains("V16080101", notices.Last());
                Assert.StartsWith("UserLogout", controller.Received.Last());
            }
        }

        /// <summary>
        /// A send whose program size cannot be read (a picture that another program holds open for itself) ends with its
        /// failure shown and the controller logged out, in the program send as in Insert Program.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ASendWithoutTheProgramSizeShowsItsFailureAndLogsOut(bool insert)
        {
            string file = Path.Combine(dir, "held.png");
            using (Bitmap bitmap = new Bitmap(64, 32))
            {
                bitmap.Save(file, ImageFormat.Png);
            }
            using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                Assert.False(OnSendNewScreen(program =>
                {
                    PictureType picture = new PictureType { name = "Picture-1", w = 64, h = 32, window_type = 1 };
                    picture.Items.Add(new PictureUnitType { file_path = file, display_effects = 3, stay_time = 5 });
                    program.AddChildNode(new PictureNode(picture) { Parent = program });
                }, out List<string> received, insert));

                Assert.StartsWith("UserLogout", received.Last());
                Assert.Equal("0 " + GobalData.allcatalog.GetString("File send failed!") + "\r\n", notices.Last());
            }
        }
    }
}
