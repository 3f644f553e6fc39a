/*
 * Sends network settings and a clock correction to screen controllers through
 * LeshowSecondCommand.NetCommSecondGeneration, calling fl along the way with the screen id, its
 * ip, a localized message and a number from 0 to 100. OnGroupForceSetIPAddress addresses a
 * controller by barcode and seqId without a login handle. Before each of its commands it fetches a
 * stamp with OnGetUdpStamp, signs it with FormPublicMethod.OnSign under one GUID and installs it
 * with set_udp_stamp. OnForceSetServerIPAddress and the second-generation path of OnSysTimeCorrect
 * instead resolve the controller's address with FormPublicMethod.OnGetMainIPPort, open a handle
 * with net_login, send their command and close it with net_logout, while other protocol versions
 * of OnSysTimeCorrect log in through GobalData.cmdUtils. On their success paths the server methods
 * copy the server address into GobalData.AppSoftConfigInfo.ServerSecondIP and ServerSecondPort,
 * and every catch block stores the exception text in ErrorMeg.
 */
using System;
using System.Data;
using System.Text;
using XSer;
using LedshowYQ.BrireLix;
using LedshowCommand;
using System.IO.Ports;
using Alrerel.Utils.Helper;
using Ledshow.CRC;
using System.Threading;
using DALLANO.SerialComm;
using System.Collections.Concurrent;
using UIA.Utils;
using Ledshow.Controller;

