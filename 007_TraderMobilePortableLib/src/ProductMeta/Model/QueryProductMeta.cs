/*
 * Fetches the product list from the server and turns it into the category and symbol index tables
 * held by QueryProductMetaBase, storing display names here. Init must complete before any lookup;
 * until then every table is empty.
 */
using PortableCSharpLib;
using PortableCSharpLib.WebApi;
using PortableTechnicalAnalysis;
using PortableTechnicalAnalysis.Interface;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TraderMobilePortableLib.Exception;
using TraderMobilePortableLib.ProductMeta.Interface;

namespace TraderMobilePortableLib.ProductMeta.Model
{
    class QueryProductMeta : QueryProductMetaBase
    {
        public const string CATEGORY_FILENAME = "category.json"; //缓存元数据时的文件名

        private Dictionary<string, string> _symbolToSymbolDisplayName; // symbol和symbol显示名之间的关系
        private Dictionary<string, string> _categoryToCategoryDiaplayName; // category和category显示名之间的关系
        private IFileOperation _iFileOperation;
        private IApiRequest _apiRequest;

        public QueryProductMeta(IFileOperation fileOp, IApiRequest apiRequest)
        {
            _iFileOperation = fileOp;
            _apiRequest = apiRequest;
            _symbolToSymbolDisplayName = new Dictionary<string, string>();
            _categoryToCategoryDiaplayName = new Dictionary<string, string>();
        }

        /// <summary>
        /// A null product list raises ServerInternalErrorException and leaves the tables empty.
        /// </summary>
        public async Task Init(int timeout = 5000)
        {
            List<Product> productList = await _apiRequest.GetProductMetaAsync(null, Client.BusinessType.TraderMobile, timeout);
            if (productList == null)
            {
                throw new ServerInternalErrorException("init Product meta error");
            }

            ConvertToMeta(productList);
        }

        /// <summary>
        /// Resolves the index to a category name, then the name to its display name.
        /// </summary>
        public override string GetCategoryDisplayName(int categoryIndex)
        {
            VerifyCategoryIndex(categoryIndex);
            return _categoryToCategoryDiaplayName[_categoryAndIndex[categoryIndex]];
        }

        /// <summary>
        /// An unknown symbol raises ArgumentException instead of returning null.
        /// </summary>
        public override string GetSymbolDisplayName(string symbol)
        {
            if (symbol == null)
            {
                throw new ArgumentNullException("symbol");
            }
            if (_symbolToSymbolDisplayName.ContainsKey(symbol))
            {
                return _symbolToSymbolDisplayName[symbol];
            }
            throw new ArgumentException("找不到symbol对应的显示名: " + symbol);
        }

        /// <summary>
        /// Display names are keyed by symbol alone, so the same symbol under two categories makes
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        protected internal override void AddSymbolToSymbolDisplayName(string symbol, string symbolDisplayName)
        {
            _symbolToSymbolDisplayName.Add(symbol, symbolDisplayName);
        }

        protected internal override void AddCategoryToCategoryDisplayName(string category, string categoryDisplayName)
        {
            _categoryToCategoryDiaplayName.Add(category, categoryDisplayName);
        }
    }
}
