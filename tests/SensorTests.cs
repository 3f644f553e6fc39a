using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Alrerel.DynamicallyPre;
using Alrerel.Xml;
using LedshowYQ.Model;
using LedshowYQ.PopView;
using LedshowYQ.Utils;
using LedshowYQ.UtilsView;
using Xunit;
using static LedshowYQ.Tests.DialogHelpers;

namespace LedshowYQ.Tests
{
    /// <summary>
    /// The sensor areas: a property panel made and registered as Startup does, edited through its
    /// own controls, and the SensorAreaData the panels hand to the preview renderer.
    /// </summary>
    public class SensorTests : IDisposable
    {
        // the tests select an area of their own; the program's selection comes back after
        private readonly AbstractTreeNode selectNode = ProgramStart.MainWindow().LeftView.treePanelView.SelectNode;
        private readonly UserControl selectedView = GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
        private readonly ScreenNode screenNode = GobalData.MainForm.ScreenNode;

        public void Dispose()
        {
            GobalData.MainForm.LeftView.treePanelView.SelectNode = selectNode;
            GobalData.MainForm.LeftView.treePanelView.SelectedPropView = selectedView;
            GobalData.MainForm.ScreenNode = screenNode;
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        static string Text(byte[] unicode)
        {
            return Encoding.Unicode.GetString(unicode).TrimEnd('\0');
        }

        /// <summary>
        /// A carbon dioxide area in a program of a second-generation screen, with its border
        /// node, as the main form's Add menu makes it.
        /// </summary>
        static SensorNode CarbonDioxideArea(SensorType sensor, out ScreenNode screen)
        {
            screen = new ScreenNode(new ScreenType { name = "screen", w = 128, h = 64, potocol_version = 2, device_name = "test" });
            ProgramInfoNode program = new ProgramInfoNode();
            program.Parent = screen;
            screen.Children.Add(program);
            sensor.unique_identifier = Guid.NewGuid().ToString();
            sensor.name = "Carbon dioxide-1";
            sensor.physicalType = 17;
            sensor.w = 64;
            sensor.h = 16;
            sensor.font = "Arial";
            sensor.font_size = 12;
            sensor.thresh = 1000;
            sensor.normal_color = "#FF00FF00";
            sensor.threshold_color = "#FFFF0000";
            sensor.sensorAddrType = "On board";
            sensor.fixed_text = "";
            SensorNode node = new SensorNode(sensor);
            node.Parent = program;
            program.Children.Add(node);
            program.Children.Insert(0, new BroderNode(new BroderType { association_panel = sensor.unique_identifier, name = "Broder", unique_identifier = Guid.NewGuid().ToString() }));
            return node;
        }

        /// <summary>
        /// What the tree panel does when the area is selected, with the panel Startup registered.
        /// </summary>
        static CarbonDioxideSensorView Select(SensorType sensor)
        {
            ScreenNode screen;
            SensorNode node = CarbonDioxideArea(sensor, out screen);
            CarbonDioxideSensorView view = (CarbonDioxideSensorView)GobalData.MainForm.GetPopView("Carbon dioxide");
            view.Config(node, screen);
            GobalData.MainForm.LeftView.treePanelView.SelectNode = node;
            GobalData.MainForm.LeftView.treePanelView.SelectedPropView = view;
            GobalData.MainForm.ScreenNode = screen;
            return view;
        }

        [Fact]
        public void CarbonDioxidePanelWritesWhatItsControlsShowIntoTheArea()
        {
            SensorType sensor = new SensorType();
            CarbonDioxideSensorView view = Select(sensor);
            Find<ComboBox>(view, "skinDecimalPlaces").SelectedIndex = 1;
            Find<NumericUpDown>(view, "numUpDownCorrection").Value = 2.5m;
            Find<CheckBox>(view, "chkBoxCustomText").Checked = true;
            Find<TextBox>(view, "tbSensorCustomText").Text = "CO2";

            Assert.Equal(1, sensor.significantDigits);
            Assert.Equal(2.5f, sensor.correction);
            Assert.Equal(1, sensor.dispaly_fixed_text);
            Assert.Equal("CO2", sensor.fixed_text);
        }

        /// <summary>
        /// A carbon dioxide area with its border, then one without a border node of its own: a
        /// border speed picked in the second one's panel leaves the first one's border as it was.
        /// </summary>
        [Fact]
        public void CarbonDioxideBorderSpeedOfAnAreaWithoutBorderLeavesTheOtherBorder()
        {
            CarbonDioxideSensorView view = Select(new SensorType());
            BroderUnitType first = ((BroderNode)GobalData.MainForm.LeftView.treePanelView.SelectNode.Parent.Children[0]).Obj.broder_unit[0];
            int speed = first.display_speed;
            ScreenNode screen;
            SensorNode second = CarbonDioxideArea(new SensorType(), out screen);
            second.Parent.Children.RemoveAt(0);
            view.Config(second, screen);
            GobalData.MainForm.LeftView.treePanelView.SelectNode = second;
            GobalData.MainForm.ScreenNode = screen;

            ComboBox speeds = Find<ComboBox>(view, "borderSpeedCmb");
            speeds.SelectedIndex = speeds.SelectedIndex == 0 ? 1 : 0;

            Assert.Equal(speed, first.display_speed);
        }

        /// <summary>
        /// An atmospheric pressure area on a first-generation screen that lists one port, saved
        /// with a port name that list lacks and with its unit hidden: the panel loads it whole, so
        /// an edit reaches the area, and the unit stays hidden.
        /// </summary>
        [Fact]
        public void AtmosphericPanelLoadsAnUnlistedPortAndKeepsTheUnitHidden()
        {
            SensorType sensor = new SensorType();
            ScreenNode screen;
            SensorNode node = CarbonDioxideArea(sensor, out screen);
            screen.Obj.potocol_version = 1;
            sensor.sensorAddrType = "USB-RS485(Up/2)";
            sensor.showUnit = 0;
            AtmosphericPressureSensorView view = (AtmosphericPressureSensorView)GobalData.MainForm.GetPopView("Atmospheric pressure");
            view.Config(node, screen);
            GobalData.MainForm.LeftView.treePanelView.SelectNode = node;
            GobalData.MainForm.LeftView.treePanelView.SelectedPropView = view;
            GobalData.MainForm.ScreenNode = screen;

            Find<NumericUpDown>(view, "numUpDownCorrection").Value = 3;

            Assert.Equal(3f, sensor.correction);
            Assert.Equal(0, sensor.showUnit);
        }

        /// <summary>
        /// The middle view's fill-width (TopDockView) shows the new width in the area's own panel,
        /// and its alpha slider (AlphaForm) reaches that panel.
        /// </summary>
        [Fact]
        public void CarbonDioxideAreaTakesTheMiddleViewsWidthAndAlpha()
        {
            SensorType sensor = new SensorType();
            CarbonDioxideSensorView view = Select(sensor);
            GobalData.MainForm.TopView.OnWMaxsizeArea(null, EventArgs.Empty);
            using (AlphaForm alpha = new AlphaForm())
            {
                alpha.Config(100, view);
                Field<TrackBar>(alpha, "picSkinTrackBar").Value = 40;
                typeof(AlphaForm).GetMethod("OnPictureAlphaScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(alpha, new object[] { null, EventArgs.Empty });
            }

            Assert.Equal(128, sensor.w);
            Assert.Equal(128, Find<NumericUpDown>(view, "numUpDownW").Value);
            Assert.Equal(40, sensor.transparency);
        }

        /// <summary>
        /// The glyph of the unit m, which its reference string holds four times, is cut one glyph
        /// wide (not four), by the program's renderer and by the 2018 dynamic-area service's alike.
        /// </summary>
        [Fact]
        public void SensorUnitMIsCutOneGlyphWide()
        {
            SensorType sensor = new SensorType { w = 64, h = 16, font = "Arial", font_size = 12, unit_scale = 100 };
            Func<byte[], int> width = png =>
            {
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(png))
                using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(stream))
                {
                    return bitmap.Width;
                }
            };
            LedshowYQ2018.LedPreivewMethod service = new LedshowYQ2018.LedPreivewMethod();

            int n = width(GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(null, sensor, "n", System.Drawing.Color.Red));
            Assert.InRange(width(GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(null, sensor, "m", System.Drawing.Color.Red)), n, 2 * n);
            n = width(service.OnGetSensorFontModelMaxtriInfo(null, sensor, "n", System.Drawing.Color.Red));
            Assert.InRange(width(service.OnGetSensorFontModelMaxtriInfo(null, sensor, "m", System.Drawing.Color.Red)), n, 2 * n);
        }

