/*
 * Presents callers with one combined category list. The user's self-selected categories come
 * first, at indexes 0 to n-1, and the fixed categories held by a QueryProductMeta follow, so index
 * n maps to fixed category 0. Most index-based lookups compare the index with the self-select
 * count and then either forward it unchanged to SelfSelect or subtract that count and forward it
 * to the fixed categories. Editing calls and all event subscriptions go only to SelfSelect. Init
 * must complete before any member other than Instance and IsInited is used, because both backing
 * objects are created there.
 */
using PortableCSharpLib.WebApi;
using PortableTechnicalAnalysis;
using PortableTechnicalAnalysis.Interface;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TraderMobilePortableLib.DataType;
using static TraderMobilePortableLib.DataType.EventHandlers;
using TraderMobilePortableLib.Exception;
using TraderMobilePortableLib.ProductMeta.Interface;

namespace TraderMobilePortableLib.ProductMeta.Model
{
    public class ProductMeta : IProductMeta
    {
        /// <summary>
        /// Fixed categories; SelfSelect also looks up symbol display names through this object.
        /// </summary>
        private QueryProductMeta _category;
        /// <summary>
        /// User-editable categories; null until Init assigns it.
        /// </summary>
        private SelfSelect _selfSelect;
        /// <summary>
        /// Created when the type initializes; with the protected constructor, only this class and
        /// subclasses can create further instances.
        /// </summary>
        private static ProductMeta _instance = new ProductMeta();

        /// <summary>
        /// Each event accessor here forwards to _selfSelect, so subscribing before Init has
        /// assigned it throws a NullReferenceException.
        /// </summary>
        public event SelfSelectAddedEventHandler OnSelfSelectAdded
        {
            add { _selfSelect.OnSelfSelectAdded += value; }
            remove { _selfSelect.OnSelfSelectAdded -= value; }
        }
        public event SelfSelectRemovedEventHandler OnSelfSelectRemoved
        {
            add { _selfSelect.OnSelfSelectRemoved +=value; }
            remove { _selfSelect.OnSelfSelectRemoved -= value; }
        }
        public event SelfSelectChangedEventHandler OnSelfSelectChanged
        {
            add { _selfSelect.OnSelfSelectChanged += value; }
            remove { _selfSelect.OnSelfSelectChanged -= value; }
        }

        public event SymbolAddedEventHandler OnSymbolAdded
        {
            add { _selfSelect.OnSymbolAdded += value; }
            remove { _selfSelect.OnSymbolAdded -= value; }
        }
        public event SymbolRemovedEventHandler OnSymbolRemoved
        {
            add { _selfSelect.OnSymbolRemoved += value; }
            remove { _selfSelect.OnSymbolRemoved -= value; }
        }
        public event SymbolMovedEventHandler OnSymbolMoved
        {
            add { _selfSelect.OnSymbolMoved += value; }
            remove { _selfSelect.OnSymbolMoved -= value; }
        }
        public event SymbolChangedEventHandler OnSymbolChanged
        {
            add { _selfSelect.OnSymbolChanged += value; }
            remove { _selfSelect.OnSymbolChanged -= value; }
        }

        protected ProductMeta() : base()
        {
        }
        /// <summary>
        /// ProductMeta 的单例，内部包含一个 QueryProductMeta 实例（已有分类）和一个 SelfSelect 实例（自选分类）。
        /// </summary>
        public static ProductMeta Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// Order matters: the fixed categories are created and loaded first because SelfSelect
        /// receives them and uses them for display names. IsInited becomes true only after both
        /// loads finish; if either one throws, IsInited stays unchanged and the exception reaches
        /// the caller. Calling Init again replaces both objects, and handlers subscribed through
        /// the events above stay attached to the old SelfSelect.
        /// </summary>
        public async Task Init(IFileOperation iFileOp, IApiRequest apiRequest, int timeout = 5000)
        {
            _category = new QueryProductMeta(iFileOp, apiRequest);
            await _category.Init(timeout);
            _selfSelect = new SelfSelect(iFileOp, _category, apiRequest);
            await _selfSelect.Init();
            IsInited = true;
        }
        /// <summary>
        /// Returns the number of symbols category the user has self selected.
        /// </summary>
        /// <returns></returns>
        public int SelfSelectCurrentCount
        {
            get
            {
                // Counts self-select categories only, which is also the offset where fixed
                // categories begin in the combined index.
                return _selfSelect.GetCategoryCount();
            }
        }
        /// <summary>
        /// 返回用户自选品种数量的上限。
        /// </summary>
        /// <returns></returns>
        public int SelfSelectLimit
        {
            get
            {
                return _selfSelect.Limit;
            }
            set
            {
                // Passed through without a range check; AddSelfSelect compares the current count
                // against this value.
                _selfSelect.Limit = value;
            }
        }

