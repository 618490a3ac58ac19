using System.Windows.Forms;

namespace TelsaLix.CustomView
{
    /// <summary>
    /// Shows a tooltip at x, y from the control's top left corner for ms milliseconds.
    /// </summary>
    static class MyControlTooltip
    {
        public static void ShowTooltip(Control control, ToolTip tip, string text, int x, int y, int ms)
        {
            tip.Show(text, control, x, y, ms);
        }
    }
}
