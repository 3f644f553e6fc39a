/*
 * A GroupBox whose caption is a CheckBox, so the box works as an on/off switch for its contents.
 * The constructor builds and wires the CheckBox through InitializeComponent, then parents it at
 * the top edge. When DisableChildrenIfUnchecked is true, toggling the CheckBox enables or disables
 * every other child, and the ControlAdded handler makes later children match the current state.
 * Checked and CheckState pass through to the CheckBox, and its change events are forwarded to this
 * control's events.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace LedshowYQ.UtilsView
{
    [ToolboxBitmap(typeof(CheckGroupBox), "CheckGroupBox.bmp")]
    public class CheckGroupBox : GroupBox
    {
        /// <summary>
        /// Places the CheckBox 10 pixels in from the left on the top edge, where a GroupBox
        /// normally draws its caption.
        /// </summary>
        private const int CHECKBOX_X_OFFSET = 10;
        private const int CHECKBOX_Y_OFFSET = 0;

        public CheckGroupBox()
            : base()
        {
            InitializeComponent();
            m_bDisableChildrenIfUnchecked = true;
            // Setting Parent raises ControlAdded for the CheckBox itself. The handler then sets
            // its Enabled to Checked, which is true at this point, so the CheckBox stays enabled.
            m_checkBox.Parent = this;
            m_checkBox.Location = new System.Drawing.Point(CHECKBOX_X_OFFSET, CHECKBOX_Y_OFFSET);
            // InitializeComponent has already checked the box, so the setter's equality guard
            // makes this a no-op and no CheckedChanged is raised.
            Checked = true;
        }
        /// <summary>
        /// 解决聚焦问题
        /// </summary>
        public override string Text
        {
            get
            {
                // In design mode this returns the CheckBox text so the designer shows and saves
                // the real caption.
                if (this.Site != null && this.Site.DesignMode)
                    return m_checkBox.Text;
                // At run time the base caption is only a space, so the group box draws no text of
                // its own behind the CheckBox.
                return " ";
            }
            set
            {
                // The caption text goes to the CheckBox. The base keeps a single space.
                base.Text = " ";
                m_checkBox.Text = value;
            }
        }


        [DefaultValue(true), Category("Appearance"), Description("Indicates whether the component is checked or not.")]
        public bool Checked
        {
            get
            {
                return m_checkBox.Checked;
            }
            set
            {
                // Assigns only on a real change, so an unchanged value raises no CheckedChanged.
                if (m_checkBox.Checked != value)
                    m_checkBox.Checked = value;
            }
        }

        [Category("Appearance"), DefaultValue(CheckState.Checked)]
        [Description("Indicates the state of the component.")]
        public CheckState CheckState
        {
            get
            {
                return m_checkBox.CheckState;
            }
            set
            {
                if (m_checkBox.CheckState != value)
                    m_checkBox.CheckState = value;
            }
        }

        [
        DefaultValue(true),
        Description("Determines if child controls of the GroupBox are disabled when the CheckBox is unchecked."),
        Category("Appearance")
        ]
        public bool DisableChildrenIfUnchecked
        {
            get
            {
                return m_bDisableChildrenIfUnchecked;
            }
            set
            {
                if (m_bDisableChildrenIfUnchecked != value)
                    m_bDisableChildrenIfUnchecked = value;
            }
        }
        #region Events
        [Description("Occurs whenever the Checked property of the CheckBox is changed.")]
        public event EventHandler CheckedChanged;
        [Description("Occurs whenever the CheckState property of the CheckBox is changed.")]
        public event EventHandler CheckStateChanged;
        #endregion
        #region Methods
        protected virtual void OnCheckedChanged(EventArgs e)
        {

        }


        protected virtual void OnCheckStateChanged(EventArgs e)
        {

        }

        #endregion
        #region Private Methods
        /// <summary>
        /// The CheckBox's CheckedChanged event is wired to this handler in InitializeComponent.
        /// </summary>
        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bDisableChildrenIfUnchecked)
            {
                bool isChecked = m_checkBox.Checked;
                foreach (Control control in Controls)
                {
                    // The CheckBox is skipped so it stays clickable while its siblings are
                    // disabled, letting the user check it again.
                    if (control != m_checkBox)
                        control.Enabled = isChecked;
                }
            }
            // The sender passed on is the CheckBox, not this group box.
            if (CheckedChanged != null)
                CheckedChanged(sender, e);
        }

        private void checkBox_CheckStateChanged(object sender, EventArgs e)
        {
            if (CheckStateChanged != null)
                CheckStateChanged(sender, e);
        }
        private void CheckGroupBox_ControlAdded(object sender, ControlEventArgs e)
        {
            // A child added while the box is unchecked starts disabled, matching its siblings.
            if (m_bDisableChildrenIfUnchecked)
                e.Control.Enabled = Checked;
        }
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Dispose also disposes child controls, which includes the CheckBox.
            base.Dispose(disposing);
        }
        #endregion

        #region 组件设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.m_checkBox = new CheckBox();
            this.SuspendLayout();
            // 
            // m_checkBox
            // 
            this.m_checkBox.AutoSize = true;
            this.m_checkBox.Checked = true;
            this.m_checkBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_checkBox.Location = new System.Drawing.Point(0, 0);
            this.m_checkBox.Name = "m_checkBox";
            this.m_checkBox.Size = new System.Drawing.Size(104, 24);
            this.m_checkBox.TabIndex = 0;
            this.m_checkBox.Text = "checkBox";
            this.m_checkBox.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.m_checkBox.UseVisualStyleBackColor = true;
            this.m_checkBox.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
            this.m_checkBox.CheckStateChanged += new EventHandler(checkBox_CheckStateChanged);
            //CheckGroupBox
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(134)));
            this.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.CheckGroupBox_ControlAdded);
            this.ResumeLayout(false);
        }
        #endregion
        System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 复选框
        /// </summary>
        private System.Windows.Forms.CheckBox m_checkBox;
        /// <summary>
        /// 是否能修改
        /// </summary>
        private bool m_bDisableChildrenIfUnchecked;
    }
}
