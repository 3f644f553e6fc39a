/*
 * Shows one screen and its programs as a check tree, and lets the user pick a play count or a play
 * time for inserting them. The constructor localizes the form and stores the screen node. Load
 * builds the tree from that node and starts in play-count mode. A click on a check image goes to
 * OnChangeChildNodeStateImageIndex, which writes is_checked straight into the model objects and
 * into the screen's Items list, so those writes stay even if the dialog is cancelled. On Enter,
 * OnEnter fills PlayCount, PlayTime, ParentTN and Programs for the caller to read after ShowDialog
 * returns OK.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using LedshowYQ.Model;
using System.ServiceModel;
using System.Threading;
using System.Globalization;

namespace LedshowYQ.GlobalView
{	
	/// <summary>
	/// Dialog that lists one screen's programs with checkboxes and returns a play count or play
	/// time (seconds), the screen tree node and the programs on OK.
	/// </summary>
	public class InsertProagrmListConfigForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Each handler's catch logs only ex.Message and swallows the exception, so a failure
        /// leaves the dialog open and the stack trace is lost.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(InsertProagrmListConfigForm));

        private bool shareProgram = false;                                          //是否修改集团共享节目

        /// <summary>
        /// The ValueChanged handlers keep playCount and playTime current, and OnEnter sets them for
        /// the last time, zeroing whichever mode was not chosen.
        /// </summary>
        private int playCount;
        private int playTime;
        /// <summary>
        /// Null until OnEnter assigns the tree's root node.
        /// </summary>
        private TreeNode selectScreenTN;

	    public int PlayCount
        {
            get { return playCount; }
            set { playCount = value; }
        }
	    public int PlayTime
        {
            get { return playTime; }
            set { playTime = value; }
        }
        public TreeNode ParentTN
        {
            get { return selectScreenTN; }
            set { selectScreenTN = value; }
        }
        /// <summary>
        /// The constructor sets this to an empty list, so a caller that reads it without OnEnter
        /// gets no programs, not null.
        /// </summary>
        public IList<ProgramInfoNode> Programs
        {
            get { return programs; }
            set { programs = value; }
        }        

        public IList<TreeNode> ProgramTreeNodes
        {
            get { return programTNs; }
            set { programTNs = value; }
        }
       
        private IList<ProgramInfoNode> programs = null;     //插入节目的节目
        private IList<TreeNode> programTNs = null;          //插入节目的对应的节点
        /// <summary>
        /// This is also the root node's Tag, so the Items updates through this field and the casts
        /// through node.Tag refer to the same screen.
        /// </summary>
        private ScreenNode selectScreenNode = null;         //插入节目的屏幕节点

        /// <summary>
        /// Holds the designer's property values so that Localizer.Revert can restore them before
        /// each Localize pass.
        /// </summary>
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TreeView treeView_group_screen;
        private System.Windows.Forms.Button btn_Enter;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.GroupBox groupBox_PlayMode;
        private System.Windows.Forms.RadioButton programPlayCountRadioBtn;
        private System.Windows.Forms.Label lab_program_times;
        private System.Windows.Forms.Label lab_program_second;
        private System.Windows.Forms.RadioButton programPlayTimeRadioBtn;
        private System.Windows.Forms.NumericUpDown programPlayTimeNumUpDown;
        private System.Windows.Forms.NumericUpDown programOderPlayNumUpDown;

		public InsertProagrmListConfigForm(ScreenNode selectScreenNode,bool shareProgram)
		{			
			InitializeComponent();
            // Localizes once under "en" and then again under the current language. Revert restores
            // the stored designer text before each pass, so the second pass starts from the
            // original strings.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            // CurrentLanguage uses '_' (e.g. "zh_CN"), but CultureInfo expects "zh-CN".
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store); 
            programs = new List<ProgramInfoNode>();
            programTNs = new List<TreeNode>();
            this.selectScreenNode = selectScreenNode;
            this.shareProgram = shareProgram;
            // GobalData.MainForm must already be set when the dialog is built, or this line
            // throws.
            this.Icon = GobalData.MainForm.Icon;
		}
		/// <summary>
		/// Builds the tree and defaults to play-count mode with the play-time inputs disabled.
		/// </summary>
		void OnLoad(object sender, EventArgs e)
		{
			// The tree must exist before the radio button is set, since the mode setup does not
			// depend on it but OnEnter later reads Nodes[0].
			OnLoadGroupTreeView(selectScreenNode);		

			// Setting Checked raises CheckedChanged, which marks the main form unsaved. The
			// explicit enable calls cover the case where the button was already checked and no
			// event fires.
			programPlayCountRadioBtn.Checked = true;
			OnSetOrderPlayEnable(programPlayCountRadioBtn.Checked);
			OnSetPlayTimeEnable(programPlayTimeRadioBtn.Checked);	
		}
		// <summary>
		///加载分组树
		/// </summary>
		/// <param name="screenNode"></param>
		void OnLoadGroupTreeView(ScreenNode screenNode)
		{
			try{
				// A null screenNode or Obj throws here; the catch logs it and leaves the tree
				// empty.
				TreeNode screenTN = new TreeNode(screenNode.Obj.name);
				screenTN.Tag = screenNode;
                // cross_flag 1 shows image 6, otherwise image 1.
                screenTN.ImageIndex = screenNode.Obj.cross_flag == 1 ? 6 : 1;
                screenTN.SelectedImageIndex = screenNode.Obj.cross_flag == 1 ? 6 : 1;
				
				// is_checked values other than 0 or 1 leave StateImageIndex unset, so clicking
				// that node never toggles it.
				if(screenNode.Obj.is_checked == 0)
				{	
					screenTN.StateImageIndex = 3;
					screenTN.Checked = false;
				}
				else if(screenNode.Obj.is_checked == 1)
				{
					screenTN.StateImageIndex = 4;
					screenTN.Checked = true;
				}
			
				ProgramInfoNode programInfoNode;
				TreeNode programTN;
				
				// Children that are not ProgramInfoNode get no tree node, so the tree can list
				// fewer entries than screenNode.Children holds.
				foreach(var child in screenNode.Children)
				{
					if(child is ProgramInfoNode)
					{
						programInfoNode = (ProgramInfoNode)child;
						programTN = new TreeNode(programInfoNode.Name);
						programTN.Tag = programInfoNode;
						programTN.ImageIndex = 5;
						programTN.SelectedImageIndex = 5;
						
						if(programInfoNode.Obj.is_checked == 0)
						{
							programTN.StateImageIndex = 3;
							programTN.Checked = false;
						}
						else if(programInfoNode.Obj.is_checked == 1)
						{
							programTN.StateImageIndex = 4;
							programTN.Checked = true;
						}
						screenTN.Nodes.Add(programTN);
					}
				}
				// The root is added only after all its children are attached, so the view holds
				// exactly one root when loading succeeds.
				this.treeView_group_screen.Nodes.Add(screenTN);
				this.treeView_group_screen.ExpandAll();
				
			}catch(Exception ex){
				logger.ErrorFormat("OnLoadGroupTreeView >> ERROR>{0:s}",ex.Message);
			}
		}
		/// <summary>
		/// Sets a node's check image and writes the matching is_checked value (3 → 0, anything else
		/// → 1) into the model objects.
		/// </summary>
		void OnChangeChildNodeStateImageIndex(TreeNode node,int statImageKey)
		{
			try{
				
				// The image is set before any model update, so if a later cast throws, the node
				// still looks toggled while the model keeps its old value.
				node.StateImageIndex = statImageKey;
				
				// Level 0 (the screen) cascades its state to all programs; level 1 (a program)
				// changes only itself and does not update the screen's state.
				if(node.Level == 0)
				{
					foreach(TreeNode tnode in node.Nodes)
					{
						tnode.StateImageIndex = statImageKey;
					}
					
					// Level 0 is always the screen node built in OnLoadGroupTreeView, so Tag is a
					// ScreenNode here.
					ScreenNode sn = (ScreenNode)node.Tag;
					
					// Image index 3 is the unchecked bitmap and 4 the checked one, per imageList1.
					if(statImageKey == 3)
					{
						// Every child is cast to ProgramInfoNode; a child of any other type throws
						// and the rest of the update is skipped after logging.
						foreach(var child in sn.Children)
						{
							ProgramInfoNode info = (ProgramInfoNode)child;
							info.Obj.is_checked = 0;
						}
						sn.Obj.is_checked = 0;
						// Cascading to the screen's Items marks every stored program entry,
						// including any not shown as a tree node.
						foreach (Alrerel.Xml.ScreenProgramType item in selectScreenNode.Obj.Items)
						{
							item.is_checked = 0;
						}
					}
					else 
					{ 
						foreach(var child in sn.Children)
						{
							ProgramInfoNode info = (ProgramInfoNode)child;
							info.Obj.is_checked = 1;
						}
						sn.Obj.is_checked = 1;
						foreach (Alrerel.Xml.ScreenProgramType item in selectScreenNode.Obj.Items)
						{
							item.is_checked = 1;
						}
					}
				}
				else if(node.Level == 1)
				{
				    
					// Level 1 nodes are only the program nodes built in OnLoadGroupTreeView, whose
					// Tag is a ProgramInfoNode.
					ProgramInfoNode programNode = (ProgramInfoNode)node.Tag;
					
					if(statImageKey == 3)
					{
						programNode.Obj.is_checked = 0;
					}
					else 
					{ 
						programNode.Obj.is_checked = 1;
					}
                    
                    // Mirrors the program's new check state onto the matching entry in the
                    // screen's own item list, matched by unique_identifier, so both copies agree.
                    foreach (Alrerel.Xml.ScreenProgramType info in selectScreenNode.Obj.Items)
                    {
                        // A null unique_identifier on an item throws here, so entries after it in
                        // Items are not updated.
                        if (info.unique_identifier.Equals(programNode.Obj.unique_identifier))
                        {
                            info.is_checked = programNode.Obj.is_checked;
                        }
                    }
					
				}
				
			}catch(Exception ex){
				logger.ErrorFormat("OnSetProgramChecked >> ERROR>{0:s}",ex.Message);
			}
		}
		/// <summary>
		/// btn_Enter carries DialogResult.OK, so the form closes with OK after this handler
		/// returns, even if the handler logged an exception.
		/// </summary>
		void OnEnter(object sender, EventArgs e)
		{
			try{
				// Only one mode is kept; the other is zeroed so the caller can tell which one was
				// chosen.
				if(programPlayCountRadioBtn.Checked)
                {
                    PlayCount = (int)programOderPlayNumUpDown.Value;
                    PlayTime = 0;
                }
                else if(programPlayTimeRadioBtn.Checked)
                {
                    PlayCount = 0;
                    PlayTime = (int)programPlayTimeNumUpDown.Value;
                }
                else
                {
                    // Reached only when neither radio button is checked; both values are then kept
                    // as they are shown.
                    PlayCount = (int)programOderPlayNumUpDown.Value;
                    PlayTime = (int)programPlayTimeNumUpDown.Value;
                }

                    // Only the first root is returned; OnLoadGroupTreeView adds exactly one root,
                    // so Nodes[0] is the screen node unless loading threw, in which case this
                    // throws and is logged.
                    ParentTN = treeView_group_screen.Nodes[0];
                    //获取需要添加的节目列表				
                    foreach (TreeNode tn in this.treeView_group_screen.Nodes)
                    {
                        // Every program node is added regardless of its check state; the check
                        // state is carried on each program's Obj.is_checked for the caller to
                        // read. Each click of Enter appends again, so programs can hold
                        // duplicates.
                        foreach (TreeNode programNode in tn.Nodes)
                        {
                            if (programNode.Tag is ProgramInfoNode)
                            {
                                ProgramInfoNode pin = (ProgramInfoNode)programNode.Tag;
                                this.programs.Add(pin);
                            }
                        }
                    }
                }
			catch(Exception ex)
			{
				logger.ErrorFormat("OnEnter >> ERROR>{0:s}",ex.Message);			
			}
		}
		void OnMouseClick(object sender, MouseEventArgs e)
		{
			try
			{
				// HitTest tells which part of a node was hit, and that part decides whether the
				// click toggles.
				TreeViewHitTestInfo info = this.treeView_group_screen.HitTest(e.Location);
				if(info != null)
				{
					// Only clicks on the check image toggle; clicks on the label or icon just
					// behave as normal tree selection.
					if(info.Location == TreeViewHitTestLocations.StateImage)
					{
                        // A click on the state image area with no node under it gives null, and
                        // the click is ignored.
                        TreeNode node = this.treeView_group_screen.GetNodeAt(e.X, e.Y);
                        if(node == null)
                        {
                            return;
                        }

                        // Selecting the node keeps the highlight on the row that was toggled.
                        this.treeView_group_screen.SelectedNode = node;
						// Toggle: checked (4) becomes unchecked (3) and vice versa.
						if(node.StateImageIndex == 4)
						{
							OnChangeChildNodeStateImageIndex(node,3);
						}
						
						else if(node.StateImageIndex == 3)
						{
							OnChangeChildNodeStateImageIndex(node,4);
						}
					}
				}
				
			}
			catch(Exception ex)
			{
				logger.ErrorFormat("OnMouseClick >> ERROR>{0:s}", ex.Message);			
			}
		}
		/// <summary>
		/// WinForms raises CheckedChanged on both radio buttons when the mode switches, so a switch
		/// from count to time enables the seconds input and disables the times input in one step.
		/// </summary>
		void OnRadioBtnPlayCountCheckedChanged(object sender, EventArgs e)
		{
			OnSetOrderPlayEnable(programPlayCountRadioBtn.Checked);
			// Any change in this dialog flags the main program as unsaved, even if Enter is never
			// pressed.
			GobalData.MainForm.programSaved = false;
		}
		/// <summary>
		/// The control has whole-number steps in the range 1 to 999999, so the cast to int neither
		/// truncates nor overflows.
		/// </summary>
		void OnNumUpDownOderPlayValueChanged(object sender, EventArgs e)
		{  
		    // Keeps PlayCount current while editing; OnEnter still overwrites it from the chosen
		    // mode.
		    PlayCount = (int)programOderPlayNumUpDown.Value;
			GobalData.MainForm.programSaved = false;
		}
		void OnRadioBtnPlayTimeCheckedChanged(object sender, EventArgs e)
		{
			OnSetPlayTimeEnable(programPlayTimeRadioBtn.Checked);
			GobalData.MainForm.programSaved = false;		
		}
		/// <summary>
		/// The play-time control runs from 5 to 999999 and starts at 255, so PlayTime is never
		/// below 5 once it is set from the control.
		/// </summary>
		void OnNumUpDownPlayTimeValueChanged(object sender, EventArgs e)
		{
            PlayTime = (int)programPlayTimeNumUpDown.Value;
			GobalData.MainForm.programSaved = false;		
		}
		/// <summary>
		/// Enables or disables the count input and its "times" label together.
		/// </summary>
		void OnSetOrderPlayEnable(bool enable)
		{
			this.programOderPlayNumUpDown.Enabled = enable;
			this.lab_program_times.Enabled = enable;		
		}
		/// <summary>
		/// Enables or disables the seconds input and its "second" label together.
		/// </summary>
		void OnSetPlayTimeEnable(bool enable)
		{
			this.programPlayTimeNumUpDown.Enabled = enable;
			this.lab_program_second.Enabled = enable;		
		}

		/// <summary>
		/// components owns imageList1, so disposing it also frees the tree's images.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// imageList1 serves as both ImageList and StateImageList, so the index values 3 and 4 used
		/// as check states are its unchecked and checked bitmaps. Enter and Cancel are the form's
		/// Accept and Cancel buttons and carry OK and Cancel results, which close the dialog with
		/// no further code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertProagrmListConfigForm));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.treeView_group_screen = new System.Windows.Forms.TreeView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.btn_Enter = new System.Windows.Forms.Button();
			this.btn_Cancel = new System.Windows.Forms.Button();
			this.groupBox_PlayMode = new System.Windows.Forms.GroupBox();
			this.programPlayCountRadioBtn = new System.Windows.Forms.RadioButton();
			this.lab_program_times = new System.Windows.Forms.Label();
			this.lab_program_second = new System.Windows.Forms.Label();
			this.programPlayTimeRadioBtn = new System.Windows.Forms.RadioButton();
			this.programPlayTimeNumUpDown = new System.Windows.Forms.NumericUpDown();
			this.programOderPlayNumUpDown = new System.Windows.Forms.NumericUpDown();
			this.groupBox1.SuspendLayout();
			this.groupBox_PlayMode.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.programPlayTimeNumUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.programOderPlayNumUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.treeView_group_screen);
			this.groupBox1.Location = new System.Drawing.Point(2, 3);
			this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new System.Windows.Forms.Padding(5, 0, 5, 6);
			this.groupBox1.Size = new System.Drawing.Size(407, 179);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Insert Program";
			// 
			// treeView_group_screen
			// 
			this.treeView_group_screen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView_group_screen.ImageIndex = 0;
			this.treeView_group_screen.ImageList = this.imageList1;
			this.treeView_group_screen.Location = new System.Drawing.Point(5, 16);
			this.treeView_group_screen.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.treeView_group_screen.Name = "treeView_group_screen";
			this.treeView_group_screen.SelectedImageIndex = 0;
			this.treeView_group_screen.Size = new System.Drawing.Size(397, 157);
			this.treeView_group_screen.StateImageList = this.imageList1;
			this.treeView_group_screen.TabIndex = 0;
			this.treeView_group_screen.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseClick);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "Group.png");
			this.imageList1.Images.SetKeyName(1, "Screen.bmp");
			this.imageList1.Images.SetKeyName(2, "删除.png");
			this.imageList1.Images.SetKeyName(3, "unchecked.bmp");
			this.imageList1.Images.SetKeyName(4, "checked.bmp");
			this.imageList1.Images.SetKeyName(5, "节目.png");
			this.imageList1.Images.SetKeyName(6, "add.png");
			// 
			// btn_Enter
			// 
			this.btn_Enter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_Enter.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btn_Enter.Location = new System.Drawing.Point(220, 282);
			this.btn_Enter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btn_Enter.Name = "btn_Enter";
			this.btn_Enter.Size = new System.Drawing.Size(87, 33);
			this.btn_Enter.TabIndex = 1;
			this.btn_Enter.Text = "Enter";
			this.btn_Enter.UseVisualStyleBackColor = true;
			this.btn_Enter.Click += new System.EventHandler(this.OnEnter);
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_Cancel.Location = new System.Drawing.Point(313, 282);
			this.btn_Cancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new System.Drawing.Size(87, 33);
			this.btn_Cancel.TabIndex = 2;
			this.btn_Cancel.Text = "Cancel";
			this.btn_Cancel.UseVisualStyleBackColor = true;
			// 
			// groupBox_PlayMode
			// 
			this.groupBox_PlayMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox_PlayMode.Controls.Add(this.programPlayCountRadioBtn);
			this.groupBox_PlayMode.Controls.Add(this.lab_program_times);
			this.groupBox_PlayMode.Controls.Add(this.lab_program_second);
			this.groupBox_PlayMode.Controls.Add(this.programPlayTimeRadioBtn);
			this.groupBox_PlayMode.Controls.Add(this.programPlayTimeNumUpDown);
			this.groupBox_PlayMode.Controls.Add(this.programOderPlayNumUpDown);
			this.groupBox_PlayMode.Location = new System.Drawing.Point(2, 182);
			this.groupBox_PlayMode.Margin = new System.Windows.Forms.Padding(0);
			this.groupBox_PlayMode.Name = "groupBox_PlayMode";
			this.groupBox_PlayMode.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBox_PlayMode.Size = new System.Drawing.Size(407, 91);
			this.groupBox_PlayMode.TabIndex = 12;
			this.groupBox_PlayMode.TabStop = false;
			// 
			// programPlayCountRadioBtn
			// 
			this.programPlayCountRadioBtn.AutoSize = true;
			this.programPlayCountRadioBtn.Location = new System.Drawing.Point(10, 25);
			this.programPlayCountRadioBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.programPlayCountRadioBtn.Name = "programPlayCountRadioBtn";
			this.programPlayCountRadioBtn.Size = new System.Drawing.Size(87, 21);
			this.programPlayCountRadioBtn.TabIndex = 3;
			this.programPlayCountRadioBtn.TabStop = true;
			this.programPlayCountRadioBtn.Text = "Play Count";
			this.programPlayCountRadioBtn.UseVisualStyleBackColor = true;
			this.programPlayCountRadioBtn.CheckedChanged += new System.EventHandler(this.OnRadioBtnPlayCountCheckedChanged);
			// 
			// lab_program_times
			// 
			this.lab_program_times.AutoSize = true;
			this.lab_program_times.Location = new System.Drawing.Point(91, 59);
			this.lab_program_times.Name = "lab_program_times";
			this.lab_program_times.Size = new System.Drawing.Size(39, 17);
			this.lab_program_times.TabIndex = 1;
			this.lab_program_times.Text = "times";
			// 
			// lab_program_second
			// 
			this.lab_program_second.AutoSize = true;
			this.lab_program_second.Location = new System.Drawing.Point(290, 59);
			this.lab_program_second.Name = "lab_program_second";
			this.lab_program_second.Size = new System.Drawing.Size(50, 17);
			this.lab_program_second.TabIndex = 1;
			this.lab_program_second.Text = "second";
			// 
			// programPlayTimeRadioBtn
			// 
			this.programPlayTimeRadioBtn.AutoSize = true;
			this.programPlayTimeRadioBtn.Location = new System.Drawing.Point(210, 25);
			this.programPlayTimeRadioBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.programPlayTimeRadioBtn.Name = "programPlayTimeRadioBtn";
			this.programPlayTimeRadioBtn.Size = new System.Drawing.Size(81, 21);
			this.programPlayTimeRadioBtn.TabIndex = 3;
			this.programPlayTimeRadioBtn.TabStop = true;
			this.programPlayTimeRadioBtn.Text = "Play Time";
			this.programPlayTimeRadioBtn.UseVisualStyleBackColor = true;
			this.programPlayTimeRadioBtn.CheckedChanged += new System.EventHandler(this.OnRadioBtnPlayTimeCheckedChanged);
			// 
			// programPlayTimeNumUpDown
			// 
			this.programPlayTimeNumUpDown.Location = new System.Drawing.Point(232, 56);
			this.programPlayTimeNumUpDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.programPlayTimeNumUpDown.Maximum = new decimal(new int[] {
			999999,
			0,
			0,
			0});
			this.programPlayTimeNumUpDown.Minimum = new decimal(new int[] {
			5,
			0,
			0,
			0});
			this.programPlayTimeNumUpDown.Name = "programPlayTimeNumUpDown";
			this.programPlayTimeNumUpDown.Size = new System.Drawing.Size(52, 23);
			this.programPlayTimeNumUpDown.TabIndex = 4;
			this.programPlayTimeNumUpDown.Value = new decimal(new int[] {
			255,
			0,
			0,
			0});
			this.programPlayTimeNumUpDown.ValueChanged += new System.EventHandler(this.OnNumUpDownPlayTimeValueChanged);
			// 
			// programOderPlayNumUpDown
			// 
			this.programOderPlayNumUpDown.Location = new System.Drawing.Point(33, 56);
			this.programOderPlayNumUpDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.programOderPlayNumUpDown.Maximum = new decimal(new int[] {
			999999,
			0,
			0,
			0});
			this.programOderPlayNumUpDown.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.programOderPlayNumUpDown.Name = "programOderPlayNumUpDown";
			this.programOderPlayNumUpDown.Size = new System.Drawing.Size(52, 23);
			this.programOderPlayNumUpDown.TabIndex = 4;
			this.programOderPlayNumUpDown.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.programOderPlayNumUpDown.ValueChanged += new System.EventHandler(this.OnNumUpDownOderPlayValueChanged);
			// 
			// InsertProagrmListConfigForm
			// 
			this.AcceptButton = this.btn_Enter;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btn_Cancel;
			this.ClientSize = new System.Drawing.Size(412, 328);
			this.Controls.Add(this.groupBox_PlayMode);
			this.Controls.Add(this.btn_Cancel);
			this.Controls.Add(this.btn_Enter);
			this.Controls.Add(this.groupBox1);
			this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InsertProagrmListConfigForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Insert Program";
			this.Load += new System.EventHandler(this.OnLoad);
			this.groupBox1.ResumeLayout(false);
			this.groupBox_PlayMode.ResumeLayout(false);
			this.groupBox_PlayMode.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.programPlayTimeNumUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.programOderPlayNumUpDown)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
