using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using NewsAndCalendarCapture.DataType;
using PortableCSharpLib;
using PortableCSharpLib.Exceptions;
using PortableCSharpLib.Hub;
using PortableTechnicalAnalysis;
using PortableTechnicalAnalysis.Cache.Model;
using TraderMobilePortableLib.Calendar.Model;
using TraderMobilePortableLib.Calendar.ViewModel;
using TraderMobilePortableLib.Navigation.DataType;
using TraderMobilePortableLib.Navigation.Model;
using TraderMobilePortableLib.Navigation.ViewModel;
using TraderMobilePortableLib.News.DataModel;
using TraderMobilePortableLib.News.ViewModel;
using TraderMobilePortableLib.ProductMeta.Model;
using Xunit;

namespace TraderMobile.Tests.Server
{
    /// <summary>
    /// Market, news, calendar, home page and update jobs against the stand-in serving the sample file.
    /// </summary>
    [Collection("TraderServer")]
    public class ContentJobsTests
    {
        readonly TraderServerProcess _server;

        public ContentJobsTests(TraderServerProcess server)
        {
            _server = server;
        }

        [Fact]
        public async Task ProductMetaAndSelfSelect()
        {
            var meta = ProductMeta.Instance;
            await meta.Init(new TempFiles(), _server.NewClient());
            Assert.Equal(new[] { "forex", "metal", "energy" }, meta.GetCategorys());
            Assert.Equal("贵金属", meta.GetCategoryDisplayName(1));
            Assert.Equal(new[] { "XAUUSD", "XAGUSD" }, meta.GetSymbols(1));

            meta.AddSelfSelect("我的自选");
            meta.AddSymbol(0, "XAUUSD");
            Assert.True(meta.CheckIsSelfSelect(0));
            Assert.Equal(new[] { "XAUUSD" }, meta.GetSymbols(0));
            Assert.Equal("现货黄金", meta.GetSymbolDisplayName(meta.GetSymbolByIndex(0, 0)));
        }

        [Fact]
        public async Task NewsMetaAndPagedList()
        {
            var news = new NewsViewModel(new NewsDataModel(_server.NewClient(),
                new LruMemoryCache<string, IList<NewsBase>>(10, new LruWeakMemoryCache<string, IList<NewsBase>>(100))));
            await news.InitNewsMeta();
            Assert.Equal(new[] { "hot", "forex", "gold", "oil" }, news.NewsMeta.Select(m => m.CategoryId));

            await news.InitNewsBases("hot", 20);
            Assert.Equal(20, news.NewsBases.Count);
            Assert.Equal(news.NewsBases.OrderByDescending(n => n.Time), news.NewsBases);
            bool? hasMore = null;
            news.NewsBasesLoadMoreFinished += (ok, more) => hasMore = ok && more;
            await news.LoadMoreNewsBases("hot", 20);
            Assert.True(hasMore);
            Assert.Equal(25, news.NewsBases.Count);
            Assert.Equal(25, news.NewsBases.Distinct().Count());

            var page = await new HttpClient().GetStringAsync(_server.Url(_server.WebPort, "/mobile/news?id=" + news.NewsBases[0].Id));
            Assert.Contains(news.NewsBases[0].Title, page);
        }

        [Fact]
        public async Task CalendarMetaAndLists()
        {
            var calendar = new CalendarDataViewModel(new CalendarDataModel(_server.NewClient(),
                new LruMemoryCache<string, List<CalendarDataAndEvent>>(10, new LruWeakMemoryCache<string, List<CalendarDataAndEvent>>(100))));
            Assert.Equal(new[] { 1, 2, 3, 4 }, (await calendar.GetCalendarCategoryAndFormatList()).Select(c => c.Format));
            Assert.Equal(4, (await calendar.GetCalendarCountryList()).Count);
            Assert.Equal(7, calendar.DaysToDisplayForCalendar);

            // Format 1: the events of one day; the sample's day is moved to today.
            var today = await calendar.GetCalendarByCategoryIdAndDate("calendar", DateTime.UtcNow.Date.GetUnixTimeFromUTC(), 20, 0, true);
            Assert.Equal(new[] { "china", "europeanunion", "usa", "usa" }, today.Select(c => c.CountryId));
            Assert.Equal(today.OrderBy(c => c.Time), today);

            // Format 2: central banks, newest first, speeches included.
            var banks = await new CalendarDataViewModel(new CalendarDataModel(_server.NewClient(), new LruMemoryCache<string, List<CalendarDataAndEvent>>(10)))
                .GetCalendarByCategoryIdAndDate("centralbank", 0, 20, 1, true);
            Assert.Equal(new[] { "美联储主席鲍威尔讲话", "日本央行利率决议", "美联储利率决议" }, banks.Select(c => c.Description));

            // Format 3: the published values of a series, newest first.
            var nonfarm = await new CalendarDataViewModel(new CalendarDataModel(_server.NewClient(), new LruMemoryCache<string, List<CalendarDataAndEvent>>(10)))
                .GetCalendarByCategoryIdAndDate("nonfarm", 0, 2, 2, true);
            Assert.Equal(new double?[] { 22.7, 3.6 }, nonfarm.Select(c => c.PublishValue));
        }

