/*
 * Drives the app's home, news and calendar screens on the device with scripted taps, scrolls and
 * refreshes, then checks the transcript the phone prints: activity starts and finishes, toasts,
 * crashes and dumps of each screen. Commands go through Phone.Run or PhoneSession.Send, the
 * asserts index Phone.Screens in the order their screen commands ran, and Titles pulls the texts
 * of one view id out of a dump. All tests share the DefaultPortsServer of the Device collection;
 * those that stop it to make loads fail restart it in a finally block, and one briefly serves
 * edited data, so the next test again finds the sample.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace TraderMobile.Tests.Device
{
    /// <summary>
    /// The home, news and calendar tabs on the device, against the sample data (the calendar's
    /// day +3 has no events).
    /// </summary>
    [Collection("Device")]
    public class HomeNewsCalendarTests
    {
        /// <summary>
        /// Fixture shared through the Device collection; tests stop and restart it to make the
        /// app's loads fail or to serve an edited copy of the sample data.
        /// </summary>
        readonly DefaultPortsServer _server;

        public HomeNewsCalendarTests(DefaultPortsServer server)
        {
            _server = server;
        }

        /// <summary>
        /// Collects, in screen order, the quoted text of every TextView line for the id, so the
        /// dump line TextView tv_news_title "X" gives X; the id goes into the pattern unescaped,
        /// and a text holding a double quote does not match.
        /// </summary>
        static string[] Titles(string screen, string id)
        {
            return Regex.Matches(screen, "TextView " + id + " \"([^\"]*)\"").Select(m => m.Groups[1].Value).ToArray();
        }

        [Fact]
        public void HomeBannersNewsCalendarAndMoreLinks()
        {
            // Five screen commands give screens[0] to [4]: the home page, the market page reached
            // through the banner pager, the news detail, then news and calendar, each opened from
            // a home view-more link after another tab was picked there (2 on news, 3 on the
            // calendar).
            var output = Phone.Run("tap android:id/button2",
                "screen", "tap view_pager", "screen",
                "tap navigation", "tap view_pager 1", "tap account_blue", "back",
                "tap navi_news_list 1", "screen", "back",
                "tap news", "tap newsTabTv 2", "tap navigation", "tap navi_news_view_more", "screen",
                "tap calendar", "tap FragmentCalendar_TabLayout 3", "tap navigation", "tap navi_calendar_view_more", "screen");
            Assert.DoesNotContain("crash:", output);
            var screens = Phone.Screens(output);
            // The home calendar preview is for today, so the expected date comes from the clock
            // when the test runs.
            Assert.Contains("TextView navi_calendar_date \"" + DateTime.Now.ToString("MM-dd") + "\"", screens[0]);
            Assert.Equal(new[] { "中国12月财新制造业PMI", "欧元区12月CPI年率初值", "美国上周初请失业金人数(万人)", "美国12月ISM制造业PMI" },
                Titles(screens[0], "navi_calendar_item_title"));
            Assert.Contains("RadioButton market \"行情\" [x]", screens[1]);
            Assert.Contains("> tap account_blue\nstart: LoginActivity", output);

            // The link the detail activity loaded is read from the transcript and must be the one
            // its WebView shows in screens[2].
            var url = Regex.Match(output, "> tap navi_news_list 1\nstart: NewsDetailActivity\nweb: (\\S+)").Groups[1].Value;
            Assert.Contains("WebView news_web_view " + url, screens[2]);

            Assert.Contains("RadioButton news \"资讯\" [x]", screens[3]);
            // View-more selects its own tab (#3 for news, #0 for the calendar), not the one picked
            // before leaving (2 and 3).
            Assert.Contains("#3 \"原油\" selected", screens[3]);
            Assert.Contains("RadioButton calendar \"日历\" [x]", screens[4]);
            Assert.Contains("#0 \"财经日历\" selected", screens[4]);
        }

        [Fact]
        public void NewsTabsLoadMoreRefreshAndDetail()
        {
            // the news file cache already full (10 files), its files older by second but not by millisecond
            var data = Path.Combine(Path.GetTempPath(), "news-" + Guid.NewGuid().ToString("N"));
            var cache = Directory.CreateDirectory(Path.Combine(data, "external/cache/NewsBaseCache")).FullName;
            for (int i = 0; i < 10; i++)
            {
                File.WriteAllText(Path.Combine(cache, "stale" + i), "[]");
                // Write times fall 0.999 s, 1.899 s, 2.799 s and on to 9.099 s past midnight:
                // whole seconds rise 0 to 9 while the millisecond parts fall 999, 899 down to 99,
                // so the file asserts below hold only if the cache ages files by their full time,
                // evicting stale0, the oldest, and keeping stale9.
                File.SetLastWriteTimeUtc(Path.Combine(cache, "stale" + i), new DateTime(2024, 1, 1).AddMilliseconds(i * 900 + 999));
            }
            string output;
            // The session runs on its own data folder, so the prefilled folder is the app's news
            // cache; the folder is deleted after the file checks.
            using (var phone = new PhoneSession("--data", data))
                output = phone.Send("tap android:id/button2", "tap news", "screen",
                    "scroll lv_newsbases", "screen", "scroll lv_newsbases", "screen", "refresh lv_newsbases", "screen", "scroll lv_newsbases",
                    "tap newsTabTv 1", "screen", "tap lv_newsbases 0", "tap nav_up",
                    "tap navigation", "tap news", "scroll lv_newsbases", "scroll lv_newsbases", "refresh lv_newsbases", "refresh lv_newsbases");
            Assert.False(File.Exists(Path.Combine(cache, "stale0")));
            Assert.True(File.Exists(Path.Combine(cache, "stale9")));
            Directory.Delete(data, true);
            var screens = Phone.Screens(output);
            // screens[0]: four news tabs with the first selected, read from the lines that start
            // with # and carry a quoted label.
            Assert.Equal(new[] { "#0 \"要闻\" selected", "#1 \"外汇\"", "#2 \"黄金\"", "#3 \"原油\"" },
                screens[0].Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("#") && l.Contains('"')).ToArray());
            var first = Titles(screens[0], "tv_news_title");
            Assert.Equal(20, first.Length);
            Assert.Equal("美联储维持利率不变", first[0]);
            // The first scroll appends five titles to the first twenty; the second finds nothing,
            // so the toast shows and the footer takes row #25; the refresh returns to the first
            // twenty, and tab 1 shows its own six.
            Assert.Equal(first.Concat(new[] { "美国消费者信心指数回落", "欧盟公布新一轮经济预测", "人民币中间价小幅调升", "铜价受需求预期提振", "市场静待非农数据" }),
                Titles(screens[1], "tv_news_title"));
            Assert.Contains("> scroll lv_newsbases\ntoast: 没有更多数据了", output);
            Assert.Contains("#25 TextView \"没有更多数据了\"", screens[2]);
            Assert.Equal(first, Titles(screens[3], "tv_news_title"));
            Assert.Equal(new[] { "欧元兑美元跌破1.04", "英镑走强受通胀数据支撑", "美元兑日元逼近158", "澳元承压于大宗商品走弱", "纽元反弹", "加元随油价回升" },
                Titles(screens[4], "tv_news_title"));
            Assert.Matches("> tap lv_newsbases 0\nstart: NewsDetailActivity\nweb: http://127.0.0.1:6007/mobile/news\\?id=\\S+\n> tap nav_up\nfinish: NewsDetailActivity", output);
            // The first load shows the no-more footer, which stops the second; and one toast at
            // most: the first view's pager no longer hears the view model.
            var afterReturn = output.Substring(output.LastIndexOf("> tap news"));
            Assert.Contains("> scroll lv_newsbases\n> scroll lv_newsbases\n> refresh", afterReturn);
            Assert.True(Regex.Matches(afterReturn, "toast:").Count <= 1, afterReturn);
        }

        [Fact]
        public void HomeMoreOpensItsCategoryAloneAndFailedLoadMoreRetriesFromFooter()
        {
            // A fresh data folder, so the news cache starts empty and holds only the lists loaded
            // in this session.
            var data = Path.Combine(Path.GetTempPath(), "trader-" + Guid.NewGuid().ToString("N"));
            using (var phone = new PhoneSession("--data", data))
            {
                var screen = Phone.LastScreen(phone.Send("tap android:id/button2", "tap navi_news_view_more", "screen"));
                Assert.Contains("#3 \"原油\" selected", screen);
                Assert.Equal(new[] { "油价受库存下降支撑", "OPEC产量小幅回落", "天然气价格走高", "布油跌破75美元", "美国原油库存意外增加" }, Titles(screen, "tv_news_title"));
                // each news list the app asked for is in its cache: the first tab's was not
                Assert.Equal(new[] { "oil" }, Directory.GetFiles(Path.Combine(data, "external/cache/NewsBaseCache")).Select(Path.GetFileName));

                phone.Send("tap newsTabTv 0");
                // With the server down the next page load fails; the finally restarts it even if
                // the send throws, for the retry below and for the other tests.
                _server.Stop();
                string output;
                try
                {
                    output = phone.Send("scroll lv_newsbases", "screen");
                }
                finally
                {
                    _server.Start();
                }
                Assert.Contains("> scroll lv_newsbases\ntoast: 网络异常，请检查网络", output);
                // The failure footer sits at row 20, just after the twenty loaded rows; tapping it
                // with the server back reloads, giving 25 titles and no failure text.
                Assert.Contains("#20 TextView \"加载失败，点击重试\"", Phone.LastScreen(output));
                output = phone.Send("tap lv_newsbases 20", "screen");
                Assert.DoesNotContain("crash:", output);
                screen = Phone.LastScreen(output);
                Assert.Equal(25, Titles(screen, "tv_news_title").Length);
                Assert.DoesNotContain("加载失败", screen);
            }
        }

        [Fact]
        public void CalendarDaysFiltersSortAndFourFormats()
        {
            string output;
            using (var phone = new PhoneSession())
            {
                // The asserts number screens from this Send on, so the transcript read at the end
                // holds the whole session: screens[0] is today's list, [1] the list after the
                // importance filter and time sort.
                phone.Send("tap android:id/button2", "tap calendar", "screen",
                    "tap calendar_importance_layout", "tap calendar_time_layout", "screen", "tap calendar_all_layout");
                // the next day picked while the server is down, then loaded from its fail view
                _server.Stop();
                try
                {
                    // calendar_tab 8 is the day after today's tab #7; its load fails, giving
                    // screens[2] the fail view and no titles.
                    phone.Send("tap calendar_tab 8", "screen");
                }
                finally
                {
                    _server.Start();
                }
                // Tapping the fail view reloads day 8 (screens[3]); tab 10, day +3, has no events
                // (screens[4]); the calendar's inner tabs 1 to 3 then give screens[5] to [9].
                output = phone.Send("tap layout_fail", "screen", "tap calendar_tab 10", "screen",
                    "tap FragmentCalendar_TabLayout 1", "screen", "scroll calendar_listview", "screen",
                    "tap FragmentCalendar_TabLayout 2", "refresh calendar_listview", "screen",
                    "tap FragmentCalendar_TabLayout 1", "scroll calendar_listview", "screen",
                    "tap FragmentCalendar_TabLayout 3", "tap country_list 2", "screen");
            }
            var screens = Phone.Screens(output);
            Assert.Matches("#7 selected\\s+TextView calendar_tab_date \"" + DateTime.Now.ToString("MM-dd") + "\"\\s+TextView calendar_tab_day_of_week \"今天\"", screens[0]);
            Assert.Single(Regex.Matches(screens[0], "\"今天\""));
            Assert.Equal(new[] { "中国12月财新制造业PMI", "欧元区12月CPI年率初值", "美国上周初请失业金人数(万人)", "美国12月ISM制造业PMI" },
                Titles(screens[0], "title"));
            Assert.Equal(new[] { "美国12月ISM制造业PMI", "欧元区12月CPI年率初值" }, Titles(screens[1], "title"));
            Assert.Empty(Titles(screens[2], "title"));
            Assert.Contains("TextView layout_fail \"加载失败，点击重试\"", screens[2]);
            // Both sides are sorted before comparing, so only which titles day 8 has is checked,
            // not their order.
            Assert.Equal(new[] { "美国12月失业率", "美国12月非农就业人数(万人)" }.OrderBy(t => t), Titles(screens[3], "title").OrderBy(t => t));
            Assert.Empty(Titles(screens[4], "title"));
            Assert.Contains("TextView layout_empty \"暂无数据\"", screens[4]);
            var banks = Titles(screens[5], "central_bank_information");
            Assert.Equal(20, banks.Length);
            Assert.Equal(new[] { "美联储主席鲍威尔讲话", "日本央行利率决议", "美联储利率决议" }, banks.Take(3));
            Assert.Matches("central_bank_country_name \"印度\"\\s+TextView central_bank_information \"印度央行利率决议\"", screens[5]);
            // The scroll on tab 1 appends six central bank items to the first twenty.
            var more = banks.Concat(new[] { "英国央行利率决议", "澳洲联储利率决议", "日本央行利率决议", "加拿大央行利率决议", "韩国央行利率决议", "新西兰联储利率决议" });
            Assert.Equal(more, Titles(screens[6], "central_bank_information"));
            Assert.Equal(new[] { "22.7", "3.6", "22.7" }, Titles(screens[7], "actual_value"));
            Assert.Equal(new[] { "美国非农就业人数(万人)" }, Titles(screens[7], "country_data_title").Distinct());
            // 央行动态 again after the pages beside it loaded their own lists
            Assert.Equal(more, Titles(screens[8], "central_bank_information"));
            Assert.Equal(new[] { "欧元区ZEW经济景气指数" }, Titles(screens[9], "country_value_data_name"));
        }

        [Fact]
        public void CalendarRefreshShowsRevisedValuesAndAPageWithNoCountryStillRefreshes()
        {
            // the calendar opened on a server with no countries and one nonfarm value at 4.1, then refreshed from the sample's 3.6
            var data = Path.Combine(Path.GetTempPath(), "calendar-" + Guid.NewGuid().ToString("N") + ".json");
            // The regex empties the country array up to its first closing bracket, and the nonfarm
            // value 3.6 becomes 4.1 so the later refresh has a change to show.
            File.WriteAllText(data, Regex.Replace(File.ReadAllText(_server.SampleData), "\"ListCalendarCountry\": \\[[^\\]]*\\]", "\"ListCalendarCountry\": []")
                .Replace("\"PublishValue\":3.6}", "\"PublishValue\":4.1}"));
            string output;
            PhoneSession phone = null;
            // The server is restarted on the edited file and the phone opens on it, so tab 2's
            // first dump, screens[0], shows 4.1.
            _server.Stop();
            try
            {
                _server.Start(data);
                phone = new PhoneSession();
                phone.Send("tap android:id/button2", "tap calendar", "tap FragmentCalendar_TabLayout 2", "screen");
            }
            finally
            {
                // back on the sample, for the refreshes below and for the other tests
                _server.Stop();
                _server.Start();
                File.Delete(data);
            }
            // After the refresh, screens[1] shows the sample's 3.6; tab 3 was loaded with no
            // countries, and its refresh must still finish quietly.
            using (phone)
                output = phone.Send("refresh calendar_listview", "screen", "tap FragmentCalendar_TabLayout 3", "refresh country_value_list");
            var screens = Phone.Screens(output);
            Assert.Equal(new[] { "22.7", "4.1", "22.7" }, Titles(screens[0], "actual_value"));
            Assert.Equal(new[] { "22.7", "3.6", "22.7" }, Titles(screens[1], "actual_value"));
            Assert.DoesNotContain("暂无更新", output);
            // Nothing may follow the country refresh but the wait line: no toast, crash or other
            // output.
            Assert.EndsWith("> refresh country_value_list\n> wait 0\n", output);
        }
    }
}
