/*
 * Starts a background accept loop on the loopback listener and wraps each accepted TcpClient in a
 * WebSocketClient that runs on its own task. Every connection is kept in a shared list guarded by
 * _clientLock and removes itself from that list when it closes. Incoming JSON is reduced to an id
 * and a boolean and passed to the chained handlers, while Broadcast writes to a copy of the list.
 * Stop cancels the token that all connection tasks share.
 */
using Newtonsoft.Json.Linq;
using Resources;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace Licensing
{
    /// <summary>
    /// Loopback TCP listener on port 9000 that accepts WebSocket clients,
    /// passes their activation commands on to the registered handlers and
    /// broadcasts text messages to every connected client.
    /// </summary>
    internal sealed class TcpBroadcastServer
    {
        private readonly List<WebSocketClient> _clients = new List<WebSocketClient>();
        private readonly object _clientLock = new object();
        private TcpListener _listener;
        private CancellationTokenSource _cts;
        private Action<string, bool> _onActivate;
        /// <summary>
        /// All handlers share one multicast delegate, so each accepted message invokes every
        /// registered handler in the order they were added.
        /// </summary>
        public void AddChangeHandler(Action<string, bool> handler) => _onActivate += handler;
        public void RemoveChangeHandler(Action<string, bool> handler) => _onActivate -= handler;

        /// <summary>Number of currently connected clients.</summary>
        public int ClientCount
        {
            get { lock (_clientLock) { return _clients.Count; } }
        }

        public void Start()
        {
            _cts = new CancellationTokenSource();
            _listener = new TcpListener(IPAddress.Loopback, 9000);
            _listener.Start();
            Task.Run(() => AcceptLoopAsync(_cts.Token));
        }

        public void Stop()
        {
            _cts?.Cancel();
            // Stopping the listener makes the pending AcceptTcpClientAsync throw, and the accept
            // loop ends through its catch and break.
            try { _listener?.Stop(); } catch { }
            lock (_clientLock)
            {
                foreach (var c in _clients) c.CloseSocket();
                _clients.Clear();
            }
        }

        private async Task AcceptLoopAsync(CancellationToken ct)
        {
            while (!ct.IsCancellationRequested)
            {
                TcpClient tcp;
                try { tcp = await _listener.AcceptTcpClientAsync().ConfigureAwait(false); }
                catch { break; }
                var conn = new WebSocketClient(tcp);
                conn.MessageReceived += OnMessage;
                // Removal takes the same lock as Add and ClientCount, so the count drops as soon
                // as a connection closes.
                conn.Closed += () => { lock (_clientLock) _clients.Remove(conn); };
                lock (_clientLock) { _clients.Add(conn); }
                // Each connection receives the server token, so cancelling it in Stop reaches
                // every running RunAsync.
                _ = Task.Run(() => conn.RunAsync(ct));
            }
        }

        private void OnMessage(string json)
        {
            try
            {
                var msg = JObject.Parse(json);
                var id = msg[StringCache.GetString1643()]?.ToString();
                // A missing flag counts as false; a value that cannot convert to bool throws, and
                // the catch drops the whole message.
                var on = msg[StringCache.GetString1644()]?.Value<bool>() ?? false;
                // Messages with a missing or empty id never reach the handlers.
                if (!string.IsNullOrEmpty(id)) _onActivate?.Invoke(id, on);
            }
            catch { }
        }

        public void Broadcast(string json)
        {
            List<WebSocketClient> snapshot;
            // Copying under the lock lets sends run outside it, so connections closing during a
            // broadcast do not change the list being iterated.
            lock (_clientLock) { snapshot = new List<WebSocketClient>(_clients); }
            foreach (var c in snapshot) c.SendText(json);
        }
    }
}
