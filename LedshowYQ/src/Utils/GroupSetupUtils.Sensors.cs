/*
 * Runs sensor-related operations on a display controller: reading and updating sensor firmware,
 * polling for attached sensors, setting relays and screen on/off switching, sending a liquid alarm
 * setting, and locking or unlocking the screen. There are two connection styles. The firmware
 * methods and the non-version-2 branch of OnLock log in through GobalData.cmdUtils.OnTCPAndLogin,
 * which gives a uint handle, send frames with OnUARTThroughTrans, and close with OnTCPLogout. The
 * other methods use the protocol-version-2 path: FormPublicMethod.OnGetMainIPPort resolves the
 * address, net_login returns an IntPtr handle, the *_dwhand calls run, and net_logout closes it.
 * Every method returns a bool. Exceptions are either logged or copied into the shared ErrorMeg
 * field.
 */
using LedshowYQ.BrireLix;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Ledshow.Controller;

namespace LedshowYQ.Utils
{
    public partial class GroupSetupUtils : UIA.Utils.ITask
    {
         #region 查询检测传感器固件

        /// <summary>
        /// Logs in over the legacy TCP path and sends the request frame from
        /// SensorAnalyer.Get_mfb_info through UART pass-through. It then cuts the reply to the
        /// reported length and parses it into a SensorMainBoardInfo. Returns true only when the
        /// login, the transfer and the parse all succeed. The parsed object leaves the method only
        /// through the final success call.
        /// </summary>
        public bool OnQuerySensorFirmwareInfo(ScreenSendInfo screensendinfo)
        {
            bool isOk = false;
            string ip = screensendinfo.ScreenInfo.Obj.ip;
            int port = screensendinfo.ScreenInfo.Obj.tcp_port;
            string user = screensendinfo.ScreenInfo.Obj.user;
            string pwd = screensendinfo.ScreenInfo.Obj.pwd;

            // Every status text here goes through this format, so each message ends with "\r\n".
            string strFormat = "{0}\r\n";
            string mg = "";
            string fw = "";
            string strFail = GobalData.allcatalog.GetString(" failed!");
            string strSucess = GobalData.allcatalog.GetString(" successed!");

            // Declared outside the try so the catch block can pass the same handle to OnTCPLogout.
            uint pConnHandle = 0;
            LedshowCommand.return_type cmd_rtn = new LedshowCommand.return_type();
            try
            {
                string errorMeg = "";
                fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                    GobalData.allcatalog.GetString("Connection card") + "...", 0, null);

                // The login counts as failed if either the returned bool is false or
                // cmd_rtn.r_status is nonzero. On that path the method returns before any logout
                // call.
                isOk = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref pConnHandle, ref cmd_rtn, true, ref errorMeg, false);
                if (!isOk || cmd_rtn.r_status != 0)
                {
                    mg = string.Format(strFormat, errorMeg);
                    fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, mg, 0, null);
                    return false;
                }

