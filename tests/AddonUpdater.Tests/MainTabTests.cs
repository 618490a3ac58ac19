/*
 * Tests for the main tab and the helpers behind it: the web version check, the client zip download
 * with its MD5 check, theme choice, the picture fade, toc parsing, version comparison, the check
 * throttle and the XML settings. Many tests reset static fields on WebParser, UIRemoteInfo and
 * MainForm first, because those statics carry over from one test to the next.
 * TestEnv.Site.ToString() is called only to touch Site before anything is requested. The Answer
 * class stands in for both callback kinds and is polled until Done.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TelsaLix;
using TelsaLix.UI;
using TelsaLix.util;
using Xunit;

namespace AddonUpdater.Tests
{
    public class MainTabTests
    {
        /// <summary>
        /// Done is volatile because worker threads set it while the test thread polls it; Path
        /// stays null when a download fails.
        /// </summary>
        private class Answer : AsyncUtil.IAsyncCallback, IDownloadCallback
        {
            public volatile bool Done;
            public string Path;

            public void OnAsyncCallback(object info, bool mainThread) { Done = true; }
            public void OnDownloadSuccess(string path) { Path = path; Done = true; }
            public void OnDownloadFailed() { Done = true; }
        }

        /// <summary>
        /// Whole seconds since 1970-01-01 measured from local time, the scale that
        /// LastCheckWebParserTime is set on in these tests.
        /// </summary>
        private static long Now()
        {
            return Convert.ToInt64((DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds);
        }

        [Fact]
        public void StartCheckFlagsTheNewVersionAndAppliesTheTocLinks()
        {
            TestEnv.Site.ToString();
            // A zero last-check time lets the form's check run at once.
            WebParser.LastCheckWebParserTime = 0;
            UIRemoteInfo.sShowUpdateIcon = false;
            // Cleared so that the link asserted below can only have come from this check.
            UIRemoteInfo.sAutoDownloadLink1 = null;
            MainForm.sWowPath = "";
            using (MainForm form = new MainForm())
            {
                form.Show();
                Assert.True(TestEnv.WaitUntil(() => form.GetHasVersionUpdateLabel().Visible));
                Assert.False(form.GetVersionLabel().Visible);
                Assert.Equal("AddonUpdaterV0.9.2.zip", UIRemoteInfo.sUpdateZipName);
                Assert.Equal("https://media.forgecdn.net/files/addonupdater/AddonUpdaterV0.9.2.zip", UIRemoteInfo.sAutoDownloadLink1);
                // The client zip the toc names is fetched next.
                Assert.True(TestEnv.WaitUntil(() => TestEnv.Site.RequestLog().Contains("/files/addonupdater/AddonUpdaterV0.9.2.zip")));
            }
        }

        [Fact]
        public void ClientDownloadFallsBackToLinkTwoAndRejectsAnotherMd5()
        {
            TestEnv.Site.ToString();
            Answer check = new Answer();
            new WebParser(false).Start(check);
            Assert.True(TestEnv.WaitUntil(() => check.Done));

            // The suffix makes link one fail, so a file can only arrive through the fallback to
            // link two.
            string[] links = { UIRemoteInfo.sAutoDownloadLink1 + ".missing", UIRemoteInfo.sAutoDownloadLink2 };
            Answer good = new Answer();
            new DownloadNewZip().Download(good, links);
            Assert.True(TestEnv.WaitUntil(() => good.Done));
            Assert.True(File.Exists(good.Path));

            // An MD5 that the zip cannot match; with the same links, a null Path now means the
            // download was rejected.
            UIRemoteInfo.sUpdateZipMd5 = "0123456789abcdef0123456789abcdef";
            Answer bad = new Answer();
            new DownloadNewZip().Download(bad, links);
            Assert.True(TestEnv.WaitUntil(() => bad.Done));
            Assert.Null(bad.Path);
        }

        [Fact]
        public void ThemeChoiceIsSavedAndShownAfterRestart()
        {
            TestEnv.Site.ToString();
            using (Timer closer = new Timer { Interval = 200 })
            {
                // ChangeTheme says so in a message box; this closes it.
                closer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.Close());
                closer.Start();
                MainForm.ChangeTheme("Theme2Btn");
            }
            // The stored number is 2, read with a default of 1, so the default cannot pass the
            // check.
            Assert.Equal(2, XmlConfig.Get().Read("theme_number", 1));
            using (MainForm form = new MainForm())
            {
                // A new form picks up theme 2 and shows the colour 219, 90, 107.
                Assert.Equal(Color.FromArgb(219, 90, 107), form.BackColor);
            }
        }

        [Fact]
        public void EachFadeStepReleasesThePictureOfTheStepBefore()
        {
            using (PictureBox pic = new PictureBox())
            {
                ShowPictureCallback fade = new ShowPictureCallback(pic);
                fade.OnAsyncCallback("ShowOpacity1", true);
                Image first = pic.Image;
                fade.OnAsyncCallback("ShowOpacity2", true);
                // A released image has no size any more; the source pictures keep theirs.
                Assert.Throws<ArgumentException>(() => first.Width);
                // The source picture still reports its width of 300, so the fade disposed only its
                // own step image.
                Assert.Equal(300, MainAppInfoShower.RandowImages[MainAppInfoShower.sRandomPicIndex].Width);
            }
        }

        [Fact]
        public void UpdateInfoWithoutCategoryVersionStillLoads()
        {
            string toc = Path.Combine(TestEnv.NewDir("toc"), "AddonUpdater.toc");
            // The toc has no category version line, so CategoryVersion should fall back to 0.
            File.WriteAllText(toc, "##client_version:0.9.2\n##nga_link:http://nga.example/\n");
            TelsaLix.util.Version.WebParserInfo info = TelsaLix.util.Version.LoadFromLocalAddonUpdater(toc);
            Assert.Equal("http://nga.example/", info.NgaTLink);
            Assert.Equal(0, info.CategoryVersion);
        }

        [Fact]
        public void CompareVersionGoesByNumberThenByLength()
        {
            // Parts are compared as numbers: at the third part 2 > 1 wins, 10 > 9 beats the string
            // order, and equal prefixes rank the shorter version lower (-1).
            Assert.Equal(1, WebParser.CompareVersion("0.9.2", "0.9.1.0"));
            Assert.Equal(1, WebParser.CompareVersion("0.10", "0.9.9"));
            Assert.Equal(-1, WebParser.CompareVersion("0.9.1", "0.9.1.0"));
            Assert.Equal(0, WebParser.CompareVersion("0.9.1.0", "0.9.1.0"));
        }

        [Fact]
        public void WebCheckRunsAtMostOnceIn30Minutes()
        {
            TestEnv.Site.ToString();
            MainForm.sWowPath = "";
            using (MainForm form = new MainForm())
            {
                MainAppInfoShower shower = new MainAppInfoShower(form);
                // 1700 s ago is inside the 1800 s window, so onMax must leave the time unchanged;
                // 1801 s ago is outside it, so the time moves to now.
                long before = Now() - 1700;
                WebParser.LastCheckWebParserTime = before;
                shower.onMax();
                Assert.Equal(before, WebParser.LastCheckWebParserTime);

                WebParser.LastCheckWebParserTime = Now() - 1801;
                // Nulled so that a non-null MD5 can only come from the check this onMax starts.
                UIRemoteInfo.sUpdateZipMd5 = null;
                shower.onMax();
                Assert.True(WebParser.LastCheckWebParserTime >= Now() - 1);
                Assert.True(TestEnv.WaitUntil(() => UIRemoteInfo.sUpdateZipMd5 != null));
            }
        }

        [Fact]
        public void SettingsGiveTheDefaultForMissingKeysAndTheLastWrittenValue()
        {
            // A file that does not exist reads as null, and missing keys return the given default
            // in both string and int form.
            Assert.Null(new XmlConfigUtil(Path.Combine(TestEnv.NewDir("xml"), "none.xml")).Read("wow_path"));
            Assert.Equal("d", XmlConfig.Get().Read("hmain_missing", "d"));
            Assert.Equal(7, XmlConfig.Get().Read("hmain_missing", 7));

            // The second write replaces the first. A stored "3" parses for an int default, an
            // empty value counts as missing, and "abc", which does not parse, yields the int
            // default 1.
            XmlConfig.XML().Write("first", "hmain_key");
            XmlConfig.XML().Write("3", "hmain_key");
            XmlConfig.XML().Write("", "hmain_empty");
            XmlConfig.XML().Write("abc", "hmain_text");
            Assert.Equal("3", XmlConfig.XML().Read("hmain_key"));
            Assert.Equal(3, XmlConfig.Get().Read("hmain_key", 1));
            Assert.Equal("d", XmlConfig.Get().Read("hmain_empty", "d"));
            Assert.Equal(1, XmlConfig.Get().Read("hmain_text", 1));
        }
    }
}
