/*
 * Drives the trading app on a device with scripted command strings and checks the text dumps of
 * its screens: the market tab's categories, quotes and sorting, self-select groups and their
 * limits, and the detail screen's charts, gestures and indicator settings. Each test joins the
 * shared prefixes, such as dismissing the update dialog and opening the market tab, with its own
 * steps. Output is split on "> screen" markers or read through Phone.LastScreen. Tests that need
 * live prices keep one PhoneSession open and post quotes between sends, so the running app sees
 * them.
 */
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace TraderMobile.Tests.Device
{
    /// <summary>
    /// Market jobs on the device: the market tab, self-select groups and the symbol detail screen,
    /// on the sample data and quotes posted to the server's feed.
    /// </summary>
    [Collection("Device")]
    public class MarketTests
    {
        // the update dialog's "later", then the market tab (forex first)
        static readonly string[] ToMarket = { "tap android:id/button2", "tap market" };

        // EURUSD into a new group "我的" from its detail screen's dialog, then back
        static readonly string[] NewGroupWithEurusd = { "tap market_page_list 0", "tap selfSelectOp", "tap newSelfSelect",
            "type self_select_category_name 我的", "tap new_self_select_ok", "tap selfSelectListView 0", "tap okView", "back" };

        /// <summary>
        /// Flattens the command arrays in the order given, so shared prefixes such as ToMarket
        /// always run before a test's own steps.
        /// </summary>
        static string[] Commands(params string[][] parts) => parts.SelectMany(p => p).ToArray();

        /// <summary>
        /// Returns the quoted text after every occurrence of the view id followed by a space, in
        /// the order the rows appear in the dump; a view with empty text yields an empty string,
        /// and an id not on screen yields an empty array.
        /// </summary>
        static string[] Names(string screen, string id) => Regex.Matches(screen, id + " \"([^\"]*)\"").Select(m => m.Groups[1].Value).ToArray();

        /// <summary>
        /// Price and yesterday's close go into the JSON unquoted, as numbers, so they must be valid
        /// numeric literals; the day's open and low repeat yesterday's close and the high repeats
        /// the price.
        /// </summary>
        static void PostQuote(string symbol, string price, string yesterdayClose)
        {
            // The post blocks on Result, and EnsureSuccessStatusCode throws if the feed answers
            // with a non-success status, which fails the test at once.
            using (var http = new HttpClient())
                http.PostAsync("http://127.0.0.1:6003/feed", new StringContent($"{{\"Symbol\":\"{symbol}\",\"CurrentPrice\":{price},"
                    + $"\"YesterdayClose\":{yesterdayClose},\"DayOpen\":{yesterdayClose},\"DayHigh\":{price},\"DayLow\":{yesterdayClose}}}")).Result.EnsureSuccessStatusCode();
        }

        [Fact]
        public void MarketTabShowsCategoriesWithLiveQuotesAndSortsByPrice()
        {
            using (var phone = new PhoneSession())
            {
                // 今开 picked on 外汇 stays there: 能源 keeps its own 涨跌
                var screen = Phone.LastScreen(phone.Send(Commands(ToMarket, new[] { "tap market_page_list_spinner", "tap market_page_list 3", "tap MarketPage_TabLayout 2", "screen" })));
                // The three category tabs come in this order, and the energy tab is the selected
                // one.
                Assert.Matches("#0 \"外汇\"\\s+#1 \"贵金属\"\\s+#2 \"能源\" selected", screen);
                Assert.Equal(new[] { "美原油", "布伦特原油" }, Names(screen, "market_page_list_item_name"));
                // No quote has been posted yet, so both rows show the placeholder price.
                Assert.Equal(new[] { "--.--", "--.--" }, Names(screen, "market_page_list_item_price"));

                PostQuote("USOIL", "71.35", "70.10");
                PostQuote("UKOIL", "74.80", "75.60");
                // Each pattern ties a row's name to its price and its change: 71.35 − 70.10 = 1.25
                // in the colour used for a rise, and 74.80 − 75.60 = −0.80 in the colour used for
                // a fall.
                phone.ScreenShowing("美原油\"\\s+TextView market_page_list_item_price \"71.35\" colour #ff2e9e48\\s+TextView market_page_list_item_others \"1.25\" colour #ff2e9e48",
                    "布伦特原油\"\\s+TextView market_page_list_item_price \"74.80\" colour #ffe53935\\s+TextView market_page_list_item_others \"-0.80\" colour #ffe53935");
                // A send with no commands still returns the session's output, which must show no
                // crash after the quotes were redrawn.
                Assert.DoesNotContain("crash:", phone.Send());

                // The first tap on the sort header puts the higher price first (74.80 before
                // 71.35). The second tap restores the earlier order, which here is also ascending.
                Assert.Equal(new[] { "布伦特原油", "美原油" }, Names(Phone.LastScreen(phone.Send("tap market_page_list_sort", "screen")), "market_page_list_item_name"));
                Assert.Equal(new[] { "美原油", "布伦特原油" }, Names(Phone.LastScreen(phone.Send("tap market_page_list_sort", "screen")), "market_page_list_item_name"));
            }
        }

        [Fact]
        public void SelfSelectGroupFilledFromDetailDialogIsEditedByDeleteAndDrag()
        {
            // Once the group exists it takes tab 0, so tab 1 is the forex list; its row 2 is added
            // to the same group. Afterwards the group is reordered by a drag, then by the
            // move-to-top icon, and then loses one ticked symbol.
            var output = Phone.Run(Commands(ToMarket, NewGroupWithEurusd, new[] {
                "tap MarketPage_TabLayout 1", "tap market_page_list 2", "tap selfSelectOp", "tap selfSelectListView 0", "tap okView", "back",
                "tap MarketPage_TabLayout 0", "screen", "tap market_page_list_selfselect_edit", "drag self_select_edit_list 1 0", "screen",
                "tap item_self_selection_symbol_promotion_image 1", "tap nav_up", "screen", "tap market_page_list_selfselect_edit",
                "tap self_select_edit_list 1", "tap self_select_delete_symbol", "tap android:id/button1", "screen", "tap nav_up", "screen" }));
            Assert.Contains("toast: 创建自选分类成功", output);
            Assert.Contains("toast: 自选添加成功", output);
            // Splitting on the screen marker leaves the output before the first screen at index 0,
            // so screens[1] is the first dump.
            var screens = output.Split("> screen");
            // The new group becomes the first tab, ahead of forex, and is selected.
            Assert.Matches("#0 \"我的\" selected\\s+#1 \"外汇\"", screens[1]);
            Assert.Equal(new[] { "欧元美元", "美元日元" }, Names(screens[1], "market_page_list_item_name"));
            // Dragging row 1 onto row 0 in the edit list swaps the two symbols.
            Assert.Equal(new[] { "美元日元", "欧元美元" }, Names(screens[2], "item_self_selection_symbol_name"));
            // row 1's move-to-top icon, kept after the edit screen closes
            Assert.Equal(new[] { "欧元美元", "美元日元" }, Names(screens[3], "market_page_list_item_name"));
            // After the move to top, row 1 of the edit list is 美元日元, so ticking and deleting it
            // leaves one symbol.
            Assert.Equal(new[] { "欧元美元" }, Names(screens[4], "item_self_selection_symbol_name"));
            // The deletion also reaches the market tab's list once the edit screen closes.
            Assert.Equal(new[] { "欧元美元" }, Names(screens[5], "market_page_list_item_name"));
        }

        [Fact]
        public void NewGroupWithEmptyNameIsRefused()
        {
            var output = Phone.Run(Commands(ToMarket, new[] { "tap market_page_list 0", "tap selfSelectOp", "tap newSelfSelect", "tap new_self_select_ok", "screen" }));
            // The toast must come directly after the OK tap, and the name field still being on
            // screen shows that the dialog stayed open.
            Assert.Contains("> tap new_self_select_ok\ntoast: 请输入自选分类名称", output);
            Assert.Contains("EditText self_select_category_name", Phone.LastScreen(output));
        }

        [Fact]
        public void NewGroupWithTakenNameIsRefused()
        {
            var output = Phone.Run(Commands(ToMarket, new[] { "tap market_page_list 0", "tap selfSelectOp",
                "tap newSelfSelect", "type self_select_category_name A", "tap new_self_select_ok",
                "tap newSelfSelect", "type self_select_category_name A", "tap new_self_select_ok" }));
            // Only the second attempt with the same name gets this toast right after its OK tap.
            Assert.Contains("> tap new_self_select_ok\ntoast: 分类名称已存在", output);
        }

        [Fact]
        public void FourthGroupIsRefused()
        {
            var output = Phone.Run(Commands(ToMarket, new[] { "tap market_page_list 0", "tap selfSelectOp",
                "tap newSelfSelect", "type self_select_category_name A", "tap new_self_select_ok",
                "tap newSelfSelect", "type self_select_category_name B", "tap new_self_select_ok",
                "tap newSelfSelect", "type self_select_category_name C", "tap new_self_select_ok", "tap newSelfSelect" }));
            // After three groups exist, tapping the new-group button is refused with a toast
            // straight away.
            Assert.Contains("> tap newSelfSelect\ntoast: 最多只能创建3个自选分类", output);
        }

        [Fact]
        public void DeletingWithNoSymbolTickedIsRefused()
        {
            var output = Phone.Run(Commands(ToMarket, NewGroupWithEurusd, new[] { "tap market_page_list_selfselect_edit", "tap self_select_delete_symbol", "screen" }));
            // Deleting with nothing ticked only shows a toast: the next screen is still the edit
            // activity.
            Assert.Contains("> tap self_select_delete_symbol\ntoast: 请选择要删除的产品\n> screen\nactivity SelfSelectEditActivity", output);
        }

        [Fact]
        public void DetailChartsEachIntervalAsLineAndCandle()
        {
            var commands = Commands(ToMarket, new[] { "tap market_page_list 0", "screen" });
            // Adds a tap and a dump for each interval tab from 1 to 7, so screens 1 to 8 belong to
            // tabs 0 to 7.
            for (int tab = 1; tab < 8; tab++) commands = Commands(commands, new[] { "tap timeTypeTabs " + tab, "screen" });
            // Switching the chart type to candle and going back to tab 0 produces the ninth dump.
            var screens = Phone.Run(Commands(commands, new[] { "tap chartTypeSettingView", "tap chartList 1", "tap timeTypeTabs 0", "screen" })).Split("> screen");
            // EURUSD has 40 bars of 60 s, 3600 s and 1 day; 5, 15 and 30 min are folded from 60 s
            var counts = new[] { "40", "8", "3", "2", "40", "40", "\\d", "\\d" };
            // Forty 60 s bars span 40 minutes, which fold into 8 bars of 5 min, 3 of 15 min and 2
            // of 30 min. The indicator chart must show the same count in its two lines and its
            // bars. The last two tabs only need a single digit.
            for (int tab = 0; tab < 8; tab++)
                Assert.Matches($"sourceChart \\[line {counts[tab]}, [^\\n]+\\n(.+\\n)+  CombinedChart indicatorChart \\[line {counts[tab]}, {counts[tab]}; bar {counts[tab]}\\]", screens[tab + 1]);
            // In candle mode the candle series is listed before the overlay lines.
            Assert.Contains("sourceChart [candle 40; line 40, ", screens[9]);
        }

        [Fact]
        public void DetailFollowsLiveQuotesAndShowsThemInQuoteInfo()
        {
            using (var phone = new PhoneSession())
            {
                // XAUUSD's 60 s bars folded: 3 of 15 min, 8 of 5 min, the last one before today
                Assert.Contains("sourceChart [line 3, ", Phone.LastScreen(phone.Send(Commands(ToMarket, new[] { "tap MarketPage_TabLayout 1", "tap market_page_list 0", "tap timeTypeTabs 2", "screen" }))));
                PostQuote("XAUUSD", "2650.5", "2640.1");
                // (2650.5 − 2640.1) / 2640.1 ≈ 0.00394, shown as +0.39% in the colour used for a
                // rise.
                phone.ScreenShowing("currentPriceView \"2650.5\" colour #ff2e9e48", "percentFloatView \"\\+0.39%\" colour #ff2e9e48");
                // 15 min bars come from fetched history alone: the tick's redraw, had it been
                // appended, would have settled before this screen
                Assert.Contains("sourceChart [line 3, ", Phone.LastScreen(phone.Send("screen")));
                // Tab 1 switches to 5 min, which has 8 folded bars before any tick.
                Assert.Contains("sourceChart [line 8, ", Phone.LastScreen(phone.Send("tap timeTypeTabs 1", "screen")));
                PostQuote("XAUUSD", "2651.5", "2640.1");
                // on 5 min the tick makes a new bar
                phone.ScreenShowing("sourceChart \\[line 9, ");
                // Opening the quote info must not crash, and its previous close shows the
                // yesterday's close from the posted quote.
                var output = phone.Send("tap quoteInfoView", "screen");
                Assert.DoesNotContain("crash:", output);
                Assert.Contains("TextView prev_close_value \"2640.1\"", Phone.LastScreen(output));
            }
        }

        [Fact]
        public void LongPressOnCandleShowsItsValuesUntilReleased()
        {
            // The press lands on candle 38, and the dump is taken before the release.
            var screens = Phone.Screens(Phone.Run(Commands(ToMarket, new[] { "tap market_page_list 0", "tap chartTypeSettingView", "tap chartList 1",
                "press sourceChart 38", "screen", "release sourceChart", "screen" })));
            // EURUSD's 60 s bar 38: open 1.0337, high 1.0342, low 1.0336, close 1.034; its time on the marker and in the block
            Assert.Matches("zoom 7x1 entries 36-42 highlight 38 marker \"(\\d\\d-\\d\\d \\d\\d:\\d\\d)\"\\s+LinearLayout highlightInfoBlock\\s+"
                + "TextView openPrice \"1.0337\" colour #ff2e9e48\\s+TextView closePrice \"1.034\" colour #ff2e9e48\\s+TextView topPrice \"1.0342\" colour #ff2e9e48\\s+"
                + "TextView bottomPrice \"1.0336\" colour #ff2e9e48\\s+TextView floatRange \"0.03%\" colour #ff2e9e48\\s+TextView timeStamp \"\\1\"", screens[0]);
            // After the release, both the info block and the chart's highlight are gone.
            Assert.DoesNotContain("highlightInfoBlock", screens[1]);
            Assert.DoesNotContain("highlight ", screens[1]);
        }

        [Fact]
        public void PanPinchAndDoubleTapOnEitherChartMoveTheOther()
        {
            var screens = Phone.Screens(Phone.Run(Commands(ToMarket, new[] { "tap market_page_list 0",
                "pan sourceChart 540", "screen", "pinch indicatorChart 0.5", "screen", "doubletap sourceChart", "screen" })));
            // A pinch of 0.5 halves the 7x zoom to 3.5x and widens the window from 33‑39 to 30‑42.
            // The double tap then scales both axes by 1.4, giving 4.9x1.4.
            var views = new[] { "zoom 7x1 entries 33-39", "zoom 3.5x1 entries 30-42", "zoom 4.9x1.4 entries 32-40" };
            // Each pattern requires both charts, in one dump, to show the same zoom and the same
            // visible entries.
            for (int i = 0; i < 3; i++)
                Assert.Matches($"(?m)sourceChart \\[[^\\]]+\\] {views[i]}\\n(.+\\n)+  CombinedChart indicatorChart \\[[^\\]]+\\] {views[i]}$", screens[i]);
        }

        [Fact]
        public void OverlayIndicatorsRemovedAddedAndChangedInEditScreen()
        {
            var screens = Phone.Run(Commands(ToMarket, new[] { "tap market_page_list 0", "tap sourceChartSetting", "tap tv_add_delete", "type skbar_value 10", "tap nav_up", "screen",
                "tap sourceChartSetting", "type skbar_value 110", "tap tv_add_delete", "screen", "back", "screen" })).Split("> screen");
            // MA's three lines gone, EMA's first period 2 + 10, BOLL's three lines kept; then EMA's first period 2 + 110 and one MA line back
            Assert.Contains("sourceChart [line 40, 40, 40, 40, 40, 40, 40; legend EMA-12 EMA-10 EMA-20]", screens[1]);
            // The period is the seek bar value plus 2. With that offset, the bar's maximum of 118
            // allows periods up to 120.
            Assert.Contains("TextView tv_value \"112\"\n      TextView tv_delete \"删除\"\n      SeekBar skbar_value 110/118", screens[2]);
            // Re-adding MA brings back one line, so there are eight lines, and MA-5 comes first in
            // the legend.
            Assert.Contains("sourceChart [line 40, 40, 40, 40, 40, 40, 40, 40; legend MA-5 EMA-112 EMA-10 EMA-20]", screens[3]);
        }

        [Fact]
        public void LowerIndicatorsSwitchByTabAndRedrawWithSavedParameters()
        {
            var screens = Phone.Run(Commands(ToMarket, new[] { "tap market_page_list 0", "screen", "tap indicatorTypeTabs 1", "screen", "tap indicatorTypeTabs 2", "screen",
                "tap indicatorTypeTabs 3", "screen", "tap indicatorSetting", "type seek_bar 20", "tap saveBtn", "screen" })).Split("> screen");
            // The first tab's indicator has two lines and one bar series.
            Assert.Contains("indicatorChart [line 40, 40; bar 40]", screens[1]);
            Assert.Contains("indicatorChart [line 40, 40, 40; legend RSI-6 RSI-12 RSI-24]", screens[2]);
            Assert.Contains("indicatorChart [line 40, 40, 40; legend BIAS-6 BIAS-12 BIAS-24]", screens[3]);
            Assert.Contains("indicatorChart [line 40; legend PSY-12]", screens[4]);
            // The saved seek bar value of 20 gives a period of 22, the same offset of 2 as the
            // overlay periods.
            Assert.Contains("indicatorChart [line 40; legend PSY-22]", screens[5]);
        }
    }
}
