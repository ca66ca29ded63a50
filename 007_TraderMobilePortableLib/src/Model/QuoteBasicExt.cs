/*
 * Keeps one working quote series for the selected symbol and interval. It loads the series from a
 * memory cache, then from a file cache, tops it up from the server, and appends realtime ticks
 * held in a QuoteCapture. Callers get a new QuoteBasic built from a display window
 * (_quoteBasicOnGet): the tail of the working series, grown by captured ticks and capped at the
 * chart maximum. ComputeIndicator runs registered indicators over the part of the working series
 * that lines up with that window. It caches each result and shifts cached results left by the
 * number of bars trimmed since they were stored. GetQuoteBasic must run first: Symbol and Interval
 * dereference _quoteBasic, and ComputeIndicator returns null until both series hold bars.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using PortableCSharpLib;
using PortableCSharpLib.WebApi;
using PortableTechnicalAnalysis;
using static TraderMobilePortableLib.DataType.EventHandlers;
using TraderMobilePortableLib.Interface;
using PortableTechnicalAnalysis.Interface;
using PortableTechnicalAnalysis.Cache.Model;
using TraderMobilePortableLib.Indicator.Interface;
using PortableTechnicalAnalysis.Cache.Interface;
using LogInterface;
using static LogInterface.Logs;

namespace TraderMobilePortableLib.Model
{
    public class QuoteBasicExt : IQuoteBasicExt
    {
        /// <summary>
        /// Full working series that indicators are computed over; the same object is stored in the
        /// memory cache under EncodeKey(symbol, interval).
        /// </summary>
        private IQuoteBasic _quoteBasic;
        /// <summary>
        /// Display window; it is rebuilt from _quoteBasic only when it is null or the symbol or
        /// interval has changed.
        /// </summary>
        private IQuoteBasic _quoteBasicOnGet;
        /// <summary>
        /// Realtime ticks for the current symbol; it is kept across interval switches and replaced
        /// only when the symbol changes.
        /// </summary>
        private IQuoteCapture _quoteCapture;
        /// <summary>
        /// Registered indicators, keyed first by chart and then by indicator key.
        /// </summary>
        private IDictionary<string, IDictionary<string, IIndicatorCompute>> _indicatorComputes;
        /// <summary>
        /// For each chart and key, the value _removedElementCount had when that indicator's result
        /// was last cached.
        /// </summary>
        private IDictionary<string, IDictionary<string, int>> _indicatorRemovedCount;
        private readonly int MEMORY_CACHE_SIZE = 10;
        private readonly int FILE_CACHE_SIZE = 10;
        private readonly string QUOTEBASIC_CACHE_DIRECTORY = "quotebasic_cache";
        private object _syncIndicator = new object();
        /// <summary>
        /// Starts signalled, so the first WaitOne passes, and then works as a mutex that is not
        /// reentrant; GetQuoteBasic holds it across an await, where a lock statement cannot be
        /// used.
        /// </summary>
        private AutoResetEvent _syncQuoteBasic = new AutoResetEvent(true);
        private ICache<string, IQuoteBasic> _memoryCache { get; set; }
        private ICache<string, IQuoteBasic> _fileCache { get; set; }
        private ICache<string, IDictionary<string, IList<double>>> _indicatorComputeCache { get; set; }
        private IApiRequest _apiRequest;
        private IChartConfig _chartConfig;
        private static ILogger _logger = LogFactory.GetLogger<QuoteBasicExt>();
        /// <summary>
        /// Running total of bars trimmed from the front of the display window; ComputeIndicator
        /// subtracts a stored snapshot from it to know how many leading values to drop from a
        /// cached result.
        /// </summary>
        private int _removedElementCount;
        /// <summary>
        /// Every key passed to GetQuoteBasic; Save and Load iterate it, and as a set it holds each
        /// key once however often the same series is requested.
        /// </summary>
        private ISet<string> _cacheKeySet = new HashSet<string>();

        public event DataUpdatedEventHandler OnDataUpdated;
        /// <summary>
        /// Builds memory caches of MEMORY_CACHE_SIZE entries backed by unbounded weak LRU caches,
        /// plus a file cache for series only; indicator results get no file layer.
        /// </summary>
        public QuoteBasicExt(IFileOperation fileOp, IApiRequest apiRequest, IChartConfig chartConfig)
        {
            var baseMemory = new LruWeakMemoryCache<string, IQuoteBasic>(Int32.MaxValue);
            var memoryCache = new LruMemoryCache<string, IQuoteBasic>(MEMORY_CACHE_SIZE, baseMemory);
            var diskCache = new FileCache<string, IQuoteBasic>(fileOp, QUOTEBASIC_CACHE_DIRECTORY, FILE_CACHE_SIZE, typeof(QuoteBasic));

            var indBaseMemory = new LruWeakMemoryCache<string, IDictionary<string, IList<double>>>(Int32.MaxValue);
            var indMemory = new LruMemoryCache<string, IDictionary<string, IList<double>>>(MEMORY_CACHE_SIZE, indBaseMemory);
            Init(apiRequest, chartConfig, memoryCache, diskCache, indMemory);
        }

        /// <summary>
        /// Every cache use in this class is null-conditional, so any injected cache may be null,
        /// which disables that layer.
        /// </summary>
        public QuoteBasicExt(IFileOperation fileOp, IApiRequest apiRequest, IChartConfig chartConfig, ICache<string, IQuoteBasic> memoryCache, ICache<string, IQuoteBasic> diskCache, ICache<string, IDictionary<string, IList<double>>> indicatorComputeCache)
        {
            Init(apiRequest, chartConfig, memoryCache, diskCache, indicatorComputeCache);
        }


        /// <summary>
        /// Shared by both constructors; the indicator tables always start empty.
        /// </summary>
        private void Init(IApiRequest apiRequest, IChartConfig chartConfig, ICache<string, IQuoteBasic> memoryCache, ICache<string, IQuoteBasic> fileCache, ICache<string, IDictionary<string, IList<double>>> indicatorComputeCache)
        {
            _indicatorComputes = new Dictionary<string, IDictionary<string, IIndicatorCompute>>();
            _indicatorRemovedCount = new Dictionary<string, IDictionary<string, int>>();
            _memoryCache = memoryCache;
            _fileCache = fileCache;
            _indicatorComputeCache = indicatorComputeCache;
            _apiRequest = apiRequest;
            _chartConfig = chartConfig;
        }

        public string Symbol
        {
            get { return _quoteBasic.Symbol; }
        }

        public int Interval
        {
            get { return _quoteBasic.Interval; }
        }

        /// <summary>
        /// Ticks are dropped unless GetQuoteBasic has already set up a capture and a series for the
        /// same symbol. Trimming waits until Count passes twice NeededNumbers, so it happens in
        /// batches rather than on every tick.
        /// </summary>
        public void AppendRealtimeData(string symbol, long t, double currentPrice)
        {
            _syncQuoteBasic.WaitOne();
            try
            {
                if (_quoteCapture != null && _quoteBasic != null && _quoteBasic.Symbol == symbol)
                {
                    _quoteCapture.Add(t, currentPrice);
                    _quoteBasic.Append(_quoteCapture, 1, false, true);
                    if (_quoteBasic.Count > _chartConfig.NeededNumbers * 2)
                    {
                        // Keep the newest NeededNumbers bars: with Count 201 and NeededNumbers
                        // 100, indices 0..100 are cleared, leaving 100.
                        _quoteBasic.Clear(0, _quoteBasic.Count - _chartConfig.NeededNumbers - 1);
                        // Count here is already the trimmed count, so this adds 0: the display
                        // window, which the cached indicator results follow, lies within the bars
                        // kept and does not move.
                        _removedElementCount += _quoteBasic.Count - _chartConfig.NeededNumbers;
                    }
                    _memoryCache?.Save(EncodeKey(_quoteBasic.Symbol, _quoteBasic.Interval), _quoteBasic);// 还是要将其保存在缓存中的，因为这是当前正在使用的
                }
            }
            finally
            {
                _syncQuoteBasic.Set();
            }
        }

        /// <summary>
        /// Order of steps: reuse or replace the capture, load the series from the memory cache or
        /// else the file cache, fetch newer bars, reattach the change handler, save to memory,
        /// rebuild the display window, and return a new QuoteBasic built from that window.
        /// </summary>
        public async Task<IQuoteBasic> GetQuoteBasic(string symbol, int interval, int timeout = 10000)
        {
            _syncQuoteBasic.WaitOne();
            try
            {
                // A change of interval alone keeps the captured ticks.
                if (_quoteCapture == null || _quoteCapture.Symbol != symbol)
                {
                    _quoteCapture = new QuoteCapture(symbol);
                }

                String key = EncodeKey(symbol, interval);
                // The key is recorded before any load, so Save and Load cover it even when nothing
                // was cached.
                _cacheKeySet.Add(key);
                _quoteBasic = _memoryCache?.Load(key);
                if (_quoteBasic == null)
                {
                    _quoteBasic = _fileCache?.Load(key);
                    if (_quoteBasic != null)
                    {
                        // A file hit is copied into the memory cache, so the next request finds it
                        // there.
                        _memoryCache?.Save(key, _quoteBasic);
                    }
                }

                if (_quoteBasic == null)
                {
                    _quoteBasic = new QuoteBasic(symbol, interval);
                    // A series built from nothing has no earlier removals, so the counters that
                    // offset cached indicator results restart at zero, still held for the indicators added.
                    foreach (var counts in _indicatorRemovedCount.Values) foreach (var name in counts.Keys.ToList()) counts[name] = 0; // 清空记录
                    _removedElementCount = 0;// 清空记录
                }

                // The request starts one past the last stored bar time, so bars already held are
                // not fetched again.
                var newData = await _apiRequest.GetHistoricalQuoteAsync(symbol, interval, _quoteBasic.LastTime + 1, DateTime.UtcNow.GetUnixTimeFromUTC(), _chartConfig.NeededNumbers , timeout);

                if (newData != null)
                {
                    // With NeededNumbers 100, 40 returned bars are appended to the cached series,
                    // while 100 or more replace it outright.
                    if (newData.Count < _chartConfig.NeededNumbers)
                    {
                        _quoteBasic.Append(newData, -1);
                    }
                    else
                    {
                        _quoteBasic = newData;
                    }
                    // New bars rebuild the display window, so they are shown.
                    if (newData.Count > 0) _quoteBasicOnGet = null;
                }

                // Detaching first keeps the handler attached once even when the same cached object
                // comes back on repeated calls, and attaches it to a replacement series.
                _quoteBasic.DataChanged -= QuoteBasic_DataChanged;
                _quoteBasic.DataChanged += QuoteBasic_DataChanged;
                _memoryCache?.Save(key, _quoteBasic); // 还是要将其保存在缓存中的，因为这是当前正在使用的

                // Both callers of PrepareQuoteBasicOnGet hold _syncQuoteBasic, which is why
                // ComputeIndicator calls it directly rather than going through GetQuoteBasic.
                PrepareQuoteBasicOnGet();

                return new QuoteBasic(_quoteBasicOnGet);

            }
            finally
            {
                _syncQuoteBasic.Set();
            }
        }

        /// <summary>
        /// The window keeps the last MinNumbersInChart bars, starting at index 0 when fewer exist.
        /// With Count 500 and MinNumbersInChart 200, bars 300 through 499 are extracted.
        /// </summary>
        private void PrepareQuoteBasicOnGet()
        {
            // The display window is rebuilt only on a symbol or interval switch or after new bars
            // from the server; otherwise the existing one keeps growing from the capture.
            if ((_quoteBasicOnGet == null || _quoteBasic.Symbol != _quoteBasicOnGet.Symbol || _quoteBasic.Interval != _quoteBasicOnGet.Interval) && _quoteBasic.Count > 0)
            {
                // Indicator values cached for the old window do not line up with the new one.
                _indicatorComputeCache?.Clear();
                _quoteBasicOnGet = _quoteBasic.Extract(Math.Max(0, _quoteBasic.Count - _chartConfig.MinNumbersInChart), Math.Max(0, _quoteBasic.Count - 1));
            }
            else if (_quoteBasic.Count <= 0)
            {
                // An empty series gives an empty window, which makes ComputeIndicator return null.
                _quoteBasicOnGet = new QuoteBasic(_quoteBasic.Symbol, _quoteBasic.Interval);
                _logger.Warn("quote basic count ({0}) <= 0", _quoteBasic.Count);
            }

            // The capture goes into _quoteBasic too, so the indicators see the bars shown.
            _quoteBasic.Append(_quoteCapture);
            _quoteBasicOnGet.Append(_quoteCapture);

            // 这里对quote capture数量控制，以适应于图表展示时跳转到特定的位置；
            // 这个值正常情况下无所谓，但与服务端交互时，服务端可能出现历史数据和实时数据相隔很大一段

            if (_quoteCapture.Count > _quoteBasic.Interval * 2)
            {
                _quoteCapture.Clear(0, _quoteBasic.Interval);
            }

            // Runs on every call, so a window grown by captures never stays above
            // MaxNumbersInChart.
            AdjustQuoteBasicDataCountIfNeed(_quoteBasicOnGet);
        }

        /// <summary>
        /// Only series still in the memory cache are written to the file cache; keys evicted from
        /// memory are skipped.
        /// </summary>
        public void Save()
        {
            foreach (var key in _cacheKeySet)
            {
                var quoteBasic = _memoryCache?.Load(key);
                if (quoteBasic != null)
                {
                    _fileCache?.Save(key, quoteBasic);
                }
            }
        }

        /// <summary>
        /// Returns the file-cached series for every requested key that has one, reading the file
        /// cache twice per key.
        /// </summary>
        public IList<IQuoteBasic> Load()
        {
            var newList = new List<IQuoteBasic>();
            foreach (var key in _cacheKeySet)
            {
                if (_fileCache?.Load(key) != null)
                {
                    newList.Add(_fileCache?.Load(key));
                }
            }
            return newList;
        }
      

        /// <summary>
        /// The first registration for a chart and key wins: a later call with the same key keeps
        /// the original compute object and its removed-count snapshot, which starts at 0.
        /// </summary>
        public void AddIndicator(string chart, string key, IIndicatorCompute indicatorCompute)
        {
            lock (_syncIndicator)
            {
                if (!_indicatorComputes.ContainsKey(chart)) _indicatorComputes.Add(chart, new Dictionary<string, IIndicatorCompute>());
                if (!_indicatorComputes[chart].ContainsKey(key)) _indicatorComputes[chart].Add(key, indicatorCompute);
                if (!_indicatorRemovedCount.ContainsKey(chart)) _indicatorRemovedCount.Add(chart, new Dictionary<string, int>());
                if (!_indicatorRemovedCount[chart].ContainsKey(key)) _indicatorRemovedCount[chart].Add(key, 0);
            }
        }

        /// <summary>
        /// The removed-count entry stays behind, so a later AddIndicator with the same key keeps
        /// the old snapshot.
        /// </summary>
        public void RemoveIndicator(string chart, string key)
        {
            lock (_syncIndicator)
            {
                if (_indicatorComputes.ContainsKey(chart)) _indicatorComputes[chart].Remove(key);
            }
        }

        public void ClearIndicator(string chart)
        {
            lock (_syncIndicator)
            {
                if (_indicatorComputes.ContainsKey(chart)) _indicatorComputes[chart].Clear();
            }
        }

        /// <summary>
        /// Takes _syncIndicator and then _syncQuoteBasic. The indexers throw KeyNotFoundException
        /// when the chart or key was never registered. The computed range is the tail of the
        /// working series as long as the window: with 250 bars and a window of 200, indices 50
        /// through 249.
        /// </summary>
        public IDictionary<string, IList<double>> ComputeIndicator(string chart, string key, IDictionary<string, double> indicatorParams)
        {
            lock (_syncIndicator)
            {
                _syncQuoteBasic.WaitOne();
                try
                {
                    if (_quoteBasic == null || _quoteBasic.Count <= 0 || _quoteBasicOnGet == null || _quoteBasicOnGet.Count <= 0) return null;

                    PrepareQuoteBasicOnGet();
                  

                    var _indicatorCompute = _indicatorComputes[chart][key];

                    String chact = "";

                   foreach(var name in indicatorParams.Values)
                    {
                        chact += "-" + name;
                    }

                    // Parameter values are joined in dictionary order, without their names. For
                    // indicator MA with a period of 14 on symbol X at interval 60, the key is
                    // "X-60-MA--14".
                    String indicatorFilename = string.Format("{0}-{1}-{2}-{3}", Symbol, Interval, _indicatorCompute.IndicatorName, chact);

                    var result = _indicatorComputeCache?.Load(indicatorFilename);
                    if (result == null)
                    {
                        result = _indicatorCompute.Compute(_quoteBasic, Math.Max(0, _quoteBasic.Count - _quoteBasicOnGet.Count), _quoteBasic.Count - 1, indicatorParams);
                        _indicatorComputeCache?.Save(indicatorFilename, result);
                        _indicatorRemovedCount[chart][key] = _removedElementCount;
                        return result;
                    }

                    // Bars trimmed since this result was cached; if 3 were trimmed and a series
                    // holds 200 values, it keeps the last 197 before Update extends it.
                    int removedCount = _removedElementCount - _indicatorRemovedCount[chart][key];
                    bool isCompute = false;
                    if (removedCount > 0)
                    {
                        for (int i = 0; i < result.Keys.Count; i++) // 这里以此删除之前已经删除的，删剩余的时，应考虑到可能没有东西可删了，则不删了
                        {
                            string resultKey = result.Keys.ElementAt<string>(i);
                            var resultList = result[resultKey];
                            // When any series would be left empty, the whole result is recomputed
                            // rather than updated.
                            if (removedCount >= resultList.Count)
                            {
                                result[resultKey] = new List<double>();
                                isCompute = true;
                            }
                            else
                            {
                                result[resultKey] = new List<double>(resultList.Skip(removedCount));
                            }
                        }
                    }

                    if (!isCompute)
                    {
                        result = _indicatorCompute.Update(_quoteBasic, Math.Max(0, _quoteBasic.Count - _quoteBasicOnGet.Count), _quoteBasic.Count - 1, indicatorParams, result); // 更新
                    }
                    else
                    {
                        result = _indicatorCompute.Compute(_quoteBasic, Math.Max(0, _quoteBasic.Count - _quoteBasicOnGet.Count), _quoteBasic.Count - 1, indicatorParams);// 重新计算
                    }

                    _indicatorComputeCache?.Save(indicatorFilename, result);
                    _indicatorRemovedCount[chart][key] = _removedElementCount;
                    return result;
                }
                finally
                {
                    _syncQuoteBasic.Set();
                }
            }
        }

        #region Private Methods

        /// <summary>
        /// For symbol X and interval 60 this gives "QuoteBasic-X-60", the key used by both the
        /// memory and file caches.
        /// </summary>
        private string EncodeKey(string symbol, int interval)
        {
            return "QuoteBasic-" + symbol + "-" + interval;
        }

        /// <summary>
        /// With MaxNumbersInChart 300 and a window of 305 bars, indices 0 through 4 are cleared and
        /// the counter grows by 5.
        /// </summary>
        private void AdjustQuoteBasicDataCountIfNeed(IQuoteBasic qb)
        {
            if (qb.Count > _chartConfig.MaxNumbersInChart)
            {
                int newCount = qb.Count - _chartConfig.MaxNumbersInChart;
                _removedElementCount += newCount;
                qb.Clear(0, newCount - 1);
            }
        }

        /// <summary>
        /// Forwards every change of the working series to OnDataUpdated.
        /// </summary>
        private void QuoteBasic_DataChanged(IQuoteBasic qb, int addedNum)
        {
            OnDataUpdated?.Invoke(qb);
        }

        #endregion
    }
}
