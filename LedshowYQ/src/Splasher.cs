using System.Drawing;
using System.Windows.Forms;

namespace LedshowYQ
{
    /// <summary>
    /// 启动画面：SysProc.InitProc 加载目录、配置与节目期间显示，Status 显示当前步骤，加载完成后关闭
    /// </summary>
    public static class Splasher
    {
        private static Form splashForm;
        private static Label statusLabel;

        public static void Show()
        {
            if (splashForm != null)
            {
                return;
            }
            splashForm = new Form();
            splashForm.FormBorderStyle = FormBorderStyle.None;
            splashForm.StartPosition = FormStartPosition.CenterScreen;
            splashForm.ShowInTaskbar = false;
            splashForm.Size = new Size(480, 260);
            splashForm.BackColor = Color.White;
            Label titleLabel = new Label();
            titleLabel.Dock = DockStyle.Fill;
            titleLabel.TextAlign = ContentAlignment.MiddleCenter;
            titleLabel.Font = new Font(SystemFonts.DefaultFont.FontFamily, 20f, FontStyle.Bold);
            titleLabel.Text = Application.ProductName;
            statusLabel = new Label();
            statusLabel.Dock = DockStyle.Bottom;
            statusLabel.Height = 32;
            statusLabel.TextAlign = ContentAlignment.MiddleLeft;
            splashForm.Controls.Add(titleLabel);
            splashForm.Controls.Add(statusLabel);
            splashForm.Show();
            splashForm.Refresh();
        }

        /// <summary>
        /// 启动画面上显示的当前步骤
        /// </summary>
        public static string Status
        {
            set
            {
                if (statusLabel == null)
                {
                    return;
                }
                statusLabel.Text = value;
                splashForm.Refresh();
            }
        }

        public static void Close()
        {
            if (splashForm == null)
            {
                return;
            }
            splashForm.Close();
            splashForm.Dispose();
            splashForm = null;
            statusLabel = null;
        }
    }
}
