using System;
using System.Windows.Forms;

namespace YBUIDesignControl_v2.Program
{
    /// <summary>
    /// 节目窗口--图片
    /// </summary>
    [Serializable]
    public class PanelPicture:ICloneable, IProgramPanel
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
        /// 节目流畅度
        /// </summary>
        public int FluencyLevel { get; set; }

        /// <summary>
        /// 节目窗口类型
        /// </summary>
        public int WindowType { get; set; }

        /// <summary>
        /// 节目透明度
        /// </summary>
        public int Transparency { get; set; }

        /// <summary>
        /// 节目图片单元
        /// </summary>
        public PanelPictureUnit[] PicUnit { get; set; }

        /// <summary>
        /// 图片窗口背景透明
        /// </summary>
        public bool BgTransparency { get; set; }

        /// <summary>
        /// 交互树
        /// </summary>
        public TreeNode PanelNode { get; set; }

        /// <summary>
        /// A deep copy, so editing the copy's slides or tree node leaves the source unchanged.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies value fields and string references, which is enough for
            // those. The array and the node would still be shared, so they are replaced below.
            PanelPicture copy = (PanelPicture)this.MemberwiseClone();
            if (PicUnit != null)
            {
                // A new array of the same length; assigning PicUnit directly would let both
                // windows edit the same slides.
                copy.PicUnit = new PanelPictureUnit[PicUnit.Length];
                for (int i = 0; i < PicUnit.Length; i++)
                {
                    // Null slots stay null in the copy, and every other unit is copied one by one.
                    copy.PicUnit[i] = PicUnit[i] == null ? null : PicUnit[i].Copy();
                }
            }
            if (PanelNode != null)
            {
                // TreeNode.Clone copies the whole subtree. The clone belongs to no TreeView until
                // it is added to one.
                copy.PanelNode = (TreeNode)PanelNode.Clone();
            }
            return copy;
        }
    }

    /// <summary>
    /// One slide of a picture window. All its members are strings or value types, so
    /// MemberwiseClone in Copy yields a copy independent of the source. StayTime and Order range
    /// from 0 to 65535.
    /// </summary>
    [Serializable]
    public class PanelPictureUnit
    {
        /// <summary>
        /// 节目窗口控件uuid(新增)
        /// </summary>
        public string CsGuid { get; set; }

        /// <summary>
        /// 文件名全路径
        /// </summary>
        public string File { get; set; }

        /// <summary>
        /// 文件类型
        /// </summary>
        public int FileType { get; set; }

        /// <summary>
        /// 停留时间
        /// </summary>
        public UInt16 StayTime { get; set; }

        /// <summary>
        /// 播放顺序
        /// </summary>
        public UInt16 Order { get; set; }

        /// <summary>
        /// 播放方式
        /// </summary>
        public int PicShowMode { get; set; }

        /// <summary>
        /// 透明色
        /// </summary>
        public int TransIndex { get; set; }

        /// <summary>
        /// 显示特技
        /// </summary>
        public int DisplayEffects { get; set; }

        /// <summary>
        /// 显示速度
        /// </summary>
        public int DisplaySpeed { get; set; }

        /// <summary>
        /// 退出特技
        /// </summary>
        public int ClearEffects { get; set; }

        /// <summary>
        /// 退出速度
        /// </summary>
        public int ClearSpeed { get; set; }

        /// <summary>
        /// 像素移动速度
        /// </summary>
        public int PixelSpeed { get; set; }

        /// <summary>
        /// 是否有背景透明
        /// </summary>
        public bool BgTransparency { get; set; }

        internal PanelPictureUnit Copy()
        {
            return (PanelPictureUnit)this.MemberwiseClone();
        }
    }
}
