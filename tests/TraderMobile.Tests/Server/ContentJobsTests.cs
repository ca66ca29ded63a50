using System.Threading.Tasks;
using TraderMobilePortableLib.ProductMeta.Model;
using Xunit;

namespace TraderMobile.Tests.Server
{
    /// <summary>
    /// The product meta the market jobs rest on, loaded from the stand-in serving the sample file.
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
    }
}
