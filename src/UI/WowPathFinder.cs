using System.IO;
using TelsaLix.Model;
using TelsaLix.util;

namespace TelsaLix.UI
{
    /// <summary>
    /// Looks off the UI thread for a "World of Warcraft" folder at the root of each fixed drive and
    /// in its Program Files folders, and tells the first one found on the UI thread.
    /// </summary>
    class WowPathFinder : AsyncUtil, AsyncUtil.IAsyncCallback
    {
        private static readonly string[] PLACES = { "", "Program Files\\", "Program Files (x86)\\" };
        private IGetPath mCallback;

        public void StartFinder(IGetPath callback)
        {
            mCallback = callback;
            Start(this);
        }

        public override void ThreadFunc()
        {
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (drive.DriveType != DriveType.Fixed)
                {
                    continue;
                }
                foreach (string place in PLACES)
                {
                    string path = drive.RootDirectory.FullName + place + "World of Warcraft";
                    if (Utils.IsWowPath(path))
                    {
                        Post(path);
                        return;
                    }
                }
            }
            Post(null);
        }

        public void OnAsyncCallback(object info, bool mainThread)
        {
            if (info != null)
            {
                mCallback.OnWowPathGetEach((string)info);
            }
            else
            {
                mCallback.OnWowPathGetFailed();
            }
        }
    }
}
