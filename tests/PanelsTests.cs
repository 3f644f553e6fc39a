using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowYQ.Model;
using LedshowYQ.PopView;
using LedshowYQ.Preview.ColorComBox;
using LedshowYQ.UtilsView;
using Xunit;

namespace LedshowYQ.Tests
{
    /// <summary>
    /// The area panels of a program: each is made and registered as Startup does, configured with
    /// its area as the tree panel does on a selection, and edited through its own controls and the
    /// dialogs they open; the area's node and the program XML the project saves then hold the edit.
    /// </summary>
    public class PanelsTests
    {
        static readonly object gate = new object();
        static readonly string files = Path.Combine(Path.GetTempPath(), "ledshow-panels-tests");

        /// <summary>
        /// The main window as Startup builds it. The tree panel reads its border styles from
        /// image\border beside the program, so a blank style is put there if there is none. This
        /// machine has none of the nine Windows fonts the default font list looks for, so all fonts
        /// are read (the Load.PCAllFonts setting).
        /// </summary>
        static LedshowYQMain MainWindow()
        {
            lock (gate)
            {
                if (GobalData.MainForm == null)
                {
                    string border = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "image", "border");
                    Directory.CreateDirectory(Path.Combine(border, "convert"));
                    if (!File.Exists(Path.Combine(border, "M8_0")))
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
                GobalData.LoadPCAllFonts = 1;
                Directory.CreateDirectory(files);
                return GobalData.MainForm;
            }
        }

        /// <summary>
        /// The panel registered under the page name as Startup registers it (made once), and handed
        /// an area of a new program of a second-generation 128 x 64 screen, with the area's border
        /// node, as the main form's Add menu makes them and the tree panel configures them.
        /// </summary>
        static T Panel<T>(string page, Func<TreePanelView, T> make, AbstractTreeNode area, object areaType, Action<T, ScreenNode> config) where T : UserControl
        {
            LedshowYQMain main = MainWindow();
            TreePanelView tree = main.LeftView.treePanelView;
            if (main.GetPopView(page) == null)
            {
                T made = make(tree);
                Find<NumericUpDown>(made, "numUpDownW").Minimum = GobalData.AreaMinW;
                Find<NumericUpDown>(made, "numUpDownH").Minimum = GobalData.AreaMinH;
                GobalData.AddPanelPage(made, page);
            }
            ScreenNode screen = new ScreenNode(new ScreenType { name = "screen", w = 128, h = 64, potocol_version = 2, device_name = "test" });
            ProgramInfoNode program = new ProgramInfoNode();
            program.Parent = screen;
            screen.Children.Add(program);
            area.Parent = program;
            program.Children.Add(area);
            program.Obj.Items.Add(areaType);
            string id = (string)areaType.GetType().GetProperty("unique_identifier").GetValue(areaType, null);
            BroderNode border = new BroderNode(new BroderType { association_panel = id, name = "Broder", unique_identifier = Guid.NewGuid().ToString() });
            program.Children.Insert(0, border);
            program.Obj.Items.Insert(0, border.Obj);

            T view = (T)main.GetPopView(page);
            config(view, screen);
            tree.SelectedPropView = view;
            return view;
        }

        static PictureNode PictureArea(int windowType)
        {
            PictureNode node = new PictureNode();
            node.Obj.name = "Image/Text-1";
            node.Obj.unique_identifier = Guid.NewGuid().ToString();
            node.Obj.w = 64;
            node.Obj.h = 32;
            node.Obj.transparency = 100;
            node.Obj.window_type = windowType;
            return node;
        }

        /// <summary>
        /// A time area with the date, week and time shown. The renderer stand-in names no formats
        /// (led_Content's lists are empty), so the lists the start reads from the renderer are given
        /// here.
        /// </summary>
        static TimeView TimePanel(out TimeNode area)
        {
            GobalData.YMDInfos = new[] { "2024-01-31", "2024/01/31", "31-01-2024" };
            GobalData.WeekInfos = new[] { "Monday", "Mon" };
            GobalData.HMSInfos = new[] { "12:59:59", "12:59", "8:59:59" };
            GobalData.IsFirstInitTime = true;
            TimeNode node = new TimeNode(new TimeType
            {
                name = "Time-1", unique_identifier = Guid.NewGuid().ToString(), w = 64, h = 32, transparency = 100,
                font = "DejaVu Sans", font_size = 12, combat_day = "0", fixed_text = "", fixed_text_color = "#FFFFFFFF",
                ymd_enable = 1, ymd_format = "0", ymd_color = "#FFFF0000",
                week_enable = 1, week_format = "0", week_color = "#FFFFFF00",
                time_enable = 1, time_format = "0", time_color = "#FF00FF00"
            });
            area = node;
            return Panel("Time", tree => new TimeView(tree), node, node.Obj, (TimeView view, ScreenNode screen) => view.Config(node, screen));
        }

