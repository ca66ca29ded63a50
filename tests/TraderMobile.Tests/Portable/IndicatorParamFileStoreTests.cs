/*
 * Checks the indicator parameter store against the app's shipped argument file: each listed
 * chart's current parameter sets must compute without throwing, each default must sit inside its
 * range, the overlay names are checked, an edit reaches disk after Save, and unknown names throw
 * ArgumentException. Both tests share the one store that Open creates, so the edit made in the
 * first test stays in place for the second.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;
using TraderMobilePortableLib.Indicator.Interface;
using TraderMobilePortableLib.Indicator.Model;
using Xunit;

namespace TraderMobile.Tests.Portable
{
    /// <summary>
    /// The store is a process singleton: it reads the app's shipped asset, copied into one data
    /// folder, once for all the tests here.
    /// </summary>
    public class IndicatorParamFileStoreTests
    {
        /// <summary>
        /// The temporary data folder is disposed only at process exit, because the singleton store
        /// keeps using it after each test.
        /// </summary>
        static readonly TempFiles DataDir = new TempFiles();
        static readonly IndicatorParamFileStore Store = Open();

        static IndicatorParamFileStore Open([CallerFilePath] string here = "")
        {
            // CallerFilePath supplies this source file's path at compile time, so the asset is
            // found relative to the source tree rather than the build output.
            var asset = Path.Combine(Path.GetDirectoryName(here), "..", "..", "..", "005_TraderMobileDroid", "Assets", "indicator_args.json");
            // File.Copy throws if the target already exists; it runs once, since Open is called
            // only from the static initializer.
            File.Copy(asset, DataDir.GetDataFileDirectory() + "indicator_args.json");
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => DataDir.Dispose();
            return IndicatorParamFileStore.GetInstance(DataDir);
        }

        [Fact]
        public void ShippedArgs_FeedTheChartsAndAnEditIsSaved()
        {
            var charts = new Dictionary<string, IIndicatorCompute>
            {
                { "MA", new MAIndicatorCompute() }, { "EMA", new EMAIndicatorCompute() }, { "BOLL", new BOLLIndicatorCompute() },
                { "MACD", new MACDIndicatorCompute() }, { "RSI", new RSIIndicatorCompute() }, { "BIAS", new BIASIndicatorCompute() },
                { "PSY", new PSYIndicatorCompute() }
            };
            foreach (var chart in charts)
            {
                Assert.NotEmpty(Store.GetCurrentParameters(chart.Key));
                // Each current set is only computed; the check passes as long as none throws.
                foreach (var parameters in Store.GetCurrentParameters(chart.Key))
                    chart.Value.Compute(Bars.Of(10, 30, 20, 40), parameters);
                foreach (var arg in Store.GetDefaultKeys(chart.Key))
                {
                    var range = Store.GetRange(chart.Key, arg);
                    // range[0] is the low end and range[1] the high, both inclusive for
                    // Assert.InRange.
                    Assert.InRange(Store.GetDefault(chart.Key, arg), range[0], range[1]);
                }
            }
            Assert.Equal(new[] { "BOLL", "EMA", "MA" }, Store.GetOverlayIndicatorNames().OrderBy(n => n));

            // Sets Day in MA's first current set (index 0) to 7; Save then writes the file that is
            // read back below.
            Store.Update("MA", "Day", 0, 7);
            Store.Save();

            var saved = JObject.Parse(File.ReadAllText(DataDir.GetDataFileDirectory() + "indicator_args.json"));
            Assert.Equal(7, (double)saved["MA"]["Current"][0]["Day"]);
        }

        [Fact]
        public void UnknownIndicatorOrArgument_IsRejected()
        {
            Assert.Throws<ArgumentException>(() => Store.GetCurrentParameters("XYZ"));
            Assert.Throws<ArgumentException>(() => Store.Update("MA", "K", 0, 2));
        }
    }
}
