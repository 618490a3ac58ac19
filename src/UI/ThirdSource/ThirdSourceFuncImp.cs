using System;
using TelsaLix.Curse;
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
            DirInfo local = null;
            AddonSelf web;
            int hasUpdate = -1;
            string addonsDir = MainForm.GetLocalAddonsDir();
            string toc = addonsDir == null ? null : Utils.GetTocPathByDir(addonsDir + "\\" + mDirname);
            FileOperator fo = new FileOperator(toc);
            if (toc != null && fo.ReLoadFile())
            {
                // 有AU_Info的是本程序装的，与本地列表一样比较
                InsertInfo ii = Info.ToInsertInfo(fo.Get("AU_Info").Trim()) ?? Info.DefaultInsertInfo();
                local = new DirInfo
                {
                    fullPath = addonsDir + "\\" + mDirname,
                    updated = ii.time,
                    mine = ii.time.Length > 0,
                    version = fo.Get("Version").Trim()
                };
                MyCollection mc = new MyCollection() { obj = local };
                CheckMineFunc func = local.mine ? new CheckMineFunc(mc, null) : new CheckNotMineButKnownNameFunc(mc, null);
                func.DoInBackground(mWebname);
                hasUpdate = func.mHasUpdate;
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
