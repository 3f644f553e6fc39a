/*
 * Edits one clock object of an LED program: its name, position and size on the screen, time offset
 * and clock style, picked from a panel of preview tiles. Config loads a ClockNode into the
 * controls while `updating` is set, so control events do not write anything back during loading.
 * After that, control events write into `clockType` and push the change to LedScreen, either
 * through MoveObj or through a clock struct copied into unmanaged memory. Style tiles notify the
 * view by sending WM_NOTICE to its window handle, and DefWndProc routes that message to
 * OnClockSeletecdChnage. Config must run before any editing, because `clockType`, `screenInfo` and
 * `programInfoNode` stay null until then.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using LedshowYQ.UtilsView;
using System.Runtime.InteropServices;
using Alrerel.DynamicallyPre;
using CCWin.SkinControl;
using Alrerel.Xml;
using Alrerel.Utils.Helper;
using log4net;
using GNU.Gettext.WinForms;
using Alrerel.TextEdit;
using System.IO;
using Ledshow.Controller;

namespace LedshowYQ.PopView
{
    #region DialView
    public partial class DialView : UserControl
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(DialView));

        #region Content
        /// <summary>
        /// Passed to every Revert and Localize call in this class, so each language pass starts
        /// from the same stored control texts.
        /// </summary>
        private ObjectPropertiesStore store = new ObjectPropertiesStore();//国际化内容存储
        /// <summary>
        /// 1024 is the Win32 WM_USER base, so WM_NOTICE is 1118, a private message number that the
        /// style tiles are given in OnAddDisplayControl.
        /// </summary>
        private const int USER_INFO = 1024;
        private const int WM_NOTICE = USER_INFO + 94;

        /// <summary>
        /// Used by SaveToClockType to check which property view is selected, and handed to the text
        /// and dial property forms.
        /// </summary>
        public TreePanelView treePanelView = null;
        private ClockNode clockNode = null;
        private ClockType clockType = null;
        private ScreenNode screenInfo = null;
        private ProgramInfoNode programInfoNode = null;

        /// <summary>
        /// Set in the constructor and cleared only at the end of Config, so control events that
        /// fire while controls are being filled are ignored.
        /// </summary>
        private bool updating = false;        //标志位，防止循环调用

        /// <summary>
        /// Rebuilt from `clockNode` on each Config and save, then marshalled into unmanaged memory
        /// for LedScreen.ChangeClockObj.
        /// </summary>
        private LedAreaInfo.ClockAreaData timeArea;

        #endregion

        #region Method
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="treePanelView"></param>
        public DialView(LedshowYQ.UtilsView.TreePanelView treePanelView)
        {
            // Localizes twice, first under English and then under the current language; the
            // underscore is replaced so a name such as "zh_CN" becomes the culture name "zh-CN".
            try
            {
                InitializeComponent();
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                Localizer.Revert(this, store);
                Localizer.Localize(this, GobalData.allcatalog, store);
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                Localizer.Revert(this, store);
                Localizer.Localize(this, GobalData.allcatalog, store);

                this.treePanelView = treePanelView;
                // Keeps every value-changed handler inert until Config has loaded a clock.
                updating = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("DialView >> ERROR>{0:s}", ex.Message);

                // Set even on failure, so handlers that need `clockType` do not run against a view
                // that is not configured.
                updating = true;
            }
        }

        /// <summary>
        /// Loads a clock node into the controls, clamps it to the screen, rebuilds or resets the
        /// style tiles, and pushes the clock to the LED preview; the outer catch logs any failure,
        /// such as a bad cast or an out-of-range value.
        /// </summary>
        public void Config(ClockNode clockNode, ScreenNode screenInfo)
        {
            try
            {
                //防止加载时对控件的值改变，造成程序修改XML文件信息
                updating = true;

                //国际化内容存储
                try
                {
                    // Re-localizes on every Config, so a language change since construction is
                    // picked up.
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                    Localizer.Revert(this, store);
                    Localizer.Localize(this, GobalData.allcatalog, store);
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
                }

                //设置新的值
                this.clockNode = clockNode;
                // All later edits in this view go to this object, which SaveToClockType assigns
                // back to `clockNode.Obj`.
                clockType = clockNode.Obj;
                this.screenInfo = screenInfo;
                // The clock's parent node must be a ProgramInfoNode; otherwise the cast throws and
                // the outer catch logs the error.
                programInfoNode = (ProgramInfoNode)clockNode.Parent;

                //最大值设置，处理屏幕大小
                numUpDownX.Maximum = screenInfo.Obj.w;
                numUpDownY.Maximum = screenInfo.Obj.h;
                numUpDownW.Maximum = screenInfo.Obj.w;
                numUpDownH.Maximum = screenInfo.Obj.h;

                // A clock that runs past the right edge is reset to full width; e.g. with a screen
                // 128 wide, x=100 and w=64 give 164, so x becomes 0 and w becomes 128, which fits
                // the maximums set above.
                if (clockType.x + clockType.w > screenInfo.Obj.w)
                {
                    clockType.x = 0;
                    clockType.w = screenInfo.Obj.w;
                }

                // Same clamp for the vertical axis, against the screen height.
                if (clockType.y + clockType.h > this.screenInfo.Obj.h)
                {
                    clockType.y = 0;
                    clockType.h = this.screenInfo.Obj.h;
                }

                // Switches the middle view from video to picture display, passing this view.
                GobalData.MainForm.MiddleView.OnIsShowVideo(false, null);
                GobalData.MainForm.MiddleView.OnIsShowPictrue(true, this);
                // A shared program is locked: the notice is shown on the hidden label and the
                // status bar, and the whole view is disabled.
                this.shareProgramLabel.Text = programInfoNode.Obj.program_share ? GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing") : "";
                GobalData.MainForm.statusInfoLabel.Text = shareProgramLabel.Text;
                this.Enabled = !programInfoNode.Obj.program_share;
                updating = true;

                // Tiles are rebuilt only on the first dial configuration or after a language
                // change; otherwise the existing tiles are kept and all unchecked before the
                // current style is checked below.
                if (GobalData.IsFirstInitDial || GobalData.IsChangeLanguage)
                {
                    InitClockPanelClockStyle();
                }
                else
                {
                    foreach (PreviewTableUserControl ptuc in clockStylePanel.Controls)
                    {
                        ptuc.OnDisableCheckState(false);
                    }
                }
                // Cleared so that later Config calls reuse the tiles built here.
                GobalData.IsFirstInitDial = false;

                txtBoxName.Text = clockType.name;
                numUpDownX.Value = clockType.x;
                numUpDownY.Value = clockType.y;
                numUpDownW.Value = clockType.w;
                numUpDownH.Value = clockType.h;
                // Combo items are "-" at index 0 and "+" at index 1, so the stored flag doubles as
                // the sign.
                comboBoxTimediff.SelectedIndex = clockType.timediff_flag;
                numUpDownTimediffHour.Value = clockType.timediff_hour;
                numUpDownTimediffMinute.Value = clockType.timediff_min;

                // Tiles from panel index 12 onward are shown only for the Protocol_Second version;
                // this code never changes the visibility of the first twelve.
                if (screenInfo.Obj.potocol_version != (int)Protocol_G2.Protocol_Second)
                {
                    for (int i = 12; i < clockStylePanel.Controls.Count; ++i)
                    {
                        PreviewTableUserControl ptuc = (PreviewTableUserControl)clockStylePanel.Controls[i];
                        ptuc.Visible = false;
                    }
                }
                else
                {
                    for (int i = 12; i < clockStylePanel.Controls.Count; ++i)
                    {
                        clockStylePanel.Controls[i].Visible = true;
                    }
                }

                //选中时钟
                PreviewTableUserControl selectedTile = (PreviewTableUserControl)clockStylePanel.Controls[clockType.clock_style];
                // The stored style is used directly as a panel index, so style N checks the tile
                // at position N.
                selectedTile.OnDisableCheckState(true);

                // Styles above 10 have the dial property button disabled.
                if (clockType.clock_style > 10)
                {
                    dialPropertyBtn.Enabled = false;
                }
                else
                {
                    dialPropertyBtn.Enabled = true;
                }

                //处理风格值为0的情况
                if (clockType.clock_style > 0 && string.IsNullOrEmpty(clockType.bg_pic))
                {
                    // A style with no background picture gets a default path, e.g. style 3 gives
                    // BaseDirectory + "image\clock\3.png"; style 0 keeps an empty path.
                    string clock_pic = Convert.ToString(clockType.clock_style) + ".png";
                    string dir = AppDomain.CurrentDomain.BaseDirectory + "image\\clock\\";

                    clock_pic = dir + clock_pic;
                    clockType.bg_pic = clock_pic;
                }

                // Hands the stored transparency to the middle view's alpha setting.
                GobalData.MainForm.MiddleView.AlphaValue = clockType.transparency;
                // Builds the clock struct for the screen's protocol version, copies it into a
                // freshly allocated buffer of its marshalled size, and frees that buffer right
                // after ChangeClockObj returns; fDeleteOld is false because the new buffer holds
                // nothing to release.
                timeArea = UtiltsHelper.OnCreateClockStruct(this.clockNode, this.screenInfo.Obj.potocol_version);
                int clockStructLength = Marshal.SizeOf(timeArea.GetType());
                IntPtr clockStructPtr = Marshal.AllocHGlobal(clockStructLength);
                Marshal.StructureToPtr(timeArea, clockStructPtr, false);
                LedScreen.ChangeClockObj(this.screenInfo.DisplayKey, clockStructPtr);  //不需要保存
                Marshal.FreeHGlobal(clockStructPtr);

                // Refreshes the stored positions of the fixed text, week and date parts from the
                // screen, for the parts whose enable flags are set.
                OnGetMovePoint(FormPublicMethod.OnConvertInt32ToBool(clockType.fixed_enable), FormPublicMethod.OnConvertInt32ToBool(clockType.week_enable), FormPublicMethod.OnConvertInt32ToBool(clockType.ymd_enable));

                // From here on, control changes are written back to the clock.
                updating = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);

                // Cleared on failure too, so the view does not go on ignoring input.
                updating = false;
            }
        }

        //修改XML
        private void SaveToClockType()
        {
            // Writes only while a DialView is the selected property view and no language change is
            // under way.
            if (!(treePanelView.SelectedPropView is DialView) || GobalData.IsChangeLanguage)
            {
                return;
            }
            clockType.name = txtBoxName.Text;

            // X and width are accepted only as a pair that fits the screen; e.g. on a screen 128
            // wide, X=100 with W=40 gives 140, so both controls are reset to the stored x and w.
            if (numUpDownX.Value + numUpDownW.Value <= screenInfo.Obj.w)
            {
                clockType.x = (int)numUpDownX.Value;
                clockType.w = (int)numUpDownW.Value;
            }
            else
            {
                numUpDownX.Value = clockType.x;
                numUpDownW.Value = clockType.w;
            }


            // The same pair rule is applied to Y and height against the screen height.
            if (numUpDownY.Value + numUpDownH.Value <= screenInfo.Obj.h)
            {
                clockType.y = (int)numUpDownY.Value;
                clockType.h = (int)numUpDownH.Value;
            }
            else
            {
                numUpDownY.Value = clockType.y;
                numUpDownH.Value = clockType.h;
            }
            clockType.timediff_flag = comboBoxTimediff.SelectedIndex;
            clockType.timediff_hour = (int)numUpDownTimediffHour.Value;
            clockType.timediff_min = (int)numUpDownTimediffMinute.Value;
            // The three adaptive flags are reset to 0 on every save from this view.
            clockType.fixed_text_adaptive = 0;
            clockType.ymd_adaptive = 0;
            clockType.week_adaptive = 0;
            // Marks the program as having unsaved changes.
            GobalData.MainForm.programSaved = false;
            clockNode.Obj = clockType;

            // Rebuilds the clock struct from the updated node and pushes it to the preview screen,
            // using the same allocate, copy, call and free order as Config.
            this.timeArea = UtiltsHelper.OnCreateClockStruct(this.clockNode, this.screenInfo.Obj.potocol_version);
            int clockStructLength = Marshal.SizeOf(this.timeArea.GetType());
            IntPtr clockStructPtr = Marshal.AllocHGlobal(clockStructLength);
            Marshal.StructureToPtr(this.timeArea, clockStructPtr, false);
            LedScreen.ChangeClockObj(this.screenInfo.DisplayKey, clockStructPtr);  //不需要保存
            Marshal.FreeHGlobal(clockStructPtr);
        }

        #region 初始化数字显示控件             
        /// <summary>
        /// 初始化数字显示控件
        /// </summary>
        private void InitClockPanelClockStyle()
        {
            // Rebuilds the style tiles from the clock image folder and its "Y" subfolder; errors
            // are logged and leave whatever tiles were added up to that point.
            try
            {
                string clock_style_fileDir = AppDomain.CurrentDomain.BaseDirectory + "image\\clock\\";
                // Disposes existing tiles from the end; disposing a control removes it from its
                // parent's collection, so going backward keeps the remaining indices valid.
                for (int i = clockStylePanel.Controls.Count - 1; i >= 0; i--)
                {
                    clockStylePanel.Controls[i].Dispose();
                }

                DirectoryInfo dir = new DirectoryInfo(clock_style_fileDir);
                FileInfo[] clock_fileInfo = dir.GetFiles("*.png");

                string filepath = "";
                int clock_ileinfo_length = (int)clock_fileInfo.Length;

                // The number of PNG files only bounds the search for 0.png, 1.png and so on; e.g.
                // 12 files check names 0 to 11, and a missing number is skipped with no tile
                // added.
                for (int i = 0; i < clock_ileinfo_length; i++)
                {
                    filepath = clock_style_fileDir + i.ToString() + ".png";
                    if (!File.Exists(filepath))
                    {
                        continue;
                    }
                    OnAddDisplayControl(i + 1, filepath, false, null);
                }
                clock_style_fileDir = AppDomain.CurrentDomain.BaseDirectory + "image\\clock\\" + "Y\\";
                dir = new DirectoryInfo(clock_style_fileDir);
                clock_fileInfo = dir.GetFiles("*.png");

                //保存原来图片的个数
                int old_length = clock_fileInfo.Length / 4;
                // Numbering continues from the tiles already added, so with 12 tiles the names
                // tried are 12_1.png, then 13_1.png.
                int clock_index = clockStylePanel.Controls.Count;
                for (int i = 0; i < old_length; i++)
                {
                    filepath = clock_style_fileDir + clock_index.ToString() + "_1.png";
                    if (!File.Exists(filepath))
                    {
                        continue;
                    }

                    OnAddDisplayControl(clock_index + 1, filepath, false, null);
                    // Advances only when a tile is added, so a missing name is tried again on the
                    // next pass.
                    ++clock_index;
                }
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("InitClockPanelClockStyle >> ERROR>{0:s}", ex.Message);

            }
        }

        /// <summary>
        /// 添加时钟风格预览控件
        /// </summary>
        /// <param name="order"></param>
        /// <param name="filePath"></param>
        /// <param name="isAddRestScroll"></param>
        /// <param name="img"></param>
        private void OnAddDisplayControl(int order, string filePath, bool isAddRestScroll = false, Image img = null)
        {
            // Creates one preview tile, places it in the panel grid, wires it to post WM_NOTICE to
            // this view, and adds it; errors are logged and the tile is not added.
            try
            {
                PreviewTableUserControl ptuc = new PreviewTableUserControl(64, 64);
                // Tiles sit in a row with a 3-pixel gap, e.g. with a 64-pixel tile width, order 3
                // gives x = 2*64 + 6 = 134.
                int x = order == 1 ? 0 : (order - 1) * ptuc.Width + 3 * (order - 1);
                int y = 0;
                // On overflow, the tile wraps: tiles per row = panel width / tile width, and the
                // row = tiles already added / tiles per row. With a 500-wide panel and 64-wide
                // tiles that is 7 per row, so order 9 after 8 tiles lands in row 1, column 1, at
                // (67, 67).
                if (x + ptuc.Width > clockStylePanel.Width)
                {
                    int sum_x = clockStylePanel.Width / ptuc.Width;
                    int para = clockStylePanel.Controls.Count / sum_x;
                    x = (order - 1 - sum_x * para) <= 0 ? 0 : (order - 1 - sum_x * para) * ptuc.Width + 3 * (order - 1 - sum_x * para);
                    y = para * ptuc.Height + 3 * para; //纵向值;
                }

                if (isAddRestScroll)
                {
                    clockStylePanel.VerticalScroll.Value = 0;
                }

                ptuc.Location = new Point(x, y);
                // Tag keeps the 1-based order, while TableOrder is the tile's zero-based panel
                // index, which the tile's notification carries back as the selected style.
                ptuc.Tag = order;
                // Reading Handle creates this control's window if it does not exist yet, so the
                // tile always gets a valid target for its message.
                ptuc.SendMegHandle = this.Handle;
                ptuc.SendMeg = (uint)WM_NOTICE;
                ptuc.TableOrder = clockStylePanel.Controls.Count;
                // The tile image is read from the style file with an 80 by 80 size and this extra
                // path; any file left at that path is deleted after the tile is added.
                string stopPicPath = AppDomain.CurrentDomain.BaseDirectory + "image\\clock\\" + "abc.png";
                img = ptuc.ReadImageFile(filePath, true, stopPicPath, 80, 80);
                ptuc.OnDisplayClock(filePath, img);
                ptuc.OnDisableCheckState(false);
                clockStylePanel.Controls.Add(ptuc);
                if (File.Exists(stopPicPath))
                {
                    File.Delete(stopPicPath);
                }
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnAddDisplayControl >> ERROR>{0:s}", ex.Message);
            }

        }
        #endregion

        /// <summary>
        /// 时钟文本属性窗口按键按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTextPropertyCheckedChange(object sender, EventArgs e)
        {
            // Opens the clock text property dialog modally, 280 pixels right of and 10 pixels
            // above the middle view's location, and configures it with the same clock and screen
            // before showing it.
            try
            {
                int x = 280 + GobalData.MainForm.MiddleView.Location.X;
                int y = GobalData.MainForm.MiddleView.Location.Y - 10;

                DialTextPropertyForm dialTextPropertyForm = new DialTextPropertyForm(treePanelView);
                dialTextPropertyForm.Icon = GobalData.MainForm.Icon;
                dialTextPropertyForm.Location = new Point(x, y);
                dialTextPropertyForm.Config(clockNode, screenInfo);

                dialTextPropertyForm.ShowDialog();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnTextPropertyCheckedChange >> ERROR>{0:s}", ex.Message);
            }
        }


        /// <summary>
        /// 时钟表盘属性窗口按键按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDialPropertyCheckedChange(object sender, EventArgs e)
        {
            // Same placement and order as the text dialog, but for the dial property dialog.
            try
            {
                int x = 280 + GobalData.MainForm.MiddleView.Location.X;
                int y = GobalData.MainForm.MiddleView.Location.Y - 10;

                DialPropertyForm dialPropertyForm = new DialPropertyForm(treePanelView);
                dialPropertyForm.Icon = GobalData.MainForm.Icon;
                dialPropertyForm.Location = new Point(x, y);
                dialPropertyForm.Config(clockNode, screenInfo);

                dialPropertyForm.ShowDialog();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDialPropertyCheckedChange >> ERROR>{0:s}", ex.Message);
            }

        }

        /// <summary>
        /// 字体、文本背景颜色改变触发方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnColorChange(object sender, EventArgs e)
        {
            // Ignored while Config is loading values.
            if (updating)
                return;

            SaveToClockType();
        }

        /// <summary>
        /// 宽度值改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnWidthChanged(object sender, EventArgs e)
        {
            if (updating || GobalData.IsChangeLanguage)
                return;

            // Under Protocol_Second the clock is kept square: setting the height raises
            // OnHeightChanged once, which finds width already equal, so no further change event
            // follows.
            if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second) //方形
            {
                numUpDownH.Value = numUpDownW.Value;
            }
            OnLocationSizeChanged(sender, e);
        }

        /// <summary>
        /// 高度值改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnHeightChanged(object sender, EventArgs e)
        {
            if (updating || GobalData.IsChangeLanguage)
                return;

            // Mirror of the width rule: under Protocol_Second the width follows the height.
            if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second) //方形
            {
                numUpDownW.Value = numUpDownH.Value;
            }
            OnLocationSizeChanged(sender, e);
        }

        /// <summary>
        /// 坐标和尺寸值改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLocationSizeChanged(object sender, EventArgs e)
        {
            // Applies the same fit-or-revert pair rules as SaveToClockType, then moves the clock
            // on the preview using corner coordinates, e.g. x=10 and w=32 give a left of 10 and a
            // right of 42.
            if (updating || GobalData.IsChangeLanguage)
                return;

            if (numUpDownX.Value + numUpDownW.Value <= screenInfo.Obj.w)
            {
                clockType.x = (int)numUpDownX.Value;
                clockType.w = (int)numUpDownW.Value;
            }
            else
            {
                numUpDownX.Value = clockType.x;
                numUpDownW.Value = clockType.w;
            }

            if (numUpDownY.Value + numUpDownH.Value <= screenInfo.Obj.h)
            {
                clockType.y = (int)numUpDownY.Value;
                clockType.h = (int)numUpDownH.Value;
            }
            else
            {
                numUpDownY.Value = clockType.y;
                numUpDownH.Value = clockType.h;
            }

            LedScreen.MoveObj(screenInfo.DisplayKey,
                clockType.x, clockType.y,
                clockType.x + clockType.w, clockType.y + clockType.h);  //不需要保存
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// 时间校正值改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnControllerChanged(object sender, EventArgs e)
        {
            // Handles the time offset sign, hours and minutes, saving the whole clock only after
            // loading has finished.
            if (updating)
                return;

            SaveToClockType();
        }

        /// <summary>
        /// 时钟风格选中改变事件
        /// </summary>
        /// <param name="order"></param>
        private void OnClockSeletecdChnage(int order)
        {
            // `order` is the zero-based panel index sent by a tile; every other tile is unchecked.
            try
            {
                foreach (PreviewTableUserControl ptuc in clockStylePanel.Controls)
                {
                    if (ptuc.TableOrder != order)
                    {
                        ptuc.OnDisableCheckState(false);
                    }
                }
                clockType.clock_style = order;
                // Style 0 has no background picture; any other style first tries "<style>.png" in
                // the clock folder and otherwise "Y\<style>_1.png", whose existence is not
                // checked. These match the tile file names when no file numbers were skipped while
                // building the panel.
                if (clockType.clock_style == 0)
                {
                    clockType.bg_pic = "";

                }
                else
                {
                    //具体每个风格的编号图片名称在image目录下
                    string clock_pic = Convert.ToString(clockType.clock_style) + ".png";
                    string dir = AppDomain.CurrentDomain.BaseDirectory + "image\\clock\\";
                    clock_pic = dir + clock_pic;
                    if (File.Exists(clock_pic))
                    {
                        clockType.bg_pic = clock_pic;
                    }
                    else
                    {
                        clock_pic = (clockType.clock_style).ToString() + "_1.png";

                        dir = AppDomain.CurrentDomain.BaseDirectory + "image\\clock\\" + "Y\\";
                        clock_pic = dir + clock_pic;
                        clockType.bg_pic = clock_pic;

                    }
                }
                // Styles above 10 disable both property buttons; others enable the text button,
                // and the dial button is then enabled only for style 0.
                if (clockType.clock_style > 10)
                {
                    dialPropertyBtn.Enabled = false;
                    textPropertyBtn.Enabled = false;
                }
                else
                {
                    dialPropertyBtn.Enabled = false;
                    textPropertyBtn.Enabled = true;

                }
                if (clockType.clock_style == 0)
                {
                    // Style 0 resets the hour, minute and second hand colours to yellow, lime and
                    // red; every other style sets all three to black.
                    dialPropertyBtn.Enabled = true;

                    //普通选中数字钟后，设置时针、分针、秒针的默认颜色
                    clockType.hourhand_color = GlobalHelper.OnConvertColorToString(Color.Yellow, "#FFFFFF");
                    clockType.minhand_color = GlobalHelper.OnConvertColorToString(Color.Lime, "#FFFFFF");
                    clockType.secondhand_color = GlobalHelper.OnConvertColorToString(Color.Red, "#FFFFFF");
                }
                else
                {
                    dialPropertyBtn.Enabled = false;

                    //风格钟，将颜色设置为黑色
                    clockType.hourhand_color = GlobalHelper.OnConvertColorToString(Color.Black, "#FFFFFF");
                    clockType.minhand_color = GlobalHelper.OnConvertColorToString(Color.Black, "#FFFFFF");
                    clockType.secondhand_color = GlobalHelper.OnConvertColorToString(Color.Black, "#FFFFFF");
                }

                //创建新时间区域结构体，更新显示
                this.SaveToClockType();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnClockSeletecdChnage >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 时钟名称改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNameTextChange(object sender, EventArgs e)
        {
            // Empty names are ignored, so neither the clock nor its tree node is given a blank
            // name; this handler does not check `updating`, so it also runs when Config fills the
            // box.
            if (string.IsNullOrEmpty(txtBoxName.Text))
                return;

            clockType.name = txtBoxName.Text;
            // Mirrors the new name onto the node selected in the program tree.
            GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = clockType.name;
        }

        protected override void DefWndProc(ref Message m)
        {
            // WM_NOTICE carries the chosen tile's panel index in WParam and is consumed here;
            // every other message goes to the base handler.
            switch (m.Msg)
            {
                case WM_NOTICE:
                    {
                        int count = (int)m.WParam;
                        OnClockSeletecdChnage(count);
                        return;
                    }
            }
            base.DefWndProc(ref m);
        }


        /// <summary>
        /// For each requested part, seeds x, y, width and height from the stored values, lets
        /// LedScreen overwrite them by reference using the program and clock identifiers, and
        /// stores the results back.
        /// </summary>
        public void OnGetMovePoint(bool isGetFixed, bool isGetWeek, bool isGetYMD)
        {
            int x = 0, y = 0, width = 0, height = 0;

            if (isGetFixed)
            {
                x = clockType.fixed_text_x;
                y = clockType.fixed_text_y;
                width = clockType.fixed_text_w;
                height = clockType.fixed_text_h;

                LedScreen.GetClockTextPos(screenInfo.DisplayKey,
                               programInfoNode.Obj.unique_identifier, clockNode.Obj.unique_identifier,
                               ref x, ref y, ref width, ref height);
                clockType.fixed_text_x = x;
                clockType.fixed_text_y = y;
                clockType.fixed_text_w = width;
                clockType.fixed_text_h = height;
            }

            if (isGetWeek)
            {
                x = clockType.week_x;
                y = clockType.week_y;
                width = clockType.week_w;
                height = clockType.week_h;

                LedScreen.GetClockWeekPos(screenInfo.DisplayKey,
                                programInfoNode.Obj.unique_identifier, clockNode.Obj.unique_identifier,
                                ref x, ref y, ref width, ref height);
                clockType.week_x = x;
                clockType.week_y = y;
                clockType.week_w = width;
                clockType.week_h = height;
            }

            if (isGetYMD)
            {
                x = clockType.ymd_x;
                y = clockType.ymd_y;
                width = clockType.ymd_w;
                height = clockType.ymd_h;

                LedScreen.GetClockDayPos(screenInfo.DisplayKey,
                            programInfoNode.Obj.unique_identifier, clockNode.Obj.unique_identifier,
                            ref x, ref y, ref width, ref height);
                clockType.ymd_x = x;
                clockType.ymd_y = y;
                clockType.ymd_w = width;
                clockType.ymd_h = height;
            }
        }

        //当用户点击拖拽Bmp保存区域的大小、位置更改
        public void RefreshValue()
        {
            // Copies bounds changed by dragging on the preview into the controls, with `updating`
            // set so the resulting value-changed events neither move the clock again nor save.
            GobalData.MainForm.programSaved = false;
            updating = true;

            numUpDownX.Value = clockType.x;
            numUpDownY.Value = clockType.y;
            numUpDownW.Value = clockType.w;
            numUpDownH.Value = clockType.h;

            updating = false;
        }


        /// <summary>
        /// MiddleView中的透明值改变后，由MainForm触发
        /// </summary>
        internal void OnAlphaChange(int alpha)
        {
            try
            {
                // Alpha is stored as a percentage and sent as a fraction, e.g. 75 becomes 0.75.
                clockType.transparency = alpha;
                LedScreen.ChangeAlpha(this.screenInfo.DisplayKey, (float)(clockType.transparency / 100.0));  //不需要保存
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAlphaChange >> ERROR>{0:s}", ex.Message);
            }
        }

        #endregion
    }
    #endregion
}
