using System;
using System.Windows.Forms;
using LedshowYQ.Model;

namespace LedshowYQ.CommView
{
    /// <summary>
    /// 液位报警配置: sends the liquid alarm setting of the screen's liquid sensor (as typed) to the
    /// controller through GroupSetupUtils.OnSetLiquidThreshold.
    /// </summary>
    public class LiquidAlarm : ScreenCommandForm
    {
        private TextBox thresholdTextBox;

        public LiquidAlarm(ScreenNode sn)
        {
            this.Text = GobalData.allcatalog.GetString("Liquid alarm configuration");
            this.ClientSize = new System.Drawing.Size(460, 120);
            thresholdTextBox = AddField("Liquid", new TextBox());
            AddCloseButton();
            AddButton("Settings", OnSetThreshold);
            Config(sn);
        }

        private void OnSetThreshold(object sender, EventArgs e)
        {
            string threshold = thresholdTextBox.Text.Trim();
            var sendInfo = SendInfo(LedCommThreadType.SetLiquidThreshold);
            RunCommand(() => setupUtils.OnSetLiquidThreshold(sendInfo, threshold));
        }
    }
}
