/*
 * Holds the user's own editable categories, each an ordered list of symbols kept in name and
 * position maps inherited from QueryProductMetaBase. Init loads them from a JSON file in the data
 * directory. Each later edit validates its indexes, updates the maps, and raises a specific event
 * followed by a general changed event. The constructor wires both changed events to ScheduleSave,
 * which snapshots the data and writes the whole list back to the same file. Symbol display names
 * come from the fixed categories passed in, not from this object.
 */
using Newtonsoft.Json;
using PortableCSharpLib.WebApi;
using PortableTechnicalAnalysis;
using PortableTechnicalAnalysis.Interface;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using static TraderMobilePortableLib.DataType.EventHandlers;
using TraderMobilePortableLib.Exception;
using TraderMobilePortableLib.ProductMeta.Interface;

namespace TraderMobilePortableLib.ProductMeta.Model
{
    class SelfSelect : QueryProductMetaBase, IModifyProductMeta
    {
        /// <summary>
        /// Read by Init and overwritten by every save; the path is the data directory string with
        /// this name appended directly.
        /// </summary>
        public const String SELF_SELECT_FILENAME = "selfselect.json";
        /// <summary>
        /// Default given to Limit at the end of Init.
        /// </summary>
        private const int SELF_SELECT_LIMIT_NORMAL = 15;

        private QueryProductMeta _category;
        /// <summary>
        /// 用来保存数据
        /// </summary>
        private IFileOperation _iFileOperation;
        private IApiRequest _apiRequest;
        public int Limit
        {
            get;
            set;
        }
        /// <summary>
        /// 新增自选分类
        /// </summary>
        public event SelfSelectAddedEventHandler OnSelfSelectAdded;
        public event SelfSelectRemovedEventHandler OnSelfSelectRemoved;
        public event SelfSelectChangedEventHandler OnSelfSelectChanged;

        public event SymbolRemovedEventHandler OnSymbolRemoved;
        public event SymbolMovedEventHandler OnSymbolMoved;
        public event SymbolChangedEventHandler OnSymbolChanged;
        public event SymbolAddedEventHandler OnSymbolAdded;

        public SelfSelect(IFileOperation fileOp, QueryProductMeta category, IApiRequest apiRequest)
        {
            _iFileOperation = fileOp;
            _category = category;
            _apiRequest = apiRequest;
            // Any group or symbol change takes a snapshot of the data at once and queues its
            // write on the thread pool; writes run one after another in order, and any exception
            // in a write goes unobserved.
            OnSelfSelectChanged += (o) => { ScheduleSave(); };
            OnSymbolChanged += (o, c) => { ScheduleSave(); };
        }

        /// <summary>
        /// Guards only the reassignment of _saveTask when saves are scheduled from several threads.
        /// </summary>
        private readonly object _saveLock = new object();
        /// <summary>
        /// Already completed, so the first save queued after construction can start at once.
        /// </summary>
        private Task _saveTask = Task.FromResult(0);

        private void ScheduleSave()
        {
            //获取内部表示
            var datas = ConvertToList();
            // The snapshot above is taken before queueing, so each write stores the state as of
            // its own change even if later edits happen before it runs.
            lock (_saveLock)
            {
                _saveTask = _saveTask.ContinueWith(t => { Save(datas); }, TaskScheduler.Default);
            }
        }
        public async Task Init()
        {
            await Task.Run(() =>
            {
                string retV = null;
                // Plain concatenation, so GetDataFileDirectory must return a path that already
                // ends with a separator.
                string saveFileName = _iFileOperation.GetDataFileDirectory() + SELF_SELECT_FILENAME;
                if (_iFileOperation.IsFileExists(saveFileName))
                {
                    retV = _iFileOperation.ReadFile(saveFileName);
                }

                //从文件系统中找自选配置文件，有就加载
                List<Product> productList = null;
                // A missing file, or JSON that deserializes to null, leaves the inherited maps as
                // they are; malformed JSON makes DeserializeObject throw, and the exception comes
                // out of Init.
                if (retV != null)
                {
                    productList = JsonConvert.DeserializeObject<List<Product>>(retV);
                    if (productList != null)
                    {
                        ConvertToMeta(productList);
                    }
                }
            });

            // Set after loading, so any value Limit held before Init is replaced.
            Limit = SELF_SELECT_LIMIT_NORMAL;
        }
        /// <summary>
        /// 返回自选分类的显示名，即自选分类的名字。
        /// </summary>
        /// <param name="categoryIndex"></param>
        /// <returns></returns>
        public override string GetCategoryDisplayName(int categoryIndex)
        {
            VerifyCategoryIndex(categoryIndex);
            return _categoryAndIndex[categoryIndex];
        }
        public override string GetSymbolDisplayName(string symbol)
        {
            return _category.GetSymbolDisplayName(symbol);
        }

