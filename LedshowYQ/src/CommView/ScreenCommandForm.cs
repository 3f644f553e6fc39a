using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using LedshowYQ.BrireLix;
using LedshowYQ.Model;
using LedshowYQ.Utils;

namespace LedshowYQ.CommView
{
    /// <summary>
    /// 控制卡命令窗口的公共部分: the small dialogs that send one command to the screen chosen in the
    /// main tree share it. The fields go into a two-column table, the buttons into a row at the
    /// bottom, and the messages GroupSetupUtils reports while a command runs into the status line.
    /// A command runs on a worker thread with the window disabled, one at a time.
    /// </summary>
    public class ScreenCommandForm : Form
    {
        protected static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(ScreenCommandForm));

        protected ScreenNode screen;
        protected GroupSetupUtils setupUtils;
        protected TableLayoutPanel fieldsPanel;
        protected FlowLayoutPanel buttonsPanel;
        protected ToolStripStatusLabel statusLabel;
        private bool busy;

        public ScreenCommandForm()
        {
            SetDialogStyle(this, 460, 260);

            fieldsPanel = new TableLayoutPanel();
            fieldsPanel.Dock = DockStyle.Fill;
            fieldsPanel.Padding = new Padding(8);
            fieldsPanel.ColumnCount = 2;
            fieldsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            fieldsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            fieldsPanel.AutoScroll = true;

            buttonsPanel = new FlowLayoutPanel();
            buttonsPanel.Dock = DockStyle.Bottom;
            buttonsPanel.FlowDirection = FlowDirection.RightToLeft;
            buttonsPanel.AutoSize = true;
            buttonsPanel.Padding = new Padding(4);

            StatusStrip statusStrip = new StatusStrip();
            statusLabel = new ToolStripStatusLabel();
            statusLabel.Spring = true;
            statusLabel.TextAlign = ContentAlignment.MiddleLeft;
            statusStrip.Items.Add(statusLabel);

            this.Controls.Add(fieldsPanel);
            this.Controls.Add(buttonsPanel);
            this.Controls.Add(statusStrip);

            setupUtils = new GroupSetupUtils();
            setupUtils.CommShowNoticeMessage += new GroupSetupUtils.CommShowNoticeMessageHandler(OnCommShowNoticeMessage);
        }

        /// <summary>
        /// The look of the program's small dialogs: fixed border, centred on the owner, no task
        /// bar button.
        /// </summary>
        internal static void SetDialogStyle(Form form, int width, int height)
        {
            form.StartPosition = FormStartPosition.CenterParent;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowInTaskbar = false;
            form.ClientSize = new Size(width, height);
        }

        /// <summary>
        /// The OK / Cancel row at the bottom of a pick dialog (with extra controls on its left);
        /// Cancel closes with DialogResult.Cancel, OK runs ok.
        /// </summary>
        internal static void AddOkCancel(Form form, EventHandler ok, params Control[] extra)
        {
            Button okButton = new Button { Text = GobalData.allcatalog.GetString("OK"), AutoSize = true };
            okButton.Click += ok;
            Button cancelButton = new Button { Text = GobalData.allcatalog.GetString("Cancel"), AutoSize = true, DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { cancelButton, okButton });
            buttons.Controls.AddRange(extra);
            form.Controls.Add(buttons);
            form.AcceptButton = okButton;
            form.CancelButton = cancelButton;
        }

        /// <summary>
        /// 设置当前屏
        /// </summary>
        public virtual void Config(ScreenNode sn)
        {
            this.screen = sn;
        }

