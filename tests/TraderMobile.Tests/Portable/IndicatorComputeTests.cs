using System;
using System.Collections.Generic;
using System.Linq;
using TraderMobilePortableLib.Indicator.Interface;
using TraderMobilePortableLib.Indicator.Model;
using Xunit;

namespace TraderMobile.Tests.Portable
{
    public class IndicatorComputeTests
    {
        static Dictionary<string, double> P(params object[] nameValues)
        {
            var p = new Dictionary<string, double>();
            for (int i = 0; i < nameValues.Length; i += 2)
                p.Add((string)nameValues[i], Convert.ToDouble(nameValues[i + 1]));
            return p;
        }

        // Closes 10, 30, 20, 40 (high = close + 10, low = close - 10).
        public static IEnumerable<object[]> HandChecked()
        {
            // 10; (10+30)/2; (10+30+20)/3; (30+20+40)/3
            yield return new object[] { new MAIndicatorCompute(), P("Day", 3), "MA", new double[] { 10, 20, 20, 30 } };
            // k = 2/(3+1) = .5: 10; .5*30+.5*10; .5*20+.5*20; .5*40+.5*20
            yield return new object[] { new EMAIndicatorCompute(), P("Day", 3), "EMA", new double[] { 10, 20, 20, 30 } };
            // MB over 2 bars 10, 20, 25, 30; deviation 0, 10, 5, 10; UP = MB + 3 * deviation
            yield return new object[] { new BOLLIndicatorCompute(), P("Day", 2, "K", 3), "UP", new double[] { 10, 50, 40, 60 } };
            // MA(3) 10, 20, 20, 30; (close - MA) / MA * 100
            yield return new object[] { new BIASIndicatorCompute(), P("Day", 3), "BIAS", new double[] { 0, 50, 0, 100.0 / 3 } };
            // 50; rise 20 fall 0; last two changes +20 -10: RS 2; then -10 +20: RS 2
            yield return new object[] { new RSIIndicatorCompute(), P("Day", 2), "RSI", new double[] { 50, 100, 200.0 / 3, 200.0 / 3 } };
            // 50; 1 rise of 1; 1 rise of 2; last two changes down, up: 1 of 2
            yield return new object[] { new PSYIndicatorCompute(), P("Day", 2), "PSY", new double[] { 50, 100, 50, 50 } };
            // DIF = EMA(1) - EMA(3) = 0, 10, 0, 10; DEM (k .5) = 0, 5, 2.5, 6.25; OSC = DIF - DEM
            yield return new object[] { new MACDIndicatorCompute(), P("Short", 1, "Long", 3, "M", 3), "OSC", new double[] { 0, 5, -2.5, 3.75 } };
        }

        [Theory]
        [MemberData(nameof(HandChecked))]
        public void Compute_GivesHandCheckedValues(IIndicatorCompute compute, Dictionary<string, double> p, string key, double[] expected)
        {
            Bars.AssertClose(expected, compute.Compute(Bars.Of(10, 30, 20, 40), p)[key]);
        }

        public static IEnumerable<object[]> AllComputes()
        {
            yield return new object[] { new MAIndicatorCompute(), P("Day", 3), P("Day", 0) };
            yield return new object[] { new EMAIndicatorCompute(), P("Day", 3), P("Day", -1) };
            yield return new object[] { new BOLLIndicatorCompute(), P("Day", 3, "K", 3), P("Day", 0, "K", 3) };
            yield return new object[] { new BIASIndicatorCompute(), P("Day", 3), P("Day", 0) };
            yield return new object[] { new RSIIndicatorCompute(), P("Day", 3), P("Day", 0) };
            yield return new object[] { new PSYIndicatorCompute(), P("Day", 3), P("Day", 0) };
            yield return new object[] { new MACDIndicatorCompute(), P("Short", 2, "Long", 3, "M", 2), P("Short", -1, "Long", 3, "M", 2) };
        }

        public static IEnumerable<object[]> Updates()
        {
            return AllComputes().Select(row => new[] { row[0], row[1] });
        }

        /// <summary>
        /// The chart computes over its window (here from bar 1), then updates the cached result as
        /// the live bar moves and new bars come: that must give what a fresh compute gives.
        /// </summary>
        [Theory]
        [MemberData(nameof(Updates))]
        public void Update_AfterTheLiveBarMovesAndBarsFollow_MatchesAFreshCompute(IIndicatorCompute compute, Dictionary<string, double> p)
        {
            var result = compute.Compute(Bars.Of(10, 30, 25), 1, 2, p);
            var longer = Bars.Of(10, 30, 20, 40, 50, 35);

            compute.Update(longer, 1, 5, p, result);

            var fresh = compute.Compute(longer, 1, 5, p);
            foreach (var key in fresh.Keys.Where(k => !k.Contains("_")))
                Bars.AssertClose(fresh[key], result[key]);
        }

        /// <summary>
        /// A window of one bar past bar 0 holds a real value, not bar 0's neutral one; its update
        /// must carry the changes before it.
        /// </summary>
        [Theory]
        [MemberData(nameof(Updates))]
        public void Update_FromOneStoredValuePastBarZero_MatchesAFreshCompute(IIndicatorCompute compute, Dictionary<string, double> p)
        {
            var longer = Bars.Of(10, 30, 20, 40, 50, 35);
            var result = compute.Compute(longer, 2, 2, p);

            compute.Update(longer, 2, 5, p, result);

            var fresh = compute.Compute(longer, 2, 5, p);
            foreach (var key in fresh.Keys.Where(k => !k.Contains("_")))
                Bars.AssertClose(fresh[key], result[key]);
        }

        /// <summary>
        /// EMA and MACD start their smoothing at the first bar of the range; the window
        /// indicators must give from a later start (as the chart's window does) what they give
        /// for the whole series.
        /// </summary>
        [Theory]
        [MemberData(nameof(Windowed))]
        public void Compute_FromAStartPastTheFirstWindow_MatchesTheWholeSeries(IIndicatorCompute compute, Dictionary<string, double> p)
        {
            var qb = Bars.Of(10, 30, 20, 40, 50, 35);
            var tail = compute.Compute(qb, 4, 5, p);
            foreach (var whole in compute.Compute(qb, p))
                Bars.AssertClose(whole.Value.Skip(4).ToList(), tail[whole.Key]);
        }

        public static IEnumerable<object[]> Windowed()
        {
            return Updates().Where(row => !(row[0] is EMAIndicatorCompute || row[0] is MACDIndicatorCompute));
        }

        [Theory]
        [MemberData(nameof(AllComputes))]
        public void ComputeAndUpdate_RejectBadRangeParametersAndOldValue(IIndicatorCompute compute, Dictionary<string, double> p, Dictionary<string, double> bad)
        {
            var qb = Bars.Of(10, 30, 20, 40);
            Assert.Throws<ArgumentException>(() => compute.Compute(qb, 2, 1, p));
            Assert.Throws<ArgumentException>(() => compute.Compute(qb, bad));
            Assert.Throws<ArgumentException>(() => compute.Update(qb, p, new Dictionary<string, IList<double>>()));
        }
    }
}
