/*
 * Exercises the data layer through its static GobalData state. Each test points the project and
 * settings paths at a fresh temp folder, writes data there, and reads it back through the same
 * helpers the program uses. The project tests build a group, screen and program tree, save it with
 * NodeHelpers.WriteToFile and parse it with ReadScreenProgramFromFile, so a change to either side
 * shows up as a mismatch. The paths and the config object are process-wide, so the class captures
 * them when it is built and puts them back in Dispose. xUnit builds a new instance for each test,
 * so each test restores what it found.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Alrerel.Xml;
using LedshowYQ.Language;
using LedshowYQ.Model;
using LedshowYQ.Settings;
using log4net.Appender;
using log4net.Core;
using Xunit;

namespace LedshowYQ.Tests
{
    /// <summary>
    /// The LedshowYQ data layer: the project tree saved and read back as the program does it, the
    /// settings file, and the language names.
    /// </summary>
    public class DataTests : IDisposable
    {
        // the tests give the program a project folder of their own; the other tests' program stays
        private readonly string projectPath = GobalData.ProjectPath, settingsPath = GobalData.gdata_yb_appsoft_settings_path;
        /// <summary>
        /// Together with the two paths captured alongside it, this holds the values in place before
        /// the test runs: field initializers run when xUnit constructs the instance, before
        /// NewProjectDir overwrites them.
        /// </summary>
        private readonly YBAppSoftConfigSettings settings = GobalData.AppSoftConfigInfo;

        public void Dispose()
        {
            // Restores the shared static state so later tests in the same process see the
            // program's own paths and settings again.
            GobalData.ProjectPath = projectPath;
            GobalData.gdata_yb_appsoft_settings_path = settingsPath;
            GobalData.AppSoftConfigInfo = settings;
        }

        private static string NewProjectDir()
        {
            // A new GUID folder on every call keeps tests from reading each other's project or
            // settings files; for example, a leftover program file would break the Single() lookup
            // in the malformed-file test.
            string dir = Path.Combine(Path.GetTempPath(), "datatests", Guid.NewGuid().ToString("N"));
            GobalData.ProjectPath = dir;
            // Creating the program list folder here means Directory.GetFiles in the malformed-file
            // test can list it, since GetFiles throws when the folder is absent.
            Directory.CreateDirectory(dir + GobalData.projectProgramListPath);
            GobalData.gdata_yb_appsoft_settings_path = dir + "\\settings";
            Directory.CreateDirectory(Path.Combine(dir, "settings"));
            // A fresh config object, so values set by one test, such as the language, are not
            // carried into the saved settings of another.
            GobalData.AppSoftConfigInfo = new YBAppSoftConfigSettings();
            return dir;
        }

        /// <summary>
        /// A group with one screen, whose program (made by XmlHelper as the add-screen job makes
        /// it) holds a picture area and a clock area added as the main form adds areas.
        /// </summary>
        private static ObservableCollection<AbstractTreeNode> BuildProject(out ScreenNode screen)
        {
            // Each child gets its Parent set and is then added to its parent's Children, so the
            // tree is linked in both directions.
            RootGroupNode root = new RootGroupNode();
            GroupNode group = new GroupNode(new GroupType { name = "Group-1", unique_identifier = "g1" });
            group.Parent = root;
            root.Children.Add(group);
            screen = new ScreenNode(new ScreenType { name = "Screen-1", ip = "192.168.1.9", w = 128, h = 64, device_type = 9304, unique_identifier = "s1" });
            screen.Parent = group;
            group.Children.Add(screen);

            // The program entry and its node come from XmlHelper, so the program gets whatever
            // default content that helper adds; the read-back test expects an audio area ahead of
            // the two added here.
            ScreenProgramType entry = GobalData.xmlHelper.OnCreateProgram((ScreenType)screen.DataType, 0);
            ProgramInfoNode program = GobalData.xmlHelper.OnInsertProgram(ref screen, entry);

            // The picture covers the left 64 pixels and the clock starts at x = 64. Their z_order
            // values 0 and 1 follow the order in which they are added.
            PictureType picture = new PictureType { name = "Picture-1", w = 64, h = 32, z_order = 0, window_type = 1 };
            // One picture unit with effect 3 lets the read-back test check both the file path and
            // a numeric field of the item list.
            picture.Items.Add(new PictureUnitType { file_path = "a.png", display_effects = 3, stay_time = 5 });
            PictureNode pictureNode = new PictureNode(picture);
            pictureNode.Parent = program;
            program.AddChildNode(pictureNode);
            ClockNode clockNode = new ClockNode(new ClockType { name = "Dial-1", x = 64, w = 64, h = 64, z_order = 1, hourhand_color = "#FFFF0000" });
            clockNode.Parent = program;
            program.AddChildNode(clockNode);

            // The root is the collection's single element, matching the Single() the read test
            // applies at that level.
            return new ObservableCollection<AbstractTreeNode> { root };
        }

        /// <summary>
        /// Saves the project as the tree view's save does and gives the screen file.
        /// </summary>
        private static string SaveProject(string dir, out ScreenNode screen)
        {
            // Joins the temp project folder with GobalData.projectPath, so the screen file lands
            // inside this test's own folder.
            string screenXml = dir + GobalData.projectPath + "screen.xml";
            GobalData.NodeHelpers.WriteToFile(screenXml, BuildProject(out screen), dir, true, false);
            return screenXml;
        }

        [Fact]
        public void ScreenWithProgramAndTwoAreasIsSavedAndReadBack()
        {
            string dir = NewProjectDir();
            ScreenNode screen;
            string screenXml = SaveProject(dir, out screen);
            // Reads the saved file into a new tree; the built tree is used afterwards only to
            // compare the generated program name.
            ObservableCollection<AbstractTreeNode> read = GobalData.NodeHelpers.ReadScreenProgramFromFile(screenXml, dir);

            GroupNode group = Assert.IsType<GroupNode>(Assert.Single(Assert.Single(read).Children));
            Assert.Equal("Group-1", group.Name);
            ScreenNode readScreen = Assert.IsType<ScreenNode>(Assert.Single(group.Children));
            Assert.Equal("192.168.1.9", ((ScreenType)readScreen.DataType).ip);
            ProgramInfoNode program = Assert.IsType<ProgramInfoNode>(Assert.Single(readScreen.Children));
            // The program name is generated when the program is created, so it is taken from the
            // built tree rather than written out.
            Assert.Equal(screen.Children.OfType<ProgramInfoNode>().Single().Name, program.Name);
            // Three children in this order: the audio area added with the program, then the
            // picture and the clock in insertion order. That is why the picture is read at index 1
            // and the clock at index 2.
            Assert.Equal(new[] { typeof(AudioNode), typeof(PictureNode), typeof(ClockNode) }, program.Children.Select(c => c.GetType()));
            PictureType picture = (PictureType)program.Children[1].DataType;
            Assert.Equal("a.png", Assert.Single(picture.Items).file_path);
            Assert.Equal(3, picture.Items[0].display_effects);
            ClockType clock = (ClockType)program.Children[2].DataType;
            Assert.Equal("Dial-1", program.Children[2].Name);
            Assert.Equal("#FFFF0000", clock.hourhand_color);
        }

        [Fact]
        public void MalformedProgramFileIsLoggedAndItsProgramLeftOut()
        {
            string dir = NewProjectDir();
            ScreenNode screen;
            string screenXml = SaveProject(dir, out screen);
            // The save left exactly one program file in the program list folder; Single() fails
            // the test if there are none or several.
            string programFile = Directory.GetFiles(dir + GobalData.projectProgramListPath).Single();
            // Overwrites that file with XML whose elements are never closed, so parsing it fails.
            File.WriteAllText(programFile, "<program name=\"broken\"><picture>");

            MemoryAppender log = new MemoryAppender();
            // Routes log4net events into the in-memory appender, so the error written by the
            // reader can be checked afterwards.
            log4net.Config.BasicConfigurator.Configure(log);
            ObservableCollection<AbstractTreeNode> read = GobalData.NodeHelpers.ReadScreenProgramFromFile(screenXml, dir);

            ScreenNode readScreen = (ScreenNode)read[0].Children[0].Children[0];
            // The screen itself is still read from the screen file, but with the broken program
            // dropped it has no children.
            Assert.Empty(readScreen.Children);
            Assert.Contains(log.GetEvents(), e => e.Level == Level.Error && e.RenderedMessage.StartsWith("PrintScreenProgram >> ERROR>"));
        }

        [Fact]
        public void ConfigSettingsAreSavedPackedAndReadBackAtStart()
        {
            string dir = NewProjectDir();
            // Three non-default values, so the read-back can tell loaded values from a newly
            // constructed object. Port 8401 is set here but read back as 8402, as the final assert
            // expects.
            GobalData.AppSoftConfigInfo.LanguageType = LanguageTypeEnum.German;
            GobalData.AppSoftConfigInfo.DefIP = "10.0.0.7";
            GobalData.AppSoftConfigInfo.Server_Port = 8401;

            GobalData.OnSaveConfigSettingsXmlDoc();
            // Clearing the object first means any values seen afterwards must have come from the
            // file read by OnInitConfigSettingsXmlDoc.
            GobalData.AppSoftConfigInfo = null;
            GobalData.OnInitConfigSettingsXmlDoc();

            // The save writes ConfigSettings.renrira inside the settings folder created by
            // NewProjectDir.
            Assert.True(File.Exists(Path.Combine(dir, "settings", "ConfigSettings.renrira")));
            Assert.Equal(LanguageTypeEnum.German, GobalData.AppSoftConfigInfo.LanguageType);
            Assert.Equal("10.0.0.7", GobalData.AppSoftConfigInfo.DefIP);
            // The save keeps the two server ports apart.
            Assert.Equal(8402, GobalData.AppSoftConfigInfo.Server_Port);
        }

        [Fact]
        public void SettingsFileOfAnotherKindReadsAsNothing()
        {
            string dir = NewProjectDir();
            string file = Path.Combine(dir, "fonts.xml");
            YBAppSoftXmlDateLayer layer = new YBAppSoftXmlDateLayer();
            // The writer takes a font settings object here, so the file holds font settings rather
            // than config settings.
            Assert.True(layer.YB_AppSoft_Writer_Xml_Doc(new YBAppSoftFontSettings(), file));

            // Asking for config settings from a file of font settings gives null; asking for the
            // type that was written returns it.
            Assert.Null(layer.YB_AppSoft_Reader_Xml_Doc(new YBAppSoftConfigSettings(), file));
            YBAppSoftFontSettings fonts = (YBAppSoftFontSettings)layer.YB_AppSoft_Reader_Xml_Doc(new YBAppSoftFontSettings(), file);
            // A newly constructed font settings object already holds one font entry, and that
            // entry survives the round trip.
            Assert.Equal("Microsoft YaHei", Assert.Single(fonts.FontTable).FontName);
        }

        /// <summary>
        /// A weather workbook whose last ForeignCity rows are a foreign country's (no row of another
        /// country after them): the import gives that country its cities.
        /// </summary>
        [Fact]
        public void WeatherImportGivesTheLastForeignCountryOfTheWorkbookItsCities()
        {
            string xls = Path.Combine(NewProjectDir(), "weather.xls");
            NPOI.HSSF.UserModel.HSSFWorkbook book = new NPOI.HSSF.UserModel.HSSFWorkbook();
            string[][] country = { new[] { "code", "name", "en_name", "cht_name", "continent" }, new[] { "US", "United States", "United States", "United States", "North America" } };
            string[][] foreign =
            {
                new[] { "id", "name", "en_name", "country", "code", "state", "state_en", "city", "city_en", "timezone", "level" },
                new[] { "newyork", "New York", "New York", "United States", "US", "New York", "New York", "New York", "New York", "GMT-5", "city" },
            };
            // ChinaCity is left empty. Country and ForeignCity each get a header row followed by
            // one data row, with all cells written as strings.
            book.CreateSheet("ChinaCity");
            foreach (var sheet in new[] { Tuple.Create("Country", country), Tuple.Create("ForeignCity", foreign) })
            {
                NPOI.SS.UserModel.ISheet rows = book.CreateSheet(sheet.Item1);
                for (int r = 0; r < sheet.Item2.Length; r++)
                {
                    NPOI.SS.UserModel.IRow row = rows.CreateRow(r);
                    for (int c = 0; c < sheet.Item2[r].Length; c++)
                        row.CreateCell(c).SetCellValue(sheet.Item2[r][c]);
                }
            }
            using (FileStream file = File.Create(xls))
                book.Write(file);
            // The country dictionary is static, so it is swapped for an empty one and put back in
            // finally whatever the assertions do.
            var countries = GobalData.WeatherCountrys;
            GobalData.WeatherCountrys = new System.Collections.Generic.Dictionary<string, Utils.CountryModel>();
            try
            {
                // The import fills GobalData.WeatherCountrys keyed by country name. The New York
                // row is the workbook's last ForeignCity row, which is the case the summary
                // describes.
                Utils.UtiltsHelper.ImportNPOI(xls);
                // Walks from the country through its administrative belongings, their Dirests and
                // their Areas. Single() requires exactly one city from the one data row, and its
                // CityID comes from the id column.
                Utils.AreaModel city = GobalData.WeatherCountrys["United States"].AdministrativeBelongings.SelectMany(a => a.Dirests).SelectMany(d => d.Areas).Single();
                Assert.Equal("newyork", city.CityID);
            }
            finally
            {
                GobalData.WeatherCountrys = countries;
            }
        }

        [Fact]
        public void EveryLanguageOfTheMenuNamesACulture()
        {
            // The language menu items carry the numbers 1..17 as their Tags.
            for (int tag = 1; tag <= 17; tag++)
            {
                // Each description must be a culture name with underscores in place of hyphens.
                // The comparison ignores case, so a name that differs from the culture's only in
                // letter case still passes.
                string name = testread.GetDescription((LanguageTypeEnum)tag);
                Assert.Equal(name, new CultureInfo(name.Replace('_', '-')).Name, true);
            }
            // Simplified Chinese keeps the name zh-CHS exactly, hyphen included.
            Assert.Equal("zh-CHS", testread.GetDescription(LanguageTypeEnum.SimplifiedChinese));
        }

        [Fact]
        public void AutoLanguageFollowsTheUserInterfaceCulture()
        {
            // CurrentUICulture is set per thread; the original is restored in finally so later
            // tests on this thread are unaffected.
            CultureInfo before = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
                // A German UI culture gives German and zh-TW gives Traditional Chinese, so the
                // result follows the current UI culture rather than a fixed default.
                Assert.Equal(LanguageTypeEnum.German, MUI.YB_Get_Language_Type());
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-TW");
                Assert.Equal(LanguageTypeEnum.TraditionalChinese, MUI.YB_Get_Language_Type());
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = before;
            }
        }
    }
}
