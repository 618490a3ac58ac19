using System.Drawing;
using System.Windows.Forms;

namespace TelsaLix.CustomView
{
    /// <summary>
    /// Shows a tooltip at the mouse pointer, over the given control, for ms milliseconds.
    /// </summary>
    static class MyMouseTooltip
    {
        public static void ShowTooltip(Control control, ToolTip tip, string text, int ms = 2000)
        {
            ShowTooltip(control, tip, text, 0, 0, ms);
        }

        /// <summary>
        /// x and y move the tooltip away from the pointer.
        /// </summary>
        public static void ShowTooltip(Control control, ToolTip tip, string text, int x, int y, int ms)
        {
            Point point = control.PointToClient(Control.MousePosition);
            tip.Show(text, control, point.X + x, point.Y + y, ms);
        }
    }
}