        /// <summary>
        /// The program XML the project writes for the area's program, read back.
        /// </summary>
        static ProgramType SavedProgram(AbstractTreeNode area)
        {
            string xml = Path.Combine(files, Guid.NewGuid() + ".xml");
            GobalData.NodeHelpers.WriteSingleProgramToFile(xml, (ProgramInfoNode)area.Parent);
            return ProgramType.LoadFromFile(xml);
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandchild in All(child))
                {
                    yield return grandchild;
                }
            }
        }

        /// <summary>
        /// Answers the next dialog a panel opens, as its user would: the timer ticks in the dialog's
        /// own message loop. Returns how many dialogs were answered once the action is done.
        /// </summary>
        static int Answering(Action<Form> answer, Action act)
        {
            int answered = 0;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form open in new ArrayList(Application.OpenForms))
                {
                    if (open.Visible && (open.GetType().Name == "DialogForm" || open.GetType().Name == "MessageBoxForm"))
                    {
                        answered++;
                        answer(open);
                        break;
                    }
                }
            };
            timer.Start();
            try
            {
                act();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return answered;
        }

        /// <summary>
        /// Types the files into the open-file dialog's name box and presses Open; a message is
        /// closed.
        /// </summary>
        static Action<Form> PickFiles(params string[] paths)
        {
            return dialog =>
            {
                if (dialog.GetType().Name == "MessageBoxForm")
                {
                    dialog.Close();
                    return;
                }
                ComboBox name = All(dialog).OfType<ComboBox>().First(box => box.DropDownStyle == ComboBoxStyle.DropDown);
                name.Text = string.Join(" ", paths.Select(path => "\"" + path + "\""));
                ((IButtonControl)dialog.AcceptButton).PerformClick();
            };
        }

        static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        static void OpenFiles(UserControl view)
        {
            ToolStripItem open = Find<ToolStrip>(view, "toolStripToolbar").Items.Find("toolStpBtnOpenFile", true)[0];
            open.PerformClick();
        }

        static string Image(string name)
        {
            string path = Path.Combine(files, Guid.NewGuid() + name);
            using (Bitmap bitmap = new Bitmap(32, 16))
            {
                bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            return path;
        }

        [Fact]
        public void PictureAreaTakesTwoImageFilesIntoItsNodeAndXml()
        {
            PictureNode node = PictureArea(1);
            GobalData.IsFirstInitPic = true;
            PictureView1 view = Panel("Picture", tree => new PictureView1(tree), node, node.Obj, (PictureView1 v, ScreenNode s) => v.Config(node, s));
            string first = Image("a.png"), second = Image("b.png");

            Assert.Equal(1, Answering(PickFiles(first, second), () => OpenFiles(view)));

            Assert.Equal(new[] { first, second }, node.Obj.Items.Select(item => item.file_path));
            Assert.Equal(new[] { 1, 2 }, node.Obj.Items.Select(item => item.order));
            Assert.Equal("/share/" + node.Obj.Items[0].unique_identifier + ".png", node.Obj.Items[0].file);
            Assert.Equal(node.Obj.Items, node.Children.Cast<PictureUnitNode>().Select(unit => unit.Obj));
            PictureType saved = SavedProgram(node).Items.OfType<PictureType>().Single();
            Assert.Equal(new[] { first, second }, saved.Items.Select(item => item.file_path));
        }

        /// <summary>
        /// A file that reads as no image is refused with one message, before anything is added.
        /// </summary>
        [Fact]
        public void PictureAreaRefusesAFileThatIsNoImage()
        {
            PictureNode node = PictureArea(1);
            PictureView1 view = Panel("Picture", tree => new PictureView1(tree), node, node.Obj, (PictureView1 v, ScreenNode s) => v.Config(node, s));
            string broken = Path.Combine(files, Guid.NewGuid() + "broken.png");
            File.WriteAllText(broken, "no picture");

            // the open-file dialog, then the one message
            Assert.Equal(2, Answering(PickFiles(broken), () => OpenFiles(view)));
            Assert.Empty(node.Obj.Items);
            Assert.Empty(node.Children);
        }

        [Fact]
        public void SubtitleAreaTakesATextIntoItsNodeAndXml()
        {
            PictureNode node = PictureArea(3);
            SubtitleView view = Panel("Subtitle", tree => new SubtitleView(tree), node, node.Obj, (SubtitleView v, ScreenNode s) => v.Config(node, s));
            string text = Path.Combine(files, Guid.NewGuid() + ".txs");
            File.WriteAllText(text, "Welcome to the LED screen");

            Assert.Equal(1, Answering(PickFiles(text), () => OpenFiles(view)));

            PictureUnitType unit = node.Obj.Items.Single();
            Assert.Equal(text, unit.file_path);
            Assert.Equal(100, unit.file_type);
            Assert.Equal("/share/" + unit.unique_identifier + ".txs", unit.file);
            Assert.Same(unit, ((PictureUnitNode)node.Children.Single()).Obj);
            Assert.Equal(text, Find<ListBox>(view, "listBoxPicture").Items[0]);
            Assert.Equal(text, SavedProgram(node).Items.OfType<PictureType>().Single().Items.Single().file_path);
        }

        [Fact]
        public void TimeAreaTakesItsSettingsIntoItsNodeAndXml()
        {
            TimeNode node;
            TimeView view = TimePanel(out node);

            Find<CheckBox>(view, "chkBoxWeek").Checked = false;
            Find<ComboBox>(view, "comboBoxTime").SelectedIndex = 1;
            Find<TextBox>(view, "txtBoxCustomText").Text = "Beijing";

            Assert.Equal(0, node.Obj.week_enable);
            Assert.Equal("1", node.Obj.time_format);
            Assert.Equal("Beijing", node.Obj.fixed_text);
            TimeType saved = SavedProgram(node).Items.OfType<TimeType>().Single();
            Assert.Equal(0, saved.week_enable);
            Assert.Equal("1", saved.time_format);
            Assert.Equal("Beijing", saved.fixed_text);
        }

        /// <summary>
        /// A place that runs off the screen is refused: the area keeps its place and the spinner
        /// goes back to it.
        /// </summary>
        [Fact]
        public void TimeAreaRefusesAPlaceOffTheScreen()
        {
            TimeNode node;
            TimeView view = TimePanel(out node);
            NumericUpDown x = Find<NumericUpDown>(view, "numUpDownX");

            x.Value = 100;

            Assert.Equal(0, node.Obj.x);
            Assert.Equal(0, x.Value);
            Assert.Equal(64, node.Obj.w);
        }

        /// <summary>
        /// The colour box opens the colour dialog; the colour picked there becomes the box's colour
        /// and, through the box's Click, the area's.
        /// </summary>
        [Fact]
        public void ColourBoxGivesThePickedColourToTheTimeArea()
        {
            TimeNode node;
            TimeView view = TimePanel(out node);
            ColorCombox box = Find<ColorCombox>(view, "colorComboBoxTime");
            Color picked = Color.Empty;

            Assert.Equal(1, Answering(dialog =>
            {
                PropertyInfo colour = null;
                foreach (Control swatch in All(dialog).Where(control => control.GetType().Name == "SmallColorControl"))
                {
                    colour = swatch.GetType().GetProperty("InternalColor");
                    picked = (Color)colour.GetValue(swatch, null);
                    if (picked.ToArgb() != box.SelectColor.ToArgb())
                    {
                        Click(swatch);
                        break;
                    }
                }
                All(dialog).OfType<Button>().First(button => button.Text == "OK").PerformClick();
            }, () => Click(box)));

            Assert.Equal(picked.ToArgb(), box.SelectColor.ToArgb());
            Assert.Equal(GlobalHelper.OnConvertColorToString(box.SelectColor, "#FFFFF"), node.Obj.time_color);
        }
    }
}
