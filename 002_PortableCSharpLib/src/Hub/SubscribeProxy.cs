/*
 * Wraps a SignalR HubConnection and its hub proxy. ConnectAsync builds the connection once,
 * registers a handler for the server's OnNewBasicProductInfoStr pushes, resets the subscription
 * state and starts the connection. Subscribe and UnSubscribe send the server only those symbols
 * whose subscribed state would change, and record the result in a local set. Pushes are decoded,
 * stored as the latest value per symbol and raised through ReceiveBasicProductInfo. Public methods
 * take a one-slot semaphore in turn, while the latest-data map also has its own lock, since the
 * push handler reaches it without the semaphore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.AspNet.SignalR.Client.Http;
using Microsoft.AspNet.SignalR.Client.Transports;
using PortableTechnicalAnalysis;

namespace PortableCSharpLib.Hub
{
    public class SubscribeProxy : ISubscribeProxy
    {
        /// <summary>
        /// Awaited rather than locked so it can be held across awaits; it keeps connect, subscribe,
        /// unsubscribe, disconnect and CheckIsConnected from interleaving.
        /// </summary>
        private readonly SemaphoreSlim _syncSem = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Guards _lastestData, which the push handler reads and writes without holding the
        /// semaphore.
        /// </summary>
        private readonly object _dataLock = new object();

        #region Properties

        private HubConnection Connection { get; set; }

        private IHubProxy HubProxy { get; set; }

        public string HubName { get; private set; }

        public string HubUrl { get; private set; }

        /// <summary>
        /// Replaced with an empty set on each ConnectAsync and nulled by Disconnect; read and
        /// changed only while the semaphore is held.
        /// </summary>
        private HashSet<string> _subsribedSymbols;
        private Dictionary<string, BasicProductInfo> _lastestData; //cache the lastest symbol data

        private IHttpClient _httpClient;

        /// <summary>
        /// Unlocked check, used inside methods that already hold the semaphore and by
        /// ConnectAsync's fast path.
        /// </summary>
        private bool IsConnected_Sub
        {
            get { return Connection != null && Connection.State == ConnectionState.Connected; }
        }

        public async Task<bool> CheckIsConnected()
        {
            await _syncSem.WaitAsync();
            try
            {
                return IsConnected_Sub;
            }
            finally
            {
                _syncSem.Release();
            }
        }

        #endregion

        #region Event

        public event EventHandlers.ReceiveBasicProductInfoEventHandler ReceiveBasicProductInfo;
        public event Action<object, StateChange> ConnectionStateChanged;

        #endregion

        #region M

        public SubscribeProxy(string hubName, string hubUrl, IHttpClient client = null)
        {
            HubName = hubName;
            HubUrl = hubUrl;

            // The same client is passed to every Connection.Start.
            _httpClient = client ?? new DefaultHttpClient();
        }

        public async Task ConnectAsync()
        {
            // Checked before taking the semaphore; an already connected proxy returns here and
            // keeps its subscription set.
            if (IsConnected_Sub) return;

            await _syncSem.WaitAsync();
            try
            {
                // The connection, its handlers and the hub proxy are built only once: Disconnect
                // keeps Connection, so a later connect reuses them instead of registering the push
                // handler a second time.
                if (Connection == null)
                {
                    Connection = new HubConnection(HubUrl);
                    Connection.StateChanged += o => { OnStateChanged(this, o); };

                    HubProxy = Connection.CreateHubProxy(HubName);
                    // A push of "*" means no change: the stored entry's Time is raised by one and
                    // the same object is raised again, so a stored Time of 100 becomes 101.
                    HubProxy.On<string, string>("OnNewBasicProductInfoStr", (symbol, data) =>
                    {
                        BasicProductInfo t = null;
                        lock (_dataLock)
                        {
                            if (_lastestData == null) return;
                            if (data != null && data == "*")//no change
                            {
                                // A "*" for a symbol with no stored entry leaves t null, so
                                // nothing is stored or raised.
                                if (_lastestData.TryGetValue(symbol, out t))
                                    t.Time += 1;
                            }
                            else
                            {
                                // A null result from FromString is neither stored nor raised.
                                t = BasicProductInfo.FromString(data);
                            }

                            if (t != null) _lastestData[symbol] = t;
                        }

                        // The event is raised after leaving the lock, so handlers run without
                        // _dataLock held.
                        if (t != null)
                        {
                            OnReceiveBasicProductInfo(symbol, t);
                        }
                    });
                }

                // Every connect starts with an empty set and map, so symbols must be subscribed
                // again after reconnecting.
                _subsribedSymbols = new HashSet<string>();
                lock (_dataLock) _lastestData = new Dictionary<string, BasicProductInfo>();
                // Start runs while the semaphore is held, so subscribe calls made meanwhile wait
                // until it finishes.
                await Connection.Start(_httpClient);
            }
            finally
            {
                _syncSem.Release();
            }
        }

        /// <summary>
        /// Null or empty input returns at once; otherwise the string is split on ';', ',',
        /// whitespace and '+', empty pieces are dropped, and the rest go to Subscribe_Sub.
        /// </summary>
        public async Task Subscribe(string symbolStr, bool isSendWhenSameAsBefore = true)
        {
            await _syncSem.WaitAsync();
            try
            {
                if (string.IsNullOrEmpty(symbolStr))
                {
                    return;
                }
                else
                {
                    var symbols =
                        Regex.Split(symbolStr, @"[;,\s+]")
                            .Select(s => s.Trim())
                            .Where(s => !string.IsNullOrEmpty(s))
                            .ToArray();
                    if (symbols == null)
                    {
                        return;
                    }

                    await Subscribe_Sub(symbols, isSendWhenSameAsBefore);
                }
            }
            finally
            {
                _syncSem.Release();
            }
        }

        public async Task Subscribe(string[] symbols, bool isSendWhenSameAsBefore = true)
        {
            await _syncSem.WaitAsync();
            try
            {
                await Subscribe_Sub(symbols, isSendWhenSameAsBefore);
            }
            finally
            {
                _syncSem.Release();
            }
        }

        /// <summary>
        /// Needs the semaphore held. Only symbols not yet in the set are sent, each followed by
        /// ';': with the set {A} and input [A, B, C], "B;C;" is sent. If all are already
        /// subscribed, nothing is sent.
        /// </summary>
        private async Task Subscribe_Sub(string[] symbols, bool isSendWhenSameAsBefore = true)
        {
            if (!IsConnected_Sub || symbols == null || symbols.Length == 0)
                return;

            var filterSymbolStr = string.Empty;
            foreach (var symbol in symbols)
            {
                if (!_subsribedSymbols.Contains(symbol))
                {
                    filterSymbolStr += symbol + ";";
                }
            }

            if (!string.IsNullOrEmpty(filterSymbolStr))
            {
                // The set is updated only after Invoke completes, so if the call throws, the
                // symbols stay unrecorded and a later call sends them again.
                await HubProxy.Invoke("Subscribe", new object[] {filterSymbolStr, isSendWhenSameAsBefore});

                foreach (var symbol in symbols)
                {
                    _subsribedSymbols.Add(symbol);
                }
            }
        }

        public async Task UnSubscribe(string symbolStr)
        {
            await _syncSem.WaitAsync();
            try
            {
                if (string.IsNullOrEmpty(symbolStr))
                {
                    return;
                }
                else
                {
                    var symbols =
                        Regex.Split(symbolStr, @"[;,\s+]")
                            .Select(s => s.Trim())
                            .Where(s => !string.IsNullOrEmpty(s))
                            .ToArray();
                    if (symbols == null)
                    {
                        return;
                    }

                    await UnSubscribe_Sub(symbols);
                }
            }
            finally
            {
                _syncSem.Release();
            }
        }

        public async Task UnSubscribe(string[] symbols)
        {
            await _syncSem.WaitAsync();
            try
            {
                await UnSubscribe_Sub(symbols);
            }
            finally
            {
                _syncSem.Release();
            }
        }

        /// <summary>
        /// Mirrors Subscribe_Sub: only symbols now in the set are sent, so the set {A, B} and input
        /// [B, C] sends "B;".
        /// </summary>
        private async Task UnSubscribe_Sub(string[] symbols)
        {
            if (!IsConnected_Sub || symbols == null || symbols.Length == 0)
                return;

            var filterSymbolStr = string.Empty;
            foreach (var symbol in symbols)
            {
                if (_subsribedSymbols.Contains(symbol))
                {
                    filterSymbolStr += symbol + ";";
                }
            }

            if (!string.IsNullOrEmpty(filterSymbolStr))
            {
                // Symbols leave the set before Invoke, so if the call throws they still count as
                // unsubscribed locally.
                foreach (var symbol in symbols)
                {
                    _subsribedSymbols.Remove(symbol);
                }

                await HubProxy.Invoke("UnSubscribe", new object[] {filterSymbolStr});

                // Their stored latest data is dropped too, so a later "*" push for such a symbol
                // raises nothing until a full value arrives.
                foreach (var symbol in symbols)
                {
                    lock (_dataLock) _lastestData.Remove(symbol);
                }
            }
        }

        /// <summary>
        /// The subscription state is cleared even when Connection is null.
        /// </summary>
        public async Task Disconnect(int timeout = 5000)
        {
            await _syncSem.WaitAsync();
            try
            {
                if (Connection != null) Connection.Stop(TimeSpan.FromMilliseconds(timeout));
                // Nulling these means updates arriving after Disconnect are ignored.
                lock (_dataLock) _lastestData = null;
                _subsribedSymbols = null;
            }
            finally
            {
                _syncSem.Release();
            }
        }

        /// <summary>
        /// Disposes only the connection; the subscription set and latest-data map are not reset
        /// here.
        /// </summary>
        public void Dispose()
        {
            if (Connection != null) Connection.Dispose();
        }

        #endregion

        #region Protected

        /// <summary>
        /// Virtual hook called for each decoded push, on whatever thread SignalR runs the handler;
        /// QuoteHubClient overrides it to cache.
        /// </summary>
        protected virtual void OnReceiveBasicProductInfo(string symbol, BasicProductInfo data)
        {
            if (ReceiveBasicProductInfo != null)
            {
                ReceiveBasicProductInfo(this, symbol, data);
            }
        }

        /// <summary>
        /// Raises ConnectionStateChanged with this proxy as sender; the obj argument is not passed
        /// on.
        /// </summary>
        protected virtual void OnStateChanged(object obj, StateChange state)
        {
            if (ConnectionStateChanged != null)
            {
                ConnectionStateChanged(this, state);
            }
        }

        #endregion
    }
}
