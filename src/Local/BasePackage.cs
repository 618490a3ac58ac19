/*
 * Recognizes which known bundled addon pack is installed by looking for a set of marker folders in
 * the local addons directory, and remembers that pack's full folder list so those folders can be
 * skipped. SetCurrentSmartIgnoreBase fills the static SmartIgnoreDirList, BasePackageIcons and
 * BasePackageName. It tests four marker sets in a fixed order with isMatchOneBasePage and stops at
 * the first set that is fully present. IsDirInfoInSmartIngoreUnLocked then answers for each folder
 * by exact name lookup in that shared list. All state is static, so the lookup reflects whichever
 * call to SetCurrentSmartIgnoreBase ran last.
 */
using ResourcePackager;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using TelsaLix.UI;

/// <summary>
/// 用来屏蔽整合包
/// </summary>
namespace TelsaLix.Local
{
    /// <summary>
    /// Holds only static members, so every caller shares the same list, icon and name; there is no
    /// per-instance state.
    /// </summary>
    class BasePackage
    {
        /// <summary>
        /// 设置现在的忽略整合包
        /// </summary>
        public static List<string> SmartIgnoreDirList = new List<string>();
        /// <summary>
        /// Image for the detected pack, fetched from ResourcePackager.ConstRes. It stays null when
        /// no addon directory is found or no marker set matches, so readers must handle null.
        /// </summary>
        public static Image BasePackageIcons = null;
        /// <summary>
        /// Label of the detected pack, set together with BasePackageIcons from the same literal and
        /// null under the same conditions, so a null value means nothing was detected.
        /// </summary>
        public static string BasePackageName = null;

        /// <summary>
        /// 设置要被忽略的包(在mod启动的时候)
        /// </summary>
        /// <returns></returns>
        public static void SetCurrentSmartIgnoreBase()
        {
            // Clearing first means a rescan replaces the previous result instead of extending it;
            // without this, a pack removed from disk would keep its folders ignored.
            SmartIgnoreDirList.Clear();
            MainForm.GetLocalAddonsDir();
            // A null addon directory leaves the list empty and both outputs null, so every folder
            // is then treated as not ignored.
            string addonDir = MainForm.GetLocalAddonsDir();
            // Both outputs are reset before detection so that a scan with no match cannot leave
            // the previous pack's icon and name in place.
            BasePackageIcons = null;
            BasePackageName = null;
            if (addonDir != null)
            {
                // GetDirectories returns the full paths of the top-level folders only, and
                // isMatchOneBasePage reduces them to their last segment before comparing. A
                // non-null path that does not exist throws DirectoryNotFoundException here,
                // because only null is checked above.
                string[] curAllDirs = Directory.GetDirectories(addonDir);//szam等等...
                // The four marker sets are tried in this order and the chain stops at the first
                // full match. If folders of several packs are present, only the earliest in this
                // order is detected and only its list is ignored. Each marker set pairs with the
                // full list added in its branch: GetAibuyiMarkDirs with GetAbyAllDirs,
                // GetBigFootMarkDirs with GetBigFootDirs, GetMoheMarkDirs with GetMoheDirs,
                // GetEuiMarkDirs with GetEuiAllDirs.
                if (isMatchOneBasePage(curAllDirs, GetAibuyiMarkDirs()))
                {
                    // Every marker name also appears in the matching full list, so the folders
                    // that triggered detection are themselves ignored. AddRange copies the names,
                    // and the collection returned by the getter is not kept.
                    SmartIgnoreDirList.AddRange(GetAbyAllDirs());
                    // The same literal serves as the resource key here and as the stored name two
                    // lines down, so changing one without the other splits the icon from the
                    // label.
                    BasePackageIcons = ResourcePackager.ConstRes.GetImage("爱不易");
                    BasePackageName = "爱不易";
                }
                else if (isMatchOneBasePage(curAllDirs, GetBigFootMarkDirs()))
                {
                    // GetBigFootDirs returns a List<string> instead of an array; AddRange accepts
                    // either because both are IEnumerable<string>.
                    SmartIgnoreDirList.AddRange(GetBigFootDirs());
                    BasePackageIcons = ResourcePackager.ConstRes.GetImage("大脚");
                    BasePackageName = "大脚";
                }
                else if (isMatchOneBasePage(curAllDirs, GetMoheMarkDirs()))
                {
                    // Reached only when neither earlier marker set matched completely. A partial
                    // match of an earlier set does not block this one.
                    SmartIgnoreDirList.AddRange(GetMoheDirs());
                    BasePackageIcons = ResourcePackager.ConstRes.GetImage("魔盒");
                    BasePackageName = "魔盒";
                }
                else if (isMatchOneBasePage(curAllDirs, GetEuiMarkDirs()))
                {
                    // Last candidate. When its markers are not all present either, the method ends
                    // with the list empty and icon and name still null.
                    SmartIgnoreDirList.AddRange(GetEuiAllDirs());
                    BasePackageIcons = ResourcePackager.ConstRes.GetImage("EUI");
                    BasePackageName = "EUI";
                }
            }
        }

