using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using TelsaLix.Curse;
using TelsaLix.Model;
using TelsaLix.UI;
using TelsaLix.util;

namespace TelsaLix.Local
{
    /// <summary>
    /// Scans the AddOns folder, one DirInfo per add-on folder read from its toc. Secondary folders
    /// (isSlave, e.g. DBM-GUI beside DBM-Core) are kept out of GetDirInfos and in the ignore list, so
    /// each add-on is one row and one check. Also holds the four lists LocalListShower shows.
    /// </summary>
    public class LocalScanner : IAfterChecked
    {
        public static readonly object SHOWINFO_LOCK = new object();

        public List<LocalShowInfo> pAllInfos = new List<LocalShowInfo>();
        public List<LocalShowInfo> pUpdateInfos = new List<LocalShowInfo>();
        public List<LocalShowInfo> pSmartIgnoreInfos = new List<LocalShowInfo>();
        public List<LocalShowInfo> pSmartIgnoreUpdateInfos = new List<LocalShowInfo>();

        /// <summary>
        /// Always the same instance, callers lock it.
        /// </summary>
        private readonly List<DirInfo> mDirInfos = new List<DirInfo>();
        private readonly List<DirInfo> mIgnoreDirInfos = new List<DirInfo>();
        private readonly List<IScannerNotifyListener> mListeners = new List<IScannerNotifyListener>();
        private readonly List<IImagePackageChangeListener> mImageListeners = new List<IImagePackageChangeListener>();
        /// <summary>
        /// 文件夹名 -> webname, from the shipped AddonnameMapping.txt.
        /// </summary>
        private readonly Dictionary<string, AddonnameMappingInfo> mMappingInfos = new Dictionary<string, AddonnameMappingInfo>();

        public LocalScanner()
        {
            using (StreamReader sr = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("TelsaLix.Resources.AddonnameMapping.txt"), Encoding.UTF8))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    AddonnameMappingInfo mapping = JsonConvert.DeserializeObject<AddonnameMappingInfo>(line);
                    mMappingInfos[mapping.d] = mapping;
                }
            }
        }

        public List<DirInfo> GetDirInfos()
        {
            return mDirInfos;
        }

        public List<DirInfo> GetInfosByWebname(string webname)
        {
            lock (mDirInfos)
            {
                return mDirInfos.FindAll(d => d.webname == webname);
            }
        }

        public IEnumerable<DirInfo> GetIngoreDirInfos()
        {
            return mIgnoreDirInfos;
        }

        public Dictionary<string, AddonnameMappingInfo> GetMappingInfos()
        {
            return mMappingInfos;
        }

        public void AddListener(IScannerNotifyListener l)
        {
            if (!mListeners.Contains(l))
            {
                mListeners.Add(l);
                mListeners.Sort((a, b) => a.GetNotifyLevel().CompareTo(b.GetNotifyLevel()));
            }
        }

        public void AddBasePackageImageChanged(IImagePackageChangeListener l)
        {
            if (!mImageListeners.Contains(l))
            {
                mImageListeners.Add(l);
            }
            SetBasePackage();
        }

        /// <summary>
        /// Detects the base package (BasePackage) and tells the image listeners.
        /// </summary>
        private void SetBasePackage()
        {
            // UpdateData and OnChecked read the ignore list under SHOWINFO_LOCK.
            lock (SHOWINFO_LOCK)
            {
                BasePackage.SetCurrentSmartIgnoreBase();
            }
            foreach (IImagePackageChangeListener l in mImageListeners)
            {
                l.OnImageChanged();
            }
        }

        public void ScanLocalDirs()
        {
            SetBasePackage();
            string addonsDir = MainForm.GetLocalAddonsDir();
            lock (mDirInfos)
            {
                mDirInfos.Clear();
                mIgnoreDirInfos.Clear();
                if (addonsDir == null)
                {
                    return;
                }
                foreach (string dir in Directory.GetDirectories(addonsDir))
                {
                    DirInfo info = GetADirInfo(dir);
                    if (info == null)
                    {
                        continue;
                    }
                    if (info.isSlave)
                    {
                        mIgnoreDirInfos.Add(info);
                    }
                    else
                    {
                        mDirInfos.Add(info);
                    }
                }
                // By path, as DirInfo compares.
                mDirInfos.Sort();
            }
        }

        /// <summary>
        /// One add-on folder read from its toc (also used by the 探索 rows).
        /// Null when the folder has no readable toc. Without AU_Info the webname comes from the
        /// mapping and the local time is the newest file time, as CheckNotMineButKnownNameFunc
        /// compares it.
        /// </summary>
        public DirInfo GetADirInfo(string fullDir)
        {
            FileOperator fo = new FileOperator(Utils.GetTocPathByDir(fullDir));
            if (!fo.ReLoadFile())
            {
                return null;
            }
            string dirname = Utils.GetDirName(fullDir);
            InsertInfo ii = Info.ToInsertInfo(fo.Get("AU_Info").Trim());
            if (ii == null)
            {
                ii = Info.DefaultInsertInfo();
                AddonnameMappingInfo mapping;
                if (mMappingInfos.TryGetValue(dirname, out mapping))
                {
                    ii.name = mapping.w;
                    ii.sv = mapping.i;
                }
                // The time the update check compares for add-ons this program did not install.
                ii.loctm = CheckNotMineButKnownNameFunc.GetLatestFileTime(new DirectoryInfo(fullDir));
            }
            return new DirInfo
            {
                webname = ii.name,
                isSlave = ii.sv,
                localUpdatedTime = ii.loctm,
                updated = ii.time,
                mine = ii.time.Length > 0,
                fullPath = fullDir,
                dirname = dirname,
                // 检测中 until the update check answers; 手动 when no webname is known.
                status = ii.name.Length > 0 ? LocalListShower.BTN_DOING : LocalListShower.BTN_UNKNOWN_WEBNAME,
                author = fo.Get("Author").Trim(),
                notes = fo.Get("Notes").Trim(),
                notesCN = fo.Get("Notes-zhCN").Trim(),
                wowInterfaceVersion = fo.Get("Interface").Trim(),
                version = fo.Get("Version").Trim()
            };
        }

        /// <summary>
        /// Tells the listeners in order of GetNotifyLevel: the local list, the online list, then
        /// the update checker.
        /// </summary>
        public void NotifyScannerListeners(bool refreshLocalList)
        {
            foreach (IScannerNotifyListener l in mListeners)
            {
                l.OnScanEnd(refreshLocalList);
            }
        }

        /// <summary>
        /// Keeps the check result on the DirInfo, so a rebuild of the lists shows it.
        /// </summary>
        public void OnChecked(object obj, int hasUpdate, bool mainThread)
        {
            ((DirInfo)obj).status = hasUpdate == 1 ? LocalListShower.BTN_UPDATE
                : hasUpdate == -1 ? LocalListShower.BTN_ERROR : LocalListShower.BTN_LATEST;
        }
    }
}