        /// <summary>
        /// A PM2.5 area added to program, with a border node of its own or none, as an area saved
        /// before borders were kept has.
        /// </summary>
        static SensorNode Pm25Area(ProgramInfoNode program, bool border)
        {
            SensorType sensor = new SensorType { unique_identifier = Guid.NewGuid().ToString(), name = "PM2.5-1", w = 64, h = 16, font = "Arial", font_size = 12, thresh = 75, normal_color = "#FF00FF00", threshold_color = "#FFFF0000", fixed_text = "", sensorAddrType = "Port 1" };
            SensorNode node = new SensorNode(sensor);
            node.Parent = program;
            program.Children.Add(node);
            if (border)
            {
                program.Children.Insert(0, new BroderNode(new BroderType { association_panel = sensor.unique_identifier, name = "Broder", unique_identifier = Guid.NewGuid().ToString() }));
            }
            return node;
        }

        static ProgramInfoNode Program(int protocol, out ScreenNode screen)
        {
            screen = new ScreenNode(new ScreenType { name = "screen", w = 128, h = 64, potocol_version = protocol, device_name = "test" });
            ProgramInfoNode program = new ProgramInfoNode();
            program.Parent = screen;
            screen.Children.Add(program);
            return program;
        }

        /// <summary>
        /// Average, the second of the first-generation units, is saved as showUnit 0 with its
        /// index in unitType; the panel shows it again, so a later edit keeps it.
        /// </summary>
        [Fact]
        public void Pm25PanelShowsTheAverageUnitItSavedOnAFirstGenerationScreen()
        {
            ScreenNode screen;
            SensorNode node = Pm25Area(Program(1, out screen), false);
            node.Obj.showUnit = 0;
            node.Obj.unitType = 1;
            PM25SensorView view = (PM25SensorView)GobalData.MainForm.GetPopView("PM 2.5");
            view.Config(node, screen);

            Assert.Equal(1, Find<ComboBox>(view, "comboBoxSensorUnit").SelectedIndex);
        }

