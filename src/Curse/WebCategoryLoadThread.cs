using System.Collections.Generic;

namespace TelsaLix.Curse
{
    /// <summary>
    /// 部分分类列表是动态的: reads the categories from the site's add-on page and gives each known
    /// category (by its English name) the link the site has now, then posts the found
    /// categories (null when the page could not be read) so the list starts at entry 0.
    /// </summary>
    class WebCategoryLoadThread : util.AsyncUtil
    {
        public override void ThreadFunc()
        {
            Dictionary<string, AddonCategory> webCategorys = AddonsUntil.GetCurseAddonCategory();
            if (webCategorys != null)
            {
                for (int i = 1; i < Info.CategoryENs.Length; i++)
                {
                    AddonCategory found;
                    if (webCategorys.TryGetValue(Info.CategoryENs[i], out found))
                    {
                        Info.AddonCategorys[i].href = found.href;
                    }
                }
            }
            this.Post(webCategorys);
        }
    }
}
