using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace LedshowYQ.CommView
{
    partial class ServerModeConfigForm
    {
        private IContainer components = null;
        private Button startServerBtn;
        private Button stopServerBtn;
        private Button closeBtn;
        private NumericUpDown cardPortNumericUpDown;
        private Label label1;
        private CheckBox localServerCheckBox;
        private CheckBox tlsCheckBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ServerModeConfigForm));
            this.startServerBtn = new Button();
            this.stopServerBtn = new Button();
            this.closeBtn = new Button();
            this.cardPortNumericUpDown = new NumericUpDown();
            this.label1 = new Label();
            this.localServerCheckBox = new CheckBox();
            this.tlsCheckBox = new CheckBox();
            ((ISupportInitialize)(this.cardPortNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // startServerBtn
            // 
            this.startServerBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.startServerBtn.Location = new Point(9, 88);
            this.startServerBtn.Margin = new Padding(3, 4, 3, 4);
            this.startServerBtn.Name = "startServerBtn";
            this.startServerBtn.Size = new Size(117, 33);
            this.startServerBtn.TabIndex = 5;
            this.startServerBtn.Text = "Start server";
            this.startServerBtn.UseVisualStyleBackColor = true;
            this.startServerBtn.Click += new EventHandler(this.OnStartServer);
            // 
            // stopServerBtn
            // 
            this.stopServerBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.stopServerBtn.Location = new Point(132, 88);
            this.stopServerBtn.Margin = new Padding(3, 4, 3, 4);
            this.stopServerBtn.Name = "stopServerBtn";
            this.stopServerBtn.Size = new Size(117, 33);
            this.stopServerBtn.TabIndex = 6;
            this.stopServerBtn.Text = "Stop server";
            this.stopServerBtn.UseVisualStyleBackColor = true;
            this.stopServerBtn.Click += new EventHandler(this.OnStopServer);
            // 
            // closeBtn
            // 
            this.closeBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.closeBtn.Location = new Point(255, 88);
            this.closeBtn.Margin = new Padding(3, 4, 3, 4);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new Size(117, 33);
            this.closeBtn.TabIndex = 7;
            this.closeBtn.Text = "Close";
            this.closeBtn.UseVisualStyleBackColor = true;
            this.closeBtn.Click += new EventHandler(this.OnClose);
            // 
            // cardPortNumericUpDown
            // 
            this.cardPortNumericUpDown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cardPortNumericUpDown.Location = new Point(12, 25);
            this.cardPortNumericUpDown.Margin = new Padding(3, 4, 3, 4);
            this.cardPortNumericUpDown.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.cardPortNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.cardPortNumericUpDown.Name = "cardPortNumericUpDown";
            this.cardPortNumericUpDown.Size = new Size(145, 23);
            this.cardPortNumericUpDown.TabIndex = 1;
            this.cardPortNumericUpDown.Value = new decimal(new int[] { 8001, 0, 0, 0 });
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 4);
            this.label1.Name = "label1";
            this.label1.Size = new Size(73, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Server Port";
            // 
            // localServerCheckBox
            // 
            this.localServerCheckBox.AutoSize = true;
            this.localServerCheckBox.Checked = true;
            this.localServerCheckBox.CheckState = CheckState.Checked;
            this.localServerCheckBox.Location = new Point(12, 59);
            this.localServerCheckBox.Name = "localServerCheckBox";
            this.localServerCheckBox.Size = new Size(151, 21);
            this.localServerCheckBox.TabIndex = 4;
            this.localServerCheckBox.Text = "Server is the machine";
            this.localServerCheckBox.UseVisualStyleBackColor = true;
            // 
            // tlsCheckBox
            // 
            this.tlsCheckBox.AutoSize = true;
            this.tlsCheckBox.Location = new Point(163, 27);
            this.tlsCheckBox.Name = "tlsCheckBox";
            this.tlsCheckBox.Size = new Size(182, 21);
            this.tlsCheckBox.TabIndex = 45;
            this.tlsCheckBox.Text = "Communication encryption";
            this.tlsCheckBox.UseVisualStyleBackColor = true;
            this.tlsCheckBox.Visible = false;
            // 
            // ServerModeConfigForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(384, 134);
            this.Controls.Add(this.tlsCheckBox);
            this.Controls.Add(this.localServerCheckBox);
            this.Controls.Add(this.cardPortNumericUpDown);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.closeBtn);
            this.Controls.Add(this.stopServerBtn);
            this.Controls.Add(this.startServerBtn);
            this.Font = new Font("Microsoft YaHei", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ServerModeConfigForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Server configuration";
            this.FormClosing += new FormClosingEventHandler(this.OnNetServerConfigFormClosing);
            this.Load += new EventHandler(this.OnLoad);
            ((ISupportInitialize)(this.cardPortNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
