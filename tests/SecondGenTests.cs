using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Alrerel.Xml;
using LedshowYQ.BrireLix;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using Xunit;

namespace LedshowYQ.Tests
{
    /// <summary>
    /// The send job for a second-generation controller (GroupSetupUtils.OnPlayProgram with
    /// ProgramUploads2 building the play list), against the controller library's stand-in, whose
    /// log (LEDSHOW_STUB_LOG) shows what the program handed over.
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

        [Fact]
        public void TheSendJobHandsTheProgramAndItsAreasToTheController()
        {
            // a bound screen at a loopback address of its own (the stand-in keeps one controller an address)
            ScreenNode screen = new ScreenNode(new ScreenType { name = "Screen-2", ip = "127.0.0.4", w = 128, h = 64, device_type = 9304, potocol_version = 2, seq_id = Guid.NewGuid().ToString("N").ToUpper(), unique_identifier = Guid.NewGuid().ToString("N") });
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

            Assert.True(CommHelpers.Setup(new List<string>()).OnPlayProgram(new ScreenSendInfo { ScreenInfo = screen }, new LedNetPropertyInfo { propertyVal = "emmc" }));

            string sent = File.ReadAllLines(Path.Combine(dir, "controller.log")).Single(line => line.StartsWith("send_program("));
            Assert.StartsWith("send_program(\"127.0.0.4\"", sent);
            Assert.Matches(@"tree: playlist#\d+\(128, 64, 9304\)\{program#\d+\(""program_0"".*\{pic#\d+\(0, 0, 64, 32, 0\)\{pic_unit\(5, .*\}, pic#\d+\(64, 0, 64, 32, 0\)\{pic_unit\(5, ", sent);
            // the pictures handed over are the area-sized copies that the send job wrote
            string[] pictures = File.ReadAllLines(Path.Combine(dir, "controller.log")).Where(line => line.StartsWith("add_pic_unit(")).Select(line => Regex.Match(line, "\"(.*)\"\\)$").Groups[1].Value.Replace("\\\\", "\\")).ToArray();
            Assert.Equal(2, pictures.Length);
            Assert.All(pictures, picture => Assert.True(File.Exists(picture)));
        }
    }
}
