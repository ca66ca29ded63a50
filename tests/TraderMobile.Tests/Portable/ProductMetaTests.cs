using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using PortableTechnicalAnalysis;
using TraderMobilePortableLib.ProductMeta.Model;
using Xunit;

namespace TraderMobile.Tests.Portable
{
    /// <summary>
    /// ProductMeta is a process singleton; each test inits it over its own data folder with the
    /// built-in categories from a given product list.
    /// </summary>
    public class ProductMetaTests
    {
        static readonly List<Product> BuiltIn = new List<Product>
        {
            new Product("EURUSD", "欧元美元", "FX", "外汇"),
            new Product("GBPUSD", "英镑美元", "FX", "外汇"),
            new Product("XAUUSD", "黄金", "METAL", "贵金属")
        };

        [Fact]
        public async Task SelfSelectEdits_ComeFirstAndAreSavedAndReloaded()
        {
            using (var fileOp = new TempFiles())
            {
                var api = FakeApiRequest.For(products: BuiltIn);
                var meta = ProductMeta.Instance;
                await meta.Init(fileOp, api);

                // Each edit is saved in the background; like a user, wait for it before the next.
                void Edit(System.Action edit)
                {
                    int writes = fileOp.Writes;
                    edit();
                    Assert.True(SpinWait.SpinUntil(() => fileOp.Writes > writes, 5000));
                }
                Edit(() => meta.AddSelfSelect("A"));
                Edit(() => meta.AddSelfSelect("B"));
                Edit(() => meta.AddSymbol(0, "EURUSD"));
                Edit(() => meta.AddSymbol(0, "GBPUSD"));
                Edit(() => meta.AddSymbol(0, "XAUUSD"));
                Edit(() => meta.MoveSymbol(0, 2, 0));       // XAUUSD, EURUSD, GBPUSD
                Edit(() => meta.RemoveSymbols(0, 1));       // XAUUSD, GBPUSD
                Edit(() => meta.RemoveSelfSelect(1));       // B goes

                Assert.Equal(new[] { "A", "FX", "METAL" }, meta.GetCategorys());
                Assert.Equal(new[] { "XAUUSD", "GBPUSD" }, meta.GetSymbols(0));
                Assert.Equal(2, meta.GetCategoryIndexByName("METAL"));
                Assert.Equal("外汇", meta.GetCategoryDisplayName(1));
                Assert.Equal("GBPUSD", meta.GetSymbolByIndex(1, 1));

                await meta.Init(fileOp, api);
                Assert.Equal(new[] { "A", "FX", "METAL" }, meta.GetCategorys());
                Assert.Equal(new[] { "XAUUSD", "GBPUSD" }, meta.GetSymbols(0));
            }
        }
    }
}
