/*
 * Declares plain, mutable data holders for addon records: name-mapping entries, insert entries,
 * local directory details, categories, addon detail and listing entries, and name-map records.
 * None of these classes refers to another. Their only behavior is ToString text and DirInfo
 * ordering by fullPath.
 */
using System;
using System.Web;

namespace TelsaLix
{
    /// <summary>
    /// Holds w, i and d as public fields, with no checks on their values.
    /// </summary>
    public class AddonnameMappingInfo
    {
        public string w;
        public bool i;
        public string d;

        public override string ToString()
        {
            // Concatenation prints the bool as True or False and turns null strings into empty
            // text; w "x", i true and d null give "webname x slave True dirname ".
            return "webname " + w + " slave " + i + " dirname " + d;
        }
    }

    /// <summary>
    /// Has public fields only and no ToString, so it prints as its type name.
    /// </summary>
    public class InsertInfo
    {
        public bool sv;
        public string time;
        public string name;
        public long loctm;
    }
    /// <summary>
    /// Implementing IComparable lets List.Sort or Array.Sort order instances by fullPath alone; the
    /// other fields play no part in ordering.
    /// </summary>
    public class DirInfo : IComparable<DirInfo>
    {
        public string fullPath;

        public string version;

        public string author;

        public string wowInterfaceVersion;

        public string notes;

        public string notesCN;

        public bool isSlave;

        public string updated;

        public string webname;

        public long localUpdatedTime;

        public bool mine;

        public string dirname;

        public string status;

        public int CompareTo(DirInfo other)
        {
            // string.CompareTo compares using the current culture, so the order can differ between
            // machines with different culture settings. A null fullPath on this instance, or a
            // null other, throws NullReferenceException.
            return fullPath.CompareTo(other.fullPath);
        }
        public override string ToString()
        {
            // Prints only three of the fields, so two entries with the same path, webname and
            // updated text look alike in output.
            return "fullPath " + fullPath + " webname " + webname + " updated " + updated;
        }
    }

    /// <summary>
    /// Auto-properties with no validation; count starts at 0 until set.
    /// </summary>
    public class AddonCategory
    {
        public string href
        {
            get;
            set;
        }
        public string category
        {
            get;
            set;
        }
        public string src
        {
            get;
            set;
        }
        public int count
        {
            get;
            set;
        }
        public override string ToString()
        {
            // count is left out, so the text shows only href, category and src.
            return href + ", " + category + ", " + src;
        }
    }

    /// <summary>
    /// Holds addon details as auto-properties; query_time is the only non-string value and defaults
    /// to 0.
    /// </summary>
    public class AddonSelf
    {
        public string author
        {
            get;
            set;
        }
        public string version
        {
            get;
            set;
        }
        public string game_verison
        {
            get;
            set;
        }
        public string updated
        {
            get;
            set;
        }
        public string downloaded
        {
            get;
            set;
        }
        public string created
        {
            get;
            set;
        }
        public string owner
        {
            get;
            set;
        }
        public string translator
        {
            get;
            set;
        }
        public string contributor
        {
            get;
            set;
        }
        public string former_author
        {
            get;
            set;
        }
        public string webname
        {
            get;
            set;
        }
        public long query_time
        {
            get;
            set;
        }
        public string download_path
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Every property is a string and defaults to null until set.
    /// </summary>
    public class AddonObject
    {
        public string href
        {
            get;
            set;
        }
        public string webname
        {
            get;
            set;
        }
        public string addonname
        {
            get;
            set;
        }
        public string description
        {
            get;
            set;
        }
        public string src
        {
            get;
            set;
        }
        public string updated
        {
            get;
            set;
        }
        public string created
        {
            get;
            set;
        }
        public string downloaded
        {
            get;
            set;
        }
        public string version
        {
            get;
            set;
        }
        public string displayTime
        {
            get;
            set;
        }
        public override string ToString()
        {
            // Only href, addonname, src and updated appear in the text; the other six properties
            // are left out.
            return "href " + href + ",addonname " + addonname + ",src " + src + ",updated " + updated;
        }
    }

    public class Addon178Info
    {
        public string addonname
        {
            get;
            set;
        }
        public string info
        {
            get;
            set;
        }
        public string zipname
        {
            get;
            set;
        }
        public override string ToString()
        {
            // All three properties are printed; null values show as empty text.
            return "addonname " + addonname + ",info " + info + ",zipname " + zipname;
        }
    }

    /// <summary>
    /// Has no ToString override, so it prints as its type name.
    /// </summary>
    public class Addon178WebnameMapInfo
    {
        public string name
        {
            get;
            set;
        }
        public string description
        {
            get;
            set;
        }
        public string webname
        {
            get;
            set;
        }
    }
}
