/*
 * Holds the settings and working state for a program-upload task that runs against an LED screen
 * model. Callers fill in the public properties: screen, device type, signing and key options, and
 * area count. The play-list handles and the dynamic-area flags have private setters, so only code
 * inside this class can change them. Callers can read them afterwards. The class only stores
 * values and does no checking of its own.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

using LedshowYQ.Model;
using DALLANO.SerialComm;
using Alrerel.Utils;
using Alrerel.DynamicallyPre;
using UIA.Utils;

namespace LedshowYQ.ftp
{
    public partial class ProgramUploads2 : ITask
    {
        /// <summary>屏幕模型</summary>
        private ScreenNode screenNode;

        /// <summary>
        /// Starts as an empty list rather than null, so code can add to it or loop over it without
        /// first creating it.
        /// </summary>
        private IList<DynamicNode> screenDynamics = new List<DynamicNode>();

        /// <summary>设备类型</summary>
        private int deviceType;

        /// <summary>节目列表</summary>
        private IntPtr playList;

        /// <summary>播放节目列表是否有效</summary>
        private bool existPlayList;

        /// <summary>
        /// Starts as true, so a new instance counts as having no program content until something
        /// sets it to false.
        /// </summary>
        private bool emptyProgram = true;

        /// <summary>
        /// Like the other IntPtr fields, this is IntPtr.Zero until it is assigned.
        /// </summary>
        private IntPtr dynamicProgramList;

        /// <summary>动态区域播放列表</summary>
        private IntPtr dynamicAreaPlayList;

        /// <summary>动态区域是否为文件</summary>
        private bool dynamicIsFile;

        /// <summary>动态屏文件方式更新是否为Json方式</summary>
        private bool jsonDynamic;

        /// <summary>开启节目安全验证</summary>
        private bool privateVerify;

        /// <summary>节目密钥</summary>
        private string privateKey;

        /// <summary>数字签名时私匙路径</summary>
        private string privateKeyFile;

        /// <summary>数字签名时私匙密码</summary>
        private string privateKewPwd;
        
        private string verifyFilePath;

        /// <summary>显示屏区域数量</summary>
        private int areaCount;

        /// <summary>动画图案目录与生成的临时背景图目录</summary>
        private static readonly string LedshowAniPath = AppDomain.CurrentDomain.BaseDirectory + @"image\animation\";
        /// <summary>
        /// Both static paths are built once per process. GetTempPath returns a directory path that
        /// ends with a separator, so file names can be appended to it directly.
        /// </summary>
        private static readonly string LedshowTempBgPath = System.IO.Path.GetTempPath();

        /// <summary>
        /// The constructor does nothing, so every field keeps its declared default until a property
        /// or class code sets it.
        /// </summary>
        public ProgramUploads2()
        {}

        public ScreenNode ScreenNode
        {
            set { screenNode = value; }
            get { return screenNode; }
        }

        public int DeviceType
        {
            set
            {
                deviceType = value;
            }
            get { return deviceType; }
        }

        public IntPtr PlayList
        {
            // With a private setter, outside code can read the handle but cannot replace it.
            private set { playList = value; }
            get { return playList; }
        }

        public bool ExistPlayList
        {
            private set { existPlayList = value; }
            get { return existPlayList; }
        }

        public IntPtr DynamicAreaPlayList
        {
            private set { dynamicAreaPlayList = value; }
            get { return dynamicAreaPlayList; }
        }

        public bool DynamicIsFile
        {
            private set { dynamicIsFile = value; }
            get { return dynamicIsFile; }
        }

        public bool JsonDynamic
        {
            private set { jsonDynamic = value; }
            get { return jsonDynamic; }
        }


        public bool PrivateVerify
        {
            set
            {
                privateVerify = value;
            }
            get { return privateVerify; }
        }


        public string PrivateKey
        {
            set
            {
                privateKey = value;
            }
            get { return privateKey; }
        }

        public string PrivateKeyFile
        {
            set
            {
                privateKeyFile = value;
            }
            get { return privateKeyFile; }
        }

        /// <summary>
        /// Stores the password exactly as given, with no check and no change.
        /// </summary>
        public string PrivateKewPwd
        {
            set
            {
                privateKewPwd = value;
            }
            get { return privateKewPwd; }
        }

        /// <summary>
        /// Stored exactly as given, so zero or a negative value is not rejected here.
        /// </summary>
        public int AreaCount
        {
            set
            {
                areaCount = value;
            }
            get { return areaCount; }
        }
    }
}