        /// <summary>
        /// Adds one row to the field table: the label text (looked up in the catalogue) and the
        /// control that edits or shows the value. A null text lets the control span both columns.
        /// </summary>
        protected T AddField<T>(string text, T control) where T : Control
        {
            int row = fieldsPanel.RowCount++;
            fieldsPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            control.Dock = DockStyle.Fill;
            if (text == null)
            {
                fieldsPanel.Controls.Add(control, 0, row);
                fieldsPanel.SetColumnSpan(control, 2);
            }
            else
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Anchor = AnchorStyles.Left;
                label.Text = GobalData.allcatalog.GetString(text);
                fieldsPanel.Controls.Add(label, 0, row);
                fieldsPanel.Controls.Add(control, 1, row);
            }
            return control;
        }

        protected Button AddButton(string text, EventHandler click)
        {
            Button button = new Button();
            button.AutoSize = true;
            button.MinimumSize = new Size(80, 28);
            button.Text = GobalData.allcatalog.GetString(text);
            button.Click += click;
            buttonsPanel.Controls.Add(button);
            return button;
        }

        protected void AddCloseButton()
        {
            this.CancelButton = AddButton("Close", delegate { this.Close(); });
        }

        /// <summary>
        /// What a command of the current screen is handed: the screen and the command type.
        /// </summary>
        protected ScreenSendInfo SendInfo(LedCommThreadType threadType)
        {
            ScreenSendInfo sendInfo = new ScreenSendInfo();
            sendInfo.ScreenInfo = screen;
            sendInfo.ThreadType = threadType;
            sendInfo.Hwnd = this.Handle;
            return sendInfo;
        }

        /// <summary>
        /// Runs the command on a worker thread (with the user's language, as the messages are
        /// looked up there) while the window is disabled; done gets the result on the UI thread.
        /// A second command is not started while one runs.
        /// </summary>
        protected void RunCommand(Func<bool> command, Action<bool> done = null)
        {
            if (busy)
            {
                return;
            }
            busy = true;
            this.Enabled = false;
            statusLabel.Text = GobalData.allcatalog.GetString("Please Wait......");
            Thread worker = new Thread(() =>
            {
                bool result = false;
                try
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                }
                catch (Exception)
                {
                }
                try
                {
                    result = command();
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("RunCommand >> ERROR>{0:s}", ex.Message);
                }
                try
                {
                    this.BeginInvoke((MethodInvoker)delegate
                    {
                        busy = false;
                        this.Enabled = true;
                        if (done != null)
                        {
                            done(result);
                        }
                    });
                }
                catch (InvalidOperationException)
                {
                    // the window was closed meanwhile
                }
            });
            worker.IsBackground = true;
            worker.Start();
        }

        protected bool IsBusy
        {
            get { return busy; }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // A running command reports into this window, so it stays open until the command ends.
            if (busy && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                return;
            }
            base.OnFormClosing(e);
        }

        private void OnCommShowNoticeMessage(string csguid, string ip, string message, int processVal, object returnInfo)
        {
            if (this.IsDisposed || !this.IsHandleCreated)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new GroupSetupUtils.CommShowNoticeMessageHandler(OnCommShowNoticeMessage), csguid, ip, message, processVal, returnInfo);
                return;
            }
            if (!string.IsNullOrEmpty(message))
            {
                statusLabel.Text = message.Trim();
            }
            OnNotice(processVal, returnInfo);
        }

        /// <summary>
        /// The value a query hands back with its last message (MAC address, file list, status …),
        /// on the UI thread.
        /// </summary>
        protected virtual void OnNotice(int processVal, object returnInfo)
        {
        }

        /// <summary>
        /// The screen of the project with the given seq_id, else one made from what the controller
        /// reported in the search (broadCasts), else null.
        /// </summary>
        internal static ScreenNode FindScreen(string seqId, ConcurrentDictionary<string, object> broadCasts)
        {
            if (string.IsNullOrEmpty(seqId))
            {
                return null;
            }
            if (GobalData.ScreenNodes != null && GobalData.ScreenNodes.Count > 0)
            {
                foreach (AbstractTreeNode group in GobalData.ScreenNodes[0].Children)
                {
                    foreach (AbstractTreeNode node in group.Children)
                    {
                        if (node is ScreenNode && seqId.Equals(((ScreenNode)node).Obj.seq_id, StringComparison.CurrentCultureIgnoreCase))
                        {
                            return (ScreenNode)node;
                        }
                    }
                }
            }
            object bc;
            if (broadCasts != null && broadCasts.TryGetValue(seqId, out bc))
            {
                ScreenNode found = UtiltsHelper.CmdScreenNode(bc);
                found.Obj.potocol_version = bc is BroadCast2 ? 2 : 1;
                return found;
            }
            return null;
        }
    }
}
