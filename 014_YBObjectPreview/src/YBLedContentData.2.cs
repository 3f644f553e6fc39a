using System;
using System.Runtime.InteropServices;


namespace YBObjectPreview {
    /// <summary>
    /// Every entry point lives in one native library and uses the default DllImport settings. The
    /// string parameters of OpenMediafile and DecodeMediafile are therefore marshalled as ANSI,
    /// while the other text arguments arrive as UTF-16 pointers built with StringToHGlobalUni.
    /// Returned IntPtr values from the Open functions are HBITMAPs that the caller must release
    /// with DeleteObject. The struct pointers passed in are read and may be written back, so their
    /// managed layouts must stay in step with the native ones.
    /// </summary>
    internal class YBLedContentData {

        /// <summary>
        /// 取得图像或者视频
        /// 2014-03-12 -- 新增图像缩放比例
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="panel_w"></param>
        /// <param name="panel_h"></param>
        /// <param name="pic_info"></param>
        /// <param name="showprogress"></param>
        /// <returns></returns>
        [DllImport("YBVCLfuncDLL.dll")]
        public static extern IntPtr OpenMediafile(string filepath, int panel_w, int panel_h, IntPtr pic_info, int showprogress);

        /// <summary>
        /// 单纯获取媒体文件的大小
        /// 2015-5-12
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="panel_w"></param>
        /// <param name="panel_h"></param>
        /// <param name="pic_info"></param>
        /// <param name="showprogress"></param>
        /// <returns></returns>
        [DllImport("YBVCLfuncDLL.dll")]
        public static extern IntPtr DecodeMediafile(string filepath, int panel_w, int panel_h, IntPtr pic_info, int showprogress);

        /// <summary>
        /// 取得时钟图像列表
        /// </summary>
        /// <param name="pclockinfo"></param>
        /// <param name="firstadd"></param>
        /// <returns></returns>
        [DllImport("YBVCLfuncDLL.dll")]
        public static extern IntPtr OpenClockfile(IntPtr pclockinfo, int firstadd);


        /// <summary>
        /// 转换时钟图像列表为PNG文件集合
        /// </summary>
        /// <param name="res_info"></param>
        /// <param name="show_popbox"></param>
        /// <returns></returns>
        [DllImport("YBVCLfuncDLL.dll")]
        public static extern int ConvertClockfileResource(IntPtr res_info, int show_popbox);

        /// <summary>
        /// 取得计时器图像列表  -- 2014-04-23 新增
        /// </summary>
        /// <param name="ptimeinfo"></param>
        /// <param name="firstadd"></param>
        /// <returns></returns>
        [DllImport("YBVCLfuncDLL.dll")]
        public static extern IntPtr OpenTimefile(IntPtr ptimeinfo, int firstadd);


        /// <summary>
        /// 转换计时器图像列表为PNG文件集合  -- 2014-04-23 新增
        /// </summary>
        /// <param name="ptimeinfo"></param>
        /// <param name="show_popbox"></param>
        /// <returns></returns>
        [DllImport("YBVCLfuncDLL.dll")]
        public static extern int ConvertTimefileResource(IntPtr ptimeinfo, int show_popbox);

        /// <summary>
        /// 取得阴历图像列表
        /// </summary>
        /// <param name="ptimeinfo"></param>
        /// <param name="firstadd"></param>
        /// <returns></returns>
        [DllImport("YBVCLfuncDLL.dll")]
        public static extern IntPtr OpenLuarfile(IntPtr ptimeinfo, int firstadd);


        /// <summary>
        /// 转换阴历图像列表为PNG文件集合
        /// </summary>
        /// <param name="ptimeinfo"></param>
        /// <param name="show_popbox"></param>
        /// <returns></returns>
        [DllImport("YBVCLfuncDLL.dll")]
        public static extern int ConvertLuarfileResource(IntPtr ptimeinfo, int show_popbox);

        /// <summary>
        /// 取得倒数图像列表
        /// </summary>
        /// <param name="pctimeinfo"></param>
        /// <param name="firstadd"></param>
        /// <returns></returns>
        [DllImport("YBVCLfuncDLL.dll")]
        public static extern IntPtr OpenChrofile(IntPtr pctimeinfo, int firstadd);

        /// <summary>
        /// 转换倒数图像列表为PNG文件集合
        /// </summary>
        /// <param name="pctimeinfo"></param>
        /// <param name="show_popbox"></param>
        /// <returns></returns>
        [DllImport("YBVCLfuncDLL.dll")]
        public static extern int ConvertChrofileResource(IntPtr pctimeinfo, int show_popbox);

