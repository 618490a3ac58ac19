/*
 * Tests for the explore tab. Each ThirdSourceLineControll row holds four controls, showing the
 * name, the installed state, the latest release and the check result. The check runs
 * asynchronously, so RowTexts waits until the fourth control no longer reads 检查中... before taking
 * the texts. The rows are checked against WoW folders built by TestEnv.NewWowDir and against the
 * test site, or against no site at all.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using TelsaLix.CustomView;
using TelsaLix.UI;
using TelsaLix.UI.ThirdSource;
using Xunit;

namespace AddonUpdater.Tests
{
    public class ThirdSourceTests
    {
        private static string[] RowTexts(Control row)
        {
            // The wait's result is ignored; on a timeout the texts are still read and the caller's
            // assertion fails on their content.
            TestEnv.WaitUntil(() => row.Controls[3].Text != "检查中...");
            return row.Controls.Cast<Control>().Select(c => c.Text).ToArray();
        }

        private static string SiteDate(long epoch)
        {
            // Site epoch seconds become a local date in the row's "最新发布 yyyy-MM-dd" form.
            return "最新发布 " + DateTimeOffset.FromUnixTimeSeconds(epoch).LocalDateTime.ToString("yyyy-MM-dd");
        }

        [Fact]
        public void ExploreTabRowsShowInstalledStateLatestReleaseAndUpdate()
        {
            TestEnv.Site.ToString();
            // NewWowDir takes pairs of folder name and toc text. ElvUI's AU_Info time 1500000000
            // is older than the site's 1549655100, so it has an update.
            string wow = TestEnv.NewWowDir(
                "ElvUI", "## Version: 10.00\n## AU_Info: {\"sv\":false,\"time\":\"1500000000\",\"name\":\"elvui\",\"loctm\":0}\n",
                "MeetingStone", "## Version: 80000.1\n");
            MainForm.sWowPath = "";
            using (MainForm form = new MainForm())
            {
                form.Show();
                // The folder is set only after Show, before the tab is selected.
                MainForm.sWowPath = wow;
                form.GetTableControl().SelectedIndex = MainForm.TAB_INDEX_THIRD;
                ThirdSourceLineControll[] rows = form.GetThirdTab().Controls.OfType<ThirdSourceLineControll>().ToArray();

                // stamped older than the site: update; a fresh unstamped folder: latest; no folder: not installed
                Assert.Equal(new[] { "集合石", "已安装 80000.1", SiteDate(1539055800), "已是最新" }, RowTexts(rows[0]));
                Assert.Equal(new[] { "ElvUI", "已安装 10.00", SiteDate(1549655100), "有更新" }, RowTexts(rows[1]));
                Assert.Equal(new[] { "Tukui", "未安装", SiteDate(1543230600), "可安装" }, RowTexts(rows[2]));
            }
        }

        [Fact]
        public void CheckWithoutTheSiteSaysSo()
        {
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            MainForm.sWowPath = TestEnv.NewWowDir();
            try
            {
                WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", 1);
                ThirdSourceLineControll row = new ThirdSourceLineControll(new TukuiUIFuncImp(), "Tukui");
                Assert.Equal(new[] { "Tukui", "未安装", "最新发布 未知", "检查异常" }, RowTexts(row));
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
            }
        }

        [Fact]
        public void RecommendationListsTheBasePackagesBesideTheMainForm()
        {
            TestEnv.Site.ToString();
            MainForm.sWowPath = "";
            using (MainForm form = new MainForm())
            {
                form.Show();
                RightFormControl.StaticShowRecommend(form);
                Form side = RightFormControl.sRecommendForm;
                // Four base packages, each with a label and an image.
                Assert.Equal(new[] { "爱不易", "大脚", "魔盒", "EUI" }, side.Controls.OfType<Label>().Select(l => l.Text).ToArray());
                Assert.Equal(4, side.Controls.OfType<PictureBox>().Count(p => p.Image != null));

                form.Location = new Point(40, 30);
                // The side form follows the main form, 1000 px to its right at the same height.
                Assert.Equal(new Point(1040, 30), side.Location);
                side.Close();
                // Closing clears the static reference to the side form.
                Assert.Null(RightFormControl.sRecommendForm);
            }
        }
    }
}
