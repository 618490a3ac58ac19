/*
 * Downloads one addon's zip on a worker thread: DoInBackground calls Download, which resolves a
 * download link for either an AddonObject or a DirInfo, builds a temp path under the game folder,
 * and starts an asynchronous download. Progress and the final result go only to the
 * IDownloadStatusCallback, because CompletedInMain does nothing. GetZipPath and GetAdObj let the
 * receiver read back the target file and the object.
 */
using System.ComponentModel;
using System.IO;
using System.Net;
using TelsaLix.Model;
using TelsaLix.UI;
using TelsaLix.util;

namespace TelsaLix.Local
{
    /// <summary>
    /// 插件下载方法
    /// 下载到 addon\AddonUpdaterTemp\zh-cn\zh-cn.zip
    /// 协议
    /// </summary>
    internal class SerialImpFunc : SimpleThreadPoolFunc, IDownloadFunc
    {
        private IDownloadStatusCallback mDownloadCallback;
        private const int PROGRESS_STEP = 3; //进度间隔
        /// <summary>
        /// Last percentage reported. It starts at 0 and is raised only by the progress handler.
        /// </summary>
        private int mProgress;
        private string mZipPath;
        private object mObj;
        public object GetAdObj()
        {
            return mObj;
        }

        public string GetZipPath()
        {
            return mZipPath;
        }

        public SerialImpFunc(object obj, IDownloadStatusCallback callback) : base(null)
        {
            mDownloadCallback = callback;
            mObj = obj;
        }

        /// <summary>
        /// 下载zip
        /// </summary>
        private void Download()
        {
            string webname = "";
            string downloadLink = "";
            if (mObj is AddonObject)
            {
                AddonObject ao = (AddonObject)mObj;
                webname = ao.webname;
                downloadLink = httpUtil.HttpUtilWrapper.GetCurseDownloadFromAddonObjHerf(ao.href);
            }
            else if (mObj is DirInfo)
            {
                DirInfo di = (DirInfo)mObj;
                string addonObjsHerf = "";
                addonObjsHerf = httpUtil.HttpUtilWrapper.GetObjHerfByWebname(di.webname);

                AddonSelf detail = AddonsUntil.GetAddonDetailByWebname(di.webname);
                // UnzipAndInsertFunc later writes di.updated into the AU_Info entry, so this field
                // must hold the web value before the download finishes.
                di.updated = detail.updated;//key important
                webname = di.webname;
                downloadLink = httpUtil.HttpUtilWrapper.GetCurseDownloadFromAddonObjHerf(addonObjsHerf);
            }
            string wowPath = MainForm.sWowPath;
            // When the game folder does not exist nothing is downloaded, and the download is
            // reported as failed.
            if (Directory.Exists(wowPath))
            {
                //删除临时文件夹
                string zipDir = wowPath + "\\AddonUpdaterTemp\\" + Utils.ConvertAddonname2ZipName(webname);

                // The folder is handed to Utils.DelectDir and then created again; CreateDirectory
                // does nothing if the folder still exists.
                Utils.DelectDir(zipDir, true);
                Directory.CreateDirectory(zipDir);//创建临时文件夹
                mZipPath = zipDir + "\\" + Utils.ConvertAddonname2ZipName(webname) + ".zip";
                mDownloadCallback.OnDownloadProgress(mObj, 0);
                httpUtil.HttpUtilWrapper.DownloadAsync(downloadLink, mZipPath,
                        new DownloadProgressChangedEventHandler((sender, e) =>
                        {
                            // Throttles updates to steps of at least PROGRESS_STEP. Example: after
                            // 3 is reported, an event with 5 is dropped (3 <= 2 is false) and an
                            // event with 6 is reported.
                            if (mProgress <= e.ProgressPercentage - PROGRESS_STEP)
                            {
                                mProgress = e.ProgressPercentage;
                                mDownloadCallback.OnDownloadProgress(mObj, mProgress);
                            }
                        }),
                        new AsyncCompletedEventHandler((sender, e) =>
                        {
                            // An error or a cancel reports the download as failed.
                            mDownloadCallback.OnDownloadCompleted(mObj, mZipPath, e.Error == null && !e.Cancelled);
                        }));
            }
            else
            {
                // mZipPath is not set on this path, so the callback receives whatever the field
                // holds, which is null on a new instance.
                mDownloadCallback.OnDownloadCompleted(mObj, mZipPath, false);
            }
        }
        /// <summary>
        /// 绘制ui
        /// </summary>
        /// <param name="tag"></param>
        public override void CompletedInMain(object tag)
        {
        }

        /// <summary>
        /// 下载zip  work在子线程
        /// </summary>
        /// <param name="tag"></param>
        public override void DoInBackground(object tag)
        {
            Download();
        }
    }
}
