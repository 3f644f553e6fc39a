/*
 * Queries and updates the sensor main board's firmware. Check sends a query, and whenever a notice
 * carries a SensorMainBoardInfo, OnNotice lists its fields one per line. Open picks a local file,
 * and Update sends that file after confirmation.
 */
using System;
using System.IO;
using System.Windows.Forms;
using LedshowYQ.Model;

namespace LedshowYQ.CommView
{
    /// <summary>
    /// 传感器控制卡维护: reads what the sensor main board reports about its firmware and writes a
    /// new firmware file to it.
    /// </summary>
    public class SensorUpdateForm : ScreenCommandForm
    {
        private TextBox infoTextBox;
        private TextBox fileTextBox;

        public SensorUpdateForm(ScreenNode screen)
        {
            this.Text = GobalData.allcatalog.GetString("Sensor Maintenance");
            this.ClientSize = new System.Drawing.Size(520, 320);
            infoTextBox = AddField(null, new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical });
            // Stretches the first row, the info box, over the spare height.
            fieldsPanel.RowStyles[0] = new RowStyle(SizeType.Percent, 100F);
            fileTextBox = AddField("Firmware Name", new TextBox { ReadOnly = true });
            AddCloseButton();
            AddButton("Update", OnUpdate);
            AddButton("Open", OnOpenFile);
            AddButton("Check the firmware", OnCheck);
            Config(screen);
        }

        private void OnCheck(object sender, EventArgs e)
        {
            var sendInfo = SendInfo(LedCommThreadType.QuerySensorFirmwareInfo);
            RunCommand(() => setupUtils.OnQuerySensorFirmwareInfo(sendInfo));
        }

        protected override void OnNotice(int processVal, object returnInfo)
        {
            // The progress value is not checked, so any notice that carries the board info
            // refreshes the box, at whatever percentage.
            if (returnInfo is SensorMainBoardInfo)
            {
                SensorMainBoardInfo info = (SensorMainBoardInfo)returnInfo;
                // Only the App version caption goes through the translation catalog; the other
                // labels are fixed English.
                infoTextBox.Text = string.Join(Environment.NewLine, new string[]
                {
                    "Status: " + info.Status, "DevId: " + info.DevId, "DevType: " + info.DevType,
                    "BootVersion: " + info.BootVersion, "AppName: " + info.AppName,
                    GobalData.allcatalog.GetString("App version") + ": " + info.AppVersion,
                    "AppCreateTime: " + info.AppCreateTime, "UniqueID: " + info.UniqueID
                });
            }
        }

        private void OnOpenFile(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    fileTextBox.Text = dialog.FileName;
                }
            }
        }

        private void OnUpdate(object sender, EventArgs e)
        {
            string firmwareFile = fileTextBox.Text;
            // A missing or empty path opens the file dialog first; if the user cancels or the
            // chosen file still does not exist, nothing is sent and no confirmation is asked.
            if (!File.Exists(firmwareFile))
            {
                OnOpenFile(sender, e);
                firmwareFile = fileTextBox.Text;
                if (!File.Exists(firmwareFile))
                {
                    return;
                }
            }
            // The confirmation comes after the file is known, so cancelling here leaves the chosen
            // path in the box for a later try.
            if (MessageBox.Show(GobalData.allcatalog.GetString("Are your sure to update the sensor firmware?"), GobalData.allcatalog.GetString("Prompt"),
                MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
            {
                return;
            }
            var sendInfo = SendInfo(LedCommThreadType.UpdateSensorFirmwareInfo);
            RunCommand(() => setupUtils.OnUpdateSensorMainBoardApp(sendInfo, firmwareFile));
        }
    }
}
