/*
 * Adds a per-symbol cache of the last received product info on top of SubscribeProxy. Each pushed
 * update is stored in the cache and then raised as usual. When a caller subscribes, any cached
 * values for the requested symbols are raised through ReceiveBasicProductInfo at once, before the
 * request goes to the hub. Nothing in this class removes cache entries, so they survive
 * UnSubscribe and Disconnect.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.AspNet.SignalR.Client.Http;
using Microsoft.AspNet.SignalR.Client.Transports;
using PortableTechnicalAnalysis;

namespace PortableCSharpLib.Hub
{
    public class QuoteHubClient : SubscribeProxy, IQuoteHubClient
    {
        // Pushes write it on the connection's thread while Subscribe reads it on the caller's.
        private readonly IDictionary<string, BasicProductInfo> _cache;

        public QuoteHubClient(string hubName, string hubUrl, IHttpClient client = null)
            : base(hubName, hubUrl, client)
        {
            _cache = new ConcurrentDictionary<string, BasicProductInfo>();
        }

        /// <summary>
        /// SubscribeProxy calls this for every decoded push; the cache is written before the event
        /// is raised, so handlers already find the value cached.
        /// </summary>
        protected override void OnReceiveBasicProductInfo(string symbol, BasicProductInfo data)
        {
            //cache data
            if (_cache.ContainsKey(symbol))
            {
                _cache[symbol] = data;
            }
            else
            {
                _cache.Add(symbol, data);
            }

            base.OnReceiveBasicProductInfo(symbol, data);
        }

        /// <summary>
        /// Hides the base Subscribe; the class lists IQuoteHubClient, so calls through it and
        /// through its base ISubscribeProxy reach this one and replay too.
        /// </summary>
        public new async Task Subscribe(string symbolStr, bool isSendWhenSameAsBefore = true)
        {
            // Same split as the base: ';', ',', whitespace and a literal '+' are separators, and
            // empty pieces are dropped, so "A;B, ,C" gives A, B and C.
            var symbols =
                Regex.Split(symbolStr, @"[;,\s+]")
                    .Select(s => s.Trim())
                    .Where(s => !string.IsNullOrEmpty(s))
                    .ToArray();

            if (symbols != null && symbols.Length > 0)
            {
                foreach (var symbol in symbols)
                {
                    if (_cache.ContainsKey(symbol))
                    {
                        // Calls the base method, not this class's override, so the replay does not
                        // write back into the cache; it runs even when the proxy is not connected,
                        // because base.Subscribe then returns without sending.
                        base.OnReceiveBasicProductInfo(symbol, _cache[symbol]);
                    }
                }
            }

            // The base splits the original string again itself, so the replayed symbols and the
            // sent symbols come from the same split.
            await base.Subscribe(symbolStr, isSendWhenSameAsBefore);
        }

        /// <summary>
        /// The array is neither split nor trimmed, so a symbol replays only if it exactly matches a
        /// cache key.
        /// </summary>
        public new async Task Subscribe(string[] symbols, bool isSendWhenSameAsBefore = true)
        {
            if (symbols != null && symbols.Length > 0)
            {
                foreach (var symbol in symbols)
                {
                    if (_cache.ContainsKey(symbol))
                    {
                        base.OnReceiveBasicProductInfo(symbol, _cache[symbol]);
                    }
                }
            }

            await base.Subscribe(symbols, isSendWhenSameAsBefore);
        }
    }
}
