/*
 * Drives the local-add-on tab end to end. Each UI test writes a throwaway game folder of add-on
 * folders with .toc files, saves its path in XmlConfig and builds a MainForm, then clicks buttons,
 * grid cells and menu items by raising their private handlers through TestEnv.Raise and
 * reflection. A WinForms timer answers every modal box with OK, and checks run against the site
 * behind TestEnv.Site, so tests wait on the scanner's statuses and
 * LocalCheckUpdateCache.IsChecking. Much of the state is static on MainForm (sWowPath,
 * sLocalScanner, sAddonSelfCheckCache, LocalRevertMenuStrip), so Start resets what an earlier test
 * left and Dispose lets background checks end first. The later tests call the scanner,
 * base-package detection, check functions, caches, toc writer and backup helper directly, without
 * a window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TelsaLix;
using TelsaLix.Local;
using TelsaLix.Model;
using TelsaLix.UI;
using Xunit;

namespace AddonUpdater.Tests
{
    /// <summary>
    /// The local tab (本地): WoW folder, list, check, update, delete, restore, folder buttons and reload
    /// through MainForm as the program starts it, then the rules they rest on.
    /// </summary>
    public class LocalTabTests : IDisposable
    {
        /// <summary>
        /// The form under test; only Start sets it, so Dispose skips cleanup for tests that never
        /// open a window.
        /// </summary>
        private MainForm mForm;
        /// <summary>
        /// Every 100 ms it sets DialogResult.OK on each modal form, which closes it; as a WinForms
        /// timer it ticks on the UI thread only while that thread pumps messages, as a modal box's
        /// own loop does.
        /// </summary>
        private Timer mAnswer;

        /// <summary>
        /// Toc text for a test folder; extra is appended after the Notes line, so callers pass a
        /// whole AU_Info line there, and the default empty extra gives a toc with no AU_Info.
        /// </summary>
        private static string Toc(string title, string extra = "")
        {
            return "## Interface: 80000\n## Title: " + title + "\n## Author: Alice\n## Notes: " + title + " notes\n" + extra;
        }

        /// <summary>
        /// With the default empty name this is the AddOns folder itself, since Path.Combine drops
        /// empty parts.
        /// </summary>
        private static string AddOns(string wow, string name = "")
        {
            return Path.Combine(wow, "Interface", "AddOns", name);
        }

        /// <summary>
        /// Sets each file directly in the folder, not in subfolders, to one fixed old write time,
        /// so the add-on reads as older than the site's copy.
        /// </summary>
        private static void MakeOld(string dir)
        {
            foreach (string f in Directory.GetFiles(dir))
            {
                File.SetLastWriteTime(f, new DateTime(2001, 1, 1));
            }
        }

        /// <summary>
        /// The program's start with wow_path saved, on the local tab; the user answers every
        /// message box with OK.
        /// </summary>
        private MainForm Start(string wow)
        {
            // Fails at once if the site behind TestEnv.Site has no port, before the form starts
            // any check.
            Assert.NotEqual(0, TestEnv.Site.Port);
            // These settings are written before new MainForm, which reads them as it starts; a
            // LocalRadioStatus of 0 puts the list filter on its first radio button, so every row
            // shows.
            XmlConfig.XML().Write(wow, "wow_path");
            XmlConfig.XML().Write("0", "LocalRadioStatus");
            XmlConfig.XML().Write("0", "LocalTitleSelectedIndex");
            // One window per run in the program: each test builds its own revert menu, and checks
            // of windows closed by other tests no longer count as running.
            MainForm.LocalRevertMenuStrip = null;
            // A renamed field makes GetField return null, and this line then throws.
            typeof(LocalCheckUpdateCache).GetField("mCountAddToPool", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 0);
            mForm = new MainForm();
            mAnswer = new Timer { Interval = 100 };
            mAnswer.Tick += (s, e) =>
            {
                // The open modals are copied first, so forms that close as a result cannot change
                // the collection under the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    f.DialogResult = DialogResult.OK;
                }
            };
            mAnswer.Start();
            mForm.GetTableControl().SelectedIndex = MainForm.TAB_INDEX_LOCAL;
            return mForm;
        }

        /// <summary>
        /// True once no scanned folder is still at BTN_DOING within 60000 ms; tests assert on it,
        /// so a check that never ends fails the test.
        /// </summary>
        private static bool WaitChecks()
        {
            return TestEnv.WaitUntil(ChecksDone, 60000);
        }

        private static bool ChecksDone()
        {
            // Only GetDirInfos is looked at, so folders in the ignore lists never hold this up.
            return MainForm.sLocalScanner.GetDirInfos().All(d => d.status != LocalListShower.BTN_DOING);
        }

        private static LocalShowInfo Row(string title)
        {
            // Null when no row has that title, which the reload test uses to see a folder not yet
            // picked up.
            return MainForm.sLocalScanner.pAllInfos.FirstOrDefault(i => i.Title == title);
        }

        private void ClickButton(string field)
        {
            // Looks up the private button field by name and raises its OnClick; a renamed field
            // makes GetField return null and this line throw.
            TestEnv.Raise(typeof(MainForm).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(mForm), "OnClick", EventArgs.Empty);
        }

        private void ClickCell(string title, string column = "LocalBtnColumn", string handler = "OnCellContentClick")
        {
            // The row index is the title's place in pAllInfos, so this assumes the grid shows rows
            // in that order; a missing title gives -1, which is raised as it is.
            DataGridView grid = mForm.GetLocalListGrid();
            int row = MainForm.sLocalScanner.pAllInfos.FindIndex(i => i.Title == title);
            TestEnv.Raise(grid, handler, new DataGridViewCellEventArgs(grid.Columns[column].Index, row));
        }

        public void Dispose()
        {
            if (mForm != null)
            {
                // Lets scanner checks and the cache check end before the timer and form go, so
                // none is still running when the next test resets the static state.
                TestEnv.WaitUntil(() => ChecksDone() && !LocalCheckUpdateCache.IsChecking(), 60000);
                mAnswer.Dispose();
                mForm.Dispose();
            }
        }

        [Fact]
        public void SavedWowFolderIsReadBackAtStart()
        {
            string wow = TestEnv.NewWowDir("Details", Toc("Details"));
            Start(wow);
            Assert.Equal(wow, MainForm.sWowPath);
            Assert.NotNull(Row("Details"));
        }

        [Fact]
        public void ChecksAnsweredFromTheCacheAtStartReachTheList()
        {
            string wow = TestEnv.NewWowDir("Details", Toc("Details"));
            // Local clock seconds since the Unix epoch; a query_time of now lets the cached entry
            // answer the check, and its updated of 1 is older than the toc just written, so the
            // row should end 最新.
            long now = (long)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds;
            MainForm.sAddonSelfCheckCache.Set("details", new AddonSelf { webname = "details", updated = "1", query_time = now });
            Start(wow);
            // The checks are answered from the cache at once, while no window is shown yet.
            System.Threading.Thread.Sleep(2000);
            Assert.True(WaitChecks());
            Assert.Equal("最新", Row("Details").Status);
        }

        [Fact]
        public void ListShowsTocFieldsAndBasePackageGoesToSmartIgnore()
        {
            // The four folders after Details make up the second marker set of the detection test,
            // so they go to smart ignore and only Details gets a grid row.
            string wow = TestEnv.NewWowDir("Details", Toc("Details"), "ElvUI", Toc("ElvUI"), "ElvUI_Config", Toc("ElvUI_Config"),
                "EuiGarrison", Toc("EuiGarrison"), "EuiScript", Toc("EuiScript"));
            Start(wow);

            LocalShowInfo details = Row("Details");
            Assert.Equal("Alice", details.Author);
            Assert.Equal("Details notes", details.Note);
            // The files were just written, so the row's update time starts with today's date as
            // yyyy-MM-dd.
            Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), details.Updatetime.Substring(0, 10));
            Assert.Equal(1, mForm.GetLocalListGrid().Rows.Count);
            // ElvUI_Config is ElvUI's secondary folder, so it has no row of its own.
            Assert.Equal(new[] { "ElvUI", "EuiGarrison", "EuiScript" }, MainForm.sLocalScanner.pSmartIgnoreInfos.Select(i => i.Title).OrderBy(t => t));
            Assert.Equal("EUI", BasePackage.BasePackageName);
            Assert.NotNull(mForm.GetBasePackagePic().Image);
        }

        [Fact]
        public void CheckMarksEachAddonAndUpdateFilterKeepsUpdates()
        {
            // Gone's AU_Info names a webname the site does not have, so its row is titled by that
            // name rather than by the folder.
            string wow = TestEnv.NewWowDir("Details", Toc("Details"), "Bagnon", Toc("Bagnon"), "MyThing", Toc("MyThing"),
                "Gone", Toc("Gone", "## AU_Info:{\"sv\":false,\"time\":\"1\",\"name\":\"no-such-addon\",\"loctm\":1}"));
            // Only Bagnon gets old files, so it alone should read 更新, while Details with new files
            // reads 最新.
            MakeOld(AddOns(wow, "Bagnon"));
            Start(wow);
            Assert.True(WaitChecks());

            Assert.Equal("最新", Row("Details").Status);
            Assert.Equal("更新", Row("Bagnon").Status);
            // MyThing matches no known webname, which gives 手动 without asking the site.
            Assert.Equal("手动", Row("MyThing").Status);
            Assert.Equal("异常", Row("no-such-addon").Status);
            // The second radio button narrows the grid to rows that can update.
            mForm.GetLocalRadioBtns()[1].PerformClick();
            DataGridView grid = mForm.GetLocalListGrid();
            Assert.Equal(new[] { "Bagnon" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["LocalAddonnameColumn"].Value));
        }

        [Fact]
        public void UpdateDownloadsStampsBacksUpAndEndsLatest()
        {
            string wow = TestEnv.NewWowDir("Bagnon", Toc("Bagnon"));
            MakeOld(AddOns(wow, "Bagnon"));
            Start(wow);
            Assert.True(WaitChecks());

            // Clicks the row's button cell; with an update pending this downloads, backs up and
            // replaces the add-on.
            ClickCell("Bagnon");
            // Waits both for the new status and for the end of the checks the update sets off.
            Assert.True(TestEnv.WaitUntil(() => Row("Bagnon") != null && Row("Bagnon").Status == "最新" && ChecksDone(), 60000));
            // The update stamps an AU_Info line with sv false into the toc; the time after it is
            // not checked.
            Assert.Contains("## AU_Info:{\"sv\":false,\"time\":\"", File.ReadAllText(AddOns(wow, "Bagnon/Bagnon.toc")));
            Assert.Single(Directory.GetFiles(Path.Combine(wow, "AddonUpdaterTemp", "AU备份"), "bagnon_*.zip"));

            // After the reload the folder counts as mine through its stamp, so the stamped time is
            // compared with the site's and must come out equal.
            ClickButton("LocalReloadBtn");
            Assert.True(WaitChecks());
            Assert.Equal("最新", Row("Bagnon").Status);
        }

        [Fact]
        public void ClickOnARowWhoseFolderWentInARescanDoesNothing()
        {
            string wow = TestEnv.NewWowDir("Details", Toc("Details"));
            Start(wow);
            Assert.True(WaitChecks());
            Assert.True(TestEnv.WaitUntil(() => !LocalCheckUpdateCache.IsChecking(), 30000));

            Directory.Delete(AddOns(wow, "Details"), true);
            MainForm.sLocalScanner.ScanLocalDirs();
            ClickCell("Details");
            ClickCell("Details", "LocalExpandsImageColumn");
            Assert.Equal("最新", Row("Details").Status);
        }

        /// <summary>
        /// Stands in for a list shower: logs when each download starts and ends, and frees its place
        /// as the showers do.
        /// </summary>
        private class DownloadLog : IDownloadStatusCallback
        {
            /// <summary>
            /// The real serial downloader, driven directly, with no list shower or form.
            /// </summary>
            public readonly DownloadSerialImp Downloader = new DownloadSerialImp();
            public readonly List<string> Events = new List<string>();

            public void OnDownloadProgress(object obj, int percent)
            {
                // Only the 0 % call is logged, so each download adds exactly one start; Events is
                // locked for every write and for the count DownloadAll waits on.
                lock (Events) if (percent == 0) Events.Add("start " + ((AddonObject)obj).webname);
            }

            public void OnDownloadCompleted(object obj, string zipPath, bool success)
            {
                lock (Events) Events.Add("end " + ((AddonObject)obj).webname);
                Downloader.AfterDownloadCompleted(obj, zipPath);
            }

            /// <summary>
            /// Asks for all at once, then waits until each has ended.
            /// </summary>
            public void DownloadAll(params string[] webnames)
            {
                // Target count: events already logged plus one start and one end per webname, e.g.
                // 0 + 2 × 3 = 6 for the first batch.
                int events = Events.Count + 2 * webnames.Length;
                foreach (string webname in webnames)
                {
                    // All requests go in before any wait, so a downloader that ran them together
                    // would interleave starts and ends.
                    Downloader.DownloadZip(null, new AddonObject { webname = webname, href = "/wow/addons/" + webname + "/download" }, this);
                }
                Assert.True(TestEnv.WaitUntil(() => { lock (Events) return Events.Count == events; }));
            }
        }

        [Fact]
        public void DownloadsRunOneAtATime()
        {
            // Touches TestEnv.Site before any download; no form is started in this test.
            TestEnv.Site.ToString();
            MainForm.sWowPath = TestEnv.NewWowDir();
            DownloadLog log = new DownloadLog();
            log.DownloadAll("bagnon", "details", "recount");
            log.DownloadAll("tomtom", "omnicc");
            // The first batch logs six events and the second reaches 6 + 4 = 10, so Skip(6) leaves
            // the second batch, which must alternate start and end per add-on.
            Assert.Equal(new[] { "start tomtom", "end tomtom", "start omnicc", "end omnicc" }, log.Events.Skip(6));
        }

        [Fact]
        public void DeleteRemovesTheAddonWithItsSecondaryFolders()
        {
            // DBM-Core and DBM-GUI make one add-on whose row is titled deadly-boss-mods, with
            // DBM-GUI as its secondary folder.
            string wow = TestEnv.NewWowDir("DBM-Core", Toc("DBM-Core"), "DBM-GUI", Toc("DBM-GUI"), "Details", Toc("Details"));
            Start(wow);
            Assert.True(WaitChecks());

            // A double-click on the name cell deletes; any confirmation box is answered by
            // mAnswer.
            ClickCell("deadly-boss-mods", "LocalAddonnameColumn", "OnCellDoubleClick");
            Assert.False(Directory.Exists(AddOns(wow, "DBM-Core")));
            Assert.False(Directory.Exists(AddOns(wow, "DBM-GUI")));
            Assert.Equal(new[] { "Details" }, MainForm.sLocalScanner.pAllInfos.Select(i => i.Title));
        }

        [Fact]
        public void RevertRestoresTheChosenBackup()
        {
            string wow = TestEnv.NewWowDir("Bagnon", Toc("Bagnon"));
            // sWowPath is set by hand because the backup is made before Start.
            MainForm.sWowPath = wow;
            LocalBackupAddonHelper.BackupAddon("bagnon", new List<string> { "Bagnon" });
            // Added after the backup: the restore must remove it, showing the folder is replaced,
            // not merged.
            File.WriteAllText(AddOns(wow, "Bagnon/new.lua"), "");
            Start(wow);
            Assert.True(WaitChecks());

            DataGridView grid = mForm.GetLocalListGrid();
            // Raises a right-button click on column 0 of row 0, the only row, before the menu's
            // revert item is clicked.
            TestEnv.Raise(grid, "OnCellMouseClick", new DataGridViewCellMouseEventArgs(0, 0, 1, 1, new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0)));
            mForm.GetLocalRightMouseMenuStrip().Items["LocalRightMouseRevertItem"].PerformClick();
            // LocalRevertMenuStrip is static and was cleared in Start, so this item comes from
            // this test's window.
            ToolStripItem v1 = MainForm.LocalRevertMenuStrip.Items["LocalFirstRevertItem"];
            Assert.StartsWith("bagnon_", v1.Text);
            v1.PerformClick();
            Assert.True(File.Exists(AddOns(wow, "Bagnon/Bagnon.toc")));
            Assert.False(File.Exists(AddOns(wow, "Bagnon/new.lua")));
        }

        [Fact]
        public void FolderButtonsOpenAddOnsAndBackupFolders()
        {
            string log = Path.Combine(TestEnv.NewDir("explorer"), "explorer.log");
            // Each folder button is expected to add one line, the folder it opens, to the file
            // EXPLORER_LOG names.
            Environment.SetEnvironmentVariable("EXPLORER_LOG", log);
            Start(TestEnv.NewWowDir("Details", Toc("Details")));

            ClickButton("OpenLocalAddonBtn");
            ClickButton("LocalBackUpBtn");
            Assert.True(TestEnv.WaitUntil(() => File.Exists(log) && File.ReadAllLines(log).Length == 2));
            // Both sides are sorted, so the two openings may land in either order.
            Assert.Equal(new[] { MainForm.GetLocalAddonsDir(), MainForm.GetLocalBackupsDir() }.OrderBy(d => d), File.ReadAllLines(log).OrderBy(d => d));
        }

        [Fact]
        public void ManualJumpsToOnlineSearchForTheFolderName()
        {
            string wow = TestEnv.NewWowDir("MyThing", Toc("MyThing"));
            Start(wow);
            Assert.True(WaitChecks());

            ClickCell("MyThing");
            // A manual row's button moves to the remote tab with the folder name as search text.
            Assert.Equal(MainForm.TAB_INDEX_REMOTE, mForm.GetTableControl().SelectedIndex);
            Assert.Equal("MyThing", mForm.GetSearchBox().Text);
        }

        [Fact]
        public void ReloadRescansAndRechecksButNotWhileChecking()
        {
            string wow = TestEnv.NewWowDir("Details", Toc("Details"));
            Start(wow);
            Directory.CreateDirectory(AddOns(wow, "Recount"));
            File.WriteAllText(AddOns(wow, "Recount/Recount.toc"), Toc("Recount"));

            // This reload comes while the start-up checks still run, so it is ignored and Recount
            // stays unlisted.
            ClickButton("LocalReloadBtn");
            Assert.Null(Row("Recount"));
            Assert.True(TestEnv.WaitUntil(() => ChecksDone() && !LocalCheckUpdateCache.IsChecking(), 60000));
            // Only once the checks have ended does a reload scan the new folder and check it.
            ClickButton("LocalReloadBtn");
            Assert.True(TestEnv.WaitUntil(() => Row("Recount") != null && Row("Recount").Status == "最新", 60000));
        }

        [Fact]
        public void TocIsReadWithAndWithoutAuInfo()
        {
            // Both folders name webname bagnon; the one with sv true counts as the secondary and
            // goes to the ignore list.
            string wow = TestEnv.NewWowDir("Bagnon", Toc("Bagnon", "## AU_Info:{\"sv\":false,\"time\":\"100\",\"name\":\"bagnon\",\"loctm\":200}"),
                "Bagnon_Options", Toc("x", "## AU_Info:{\"sv\":true,\"time\":\"100\",\"name\":\"bagnon\",\"loctm\":200}"),
                "Details", Toc("Details"), "MyThing", Toc("MyThing"), "NoToc", "");
            // NoToc is made with an empty toc that is then deleted, so the scan must skip a folder
            // with no toc.
            File.Delete(AddOns(wow, "NoToc/NoToc.toc"));
            // Details has no AU_Info, so its local time comes from the toc's write time, fixed
            // here.
            File.SetLastWriteTime(AddOns(wow, "Details/Details.toc"), new DateTime(2001, 1, 1));
            MainForm.sWowPath = wow;
            // A fresh scanner replaces the static one, so nothing from earlier tests is in its
            // lists.
            MainForm.sLocalScanner = new LocalScanner();
            MainForm.sLocalScanner.ScanLocalDirs();

            Dictionary<string, DirInfo> dirs = MainForm.sLocalScanner.GetDirInfos().ToDictionary(d => d.dirname);
            Assert.Equal(new[] { "Bagnon", "Details", "MyThing" }, dirs.Keys.OrderBy(k => k));
            Assert.True(dirs["Bagnon"].mine);
            Assert.Equal("100", dirs["Bagnon"].updated);
            // With AU_Info present, localUpdatedTime is taken from loctm, not from time.
            Assert.Equal(200, dirs["Bagnon"].localUpdatedTime);
            Assert.Equal("Bagnon_Options", MainForm.sLocalScanner.GetIngoreDirInfos().Single().dirname);
            Assert.False(dirs["Details"].mine);
            Assert.Equal("details", dirs["Details"].webname);
            // The expected value is the local write time read as if it were UTC seconds since the
            // epoch, the local clock reading rather than the instant.
            Assert.Equal((long)(new DateTime(2001, 1, 1) - new DateTime(1970, 1, 1)).TotalSeconds, dirs["Details"].localUpdatedTime);
            // An unknown folder name leaves webname empty and the status 手动 straight from the
            // scan.
            Assert.Equal("", dirs["MyThing"].webname);
            Assert.Equal("手动", dirs["MyThing"].status);
        }

        [Fact]
        public void BasePackageDetectionTakesTheFirstCompleteMarkerSet()
        {
            // Marker folders of the first set (eight) and the second (four).
            string[] aby = { "163UI_Buff", "163UI_Chat", "163UI_ChatHistory", "163UI_CombatTimer", "163UI_EncounterLootPlus", "163UI_MoreOptions", "163UI_Plugins", "163UI_TeamStats" };
            string[] eui = { "ElvUI", "ElvUI_Config", "EuiGarrison", "EuiScript" };
            // NewWowDir takes folder and toc pairs, so each name is followed by its toc text.
            MainForm.sWowPath = TestEnv.NewWowDir(aby.Concat(eui).SelectMany(d => new[] { d, Toc(d) }).ToArray());
            // Both sets are complete here, and the first one is taken.
            BasePackage.SetCurrentSmartIgnoreBase();
            Assert.Equal("爱不易", BasePackage.BasePackageName);

            // One missing marker breaks the first set, so detection falls to the second, which
            // brings its own ignore list.
            Directory.Delete(AddOns(MainForm.sWowPath, "163UI_Chat"), true);
            BasePackage.SetCurrentSmartIgnoreBase();
            Assert.Equal("EUI", BasePackage.BasePackageName);
            Assert.Contains("DBM-Core", BasePackage.SmartIgnoreDirList);

            // With no complete set, the name is null and the ignore list empty.
            Directory.Delete(AddOns(MainForm.sWowPath, "EuiScript"), true);
            BasePackage.SetCurrentSmartIgnoreBase();
            Assert.Null(BasePackage.BasePackageName);
            Assert.Empty(BasePackage.SmartIgnoreDirList);
        }

        [Fact]
        public void UpdateComparesAuInfoTimeForMineAndNewestFileForOthers()
        {
            string wow = TestEnv.NewWowDir("Rule", Toc("Rule"));
            // Seconds since the epoch for a fixed past time, used as the site's updated value.
            long web = (long)(new DateTime(2010, 1, 1) - new DateTime(1970, 1, 1)).TotalSeconds;
            // A query_time of web * 2 lies well after the present; the checks below answer from
            // this entry.
            MainForm.sAddonSelfCheckCache.Set("rule-test-addon", new AddonSelf { webname = "rule-test-addon", updated = "" + web, query_time = web * 2 });
            // Runs a check synchronously on the test thread and returns its mHasUpdate: 1 for an
            // update, 0 for none.
            Func<CheckMineFunc, int> check = f =>
            {
                f.DoInBackground("rule-test-addon");
                return f.mHasUpdate;
            };
            Func<string, DirInfo> mine = updated => new DirInfo { webname = "rule-test-addon", mine = true, updated = updated };

            // For mine, AU_Info's updated is compared with the site's: one second older gives 1,
            // equal gives 0.
            Assert.Equal(1, check(new CheckMineFunc(new MyCollection { obj = mine("" + (web - 1)) }, null)));
            Assert.Equal(0, check(new CheckMineFunc(new MyCollection { obj = mine("" + web) }, null)));
            // Not mine: the folder's files decide, and just written they are newer than the site's
            // time.
            DirInfo other = new DirInfo { webname = "rule-test-addon", fullPath = AddOns(wow, "Rule") };
            Assert.Equal(0, check(new CheckNotMineButKnownNameFunc(new MyCollection { obj = other }, null)));
            MakeOld(AddOns(wow, "Rule"));
            Assert.Equal(1, check(new CheckNotMineButKnownNameFunc(new MyCollection { obj = other }, null)));

            // Files an hour older than the site's time, on a machine ahead of UTC.
            string zone = Environment.GetEnvironmentVariable("TZ");
            // TZ is changed and ClearCachedData called so the zone is read anew; finally undoes
            // both for the tests that follow.
            Environment.SetEnvironmentVariable("TZ", "Asia/Shanghai");
            TimeZoneInfo.ClearCachedData();
            try
            {
                foreach (string f in Directory.GetFiles(AddOns(wow, "Rule")))
                {
                    // UTC write times one hour before web; the check must still see them as older.
                    File.SetLastWriteTimeUtc(f, new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(web - 3600));
                }
                Assert.Equal(1, check(new CheckNotMineButKnownNameFunc(new MyCollection { obj = other }, null)));
            }
            finally
            {
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
        }

        [Fact]
        public void DetailCacheFileSkipsBrokenLinesAndKeepsTheLastOfARepeat()
        {
            // Touches the shared cache first, before its file is written by hand.
            MainForm.sAddonSelfCheckCache.ToString();
            string path = Path.Combine(Utils.GetCurrentAppPath("wowAddonCache"), "addonSelfCacheList.txt");
            // The first and third entries repeat bagnon with updated 1 then 2, between them is a
            // blank line, and the last entry is cut off mid-value.
            File.WriteAllText(path, "{\"webname\":\"bagnon\",\"updated\":\"1\"}\n\n{\"webname\":\"bagnon\",\"updated\":\"2\"}\n{\"webname\":\"deta");
            try
            {
                // A new cache reads the file: the later bagnon wins and the broken line yields no
                // deta entry.
                AddonSelfCache cache = new AddonSelfCache();
                Assert.Equal("2", cache.Get("bagnon").updated);
                Assert.Null(cache.Get("deta"));
            }
            finally
            {
                // Deleted so caches built later do not load these entries.
                File.Delete(path);
            }
        }

        [Fact]
        public void TocKeepsItsFieldsAndLinesOverRepeatedFlushes()
        {
            string toc = Path.Combine(TestEnv.NewDir("toc"), "A.toc");
            File.WriteAllText(toc, "## Title: A\n-- comment\nA.lua\n");
            TelsaLix.util.FileOperator fo = new TelsaLix.util.FileOperator(toc);
            // The file is loaded before any Set.
            fo.ReLoadFile();
            // Each Set with true writes the file at once; the second write must keep the comment
            // and file lines and the first field, and new fields are appended as "## Key:Value"
            // with no space after the colon.
            fo.Set("X", "1", true);
            fo.Set("Y", "2", true);
            Assert.Equal(new[] { "## Title: A", "-- comment", "A.lua", "## X:1", "## Y:2" }, File.ReadAllLines(toc));
        }

        [Fact]
        public void BackupIsNamedByWebnameAndTimeAndKeepsTwo()
        {
            string wow = TestEnv.NewWowDir("Bagnon", Toc("Bagnon"));
            MainForm.sWowPath = wow;
            string backups = Path.Combine(wow, "AddonUpdaterTemp", "AU备份");
            Directory.CreateDirectory(backups);
            // Two earlier bagnon backups and one for another webname.
            foreach (string old in new[] { "bagnon_20180101-00-00-00.zip", "bagnon_20180102-00-00-00.zip", "details_20180101-00-00-00.zip" })
            {
                File.WriteAllText(Path.Combine(backups, old), "");
            }

            // A third bagnon backup leaves two: the oldest seeded one goes.
            LocalBackupAddonHelper.BackupAddon("bagnon", new List<string> { "Bagnon" });
            List<string> kept = LocalBackupAddonHelper.GetBackupAddon("bagnon").Select(Path.GetFileName).ToList();
            Assert.Equal(2, kept.Count);
            // Kept oldest first: the remaining seeded zip, then the new one, named webname_ plus
            // an eight-digit day and three two-digit time parts.
            Assert.Equal("bagnon_20180102-00-00-00.zip", kept[0]);
            Assert.Matches(@"^bagnon_\d{8}-\d\d-\d\d-\d\d\.zip$", kept[1]);
            // The other webname's backup is left alone.
            Assert.True(File.Exists(Path.Combine(backups, "details_20180101-00-00-00.zip")));
        }
    }
}