        /// <summary>
        /// After an area with a border, an area without a border node of its own is selected: a
        /// border speed picked in the panel is not written into the first area's border.
        /// </summary>
        [Fact]
        public void Pm25PanelLeavesTheBorderOfTheAreaShownBefore()
        {
            ScreenNode screen;
            ProgramInfoNode program = Program(2, out screen);
            SensorNode bordered = Pm25Area(program, true);
            SensorNode plain = Pm25Area(program, false);
            PM25SensorView view = (PM25SensorView)GobalData.MainForm.GetPopView("PM 2.5");
            view.Config(bordered, screen);
            BroderUnitType unit = program.Children.OfType<BroderNode>().Single().Obj.broder_unit.Single();
            int speed = unit.display_speed;

            view.Config(plain, screen);
            Find<ComboBox>(view, "borderSpeedCmb").SelectedIndex = speed == 8 ? 0 : 7;

            Assert.Single(program.Children.OfType<BroderNode>().Single().Obj.broder_unit);
            Assert.Equal(speed, unit.display_speed);
        }

        /// <summary>
        /// "None", the second noise unit, picked in the panel hides the unit the area sends.
        /// </summary>
        [Fact]
        public void NoisePanelHidesTheUnitWhenNoneIsPicked()
        {
            ScreenNode screen;
            SensorNode node = Pm25Area(Program(2, out screen), true);
            NoiseSensorView view = (NoiseSensorView)GobalData.MainForm.GetPopView("Noise");
            view.Config(node, screen);
            GobalData.MainForm.LeftView.treePanelView.SelectNode = node;
            GobalData.MainForm.LeftView.treePanelView.SelectedPropView = view;
            GobalData.MainForm.ScreenNode = screen;

            Find<ComboBox>(view, "comboBoxNoiseUnit").SelectedIndex = 1;

            Assert.Equal(0, node.Obj.showUnit);
            Assert.Equal(1, node.Obj.unitType);
        }