        /// <summary>
        /// Linear scan with ==, so matching is ordinal and case-sensitive: a folder whose name
        /// differs from a list entry only in letter case is not ignored. Returns false whenever the
        /// list is empty, which is the case before SetCurrentSmartIgnoreBase runs or when no pack
        /// was detected. With a non-empty list, a null di throws when dirname is read.
        /// </summary>
        public static bool IsDirInfoInSmartIngoreUnLocked(DirInfo di)
        {
            foreach (string s in SmartIgnoreDirList)
            {
                // Compares the bare folder name, not a path, which matches the form of the entries
                // the getters below supply.
                if (di.dirname == s)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 比大小,是不是添加了一个整合包
        /// </summary>
        /// <param name="curAddonDirs"></param>
        /// <param name="targetAddonDirs"></param>
        /// <returns></returns>
        private static bool isMatchOneBasePage(string[] curAddonDirs, string[] targetAddonDirs)
        {
            // Returns true only when every marker name equals the last path segment of at least
            // one current folder; order and extra folders do not matter. Example: markers
            // {"A","B"} against folders ending in "A","C","B" give true; against "A","C" the
            // search for "B" fails and false is returned. An empty marker array returns true, and
            // an empty folder array with any marker returns false. Cost is the number of markers
            // times the number of folders.
            bool allFound = true;
            // The outer loop runs over markers so the search can stop at the first one that is
            // missing.
            foreach (string markDir in targetAddonDirs)
            {
                // Reset for each marker, because each marker needs its own match among the
                // folders.
                bool found = false;
                foreach (string s in curAddonDirs)
                {
                    // Keeps the last part of the path, so "C:\Game\AddOns\ElvUI" becomes "ElvUI".
                    string dirName = Utils.GetDirName(s);
                    // Ordinal, case-sensitive comparison, the same rule the ignore lookup uses.
                    if (markDir == dirName)
                    {
                        found = true;
                        // The first hit is enough; duplicate folder names do not change the
                        // result.
                        break;
                    }
                }
                if (!found)
                {
                    allFound = false;
                    // One missing marker settles the answer, so the remaining markers are not
                    // checked.
                    break;
                }
            }
            return allFound;
        }

        /// <summary>
        /// Marker set for the fourth and last candidate. All four names must exist as folders for a
        /// match.
        /// </summary>
        private static string[] GetEuiMarkDirs()
        {
            return new string[] {
                "ElvUI",
                "ElvUI_Config",
                "EuiGarrison",
                "EuiScript"
            };
        }

        /// <summary>
        /// Full list of folder names ignored when the GetEuiMarkDirs markers match, and it includes
        /// those markers. A new array is built on each call, so a caller can change the result
        /// without affecting later calls.
        /// </summary>
        private static string[] GetEuiAllDirs()
        {
            return new string[]  {
                "!BugGrabber",
                "!WorldFlightMapLoader",
                "AddOnSkins",
                "AngryKeystones",
                "BonusRollPreview",
                "BugSack",
                "DBM-Azeroth-BfA",
                "DBM-Brawlers",
                "DBM-Core",
                "DBM-DefaultSkin",
                "DBM-DMF",
                "DBM-GUI",
                "DBM-Party-BfA",
                "DBM-StatusBarTimers",
                "DBM-Uldir",
                "DBM-VPYike",
                "DBM-WorldEvents",
                "ElvUI",
                "ElvUI_Config",
                "EuiGarrison",
                "EuiScript",
                "GSE",
                "HandyNotes",
                "HandyNotes_Arathi",
                "HandyNotes_BattleForAzerothTreasures",
                "libs",
                "Mapster",
                "Masque",
                "MeetingStone",
                "MikScrollingBattleText",
                "MSBTOptions",
                "Myslot",
                "OfflineDataCenter",
                "OfflineDataCenterOpts",
                "Paku_Totems",
                "Postal",
                "RareScanner",
                "Rematch",
                "Skada",
                "TinyInspect",
                "WorldFlightMap"
            };
        }

        /// <summary>
        /// Marker set for the third candidate, checked only when the first two sets are not fully
        /// present. Every one of its names must exist as a folder.
        /// </summary>
        private static string[] GetMoheMarkDirs()
        {
            return new string[] {
                "Duowan",
                "DuowanBar",
                "DuowanBlackMarket",
                "DuowanChat",
                "DuowanGarrison",
                "DuowanMove",
                "DuowanQuest",
                "DuowanTradeskill",
                "DWGKP"
             };
        }

        /// <summary>
        /// Full ignore list for the third candidate, including all of its markers. Entries are
        /// matched exactly, so spelling and case here must equal the folder names on disk for a
        /// folder to be skipped.
        /// </summary>
        private static string[] GetMoheDirs()
        {
            return new string[] {
                "!WorldFlightMapLoader",
                "_NPCScan",
                "_NPCScan.Overlay",
                "Accountant_Classic",
                "AngryKeystones",
                "Archy",
                "AspectPosionBar",
                "AtlasLoot",
                "AttackTimer",
                "BagBrother",
                "BattleInfo",
                "BlinkHealthText",
                "BMHelper",
                "Broker_Garrison",
                "BuffTimer",
                "CastDelayBar",
                "ChannelClean",
                "ChatPopo",
                "cnbnpoints",
                "cnbnpoints_options",
                "CombatTime",
                "Combuctor",
                "Combuctor_Config",
                "DBM-AntorusBurningThrone",
                "DBM-Argus",
                "DBM-Azeroth-BfA",
                "DBM-BaradinHold",
                "DBM-BastionTwilight",
                "DBM-BlackrockFoundry",
                "DBM-BlackwingDescent",
                "DBM-Brawlers",
                "DBM-BrokenIsles",
                "DBM-Challenges",
                "DBM-ChamberOfAspects",
                "DBM-Coliseum",
                "DBM-Core",
                "DBM-DefaultSkin",
                "DBM-DMF",
                "DBM-Draenor",
                "DBM-DragonSoul",
                "DBM-EmeraldNightmare",
                "DBM-EyeOfEternity",
                "DBM-Firelands",
                "DBM-GarrisonInvasions",
                "DBM-GUI",
                "DBM-HeartofFear",
                "DBM-HellfireCitadel",
                "DBM-Highmaul",
                "DBM-Icecrown",
                "DBM-KulTiras",
                "DBM-LegendaryDummy",
                "DBM-MogushanVaults",
                "DBM-Naxx",
                "DBM-Nighthold",
                "DBM-Onyxia",
                "DBM-Pandaria",
                "DBM-Party-BfA",
                "DBM-Party-Cataclysm",
                "DBM-Party-Legion",
                "DBM-Party-MoP",
                "DBM-Party-WoD",
                "DBM-Party-WotLK",
                "DBM-PvP",
                "DBM-RaidLeadTools",
                "DBM-Scenario-MoP",
                "DBM-SiegeOfOrgrimmarV2",
                "DBM-SpellTimers",
                "DBM-StatusBarTimers",
                "DBM-TerraceofEndlessSpring",
                "DBM-ThroneFourWinds",
                "DBM-ThroneofThunder",
                "DBM-TombofSargeras",
                "DBM-TrialofValor",
                "DBM-Uldir",
                "DBM-Ulduar",
                "DBM-VoA",
                "DBM-VPYike",
                "DBM-WorldEvents",
                "DBM-Zandalar",
                "dct",
                "dct_damage",
                "dct_options",
                "dct_spellAlert",
                "Decursive",
                "DejaCharacterStats",
                "Duowan",
                "DuowanBar",
                "DuowanBlackMarket",
                "DuowanChat",
                "DuowanGarrison",
                "DuowanMove",
                "DuowanQuest",
                "DuowanTradeskill",
                "DWGKP",
                "EKPlates",
                "EN_UnitFrames",
                "EquipSwitcher",
                "EventAlertMod",
                "Fence",
                "Fizzle",
                "FriendsMenuXP",
                "GatherMate2",
                "GatherMate2_Data",
                "GearScoreLite",
                "GearStatsSummary",
                "GladiatorlosSA",
                "GladiatorlosSA_zhCN",
                "Gladius",
                "Grail",
                "Grid",
                "GridClickSets",
                "GridExtend",
                "HandyNotes_AzerothsTopTunes",
                "HandyNotes_BattleForAzerothTreasures",
                "HandyNotes_DraenorTreasures",
                "HandyNotes_LegionRaresTreasures",
                "HPetBattleAny",
                "HunterMod",
                "IskarAssist",
                "JamPlates_Accessories",
                "LearningAid",
                "LegionInvasionTimer",
                "LegionInvasionTimer_Options",
                "Love",
                "Mapster",
                "MeetingStone",
                "Mendeleev",
                "MerchantAssist",
                "MySlot",
                "NetEaseFeedback",
                "NPCMark",
                "NPCScan",
                "Omen",
                "oRA3",
                "OregorgerTracker",
                "Paku_Totems",
                "Postal",
                "RaidAlerter",
                "RangeDisplay",
                "RatingBuster",
                "RatingSummary",
                "Recount",
                "RelicInspector",
                "SexyMap",
                "Skada",
                "SpellTimer",
                "tdCooldown2",
                "TheBurningTrade",
                "ThogarAssist",
                "TinyTip",
                "Titan",
                "TomTom",
                "TradeskillInfo",
                "TradeskillInfoUI",
                "TrinketMenu",
                "TurnIn",
                "WardrobeSort",
                "WhisperPop",
                "Wholly",
                "WorldFlightMap",
                "WorldQuestTracker"
            };
        }

        /// <summary>
        /// Marker set for the second candidate, checked only when the first set is not fully
        /// present.
        /// </summary>
        private static string[] GetBigFootMarkDirs()
        {
            return new string[] {
                "BFCastingBar",
                "BFCooldown",
                "BFGadgets",
                "BFGoldFrame",
                "BFQuest",
                "BFTooltip",
                "BigFoot",
                "BigFootBank",
                "BigFootBar",
                "BigFootBot",
                "BigFootChat"
           };
        }

        /// <summary>
        /// Full ignore list for the second candidate, returned as a new List&lt;string&gt; on each
        /// call. It contains every name from GetBigFootMarkDirs.
        /// </summary>
        private static List<string> GetBigFootDirs()
        {
            return new List<string>() {
                "AngryKeystones",
                "Archy",
                "AttackTimer",
                "AutoEquip",
                "AzeriteTooltip",
                "Bagnon_Forever",
                "Bartender4",
                "Bartender4_BFMod",
                "BaudAuction",
                "BFCastingBar",
                "BFCooldown",
                "BFGadgets",
                "BFGoldFrame",
                "BFQuest",
                "BFTooltip",
                "BigFoot",
                "BigFootBank",
                "BigFootBar",
                "BigFootBot",
                "BigFootChat",
                "BlizzMove",
                "BuffMaster",
                "ButtonFacade",
                "ChannelFilter",
                "Clique",
                "CombatIndicator",
                "Combuctor",
                "CoolLine",
                "DBM-AntorusBurningThrone",
                "DBM-Argus",
                "DBM-Azeroth-BfA",
                "DBM-BlackrockFoundry",
                "DBM-Brawlers",
                "DBM-BrokenIsles",
                "DBM-Challenges",
                "DBM-Core",
                "DBM-DefaultSkin",
                "DBM-DMF",
                "DBM-Draenor",
                "DBM-EmeraldNightmare",
                "DBM-GarrisonInvasions",
                "DBM-GUI",
                "DBM-HellfireCitadel",
                "DBM-Highmaul",
                "DBM-Nighthold",
                "DBM-Party-BfA",
                "DBM-Party-Legion",
                "DBM-Party-WoD",
                "DBM-RaidLeadTools",
                "DBM-SpellTimers",
                "DBM-StatusBarTimers",
                "DBM-TombofSargeras",
                "DBM-TrialofValor",
                "DBM-Uldir",
                "DBM-VPYike",
                "DBM-WorldEvents",
                "dct",
                "dct_damage",
                "dct_options",
                "dct_spellAlert",
                "Decursive",
                "ErrorFilter",
                "EventAlertMod",
                "GDKP",
                "GearStatsSummary",
                "GladiatorlosSA",
                "Gladius",
                "Grail",
                "HandyNotes",
                "HandyNotes_Arathi",
                "HPetBattleAny",
                "ItemInfo",
                "MailMod",
                "Mapster",
                "Masque",
                "MasterPlan",
                "MeetingStone",
                "MiDKP",
                "MobHealth",
                "MySlot",
                "NewPowerBar",
                "NomiCakes",
                "Omen",
                "PlayerLink",
                "QuickCompare",
                "RaidAlerter",
                "RangeDisplay",
                "Recount",
                "RepairHelper",
                "SavedInstances",
                "SellerHelper",
                "SexyMap",
                "Skada",
                "TheBurningTrade",
                "TrinketMenu",
                "TUnitFrame",
                "TurnIn",
                "WhisperPop",
                "Wholly",
                "wMarker",
                "WorldFlightMap",
                "WorldQuestTracker"
            };
        }

        /// <summary>
        /// Full ignore list paired with GetAibuyiMarkDirs, the first candidate tried, and it
        /// contains all of those marker names. Because this pack is tested first, its list is the
        /// one used whenever its markers are present, even if another pack's markers are present
        /// too.
        /// </summary>
        private static List<string> GetAbyAllDirs()
        {
            return new List<string>() {
                "_NPCScan.Overlay",
                "163UI_Buff",
                "163UI_Chat",
                "163UI_ChatHistory",
                "163UI_CombatTimer",
                "163UI_EncounterLootPlus",
                "163UI_MoreOptions",
                "163UI_Plugins",
                "163UI_TeamStats",
                "AbyBossGuide",
                "Accountant_Classic",
                "AchievementsReminder",
                "AngryKeystones",
                "AtlasLootReverse",
                "AuctionLite",
                "AutoTurnIn",
                "AzeriteTooltip",
                "BagBrother",
                "Bagnon",
                "Bagnon_Config",
                "Bagnon_GuildBank",
                "Bagnon_VoidStorage",
                "BattlegroundTargets",
                "BaudAuction",
                "BGDefender",
                "BigDebuffs",
                "BlinkHealthText",
                "BlizzBuffsFacade",
                "BlizzMove",
                "Broker_Currency",
                "Broker_DurabilityInfo",
                "Broker_Equipment",
                "Broker_MicroMenu",
                "Broker_Raidsave",
                "BuyEmAll",
                "CanIMogIt",
                "CastDelayBar",
                "ChatFilter",
                "ChocolateBar",
                "Combuctor",
                "Combuctor_Config",
                "Comergy_Redux",
                "Comergy_Redux_Options",
                "CompactRaid",
                "DBM_Mods_Cataclysm",
                "DBM_Mods_Legion",
                "DBM_Mods_MoP",
                "DBM_Mods_WoD",
                "DBM_Mods_WotLK",
                "DBM-AntorusBurningThrone",
                "DBM-Argus",
                "DBM-Azeroth-BfA",
                "DBM-BaradinHold",
                "DBM-BastionTwilight",
                "DBM-BlackrockFoundry",
                "DBM-BlackwingDescent",
                "DBM-Brawlers",
                "DBM-BrokenIsles",
                "DBM-Challenges",
                "DBM-ChamberOfAspects",
                "DBM-Coliseum",
                "DBM-Core",
                "DBM-DefaultSkin",
                "DBM-DMF",
                "DBM-Draenor",
                "DBM-DragonSoul",
                "DBM-EmeraldNightmare",
                "DBM-EyeOfEternity",
                "DBM-Firelands",
                "DBM-GarrisonInvasions",
                "DBM-GUI",
                "DBM-HeartofFear",
                "DBM-HellfireCitadel",
                "DBM-Highmaul",
                "DBM-Icecrown",
                "DBM-MogushanVaults",
                "DBM-Naxx",
                "DBM-Nighthold",
                "DBM-Onyxia",
                "DBM-Pandaria",
                "DBM-Party-BfA",
                "DBM-Party-Cataclysm",
                "DBM-Party-Legion",
                "DBM-Party-MoP",
                "DBM-Party-WoD",
                "DBM-Party-WotLK",
                "DBM-Scenario-MoP",
                "DBM-SiegeOfOrgrimmarV2",
                "DBM-SpellTimers",
                "DBM-StatusBarTimers",
                "DBM-TerraceofEndlessSpring",
                "DBM-ThroneFourWinds",
                "DBM-ThroneofThunder",
                "DBM-TimelessIsle",
                "DBM-TombofSargeras",
                "DBM-TrialofValor",
                "DBM-Uldir",
                "DBM-Ulduar",
                "DBM-VoA",
                "DBM-VPYike",
                "DBM-WorldEvents",
                "DeathAnnounce",
                "Decursive",
                "DejaCharacterStats",
                "Dominos",
                "Dominos_Cast",
                "Dominos_CastClassic",
                "Dominos_Config",
                "Dominos_Encounter",
                "Dominos_Progress",
                "Dominos_Roll",
                "Dresser",
                "DuowanChat",
                "Ellipsis",
                "Ellipsis_Options",
                "EN_UnitFrames",
                "ErrorFilter",
                "EventAlertMod",
                "ExRT",
                "ExtraActionBar",
                "Fizzle",
                "FriendsMenuXP",
                "GarrisonMissionManager",
                "GatherMate2",
                "GatherMate2_Data",
                "GearHUD",
                "GearManagerEx",
                "GearStatsSummary",
                "GladiatorlosSA_zhCN",
                "GladiatorlosSA2",
                "Gladius",
                "GlowFoSho",
                "Grail",
                "Grail-Achievements",
                "Grail-Quests-zhCN",
                "Grail-Reputations",
                "Grail-Rewards",
                "Grail-When",
                "Grid",
                "GridBuffIcons",
                "GridClickSets",
                "GridCustomLayouts",
                "GridIndicatorsDynamic",
                "GridManaBars",
                "GridQuickHealth",
                "GridStatusEnemyTarget",
                "GridStatusRaidDebuff",
                "GridStatusRD_BfA",
                "GridStatusRD_Legion",
                "GridStatusRD_MoP",
                "GridStatusRD_WoD",
                "GridStatusTankCooldown",
                "GTFO",
                "HandyNotes",
                "HandyNotes_Arathi",
                "HandyNotes_Argus",
                "HandyNotes_BattleForAzerothTreasures",
                "HandyNotes_DraenorTreasures",
                "HandyNotes_HallowsEnd",
                "HandyNotes_LegionRaresTreasures",
                "HandyNotes_LunarFestival",
                "HandyNotes_SummerFestival",
                "HandyNotes_SuramarTelemancy",
                "Healers-Have-To-Die",
                "HHTD",
                "HPetBattleAny",
                "Kib_QuestMobs",
                "LiteBuff",
                "Mapster",
                "Masque",
                "Masque_Apathy",
                "Masque_Cainyx",
                "Masque_Caith",
                "Masque_CleanUI",
                "Masque_Entropy",
                "Masque_Gears",
                "Masque_Goldpaw",
                "Masque_Kenzo",
                "Masque_LiteStep",
                "Masque_Onyx",
                "Masque_Parabole",
                "Masque_Serenity",
                "MasterPlan",
                "MasterPlanA",
                "MeetingStone",
                "MerchantEx",
                "Myslot",
                "NPCScan",
                "oGlow",
                "OmniBar",
                "OmniCC",
                "OmniCC_Config",
                "Paku_Totems",
                "Parrot",
                "Postal",
                "QuakeAssist",
                "Quartz",
                "QuestAnnounce",
                "RangeDisplay",
                "RangeDisplay_Options",
                "Recount",
                "Rematch",
                "SavedInstances",
                "ShadowedUF_Options",
                "ShadowedUnitFrames",
                "SimpleRaidTargetIcons",
                "Skada",
                "SkadaExplosiveOrbs",
                "SwingBar",
                "TargetButton",
                "TargetNameplateIndicator",
                "tdCore",
                "tdPack",
                "TellMeWhen",
                "TellMeWhen_Options",
                "TheBurningTrade",
                "TidyPlates",
                "TidyPlates_BlizzardPlates",
                "TidyPlates_Graphite",
                "TidyPlates_Grey",
                "TidyPlates_Neon",
                "TidyPlates_Quatre",
                "TidyPlatesHub",
                "TidyPlatesWidgets",
                "TinyInspect",
                "TipTac",
                "TipTacItemRef",
                "TipTacOptions",
                "TipTacTalents",
                "TomTom",
                "ToyPlus",
                "TradeLog",
                "TradeskillInfo",
                "TradeskillInfoUI",
                "TrinketMenu",
                "TrufiGCD",
                "tullaRange",
                "tullaRange_Config",
                "vBar",
                "WeakAuras",
                "WeakAurasModelPaths",
                "WeakAurasOptions",
                "WeakAurasTemplates",
                "WhisperPop",
                "Wholly",
                "wMarker",
                "WorldFlightMap",
                "WorldQuestsList",
                "WorldQuestTracker",
                "XLoot",
                "XLoot_Frame",
                "XLoot_Master",
                "XLoot_Options"
            };
        }

        /// <summary>
        /// Marker set for the first candidate. A folder for each of these names must exist for the
        /// match to succeed.
        /// </summary>
        private static string[] GetAibuyiMarkDirs()
        {
            return new string[] {
                "163UI_Buff",
                "163UI_Chat",
                "163UI_ChatHistory",
                "163UI_CombatTimer",
                "163UI_EncounterLootPlus",
                "163UI_MoreOptions",
                "163UI_Plugins",
                "163UI_TeamStats"
            };
        }
    }
}
