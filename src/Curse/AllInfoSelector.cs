using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace TelsaLix.Curse
{
    /// <summary>
    /// The collected add-on projects, one AddonObject JSON per line in All8_0Proj.txt beside the
    /// program; none when the file is not there.
    /// </summary>
    static class AllInfoSelector
    {
        public static IEnumerable<AddonObject> All8_0Projs
        {
            get
            {
                string path = AppDomain.CurrentDomain.BaseDirectory + "All8_0Proj.txt";
                if (!File.Exists(path))
                {
                    yield break;
                }
                foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                {
                    if (line.Trim().Length > 0)
                    {
                        yield return Info.ToAddonObject(line);
                    }
                }
            }
        }
    }
}
