/*
 * Sends programs to an LED controller from a background worker and runs the per-program lock,
 * unlock and insert-cancel commands. OnPlayProgram and OnPlayInsertProgram run on the worker: they
 * resolve the controller address, probe login on second-generation protocols, then call
 * OnCheckVideoConvertFinish before handing off to setupUtils. OnCheckVideoConvertFinish queues the
 * screen's video units with GobalData.Poem for transcoding and blocks until the shared
 * isFinishConvert flag says this screen's conversions are done. It waits on finishConvertQueue and
 * Poem.FileInfos, which other threads fill and pulse. The UI handlers check the selection and
 * controller binding, disable the buttons, and start bgWorker with an argument array whose first
 * slot is the LedCommThreadType. The preview handlers forward to LedScreen using
 * GobalData.ScreenHandle.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;
using GNU.Gettext;
using GNU.Gettext.WinForms;
using System.Xml;
using LedshowYQ.Utils;
using Alrerel.Utils;
using LedshowYQ.Model;
using Newtonsoft.Json.Linq;
using System.Collections.ObjectModel;
using Alrerel.TextEdit;
using LedshowYQ.GlobalView;
using log4net;
using log4net.Appender;

namespace LedshowYQ
{
    public partial class LedshowYQMain : System.Windows.Forms.Form ,System.Windows.Forms.IMessageFilter
    {
        /// <summary>
        /// Blocks until this screen's video transcoding is finished, the converter goes idle, or
        /// the worker is cancelled. It always returns through notice: an empty string when done or
        /// cancelled, the localized "Video converting" text while waiting, or the exception
        /// message. bw may be null. In that case no notice popups are shown and no cancellation is
        /// checked. It only counts video nodes and only queues jobs in checked programs.
        /// </summary>
        public void OnCheckVideoConvertFinish(LedshowYQ.Model.ScreenNode sendScreen,BackgroundWorker bw,out string notice)
        {
            try
            {
                // Assigned before anything else so that every early return below, and the catch
                // block, leaves the out parameter set.
                notice = "";
                // Counts video nodes, not their units, in checked programs. Zero means there is
                // nothing to wait for, and the wait loop is skipped.
                int videoUnitCount = 0;
                // Set after a video node's units have been walked under forced transcoding, even
                // if every unit was skipped as source 10. When set, ConvertNext is called once
                // after all jobs are inserted.
                bool isInsertFile = false;
                #region code
                foreach (LedshowYQ.Model.AbstractTreeNode treeNode in sendScreen.Children)
                {
                    if (treeNode is LedshowYQ.Model.ProgramInfoNode)
                    {
                        ProgramInfoNode programNode = (LedshowYQ.Model.ProgramInfoNode)treeNode;
                        // Programs that are not checked are left out entirely, so their videos are
                        // neither counted nor transcoded.
                        if (programNode.Obj.is_checked == 0)
                        {
                            continue;
                        }
                        foreach (LedshowYQ.Model.AbstractTreeNode item in programNode.Children)
                        {
                            if (item is LedshowYQ.Model.VideoNode)
                            {
                                videoUnitCount++;
                                #region code
                                // With ForceVideoTranscoding off, video nodes are still counted
                                // but nothing is queued. The method then relies on isFinishConvert
                                // already being true, or on Poem's current state in the wait loop.
                                if (GobalData.AppSoftConfigInfo.ForceVideoTranscoding)
                                {
                                    LedshowYQ.Model.VideoNode videoNode = (LedshowYQ.Model.VideoNode)item;
                                    // m walks videoNode.Children in step with video_unit, so
                                    // Children[m] is taken to be the node for the m-th unit. Every
                                    // path through the loop body must advance m, or later units
                                    // get the wrong node.
                                    int m = 0;
                                    foreach (Alrerel.Xml.VideoUnitType tmpVU in videoNode.Obj.video_unit)
                                    {
                                        Alrerel.Xml.VideoUnitType unit = tmpVU;
                                        string extension = Path.GetExtension(unit.file_path);
                                        // Units with source 10 are not queued. m is still advanced
                                        // so it keeps lining up with the unit index.
                                        if (unit.source == 10)
                                        {
                                            m++;
                                            continue;
                                        }
                                        int is_convert = 0;
                                        YBObjectPreview.YBPPicInfo previewInfo = new YBObjectPreview.YBPPicInfo();
                                        ConvertInfo encodeInfo = null;
                                        // The cache is keyed by the unit's current file_path. That
                                        // is read before file_path is overwritten with the
                                        // destination below. A hit supplies size, frame delay and
                                        // codec pointer. A miss reads only width and height from
                                        // the source file, leaving delay and encodestr at their
                                        // defaults.
                                        if (GobalData.EncodeConvertInfos.TryGetValue(unit.file_path, out encodeInfo))
                                        {
                                            previewInfo = encodeInfo.Info;
                                            is_convert = encodeInfo.IsConvert;
                                        }
                                        else
                                        {
                                            int width = 0;
                                            int height = 0;
                                            GobalData.Poem.GetMovWidthAndHeight(unit.src_file_path, out width, out height);
                                            previewInfo.width = width;
                                            previewInfo.height = height;
                                        }
                                        // This 11-slot array is the job record handed to
                                        // Poem.InsertFile. The wait loop below reads slot 6 back
                                        // as the VideoUnitNode and slot 7 as the ScreenNode from
                                        // Poem.FileInfos, so those positions must not move.
                                        object[] args = new object[11];
                                        args[0] = unit.src_file_path;
                                        // Builds "width,height,delayf/s,codec", e.g.
                                        // 1920,1080,25f/s followed by the codec text. encodestr is
                                        // read as an unmanaged UTF-16 string; a zero pointer
                                        // yields null, which string.Format renders as empty.
                                        args[1] = string.Format("{0},{1},{2}f/s,{3}", previewInfo.width, previewInfo.height, previewInfo.delay, System.Runtime.InteropServices.Marshal.PtrToStringUni(previewInfo.encodestr));
                                        args[2] = unit.unique_identifier;

                                        // The output container comes from the screen's settings.
                                        // The destination name is built with mode 2 from the
                                        // source path, that extension and a size tag from the
                                        // video node. For a 128x64 node the tag is "comm128x64".
                                        ConvertVideoInfo convertinfo = VideoConvertUtils.GetConvertVideoInfo(sendScreen.Obj);
                                        string fileExtension = convertinfo.VideoCodecStyle;
                                        string dstFilePath = VideoConvertUtils.ConvertFileName(2, unit.src_file_path, fileExtension, "comm" + videoNode.Obj.w + "x" + videoNode.Obj.h);
                                        args[3] = dstFilePath;
                                        // The unit is pointed at the transcoded target now, before
                                        // conversion has run. A later call for the same unit
                                        // therefore looks up the cache under this destination
                                        // path.
                                        unit.file_path = dstFilePath;

                                        args[4] = previewInfo;
                                        // The job carries a window handle: the open video property
                                        // view's handle when that view is selected, otherwise the
                                        // main form's formhand.
                                        if (GobalData.MainForm.LeftView.treePanelView.SelectedPropView is LedshowYQ.PopView.VideoView1)
                                        {
                                            LedshowYQ.PopView.VideoView1 videoView = (LedshowYQ.PopView.VideoView1)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                                            args[5] = videoView.Handle;
                                        }
                                        else
                                        {
                                            args[5] = GobalData.MainForm.formhand;
                                        }
                                        // Pairs the job with the tree node at the same index as
                                        // the unit, and with the screen being sent. The wait loop
                                        // uses both to decide whether a finished or pending job
                                        // belongs here.
                                        args[6] = videoNode.Children[m];
                                        args[7] = sendScreen;
                                        args[8] = 0;
                                        args[9] = 1;
                                        args[10] = 0;//is_videoconvert

                                        GobalData.Poem.InsertFile(unit.unique_identifier, unit.src_file_path, args);
                                        m++;
                                    }
                                    GobalData.MainForm.statusInfoLabel.Text = GobalData.allcatalog.GetString("Video converting ......");
                                    isInsertFile = true;
                                }
                                #endregion


                            }
                        }
                    }
                }

                // Conversion is started once after all units are inserted. Clearing the flag makes
                // the code below enter the wait loop instead of treating the screen as done.
                if (isInsertFile)
                {
                    GobalData.Poem.ConvertNext();
                    isFinishConvert = false;
                }

                if (bw != null && bw.CancellationPending)
                {
                    notice = "";
                    bw.ReportProgress(100, "");
                    return;
                }
                // No video nodes at all: the screen is marked finished without consulting the
                // converter.
                if (videoUnitCount == 0)
                {
                    notice = "";
                    isFinishConvert = true;
                }
                else if (isFinishConvert)
                {
                    notice = "";
                    return;
                }
                else
                {

                   
                    // Each pass checks cancellation, then the converter's busy flag, then posts
                    // the waiting notice. It then waits up to one second each on
                    // finishConvertQueue and Poem.FileInfos and recomputes isFinishConvert from
                    // what it finds. One pass can therefore block about two seconds before the
                    // next cancellation check.
                    while (!isFinishConvert)
                    {
                        if (bw != null && bw.CancellationPending)
                        {
                            notice = "";
                            bw.ReportProgress(100, "");
                            return;
                        }
                        // An idle converter means no job is running anywhere, so waiting ends
                        // regardless of what the queues say.
                        if (GobalData.Poem.converting == false)
                        {
                            notice = "";
                            isFinishConvert = true;
                            return;
                        }
                        notice = GobalData.allcatalog.GetString("Video converting ......");
                        // The popup is only shown when a worker is present; synchronous callers
                        // get the same text through notice instead.
                        if(bw!=null)
                            OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Video converting ......"), (int)NoticeType.NoticeTypeVideoConvertSuccess, null);
                        if (bw != null && bw.CancellationPending)
                        {
                            notice = "";
                            bw.ReportProgress(100, "");
                            return;
                        }
                        // Monitor.Wait releases the lock while waiting and reacquires it before
                        // returning, on a pulse or after 1000 ms. Whoever adds to
                        // finishConvertQueue must pulse it under this lock to wake the loop early.
                        lock (finishConvertQueue)
                        {
                            Monitor.Wait(finishConvertQueue, 1000);
                            // Each entry is an object[] with the ScreenNode in slot 0 and the
                            // finished VideoUnitNode in slot 1. Entries are only read here, not
                            // removed, so the same entries are rescanned on every pass.
                            if (finishConvertQueue.Count > 0)
                            {
                                foreach (object[] os in finishConvertQueue)
                                {
                                    if (bw != null && bw.CancellationPending)
                                    {
                                        notice = "";
                                        bw.ReportProgress(100, "");
                                        return;
                                    }
                                    ScreenNode screenNode = (ScreenNode)os[0];
                                    // A finished unit only counts when it belongs to this screen
                                    // and both the screen and its program are still checked.
                                    // Anything else sets the flag back to false.
                                    if (screenNode.Obj.unique_identifier == sendScreen.Obj.unique_identifier)
                                    {
                                        if (screenNode.Obj.is_checked == 0)
                                        {
                                            isFinishConvert = false;
                                            continue;
                                        }
                                        VideoUnitNode videoUnitNode = (VideoUnitNode)os[1];
                                        // A video unit node's parent is its VideoNode and its
                                        // grandparent is the program, so both casts depend on that
                                        // tree shape.
                                        ProgramInfoNode programNode = ((LedshowYQ.Model.ProgramInfoNode)videoUnitNode.Parent.Parent);
                                        if (programNode.Obj.is_checked == 0)
                                        {
                                            isFinishConvert = false;
                                            continue;
                                        }
                                        LedshowYQ.Model.VideoNode videoNode = (LedshowYQ.Model.VideoNode)videoUnitNode.Parent;
                                        // The flag ends as whatever the last examined node set it.
                                        // Example: a program holds video A then video B, and the
                                        // finished unit is in A. Scanning A sets true on the
                                        // match. Scanning B then sets false, so the loop keeps
                                        // waiting. Later queue entries can overwrite the result
                                        // the same way.
                                        foreach (AbstractTreeNode item in programNode.Children)
                                        {
                                            if (item is LedshowYQ.Model.VideoNode)
                                            {
                                                LedshowYQ.Model.VideoNode vn = (LedshowYQ.Model.VideoNode)item;
                                                if (vn.Obj.unique_identifier == videoNode.Obj.unique_identifier)
                                                {
                                                    foreach (Alrerel.Xml.VideoUnitType tmpVU in vn.Obj.video_unit)
                                                    {
                                                        Alrerel.Xml.VideoUnitType unit = tmpVU;
                                                        if (unit.unique_identifier == videoUnitNode.Obj.unique_identifier)
                                                        {
                                                            isFinishConvert = true;
                                                            break;
                                                        }
                                                        isFinishConvert = false;
                                                    }
                                                }
                                                else
                                                {
                                                    isFinishConvert = false;
                                                    continue;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        isFinishConvert = false;
                                        continue;
                                    }
                                }
                            }
                        }

                        // With no current unit in Poem, the pending-job check is skipped and the
                        // loop goes back to its cancellation and idle checks.
                        if (GobalData.Poem.ConvertVideoUnit == null)
                        {
                            continue;
                        }
                        var convertVideoUnit = GobalData.Poem.ConvertVideoUnit;
                        // The program of the unit Poem is converting right now. It is used below
                        // when no jobs remain queued.
                        var convertProgram = (ProgramInfoNode)convertVideoUnit.Parent.Parent;

                        // Poem.FileInfos holds the job arrays inserted above, keyed by string.
                        // Waiting on it for up to one second lets the loop react when Poem pulses
                        // it.
                        lock (GobalData.Poem.FileInfos)
                        {
                            Monitor.Wait(GobalData.Poem.FileInfos, 1000);
                            if (bw != null && bw.CancellationPending)
                            {
                                notice = "";
                                bw.ReportProgress(100, "");
                                return;
                            }
                            if (GobalData.Poem.FileInfos.Count > 0)
                            {
                                // Entries for other screens set the flag to true. The first entry
                                // for this screen decides the result and stops the scan: false if
                                // its program is found and checked, true if it is found unchecked.
                                // Example: entries [other screen, this screen with a checked
                                // program] give true, then false, then the scan stops and the loop
                                // keeps waiting.
                                foreach (KeyValuePair<string, Object[]> varValue in GobalData.Poem.FileInfos)
                                {
                                    LedshowYQ.Model.ScreenNode inScreenNode = (LedshowYQ.Model.ScreenNode)varValue.Value[7];
                                    LedshowYQ.Model.VideoUnitNode videoUnitNode = (LedshowYQ.Model.VideoUnitNode)varValue.Value[6];
                                    LedshowYQ.Model.VideoNode videoNode = (LedshowYQ.Model.VideoNode)videoUnitNode.Parent;
                                    LedshowYQ.Model.ProgramInfoNode programNode = (LedshowYQ.Model.ProgramInfoNode)videoUnitNode.Parent.Parent;
                                    if (inScreenNode.Obj.unique_identifier == sendScreen.Obj.unique_identifier)
                                    {
                                        isFinishConvert = false;
                                        // Programs passed before the match set true. If the job's
                                        // program is not found among this screen's children at
                                        // all, the last of these wins and the wait ends.
                                        foreach (AbstractTreeNode item in sendScreen.Children)
                                        {
                                            if (item is LedshowYQ.Model.ProgramInfoNode)
                                            {
                                                LedshowYQ.Model.ProgramInfoNode pin = (LedshowYQ.Model.ProgramInfoNode)item;
                                                if (pin.Obj.unique_identifier == programNode.Obj.unique_identifier)
                                                {
                                                    if (pin.Obj.is_checked == 0)
                                                    {
                                                        isFinishConvert = true;
                                                        break;
                                                    }
                                                    isFinishConvert = false;
                                                    break;
                                                }
                                                else
                                                {
                                                    isFinishConvert = true;
                                                    continue;
                                                }
                                            }
                                        }
                                        break;
                                    }
                                    else
                                    {
                                        isFinishConvert = true;
                                        continue;
                                    }
                                }
                            }
                            // When no jobs remain queued, the answer depends on what Poem is
                            // converting now.
                            if (GobalData.Poem.FileInfos.Count <= 0)
                            {
                                // When Poem is converting for this screen, the current program
                                // decides: checked keeps waiting, unchecked ends the wait.
                                if(GobalData.Poem.ConvertScreenNode.Obj.unique_identifier == sendScreen.Obj.unique_identifier)
                                {
                                    isFinishConvert = false;
                                    foreach (AbstractTreeNode item in sendScreen.Children)
                                    {
                                        if (bw != null && bw.CancellationPending)
                                        {
                                            notice = "";
                                            bw.ReportProgress(100, "");
                                            return;
                                        }
                                        if (item is LedshowYQ.Model.ProgramInfoNode)
                                        {
                                            var programNode = (LedshowYQ.Model.ProgramInfoNode)item;
                                            if (convertProgram.Obj.unique_identifier == programNode.Obj.unique_identifier)
                                            {
                                                if (programNode.Obj.is_checked == 0)
                                                {
                                                    isFinishConvert = true;
                                                    break;
                                                }
                                                isFinishConvert = false;
                                                break;
                                            }
                                            else
                                            {
                                                isFinishConvert = true;
                                                continue;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // The job in progress belongs to another screen. A unit here
                                    // counts only if its source file is the one Poem is converting
                                    // and Poem's current screen is this one. Without such a unit
                                    // the wait ends.
                                    bool isOperate = false;
                                    foreach (AbstractTreeNode item in sendScreen.Children)
                                    {
                                        if (bw != null && bw.CancellationPending)
                                        {
                                            notice = "";
                                            bw.ReportProgress(100, "");
                                            return;
                                        }
                                        if (item is LedshowYQ.Model.ProgramInfoNode)
                                        {
                                            var programNode = (LedshowYQ.Model.ProgramInfoNode)item;
                                            foreach (AbstractTreeNode vn in programNode.Children)
                                            {
                                                if (vn is LedshowYQ.Model.VideoNode)
                                                {
                                                    // This adds to the earlier count, and it is only
                                                    // ever tested for zero below.
                                                    videoUnitCount++;
                                                    LedshowYQ.Model.VideoNode videoNode = (LedshowYQ.Model.VideoNode)vn;
                                                    foreach (Alrerel.Xml.VideoUnitType tmpVU in videoNode.Obj.video_unit)
                                                    {
                                                        Alrerel.Xml.VideoUnitType unit = tmpVU;
                                                        if (unit.src_file_path == GobalData.Poem.ConvertSrcName && sendScreen.Obj.unique_identifier.Equals(GobalData.Poem.ConvertScreenNode.Obj.unique_identifier))
                                                        {
                                                            isFinishConvert = false;
                                                            isOperate = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                                if (isOperate)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                        if (isOperate)
                                        {
                                            break;
                                        }
                                    }
                                    // Nothing on this screen matches the running conversion, so
                                    // there is nothing left to wait for.
                                    if(!isOperate)
                                    {
                                        notice = "";
                                        isFinishConvert = true;
                                        return;
                                    }
                                    if (videoUnitCount == 0)
                                    {
                                        notice = "";
                                        isFinishConvert = true;
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
            }
            catch (System.Exception ex)
            {
                // On any exception the message becomes the notice and isFinishConvert keeps its
                // last value.
                notice = ex.Message;
                logger.ErrorFormat("OnCheckVideoConvertFinish >> ERROR>{0:s}", ex.Message);
            }
        }



        #region ??????
        /// <summary>
        /// Runs on the background worker and returns true only if setupUtils reports a successful
        /// send. Every failure posts a localized message at 100% through bw, which must not be null
        /// here. The order is: address lookup, login probe, conversion wait, cancellation check,
        /// certificate export, hand-off.
        /// </summary>
        private bool OnPlayProgram(LedshowYQ.BrireLix.ScreenSendInfo screensendinfo, BackgroundWorker bw, LedNetPropertyInfo propertyInfo, uint sendDwhand)
        {
            try
            {
                #region ????????????
                string lIPStr = "";
                int lPort = 0;
                // A failed lookup with lPort set to -40 is reported as several controllers found
                // on a direct-link LAN. Any other failure is reported as a TCP connection failure.
                bool isGetIPSuccess = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo.Obj, out lIPStr, out lPort);
                if (!isGetIPSuccess)
                {
                    if (lPort == -40)
                    {
                        bw.ReportProgress(100, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"));
                        return false;
                    }
                    else
                    {
                        bw.ReportProgress(100, GobalData.allcatalog.GetString("TCP connection control card failed!"));
                        return false;
                    }
                }

                // Second-generation controllers are probed with get_barcode before anything is
                // sent. The probe checks both connectivity and credentials, and the returned code
                // bytes are not used afterwards. The session password takes precedence over the
                // configured one when it is set.
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)NetCommNetType.GenerationNetType.SecondGen)
                {
                    byte[] Ecode = new byte[128];
                    int retcode = -1;
                    retcode = LeshowSecondCommand.NetCommSecondGeneration.get_barcode(System.Text.Encoding.ASCII.GetBytes(lIPStr), (ushort)lPort, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, Ecode);
                    // A credential error is reported separately from other failures and leaves a
                    // mark in the screen's van_user field.
                    if (retcode == (int)GenCommRet.GenCommReturnType.GEN_COMM_RET_USER_PWD_ERROR)
                    {
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";
                        bw.ReportProgress(100, GobalData.allcatalog.GetString("Password is error!"));
                        return false;
                    }
                    else if (retcode != (int)GenCommRet.GenCommReturnType.GEN_COMM_RET_SUCCESS)
                    {
                        bw.ReportProgress(100, GobalData.allcatalog.GetString("TCP connection control card failed!"));
                        return false;
                    }
                }
                #endregion

                #region ?????????????????????

                string notice = "";
                // Screens with device_type 0x8000 skip the transcoding wait and go straight on.
                if (screensendinfo.ScreenInfo.Obj.device_type == 0x8000)
                {

                }
                else
                {
                    OnCheckVideoConvertFinish(screensendinfo.ScreenInfo, bw, out notice);
                }

                // Checked after the conversion wait, which may have run for a long time, so a
                // cancel during it stops the send.
                if (bw.CancellationPending)
                {
                   bw.ReportProgress(100, "");
                    return false;
                }
                #endregion

                #region ???????????????
                // The certificate file is named after the screen's unique identifier inside the
                // project resource folder.
                String ppcname = GobalData.ProjectPath + GobalData.projectResourcePicPath + "\\" + screensendinfo.ScreenInfo.Obj.unique_identifier + ".pem";
                String pemfile;
                // With a certificate path configured, the PEM file is regenerated on every send.
                // The old file is deleted, 200 ms pass, and the certificate is exported again.
                // Without one, an empty pemfile is passed on. The validity dates filled by the
                // export are not used.
                if (!String.IsNullOrEmpty(GobalData.AppSoftConfigInfo.MaterialCeritificatePath))
                {
                    if (System.IO.File.Exists(ppcname))
                    {
                        System.IO.File.Delete(ppcname);
                        System.Threading.Thread.Sleep(200);
                    }
                    DateTime notBeforet = new DateTime();
                    DateTime notAftert = new DateTime();
                    GobalData.TLSUtils.ExportToCerFile(GobalData.AppSoftConfigInfo.MaterialCeritificatePath,
                        ppcname,
                        GobalData.AppSoftConfigInfo.MaterialCeritificatePwd, ref notBeforet, ref notAftert);
                }
                else
                {
                    ppcname = "";
                }

                pemfile = ppcname;

                // Hands off to setupUtils, which receives the generated PEM path together with the
                // original certificate path and password.
                return setupUtils.OnPlayProgram(screensendinfo, propertyInfo, sendDwhand, null, pemfile, GobalData.AppSoftConfigInfo.MaterialCeritificatePath, GobalData.AppSoftConfigInfo.MaterialCeritificatePwd);
                #endregion
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged and turned into false without a progress message, so the
                // worker gets no text for them.
                logger.ErrorFormat("OnPlayProgram >> ERROR>{0:s}", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Does the same as OnPlayProgram, minus the second-generation login probe, the certificate
        /// export and the device_type exception. playCount and playTime pass through to setupUtils
        /// unchanged.
        /// </summary>
        private bool OnPlayInsertProgram(LedshowYQ.BrireLix.ScreenSendInfo screensendinfo, BackgroundWorker bw, LedNetPropertyInfo propertyInfo, uint sendDwhand,int playCount,int playTime)
        {
            try
            {
                #region ????????????
                string lIPStr = "";
                int lPort = 0;
                bool isGetIPSuccess = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo.Obj, out lIPStr, out lPort);
                if (!isGetIPSuccess)
                {
                    if (lPort == -40)
                    {
                        bw.ReportProgress(100, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"));
                        return false;
                    }
                    else
                    {
                        bw.ReportProgress(100, GobalData.allcatalog.GetString("TCP connection control card failed!"));
                        return false;
                    }
                }
                #endregion



                #region ?????????????????????
                string notice = "";
                // Here the conversion wait runs for every device type.
                OnCheckVideoConvertFinish(screensendinfo.ScreenInfo, bw, out notice);

                if (bw.CancellationPending)
                {
                    bw.ReportProgress(100, "");
                    return false;
                }
                #endregion


                return setupUtils.OnPlayInsertProgram(screensendinfo, propertyInfo, playCount, playTime, sendDwhand);
            }
            catch (System.Exception ex)
            {

                logger.ErrorFormat("OnPlayProgram >> ERROR>{0:s}", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// UI handler: validates the selection, resolves which controller node to use, disables the
        /// buttons, and starts bgWorker with [thread type, ScreenSendInfo]. It returns without
        /// starting anything if the worker is already busy.
        /// </summary>
        internal void OnCancelPlayInsertProgram(object sender, EventArgs e)
        {
            try
            {
                if (ScreenNode == null)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Screen Node!"));
                    return;
                }

                // Network mode 3 requires a live cloud service login before any command is queued.
                if (ScreenNode.Obj.network_mode == 3)
                {
                    if (GobalData.g_bVANSvrStatus == false)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
                        return;
                    }
                }
                statusInfoLabel.Text = "";
                statusTotalProgress.Value = 0;
                LedshowYQ.BrireLix.ScreenSendInfo screensendinfo = new LedshowYQ.BrireLix.ScreenSendInfo();
                Model.ScreenNode screenNode = ScreenNode;
                // Binding resolution only runs when the screen is neither bound nor in a binding
                // state. It also requires an empty seq_id. Otherwise the selected ScreenNode is
                // used as is.
                if (ScreenNode.Obj.is_binding == 0 && ScreenNode.Obj.binding_status == 0)
                {
                    bool IsFetchComplete = false;
                    // The controller list built from the broadcast results is only used by the
                    // binding dialog below.
                    IList<Object> netInfos = Utils.UtiltsHelper.OnCheckBindingScreen(BroadCastList);
                    if (String.IsNullOrEmpty(ScreenNode.Obj.seq_id))
                    {
                        if (BroadCastList == null || BroadCastList.Count <= 0)
                        {
                            OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("The current network without any control card") + "...", (int)NoticeType.NoticeTypeNormal, null);
                            return;
                        }
                        else
                        {
                            // Auto-selection applies only when the tree holds exactly one node at
                            // each of its first two child levels and exactly one controller
                            // answered. Every other case opens the binding dialog.
                            if (GobalData.ScreenNodes[0].Children.Count == 1
                                && GobalData.ScreenNodes[0].Children[0].Children.Count == 1)
                            {
                                if (BroadCastList.Count == 1)
                                {
                                    // The node built from the one broadcast entry replaces the
                                    // target. A device_type that differs from the configured
                                    // screen aborts the command.
                                    foreach (KeyValuePair<String, Object> netScreen in BroadCastList)
                                    {
                                        screenNode = Utils.UtiltsHelper.CmdScreenNode(netScreen.Value);
                                        if (ScreenNode.Obj.device_type != screenNode.Obj.device_type)
                                        {
                                            OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Controller model mismatch!"), (int)NoticeType.NoticeTypeNormal, null);
                                            return;
                                        }
                                    }
                                    screensendinfo.ScreenInfo = screenNode;

                                }
                                else
                                    IsFetchComplete = true;
                            }
                            else
                                IsFetchComplete = true;


                            // The binding dialog is modal and top-most. Anything but OK aborts.
                            // With OK, the selected ScreenNode is used.
                            if (IsFetchComplete)
                            {
                                OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Screen is not relational"), (int)NoticeType.NoticeTypeNormal, null);
                                LedshowYQ.GlobalView.BindingForm binfrom = new LedshowYQ.GlobalView.BindingForm();
                                binfrom.Text += "   (" + ScreenNode.Parent.Name + " / " + ScreenNode.Obj.name + ")";
                                binfrom.Icon = this.Icon;
                                ObservableCollection<AbstractTreeNode> screenNodes = GobalData.ScreenNodes;
                                binfrom.Config(ref screenNodes, netInfos, ScreenNode, true);
                                binfrom.TopMost = true;
                                if (binfrom.ShowDialog() != DialogResult.OK)
                                {
                                    statusInfoLabel.Text = "";
                                    return;
                                }
                            }
                        }

                    }
                }

                // Buttons are disabled before the busy check and re-enabled in the catch block if
                // something throws.
                OnResetButtonEnable(false, ScreenNode.Obj.potocol_version);
                screensendinfo.ScreenInfo = screenNode;
                screensendinfo.ThreadType = LedCommThreadType.CancelPlayInsertProgram;
                // Slot 0 carries the thread type the worker branches on and slot 1 the send info.
                // The lock and unlock handlers append the program order as slot 2.
                object[] workerArgs = new object[] { screensendinfo.ThreadType, screensendinfo };
                if (bgWorker.IsBusy)
                {
                    return;
                }
                else
                {
                    bgWorker.RunWorkerAsync(workerArgs);
                }

            }
            catch (System.Exception ex)
            {
                OnResetButtonEnable(true, ScreenNode.Obj.potocol_version);
                logger.ErrorFormat("OnCancelPlayInsertProgram >> ERROR>{0:s}", ex.Message);
            }

        }

        /// <summary>
        /// Same flow as cancelling an inserted program. It also requires a program node to be
        /// selected, and it sends that program's order to the worker.
        /// </summary>
        internal void OnLockProgram(object sender, EventArgs e)
        {
            try
            {
                if (ScreenNode == null)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Screen Node!"));
                    return;
                }
                if (ScreenNode.Obj.network_mode == 3)
                {
                    if (GobalData.g_bVANSvrStatus == false)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
                        return;
                    }
                }
                TreeNode selectedNode = GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode;
                // Level 2 is the third tree level counting the root as 0. Only nodes at that depth
                // are treated as programs, and their Tag must be a ProgramInfoNode.
                if (selectedNode == null || selectedNode.Level != 2)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                    return;
                }
                statusInfoLabel.Text = "";
                statusTotalProgress.Value = 0;
                LedshowYQ.BrireLix.ScreenSendInfo screensendinfo = new LedshowYQ.BrireLix.ScreenSendInfo();
                Model.ScreenNode screenNode = ScreenNode;
                if (ScreenNode.Obj.is_binding == 0 && ScreenNode.Obj.binding_status == 0)
                {
                    bool IsFetchComplete = false;
                    IList<Object> netInfos = Utils.UtiltsHelper.OnCheckBindingScreen(BroadCastList);
                    if (String.IsNullOrEmpty(ScreenNode.Obj.seq_id))
                    {
                        if (BroadCastList == null || BroadCastList.Count <= 0)
                        {
                            OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("The current network without any control card"), (int)NoticeType.NoticeTypeNormal, null);
                            return;
                        }
                        else
                        {
                            if (GobalData.ScreenNodes[0].Children.Count == 1
                                && GobalData.ScreenNodes[0].Children[0].Children.Count == 1)
                            {
                                if (BroadCastList.Count == 1)
                                {
                                    foreach (KeyValuePair<String, Object> netScreen in BroadCastList)
                                    {
                                        screenNode = Utils.UtiltsHelper.CmdScreenNode(netScreen.Value);
                                        if (ScreenNode.Obj.device_type != screenNode.Obj.device_type)
                                        {
                                            OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Controller model mismatch!"), (int)NoticeType.NoticeTypeNormal, null);
                                            return;
                                        }
                                    }
                                    screensendinfo.ScreenInfo = screenNode;
                                }
                                else
                                    IsFetchComplete = true;
                            }
                            else
                                IsFetchComplete = true;


                            if (IsFetchComplete)
                            {
                                OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Screen is not relational"), (int)NoticeType.NoticeTypeNormal, null);
                                LedshowYQ.GlobalView.BindingForm binfrom = new LedshowYQ.GlobalView.BindingForm();
                                binfrom.Text += "   (" + ScreenNode.Parent.Name + " / " + ScreenNode.Obj.name + ")";
                                binfrom.Icon = this.Icon;
                                ObservableCollection<AbstractTreeNode> screenNodes = GobalData.ScreenNodes;
                                binfrom.Config(ref screenNodes, netInfos, ScreenNode, true);
                                binfrom.TopMost = true;
                                if (binfrom.ShowDialog() != DialogResult.OK)
                                {
                                    statusInfoLabel.Text = "";
                                    return;
                                }
                            }
                        }

                    }
                }

                OnResetButtonEnable(false, ScreenNode.Obj.potocol_version);
                screensendinfo.ScreenInfo = screenNode;
                screensendinfo.ThreadType = LedCommThreadType.LockProgram;
                LedshowYQ.Model.ProgramInfoNode pin = (LedshowYQ.Model.ProgramInfoNode)selectedNode.Tag;
                // The program's order field, not its identifier, tells the worker which program to
                // lock.
                object[] workerArgs = new object[] { screensendinfo.ThreadType, screensendinfo, pin.Obj.order };
                if (bgWorker.IsBusy)
                {
                    return;
                }
                bgWorker.RunWorkerAsync(workerArgs);
            }
            catch (System.Exception ex)
            {
                OnResetButtonEnable(true, ScreenNode.Obj.potocol_version);
                logger.ErrorFormat("OnLockProgram >> ERROR>{0:s}", ex.Message);
            }
        }



        /// <summary>
        /// Identical to OnLockProgram except that the worker receives UnLockProgram with the
        /// selected program's order.
        /// </summary>
        internal void OnUnLockProgram(object sender, EventArgs e)
        {
            try
            {
                if (ScreenNode == null)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Screen Node!"));
                    return;
                }
                if (ScreenNode.Obj.network_mode == 3)
                {
                    if (GobalData.g_bVANSvrStatus == false)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
                        return;
                    }
                }
                TreeNode selectedNode = GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode;
                if (selectedNode == null || selectedNode.Level != 2)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                    return;
                }
                statusInfoLabel.Text = "";
                statusTotalProgress.Value = 0;
                LedshowYQ.BrireLix.ScreenSendInfo screensendinfo = new LedshowYQ.BrireLix.ScreenSendInfo();
                Model.ScreenNode screenNode = ScreenNode;
                if (ScreenNode.Obj.is_binding == 0 && ScreenNode.Obj.binding_status == 0)
                {
                    bool IsFetchComplete = false;
                    IList<Object> netInfos = Utils.UtiltsHelper.OnCheckBindingScreen(BroadCastList);
                    if (String.IsNullOrEmpty(ScreenNode.Obj.seq_id))
                    {
                        if (BroadCastList == null || BroadCastList.Count <= 0)
                        {
                            OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("The current network without any control card"), (int)NoticeType.NoticeTypeNormal, null);
                            return;
                        }
                        else
                        {
                            if (GobalData.ScreenNodes[0].Children.Count == 1
                                && GobalData.ScreenNodes[0].Children[0].Children.Count == 1)
                            {
                                if (BroadCastList.Count == 1)
                                {
                                    foreach (KeyValuePair<String, Object> netScreen in BroadCastList)
                                    {
                                        screenNode = Utils.UtiltsHelper.CmdScreenNode(netScreen.Value);
                                        if (ScreenNode.Obj.device_type != screenNode.Obj.device_type)
                                        {
                                            OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Controller model mismatch!"), (int)NoticeType.NoticeTypeNormal, null);
                                            return;
                                        }
                                    }
                                    screensendinfo.ScreenInfo = screenNode;
                                }
                                else
                                    IsFetchComplete = true;
                            }
                            else
                                IsFetchComplete = true;


                            if (IsFetchComplete)
                            {
                                OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Screen is not relational"), (int)NoticeType.NoticeTypeNormal, null);
                                LedshowYQ.GlobalView.BindingForm binfrom = new LedshowYQ.GlobalView.BindingForm();
                                binfrom.Text += "   (" + ScreenNode.Parent.Name + " / " + ScreenNode.Obj.name + ")";
                                binfrom.Icon = this.Icon;
                                ObservableCollection<AbstractTreeNode> screenNodes = GobalData.ScreenNodes;
                                binfrom.Config(ref screenNodes, netInfos, ScreenNode, true);
                                binfrom.TopMost = true;
                                if (binfrom.ShowDialog() != DialogResult.OK)
                                {
                                    statusInfoLabel.Text = "";
                                    return;
                                }
                            }
                        }

                    }
                }

                OnResetButtonEnable(false, ScreenNode.Obj.potocol_version);
                screensendinfo.ScreenInfo = screenNode;
                screensendinfo.ThreadType = LedCommThreadType.UnLockProgram;
                LedshowYQ.Model.ProgramInfoNode pin = (LedshowYQ.Model.ProgramInfoNode)selectedNode.Tag;
                object[] workerArgs = new object[] { screensendinfo.ThreadType, screensendinfo, pin.Obj.order };
                if (bgWorker.IsBusy)
                {
                    return;
                }
                bgWorker.RunWorkerAsync(workerArgs);
            }
            catch (System.Exception ex)
            {
                OnResetButtonEnable(true, ScreenNode.Obj.potocol_version);
                logger.ErrorFormat("OnUnLockProgram >> ERROR>{0:s}", ex.Message);
            }
        }

        #endregion

        #region ????????????
        /// <summary>
        /// Stops the local preview on the global screen handle; failures are only logged.
        /// </summary>
        internal void OnStopPreview(object sender, EventArgs e)
        {
            try
            {
                Alrerel.DynamicallyPre.LedScreen.StopPlay(GobalData.ScreenHandle);
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnStopPreview >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Resumes the local preview on the same global screen handle; failures are only logged.
        /// </summary>
        internal void OnResumePlay(object sender, EventArgs e)
        {
            try
            {
                Alrerel.DynamicallyPre.LedScreen.ResumePlay(GobalData.ScreenHandle);
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnResumePlay >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

    }
}
