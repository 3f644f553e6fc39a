/*
 * Checks the programs under a screen before they are sent. Each program gets a problem count for
 * missing media files and empty unit lists, and the counts for a screen are combined into one
 * ProgramsStatus. On some device types the first two video windows of each ticked program are also
 * tested for overlap. The menu handlers use that status for nothing; they select screens through
 * ScreenForm and set up the shared GroupForm with a LedCommThreadType, or they open the firmware
 * tool behind a password dialog. Every handler first clears GobalData.communicationPwd. The
 * firmware handlers stop the broadcast and network timers while the modal tool is open.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;

using System.Windows.Forms;
using System.Net.Sockets;

using System.Timers;
using log4net;


using GNU.Gettext.WinForms;
using GNU.Gettext;
using Dratarex.Utils;
using Alrerel.Xml;
using Ledshow.CRC;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using YBObjectPreview;
namespace LedshowYQ
{
    /// <summary>
    /// LedshowYQMain 主窗体
    /// </summary>
    public partial class LedshowYQMain : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
    {
        /// <summary>
        /// Checks one program's children and returns a ProgramRetVal code as an int:
        /// PROGRAM_STATUS_OK, PROGRAM_FORCE2A when a weather child is present, or 1 when the check
        /// fails. Any exception is logged and also yields 1.
        /// </summary>
        private int CheckProgramValid1(Model.ProgramInfoNode pin)
        {
            // 强制2分区为特殊用法  RET_OK： 0： 正常 1：有一个分区错误 2：为强制模式2分区
            int ret = 1;

            // Any weather child sets this flag, and it is read only once, after the scan has
            // finished.
            Boolean isForce = false;	//是否为强制2分区

            // The whole scan runs inside the try. An exception from a model list or a file lookup
            // skips the final comparison, so ret stays 1.
            try
            {
                // n counts every child, including types that are skipped below. i counts problems,
                // not bad children: a picture, video or colour-text child adds one for every unit
                // whose file is missing, so i can exceed n.
                int n = pin.Obj.Items.Count;
                int i = 0;
                ////对于单节目在编辑界面紫色边框错误显示触发条件检查
                for (int j = 0; j < n; ++j)
                {
                    // The type tests run in the order shown, and the first branch that matches
                    // handles the child. A child that matches no branch still counts toward n.
                    object child = pin.Obj.Items[j];

                    // A picture child counts as one problem when it has no units. Otherwise each
                    // unit's file is looked up as given, then under ProjectPath, then under
                    // ProjectPath plus projectPath, then under ProjectPath plus
                    // projectResourcePicPath.
                    if (child is Model.PictureNode)	//判断当前子节点是不是图片类型
                    {
                        Model.PictureNode pn = (Model.PictureNode)child;
                        // List windows are directory nodes and add no problems.
                        if (pn.Obj.window_type == (int)WindowType.LIST_WINDOW)
                        {
                            //abstract 目录节点 暂时无要检测项目
                        }
                        else
                        {
                            // A null or empty unit list counts as exactly one problem, however
                            // many units the picture would otherwise need.
                            if (pn.Obj.Items == null || pn.Obj.Items.Count == 0)	//判断图片节点是不是有样式
                            {
                                i++;
                            }
                            else
                            {
                                for (int k = 0; k < pn.Obj.Items.Count; ++k)			//遍历图片节点中所有样式
                                {
                                    // Null entries in the unit list are passed over and add
                                    // nothing to i.
                                    if (pn.Obj.Items[k] != null)
                                    {
                                        PictureUnitType o = pn.Obj.Items[k];

                                        // The lookup stops at the first candidate that exists.
                                        // Example: "a.png" is absent from the working directory
                                        // but present at ProjectPath + "a.png". Nothing is
                                        // counted, and the later candidates are not tried.
                                        if (!File.Exists(o.file_path))
                                        {
                                            if (!File.Exists(GobalData.ProjectPath + o.file_path))
                                            {
                                                if (!File.Exists(GobalData.ProjectPath + GobalData.projectPath + o.file_path))
                                                {
                                                    if (!File.Exists(GobalData.ProjectPath + GobalData.projectResourcePicPath + o.file_path))
                                                    {
                                                        // One problem is counted per missing unit. A picture
                                                        // with three units, two of them unresolved, adds 2
                                                        // to i.
                                                        i++;
                                                    }
                                                }

                                            }


                                        }
                                    }

                                }
                            }
                        }


                    }
                    else if (child is Model.WeatherNode)          //判断当前是否为天气预报节点
                    {
                        // Only sets the flag. It decides the return code only when the program
                        // passes as a whole.
                        isForce = true;						//天气预报节点是强制双分区样式
                    }
                    else if (child is Model.VideoNode)            //判断当前是否为视频类型
                    {
                        Model.VideoNode vn = (Model.VideoNode)child;
                        // Only DAT and movie video types are checked for files. Any other
                        // video_type falls through and adds nothing to i.
                        if (vn.Obj.video_type == (int)VideoTypeEnum.VIDEO_DAT || vn.Obj.video_type == (int)VideoTypeEnum.VIDEO_MOVIE)
                        {
                            // A file-checked video with no units counts as one problem.
                            if (vn.Obj.video_unit == null || vn.Obj.video_unit.Count == 0)
                            {
                                i++;
                            }
                            else
                            {
                                foreach (VideoUnitType videoUnitType in vn.Obj.video_unit)
                                {
                                    // TV-source units have no file, so they are neither looked up
                                    // nor counted.
                                    if (videoUnitType.source == (int)VideoSourceType.MEDIA_TV)
                                    {
                                        continue;
                                    }
                                    // src_file_path is tried first and file_path only if no src
                                    // path was found. The unit counts as one problem only when the
                                    // final path does not exist either.
                                    string path = videoUnitType.src_file_path;
                                    // After each miss, path is overwritten with the next
                                    // candidate, so it always holds the last one tried. Unlike the
                                    // picture and colour-text lookups, this chain also tries
                                    // projectResourcePath, giving five candidates in all.
                                    if (!File.Exists(path))
                                    {
                                        path = GobalData.ProjectPath + videoUnitType.src_file_path;
                                        if (!File.Exists(path))
                                        {
                                            path = GobalData.ProjectPath + GobalData.projectPath + videoUnitType.src_file_path;
                                        }
                                        if (!File.Exists(path))
                                        {
                                            path = GobalData.ProjectPath + GobalData.projectResourcePath + videoUnitType.src_file_path;
                                        }
                                        if (!File.Exists(path))
                                        {
                                            path = GobalData.ProjectPath + GobalData.projectResourcePicPath + videoUnitType.src_file_path;
                                        }

                                    }
                                    // When none of the five src_file_path candidates exists, the
                                    // same five-step chain runs on file_path. It replaces the
                                    // value left in path.
                                    if (!File.Exists(path))
                                    {
                                        path = videoUnitType.file_path;
                                        if (!File.Exists(path))
                                        {
                                            path = GobalData.ProjectPath + videoUnitType.file_path;
                                        }
                                        if (!File.Exists(path))
                                        {
                                            path = GobalData.ProjectPath + GobalData.projectPath + videoUnitType.file_path;
                                        }
                                        if (!File.Exists(path))
                                        {
                                            path = GobalData.ProjectPath + GobalData.projectResourcePath + videoUnitType.file_path;
                                        }
                                        if (!File.Exists(path))
                                        {
                                            path = GobalData.ProjectPath + GobalData.projectResourcePicPath + videoUnitType.file_path;
                                        }

                                    }

                                    // The count covers file-backed units only. Two units where
                                    // neither path resolves add 2, and TV units skipped above add
                                    // nothing.
                                    if (!File.Exists(path))
                                    {
                                        i++;
                                    }
                                }
                            }
                        }
                    }
                    else if (child is Model.ColorTextNode)   //判断当前是否为彩文类型
                    {
                        Model.ColorTextNode ctn = (Model.ColorTextNode)child;
                        // A colour-text child with a null or empty item list counts as one
                        // problem.
                        if (ctn.Obj.Items == null || ctn.Obj.Items.Count == 0)	//判断彩文节点是不是有样式
                        {
                            i++;
                        }
                        else
                        {
                            for (int k = 0; k < ctn.Obj.Items.Count; ++k)			//遍历彩文节点中所有样式
                            {
                                // Items may hold two unit types that are checked by the same
                                // rules. Any other item type is passed over without a check.
                                if (ctn.Obj.Items[k] is PictureColorfulUnitType)
                                {
                                    PictureColorfulUnitType p = (PictureColorfulUnitType)(ctn.Obj.Items[k]);
                                    // Units with order -10 are not file-backed and are not
                                    // checked.
                                    if (p.order == -10)
                                    {
                                        continue;
                                    }
                                    string path = null;
                                    path = p.file;
                                    // The colourful unit's file field goes through the same
                                    // four-step lookup as a picture unit.
                                    if (!File.Exists(path))
                                    {
                                        if (!File.Exists(GobalData.ProjectPath + path))
                                        {
                                            if (!File.Exists(GobalData.ProjectPath + GobalData.projectPath + path))
                                            {
                                                if (!File.Exists(GobalData.ProjectPath + GobalData.projectResourcePicPath + path))
                                                {
                                                    i++;
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (ctn.Obj.Items[k] is PictureColorfulStyleUnitType)
                                {
                                    // Style units follow the colourful-unit rules: order -10 is
                                    // skipped, the four-step lookup is used, and one problem is
                                    // counted per unresolved file.
                                    PictureColorfulStyleUnitType p = (PictureColorfulStyleUnitType)(ctn.Obj.Items[k]);
                                    if (p.order == -10)
                                    {
                                        continue;
                                    }
                                    string path = null;
                                    path = p.file;
                                    if (!File.Exists(path))
                                    {
                                        if (!File.Exists(GobalData.ProjectPath + p.file))
                                        {
                                            if (!File.Exists(GobalData.ProjectPath + GobalData.projectPath + p.file))
                                            {
                                                if (!File.Exists(GobalData.ProjectPath + GobalData.projectResourcePicPath + p.file))
                                                {
                                                    i++;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (child is Model.AnimationNode)								//判断当前是否为动画类型
                    {
                        // Animation children are matched but have no check. They raise n without
                        // raising i, which makes a pass more likely.
                        Model.AnimationNode an = (Model.AnimationNode)child;
                    }
                    else if (child is Model.DatabaseNode)          //判断当前是否为数据库类型
                    {
                        Model.DatabaseNode dn = (Model.DatabaseNode)child;
                        // A database child is a problem only when it has no db_unit entries.
                        // Unlike the picture and colour-text branches, db_unit is not checked for
                        // null before Count.
                        if ((dn.Obj.db_unit.Count <= 0))					//判断数据库节点是不是有样式
                        {
                            i++;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else if (child is Model.DynamicNode)          //动态节点
                    {
                        Model.DynamicNode DL = (Model.DynamicNode)child;
                        // A dynamic child with zero items counts as one problem, and the loop
                        // moves to the next child.
                        if ((DL.Obj.Items.Count <= 0))					//判断动态节点是不是有样式
                        {
                            i++;
                        }
                        else
                        {
                            // At least one non-null source is needed. A list holding only null
                            // entries counts as one problem.
                            int cout = 0;

                            for (int k = 0; k < DL.Obj.Items.Count; ++k)			//遍历动态节点中所有数据源
                            {
                                // Only non-null entries are counted, so a list of two nulls yields
                                // cout 0 and one problem.
                                if (DL.Obj.Items[k] != null)
                                {
                                    DynamicUnitType p = (DL.Obj.Items[k]);
                                    cout++;
                                }
                            }

                            if (cout <= 0)
                            {
                                i++;
                            }
                            else
                            {
                                continue;
                            }
                        }
                    }
                    else if (child is Model.TTSNode)          //合成语音节点
                    {
                        Model.TTSNode DL = (Model.TTSNode)child;
                        // A TTS child with zero items counts as one problem.
                        if ((DL.Obj.Items.Count <= 0))					//判断合成语音节点是不是有样式
                        {
                            i++;
                        }
                        else
                        {
                            // Same rule as the dynamic node: at least one non-null item.
                            int cout = 0;

                            for (int k = 0; k < DL.Obj.Items.Count; ++k)			//遍历合成语音节点中所有数据源
                            {
                                if (DL.Obj.Items[k] != null)
                                {
                                    TTSUnitType p = (DL.Obj.Items[k]);
                                    cout++;
                                }
                            }

                            if (cout <= 0)
                            {
                                i++;
                            }
                            else
                            {
                                continue;
                            }
                        }
                    }
                    else
                    {
                        //其它类型,跳过，再次循环
                        continue;
                    }
                }
                // The program passes while problems stay below the child count. Example: 3
                // children, one picture with one missing file gives i = 1, and 3 > 1 passes. One
                // video child with two missing files gives i = 2, and 1 > 2 fails.
                if (n > i)
                {
                    // The weather flag changes only which success code is returned. A failing
                    // program returns 1 whether or not it has a weather child.
                    ret = isForce ? (int)ProgramRetVal.PROGRAM_FORCE2A : (int)ProgramRetVal.PROGRAM_STATUS_OK;
                }

            }
            catch (Exception ex)
            {
                // Only the exception message is logged. ret stays 1, so callers see an exception
                // as a failed program.
                logger.ErrorFormat("CheckProgramValid >> ERROR>{0:s}", ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// 检测节目是否合法
        /// </summary>
        /// <param name="select_node">树节点</param>
        /// <returns></returns>
        public GobalData.ProgramsStatus CheckProgramsValid(TreeNode select_node,bool isScreenNode = false)
        {
            try
            {
                // With isScreenNode set, the given node is treated as the screen itself. Otherwise
                // the screen is found from the given node through GobalData.GetScreenNode.
                TreeNode treenode = isScreenNode ? select_node : GobalData.GetScreenNode(select_node);

                if (treenode == null)
                {
                    // A node with no screen above it gives Programs_InValidScreen before any
                    // program is read.
                    return GobalData.ProgramsStatus.Programs_InValidScreen;
                }
                Boolean bIsForceFlag = false;	//是否为强制模式

                // n counts every child of the screen node, including nodes whose Tag is not a
                // ProgramInfoNode. Those nodes are neither checked nor counted as unticked.
                int n = treenode.Nodes.Count;
                // Counts programs that pass, OK or force mode. Any count above zero gives a status
                // that allows sending.
                int err = 0;
                int unCheckedCount = 0;
                for (int j = 0; j < n; j++)
                {
                    TreeNode p_treenode = treenode.Nodes[j];
                    // Only nodes tagged with a program model take part. Other child nodes are
                    // passed over.
                    if (p_treenode.Tag is Model.ProgramInfoNode)
                    {
                        Model.ProgramInfoNode pin = (Model.ProgramInfoNode)p_treenode.Tag;
                        // Unticked programs are skipped and counted, so an all-unticked screen can
                        // be told apart from one where nothing passed.
                        if (pin.Obj.is_checked == BASE_DATA.COLORLIB_NO)
                        {
                            unCheckedCount++;
                            continue;
                        }

                        // The overlap check runs only for device types from 1880 upward that fall
                        // outside the SCREEN_8280..CIP510 range. A single overlapping program
                        // returns at once, and later programs are not checked.
                        int dt = Convert.ToInt32(pin.Obj.DeviceType);
                        //1880系列屏幕
                        if (dt >= 1880 && (dt < (int)SCREENSERIAL.SCREEN_8280 || dt > (int)SCREENSERIAL.CIP510))
                        {
                            // An overlap returns VideosOverLap at once, even when earlier programs
                            // have already passed, because err is not consulted.
                            if (OnCheckVideoOverLap(pin))
                            {
                                return GobalData.ProgramsStatus.VideosOverLap;
                            }
                        }

                        // A screen node passed in directly goes to CheckProgramValid1, which reads
                        // the model. Otherwise the tree-node overload is used. Both are read with
                        // the same return codes.
                        if (isScreenNode)
                        {
                            int ret1 = CheckProgramValid1(pin);
                            // Any other code, including 1 from a failed check, leaves err and the
                            // force flag unchanged.
                            if (ret1 == (int)ProgramRetVal.PROGRAM_STATUS_OK)
                            {
                                err++;
                            }
                            else if (ret1 == (int)ProgramRetVal.PROGRAM_FORCE2A)
                            {

                                err++;
                                bIsForceFlag = true;
                            }
                        }
                        else
                        {
                            // The tree-node overload is called with the program's tree node rather
                            // than its model. Its result is compared against the same
                            // ProgramRetVal codes.
                            int ret = CheckProgramValid(p_treenode);
                            if (ret == (int)ProgramRetVal.PROGRAM_STATUS_OK)
                            {
                                err++;
                            }
                            else if (ret == (int)ProgramRetVal.PROGRAM_FORCE2A) //强制模式2分区
                            {

                                err++;
                                bIsForceFlag = true;
                            }
                        }
                        
                    }

                }
                // Any passing program wins over the other outcomes. Force mode is reported when at
                // least one passing program had it.
                if (err > 0)
                {
                    // Example: two ticked programs, one OK and one returning PROGRAM_FORCE2A. err
                    // is 2 and the flag is set, so the status is Programs_Error_Force.
                    return ((bIsForceFlag) ? GobalData.ProgramsStatus.Programs_Error_Force : GobalData.ProgramsStatus.Programs_NoModified);
                }
                else if (unCheckedCount == n)
                {
                    // This status needs every child to be an unticked program. An empty screen
                    // also lands here, because n and unCheckedCount are both 0. Example: three
                    // children, two unticked programs and one other node, give 2 against 3 and
                    // fall through to Programs_NoValid.
                    return GobalData.ProgramsStatus.Programs_NoSelectProgram;
                }
                else
                {
                    // Reached when at least one child was not an unticked program and no ticked
                    // program passed.
                    return GobalData.ProgramsStatus.Programs_NoValid;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("CheckProgramsValid >> ERROR>{0:s}", ex.Message);
                // Any exception, including one from the overlap test or a device-type conversion,
                // gives Error. Counts gathered so far are discarded.
                return GobalData.ProgramsStatus.Error;
            }
        }

        /// <summary>
        /// 节目视频重叠检测
        /// </summary>
        /// <param name="pin">节目节点</param>
        private Boolean OnCheckVideoOverLap(Model.ProgramInfoNode pin)
        {
            try
            {

                // Videos are taken from pin.Children in order. Only the first two are kept, so a
                // third or later video is never compared.
                Model.VideoNode vn1 = null;
                Model.VideoNode vn2 = null;
                foreach (Model.AbstractTreeNode node in pin.Children)
                {
                    if (node is Model.VideoNode)
                    {
                        if (vn1 == null)
                        {
                            vn1 = (Model.VideoNode)node;
                        }
                        else if (vn2 == null)
                        {
                            vn2 = (Model.VideoNode)node;
                        }
                    }
                }
                int n = 0;
                // With no first video all edges stay 0. With no second video the comparison is
                // skipped and the method returns false.
                int x1 = 0, y1 = 0, xw1 = 0, yh1 = 0;
                if (vn1 != null)
                {
                    if (n == 1)
                    {
                        return false;
                    }
                    // The right and bottom edges are position plus size. Example: x 0 and w 10
                    // give xw1 = 10. The strict comparisons below treat that edge as exclusive.
                    x1 = vn1.Obj.x;
                    y1 = vn1.Obj.y;
                    xw1 = x1 + vn1.Obj.w;
                    yh1 = y1 + vn1.Obj.h;
                }

                if (vn2 != null)
                {
                    // The second window's edges are derived the same way as the first window's.
                    int x2 = vn2.Obj.x;
                    int y2 = vn2.Obj.y;
                    int xw2 = x2 + vn2.Obj.w;
                    int yh2 = y2 + vn2.Obj.h;

                    // Tests whether the two video rectangles share any interior area, including
                    // identical or crossing windows. The comparisons are strict, so edges that only touch do
                    // not count. Example: video 1 at (0,0) size 10x10 and video 2 at (5,5) put x2
                    // = 5 and y2 = 5 inside 0..10, so the result is true. Video 2 at (10,0) does
                    // not count, because 10 < 10 is false.
                    if ((x1 > x2 && x1 < xw2 && y1 > y2 && y1 < yh2) || (xw1 > x2 && xw1 < xw2 && y1 > y2 && y1 < yh2) || (xw1 > x2 && xw1 < xw2 && yh1 > y2 && yh1 < yh2) || (x1 > x2 && x1 < xw2 && yh1 > y2 && yh1 < yh2)
                        || (x1 < xw2 && x2 < xw1 && y1 < yh2 && y2 < yh1))
                    {
                        return true;
                    }
                    // Mirrors the corner tests above with the roles swapped: it asks whether a
                    // corner of video 2 lies strictly inside video 1.
                    if ((x2 > x1 && x2 < xw1 && y2 > y1 && y2 < yh1) || (xw2 > x1 && xw2 < xw1 && y2 > y1 && y2 < yh1) || (xw2 > x1 && xw2 < xw1 && yh2 > y1 && yh2 < yh1) || (x2 > x1 && x2 < xw1 && yh2 > y1 && yh2 < yh1))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is logged, and the method then returns false as if there were no
                // overlap.
                logger.ErrorFormat("OnCheckVideoOverLap >> ERROR>{0:s}", ex.Message);
            }
            return false;
        }

        /// <summary>
        /// 打开故障修复工具切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFirmwareMaintenanceToolStripMenuItemClick(object sender, System.EventArgs e)
        {
            try
            {
                // Cleared first, so no password left over from an earlier job is sent to this
                // screen.
                GobalData.communicationPwd = "";
                // The tool targets the screen that holds whatever node is currently selected in
                // the program tree.
                TreeNode treeNode = this.LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode screenTreeNode = GobalData.GetScreenNode(treeNode);
                if (screenTreeNode == null)
                {
                    // With no screen above the selection, a message is shown, and no dialog or
                    // timer is touched.
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Scene Node!"));
                    return;
                }

                Model.ScreenNode sn = (Model.ScreenNode)screenTreeNode.Tag;
                // Cards in the 8280..CIP510 range with van_user "pwd" use a communication password
                // per seq_id. A remembered password skips the dialog. Other cards use the general
                // password form, which must close with result 0 or 1.
                if (sn.Obj.van_user.Equals("pwd") 
					&& sn.Obj.device_type >= (int)SCREENSERIAL.SCREEN_8280
					&& sn.Obj.device_type <= (int)SCREENSERIAL.CIP510
                    ) 
                {

                    //用户管理卡的密码验证
                    // 判断当前屏幕是否已经输入了密码，且没有保存密码。
                    string strSeqType = "";
                    // RememberCommunicationPwds is keyed by seq_id. On a hit the stored value is
                    // copied into communicationPwd, and no dialog appears.
                    if (!GobalData.RememberCommunicationPwds.TryGetValue(sn.Obj.seq_id, out strSeqType))
                    {
                        // The communication-password dialog is configured with this screen's
                        // seq_id and shown modally.
                        LedshowYQ.GlobalView.PasswordCommunicationForm Password_Communication_Form = new LedshowYQ.GlobalView.PasswordCommunicationForm();
                        Password_Communication_Form.Icon = this.Icon;
                        Password_Communication_Form.Config(sn.Obj.seq_id, true);
                        Password_Communication_Form.ShowDialog();
                        // m_bModalClose false means the dialog was dismissed, so nothing further
                        // happens.
                        if (Password_Communication_Form.m_bModalClose == false)
                        {
                            return;
                        }
                    }
                    else
                    {
                        GobalData.communicationPwd = strSeqType;
                    }
                }
                else
                {
                    LedshowYQ.GlobalView.PasswordForm passwordForm = new LedshowYQ.GlobalView.PasswordForm();
                    passwordForm.Icon = this.Icon;
                    // The general password form is configured with an empty string before it is
                    // shown.
                    passwordForm.Config("");
                    passwordForm.ShowDialog();
                    if (passwordForm.m_bModalClose == false)
                    {
                        return;
                    }
                    // Any close result other than 0 or 1 ends the handler before the timers are
                    // stopped.
                    if (passwordForm.m_nCloseResult == 0 || passwordForm.m_nCloseResult == 1)
                    {
                    }
                    else
                    {
                        return;
                    }
                }

                // The broadcast and network timers are stopped while the modal firmware dialog
                // runs and restarted after it. The catch block restarts them too, so an exception
                // does not leave them off.
                this.BroadTimer.Enabled = false;     //关闭广播定时器
                this.BroadTimerSecondRecv.Enabled = false;     //关闭广播定时器
                if (PCNetworkTimer != null)
                {
                    this.PCNetworkTimer.Enabled = false;
                }


                // The firmware form is given the selected screen node and GobalData.DeviceListXml.
                LedshowYQ.CommView.FirmwareForm fwf = new LedshowYQ.CommView.FirmwareForm(sn,GobalData.DeviceListXml);
                fwf.Icon = this.Icon;

                fwf.ShowDialog();


                // The timers are re-enabled only after the modal firmware form has closed.
                this.BroadTimer.Enabled = true;
                this.BroadTimerSecondRecv.Enabled = true;
                if (PCNetworkTimer != null)
                {
                    this.PCNetworkTimer.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // Each timer is re-enabled only when its field is set, so the recovery itself does
                // not throw on a missing timer.
                if (BroadTimer != null)
                {
                    this.BroadTimer.Enabled = true;
                }
                if (BroadTimerSecondRecv != null)
                {
                    this.BroadTimerSecondRecv.Enabled = true;
                }
                if (PCNetworkTimer != null)
                {
                    this.PCNetworkTimer.Enabled = true;
                }

                // Only the exception message is logged, and no message box is shown.
                logger.ErrorFormat("OnFirmwareMaintenanceToolStripMenuItemClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 发送程序菜单事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGroupSendProgramToolStripMenuItemClick(object sender, System.EventArgs e)
        {
            GobalData.communicationPwd = "";
            string title = GobalData.allcatalog.GetString("Group send program") + "-" + GobalData.allcatalog.GetString("Select Screen");
            // ScreenForm offers all of GobalData.ScreenNodes. Its Screens and ScreenTreeNodes are
            // read back only after the dialog closes with OK.
            LedshowYQ.GlobalView.ScreenForm screen_form = new LedshowYQ.GlobalView.ScreenForm(GobalData.ScreenNodes);
            screen_form.Text = title;
            screen_form.Icon = this.Icon;
            // Any result other than OK ends the handler and leaves GroupForm untouched.
            if (screen_form.ShowDialog() == DialogResult.OK)
            {
                // GroupForm is created on first use and then kept on the main form for all later
                // group jobs.
                if (this.GroupForm == null)
                {
                    this.GroupForm = new LedshowYQ.GroupManageView.GroupSendForm();
                }
                // ScreenTreeNodes and Config must be set on every use because GroupForm is shared
                // between all group jobs.
                this.GroupForm.ScreenTreeNodes = screen_form.ScreenTreeNodes;
                // The job type passed to Config picks what GroupForm sends. Here it is the program
                // send to every chosen screen.
                this.GroupForm.Config(screen_form.Screens, LedCommThreadType.PlayProgram);
                this.GroupForm.Text = GobalData.allcatalog.GetString("Group send program");
                this.GroupForm.Icon = this.Icon;
                this.GroupForm.ShowDialog();
            }
        }

        /// <summary>
        /// 群发设置屏参菜单事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGroupManageSetScreenParamToolStripMenuItemClick(object sender, System.EventArgs e)
        {
            // Cleared before the confirmation, so a cancelled run still leaves the password empty.
            GobalData.communicationPwd = "";
            string caption = GobalData.allcatalog.GetString("Prompt");
            string message = GobalData.allcatalog.GetString("After setup parameters,the program and timer switch will be cleared,brightness will restore to the max ,continue?") 
                + "(" + GobalData.allcatalog.GetString("If the screen parameter is not modified, the program is not deleted") + ")";
            // Parameters are reset only after the user confirms, because the warning says programs
            // and switch timers are cleared. Cancel does nothing further.
            if (MessageBox.Show(message,
                    caption,
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Exclamation) != DialogResult.OK)
            {
                string failure = GobalData.allcatalog.GetString("Cancel the screen parameters setting!");
            }
            else
            {
                // Screen selection happens only after the warning has been accepted.
                string group_manage_set_screen_param_text = GobalData.allcatalog.GetString("Group reset Screen Parameters") + "-" + GobalData.allcatalog.GetString("Select Screen");
                LedshowYQ.GlobalView.ScreenForm screen_form = new LedshowYQ.GlobalView.ScreenForm(GobalData.ScreenNodes);
                screen_form.Text = group_manage_set_screen_param_text;
                screen_form.Icon = this.Icon;
                if (screen_form.ShowDialog() == DialogResult.OK)
                {
                    if (this.GroupForm == null)
                    {
                        this.GroupForm = new LedshowYQ.GroupManageView.GroupSendForm();
                    }
                    this.GroupForm.ScreenTreeNodes = screen_form.ScreenTreeNodes;
                    // The ResetScreenParameters job is sent to every chosen screen.
                    this.GroupForm.Config(screen_form.Screens, LedCommThreadType.ResetScreenParameters);
                    this.GroupForm.Text = GobalData.allcatalog.GetString("Group reset Screen Parameters");
                    this.GroupForm.Icon = this.Icon;
                    this.GroupForm.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Asks for the target screens and then the brightness settings. A Brightness job runs only
        /// when both dialogs end with OK.
        /// </summary>
        private void OnGroupBrightnessToolStripMenuItemClick(object sender, System.EventArgs e)
        {
            try
            {
                GobalData.communicationPwd = "";
                LedshowYQ.GlobalView.ScreenForm screen_form = new LedshowYQ.GlobalView.ScreenForm(GobalData.ScreenNodes);
                screen_form.Text = GobalData.allcatalog.GetString("Group adjust brightness") + "-" + GobalData.allcatalog.GetString("Select Screen");
                screen_form.Icon = this.Icon;
                if (screen_form.ShowDialog() == DialogResult.OK)
                {
                    string title = GobalData.allcatalog.GetString("Group adjust brightness");
                    // The brightness dialog opens on this.ScreenNode. Its results are copied into
                    // GroupForm before ShowDialog, which runs the job.
                    LedshowYQ.CommView.BrightnessForm brightness_form = new LedshowYQ.CommView.BrightnessForm(this.ScreenNode, true);
                    // The brightness dialog is built on this.ScreenNode, not on any of the chosen
                    // screens.
                    brightness_form.Icon = this.Icon;
                    brightness_form.Text = title;
                    // The brightness dialog receives the full screen list, not only the screens
                    // chosen in the picker.
                    brightness_form.ScreenNodes = GobalData.ScreenNodes;
                    if (brightness_form.ShowDialog() == DialogResult.OK)
                    {
                        if (this.GroupForm == null)
                        {
                            this.GroupForm = new LedshowYQ.GroupManageView.GroupSendForm();
                        }
                        this.GroupForm.ScreenTreeNodes = screen_form.ScreenTreeNodes;
                        this.GroupForm.Config(screen_form.Screens, LedCommThreadType.Brightness);
                        this.GroupForm.Text = title;
                        // Value, mode, data and MFCBrightness are copied from the brightness
                        // form's fields after Config and before ShowDialog.
                        this.GroupForm.SendValue = brightness_form.ligth;
                        this.GroupForm.ThreadTypeMode = brightness_form.mode;
                        this.GroupForm.ThreadTypeData = brightness_form.lightVal;
                        this.GroupForm.VMF = brightness_form.MFCBrightness;
                        this.GroupForm.Icon = this.Icon;
                        this.GroupForm.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                // The log tag here differs from the method name. Only the exception message is
                // recorded.
                logger.ErrorFormat("brightnessToolStripMenuItem_Click >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Asks for target screens, then opens ScreenDisplayForm for the screen of the selected
        /// tree node, and runs a ScreenSwitch job when it closes with OK.
        /// </summary>
        private void OnGroupScreenSwitchToolStripMenuItemClick(object sender, System.EventArgs e)
        {
            try
            {
                GobalData.communicationPwd = "";
                LedshowYQ.GlobalView.ScreenForm screen_form = new LedshowYQ.GlobalView.ScreenForm(GobalData.ScreenNodes);
                // The screen picker for this job is given an empty title.
                screen_form.Text = "";
                screen_form.Icon = this.Icon;
                if (screen_form.ShowDialog() == DialogResult.OK)
                {
                    // The selected tree node must lie under a screen. screenTreeNode is not
                    // checked for null here, so an exception from it is caught and logged.
                    TreeNode treeNode = this.LeftView.treePanelView.programTreeView.SelectedNode;
                    TreeNode screenTreeNode = GobalData.GetScreenNode(treeNode);
                    Model.ScreenNode sn = (Model.ScreenNode)screenTreeNode.Tag;
                    ScreenType screen_obj = sn.Obj;

                    string title = GobalData.allcatalog.GetString("Group time for switch");
                    // The display form is built on the selected screen, but it is handed the list
                    // of chosen screens.
                    LedshowYQ.CommView.ScreenDisplayForm form = new LedshowYQ.CommView.ScreenDisplayForm(sn, true);
                    form.ScreenNodes = screen_form.Screens;
                    form.Icon = this.Icon;
                    form.Text = title;
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        if (this.GroupForm == null)
                        {
                            this.GroupForm = new LedshowYQ.GroupManageView.GroupSendForm();
                        }
                        // Unlike the other group jobs, ScreenTreeNodes is not assigned here, so
                        // GroupForm keeps whatever value it already holds.
                        this.GroupForm.Config(screen_form.Screens, LedCommThreadType.ScreenSwitch);
                        // The window title has no "Select Screen" suffix because it names the
                        // running job.
                        this.GroupForm.Text = title;
                        this.GroupForm.Icon = this.Icon;
                        this.GroupForm.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("screenSwitchToolStripMenuItem_Click >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Sets one volume on every chosen screen. The dialog starts from the selected screen's
        /// value, and the new value is stored in the models before the SetVolume job runs.
        /// </summary>
        private void OnGroupVolumeToolStripMenuItemClick(object sender, System.EventArgs e)
        {
            try
            {
                GobalData.communicationPwd = "";
                TreeNode treeNode = this.LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode screenTreeNode = GobalData.GetScreenNode(treeNode);
                // Unlike the screen-switch handler, a missing screen selection is reported here
                // before the picker opens.
                if (screenTreeNode == null)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Screen Node!"));
                    return;
                }
                string title = GobalData.allcatalog.GetString("Group volume") + "-" + GobalData.allcatalog.GetString("Select Screen");
                LedshowYQ.GlobalView.ScreenForm screen_form = new LedshowYQ.GlobalView.ScreenForm(GobalData.ScreenNodes);
                screen_form.Icon = this.Icon;
                screen_form.Text = title;
                if (screen_form.ShowDialog() == DialogResult.OK)
                {
                    // The selected screen only seeds the dialog. It is updated below only when it
                    // is among the chosen screens.
                    Model.ScreenNode sn = (Model.ScreenNode)screenTreeNode.Tag;
                    ScreenType screen_obj = sn.Obj;
                    LedshowYQ.GroupManageView.GroupSetVolumeForm form = new LedshowYQ.GroupManageView.GroupSetVolumeForm();
                    form.Icon = this.Icon;
                    // The dialog starts from the selected screen's volume, or from the application
                    // default when the screen has no model object.
                    form.Volume = (screen_obj != null) ? screen_obj.volume : GobalData.AppSoftConfigInfo.VideoVolume;
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        int volume = form.Volume;
                        // The chosen volume is stored as the application default and in every
                        // selected screen's model before the send job runs.
                        GobalData.AppSoftConfigInfo.VideoVolume = volume;
                        // Only the chosen screens have their model volume changed. Other screens
                        // keep their previous value.
                        foreach (Model.ScreenNode s_n in screen_form.Screens)
                        {
                            s_n.Obj.volume = volume;
                        }
                        if (this.GroupForm == null)
                        {
                            this.GroupForm = new LedshowYQ.GroupManageView.GroupSendForm();
                        }
                        this.GroupForm.ScreenTreeNodes = screen_form.ScreenTreeNodes;
                        // The SetVolume job is configured with the same list whose models were
                        // just updated.
                        this.GroupForm.Config(screen_form.Screens, LedCommThreadType.SetVolume);
                        this.GroupForm.Text = GobalData.allcatalog.GetString("Group volume");
                        this.GroupForm.Icon = this.Icon;
                        this.GroupForm.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnGroupVolumeToolStripMenuItemClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Runs a CorrectSysTime job on the chosen screens. There is no extra settings dialog and
        /// no error handling.
        /// </summary>
        private void OnGroupCorrectionTimeToolStripMenuItemClick(object sender, System.EventArgs e)
        {
            GobalData.communicationPwd = "";
            string title = GobalData.allcatalog.GetString("Group correction time") + "-" + GobalData.allcatalog.GetString("Select Screen");
            LedshowYQ.GlobalView.ScreenForm screen_form = new LedshowYQ.GlobalView.ScreenForm(GobalData.ScreenNodes);
            screen_form.Text = title;
            screen_form.Icon = this.Icon;
            if (screen_form.ShowDialog() == DialogResult.OK)
            {
                if (this.GroupForm == null)
                {
                    this.GroupForm = new LedshowYQ.GroupManageView.GroupSendForm();
                }
                this.GroupForm.ScreenTreeNodes = screen_form.ScreenTreeNodes;
                // No mode or value is set before this Config, so the job relies on Config and
                // whatever GroupForm already holds.
                this.GroupForm.Config(screen_form.Screens, LedCommThreadType.CorrectSysTime);
                this.GroupForm.Text = GobalData.allcatalog.GetString("Group correction time");
                this.GroupForm.Icon = this.Icon;
                this.GroupForm.ShowDialog();
            }
        }

        /// <summary>
        /// Turns on the chosen screens through the shared ScreenTurnOff job. Only ThreadTypeMode
        /// differs from the turn-off handler.
        /// </summary>
        private void OnGroupTurnOnToolStripMenuItemClick(object sender, System.EventArgs e)
        {
            GobalData.communicationPwd = "";
            string title = GobalData.allcatalog.GetString("Group turn on") + "-" + GobalData.allcatalog.GetString("Select Screen");
            LedshowYQ.GlobalView.ScreenForm screen_form = new LedshowYQ.GlobalView.ScreenForm(GobalData.ScreenNodes);
            screen_form.Text = title;
            screen_form.Icon = this.Icon;
            if (screen_form.ShowDialog() == DialogResult.OK)
            {
                if (this.GroupForm == null)
                {
                    this.GroupForm = new LedshowYQ.GroupManageView.GroupSendForm();
                }
                this.GroupForm.ScreenTreeNodes = screen_form.ScreenTreeNodes;
                // Turn on and turn off share the ScreenTurnOff job. ThreadTypeMode chooses the
                // action, 1 here for on and 0 in the turn-off handler, and it is set before
                // Config.
                this.GroupForm.ThreadTypeMode = 1;
                this.GroupForm.Config(screen_form.Screens, LedCommThreadType.ScreenTurnOff);
                this.GroupForm.Text = GobalData.allcatalog.GetString("Group turn on");
                this.GroupForm.Icon = this.Icon;
                this.GroupForm.ShowDialog();
            }
        }

        /// <summary>
        /// Turns off the chosen screens. It mirrors the turn-on handler with ThreadTypeMode set to
        /// 0.
        /// </summary>
        private void OnGroupTurnOffToolStripMenuItemClick(object sender, System.EventArgs e)
        {
            GobalData.communicationPwd = "";
            string title = GobalData.allcatalog.GetString("Group turn off") + "-" + GobalData.allcatalog.GetString("Select Screen");
            LedshowYQ.GlobalView.ScreenForm screen_form = new LedshowYQ.GlobalView.ScreenForm(GobalData.ScreenNodes);
            screen_form.Text = title;
            screen_form.Icon = this.Icon;
            if (screen_form.ShowDialog() == DialogResult.OK)
            {
                if (this.GroupForm == null)
                {
                    this.GroupForm = new LedshowYQ.GroupManageView.GroupSendForm();
                }
                this.GroupForm.ScreenTreeNodes = screen_form.ScreenTreeNodes;
                this.GroupForm.ThreadTypeMode = 0;
                this.GroupForm.Config(screen_form.Screens, LedCommThreadType.ScreenTurnOff);
                this.GroupForm.Text = GobalData.allcatalog.GetString("Group turn off");
                this.GroupForm.Icon = this.Icon;
                this.GroupForm.ShowDialog();
            }
        }

        /// <summary>
        /// Queries current firmware information from every chosen screen through GroupForm.
        /// </summary>
        private void OnGroupQueryFirmware(object sender, System.EventArgs e)
        {
            GobalData.communicationPwd = "";

            string title = GobalData.allcatalog.GetString("Group query firmware") + "-" + GobalData.allcatalog.GetString("Select Screen");
            LedshowYQ.GlobalView.ScreenForm screen_form = new LedshowYQ.GlobalView.ScreenForm(GobalData.ScreenNodes);
            screen_form.Text = title;
            screen_form.Icon = this.Icon;
            if (screen_form.ShowDialog() == DialogResult.OK)
            {
                if (this.GroupForm == null)
                {
                    this.GroupForm = new LedshowYQ.GroupManageView.GroupSendForm();
                }
                this.GroupForm.ScreenTreeNodes = screen_form.ScreenTreeNodes;
                // ThreadTypeMode is reset to 0 so a value left by an earlier job on the shared
                // GroupForm is not carried over.
                this.GroupForm.ThreadTypeMode = 0;
                // The QueryCurFirmwareInfo job is configured with the chosen screens, and
                // ShowDialog then runs it.
                this.GroupForm.Config(screen_form.Screens, LedCommThreadType.QueryCurFirmwareInfo);
                this.GroupForm.Text = GobalData.allcatalog.GetString("Group query firmware");
                this.GroupForm.Icon = this.Icon;
                this.GroupForm.ShowDialog();
            }
        }

        /// <summary>
        /// The group firmware tool always uses the general password form. Card type and remembered
        /// passwords are not consulted.
        /// </summary>
        private void OnGroupFirmwareMaintenanceToolStripMenuItemClick(object sender, System.EventArgs e)
        {
            try
            {
                GobalData.communicationPwd = "";
                TreeNode treeNode = this.LeftView.treePanelView.programTreeView.SelectedNode;
                // A screen must be reachable from the tree selection before any password is asked
                // for.
                TreeNode screenTreeNode = GobalData.GetScreenNode(treeNode);
                if (screenTreeNode == null)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Screen Node!"));
                    return;
                }

                // The firmware form receives only the screen of the selected node. The screen
                // picker is not used here.
                Model.ScreenNode sn = (Model.ScreenNode)screenTreeNode.Tag;

                LedshowYQ.GlobalView.PasswordForm passwordForm = new LedshowYQ.GlobalView.PasswordForm();

                passwordForm.Icon = this.Icon;

                passwordForm.Config("");
                passwordForm.ShowDialog();
                // When the dialog is dismissed, the handler returns before the timers are touched.
                if (passwordForm.m_bModalClose == false)
                {
                    return;
                }

                // The timers are stopped before the close result is checked. They are restarted
                // after the block, whether or not the firmware form was shown.
                this.BroadTimer.Enabled = false;     //关闭广播定时器
                this.BroadTimerSecondRecv.Enabled = false;     //关闭广播定时器
                if (PCNetworkTimer != null)
                {
                    this.PCNetworkTimer.Enabled = false;
                }

                // Close results 0 and 1 open the firmware form. Any other result just restarts the
                // timers below.
                if (passwordForm.m_nCloseResult == 0 || passwordForm.m_nCloseResult == 1)
                {
                    LedshowYQ.CommView.FirmwareForm fwf = new LedshowYQ.CommView.FirmwareForm(sn, GobalData.DeviceListXml);
                    fwf.Icon = this.Icon;

                    fwf.ShowDialog();
                }

                this.BroadTimer.Enabled = true;
                this.BroadTimerSecondRecv.Enabled = true;
                if (PCNetworkTimer != null)
                {
                    this.PCNetworkTimer.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // The timers are re-enabled on failure so that an exception raised while they were
                // stopped does not leave them off.
                this.BroadTimer.Enabled = true;
                this.BroadTimerSecondRecv.Enabled = true;
                if (PCNetworkTimer != null)
                {
                    this.PCNetworkTimer.Enabled = true;
                }
                // Only the exception message is logged, and no message box is shown.
                logger.ErrorFormat("OnGroupFirmwareMaintenanceToolStripMenuItemClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 打开用户管理切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUserManagerToolStripMenuItemClick(object sender, System.EventArgs e)
        {
            GobalData.communicationPwd = "";
            // Clears the communication password and passes the request on to the user-management
            // handler, with no sender or event arguments.
            this.OnUserManageToolStripMenuItemClick(null, null);
        }
    }
}