        [Fact]
        public async Task NavigationMetaAndBanners()
        {
            var navi = new NaviViewModel(new NaviDataModel(_server.NewClient()));
            bool? loaded = null;
            navi.NaviDataSetInitFinished += ok => loaded = ok;
            await navi.InitNaviDataSetAsync();
            Assert.True(loaded);
            NaviDataSet data = navi.NaviData;
            Assert.Equal("oil", data.NewsCategoryId);
            Assert.Equal(2, data.Banner.Count);
            Assert.Equal(5, data.NewsBase.Count);
            Assert.Equal(4, data.Calendar.Count);
        }

        [Fact]
        public async Task UpdateCheck()
        {
            var api = _server.NewClient();
            Assert.Equal("9.9.9", (await api.CheckVersionUpdateAsync("1.0", "Android")).Version);
            Assert.Null(await api.CheckVersionUpdateAsync("1.0", "WindowsPhone"));
        }

        [Fact]
        public async Task HistoricalBarsIntoQuoteBasic()
        {
            var api = _server.NewClient();
            var now = DateTime.UtcNow.GetUnixTimeFromUTC();
            var minutes = await api.GetHistoricalQuoteAsync("EURUSD", 60, 0, now, 500);
            var bars = await api.GetHistoricalQuoteAsync("EURUSD", 300, 0, now, 500);
            Assert.IsType<QuoteBasic>(bars);
            Assert.Equal(40, minutes.Count);
            Assert.Equal(8, bars.Count);
            Assert.All(bars.Time, t => Assert.Equal(0, t % 300));
            Assert.Equal(minutes.Open[0], bars.Open[0]);
            Assert.Equal(minutes.Close.Last(), bars.Close.Last());
            Assert.Equal(minutes.High.Take(5).Max(), bars.High[0]);
            Assert.Equal(minutes.Volume.Skip(5).Take(5).Sum(), bars.Volume[1]);

            var last = await api.GetHistoricalQuoteAsync("EURUSD", 300, bars.Time[5], now, 2);
            Assert.Equal(bars.Time.Skip(6), last.Time);
            await Assert.ThrowsAsync<ServerErrorException>(() => api.GetHistoricalQuoteAsync("NOSUCH", 60, 0, now, 500));
        }

        [Fact]
        public async Task HubRelaysPostedQuotesUntilUnsubscribed()
        {
            var hub = new QuoteHubClient("ForexHub", _server.Url(_server.HubPort, "/signalr"));
            var received = new List<BasicProductInfo>();
            hub.ReceiveBasicProductInfo += (s, symbol, info) =>
            {
                lock (received) received.Add(info);
            };
            await hub.ConnectAsync();
            await hub.Subscribe("USDJPY;AUDUSD");
            var feed = new HttpClient();
            Func<double, Task> post = price => feed.PostAsync(_server.Url(_server.HubPort, "/feed"),
                new StringContent($"{{\"Symbol\":\"USDJPY\",\"YesterdayClose\":157.1,\"DayOpen\":157.2,\"DayHigh\":158,\"DayLow\":156.9,\"CurrentPrice\":{price},\"BuyPrice\":{price},\"SellPrice\":{price + 0.03}}}", Encoding.UTF8));

            await post(157.52);
            await post(157.52);
            for (int i = 0; i < 50 && received.Count < 2; i++) await Task.Delay(100);
            Assert.Equal(new[] { 157.52, 157.52 }, received.Select(q => q.CurrentPrice));
            Assert.Equal("USDJPY", received[1].Symbol);

            await hub.UnSubscribe("USDJPY");
            await post(157.60);
            await Task.Delay(500);
            Assert.Equal(2, received.Count);
            await hub.Disconnect();
        }
    }
}
