/*
 * Edits one video window of a program previewed through LedScreen: its name, position and size, an
 * ordered list of clips (local files or network streams), per-clip volume and scale mode, and an
 * optional coloured border. Config binds the panel to a VideoNode and its screen, reads the
 * device's codec limits from the device-list XML and rebuilds the clip tiles and table. The
 * handlers then change the node's VideoType and VideoUnitNode children in place and mirror each
 * change to the LedScreen preview. Clips that need transcoding are queued on GobalData.Poem, and
 * progress comes back through UpdateUI, which may be called off the UI thread. The unit list, node
 * children, preview tiles and table rows are kept in the same order, and selectRowIdx indexes all
 * four.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Alrerel.DynamicallyPre;
using LedshowYQ.Model;
using LedshowYQ.UtilsView;
using LedshowYQ.BrireLix;
using Alrerel.Xml;
using YBObjectPreview;
using Alrerel.Utils.Helper;
using LedshowYQ.Utils;
using log4net;
using GNU.Gettext.WinForms;
using Ledshow.Controller;

namespace LedshowYQ.PopView
{
    /// <summary>
    /// 视频片段
    /// </summary>
    public class VideoView1 : UserControl
    {
        /// <summary>
        /// Most catch blocks in the class log only the exception message through this logger and
        /// carry on, so a failure shows up in the log rather than as an error to the user.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(VideoView1));
        /// <summary>
        /// Passed to every Localizer.Revert and Localizer.Localize call in the class, so all
        /// translation passes share one record of the control texts.
        /// </summary>
        ObjectPropertiesStore store = new ObjectPropertiesStore();
        /// <summary>
        /// Index of the selected clip. It addresses videoType.video_unit, videoNode.Children,
        /// videoPanel.Controls and videoTable.Rows alike, which is why every add, delete and move
        /// keeps those four lists in the same order; a negative value means nothing is selected.
        /// </summary>
        public int selectRowIdx = -1;
        /// <summary>
        /// Toggled by the default branch of UpdateUI: cleared at progress 0 or below and at 100,
        /// and set once progress passes 2.
        /// </summary>
        bool isSetfocus = false;
        /// <summary>
        /// Base of the private window-message range (the Win32 WM_USER value); the two notice
        /// messages below sit 70 and 71 above it.
        /// </summary>
        public const int USER_INFO = 0x0400;
        /// <summary>
        /// Message id that every preview tile is given as SendMeg, with this control's handle as
        /// its target; DefWndProc turns it into OnSelectedChange.
        /// </summary>
        public const int WM_NOTICE = USER_INFO + 70;
        /// <summary>
        /// Second id, given to tiles as SendMegDouble; DefWndProc routes it to
        /// OnListBoxDoubleClick, which selects the clip and also opens the file information form.
        /// </summary>
        private const int WM_NOTICE_DOUBLE = USER_INFO + 71;
        /// <summary>
        /// Static, so it holds the handle of the instance whose Load ran last; OnCheckProgress puts
        /// it into slot 5 of every conversion work item.
        /// </summary>
        public static IntPtr g_FormHand;

        /// <summary>
        /// Set by the constructor; the name handler reaches the program tree through
        /// GobalData.MainForm instead of this field.
        /// </summary>
        public LedshowYQ.UtilsView.TreePanelView treePanelView;

        /// <summary>
        /// Screen, program node, video node and its VideoType are all bound by Config; the handlers
        /// read them without null checks, so they assume Config has already run.
        /// </summary>
        LedshowYQ.Model.ScreenNode screenInfo;
        LedshowYQ.Model.ProgramInfoNode programNode;
        LedshowYQ.Model.VideoNode videoNode;
        VideoType videoType;
        /// <summary>
        /// Device entry matched in the device-list XML by the screen's device_type; Config reads
        /// the video filter, codec lists and size limits from its children.
        /// </summary>
        System.Xml.XmlElement curDeviceElement;
        /// <summary>
        /// While true, event handlers return at once, so values set on controls from code are not
        /// written back into the model or sent to the screen. Code that sets it must clear it
        /// again; the constructor leaves it true until Config clears it.
        /// </summary>
        bool updating=false;
        /// <summary>
        /// True while Config or a selection handler runs; OnCheckProgress then keeps the stored
        /// play_time and does not record repeated files in the queue.
        /// </summary>
        bool isConfig = false;

        /// <summary>
        /// 视频过滤
        /// </summary>
        string filter = "";
        /// <summary>
        /// Maximum video width, height and a check step, read by Config from the device entry and
        /// passed unchanged to VideoConvertUtils.OnCheckVideoAdaptLedCard each time a file is
        /// added.
        /// </summary>
        int videoMaxW = 0;
        int videoMaxH = 0;
        int videoCheckStep = 0;
        /// <summary>
        /// Codec lists read from the device's code entry; each is an empty string when its
        /// attribute is absent and is handed as it is to the format check.
        /// </summary>
        string noSupportAuidoCode = "";
        string noSupportVedioCode = "";
        string specialVedioCode = "";
        string specialVedioFilter = "";
        /// <summary>
        /// Child nodes of the device's supported-code rules element, also passed to the format
        /// check for every new file.
        /// </summary>
        XmlNodeList supportVideoCodeElement;

        /// <summary>
        /// Polls play position through OnQueryRate. OnQueryProgress replaces it with a new timer on
        /// each call, so callers stop the old one and detach OnQueryRate first; otherwise the old
        /// timer would keep ticking alongside the new one.
        /// </summary>
        internal System.Windows.Forms.Timer queryProgressTimer;
        /// <summary>
        /// When false, OnQueryRate updates only the total time and leaves the progress bar alone;
        /// OnMouseDown clears it while the bar is being moved, and OnMouseUp and
        /// OnChangePlayProgress set it again.
        /// </summary>
        bool isChangeProgress = false; 

        #region preview
        /// <summary>
        /// Border node in the same program whose association_panel equals this video's identifier;
        /// Config searches for it and leaves it null when there is none.
        /// </summary>
        BroderNode broderNode=null;
        /// <summary>
        /// Border unit that all border handlers edit: either the border node's first unit or a
        /// default unit built by Config. The handlers dereference it without checks, so they rely
        /// on Config having set it.
        /// </summary>
        BroderUnitType selectBroderUnit;
        PreviewVideoTableUserControl selectedTableUser;
        /// <summary>
        /// Information form opened by the last double-click message; a later double-click closes it
        /// through CloseAlphaForm before opening a new one.
        /// </summary>
        PreviewMoreInfoForm infoForm;
        #endregion
        /// <summary>
        /// Screen key copied by OnQueryProgress, so the timer callback polls the same screen the
        /// timer was started for.
        /// </summary>
        uint displayScreen;

        #region 构造方法
        /// <summary>
        /// 视频构造方法
        /// </summary>
        public VideoView1(TreePanelView treePanelView)
        {
            // Localization runs twice: first under the English culture, then under the configured
            // language, whose underscore form (for example zh_CN) becomes a culture name such as
            // zh-CN. Each pass reverts the controls through store before translating them with the
            // shared catalog.
            InitializeComponent();
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);

            this.treePanelView = treePanelView;

            // updating is set here and not cleared anywhere in the constructor; Config is what
            // sets it back to false, so events raised while the lists fill below are ignored.
            updating = true;
            // Border styles are loaded first: the style list must hold its names and the image
            // list its pictures before Config can select a style by name.
            InitBorderStyle();
            // Fills the speed and size lists with 1 to 8, so a selected index plus one is the
            // stored value.
            InitBroderSpeed();

            // The panel starts in tile view: the icon that switches to the list is shown and the
            // one that switches back is hidden.
            picPreviewPictureBox.Visible = true;
            listPreviewPictureBox.Visible = false;

            updating = true;
            isChangeProgress = true;
            // The black-screen help link is shown only when the load prefix is exactly "BX".
            if (GobalData.LoadPCPrefix.Equals("BX"))
            {
                screenBlackLinkLabel.Visible = true;
            }
            else
            {
                screenBlackLinkLabel.Visible = false;
            }

        }
        #endregion



        #region 配置视频信息
        /// <summary>
        /// 配置视频信息
        /// </summary>
        public void Config(LedshowYQ.Model.VideoNode node, LedshowYQ.Model.ScreenNode screenInfo)
        {
            try
            {
                // Events from the controls filled below stay muted until updating is cleared at
                // the end of the try block.
                updating = true;
                logger.Info("config: " + GobalData.CurrentLanguage);
                try
                {
                    // Re-translates the controls for the current language each time a node is
                    // shown; a failure here is only logged, so the rest of the setup still runs.
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                    Localizer.Revert(this, store);
                    Localizer.Localize(this, GobalData.allcatalog, store);
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
                }
                logger.Info("config 1: " + GobalData.CurrentLanguage);

                // isConfig stays true for the whole setup, so OnCheckProgress, reached through
                // OnLoadTable, keeps the stored play times and does not record repeat files.
                this.isConfig = true;
                this.videoNode = node;
                this.videoType = node.Obj;
                this.screenInfo = screenInfo;
                // The video node's parent is cast to the program node; sibling video and border
                // nodes are found through its children below.
                this.programNode = (LedshowYQ.Model.ProgramInfoNode)node.Parent;

                // Only screens on the second protocol get the border group, the webcast button and
                // the rotation button; MaterialCertificate turns the webcast button off again even
                // there. Both ratio buttons are disabled in either case.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    this.borderGroupBox.Visible = true;
                    this.webcastToolStripButton.Enabled = true;
                    if (GobalData.AppSoftConfigInfo.MaterialCertificate)
                    {
                        this.webcastToolStripButton.Enabled = false;
                    }
                    GobalData.MainForm.MiddleView.videoWRatioBtn.Enabled = false;
                    GobalData.MainForm.MiddleView.videoORatioBtn.Enabled = false;
                    GobalData.MainForm.MiddleView.videoRotatingBtn.Enabled = true;
                }
                else
                {
                    this.borderGroupBox.Visible = false;
                    this.webcastToolStripButton.Enabled = false;
                    GobalData.MainForm.MiddleView.videoWRatioBtn.Enabled = false;
                    GobalData.MainForm.MiddleView.videoORatioBtn.Enabled = false;
                    GobalData.MainForm.MiddleView.videoRotatingBtn.Enabled = false;
                }
                // Switches the middle view from picture controls to video controls and passes this
                // panel as the video owner.
                GobalData.MainForm.MiddleView.OnIsShowPictrue(false, null);
                GobalData.MainForm.MiddleView.OnIsShowVideo(true, this);
                this.shareProgramLabel.Text = this.programNode.Obj.program_share ? GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing") : "";
                // A shared program disables the whole panel and the label explains why; for an
                // unshared program the label is empty.
                this.Enabled = !this.programNode.Obj.program_share;

                // The first clip is selected on every Config.
                this.selectRowIdx = 0;
                updating = true;
                // Effect names are reloaded in the current language before the saved border effect
                // is selected by its translated name further down.
                InitBroderDisplayEffects();
                updating = true;

                // The position and size boxes are bounded by the screen size, which keeps each box
                // within it, but X plus W can still exceed the width; OnLocationSizeChanged checks
                // the sums.
                this.numUpDownX.Maximum = screenInfo.Obj.w;
                this.numUpDownY.Maximum = screenInfo.Obj.h;
                this.numUpDownW.Maximum = screenInfo.Obj.w;
                this.numUpDownH.Maximum = screenInfo.Obj.h;
                //组播模式
                if (this.videoNode.Obj.clone_mode == 2)
                {
                    // In clone mode 2 the identifier holds '+'-separated parts and the first part
                    // names the source video node. Volume mode, path, rotation, transparency, type
                    // and the clip list are taken from the first sibling whose identifier equals
                    // it; for example "A+2" takes them from node "A".
                    string[] values = this.videoNode.Obj.unique_identifier.Split('+');

                    for (int i = 0; i < programNode.Children.Count; i++)
                    {
                        if (programNode.Children[i] is LedshowYQ.Model.VideoNode)
                        {
                            LedshowYQ.Model.VideoNode vn = (LedshowYQ.Model.VideoNode)programNode.Children[i];
                            if (vn.Obj.unique_identifier.Equals(values[0]))
                            {
                                this.videoNode.Obj.volume_mode = vn.Obj.volume_mode;
                                this.videoNode.Obj.path = vn.Obj.path;
                                this.videoNode.Obj.rotation_mode = vn.Obj.rotation_mode;
                                this.videoNode.Obj.transparency = vn.Obj.transparency;
                                this.videoNode.Obj.video_type = vn.Obj.video_type;
                                this.videoNode.Obj.video_unit = vn.Obj.video_unit;
                                break;
                            }
                        }
                    }

                }
                int screenRow = -1, screenIndex = -1;
                // Finds the device entry for the screen's device type; screenRow and screenIndex
                // only receive output from the call.
                this.curDeviceElement = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, screenInfo.Obj.device_type, ref screenRow, ref screenIndex);
                XmlElement videoElement = (XmlElement)curDeviceElement.SelectSingleNode(ProgramInfoXmlString.YB_Soft_video_infos);
                // A missing attribute gives an empty string; the value is appended directly to the
                // translated "Video file" label to form the open dialog's filter.
                filter = GobalData.GetXMLAttributeValue(videoElement, ProgramInfoXmlString.YB_Soft_video_infos_filter, "");

                XmlElement codeElement = (XmlElement)curDeviceElement.SelectSingleNode(ProgramInfoXmlString.Code_infos);

                noSupportAuidoCode = GobalData.GetXMLAttributeValue(codeElement, ProgramInfoXmlString.NoSupportAuidoCode, "");
                noSupportVedioCode = GobalData.GetXMLAttributeValue(codeElement, ProgramInfoXmlString.NoSupportVedioCode, "");
                specialVedioCode = GobalData.GetXMLAttributeValue(codeElement, ProgramInfoXmlString.SpecialVedioCode, "");
                specialVedioFilter = GobalData.GetXMLAttributeValue(codeElement, ProgramInfoXmlString.SpecialVedioFilter, "");

                // Size limits and the check step are parsed with Convert.ToInt32 from element
                // text; a missing element throws, and Config then ends in its catch block with
                // only a log entry.
                videoMaxW = Convert.ToInt32(curDeviceElement.SelectSingleNode(ProgramInfoXmlString.YB_Soft_Max_Video_width).InnerText);
                videoMaxH = Convert.ToInt32(curDeviceElement.SelectSingleNode(ProgramInfoXmlString.YB_Soft_Max_Video_height).InnerText);
                videoCheckStep = Convert.ToInt32(curDeviceElement.SelectSingleNode(ProgramInfoXmlString.YB_Soft_Video_Check_Step).InnerText);
                supportVideoCodeElement = curDeviceElement.SelectSingleNode(ProgramInfoXmlString.YB_Soft_Support_video_code_rules).ChildNodes;

                this.txtBoxName.Text = videoType.name;

                // A window that runs past the screen is reset to the full width or height.
                // Example: screen width 128 with x 100 and w 64 gives 164 > 128, so x becomes 0
                // and w becomes 128.
                if (videoType.x + videoType.w > screenInfo.Obj.w)
                {
                    videoType.x = 0;
                    videoType.w = screenInfo.Obj.w;
                }
                if (videoType.y + videoType.h > this.screenInfo.Obj.h)
                {
                    videoType.y = 0;
                    videoType.h = this.screenInfo.Obj.h;
                }

                updating = true;
                // The boxes are set one at a time; without the updating guard the location handler
                // would test X plus the old width and could put X back.
                this.numUpDownX.Value = videoType.x;
                this.numUpDownY.Value = videoType.y;
                updating = true;
                this.numUpDownW.Value = videoType.w;
                this.numUpDownH.Value = videoType.h;

                // All tiles are dropped and rebuilt by OnLoadTable, which also rebinds the table
                // and checks the conversion state of every clip.
                videoPanel.Controls.Clear();
                OnLoadTable(false);
                
                // The mute and unmute buttons are shown only for volume mode 1.
                GobalData.MainForm.MiddleView.videoMuteBtn.Visible = videoType.volume_mode == 1;
                GobalData.MainForm.MiddleView.videoUnMuteBtn.Visible = videoType.volume_mode == 1;

                // For a clone the clip selection, volume and progress controls are left untouched.
                if (this.videoNode.Obj.clone_mode != 2)
                {
                    if (videoNode.Obj.video_unit.Count > 0)
                    {
                        // Loads the first clip's volume into the slider and focuses it on the
                        // screen preview with its scale mode. A webcast (source 10, as
                        // OnAddWebcast sets) gets a disabled progress bar; for any other clip the
                        // old timer is stopped before OnQueryProgress starts a new one.
                        LedshowYQ.Model.VideoUnitNode vun = (LedshowYQ.Model.VideoUnitNode)videoNode.Children[this.selectRowIdx];
                        this.volumeTrackBar.Value = vun.Obj.volume;
                        this.volumeLabel.Text = vun.Obj.volume + "";
                        LedScreen.SetFocusItem(this.screenInfo.DisplayKey, this.selectRowIdx);
                        LedScreen.ChangeVideoMode(this.screenInfo.DisplayKey, videoNode.Obj.video_unit[this.selectRowIdx].scale_mode);
                        if (vun.Obj.source == 10)
                        {
                            GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = false;
                        }
                        else
                        {
                            GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = true;
                            if (queryProgressTimer != null)
                            {
                                queryProgressTimer.Stop();
                                queryProgressTimer.Tick -= new System.EventHandler(OnQueryRate);
                            }
                            OnQueryProgress();
                        }

                        // Marks the selected clip's tile as checked; this relies on tile order
                        // matching clip order.
                        PreviewVideoTableUserControl vt = (PreviewVideoTableUserControl)videoPanel.Controls[this.selectRowIdx];
                        vt.OnDisableCheckState(true);
                    }
                    else
                    {
                        // With no clips the slider shows 50.
                        this.volumeTrackBar.Value = 50;
                        this.volumeLabel.Text = "50";
                    }
                }
                if (videoNode.Obj.clone_mode == 2)
                {
                    // A clone cannot be edited here, since its attributes were taken from the
                    // source node above.
                    groupBox_video_attr.Enabled = false;
                    groupBox_Video_DisplayEffects.Enabled = false;
                    borderGroupBox.Enabled = false;
                }
                else
                {
                    groupBox_video_attr.Enabled = true;
                    groupBox_Video_DisplayEffects.Enabled = true;
                    borderGroupBox.Enabled = true;
                }

                updating = true;
                // broder_enable is turned into a bool through its string form, and the four border
                // lists are enabled only when the box is checked.
                this.borderCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(this.videoNode.Obj.broder_enable.ToString());
                this.borderStyleCmb.Enabled = this.borderCheckBox.Checked;
                this.styleSizeCmb.Enabled = this.borderCheckBox.Checked;
                this.borderSpeedCmb.Enabled = this.borderCheckBox.Checked;
                this.borderEffectsCmb.Enabled = this.borderCheckBox.Checked;

                // Searches the program's children for the border node tied to this video by
                // identifier; the first match wins.
                broderNode = null;
                for (int i = 0; i < programNode.Children.Count; i++)
                {
                    if (programNode.Children[i] is BroderNode)
                    {
                        BroderNode bn = (BroderNode)programNode.Children[i];
                        if (bn.Obj.association_panel.Equals(this.videoNode.Obj.unique_identifier))
                        {
                            broderNode = bn;
                            break;
                        }
                    }
                }

                // An existing border with at least one unit sets the lists from its first unit.
                if (broderNode != null && broderNode.Obj.broder_unit != null && broderNode.Obj.broder_unit.Count > 0)
                {
                    selectBroderUnit = broderNode.Obj.broder_unit[0];

                    // The style name is the file name without extension and with every "M"
                    // removed, e.g. "M12.png" gives "12". If no item matches, the first style is
                    // selected and the border is added to the screen again further down.
                    string borderStyleName = System.IO.Path.GetFileNameWithoutExtension(selectBroderUnit.file_path);
                    
                    this.borderStyleCmb.SelectedItem = borderStyleName.Replace("M", "");
                    bool isAddEffect = false;
                    //没有配置边框时，配置为默认值
                    if (this.borderStyleCmb.SelectedIndex < 0||this.borderStyleCmb.SelectedItem==null)
                    {
                        this.borderStyleCmb.SelectedIndex = 0;
                        isAddEffect = true;
                    }
                    string broederFlashStr = "";
                    // Stored effects 62, 63 and 64 with a non-zero flicker grade are shown as
                    // effects 65, 66 and 67; this reverses the mapping the effect handler applies
                    // when saving. Any other value, or a zero flicker grade, is looked up as
                    // stored.
                    if (selectBroderUnit.flicker_grade != 0)
                    {
                        if (selectBroderUnit.display_effects == 62)
                        {
                            broederFlashStr = UtiltsHelper.OnDisplayEffectIndexGetEffectName(65, 3);
                        }
                        else if (selectBroderUnit.display_effects == 63)
                        {
                            broederFlashStr = UtiltsHelper.OnDisplayEffectIndexGetEffectName(66, 3);
                        }
                        else if (selectBroderUnit.display_effects == 64)
                        {
                            broederFlashStr = UtiltsHelper.OnDisplayEffectIndexGetEffectName(67, 3);
                        }
                        else
                        {
                            broederFlashStr = UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                        }
                    }
                    else
                    {
                        broederFlashStr = UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                    }
                    // The effect is matched by its translated name, the same form in which
                    // InitBroderDisplayEffects filled the list.
                    this.borderEffectsCmb.SelectedItem = GobalData.allcatalog.GetString(broederFlashStr);
                    // Speed and width are stored from 1 while list indexes start at 0, so speed 5
                    // selects index 4; a stored 0 gives index -1, which clears the selection.
                    this.borderSpeedCmb.SelectedIndex = selectBroderUnit.display_speed - 1;
                    this.styleSizeCmb.SelectedIndex = selectBroderUnit.border_w - 1;
                    // A texture width of 0 or less is replaced with 64.
                    selectBroderUnit.texture_w = selectBroderUnit.texture_w <= 0 ? 64 : selectBroderUnit.texture_w;

                    string file_path = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\" + "M" + this.borderStyleCmb.Text;
                    // Styles past index 15, except the last item, fix the width at 8 (index 7) and
                    // lock the size list.
                    if (this.borderStyleCmb.SelectedIndex > 15 && this.borderStyleCmb.SelectedIndex != this.borderStyleCmb.Items.Count - 1)
                    {
                        this.styleSizeCmb.Enabled = false;
                        this.styleSizeCmb.SelectedIndex = 7;
                        selectBroderUnit.border_w = 8;
                    }
                    else
                    {
                        this.styleSizeCmb.Enabled = true;
                    }
                    if (borderCheckBox.Checked)
                    {
                        // While the border is on, effects 62 and 65 keep the speed list disabled.
                        if (selectBroderUnit.display_effects == 62 || selectBroderUnit.display_effects == 65)
                        {
                            this.borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            this.borderSpeedCmb.Enabled = true;
                        }
                    }
                    // Each style and width pair has a resized image cached as "M<style>_<width>"
                    // under image\border\convert, made once from the source image at 64 pixels
                    // wide and the border width high; later passes reuse it. Save uses the
                    // platform separator, the existence check uses the path as built.
                    string convertedName = this.borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName))
                    {
                        Bitmap tempBmp = FormPublicMethod.OnConvertPicture(file_path, new Size(64, selectBroderUnit.border_w), 0);
                        tempBmp.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        tempBmp.Dispose();
                        tempBmp = null;
                    }

                    // Only a border whose style fell back to the default is added to the screen
                    // again. The speed sent is index + 1 + 8, so speed 5 is sent as 13, and every
                    // border call in this class passes the fixed 4.
                    if (isAddEffect)
                    {
                        int effectIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
                        LedScreen.AddBolderObj(this.screenInfo.DisplayKey, this.programNode.Obj.unique_identifier, this.videoNode.Obj.unique_identifier,
                            AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName, "", effectIndex, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, (this.videoNode.Obj.broder_enable));
                    }
                    // The screen always receives the cached image for the chosen style and width.
                    LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName, "");

                }
                else
                {
                    // With no border node, or one without units, a default unit is built from the
                    // first style, the third effect, speed 5 and width 4.
                    BroderUnitType broderUnitType = new BroderUnitType();
                    this.borderStyleCmb.SelectedIndex = 0;
                    this.borderEffectsCmb.SelectedIndex = 2;
                    this.borderSpeedCmb.SelectedIndex = 4;
                    this.styleSizeCmb.SelectedIndex = 3;
                    string file_path = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\" + "M" + this.borderStyleCmb.Text;

                    int effectIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);

                    broderUnitType.border_w = this.styleSizeCmb.SelectedIndex + 1;
                    broderUnitType.unique_identifier = GlobalHelper.OnCreateGuid();
                    // Effects 65, 66 and 67 are stored as 62, 63 and 64.
                    if (effectIndex == 65)
                    {
                        broderUnitType.display_effects = 62;
                    }
                    else if (effectIndex == 66)
                    {
                        broderUnitType.display_effects = 63;
                    }
                    else if (effectIndex == 67)
                    {
                        broderUnitType.display_effects = 64;
                    }
                    else
                    {
                        broderUnitType.display_effects = effectIndex;
                    }
                    broderUnitType.display_speed = this.borderSpeedCmb.SelectedIndex + 1;
                    broderUnitType.duration = 5;
                    broderUnitType.file_path = file_path;
                    broderUnitType.flickerfile_path = "";
                    broderUnitType.texture_w = 64;
                    // Flicker grade 4 is stored unless the chosen effect index is 62, 63 or 64,
                    // which get 0; so a stored 62 with grade 4 is shown again as 65 by the loading
                    // branch above.
                    if (effectIndex != 62 && effectIndex != 63 && effectIndex != 64)
                    {
                        broderUnitType.flicker_grade = 4;
                    }
                    else
                    {
                        broderUnitType.flicker_grade = 0;
                    }
                    if (borderCheckBox.Checked)
                    {
                        if (effectIndex == 62 || effectIndex == 65)
                        {
                            this.borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            this.borderSpeedCmb.Enabled = true;
                        }
                    }
                    // The new unit joins the border node only when one exists; otherwise it lives
                    // only in selectBroderUnit and in the screen object added below.
                    if (broderNode != null)
                    {
                        broderNode.Obj.broder_unit.Add(broderUnitType);
                    }
                    selectBroderUnit = broderUnitType;
                    file_path = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\" + "M" + this.borderStyleCmb.Text;
                    string convertedName = this.borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    string convertFile = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName;
                    if (!File.Exists(convertFile))
                    {
                        Bitmap tempBmp = FormPublicMethod.OnConvertPicture(file_path, new Size(64, selectBroderUnit.border_w), 0);
                        tempBmp.Save(convertFile.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        tempBmp.Dispose();
                        tempBmp = null;
                    }
                    // The border object is created on the screen with the cached image, speed
                    // index + 1 + 8 and the video's broder_enable flag.
                    effectIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
                    LedScreen.AddBolderObj(this.screenInfo.DisplayKey, this.programNode.Obj.unique_identifier, this.videoNode.Obj.unique_identifier,
                        convertFile, "", effectIndex, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, (this.videoNode.Obj.broder_enable));
                }
                // Both flags are cleared only after a complete setup; from here on user edits
                // reach the handlers.
                updating = false;
                isConfig = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
            }

        }


        /// <summary>
        /// Copies the model's position and size back into the boxes under the updating guard, so
        /// OnLocationSizeChanged does not run; the program is also marked unsaved.
        /// </summary>
        public void RefreshValue()
        {
            GobalData.MainForm.programSaved = false;

            updating = true;
            this.numUpDownX.Value = this.videoType.x;
            this.numUpDownY.Value = this.videoType.y;
            this.numUpDownW.Value = this.videoType.w;
            this.numUpDownH.Value = this.videoType.h;

            updating = false;
        }

        /// <summary>
        /// Shared by all four boxes. Each axis is checked on its own: if position plus size passes
        /// the screen edge, both boxes go back to the model values, otherwise the model takes the
        /// new ones. Example on a 128-wide screen: x 100 with w 40 gives 140, so both revert. The
        /// screen object then gets left, top, right and bottom.
        /// </summary>
        private void OnLocationSizeChanged(object sender, EventArgs e)
        {
            if (updating || GobalData.IsChangeLanguage)
            {
                return;
            }
            else
            {
                if (((int)numUpDownX.Value + (int)numUpDownW.Value) > screenInfo.Obj.w)
                {
                    // Setting Value here raises this handler again; the stored values fit, so the
                    // nested call only writes them back and moves the object.
                    numUpDownX.Value = videoType.x;
                    numUpDownW.Value = videoType.w;
                }
                else
                {
                    videoType.x = (int)this.numUpDownX.Value;
                    videoType.w = (int)this.numUpDownW.Value;
                }
                if (((int)numUpDownY.Value + (int)numUpDownH.Value) > screenInfo.Obj.h)
                {
                    numUpDownY.Value = videoType.y;
                    numUpDownH.Value = videoType.h;
                }
                else
                {
                    videoType.y = (int)this.numUpDownY.Value;
                    videoType.h = (int)this.numUpDownH.Value;
                }

                LedScreen.MoveObj(this.screenInfo.DisplayKey, videoType.x, videoType.y, videoType.x + videoType.w, videoType.y + videoType.h);
                GobalData.MainForm.programSaved = false;
            }
        }
        #endregion



        #region 加载增加视频
        /// <summary>
        /// Adds one clip per chosen file. For each file it works out whether conversion is needed,
        /// may skip the file or stop the loop, and appends the unit to the model, node tree, screen
        /// preview and tiles; afterwards it rebinds the table, selects the last clip, stops
        /// playback and starts the conversion queue.
        /// </summary>
        private void OnOpenClick(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = GobalData.allcatalog.GetString("Video file") + filter;
                dlg.Multiselect = true;
                int i = 0;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The old progress timer is stopped before the clip list changes;
                    // OnQueryProgress after the loop starts a new one.
                    if (queryProgressTimer != null)
                    {
                        queryProgressTimer.Stop();
                        queryProgressTimer.Tick -= new System.EventHandler(OnQueryRate);
                    }
                    isConfig = false;
                    GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = true;
                    for (int num = 0; num < dlg.FileNames.Length; num++)
                    {

                        #region 增加新的视频节点
                        Alrerel.Xml.VideoUnitType vut = new Alrerel.Xml.VideoUnitType();
                        vut.unique_identifier = GlobalHelper.OnCreateGuid();
                        vut.file_path = dlg.FileNames[num];
                        vut.src_file_path = vut.file_path;
                        // The device-side name is /share/ plus the new identifier and the source
                        // suffix, e.g. /share/<guid>.mp4, so two clips from the same source file
                        // get different names.
                        vut.file = "/share/" + vut.unique_identifier + "." + PopViewHelper.GetSuffixName(vut.file_path);
                        vut.link = 1;
                        // order is 1-based and equals the position the unit takes at the end of
                        // the list.
                        vut.order = this.videoType.video_unit.Count() + 1;

                        #endregion
                        #region 视频格式检查
                        string fileExt = Path.GetExtension(vut.file_path);

                        YBObjectPreview.YBPPicInfo bppi = new YBObjectPreview.YBPPicInfo();
                        // Video type 0 turns on the special codec check.
                        bool specalCheck = (videoNode.Obj.video_type == 0) ? true : false;

                        int isConvert = 0;
                        // Check results are cached per source path in
                        // GobalData.EncodeConvertInfos, so adding the same file again skips the
                        // format check.
                        if (GobalData.EncodeConvertInfos.TryGetValue(vut.file_path, out ConvertInfo convertInfo))
                        {
                            // GIF files are always marked for conversion and only their width and
                            // height are read; a cached GIF entry gets fresh size info.
                            if (fileExt.ToLower().Equals(".gif"))
                            {
                                //转换成视频  防止视频无法正常播放
                                isConvert = 1;
                                int width, height;
                                GobalData.Poem.GetMovWidthAndHeight(vut.src_file_path, out width, out height);
                                bppi.width = width;
                                bppi.height = height;
                                convertInfo.Info = bppi;
                            }
                            else
                            {
                                bppi = convertInfo.Info;
                                isConvert = convertInfo.IsConvert;
                            }
                        }
                        else
                        {
                            if (fileExt.ToLower().Equals(".gif"))
                            {
                                int width, height;
                                GobalData.Poem.GetMovWidthAndHeight(vut.src_file_path, out width, out height);
                                bppi.width = width;
                                bppi.height = height;
                                ConvertInfo ci = new ConvertInfo();
                                ci.ConvertKey = vut.unique_identifier;
                                ci.Info = bppi;
                                isConvert = 1;
                                ci.IsConvert = isConvert;
                                GobalData.EncodeConvertInfos.Add(vut.file_path, ci);
                            }
                            else
                            {
                                // For this device type no check runs: the code stays 0 and the
                                // ConvertInfo built here is not added to the cache.
                                if(screenInfo.Obj.device_type == 32768)
                                {
                                    ConvertInfo ci = new ConvertInfo();
                                    ci.ConvertKey = vut.unique_identifier;
                                    ci.Info = bppi;
                                    ci.IsConvert = 0;
                                }
                                else
                                {
                                    // The format check returns the conversion code and fills bppi
                                    // with the file's details; both are cached under the source
                                    // path.
                                    isConvert = VideoConvertUtils.OnCheckVideoAdaptLedCard(vut.file_path, noSupportAuidoCode, noSupportVedioCode, specialVedioCode, specialVedioFilter, videoMaxW, videoMaxH,
                                   videoCheckStep, supportVideoCodeElement, screenInfo.Obj, specalCheck, out bppi);
                                    ConvertInfo ci = new ConvertInfo();
                                    ci.ConvertKey = vut.unique_identifier;
                                    ci.Info = bppi;
                                    ci.IsConvert = isConvert;
                                    GobalData.EncodeConvertInfos.Add(vut.file_path, ci);
                                }
                            }
                        }
                        // With forced transcoding on, the code becomes 0 here, so the unit is not
                        // marked source 100 and its tile starts at progress 100.
                        if (GobalData.AppSoftConfigInfo.ForceVideoTranscoding)
                        {
                            isConvert = 0;
                        }

                        // Any non-zero code marks the unit with source 100, which OnCheckProgress
                        // treats as needing conversion.
                        if (isConvert != 0)
                        {
                            vut.source = 100;
                        }

                        // Code 2 drops the file from the selection without adding anything.
                        if (isConvert == 2)
                        {
                            continue;
                        }

                        updating = true;
                        vut.volume = this.screenInfo.Obj.volume;
                        vut.scale_mode = 1;

                        // A file already waiting in the conversion queue, or the one being
                        // converted now, is accepted even when it is in use.
                        bool isAlreadyExist = OnCheckWaitConvertList("", vut.file_path);
                        if (UtiltsHelper.IsFileInUse(vut.file_path) && GobalData.Poem.currentFile != vut.file_path && !isAlreadyExist)
                        {
                            MessageBox.Show(GobalData.allcatalog.GetString("File is in use by another person or program. Close any programs that might be using this file and try again"), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // An in-use file ends the whole loop. Files added earlier in this
                            // selection stay, and the list refresh below still runs.
                            updating = false;
                            break;
                        }
                        // The frame count is divided by 1,000,000 with truncation, e.g. 15,400,000
                        // gives a play time of 15; link takes the same value.
                        vut.play_time =(int)(bppi.framecount / 1000000);
                        vut.link = vut.play_time;
                        this.videoType.video_unit.Add(vut);
                        #region 检查处理
                        LedshowYQ.Model.VideoUnitNode vun = new LedshowYQ.Model.VideoUnitNode(vut);
                        vun.IsBeingConverted = false;
                        vun.IsConvertFinish = 10;
                        // A clip that needs no conversion starts at 100; any other starts at 0 and
                        // is queued by OnCheckProgress.
                        vun.Progress = isConvert == 0 ? 100 : 0;
                        vun.Parent = this.videoNode;
                        vun.Obj = vut;
                        this.videoNode.Children.Add(vun);
                        // The screen preview receives the source path, not the converted one.
                        i = LedScreen.AddVideoItem(this.screenInfo.DisplayKey, this.programNode.Obj.unique_identifier, this.videoNode.Obj.unique_identifier, vun.Obj.src_file_path, vun.Obj.unique_identifier,vut.scale_mode);
                        // The tile's display order is the new list length, which places it after
                        // the existing tiles.
                        OnAddDisplayControl(vut, this.videoType.video_unit.Count, isConvert == 0 ? 100 : 0, true);
                        if (vun.Progress != 100)
                        {
                            OnCheckProgress(this.videoNode.Children.Count - 1, !GobalData.AppSoftConfigInfo.ForceVideoTranscoding);
                        }

                        updating = false;
                        #endregion

                        #endregion
                    }

                    IList<DTO> list = new List<DTO>();
                    for (int a = 0; a < this.videoType.video_unit.Count(); a++)
                    {
                        Alrerel.Xml.VideoUnitType vut = this.videoType.video_unit[a];
                        DTO dto = new DTO();
                        dto.csguid = vut.unique_identifier;
                        dto.FileName = vut.src_file_path;
                        list.Add(dto);
                    }
                    this.videoTable.DataSource = list;
                    videoTable.Refresh();

                    // The previously selected tile is unchecked before the selection moves to the
                    // last clip.
                    PreviewVideoTableUserControl v = null;
                    if (this.selectRowIdx >= 0 && this.videoPanel.Controls.Count > 0)
                    {
                        v = (PreviewVideoTableUserControl)videoPanel.Controls[this.selectRowIdx];
                        v.OnDisableCheckState(false);
                    }

                    #region 设置所选中的表格

                    // Selection moves to the last clip in the list; when every file was skipped
                    // this is the last clip that already existed.
                    this.selectRowIdx = this.videoNode.Children.Count - 1;
                    LedshowYQ.Model.VideoUnitNode vunCurrent = (LedshowYQ.Model.VideoUnitNode)this.videoNode.Children[this.selectRowIdx];
                    LedScreen.SetFocusItem(this.screenInfo.DisplayKey, this.selectRowIdx);
                    
                    LedScreen.ChangeVideoMode(this.screenInfo.DisplayKey, vunCurrent.Obj.scale_mode);
                    OnQueryProgress();

                    v = (PreviewVideoTableUserControl)videoPanel.Controls[this.selectRowIdx];
                    v.OnDisableCheckState(true);

                    #endregion
                    videoTable.Refresh();
                    videoTable.Rows[this.selectRowIdx].Selected = true;
                    videoTable.FirstDisplayedScrollingRowIndex = this.selectRowIdx;

                    // Playback on the main screen handle is stopped and the queue started; the
                    // status text says conversion is running even when nothing was queued.
                    LedScreen.StopPlay(GobalData.ScreenHandle);

                    GobalData.MainForm.statusInfoLabel.Text = GobalData.allcatalog.GetString("Video converting ......");

                    GobalData.Poem.ConvertNext();

                    GobalData.MainForm.programSaved = false;
                    isConfig = false;
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnOpenClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 增加视频网路
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAddWebcast(object sender, EventArgs e)
        {
            // Adds a network stream: the URL goes in file, the display name in src_file_path,
            // file_path stays empty and source is 10. No conversion is done; the tile shows 100
            // and the screen receives the URL.
            try
            {
                WebcastForm webcastForm = new WebcastForm();
                webcastForm.Icon = GobalData.MainForm.Icon;
                if (webcastForm.ShowDialog() == DialogResult.OK)
                {
                    if (queryProgressTimer != null)
                    {
                        queryProgressTimer.Stop();
                        queryProgressTimer.Tick -= new System.EventHandler(OnQueryRate);
                    }
                    Alrerel.Xml.VideoUnitType vut = new Alrerel.Xml.VideoUnitType();
                    vut.unique_identifier = GlobalHelper.OnCreateGuid();
                    vut.file = webcastForm.WebcastUrl;
                    vut.file_path = "";
                    vut.src_file_path = webcastForm.WebcastName;
                    vut.link = 1;
                    vut.order = this.videoType.video_unit.Count() + 1;
                    vut.scale_mode = 0;
                    vut.volume = this.screenInfo.Obj.volume;
                    vut.source = 10;
                    this.videoType.video_unit.Add(vut);

                    #region 检查处理
                    LedshowYQ.Model.VideoUnitNode vun = new LedshowYQ.Model.VideoUnitNode(vut);
                    vun.IsBeingConverted = false;
                    vun.IsConvertFinish = 10;
                    vun.Progress = 0;
                    vun.Parent = this.videoNode;
                    vun.Obj = vut;
                    this.videoNode.Children.Add(vun);
                    int i = LedScreen.AddVideoItem(this.screenInfo.DisplayKey, this.programNode.Obj.unique_identifier, this.videoNode.Obj.unique_identifier, vun.Obj.file, vun.Obj.unique_identifier, vut.scale_mode);
                    OnAddDisplayControl(vut, this.videoType.video_unit.Count, 100, true);
                    #endregion
                    IList<DTO> list = new List<DTO>();
                    for (int a = 0; a < this.videoType.video_unit.Count(); a++)
                    {
                        Alrerel.Xml.VideoUnitType videoUnit = this.videoType.video_unit[a];
                        DTO dto = new DTO();
                        dto.csguid = videoUnit.unique_identifier;
                        dto.FileName = videoUnit.src_file_path;
                        list.Add(dto);
                    }
                    this.videoTable.DataSource = list;
                    videoTable.Refresh();

                    // The selection index is left as it was, so the row selected before the add
                    // keeps focus. With no selection, the new stream is selected.
                    if (this.selectRowIdx < 0)
                    {
                        this.selectRowIdx = this.videoNode.Children.Count - 1;
                    }
                    videoTable.Rows[this.selectRowIdx].Selected = true;
                    videoTable.FirstDisplayedScrollingRowIndex = this.selectRowIdx;

                    #region 设置所选中的表格
                    // Focus and scale mode are sent for the selected clip, which may be an earlier
                    // one rather than the new stream.
                    LedshowYQ.Model.VideoUnitNode vunCurrent = (LedshowYQ.Model.VideoUnitNode)this.videoNode.Children[this.selectRowIdx];
                    LedScreen.SetFocusItem(this.screenInfo.DisplayKey, this.selectRowIdx);
                    LedScreen.ChangeVideoMode(this.screenInfo.DisplayKey, vunCurrent.Obj.scale_mode);
                    OnQueryProgress();
                    #endregion

                    GobalData.MainForm.programSaved = false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAddWebcast >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion



        private void OnConvertGif()
        {
        }


        #region 视频处理方法
        /// <summary>
        /// 缩放模式修改
        /// </summary>
        public void OnScaleModeChange(int scaleMode)
        {
            try
            {
                // Called from outside with a new scale mode; it changes only the selected clip and
                // the screen preview, and marks the program unsaved even when there are no clips.
                if (selectRowIdx >= 0 && videoType.video_unit.Count > 0)
                {
                    Alrerel.Xml.VideoUnitType vun = videoType.video_unit[this.selectRowIdx];
                    vun.scale_mode = scaleMode;
                    LedScreen.ChangeVideoMode(this.screenInfo.DisplayKey, vun.scale_mode);
                }
                GobalData.MainForm.programSaved = false;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnScaleModeChange >> ERROR>{0:s}", ex.Message);

            }
        }
        #region 音量控制
        /// <summary>
        /// Slider handler: the value is stored in the selected clip only and sent to the preview,
        /// so each clip keeps its own volume.
        /// </summary>
        private void OnVolumeChanged(object sender, EventArgs e)
        {
            if (updating)
            {
                return;
            }
            volumeLabel.Text = this.volumeTrackBar.Value + "";

            if (selectRowIdx >= 0 && videoType.video_unit.Count > 0)
            {
                Alrerel.Xml.VideoUnitType vun = videoType.video_unit[selectRowIdx];
                vun.volume = this.volumeTrackBar.Value;
                LedScreen.ChangeVideoVolume(this.screenInfo.DisplayKey, vun.volume);
            }
            GobalData.MainForm.programSaved = false;
        }
        /// <summary>
        /// 静音修改
        /// </summary>
        internal void OnMute(int volumeMode)
        {
            // Volume mode belongs to the whole video window rather than to one clip.
            if (updating)
            {
                return;
            }

            try
            {
                videoType.volume_mode = volumeMode;
                LedScreen.ChangeVideoStaticVolume(this.screenInfo.DisplayKey, videoType.volume_mode);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnMuteCheckChange >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Each call turns the window by 90 degrees: 0, 90, 180, 270, then back to 0; any value of
        /// 270 or more also returns to 0.
        /// </summary>
        internal void OnRotationAngle()
        {
            if (updating)
            {
                return;
            }

            try
            {
                videoType.rotation_mode = videoType.rotation_mode >= 270 ? 0 : videoType.rotation_mode + 90;
                LedScreen.ChangeVideoRotate(this.screenInfo.DisplayKey, videoType.rotation_mode);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRotationAngleSelectedChange >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion


        #region 工具栏方法
        /// <summary>
        /// Removes the selected clip from the unit list, node children and tiles, rebuilds the
        /// table and tiles, selects the clip before it, refreshes that clip's state and drops the
        /// removed clip from the screen and the conversion queue.
        /// </summary>
        private void OnDeleteClick(object sender, EventArgs e)
        {
            try
            {

                if (videoType.video_unit.Count <= 0 || this.selectRowIdx < 0)
                {
                    return;
                }
                GobalData.MainForm.MiddleView.nowTimeLabel.Text = "0:00:00";
                GobalData.MainForm.MiddleView.totalTimeLabel.Text = "0:00:00";
                GobalData.MainForm.MiddleView.videoProgressTrackBar.Value = 0;
                LedshowYQ.Model.VideoUnitNode vunCurrent = (LedshowYQ.Model.VideoUnitNode)this.videoNode.Children[selectRowIdx];
                // The cached preview GIF, named after the clip identifier in the project resource
                // folder, is deleted with the clip.
                string PictruePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + vunCurrent.Obj.unique_identifier + ".gif";
                if (File.Exists(PictruePath))
                {
                    File.Delete(PictruePath);
                }

                // The source path is kept before removal so the conversion queue entry can be
                // dropped at the end.
                string filePath = vunCurrent.Obj.src_file_path;
                // The same index is removed from the unit list, the node children and the tile
                // panel to keep them aligned.
                videoType.video_unit.RemoveAt(selectRowIdx);
                videoNode.Children.RemoveAt(selectRowIdx);
                this.videoPanel.Controls.RemoveAt(selectRowIdx);

                IList<DTO> list = new List<DTO>();
                for (int a = 0; a < this.videoType.video_unit.Count(); a++)
                {
                    Alrerel.Xml.VideoUnitType vut = this.videoType.video_unit[a];
                    DTO dto = new DTO();
                    dto.csguid = vut.unique_identifier;
                    dto.FileName = vut.src_file_path;
                    list.Add(dto);
                }
                this.videoTable.DataSource = list;
                videoTable.Refresh();
                // OnResetTableOrder clears and rebuilds every tile, so TableOrder and the order
                // values are renumbered from the shortened list.
                OnResetTableOrder();

                // The previous clip becomes selected: deleting index 2 selects 1; deleting index 0
                // gives -1, which becomes 0 if clips remain.
                this.selectRowIdx--;
                GobalData.MainForm.programSaved = false;

                if (queryProgressTimer != null)
                {
                    queryProgressTimer.Stop();
                    queryProgressTimer.Tick -= new System.EventHandler(OnQueryRate);
                }

                if (this.videoNode.Children.Count > 0)
                {
                    if (this.selectRowIdx < 0)
                    {
                        this.selectRowIdx = 0;
                    }

                    // Only a row above 0 is reselected and scrolled to here.
                    if (this.selectRowIdx > 0)
                    {
                        videoTable.Rows[this.selectRowIdx].Selected = true;
                        videoTable.FirstDisplayedScrollingRowIndex = this.selectRowIdx;
                    }
                    videoTable.Refresh();
                    LedshowYQ.Model.VideoUnitNode vun = (LedshowYQ.Model.VideoUnitNode)this.videoNode.Children[selectRowIdx];
                    this.volumeTrackBar.Value = vun.Obj.volume;
                    this.volumeLabel.Text = vun.Obj.volume + "";

                    // The new selection's state is refreshed: a webcast shows 100 with the bar
                    // off; a file missing both as given and under the project path gets a tooltip
                    // and is reset to progress 0.
                    if (vun.Obj.source == 10)
                    {
                        vun.Progress = 100;
                        GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = false;
                    }
                    else if ((!File.Exists(vun.Obj.file_path)) && (!File.Exists(GobalData.ProjectPath + vun.Obj.file_path)))
                    {
                        this.videoTable.Rows[this.selectRowIdx].Cells[2].ToolTipText = String.Format(GobalData.allcatalog.GetString("File no exists,[{0}]."), vun.Obj.file_path);
                        vun.IsBeingConverted = false;
                        vun.IsConvertFinish = 10;
                        vun.Progress = 0;
                        GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = true;
                    }
                    else
                    {
                        GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = true;
                    }
                }
                LedScreen.RemoveActiveItem(this.screenInfo.DisplayKey);

                // With no clip selected, the screen object's name falls back to the video name and
                // the method ends after removing the queue entry.
                if (this.selectRowIdx < 0)
                {
                    LedScreen.SetObjName(this.screenInfo.DisplayKey, this.videoNode.Obj.name);
                    GobalData.Poem.RemoveFile(vunCurrent.Obj.unique_identifier, filePath);
                    return;
                }

                GobalData.Poem.RemoveFile(vunCurrent.Obj.unique_identifier, filePath);

                LedScreen.SetFocusItem(this.screenInfo.DisplayKey, this.selectRowIdx);

                PreviewVideoTableUserControl vt = (PreviewVideoTableUserControl)videoPanel.Controls[selectRowIdx];
                vt.OnDisableCheckState(true);
                OnQueryProgress();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDeleteClick >> ERROR>{0:s}", ex.Message);

            }
        }

        /// <summary>
        /// Swaps the selected clip with the next one in the node children and the unit list, moves
        /// the selection with it, rebuilds tiles and table, and moves the screen item down. The
        /// last clip cannot move down.
        /// </summary>
        private void OnBtnDown(object sender, EventArgs e)
        {
            try
            {
                if (videoNode.Children.Count <= 0 || this.selectRowIdx < 0 || this.selectRowIdx == videoNode.Children.Count - 1)
                {
                    return;

                }

                LedshowYQ.Model.VideoUnitNode sun = (LedshowYQ.Model.VideoUnitNode)this.videoNode.Children[this.selectRowIdx];

                this.videoNode.Children[this.selectRowIdx] = (LedshowYQ.Model.VideoUnitNode)this.videoNode.Children[this.selectRowIdx + 1];
                this.videoNode.Children[this.selectRowIdx + 1] = sun;

                Alrerel.Xml.VideoUnitType svit = videoType.video_unit[selectRowIdx + 1];
                videoType.video_unit[selectRowIdx + 1] = sun.Obj;
                videoType.video_unit[selectRowIdx] = svit;

                this.selectRowIdx++;
                this.videoPanel.Controls.Clear();
                // isCheckProcess false: tiles and table are rebuilt but no clip is re-checked or
                // queued.
                OnLoadTable(false, false);

                LedScreen.PushItemDown(this.screenInfo.DisplayKey);
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBtnDown >> ERROR>{0:s}", ex.Message);

            }
        }

        /// <summary>
        /// Mirror of OnBtnDown for moving up; the first clip cannot move up.
        /// </summary>
        private void OnBtnUpClick(object sender, EventArgs e)
        {
            try
            {
                if (videoNode.Children.Count <= 0 || this.selectRowIdx < 0 || this.selectRowIdx == 0)
                {
                    return;
                }
                LedshowYQ.Model.VideoUnitNode sun = (LedshowYQ.Model.VideoUnitNode)this.videoNode.Children[this.selectRowIdx];

                videoNode.Children[this.selectRowIdx] = videoNode.Children[this.selectRowIdx - 1];
                videoNode.Children[this.selectRowIdx - 1] = sun;

                Alrerel.Xml.VideoUnitType svit = videoType.video_unit[selectRowIdx - 1];
                videoType.video_unit[selectRowIdx - 1] = sun.Obj;
                videoType.video_unit[selectRowIdx] = svit;
                selectRowIdx--;

                this.videoPanel.Controls.Clear();
                OnLoadTable(false, false);

                LedScreen.PushItemUp(this.screenInfo.DisplayKey);
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBtnUpClick >> ERROR>{0:s}", ex.Message);

            }
        }

        /// <summary>
        /// After a Yes answer, copies the selected clip's play time, scale mode and volume onto
        /// every clip after it; selecting index 1 of 4 updates 2 and 3. The screen preview is told
        /// to apply that scale mode and volume to all clips.
        /// </summary>
        private void OnSetting(object sender, EventArgs e)
        {
            if (videoNode.Children.Count > 0)
            {
                if (MessageBox.Show(GobalData.allcatalog.GetString("Confirm to set the following file as current state!"), GobalData.allcatalog.GetString("Prompt"),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    try
                    {
                        // The last clip has none after it, so nothing changes.
                        if (selectRowIdx + 1 == videoType.video_unit.Count)
                        {
                            return;
                        }
                        Alrerel.Xml.VideoUnitType vid = videoType.video_unit[selectRowIdx];

                        for (int a = selectRowIdx + 1; a < videoType.video_unit.Count; a++)
                        {
                            videoType.video_unit[a].play_time = vid.play_time;
                            videoType.video_unit[a].link = vid.play_time;
                            videoType.video_unit[a].scale_mode = vid.scale_mode;
                            videoType.video_unit[a].volume = vid.volume;

                        }
                        LedScreen.ChangeAllVideoEffect(this.screenInfo.DisplayKey, vid.scale_mode, vid.volume);
                    }
                    catch (Exception ex)
                    {
                        logger.ErrorFormat("OnSetting >> ERROR>{0:s}", ex.Message);

                    }
                }
            }
        }
        #endregion


        #region 进度控制
        /// <summary>
        /// Stops the poll while the mouse is down on the progress bar, so OnQueryRate does not
        /// overwrite the value being set.
        /// </summary>
        internal void OnMouseDown(object sender, MouseEventArgs e)
        {
            isChangeProgress = false;
            if (queryProgressTimer != null)
            {
                queryProgressTimer.Stop();
            }
        }

        /// <summary>
        /// The bar runs from 0 to 1000; its value is sent as the position and the label shows value
        /// × length / 1000 seconds. Example: 500 on a 120-second video gives 60, shown as 0:01:00.
        /// </summary>
        internal void OnMouseUp(object sender, MouseEventArgs e)
        {
            isChangeProgress = true;
            int posTime = GobalData.MainForm.MiddleView.videoProgressTrackBar.Value;
            LedScreen.SetVideoPos(this.screenInfo.DisplayKey, posTime);
            int len = LedScreen.GetVideoLen(this.screenInfo.DisplayKey);

            TimeSpan ts = new TimeSpan(0, 0, (posTime * len / 1000));
            GobalData.MainForm.MiddleView.nowTimeLabel.Text = ts.Hours + ":" + String.Format("{0:00}", ts.Minutes) + ":" + String.Format("{0:00}", ts.Seconds);

            if (queryProgressTimer != null)
            {
                // Restarts the timer made by OnQueryProgress; if none exists only the label
                // changes.
                queryProgressTimer.Start();
            }
        }

        /// <summary>
        /// Same as the mouse-up path, with the bar value given by the caller.
        /// </summary>
        internal void OnChangePlayProgress(int posTime)
        {
            try
            {
                isChangeProgress = true;
                LedScreen.SetVideoPos(this.screenInfo.DisplayKey, posTime);
                int len = LedScreen.GetVideoLen(this.screenInfo.DisplayKey);

                TimeSpan ts = new TimeSpan(0, 0, (posTime * len / 1000));
                GobalData.MainForm.MiddleView.nowTimeLabel.Text = ts.Hours + ":" + String.Format("{0:00}", ts.Minutes) + ":" + String.Format("{0:00}", ts.Seconds);
                if (queryProgressTimer != null)
                {
                    queryProgressTimer.Start();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnChangePlayProgress >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Timer callback. A length of 0 or less leaves the labels unchanged. With isChangeProgress
        /// set, position becomes per-mille of length: 30 of 120 seconds gives 250; values over 1000
        /// are dropped.
        /// </summary>
        internal void OnQueryRate(object sender, EventArgs e)
        {
            try
            {
                int totalTime = LedScreen.GetVideoLen(this.displayScreen);
                if (totalTime <= 0)
                {
                    return;
                }

                TimeSpan ts = new TimeSpan(0, 0, totalTime);
                GobalData.MainForm.MiddleView.totalTimeLabel.Text = ts.Hours + ":" + String.Format("{0:00}", ts.Minutes) + ":" + String.Format("{0:00}", ts.Seconds);

                if (this.isChangeProgress)
                {
                    int posTime = LedScreen.GetVideoPos(this.displayScreen);
                    if (posTime < 0)
                    {
                        return;
                    }
                    TimeSpan posTS = new TimeSpan();
                    posTS = new TimeSpan(0, 0, posTime);
                    // The bar and label update is queued to the UI thread with BeginInvoke; the
                    // delegate captures posTime and totalTime.
                    System.Windows.Forms.MethodInvoker d = delegate
                    {
                        int bai = posTime * 1000 / totalTime;

                        if (bai > 1000)
                        {
                            return;
                        }
                        GobalData.MainForm.MiddleView.videoProgressTrackBar.Value = bai;
                        GobalData.MainForm.MiddleView.nowTimeLabel.Text = posTS.Hours + ":" + String.Format("{0:00}", posTS.Minutes) + ":" + String.Format("{0:00}", posTS.Seconds);
                    };
                    this.BeginInvoke(d);
                }


            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnQueryRate >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion
        #region 标题控制
        /// <summary>
        /// An empty name is ignored, so clearing the box keeps the last non-empty name in the
        /// model, tree node and screen object. There is no updating check, so Config setting the
        /// text also runs this and writes the same name back.
        /// </summary>
        private void OnNameTextChange(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtBoxName.Text))
            {
                return;
            }

            videoType.name = txtBoxName.Text;
            GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = this.videoType.name;
            LedScreen.SetObjName(this.screenInfo.DisplayKey, videoType.name);
        }
        #endregion


        /// <summary>
        /// Turns off WinForms cross-thread checks for the whole process, since the property is
        /// static, and records this control's handle in the static g_FormHand used by conversion
        /// items.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            Control.CheckForIllegalCrossThreadCalls = false;
            g_FormHand = this.Handle;
        }

        /// <summary>
        /// Scans the queue entries, each an object array whose slot 7 holds the screen node and
        /// slot 6 the clip node, as OnCheckProgress builds them. An empty csguid matches on the
        /// clip's file_path only; otherwise a match is the screen identifier equal to csguid or the
        /// file_path equal to filePath. Stops at the first match.
        /// </summary>
        private bool OnCheckWaitConvertList(string csguid, string filePath)
        {
            bool isAlreadyExist = false;
            foreach (KeyValuePair<string, object[]> kvp in GobalData.Poem.FileInfos)
            {
                LedshowYQ.Model.ScreenNode screenNode = (LedshowYQ.Model.ScreenNode)kvp.Value[7];
                LedshowYQ.Model.VideoUnitNode videoUnitNode = (LedshowYQ.Model.VideoUnitNode)kvp.Value[6];
                if ((string.IsNullOrEmpty(csguid)))
                {
                    if (videoUnitNode.Obj.file_path == filePath)
                    {
                        isAlreadyExist = true;
                        break;
                    }
                }
                else
                {
                    if (screenNode.Obj.unique_identifier == csguid)
                    {
                        isAlreadyExist = true;
                        break;
                    }
                    if (videoUnitNode.Obj.file_path == filePath)
                    {
                        isAlreadyExist = true;
                        break;
                    }
                }
            }

            return isAlreadyExist;
        }

        /// <summary>
        /// Rebuilds the table and tiles from the unit list, renumbering order from 1. isAdd selects
        /// the last clip and checks only it; otherwise, with isCheckProcess, every clip is checked.
        /// addType is passed to each tile call. The queue is started only when clips exist.
        /// </summary>
        private void OnLoadTable(bool isAdd, bool isCheckProcess = true, int addType = 2)
        {
            try
            {

                IList<DTO> list = new List<DTO>();
                for (int a = 0; a < this.videoType.video_unit.Count(); a++)
                {
                    Alrerel.Xml.VideoUnitType vut = this.videoType.video_unit[a];
                    vut.order = a + 1;
                    DTO dto = new DTO();
                    dto.csguid = vut.unique_identifier;
                    dto.FileName = vut.src_file_path;
                    list.Add(dto);
                    // Tiles are added with progress 0 and no scroll reset; the table text comes
                    // from OnInitProcessCloumn below.
                    OnAddDisplayControl(vut, a + 1, 0, false, addType);

                }
                this.videoTable.DataSource = list;
                videoTable.Refresh();
                if (this.videoType.video_unit.Count() > 0)
                {
                    // A negative selection becomes 0 so the selected row and tile exist.
                    if (this.selectRowIdx < 0)
                    {
                        this.selectRowIdx = 0;
                    }

                    if (isAdd)
                    {
                        this.selectRowIdx = this.videoType.video_unit.Count() - 1;
                    }
                    videoTable.Rows[this.selectRowIdx].Selected = true;
                    videoTable.FirstDisplayedScrollingRowIndex = this.selectRowIdx;
                    OnInitProcessCloumn(isCheckProcess);

                    if (isAdd && isCheckProcess)
                    {
                        OnCheckProgress(this.selectRowIdx, !GobalData.AppSoftConfigInfo.ForceVideoTranscoding);
                    }
                    else
                    {
                        if (isCheckProcess)
                        {
                            for (int a = 0; a < this.videoType.video_unit.Count(); a++)
                            {
                                OnCheckProgress(a, !GobalData.AppSoftConfigInfo.ForceVideoTranscoding);
                            }
                        }
                    }

                    GobalData.Poem.ConvertNext();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnLoadTable >> ERROR>{0:s}", ex.Message);

            }

        }

        /// <summary>
        /// Writes each row's first cell as "progress;name", for example "100;clip.mp4". It walks
        /// table rows and indexes node children with the same index, so both must have the same
        /// count. Rows without a Tag are skipped.
        /// </summary>
        private void OnInitProcessCloumn(bool isCheckProcess)
        {
            try
            {
                if (videoTable == null || videoTable.Rows == null || videoTable.Rows.Count <= 0)
                {
                    return;
                }

                if (videoNode == null || videoNode.Children == null || videoNode.Children.Count <= 0)
                {
                    return;
                }
                string filePath = "";
                for (int a = 0; a < this.videoTable.Rows.Count; a++)
                {
                    LedshowYQ.Model.VideoUnitNode vun = (LedshowYQ.Model.VideoUnitNode)videoNode.Children[a];
                    // Progress is reset to 0 before the cell text is chosen; OnLoadTable runs
                    // OnCheckProgress after this method to set it again.
                    vun.Progress = 0;

                    if (this.videoTable.Rows[a].Tag == null)
                    {
                        continue;
                    }
                    DTO dto = (DTO)this.videoTable.Rows[a].Tag;
                    if (vun.Obj.source == 10)
                    {
                        this.videoTable[0, a].Value = 100 + ";" + vun.Obj.src_file_path;
                    }
                    else
                    {
                            
                        if(vun.Progress == 100)
                        {
                            this.videoTable[0, a].Value = 100 + ";" + vun.Obj.src_file_path;
                        }
                        else if (vun.IsBeingConverted)
                        {
                            this.videoTable[0, a].Value = vun.Progress + ";" + vun.Obj.src_file_path;
                        }
                        else
                        {
                            this.videoTable[0, a].Value = 0 + ";" + vun.Obj.src_file_path;
                        }
                        
                        filePath = dto.FileName;
                        // A path missing both as given and under the project path gets a "file
                        // does not exist" tooltip.
                        if (!(vun.Obj.source == 10) && (!File.Exists(filePath)) && (!File.Exists(GobalData.ProjectPath + filePath)))
                        {
                            this.videoTable.Rows[a].Cells[0].ToolTipText = String.Format(GobalData.allcatalog.GetString("File no exists,[{0}]."), filePath);
                        }
                    }
                    
                }
                videoTable.Refresh();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnInitProcessCloumn >> ERROR>{0:s}", ex.Message);
            }
        }


        /// <summary>
        /// Decides whether one clip needs conversion and, if so, builds a work item and adds it to
        /// GobalData.Poem, or records a repeat of a file already being handled. Sets Progress to
        /// 100 when nothing needs doing; returns early for webcasts, missing files and code 2.
        /// </summary>
        private void OnCheckProgress(int index, bool isAddConvert = true)
        {
            LedshowYQ.Model.VideoUnitNode vun = (LedshowYQ.Model.VideoUnitNode)videoNode.Children[index];
            string filePath = vun.Obj.src_file_path;
            string csguid = vun.Obj.unique_identifier;
            // Webcasts are never converted.
            if (vun.Obj.source == 10)
            {
                vun.Progress = 100;
                return;
            }

            bool isAlreadyExist = OnCheckWaitConvertList(vun.Obj.unique_identifier, vun.Obj.file_path);

            // While the queue holds entries, a clip already queued is recorded as a repeat of its
            // file instead of being added again, except during setup or selection.
            if (GobalData.Poem.FileInfos.Count > 0)
            {
                if (isAlreadyExist && !this.isConfig)
                {
                    GobalData.Poem.AddRepeatFile(filePath);
                    return;
                }
            }
            //转换一个文件的多个片段时
            if (GobalData.Poem.FindFileByGUID(vun.Obj.unique_identifier))
            {
            }
            else
            {
                // A clip whose identifier is not queued, but whose file is the one being converted
                // now, is likewise recorded as a repeat.
                if (GobalData.Poem.currentFile == filePath && !this.isConfig)//转换一个文件的多个片段时
                {
                    GobalData.Poem.AddRepeatFile(filePath);
                    return;
                }
            }


            // A source file that no longer exists ends the check with the progress unchanged.
            if (!System.IO.File.Exists(vun.Obj.src_file_path))
            {
                return;
            }

            //文件检查
            YBObjectPreview.YBPPicInfo bppi = new YBObjectPreview.YBPPicInfo();
            int isConvert = 0;
            bool specalCheck = (videoNode.Obj.video_type == 0) ? true : false;
            // The cached check result is looked up by the unit's file_path.
            if (GobalData.EncodeConvertInfos.TryGetValue(vun.Obj.file_path, out ConvertInfo convertInfo))
            {
                bppi = convertInfo.Info;
                isConvert = convertInfo.IsConvert;
            }
            // isAddConvert false, passed when transcoding is forced, ignores the cached code.
            if (!isAddConvert)
            {
                isConvert = 0;
            }

            //gif转换文件
            if (isConvert == 0)
            {
                // A unit marked source 100 is converted even when the code is 0.
                if (vun.Obj.source == 100)
                {
                    isConvert = 1;
                }

                
            }
            //防止视频被修改总时间异常，因为GIf 转换后变化了
            if (!isConfig)
            {
                // Outside setup the play time is refreshed from the frame count, truncated after
                // dividing by 1,000,000; during Config the stored value is kept.
                vun.Obj.play_time =(int)(bppi.framecount/1000000);
                vun.Obj.link = vun.Obj.play_time;
            }

            if (isConvert == 0)
            {
                vun.Progress = 100;
            }
            else
            {
                // Code 2 leaves the clip unconverted and unqueued.
                if (isConvert == 2)
                {
                    return;
                }
                #region 转换视频
                // Parameters joined by commas: width 1920, height 1080, delay 25 and an encoder
                // string give "1920,1080,25f/s,<encoder>".
                string customParam = string.Format("{0},{1},{2}f/s,{3}", bppi.width.ToString(), bppi.height.ToString(), bppi.delay.ToString(), Marshal.PtrToStringUni(bppi.encodestr));

                // Work item with 11 slots: 0 source path, 1 parameters, 2 clip identifier, 3
                // target name, 4 check info, 5 window handle, 6 clip node, 7 screen node, 8
                // conversion mode, 9 GIF flag, 10 zero. OnCheckWaitConvertList reads slots 6 and 7
                // by position, so the layout must stay fixed.
                object[] _item = new object[11];
                _item[0] = filePath;
                _item[1] = customParam;
                _item[2] = vun.Obj.unique_identifier;

                // The target name is derived from the source path and the screen's video codec
                // style.
                ConvertVideoInfo ledInfo = VideoConvertUtils.GetConvertVideoInfo(screenInfo.Obj);

                string videoCodecStyle = ledInfo.VideoCodecStyle;
                //转换文件的路径名称
                string file = VideoConvertUtils.ConvertFileName(2, filePath, videoCodecStyle, "img");

                _item[3] = file;

                _item[4] = bppi;
                _item[5] = g_FormHand;
                _item[6] = this.videoNode.Children[index];
                _item[7] = this.screenInfo;

                // Mode 3 for codes 3 and 4, mode 1 for code 6, mode 0 for all other codes.
                if (isConvert == 3 || isConvert == 4)
                {
                    //老卡转换-强制转换格式
                    _item[8] = 3;
                }//原始格式转换-H264，不支持B帧，profile=baseline
                else if(isConvert == 6)
                {
                    _item[8] = 1;
                }
                else
                {
                    _item[8] = 0;
                }

                string fileExt = Path.GetExtension(filePath);

                _item[9] = (fileExt.ToLower().Equals(".gif") ? 1 : 0);

                _item[10] = 0; //删除文件
                
                // An existing converted output is reused: the unit points at it, is flagged 1450
                // and shown complete, and nothing is queued.
                if(VideoConvertUtils.OnCheckConvertVideoExist(filePath, file, screenInfo, ""))
                {
                    vun.IsConvertFinish = 1450;
                    vun.Obj.file_path = file;
                    vun.IsBeingConverted = false;
                    vun.Progress = 100;
                }
                else
                {
                    if (vun.Obj.source == 10)
                    {
                        vun.IsConvertFinish = 1450;
                        vun.Obj.file_path = file;
                        vun.IsBeingConverted = false;
                        vun.Progress = 100;
                    }
                    else
                    {
                        // Queue rules: with entries waiting, add unless already queued; with an
                        // empty queue, add when the file is not the current one or nothing is
                        // converting; otherwise log if the identifier is known, or record a repeat
                        // outside setup.
                        if (GobalData.Poem.FileInfos.Count > 0)
                        {
                            if (!isAlreadyExist)
                            {
                                GobalData.Poem.AddFile(vun.Obj.unique_identifier, filePath, _item);
                            }
                        }
                        else
                        {
                            if (GobalData.Poem.currentFile != filePath)
                            {
                                GobalData.Poem.AddFile(vun.Obj.unique_identifier, filePath, _item);
                            }
                            else
                            {
                                if (!GobalData.Poem.converting)
                                {
                                    GobalData.Poem.AddFile(vun.Obj.unique_identifier, filePath, _item);
                                }
                                else if (GobalData.Poem.FindFileByGUID(vun.Obj.unique_identifier))
                                {
                                    logger.Info("exist");
                                }
                                else
                                {
                                    if (!isConfig)//转换一个文件的多个片段时
                                    {
                                        GobalData.Poem.AddRepeatFile(filePath);
                                    }
                                }
                            }
                        }
                    }
                }

                #endregion
            }

        }

        /// <summary>
        /// Switches to the list tab and shows the move buttons, then reapplies the current
        /// selection through OnTableCellClick with a null event; with the tab index just set to 1,
        /// only that branch runs.
        /// </summary>
        private void OnListOrPicListCheckChange(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                picPreviewPictureBox.Visible = false;
                listPreviewPictureBox.Visible = true;
                tabControl.SelectedIndex = 1;

                this.toolStpBtnUp.Visible = (tabControl.SelectedIndex == 1);
                this.toolStpBtnDown.Visible = (tabControl.SelectedIndex == 1);
                
                if (tabControl.SelectedIndex == 1)
                {
                    OnTableCellClick(sender, null);
                }
                else
                {
                    foreach (PreviewVideoTableUserControl pvtuc in videoPanel.Controls)
                    {
                        if (pvtuc.IsSelected)
                        {
                            Alrerel.Xml.VideoUnitType vut = (Alrerel.Xml.VideoUnitType)pvtuc.Tag;
                            OnSelectedChange(vut.unique_identifier);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnListOrPicListCheckChange >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Switches back to tile view and hides the move buttons; with the index at 0, the checked
        /// tile's identifier is sent through OnSelectedChange.
        /// </summary>
        private void OnListPreviewCheckChange(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                picPreviewPictureBox.Visible = true;
                listPreviewPictureBox.Visible = false;
                tabControl.SelectedIndex = 0;

                this.toolStpBtnUp.Visible = (tabControl.SelectedIndex == 1);
                this.toolStpBtnDown.Visible = (tabControl.SelectedIndex == 1);

                if (tabControl.SelectedIndex == 1)
                {
                    OnTableCellClick(sender, null);
                }
                else
                {
                    foreach (PreviewVideoTableUserControl pvtuc in videoPanel.Controls)
                    {
                        if (pvtuc.IsSelected)
                        {
                            Alrerel.Xml.VideoUnitType vut = (Alrerel.Xml.VideoUnitType)pvtuc.Tag;
                            OnSelectedChange(vut.unique_identifier);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnListPreviewCheckChange >> ERROR>{0:s}", ex.Message);
            }

        }

        /// <summary>
        /// Creates the tile for one clip and places it in a grid with a 6-pixel gap. disOrder is
        /// 1-based; while the tile fits on the first row its x is (disOrder - 1) × (width + 6),
        /// otherwise tiles per row and the current row come from the panel width and the tiles
        /// already added.
        /// </summary>
        private void OnAddDisplayControl(Alrerel.Xml.VideoUnitType vut, int disOrder, int progress, bool isAddRestScroll = false, int addType = 2)
        {
            try
            {


                PreviewVideoTableUserControl pvtc = new PreviewVideoTableUserControl();
                int panelX = (disOrder == 1) ? 0 : (disOrder - 1) * pvtc.Width + (6 * (disOrder - 1));
                int panelY = 3;

                if (panelX + pvtc.Width > videoPanel.Width)
                {
                    // Example with a 90-pixel tile in a 398-pixel panel: 4 per row; the fifth tile
                    // (4 present) lands in row 1 at x 0 and y = tile height + 9.
                    int num = videoPanel.Width / pvtc.Width;
                    int row = videoPanel.Controls.Count / num;
                    panelX = (disOrder - 1 - (num * row)) <= 0 ? 0 : (disOrder - 1 - (num * row)) * pvtc.Width + (6 * (disOrder - 1 - (num * row)));
                    panelY = (row) * pvtc.Height + (6 * (row)) + 3;
                }
                if (isAddRestScroll)
                {
                    videoPanel.VerticalScroll.Value = 0;
                }
                pvtc.Location = new Point(panelX, panelY);

                pvtc.Tag = vut;
                // The tile gets this handle and both message ids; DefWndProc maps its messages to
                // selection by identifier, and TableOrder, its index in the panel, becomes
                // selectRowIdx.
                pvtc.SendMegHandle = this.Handle;
                pvtc.SendMeg = WM_NOTICE;
                pvtc.SendMegDouble = WM_NOTICE_DOUBLE;
                pvtc.TableOrder = videoPanel.Controls.Count;
                // A preview GIF is made once per clip identifier with the ffmpeg under new_ffmpeg
                // if present, else the one under lib; webcasts pass their stream name and a true
                // flag.
                string gifPath = GobalData.ProjectPath + GobalData.projectResourcePicPath + vut.unique_identifier + ".gif";

                string filePath = vut.source == 10 ? vut.src_file_path : UtiltsHelper.OnCheckFileExist(vut.src_file_path);
                if (!File.Exists(gifPath))
                {
                    if (File.Exists(GobalData.ProjectPath + "\\new_ffmpeg\\ffmpeg.exe"))
                    {
                        UtiltsHelper.OnVideoGetGif(GobalData.ProjectPath + "\\new_ffmpeg\\ffmpeg.exe", filePath, gifPath, vut.source == 10, false);
                    }
                    else
                    {
                        UtiltsHelper.OnVideoGetGif(GobalData.ProjectPath + "\\lib\\ffmpeg.exe", filePath, gifPath, vut.source == 10, false);
                    }
                }
                pvtc.OnStartGif(gifPath);
                pvtc.OnDisableCheckState(false);

                videoPanel.Controls.Add(pvtc);

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAddDisplayControl >> ERROR>{0:s}", ex.Message);
            }

        }
        /// <summary>
        /// Rebuilds all tiles and table rows and re-checks every clip, passing addType 0.
        /// </summary>
        private void OnResetTableOrder()
        {
            try
            {
                videoPanel.Controls.Clear();
                OnLoadTable(false, true, 0);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnResetTableOrder >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Progress callback that may be called from another thread; it re-runs itself on the UI
        /// thread through Invoke, which waits for it. It updates the matching clip's tile, then the
        /// table rows chosen by the node's IsConvertFinish value.
        /// </summary>
        internal void UpdateUI(int progress, LedshowYQ.Model.VideoUnitNode node)
        {
            if (this.InvokeRequired)
            {
                Action<int, LedshowYQ.Model.VideoUnitNode> showProBarHandle = UpdateUI;
                this.Invoke(showProBarHandle, progress, node);
                return;
            }

            try
            {
                if (videoPanel == null || videoPanel.Controls == null || videoPanel.Controls.Count <= 0)
                {
                    return;
                }
                foreach (PreviewVideoTableUserControl pvtuc in videoPanel.Controls)
                {
                    if (pvtuc.Tag == null)
                    {
                        continue;
                    }
                    Alrerel.Xml.VideoUnitType vut = (Alrerel.Xml.VideoUnitType)pvtuc.Tag;
                    if (vut.unique_identifier.Equals(node.Obj.unique_identifier))
                    {
                        pvtuc.OnUpdateProgress(progress);
                    }
                }
                // From here the table cells are written with 0 as their progress part, since the
                // value is reset after the tiles received it.
                progress = 0;


                if (videoTable == null || videoTable.Rows == null || videoTable.Rows.Count <= 0)
                {
                    return;
                }
                int totalLength = videoTable.Rows.Count;
                // A row matches when its identifier equals the clip's or its file name equals the
                // clip's source path.
                if (node.IsConvertFinish == 1430)
                {
                    for (int i = 0; i < totalLength; i++)
                    {
                        DTO dto = (DTO)this.videoTable.Rows[i].Tag;
                        if (dto == null)
                        {
                            continue;
                        }
                        if (dto.csguid == node.Obj.unique_identifier ||
                            dto.FileName == node.Obj.src_file_path || dto.FileName == node.Obj.src_file_path)
                        {
                            this.videoTable[0, i].Value = progress + ";" + node.Obj.src_file_path;
                        }
                    }
                }
                else if (node.IsConvertFinish == 1450)
                {
                    // For 1450, also set by OnCheckProgress when output exists, the first unit
                    // with the same identifier, or whose file_path equals the source path, takes
                    // the node's file_path, and the node is marked source 101.
                    for (int i = 0; i < totalLength; i++)
                    {
                        DTO dto = (DTO)this.videoTable.Rows[i].Tag;
                        if (dto == null)
                        {
                            continue;
                        }
                        if (dto.csguid == node.Obj.unique_identifier ||
                            dto.FileName == node.Obj.src_file_path || dto.FileName == node.Obj.src_file_path)
                        {
                            IEnumerable<Alrerel.Xml.VideoUnitType> vt = this.videoNode.Obj.video_unit.Where(T => T.unique_identifier == node.Obj.unique_identifier ||
                                T.file_path == node.Obj.src_file_path);
                            if (vt.Count() > 0)
                            {
                                IList<Alrerel.Xml.VideoUnitType> vuts = vt.ToList();
                                vuts[0].file_path = node.Obj.file_path;
                            }
                            this.videoTable[0, i].Value = progress + ";" + node.Obj.src_file_path;
                            node.Obj.source = 101;
                        }
                    }
                }
                else if (node.IsConvertFinish == 1460)
                {
                    // For 1460 the cell shows "ERROR" in place of the name.
                    for (int i = 0; i < totalLength; i++)
                    {

                        DTO dto = (DTO)this.videoTable.Rows[i].Tag;
                        if (dto == null)
                        {
                            continue;
                        }
                        if (dto.csguid == node.Obj.unique_identifier ||
                            dto.FileName == node.Obj.src_file_path || dto.FileName == node.Obj.src_file_path)
                        {
                            this.videoTable[0, i].Value = progress + ";" + "ERROR";
                        }
                    }
                }
                else if (node.IsConvertFinish == 1462)
                {
                    // For 1462 the clip is removed through OnDeleteClick, which also drops it from
                    // the queue.
                    int failedIdx = -1;
                    for (int i = 0; i < this.videoType.video_unit.Count; i++)
                    {
                        if (this.videoType.video_unit[i].unique_identifier == node.Obj.unique_identifier)
                        {
                            failedIdx = i;
                            break;
                        }
                    }
                    // The matching clip is selected and focused so the delete below removes that clip.
                    if (failedIdx >= 0)
                    {
                        selectRowIdx = failedIdx;
                        LedScreen.SetFocusItem(this.screenInfo.DisplayKey, selectRowIdx);
                        OnDeleteClick(null, null);
                    }
                }
                else
                {

                    for (int i = 0; i < totalLength; i++)
                    {
                        DTO dto = (DTO)this.videoTable.Rows[i].Tag;
                        if (dto == null)
                        {
                            continue;
                        }
                        if (dto.csguid == node.Obj.unique_identifier ||
                            dto.FileName == node.Obj.src_file_path || dto.FileName == node.Obj.src_file_path)
                        {
                            string errorCode = "";

                            this.videoTable[0, i].Value = progress + ";" + (string.IsNullOrEmpty(errorCode) ? "" : (errorCode + " > "))
                                + node.Obj.src_file_path;
                            // isSetfocus is cleared at 0 or below and at 100, and set once
                            // progress passes 2.
                            if (progress <= 0)
                            {
                                isSetfocus = false;
                            }
                            if (progress > 2 && !isSetfocus)
                            {
                                isSetfocus = true;
                            }
                            else if (progress == 100)
                            {
                                isSetfocus = false;
                            }
                        }
                    }
                }
                videoTable.Refresh();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("UpdateUI >> ERROR>{0:s}", ex.Message);

            }
        }

        /// <summary>
        /// 表格单元格点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTableCellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Handles row clicks, and calls with a null event that keep the current selection; a
            // click with row index -1 is ignored.
            try
            {
                if (e != null && e.RowIndex < 0)
                {
                    return;
                }
                // isConfig is set during the selection and cleared on every exit, including the
                // catch block.
                isConfig = true;
                if (queryProgressTimer != null)
                {
                    queryProgressTimer.Stop();
                    queryProgressTimer.Tick -= new System.EventHandler(OnQueryRate);
                }
                selectRowIdx = e == null ? selectRowIdx : e.RowIndex;
                //播放控制
                LedshowYQ.Model.VideoUnitNode vun = (LedshowYQ.Model.VideoUnitNode)videoNode.Children[this.selectRowIdx];
                volumeTrackBar.Value = vun.Obj.volume;
                volumeLabel.Text = vun.Obj.volume + "";
                videoTable.Rows[this.selectRowIdx].Selected = true;
                videoTable.FirstDisplayedScrollingRowIndex = this.selectRowIdx;
                if (vun.Obj.source == 10)
                {
                    vun.Progress = 100;
                    GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = false;
                }
                else if ((!System.IO.File.Exists(vun.Obj.file_path)) && (!System.IO.File.Exists(GobalData.ProjectPath + vun.Obj.file_path)))
                {
                    this.videoTable.Rows[e.RowIndex].Cells[2].ToolTipText = String.Format(GobalData.allcatalog.GetString("File no exists,[{0}]."), vun.Obj.file_path);
                    vun.IsBeingConverted = false;
                    vun.IsConvertFinish = 10;
                    vun.Progress = 0;
                    GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = true;
                }
                else
                {
                    GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = true;
                }

                // A clip without an identifier gets one before the screen is focused.
                if (string.IsNullOrEmpty(vun.Obj.unique_identifier))
                {
                    vun.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                }
                // Here the screen key comes from the main form's ScreenNode rather than from
                // screenInfo.
                LedScreen.SetFocusItem(GobalData.MainForm.ScreenNode.DisplayKey, this.selectRowIdx);
                LedScreen.ChangeVideoMode(GobalData.MainForm.ScreenNode.DisplayKey, vun.Obj.scale_mode);
                OnQueryProgress();
                isConfig = false;
            }
            catch (Exception ex)
            {
                isConfig = false;
                logger.ErrorFormat("OnTableCellClick >> ERROR>{0:s}", ex.Message);
            }

        }

        /// <summary>
        /// Handles WM_NOTICE: the tile with this identifier becomes selected and checked, its
        /// TableOrder becomes selectRowIdx and every other tile is unchecked; a new poll timer
        /// starts only when a tile matches.
        /// </summary>
        private void OnSelectedChange(string csguid)
        {
            try
            {
                foreach (PreviewVideoTableUserControl v in videoPanel.Controls)
                {
                    Alrerel.Xml.VideoUnitType vut = (Alrerel.Xml.VideoUnitType)v.Tag;
                    if (vut.unique_identifier.Equals(csguid))
                    {
                        isConfig = true;
                        if (queryProgressTimer != null)
                        {
                            queryProgressTimer.Stop();
                            queryProgressTimer.Tick -= new System.EventHandler(OnQueryRate);
                        }
                        selectRowIdx = v.TableOrder;
                        selectedTableUser = v;
                        //播放控制
                        LedshowYQ.Model.VideoUnitNode vun = (LedshowYQ.Model.VideoUnitNode)videoNode.Children[this.selectRowIdx];
                        volumeTrackBar.Value = vun.Obj.volume;
                        volumeLabel.Text = vun.Obj.volume + "";
                        if (vun.Obj.source == 10)
                        {
                            vun.Progress = 100;
                            GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = false;
                        }
                        else if ((!System.IO.File.Exists(vun.Obj.file_path)) && (!System.IO.File.Exists(GobalData.ProjectPath + vun.Obj.file_path)))
                        {
                            vun.IsBeingConverted = false;
                            vun.IsConvertFinish = 10;
                            vun.Progress = 0;
                            GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = true;
                        }
                        else
                        {
                            GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = true;
                        }
                        v.OnDisableCheckState(true);
                        if (string.IsNullOrEmpty(vun.Obj.unique_identifier))
                        {
                            vun.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                        }
                        LedScreen.SetFocusItem(this.screenInfo.DisplayKey, this.selectRowIdx);
                        LedScreen.ChangeVideoMode(this.screenInfo.DisplayKey, vun.Obj.scale_mode);
                        OnQueryProgress();
                    }
                    else
                    {
                        v.OnDisableCheckState(false);
                    }
                }
                isConfig = false;
            }
            catch (Exception ex)
            {
                isConfig = false;
                logger.ErrorFormat("OnSelectedChange >> ERROR>{0:s}", ex.Message);
            }

        }

        /// <summary>
        /// Same selection as OnSelectedChange, then an info form for the clip opens at x 280 plus
        /// this control's left edge; a form already open is closed first.
        /// </summary>
        private void OnListBoxDoubleClick(string csguid)
        {
            try
            {
                int x = 280 + this.Location.X;
                int y = this.Location.Y + GobalData.MainForm.MiddleView.Location.Y;

                PreviewMoreInfoForm PMIF = new PreviewMoreInfoForm();
                if (this.infoForm != null)
                {
                    CloseAlphaForm();
                }
                foreach (PreviewVideoTableUserControl v in videoPanel.Controls)
                {
                    Alrerel.Xml.VideoUnitType vut = (Alrerel.Xml.VideoUnitType)v.Tag;
                    if (vut.unique_identifier.Equals(csguid))
                    {
                        isConfig = true;
                        if (queryProgressTimer != null)
                        {
                            queryProgressTimer.Stop();
                            queryProgressTimer.Tick -= new System.EventHandler(OnQueryRate);
                        }
                        selectRowIdx = v.TableOrder;
                        selectedTableUser = v;
                        //播放控制
                        LedshowYQ.Model.VideoUnitNode vun = (LedshowYQ.Model.VideoUnitNode)videoNode.Children[this.selectRowIdx];
                        volumeTrackBar.Value = vun.Obj.volume;
                        volumeLabel.Text = vun.Obj.volume + "";
                        if (vun.Obj.source == 10)
                        {
                            vun.Progress = 100;
                            GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = false;
                        }
                        else if ((!System.IO.File.Exists(vun.Obj.file_path)) && (!System.IO.File.Exists(GobalData.ProjectPath + vun.Obj.file_path)))
                        {
                            vun.IsBeingConverted = false;
                            vun.IsConvertFinish = 10;
                            vun.Progress = 0;
                            GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = true;
                        }
                        else
                        {
                            GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = true;
                        }
                        //修改为实际硬盘上路径
                        string realPath = UtiltsHelper.OnCheckFileExist(vun.Obj.file_path);
                        System.IO.FileInfo fi = new System.IO.FileInfo(realPath);
                        PMIF.Icon = GobalData.MainForm.Icon;
                        PMIF.Location = new Point(x, y);
                        GobalData.EncodeConvertInfos.TryGetValue(vun.Obj.file_path, out ConvertInfo convertInfo);
                        // Size is shown in whole KB by integer division, so 5,000,000 bytes gives
                        // 4882KB; codec strings come from the cached check result when the path
                        // has one.
                        PMIF.Config(fi.Extension + "   " + fi.LastWriteTimeUtc + "  " + fi.Length / 1024 + "KB\r\n" +
                            (convertInfo != null ? Marshal.PtrToStringUni(convertInfo.Info.encodestr) : "") + "  "+
                            (convertInfo != null ? Marshal.PtrToStringUni(convertInfo.Info.audioencodestr) : ""), vun.Obj.file_path);
                        PMIF.Show();

                        infoForm = PMIF;

                        v.OnDisableCheckState(true);
                        if (string.IsNullOrEmpty(vun.Obj.unique_identifier))
                        {
                            vun.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                        }
                        LedScreen.SetFocusItem(this.screenInfo.DisplayKey, this.selectRowIdx);
                        LedScreen.ChangeVideoMode(this.screenInfo.DisplayKey, vun.Obj.scale_mode);
                        OnQueryProgress();
                    }
                    else
                    {
                        v.OnDisableCheckState(false);
                    }
                }
                isConfig = false;
            }
            catch (Exception ex)
            {
                isConfig = false;
                logger.ErrorFormat("OnListBoxDoubleClick >> ERROR>{0:s}", ex.Message);
            }

        }

        /// <summary>
        /// Needs a form to have been opened; OnListBoxDoubleClick checks infoForm before calling
        /// it.
        /// </summary>
        public void CloseAlphaForm()
        {
            infoForm.Close();
        }
        #region 边框表框


        /// <summary>
        /// Turns the border on or off on the screen and in broder_enable (1 or 0) and enables the
        /// four lists to match; turning it on re-applies the rule that effects 62 and 65 keep the
        /// speed list off.
        /// </summary>
        private void OnBorderChecked(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                updating = true;
                this.borderStyleCmb.Enabled = this.borderCheckBox.Checked;
                this.styleSizeCmb.Enabled = this.borderCheckBox.Checked;
                this.borderSpeedCmb.Enabled = this.borderCheckBox.Checked;
                this.borderEffectsCmb.Enabled = this.borderCheckBox.Checked;
                if (this.borderCheckBox.Checked)
                {
                    LedScreen.EnableBolderObj(this.screenInfo.DisplayKey, 1);
                    this.videoNode.Obj.broder_enable = 1;
                    int effectIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
                    if (effectIndex == 62 || effectIndex == 65)
                    {
                        this.borderSpeedCmb.Enabled = false;
                    }
                    else
                    {
                        this.borderSpeedCmb.Enabled = true;
                    }
                }
                else
                {
                    LedScreen.EnableBolderObj(this.screenInfo.DisplayKey, 0);
                    this.videoNode.Obj.broder_enable = 0;
                }
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                updating = false;
                logger.ErrorFormat("OnBorderChecked >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Draws a style item as image i of imageList with the name to its right, offset by the
        /// image width (64); both state branches draw the same way.
        /// </summary>
        private void OnBorderStyleDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                Rectangle r = e.Bounds;
                Size size = this.imageList.ImageSize;
                FontDialog fs = new FontDialog();
                Font f = fs.Font;
                if (e.Index < 0)
                {
                    return;
                }
                string text = borderStyleCmb.Items[e.Index] as string;
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Near;
                if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                {
                    imageList.Draw(e.Graphics, r.Left, r.Top, e.Index);
                    e.Graphics.DrawString(text, f, new SolidBrush(System.Drawing.Color.Black), r.Left + size.Width, r.Top);
                    e.DrawFocusRectangle();
                }
                else
                {
                    imageList.Draw(e.Graphics, r.Left, r.Top, e.Index);
                    e.Graphics.DrawString(text, f, new SolidBrush(System.Drawing.Color.Black), r.Left + size.Width, r.Top);
                    e.DrawFocusRectangle();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBorderStyleDrawItem >> ERROR>{0:s}", ex.Message);

            }
        }



        /// <summary>
        /// 边框样式修改     
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBroderStyleChanged(object sender, EventArgs e)
        {
            // Applies the width lock for styles past 15, makes sure the cached image exists, sends
            // it to the screen and stores the source path in the border unit.
            try
            {
                if (updating)
                {
                    return;
                }
                updating = true;
                string file_path = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\" + "M" + this.borderStyleCmb.Text;

                if (this.borderStyleCmb.SelectedIndex > 15 && this.borderStyleCmb.SelectedIndex != this.borderStyleCmb.Items.Count - 1)
                {
                    this.styleSizeCmb.Enabled = false;
                    this.styleSizeCmb.SelectedIndex = 7;
                    selectBroderUnit.border_w = 8;
                }
                else
                {
                    this.styleSizeCmb.Enabled = true;
                }

                string convertedName = this.borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName))
                {
                    Bitmap tempBmp = FormPublicMethod.OnConvertPicture(file_path, new Size(64, selectBroderUnit.border_w), 0);
                    tempBmp.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    tempBmp.Dispose();
                    tempBmp = null;
                }

                LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName, "");

                // The unit keeps the source image path, not the resized cached copy.
                selectBroderUnit.file_path = file_path;
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderStyleChanged >> ERROR>{0:s}", ex.Message);
                updating = false;
            }

        }

        /// <summary>
        /// 边框样式大小修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBroderStyleSizeChanged(object sender, EventArgs e)
        {
            // Width = index + 1, from 1 to 8; the cached image for the new width is made if needed
            // and sent to the screen.
            try
            {
                if (updating)
                {
                    return;
                }
                updating = true;
                selectBroderUnit.border_w = this.styleSizeCmb.SelectedIndex + 1;
                string file_path = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\" + "M" + this.borderStyleCmb.Text;
                string convertedName = this.borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName))
                {
                    Bitmap tempBmp = FormPublicMethod.OnConvertPicture(file_path, new Size(64, selectBroderUnit.border_w), 0);
                    tempBmp.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    tempBmp.Dispose();
                    tempBmp = null;
                }

                LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName, "");

                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderStyleSizeChanged >> ERROR>{0:s}", ex.Message);
                updating = false;

            }

        }

        /// <summary>
        /// 边框效果修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBroderEffectsChanged(object sender, EventArgs e)
        {
            // Sends the chosen effect to the screen, then stores it with 65, 66 and 67 mapped to
            // 62, 63 and 64, and flicker grade 4 except for effects 62 to 64.
            try
            {
                if (updating)
                {
                    return;
                }
                updating = true;
                string effects = this.borderEffectsCmb.SelectedItem.ToString();
                int effectIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(effects, 3);
                LedScreen.ChangeBolder(this.screenInfo.DisplayKey, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, effectIndex);
                if (effectIndex == 65)
                {
                    selectBroderUnit.display_effects = 62;
                }
                else if (effectIndex == 66)
                {
                    selectBroderUnit.display_effects = 63;
                }
                else if (effectIndex == 67)
                {
                    selectBroderUnit.display_effects = 64;
                }
                else
                {
                    selectBroderUnit.display_effects = effectIndex;
                }
                if (effectIndex != 62 && effectIndex != 63 && effectIndex != 64)
                {
                    selectBroderUnit.flicker_grade = 4;
                }
                else
                {
                    selectBroderUnit.flicker_grade = 0;
                }
                if (effectIndex == 62 || effectIndex == 65)
                {
                    this.borderSpeedCmb.Enabled = false;
                }
                else
                {
                    this.borderSpeedCmb.Enabled = true;
                }
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderEffectsChanged >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }

        /// <summary>
        /// 边框速度修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBroderSpeedChanged(object sender, EventArgs e)
        {
            // Stores index + 1 as the speed; the screen gets index + 1 + 8, so index 0 stores 1
            // and sends 9.
            try
            {
                if (updating)
                {
                    return;
                }
                updating = true;
                string effects = this.borderEffectsCmb.SelectedItem.ToString();
                int effectIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(effects, 3);
                LedScreen.ChangeBolder(this.screenInfo.DisplayKey, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, effectIndex);

                selectBroderUnit.display_speed = this.borderSpeedCmb.SelectedIndex + 1;
                updating = false;
                GobalData.MainForm.programSaved = false;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderSpeedChanged >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }
        #endregion
        /// <summary>
        /// Resets the time labels, asks the screen for the length (asking once more if it is 0),
        /// shows it as h:mm:ss, e.g. 3725 seconds as 1:02:05, and starts a new poll timer at the
        /// default 100 ms interval.
        /// </summary>
        private void OnQueryProgress()
        {
            GobalData.MainForm.MiddleView.nowTimeLabel.Text = "0:00:00";
            GobalData.MainForm.MiddleView.totalTimeLabel.Text = "0:00:00";
            displayScreen = this.screenInfo.DisplayKey;
            int totalTime = LedScreen.GetVideoLen(displayScreen);

            if (totalTime == 0)
            {

                totalTime = LedScreen.GetVideoLen(displayScreen);
            }
            TimeSpan ts = new TimeSpan(0, 0, totalTime);

            GobalData.MainForm.MiddleView.totalTimeLabel.Text = ts.Hours + ":" +
                string.Format("{0:00}", ts.Minutes) + ":" + String.Format("{0:00}", ts.Seconds);

            // Callers stop and detach the previous timer before this, since a new one is made
            // every time.
            queryProgressTimer = new System.Windows.Forms.Timer();
            queryProgressTimer.Tick += new System.EventHandler(OnQueryRate);
            queryProgressTimer.Start();
        }

        /// <summary>
        /// Fills the effects list with translated names in dictionary order; handlers turn the
        /// selected name back into an index with OnDisplayEffectNameGetEffectIndex, so the key is
        /// not kept.
        /// </summary>
        private void InitBroderDisplayEffects()
        {
            try
            {
                updating = true;
                this.borderEffectsCmb.Items.Clear();
                int index = 0;
                string effectName = "";
                foreach (KeyValuePair<int, string> kvp in GobalData.BorderDisplayEffects)
                {
                    index = kvp.Key;
                    effectName = GobalData.allcatalog.GetString(kvp.Value);
                    this.borderEffectsCmb.Items.Add(effectName);
                }
                updating = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitBroderDisplayEffects >> ERROR>{0:s}", ex.Message);
            }
        }

        private void InitBroderSpeed()
        {
            this.borderSpeedCmb.Items.Clear();
            for (int i = 1; i <= 8; i++)
            {
                this.borderSpeedCmb.Items.Add(i);
            }

            this.styleSizeCmb.Items.Clear();
            for (int i = 1; i <= 8; i++)
            {
                this.styleSizeCmb.Items.Add(i);
            }
        }


        /// <summary>
        /// Names and images are added in pairs, so item i draws image i; this needs BroderImages to
        /// hold at least as many images as BroderStrs has names.
        /// </summary>
        private void InitBorderStyle()
        {
            try
            {
                borderStyleCmb.Items.Clear();
                imageList.Images.Clear();
                for (int i = 0; i < GobalData.MainForm.LeftView.treePanelView.BroderStrs.Count; i++)
                {
                    borderStyleCmb.Items.Add(GobalData.MainForm.LeftView.treePanelView.BroderStrs[i]);
                    imageList.Images.Add(GobalData.BroderImages[i]);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitBorderStyle >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Shows a translated help message for videos that preview but do not play, pointing to
        /// forced transcoding.
        /// </summary>
        private void OnScreenBlackLink(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                MessageBox.Show(this, GobalData.allcatalog.GetString("If it can be previewed on PC, but cannot be played on screen, it maybe the problem of video format.") + "\r\n\r\n" +
                    GobalData.allcatalog.GetString("Solution: Try to transcode video, Advanced >> Check Force Video transcoding") + "\r\n\r\n" +
                    GobalData.allcatalog.GetString("If it cannot be solved, please contact with our sales person, they will help you to handle it.")
                    , GobalData.allcatalog.GetString("Black screen, without playing video"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {

                logger.ErrorFormat("OnScreenBlackLink >> ERROR>{0:s}", ex.Message);

            }

        }

        #region 消息回调
        /// <summary>
        /// LParam of both messages points to an ANSI string with the clip identifier; all other
        /// messages go to the base handler.
        /// </summary>
        protected override void DefWndProc(ref System.Windows.Forms.Message m)
        {
            switch (m.Msg)
            {
                case WM_NOTICE:
                    string csguid = Marshal.PtrToStringAnsi(m.LParam);
                    this.OnSelectedChange(csguid);
                    break;

                case WM_NOTICE_DOUBLE:
                    string csguid1 = Marshal.PtrToStringAnsi(m.LParam);
                    this.OnListBoxDoubleClick(csguid1);

                    break;

                default:
                    base.DefWndProc(ref m);
                    break;
            }
        }
        #endregion

        #region 播放控制
        /// <summary>
        /// Stops playback on the main screen handle; errors go to the console, not to the log.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                LedScreen.StopPlay(GobalData.ScreenHandle);
            }
            catch (Exception ex)
            {

                Console.Write(ex.Message);
            }

        }
        #endregion

        /// <summary>
        /// Releases the component container that holds the tooltip and the image list.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 窗体设计器生成的代码
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VideoView1));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox_video_attr = new System.Windows.Forms.GroupBox();
            this.listPreviewPictureBox = new System.Windows.Forms.PictureBox();
            this.picPreviewPictureBox = new System.Windows.Forms.PictureBox();
            this.toolStrip_video = new System.Windows.Forms.ToolStrip();
            this.toolStpBtnOpen = new System.Windows.Forms.ToolStripButton();
            this.webcastToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStpBtnUp = new System.Windows.Forms.ToolStripButton();
            this.toolStpBtnDown = new System.Windows.Forms.ToolStripButton();
            this.toolStpBtnDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStpBtnSettings = new System.Windows.Forms.ToolStripButton();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.videoPanel = new System.Windows.Forms.Panel();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.videoTable = new System.Windows.Forms.DataGridView();
            this.csguid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.screenBlackLinkLabel = new System.Windows.Forms.LinkLabel();
            this.groupBox_Video_DisplayEffects = new System.Windows.Forms.GroupBox();
            this.skinPictureBox1 = new CCWin.SkinControl.SkinPictureBox();
            this.volumeLabel = new System.Windows.Forms.Label();
            this.volumeTrackBar = new CCWin.SkinControl.SkinTrackBar();
            this.groupBoxLocation = new System.Windows.Forms.GroupBox();
            this.numUpDownH = new System.Windows.Forms.NumericUpDown();
            this.numUpDownY = new System.Windows.Forms.NumericUpDown();
            this.numUpDownW = new System.Windows.Forms.NumericUpDown();
            this.numUpDownX = new System.Windows.Forms.NumericUpDown();
            this.labelH = new System.Windows.Forms.Label();
            this.txtBoxName = new System.Windows.Forms.TextBox();
            this.labelW = new System.Windows.Forms.Label();
            this.labelY = new System.Windows.Forms.Label();
            this.labelX = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.progressDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.csguidDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fileNameDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.borderStyleCmb = new System.Windows.Forms.ComboBox();
            this.borderGroupBox = new System.Windows.Forms.GroupBox();
            this.borderSpeedCmb = new CCWin.SkinControl.SkinComboBox();
            this.borderEffectsCmb = new CCWin.SkinControl.SkinComboBox();
            this.styleSizeCmb = new CCWin.SkinControl.SkinComboBox();
            this.borderCheckBox = new System.Windows.Forms.CheckBox();
            this.shareProgramLabel = new System.Windows.Forms.Label();
            this.dataGridViewProgressColumn1 = new System.Windows.Forms.DataGridViewProgressColumn();
            this.dataGridViewProgressColumn2 = new System.Windows.Forms.DataGridViewProgressColumn();
            this.dataGridViewProgressColumn3 = new System.Windows.Forms.DataGridViewProgressColumn();
            this.groupBox_video_attr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listPreviewPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPreviewPictureBox)).BeginInit();
            this.toolStrip_video.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.videoTable)).BeginInit();
            this.groupBox_Video_DisplayEffects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.volumeTrackBar)).BeginInit();
            this.groupBoxLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).BeginInit();
            this.borderGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_video_attr
            // 
            this.groupBox_video_attr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox_video_attr.Controls.Add(this.listPreviewPictureBox);
            this.groupBox_video_attr.Controls.Add(this.picPreviewPictureBox);
            this.groupBox_video_attr.Controls.Add(this.toolStrip_video);
            this.groupBox_video_attr.Controls.Add(this.tabControl);
            this.groupBox_video_attr.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox_video_attr.Location = new System.Drawing.Point(125, -3);
            this.groupBox_video_attr.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox_video_attr.Name = "groupBox_video_attr";
            this.groupBox_video_attr.Padding = new System.Windows.Forms.Padding(5, 0, 5, 7);
            this.groupBox_video_attr.Size = new System.Drawing.Size(410, 168);
            this.groupBox_video_attr.TabIndex = 10;
            this.groupBox_video_attr.TabStop = false;
            // 
            // listPreviewPictureBox
            // 
            this.listPreviewPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("listPreviewPictureBox.Image")));
            this.listPreviewPictureBox.Location = new System.Drawing.Point(384, 20);
            this.listPreviewPictureBox.Name = "listPreviewPictureBox";
            this.listPreviewPictureBox.Size = new System.Drawing.Size(18, 14);
            this.listPreviewPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.listPreviewPictureBox.TabIndex = 32;
            this.listPreviewPictureBox.TabStop = false;
            this.listPreviewPictureBox.Click += new System.EventHandler(this.OnListPreviewCheckChange);
            // 
            // picPreviewPictureBox
            // 
            this.picPreviewPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("picPreviewPictureBox.Image")));
            this.picPreviewPictureBox.Location = new System.Drawing.Point(384, 20);
            this.picPreviewPictureBox.Name = "picPreviewPictureBox";
            this.picPreviewPictureBox.Size = new System.Drawing.Size(18, 14);
            this.picPreviewPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picPreviewPictureBox.TabIndex = 11;
            this.picPreviewPictureBox.TabStop = false;
            this.picPreviewPictureBox.Click += new System.EventHandler(this.OnListOrPicListCheckChange);
            // 
            // toolStrip_video
            // 
            this.toolStrip_video.AutoSize = false;
            this.toolStrip_video.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip_video.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip_video.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip_video.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStpBtnOpen,
            this.webcastToolStripButton,
            this.toolStripSeparator27,
            this.toolStpBtnUp,
            this.toolStpBtnDown,
            this.toolStpBtnDelete,
            this.toolStpBtnSettings});
            this.toolStrip_video.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip_video.Location = new System.Drawing.Point(4, 12);
            this.toolStrip_video.Name = "toolStrip_video";
            this.toolStrip_video.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip_video.Size = new System.Drawing.Size(184, 23);
            this.toolStrip_video.TabIndex = 7;
            this.toolStrip_video.Text = "toolStrip1";
            // 
            // toolStpBtnOpen
            // 
            this.toolStpBtnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStpBtnOpen.Image = ((System.Drawing.Image)(resources.GetObject("toolStpBtnOpen.Image")));
            this.toolStpBtnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStpBtnOpen.Name = "toolStpBtnOpen";
            this.toolStpBtnOpen.Size = new System.Drawing.Size(24, 24);
            this.toolStpBtnOpen.Text = "Open";
            this.toolStpBtnOpen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStpBtnOpen.Click += new System.EventHandler(this.OnOpenClick);
            // 
            // webcastToolStripButton
            // 
            this.webcastToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.webcastToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("webcastToolStripButton.Image")));
            this.webcastToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.webcastToolStripButton.Name = "webcastToolStripButton";
            this.webcastToolStripButton.Size = new System.Drawing.Size(24, 24);
            this.webcastToolStripButton.Text = "Webcast";
            this.webcastToolStripButton.Click += new System.EventHandler(this.OnAddWebcast);
            // 
            // toolStripSeparator27
            // 
            this.toolStripSeparator27.Name = "toolStripSeparator27";
            this.toolStripSeparator27.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStpBtnUp
            // 
            this.toolStpBtnUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStpBtnUp.Image = ((System.Drawing.Image)(resources.GetObject("toolStpBtnUp.Image")));
            this.toolStpBtnUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStpBtnUp.Name = "toolStpBtnUp";
            this.toolStpBtnUp.Size = new System.Drawing.Size(24, 24);
            this.toolStpBtnUp.Text = "Move up";
            this.toolStpBtnUp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStpBtnUp.Visible = false;
            this.toolStpBtnUp.Click += new System.EventHandler(this.OnBtnUpClick);
            // 
            // toolStpBtnDown
            // 
            this.toolStpBtnDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStpBtnDown.Image = ((System.Drawing.Image)(resources.GetObject("toolStpBtnDown.Image")));
            this.toolStpBtnDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStpBtnDown.Name = "toolStpBtnDown";
            this.toolStpBtnDown.Size = new System.Drawing.Size(24, 24);
            this.toolStpBtnDown.Text = "Move down";
            this.toolStpBtnDown.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStpBtnDown.Visible = false;
            this.toolStpBtnDown.Click += new System.EventHandler(this.OnBtnDown);
            // 
            // toolStpBtnDelete
            // 
            this.toolStpBtnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStpBtnDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolStpBtnDelete.Image")));
            this.toolStpBtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStpBtnDelete.Name = "toolStpBtnDelete";
            this.toolStpBtnDelete.Size = new System.Drawing.Size(24, 24);
            this.toolStpBtnDelete.Text = "Delete";
            this.toolStpBtnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStpBtnDelete.Click += new System.EventHandler(this.OnDeleteClick);
            // 
            // toolStpBtnSettings
            // 
            this.toolStpBtnSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStpBtnSettings.Image = ((System.Drawing.Image)(resources.GetObject("toolStpBtnSettings.Image")));
            this.toolStpBtnSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStpBtnSettings.Name = "toolStpBtnSettings";
            this.toolStpBtnSettings.Size = new System.Drawing.Size(24, 24);
            this.toolStpBtnSettings.Text = "Settings";
            this.toolStpBtnSettings.Visible = false;
            this.toolStpBtnSettings.Click += new System.EventHandler(this.OnSetting);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Location = new System.Drawing.Point(4, 12);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(406, 156);
            this.tabControl.TabIndex = 11;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.videoPanel);
            this.tabPage1.Location = new System.Drawing.Point(4, 28);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(398, 124);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // videoPanel
            // 
            this.videoPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.videoPanel.AutoScroll = true;            
            this.videoPanel.Location = new System.Drawing.Point(0, 0);
            this.videoPanel.Name = "videoPanel";
            this.videoPanel.Size = new System.Drawing.Size(398, 125);
            this.videoPanel.TabIndex = 10;            
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.videoTable);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(398, 127);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // videoTable
            // 
            this.videoTable.AllowUserToAddRows = false;
            this.videoTable.AllowUserToResizeRows = false;
            this.videoTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.videoTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.videoTable.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.videoTable.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.videoTable.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.videoTable.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.videoTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.videoTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.videoTable.ColumnHeadersVisible = false;
            this.videoTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.csguid,
            this.FileName});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.videoTable.DefaultCellStyle = dataGridViewCellStyle2;
            this.videoTable.GridColor = System.Drawing.SystemColors.Control;
            this.videoTable.Location = new System.Drawing.Point(-4, -2);
            this.videoTable.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.videoTable.MultiSelect = false;
            this.videoTable.Name = "videoTable";
            this.videoTable.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.ControlDark;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.videoTable.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.videoTable.RowHeadersVisible = false;
            this.videoTable.RowHeadersWidth = 200;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Blue;
            this.videoTable.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.videoTable.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.videoTable.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.videoTable.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.Blue;
            this.videoTable.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.videoTable.RowTemplate.Height = 23;
            this.videoTable.RowTemplate.ReadOnly = true;
            this.videoTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.videoTable.Size = new System.Drawing.Size(402, 104);
            this.videoTable.TabIndex = 9;
            this.videoTable.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnTableCellClick);
            // 
            // csguid
            // 
            this.csguid.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.csguid.DataPropertyName = "csguid";
            this.csguid.HeaderText = "csguid";
            this.csguid.Name = "csguid";
            this.csguid.ReadOnly = true;
            this.csguid.Visible = false;
            this.csguid.Width = 5;
            // 
            // FileName
            // 
            this.FileName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.FileName.DataPropertyName = "FileName";
            this.FileName.HeaderText = "FileName";
            this.FileName.MinimumWidth = 400;
            this.FileName.Name = "FileName";
            this.FileName.ReadOnly = true;
            this.FileName.Width = 400;
            // 
            // screenBlackLinkLabel
            // 
            this.screenBlackLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.screenBlackLinkLabel.Location = new System.Drawing.Point(23, 137);
            this.screenBlackLinkLabel.Name = "screenBlackLinkLabel";
            this.screenBlackLinkLabel.Size = new System.Drawing.Size(98, 20);
            this.screenBlackLinkLabel.TabIndex = 9;
            this.screenBlackLinkLabel.TabStop = true;
            this.screenBlackLinkLabel.Text = "What if there\'s a black screen?";
            this.screenBlackLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnScreenBlackLink);
            // 
            // groupBox_Video_DisplayEffects
            // 
            this.groupBox_Video_DisplayEffects.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox_Video_DisplayEffects.Controls.Add(this.skinPictureBox1);
            this.groupBox_Video_DisplayEffects.Controls.Add(this.volumeLabel);
            this.groupBox_Video_DisplayEffects.Controls.Add(this.screenBlackLinkLabel);
            this.groupBox_Video_DisplayEffects.Controls.Add(this.volumeTrackBar);
            this.groupBox_Video_DisplayEffects.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox_Video_DisplayEffects.Location = new System.Drawing.Point(538, -3);
            this.groupBox_Video_DisplayEffects.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox_Video_DisplayEffects.Name = "groupBox_Video_DisplayEffects";
            this.groupBox_Video_DisplayEffects.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox_Video_DisplayEffects.Size = new System.Drawing.Size(133, 168);
            this.groupBox_Video_DisplayEffects.TabIndex = 11;
            this.groupBox_Video_DisplayEffects.TabStop = false;
            // 
            // skinPictureBox1
            // 
            this.skinPictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.skinPictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("skinPictureBox1.Image")));
            this.skinPictureBox1.Location = new System.Drawing.Point(7, 68);
            this.skinPictureBox1.Name = "skinPictureBox1";
            this.skinPictureBox1.Size = new System.Drawing.Size(20, 17);
            this.skinPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.skinPictureBox1.TabIndex = 16;
            this.skinPictureBox1.TabStop = false;
            // 
            // volumeLabel
            // 
            this.volumeLabel.AutoSize = true;
            this.volumeLabel.Location = new System.Drawing.Point(97, 69);
            this.volumeLabel.Name = "volumeLabel";
            this.volumeLabel.Size = new System.Drawing.Size(33, 20);
            this.volumeLabel.TabIndex = 15;
            this.volumeLabel.Text = "100";
            // 
            // volumeTrackBar
            // 
            this.volumeTrackBar.AutoSize = false;
            this.volumeTrackBar.BackColor = System.Drawing.Color.Transparent;
            this.volumeTrackBar.Bar = ((System.Drawing.Image)(resources.GetObject("volumeTrackBar.Bar")));
            this.volumeTrackBar.BarStyle = CCWin.SkinControl.HSLTrackBarStyle.Style2;
            this.volumeTrackBar.Location = new System.Drawing.Point(28, 64);
            this.volumeTrackBar.Name = "volumeTrackBar";
            this.volumeTrackBar.Size = new System.Drawing.Size(67, 26);
            this.volumeTrackBar.TabIndex = 14;
            this.volumeTrackBar.Track = ((System.Drawing.Image)(resources.GetObject("volumeTrackBar.Track")));
            this.volumeTrackBar.Scroll += new System.EventHandler(this.OnVolumeChanged);
            // 
            // groupBoxLocation
            // 
            this.groupBoxLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxLocation.Controls.Add(this.numUpDownH);
            this.groupBoxLocation.Controls.Add(this.numUpDownY);
            this.groupBoxLocation.Controls.Add(this.numUpDownW);
            this.groupBoxLocation.Controls.Add(this.numUpDownX);
            this.groupBoxLocation.Controls.Add(this.labelH);
            this.groupBoxLocation.Controls.Add(this.txtBoxName);
            this.groupBoxLocation.Controls.Add(this.labelW);
            this.groupBoxLocation.Controls.Add(this.labelY);
            this.groupBoxLocation.Controls.Add(this.labelX);
            this.groupBoxLocation.Controls.Add(this.labelName);
            this.groupBoxLocation.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBoxLocation.Location = new System.Drawing.Point(0, -3);
            this.groupBoxLocation.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxLocation.Name = "groupBoxLocation";
            this.groupBoxLocation.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxLocation.Size = new System.Drawing.Size(123, 168);
            this.groupBoxLocation.TabIndex = 18;
            this.groupBoxLocation.TabStop = false;
            // 
            // numUpDownH
            // 
            this.numUpDownH.Location = new System.Drawing.Point(63, 140);
            this.numUpDownH.Name = "numUpDownH";
            this.numUpDownH.Size = new System.Drawing.Size(56, 25);
            this.numUpDownH.TabIndex = 2;
            this.numUpDownH.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
            // 
            // numUpDownY
            // 
            this.numUpDownY.Location = new System.Drawing.Point(63, 89);
            this.numUpDownY.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numUpDownY.Name = "numUpDownY";
            this.numUpDownY.Size = new System.Drawing.Size(56, 25);
            this.numUpDownY.TabIndex = 2;
            this.numUpDownY.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
            // 
            // numUpDownW
            // 
            this.numUpDownW.Location = new System.Drawing.Point(3, 140);
            this.numUpDownW.Name = "numUpDownW";
            this.numUpDownW.Size = new System.Drawing.Size(56, 25);
            this.numUpDownW.TabIndex = 2;
            this.numUpDownW.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
            // 
            // numUpDownX
            // 
            this.numUpDownX.Location = new System.Drawing.Point(3, 89);
            this.numUpDownX.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numUpDownX.Name = "numUpDownX";
            this.numUpDownX.Size = new System.Drawing.Size(56, 25);
            this.numUpDownX.TabIndex = 2;
            this.numUpDownX.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
            // 
            // labelH
            // 
            this.labelH.AutoSize = true;
            this.labelH.Location = new System.Drawing.Point(61, 122);
            this.labelH.Name = "labelH";
            this.labelH.Size = new System.Drawing.Size(55, 20);
            this.labelH.TabIndex = 0;
            this.labelH.Text = "Height";
            // 
            // txtBoxName
            // 
            this.txtBoxName.Location = new System.Drawing.Point(3, 37);
            this.txtBoxName.Name = "txtBoxName";
            this.txtBoxName.Size = new System.Drawing.Size(116, 25);
            this.txtBoxName.TabIndex = 1;
            this.txtBoxName.TextChanged += new System.EventHandler(this.OnNameTextChange);
            // 
            // labelW
            // 
            this.labelW.AutoSize = true;
            this.labelW.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelW.Location = new System.Drawing.Point(3, 122);
            this.labelW.Name = "labelW";
            this.labelW.Size = new System.Drawing.Size(50, 20);
            this.labelW.TabIndex = 0;
            this.labelW.Text = "Width";
            // 
            // labelY
            // 
            this.labelY.AutoSize = true;
            this.labelY.Location = new System.Drawing.Point(61, 71);
            this.labelY.Name = "labelY";
            this.labelY.Size = new System.Drawing.Size(17, 20);
            this.labelY.TabIndex = 0;
            this.labelY.Text = "Y";
            // 
            // labelX
            // 
            this.labelX.AutoSize = true;
            this.labelX.Location = new System.Drawing.Point(3, 71);
            this.labelX.Name = "labelX";
            this.labelX.Size = new System.Drawing.Size(18, 20);
            this.labelX.TabIndex = 0;
            this.labelX.Text = "X";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(3, 20);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(49, 20);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name";
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(64, 8);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // progressDataGridViewTextBoxColumn1
            // 
            this.progressDataGridViewTextBoxColumn1.DataPropertyName = "Progress";
            this.progressDataGridViewTextBoxColumn1.HeaderText = "Progress";
            this.progressDataGridViewTextBoxColumn1.Name = "progressDataGridViewTextBoxColumn1";
            this.progressDataGridViewTextBoxColumn1.Width = 91;
            // 
            // csguidDataGridViewTextBoxColumn1
            // 
            this.csguidDataGridViewTextBoxColumn1.DataPropertyName = "csguid";
            this.csguidDataGridViewTextBoxColumn1.HeaderText = "csguid";
            this.csguidDataGridViewTextBoxColumn1.Name = "csguidDataGridViewTextBoxColumn1";
            this.csguidDataGridViewTextBoxColumn1.Width = 78;
            // 
            // fileNameDataGridViewTextBoxColumn1
            // 
            this.fileNameDataGridViewTextBoxColumn1.DataPropertyName = "FileName";
            this.fileNameDataGridViewTextBoxColumn1.HeaderText = "FileName";
            this.fileNameDataGridViewTextBoxColumn1.Name = "fileNameDataGridViewTextBoxColumn1";
            this.fileNameDataGridViewTextBoxColumn1.Width = 97;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 122);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(98, 20);
            this.label3.TabIndex = 24;
            this.label3.Text = "Border speed";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 71);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(102, 20);
            this.label4.TabIndex = 18;
            this.label4.Text = "Border effects";
            // 
            // borderStyleCmb
            // 
            this.borderStyleCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.borderStyleCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.borderStyleCmb.FormattingEnabled = true;
            this.borderStyleCmb.Location = new System.Drawing.Point(6, 37);
            this.borderStyleCmb.Name = "borderStyleCmb";
            this.borderStyleCmb.Size = new System.Drawing.Size(99, 25);
            this.borderStyleCmb.TabIndex = 16;
            this.borderStyleCmb.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnBorderStyleDrawItem);
            this.borderStyleCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderStyleChanged);
            // 
            // borderGroupBox
            // 
            this.borderGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.borderGroupBox.Controls.Add(this.borderSpeedCmb);
            this.borderGroupBox.Controls.Add(this.borderEffectsCmb);
            this.borderGroupBox.Controls.Add(this.styleSizeCmb);
            this.borderGroupBox.Controls.Add(this.borderStyleCmb);
            this.borderGroupBox.Controls.Add(this.label3);
            this.borderGroupBox.Controls.Add(this.borderCheckBox);
            this.borderGroupBox.Controls.Add(this.label4);
            this.borderGroupBox.Location = new System.Drawing.Point(673, -3);
            this.borderGroupBox.Name = "borderGroupBox";
            this.borderGroupBox.Size = new System.Drawing.Size(151, 168);
            this.borderGroupBox.TabIndex = 26;
            this.borderGroupBox.TabStop = false;
            // 
            // borderSpeedCmb
            // 
            this.borderSpeedCmb.BaseColor = System.Drawing.SystemColors.Control;
            this.borderSpeedCmb.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.borderSpeedCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.borderSpeedCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.borderSpeedCmb.FormattingEnabled = true;
            this.borderSpeedCmb.Location = new System.Drawing.Point(6, 139);
            this.borderSpeedCmb.Name = "borderSpeedCmb";
            this.borderSpeedCmb.Size = new System.Drawing.Size(139, 25);
            this.borderSpeedCmb.TabIndex = 73;
            this.borderSpeedCmb.WaterText = "";
            this.borderSpeedCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderSpeedChanged);
            // 
            // borderEffectsCmb
            // 
            this.borderEffectsCmb.BaseColor = System.Drawing.SystemColors.Control;
            this.borderEffectsCmb.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.borderEffectsCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.borderEffectsCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.borderEffectsCmb.FormattingEnabled = true;
            this.borderEffectsCmb.Location = new System.Drawing.Point(6, 89);
            this.borderEffectsCmb.Name = "borderEffectsCmb";
            this.borderEffectsCmb.Size = new System.Drawing.Size(139, 25);
            this.borderEffectsCmb.TabIndex = 72;
            this.borderEffectsCmb.WaterText = "";
            this.borderEffectsCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderEffectsChanged);
            // 
            // styleSizeCmb
            // 
            this.styleSizeCmb.BaseColor = System.Drawing.SystemColors.Control;
            this.styleSizeCmb.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.styleSizeCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.styleSizeCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.styleSizeCmb.FormattingEnabled = true;
            this.styleSizeCmb.Location = new System.Drawing.Point(109, 37);
            this.styleSizeCmb.Name = "styleSizeCmb";
            this.styleSizeCmb.Size = new System.Drawing.Size(36, 25);
            this.styleSizeCmb.TabIndex = 71;
            this.styleSizeCmb.WaterText = "";
            this.styleSizeCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderStyleSizeChanged);
            // 
            // borderCheckBox
            // 
            this.borderCheckBox.AutoSize = true;
            this.borderCheckBox.Location = new System.Drawing.Point(6, 20);
            this.borderCheckBox.Name = "borderCheckBox";
            this.borderCheckBox.Size = new System.Drawing.Size(134, 24);
            this.borderCheckBox.TabIndex = 1;
            this.borderCheckBox.Text = "Colorful border";
            this.borderCheckBox.UseVisualStyleBackColor = true;
            this.borderCheckBox.CheckedChanged += new System.EventHandler(this.OnBorderChecked);
            // 
            // shareProgramLabel
            // 
            this.shareProgramLabel.AutoSize = true;
            this.shareProgramLabel.Location = new System.Drawing.Point(0, -3);
            this.shareProgramLabel.Name = "shareProgramLabel";
            this.shareProgramLabel.Size = new System.Drawing.Size(0, 20);
            this.shareProgramLabel.TabIndex = 27;
            this.shareProgramLabel.Visible = false;
            // 
            // dataGridViewProgressColumn1
            // 
            this.dataGridViewProgressColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewProgressColumn1.HeaderText = "Progress";
            this.dataGridViewProgressColumn1.Name = "dataGridViewProgressColumn1";
            this.dataGridViewProgressColumn1.ProgressColor = System.Drawing.Color.Green;
            this.dataGridViewProgressColumn1.ReadOnly = true;
            // 
            // dataGridViewProgressColumn2
            // 
            this.dataGridViewProgressColumn2.HeaderText = "progress";
            this.dataGridViewProgressColumn2.Name = "dataGridViewProgressColumn2";
            this.dataGridViewProgressColumn2.ProgressColor = System.Drawing.Color.LightBlue;
            this.dataGridViewProgressColumn2.ReadOnly = true;
            this.dataGridViewProgressColumn2.Width = 10;
            // 
            // dataGridViewProgressColumn3
            // 
            this.dataGridViewProgressColumn3.HeaderText = "progress";
            this.dataGridViewProgressColumn3.Name = "dataGridViewProgressColumn3";
            this.dataGridViewProgressColumn3.ProgressColor = System.Drawing.Color.LightBlue;
            this.dataGridViewProgressColumn3.ReadOnly = true;
            this.dataGridViewProgressColumn3.Width = 10;
            // 
            // VideoView1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.shareProgramLabel);
            this.Controls.Add(this.borderGroupBox);
            this.Controls.Add(this.groupBoxLocation);
            this.Controls.Add(this.groupBox_Video_DisplayEffects);
            this.Controls.Add(this.groupBox_video_attr);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "VideoView1";
            this.Size = new System.Drawing.Size(838, 165);
            this.Load += new System.EventHandler(this.OnLoad);
            this.groupBox_video_attr.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listPreviewPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPreviewPictureBox)).EndInit();
            this.toolStrip_video.ResumeLayout(false);
            this.toolStrip_video.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.videoTable)).EndInit();
            this.groupBox_Video_DisplayEffects.ResumeLayout(false);
            this.groupBox_Video_DisplayEffects.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.volumeTrackBar)).EndInit();
            this.groupBoxLocation.ResumeLayout(false);
            this.groupBoxLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).EndInit();
            this.borderGroupBox.ResumeLayout(false);
            this.borderGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private GroupBox groupBox_video_attr;
        private ToolStrip toolStrip_video;

        private GroupBox groupBox_Video_DisplayEffects;

        private System.Windows.Forms.DataGridViewProgressColumn dataGridViewProgressColumn1;
        private DataGridViewProgressColumn dataGridViewProgressColumn2;
        private DataGridViewProgressColumn dataGridViewProgressColumn3;
        private ToolStripButton toolStpBtnOpen;
        private ToolStripSeparator toolStripSeparator27;
        private ToolStripButton toolStpBtnUp;
        private ToolStripButton toolStpBtnDown;
        private ToolStripButton toolStpBtnDelete;
        private ToolStripButton toolStpBtnSettings;
        private GroupBox groupBoxLocation;
        private NumericUpDown numUpDownY;
        private NumericUpDown numUpDownX;
        private Label labelH;
        private TextBox txtBoxName;
        private Label labelW;
        private Label labelY;
        private Label labelX;
        private Label labelName;      
        /// <summary>
        /// Width and height boxes are internal, so other views can reach them; Config bounds them
        /// by the screen size.
        /// </summary>
        internal NumericUpDown numUpDownH;
        internal NumericUpDown numUpDownW;
        private ToolStripButton webcastToolStripButton;

        private ToolTip toolTip1;
        private ImageList imageList;
        private LinkLabel screenBlackLinkLabel;
        private DataGridViewTextBoxColumn progressDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn csguidDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn fileNameDataGridViewTextBoxColumn1;
        private ComboBox borderStyleCmb;
        private Label label4;
        private Label label3;

        /// <summary>
        /// Internal tile panel whose controls stay in the same order as the clip list.
        /// </summary>
        internal System.Windows.Forms.Panel videoPanel;
        private Label volumeLabel;

        private GroupBox borderGroupBox;
        private CheckBox borderCheckBox;
        private CCWin.SkinControl.SkinPictureBox skinPictureBox1;
        private Label shareProgramLabel;
        private CCWin.SkinControl.SkinTrackBar volumeTrackBar;
        /// <summary>
        /// Border size, effect and speed lists; their indexes map to stored values as the border
        /// handlers describe.
        /// </summary>
        CCWin.SkinControl.SkinComboBox styleSizeCmb;
        CCWin.SkinControl.SkinComboBox borderEffectsCmb;
        CCWin.SkinControl.SkinComboBox borderSpeedCmb;
        private TabControl tabControl;
        private TabPage tabPage1;
        private TabPage tabPage2;
        /// <summary>
        /// List view of the clips, bound to DTO rows with a hidden identifier column and a file
        /// name column.
        /// </summary>
        private DataGridView videoTable;
        private PictureBox picPreviewPictureBox;
        PictureBox listPreviewPictureBox;
        private DataGridViewTextBoxColumn csguid;
        private DataGridViewTextBoxColumn FileName;
        #endregion
    }
}
