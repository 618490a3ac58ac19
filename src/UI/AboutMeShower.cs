/*
 * Supplies the about-me tab's handler for the main form's lifecycle and tab events, whose hooks
 * take no action, plus a helper that cuts an elliptical picture out of an image region.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TelsaLix.UI
{
    class NoClass
    {

    }
    class NoClass2
    {

    }
    public class AboutMeShower : Model.IShower
    {
        MainForm mMainForm;

        public AboutMeShower(MainForm mainForm)
        {
            mMainForm = mainForm;
        }

        /// <summary>
        /// Copies the rec part of img into a new bitmap of the given size, clipped to an ellipse;
        /// pixels outside it stay transparent, and the caller owns the returned bitmap.
        /// </summary>
        private Image CutEllipse(Image img, Rectangle rec, Size size)
        {
            Bitmap bmp = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            using (TextureBrush tb = new TextureBrush(img, WrapMode.Clamp, rec))
            {
                // Stretches the source rectangle over the whole bitmap, so a 200x100 rec drawn
                // into 100x100 is scaled by 0.5 across and 1 down.
                tb.ScaleTransform((float)bmp.Width / rec.Width,
                                  (float)bmp.Height / rec.Height);

                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.FillEllipse(tb, new Rectangle(Point.Empty, size));
            }
            return bmp;
        }

        public void OnAppClosed()
        {

        }

        public void OnAppStarted(int startTabIndex)
        {
            
        }

        public void OnTabSelected(int intoTab)
        {
            if (MainForm.TAB_INDEX_ABOUTME == intoTab)
            {
               
            }
        }

        public void onMin()
        {
            
        }

        public void onMax()
        {
            
        }
    }
}
