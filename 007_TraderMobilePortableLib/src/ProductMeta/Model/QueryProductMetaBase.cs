/*
 * Holds product metadata as two tables: category name to index in both directions, and for each
 * category its symbols to index in both directions. ConvertToMeta fills both tables, giving
 * indices in order of first appearance, starting at 0, so they run densely from 0 to Count - 1.
 * Every index-based getter checks the category index first and throws ArgumentException when it is
 * invalid. ConvertToList rebuilds a flat product list from the tables, and subclasses supply
 * display-name storage through the abstract Add methods.
 */
using System;
using System.Collections.Generic;
using PortableTechnicalAnalysis;
using TraderMobilePortableLib.ProductMeta.Interface;

namespace TraderMobilePortableLib.ProductMeta.Model
{
    abstract class QueryProductMetaBase : IQueryProductMeta
    {
        /// <summary>
        /// Indices are assigned as the current Count at insertion, so they stay dense as long as
        /// nothing is removed.
        /// </summary>
        protected BiDictionary<string, int> _categoryAndIndex; // category名称和索引之间的关系
        protected Dictionary<string, BiDictionary<string, int>> _categoryToSymbolAndIndex;// category和symbol之间的关系，该symbol的索引

        public abstract string GetCategoryDisplayName(int categoryIndex);
        public abstract string GetSymbolDisplayName(string symbol);

        protected internal abstract void AddSymbolToSymbolDisplayName(string symbol, string symbolDisplayName);

        protected internal abstract void AddCategoryToCategoryDisplayName(string category, string categoryDisplayName);

        public QueryProductMetaBase()
        {
            _categoryAndIndex = new BiDictionary<string, int>();
            _categoryToSymbolAndIndex = new Dictionary<string, BiDictionary<string, int>>();
        }

        /// <summary>
        /// A null symbol is rejected before the category index is checked.
        /// </summary>
        public bool ContainsSymbol(int categoryIndex, string symbol)
        {
            if (symbol == null)
            {
                throw new ArgumentNullException("categoryName");
            }
            VerifyCategoryIndex(categoryIndex);
            return _categoryToSymbolAndIndex[_categoryAndIndex[categoryIndex]].ContainsKey(symbol);
        }

        public bool ContainsCategory(string category)
        {
            if (category == null)
            {
                throw new ArgumentNullException("categoryName");
            }
            return _categoryAndIndex.ContainsKey(category);
        }

        public string GetCategoryByIndex(int categoryIndex)
        {
            VerifyCategoryIndex(categoryIndex);
            return _categoryAndIndex[categoryIndex];
        }

        /// <summary>
        /// An unknown category name raises ArgumentException rather than returning a sentinel
        /// index.
        /// </summary>
        public int GetCategoryIndexByName(string categoryName)
        {
            if (categoryName == null)
            {
                throw new ArgumentNullException("categoryName");
            }
            if (_categoryAndIndex.ContainsKey(categoryName))
            {
                return _categoryAndIndex[categoryName];
            }
            throw new ArgumentException("not found category: " + categoryName);
        }

        /// <summary>
        /// The category index is checked before the symbol's null check, so an invalid index throws
        /// first.
        /// </summary>
        public int GetSymbolIndexByName(int categoryIndex, string symbol)
        {
            VerifyCategoryIndex(categoryIndex);
            if (symbol == null)
            {
                throw new ArgumentNullException("symbol");
            }
            var map = _categoryToSymbolAndIndex[_categoryAndIndex[categoryIndex]];
            if (map.ContainsKey(symbol))
            {
                return map[symbol];
            }
            throw new ArgumentException("not found symbol: " + symbol);
        }

        public int GetCategoryCount()
        {
            return _categoryAndIndex.Count;
        }

        public int GetSymbolCountFromCategoryIndex(int categoryIndex)
        {
            VerifyCategoryIndex(categoryIndex);
            return _categoryToSymbolAndIndex[_categoryAndIndex[categoryIndex]].Count;
        }

        /// <summary>
        /// The category index must be checked before verifySymbolIndex, which looks the category up
        /// without its own check.
        /// </summary>
        public string GetSymbolByIndex(int categoryIndex, int symbolIndex)
        {
            VerifyCategoryIndex(categoryIndex);
            verifySymbolIndex(categoryIndex, symbolIndex);
            return _categoryToSymbolAndIndex[_categoryAndIndex[categoryIndex]][symbolIndex];
        }

