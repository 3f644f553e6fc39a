using System.ComponentModel;
using System.Windows.Forms;
using GNU.Gettext.WinForms;
using Alrerel.Utils.Helper;
using LedshowYQ.Model;

namespace LedshowYQ.GlobalView
{
    partial class ScreenListForm
    {
       

        /// <summary>
        ///  清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScreenListForm));
            this.cancelBtn = new System.Windows.Forms.Button();
            this.sureBtn = new System.Windows.Forms.Button();
            this.treeview_ScreenList = new System.Windows.Forms.TreeView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(151, 443);
            this.cancelBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(112, 39);
            this.cancelBtn.TabIndex = 10;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // sureBtn
            // 
            this.sureBtn.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.sureBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sureBtn.Location = new System.Drawing.Point(31, 443);
            this.sureBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.sureBtn.Name = "sureBtn";
            this.sureBtn.Size = new System.Drawing.Size(112, 39);
            this.sureBtn.TabIndex = 9;
            this.sureBtn.Text = "Enter";
            this.sureBtn.UseVisualStyleBackColor = true;
            this.sureBtn.Click += new System.EventHandler(this.OnEnter);
            // 
            // treeview_ScreenList
            // 
            this.treeview_ScreenList.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.treeview_ScreenList.HideSelection = false;
            this.treeview_ScreenList.ImageIndex = 0;
            this.treeview_ScreenList.ImageList = this.imageList;
            this.treeview_ScreenList.Location = new System.Drawing.Point(5, 4);
            this.treeview_ScreenList.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.treeview_ScreenList.Name = "treeview_ScreenList";
            this.treeview_ScreenList.SelectedImageIndex = 0;
            this.treeview_ScreenList.Size = new System.Drawing.Size(267, 427);
            this.treeview_ScreenList.TabIndex = 4;
            this.treeview_ScreenList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnAfterSelect);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList.Images.SetKeyName(0, "Group.bmp");
            this.imageList.Images.SetKeyName(1, "Screen.bmp");
            this.imageList.Images.SetKeyName(2, "Delete.bmp");
            this.imageList.Images.SetKeyName(3, "1.bmp");
            this.imageList.Images.SetKeyName(4, "2.bmp");
            this.imageList.Images.SetKeyName(5, "L_B_N.bmp");
            this.imageList.Images.SetKeyName(6, "L_B_Z.bmp");
            this.imageList.Images.SetKeyName(7, "L_T_N.bmp");
            this.imageList.Images.SetKeyName(8, "L_T_Z.bmp");
            this.imageList.Images.SetKeyName(9, "R_B_N.bmp");
            this.imageList.Images.SetKeyName(10, "R_B_Z.bmp");
            this.imageList.Images.SetKeyName(11, "R_T_N.bmp");
            this.imageList.Images.SetKeyName(12, "R_T_Z.bmp");
            this.imageList.Images.SetKeyName(13, "H_1.bmp");
            this.imageList.Images.SetKeyName(14, "H_2.bmp");
            this.imageList.Images.SetKeyName(15, "W_1.bmp");
            this.imageList.Images.SetKeyName(16, "W_2.bmp");
            this.imageList.Images.SetKeyName(17, "Desktop_24px_1187213_easyicon.net.ico");
            this.imageList.Images.SetKeyName(18, "向导服务.png");
            this.imageList.Images.SetKeyName(19, "bangding.png");
         this.imageList.Images.SetKeyName(20, "add.png");

            // 
            // ScreenListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(276, 502);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.sureBtn);
            this.Controls.Add(this.treeview_ScreenList);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScreenListForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Screens";
            this.ResumeLayout(false);

        }

        #endregion

        private IContainer components = null;
        private Button cancelBtn;
        private Button sureBtn;
        private TreeView treeview_ScreenList;
        private ImageList imageList;
        private ObjectPropertiesStore store = new ObjectPropertiesStore();
    }
}
