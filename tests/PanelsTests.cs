using System;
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
    public class PanelsTests : IDisposable
    {
        static readonly string files = Path.Combine(Path.GetTempPath(), "ledshow-panels-tests");

        // the tests load a project of their own into the tree panel; the program's comes back after
        private readonly string project = ProgramStart.MainWindow().LeftView.treePanelView.SaveGroupPath;

        public void Dispose()
        {
            GobalData.MainForm.LeftView.treePanelView.StartUp(project, true, false, false, out string error);
        }

        /// <summary>
        /// The area that one of the main form's Add menu items makes in the program of a new project
        /// (one group, one screen, one program) loaded into the tree panel. The item selects the new
        /// area in the tree, which hands it to its panel; that panel is returned.
        /// </summary>
        static T AddArea<T>(Action<LedshowYQMain> add, out AbstractTreeNode area) where T : UserControl
        {
            LedshowYQMain main = ProgramStart.MainWindow();
            Directory.CreateDirectory(files);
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
        /// A time area.
        /// </summary>
        static TimeView TimePanel(out TimeNode node)
        {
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
        /// Answers the dialogs and messages that the action opens, as their user would; the
        /// program's other windows are left alone. Returns how many were answered.
        /// </summary>
        static int Answering(Action<Form> answer, Action act)
        {
            int answered = 0;
            DialogHelpers.OnModal(act, open =>
            {
                if (open.GetType().Name == "DialogForm" || open.GetType().Name == "MessageBoxForm")
                {
                    answered++;
                    answer(open);
                }
            });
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

        /// <summary>
        /// After a file that reads as no image is refused, the area still takes the user's edits:
        /// its new name goes into the node.
        /// </summary>
        [Fact]
        public void PictureAreaTakesEditsAfterRefusingAFile()
        {
            AbstractTreeNode area;
            PictureView1 view = AddArea<PictureView1>(main => main.OnAddPictureClick(null, EventArgs.Empty), out area);
            string broken = Path.Combine(files, Guid.NewGuid() + "broken.png");
            File.WriteAllText(broken, "no picture");
            Answering(PickFiles(broken), () => OpenFiles(view));

            Find<TextBox>(view, "txtBoxName").Text = "Renamed";

            Assert.Equal("Renamed", ((PictureNode)area).Obj.name);
        }

        /// <summary>
        /// A picture of the area's own shape but larger, scaled to fit: a 98x49 picture in a 64x32
        /// area has equal ratios, yet its scaled size rounds down to 63x31. It is still drawn, by the
        /// program's converter and by the 2018 dynamic-area service's alike.
        /// </summary>
        [Fact]
        public void PictureOfTheAreasShapeWhoseScaledSizeRoundsDownIsStillDrawn()
        {
            Directory.CreateDirectory(files);
            string path = Path.Combine(files, Guid.NewGuid() + "red.png");
            using (Bitmap bitmap = new Bitmap(98, 49))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.Red);
                }
                bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }

            using (Bitmap shown = FormPublicMethod.OnConvertPicture(path, new Size(64, 32), 1))
            {
                Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(32, 16).ToArgb());
            }
            // the service's FormPublicMethod is internal to it
            MethodInfo convert = typeof(LedshowYQ2018.LedPreivewMethod).Assembly.GetType("LedshowYQ2018.FormPublicMethod").GetMethod("OnConvertPicture");
            using (Bitmap shown = (Bitmap)convert.Invoke(null, new object[] { path, new Size(64, 32), 1 }))
            {
                Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(32, 16).ToArgb());
            }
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

            // the first effect chosen goes to the text just added
            ComboBox effects = Find<ComboBox>(view, "cmbDisplayEffects");
            effects.SelectedIndex = effects.SelectedIndex == 1 ? 2 : 1;
            Assert.Equal(Utils.UtiltsHelper.OnDisplayEffectNameGetEffectIndex(effects.SelectedItem.ToString()), unit.display_effects);
        }

        /// <summary>
        /// A picture of the user's added to a colourful subtitle area and then deleted from it:
        /// the area loses the picture, the user's file stays.
        /// </summary>
        [Fact]
        public void ColorfulSubtitlePictureDeletedLeavesTheUsersFile()
        {
            ColorfulSubtitleView view = AddArea<ColorfulSubtitleView>(main => typeof(LedshowYQMain).GetMethod("OnAddColorful", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty }), out AbstractTreeNode area);
            ColorTextNode node = (ColorTextNode)area;
            string picture = Image("c.png");
            Answering(PickFiles(picture), () => typeof(ColorfulSubtitleView).GetMethod("OnAddUnitPicClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty }));
            Assert.Equal(picture, node.Obj.Items.OfType<PictureColorfulUnitType>().Single().file);
            // the area selected again lists the picture, which is selected and deleted
            view.Config(node, (ScreenNode)node.Parent.Parent);
            Find<ListBox>(view, "unitListBox").SelectedIndex = 0;

            typeof(ColorfulSubtitleView).GetMethod("OnDeleteUnitPicClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty });

            Assert.Empty(node.Obj.Items.OfType<PictureColorfulUnitType>());
            Assert.True(File.Exists(picture));
        }

        static void WhileBusy(Func<bool> busy)
        {
            for (int i = 0; i < 1000 && busy(); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// A subtitle page made in the editor, the project saved as by File > Program file Save As
        /// into a new folder, then File > Open of the saved screen file: the project is loaded from that folder, with the
        /// subtitle and its page.
        /// </summary>
        [Fact]
        public void ProjectSavedAsWithASubtitleIsOpenedAgain()
        {
            SubtitleView view = AddArea<SubtitleView>(main => main.OnAddTextPanelClick(null, EventArgs.Empty), out AbstractTreeNode area);
            PictureNode node = (PictureNode)area;
            LedshowYQMain main = GobalData.MainForm;
            string folder = Path.Combine(files, Guid.NewGuid().ToString("N"));
            KeepingProjectPaths(() =>
            {
                // the Subtitle button: the editor opens on a new page
                Find<ToolStrip>(view, "toolStripToolbar").Items.Find("rtextToolStripButton", true)[0].PerformClick();
                WhileBusy(() => !File.Exists(GobalData.ProjectPath + node.Obj.Items.Single().file_path));

                // what the Save As job writes into the folder picked
                Assert.True((bool)typeof(LedshowYQMain).GetMethod("OnExportProgram", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { ImportExportStyle.All, folder, "", 2 }));

                main.programSaved = false;
                // the question whether to save first (Cancel), then the open-file dialog
                Assert.Equal(2, Answering(PickFiles(Path.Combine(folder, "screen.xml")), () => typeof(LedshowYQMain).GetMethod("OnOpenToolStripMenuItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty })));

                Assert.Equal(folder + Path.DirectorySeparatorChar, GobalData.ProjectPath);
                PictureNode opened = GobalData.ScreenNodes[0].Children[0].Children[0].Children[0].Children.OfType<PictureNode>().Single();
                Assert.Equal(node.Obj.name, opened.Obj.name);
                Assert.True(File.Exists(GobalData.ProjectPath + opened.Obj.Items.Single().file_path));
            });
        }

        /// <summary>
        /// A project saved as into a new folder and opened from there, a program added with Add
        /// Program, then File > Save: the program's file is in the folder's program_list and the
        /// project opened again holds the program.
        /// </summary>
        [Fact]
        public void ProgramAddedToAnOpenedProjectIsSavedInIt()
        {
            LedshowYQMain main = ProgramStart.MainWindow();
            TreePanelView tree = main.LeftView.treePanelView;
            GobalData.xmlHelper.OnCreateScreenXml("panels_open.xml");
            tree.StartUp(GobalData.ProjectPath + GobalData.projectPath + "panels_open.xml", true, false, false, out string error);
            MethodInfo open = typeof(LedshowYQMain).GetMethod("OnOpenToolStripMenuItemClick", BindingFlags.NonPublic | BindingFlags.Instance);
            string folder = Path.Combine(files, Guid.NewGuid().ToString("N"));
            KeepingProjectPaths(() =>
            {
                // what the Save As job writes into the folder picked, then File > Open of its screen file
                Assert.True((bool)typeof(LedshowYQMain).GetMethod("OnExportProgram", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { ImportExportStyle.All, folder, "", 2 }));
                main.programSaved = true;
                Answering(PickFiles(Path.Combine(folder, "screen.xml")), () => open.Invoke(main, new object[] { null, EventArgs.Empty }));
                IntPtr window = tree.programTreeView.Handle;
                tree.programTreeView.SelectedNode = tree.programTreeView.Nodes[0].Nodes[0].Nodes[0];
                main.OnAddProgramClick(null, EventArgs.Empty);
                string name = tree.programTreeView.SelectedNode.Text;
                string screen = ((ScreenNode)tree.programTreeView.SelectedNode.Parent.Tag).Obj.unique_identifier;
                main.OnSavePorgramXml(null, EventArgs.Empty);

                Assert.True(File.Exists(Path.Combine(folder, "program_list", screen + "-" + name + ".xml")));
                Answering(PickFiles(Path.Combine(folder, "screen.xml")), () => open.Invoke(main, new object[] { null, EventArgs.Empty }));
                Assert.Contains(name, tree.programTreeView.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            });
        }

        /// <summary>
        /// File > Export of a screen with a barcode, whose program holds a picture area with two
        /// pictures, to a folder named other than the one suggested, then File > Import of that folder
        /// answered No (create new) once the project's screen has another barcode: the import job
        /// succeeds, and the group it adds holds the exported screen with its program, whose file and
        /// pictures File > Save leaves in the project.
        /// </summary>
        [Fact]
        public void ExportedScreenIsImportedAsANewOneWithItsProgram()
        {
            // a picture area holding two pictures
            PictureView1 pictures = AddArea<PictureView1>(m => m.OnAddPictureClick(null, EventArgs.Empty), out AbstractTreeNode area);
            Answering(PickFiles(Image("a.png"), Image("b.png")), () => OpenFiles(pictures));
            LedshowYQMain main = GobalData.MainForm;
            ScreenNode screen = (ScreenNode)GobalData.ScreenNodes[0].Children[0].Children[0];
            screen.Obj.barcode = "5187642870592681";
            string folder = Path.Combine(files, Guid.NewGuid().ToString("N"));
            List<string> notices = new List<string>();
            System.ComponentModel.BackgroundWorker worker = main.bgWorker;
            try
            {
                // File > Export with the folder typed into its dialog, then the import job as File > Import hands it to the main form's worker
                foreach (bool export in new[] { true, false })
                {
                    main.bgWorker = new System.ComponentModel.BackgroundWorker { WorkerReportsProgress = true };
                    main.bgWorker.DoWork += (System.ComponentModel.DoWorkEventHandler)Delegate.CreateDelegate(typeof(System.ComponentModel.DoWorkEventHandler), main, "OnDoWorkAnimate");
                    main.bgWorker.ProgressChanged += (sender, e) => notices.Add((string)e.UserState);
                    if (export)
                    {
                        Answering(PickFiles(folder), () => typeof(LedshowYQMain).GetMethod("OnExportToolStripMenuItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty }));
                    }
                    else
                    {
                        main.bgWorker.RunWorkerAsync(new object[] { LedCommThreadType.ImportProject, folder, GobalData.ProjectPath + GobalData.projectPath, true });
                    }
                    WhileBusy(() => main.bgWorker.IsBusy);
                    // after the export, the project's screen is another controller
                    screen.Obj.barcode = "5875138001685269";
                }
            }
            finally
            {
                main.bgWorker = worker;
            }

            Assert.Contains("Export successed!", notices);
            Assert.Contains("Import successed!", notices);
            ScreenNode imported = (ScreenNode)GobalData.ScreenNodes[0].Children.Last().Children.Single();
            Assert.Equal("5187642870592681", imported.Obj.barcode);
            ProgramInfoNode program = imported.Children.OfType<ProgramInfoNode>().Single();
            main.OnSavePorgramXml(null, EventArgs.Empty);
            Assert.Equal(program.Obj.path, GroupHelper.Load(main.LeftView.treePanelView.SaveGroupPath).Items.Last().Items.Single().Items.Single().path);
            Assert.True(File.Exists(GobalData.ProjectPath + program.Obj.path));
            PictureType picture = ProgramType.LoadFromFile(GobalData.ProjectPath + program.Obj.path).Items.OfType<PictureType>().Single();
            Assert.Equal(2, picture.Items.Count(unit => File.Exists(GobalData.ProjectPath + unit.file_path)));
        }

        /// <summary>
        /// As above, with two different pictures, the first of which is gone from the exported
        /// folder before File > Import: the import job still succeeds, and the imported picture area
        /// keeps the second picture, copied into the project.
        /// </summary>
        [Fact]
        public void ExportedScreenMissingAPictureIsImportedWithTheOthers()
        {
            PictureView1 pictures = AddArea<PictureView1>(m => m.OnAddPictureClick(null, EventArgs.Empty), out AbstractTreeNode area);
            string first = Image("a.png"), second = Path.Combine(files, Guid.NewGuid() + "b.png");
            using (Bitmap bitmap = new Bitmap(16, 16))
            {
                bitmap.Save(second, System.Drawing.Imaging.ImageFormat.Png);
            }
            Answering(PickFiles(first, second), () => OpenFiles(pictures));
            LedshowYQMain main = GobalData.MainForm;
            ScreenNode screen = (ScreenNode)GobalData.ScreenNodes[0].Children[0].Children[0];
            screen.Obj.barcode = "5187642870592681";
            string folder = Path.Combine(files, Guid.NewGuid().ToString("N"));
            List<string> notices = new List<string>();
            System.ComponentModel.BackgroundWorker worker = main.bgWorker;
            try
            {
                foreach (bool export in new[] { true, false })
                {
                    main.bgWorker = new System.ComponentModel.BackgroundWorker { WorkerReportsProgress = true };
                    main.bgWorker.DoWork += (System.ComponentModel.DoWorkEventHandler)Delegate.CreateDelegate(typeof(System.ComponentModel.DoWorkEventHandler), main, "OnDoWorkAnimate");
                    main.bgWorker.ProgressChanged += (sender, e) => notices.Add((string)e.UserState);
                    if (export)
                    {
                        Answering(PickFiles(folder), () => typeof(LedshowYQMain).GetMethod("OnExportToolStripMenuItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty }));
                    }
                    else
                    {
                        // the export names each picture after its content's hash
                        File.Delete(Directory.GetFiles(folder, FormPublicMethod.OnGetMD5HashFromFile(first, out long size) + ".*", SearchOption.AllDirectories).Single());
                        main.bgWorker.RunWorkerAsync(new object[] { LedCommThreadType.ImportProject, folder, GobalData.ProjectPath + GobalData.projectPath, true });
                    }
                    WhileBusy(() => main.bgWorker.IsBusy);
                    screen.Obj.barcode = "5875138001685269";
                }
            }
            finally
            {
                main.bgWorker = worker;
            }

            Assert.Contains("Import successed!", notices);
            ScreenNode imported = (ScreenNode)GobalData.ScreenNodes[0].Children.Last().Children.Single();
            Assert.Equal("5187642870592681", imported.Obj.barcode);
            PictureNode picture = imported.Children.OfType<ProgramInfoNode>().Single().Children.OfType<PictureNode>().Single();
            Assert.True(File.Exists(GobalData.ProjectPath + picture.Obj.Items.Single().file_path));
        }

        /// <summary>Runs a job that opens another project, then puts the program's project paths back.</summary>
        private static void KeepingProjectPaths(Action run)
        {
            string[] paths = { GobalData.ProjectPath, GobalData.projectPath, GobalData.projectFtpPath, GobalData.projectProgramListPath, GobalData.projectResourcePath, GobalData.projectResourceScanPath, GobalData.projectResourcePicPath, GobalData.StartUpXmlPath };
            try
            {
                run();
            }
            finally
            {
                GobalData.ProjectPath = paths[0];
                GobalData.projectPath = paths[1];
                GobalData.projectFtpPath = paths[2];
                GobalData.projectProgramListPath = paths[3];
                GobalData.projectResourcePath = paths[4];
                GobalData.projectResourceScanPath = paths[5];
                GobalData.projectResourcePicPath = paths[6];
                GobalData.StartUpXmlPath = paths[7];
            }
        }

        /// <summary>
        /// A high video area (a list of video files, none yet) opens in the video panel; an input
        /// video area, made with the unit of its input source, in the input-video panel.
        /// </summary>
        [Fact]
        public void VideoAreasOpenInTheirPanels()
        {
            AddArea<VideoView1>(main => main.OnAddHighVideoClick(null, EventArgs.Empty), out AbstractTreeNode high);
            Assert.Empty(((VideoNode)high).Obj.video_unit);

            InputVideoView view = AddArea<InputVideoView>(main => typeof(LedshowYQMain).GetMethod("OnAddInputVideo", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty }), out AbstractTreeNode input);
            VideoUnitType unit = ((VideoNode)input).Obj.video_unit.Single();
            Assert.Equal(unit.source, Find<ComboBox>(view, "inputModeCmb").SelectedIndex);
            Assert.True(Find<RadioButton>(view, "permanentPlayRadioBtn").Checked);
        }

        /// <summary>
        /// Video crop checked and given a width on an input video area, then unchecked: the area
        /// is sent uncropped again.
        /// </summary>
        [Fact]
        public void InputVideoCropUncheckedIsNoLongerSent()
        {
            InputVideoView view = AddArea<InputVideoView>(main => typeof(LedshowYQMain).GetMethod("OnAddInputVideo", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty }), out AbstractTreeNode input);
            VideoNode node = (VideoNode)input;
            CheckBox crop = Find<CheckBox>(view, "videoInterceptionCheckBox");
            crop.Checked = true;
            Find<NumericUpDown>(view, "videoInterceptionWNumericUpDown").Value = 1280;
            Assert.StartsWith("1280x", node.CropType);

            crop.Checked = false;

            Assert.True(string.IsNullOrEmpty(node.CropType));
        }

        /// <summary>
        /// More clips of a video file whose conversion is already queued (as a video area's clips of
        /// one file are): the conversion queue counts each of them as one more repeat of that file.
        /// </summary>
        [Fact]
        public void EveryRepeatedClipOfAQueuedVideoIsCounted()
        {
            string clip = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".mp4");
            try
            {
                GobalData.Poem.AddRepeatFile(clip);
                GobalData.Poem.AddRepeatFile(clip);
                GobalData.Poem.InsertRepeatFile(clip);
                Assert.Equal(3, Assert.Single(GobalData.Poem.RepeatFileInfos, kv => kv.Key == clip).Value);
            }
            finally
            {
                foreach (KeyValuePair<string, int> kv in GobalData.Poem.RepeatFileInfos.Where(kv => kv.Key == clip).ToList())
                    GobalData.Poem.RepeatFileInfos.Remove(kv);
            }
        }

        /// <summary>
        /// With Advanced > Convert Video off, a video file that the device's rules do not take as
        /// it is, added to a video area, is converted into ConvertVideo; the unit then plays the
        /// converted file.
        /// </summary>
        [Fact]
        public void VideoAddedToAnAreaIsConvertedIntoConvertVideo()
        {
            bool force = GobalData.AppSoftConfigInfo.ForceVideoTranscoding;
            GobalData.AppSoftConfigInfo.ForceVideoTranscoding = false;
            try
            {
                VideoView1 view = AddArea<VideoView1>(main => main.OnAddHighVideoClick(null, EventArgs.Empty), out AbstractTreeNode area);
                string clip = Path.Combine(files, Guid.NewGuid().ToString("N") + ".mp4");
                File.WriteAllBytes(clip, new byte[4096]);

                Assert.Equal(1, Answering(PickFiles(clip), () => All(view).OfType<ToolStrip>().SelectMany(strip => strip.Items.Find("toolStpBtnOpen", true)).First().PerformClick()));
                VideoUnitType unit = ((VideoNode)area).Obj.video_unit.Single();
                WhileBusy(() => unit.file_path == clip);

                Assert.StartsWith(GobalData.ConvertVideoPath, unit.file_path);
                Assert.Equal(File.ReadAllBytes(clip), File.ReadAllBytes(unit.file_path));
                Assert.Equal(clip, unit.src_file_path);
                File.Delete(unit.file_path);
            }
            finally
            {
                GobalData.AppSoftConfigInfo.ForceVideoTranscoding = force;
            }
        }

        /// <summary>
        /// With Advanced > Convert Video ticked, a video added to an area keeps its file, and its tile
        /// shows the preview GIF that ffmpeg makes; the send's conversion step transcodes it with ffmpeg
        /// (lib\ffmpeg.exe, the stand-in handing on to the system's) into ConvertVideo as H.264 at the
        /// area's size, and the unit then plays the transcoded file.
        /// </summary>
        [Fact]
        public void VideoIsTranscodedToTheAreaSizeWhenSentWithConvertVideo()
        {
            bool force = GobalData.AppSoftConfigInfo.ForceVideoTranscoding;
            GobalData.AppSoftConfigInfo.ForceVideoTranscoding = true;
            try
            {
                VideoView1 view = AddArea<VideoView1>(main => main.OnAddHighVideoClick(null, EventArgs.Empty), out AbstractTreeNode area);
                string clip = Path.Combine(files, Guid.NewGuid().ToString("N") + ".mp4");
                Assert.Equal("", Run("ffmpeg", "-loglevel error -f lavfi -i testsrc=size=320x240:rate=25 -t 1 -pix_fmt yuv420p \"" + clip + "\""));

                Assert.Equal(1, Answering(PickFiles(clip), () => All(view).OfType<ToolStrip>().SelectMany(strip => strip.Items.Find("toolStpBtnOpen", true)).First().PerformClick()));
                VideoUnitType unit = ((VideoNode)area).Obj.video_unit.Single();
                Assert.Equal(clip, unit.file_path);
                Assert.True(File.Exists(GobalData.ProjectPath + GobalData.projectResourcePicPath + unit.unique_identifier + ".gif"));

                string notice = null;
                System.Threading.Thread send = new System.Threading.Thread(() => GobalData.MainForm.OnCheckVideoConvertFinish((ScreenNode)area.Parent.Parent, null, out notice));
                send.Start();
                WhileBusy(() => send.IsAlive);

                Assert.StartsWith(GobalData.ConvertVideoPath, unit.file_path);
                string converted = unit.file_path.Replace('\\', '/');
                Assert.Equal("h264,128,96", Run("ffprobe", "-v error -select_streams v -show_entries stream=codec_name,width,height -of csv=p=0 \"" + converted + "\"").Trim());
                File.Delete(converted);
            }
            finally
            {
                GobalData.AppSoftConfigInfo.ForceVideoTranscoding = force;
            }
        }

        /// <summary>
        /// The converter's failure (status 1462) for one clip of two deletes that clip, not the one
        /// selected (the clip added last).
        /// </summary>
        [Fact]
        public void VideoClipTheConverterFailsOnIsTheOneDeleted()
        {
            bool force = GobalData.AppSoftConfigInfo.ForceVideoTranscoding;
            GobalData.AppSoftConfigInfo.ForceVideoTranscoding = true;
            try
            {
                VideoView1 view = AddArea<VideoView1>(main => main.OnAddHighVideoClick(null, EventArgs.Empty), out AbstractTreeNode area);
                string first = Path.Combine(files, Guid.NewGuid().ToString("N") + ".mp4"), second = Path.Combine(files, Guid.NewGuid().ToString("N") + ".mp4");
                Assert.Equal("", Run("ffmpeg", "-loglevel error -f lavfi -i testsrc=size=320x240:rate=25 -t 1 -pix_fmt yuv420p \"" + first + "\""));
                File.Copy(first, second);
                Answering(PickFiles(first, second), () => All(view).OfType<ToolStrip>().SelectMany(strip => strip.Items.Find("toolStpBtnOpen", true)).First().PerformClick());
                VideoNode node = (VideoNode)area;
                Assert.Equal(2, node.Obj.video_unit.Count);
                VideoUnitNode failed = (VideoUnitNode)node.Children.Single(unit => ((VideoUnitNode)unit).Obj.src_file_path == first);
                failed.IsConvertFinish = 1462;

                view.UpdateUI(0, failed);

                Assert.Equal(second, node.Obj.video_unit.Single().src_file_path);
            }
            finally
            {
                GobalData.AppSoftConfigInfo.ForceVideoTranscoding = force;
            }
        }

        /// <summary>
        /// The dial's text properties opened on a clock whose date part is the chosen one: the
        /// custom text keeps its own font (the date part's font is another).
        /// </summary>
        [Fact]
        public void DialTextPropertiesShowingTheDateKeepTheCustomTextFont()
        {
            AbstractTreeNode area;
            AddArea<DialView>(main => main.OnAddClockPanelClick(null, EventArgs.Empty), out area);
            ClockType clock = ((ClockNode)area).Obj;
            IList<SystemFontsInfo> fonts = GobalData.SystemFont ?? FormPublicMethod.OnGetSystemFontName();
            // two fonts of this machine, neither the first (the font box's fallback)
            string custom = fonts[1].ToString(), date = fonts[2].ToString();
            clock.fixed_enable = clock.ymd_enable = clock.week_enable = 1;
            clock.clock_unit_style = 1;
            clock.font = custom;
            clock.ymd_font = date;

            using (DialTextPropertyForm form = new DialTextPropertyForm(GobalData.MainForm.LeftView.treePanelView))
            {
                form.Config((ClockNode)area, (ScreenNode)area.Parent.Parent);
            }

            Assert.Equal(custom, clock.font);
            Assert.Equal(date, clock.ymd_font);
        }

        /// <summary>The standard output and error of a program of this machine, run to its end.</summary>
        static string Run(string program, string arguments)
        {
            using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
            {
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        /// <summary>
        /// A weather area that the controller updates: its panel lists the places of the shipped
        /// weather workbook, puts the city and the country picked into the node, and shows them
        /// again when the area is configured anew.
        /// </summary>
        [Fact]
        public void WeatherAreaKeepsThePickedCityAndCountry()
        {
            WeatherView view = null;
            WeatherNode node = null;
            // the panel asks the weather of the area it shows
            using (new WeatherServerFixture())
            {
            DialogHelpers.OnModal(() =>
            {
                view = AddArea<WeatherView>(main => main.OnAddWeatherClick(null, EventArgs.Empty), out AbstractTreeNode area);
                node = (WeatherNode)area;
            }, dialog =>
            {
                All(dialog).OfType<RadioButton>().Last().Checked = true;
                ((IButtonControl)dialog.AcceptButton).PerformClick();
            });
            ScreenNode screen = (ScreenNode)node.Parent.Parent;
            ComboBox country = Find<ComboBox>(view, "cmbDataSource"), city = Find<ComboBox>(view, "cityCmd");

            city.SelectedIndex = city.FindStringExact("上海");
            Assert.Equal("上海", node.Obj.city);
            view.Config(node, screen);
            Assert.Equal("上海", city.Text);
            Assert.Equal("上海", node.Obj.city);

            country.SelectedIndex = country.FindStringExact("United States");
            Assert.Equal("United States", node.Obj.data_source);
            Assert.Equal("New York", node.Obj.city);
            view.Config(node, screen);
            Assert.Equal("United States", country.Text);
            Assert.Equal("New York", city.Text);
            }
        }

        /// <summary>
        /// A subtitle area's colourful border of another width: the panel converts the border
        /// pattern to that width into image/border/convert, where the border files are read from.
        /// </summary>
        [Fact]
        public void SubtitleBorderOfAnotherWidthIsConvertedIntoTheBorderFolder()
        {
            SubtitleView view = AddArea<SubtitleView>(main => main.OnAddTextPanelClick(null, EventArgs.Empty), out AbstractTreeNode area);
            string converted = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "image", "border", "convert", "M8_0_7");
            File.Delete(converted);

            Find<CheckBox>(view, "borderCheckBox").Checked = true;
            Find<ComboBox>(view, "styleSizeCmb").SelectedIndex = 6;

            Assert.True(File.Exists(converted));
            BroderNode border = area.Parent.Children.OfType<BroderNode>().Single(node => node.Obj.association_panel == ((PictureNode)area).Obj.unique_identifier);
            Assert.Equal(7, border.Obj.broder_unit.Single().border_w);
        }

        /// <summary>
        /// A subtitle area as wide as its screen, the screen then made half as wide, and a
        /// quarter-wide subtitle area at its left edge selected: that area keeps its width (the
        /// width box lowered to the new screen width while the panel loads is not saved into it).
        /// </summary>
        [Fact]
        public void SubtitleAreaKeepsItsWidthAfterAWiderOneOnAScreenMadeNarrower()
        {
            SubtitleView view = AddArea<SubtitleView>(main => main.OnAddTextPanelClick(null, EventArgs.Empty), out AbstractTreeNode wide);
            TreeView tree = GobalData.MainForm.LeftView.treePanelView.programTreeView;
            TreeNode wideItem = tree.SelectedNode;
            GobalData.MainForm.OnAddTextPanelClick(null, EventArgs.Empty);
            TreeNode narrowItem = tree.SelectedNode;
            PictureNode narrow = (PictureNode)narrowItem.Tag;
            ScreenNode screen = (ScreenNode)wide.Parent.Parent;
            int width = screen.Obj.w;
            ((PictureNode)wide).Obj.x = 0;
            ((PictureNode)wide).Obj.w = width;
            narrow.Obj.x = 0;
            narrow.Obj.w = width / 4;
            tree.SelectedNode = wideItem;
            Assert.Equal(width, Find<NumericUpDown>(view, "numUpDownW").Value);

            screen.Obj.w = width / 2;
            tree.SelectedNode = narrowItem;

            Assert.Equal(width / 4, narrow.Obj.w);
            Assert.Equal(width / 4, Find<NumericUpDown>(view, "numUpDownW").Value);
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

        /// <summary>
        /// A temperature area is stored with the alarm threshold of the sensor settings.
        /// </summary>
        [Fact]
        public void TemperatureAreaTakesTheDefaultThreshold()
        {
            AddArea<UserControl>(main => main.OnAddTemperaturePanelClick(null, EventArgs.Empty), out AbstractTreeNode area);

            Assert.Equal(GobalData.sensorDefaultValueSettings.thresh, ((SensorNode)area).Obj.thresh);
        }

        /// <summary>
        /// A second light sensor area in a program is placed 4 pixels right of and below the first.
        /// </summary>
        [Fact]
        public void SecondLightSensorAreaIsPlacedBesideTheFirst()
        {
            AddArea<UserControl>(main => main.OnAddLightSensorClick(null, EventArgs.Empty), out AbstractTreeNode first);
            GobalData.MainForm.OnAddLightSensorClick(null, EventArgs.Empty);
            SensorNode second = (SensorNode)GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Tag;

            Assert.NotSame(first, second);
            Assert.Equal(((SensorNode)first).Obj.x + 4, second.Obj.x);
            Assert.Equal(((SensorNode)first).Obj.y + 4, second.Obj.y);
        }

        /// <summary>
        /// Copy and Paste on a temperature area whose border has no unit (as a project holds it
        /// when no border style was ever picked) add a second area to the program, with a border
        /// of its own that the area's panel finds.
        /// </summary>
        [Fact]
        public void TemperatureAreaWithoutBorderUnitIsPastedWithABorderOfItsOwn()
        {
            AddArea<UserControl>(main => main.OnAddTemperaturePanelClick(null, EventArgs.Empty), out AbstractTreeNode area);
            ProgramInfoNode program = (ProgramInfoNode)area.Parent;
            program.Children.OfType<BroderNode>().Single(border => border.Obj.association_panel == ((SensorNode)area).Obj.unique_identifier).Obj.broder_unit.Clear();

            GobalData.MainForm.OnCopySensorClick(null, EventArgs.Empty);
            GobalData.MainForm.OnPasterSensorClick(null, EventArgs.Empty);

            SensorNode pasted = program.Children.OfType<SensorNode>().Last();
            Assert.NotSame(area, pasted);
            Assert.Same(pasted, GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Tag);
            Assert.Single(program.Children.OfType<BroderNode>(), border => border.Obj.association_panel == pasted.Obj.unique_identifier);
            Assert.Contains(pasted.Obj, program.Obj.Items);
        }

        /// <summary>
        /// Copy and Paste on a dynamic, a network data and a colourful subtitle area (the last also
        /// with the tree's Ctrl+C and Ctrl+V) add a second area of its kind to the program.
        /// </summary>
        [Theory]
        [InlineData("OnAddDynamic", "OnCopyDynamicClick", "OnPasterDynamicClick")]
        [InlineData("OnAddJson", "OnCopyJsonClick", "OnPasterJsonClick")]
        [InlineData("OnAddColorful", "OnCopyColorfulSubtitleClick", "OnPasterColorfulSubtitleClick")]
        [InlineData("OnAddColorful", "OnCopyProgramClick", "OnPasterProgramClick")]
        public void DynamicNetworkDataAndColorfulAreasArePasted(string add, string copy, string paste)
        {
            AddArea<UserControl>(main => typeof(LedshowYQMain).GetMethod(add, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty }), out AbstractTreeNode area);
            ProgramInfoNode program = (ProgramInfoNode)area.Parent;
            Clipboard.Clear();

            typeof(LedshowYQMain).GetMethod(copy).Invoke(GobalData.MainForm, new object[] { null, EventArgs.Empty });
            typeof(LedshowYQMain).GetMethod(paste).Invoke(GobalData.MainForm, new object[] { null, EventArgs.Empty });

            Assert.Equal(2, program.Children.Count(child => child.GetType() == area.GetType()));
        }

        /// <summary>
        /// The screen's bulletin: its panel puts the text, a speed and a font into the bulletin
        /// file; Advanced > Bulletin manage (after the password) shows them and its Cancel keeps
        /// the bulletin; the project saved and opened again shows them in the panel.
        /// </summary>
        [Fact]
        public void BulletinKeepsItsTextSpeedAndFontAfterCancelAndReopening()
        {
            LedshowYQMain main = ProgramStart.MainWindow();
            TreePanelView tree = main.LeftView.treePanelView;
            string project = "panels_" + Guid.NewGuid().ToString("N") + ".xml";
            GobalData.xmlHelper.OnCreateScreenXml(project);
            tree.StartUp(GobalData.ProjectPath + GobalData.projectPath + project, true, false, false, out string error);
            IntPtr window = tree.programTreeView.Handle;
            tree.programTreeView.SelectedNode = tree.programTreeView.Nodes[0].Nodes[0];
            main.OnAddButtetinClick(null, EventArgs.Empty);
            BulletinView1 view = Assert.IsType<BulletinView1>(tree.SelectedPropView);
            ComboBox font = Find<ComboBox>(view, "cmbFontName"), speed = Find<ComboBox>(view, "numUpDownDisplaySpeed");
            Find<RichTextBox>(view, "richTextBox").Text = "Platform two closed";
            font.SelectedIndex = font.SelectedIndex == 0 ? 1 : 0;
            speed.SelectedIndex = 3;
            string fontName = font.SelectedItem.ToString();

            string shown = null;
            DialogHelpers.OnModal(() => typeof(LedshowYQMain).GetMethod("OnBulletinManageMenuItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty }), dialog =>
            {
                if (dialog.GetType().Name == "PasswordForm")
                {
                    Find<TextBox>(dialog, "txtbox_Password").Text = GobalData.USER_PASSWORD_ADMIN;
                    Find<Button>(dialog, "btn_OK").PerformClick();
                    return;
                }
                shown = Find<RichTextBox>(dialog, "richTextBox").Text + "|" + Find<ComboBox>(dialog, "cmbDisplayEffects").SelectedItem + "|" +
                    Find<ComboBox>(dialog, "numUpDownDisplaySpeed").SelectedItem + "|" + Find<ComboBox>(dialog, "cmbFontName").SelectedItem;
                Find<Button>(dialog, "cancelBtn").PerformClick();
            });
            Assert.Equal("Platform two closed|Continuously Move Left|4|" + fontName, shown);
            ScreenNode screen = (ScreenNode)tree.programTreeView.Nodes[0].Nodes[0].Tag;
            BulletinType saved = Assert.Single(RootBulletin.LoadFromFile(GobalData.ProjectPath + screen.Obj.bulletin_path).Items);
            Assert.Equal(new object[] { "Platform two closed", 4, fontName }, new object[] { saved.content, saved.display_speed, saved.font });

            tree.OnSave();
            tree.StartUp(tree.SaveGroupPath, true, false, false, out error);
            tree.programTreeView.SelectedNode = tree.programTreeView.Nodes[0].Nodes[0].Nodes[0];
            view = Assert.IsType<BulletinView1>(tree.SelectedPropView);
            Assert.Equal("Platform two closed", Find<RichTextBox>(view, "richTextBox").Text);
            Assert.Equal(4, Find<ComboBox>(view, "numUpDownDisplaySpeed").SelectedItem);
            Assert.Equal(fontName, Find<ComboBox>(view, "cmbFontName").SelectedItem.ToString());
        }

        /// <summary>
        /// A first-generation screen's bulletin keeps its speed: Bulletin manage opened again shows the
        /// speed and stay time it took (7, and 3 s with Push Up), and the panel shows the speed picked in
        /// it (5) when the bulletin is selected again.
        /// </summary>
        [Fact]
        public void FirstGenerationBulletinKeepsItsSpeedAndStayTimeWhenOpenedAgain()
        {
            LedshowYQMain main = ProgramStart.MainWindow();
            TreePanelView tree = main.LeftView.treePanelView;
            string project = "panels_" + Guid.NewGuid().ToString("N") + ".xml";
            GobalData.xmlHelper.OnCreateScreenXml(project);
            tree.StartUp(GobalData.ProjectPath + GobalData.projectPath + project, true, false, false, out string error);
            IntPtr window = tree.programTreeView.Handle;
            TreeNode screenNode = tree.programTreeView.Nodes[0].Nodes[0];
            ((ScreenNode)screenNode.Tag).Obj.potocol_version = 1;
            ((ScreenNode)screenNode.Tag).Obj.device_type = 344;
            tree.programTreeView.SelectedNode = screenNode;

            string shown = null;
            for (int open = 0; open < 2; open++)
            {
                DialogHelpers.OnModal(() => typeof(LedshowYQMain).GetMethod("OnBulletinManageMenuItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty }), dialog =>
                {
                    if (dialog.GetType().Name == "PasswordForm")
                    {
                        Find<TextBox>(dialog, "txtbox_Password").Text = GobalData.USER_PASSWORD_ADMIN;
                        Find<Button>(dialog, "btn_OK").PerformClick();
                        return;
                    }
                    ComboBox speed = Find<ComboBox>(dialog, "numUpDownDisplaySpeed");
                    NumericUpDown stay = Find<NumericUpDown>(dialog, "numUpDownStayTime");
                    shown = speed.SelectedItem + "|" + stay.Value;
                    if (open == 0)
                    {
                        Find<RichTextBox>(dialog, "richTextBox").Text = "Platform two closed";
                        Find<ComboBox>(dialog, "cmbDisplayEffects").SelectedItem = "Push Up";
                        speed.SelectedIndex = 6;
                        stay.Value = 3;
                        dialog.GetType().GetMethod("OnEnterBtnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
                    }
                    Find<Button>(dialog, "cancelBtn").PerformClick();
                });
            }
            Assert.Equal("7|3", shown);

            main.OnAddButtetinClick(null, EventArgs.Empty);
            TreeNode bulletin = tree.programTreeView.SelectedNode;
            Find<ComboBox>(Assert.IsType<BulletinView1>(tree.SelectedPropView), "numUpDownDisplaySpeed").SelectedIndex = 4;
            tree.programTreeView.SelectedNode = screenNode;
            tree.programTreeView.SelectedNode = bulletin;
            Assert.Equal(5, Find<ComboBox>(Assert.IsType<BulletinView1>(tree.SelectedPropView), "numUpDownDisplaySpeed").SelectedItem);
        }

        /// <summary>
        /// The older bulletin dialog (the bulletin list's edit) opened on a bulletin with a Push effect
        /// and a stay time of 3 s shows and keeps the 3 s.
        /// </summary>
        [Fact]
        public void OlderBulletinDialogKeepsTheStayTimeOfAPushEffect()
        {
            ProgramStart.MainWindow();
            ScreenNode screen = new ScreenNode(new ScreenType { name = "Screen-1", w = 128, h = 64, potocol_version = 1, unique_identifier = Guid.NewGuid().ToString("N") });
            BulletinType bt = new BulletinType { name = "Notice", content = "Platform two closed", is_checked = 1, transparency = 100, font_code = 1, font = "Microsoft YaHei", font_size = 12,
                font_color = "#FFFFFF", bg_color = "#000000", display_speed = 1, stay_time = 3, play_aging = "0", play_peroid = "0", start_date = "", stop_date = "", ontime = "", offtime = "" };
            using (LedshowYQ.BulletinViews.AddBulletinFormold form = new LedshowYQ.BulletinViews.AddBulletinFormold())
            {
                form.Config(2, ref bt, screen);
                bt.display_effects = Find<ComboBox>(form, "cmbDisplayEffects").Items.IndexOf("Push Up");
                form.Show();
                Assert.Equal(new object[] { 3m, 3 }, new object[] { Find<NumericUpDown>(form, "numUpDownStayTime").Value, bt.stay_time });
            }
        }

        /// <summary>
        /// Bulletin manage's Send and Group Setup with the content emptied say so and send nothing: the
        /// dialog's buttons stay usable and no screen picker opens.
        /// </summary>
        [Fact]
        public void BulletinManageSendsNothingWithoutContent()
        {
            LedshowYQMain main = ProgramStart.MainWindow();
            TreePanelView tree = main.LeftView.treePanelView;
            string project = "panels_" + Guid.NewGuid().ToString("N") + ".xml";
            GobalData.xmlHelper.OnCreateScreenXml(project);
            tree.StartUp(GobalData.ProjectPath + GobalData.projectPath + project, true, false, false, out string error);
            IntPtr window = tree.programTreeView.Handle;
            tree.programTreeView.SelectedNode = tree.programTreeView.Nodes[0].Nodes[0];

            List<string> opened = new List<string>();
            bool sendable = false;
            DialogHelpers.OnModal(() => typeof(LedshowYQMain).GetMethod("OnBulletinManageMenuItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty }), dialog =>
            {
                opened.Add(dialog.GetType().Name);
                if (dialog.GetType().Name == "PasswordForm")
                {
                    Find<TextBox>(dialog, "txtbox_Password").Text = GobalData.USER_PASSWORD_ADMIN;
                    Find<Button>(dialog, "btn_OK").PerformClick();
                    return;
                }
                if (dialog.GetType().Name != "AddBulletinForm")
                {
                    dialog.Close();
                    return;
                }
                Find<Button>(dialog, "sendBtn").PerformClick();
                Find<Button>(dialog, "groupSendBtn").PerformClick();
                sendable = Find<Button>(dialog, "sendBtn").Enabled;
                dialog.Close();
            });
            Assert.True(sendable);
            Assert.Equal(new[] { "PasswordForm", "AddBulletinForm", "MessageBoxForm", "MessageBoxForm" }, opened);
        }

        /// <summary>
        /// A colourful subtitle picture given Push Up and then X Swing, or Static Display and then Y
        /// Swing: the swing effect offers its sixteen speeds again, to be picked.
        /// </summary>
        [Fact]
        public void ColorfulSubtitleSwingEffectOffersItsSpeedsAgain()
        {
            ColorfulSubtitleView view = AddArea<ColorfulSubtitleView>(main => typeof(LedshowYQMain).GetMethod("OnAddColorful", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty }), out AbstractTreeNode area);
            Answering(PickFiles(Image("c.png")), () => typeof(ColorfulSubtitleView).GetMethod("OnAddUnitPicClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty }));
            view.Config((ColorTextNode)area, (ScreenNode)area.Parent.Parent);
            Find<ListBox>(view, "unitListBox").SelectedIndex = 0;
            ComboBox effects = Find<ComboBox>(view, "cmbDisplayEffects");
            ComboBox speeds = Find<ComboBox>(view, "unitDisplaySpeedCmb");
            Func<int, string> effect = index => GobalData.allcatalog.GetString(Utils.UtiltsHelper.OnDisplayEffectIndexGetEffectName(index));

            effects.SelectedItem = effect(3);
            effects.SelectedItem = effect(10001);
            Assert.Equal(new object[] { 16, true }, new object[] { speeds.Items.Count, speeds.Enabled });
            effects.SelectedItem = effect(2);
            effects.SelectedItem = effect(10002);
            Assert.Equal(new object[] { 16, true }, new object[] { speeds.Items.Count, speeds.Enabled });
        }

        /// <summary>
        /// Bulletin manage's Group Setup on a screen that has no bulletin yet, its content typed: the
        /// new bulletin becomes the screen's and the screen picker opens to send it.
        /// </summary>
        [Fact]
        public void BulletinManageGroupSendsANewBulletin()
        {
            LedshowYQMain main = ProgramStart.MainWindow();
            TreePanelView tree = main.LeftView.treePanelView;
            string project = "panels_" + Guid.NewGuid().ToString("N") + ".xml";
            GobalData.xmlHelper.OnCreateScreenXml(project);
            tree.StartUp(GobalData.ProjectPath + GobalData.projectPath + project, true, false, false, out string error);
            IntPtr window = tree.programTreeView.Handle;
            tree.programTreeView.SelectedNode = tree.programTreeView.Nodes[0].Nodes[0];
            ScreenNode screen = (ScreenNode)tree.programTreeView.SelectedNode.Tag;

            List<string> opened = new List<string>();
            DialogHelpers.OnModal(() => typeof(LedshowYQMain).GetMethod("OnBulletinManageMenuItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty }), dialog =>
            {
                opened.Add(dialog.GetType().Name);
                if (dialog.GetType().Name == "PasswordForm")
                {
                    Find<TextBox>(dialog, "txtbox_Password").Text = GobalData.USER_PASSWORD_ADMIN;
                    Find<Button>(dialog, "btn_OK").PerformClick();
                    return;
                }
                if (dialog.GetType().Name == "AddBulletinForm")
                {
                    Find<RichTextBox>(dialog, "richTextBox").Text = "Platform two closed";
                    Find<Button>(dialog, "groupSendBtn").PerformClick();
                }
                dialog.Close();
            });
            Assert.Equal(new[] { "PasswordForm", "AddBulletinForm", "ScreenForm" }, opened);
            Assert.Equal("Platform two closed", screen.Bulletins.Items.Single().content);
        }

        /// <summary>
        /// Bulletin manage's voice group once a send is done is as the dialog opened with it: on for a
        /// second-generation screen of a model that speaks whatever its barcode, off for a
        /// first-generation screen whatever its barcode.
        /// </summary>
        [Fact]
        public void BulletinManageVoiceAfterASendFollowsTheScreen()
        {
            ProgramStart.MainWindow();
            Func<ScreenType, bool> voiceAfterSend = type =>
            {
                ScreenNode screen = new ScreenNode(type);
                using (LedshowYQ.BulletinViews.AddBulletinForm form = new LedshowYQ.BulletinViews.AddBulletinForm())
                {
                    form.Config(new System.Collections.ObjectModel.ObservableCollection<AbstractTreeNode> { screen }, ref screen);
                    MethodInfo reset = typeof(LedshowYQ.BulletinViews.AddBulletinForm).GetMethod("OnResetButtonEnable", BindingFlags.NonPublic | BindingFlags.Instance);
                    reset.Invoke(form, new object[] { false });
                    reset.Invoke(form, new object[] { true });
                    return Find<GroupBox>(form, "ttsCheckGroupBox").Enabled;
                }
            };

            Assert.True(voiceAfterSend(new ScreenType { name = "Screen-1", w = 128, h = 64, potocol_version = 2, device_type = 11608, barcode = "", unique_identifier = Guid.NewGuid().ToString("N") }));
            Assert.False(voiceAfterSend(new ScreenType { name = "Screen-1", w = 128, h = 64, potocol_version = 1, barcode = "0000YYYYY00000", unique_identifier = Guid.NewGuid().ToString("N") }));
        }

        /// <summary>
        /// The right panel's group brightness in English: Send again takes up the screen whose row
        /// says its send failed, and leaves the row of the screen that was set.
        /// </summary>
        [Fact]
        public void RightPanelSendAgainTakesUpTheFailedScreen()
        {
            ProgramStart.MainWindow();
            List<ScreenNode> screens = new[] { "127.0.0.31", "127.0.0.32" }.Select(ip => new ScreenNode(new ScreenType { name = ip, root_name = "Group", ip = ip, w = 128, h = 64, potocol_version = 2, unique_identifier = Guid.NewGuid().ToString("N") }) { IsSend = true }).ToList();
            using (LedshowYQ.GlobalView.RightDockView view = new LedshowYQ.GlobalView.RightDockView())
            {
                IntPtr window = view.Handle;
                view.Config(screens, LedCommThreadType.Brightness);
                XPTable.Models.Table table = DialogHelpers.Field<XPTable.Models.Table>(view, "groupProgramTable");
                // the send that Config starts on its timer is over
                System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
                WhileBusy(() => watch.ElapsedMilliseconds < 1500);
                MethodInfo reset = typeof(LedshowYQ.GlobalView.RightDockView).GetMethod("OnResetTable", BindingFlags.NonPublic | BindingFlags.Instance);
                reset.Invoke(view, new object[] { 0, 0, "Adjust brightness failed!" });
                reset.Invoke(view, new object[] { 1, 100, "Adjust brightness successfully!" });

                WhileBusy(() => table.TableModel.Rows[1].Cells[4].Text != "Adjust brightness successfully!");
                typeof(LedshowYQ.GlobalView.RightDockView).GetMethod("OnAgainSend", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty });
                WhileBusy(() => table.TableModel.Rows[0].Cells[4].Text == "Adjust brightness failed!");

                Assert.Equal(GobalData.allcatalog.GetString("Connection card") + "...", table.TableModel.Rows[0].Cells[4].Text);
                Assert.Equal("Adjust brightness successfully!", table.TableModel.Rows[1].Cells[4].Text);
            }
        }
    }
}
