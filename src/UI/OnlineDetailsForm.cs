/*
 * Shows one shared side window that previews an addon's description and screenshots next to the
 * main form. StaticShow creates the window once, stores the addon name and description in static
 * fields and starts a fetch; GetScreenshotsInThread downloads the screenshots page on a pool
 * thread and parses image addresses into ScreenMapDic, and StartWebnameScreenshots then rebuilds
 * the panel from that dictionary. The static name also works as a staleness check: a newer
 * StaticShow or closing the form changes it, and a fetch that sees the change drops its results.
 * The fetch and the layout both lock the form instance around the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Drawing;
using System.Windows.Forms;
using TelsaLix.util;
using TelsaLix.httpUtil;

namespace TelsaLix.UI
{
    /// <summary>
    /// 详细信息界面
    /// </summary>
    public class OnlineDetailsForm : CCWin.CCSkinMain
    {
        private MainForm mMainForm;

        /// <summary>
        /// Always reuses the single instance in RightFormControl.sRightForm, so a second call
        /// replaces the name and description and starts a new fetch. A fetch still running for the
        /// old name then sees the change and returns 0.
        /// </summary>
        public static void StaticShow(MainForm mainform, string tag, string webname, string desc)
        {
            if (RightFormControl.sRightForm == null)
            {
                RightFormControl.sRightForm = new OnlineDetailsForm(mainform);
            }
            RightFormControl.sRightForm.BackColor = MainForm.MAIN_COLOR;
            RightFormControl.sRightForm.Show();
            RightFormControl.sRightForm.ShowDrawIcon = false;
            mWebname = webname;
            mDescription = desc;
            RightFormControl.sRightForm.Text = "截图预览 - " + mWebname;
            RightFormControl.sRightForm.BringToFront();
            // This async method returns at its first await, so StaticShow finishes before the page
            // is downloaded and the panel is filled later.
            RightFormControl.sRightForm.StartWebnameScreenshots();
            RightFormControl.sRightOpened = true;
        }

        //保存截图的地方
        class ScreenshotMap
        {
            /// <summary>
            /// thumb is the address the picture boxes load; real is parsed too but only stored.
            /// </summary>
            public string thumb;
            public string real;
        }
        /// <summary>
        /// Keyed by each entry's position as a string, 0, 1, 2 and so on; each fetch clears it and
        /// refills it.
        /// </summary>
        static Dictionary<string, ScreenshotMap> ScreenMapDic = new Dictionary<string, ScreenshotMap>();
        static Dictionary<string, Image> PicLinkAndImgDic = new Dictionary<string, Image>();
        /// <summary>
        /// Name of the addon being previewed; set to null on close so a running fetch discards its
        /// results.
        /// </summary>
        static string mWebname;
        static string mDescription;

        /// <summary>
        /// Tests only the code-unit range 0x4E00 to 0x9FBB of the CJK Unified Ideographs block;
        /// characters outside it count as not Chinese.
        /// </summary>
        bool IsChineseChar(char t)
        {
            bool isChinese = false;
            if (t >= 0x4E00 && t <= 0x9FBB)
            {
                isChinese = true;
            }
            return isChinese;
        }


        /// <summary>
        /// Estimates display width in half-width units: each ideograph counts 2 and every other
        /// character counts 1, so 30 ideographs plus 20 other characters give 80. content must not
        /// be null.
        /// </summary>
        int GetContentWordCount(string content)
        {
            int chineseWord = 0;
            int other = 0;
            for (int i = 0, len = content.Length; i < len; i++)
            {
                char t = content[i];
                if (t >= '0' && t <= '9')
                {
                    other++;
                    continue;
                }
                if (t >= 'a' && t <= 'z' || t >= 'A' && t <= 'Z')
                {
                    other++;
                    continue;
                }
                if (IsChineseChar(t))
                {
                    chineseWord++;
                    continue;
                }
                other++;
            }

            return (chineseWord * 2 + other);
        }

        //立刻显示描述和预览图的缩略图
        async private void StartWebnameScreenshots()
        {
            //description first
            int count = await GetScreenshotsInThread(mWebname);
            // count is only logged; the layout below is driven by the entries in ScreenMapDic.
            // After the await, execution resumes on the caller's synchronization context, which
            // for a call from the UI thread is the UI thread that the control changes need.
            ALog.D("StartWebnameScreenshots 现在才过去 " + count);
            // Takes the same lock as the fetch, so the dictionary cannot be cleared or refilled
            // while it is enumerated.
            lock (this)
            { 
                // startY is the running top edge; each control added moves it down by its height
                // plus a 5-pixel gap.
                int startX = 10;
                int startY = 5;
                // The last preview's boxes are released, with the description's own font.
                Control[] oldControls = new Control[this.ScreenPanel.Controls.Count];
                // The controls are copied out before Clear so the removed controls can still be
                // reached and disposed.
                this.ScreenPanel.Controls.CopyTo(oldControls, 0);
                this.ScreenPanel.Controls.Clear();
                foreach (Control old in oldControls)
                {
                    // The picture boxes have no font of their own and inherit the panel's, so only
                    // the description box's font is disposed.
                    Font oldFont = old is RichTextBox ? old.Font : null;
                    old.Dispose();
                    oldFont?.Dispose();
                }

                int index = -1;
                foreach (var item in ScreenMapDic)
                {
                    // The first entry enumerated gets a small 100 by 80 thumbnail at x=110 with
                    // the description below it; every later entry gets a full-width 280 by 260
                    // box.
                    if ((++index) == 0)
                    {

                        PictureBox box = new PictureBox();
                        box.Size = new Size(100, 80);
                        box.ImageLocation = item.Value.thumb;
                        box.SizeMode = PictureBoxSizeMode.Zoom;
                        box.Location = new Point(startX + 100, startY);
                        this.ScreenPanel.Controls.Add(box);
                        startY += 85;

                        int descLen = GetContentWordCount(mDescription);
                        // Clamps the height to 80 through 200 pixels: a count of 50 gives 80, 110
                        // gives 110, and 300 gives 200.
                        descLen = descLen > 80 ? (descLen > 200? 200 : descLen) : 80;
                        RichTextBox descriptionBox = new RichTextBox();
                        descriptionBox.Text = mDescription;
                        descriptionBox.Size = new Size(270, descLen);
                        descriptionBox.Location = new Point(10, startY);
                        descriptionBox.Font = new Font("微软雅黑", 11F, FontStyle.Regular, GraphicsUnit.Point,
        ((byte)(134)));
                        descriptionBox.BorderStyle = BorderStyle.None;
                        // Disabled so the box takes no focus or input.
                        descriptionBox.Enabled = false;
                        descriptionBox.BackColor = Color.White;
                        this.ScreenPanel.Controls.Add(descriptionBox);
                        startY += descLen + 5;

                        continue;
                    }

                    PictureBox shotBox = new PictureBox();
                    shotBox.Size = new Size(280, 260);
                    shotBox.ImageLocation = item.Value.thumb;
                    shotBox.SizeMode = PictureBoxSizeMode.Zoom;
                    shotBox.Location = new Point(startX, startY);
                    this.ScreenPanel.Controls.Add(shotBox);
                    // 265 is the 260-pixel box plus a 5-pixel gap; AutoScroll on the panel lets
                    // the column run past the panel's 656-pixel height.
                    startY += 265;


                }
            }
        }
        static string GetValue(string str)
        {
            int index = str.IndexOf("data-featherlight=\"");
            string value = str.Substring(index + 1);
            value = value.Substring(0, value.Length - 2);
            return value;
        }
        /// <summary>
        /// Downloads and parses on a pool thread and returns how many entries were stored, or 0
        /// when the name changed while it ran.
        /// </summary>
        async Task<int> GetScreenshotsInThread(string webname)
        {
            return await Task.Run(() =>
            {
                // Captures the name this request was made for, so it can be compared with mWebname
                // after the slow download.
                string curWebname = webname;
                string result = HttpUtilWrapper.GetWithCookiesBetter("https://www.curseforge.com/wow/addons/xxx/screenshots".Replace("xxx", curWebname));
                // Checked once after the download and again after parsing, because StaticShow or
                // closing can change mWebname at either point.
                if (mWebname == null || curWebname != mWebname)
                {
                    ALog.D("已经变化了名字！忽略");
                    return 0;
                }
                string[] lines = result.Split('\n');
                int realLen = 0;
                lock (this)
                {
                    // Only the first aspect_fill image line is used; it becomes entry 0 with the
                    // same address for both fields.
                    bool hasFindThumb = false;
                    ScreenMapDic.Clear();
                    for (int i = 0, len = lines.Length; i < len; i++)
                    {
                        if (lines[i].Contains("<img class=\"aspect_fill\"") && !hasFindThumb)
                        {
                            hasFindThumb = true;
                            // Splitting on double quotes puts the second attribute value at index
                            // 3: for a line of the form <img class="a" src="b">, index 1 is a and
                            // index 3 is b.
                            string[] fields = lines[i].Split('"');
                            ScreenMapDic.Add("" + realLen, new ScreenshotMap()
                            {
                                thumb = fields[3],
                                real = fields[3]
                            });
                            realLen++;
                        }
                        if (lines[i].Contains("screenshot__container"))
                        {
                            string[] thumbFields = lines[i].Split('"');
                            // A container line is paired with the line right after it: the
                            // container line's fourth quoted piece is the thumbnail and the next
                            // line's is the full image. i is advanced here so the loop does not
                            // scan that next line again.
                            i++;
                            string[] realFields = lines[i].Split('"');
                            ScreenMapDic.Add("" + realLen, new ScreenshotMap()
                            {
                                thumb = thumbFields[3],
                                real = realFields[3]
                            });
                            realLen++;
                        }
                    }

                    // This second check clears what this run parsed, so a preview for the old name
                    // is not laid out under the new one.
                    if (mWebname == null || curWebname != mWebname)
                    {
                        ALog.D("已经变化了名字！忽略2");
                        ScreenMapDic.Clear();
                        return 0;
                    }
                }
                return realLen;
            });
        }

        /// <summary>
        /// Private, so StaticShow is the only way to create the window; it stays out of the taskbar
        /// and only the main form appears there.
        /// </summary>
        private OnlineDetailsForm(MainForm mainForm)
        {
            InitializeComponent();
            mMainForm = mainForm;
            this.ShowInTaskbar = false;
        }

        private void OnlineDetailsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing the name makes any fetch still running discard its result at its next
            // check.
            mWebname = null;
            RightFormControl.Closed();
        }

        private void OnlineDetailsForm_Move(object sender, EventArgs e)
        {
            // Only while sRightOpened is set does moving this form drag the main form, which is
            // kept 1000 pixels to the left.
            if (!RightFormControl.sRightOpened)
            {
                return;
            }
            var mainLocation = this.Location;
            mainLocation.X -= 1000;
            mMainForm.Location = mainLocation;
        }

        private void OnlineDetailsForm_Load(object sender, EventArgs e)
        {
            // Places the window 1000 pixels right of the main form, the reverse of the Move
            // handler's offset.
            var location = mMainForm.Location;
            location.X += 1000;
            this.Location = location;
        }

        /// <summary>
        /// Designer layout: the scrollable ScreenPanel sits in the single tab page of a tab
        /// control, 36 pixels down in a fixed 300 by 680 window.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OnlineDetailsForm));
            this.ScreenPanel = new CCWin.SkinControl.SkinPanel();
            this.tabControl1 = new MetroFramework.Controls.MetroTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ScreenPanel
            // 
            this.ScreenPanel.AutoScroll = true;
            this.ScreenPanel.BackColor = System.Drawing.Color.White;
            this.ScreenPanel.BackRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.ScreenPanel.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.ScreenPanel.DownBack = null;
            this.ScreenPanel.Location = new System.Drawing.Point(-3, 3);
            this.ScreenPanel.Margin = new System.Windows.Forms.Padding(0);
            this.ScreenPanel.MouseBack = null;
            this.ScreenPanel.Name = "ScreenPanel";
            this.ScreenPanel.NormlBack = null;
            this.ScreenPanel.RoundStyle = CCWin.SkinClass.RoundStyle.Bottom;
            this.ScreenPanel.Size = new System.Drawing.Size(300, 656);
            this.ScreenPanel.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(0, 36);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(300, 684);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.ScreenPanel);
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(292, 656);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "截图";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // OnlineDetailsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Coral;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(300, 680);
            this.CloseBoxSize = new System.Drawing.Size(30, 24);
            this.CloseDownBack = ((System.Drawing.Image)(resources.GetObject("$this.CloseDownBack")));
            this.CloseMouseBack = ((System.Drawing.Image)(resources.GetObject("$this.CloseMouseBack")));
            this.CloseNormlBack = ((System.Drawing.Image)(resources.GetObject("$this.CloseNormlBack")));
            this.Controls.Add(this.tabControl1);
            this.EffectBack = System.Drawing.Color.WhiteSmoke;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 680);
            this.MiniSize = new System.Drawing.Size(300, 680);
            this.Name = "OnlineDetailsForm";
            this.SkinOpacity = 0.96D;
            this.Text = "预览截图";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnlineDetailsForm_FormClosing);
            this.Load += new System.EventHandler(this.OnlineDetailsForm_Load);
            this.Move += new System.EventHandler(this.OnlineDetailsForm_Move);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private CCWin.SkinControl.SkinPanel ScreenPanel;
        private MetroFramework.Controls.MetroTabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
    }
}
