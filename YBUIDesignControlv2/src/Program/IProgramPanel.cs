/*
 * Common read-only shape for program panels: identifier, name, stacking order and rectangle, plus
 * a settable tree node.
 */
using System.Windows.Forms;

namespace YBUIDesignControl_v2.Program
{
    public interface IProgramPanel
    {

        int ZOrder { get; }

        string PanelName { get; }

        int PanelX { get; }

        int PanelY { get; }

        int PanelW { get; }

        int PanelH { get; }

        string CsGuid { get; }



        TreeNode PanelNode { get; set; }

    }
}
