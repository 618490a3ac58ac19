/*
 * Tests for the online tab: category and sub-category browsing, search, paging, installing, the
 * screenshot side form, pager layout, the page cache, search page counts and action-button states.
 * The UI tests build their window through NewShownForm, which clears the page cache, points
 * wow_path at a fresh folder and waits for the first listing of 4 rows. Loads are asynchronous, so
 * every action is followed by WaitLoaded or a poll on the static SIsWebLoading flag. Some tests
 * reach the private list shower and its members by reflection to set up states that clicks alone
 * cannot reach. The non-UI tests call the cache, search loader and Info helpers directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TelsaLix;
using TelsaLix.Curse;
using TelsaLix.Local;
using TelsaLix.Model;
using TelsaLix.UI;
using TelsaLix.util;
using Xunit;

namespace AddonUpdater.Tests
{
    public class OnlineTabTests
    {
        private static void ClearPageCache()
        {
            // Emptying pageCache makes listings come from the test site rather than from pages an
            // earlier test saved.
            Utils.DelectDir(Utils.GetCurrentAppPath("pageCache"), false);
        }

        /// <summary>
        /// The window on a new WoW folder, shown on the online tab, after its first listing (all
        /// add-ons, page 1) came.
        /// </summary>
        private static MainForm NewShownForm()
        {
            TestEnv.Site.ToString();
            ClearPageCache();
            // Each window gets a new WoW folder, so add-ons installed by earlier tests do not
            // change the button states.
            XmlConfig.XML().Write(TestEnv.NewWowDir(), "wow_path");
            MainForm.LocalRevertMenuStrip = null;
            MainForm form = new MainForm();
            form.Show();
            form.GetTableControl().SelectedIndex = MainForm.TAB_INDEX_REMOTE;
            // 4 rows is one full page, since the site lists 4 add-ons per page.
            WaitLoaded(form, 4);
            return form;
        }

        private static string[] Names(MainForm form)
        {
            // The names shown in the grid, in row order.
            return form.GetAddonGrid().Rows.Cast<DataGridViewRow>().Select(r => r.Cells["OLAddonnameColumn"].Value.ToString()).ToArray();
        }

        private static string Pager(MainForm form)
        {
            // Pager buttons joined by spaces; the current page is bracketed, as in "[1] 2 3 4",
            // and an empty panel gives "".
            return string.Join(" ", form.GetAddonPagePanel().Controls.Cast<Control>().Select(c => c.Text));
        }

        /// <summary>
        /// Waits until the load started by an action is shown.
        /// </summary>
        private static void WaitLoaded(MainForm form, int rows)
        {
            // Both conditions are needed: the flag alone may be read before a load starts, and the
            // row count alone may still match the old page.
            Assert.True(TestEnv.WaitUntil(() => !MainForm.SIsWebLoading && form.GetAddonGrid().Rows.Count == rows));
        }

        [Fact]
        public void CategoriesListTheirAddonsAndPageButtonsLoadPages()
        {
            using (MainForm form = NewShownForm())
            {
                ImgComboBox first = (ImgComboBox)form.Controls.Find("FirstCategoryBox", true)[0];
                ImgComboBox second = (ImgComboBox)form.Controls.Find("SecondCategoryBox", true)[0];
                Assert.Equal("全部插件", ((ComboBoxItem)first.Items[0]).Value);
                Assert.Equal("[1] 2 3 4", Pager(form));
                string[] pageOne = Names(form);

                ((Button)form.GetAddonPagePanel().Controls.Find("pageNum2", false)[0]).PerformClick();
                Assert.True(TestEnv.WaitUntil(() => !MainForm.SIsWebLoading && Pager(form) == "1 [2] 3 4"));
                // Page two shares no add-on names with page one, so a different page really
                // loaded.
                Assert.Empty(Names(form).Intersect(pageOne));

                first.SelectedIndex = first.Items.Cast<ComboBoxItem>().ToList().FindIndex(i => i.Value == "地图与小地图");
                // Setting SelectedIndex does not load anything; the dropdown-closed handler starts
                // the load.
                TestEnv.Raise(first, "OnDropDownClosed", EventArgs.Empty);
                WaitLoaded(form, 2);
                // The second box is refilled with the sub-categories of the chosen first category.
                Assert.Equal(new[] { "全部", "坐标" }, second.Items.Cast<ComboBoxItem>().Select(i => i.Value));
                second.SelectedIndex = 1;
                TestEnv.Raise(second, "OnDropDownClosed", EventArgs.Empty);
                WaitLoaded(form, 1);
                Assert.Equal(new[] { "TomTom" }, Names(form));
                // The request log shows that the sub-category's own path was fetched.
                Assert.Contains("/wow/addons/map-minimap/coords", TestEnv.Site.RequestLog());
            }
        }

        [Fact]
        public void SearchPagesAndASecondSearchMeanwhileSaysWait()
        {
            using (MainForm form = NewShownForm())
            {
                form.GetSearchBox().Text = "e";
                // The second click comes while the first search still loads, which shows the error
                // label; the label hides once the load finishes.
                form.GetSearchBox().CustomButton.PerformClick();
                form.GetSearchBox().CustomButton.PerformClick();
                Assert.True(form.GetSearchErrLabel().Visible);
                WaitLoaded(form, 4);
                Assert.False(form.GetSearchErrLabel().Visible);
                Assert.Equal("[1] 2 3 4", Pager(form));

                ((Button)form.GetAddonPagePanel().Controls.Find("pageNum2", false)[0]).PerformClick();
                Assert.True(TestEnv.WaitUntil(() => !MainForm.SIsWebLoading && Pager(form) == "1 [2] 3 4"));
                Assert.Equal(4, form.GetAddonGrid().Rows.Count);
                // Paging a search sends the search words together with the page number.
                Assert.Contains("search?search=e&wow-addons-page=2", TestEnv.Site.RequestLog());
            }
        }

        [Fact]
        public void InstallFromTheListEndsAtLatest()
        {
            using (MainForm form = NewShownForm())
            {
                form.GetSearchBox().Text = "Bagnon";
                form.GetSearchBox().CustomButton.PerformClick();
                WaitLoaded(form, 1);
                DataGridViewCell action = form.GetAddonGrid().Rows[0].Cells["OLActionButtonColumn"];
                Assert.Equal("安装", action.Value);
                // A click is refused while a local check runs (checks left by earlier windows count for 20 s).
                Assert.True(TestEnv.WaitUntil(() => !LocalCheckUpdateCache.IsChecking(), 30000));

                // A click on the 安装 cell starts the install, and the cell must reach 最新 within 60
                // s.
                TestEnv.Raise(form.GetAddonGrid(), "OnCellContentClick", new DataGridViewCellEventArgs(action.ColumnIndex, 0));
                Assert.True(TestEnv.WaitUntil(() => "最新".Equals(form.GetAddonGrid().Rows[0].Cells["OLActionButtonColumn"].Value), 60000));
                string toc = Path.Combine(MainForm.sWowPath, "Interface", "AddOns", "Bagnon", "Bagnon.toc");
                // The installed toc carries an AU_Info line.
                Assert.Contains("## AU_Info:", File.ReadAllText(toc));
                Assert.True(TestEnv.WaitUntil(() => form.GetLocalListGrid().Rows.Cast<DataGridViewRow>().Any(r => "Bagnon".Equals(r.Cells["LocalAddonnameColumn"].Value))));
                // Waits for the check the install started, so later tests are not refused.
                Assert.True(TestEnv.WaitUntil(() => !LocalCheckUpdateCache.IsChecking()));
            }
        }

        [Fact]
        public void AnUnzipFailureWhileThePageReloadsShowsOnTheReloadedRow()
        {
            using (MainForm form = NewShownForm())
            {
                // The shower and the list it loaded are private, so they are read by reflection.
                object shower = typeof(MainForm).GetField("mAddonListShower", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                List<AddonObject> list = (List<AddonObject>)shower.GetType().GetField("mLoadedAddonList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(shower);
                AddonObject addon = list[1];
                // The loader refills the list under its lock, so the list still holds the add-on
                // while the reload has cleared the rows.
                lock (list)
                {
                    ((Button)form.GetAddonPagePanel().Controls.Find("pageNum1", false)[0]).PerformClick();
                    Assert.Equal(0, form.GetAddonGrid().Rows.Count);
                    // The second add-on's unzip completes with null as its second argument; after
                    // the reload its row must show 异常.
                    shower.GetType().GetMethod("OnUnZipAndInsertInfoCompleted").Invoke(shower, new object[] { addon, null });
                }
                WaitLoaded(form, 4);
                Assert.Equal("异常", form.GetAddonGrid().Rows[1].Cells["OLActionButtonColumn"].Value);
            }
        }

        [Fact]
        public void PreviewColumnShowsCoverDescriptionAndShotsBesideTheWindow()
        {
            using (MainForm form = NewShownForm())
            {
                form.GetSearchBox().Text = "Bagnon";
                form.GetSearchBox().CustomButton.PerformClick();
                WaitLoaded(form, 1);
                int preview = form.GetAddonGrid().Columns["OnlineExpandsColumn"].Index;
                // The preview column opens the side form for that row's add-on.
                TestEnv.Raise(form.GetAddonGrid(), "OnCellContentClick", new DataGridViewCellEventArgs(preview, 0));

                // sRightForm is static, and its title ends with the add-on's web name.
                Form side = RightFormControl.sRightForm;
                Assert.Equal("截图预览 - bagnon", side.Text);
                Control panel = side.Controls.Find("ScreenPanel", true)[0];
                // The cover, the description, then one box per screenshot of the add-on's page.
                Assert.True(TestEnv.WaitUntil(() => panel.Controls.Count == 4));
                Assert.Equal("Merges all your bags into one single window", panel.Controls.OfType<RichTextBox>().Single().Text);
                Assert.Contains("/wow/addons/bagnon/screenshots", TestEnv.Site.RequestLog());
                side.Close();
            }
        }

        [Fact]
        public void PagerShowsEveryPageOrFiveWithGaps()
        {
            using (MainForm form = NewShownForm())
            {
                object shower = typeof(MainForm).GetField("mAddonListShower", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                // UpdateDataFillPageGroup takes the total page count, then the current page.
                MethodInfo fill = shower.GetType().GetMethod("UpdateDataFillPageGroup", BindingFlags.NonPublic | BindingFlags.Instance);
                Func<int, int, string> pager = (total, current) =>
                {
                    fill.Invoke(shower, new object[] { total, current });
                    return Pager(form);
                };
                // 1 page gives no buttons and 6 pages show them all. For 12 pages, page 4 shows 1
                // to 5 and the last page, page 6 shows 4 to 8 between gaps, and page 10 shows 8 to
                // the end.
                Assert.Equal("", pager(1, 1));
                Assert.Equal("1 [2] 3 4 5 6", pager(6, 2));
                Assert.Equal("1 2 3 [4] 5 ... 12", pager(12, 4));
                Assert.Equal("1 ... 4 5 [6] 7 8 ... 12", pager(12, 6));
                Assert.Equal("1 ... 8 9 [10] 11 12", pager(12, 10));
            }
        }

        [Fact]
        public void PageCacheIsMissingThenCurrentThenStale()
        {
            // A fresh key has no cache file, so the first read misses with NONE_NETWORK.
            string key = "/wow/addons/" + Guid.NewGuid().ToString("N");
            int total;
            CacheLoadType type;
            Assert.Null(OnLinePageCache.GetCacheCategoryList(key, out total, out type, 2));
            Assert.Equal(CacheLoadType.NONE_NETWORK, type);

            // Saved as page 2 of 3 pages.
            OnLinePageCache.SaveCategoryPageToCache(new List<AddonObject> { new AddonObject { webname = "bagnon", addonname = "Bagnon" } }, key, 3, 2);
            List<AddonObject> page = OnLinePageCache.GetCacheCategoryList(key, out total, out type, 2);
            Assert.Equal(CacheLoadType.NONE, type);
            Assert.Equal(3, total);
            Assert.Equal("bagnon", page.Single().webname);
            // Another page, or the same text as search words, is not that page.
            Assert.Null(OnLinePageCache.GetCacheCategoryList(key, out total, out type, 1));
            Assert.Null(OnLinePageCache.GetCacheQueryWordsList(key, out total, out type, 2));

            // The file is found by the key's part after "/wow/addons/", which is 12 characters
            // long.
            string file = Directory.GetFiles(Utils.GetCurrentAppPath("pageCache")).Single(f => f.Contains(key.Substring(12)));
            // Backdating by ExpireTime plus 60 s makes the entry stale: the page is still
            // returned, but with the type ONLINE.
            File.SetLastWriteTime(file, DateTime.Now.AddSeconds(-OnLinePageCache.ExpireTime - 60));
            Assert.Equal("bagnon", OnLinePageCache.GetCacheCategoryList(key, out total, out type, 2).Single().webname);
            Assert.Equal(CacheLoadType.ONLINE, type);
        }

        [Theory]
        [InlineData("e", 4)]    // 14 found, 4 on a page: 4 pages, the last part-filled
        [InlineData("or", 2)]   // 8 found, 4 on a page: the last page is full
        [InlineData("ui", 1)]   // all found on this page
        [InlineData("zzz", 0)]  // no result header
        public void SearchPageCountComesFromTheFirstPage(string words, int pages)
        {
            TestEnv.Site.ToString();
            ClearPageCache();
            List<AddonObject> list = new List<AddonObject>();
            // The total starts at -1, so the 0 expected for "zzz" shows it was set.
            int total = -1;
            LoadCurseSearchSync.Do(list, new LoadCurseSearchInfo { SearchWords = words, TagetPageNum = 1 }, ref total);
            Assert.Equal(pages, total);
        }

        [Fact]
        public void ButtonStatusIsInstallUpdateOrLatest()
        {
            AddonObject web = new AddonObject { webname = "bagnon", updated = "1552000000" };
            // No local folders gives 安装.
            Assert.Equal("安装", Info.GetBtnStatUnsafe(web, new List<DirInfo>()));
            // Installed by this program: its AU_Info time; otherwise the folder's file time.
            Assert.Equal("最新", Info.GetBtnStatUnsafe(web, new List<DirInfo> { new DirInfo { mine = true, updated = "1552000000" } }));
            // An add-on stamped by this program is judged by its stamped time, here 1551000000
            // against 1552000000, even though its file time is newer.
            Assert.Equal("更新", Info.GetBtnStatUnsafe(web, new List<DirInfo> { new DirInfo { mine = true, updated = "1551000000", localUpdatedTime = 1553000000 } }));
            Assert.Equal("更新", Info.GetBtnStatUnsafe(web, new List<DirInfo> { new DirInfo { localUpdatedTime = 1551000000 } }));
            // With several folders, any one newer than the web time (1553000000 > 1552000000)
            // makes it 最新.
            Assert.Equal("最新", Info.GetBtnStatUnsafe(web, new List<DirInfo> { new DirInfo { localUpdatedTime = 1551000000 }, new DirInfo { localUpdatedTime = 1553000000 } }));

            Assert.True(Info.CanBtnStatClick("安装") && Info.CanBtnStatClick("更新") && Info.CanBtnStatClick("最新"));
            // States meaning wait, progress, tidying or failure cannot be clicked.
            Assert.False(Info.CanBtnStatClick("等待...") || Info.CanBtnStatClick("45%") || Info.CanBtnStatClick("整理...") || Info.CanBtnStatClick("异常"));
        }
    }
}
