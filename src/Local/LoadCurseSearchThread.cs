/*
 * Loads one page of search results for a keyword, cache first, with the same cache-type rules as
 * the category loader. LoadCurseSearchSync.Do and LoadCurseSearchThread.DoThreadFuncSync run the
 * same steps. Do returns the page count through a ref argument and never posts, while
 * DoThreadFuncSync keeps the count in a field and posts to the UI only when sync is false, which
 * is how ThreadFunc calls it. Unlike the category loader, these methods work out the page count
 * from the result total and the size of the fetched page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelsaLix.util;
using TelsaLix.Model;
using TelsaLix.UI;

namespace TelsaLix.Local
{
    /// <summary>
    /// Runs on the caller's thread, and its only outputs are the refilled LoadedAddonList and
    /// CallbackTotalNum.
    /// </summary>
    class LoadCurseSearchSync
    {
        // 同步请求关键字
        public static void Do(List<AddonObject> LoadedAddonList, LoadCurseSearchInfo Info,
            ref int CallbackTotalNum)
        {
            // 加载缓存中的

            int totalPageNum = 0;
            bool isFirstPage = (Info.TagetPageNum == 1);
            CacheLoadType cacheType;
            List<AddonObject> cachedList = OnLinePageCache.GetCacheQueryWordsList(Info.SearchWords, out totalPageNum, out cacheType, Info.TagetPageNum);

            // An empty or missing cached page is handled as needing the network, so the last
            // branch fetches the page and shows it.
            if (cachedList == null || cachedList.Count == 0)
            {
                cacheType = CacheLoadType.NONE_NETWORK;
            }

            // 缓存命中了
            if (cacheType != CacheLoadType.NONE_NETWORK)
            {
                // The clear and refill happen under one lock, so other code that locks the list
                // never sees it half filled.
                lock (LoadedAddonList)
                {

                    LoadedAddonList.Clear();
                    foreach (var a in cachedList)
                    {
                        LoadedAddonList.Add(a);
                    }
                }

                cachedList.Clear();

                // CallbackTotalNum changes only for page 1, and for other pages the caller's value
                // is left as it was.
                if (isFirstPage)
                {
                    // 设置总的页数
                    CallbackTotalNum = totalPageNum;
                }
            }

            if (cacheType == CacheLoadType.NONE)
            {
                return;
            }
            else if (cacheType == CacheLoadType.ONLINE)
            {
                // The cached page stays shown, and the fresh result only refreshes the cache
                // together with its recomputed page count. CallbackTotalNum is not changed here.
                int totalNum = 0;
                // 新的数据需要添加到缓存中
                Dictionary<string, AddonObject> addonsNew
                    = AddonsUntil.QueryAddons(Info.SearchWords, ref totalNum, Info.TagetPageNum);
                totalPageNum = 0;
                // A failed query, or a page with no add-ons, gives zero pages.
                if (addonsNew == null || addonsNew.Count == 0)
                {
                    totalPageNum = 0;
                }
                else if (addonsNew.Count < totalNum)
                {
                    // The page count comes from the size of this page. With 95 results and 20 per
                    // page, (95 + 19) / 20 = 5.
                    totalPageNum = (totalNum + addonsNew.Count - 1) / addonsNew.Count;
                }
                else
                {
                    // This page already holds the whole reported total, so there is one page.
                    totalPageNum = 1;
                }
                List<AddonObject> list = new List<AddonObject>();
                if (addonsNew != null)
                {
                    foreach (var addon in addonsNew)
                    {
                        list.Add(addon.Value);
                    }
                }
                OnLinePageCache.SaveSearchPageToCache(list, Info.SearchWords, totalPageNum, Info.TagetPageNum);
            }
            else
            {
                // With no usable cache, the page from the web replaces the list, is saved to the
                // cache under the same search words and page number, and sets the page total on
                // page 1. A failed query leaves the list empty with zero pages.
                int totalNum = 0;
                {
                    Dictionary<string, AddonObject> addons
                    = AddonsUntil.QueryAddons(Info.SearchWords, ref totalNum, Info.TagetPageNum);
                    totalPageNum = 0;
                    if (addons == null || addons.Count == 0)
                    {
                        totalPageNum = 0;
                    }
                    else if (addons.Count < totalNum)
                    {
                        // The count rounds up: 45 results with 20 on this page gives (45 + 19) /
                        // 20 = 3 pages.
                        totalPageNum = (totalNum + addons.Count - 1) / addons.Count;
                    }
                    else
                    {
                        totalPageNum = 1;
                    }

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
                        OnLinePageCache.SaveSearchPageToCache(LoadedAddonList,
                            Info.SearchWords, totalPageNum, Info.TagetPageNum);
                    }

                    if (isFirstPage)
                    {
                        // 设置总的页数
                        CallbackTotalNum = totalPageNum;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Worker-thread form of the search load. The list passed in is shared with the UI and is
    /// written only under its lock.
    /// </summary>
    class LoadCurseSearchThread : AsyncUtil
    {
        private readonly LoadCurseSearchInfo Info;
        private List<AddonObject> LoadedAddonList;
        private int CallbackTotalNum = 0;


        public LoadCurseSearchThread(List<AddonObject> list, LoadCurseSearchInfo info)
        {
            this.LoadedAddonList = list;
            this.Info = info;
        }

        /// <summary>
        /// With sync true nothing is posted, so the call only fills the list and CallbackTotalNum.
        /// ThreadFunc passes false so that the UI gets the "TotalNum" and "Loaded" messages.
        /// </summary>
        public void DoThreadFuncSync(bool sync = true)
        {
            // 加载缓存中的

            int totalPageNum = 0;
            bool isFirstPage = (Info.TagetPageNum == 1);
            CacheLoadType cacheType;
            List<AddonObject> cachedList = OnLinePageCache.GetCacheQueryWordsList(Info.SearchWords, out totalPageNum, out cacheType, Info.TagetPageNum);

            // An empty cache result falls through to a web fetch in the last branch.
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
                    if (!sync)
                    {
                        // Sent as one string, for example "TotalNum3" for three pages, and only
                        // for page 1.
                        this.Post("TotalNum" + CallbackTotalNum);
                    }
                    
                }
                if (!sync)
                {
                    // 加载一页动态添加滚动条
                    this.Post("Loaded");
                }
                    
            }

            if (cacheType == CacheLoadType.NONE)
            {
                return;
            }
            else if (cacheType == CacheLoadType.ONLINE)
            {
                // The shown list keeps the cached page, only the cache is refreshed, and nothing
                // more is posted.
                int totalNum = 0;
                // 新的数据需要添加到缓存中
                Dictionary<string, AddonObject> addonsNew
                    = AddonsUntil.QueryAddons(Info.SearchWords, ref totalNum, Info.TagetPageNum);
                totalPageNum = 0;
                if (addonsNew == null || addonsNew.Count == 0)
                {
                    totalPageNum = 0;
                }
                else if (addonsNew.Count < totalNum)
                {
                    // Same page-count rule: 95 results with 20 on this page gives (95 + 19) / 20 = 5.
                    totalPageNum = (totalNum + addonsNew.Count - 1) / addonsNew.Count;
                }
                else
                {
                    totalPageNum = 1;
                }
                List<AddonObject> list = new List<AddonObject>();
                if (addonsNew != null)
                {
                    foreach (var addon in addonsNew)
                    {
                        list.Add(addon.Value);
                    }
                }
                OnLinePageCache.SaveSearchPageToCache(list, Info.SearchWords, totalPageNum, Info.TagetPageNum);
                {
                    return;
                }
            }
            else
            {
                // With no usable cache, this fetches the page, replaces the list and saves it to
                // the cache, then posts as for a cache hit when running asynchronously. "Loaded"
                // is posted even when the query failed and the list is empty.
                int totalNum = 0;
                {
                    Dictionary<string, AddonObject> addons
                    = AddonsUntil.QueryAddons(Info.SearchWords, ref totalNum, Info.TagetPageNum);
                totalPageNum = 0;
                if (addons == null || addons.Count == 0)
                {
                    totalPageNum = 0;
                }
                else if (addons.Count < totalNum)
                {
                    // 95 results with 20 on this page gives (95 + 19) / 20 = 5 pages.
                    totalPageNum = (totalNum + addons.Count - 1) / addons.Count;
                }
                else
                {
                    // There is one page when this page already holds the reported total.
                    totalPageNum = 1;
                }
                    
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
                        OnLinePageCache.SaveSearchPageToCache(LoadedAddonList,
                            Info.SearchWords, totalPageNum, Info.TagetPageNum);
                    }

                    if (isFirstPage)
                    {
                        // 设置总的页数
                        CallbackTotalNum = totalPageNum;
                        if (!sync)
                        {
                            this.Post("TotalNum" + CallbackTotalNum);
                        }
                    }
                    if (!sync)
                    {
                        // 加载一页动态添加滚动条
                        this.Post("Loaded"); 
                    }
                   
                }
            }

        }

        /// <summary>
        /// Pool entry point: runs the load in asynchronous mode so the results are posted.
        /// </summary>
        public override void ThreadFunc()
        {
            DoThreadFuncSync(false);
        }
    }
}
