// Stands for UnityEngine.Networking.UnityWebRequest (and its download handler) and UnityEngine.WWW.
// Requests really run: file:// URLs and plain paths are read from disk; http(s) goes through HttpClient, to this
// machine only (localhost / 127.x / ::1): any other host fails as an unreachable one, so no address written in the
// code is ever called.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public partial class UnityWebRequest : IDisposable
    {
        static readonly HttpClient s_http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = true }) { Timeout = System.Threading.Timeout.InfiniteTimeSpan };
        readonly object m_lock = new object();
        Task m_task;
        CancellationTokenSource m_cts;
        volatile bool m_done;
        volatile float m_progress;
        long m_downloaded;
        string m_error;

        public string url { get; set; }
        /// <summary>Seconds; 0 is no timeout.</summary>
        public int timeout { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public bool isDone { get { return m_done; } }
        /// <summary>
        /// No responseCode property exists here: the HTTP status shows only inside this text, which
        /// stays null for codes below 400.
        /// </summary>
        public string error { get { return m_done ? m_error : null; } }
        public float downloadProgress { get { return m_done ? 1f : m_progress; } }
        public ulong downloadedBytes { get { return (ulong)Interlocked.Read(ref m_downloaded); } }

        /// <summary>
        /// Unlike Unity, the transfer runs on a thread-pool task, so downloadHandler.data and
        /// downloadedBytes change off the main thread while a frame is running.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (m_task != null) throw new InvalidOperationException("UnityWebRequest has already been sent; its field cannot be altered");
            m_cts = new CancellationTokenSource();
            if (timeout > 0) m_cts.CancelAfter(TimeSpan.FromSeconds(timeout));
            var op = new UnityWebRequestAsyncOperation(this);
            m_task = Task.Run(() => RunAsync(m_cts.Token));
            return op;
        }

        public void Abort()
        {
            if (m_done) return;
            try { m_cts?.Cancel(); } catch (ObjectDisposedException) { }
            Finish("Request aborted");
        }

        /// <summary>Waits for the request to end (WWW reads block this way).</summary>
        internal void Wait() { try { m_task?.Wait(); } catch (AggregateException) { } }

        void Finish(string err)
        {
            lock (m_lock)
            {
                if (m_done) return;
                m_error = err;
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
                if (!Uri.TryCreate(url, UriKind.Absolute, out u)) { Finish("Cannot connect to destination host"); return; }
                if (u.IsFile)
                {
                    var path = u.LocalPath;
                    if (!File.Exists(path)) { Finish("Cannot connect to destination host"); return; }
                    var bytes = File.ReadAllBytes(path);
                    Interlocked.Exchange(ref m_downloaded, bytes.Length);
                    if (downloadHandler != null) downloadHandler.data = bytes;
                    Finish(null);
                    return;
                }
                if (u.Scheme != "http" && u.Scheme != "https") { Finish("Unsupported Protocol"); return; }
                if (!IsLoopback(u)) { Finish("Cannot resolve destination host"); return; }

                using (var msg = new HttpRequestMessage(HttpMethod.Get, u))
                {
                    using (var resp = await s_http.SendAsync(msg, HttpCompletionOption.ResponseHeadersRead, ct).ConfigureAwait(false))
                    {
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
                        if (downloadHandler != null) downloadHandler.data = ms.ToArray();
                        Finish(code >= 400 ? "HTTP/1.1 " + code + " " + resp.ReasonPhrase : null);
                    }
                }
            }
            catch (OperationCanceledException) { Finish(m_cts.IsCancellationRequested && !m_done ? "Request timeout" : "Request aborted"); }
            catch (HttpRequestException) { Finish("Cannot connect to destination host"); }
            catch (Exception e) { Finish(e.Message); }
        }

        public void Dispose()
        {
            if (!m_done) Abort();
            m_cts?.Dispose();
        }

        // ---- makers ----
        public static UnityWebRequest Get(string uri) { return new UnityWebRequest { url = uri, downloadHandler = new DownloadHandler() }; }
    }

    public partial class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest req) { webRequest = req; }
        public UnityWebRequest webRequest { get; private set; }
        public override bool isDone { get { return webRequest.isDone; } }
    }

    public partial class DownloadHandler
    {
        /// <summary>
        /// Only the bytes: Unity's DownloadHandler also offers text; here data stays null until a
        /// response body or file has been read.
        /// </summary>
        public byte[] data { get; internal set; }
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
        public override bool keepWaiting { get { return !m_req.isDone; } }
        public string error { get { m_req.Wait(); return m_req.error; } }
        /// <summary>
        /// Unity's WWW also has text and more; here only error and bytes exist, and bytes falls
        /// back to an empty array rather than null.
        /// </summary>
        public byte[] bytes { get { m_req.Wait(); return m_req.downloadHandler?.data ?? new byte[0]; } }
        public void Dispose() { m_req.Dispose(); }
    }
}