        /// <summary>
        /// Symbols come back in index order, which is the order of their first appearance in the
        /// product list.
        /// </summary>
        public IList<string> GetSymbols(int categoryIndex)
        {
            VerifyCategoryIndex(categoryIndex);
            IList<string> ret = new List<string>();
            int len = GetSymbolCountFromCategoryIndex(categoryIndex);
            for (int i = 0; i < len; i++)
            {
                ret.Add(GetSymbolByIndex(categoryIndex, i));
            }
            return ret;
        }

        public IList<string> GetCategorys()
        {
            IList<string> ret = new List<string>();
            int len = GetCategoryCount();
            for (int i = 0; i < len; i++)
            {
                ret.Add(GetCategoryByIndex(i));
            }
            return ret;
        }

        /// <summary>
        /// A category with no symbols becomes one product with empty symbol fields, which
        /// ConvertToMeta reads back as a category-only entry; every other category yields one
        /// product per symbol.
        /// </summary>
        protected List<Product> ConvertToList()
        {
            List<Product> list = new List<Product>();
            for (int i = 0; i < GetCategoryCount(); i++)
            {
                int symbolLen = GetSymbolCountFromCategoryIndex(i);
                if (symbolLen == 0)
                {
                    list.Add(new Product("", "", _categoryAndIndex[i], GetCategoryDisplayName(i)));
                }
                else
                {
                    for (int j = 0; j < symbolLen; j++)
                    {

                        String symbol = GetSymbolByIndex(i, j);
                        String category = _categoryAndIndex[i];
                        list.Add(new Product(symbol, GetSymbolDisplayName(symbol), category, GetCategoryDisplayName(i)));
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Three cases, in list order. An empty symbol registers a category with no symbols. A
        /// known category gets the symbol at the next index unless it is already present, in which
        /// case the first display name is kept. An unknown category is registered with the symbol
        /// at index 0. For the products (EURUSD, FX) and then (GOLD, Metal), FX gets index 0 with
        /// EURUSD 0, and Metal gets index 1 with GOLD 0.
        /// </summary>
        protected void ConvertToMeta(List<Product> products)
        {
            foreach (Product product in products)
            {
                if (product.Symbol == "")
                {
                    _categoryAndIndex.Add(product.Category, _categoryAndIndex.Count);
                    AddCategoryToCategoryDisplayName(product.Category, product.CategoryDisplay);
                    BiDictionary<string, int> symbolToIndex = new BiDictionary<string, int>();
                    _categoryToSymbolAndIndex.Add(product.Category,symbolToIndex);
                }
                else if (_categoryAndIndex.ContainsKey(product.Category))
                {
                    if (!_categoryToSymbolAndIndex[product.Category].ContainsKey(product.Symbol))
                    {
                        _categoryToSymbolAndIndex[product.Category].Add(product.Symbol, _categoryToSymbolAndIndex[product.Category].Count);
                        AddSymbolToSymbolDisplayName(product.Symbol, product.SymbolDisplay);
                    }
                }
                else
                {
                    _categoryAndIndex.Add(product.Category, _categoryAndIndex.Count);
                    AddCategoryToCategoryDisplayName(product.Category, product.CategoryDisplay);

                    AddSymbolToSymbolDisplayName(product.Symbol, product.SymbolDisplay);
                    var symbolToIndex = new BiDictionary<string, int>();
                    symbolToIndex.Add(product.Symbol, 0);
                    _categoryToSymbolAndIndex.Add(product.Category, symbolToIndex);
                }
            }
        }

        /// <summary>
        /// Used by every index-based getter, so an out-of-range index surfaces as ArgumentException
        /// rather than a lookup error.
        /// </summary>
        protected void VerifyCategoryIndex(int categoryIndex)
        {
            if (!_categoryAndIndex.ContainsKey(categoryIndex))
            {
                throw new ArgumentException("传递的key(category index) " + categoryIndex + " 无效，找不到对应的value");
            }
        }

        protected void verifyCategory(string category)
        {
            if (!_categoryAndIndex.ContainsKey(category))
            {
                throw new ArgumentException("传递的key(category index) " + category + " 无效，找不到对应的value");
            }
        }

        /// <summary>
        /// Relies on categoryIndex already being valid, since it indexes _categoryAndIndex
        /// directly.
        /// </summary>
        protected void verifySymbolIndex(int categoryIndex, int symbolIndex)
        {
            if (!_categoryToSymbolAndIndex[_categoryAndIndex[categoryIndex]].ContainsKey(symbolIndex))
            {
                throw new ArgumentException("传递的key(symbol index) " + symbolIndex + " 无效，找不到对应的value");
            }
        }

    }
}
