/*
 * Splits names: one helper splits a name at its first Chinese character, and another takes the
 * part of a zip name before its first hyphen.
 */
using System;
using System.Windows.Forms;


namespace TelsaLix.util
{
    class Util178
    {
        /// <summary>
        /// Covers code points U+4E00 to U+9FBB.
        /// </summary>
        private static bool IsChineseChar(char c) => c >= 0x4e00 && c <= 0x9fbb;
        private static int GetHengGanCount(String words)
        {
            int hyphenCount = 0;
            if (words != null)
            {
                int len = words.Length;
                for (int i = 0; i < len; i++)
                {
                    char c = words[i];
                    if (c == '-')
                    {
                        hyphenCount++;
                    }
                }
            }
            return hyphenCount;
        }

        /// <summary>
        /// From the first Chinese character on, every character, other kinds included, goes to the
        /// first result; what came before goes to the second. Example: "DBM中文x" gives {"中文x",
        /// "DBM"}, and a name without Chinese gives {"", name}.
        /// </summary>
        public static string[] GetTitleSplit(string name)
        {
            string chineseName = "";
            string otherName = "";
            bool chineseStarted = false;
            foreach(char c in name)
            {
                if (!chineseStarted)
                {
                    chineseStarted = IsChineseChar(c);
                }
                if (chineseStarted)
                {
                    chineseName += c.ToString();
                }
                else
                {
                    otherName += c.ToString();
                }
            }
            return new string[] { chineseName, otherName };
        }

        //zipname->webName
        public static bool GetWebnameFromZip(string zipname, ref string retWebname)
        {
            // Example: "abc-1.0.zip" gives "abc" and true, "abc-x-1.zip" gives "abc" but false,
            // and a name with no hyphen gives "" and false.
            retWebname = "";
            int hyphenCount = GetHengGanCount(zipname);
            if (hyphenCount == 0)
            {
                return false;
            }
            retWebname = zipname.Substring(0, zipname.IndexOf('-'));
            return (hyphenCount <= 1);
        }

    }
}
