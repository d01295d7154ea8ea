// Stands for UnityEngine.Networking.UnityWebRequest (and its handlers) and UnityEngine.WWW / WWWForm.
// Requests really run: file:// URLs and plain paths are read from disk; http(s) goes through HttpClient, to this
// machine only (localhost / 127.x / ::1): any other host fails as an unreachable one, so no address written in the
// code is ever called.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public partial class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET", kHttpVerbHEAD = "HEAD", kHttpVerbPOST = "POST", kHttpVerbPUT = "PUT", kHttpVerbCREATE = "CREATE", kHttpVerbDELETE = "DELETE";
        public enum Result { InProgress = 0, Success = 1, ConnectionError = 2, ProtocolError = 3, DataProcessingError = 4 }

        static readonly HttpClient s_http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = true }) { Timeout = System.Threading.Timeout.InfiniteTimeSpan };
        readonly Dictionary<string, string> m_requestHeaders = new Dictionary<string, string>();
        Dictionary<string, string> m_responseHeaders;
        Task m_task;
        CancellationTokenSource m_cts;
        volatile bool m_done;
        volatile float m_progress;
        long m_downloaded;
        string m_error;
        Result m_result = Result.InProgress;

        public UnityWebRequest() { method = kHttpVerbGET; }
        public UnityWebRequest(string url) : this() { this.url = url; }
        public UnityWebRequest(Uri uri) : this(uri.ToString()) { }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url; this.method = method; this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler;
        }

        public string url { get; set; }
        public Uri uri { get { return new Uri(url); } set { url = value.ToString(); } }
        public string method { get; set; }
        /// <summary>Seconds; 0 is no timeout.</summary>
        public int timeout { get; set; }
        public int redirectLimit { get; set; } = 32;
        public bool chunkedTransfer { get; set; }
        public bool useHttpContinue { get; set; } = true;
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public bool disposeUploadHandlerOnDispose { get; set; } = true;
        public bool disposeCertificateHandlerOnDispose { get; set; } = true;
        public CertificateHandler certificateHandler { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public bool isDone { get { return m_done; } }
        public bool isModifiable { get { return m_task == null; } }
        public string error { get { return m_done ? m_error : null; } }
        public bool isNetworkError { get { return m_done && (m_result == Result.ConnectionError || m_result == Result.DataProcessingError); } }
        public bool isHttpError { get { return m_done && m_result == Result.ProtocolError; } }
        public Result result { get { return m_done ? m_result : Result.InProgress; } }
        public long responseCode { get; private set; }
        public float downloadProgress { get { return m_done ? 1f : m_progress; } }
        public float uploadProgress { get { return m_task == null ? 0f : 1f; } }
        public ulong downloadedBytes { get { return (ulong)Interlocked.Read(ref m_downloaded); } }
        public ulong uploadedBytes { get { return uploadHandler?.data != null ? (ulong)uploadHandler.data.Length : 0; } }

        public void SetRequestHeader(string name, string value) { m_requestHeaders[name] = value; }
        public string GetRequestHeader(string name) { return m_requestHeaders.TryGetValue(name, out var v) ? v : null; }
        public string GetResponseHeader(string name)
        {
            if (m_responseHeaders == null) return null;
            foreach (var kv in m_responseHeaders) if (string.Equals(kv.Key, name, StringComparison.OrdinalIgnoreCase)) return kv.Value;
            return null;
        }
        public Dictionary<string, string> GetResponseHeaders() { return m_responseHeaders; }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (m_task != null) throw new InvalidOperationException("UnityWebRequest has already been sent; its field cannot be altered");
            if (downloadHandler == null && method != kHttpVerbHEAD) downloadHandler = new DownloadHandlerBuffer();
            m_cts = new CancellationTokenSource();
            if (timeout > 0) m_cts.CancelAfter(TimeSpan.FromSeconds(timeout));
            var op = new UnityWebRequestAsyncOperation(this);
            m_task = Task.Run(() => RunAsync(m_cts.Token));
            return op;
        }
        [Obsolete] public AsyncOperation Send() { return SendWebRequest(); }

        public void Abort()
        {
            if (m_done) return;
            try { m_cts?.Cancel(); } catch (ObjectDisposedException) { }
            Finish(Result.ConnectionError, "Request aborted", 0);
        }

        /// <summary>Waits for the request to end (WWW reads block this way).</summary>
        internal void Wait() { try { m_task?.Wait(); } catch (AggregateException) { } }

        void Finish(Result r, string err, long code)
        {
            lock (m_requestHeaders)
            {
                if (m_done) return;
                m_result = r; m_error = err; responseCode = code;
                m_done = true;
            }
        }

        static bool IsLoopback(Uri u)
        {
            if (u.IsLoopback) return true;
            return IPAddress.TryParse(u.Host.Trim('[', ']'), out var ip) && IPAddress.IsLoopback(ip);
        }

        async Task RunAsync(CancellationToken ct)
        {
            try
            {
                Uri u;
                if (!Uri.TryCreate(url, UriKind.Absolute, out u)) { Finish(Result.ConnectionError, "Cannot connect to destination host", 0); return; }
                if (u.IsFile)
                {
                    var path = u.LocalPath;
                    if (!File.Exists(path)) { Finish(Result.ConnectionError, "Cannot connect to destination host", 0); return; }
                    var bytes = File.ReadAllBytes(path);
                    Interlocked.Exchange(ref m_downloaded, bytes.Length);
                    downloadHandler?.ReceiveAll(bytes, null);
                    m_responseHeaders = new Dictionary<string, string>();
                    Finish(Result.Success, null, 0);
                    return;
                }
                if (u.Scheme != "http" && u.Scheme != "https") { Finish(Result.ConnectionError, "Unsupported Protocol", 0); return; }
                if (!IsLoopback(u)) { Finish(Result.ConnectionError, "Cannot resolve destination host", 0); return; }

                using (var msg = new HttpRequestMessage(new HttpMethod(method ?? kHttpVerbGET), u))
                {
                    if (uploadHandler != null && uploadHandler.data != null)
                    {
                        msg.Content = new ByteArrayContent(uploadHandler.data);
                        if (!string.IsNullOrEmpty(uploadHandler.contentType))
                            msg.Content.Headers.TryAddWithoutValidation("Content-Type", uploadHandler.contentType);
                    }
                    foreach (var kv in m_requestHeaders)
                        if (!msg.Headers.TryAddWithoutValidation(kv.Key, kv.Value))
                        {
                            if (msg.Content == null) msg.Content = new ByteArrayContent(new byte[0]);
                            msg.Content.Headers.Remove(kv.Key);
                            msg.Content.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
                        }
                    using (var resp = await s_http.SendAsync(msg, HttpCompletionOption.ResponseHeadersRead, ct).ConfigureAwait(false))
                    {
                        var headers = new Dictionary<string, string>();
                        foreach (var h in resp.Headers) headers[h.Key] = string.Join(", ", h.Value);
                        foreach (var h in resp.Content.Headers) headers[h.Key] = string.Join(", ", h.Value);
                        m_responseHeaders = headers;
                        long total = resp.Content.Headers.ContentLength ?? -1;
                        var ms = new MemoryStream();
                        using (var s = await resp.Content.ReadAsStreamAsync(ct).ConfigureAwait(false))
                        {
                            var buf = new byte[81920];
                            int n;
                            while ((n = await s.ReadAsync(buf, 0, buf.Length, ct).ConfigureAwait(false)) > 0)
                            {
                                ms.Write(buf, 0, n);
                                Interlocked.Add(ref m_downloaded, n);
                                if (total > 0) m_progress = Math.Min(1f, (float)ms.Length / total);
                            }
                        }
                        int code = (int)resp.StatusCode;
                        downloadHandler?.ReceiveAll(ms.ToArray(), headers.TryGetValue("Content-Type", out var ctype) ? ctype : null);
                        if (code >= 400) Finish(Result.ProtocolError, "HTTP/1.1 " + code + " " + resp.ReasonPhrase, code);
                        else Finish(Result.Success, null, code);
                    }
                }
            }
            catch (OperationCanceledException) { Finish(Result.ConnectionError, m_cts.IsCancellationRequested && !m_done ? "Request timeout" : "Request aborted", 0); }
            catch (HttpRequestException) { Finish(Result.ConnectionError, "Cannot connect to destination host", 0); }
            catch (Exception e) { Finish(Result.DataProcessingError, e.Message, 0); }
        }

        public void Dispose()
        {
            if (disposeDownloadHandlerOnDispose) downloadHandler?.Dispose();
            if (disposeUploadHandlerOnDispose) uploadHandler?.Dispose();
            if (!m_done) Abort();
            m_cts?.Dispose();
        }

        // ---- makers ----
        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null); }
        public static UnityWebRequest Get(Uri uri) { return Get(uri.ToString()); }
        public static UnityWebRequest Delete(string uri) { return new UnityWebRequest(uri, kHttpVerbDELETE); }
        public static UnityWebRequest Head(string uri) { return new UnityWebRequest(uri, kHttpVerbHEAD); }
        public static UnityWebRequest Put(string uri, byte[] bodyData) { return new UnityWebRequest(uri, kHttpVerbPUT, new DownloadHandlerBuffer(), new UploadHandlerRaw(bodyData)); }
        public static UnityWebRequest Put(string uri, string bodyData) { return Put(uri, Encoding.UTF8.GetBytes(bodyData)); }
        public static UnityWebRequest Post(string uri, string postData)
        {
            var up = new UploadHandlerRaw(string.IsNullOrEmpty(postData) ? null : Encoding.UTF8.GetBytes(postData));
            up.contentType = "application/x-www-form-urlencoded";
            return new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), up);
        }
        public static UnityWebRequest Post(string uri, string postData, string contentType)
        {
            var up = new UploadHandlerRaw(Encoding.UTF8.GetBytes(postData ?? "")) { contentType = contentType };
            return new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), up);
        }
        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            var req = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(formData?.data));
            if (formData != null) foreach (var kv in formData.headers) { if (kv.Key == "Content-Type") req.uploadHandler.contentType = kv.Value; else req.SetRequestHeader(kv.Key, kv.Value); }
            return req;
        }
        public static UnityWebRequest Post(string uri, Dictionary<string, string> formFields)
        {
            var f = new WWWForm();
            foreach (var kv in formFields) f.AddField(kv.Key, kv.Value);
            return Post(uri, f);
        }
        public static string EscapeURL(string s) { return WWW.EscapeURL(s); }
        public static string EscapeURL(string s, Encoding e) { return WWW.EscapeURL(s, e); }
        public static string UnEscapeURL(string s) { return WWW.UnEscapeURL(s); }
        public static string UnEscapeURL(string s, Encoding e) { return WWW.UnEscapeURL(s, e); }
    }

    public partial class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest req) { webRequest = req; }
        public UnityWebRequest webRequest { get; private set; }
        public override bool isDone { get { return webRequest.isDone; } }
        public override float progress { get { return webRequest.isDone ? 1f : webRequest.downloadProgress; } }
    }

    public partial class CertificateHandler : IDisposable
    {
        protected virtual bool ValidateCertificate(byte[] certificateData) { return true; }
        public void Dispose() { }
    }

    public partial class DownloadHandler : IDisposable
    {
        protected byte[] m_data;
        protected string m_contentType;
        public bool isDone { get; private set; }
        public byte[] data { get { return GetData(); } }
        public string text { get { return GetText(); } }
        public string error { get { return null; } }
        protected virtual byte[] GetData() { return m_data; }
        protected virtual string GetText()
        {
            var d = GetData();
            if (d == null) return null;
            int skip = d.Length >= 3 && d[0] == 0xEF && d[1] == 0xBB && d[2] == 0xBF ? 3 : 0;
            return Encoding.UTF8.GetString(d, skip, d.Length - skip);
        }
        internal void ReceiveAll(byte[] bytes, string contentType)
        {
            m_contentType = contentType;
            ReceiveData(bytes, bytes.Length);
            CompleteContent();
            isDone = true;
        }
        protected virtual bool ReceiveData(byte[] data, int dataLength) { m_data = data; return true; }
        protected virtual void CompleteContent() { }
        public virtual void Dispose() { }
    }
    public sealed partial class DownloadHandlerBuffer : DownloadHandler
    {
        public static string GetContent(UnityWebRequest www) { return www.downloadHandler?.text; }
    }
    public sealed partial class DownloadHandlerFile : DownloadHandler
    {
        readonly string m_path;
        public DownloadHandlerFile(string path) { m_path = path; }
        public bool removeFileOnAbort { get; set; }
        protected override bool ReceiveData(byte[] data, int dataLength)
        {
            var dir = Path.GetDirectoryName(m_path);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllBytes(m_path, data);
            return true;
        }
        protected override byte[] GetData() { return null; }
    }
    public sealed partial class DownloadHandlerTexture : DownloadHandler
    {
        Texture2D m_texture;
        public DownloadHandlerTexture() { }
        public DownloadHandlerTexture(bool readable) { }
        public Texture2D texture { get { if (m_texture == null && m_data != null) { m_texture = new Texture2D(2, 2); m_texture.LoadImage(m_data); } return m_texture; } }
        public static Texture2D GetContent(UnityWebRequest www) { return (www.downloadHandler as DownloadHandlerTexture)?.texture; }
    }
    public sealed partial class DownloadHandlerAudioClip : DownloadHandler
    {
        public DownloadHandlerAudioClip(string url, AudioType audioType) { }
        public AudioClip audioClip { get { return AudioClip.CreatePlaceholder(); } }
        public static AudioClip GetContent(UnityWebRequest www) { return (www.downloadHandler as DownloadHandlerAudioClip)?.audioClip; }
    }
    public static partial class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri) { return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerTexture(), null); }
        public static UnityWebRequest GetTexture(string uri, bool nonReadable) { return GetTexture(uri); }
    }
    public static partial class UnityWebRequestMultimedia
    {
        public static UnityWebRequest GetAudioClip(string uri, AudioType audioType) { return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerAudioClip(uri, audioType), null); }
    }

    public partial class UploadHandler : IDisposable
    {
        protected byte[] m_data;
        public byte[] data { get { return m_data; } }
        public string contentType { get; set; }
        public float progress { get { return 1f; } }
        public virtual void Dispose() { }
    }
    public sealed partial class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { m_data = data; }
    }

}

