/*
 * File and network helpers for updates. They hash a local file, fetch remote bytes either as a
 * coroutine or synchronously, download into a local file while feeding progress to LoadingUIView,
 * and read or write whole text files. The coroutine methods report through callbacks whose bool is
 * true on failure, so callers must run them with StartCoroutine and wait for the callback rather
 * than a return value. Errors in hashing and in the synchronous fetch are swallowed and become
 * string.Empty or null.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using HotFix_XXGame.views.loading;
using UnityEngine;
using UnityEngine.Networking;

namespace HotFix_XXGame.unitls
{
    /// <summary>
    /// 工具类，文件相关
    /// </summary>
    public class CoolTool
    {
        /// <summary>
        /// 获取本地的文件md5
        /// </summary>
        /// <param name="filename">文件名</param>
        /// <returns>文件的MD5</returns>
        public static string GetLocalFileMD5(string filename)
        {
            // Any failure, such as a missing or locked file, is logged and ends in string.Empty,
            // so an empty result means the hash could not be computed.
            try
            {
                FileStream file = new FileStream(filename, FileMode.Open);
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(file);
                file.Close();
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < retVal.Length; i++)
                {
                    // Each hash byte becomes two lowercase hex digits, so the 16-byte MD5 gives a
                    // 32-character string; for example, byte 10 appends "0a".
                    sb.Append(retVal[i].ToString("x2"));
                }
                return sb.ToString();
            }
            catch (Exception) 
            {
                Debug.Log("文件：" + filename + "的md5生成失败");
            }
            return string.Empty;
        }

        /// <summary>
        /// 下载网络文件，用于下载二进制文件，比如md5 manifest ，资源更新列表
        /// </summary>
        /// <param name="url">下载地址</param>
        /// <param name="action">效果:(二进制数组内容,下载是否异常)</param>
        /// <returns></returns>
        public static IEnumerator GetUrlFile(string url, Action<byte[], bool> action)
        {
            UnityWebRequest realRequest = UnityWebRequest.Get(url);
            // Timeout is in seconds: a request still unfinished after 5 seconds ends with an error
            // and takes the failure branch.
            realRequest.timeout = 5;
            realRequest.SendWebRequest();
            // Polling isDone once per frame keeps the coroutine from blocking the main thread
            // while the request runs.
            while (!realRequest.isDone) 
            {
                yield return null;
            }
            if (realRequest.error != null)
            {
                Debug.LogError("无法获取远程文件：" + url);
                // On error the callback gets null data with true, and on success the body with
                // false, so callers must test the bool before touching the array.
                action?.Invoke(null,true);
            }
            else
            {
                action?.Invoke(realRequest.downloadHandler.data, false);
            }
            realRequest.Dispose();
        }
        /// <summary>
        /// 下载文件，写入本地文件
        /// </summary>
        /// <param name="url">服务器文件地址</param>
        /// <param name="downloadFileName">要下载的文件名称</param>
        /// <param name="endAction">true：下载失败，false：下载成功</param>
        /// <returns></returns>
        public static IEnumerator DownLoadFile(string url, string downloadFileName, Action<bool> endAction)
        {
            UnityWebRequest req = UnityWebRequest.Get(url);
            // A timeout of 0 disables the time limit, so a slow, large download is never cut off
            // by time.
            req.timeout = 0;
            req.SendWebRequest();
            ulong lastBytes = 0;
            while (!req.isDone)
            {
                LoadingUIView.CurProgress = req.downloadProgress;
                float time = Time.realtimeSinceStartup;
                // Only the bytes gained since the previous frame are added, because
                // DownloadedBytes is a shared total that this method only increments. lastBytes
                // holds this request's count from the last frame.
                LoadingUIView.DownloadedBytes += req.downloadedBytes - lastBytes;
                lastBytes = req.downloadedBytes;
                // Speed in MB/s is the shared byte total divided by the seconds since
                // LoadingUIView.DownloadStartTime. For example, 10485760 bytes after 5 s gives
                // 10485760/5/1024/1024 = 2 MB/s. The figure depends on DownloadStartTime being set
                // before the download begins.
                LoadingUIView.CurSpeed = (LoadingUIView.DownloadedBytes /
                    (time - LoadingUIView.DownloadStartTime)) / 1024f / 1024f; 
                Debug.Log($"unity下载 {url} 进度：{req.downloadProgress},速度:{LoadingUIView.CurSpeed}MB/S");
                yield return null;
            }
            if (req.error != null)
            {
                Debug.LogError("无法下载远程文件：" + url+",错误信息："+req.error);
                endAction?.Invoke(true);
            }
            else
            {
                bool writeFailed = false;
                try
                {
                    FileInfo file = new FileInfo(downloadFileName);
                    // Missing parent directories are created first, because FileMode.Create
                    // creates the file but not its folders.
                    if (!Directory.Exists(file.DirectoryName))
                    {
                        Directory.CreateDirectory(file.DirectoryName);
                    }   
                    byte[] file_bytes = req.downloadHandler.data;
                    // FileMode.Create truncates an existing file, so a repeated download replaces
                    // it whole.
                    FileStream fileStream = new FileStream(downloadFileName, FileMode.Create);
                    fileStream.Write(file_bytes, 0, file_bytes.Length);
                    fileStream.Close();
                    fileStream.Dispose();
                    Debug.Log("downloadFileName: " + downloadFileName + "成功");
                }
                catch (Exception e)
                {
                    Debug.LogWarning(url + "文件下载成功，写入" + downloadFileName + "错误，信息" + e.Message);
                    // A write failure is reported with the same true flag as a network failure, so
                    // the callback cannot tell the two apart.
                    writeFailed = true;
                }
                endAction?.Invoke(writeFailed);
            }
            req.Dispose();
        }
        /// <summary>
        /// 读取整个文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string ReadFile(string filePath)
        {
            string content = string.Empty;
            // Encoding.Default depends on the runtime and platform, so the same file may decode
            // differently between devices; ReadFileUTF8 takes the encoding explicitly instead.
            StreamReader sr = new StreamReader(filePath, Encoding.Default);
            content = sr.ReadToEnd();
            sr.Close();
            return content;
        }

        /// <summary>
        /// 读取整个文件 UTF-8
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        public static string ReadFileUTF8(string filePath, Encoding encoding)
        {
            string content = string.Empty;
            // The encoding argument alone decides the decoding; the method itself does not force
            // UTF-8.
            StreamReader sr = new StreamReader(filePath, encoding);
            content = sr.ReadToEnd();
            sr.Close();
            return content;
        }

        /// <summary>
        /// 写文件，写文件不加密
        /// </summary>
        /// <param name="value"></param>
        /// <param name="filePath"></param>
        public static void WriteFile(string value, string filePath)
        {
            // FileMode.Create replaces any existing file, and StreamWriter built on a stream
            // writes UTF-8 without a byte order mark.
            FileStream fs = new FileStream(filePath, FileMode.Create);
            StreamWriter sw = new StreamWriter(fs);
            sw.Write(value);
            sw.Flush();
            sw.Close();
            fs.Close();
        }

        /// <summary>
        /// 加载URL上的文件
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static byte[] GetUrlFile(string url)
        {
            WebResponse reponse = null;
            byte[] returnValue = null;
            try
            {
                // This is a blocking call that waits on the calling thread until the response
                // arrives, so on the main thread it freezes the frame.
                reponse = WebRequest.Create(new Uri(url)).GetResponse();
                Stream stream = reponse.GetResponseStream();
                using (MemoryStream _stream = new MemoryStream())
                {
                    int i;
                    // The body is copied one byte at a time into memory until ReadByte returns -1
                    // at the end of the stream.
                    while ((i = stream.ReadByte()) != -1)
                    {
                        _stream.WriteByte((byte)i);
                    }
                    returnValue = _stream.ToArray();
                }
            }
            catch (Exception)
            {
                // Any failure, including a bad URL or an HTTP error status raised as WebException,
                // yields null instead of an exception.
                returnValue = null;
            }
            finally
            {
                // The response is closed on every path, including after an exception inside the
                // read loop.
                if( reponse != null)
                {
                    reponse.Close();
                }
            }
            return returnValue;
        }
    }
}
