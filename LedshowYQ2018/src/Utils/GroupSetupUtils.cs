/*
 * Task that sends a play-program request for one screen. Execute checks ScreenSendInfo, locks it,
 * and passes it to OnPlayProgram only when the thread type is PlayProgram. OnPlayProgram acts only
 * for protocol version 2 or a device type from 8280 to 11608. It resolves the main IP and port and
 * runs ProgramUploads2. If a dynamic-area play list was produced, it sends it with
 * update_dynamic_unit for file content or update_dynamic_unit_small otherwise, then calls
 * cancel_send_program on it. Both methods log failures and exceptions and return false for them.
 */
using System;
using System.Text;
using Alrerel.Utils;
using System.Net.Sockets;
using LeshowSecondCommand;
using System.Timers;
using UIA.Utils;
using LedshowYQ2018.BrireLix;
using Alrerel.Xml;
using LedshowYQ2018.ftp;

namespace LedshowYQ2018.Utils
{
    public class GroupSetupUtils : ITask
    {
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(GroupSetupUtils));
        /// <summary>
        /// Handler signature for CommShowNoticeMessage subscribers: a guid, an IP, a message, a
        /// progress value and extra data.
        /// </summary>
        public delegate void CommShowNoticeMessageHandler(string csguid, string ip, string message, int processVal, Object returnInfo);
                
        private const int LCDW_MIN = 128;
        private const int LCDH_MIN = 64;

        public event CommShowNoticeMessageHandler CommShowNoticeMessage = null;

        private BrireLix.ScreenSendInfo _ScreenSendInfo = null;
        public BrireLix.ScreenSendInfo ScreenSendInfo
        {
            get { return _ScreenSendInfo; }
            set { _ScreenSendInfo = value; }
        }
        private string _ErrorMeg;
        public string ErrorMeg
        {
            get { return _ErrorMeg; }
            set { _ErrorMeg = value; }
        }

        private static void Client_OnClose(uint hand, int err)
        {

        }
        /// <summary>
        /// Returns true only when ProgramUploads2.Execute succeeds for a matching screen; a screen
        /// that fails the protocol and device test skips the block and returns the starting false.
        /// </summary>
        public bool OnPlayProgram(BrireLix.ScreenSendInfo screensendinfo)
        {
            bool result = false;
            try
            {
                // Either condition is enough: protocol version 2 qualifies for any device type,
                // and any device_type from 8280 through 11608 inclusive qualifies for any
                // protocol.
                if (screensendinfo.ScreenInfo.Obj.potocol_version == 2 || (screensendinfo.ScreenInfo.Obj.device_type >= 8280 && screensendinfo.ScreenInfo.Obj.device_type <= 11608))
                {

                    #region ExecuteProgram
                    string ip = "";
                    int port = 0;
                    // If no main address resolves, nothing is uploaded and the result is false.
                    if(!FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out ip, out port, false, false))
                    {
                        return false;
                    }
                    ProgramUploads2 programUploads = new ProgramUploads2();
                    programUploads.ScreenNode = screensendinfo.ScreenInfo;
                    // DynamicAreaPlayList and DynamicIsFile are read only after Execute succeeds.
                    result = programUploads.Execute();
                    if (!result)
                    {
                        return false;
                    }
                    logger.Info("OnPlayProgram >> Execute>> ok");

                    // IntPtr.Zero means no dynamic-area list was produced; the send is skipped and
                    // result stays true.
                    if (programUploads.DynamicAreaPlayList != IntPtr.Zero)
                    {

                        if (programUploads.DynamicIsFile)
                        {
                            logger.InfoFormat("OnPlayProgram(file) >> DynamicAreaPlayList>{0:s}", "" + programUploads.DynamicAreaPlayList);
                            // The IP is passed as ASCII bytes and the port is cast to ushort. The
                            // return code is only logged, so a failed send does not change result.
                            int sendResult = NetCommSecondGeneration.update_dynamic_unit(Encoding.ASCII.GetBytes(ip), (ushort)port, "guest", "guest",
                                programUploads.DynamicAreaPlayList);
                            logger.InfoFormat("OnPlayProgram(file) >> DynamicAreaPlayList>{0:s} > sendResult>{1}", "" + programUploads.DynamicAreaPlayList, "" + sendResult);
                            // cancel_send_program is called with the same list after each send,
                            // whatever sendResult was.
                            NetCommSecondGeneration.cancel_send_program(programUploads.DynamicAreaPlayList);

                        }
                        else
                        {
                            logger.InfoFormat("OnPlayProgram(content) >> DynamicAreaPlayList>{0:s}", "" + programUploads.DynamicAreaPlayList);
                            int sendResult = NetCommSecondGeneration.update_dynamic_unit_small(Encoding.ASCII.GetBytes(ip), (ushort)port, "guest", "guest",
                                programUploads.DynamicAreaPlayList);
                            logger.InfoFormat("OnPlayProgram(content) >> DynamicAreaPlayList>{0:s} > sendResult>{1}", "" + programUploads.DynamicAreaPlayList, "" + sendResult);
                            NetCommSecondGeneration.cancel_send_program(programUploads.DynamicAreaPlayList);
                        }
                    }
                    logger.InfoFormat("cancel_send_program >> DynamicAreaPlayList>{0:s}", "" + programUploads.DynamicAreaPlayList);
                    #endregion
                }             
            }
            catch (Exception ex)
            {
                // Any exception, including a failed cast or a null ScreenInfo, is logged by its
                // message and reported as false.
                logger.ErrorFormat("OnPlayProgram >> ERROR>{0:s}", ex.Message);
                return false;
            }
            return result;
        }
        
        public bool Execute()
        {
            try
            {
                // A missing ScreenSendInfo fails before any lock is taken.
                if (ScreenSendInfo == null)
                    return false;
                // Locking on ScreenSendInfo makes tasks that share the same send info run one at a
                // time.
                lock (ScreenSendInfo)
                {
                    
                    //播放指定节目.
                    if (ScreenSendInfo.ThreadType == LedCommThreadType.PlayProgram)
                    {
                        return this.OnPlayProgram(this.ScreenSendInfo);
                    }
                    // No other thread type is handled here, so any other type returns false.
                    return false;

                }
            }
            catch (Exception ex)
            {
                // Only exceptions that escape to this point raise the shared GobalData.ErrorCount;
                // those caught inside OnPlayProgram do not.
                GobalData.ErrorCount++;
                logger.ErrorFormat("Execute >> ERROR>{0:s}", ex.Message);
                return false;
            }
        }

    }

}