namespace LedshowYQ.Utils
{
    public partial class GroupSetupUtils : UIA.Utils.ITask
    {
        #region 一般设置
        /// <summary>
        /// 强制设置IP
        /// </summary>
        /// <param name="barcode"></param>
        /// <param name="seqId"></param>
        /// <param name="deviceType"></param>
        /// <param name="potocol"></param>
        /// <param name="ipMode"></param>
        /// <param name="ip"></param>
        /// <param name="submark"></param>
        /// <param name="gateway"></param>
        /// <param name="place"></param>
        /// <param name="networkMode"></param>
        /// <param name="webFlag"></param>
        /// <param name="serverIP"></param>
        /// <param name="serverPort"></param>
        /// <param name="ddns"></param>
        /// <param name="webUserID"></param>
        /// <param name="maxtime_tick"></param>
        /// <returns></returns>
        public bool OnGroupForceSetIPAddress(string barcode, string seqId, int deviceType, int potocol, int ipMode, string ip, string submark, string gateway, string place, int networkMode, int webFlag, string serverIP, int serverPort, string ddns, string webUserID, out DateTime maxtime_tick)
        {
            // Returns true only when the controller accepted the IP change and, where requested,
            // the server re-enable. maxtime_tick comes back as the time of the IP step plus the
            // totaltime seconds the controller reported.
            bool isSuccess = false;
            string formatString = "{0:s}";
            string message = "";
            string actionName = GobalData.allcatalog.GetString("Set screen IP address command");
            string failedSuffix = GobalData.allcatalog.GetString(" failed!");
            string succeededSuffix = GobalData.allcatalog.GetString(" successed!");
            // maxtime_tick is an out parameter and must be assigned before any return. Starting at
            // the call time, it keeps that value on every failure that happens before an IP
            // command has succeeded.
            maxtime_tick = DateTime.Now;
            // One GUID is created per call and reused for every OnSign below, so all stamps signed
            // during one forced-IP run share it.
            string _guid = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
            try
            {
                // "{0:s}" applied to a string returns it unchanged, so this only appends the
                // ellipsis. This text is what fl receives at step 90 when no restart wait is
                // reported.
                message = string.Format(formatString, actionName + " ......");
                this.fl(seqId, ip, GobalData.allcatalog.GetString("Connection card") + "...", 0);
                // Only potocol 2 is handled. For any other value the try block sends nothing and
                // false is returned after the first fl call.
                if (potocol == 2)
                {
                    // Every NetCommSecondGeneration command in this method comes right after its
                    // own stamp, sign and set_udp_stamp sequence, with no other command in
                    // between. A newly added command should get its own sequence too.
                    string first_step_stamp;
                    // Only this first stamp request passes true; every later OnGetUdpStamp call
                    // here omits that argument.
                    OnGetUdpStamp(barcode, seqId, out first_step_stamp, true);
                    string first_key, first_sign;
                    FormPublicMethod.OnSign(_guid, first_step_stamp, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out first_key, out first_sign);
                    LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(first_key, first_sign);

                    // networktime and totaltime are filled by set_screen_ip, set_screen_auto_ip or
                    // restart_app_udp. networktime is how many seconds the thread sleeps before
                    // contacting the controller again, and totaltime sets the maxtime_tick
                    // deadline.
                    int networktime = 0;
                    int totaltime = 0;
                    int ret = 0;
                    // Device type 9816 takes a shorter path: an optional server setup, then a
                    // static IP, then a server re-enable, and it returns from inside this block.
                    // The install-address, web user id and ipMode steps below never run for it,
                    // and ipMode is ignored.
                    if (deviceType == 9816)
                    {
                        // The return code of set_screen_server is overwritten by set_screen_ip
                        // before any check, so in this branch only the IP change can make the
                        // method fail.
                        if (networkMode != 0)
                        {
                            //设置网络 走networkMode
                            ret = LeshowSecondCommand.NetCommSecondGeneration.set_screen_server(barcode, seqId, Encoding.ASCII.GetBytes(serverIP), (ushort)serverPort, networkMode);
                            //重新校验 再完成以下

                            OnGetUdpStamp(barcode, seqId, out first_step_stamp);
                            FormPublicMethod.OnSign(_guid, first_step_stamp, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out first_key, out first_sign);
                            LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(first_key, first_sign);
                        }
                        // A null or empty ddns is sent as a zero-length array. ip, submark and
                        // gateway go straight to Encoding.ASCII.GetBytes, so a null there throws
                        // and ends in the catch block.
                        ret = LeshowSecondCommand.NetCommSecondGeneration.set_screen_ip(barcode, seqId, Encoding.ASCII.GetBytes(ip), Encoding.ASCII.GetBytes(submark), Encoding.ASCII.GetBytes(gateway), string.IsNullOrEmpty(ddns) ? new Byte[] { } : Encoding.ASCII.GetBytes(ddns), ref networktime, ref totaltime);
                        if (ret != 0)
                        {
                            message = actionName + failedSuffix;
                            isSuccess = false;
                            this.fl(seqId, ip, message, 0);
                            return isSuccess;
                        }
                        // Example: totaltime 30 and networktime 10 give a deadline 30 s from now,
                        // then a 10 s sleep, which leaves about 20 s for the enable loop below.
                        maxtime_tick = DateTime.Now.AddSeconds(totaltime);
                        if (networktime > 0)
                        {
                            message = string.Format(GobalData.allcatalog.GetString("Restarting controller firmware (at least {0} seconds) ......"), networktime);
                            this.fl(seqId, ip, message, 80);
                            Thread.Sleep(networktime * 1000);
                        }
                        // ret is forced to -1 so that the single attempt after the loop still
                        // happens when the deadline has already passed and the loop body never
                        // runs, for example with totaltime 0.
                        if (networkMode != 0)
                        {
                            ret = -1;
                            //判断执行时间
                            while (maxtime_tick > DateTime.Now)
                            {
                                // The pause comes before each attempt, so the first enable is sent
                                // half a second after the restart wait.
                                Thread.Sleep(500);
                                //设置服务器参数 恢复为TCP连接
                                OnGetUdpStamp(barcode, seqId, out first_step_stamp);
                                FormPublicMethod.OnSign(_guid, first_step_stamp, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out first_key, out first_sign);
                                LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(first_key, first_sign);
                                if (networkMode == 5)
                                {
                                    ret = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(barcode, seqId, 4);//直接账号密码登录
                                }
                                else
                                {
                                    ret = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(barcode, seqId, 1);
                                }
                                if (ret == 0)
                                {
                                    break;
                                }
                            }
                            // One further attempt is made after the deadline. The branch then
                            // records the server settings and returns true, so in this branch only
                            // a failed set_screen_ip returns false.
                            if (ret != 0)
                            {
                                OnGetUdpStamp(barcode, seqId, out first_step_stamp);
                                FormPublicMethod.OnSign(_guid, first_step_stamp, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out first_key, out first_sign);
                                LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(first_key, first_sign);
                                if (networkMode == 5)
                                {
                                    ret = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(barcode, seqId, 4);//直接账号密码登录
                                }
                                else
                                {
                                    ret = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(barcode, seqId, 1);
                                }
                            }
                        }
                        // The shared configuration receives serverIP and serverPort here even when
                        // networkMode is 0 and no server command was sent.
                        GobalData.AppSoftConfigInfo.ServerSecondIP = serverIP;
                        GobalData.AppSoftConfigInfo.ServerSecondPort = serverPort;

                        message = actionName + succeededSuffix;
                        isSuccess = true;
                        this.fl(seqId, ip, message, 100);
                        return isSuccess;
                    }
                    // The install address is sent first as text. Its return code is replaced by
                    // the next call, so it does not decide the outcome.
                    byte[] install = System.Text.UTF8Encoding.UTF8.GetBytes(place);
                    string second_place = System.Text.Encoding.UTF8.GetString(install);
                    ret = LeshowSecondCommand.NetCommSecondGeneration.set_screen_install_address(barcode, seqId, second_place);

                    OnGetUdpStamp(barcode, seqId, out first_step_stamp);
                    FormPublicMethod.OnSign(_guid, first_step_stamp, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out first_key, out first_sign);
                    LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(first_key, first_sign);
                    // enable_screen_server with mode 0 must return 0 before any network setting is
                    // changed. If it still fails after the retries, the method returns false.
                    ret = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(barcode, seqId, 0);
                    // Only codes 16 and 256 are retried, up to GobalData.ServerFailRepeatCount
                    // times, with a 1 s pause before each retry; any other nonzero code fails at
                    // once. Example: a count of 3 and three more 16 replies give three retries,
                    // about 3 s, then failure; a count of 0 gives no retry.
                    int iFailRepeatCount = GobalData.ServerFailRepeatCount;
                    while ((ret == 16 || ret == 256) && iFailRepeatCount > 0)
                    {
                        OnGetUdpStamp(barcode, seqId, out first_step_stamp);
                        FormPublicMethod.OnSign(_guid, first_step_stamp, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out first_key, out first_sign);
                        LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(first_key, first_sign);
                        Thread.Sleep(1000);
                        ret = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(barcode, seqId, 0);
                        iFailRepeatCount--;
                        if (ret == 0)
                        {
                            break;
                        }
                    }
                    if (ret != 0)
                    {
                        message = actionName + failedSuffix;
                        isSuccess = false;
                        this.fl(seqId, ip, message, 0);
                        return isSuccess;
                    }
                    // With a nonzero networkMode the server is configured before the IP change.
                    // webFlag 1 first sends webUserID and then the server with mode 2, and any
                    // other webFlag sends the server with mode 1. Either failure returns false.
                    if (networkMode != 0)
                    {
                        OnGetUdpStamp(barcode, seqId, out first_step_stamp);
                        FormPublicMethod.OnSign(_guid, first_step_stamp, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out first_key, out first_sign);
                        LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(first_key, first_sign);
                        if (webFlag == 1)
                        {
                            ret = LeshowSecondCommand.NetCommSecondGeneration.set_web_user_id(barcode, seqId, webUserID);
                            if (ret != 0)
                            {
                                message = actionName + failedSuffix;
                                isSuccess = false;
                                this.fl(seqId, ip, message, 0);
                                return isSuccess;
                            }
                            OnGetUdpStamp(barcode, seqId, out first_step_stamp);
                            FormPublicMethod.OnSign(_guid, first_step_stamp, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out first_key, out first_sign);
                            LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(first_key, first_sign);
                            ret = LeshowSecondCommand.NetCommSecondGeneration.set_screen_server(barcode, seqId, Encoding.ASCII.GetBytes(serverIP), (ushort)serverPort, 2);
                        }
                        else
                        {
                            ret = LeshowSecondCommand.NetCommSecondGeneration.set_screen_server(barcode, seqId, Encoding.ASCII.GetBytes(serverIP), (ushort)serverPort, 1);
                        }
                        if (ret != 0)
                        {
                            message = actionName + failedSuffix;
                            isSuccess = false;
                            this.fl(seqId, ip, message, 0);
                            return isSuccess;
                        }
                        // The server address is recorded as soon as the controller accepts it,
                        // before the IP change below has run.
                        GobalData.AppSoftConfigInfo.ServerSecondIP = serverIP;
                        GobalData.AppSoftConfigInfo.ServerSecondPort = serverPort;
                    }
                    OnGetUdpStamp(barcode, seqId, out first_step_stamp);
                    FormPublicMethod.OnSign(_guid, first_step_stamp, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out first_key, out first_sign);
                    LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(first_key, first_sign);
                    // ipMode 1 sends the static ip, submark, gateway and ddns. Any other value
                    // sends set_screen_auto_ip instead, and both calls report networktime and
                    // totaltime.
                    if (ipMode == 1)
                    {
                        ret = LeshowSecondCommand.NetCommSecondGeneration.set_screen_ip(barcode, seqId, Encoding.ASCII.GetBytes(ip), Encoding.ASCII.GetBytes(submark), Encoding.ASCII.GetBytes(gateway), string.IsNullOrEmpty(ddns) ? new Byte[] { } : Encoding.ASCII.GetBytes(ddns), ref networktime, ref totaltime);
                    }
                    else
                    {
                        ret = LeshowSecondCommand.NetCommSecondGeneration.set_screen_auto_ip(barcode, seqId, ref networktime, ref totaltime);
                    }

                    // If the IP command fails, restart_app_udp is sent instead. When that
                    // succeeds, its own networktime and totaltime drive the wait and the run
                    // continues as a success; only a failed restart returns false.
                    if (ret != 0)
                    {
                        OnGetUdpStamp(barcode, seqId, out first_step_stamp);
                        FormPublicMethod.OnSign(_guid, first_step_stamp, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out first_key, out first_sign);
                        LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(first_key, first_sign);
                        ret = LeshowSecondCommand.NetCommSecondGeneration.restart_app_udp(barcode, seqId, ref networktime, ref totaltime);
                        if (ret != 0)
                        {
                            logger.Info("sign restart_app_udp: " + ret);
                            message = actionName + failedSuffix;
                            isSuccess = false;
                            this.fl(seqId, ip, message, 0);
                            return isSuccess;
                        }
                        // This deadline uses the totaltime from restart_app_udp, not from the
                        // failed IP command.
                        maxtime_tick = DateTime.Now.AddSeconds(totaltime);
                        if (networktime > 0)
                        {
                            message = string.Format(GobalData.allcatalog.GetString("Restarting controller firmware (at least {0} seconds) ......"), networktime);
                            this.fl(seqId, ip, message, 80);
                            Thread.Sleep(networktime * 1000);
                        }
                        isSuccess = true;
                        // With networktime 0 no new message is built, so fl receives the initial
                        // action text with the ellipsis.
                        this.fl(seqId, ip, message, 90);
                    }
                    else
                    {
                        // This is the path where the IP command succeeded. It uses the same
                        // deadline and sleep as the fallback, based on the values reported by
                        // set_screen_ip or set_screen_auto_ip.
                        maxtime_tick = DateTime.Now.AddSeconds(totaltime);
                        if (networktime > 0)
                        {
                            message = string.Format(GobalData.allcatalog.GetString("Restarting controller firmware (at least {0} seconds) ......"), networktime);
                            this.fl(seqId, ip, message, 80);
                            Thread.Sleep(networktime * 1000);
                        }
                        isSuccess = true;
                        this.fl(seqId, ip, message, 90);
                    }
                    // For a nonzero networkMode the server connection is re-enabled after the
                    // restart, with mode 2 when webFlag is 1 and mode 1 otherwise. The stages run
                    // in this order: one attempt, a counted loop, one more attempt, a loop until
                    // maxtime_tick, and finally the 16/256 retry loop. The first stage that gets 0
                    // records the server settings.
                    if (networkMode != 0)
                    {
                        OnGetUdpStamp(barcode, seqId, out first_step_stamp);
                        FormPublicMethod.OnSign(_guid, first_step_stamp, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out first_key, out first_sign);
                        LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(first_key, first_sign);
                        Thread.Sleep(500);
                        if (webFlag == 1)
                        {
                            ret = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(barcode, seqId, 2);//HTTP上电连接服务器，强制连接
                        }
                        else
                        {
                            ret = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(barcode, seqId, 1);
                        }
                        logger.Info("first: " + ret);
                        if (ret != 0)
                        {
                            // waitCount is 1 plus (totaltime minus networktime) divided by 3,
                            // rounded up. Example: totaltime 20 and networktime 8 give 1 + 14/3 =
                            // 1 + 4 = 5 tries, and equal values give 1. Because C# division
                            // truncates toward zero, the loop is skipped only when networktime
                            // exceeds totaltime by 5 or more. The loop has no pause of its own.
                            int waitCount = 1 + (totaltime - networktime + 3 - 1) / 3;
                            logger.Info("waitCount: " + waitCount);
                            while (waitCount > 0)
                            {
                                //设置服务器参数 恢复为TCP连接
                                OnGetUdpStamp(barcode, seqId, out first_step_stamp);
                                FormPublicMethod.OnSign(_guid, first_step_stamp, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out first_key, out first_sign);
                                LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(first_key, first_sign);
                                if (webFlag == 1)
                                {
                                    ret = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(barcode, seqId, 2);//HTTP上电连接服务器，强制连接
                                }
                                else
                                {
                                    ret = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(barcode, seqId, 1);
                                }
                                waitCount--;
                                logger.Info("waitCount--: " + waitCount);
                                if (ret == 0)
                                {
                                    break;
                                }
                            }
                            // One more attempt is made after the counted loop ends without
                            // success.
                            if (ret != 0)
                            {
                                OnGetUdpStamp(barcode, seqId, out first_step_stamp);
                                FormPublicMethod.OnSign(_guid, first_step_stamp, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out first_key, out first_sign);
                                LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(first_key, first_sign);
                                if (webFlag == 1)
                                {
                                    ret = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(barcode, seqId, 2);//HTTP上电连接服务器，强制连接
                                }
                                else
                                {
                                    ret = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(barcode, seqId, 1);
                                }
                                logger.Info("last: " + ret);
                                // Next come attempts without a pause until maxtime_tick passes.
                                // The restart sleep has already used networktime seconds of the
                                // totaltime window, so this loop gets only what remains, or
                                // nothing if the deadline is over.
                                if (ret != 0)
                                {

                                    //判断执行时间
                                    while (maxtime_tick > DateTime.Now)
                                    {
                                        //设置服务器参数 恢复为TCP连接
                                        OnGetUdpStamp(barcode, seqId, out first_step_stamp);
                                        FormPublicMethod.OnSign(_guid, first_step_stamp, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out first_key, out first_sign);
                                        LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(first_key, first_sign);
                                        if (webFlag == 1)
                                        {
                                            ret = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(barcode, seqId, 2);//HTTP上电连接服务器，强制连接
                                        }
                                        else
                                        {
                                            ret = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(barcode, seqId, 1);
                                        }
                                        if (ret == 0)
                                        {
                                            break;
                                        }
                                    }
                                    if (ret != 0)
                                    {
                                        // In this last stage the counter is reloaded, and only
                                        // codes 16 and 256 are retried, with a 5 s pause after
                                        // each failed try; the counter drops after the success
                                        // check. Example: a count of 2 and two more 256 replies
                                        // take about 10 s and end in failure.
                                        iFailRepeatCount = GobalData.ServerFailRepeatCount;
                                        while ((ret == 16 || ret == 256) && iFailRepeatCount > 0)
                                        {
                                            OnGetUdpStamp(barcode, seqId, out first_step_stamp);
                                            FormPublicMethod.OnSign(_guid, first_step_stamp, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out first_key, out first_sign);
                                            LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(first_key, first_sign);
                                            if (webFlag == 1)
                                            {
                                                ret = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(barcode, seqId, 2);//HTTP上电连接服务器，强制连接
                                            }
                                            else
                                            {
                                                ret = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(barcode, seqId, 1);
                                            }
                                            if (ret == 0)
                                            {
                                                break;
                                            }
                                            iFailRepeatCount--;
                                            Thread.Sleep(5000);
                                        }
                                        if (ret != 0)
                                        {
                                            // When every stage has failed, isSuccess is cleared
                                            // here, and the ret check below produces the failure
                                            // message.
                                            logger.Info("wait timeout: " + ret);
                                            isSuccess = false;
                                        }
                                        else
                                        {
                                            GobalData.AppSoftConfigInfo.ServerSecondIP = serverIP;
                                            GobalData.AppSoftConfigInfo.ServerSecondPort = serverPort;
                                            isSuccess = true;
                                        }
                                    }
                                    else
                                    {
                                        GobalData.AppSoftConfigInfo.ServerSecondIP = serverIP;
                                        GobalData.AppSoftConfigInfo.ServerSecondPort = serverPort;
                                        isSuccess = true;
                                    }
                                }
                                else
                                {
                                    GobalData.AppSoftConfigInfo.ServerSecondIP = serverIP;
                                    GobalData.AppSoftConfigInfo.ServerSecondPort = serverPort;
                                    isSuccess = true;
                                }
                            }
                            else
                            {
                                GobalData.AppSoftConfigInfo.ServerSecondIP = serverIP;
                                GobalData.AppSoftConfigInfo.ServerSecondPort = serverPort;
                                isSuccess = true;
                            }
                        }
                        else
                        {
                            // Reached when the first enable attempt already returned 0.
                            logger.Info("not waitcount");
                            GobalData.AppSoftConfigInfo.ServerSecondIP = serverIP;
                            GobalData.AppSoftConfigInfo.ServerSecondPort = serverPort;
                            isSuccess = true;
                        }
                    }
                    else
                    {
                        // For networkMode 0 there is no server step, so the IP result alone
                        // counts.
                        isSuccess = true;
                    }
                    // The outcome is decided by ret alone and overrides any isSuccess set above.
                    // With networkMode 0, ret is 0 by this point, because every nonzero IP result
                    // has already returned false.
                    if (ret != 0)
                    {
                        message = actionName + failedSuffix;
                        isSuccess = false;
                        this.fl(seqId, ip, message, 0);
                    }
                    else
                    {
                        isSuccess = true;
                        message = actionName + succeededSuffix;
                        this.fl(seqId, ip, message, 100);
                    }
                }
            }
            catch (Exception ex)
            {

                // Any exception ends here, including a null string passed to
                // Encoding.ASCII.GetBytes. The message is logged and kept in ErrorMeg, and false
                // is returned with maxtime_tick at its last value.
                message = string.Format(formatString, actionName + failedSuffix);
                logger.ErrorFormat("OnGroupForceSetIPAddress >> ERROR>{0:s}", ex.Message);
                isSuccess = false;
                this.ErrorMeg = ex.Message;
                this.fl(seqId, ip, message, 0);
            }

            return isSuccess;
        }
        /// <summary>
        /// Changes the server address on a second-generation controller over a login handle. It
        /// sets the address, reads it back, and only on an exact match updates the screen object
        /// and sends restart_boot_dwhand, then waits. Other protocol versions send nothing and
        /// return false.
        /// </summary>
        public bool OnForceSetServerIPAddress(ref BrireLix.ScreenSendInfo screensendinfo, string serverIP, int serverPort)
        {
            bool isSuccess = false;
            string formatString = "{0:s}";
            string message = "";
            string actionName = GobalData.allcatalog.GetString("Set screen IP address command");
            string failedSuffix = GobalData.allcatalog.GetString(" failed!");
            string succeededSuffix = GobalData.allcatalog.GetString(" successed!");
            DateTime maxtime_tick = DateTime.Now;
            try
            {
                message = string.Format(formatString, actionName + " ......");
                this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0);
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    // restartsec is a fixed 5 s sleep after the restart command. maxsec is the 16
                    // s window, counted from before that sleep, during which logout is retried.
                    int restartsec = 5;
                    int maxsec = 16;//最长等待控制器启动的时间
                    int ret = 0;
                    string url = "";
                    int port = 0;
                    // OnGetMainIPPort fills url and port. On failure, a port of -40 selects the
                    // message about several controllers on the LAN, and any other value gives the
                    // generic failure text.
                    isSuccess = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo.Obj, out url, out port);
                    if (!isSuccess)
                    {
                        if (port == -40)
                        {
                            this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0);
                            return false;
                        }
                        this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString(" failed!"), 0);
                        return false;
                    }
                    // The password is GobalData.communicationPwd when it is non-empty, otherwise
                    // the configured SecondLoginPwd. The last argument is 2 for device type 9816
                    // and 0 for all others. IntPtr.Zero means no handle, and nothing else is sent.
                    IntPtr userid = LeshowSecondCommand.NetCommSecondGeneration.net_login(Encoding.ASCII.GetBytes(url), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);
                    if (userid == IntPtr.Zero)
                    {
                        this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0);
                        return false;
                    }
                    // A nonzero result skips the read-back and goes to the logout-and-fail path
                    // below.
                    ret = LeshowSecondCommand.NetCommSecondGeneration.set_screen_server_info_dwhand(userid, serverIP, serverPort.ToString());
                    if (ret == 0)
                    {
                        //返回值不一致，判定为失败,重新查询数据
                        byte[] server_ip = new byte[64];
                        byte[] server_port = new byte[64];
                        // The return code of the read-back is overwritten by restart_boot_dwhand
                        // or dropped on a mismatch; only the buffer contents are compared.
                        ret = LeshowSecondCommand.NetCommSecondGeneration.get_screen_server_info_dwhand(userid, server_ip, server_port);

                        // Both buffers are decoded as UTF-16 and cut at the first NUL character,
                        // so at most 32 characters fit. Example: a port of 8080 fills 8 of the 64
                        // bytes, and the zero bytes after it become NUL characters that Split
                        // drops.
                        string s_ip = System.Text.Encoding.Unicode.GetString(server_ip).Split('\0')[0];
                        string s_port = System.Text.Encoding.Unicode.GetString(server_port).Split('\0')[0];
                        // The comparison is ordinal text: serverPort 8080 matches "8080" but not
                        // "08080".
                        if (serverIP.Equals(s_ip) && serverPort.ToString().Equals(s_port))
                        {
                            screensendinfo.ScreenInfo.Obj.server_ip = serverIP;
                            screensendinfo.ScreenInfo.Obj.server_port = serverPort;

                            ret = LeshowSecondCommand.NetCommSecondGeneration.restart_boot_dwhand(userid);
                        }
                        else
                        {
                            LeshowSecondCommand.NetCommSecondGeneration.net_logout(userid);
                            message = actionName + failedSuffix;
                            isSuccess = false;
                            // On a mismatch, the values read back are passed to fl as ip;port
                            // after the failure message.
                            this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, s_ip + ";" + s_port);
                            return isSuccess;
                        }
                    }
                    if (ret != 0)
                    {
                        LeshowSecondCommand.NetCommSecondGeneration.net_logout(userid);
                        message = actionName + failedSuffix;
                        isSuccess = false;
                        this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0);
                        return isSuccess;
                    }
                    // The deadline is set before the 5 s sleep, so with maxsec 16 about 11 s
                    // remain for the logout loop.
                    maxtime_tick = DateTime.Now.AddSeconds(maxsec);
                    if (restartsec > 0)
                    {
                        message = string.Format(GobalData.allcatalog.GetString("Restarting controller firmware (at least {0} seconds) ......"), restartsec);
                        this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 80);
                        Thread.Sleep(restartsec * 1000);
                    }
                    // The new server is written to the screen object and the shared configuration
                    // before the wait. The logout loop below does not change the result.
                    screensendinfo.ScreenInfo.Obj.server_ip = serverIP;
                    screensendinfo.ScreenInfo.Obj.server_port = serverPort;
                    GobalData.AppSoftConfigInfo.ServerSecondIP = serverIP;
                    GobalData.AppSoftConfigInfo.ServerSecondPort = serverPort;
                    message = actionName + succeededSuffix;
                    // net_logout is retried every 500 ms until it returns 0 or the deadline
                    // passes. After that it is called once more, and the method returns true.
                    while (maxtime_tick > DateTime.Now)
                    {
                        Thread.Sleep(500);
                        ret = LeshowSecondCommand.NetCommSecondGeneration.net_logout(userid);
                        if (ret == 0)
                        {
                            break;
                        }
                    }
                    isSuccess = true;
                    LeshowSecondCommand.NetCommSecondGeneration.net_logout(userid);
                    this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 100);
                    return isSuccess;
                }
            }
            catch (Exception ex)
            {
                message = string.Format(formatString, actionName + failedSuffix);
                logger.ErrorFormat("OnForceSetIPAddress >> ERROR>{0:s}", ex.Message);
                isSuccess = false;
                this.ErrorMeg = ex.Message;
                this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0);
            }
            // Reached with false when the protocol version is not Protocol_Second, or after an
            // exception.
            return isSuccess;
        }
        /// <summary>
        /// 时间校正
        /// </summary>
        /// <param name="screensendinfo"></param>
        /// <returns></returns>
        public int OnSysTimeCorrect(BrireLix.ScreenSendInfo screensendinfo)
        {
            // Returns 0 on success. On failure it returns -1 (address lookup or a failed legacy
            // login), the get_barcode code (22 or any other nonzero value), or 1 (a failed clock
            // correction, a failed second-generation time check, or an exception).
            bool isSuccess = false;
            return_type ret_data = new return_type();
            try
            {
                // client_id, SecretKey and ret_data are used only on the legacy path through
                // GobalData.cmdUtils.
                uint client_id = 0;
                string SecretKey = "";

                this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0);

                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    // ret starts at -1, so a failed net_login, which skips check_time_dwhand, is
                    // reported as a failure.
                    int ret = -1;
                    string ipaddress = "";
                    int port = 0;
                    isSuccess = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo.Obj, out ipaddress, out port);
                    if (!isSuccess)
                    {
                        if (port == -40)
                        {
                            this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0);
                            return -1;
                        }
                        this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString(" failed!"), 0);
                        return -1;
                    }
                    // get_barcode runs before the login, and only its return code decides whether
                    // to continue; the 128-byte serbuff it fills is not read afterwards.
                    byte[] serbuff = new byte[128];
                    int barcodeRet = LeshowSecondCommand.NetCommSecondGeneration.get_barcode(Encoding.ASCII.GetBytes(ipaddress), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, serbuff);
                    if (barcodeRet == 22)
                    {
                        //密码错误
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";
                        this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Password is error!"), 0);
                        return barcodeRet;
                    }
                    else if (barcodeRet != 0)
                    {
                        this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Correction time") + GobalData.allcatalog.GetString(" failed!"), 0);
                        return barcodeRet;
                    }
                    // The password and the device-type argument are chosen the same way as in
                    // OnForceSetServerIPAddress.
                    IntPtr userid = LeshowSecondCommand.NetCommSecondGeneration.net_login(Encoding.ASCII.GetBytes(ipaddress), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);
                    if (userid != IntPtr.Zero)
                    {
                        // The handle is logged out right after the time check, whatever the
                        // result.
                        ret = LeshowSecondCommand.NetCommSecondGeneration.check_time_dwhand(userid);

                        LeshowSecondCommand.NetCommSecondGeneration.net_logout(userid);
                    }
                    if (ret != 0)
                    {
                        isSuccess = false;
                        this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Correction time") + GobalData.allcatalog.GetString(" failed!"), 0);
                    }
                    else
                    {
                        isSuccess = true;
                        this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Correction time") + GobalData.allcatalog.GetString(" successed!"), 100);
                    }
                }
                else
                {
                    //登录tcp
                    isSuccess = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref client_id, ref ret_data, true, ref SecretKey);
                    // For legacy protocols, a failed login or a nonzero r_status still triggers a
                    // logout, and the method returns -1.
                    if (!isSuccess || ret_data.r_status != 0)
                    {
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, client_id, ref ret_data, true);
                        this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString(" failed!"), 0);
                        return -1;
                    }
                    //进入时间校正
                    isSuccess = GobalData.cmdUtils.OnSystemClockCorrect(client_id, GobalData.DEFULT_BASE_TIMEOUT_SEC, ref ret_data, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    // The correction uses the default base timeout and the global NACK resend
                    // count and wait time. On failure the client is logged out and 1 is returned.
                    if (!isSuccess || ret_data.r_status != 0)
                    {
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, client_id, ref ret_data, true);
                        this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString(" failed!"), 0);
                        return 1;
                    }
                    // On success the client is logged out, and execution falls through to the
                    // final mapping, which returns 0.
                    this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString(" successed!"), 100);
                    //退出登录tcp
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, client_id, ref ret_data, true);
                }
            }
            catch (Exception ex)
            {
                isSuccess = false;
                // ErrorMeg combines the localized failure text with the exception message. Unlike
                // the other catch blocks here, this one makes no fl call.
                ErrorMeg = GobalData.allcatalog.GetString("Correction time") + GobalData.allcatalog.GetString(" failed!") + " >> " + ex.Message;
                logger.Error("OnSysTimeCorrect > " + ex.Message);
            }
            // Only paths that fall through reach this mapping, where true becomes 0 and false
            // becomes 1. Earlier returns give -1, 1 or a get_barcode code directly.
            return isSuccess == true ? 0 : 1; ;
        }
        #endregion
    }
}
