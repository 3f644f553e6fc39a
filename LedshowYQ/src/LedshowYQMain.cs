/*
 * Holds the state of the program's main window: conversion results, a copy/paste node, the current
 * program and screen nodes, communication helpers, several timers, a large set of images and every
 * menu and toolbar item. The form also acts as an application message filter. Once it is added
 * with Application.AddMessageFilter, PreFilterMessage sees messages before they are dispatched. It
 * discards every mouse-wheel message and cancels the system command sent for a title-bar
 * double-click, and lets everything else through. The Win32 constants at the end supply the
 * message and command codes that this filter compares against.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using LedshowYQ.GlobalView;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using GNU.Gettext;
using Alrerel.Utils;
using LedshowCommand;

namespace LedshowYQ
{
    public partial class LedshowYQMain : Form, IMessageFilter
    {
        #region 变量定义

        /// <summary>
        /// Public flag, false until some other code sets it; nothing in this part of the class
        /// reads or writes it.
        /// </summary>
        public bool isFinishConvert;
        /// <summary>
        /// FIFO of untyped object arrays, created empty with the form so it is never null.
        /// Queue&lt;T&gt; is not synchronized, so if it is filled from a worker or timer thread and
        /// drained elsewhere, every access has to hold a common lock.
        /// </summary>
        internal Queue<object[]> finishConvertQueue = new Queue<object[]> ();
        /// <summary>
        /// One GroupSetupUtils instance per main window, created when the form is constructed and
        /// reused for its lifetime.
        /// </summary>
        private GroupSetupUtils setupUtils=new GroupSetupUtils();
        /// <summary>
        /// Public tree node, null when the form is built; readers must treat null as "nothing
        /// held".
        /// </summary>
        public AbstractTreeNode CopyType = null;
        LedshowYQ.ftp.ProgramUploads uploadProgramUtils;
        LedshowYQ.ftp.ProgramUploads2 uploadProgramUtils2;
        /// <summary>
        /// Communication thread kind, left at the enum's default (its zero value) until assigned.
        /// </summary>
        LedCommThreadType threadType;
        /// <summary>
        /// Starts false, so a read before any communication has run gives false.
        /// </summary>
        bool commResult = false;
        /// <summary>
        /// Plain pass-through to programInfoNode with no checks: null or any node is stored as
        /// given, and readers see exactly the last value set.
        /// </summary>
        internal ProgramInfoNode ProgramInfoNode
        {
            get { return programInfoNode;}
            set{ programInfoNode=value;}
        }
        ProgramInfoNode programInfoNode;
        /// <summary>
        /// Same pass-through pattern as ProgramInfoNode, backed by screenNode; it may be null until
        /// something assigns it.
        /// </summary>
        internal ScreenNode ScreenNode
        {
            get { return screenNode; }
            set { screenNode = value; }
        }
        ScreenNode screenNode;
        /// <summary>
        /// Reference to a status query window; null until created elsewhere, so callers must check
        /// before use.
        /// </summary>
        LedshowYQ.GlobalView.QueryControllerStatusForm QueryStatusForm;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread through the message loop, so its
        /// handler may touch controls directly but blocks the UI while it runs.
        /// </summary>
        System.Windows.Forms.Timer BroadTimerSecond;
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread unless SynchronizingObject
        /// is set, so a handler that updates controls must marshal through Invoke or BeginInvoke.
        /// </summary>
        System.Timers.Timer BroadTimerSecondRecv;
        /// <summary>
        /// Public so other forms and classes can reach the group send window through the main form;
        /// null until one is opened.
        /// </summary>
        public GroupManageView.GroupSendForm GroupForm;
        
        /// <summary>
        /// BackgroundWorker runs DoWork on a pool thread; ProgressChanged and RunWorkerCompleted
        /// come back on the creating synchronization context, which is the UI thread only if the
        /// worker is started from it.
        /// </summary>
        public System.ComponentModel.BackgroundWorker bgWorker;

        /// <summary>
        /// Another pool-thread timer; the same marshalling rule as BroadTimerSecondRecv applies to
        /// its Elapsed handler.
        /// </summary>
        System.Timers.Timer BroadTimer;
        /// <summary>
        /// IntPtr.Zero means no window handle is held; code should compare against IntPtr.Zero
        /// before passing it to any Win32 call.
        /// </summary>
        public IntPtr SecondSearchHandle = IntPtr.Zero;
        /// <summary>
        /// Public pool-thread timers, so callers in other classes can start, stop or reconfigure
        /// them; Elapsed handlers run off the UI thread.
        /// </summary>
        public System.Timers.Timer PCNetworkTimer;
        public System.Timers.Timer ServerTimer;
        #endregion

        #region 中文图片
        /// <summary>
        /// Public image fields, null until assigned; many come in pairs whose names differ only by
        /// an EN part, and a caller reading one must handle null if it was never loaded.
        /// </summary>
        public Image YQ1Image;
        public Image YQ1ENImage;
        public Image YQ1G75Image;
        public Image YQ1G75ENImage;
        public Image YQ2Image;
        public Image YQ2EImage;
        public Image YQ2AImage;
        public Image YQ2AEImage;
        public Image YQ2XImage;
        public Image YQ2ENImage;
        public Image YQ2EENImage;
        public Image YQ2AENImage;
        public Image YQ2AEENImage;
        public Image YQ2XENImage;
        public Image YQ3Image;
        public Image YQ3AImage;
        public Image YQ3AEImage;
        public Image YQ3ENImage;
        public Image YQ3AENImage;
        public Image YQ3AEENImage;
        public Image YQ4Image;
        public Image YQ4ENImage;
        public Image YQ5EImage;
        public Image YQ5EENImage;
        public Image OVP5EImage;
        public Image OVP5EENImage;
        public Image Y04Image;
        public Image Y08Image;
        public Image JTY1Image;
        public Image JTY2Image;
        public Image Y1AImage;
        public Image Y2Image;
        public Image Y2LImage;
        public Image Y3Image;
        public Image Y3XImage;
        public Image Y5EImage;
        public Image Y04YYImage;
        public Image Y08YYImage;
        public Image JTY1YYImage;
        public Image JTY2YYImage;
        public Image Y2YYImage;
        public Image Y2LYYImage;
        public Image Y3YYImage;
        public Image Y3XYYImage;
        public Image Y5EYYImage;
        public Image Y001Image;
        public Image Y04ENImage;
        public Image Y08ENImage;
        public Image JTY1ENImage;
        public Image JTY2ENImage;
        public Image Y2ENImage;
        public Image Y2LENImage;
        public Image Y1AENImage;
        public Image Y3ENImage;
        public Image Y3XENImage;
        public Image Y5EENImage;
        public Image Y04YYENImage;
        public Image Y08YYENImage;
        public Image JTY1YYENImage;
        public Image JTY2YYENImage;
        public Image Y2YYENImage;
        public Image Y2LYYENImage;
        public Image Y3YYENImage;
        public Image Y3XYYENImage;
        public Image Y5EYYENImage;
        public Image OVPY5EENImage;
        public Image OVPY5EENYYImage;
        public Image OVPY5EYYImage;
        public Image OVPY5EImage;
        public Image YLImage;
        public Image YLEImage;
        public Image Y3AImage;
        public Image Y3AENImage;
        public Image Y3EImage;
        public Image Y3EENImage;
        public Image Y001ENImage;
        #endregion

        #region 菜单
        /// <summary>
        /// Menu and toolbar items follow; private ones are reachable only inside this form, while
        /// internal or public ones can be changed by other classes in the assembly.
        /// </summary>
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem importToolStripMenuItem;
        private ToolStripMenuItem exportToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem quitToolStripMenuItem;
        private ToolStripMenuItem editEToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        /// <summary>
        /// Unlike its copy and delete siblings this item is public, so code outside the form can
        /// enable or disable paste.
        /// </summary>
        public ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem setupSToolStripMenuItem;
        private ToolStripMenuItem languageToolStripMenuItem;

        /// <summary>
        /// One item per interface language plus an automatic choice; nothing here keeps them
        /// mutually exclusive, so any checked state has to be managed by their handlers.
        /// </summary>
        private ToolStripMenuItem autoDetectToolStripMenuItem;
        private ToolStripMenuItem englishToolStripMenuItem;
        private ToolStripMenuItem simplifiedChineseToolStripMenuItem;
        private ToolStripMenuItem traditionalChineseToolStripMenuItem;
        private ToolStripMenuItem koreanToolStripMenuItem;
        private ToolStripMenuItem japaneseToolStripMenuItem;
        private ToolStripMenuItem frenchToolStripMenuItem;
        private ToolStripMenuItem russianToolStripMenuItem;
        private ToolStripMenuItem thaiToolStripMenuItem;
        private ToolStripMenuItem arabicToolStripMenuItem;
        private ToolStripMenuItem germanToolStripMenuItem;
        private ToolStripMenuItem spanishToolStripMenuItem;
        private ToolStripMenuItem portugueseToolStripMenuItem;
        private ToolStripMenuItem vietnameseToolStripMenuItem;
        private ToolStripMenuItem kazakhToolStripMenuItem;
        private ToolStripMenuItem croatianToolStripMenuItem;
        private ToolStripMenuItem turkishToolStripMenuItem;
        private ToolStripMenuItem helpHToolStripMenuItem;
        private ToolStripMenuItem userManualToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem updateToolStripMenuItem;
        private ToolStripButton openToolStripBtn;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton addProgramToolStripBtn;
        private ToolStripSeparator toolStripSeparator9;
        #endregion

        #region 工具条
        private ToolStripButton addPictureToolStripBtn;
        private ToolStripButton deleteToolStripBtn;
        #endregion

        #region 右键菜单
        private ToolStrip miniToolStrip;
        private ToolStripMenuItem fileFToolStripMenuItem;
        #endregion

        private ToolStripButton sendProgramToolStripBtn;

        private ToolStripButton sendToUSBToolStripBtn;

        private ToolStripButton volumeToolStripBtn;

        private ToolStripMenuItem firmwareManageToolStripMenuItem;

        private ToolStripButton toolStripButton1;

        private ToolStripMenuItem advancedConfigurationToolStripMenuItem;

        /// <summary>
        /// Items whose names begin with group are separate from the single-screen items further
        /// down, such as turnOnToolStripMenuItem, and each has its own field.
        /// </summary>
        private ToolStripMenuItem groupComToolStripMenuItem;

        private ToolStripMenuItem sendTheGroupScreenProgramToolStripMenuItem;

        private ToolStripMenuItem groupAdjustBrightnessToolStripMenuItem;

        private ToolStripMenuItem groupCorrectionTimeToolStripMenuItem;

        private ToolStripMenuItem groupTurnOnToolStripMenuItem;

        private ToolStripMenuItem groupTurnOffToolStripMenuItem;

        private ToolStripMenuItem groupTimeForSwitchToolStripMenuItem;

        private ToolStripMenuItem groupVolumeToolStripMenuItem;

        private ToolStripMenuItem setScreenParamtersToolStripMenuItem;

        private ToolStripMenuItem resetScreenParametersToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator14;

        private ToolStripSeparator toolStripSeparator20;

        private ToolStripSeparator toolStripSeparator19;

        private ToolStripMenuItem addProgramToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator21;

        private ToolStripMenuItem addTextAreaToolStripMenuItem;

        private ToolStripMenuItem addMarqueeAreaToolStripMenuItem;

        private ToolStripMenuItem addVideoAreaToolStripMenuItem;

        private ToolStripMenuItem addTimeAreaToolStripMenuItem;

        private ToolStripMenuItem addDialAreaToolStripMenuItem;

        private ToolStripMenuItem addTimerToolStripMenuItem;

        private ToolStripMenuItem addLunarToolStripMenuItem;

        private ToolStripButton stopProgramToolStripBtn;

        /// <summary>
        /// Internal, so other classes in the assembly can show, hide or enable it.
        /// </summary>
        internal ToolStripMenuItem serverConfigToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator29;

        private ToolStripMenuItem importingScreenParameterToolStripMenuItem;

        private ToolStripMenuItem exportingScreenParameterToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem programFileSaveAsToolStripMenuItem;

        private ToolStripButton createToolStripBtn;

        private ToolStripButton saveAsToolStripBtn;
        private ToolStripMenuItem addTemperatureZoneToolStripMenuItem;
        private ToolStripMenuItem addHumidityZoneToolStripMenuItem;
        private ToolStripMenuItem AddNoisetoolStripMenuItem;
        private ToolStripMenuItem vANSvrConfigurationToolStripMenuItem;
        private ToolStripMenuItem addWaterSensortoolStripMenuItem;
        private ToolStripMenuItem addLiquidSensortoolStripMenuItem;

        private ToolStripMenuItem sendTheGroupSetScreenParametersToolStripMenuItem;

        private ToolStripButton addWeatherToolStripBtn;

        private ToolStripMenuItem addWeatherAreaToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator11;

        private ToolStripButton brightnessToolStripBtn;

        private ToolStripButton correctTimeToolStripBtn;

        /// <summary>
        /// Internal status label so group sending code elsewhere can write progress text to the
        /// main window's status bar; from a non-UI thread such updates must be marshalled.
        /// </summary>
        internal ToolStripStatusLabel groupSendStatusLabel;

        private ToolStripSeparator toolStripSeparator3;

        private ToolStripMenuItem optionsSoolStripMenuItem;

        private ToolStripSeparator toolStripSeparator13;

        private ToolStripSeparator toolStripSeparator25;
        /// <summary>
        /// Drop-down buttons hold related menu items; the internal items beneath them can be
        /// toggled by other classes.
        /// </summary>
        internal ToolStripDropDownButton calendarToolStripDropDownButton;

        internal ToolStripMenuItem timeToolStripMenuItem;

        internal ToolStripMenuItem dialToolStripMenuItem;

        internal ToolStripMenuItem lunarToolStripMenuItem;

        internal ToolStripMenuItem timerToolStripMenuItem;

        internal ToolStripDropDownButton sensorToolStripDropDownButton;

        internal ToolStripMenuItem temperatureToolStripMenuItem;

        internal ToolStripMenuItem humidityToolStripMenuItem;

        internal ToolStripMenuItem noiseToolStripMenuItem;

        internal ToolStripMenuItem waterToolStripMenuItem;

        internal ToolStripMenuItem liquidToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator12;
        internal ToolStripDropDownButton addVideoToolStripBtn;

        internal ToolStripMenuItem videoToolStripMenuItem;

        internal ToolStripMenuItem inputVideoToolStripMenuItem;

        internal ToolStripButton plusAScreenToolStripBtn;

        private ToolStripSeparator toolStripSeparator5;

        private ToolStripSeparator toolStripSeparator7;

        private ToolStripSeparator toolStripSeparator22;
        private ToolStripSeparator toolStripSeparator26;
        private ToolStripMenuItem saveToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator28;

        private ToolStripSeparator toolStripSeparator1;

        private ToolStripMenuItem screenDebugToolStripMenuItem;

        private ToolStripMenuItem setIPDisplayFlagToolStripMenuItem;

        /// <summary>
        /// Internal overall progress bar; its Value must stay between Minimum and Maximum or
        /// ToolStripProgressBar throws ArgumentOutOfRangeException.
        /// </summary>
        internal ToolStripProgressBar statusTotalProgress;

        private ToolStripMenuItem testToolStripMenuItem;

        private ToolStripMenuItem lockScreenToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator15;

        private ImageList imageListSmall;

        private ToolStripSeparator toolStripSeparator16;

        internal ToolStripMenuItem setOutputTypeToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator17;

        /// <summary>
        /// The main menu, main toolbar and the four docked views are internal so the views and
        /// helpers in this assembly can reach one another through the form.
        /// </summary>
        internal MenuStrip MainMenuStrip;
        internal ToolStrip toolStrip1;
        internal LeftDockView LeftView;
        internal TopDockView TopView;
        internal BottomDockView BottomView;
        private ToolStripMenuItem bulletinManagetoolStripMenuItem;
        internal MiddleDockView MiddleView;
        private PictureBox testPictureBox;
        private ToolStripMenuItem lockProgramToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator23;
        private ToolStripMenuItem unLockProgramToolStripMenuItem;
        internal ToolStripMenuItem highVideoToolStripMenuItem;
        internal StatusStrip statusStrip1;
        internal ToolStripStatusLabel wifiToolStripStatusLabel;
        private ToolStripSeparator toolStripSeparator24;

        private ToolStripMenuItem groupQueryFirmwareToolStripMenuItem;

        private ToolStripMenuItem setTimezoneAddrToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator32;
        internal ToolStripButton addDBToolStripBtn;
        internal ToolStripMenuItem addDatabaseZoneToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator33;
        private ToolStripMenuItem rebootToolStripMenuItem;
        private ToolStripMenuItem clearMToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator10;
        internal ToolStripMenuItem fontManageToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator30;
        internal ToolStripMenuItem setWorkModeToolStripMenuItem;
        private ToolStripMenuItem setAPNToolStripMenuItem;
        private ToolStripButton addSubtitleToolStripBtn;
        internal ToolStripButton addColorfulSubToolStripButton;
        internal ToolStripMenuItem captureToolStripMenuItem;
        internal ToolStripButton animationBGToolStripButton;
        internal ToolStripMenuItem pm25ToolStripMenuItem;
        internal ToolStripMenuItem pm10ToolStripMenuItem;
        internal ToolStripMenuItem windSpeedToolStripMenuItem;
        internal ToolStripMenuItem windDirectionToolStripMenuItem;
        internal ToolStripMenuItem atmospPressureToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator34;
        private ToolStripMenuItem userManagerToolStripMenuItem;
        internal ToolStripMenuItem wifiConfigToolStripMenuItem;
        private ToolStripMenuItem checkTheScreenStateToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator35;
        private ToolStripMenuItem turnOnToolStripMenuItem;
        private ToolStripMenuItem turnOffToolStripMenuItem;
        private ToolStripMenuItem timeForSwitchToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator31;
        private ToolStripMenuItem sDCardToolStripMenuItem;
        private ToolStripMenuItem uSBStorageToolStripMenuItem;
        private ToolStripMenuItem eMMCToolStripMenuItem;
        private ToolStripMenuItem bmobManageToolStripMenuItem;
        private ToolStripMenuItem timingToolStripMenuItem1;
        private ToolStripMenuItem adjustBrightnessToolStripMenuItem;
        private ToolStripMenuItem volumeToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator18;
        internal ToolStripMenuItem logoConfigurationToolStripMenuItem;
        private ToolStripMenuItem firmwareMaintenanceToolStripMenuItem;
        internal ToolStripButton dynamicToolStripButton;
        private ToolStripSeparator toolStripSeparator27;
        internal ToolStripMenuItem multiScreenSyncDisplayToolStripMenuItem;
        private ToolStripButton groupSendProgramToolStripBtn;
        private ToolStripSeparator toolStripSeparator36;
        private ToolStripMenuItem quickTuningScreenToolStripMenuItem;
        internal ToolStripMenuItem sensorConfigToolStripMenuItem;
        private GroupBox programToolbarGroupBox;
        internal ToolStripButton upProgramToolStripButton;
        internal ToolStripButton downProgramToolStripButton;
        private ToolStripSeparator toolStripSeparator37;
        private ToolStripMenuItem toolToolStripMenuItem;
        private ToolStripMenuItem forceVideoTranscodingToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        internal ToolStripMenuItem illuminationToolStripMenuItem;
        internal ToolStripMenuItem setCardLanguageToolStripMenuItem;
        private ToolStripMenuItem setFontToolStripMenuItem;
        private ToolStripMenuItem resetPwdToolStripMenuItem;
        private ToolStripMenuItem resetPwdToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator39;
        internal ToolStripMenuItem cardLogToolStripMenuItem;
        internal ToolStripMenuItem changeCardPwdToolStripMenuItem;

        internal ToolStripMenuItem mACAddressConfigurationToolStripMenuItem;
        internal ToolStripMenuItem controllerIPConfigurationToolStripMenuItem;
        internal ToolStripSeparator setScreenParamToolStripSeparator;
        internal ToolStripButton setScreenParamToolStripButton;
        private ToolStripMenuItem tTSToolStripMenuItem;
        private ToolStripMenuItem tTSTestToolStripMenuItem;
        internal ToolStripButton voiceToolStripButton;
        internal ToolStripButton bulletinToolStripButton;
        internal ToolStripButton jsonToolStripButton;
        internal ToolStripMenuItem negativeOxygenIonsToolStripMenuItem;
        internal ToolStripMenuItem tSPToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator40;
        private ToolStripSeparator toolStripSeparator41;
        private ToolStripMenuItem tLSConfigurationToolStripMenuItem;
        private ToolStripMenuItem groupSetIPToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator42;

        /// <summary>
        /// Internal label for general status text shown in the status strip, alongside
        /// wifiToolStripStatusLabel and groupSendStatusLabel.
        /// </summary>
        internal ToolStripStatusLabel statusInfoLabel;
        internal ToolStrip editToolStrip;
        internal ToolStripButton copyProgramToolStripButton;
        internal ToolStripButton pasteProgramToolStripButton;
        internal ToolStripButton deleteProgramToolBtn;
        internal ToolStripSeparator toolStripSeparator38;
        internal ToolStripMenuItem ioConfigToolStripMenuItem;
        internal ToolStripMenuItem setJtcToolStripMenuItem;
        internal ToolStripMenuItem switchDiskToolStripMenuItem;
        private ToolStripMenuItem sensorToolStripMenuItem;
        internal ToolStripMenuItem audioToolStripMenuItem;

        private ToolStripMenuItem checkPlayToolStripMenuItem;
        private ToolStripMenuItem pPT2PicToolStripMenuItem;
        internal ToolStripButton pptToolStripButton;
        private ToolStripMenuItem serialToolStripMenuItem;
        private ToolStripMenuItem setSerialToolStripMenuItem;
        internal ToolStripButton nvrToolStripButton;
        private ToolStripMenuItem convertVideoToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator43;
        private ToolStripMenuItem toolStripMenuItem2;


        private ToolStripSeparator toolStripSeparator44;
        internal ToolStripMenuItem rainfallToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator45;
        internal ToolStripMenuItem liquidConfigurationToolStripMenuItem;


        private ToolStripMenuItem setServerIPToolStripMenuItem;

        private ToolStripMenuItem serverAdvancedConfigToolStripMenuItem;

        private ToolStripMenuItem restartNetworkToolStripMenuItem;
        private ToolStripMenuItem galleryToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem isSendSaveToolStripMenuItem;

        internal ToolStripMenuItem communicationPwdConfigToolStripMenuItem;
        internal ToolStripMenuItem carbonDioxideToolStripMenuItem;

        internal ToolStripMenuItem windPowerToolStripMenuItem;
        private ToolStripMenuItem checkDBToolStripMenuItem;

        private ToolStripMenuItem tradottoToolStripMenuItem;
        private ToolStripMenuItem testServerCodeToolStripMenuItem;


        /// <summary>
        /// Message filter that swallows mouse-wheel messages and suppresses the maximize command sent when the user double-clicks the title bar.
        /// </summary>
        /// <param name="pMessage">Message to filter</param>
        /// <returns>True if filtered, false otherwise</returns>
        public Boolean PreFilterMessage(ref Message pMessage)
        {
            //WM_MOUSEWHEEL
            if (pMessage.Msg == 522)
            {
                // Returning true consumes the wheel message for every window on this message loop,
                // so no control scrolls with the wheel while the filter is installed.
                return true;
            }

            //Filter the double-click on the title bar 
            if (pMessage.Msg == WM_SYSCOMMAND)
            {
                // For WM_SYSCOMMAND the command code is in WParam; the switch compares the whole
                // value, so only an exact match is handled.
                switch (pMessage.WParam.ToInt32())
                {
                    // A title-bar double-click arrives as 0xF032, while the maximize button sends
                    // 0xF030 (SC_MAXIMIZE); since they differ by 2, the button still works and
                    // only the double-click is cancelled.
                    case SC_DOUBLE_MAXMIZE:
                        // Result is set to zero and true is returned, so the message is never
                        // dispatched and the window keeps its size. Example: WParam 0xF032 matches
                        // here and returns true; WParam 0xF060 matches no case and falls through
                        // to return false.
                        pMessage.Result = new IntPtr(0);
                        return true;
                }
            }
            // Any other message, including any other system command, is left for normal dispatch.
            return false;
        }

        #region Win32 structures and constants

        /// <summary>
        /// Win32 message number for system menu and title-bar commands, checked against
        /// Message.Msg.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x0112;
        /// <summary>
        /// Standard system command codes for close, minimize and maximize; the filter only tests
        /// SC_DOUBLE_MAXMIZE, so these pass through it unchanged.
        /// </summary>
        private const int SC_CLOSE = 0xF060;
        private const int SC_MINIMIZE = 0xF020;
        private const int SC_MAXIMIZE = 0xF030;
        /// <summary>
        /// The maximize command value produced by double-clicking the caption, 2 above SC_MAXIMIZE;
        /// it is the only command the filter cancels.
        /// </summary>
        private const int SC_DOUBLE_MAXMIZE = 0xF032;

        #endregion Win32 structures and constants
    }
}
