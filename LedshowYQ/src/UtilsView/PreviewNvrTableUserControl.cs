/*
 * A WinForms user control that shows one preview tile: an embedded Windows Media Player loops an
 * .mp4 chosen from the NvrUnitType held in Tag. Clicks on the player are forwarded to another
 * window as posted messages. The owner sets SendMegHandle, SendMeg, SendMegDouble and TableOrder,
 * then calls OnStartVideo. Each message carries TableOrder as wParam and a pointer to an ANSI copy
 * of unique_identifier as lParam. When Tag is not an NvrUnitType, playback and messaging do
 * nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alrerel.Xml;
using System.Runtime.InteropServices;
using AxWMPLib;
using WMPLib;

namespace LedshowYQ.UtilsView
{
    public class PreviewNvrTableUserControl : System.Windows.Forms.UserControl
    {
        #region 自动创建的字段
        private ToolTip toolTip;
        private AxWMPLib.AxWindowsMediaPlayer axWindowsMediaPlayer1;
        /// <summary>
        /// Window handle that every PostMessage call in this control targets.
        /// </summary>
        public IntPtr SendMegHandle
        {
            get { return m_SendMegHandle; }
            set { m_SendMegHandle = value; }
        }
        /// <summary>
        /// 单击SendMeg
        /// </summary>
        public uint SendMeg
        {
            get { return m_SendMeg; }
            set { m_SendMeg = value; }
        }
        /// <summary>
        /// 双击SendMeg
        /// </summary>
        public uint SendMegDouble
        {
            get { return m_SendMegDouble; }
            set { m_SendMegDouble = value; }
        }
        /// <summary>
        /// Sent as wParam so the receiving window can tell which tile raised the click.
        /// </summary>
        public int TableOrder
        {
            get { return m_TableOrder; }
            set { m_TableOrder = value; }
        }

        /// <summary>
        /// Only stored here; the constructor resets it to false after the designer setup.
        /// </summary>
        public bool IsSelected
        {
            get { return m_IsSelected; }
            set { m_IsSelected = value; }
        }
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region 自定义字段
        private IntPtr m_SendMegHandle;
        private uint m_SendMeg;
        private uint m_SendMegDouble;
        private int m_TableOrder;
        private bool m_IsSelected;
        #endregion
        public PreviewNvrTableUserControl()
        {
            InitializeComponent();
            IsSelected = false;
        }

        /// <summary>
        /// Builds the path as ProjectPath + projectResourcePicPath + unique_identifier + ".mp4", so
        /// identifier "A1" gives a file ending in "A1.mp4". Any exception is swallowed, leaving the
        /// player as it was.
        /// </summary>
        public void OnStartVideo()
        {
            try
            {
                OnStopGif();
                string szFilePath = "";
                string szPrgName = "";
                if (this.Tag is NvrUnitType)
                {
                    NvrUnitType item;
                    item = (NvrUnitType)this.Tag;
                    szFilePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + item.unique_identifier + ".mp4";
                    szPrgName = item.name;

                    // Assigning URL makes the player load the file; loop mode is then set so the
                    // clip repeats.
                    axWindowsMediaPlayer1.URL = szFilePath;
                    axWindowsMediaPlayer1.settings.setMode("loop", true);//循环播放
                }
            }
            catch (Exception)
            {
            }

        }
        public void OnStopGif()
        {

        }

        /// <summary>
        /// Passed straight to the player settings without clamping; Windows Media Player volume
        /// runs 0 to 100.
        /// </summary>
        public void OnChangeVolume(int volume)
        {
            axWindowsMediaPlayer1.settings.volume = volume;
        }

        private void OnClick(object sender, EventArgs e)
        {
            try
            {
                if (this.Tag is NvrUnitType)
                {
                    NvrUnitType item;
                    item = (NvrUnitType)this.Tag;
                    // lParam is unmanaged memory from StringToHGlobalAnsi, read later by the
                    // receiver because PostMessage returns before the message is handled.
                    Win32API.PostMessage(SendMegHandle, SendMeg, (uint)(TableOrder), Marshal.StringToHGlobalAnsi(item.unique_identifier));
                }
            }
            catch (Exception)
            {
            }
        }

        private void OnDobleClick(object sender, EventArgs e)
        {
            try
            {
                if (this.Tag is NvrUnitType)
                {
                    NvrUnitType item;
                    item = (NvrUnitType)this.Tag;
                    Win32API.PostMessage(SendMegHandle, SendMegDouble, (uint)(TableOrder), Marshal.StringToHGlobalAnsi(item.unique_identifier));
                }

            }
            catch (Exception)
            {
            }
        }
        private void OnMouseLeave(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception)
            {
            }
        }

        private void OnMouseHover(object sender, EventArgs e)
        {
        }

        private void OnRight(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs OnStopGif before base disposal; its exceptions are ignored so disposal still
        /// happens.
        /// </summary>
        public void Dispose()
        {
            try
            {
                OnStopGif();
            }
            catch (Exception)
            {
            }
            base.Dispose();
        }

        /// <summary>
        /// Same message as OnClick, but exceptions here are rethrown instead of swallowed.
        /// </summary>
        private void axWindowsMediaPlayer1_ClickEvent(object sender, _WMPOCXEvents_ClickEvent e)
        {
            try
            {
                if (this.Tag is NvrUnitType)
                {
                    NvrUnitType item;
                    item = (NvrUnitType)this.Tag;
                    Win32API.PostMessage(SendMegHandle, SendMeg, (uint)(TableOrder), Marshal.StringToHGlobalAnsi(item.unique_identifier));
                }
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Posts SendMegDouble rather than SendMeg, with the same wParam and lParam layout.
        /// </summary>
        private void axWindowsMediaPlayer1_DoubleClickEvent(object sender, _WMPOCXEvents_DoubleClickEvent e)
        {
            try
            {
                if (this.Tag is NvrUnitType)
                {
                    NvrUnitType item;
                    item = (NvrUnitType)this.Tag;
                    Win32API.PostMessage(SendMegHandle, SendMegDouble, (uint)(TableOrder), Marshal.StringToHGlobalAnsi(item.unique_identifier));
                }
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Releases the components container, which owns the tooltip, only on an explicit dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// Places a 125x96 player inside the 128x96 control, restores its OcxState from resources
        /// and wires its click and double-click events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewNvrTableUserControl));
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.axWindowsMediaPlayer1 = new AxWMPLib.AxWindowsMediaPlayer();
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).BeginInit();
            this.SuspendLayout();
            // 
            // axWindowsMediaPlayer1
            // 
            this.axWindowsMediaPlayer1.Enabled = true;
            this.axWindowsMediaPlayer1.Location = new System.Drawing.Point(0, 0);
            this.axWindowsMediaPlayer1.Name = "axWindowsMediaPlayer1";
            this.axWindowsMediaPlayer1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWindowsMediaPlayer1.OcxState")));
            this.axWindowsMediaPlayer1.Size = new System.Drawing.Size(125, 96);
            this.axWindowsMediaPlayer1.TabIndex = 0;
            this.axWindowsMediaPlayer1.ClickEvent += new AxWMPLib._WMPOCXEvents_ClickEventHandler(this.axWindowsMediaPlayer1_ClickEvent);
            this.axWindowsMediaPlayer1.DoubleClickEvent += new AxWMPLib._WMPOCXEvents_DoubleClickEventHandler(this.axWindowsMediaPlayer1_DoubleClickEvent);
            // 
            // PreviewNvrTableUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.axWindowsMediaPlayer1);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "PreviewNvrTableUserControl";
            this.Size = new System.Drawing.Size(128, 96);
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
