using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AddonUpdater.Tests
{
    /// <summary>
    /// The test command points HOME at a fresh folder, so the settings file and documents of the
    /// program land there. WoW folders are made under it too.
    /// </summary>
    static class TestEnv
    {
        private static SiteStandIn sSite;

        public static string RepoRoot
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(dir, "stubs")))
                {
                    dir = Path.GetDirectoryName(dir.TrimEnd('/'));
                }
                return dir;
            }
        }

        public static string NewDir(string name)
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "test-" + name + "-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// A WoW folder with Interface/AddOns/&lt;Name&gt;/&lt;Name&gt;.toc for each toc text given.
        /// </summary>
        public static string NewWowDir(params string[] nameAndToc)
        {
            string wow = NewDir("wow");
            for (int i = 0; i + 1 < nameAndToc.Length; i += 2)
            {
                string dir = Path.Combine(wow, "Interface", "AddOns", nameAndToc[i]);
                Directory.CreateDirectory(dir);
                File.WriteAllText(Path.Combine(dir, nameAndToc[i] + ".toc"), nameAndToc[i + 1]);
            }
            return wow;
        }

        /// <summary>
        /// The add-on site stand-in, started once for the run and used as the program's proxy.
        /// </summary>
        public static SiteStandIn Site
        {
            get
            {
                if (sSite == null)
                {
                    sSite = new SiteStandIn();
                }
                return sSite;
            }
        }

        /// <summary>
        /// Calls a non-public method of the target (an On... event raiser, say), as its wiring would.
        /// </summary>
        public static object Raise(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(target, args);
        }

        /// <summary>
        /// Pumps the UI message loop until the condition holds, so posted callbacks run.
        /// </summary>
        public static bool WaitUntil(Func<bool> condition, int timeoutMs = 20000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > timeoutMs)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }
    }

    class SiteStandIn
    {
        public readonly int Port;
        public readonly string LogPath;
        private readonly Process mProcess;

        public SiteStandIn()
        {
            LogPath = Path.Combine(TestEnv.NewDir("site"), "requests.log");
            string dll = Path.Combine(TestEnv.RepoRoot, "stubs", "SiteStandIn", "bin", "Debug", "net10.0", "SiteStandIn.dll");
            ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + dll + "\" --port 0 --stdin-exit --log \"" + LogPath + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            mProcess = Process.Start(info);
            string line = mProcess.StandardOutput.ReadLine();
            Port = int.Parse(line.Substring(line.LastIndexOf(':') + 1));
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", Port);
            TelsaLix.httpUtil.HttpUtilWrapper.InitServerCerValidationCbBe4CreateRequest();
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Stop();
        }

        public string RequestLog()
        {
            return File.Exists(LogPath) ? File.ReadAllText(LogPath) : "";
        }

        public void Stop()
        {
            try
            {
                mProcess.StandardInput.Close();
                if (!mProcess.WaitForExit(3000))
                {
                    mProcess.Kill();
                }
            }
            catch (InvalidOperationException)
            {
            }
        }
    }
}
