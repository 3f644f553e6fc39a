/*
 * Hosts the native LED preview for the current screen and keeps the selected content area's
 * rectangle the same in the preview, the node model and the property panel. OnInitScreenHandle
 * must run first: it builds the native screen on this control's window handle and stores the
 * result in GobalData.ScreenHandle. OnInitDesignForm then creates a playlist for a ScreenNode and
 * keeps its key in DisplayKey. OnIsShowScreen and OnMoveScreen use that key to show, size and
 * place the playlist. Area rectangles change in three ways: the stretch handlers, the arrow keys
 * in ProcessCmdKey, and rectangles the preview posts to DefWndProc. Each of them ends in
 * OnRefreshPropView, which writes the model and refreshes the panel; all shared state goes through
 * GobalData and its MainForm views.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using LedshowYQ.Model;
using Alrerel.DynamicallyPre;
using Alrerel.Utils;
using YBObjectPreview;
using LedshowYQ.PopView;
using Alrerel.DBUtils;
using Ledshow.Controller;

namespace LedshowYQ.GlobalView
{
    public partial class TopDockView : UserControl
    {
        /// <summary>
        /// One logger serves every instance. The catch blocks here log only ex.Message, so a logged
        /// error carries no stack trace and no exception type.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(TopDockView));

        /// <summary>
        /// Each instance has its own store, and both passes in the constructor reuse it. Revert can
        /// only restore texts that an earlier Localize pass put into this same store.
        /// </summary>
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();
        public double g_yb_design_zoom_times = 1;
        public bool IsFirstRun = false;
        public bool designCtrlChanged = false;
        /// <summary>
        /// The step in pixels for every arrow and Ctrl+arrow key in ProcessCmdKey. It is an int
        /// copied from GobalData.HotKeySize when the control is constructed, so a later change to
        /// HotKeySize does not reach this instance.
        /// </summary>
        private int size = GobalData.HotKeySize;
        /// <summary>
        /// Per-control localization state; both Revert calls below restore the original texts
        /// recorded here before each Localize pass.
        /// </summary>
        public TopDockView()
        {
            // Child controls must exist before the localizer walks them, so this comes before the
            // culture switches.
            InitializeComponent();          
            // 切换窗口资源
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            // Localizes once under "en", then again under the user's language. Each pass reverts
            // first, so the second starts from the stored original texts rather than the English
            // ones.
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            // This first pass runs under the "en" UI culture set just above and uses the shared
            // catalog in GobalData.allcatalog.
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            // The stored language uses '_' but CultureInfo expects '-', e.g. "zh_CN" becomes
            // "zh-CN". An unknown name makes CultureInfo throw here, and the constructor does not
            // catch it.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            // Restores the texts that the store recorded before the English pass, so the next
            // Localize starts from the designer texts.
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            // This second pass, under the user's culture, produces the texts that stay on the
            // controls.
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
        }


        /// <summary>
        /// 初始化屏
        /// </summary>
        public void OnInitScreenHandle()
        {
            // All native setup steps share one try. If any step throws, the steps after it are
            // skipped; for example, a failing SetFocusFunc leaves the move, program-focus and up
            // callbacks and the render mode unset.
            try
            {
                // Reading this.Handle forces the window handle to be created if it does not exist
                // yet.
                GobalData.ScreenHandle = LedScreen.CreateScreen(this.Handle);
                // Each registration takes the handle that CreateScreen just returned, so none of
                // them can move above it. The callback delegates are held on GobalData.
                LedScreen.SetFocusFunc(GobalData.ScreenHandle, GobalData.m_Active);
                // The second callback is registered on the same handle, with the move delegate
                // from GobalData.
                LedScreen.SetMoveFunc(GobalData.ScreenHandle, GobalData.m_Move);
                // Registers the program-focus delegate. The messages handled in DefWndProc (1325
                // to 1328) arrive on this control's window, whose handle was passed to
                // CreateScreen.
                LedScreen.SetFocusProgramFunc(GobalData.ScreenHandle, GobalData.SetFocusProgram);
                // The last of the four callback registrations. The render mode below is set only
                // after all four succeed.
                LedScreen.SetUpFunc(GobalData.ScreenHandle, GobalData.m_Move_Up);
                // LowPCPreview selects render mode 0; otherwise mode 1.
                LedScreen.SetRender(GobalData.ScreenHandle, GobalData.AppSoftConfigInfo.LowPCPreview ? 0 : 1);
            }
            catch (Exception ex)
            {
                // Failures are only logged, so ScreenHandle can be left unset and later playlist
                // calls then run against it.
                logger.ErrorFormat("OnInitScreenHandle >> ERROR>{0:s}", ex.Message);
            }
        }
        #region 预览
        /// <summary>
        /// 设置小屏预览
        /// </summary>
        /// <param name="sn"></param>
        public void OnInitDesignForm(ScreenNode sn)
        {
            // Every step runs inside this try. If DeletePlaylist succeeds and a later call throws,
            // sn.DisplayKey still holds the key of the playlist that was just deleted.
            try
            {
                // A null node is logged at Info level, not as an error, and the method returns
                // with nothing changed.
                if (sn == null)
                {
                    logger.InfoFormat("OnInitDesignForm >>{0:s}", "ScreenNode is null");
                    return;
                }
                // A DisplayKey of 0 means the node has no playlist yet; OnIsShowScreen and
                // OnMoveScreen use the same test. Only a nonzero key has an old playlist to delete
                // before the new one is made.
                if (sn != null && sn.DisplayKey!=0)
                {
                    // The old playlist goes away, so the selected video panel's progress timer is
                    // stopped and unhooked below. Otherwise it would keep querying a playlist that
                    // no longer exists.
                    Alrerel.DynamicallyPre.LedScreen.DeletePlaylist(sn.DisplayKey);
                    // The video panel comes from the tree view's last selected video, not from sn.
                    // Its timer is therefore stopped whenever any screen's playlist is replaced,
                    // and only when that panel is not null.
                    if (GobalData.MainForm.LeftView.treePanelView.OldSelectedVideoPropView != null)
                    {
                        VideoView1 video = GobalData.MainForm.LeftView.treePanelView.OldSelectedVideoPropView;
                        // A panel without a timer is skipped; only a non-null timer is stopped and
                        // unhooked.
                        if (video.queryProgressTimer != null)
                        {
                            // Stop comes before the handler is removed, so no tick can fire
                            // between the two steps on the UI thread.
                            video.queryProgressTimer.Stop();
                            // The handler is detached as well as stopped, so a later Start does
                            // not fire OnQueryRate twice.
                            video.queryProgressTimer.Tick -= new EventHandler(video.OnQueryRate);
                        }
                    }
                }
                // Protocol 2 screens rotated by 90 or 270 degrees get width and height swapped.
                // For example, a 128x64 screen at 90 degrees gets a 64x128 playlist. The same swap
                // is repeated wherever the screen size is read below.
                if (sn.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (sn.Obj.screen_rotation ==90||sn.Obj.screen_rotation==270))
                {
                    // zoom_times is a double truncated to int, e.g. 150.7 becomes 150.
                    sn.DisplayKey = Alrerel.DynamicallyPre.LedScreen.CreatePlaylist(sn.Obj.h, sn.Obj.w, (int)sn.Obj.zoom_times, GobalData.ScreenHandle);
                }else { 
                    // Unrotated screens, and all screens on other protocols, get a w by h playlist
                    // at the same truncated zoom. In both branches the returned key replaces
                    // DisplayKey.
                    sn.DisplayKey = Alrerel.DynamicallyPre.LedScreen.CreatePlaylist(sn.Obj.w, sn.Obj.h, (int)sn.Obj.zoom_times, GobalData.ScreenHandle);
                }

                // Cross settings are applied only when cross_flag is 1; a new playlist starts
                // without them.
                if (sn.Obj.cross_flag == 1)
                {
                    // The cross size is applied to the new key right after it is created.
                    // OnIsShowScreen applies it again, or clears it, each time the screen is
                    // shown.
                    LedScreen.CrossPlaylist(sn.DisplayKey, sn.Obj.cross_w, sn.Obj.cross_h);
                }
            }
            catch (Exception ex)
            {
                // Failures from any native call above end here. The caller gets no result and
                // cannot tell whether a playlist exists.
                logger.ErrorFormat("OnInitDesignForm >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 设置屏显示区域
        /// </summary>
        /// <param name="sn"></param>
        public void OnIsShowScreen(ScreenNode sn)
        {
            // Cross, play, reposition and trackbar updates share this try, so an exception in one
            // step skips the steps after it.
            try
            {
                // Showing needs a playlist, so OnInitDesignForm must have run for this node first.
                // For a node without one this returns and leaves GobalData.ShowScreen as it was.
                if (sn == null || sn.DisplayKey == 0)
                {
                    return;
                }
                // Set before any native call, so it stays true even if a later step in this method
                // throws.
                GobalData.ShowScreen = true;
                if (sn.Obj.cross_flag == 1)
                {
                    // The node's stored cross width and height are applied again on every show, so
                    // the playlist matches the model even after the model changes.
                    LedScreen.CrossPlaylist(sn.DisplayKey, sn.Obj.cross_w, sn.Obj.cross_h);
                    // When the node's AgainPlay flag is set, the playlist is started through the
                    // shared ScreenHandle with two empty string arguments. The cross setting is
                    // always applied first.
                    if (sn.AgainPlay)
                    {
                        // The same call as in the other branch; only the cross setting before it
                        // differs.
                        LedScreen.PlayObj(GobalData.ScreenHandle, sn.DisplayKey, "", "");
                    }
                }
                else
                {
                    // Passing 0,0 clears any cross setting left from an earlier cross_flag of 1.
                    LedScreen.CrossPlaylist(sn.DisplayKey, 0, 0);
                    // Without cross, play is started only after the cross setting has been cleared
                    // to 0,0.
                    if (sn.AgainPlay)
                    {
                        // Uses the same key and empty strings as the cross branch.
                        LedScreen.PlayObj(GobalData.ScreenHandle, sn.DisplayKey, "", "");
                    }
                }
                // Repositioning runs before the zoom controls are updated. It can raise zoom_times
                // to its minimum of 10, and the trackbar then shows the raised value.
                OnMoveScreen(sn);

                // Setting TrackBar.Value outside Minimum..Maximum throws
                // ArgumentOutOfRangeException. The catch below logs it, and the label is then not
                // updated.
                GobalData.MainForm.MiddleView.zoomTrackBar.Value = (int)(sn.Obj.zoom_times);
                // The label reads the trackbar, not the model. For example, zoom_times 150.4 puts
                // 150 on the trackbar and "150%" on the label.
                GobalData.MainForm.MiddleView.zoomLabel.Text = GobalData.MainForm.MiddleView.zoomTrackBar.Value + "%";
            }
            catch (Exception ex)
            {
                // Besides native failures, this also catches an out-of-range trackbar value and
                // any null view on GobalData.MainForm.
                logger.ErrorFormat("OnIsShowScreen >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Sizes the scroll area and resizes and moves the playlist to the rotation-adjusted screen
        /// size at the current zoom. The size is read from sn.Obj before the null and DisplayKey
        /// checks, so a null sn ends in the catch rather than the early return.
        /// </summary>
        public void OnMoveScreen(ScreenNode sn)
        {
            // One try covers reading the size, the scroll setup and both native calls. A failure
            // in OnZoomTime therefore skips the resize and the move.
            try
            {
                // Rotation-adjusted width. For example, a protocol 2 screen of w 128 and h 64 at
                // 90 degrees gives width 64; at 0 or 180 degrees it gives 128.
                int width = (sn.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (sn.Obj.screen_rotation == 90 || sn.Obj.screen_rotation == 270)) ? sn.Obj.h : sn.Obj.w;
                // The matching height: 128 for the rotated example above, 64 without rotation.
                int height = (sn.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (sn.Obj.screen_rotation == 90 || sn.Obj.screen_rotation == 270)) ? sn.Obj.w : sn.Obj.h;

                // A screen without a playlist gets no scroll change and no native resize or move.
                if (sn == null || sn.DisplayKey == 0)
                {
                    return;
                }
                // Zoom is clamped to at least 10, and the clamp is written back into the screen
                // model.
                if (sn.Obj.zoom_times < 10)
                {
                    // For example, a stored 5 becomes 10. The write persists in the node, so the
                    // next OnInitDesignForm also creates its playlist at 10.
                    sn.Obj.zoom_times = 10;
                }
                // Truncated toward zero, so 37.9 becomes 37. OnZoomTime receives this value, and
                // the clamp above makes it at least 10.
                int scrollTime = (int)(sn.Obj.zoom_times);
                // Worked numbers: height 64 gives my 6400, miny 64 and ms 0. Because my is a
                // multiple of 100, miny equals height and the rounding step never adds one. The
                // same holds for width.
                int my = height * 100;
                int miny = my / 100;
                int ms = my % 100;
                if (ms > 0)
                {
                    miny++;
                }
                int mx = width * 100;
                int minx = mx / 100;
                int xs = mx % 100;
                if (xs > 0)
                {
                    minx++;
                }
                // The scroll minimum is the unzoomed screen size in pixels.
                GobalData.MainForm.TopView.AutoScrollMinSize = new Size(minx, miny);
                // The offset that would center the screen in this control. For example, a control
                // 800 wide and minx 128 give 400 - 64 = 336.
                int ax = this.Width / 2 - minx / 2;
                // The same centering vertically. For example, a control 600 high and miny 64 give
                // 300 - 32 = 268.
                int ay = this.Height / 2 - miny / 2;
                // When the screen is wider than the control, the fallback is minx/2 - width/2.
                // Because minx equals width, that is 0.
                if (ax < 0)
                {
                    ax = minx / 2 - width / 2;
                }
                // The vertical fallback is also 0, because miny equals height.
                if (ay < 0)
                {
                    ay = miny / 2 - height / 2;
                }
                // Filled through OnZoomTime's out parameter. It holds a position, and MovePlaylist
                // below reads it.
                Size size;
                // OnZoomTime returns the move position through its out parameter; only that
                // position is used for MovePlaylist.
                Size New_Size = GobalData.MainForm.MiddleView.OnZoomTime(sn, scrollTime, out size);

                // Resizes to the rotation-adjusted size, so a rotated screen keeps its swapped
                // width and height.
                Alrerel.DynamicallyPre.LedScreen.ResizePlaylist(sn.DisplayKey, width, height);
                // The placement comes from OnZoomTime's out value, so any change to how the
                // preview is positioned belongs in that MiddleView method.
                Alrerel.DynamicallyPre.LedScreen.MovePlaylist(sn.DisplayKey, size.Width, size.Height);
            }
            catch (Exception ex)
            {
                // Reached for a null sn, because the size is read before the null check, and for
                // any failure in OnZoomTime or the native calls.
                logger.ErrorFormat("OnMoveScreen >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Stretches the selected area to the full screen width: x becomes 0 and w the
        /// rotation-adjusted screen width, while y and h stay. Node types without a branch here
        /// (for example TTSNode) are left unchanged.
        /// </summary>
        public void OnWMaxsizeArea(object sender, EventArgs e)
        {
            // The whole dispatch chain is in one try. A null ScreenNode or panel mismatch in any
            // branch is only logged.
            try
            {
                /* 在水平方向上铺满屏幕 */
                if (GobalData.MainForm.LeftView.treePanelView.SelectNode is PictureNode)
                {
                    // The type checks run top to bottom and the first match wins. A node of a type
                    // not listed, or a null SelectNode, passes through with no change.
                    PictureNode p = (PictureNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    // The model is changed before OnRefreshPropView is called, and
                    // OnRefreshPropView writes the same values back together with the unchanged y
                    // and h.
                    p.Obj.x = 0;
                    // On a protocol 2 screen at 90 or 270 degrees the horizontal extent is the
                    // screen's h.
                    p.Obj.w = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.h : GobalData.MainForm.ScreenNode.Obj.w;
                    // Panels are refreshed before the native move; both use the same x, y, w, h.
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    // MoveObj takes corners, not a size: (x, y, x + w, y + h). For example, x 0, y
                    // 8, w 128, h 16 gives 0, 8, 128, 24.
                    Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, p.Obj.x, p.Obj.y, p.Obj.x + p.Obj.w, p.Obj.y + p.Obj.h);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is WeatherNode)
                {
                    // Same steps as the picture branch, for a weather area. OnRefreshPropView
                    // casts its panel to WeatherView.
                    WeatherNode p = (WeatherNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.x = 0;
                    p.Obj.w = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.h : GobalData.MainForm.ScreenNode.Obj.w;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, p.Obj.x, p.Obj.y, p.Obj.x + p.Obj.w, p.Obj.y + p.Obj.h);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is VideoNode)
                {
                    // The video branch. OnRefreshPropView picks VideoView1 or InputVideoView by
                    // the node's video_type.
                    VideoNode p = (VideoNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.x = 0;
                    p.Obj.w = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.h : GobalData.MainForm.ScreenNode.Obj.w;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, p.Obj.x, p.Obj.y, p.Obj.x + p.Obj.w, p.Obj.y + p.Obj.h);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is DatabaseNode)
                {
                    // The database branch. Its panel is refreshed as a DatabaseView.
                    DatabaseNode p = (DatabaseNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.x = 0;
                    p.Obj.w = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.h : GobalData.MainForm.ScreenNode.Obj.w;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, p.Obj.x, p.Obj.y, p.Obj.x + p.Obj.w, p.Obj.y + p.Obj.h);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is AnimationNode)
                {
                    // The animation branch. Same stretch and MoveObj corners as the picture
                    // branch.
                    AnimationNode p = (AnimationNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.x = 0;
                    p.Obj.w = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.h : GobalData.MainForm.ScreenNode.Obj.w;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, p.Obj.x, p.Obj.y, p.Obj.x + p.Obj.w, p.Obj.y + p.Obj.h);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is ColorTextNode)
                {
                    // The colour text branch. Its panel is refreshed as a ColorfulSubtitleView.
                    ColorTextNode p = (ColorTextNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.x = 0;
                    p.Obj.w = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.h : GobalData.MainForm.ScreenNode.Obj.w;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, p.Obj.x, p.Obj.y, p.Obj.x + p.Obj.w, p.Obj.y + p.Obj.h);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is DynamicNode)
                {
                    // The dynamic area branch. Its panel is refreshed as a DynamicView.
                    DynamicNode p = (DynamicNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.x = 0;
                    p.Obj.w = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.h : GobalData.MainForm.ScreenNode.Obj.w;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, p.Obj.x, p.Obj.y, p.Obj.x + p.Obj.w, p.Obj.y + p.Obj.h);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is TimeNode)
                {
                    // The time branch. OnRefreshPropView refreshes either a TimeView or a
                    // LunarView, chosen by window_type.
                    TimeNode p = (TimeNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.x = 0;
                    p.Obj.w = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.h : GobalData.MainForm.ScreenNode.Obj.w;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, p.Obj.x, p.Obj.y, p.Obj.x + p.Obj.w, p.Obj.y + p.Obj.h);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is ClockNode)
                {
                    // On protocol 2 the clock is also squared inside OnRefreshPropView before
                    // MoveObj runs. For example, on an unrotated 128x64 screen the new w 128 is
                    // clamped to 64, and the area becomes 0,0,64,64. The MoveObj below then sends
                    // those clamped model values again.
                    ClockNode p = (ClockNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.x = 0;
                    p.Obj.w = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.h : GobalData.MainForm.ScreenNode.Obj.w;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, p.Obj.x, p.Obj.y, p.Obj.x + p.Obj.w, p.Obj.y + p.Obj.h);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is CountDownNode)
                {
                    // The countdown branch. Its panel is refreshed as a CountDownView.
                    CountDownNode p = (CountDownNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.x = 0;
                    p.Obj.w = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.h : GobalData.MainForm.ScreenNode.Obj.w;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, p.Obj.x, p.Obj.y, p.Obj.x + p.Obj.w, p.Obj.y + p.Obj.h);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is SensorNode)
                {
                    // The sensor branch. The panel type depends on physicalType, as the list in
                    // OnRefreshPropView shows.
                    SensorNode p = (SensorNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.x = 0;
                    p.Obj.w = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.h : GobalData.MainForm.ScreenNode.Obj.w;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, p.Obj.x, p.Obj.y, p.Obj.x + p.Obj.w, p.Obj.y + p.Obj.h);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is JsonNode)
                {
                    // The JSON area branch. Its panel is refreshed as a JsonView.
                    JsonNode p = (JsonNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.x = 0;
                    p.Obj.w = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.h : GobalData.MainForm.ScreenNode.Obj.w;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, p.Obj.x, p.Obj.y, p.Obj.x + p.Obj.w, p.Obj.y + p.Obj.h);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is NvrNode)
                {
                    // The last branch, for NVR areas. A TTSNode selection matches nothing here and
                    // is left as it is.
                    NvrNode p = (NvrNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.x = 0;
                    p.Obj.w = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.h : GobalData.MainForm.ScreenNode.Obj.w;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, p.Obj.x, p.Obj.y, p.Obj.x + p.Obj.w, p.Obj.y + p.Obj.h);
                }
            }
            catch (Exception ex)
            {
                // The log text names OnMaxsizeArea, the same as the other two stretch handlers, so
                // the log does not tell the three apart.
                logger.ErrorFormat("OnMaxsizeArea >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Stretches the selected area to the full screen height: y becomes 0 and h the
        /// rotation-adjusted screen height, while x and w stay. The branches match OnWMaxsizeArea.
        /// </summary>
        public void OnHMaxsizeArea(object sender, EventArgs e)
        {
            // Same dispatch and error handling as OnWMaxsizeArea, applied to the vertical axis.
            try
            {
                /* 在垂直方向上铺满屏幕 */
                if (GobalData.MainForm.LeftView.treePanelView.SelectNode is PictureNode)
                {
                    // The picture branch. Only y and h change; x and w are passed through
                    // OnRefreshPropView unchanged.
                    PictureNode p = (PictureNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.y = 0;
                    // On a protocol 2 screen at 90 or 270 degrees the vertical extent is the
                    // screen's w.
                    p.Obj.h = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.w : GobalData.MainForm.ScreenNode.Obj.h;
                    // Writes the new y and h into the model and refreshes the panel that matches
                    // window_type.
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    // Sends the corners after the panel refresh. For example, x 10, w 40 and a
                    // screen height of 64 give 10, 0, 50, 64.
                    Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, p.Obj.x, p.Obj.y, p.Obj.x + p.Obj.w, p.Obj.y + p.Obj.h);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is WeatherNode)
                {
                    // The weather branch, with the same vertical stretch as the picture branch.
                    WeatherNode p = (WeatherNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.y = 0;
                    p.Obj.h = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.w : GobalData.MainForm.ScreenNode.Obj.h;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, p.Obj.x, p.Obj.y, p.Obj.x + p.Obj.w, p.Obj.y + p.Obj.h);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is VideoNode)
                {
                    // The video branch. VideoView1 or InputVideoView is refreshed by video_type.
                    VideoNode p = (VideoNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.y = 0;
                    p.Obj.h = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.w : GobalData.MainForm.ScreenNode.Obj.h;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, p.Obj.x, p.Obj.y, p.Obj.x + p.Obj.w, p.Obj.y + p.Obj.h);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is DatabaseNode)
                {
                    // The database branch, with the same vertical stretch.
                    DatabaseNode p = (DatabaseNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.y = 0;
                    p.Obj.h = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.w : GobalData.MainForm.ScreenNode.Obj.h;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, p.Obj.x, p.Obj.y, p.Obj.x + p.Obj.w, p.Obj.y + p.Obj.h);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is AnimationNode)
                {
                    // The animation branch, with the same vertical stretch.
                    AnimationNode p = (AnimationNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.y = 0;
                    p.Obj.h = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.w : GobalData.MainForm.ScreenNode.Obj.h;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, p.Obj.x, p.Obj.y, p.Obj.x + p.Obj.w, p.Obj.y + p.Obj.h);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is ColorTextNode)
                {
                    // The colour text branch, with the same vertical stretch.
                    ColorTextNode p = (ColorTextNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.y = 0;
                    p.Obj.h = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.w : GobalData.MainForm.ScreenNode.Obj.h;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, p.Obj.x, p.Obj.y, p.Obj.x + p.Obj.w, p.Obj.y + p.Obj.h);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is DynamicNode)
                {
                    // The dynamic area branch, with the same vertical stretch.
                    DynamicNode p = (DynamicNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.y = 0;
                    p.Obj.h = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.w : GobalData.MainForm.ScreenNode.Obj.h;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, p.Obj.x, p.Obj.y, p.Obj.x + p.Obj.w, p.Obj.y + p.Obj.h);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is TimeNode)
                {
                    // The time branch. The panel depends on window_type 0 or 1.
                    TimeNode p = (TimeNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.y = 0;
                    p.Obj.h = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.w : GobalData.MainForm.ScreenNode.Obj.h;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, p.Obj.x, p.Obj.y, p.Obj.x + p.Obj.w, p.Obj.y + p.Obj.h);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is ClockNode)
                {
                    // On protocol 2, OnRefreshPropView sets h equal to w, so the height stretch is
                    // undone. For example, on an unrotated 128x64 screen a clock with w 40 gets y
                    // 0 but h 40, not 64.
                    ClockNode p = (ClockNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.y = 0;
                    p.Obj.h = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.w : GobalData.MainForm.ScreenNode.Obj.h;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, p.Obj.x, p.Obj.y, p.Obj.x + p.Obj.w, p.Obj.y + p.Obj.h);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is CountDownNode)
                {
                    // The countdown branch, with the same vertical stretch.
                    CountDownNode p = (CountDownNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.y = 0;
                    p.Obj.h = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.w : GobalData.MainForm.ScreenNode.Obj.h;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, p.Obj.x, p.Obj.y, p.Obj.x + p.Obj.w, p.Obj.y + p.Obj.h);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is SensorNode)
                {
                    // The sensor branch. Unlike ProcessCmdKey, which skips height changes for
                    // sensors, this handler stretches them.
                    SensorNode p = (SensorNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.y = 0;
                    p.Obj.h = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.w : GobalData.MainForm.ScreenNode.Obj.h;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, p.Obj.x, p.Obj.y, p.Obj.x + p.Obj.w, p.Obj.y + p.Obj.h);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is JsonNode)
                {
                    // The JSON area branch, with the same vertical stretch.
                    JsonNode p = (JsonNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.y = 0;
                    p.Obj.h = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.w : GobalData.MainForm.ScreenNode.Obj.h;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, p.Obj.x, p.Obj.y, p.Obj.x + p.Obj.w, p.Obj.y + p.Obj.h);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is NvrNode)
                {
                    // The NVR branch, the last one; TTSNode is not handled here either.
                    NvrNode p = (NvrNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.y = 0;
                    p.Obj.h = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.w : GobalData.MainForm.ScreenNode.Obj.h;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, p.Obj.x, p.Obj.y, p.Obj.x + p.Obj.w, p.Obj.y + p.Obj.h);
                }
            }
            catch (Exception ex)
            {
                // The log text names OnMaxsizeArea, not OnHMaxsizeArea.
                logger.ErrorFormat("OnMaxsizeArea >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Stretches the selected area over the whole screen. The model gets the rotation-adjusted
        /// full size, and the native object is resized with ObjFullScreen instead of MoveObj.
        /// </summary>
        public void OnMaxsizeArea(object sender, EventArgs e)
        {
            // Same dispatch order as the two single-axis handlers. Only the native call at the end
            // of each branch differs.
            try
            {
                /* 铺满整个屏幕 */
                if (GobalData.MainForm.LeftView.treePanelView.SelectNode is PictureNode)
                {
                    // The picture branch. All four values are set, so any earlier position is
                    // lost.
                    PictureNode p = (PictureNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.x = 0;
                    p.Obj.y = 0;
                    // Full width, rotation-adjusted: the screen's h for protocol 2 at 90 or 270
                    // degrees, otherwise its w.
                    p.Obj.w = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.h : GobalData.MainForm.ScreenNode.Obj.w;
                    // Full height, with the opposite choice. For example, a rotated 128x64 screen
                    // gives w 64 and h 128.
                    p.Obj.h = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.w : GobalData.MainForm.ScreenNode.Obj.h;
                    // The panel shows the model values. The native side sizes the object through
                    // ObjFullScreen, not from these numbers.
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    // ObjFullScreen takes only the playlist key, so the native side works out its
                    // own full size, separate from the values written into the model above.
                    Alrerel.DynamicallyPre.LedScreen.ObjFullScreen(GobalData.MainForm.ScreenNode.DisplayKey);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is WeatherNode)
                {
                    // The weather branch, with the same full-screen steps.
                    WeatherNode p = (WeatherNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.x = 0;
                    p.Obj.y = 0;
                    p.Obj.w = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.h : GobalData.MainForm.ScreenNode.Obj.w;
                    p.Obj.h = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.w : GobalData.MainForm.ScreenNode.Obj.h;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.ObjFullScreen(GobalData.MainForm.ScreenNode.DisplayKey);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is VideoNode)
                {
                    // The video branch, with the same full-screen steps.
                    VideoNode p = (VideoNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.x = 0;
                    p.Obj.y = 0;
                    p.Obj.w = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.h : GobalData.MainForm.ScreenNode.Obj.w;
                    p.Obj.h = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.w : GobalData.MainForm.ScreenNode.Obj.h;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.ObjFullScreen(GobalData.MainForm.ScreenNode.DisplayKey);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is DatabaseNode)
                {
                    // The database branch, with the same full-screen steps.
                    DatabaseNode p = (DatabaseNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.x = 0;
                    p.Obj.y = 0;
                    p.Obj.w = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.h : GobalData.MainForm.ScreenNode.Obj.w;
                    p.Obj.h = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.w : GobalData.MainForm.ScreenNode.Obj.h;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.ObjFullScreen(GobalData.MainForm.ScreenNode.DisplayKey);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is AnimationNode)
                {
                    // The animation branch, with the same full-screen steps.
                    AnimationNode p = (AnimationNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.x = 0;
                    p.Obj.y = 0;
                    p.Obj.w = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.h : GobalData.MainForm.ScreenNode.Obj.w;
                    p.Obj.h = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.w : GobalData.MainForm.ScreenNode.Obj.h;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.ObjFullScreen(GobalData.MainForm.ScreenNode.DisplayKey);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is ColorTextNode)
                {
                    // The colour text branch, with the same full-screen steps.
                    ColorTextNode p = (ColorTextNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.x = 0;
                    p.Obj.y = 0;
                    p.Obj.w = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.h : GobalData.MainForm.ScreenNode.Obj.w;
                    p.Obj.h = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.w : GobalData.MainForm.ScreenNode.Obj.h;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.ObjFullScreen(GobalData.MainForm.ScreenNode.DisplayKey);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is DynamicNode)
                {
                    // The dynamic area branch, with the same full-screen steps.
                    DynamicNode p = (DynamicNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.x = 0;
                    p.Obj.y = 0;
                    p.Obj.w = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.h : GobalData.MainForm.ScreenNode.Obj.w;
                    p.Obj.h = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.w : GobalData.MainForm.ScreenNode.Obj.h;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.ObjFullScreen(GobalData.MainForm.ScreenNode.DisplayKey);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is TimeNode)
                {
                    // The time branch, with the same full-screen steps.
                    TimeNode p = (TimeNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.x = 0;
                    p.Obj.y = 0;
                    p.Obj.w = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.h : GobalData.MainForm.ScreenNode.Obj.w;
                    p.Obj.h = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.w : GobalData.MainForm.ScreenNode.Obj.h;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.ObjFullScreen(GobalData.MainForm.ScreenNode.DisplayKey);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is CountDownNode)
                {
                    CountDownNode p = (CountDownNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.x = 0;
                    p.Obj.y = 0;
                    p.Obj.w = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.h : GobalData.MainForm.ScreenNode.Obj.w;
                    p.Obj.h = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.w : GobalData.MainForm.ScreenNode.Obj.h;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.ObjFullScreen(GobalData.MainForm.ScreenNode.DisplayKey);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is ClockNode)
                {
                    // On protocol 2 the clock is squared by OnRefreshPropView, which also sends
                    // its own MoveObj. ObjFullScreen below runs after that with only the playlist
                    // key. For example, on an unrotated 128x64 screen the model ends at 0,0,64,64.
                    ClockNode p = (ClockNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.x = 0;
                    p.Obj.y = 0;
                    p.Obj.w = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.h : GobalData.MainForm.ScreenNode.Obj.w;
                    p.Obj.h = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.w : GobalData.MainForm.ScreenNode.Obj.h;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    // Called after OnRefreshPropView. For a protocol 2 clock the native object
                    // receives both the square MoveObj and this full-screen request.
                    Alrerel.DynamicallyPre.LedScreen.ObjFullScreen(GobalData.MainForm.ScreenNode.DisplayKey);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is SensorNode)
                {
                    // The sensor branch, with the same full-screen steps.
                    SensorNode p = (SensorNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.x = 0;
                    p.Obj.y = 0;
                    p.Obj.w = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.h : GobalData.MainForm.ScreenNode.Obj.w;
                    p.Obj.h = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.w : GobalData.MainForm.ScreenNode.Obj.h;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.ObjFullScreen(GobalData.MainForm.ScreenNode.DisplayKey);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is JsonNode)
                {
                    // The JSON area branch, with the same full-screen steps.
                    JsonNode p = (JsonNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.x = 0;
                    p.Obj.y = 0;
                    p.Obj.w = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.h : GobalData.MainForm.ScreenNode.Obj.w;
                    p.Obj.h = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.w : GobalData.MainForm.ScreenNode.Obj.h;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.ObjFullScreen(GobalData.MainForm.ScreenNode.DisplayKey);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is NvrNode)
                {
                    // The NVR branch, the last one; a TTSNode selection is left unchanged.
                    NvrNode p = (NvrNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.x = 0;
                    p.Obj.y = 0;
                    p.Obj.w = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.h : GobalData.MainForm.ScreenNode.Obj.w;
                    p.Obj.h = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.w : GobalData.MainForm.ScreenNode.Obj.h;
                    OnRefreshPropView(p.Obj.x, p.Obj.y, p.Obj.w, p.Obj.h);
                    Alrerel.DynamicallyPre.LedScreen.ObjFullScreen(GobalData.MainForm.ScreenNode.DisplayKey);
                }
            }
            catch (Exception ex)
            {
                // The log text matches this method's name, unlike the other two stretch handlers.
                logger.ErrorFormat("OnMaxsizeArea >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion  //预览
        /// <summary>
        /// Handles the notifications the native preview posts to this window: 1325 and 1327 take
        /// focus, 1326 carries a new area rectangle, and 1328 asks for a preview refresh. Every
        /// other message goes to the base handler.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            // The outer try catches failures from OnRefreshPropView, OnRefreshPreview and the base
            // handler alike.
            try
            {
                // Messages that the base WndProc leaves unhandled are passed on to DefWndProc, so
                // the preview's custom message numbers are handled in this override.
                switch (m.Msg)
                {
                    // Area activation. The case breaks without calling base.DefWndProc, so this
                    // message never reaches default handling.
                    case 1325:
                        logger.Info("WM_AREA_ACTIVE 收到事件通知");
                        // Taking focus here lets the arrow keys then reach ProcessCmdKey for the
                        // area just activated.
                        Focus();
                        // Logged after Focus returns. A missing entry after the first log line
                        // means the Focus call threw.
                        logger.Info("WM_AREA_ACTIVE  Focus");

                        break;
                    // The preview reports an area's new rectangle, packed into WParam and LParam.
                    case 1326:
                        // WParam packs two 16-bit values: the low word goes to rebootTime and the
                        // high word to onoffTime, which are used as x and y. LParam packs w (low
                        // word) and h (high word) the same way. For example, WParam 0x00140032
                        // gives x 50 and y 20.
                        Int32 windowSize = (Int32)m.WParam;
                        // The cast takes the pointer value as a 32-bit int, so only its low 32
                        // bits are unpacked below.
                        Int32 modeulRange = (Int32)m.LParam;
                        // The low word is always 0 to 65535 after the mask.
                        Int32 rebootTime = windowSize & 0xFFFF;
                        // An arithmetic right shift: the sign bit is kept, so a high word of
                        // 0x8000 or above turns negative.
                        Int32 onoffTime = windowSize >> 16;
                        // Width from the low word of LParam, between 0 and 65535.
                        Int32 w = modeulRange & 0xFFFF;
                        // Height from the high word, negative when its top bit is set.
                        Int32 h = modeulRange >> 16;
                        // The low words are masked and cannot be negative. A high word with its
                        // top bit set shifts to a negative int, and that rejects the whole
                        // message.
                        if (rebootTime < 0 || onoffTime < 0 || w < 0 || h < 0)
                        {
                            // Returning here skips base.DefWndProc, so a rejected message is
                            // dropped.
                            return;
                        }
                        // No MoveObj is sent here, except inside OnRefreshPropView for a protocol
                        // 2 clock. There the reported size can be clamped and sent back, so a
                        // clock dragged to 100 wide on a 128x64 screen snaps to 64 by 64 at 0,0.
                        OnRefreshPropView(rebootTime, onoffTime, w, h);

                        break;
                    // A request to refresh the preview. Only a picture area of window_type 0 or 1
                    // reacts.
                    case 1328:
                        // Any error in it is logged inside OnRefreshPreview itself and does not
                        // reach this method's catch.
                        OnRefreshPreview();
                        break;
                    // Program focus. This case, like 1325, does not call base.DefWndProc.
                    case 1327:
                        logger.Info("WM_SET_FOCUS_PROGRAM 收到事件通知");

                        // Focus failures are caught here so they are logged under this message's
                        // own name.
                        try
                        {
                            // Focus returns false when the control cannot take focus, and that is
                            // not logged. Only an exception reaches the catch below.
                            Focus();
                            logger.Info("WM_SET_FOCUS_PROGRAM  Focus");                            
                        }
                        catch (Exception ex)
                        {
                            // Logged here, so the outer catch never sees focus errors for this
                            // message.
                            logger.ErrorFormat("DefWndProc WM_SET_FOCUS_PROGRAM>> ERROR>{0:s}", ex.Message);
                        }                       
                        break;
                    default:
                        // Every other message, standard window messages included, is passed to the
                        // base handler unchanged.
                        base.DefWndProc(ref m);
                        break;
                }
            }
            catch (Exception ex)
            {
                // A failure in the base handler is also swallowed and only logged.
                logger.ErrorFormat("DefWndProc >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Arrow keys move the selected area by GobalData.HotKeySize (size), Ctrl+arrows resize it,
        /// and Delete removes it. Each change goes to the native preview and then into the model
        /// and its panel. Keys listed here are consumed; any other key goes to the base
        /// handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Everything except the final Focus call is inside this try, so a failure in any
            // branch still ends with the key marked as handled.
            try
            {
                // If the selected node matches no branch, these stay 0 and the move below is sent
                // as 0,0,0,0.
                int x = 0;
                int y = 0;
                int w = 0;
                int h = 0;
                // keyData includes the modifier keys, and the cases match whole combinations only.
                // For example, Shift+Up or Ctrl+Shift+Up falls to default and is not moved here.
                switch (keyData)
                {
                    default:
                        // Unlisted keys return whatever the base ProcessCmdKey returns, and they
                        // skip the Focus call at the end.
                        return base.ProcessCmdKey(ref msg, keyData);
                    // Up moves the area up by size pixels. Node types are checked top to bottom,
                    // and the first match supplies x, y, w and h.
                    case Keys.Up:  /* 上移窗口 */
                        if (GobalData.MainForm.LeftView.treePanelView.SelectNode is PictureNode)
                        {
                            // All four values are copied first, so only y differs from the model
                            // when the move is sent.
                            PictureNode p = (PictureNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            // The top edge is clamped at 0. For example, y 3 with size 8 gives y
                            // 0.
                            if (p.Obj.y - size < 0)
                            {
                                y = 0;
                            }
                            else
                            {
                                y = p.Obj.y - size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is WeatherNode)
                        {
                            // Weather areas use the same clamp at the top edge.
                            WeatherNode p = (WeatherNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.y - size < 0)
                            {
                                y = 0;
                            }
                            else
                            {
                                y = p.Obj.y - size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is ClockNode)
                        {
                            // For a clock, OnRefreshPropView still applies the protocol 2 square
                            // rule after the move.
                            ClockNode p = (ClockNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.y - size < 0)
                            {
                                y = 0;
                            }
                            else
                            {
                                y = p.Obj.y - size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is CountDownNode)
                        {
                            // Countdown areas move the same way.
                            CountDownNode p = (CountDownNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.y - size < 0)
                            {
                                y = 0;
                            }
                            else
                            {
                                y = p.Obj.y - size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is VideoNode)
                        {
                            // Video areas move the same way.
                            VideoNode p = (VideoNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.y - size < 0)
                            {
                                y = 0;
                            }
                            else
                            {
                                y = p.Obj.y - size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is TimeNode)
                        {
                            // Time areas move the same way.
                            TimeNode p = (TimeNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.y - size < 0)
                            {
                                y = 0;
                            }
                            else
                            {
                                y = p.Obj.y - size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is SensorNode)
                        {
                            // Sensor areas move; only height resizing is blocked for them, further
                            // down.
                            SensorNode p = (SensorNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.y - size < 0)
                            {
                                y = 0;
                            }
                            else
                            {
                                y = p.Obj.y - size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is DatabaseNode)
                        {
                            // Database areas move the same way.
                            DatabaseNode p = (DatabaseNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.y - size < 0)
                            {
                                y = 0;
                            }
                            else
                            {
                                y = p.Obj.y - size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is AnimationNode)
                        {
                            // Animation areas move the same way.
                            AnimationNode p = (AnimationNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.y - size < 0)
                            {
                                y = 0;
                            }
                            else
                            {
                                y = p.Obj.y - size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is ColorTextNode)
                        {
                            // Colour text areas move the same way.
                            ColorTextNode p = (ColorTextNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.y - size < 0)
                            {
                                y = 0;
                            }
                            else
                            {
                                y = p.Obj.y - size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is DynamicNode)
                        {
                            // Dynamic areas move the same way.
                            DynamicNode p = (DynamicNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.y - size < 0)
                            {
                                y = 0;
                            }
                            else
                            {
                                y = p.Obj.y - size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is TTSNode)
                        {
                            // TTS areas are moved by the arrow keys, although the stretch handlers
                            // skip them.
                            TTSNode p = (TTSNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.y - size < 0)
                            {
                                y = 0;
                            }
                            else
                            {
                                y = p.Obj.y - size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is JsonNode)
                        {
                            // JSON areas move the same way.
                            JsonNode p = (JsonNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.y - size < 0)
                            {
                                y = 0;
                            }
                            else
                            {
                                y = p.Obj.y - size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is NvrNode)
                        {
                            // NVR areas move the same way.
                            NvrNode p = (NvrNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.y - size < 0)
                            {
                                y = 0;
                            }
                            else
                            {
                                y = p.Obj.y - size;
                            }
                        }

                        // Sent even when y was already 0 and did not change. MoveObj takes
                        // corners, so x + w and y + h are the right and bottom edges.
                        Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, x, y, x + w, y + h);

                        // Writes the moved rectangle into the model and refreshes the panel after
                        // the native move.
                        OnRefreshPropView(x, y, w, h);
                        break;
                    // Down moves the area down by size pixels, but not past the screen's bottom
                    // edge.
                    case Keys.Down: /* 下移窗口 */
                        // Read once, before the type checks. A null ScreenNode throws here for
                        // every selection, and the catch logs it.
                        int screenH = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.w : GobalData.MainForm.ScreenNode.Obj.h;
                        if (GobalData.MainForm.LeftView.treePanelView.SelectNode is PictureNode)
                        {
                            PictureNode p = (PictureNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            // Bottom limit is the rotation-adjusted screen height. For example, height 64,
                            // y 40, h 20, size 8: 68 > 64, so the offset is 4 and y becomes 44.
                            if (p.Obj.h + p.Obj.y + size > screenH)
                            {
                                // The room left below the area. For example, screen height 64 with
                                // y 40 and h 20 leaves 4.
                                Int32 offset = screenH - (p.Obj.h + p.Obj.y);
                                // Any positive room is used in full, so the last step can be
                                // shorter than size. Zero or negative room ends the key with
                                // nothing sent.
                                if (offset > 0)
                                {
                                    y = p.Obj.y + offset;
                                }
                                else
                                {
                                    // Already at the bottom: this break leaves the switch, so no
                                    // move or panel refresh is sent.
                                    break;
                                }
                            }
                            else
                            {
                                // Enough room: a full step, e.g. y 8 with size 8 becomes 16.
                                y = p.Obj.y + size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is WeatherNode)
                        {
                            // Weather areas use the same bottom limit.
                            WeatherNode p = (WeatherNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.h + p.Obj.y + size > screenH)
                            {
                                Int32 offset = screenH - (p.Obj.h + p.Obj.y);
                                if (offset > 0)
                                {
                                    y = p.Obj.y + offset;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                y = p.Obj.y + size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is ClockNode)
                        {
                            // Clock areas use the same bottom limit before the protocol 2 square
                            // check in OnRefreshPropView.
                            ClockNode p = (ClockNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.h + p.Obj.y + size > screenH)
                            {
                                Int32 offset = screenH - (p.Obj.h + p.Obj.y);
                                if (offset > 0)
                                {
                                    y = p.Obj.y + offset;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                y = p.Obj.y + size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is CountDownNode)
                        {
                            // Countdown areas use the same bottom limit.
                            CountDownNode p = (CountDownNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.h + p.Obj.y + size > screenH)
                            {
                                Int32 offset = screenH - (p.Obj.h + p.Obj.y);
                                if (offset > 0)
                                {
                                    y = p.Obj.y + offset;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                y = p.Obj.y + size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is VideoNode)
                        {
                            // Video areas use the same bottom limit.
                            VideoNode p = (VideoNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.h + p.Obj.y + size > screenH)
                            {
                                Int32 offset = screenH - (p.Obj.h + p.Obj.y);
                                if (offset > 0)
                                {
                                    y = p.Obj.y + offset;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                y = p.Obj.y + size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is TimeNode)
                        {
                            // Time areas use the same bottom limit.
                            TimeNode p = (TimeNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.h + p.Obj.y + size > screenH)
                            {
                                Int32 offset = screenH - (p.Obj.h + p.Obj.y);
                                if (offset > 0)
                                {
                                    y = p.Obj.y + offset;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                y = p.Obj.y + size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is SensorNode)
                        {
                            // Sensor areas use the same bottom limit.
                            SensorNode p = (SensorNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.h + p.Obj.y + size > screenH)
                            {
                                Int32 offset = screenH - (p.Obj.h + p.Obj.y);
                                if (offset > 0)
                                {
                                    y = p.Obj.y + offset;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                y = p.Obj.y + size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is DatabaseNode)
                        {
                            // Database areas use the same bottom limit.
                            DatabaseNode p = (DatabaseNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.h + p.Obj.y + size > screenH)
                            {
                                Int32 offset = screenH - (p.Obj.h + p.Obj.y);
                                if (offset > 0)
                                {
                                    y = p.Obj.y + offset;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                y = p.Obj.y + size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is AnimationNode)
                        {
                            // Animation areas use the same bottom limit.
                            AnimationNode p = (AnimationNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.h + p.Obj.y + size > screenH)
                            {
                                Int32 offset = screenH - (p.Obj.h + p.Obj.y);
                                if (offset > 0)
                                {
                                    y = p.Obj.y + offset;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                y = p.Obj.y + size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is ColorTextNode)
                        {
                            // Colour text areas use the same bottom limit.
                            ColorTextNode p = (ColorTextNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.h + p.Obj.y + size > screenH)
                            {
                                Int32 offset = screenH - (p.Obj.h + p.Obj.y);
                                if (offset > 0)
                                {
                                    y = p.Obj.y + offset;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                y = p.Obj.y + size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is DynamicNode)
                        {
                            // Dynamic areas use the same bottom limit.
                            DynamicNode p = (DynamicNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.h + p.Obj.y + size > screenH)
                            {
                                Int32 offset = screenH - (p.Obj.h + p.Obj.y);
                                if (offset > 0)
                                {
                                    y = p.Obj.y + offset;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                y = p.Obj.y + size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is TTSNode)
                        {
                            // TTS areas use the same bottom limit.
                            TTSNode p = (TTSNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.h + p.Obj.y + size > screenH)
                            {
                                Int32 offset = screenH - (p.Obj.h + p.Obj.y);
                                if (offset > 0)
                                {
                                    y = p.Obj.y + offset;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                y = p.Obj.y + size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is JsonNode)
                        {
                            // JSON areas use the same bottom limit.
                            JsonNode p = (JsonNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.h + p.Obj.y + size > screenH)
                            {
                                Int32 offset = screenH - (p.Obj.h + p.Obj.y);
                                if (offset > 0)
                                {
                                    y = p.Obj.y + offset;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                y = p.Obj.y + size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is NvrNode)
                        {
                            // NVR areas use the same bottom limit.
                            NvrNode p = (NvrNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.h + p.Obj.y + size > screenH)
                            {
                                Int32 offset = screenH - (p.Obj.h + p.Obj.y);
                                if (offset > 0)
                                {
                                    y = p.Obj.y + offset;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                y = p.Obj.y + size;
                            }
                        }

                        // Reached only when a step was possible or no branch matched. In the
                        // second case 0,0,0,0 is sent.
                        Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, x, y, x + w, y + h);

                        // The model gets the new y only after the native move.
                        OnRefreshPropView(x, y, w, h);
                        break;
                    // Left mirrors Up on the x axis: a step of size, clamped at 0.
                    case Keys.Left: /* 左移窗口 */
                        if (GobalData.MainForm.LeftView.treePanelView.SelectNode is PictureNode)
                        {
                            // For example, x 5 with size 8 clamps to 0, and x 20 becomes 12.
                            PictureNode p = (PictureNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            // The left edge is clamped at 0, as with Up.
                            if (p.Obj.x - size < 0)
                            {
                                x = 0;
                            }
                            else
                            {
                                x = p.Obj.x - size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is WeatherNode)
                        {
                            // Weather areas use the same left clamp.
                            WeatherNode p = (WeatherNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.x - size < 0)
                            {
                                x = 0;
                            }
                            else
                            {
                                x = p.Obj.x - size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is ClockNode)
                        {
                            // Clock areas use the same left clamp.
                            ClockNode p = (ClockNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.x - size < 0)
                            {
                                x = 0;
                            }
                            else
                            {
                                x = p.Obj.x - size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is CountDownNode)
                        {
                            // Countdown areas use the same left clamp.
                            CountDownNode p = (CountDownNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.x - size < 0)
                            {
                                x = 0;
                            }
                            else
                            {
                                x = p.Obj.x - size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is VideoNode)
                        {
                            // Video areas use the same left clamp.
                            VideoNode p = (VideoNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.x - size < 0)
                            {
                                x = 0;
                            }
                            else
                            {
                                x = p.Obj.x - size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is TimeNode)
                        {
                            // Time areas use the same left clamp.
                            TimeNode p = (TimeNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.x - size < 0)
                            {
                                x = 0;
                            }
                            else
                            {
                                x = p.Obj.x - size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is SensorNode)
                        {
                            // Sensor areas use the same left clamp.
                            SensorNode p = (SensorNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.x - size < 0)
                            {
                                x = 0;
                            }
                            else
                            {
                                x = p.Obj.x - size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is DatabaseNode)
                        {
                            // Database areas use the same left clamp.
                            DatabaseNode p = (DatabaseNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.x - size < 0)
                            {
                                x = 0;
                            }
                            else
                            {
                                x = p.Obj.x - size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is AnimationNode)
                        {
                            // Animation areas use the same left clamp.
                            AnimationNode p = (AnimationNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.x - size < 0)
                            {
                                x = 0;
                            }
                            else
                            {
                                x = p.Obj.x - size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is ColorTextNode)
                        {
                            // Colour text areas use the same left clamp.
                            ColorTextNode p = (ColorTextNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.x - size < 0)
                            {
                                x = 0;
                            }
                            else
                            {
                                x = p.Obj.x - size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is DynamicNode)
                        {
                            // Dynamic areas use the same left clamp.
                            DynamicNode p = (DynamicNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.x - size < 0)
                            {
                                x = 0;
                            }
                            else
                            {
                                x = p.Obj.x - size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is TTSNode)
                        {
                            // TTS areas use the same left clamp.
                            TTSNode p = (TTSNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.x - size < 0)
                            {
                                x = 0;
                            }
                            else
                            {
                                x = p.Obj.x - size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is JsonNode)
                        {
                            // JSON areas use the same left clamp.
                            JsonNode p = (JsonNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.x - size < 0)
                            {
                                x = 0;
                            }
                            else
                            {
                                x = p.Obj.x - size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is NvrNode)
                        {
                            // NVR areas use the same left clamp.
                            NvrNode p = (NvrNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.x - size < 0)
                            {
                                x = 0;
                            }
                            else
                            {
                                x = p.Obj.x - size;
                            }
                        }

                        // Sent even when x was already 0, with the same corner form as the other
                        // moves.
                        Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, x, y, x + w, y + h);

                        // Model and panel follow the native move.
                        OnRefreshPropView(x, y, w, h);
                        break;
                    // Right mirrors Down on the x axis, limited by the rotation-adjusted screen
                    // width.
                    case Keys.Right: /* 右移窗口 */
                        // For a protocol 2 screen at 90 or 270 degrees this is the screen's h. For
                        // example, 128x64 rotated gives a limit of 64.
                        int screenW = (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (GobalData.MainForm.ScreenNode.Obj.screen_rotation == 90 || GobalData.MainForm.ScreenNode.Obj.screen_rotation == 270)) ? GobalData.MainForm.ScreenNode.Obj.h : GobalData.MainForm.ScreenNode.Obj.w;
                        if (GobalData.MainForm.LeftView.treePanelView.SelectNode is PictureNode)
                        {
                            PictureNode p = (PictureNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            // Right limit is the rotation-adjusted screen width. The area steps by size, or
                            // by whatever room is left; if none is left, the break below skips the
                            // move.
                            if (p.Obj.w + p.Obj.x + size > screenW)
                            {
                                // For example, screenW 128 with x 100 and w 24 leaves 4, so x
                                // becomes 104. Pressing Right again leaves 0 and nothing is sent.
                                Int32 offset = screenW - (p.Obj.w + p.Obj.x);
                                if (offset > 0)
                                {
                                    x = p.Obj.x + offset;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                x = p.Obj.x + size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is WeatherNode)
                        {
                            // Weather areas use the same right limit.
                            WeatherNode p = (WeatherNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.w + p.Obj.x + size > screenW)
                            {
                                Int32 offset = screenW - (p.Obj.w + p.Obj.x);
                                if (offset > 0)
                                {
                                    x = p.Obj.x + offset;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                x = p.Obj.x + size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is ClockNode)
                        {
                            // Clock areas use the same right limit.
                            ClockNode p = (ClockNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.w + p.Obj.x + size > screenW)
                            {
                                Int32 offset = screenW - (p.Obj.w + p.Obj.x);
                                if (offset > 0)
                                {
                                    x = p.Obj.x + offset;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                x = p.Obj.x + size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is CountDownNode)
                        {
                            // Countdown areas use the same right limit.
                            CountDownNode p = (CountDownNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.w + p.Obj.x + size > screenW)
                            {
                                Int32 offset = screenW - (p.Obj.w + p.Obj.x);
                                if (offset > 0)
                                {
                                    x = p.Obj.x + offset;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                x = p.Obj.x + size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is VideoNode)
                        {
                            // Video areas use the same right limit.
                            VideoNode p = (VideoNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.w + p.Obj.x + size > screenW)
                            {
                                Int32 offset = screenW - (p.Obj.w + p.Obj.x);
                                if (offset > 0)
                                {
                                    x = p.Obj.x + offset;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                x = p.Obj.x + size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is TimeNode)
                        {
                            // Time areas use the same right limit.
                            TimeNode p = (TimeNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.w + p.Obj.x + size > screenW)
                            {
                                Int32 offset = screenW - (p.Obj.w + p.Obj.x);
                                if (offset > 0)
                                {
                                    x = p.Obj.x + offset;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                x = p.Obj.x + size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is SensorNode)
                        {
                            // Sensor areas use the same right limit.
                            SensorNode p = (SensorNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.w + p.Obj.x + size > screenW)
                            {
                                Int32 offset = screenW - (p.Obj.w + p.Obj.x);
                                if (offset > 0)
                                {
                                    x = p.Obj.x + offset;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                x = p.Obj.x + size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is DatabaseNode)
                        {
                            // Database areas use the same right limit.
                            DatabaseNode p = (DatabaseNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.w + p.Obj.x + size > screenW)
                            {
                                Int32 offset = screenW - (p.Obj.w + p.Obj.x);
                                if (offset > 0)
                                {
                                    x = p.Obj.x + offset;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                x = p.Obj.x + size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is AnimationNode)
                        {
                            // Animation areas use the same right limit.
                            AnimationNode p = (AnimationNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.w + p.Obj.x + size > screenW)
                            {
                                Int32 offset = screenW - (p.Obj.w + p.Obj.x);
                                if (offset > 0)
                                {
                                    x = p.Obj.x + offset;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                x = p.Obj.x + size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is ColorTextNode)
                        {
                            // Colour text areas use the same right limit.
                            ColorTextNode p = (ColorTextNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.w + p.Obj.x + size > screenW)
                            {
                                Int32 offset = screenW - (p.Obj.w + p.Obj.x);
                                if (offset > 0)
                                {
                                    x = p.Obj.x + offset;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                x = p.Obj.x + size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is DynamicNode)
                        {
                            // Dynamic areas use the same right limit.
                            DynamicNode p = (DynamicNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.w + p.Obj.x + size > screenW)
                            {
                                Int32 offset = screenW - (p.Obj.w + p.Obj.x);
                                if (offset > 0)
                                {
                                    x = p.Obj.x + offset;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                x = p.Obj.x + size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is TTSNode)
                        {
                            // TTS areas use the same right limit.
                            TTSNode p = (TTSNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.w + p.Obj.x + size > screenW)
                            {
                                Int32 offset = screenW - (p.Obj.w + p.Obj.x);
                                if (offset > 0)
                                {
                                    x = p.Obj.x + offset;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                x = p.Obj.x + size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is JsonNode)
                        {
                            // JSON areas use the same right limit.
                            JsonNode p = (JsonNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.w + p.Obj.x + size > screenW)
                            {
                                Int32 offset = screenW - (p.Obj.w + p.Obj.x);
                                if (offset > 0)
                                {
                                    x = p.Obj.x + offset;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                x = p.Obj.x + size;
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is NvrNode)
                        {
                            // NVR areas use the same right limit.
                            NvrNode p = (NvrNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h;
                            if (p.Obj.w + p.Obj.x + size > screenW)
                            {
                                Int32 offset = screenW - (p.Obj.w + p.Obj.x);
                                if (offset > 0)
                                {
                                    x = p.Obj.x + offset;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                x = p.Obj.x + size;
                            }
                        }

                        // Sent only after a full or partial step, or with zeros when no branch
                        // matched.
                        Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, x, y, x + w, y + h);

                        // Updates the model to the new x.
                        OnRefreshPropView(x, y, w, h);
                        break;
                    // Delete removes the selected node. Like every listed key, it is consumed and
                    // focus is taken back afterwards.
                    case Keys.Delete:    /* 删除窗口 */
                        // Delete goes through the main form's delete button handler with null
                        // arguments.
                        GobalData.MainForm.OnNodeDeleteToolStripButtonClick(null, null);
                        break;
                    // Ctrl+Up reduces the height. The branch list differs from plain Up: sensors
                    // are skipped, and clocks get an extra protocol 2 clamp.
                    case Keys.Control | Keys.Up:
                        // Ctrl+Up shrinks the height by size and keeps the top-left corner. No
                        // minimum is applied here.
                        if (GobalData.MainForm.LeftView.treePanelView.SelectNode is PictureNode)
                        {
                            PictureNode p = (PictureNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            // For example, h 16 with size 8 becomes 8. h 4 would become -4 and is
                            // sent as it is.
                            h = p.Obj.h - size;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is WeatherNode)
                        {
                            // Weather areas shrink the same way.
                            WeatherNode p = (WeatherNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h - size;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is VideoNode)
                        {
                            // Video areas shrink the same way.
                            VideoNode p = (VideoNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h - size;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is ClockNode)
                        {
                            ClockNode p = (ClockNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            // On protocol 2 the height change does not last: OnRefreshPropView
                            // later sets h equal to w and sends a second MoveObj. For example, a
                            // 40x40 clock gets h 32 natively, then is moved back to 40x40.
                            h = p.Obj.h - size;
                            // On protocol 2 screens a clock is limited to a square the size of the
                            // smaller screen side and moved to 0,0. Height is finally set equal to
                            // width in OnRefreshPropView.
                            if (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                            {
                                // Compares w, which Ctrl+Up does not change, with the screen's
                                // stored h, without the rotation swap. For example, w 100 on a
                                // 128x64 screen becomes 64 by 64 at 0,0.
                                if (w > GobalData.MainForm.ScreenNode.Obj.h)
                                {
                                    w = GobalData.MainForm.ScreenNode.Obj.h;
                                    h = GobalData.MainForm.ScreenNode.Obj.h;
                                    x = 0;
                                    y = 0;
                                }
                                // The second check uses the screen's w. After the first clamp it
                                // fires only when w is still larger, so the smaller side wins.
                                if (w > GobalData.MainForm.ScreenNode.Obj.w)
                                {
                                    w = GobalData.MainForm.ScreenNode.Obj.w;
                                    h = GobalData.MainForm.ScreenNode.Obj.w;
                                    x = 0;
                                    y = 0;
                                }
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is CountDownNode)
                        {
                            // Countdown areas shrink the same way.
                            CountDownNode p = (CountDownNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h - size;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is TimeNode)
                        {
                            // Time areas shrink the same way.
                            TimeNode p = (TimeNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h - size;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is AnimationNode)
                        {
                            // Animation areas shrink the same way.
                            AnimationNode p = (AnimationNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h - size;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is ColorTextNode)
                        {
                            // Colour text areas shrink the same way.
                            ColorTextNode p = (ColorTextNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h - size;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is SensorNode)
                        {
                            // Sensor areas have no keyboard height resize; the break skips the
                            // move.
                            break;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is DynamicNode)
                        {
                            // Dynamic areas shrink the same way.
                            DynamicNode p = (DynamicNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h - size;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is TTSNode)
                        {
                            // TTS areas shrink the same way.
                            TTSNode p = (TTSNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h - size;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is JsonNode)
                        {
                            // JSON areas shrink the same way.
                            JsonNode p = (JsonNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h - size;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is NvrNode)
                        {
                            // NVR areas shrink the same way. A picture-based database area has no
                            // branch here, so x, y, w and h stay 0.
                            NvrNode p = (NvrNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h - size;
                        }

                        // The native object is resized first, then the model and the panel follow.
                        Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, x, y, x + w, y + h);

                        // For a protocol 2 clock this is where the size is squared again.
                        OnRefreshPropView(x, y, w, h);
                        break;
                    // Ctrl+Down grows the height, with the same branch set as Ctrl+Up.
                    case Keys.Control | Keys.Down:
                        // Ctrl+Down grows the height by size with no upper limit here.
                        if (GobalData.MainForm.LeftView.treePanelView.SelectNode is PictureNode)
                        {
                            PictureNode p = (PictureNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            // For example, h 16 with size 8 becomes 24, even if y + h then passes
                            // the screen's bottom edge.
                            h = p.Obj.h + size;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is WeatherNode)
                        {
                            // Weather areas grow the same way.
                            WeatherNode p = (WeatherNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h + size;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is VideoNode)
                        {
                            // Video areas grow the same way.
                            VideoNode p = (VideoNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h + size;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is ClockNode)
                        {
                            ClockNode p = (ClockNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h + size;
                            // Same protocol 2 clamp as Ctrl+Up. Because it tests w and not the new
                            // h, a clock that fits keeps its width, and OnRefreshPropView then
                            // resets h to w.
                            if (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                            {
                                if (w > GobalData.MainForm.ScreenNode.Obj.h)
                                {
                                    w = GobalData.MainForm.ScreenNode.Obj.h;
                                    h = GobalData.MainForm.ScreenNode.Obj.h;
                                    x = 0;
                                    y = 0;
                                }
                                if (w > GobalData.MainForm.ScreenNode.Obj.w)
                                {
                                    w = GobalData.MainForm.ScreenNode.Obj.w;
                                    h = GobalData.MainForm.ScreenNode.Obj.w;
                                    x = 0;
                                    y = 0;
                                }
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is CountDownNode)
                        {
                            // Countdown areas grow the same way.
                            CountDownNode p = (CountDownNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h + size;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is TimeNode)
                        {
                            // Time areas grow the same way.
                            TimeNode p = (TimeNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h + size;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is AnimationNode)
                        {
                            // Animation areas grow the same way.
                            AnimationNode p = (AnimationNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h + size;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is ColorTextNode)
                        {
                            // Colour text areas grow the same way.
                            ColorTextNode p = (ColorTextNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h + size;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is SensorNode)
                        {
                            // Sensor height stays fixed for Ctrl+Down as well. The break leaves
                            // the switch, and the key is still consumed.
                            break;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is DynamicNode)
                        {
                            // Dynamic areas grow the same way.
                            DynamicNode p = (DynamicNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h + size;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is TTSNode)
                        {
                            // TTS areas grow the same way.
                            TTSNode p = (TTSNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h + size;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is JsonNode)
                        {
                            // JSON areas grow the same way.
                            JsonNode p = (JsonNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h + size;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is NvrNode)
                        {
                            // NVR areas grow the same way.
                            NvrNode p = (NvrNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w;
                            h = p.Obj.h + size;
                        }

                        // Same corner form. The bottom edge grows by size.
                        Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, x, y, x + w, y + h);

                        // The model takes the larger height after the native resize.
                        OnRefreshPropView(x, y, w, h);
                        break;
                    // Ctrl+Left reduces the width. Unlike the height keys, sensors are resized
                    // here.
                    case Keys.Control | Keys.Left:
                        // Ctrl+Left shrinks the width by size. Clock, countdown and time areas
                        // cannot be resized in width from the keyboard.
                        if (GobalData.MainForm.LeftView.treePanelView.SelectNode is PictureNode)
                        {
                            PictureNode p = (PictureNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            // For example, w 64 with size 8 becomes 56. No lower bound is checked.
                            w = p.Obj.w - size;
                            h = p.Obj.h;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is WeatherNode)
                        {
                            // Weather areas shrink in width the same way.
                            WeatherNode p = (WeatherNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w - size;
                            h = p.Obj.h;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is VideoNode)
                        {
                            // Video areas shrink in width the same way.
                            VideoNode p = (VideoNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w - size;
                            h = p.Obj.h;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is AnimationNode)
                        {
                            // Animation areas shrink in width the same way.
                            AnimationNode p = (AnimationNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w - size;
                            h = p.Obj.h;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is ColorTextNode)
                        {
                            // Colour text areas shrink in width the same way.
                            ColorTextNode p = (ColorTextNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w - size;
                            h = p.Obj.h;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is ClockNode)
                        {
                            // Clock widths are not changed from the keyboard; the break leaves the
                            // switch with nothing sent.
                            break;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is CountDownNode)
                        {
                            // Countdown widths are left unchanged as well.
                            break;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is TimeNode)
                        {
                            // Time widths are left unchanged as well.
                            break;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is SensorNode)
                        {
                            // Sensor areas may change width, although their height is fixed for
                            // Ctrl+Up and Ctrl+Down.
                            SensorNode p = (SensorNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w - size;
                            h = p.Obj.h;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is DynamicNode)
                        {
                            // Dynamic areas shrink in width the same way.
                            DynamicNode p = (DynamicNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w - size;
                            h = p.Obj.h;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is TTSNode)
                        {
                            // TTS areas shrink in width the same way.
                            TTSNode p = (TTSNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w - size;
                            h = p.Obj.h;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is JsonNode)
                        {
                            // JSON areas shrink in width the same way.
                            JsonNode p = (JsonNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w - size;
                            h = p.Obj.h;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is NvrNode)
                        {
                            // NVR areas shrink in width the same way.
                            NvrNode p = (NvrNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w - size;
                            h = p.Obj.h;
                        }

                        // Sends the narrower rectangle. The right edge moves left by size.
                        Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, x, y, x + w, y + h);

                        // Model and panel follow the native change.
                        OnRefreshPropView(x, y, w, h);
                        break;
                    // Ctrl+Right grows the width by size, with no check against the screen's right
                    // edge.
                    case Keys.Control | Keys.Right:
                        // Ctrl+Right grows the width by size. The same types as Ctrl+Left are
                        // excluded.
                        if (GobalData.MainForm.LeftView.treePanelView.SelectNode is PictureNode)
                        {
                            PictureNode p = (PictureNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            // For example, w 64 with size 8 becomes 72, even when x + w then
                            // passes the screen width.
                            w = p.Obj.w + size;
                            h = p.Obj.h;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is WeatherNode)
                        {
                            // Weather areas grow in width the same way.
                            WeatherNode p = (WeatherNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w + size;
                            h = p.Obj.h;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is VideoNode)
                        {
                            // Video areas grow in width the same way.
                            VideoNode p = (VideoNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w + size;
                            h = p.Obj.h;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is AnimationNode)
                        {
                            // Animation areas grow in width the same way.
                            AnimationNode p = (AnimationNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w + size;
                            h = p.Obj.h;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is ColorTextNode)
                        {
                            // Colour text areas grow in width the same way.
                            ColorTextNode p = (ColorTextNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w + size;
                            h = p.Obj.h;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is ClockNode)
                        {
                            // Clock widths are fixed here too.
                            break;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is CountDownNode)
                        {
                            // Countdown widths are fixed here too.
                            break;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is TimeNode)
                        {
                            // Time widths are fixed here too.
                            break;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is SensorNode)
                        {
                            // Sensor areas grow in width like the other types.
                            SensorNode p = (SensorNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w + size;
                            h = p.Obj.h;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is DynamicNode)
                        {
                            // Dynamic areas grow in width the same way.
                            DynamicNode p = (DynamicNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w + size;
                            h = p.Obj.h;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is TTSNode)
                        {
                            // TTS areas grow in width the same way.
                            TTSNode p = (TTSNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w + size;
                            h = p.Obj.h;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is JsonNode)
                        {
                            // JSON areas grow in width the same way.
                            JsonNode p = (JsonNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w + size;
                            h = p.Obj.h;
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is NvrNode)
                        {
                            // NVR areas grow in width the same way.
                            NvrNode p = (NvrNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            x = p.Obj.x;
                            y = p.Obj.y;
                            w = p.Obj.w + size;
                            h = p.Obj.h;
                        }

                        // Sends the wider rectangle.
                        Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, x, y, x + w, y + h);

                        // The model gets the wider size last.
                        OnRefreshPropView(x, y, w, h);
                        break;
                }                
            }
            catch (Exception ex)
            {
                // Logs the message only; the method still goes on to Focus and returns true.
                logger.ErrorFormat("ProcessCmdKey >> ERROR>{0:s}", ex.Message);
            }
            // Focus is taken back even after an exception, so following keys still arrive here.
            Focus();
            // Returning true marks the key as handled, so WinForms does not process it further.
            // Every listed key is consumed this way, including those whose branch sent nothing.
            return true;
        }

        /// <summary>
        /// Writes x, y, w, h into the selected node's model and refreshes its property panel. The
        /// panel is cast to the view type implied by the node type and its window_type, video_type
        /// or physicalType. If the panel does not match, the cast throws and only the log shows it.
        /// </summary>
        private void OnRefreshPropView(Int32 x, Int32 y, Int32 w, Int32 h)
        {
            // Any failure is logged here. In that case the model may already hold the new values
            // while the panel shows the old ones.
            try
            {
                // The node type picks the model to write. Within each type, a type field picks the
                // panel class that SelectedPropView is expected to be.
                if (GobalData.MainForm.LeftView.treePanelView.SelectNode is PictureNode)
                {
                    // Model fields are written before any panel cast, so a failing cast still
                    // leaves the new rectangle in the model.
                    PictureNode p = (PictureNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.w = w;
                    p.Obj.h = h;
                    p.Obj.x = x;
                    p.Obj.y = y;
                    // window_type 0 and 1 share PictureView1, 3 is SubtitleView and 5 is
                    // WeatherView. Other values update the model but refresh no panel.
                    if (p.Obj.window_type == 0 || p.Obj.window_type == 1)
                    {
                        // For window_type 0 or 1, RefreshValue runs on the panel after the model
                        // already holds the new rectangle.
                        PictureView1 p1 = (PictureView1)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                        p1.RefreshValue();
                    }
                    else if (p.Obj.window_type == 3)
                    {
                        // Subtitle panels are refreshed for window_type 3.
                        SubtitleView s1 = (SubtitleView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                        s1.RefreshValue();
                    }
                    else if (p.Obj.window_type == 5)
                    {
                        // Weather-style picture windows of type 5 use a WeatherView, the same
                        // panel class as a WeatherNode.
                        WeatherView w1 = (WeatherView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                        w1.RefreshValue();
                    }
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is WeatherNode)
                {
                    // A weather node writes the same four fields.
                    WeatherNode p = (WeatherNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.w = w;
                    p.Obj.h = h;
                    p.Obj.x = x;
                    p.Obj.y = y;
                    // Refreshed with no type test, so any WeatherNode selection expects a
                    // WeatherView panel.
                    WeatherView w1 = (WeatherView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                    w1.RefreshValue();
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is VideoNode)
                {
                    // A video node writes the same four fields.
                    VideoNode p = (VideoNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.w = w;
                    p.Obj.h = h;
                    p.Obj.x = x;
                    p.Obj.y = y;
                    // Video types 0 and 2 share VideoView1. Other values update only the model.
                    if (p.Obj.video_type == 0 || p.Obj.video_type == 2) /* 本地视频 或 虚拟机视频 */
                    {
                        // The same panel class whose progress timer OnInitDesignForm stops.
                        VideoView1 v1 = (VideoView1)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                        v1.RefreshValue();
                    }
                    else if (p.Obj.video_type == 1) /* 输入视频 */
                    {
                        // Video type 1 uses InputVideoView.
                        InputVideoView iv = (InputVideoView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                        iv.RefreshValue();
                    }
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is TimeNode)
                {
                    // A time node writes the same four fields.
                    TimeNode p = (TimeNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.w = w;
                    p.Obj.h = h;
                    p.Obj.x = x;
                    p.Obj.y = y;
                    // window_type 0 uses TimeView and 1 uses LunarView. Other values update only
                    // the model.
                    if (p.Obj.window_type == 0)
                    {
                        // TimeView panel for window_type 0.
                        TimeView t1 = (TimeView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                        t1.RefreshValue();
                    }
                    else if (p.Obj.window_type == 1)
                    {
                        // LunarView panel for window_type 1.
                        LunarView l1 = (LunarView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                        l1.RefreshValue();
                    }
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is CountDownNode)
                {
                    // A countdown node writes the same four fields.
                    CountDownNode p = (CountDownNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.w = w;
                    p.Obj.h = h;
                    p.Obj.x = x;
                    p.Obj.y = y;
                    // Refreshed with no type test.
                    CountDownView c1 = (CountDownView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                    c1.RefreshValue();
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is ClockNode)
                {
                    // The clock model gets the caller's values first and is corrected below on
                    // protocol 2.
                    ClockNode p = (ClockNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.w = w;
                    p.Obj.h = h;
                    p.Obj.x = x;
                    p.Obj.y = y;
                    // Protocol 2 clocks are kept square: w is clamped to the screen's h, then to
                    // its w, and h is set equal to w. The result is pushed to the native preview
                    // here because the caller's move used the unclamped size.
                    if (GobalData.MainForm.ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                    {
                        // Uses the screen's stored w and h directly, without the rotation swap
                        // used elsewhere. Both checks compare the local w.
                        if (w > GobalData.MainForm.ScreenNode.Obj.h)
                        {
                            w = GobalData.MainForm.ScreenNode.Obj.h;
                            h = GobalData.MainForm.ScreenNode.Obj.h;
                            p.Obj.x = 0;
                            p.Obj.y = 0;
                            p.Obj.w = w;
                            p.Obj.h = h;
                        }
                        // Both checks run in turn, so the smaller screen side wins. For example,
                        // on a 128x64 screen w 100 becomes 64.
                        if (w > GobalData.MainForm.ScreenNode.Obj.w)
                        {
                            w = GobalData.MainForm.ScreenNode.Obj.w;
                            h = GobalData.MainForm.ScreenNode.Obj.w;
                            p.Obj.x = 0;
                            p.Obj.y = 0;
                            p.Obj.w = w;
                            p.Obj.h = h;
                        }
                        // Runs on every protocol 2 clock update, clamped or not. A clock 40 wide
                        // and 32 high becomes 40 by 40.
                        p.Obj.h = w;
                        // This second native move overrides the rectangle the caller sent. Callers
                        // that then send their own MoveObj, such as the stretch handlers, send
                        // these corrected model values.
                        Alrerel.DynamicallyPre.LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, p.Obj.x, p.Obj.y, p.Obj.x + p.Obj.w, p.Obj.y + p.Obj.h);
                    }

                    // Refreshed after the model is final. A clock expects a DialView panel.
                    DialView c1 = (DialView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                    c1.RefreshValue();
                    // Recomputes the dial's point positions for the new size, using the flags that
                    // are on (value 1).
                    c1.OnGetMovePoint(p.Obj.fixed_enable == 1, p.Obj.week_enable == 1, p.Obj.ymd_enable == 1);
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is SensorNode)
                {
                    // A sensor node writes the same four fields. Its panel class depends on
                    // physicalType.
                    SensorNode p = (SensorNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.w = w;
                    p.Obj.h = h;
                    p.Obj.x = x;
                    p.Obj.y = y;
                    // Each listed physicalType maps to one panel class. Values 3 and 4, like every
                    // other unlisted value, fall to the generic SensorView at the end.
                    if (p.Obj.physicalType == 0)/* 温度 */
                    {
                        // Temperature panel for type 0.
                        TemperatureSensorView t = (TemperatureSensorView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                        t.RefreshValue();
                    }
                    else if (p.Obj.physicalType == 1)/* 湿度 */
                    {
                        // Humidity panel for type 1.
                        HumiditySensorView h1 = (HumiditySensorView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                        h1.RefreshValue();
                    }
                    else if (p.Obj.physicalType == 2)/* 噪音 */
                    {
                        // Noise panel for type 2.
                        NoiseSensorView n = (NoiseSensorView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                        n.RefreshValue();
                    }
                    else if (p.Obj.physicalType == 5)/* 雨量 */
                    {
                        // Type 5 uses WaterSensorView.
                        WaterSensorView ws = (WaterSensorView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                        ws.RefreshValue();
                    }
                    else if (p.Obj.physicalType == 6)/* 液位 */
                    {
                        // Type 6 uses LiquidSensorView.
                        LiquidSensorView l = (LiquidSensorView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                        l.RefreshValue();
                    }
                    else if (p.Obj.physicalType == 7)/* 风速 */
                    {
                        // Type 7 uses WindSpeedSensorView.
                        WindSpeedSensorView wss = (WindSpeedSensorView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                        wss.RefreshValue();
                    }
                    else if (p.Obj.physicalType == 8)/* 风向 */
                    {
                        // Type 8 uses WindDirectionSensorView.
                        WindDirectionSensorView wds = (WindDirectionSensorView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                        wds.RefreshValue();
                    }
                    else if (p.Obj.physicalType == 9)/* 大气压 */
                    {
                        // Type 9 uses AtmosphericPressureSensorView.
                        AtmosphericPressureSensorView a = (AtmosphericPressureSensorView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                        a.RefreshValue();
                    }
                    else if (p.Obj.physicalType == 10)/* PM2.5 */
                    {
                        // Type 10 uses PM25SensorView.
                        PM25SensorView p1 = (PM25SensorView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                        p1.RefreshValue();
                    }
                    else if (p.Obj.physicalType == 11)/* PM10 */
                    {
                        // Type 11 uses PM10SensorView.
                        PM10SensorView p1 = (PM10SensorView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                        p1.RefreshValue();
                    }
                    else if (p.Obj.physicalType == 12)/* 照度 */
                    {
                        // Type 12 uses IlluminationSensorView.
                        IlluminationSensorView i = (IlluminationSensorView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                        i.RefreshValue();
                    }
                    else if (p.Obj.physicalType == 13)/* 负氧离子 */
                    {
                        // Type 13 uses NegativeOxygenIonsSensorView.
                        NegativeOxygenIonsSensorView n1 = (NegativeOxygenIonsSensorView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                        n1.RefreshValue();
                    }
                    else if (p.Obj.physicalType == 14)/* TSP */
                    {
                        // Type 14 uses TSPSensorView.
                        TSPSensorView t1 = (TSPSensorView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                        t1.RefreshValue();
                    }
                    else if (p.Obj.physicalType == 15)/* 累计降水量 */
                    {
                        // Type 15 uses RainfallSensorView.
                        RainfallSensorView r = (RainfallSensorView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                        r.RefreshValue();
                    }
                    else if (p.Obj.physicalType == 16)/* 风力 */
                    {
                        // Type 16 uses WindPowerSensorView.
                        WindPowerSensorView wp = (WindPowerSensorView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                        wp.RefreshValue();
                    }
                    else if (p.Obj.physicalType == 17)/* 二氧化碳 */
                    {
                        // Type 17 uses CarbonDioxideSensorView.
                        CarbonDioxideSensorView c = (CarbonDioxideSensorView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                        c.RefreshValue();
                    }
                    else
                    {
                        // Any physicalType not listed above falls back to the generic SensorView.
                        SensorView s1 = (SensorView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                        // Refreshes the generic panel after the cast above.
                        s1.RefreshValue();
                    }
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is DatabaseNode)
                {
                    // A database node writes the same four fields.
                    DatabaseNode p = (DatabaseNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.w = w;
                    p.Obj.h = h;
                    p.Obj.x = x;
                    p.Obj.y = y;
                    // Refreshed as a DatabaseView with no type test.
                    DatabaseView d = (DatabaseView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                    d.RefreshValue();
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is AnimationNode)
                {
                    // An animation node writes the same four fields.
                    AnimationNode p = (AnimationNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.w = w;
                    p.Obj.h = h;
                    p.Obj.x = x;
                    p.Obj.y = y;
                    // Refreshed as an AnimationView.
                    AnimationView af = (AnimationView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                    af.RefreshValue();
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is ColorTextNode)
                {
                    // A colour text node writes the same four fields.
                    ColorTextNode p = (ColorTextNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.w = w;
                    p.Obj.h = h;
                    p.Obj.x = x;
                    p.Obj.y = y;
                    // Refreshed as a ColorfulSubtitleView.
                    ColorfulSubtitleView cf = (ColorfulSubtitleView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                    cf.RefreshValue();
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is DynamicNode)
                {
                    // A dynamic node writes the same four fields.
                    DynamicNode p = (DynamicNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.w = w;
                    p.Obj.h = h;
                    p.Obj.x = x;
                    p.Obj.y = y;
                    // Refreshed as a DynamicView.
                    DynamicView v1 = (DynamicView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                    v1.RefreshValue();
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is TTSNode)
                {
                    // A TTS node writes the same four fields. ProcessCmdKey can reach this branch,
                    // but the stretch handlers cannot.
                    TTSNode p = (TTSNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.w = w;
                    p.Obj.h = h;
                    p.Obj.x = x;
                    p.Obj.y = y;
                    // Refreshed as a TTSView.
                    TTSView tts = (TTSView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                    tts.RefreshValue();
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is JsonNode)
                {
                    // A JSON node writes the same four fields.
                    JsonNode p = (JsonNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.w = w;
                    p.Obj.h = h;
                    p.Obj.x = x;
                    p.Obj.y = y;
                    // Refreshed as a JsonView.
                    JsonView j = (JsonView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                    j.RefreshValue();
                }
                else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is NvrNode)
                {
                    // The last branch, for NVR nodes. A selection matching no branch writes
                    // nothing.
                    NvrNode p = (NvrNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    p.Obj.w = w;
                    p.Obj.h = h;
                    p.Obj.x = x;
                    p.Obj.y = y;
                    // Refreshed as an NvrView.
                    NvrView nvrView = (NvrView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                    nvrView.RefreshValue();
                }
            }
            catch (Exception ex)
            {
                // Covers failed casts and null views. The rectangle already written to the model
                // stays.
                logger.ErrorFormat("OnRefreshPropView >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Handles native message 1328. Only picture windows of type 0 or 1 have their preview
        /// refreshed; other selections are ignored.
        /// </summary>
        private void OnRefreshPreview()
        {
            // Errors are logged here and do not reach DefWndProc's own catch.
            try
            {
                // Only picture nodes react. Every other selection, or none, does nothing.
                if (GobalData.MainForm.LeftView.treePanelView.SelectNode is PictureNode)
                {
                    PictureNode p = (PictureNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                    // Subtitle and weather-style picture windows (types 3 and 5) do not refresh
                    // their preview here.
                    if (p.Obj.window_type == 0 || p.Obj.window_type == 1)
                    {
                        // Expects the panel for a type 0 or 1 window to be a PictureView1, the
                        // same rule OnRefreshPropView uses.
                        PictureView1 p1 = (PictureView1)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                        // RefreshPreview is called here, where OnRefreshPropView calls
                        // RefreshValue. The model is not changed.
                        p1.RefreshPreview();
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed cast or a null panel is only logged.
                logger.ErrorFormat("OnRefreshPreview >> ERROR>{0:s}", ex.Message);
            }
        }
    }
}