        public bool IsInited
        {
            get;
            set;
        }
        /// <summary>
        ///  新增自选分类。
        /// </summary>
        /// <param name="selfSelectName"></param>
        public void AddSelfSelect(string selfSelectName)
        {
            _selfSelect.AddSelfSelect(selfSelectName);
        }

        /// <summary>
        /// 向指定自选板块中增加自选品种。
        /// </summary>
        /// <param name="categoryIndex"></param>
        /// <param name="symbol"></param>
        public void AddSymbol(int categoryIndex, string symbol)
        {
            _selfSelect.AddSymbol(categoryIndex, symbol);
        }

        /// <summary>
        /// 返回给定索引分类的名字。
        /// </summary>
        /// <param name="index">分类索引，自选分类在前，已有分类在后。</param>
        /// <returns>返回给定索引分类的名字。</returns>
        public string GetCategoryByIndex(int index)
        {
            // Example: with 3 self-select categories, index 5 is at least 3, so fixed category 2
            // is used, while index 1 goes to self-select category 1. The other index-based lookups
            // below split the index the same way.
            if (index >= _selfSelect.GetCategoryCount())
            {
                index -= _selfSelect.GetCategoryCount();
                return _category.GetCategoryByIndex(index);
            }
            return _selfSelect.GetCategoryByIndex(index);
        }

        /// <summary>
        /// 返回自选分类与已有分类的总数。
        /// </summary>
        /// <returns></returns>
        public int GetCategoryCount()
        {
            // Size of the combined index space; valid category indexes run from 0 to this value
            // minus one.
            return _selfSelect.GetCategoryCount() + _category.GetCategoryCount();
        }

        /// <summary>
        /// 返回指定类别的显示名字。
        /// </summary>
        /// <param name="categoryIndex"></param>
        /// <returns></returns>
        public string GetCategoryDisplayName(int categoryIndex)
        {
            if (categoryIndex >= _selfSelect.GetCategoryCount())
            {
                categoryIndex -= _selfSelect.GetCategoryCount();
                return _category.GetCategoryDisplayName(categoryIndex);
            }
            return _selfSelect.GetCategoryDisplayName(categoryIndex);
        }

        public int GetSymbolCountFromCategoryIndex(int categoryIndex)
        {
            if (categoryIndex >= _selfSelect.GetCategoryCount())
            {
                categoryIndex -= _selfSelect.GetCategoryCount();
                return _category.GetSymbolCountFromCategoryIndex(categoryIndex);
            }
            return _selfSelect.GetSymbolCountFromCategoryIndex(categoryIndex);
        }

        /// <summary>
        /// 返回给定品种符号的展示名。
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public string GetSymbolDisplayName(string symbol)
        {
            // Always answered by the fixed categories, since self-select categories store symbols
            // without display names of their own.
            return _category.GetSymbolDisplayName(symbol);
        }

        /// <summary>
        /// 得到指定分类下的指定索引处的品种
        /// </summary>
        /// <param name="categoryIndex"></param>
        /// <param name="symbolIndex"></param>
        /// <returns></returns>
        public string GetSymbolByIndex(int categoryIndex, int symbolIndex)
        {
            if (categoryIndex >= _selfSelect.GetCategoryCount())
            {
                categoryIndex -= _selfSelect.GetCategoryCount();
                return _category.GetSymbolByIndex(categoryIndex, symbolIndex);
            }
            return _selfSelect.GetSymbolByIndex(categoryIndex, symbolIndex);
        }

        /// <summary>
        /// 移动自选品种。
        /// </summary>
        /// <param name="categoryIndex">自选品种的原分类</param>
        /// <param name="sourcePos">从第几个位置移动</param>
        /// <param name="targetPos">要移动到第几个位置</param>
        public void MoveSymbol(int categoryIndex, int sourcePos, int targetPos)
        {
            _selfSelect.MoveSymbol(categoryIndex, sourcePos, targetPos);
        }

