/*
 * Tests of the main window. Some tests build MainForm directly and read it. Others run it under
 * Application.Run, where WinForms Timers drive the steps from inside the message loop. The Field
 * helper reads private controls by reflection, and TestEnv.WaitUntil polls values that the form
 * sets later. The tray test starts an openbox process and ends by checking that the exit item
 * disposes both the form and its NotifyIcon. The error test calls Program's private
 * thread-exception handler and reads the day's log file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TelsaLix;
using TelsaLix.UI;
using Xunit;

namespace AddonUpdater.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void MainWindowIsBuiltWithItsFiveTabsAndAsksForAWowFolderItCannotFind()
        {
            // An empty wow_path makes the form's start-up folder lookup come up empty, which sets
            // the label checked below.
            XmlConfig.XML().Write("", "wow_path");
            using (MainForm form = new MainForm())
            {
                // TabPageCollection is non-generic, hence the Cast; the captions come back in
                // display order.
                string[] tabs = form.GetTableControl().TabPages.Cast<System.Windows.Forms.TabPage>().Select(p => p.Text).ToArray();
                Assert.Equal(new[] { "主页", "本地", "浏览", "探索", "赞赏" }, tabs);
                Assert.Equal("AU插件更新器", form.Text);
                Control wowPath = form.Controls.Find("wowPath", true)[0];
                // The label is filled after construction, so the text is polled instead of read
                // once.
                Assert.True(TestEnv.WaitUntil(() => wowPath.Text == "找不到WOW目录，请自行设置"));
            }
        }

        /// <summary>
        /// Reads a private instance field by name; a misspelt name gives a null FieldInfo and a
        /// NullReferenceException.
        /// </summary>
        private static object Field(MainForm form, string name)
        {
            return typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// Minimising needs a window manager, so one runs on the test display for this test. The
        /// form runs in Application.Run as in Program.Main, and 退出 must end that loop.
        /// </summary>
        [Fact]
        public void ClosingGoesToTheTrayAndDoubleClickOrShowRestoresAndExitEnds()
        {
            MainForm.sWowPath = "";
            // openbox runs without the shell so the Process handle is its own, and it is killed in
            // the finally below.
            using (Process wm = Process.Start(new ProcessStartInfo("openbox") { UseShellExecute = false }))
            using (MainForm form = new MainForm())
            using (Timer steps = new Timer { Interval = 100 })
            {
                NotifyIcon icon = (NotifyIcon)Field(form, "AppNotifyIcon");
                bool iconDisposed = false;
                icon.Disposed += (s, e) => iconDisposed = true;
                Exception failure = null;
                // The handler runs on the UI thread once Application.Run pumps messages; it stops
                // the timer first so the whole sequence runs only once.
                steps.Tick += (s, e) =>
                {
                    steps.Stop();
                    try
                    {
                        // Two rounds: the first restores from a tray double-click, the second from
                        // the Show menu item, and each starts by proving that Close hides rather
                        // than disposes.
                        for (int i = 0; i < 2; i++)
                        {
                            // Closed again until the window manager, just started, has minimised it.
                            Assert.True(TestEnv.WaitUntil(() => { form.Close(); return !form.ShowInTaskbar; }));
                            Assert.False(form.IsDisposed);
                            if (i == 0)
                            {
                                // A left-button double-click (clicks = 2) is passed to
                                // OnMouseDoubleClick by name.
                                TestEnv.Raise(icon, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                            }
                            else
                            {
                                ((ToolStripMenuItem)Field(form, "ShowToolStripMenuItem")).PerformClick();
                            }
                            Assert.True(form.ShowInTaskbar);
                        }
                        ((ToolStripMenuItem)Field(form, "ExitToolStripMenuItem")).PerformClick();
                    }
                    catch (Exception ex)
                    {
                        // The exception is kept and the form disposed so Application.Run returns
                        // and the Assert.Null below reports it, instead of the loop waiting
                        // forever.
                        failure = ex;
                        form.Dispose();
                    }
                };
                steps.Start();
                try
                {
                    Application.Run(form);
                }
                finally
                {
                    // Kills openbox even if Run throws, so it never outlives the test.
                    wm.Kill();
                }
                Assert.Null(failure);
                // Run has returned with the form disposed, and the tray icon is gone with it.
                Assert.True(form.IsDisposed);
                Assert.True(iconDisposed);
            }
        }

        [Fact]
        public void AnUnhandledUiExceptionShowsTheErrorBoxAndIsLogged()
        {
            string caption = null;
            // This timer ticks only while a loop pumps; the error box's own modal loop does that,
            // so the tick finds the box and closes it.
            Timer answer = new Timer { Interval = 200 };
            answer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "系统错误");
                if (box != null)
                {
                    caption = box.Text;
                    // Clicking the box's first button ends its modal loop, which lets the Invoke
                    // below return.
                    box.Controls.OfType<Button>().First().PerformClick();
                }
            };
            answer.Start();
            // A fresh Guid makes the message unique, so the log check matches this call and not an
            // earlier run's entry.
            string message = "test failure " + Guid.NewGuid();
            // The handler is private and static, so it is found by reflection and invoked with a
            // null sender.
            typeof(MainForm).Assembly.GetType("TelsaLix.Program").GetMethod("Application_ThreadException", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { null, new System.Threading.ThreadExceptionEventArgs(new InvalidOperationException(message)) });
            answer.Dispose();

            Assert.Equal("系统错误", caption);
            // The log lies in the 日志 folder under the base directory, in a file named by today's
            // date in yyyy-MM-dd form.
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "日志", DateTime.Now.ToString("yyyy-MM-dd") + ".log");
            Assert.Contains("InvalidOperationException: " + message, File.ReadAllText(log));
        }
    }
}
