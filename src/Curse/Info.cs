using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TelsaLix.Curse
{
    /// <summary>
    /// The site's category table, and the JSON forms of the records the program stores.
    /// </summary>
    static class Info
    {
        /// <summary>
        /// href, English name, Chinese name, level. Entry 0 is every add-on; a level-2 entry belongs
        /// to the level-1 entry above it.
        /// </summary>
        private static readonly string[][] CATEGORY_TABLE =
        {
            new[] { "/wow/addons", "Addons", "全部插件", "0" },
            new[] { "/wow/addons/achievements", "Achievements", "成就", "1" },
            new[] { "/wow/addons/action-bars", "Action Bars", "动作条", "1" },
            new[] { "/wow/addons/auction-economy", "Auction & Economy", "拍卖与经济", "1" },
            new[] { "/wow/addons/bags-inventory", "Bags & Inventory", "背包与物品", "1" },
            new[] { "/wow/addons/boss-encounters", "Boss Encounters", "首领战斗", "1" },
            new[] { "/wow/addons/buffs-debuffs", "Buffs & Debuffs", "增益与减益", "1" },
            new[] { "/wow/addons/chat-communication", "Chat & Communication", "聊天与交流", "1" },
            new[] { "/wow/addons/class", "Class", "职业", "1" },
            new[] { "/wow/addons/class/death-knight", "Death Knight", "死亡骑士", "2" },
            new[] { "/wow/addons/class/mage", "Mage", "法师", "2" },
            new[] { "/wow/addons/combat", "Combat", "战斗", "1" },
            new[] { "/wow/addons/map-minimap", "Map & Minimap", "地图与小地图", "1" },
            new[] { "/wow/addons/map-minimap/coords", "Coords", "坐标", "2" },
            new[] { "/wow/addons/miscellaneous", "Miscellaneous", "杂项", "1" },
            new[] { "/wow/addons/plugins", "Plugins", "插件扩展", "1" },
            new[] { "/wow/addons/pvp", "PvP", "PvP", "1" },
            new[] { "/wow/addons/pvp/arena", "Arena", "竞技场", "2" },
            new[] { "/wow/addons/pvp/battleground", "Battleground", "战场", "2" },
            new[] { "/wow/addons/quests-leveling", "Quests & Leveling", "任务与升级", "1" },
            new[] { "/wow/addons/tooltip", "Tooltip", "鼠标提示", "1" },
            new[] { "/wow/addons/unit-frames", "Unit Frames", "头像框体", "1" },
        };

        public static readonly AddonCategory[] AddonCategorys = new AddonCategory[CATEGORY_TABLE.Length];
        public static readonly string[] CategoryENs = new string[CATEGORY_TABLE.Length];
        public static readonly string[] CategoryCNs = new string[CATEGORY_TABLE.Length];
        public static readonly int[] CategoryLevels = new int[CATEGORY_TABLE.Length];
        /// <summary>
        /// Level-1 categories by name, each holding its level-2 categories by name.
        /// </summary>
        public static readonly CategoryModel CategoryModel = new CategoryModel { Id_all = 0 };

        static Info()
        {
            CategoryModel parent = null;
            for (int i = 0; i < CATEGORY_TABLE.Length; i++)
            {
                string[] row = CATEGORY_TABLE[i];
                AddonCategorys[i] = new AddonCategory { href = row[0], category = row[1] };
                CategoryENs[i] = row[1];
                CategoryCNs[i] = row[2];
                CategoryLevels[i] = int.Parse(row[3]);
                CategoryModel model = new CategoryModel { Id_all = i };
                if (CategoryLevels[i] == 1)
                {
                    CategoryModel.SubCategorys.Add(row[1], model);
                    parent = model;
                }
                else if (CategoryLevels[i] == 2)
                {
                    parent.SubCategorys.Add(row[1], model);
                }
            }
        }

        /// <summary>
        /// The action text of a listed add-on: 安装 when no local folder has its webname, else 更新
        /// when the site's time is newer than the local one (the AU_Info time of an add-on this
        /// program installed, else the folder's file time), else 最新. The caller holds the lock.
        /// </summary>
        public static string GetBtnStatUnsafe(AddonObject obj, List<DirInfo> localInfos)
        {
            if (localInfos == null || localInfos.Count == 0)
            {
                return "安装";
            }
            long webUpdated;
            long.TryParse(obj.updated, out webUpdated);
            long localUpdated = 0;
            foreach (DirInfo dir in localInfos)
            {
                long time;
                if (!dir.mine || !long.TryParse(dir.updated, out time))
                {
                    time = dir.localUpdatedTime;
                }
                localUpdated = Math.Max(localUpdated, time);
            }
            return webUpdated > localUpdated ? "更新" : "最新";
        }

        /// <summary>
        /// Install, update, latest (reinstall) and manual act on a click; progress and error texts do not.
        /// </summary>
        public static bool CanBtnStatClick(string buttonText)
        {
            return buttonText == "安装" || buttonText == "更新" || buttonText == "最新" || buttonText == "手动";
        }

        public static string ToJson(object o)
        {
            return JsonConvert.SerializeObject(o);
        }

        public static string ToInsertInfoJson(InsertInfo insertInfo)
        {
            return JsonConvert.SerializeObject(insertInfo);
        }

        /// <summary>
        /// Null when the text is no InsertInfo JSON.
        /// </summary>
        public static InsertInfo ToInsertInfo(string json)
        {
            try
            {
                return JsonConvert.DeserializeObject<InsertInfo>(json);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        /// <summary>
        /// The info of an add-on this program did not install.
        /// </summary>
        public static InsertInfo DefaultInsertInfo()
        {
            return new InsertInfo { sv = false, time = "", name = "", loctm = 0 };
        }

        public static DirInfo ToDirInfo(string json)
        {
            return JsonConvert.DeserializeObject<DirInfo>(json);
        }

        public static AddonObject ToAddonObject(string json)
        {
            return JsonConvert.DeserializeObject<AddonObject>(json);
        }

        public static Addon178Info To178Info(string json)
        {
            return JsonConvert.DeserializeObject<Addon178Info>(json);
        }
    }

    class CategoryModel
    {
        public int Id_all;
        public Dictionary<string, CategoryModel> SubCategorys = new Dictionary<string, CategoryModel>();
    }
}
