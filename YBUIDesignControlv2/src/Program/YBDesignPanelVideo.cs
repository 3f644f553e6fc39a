/*
 * Holds the settings of a video panel and its list of video clips as plain serializable data. It
 * implements ICloneable so a panel can be duplicated without the copy sharing clip objects or its
 * tree node with the original.
 */
using System;

namespace YBUIDesignControl_v2.Program
{
    [Serializable()]
    public class PanelVideo : ICloneable, IProgramPanel
    {
        public string CsGuid { get; set; }
        public int ZOrder { get; set; }
        public string PanelName { get; set; }
        public int PanelX { get; set; }
        public int PanelY { get; set; }
        public int PanelW { get; set; }
        public int PanelH { get; set; }
        public string Path { get; set; }
        public UInt16 Time { get; set; }
        public string Mode { get; set; }
        public Byte ScaleMode { get; set; }
        public Int32 Volume { get; set; }
        public Int32 Transparency { get; set; } 
        public PanelVideoUnit[] VideoUnit { get; set; }
        public System.Windows.Forms.TreeNode PanelNode { get; set; }
        /// <summary>
        /// Starts from a member-by-member copy, so strings and numbers carry over as they are. It
        /// then replaces the two reference members that could be edited through the copy: the clip
        /// array and the tree node.
        /// </summary>
        public object Clone()
        {
            PanelVideo copy = (PanelVideo)this.MemberwiseClone();
            if (this.VideoUnit != null)
            {
                copy.VideoUnit = new PanelVideoUnit[this.VideoUnit.Length];
                for (int i = 0; i < this.VideoUnit.Length; i++)
                {
                    PanelVideoUnit unit = this.VideoUnit[i];
                    if (unit == null)
                    {
                        // A null slot stays null in the copy, because the new array starts with
                        // every slot null; a two-slot array whose second slot is null yields one
                        // copied unit and one null.
                        continue;
                    }
                    PanelVideoUnit unitCopy = new PanelVideoUnit();
                    unitCopy.CsGuid = unit.CsGuid;
                    unitCopy.File = unit.File;
                    unitCopy.PlayTime = unit.PlayTime;
                    unitCopy.Order = unit.Order;
                    unitCopy.Volume = unit.Volume;
                    unitCopy.ScaleMode = unit.ScaleMode;
                    copy.VideoUnit[i] = unitCopy;
                }
            }
            if (this.PanelNode != null)
            {
                // TreeNode.Clone copies the node together with its whole subtree; the copy belongs
                // to no TreeView until a caller adds it.
                copy.PanelNode = (System.Windows.Forms.TreeNode)this.PanelNode.Clone();
            }
            return copy;
        }
    }

    [Serializable()]
    public class PanelVideoUnit
    {
        public string CsGuid { get; set; }
        public string File { get; set; }
        public UInt16 PlayTime { get; set; }
        public UInt16 Order { get; set; }
        public Byte Volume { get; set; }
        public int ScaleMode { get; set; }
    }
}
