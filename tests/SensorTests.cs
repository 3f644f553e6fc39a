using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Alrerel.DynamicallyPre;
using Alrerel.Xml;
using LedshowYQ.Model;
using LedshowYQ.PopView;
using LedshowYQ.Utils;
using LedshowYQ.UtilsView;
using Xunit;

namespace LedshowYQ.Tests
{
    /// <summary>
    /// The sensor areas: a property panel made and registered as Startup does, edited through its
    /// own controls, and the SensorAreaData the panels hand to the preview renderer.
    /// </summary>
    public class SensorTests
    {
        static readonly object gate = new object();

        /// <summary>
        /// The main window as Startup builds it before its panel jobs run. The border styles are
        /// read from image\border beside the program when the tree panel is made, so a blank
        /// style is put there first if the folder has none.
        /// </summary>
        static LedshowYQMain MainWindow()
        {
            lock (gate)
            {
                if (GobalData.MainForm == null)
                {
                    string border = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "image", "border");
                    Directory.CreateDirectory(Path.Combine(border, "convert"));
                    if (Directory.GetFiles(border).Length == 0)
                    {
                        using (Bitmap blank = new Bitmap(64, 8))
                        {
                            blank.Save(Path.Combine(border, "M8_0"));
                        }
                    }
                    GobalData.YB_FmMain_Set_Settings_Folder_Path();
                    GobalData.OnInitConfigSettingsXmlDoc();
                    GobalData.OnInitalAppConfig();
                    GobalData.InitProjectFolderPath();
                    GobalData.MainForm = new LedshowYQMain();
                }
                return GobalData.MainForm;
            }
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
            SensorNode node = new SensorNode(sensor);
            node.Parent = program;
            program.Children.Add(node);
            program.Children.Insert(0, new BroderNode(new BroderType { association_panel = sensor.unique_identifier, name = "Broder", unique_identifier = Guid.NewGuid().ToString() }));
            return node;
        }

        [Fact]
        public void CarbonDioxidePanelWritesWhatItsControlsShowIntoTheArea()
        {
            LedshowYQMain main = MainWindow();
            TreePanelView tree = Find<TreePanelView>(main, "treePanelView");
            CarbonDioxideSensorView made = new CarbonDioxideSensorView(tree);
            Find<NumericUpDown>(made, "numUpDownW").Minimum = GobalData.AreaMinW;
            Find<NumericUpDown>(made, "numUpDownH").Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(made, "Carbon dioxide");
            SensorType sensor = new SensorType();
            ScreenNode screen;
            SensorNode node = CarbonDioxideArea(sensor, out screen);

            // what the tree panel does when the area is selected
            CarbonDioxideSensorView view = (CarbonDioxideSensorView)main.GetPopView("Carbon dioxide");
            view.Config(node, screen);
            tree.SelectedPropView = view;
            Find<ComboBox>(view, "skinDecimalPlaces").SelectedIndex = 1;
            Find<NumericUpDown>(view, "numUpDownCorrection").Value = 2.5m;
            Find<CheckBox>(view, "chkBoxCustomText").Checked = true;
            Find<TextBox>(view, "tbSensorCustomText").Text = "CO2";

            Assert.Same(made, view);
            Assert.Equal(1, sensor.significantDigits);
            Assert.Equal(2.5f, sensor.correction);
            Assert.Equal(1, sensor.dispaly_fixed_text);
            Assert.Equal("CO2", sensor.fixed_text);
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
    }
}
