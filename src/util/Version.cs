/*
 * Holds the application's version and name, and reads update details from a local file into a
 * WebParserInfo. LoadFromLocalAddonUpdater loads the file with FileOperator and copies its
 * "##key:value" fields into the info's properties. ToBodyInfoString formats the version, time and
 * notes for display, and Print logs every field.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Text;


namespace TelsaLix.util
{
    class Version
    {
        /// <summary>
        /// Set once, when the class is first used.
        /// </summary>
        public static string ClientVersionStr = Application.ProductVersion.ToString();
        public const string APP_NAME = "AU插件更新器";

        /// <summary>
        /// Holds update details; the link lists stay null unless they are filled, as
        /// LoadFromLocalAddonUpdater does.
        /// </summary>
        public class WebParserInfo
        {
            public string UpdateMD5 { get; set; }
            public string ClientVersion { get; set; }
            public string ClientVersionTime { get; set; }
            public string ClientVersionInfo { get; set; }
            public List<string> ParseWebLinks { get; set; }
            public List<string> ManualDownloadLinks { get; set; }
            public List<string> AutoDownloadLinks { get; set; }

            public string NgaTLink { get; set; }
            public string MainLink { get; set; }
            public int CategoryVersion { get; set; }
            public string OtherInfo { get; set; }
            
            /// <summary>
            /// Builds a version line, an update-time line and a heading line, followed by the notes
            /// text.
            /// </summary>
            public string ToBodyInfoString()
            {
                StringBuilder strBuilder = new StringBuilder();
                strBuilder.AppendLine("新版本来了！version: "+ ClientVersion);
                strBuilder.AppendLine("更新时间：" + ClientVersionTime);
                strBuilder.AppendLine("更新：");
                strBuilder.AppendLine(ClientVersionInfo);
                return strBuilder.ToString();
            }
            /// <summary>
            /// Each list is logged entry by entry and skipped when it is null.
            /// </summary>
            public void Print()
            {
                ALog.D("ClientVersion " + ClientVersion);
                ALog.D("ClientVersionTime " + ClientVersionTime);
                ALog.D("ClientVersionInfo " + ClientVersionInfo);
                ALog.D("NgaTLink " + NgaTLink);
                ALog.D("CategoryVersion " + CategoryVersion);
                ALog.D("OtherInfo " + OtherInfo);
                ALog.D("UpdateMD5 " + UpdateMD5);
                if (ParseWebLinks != null)
                {
                    foreach(var str in ParseWebLinks)
                    {
                        ALog.D("ParseWebLinks " + str);
                    }
                }
                
                if (ManualDownloadLinks != null)
                {
                    foreach (var str in ManualDownloadLinks)
                    {
                        ALog.D("ManualDownloadLinks " + str);
                    }
                }
                
                if (AutoDownloadLinks != null)
                {
                    foreach (var str in AutoDownloadLinks)
                    {
                        ALog.D("AutoDownloadLinks " + str);
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns null only when the file does not exist. A file that exists but cannot be read
        /// still yields an object with every string field set to "", because the load leaves the
        /// map empty. Values keep any space that follows the colon.
        /// </summary>
        public static WebParserInfo LoadFromLocalAddonUpdater(string tocFilePath)
        {
            if (File.Exists(tocFilePath))
            {
                FileOperator fileOper = new FileOperator(tocFilePath);
                fileOper.ReLoadFile();
                WebParserInfo info = new WebParserInfo();
                info.ClientVersion = fileOper.Get("client_version");
                info.ClientVersionInfo = fileOper.Get("client_version_info");
                info.ClientVersionTime = fileOper.Get("client_version_update_time");
                info.NgaTLink = fileOper.Get("nga_link");
                info.MainLink = fileOper.Get("main_link");
                // An addon_category_version that is missing (Get returns "") or not a whole number
                // gives 0.
                Int32.TryParse(fileOper.Get("addon_category_version"), out int categoryVersion);
                info.CategoryVersion = categoryVersion;
                info.OtherInfo = fileOper.Get("other_info");
                info.UpdateMD5 = fileOper.Get("update_md5");

                

                // The lists always hold three, two and two entries in key order, with "" for any
                // link the file lacks.
                info.ParseWebLinks = new List<string>();
                info.ManualDownloadLinks = new List<string>();
                info.AutoDownloadLinks = new List<string>();
                info.ParseWebLinks.Add(fileOper.Get("parse_client_info_link1"));
                info.ParseWebLinks.Add(fileOper.Get("parse_client_info_link2"));
                info.ParseWebLinks.Add(fileOper.Get("parse_client_info_link3"));
                info.ManualDownloadLinks.Add(fileOper.Get("manual_download_client_link1"));
                info.ManualDownloadLinks.Add(fileOper.Get("manual_download_client_link2"));
                info.AutoDownloadLinks.Add(fileOper.Get("auto_download_client_link1"));
                info.AutoDownloadLinks.Add(fileOper.Get("auto_download_client_link2"));
                return info;
            }
            return null;
        }

    }
}
