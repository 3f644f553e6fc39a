/*
 * Converts connection modes between numbers and labels through one name array: numbers index into
 * it, and a label matches either the raw name or its translation. The Second methods reuse the
 * same array, so both controller generations show the same four labels.
 */
using LedshowYQ;

namespace Alrerel.Xml
{
    /// <summary>
    /// 控制器网络连接模式：数值与界面文字（"Net Connect Mode"列）互换。
    /// 一代控制器广播里的 ClientMode：0 不连服务器，1 本地服务器，2 远端服务器，3 WEB服务器（云）。
    /// 二代控制器广播里的 network_mode 是控制器被 set_screen_server / enable_screen_server 设成的方式（"1" TCP连本地服务器，
    /// "2" HTTP连WEB服务器，"4" 账号密码直接登录WEB服务器），其编号为 2 本地服务器，4 WEB服务器，其余为 0。
    /// 文字取当前语言，界面上的文字与原文都可以换回数值。
    /// </summary>
    public static class ClientModeInfo
    {
        private static readonly string[] clientModeNames = { "None", "Local Server", "Remote Server", "Web Server" };

        public static string ClientModeIntToString(int clientMode)
        {
            // Out-of-range input, such as -1 or 4, falls back to index 0.
            if (clientMode < 0 || clientMode >= clientModeNames.Length)
            {
                clientMode = 0;
            }
            return GobalData.allcatalog.GetString(clientModeNames[clientMode]);
        }

        public static int ClientModeStringToInt(string clientModeStr)
        {
            for (int i = 0; i < clientModeNames.Length; i++)
            {
                // Matching is exact and case-sensitive; an unmatched label returns 0, the same as
                // None.
                if (clientModeNames[i] == clientModeStr || GobalData.allcatalog.GetString(clientModeNames[i]) == clientModeStr)
                {
                    return i;
                }
            }
            return 0;
        }

        public static string ClientModeStrToStringSecond(string networkMode)
        {
            // null is treated as empty. "2" maps to index 3, and ClientModeStringToIntSecond of
            // that label gives back 4, not 2, while "1" comes back as 2.
            switch ((networkMode ?? "").Trim())
            {
                case "1":
                    return ClientModeIntToString(1);
                case "2":
                case "4":
                    return ClientModeIntToString(3);
                default:
                    return ClientModeIntToString(0);
            }
        }

        public static int ClientModeStringToIntSecond(string clientModeStr)
        {
            switch (ClientModeStringToInt(clientModeStr))
            {
                case 1:
                    return 2;
                case 3:
                    return 4;
                default:
                    return 0;
            }
        }
    }
}
