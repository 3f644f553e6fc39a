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
using LedshowYQ.Language;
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
        /// The main window as Startup builds it, in English, with the test's folder as the program's
        /// folder (its settings are shipped there), and the property panels these tests use
        /// registered as Startup registers them. The tree panel reads its border styles from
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
                    // xunit makes the test's domain with the program's folder written without its
                    // closing '/', which the program's paths (BaseDirectory + "image\\border\\")
                    // expect, as a started program has it
                    string folder = AppDomain.CurrentDomain.BaseDirectory;
                    if (!folder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        AppDomainSetup setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppDomain.CurrentDomain, null);
                        setup.ApplicationBase = folder + Path.DirectorySeparatorChar;
                    }
                    string border = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "image", "border");
                    Directory.CreateDirectory(Path.Combine(border, "convert"));
                    if (!File.Exists(Path.Combine(border, "M8_0")))
                    {
                        using (Bitmap blank = new Bitmap(64, 8))
                        {
                            blank.Save(Path.Combine(border, "M8_0"));
                        }
                    }
                    GobalData.ProjectPath = GobalData.appPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
                    GobalData.gdata_yb_appsoft_settings_path = GobalData.ProjectPath + "\\settings";
                    GobalData.YB_FmMain_Set_Settings_Folder_Path();
                    GobalData.OnInitConfigSettingsXmlDoc();
                    GobalData.languageTypeEnum = LanguageTypeEnum.English;
                    GobalData.CurrentLanguage = testread.GetDescription(GobalData.languageTypeEnum);
                    GobalData.OnInitalAppConfig();
                    GobalData.InitProjectFolderPath();
                    GobalData.MainForm = new LedshowYQMain();
                }
                GobalData.LoadPCAllFonts = 1;
                TreePanelView tree = GobalData.MainForm.LeftView.treePanelView;
                if (GobalData.MainForm.GetPopView("Picture") == null)
                {
                    GobalData.AddPanelPage(new ProgramView(), "Program");
                    GobalData.AddPanelPage(new TimeView(tree) { numUpDownW = { Minimum = GobalData.AreaMinW }, numUpDownH = { Minimum = GobalData.AreaMinH } }, "Time");
                    GobalData.AddPanelPage(new PictureView1(tree) { numUpDownW = { Minimum = GobalData.AreaMinW }, numUpDownH = { Minimum = GobalData.AreaMinH } }, "Picture");
                    GobalData.AddPanelPage(new SubtitleView(tree) { numUpDownW = { Minimum = GobalData.AreaMinW }, numUpDownH = { Minimum = GobalData.AreaMinH } }, "Subtitle");
                }
                Directory.CreateDirectory(files);
                return GobalData.MainForm;
            }
        }

        /// <summary>
        /// The area that one of the main form's Add menu items makes in the program of a new project
        /// (one group, one screen, one program) loaded into the tree panel. The item selects the new
        /// area in the tree, which hands it to its panel; that panel is returned. The start's flags
        /// say each panel is shown for the first time, so it fills its lists.
        /// </summary>
        static T AddArea<T>(Action<LedshowYQMain> add, out AbstractTreeNode area) where T : UserControl
        {
            LedshowYQMain main = MainWindow();
            GobalData.IsFirstInitPic = GobalData.IsFirstInitSub = GobalData.IsFirstInitTime = true;
            TreePanelView tree = main.LeftView.treePanelView;
            string project = "panels_" + Guid.NewGuid().ToString("N") + ".xml";
            GobalData.xmlHelper.OnCreateScreenXml(project);
            string error;
            tree.StartUp(GobalData.ProjectPath + GobalData.projectPath + project, true, false, false, out error);
            // the tree raises its selection events once it has its window, as on the shown main form
            IntPtr window = tree.programTreeView.Handle;
            tree.programTreeView.SelectedNode = tree.programTreeView.Nodes[0].Nodes[0].Nodes[0];

            add(main);

            area = (AbstractTreeNode)tree.programTreeView.SelectedNode.Tag;
            return (T)tree.SelectedPropView;
        }

        /// <summary>
        /// A time area. The renderer stand-in names no formats (led_Content's lists are empty), so
        /// the lists the start reads from the renderer are given here, as long as the Add menu's
        /// default styles need (date 17, week 1, time 15).
        /// </summary>
        static TimeView TimePanel(out TimeNode node)
        {
            GobalData.YMDInfos = Enumerable.Range(0, 18).Select(style => "date " + style).ToArray();
            GobalData.WeekInfos = Enumerable.Range(0, 3).Select(style => "week " + style).ToArray();
            GobalData.HMSInfos = Enumerable.Range(0, 16).Select(style => "time " + style).ToArray();
            AbstractTreeNode area;
            TimeView view = AddArea<TimeView>(main => main.OnAddTimePanelClick(null, EventArgs.Empty), out area);
            node = (TimeNode)area;
            return view;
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
            AbstractTreeNode area;
            PictureView1 view = AddArea<PictureView1>(main => main.OnAddPictureClick(null, EventArgs.Empty), out area);
            PictureNode node = (PictureNode)area;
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
            AbstractTreeNode area;
            PictureView1 view = AddArea<PictureView1>(main => main.OnAddPictureClick(null, EventArgs.Empty), out area);
            PictureNode node = (PictureNode)area;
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
            AbstractTreeNode area;
            SubtitleView view = AddArea<SubtitleView>(main => main.OnAddTextPanelClick(null, EventArgs.Empty), out area);
            PictureNode node = (PictureNode)area;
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
            int screenWidth = ((ScreenNode)node.Parent.Parent).Obj.w, place = node.Obj.x, width = node.Obj.w;

            x.Value = screenWidth - width + 1;

            Assert.Equal(place, node.Obj.x);
            Assert.Equal(place, x.Value);
            Assert.Equal(width, node.Obj.w);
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
