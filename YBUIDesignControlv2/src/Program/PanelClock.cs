/*
 * Holds the settings of one clock panel: panel rectangle and stacking order, dial styling (marks,
 * hands, colors and widths), custom text, time offset, date and weekday captions, and an optional
 * array of clock units. It meets IProgramPanel through plain auto properties. Clone returns a copy
 * whose font objects, unit array and tree node are its own, so editing the copy leaves the source
 * panel's nested objects untouched.
 */
using System;
using System.Windows.Forms;

namespace YBUIDesignControl_v2.Program
{
    [Serializable]
    public class PanelClock : ICloneable,IProgramPanel
    {
        public string CsGuid{get;set;}
        public int ZOrder { get; set; }
        public string PanelName { get; set; }
        public int PanelX { get; set; }
        public int PanelY { get; set; }
        public int PanelW { get; set; }
        public int PanelH { get; set; }
        public string BgPic { get; set; }
        public int ClockStyle { get; set; }
        public string BgColor { get; set; }
        public int Transparency { get; set; }
        public FontInfo Font { get; set; }
        public int RightangleShape { get; set; }
        public byte RightangleWidth { get; set; }
        public string RightangleColor { get; set; }
        public int IntegralShape { get; set; }
        public byte IntegralWidth { get; set; }
        public string IntegralColor { get; set; }
        public int MinuteShape { get; set; }
        public byte MinuteWidth { get; set; }
        public string MinuteColor { get; set; }
        public int HourhandLength { get; set; }
        public byte HourhandWidth { get; set; }
        public string HourhandColor { get; set; }
        public int MinhandLength { get; set; }
        public byte MinhandWidth { get; set; }
        public string MinhandColor { get; set; }
        public int SecondhandLength { get; set; }
        public byte SecondhandWidth { get; set; }
        public string SecondhandColor { get; set; }
        public string CustextEnable { get; set; }
        /// <summary>
        /// These four are public fields rather than properties, unlike the members around them;
        /// MemberwiseClone in Clone still copies them by value.
        /// </summary>
        public uint CustextX;
        public uint CustextY;
        public int CustextW;
        public int CustextH;
        public FontInfo CustextFont { get; set; }
        public string CustextContext { get; set; }
        public string tTimediffFlag { get; set; }
        public byte TimediffHour { get; set; }
        public byte TimediffMin { get; set; }

        public string YMDEnable { get; set; }
        public string YMDFormat { get; set; }
        public int YMDFormatIndex { get; set; }
        public FontInfo YMDFont { get; set; }
        public int YMDX { get; set; }
        public int YMDY { get; set; }
        public int YMDW { get; set; }
        public int YMDH { get; set; }
        public string WeekEnable { get; set; }
        public string WeekFormat { get; set; }
        public int WeekFormatIndex { get; set; }
        public FontInfo WeekFont { get; set; }
        public int WeekX { get; set; }
        public int WeekY { get; set; }
        public int WeekW { get; set; }
        public int WeekH { get; set; }
        public int UnitType { get; set; }

        public FontInfo TextFont { get; set; }
        public PanelClockUnit[] ClockUnits { get; set; }

        public TreeNode PanelNode{get;set;}
        public string BgPngFile{get;set;}
        public string MatrixFile{get;set;}



        /// <summary>
        /// Works in two stages: a shallow member copy first, then every mutable reference member
        /// (the five FontInfo members, the unit array and the tree node) is replaced so the two
        /// panels share no such instance. Strings are left shared because they are immutable.
        /// </summary>
        public object Clone()
        {
            PanelClock copy = this.MemberwiseClone() as PanelClock;
            copy.Font = FontInfo.Copy(this.Font);
            copy.CustextFont = FontInfo.Copy(this.CustextFont);
            copy.YMDFont = FontInfo.Copy(this.YMDFont);
            copy.WeekFont = FontInfo.Copy(this.WeekFont);
            copy.TextFont = FontInfo.Copy(this.TextFont);
            // A null ClockUnits array stays null through the shallow copy; otherwise a new array
            // of the same length is filled element by element, and null elements stay null because
            // PanelClockUnit.Copy returns null for them.
            if (this.ClockUnits != null)
            {
                copy.ClockUnits = new PanelClockUnit[this.ClockUnits.Length];
                for (int i = 0; i < this.ClockUnits.Length; i++)
                    copy.ClockUnits[i] = PanelClockUnit.Copy(this.ClockUnits[i]);
            }
            // TreeNode.Clone copies the node together with its child nodes, and the copy belongs
            // to no TreeView until it is added to one.
            if (this.PanelNode != null)
                copy.PanelNode = this.PanelNode.Clone() as TreeNode;
            return copy;
        }
    }

    /// <summary>
    /// One positioned element of a clock; its position and size are kept as strings, not numbers.
    /// </summary>
    [Serializable]
    public class PanelClockUnit
    {
        public string X { get; set; }
        public string Y { get; set; }
        public string W { get; set; }
        public string H { get; set; }
        public string AlignH { get; set; }
        public string AlignV { get; set; }
        public string Type { get; set; }
        public string Color { get; set; }
        public string Mode { get; set; }
        public string Table { get; set; }
        public FontInfo Font { get; set; }

        /// <summary>
        /// Null in gives null out; otherwise a member copy that gets its own FontInfo.
        /// </summary>
        internal static PanelClockUnit Copy(PanelClockUnit source)
        {
            if (source == null)
                return null;
            PanelClockUnit copy = source.MemberwiseClone() as PanelClockUnit;
            copy.Font = FontInfo.Copy(source.Font);
            return copy;
        }
    }

}
