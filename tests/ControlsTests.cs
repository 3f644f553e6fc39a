using System.Collections.Generic;
using Alrerel.Xml;
using LedshowYQ.GlobalView;
using LedshowYQ.Model;
using Xunit;

namespace LedshowYQ.Tests
{
    /// <summary>
    /// The views that show their data in an XPTable table: the import result lists each screen
    /// whose address or identification code clashes, in the rows the view's own code puts into its
    /// table. (The CCWin skin controls are driven by the sensor panel tests.)
    /// </summary>
    public class ControlsTests
    {
        [Fact]
        public void ImportResultListsTheClashingScreensInItsTable()
        {
            ProgramStart.MainWindow();
            var screen = new ScreenNode(new ScreenType { name = "Hall", ip = "127.0.0.9", barcode = "B-17", place = "Lobby" });
            using (var form = new ImportResultForm())
            {
                form.Config(new Dictionary<string, IList<ScreenNode>> { { "IP", new List<ScreenNode> { screen } }, { "PID", new List<ScreenNode>() } });
                XPTable.Models.Table table = DialogHelpers.Field<XPTable.Models.Table>(form, "tableBoard");
                XPTable.Models.Row row = Assert.Single(table.TableModel.Rows);
                Assert.Equal("IP conflict", row.Cells[0].Text);
                Assert.Equal("B-17", row.Cells[1].Text);
                Assert.Equal("127.0.0.9", row.Cells[3].Text);
                Assert.Equal("Lobby", row.Cells[5].Text);
            }
        }

        /// <summary>
        /// A design region's drag step that crosses the parent's left and top edges at once (5, 5
        /// moved by -10, -10) stops in the corner, and one past the right and bottom edges stops in
        /// that corner.
        /// </summary>
        [Fact]
        public void DesignRegionDraggedPastACornerStaysInItsParent()
        {
            System.Reflection.MethodInfo move = typeof(YBUIDesignControl_v2.YBDesignCtrlTimePanel).Assembly
                .GetType("YBUIDesignControl_v2.YBDesignCtrlOverMargin").GetMethod("YB_DesignCtrl_Reset_Move_OverMargin");
            using (var parent = new System.Windows.Forms.Panel { Size = new System.Drawing.Size(200, 100) })
            using (var region = new System.Windows.Forms.Panel { Bounds = new System.Drawing.Rectangle(5, 5, 50, 20), Parent = parent })
            {
                object[] args = { parent, region, new System.Drawing.Point(-10, -10), System.Drawing.Point.Empty };
                Assert.False((bool)move.Invoke(null, args));
                Assert.Equal(new System.Drawing.Point(0, 0), region.Location);
                region.Location = new System.Drawing.Point(145, 75);
                args[2] = new System.Drawing.Point(10, 10);
                Assert.False((bool)move.Invoke(null, args));
                Assert.Equal(new System.Drawing.Point(150, 80), region.Location);
            }
        }
    }
}
