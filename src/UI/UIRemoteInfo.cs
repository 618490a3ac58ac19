/*
 * Holds the shared link and update values and drives the main form's animated picture, tips and
 * download buttons. MainAppInfoShower wires the main form's buttons and starts a throttled web
 * check at start and in onMax. It also starts ShowRandowmPictureThread, whose numbered ticks
 * ShowPictureCallback turns into a fade across the five shared RandowImages. Download, help and
 * forum clicks wait until the check's callback sets mAfterChecked; if that callback gets version
 * info, the labels are refreshed and a package download starts.
 */
using System.Collections.Generic;
using TelsaLix.util;

namespace TelsaLix.UI
{
    /// <summary>
    /// Static, mutable values read by MainAppInfoShower for its buttons; the update fields start as
    /// null or false.
    /// </summary>
    public class UIRemoteInfo
    {
        public static string sNgaLink = @"http://bbs.ngacn.cc/read.php?tid=14788494";

        public static string sBaiduPanLink1 = "https://pan.baidu.com/s/1fxeBFZsqBeSdXPDkiBLicw";
        public static string sBaiduPanWord1 = @"88ye";

        public static string sBaiduPanLink2 = @"https://share.weiyun.com/5n6t5E7";
        public static string sBaiduPanWord2 = @"无";
        public static string sHelpLink = @"https://helper.example/addonupdaterpage/";

        //main update
        public static bool sShowUpdateIcon = false;
        public static string sUpdateZipName = null;
        public static string sUpdateZipMd5 = null;
        public static string sAutoDownloadLink1 = null;
        public static string sAutoDownloadLink2 = null;

    }

    /// <summary>
    /// Waits 3 seconds, then repeatedly posts ShowOpacity0 to ShowOpacity9 100 ms apart, about one
    /// second per fade, and pauses 5 seconds between fades. Stopped is checked before each fade and
    /// after each post, so setting it ends the loop at the next check, which can come after the
    /// 5-second pause.
    /// </summary>
    class ShowRandowmPictureThread : TelsaLix.util.AsyncUtil
    {

        public bool Stopped = false;

        override public void ThreadFunc()
        {
            System.Threading.Thread.Sleep(3000);
            while (true)
            {
                if (Stopped)
                {
                    return;
                }

                for (int i = 0; i < 10; i++)
                {
                    Post("ShowOpacity" + i);
                    if (Stopped)
                    {
                        return;
                    }
                    System.Threading.Thread.Sleep(100);
                }
                System.Threading.Thread.Sleep(5000);
            }
        }
    }

    class ShowPictureCallback : AsyncUtil.IAsyncCallback
    {

        private System.Windows.Forms.PictureBox pic;

        public ShowPictureCallback(System.Windows.Forms.PictureBox picture)
        {
            pic = picture;
        }

        /// <summary>
        /// Returns a new bitmap, owned by the caller, with each pixel's alpha multiplied by opacity
        /// and its colors unchanged; at 0.4, a fully opaque pixel ends at 40% alpha. The source
        /// image is only read.
        /// </summary>
        private System.Drawing.Image TransparentImage(System.Drawing.Image srcImage, float opacity)
        {
            float[][] matrixRows = new float[][]
            {
                new float[]{1.0f,0,0,0,0},
                new float[]{0,1.0f,0,0,0},
                new float[]{0,0,1.0f,0,0},
                new float[]{0,0,0,opacity,0},
                new float[]{0,0,0,0,1.0f},
            };

            System.Drawing.Imaging.ColorMatrix matrix = new System.Drawing.Imaging.ColorMatrix(matrixRows);
            System.Drawing.Imaging.ImageAttributes imageAttributes = new System.Drawing.Imaging.ImageAttributes();
            imageAttributes.SetColorMatrix(matrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);

            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(srcImage.Width, srcImage.Height);
            System.Drawing.Graphics gp = System.Drawing.Graphics.FromImage(bitmap);
            gp.DrawImage(srcImage, new System.Drawing.Rectangle(0, 0, srcImage.Width, srcImage.Height),
                0, 0, srcImage.Width, srcImage.Height, System.Drawing.GraphicsUnit.Pixel, imageAttributes);
            gp.Dispose();
            imageAttributes.Dispose();
            return bitmap;
        }

