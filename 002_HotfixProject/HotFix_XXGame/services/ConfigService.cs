/*
 * Loads the config texts registered with add and hands each decoded string to its callback, then
 * has ConfigModel build its data and calls the completion handler. On phones the text comes from
 * XMLDataModel's dictionary, keyed by the file name without its extension, and is stored as Base64
 * of GZip-compressed UTF-8. Elsewhere the path is read as a local file. Every add call must come
 * before loadStart, because loadRun walks the list once and synchronously.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using HotFix_XXGame.models;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;
using System.IO.Compression;

namespace HotFix_XXGame.services
{
    public class ConfigService : MVCSService
    {
        public static string NAME = "ConfigService";

        #region 变量
        /// <summary>
        /// Entries stay in the list after loading, so a second loadStart runs every registered
        /// callback again.
        /// </summary>
        private List<LoadConfigVO> configVOList = new List<LoadConfigVO>();

        public GameModel gameModel;
        public XMLDataModel xmlDataModel;
        public XMLDataModel1 xmlDataModel1;

        private Action loadCompleteHandler;
        private int index = 0;

        ConfigModel _configModel;
        #endregion

        #region 方法
        protected override void init()
        {
            gameModel = (GameModel)this.getModel(GameModel.NAME);
            _configModel = (ConfigModel)this.getModel(ConfigModel.NAME);
            xmlDataModel = (XMLDataModel)this.getModel(XMLDataModel.NAME);
            xmlDataModel1 = (XMLDataModel1)this.getModel(XMLDataModel1.NAME);
        }



        /// <summary>
        /// 添加要加载的配置表
        /// </summary>
        /// <param name="url"></param>
        /// <param name="backFun"></param>
        public void add(String url, Action<String> backFun)
        {
            configVOList.Add(new LoadConfigVO(url, backFun));
        }

        float firstLoadTime;

        public void loadStart(Action loadCompleteHandler)
        {
            firstLoadTime = Time.realtimeSinceStartup;
            this.loadCompleteHandler = loadCompleteHandler;
            loadRun();
        }

        /// <summary>
        /// 顺序加载配置表
        /// </summary>
        /// <param name="obj"></param>
        private void loadRun(object obj = null)
        {
            float t0 = Time.realtimeSinceStartup;

            // Each loader is an iterator drained by a bare MoveNext loop, so its yield return null
            // does not wait a frame. Every file is loaded and its callback run before this method
            // returns, in the order add was called.
            foreach (var vo in configVOList) {
                var loader = loadWithStreamReader(vo);
                while (loader.MoveNext()) { }
            }
            // Runs only after every callback has filled its data. An exception thrown by any
            // loader leaves this method early, so neither OnInitData nor the completion handler
            // runs.
            _configModel.OnInitData();
            float t1 = Time.realtimeSinceStartup;
            DebugTest.Error("加载 config文件 需要的时间为---------::" + (t1 - t0));
            loadCompleteHandler();
        }

        private void loadWithWWW(LoadConfigVO loadConfigVO)
        {
            WWW www = new WWW(loadConfigVO.url);
            if (!String.IsNullOrEmpty(www.error))
            {
                DebugTest.Print(www.error + " url: " + loadConfigVO.url);
            }
            byte[] result = www.bytes;
            www.Dispose();
            String text = "";
            //去掉bom头
            byte[] utf_bom = new byte[] { 0xef, 0xbb, 0xbf };
            // Skips the three UTF-8 byte-order-mark bytes when they are present, so the text does
            // not start with U+FEFF.
            if (result[0] == utf_bom[0] && result[1] == utf_bom[1] && result[2] == utf_bom[2])
            {
                text = Encoding.UTF8.GetString(result, 3, result.Length - 3);
            }
            else
            {
                text = Encoding.UTF8.GetString(result);
            }
            configVOList[index].backFun(text);
            index++;
            loadRun();
        }

        private System.Collections.IEnumerator loadWithStreamReader(LoadConfigVO loadConfigVO)
        {
            yield return null;
            String text = "";
            if (GameModel.isPhone)
            {
                //先获取存储名称
                String[] strArr = loadConfigVO.url.Split('/');
                // The key is the last path segment cut at its first dot; for example,
                // "cfg/role.item.xml" gives "role".
                String key = strArr[strArr.Length - 1].Split('.')[0];
				try
				{
					// The dictionary holds Base64 text of GZip data, which GZipDecompressString
					// turns back into the config text.
					text = GetStringByString(xmlDataModel.xmlDataDic[key]);
				}
				catch (System.Exception ex)
				{
					DebugTest.Error("配置文件错误，" + key);
					// The key is logged first. Then a new exception carrying the original message
					// and inner exception is thrown out through MoveNext into loadRun.
					throw new System.Exception(ex.Message, ex.InnerException);
				}
               
            }
            else
            {
                // When not on a phone, url is opened as a file path and decoded with
                // Encoding.Default rather than UTF-8.
                StreamReader sr = new StreamReader(loadConfigVO.url, Encoding.Default);
                text = sr.ReadToEnd();
                sr.Close();
            }
            loadConfigVO.backFun(text);
        }


        public static String GetStringByString(String Value)
        {
            return GZipDecompressString(Value);
        }

        /// 解压缩一个string


        public static String GZipDecompressString(String zippedString)

        {
            // Null or empty input returns an empty string and never reaches the Base64 decoder.
            if (String.IsNullOrEmpty(zippedString) || zippedString.Length == 0)
            {
                return "";
            }

            // The Base64 text becomes the compressed bytes, and their decompressed form is read as
            // UTF-8.
            byte[] bytesRead = Convert.FromBase64String(zippedString.ToString());

            return Encoding.UTF8.GetString(Decompress(bytesRead));

        }

        public static byte[] Decompress(byte[] zippedData)

        {

            // Output goes into a separate growing MemoryStream because the decompressed length is
            // not known in advance.
            GZipStream secondGzipStream = new GZipStream(new MemoryStream(zippedData), CompressionMode.Decompress);


            //读取文件

            MemoryStream decompressedStream = new MemoryStream();

            byte[] tmpBuffer = new byte[1024];

            while (true)
            {
                // Reads up to 1024 bytes per pass until Read returns 0. For 2500 output bytes the
                // passes return 1024, 1024, 452, then 0.
                int read = secondGzipStream.Read(tmpBuffer, 0, tmpBuffer.Length);

                if (read <= 0)
                    break;
                decompressedStream.Write(tmpBuffer, 0, read);

            }

            secondGzipStream.Close();


            // 把解压后的MemoryStream装为byte
            return decompressedStream.ToArray();

        }

        private System.Collections.IEnumerator loadWithFileStream(LoadConfigVO loadConfigVO)
        {
            yield return null;
            FileStream fs = new FileStream(loadConfigVO.url, FileMode.Open);
            byte[] result = new byte[fs.Length];
            fs.Read(result, 0, result.Length);
            fs.Close();

            String text = "";
            //去掉bom头
            byte[] utf_bom = new byte[] { 0xef, 0xbb, 0xbf };
            if (result[0] == utf_bom[0] && result[1] == utf_bom[1] && result[2] == utf_bom[2])
            {
                text = Encoding.UTF8.GetString(result, 3, result.Length - 3);
            }
            else
            {
                text = Encoding.UTF8.GetString(result);
            }
            configVOList[index].backFun(text);
            index++;
            loadRun();
        }

        /// <summary>
        /// Pairs a config path with the callback that receives its decoded text.
        /// </summary>
        private class LoadConfigVO
        {
            public String url;
            public Action<String> backFun;

            public LoadConfigVO(String _url, Action<String> _backFun)
            {
                url = _url;
                backFun = _backFun;
            }
        }
        #endregion
    }
}
