/*
 * Runs development and data-gathering routines on a background worker built on AsyncUtil.
 * ThreadFunc, the override entry point, currently runs TestRemoveConflictWebnamefromMapping. The
 * other routines scan local addon folders, query online addon listings, download and unpack zips,
 * and match folder names to web names, writing results to the log or to text files. mAddonDirList
 * is filled by GetAddon and TestGetAllAddon and read by TestSearchAllAddon and TestGetDirInfos.
 * The static alreadyDownWebnames is filled by LoadAlreadyDowns before StartDownloadUnkown starts a
 * worker, and TestDownloadUnknown reads it.
 */
using System;
using System.Collections.Generic;
using TelsaLix.UI;
using TelsaLix.util;
using TelsaLix.Curse;
using TelsaLix.httpUtil;
using System.IO;
using System.Web.UI;
using System.Threading.Tasks;
using TelsaLix.zipUntil;

namespace TelsaLix.development
{
    class LocalDevelepmentThread : AsyncUtil
    { 
        private Control mControl;

        /// <summary>
        /// Stores the control, then hands the callback to the inherited Start(callback).
        /// </summary>
        public void Start(Control control, IAsyncCallback callback)
        {
            mControl = control;
            Start(callback);
        }

        /// <summary>
        /// Bare addon folder names, without duplicates, collected by GetAddon.
        /// </summary>
        private List<string> mAddonDirList = new List<string>();

        /// <summary>
        /// Adds each immediate subfolder name of dir to mAddonDirList, skipping names that start
        /// with "!" and names already in the list.
        /// </summary>
        private void GetAddon(string dir)
        {
            string[] dirs = Directory.GetDirectories(dir);
            foreach (string t in dirs)
            {
                // Removes the "dir\" prefix so only the folder name is left. For example,
                // "X\Addons\Foo" becomes "Foo" when dir is "X\Addons".
                string d = t.Replace(dir + "\\", "");
                if (!d.StartsWith("!"))
                {
                    ALog.D(d);
                    if (!mAddonDirList.Contains(d))
                    {
                        mAddonDirList.Add(d);
                    }
                }
            }
        }

        /// <summary>
        /// Collects addon folders from the Addons subfolder of every game-path subfolder whose full
        /// path contains the substring "Interface".
        /// </summary>
        private void TestGetAllAddon()
        {
            ALog.D("path " + MainForm.sWowPath);
            string[] gameDirs = Directory.GetDirectories(MainForm.sWowPath);
            foreach (string gameDir in gameDirs)
            {
                if (gameDir.Contains("Interface"))
                {
                    GetAddon(gameDir + "\\Addons");
                }
            }
        }

