/*
 * Checks each scanned add-on folder against its web details on the thread pool and reports for
 * each folder whether a newer version exists. When a scan ends, one job is queued per folder. Each
 * job reads the shared AddonSelfCache, or fetches the details when the entry has expired, and
 * compares the web updated time with a local one. The result is 1 for newer, 0 for not newer and
 * -1 for unknown. Results come back through CompletedInMain to OnChecked, which drops any result
 * from an earlier round. The static counter and round time let IsChecking tell whether a round is
 * still running.
 */
using System;
using System.Threading;
using TelsaLix.util;
using TelsaLix.Model;
using System.IO;
using System.Windows.Forms;
using TelsaLix.UI;

namespace TelsaLix.Local
{
    /// <summary>
    /// Carries one job's target folder, the callback to report to, and the round start time that
    /// marks a result as current or stale.
    /// </summary>
    public class MyCollection
    {
        public object obj;
        public IAfterCheckedInner callback;
        public long lastTs;
    }

    /// <summary>
    /// For folders whose mine flag is false but which have a webname, the local time is the newest
    /// file write time anywhere in the folder tree rather than a stored value.
    /// </summary>
    class CheckNotMineButKnownNameFunc : CheckMineFunc
    {
        public CheckNotMineButKnownNameFunc(MyCollection c, Control con) : base(c, con) { }
        /// <summary>
        /// Walks files and subfolders recursively and returns the largest write time in seconds
        /// since 1970. An empty tree gives 0, so any positive web time counts as newer.
        /// </summary>
        internal static long GetLatestFileTime(DirectoryInfo di)
        {
            long max = 0;
            long time = 0;
            foreach (FileInfo fi in di.GetFiles())
            {
                 
                // Seconds since 1970 from LastWriteTimeUtc, on the same scale as the web updated
                // value.
                time = Convert.ToInt64((fi.LastWriteTimeUtc - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
                if (time > max)
                {
                    max = time;
                }
            }
            foreach (var sub in di.GetDirectories())
            {
                time = GetLatestFileTime(sub);
                if (time > max)
                {
                    max = time;
                }
            }
            return max;
        }
        public override long GetOldTimestamp(long needCheckTs)
        {
            if (mCollection.obj is DirInfo)
            {
                DirectoryInfo di = new DirectoryInfo(((DirInfo)(mCollection.obj)).fullPath);
                return GetLatestFileTime(di);
            }
            else
            {
                throw new Exception("错误的调用在GetOldTimestamp");
            }
        }
    };
    /// <summary>
    /// For folders flagged mine, the local time is the DirInfo's stored updated string. mHasUpdate
    /// starts at -1 and stays there unless a comparison finishes.
    /// </summary>
    class CheckMineFunc : CheckAbstractFunc
    {
        public readonly MyCollection mCollection;
        public int mHasUpdate = -1;
        public CheckMineFunc(MyCollection c, Control con) : base(con)
        {
            mCollection = c;
        }

        public override void CompletedInMain(object tag)
        {
            mCollection.callback.OnChecked(mCollection.obj, mHasUpdate, true, mCollection.lastTs);
        }
        public override long GetOldTimestamp(long needCheckTs)
        {
            if(mCollection.obj is DirInfo)
            {
               // Throws if updated is not a number, and the catch in DoInBackground then leaves
               // the result at -1.
               return  long.Parse(((DirInfo)(mCollection.obj)).updated);
            }
            else
            {
                throw new Exception("错误的调用在GetOldTimestamp");
            }
        }

        public override void DoInBackground(object tag)
        {
            // The tag passed with the job is read as the webname.
            string webname = tag.ToString();
            if (MainForm.sAddonSelfCheckCache.IsExpire(webname))
            {
                AddonSelf detail = AddonsUntil.GetAddonDetailByWebname(webname);
                if (detail != null)
                {
                    // Stamped with the query time so that IsExpire can age the entry out after
                    // three hours.
                    detail.query_time = Convert.ToInt64((DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
                    try
                    {
                        if ((detail.updated == null)||(detail.updated.Equals("null")))
                        {
                            mHasUpdate = -1;
                        }
                        else
                        {
                            // 把网页信息加入到缓存中
                            MainForm.sAddonSelfCheckCache.Set(webname, detail);

                            // 网页的updated和本地的updated做比较
                            long webUpdated = Int64.Parse(detail.updated);
                            // The local time is written back into DirInfo.updated, so the folder
                            // shows the value that was compared.
                            long localUpdated = GetOldTimestamp(webUpdated);
                            // 把本地的实时updated刷新到界面上
                            if (mCollection.obj is DirInfo)
                            {
                                ((DirInfo)(mCollection.obj)).updated = "" + localUpdated;
                            }
                            else
                            {
                                throw new Exception("错误的调用在GetOldTimestamp");
                            }
                            
                            // For example, web 500 against local 400 gives 1, and equal values
                            // give 0.
                            mHasUpdate = webUpdated > localUpdated ? 1 : 0;
                        }
                    }
                    catch (Exception)
                    {
                        ALog.E("do in checkupdate local exception");
                    }
                 
                }
            }
            else
            {
                // An entry that has not expired exists and has a usable updated value, so the same
                // comparison runs without a web request.
                AddonSelf addon = MainForm.sAddonSelfCheckCache.Get(webname);
                if (addon != null)
                {
                    try
                    {
                        if ((addon.updated == null) || (addon.updated.Equals("null")))
                        {
                            mHasUpdate = -1;
                        }
                        else
                        {
                            // 网页的updated和本地的updated做比较
                            long webUpdated = Int64.Parse(addon.updated);
                            long localUpdated = GetOldTimestamp(webUpdated);
                            // 把本地的实时updated刷新到界面上
                            if (mCollection.obj is DirInfo)
                            {
                                ((DirInfo)(mCollection.obj)).updated = "" + localUpdated;
                            }
                            else
                            {
                                throw new Exception("错误的调用在GetOldTimestamp");
                            }
                            mHasUpdate = webUpdated > localUpdated ? 1 : 0;
                        }
                    }
                    catch (Exception)
                    {
                        ALog.E("do in checkupdate local exception2");
                    }
                }
                
            }
        }
    }

    // 得到detail信息
    class CheckWebnameFunc : SimpleThreadPoolFunc
    {
        
        readonly string Webname;
        private AddonSelf CallbackSelf = null;
        private IAfterCheckedWebname CheckCb = null;
        /// <summary>
        /// Passed back unchanged with the result.
        /// </summary>
        readonly int CheckNum;

        public CheckWebnameFunc(Control control, IAfterCheckedWebname callback, string webname, int checkNum) : base(control)
        {
            CheckCb = callback;
            Webname = webname;
            CheckNum = checkNum;
        }

        public override void CompletedInMain(object tag)
        {
            CheckCb.OnChecked(CallbackSelf, CheckNum);
        }

        public override void DoInBackground(object tag)
        {
            if (MainForm.sAddonSelfCheckCache.IsExpire(Webname))
            {
                AddonSelf detail = AddonsUntil.GetAddonDetailByWebname(Webname);
                if (detail != null)
                {
                    detail.query_time = Convert.ToInt64((DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
                    // Details without a usable updated value are returned to the caller but not
                    // cached, so the next check fetches them again.
                    if ((detail.updated != null) && (!detail.updated.Equals("null")))
                    {
                        // 把网页信息加入到缓存中
                        MainForm.sAddonSelfCheckCache.Set(Webname, detail);
                    }

                    // CallbackSelf stays null when the fetch fails or, on the cached path, when no
                    // entry is found, and the callback then receives null.
                    CallbackSelf = detail;
                }

                
            }
            else
            {
                AddonSelf addon = MainForm.sAddonSelfCheckCache.Get(Webname);
                if (addon != null)
                {
                    CallbackSelf = addon;
                }
            }
        }
    }

    /// <summary>
    /// Base for the update checks, in which each subclass says where the local timestamp comes
    /// from.
    /// </summary>
    abstract class CheckAbstractFunc : SimpleThreadPoolFunc
    {
        public abstract long GetOldTimestamp(long needCheckTs);

        public CheckAbstractFunc(Control contr) : base(contr)
        {

        }
    }

    public class LocalCheckUpdateCache : IScannerNotifyListener, IAfterCheckedInner
    {
        Control mControl;
        IAfterChecked mCallback;
        SimpleThreadPoolUtil mPool = new SimpleThreadPoolUtil();


        /// <summary>
        /// Shared by every instance: the start time of the latest round in seconds, the number of
        /// jobs queued but not yet reported, and the window in seconds during which IsChecking can
        /// report true.
        /// </summary>
        static long sLastStartCheckTs = 0;
        static int mCountAddToPool = 0;
        static int mDeltaCheckTime = 20;

        public LocalCheckUpdateCache(Control control, IAfterChecked callback)
        {
            mControl = control;
            mCallback = callback;
            MainForm.sLocalScanner.AddListener(this);
        }

        public void CheckUpdateWebname(string webname, int num, IAfterCheckedWebname cb)
        {
            mPool.AddOneWorkToThreadPool(new CheckWebnameFunc(mControl, cb, webname, num), webname);
        }
        public void OnScanEnd(bool refreshLocalList)
        {
           
            // Each round gets a new start time. Jobs carry this time, and OnChecked ignores any
            // result whose time no longer matches.
            sLastStartCheckTs = Convert.ToInt64((DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
            lock (MainForm.sLocalScanner.GetDirInfos())
            {
                foreach (var di in MainForm.sLocalScanner.GetDirInfos())
                {
                    MyCollection mc = new MyCollection();
                    mc.callback = this;
                    mc.obj = di;
                    mc.lastTs = sLastStartCheckTs;
                    // Folders flagged mine compare against their stored updated value. Others need
                    // a webname of at least two characters and compare file times, and the rest
                    // are neither checked nor counted.
                    if (di.mine)
                    {
                       
                        CheckMineFunc func = new CheckMineFunc(mc, mControl);

                        mPool.AddOneWorkToThreadPool(func, di.webname);
                        Interlocked.Increment(ref mCountAddToPool);
                    }
                    else if(di.webname != null && di.webname.Length >= 2)
                    {


                        CheckNotMineButKnownNameFunc func = new CheckNotMineButKnownNameFunc(mc, mControl);
                        mPool.AddOneWorkToThreadPool(func, di.webname);
                        Interlocked.Increment(ref mCountAddToPool);
                    }
                }
                mDeltaCheckTime = 20;
            }

        }
        /// <summary>
        /// True only while reported jobs are outstanding and fewer than 20 seconds have passed
        /// since the round started. After that, a round counts as finished even if jobs are still
        /// out.
        /// </summary>
        public static bool IsChecking()
        {
            if (mCountAddToPool > 0)
            {
                return ((Convert.ToInt64((DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds) - sLastStartCheckTs) < mDeltaCheckTime);
            }
            else
            {
                return false;
            }
        }

        // 更新进度
        public void OnChecked(object obj, int hasUpdate
            , bool mainThread,long lastTs)
        {
            // The count drops for every result, stale or not, so it stays in step with the jobs
            // queued.
            Interlocked.Decrement(ref mCountAddToPool);
            if (sLastStartCheckTs != lastTs)
            {
                return;
            }
            mCallback.OnChecked(obj, hasUpdate, mainThread);
        }

        public int GetNotifyLevel()
        {
            return 2;
        }
    }
}
