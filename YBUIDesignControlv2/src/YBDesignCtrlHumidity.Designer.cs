namespace YBUIDesignControl_v2
{
    partial class YBDesignCtrlHumidity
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label_humidity = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_humidity
            // 
            this.label_humidity.AutoSize = true;
            this.label_humidity.BackColor = System.Drawing.Color.Transparent;
            this.label_humidity.ForeColor = System.Drawing.Color.White;
            this.label_humidity.Location = new System.Drawing.Point(0, 0);
            this.label_humidity.Name = "label_humidity";
            this.label_humidity.Size = new System.Drawing.Size(0, 12);
            this.label_humidity.TabIndex = 0;
            // 
            // YBDesignCtrlHumidity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.label_humidity);
            this.Name = "YBDesignCtrlHumidity";
            this.Size = new System.Drawing.Size(100, 100);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_humidity;
        private int g_z_index = -1;
        private System.Windows.Forms.TreeNode g_humiditypanel_node;
        private string g_yb_csGuid;
    }
}
