/*
 * Wraps native rendering and conversion calls for media files, clock, timer, lunar and countdown
 * panels, text, video and logos behind static methods. Most methods follow one pattern: copy a
 * settings structure into unmanaged memory, pass its address to YBLedContentData, copy the
 * structure back to pick up output fields, turn any returned GDI bitmap handle into a Bitmap and
 * delete the handle, then free the block. The three list getters instead read an array of string
 * pointers whose length comes from a separate count call. The class has no fields, so no managed
 * state carries over between calls.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;

namespace YBObjectPreview {
    /// <summary>
    /// 画面对象预览类
    /// </summary>
    public class YBObjPreview {
        /// <summary>
        /// 素材预览
        /// </summary>
        /// <param name="file"></param>
        /// <param name="panel_width"></param>
        /// <param name="panel_height"></param>
        /// <param name="bmp"></param>
        /// <param name="picinfo"></param>
        /// <param name="show_progress"></param>
        /// <returns></returns>
        public static void YB_Get_Object_Preview_Bitmap(
            string file, 
            int panel_width,
            int panel_height, 
            out Bitmap bmp,
            out YBPPicInfo picinfo,
            bool show_progress) {

            try {
                // bmp stays null whenever the native call returns a zero handle, so callers must
                // check it before use.
                bmp = null;
                picinfo = new YBPPicInfo();

                IntPtr hbmp;
                // The flag is inverted for the native side: true becomes 0 (show progress) and
                // false becomes 1.
                int showprogress = 1;
                if (show_progress == true) showprogress = 0;
                else showprogress = 1; // 1为非显示进度条

                // A zeroed YBPPicInfo is copied into a block sized by Marshal.SizeOf, so the
                // native call gets an address it can write media details into.
                YBPPicInfo pp = new YBPPicInfo();
                IntPtr pic_info = Marshal.AllocHGlobal(Marshal.SizeOf(pp));
                Marshal.StructureToPtr(pp, pic_info, true);

                // Returns a GDI bitmap handle or zero; the info block is passed by address
                // alongside it.
                hbmp = YBLedContentData.OpenMediafile(file, panel_width, panel_height, pic_info, showprogress);

                // The block must be read back here, before FreeHGlobal below, because the pointer
                // is no longer valid once the block is freed.
                picinfo = (YBPPicInfo)Marshal.PtrToStructure(pic_info, typeof(YBPPicInfo));

                if (hbmp != IntPtr.Zero) {
                    // FromHbitmap builds its own copy of the image. That is why the GDI handle can
                    // be deleted on the next line, and it has to be, or the handle stays
                    // allocated; deleting it before the copy would leave nothing to copy.
                    bmp = System.Drawing.Bitmap.FromHbitmap(hbmp);
                    YBSystemObjData.DeleteObject(hbmp); // 释放图像资源
                }

                Marshal.FreeHGlobal(pic_info);

            }
            catch (Exception) {
                // Rethrows the original exception with its stack trace intact; this pattern
                // repeats in the other wrappers.
                throw;
            }
        }

        /// <summary>
        /// 获取媒体文件的大小
        /// </summary>
        /// <param name="file"></param>
        /// <param name="panel_width"></param>
        /// <param name="panel_height"></param>
        /// <param name="picinfo"></param>
        /// <param name="show_progress"></param>
        public static void YB_Get_Object_Preview_Video_Size(
            string file,
            int panel_width,
            int panel_height,
            out YBPPicInfo picinfo,
            bool show_progress) {

            try {
                picinfo = new YBPPicInfo();

                IntPtr hbmp;
                int showprogress = 1;
                if (show_progress == true) showprogress = 0;
                else showprogress = 1; // 1为非显示进度条

                YBPPicInfo pp = new YBPPicInfo();
                IntPtr pic_info = Marshal.AllocHGlobal(Marshal.SizeOf(pp));
                Marshal.StructureToPtr(pp, pic_info, true);

                // Same setup as the bitmap preview, but through DecodeMediafile. The returned
                // handle, if any, is deleted without being wrapped, so only picinfo reaches the
                // caller.
                hbmp = YBLedContentData.DecodeMediafile(file, panel_width, panel_height, pic_info, showprogress);

                picinfo = (YBPPicInfo)Marshal.PtrToStructure(pic_info, typeof(YBPPicInfo));

                if (hbmp != IntPtr.Zero) {
                    YBSystemObjData.DeleteObject(hbmp); // 释放图像资源
                }

                Marshal.FreeHGlobal(pic_info);
            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// 时钟素材预览
        /// </summary>
        /// <param name="pClockInfo"></param>
        /// <param name="bmp"></param>
        /// <param name="firstadd"></param>
        public static void YB_Led_Preivew_ClockPanel(ref YBPClockInfo pClockInfo,
            out Bitmap bmp,
            int firstadd) {

            try {
                bmp = null;

                IntPtr hbmp;
                // The block is sized from the caller's structure, so its layout must match what
                // the native side expects field for field.
                IntPtr intptr = Marshal.AllocHGlobal(Marshal.SizeOf(pClockInfo));
                Marshal.StructureToPtr(pClockInfo, intptr, true);

                hbmp = YBLedContentData.OpenClockfile(intptr, firstadd);

                // pClockInfo is a ref parameter, so the whole structure as read back, including
                // anything the native call changed, replaces the caller's copy.
                pClockInfo = (YBPClockInfo)Marshal.PtrToStructure(intptr, typeof(YBPClockInfo));

                if (hbmp != IntPtr.Zero) {
                    bmp = Bitmap.FromHbitmap(hbmp);
                    YBSystemObjData.DeleteObject(hbmp); // 释放资源
                }

                Marshal.FreeHGlobal(intptr);

            }
            catch (Exception) {
                throw;
            }

        }

        /// <summary>
        /// 保存时钟为PNG图片集
        /// </summary>
        /// <param name="clockinfo"></param>
        public static void YB_Led_Get_ClockPanel_Matrix_PNG(YBPClockInfo clockinfo) {
            try {
                // clockinfo is passed by value, so nothing the native side writes into the block
                // comes back to the caller.
                IntPtr intptr = Marshal.AllocHGlobal(Marshal.SizeOf(clockinfo));
                Marshal.StructureToPtr(clockinfo, intptr, true);
                // 0 is passed as show_popbox. The return code is not acted on, so a failed save
                // raises no error here.
                YBLedContentData.ConvertClockfileResource(intptr, 0); // 保存PNG图层证
                Marshal.FreeHGlobal(intptr);
            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// 计时器对象预览
        /// </summary>
        /// <param name="timeinfo"></param>
        /// <param name="bmp"></param>
        /// <param name="firstadd"></param>
        public static void YB_Led_Preview_TimePanel(YBPTimeInfo timeinfo,
            out Bitmap bmp, 
            int firstadd,
            out YBPTimeUnit[] time_units,
            out Size panelsize) {

            try {
                bmp = null;
                time_units = null;
                // time_units is returned null on every path of this method. Only bmp and panelsize
                // carry results, and panelsize stays 0x0 if an exception is thrown before the
                // read-back.
                panelsize = new Size(0, 0);

                IntPtr hbmp;
                IntPtr intptr = Marshal.AllocHGlobal(Marshal.SizeOf(timeinfo));
                Marshal.StructureToPtr(timeinfo, intptr, true);

                hbmp = YBLedContentData.OpenTimefile(intptr, firstadd);

                YBPTimeInfo pp = (YBPTimeInfo)Marshal.PtrToStructure(intptr, typeof(YBPTimeInfo));
                // The size reported to the caller comes from reslt_w and reslt_h as read back
                // after the call, not from the w and h that were passed in.
                panelsize = new Size(pp.reslt_w, pp.reslt_h);

                if (hbmp != IntPtr.Zero) {
                    bmp = Bitmap.FromHbitmap(hbmp);
                    YBSystemObjData.DeleteObject(hbmp);
                }

                Marshal.FreeHGlobal(intptr);

            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// 保存计时器为PNG图片集
        /// </summary>
        /// <param name="timeinfo"></param>
        public static void YB_Led_Get_TimePanel_Matrix_PNG(YBPTimeInfo timeinfo) {

            try {
                IntPtr intptr = Marshal.AllocHGlobal(Marshal.SizeOf(timeinfo));
                Marshal.StructureToPtr(timeinfo, intptr, true);
                // As with the clock save, 0 goes in as the second argument and the native result
                // is discarded.
                YBLedContentData.ConvertTimefileResource(intptr, 0); // 保存PNG图层证

                Marshal.FreeHGlobal(intptr);
            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// 阴历对象预览
        /// </summary>
        /// <param name="luarinfo"></param>
        /// <param name="bmp"></param>
        /// <param name="firstadd"></param>
        /// <param name="time_units"></param>
        /// <param name="panelsize"></param>
        public static void YB_Led_Preview_LuarPanel(YBPLuarInfo luarinfo,
            out Bitmap bmp,
            int firstadd,
            out YBPTimeUnit[] time_units,
            out Size panelsize) {

            try {
                bmp = null;
                // Same flow as the timer preview, using YBPLuarInfo and OpenLuarfile; time_units
                // is likewise always null.
                time_units = null;
                panelsize = new Size(0, 0);

                IntPtr hbmp;
                IntPtr intptr = Marshal.AllocHGlobal(Marshal.SizeOf(luarinfo));
                Marshal.StructureToPtr(luarinfo, intptr, true);

                hbmp = YBLedContentData.OpenLuarfile(intptr, firstadd);

                YBPLuarInfo pp = (YBPLuarInfo)Marshal.PtrToStructure(intptr, typeof(YBPLuarInfo));
                // Size is taken from the read-back reslt_w and reslt_h fields.
                panelsize = new Size(pp.reslt_w, pp.reslt_h);

                if (hbmp != IntPtr.Zero) {
                    bmp = Bitmap.FromHbitmap(hbmp);
                    YBSystemObjData.DeleteObject(hbmp);
                }

                Marshal.FreeHGlobal(intptr);

            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// 保存阴历为PNG图片集
        /// </summary>
        /// <param name="luarinfo"></param>
        public static void YB_Led_Get_LuarPanel_Matrix_PNG(YBPLuarInfo luarinfo) {

            try {
                IntPtr intptr = Marshal.AllocHGlobal(Marshal.SizeOf(luarinfo));
                Marshal.StructureToPtr(luarinfo, intptr, true);
                // 0 is passed as the second argument and the native result is discarded, as in the
                // other PNG saves.
                YBLedContentData.ConvertLuarfileResource(intptr, 0); // 保存PNG图层证

                Marshal.FreeHGlobal(intptr);
            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// 取得计时器的年月日列表
        /// </summary>
        /// <returns></returns>
        public static string[] YB_Led_Get_TimePanel_YMD_List() {
            try {
                ArrayList names = new ArrayList();

                // The count has to come first: it sizes the native array block and bounds the read
                // loop. With 0 the loop never runs and an empty array is returned.
                int count = YBLedContentData.ymdlistcount(); // 取得日期时间列表个数
                YBPtimelist[] vx = new YBPtimelist[count];

                // 设置数组
                for (int i = 0; i < vx.Length; i++) {
                    vx[i] = new YBPtimelist();
                    vx[i].xname = Marshal.StringToHGlobalUni("");
                }

                // 内存管理
                IntPtr[] intptr = new IntPtr[1];
                // Block for count entries. Each YBPtimelist holds one pointer, so with 8-byte
                // pointers and count 7 this is 56 bytes.
                intptr[0] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(YBPtimelist)) * count);

                // intptr2 is a one-pointer cell. Marshal.Copy writes intptr[0], the array block's
                // address, into it, and the cell's address is what the native call receives.
                IntPtr intptr2 = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(YBPtimelist)));
                Marshal.Copy(intptr, 0, intptr2, 1);

                // 共享内存
                YBLedContentData.showymdlist(intptr2);

                YBPtimelist entry = new YBPtimelist();
                Int32 addbyte = Marshal.SizeOf(typeof(YBPtimelist));

                // 取得数组
                for (int i = 0; i < count; ++i) {
                    // The base address is re-read from the cell on every pass, so whatever pointer
                    // the native call left there is the one used. Entry i sits at base + i *
                    // addbyte; for example, entry 3 is at base + 24 with 8-byte entries.
                    IntPtr ptr = (IntPtr)(Marshal.ReadIntPtr(intptr2).ToInt64() + i * addbyte);
                    entry = (YBPtimelist)Marshal.PtrToStructure(ptr, typeof(YBPtimelist));
                    // Each xname is read as a null-terminated UTF-16 string.
                    names.Add(Marshal.PtrToStringUni(entry.xname));
                }

                Marshal.FreeHGlobal(intptr2);
                // ToArray(typeof(string)) yields a string[] in the order the entries sit in
                // memory.
                return names.ToArray(typeof(string)) as string[];

            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// 取得计时器的十时分秒列表
        /// </summary>
        /// <returns></returns>
        public static string[] YB_Led_Get_TimePanel_HMS_List() {
            try {
                ArrayList names = new ArrayList();

                // Same layout and read loop as the year-month-day list, with hnslistcount and
                // showhnslist in place of the date calls.
                int count = YBLedContentData.hnslistcount(); // 取得日期时间列表个数
                YBPtimelist[] vx = new YBPtimelist[count];

                // 设置数组
                for (int i = 0; i < vx.Length; i++) {
                    vx[i] = new YBPtimelist();
                    vx[i].xname = Marshal.StringToHGlobalUni("");
                }

                // 内存管理
                IntPtr[] intptr = new IntPtr[1];
                intptr[0] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(YBPtimelist)) * count);

                IntPtr intptr2 = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(YBPtimelist)));
                Marshal.Copy(intptr, 0, intptr2, 1);

                // 共享内存
                YBLedContentData.showhnslist(intptr2);

                YBPtimelist entry = new YBPtimelist();
                Int32 addbyte = Marshal.SizeOf(typeof(YBPtimelist));

                // 取得数组
                for (int i = 0; i < count; ++i) {
                    IntPtr ptr = (IntPtr)(Marshal.ReadIntPtr(intptr2).ToInt64() + i * addbyte);
                    entry = (YBPtimelist)Marshal.PtrToStructure(ptr, typeof(YBPtimelist));
                    names.Add(Marshal.PtrToStringUni(entry.xname));
                }

                Marshal.FreeHGlobal(intptr2);
                return names.ToArray(typeof(string)) as string[];

            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// 取得计时器的周列表
        /// </summary>
        /// <returns></returns>
        public static string[] YB_Led_Get_TimePanel_Week_List() {
            try {
                ArrayList names = new ArrayList();

                // Same layout and read loop as the year-month-day list, with weeklistcount and
                // showweeklist in place of the date calls.
                int count = YBLedContentData.weeklistcount(); // 取得日期时间列表个数
                YBPtimelist[] vx = new YBPtimelist[count];

                // 设置数组
                for (int i = 0; i < vx.Length; i++) {
                    vx[i] = new YBPtimelist();
                    vx[i].xname = Marshal.StringToHGlobalUni("");
                }

                // 内存管理
                IntPtr[] intptr = new IntPtr[1];
                intptr[0] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(YBPtimelist)) * count);

                IntPtr intptr2 = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(YBPtimelist)));
                Marshal.Copy(intptr, 0, intptr2, 1);

                // 共享内存
                YBLedContentData.showweeklist(intptr2);

                YBPtimelist entry = new YBPtimelist();
                Int32 addbyte = Marshal.SizeOf(typeof(YBPtimelist));

                // 取得数组
                for (int i = 0; i < count; ++i) {
                    IntPtr ptr = (IntPtr)(Marshal.ReadIntPtr(intptr2).ToInt64() + i * addbyte);
                    entry = (YBPtimelist)Marshal.PtrToStructure(ptr, typeof(YBPtimelist));
                    names.Add(Marshal.PtrToStringUni(entry.xname));
                }

                Marshal.FreeHGlobal(intptr2);
                return names.ToArray(typeof(string)) as string[];

            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// 倒数牌预览
        /// </summary>
        /// <param name="countdowninfo"></param>
        /// <param name="fristadd"></param>
        /// <param name="bmp"></param>
        /// <param name="panelsize"></param>
        public static void YB_Led_Preview_CountDownPanel(ref YBPCountDownInfo countdowninfo, int fristadd ,
            out Bitmap bmp,
            out Size panelsize) {

            try {
                bmp = null;
                panelsize = new Size(0, 0);

                IntPtr hbmp;
                IntPtr intptr = Marshal.AllocHGlobal(Marshal.SizeOf(countdowninfo));
                Marshal.StructureToPtr(countdowninfo, intptr, true);

                // fristadd is passed through to the native call unchanged.
                hbmp = YBLedContentData.OpenChrofile(intptr, fristadd);

                YBPCountDownInfo pp = (YBPCountDownInfo)Marshal.PtrToStructure(intptr, typeof(YBPCountDownInfo));
                panelsize = new Size(pp.reslt_w, pp.reslt_h);

                // Only when fristadd is 1 is the caller's ref structure touched, and then only h,
                // set to reslt_h. Every other field the native call may have changed keeps the
                // caller's value.
                if (fristadd == 1) {
                    countdowninfo.h = pp.reslt_h;
                }

                if (hbmp != IntPtr.Zero) {
                    bmp = Bitmap.FromHbitmap(hbmp);
                    YBSystemObjData.DeleteObject(hbmp);
                }

                Marshal.FreeHGlobal(intptr);

            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// 保存倒数牌为PNG图片集
        /// </summary>
        /// <param name="coutdowninfo"></param>
        public static void YB_Led_Get_CountDownPanel_Matrix_PNG(YBPCountDownInfo coutdowninfo) {

            try {
                // Passed by value, so nothing written by the native side reaches the caller; the
                // result of the conversion is ignored.
                IntPtr intptr = Marshal.AllocHGlobal(Marshal.SizeOf(coutdowninfo));
                Marshal.StructureToPtr(coutdowninfo, intptr, true);
                YBLedContentData.ConvertChrofileResource(intptr, 0); // 保存PNG图层证

                Marshal.FreeHGlobal(intptr);
            }
            catch (Exception) {
                throw;
            }
        }


        /// <summary>
        /// 动态文本预览
        /// </summary>
        /// <param name="showstyle"></param>
        /// <param name="modestyle"></param>
        /// <param name="languageID"></param>
        /// <param name="txtfile"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="ctrl"></param>
        public static void YB_Led_Preview_TextPanel(int showstyle, int modestyle, int languageID, string txtfile,
                    int x, int y, int width, int height, Control ctrl)
        {
            try
            {
                // txtfile is marshaled to an unmanaged UTF-16 copy whose address is what the
                // native call receives.
                IntPtr txtfile_ptr = Marshal.StringToHGlobalUni(txtfile);

                // Reading ctrl.Handle creates the control's window if it has none yet. A null ctrl
                // throws before the native call is made.
                YBLedContentData.showtxtform(showstyle, modestyle, languageID, txtfile_ptr, x, y, width, height, ctrl.Handle);
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// 转换为图片进行动态文本预览
        /// </summary>
        /// <param name="showstyle"></param>
        /// <param name="txtfile"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="bmp"></param>
        public static void YB_Led_Preview_TextFile(int showstyle, string txtfile, int width, int height, out Bitmap bmp)
        {
            try
            {
                bmp = null;

                IntPtr hbmp;
                IntPtr txtfile_ptr = Marshal.StringToHGlobalUni(txtfile);

                // Unlike the panel previews, no structure is marshaled: style, path and size go as
                // plain arguments, and the result is a bitmap handle or zero.
                hbmp = YBLedContentData.opentxtfile(showstyle, txtfile_ptr, width, height);

                if (hbmp != IntPtr.Zero)
                {
                    bmp = Bitmap.FromHbitmap(hbmp);
                    YBSystemObjData.DeleteObject(hbmp);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 当面板大小改变是，需要调用改接口刷新面图片
        /// </summary>
        /// <param name="showstyle"></param>
        /// <param name="bmp"></param>
        public static void YB_Led_Preview_RefreshTxtImage(int showstyle, out Bitmap bmp)
        {
            try
            {
                bmp = null;

                IntPtr hbmp;
                // Only showstyle is passed; no file or size goes across with it.
                hbmp = YBLedContentData.refreshtxtimage(showstyle);

                if (hbmp != IntPtr.Zero)
                {
                    bmp = Bitmap.FromHbitmap(hbmp);
                    YBSystemObjData.DeleteObject(hbmp); // 释放图像资源
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 保存为txt
        /// </summary>
        /// <param name="picpath"></param>
        /// <param name="txtfile"></param>
        /// <param name="filestyle"></param>
        /// <param name="showfunc"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="picstyle"></param>
        /// <param name="blanknum"></param>
        /// <returns></returns>
        public static int YB_Led_Preview_TextToPic(string picpath, string txtfile, int filestyle, int showfunc, int width, int height, int picstyle, int blanknum)
        {
            try
            {
                IntPtr picpath_ptr = Marshal.StringToHGlobalUni(picpath);
                IntPtr txtfile_ptr = Marshal.StringToHGlobalUni(txtfile);
                // The native result code is returned as is; this wrapper does not interpret it.
                return YBLedContentData.ConvertFileTopic(picpath_ptr, txtfile_ptr, filestyle, showfunc, width, height, picstyle, blanknum);

            }
            catch (Exception)
            {
                throw;
            }
        }


        //! 保存为txt
        /**
        *  @param[in] picpath：图片保存路径
        *  @param[in] txtfile:需要转换的文本路径
        *  @param[in] filestyle:文本风格。0 --文字,1 --汉字
        *  @param[in] showfunc:显示方法
        *  @param[in] width:宽
        *  @param[in] height:高
        *  @param[in] picstyle:色风样式
		*	0 --单色 单色 
		*	1 --单色 彩色
		*	2 --双基色双色
        *  @param[in] blanknum:空点，取值范围（0~15）
        *  @param[in] potocol_type:协议类型。 0 -- LE，1 --  LF
        *  @param[out] last_pic_width:末页空点
        *  @return 成功或失败
        */
        public static int OnPreviewTextToPic2(string picpath, string txtfile, int filestyle, int showfunc, int width, int height, int picstyle, int blanknum, int potocol_type, ref int last_pic_width)
        {
            try
            {
                int ret_i = 0;

                IntPtr picpath_ptr = Marshal.StringToHGlobalUni(picpath);
                IntPtr txtfile_ptr = Marshal.StringToHGlobalUni(txtfile);  

                // showfunc goes into showstunt and potocol_type into cardstyle. pagecount and
                // lastpagew start at 0 so the native call can fill them.
                PConvertInfo cvtinfo = new PConvertInfo();
                cvtinfo.w = width;
                cvtinfo.h = height;
                cvtinfo.cardstyle = potocol_type;
                cvtinfo.filestyle = filestyle;
                cvtinfo.picstyle = picstyle;
                cvtinfo.showstunt = showfunc;
                cvtinfo.blanknum = blanknum;
                cvtinfo.pagecount = 0;
                cvtinfo.lastpagew = 0;
                // These fields hold the addresses of the unmanaged strings, so those strings must
                // stay allocated for the whole native call.
                cvtinfo.filepath = picpath_ptr;
                cvtinfo.filename = txtfile_ptr;

                IntPtr intptr = Marshal.AllocHGlobal(Marshal.SizeOf(cvtinfo));
                Marshal.StructureToPtr(cvtinfo, intptr, true);
                ret_i = YBLedContentData.ConvertFileTopicII(intptr);
                PConvertInfo cvt2 = (PConvertInfo)Marshal.PtrToStructure(intptr, typeof(PConvertInfo));

                // Only lastpagew is handed back, through last_pic_width. pagecount is read back as
                // well but is not returned.
                last_pic_width = cvt2.lastpagew;

                return ret_i;
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// 视频转换
        /// </summary>
        /// <param name="encodeinfo"></param>
        public static bool YB_Led_Video_Convert(YBPEncode_Info encodeinfo) {
            try {

                // A zero srcname returns false before any allocation or native call.
                if (encodeinfo.srcname == IntPtr.Zero) {
                    return false;
                }

                IntPtr intptr = Marshal.AllocHGlobal(Marshal.SizeOf(encodeinfo));
                Marshal.StructureToPtr(encodeinfo, intptr, true);
                int ret_i = YBLedContentData.EncodeMediaFile(intptr);

                // Here 0 from the encoder means failure and any other value, negative ones
                // included, means success; for example, -1 returns true.
                if (ret_i == 0) {
                    return false;
                }
                return true;
            }
            catch (Exception) {
                // Unlike the other wrappers, an exception here becomes false instead of being
                // rethrown, so callers cannot tell an exception apart from a native failure.
                return false;
            }
        }

        /// <summary>
        /// 获取视频转换进度
        /// </summary>
        public static int YB_Led_VideoConvert_Progress() {
            try {
                // The native value is returned unchanged; no range is enforced on this side.
                return YBLedContentData.UpdateProcess();
            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// 转换视频中断
        /// </summary>
        public static int YB_Led_Stop_Convert_Video() {
            try {
                // The native stop result is returned unchanged.
                return YBLedContentData.stopMediaFile();
            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// 转换logo文件
        /// </summary>
        /// <param name="logoinfo"></param>
        /// <returns></returns>
        public static bool YB_Led_Preview_Get_LogoFile(YBPEncodeLogo_Info logoinfo) {
            try {

                // A zero picpath returns false before anything is allocated.
                if (logoinfo.picpath == IntPtr.Zero) {
                    return false;
                }

                IntPtr intptr = Marshal.AllocHGlobal(Marshal.SizeOf(logoinfo));
                Marshal.StructureToPtr(logoinfo, intptr, true);
                int ret_i = YBLedContentData.EncodeLogoFile(intptr);

                // The test here is ret_i < 0, so 0 and positive results count as success and 0
                // returns true, the opposite of YB_Led_Video_Convert's rule.
                if (ret_i < 0) {
                    return false;
                }

                return true;

            }
            catch (Exception) {
                throw;
            }
        }
    }
}
