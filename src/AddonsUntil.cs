/*
 * Scrapes addon listings, search results, categories and detail pages from several addon web sites
 * and turns the HTML into AddonObject, AddonSelf, AddonCategory and Addon178Info values. Each HTTP
 * fetch except CrawlDynamic's goes through GetUrlRootNode, which downloads a page, parses it with
 * HtmlAgilityPack and returns null on any failure; the public methods then walk the tree with
 * XPath and fill objects. Page counts and result totals come back through ref parameters, and
 * WowInterface paging also needs the cid returned by the first page's call. Most public methods
 * log exceptions through ALog and return what was parsed before the error, while
 * GetAddonCnInfosFrom178 rethrows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using HtmlAgilityPack;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;
using TelsaLix.util;
using TelsaLix.httpUtil;
using Newtonsoft.Json;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using System.Timers;

namespace TelsaLix
{
    
    /// <summary>
    /// 插件网站抓取接口
    /// </summary>
    class AddonsUntil
    {
        /// <summary>
        /// Category index page fetched by GetCurseAddonCategoryList and GetCurseAddonCategory,
        /// which read its slide-out category menu.
        /// </summary>
        public const string AddonCatePage = "https://www.curseforge.com/wow/addons";
        /// <summary>
        /// Host prefix joined to relative paths: category hrefs in GetCurseAddons and the webname
        /// path in GetAddonDetailByWebname. Those paths must start with a slash.
        /// </summary>
        public const string AddonPrefix = "https://www.curseforge.com";
        /// <summary>
        /// Ends with "page=" so GetCurseProjectAddons can append the page number directly; it is
        /// chosen when is8_0 is true.
        /// </summary>
        public const string Addon8_0ProjectPrefix = "https://wow.curseforge.com/addons?filter-game-version=2020709689%3A7003&filter-sort=5&page=";
        /// <summary>
        /// Unfiltered counterpart of the prefix above, also ending in "page="; it is used when
        /// is8_0 is false.
        /// </summary>
        public const string AddonProjectPagePrefix = "https://wow.curseforge.com/addons?page=";
        public const string AddonProjectPrefix = "https://wow.curseforge.com";
        /// <summary>
        /// Category index page read by GetWowinterfaceCategory.
        /// </summary>
        private static string WowInterface = "http://www.wowinterface.com/addons.php";
        /// <summary>
        /// Host root. It is stripped from absolute category hrefs, prefixed to category paths in
        /// GetWowInterfaceAddons, and prefixed to the detail page's download link. Its length of 27
        /// characters decides which hrefs get cut in GetWowinterfaceCategory.
        /// </summary>
        private static string WowInterfaceBase = "http://www.wowinterface.com";
        public const string WowacePrefix = "https://www.wowace.com";
        /// <summary>
        /// Filtered listing URL ending in "page=", read by Getwowoace8_0Addons with the page number
        /// appended.
        /// </summary>
        public const string WowacePrefix8_0Page = "https://www.wowace.com/addons?filter-game-version=2020709689:7003&filter-sort=4&page=";
        /// <summary>
        /// Tells whether str is a non-empty run of the digits 0-9; it is used to pick page numbers
        /// and counts out of pager and label text. The whitespace guard matters because ^[0-9]*$
        /// also matches the empty string. "12" gives true, while "Next", "", "-1" and "1,2" give
        /// false.
        /// </summary>
        private static bool isNum(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
                return false;
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("^[0-9]*$");
            return r.IsMatch(str);
        }

        /// <summary>
        /// Searches the curseforge site for queryWords and returns one page of results keyed by
        /// addon name. total receives the result count from the addons tab header, and a pageNum
        /// above 1 adds the page parameter. Returns null when the page can't be fetched, or when it
        /// has no addons tab header (total is then 0). A parsing exception is logged and the
        /// entries added so far are returned.
        /// </summary>
        public static Dictionary<string, AddonObject> QueryAddons(string queryWords, ref int total, int pageNum = 1)
        {
            // The words are escaped so spaces and symbols survive in the query string; "a b"
            // becomes "a%20b".
            string url = "https://www.curseforge.com/wow/addons/search?search=" + Uri.EscapeDataString(queryWords);
            if (pageNum > 1)
                url += string.Format("&wow-addons-page={0}#t1:addons", pageNum);
            Dictionary<string, AddonObject> addon_dic = new Dictionary<string, AddonObject>();
            try
            {
                HtmlNode rootNode = GetUrlRootNode(url);
                if (rootNode == null)
                    return null;
                var headerNode = rootNode.SelectSingleNode("//a[@href='#addons']");
                if (headerNode != null)
                {
                    // The tab text is read as a label followed by a count in parentheses. For
                    // example, "Addons (42)" splits on '(' into "Addons " and "42)", and dropping
                    // the last character leaves 42. Text of any other shape leaves total
                    // unchanged.
                    string[] arr = headerNode.InnerText.Trim().Split('(');
                    if (arr.Length == 2)
                    {
                        string s = arr[1];
                        total = Convert.ToInt32(s.Substring(0, s.Length - 1));
                    }
                }
                else
                {
                    total = 0;
                    return null;
                }
                // SelectNodes returns null when nothing matches. A page with a header but no items
                // therefore throws here, and the catch returns the still empty dictionary.
                foreach (HtmlNode node in rootNode.SelectNodes("//li[@class='project-list-item']"))
                {
                    AddonObject addon = new AddonObject();
                    var avatarNode = node.SelectSingleNode(".//div[@class='list-item__avatar']");
                    // When the avatar block is missing, src keeps AddonObject's default. Only an
                    // avatar without an img sets it to the empty string.
                    if (avatarNode != null)
                    {
                        var avatarImgNode = avatarNode.SelectSingleNode(".//img");
                        if (avatarImgNode != null)
                        {
                            addon.src = avatarImgNode.GetAttributeValue("src", "");
                        }
                        else
                        {
                            addon.src = "";
                        }
                    }
                    var detailsNode = node.SelectSingleNode(".//div[@class='list-item__details xs-mg-r-1']");
                    if (detailsNode != null)
                    {
                        var detailsTitleNode = detailsNode.SelectSingleNode(".//h2[@class='list-item__title strong mg-b-05']");
                        if (detailsTitleNode != null)
                        {
                            // Line breaks inside the heading become spaces before trimming, and
                            // entities such as &amp; are then decoded. The result is the
                            // dictionary key used below.
                            addon.addonname = detailsTitleNode.InnerText.Replace('\n', ' ').Replace('\r', ' ').Trim();
                            addon.addonname = StringFormat.HtmlEntitiesDecode(addon.addonname);
                        }
                        var detailsDownloadNode = detailsNode.SelectSingleNode(".//span[@class='has--icon count--download']");
                        if (detailsDownloadNode != null)
                        {
                            addon.downloaded = detailsDownloadNode.InnerText;
                        }
                        var detailsDateUpdateNode = detailsNode.SelectSingleNode(".//span[@class='has--icon date--updated']");
                        if (detailsDateUpdateNode != null)
                        {
                            // The date is kept as the data-epoch attribute string. If the span has
                            // no abbr, this call throws, and the catch ends the loop.
                            addon.updated = detailsDateUpdateNode.SelectSingleNode(".//abbr").GetAttributeValue("data-epoch", "");
                        }
                        var detailsDateCreatedNode = detailsNode.SelectSingleNode(".//span[@class='has--icon date--created']");
                        if (detailsDateCreatedNode != null)
                        {
                            addon.created = detailsDateCreatedNode.SelectSingleNode(".//abbr").GetAttributeValue("data-epoch", "");
                        }
                        var description_node = detailsNode.SelectSingleNode(".//div[@class='list-item__description']");
                        if (description_node != null)
                        {
                            // The description comes from the p element's title attribute, not from
                            // its text.
                            addon.description = StringFormat.HtmlEntitiesDecode(description_node.SelectSingleNode(".//p").GetAttributeValue("title", ""));
                        }

                    }
                    var actionNode = node.SelectSingleNode(".//div[@class='list-item__actions']");
                    if (actionNode != null)
                    {
                        // The download button href drives webname, so it must contain both
                        // "addons/" and "/download" for herf2webname to slice it.
                        addon.href = actionNode.SelectSingleNode(".//a[@class='button button--download button--cta button--icon align-center']").GetAttributeValue("href", "");
                        addon.webname = herf2webname(addon.href);
                    }
                    // Dictionary.Add throws on a repeated name. The catch then stops parsing, and
                    // entries added earlier stay in the result.
                    addon_dic.Add(addon.addonname, addon);
                }
            }
            catch (System.Exception e)
            {
                ALog.E("QueryAddons " + e.ToString());
            }
            return addon_dic;
        }
        
        /// <summary>
        /// Takes the text between "addons/" and "/download". For "/wow/addons/foo-bar/download",
        /// "addons/" is at index 5, so the start is 12; "/download" is at 19, so the length is 7,
        /// giving "foo-bar".
        /// </summary>
        static string herf2webname(string herf)
        {
            return herf.Substring(herf.IndexOf("addons/")+7, herf.IndexOf("/download") - (herf.IndexOf("addons/")+7));
        }

        /// <summary>
        /// Removes every "/projects/" occurrence, not only a leading one; "/projects/foo-bar" gives
        /// "foo-bar".
        /// </summary>
        static string projHerf2webname(string herf)
        {
            return herf.Replace("/projects/", "");
        }
        /// <summary>
        /// Downloads url with a browser-like User-Agent, parses the body into an HtmlAgilityPack
        /// document and returns its root node. Any failure is logged together with the url and
        /// turned into null, which is why every caller checks for null before querying. Failures
        /// include network errors, an HTTP error status (GetResponse throws on those) and an
        /// unknown encoding name.
        /// </summary>
        private static HtmlNode GetUrlRootNode(string url, string encodestr = "utf-8")
        {
            HtmlNode rootNode = null;
            try
            {
                // Called before WebRequest.Create on every fetch; keep it ahead of request
                // creation when reordering these steps.
                HttpUtilWrapper.InitServerCerValidationCbBe4CreateRequest();
                System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
                req.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/31.0.1650.63 Safari/537.36";
                HttpUtilWrapper.SetCookieUnSafe(req);
                // A 10 ms pause before each request. When callers loop over pages, this spaces
                // consecutive fetches slightly.
                Thread.Sleep(10);
                // The response is disposed when the using block ends. The document is fully loaded
                // by then, so the returned node stays usable.
                using (var response = req.GetResponse())
                {
                    var stream = response.GetResponseStream();
                    HtmlDocument doc = new HtmlDocument();
                    // A null encodestr lets HtmlDocument.Load choose the encoding itself.
                    // Otherwise the name must be known to Encoding.GetEncoding, or the exception
                    // path returns null.
                    if (encodestr != null)
                        doc.Load(stream, System.Text.Encoding.GetEncoding(encodestr));
                    else
                        doc.Load(stream);
                    rootNode = doc.DocumentNode;
                }
            }
            catch (System.Exception e)
            {
                ALog.DAndFile("GetUrlRootNode " + e.ToString() + url);
                return null;
            }
            return rootNode;
        }

        /// <summary>
        /// 从178获取插件列表
        /// </summary>
        /// <param name="total_page">网页总数返回值</param>
        /// <param name="page">查询页面第几页</param>
        /// <returns>插件信息</returns>
        public static List<Addon178Info> GetAddonCnInfosFrom178(ref int total_page, int page = 1)
        {
            string prefix = "http://wowui.178.com/wow/0_747/u/";
            List<Addon178Info> addons = new List<Addon178Info>();
            string page_value = "";
            // Pages are addressed by item offset, ten items per page: page 1 uses "0", and page 3
            // uses (3 - 1) * 10 = "20".
            if (page == 1)
                page_value = "0";
            else
                page_value = ((page - 1) * 10).ToString();
            string url = prefix + page_value;
            try
            {
                HtmlNode rootNode = GetUrlRootNode(url, "UTF-8");
                if (rootNode == null)
                    return addons;
                // total_page becomes the largest numeric pager link, compared with the value
                // passed in, so callers should pass 0 or 1 for a fresh count. Non-numeric links
                // fail isNum and are skipped. If there is no pageCut div, SelectNodes returns
                // null, the Count access throws, and the error reaches the rethrow below.
                var page_collections = rootNode.SelectNodes("//div[@class='pageCut']");
                if (page_collections.Count > 0)
                {
                    var page_nodes = page_collections[0].SelectNodes(".//a");
                    foreach (HtmlNode page_node in page_nodes)
                    {
                        string str = page_node.InnerText;
                        if (isNum(str))
                        {
                            int page_count = Convert.ToInt32(str);
                            if (page_count > total_page)
                                total_page = page_count;
                        }
                    }
                }
                // Each item must contain the _blank name link, the dig div and the btn link. If
                // any of them is missing, the lookup throws and the whole call fails through the
                // rethrow.
                var item_nodes = rootNode.SelectNodes("//div[@class='item']");
                foreach (HtmlNode node in item_nodes)
                {
                    Addon178Info addon = new Addon178Info();
                    addon.addonname = node.SelectSingleNode(".//a[@target='_blank']").InnerText;
                    addon.info = node.SelectSingleNode(".//div[@class='dig']").InnerText;
                    string herf = node.SelectSingleNode(".//a[@class='btn']").GetAttributeValue("href", "");
                    if (herf.Length > 0)
                    {
                        // zipname is the last path segment of the download href, so
                        // ".../files/foo.zip" gives "foo.zip". An href ending in a slash would
                        // give an empty name.
                        var array = herf.Split('/');
                        if (array.Length > 0)
                        {
                            addon.zipname = array[array.Length - 1];
                        }
                    }
                    addons.Add(addon);
                }
            }
            catch (System.Exception e)
            {
                ALog.E("GetAddonCnInfosFrom178 " + e.ToString());
                // throw; passes the error on to the caller with its original stack trace.
                throw;
            }
            return addons;
        }

        /// <summary>
        /// Fills addon_dic from one category listing page and sets total_page from its pager.
        /// total_page is reset to 1 only after a successful fetch, so a failed fetch leaves both
        /// the caller's value and the dictionary untouched. Exceptions are not caught here;
        /// GetCurseAddons logs them and keeps whatever entries were added before the error.
        /// </summary>
        private static void GetCurseAddonsInner(string url, Dictionary<string, AddonObject> addon_dic, ref int total_page)
        {
            HtmlNode rootNode = GetUrlRootNode(url);
            if (rootNode == null)
                return;
            total_page = 1;
            {
                var page_nodes = rootNode.SelectNodes("//li[@class='b-pagination-item']");
                // A listing of one page may have no pager at all.
                foreach (HtmlNode page_node in page_nodes ?? new HtmlNodeCollection(null))
                {
                    // The page number is the text of the pager item's first child. Items whose
                    // text is not numeric are ignored, and the largest number wins.
                    HtmlNode actual_page_node = page_node.ChildNodes[0];
                    string str = actual_page_node.InnerText;
                    if (isNum(str))
                    {
                        int page_count = Convert.ToInt32(str);
                        if (page_count > total_page)
                            total_page = page_count;
                    }
                }
            }

            var project_nodes = rootNode.SelectNodes("//li[@class='project-list-item']");

            // A page with no project items makes project_nodes null, so this loop throws and
            // GetCurseAddons logs the error.
            foreach (HtmlNode node in project_nodes)
            {
                bool no_pic = true;
                AddonObject addon = new AddonObject();
                // A figure with an empty class marks an entry that has a picture; its img supplies
                // both src and the name (from alt). Without that figure, no_pic stays true and the
                // name is read from the h2 heading further down.
                var figure_node = node.SelectSingleNode(".//figure[@class='']");
                if (figure_node != null)
                {
                    no_pic = false;
                    var img_node = figure_node.SelectSingleNode(".//img");
                    addon.src = img_node.GetAttributeValue("src", "");
                    addon.addonname = StringFormat.HtmlEntitiesDecode(img_node.GetAttributeValue("alt", ""));
                }
                var info_node = node.SelectSingleNode(".//div[@class='list-item__description']");
                // The remaining lookups are chained without null checks. An entry missing its
                // description, download count, either date or its download button throws, and
                // parsing of the page ends there.
                var des_info_node = info_node.SelectSingleNode(".//p");
                addon.description = StringFormat.HtmlEntitiesDecode(des_info_node.InnerText);
                var download_node = node.SelectSingleNode(".//span[@class='has--icon count--download']");
                addon.downloaded = download_node.InnerText;
                var date_node = node.SelectSingleNode(".//span[@class='has--icon date--updated']").SelectSingleNode(".//abbr[@class='tip standard-date standard-datetime']");
                addon.updated = date_node.GetAttributeValue("data-epoch", "");
                var date_node_created = node.SelectSingleNode(".//span[@class='has--icon date--created']").SelectSingleNode(".//abbr[@class='tip standard-date standard-datetime']");
                addon.created = date_node_created.GetAttributeValue("data-epoch", "");
                var download_urlnode = node.SelectSingleNode(".//div[@class='list-item__actions']").SelectSingleNode(".//a[@class='button button--download button--cta button--icon align-center']");
                addon.href = download_urlnode.GetAttributeValue("href", "");
                addon.webname = herf2webname(addon.href);
                if (no_pic == true)
                {
                    var title_node = node.SelectSingleNode(".//div[@class='list-item__details xs-mg-r-1']").SelectSingleNode(".//h2");
                    // Newlines are removed here rather than turned into spaces, unlike the title
                    // handling in QueryAddons.
                    addon.addonname = StringFormat.HtmlEntitiesDecode(title_node.InnerText.Replace("\n", "").Trim());
                    addon.src = "";
                }
                // Add throws on a repeated name, which ends the page loop and leaves the earlier
                // entries in addon_dic.
                addon_dic.Add(addon.addonname, addon);
            }
        }

        /// <summary>
        /// Joins a relative category href after AddonPrefix and fetches one listing page. An empty
        /// href returns an empty dictionary without any request. Page 1 uses the bare URL, and
        /// later pages add "?page=N". Exceptions are logged, and the partly filled dictionary is
        /// returned.
        /// </summary>
        public static Dictionary<string, AddonObject> GetCurseAddons(string cate_href, ref int total_page, int page_num = 1)
        {
            Dictionary<string, AddonObject> addon_dic = new Dictionary<string, AddonObject>();
            if (cate_href.Length <= 0)
                return addon_dic;
            string url = AddonsUntil.AddonPrefix + cate_href;
            if (page_num > 1)
                url += "?page=" + page_num.ToString();
            try
            {
                GetCurseAddonsInner(url, addon_dic, ref total_page);
            }
            catch (System.Exception e)
            {
                ALog.E(e.ToString());
            }
            return addon_dic;
        }

        /// <summary>
        /// Same flow as GetCurseAddons but on the wowace host, parsed by GetCurseProjectInner. Here
        /// "?page=N" is appended even for page 1.
        /// </summary>
        public static Dictionary<string, AddonObject> GetwowoaceAddons(string cate_href, ref int total_page, int page_num = 1)
        {
            Dictionary<string, AddonObject> addon_dic = new Dictionary<string, AddonObject>();
            if (cate_href.Length <= 0)
                return addon_dic;
            string url = "https://www.wowace.com" + cate_href;
            url += "?page=" + page_num.ToString();
            try
            {
                GetCurseProjectInner(url, addon_dic, ref total_page);
            }
            catch (System.Exception e)
            {
                ALog.E(e.ToString());
            }
            return addon_dic;
        }

        /// <summary>
        /// Reads one page of the filtered wowace listing. There is no category argument; page_num
        /// is appended after "page=". Errors are logged and the partial dictionary is returned.
        /// </summary>
        public static Dictionary<string, AddonObject> Getwowoace8_0Addons(ref int total_page, int page_num = 1)
        {
            Dictionary<string, AddonObject> addon_dic = new Dictionary<string, AddonObject>();

            string url = WowacePrefix8_0Page + page_num;
            try
            {
                GetCurseProjectInner(url, addon_dic, ref total_page);
            }
            catch (System.Exception e)
            {
                ALog.E(e.ToString());
            }
            return addon_dic;
        }

        /// <summary>
        /// Searches the wowace host and returns one page of results keyed by name. total is set
        /// from the projects tab header, which has the same "Label (N)" form as in QueryAddons.
        /// Returns null only when the page can't be fetched; a page without that header gives total
        /// 0 and an empty dictionary. queryWords goes into the URL as given, so the caller supplies
        /// text already fit for a query string.
        /// </summary>
        public static Dictionary<string, AddonObject> QueryAddonsInWowace(string queryWords, ref int total, int pageNum = 1)
        {
            Dictionary<string, AddonObject> addon_dic = new Dictionary<string, AddonObject>();
            try
            {
                string url = "https://www.wowace.com/search?search=" + queryWords;
                if (pageNum > 1)
                    url = string.Format("https://www.wowace.com/search?projects-page={0}&providerIdent=projects&search={1}", pageNum, queryWords);
                HtmlNode rootNode = GetUrlRootNode(url);
                if (rootNode == null)
                    return null;
                var headerNode = rootNode.SelectSingleNode("//a[@href='#projects']");
                if (headerNode != null)
                {
                    string[] arr = headerNode.InnerText.Trim().Split('(');
                    if (arr.Length == 2)
                    {
                        string s = arr[1];
                        total = Convert.ToInt32(s.Substring(0, s.Length - 1));
                    }
                }
                else
                {
                    total = 0;
                    return addon_dic;
                }
                foreach (HtmlNode node in rootNode.SelectNodes("//tr[@class='results']"))
                {
                    AddonObject addon = new AddonObject();
                    var avatarNode = node.SelectSingleNode(".//a[@class='results-image e-avatar64 ']");
                    if (avatarNode != null)
                    {
                        // The avatar link also serves as the project link, and anything after '?'
                        // is dropped: "/projects/foo?x=1" gives "/projects/foo". Split yields at
                        // least one part, so the first part is taken whenever the avatar exists.
                        var href_parts = avatarNode.GetAttributeValue("href", "").Split('?');
                        if(href_parts.Length > 0)
                        {
                           addon.href = href_parts[0];
                        }
                        var avatarImgNode = avatarNode.SelectSingleNode(".//img");
                        if (avatarImgNode != null)
                        {
                            addon.src = avatarImgNode.GetAttributeValue("src", "");
                        }

                    }
                    else
                    {
                        addon.src = "";
                    }

                    var detailsTitleNode = node.SelectSingleNode(".//div[@class='results-name']//a");
                    if (detailsTitleNode != null)
                    {
                        addon.addonname = StringFormat.HtmlEntitiesDecode(detailsTitleNode.InnerText);
                    }
                    var description_node = node.SelectSingleNode(".//div[@class='results-summary']");
                    if (description_node != null)
                    {
                        // The summary is decoded, then CR and LF become spaces and the ends are
                        // trimmed, giving a single-line description.
                        addon.description = StringFormat.HtmlEntitiesDecode(description_node.InnerText);
                        addon.description = addon.description.Replace('\r', ' ');
                        addon.description = addon.description.Replace('\n', ' ');
                        addon.description = addon.description.Trim();
                    }

                    var time_node = node.SelectSingleNode(".//td[@class='results-date']//abbr");
                    if (time_node != null)
                    {
                        addon.updated = time_node.GetAttributeValue("data-epoch", "");
                    }
                  
                    // A repeated name makes Add throw, and the catch returns the entries gathered
                    // so far.
                    addon_dic.Add(addon.addonname, addon);
                }
            }
            catch (System.Exception e)
            {
                ALog.E(e.ToString());
            }
            return addon_dic;
        }

        /// <summary>
        /// Reads the created date, updated date and download count from a project page's details
        /// list, and the author from the first span inside an info-wrapper link. Returns null if
        /// the page can't be fetched. Otherwise it returns an AddonSelf holding whatever was found
        /// before any exception.
        /// </summary>
        public static AddonSelf GetWowAceAddonDetail(string addon_url)
        {
            AddonSelf addon = new AddonSelf();
            try
            {
                HtmlNode rootNode = GetUrlRootNode(addon_url);
                if (rootNode == null)
                    return null;

                //created
                var detailInfoNodes = rootNode.SelectNodes("//ul[@class='cf-details project-details']//li");
                foreach (var node in detailInfoNodes)
                {
                    var title_node = node.SelectSingleNode(".//div[@class='info-label']");
                    var value_node = node.SelectSingleNode(".//div[@class='info-data']");
                    if (title_node != null && value_node != null)
                    {
                        string title = title_node.InnerText;
                        // Labels are matched on their exact InnerText, including the trailing
                        // space after "Created"; any other label is skipped.
                        if (title == "Created ")
                        {
                            addon.created = value_node.SelectSingleNode(".//abbr").GetAttributeValue("data-epoch", "");
                        }
                        else if (title == "Last Released File")
                        {
                            addon.updated = value_node.SelectSingleNode(".//abbr").GetAttributeValue("data-epoch", "");
                        }
                        else if (title == "Total Downloads")
                        {
                            addon.downloaded = value_node.InnerText;
                        }
                        else
                        {
                            continue;
                        }
                    }
                }

                //author
                var author_node = rootNode.SelectSingleNode(".//div[@class='info-wrapper']//a//span");
                if (author_node != null)
                {
                    addon.author = author_node.InnerText;
                }
            }
            catch (System.Exception e)
            {
                ALog.E(e.ToString());
            }
            return addon;
        }

        /// <summary>
        /// Collects categories from the subcats blocks of the WowInterface index. Each entry gets
        /// its link text as the name, an href made relative where possible, an empty src and a
        /// count taken from its span. Exceptions are swallowed without logging, so a failure shows
        /// only as a shorter or empty list.
        /// </summary>
        public static List<AddonCategory> GetWowinterfaceCategory()
        {
            List<AddonCategory> categorys = new List<AddonCategory>();
            try
            {
                HtmlNode rootNode = GetUrlRootNode(WowInterface);
                if (rootNode == null)
                    return categorys;
                var category_nodes = rootNode.SelectNodes("//div[@class='subcats']");
                foreach (var category_node in category_nodes)
                {
                    var cate_nodes = category_node.SelectNodes(".//div[@class='subtitle']");
                    foreach (var node in cate_nodes)
                    {
                        AddonCategory cate = new AddonCategory();
                        HtmlNode a_node = node.SelectSingleNode(".//a");
                        if (a_node != null)
                        {
                            cate.category = StringFormat.HtmlEntitiesDecode(a_node.InnerText);
                            string href = a_node.GetAttributeValue("href", "");
                            string relative_href = "";
                            if (href.Length > WowInterfaceBase.Length)
                            {
                                relative_href = href.Substring(WowInterfaceBase.Length, href.Length - (WowInterfaceBase.Length));
                            }
                            cate.href = relative_href.Length > 0 ? relative_href : href;
                            cate.src = "";
                            HtmlNode span_node = node.SelectSingleNode(".//span");
                            if (span_node != null)
                            {
                                // Only a leading number counts; span text "42 files" gives 42. If
                                // the first word is not all digits, count keeps its default.
                                string[] count_words = span_node.InnerText.Trim().Split(' ');
                                if (count_words.Length > 0)
                                {
                                    string first_word = count_words[0];
                                    if (isNum(first_word))
                                    {
                                        cate.count = Convert.ToInt32(first_word);
                                    }
                                }
                            }
                            categorys.Add(cate);
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
            return categorys;
        }

        /// <summary>
        /// Lists one page of a WowInterface category. Page 1 is fetched from WowInterfaceBase +
        /// cate_href, and that page's hidden cid input is written back through cid. Later pages are
        /// built only from cid and page_num, so callers must keep the cid from the first call.
        /// total_page is raised to the largest pager number and never lowered, so pass 0 for a
        /// fresh count.
        /// </summary>
        public static List<AddonObject> GetWowInterfaceAddons(string cate_href, ref int total_page, ref string cid, int page_num = 1)
        {
            List<AddonObject> addons = new List<AddonObject>();
            try
            {
                string url = WowInterfaceBase + cate_href;
                if (page_num > 1)
                    url = string.Format("http://www.wowinterface.com/downloads/index.php?cid={0}&sb=dec_date&so=desc&pt=f&page={1}", cid, page_num);
                HtmlNode rootNode = GetUrlRootNode(url);
                if (rootNode == null)
                    return addons;
                var page_ns = rootNode.SelectNodes(".//td[@class='vbmenu_control']");
                foreach(HtmlNode page_n in page_ns ?? new HtmlNodeCollection(null))
                {
                    if (page_n.InnerText != null)
                    {
                        // Pager text is split on spaces and every numeric word counts. For
                        // example, "Page 2 of 9" yields 2 and 9, leaving total_page at 9 or more.
                        string[] words = page_n.InnerText.Split(' ');
                        
                        foreach (var word in words)
                        {
                            if (isNum(word))
                            {
                                int page_count = Convert.ToInt32(word);
                                total_page = total_page > page_count ? total_page : page_count;
                            }
                        }
                    }
                }

                var cid_node = rootNode.SelectSingleNode(".//input[@name='cid']");
                if (cid_node != null)
                {
                    cid = cid_node.GetAttributeValue("value", "");
                }

                // With no file divs, SelectNodes returns null and the loop throws. The catch then
                // returns the empty list, after cid and total_page have already been updated.
                var addon_nodes = rootNode.SelectNodes(".//div[@class='file']");
                foreach (var node in addon_nodes)
                {
                    AddonObject addon = new AddonObject();
                    var preview_node = node.SelectSingleNode(".//div[@class='preview']");
                    if (preview_node != null)
                    {
                        var img_node = preview_node.SelectSingleNode(".//img");
                        if (img_node != null)
                        {
                            addon.src = StringFormat.HtmlEntitiesDecode(img_node.GetAttributeValue("src", ""));
                        }
                    }

                    var title_node = node.SelectSingleNode(".//h2");
                    if (title_node != null)
                    {
                        var version_node = title_node.SelectSingleNode(".//div");
                        if (version_node != null)
                        {
                            addon.version = version_node.InnerText;
                        }

                        var name_node = title_node.SelectSingleNode(".//a");
                        if (name_node != null)
                        {
                            addon.href = StringFormat.HtmlEntitiesDecode(name_node.GetAttributeValue("href", ""));
                            addon.addonname = StringFormat.HtmlEntitiesDecode(name_node.InnerText);
                        }
                    }

                    var summary_node = node.SelectSingleNode(".//div[@class='stats']");
                    if (summary_node != null)
                    {
                        var down_node = summary_node.SelectSingleNode(".//div[@class='downloads']");
                        if (down_node != null)
                        {
                            // Only the first word of the download text is kept: "1,234 Downloads"
                            // gives "1,234".
                            string[] download_words = down_node.InnerText.Trim().Split(' ');
                            if (download_words.Length > 0)
                                addon.downloaded = download_words[0];
                        }

                        var time_node = summary_node.SelectSingleNode(".//div[@class='updated']");
                        if (time_node != null)
                        {
                            // The updated time is stored as page text in displayTime, not as an
                            // epoch string.
                            addon.displayTime = time_node.InnerText;
                        }
                    }
                    addons.Add(addon);
                }
            }
            catch (System.Exception e)
            {
                ALog.E(e.ToString());
            }
            return addons;
        }

        /// <summary>
        /// Reads compatibility, dates and downloads from the label/value rows of the tomboxinner
        /// table, then reads the download link and author block. All of this runs only when that
        /// table exists; otherwise an empty AddonSelf comes back. Returns null only if the page
        /// can't be fetched.
        /// </summary>
        public static AddonSelf GetWowInterfaceAddonDetail(string addon_url)
        {
            AddonSelf addon = new AddonSelf();
            try
            {
                HtmlNode rootNode = GetUrlRootNode(addon_url);
                if (rootNode == null)
                    return null;
                var table_node = rootNode.SelectSingleNode(".//div[@class='tomboxinner']//table");
                if (table_node != null)
                {
                    var tr_nodes = table_node.SelectNodes(".//tr");
                    foreach (var node in tr_nodes)
                    {
                        string title = "";
                        var tds = node.SelectNodes(".//td");
                        // A row needs at least two cells. The first cell is the label, matched
                        // after trimming, and the second is the value, stored as raw text.
                        if (tds.Count >= 2)
                        {
                            var title_node = tds[0];
                            var value_node = tds[1];
                            if (title_node != null && value_node != null)
                            {
                                title = title_node.InnerText.Trim();
                                if (title == "Compatibility:")
                                {
                                    addon.game_verison = value_node.SelectSingleNode(".//div").InnerText;
                                }
                                else if (title == "Updated:")
                                {
                                    addon.updated = value_node.InnerText;
                                }
                                else if (title == "Created:")
                                {
                                    addon.created = value_node.InnerText;
                                }
                                else if (title == "Downloads:")
                                {
                                    addon.downloaded = value_node.InnerText;
                                }
                            }
                        }
                    }
                    var download_node = rootNode.SelectSingleNode(".//div[@id='download']");
                    if (download_node != null)
                    {
                        // The link on the page is relative, so WowInterfaceBase is prepended after
                        // entity decoding turns &amp; into &.
                        addon.download_path = WowInterfaceBase + StringFormat.HtmlEntitiesDecode(download_node.SelectSingleNode(".//a").GetAttributeValue("href", ""));
                    }

                    var author_node = rootNode.SelectSingleNode(".//div[@id='author']");
                    if (author_node != null)
                    {
                        var author_version_node = author_node.SelectSingleNode(".//div[@id='version']");
                        if (author_version_node != null)
                        {
                            addon.version = author_version_node.InnerText;
                        }
                        // The author name is the bold text inside the author link. The version div
                        // above is optional, but this lookup is not.
                        addon.author = author_node.SelectSingleNode(".//a//b").InnerText;
                    }
                }
            }
            catch (System.Exception e)
            {
                ALog.E(e.ToString());
            }
            return addon;
        }

        public static List<AddonObject> QueryAddonsInWowInterface(string queryWords, ref int total, int pageNum = 1)
        {
            return new List<AddonObject>();
        }



        /// <summary>
        /// Fetches one project listing page. is8_0 chooses between the filtered and unfiltered
        /// prefixes, and page_num is appended to the chosen one. Errors are logged, and the partial
        /// dictionary is returned.
        /// </summary>
        public static Dictionary<string, AddonObject> GetCurseProjectAddons(ref int total_page, int page_num = 1, bool is8_0 = true)
        {
            Dictionary<string, AddonObject> addon_dic = new Dictionary<string, AddonObject>();

            string url = (is8_0? Addon8_0ProjectPrefix: AddonProjectPagePrefix) + page_num;
            try
            {
                GetCurseProjectInner(url, addon_dic, ref total_page);
            }
            catch (System.Exception e)
            {
                ALog.E(e.ToString());
            }
            return addon_dic;
        }

        /// <summary>
        /// Project listing parser shared by the wowace methods and GetCurseProjectAddons. Like
        /// GetCurseAddonsInner, it resets total_page to 1 only after a successful fetch and leaves
        /// exception handling to its callers. Page numbers come from the options of the jump select
        /// element, and entries come from each project-list-item.
        /// </summary>
        private static void GetCurseProjectInner(string url, Dictionary<string, AddonObject> addon_dic, ref int total_page)
        {
            HtmlNode rootNode = GetUrlRootNode(url);
            if (rootNode == null)
                return;
            total_page = 1;
            {
                var page_nodes = rootNode.SelectNodes("//select[@id='mobile-comments-jump']//option");
                foreach (HtmlNode page_node in page_nodes ?? new HtmlNodeCollection(null))
                {
                    HtmlNode actual_page_node = page_node.ChildNodes[0];
                    string str = actual_page_node.InnerText;
                    if (isNum(str))
                    {
                        int page_count = Convert.ToInt32(str);
                        if (page_count > total_page)
                            total_page = page_count;
                    }
                }
            }

            var project_rootNode = rootNode.SelectNodes("//li[@class='project-list-item']");

            foreach (HtmlNode node in project_rootNode)
            {
                AddonObject addon = new AddonObject();
                // The avatar is optional; entries without one get an empty src.
                var avatar_node = node.SelectSingleNode(".//div[@class ='avatar']//img");
                if (avatar_node == null)
                {
                    addon.src = "";
                }
                else
                {
                    addon.src = avatar_node.GetAttributeValue("src", "");
                }
                // The name link supplies both the dictionary key and href, and href later yields
                // webname through projHerf2webname.
                var detail_node_name = node.SelectSingleNode(".//div[@class='name-wrapper overflow-tip']//a");
                if (detail_node_name != null)
                {
                    addon.addonname = StringFormat.HtmlEntitiesDecode(detail_node_name.InnerText);
                    addon.href = detail_node_name.GetAttributeValue("href", "");
               }
                var description_node = node.SelectSingleNode(".//div[@class='description']//p");
                // The description, download count and updated date are required. An entry missing
                // any of them throws, and parsing stops for the rest of the page.
                addon.description = StringFormat.HtmlEntitiesDecode(description_node.InnerText);
                var downloaded_node = node.SelectSingleNode(".//p[@class='e-download-count']");
                addon.downloaded = downloaded_node.InnerText;
                var updated_node = node.SelectSingleNode(".//abbr[@class='tip standard-date standard-datetime']");
                addon.updated = updated_node.GetAttributeValue("data-epoch", "");
                addon.webname = projHerf2webname(addon.href);
                addon_dic.Add(addon.addonname, addon);
            }
        }


        /// <summary>
        /// Takes JSON text, not a file path. The empty list only tells DeserializeAnonymousType the
        /// target type, List&lt;AddonCategory&gt;; the method returns the newly deserialized list.
        /// </summary>
        public static List<AddonCategory>  GetCurseAddonCategoryListFromFile(string json)
        {
            List<AddonCategory> newcates = new List<AddonCategory>();
            return JsonConvert.DeserializeAnonymousType(json, newcates);
        }

        /// <summary>
        /// Fetches the live category list and writes it as indented JSON to a fixed local path. The
        /// serializer uses LimitPropsContractResolver configured with the href and category
        /// property names.
        /// </summary>
        public static void SaveCurseAddonCategoryListToFile()
        {
            var cates = GetCurseAddonCategoryList();
            JsonSerializerSettings setting = new JsonSerializerSettings();
            //设定限定属性-限定类的属性值是否为引用类型
            setting.ContractResolver = new LimitPropsContractResolver(new[] { "href", "category" }, true);
            string result = JsonConvert.SerializeObject(cates, Formatting.Indented, setting);
            System.IO.File.WriteAllText(@"D:\temp\list.txt", result);
        }

        
        /// <summary>
        /// Reads every link in the hidden slide-out navigation of the category page into an
        /// AddonCategory holding its href and, when present, the category__name text. Returns null
        /// if the page can't be fetched; otherwise it returns the list, which may be partial if
        /// parsing threw. Repeated names are kept as separate entries.
        /// </summary>
        public static List<AddonCategory> GetCurseAddonCategoryList()
        {
            List<AddonCategory> categorys = new List<AddonCategory>();
            try
            {
                HtmlNode rootNode = GetUrlRootNode(AddonCatePage);
                if (rootNode == null)
                    return null;
                var menu_node = rootNode.SelectNodes("//nav[@class='slideout--listing hidden']");
                foreach (var nav_node in menu_node)
                {
                    var category_nodes = nav_node.SelectNodes(".//a[@href]");
                    foreach (var category_node in category_nodes)
                    {
                        AddonCategory cate = new AddonCategory();
                        cate.href = category_node.GetAttributeValue("href", "");
                        var cate_node = category_node.SelectSingleNode(".//p[@class='category__name']");
                        if (cate_node != null)
                        {
                            cate.category = cate_node.InnerText;
                        }
                        categorys.Add(cate);
                    }
                }
            }
            catch(System.Exception e)
            {
                ALog.E(e.ToString());
            }
            return categorys;
        }

        /// <summary>
        /// Walks the same menu as GetCurseAddonCategoryList but keys the result by category name,
        /// then makes a second pass to add avatar images. A repeated or missing name makes Add
        /// throw, and the catch ends the walk, skipping later categories and every image.
        /// </summary>
        public static Dictionary<string, AddonCategory> GetCurseAddonCategory()
        {
            Dictionary<string, AddonCategory> categorys = new Dictionary<string, AddonCategory>();
            try
            {
                HtmlNode rootNode = GetUrlRootNode(AddonCatePage);
                if (rootNode == null)
                    return null;

                var menu_node = rootNode.SelectNodes("//nav[@class='slideout--listing hidden']");

                foreach (var nav_node in menu_node)
                {
                    var category_nodes = nav_node.SelectNodes(".//a[@href]");
                    foreach (var category_node in category_nodes)
                    {
                        AddonCategory cate = new AddonCategory();
                        cate.href = category_node.GetAttributeValue("href", "");
                        var cate_node = category_node.SelectSingleNode(".//p[@class='category__name']");
                        if (cate_node != null)
                        {
                            cate.category = cate_node.InnerText;
                        }
                        categorys.Add(cate.category, cate);
                    }
                }
                //get category__avatar__image
                var image_nodes = rootNode.SelectNodes("//div[@class='category__avatar-container']");
                foreach (var image_node in image_nodes)
                {
                    // Each avatar container's image is matched to a category through the root
                    // title text found in its parent. Images whose title doesn't exactly match an
                    // existing key are dropped. src is set on the stored object, so the dictionary
                    // entry itself changes.
                    var category = image_node.ParentNode.SelectSingleNode(".//p[@class='category__title strong category--root']");
                    var image = image_node.SelectSingleNode(".//img[@src]");
                    if (image != null)
                    {
                        if (category != null)
                        {
                            if (categorys.ContainsKey(category.InnerText))
                            {
                                categorys[category.InnerText].src = image.GetAttributeValue("src", "");
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                ALog.E(e.ToString());
            }
            return categorys;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="addon_url"></param>
        /// <returns></returns>
        public static AddonSelf GetAddonDetail(string addon_url)
        {
            AddonSelf addon = new AddonSelf();
            try
            {
                HtmlNode rootNode = GetUrlRootNode(addon_url);
                
                var infobox_node = rootNode.SelectSingleNode("//div[@class='pd-1 infobox__content']");

                var member_nodes = infobox_node.SelectNodes(".//p");
                foreach (HtmlNode node in member_nodes)
                {
                    string title_about_member = "";
                    string member_names = "";
                    var member_title_node = node.SelectSingleNode(".//span[@class='member__title']");
                    if (member_title_node != null)
                    {
                        title_about_member = member_title_node.InnerText.Trim();
                        // Names are joined with two spaces, and the trailing pair is trimmed, so
                        // two members give "A  B".
                        foreach(HtmlNode member_node in node.SelectNodes(".//span[@class='member__name']"))
                        {
                            member_names += member_node.SelectSingleNode(".//a").InnerText.Trim();
                            member_names += "  ";
                        }
                        member_names = member_names.Trim();
                        if(title_about_member == "Author:")
                        {
                            addon.author = member_names;
                        }
                        else if (title_about_member == "Translator:")
                        {
                            addon.translator = member_names;
                        }
                        else if (title_about_member == "Owner:")
                        {
                            addon.owner = member_names;
                        }
                        else if (title_about_member == "Former Author:")
                        {
                            addon.former_author = member_names;
                        }
                        else if (title_about_member == "Contributor:")
                        {
                            addon.contributor = member_names;
                        }
                    }
                    else
                    {
                        // Paragraphs without a member title hold label and value spans. A span
                        // that matches no known label is stored as member_title. Every later span
                        // in the same paragraph is then read as that label's value, because
                        // member_title is not cleared after a match. For example, spans "Total
                        // Downloads:" then "1,234" set downloaded to "1,234".
                        string member_title = "";
                        var span_nodes = node.SelectNodes(".//span");
                        foreach (HtmlNode span_node in span_nodes)
                        {
                            if (member_title == "Total Downloads:")
                            {
                                addon.downloaded = span_node.InnerText.Trim();
                            }
                            else if (member_title == "Updated:")
                            {
                                // The updated date prefers the abbr in the page header. Only when
                                // that abbr's data-epoch is empty does it fall back to the abbr
                                // inside the current span. A missing header or abbr throws into
                                // the catch.
                                HtmlNode  content_node = rootNode.SelectSingleNode(".//div[@class='project-header__details']");
                                addon.updated = content_node.SelectSingleNode(".//abbr[@class='tip standard-date standard-datetime']").GetAttributeValue("data-epoch", "");
                                if(string.IsNullOrEmpty(addon.updated))
                                {
                                    addon.updated = span_node.SelectSingleNode(".//abbr[@class='tip standard-date standard-datetime']").GetAttributeValue("data-epoch", "");
                                }
                            }
                            else if (member_title == "Created:")
                            {
                                addon.created = span_node.SelectSingleNode(".//abbr[@class='tip standard-date standard-datetime']").GetAttributeValue("data-epoch", "");
                            }
                            else
                            {
                                member_title = span_node.InnerText.Trim();
                            }
                            
                        }
                        
                    }
                }
                var game_version_node = rootNode.SelectSingleNode("//span[@class='stats--game-version']");
                if(game_version_node != null)
                {
                    // The text is split on ':', and only an exact two-part result is used: "Game
                    // Version: 1.2.3" gives " 1.2.3", leading space included.
                    string[] version_parts = game_version_node.InnerText.Split(':');
                    if (version_parts.Length == 2)
                    {
                        addon.game_verison = version_parts[1];
                    }
                }
            }
            catch (System.Exception e)
            {
                ALog.E(e.ToString());
            }
            //webname
            addon.webname = addon_url.Substring(addon_url.LastIndexOf('/')+1);
            // Counts whole seconds from the epoch origin built here to DateTime.Now. DateTime.Now
            // is local time, so the value follows the local clock offset.
            addon.query_time = Convert.ToInt64((DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
            return addon;
        }

        /// <summary>
        /// Rebuilds the page URL from a webname, reversing the webname step in GetAddonDetail:
        /// "foo-bar" becomes AddonPrefix + "/wow/addons/foo-bar".
        /// </summary>
        public static AddonSelf GetAddonDetailByWebname(string webname)
        {
            return GetAddonDetail(AddonPrefix+"/wow/addons/"+webname);
        }

        /// <summary>
        /// Loads url in a WinForms WebBrowser so page scripts run, pumping the message loop with
        /// Application.DoEvents until the document reports Complete. It then keeps pumping for
        /// about one second, timed by a System.Timers.Timer, so late script changes land before the
        /// active element's inner HTML is read. The WebBrowser control needs an STA thread with a
        /// message loop, so this belongs on the UI thread.
        /// </summary>
        public static string  CrawlDynamic(string url)
        {
            WebBrowser webBrowser = new WebBrowser();
            webBrowser.ScriptErrorsSuppressed = true;
            webBrowser.Navigate(url);

            while(webBrowser.ReadyState != WebBrowserReadyState.Complete)
            {
                Application.DoEvents();
            }
            



            System.Timers.Timer timer = new System.Timers.Timer();
            bool isComplete = false;
            // Elapsed fires on a thread-pool thread. The loop below polls the flag it sets, and
            // Stop keeps the timer from firing again.
            timer.Elapsed += (sender, e) =>
            {
                isComplete = true;
                timer.Stop();
            };
            timer.Interval = 1000;
            timer.Start();
            while (!isComplete)
            {
                Application.DoEvents();
            }
            string html_data = webBrowser.Document.ActiveElement.InnerHtml;
            webBrowser.Dispose();
            return html_data;
        }

        /// <summary>
        /// Returns the title attribute of the first time element, or "" if there is none or it has
        /// no title.
        /// </summary>
        public static string LaterConvert(string full_txt)
        {
            string result = "";
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(full_txt);
            // SelectNodes returns null when there is no time element, hence the null check before
            // Count.
            var  time_nodes = doc.DocumentNode.SelectNodes(".//time");
            if(time_nodes != null && time_nodes.Count > 0)
            {
                result = time_nodes[0].GetAttributeValue("title", "");
            }
            return result;
        }

        public AddonsUntil()
        { 

        }
    }
}
