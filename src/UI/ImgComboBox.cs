/*
 * When the combo box is owner-drawn, each row is painted as a square icon (the row height minus 4)
 * followed by the item's text, vertically centred on a single line.
 */
using System.Drawing;
using System.Windows.Forms;
using TelsaLix.UI;

/// <summary>
/// A combo box whose rows are ComboBoxItem: the icon on the left, the text beside it.
/// </summary>
public class ImgComboBox : ComboBox
{
    protected override void OnMeasureItem(MeasureItemEventArgs e)
    {
        e.ItemHeight = this.ItemHeight;
        base.OnMeasureItem(e);
    }

    protected override void OnDrawItem(DrawItemEventArgs e)
    {
        e.DrawBackground();
        if (e.Index >= 0 && e.Index < this.Items.Count)
        {
            // Every item must be a ComboBoxItem; any other object makes this cast throw.
            ComboBoxItem item = (ComboBoxItem)this.Items[e.Index];
            int side = e.Bounds.Height - 4;
            if (item.Image != null)
            {
                e.Graphics.DrawImage(item.Image, e.Bounds.X + 2, e.Bounds.Y + 2, side, side);
            }
            // The text always starts side + 6 px in, whether or not an icon was drawn, so text
            // lines up across rows.
            Rectangle textBounds = new Rectangle(e.Bounds.X + side + 6, e.Bounds.Y, e.Bounds.Width - side - 6, e.Bounds.Height);
            TextRenderer.DrawText(e.Graphics, item.Value, e.Font, textBounds, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
        e.DrawFocusRectangle();
        base.OnDrawItem(e);
    }
}
