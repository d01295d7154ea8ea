/*
 * Fills xmlDataDic at startup from every text asset under Resources/config, storing each asset's
 * text gzip-compressed and then base64-encoded under the asset's name. init does the loading and
 * GZipCompressString does the encoding, so the map holds plain strings that other code decodes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using UnityEngine;

namespace HotFix_XXGame.models
{
    /// <summary>
    /// 配置表数据: 表名 -> 表内容 (gzip + base64, 与 JMMain 生成的 xmlDataDic 同一形式, ConfigService 由此解出)
    /// 启动时由随包的 Resources/config 配置表填充
    /// </summary>
    public partial class XMLDataModel
    {
        public const string CONFIG_PATH = "config";

        public Dictionary<string, string> xmlDataDic = new Dictionary<string, string>();

        public override void init()
        {
            foreach (TextAsset textAsset in Resources.LoadAll<TextAsset>(CONFIG_PATH))
            {
                // The indexer overwrites, so two assets with the same name leave only the one
                // loaded last.
                xmlDataDic[textAsset.name] = GZipCompressString(textAsset.text);
            }
        }

        public static string GZipCompressString(string rawString)
        {
            if (string.IsNullOrEmpty(rawString))
            {
                // Null or empty text skips compression and is stored as an empty string, not as an
                // encoded empty gzip stream.
                return "";
            }
            byte[] rawData = Encoding.UTF8.GetBytes(rawString);
            MemoryStream ms = new MemoryStream();
            // leaveOpen is true so ms is still readable after the gzip stream is disposed; the
            // using block must close before ToArray because disposing the gzip stream writes its
            // final block and footer.
            using (GZipStream zipStream = new GZipStream(ms, CompressionMode.Compress, true))
            {
                zipStream.Write(rawData, 0, rawData.Length);
            }
            return Convert.ToBase64String(ms.ToArray());
        }
    }
}
