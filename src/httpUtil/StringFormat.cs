using System.Net;

namespace TelsaLix.httpUtil
{
    static class StringFormat
    {
        /// <summary>
        /// Page text keeps its entities (&amp;amp;, &amp;#39;); this turns them into the characters shown.
        /// </summary>
        public static string HtmlEntitiesDecode(string s)
        {
            return WebUtility.HtmlDecode(s);
        }
    }
}