        /// <summary>
        /// A negative ions area on a second-generation screen saved with its unit hidden ("None",
        /// showUnit 0, unitType 2) shows "None" again, so a later edit keeps the unit hidden.
        /// </summary>
        [Fact]
        public void NegativeIonsPanelShowsTheNoneUnitItSaved()
        {
            ScreenNode screen;
            SensorNode node = Pm25Area(Program(2, out screen), true);
            node.Obj.showUnit = 0;
            node.Obj.unitType = 2;
            NegativeOxygenIonsSensorView view = (NegativeOxygenIonsSensorView)GobalData.MainForm.GetPopView("Negative ions");
            view.Config(node, screen);

            Assert.Equal(2, Find<ComboBox>(view, "comboBoxSensorUnit").SelectedIndex);
        }

        /// <summary>
        /// A wind speed area of a first-generation screen with two decimal places, shown after an
        /// area of a second-generation screen (whose precision is capped at 1), loads its places.
        /// </summary>
        [Fact]
        public void WindSpeedPanelLoadsTwoDecimalPlacesAfterASecondGenerationArea()
        {
            ScreenNode screen2, screen1;
            SensorNode second = Pm25Area(Program(2, out screen2), true);
            SensorNode first = Pm25Area(Program(1, out screen1), false);
            first.Obj.significantDigits = 2;
            WindSpeedSensorView view = (WindSpeedSensorView)GobalData.MainForm.GetPopView("Wind speed");
            view.Config(second, screen2);
            view.Config(first, screen1);

            Assert.Equal(2m, Find<NumericUpDown>(view, "numUpDownDecimalPlaces").Value);
        }

        [Fact]
        public void SensorPreviewDrawsTheValueUnitAndTextOfTheArea()
        {
            SensorType sensor = new SensorType();
            ScreenNode screen;
            SensorNode node = CarbonDioxideArea(sensor, out screen);
            sensor.significantDigits = 1;
            sensor.correction = 2.5f;
            sensor.dispaly_fixed_text = 1;
            sensor.fixed_text = "CO2";

            LedAreaInfo.SensorAreaData area = UtiltsHelper.OnCreateSensorStruct(node, 2);

            Assert.Equal("2.5", Text(area.m_text));
            Assert.Equal("ppm", Text(area.m_unit));
            Assert.Equal("CO2", Text(area.m_statictext));
            Assert.Equal(1, area.m_text_enable);
            Assert.Equal(12, area.m_fontsize);
            Assert.Equal("Arial", Text(area.m_font));
        }

        /// <summary>
        /// An atmospheric pressure area saved with the second sensor type, which only three screen
        /// models list, shown for a screen of another model: the panel cannot load that type, and
        /// an edit in it still reaches the area.
        /// </summary>
        [Fact]
        public void AtmosphericPanelTakesEditsAfterAnAreaItCouldNotLoad()
        {
            SensorType sensor = new SensorType();
            ScreenNode screen;
            SensorNode node = CarbonDioxideArea(sensor, out screen);
            sensor.sensor_type = 1;
            AtmosphericPressureSensorView view = (AtmosphericPressureSensorView)GobalData.MainForm.GetPopView("Atmospheric pressure");
            view.Config(node, screen);
            GobalData.MainForm.LeftView.treePanelView.SelectNode = node;
            GobalData.MainForm.LeftView.treePanelView.SelectedPropView = view;
            GobalData.MainForm.ScreenNode = screen;

            NumericUpDown correction = Find<NumericUpDown>(view, "numUpDownCorrection");
            correction.Value = correction.Value == 4 ? 5 : 4;

            Assert.Equal((float)correction.Value, sensor.correction);
        }
    }
}
