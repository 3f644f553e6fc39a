using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using Alrerel.Xml;
using LedshowYQ.CommView;
using LedshowYQ.FontView;
using LedshowYQ.Language;
using LedshowYQ.Model;
using LedshowYQ.UserView;
using LeshowSecondCommand;
using Xunit;
using static LedshowYQ.Tests.DialogHelpers;

namespace LedshowYQ.Tests
{
    /// <summary>
    /// LedshowYQ's dialogs as the main form opens them: the user manager and the login, the work mode dialog
    /// against the second-generation controller stand-in, the font manager.
    /// </summary>
    public class DialogsTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dialogs-tests-" + Guid.NewGuid().ToString("N"));

        public DialogsTests()
        {
            Directory.CreateDirectory(dir);
            ProgramStart.MainWindow();
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void LoginAcceptsTheUserTheManagerWroteAndAfterAWrongPasswordStaysOpenForAnotherTry()
        {
            string userFile = Path.Combine(dir, "usrinfo.ini");
            string userName = null;
            using (UserMangerForm manager = new UserMangerForm(null, Path.Combine(dir, "ConfigSettings.xml"), userFile))
            {
                manager.Show();
                OnModal(() => Field<Button>(manager, "btn_Add").PerformClick(), open =>
                {
                    if (open is AddUserForm add)
                    {
                        userName = add.UserName;
                        Field<TextBox>(add, "passwordTextBox").Text = "secret1";
                        Field<TextBox>(add, "repeatPasswordTextBox").Text = "secret1";
                        Field<Button>(add, "enterBtn").PerformClick();
                    }
                });
            }
            string[] lines = File.ReadAllLines(userFile);
            Assert.Single(lines);
            Assert.StartsWith(userName + ",", lines[0]);
            Assert.DoesNotContain("secret1", lines[0]);

            using (LoginForm login = new LoginForm(userFile))
            {
                DialogResult result = DialogResult.None;
                OnModal(() => result = login.ShowDialog(), open =>
                {
                    if (open != login)
                    {
                        return;
                    }
                    Field<TextBox>(login, "txtBox_User").Text = userName;
                    Field<TextBox>(login, "txtBox_Pwd").Text = "secret1";
                    Field<Button>(login, "btn_Enter").PerformClick();
                });
                Assert.Equal(DialogResult.OK, result);
            }

            using (LoginForm login = new LoginForm(userFile))
            {
                DialogResult result = DialogResult.None;
                int messages = 0;
                OnModal(() => result = login.ShowDialog(), open =>
                {
                    if (open.GetType().Name == "MessageBoxForm")
                    {
                        messages++;
                        open.Close();
                        return;
                    }
                    Field<TextBox>(login, "txtBox_User").Text = userName;
                    Field<TextBox>(login, "txtBox_Pwd").Text = "secret2";
                    Field<Button>(login, "btn_Enter").PerformClick();
                    // the error box answered, the dialog stays open for another try (made two messages
                    // later, when the dialog's loop has looked whether it closes)
                    Field<TextBox>(login, "txtBox_Pwd").Text = "secret1";
                    login.BeginInvoke((Action)(() => login.BeginInvoke((Action)Field<Button>(login, "btn_Enter").PerformClick)));
                });
                Assert.Equal(1, messages);
                Assert.Equal(DialogResult.OK, result);
            }
        }

        /// <summary>
        /// A second-generation screen at 127.0.0.1: the dialog logs in to the controller stand-in and sets
        /// the mode ticked (CVBS, code 1), which the controller then reports back.
        /// </summary>
        [Fact]
        public void WorkModeDialogSetsTheChosenModeOnTheController()
        {
            ScreenType st = new ScreenType
            {
                unique_identifier = Guid.NewGuid().ToString("N"),
                name = "work mode",
                ip = "127.0.0.3",
                barcode = "",
                seq_id = "",
                device_type = 9304,
                potocol_version = 2,
                network_mode = 0,
                work_mode = "",
            };
            using (WorkModeForm form = new WorkModeForm(new ScreenNode(st)))
            {
                form.Show();
                Field<RadioButton>(form, "cvbsRadioBtn").Checked = true;
                Field<Button>(form, "settingBtn").PerformClick();
                for (int i = 0; i < 200 && !form.Enabled; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                Assert.True(form.Enabled);
            }

            IntPtr handle = NetCommSecondGeneration.net_login(Encoding.ASCII.GetBytes("127.0.0.3"), (ushort)GobalData.AppSoftConfigInfo.SecondTCP, GobalData.AppSoftConfigInfo.SecondLoginUser, GobalData.AppSoftConfigInfo.SecondLoginPwd, 0);
            Assert.NotEqual(IntPtr.Zero, handle);
            int mode = -1;
            Assert.Equal(0, NetCommSecondGeneration.get_screen_player_mode_dwhand(handle, ref mode));
            NetCommSecondGeneration.net_logout(handle);
            Assert.Equal(1, mode);
        }

        /// <summary>
        /// The audio manager's Down moves the file in the screen's playlist, which is what is saved and
        /// sent, as in the grid; deleting the only file left empties both and marks the project unsaved.
        /// </summary>
        [Fact]
        public void AudioManagerMovesAndDeletesTheFilesOfThePlaylistItself()
        {
            ScreenNode screen = new ScreenNode(new ScreenType { unique_identifier = Guid.NewGuid().ToString("N"), name = "audio" });
            screen.Audios = new RootAudio();
            screen.Audios.Items.Add(new AudioManageType { file_path = "first.mp3" });
            screen.Audios.Items.Add(new AudioManageType { file_path = "second.mp3" });
            using (AudioManageForm form = new AudioManageForm())
            {
                form.Config(screen);
                form.Show();
                DataGridView grid = Field<DataGridView>(form, "audioDataGridView");
                ToolStripButton down = Field<ToolStripButton>(form, "toolStpBtnDown"), delete = Field<ToolStripButton>(form, "toolStpBtnDelete");

                grid.CurrentCell = grid.Rows[0].Cells[0];
                down.PerformClick();
                Assert.Equal(new[] { "second.mp3", "first.mp3" }, grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[0].Value));
                Assert.Equal(new[] { "second.mp3", "first.mp3" }, screen.Audios.Items.Select(audio => audio.file_path));

                grid.CurrentCell = grid.Rows[0].Cells[0];
                delete.PerformClick();
                grid.CurrentCell = grid.Rows[0].Cells[0];
                GobalData.MainForm.programSaved = true;
                delete.PerformClick();
                Assert.Equal(0, grid.Rows.Count);
                Assert.Empty(screen.Audios.Items);
                Assert.False(GobalData.MainForm.programSaved);
            }
        }

        /// <summary>
        /// A stored schedule with all four periods on, its timing turned on: Setup can be used; moving
        /// the second period's start to 05:00, inside the first period that runs from 22:00 past
        /// midnight to 06:00, is refused with one message.
        /// </summary>
        [Fact]
        public void ScreenTimingTurnedOnWithAllFourPeriodsCanBeSetUpAndRefusesAnOverlapAfterMidnight()
        {
            ScreenType st = new ScreenType
            {
                unique_identifier = Guid.NewGuid().ToString("N"),
                name = "timing",
                display_enable = "0",
                display_enable_time_1 = "1", display_starttime_1 = "22:00:00", display_endtime_1 = "06:00:00",
                display_enable_time_2 = "1", display_starttime_2 = "07:00:00", display_endtime_2 = "08:00:00",
                display_enable_time_3 = "1", display_starttime_3 = "09:00:00", display_endtime_3 = "10:00:00",
                display_enable_time_4 = "1", display_starttime_4 = "11:00:00", display_endtime_4 = "12:00:00",
            };
            using (ScreenDisplayForm form = new ScreenDisplayForm(new ScreenNode(st)))
            {
                form.Show();
                Field<LedshowYQ.UtilsView.CheckGroupBox>(form, "checkGroupBox").Checked = true;
                Assert.True(Field<Button>(form, "setupBtn").Enabled);

                int messages = 0;
                OnModal(() => Field<DateTimePicker>(form, "timeStart2DateTimePicker").Value = DateTime.Today.AddHours(5), open =>
                {
                    if (open.GetType().Name == "MessageBoxForm")
                    {
                        messages++;
                        open.Close();
                    }
                });
                Assert.Equal(1, messages);
            }
        }

        /// <summary>
        /// A second-generation command is stamped: the stamp is signed with the private key of the
        /// communication certificate (tests/data/dialogs/sign.lscert) and sent with the certificate's
        /// fingerprint; a wrong certificate password signs nothing.
        /// </summary>
        [Fact]
        public void TheStampIsSignedWithTheCommunicationCertificate()
        {
            string cert = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "data", "dialogs", "sign.lscert");
            FormPublicMethod.OnSign("dialogs-sign", "stamp-1234", cert, "ledshow", out string fingerprint, out string sign);
            X509Certificate2 x509 = new X509Certificate2(cert, "ledshow");
            string hash = x509.GetCertHashString();
            Assert.Equal(string.Join(":", Enumerable.Range(0, hash.Length / 2).Select(i => hash.Substring(2 * i, 2))), fingerprint);
            Assert.True(x509.GetRSAPublicKey().VerifyData(Encoding.Default.GetBytes("stamp-1234"), Convert.FromBase64String(sign), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));

            FormPublicMethod.OnSign("dialogs-sign", "stamp-1234", cert, "wrong", out fingerprint, out sign);
            Assert.Equal("", sign);
        }

