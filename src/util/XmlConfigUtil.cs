/*
 * Reads and writes string settings in one XML file, reloading the whole file on every call; Write
 * then saves the entire document back. Both calls lock on the instance, so two instances for the
 * same path do not exclude each other.
 */
using System.IO;
using System.Xml;

namespace TelsaLix.util
{
    /// <summary>
    /// Key-value settings in one XML file: &lt;config&gt;&lt;item key="..."&gt;value&lt;/item&gt;&lt;/config&gt;.
    /// </summary>
    class XmlConfigUtil
    {
        private readonly string mXmlPath;

        public XmlConfigUtil(string xmlPath)
        {
            mXmlPath = xmlPath;
        }

        /// <summary>
        /// Returns null when the file or the key is missing.
        /// </summary>
        public string Read(string key)
        {
            lock (this)
            {
                XmlElement item = FindItem(Load(), key);
                return item == null ? null : item.InnerText;
            }
        }

        /// <summary>
        /// The argument order is value, then key. Example: Write("1", "theme") on a missing file
        /// saves &lt;config&gt;&lt;item key="theme"&gt;1&lt;/item&gt;&lt;/config&gt;.
        /// </summary>
        public void Write(string value, string key)
        {
            lock (this)
            {
                XmlDocument doc = Load();
                XmlElement item = FindItem(doc, key);
                if (item == null)
                {
                    item = doc.CreateElement("item");
                    item.SetAttribute("key", key);
                    doc.DocumentElement.AppendChild(item);
                }
                item.InnerText = value;
                // FileMode.Create replaces the whole file with doc; the other items survive only
                // because Load read them into it.
                using (FileStream stream = new FileStream(mXmlPath, FileMode.Create))
                {
                    doc.Save(stream);
                }
            }
        }

        private XmlDocument Load()
        {
            XmlDocument doc = new XmlDocument();
            if (File.Exists(mXmlPath))
            {
                using (FileStream stream = File.OpenRead(mXmlPath))
                {
                    // A file that is not well-formed XML makes Load throw, and with it both Read
                    // and Write.
                    doc.Load(stream);
                }
            }
            else
            {
                doc.AppendChild(doc.CreateElement("config"));
            }
            return doc;
        }

        private static XmlElement FindItem(XmlDocument doc, string key)
        {
            // The search covers every item element below the root at any depth, and the first one
            // with a matching key wins; later duplicates are never read or updated.
            foreach (XmlElement item in doc.DocumentElement.GetElementsByTagName("item"))
            {
                if (item.GetAttribute("key") == key)
                {
                    return item;
                }
            }
            return null;
        }
    }
}
