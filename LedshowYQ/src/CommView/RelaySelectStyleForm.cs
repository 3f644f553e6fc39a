/*
 * Dialog that lets the user pick an on-board or a VMF option for one screen and then opens
 * RelayManageForm for that screen with the choice. The constructor localizes the form, then
 * enables, disables or checks the two radio buttons according to the screen's device_type. The OK
 * click handler builds the management form, appends the parent and screen names to its title, and
 * passes 0 for on-board or 1 for VMF.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Text;
using System.Threading;
using System.Globalization;
using System.Runtime.InteropServices;
using LedshowYQ.PopView;
using LedshowYQ.BrireLix;
using LedshowYQ.Model;
using log4net.Config;


using Alrerel.Xml;
using GNU.Gettext;
using GNU.Gettext.WinForms;
using log4net;
namespace LedshowYQ.CommView
{
    public class RelaySelectStyleForm : System.Windows.Forms.Form
	{
        private static readonly ILog logger = LogManager.GetLogger(typeof(RelaySelectStyleForm));
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private RadioButton plateLoadRadioBtn;
		private RadioButton vmfRadioBtn;
		private Button okBtn;
		private Button cancelBtn;
		ObjectPropertiesStore store = new ObjectPropertiesStore();
        ScreenSendInfo screensendinfo = new ScreenSendInfo();
        LedshowYQ.Model.ScreenNode ybScreen;
		private IntPtr handle;

        public RelaySelectStyleForm(LedshowYQ.Model.ScreenNode screen)
		{
			InitializeComponent();
			// Localizes once under "en", then again under the current language with underscores
			// turned into hyphens, so "zh_CN" becomes the culture name "zh-CN"; Revert before each
			// Localize restores the texts recorded in store, so each pass starts from the designer
			// texts.
			System.Threading.Thread.CurrentThread.CurrentUICulture=new CultureInfo("en");
			Localizer.Revert(this, store);
			Localizer.Localize(this, GobalData.allcatalog, store);
			(Thread.CurrentThread.CurrentUICulture) = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-')); 
			Localizer.Revert(this, store);
			Localizer.Localize(this, GobalData.allcatalog, store);
			// Reading Handle forces the window handle to be created at this point.
			handle = this.Handle;

            ybScreen = screen;
            // For device_type 8536 or 8280, VMF is disabled and on-board is checked, which
            // overrides the designer default where VMF starts checked.
            if (ybScreen.Obj.device_type != 8536 &&
                ybScreen.Obj.device_type != 8280) {
                vmfRadioBtn.Enabled = true;
            }
            else {
                vmfRadioBtn.Enabled = false;
                plateLoadRadioBtn.Checked = true;
            }
            // For 10584, on-board is disabled and VMF stays checked from the designer, so OK then
            // passes 1.
            if (ybScreen.Obj.device_type == 10584)
            {
                plateLoadRadioBtn.Enabled = false;
            }
            else
            {
                plateLoadRadioBtn.Enabled = true;
            }
            vmfRadioBtn.Text = GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + "-VMF";
        }


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support -- do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.plateLoadRadioBtn = new System.Windows.Forms.RadioButton();
            this.vmfRadioBtn = new System.Windows.Forms.RadioButton();
            this.okBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // plateLoadRadioBtn
            // 
            this.plateLoadRadioBtn.AutoSize = true;
            this.plateLoadRadioBtn.Location = new System.Drawing.Point(14, 16);
            this.plateLoadRadioBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.plateLoadRadioBtn.Name = "plateLoadRadioBtn";
            this.plateLoadRadioBtn.Size = new System.Drawing.Size(102, 24);
            this.plateLoadRadioBtn.TabIndex = 0;
            this.plateLoadRadioBtn.TabStop = true;
            this.plateLoadRadioBtn.Text = "On board";
            this.plateLoadRadioBtn.UseVisualStyleBackColor = true;
            // 
            // vmfRadioBtn
            // 
            this.vmfRadioBtn.AutoSize = true;
            this.vmfRadioBtn.Checked = true;
            this.vmfRadioBtn.Location = new System.Drawing.Point(14, 49);
            this.vmfRadioBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.vmfRadioBtn.Name = "vmfRadioBtn";
            this.vmfRadioBtn.Size = new System.Drawing.Size(88, 24);
            this.vmfRadioBtn.TabIndex = 1;
            this.vmfRadioBtn.TabStop = true;
            this.vmfRadioBtn.Text = "BX-VMF";
            this.vmfRadioBtn.UseVisualStyleBackColor = true;
            // 
            // okBtn
            // 
            this.okBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okBtn.Location = new System.Drawing.Point(153, 69);
            this.okBtn.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(98, 30);
            this.okBtn.TabIndex = 15;
            this.okBtn.Text = "Enter";
            this.okBtn.UseVisualStyleBackColor = true;
            this.okBtn.Click += new System.EventHandler(this.OnOKOpenSetForm);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(257, 69);
            this.cancelBtn.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(98, 30);
            this.cancelBtn.TabIndex = 16;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // RelaySelectStyleForm
            // 
            this.AcceptButton = this.okBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(367, 113);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.vmfRadioBtn);
            this.Controls.Add(this.plateLoadRadioBtn);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RelaySelectStyleForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Electric Relay configuration";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Any exception while building or showing RelayManageForm is logged and swallowed; because
        /// okBtn has DialogResult OK, this dialog still closes after the handler returns when it
        /// was shown with ShowDialog.
        /// </summary>
        private void OnOKOpenSetForm(object sender, EventArgs e) {
            try {
                RelayManageForm relayMgFrm = new RelayManageForm();

                relayMgFrm.Owner = this;
                relayMgFrm.Text = relayMgFrm.Text + "   (" + ybScreen.Parent.Name + " / " + ybScreen.Obj.name + ")";
                relayMgFrm.Icon = this.Icon;
                // Passes 0 when on-board is checked and 1 otherwise, which means VMF.
                relayMgFrm.Config(ybScreen, plateLoadRadioBtn.Checked ? 0 : 1);
                if (relayMgFrm.ShowDialog() == DialogResult.OK) {
                    
                }
            }
            catch (Exception ex) {
                logger.ErrorFormat("OnOKOpenSetForm >> ERROR>{0:s}", ex.Message);
            }
        }
    }
}