        /// <summary>
        /// 向指定自选板块中增加自选品种。
        /// </summary>
        /// <param name="categoryIndex"></param>
        /// <param name="symbol"></param>
        public void AddSymbol(int categoryIndex, string symbol)
        {
            VerifyCategoryIndex(categoryIndex);
            if (symbol == null)
            {
                throw new ArgumentNullException("symbol");
            }
            string categoryName = _categoryAndIndex[categoryIndex];
            BiDictionary<string, int> symbolAndIndex = _categoryToSymbolAndIndex[categoryName];
            if (symbolAndIndex.ContainsKey(symbol))
            {
                throw new DuplicationNameException("给定的Symbol已经存在");
            }
            // New symbols go at the end: with 4 symbols already present, the new one takes
            // position 4.
            symbolAndIndex.Add(symbol, symbolAndIndex.Count);
            // The added event fires before the changed event, and only the changed event schedules
            // a save.
            FireSymbolAddedEvent(categoryName, symbol);
            FireSymbolChangedEvent(categoryName);
        }
        private void RemoveSymbol(int categoryIndex, int symbolIndex)
        {
            VerifyCategoryIndex(categoryIndex);
            verifySymbolIndex(categoryIndex, symbolIndex);
            string categoryName = _categoryAndIndex[categoryIndex];
            BiDictionary<string, int> symbolAndIndex = _categoryToSymbolAndIndex[categoryName];
            string symbolName = symbolAndIndex[symbolIndex];
            symbolAndIndex.Remove(symbolIndex);
            // Each later symbol moves down one position so positions stay 0 to Count-1. Example:
            // with symbols at 0 to 3, removing 1 leaves Count at 3, and the loop moves 2 to 1 and
            // 3 to 2.
            for (int temp = symbolIndex + 1; temp <= symbolAndIndex.Count; temp++)
            {
                string symbol = symbolAndIndex[temp];
                symbolAndIndex.Remove(temp);
                symbolAndIndex.Add(symbol, temp - 1);
            }
            FireSymbolRemovedEvent(categoryName, symbolName);
            FireSymbolChangedEvent(categoryName);
        }

        public void RemoveSymbols(int categoryIndex, params int[] symbolIndexs)
        {
            VerifyCategoryIndex(categoryIndex);
            // Sorting ascending means each earlier removal shifts later indexes down by exactly
            // one; the caller's array is reordered if it was passed directly. Example: {3, 1}
            // becomes {1, 3}, so 1 is removed, then 3 - 1 = 2, where the old item 3 now sits.
            Array.Sort(symbolIndexs);
            int tempMinus = 0;
            foreach (int index in symbolIndexs)
            {
                RemoveSymbol(categoryIndex, index - tempMinus++);
            }
        }

        public void MoveSymbol(int categoryIndex, int sourcePos, int targetPos)
        {
            VerifyCategoryIndex(categoryIndex);
            verifySymbolIndex(categoryIndex, sourcePos);
            verifySymbolIndex(categoryIndex, targetPos);
            string categoryName = _categoryAndIndex[categoryIndex];
            BiDictionary<string, int> symbolAndIndex = _categoryToSymbolAndIndex[categoryName];
            // Both positions are validated before this early return, so equal but invalid
            // positions still throw.
            if (sourcePos == targetPos)
            {
                return;
            }
            string sourceSymbol = symbolAndIndex[sourcePos];
            string targetSymbol = symbolAndIndex[targetPos];
            symbolAndIndex.Remove(sourcePos);
            //调整中间部分的数据
            if (sourcePos > targetPos)
            {
                // Moving toward the start: items from targetPos to sourcePos-1 shift one place
                // toward the end. Example: with source 4 and target 1, the loop moves 3 to 4, 2 to
                // 3 and 1 to 2, which frees position 1.
                for (int temp = sourcePos - 1; temp >= targetPos; temp--)
                {
                    string tempSymbol = symbolAndIndex[temp];
                    symbolAndIndex.Remove(temp);
                    symbolAndIndex.Add(tempSymbol, temp + 1);
                }

            }
            else
            {
                // Moving toward the end: items from sourcePos+1 to targetPos shift one place
                // toward the start, which frees targetPos.
                for (int temp = sourcePos + 1; temp <= targetPos; temp++)
                {
                    string tempSymbol = symbolAndIndex[temp];
                    symbolAndIndex.Remove(temp);
                    symbolAndIndex.Add(tempSymbol, temp - 1);
                }
            }
            symbolAndIndex.Add(sourceSymbol, targetPos);
            // The second symbol reported is the one that held targetPos before the move.
            FireSymbolMovedEvent(categoryName, sourceSymbol, targetSymbol);
            FireSymbolChangedEvent(categoryName);
        }
        private void FireSymbolAddedEvent(string category, string symbol)
        {
            OnSymbolAdded?.Invoke(this, category, symbol);
        }
        private void FireSymbolRemovedEvent(string category, string symbol)
        {
            OnSymbolRemoved?.Invoke(this, category, symbol);
        }

