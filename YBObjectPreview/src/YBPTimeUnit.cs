using System;

namespace YBObjectPreview {
    /// <summary>
    /// 计时器配置信息单位
    /// </summary>
    public struct YBPTimeUnit {
        /// <summary>
        /// 位置
        /// </summary>
        public int x;
        /// <summary>
        /// Together with x, these give the unit's rectangle.
        /// </summary>
        public int y;
        public int w;
        public int h;
        /// <summary>
        /// 水平横向对齐
        /// </summary>
        public int align_h;
        /// <summary>
        /// 垂直对齐
        /// </summary>
        public int align_v;
        /// <summary>
        /// 重叠方式
        /// </summary>
        public int style;
        /// <summary>
        /// 颜色
        /// </summary>
        public int color;
        /// <summary>
        /// 显示状态
        /// </summary>
        public int mode;
        /// <summary>
        /// The table field has no counterpart in YBPTimeUnitlist, so the two structs cannot share
        /// one memory layout.
        /// </summary>
        public string table;
    }

    /// <summary>
    /// 计时器配置信息单位list
    /// </summary>
    public struct YBPTimeUnitlist {
        /// <summary>
        /// 位置
        /// </summary>
        public int x;
        /// <summary>
        /// Same rectangle fields as YBPTimeUnit, without the string, so this struct can be copied
        /// straight to and from native memory.
        /// </summary>
        public int y;
        public int w;
        public int h;
        /// <summary>
        /// 水平横向对齐
        /// </summary>
        public int align_h;
        /// <summary>
        /// 垂直对齐
        /// </summary>
        public int align_v;
        /// <summary>
        /// 重叠方式
        /// </summary>
        public int style;
        /// <summary>
        /// 颜色
        /// </summary>
        public int color;
        /// <summary>
        /// 显示状态
        /// </summary>
        public int mode;
    }

    /// <summary>
    /// 日期时间列表项
    /// </summary>
    public struct YBPtimelist {
        /// <summary>
        /// 名称
        /// </summary>
        public IntPtr xname;
    }

    /// <summary>
    /// 日期时间表列表项
    /// </summary>
    public struct YBPtimetablelist {
        /// <summary>
        /// 名称
        /// </summary>
        public IntPtr xname;
    }
}
