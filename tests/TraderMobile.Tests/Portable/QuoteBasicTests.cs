using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using PortableTechnicalAnalysis;
using TraderMobilePortableLib.Indicator.Model;
using TraderMobilePortableLib.Model;
using Xunit;

namespace TraderMobile.Tests.Portable
{
    public class QuoteBasicTests
    {
        [Fact]
        public void AppendBars_ReplacesTheSameBarFillsGapsAndMergesFinerBars()
        {
            var qb = new QuoteBasic("EURUSD", 60);
            qb.Add(0, 1, 2, 0.5, 1.5, 10);
            int changed = 0;
            qb.DataChanged += (q, added) => changed += added;

            var same = new QuoteBasic("EURUSD", 60);
            same.Add(0, 1, 3, 0.5, 2, 12);      // the bar at 0 again, now closed at 2
            same.Add(180, 2, 4, 2, 3, 5);       // two bars later
            Assert.Equal(3, qb.Append(same, -1, true, true));
            Assert.Equal(new long[] { 0, 60, 120, 180 }, qb.Time);
            Assert.Equal(new double[] { 2, 2, 2, 3 }, qb.Close);   // the gaps repeat the last close
            Assert.Equal(new double[] { 3, 2, 2, 4 }, qb.High);
            Assert.Equal(new double[] { 12, 0, 0, 5 }, qb.Volume);
            Assert.Equal(3, changed);

            var finer = new QuoteBasic("EURUSD", 30);
            finer.Add(120, 9, 9, 9, 9, 1);      // older than the last bar: skipped
            finer.Add(240, 3, 5, 2.5, 4, 1);
            finer.Add(270, 4, 6, 3.5, 5, 2);    // same minute as 240
            Assert.Equal(1, qb.Append(finer));
            Assert.Equal(new long[] { 0, 60, 120, 180, 240 }, qb.Time);
            // open 3, high max(5, 6), low min(2.5, 3.5), close 5, volume 1 + 2
            Assert.Equal(new double[] { 3, 6, 2.5, 5, 3 }, new[] { qb.Open[4], qb.High[4], qb.Low[4], qb.Close[4], qb.Volume[4] });
        }

        [Fact]
        public void AppendTicks_FoldsThemIntoBarsOfTheSeriesInterval()
        {
            var qb = new QuoteBasic("EURUSD", 60);
            qb.Add(60, 1, 1, 1, 1, 0);
            var ticks = new QuoteCapture("EURUSD");
            ticks.Add(30, 9);                   // before the last bar: ignored
            ticks.Add(75, 2);
            ticks.Add(90, 0.5);
            ticks.Add(110, 1.5);
            ticks.Add(250, 3);                  // 60 + 3 * 60 <= 250: the bar at 240

            Assert.Equal(1, qb.Append(ticks, 1, false, true));

            Assert.Equal(new long[] { 60, 240 }, qb.Time);
            // open kept, high max(1, 2, .5, 1.5), low .5, close the last tick
            Assert.Equal(new double[] { 1, 2, 0.5, 1.5 }, new[] { qb.Open[0], qb.High[0], qb.Low[0], qb.Close[0] });
            Assert.Equal(new double[] { 3, 3, 3, 3 }, new[] { qb.Open[1], qb.High[1], qb.Low[1], qb.Close[1] });
        }

        [Fact]
        public void ExtractFindAndClear_UseInclusiveEnds()
        {
            var qb = Bars.Of(1, 2, 3, 4);       // times 0, 60, 120, 180

            Assert.Equal(new long[] { 60, 120 }, qb.Extract(1, 2).Time);
            Assert.Equal(new long[] { 60, 120 }, qb.Extract(30L, 120L).Time);
            Assert.Equal(2, qb.FindIndexForGivenTime(120));
            Assert.Equal(-1, qb.FindIndexForGivenTime(130));
            Assert.Equal(2, qb.FindIndexForGivenTime(130, true));
            Assert.Equal(2, qb.FindIndexWhereTimeLocated(179));
            Assert.Equal(-1, qb.FindIndexWhereTimeLocated(240));   // past the last bar's minute

            qb.Clear(1, 2);
            Assert.Equal(new long[] { 0, 180 }, qb.Time);
            Assert.Equal(new double[] { 1, 4 }, qb.Close);
            qb.Clear(0L, 100L);
            Assert.Equal(new long[] { 180 }, qb.Time);
        }

        [Fact]
        public void AppendStreamThenLoadStream_GivesTheSameBars()
        {
            var qb = Bars.Of(1.1, 2.2, 3.3);
            var stream = new MemoryStream();
            qb.AppendStream(stream);
            stream.Position = 0;

            var loaded = new QuoteBasic("EURUSD", 60);
            loaded.Add(999, 0, 0, 0, 0, 0);
            loaded.LoadStream(stream);

            Assert.Equal(qb.Time, loaded.Time);
            Assert.Equal(qb.Open, loaded.Open);
            Assert.Equal(qb.High, loaded.High);
            Assert.Equal(qb.Low, loaded.Low);
            Assert.Equal(qb.Close, loaded.Close);
            Assert.Equal(qb.Volume, loaded.Volume);
        }

        [Fact]
        public void LoadStream_RejectsABadLine()
        {
            var stream = new MemoryStream(Encoding.UTF8.GetBytes("0,1,2,0.5,1.5,10\n60,1,2,x,1,1\n"));
            Assert.Throws<FileFormatNotSupportedException>(() => new QuoteBasic("EURUSD", 60).LoadStream(stream));
        }
    }