                // fw stays "" until this point, so an exception thrown earlier produces a catch
                // message made of only the fail text and the exception message.
                fw = GobalData.allcatalog.GetString("Check the firmware");
                mg = string.Format(strFormat, fw + " ......");
                fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, mg, 20, null);

                // buf is a 1024-byte receive buffer for the reply. outLen is set by reference to
                // the number of bytes actually written into it.
                byte[] buf = new byte[1024];
                int outLen = 0;

                SensorAnalyer analyer = new SensorAnalyer();
                byte[] bufs = analyer.Get_mfb_info();

                // Retry behaviour comes from GobalData.NACKResendCount and NACKResendWaitTime.
                // Only the returned bool is checked after this call, not cmd_rtn.r_status.
                isOk = GobalData.cmdUtils.OnUARTThroughTrans(pConnHandle, GobalData.DEFULT_TIMEOUT_SEC, ref cmd_rtn,
                    bufs, buf, ref outLen, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                if (!isOk)
                {
                    mg = string.Format(strFormat, fw + strFail);
                    fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, mg, 0, null);
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, pConnHandle, ref cmd_rtn, true);
                    return isOk;
                }

                // Only the first outLen bytes are handed to the parser, so the unused tail of the
                // 1024-byte buffer is not included. For example, a 40-byte reply becomes a 40-byte
                // array.
                byte[] bufrtns = new byte[outLen];
                Array.Copy(buf, 0, bufrtns, 0, outLen);

                SensorMainBoardInfo mbi = new SensorMainBoardInfo();
                // ResolverMFBInfo fills mbi through the ref argument and returns false when it
                // cannot parse the reply. That false leads to the same fail message and logout as
                // a transfer failure.
                isOk = analyer.ResolverMFBInfo(bufrtns, ref mbi);

                if (!isOk)
                {
                    mg = string.Format(strFormat, fw + strFail);
                    fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, mg, 0, null);
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, pConnHandle, ref cmd_rtn, true);
                    return isOk;
                }

                mg = string.Format(strFormat, fw + strSucess);
                // This is the only call in the method whose last argument is not null. It carries
                // the parsed mbi. Logout follows, and isOk stays true.
                fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, mg, 100, mbi);
                GobalData.cmdUtils.OnTCPLogout(screensendinfo, pConnHandle, ref cmd_rtn, true);

            }
            catch (Exception ex)
            {
                // Appends the exception message to the fail text and also stores it in ErrorMeg
                // before logging out.
                mg = string.Format(strFormat, fw + strFail + ex.Message);
                fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, mg, 0, null);
                isOk = false;
                ErrorMeg = ex.Message;
                GobalData.cmdUtils.OnTCPLogout(screensendinfo, pConnHandle, ref cmd_rtn, true);
            }
            return isOk;
        }

        /// <summary>
        /// Updates the sensor firmware strictly in this order: login, a start-write frame carrying
        /// the file length, the file in blocks of at most 1012 bytes, an activation frame, a
        /// 45-second countdown, and logout. Each transfer checks both the returned bool and
        /// cmd_rtn.r_status. The first failure logs out and returns false, so later steps never run
        /// after a failed one.
        /// </summary>
        public bool OnUpdateSensorMainBoardApp(ScreenSendInfo screensendinfo, string firmwarefile)
        {
            bool isOk = false;
            string msg = "";
            string strFormat = "{0}\r\n";
            uint pConnHandle = 0;
            LedshowCommand.return_type cmd_rtn = new LedshowCommand.return_type();
            try
            {
                string errorMeg = "";
                fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                     GobalData.allcatalog.GetString("Connection card") + "...", 0, null);
                isOk = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref pConnHandle, ref cmd_rtn, true, ref errorMeg, false);
                if (!isOk || cmd_rtn.r_status != 0)
                {
                    msg = string.Format(strFormat, errorMeg);
                    fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);
                    return false;
                }

                msg = string.Format(strFormat, GobalData.allcatalog.GetString("Updating sensor firmware ......"));
                fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 20, null);

                SensorAnalyer analyer = new SensorAnalyer();

                // The whole update file is held in memory. Its length is used both for the
                // start-write frame and as the loop bound below.
                byte[] firmware_file = analyer.GetSensorUpdateFileData(firmwarefile);
                int file_len = firmware_file.Length;

                byte[] start_write_bufs = analyer.Get_StartWriteFile_Data(file_len);
                // The start-write frame is wrapped by Get_Full_Send_Data with sequence number 0.
                byte[] sendBufs = analyer.Get_Full_Send_Data(start_write_bufs, 0);

                // outBufs and nRead are reused for every transfer in this method, and their
                // contents are not read afterwards.
                int nRead = 0;
                byte[] outBufs = new byte[1024];

                isOk = GobalData.cmdUtils.OnUARTThroughTrans(pConnHandle, GobalData.DEFULT_TIMEOUT_SEC, ref cmd_rtn, sendBufs, outBufs, ref nRead, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                if (!isOk || cmd_rtn.r_status != 0)
                {
                    msg = string.Format(strFormat, GobalData.allcatalog.GetString("Update sensor firmware failed!"));
                    fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, pConnHandle, ref cmd_rtn, true);
                    return isOk;
                }

                // pos is the byte offset into firmware_file. posSeq is the sequence number passed
                // with each block; it starts at 0 and goes up by one per block.
                int pos = 0;
                int posLen = file_len;
                short posSeq = 0;
                // A full-sized block reuses this 1012-byte array. Only the final partial block
                // replaces it with an array sized to the remaining bytes.
                byte[] buf1012 = new byte[1012];
                byte[] sendBufs1 = new byte[0];
                byte[] write_file_blocks = new byte[0];
                while (pos < posLen)
                {
                    // When 1012 or fewer bytes remain, that block is the last, and it is flagged
                    // with true. For example, a 2500-byte file gives blocks at offsets 0 and 1012
                    // of 1012 bytes each, then a 476-byte block at 2024 flagged last, with
                    // sequence numbers 0, 1 and 2. A 2024-byte file ends with a full 1012-byte
                    // block that is also flagged last.
                    if (posLen - pos <= 1012)
                    {
                        int len = posLen - pos;
                        buf1012 = new byte[len];
                        Array.Copy(firmware_file, pos, buf1012, 0, buf1012.Length);
                        // Get_WriteFileBlock receives the block bytes, the block's byte offset in
                        // the file, and whether it is the final block.
                        write_file_blocks = analyer.Get_WriteFileBlock(buf1012, pos, true);
                    }
                    else
                    {
                        Array.Copy(firmware_file, pos, buf1012, 0, buf1012.Length);
                        write_file_blocks = analyer.Get_WriteFileBlock(buf1012, pos, false);
                    }
                    // Each block is wrapped with its own sequence number before sending. posSeq is
                    // a short and is incremented after use.
                    sendBufs1 = analyer.Get_Full_Send_Data(write_file_blocks, posSeq);
                    posSeq++;

                    isOk = GobalData.cmdUtils.OnUARTThroughTrans(pConnHandle, GobalData.DEFULT_TIMEOUT_SEC, ref cmd_rtn, sendBufs1, outBufs, ref nRead, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!isOk || cmd_rtn.r_status != 0)
                    {
                        msg = string.Format(strFormat, GobalData.allcatalog.GetString("Update sensor firmware failed!"));
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, pConnHandle, ref cmd_rtn, true);
                        return isOk;
                    }

                    // Advances by the size actually copied, so the last partial block moves pos
                    // exactly to posLen and ends the loop. An empty file skips the loop and goes
                    // straight to activation.
                    pos += buf1012.Length;
                }

                //激活固件

                byte[] bufAct = analyer.Get_Active_Firmware();
                // Unlike the earlier frames, the activation frame from Get_Active_Firmware is sent
                // as returned, without passing through Get_Full_Send_Data.
                isOk = GobalData.cmdUtils.OnUARTThroughTrans(pConnHandle, GobalData.DEFULT_TIMEOUT_SEC, ref cmd_rtn, bufAct, outBufs, ref nRead, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                if (!isOk || cmd_rtn.r_status != 0)
                {
                    msg = string.Format(strFormat, GobalData.allcatalog.GetString("Update sensor firmware failed!"));
                    fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, pConnHandle, ref cmd_rtn, true);
                    return isOk;
                }


                // Despite its name, this value counts seconds: 45 passes of a 1000 ms sleep, about
                // 45 seconds in total. The label shows the remaining count from 45 down to 1. The
                // calling thread is blocked for the whole wait.
                int wDelayMillSeconds = 45;
                while (wDelayMillSeconds > 0)
                {
                    msg = string.Format(strFormat, GobalData.allcatalog.GetString("Updating sensor firmware ......") + "(" + wDelayMillSeconds.ToString() + ")");
                    fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 80, null);
                    Thread.Sleep(1000);
                    wDelayMillSeconds--;
                }
                // Success is reported once the countdown ends. No further exchange with the device
                // happens before logout.
                msg = string.Format(strFormat, GobalData.allcatalog.GetString("Update sensor firmware successed!"));
                fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 100, null);
                GobalData.cmdUtils.OnTCPLogout(screensendinfo, pConnHandle, ref cmd_rtn, true);

            }
            catch (Exception ex)
            {
                isOk = false;
                ErrorMeg = ex.Message;
                msg = string.Format(strFormat, GobalData.allcatalog.GetString("Update sensor firmware failed!"));
                fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);
                GobalData.cmdUtils.OnTCPLogout(screensendinfo, pConnHandle, ref cmd_rtn, true);
            }
            return isOk;
        }

        #endregion 查询检测传感器固件

        /// <summary>
        /// Works only when the screen uses protocol version 2; for any other version it returns
        /// false without contacting the device. It resolves the address, logs in, reads the sensor
        /// bus code, and maps it to names in sensor_bus. It then asks for the minimum seek time and
        /// the timeout, and polls get_sensor_dwhand until it returns 0 or the deadline passes. The
        /// sensors buffer and count are filled through the native call, and the final return code
        /// decides the result.
        /// </summary>
        public bool OnQuerySensor(ScreenSendInfo screensendinfo, ref byte[] sensors, ref int count, ref IList<string> sensor_bus)
        {
            try
            {
                string strDes = GobalData.allcatalog.GetString("Check the sensor");
                bool isOk = false;
                fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);

                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string netip = "";
                    int netport = 0;

                    // On failure, netport also carries a code: -40 selects the
                    // multiple-controllers message, and any other value selects a plain fail text.
                    isOk = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out netip, out netport, false, false, false);

                    if (!isOk)
                    {
                        if (netport == -40)
                        {
                            fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                            return false;
                        }
                        else
                        {
                            // This text is passed as written, without going through GetString.
                            fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0, null);
                            return false;
                        }
                    }

                    // Uses GobalData.communicationPwd when it is set and otherwise falls back to
                    // SecondLoginPwd. The last argument is 2 when device_type is 9816 and 0
                    // otherwise.
                    IntPtr phand = LeshowSecondCommand.NetCommSecondGeneration.net_login(System.Text.Encoding.ASCII.GetBytes(netip), (ushort)netport, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);


                    if (phand == IntPtr.Zero)
                    {
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                            GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }


                    byte[] buf = new byte[1024];
                    // Fills the 1024-byte buffer with the sensor bus code. The return value here
                    // is overwritten by the next call without being checked.
                    int rtn = LeshowSecondCommand.NetCommSecondGeneration.get_sensor_bus_dwhand(phand, buf);


                    // The buffer is decoded as UTF-16, so 1024 bytes hold at most 512 characters.
                    // Everything from the first '\0' on is dropped, leaving the code string.
                    string str_sensor_bus = Encoding.Unicode.GetString(buf);
                    string barcode = str_sensor_bus.Split('\0')[0];
                    sensor_bus = FormPublicMethod.OnGetSensorNameByCode(barcode);

                    int senorseek = 0;
                    int seektimeout = 0;
                    // Returns, through ref arguments, a minimum wait (senorseek) and an overall
                    // timeout (seektimeout). Both are used as seconds below.
                    rtn = LeshowSecondCommand.NetCommSecondGeneration.query_seeksensor_dwhand(phand, barcode, ref senorseek, ref seektimeout);

                    // The deadline is fixed before the minimum wait, so that wait counts toward
                    // the timeout. For example, with seektimeout 30 and senorseek 10, the method
                    // sleeps 10 s and then polls about 20 times.
                    DateTime dtNow = DateTime.Now.AddSeconds(seektimeout);
                    if (senorseek > 0)
                    {
                        strDes = string.Format(GobalData.allcatalog.GetString("Check the sensor (at least {0} seconds ) ......"), senorseek);
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strDes, 80, null);
                        Thread.Sleep(senorseek * 1000);
                    }


                    // Sleeps one second before each poll and stops early on a return of 0. If the
                    // deadline has already passed, no poll runs, and rtn keeps the value from
                    // query_seeksensor_dwhand.
                    while (dtNow > DateTime.Now)
                    {
                        Thread.Sleep(1000);
                        rtn = LeshowSecondCommand.NetCommSecondGeneration.get_sensor_dwhand(phand, sensors, ref count);
                        if (rtn == 0)
                            break;

                    }

                    isOk = true;

                    fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strDes, 90, null);

                    // A return code of 0x24 is reported as success, the same as 0. Any other
                    // nonzero code is reported as failure.
                    if (rtn == 0x24)
                    {
                        isOk = true;
                        strDes = GobalData.allcatalog.GetString("Check the sensor");
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strDes + GobalData.allcatalog.GetString(" successed!"), 100, null);
                    }
                    else if (rtn != 0)
                    {
                        isOk = false;
                        strDes = GobalData.allcatalog.GetString("Check the sensor");
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strDes + GobalData.allcatalog.GetString(" failed!"), 0, null);
                    }
                    else
                    {
                        isOk = true;
                        strDes = GobalData.allcatalog.GetString("Check the sensor");
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strDes + GobalData.allcatalog.GetString(" successed!"), 100, null);
                    }

                    // Logout happens after the outcome has been reported. isOk keeps the value
                    // chosen in the branch above.
                    LeshowSecondCommand.NetCommSecondGeneration.net_logout(phand);
                }
                return isOk;
            }
            catch (Exception ex)
            {
                // The exception is only logged here and false is returned. No message goes out
                // through fl in this case.
                logger.ErrorFormat("OnQuerySensor >> ERROR>{0:s}", ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Works only for protocol version 2; any other version returns false. When isSetPlateLoad
        /// is false, it first applies OnSetSensorConfig, waits 3.5 s, sets the relay switches for
        /// indices 0 and 1, and optionally switches the screen on or off. When isSetPlateLoad is
        /// true, it skips the config step and the wait. The result comes from the last native
        /// return code, which is checked against 0.
        /// </summary>
        public bool OnSensorManage(ScreenSendInfo screensendinfo, IntPtr sensorIntptr, bool onoffSwitch, ScreenOnOffRelay onOffRelay, bool isSetPlateLoad)
        {

            try
            {
                string strDes = GobalData.allcatalog.GetString("Electric Relay configuration");
                bool isOk = false;
                fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);

                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string netip = "";
                    int netport = 0;


                    int rtn = 0;
                    isOk = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out netip, out netport, false, false, false);

                    if (!isOk)
                    {
                        if (netport == -40)
                        {
                            fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                            return false;
                        }
                        else
                        {
                            fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0, null);
                            return false;
                        }
                    }
                    IntPtr phand = LeshowSecondCommand.NetCommSecondGeneration.net_login(System.Text.Encoding.ASCII.GetBytes(netip), (ushort)netport, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);


                    if (phand == IntPtr.Zero)
                    {
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                            GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }

                    if (!isSetPlateLoad)
                    {

                        // If the sensor config step fails, the method returns false right away and
                        // the relay calls do not run.
                        isOk = GobalData.cmdUtils.OnSetSensorConfig(screensendinfo.ScreenInfo, netip, netport, phand);
                        if (!isOk)
                        {
                            fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strDes + GobalData.allcatalog.GetString(" failed!"), 0, null);
                            return false;
                        }
                        // A fixed 3500 ms pause separates applying the sensor config from the
                        // relay switch calls.
                        Thread.Sleep(3500);

                        //新增传感器的开关
                        rtn = LeshowSecondCommand.NetCommSecondGeneration.set_relay_switch_dwhand(phand, 0, 5, sensorIntptr);
                        // Both calls pass 5 and the same sensorIntptr; only the first argument (0,
                        // then 1) differs. After this line rtn holds the result of the call with
                        // index 1.
                        rtn = LeshowSecondCommand.NetCommSecondGeneration.set_relay_switch_dwhand(phand, 1, 5, sensorIntptr);

                        if (rtn != 0)
                        {
                            isOk = false;
                            fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strDes + GobalData.allcatalog.GetString(" failed!"), 0, null);
                        }
                        else
                        {

                            //开关屏
                            if (onoffSwitch)
                            {
                                // Runs only when onoffSwitch is true, passing the address, type
                                // and switch value from onOffRelay. When it does not run, rtn
                                // still holds the relay result, so the check below reflects that
                                // result.
                                rtn = LeshowSecondCommand.NetCommSecondGeneration.set_screenonoff_switch_dwhand(phand, onOffRelay.RelayAddr, onOffRelay.RelayType, onOffRelay.RelaySwitch);

                            }

                            if (rtn != 0)
                            {
                                isOk = false;
                                fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strDes + GobalData.allcatalog.GetString(" failed!"), 0, null);
                            }
                            else
                            {
                                isOk = true;
                                fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strDes + GobalData.allcatalog.GetString(" successed!"), 100, null);
                            }
                        }
                    }
                    else
                    {
                        if (isSetPlateLoad)
                        {
                            //新增传感器的开关
                            rtn = LeshowSecondCommand.NetCommSecondGeneration.set_relay_switch_dwhand(phand, 0, 5, sensorIntptr);
                            rtn = LeshowSecondCommand.NetCommSecondGeneration.set_relay_switch_dwhand(phand, 1, 5, sensorIntptr);
                        }


                        //开关屏
                        if (onoffSwitch)
                        {
                            rtn = LeshowSecondCommand.NetCommSecondGeneration.set_screenonoff_switch_dwhand(phand, onOffRelay.RelayAddr, onOffRelay.RelayType, onOffRelay.RelaySwitch);

                        }

                        // In this branch rtn holds the screen on/off result when onoffSwitch is
                        // true, and the relay result otherwise.
                        if (rtn != 0)
                        {
                            isOk = false;
                            fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strDes + GobalData.allcatalog.GetString(" failed!"), 0, null);
                        }
                        else
                        {
                            isOk = true;
                            fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strDes + GobalData.allcatalog.GetString(" successed!"), 100, null);
                        }
                    }

                    // A single logout serves both branches and runs after the outcome has been
                    // reported.
                    LeshowSecondCommand.NetCommSecondGeneration.net_logout(phand);
                }



                return isOk;
            }
            catch (Exception ex)
            {
                // The exception is logged and its message is also sent to fl before returning
                // false.
                logger.ErrorFormat("OnSensorManage >> ERROR>{0:s}", ex.Message);
                fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, ex.Message, 0, null);
                return false;
            }
        }


        /// <summary>
        /// Works only for protocol version 2. It first calls get_barcode with the address and
        /// credentials, without a login handle; a return of 22 gives the password message, and any
        /// other nonzero code gives a plain failure. It then logs in, encodes flag as Base64 over
        /// UTF-8, sends it with set_proxy_dwhand, and logs out. On a return of 0 it waits 3.5 s and
        /// reports success. For other protocol versions, isOk stays false and msg stays empty.
        /// </summary>
        public bool OnSetLiquidThreshold(ScreenSendInfo screensendinfo, string flag)
        {
            bool isOk = false;
            string msg = "";
            string strFormat = "{0}\r\n";
            string strTitle = GobalData.allcatalog.GetString("Liquid alarm configuration");

            string strFail = GobalData.allcatalog.GetString(" failed!");
            string strSucess = GobalData.allcatalog.GetString(" successed!");

            try
            {

                fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                  GobalData.allcatalog.GetString("Connection card") + "...", 0, null);

                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string netip = "";
                    int netport = 0;

                    isOk = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out netip, out netport, false, false, false);

                    if (!isOk)
                    {
                        if (netport == -40)
                        {
                            fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                            return false;
                        }
                        else
                        {
                            fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString(" failed!"), 0, null);
                            return false;
                        }

                    }
                    // The buffer length comes from the member LCDW_MIN. The buffer's contents are
                    // not read after the call.
                    byte[] barcodeBuffer = new byte[LCDW_MIN];
                    int rtn = -1;
                    rtn = LeshowSecondCommand.NetCommSecondGeneration.get_barcode(System.Text.Encoding.ASCII.GetBytes(netip), (ushort)netport, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, barcodeBuffer);


                    if (rtn == 22)
                    {
                        // Sets van_user on the screen object to "pwd" before returning false.
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Password is error!"), 0, null);
                        return false;
                    }
                    else if (rtn != 0)
                    {
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                             string.Format(strFormat, strTitle + strFail), 0, null);
                        return false;
                    }

                    IntPtr phand = LeshowSecondCommand.NetCommSecondGeneration.net_login(System.Text.Encoding.ASCII.GetBytes(netip), (ushort)netport, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);


                    if (phand == IntPtr.Zero)
                    {
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                            GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }

                    // The UTF-8 bytes of flag are turned into a Base64 string. For example, "ab"
                    // becomes the bytes 0x61 0x62 and then "YWI=".
                    byte[] reBytes = Encoding.UTF8.GetBytes(flag);
                    string str_proxyinfo = Convert.ToBase64String(reBytes);



                    int retn = LeshowSecondCommand.NetCommSecondGeneration.set_proxy_dwhand(phand, str_proxyinfo);
                    // The handle is closed right after set_proxy_dwhand, before retn is checked,
                    // so the wait below runs with no connection open.
                    LeshowSecondCommand.NetCommSecondGeneration.net_logout(phand);



                    if (retn != 0)
                    {
                        isOk = false;
                        msg = string.Format(strFormat, strTitle + strFail);
                    }
                    else
                    {
                        // The message is sent with the value 5, while the pause that follows is
                        // 3500 ms.
                        msg = string.Format(GobalData.allcatalog.GetString("Restarting controller firmware (at least {0} seconds) ......"), 5);
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 10, null);
                        Thread.Sleep(3500);

                        isOk = true;
                        msg = string.Format(strFormat, strTitle + strSucess);
                    }
                }
                // Reached by every path that does not return early or throw. That includes a
                // set_proxy failure, which sends the fail text, and a protocol other than version
                // 2, which sends an empty msg. All of these pass 100.
                fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 100, null);

            }
            catch (Exception ex)
            {
                isOk = false;
                ErrorMeg = ex.Message;
                msg = string.Format(strFormat, strTitle + strFail);
                fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);
            }
            return isOk;
        }

        /// <summary>
        /// Locks or unlocks the screen. The value in lockUnLock is passed as it is, and 0 is the
        /// unlock value used in the recovery step below. Protocol version 2 uses
        /// lock_screen_dwhand, where a nonzero return code counts as failure. Other versions use
        /// the legacy TCP command. The return value is true only when the lock command succeeds.
        /// </summary>
        public bool OnLock(ScreenSendInfo screensendinfo, int lockUnLock)
        {
            bool isOk = false;
            string msg = "";
            LedshowCommand.return_type cmd_rtn = new LedshowCommand.return_type();
            string errorMeg = "";
            uint pConnHandle = 0;
            try
            {
                // Version 2 sends lockUnLock with lock_screen_dwhand and treats a return code of 0
                // as success. It logs out straight after, and sends no success or failure message.
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string netip = "";
                    int netport = 0;

                    bool retn = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out netip, out netport, false, false, false);

                    if (!retn)
                    {
                        if (netport == -40)
                        {
                            fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                            return false;
                        }
                        else
                        {
                            fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString(" failed!"), 0, null);
                            return false;
                        }

                    }

                    IntPtr phand = LeshowSecondCommand.NetCommSecondGeneration.net_login(System.Text.Encoding.ASCII.GetBytes(netip), (ushort)netport, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);

                    if (phand == IntPtr.Zero)
                    {
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                            GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }
                    isOk = LeshowSecondCommand.NetCommSecondGeneration.lock_screen_dwhand(phand, lockUnLock) == 0;
                    LeshowSecondCommand.NetCommSecondGeneration.net_logout(phand);
                }
                else
                {
                    // pConnHandle is a local set to 0 above, so execution always reaches the
                    // OnTCPAndLogin call here.
                    if (pConnHandle == 0)
                    {
                        isOk = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref pConnHandle, ref cmd_rtn, true, ref errorMeg, false);
                    }
                    else
                    {
                        isOk = true;
                    }

                    if (isOk)
                    {
                        // msg is still an empty string here and in the failure call below.
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 10, null);

                        isOk = GobalData.cmdUtils.OnLockUnLockScreen(pConnHandle, GobalData.DEFULT_TIMEOUT_SEC,
                                 ref cmd_rtn, lockUnLock, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);

                        // A lock failure is judged by the returned bool or a nonzero r_status.
                        // Recovery then resumes playback and sends the unlock value 0. Their
                        // results overwrite isOk, but the method returns false either way.
                        if (!isOk || cmd_rtn.r_status != 0)
                        {
                            //恢复播放
                            isOk = GobalData.cmdUtils.OnProgramResume(pConnHandle, GobalData.DEFULT_TIMEOUT_SEC, ref cmd_rtn,
                            GobalData.NACKResendCount, GobalData.NACKResendWaitTime);

                            //解锁屏
                            isOk = GobalData.cmdUtils.OnLockUnLockScreen(pConnHandle, GobalData.DEFULT_TIMEOUT_SEC,
                                ref cmd_rtn, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);

                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, pConnHandle, ref cmd_rtn, true);

                            fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);
                            return false;
                        }

                        // On success, isOk keeps the result of OnLockUnLockScreen, and the session
                        // is closed.
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, pConnHandle, ref cmd_rtn, true);
                    }
                }
            }
            catch (Exception ex)
            {
                // This catch block only records the exception text in ErrorMeg. It does not log
                // out or send a message.
                isOk = false;
                ErrorMeg = ex.Message;
            }
            return isOk;
        }
    }


}
