/*
 * Installs an unzipped download into the game's AddOns folder on a pool thread. It backs up and
 * deletes the folders being replaced, copies the whole unzip folder in, removes the unzip folder,
 * and then calls OnPreCompleted from the worker. OnAllCompleted is called later from
 * CompletedInMain.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelsaLix.Model;
using TelsaLix.util;
using TelsaLix.UI;


namespace TelsaLix.Local
{
    // 将下载完成的文件移动到wow的AddOns目录下
    //
    class MoveToWowFunc : SimpleThreadPoolFunc
    {
        IAllComletedCallback mCallback;
        readonly string[] mFullDirs;
        readonly object mObj;
        public MoveToWowFunc(Control con, object obj, string[] fullDirs, IAllComletedCallback callback)
            : base(con)
        {
            mCallback = callback;
            mFullDirs = fullDirs;
            mObj = obj;
        }

        public override void CompletedInMain(object tag)
        {
            mCallback.OnAllCompleted(mObj);
        }

        public override void DoInBackground(object tag)
        {
            string localAddonsDir = MainForm.GetLocalAddonsDir();
            // 获取移动后的文件夹名字
            List<string> singleDirs = new List<string>();
            foreach (string fullDir in mFullDirs)
            {
                singleDirs.Add(Utils.GetDirName(fullDir));
            }
            // 受影响的全路径

            string[] beAffectedDirs = new string[singleDirs.Count];
            for (int i = 0; i < singleDirs.Count; i++)
            {
                beAffectedDirs[i] = localAddonsDir + "\\" + singleDirs[i];
            }

            // 保存备份的插件文件夹
            string webname = "";
            // The webname comes from the add-on or folder object, or else from ToString. An empty
            // webname skips the backup but not the replacement.
            if (mObj is AddonObject)
            {
                webname = ((AddonObject)mObj).webname;
            }
            else if (mObj is DirInfo)
            {
                webname = ((DirInfo)mObj).webname;
            }
            else
            {
                webname = mObj.ToString();
            }
            if (webname.Length > 0)
            {
                // The backup must run before DeleteAddon, or there would be nothing left to zip.
                LocalBackupAddonHelper.BackupAddon(webname, singleDirs);
            }


            // 删除已经存在的插件
            LocalBackupAddonHelper.DeleteAddon(singleDirs);

            // 获取解压文件夹
            string unzipDir = System.IO.Path.GetDirectoryName(mFullDirs[0]);


            // 拷贝到wow 路径
            Utils.CopyDirectory(unzipDir, localAddonsDir, true);
            // 删除目录下的所有文件 不然会重复提示
            Utils.DelectDir(unzipDir, true);

            mCallback.OnPreCompleted(beAffectedDirs);
        }
    }

}
