// Stand-in for the backend's middle server (port 6005): the route table the app loads with
// GetApiUrl and every route ApiRequest calls, each answering in the {StatusCode, Messages, Data}
// envelope. Market, news, calendar, navigation, exchange and update content comes from the data file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using NewsAndCalendarCapture.DataType;
using Newtonsoft.Json;
using PortableTechnicalAnalysis;

namespace TraderServer
{
    /// <summary>
    /// A refusal the app shows to the user: HTTP 200 with an error StatusCode and the message.
    /// </summary>
    public class Refusal : Exception
    {
        public Refusal(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// One request to a route: its query, JSON body and the user its token names.
    /// </summary>
    public class Call
    {
        public HttpContext Context;
        public string Body;
        public string User;

        public string Query(string name)
        {
            return Context.Request.Query[name];
        }

        public long Long(string name)
        {
            return long.Parse(Query(name));
        }

        public T Json<T>()
        {
            return JsonConvert.DeserializeObject<T>(Body);
        }
    }

    public static class Api
    {
        const int Success = 10001, Failure = 20001;

        static ServerData Data => Program.Data;

        /// <summary>
        /// Route name, its method, whether it needs a token, and what it answers.
        /// </summary>
        static readonly Dictionary<string, (string Method, bool Auth, Func<Call, object> Run)> Routes =
            new Dictionary<string, (string, bool, Func<Call, object>)>
        {
            ["GetHistoricalQuote"] = ("GET", false, HistoricalQuote),
            ["GetProductMeta"] = ("GET", false, c => Data.Products.Where(p => string.IsNullOrEmpty(c.Query("CategoryId")) || p.Category == c.Query("CategoryId")).ToList()),
            ["GetNewsMeta"] = ("GET", false, c => Data.NewsMeta),
            ["GetNewsBases"] = ("GET", false, NewsBases),
            ["GetCalendarDataAndEvent"] = ("GET", false, c => Events(c, c.Query("ProductId")).OrderBy(e => e.Time).ToList()),
            ["GetCalendarMeta"] = ("GET", false, c => Data.CalendarMeta ?? throw new Refusal("暂无日历数据")),
            ["GetNavigationMeta"] = ("GET", false, c => Data.NaviMeta ?? throw new Refusal("暂无首页数据")),
            ["GetNavigationBanner"] = ("GET", false, c => Data.Banners),
            ["CheckUpdate"] = ("GET", false, c => Data.Updates.GetValueOrDefault(c.Query("Platform") ?? "")),
            ["GetCalendarReserveOrder"] = ("GET", false, c => Newest(c, Events(c, c.Query("CategoryId")))),
            ["GetLatestCalendarDataReserveOrder"] = ("GET", false, c => Newest(c, Events(c, c.Query("CategoryId")).Where(e => e.PublishValue != null))),
            ["RegisterByPhoneNumber"] = ("POST", false, Accounts.Register),
            ["ResetPasswordByPhoneNumber"] = ("POST", false, Accounts.ResetPassword),
            ["CommitOpenAccountInfo"] = ("POST", true, Accounts.CommitOpenAccount),
            ["GetOpenAccountInfo"] = ("GET", true, Accounts.OpenAccount),
            ["GetUserProfile"] = ("GET", true, Accounts.Profile),
            ["RequestVerificationCodeForRegister"] = ("POST", false, c => Accounts.SendCode(c, "register")),
            ["RequestVerificationCodeForResetPassword"] = ("POST", false, c => Accounts.SendCode(c, "reset")),
            ["GetExchanges"] = ("GET", false, c => Data.Exchanges),
            ["ValidateVerificationCodeForResetPassword"] = ("POST", false, Accounts.ValidateResetCode),
            ["UpdateNickName"] = ("POST", true, Accounts.NickName),
            ["UpdateGender"] = ("POST", true, Accounts.Gender),
            ["UpdateAvatar"] = ("POST", true, Accounts.Avatar),
            ["CommitFeedback"] = ("POST", false, Accounts.Feedback),
        };

        /// <summary>
        /// /api/data/{name}. GetApiUrl gives each route's path, relative to the base address.
        /// </summary>
        public static async Task Handle(HttpContext ctx)
        {
            var name = (string)ctx.Request.RouteValues["name"];
            object data;
            if (name == "GetApiUrl")
            {
                data = Routes.Keys.ToDictionary(k => k, k => "api/data/" + k);
            }
            else if (!Routes.TryGetValue(name, out var route))
            {
                ctx.Response.StatusCode = 404;
                return;
            }
            else if (ctx.Request.Method != route.Method)
            {
                ctx.Response.StatusCode = 405;
                return;
            }
            else
            {
                var call = new Call { Context = ctx, User = Accounts.UserOf(ctx), Body = await new StreamReader(ctx.Request.Body).ReadToEndAsync() };
                if (route.Auth && call.User == null)
                {
                    ctx.Response.StatusCode = 401;
                    return;
                }
                try
                {
                    data = route.Run(call);
                }
                catch (Refusal e)
                {
                    await Reply(ctx, new { StatusCode = Failure, Messages = new[] { e.Message }, Data = (object)null });
                    return;
                }
            }
            await Reply(ctx, new { StatusCode = Success, Messages = new string[0], Data = data });
        }

        static Task Reply(HttpContext ctx, object envelope)
        {
            ctx.Response.ContentType = "application/json; charset=utf-8";
            return ctx.Response.WriteAsync(JsonConvert.SerializeObject(envelope));
        }

        /// <summary>
        /// The latest MaxCount bars starting in [StartTimeUtc, EndTimeUtc], oldest first, made from
        /// the symbol's series of the largest interval that divides the one asked for.
        /// </summary>
        static object HistoricalQuote(Call c)
        {
            var symbol = c.Query("Symbol");
            var interval = int.Parse(c.Query("Interval"));
            if (!Data.Products.Any(p => p.Symbol == symbol)) throw new Refusal("没有该品种: " + symbol);
            var series = Data.Bars.Where(q => q.Symbol == symbol && interval % q.Interval == 0).OrderBy(q => q.Interval).LastOrDefault();
            var bars = new QuoteBasic(symbol, interval);
            if (series != null) bars.Append(series);
            long start = c.Long("StartTimeUtc"), end = c.Long("EndTimeUtc");
            var result = new QuoteBasic(symbol, interval);
            foreach (var i in Enumerable.Range(0, bars.Count).Where(i => bars.Time[i] >= start && bars.Time[i] <= end).TakeLast(int.Parse(c.Query("MaxCount"))))
                result.Add(bars.Time[i], bars.Open[i], bars.High[i], bars.Low[i], bars.Close[i], bars.Volume[i]);
            return result;
        }

        /// <summary>
        /// The newest MaxCount news of the category in [StartTimeUtc, EndTimeUtc], newest first.
        /// </summary>
        static object NewsBases(Call c)
        {
            if (!Data.News.TryGetValue(c.Query("CategoryId") ?? "", out var news)) throw new Refusal("没有该新闻分类");
            long start = c.Long("StartTimeUtc"), end = c.Long("EndTimeUtc");
            return news.Where(n => n.Time >= start && n.Time <= end)
                .OrderByDescending(n => n.Time).Take(int.Parse(c.Query("MaxCount")))
                .Select(n => new NewsBase { Time = n.Time, Title = n.Title, IconUrl = n.IconUrl }).ToList();
        }

        /// <summary>
        /// Calendar items in [StartTimeUtc, EndTimeUtc] of a category: every item when it is empty,
        /// else those tagged with it, or of that country or product.
        /// </summary>
        static IEnumerable<CalendarDataAndEvent> Events(Call c, string category)
        {
            long start = c.Long("StartTimeUtc"), end = c.Long("EndTimeUtc");
            return Data.Calendar.Where(e => e.Time >= start && e.Time <= end
                && (string.IsNullOrEmpty(category) || (e.TagIds?.Contains(category) ?? false) || e.CountryId == category || e.ProductId == category));
        }

        static object Newest(Call c, IEnumerable<CalendarDataAndEvent> events)
        {
            return events.OrderByDescending(e => e.Time).Take(int.Parse(c.Query("MaxCount"))).ToList();
        }
    }
}
