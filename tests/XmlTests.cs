/*
 * Round-trips the project's XML model types through files in a temp folder and checks that their
 * values come back. The first test writes a screen file that names a program by path and a
 * separate program file with a picture and a clock area, then reads both through the group and
 * program helpers. The others read chip numbers from a tx file, save a sensor area with UTF-8
 * named explicitly, and size a time panel from its TimeType.
 */
using System.IO;
using Alrerel.Xml;
using LedshowYQ.BrireLix;
using Xunit;
using YBUIDesignControl_v2;

namespace LedshowYQ.Tests
{
    public class XmlTests
    {
        [Fact]
        public void ScreenFileAndProgramFileReadBackWithTheirAreas()
        {
            // Every test shares this folder; CreateDirectory does nothing when it already exists,
            // and each run overwrites the files.
            string dir = Path.Combine(Path.GetTempPath(), "xmltests");
            Directory.CreateDirectory(dir);

            // The screen file names the program by path; the program file holds its areas.
            ScreenProgramType entry = new ScreenProgramType { name = "节目-1", path = "/p1.xml", order = 0, play_week = 127 };
            ScreenType screen = new ScreenType { name = "Screen-1", ip = "192.168.1.9", w = 128, h = 64, device_type = 9304 };
            screen.Items.Add(entry);
            GroupType group = new GroupType { name = "Group-1", is_checked = 1 };
            group.Items.Add(screen);
            RootGroup root = new RootGroup { version = "2.0" };
            root.Items.Add(group);
            root.SaveToFile(Path.Combine(dir, "screen.xml"));

            ProgramType program = new ProgramType { name = "节目-1", w = 128, h = 64 };
            PictureType picture = new PictureType { name = "Picture-1", x = 0, y = 0, w = 64, h = 32, z_order = 0, transparency = 100 };
            picture.Items.Add(new PictureUnitType { file_path = "a.png", display_effects = 3, stay_time = 5 });
            program.Items.Add(picture);
            program.Items.Add(new ClockType { name = "Clock-1", x = 64, w = 64, h = 64, z_order = 1, hourhand_color = "#FFFF0000" });
            program.SaveToFile(Path.Combine(dir, "p1.xml"));

            // Items[0].Items[0] is the first group's first screen, the one built above.
            ScreenType readScreen = GroupHelper.Load(Path.Combine(dir, "screen.xml")).Items[0].Items[0];
            Assert.Equal("192.168.1.9", readScreen.ip);
            Assert.Equal(9304, readScreen.device_type);
            ScreenProgramType readEntry = readScreen.Items[0];
            Assert.Equal("节目-1", readEntry.name);
            Assert.Equal(127, readEntry.play_week);

            // The entry's path begins with a slash and is joined to the folder by plain
            // concatenation, which on Windows names the same p1.xml saved above.
            ProgramType readProgram = ProgramHelper.Load(dir + readEntry.path);
            Assert.Equal("节目-1", readProgram.name);
            PictureType readPicture = Assert.IsType<PictureType>(readProgram.Items[0]);
            Assert.Equal(100, readPicture.transparency);
            Assert.Equal("a.png", readPicture.Items[0].file_path);
            Assert.Equal(3, readPicture.Items[0].display_effects);
            // The clock comes back second and as its own type, so the program file keeps both the
            // order and the kind of its mixed areas.
            ClockType readClock = Assert.IsType<ClockType>(readProgram.Items[1]);
            Assert.Equal(64, readClock.x);
            Assert.Equal("#FFFF0000", readClock.hourhand_color);
        }

        [Fact]
        public void TxFileReadsBackItsChipSubIdAndOrder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "xmltests");
            Directory.CreateDirectory(dir);
            // Get_Tx_Info also takes an rxcs file path, so an empty root element is written for
            // it; only tx.xml carries the Screen's three chip attributes.
            File.WriteAllText(Path.Combine(dir, "rxcs.xml"), "<Root_Screen/>");
            File.WriteAllText(Path.Combine(dir, "tx.xml"), "<Root_Screen><Screen Chip_ID=\"5\" Chip_ID_Sub=\"2\" Chip_ID_Ord=\"1\"><Txc/><DPARA/></Screen></Root_Screen>");
            TTx tx = TxcXmlTools.Get_Tx_Info(Path.Combine(dir, "rxcs.xml"), Path.Combine(dir, "tx.xml"));
            Assert.Equal(new[] { 5, 2, 1 }, new int[] { tx.Chip_ID, tx.Chip_ID_Sub, tx.Chip_ID_Ord });
        }

        [Fact]
        public void SensorAreaSavedAsUtf8KeepsItsChineseName()
        {
            string file = Path.Combine(Path.GetTempPath(), "xmltests", "sensor.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // Saving and loading both name UTF-8, so the non-ASCII name has to survive the round
            // trip.
            new SensorType { name = "温度-1" }.SaveToFile(file, System.Text.Encoding.UTF8);
            Assert.Equal("温度-1", SensorType.LoadFromFile(file, System.Text.Encoding.UTF8).name);
        }

        [Fact]
        public void TimePanelShowsThePreviewOfItsTimeType()
        {
            TimeType time = new TimeType { w = 64, h = 16, font = "Arial", font_size = 12, ymd_enable = 1, ymd_format = "0", ymd_color = "0xFFFF0000", time_enable = 1, time_format = "0", time_color = "0xFF00FF00" };
            using (YBDesignCtrlTimePanel panel = new YBDesignCtrlTimePanel())
            {
                // The sizes asserted below are the TimeType's multiplied by 2.0: 64 × 2 = 128 wide
                // and 16 × 2 = 32 high.
                panel.RefreshTimePanel(time, 1, 2.0);
                Assert.Equal(128, panel.Width);
                Assert.Equal(32, panel.Height);
                // The rendered preview becomes the background image at exactly the panel's size.
                Assert.Equal(panel.Size, panel.BackgroundImage.Size);
            }
        }
    }
}
