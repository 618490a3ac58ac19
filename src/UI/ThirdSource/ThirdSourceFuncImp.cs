/*
 * Checks one fixed add-on and reports the result to a ThirdSourceLineControll row. StartCheckAsync
 * stores the row, puts it into its checking state and calls Start(this). ThreadFunc posts a tuple
 * of local folder info, site details and update flag. OnAsyncCallback casts that tuple back and
 * hands its three parts to ShowChecked. The three subclasses only fix the folder name and the web
 * name.
 */
using System;
using TelsaLix.CustomView;
using TelsaLix.Local;
using TelsaLix.util;

namespace TelsaLix.UI.ThirdSource
{
    /// <summary>
    /// Common check of a source: its folder's .toc under AddOns and its page on the add-on site,
    /// compared as the local list compares (CheckMineFunc / CheckNotMineButKnownNameFunc).
    /// </summary>
    abstract class ThirdSourceFuncBase : AsyncUtil, IThirdSourceContr, AsyncUtil.IAsyncCallback
    {
        private readonly string mDirname;
        private readonly string mWebname;
        private ThirdSourceLineControll mLine;

        protected ThirdSourceFuncBase(string dirname, string webname)
        {
            mDirname = dirname;
            mWebname = webname;
        }

        public void StartCheckAsync(ThirdSourceLineControll line)
        {
            mLine = line;
            line.ShowChecking();
            Start(this);
        }

        public override void ThreadFunc()
        {
            AddonSelf web;
            // Stays -1 when the folder is not found, since no comparison is run then.
            int hasUpdate = -1;
            string addonsDir = MainForm.GetLocalAddonsDir();
            // Read from the folder's .toc as the local list reads it; null when not installed.
            DirInfo local = addonsDir == null ? null : MainForm.sLocalScanner.GetADirInfo(addonsDir + "\\" + mDirname);
            if (local != null)
            {
                // 有AU_Info的是本程序装的，与本地列表一样比较
                MyCollection mc = new MyCollection() { obj = local };
                // The checker type is chosen from local.mine alone. It is run directly through
                // DoInBackground with the web name, and its verdict is read back from mHasUpdate.
                CheckMineFunc func = local.mine ? new CheckMineFunc(mc, null) : new CheckNotMineButKnownNameFunc(mc, null);
                func.DoInBackground(mWebname);
                hasUpdate = func.mHasUpdate;
                // After a check, the site details are taken from sAddonSelfCheckCache under the
                // same web name; for an add-on that is not installed, they are fetched directly
                // instead.
                web = MainForm.sAddonSelfCheckCache.Get(mWebname);
            }
            else
            {
                web = AddonsUntil.GetAddonDetailByWebname(mWebname);
            }
            Post(Tuple.Create(local, web, hasUpdate));
        }

        public void OnAsyncCallback(object info, bool mainThread)
        {
            Tuple<DirInfo, AddonSelf, int> result = (Tuple<DirInfo, AddonSelf, int>)info;
            mLine.ShowChecked(result.Item1, result.Item2, result.Item3);
        }
    }

    class MeetingStoneFuncImp : ThirdSourceFuncBase
    {
        public MeetingStoneFuncImp(MainForm form) : base("MeetingStone", "meetingstone")
        {
        }
    }

    class ElvUIFuncImp : ThirdSourceFuncBase
    {
        public ElvUIFuncImp() : base("ElvUI", "elvui")
        {
        }
    }

    class TukuiUIFuncImp : ThirdSourceFuncBase
    {
        public TukuiUIFuncImp() : base("Tukui", "tukui")
        {
        }
    }
}
