namespace LedshowYQ.GlobalView
{
    partial class PasswordCommunicationForm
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

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            btn_OK = new System.Windows.Forms.Button();
            btn_Cancel = new System.Windows.Forms.Button();
            remeberCheckBox = new System.Windows.Forms.CheckBox();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            communicationPwdTextBox = new System.Windows.Forms.TextBox();
            label4 = new System.Windows.Forms.Label();
            commuPanel = new System.Windows.Forms.Panel();
            normalPanel = new System.Windows.Forms.Panel();
            txtbox_Password = new System.Windows.Forms.TextBox();
            normalLabel = new System.Windows.Forms.Label();
            commuPanel.SuspendLayout();
            normalPanel.SuspendLayout();
            SuspendLayout();
            // 
            // btn_OK
            // 
            btn_OK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btn_OK.Location = new System.Drawing.Point(282, 203);
            btn_OK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            btn_OK.Name = "btn_OK";
            btn_OK.Size = new System.Drawing.Size(73, 33);
            btn_OK.TabIndex = 2;
            btn_OK.Text = "OK";
            btn_OK.UseVisualStyleBackColor = true;
            btn_OK.Click += btn_OK_Click;
            // 
            // btn_Cancel
            // 
            btn_Cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btn_Cancel.Location = new System.Drawing.Point(361, 203);
            btn_Cancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            btn_Cancel.Name = "btn_Cancel";
            btn_Cancel.Size = new System.Drawing.Size(73, 33);
            btn_Cancel.TabIndex = 3;
            btn_Cancel.Text = "Cancel";
            btn_Cancel.UseVisualStyleBackColor = true;
            btn_Cancel.Click += btn_Cancel_Click;
            // 
            // remeberCheckBox
            // 
            remeberCheckBox.Location = new System.Drawing.Point(7, 115);
            remeberCheckBox.Name = "remeberCheckBox";
            remeberCheckBox.Size = new System.Drawing.Size(272, 59);
            remeberCheckBox.TabIndex = 1;
            remeberCheckBox.Text = "Remember the communication password";
            remeberCheckBox.UseVisualStyleBackColor = true;
            remeberCheckBox.CheckedChanged += OnRememberPwd;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.ForeColor = System.Drawing.Color.Red;
            label2.Location = new System.Drawing.Point(3, 11);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(16, 20);
            label2.TabIndex = 4;
            label2.Text = "*";
            // 
            // label3
            // 
            label3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            label3.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label3.ForeColor = System.Drawing.Color.Red;
            label3.Location = new System.Drawing.Point(17, 9);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(419, 61);
            label3.TabIndex = 2;
            label3.Text = @"The controller has turned on the encryption mode, and it can communicate only after the correct communication password is entered!";
            // 
            // communicationPwdTextBox
            // 
            communicationPwdTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            communicationPwdTextBox.Location = new System.Drawing.Point(8, 95);
            communicationPwdTextBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            communicationPwdTextBox.Name = "communicationPwdTextBox";
            communicationPwdTextBox.PasswordChar = '*';
            communicationPwdTextBox.Size = new System.Drawing.Size(422, 27);
            communicationPwdTextBox.TabIndex = 0;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(8, 71);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(198, 20);
            label4.TabIndex = 3;
            label4.Text = "Please Enter the Password";
            // 
            // commuPanel
            // 
            commuPanel.Controls.Add(communicationPwdTextBox);
            commuPanel.Controls.Add(label3);
            commuPanel.Controls.Add(remeberCheckBox);
            commuPanel.Controls.Add(label2);
            commuPanel.Controls.Add(label4);
            commuPanel.Location = new System.Drawing.Point(3, 3);
            commuPanel.Name = "commuPanel";
            commuPanel.Size = new System.Drawing.Size(439, 188);
            commuPanel.TabIndex = 0;
            // 
            // normalPanel
            // 
            normalPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            normalPanel.Controls.Add(txtbox_Password);
            normalPanel.Controls.Add(normalLabel);
            normalPanel.Location = new System.Drawing.Point(4, 3);
            normalPanel.Name = "normalPanel";
            normalPanel.Size = new System.Drawing.Size(439, 188);
            normalPanel.TabIndex = 4;
            // 
            // txtbox_Password
            // 
            txtbox_Password.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtbox_Password.Location = new System.Drawing.Point(9, 88);
            txtbox_Password.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            txtbox_Password.Name = "txtbox_Password";
            txtbox_Password.PasswordChar = '*';
            txtbox_Password.Size = new System.Drawing.Size(422, 27);
            txtbox_Password.TabIndex = 0;
            // 
            // normalLabel
            // 
            normalLabel.AutoSize = true;
            normalLabel.Location = new System.Drawing.Point(9, 64);
            normalLabel.Name = "normalLabel";
            normalLabel.Size = new System.Drawing.Size(198, 20);
            normalLabel.TabIndex = 1;
            normalLabel.Text = "Please Enter the Password";
            // 
            // PasswordCommunicationForm
            // 
            AcceptButton = btn_OK;
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(446, 249);
            Controls.Add(normalPanel);
            Controls.Add(commuPanel);
            Controls.Add(btn_Cancel);
            Controls.Add(btn_OK);
            Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PasswordCommunicationForm";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Password...";
            Load += OnLoad;
            commuPanel.ResumeLayout(false);
            commuPanel.PerformLayout();
            normalPanel.ResumeLayout(false);
            normalPanel.PerformLayout();
            ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.CheckBox remeberCheckBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox communicationPwdTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel commuPanel;
        private System.Windows.Forms.Panel normalPanel;
        private System.Windows.Forms.TextBox txtbox_Password;
        private System.Windows.Forms.Label normalLabel;
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();
    }
}