        /// <summary>
        /// Maps the tick to a step. Ticks 0 to 3 give opacity 1.0, 0.8, 0.6 and 0.4. Tick 4
        /// switches to the next image at the default 1.0. Ticks 5 to 9 give 0.6, 0.7, 0.8, 0.9 and
        /// 1.0 from 1 - (9 - index) * 0.1. info must be ShowOpacity followed by an integer, or
        /// int.Parse throws.
        /// </summary>
        public void OnAsyncCallback(object info, bool mainThread)
        {
            float opacity = 1.0f;
            bool takeNext = false;
            int index = int.Parse(info.ToString().Replace("ShowOpacity", ""));
            if (index < 4)
            {
                opacity = 1.0f - index * 0.2f;
            }
            else if (index == 4)
            {
                takeNext = true;
            }
            else
            {
                opacity = 1.0f - (9 - index) * 0.1f;
            }

            if (takeNext)
            {
                MainAppInfoShower.sRandomPicIndex++;
                // Wraps at 5, the length of RandowImages, so the index stays between 0 and 4.
                if (MainAppInfoShower.sRandomPicIndex == 5)
                {
                    MainAppInfoShower.sRandomPicIndex = 0;
                }
            }
            // The step before made the old picture, so it is released; RandowImages stay.
            System.Drawing.Image old = pic.Image;
            pic.Image = TransparentImage(MainAppInfoShower.RandowImages[MainAppInfoShower.sRandomPicIndex], opacity);
            // Image does not override Equals, so Array.IndexOf compares by reference and only
            // bitmaps made by TransparentImage are disposed.
            if (old != null && System.Array.IndexOf(MainAppInfoShower.RandowImages, old) < 0)
            {
                old.Dispose();
            }
        }
    }

    /// <summary>
    /// Implements three interfaces: IShower for app and tab events, IAsyncCallback for the web
    /// check result, and IDownloadCallback, whose two methods do nothing.
    /// </summary>
    class MainAppInfoShower : Model.IShower, AsyncUtil.IAsyncCallback, IDownloadCallback
    {
        /// <summary>
        /// Milliseconds the download tooltip stays up, and also how long mShowingDownloadPop stays
        /// true.
        /// </summary>
        private const int SHOW_POP_TIME = 8000;
        private MainForm mMainForm;
        /// <summary>
        /// Written by ThreadFuncForDownloadShowPop, which sleeps and so has to run off the UI
        /// thread, and read by OnMainFormMoved.
        /// </summary>
        private volatile bool mShowingDownloadPop;
        private ManualDownloadForm mManualDownloadForm;
        /// <summary>
        /// False until the first web check result arrives; until then the link buttons only show a
        /// wait tooltip.
        /// </summary>
        private bool mAfterChecked;

        /// <summary>
        /// Index into RandowImages of the picture being faded; ShowPictureCallback shares it.
        /// </summary>
        public static int sRandomPicIndex = 0;
        private TimerChangeLabelHelper mLocalTipsHelper;

        /// <summary>
        /// Shared images that are assigned directly and never disposed; only faded copies of them
        /// are disposed.
        /// </summary>
        public static readonly System.Drawing.Image[] RandowImages = new System.Drawing.Image[]{
            ResourcePackagerDynamic.ResDynamic.GetImage("main_dynamic01"),ResourcePackagerDynamic.ResDynamic.GetImage("main_dynamic02"),
            ResourcePackagerDynamic.ResDynamic.GetImage("main_dynamic03"),ResourcePackagerDynamic.ResDynamic.GetImage("main_dynamic04"),
            ResourcePackagerDynamic.ResDynamic.GetImage("main_dynamic05")
        };

        private string SHOW_POP_TXT()
        {
            if (MainForm.STabSelectIndex != MainForm.TAB_INDEX_MAIN)
            {
                return "回首页下载";
            }

            return "从这里，去下载！";
        }

        /// <summary>
        /// Subscribes to the main form's buttons and Move event, so each instance adds its own set
        /// of handlers. The tips helper rotates four tips every 6 seconds, but it only runs while
        /// the local tab is shown.
        /// </summary>
        public MainAppInfoShower(MainForm mainForm)
        {
            mMainForm = mainForm;
            mMainForm.GetHelpLabel().LinkClicked += this.HowToUseLink_LinkClicked;
            mMainForm.GetNGABtn().LinkClicked += this.ClickedOnNgaBtn;
            mMainForm.GetCheckUpdateBtn().Click += this.ClickOnCheckupdateBtn;
            mMainForm.Move += this.OnMainFormMoved;
            mMainForm.GetDownload1Btn().Click += this.OnDownloadbtnClicked;
            mMainForm.GetDownload2Btn().Click += this.OnDownloadbtnClicked;

            List<string> localTips = new List<string>
            {
                "Tips[1/4]: 新增智能过滤检测到的基础插件包",
                "Tips[2/4]: 新增图片预览功能",
                "Tips[3/4]: 双击某一行删除插件",
                "Tips[4/4]: 右键某一行，有额外操作",
            };
            mLocalTipsHelper = new TimerChangeLabelHelper(mMainForm.GetLocalTipLable(), localTips, 6);
            InitControls();
        }

