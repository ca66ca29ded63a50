// Stand-in for the backend's SignalR 2 server (port 6003): the few protocol commands the
// Microsoft.AspNet.SignalR.Client 2.x HubConnection uses (negotiate, connect and reconnect over
// server-sent events, start, send, abort, ping) at /signalr/signalr/, and the hub ForexHub with
// Subscribe/UnSubscribe. Quotes a tester posts to /feed are pushed to the subscribed connections
// as OnNewBasicProductInfoStr(symbol, BasicProductInfo text), or "*" when unchanged.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Channels;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.WebUtilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PortableTechnicalAnalysis;

namespace TraderServer
{
    public static class SignalRHub
    {
        class Connection
        {
            public readonly Channel<string> Messages = Channel.CreateUnbounded<string>();
            /// <summary>Subscribed symbols, each with whether "*" is sent when a quote is unchanged.</summary>
            public readonly Dictionary<string, bool> Subscriptions = new Dictionary<string, bool>();
            public readonly Dictionary<string, BasicProductInfo> Sent = new Dictionary<string, BasicProductInfo>();
            public long Cursor;
        }

        class HubCall
        {
            public string I { get; set; }
            public string H { get; set; }
            public string M { get; set; }
            public JArray A { get; set; }
        }

        static readonly object Sync = new object();
        static readonly Dictionary<string, Connection> Connections = new Dictionary<string, Connection>();
        static readonly Dictionary<string, BasicProductInfo> Latest = new Dictionary<string, BasicProductInfo>();

        public static async Task Handle(HttpContext ctx)
        {
            var command = (string)ctx.Request.RouteValues["command"];
            string token = ctx.Request.Query["connectionToken"];
            Connection conn;
            if (command == "negotiate")
            {
                token = Guid.NewGuid().ToString();
                lock (Sync) Connections[token] = new Connection();
                await Json(ctx, new
                {
                    Url = "/signalr/signalr",
                    ConnectionToken = token,
                    ConnectionId = token,
                    KeepAliveTimeout = 20.0,
                    DisconnectTimeout = 30.0,
                    ConnectionTimeout = 110.0,
                    TryWebSockets = false,
                    ProtocolVersion = (string)ctx.Request.Query["clientProtocol"] ?? "1.4",
                    TransportConnectTimeout = 5.0,
                    LongPollDelay = 0.0
                });
                return;
            }
            if (command == "ping")
            {
                await Json(ctx, new { Response = "pong" });
                return;
            }
            lock (Sync) Connections.TryGetValue(token ?? "", out conn);
            if (conn == null)
            {
                ctx.Response.StatusCode = 400;
                return;
            }
            switch (command)
            {
                case "connect":
                case "reconnect":
                    await Stream(ctx, token, conn, command == "connect");
                    break;
                case "start":
                    await Json(ctx, new { Response = "started" });
                    break;
                case "send":
                    // The body is form-encoded "data=...", though the client names no content type.
                    var form = QueryHelpers.ParseQuery(await new StreamReader(ctx.Request.Body).ReadToEndAsync());
                    await Json(ctx, Invoke(conn, JsonConvert.DeserializeObject<HubCall>(form["data"])));
                    break;
                case "abort":
                    Drop(token);
                    break;
                default:
                    ctx.Response.StatusCode = 404;
                    break;
            }
        }

        static Task Json(HttpContext ctx, object value)
        {
            ctx.Response.ContentType = "application/json; charset=utf-8";
            return ctx.Response.WriteAsync(JsonConvert.SerializeObject(value));
        }

        static void Drop(string token)
        {
            lock (Sync)
            {
                if (Connections.Remove(token, out var conn)) conn.Messages.Writer.TryComplete();
            }
        }

