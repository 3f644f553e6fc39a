using System.Windows.Forms;

namespace YBUIDesignControl_v2
{
    public partial class YBDesignCtrlClockPanel : UserControl
    {
     }
}
