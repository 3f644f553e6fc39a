// The progress column that the video and NVR views declare (under System.Windows.Forms): it keeps
// the bar colour they set and shows a cell's value as the text column it derives from does.
using System.Drawing;

namespace System.Windows.Forms
{
    public class DataGridViewProgressColumn : DataGridViewTextBoxColumn
    {
        public Color ProgressColor { get; set; }
    }
}
