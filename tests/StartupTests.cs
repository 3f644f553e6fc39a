using System;
using System.IO;
using System.Linq;
using System.Reflection;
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
        static T Member<T>(object owner, string name)
        {
            // NonPublic is needed because designer fields such as toolStrip1 are private.
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            FieldInfo field = owner.GetType().GetField(name, flags);
            // Falls back to a property. If neither a field nor a property exists, this throws
            // NullReferenceException.
            return (T)(field != null ? field.GetValue(owner) : owner.GetType().GetProperty(name, flags).GetValue(owner, null));
        }

        [Fact]
        public void StartOpensTheMainFormWithItsToolBarAScreenAProgramAndThePropertyPanels()
        {
            ProgramStart.MainWindow();
            LedshowYQMain form = GobalData.MainForm;
            // Only the prefix is checked, because the version number follows it.
            Assert.StartsWith("LedshowYQ ASYNC Media Editor(V ", form.Text);
            ToolStrip toolBar = Member<ToolStrip>(form, "toolStrip1");
            Assert.Contains(toolBar.Items.Cast<ToolStripItem>(), item => item.Text == "Send program");

            TreeView tree = Member<TreeView>(Member<object>(Member<object>(form, "LeftView"), "treePanelView"), "programTreeView");
            // This is the first screen of the first group.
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
            // Both sides are sorted, so tab order does not matter. A page added or removed still
            // fails the test.
            Assert.Equal(pages.OrderBy(p => p), panels.TabPages.Cast<TabPage>().Select(p => p.Name).OrderBy(p => p));
        }
    }
}
