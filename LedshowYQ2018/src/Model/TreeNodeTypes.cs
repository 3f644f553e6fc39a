/*
 * Tree nodes that each wrap one data object in Obj and expose that same object as DataType. Adding
 * or removing a child changes two things together: the node's Children collection and a list
 * inside the data object (Items or broder_unit), so the tree and the data keep the same shape.
 * Program, group, border and coloured-text nodes read Name and DisplayName live from Obj.name,
 * while the other node kinds return fixed text. Border and coloured-text nodes track a selected
 * child of their own and raise SelectedNodeChanged, then PropertyChanged, when it changes; the
 * rest report themselves as selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Alrerel.Xml;

namespace LedshowYQ2018.Model
{
    /// <summary>
    /// Leaf node for one PlayItemType entry; it cannot take children and its Name and DisplayName
    /// getters return "program".
    /// </summary>
    [Serializable]
    public class PlayListProgramNode : AbstractTreeNode
    {
        private PlayItemType obj ;
        internal PlayItemType Obj
        {
            get { return obj; }
            set { obj = value; }
        }

        public override string Name
        {
            get
            {
                return "program";
            }
        }

        public override string DisplayName
        {
            get
            {
                return  "program";
            }
        }

        public override AbstractTreeNode SelectedNode
        {
            get { return this ; }
        }

        /// <summary>
        /// Delegates to the other constructor with a new PlayItemType, so Obj and DataType are set
        /// even when no play item is given.
        /// </summary>
        public PlayListProgramNode() : this(new PlayItemType())
        { 
           
        }

        public PlayListProgramNode(PlayItemType mt)
        {
            this.Obj = mt;

            this.CanAddChild = false;
            this.CanDeleteNode = true;
            this.CanEditNode = true;
            this.Icon = "";
            this.DisplayName = "program";
            this.Name = "program";
            this.DataType = mt;
        }
    }


    /// <summary>
    /// Program node whose Items list takes each child's DataType with no cast, so a child of any
    /// data kind is accepted.
    /// </summary>
    public class ProgramNode : AbstractTreeNode
    {
        private  ProgramType obj ;
        internal  ProgramType Obj
        {
            get { return obj; }
            set { obj = value; }
        }
        /// <summary>
        /// Read from Obj.name on every call, so renaming the data object renames the node in any
        /// later read.
        /// </summary>
        public override string Name
        {
            get
            {
                return Obj.name;
            }
        }

        public override string DisplayName
        {
            get
            {
                return Obj.name;
            }
        }

        public override AbstractTreeNode SelectedNode
        {
            get { return this; }
        }
        /// <summary>
        /// 增加一child节点
        /// </summary>
        public override void AddChildNode(AbstractTreeNode node)
        {
            // Children is changed before Items, so if Items is null the node is already in
            // Children when the add throws.
            this.Children.Add(node);
            ProgramType gt = this.Obj;
            gt.Items.Add(node.DataType);

        }
        
        /// <summary>
        /// 移除一child节点
        /// </summary>
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            // Removes the child's DataType from Items by reference; if it is not in the list,
            // Items stays unchanged while the node still leaves Children.
            this.Children.Remove(node);
            ProgramType gt = this.Obj;
            ScreenType st = node.Parent.DataType as ScreenType;
            gt.Items.Remove(node.DataType);
        }
        public override string ToString()
        {
            return Obj.name;
        }

        /// <summary>
        /// 创建一个节目节点
        /// </summary>
        public ProgramNode()
        {
            // Builds a default 128 by 96 program named "节目-1" with an empty Items list, so
            // AddChildNode works at once; each default-built program gets that same name.
            ProgramType pt = new ProgramType();
            pt.name = "节目-1";
            pt.bg_color = "0xff000000";
            pt.bg_image = "";
            pt.DeviceType = "0x0358";
            pt.h = 96;
            pt.w = 128;
            //节目下的列表为空
            pt.Items = new List<object>();

            this.Obj =pt ;

            this.CanAddChild = true;
            this.CanDeleteNode = true;
            this.CanEditNode = true;
            this.Icon = "";
            this.DisplayName =  pt.name;
            this.Name = pt.name;
            this.DataType =  pt;
        }
        public ProgramNode(ProgramType pt)
        {
            // Takes pt as it is: Items is not created here, so pt.Items must already exist before
            // children are added.
            this.Obj =pt ;

            this.CanAddChild = true;
            this.CanDeleteNode = true;
            this.CanEditNode = true;
            this.Icon = "";
            this.DisplayName =  pt.name;
            this.Name = pt.name;
            this.DataType =  pt;
            
        }
    }

    /// <summary>
    /// Root of the group tree. Its RootGroup holds the GroupType list, and ToString returns
    /// unique_identifier rather than "Root".
    /// </summary>
    [Serializable]
    public class RootGroupNode : AbstractTreeNode
    {
        private RootGroup obj;
        internal RootGroup Obj
        {
            get { return obj; }
            set { obj = value; }
        }

        public override string Name
        {
            get
            {
                return "Root";
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Root";
            }
        }

        public override AbstractTreeNode SelectedNode
        {
            get { return this; }
        }
        /// <summary>
        /// 增加一child节点
        /// </summary>
        public override void AddChildNode(AbstractTreeNode node)
        {
            this.Children.Add(node);
            RootGroup gt = this.Obj; 
            // The as cast gives null for a child whose DataType is not a GroupType, so such a
            // child puts a null entry in Items while still joining Children.
            gt.Items.Add(node.DataType as GroupType);
            
        }
        
        /// <summary>
        /// 移除一child节点
        /// </summary>
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            this.Children.Remove(node);
            RootGroup gt = this.Obj;
            // Matches by reference; for a child whose DataType is not a GroupType, the cast gives
            // null and the first null entry in Items is removed.
            gt.Items.Remove(node.DataType as GroupType);
        }
        public override string ToString()
        {
            return Obj.unique_identifier;
        }

        /// <summary>
        /// 创建一个分组根节点
        /// </summary>
        public RootGroupNode()
        {
            // A new root gets its identifier from GlobalHelper.OnCreateGuid, version "1" and an
            // empty group list, so AddChildNode works at once.
            Obj = new RootGroup();
            Obj.unique_identifier =Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
            Obj.version = "1";
            Obj.Items = new List<GroupType>();
            this.CanAddChild = true;
            this.CanDeleteNode = true;
            this.CanEditNode = true;
            this.Icon = "";
            this.DisplayName = "Root";
            this.Name = "Root";
            this.DataType = Obj;
        }
        public RootGroupNode(RootGroup gt)
        {
            // Keeps the given RootGroup as it is; its Items list must already exist for
            // AddChildNode and RemoveChildNode to work.
            Obj = gt;
            this.CanAddChild = true;
            this.CanDeleteNode = true;
            this.CanEditNode = true;
            this.Icon = "" ;
            this.DisplayName = "Root";
            this.Name = "Root"; 
            this.DataType = gt;
        }

    }

    /// <summary>
    /// Group node whose data list holds ScreenType objects, cast from each child's DataType.
    /// </summary>
    [Serializable]
    public class GroupNode : AbstractTreeNode
    {
        private GroupType  obj;
        internal GroupType Obj
        {
            get { return obj; }
            set { obj = value; }
        }
        public override string Name
        {
            get
            {
                return Obj.name;
            }
        }

        public override string DisplayName
        {
            get
            {
                return Obj.name;
            }
        }

        public override AbstractTreeNode SelectedNode
        {
            get { return this; }
        }

        /// <summary>
        /// 增加一child节点
        /// </summary>
        public override void AddChildNode(AbstractTreeNode node)
        {
            this.Children.Add(node);
            GroupType gt = this.Obj;
            // A child whose DataType is not a ScreenType adds null here, because the as cast gives
            // null.
            gt.Items.Add(node.DataType as ScreenType) ;

        }
        
        /// <summary>
        /// 移除一child节点
        /// </summary>
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            this.Children.Remove(node);
            GroupType gt = this.Obj;
            gt.Items.Remove(node.DataType as ScreenType);
        }
        public override string ToString()
        {
            return Obj.name;
        }

        /// <summary>
        /// 创建一个分组节点
        /// </summary>
        public GroupNode()
        { 
            // Default group: name "分组1", locked 0 and is_checked 1 as integers, an identifier from
            // OnCreateGuid, and an empty screen list.
            GroupType gt = new GroupType();
            gt.name = "分组1";
            gt.unique_identifier =Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid() ;
            gt.locked = 0;
            gt.is_checked = 1;
            gt.Items = new List<ScreenType>();
            Obj = gt;
            
            this.CanAddChild = true;
            this.CanDeleteNode = true;
            this.CanEditNode = true;
            this.Icon = "";
            this.DisplayName = gt.name ;
            this.Name = gt.name;
            this.DataType = gt;
        }

        public GroupNode(GroupType gt)
        {
            // Unlike the parameterless form, nothing here creates gt.Items, so the caller's object
            // must already hold a list.
            Obj = gt;
            
            this.CanAddChild = true;
            this.CanDeleteNode = true;
            this.CanEditNode = true;
            this.Icon = "";
            this.DisplayName = gt.name ;
            this.Name = gt.name;
            this.DataType = gt;
        }

   }

    /// <summary>
    /// 数据库显示条件节点
    /// </summary>
    [Serializable]
    public class DatabaseConditionDisplayNode : AbstractTreeNode
    {
        private ConditionDisplayType obj;
        internal ConditionDisplayType Obj
        {
            get { return obj; }
            set { obj = value; }
        }

        public override string Name
        {
            get  
            {
                return "DBConditionDisplay"; 
            }
        }

        public override string DisplayName
        {
            get
            {
                return "DBConditionDisplay";
            }
        }

        public override AbstractTreeNode SelectedNode
        {
            get { return this; }
        }

        /// <summary>
        /// 增加一child节点
        /// </summary>
        public override void AddChildNode(AbstractTreeNode node)
        {
            // This override adds no data-list step of its own; whatever the base class does is the
            // whole add.
            base.AddChildNode(node);
        }

        /// <summary>
        /// 移除一child节点
        /// </summary>
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            // A condition display holds no list of its own, so the child's data object is removed
            // from the DatabaseUnitType of this node's Parent, which must hold one, or this throws.
            this.Children.Remove(node);
            DatabaseUnitType gt = this.Parent.DataType as DatabaseUnitType;
            gt.Items.Remove(node.DataType);
        }

        public override string ToString()
        {
            return "DBConditionDisplay";
        }

        /// <summary>
        /// Passes a new ConditionDisplayType on, so Obj and DataType are set.
        /// </summary>
        public DatabaseConditionDisplayNode()
            : this(new ConditionDisplayType())
        { 
        }
        public DatabaseConditionDisplayNode(ConditionDisplayType pt)
        {
            this.Obj = pt;
            this.CanAddChild = true;
            this.CanDeleteNode = true;
            this.CanEditNode = true;
            this.Icon = "";
            this.DisplayName = "DBConditionDisplay";
            this.Name = "DBConditionDisplay";
            this.DataType = pt;

        }
    }

    /// <summary>
    /// Border node whose children are BroderUnitType data objects kept in broder_unit; it tracks
    /// one selected child of its own.
    /// </summary>
    [Serializable]
    public class BroderNode : AbstractTreeNode
    {
        /// <summary>
        /// Starts as null, so SelectedNode returns null until something sets it, unlike the nodes
        /// that return themselves.
        /// </summary>
        private AbstractTreeNode selectedNode;
        private BroderType obj;
        internal BroderType Obj
        {
            get { return obj; }
            set { obj = value; }
        }

        public override string Name
        {
            get
            {
                return Obj.name;
            }
        }

        public override string DisplayName
        {
            get
            {
                return Obj.name;
            }
        }
        public override AbstractTreeNode SelectedNode
        {
            get { return selectedNode; }
            set
            {
                // Only a different value is stored, so setting the same node again raises no
                // events. The field changes first, then SelectedNodeChanged and PropertyChanged
                // fire in that order, so handlers read the new value.
                if (selectedNode != value)
                {
                    selectedNode = value;
                    this.OnSelectedNodeChanged();

                    OnPropertyChanged("SelectedNode");
                }
            }
        }


        /// <summary>
        /// 增加一child节点
        /// </summary>
        public override void AddChildNode(AbstractTreeNode node)
        {
            this.Children.Add(node);
            BroderType gt = this.Obj;
            // broder_unit must be non-null, and a child whose DataType is not a BroderUnitType
            // adds a null entry through the as cast.
            gt.broder_unit.Add(node.DataType as BroderUnitType);

        }

        /// <summary>
        /// 移除一child节点
        /// </summary>
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            this.Children.Remove(node);
            BroderType gt = this.Obj;
            gt.broder_unit.Remove(node.DataType as BroderUnitType);
        }
        public override string ToString()
        {
            return Obj.name;
        }

        /// <summary>
        /// 创建一个边框节点
        /// </summary>
        public BroderNode()
            : this(new BroderType())
        {
        }

        /// <summary>
        /// Name and DisplayName are taken from pt.name here and read from Obj.name again on every
        /// later call.
        /// </summary>
        public BroderNode(BroderType pt)
        {
            Obj = pt;
            this.CanAddChild = true;
            this.CanDeleteNode = true;
            this.CanEditNode = true;
            this.Icon = "";
            this.DisplayName = Obj.name;
            this.Name = Obj.name;
            this.DataType = pt;

        }
        public event EventHandler SelectedNodeChanged;
        protected virtual void OnSelectedNodeChanged()
        {
            if (SelectedNodeChanged != null)
                SelectedNodeChanged(this, EventArgs.Empty);
        }

        #region Interface
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises this class's own PropertyChanged with the given property name; in this class it
        /// is called only with "SelectedNode".
        /// </summary>
        protected virtual void OnPropertyChanged(string proName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(proName));
        }
        #endregion
    }

    /// <summary>
    /// Coloured text node; child data objects go into Items, which must be set or the add and
    /// remove fail with a null reference.
    /// </summary>
    [Serializable]
    public class ColorTextNode : AbstractTreeNode
    {
        /// <summary>
        /// Starts as null, and SelectedNode returns that until a value is set.
        /// </summary>
        private AbstractTreeNode selectedNode;
        private ColorTextType obj;
        internal ColorTextType Obj
        {
            get { return obj; }
            set { obj = value; }
        }


        public override string Name
        {
            get
            {
                return Obj.name;
            }
        }

        public override string DisplayName
        {
            get
            {
                return Obj.name;
            }
        }
        public override AbstractTreeNode SelectedNode
        {
            get { return selectedNode; }
            set 
            {
                // Same rule as the border node: an equal value is ignored, otherwise the field is
                // stored and then SelectedNodeChanged and PropertyChanged fire in that order.
                if (selectedNode != value)
                {
                    selectedNode = value;
                    this.OnSelectedNodeChanged();

                    OnPropertyChanged("SelectedNode");
                }
            }
        }


        /// <summary>
        /// 增加一child节点
        /// </summary>
        public override void AddChildNode(AbstractTreeNode node)
        {
            this.Children.Add(node);
            ColorTextType gt = this.Obj;
            // Any child's DataType is added without a cast, so one Items list can hold data
            // objects of different kinds.
            gt.Items.Add(node.DataType);

        }

        /// <summary>
        /// 移除一child节点
        /// </summary>
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            this.Children.Remove(node);
            ColorTextType gt = this.Obj;
            // Removes by reference; a DataType not found leaves Items unchanged while the node
            // still leaves Children.
            gt.Items.Remove(node.DataType);
        }
        public override string ToString()
        {
            return Obj.name;
        }

        /// <summary>
        /// 创建一个彩色文本节点
        /// </summary>
        public ColorTextNode()
            : this(new ColorTextType())
        {
        }

        /// <summary>
        /// The given ColorTextType is used as it is; nothing here creates its Items list.
        /// </summary>
        public ColorTextNode(ColorTextType pt)
        {
            Obj = pt;
            this.CanAddChild = true;
            this.CanDeleteNode = true;
            this.CanEditNode = true;
            this.Icon = "";
            this.DisplayName = Obj.name;
            this.Name =Obj.name;
            this.DataType = pt;

        }
        public event EventHandler SelectedNodeChanged;
        protected virtual void OnSelectedNodeChanged()
        {
            if (SelectedNodeChanged != null)
                SelectedNodeChanged(this, EventArgs.Empty);
        }

        #region Interface
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// PropertyChanged has no listener by default, and the null check skips raising it until
        /// one is attached.
        /// </summary>
        protected virtual void OnPropertyChanged(string proName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(proName));
        }
        #endregion
    }
}
