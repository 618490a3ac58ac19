/*
 * Reads a folder tree and shows it in tree views: an Account folder holds account folders, each
 * account folder holds server folders and a SavedVariables folder, and each server folder holds
 * character folders. It also rewrites a character's name and server in one text file.
 * MultiReplaceToolImp returns each level of the tree as full paths. RepleaceToolWorker walks those
 * paths account by account to build TreeView nodes, each named by the last path segment.
 * ReplaceToolOneFileImp needs Init before Replace, and LuaTableToCsSharp splits braced key=value
 * text into its top-level entries.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using TelsaLix.util;

using System.IO;

namespace TelsaLix.Tools
{
    /// <summary>
    /// Each method takes a folder path and returns paths found beneath it.
    /// </summary>
    public abstract class ReplaceToolBase
    {
        public abstract string[] GetAccountName(string wtfPath);
        public abstract string[] GetAllServer(string accountPath);
        public abstract string[] GetAllUserInOneServer(string serverPath);
        public abstract string GetAccountSavedVariables(string accountPath);
    }

    /// <summary>
    /// Maps each top-level key to its raw value text. A nested table stays whole in the value,
    /// braces included, and spaces and quotes are not stripped.
    /// </summary>
    class LuaTableToCsSharp
    {
        string luatable = "";
        /// <summary>
        /// Parse adds to this dictionary and returns it; a repeated key makes Dictionary.Add throw.
        /// </summary>
        Dictionary<string, string> dic = new Dictionary<string, string>();
        public Dictionary<string, string> Parse(string luatable)
        {
            this.luatable = luatable;
            if (luatable[0] != '{')
            {
                throw new Exception("Parse failure， format error(Must begin with {)");
            }
            if (luatable[luatable.Length - 1] != '}')
            {
                throw new Exception("Parse failure， format error(Must end with})");
            }
            string key = string.Empty, value = string.Empty;
            bool isKey = true;
            // Scanning starts after the opening brace, and isKey decides whether key or value
            // grows. Example: "{a=1,b={c=2}}" adds a→"1" at the comma and b→"{c=2}" at the final
            // brace.
            for (int i = 1; i < luatable.Length; i++)
            {
                // Only a closing brace at the last index ends the last entry, so "{}" still adds
                // one entry with an empty key and an empty value.
                if ((i + 1 == luatable.Length && luatable[i] == '}'))//end
                {
                    dic.Add(key, value);
                    key = string.Empty;
                    value = string.Empty;
                    break;
                }
                if (luatable[i] == ',')
                {
                    dic.Add(key, value);
                    key = string.Empty;
                    value = string.Empty;
                    isKey = true;
                }
                else if (luatable[i] == '=')
                {
                    isKey = false;
                }
                else if (luatable[i] == '{')
                {
                    // Copies this brace through its matching close into value, counting depth so
                    // inner tables nest. It then sets i to that close, so commas inside the nested
                    // table are never split on; in the example, indices 7 to 11 give "{c=2}".
                    int depth = 0;//子表花括号数量统计
                    for (int k = i; k < luatable.Length; k++)
                    {
                        value += luatable[k];
                        if (luatable[k] == '{')
                        {
                            depth++;
                        }
                        if (luatable[k] == '}')
                        {
                            depth--;
                            if (depth == 0)
                            {
                                i = k;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    if (isKey)
                    {
                        key += luatable[i];
                    }
                    else
                    {
                        value += luatable[i];
                    }
                }
            }
            return dic;
        }

    }

    /// <summary>
    /// A missing directory gives null, and an error while listing gives an empty array, or null
    /// from GetAccountSavedVariables. SavedVariables folders are recognised only by how the path
    /// ends.
    /// </summary>
    public class MultiReplaceToolImp : ReplaceToolBase
    {
        public override string GetAccountSavedVariables(string accountPath)
        {
            if (!Directory.Exists(accountPath))
            {
                return null;
            }
            try
            {
                string[] dirs = Directory.GetDirectories(accountPath);
                foreach (var dir in dirs)
                {
                    if (dir.EndsWith("SavedVariables"))
                    {
                        return dir;
                    }
                }
            }
            catch (System.Exception)
            { }
            return null;
        }


        // 获取一个账号下所有服务器
        public override string[] GetAllServer(string accountPath)
        {
            // Every other subfolder counts as a server. The list is never null, so the result is
            // at worst empty.
            if (!Directory.Exists(accountPath))
            {
                return null;
            }
            List<string> allServerPath = new List<string>();
            try
            {
                string[] dirs = Directory.GetDirectories(accountPath);
                foreach (var dir in dirs)
                {
                    if (!dir.EndsWith("SavedVariables"))
                    {
                        allServerPath.Add(dir);
                    }
                }
                
            }
            catch (System.Exception)
            { }
            return allServerPath?.ToArray();
        }

        //  某一个服务器下所有角色
        public override string[] GetAllUserInOneServer(string serverPath)
        {
            if (!Directory.Exists(serverPath))
            {
                return null;
            }
            try
            {
                return Directory.GetDirectories(serverPath);
            }
            catch (System.Exception)
            { }
            // After a read error, no characters, as GetAllServer gives no servers.
            return new string[0];
        }


        //Get Account Name
        public override string[] GetAccountName(string wtfPath)
        {
            // Entries are full paths under wtfPath/Account, not bare names.
            wtfPath = wtfPath + "/Account";
            if (!Directory.Exists(wtfPath))
            {
                return null;
            }
            List<string> allAccountPath = new List<string>();
            try
            {
                string[] dirs = Directory.GetDirectories(wtfPath);
                foreach (var dir in dirs)
                {
                    if (!dir.EndsWith("SavedVariables"))
                    {
                        allAccountPath.Add(dir);
                    }
                }

            }
            catch (System.Exception)
            { }
            return allAccountPath?.ToArray();
        }

        public MultiReplaceToolImp()
        {

        }
    }

    /// <summary>
    /// Init must return true before Replace, which uses mLines and mFilePath without checks. After
    /// Uninit, a new Init is needed.
    /// </summary>
    class ReplaceToolOneFileImp
    {
        public ReplaceToolOneFileImp() { }
        string mFilePath;
        string[] mLines;
        /// <summary>
        /// A line containing srcName gets both its server and its name replaced. A line with only
        /// srcServer gets its server replaced when a neighbouring line names the character.
        /// Matching is case-sensitive by substring and replaces every occurrence, and the whole
        /// file is then rewritten.
        /// </summary>
        public void Replace(string srcServer, string srcName, string dstServer, string dstName)
        {
            int len = mLines.Length;
            for (int i = 0; i < len; i++)
            {
                if (mLines[i].Contains(srcName))
                {
                    if (mLines[i].Contains(srcServer))
                    {
                        mLines[i] = mLines[i].Replace(srcServer, dstServer);
                    }
                    mLines[i] = mLines[i].Replace(srcName, dstName);
                }
                else if (mLines[i].Contains(srcServer))
                {
                    bool hasPrev = i > 0;
                    bool hasNext = i < len - 1;
                    bool shouldReplace = false;
                    shouldReplace = i > 0 && i < len - 1 && ( mLines[i-1].Contains(srcName) || mLines[i -1].Contains(dstName) ) && mLines[i + 1].Contains(srcName);
                    shouldReplace = shouldReplace || hasNext && mLines[i + 1].Contains(dstName);
                    shouldReplace = shouldReplace || i == 0 && hasNext && mLines[i + 1].Contains(srcName);
                    shouldReplace = shouldReplace || i == len - 1 && hasPrev && mLines[i - 1].Contains(srcName);
                    shouldReplace = shouldReplace || hasPrev && mLines[i - 1].Contains(dstName);
                    if (shouldReplace)
                    {
                        mLines[i] = mLines[i].Replace(srcServer, dstServer);
                    }
                }
            }
            // The file is written as UTF-8 whatever its original encoding.
            File.WriteAllLines(mFilePath, mLines, System.Text.Encoding.UTF8);//A利用WriteAllLines写入
        }
        public bool Init(string file)
        {
            mFilePath = file;
            if (!File.Exists(mFilePath))
            {
                return false;
            }
            try
            {
                mLines = File.ReadAllLines(mFilePath);//A一次性读入，string[]数据
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }
        public void Uninit()
        {
            mLines = null;
        }
    }

    class RepleaceToolWorker
    {
        MultiReplaceToolImp mDirReader = new MultiReplaceToolImp();
        static void Print(string[] ss)
        {
            foreach (var item in ss)
            {
                ALog.D(item);
            }
        }
        /// <summary>
        /// Returns the text after the last backslash, or the whole string when there is none
        /// (LastIndexOf gives -1, so the index is 0); C:\x\Account\ABC gives ABC.
        /// </summary>
        public static string GetLastStr(string s)
        {
            var index = s.LastIndexOf('\\') + 1;
            return s.Substring(index);
        }


        /// <summary>
        /// Clears and rebuilds the account, server and character nodes between BeginUpdate and
        /// EndUpdate, so the view redraws once. Expects wtfPath to contain an Account folder.
        /// </summary>
        private void InitOneTree(string wtfPath, TreeView treeView)
        {

            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            string[] accountPaths = mDirReader.GetAccountName(wtfPath);
            foreach (string account in accountPaths)
            {
                ALog.D("Get acount--- " + account);
                TreeNode accountNode = new TreeNode(GetLastStr(account));
                string[] servers = mDirReader.GetAllServer(account);
                foreach (string server in servers)
                {
                    // 获取当前服务器下所有角色
                    string[] usersInOneServer = mDirReader.GetAllUserInOneServer(server);
                    ALog.D("Get " + server + " all chars.....");
                    TreeNode serverNode = new TreeNode(GetLastStr(server));
                    foreach (var character in usersInOneServer)
                    {
                        ALog.D("ch---- "+character);
                        TreeNode characterNode = new TreeNode(GetLastStr(character));
                        serverNode.Nodes.Add(characterNode);
                    }
                    Print(usersInOneServer);
                    accountNode.Nodes.Add(serverNode);
                }
                // 获取当前账号下的SavedVars
                ALog.D("account savedVals....");
                // This path is only passed to ALog.D and gets no tree node.
                ALog.D(mDirReader.GetAccountSavedVariables(account));
                treeView.Nodes.Add(accountNode);
            }
            treeView.EndUpdate();
            treeView.Visible = true;
        }
        /// <summary>
        /// mDirReader is set by its field initializer before this body runs, and both views get the
        /// same tree.
        /// </summary>
        public RepleaceToolWorker(string wtfPath, TreeView treeView, TreeView newTreeView)
        {
            InitOneTree(wtfPath, treeView);
            InitOneTree(wtfPath, newTreeView);
        }

    }
}
