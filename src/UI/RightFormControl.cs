/*
 * Holds static references to two side windows and places both 1000 px to the right of the main
 * form's location. MoveByMain repositions whichever windows exist, and StaticShowRecommend calls
 * it each time the window is shown. The recommendation window is built once, with an icon and a
 * label per base package, and reused until it closes. MoveByMain dereferences sRightForm whenever
 * sRightOpened is true, so Closed resets the two together.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TelsaLix.UI
{
    /// <summary>
    /// The side windows that open 1000 px to the right of the main form: the screenshot preview
    /// (sRightForm) and the base-package recommendation.
    /// </summary>
    static class RightFormControl
    {
        public static OnlineDetailsForm sRightForm;
        public static bool sRightOpened;
        public static CCWin.CCSkinMain sRecommendForm;

        /// <summary>
        /// The base packages that BasePackage detects, in its order.
        /// </summary>
        private static readonly string[] BasePackageNames = new string[] { "爱不易", "大脚", "魔盒", "EUI" };

        /// <summary>
        /// The preview window was closed; the next preview builds a new one.
        /// </summary>
        public static void Closed()
        {
            sRightOpened = false;
            sRightForm = null;
        }

        public static void MoveByMain(MainForm f)
        {
            Point rightLocation = f.Location;
            // Only X is shifted: with the main form at (200, 100), both windows go to (1200, 100).
            rightLocation.X += 1000;
            if (sRightOpened)
            {
                sRightForm.Location = rightLocation;
            }
            if (sRecommendForm != null)
            {
                sRecommendForm.Location = rightLocation;
            }
        }

        public static void StaticShowPreview(MainForm f, string webname, string description)
        {
            // The web name is passed as both of the first two name arguments of
            // OnlineDetailsForm.StaticShow.
            OnlineDetailsForm.StaticShow(f, webname, webname, description);
        }

        public static void StaticShowRecommend(MainForm f)
        {
            if (sRecommendForm == null)
            {
                sRecommendForm = new CCWin.CCSkinMain();
                sRecommendForm.Text = "基础包推荐";
                sRecommendForm.ShowDrawIcon = false;
                sRecommendForm.ShowInTaskbar = false;
                sRecommendForm.MaximizeBox = false;
                sRecommendForm.MinimizeBox = false;
                sRecommendForm.FormBorderStyle = FormBorderStyle.FixedDialog;
                sRecommendForm.StartPosition = FormStartPosition.Manual;
                sRecommendForm.ClientSize = new Size(300, 680);
                // Clearing the field on close makes the next call build a fresh window instead of
                // showing the closed, disposed one.
                sRecommendForm.FormClosed += (sender, e) => sRecommendForm = null;
                for (int i = 0; i < BasePackageNames.Length; i++)
                {
                    PictureBox icon = new PictureBox();
                    icon.Image = ResourcePackager.ConstRes.GetImage(BasePackageNames[i]);
                    icon.SizeMode = PictureBoxSizeMode.Zoom;
                    // Rows are 70 px apart: the fourth entry (i = 3) sits at y = 230, and its
                    // 60-px icon ends at 290, inside the 680-px client height.
                    icon.Location = new Point(20, 20 + i * 70);
                    icon.Size = new Size(60, 60);
                    Label name = new Label();
                    name.Text = BasePackageNames[i];
                    name.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                    name.ForeColor = Color.White;
                    name.TextAlign = ContentAlignment.MiddleLeft;
                    name.Location = new Point(95, 20 + i * 70);
                    name.Size = new Size(180, 60);
                    sRecommendForm.Controls.Add(icon);
                    sRecommendForm.Controls.Add(name);
                }
            }
            // The back colour is set on every show, not only at creation, so a reused window takes
            // the main colour current at that moment.
            sRecommendForm.BackColor = MainForm.MAIN_COLOR;
            MoveByMain(f);
            sRecommendForm.Show();
            sRecommendForm.BringToFront();
        }
    }
}
