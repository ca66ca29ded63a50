// Test doubles for the portable tests: a chart config (in place of ChartConfigDroid), an
// IApiRequest that answers only the two reads these tests need from given data, and a tiny bar
// series. The file operation is TempFiles, shared with the other tests.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using PortableCSharpLib.WebApi;
using PortableTechnicalAnalysis;
using TraderMobilePortableLib.Interface;
using Xunit;

namespace TraderMobile.Tests.Portable
{
    class TestChartConfig : IChartConfig
    {
        public int InitNumbersOnScreen { get; set; }
        public int MinNumbersOnScreen { get; set; }
        public int ExtraNumbers { get; set; }
        public int NeededNumbers { get; set; }
        public int MinNumbersInChart { get; set; }
        public int MaxNumbersInChart { get; set; }
    }

    public class FakeApiRequest : DispatchProxy
    {
        Func<IQuoteBasic> _bars;
        List<Product> _products;

        public static IApiRequest For(Func<IQuoteBasic> bars = null, List<Product> products = null)
        {
            var api = Create<IApiRequest, FakeApiRequest>();
            var fake = (FakeApiRequest)(object)api;
            fake._bars = bars;
            fake._products = products;
            return api;
        }

        protected override object Invoke(MethodInfo method, object[] args)
        {
            switch (method.Name)
            {
                case "GetHistoricalQuoteAsync": return Task.FromResult(_bars());
                case "GetProductMetaAsync": return Task.FromResult(_products);
                default: throw new NotImplementedException(method.Name);
            }
        }
    }

    static class Bars
    {
        /// <summary>
        /// One-minute bars from time 0 with the given closes; open = close, high = close + 10,
        /// low = close - 10, volume 1.
        /// </summary>
        public static QuoteBasic Of(params double[] closes)
        {
            var qb = new QuoteBasic("EURUSD", 60);
            for (int i = 0; i < closes.Length; i++)
                qb.Add(i * 60, closes[i], closes[i] + 10, closes[i] - 10, closes[i], 1);
            return qb;
        }

        public static void AssertClose(IList<double> expected, IList<double> actual)
        {
            Assert.Equal(expected.Count, actual.Count);
            for (int i = 0; i < expected.Count; i++)
                Assert.Equal(expected[i], actual[i], 9);
        }
    }
}
