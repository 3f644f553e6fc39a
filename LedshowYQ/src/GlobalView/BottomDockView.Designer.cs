namespace LedshowYQ.GlobalView
{
    partial class BottomDockView
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_resource = new System.Windows.Forms.Panel();
            this.tabControlScreenProgram = new System.Windows.Forms.TabControl();
            this.panel_resource.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_resource
            // 
            this.panel_resource.Controls.Add(this.tabControlScreenProgram);
            this.panel_resource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_resource.Location = new System.Drawing.Point(0, 0);
            this.panel_resource.Margin = new System.Windows.Forms.Padding(0);
            this.panel_resource.Name = "panel_resource";
            this.panel_resource.Size = new System.Drawing.Size(1037, 285);
            this.panel_resource.TabIndex = 31;
            // 
            // tabControlScreenProgram
            // 
            this.tabControlScreenProgram.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControlScreenProgram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlScreenProgram.ItemSize = new System.Drawing.Size(0, 1);
            this.tabControlScreenProgram.Location = new System.Drawing.Point(0, 0);
            this.tabControlScreenProgram.Margin = new System.Windows.Forms.Padding(1);
            this.tabControlScreenProgram.Name = "tabControlScreenProgram";
            this.tabControlScreenProgram.Padding = new System.Drawing.Point(0, 0);
            this.tabControlScreenProgram.SelectedIndex = 0;
            this.tabControlScreenProgram.Size = new System.Drawing.Size(1037, 285);
            this.tabControlScreenProgram.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControlScreenProgram.TabIndex = 0;
            // 
            // BottomDockView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel_resource);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "BottomDockView";
            this.Size = new System.Drawing.Size(1037, 285);
            this.panel_resource.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        internal System.Windows.Forms.Panel panel_resource;
        internal System.Windows.Forms.TabControl tabControlScreenProgram;
    }
}
