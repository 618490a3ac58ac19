/*
 * Logging helpers. D writes to the debug output and E to standard error, while the file writers
 * append time-stamped lines to one file per day. A single lock serialises the file appends, so
 * lines from concurrent threads are not interleaved.
 */
using System;
using System.IO;
using System.Text;

namespace TelsaLix.util
{
    /// <summary>
    /// Debug output, and log files under the app's 日志 folder (emptied by CacheFileUtil.DeleteLogFiles).
    /// </summary>
    static class ALog
    {
        private static readonly object FILE_LOCK = new object();

        public static void D(string msg)
        {
            System.Diagnostics.Debug.WriteLine("[D] " + msg);
        }

        public static void E(string msg)
        {
            Console.Error.WriteLine("[E] " + msg);
        }

        public static void DAndFile(string msg)
        {
            D(msg);
            WritePureLog(msg);
        }

        public static void WriteLog2File(Exception e)
        {
            WritePureLog(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
        }

        public static void WritePureLog(string msg)
        {
            lock (FILE_LOCK)
            {
                // Example: a message logged at 14:05:09 goes into that day's yyyy-MM-dd.log as the
                // line "14:05:09 message".
                string path = Utils.GetCurrentAppPath("日志") + "\\" + DateTime.Now.ToString("yyyy-MM-dd") + ".log";
                File.AppendAllText(path, DateTime.Now.ToString("HH:mm:ss ") + msg + Environment.NewLine, Encoding.UTF8);
            }
        }
    }
}
