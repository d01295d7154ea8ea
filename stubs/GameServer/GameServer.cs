// Stand-in for the game's server: a WebSocket server on 127.0.0.1 speaking Packet (Xiuxian.Zhangmen.Road).
// Each binary message is one Packet; GameState answers it. Startable in-process: Start(port) / Stop().
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;
using Xiuxian.Zhangmen.Road;

namespace XXGame.Server
{
    public class GameServer
    {
        public const int DefaultPort = 7801;

        private HttpListener _listener;
        private CancellationTokenSource _cts;
        private readonly List<Session> _sessions = new List<Session>();
        private readonly GameState _state = new GameState();

        public int Port { get; private set; }

        public static int PortFromEnvironment()
        {
            int port;
            return int.TryParse(Environment.GetEnvironmentVariable("XXGAME_SERVER_PORT"), out port) ? port : DefaultPort;
        }

        public void Start(int port)
        {
            _cts = new CancellationTokenSource();
            _listener = new HttpListener();
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _listener.Start();
            Port = port;
            Task.Run(AcceptLoop);
        }

        public void Stop()
        {
            if (_listener == null)
                return;
            _cts.Cancel();
            _listener.Close();
            _listener = null;
            lock (_sessions)
            {
                foreach (var s in _sessions)
                    s.Socket.Abort();
                _sessions.Clear();
            }
        }

        private async Task AcceptLoop()
        {
            var listener = _listener;
            while (!_cts.IsCancellationRequested)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                if (!ctx.Request.IsWebSocketRequest)
                {
                    ctx.Response.StatusCode = 400;
                    ctx.Response.Close();
                    continue;
                }
                _ = Task.Run(() => Serve(ctx));
            }
        }

        private async Task Serve(HttpListenerContext ctx)
        {
            WebSocket ws;
            try
            {
                ws = (await ctx.AcceptWebSocketAsync(null)).WebSocket;
            }
            catch (Exception)
            {
                return;
            }
            var session = new Session(ws);
            lock (_sessions)
                _sessions.Add(session);
            var buffer = new byte[64 * 1024];
            var message = new MemoryStream();
            try
            {
                while (ws.State == WebSocketState.Open && !_cts.IsCancellationRequested)
                {
                    var r = await ws.ReceiveAsync(new ArraySegment<byte>(buffer), _cts.Token);
                    if (r.MessageType == WebSocketMessageType.Close)
                    {
                        await ws.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
                        break;
                    }
                    message.Write(buffer, 0, r.Count);
                    if (!r.EndOfMessage)
                        continue;
                    Packet packet;
                    try
                    {
                        packet = Packet.Parser.ParseFrom(message.ToArray());
                    }
                    catch (InvalidProtocolBufferException)
                    {
                        packet = null;
                    }
                    message.SetLength(0);
                    if (packet == null)
                        continue;
                    List<Session> online;
                    lock (_sessions)
                        online = new List<Session>(_sessions);
                    foreach (var reply in _state.Handle(session, packet, online))
                        await reply.To.SendAsync(reply.Packet);
                }
            }
            catch (Exception)
            {
                // the client went away
            }
            finally
            {
                lock (_sessions)
                    _sessions.Remove(session);
                _state.Leave(session);
            }
        }
    }

    /// <summary>One connected client; User is set once it has logged in.</summary>
    internal class Session
    {
        private readonly SemaphoreSlim _sendLock = new SemaphoreSlim(1, 1);

        public readonly WebSocket Socket;
        public GameState.User User;

        public Session(WebSocket socket)
        {
            Socket = socket;
        }

        public async Task SendAsync(Packet packet)
        {
            var bytes = packet.ToByteArray();
            await _sendLock.WaitAsync();
            try
            {
                if (Socket.State == WebSocketState.Open)
                    await Socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Binary, true, CancellationToken.None);
            }
            catch (Exception)
            {
                // the client went away
            }
            finally
            {
                _sendLock.Release();
            }
        }
    }
}
