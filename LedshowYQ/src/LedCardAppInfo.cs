/*
 * Plain string record of an application's name, versions and datetime. It also holds a
 * storage-media enum that matches LedNetStorageMedia's first three values but has no EMMC.
 */
using System;

namespace LedshowYQ
{
    public struct LedCardAppInfo
    {
        public string AppName;
        public string Version;
        public string Datetime;
        public string XSerVersion;
        public string AppVersion;
        public string FPGAVersion;
    }

    /// <summary>
    /// 用户当前操作扫描卡应用的存储介质
    /// </summary>
    public enum LedCardStorageMedia
    {
        Flash = 0,
        SD = 1,
        USB = 2
    }
}