        /// <summary>
        /// The system font folder (%windir%\Fonts) holds the two fonts the test writes; the font list the
        /// program reads at start is what the font manager offers to install. Without %windir% that is this
        /// machine's fonts, a font collection (WenQuanYi Zen Hei's) under the name of the face it installs.
        /// </summary>
        [Fact]
        public void FontManagerListsTheSystemFonts()
        {
            string windir = Path.Combine(dir, "windows");
            Directory.CreateDirectory(windir + @"\Fonts");
            OnWriteFont(windir + @"\Fonts\arial.ttf", "Dialogs Test Sans");
            OnWriteFont(windir + @"\Fonts\georgia.ttf", "Dialogs Test Serif");
            string oldWindir = Environment.GetEnvironmentVariable("windir");
            IList<SystemFontsInfo> fonts = GobalData.SystemFont;
            Environment.SetEnvironmentVariable("windir", windir);
            try
            {
                FormPublicMethod.OnGetSystemFontName();
            }
            finally
            {
                Environment.SetEnvironmentVariable("windir", oldWindir);
            }

            using (FontManagerForm form = new FontManagerForm())
            {
                form.Config(new ScreenNode(new ScreenType { name = "fonts", fonts = "" }));
                CheckedListBox list = Field<CheckedListBox>(form, "addFontCheckedListBox");
                Assert.Equal(new[] { "Dialogs Test Sans", "Dialogs Test Serif" },
                    list.Items.Cast<SystemFontsInfo>().Select(f => f.SysFont.FamilyName).OrderBy(n => n).ToArray());
                Assert.All(list.Items.Cast<SystemFontsInfo>(), f => Assert.EndsWith(".ttf", f.SysFont.FontFilePath));
            }
            SystemFontsInfo zenHei = FormPublicMethod.OnGetSystemFontName().Single(f => f.SysFont.FontFilePath.EndsWith("wqy-zenhei.ttc"));
            Assert.Equal("WenQuanYi Zen Hei", zenHei.ToString());
            // the program's font list again (the test's fonts go with its folder)
            GobalData.SystemFont = fonts;
        }

