namespace YBUIDesignControl_v2
{
    partial class YBDesignCtrlLuarPanel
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
            this.label_luarpanel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.label_luarpanel.AutoSize = true;
            this.label_luarpanel.BackColor = System.Drawing.Color.Transparent;
            this.label_luarpanel.ForeColor = System.Drawing.Color.White;
            this.label_luarpanel.Location = new System.Drawing.Point(0, 0);
            this.label_luarpanel.Name = "label_luarpanel";
            this.label_luarpanel.Size = new System.Drawing.Size(0, 12);
            this.label_luarpanel.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.label_luarpanel);
            this.Name = "YBDesignCtrlLuarPanel";
            this.Size = new System.Drawing.Size(100, 100);
            this.Load += new System.EventHandler(this.YBDesignCtrlLuarPanel_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_luarpanel;
    }
}
