/*
 * Static helpers for HTTP access. Page text is fetched through HttpWebRequest using one shared
 * CookieContainer; files are downloaded through WebClient, either blocking or with callbacks; and
 * string builders produce add-on file links. Every request path first calls
 * InitServerCerValidationCbBe4CreateRequest, which changes process-wide ServicePointManager
 * settings, so those settings also hold for any other request the process makes afterwards.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;
using TelsaLix.util;

namespace TelsaLix.httpUtil
{
    /// <summary>
    /// Page and file requests to the add-on sites, sharing one cookie jar.
    /// </summary>
    static class HttpUtilWrapper
    {
        private const string USER_AGENT = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/31.0.1650.63 Safari/537.36";
        /// <summary>
        /// One jar for the whole process: cookies set by a response are sent on later requests that
        /// attach it through SetCookieUnSafe.
        /// </summary>
        private static readonly CookieContainer sCookies = new CookieContainer();

        /// <summary>
        /// Accepts every server certificate, process-wide, before requests are made.
        /// </summary>
        public static void InitServerCerValidationCbBe4CreateRequest()
        {
            // The |= adds TLS 1.2 to the enabled protocols without removing any already allowed,
            // so repeating it on every request leaves the same set.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            ServicePointManager.ServerCertificateValidationCallback = (sender, cert, chain, errors) => true;
        }

        public static void SetCookieUnSafe(HttpWebRequest req)
        {
            req.CookieContainer = sCookies;
        }

        /// <summary>
        /// The page as UTF-8 text, or "" when it cannot be fetched.
        /// </summary>
        public static string GetWithCookiesBetter(string url)
        {
            try
            {
                InitServerCerValidationCbBe4CreateRequest();
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.UserAgent = USER_AGENT;
                SetCookieUnSafe(req);
                using (WebResponse resp = req.GetResponse())
                using (StreamReader reader = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception e)
            {
                // Any failure here is logged and turned into "", including a bad URL, a network
                // error or a non-success status (which GetResponse throws as a WebException).
                // Callers therefore cannot tell an error from an empty page.
                ALog.E("GetWithCookiesBetter " + url + " " + e.Message);
                return "";
            }
        }

        /// <summary>
        /// Downloads to savePath and returns when the file is written.
        /// </summary>
        public static void Download(string url, string savePath, DownloadProgressChangedEventHandler progress = null, AsyncCompletedEventHandler completed = null)
        {
            using (WebClient client = CreateClient(progress, completed))
            {
                // Wait blocks the caller until the file is written; a failed download surfaces as
                // an AggregateException thrown from Wait.
                client.DownloadFileTaskAsync(new Uri(url), savePath).Wait();
            }
        }

        public static void DownloadAsync(string url, string savePath, DownloadProgressChangedEventHandler progress, AsyncCompletedEventHandler completed)
        {
            WebClient client = CreateClient(progress, completed);
            // A using block cannot span the asynchronous download, so the client disposes itself
            // from its own completion event. This handler is added after completed, so completed
            // runs first.
            client.DownloadFileCompleted += (sender, e) => client.Dispose();
            client.DownloadFileAsync(new Uri(url), savePath);
        }

        private static WebClient CreateClient(DownloadProgressChangedEventHandler progress, AsyncCompletedEventHandler completed)
        {
            InitServerCerValidationCbBe4CreateRequest();
            WebClient client = new WebClient();
            client.Headers.Add(HttpRequestHeader.UserAgent, USER_AGENT);
            if (progress != null)
            {
                client.DownloadProgressChanged += progress;
            }
            if (completed != null)
            {
                client.DownloadFileCompleted += completed;
            }
            return client;
        }

        /// <summary>
        /// /wow/addons/{webname}/download becomes the file link of that add-on on the site.
        /// </summary>
        public static string GetCurseDownloadFromAddonObjHerf(string href)
        {
            // Example: /wow/addons/elvui/download gives AddonPrefix +
            // "/wow/addons/elvui/download/file".
            return AddonsUntil.AddonPrefix + href + "/file";
        }

        public static string GetObjHerfByWebname(string webname)
        {
            // Example: the web name meetingstone gives /wow/addons/meetingstone/download, the form
            // that GetCurseDownloadFromAddonObjHerf expects.
            return "/wow/addons/xxx/download".Replace("xxx", webname);
        }

        public static string GetCurseProjDownloadFromWebname(string webname)
        {
            return AddonsUntil.AddonProjectPrefix + "/projects/" + webname + "/files/latest";
        }
    }
}
