using System.Windows.Forms;

namespace YBUIDesignControl_v2.Program
{
    /// <summary>
    /// Record for a text window on the canvas. It has no Clone, so a copy made by assignment shares
    /// the same Font and PanelNode objects.
    /// </summary>
    public class PanelText:IProgramPanel
    {
        /// <summary>
        /// 节目窗口控件uuid
        /// </summary>
        public string CsGuid { get; set; }

        /// <summary>
        /// 节目窗口层级
        /// </summary>
        public int ZOrder { get; set; }

        /// <summary>
        /// 节目窗口名字
        /// </summary>
        public string PanelName { get; set; }

        /// <summary>
        /// 节目窗口x坐标
        /// </summary>
        public int PanelX { get; set; }

        /// <summary>
        /// 节目窗口y坐标
        /// </summary>
        public int PanelY { get; set; }

        /// <summary>
        /// 节目窗口宽度
        /// </summary>
        public int PanelW { get; set; }

        /// <summary>
        /// 节目窗口高度
        /// </summary>
        public int PanelH { get; set; }

        /// <summary>
        /// 字体信息
        /// </summary>
        public FontInfo Font { get; set; }

        /// <summary>
        /// 交互树
        /// </summary>
        public TreeNode PanelNode { get; set; }
    }
}
