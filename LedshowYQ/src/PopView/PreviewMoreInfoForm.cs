using System.Drawing;
using System.Windows.Forms;

namespace LedshowYQ.PopView
{
    /// <summary>
    /// 预览详细信息窗口: a small window beside the panel with the double-clicked file's details
    /// (type, size, time, encoding) and its path. The panel keeps it and closes it before the next.
    /// </summary>
    public class PreviewMoreInfoForm : Form
    {
        private Label labelInfo;
        private Label labelPath;

        public PreviewMoreInfoForm()
        {
            labelInfo = new Label();
            labelPath = new Label();
            SuspendLayout();
            labelInfo.AutoSize = true;
            labelInfo.Location = new Point(8, 8);
            labelInfo.Name = "labelInfo";
            labelPath.AutoSize = true;
            labelPath.Location = new Point(8, 48);
            labelPath.Name = "labelPath";
            ClientSize = new Size(360, 76);
            Controls.Add(labelInfo);
            Controls.Add(labelPath);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PreviewMoreInfoForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            ResumeLayout(false);
            PerformLayout();
        }

        public void Config(string info, string filePath)
        {
            labelInfo.Text = info;
            labelPath.Text = filePath;
            Text = System.IO.Path.GetFileName(filePath);
        }
    }
}
