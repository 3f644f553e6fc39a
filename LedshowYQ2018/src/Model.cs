/*
 * Holds two plain data records: a wrapper for one system font, whose text form is the font's
 * Chinese family name, and a relay setting made of an address string and two integer fields.
 */
using Alrerel.Utils.SystemFont;

namespace LedshowYQ2018
{
    public class SystemFontsInfo
    {
        IdentifiableFont sysFonts;
        /// <summary>
        /// 系统字体对象,默认为空
        /// </summary>
        public IdentifiableFont SysFont
        {
            get { return sysFonts; }
            set { sysFonts = value; }
        }

        /// <summary>
        /// Returns an empty string while SysFont is unset, so formatting an empty record gives ""
        /// instead of a null reference.
        /// </summary>
        public override string ToString()
        {
            return this.SysFont == null ? "" : this.SysFont.FamilyChinesName;
        }
    }

    public class ScreenOnOffRelay
    {
        string relayAddr;
        /// <summary>
        /// 继电器地址
        /// </summary>
        public string RelayAddr
        {
            get { return relayAddr; }
            set { relayAddr = value; }
        }
        int relayType;
        /// <summary>
        /// 继电器类型
        /// </summary>
        public int RelayType
        {
            get { return relayType; }
            set { relayType = value; }
        }
        int relaySwitch;
        /// <summary>
        /// 继电器开关
        /// </summary>
        public int RelaySwitch
        {
            get { return relaySwitch; }
            set { relaySwitch = value; }
        }





    }

}
