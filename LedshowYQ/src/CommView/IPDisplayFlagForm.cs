/*
 * A small dialog that turns a screen's IP display flag on or off. The open button passes 1 and the
 * close button passes 0 to SetIPDisplayFlag, which runs directly inside the click handler. Notices
 * that GroupSetupUtils raises during the call are written into the status label.
 */
using GNU.Gettext;
using GNU.Gettext.WinForms;
using System;
using System.Threading;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using LedshowYQ.Utils;
using LedshowYQ.Model;
using log4net;


namespace LedshowYQ.CommView
{
    /// <summary>
    /// 设置 IP 显示旗标的窗口
    /// </summary>
    public partial class IPDisplayFlagForm : Form
    {
        private LedshowYQ.Model.ScreenNode ybScreen;
        private GroupSetupUtils groupSetupUtils;

        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();
        public IPDisplayFlagForm(LedshowYQ.Model.ScreenNode screen)
        {
            InitializeComponent();



            // The form is localized twice, first under English and then under the current language
            // with underscores turned into hyphens. Before each Localize call, Revert restores the
            // control texts kept in store.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
            this.ybScreen = screen;
            groupSetupUtils = new GroupSetupUtils();
            groupSetupUtils.CommShowNoticeMessage += new GroupSetupUtils.CommShowNoticeMessageHandler(OnCommShowNoticeMessage);
        }

        private void OnCloseIPDisplayFlag(object sender, EventArgs e)
        {
            SetIPDisplayFlag(0);
        }

        /// <summary>
        /// Wraps the screen in a ScreenDebug request and passes the flag value to GroupSetupUtils,
        /// creating a new helper first if the field is null. Both button handlers discard the
        /// returned bool.
        /// </summary>
        private bool SetIPDisplayFlag(int screenDebugType)
        {
            LedshowYQ.BrireLix.ScreenSendInfo screenSend = new BrireLix.ScreenSendInfo();
            screenSend.ScreenInfo = ybScreen;
            screenSend.ThreadType = LedCommThreadType.ScreenDebug;

            if (groupSetupUtils == null)
            {
                groupSetupUtils = new GroupSetupUtils();
            }
            return groupSetupUtils.OnSetIPDisplayFlag(screenSend, screenDebugType);
        }


        private void OnCommShowNoticeMessage(string csguid, string ip, string message, int processVal, object returnInfo)
        {
            toolStripStatusLabel.Text = message;
        }
        private void OnOpenIPDisplayInfo(object sender, EventArgs e)
        {
            SetIPDisplayFlag(1);
        }
    }
}
