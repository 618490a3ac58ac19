using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using TelsaLix.Curse;
using TelsaLix.Model;

namespace TelsaLix.util
{
    /// <summary>
    /// Listing and search pages kept on disk, one file per category or search words and page: the
    /// page count on the first line, then one AddonObject JSON per line. A page younger than
    /// ExpireTime is current (NONE), an older one is shown and refreshed (ONLINE), a missing one
    /// must be fetched (NONE_NETWORK).
    /// </summary>
    static class OnLinePageCache
    {
        /// <summary>
        /// One hour in seconds.
        /// </summary>
        public const long ExpireTime = 3600;
        private static readonly object sFileLock = new object();

        public static List<AddonObject> GetCacheCategoryList(string category, out int totalPageNum, out CacheLoadType type, int pageNum)
        {
            return ReadPage("category_" + category, pageNum, out totalPageNum, out type);
        }

        public static List<AddonObject> GetCacheQueryWordsList(string searchWords, out int totalPageNum, out CacheLoadType type, int pageNum)
        {
            return ReadPage("search_" + searchWords, pageNum, out totalPageNum, out type);
        }

        public static void SaveCategoryPageToCache(List<AddonObject> list, string category, int totalPageNum, int pageNum)
        {
            WritePage("category_" + category, pageNum, list, totalPageNum);
        }

        public static void SaveSearchPageToCache(List<AddonObject> list, string searchWords, int totalPageNum, int pageNum)
        {
            WritePage("search_" + searchWords, pageNum, list, totalPageNum);
        }

        private static string PagePath(string key, int pageNum)
        {
            // Escaping keeps the slashes of a link and any search words out of the file name.
            return Utils.GetCurrentAppPath("pageCache") + "\\" + Uri.EscapeDataString(key) + "_" + pageNum + ".txt";
        }

        private static List<AddonObject> ReadPage(string key, int pageNum, out int totalPageNum, out CacheLoadType type)
        {
            totalPageNum = 0;
            string path = PagePath(key, pageNum);
            lock (sFileLock)
            {
                if (!File.Exists(path))
                {
                    type = CacheLoadType.NONE_NETWORK;
                    return null;
                }
                type = (DateTime.Now - File.GetLastWriteTime(path)).TotalSeconds < ExpireTime ? CacheLoadType.NONE : CacheLoadType.ONLINE;
                string[] lines = File.ReadAllLines(path, Encoding.UTF8);
                totalPageNum = int.Parse(lines[0]);
                List<AddonObject> list = new List<AddonObject>();
                for (int i = 1; i < lines.Length; i++)
                {
                    list.Add(Info.ToAddonObject(lines[i]));
                }
                return list;
            }
        }

        private static void WritePage(string key, int pageNum, List<AddonObject> list, int totalPageNum)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("" + totalPageNum);
            foreach (AddonObject addon in list)
            {
                sb.AppendLine(Info.ToJson(addon));
            }
            lock (sFileLock)
            {
                File.WriteAllText(PagePath(key, pageNum), sb.ToString(), Encoding.UTF8);
            }
        }
    }
}
