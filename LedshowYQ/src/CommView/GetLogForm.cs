/*
 * Fetches the controller's two logs into local files and, when the command reports success, shows
 * both in one read-only box.
 */
using System;
using System.IO;
using System.Windows.Forms;
using LedshowYQ.Model;

namespace LedshowYQ.CommView
{
    /// <summary>
    /// 获取控制卡日志: the controller hands its two logs into files under log\ beside the program
    /// (named after the screen's seq_id), which are then shown.
    /// </summary>
    public class GetLogForm : ScreenCommandForm
    {
        private TextBox logTextBox;

        public GetLogForm()
        {
            this.Text = GobalData.allcatalog.GetString("Log Info");
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.ClientSize = new System.Drawing.Size(640, 420);
            logTextBox = AddField(null, new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false });
            fieldsPanel.RowStyles[0] = new RowStyle(SizeType.Percent, 100F);
            AddCloseButton();
            AddButton("Check", OnGetLog);
        }

        private void OnGetLog(object sender, EventArgs e)
        {
            string folder = Path.Combine(GobalData.appPath, "log");
            // Creates log\ beside the program if it is missing; the call does nothing when the
            // folder already exists.
            Directory.CreateDirectory(folder);
            // A screen with seq_id 7 writes to log\7_1.txt and log\7_2.txt, so each fetch for the
            // same screen overwrites the previous files.
            string logFile = Path.Combine(folder, screen.Obj.seq_id + "_1.txt");
            string logFile1 = Path.Combine(folder, screen.Obj.seq_id + "_2.txt");
            var sendInfo = SendInfo(LedCommThreadType.GetCartLog);
            RunCommand(() => setupUtils.OnGetScreenLog(sendInfo, logFile, logFile1), result =>
            {
                if (result)
                {
                    // The files are read only on success: the first log, a newline, then the
                    // second, with the first file's path shown on the status line.
                    logTextBox.Text = File.ReadAllText(logFile) + Environment.NewLine + File.ReadAllText(logFile1);
                    statusLabel.Text = logFile;
                }
            });
        }
    }
}
