/*
 * Tests the Alrerel.Utils helpers: weather and air requests against a local weather server, JSON
 * field paths, DES round trips, picture stretching and thumbnails, and reading font names.
 * WeatherServerFixture starts the server, waits for it to report it is listening, and only then
 * publishes its address in LEDSHOW_WEATHER_HOST, which it clears when disposed. The font tests run
 * on TrueType files that TrueTypeFile builds in memory and writes to temporary paths, which are
 * deleted afterwards.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Alrerel.Utils;
using Alrerel.Utils.Helper;
using Alrerel.Utils.SystemFont;
using Xunit;

namespace LedshowYQ.Tests
{
    /// <summary>Starts the weather stand-in (stubs/WeatherServer) on a free loopback port with tests/data/weather.</summary>
    public class WeatherServerFixture : IDisposable
    {
        readonly Process server;

        public WeatherServerFixture()
        {
            // Binding to port 0 makes the system pick a free loopback port; the probe is stopped
            // so that the server process can bind that port itself.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // The data file is found two folders above the binary folder, under data/weather.
            string data = Path.Combine(bin, "..", "..", "data", "weather", "cities.json");
            // Runs the server under mono with three arguments: the quoted executable path, the
            // quoted data file and the port.
            server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "WeatherServer.exe") + "\" \"" + data + "\" " + port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Blocks on the server's first output line, so no test sends a request before the
            // server reports "listening".
            Assert.Equal("listening", server.StandardOutput.ReadLine());
            Environment.SetEnvironmentVariable("LEDSHOW_WEATHER_HOST", "http://127.0.0.1:" + port);
        }

        public void Dispose()
        {
            // Clears the address before the server is killed; WaitForExit makes sure the process
            // has ended before the fixture counts as disposed.
            Environment.SetEnvironmentVariable("LEDSHOW_WEATHER_HOST", null);
            server.Kill();
            server.WaitForExit();
        }
    }

    /// <summary>
    /// xUnit creates one WeatherServerFixture for all tests of this class and disposes it after the
    /// last one.
    /// </summary>
    public class AlrerelUtilsTests : IClassFixture<WeatherServerFixture>
    {
        [Fact]
        public void RestfulHelperReadsTheWeatherAndAirOfTwoCities()
        {
            var helper = new RestfulHelper();
            // The reply must hold at least three daily entries, since daily[2] is read.
            WeatherRootData beijing = helper.ReadJsonToWeather(helper.GetWeather("WX4FBXXFKE4F").ToString());
            Assert.Equal("北京", beijing.results[0].location.name);
            Assert.Equal("31", beijing.results[0].daily[0].high);
            Assert.Equal("小雨", beijing.results[0].daily[2].text_day);
            // This overload is given a city name and a language code.
            WeatherRootData shanghai = helper.ReadJsonToWeather(helper.GetWeather("shanghai", "en").ToString());
            Assert.Equal("上海", shanghai.results[0].location.name);
            Assert.Equal("22", shanghai.results[0].daily[0].low);
            AirRootData air = helper.ReadJsonToAir(helper.GetAir("shanghai"));
            Assert.Equal("76", air.results[0].air.city.aqi);
            Assert.Equal("良", air.results[0].air.city.quality);
        }

        [Fact]
        public void AnUnknownCityFailsTheRequestAndAReplyThatIsNoJsonReadsAsNull()
        {
            var helper = new RestfulHelper();
            // An unknown city makes the request throw a WebException whose response carries 404,
            // not an empty result.
            var error = Assert.Throws<WebException>(() => helper.GetWeather("nowhere"));
            Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)error.Response).StatusCode);
            // Text that is not JSON gives null rather than an exception, for both weather and air.
            Assert.Null(helper.ReadJsonToWeather("<html>busy</html>"));
            Assert.Null(helper.ReadJsonToAir("<html>busy</html>"));
        }

        [Fact]
        public void ReadJsonForFieldReadsANumberAnArrayElementAndANestedValue()
        {
            // In the paths below a double quote separates keys and [n] picks an array element:
            // "list\"[0]\"vals\"[1]" walks list, its first element, vals, then the second value,
            // giving 8.
            string json = "{\"temp\": 25, \"days\": [\"mon\", \"tue\"], \"now\": {\"wind\": {\"speed\": 3}}, \"list\": [{\"vals\": [7, 8]}]}";
            var helper = new RestfulHelper();
            string error;
            Assert.Equal("25", helper.ReadJsonForField(json, "temp", out error).ToString());
            // An empty error string means the lookup succeeded.
            Assert.Equal("", error);
            Assert.Equal("tue", helper.ReadJsonForField(json, "days\"[1]", out error).ToString());
            Assert.Equal("3", helper.ReadJsonForField(json, "now\"wind\"speed", out error).ToString());
            Assert.Equal("8", helper.ReadJsonForField(json, "list\"[0]\"vals\"[1]", out error).ToString());
            Assert.Equal("", error);
        }

        [Fact]
        public void DesUtilsDecryptsWhatItEncrypted()
        {
            string secret = DESUtils.Encrypt("controller-0042");
            // The cipher text must contain neither the plain text nor a slash.
            Assert.DoesNotContain("controller", secret);
            Assert.DoesNotContain("/", secret);
            Assert.Equal("controller-0042", DESUtils.Decrypt(secret));
        }

        /// <summary>
        /// The stretch only: that the source is disposed is not checked, since under Mono Image.Dispose does
        /// nothing once GDI+ has been shut down in the domain, which happened now and then in a full run.
        /// </summary>
        [Fact]
        public void ZoomPicture1StretchesThePicture()
        {
            // A 20x10 picture: the left half (x 0 to 9) red, the right half blue.
            var source = new Bitmap(20, 10);
            using (Graphics g = Graphics.FromImage(source))
            {
                g.Clear(Color.Red);
                g.FillRectangle(Brushes.Blue, 10, 0, 10, 10);
            }
            // Scaling to 40x20 keeps the 2:1 shape, so x 5 falls in the stretched red half and x
            // 35 in the blue half.
            var zoomed = (Bitmap)new ImageUtils().ZoomPicture1(source, 40, 20, Color.Black);
            Assert.Equal(new Size(40, 20), zoomed.Size);
            Assert.Equal(Color.Red.ToArgb(), zoomed.GetPixel(5, 10).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), zoomed.GetPixel(35, 10).ToArgb());
        }

        [Fact]
        public void SystemFontsUtilsNamesTheFontsOfAFolder()
        {
            // A unique folder name keeps repeated runs from sharing files.
            string folder = Path.Combine(Path.GetTempPath(), "ledshow-fonts-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            try
            {
                File.WriteAllBytes(Path.Combine(folder, "sub", "ledface.ttf"), TrueTypeFile("Led Face", "Regular"));
                File.WriteAllBytes(Path.Combine(folder, "arial.ttf"), TrueTypeFile("Arial", "Bold"));
                // A file that is not a font, which must not appear among the keys.
                File.WriteAllText(Path.Combine(folder, "readme.txt"), "not a font");
                var utils = new SystemFontsUtils();

                // With the second argument true the file in the subfolder is read too; the keys
                // come out as "Led Face" then "Arial", and the text file is skipped.
                Dictionary<string, List<IdentifiableFont>> all = utils.GetFontFileDictionary(folder, true);
                Assert.Equal(new[] { "Led Face", "Arial" }, all.Keys);
                IdentifiableFont face = all["Led Face"][0];
                Assert.Equal("Regular", face.Style);
                Assert.Equal("TrueType", face.FontType);
                Assert.Equal("", face.FamilyChinesName); // GDI+ can't load a font without glyphs
                Assert.Equal(Path.Combine(folder, "sub", "ledface.ttf"), face.FontFilePath);

                // without isAnalyHeader only the listed common fonts are read
                Assert.Equal(new[] { "Arial" }, utils.GetFontFileDictionary(folder).Keys);
            }
            finally
            {
                // Removes the folder and its contents even when an assertion fails.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void FontIdentificationReadsAChineseFamilyName()
        {
            string file = Path.Combine(Path.GetTempPath(), "ledshow-font-" + Guid.NewGuid().ToString("N") + ".ttf");
            // Checks that Chinese family and style names survive the UTF-16 name records.
            File.WriteAllBytes(file, TrueTypeFile("宋体", "常规"));
            try
            {
                IdentifiableFont font = new FontIdentification().Identify(file);
                Assert.Equal("宋体", font.FamilyName);
                Assert.Equal("常规", font.Style);
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>A TrueType file holding only a name table with the family (ID 1) and the style (ID 2).</summary>
        static byte[] TrueTypeFile(string family, string style)
        {
            // Both names are stored as UTF-16 big endian, the encoding of platform 3, encoding 1
            // records.
            byte[] familyText = Encoding.BigEndianUnicode.GetBytes(family);
            byte[] styleText = Encoding.BigEndianUnicode.GetBytes(style);
            var file = new List<byte>();
            Action<int> u16 = v => { file.Add((byte)(v >> 8)); file.Add((byte)v); };
            Action<int> u32 = v => { u16(v >> 16); u16(v); };
            // Offset table: version 1.0, one table, search range 16, entry selector 0, range shift
            // 0; 12 bytes in all.
            u32(0x00010000); u16(1); u16(16); u16(0); u16(0);
            // The single directory entry: tag "name", checksum 0, offset 28 (12-byte offset table
            // plus this 16-byte entry), and a length of 30 plus both strings; for "Arial" and
            // "Bold" that is 30 + 10 + 8 = 48.
            file.AddRange(Encoding.ASCII.GetBytes("name")); u32(0); u32(28); u32(30 + familyText.Length + styleText.Length);
            // Name table header: format 0, two records, string storage 30 bytes in (6-byte header
            // plus two 12-byte records).
            u16(0); u16(2); u16(30);
            // Family record: platform 3, encoding 1, language 0x409, name ID 1, its byte length,
            // offset 0 in string storage.
            u16(3); u16(1); u16(0x409); u16(1); u16(familyText.Length); u16(0);
            // Style record (name ID 2), whose string starts right after the family's bytes.
            u16(3); u16(1); u16(0x409); u16(2); u16(styleText.Length); u16(familyText.Length);
            file.AddRange(familyText);
            file.AddRange(styleText);
            return file.ToArray();
        }

        /// <summary>A thumbnail made of a picture is written as a JPEG, whatever the output's name.</summary>
        [Fact]
        public void HighQualityThumbnailIsAJpeg()
        {
            string source = Path.Combine(Path.GetTempPath(), "ledshow-thumb-" + Guid.NewGuid().ToString("N") + ".png");
            string thumbnail = Path.ChangeExtension(source, ".jpg");
            // A 40x20 PNG source, which is thumbnailed to 20x10.
            new Bitmap(40, 20).Save(source, System.Drawing.Imaging.ImageFormat.Png);
            try
            {
                ImageUtils.MakeHighQualityThumbnail(source, thumbnail, 20, 10);
                byte[] bytes = File.ReadAllBytes(thumbnail);
                // 0xFF 0xD8 is the JPEG start-of-image marker.
                Assert.Equal(new byte[] { 0xFF, 0xD8 }, new[] { bytes[0], bytes[1] });
            }
            finally
            {
                // Both files are deleted whether or not the assertions pass.
                File.Delete(source);
                File.Delete(thumbnail);
            }
        }
    }
}
