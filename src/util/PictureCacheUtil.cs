using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace TelsaLix.util
{
    /// <summary>
    /// Downloaded pictures kept on disk, one file per URL.
    /// </summary>
    static class PictureCacheUtil
    {
        private static readonly Dictionary<string, Image> sMemoryImages = new Dictionary<string, Image>();

        private static string PicturePath(string src)
        {
            return Utils.GetCurrentAppPath("picCache") + "\\" + Uri.EscapeDataString(src);
        }

        /// <summary>
        /// Null when the picture was never saved. With keepInMemory the picture read from disk is
        /// kept, so a page shown again takes it without reading the file.
        /// </summary>
        public static Image GetImageFromCache(string src, bool keepInMemory)
        {
            lock (sMemoryImages)
            {
                Image image;
                if (sMemoryImages.TryGetValue(src, out image))
                {
                    return image;
                }
                string path = PicturePath(src);
                if (!File.Exists(path))
                {
                    return null;
                }
                // Read through a copy of the bytes, so the file is not held open.
                image = Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
                if (keepInMemory)
                {
                    sMemoryImages[src] = image;
                }
                return image;
            }
        }

        public static void SaveByteArray2Cache(byte[] data, string src)
        {
            File.WriteAllBytes(PicturePath(src), data);
        }
    }
}