        /// <summary>
        /// 移除一个自选分类。
        /// 注意：移除的是自选分类，QueryProductMeta中的保存的分类品种都不予移除，变动
        /// </summary>
        /// <param name="categoryIndex"></param>
        public void RemoveSelfSelect(int categoryIndex)
        {
            _selfSelect.RemoveSelfSelect(categoryIndex);
        }

        /// <summary>
        /// 移除一批品种。当需要批量移除一个自选分类下的多个品种时可以用这个函数。
        /// </summary>
        /// <param name="categoryIndex">自选分类索引</param>
        /// <param name="symbolIndexs">自选品种的索引可变参数</param>
        public void RemoveSymbols(int categoryIndex, params int[] symbolIndexs)
        {
            // The indexes are positions before any removal; SelfSelect sorts them and adjusts for
            // the removals that come earlier.
            _selfSelect.RemoveSymbols(categoryIndex, symbolIndexs);
        }
        /// <summary>
        /// 检查：给定的产品代码是否存在于某个分类之中
        /// </summary>
        /// <param name="categoryIndex">查询的分类</param>
        /// <param name="symbol">要查询的产品代码</param>
        /// <returns></returns>
        public bool ContainsSymbol(int categoryIndex, string symbol)
        {
            if (categoryIndex >= _selfSelect.GetCategoryCount())
            {
                categoryIndex -= _selfSelect.GetCategoryCount();
                return _category.ContainsSymbol(categoryIndex, symbol);
            }
            return _selfSelect.ContainsSymbol(categoryIndex, symbol);
        }
        /// <summary>
        /// 检查：给定的分类是否存在
        /// </summary>
        /// <param name="category"></param>
        /// <returns></returns>
        public bool ContainsCategory(string category)
        {
            // Short-circuits: the fixed categories are checked only when no self-select category
            // has that name.
            return _selfSelect.ContainsCategory(category) || _category.ContainsCategory(category);
        }
        /// <summary>
        /// 依据给定的分类名，查询该分类对应的索引
        /// </summary>
        /// <param name="categoryName"></param>
        /// <returns></returns>
        public int GetCategoryIndexByName(string categoryName)
        {
            // An ArgumentException from the self-select lookup is taken as not found there. The
            // fixed-category index is then offset by the self-select count, so with 3 self-select
            // categories, fixed index 0 is returned as 3. Exceptions from the fixed lookup are not
            // caught.
            try
            {
                return _selfSelect.GetCategoryIndexByName(categoryName);
            }
            catch (ArgumentException)
            {

            }
            return SelfSelectCurrentCount + _category.GetCategoryIndexByName(categoryName);
        }
        /// <summary>
        /// 依据给定的分类和品种代码查询品种对应的索引
        /// </summary>
        /// <param name="categoryIndex"></param>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public int GetSymbolIndexByName(int categoryIndex, string symbol)
        {
            if (categoryIndex >= _selfSelect.GetCategoryCount())
            {
                categoryIndex -= _selfSelect.GetCategoryCount();
                return _category.GetSymbolIndexByName(categoryIndex, symbol);
            }
            return _selfSelect.GetSymbolIndexByName(categoryIndex, symbol);
        }

        public IList<string> GetSymbols(int categoryIndex)
        {
            if (categoryIndex >= _selfSelect.GetCategoryCount())
            {
                categoryIndex -= _selfSelect.GetCategoryCount();
                return _category.GetSymbols(categoryIndex);
            }
            return _selfSelect.GetSymbols(categoryIndex);
        }

        /// <summary>
        /// 搜索时要显示出哪些是自选品种
        /// </summary>
        /// <param name="categoryPosition"></param>
        /// <returns></returns>
        public bool CheckIsSelfSelect(int categoryPosition)
        {
            // True for indexes in the leading self-select part of the combined list.
            return categoryPosition < SelfSelectCurrentCount;
        }
        /// <summary>
        /// 返回所有分类，自选分类在前（搜索等时候用）
        /// </summary>
        public IList<string> GetCategorys()
        {
            // Builds a new list, so changing it alters neither source; self-select names come
            // first to match the combined indexes.
            IList<string> categoryOriginal = _category.GetCategorys();
            List<String> retV = new List<string>(_selfSelect.GetCategorys());
            retV.AddRange(categoryOriginal);
            return retV;
        }
    }
}
