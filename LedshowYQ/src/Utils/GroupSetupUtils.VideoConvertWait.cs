/*
 * Blocks a send to one screen until the video conversion that concerns it has finished or no
 * longer matters, and passes progress notices to listeners. OnCheckVideoConvertFinish polls shared
 * conversion state: GobalData.MainForm.finishConvertQueue holds finished units, and GobalData.Poem
 * holds the converting flag, the pending FileInfos and the unit, screen and source path being
 * converted now. Each shared collection is locked and waited on with Monitor.Wait for up to one
 * second, so a Pulse from another thread wakes the loop early. Notices reach subscribers through
 * CommShowNoticeMessage, either by RaiseEvtUpdateUI or by the alias properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Alrerel.Xml;
using System.Xml.Serialization;
using LedshowYQ.Model;
using log4net;
using Alrerel.DBUtils;
using LedshowCommand;
using System.Net.Sockets;
using System.Threading;
using System.Resources;
using System.IO.Ports;
using DALLANO.SerialComm;
using Ledshow.CRC;
using System.Dynamic;
using Alrerel.TextEdit;

namespace LedshowYQ.Utils
{
    public partial class GroupSetupUtils : UIA.Utils.ITask
    {
        /// <summary>
        /// One logger is shared by all instances and is named after the class type.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(GroupSetupUtils));

        /// <summary>
        /// Signature for progress notices: the screen guid, its IP, the message text, a progress
        /// value and an optional payload that defaults to null.
        /// </summary>
        public delegate void CommShowNoticeMessageHandler(string csguid, string ip, string message, int processVal, object returnInfo = null);

        // The parts name the CommShowNoticeMessage event fl, invoke, LogHandle and addListMessages.
        private CommShowNoticeMessageHandler fl { get { return CommShowNoticeMessage; } }
        /// <summary>
        /// Each alias returns the event's current delegate, which is null while nothing is
        /// subscribed, so a caller needs the same null check that RaiseEvtUpdateUI makes.
        /// </summary>
        private CommShowNoticeMessageHandler invoke { get { return CommShowNoticeMessage; } }
        private CommShowNoticeMessageHandler LogHandle { get { return CommShowNoticeMessage; } }
        private CommShowNoticeMessageHandler addListMessages { get { return CommShowNoticeMessage; } }

        /// <summary>
        /// Forwards one notice to every subscriber and does nothing when there are none.
        /// </summary>
        private void RaiseEvtUpdateUI(string csguid, string ip, string message, int processVal, object returnInfo = null)
        {
            // The null-conditional call reads the delegate once, so a handler removed between the
            // check and the call cannot cause a null invocation.
            CommShowNoticeMessage?.Invoke(csguid, ip, message, processVal, returnInfo);
        }

        /// <summary>
        /// Delegate shape for a call that takes raw IP bytes, a port and user name and password
        /// bytes, and returns an int.
        /// </summary>
        private delegate int check_time(byte[] ip, ushort port, byte[] user_name, byte[] user_pwd);

        /// <summary>
        /// The out notice is empty when the wait ends normally. It holds the converting text if no
        /// conversion unit is set, and the exception message on failure.
        /// </summary>
        private void OnCheckVideoConvertFinish(ScreenNode sendScreen, out string notice)
        {
            try
            {
                // Logs the screen's seq_id before the wait starts.
                logger.Info(sendScreen.Obj.seq_id);
                bool finish = false;
                notice = "";
                if (finish)
                {
                    notice = "";
                    return;
                }
                // Each pass can wait twice, up to 1000 ms per lock, so one pass lasts up to about
                // two seconds when nothing pulses.
                while (!finish)
                {
                    // No conversion is running and no files are pending, so nothing is left to
                    // wait for.
                    if (!GobalData.Poem.converting && GobalData.Poem.FileInfos.Count <= 0)
                    {
                        notice = "";
                        finish = true;
                        return;
                    }

                    // Localized text that stays in notice while the wait goes on.
                    notice = GobalData.allcatalog.GetString("Video converting ......");

                    // Monitor.Wait must be called while the lock is held; without the lock it
                    // throws SynchronizationLockException.
                    lock (GobalData.MainForm.finishConvertQueue)
                    {
                        // Wait releases the lock and takes it back before returning, either after
                        // a Pulse or after 1000 ms.
                        Monitor.Wait(GobalData.MainForm.finishConvertQueue, 1000);

                        if (GobalData.MainForm.finishConvertQueue.Count > 0)
                        {
                            // Each queued entry is an object array: index 0 is the ScreenNode and
                            // index 1 is the finished VideoUnitNode.
                            foreach (object[] objs in GobalData.MainForm.finishConvertQueue)
                            {
                                ScreenNode pnode = (ScreenNode)objs[0];
                                // Only entries for the screen being sent count; screens are
                                // matched by unique_identifier.
                                if (pnode.Obj.unique_identifier == sendScreen.Obj.unique_identifier)
                                {
                                    // An unchecked screen is not sent, so its finished units do
                                    // not end the wait.
                                    if (pnode.Obj.is_checked == (int)CheckState.Unchecked)
                                    {
                                        finish = false;
                                        continue;
                                    }

                                    VideoUnitNode pvideo_unit = (VideoUnitNode)objs[1];
                                    // The unit's grandparent is its program, since the tree runs
                                    // program, then video, then video unit.
                                    ProgramInfoNode pprogram_node = (ProgramInfoNode)pvideo_unit.Parent.Parent;
                                    if (pprogram_node.Obj.is_checked == (int)CheckState.Unchecked)
                                    {
                                        finish = false;
                                        continue;
                                    }

                                    VideoNode pvideo_node = (VideoNode)pvideo_unit.Parent;
                                    // Looks for the same VideoNode under the program and checks
                                    // that its video_unit list still holds the finished unit.
                                    // Every branch assigns finish, so the comparison that runs
                                    // last decides it.
                                    foreach (AbstractTreeNode node in pprogram_node.Children)
                                    {
                                        if (node is VideoNode)
                                        {
                                            VideoNode video_node = (VideoNode)node;
                                            if (video_node.Obj.unique_identifier == pvideo_node.Obj.unique_identifier)
                                            {
                                                foreach (VideoUnitType vu in video_node.Obj.video_unit)
                                                {
                                                    if (vu.unique_identifier == pvideo_unit.Obj.unique_identifier)
                                                    {
                                                        finish = true;
                                                        break;
                                                    }
                                                    else
                                                        finish = false;
                                                }
                                            }
                                            else
                                                finish = false;
                                        }
                                    }
                                }
                                else
                                    finish = false;
                            }
                        }
                        else
                            finish = false;
                    }

                    // With no current conversion unit the method returns, and notice still holds
                    // the converting text.
                    if (GobalData.Poem.ConvertVideoUnit == null)
                        return;
                    VideoUnitNode videounit = GobalData.Poem.ConvertVideoUnit;
                    // The current unit's program is used further down, when no files are pending.
                    ProgramInfoNode programnode = (ProgramInfoNode)videounit.Parent.Parent;
                    // Starts true so that an empty FileInfos leaves the check after this loop
                    // inactive.
                    bool iscurPro = true;
                    lock (GobalData.Poem.FileInfos)
                    {
                        // Same timed wait as above, here on the pending-file dictionary.
                        Monitor.Wait(GobalData.Poem.FileInfos, 1000);

                        if (GobalData.Poem.FileInfos.Count > 0)
                        {
                            // Each pending value array keeps the ScreenNode at index 7 and the
                            // VideoUnitNode at index 6.
                            foreach (KeyValuePair<string, object[]> pair in GobalData.Poem.FileInfos)
                            {
                                ScreenNode pnode = (ScreenNode)pair.Value[7];
                                VideoUnitNode pvideo_unit = (VideoUnitNode)pair.Value[6];
                                ProgramInfoNode pprogram_node = (ProgramInfoNode)pvideo_unit.Parent.Parent;
                                // The first pending file for this screen decides the result.
                                // Example: the screen has programs A and B and the file belongs to
                                // checked B; A sets finish true, then B sets it false and the scan
                                // stops, so the wait goes on.
                                if (pnode.Obj.unique_identifier == sendScreen.Obj.unique_identifier)
                                {
                                    iscurPro = true;
                                    finish = false;
                                    foreach (AbstractTreeNode node in sendScreen.Children)
                                    {
                                        if (node is ProgramInfoNode)
                                        {
                                            ProgramInfoNode program_node = (ProgramInfoNode)node;
                                            if (pprogram_node.Obj.unique_identifier == program_node.Obj.unique_identifier)
                                            {
                                                if (program_node.Obj.is_checked == (int)CheckState.Unchecked)
                                                    finish = true;
                                                else
                                                    finish = false;
                                                break;
                                            }
                                            else
                                                finish = true;
                                        }
                                    }
                                    break;
                                }
                                else
                                {
                                    // Files for other screens mark iscurPro false; a later match
                                    // for this screen sets it true again.
                                    finish = false;
                                    iscurPro = false;
                                    continue;
                                }
                            }
                        }
                        // iscurPro can only stay false when no pending file belongs to this
                        // screen. If the unit being converted is also for another screen, this
                        // screen has nothing left to wait for.
                        if (!iscurPro && !GobalData.Poem.ConvertScreenNode.Obj.unique_identifier.Equals(sendScreen.Obj.unique_identifier))
                            finish = true;

                        // Nothing is pending, so the conversion in progress alone decides.
                        if (GobalData.Poem.FileInfos.Count <= 0)
                        {
                            // The conversion in progress is for this screen, so the wait goes on
                            // unless that unit's program is unchecked.
                            if (GobalData.Poem.ConvertScreenNode.Obj.unique_identifier == sendScreen.Obj.unique_identifier)
                            {
                                finish = false;
                                foreach (AbstractTreeNode node in sendScreen.Children)
                                {
                                    if (node is ProgramInfoNode)
                                    {
                                        ProgramInfoNode program_node = (ProgramInfoNode)node;
                                        if (programnode.Obj.unique_identifier == program_node.Obj.unique_identifier)
                                        {
                                            if (program_node.Obj.is_checked == (int)CheckState.Unchecked)
                                                finish = true;
                                            else
                                                finish = false;
                                            break;
                                        }
                                        else
                                        {
                                            finish = false;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Searches every video unit on this screen for the source path
                                // being converted.
                                bool isHavePro = false;
                                foreach (AbstractTreeNode node in sendScreen.Children)
                                {
                                    if (node is ProgramInfoNode)
                                    {
                                        ProgramInfoNode program_node = (ProgramInfoNode)node;
                                        foreach (AbstractTreeNode pnode in program_node.Children)
                                        {
                                            if (pnode is VideoNode)
                                            {
                                                VideoNode video_node = (VideoNode)pnode;
                                                foreach (VideoUnitType vu in video_node.Obj.video_unit)
                                                {
                                                    if (vu.src_file_path == GobalData.Poem.ConvertSrcName)
                                                    {
                                                        // A unit on this screen uses that source, so the
                                                        // wait goes on.
                                                        finish = false;
                                                        isHavePro = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            if (isHavePro)
                                                break;
                                        }
                                    }
                                    if (isHavePro)
                                        break;
                                }
                                // No unit on this screen uses the source, so the method ends with
                                // an empty notice; returning inside the lock still releases it.
                                if (!isHavePro)
                                {
                                    notice = "";
                                    finish = true;
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the wait, and its message is returned as the notice as well
                // as logged.
                notice = ex.Message;
                logger.ErrorFormat("OnCheckVideoConvertFinish >> ERROR>{0:s}", ex.Message);
            }
        }
    }
}
