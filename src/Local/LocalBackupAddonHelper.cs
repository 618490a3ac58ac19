/*
 * Backs up, deletes and restores add-on folders in the game's AddOns directory, and fills in the
 * two-item revert menu. BackupAddon zips the folders that an update is about to replace into
 * AddonUpdaterTemp\AU备份, names each zip after the webname plus a timestamp, and trims older zips.
 * GetBackupAddon finds those zips again by name, and RevertAddon deletes the current copy and
 * unzips a chosen backup. Folder deletion and the folder lookup for a backup share one lock.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using TelsaLix.zipUntil;
using TelsaLix.util;
using TelsaLix.Curse;
using TelsaLix.UI;

namespace TelsaLix.Local
{
    class LocalBackupAddonHelper
    {
        const int ONE_ADDON_BACKUP_COUNT = 2;

        static EventHandler EventHandlerClickFirst;
        static EventHandler EventHandlerClickSecond;

        /// <summary>
        /// Each revert item gets a new wrapper around eh, and any wrapper from an earlier call is
        /// removed first, so repeated calls leave one handler per item. Both items must exist in
        /// the menu, or Find(...)[0] throws.
        /// </summary>
        public static void SetMenuStripClick(EventHandler eh)
        {
            if (EventHandlerClickFirst != null)
            {
                MainForm.LocalRevertMenuStrip.Items.Find("LocalFirstRevertItem", false)[0].Click -= EventHandlerClickFirst;
            }
            EventHandlerClickFirst = new EventHandler(eh.Invoke);

            MainForm.LocalRevertMenuStrip.Items.Find("LocalFirstRevertItem", false)[0].Click += EventHandlerClickFirst;
            
            if (EventHandlerClickSecond != null)
            {
                MainForm.LocalRevertMenuStrip.Items.Find("LocalSecondRevertItem", false)[0].Click -= EventHandlerClickSecond;
            }
            EventHandlerClickSecond = new EventHandler(eh.Invoke);

            MainForm.LocalRevertMenuStrip.Items.Find("LocalSecondRevertItem", false)[0].Click += EventHandlerClickSecond;
        }

        /// <summary>
        /// Labels the two items from the sorted backup list, so the first item shows the oldest zip
        /// and the second the next one. An item with no backup gets empty text, and the result
        /// tells whether any backup exists.
        /// </summary>
        public static bool LoadRevertSecondItems(string webname)
        {
            // item2对象
            List<string> pathList = GetBackupAddon(webname);
            if (pathList.Count >= 1)
            {
                MainForm.LocalRevertMenuStrip.Items.Find("LocalFirstRevertItem", false)[0].Text
                = Utils.GetDirName(pathList[0]);
            }
            else
            {
                MainForm.LocalRevertMenuStrip.Items.Find("LocalFirstRevertItem", false)[0].Text
                 = "";
            }

            

            if (pathList.Count >= 2)
            {
                MainForm.LocalRevertMenuStrip.Items.Find("LocalSecondRevertItem", false)[0].Text
                 = Utils.GetDirName(pathList[1]);
            }
            else
            {
                MainForm.LocalRevertMenuStrip.Items.Find("LocalSecondRevertItem", false)[0].Text
                = "";
            }
            return pathList.Count > 0;
        }

        public static void RevertMenuStripShow()
        {
            MainForm.LocalRevertMenuStrip.Show(Control.MousePosition.X, Control.MousePosition.Y);
        }

        // 将已经存在的插件总体进行备份
        public static void BackupAddon(string webname, List<string> singleDirs)
        {

            // 删除一个旧的备份目录
            //遍历文件夹
            List<string> pathList = GetBackupAddon(webname);

            // Deletes all but the newest existing zip, so at most two remain once the new one is
            // written. With three zips, the two oldest are deleted.
            for (int i = 0; i < pathList.Count - 1; i++)
            {
                File.Delete(pathList[i]);
            }


            String path = MainForm.sWowPath + "\\AddonUpdaterTemp\\AU备份\\";
            Directory.CreateDirectory(path);
            // The file name is webname followed by "_yyyyMMdd-HH-mm-ss.zip", and GetBackupAddon
            // relies on this suffix being 22 characters long.
            string saveFile = MainForm.sWowPath + "\\AddonUpdaterTemp\\AU备份\\" + webname + DateTime.Now.ToString("_yyyyMMdd-HH-mm-ss") +".zip";
 
            // 受影响的全路径
            string localAddonsDir = MainForm.GetLocalAddonsDir();
            List<string> existDirs = new List<string>();
            lock (BAKCUPLOCK)
            {
                // Only folders that currently exist under AddOns are zipped, matched by exact
                // name. When none exist, no zip is written.
                foreach (string d in singleDirs)
                {
                    foreach (var di in Directory.GetDirectories(localAddonsDir))
                    {

                        if (Utils.GetDirName(di).Equals(d))
                        {
                            existDirs.Add(localAddonsDir + "\\" + d);
                            break;
                        }
                    }
                }
            }


            if (existDirs.Count > 0)
            {
                ZipUntils.CompressFolders(existDirs, saveFile);
            }
            
        }


        // 将已经存在的插件总体进行删除
        public static void DeleteAddon(List<string> singleDirs)
        {
            // 删除已经存在的插件
            lock (BAKCUPLOCK)
            {
                // Each requested folder name removes at most one matching folder under AddOns.
                foreach (string d in singleDirs)
                {
                    foreach (var di in Directory.GetDirectories(MainForm.GetLocalAddonsDir()))
                    {
                        if (Utils.GetDirName(di).Equals(d))
                        {
                            Utils.DelectDir(di, true);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes only the first scanned folder whose webname matches, and holds a lock on the
        /// scanner's folder list while it searches.
        /// </summary>
        public static void DeleteAddon(string webname)
        {
            // 删除已经存在的插件
            lock (BAKCUPLOCK)
            {
                lock (MainForm.sLocalScanner.GetDirInfos())
                {
                    foreach (DirInfo d in MainForm.sLocalScanner.GetDirInfos())
                    {
                        if (d.webname.Equals(webname))
                        {
                            Utils.DelectDir(d.fullPath, true);
                            return;
                        }
                    }
                }

            }
        }


        static readonly object BAKCUPLOCK = new object();

        public static List<string> GetBackupAddon(string webname)
        {
            List<string> pathList = new List<string>();
            // 遍历此目录找到webname对应的备份文件
            // 遍历文件夹
            try
            {
                foreach (string d in Directory.GetFiles(MainForm.sWowPath + "\\AddonUpdaterTemp\\AU备份"))
                {
                    string fileName = Utils.GetDirName(d);
                    // Cuts off the 22-character timestamp-and-extension suffix to recover the
                    // webname. A shorter name throws, and the catch below then ends the whole scan
                    // and keeps what was found so far.
                    string backupWebname = fileName.Substring(0, fileName.Length - 22);
                    if (backupWebname.Equals(webname))
                    {
                        pathList.Add(d);
                    }
                }
            }
            catch (Exception)
            {
                ALog.D("Not found backup addon zip");
            }

            // Because the timestamp is zero-padded, plain string order is the same as time order,
            // oldest first, for one webname.
            pathList.Sort();
            
            return pathList;
        }

        /// <summary>
        /// 把本地某一个插件回退到从前的状态
        /// </summary>
        /// <param name="zipPath"></param>
        /// <param name="isSingleName">是zip文件名还是全路径名</param>
        public static void RevertAddon(string webname, string zipPath, bool isSingleName)
        {
            // A bare file name is looked up in the backup folder; otherwise zipPath is used as
            // given.
            if (isSingleName)
            {
                zipPath = MainForm.sWowPath + "\\AddonUpdaterTemp\\AU备份\\" + zipPath;
            }
      

            // 删除已经存在的插件
            DeleteAddon(webname);

            // Deleting first means files that exist only in the current version do not survive the
            // restore.
            ZipUntils.UnZipFile(zipPath, MainForm.GetLocalAddonsDir(), false);
        }

    }
}
