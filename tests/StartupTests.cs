/*
 * Runs the program's real start in the test process, then reaches the main form's non-public
 * controls through reflection. The first test checks the title, the tool bar's send button, a
 * group holding a screen holding a program, and the exact set of property tab pages. The second
 * points the settings path at a new empty folder and requires the folder step to end with a
 * FileNotFoundException, then restores the path.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using LedshowYQ.Language;
using LedshowYQ.Model;
using Xunit;

namespace LedshowYQ.Tests
{
    /// <summary>
    /// The start of LedshowYQ (Startup.Start up to Application.Run) on the settings the program ships
    /// (settings\device_list.renrira, the App.config that this test assembly shares).
    /// </summary>
    public class StartupTests
    {
        /// <summary>
        /// Looks the name up on the object's runtime type, public or not, trying a field first and
        /// then a property, so designer-made controls can be read without being exposed.
        /// </summary>
        static T Member<T>(object owner, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            FieldInfo field = owner.GetType().GetField(name, flags);
            return (T)(field != null ? field.GetValue(owner) : owner.GetType().GetProperty(name, flags).GetValue(owner, null));
        }

        [Fact]
        public void StartOpensTheMainFormWithItsToolBarAScreenAProgramAndThePropertyPanels()
        {
            ProgramStart.MainWindow();
            LedshowYQMain form = GobalData.MainForm;
            Assert.StartsWith("LedshowYQ ASYNC Media Editor(V ", form.Text);
            ToolStrip toolBar = Member<ToolStrip>(form, "toolStrip1");
            Assert.Contains(toolBar.Items.Cast<ToolStripItem>(), item => item.Text == "Send program");

            // The tree sits two levels down: the form's LeftView, then its treePanelView, then the
            // TreeView itself.
            TreeView tree = Member<TreeView>(Member<object>(Member<object>(form, "LeftView"), "treePanelView"), "programTreeView");
            // The root node is the group; its first child must be the screen, and that screen's
            // first child the program.
            TreeNode screen = tree.Nodes[0].Nodes[0];
            Assert.IsType<ScreenNode>(screen.Tag);
            Assert.IsType<ProgramInfoNode>(screen.Nodes[0].Tag);
            Assert.True(File.Exists(GobalData.StartUpXmlPath));

            TabControl panels = Member<TabControl>(Member<object>(form, "BottomView"), "tabControlScreenProgram");
            string[] pages =
            {
                "Group", "Screen", "Program", "Animation BG", "Dynamic", "TTS", "NVR",
                "Time", "Timer", "Dial", "Atmospheric pressure", "Sensor", "Network data",
                "Picture", "Subtitle", "Colorful words", "Weather", "Database",
                "Humidity", "Liquid", "Rainfall", "Lunar", "Noise", "Temperature",
                "Water", "PM 2.5", "PM 10", "Wind speed", "Wind direction", "Wind power",
                "Illumination", "Video", "InputVideo", "Bulletin", "Negative ions", "TSP", "Carbon dioxide",
            };
            // Sorting both sides ignores tab order but still fails on a missing, extra or repeated
            // page name.
            Assert.Equal(pages.OrderBy(p => p), panels.TabPages.Cast<TabPage>().Select(p => p.Name).OrderBy(p => p));
        }

        /// <summary>
        /// A program folder whose settings lack the packed device list: the start's folder step ends with
        /// the missing file, for the start's error message, instead of retrying it every 2 seconds for ever.
        /// </summary>
        [Fact]
        public void WithoutTheDeviceListTheFolderStepEndsWithItsError()
        {
            ProgramStart.MainWindow();
            string settings = GobalData.gdata_yb_appsoft_settings_path;
            string empty = Path.Combine(Path.GetTempPath(), "settings-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(empty);
            try
            {
                GobalData.gdata_yb_appsoft_settings_path = empty;
                Task step = Task.Run(() => GobalData.InitProjectFolderPath());
                // WaitAny returns 0 when the step ends within 10000 ms and -1 on timeout, so a
                // step that keeps retrying fails here instead of hanging the run.
                Assert.Equal(0, Task.WaitAny(new[] { step }, 10000));
                // A faulted task holds an AggregateException; its inner exception is the one the
                // step threw.
                Assert.IsType<FileNotFoundException>(step.Exception.InnerException);
            }
            finally
            {
                // The static path goes back before the folder is deleted, so later tests start on
                // the shipped settings.
                GobalData.gdata_yb_appsoft_settings_path = settings;
                Directory.Delete(empty, true);
            }
        }
    }
}