        /// <summary>
        /// A TrueType font of this machine (fontconfig's fonts) under a new name: its name table is
        /// replaced by one naming family and style Regular (Macintosh and Windows records).
        /// </summary>
        private static void OnWriteFont(string path, string family)
        {
            byte[] font = Directory.GetFiles("/usr/share/fonts", "*.ttf", SearchOption.AllDirectories).OrderBy(f => f)
                .Select(File.ReadAllBytes).First(b => b[0] == 0 && b[1] == 1 && b[2] == 0 && b[3] == 0);
            string[][] names = { new[] { "1", family }, new[] { "2", "Regular" }, new[] { "4", family } };
            List<byte> records = new List<byte>();
            List<byte> strings = new List<byte>();
            foreach (bool windows in new[] { false, true })
            {
                foreach (string[] name in names)
                {
                    byte[] text = windows ? Encoding.BigEndianUnicode.GetBytes(name[1]) : Encoding.ASCII.GetBytes(name[1]);
                    foreach (int value in new[] { windows ? 3 : 1, windows ? 1 : 0, windows ? 0x409 : 0, int.Parse(name[0]), text.Length, strings.Count })
                    {
                        records.Add((byte)(value >> 8));
                        records.Add((byte)value);
                    }
                    strings.AddRange(text);
                }
            }
            int count = records.Count / 12;
            List<byte> table = new List<byte> { 0, 0, (byte)(count >> 8), (byte)count, (byte)((6 + records.Count) >> 8), (byte)(6 + records.Count) };
            table.AddRange(records);
            table.AddRange(strings);

            List<byte> file = new List<byte>(font);
            while (file.Count % 4 != 0)
            {
                file.Add(0);
            }
            int offset = file.Count;
            file.AddRange(table);
            int tables = (font[4] << 8) | font[5];
            for (int i = 0; i < tables; i++)
            {
                int entry = 12 + 16 * i;
                if (Encoding.ASCII.GetString(font, entry, 4) == "name")
                {
                    foreach (int[] field in new[] { new[] { entry + 8, offset }, new[] { entry + 12, table.Count } })
                    {
                        for (int b = 0; b < 4; b++)
                        {
                            file[field[0] + b] = (byte)(field[1] >> (24 - 8 * b));
                        }
                    }
                }
            }
            File.WriteAllBytes(path, file.ToArray());
        }

