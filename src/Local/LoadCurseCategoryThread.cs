/*
 * Loads one page of a category listing into a shared list on a worker thread and reports to the UI
 * through Post. The cache is read first, and a hit fills the list and posts at once. The cache
 * type then decides whether to stop, to refresh the cache from the web without touching the list,
 * or to fetch the page from the web and show it. The list given to the constructor is the one the
 * UI reads, and every change to it is made under a lock on it.
 */
using System.Collections.Generic;
using TelsaLix.Model;
using TelsaLix.util;
using TelsaLix.UI;

namespace TelsaLix.Local
{
    class LoadCurseCateInfo
    {
        public int TagetPageNum { get; set; } // 目标页码		
        public string Category { get; set; }
    }

    class LoadCurseSearchInfo
    {
        public int TagetPageNum { get; set; } // 目标页码		
        public string SearchWords { get; set; }
    }

    class LoadCurseCategoryThread : AsyncUtil
    {
        private readonly LoadCurseCateInfo Info;
        private List<AddonObject> LoadedAddonList;
        private int CallbackTotalNum = 0;

        public LoadCurseCategoryThread(List<AddonObject> list, LoadCurseCateInfo info)
        {
            this.LoadedAddonList = list;
            util.ALog.D("LoadCurseCategoryThread addr " + LoadedAddonList);
            this.Info = info;
        }


        public override void ThreadFunc()
        {
            // 加载缓存中的
            int totalPageNum = 0;
            bool isFirstPage = (Info.TagetPageNum == 1);
            CacheLoadType cacheType;
            List<AddonObject> cachedList = OnLinePageCache.GetCacheCategoryList(Info.Category,
                out totalPageNum, out cacheType, Info.TagetPageNum);

            // An empty or missing cached page is handled as if the network had to be used, so the
            // last branch fetches the page and shows it.
            if (cachedList == null || cachedList.Count == 0)
            {
                cacheType = CacheLoadType.NONE_NETWORK;
            }

            // 缓存命中了
            if (cacheType != CacheLoadType.NONE_NETWORK)
            {
                lock (LoadedAddonList)
                {

                    LoadedAddonList.Clear();
                    foreach (var a in cachedList)
                    {
                        LoadedAddonList.Add(a);
                    }
                }

                cachedList.Clear();

                if (isFirstPage)
                {
                    // 设置总的页数
                    CallbackTotalNum = totalPageNum;
                    // The page total is sent only for page 1, as a single string such as
                    // "TotalNum5" for five pages.
                    this.Post("TotalNum" + CallbackTotalNum);
                }
                // 加载一页动态添加滚动条
                this.Post("Loaded");
            }

            if (cacheType == CacheLoadType.NONE)
            {
                return;
            }
            else if (cacheType == CacheLoadType.ONLINE)
            {
                // 新的数据需要添加到缓存中
                Dictionary<string, AddonObject> addonsNew
                    = AddonsUntil.GetCurseAddons(Info.Category, ref totalPageNum, Info.TagetPageNum);
                List<AddonObject> list = new List<AddonObject>();
                if (addonsNew != null)
                {
                    foreach (var addon in addonsNew)
                    {
                        list.Add(addon.Value);
                    }
                }
                OnLinePageCache.SaveCategoryPageToCache(list, Info.Category, totalPageNum, Info.TagetPageNum);
            }
            else
            {
                 // With no usable cache, the fetched page replaces the list contents, is saved to
                 // the cache and is posted the same way as a cache hit. A failed fetch leaves the
                 // list empty but still posts "Loaded".
                 Dictionary<string, AddonObject> addons
                    = AddonsUntil.GetCurseAddons(Info.Category, ref totalPageNum, Info.TagetPageNum);
                lock (LoadedAddonList)
                {
                    // 显示添加缓存内的
                    LoadedAddonList.Clear();
                    if (addons != null)
                    {
                        foreach (var a in addons)
                        {
                            LoadedAddonList.Add(a.Value);
                        }
                    }
                    // 新的数据需要添加到缓存中
                    OnLinePageCache.SaveCategoryPageToCache(LoadedAddonList, Info.Category, totalPageNum, Info.TagetPageNum);
                }


                if (isFirstPage)
                {
                    // 设置总的页数
                    CallbackTotalNum = totalPageNum;
                    this.Post("TotalNum" + CallbackTotalNum);
                }
                // 加载一页动态添加滚动条
                this.Post("Loaded");
                return;
            }

        }
    }


}