        private void InitControls()
        {
            // Exactly one of the update label and the version label is visible, chosen by
            // sShowUpdateIcon.
            mMainForm.GetVersionLabel().Text = TelsaLix.util.Version.ClientVersionStr;
            this.mMainForm.GetHasVersionUpdateLabel().Visible = UIRemoteInfo.sShowUpdateIcon;
            this.mMainForm.GetVersionLabel().Visible = !UIRemoteInfo.sShowUpdateIcon;
        }

        private void OnMainFormMoved(object sender, System.EventArgs e)
        {
            // While the popup period is active, every move of the main form shows the tooltip
            // again at its offset from the second download button, so it follows the window.
            if (this.mShowingDownloadPop)
            {
                TelsaLix.CustomView.MyControlTooltip.ShowTooltip(this.mMainForm.GetDownload2Btn(), this.mMainForm.GetToolTip(), SHOW_POP_TXT(), -20, -50, SHOW_POP_TIME);
            }
        }

        /// <summary>
        /// Throttled by a static timestamp in seconds. With the last check at 10,000, a call at
        /// 11,000 is ignored and one at 11,801 starts a WebParser, which is given this object as
        /// its callback. The timestamp is updated before starting, so a repeat call within 30
        /// minutes does not start a second check.
        /// </summary>
        private void TryParseWeb(bool debug = false)
        {
            if (WebParser.LastCheckWebParserTime + 1800 < System.Convert.ToInt64((System.DateTime.Now - new System.DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds))
            {
                WebParser.LastCheckWebParserTime = System.Convert.ToInt64((System.DateTime.Now - new System.DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
                var webParser = new WebParser(debug);
                webParser.Start(this);
                ALog.D("StartCheck----");
            }
            else
            {
                ALog.D("Ingore Check。");
            }
        }

        private void ClickOnCheckupdateBtn(object sender, System.EventArgs e)
        {
            // The button's check passes debug as true but still obeys the 30-minute throttle.
            this.TryParseWeb(true);
        }

        private void OnDownloadbtnClicked(object sender, System.EventArgs e)
        {
            // Until the first check result, clicks only show a one-second wait balloon on the
            // first download button; the help and forum links use the same gate.
            if (!mAfterChecked)
            {
                mMainForm.GetToolTip().IsBalloon = true;
                TelsaLix.CustomView.MyMouseTooltip.ShowTooltip(this.mMainForm.GetDownload1Btn(), this.mMainForm.GetToolTip(), @"请稍等", 0, -50, 1000);
                return;
            }

            System.Windows.Forms.Button btn = (System.Windows.Forms.Button)sender;
            string link = null;
            string pwd = null;
            // Buttons are told apart by Name; any button other than the first gets the second link
            // and code.
            if (btn.Name == mMainForm.GetDownload1Btn().Name)
            {
                link = UIRemoteInfo.sBaiduPanLink1;
                pwd = UIRemoteInfo.sBaiduPanWord1;
            }
            else
            {
                link = UIRemoteInfo.sBaiduPanLink2;
                pwd = UIRemoteInfo.sBaiduPanWord2;
            }

            // Without a flagged update, the code is copied to the clipboard and the link is opened
            // by the default handler; otherwise a modal ManualDownloadForm receives both.
            if (!UIRemoteInfo.sShowUpdateIcon)
            {
                System.Windows.Forms.Clipboard.SetDataObject(pwd);
                System.Windows.Forms.MessageBox.Show(@"确认自动打开网址，验证码已经复制，验证码是：" + pwd);
                System.Diagnostics.Process.Start(link);
                return;
            }

            // A form shown with ShowDialog is not disposed when it closes, so the previous one is
            // disposed before it is replaced.
            if (mManualDownloadForm != null)
            {
                mManualDownloadForm.Dispose();
            }
            mManualDownloadForm = new ManualDownloadForm(link, pwd);
            mManualDownloadForm.ShowDialog();
        }

        private void HowToUseLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            if (!mAfterChecked)
            {
                mMainForm.GetToolTip().IsBalloon = true;
                TelsaLix.CustomView.MyMouseTooltip.ShowTooltip(this.mMainForm.GetDownload1Btn(), this.mMainForm.GetToolTip(), @"请稍等", 0, -50, 1000);
                return;
            }
            System.Diagnostics.Process.Start(UIRemoteInfo.sHelpLink);
        }

        private void ClickedOnNgaBtn(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            if (!mAfterChecked)
            {
                mMainForm.GetToolTip().IsBalloon = true;
                TelsaLix.CustomView.MyMouseTooltip.ShowTooltip(this.mMainForm.GetDownload1Btn(), this.mMainForm.GetToolTip(), @"请稍等", 0, -50, 1000);
                return;
            }
            System.Diagnostics.Process.Start(UIRemoteInfo.sNgaLink);
        }

        public void OnAsyncCallback(object info, bool mainThread)
        {

            // Only a WebParserInfo result refreshes the labels, deletes log files and starts the
            // package download from the two automatic links. Any result, null included, sets
            // mAfterChecked.
            if (info != null && info is TelsaLix.util.Version.WebParserInfo)
            {
                this.InitControls();
                TelsaLix.util.CacheFileUtil.DeleteLogFiles();
                var downloader = new DownloadNewZip();
                downloader.Download(this, new string[] { UIRemoteInfo.sAutoDownloadLink1, UIRemoteInfo.sAutoDownloadLink2 });
            }
            mAfterChecked = true;
        }

        private void ThreadFuncForDownloadShowPop()
        {
            // Blocks its thread for SHOW_POP_TIME; during that time, moves of the main form show
            // the tooltip again.
            mShowingDownloadPop = true;
            System.Threading.Thread.Sleep(SHOW_POP_TIME);
            mShowingDownloadPop = false;
        }

        public void OnAppClosed()
        {
        }

        /// <summary>
        /// Starts the throttled check and the picture cycle, fills the fixed-size FAQ label, then
        /// applies the main tab's picture and tip state.
        /// </summary>
        public void OnAppStarted(int startTabIndex)
        {
            this.TryParseWeb(false);
            new ShowRandowmPictureThread().Start(new ShowPictureCallback(mMainForm.GetRandomMainPicture()));
            mMainForm.GetFAQLabel().AutoSize = false;
            mMainForm.GetFAQLabel().Size = new System.Drawing.Size(425, 280);
            mMainForm.GetFAQLabel().Text = "有问题请及时反馈和给出建议。\r\n\r\n0.9.1特性：\r\n终于可以自动更新(test)啦！！\r\n\r\n解决搜索关键字错误的问题；解决1-2个crash；解决偶尔出现一直异常；\r\n添加图片预览；智能过滤基础插件包（爱不易，大脚，多玩，EUI）；\r\n推荐常见插件包；\r\n\r\n注意事项：\r\n360可能会误报，请放心使用；\r\n国内上午使用容易出现<异常>，老外正在晚上高峰期。";
            OnTabSelected(MainForm.TAB_INDEX_MAIN);
        }

        public void OnTabSelected(int intoTab)
        {
            // Locks this shower so two tab changes cannot interleave the image swap.
            lock (this)
            {
                System.Random random = new System.Random();
                // Next(0, 5) picks an index from 0 to 4, matching the five images. A faded
                // picture that it replaces is released.
                System.Drawing.Image old = mMainForm.GetRandomMainPicture().Image;
                mMainForm.GetRandomMainPicture().Image = RandowImages[random.Next(0, 5)];
                if (old != null && System.Array.IndexOf(RandowImages, old) < 0)
                {
                    old.Dispose();
                }
                // The tip timer runs only on the local tab; every other tab stops it.
                if (intoTab == MainForm.TAB_INDEX_LOCAL)
                {
                    mLocalTipsHelper.Start();
                    return;
                }
                mLocalTipsHelper.Stop();
            }
        }

        /// <summary>
        /// Stops the tip timer while minimized; onMax restarts it only when the local tab is
        /// selected, and it also retries the throttled web check.
        /// </summary>
        public void onMin()
        {
            mLocalTipsHelper.Stop();
        }

        public void onMax()
        {
            if (MainForm.STabSelectIndex == MainForm.TAB_INDEX_LOCAL)
            {
                mLocalTipsHelper.Start();
            }
            TryParseWeb(false);
        }

        public void OnDownloadSuccess(string path)
        {
        }

        public void OnDownloadFailed()
        {
        }
    }
}
