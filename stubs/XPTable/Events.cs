// Stand-in for the cell events of XPTable.dll (namespace XPTable.Events), which no registry serves.
using System.Windows.Forms;
using XPTable.Models;

namespace XPTable.Events
{
    public delegate void CellMouseEventHandler(object sender, CellMouseEventArgs e);

    public delegate void CellCheckBoxEventHandler(object sender, CellCheckBoxEventArgs e);

    public delegate void CellButtonEventHandler(object sender, CellButtonEventArgs e);

    /// <summary>A click on a cell.</summary>
    public class CellMouseEventArgs : MouseEventArgs
    {
        public CellMouseEventArgs(Cell cell, MouseButtons button, int clicks, int x, int y) : base(button, clicks, x, y, 0)
        {
            Cell = cell;
        }

        public Cell Cell { get; }
    }

    /// <summary>A change of a cell's check state.</summary>
    public class CellCheckBoxEventArgs : System.EventArgs
    {
        public CellCheckBoxEventArgs(Cell cell)
        {
            Cell = cell;
        }

        public Cell Cell { get; }
    }

    /// <summary>A click on an enabled button cell.</summary>
    public class CellButtonEventArgs : System.EventArgs
    {
        public CellButtonEventArgs(Cell cell)
        {
            Cell = cell;
        }

        public Cell Cell { get; }
    }
}
