/*
 * Creates a GroupSetupUtils helper and writes each of its notice messages to the debug log,
 * prefixed with the device IP.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using Microsoft.Win32;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowYQ2018.Model;

namespace LedshowYQ2018.Utils
{
    public class CommandUtils
    {
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private GroupSetupUtils setupUtils;
        /// <summary>
        /// The fixed seed gives the same number sequence on every run.
        /// </summary>
        private Random random = new Random(1000);

        #region 构造函数

        public CommandUtils()
        {
            setupUtils = new GroupSetupUtils();
            setupUtils.CommShowNoticeMessage += OnCommShowNoticeMessage;
        }

        #endregion

        private void OnCommShowNoticeMessage(string csguid, string ip, string message, int processVal, object returnInfo)
        {
            logger.DebugFormat("IP >{0:s}>> {1:s}", ip, message);
        }


    }
}
