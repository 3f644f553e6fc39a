using System;
using System.IO;
using System.Linq;
using System.Text;
using LeshowSecondCommand;
using Xunit;

namespace LedshowYQ.Tests
{
    /// <summary>
    /// Sending to a second-generation controller, in the order of LedshowYQ's ProgramUploads2.Execute and
    /// GroupSetupUtils' send job. Until LedshowYQ builds, the calls are made here; then the job itself runs them.
    /// </summary>
    public class SecondGenTests
    {
        [Fact]
        public void AProgramBuiltThroughTheHandlesIsSentAndLogged()
        {
            string dir = Path.Combine(Path.GetTempPath(), "secondgen-" + Guid.NewGuid().ToString("N"));
            string log = Path.Combine(dir, "controller.log");
            Directory.CreateDirectory(dir);
            string oldLog = Environment.GetEnvironmentVariable("LEDSHOW_STUB_LOG");
            Environment.SetEnvironmentVariable("LEDSHOW_STUB_LOG", log);
            try
            {
                IntPtr playList = NetCommSecondGeneration.create_playlist(128, 64, 2);
                IntPtr program = NetCommSecondGeneration.create_program("program_0", "0xff000000");
                IntPtr pic = NetCommSecondGeneration.create_pic();
                NetCommSecondGeneration.add_pic_unit(pic, 5, 1, 3, "pics\\logo.png");
                NetCommSecondGeneration.add_pic(program, pic, 0, 0, 128, 64, 100);
                IntPtr broder = NetCommSecondGeneration.create_broder();
                NetCommSecondGeneration.add_broder_unit(broder, 5, 8, 64, 1, 9, 0, "border.png", "");
                NetCommSecondGeneration.add_broder(program, broder, 0, 0, 128, 64, 100, "");
                NetCommSecondGeneration.add_program_in_playlist(playList, program, 0, 30, "", "", "", "", 127);
                string outDir = dir + "\\";
                NetCommSecondGeneration.make_program(playList, outDir);
                // the caller signs every XML file make_program writes under programs\*\ and lists\
                Assert.Single(Directory.GetFiles(Path.Combine(dir, "lists"), "*.xml"));
                Assert.Single(new DirectoryInfo(Path.Combine(dir, "programs")).GetDirectories()[0].GetFiles("*.xml"));

                byte[] ip = Encoding.ASCII.GetBytes("127.0.0.1");
                IntPtr handle = NetCommSecondGeneration.net_login(ip, 5005, "guest", "guest", 0);
                Assert.NotEqual(IntPtr.Zero, handle);
                Assert.Equal(0, NetCommSecondGeneration.check_screen_info_dwhand(handle, "C00000001", 2));
                Assert.Equal(0, NetCommSecondGeneration.set_screen_storage_media_dwhand(handle, "emmc"));
                long free = 0, total = 0;
                Assert.Equal(0, NetCommSecondGeneration.send_program(ip, 5005, "guest", "guest", outDir, playList, 0, ref free, ref total, 0, 1));
                NetCommSecondGeneration.net_logout(handle);
                NetCommSecondGeneration.delete_playlist(playList);

                string sent = File.ReadAllLines(log).Single(l => l.StartsWith("send_program("));
                Assert.Contains("\"127.0.0.1\", 5005, \"guest\"", sent);
                Assert.Contains("program#" + program + "(\"program_0\", \"0xff000000\", 0, 30", sent);
                Assert.Contains("pic#" + pic + "(0, 0, 128, 64, 100){pic_unit(5, 1, 3, \"pics\\\\logo.png\")}", sent);
                Assert.Contains("broder_unit(5, 8, 64, 1, 9, 0, \"border.png\", \"\")", sent);
            }
            finally
            {
                Environment.SetEnvironmentVariable("LEDSHOW_STUB_LOG", oldLog);
                Directory.Delete(dir, true);
            }
        }
    }
}
