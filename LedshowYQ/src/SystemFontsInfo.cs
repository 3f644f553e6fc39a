using Alrerel.Utils.SystemFont;

namespace LedshowYQ
{
    /// <summary>
    /// A system font as the font lists and combo boxes hold it.
    /// </summary>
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

        public override string ToString()
        {
            return this.SysFont == null ? "" : this.SysFont.FamilyChinesName;
        }
    }
}
