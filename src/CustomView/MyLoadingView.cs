/*
 * Draws a three-quarter arc in steel blue and, every 100 ms while the control has a parent, moves
 * the arc's start angle on by 30 degrees and repaints, so the arc spins. Parent changes start and
 * stop the timer, and Dispose releases it along with the control.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TelsaLix.CustomView
{
    /// <summary>
    /// A turning arc shown while a page loads; it turns only while it is on a form.
    /// </summary>
    class MyLoadingView : Control
    {
        private readonly Timer mTimer = new Timer { Interval = 100 };
        private int mAngle;

        public MyLoadingView()
        {
            this.DoubleBuffered = true;
            mTimer.Tick += (sender, e) =>
            {
                // The angle steps 0, 30, … 330 and then wraps to 0, so one full turn takes 12
                // ticks, about 1.2 s.
                mAngle = (mAngle + 30) % 360;
                Invalidate();
            };
        }

        protected override void OnParentChanged(System.EventArgs e)
        {
            base.OnParentChanged(e);
            mTimer.Enabled = this.Parent != null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            using (Pen pen = new Pen(Color.SteelBlue, 3))
            {
                e.Graphics.DrawArc(pen, 3, 3, this.Width - 7, this.Height - 7, mAngle, 270);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                mTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
