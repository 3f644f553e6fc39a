/*
 * Sends the ScreenDebug command with 0 to close or 1 to open the screen test display for the
 * screen passed to the constructor.
 */
using System;
using LedshowYQ.Model;

namespace LedshowYQ.CommView
{
    /// <summary>
    /// 屏幕调试: turns the controller's screen test display on (1) or off (0).
    /// </summary>
    public class ScreenDebugForm : ScreenCommandForm
    {
        public ScreenDebugForm(ScreenNode screen)
        {
            this.Text = GobalData.allcatalog.GetString("Set screen debug");
            this.ClientSize = new System.Drawing.Size(420, 120);
            AddCloseButton();
            AddButton("Close Screen Debug", delegate { OnScreenDebug(0); });
            AddButton("Open Screen Debug", delegate { OnScreenDebug(1); });
            // This form takes its screen in the constructor and configures itself here, unlike the
            // forms that are configured by their caller.
            Config(screen);
        }

        private void OnScreenDebug(int screenDebugType)
        {
            var sendInfo = SendInfo(LedCommThreadType.ScreenDebug);
            RunCommand(() => setupUtils.OnScreenDebug(sendInfo, screenDebugType));
        }
    }
}
