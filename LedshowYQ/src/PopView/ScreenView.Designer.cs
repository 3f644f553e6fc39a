namespace LedshowYQ.PopView
{
    partial class ScreenView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label_Screen_Title = new System.Windows.Forms.Label();
            this.lab_screen_network_communication = new System.Windows.Forms.Label();
            this.lab_screen_storage_space = new System.Windows.Forms.Label();
            this.lab_screen_ControllerType = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.autoTimingLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_Screen_Title
            // 
            this.label_Screen_Title.AutoSize = true;
            this.label_Screen_Title.Font = new System.Drawing.Font("Microsoft YaHei UI", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Screen_Title.ForeColor = System.Drawing.Color.Black;
            this.label_Screen_Title.Location = new System.Drawing.Point(3, 0);
            this.label_Screen_Title.Name = "label_Screen_Title";
            this.label_Screen_Title.Size = new System.Drawing.Size(55, 19);
            this.label_Screen_Title.TabIndex = 0;
            this.label_Screen_Title.Text = "Screen";
            // 
            // lab_screen_network_communication
            // 
            this.lab_screen_network_communication.AutoSize = true;
            this.lab_screen_network_communication.Location = new System.Drawing.Point(20, 87);
            this.lab_screen_network_communication.Name = "lab_screen_network_communication";
            this.lab_screen_network_communication.Size = new System.Drawing.Size(143, 16);
            this.lab_screen_network_communication.TabIndex = 6;
            this.lab_screen_network_communication.Text = "Network Communication:";
            // 
            // lab_screen_storage_space
            // 
            this.lab_screen_storage_space.AutoSize = true;
            this.lab_screen_storage_space.Location = new System.Drawing.Point(3, 62);
            this.lab_screen_storage_space.Name = "lab_screen_storage_space";
            this.lab_screen_storage_space.Size = new System.Drawing.Size(85, 16);
            this.lab_screen_storage_space.TabIndex = 7;
            this.lab_screen_storage_space.Text = "Storage Space:";
            this.lab_screen_storage_space.Visible = false;
            // 
            // lab_screen_ControllerType
            // 
            this.lab_screen_ControllerType.AutoSize = true;
            this.lab_screen_ControllerType.Location = new System.Drawing.Point(3, 24);
            this.lab_screen_ControllerType.Name = "lab_screen_ControllerType";
            this.lab_screen_ControllerType.Size = new System.Drawing.Size(91, 16);
            this.lab_screen_ControllerType.TabIndex = 4;
            this.lab_screen_ControllerType.Text = "Controller Type:";
            this.lab_screen_ControllerType.Visible = false;
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(3, 43);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(832, 92);
            this.textBox1.TabIndex = 2;
            // 
            // autoTimingLabel
            // 
            this.autoTimingLabel.AutoSize = true;
            this.autoTimingLabel.Location = new System.Drawing.Point(3, 136);
            this.autoTimingLabel.Name = "autoTimingLabel";
            this.autoTimingLabel.Size = new System.Drawing.Size(100, 16);
            this.autoTimingLabel.TabIndex = 3;
            this.autoTimingLabel.Text = "Automatic timing";
            this.autoTimingLabel.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(122, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Screen Specifications:";
            // 
            // ScreenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.autoTimingLabel);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label_Screen_Title);
            this.Controls.Add(this.lab_screen_network_communication);
            this.Controls.Add(this.lab_screen_storage_space);
            this.Controls.Add(this.lab_screen_ControllerType);
            this.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ScreenView";
            this.Size = new System.Drawing.Size(838, 165);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label_Screen_Title;
        private System.Windows.Forms.Label lab_screen_network_communication;
        private System.Windows.Forms.Label lab_screen_storage_space;
        private System.Windows.Forms.Label lab_screen_ControllerType;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label autoTimingLabel;
        private System.Windows.Forms.Label label1;
    }
}
