using System;
using System.Drawing;
using System.Windows.Forms;

namespace LedshowYQ.Preview.ColorComBox
{
    /// <summary>
    /// 颜色选择框: shows the selected colour; a click opens the colour dialog and, once a colour is
    /// picked, raises Click so that the panel reads SelectColor and saves it.
    /// </summary>
    public class ColorCombox : UserControl
    {
        private Color selectColor = Color.Red;

        public Color SelectColor
        {
            get { return selectColor; }
            set
            {
                selectColor = value;
                BackColor = value;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            using (ColorDialog colorDialog = new ColorDialog())
            {
                colorDialog.Color = selectColor;
                colorDialog.FullOpen = true;
                if (colorDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                SelectColor = colorDialog.Color;
            }
            base.OnClick(e);
        }
    }
}
