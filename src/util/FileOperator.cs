/*
 * Keeps a text file as a map from field names to values. A field is a line of the form
 * "##key:value"; every other line, empty ones included, is stored under a key made from Prefix and
 * a running count. ReLoadFile fills the map, and Get, Set and Del change only the map. FlushFile
 * writes the map back through a temporary file and then reloads it, reusing the encoding found at
 * load time.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace TelsaLix.util
{
    class FileOperator
    {
        /// <summary>
        /// Generated keys start with this text. FlushFile writes any key starting with it as a bare
        /// line and every other key as a field.
        /// </summary>
        private static string Prefix = "@##$$%^";//文件中非字段行前缀标记

        private Dictionary<string, string> FileInfo;//记录文件中字段及相应值，<String, String>--><字段， 值>
        private string FilePath { get; }//文件路径

        private Encoding mFileEncoding = Encoding.Default;
        public FileOperator(string filePath)//构造函数，传入一个文件路径
        {
            FilePath = filePath;
            FileInfo = new Dictionary<string, string>();
        }

        ~FileOperator()//析构，清空Hash表
        {
            FileInfo.Clear();
            FileInfo = null;
        }
        public bool ReLoadFile()//重新加载文件
        {
            if (FilePath == null || FilePath.Length == 0)
            {
                ALog.D("File Path not inited!! " + FilePath);
                return false;
            }
            return LoadFile(FilePath);
        }

        /// <summary>
        /// Clears the map first, so a missing file or a read error leaves it empty. Keys are
        /// trimmed but values are kept exactly as they follow the colon: "## a: b" gives key "a"
        /// and value " b". A later line with the same key overwrites the earlier value.
        /// </summary>
        private bool LoadFile(string path)
        {
            bool bRet = true;
            FileInfo.Clear();
            if (!File.Exists(path))
            {
                return false;
            }
            mFileEncoding = EncodingChecker.GetType(path);
            try
            {
                StreamReader sr = new StreamReader(path, mFileEncoding);
                string line;
                int count = 0;
                while ((line = sr.ReadLine()) != null)//读取所有行
                {
                    if (line.Length > 0)
                    {
                        if (line.Length > 1 && line[0] == '#' && line[1] == '#')//查找注释行
                        {
                            // A "##" line without a colon is stored nowhere, so the next flush
                            // leaves it out.
                            line = line.Substring(2, line.Length - 2);//读取字段信息
                            int mark = line.IndexOf(':');
                            if (mark != -1)
                            {
                                string key = line.Substring(0, mark).Trim();
                                if (FileInfo.ContainsKey(key))
                                {
                                    FileInfo[key] = line.Substring(mark + 1, line.Length - mark - 1);
                                }
                                else
                                {
                                    FileInfo.Add(key, line.Substring(mark + 1, line.Length - mark - 1));
                                }
                            }
                        }
                        else
                        {
                            // Plain lines and empty lines share one counter, so their keys are
                            // Prefix followed by 0, 1, 2 and so on in file order.
                            string key = string.Format("{0}{1}", Prefix, count);//非字段行用 Prefix+行数作为key值
                            count++;
                            if (FileInfo.ContainsKey(key))
                            {
                                FileInfo[key] = line;
                            }
                            else
                            {
                                FileInfo.Add(key, line);
                            }
                        }
                    }
                    else
                    {
                        string key = string.Format("{0}{1}", Prefix, count);
                        count++;
                        if (FileInfo.ContainsKey(key))
                        {
                            FileInfo[key] = line;
                        }
                        else
                        {
                            FileInfo.Add(key, line);
                        }
                    }
                }
                sr.Close();
            }
            catch (System.Exception ex)
            {
                ALog.D(ex.ToString());
                FileInfo.Clear();
                bRet = false;
            }
            return bRet;
        }
        /// <summary>
        /// Gives "" both for a missing key and for a stored null.
        /// </summary>
        public string Get(string key)//返回某个字段值
        {
            string retStr = "";
            if (FileInfo.ContainsKey(key))
            {
                retStr = FileInfo[key];
            }
            return retStr != null ? retStr : "";
        }

        /// <summary>
        /// Changes only the map. The file changes when do_flush is true or when FlushFile is called
        /// later.
        /// </summary>
        public void Set(string key, string value, bool do_flush = false)//设定某字段值
        {
            if (FileInfo.ContainsKey(key))
            {
                FileInfo[key] = value;
            }
            else
            {
                FileInfo.Add(key, value);
            }
            ///是否立即刷新文件
            if (do_flush)
            {
                FlushFile();
            }
        }

        /// <summary>
        /// Nothing is flushed when the key is absent, even with do_flush set.
        /// </summary>
        public void Del(string key, bool do_flush = false)//删除某字段
        {
            if (FileInfo.ContainsKey(key))
            {
                FileInfo.Remove(key);
                ///是否立即刷新文件
                if (do_flush)
                {
                    FlushFile();
                }
            }
        }

        /// <summary>
        /// Does nothing when the file no longer exists. Keys are written in the dictionary's
        /// enumeration order, fields as "## key:value", so a field loaded from "##a:1" comes back
        /// as "## a:1".
        /// </summary>
        public void FlushFile()//刷新文件，不刷新不会将修改的保存到文件中，因为修改(set,del)只对Hash表修改
        {
            if (!File.Exists(FilePath))
            {
                return;
            }
            //生成随机数字符串，防止刷新文件与已有文件重名
            string name = Path.GetFileName(FilePath);
            // The temp file is written beside the file; the 16-character random prefix keeps its
            // name from colliding with an existing file.
            string temp = Path.Combine(Path.GetDirectoryName(FilePath), getRandomStr(16) + name);
            // Opening for appending creates the temp file when it does not exist.
            StreamWriter sw = new StreamWriter(temp, true, mFileEncoding);
            try
            {
                foreach (string key in FileInfo.Keys)
                {
                    int len = key.Length > Prefix.Length ? Prefix.Length : key.Length;//key长度限制
                    if (Prefix == key.Substring(0, len))//判断是不是非字段行，然后写入文件
                    {
                        sw.WriteLine(FileInfo[key]);
                    }
                    else
                    {
                        sw.WriteLine(string.Format("## {0}:{1}", key, FileInfo[key]));
                    }
                }
                sw.Close();
                // The original is deleted before the temp file takes its name, because File.Move
                // does not overwrite an existing file.
                File.Delete(FilePath);
                File.Move(temp, FilePath);
                // The map is read back from what was written, so a later Set and flush keeps the
                // other fields and lines.
                LoadFile(FilePath);
            }
            catch (System.Exception ex)
            {
                sw.Close();
                // The temp file goes unless it is all that is left of the file.
                if (File.Exists(FilePath)) File.Delete(temp);
                ALog.D(ex.ToString());
            }
        }

        /// <summary>
        /// Draws len characters independently from 62 letters and digits, or from 94 with the
        /// punctuation added by bcomplex, so characters may repeat. A new Random is created on each
        /// call.
        /// </summary>
        public string getRandomStr(int len, bool bcomplex = false)//生成随机数字符串，最大长度94
        {
            if (len <= 0)
            {
                return "";
            }
            string source = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
            if (bcomplex)
                source += "!\"#$%&'()*+,-./:;<=>?@[\\]^_`{|}~";
            StringBuilder str = new StringBuilder();
            System.Random r = new System.Random();
            for (int i = 0; i < len; i++)
            {
                str.Append(source.Substring(r.Next(0, source.Length), 1));
            }
            return str.ToString();
        }
    }
}