        /// <summary>
        /// Options opened and confirmed with Enter keeps the saved "send null weather" setting (on): its
        /// hidden check box is filled from the setting before Enter writes it back.
        /// </summary>
        [Fact]
        public void OptionsKeepTheSavedSendNullWeatherSetting()
        {
            bool saved = GobalData.AppSoftConfigInfo.WeatherNoneIsSend;
            GobalData.AppSoftConfigInfo.WeatherNoneIsSend = true;
            try
            {
                using (LedshowYQ.GlobalView.OptionsForm form = new LedshowYQ.GlobalView.OptionsForm())
                {
                    OnModal(() => form.ShowDialog(), open =>
                    {
                        Field<Button>(open, "sureBtn").PerformClick();
                        open.Close();
                    });
                }
                Assert.True(GobalData.AppSoftConfigInfo.WeatherNoneIsSend);
            }
            finally
            {
                GobalData.AppSoftConfigInfo.WeatherNoneIsSend = saved;
            }
        }

        /// <summary>
        /// The simple and the professional video convert dialogs: Start converts the chosen video to the
        /// target named, gives the button back at 100 % and keeps the finished file on closing.
        /// </summary>
        [Fact]
        public void VideoConvertDialogsConvertTheChosenVideo()
        {
            string source = Path.Combine(dir, "clip.avi");
            File.WriteAllBytes(source, new byte[] { 1, 2, 3 });
            foreach (Form form in new Form[] { new SimpleVideoConvertForm(), new VideoConvertForm() })
            {
                string target = Path.Combine(dir, form.Name + ".mp4");
                form.Show();
                Field<TextBox>(form, "tb_video_filepath").Text = source;
                Field<TextBox>(form, "tb_video_covert_filepath").Text = target;
                Button start = Field<Button>(form, "btn_start_convert");
                start.PerformClick();
                for (int i = 0; i < 40 && !start.Enabled; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                form.Close();
                Assert.True(start.Enabled);
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(target));
            }
        }

        /// <summary>
        /// Check DB opens on a MySQL connection at its port: the type list's "mysql" chosen and port 3306 (a
        /// port of 0 threw before the type was chosen, leaving it empty).
        /// </summary>
        [Fact]
        public void CheckDBOpensOnMysqlAtItsPort()
        {
            using (LedshowYQ.GlobalView.DatabaseQueryForm form = new LedshowYQ.GlobalView.DatabaseQueryForm(GobalData.MainForm.ScreenNode))
            {
                form.Config();
                Assert.Equal("mysql", Field<ComboBox>(form, "dbTypeCmb").SelectedItem);
                Assert.Equal(3306, Field<NumericUpDown>(form, "numUpDownDBPort").Value);
            }
        }
    }
}
