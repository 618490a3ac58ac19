using System.Windows.Forms;

namespace TelsaLix.Model
{
    /// <summary>
    /// One presenter of a tab; MainForm forwards the window's life cycle to each.
    /// </summary>
    public interface IShower
    {
        void OnAppStarted(int startTabIndex);
        void OnTabSelected(int intoTab);
        void onMin();
        void onMax();
        void OnAppClosed();
    }

    /// <summary>
    /// Receives the game folders that WowPathFinder finds.
    /// </summary>
    public interface IGetPath
    {
        void OnWowPathGetSucess(string[] paths);
        void OnWowPathGetFailed();
        void OnWowPathGetEach(string path);
    }

    /// <summary>
    /// hasUpdate: 1 update, 0 latest, -1 error.
    /// </summary>
    public interface IAfterChecked
    {
        void OnChecked(object obj, int hasUpdate, bool mainThread);
    }

    public interface IAfterCheckedInner
    {
        void OnChecked(object obj, int hasUpdate, bool mainThread, long lastTs);
    }

    public interface IAfterCheckedWebname
    {
        void OnChecked(AddonSelf self, int checkNum);
    }

    /// <summary>
    /// Told after each local scan, in the order of GetNotifyLevel (lowest first).
    /// </summary>
    public interface IScannerNotifyListener
    {
        void OnScanEnd(bool refreshLocalList);
        int GetNotifyLevel();
    }

    public interface IImagePackageChangeListener
    {
        void OnImageChanged();
    }

    /// <summary>
    /// percent -1: queued, 0: started.
    /// </summary>
    public interface IDownloadStatusCallback
    {
        void OnDownloadProgress(object obj, int percent);
        void OnDownloadCompleted(object obj, string zipPath, bool success);
    }

    public interface IUnZipStatusCallback
    {
        void OnUnZipAndInsertInfoCompleted(object obj, string[] fullDirs);
    }

    public interface IAllComletedCallback
    {
        void OnAllCompleted(object obj);
        void OnPreCompleted(string[] copiedFullDirs);
    }

    public interface IDownloadFunc
    {
        object GetAdObj();
        string GetZipPath();
    }

    public interface WebLoadingChangedCallback
    {
        void OnLoadingChanged(bool change);
    }

    public interface CategoryChangedCallback
    {
        void OnCategoryChanged(string link);
    }

    public abstract class CategoryListShowerBase
    {
        public abstract string GetCurrentCategory();
        public abstract void SetOnCategoryChanged(CategoryChangedCallback callback);
    }

    public abstract class AddonListShowerBase
    {
        public abstract void SearchWords(string words);
        public abstract void SetOnWebLoadingChange(WebLoadingChangedCallback cb);
        public abstract void RemoveOnWebLoadingChange(WebLoadingChangedCallback cb);
    }

    /// <summary>
    /// The install pipeline: download, unzip and stamp, move into AddOns.
    /// </summary>
    public abstract class DownloadZipStepBase
    {
        public abstract void DownloadZip(Control control, object obj, IDownloadStatusCallback cb);
        public abstract void AfterDownloadCompleted(object obj, string zipPath);
        public abstract void UnzipAndInsertInfoToWowTemp(Control control, object obj, string zipFile, IUnZipStatusCallback cb);
        public abstract void MoveDirs2Wow(object obj, string[] fullDirs, IAllComletedCallback cb);
    }

    /// <summary>
    /// NONE: the cached page is current. ONLINE: show the cached page and refresh it.
    /// NONE_NETWORK: nothing cached, fetch and show.
    /// </summary>
    public enum CacheLoadType
    {
        NONE,
        ONLINE,
        NONE_NETWORK
    }
}
