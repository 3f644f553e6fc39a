/*
 * Edits one video window of an LED program. Config binds a VideoNode and its ScreenNode, reads
 * codec and size limits from the device list XML, and fills the position, volume, transcoding and
 * border controls. Files or webcasts added from the toolbar go into three lists kept in the same
 * index order: videoType.video_unit, videoNode.Children and the thumbnail boxes in videoPanel;
 * each addition is mirrored into the grid and the LedScreen preview. OnCheckProgress decides
 * whether a unit needs converting and queues it on GobalData.Poem, whose worker reports back
 * through UpdateUI. The updating and isConfig flags silence change handlers while code sets
 * controls itself, and a WinForms timer polls the preview for play position.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Alrerel.DynamicallyPre;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowYQ.Model;
using LedshowYQ.UtilsView;
using LedshowYQ.Utils;
using LedshowYQ.BrireLix;
using log4net;
using LedshowYQ.Properties;
using Ledshow.Controller;

namespace LedshowYQ.PopView
{
    public partial class VideoView1Old : UserControl
    {
        #region 参数定与引用义

        /// <summary>
        /// WM_NOTICE is 1024 + 94 = 1118 and WM_NOTICE_DOUBLE is 1119. The value 1024 is the
        /// Windows WM_USER base for private window messages. OnAddDisplayControl gives both ids and
        /// this control's handle to every thumbnail box it creates. DefWndProc maps them back to a
        /// single click or a double click on the box whose identifier arrives in LParam.
        /// </summary>
        public const int
                USER_INFO = 1024,
                WM_NOTICE = USER_INFO + 94;
        private const int WM_NOTICE_DOUBLE = WM_NOTICE + 1;
        /// <summary>
        /// Static, so it holds the handle of whichever instance ran OnLoad last. OnCheckProgress
        /// puts it into slot 5 of the argument array it queues for conversion.
        /// </summary>
        public static IntPtr g_FormHand;
        public UtilsView.TreePanelView treePanelView;
        private ScreenNode screenInfo;
        private ProgramInfoNode programNode;
        /// <summary>
        /// The bound video window. Its Obj is the same object that videoType points to. Its
        /// Children get a VideoUnitNode at the same index whenever a unit is added to, removed from
        /// or swapped in videoType.video_unit.
        /// </summary>
        private VideoNode videoNode;
        private VideoType videoType;
        private System.Xml.XmlElement curDeviceElement;
        /// <summary>
        /// updating is raised while code assigns control values, so the change handlers return at
        /// once. isConfig is raised while a unit is being loaded or selected. During that time
        /// OnTranscodingCheckChange and OnPriorityCheckChange ignore events, and OnCheckProgress
        /// keeps the stored play_time and does not call AddRepeatFile.
        /// </summary>
        private bool updating, isConfig;
        /// <summary>
        /// Dialog filter suffix read from the device's video info element in Config. OnOpenClick
        /// appends it to the translated "Video file" label.
        /// </summary>
        private string filter;
        /// <summary>
        /// Device limits parsed from element text in Config. They are only passed on to
        /// VideoConvertUtils.OnCheckVideoAdaptLedCard when a local file is added.
        /// </summary>
        private int videoMaxW,
                        videoMaxH,
                        videoCheckStep;
        /// <summary>
        /// Codec strings from the device's code info element, empty when the attribute is absent.
        /// Like the limits above, they are forwarded to the adapt check in OnOpenClick.
        /// </summary>
        private string noSupportAuidoCode,
                            noSupportVedioCode,
                            specialVedioCode,
                            specialVedioFilter;
        /// <summary>
        /// Child nodes of the device's supported code rules, handed to the adapt check together
        /// with the limits.
        /// </summary>
        private System.Xml.XmlNodeList supportVideoCodeElement;
        /// <summary>
        /// Polls the preview's play position. OnQueryProgress creates a new instance on each call.
        /// The callers in this class first stop the old timer and unhook OnQueryRate, so that only
        /// one poller keeps ticking.
        /// </summary>
        internal System.Windows.Forms.Timer queryProgressTimer;
        /// <summary>
        /// Cleared by OnMouseDown while the progress bar is being dragged, so OnQueryRate stops
        /// moving the bar under the pointer. OnMouseUp and OnChangePlayProgress set it again.
        /// </summary>
        private bool isChangeProgress;
        /// <summary>
        /// Preview display key captured by OnQueryProgress and read by OnQueryRate on every tick.
        /// </summary>
        private uint displayScreen;
        private static readonly ILog logger = LogManager.GetLogger(typeof(VideoView1Old));
        /// <summary>
        /// The program's border node whose association_panel equals this video window's
        /// unique_identifier, found in Config. It stays null when the program has no such node.
        /// </summary>
        private BroderNode broderNode;
        /// <summary>
        /// The border unit that the style, size, effect and speed handlers write into. Config sets
        /// it to the first unit of broderNode or to a new default unit, so those handlers rely on
        /// Config having run first.
        /// </summary>
        private BroderUnitType selectBroderUnit;
        /// <summary>
        /// Thumbnail last picked through OnSelectedChange or OnListBoxDoubleClick.
        /// </summary>
        private PreviewVideoTableUserControl selectedTableUser;
        /// <summary>
        /// Holds the designer property values so Localizer.Revert can restore them before each
        /// Localize pass.
        /// </summary>
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();
        /// <summary>
        /// Index of the chosen unit. The same index is used in video_unit, videoNode.Children,
        /// videoPanel.Controls and the grid rows. The value -1 means nothing is selected;
        /// OnDeleteClick lowers it when rows disappear.
        /// </summary>
        public int selectRowIdx = -1;
        /// <summary>
        /// Toggled by UpdateUI while conversion progress arrives for a unit.
        /// </summary>
        private bool isSetfocus = false;
        #endregion

        /// <summary>
        /// Builds the controls, localizes them, fills the border lists and decides whether the
        /// black-screen help link is shown. Data binding is left to Config.
        /// </summary>
        public VideoView1Old(UtilsView.TreePanelView treePanelView)
        {
            InitializeComponent();
            // The first localization runs under English, the second under the configured language
            // with underscores turned into hyphens, so "zh_CN" becomes the culture name "zh-CN".
            // Each pass reverts to the stored designer values before translating.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            this.treePanelView = treePanelView;
            // updating stays raised after construction. Config runs with it raised and lowers it
            // at its end, so filling and preselecting the combos raises no edits.
            updating = true;
            // The border style, speed and size lists must be filled before Config selects entries
            // in them by index.
            InitBorderStyle();
            InitBroderSpeed();
            // The picture icon shows first. Clicking it switches to the grid tab, and the list
            // icon in the same spot switches back to thumbnails.
            picPreviewPictureBox.Visible = true;
            listPreviewPictureBox.Visible = false;
            updating = true;
            isChangeProgress = true;
            // The black-screen help link is visible only when GobalData.LoadPCPrefix is exactly
            // "BX".
            if (GobalData.LoadPCPrefix.Equals("BX"))
            {
                screenBlackLinkLabel.Visible = true;
            }
            else
            {
                screenBlackLinkLabel.Visible = false;
            }
        }

        /// <summary>
        /// Binds the control to one video window. Order matters. The numeric maxima come from the
        /// screen size before any Value is assigned, because NumericUpDown throws when Value lies
        /// outside Minimum..Maximum. Device limits are loaded before the panel and grid are
        /// rebuilt, and the border section runs last. Any exception is logged and the rest of the
        /// setup is skipped.
        /// </summary>
        public void Config(VideoNode node, ScreenNode screenInfo)
        {
            try
            {
                updating = true;
                logger.Info("config: " + GobalData.CurrentLanguage);
                try
                {
                    // Re-localizes with the current language each time a node is bound. A failure
                    // here is only logged, and setup goes on.
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                    GNU.Gettext.WinForms.Localizer.Revert(this, store);
                    GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
                }
                logger.Info("config 1: " + GobalData.CurrentLanguage);
                // Raised for the whole bind. OnLoadTable and OnCheckProgress below then keep
                // stored play times and skip duplicate reports.
                isConfig = true;
                this.videoNode = node;
                videoType = node.Obj;
                this.screenInfo = screenInfo;
                this.programNode = (ProgramInfoNode)node.Parent;
                // Only the second protocol generation shows the border group and enables the
                // webcast button. The certificate check can still turn webcasts off.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    borderGroupBox.Visible = true;
                    webcastToolStripButton.Enabled = true;
                    if (GobalData.AppSoftConfigInfo.MaterialCertificate)
                    {
                        //如果素材有证书，那么，网络视频不能发送。
                        webcastToolStripButton.Enabled = false;
                    }
                    // Both branches disable the two ratio buttons on the middle view. They differ
                    // only in whether rotation is enabled.
                    GobalData.MainForm.MiddleView.videoWRatioBtn.Enabled = false;
                    GobalData.MainForm.MiddleView.videoORatioBtn.Enabled = false;
                    GobalData.MainForm.MiddleView.videoRotatingBtn.Enabled = true;
                }
                else
                {
                    borderGroupBox.Visible = false;
                    webcastToolStripButton.Enabled = false;
                    GobalData.MainForm.MiddleView.videoWRatioBtn.Enabled = false;
                    GobalData.MainForm.MiddleView.videoORatioBtn.Enabled = false;
                    GobalData.MainForm.MiddleView.videoRotatingBtn.Enabled = false;

                }
                // Switches the middle view from picture controls to video controls and passes this
                // instance to it.
                GobalData.MainForm.MiddleView.OnIsShowPictrue(false);
                GobalData.MainForm.MiddleView.OnIsShowVideo(true, this);
                // A shared program is locked. The label shows the translated notice and the whole
                // control is disabled while program_share is set.
                this.shareProgramLabel.Text = programNode.Obj.program_share ?
                                                    GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing")
                                                    : "";
                this.Enabled = !programNode.Obj.program_share;

                // Starts with the first unit selected. The code below reads Children[0] and
                // videoPanel.Controls[0] when units exist.
                this.selectRowIdx = 0;
                updating = true;
                InitBroderDisplayEffects();
                {
                    // Position boxes are capped at the screen width and height. The per-axis sum
                    // is checked separately in OnLocationSizeChanged.
                    this.numUpDownX.Maximum = (decimal)this.screenInfo.Obj.w;
                    this.numUpDownY.Maximum = (decimal)this.screenInfo.Obj.h;
                    this.numUpDownW.Maximum = (decimal)this.screenInfo.Obj.w;
                    this.numUpDownH.Maximum = (decimal)this.screenInfo.Obj.h;
                    // An empty backup string counts as communication priority. Otherwise the
                    // string must contain "CommPriority", which is what OnPriorityCheckChange
                    // writes.
                    commFirstRadioButton.Checked = String.IsNullOrEmpty(this.videoType.backup) || this.videoType.backup.Contains("CommPriority");
                    displayFirstRadioButton.Checked = !commFirstRadioButton.Checked; ;
                    // Clone mode 2 means unique_identifier has the form "<source id>+...". The
                    // part before the first '+' names a video window in the same program, and that
                    // window's volume mode, path, rotation, transparency, type and unit list are
                    // copied in. For example, "abc+2" copies from the window whose identifier is
                    // "abc". With no match, nothing is copied.
                    if (this.videoNode.Obj.clone_mode == 2)
                    {
                        String[] args = this.videoNode.Obj.unique_identifier.Split('+');
                        for (int i = 0; i < this.programNode.Children.Count; ++i)
                        {
                            if (this.programNode.Children[i] is VideoNode)
                            {
                                VideoNode sourceNode = (VideoNode)this.programNode.Children[i];
                                if (sourceNode.Obj.unique_identifier.Equals(args[0]))
                                {
                                    this.videoNode.Obj.volume_mode = sourceNode.Obj.volume_mode;
                                    this.videoNode.Obj.path = sourceNode.Obj.path;
                                    this.videoNode.Obj.rotation_mode = sourceNode.Obj.rotation_mode;
                                    this.videoNode.Obj.transparency = sourceNode.Obj.transparency;
                                    this.videoNode.Obj.video_type = sourceNode.Obj.video_type;
                                    this.videoNode.Obj.video_unit = sourceNode.Obj.video_unit;
                                    break;
                                }
                            }
                        }
                    }

                    int index = -1;
                    int deviceIdx = -1;
                    // Finds the device entry for this screen's device_type in the device list XML.
                    // The two index values are filled by reference but are not used here.
                    this.curDeviceElement = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, this.screenInfo.Obj.device_type, ref index, ref deviceIdx);
                    System.Xml.XmlElement videoElement = (System.Xml.XmlElement)this.curDeviceElement.SelectSingleNode(ProgramInfoXmlString.YB_Soft_video_infos);
                    this.filter = GobalData.GetXMLAttributeValue(videoElement, ProgramInfoXmlString.YB_Soft_video_infos_filter, "");


                    System.Xml.XmlElement codeElement = (System.Xml.XmlElement)this.curDeviceElement.SelectSingleNode(ProgramInfoXmlString.Code_infos);
                    this.noSupportAuidoCode = GobalData.GetXMLAttributeValue(codeElement, ProgramInfoXmlString.NoSupportAuidoCode, "");
                    this.noSupportVedioCode = GobalData.GetXMLAttributeValue(codeElement, ProgramInfoXmlString.NoSupportVedioCode, "");
                    this.specialVedioCode = GobalData.GetXMLAttributeValue(codeElement, ProgramInfoXmlString.SpecialVedioCode, "");
                    this.specialVedioFilter = GobalData.GetXMLAttributeValue(codeElement, ProgramInfoXmlString.SpecialVedioFilter, "");

                    // Maximum video width, height and check step are read as integers from element
                    // text.
                    this.videoMaxW = Convert.ToInt32(this.curDeviceElement.SelectSingleNode(ProgramInfoXmlString.YB_Soft_Max_Video_width).InnerText);
                    this.videoMaxH = Convert.ToInt32(this.curDeviceElement.SelectSingleNode(ProgramInfoXmlString.YB_Soft_Max_Video_height).InnerText);
                    this.videoCheckStep = Convert.ToInt32(this.curDeviceElement.SelectSingleNode(ProgramInfoXmlString.YB_Soft_Video_Check_Step).InnerText);
                    this.supportVideoCodeElement = this.curDeviceElement.SelectSingleNode(ProgramInfoXmlString.YB_Soft_Support_video_code_rules).ChildNodes;
                    txtBoxName.Text = this.videoType.name;

                    // A window that no longer fits is reset on that axis. With screen width 128, x
                    // 100 and w 64, the sum 164 exceeds 128, so x becomes 0 and w becomes 128. The
                    // same rule applies to y and h against the height.
                    if ((this.videoType.x + this.videoType.w) > screenInfo.Obj.w)
                    {
                        this.videoType.x = 0;
                        this.videoType.w = screenInfo.Obj.w;
                    }
                    if ((this.videoType.y + this.videoType.h) > this.screenInfo.Obj.h)
                    {
                        this.videoType.y = 0;
                        this.videoType.h = this.screenInfo.Obj.h;
                    }
                    // Assigning Value raises ValueChanged. Keeping updating raised stops
                    // OnLocationSizeChanged from reading the boxes while only some of them hold
                    // the new values.
                    updating = true;
                    numUpDownX.Value = this.videoType.x;
                    numUpDownY.Value = this.videoType.y;
                    updating = true;
                    numUpDownW.Value = this.videoType.w;
                    numUpDownH.Value = this.videoType.h;

                    // OnLoadTable only appends boxes, so clearing first keeps box order equal to
                    // unit order.
                    videoPanel.Controls.Clear();

                    // With isCheckProcess true, every unit is checked and queued when needed.
                    // isConfig is still raised, so stored play times survive.
                    OnLoadTable(false, true, 2);
                    // Both mute buttons are visible only when volume_mode is 1.
                    GobalData.MainForm.MiddleView.videoMuteBtn.Visible = this.videoType.volume_mode == 1;
                    GobalData.MainForm.MiddleView.videoUnMuteBtn.Visible = this.videoType.volume_mode == 1;
                    transcodingCheckBox.Checked = false;

                    // Cloned windows skip this block and leave the track bar and transcoding box
                    // as they were.
                    if (this.videoNode.Obj.clone_mode != 2)
                    {
                        if (this.videoNode.Obj.video_unit.Count > 0)
                        {

                            VideoUnitNode vunode = (VideoUnitNode)this.videoNode.Children[this.selectRowIdx];
                            this.volumeTrackBar.Value = vunode.Obj.volume;
                            this.volumeLabel.Text = "" + vunode.Obj.volume;
                            // The transcoding box shows checked for source 100, set when a unit is
                            // marked for conversion, and for source 101, set by UpdateUI when a
                            // conversion finishes. It is locked once the unit is 101 or its node
                            // reports 1450.
                            transcodingCheckBox.Checked = vunode.Obj.source == 100 || vunode.Obj.source == 101;
                            transcodingCheckBox.Enabled = vunode.Obj.source != 101 && vunode.IsConvertFinish != 1450;

                            Alrerel.DynamicallyPre.LedScreen.SetFocusItem(this.screenInfo.DisplayKey, this.selectRowIdx);
                            Alrerel.DynamicallyPre.LedScreen.ChangeVideoMode(this.screenInfo.DisplayKey, this.videoNode.Obj.video_unit[this.selectRowIdx].scale_mode);
                            // Source 10 is the value OnAddWebcast assigns. For those entries the
                            // middle view's progress bar is disabled. Other entries stop any old
                            // poller and start a new one.
                            if (vunode.Obj.source == 10)
                            {
                                GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = false;
                            }
                            else
                            {
                                GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = true;
                                if (queryProgressTimer != null)
                                {
                                    queryProgressTimer.Stop();
                                    queryProgressTimer.Tick -= OnQueryRate;
                                }
                                OnQueryProgress();
                            }
                            // The box at the selected index is marked checked. This relies on
                            // videoPanel.Controls being in unit order.
                            PreviewVideoTableUserControl vbox = (PreviewVideoTableUserControl)this.videoPanel.Controls[this.selectRowIdx];
                            vbox.OnDisableCheckState(true);

                        }
                        else
                        {
                            // With no units, the volume control shows 50 without touching any
                            // unit.
                            this.volumeTrackBar.Value = 50;
                            this.volumeLabel.Text = "50";
                        }
                    }
                    // A cloned window cannot be edited here: the file, effect and border groups
                    // are all disabled.
                    if (this.videoNode.Obj.clone_mode == 2)
                    {
                        this.groupBox_video_attr.Enabled = false;
                        this.groupBox_Video_DisplayEffects.Enabled = false;
                        this.borderGroupBox.Enabled = false;
                    }
                    else
                    {
                        this.groupBox_video_attr.Enabled = true;
                        this.groupBox_Video_DisplayEffects.Enabled = true;
                        this.borderGroupBox.Enabled = true;
                    }
                    updating = true;
                    // broder_enable goes through its string form into the checkbox, which then
                    // gates all four border combos.
                    this.borderCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(this.videoNode.Obj.broder_enable.ToString());
                    this.borderStyleCmb.Enabled = this.borderCheckBox.Checked;
                    this.styleSizeCmb.Enabled = this.borderCheckBox.Checked;
                    this.borderSpeedCmb.Enabled = this.borderCheckBox.Checked;
                    this.borderEffectsCmb.Enabled = this.borderCheckBox.Checked;
                    // Cleared before the search, so a window without its own border node does not
                    // keep the node found for the previously bound window.
                    broderNode = null;
                    for (int i = 0; i < programNode.Children.Count; i++)
                    {
                        if (programNode.Children[i] is BroderNode)
                        {
                            BroderNode boderNode = (BroderNode)programNode.Children[i];
                            if (boderNode.Obj.association_panel.Equals(

                                videoNode.Obj.unique_identifier))
                            {
                                broderNode = boderNode;
                                break;
                            }
                        }
                    }
                    // An existing border unit selects its style from the file name without
                    // extension, with every "M" removed; a file named M12 selects item "12". When
                    // no item matches, the first style is chosen, and isNew records that the
                    // preview needs a new border object.
                    if (broderNode != null && broderNode.Obj.broder_unit != null && broderNode.Obj.broder_unit.Count > 0)
                    {
                        selectBroderUnit = broderNode.Obj.broder_unit[0];
                        string fileName = Path.GetFileNameWithoutExtension(selectBroderUnit.file_path);
                        this.borderStyleCmb.SelectedItem = fileName.Replace("M", "");
                        bool isNew = false;
                        if (this.borderStyleCmb.SelectedIndex < 0 || this.borderStyleCmb.SelectedItem == null)
                        {
                            this.borderStyleCmb.SelectedIndex = 0;
                            isNew = true;
                        }
                        string displayEffect = "";
                        // Reverses the mapping in OnBroderEffectsChanged. Choosing 65 stores
                        // display_effects 62 with flicker_grade 4, while choosing 62 stores 62
                        // with flicker_grade 0. So a nonzero flicker grade with 62, 63 or 64
                        // selects the name for 65, 66 or 67, and a zero grade selects the stored
                        // id's own name. A nonzero grade with any other id leaves the name empty.
                        if (selectBroderUnit.flicker_grade != 0)
                        {
                            if (selectBroderUnit.display_effects == 62)
                            {
                                displayEffect = UtiltsHelper.OnDisplayEffectIndexGetEffectName(65, 3);
                            }
                            else if (selectBroderUnit.display_effects == 63)
                            {
                                displayEffect = UtiltsHelper.OnDisplayEffectIndexGetEffectName(66, 3);
                            }
                            else if (selectBroderUnit.display_effects == 64)
                            {
                                displayEffect = UtiltsHelper.OnDisplayEffectIndexGetEffectName(67, 3);
                            }
                        }
                        else
                        {
                            displayEffect = UtiltsHelper.OnDisplayEffectIndexGetEffectName(this.selectBroderUnit.display_effects, 3);
                        }
                        this.borderEffectsCmb.SelectedItem = GobalData.allcatalog.GetString(displayEffect);
                        // Speed and width lists hold 1..8 at indexes 0..7, so a stored speed of 5
                        // selects index 4.
                        this.borderSpeedCmb.SelectedIndex = selectBroderUnit.display_speed - 1;
                        this.styleSizeCmb.SelectedIndex = selectBroderUnit.border_w - 1;
                        // A non-positive texture width becomes 64, the same width used when
                        // scaling border bitmaps below.
                        selectBroderUnit.texture_w = selectBroderUnit.texture_w <= 0 ? 64 : selectBroderUnit.texture_w;

                        string broderPath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                        // Styles past index 15, except the last one, have a fixed width. The size
                        // list is locked at index 7 and border_w is overwritten with 8. With 20
                        // styles, index 16 locks and index 19 does not.
                        if (borderStyleCmb.SelectedIndex > 15 && borderStyleCmb.SelectedIndex != borderStyleCmb.Items.Count - 1)
                        {
                            styleSizeCmb.Enabled = false;
                            styleSizeCmb.SelectedIndex = 7;
                            selectBroderUnit.border_w = 8;
                        }
                        else
                        {
                            styleSizeCmb.Enabled = true;
                        }
                        // Speed stays adjustable only when the border is on and the effect is
                        // neither 62 nor 65; the same rule appears in OnBorderChecked and
                        // OnBroderEffectsChanged.
                        if (borderCheckBox.Checked)
                        {
                            if (selectBroderUnit.display_effects == 62 || selectBroderUnit.display_effects == 65)
                            {
                                borderSpeedCmb.Enabled = false;
                            }
                            else
                            {
                                borderSpeedCmb.Enabled = true;
                            }
                        }
                        //更新素材边框图片大小
                        string newFileName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                        // Scaled border bitmaps are cached as "convert\M<style>_<width>"; style 3
                        // at width 4 gives "M3_4". A bitmap is made once, 64 wide and border_w
                        // high, and reused here and by the style and size handlers.
                        if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + newFileName))
                        {
                            Bitmap bitmap = FormPublicMethod.OnConvertPicture(broderPath, new Size(64, selectBroderUnit.border_w));
                            bitmap.Save(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + newFileName);
                            bitmap.Dispose();
                            bitmap = null;
                        }
                        // A border object is added to the preview only when no style matched. Its
                        // speed argument is the combo index + 1 + 8, so speed 5 (index 4) passes
                        // 13. Otherwise SetBolder just swaps the image of the existing object.
                        if (isNew)
                        {
                            int dis = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
                            Alrerel.DynamicallyPre.LedScreen.AddBolderObj(this.screenInfo.DisplayKey, programNode.Obj.unique_identifier, this.videoNode.Obj.unique_identifier, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + newFileName, "", dis, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, this.videoNode.Obj.broder_enable);
                        }
                        Alrerel.DynamicallyPre.LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + newFileName, "");
                    }
                    else
                    {
                        // No border unit yet, so defaults are used: first style, effect index 2,
                        // speed index 4 (speed 5) and size index 3 (width 4). The unit gets a new
                        // identifier and a five-unit duration.
                        BroderUnitType unit = new BroderUnitType();
                        this.borderStyleCmb.SelectedIndex = 0;
                        this.borderEffectsCmb.SelectedIndex = 2;
                        this.borderSpeedCmb.SelectedIndex = 4;
                        this.styleSizeCmb.SelectedIndex = 3;
                        string broderPath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                        int dis = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
                        unit.border_w = styleSizeCmb.SelectedIndex + 1;
                        unit.unique_identifier = GlobalHelper.OnCreateGuid();
                        // Effect ids 65, 66 and 67 are stored as 62, 63 and 64. flicker_grade 4
                        // marks every id except 62, 63 and 64 themselves, which is how Config
                        // tells the two groups apart.
                        if (dis == 65)
                        {
                            unit.display_effects = 62;
                        }
                        else if (dis == 66) { unit.display_effects = 63; }
                        else if (dis == 67) { unit.display_effects = 64; } else { unit.display_effects = dis; }
                        unit.display_speed = this.borderSpeedCmb.SelectedIndex + 1;
                        unit.duration = 5;
                        unit.file_path = broderPath;
                        unit.flickerfile_path = "";
                        unit.texture_w = 64;
                        unit.flicker_grade = (dis != 62 && dis != 63 && dis != 64) ? 4 : 0;
                        if (borderCheckBox.Checked)
                        {
                            if (dis == 62 || dis == 65)
                            {
                                borderSpeedCmb.Enabled = false;
                            }
                            else
                            {
                                borderSpeedCmb.Enabled = true;
                            }
                        }
                        // The default unit joins broderNode only when one exists. Otherwise it
                        // lives only in selectBroderUnit.
                        if (broderNode != null)
                        {
                            broderNode.Obj.broder_unit.Add(unit);
                        }
                        selectBroderUnit = unit;
                        string newFileName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                        string convertPath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + newFileName;
                        if (!File.Exists(convertPath))
                        {
                            Bitmap bitmap = FormPublicMethod.OnConvertPicture(broderPath, new Size(64, selectBroderUnit.border_w));
                            bitmap.Save(convertPath);
                            bitmap.Dispose();
                            bitmap = null;
                        }
                        // On this path a border object is always added to the preview, using
                        // videoNode's current enable flag.
                        Alrerel.DynamicallyPre.LedScreen.AddBolderObj(this.screenInfo.DisplayKey, programNode.Obj.unique_identifier, this.videoNode.Obj.unique_identifier, convertPath, "", dis, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, this.videoNode.Obj.broder_enable);
                    }
                    // Both flags drop only after every control reflects the node, so later events
                    // come from the user.
                    updating = false;
                    isConfig = false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Pushes videoType's position and size back into the four boxes and marks the program
        /// unsaved. updating keeps OnLocationSizeChanged from writing the same values back.
        /// </summary>
        public void RefreshValue()
        {
            GobalData.MainForm.programSaved = false;
            {
                this.updating = true;
                numUpDownX.Value = this.videoType.x;
                numUpDownY.Value = this.videoType.y;
                this.updating = true;
                numUpDownW.Value = this.videoType.w;
                numUpDownH.Value = this.videoType.h;
                this.updating = false;
            }

        }

        #region 控件事件定与样式定义

        /// <summary>
        /// Any of the four boxes runs both axis checks. The handler is skipped while updating is
        /// raised or the language is being switched.
        /// </summary>
        private void OnLocationSizeChanged(object sender, EventArgs e)
        {
            if (this.updating || GobalData.IsChangeLanguage)
            {
                return;
            }
            {
                // A sum beyond the screen reverts both boxes of that axis. With width 128, x 64
                // and w 64 stored, typing w 80 gives 144 > 128, so w returns to 64. The revert
                // raises ValueChanged again; that nested call sees fitting values and stores them
                // unchanged.
                if (((int)numUpDownX.Value + (int)numUpDownW.Value) > this.screenInfo.Obj.w)
                {
                    numUpDownX.Value = this.videoType.x;
                    numUpDownW.Value = this.videoType.w;
                }
                else
                {
                    this.videoType.x = (int)numUpDownX.Value;
                    this.videoType.w = (int)numUpDownW.Value;
                }

                if (((int)numUpDownY.Value + (int)numUpDownH.Value) > this.screenInfo.Obj.h)
                {
                    numUpDownY.Value = this.videoType.y;
                    numUpDownH.Value = this.videoType.h;
                }
                else
                {
                    this.videoType.y = (int)numUpDownY.Value;
                    this.videoType.h = (int)numUpDownH.Value;
                }
                // The preview receives corner coordinates, not a size: (x, y) and (x+w, y+h).
                Alrerel.DynamicallyPre.LedScreen.MoveObj(screenInfo.DisplayKey, this.videoType.x, this.videoType.y,
                    this.videoType.x + this.videoType.w, this.videoType.y + this.videoType.h);
                GobalData.MainForm.programSaved = false;
            }
        } 
        #endregion

        #region 时间事件


        /// <summary>
        /// Adds the files picked in the dialog. Each file is checked or taken from the cache,
        /// appended to the model, the node tree, the preview and the thumbnails, and queued when it
        /// is not ready. Afterwards the grid is rebuilt, the last unit is selected, polling
        /// restarts and the queue is processed. Exceptions are logged.
        /// </summary>
        private void OnOpenClick(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
                dialog.Filter = GobalData.allcatalog.GetString("Video file") + filter;
                dialog.Multiselect = true;
                int videoItem = 0;
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    //停止上一次的进度条时间
                    if (queryProgressTimer != null)
                    {
                        queryProgressTimer.Stop();
                        queryProgressTimer.Tick -= OnQueryRate;
                    }
                    // Lowered so OnCheckProgress below records play times and may report
                    // duplicates.
                    isConfig = false;

                    GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = true;
                    transcodingCheckBox.Enabled = true;

                    for (int i = 0; i < dialog.FileNames.Length; ++i)
                    {
                        VideoUnitType node = new VideoUnitType();
                        node.unique_identifier = GlobalHelper.OnCreateGuid();
                        node.file_path = dialog.FileNames[i];
                        node.src_file_path = node.file_path;
                        // The device-side name is "/share/<guid>.<suffix>", so two units made from
                        // one file still get different names.
                        node.file = "/share/" + node.unique_identifier + "." + PopViewHelper.GetSuffixName(node.file_path);
                        node.link = 1;
                        // order is 1-based: with three units present, the new one gets 4.
                        // OnLoadTable renumbers all units later.
                        node.order = videoType.video_unit.Count() + 1;

                        //检查视频是否适应屏幕
                        YBObjectPreview.YBPPicInfo info = new YBObjectPreview.YBPPicInfo();
                        bool isVideo = videoNode.Obj.video_type == 0;
                        int isCheck = 0;
                        // Check results are cached in GobalData.EncodeConvertInfos keyed by file
                        // path, so adding the same file again skips the check. ConvertKey records
                        // the unit that triggered the check.
                        if (GobalData.EncodeConvertInfos.TryGetValue(node.file_path, out ConvertInfo ci))
                        {
                            info = ci.Info;
                            isCheck = ci.IsConvert;
                        }
                        else
                        {
                            isCheck = VideoConvertUtils.OnCheckVideoAdaptLedCard(node.file_path, noSupportAuidoCode,
                            noSupportVedioCode, specialVedioCode, specialVedioFilter, videoMaxW, videoMaxH,
                            videoCheckStep, supportVideoCodeElement, this.screenInfo.Obj, isVideo
                            , out info);
                            ConvertInfo convertInfo = new ConvertInfo();
                            convertInfo.ConvertKey = node.unique_identifier;
                            convertInfo.Info = info;
                            convertInfo.IsConvert = isCheck;
                            GobalData.EncodeConvertInfos.Add(node.file_path, convertInfo);
                        }
                        // Any nonzero result marks the unit for transcoding (source 100). A result
                        // of 2 then drops this file and moves on to the next one.
                        if (isCheck != 0)
                        {
                            node.source = 100;
                        }
                        if (isCheck == 2)
                        {
                            //异常格式
                            continue;
                        }

                        this.updating = true;
                        // Local files take the screen's volume and scale mode 1; OnAddWebcast uses
                        // scale mode 0.
                        node.volume = this.screenInfo.Obj.volume;
                        node.scale_mode = 1;
                        // True when GobalData.Poem.FileInfos already holds an entry for this file
                        // path. It is used only in the in-use test below.
                        bool isAlok = OnCheckWaitConvertList("", node.file_path);
                        // A file locked by another process is refused only when it is not the one
                        // being converted and is not already queued. Refusing it ends the
                        // whole loop, so later files in the selection are dropped.
                        if (UtiltsHelper.IsFileInUse(node.file_path))
                        {
                            if (GobalData.Poem.currentFile != node.file_path)
                            {
                                if (!isAlok)
                                {
                                    System.Windows.Forms.MessageBox.Show(GobalData.allcatalog.GetString("File is in use by another person or program. Close any programs that might be using this file and try again"), "",
                                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    updating = false;
                                    break;
                                }
                            }
                        }
                        // play_time is framecount / 1,000,000 with the remainder dropped:
                        // 95,400,000 gives 95. link copies it.
                        node.play_time = (int)(info.framecount / 1000000);
                        node.link = node.play_time;
                        videoType.video_unit.Add(node);
                        transcodingCheckBox.Checked = node.source == 100;
                        VideoUnitNode childNode = new VideoUnitNode(node);
                        childNode.IsBeingConverted = false;
                        childNode.IsConvertFinish = 10;
                        // Units whose check returned 0 start at 100. Others start at 0 and go to
                        // OnCheckProgress with their index, which is the last child.
                        childNode.Progress = (isCheck == 0) ? 100 : 0;
                        childNode.Parent = this.videoNode;
                        childNode.Obj = node;
                        this.videoNode.Children.Add(childNode);
                        videoItem = Alrerel.DynamicallyPre.LedScreen.AddVideoItem(this.screenInfo.DisplayKey, programNode.Obj.unique_identifier, this.videoNode.Obj.unique_identifier, childNode.Obj.src_file_path, childNode.Obj.unique_identifier, node.scale_mode);

                        // disOrder is the new unit count, so the box lands after the existing
                        // ones. The panel is scrolled to the top before placing it.
                        OnAddDisplayControl(node, this.videoType.video_unit.Count, (isCheck == 0) ? 100 : 0, true, 2);
                        if (childNode.Progress != 100)
                        {
                            OnCheckProgress(this.videoNode.Children.Count - 1);
                        }
                        updating = false;
                    }
                    // The grid is rebuilt from all units, not only the new ones. Each DTO carries
                    // the identifier and source path for the two grid columns.
                    IList<DTO> mySource = new List<DTO>();
                    for (int i = 0; i < this.videoType.video_unit.Count(); ++i)
                    {
                        VideoUnitType vu = (VideoUnitType)this.videoType.video_unit[i];
                        DTO dto = new DTO();
                        dto.csguid = vu.unique_identifier;
                        dto.FileName = vu.src_file_path;
                        mySource.Add(dto);
                    }
                    this.videoTable.DataSource = mySource;
                    this.videoTable.Refresh();
                    PreviewVideoTableUserControl box = null;
                    // The previous selection's thumbnail is unchecked before the selection jumps
                    // to the last unit.
                    if (this.selectRowIdx >= 0 && videoPanel.Controls.Count > 0)
                    {
                        box = (PreviewVideoTableUserControl)this.videoPanel.Controls[this.selectRowIdx];
                        box.OnDisableCheckState(false);
                    }

                    // The last child becomes the selection. The preview focus and scale mode
                    // follow it, and OnQueryProgress starts a new poller.
                    this.selectRowIdx = this.videoNode.Children.Count - 1;
                    VideoUnitNode vunode = (VideoUnitNode)this.videoNode.Children[this.selectRowIdx];

                    Alrerel.DynamicallyPre.LedScreen.SetFocusItem(this.screenInfo.DisplayKey, this.selectRowIdx);
                    Alrerel.DynamicallyPre.LedScreen.ChangeVideoMode(this.screenInfo.DisplayKey, vunode.Obj.scale_mode);
                    OnQueryProgress();
                    box = (PreviewVideoTableUserControl)this.videoPanel.Controls[this.selectRowIdx];
                    box.OnDisableCheckState(true);


                    this.videoTable.Refresh();
                    this.videoTable.Rows[this.selectRowIdx].Selected = true;
                    videoTable.FirstDisplayedScrollingRowIndex = selectRowIdx;
                    // The preview stops playing and the status bar shows converting before
                    // Poem.ConvertNext runs.
                    Alrerel.DynamicallyPre.LedScreen.StopPlay(GobalData.ScreenHandle);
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
        /// 添加网络视频
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAddWebcast(object sender, EventArgs e)
        {
            // Adds a network stream. file holds the URL, file_path is empty, src_file_path holds
            // the display name, and source 10 marks the entry so the later checks skip conversion.
            // The thumbnail is shown at 100. The selection index is not moved to the new entry.
            try
            {
                WebcastForm dialog = new WebcastForm();
                dialog.Icon = GobalData.MainForm.Icon;
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    //停止上一次的进度条时间
                    if (queryProgressTimer != null)
                    {
                        queryProgressTimer.Stop();
                        queryProgressTimer.Tick -= OnQueryRate;
                    }
                    VideoUnitType node = new VideoUnitType();
                    node.unique_identifier = GlobalHelper.OnCreateGuid();
                    node.file = dialog.WebcastUrl;
                    node.file_path = "";
                    node.src_file_path = dialog.WebcastName;
                    node.link = 1;
                    node.order = videoType.video_unit.Count() + 1;
                    node.scale_mode = 0;
                    node.volume = this.screenInfo.Obj.volume;
                    // Source 10 is tested throughout: OnCheckProgress sets it ready, thumbnails
                    // use src_file_path directly, and the progress bar is disabled when it is
                    // selected.
                    node.source = 10;
                    this.videoType.video_unit.Add(node);
                    VideoUnitNode childNode = new VideoUnitNode(node);
                    childNode.IsBeingConverted = false;
                    childNode.IsConvertFinish = 10;
                    childNode.Progress = 0;
                    childNode.Parent = this.videoNode;
                    childNode.Obj = node;
                    this.videoNode.Children.Add(childNode);
                    int videoItem = Alrerel.DynamicallyPre.LedScreen.AddVideoItem(this.screenInfo.DisplayKey, programNode.Obj.unique_identifier, this.videoNode.Obj.unique_identifier, childNode.Obj.file, childNode.Obj.unique_identifier, node.scale_mode);
                    OnAddDisplayControl(node, this.videoType.video_unit.Count, 100, true, 2);
                    IList<DTO> mySource = new List<DTO>();
                    for (int i = 0; i < this.videoType.video_unit.Count(); ++i)
                    {
                        VideoUnitType vu = (VideoUnitType)this.videoType.video_unit[i];
                        DTO dto = new DTO();
                        dto.csguid = vu.unique_identifier;
                        dto.FileName = vu.src_file_path;
                        mySource.Add(dto);
                    }
                    this.videoTable.DataSource = mySource;
                    this.videoTable.Refresh();
                    // selectRowIdx is unchanged here, so the grid reselects the current row rather
                    // than the new one.
                    this.videoTable.Rows[this.selectRowIdx].Selected = true;
                    this.videoTable.FirstDisplayedScrollingRowIndex = this.selectRowIdx;
                    VideoUnitNode vunode = (VideoUnitNode)this.videoNode.Children[this.selectRowIdx];
                    Alrerel.DynamicallyPre.LedScreen.SetFocusItem(this.screenInfo.DisplayKey, this.selectRowIdx);
                    Alrerel.DynamicallyPre.LedScreen.ChangeVideoMode(this.screenInfo.DisplayKey, vunode.Obj.scale_mode);
                    OnQueryProgress();
                    GobalData.MainForm.programSaved = false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAddWebcast >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 格式化窗口
        /// </summary>
        /// <param name="scaleMode"></param>
        public void OnScaleModeChange(int scaleMode)
        {
            // Stores the scale mode in the selected unit and applies it in the preview. With
            // nothing selected, the program is only marked unsaved.
            try
            {
                if (this.selectRowIdx >= 0 && this.videoType.video_unit.Count > 0)
                {
                    VideoUnitType vut = this.videoType.video_unit[this.selectRowIdx];
                    vut.scale_mode = scaleMode;
                    LedScreen.ChangeVideoMode(screenInfo.DisplayKey, vut.scale_mode);
                }
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnScaleModeChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 音量调节
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnVolumeChanged(object sender, EventArgs e)
        {
            // The label follows the bar even with no units. The value is stored only in the
            // selected unit; OnSetting copies it to later units.
            if (updating)
            {
                return;
            }
            volumeLabel.Text = "" + volumeTrackBar.Value;
            if (this.selectRowIdx >= 0 && this.videoType.video_unit.Count > 0)
            {
                VideoUnitType vut = this.videoType.video_unit[this.selectRowIdx];
                vut.volume = volumeTrackBar.Value;
                Alrerel.DynamicallyPre.LedScreen.ChangeVideoVolume(this.screenInfo.DisplayKey, vut.volume);
            }
            GobalData.MainForm.programSaved = false;
        }
        /// <summary>
        /// 转码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTranscodingCheckChange(object sender, EventArgs e)
        {
            // Ignored while loading, while another unit is being selected, or with nothing
            // selected.
            if (updating || isConfig || this.selectRowIdx < 0)
            {
                return;
            }
            {
                try
                {
                    if (this.videoType.video_unit.Count < this.selectRowIdx)
                    {
                        return;
                    }
                    VideoUnitType vut = this.videoType.video_unit[this.selectRowIdx];
                    // Checking marks the unit 100, turns a cached IsConvert of 0 into 1 for the
                    // entry keyed by its identifier, queues it through OnCheckProgress and runs
                    // ConvertNext. OnCheckProgress also turns a cached 0 into 1 for any unit with
                    // source 100.
                    if (transcodingCheckBox.Checked)
                    {
                        vut.source = 100;
                        foreach (var item in GobalData.EncodeConvertInfos)
                        {
                            if (item.Key.Equals(vut.unique_identifier))
                            {
                                if (item.Value.IsConvert == 0)
                                {
                                    item.Value.IsConvert = 1;
                                    break;
                                }
                            }
                        }
                        OnCheckProgress(this.selectRowIdx);
                        GobalData.Poem.ConvertNext();
                    }
                    else
                    {
                        // Unchecking sets source 0, cancels the progress display on the matching
                        // thumbnail and removes the unit from the Poem queue.
                        vut.source = 0;
                        foreach (PreviewVideoTableUserControl item in videoPanel.Controls)
                        {
                            VideoUnitType type = (VideoUnitType)item.Tag;
                            if (type.unique_identifier.Equals(vut.unique_identifier))
                            {
                                item.OnCancelUpdateProgress();
                            }
                        }
                        GobalData.Poem.RemoveFile(vut.unique_identifier, vut.file_path);
                    }
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("OnTranscodingCheckChange >> ERROR>{0:s}", ex.Message);
                }
            }

        }
        /// <summary>
        /// 画面优先
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPriorityCheckChange(object sender, EventArgs e)
        {
            // Both radio buttons share this handler. Each call writes the string for the current
            // state of commFirstRadioButton, so the last event of a switch decides the value.
            if (updating || isConfig)
            {
                return;
            }
            {
                try
                {
                    videoType.backup = commFirstRadioButton.Checked ? "CommPriority;" : "ImagePriority;";
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("OnPriorityCheckChange >> ERROR>{0:s}", ex.Message);
                }
            }

        }

        /// <summary>
        /// 值班音量
        /// </summary>
        /// <param name="volumeMode"></param>
        internal void OnMute(int volumeMode)
        {
            // Stores the duty volume mode and sends it to the preview. Config shows the mute
            // buttons when this is 1.
            if (updating)
            {
                return;
            }
            {
                try
                {
                    videoType.volume_mode = volumeMode;
                    Alrerel.DynamicallyPre.LedScreen.ChangeVideoStaticVolume(this.screenInfo.DisplayKey, videoType.volume_mode);
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("OnMuteCheckChange >> ERROR>{0:s}", ex.Message);
                }
            }

        }

        /// <summary>
        /// Rotation steps by 90: 0, 90, 180, 270, then back to 0. Any stored value of 270 or more
        /// wraps to 0.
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
                Alrerel.DynamicallyPre.LedScreen.ChangeVideoRotate(this.screenInfo.DisplayKey, videoType.rotation_mode);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRotationAngleSelectedChange >> ERROR>{0:s}", ex.Message);
            }
        } 
        #endregion
        #region 删除

        /// <summary>
        /// Removes the selected unit. The same index is removed from video_unit, Children and the
        /// panel, keeping the three aligned. OnResetTableOrder then rebuilds the panel and grid and
        /// reruns the conversion check for the units that remain.
        /// </summary>
        private void OnDeleteClick(object sender, EventArgs e)
        {
            try
            {
                if (this.videoType.video_unit.Count <= 0 || this.selectRowIdx < 0)
                {
                    return;
                }

                GobalData.MainForm.MiddleView.nowTimeLabel.Text = "0:00:00";
                GobalData.MainForm.MiddleView.totalTimeLabel.Text = "0:00:00";
                GobalData.MainForm.MiddleView.videoProgressTrackBar.Value = 0;
                VideoUnitNode vu = (VideoUnitNode)this.videoNode.Children[this.selectRowIdx];
                // The unit's thumbnail GIF in the project resource folder, named by its
                // identifier, is deleted with it; OnAddDisplayControl creates that file.
                string filePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + vu.Obj.unique_identifier + ".gif";
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                string fileName = vu.Obj.src_file_path;
                // The source path is saved first because Poem.RemoveFile needs it after the unit
                // is gone.
                this.videoType.video_unit.RemoveAt(this.selectRowIdx);
                this.videoNode.Children.RemoveAt(this.selectRowIdx);
                this.videoPanel.Controls.RemoveAt(this.selectRowIdx);

                IList<DTO> mySource = new List<DTO>();
                for (int i = 0; i < this.videoType.video_unit.Count(); ++i)
                {
                    VideoUnitType vu1 = (VideoUnitType)this.videoType.video_unit[i];
                    DTO dto = new DTO();
                    dto.csguid = vu1.unique_identifier;
                    dto.FileName = vu1.src_file_path;
                    mySource.Add(dto);
                }
                this.videoTable.DataSource = mySource;
                this.videoTable.Refresh();
                OnResetTableOrder();
                // Deleting index 2 of 5 leaves the selection at 1. Deleting index 0 gives -1,
                // which becomes 0 if units remain and stays -1 when the list is empty.
                this.selectRowIdx--;     //删除item时所在的位置会变化。
                GobalData.MainForm.programSaved = false;
                if (queryProgressTimer != null)
                {
                    queryProgressTimer.Stop();
                    queryProgressTimer.Tick -= OnQueryRate;
                }
                if (this.videoNode.Children.Count > 0)
                {
                    if (this.selectRowIdx < 0)
                    {
                        this.selectRowIdx = 0;
                    }
                    if (selectRowIdx > 0)
                    {
                        this.videoTable.Rows[this.selectRowIdx].Selected = true;
                        videoTable.FirstDisplayedScrollingRowIndex = selectRowIdx;
                    }

                    this.videoTable.Refresh();
                    VideoUnitNode vunode = (VideoUnitNode)this.videoNode.Children[this.selectRowIdx];

                    this.volumeTrackBar.Value = vunode.Obj.volume;
                    this.volumeLabel.Text = "" + vunode.Obj.volume;
                    transcodingCheckBox.Checked = vunode.Obj.source == 100 || vunode.Obj.source == 101;
                    if (vunode.Obj.source == 10)
                    {
                        vunode.Progress = 100;
                        GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = false;
                    }
                    else if (!File.Exists(vunode.Obj.file_path) && !File.Exists(GobalData.ProjectPath + vunode.Obj.file_path))
                    {
                        this.videoTable.Rows[this.selectRowIdx].Cells[2].ToolTipText = String.Format(GobalData.allcatalog.GetString("File no exists,[{0}]."), vunode.Obj.file_path);
                        vunode.IsBeingConverted = false;
                        vunode.IsConvertFinish = 10;
                        vunode.Progress = 0;
                        GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = true;
                    }
                    else
                    {
                        GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = true;
                    }
                }
                // The preview drops its active item. With no units left, the preview object takes
                // the window's name and the file leaves the Poem queue. Otherwise the preview
                // focus moves to the new selection and polling restarts.
                Alrerel.DynamicallyPre.LedScreen.RemoveActiveItem(screenInfo.DisplayKey);
                if (this.selectRowIdx < 0)     //如果children为零了
                {
                    Alrerel.DynamicallyPre.LedScreen.SetObjName(screenInfo.DisplayKey, videoNode.Obj.name);
                    GobalData.Poem.RemoveFile(vu.Obj.unique_identifier, fileName);
                    return;
                }
                GobalData.Poem.RemoveFile(vu.Obj.unique_identifier, fileName);
                Alrerel.DynamicallyPre.LedScreen.SetFocusItem(screenInfo.DisplayKey, this.selectRowIdx);
                PreviewVideoTableUserControl box = (PreviewVideoTableUserControl)this.videoPanel.Controls[this.selectRowIdx];
                box.OnDisableCheckState(true);
                OnQueryProgress();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDeleteClick >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion
        #region 上下

        /// <summary>
        /// Swaps the selected unit with the next one in both Children and video_unit, and the
        /// selection follows it. With A, B, C and A selected, the order becomes B, A, C with index
        /// 1. The panel is rebuilt without rechecking, and the preview moves its focused item the
        /// same way. The last unit cannot move down.
        /// </summary>
        private void OnBtnDown(object sender, EventArgs e)
        {
            try
            {
                if (this.videoNode.Children.Count <= 0 || this.selectRowIdx < 0 || this.selectRowIdx == this.videoNode.Children.Count - 1)
                {
                    return;
                }
                VideoUnitNode tempNode = (VideoUnitNode)this.videoNode.Children[this.selectRowIdx];
                this.videoNode.Children[this.selectRowIdx] = this.videoNode.Children[this.selectRowIdx + 1];
                this.videoNode.Children[this.selectRowIdx + 1] = tempNode;

                VideoUnitType tempPct = (VideoUnitType)this.videoType.video_unit[this.selectRowIdx + 1];
                this.videoType.video_unit[this.selectRowIdx + 1] = tempNode.Obj;
                this.videoType.video_unit[this.selectRowIdx] = tempPct;
                this.selectRowIdx++;

                this.videoPanel.Controls.Clear();
                OnLoadTable(false, false, 2);
                Alrerel.DynamicallyPre.LedScreen.PushItemDown(screenInfo.DisplayKey);
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBtnDown >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Mirror of OnBtnDown: with A, B, C and C selected, the order becomes A, C, B with index
        /// 1. The first unit cannot move up.
        /// </summary>
        private void OnBtnUpClick(object sender, EventArgs e)
        {
            {
                try
                {
                    if (this.videoNode.Children.Count <= 0 || this.selectRowIdx < 0 || this.selectRowIdx == 0)
                    {
                        return;
                    }
                    VideoUnitNode tempNode = (VideoUnitNode)this.videoNode.Children[this.selectRowIdx];
                    this.videoNode.Children[this.selectRowIdx] = this.videoNode.Children[this.selectRowIdx - 1];
                    this.videoNode.Children[this.selectRowIdx - 1] = tempNode;

                    VideoUnitType tempPct = (VideoUnitType)this.videoType.video_unit[this.selectRowIdx - 1];
                    this.videoType.video_unit[this.selectRowIdx - 1] = tempNode.Obj;
                    this.videoType.video_unit[this.selectRowIdx] = tempPct;
                    this.selectRowIdx--;
                    this.videoPanel.Controls.Clear();
                    OnLoadTable(false, false, 2);
                    Alrerel.DynamicallyPre.LedScreen.PushItemUp(screenInfo.DisplayKey);
                    GobalData.MainForm.programSaved = false;
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("OnBtnUpClick >> ERROR>{0:s}", ex.Message);
                }
            }

        } 
        #endregion
        #region 应用到所有

        /// <summary>
        /// After confirmation, copies the selected unit's play time (also into link), scale mode
        /// and volume to every unit after it. With four units and index 1 selected, units 2 and 3
        /// change. The preview is told once through ChangeAllVideoEffect.
        /// </summary>
        private void OnSetting(object sender, EventArgs e)
        {
            if (this.videoNode.Children.Count > 0)
            {
                if (System.Windows.Forms.MessageBox.Show(
                    GobalData.allcatalog.GetString("Confirm to set the following file as current state!"),
                    GobalData.allcatalog.GetString("Prompt"),
                    System.Windows.Forms.MessageBoxButtons.YesNo,
                    System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                {
                    {
                        try
                        {
                            // Nothing follows the last unit, so there is nothing to copy.
                            if (this.selectRowIdx + 1 == this.videoType.video_unit.Count)
                            {
                                return;
                            }
                            VideoUnitType vut = (VideoUnitType)this.videoType.video_unit[this.selectRowIdx];
                            for (int i = this.selectRowIdx + 1; i < this.videoType.video_unit.Count; ++i)
                            {
                                this.videoType.video_unit[i].play_time = vut.play_time;
                                this.videoType.video_unit[i].link = vut.play_time;
                                this.videoType.video_unit[i].scale_mode = vut.scale_mode;
                                this.videoType.video_unit[i].volume = vut.volume;
                            }
                            Alrerel.DynamicallyPre.LedScreen.ChangeAllVideoEffect(this.screenInfo.DisplayKey, vut.scale_mode, vut.volume);
                        }
                        catch (Exception ex)
                        {
                            logger.ErrorFormat("OnSetting >> ERROR>{0:s}", ex.Message);
                        }

                    }
                }
            }
        }
        #endregion
        #region 进度条，播放控制

        /// <summary>
        /// Pauses polling and position updates while the user drags the progress bar.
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
        /// The bar value is a per-mille position; the preview seeks to it, and the label shows
        /// posTime * totalTime / 1000 seconds. Afterwards the timer restarts.
        /// </summary>
        internal void OnMouseUp(object sender, MouseEventArgs e)
        {
            isChangeProgress = true;
            int posTime = GobalData.MainForm.MiddleView.videoProgressTrackBar.Value;
            LedScreen.SetVideoPos(this.screenInfo.DisplayKey, posTime);
            int totalTime = LedScreen.GetVideoLen(this.screenInfo.DisplayKey);
            // Multiplying before dividing keeps integer precision. Position 250 on a 120-second
            // video gives 30000 / 1000 = 30, shown as "0:00:30".
            TimeSpan ts = new System.TimeSpan(0, 0, posTime * totalTime / 1000);
            GobalData.MainForm.MiddleView.nowTimeLabel.Text = String.Format("{0}:{1}:{2}", ts.Hours, string.Format("{0:00}", ts.Minutes), string.Format("{0:00}", ts.Seconds));
            if (queryProgressTimer != null)
            {
                queryProgressTimer.Start();
            }
        }
        /// <summary>
        /// 改变播放进度
        /// </summary>
        /// <param name="posTime"></param>
        internal void OnChangePlayProgress(int posTime)
        {
            // The same seek as OnMouseUp, for callers that pass a per-mille value directly. It
            // also re-enables position updates and restarts the timer.
            try
            {
                isChangeProgress = true;
                LedScreen.SetVideoPos(this.screenInfo.DisplayKey, posTime);
                int totalTime = LedScreen.GetVideoLen(this.screenInfo.DisplayKey);
                TimeSpan ts = new System.TimeSpan(0, 0, posTime * totalTime / 1000);
                GobalData.MainForm.MiddleView.nowTimeLabel.Text = String.Format("{0}:{1}:{2}", ts.Hours, string.Format("{0:00}", ts.Minutes), string.Format("{0:00}", ts.Seconds));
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
        /// 刷新时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnQueryRate(object sender, EventArgs e)
        {
            // Each tick reads the total length in seconds and returns early when it is zero or
            // negative. While the user is not dragging, it also reads the position and turns it
            // into per-mille for the bar.
            try
            {

                int totalTime = LedScreen.GetVideoLen(displayScreen);
              
                if (totalTime <= 0)
                {
                    return;
                }
                TimeSpan ts = new System.TimeSpan(0, 0, totalTime );
                GobalData.MainForm.MiddleView.totalTimeLabel.Text = String.Format("{0}:{1}:{2}", ts.Hours, string.Format("{0:00}", ts.Minutes), string.Format("{0:00}", ts.Seconds));
                if (this.isChangeProgress)
                {
                    int posTime = LedScreen.GetVideoPos(displayScreen);
                    if (posTime < 0)
                    {
                        //也有0的时候，
                        return;
                    }
                    TimeSpan posTS = new System.TimeSpan(0, 0, posTime );
                    MethodInvoker mi= new MethodInvoker(() =>
                    {
                        // 30 seconds of 120 gives 30 * 1000 / 120 = 250. Values above 1000 are
                        // dropped rather than clipped.
                        int hz = (int)(posTime * 1000/ totalTime);
                        if (hz > 1000)
                        {
                            return;
                        }

                        GobalData.MainForm.MiddleView.videoProgressTrackBar.Value = hz;
                        GobalData.MainForm.MiddleView.nowTimeLabel.Text = String.Format("{0}:{1}:{2}", posTS.Hours, string.Format("{0:00}", posTS.Minutes), string.Format("{0:00}", posTS.Seconds));
                    });
                    // The bar and label updates are posted to the control's message queue.
                    this.BeginInvoke(mi);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnQueryRate >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion
        #region 加载

        /// <summary>
        /// Empty text is ignored, so the name never becomes empty. Otherwise the name is stored,
        /// the tree view's selected node text changes and the preview object is renamed.
        /// </summary>
        private void OnNameTextChange(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(txtBoxName.Text))
            {
                return;
            }
            this.videoType.name = txtBoxName.Text;
            GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = videoType.name;
            Alrerel.DynamicallyPre.LedScreen.SetObjName(this.screenInfo.DisplayKey, this.videoType.name);
        }
        /// <summary>
        /// 继续动态库交互
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLoad(object sender, EventArgs e)
        {
            // The static Control flag turns off the cross-thread call check for every control in
            // the process.
            CheckForIllegalCrossThreadCalls = false;
            g_FormHand = Handle; ///关键点，得到本窗体的句柄 
        }

        /// <summary>
        /// Scans the Poem queue. Each value is the eleven-slot array built in OnCheckProgress, with
        /// the VideoUnitNode in slot 6 and the ScreenNode in slot 7. With an empty csguid, only the
        /// unit's file_path is compared. Otherwise a match of the slot 7 screen's unique_identifier
        /// with csguid also counts. The first match ends the scan.
        /// </summary>
        private bool OnCheckWaitConvertList(String csguid, string filePath)
        {
            bool isAlok = false;
            foreach (KeyValuePair<string, Object[]> item in GobalData.Poem.FileInfos)
            {
                ScreenNode node = (ScreenNode)item.Value[7];
                VideoUnitNode vunode = (VideoUnitNode)item.Value[6];
                if (String.IsNullOrEmpty(csguid))
                {
                    if (vunode.Obj.file_path == filePath)
                    {
                        isAlok = true;
                        break;
                    }
                }
                else
                {
                    if (node.Obj.unique_identifier == csguid)
                    {
                        isAlok = true;
                        break;
                    }
                    if (vunode.Obj.file_path == filePath)
                    {
                        isAlok = true;
                        break;
                    }
                }
            }
            return isAlok;
        }

        /// <summary>
        /// 加载表格数据
        /// </summary>
        /// <param name="isAdd"></param>
        private void OnLoadTable(bool isAdd, bool isCheckProcess = true, int addType = 2)
        {
            try
            {
                IList<DTO> mySource = new List<DTO>();
                for (int i = 0; i < this.videoType.video_unit.Count(); ++i)
                {
                    VideoUnitType vu = (VideoUnitType)this.videoType.video_unit[i];
                    vu.order = i + 1;
                    DTO dto = new DTO();
                    dto.csguid = vu.unique_identifier;
                    dto.FileName = vu.src_file_path;
                    mySource.Add(dto);
                    OnAddDisplayControl(vu, i + 1, 0, false, addType);
                }
                this.videoTable.DataSource = mySource;
                this.videoTable.Refresh();
                // Without units the grid stays empty and no selection or check happens.
                if (this.videoType.video_unit.Count() > 0)
                {
                    if (selectRowIdx < 0)
                    {
                        selectRowIdx = 0;
                    }
                    if (isAdd)
                    {
                        selectRowIdx = this.videoType.video_unit.Count() - 1;
                    }
                    this.videoTable.Rows[selectRowIdx].Selected = true;
                    videoTable.FirstDisplayedScrollingRowIndex = selectRowIdx;
                    // Cell text is reset before the check, so the check's progress updates land on
                    // fresh values.
                    OnInitProcessCloumn(isCheckProcess);
                    if (isAdd && isCheckProcess)
                    {
                        OnCheckProgress(this.selectRowIdx);
                    }
                    else
                    {
                        if (isCheckProcess)
                        {
                            for (int i = 0; i < this.videoType.video_unit.Count(); ++i)
                            {
                                OnCheckProgress(i);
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
        /// 设置进度默认值
        /// </summary>
        /// <param name="isCheckProcess"></param>
        private void OnInitProcessCloumn(bool isCheckProcess)
        {
            // Writes "<progress>;<path>" into column 0 of each row, the format UpdateUI also
            // writes. Rows without a Tag are skipped. Grid rows and videoNode.Children are indexed
            // together, so both must hold the same count.
            try
            {
                if (this.videoTable == null || this.videoTable.Rows == null || this.videoTable.Rows.Count <= 0)
                {
                    return;
                }
                if (this.videoNode == null || this.videoNode.Children == null || this.videoNode.Children.Count <= 0)
                {
                    return;
                }
                string fileName = "";
                for (int i = 0; i < this.videoTable.Rows.Count; i++)
                {
                    VideoUnitNode vunode = (VideoUnitNode)this.videoNode.Children[i];
                    // Progress is set to 0 for every node first. Source 10 entries are then shown
                    // as 100.
                    vunode.Progress = 0;
                    if (this.videoTable.Rows[i].Tag == null)
                    {
                        continue;
                    }
                    DTO dto = (DTO)this.videoTable.Rows[i].Tag;
                    if (vunode.Obj.source == 10)
                    {
                        videoTable[0, i].Value = 100 + ";" + vunode.Obj.src_file_path;
                    }
                    else
                    {
                        if (vunode.Progress == 100)
                        {
                            videoTable[0, i].Value = 100 + ";" + vunode.Obj.src_file_path;
                        }
                        else if (vunode.IsBeingConverted)
                        {
                            videoTable[0, i].Value = vunode.Progress + ";" + vunode.Obj.src_file_path;
                        }
                        else
                        {
                            videoTable[0, i].Value = 0 + ";" + vunode.Obj.src_file_path;
                        }
                        fileName = dto.FileName;
                        if (vunode.Obj.source != 10 && !File.Exists(fileName) && !File.Exists(GobalData.ProjectPath + fileName))
                        {
                            this.videoTable.Rows[i].Cells[0].ToolTipText = String.Format(GobalData.allcatalog.GetString("File no exists,[{0}]."), fileName);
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
        /// For the unit at index, decides whether to mark it ready, leave it, report it as a
        /// repeat, or queue it for conversion. Webcasts are ready at once. Missing source files and
        /// results of 2 are left alone. A converted file that already exists is adopted without
        /// converting.
        /// </summary>
        private void OnCheckProgress(int index)
        {

            VideoUnitNode vunode = (VideoUnitNode)this.videoNode.Children[index];
            String filePath = vunode.Obj.src_file_path;
            string csguid = vunode.Obj.unique_identifier;
            // Webcasts never enter the conversion queue.
            if (vunode.Obj.source == 10)
            {
                vunode.Progress = 100;
                return;
            }
            bool isAlok = OnCheckWaitConvertList(vunode.Obj.unique_identifier, vunode.Obj.file_path);
            // If the queue is not empty and already lists this file or identifier, the unit is
            // reported as a repeat. During isConfig it falls through instead.
            if (GobalData.Poem.FileInfos.Count > 0)
            {
                if (isAlok)
                {
                    if (!isConfig)
                    {
                        GobalData.Poem.AddRepeatFile(filePath);
                        return;
                    }
                }
            }
            if (GobalData.Poem.FindFileByGUID(vunode.Obj.unique_identifier))
            {
                //已经存在
            }
            else
            {
                // Not queued by identifier, but it is Poem's current file: outside isConfig this
                // is also reported as a repeat.
                if (GobalData.Poem.currentFile == filePath && !isConfig)
                {
                    GobalData.Poem.AddRepeatFile(filePath);
                    return;
                }
            }
            // A source file that does not exist is left untouched, with its progress unchanged.
            if (!File.Exists(vunode.Obj.src_file_path))
            {
                //文件是否存在或者被占用
                return;
            }
            YBObjectPreview.YBPPicInfo info;
            info = new YBObjectPreview.YBPPicInfo();
            int isCheck = 0;
            bool isVideo = videoNode.Obj.video_type == 0;
            // The cache is keyed by file_path, which UpdateUI may already have switched to the
            // converted file. With no entry, isCheck stays 0 and info stays empty, so its frame
            // count gives play_time 0.
            if (GobalData.EncodeConvertInfos.TryGetValue(vunode.Obj.file_path, out ConvertInfo ci))
            {
                info = ci.Info;
                isCheck = ci.IsConvert;
            }

            // A unit marked for transcoding whose check returned 0 is forced into the queue path
            // as 1.
            if (isCheck == 0 && vunode.Obj.source == 100)
            {
                isCheck = 1;
            }
            // Outside isConfig the play time is recomputed from the frame count, as in
            // OnOpenClick.
            if (!isConfig)
            {
                vunode.Obj.play_time = (int)(info.framecount / 1000000);
                vunode.Obj.link = vunode.Obj.play_time;
            }
            if (isCheck == 0)
            {
                vunode.Progress = 100;
            }
            else if (isCheck == 2)
            {
                return;
            }
            else
            {
                // Argument layout: 0 source path, 1 "width,height,delay f/s,codec", 2 unit
                // identifier, 3 target path from ConvertFileName for the screen's codec style, 4
                // info, 5 window handle, 6 node, 7 screen node, 8 mode, 9 GIF flag, 10 zero.
                // OnCheckWaitConvertList reads slots 6 and 7 back.
                object[] args = new object[11];
                double fmCount = info.framecount / 1000000.00;
                args[0] = filePath;
                args[1] = string.Format("{0},{1},{2}f/s,{3}", info.width.ToString(),
                                        info.height.ToString(), info.delay.ToString(), Marshal.PtrToStringUni(info.encodestr));
                args[2] = vunode.Obj.unique_identifier;
                ConvertVideoInfo convertVideoInfo = VideoConvertUtils.GetConvertVideoInfo(screenInfo.Obj);
                string videoEncoderStyle = convertVideoInfo.VideoCodecStyle;
                string convertFilePath = VideoConvertUtils.ConvertFileName(2, filePath, videoEncoderStyle, "img");
                args[3] = convertFilePath;

                args[4] = info;
                args[5] = g_FormHand;
                args[6] = this.videoNode.Children[index];
                args[7] = this.screenInfo;
                // Mode selection: results 3 and 4 pass 3, result 6 passes 1, and any other result
                // (for example 1) passes 0.
                if (isCheck == 3 || isCheck == 4)
                {
                    args[8] = 3;//1 转换gif保存，0：转换为512视频输出
                }
                else if (isCheck == 6)
                {
                    args[8] = 1;//1 转换gif保存，0：转换为512视频输出
                }
                else
                {
                    args[8] = 0;//1 转换gif保存，0：转换为512视频输出
                }

                string extension = System.IO.Path.GetExtension(filePath);
                // The extension is compared in lower case, so "clip.GIF" also sets the flag to 1.
                args[9] = extension.ToLower().Equals(".gif") ? 1 : 0;
                args[10] = 0;
                // When the target already exists for this screen, nothing is converted. The node
                // is marked 1450, file_path switches to the target and progress is set to 100.
                if (VideoConvertUtils.OnCheckConvertVideoExist(filePath, convertFilePath,
                    screenInfo
                    ))
                {
                    vunode.IsConvertFinish = 1450;
                    vunode.Obj.file_path = convertFilePath;
                    vunode.IsBeingConverted = false;
                    vunode.Progress = 100;
                }
                else if (vunode.Obj.source == 10)
                {
                    vunode.IsConvertFinish = 1450;
                    vunode.Obj.file_path = convertFilePath;
                    vunode.IsBeingConverted = false;
                    vunode.Progress = 100;
                }
                else
                {
                    // A non-empty queue gets the unit unless it is already listed. An empty queue
                    // gets it unless it is Poem's current file; even then it is added when Poem is
                    // not converting. While converting, an identifier already found is only
                    // logged, and otherwise it is reported as a repeat outside isConfig.
                    if (GobalData.Poem.FileInfos.Count > 0)
                    {
                        if (!isAlok)
                        {
                            GobalData.Poem.AddFile(vunode.Obj.unique_identifier, filePath, args);
                        }
                    }
                    else
                    {
                        if (GobalData.Poem.currentFile != filePath)
                        {
                            GobalData.Poem.AddFile(vunode.Obj.unique_identifier, filePath, args);
                        }
                        else
                        {
                            if (!GobalData.Poem.converting)//放在线程转换截取，可以解决拖慢主线程问题
                            {
                                GobalData.Poem.AddFile(vunode.Obj.unique_identifier, filePath, args);
                            }
                            else
                            {
                                if (GobalData.Poem.FindFileByGUID(vunode.Obj.unique_identifier))
                                {
                                    logger.Info("exist");
                                }
                                else
                                {
                                    if (!isConfig)
                                    {
                                        GobalData.Poem.AddRepeatFile(filePath);
                                    }
                                }
                            }
                        }
                    }

                }
            }
        }
        /// <summary>
        /// 切换小视图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnListOrPicListCheckChange(object sender, EventArgs e)
        {
            // Switches to the grid tab (index 1), swaps the icons and shows the move buttons. It
            // then reapplies the current selection through OnTableCellClick with null arguments,
            // which keeps selectRowIdx.
            try
            {
                if (updating)
                {
                    return;
                }
                picPreviewPictureBox.Visible = false;
                listPreviewPictureBox.Visible = true;
                tabControl.SelectedIndex = 1;
                this.toolStpBtnUp.Visible = tabControl.SelectedIndex == 1;
                this.toolStpBtnDown.Visible = tabControl.SelectedIndex == 1;
                if (tabControl.SelectedIndex == 1)
                {
                    OnTableCellClick(sender, null);
                }
                else
                {
                    foreach (PreviewVideoTableUserControl item in videoPanel.Controls)
                    {
                        if (item.IsSelected)
                        {
                            VideoUnitType vut = (VideoUnitType)item.Tag;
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
        /// 切换小视图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnListPreviewCheckChange(object sender, EventArgs e)
        {
            // Switches back to the thumbnail tab (index 0) and hides the move buttons. The
            // selection is reapplied from whichever box reports IsSelected.
            try
            {
                if (updating)
                {
                    return;
                }
                picPreviewPictureBox.Visible = true;
                listPreviewPictureBox.Visible = false;
                tabControl.SelectedIndex = 0;
                this.toolStpBtnUp.Visible = tabControl.SelectedIndex == 1;
                this.toolStpBtnDown.Visible = tabControl.SelectedIndex == 1;
                if (tabControl.SelectedIndex == 1)//放在后面，防止在加载table的同时需要选择某个，列表
                {
                    OnTableCellClick(sender, null);
                }
                else
                {
                    foreach (PreviewVideoTableUserControl item in videoPanel.Controls)
                    {
                        if (item.IsSelected)
                        {
                            VideoUnitType vut = (VideoUnitType)item.Tag;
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
        /// 增加显示的文件
        /// </summary>
        /// <param name="vut"></param>
        /// <param name="disOrder"></param>
        /// <param name="progress"></param>
        private void OnAddDisplayControl(VideoUnitType vut, int disOrder, int progress, bool isAddRestScroll = false, int addType =2)
        {
            // Places thumbnails left to right with 6-pixel gaps: item n sits at x = (n-1)(W+6)
            // while it fits. Otherwise count = panel width / W, and the row is popY = current box
            // count / count. With W 120 and panel 398, the fourth box gives 378 + 120 > 398, so
            // count is 3, popY is 1, x is 0 and y is H + 9.
            try
            {
                PreviewVideoTableUserControl box = new PreviewVideoTableUserControl();
                int widthSpace = disOrder == 1 ? 0 : ((disOrder - 1) * box.Width) + 6 * (disOrder - 1);
                int heightSpace = 3;
                if (widthSpace + box.Width > videoPanel.Width)
                {
                    int count = videoPanel.Width / box.Width;
                    int popY = videoPanel.Controls.Count / count;
                    // The column inside the row is (n-1) - count * popY; for the fourth box that
                    // is 3 - 3 = 0, so the box starts the second row.
                    widthSpace = ((disOrder - 1) - count * popY) <= 0 ? 0 : ((disOrder - 1) - count * popY) * box.Width + 6 * ((disOrder - 1) - count * popY);
                    heightSpace = popY * box.Height + 6 * popY + 3;

                }

                if (isAddRestScroll)
                {
                    videoPanel.VerticalScroll.Value = 0;
                }
                box.Location = new System.Drawing.Point(widthSpace, heightSpace);
                box.Tag = vut;
                box.SendMegHandle = this.Handle;
                box.SendMeg = (uint)WM_NOTICE;
                box.SendMegDouble = (uint)WM_NOTICE_DOUBLE;
                box.TableOrder = videoPanel.Controls.Count;
                // Each unit's thumbnail GIF sits in the project resource folder under its
                // identifier. It is made with ffmpeg.exe from the project path only when missing,
                // and webcasts pass their src_file_path with the flag set.
                String converImagePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + vut.unique_identifier + ".gif";
                string path = (vut.source == 10 ? vut.src_file_path : UtiltsHelper.OnCheckFileExist(vut.src_file_path));
                if (!File.Exists(converImagePath))
                {

                    UtiltsHelper.OnVideoGetGif(GobalData.ProjectPath + "\\ffmpeg.exe",
                                        path, converImagePath, vut.source == 10);
                }
                box.OnStartGif(converImagePath);
                // New boxes start unchecked. TableOrder is the insert index, which
                // OnSelectedChange uses as the unit index, and callers check the selected box
                // afterwards.
                box.OnDisableCheckState(false);
                videoPanel.Controls.Add(box);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAddDisplayControl >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 重新加载顺序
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
        /// 更新列表控件
        /// </summary>
        /// <param name="progress"></param>
        /// <param name="node"></param>
        internal void UpdateUI(int progress, VideoUnitNode node)
        {
            // Receives conversion progress. When called from another thread it re-enters through
            // Invoke, which blocks the caller until the UI thread has run it. Thumbnails matching
            // the node's identifier get the progress value; grid rows matching by identifier or
            // source path are rewritten according to IsConvertFinish.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<int, VideoUnitNode>(UpdateUI), progress, node);
            }
            else
            {
                try
                {
                    if (videoPanel == null || videoPanel.Controls == null || videoPanel.Controls.Count <= 0)
                    {
                        return;
                    }
                    foreach (var item in videoPanel.Controls)
                    {
                        if (!(item is PreviewVideoTableUserControl))
                        {
                            continue;
                        }
                        PreviewVideoTableUserControl ptuc = (PreviewVideoTableUserControl)item;
                        if (ptuc.Tag == null)
                        {
                            continue;
                        }
                        VideoUnitType vut = (VideoUnitType)ptuc.Tag;
                        if (vut.unique_identifier.Equals(node.Obj.unique_identifier))
                        {
                            ptuc.OnUpdateProgress(progress);
                        }
                    }
                    // Thumbnails above get the reported value. The grid text written below uses
                    // the value after this reset.
                    progress = 0;
                    if (videoTable == null || videoTable.Rows == null || videoTable.Rows.Count <= 0)
                    {
                        return;
                    }
                    int endCount = this.videoTable.Rows.Count;
                    // 1430 and 1460 write the progress prefix with the path or with "ERROR". 1450
                    // also copies the converted path into video_unit, sets source 101 and locks
                    // the transcoding box, so a finished unit cannot be toggled.
                    if (node.IsConvertFinish == 1430) //1430 => 开始转换
                    {
                        for (int i = 0; i < endCount; i++)
                        {
                            DTO dto = (DTO)this.videoTable.Rows[i].Tag;
                            if (dto.csguid == node.Obj.unique_identifier
                  || dto.FileName == node.Obj.src_file_path || dto.FileName == node.Obj.src_file_path)
                            {
                                videoTable[0, i].Value = progress + ";" + node.Obj.src_file_path;
                            }
                        }
                    }
                    else if (node.IsConvertFinish == 1450)//1450 => 转换完成
                    {
                        for (int i = 0; i < endCount; i++)
                        {
                            DTO dto = (DTO)this.videoTable.Rows[i].Tag;
                            if (dto.csguid == node.Obj.unique_identifier
                                          || dto.FileName == node.Obj.src_file_path || dto.FileName == node.Obj.src_file_path)
                            {
                                // Matches by identifier or by a file_path equal to the source
                                // path. Only the first match receives the converted path.
                                var vuInfos = videoNode.Obj.video_unit.Where(T => T.unique_identifier == node.Obj.unique_identifier
                                                                || T.file_path == node.Obj.src_file_path);
                                if (vuInfos.Count() > 0)
                                {
                                    var vuInfo = vuInfos.ToList();
                                    vuInfo[0].file_path = node.Obj.file_path;
                                }
                                videoTable[0, i].Value = progress + ";" + node.Obj.src_file_path;
                                // Source 101 marks a finished conversion. OnTableCellClick and its
                                // siblings keep the transcoding box checked and disabled for it.
                                node.Obj.source = 101;
                                transcodingCheckBox.Enabled = false;
                            }
                        }
                    }
                    else if (node.IsConvertFinish == 1460) //1460 => 转码失败
                    {
                        for (int i = 0; i < endCount; i++)
                        {
                            DTO dto = (DTO)this.videoTable.Rows[i].Tag;
                            if (dto.csguid == node.Obj.unique_identifier
                                          || dto.FileName == node.Obj.src_file_path || dto.FileName == node.Obj.src_file_path)
                            {
                                videoTable[0, i].Value = progress + ";ERROR";
                            }

                        }
                    }
                    else //正在转换
                    {
                        for (int i = 0; i < endCount; i++)
                        {
                            DTO dto = (DTO)this.videoTable.Rows[i].Tag;
                            if (dto.csguid == node.Obj.unique_identifier
                                          || dto.FileName == node.Obj.src_file_path || dto.FileName == node.Obj.src_file_path)
                            {
                                string extension = "";
                                videoTable[0, i].Value = progress + ";" + (String.IsNullOrEmpty(extension) ? "" : extension + " > ") + node.Obj.src_file_path;
                                if (progress <= 0)
                                {
                                    this.isSetfocus = false;
                                }
                                if (progress > 2 && !isSetfocus)
                                {
                                    this.isSetfocus = true;

                                }
                                else if (progress == 100)
                                {
                                    this.isSetfocus = false;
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
        }

        /// <summary>
        /// Selects a unit from the grid. A header click (row -1) is ignored. isConfig stays raised
        /// while the volume and transcoding controls are set, so their handlers do not write back.
        /// The preview calls here use GobalData.MainForm.ScreenNode's display key.
        /// </summary>
        private void OnTableCellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e != null && e.RowIndex < 0)
                {
                    return;
                }
                isConfig = true;
                if (queryProgressTimer != null)
                {
                    queryProgressTimer.Stop();
                    queryProgressTimer.Tick -= OnQueryRate;
                }
                // A null argument, as passed by OnListOrPicListCheckChange, reuses the current
                // selection.
                this.selectRowIdx = e == null ? this.selectRowIdx : e.RowIndex;
                VideoUnitNode vunode = (VideoUnitNode)this.videoNode.Children[this.selectRowIdx];
                this.volumeTrackBar.Value = vunode.Obj.volume;
                this.volumeLabel.Text = "" + vunode.Obj.volume;
                transcodingCheckBox.Checked = vunode.Obj.source == 100 || vunode.Obj.source == 101;
                this.videoTable.Rows[this.selectRowIdx].Selected = true;
                videoTable.FirstDisplayedScrollingRowIndex = selectRowIdx;
                if (vunode.Obj.source == 10)
                {
                    vunode.Progress = 100;
                    GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = false;
                    transcodingCheckBox.Enabled = false;
                }
                else if (!File.Exists(vunode.Obj.file_path) && !File.Exists(GobalData.ProjectPath + vunode.Obj.file_path))
                {
                    this.videoTable.Rows[e.RowIndex].Cells[2].ToolTipText = String.Format(GobalData.allcatalog.GetString("File no exists,[{0}]."), vunode.Obj.file_path);
                    vunode.IsBeingConverted = false;
                    vunode.IsConvertFinish = 10;
                    vunode.Progress = 0;
                    GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = true;
                    transcodingCheckBox.Enabled = true;
                }
                else
                {
                    GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = true;
                    transcodingCheckBox.Enabled = true;
                }

                // This last assignment overrides the branches above. The box stays enabled only
                // while the unit is neither source 101 nor marked 1450.
                transcodingCheckBox.Enabled = vunode.Obj.source != 101 && vunode.IsConvertFinish != 1450;
                if (String.IsNullOrEmpty(vunode.Obj.unique_identifier))
                {
                    vunode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                }

                Alrerel.DynamicallyPre.LedScreen.SetFocusItem(GobalData.MainForm.ScreenNode.DisplayKey, this.selectRowIdx);
                Alrerel.DynamicallyPre.LedScreen.ChangeVideoMode(GobalData.MainForm.ScreenNode.DisplayKey, vunode.Obj.scale_mode);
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
        /// Runs on WM_NOTICE from a thumbnail. The matching box checks itself and takes its
        /// TableOrder as the unit index; every other box is unchecked. The controls, preview focus
        /// and poller are then set as for a grid click.
        /// </summary>
        private void OnSelectedChange(string csguid)
        {
            try
            {

                foreach (PreviewVideoTableUserControl item in this.videoPanel.Controls)
                {
                    VideoUnitType vu = (VideoUnitType)item.Tag;
                    if (vu.unique_identifier.Equals(csguid))
                    {
                        isConfig = true;
                        if (queryProgressTimer != null)
                        {
                            queryProgressTimer.Stop();
                            queryProgressTimer.Tick -= OnQueryRate;
                        }
                        // TableOrder was set when the box was added, so it equals the unit's index
                        // only while the panel is rebuilt after each reorder.
                        this.selectRowIdx = item.TableOrder;
                        this.selectedTableUser = item;
                        VideoUnitNode vunode = (VideoUnitNode)this.videoNode.Children[this.selectRowIdx];
                        this.volumeTrackBar.Value = vunode.Obj.volume;
                        this.volumeLabel.Text = "" + vunode.Obj.volume;
                        transcodingCheckBox.Checked = vunode.Obj.source == 100 || vunode.Obj.source == 101;
                        if (vunode.Obj.source == 10)
                        {
                            vunode.Progress = 100;
                            GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = false;
                            transcodingCheckBox.Enabled = false;
                        }
                        else if (!File.Exists(vunode.Obj.file_path) && !File.Exists(GobalData.ProjectPath + vunode.Obj.file_path))
                        {
                            vunode.IsBeingConverted = false;
                            vunode.IsConvertFinish = 10;
                            vunode.Progress = 0;
                            GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = true;
                            transcodingCheckBox.Enabled = true;
                        }
                        else
                        {
                            GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = true;
                            transcodingCheckBox.Enabled = true;
                        }

                        transcodingCheckBox.Enabled = vunode.Obj.source != 101 && vunode.IsConvertFinish != 1450;
                        item.OnDisableCheckState(true);
                        if (String.IsNullOrEmpty(vunode.Obj.unique_identifier))
                        {
                            vunode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                        }

                        Alrerel.DynamicallyPre.LedScreen.SetFocusItem(this.screenInfo.DisplayKey, this.selectRowIdx);
                        Alrerel.DynamicallyPre.LedScreen.ChangeVideoMode(this.screenInfo.DisplayKey, vunode.Obj.scale_mode);
                        OnQueryProgress();
                    }
                    else
                    {
                        item.OnDisableCheckState(false);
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
        private PreviewMoreInfoForm infoForm;
        /// <summary>
        /// Runs on WM_NOTICE_DOUBLE. It selects the unit as OnSelectedChange does and opens an info
        /// window at x = 280 + this control's X and y = this control's Y + the middle view's Y. An
        /// earlier info window is closed first, so only one stays open.
        /// </summary>
        private void OnListBoxDoubleClick(string csguid)
        {
            try
            {
                //双击显示更多详情
                int x = 280 + this.Location.X;
                int y = this.Location.Y + GobalData.MainForm.MiddleView.Location.Y;
                PreviewMoreInfoForm listBoxDoubleImageForm = new PreviewMoreInfoForm();
                if (infoForm != null)
                {
                    CloseAlphaForm();
                }
                foreach (PreviewVideoTableUserControl item in this.videoPanel.Controls)
                {
                    VideoUnitType vu = (VideoUnitType)item.Tag;
                    if (vu.unique_identifier.Equals(csguid))
                    {
                        isConfig = true;
                        if (queryProgressTimer != null)
                        {
                            queryProgressTimer.Stop();
                            queryProgressTimer.Tick -= OnQueryRate;
                        }
                        this.selectRowIdx = item.TableOrder;
                        this.selectedTableUser = item;
                        VideoUnitNode vunode = (VideoUnitNode)this.videoNode.Children[this.selectRowIdx];
                        this.volumeTrackBar.Value = vunode.Obj.volume;
                        this.volumeLabel.Text = "" + vunode.Obj.volume;
                        transcodingCheckBox.Checked = vunode.Obj.source == 100 || vunode.Obj.source == 101;
                        if (vunode.Obj.source == 10)
                        {
                            vunode.Progress = 100;
                            GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = false;
                            transcodingCheckBox.Enabled = false;
                        }
                        else if (!File.Exists(vunode.Obj.file_path) && !File.Exists(GobalData.ProjectPath + vunode.Obj.file_path))
                        {
                            vunode.IsBeingConverted = false;
                            vunode.IsConvertFinish = 10;
                            vunode.Progress = 0;
                            GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = true;
                            transcodingCheckBox.Enabled = true;
                        }
                        else
                        {
                            GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = true;
                            transcodingCheckBox.Enabled = true;
                        }
                        string path = UtiltsHelper.OnCheckFileExist(vunode.Obj.file_path);
                        System.IO.FileInfo file = new System.IO.FileInfo(path);
                        listBoxDoubleImageForm.Icon = GobalData.MainForm.Icon;
                        listBoxDoubleImageForm.Location = new Point(x, y);
                        // The codec strings come from the check cache for this path. With no
                        // cached entry, no codec strings are shown.
                        if (GobalData.EncodeConvertInfos.TryGetValue(vunode.Obj.file_path, out ConvertInfo ci))
                        {

                        }

                        // Info text is the extension, last write time in UTC and the size in whole
                        // kilobytes: 1,500,000 bytes gives 1464KB.
                        listBoxDoubleImageForm.Config(file.Extension + "   " + file.LastWriteTimeUtc + "  " + (file.Length / 1024) + "KB" + "\r\n"
                            + (ci != null ? Marshal.PtrToStringUni(ci.Info.encodestr) + "  " + Marshal.PtrToStringUni(ci.Info.audioencodestr) : ""), vunode.Obj.file_path);
                        listBoxDoubleImageForm.Show();
                        infoForm = listBoxDoubleImageForm;
                        transcodingCheckBox.Enabled = vunode.Obj.source != 101 && vunode.IsConvertFinish != 1450;
                        item.OnDisableCheckState(true);
                        if (String.IsNullOrEmpty(vunode.Obj.unique_identifier))
                        {
                            vunode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                        }

                        Alrerel.DynamicallyPre.LedScreen.SetFocusItem(this.screenInfo.DisplayKey, this.selectRowIdx);
                        Alrerel.DynamicallyPre.LedScreen.ChangeVideoMode(this.screenInfo.DisplayKey, vunode.Obj.scale_mode);
                        OnQueryProgress();
                    }
                    else
                    {
                        item.OnDisableCheckState(false);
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
        /// Closes the current info window. Its caller checks infoForm for null first.
        /// </summary>
        public void CloseAlphaForm()
        {
            infoForm.Close();
        }
        #endregion
        #region 画框和样式

        /// <summary>
        /// Turns the border on or off. The four combos follow the checkbox, the preview object is
        /// enabled with 1 or 0, and broder_enable stores the same value. Speed stays locked for
        /// effects 62 and 65. updating guards the events raised while this runs.
        /// </summary>
        private void OnBorderChecked(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                this.updating = true;
                this.borderStyleCmb.Enabled = this.borderCheckBox.Checked;
                this.styleSizeCmb.Enabled = this.borderCheckBox.Checked;
                this.borderSpeedCmb.Enabled = this.borderCheckBox.Checked;
                this.borderEffectsCmb.Enabled = this.borderCheckBox.Checked;
                if (borderCheckBox.Checked)
                {
                    Alrerel.DynamicallyPre.LedScreen.EnableBolderObj(this.screenInfo.DisplayKey, 1);
                    this.videoNode.Obj.broder_enable = 1;
                    int iDisplayEffects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
                    if (iDisplayEffects == 62 || iDisplayEffects == 65)
                    {
                        borderSpeedCmb.Enabled = false;
                    }
                    else
                    {
                        borderSpeedCmb.Enabled = true;
                    }
                }
                else
                {
                    Alrerel.DynamicallyPre.LedScreen.EnableBolderObj(this.screenInfo.DisplayKey, 0);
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
        /// Owner-draws a style entry: the image at e.Index from imageList, then the text shifted
        /// right by the image width (64 in the designer). Both state branches draw the same way.
        /// InitBorderStyle must keep images and items in the same order.
        /// </summary>
        private void OnBorderStyleDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                Rectangle rect = e.Bounds;
                Size imageSize = this.imageList.ImageSize;
                System.Windows.Forms.FontDialog dlg = new System.Windows.Forms.FontDialog();
                Font font = dlg.Font;
                if (e.Index >= 0)
                {
                    string text = (string)this.borderStyleCmb.Items[e.Index];
                    System.Drawing.StringFormat strFmt = new System.Drawing.StringFormat();
                    strFmt.Alignment = System.Drawing.StringAlignment.Near;
                    if (e.State == (System.Windows.Forms.DrawItemState.NoAccelerator |
                System.Windows.Forms.DrawItemState.NoFocusRect))
                    {
                        this.imageList.Draw(e.Graphics, rect.Left, rect.Top, e.Index);

                        e.Graphics.DrawString(text, font,
                            new SolidBrush(Color.Black),
                            rect.Left + imageSize.Width, rect.Top);
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        this.imageList.Draw(e.Graphics, rect.Left, rect.Top, e.Index);

                        e.Graphics.DrawString(text, font,
                            new SolidBrush(Color.Black),
                            rect.Left + imageSize.Width, rect.Top);
                        e.DrawFocusRectangle();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBorderStyleDrawItem >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Applies a new border style. Styles past index 15 other than the last lock the width at
        /// 8. The cached bitmap "convert\M&lt;style&gt;_&lt;width&gt;" is made if missing and sent
        /// to the preview.
        /// </summary>
        private void OnBroderStyleChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                this.updating = true;
                string broderPath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                // Index 7 of the size list is width 8; the unit's border_w is set directly because
                // updating blocks the size handler.
                if (borderStyleCmb.SelectedIndex > 15 && borderStyleCmb.SelectedIndex != borderStyleCmb.Items.Count - 1)
                {
                    styleSizeCmb.Enabled = false;
                    styleSizeCmb.SelectedIndex = 7;
                    selectBroderUnit.border_w = 8;
                }
                else
                {
                    styleSizeCmb.Enabled = true;
                }
                //更新素材边框图片大小
                string newFileName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + newFileName))
                {
                    Bitmap bitmap = FormPublicMethod.OnConvertPicture(broderPath, new Size(64, selectBroderUnit.border_w));
                    bitmap.Save(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + newFileName);
                    bitmap.Dispose();
                    bitmap = null;
                }
                Alrerel.DynamicallyPre.LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + newFileName, "");
                // The unit stores the unscaled source path. Config derives the style name back
                // from this file name.
                selectBroderUnit.file_path = broderPath;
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
        /// Applies a new border width: index + 1, so index 5 gives 6. With style 3 that yields
        /// "M3_6", created once, and the preview switches to it.
        /// </summary>
        private void OnBroderStyleSizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                this.updating = true;
                selectBroderUnit.border_w = this.styleSizeCmb.SelectedIndex + 1;
                string broderPath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                //更新素材边框图片大小
                string newFileName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + newFileName))
                {
                    Bitmap bitmap = FormPublicMethod.OnConvertPicture(broderPath, new Size(64, selectBroderUnit.border_w));
                    bitmap.Save(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + newFileName);
                    bitmap.Dispose();
                    bitmap = null;
                }
                Alrerel.DynamicallyPre.LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + newFileName, "");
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
        /// Applies a new border effect. The preview receives the chosen id with speed index + 1 +
        /// 8.
        /// </summary>
        private void OnBroderEffectsChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                this.updating = true;
                string effect = this.borderEffectsCmb.SelectedItem.ToString();
                int iDisplayEffects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(effect, 3);
                Alrerel.DynamicallyPre.LedScreen.ChangeBolder(this.screenInfo.DisplayKey, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, iDisplayEffects);
                // 65, 66 and 67 are stored as 62, 63 and 64. flicker_grade becomes 4 for every id
                // except 62, 63 and 64, letting Config restore the original choice.
                if (iDisplayEffects == 65)
                {
                    selectBroderUnit.display_effects = 62;
                }
                else if (iDisplayEffects == 66) { selectBroderUnit.display_effects = 63; }
                else if (iDisplayEffects == 67) { selectBroderUnit.display_effects = 64; } else { selectBroderUnit.display_effects = iDisplayEffects; }
                selectBroderUnit.flicker_grade = (iDisplayEffects != 62 && iDisplayEffects != 63 && iDisplayEffects != 64) ? 4 : 0;
                if (iDisplayEffects == 62 || iDisplayEffects == 65)
                {
                    borderSpeedCmb.Enabled = false;
                }
                else
                {
                    borderSpeedCmb.Enabled = true;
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
        /// Applies a new border speed. The preview gets index + 1 + 8 (index 0 gives 9, index 7
        /// gives 16), and the unit stores index + 1, in the range 1..8.
        /// </summary>
        private void OnBroderSpeedChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                this.updating = true;
                string effect = this.borderEffectsCmb.SelectedItem.ToString();
                int iDisplayEffects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(effect, 3);
                Alrerel.DynamicallyPre.LedScreen.ChangeBolder(this.screenInfo.DisplayKey, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, iDisplayEffects);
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

        /// <summary>
        /// Starts play-position polling for the current preview. The labels reset, the display key
        /// is captured for OnQueryRate, and the total length is shown. A new WinForms timer is
        /// created with its default 100 ms interval.
        /// </summary>
        private void OnQueryProgress()
        {
            GobalData.MainForm.MiddleView.nowTimeLabel.Text = "0:00:00";
            GobalData.MainForm.MiddleView.totalTimeLabel.Text = "0:00:00";
            displayScreen = screenInfo.DisplayKey;
            int totalTime = LedScreen.GetVideoLen(displayScreen);
            // A first reading of 0 is retried once before the label is filled.
            if (totalTime == 0)
            {
                totalTime = LedScreen.GetVideoLen(displayScreen);
            }
            // The length is in seconds: 3725 gives "1:02:05", with hours unpadded and minutes and
            // seconds padded to two digits.
            TimeSpan ts = new System.TimeSpan(0, 0,  totalTime);
            GobalData.MainForm.MiddleView.totalTimeLabel.Text = String.Format("{0}:{1}:{2}", ts.Hours, string.Format("{0:00}", ts.Minutes), string.Format("{0:00}", ts.Seconds));
            queryProgressTimer = new System.Windows.Forms.Timer();
            queryProgressTimer.Tick += new EventHandler(OnQueryRate);
            queryProgressTimer.Start();
        }
        /// <summary>
        /// 初始化模式
        /// </summary>
        private void InitBroderDisplayEffects()
        {
            // Fills the effect list with translated names in GobalData.BorderDisplayEffects
            // enumeration order. Ids are later found by name through
            // OnDisplayEffectNameGetEffectIndex, and Config selects items by the translated
            // string.
            try
            {
                updating = true;
                borderEffectsCmb.Items.Clear();
                int key = 0;
                String value = "";
                foreach (var item in GobalData.BorderDisplayEffects)
                {
                    key = item.Key;
                    value = GobalData.allcatalog.GetString(item.Value);
                    borderEffectsCmb.Items.Add(value);
                }
                updating = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitBroderDisplayEffects >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 初始化速度
        /// </summary>
        private void InitBroderSpeed()
        {
            // Both speed and width lists hold 1..8, so a list index is always the value minus 1.
            borderSpeedCmb.Items.Clear();
            for (int i = 1; i <= 8; ++i)
            {
                borderSpeedCmb.Items.Add(i);
            }

            styleSizeCmb.Items.Clear();
            for (int i = 1; i <= 8; ++i)
            {
                this.styleSizeCmb.Items.Add(i);
            }
        }
        /// <summary>
        /// 初始化边框样式
        /// </summary>
        private void InitBorderStyle()
        {
            // Adds style names from treePanelView.BroderStrs and images from
            // GobalData.BroderImages at the same index i, which OnBorderStyleDrawItem depends on.
            try
            {


                this.borderStyleCmb.Items.Clear();
                this.imageList.Images.Clear();
                for (int i = 0; i < GobalData.MainForm.LeftView.treePanelView.BroderStrs.Count; ++i)
                {
                    this.borderStyleCmb.Items.Add(GobalData.MainForm.LeftView.treePanelView.BroderStrs[i]);
                    this.imageList.Images.Add(GobalData.BroderImages[i]);
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitBorderStyle >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Shows three translated help paragraphs in one message box.
        /// </summary>
        private void OnScreenBlackLink(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                MessageBox.Show(this, GobalData.allcatalog.GetString("If it can be previewed on PC, but cannot be played on screen, it maybe the problem of video format.")
                                                                           + "\r\n\r\n"
                                                                           + GobalData.allcatalog.GetString("Solution: Try to transcode video, Check Transcoding")
                                                                           + "\r\n\r\n"
                                                                           + GobalData.allcatalog.GetString("If it cannot be solved, please contact with our sales person, they will help you to handle it."),
                                                                           GobalData.allcatalog.GetString("Black screen, without playing video"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnScreenBlackLink >> ERROR>{0:s}", ex.Message);
            }
        }


        /// <summary>
        /// Handles the thumbnail messages. LParam points to an ANSI string holding the unit
        /// identifier. 1118 selects that unit, 1119 opens its info window, and every other message
        /// goes to the base handler.
        /// </summary>
        protected override void DefWndProc(ref System.Windows.Forms.Message m)
        {
            switch (m.Msg)
            {
                case WM_NOTICE:
                    string csguid1 = Marshal.PtrToStringAnsi(m.LParam);
                    OnSelectedChange(csguid1);
                    break;
                case WM_NOTICE_DOUBLE:
                    string csguid2 = Marshal.PtrToStringAnsi(m.LParam);
                    OnListBoxDoubleClick(csguid2);
                    break;
                default:
                    base.DefWndProc(ref m);
                    break;
            }
        }

        /// <summary>
        /// The hidden "stop" button halts preview playback on GobalData.ScreenHandle. Errors are
        /// written to the console.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                Alrerel.DynamicallyPre.LedScreen.StopPlay(GobalData.ScreenHandle);
            }
            catch (System.Exception ex)
            {
                Console.Write(ex.Message);
            }
        }

        #endregion

    }
}
