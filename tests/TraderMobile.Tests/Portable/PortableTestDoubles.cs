// Test doubles for the portable tests: a file operation over a temp folder (in place of 005's
// FileOperationDroid), a chart config (in place of ChartConfigDroid), an IApiRequest that answers
// only the two reads these tests need from given data, and a tiny bar series.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using PortableCSharpLib.WebApi;
using PortableTechnicalAnalysis;
using PortableTechnicalAnalysis.Interface;
using TraderMobilePortableLib.Interface;
using Xunit;

namespace TraderMobile.Tests.Portable
{
    class TempFileOperation : IFileOperation, IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "tm-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        public TempFileOperation() { Directory.CreateDirectory(Root); }

        public long GetFileLastModifiedTimeUtc(string filepath) { return File.GetLastWriteTimeUtc(filepath).Ticks; }
        public string ReadFile(string filepath) { return File.ReadAllText(filepath); }
        public bool IsFileExists(string filepath) { return File.Exists(filepath); }
        public int Writes;

        public void WriteFile(string filepath, string content) { lock (this) { File.WriteAllText(filepath, content); Writes++; } }
        public string GetDataFileDirectory() { return Root; }
        public string GetCacheFileDirectory() { return Root; }
        public char GetPathSeperator() { return Path.DirectorySeparatorChar; }
        public void CreateDirectory(string path) { Directory.CreateDirectory(path); }
        public IEnumerable<string> EnumerateFiles(string path) { return Directory.EnumerateFiles(path); }
        public void DeleteFile(string path) { File.Delete(path); }
        public void Dispose() { try { Directory.Delete(Root, true); } catch (IOException) { } }
    }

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