        /// <summary>
        /// The server-sent events stream: "initialized", the init message on connect, then each
        /// batch of hub messages, with a keep-alive every 10 s, until abort or the client leaves.
        /// </summary>
        static async Task Stream(HttpContext ctx, string token, Connection conn, bool init)
        {
            if (ctx.Request.Query["transport"] != "serverSentEvents")
            {
                ctx.Response.StatusCode = 400;
                return;
            }
            var aborted = ctx.RequestAborted;
            ctx.Response.ContentType = "text/event-stream";
            Func<string, Task> send = async text =>
            {
                await ctx.Response.WriteAsync("data: " + text + "\n\n");
                await ctx.Response.Body.FlushAsync();
            };
            try
            {
                await send("initialized");
                if (init) await send($"{{\"C\":\"{conn.Cursor}\",\"S\":1,\"M\":[]}}");
                Task<bool> ready = null;
                while (!aborted.IsCancellationRequested)
                {
                    ready = ready ?? conn.Messages.Reader.WaitToReadAsync(aborted).AsTask();
                    if (await Task.WhenAny(ready, Task.Delay(10000, aborted)) != ready)
                    {
                        await send("{}");
                        continue;
                    }
                    if (!await ready) break;
                    ready = null;
                    var batch = new List<string>();
                    while (conn.Messages.Reader.TryRead(out var message)) batch.Add(message);
                    await send($"{{\"C\":\"{++conn.Cursor}\",\"M\":[{string.Join(",", batch)}]}}");
                }
            }
            catch (OperationCanceledException)
            {
            }
            Drop(token);
        }

        /// <summary>
        /// A hub method call sent by the client; the result carries its id I, or an error E.
        /// </summary>
        static object Invoke(Connection conn, HubCall call)
        {
            if (!string.Equals(call.H, "ForexHub", StringComparison.OrdinalIgnoreCase))
                return new { call.I, E = "hub not found: " + call.H };
            var symbols = Regex.Split((string)call.A[0] ?? "", @"[;,\s+]").Where(s => s != "");
            lock (Sync)
            {
                switch (call.M.ToLowerInvariant())
                {
                    case "subscribe":
                        foreach (var symbol in symbols)
                        {
                            conn.Subscriptions[symbol] = call.A.Count > 1 && (bool)call.A[1];
                            if (Latest.TryGetValue(symbol, out var quote)) Push(conn, quote);
                        }
                        break;
                    case "unsubscribe":
                        foreach (var symbol in symbols)
                        {
                            conn.Subscriptions.Remove(symbol);
                            conn.Sent.Remove(symbol);
                        }
                        break;
                    default:
                        return new { call.I, E = "method not found: " + call.M };
                }
            }
            return new { call.I };
        }

        /// <summary>
        /// Caller holds Sync. Sends the quote in its text form, or "*" when it equals the last one
        /// sent (Time aside) and the subscription asked for those.
        /// </summary>
        static void Push(Connection conn, BasicProductInfo quote)
        {
            var same = conn.Sent.TryGetValue(quote.Symbol, out var last) && last.Equals(quote);
            if (same && !conn.Subscriptions[quote.Symbol]) return;
            conn.Sent[quote.Symbol] = quote;
            conn.Messages.Writer.TryWrite(JsonConvert.SerializeObject(new
            {
                H = "ForexHub",
                M = "OnNewBasicProductInfoStr",
                A = new[] { quote.Symbol, same ? "*" : quote.ToString() }
            }));
        }

        /// <summary>
        /// POST /feed with a BasicProductInfo as JSON (Time 0 = now): relays it to every connection
        /// subscribed to its symbol.
        /// </summary>
        public static async Task Feed(HttpContext ctx)
        {
            var quote = JsonConvert.DeserializeObject<BasicProductInfo>(await new StreamReader(ctx.Request.Body).ReadToEndAsync());
            if (quote.Time == 0) quote.Time = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            try
            {
                // The app reads only the text form: a symbol with '-' or a negative number can't pass.
                BasicProductInfo.FromString(quote.ToString());
            }
            catch (InvalidDataException)
            {
                ctx.Response.StatusCode = 400;
                await ctx.Response.WriteAsync("not expressible as a quote text: " + quote + "\n");
                return;
            }
            int count = 0;
            lock (Sync)
            {
                Latest[quote.Symbol] = quote;
                foreach (var conn in Connections.Values.Where(c => c.Subscriptions.ContainsKey(quote.Symbol)))
                {
                    Push(conn, quote);
                    count++;
                }
            }
            await ctx.Response.WriteAsync($"relayed to {count} connection(s)\n");
        }
    }
}
