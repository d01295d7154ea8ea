/*
 * Picks a file without showing any dialog. It looks at the files directly in one directory, keeps
 * those whose extension is in the underscore-separated filter, and returns the full path of the
 * most recently written one. It returns an empty string when the directory or a match is missing.
 */
using System;
using System.IO;
using System.Linq;

namespace CoolFramework
{
    /// <summary>
    /// 选择文件：在给定目录中按扩展名（"png_jpg"、"json"）选出最新的文件，没有时返回空串
    /// </summary>
    public static class OpenFileDialog
    {
        public static string OpenFile(string initialDir, string filter)
        {
            if (!Directory.Exists(initialDir))
            {
                return string.Empty;
            }
            // "png_jpg" becomes [".png", ".jpg"]; both sides are lower-cased, so "A.PNG" matches
            // too.
            string[] exts = filter.Split('_').Select(e => "." + e.ToLowerInvariant()).ToArray();
            // GetFiles() without a pattern lists only the top level of the directory; files are
            // sorted by last write time in UTC, newest first.
            FileInfo file = new DirectoryInfo(initialDir).GetFiles()
                .Where(f => exts.Contains(f.Extension.ToLowerInvariant()))
                .OrderByDescending(f => f.LastWriteTimeUtc)
                .FirstOrDefault();
            return file == null ? string.Empty : file.FullName;
        }
    }
}
