/*
 * Holds the settings of one countdown panel: rectangle and stacking order, digit layout, per-unit
 * widths and optional captions for days, hours, minutes and seconds, the target date and time as
 * strings, and a custom text block. FontInfo, also used by PanelClock, stores a font description
 * as plain values and supplies the null-tolerant copy that both panels' Clone methods rely on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Alrerel.Xml;

namespace YBUIDesignControl_v2.Program
{
    [Serializable]
    public class PanelCountDown: ICloneable,IProgramPanel
    {
        public string CsGuid{get;set;}
        public int ZOrder { get; set; }
        public string PanelName { get; set; }
        public int PanelX { get; set; }
        public int PanelY { get; set; }
        public int PanelW { get; set; }
        public int PanelH { get; set; }
        public int Tansparency { get; set; }
        public FontInfo Font { get; set; }

        public string TextMultiline { get; set; }
        public int CountX { get; set; }
        public int CountY { get; set; }
        public string AddEnable { get; set; }
        public string UnitEnable { get; set; }
        public string TimeFlag { get; set; }
        public int DayWidth { get; set; }
        public string DayunitEnable { get; set; }

        public string DayunitText { get; set; }
        public int HourWidth { get; set; }
        public string HourunitEnable { get; set; }
        public string HourunitText { get; set; }
        public int MinWidth { get; set; }
        public string MinunitEnable { get; set; }
        /// <summary>
        /// A public field rather than a property, unlike its day, hour and second counterparts;
        /// MemberwiseClone copies it all the same.
        /// </summary>
        public string minunit_text;
        public int SecWidth { get; set; }
        public string SecunitEnable { get; set; }
        public string SecunitText { get; set; }
        public string TargetDate { get; set; }
        public string TargetTime { get; set; }
        public string CustextEnable { get; set; }
        public int CustextX { get; set; }
        public int CustextY { get; set; }
        public FontInfo CustextFont { get; set; }
        public string CustextContent { get; set; }


        public TreeNode PanelNode{get;set;}
        public string BgPngFile{get;set;}
        public string MatrixFile{get;set;}



        /// <summary>
        /// Shallow copy followed by fresh copies of the two FontInfo members and the tree node, so
        /// the copy shares no mutable object with the source.
        /// </summary>
        public object Clone()
        {
            PanelCountDown copy = this.MemberwiseClone() as PanelCountDown;
            copy.Font = FontInfo.Copy(this.Font);
            copy.CustextFont = FontInfo.Copy(this.CustextFont);
            if (this.PanelNode != null)
                copy.PanelNode = this.PanelNode.Clone() as TreeNode;
            return copy;
        }
    }

    

    public class FontInfo
    {
        public string FontName { get; set; }
        public int FontNameIndex { get; set; }
        public int FontSize { get; set; }
        public string FontBold { get; set; }
        public string FontItalic { get; set; }
        public string FontUnderline { get; set; }
        public string FontColor { get; set; }
        public string FontAlign { get; set; }

        /// <summary>
        /// Every FontInfo member is a string or an int, so a MemberwiseClone is a complete
        /// independent copy; a null source passes through as null.
        /// </summary>
        internal static FontInfo Copy(FontInfo source)
        {
            return source == null ? null : source.MemberwiseClone() as FontInfo;
        }

    }

}
