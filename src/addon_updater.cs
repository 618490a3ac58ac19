/*
 * Checks for a newer release of the add-on, fetches or copies its zip into a working folder under
 * the documents path, unpacks it and publishes version and link data to static UI fields.
 * WebParser does this on a background thread: it scans the release page for the first zip name,
 * compares its version with the running client's, re-downloads when the unpacked .toc is missing
 * or stale, then reads the .toc and hands the result to Post. Program starts the single-instance
 * UI with global exception reporting. XmlConfig wraps one shared XML settings file. ZipUntils
 * packs and unpacks archives and restores timestamps. LimitPropsContractResolver filters JSON
 * properties. EncodingChecker guesses a text file's encoding from its bytes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Media;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using HtmlAgilityPack;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using RestSharp;


#region DownloadToolCommon
namespace TelsaLix
{
/// <summary>
/// Runs the update check as an AsyncUtil job: ThreadFunc does the work and Post delivers the loaded
/// version info.
/// </summary>
public class WebParser:util.AsyncUtil
{
        /// <summary>
        /// 远程版本更新info信息返回
        /// </summary>
        public const String INFO_HAS_NEW = null;
        public const String INFO_CALLBACK_LATEST = "最新";
        public const String INFO_CALLBACK_DEV = "本地版本比服务器还新？！";
        public const String INFO_CALLBACK_DOWNLOAD_ERR = "无法获取更新信息";
    
        public static long LastCheckWebParserTime = 0;

        public static string ParseWebLink1 = 
            "https://github.com/galbelor/TelsaLix/blob/master/TelsaLix/util/cont.txt";
        public static string ParseWebLink2 = 
            "https://github.com/galbelor/TelsaLix/blob/master/TelsaLix/util/cont.txt";
        /// <summary>
        /// Chosen at construction; when true, ThreadFunc uses the alternate page and copies the zip
        /// from the desktop instead of downloading it.
        /// </summary>
        private bool mDebug = false;

        public WebParser(bool debug) {
            mDebug = debug;
        }
        
        /// <summary>
        /// <para>如果v1 小于 v2 -1 </para>
        /// <para>如果v1 == v2 0 </para>
        /// <para>如果v1 大于 v2 1 </para>
        /// </summary>
        public static int CompareVersion(string v1, string v2) {
            // Compares numerically, segment by segment, so "1.2.10" vs "1.2.9" gives 1 because 10
            // > 9. When one is a prefix of the other, the longer wins: "1.2" vs "1.2.0" gives -1.
            int[] v1s = GetVersionArray(v1);
            int[] v2s = GetVersionArray(v2);

            var min = Math.Min(v1s.Length, v2s.Length);
            for (int i = 0; i < min; i++) {
                if (v1s[i] != v2s[i]) {
                    return v1s[i] > v2s[i] ? 1 : -1;
                }
            }

            if (v1s.Length == v2s.Length) {
                return 0;
            } else {
                return v1s.Length > v2s.Length ? 1 : -1;
            }
        }

        /// <summary>
        /// Splits on '.' and parses each part with int.Parse, so any non-numeric or empty segment
        /// throws a FormatException to the caller.
        /// </summary>
        private static int[] GetVersionArray(string v) {
            string[] arr = v.Split('.');
            int[] number = new int[arr.Length];
            for (int i = 0; i < arr.Length; i++)
            {
                number[i] = int.Parse(arr[i]);
            }
            return number;
        }
        
        private static string GetValue(string str, string start, string end) {  
            // Lookbehind on start and lookahead on end, with a lazy middle, return only the text
            // between the first pair. start and end go into the pattern as regex fragments. With
            // no match the result is an empty string.
            Regex rg = new Regex("(?<=(" + start + "))[.\\s\\S]*?(?=(" + end + "))",RegexOptions.Singleline | RegexOptions.IgnoreCase);  
            return rg.Match(str).Value;  
        }

        /// <summary>
        /// debug版本中不对UI的Client版本做更改！也不更改src下的toc版本
        /// </summary>
        private static void ReDownloadPluginDebug(string newZipName) {
            // Clears both the working folder and the installed add-on folder. It throws when the
            // desktop test zip is absent, so the caller's check ends with an exception. Unlike
            // ReDownloadPlugin, it also copies the unpacked add-on into the game's add-ons folder.
            util.ALog.D("ReDownload Plugin to wow debug");
            Utils.DelectDir(Utils.GetMyDocumentPath() + "\\checkversion", true);
            if (UI.MainForm.GetLocalAddonsDir() != null) {
                Utils.DelectDir(UI.MainForm.GetLocalAddonsDir() + "\\AddonUpdater", true);
            }
            Directory.CreateDirectory(Utils.GetMyDocumentPath() + "\\checkversion");
            string zipPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\测试更新\\plugin.zip";
            if (!File.Exists(zipPath)) {
                util.ALog.E("桌面、测试更新、plugin.zip 不存在！");
                throw new Exception("桌面、测试更新、plugin.zip 不存在");
            }
            File.Copy(zipPath, Utils.GetMyDocumentPath() + "\\checkversion\\" + newZipName);
            zipUntil.ZipUntils.UnZipFile(Utils.GetMyDocumentPath() + "\\checkversion\\" + newZipName,
                Utils.GetMyDocumentPath() + "\\checkversion");
            if (UI.MainForm.GetLocalAddonsDir() != null)
            {
                Utils.CopyDirectory(Utils.GetMyDocumentPath() + "\\checkversion\\AddonUpdater",
                    UI.MainForm.GetLocalAddonsDir() + "\\AddonUpdater", true);
            }
        }

        /// <summary>
        /// release，保守
        /// </summary>
        /// <param name="newZipName"></param>
        private static void ReDownloadPlugin(string newZipName) {
            // Replaces the working folder with a freshly downloaded and unpacked zip. It writes
            // nothing into the add-ons folder.
            util.ALog.D("ReDownload Plugin to wow");
            Utils.DelectDir(Utils.GetMyDocumentPath() + "\\checkversion", true);
            Directory.CreateDirectory(Utils.GetMyDocumentPath() + "\\checkversion");
            //开始下载zip
            String downloadUrl1 = "https://wow.curseforge.com/projects/addonupdater/files/latest";
            httpUtil.HttpUtilWrapper.Download(downloadUrl1, Utils.GetMyDocumentPath() + "\\checkversion\\" + newZipName);
            zipUntil.ZipUntils.UnZipFile(Utils.GetMyDocumentPath() + "\\checkversion\\" + newZipName,
                Utils.GetMyDocumentPath() + "\\checkversion");
        }
        
        /// <summary>
        /// myzip https://wow.curseforge.com/projects/addonupdater
        /// 暂时使用这个比较靠谱但是分析优点麻烦的方法。
        /// </summary>
        private static bool GetReleaseFromCurseAddonDownload(bool debug = false) {
            // The whole page is fetched and then read line by line. Only the first line that
            // mentions ".zip" is used.
            string content = httpUtil.HttpUtilWrapper.GetWithCookiesBetter(debug ? "https://mirerel.example/addonupdaterpage/" : "https://wow.curseforge.com/projects/addonupdater");
            string[] lines = content.Split('\n');
            string zipName = null;
            string lastVer = "";
            //清空当前的真实插件目录的AddonUpdater
            if (UI.MainForm.GetLocalAddonsDir() != null)
            {
                // The installed add-on folder is removed on every check, before the page is
                // parsed, whenever the add-ons path is known.
                Utils.DelectDir(UI.MainForm.GetLocalAddonsDir() + "\\AddonUpdater", true);
            }
            foreach (string line in lines) {
                if (line.ToLower().Contains(".zip")) {
                    // Takes the text between "AddonUpdaterv" and ".zip", case-insensitively; for
                    // "AddonUpdaterv1.3.2.zip" that gives lastVer "1.3.2" and zipName
                    // "AddonUpdaterV1.3.2.zip".
                    lastVer = GetValue(line, "AddonUpdaterv", ".zip");
                    zipName = "AddonUpdaterV" + lastVer + ".zip";
                    // Without an unpacked .toc, the steps below have nothing to read, so the
                    // package is fetched first.
                    if (!File.Exists(Utils.GetMyDocumentPath() + "\\checkversion\\AddonUpdater\\AddonUpdater.toc")) {
                        //没有情况下重新下载，
                        if (!debug) {
                            ReDownloadPlugin(zipName);
                        } else {
                            ReDownloadPluginDebug(zipName);
                        }
                    }

                    // Only a page version newer than the running client raises the update flag;
                    // equal or older versions leave the static fields unchanged.
                    if (CompareVersion(lastVer, util.Version.ClientVersionStr) > 0) {//网页版本更加新：先反正信息，就不管最后是哪里更新了。
                        util.ALog.D("get new version! ");
                        var fileOperator = new util.FileOperator(Utils.GetMyDocumentPath() + "\\checkversion\\AddonUpdater\\AddonUpdater.toc");
                        fileOperator.ReLoadFile();
                        // The unpacked copy is refreshed only when its client_version differs from
                        // the page version, which avoids downloading again on each check.
                        if (fileOperator.Get("client_version").CompareTo(lastVer) != 0) {
                            if (!debug) {
                                ReDownloadPlugin(zipName);
                            } else  {
                                ReDownloadPluginDebug(zipName);
                            }
                        }

                        UI.UIRemoteInfo.sShowUpdateIcon = true;
                        UI.UIRemoteInfo.sUpdateZipName = zipName;
                    }

                    // Stops at the first zip line, so later zip links on the page are ignored.
                    break;
                }
            }

            // Returns the static flag, so a true value set by an earlier check still reads as true
            // here.
            return UI.UIRemoteInfo.sShowUpdateIcon;
        }
        
        /// <summary>
        /// The one-second delay runs before any network access. The check must finish first because
        /// the .toc it reads is produced by the check.
        /// </summary>
        public override void ThreadFunc() {
            Thread.Sleep(1000);
            GetReleaseFromCurseAddonDownload(mDebug);
            var info = util.Version.LoadFromLocalAddonUpdater(Utils.GetMyDocumentPath() + "\\checkversion\\AddonUpdater\\AddonUpdater.toc");

            if (info != null)
            {
                UI.UIRemoteInfo.sNgaLink = info.NgaTLink;
                UI.UIRemoteInfo.sHelpLink = info.MainLink;
                UI.UIRemoteInfo.sUpdateZipMd5 = info.UpdateMD5;
                // Reads indexes 0 and 1, so the .toc must list at least two download links.
                UI.UIRemoteInfo.sAutoDownloadLink1 = info.AutoDownloadLinks[0];
                UI.UIRemoteInfo.sAutoDownloadLink2 = info.AutoDownloadLinks[1];
            }
                        
            Post(info);
        }
}
}
#endregion
#region Server

namespace TelsaLix
{
    /// <summary>
    /// Sets global exception handlers before any form exists, so failures on the UI thread and on
    /// other threads both reach a message box.
    /// </summary>
    internal static class Program
    {
        private static readonly bool MULTI_APP = false;

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += Application_ThreadException;//UI线程异常 
            //出现未捕获异常时发生 
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;//非UI线程异常
            
          Application.EnableVisualStyles();
          Application.SetCompatibleTextRenderingDefault(false);
          
            if (!MULTI_APP)
            {
                // A named mutex held by the first process lets a second launch detect it and exit
                // with a message. The mutex is held for the life of the form.
                Mutex mutex = new Mutex(true, "AddonUpdater", out bool createdNew);
                if (createdNew)
                {
                    Application.Run(new UI.MainForm());
                    // Released only after Run returns, so the name stays owned while the main form
                    // is open.
                    mutex.ReleaseMutex();
                }
                else
                {
                    MessageBox.Show("已经启动了一个程序，请先退出！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Application.Exit();
                }
            }
            else
            {
                Application.Run(new UI.MainForm());
            }
        }
        
        #region DEBUG
        /// <summary>
        /// UI线程异常处理方法
        /// </summary>
	static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
	{
	  // The message box has only an OK button, so the exception is written to the log file once
	  // the user closes the box.
	  if (MessageBox.Show(GetExceptionMsg(e.Exception, e.ToString()), "系统错误",              MessageBoxButtons.OK, MessageBoxIcon.Error) == DialogResult.OK)
	  {
		util.ALog.WriteLog2File(e.Exception);
	  }
	}

	/// <summary>
	/// 未捕获异常处理方法
	/// </summary>
	private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
	{
	  // ExceptionObject may not be an Exception; the cast then gives null, and GetExceptionMsg
	  // falls back to e.ToString().
	  var info = GetExceptionMsg(e.ExceptionObject as Exception, e.ToString());
	  if (MessageBox.Show(info, "系统错误", MessageBoxButtons.OK,              MessageBoxIcon.Error) == DialogResult.OK)
	  {
		util.ALog.DAndFile(info);
	  }
	}

	/// <summary>
	///     生成自定义异常消息
	/// </summary>
	/// <param name="ex">异常对象</param>
	/// <param name="backStr">备用异常消息：当ex为null时有效</param>
	/// <returns>异常字符串文本</returns>
	static string GetExceptionMsg(Exception ex, string backStr)
	{
	  // Builds one framed block with the current time followed by type, message and stack trace,
	  // or with backStr alone when ex is null.
	  StringBuilder sb = new StringBuilder();
	  sb.AppendLine("****************************异常文本****************************");
	  sb.AppendLine("【出现时间】：" + DateTime.Now.ToString());
	  if (ex != null)
	  {
		sb.AppendLine("【异常类型】：" + ex.GetType().Name);
		sb.AppendLine("【异常信息】：" + ex.Message);
		sb.AppendLine("【堆栈调用】：" + ex.StackTrace);
	  }
	  else
	  {
		sb.AppendLine("【未处理异常】：" + backStr);
	  }
	  sb.AppendLine("***************************************************************");
	  return sb.ToString();
	}
	#endregion
    }
}
#endregion
#region XmlConfig
namespace TelsaLix
{
/// <summary>
/// Singleton: the private constructor runs once, through the static Instance initializer. Every
/// caller shares one XmlConfigUtil bound to AddonUpdaterConfig.xml in the documents path.
/// </summary>
class XmlConfig
{
    private util.XmlConfigUtil xmlConfigUtil;
    
            
    private XmlConfig()
    {
	  var currentPath = Utils.GetMyDocumentPath();
	  xmlConfigUtil = new util.XmlConfigUtil(currentPath + "\\AddonUpdaterConfig.xml");
    }
            
    public static util.XmlConfigUtil XML()
    {
	  return Instance.xmlConfigUtil;
    }
    
    public static XmlConfig Get()
    {
	  return Instance;
    }

    public string Read(string key, string defaultVal = "")
    {
	  var v = xmlConfigUtil.Read(key);
	  // Null and empty values both yield defaultVal, so a key stored as empty cannot be read back
	  // as empty.
	  if (v == null || "".Equals(v))
	  {
		return defaultVal;
	  }

	  return v;
    }

    public int Read(string key, int defaultVal)
    {
	  try
	  {
		// Any failure, whether a missing key, text that is not a number or overflow, is caught and
		// returns defaultVal.
		return int.Parse(xmlConfigUtil.Read(key));
	  }
	  catch
	  {
		return defaultVal;
	  }
    }

    static XmlConfig Instance { get; } = new XmlConfig();
}
}
#endregion
#region ZIPUNTIL
namespace TelsaLix.zipUntil
{
	class ZipUntils
	{
		/// <summary>
		/// 遍历目录及其子目录
		/// </summary>
		public static void GetFilesRecursion(string pathname, ref List<string> file_list, ref List<string> folder_list)
		{
			// Pre-order walk: each folder is appended before its files and subfolders, so parents
			// always come before children in folder_list.
			string[] files = Directory.GetFiles(pathname);
			folder_list.Add(pathname);

			foreach (string file in files)
			{
				file_list.Add(file);
			}

			string[] directories = Directory.GetDirectories(pathname);
			foreach (string dir in directories)
			{
				GetFilesRecursion(dir, ref file_list, ref folder_list);
			}
		}

		public static bool CompressFolders(List<string> SrcFileFolders, string ZipFilePath)
		{
			// Returns false on an empty target path or on any exception; the exception is logged
			// and the archive is closed.
			bool ret = true;
			ICSharpCode.SharpZipLib.Zip.ZipFile zip = null;
			try
			{
				if (ZipFilePath == string.Empty)
				{
					util.ALog.D("CompressFolders dest file is null");
					return false;
				}
				if (File.Exists(ZipFilePath))
				{
					File.Delete(ZipFilePath);
				}
				zip = ICSharpCode.SharpZipLib.Zip.ZipFile.Create(ZipFilePath);
				zip.BeginUpdate();

				foreach (var SrcFileFolder in SrcFileFolders)
				{
					//获取src的位置  
					{
						string[] strNames = SrcFileFolder.Replace('/', '\\').Split('\\');
						int nPosStart = 0;
						if (strNames.Length > 0)
						{
							// nPosStart is the index where the source's last path segment begins.
							// For "C:\a\Addon" (length 10) it is 5. The substrings below start one
							// character earlier, so "C:\a\Addon\x.lua" is stored as
							// "\Addon\x.lua".
							nPosStart = SrcFileFolder.Length - strNames[strNames.Length - 1].Length;
						}

						List<string> file_list = new List<string>();
						List<string> folder_list = new List<string>();

						GetFilesRecursion(SrcFileFolder, ref file_list, ref folder_list);

						foreach (var folder in folder_list)
						{
							string addDir = "";
							if (folder.Length >= nPosStart)
							{
								addDir = folder.Substring(nPosStart - 1, folder.Length - nPosStart + 1);
							}
							else
							{
								addDir = folder;
							}
							zip.AddDirectory(addDir);
						}

						foreach (var file in file_list)
						{
							string addDir = "";
							if (file.Length >= nPosStart)
							{
								addDir = file.Substring(nPosStart - 1, file.Length - nPosStart + 1);
							}
							else
							{
								addDir = file;
							}
							zip.Add(file, addDir);
						}
					}
				}

				// Entries are only staged between BeginUpdate and CommitUpdate; nothing is written
				// to the archive until this call.
				zip.CommitUpdate();
				zip.Close();
			}
			catch (Exception ex)
			{
				zip?.Close();
				ret = false;
				util.ALog.D(ex.ToString());
			}

			return ret;
		}

		public static bool CompressFile(string SrcFileFolder, string ZipFilePath, int level = 9, bool del_origin = false)
		{
			bool ret = true;

			if (SrcFileFolder == string.Empty || !Directory.Exists(SrcFileFolder))
			{
				return false;
			}
			ICSharpCode.SharpZipLib.Zip.ZipFile zip = null;
			// With no target given, the zip is placed beside the source folder: "C:\a\Addon\"
			// becomes "C:\a\Addon.zip".
			if (ZipFilePath == string.Empty)
			{
				if (SrcFileFolder.EndsWith("\\"))
				{
					SrcFileFolder = SrcFileFolder.Substring(0, SrcFileFolder.Length - 1);
				}
				ZipFilePath = SrcFileFolder + ".zip";
			}

			try
			{
				List<string> file_list = new List<string>();
				List<string> folder_list = new List<string>();

				GetFilesRecursion(SrcFileFolder, ref file_list, ref folder_list);

				if (File.Exists(ZipFilePath))
				{
					File.Delete(ZipFilePath);
				}

				zip = ICSharpCode.SharpZipLib.Zip.ZipFile.Create(ZipFilePath);
				zip.BeginUpdate();

				foreach (var folder in folder_list)
				{
					// Folders and files are added by their full paths, with no trimming of the
					// source prefix as CompressFolders does.
					zip.AddDirectory(folder);
				}

				foreach (var file in file_list)
				{
					zip.Add(file);
				}

				zip.CommitUpdate();
				zip.Close();
			}
			catch (Exception ex)
			{
				zip?.Close();
				ret = false;
			}
			
			return ret;
		}

		public static bool GetZipFileInfo(string zipFilePath, ref List<string> FileList, ref List<string> AddonFolder, ref List<string> toc_files)
		{
			bool ret = true;
			ICSharpCode.SharpZipLib.Zip.ZipInputStream zipInputStream = null;
			try
			{
				zipInputStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(zipFilePath));
				while (true)
				{
					ICSharpCode.SharpZipLib.Zip.ZipEntry entry;
					if ((entry = zipInputStream.GetNextEntry()) != null)
					{
						string directoryName = Path.GetDirectoryName(entry.Name);
						string fileName = Path.GetFileName(entry.Name);
						// Only top-level folder entries are collected: "Foo/" qualifies, but
						// "Foo/Bar/" does not because its first '/' is not its last character.
						if (fileName == "" && entry.Name.IndexOf("/") == entry.Name.Length - 1)
						{
							AddonFolder.Add(entry.Name);
						}
						// .toc files are collected at any depth. FileList receives every entry,
						// folders included.
						if (Path.GetExtension(fileName).ToLower() == ".toc")
						{
							toc_files.Add(entry.Name);
						}
												
						FileList.Add(entry.Name);
					}
					else
					{
						break;
					}
				}
				zipInputStream.Close();
			}
			catch (Exception ex)
			{
				zipInputStream?.Close();
				ret = false;
				util.ALog.E(ex.ToString());
			}

			return ret;
		}

		private static bool IsInsideFolder(string destPath, string targetPath)
		{
			// Both paths are resolved to absolute form, and the root gets a trailing separator
			// before the prefix test. Dest "C:\x" rejects "..\y.txt" (resolves to "C:\y.txt") and
			// also "C:\xy\z".
			string root = Path.GetFullPath(destPath + "\\");
			string full = Path.GetFullPath(targetPath);
			return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// 手动循环一次zip，重置全部的文件夹时间。
		/// </summary>
		private static void ResetDirectoryOldWriteTime(string zipFilePath, string DestPath)
		{
			try
			{
				// This second pass is needed because writing files into a directory changes its
				// write time after UnZipFile set it. Each directory gets the time of the entry at
				// which the directory name changed. Errors are logged and ignored.
				ICSharpCode.SharpZipLib.Zip.ZipInputStream zipInputStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(zipFilePath));
				string lastDirectory = "";
				while (true)
				{
					ICSharpCode.SharpZipLib.Zip.ZipEntry entry;
					if ((entry = zipInputStream.GetNextEntry()) != null)
					{
						DateTime dateTime = entry.DateTime;
						string directoryName = Path.GetDirectoryName(entry.Name);
						if (!lastDirectory.Equals(directoryName) && directoryName.Length > 0
							&& IsInsideFolder(DestPath, DestPath + "\\" + directoryName))
						{
							lastDirectory = directoryName;
							//把文件夹名字回复了。
							Directory.SetLastWriteTime(DestPath + "\\" + directoryName, dateTime);
						}
					}
					else
					{
						break;
					}
				}
				zipInputStream.Close();
			}
			catch (Exception ex)
			{
				util.ALog.D("ResetDirectoryOldWriteTime Exception");
			}
		}

		public static bool UnZipFile(string zipFilePath, string DestPath, bool del_origin = false)
		{
			bool ret = true;
			ICSharpCode.SharpZipLib.Zip.ZipInputStream zipInputStream = null;
			try
			{
				zipInputStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(zipFilePath));
				string lastDirectory = "";
				while (true)
				{
					ICSharpCode.SharpZipLib.Zip.ZipEntry entry;
					if ((entry = zipInputStream.GetNextEntry()) != null)
					{
						DateTime dateTime = entry.DateTime;

						// Entries whose resolved path lies outside DestPath are skipped without
						// writing anything.
						if (!IsInsideFolder(DestPath, DestPath + "\\" + entry.Name))
						{
							continue;
						}

						string directoryName = Path.GetDirectoryName(entry.Name);
						// A directory is created only when the entry's folder differs from the
						// previous entry's. This relies on entries being grouped by folder;
						// repeats are harmless because CreateDirectory accepts an existing path.
						if (!lastDirectory.Equals(directoryName) && directoryName.Length > 0)
						{
							Directory.CreateDirectory(DestPath + "\\" + directoryName);
							lastDirectory = directoryName;
							//文件夹时间稍后自己回复。
							Directory.SetLastWriteTime(DestPath + "\\" + directoryName, dateTime);
						}

						string fileName = Path.GetFileName(entry.Name);

						if (fileName != string.Empty)
						{
							// Copies the entry in 2048-byte chunks until Read returns 0;
							// folder-only entries have an empty file name and are skipped.
							using (FileStream fileStream = File.Create(DestPath + "\\" + entry.Name))
							{
								int count = 2048;
								byte[] data = new byte[2048];
								while (true)
								{
									count = zipInputStream.Read(data, 0, data.Length);
									if (count <= 0)
									{
										break;
									}
									fileStream.Write(data, 0, count);
								}
							}
							File.SetLastWriteTime(DestPath + "\\" + entry.Name, dateTime);
						}
					}
					else
					{
						break;
					}
				}
				zipInputStream.Close();
			}
			catch (Exception ex)
			{
				zipInputStream?.Close();
				ret = false;
				// On failure it returns at once, skipping the timestamp pass and the deletion of
				// the source zip.
				return ret;
			}

			// Must run after all files are written, otherwise later writes would overwrite the
			// restored folder times.
			ResetDirectoryOldWriteTime(zipFilePath, DestPath);

			if (ret)
			{
				if (del_origin && File.Exists(zipFilePath))
				{
					try
					{
						File.Delete(zipFilePath);
					}
					catch (Exception ex)
					{
						// A failed deletion of the zip still reports success, because the
						// extraction itself worked.
						return ret;
					}
				}
			}

			return ret;
		}
	}
}
#endregion ZIPUNTIL

namespace TelsaLix.util
{
	/// <summary>
	/// With retain true, only properties listed in props are serialized; with retain false, listed
	/// properties are dropped. Matching uses the JSON property name after any renaming.
	/// </summary>
	class LimitPropsContractResolver : DefaultContractResolver
	{
		string[] props = null;
		bool retain;//true:白名单，允许序列化的属性集合
        
		//false:黑名单，要删除的属性集合
        
		public LimitPropsContractResolver(string[] props, bool retain = true)
		{
			//指定要序列化属性的清单
			this.props = props;
			this.retain = retain;
		}
        
		protected override IList<Newtonsoft.Json.Serialization.JsonProperty> CreateProperties( Type type, MemberSerialization memberSerialization )
		{
			// Filters the property list that the base resolver builds. Newtonsoft caches contracts
			// per resolver, so each type is filtered once per resolver instance.
			return base.CreateProperties( type, memberSerialization ).Where( p =>
			{
				if ( retain )
				{
					return props.Contains( p.PropertyName ); //只保留清单有列出的属性
				}
				else
				{
					return !props.Contains( p.PropertyName ); //只保留清单没有列出的属性
				}
			} ).ToList();
		}
	}

	/// <summary>
	/// 文件缓存工具类
	/// </summary>
	internal class CacheFileUtil
	{
		public static void DeleteLogFiles()
		{
			// Clears the log folder that sits under the application's own path.
			Utils.DelectDir(Utils.GetCurrentAppPath("日志/"), false);
		}
	}

	/// <summary>
	/// 文件编码工具类
	/// </summary>
	class EncodingChecker
	{
		public static Encoding GetType(string FILE_NAME)
		{
			using (FileStream fs = new FileStream(FILE_NAME, FileMode.Open, FileAccess.Read))
			{
				return GetType(fs);
			}
		}
		
		public static Encoding GetType(FileStream fs)
		{
			// Falls back to Encoding.Default when no rule below matches.
			Encoding reVal = Encoding.Default;

			BinaryReader r = new BinaryReader(fs, Encoding.Default);
			
			int.TryParse(fs.Length.ToString(), out int length);
			byte[] bom = r.ReadBytes(length);
			// The whole file is read, not just a header. An empty file passes IsUTF8Bytes, and
			// pure ASCII also validates, so both report UTF-8. The checks after this compare the
			// first three bytes against fixed patterns.
			if (IsUTF8Bytes(bom) || bom[0] == 0xef && bom[1] == 0xbb && bom[2] == 0xbf)
			{
				reVal = Encoding.UTF8;
			}
			else if (bom[0] == 0xfe && bom[1] == 0xff && bom[2] == 0x00)
			{
				reVal = Encoding.BigEndianUnicode;
			}
			else if (bom[0] == 0xff && bom[1] == 0xfe && bom[2] == 0x41)
			{
				reVal = Encoding.Unicode;
			}
			r.Close();
			return reVal;
		}
		
		/// <summary>
		/// 判断是否是不带 BOM 的 UTF8 格式
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		private static bool IsUTF8Bytes(byte[] data)
		{
			// Counts how many bytes of the current character are still expected; 1 means the next
			// byte must start a new character.
			int charByteCounter = 1;　 //计算当前正分析的字符应还有的字节数
            
			byte curByte; //当前分析的字节. 
			for (int i = 0; i < data.Length; i++)
			{
				curByte = data[i];
				if (charByteCounter == 1)
				{
					// Shifting the lead byte counts its leading 1 bits. 0xE4 (11100100) gives 3,
					// so two continuation bytes must follow. A lone 10xxxxxx lead gives 1, and
					// more than 6 is rejected.
					if (curByte >= 0x80)
					{
						//判断当前
						while (((curByte <<= 1) & 0x80) != 0)
						{
							charByteCounter++;
						}
						//标记位首位若为非0 则至少以2个1开始 如:110XXXXX...........1111110X　
						if (charByteCounter == 1 || charByteCounter > 6)
						{
							return false;
						}
					}
				}
				else
				{
					//若是UTF-8 此时第一位必须为1
					if ((curByte & 0xC0) != 0x80)
					{
						// Each continuation byte must have the form 10xxxxxx, that is (b & 0xC0)
						// == 0x80.
						return false;
					}
					charByteCounter--;
				}
			}
			// Data ending in the middle of a multi-byte character is rejected.
			if (charByteCounter > 1)
			{
				return false;
			}
			return true;
		}
	}
}
