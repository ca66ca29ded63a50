// Stand-in for the app's backend servers, which can't be had: the token endpoint (5000), the
// middle server's route table and routes (6005), the SignalR 2 quote hub (6003) and the mobile
// web pages (6007), all on 127.0.0.1 over plain http. Content comes from the JSON data file named
// at start; users, codes, tokens and requests live in memory; quotes come from POST /feed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using NewsAndCalendar.DataType;
using NewsAndCalendarCapture.DataType;
using Newtonsoft.Json;
using Obneria.TraderMobilePortableDataType;
using PortableTechnicalAnalysis;

namespace TraderServer
{
    /// <summary>
    /// The data file. Times are Unix seconds written as of the day Today (a UTC midnight); at start
    /// every time is moved forward by the whole days from Today to the server's today.
    /// </summary>
    public class ServerData
    {
        public long Today { get; set; }
        public List<Product> Products { get; set; } = new List<Product>();
        public List<QuoteBasic> Bars { get; set; } = new List<QuoteBasic>();
        public List<NewsMetaItem> NewsMeta { get; set; } = new List<NewsMetaItem>();
        /// <summary>News of each category, by CategoryId.</summary>
        public Dictionary<string, List<News>> News { get; set; } = new Dictionary<string, List<News>>();
        public CalandarMetaData CalendarMeta { get; set; }
        public List<CalendarDataAndEvent> Calendar { get; set; } = new List<CalendarDataAndEvent>();
        public NaviMeta NaviMeta { get; set; }
        public List<Banner> Banners { get; set; } = new List<Banner>();
        public List<string> Exchanges { get; set; } = new List<string>();
        /// <summary>The latest version of each platform, by the Platform the app sends.</summary>
        public Dictionary<string, AppUpdateInfo> Updates { get; set; } = new Dictionary<string, AppUpdateInfo>();
        public string DutyPage { get; set; }

        public static ServerData Load(string path)
        {
            var data = JsonConvert.DeserializeObject<ServerData>(File.ReadAllText(path));
            var shift = (DateTimeOffset.UtcNow.ToUnixTimeSeconds() - data.Today) / 86400 * 86400;
            foreach (var n in data.News.Values.SelectMany(l => l)) n.Time += shift;
            foreach (var c in data.Calendar) c.Time += shift;
            foreach (var q in data.Bars)
                for (int i = 0; i < q.Count; i++) q.Time[i] += shift;
            return data;
        }
    }

    public class Program
    {
        public static ServerData Data;
        public static int TokenPort = 5000, ApiPort = 6005, HubPort = 6003, WebPort = 6007;
        public static int TokenSeconds = 7200;

        /// <summary>
        /// TraderServer DATA.json [--ports TOKEN,API,HUB,WEB] [--token-seconds N]
        /// </summary>
        public static async Task Main(string[] args)
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: TraderServer DATA.json [--ports TOKEN,API,HUB,WEB] [--token-seconds N]");
                Environment.Exit(2);
            }
            for (int i = 1; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--ports")
                {
                    var p = args[i + 1].Split(',').Select(int.Parse).ToArray();
                    (TokenPort, ApiPort, HubPort, WebPort) = (p[0], p[1], p[2], p[3]);
                }
                else if (args[i] == "--token-seconds") TokenSeconds = int.Parse(args[i + 1]);
            }
            Data = ServerData.Load(args[0]);

            var builder = WebApplication.CreateBuilder();
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.WebHost.ConfigureKestrel(k =>
            {
                foreach (var port in new[] { TokenPort, ApiPort, HubPort, WebPort })
                    k.Listen(IPAddress.Loopback, port);
            });
            var app = builder.Build();
            // The app asks for "//api/data/GetApiUrl": repeated slashes are one.
            app.Use((ctx, next) =>
            {
                ctx.Request.Path = new PathString(Regex.Replace(ctx.Request.Path.Value, "/{2,}", "/"));
                return next();
            });
            app.UseRouting();

            app.MapPost("/token", Accounts.Token).RequireHost("*:" + TokenPort);
            app.Map("/api/data/{name}", Api.Handle).RequireHost("*:" + ApiPort);
            app.Map("/signalr/signalr/{command}", SignalRHub.Handle).RequireHost("*:" + HubPort);
            app.MapPost("/feed", SignalRHub.Feed).RequireHost("*:" + HubPort);
            app.MapGet("/mobile/news", NewsPage).RequireHost("*:" + WebPort);
            app.MapGet("/mobile/duty", () => Data.DutyPage == null ? Results.NotFound() : Results.Content(Data.DutyPage, "text/html; charset=utf-8")).RequireHost("*:" + WebPort);
            app.MapGet("/avatar/{name}", (string name) =>
                Accounts.AvatarFile(name) is byte[] jpg ? Results.File(jpg, "image/jpeg") : Results.NotFound()).RequireHost("*:" + WebPort);

            await app.StartAsync();
            Console.WriteLine($"TraderServer listening on 127.0.0.1: token {TokenPort}, api {ApiPort}, hub {HubPort}, web {WebPort}");
            await app.WaitForShutdownAsync();
        }

        /// <summary>
        /// The news detail page: the id is the one NewsBase.Id computes, "{Time}_{sum of the title's chars}".
        /// </summary>
        static IResult NewsPage(string id)
        {
            var news = Data.News.Values.SelectMany(l => l).FirstOrDefault(n => n.Id == id);
            if (news == null) return Results.NotFound();
            Func<string, string> h = WebUtility.HtmlEncode;
            var time = DateTimeOffset.FromUnixTimeSeconds(news.Time).ToString("yyyy-MM-dd HH:mm");
            var paragraphs = string.Concat((news.Content ?? "").Split('\n').Select(p => "<p>" + h(p) + "</p>"));
            return Results.Content("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><meta name=\"viewport\" content=\"width=device-width\">"
                + $"<title>{h(news.Title)}</title></head><body><h2>{h(news.Title)}</h2><p>{time} {h(news.Source)}</p>"
                + $"<blockquote>{h(news.Summary)}</blockquote>{paragraphs}</body></html>", "text/html; charset=utf-8");
        }
    }
}