    public class QuoteBasicExtTests
    {
        /// <summary>
        /// The detail chart: history from the server, an indicator on it, then live ticks that
        /// open new bars, with the display window capped at 4 bars.
        /// </summary>
        [Fact]
        public async Task LiveTicks_ExtendTheBarsAndTheCachedIndicator()
        {
            using (var fileOp = new TempFiles())
            {
                var api = FakeApiRequest.For(bars: () => Bars.Of(10, 30, 20));
                var config = new TestChartConfig { NeededNumbers = 10, MinNumbersInChart = 3, MaxNumbersInChart = 4 };
                var ext = new QuoteBasicExt(fileOp, api, config);
                int updates = 0;
                ext.OnDataUpdated += sender => updates++;
                var day3 = new Dictionary<string, double> { { "Day", 3 } };

                var got = await ext.GetQuoteBasic("EURUSD", 60);
                Assert.Equal(new double[] { 10, 30, 20 }, got.Close);
                ext.AddIndicator("main", "MA0", new MAIndicatorCompute());
                // 10; (10+30)/2; (10+30+20)/3
                Bars.AssertClose(new double[] { 10, 20, 20 }, ext.ComputeIndicator("main", "MA0", day3)["MA"]);

                ext.AppendRealtimeData("EURUSD", 185, 40);    // opens the bar at 180
                Assert.Equal(1, updates);
                // ... (30+20+40)/3
                Bars.AssertClose(new double[] { 10, 20, 20, 30 }, ext.ComputeIndicator("main", "MA0", day3)["MA"]);

                ext.AppendRealtimeData("EURUSD", 305, 50);    // the bar at 300; the window drops bar 0
                // (10+30)/2 and the rest over 3 bars, ending (20+40+50)/3
                Bars.AssertClose(new double[] { 20, 20, 30, 110.0 / 3 }, ext.ComputeIndicator("main", "MA0", day3)["MA"]);

                // 5 min: the ticks fold into the bar at 0 and open the bar at 300, in the window and
                // in the indicator alike, which was added once for both series
                Assert.Equal(new double[] { 40, 50 }, (await ext.GetQuoteBasic("EURUSD", 300)).Close);
                Bars.AssertClose(new double[] { 40, 45 }, ext.ComputeIndicator("main", "MA0", day3)["MA"]);

                // and back: the window is rebuilt from the last 3 bars, not updated from the
                // 4 values cached before
                await ext.GetQuoteBasic("EURUSD", 60);
                ext.AddIndicator("main", "MA0", new MAIndicatorCompute());
                Bars.AssertClose(new double[] { 20, 30, 110.0 / 3 }, ext.ComputeIndicator("main", "MA0", day3)["MA"]);
            }
        }

        [Fact]
        public async Task BarsTheServerGainedReachTheWindowAndTheIndicator()
        {
            using (var fileOp = new TempFiles())
            {
                IQuoteBasic served = Bars.Of(10, 20, 30, 40);
                var ext = new QuoteBasicExt(fileOp, FakeApiRequest.For(bars: () => served), new TestChartConfig { NeededNumbers = 10, MinNumbersInChart = 3, MaxNumbersInChart = 4 });
                var day2 = new Dictionary<string, double> { { "Day", 2 } };
                Assert.Equal(new double[] { 20, 30, 40 }, (await ext.GetQuoteBasic("EURUSD", 60)).Close);
                ext.AddIndicator("main", "MA0", new MAIndicatorCompute());
                Bars.AssertClose(new double[] { 15, 25, 35 }, ext.ComputeIndicator("main", "MA0", day2)["MA"]);

                served = Bars.Of(10, 20, 30, 40, 50, 60).Extract(4, 5);    // the server gained 240 and 300
                Assert.Equal(new double[] { 40, 50, 60 }, (await ext.GetQuoteBasic("EURUSD", 60)).Close);
                Bars.AssertClose(new double[] { 35, 45, 55 }, ext.ComputeIndicator("main", "MA0", day2)["MA"]);
            }
        }

        /// <summary>
        /// Two series saved when one detail screen stops load back in the next run, which adds only
        /// what the server gained.
        /// </summary>
        [Fact]
        public async Task SavedSeriesLoadBackInTheNextRun()
        {
            using (var fileOp = new TempFiles())
            {
                IQuoteBasic served = Bars.Of(10, 20, 30, 40);
                var config = new TestChartConfig { NeededNumbers = 10, MinNumbersInChart = 10, MaxNumbersInChart = 10 };
                var first = new QuoteBasicExt(fileOp, FakeApiRequest.For(bars: () => served), config);
                await first.GetQuoteBasic("EURUSD", 60);
                await first.GetQuoteBasic("EURUSD", 120);
                first.Save();

                served = Bars.Of(10, 20, 30, 40, 50).Extract(4, 4);        // only the bar at 240 is new
                var next = new QuoteBasicExt(fileOp, FakeApiRequest.For(bars: () => served), config);
                Assert.Equal(new double[] { 10, 20, 30, 40, 50 }, (await next.GetQuoteBasic("EURUSD", 60)).Close);
                Assert.Equal(new double[] { 20, 40, 50 }, (await next.GetQuoteBasic("EURUSD", 120)).Close);
            }
        }
    }
}
