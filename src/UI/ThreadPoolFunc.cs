/*
 * Pairs a background download with a completion hook for SimpleThreadPoolUtil. DoInBackground
 * saves the image at the given link to a PNG file on drive D named after the work tag, and
 * CompletedInMain only logs the tag. Tester queues two such jobs, tagged pic0 and pic1.
 */
using System.Windows.Forms;
using TelsaLix.util;
using TelsaLix.httpUtil;

namespace TelsaLix.UI
{
    class ThreadPoolFunc : SimpleThreadPoolFunc
    {
        private string imgLink = null;
        public ThreadPoolFunc(Control contr, string link) : base(contr)
        {
            imgLink = link;
        }

        public override void CompletedInMain(object tag)
        {
            ALog.D("CompletedInMain " + tag);
        }

        public override void DoInBackground(object tag)
        {
            HttpUtilWrapper.Download(imgLink, "D:\\" + tag + ".png", null, null);
        }
    }

    class Tester
    {
        static public void test(Control control)
        {
            SimpleThreadPoolUtil simpleThreadPoolUtil = new SimpleThreadPoolUtil();
            string[] bmpLinks = new string[] {
                @"https://media.forgecdn.net/avatars/thumbnails/54/513/64/64/636135265289061589.png",
                @"https://media.forgecdn.net/avatars/thumbnails/54/462/64/64/636135209763346389.png",
            };

            for (int i = 0; i < bmpLinks.Length; i++)
            {
                // The tag becomes both the file name and the logged value.
                simpleThreadPoolUtil.AddOneWorkToThreadPool(new ThreadPoolFunc(control, bmpLinks[i]), ("pic" + i));
            }
        }

    }
}