namespace UnityEngine
{
    using UnityEngine.Networking;

    /// <summary>The older request API; reading text/bytes/error before it is done waits for it.</summary>
    public partial class WWW : CustomYieldInstruction, IDisposable
    {
        readonly UnityWebRequest m_req;
        public WWW(string url) { m_req = UnityWebRequest.Get(url); m_req.SendWebRequest(); }
        public WWW(string url, WWWForm form) { m_req = UnityWebRequest.Post(url, form); m_req.SendWebRequest(); }
        public WWW(string url, byte[] postData) : this(url, postData, new Dictionary<string, string>()) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            m_req = new UnityWebRequest(url, postData == null ? UnityWebRequest.kHttpVerbGET : UnityWebRequest.kHttpVerbPOST, new DownloadHandlerBuffer(), postData == null ? null : new UploadHandlerRaw(postData));
            if (headers != null) foreach (var kv in headers) m_req.SetRequestHeader(kv.Key, kv.Value);
            m_req.SendWebRequest();
        }
        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
        public string url { get { return m_req.url; } }
        public bool isDone { get { return m_req.isDone; } }
        public override bool keepWaiting { get { return !m_req.isDone; } }
        public float progress { get { return m_req.downloadProgress; } }
        public float uploadProgress { get { return m_req.uploadProgress; } }
        public int bytesDownloaded { get { return (int)m_req.downloadedBytes; } }
        public string error { get { m_req.Wait(); return m_req.error; } }
        public byte[] bytes { get { m_req.Wait(); return m_req.downloadHandler?.data ?? new byte[0]; } }
        public string text { get { m_req.Wait(); return m_req.downloadHandler?.text ?? ""; } }
        public Dictionary<string, string> responseHeaders { get { m_req.Wait(); return m_req.GetResponseHeaders() ?? new Dictionary<string, string>(); } }
        public Texture2D texture { get { var t = new Texture2D(2, 2); t.LoadImage(bytes); return t; } }
        public Texture2D textureNonReadable { get { return texture; } }
        public void LoadImageIntoTexture(Texture2D tex) { tex.LoadImage(bytes); }
        public AudioClip GetAudioClip() { return AudioClip.CreatePlaceholder(); }
        public AudioClip GetAudioClip(bool threeD) { return GetAudioClip(); }
        public AudioClip GetAudioClip(bool threeD, bool stream) { return GetAudioClip(); }
        public void Dispose() { m_req.Dispose(); }
        public static string EscapeURL(string s) { return EscapeURL(s, Encoding.UTF8); }
        public static string EscapeURL(string s, Encoding e) { return s == null ? null : WebUtility.UrlEncode(s); }
        public static string UnEscapeURL(string s) { return UnEscapeURL(s, Encoding.UTF8); }
        public static string UnEscapeURL(string s, Encoding e) { return s == null ? null : WebUtility.UrlDecode(s); }
    }

    public partial class WWWForm
    {
        readonly List<KeyValuePair<string, byte[]>> m_fields = new List<KeyValuePair<string, byte[]>>();
        readonly List<(string name, byte[] data, string file, string mime)> m_files = new List<(string, byte[], string, string)>();
        readonly string m_boundary = "----UnityForm" + Guid.NewGuid().ToString("N");
        public void AddField(string fieldName, string value) { AddField(fieldName, value, Encoding.UTF8); }
        public void AddField(string fieldName, string value, Encoding e) { m_fields.Add(new KeyValuePair<string, byte[]>(fieldName, e.GetBytes(value ?? ""))); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        public void AddBinaryData(string fieldName, byte[] contents) { AddBinaryData(fieldName, contents, "file.dat", "application/octet-stream"); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents, fileName, "application/octet-stream"); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType) { m_files.Add((fieldName, contents, fileName, mimeType)); }
        public Dictionary<string, string> headers
        {
            get
            {
                return new Dictionary<string, string> { { "Content-Type", m_files.Count > 0 ? "multipart/form-data; boundary=\"" + m_boundary + "\"" : "application/x-www-form-urlencoded" } };
            }
        }
        public byte[] data
        {
            get
            {
                if (m_files.Count == 0)
                    return Encoding.ASCII.GetBytes(string.Join("&", m_fields.Select(f => WebUtility.UrlEncode(f.Key) + "=" + WebUtility.UrlEncode(Encoding.UTF8.GetString(f.Value)))));
                var ms = new MemoryStream();
                void W(string s) { var b = Encoding.UTF8.GetBytes(s); ms.Write(b, 0, b.Length); }
                foreach (var f in m_fields) { W("--" + m_boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Key + "\"\r\n\r\n"); ms.Write(f.Value, 0, f.Value.Length); W("\r\n"); }
                foreach (var f in m_files) { W("--" + m_boundary + "\r\nContent-Disposition: form-data; name=\"" + f.name + "\"; filename=\"" + f.file + "\"\r\nContent-Type: " + f.mime + "\r\n\r\n"); ms.Write(f.data, 0, f.data.Length); W("\r\n"); }
                W("--" + m_boundary + "--\r\n");
                return ms.ToArray();
            }
        }
    }
}
