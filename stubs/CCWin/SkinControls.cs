// Stand-in for the skinned controls of CCWin.dll (namespace CCWin.SkinControl), which no registry
// serves. Each control derives from the nearest Windows Forms control and keeps the skin colours
// and images that the views set; drawing and input are those of the base control.
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin.SkinControl
{
    /// <summary>Look of a SkinTrackBar's bar.</summary>
    public enum HSLTrackBarStyle
    {
        Img,
        Opacity,
        Oblique,
        Style2,
        SoliderBar,
        YellowOrange
    }

    /// <summary>Combo box that draws its own items when the view sets an owner-draw mode.</summary>
    public class SkinComboBox : ComboBox
    {
        public Color BaseColor { get; set; } = SystemColors.Highlight;

        public Color BorderColor { get; set; } = SystemColors.ControlDark;

        /// <summary>Hint shown while no text is chosen.</summary>
        public string WaterText { get; set; } = "";

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // The items are drawn here first; handlers that the view attaches draw over them.
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
                using (Brush back = new SolidBrush(selected ? BaseColor : BackColor))
                {
                    e.Graphics.FillRectangle(back, e.Bounds);
                }
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), Font, e.Bounds,
                    selected ? SystemColors.HighlightText : ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
            base.OnDrawItem(e);
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            e.ItemHeight = ItemHeight;
            base.OnMeasureItem(e);
        }
    }

    /// <summary>Track bar whose bar and thumb can be images.</summary>
    public class SkinTrackBar : TrackBar
    {
        // drawn over its parent's background, as the skinned bar is, and running 0 to 100 (volume,
        // transparency) unless the form sets another range
        public SkinTrackBar()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Maximum = 100;
        }

        public Image Bar { get; set; }

        public Image Track { get; set; }

        public HSLTrackBarStyle BarStyle { get; set; }
    }

    public class SkinPictureBox : PictureBox
    {
    }

    public class SkinNumericUpDown : NumericUpDown
    {
        public Color ArrowColor { get; set; }

        public Color BaseColor { get; set; }

        public Color BorderColor { get; set; }
    }

    /// <summary>Button that can show one image for each mouse state.</summary>
    public class SkinButton : Button
    {
        private ControlState controlState = ControlState.Normal;

        public Color BaseColor { get; set; }

        public Color BorderColor { get; set; }

        public Image NormlBack { get; set; }

        public Image MouseBack { get; set; }

        public Image DownBack { get; set; }

        public ControlState ControlState
        {
            get { return controlState; }
            set { controlState = value; Invalidate(); }
        }

        protected override void OnMouseEnter(System.EventArgs e) { ControlState = ControlState.Hover; base.OnMouseEnter(e); }

        protected override void OnMouseLeave(System.EventArgs e) { ControlState = ControlState.Normal; base.OnMouseLeave(e); }

        protected override void OnMouseDown(MouseEventArgs e) { ControlState = ControlState.Pressed; base.OnMouseDown(e); }

        protected override void OnMouseUp(MouseEventArgs e) { ControlState = ControlState.Hover; base.OnMouseUp(e); }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            Image back = controlState == ControlState.Pressed ? DownBack : controlState == ControlState.Hover ? MouseBack : NormlBack;
            if (back != null)
            {
                pevent.Graphics.DrawImage(back, ClientRectangle);
                TextRenderer.DrawText(pevent.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText);
            }
        }
    }

    public class SkinLabel : Label
    {
        public Color BorderColor { get; set; }
    }
}

namespace CCWin.SkinClass
{
    /// <summary>Mouse state of a skinned control.</summary>
    public enum ControlState
    {
        Normal,
        Hover,
        Pressed
    }
}