        private void FireSymbolMovedEvent(string category, string srcSymbol, string targetSymbol)
        {
            OnSymbolMoved?.Invoke(this, category, srcSymbol, targetSymbol);
        }

        private void FireSymbolChangedEvent(string category)
        {
            OnSymbolChanged?.Invoke(this, category);
        }

        public void AddSelfSelect(string selfSelectName)
        {
            // An empty name is rejected before the null check; in both cases the data stays
            // unchanged.
            if (selfSelectName == string.Empty)
            {
                throw new ArgumentException("自选名称不能为null或空");
            }
            if (selfSelectName == null)
            {
                throw new ArgumentNullException("selfSelectName");
            }
            if (_categoryAndIndex.ContainsKey(selfSelectName))
            {
                throw new DuplicationNameException("存在重名的自选集");
            }
            // Equality against Limit: with the default of 15, the sixteenth add throws.
            if (GetCategoryCount() == Limit)
            {
                throw new ExceedTheLimitException("超过用户可创建自选集的最大个数");
            }

            // The new category is appended with the next free index.
            _categoryAndIndex.Add(selfSelectName, GetCategoryCount());
            _categoryToSymbolAndIndex.Add(selfSelectName, new BiDictionary<string, int>());
            FireSelfSelectAddedEvent(selfSelectName);
            FireSelfSelectChangedEvent();
            return;
        }
        public void RemoveSelfSelect(int index)
        {
            VerifyCategoryIndex(index);
            string oldCategoryName = _categoryAndIndex[index];
            _categoryAndIndex.Remove(index);
            // Each category after the removed one moves down one index, so the indexes stay
            // contiguous.
            for (int temp = index + 1; temp <= GetCategoryCount(); temp++)
            {
                string selfSelect = _categoryAndIndex[temp];
                _categoryAndIndex.Remove(temp);
                _categoryAndIndex.Add(selfSelect, temp - 1);
            }
            // The symbol list is keyed by name, which is why the name was read before the index
            // entry was removed.
            _categoryToSymbolAndIndex.Remove(oldCategoryName);
            FireSelfSelectRemovedEvent(oldCategoryName);
            FireSelfSelectChangedEvent();
        }

        private void FireSelfSelectAddedEvent(string category)
        {
            OnSelfSelectAdded?.Invoke(this, category);
        }
        private void FireSelfSelectRemovedEvent(string category)
        {
            OnSelfSelectRemoved?.Invoke(this, category);
        }

        private void FireSelfSelectChangedEvent()
        {
            OnSelfSelectChanged?.Invoke(this);
        }
        /// <summary>
        /// Left empty: category names here are the user's own, and symbol display names come from
        /// _category.
        /// </summary>
        protected internal override void AddSymbolToSymbolDisplayName(string symbol, string symbolDisplayName)
        {
            //自选分类是新增，不允许修改名称
        }
        protected internal override void AddCategoryToCategoryDisplayName(string category, string categoryDisplayName)
        {
            //自选分类是新增，不允许修改名称
        }
        /// <summary>
        /// Runs only as a task queued by ScheduleSave, on the thread pool, with the snapshot taken
        /// at that time.
        /// </summary>
        private void Save(List<Product> datas)
        {
            SaveToFile(datas);
            SaveToServer();
        }

        private void SaveToServer()
        {
        }
        private void SaveToFile(List<Product> datas)
        {
            // The whole list is serialized and the file is rewritten in full on every save.
            string jsonData = JsonConvert.SerializeObject(datas);
            //写入文件
            string fileName = _iFileOperation.GetDataFileDirectory() + SELF_SELECT_FILENAME;
            _iFileOperation.WriteFile(fileName, jsonData);
        }
    }
}
