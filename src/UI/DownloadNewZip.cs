using System;
using System.IO;
using System.Security.Cryptography;
using TelsaLix.util;

namespace TelsaLix.UI
{
    /// <summary>
    /// Told on the UI thread how the new client download ended.
    /// </summary>
    interface IDownloadCallback
    {
        void OnDownloadSuccess(string path);
        void OnDownloadFailed();
    }

    /// <summary>
    /// Downloads the new client off the UI thread, from the first link and else the next one, into
    /// checkversion\client, and keeps a file only when its md5 is UIRemoteInfo.sUpdateZipMd5.
    /// </summary>
    class DownloadNewZip : AsyncUtil, AsyncUtil.IAsyncCallback
    {
        private IDownloadCallback mCallback;
        private string[] mLinks;

        public void Download(IDownloadCallback callback, string[] links)
        {
            mCallback = callback;
            mLinks = links;
            Start(this);
        }

        public override void ThreadFunc()
        {
            string dir = Utils.GetMyDocumentPath() + "\\checkversion\\client";
            Directory.CreateDirectory(dir);
            foreach (string link in mLinks)
            {
                // Absent links come from the toc as "".
                if (string.IsNullOrEmpty(link))
                {
                    continue;
                }
                string path = dir + "\\" + link.Substring(link.LastIndexOf('/') + 1);
                try
                {
                    httpUtil.HttpUtilWrapper.Download(link, path);
                }
                catch (Exception e)
                {
                    ALog.E("DownloadNewZip " + link + " " + e.Message);
                    continue;
                }
                if (string.Equals(GetMd5(path), UIRemoteInfo.sUpdateZipMd5, StringComparison.OrdinalIgnoreCase))
                {
                    Post(path);
                    return;
                }
                ALog.E("DownloadNewZip md5 differs " + link);
            }
            Post(null);
        }

        private static string GetMd5(string path)
        {
            using (MD5 md5 = MD5.Create())
            using (FileStream stream = File.OpenRead(path))
            {
                return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "");
            }
        }

        public void OnAsyncCallback(object info, bool mainThread)
        {
            if (info != null)
            {
                mCallback.OnDownloadSuccess((string)info);
            }
            else
            {
                mCallback.OnDownloadFailed();
            }
        }
    }
}
