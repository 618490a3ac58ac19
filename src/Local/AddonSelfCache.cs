/*
 * Keeps a per-webname cache of AddonSelf details in memory, loaded from addonSelfCacheList.txt in
 * the app's wowAddonCache folder when constructed and written back when the finalizer runs. Every
 * read and write goes through a lock on the dictionary, so several update-check jobs can share one
 * instance. An entry counts as fresh only while it exists, has a usable updated value and was
 * queried less than three hours ago, so callers ask IsExpire before choosing between a web request
 * and Get.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using System.IO;
using TelsaLix.util;
using System.Windows.Forms;
using TelsaLix.Model;
using TelsaLix.Curse;
using TelsaLix.UI;

namespace TelsaLix.Local
{
    public class AddonSelfCache
    {
        /// <summary>
        /// Three hours in seconds (10800), on the same Unix-seconds scale as query_time.
        /// </summary>
        const long ExpireTime = 3600 * 3;
        public bool IsExpire(string webname)
        {
            if (webname == string.Empty)
            {
                return true;
            }
            lock (AddonSelfCachList)
            {
                if (!AddonSelfCachList.ContainsKey(webname))
                {
                    return true;
                }
                // An updated value that is missing or the literal text "null" always counts as
                // expired, so callers fetch again instead of relying on it.
                if((AddonSelfCachList[webname].updated == null) || (AddonSelfCachList[webname].updated.Equals("null")))
                {
                    return true;
                }

                // Expired once query_time plus 10800 falls before the current time in seconds
                // since 1970: with query_time 1000, the entry expires when the current time
                // reaches 11801.
                return (AddonSelfCachList[webname].query_time + ExpireTime) < Convert.ToInt64((DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
            }
        }
        public AddonSelf Get(string webname)
        {
            lock (AddonSelfCachList)
            {
                if (!AddonSelfCachList.ContainsKey(webname))
                {
                    return null;
                }
                return AddonSelfCachList[webname];
            }
        }
        /// <summary>
        /// Adds or replaces the entry for webname and returns the stored object, which is the one
        /// passed in.
        /// </summary>
        public AddonSelf Set(string webname, AddonSelf self)
        {
            lock (AddonSelfCachList)
            {
                if (AddonSelfCachList.ContainsKey(webname))
                {
                    AddonSelfCachList[webname] = self;
                }
                else
                {
                    AddonSelfCachList.Add(webname, self);
                }
                return AddonSelfCachList[webname];
            }
        }

        private Dictionary<string, AddonSelf> AddonSelfCachList = new Dictionary<string, AddonSelf>();


        public AddonSelfCache()
        {
            // 从外部文件里面读取cache
            string path = Utils.GetCurrentAppPath("wowAddonCache") + "\\" + "addonSelfCacheList.txt";
            if (!System.IO.File.Exists(path))
            {
                return;
            }
            // The file holds one JSON object per line. A blank or broken line is skipped, and a
            // webname repeated in the file keeps its last entry.
            using (StreamReader sr = new StreamReader(path, Encoding.UTF8))
            {
                String line = null;
                do
                {
                    line = sr.ReadLine();
                    if (line == null)
                    {
                        break;
                    }
                    AddonSelf entry = null;
                    try { entry = JsonConvert.DeserializeObject<AddonSelf>(line); } catch (JsonException) { }
                    if (entry != null) AddonSelfCachList[entry.webname] = entry;
                }while(!sr.EndOfStream);
            }
        }

        /// <summary>
        /// Rewrites the whole file from the current dictionary, one JSON line per entry, replacing
        /// any earlier content in the format the constructor reads.
        /// </summary>
        ~AddonSelfCache()
        {
            using (StreamWriter sw = new StreamWriter(
                Utils.GetCurrentAppPath("wowAddonCache") + "\\" + "addonSelfCacheList.txt", false))
            {
                foreach (var kv in AddonSelfCachList)
                {
                    string s = Info.ToJson(kv.Value);
                    sw.WriteLine(s);
                }
                sw.Flush();
            }
        }

       
    }
}
