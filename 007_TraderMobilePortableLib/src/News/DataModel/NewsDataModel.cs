/*
 * Serves news items per category from a memory cache, then an optional disk cache, topped up from
 * the server through IApiRequest. GetNewsBases keeps the cached list's leading run of items inside
 * the time window and fetches newer items above it and older items below it. It merges everything
 * in the cache's newest-first order and writes the list back to both caches when its size changed.
 * The other methods each read from a single source.
 */
using NewsAndCalendar.DataType;
using NewsAndCalendarCapture.DataType;
using PortableCSharpLib.WebApi;
using PortableTechnicalAnalysis.Cache.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TraderMobilePortableLib.DataType;

namespace TraderMobilePortableLib.News.DataModel
{
    public class NewsDataModel : Interface.INewsDataModel
    {
        private IApiRequest _apiRequest;
        /// <summary>
        /// Optional: defaults to null, and every use goes through ?. so a missing disk cache is
        /// skipped.
        /// </summary>
        private IDiskCache<string, IList<NewsBase>> _diskCache;
        private IMemoryCache<string, IList<NewsBase>> _memoryCache;

        public NewsDataModel(IApiRequest apiReqeust, IMemoryCache<string, IList<NewsBase>> memoryCache
            , IDiskCache<string, IList<NewsBase>> diskCache = null)
        {
            _apiRequest = apiReqeust;
            _memoryCache = memoryCache;
            _diskCache = diskCache;
        }

        #region INewsDataModel 实现
        public async Task<IList<NewsBase>> GetNewsBases(string categoryId, int maxCount, long startTime, long endTime, bool isCheckUpdate, int timeout = 15000)
        {
            // Memory is checked first; the disk read runs on the thread pool and is only tried on
            // a memory miss.
            var newsBases = _memoryCache?.Load(categoryId);
            if (newsBases == null)
            {
                newsBases = await Task.Run(() => _diskCache?.Load(categoryId));
            }
            // The cached size is saved so the caches are rewritten only when the merged list's
            // size differs.
            int beforeCount = newsBases == null ? 0 : newsBases.Count;

            int requestCount = maxCount;

            IList<NewsBase> beforeResult = null;
            IList<NewsBase> lastResult = null;

            if (newsBases != null)
            {
                // validNewsBasess 是有效的cache数据，由于按照时间倒序排列，从第[1]到第[length - 1]个数据应该全部有效。
                var validNewsBases = newsBases.TakeWhile(o => o.Time >= startTime && o.Time <= endTime);

                // **必须在设置 requestCount 之后再对缓存中newsbases的修改。
                requestCount = maxCount - validNewsBases.Count();

                //请求newsbase数据
                if (validNewsBases.Count() >= 1 && (validNewsBases.Count() < maxCount | isCheckUpdate))
                {
                    // Reached only with at least one valid cached item that is short of maxCount
                    // or when isCheckUpdate is set. The newer fetch starts at the newest valid
                    // Time + 1, so that item is not fetched again.
                    if (endTime > validNewsBases.First().Time)
                    {
                        beforeResult = await _apiRequest.GetNewsBasesAsync(categoryId, maxCount, validNewsBases.First().Time + 1, endTime, timeout);
                    }
                    // Newer items use up part of the remaining quota: maxCount 20 with 12 valid
                    // items leaves 8, and 3 newer items leave 5 for the older fetch.
                    if (beforeResult != null)
                    {
                        requestCount -= beforeResult.Count();
                    }

                    // The older fetch ends at the oldest valid Time - 1 and is skipped once the
                    // quota is used up.
                    if (startTime < validNewsBases.Last().Time && requestCount > 0)
                    {
                        lastResult = await _apiRequest.GetNewsBasesAsync(categoryId, requestCount, startTime, validNewsBases.Last().Time - 1, timeout);
                    }
                }
                else if (validNewsBases.Count() == 0)
                {
                    // When no cached item falls in the window, the cached list is replaced by a
                    // fresh server list of maxCount items.
                    newsBases = await _apiRequest.GetNewsBasesAsync(categoryId, requestCount, startTime, endTime, 10000);
                }
            }
            else
            {
                // With no cache at all, the list comes straight from the server.
                newsBases = await _apiRequest.GetNewsBasesAsync(categoryId, maxCount, startTime, endTime, timeout);
            }

            if (beforeResult != null && beforeResult.Count > 0)
            {
                // Newer items go in front to keep the newest-first order.
                newsBases = beforeResult.Concat(newsBases).ToList();
            }

            if (lastResult != null && lastResult.Count > 0)
            {
                // Older fetched items go right after the in-range run, ahead of any out-of-range tail.
                var inRange = newsBases.TakeWhile(o => o.Time >= startTime && o.Time <= endTime).ToList();
                // Example: cached [100, 90, 40], window 50..120 and older fetch [80, 60] give
                // [100, 90, 80, 60, 40].
                newsBases = inRange.Concat(lastResult).Concat(newsBases.Skip(inRange.Count)).ToList();
            }
            // Measured before trimming, so a refresh that returns the same number of items is not
            // saved.
            int count = newsBases.Count;

            // The stored list is cut to NEWS_CACHE_COUNT_EACH_CATEGORY only when it exceeds both
            // that cap and maxCount.
            if (newsBases.Count > maxCount && newsBases.Count > Constants.NEWS_CACHE_COUNT_EACH_CATEGORY)
            {
                newsBases = newsBases.Take(Constants.NEWS_CACHE_COUNT_EACH_CATEGORY).ToList();
            }

            if (beforeCount != count)
            {
                _memoryCache?.Save(categoryId, newsBases);
                await Task.Run(() => _diskCache?.Save(categoryId, newsBases));
            }

            // The caller's cut comes after saving, so with maxCount 10 and 15 merged items the
            // cache keeps 15 and 10 are returned.
            if (newsBases.Count > maxCount)
            {
                newsBases = newsBases.Take(maxCount).ToList();
            }

            return newsBases;
        }

        /// <summary>
        /// Same lookup order as GetNewsBases without any server call; returns null when neither
        /// cache has the category.
        /// </summary>
        public async Task<IList<NewsBase>> GetNewsBasesFromCache(string categoryId)
        {
            var newsBases = _memoryCache?.Load(categoryId);
            if (newsBases == null)
            {
                newsBases = await Task.Run(() => _diskCache?.Load(categoryId));
            }
            return newsBases;
        }

        /// <summary>
        /// Bypasses both caches and does not store the result.
        /// </summary>
        public async Task<IList<NewsBase>> GetNewsBasesFromServer(string categoryId, int maxCount, long startTime, long endTime, int timeout = 15000)
        {
            return await _apiRequest.GetNewsBasesAsync(categoryId, maxCount, startTime, endTime, timeout);
        }

        public async Task<IList<NewsMetaItem>> GetNewsMeta(int timeout = 15000)
        {
            return await _apiRequest.GetNewsMetaAsync(timeout);
        }
        #endregion
    }
}
