/*
 * Sends the selected screen's program, or its bulletin list, to an LED controller when the
 * main-form send command fires. OnSendProgram runs a chain of checks on the UI thread:
 * certificate, screen binding, program validity, communication password, controller connection,
 * size and model match, and storage disk choice. It returns early with a message at the first
 * check that fails. For second-protocol controllers it opens an SDK session whose handle travels
 * in ScreenSendInfo.Hwnd, and once a handle is held the early returns call net_logout. When every
 * check passes it stops the broadcast and network timers, disables the editing buttons and hands a
 * ScreenSendInfo to bgWorker, which performs the transfer; for programs it also passes the storage
 * details.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Ledshow.Controller;

using System.Collections.ObjectModel;
using System.Collections.Concurrent;
using log4net;
using Alrerel.Utils;
using LedshowYQ.Utils;
using GNU.Gettext.WinForms;
using XSer;
using LedshowCommand;
using LeshowSecondCommand;
using Alrerel.DynamicallyPre;
using Microsoft.Win32.SafeHandles;
using ThreadState = System.Threading.ThreadState;
using System.Data;
using LedshowYQ.Model;
using LedshowYQ.PopView;
using LedshowYQ.BrireLix;
using LedshowYQ.GlobalView;
using LedshowYQ.CommView;
using Ledshow.CRC;
using Alrerel.TextEdit;
using System.Text;

namespace LedshowYQ
{
    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class LedshowYQMain : Form, IMessageFilter
    {
        #region 主界面菜单命令

        /// <summary>
        /// 发送节目或预览
        /// </summary>
        private void OnSendProgram(object sender, EventArgs e)
        {
            // Created outside the try block so the catch handler can read the protocol version
            // from it when it re-enables the buttons.
            ScreenSendInfo SendInfo = new ScreenSendInfo();

            try
            {
                bool ForceSend = false;
                // Reset at the start of each send; it is read again further down, where the
                // no-warning disk shortcut applies only while it is false.
                doubleClick = false;

                // Cleared so that a password from an earlier send is not carried over. It is
                // refilled below from the remembered passwords, and if it is still empty at login
                // the configured SecondLoginPwd is used instead.
                GobalData.communicationPwd = "";

                // Makes sure the temporary upload folder exists; if it already exists,
                // OnDeleteTmpFiles clears what an earlier send left in it.
                if (!Directory.Exists(GobalData.ProjectPath + GobalData.projectFtpPath))
                {
                    Directory.CreateDirectory(GobalData.ProjectPath + GobalData.projectFtpPath);
                }
                else
                {
                    UtiltsHelper.OnDeleteTmpFiles(GobalData.ProjectPath + GobalData.projectFtpPath);
                }

                OnSaveConfigSettingsXmlDoc();

                // Starts as the selected screen node but can be replaced by the node built from a
                // discovered controller during auto-binding. From here on every check and the
                // worker arguments use ScreenNodeInfo rather than ScreenNode.
                ScreenNode ScreenNodeInfo = ScreenNode;
                ObservableCollection<AbstractTreeNode> ScreenNodes = GobalData.ScreenNodes;
                statusInfoLabel.Text = "";

                if (ScreenNode == null)
                {
                    return;
                }

                // With the material certificate option switched on, the send needs a certificate
                // path that is both non-empty and present on disk; otherwise it stops before any
                // controller is contacted.
                if (GobalData.AppSoftConfigInfo.MaterialCertificate &&
                    (string.IsNullOrEmpty(GobalData.AppSoftConfigInfo.MaterialCeritificatePath) ||
                    !File.Exists(GobalData.AppSoftConfigInfo.MaterialCeritificatePath)))
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please add a certificate"));
                    return;
                }

                // Resets the overall progress bar so the background send starts counting from
                // zero.
                statusTotalProgress.Value = 0;

                // The binding logic runs only when both is_binding and binding_status are 0;
                // screens with either flag set skip straight to the program checks.
                if ((ScreenNode.Obj.is_binding == 0) && (ScreenNode.Obj.binding_status == 0))
                {
                    bool bNeedBind = false;
                    // These are the entries of BroadCastList that OnCheckBindingScreen returns.
                    // They become the candidate list offered by the binding dialog below.
                    IList<object> BroadCastListNot = UtiltsHelper.OnCheckBindingScreen(BroadCastList);

                    // Only a screen that has no seq_id yet needs to be tied to a controller; an
                    // empty broadcast list means nothing on the network can be bound, so the send
                    // stops.
                    if (string.IsNullOrEmpty(ScreenNode.Obj.seq_id))
                    {
                        if (BroadCastList == null || BroadCastList.Count <= 0)
                        {
                            this.OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("The current network without any control card"), 0, null);
                            return;
                        }

                        // Auto-binding case: the project has exactly one child under the first
                        // root, that child has exactly one child, and exactly one controller
                        // answered the broadcast. For example, one group with one screen and one
                        // card on the LAN sends straight to that card without a dialog. Any other
                        // shape sets bNeedBind.
                        if (GobalData.ScreenNodes[0].Children.Count == 1 && GobalData.ScreenNodes[0].Children[0].Children.Count == 1)
                        {
                            if (BroadCastList.Count == 1)
                            {
                                foreach (KeyValuePair<string, object> item in BroadCastList)
                                {
                                    // Builds a screen node from the discovered controller's
                                    // broadcast reply; this node, not the selected one, is what
                                    // the rest of the method sends to.
                                    ScreenNodeInfo = UtiltsHelper.CmdScreenNode(item.Value);

                                    // The selected screen's model must equal the discovered card's
                                    // model before the card is adopted.
                                    if (!(ScreenNode.Obj.device_type == ScreenNodeInfo.Obj.device_type))
                                    {
                                        OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Controller model mismatch!"), 0, null);
                                        return;
                                    }
                                }

                                SendInfo.ScreenInfo = ScreenNodeInfo;
                            }
                            else
                            {
                                bNeedBind = true;
                            }
                        }
                        else
                        {
                            bNeedBind = true;
                        }

                        // The binding dialog appears only when binding is needed and there are
                        // candidates. If bNeedBind is true but BroadCastListNot is null or empty,
                        // no dialog is shown and the send continues.
                        if (bNeedBind && BroadCastListNot != null && BroadCastListNot.Count > 0)
                        {
                            OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Screen is not relational"), 0, null);
                            LedshowYQ.GlobalView.BindingForm BD = new LedshowYQ.GlobalView.BindingForm();
                            // The dialog title is extended with the parent node name and the
                            // screen name, separated by a slash.
                            BD.Text = BD.Text + "   (" + ScreenNodeInfo.Parent.Name + " / " + ScreenNodeInfo.Obj.name + ")";
                            BD.Icon = this.Icon;
                            BD.Config(ref ScreenNodes, BroadCastListNot, ScreenNodeInfo, true);
                            BD.TopMost = true;
                            // Any result other than OK, including closing the window, cancels the
                            // send and clears the status text.
                            if (!(BD.ShowDialog() == System.Windows.Forms.DialogResult.OK))
                            {
                                statusInfoLabel.Text = "";
                                return;
                            }
                        }
                    }
                }

                bool programIsBulletin = false;
                bool programIsInSQL = false;

                // A screen counts as having bulletins only when the bulletin list exists and holds
                // at least one item. This flag lets a bulletin screen still be sent when its
                // programs fail the validity check.
                if ((ScreenNode.Bulletins != null && ScreenNode.Bulletins.Items != null
                    && ScreenNode.Bulletins.Items.Count > 0))
                {
                    programIsBulletin = true;
                }
                else
                {
                    programIsBulletin = false;
                }

                //检验当前节目是否满足发送条件  true 为始终发送，false 为节目是否正确
                GobalData.ProgramsStatus CheckStatus = CheckProgramsValid(LeftView.treePanelView.programTreeView.SelectedNode, false);

                // Maps the validity result. No screen and overlapping videos always abort. No
                // selected program and no valid zone abort only for screens without bulletins;
                // with bulletins they switch to the bulletin path through programIsInSQL.
                // WeatherArea sets ForceSend, and any other status continues normally.
                if (CheckStatus == GobalData.ProgramsStatus.Programs_InValidScreen)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Screen Node!"));
                    return;
                }
                else if (CheckStatus == GobalData.ProgramsStatus.Programs_NoSelectProgram)
                {
                    if (!programIsBulletin)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("There is no selected program under this screen, please send again after selected program!"));
                        return;
                    }
                    else
                    {
                        programIsInSQL = true;
                    }
                }
                else if (CheckStatus == GobalData.ProgramsStatus.Programs_NoValid)
                {
                    if (!programIsBulletin)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("No zone or there's no playing files in the zone!"));
                        return;
                    }
                    else
                    {
                        programIsInSQL = true;
                    }
                }
                else if (CheckStatus == GobalData.ProgramsStatus.VideosOverLap)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Video don't allow overlap!"));
                    return;
                }
                else if (CheckStatus == GobalData.ProgramsStatus.WeatherArea)
                {
                    // ForceSend is read only once, to trigger the firmware version check after
                    // login.
                    ForceSend = true;
                }

                // The password step applies only when van_user is exactly "pwd" and device_type
                // lies between 8280 and 42768 inclusive. A password remembered for this seq_id is
                // used without prompting.
                if (ScreenNodeInfo.Obj.van_user.Equals("pwd") &&
                    ScreenNodeInfo.Obj.device_type >= 8280 &&
                    ScreenNodeInfo.Obj.device_type <= 42768)
                {
                    string strPwd = "";
                    if (GobalData.RememberCommunicationPwds.TryGetValue(ScreenNodeInfo.Obj.seq_id, out strPwd))
                    {
                        GobalData.communicationPwd = strPwd;
                    }
                    else
                    {
                        LedshowYQ.GlobalView.PasswordCommunicationForm PasswordCommunicationFrm = new LedshowYQ.GlobalView.PasswordCommunicationForm();
                        PasswordCommunicationFrm.Icon = this.Icon;
                        PasswordCommunicationFrm.Config(ScreenNode.Obj.seq_id, true);
                        PasswordCommunicationFrm.ShowDialog();

                        // When the password form reports m_bModalClose as false, the send stops
                        // before any connection is opened.
                        if (!PasswordCommunicationFrm.m_bModalClose)
                        {
                            return;
                        }
                    }
                }

                #region 连接发送信息
                bool result = false;
                string ip = "";
                int port = 0;

                // This handle stays IntPtr.Zero for controllers that do not use the second
                // protocol. That is why the later cleanup calls test it before net_logout, and why
                // SendInfo.Hwnd is zero for those controllers.
                IntPtr LedSdkWork = IntPtr.Zero;

                if (ScreenNodeInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    // Resolves the controller address. On failure the code treats a port of -40 as
                    // the case where several controllers answered on a LAN that allows a direct
                    // link to one screen only, and shows that message instead of the generic
                    // connection error.
                    result = FormPublicMethod.OnGetMainIPPort(ScreenNodeInfo, out ip, out port, false, false, false);

                    if (!result)
                    {
                        if (port == -40)
                        {
                            MessageBox.Show(GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"));
                        }
                        else
                        {
                            MessageBox.Show(GobalData.allcatalog.GetString("TCP connection control card failed!"));
                        }

                        return;
                    }

                    // The IP is passed as ASCII bytes and the port is cast to UInt16. The password
                    // is communicationPwd when one is set, otherwise the configured second-login
                    // password. The last argument is 2 for device_type 9816 and 0 for every other
                    // model.
                    LedSdkWork = LeshowSecondCommand.NetCommSecondGeneration.net_login(
                        System.Text.Encoding.ASCII.GetBytes(ip),
                        (UInt16)(port),
                        GobalData.AppSoftConfigInfo.SecondLoginUser,
                        string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd,
                        (ScreenNodeInfo.Obj.device_type == 9816 ? 2 : 0));
                    if (LedSdkWork == IntPtr.Zero)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("TCP connection control card failed!"));
                        return;
                    }

                    // Only programs flagged WeatherArea reach this check, which warns when the
                    // controller firmware is too old for automatic weather updates.
                    if (ForceSend)
                    {
                        byte[] SoftVersion = new byte[64];
                        byte[] SoftEnglishVersion = new byte[64];
                        byte[] HWVersion = new byte[64];
                        byte[] HWQiYiVersion = new byte[64];
                        byte[] HWUsedVersion = new byte[64];

                        // Fills the 64-byte buffers with UTF-16 text; each string is read up to
                        // its first NUL character.
                        int retCode = LeshowSecondCommand.NetCommSecondGeneration.get_firmware_version_dwhand(
                           LedSdkWork,
                           SoftVersion,
                           HWQiYiVersion,
                           HWUsedVersion);
                        // If the version query fails, result is cleared and the send goes on
                        // without the firmware prompt.
                        if (retCode != 0)
                        {
                            result = false;
                        }
                        else
                        {
                            string SoftVersionStr = System.Text.Encoding.Unicode.GetString(SoftVersion).Split('\0')[0];
                            string HWUsedVersioStr = System.Text.Encoding.Unicode.GetString(HWUsedVersion).Split('\0')[0];

                            // The firmware string is parsed as an integer. A value of 20051400,
                            // for example, is below 20051500 and shows the prompt; OK continues
                            // the send and Cancel logs out and stops. A non-numeric string makes
                            // int.Parse throw, which lands in the catch block.
                            if (int.Parse(SoftVersionStr) < 20051500)
                            {
                                if (MessageBox.Show(GobalData.allcatalog.GetString("The current firmware does not support automatic weather update, please update the latest version of the official website firmware, otherwise the weather information cannot be displayed."), "", MessageBoxButtons.OKCancel) ==
                                DialogResult.OK)
                                {

                                }
                                else
                                {
                                    LeshowSecondCommand.NetCommSecondGeneration.net_logout(LedSdkWork);
                                    return;
                                }
                            }
                        }
                    }
                }

                // Carries the SDK session to the background worker; the second-protocol queries
                // below use the same handle.
                SendInfo.Hwnd = LedSdkWork;

                // The controller consistency checks run only when the screen has a seq_id and that
                // id is present in BroadCastList; otherwise the send continues unchecked.
                if (!string.IsNullOrEmpty(ScreenNodeInfo.Obj.seq_id))
                {
                    object recvTemp = null;
                    BroadCastList.TryGetValue(ScreenNodeInfo.Obj.seq_id, out recvTemp);

                    if (recvTemp != null)
                    {
                        string barcode = "";
                        string localsellip = "";
                        string pid = "";
                        string localip = "";
                        int sw = 0;
                        int sh = 0;
                        int stype = 0;
                        string apip = "";
                        // Broadcast replies come in two shapes. BroadCast holds raw IP bytes and
                        // Default-encoded strings. BroadCast2 holds UTF-16 buffers, each cut at
                        // its first NUL and stripped of the filler characters listed.
                        if (recvTemp is BroadCast)
                        {
                            BroadCast broadcast = (BroadCast)recvTemp;

                            barcode = System.Text.Encoding.Default.GetString(broadcast.BarcodeID);
                            barcode = barcode.Replace("\0", "");
                            barcode = barcode.Replace("&#x0;", "");

                            localsellip = broadcast.IP[0] + "." + broadcast.IP[1] + "." + broadcast.IP[2] + "." + broadcast.IP[3];
                            pid = UtiltsHelper.ToHexString(broadcast.PID);
                            localip = System.Text.Encoding.Default.GetString(broadcast.NetWorkIP);

                            sw = broadcast.ScreenWidth;
                            sh = broadcast.ScreenHeight;
                            stype = broadcast.ControllerType;
                            // A zero first byte means there is no AP address, so apip stays empty.
                            apip = broadcast.ApIPAddress[0] == 0 ? "" : broadcast.ApIPAddress[0] + "." + broadcast.ApIPAddress[1] + "." + broadcast.ApIPAddress[2] + "." + broadcast.ApIPAddress[3];
                        }
                        else if (recvTemp is BroadCast2)
                        {
                            BroadCast2 broadcast = (BroadCast2)recvTemp;

                            localsellip = System.Text.Encoding.Unicode.GetString(broadcast.ip);
                            localsellip = localsellip.Split('\0')[0];
                            localsellip = localsellip.Replace("&#x0;", "");
                            localsellip = localsellip.Replace("쳌", "");

                            pid = System.Text.Encoding.Unicode.GetString(broadcast.pid).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                            barcode = System.Text.Encoding.Unicode.GetString(broadcast.barcode).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                            // A barcode of 15 characters or fewer is discarded, which also keeps
                            // isYY false for this reply shape.
                            if (barcode.Length <= 15)
                            {
                                barcode = "";
                            }
                            localip = System.Text.Encoding.Unicode.GetString(broadcast.local_ip);
                            localip = localip.Split('\0')[0];
                            localip = localip.Split('भ')[0];
                            localip = localip.Replace("&#x0;", "");
                            localip = localip.Replace("쳌", "");
                            // TrimStart with an empty character array trims white space, so the
                            // next Trim only adds the trailing side.
                            localip = localip.TrimStart(new char[0]);
                            localip = localip.Trim();

                            sw = broadcast.screen_w;
                            sh = broadcast.screen_h;
                            stype = broadcast.screen_type;
                            apip = System.Text.Encoding.Unicode.GetString(broadcast.ap_wifi_ip);
                            apip = apip.Split('\0')[0];
                            apip = apip.Replace("&#x0;", "");
                            apip = apip.Replace("쳌", "");
                        }

                        int screenIsHeng = 0;
                        ushort screenIs180 = 0;
                        bool isYY = false;
                        // Length above 12 guarantees that Substring(4, 5) is in range. A barcode
                        // such as "ABCD1Y234XYZ0" yields "1Y234", which contains Y and marks the
                        // model name with "-YY".
                        if (!string.IsNullOrEmpty(barcode) && barcode.Length > 12 && barcode.Substring(4, 5).Contains("Y"))
                        {
                            isYY = true;
                        }

                        // The name is looked up from the controller type reported in the broadcast
                        // and is used only in the model-mismatch message.
                        string deviceName = LedshowYQ.BrireLix.DeviceListXmlTools.OnGetDeviceNameByDeviceType(stype);

                        deviceName = isYY == true ? deviceName + "-YY" : deviceName;
                        // Size is checked first. When the size differs, the model check below is
                        // skipped because it is an else-if. Controllers that do not use the second
                        // protocol pass a size mismatch here without further action.
                        if (ScreenNodeInfo.Obj.w != sw || ScreenNodeInfo.Obj.h != sh)
                        {
                            int get_screen_send_program_info_dwhand = 0;

                            if (ScreenNodeInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                            {
                                // Asks the controller for its real width, height, orientation flag
                                // and 180-degree flag. These values overwrite the broadcast
                                // values, so the comparison and the message use what the
                                // controller reports.
                                get_screen_send_program_info_dwhand = LeshowSecondCommand.NetCommSecondGeneration.get_screen_send_program_info_dwhand(SendInfo.Hwnd, ref sw, ref sh, ref screenIsHeng, ref screenIs180);

                                // At 90 or 270 degrees the node's width is compared with the
                                // controller height and vice versa. A node of 64x128 rotated 90
                                // passes against sw=128 and sh=64. Orientation values other than 0
                                // and 1 skip the comparison.
                                if (ScreenNodeInfo.Obj.screen_rotation == 90 || ScreenNodeInfo.Obj.screen_rotation == 270)
                                {
                                    if (screenIsHeng == 1)
                                    {
                                        if (ScreenNodeInfo.Obj.w != sh || ScreenNodeInfo.Obj.h != sw)
                                        {
                                            // The session is closed before the message is shown.
                                            // Both the dialog and the status bar report the
                                            // controller's width and height so the user can
                                            // correct the screen parameters.
                                            LeshowSecondCommand.NetCommSecondGeneration.net_logout(LedSdkWork);
                                            MessageBox.Show(string.Format(GobalData.allcatalog.GetString("The screen parameter is not consistent, the current controller width:{0}, high:{1}, Please set the screen parameters!!!"),
                                                                          "" + sw,
                                                                          "" + sh));

                                            statusInfoLabel.Text = string.Format(GobalData.allcatalog.GetString("The screen parameter is not consistent, the current controller width:{0}, high:{1}, Please set the screen parameters!!!"),
                                                                                 "" + sw,
                                                                                 "" + sh);
                                            return;
                                        }
                                    }
                                    else if (screenIsHeng == 0)
                                    {
                                        if (ScreenNodeInfo.Obj.w != sh || ScreenNodeInfo.Obj.h != sw)
                                        {
                                            LeshowSecondCommand.NetCommSecondGeneration.net_logout(LedSdkWork);
                                            MessageBox.Show(string.Format(GobalData.allcatalog.GetString("The screen parameter is not consistent, the current controller width:{0}, high:{1}, Please set the screen parameters!!!"),
                                                                          "" + sw,
                                                                          "" + sh));

                                            statusInfoLabel.Text = string.Format(GobalData.allcatalog.GetString("The screen parameter is not consistent, the current controller width:{0}, high:{1}, Please set the screen parameters!!!"),
                                                                                 "" + sw,
                                                                                 "" + sh);
                                            return;
                                        }
                                    }
                                }
                                else
                                {
                                    // Without a quarter-turn rotation, the node's width and height
                                    // must equal the controller's width and height directly.
                                    if (screenIsHeng == 1)
                                    {
                                        if (ScreenNodeInfo.Obj.w != sw || ScreenNodeInfo.Obj.h != sh)
                                        {
                                            LeshowSecondCommand.NetCommSecondGeneration.net_logout(LedSdkWork);
                                            MessageBox.Show(string.Format(GobalData.allcatalog.GetString("The screen parameter is not consistent, the current controller width:{0}, high:{1}, Please set the screen parameters!!!"),
                                                                          "" + sw,
                                                                          "" + sh));

                                            statusInfoLabel.Text = string.Format(GobalData.allcatalog.GetString("The screen parameter is not consistent, the current controller width:{0}, high:{1}, Please set the screen parameters!!!"),
                                                                                 "" + sw,
                                                                                 "" + sh);
                                            return;
                                        }
                                    }
                                    else if (screenIsHeng == 0)
                                    {
                                        if (ScreenNodeInfo.Obj.w != sw || ScreenNodeInfo.Obj.h != sh)
                                        {
                                            LeshowSecondCommand.NetCommSecondGeneration.net_logout(LedSdkWork);
                                            MessageBox.Show(string.Format(GobalData.allcatalog.GetString("The screen parameter is not consistent, the current controller width:{0}, high:{1}, Please set the screen parameters!!!"),
                                                                          "" + sw,
                                                                          "" + sh));

                                            statusInfoLabel.Text = string.Format(GobalData.allcatalog.GetString("The screen parameter is not consistent, the current controller width:{0}, high:{1}, Please set the screen parameters!!!"),
                                                                                 "" + sw,
                                                                                 "" + sh);
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                        else if (ScreenNodeInfo.Obj.device_type != stype)
                        {
                            if (LedSdkWork != IntPtr.Zero) LeshowSecondCommand.NetCommSecondGeneration.net_logout(LedSdkWork);
                            MessageBox.Show(string.Format(GobalData.allcatalog.GetString("The controller model is not consistent, the current controller model:{0}, Please choose the right model!!!"), deviceName));

                            statusInfoLabel.Text = string.Format(GobalData.allcatalog.GetString("The controller model is not consistent, the current controller model:{0}, Please choose the right model!!!"), deviceName);
                            return;
                        }
                    }
                }
                #endregion
                #region 进行发送
                // The bulletin path hands just the thread type and SendInfo to the worker: no disk
                // is chosen and the timers and buttons are left as they are.
                if (programIsInSQL)
                {
                    SendInfo.ScreenInfo = ScreenNodeInfo;
                    SendInfo.ThreadType = LedCommThreadType.PlayBulletin;

                    object[] workerArgs = new object[] { SendInfo.ThreadType, SendInfo };
                    // When the worker is already busy, nothing is started and no message is shown.
                    if (!bgWorker.IsBusy)
                    {
                        bgWorker.RunWorkerAsync(workerArgs);
                    }
                }
                else
                {
                    SendInfo.ScreenInfo = ScreenNodeInfo;
                    SendInfo.ThreadType = LedCommThreadType.PlayProgram;

                    LedNetPropertyInfo LedNetProperty = new LedNetPropertyInfo();

                    // Starts as an empty array, so on the no-warning path below the disk chooser
                    // is skipped and the current disk is used.
                    string[] DiskName = new string[] { };

                    int MaxDisk = 0;
                    string TmpDisk = "";
                    uint UseWorkPath_DiskParitionIndex = 0;
                    string PathCarNum = "";
                    LedshowCommand.return_type returnType = new LedshowCommand.return_type();

                    // When no-warning is set and the send was not started by a double click, the
                    // controller's current working disk is read instead of listing disks. The
                    // second protocol reads a 32-byte UTF-16 name; the other protocol logs in over
                    // TCP and queries the work_path_at property.
                    if (FormPublicMethod.OnConvertStringToBool(ScreenNodeInfo.Obj.noWarnning) && !doubleClick)
                    {
                        string myDID = "";

                        if (ScreenNodeInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                        {
                            byte[] DiskNameBytes = new byte[32];

                            int retCode = LeshowSecondCommand.NetCommSecondGeneration.get_screen_cur_disk_dwhand(LedSdkWork, DiskNameBytes);

                            if (retCode != 0)
                            {
                                LeshowSecondCommand.NetCommSecondGeneration.net_logout(LedSdkWork);
                                MessageBox.Show(GobalData.allcatalog.GetString("TCP connection control card failed!"));
                                return;
                            }

                            LedNetProperty.propertyVal = System.Text.Encoding.Unicode.GetString(DiskNameBytes).Split('\0')[0];
                        }
                        else
                        {
                            // Logs in over TCP and fills the partition index and return type; the
                            // index and return type are reused by the property query and by every
                            // later OnTCPLogout call.
                            result = GobalData.cmdUtils.OnTCPAndLogin(ref SendInfo, ref UseWorkPath_DiskParitionIndex, ref returnType, true, ref myDID, false);

                            if (!result)
                            {
                                GobalData.cmdUtils.OnTCPLogout(SendInfo, UseWorkPath_DiskParitionIndex, ref returnType, true);
                                MessageBox.Show(GobalData.allcatalog.GetString("TCP connection control card failed!"));
                                return;
                            }

                            result = GobalData.cmdUtils.OnConfQueryProperty(UseWorkPath_DiskParitionIndex, GobalData.DEFULT_TIMEOUT_SEC, ref returnType, "work_path_at", out LedNetProperty, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        }
                    }
                    else
                    {
                        // Fetches the working-path property, the list of disk names and the
                        // partition index together. A failed call or an empty disk list closes
                        // both kinds of session and stops the send.
                        result = setupUtils.OnGetLedCardStorage(SendInfo, "work_path_at", out LedNetProperty, out DiskName, out PathCarNum, out UseWorkPath_DiskParitionIndex);
                        if (!result)
                        {
                            GobalData.cmdUtils.OnTCPLogout(SendInfo, UseWorkPath_DiskParitionIndex, ref returnType, true);
                            if (LedSdkWork != IntPtr.Zero) LeshowSecondCommand.NetCommSecondGeneration.net_logout(LedSdkWork);
                            MessageBox.Show(GobalData.allcatalog.GetString("TCP connection control card failed!"));
                            return;
                        }
                        if (DiskName == null || DiskName.Length <= 0)
                        {
                            GobalData.cmdUtils.OnTCPLogout(SendInfo, UseWorkPath_DiskParitionIndex, ref returnType, true);
                            if (LedSdkWork != IntPtr.Zero) LeshowSecondCommand.NetCommSecondGeneration.net_logout(LedSdkWork);
                            MessageBox.Show(GobalData.allcatalog.GetString("TCP connection control card failed!"));
                            return;
                        }
                    }

                    bool CurDiskIsInNames = false;
                    string DiskRoot = LedNetProperty.propertyVal;
                    IList<ChartModel> ChartModels = new List<ChartModel>();

                    // The chooser appears only when the controller has more than one disk; with
                    // exactly one disk DiskRoot stays the property value read above.
                    if (DiskName.Length > 1)
                    {
                        if (ScreenNodeInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                        {
                            foreach (var item in DiskName)
                            {
                                string DiskNamestr = item;
                                ChartModel oneModel = new ChartModel();
                                oneModel.Name = DiskNamestr;

                                long t1 = 0;
                                long t2 = 0;
                                long t3 = 0;

                                if (DiskNamestr == ScreenNodeInfo.Obj.propertyName)
                                {
                                    CurDiskIsInNames = true;
                                }

                                // The three outputs fill total, free and used size, in that order,
                                // for each disk.
                                int get_screen_disk_info_dwhand = LeshowSecondCommand.NetCommSecondGeneration.get_screen_disk_info_dwhand(LedSdkWork, DiskNamestr, ref t1, ref t2, ref t3);

                                oneModel.TotalSize = t1;
                                oneModel.FreeSize = t2;
                                oneModel.UseSize = t3;

                                ChartModels.Add(oneModel);
                            }
                        }
                        else
                        {
                            foreach (var item in DiskName)
                            {
                                string DiskNamestr = item;

                                LedNetDiskInfo lndi = new LedNetDiskInfo();

                                result = GobalData.cmdUtils.OnRMQueryDiskInfo(UseWorkPath_DiskParitionIndex, DiskNamestr, GobalData.DEFULT_TIMEOUT_SEC, ref returnType, out lndi, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);

                                if (DiskNamestr == ScreenNodeInfo.Obj.propertyName)
                                {
                                    CurDiskIsInNames = true;
                                }

                                ChartModel oneModel = new ChartModel();
                                oneModel.Name = DiskNamestr;
                                // The older protocol's disk sizes are cast to int before they go
                                // into the chart model.
                                oneModel.TotalSize = (int)lndi.TotalSize;
                                oneModel.FreeSize = (int)lndi.FreeSize;
                                oneModel.UseSize = (int)lndi.UsedSize;

                                ChartModels.Add(oneModel);
                            }
                        }

                        // Default selection in the dialog: the disk saved in propertyName when it
                        // is still present, otherwise the disk with the largest total size. With
                        // disks of 8 and 32 units and no saved name, the 32-unit disk is chosen;
                        // on equal sizes the first one listed stays.
                        if (string.IsNullOrEmpty(ScreenNodeInfo.Obj.propertyName) || !CurDiskIsInNames)
                        {
                            foreach (LedshowYQ.CommView.ChartModel Chart in ChartModels)
                            {
                                if (MaxDisk < Chart.TotalSize)
                                {
                                    MaxDisk = (int)Chart.TotalSize;
                                    TmpDisk = Chart.Name;
                                }
                            }
                        }
                        else
                        {
                            TmpDisk = ScreenNodeInfo.Obj.propertyName;
                        }

                        LedshowYQ.CommView.PlayDiskForm PDF = new LedshowYQ.CommView.PlayDiskForm(DiskName, ScreenNodeInfo.Obj.potocol_version);
                        PDF.ChartModels = ChartModels;
                        PDF.Icon = this.Icon;
                        PDF.TopMost = true;
                        PDF.DiskName = TmpDisk;
                        PDF.NoWarnning = FormPublicMethod.OnConvertStringToBool(ScreenNodeInfo.Obj.noWarnning);

                        // Cancelling the disk dialog closes the TCP and SDK sessions and reports
                        // that the user cancelled.
                        if (!(PDF.ShowDialog() == System.Windows.Forms.DialogResult.OK))
                        {
                            GobalData.cmdUtils.OnTCPLogout(SendInfo, UseWorkPath_DiskParitionIndex, ref returnType, true);
                            if (LedSdkWork != IntPtr.Zero) LeshowSecondCommand.NetCommSecondGeneration.net_logout(LedSdkWork);
                            MessageBox.Show(GobalData.allcatalog.GetString("User cancel operation"));
                            return;
                        }

                        // The chosen disk replaces the property value passed to the worker, and
                        // the property type is set to 0.
                        DiskRoot = PDF.DiskName;
                        LedNetProperty.propertyType = 0;
                        LedNetProperty.propertyVal = DiskRoot;

                        // Stores the dialog's no-warning choice on the node, so a later send with
                        // it set takes the current-disk shortcut above.
                        ScreenNodeInfo.Obj.noWarnning = FormPublicMethod.OnConvertBoolToString(PDF.NoWarnning, true);
                    }

                    // The chosen root is kept both on the screen node and in the global
                    // configuration.
                    SendInfo.ScreenInfo.Obj.propertyName = DiskRoot;
                    GobalData.AppSoftConfigInfo.SDCard_Root = DiskRoot;

                    // The discovery and network timers are stopped before the background send
                    // starts; the catch block turns them back on if an exception occurs first.
                    BroadTimer.Enabled = false;
                    BroadTimerSecondRecv.Enabled = false;
                    if (PCNetworkTimer != null)
                    {
                        PCNetworkTimer.Enabled = false;
                    }
                    if (BroadTimer != null)
                    {
                        BroadTimer.Enabled = false;
                    }
                    if (BroadTimerSecondRecv != null)
                    {
                        BroadTimerSecondRecv.Enabled = false;
                    }
                    // Send and edit buttons are disabled so the program cannot be edited or sent
                    // again while the worker runs.
                    OnResetButtonEnable(false, SendInfo.ScreenInfo.Obj.potocol_version, true);
                    OnResetEditProgramButtonEnable(false, SendInfo.ScreenInfo.Obj.potocol_version);
                    // Stops the progress-query timer of the previously selected video view and
                    // detaches OnQueryRate from it, so that timer no longer fires during the send.
                    if (GobalData.MainForm.LeftView.treePanelView.OldSelectedVideoPropView != null)
                    {
                        VideoView1 CurView = GobalData.MainForm.LeftView.treePanelView.OldSelectedVideoPropView;
                        if (CurView.queryProgressTimer != null)
                        {
                            CurView.queryProgressTimer.Stop();
                            CurView.queryProgressTimer.Tick -= CurView.OnQueryRate;
                        }
                    }

                    LedScreen.PlayObj(GobalData.ScreenHandle, 0, "", "");
                    //BackgroundWorker.RunWorkerAsync() 调用 BackgroundWorker.DoWork 事件处理程序进行异步操作。作为此操作的一部分，可以单独调用 ReportProgress 方法或 CancelAsync 方法或者在调用这两个方法之一之后进行调用。
                    object[] workerArgs = new object[] { SendInfo.ThreadType, SendInfo, LedNetProperty, UseWorkPath_DiskParitionIndex };
                    // The worker receives the thread type, SendInfo, the disk property and the
                    // partition index, in that order; its DoWork handler reads them by position.
                    if (!bgWorker.IsBusy)
                    {
                        bgWorker.RunWorkerAsync(workerArgs);
                    }
                }
                #endregion
            }
            catch (Exception Ex)
            {
                // Any exception is logged with its message, and the timers and buttons disabled
                // for the send are restored so the form becomes usable again.
                logger.ErrorFormat("OnSendProgram >> ERROR>{0:s}", Ex.Message);

                if (PCNetworkTimer != null)
                {
                    PCNetworkTimer.Enabled = true;
                }
                if (BroadTimer != null)
                {
                    BroadTimer.Enabled = true;
                }
                if (BroadTimerSecondRecv != null)
                {
                    BroadTimerSecondRecv.Enabled = true;
                }
                OnResetButtonEnable(true, SendInfo.ScreenInfo.Obj.potocol_version, false);
                OnResetEditProgramButtonEnable(true, SendInfo.ScreenInfo.Obj.potocol_version);
            }
        }
        #endregion
    }
}
