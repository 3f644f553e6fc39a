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
    }
}