        /// <summary>
        /// For a fixed list of six names, runs a search and writes every result on every result
        /// page to two files. Both writers append, and each run starts with a "#Start#" marker. The
        /// first file gets delimited name and link lines, and the second gets one JSON object per
        /// line.
        /// </summary>
        private void TestSearchAllAddonBig20()
        {
            string[] hardSearchWebnames =
            {
                "Masque","Skada","ElvUI","HandyNotes","Grid","Titan"
            };
            ALog.D("start serach......need search count: " + hardSearchWebnames.Length);
            using (StreamWriter a = new StreamWriter("D:\\GetSearchInfo.txt", true))
            {
                using (StreamWriter b = new StreamWriter("D:\\SearchInfoAll.txt", true))
                {
                    b.WriteLine("#Start#");
                    a.WriteLine("#Start#");
                    foreach (string o in hardSearchWebnames)
                    {
                        a.WriteLine("##Dir##" + o);
                        int page = 0;
                        // The first query also sets page by ref. A value of 0 or a null result
                        // means nothing is written for that name.
                        Dictionary<string, AddonObject> dicobjWebnames = AddonsUntil.QueryAddons(o, ref page);
                        if (page != 0 && dicobjWebnames != null)
                        {
                            foreach (KeyValuePair<string, AddonObject> item in dicobjWebnames)
                            {
                                a.WriteLine("##A##" + item.Value.webname + "##B##" + item.Value.addonname + "##C##" + item.Value.href);
                                b.WriteLine(Info.ToJson(item.Value));
                            }
                            // Number of pages to request, taking page at 20 per page. Example:
                            // page = 45 gives j = 3, so the loop below requests pages 2 and 3
                            // after the first call.
                            int j = page / 20 + 1;
                            dicobjWebnames.Clear();
                            for (int m = 2; m <= j; ++m)
                            {
                                dicobjWebnames = AddonsUntil.QueryAddons(o, ref page, m);
                                foreach (KeyValuePair<string, AddonObject> item in dicobjWebnames)
                                {
                                    a.WriteLine("##A##" + item.Value.webname + "##B##" + item.Value.addonname + "##C##" + item.Value.href);
                                    b.WriteLine(Info.ToJson(item.Value));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs one search per name in mAddonDirList, so TestGetAllAddon must have filled the list
        /// first. Results go to the same two append files as the method above, but only the first
        /// query is used for each name.
        /// </summary>
        private void TestSearchAllAddon()
        {
          
            ALog.D("start serach......need search count: "+ mAddonDirList.Count);

            using (StreamWriter a = new StreamWriter("D:\\GetSearchInfo.txt", true))
            {
                using (StreamWriter b = new StreamWriter("D:\\SearchInfoAll.txt", true))
                {
                    b.WriteLine("#Start#");
                    a.WriteLine("#Start#");
                    int i=0;
                    foreach (string c in mAddonDirList)
                    {
                        a.WriteLine("##Dir##"+c );
                        i++;

                        int page = 0;
                        Dictionary<string, AddonObject> dicobjWebnames = AddonsUntil.QueryAddons(c, ref page);
                        
                        // Names with more than 20 results are only logged and their results are
                        // not written. Every other non-empty result is written in full.
                        if (page != 0 && dicobjWebnames != null)
                        {
                            if (page > 20)
                            {
                                ALog.D("Bigger than 20!!!!! "+c);
                            }
                            else
                            {
                                foreach (KeyValuePair<string, AddonObject> item in dicobjWebnames)
                                {
                                    a.WriteLine("##A##" + item.Value.webname + "##B##" + item.Value.addonname + "##C##" + item.Value.href);
                                    b.WriteLine(Info.ToJson(item.Value));
                                }

                                // Waits 100 ms between written searches. The writers are flushed
                                // when the running count i, which also counts skipped names, is a
                                // multiple of 5 on a written entry.
                                System.Threading.Thread.Sleep(100);
                                if (i%5==0)
                                {
                                    ALog.D("do in "+i +" / "+ mAddonDirList.Count);
                                    a.Flush();
                                    b.Flush();
                                }
                            }
                           
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Reads a UTF-8 file line by line and logs each distinct line once, at its first
        /// occurrence. The List.Contains check makes this quadratic in the line count.
        /// </summary>
        private void TestRemoveDuplicate()
        {
            string inpath = "D:\\收集插件信息\\常见AddonObjects.txt";
            using (StreamReader sr = new StreamReader(inpath, System.Text.Encoding.UTF8))
            {
                List<string> allstr = new List<string>();
                string str;
                while ((str = sr.ReadLine()) != null)
                {
                    if (!allstr.Contains(str))
                    {
                        allstr.Add(str);
                        ALog.D(str);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a DirInfo from the toc file found for an addon folder. It returns null and logs
        /// an error when the file cannot be loaded.
        /// </summary>
        private DirInfo GetADirInfo(string fullDir)
        { 
            FileOperator fo = new FileOperator(Utils.GetTocPathByDir(fullDir));
            if (fo.ReLoadFile())
            {
                // The AU_Info entry is parsed into an InsertInfo. When parsing yields null,
                // default values are used, so the fields below are always read from an object.
                InsertInfo ii = Info.ToInsertInfo(fo.Get("AU_Info").Trim());
                if (ii == null)
                {
                    ii = Info.DefaultInsertInfo();
                }
                // mine is true exactly when the stored time text is non-empty. The other text
                // fields come straight from the toc entries with whitespace trimmed.
                DirInfo info = new DirInfo
                {
                    webname         = ii.name,
                    isSlave         = ii.sv,
                    localUpdatedTime= ii.loctm,
                    updated         = ii.time,

                    mine          = ii.time.Length > 0,
                    fullPath      = fullDir,
                    author        = fo.Get("Author").Trim(),
                    notes         = fo.Get("Notes").Trim(),
                    notesCN       = fo.Get("Notes-zhCN").Trim(),
                    wowInterfaceVersion = fo.Get("Interface").Trim(),
                    version       = fo.Get("Version").Trim()

                    ,
                };
                return info;
            }
            else
            {
                ALog.E("Error ---- "+ fullDir);
                return null;
            }  
        }


        /// <summary>
        /// Logs, as JSON, the DirInfo of every addon folder under the matching game subfolders,
        /// except "!" folders and names already in mAddonDirList.
        /// </summary>
        private void TestGetDirInfos()
        {
            string[] gameDirs = Directory.GetDirectories(MainForm.sWowPath);
            foreach (string gameDir in gameDirs)
            {
                if (gameDir.Contains("Interface"))
                {
                    string [] addonDirs = Directory.GetDirectories(gameDir + "\\Addons");
                    foreach (string addonDir in addonDirs)
                    {
                        // The "!" test and the list lookup, which holds bare names, take the
                        // folder name of the full path addonDir.
                        if (!Utils.GetDirName(addonDir).StartsWith("!") && !mAddonDirList.Contains(Utils.GetDirName(addonDir)))
                        { 
                            ALog.D(Info.ToJson(GetADirInfo(addonDir)));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads folder infos and addon objects from two UTF-8 files, skipping lines that do not
        /// parse, and pairs each folder with the first addon whose web name counts as similar. The
        /// dirOrAddon flag picks which side of each match is logged. Unmatched folders and leftover
        /// addons are then logged, followed by the totals.
        /// </summary>
        private void TestFindInAddobjs(bool dirOrAddon)
        {

            // 读取 dirinfo obj
            List<DirInfo> listdirinfo = new List<DirInfo>();
            using (StreamReader sr = new StreamReader("D:\\收集插件信息\\常见插件DirInfos.txt", System.Text.Encoding.UTF8))
            {
                string str;
                while ((str = sr.ReadLine()) != null)
                {
                    DirInfo info = Info.ToDirInfo(str);
                    if (info != null) listdirinfo.Add(info);
                }
            }

            // 读取 addonobject
            List<AddonObject> listaddonobject = new List<AddonObject>();
            using (StreamReader sr = new StreamReader("D:\\收集插件信息\\去重常见AddonObjects.txt", System.Text.Encoding.UTF8))
            {
                string str;
                while ((str = sr.ReadLine()) != null)
                {
                    AddonObject info = Info.ToAddonObject(str);
                    if (info != null) listaddonobject.Add(info);
                }
            }

            ALog.D("#@#dirInfo count " + listdirinfo.Count + " , addon count " + listaddonobject.Count) ; 
            List<DirInfo> not_yet_find = new List<DirInfo>();
            int worked = 0;
            foreach (var dirinfo in listdirinfo)
            {
                // Folder name after the last backslash. When there is no backslash, LastIndexOf
                // gives -1, so the whole path is used.
                string dirNname = dirinfo.fullPath.Substring(dirinfo.fullPath.LastIndexOf('\\') + 1);
                bool found = false;
                // 开始寻找
                foreach (var addon in listaddonobject)
                {
                    if (Utils.IsTitleSimilarToDirName(dirNname, addon.webname))
                    {
                        worked++;

                        if(dirOrAddon) ALog.D("DIR:" + Info.ToJson(dirinfo));
                        if(!dirOrAddon) ALog.D("ADDON:" + Info.ToJson(addon));
                        found = true;
                        // A matched addon is removed so that no later folder can claim it. The
                        // break right after is required, because continuing a foreach over a List
                        // after Remove throws InvalidOperationException.
                        listaddonobject.Remove(addon);
                        break; 
                    }
                }
                if (!found)
                {
                    not_yet_find.Add(dirinfo);
                }

            }
            
            foreach (var item in not_yet_find)
            {
                ALog.D("UNDIR:" + Info.ToJson(item));
            }
            ALog.D("##################");
            ALog.D("##################");
            ALog.D("##################");
            foreach (var item in listaddonobject)
            {
                ALog.D("UNADDON:" + Info.ToJson(item));
            }

            // worked is the number of matched pairs. Both leftover counts are what remained after
            // matching.
            ALog.D("#@#workedCount " + worked + " un dirInfo count " + not_yet_find.Count + " , UN_ADDON count " + listaddonobject.Count);
        }

        /// <summary>
        /// Resolves a download link for each addon object read from the file and saves it as a zip
        /// named after its web name. Each download is preceded by a one-second pause.
        /// </summary>
        private void TestDownloadAllObjs()
        {
            
            // 读取 addonobject
            List<AddonObject> listaddonobject = new List<AddonObject>();
            using (StreamReader sr = new StreamReader("D:\\收集插件信息\\匹配的AddonObjects.txt", System.Text.Encoding.UTF8))
            {
                string str;
                while ((str = sr.ReadLine()) != null)
                {
                    AddonObject info = Info.ToAddonObject(str);
                    if (info != null) listaddonobject.Add(info);
                }
            }
            ALog.D("addonObjects count " + listaddonobject.Count);

            int count = 0;
            foreach (var obj in listaddonobject)
            {
                 string  down = HttpUtilWrapper.GetCurseDownloadFromAddonObjHerf(obj.href);

                System.Threading.Thread.Sleep(1000); // 防止被墙了。 ~~sosad

                 string zip = "D:\\tst\\" + obj.webname + ".zip";
                ALog.D("link " + down + " fileZip " + zip +"  count "+count);count++;
                HttpUtilWrapper.Download(down,zip);// 下载
                ALog.D("download- "+down);

            }
        }

        /// <summary>
        /// Web names of zips already downloaded. LoadAlreadyDowns fills it, and TestDownloadUnknown
        /// reads it under a lock on the list itself.
        /// </summary>
        public static List<string> alreadyDownWebnames = new List<string>();

        /// <summary>
        /// For each zip in folder s, extracts it to a temporary folder and builds one mapping per
        /// extracted top-level folder. In each mapping, w is the zip name, d is the folder name,
        /// and i is true when the two are not similar. The mappings are logged only when the zip's
        /// case is accepted below.
        /// </summary>
        private void TestUnzipDownloadAndGetDic(string s)
        {
            string s1path = "D:\\tst\\" + s;
            string[] files = Directory.GetFiles(s1path);
            List<AddonnameMappingInfo> listMaybe = new List<AddonnameMappingInfo>();
            foreach (var item in files)
            {
                listMaybe.Clear();
                ZipUntils.UnZipFile(item, "D:\\tst\\temp", false);// 解压到zip
                string[] dirs = Directory.GetDirectories("D:\\tst\\temp");
                int count = 0;
                foreach (var dir in dirs)
                {
                    AddonnameMappingInfo tmp = new AddonnameMappingInfo
                    {
                        w = item.Replace("D:\\tst\\"+s+"\\", "").Replace(".zip", ""),
                        d = dir.Replace("D:\\tst\\temp\\", ""),
                    };
                    tmp.i = !Utils.IsTitleSimilarToDirName(tmp.w, tmp.d);
                    // count ends as the number of folders whose name is similar to the zip name.
                    count += tmp.i ? 0 : 1;
                    listMaybe.Add(tmp);
                }
                bool b = false;
                // 寻找 不包含的
                if (count == 0 && listMaybe.Count > 0)
                {
                    int minLength = listMaybe[0].d.Length;
                    int minIndex = 0;
                    for (int i = 1; i < listMaybe.Count; i++)
                    {
                        if (listMaybe[i].d.Length < minLength)
                        {
                            minLength = listMaybe[i].d.Length;
                            minIndex = i;
                        }
                    }
                    listMaybe[minIndex].i = false;
                    b = true;
                    if (listMaybe.Count>1)
                    {
                        ALog.D(item+" 需要检查 ");
                    }
                }else if (count > 1)
                {
                    ALog.D(item + " 需要重改！");
                    b = false;
                }
                else
                {
                    b = true;
                }
              
               
                if (b)
                {
                    foreach (var item1 in listMaybe)
                    {
                        ALog.D(Info.ToJson(item1));
                    }
                }
                // Each zip is extracted into the same temporary path, so its folder listing
                // depends on this call clearing that path before the next zip.
                Utils.DelectDir("D:\\tst\\temp",true);
            }
        }

        /// <summary>
        /// Fills the already-downloaded list, then starts a new worker with a null callback.
        /// </summary>
        public static void StartDownloadUnkown()
        {
            LoadAlreadyDowns();
            LocalDevelepmentThread t = new LocalDevelepmentThread();
            t.Start(null);
        }
        
        /// <summary>
        /// Adds the name of every file in four fixed folders by removing ".zip" and the folder
        /// prefix. For example, "...\beforeAdd1\Foo.zip" gives "Foo". A name found in two folders
        /// is added twice, which the lookup in TestDownloadUnknown tolerates.
        /// </summary>
        private static void LoadAlreadyDowns()
        {
            string dir1 = "D:\\tst\\beforeAdd1\\";
            string dir2 = "D:\\tst\\beforeAdd2\\";
            string dir3 = "D:\\tst\\beforeAdd3\\";
            string dir4 = "D:\\tst\\beforeAdd4\\";

            // zip名字 是webname
            foreach (var file in Directory.GetFiles(dir1))
            {
                alreadyDownWebnames.Add(file.Replace(".zip","").Replace(dir1, ""));
            }
            foreach (var file in Directory.GetFiles(dir2))
            {
                alreadyDownWebnames.Add(file.Replace(".zip", "").Replace(dir2, ""));
            }
            foreach (var file in Directory.GetFiles(dir3))
            {
                alreadyDownWebnames.Add(file.Replace(".zip", "").Replace(dir3, ""));
            }
            foreach (var file in Directory.GetFiles(dir4))
            {
                alreadyDownWebnames.Add(file.Replace(".zip", "").Replace(dir4, ""));
            }
        }

        /// <summary>
        /// Walks listing pages 271 through 316. On each page, it skips addons updated more than 92
        /// days ago and addons whose web name is in alreadyDownWebnames, and downloads the rest as
        /// zips named by web name.
        /// </summary>
        private void TestDownloadUnknown()
        {
            int page=0;
            // Current time in seconds since 1970, minus 92 × 86400 = 7948800 seconds.
            long cutoffTime = Convert.ToInt64((DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds) - 7948800L; // 92天前


            ALog.D("alreadyDownWebnames size " + alreadyDownWebnames.Count); 
            // The page counter starts here and is advanced under the lock. The loop ends when i is
            // 316 before the increment: i = 315 fetches page 316, and the next pass breaks. That
            // makes 46 pages in all.
            int i = 270;
            while (true)
            {
                int pagetmp = 1;
                lock (alreadyDownWebnames)
                {
                    if (i == 316)
                    {
                        break;
                    }
                    pagetmp = i = i + 1;
                }
                Dictionary<string, AddonObject> result = AddonsUntil.GetCurseAddons("/wow/addons", ref page, pagetmp);

                ALog.DAndFile("page=" + (pagetmp));
                foreach (var item in result)
                {
                    string webname = item.Value.webname;
                    // 判断时间是否还比较近
                    if (long.Parse(item.Value.updated) <= cutoffTime)
                    {
                        ALog.DAndFile("过期插件：" + webname);
                        continue;
                    }

                    bool findOut = false;
                    lock (alreadyDownWebnames)
                    {
                        foreach (var downed in alreadyDownWebnames)
                        {
                            if (downed == webname)
                            {
                                findOut = true;
                                break;
                            }
                        } 
                    }
                    if (!findOut)
                    {
                        // 开始下载情况

                        string down = HttpUtilWrapper.GetCurseDownloadFromAddonObjHerf(item.Value.href);
                        ALog.DAndFile("开始下载..." + webname);
                        string zip = "D:\\tst\\" + webname + ".zip";
                        HttpUtilWrapper.Download(down, zip);// 下载
                    }
                    else
                    {
                        ALog.DAndFile("有了： " + webname);
                    }


                }

                
            }


        }

        /// <summary>
        /// Requests pages 1 through 75 and logs each non-null page's entries as JSON.
        /// </summary>
        private void Test2Get178ToFile()
        {
            int page = 0;
            for (int i = 1; i <= 75; i++)
            {
                List<Addon178Info> result = AddonsUntil.GetAddonCnInfosFrom178(ref page,i);
                if (result != null)
                {
                    ALog.DAndFile("page=" + (i));
                    foreach (var item in result)
                    {
                        ALog.DAndFile(Info.ToJson(item));
                    }
                }
            }
        }

        /// <summary>
        /// Reads translated addon entries and looks for the first known project whose name or web
        /// name is similar to either a web name taken from the entry's zip name or the first part
        /// of its split title. Pass 0 logs the matches. It then calls itself once with firstTime =
        /// 1, and that pass logs every parsed line instead, so exactly two passes run.
        /// </summary>
        private void Test2GetWebnameFromFile(int firstTime=0)
        {
            // 获取所有曾用名
            using (StreamReader sr = new StreamReader("D:\\收集插件信息\\178阶段\\178Translate2.log", System.Text.Encoding.UTF8))
            {
                string str;
                while ((str = sr.ReadLine()) != null)
                {
                    Addon178Info addon178Info = Info.To178Info(str);

                    if (addon178Info != null)
                    {
                        string notsureName = null;
                        // notsureName starts as null and is filled through ref by
                        // GetWebnameFromZip.
                        Util178.GetWebnameFromZip(addon178Info.zipname,ref notsureName);
                        string splitFix1 = Util178.GetTitleSplit(addon178Info.addonname)[0];

                        foreach (var addonObj in AllInfoSelector.All8_0Projs)
                        {
                            if (Utils.IsTitleSimilarToDirName(addonObj.addonname, notsureName)
                                || Utils.IsTitleSimilarToDirName(addonObj.webname, notsureName)
                                || Utils.IsTitleSimilarToDirName(addonObj.addonname, splitFix1)
                                || Utils.IsTitleSimilarToDirName(addonObj.webname, splitFix1))
                            {
                                Addon178WebnameMapInfo tmp = new Addon178WebnameMapInfo{
                                    webname = addonObj.webname,
                                    description = addon178Info.info,
                                    name = addon178Info.addonname
                                };
                                // 这是最简单的了
                                if (firstTime==0)
                                {
                                    ALog.DAndFile("好的搞定！" + Info.ToJson(tmp));
                                }
                                break; 
                            }
                        }

                        if (firstTime==1)
                        {
                            ALog.DAndFile("再搞：" + str);
                        }
                    }
                    
                }
            }

            if (firstTime==1)
            {
                return;
            }
            else
            {
                Test2GetWebnameFromFile(1);
            }
        }

        private void TestGetAll8_0Projects()
        {

        }

        /// <summary>
        /// Logs, as JSON, each project in All8_0Projs whose web name equals no w value among the
        /// scanner's mapping entries. Start and end times are logged around the scan. The mapping
        /// collection is fetched again for every project.
        /// </summary>
        private void TestRemoveConflictWebnamefromMapping()
        {
            ALog.D("start "+DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss:ffff"));
            foreach (var addonobj in AllInfoSelector.All8_0Projs)
            {
                string s = addonobj.webname;
                bool exist = false;
                foreach (var mapping in MainForm.sLocalScanner.GetMappingInfos())
                {
                    if (s.Equals(mapping.Value.w))
                    {
                        exist = true;
                    }
                }
                if (!exist)
                {
                    ALog.D(Info.ToJson(addonobj));
                }
            }
            ALog.D("end " + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss:ffff"));
        }

      
        /// <summary>
        /// async void, so callers cannot await it. The first request only sets page through ref,
        /// and the four ranges below are derived from that value.
        /// </summary>
        private async void TestGetAllCurseProjecst()
        {
            int page = 0;
            AddonsUntil.GetCurseProjectAddons(ref page,1,true); // get page count

            // The first two range calls are awaited last, so they run alongside the later ones;
            // all four are awaited before the end message. Example: page = 50 gives ranges 1-15,
            // 16-30, 31-45 and 46-50.
            Task<int> first = TestGetAllCurseProjecstAsync(1 , page*3/10);
            Task<int> second = TestGetAllCurseProjecstAsync(page * 3 / 10 + 1, page * 6 /10);
            await TestGetAllCurseProjecstAsync(page * 6 / 10 + 1, page * 9 /10);
            await TestGetAllCurseProjecstAsync(page * 9 / 10 + 1, page);
            await first;
            await second;

            ALog.D("TestGetAllCurseProjecst enddned");
        }


        /// <summary>
        /// Fetches project listing pages start through end on a thread-pool task and writes each
        /// entry as a JSON log line. Before each page it requests page 1 again, which refreshes
        /// page through ref. The task's result is the last value of page.
        /// </summary>
        public  async Task<int> TestGetAllCurseProjecstAsync( int start, int end)
        {
            int page=0;

            return  await Task.Run<int>(() =>
            {
                Dictionary<string, AddonObject> result = new Dictionary<string, AddonObject>();

                for (int iPage = start; iPage <= end; iPage++)
                {
                    AddonsUntil.GetCurseProjectAddons(ref page,1,true); // get page size
                    result.Clear();
                    result = AddonsUntil.GetCurseProjectAddons(ref page,iPage,true);
                
                    foreach (var item in result)
                    {
                        ALog.WritePureLog(Info.ToJson(item.Value));
                    }
                }
                return page;
            });
        }

        /// <summary>
        /// The first call sets page. The loop bound is re-read on every pass, and each call can
        /// change page through ref, so the number of pages fetched follows the latest value.
        /// </summary>
        private void TestGetAllWowAces()
        {
            int page = 0;
            Dictionary<string, AddonObject> result = AddonsUntil.Getwowoace8_0Addons(ref page);

            ALog.D("page " + page);

            for (int i = 1; i <= page; i++)
            {
                result.Clear();
                result = AddonsUntil.Getwowoace8_0Addons(ref page, i);

                foreach (var item in result)
                {
                    ALog.WritePureLog(Info.ToJson(item.Value));
                }
            }
        }

        /// <summary>
        /// Same flow as TestDownloadAllObjs, but the link is resolved from the web name and the
        /// pause is 100 ms.
        /// </summary>
        private void TestAllProjectDownload()
        {
            // 读取 addonobject 
            List<AddonObject> listaddonobject = new List<AddonObject>();
            using (StreamReader sr = new StreamReader(@"F:\gitRoot\AddonUpdater\TelsaLix\Resources\All8_0Proj.txt", System.Text.Encoding.UTF8))
            {
                string str;
                while ((str = sr.ReadLine()) != null)
                {
                    AddonObject info = Info.ToAddonObject(str);
                    if (info != null) listaddonobject.Add(info);
                }
            }
            ALog.D("addonObjects count " + listaddonobject.Count);

            int count = 0;
            foreach (var obj in listaddonobject)
            {
                string down = HttpUtilWrapper.GetCurseProjDownloadFromWebname(obj.webname);
                System.Threading.Thread.Sleep(100); // 防止被墙了。 ~~sosad
                string zip = "D:\\tst\\" + obj.webname + ".zip";
                ALog.D("link " + down + " fileZip " + zip + "  count " + count); count++;
                HttpUtilWrapper.Download(down, zip);// 下载
                ALog.D("download- " + down);

            }
        }

        /// <summary>
        /// Only the call below runs on the worker. To run a different routine, change this call.
        /// </summary>
        public override void ThreadFunc()
        {
            TestRemoveConflictWebnamefromMapping();
        }
    }
}
