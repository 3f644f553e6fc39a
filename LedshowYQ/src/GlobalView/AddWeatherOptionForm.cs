using System;
using System.Drawing;
using System.Windows.Forms;
using LedshowYQ.CommView;

namespace LedshowYQ.GlobalView
{
    /// <summary>
    /// 天气更新方式: asked before a weather area is added. m_nCloseResult 0: the software keeps the
    /// weather up to date (a picture area); 1: the controller updates it itself (a weather area).
    /// m_bModalClose is set only by OK.
    /// </summary>
    public class AddWeatherOptionForm : Form
    {
        public bool m_bModalClose = false;
        public int m_nCloseResult = 0;
        private RadioButton softwareRadioButton;
        private RadioButton controllerRadioButton;

        public AddWeatherOptionForm()
        {
            this.Text = GobalData.allcatalog.GetString("Weather update method");
            ScreenCommandForm.SetDialogStyle(this, 420, 190);
            softwareRadioButton = new RadioButton { Text = GobalData.allcatalog.GetString("Software manual update"), Location = new Point(16, 14), AutoSize = true, Checked = true };
            controllerRadioButton = new RadioButton { Text = GobalData.allcatalog.GetString("Controller updates automatically"), Location = new Point(16, 42), AutoSize = true };
            Label noteLabel = new Label
            {
                Text = GobalData.allcatalog.GetString("(Note: You need to confirm that the controller can be connected to the Internet and the firmware has been upgraded to the latest version of the official website, otherwise you will not get weather information)"),
                Location = new Point(34, 66), Size = new Size(372, 72)
            };
            this.Controls.AddRange(new Control[] { softwareRadioButton, controllerRadioButton, noteLabel });
            ScreenCommandForm.AddOkCancel(this, delegate
            {
                m_bModalClose = true;
                m_nCloseResult = controllerRadioButton.Checked ? 1 : 0;
                this.Close();
            });
        }
    }
}
