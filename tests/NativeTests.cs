using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using ControllerStandIn;
using LedshowCommand;
using Xunit;
using YBObjectPreview;

namespace LedshowYQ.Tests
{
    /// <summary>
    /// The wrappers of the native controller and renderer libraries, run through the stand-ins in
    /// stubs/native, which log what they are handed to the file named by LEDSHOW_NATIVE_LOG.
    /// </summary>
    public class NativeTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "native-tests-" + Guid.NewGuid().ToString("N"));
        readonly string log;

        public NativeTests()
        {
            Directory.CreateDirectory(dir);
            log = Path.Combine(dir, "native.log");
            Environment.SetEnvironmentVariable("LEDSHOW_NATIVE_LOG", log);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Returns the last logged line with this prefix, or null if none matches.
        /// File.ReadAllLines throws if nothing has created the log yet.
        /// </summary>
        string Logged(string prefix)
        {
            return File.ReadAllLines(log).LastOrDefault(l => l.StartsWith(prefix));
        }

        [Fact]
        public void ControllerCommandHandsItsArgumentsToTheLibrary()
        {
            using (Controller controller = new Controller(IPAddress.Loopback))
            {
                // The handle must be nonzero. The same handle is then expected inside the logged
                // clock line.
                uint hand = LedNetServerLibAPI.CreateClient(Encoding.ASCII.GetBytes("127.0.0.1"), 5005, 3, null);
                Assert.NotEqual(0u, hand);
                // Both fields start at -1, so the zeros asserted below show that the call filled
                // them in.
                return_type ack = new return_type { r_status = -1, r_error = -1 };

                Assert.True(LedNetServerLibAPI.Conf_SystemClockCorrect(hand, 3, ref ack, 2024, 5, 17, 8, 30, 15, 5));

                Assert.Equal(0, ack.r_status);
                Assert.Equal(0, ack.r_error);
                Assert.Equal(new DateTime(2024, 5, 17, 8, 30, 15), controller.Clock);
                Assert.Equal("LedNetServerLib Conf_SystemClockCorrect hand=" + hand + " time=2024-05-17 08:30:15 week=5",
                    Logged("LedNetServerLib Conf_SystemClockCorrect"));
                LedNetServerLibAPI.DestroyClient(hand);
            }
        }

        [Fact]
        public void TextToPicturesHandsTheLayoutToTheRenderer()
        {
            string text = Path.Combine(dir, "notice.txs");
            int lastPageWidth = -1;

            // The log shows how the arguments map: 64 and 32 become area=64x32, 3 showstunt, 2
            // picstyle, 4 blanknum, and the two 1s cardstyle and filestyle.
            int pages = YBObjPreview.OnPreviewTextToPic2(dir, text, 1, 3, 64, 32, 2, 4, 1, ref lastPageWidth);

            Assert.Equal(1, pages);
            Assert.True(File.Exists(Path.Combine(dir, "notice.txf-1.png")));
            // It starts at -1, so 0 shows that the ref argument was written.
            Assert.Equal(0, lastPageWidth);
            Assert.Equal("led_txtedit ConvertFileTopicII file=" + text + " pages=" + dir + " area=64x32 cardstyle=1 filestyle=1 showstunt=3 picstyle=2 blanknum=4",
                Logged("led_txtedit ConvertFileTopicII"));
        }

        [Fact]
        public void VideoConvertEncodesTheSourceAndReportsTheEnd()
        {
            string source = Path.Combine(dir, "clip.avi"), target = Path.Combine(dir, "clip.mp4");
            File.WriteAllBytes(source, new byte[] { 1, 2, 3, 4, 5 });
            int state = 0, position = 0;
            // The delegates handed to native code are held in locals and kept alive to the end, so
            // they are not collected while the library may still call them.
            YBLedContentData.CallBackConvertState onState = s => state = s;
            YBLedContentData.CallBackLedConnect onPosition = p => position = p;
            YBLedContentData.setpro_state(onState);
            YBLedContentData.setpro_position(onPosition);
            YBPEncode_Info info = new YBPEncode_Info
            {
                srcname = Marshal.StringToHGlobalUni(source),
                dstname = Marshal.StringToHGlobalUni(target),
                Video_w = 320,
                Video_h = 160,
                Video_bitrate = 800,
                Video_FPS = 7,
                Audio_SampleRate = 44100
            };

            Assert.True(YBObjPreview.YB_Led_Video_Convert(info));

            // The target must hold the same five bytes as the source, and the log reports size=5.
            // The state callback must have received 1, and both the position callback and the
            // progress query 100.
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, File.ReadAllBytes(target));
            Assert.Equal(1, state);
            Assert.Equal(100, position);
            Assert.Equal(100, YBObjPreview.YB_Led_VideoConvert_Progress());
            Assert.Equal("led_encode EncodeMediaFile from=" + source + " to=" + target + " size=5 video=320x160 bitrate=800 fps=7 audio_rate=44100",
                Logged("led_encode EncodeMediaFile"));
            GC.KeepAlive(onState);
            GC.KeepAlive(onPosition);
        }
    }
}
