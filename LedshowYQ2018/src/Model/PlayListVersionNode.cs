/*
 * Tree leaf for a play-list version: it wraps one VersionType and uses its main field as name,
 * display name and ToString text. Removing a child only takes it out of Children, with no data
 * list updated.
 */
using System;
using System.Collections.Generic;
using log4net;
using Alrerel.Xml;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using log4net.Config;
using LeshowSecondCommand;
using LedshowYQ2018.BrireLix;
using LedshowYQ2018.Model;

namespace LedshowYQ2018.Model
{
    /// <summary>
    /// 播放列表版本
    /// </summary>
    [Serializable]
    public class PlayListVersionNode : AbstractTreeNode
    {
        VersionType obj;

        internal VersionType Obj
        {
            set
            {
                obj = value;
            }
            get
            {
                return obj;
            }
        }

        public override string Name
        {
            // Read from Obj on each call, so a change to main shows up without setting Name again.
            get { return Obj.main; }
        }

        public override string DisplayName
        {
            get { return Obj.main; }
        }

        public override AbstractTreeNode SelectedNode
        {
            get
            {
                return this;
            }
        }

        public override void AddChildNode(AbstractTreeNode node)
        {
            base.AddChildNode(node);
        }

        public override void RemoveChildNode(AbstractTreeNode node)
        {
            // Only the tree is changed; no VersionType data is removed.
            Children.Remove(node);
        }

        public override string ToString()
        {
            return Obj.main;
        }

        public PlayListVersionNode()
            : this(new VersionType())
        {

        }

        public PlayListVersionNode(VersionType pt)
        {
            Obj = pt;

            // No children can be added, but the node can be deleted and edited.
            CanAddChild = false;
            this.CanDeleteNode = true;
            this.CanEditNode = true;
            this.Icon = "";
            this.DisplayName = pt.main;
            this.Name = pt.main ;
            DataType = pt;
        }
    }

}
