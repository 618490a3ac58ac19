/*
 * Extracts a downloaded addon zip into the temp folder it was downloaded to. It then stamps each
 * extracted folder's toc file with an AU_Info entry built from the object's web name and update
 * time. DoInBackground does the work off the UI thread. CompletedInMain then passes the tag and
 * the extracted folder paths to the callback, which receives null when no folder was extracted.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TelsaLix.Model;
using TelsaLix.UI;
using TelsaLix.util;

namespace TelsaLix.Local
{
    /// <summary>
    /// 解压zip
    /// </summary>
    internal class UnzipAndInsertFunc : SimpleThreadPoolFunc
    {
        private readonly string mZipFile;
        private IUnZipStatusCallback mZipStatusCb;
        private string[] mDirs;
        private object mObj;//yes,AddonObj or DirInfo
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="con"></param>
        /// <param name="obj"></param>
        /// <param name="zipFile">zip的文件路径</param>
        /// <param name="cb"></param>
        public UnzipAndInsertFunc(Control con, object obj, string zipFile, IUnZipStatusCallback cb) : base(con)
        {
            mZipFile = zipFile;
            mZipStatusCb = cb;
            mObj = obj;
        }

        public override void CompletedInMain(object tag)
        {
            if (mZipStatusCb != null)
            {
                mZipStatusCb.OnUnZipAndInsertInfoCompleted(tag, mDirs);
            }
        }

        public override void DoInBackground(object tag)
        {
            string webname = "";
            string time = "";
            bool bShouldAddAUINfo = false;
            if (mObj is AddonObject)
            {
                AddonObject ao = (AddonObject)mObj;
                webname = ao.webname;
                time = ao.updated;
                bShouldAddAUINfo = true;
            }
            else if (mObj is DirInfo)
            {
                DirInfo di = (DirInfo)mObj;
                webname = di.webname;
                time = di.updated;
                bShouldAddAUINfo = true;
            }
            // Must build the same path as SerialImpFunc so extraction lands beside the zip.
            // GetDirectories below lists only subfolders, so the zip file itself is not included.
            string zipDir = MainForm.sWowPath + "\\AddonUpdaterTemp\\" + Utils.ConvertAddonname2ZipName(webname);
            //文件解压路径
            zipUntil.ZipUntils.UnZipFile(mZipFile, zipDir, true);

            string[] dirs = Directory.GetDirectories(zipDir);

            if (dirs == null || dirs.Length == 0) return;

            mDirs = dirs;

            // False when mObj is neither type; the folders are still reported, but no toc file is
            // changed.
            if (bShouldAddAUINfo)
            {
                string mainDir = null;
                int mainDirLength = int.MaxValue;
                // The shortest full path is taken as the main folder. All paths share zipDir, so
                // this is the shortest folder name, and ties keep the first. Example: Foo and
                // Foo_Options give Foo as main and sv true for Foo_Options.
                foreach (string s in dirs)
                {
                    if (mainDirLength > s.Length)
                    {
                        mainDir = s;
                        mainDirLength = s.Length;
                    }
                }
                foreach (string s in dirs)
                {
                    string dirToc = Utils.GetTocPathByDir(s);
                    // Folders for which no toc path is found are skipped.
                    if (dirToc != null)
                    {
                        FileOperator fo = new FileOperator(dirToc);
                        // sv marks a secondary folder. loctm is the current time in whole seconds
                        // since 1970, UTC, on the same scale as the web updated value.
                        InsertInfo ii = new InsertInfo()
                        {
                            sv = !s.Equals(mainDir),
                            name = webname,
                            time = time,
                            loctm = Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds)
                        };
                        fo.ReLoadFile();
                        fo.Set("AU_Info", Curse.Info.ToInsertInfoJson(ii), false);
                        fo.FlushFile();
                    }
                }
            }
        }
    }
}