        /// <summary>
        /// 显示年月日列表
        /// </summary>
        /// <param name="tlistptr"></param>
        [DllImport("YBVCLfuncDLL.dll")]
        public static extern void showymdlist(IntPtr tlistptr);

        /// <summary>
        /// 显示小时分钟秒列表
        /// </summary>
        /// <param name="tlistptr"></param>
        [DllImport("YBVCLfuncDLL.dll")]
        public static extern void showhnslist(IntPtr tlistptr);

        /// <summary>
        /// 显示星期列表
        /// </summary>
        /// <param name="tlistptr"></param>
        [DllImport("YBVCLfuncDLL.dll")]
        public static extern void showweeklist(IntPtr tlistptr);
        
        /// <summary>
        /// 年月日列表个数
        /// </summary>
        /// <returns></returns>
        [DllImport("YBVCLfuncDLL.dll")]
        public static extern int ymdlistcount();

        /// <summary>
        /// 小时分钟秒列表个数
        /// </summary>
        /// <returns></returns>
        [DllImport("YBVCLfuncDLL.dll")]
        public static extern int hnslistcount();

        /// <summary>
        /// 星期列表个数
        /// </summary>
        /// <returns></returns>
        [DllImport("YBVCLfuncDLL.dll")]
        public static extern int weeklistcount();

        /// <summary>
        /// 动态文本窗体显示 -- 2014-04-22 新增参数语言ID
        /// </summary>
        /// <param name="showstyle">显示风格 1-横向多行 2-横向多页 3-垂直多行 4-垂直多页</param>
        /// <param name="modestyle">0单色 1彩色</param>
        /// <param name="languageID">语言ID</param>
        /// <param name="txtfile">文本文件路径</param>
        /// <param name="x">X坐标</param>
        /// <param name="y">Y坐标</param>
        /// <param name="width">宽</param>
        /// <param name="eheight">高</param>
        /// <param name="pic_info">Form句柄</param>
        [DllImport("YBVCLfuncDLL.dll")]
        public static extern void showtxtform(int showstyle, int modestyle, int languageID, IntPtr txtfile, int x, int y, int width, int eheight, IntPtr pic_info);


        /// <summary>
        /// 动态文本预览
        /// 2014-05-21 新增返回ScrollingBarPos 滚动条范围、RollingPage  滚动条页码
        /// </summary>
        /// <param name="showstyle"></param>
        /// <param name="txtfile"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        [DllImport("YBVCLfuncDLL.dll")]
        public static extern IntPtr opentxtfile(int showstyle, IntPtr txtfile, int width, int height);
        

        /// <summary>
        /// 刷新动态文本函数
        /// </summary>
        /// <param name="showstyle"></param>
        /// <returns></returns>
        [DllImport("YBVCLfuncDLL.dll")]
        public static extern IntPtr refreshtxtimage(int showstyle);

        /// <summary>
        /// 转换为TXT文件
        /// </summary>
        /// <param name="picpath"></param>
        /// <param name="filename"></param>
        /// <param name="filestyle"></param>
        /// <param name="showfunc"></param>
        /// <param name="w"></param>
        /// <param name="h"></param>
        /// <param name="picstyle"></param>
        /// <param name="blanknum"></param>
        /// <returns></returns>
        [DllImport("YBVCLfuncDLL.dll")]
        public static extern int ConvertFileTopic(IntPtr picpath, IntPtr filename, int filestyle, int showfunc, int w, int h, int picstyle, int blanknum);


        /// <summary>
        /// 转换为TXT文件
        /// @param[in] LPPConvertInfo:参数父类
        /// *   @param[out] last_pic_width:末页空点
        ///*  @return 成功或失败
        /// </summary>
        /// <param name="pinfo"></param>
        /// <returns></returns>
        [DllImport("YBVCLfuncDLL.dll")]
        public static extern int ConvertFileTopicII(IntPtr pinfo);


        /// <summary>
        /// 视频转换编解码
        /// </summary>
        /// <param name="pinfo"></param>
        /// <returns></returns>
        [DllImport("YBVCLfuncDLL.dll")]
        public static extern int EncodeMediaFile(IntPtr pinfo);


        /// <summary>
        /// 获取视频转换进度
        /// </summary>
        /// <returns></returns>
        [DllImport("YBVCLfuncDLL.dll")]
        public static extern int UpdateProcess();


        /// <summary>
        /// 转换视频中断
        /// </summary>
        /// <returns></returns>
        [DllImport("YBVCLfuncDLL.dll")]
        public static extern int stopMediaFile();


        /// <summary>
        /// 获取Logo文件
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        [DllImport("YBVCLfuncDLL.dll")]
        public static extern int EncodeLogoFile(IntPtr info);

    }
}
