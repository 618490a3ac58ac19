using System;
using System.IO;
using System.Linq;

namespace TelsaLix
{
    /// <summary>
    /// Path, folder and display helpers shared by the whole program.
    /// </summary>
    static class Utils
    {
        public static string GetMyDocumentPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        }

        /// <summary>
        /// A folder beside the program, created when missing.
        /// </summary>
        public static string GetCurrentAppPath(string subDir)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, subDir.TrimEnd('/', '\\'));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Deletes everything in dir; with deleteSelf the folder itself goes too.
        /// </summary>
        public static void DelectDir(string dir, bool deleteSelf)
        {
            if (!Directory.Exists(dir))
            {
                return;
            }
            if (deleteSelf)
            {
                Directory.Delete(dir, true);
                return;
            }
            foreach (string file in Directory.GetFiles(dir))
            {
                File.Delete(file);
            }
            foreach (string sub in Directory.GetDirectories(dir))
            {
                Directory.Delete(sub, true);
            }
        }

        /// <summary>
        /// Copies the files and folders inside src into dst.
        /// </summary>
        public static void CopyDirectory(string src, string dst, bool overwrite)
        {
            Directory.CreateDirectory(dst);
            foreach (string file in Directory.GetFiles(src))
            {
                File.Copy(file, dst + "\\" + GetDirName(file), overwrite);
            }
            foreach (string sub in Directory.GetDirectories(src))
            {
                CopyDirectory(sub, dst + "\\" + GetDirName(sub), overwrite);
            }
        }

        /// <summary>
        /// The last part of a path joined with either separator.
        /// </summary>
        public static string GetDirName(string path)
        {
            return Path.GetFileName(path.Replace('\\', '/').TrimEnd('/'));
        }

        public static string ConvertAddonname2ZipName(string webname)
        {
            return new string(webname.Select(c => Path.GetInvalidFileNameChars().Contains(c) || c == '\\' ? '_' : c).ToArray());
        }

        /// <summary>
        /// The folder's own Name.toc, else any .toc in it, else null.
        /// </summary>
        public static string GetTocPathByDir(string dir)
        {
            if (!Directory.Exists(dir))
            {
                return null;
            }
            string own = dir + "\\" + GetDirName(dir) + ".toc";
            if (File.Exists(own))
            {
                return own;
            }
            return Directory.GetFiles(dir, "*.toc").FirstOrDefault();
        }

        /// <summary>
        /// True when one name, lower-cased with spaces, dashes and underscores removed, contains the other.
        /// </summary>
        public static bool IsTitleSimilarToDirName(string title, string dirname)
        {
            if (string.IsNullOrEmpty(title) || string.IsNullOrEmpty(dirname))
            {
                return false;
            }
            string a = new string(title.ToLower().Where(char.IsLetterOrDigit).ToArray());
            string b = new string(dirname.ToLower().Where(char.IsLetterOrDigit).ToArray());
            return a.Length > 0 && b.Length > 0 && (a.Contains(b) || b.Contains(a));
        }

        /// <summary>
        /// A game folder holds the game's program or its Interface folder.
        /// </summary>
        public static bool IsWowPath(string path)
        {
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
            {
                return false;
            }
            return File.Exists(path + "\\Wow.exe") || File.Exists(path + "\\Wow-64.exe")
                || Directory.Exists(path + "\\Interface") || Directory.Exists(path + "\\interface");
        }

        /// <summary>
        /// Seconds since 1970 (UTC), as the local list stores them, in local time.
        /// </summary>
        public static string UpdateTimeFormat(long seconds)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds).ToLocalTime().ToString("yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// A site epoch (UTC seconds) in local time; mode 0 gives the date alone.
        /// </summary>
        public static string UpdateTimeFormat(string epoch, int mode)
        {
            long seconds;
            if (!long.TryParse(epoch, out seconds))
            {
                return epoch;
            }
            DateTime time = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds).ToLocalTime();
            return time.ToString(mode == 0 ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 123456 becomes 12.3万; text that is no number stays as it is.
        /// </summary>
        public static string DownloadCountFormat(string count)
        {
            long number;
            if (count == null || !long.TryParse(count.Trim().Replace(",", ""), out number))
            {
                return count;
            }
            return number < 10000 ? number.ToString() : (number / 10000.0).ToString("0.#") + "万";
        }
    }
}
