/*
 * Paints an int cell value as a framed bar, filled in proportion to the value, with the percentage
 * printed over it. The image-cell base still paints the background, border and selection. Its
 * formatted value is always a shared 1×1 blank bitmap, and Paint masks out the content foreground,
 * so the base draws no picture of its own.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaLix.UI.DataGridViewProgress
{
    /// <summary>
    /// A cell whose integer value (0-100) is drawn as a progress bar with its percentage.
    /// </summary>
    public class DataGridViewProgressCell : DataGridViewImageCell
    {
        private static readonly Image sEmptyImage = new Bitmap(1, 1);

        public DataGridViewProgressCell()
        {
            this.ValueType = typeof(int);
        }

        // The image cell would turn the value into a picture; the bar is drawn in Paint instead.
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            return sEmptyImage;
        }

        protected override void Paint(Graphics g, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState,
            object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // A null or non-int value counts as 0. Values are not clamped, so a value of 150 draws
            // a fill wider than the frame.
            int percent = value is int ? (int)value : 0;
            base.Paint(g, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle,
                advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);
            Rectangle bar = new Rectangle(cellBounds.X + 2, cellBounds.Y + 2, cellBounds.Width - 5, cellBounds.Height - 5);
            g.DrawRectangle(Pens.Gray, bar);
            // Example: a cell 105 px wide gives a 100-px bar, and a value of 40 fills (100 - 1) *
            // 40 / 100 = 39 px, since integer division rounds down.
            g.FillRectangle(Brushes.LightSeaGreen, bar.X + 1, bar.Y + 1, (bar.Width - 1) * percent / 100, bar.Height - 1);
            TextRenderer.DrawText(g, percent + "%", cellStyle.Font, bar, cellStyle.ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
