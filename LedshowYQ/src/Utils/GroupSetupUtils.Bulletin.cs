/*
 * Sends and deletes bulletins on LED control cards, and sets a WiFi-scan flag through a UDP
 * broadcast, reporting each stage through the fl callback. Both bulletin methods branch on the
 * screen's protocol version. The second-generation path finds the main controller's IP and port,
 * checks credentials with get_barcode, logs in with net_login and works on the returned handle.
 * The other path logs in through cmdUtils and wraps its work between a disable (0) and an enable
 * (1) command. Exceptions raised inside the try blocks are caught, their text is stored in
 * ErrorMeg, and the method reports failure.
 */
using LedshowCommand;
using Alrerel.Xml;
using LeshowSecondCommand;
using LedshowYQ.BrireLix;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UIA.Utils;
using Ledshow.Controller;

namespace LedshowYQ.Utils
{
    /// <summary>
    /// 设置显示屏功能处理类
    /// </summary>
    public partial class GroupSetupUtils : ITask
    {
        #region 公告
        /// <summary>
        /// 发送公告
        /// </summary>
        /// <param name="screensendinfo">发送节目的相关参数信息类型</param>
        /// <returns>true:成功;false:失败</returns>
        public bool OnSendBulletin(ScreenSendInfo screensendinfo)
        {
            // succeeded carries the result to the final report after the try block. The
            // second-generation path sets it from the play call; the other path sets it from the
            // last enable command.
            bool succeeded = false;
            // Each message built with this format ends with a CRLF.
            string format = "{0}\r\n";
            string imsg = "";

            LedshowCommand.return_type return_Type = new LedshowCommand.return_type();
            string loginMessage = "";
            // Session handle for the non-second-generation commands. OnTCPAndLogin fills it by
            // ref, and every later command and OnTCPLogout use the same value.
            uint tcpHandler = 0;
            try
            {


                // The fourth fl argument is 0 here and on every failure report, 10 when sending
                // starts, and 100 on success.
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);
                //第二代节目发送方式
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string mainip = "";
                    int mainport = 0;
                    // OnGetMainIPPort returns false when no main controller address can be fixed.
                    // mainport then carries a code, and -40 is handled as several control cards
                    // found on a direct link.
                    bool mainLockIP = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out mainip, out mainport);
                    if (!mainLockIP)//未能锁定主控IP
                    {
                        // These returns happen before any login, so there is no session to close.
                        if (mainport == -40)//直连时多个控制卡
                        {
                            //直接连表示局域网只允许接一台屏幕，当前局域网下检测到多个控制卡
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, mainip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                            return false;
                        }
                        else
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, mainip, " failed!", 0, null);
                            return false;
                        }
                    }

                    logger.Info("get_barcode begin");
                    // get_barcode runs before net_login as a credential and connection check and
                    // fills this buffer of LCDW_MIN bytes.
                    byte[] barcode = new byte[LCDW_MIN];
                    // The password is GobalData.communicationPwd when it is non-empty, otherwise
                    // the configured SecondLoginPwd; net_login below makes the same choice.
                    int ret = NetCommSecondGeneration.get_barcode(Encoding.ASCII.GetBytes(mainip)
                            , (ushort)mainport
                            , GobalData.AppSoftConfigInfo.SecondLoginUser
                            , string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd
                            , barcode);
                    // A return of 22 is handled as a wrong password: van_user is set to "pwd" and
                    // the password error is reported. Any other nonzero return is reported as a
                    // connection failure.
                    if (ret == 22)
                    {
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, mainip, GobalData.allcatalog.GetString("Password is error!"), 0, null);
                        return false;
                    }
                    else if (ret != 0)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, mainip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }

                    // The last argument is 2 only for device_type 9816 and 0 for every other type.
                    // A zero handle means the login failed and no session was opened.
                    IntPtr tcpHandler2 = NetCommSecondGeneration.net_login(Encoding.ASCII.GetBytes(mainip)
                                , (ushort)mainport
                                , GobalData.AppSoftConfigInfo.SecondLoginUser
                                , string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd
                                , screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);
                    if (tcpHandler2 == IntPtr.Zero)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, mainip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }

                    logger.Info("get_barcode end");
                    // All bulletins on the card are deleted before the new list is built, so the
                    // upload replaces what was there rather than adding to it.
                    NetCommSecondGeneration.delete_bulletin_dwhand(tcpHandler2, "*");
                    logger.Info("delete_bulletin_dwhand * end");

                    // When there is nothing to send, the code queues a blank voice, stops playback
                    // and deletes all bulletins. Success is the delete returning 0.
                    if (screensendinfo.ScreenInfo.Bulletins == null || screensendinfo.ScreenInfo.Bulletins.Items == null || screensendinfo.ScreenInfo.Bulletins.Items.Count <= 0)
                    {
                        logger.Info("Bulletins * is null");
                        NetCommSecondGeneration.add_tts_voice_dwhand(tcpHandler2, " ", 1, 1, 1, 0, 0, 0, 0, 0);
                        NetCommSecondGeneration.stop_play_bulletin_dwhand(tcpHandler2);
                        int retone = NetCommSecondGeneration.delete_bulletin_dwhand(tcpHandler2, "*");
                        succeeded = retone == 0;
                        NetCommSecondGeneration.net_logout(tcpHandler2);
                        return succeeded;
                    }
                    // The playlist is sized from the screen width, height and device type. Each
                    // checked item is added to it, and it is freed after play_bulletin_dwhand.
                    IntPtr play_list_handler = NetCommSecondGeneration.create_playlist(screensendinfo.ScreenInfo.Obj.w, screensendinfo.ScreenInfo.Obj.h, screensendinfo.ScreenInfo.Obj.device_type);


                    foreach (var item in screensendinfo.ScreenInfo.Bulletins.Items)
                    {
                        // A voice entry is queued for every item, checked or not, before the
                        // checked test. It uses the item's own TTS settings when tts_enable is 1,
                        // otherwise a single-space blank voice with fixed settings.
                        if (item.tts_enable == 1)
                        {
                            NetCommSecondGeneration.add_tts_voice_dwhand(tcpHandler2, item.content, item.tts_loop, item.tts_gender, item.tts_effect, item.tts_volume, item.tts_tone, item.tts_speed, item.tts_number, item.tts_silent);
                        }
                        else
                        {
                            NetCommSecondGeneration.add_tts_voice_dwhand(tcpHandler2, " ", 1, 1, 1, 0, 0, 0, 0, 0);
                        }

                        // Unchecked items stop here, so they get a voice entry but no bulletin on
                        // the playlist.
                        if (!FormPublicMethod.OnConvertStringToBool(item.is_checked.ToString())) continue;

                        // The attribute string ends up as "bold", "bold&italic", "italic" or
                        // "normal", built from the two font flags.
                        string bulletin_attribute = "normal";
                        if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(item.font_bold)))
                        {
                            bulletin_attribute = "bold";
                            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(item.font_italic)))
                                bulletin_attribute = bulletin_attribute + "&italic";
                        }
                        else
                        {
                            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(item.font_italic)))
                                bulletin_attribute = "italic";
                        }

                        // The effect index is resolved from the item's effect name. stoptime and
                        // speed start from the item's values and may be changed below.
                        int diesplayeffect_index = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(item.display_effects_name);

                        int stoptime = item.stay_time;
                        int speed = item.display_speed;
                        int newdisplayeffect_index = diesplayeffect_index;
                        // For indexes 2–6 and 44–47, item speed levels 1 to 4 map to 6, 8, 10 and
                        // 12. Any other level passes through unchanged, as the speed does for
                        // every other effect.
                        if ((diesplayeffect_index >= 2 && diesplayeffect_index <= 6) || (diesplayeffect_index >= 44 && diesplayeffect_index <= 47))
                        {
                            if (item.display_speed == 1)
                            {
                                speed = 6;
                            }
                            else if (item.display_speed == 2)
                            {
                                speed = 8;
                            }
                            else if (item.display_speed == 3)
                            {
                                speed = 10;
                            }
                            else if (item.display_speed == 4)
                            {
                                speed = 12;
                            }

                        }
                        else
                        {
                            speed = item.display_speed;
                        }

                        // Indexes 3–6 become scroll effects 50–53 and keep the stay time; 44–47
                        // become the same 50–53 with the stay time forced to 0. Example: index 45
                        // with speed level 3 is sent as effect 51, speed 10, stay 0. Index 2 keeps
                        // its number but still gets the speed mapping above.
                        if (diesplayeffect_index == 3)
                        {//左飞 -> 滚动,左
                            newdisplayeffect_index = 50;
                        }
                        else if (diesplayeffect_index == 4)
                        {//右飞 -> 滚动,右
                            newdisplayeffect_index = 51;
                        }
                        else if (diesplayeffect_index == 5)
                        {//上飞 ->滚动,上
                            newdisplayeffect_index = 52;
                        }
                        else if (diesplayeffect_index == 6)
                        {//下飞 -> 滚动,下
                            newdisplayeffect_index = 53;
                        }
                        else if (diesplayeffect_index == 44)
                        {//滚动左，停留时间为0
                            newdisplayeffect_index = 50;
                            stoptime = 0;
                        }
                        else if (diesplayeffect_index == 45)
                        {//滚动右，停留时间为0
                            newdisplayeffect_index = 51;
                            stoptime = 0;
                        }
                        else if (diesplayeffect_index == 46)
                        {//滚动上，停留时间为0
                            newdisplayeffect_index = 52;
                            stoptime = 0;
                        }
                        else if (diesplayeffect_index == 47)
                        {//滚动下，停留时间为0
                            newdisplayeffect_index = 53;
                            stoptime = 0;
                        }

                        // The font name is resolved to a system font, and its family name is what
                        // add_bulletin receives.
                        SystemFontsInfo systemFontsInfo = FormPublicMethod.OnGetSystemPathForFontName(item.font);

                        string bulletin_text = item.content;



                        // When bg_transparency converts to true, a fixed color string replaces the
                        // item's bg_color.
                        string bg_color = (FormPublicMethod.OnConvertStringToBool(item.bg_transparency.ToString()) == true) ? "0x00000000" : item.bg_color;

                        // Times and dates are rewritten in place on the caller's item as HH:mm:ss
                        // and yyyy-MM-dd. An empty value is left as is. A value DateTime.Parse
                        // cannot read throws into the catch, which ends the whole send.
                        item.ontime = string.IsNullOrEmpty(item.ontime) ? item.ontime : DateTime.Parse(item.ontime).ToString("HH:mm:ss");
                        item.offtime = string.IsNullOrEmpty(item.offtime) ? item.offtime : DateTime.Parse(item.offtime).ToString("HH:mm:ss");
                        item.start_date = string.IsNullOrEmpty(item.start_date) ? item.start_date : DateTime.Parse(item.start_date).ToString("yyyy-MM-dd");
                        item.stop_date = string.IsNullOrEmpty(item.stop_date) ? item.stop_date : DateTime.Parse(item.stop_date).ToString("yyyy-MM-dd");

                        // Each checked item is added to the playlist with the project FTP path,
                        // its geometry, layout, transparency, font, colors, the mapped effect,
                        // speed and stay time, the schedule strings, the text and the attribute
                        // string.
                        int ret1 = NetCommSecondGeneration.add_bulletin(GobalData.ProjectPath + GobalData.projectFtpPath
                                , play_list_handler
                                , item.x
                                , item.y
                                , item.w
                                , item.h
                                , item.name
                                , item.layout_mode
                                , item.transparency
                                , item.font_size
                                , systemFontsInfo.SysFont.FamilyName
                                , item.font_color
                                , bg_color
                                , newdisplayeffect_index
                                , speed
                                , stoptime
                                , item.start_date
                                , item.stop_date
                                , item.ontime
                                , item.offtime
                                , bulletin_text
                                , bulletin_attribute);
                    }
                    // The whole playlist is sent and played in one call; only a return of 0 counts
                    // as success.
                    int retLogin = NetCommSecondGeneration.play_bulletin_dwhand(tcpHandler2, Encoding.ASCII.GetBytes(mainip)
                                    , (ushort)mainport
                                    , play_list_handler);

                    if (retLogin != 0)
                    {
                        succeeded = false;
                    }
                    else
                    {
                        succeeded = true;
                    }
                    // The playlist is freed and the session logged out whatever the play result.
                    NetCommSecondGeneration.delete_playlist(play_list_handler);
                    NetCommSecondGeneration.net_logout(tcpHandler2);
                }
                else
                {
                    if (tcpHandler == 0)
                    {
                        // Login fills tcpHandler, return_Type and loginMessage by ref. A false
                        // result goes to the failure branch, which still calls OnTCPLogout.
                        succeeded = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref tcpHandler, ref return_Type, true, ref loginMessage);
                    }
                    else
                    {
                        succeeded = true;
                    }
                    if (succeeded)
                    {
                        string imsg2 = GobalData.allcatalog.GetString("Sending bulletin .....");
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, imsg2, 10, null);
                        // The sequence is disable (0), delete, send items, enable (1). Each step
                        // must return true with r_status 0; otherwise the session is logged out,
                        // failure is reported and false is returned.
                        succeeded = GobalData.cmdUtils.OnBulletinSetDisable(tcpHandler, GobalData.DEFULT_TIMEOUT_SEC, ref return_Type, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        if (!succeeded || return_Type.r_status != 0)
                        {
                            // The disable is sent once more after a failure, but the method
                            // returns false whatever this second attempt gives.
                            succeeded = GobalData.cmdUtils.OnBulletinSetDisable(tcpHandler, GobalData.DEFULT_TIMEOUT_SEC, ref return_Type, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, tcpHandler, ref return_Type, true);
                            imsg = string.Format(format, GobalData.allcatalog.GetString("Playing bulletin failed!"));
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, imsg, 0, null);
                            return false;
                        }
                        // A one-byte buffer with count 255 is the same argument pair
                        // OnDeleteBulletin passes on the path it reports as deleting all
                        // announcements.
                        succeeded = GobalData.cmdUtils.OnBulletinDelete(tcpHandler, GobalData.DEFULT_TIMEOUT_SEC, ref return_Type, new byte[1], 255, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        if (!succeeded || return_Type.r_status != 0)
                        {
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, tcpHandler, ref return_Type, true);
                            imsg = string.Format(format, GobalData.allcatalog.GetString("Playing bulletin failed!"));
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, imsg, 0, null);
                            return false;
                        }
                        // The full Items list is passed as is. Unlike the second-generation path,
                        // no checked filter or date rewriting is applied here.
                        succeeded = GobalData.cmdUtils.OnBulletinSend(tcpHandler, GobalData.DEFULT_TIMEOUT_SEC, ref return_Type, screensendinfo.ScreenInfo.Bulletins.Items, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        if (!succeeded || return_Type.r_status != 0)
                        {
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, tcpHandler, ref return_Type, true);
                            imsg = string.Format(format, GobalData.allcatalog.GetString("Playing bulletin failed!"));
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, imsg, 0, null);
                            return false;
                        }
                        // Enable (1) ends the sequence; on success the session is logged out right
                        // after.
                        succeeded = GobalData.cmdUtils.OnBulletinSetDisable(tcpHandler, GobalData.DEFULT_TIMEOUT_SEC, ref return_Type, 1, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        if (!succeeded || return_Type.r_status != 0)
                        {
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, tcpHandler, ref return_Type, true);
                            imsg = string.Format(format, GobalData.allcatalog.GetString("Playing bulletin failed!"));
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, imsg, 0, null);
                            return false;
                        }
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, tcpHandler, ref return_Type, true);
                    }
                    else
                    {
                        // A failed login still calls OnTCPLogout with whatever handle
                        // OnTCPAndLogin left.
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, tcpHandler, ref return_Type, true);
                        imsg = string.Format(format, GobalData.allcatalog.GetString("Playing bulletin failed!"));
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, imsg, 0, null);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // The catch sends an enable (1) on the open session and then logs out.
                imsg = string.Format(format, GobalData.allcatalog.GetString("Playing bulletin failed!"));
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, imsg, 0, null);
                // ErrorMeg keeps the exception text for callers. Returning here skips the final
                // report below, since the failure was already reported.
                ErrorMeg = ex.Message;
                logger.ErrorFormat("OnSendBulletin >> ERROR>{0:s}", ex.Message);
                succeeded = GobalData.cmdUtils.OnBulletinSetDisable(tcpHandler, GobalData.DEFULT_TIMEOUT_SEC, ref return_Type, 1, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                GobalData.cmdUtils.OnTCPLogout(screensendinfo, tcpHandler, ref return_Type, true);
                return false;
            }
            // Reached by the second-generation path after the play call and by the other path
            // after all four steps succeed. Earlier returns have already reported their own
            // failure, and the empty-list path returns without a report here.
            if (succeeded)
            {
                imsg = string.Format(format, GobalData.allcatalog.GetString("Playing bulletin success!"));
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, imsg, 100, null);
            }
            else
            {
                imsg = string.Format(format, GobalData.allcatalog.GetString("Playing bulletin failed!"));
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, imsg, 0, null);
            }
            return succeeded;
        }
        /// <summary>
        /// 删除公告
        /// </summary>
        /// <param name="screensendinfo">发送节目的相关参数信息类型</param>
        /// <returns>true:成功;false:失败</returns>
        public bool OnDeleteBulletin(ScreenSendInfo screensendinfo)
        {
            bool succeeded = false;
            string format = "{0}\r\n";
            string imsg = "";
            LedshowCommand.return_type return_Type = new LedshowCommand.return_type();
            string loginMessage = "";
            uint tcpHandler = 0;
            // msg_Del is used in messages when OtherInfoLen is 0, and msg_DelsAll for any other
            // value.
            string msg_DelsAll = GobalData.allcatalog.GetString("Delete all announcements");
            //删除
            string msg_Del = GobalData.allcatalog.GetString("Delete") + " " + GobalData.allcatalog.GetString("Notice");
            try
            {


                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);
                //第二代节目发送方式
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string mainip = "";
                    int mainport = 0;
                    // Same main-controller lookup, credential check and login as OnSendBulletin,
                    // except that failures are reported against the screen's own ip rather than
                    // mainip.
                    bool mainLockIP = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out mainip, out mainport);
                    if (!mainLockIP)//未能锁定主控IP
                    {
                        if (mainport == -40)//直连时多个控制卡
                        {
                            //直接连表示局域网只允许接一台屏幕，当前局域网下检测到多个控制卡
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                            return false;
                        }
                        else
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0, null);
                            return false;
                        }
                    }

                    byte[] barcode = new byte[LCDW_MIN];
                    int ret = -1;
                    ret = NetCommSecondGeneration.get_barcode(Encoding.ASCII.GetBytes(mainip)
                        , (ushort)mainport
                        , GobalData.AppSoftConfigInfo.SecondLoginUser
                        , string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd
                        , barcode);
                    if (ret == 22)
                    {
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Password is error!"), 0, null);
                        return false;
                    }
                    else if (ret != 0)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }

                    IntPtr tcpHandler2 = NetCommSecondGeneration.net_login(Encoding.ASCII.GetBytes(mainip)
                                , (ushort)mainport
                                , GobalData.AppSoftConfigInfo.SecondLoginUser
                                , string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd
                                , screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);
                    if (tcpHandler2 == IntPtr.Zero)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }
                    // Playback is stopped and then every bulletin is deleted with "*". This path
                    // makes no per-item delete, whatever OtherInfoLen holds.
                    NetCommSecondGeneration.stop_play_bulletin_dwhand(tcpHandler2);
                    int retone = NetCommSecondGeneration.delete_bulletin_dwhand(tcpHandler2, "*");
                    // A delete return of 0 counts as success.
                    if (retone != 0)
                    {
                        succeeded = false;
                    }
                    else
                    {
                        succeeded = true;
                    }
                    NetCommSecondGeneration.net_logout(tcpHandler2);
                }
                else
                {
                    if (tcpHandler == 0)
                    {
                        succeeded = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref tcpHandler, ref return_Type, true, ref loginMessage);
                    }
                    else
                    {
                        succeeded = true;
                    }
                    if (succeeded)
                    {
                        string imsg2 = screensendinfo.OtherInfoLen == 0 ? (msg_Del + " .....") : (msg_DelsAll + " .....");
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, imsg2, 10, null);
                        // Disable (0) comes first. If it fails, enable (1) is sent before logging
                        // out and returning false.
                        succeeded = GobalData.cmdUtils.OnBulletinSetDisable(tcpHandler, GobalData.DEFULT_TIMEOUT_SEC, ref return_Type, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        if (!succeeded || return_Type.r_status != 0)
                        {
                            succeeded = GobalData.cmdUtils.OnBulletinSetDisable(tcpHandler, GobalData.DEFULT_TIMEOUT_SEC, ref return_Type, 1, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, tcpHandler, ref return_Type, true);
                            imsg = string.Format(format, (screensendinfo.OtherInfoLen == 0 ? (msg_Del + GobalData.allcatalog.GetString("Failed") + "!") : (msg_DelsAll + GobalData.allcatalog.GetString("Failed") + "!")));
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, imsg, 0, null);
                            return false;
                        }
                        // OtherInfoLen 0 deletes the checked items by their order numbers. 1 sends
                        // the one-byte buffer with count 255, as OnSendBulletin does. Any other
                        // value sends no delete and goes straight to the enable below.
                        if (screensendinfo.OtherInfoLen == 0)
                        {
                            List<byte> orderarr = new List<byte>();
                            // A null Bulletins or Items throws here into the catch, which reports
                            // failure.
                            foreach (var item in screensendinfo.ScreenInfo.Bulletins.Items)
                            {
                                if (item.is_checked == 1)
                                {
                                    // Each order and the final list length are cast to byte, so
                                    // values above 255 keep only their low 8 bits. An empty
                                    // selection sends a count of 0.
                                    orderarr.Add((byte)item.order);
                                }
                            }
                            succeeded = GobalData.cmdUtils.OnBulletinDelete(tcpHandler, GobalData.DEFULT_TIMEOUT_SEC, ref return_Type, orderarr.ToArray(), (byte)orderarr.Count, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        }
                        else if (screensendinfo.OtherInfoLen == 1)
                        {
                            succeeded = GobalData.cmdUtils.OnBulletinDelete(tcpHandler, GobalData.DEFULT_TIMEOUT_SEC, ref return_Type, new byte[1], 255, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        }
                        // The enable (1) runs whatever the delete returned; a failure of either
                        // fails the delete.
                        bool deleted = succeeded && return_Type.r_status == 0;
                        succeeded = GobalData.cmdUtils.OnBulletinSetDisable(tcpHandler, GobalData.DEFULT_TIMEOUT_SEC, ref return_Type, 1, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        if (!deleted || !succeeded || return_Type.r_status != 0)
                        {
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, tcpHandler, ref return_Type, true);
                            imsg = string.Format(format, (screensendinfo.OtherInfoLen == 0 ? (msg_Del + GobalData.allcatalog.GetString("Failed") + "!") : (msg_DelsAll + GobalData.allcatalog.GetString("Failed") + "!")));
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, imsg, 0, null);
                            return false;
                        }
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, tcpHandler, ref return_Type, true);
                    }
                    else
                    {
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, tcpHandler, ref return_Type, true);
                        imsg = string.Format(format, (screensendinfo.OtherInfoLen == 0 ? (msg_Del + GobalData.allcatalog.GetString("Failed") + "!") : (msg_DelsAll + GobalData.allcatalog.GetString("Failed") + "!")));
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, imsg, 0, null);
                        return false;
                    }
                }

            }
            catch (Exception ex)
            {
                // On an exception the failure message is reported, enable (1) is sent and the
                // session is logged out before returning false.
                imsg = string.Format(format, (screensendinfo.OtherInfoLen == 0 ? (msg_Del + GobalData.allcatalog.GetString("Failed") + "!") : (msg_DelsAll + GobalData.allcatalog.GetString("Failed") + "!")));
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, imsg, 0, null);
                ErrorMeg = ex.Message;
                succeeded = GobalData.cmdUtils.OnBulletinSetDisable(tcpHandler, GobalData.DEFULT_TIMEOUT_SEC, ref return_Type, 1, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                GobalData.cmdUtils.OnTCPLogout(screensendinfo, tcpHandler, ref return_Type, true);
                return false;
            }
            // Success is reported with 100. The second-generation path reaches this with succeeded
            // set from its delete result.
            if (succeeded)
            {
                imsg = string.Format(format, (screensendinfo.OtherInfoLen == 0 ? (msg_Del + GobalData.allcatalog.GetString("Success") + "!") : (msg_DelsAll + GobalData.allcatalog.GetString("Success") + "!")));
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, imsg, 100, null);
            }
            else
            {
                imsg = string.Format(format, (screensendinfo.OtherInfoLen == 0 ? (msg_Del + GobalData.allcatalog.GetString("Failed") + "!") : (msg_DelsAll + GobalData.allcatalog.GetString("Failed") + "!")));
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, imsg, 0, null);
            }
            return succeeded;
        }

        #endregion

        #region 显示wifi扫描标识
        /// <summary>
        /// 显示wifi扫描标识
        /// </summary>
        /// <param name="screensendinfo">发送节目的相关参数信息类型</param>
        /// <returns>true:成功;false:失败</returns>
        public bool OnSetScanWifiFlag(ref ScreenSendInfo screensendinfo)
        {
            bool succeeded = false;
            string format = "{0:s}";
            string imsg = "";
            string msg_SetDelIP = GobalData.allcatalog.GetString("Set screen IP address command");
            string msg_Failed = GobalData.allcatalog.GetString(" failed!");
            string msg_Sucess = GobalData.allcatalog.GetString(" successed!");
            // UDPHandler stays 0 until the broadcast opens. OnUDPLogout is called with it both on
            // success and in the catch.
            uint UDPHandler = 0;
            try
            {

                //连接控制卡
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);

                imsg = string.Format(format, msg_SetDelIP + " ......");
                //发广播
                UDPHandler = GobalData.cmdUtils.OnInitBroadCast("255.255.255.255", 5007);
                if (UDPHandler == 0)
                {
                    imsg = string.Format(format, GobalData.allcatalog.GetString("UDP broadcast initial failed!"));
                    if (fl != null) fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, imsg, 0, null);
                    return false;
                }
                String stamp;
                // The stamp is built from the screen's barcode and seq_id, then signed with the
                // configured communication certificate and password. set_udp_stamp is called with
                // the result before the flag command is sent.
                OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out stamp, true);
                string sign;
                string certificateVarifyCode;
                FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, stamp, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out sign, out certificateVarifyCode);
                NetCommSecondGeneration.set_udp_stamp(sign, certificateVarifyCode);

                // OtherInfoLen is cast to byte and sent as the flag value to the card addressed by
                // barcode and seq_id. Success is set once this call returns without throwing.
                GobalData.cmdUtils.OnSetScanWifiFlag((byte)screensendinfo.OtherInfoLen, screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, UDPHandler);
                succeeded = true;
                imsg = msg_SetDelIP + msg_Sucess;

                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, imsg, 100, null);
                GobalData.cmdUtils.OnUDPLogout(UDPHandler);
            }
            catch (Exception ex)
            {
                //向回调接口返回错误对象   
                imsg = string.Format(format, msg_SetDelIP + msg_Failed + ex.Message);
                // The failure text joins the command name, the failed text and the exception
                // message. The UDP handle is closed before fl reports the failure.
                logger.ErrorFormat("OnSetScanWifiFlag >> ERROR>{0:s}", ex.Message);
                succeeded = false;
                ErrorMeg = ex.Message;
                GobalData.cmdUtils.OnUDPLogout(UDPHandler);
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, imsg, 0, null);
            }
            return succeeded;
        }
        #endregion



    }
}
