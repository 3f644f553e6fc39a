/*
 * A dialog that writes one barcode to a controller without blocking the window. Config must run
 * first, because it supplies the screen node and tree that the write and the redraw use. OK starts
 * a BackgroundWorker that calls OnSetBarcode. Status messages raised during the write are posted
 * to the status bar, and completion logs any error, redraws the tree and re-enables the buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GNU.Gettext.WinForms;
using log4net;
using LedshowYQ.BrireLix;
using LedshowYQ.Model;
using LedshowYQ.Utils;

namespace LedshowYQ.CommView
{
    /// <summary>
    /// 给控制器置条码：由 GroupSetupUtils.OnSetBarcode 在后台写入控制器，成功后屏的条码改为新条码，
    /// 并重绘屏参窗体的屏列表。
    /// </summary>
    public class BarcodeSetForm : Form
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(BarcodeSetForm));
        private ObjectPropertiesStore store = new ObjectPropertiesStore();
        private ScreenNode ybScreen = null;
        private TreeView screenTreeView = null;
        private bool isActiveTTS = false;
        private GroupSetupUtils groupSetupUtils = new GroupSetupUtils();
        private ScreenSendInfo screensendinfo = new ScreenSendInfo();
        private BackgroundWorker bgWorker = new BackgroundWorker();

        private Label barcodeLabel;
        private TextBox barcodeTextBox;
        private Button settingBtn;
        private Button closeBtn;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel toolStripStatusLabel;

        public BarcodeSetForm()
        {
            InitializeComponent();

            // Localizes under English first, then under the current language. The underscore
            // replace turns a name such as zh_CN into the culture name zh-CN, and an unknown name
            // makes CultureInfo throw.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);

            this.groupSetupUtils.CommShowNoticeMessage += this.OnCommShowNoticeMessage;
            this.bgWorker.DoWork += this.OnDoWork;
            this.bgWorker.RunWorkerCompleted += this.OnRunWorkerCompleted;
        }

        /// <summary>
        /// Pre-fills the box with the screen's current barcode. A successful write later updates
        /// this same node.
        /// </summary>
        public void Config(ref ScreenNode screen, TreeView treeView, bool isActiveTTS)
        {
            this.ybScreen = screen;
            this.screenTreeView = treeView;
            this.isActiveTTS = isActiveTTS;
            this.barcodeTextBox.Text = screen.Obj.barcode;
        }

        private void OnSetting(object sender, EventArgs e)
        {
            string barcode = this.barcodeTextBox.Text.Trim();
            // Empty or whitespace-only input is ignored, and so is a click while the worker runs,
            // since starting a busy BackgroundWorker throws.
            if (barcode == "" || this.bgWorker.IsBusy)
            {
                return;
            }
            this.screensendinfo.ScreenInfo = this.ybScreen;
            this.screensendinfo.ThreadType = LedCommThreadType.SetBarcode;
            // The buttons stay disabled until OnRunWorkerCompleted, even when the write fails, so
            // the dialog cannot be closed mid-write.
            this.OnResetButtonEnable(false);
            this.bgWorker.RunWorkerAsync(barcode);
        }

        private void OnDoWork(object sender, DoWorkEventArgs e)
        {
            // The worker thread does not carry the culture set in the constructor, so it is set
            // again here for messages produced during the write.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            string barcode = (string)e.Argument;
            // The node keeps its old barcode when the call returns false or throws; an exception
            // reaches OnRunWorkerCompleted as e.Error.
            if (this.groupSetupUtils.OnSetBarcode(this.screensendinfo, barcode, this.isActiveTTS))
            {
                this.ybScreen.Obj.barcode = barcode;
            }
        }

        private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                logger.ErrorFormat("OnSetBarcode >> ERROR>{0:s}", e.Error.Message);
            }
            if (this.screenTreeView != null)
            {
                this.screenTreeView.Refresh();
            }
            this.OnResetButtonEnable(true);
        }

        private void OnCommShowNoticeMessage(string csguid, string ip, string message, int processVal, object returnInfo)
        {
            // Notifications can arrive after the dialog has closed, and BeginInvoke needs a live
            // handle. BeginInvoke does not wait, so the worker is not blocked.
            if (this.IsDisposed || !this.IsHandleCreated)
            {
                return;
            }
            this.BeginInvoke(new MethodInvoker(() => this.toolStripStatusLabel.Text = message));
        }

        private void OnResetButtonEnable(bool enable)
        {
            this.settingBtn.Enabled = enable;
            this.closeBtn.Enabled = enable;
        }

        private void OnClose(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.barcodeLabel = new Label();
            this.barcodeTextBox = new TextBox();
            this.settingBtn = new Button();
            this.closeBtn = new Button();
            this.statusStrip = new StatusStrip();
            this.toolStripStatusLabel = new ToolStripStatusLabel();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            this.barcodeLabel.Location = new Point(10, 18);
            this.barcodeLabel.Name = "barcodeLabel";
            this.barcodeLabel.Size = new Size(90, 22);
            this.barcodeLabel.Text = "Barcode";
            this.barcodeLabel.TextAlign = ContentAlignment.MiddleRight;
            this.barcodeTextBox.Location = new Point(106, 16);
            this.barcodeTextBox.Name = "barcodeTextBox";
            this.barcodeTextBox.Size = new Size(250, 23);
            this.settingBtn.Location = new Point(180, 54);
            this.settingBtn.Name = "settingBtn";
            this.settingBtn.Size = new Size(85, 30);
            this.settingBtn.Text = "OK";
            this.settingBtn.Click += new EventHandler(this.OnSetting);
            this.closeBtn.Location = new Point(271, 54);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new Size(85, 30);
            this.closeBtn.Text = "Close";
            this.closeBtn.Click += new EventHandler(this.OnClose);
            this.statusStrip.Items.Add(this.toolStripStatusLabel);
            this.statusStrip.Name = "statusStrip";
            this.CancelButton = this.closeBtn;
            this.ClientSize = new Size(370, 120);
            this.Controls.Add(this.barcodeLabel);
            this.Controls.Add(this.barcodeTextBox);
            this.Controls.Add(this.settingBtn);
            this.Controls.Add(this.closeBtn);
            this.Controls.Add(this.statusStrip);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BarcodeSetForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.statusStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
