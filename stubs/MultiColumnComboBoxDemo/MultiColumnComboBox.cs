// Stand-in for the multi-column combo box control (MultiColumnComboBoxDemo.dll), which no registry
// serves: a combo box that draws each row of its data table side by side, pictures as icons and
// other values as text. Items that are no table rows are drawn as their text.
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace MultiColumnComboBoxDemo
{
    public class MultiColumnComboBox : ComboBox
    {
        /// <summary>
        /// Kept, not bound: the control shows every column of a row, and the views give here the
        /// name of the table rather than of a column.
        /// </summary>
        public new string DisplayMember { get; set; }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            e.ItemHeight = Font.Height + 6;
            base.OnMeasureItem(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
                Color textColor = selected ? SystemColors.HighlightText : ForeColor;
                Rectangle bounds = e.Bounds;
                DataRowView row = Items[e.Index] as DataRowView;
                if (row == null)
                {
                    TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), Font, bounds, textColor, TextFormatFlags.VerticalCenter);
                }
                else
                {
                    int x = bounds.X + 2;
                    foreach (object value in row.Row.ItemArray)
                    {
                        Image image = value as Image;
                        if (image != null)
                        {
                            int side = bounds.Height - 2;
                            e.Graphics.DrawImage(image, x, bounds.Y + 1, side, side);
                            x += side + 4;
                        }
                        else if (value != null && value != System.DBNull.Value)
                        {
                            string text = value.ToString();
                            TextRenderer.DrawText(e.Graphics, text, Font, new Rectangle(x, bounds.Y, bounds.Right - x, bounds.Height), textColor, TextFormatFlags.VerticalCenter);
                            x += TextRenderer.MeasureText(text, Font).Width + 8;
                        }
                    }
                }
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
