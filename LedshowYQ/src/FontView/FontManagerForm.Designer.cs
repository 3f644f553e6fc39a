using System.Resources;
using LedshowYQ.Utils;

namespace LedshowYQ.FontView
{
	partial class FontManagerForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBtn = new System.Windows.Forms.Button();
			this.uninstallBtn = new System.Windows.Forms.Button();
			this.alreadyFontCheckedListBox = new System.Windows.Forms.CheckedListBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.selectCheckBox = new System.Windows.Forms.CheckBox();
			this.installBtn = new System.Windows.Forms.Button();
			this.addFontCheckedListBox = new System.Windows.Forms.CheckedListBox();
			this.cancelBtn = new System.Windows.Forms.Button();
			this.enterBtn = new System.Windows.Forms.Button();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			            | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox1.Controls.Add(this.checkBtn);
			this.groupBox1.Controls.Add(this.uninstallBtn);
			this.groupBox1.Controls.Add(this.alreadyFontCheckedListBox);
			this.groupBox1.Location = new System.Drawing.Point(12, 13);
			this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBox1.Size = new System.Drawing.Size(364, 440);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Already installed";
			// 
			// checkBtn
			// 
			this.checkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBtn.Location = new System.Drawing.Point(97, 377);
			this.checkBtn.Margin = new System.Windows.Forms.Padding(4, 7, 4, 7);
			this.checkBtn.Name = "checkBtn";
			this.checkBtn.Size = new System.Drawing.Size(126, 52);
			this.checkBtn.TabIndex = 22;
			this.checkBtn.Text = "Check";
			this.checkBtn.UseVisualStyleBackColor = true;
			this.checkBtn.Click += new System.EventHandler(this.OnCheck);
			// 
			// uninstallBtn
			// 
			this.uninstallBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.uninstallBtn.Location = new System.Drawing.Point(231, 377);
			this.uninstallBtn.Margin = new System.Windows.Forms.Padding(4, 7, 4, 7);
			this.uninstallBtn.Name = "uninstallBtn";
			this.uninstallBtn.Size = new System.Drawing.Size(126, 52);
			this.uninstallBtn.TabIndex = 21;
			this.uninstallBtn.Text = "delete the selected fonts";
			this.uninstallBtn.UseVisualStyleBackColor = true;
			this.uninstallBtn.Click += new System.EventHandler(this.OnUninstall);
			// 
			// alreadyFontCheckedListBox
			// 
			this.alreadyFontCheckedListBox.FormattingEnabled = true;
			this.alreadyFontCheckedListBox.HorizontalScrollbar = true;
            this.alreadyFontCheckedListBox.Location = new System.Drawing.Point(6, 28);
            this.alreadyFontCheckedListBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.alreadyFontCheckedListBox.Name = "alreadyFontCheckedListBox";
			this.alreadyFontCheckedListBox.Size = new System.Drawing.Size(352, 346);
			this.alreadyFontCheckedListBox.TabIndex = 19;
			this.alreadyFontCheckedListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.OnAlreadyFontItemCheck);
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			            | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox2.Controls.Add(this.selectCheckBox);
			this.groupBox2.Controls.Add(this.installBtn);
			this.groupBox2.Controls.Add(this.addFontCheckedListBox);
			this.groupBox2.Location = new System.Drawing.Point(382, 13);
			this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBox2.Size = new System.Drawing.Size(402, 440);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "To be installed";
			// 
			// selectCheckBox
			// 
			this.selectCheckBox.AutoSize = true;
			this.selectCheckBox.Location = new System.Drawing.Point(7, 394);
			this.selectCheckBox.Name = "selectCheckBox";
			this.selectCheckBox.Size = new System.Drawing.Size(79, 21);
			this.selectCheckBox.TabIndex = 24;
			this.selectCheckBox.Text = "Select All";
			this.selectCheckBox.UseVisualStyleBackColor = true;
			this.selectCheckBox.CheckedChanged += new System.EventHandler(this.OnAddFontCheckChange);
			// 
			// installBtn
			// 
			this.installBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.installBtn.Location = new System.Drawing.Point(266, 377);
			this.installBtn.Margin = new System.Windows.Forms.Padding(4, 7, 4, 7);
			this.installBtn.Name = "installBtn";
			this.installBtn.Size = new System.Drawing.Size(126, 52);
			this.installBtn.TabIndex = 20;
			this.installBtn.Text = "install the selected fonts";
			this.installBtn.UseVisualStyleBackColor = true;
			this.installBtn.Click += new System.EventHandler(this.OnInstall);
			// 
			// addFontCheckedListBox
			// 
			this.addFontCheckedListBox.FormattingEnabled = true;
			this.addFontCheckedListBox.HorizontalScrollbar = true;
			this.addFontCheckedListBox.Location = new System.Drawing.Point(7, 27);
			this.addFontCheckedListBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.addFontCheckedListBox.Name = "addFontCheckedListBox";
			this.addFontCheckedListBox.Size = new System.Drawing.Size(389, 346);
			this.addFontCheckedListBox.TabIndex = 19;
			// 
			// cancelBtn
			// 
			this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelBtn.Location = new System.Drawing.Point(648, 464);
			this.cancelBtn.Margin = new System.Windows.Forms.Padding(4, 7, 4, 7);
			this.cancelBtn.Name = "cancelBtn";
			this.cancelBtn.Size = new System.Drawing.Size(126, 34);
			this.cancelBtn.TabIndex = 5;
			this.cancelBtn.Text = "Close";
			this.cancelBtn.UseVisualStyleBackColor = true;
			// 
			// enterBtn
			// 
			this.enterBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.enterBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.enterBtn.Location = new System.Drawing.Point(514, 464);
			this.enterBtn.Margin = new System.Windows.Forms.Padding(4, 7, 4, 7);
			this.enterBtn.Name = "enterBtn";
			this.enterBtn.Size = new System.Drawing.Size(126, 34);
			this.enterBtn.TabIndex = 4;
			this.enterBtn.Text = "Enter";
			this.enterBtn.UseVisualStyleBackColor = true;
			// 
			// statusStrip
			// 
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripStatusLabel,
			this.toolStripProgressBar});
			this.statusStrip.Location = new System.Drawing.Point(0, 505);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Padding = new System.Windows.Forms.Padding(1, 0, 21, 0);
			this.statusStrip.Size = new System.Drawing.Size(787, 35);
			this.statusStrip.TabIndex = 28;
			this.statusStrip.Text = "statusStrip2";
			// 
			// toolStripStatusLabel
			// 
			this.toolStripStatusLabel.AutoSize = false;
			this.toolStripStatusLabel.Name = "toolStripStatusLabel";
			this.toolStripStatusLabel.Size = new System.Drawing.Size(500, 30);
			this.toolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// toolStripProgressBar
			// 
			this.toolStripProgressBar.Name = "toolStripProgressBar";
			this.toolStripProgressBar.Size = new System.Drawing.Size(180, 29);
			// 
			// FontManagerForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(787, 540);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.cancelBtn);
			this.Controls.Add(this.enterBtn);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FontManagerForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FontManagerForm";
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button cancelBtn;
		private System.Windows.Forms.Button enterBtn;
		private System.Windows.Forms.Button uninstallBtn;
		private System.Windows.Forms.CheckedListBox alreadyFontCheckedListBox;
		private System.Windows.Forms.Button installBtn;
		private System.Windows.Forms.CheckedListBox addFontCheckedListBox;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
		private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar;
		private System.Windows.Forms.CheckBox selectCheckBox;
		private System.Windows.Forms.Button checkBtn;
	}
}
