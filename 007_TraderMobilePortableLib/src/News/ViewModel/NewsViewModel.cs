/*
 * Wraps a news data model for the UI. Each public async method fetches either the news category
 * metadata or a window of news items and stores the result in NewsMeta or NewsBases. It then
 * reports the outcome through its own finished event, followed by a PropertyChanged notification
 * carrying the new value. Failures from the fetch are caught and turned into a false success flag
 * instead of being rethrown. Load-more and refresh first read the cached list for the category and
 * derive the time bounds and item count of their request from it.
 */
using NewsAndCalendar.DataType;
using NewsAndCalendarCapture.DataType;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static TraderMobilePortableLib.DataType.EventHandlers;
using TraderMobilePortableLib.News.Interface;

namespace TraderMobilePortableLib.News.ViewModel
{
    public class NewsViewModel : INewsViewModel
    {
        /// <summary>
        /// Every fetch, cache reads included, goes through this object.
        /// </summary>
        private INewsDataModel _newsDataModel;

        public event NewsMetaInitFinishedEventHandler NewsMetaInitFinished;
        public event NewsBasesInitFinishedEventHandler NewsBasesInitFinished;
        public event NewsBasesLoadMoreFinishedEventHandler NewsBasesLoadMoreFinished;
        public event NewsBasesRefreshFinishedEventHandler NewsBasesRefreshFinished;

        public event PropertyChangedEventHandler PropertyChanged;

        public NewsViewModel(INewsDataModel dataModel)
        {
            _newsDataModel = dataModel;
        }

        public IList<NewsMetaItem> NewsMeta
        {
            get;
            set;
        }
        public IList<NewsBase> NewsBases
        {
            get;
            set;
        }

        /// <summary>
        /// On failure only the finished event fires, with false; NewsMeta keeps its previous value
        /// and no PropertyChanged is raised. On success the finished event comes before the
        /// property notification.
        /// </summary>
        public async Task InitNewsMeta(int timeout = 15 * 1000)
        {
            try
            {
                NewsMeta = await _newsDataModel.GetNewsMeta(timeout);
            }
            catch (System.Exception)
            {
                OnNewsMetaInitFinished(false);
                return;
            }
            OnNewsMetaInitFinished(true);
            OnPropertyChanged("NewsMeta", NewsMeta);
        }

        public async Task InitNewsBases(string categoryId, int maxCount, bool isFromServer = true, int timeout = 15 * 1000)
        {
            try
            {
                // Start 0 and end long.MaxValue leave the time range open, so only maxCount limits
                // the result. The two events below are raised inside the try, so an exception
                // thrown by a subscriber is caught here too and is followed by a false finished
                // event.
                NewsBases = await _newsDataModel.GetNewsBases(categoryId, maxCount, 0, long.MaxValue, isFromServer, timeout);
                OnNewsBasesInitFinished(true);
                OnPropertyChanged("NewsBases", NewsBases);
            }
            catch (System.Exception)
            {
                OnNewsBasesInitFinished(false);
            }
        }

        /// <summary>
        /// The cache read is outside the try, so an exception from it reaches the caller and no
        /// finished event is raised. The first cached item's time becomes the end bound; a null or
        /// empty cache keeps long.MaxValue.
        /// </summary>
        public async Task LoadMoreNewsBases(string categoryId, int newMaxCount, int timeout = 15 * 1000)
        {
            long endTime = long.MaxValue;
            //首先获取内存中的数据，依据缓存中的时间点去比对
            IList<NewsBase> newsBasesInCache = await _newsDataModel.GetNewsBasesFromCache(categoryId);
            if (newsBasesInCache != null && newsBasesInCache.Count >= 1)
            {
                endTime = newsBasesInCache.First().Time;
            }
            //计算最大条数,这样可以确定我们新的最大条数，用以向服务器请求数据，这样可以确保不管本地数据保存完整与否，本地数据依然是完整的。
            int count = newMaxCount;
            if (newsBasesInCache != null)
            {
                count += newsBasesInCache.Count();
            }


            try
            {
                // Example: 20 cached items and newMaxCount 10 ask for 30 items ending at the first
                // cached item's time, with isFromServer false.
                var temp = await _newsDataModel.GetNewsBases(categoryId, count, 0, endTime, false, timeout);
                NewsBases = temp; ;
            }
            catch (System.Exception)
            {
                OnLoadMoreNewsBasesFinished(false, false);
                return;
            }
            // A result no longer than the cached list means success with no more items; a null
            // result counts as more available.
            if (NewsBases != null && NewsBases.Count <= (newsBasesInCache?.Count ?? 0))
            {
                OnLoadMoreNewsBasesFinished(true, false);
            }
            else
            {
                OnLoadMoreNewsBasesFinished(true, true);
            }
            OnPropertyChanged("NewsBases", NewsBases);
        }

        public async Task RefreshNewsBases(string categoryId, int maxCount, int timeout = 15 * 1000)
        {
            long startTime = 0;
            // As in load-more, this cache read is outside the try, so its exception goes to the
            // caller without a finished event.
            var newsBasesInCache = await _newsDataModel.GetNewsBasesFromCache(categoryId);
            if (newsBasesInCache != null && newsBasesInCache.Count >= 1)
            {
                // The last cached item's time becomes the lower bound. With a null or empty cache
                // it stays 0, so everything up to long.MaxValue is requested from the server.
                startTime = newsBasesInCache.Last().Time;
            }
            try
            {
                var refreshResult = await _newsDataModel.GetNewsBases(categoryId, maxCount, startTime, long.MaxValue, true, timeout);
                NewsBases = refreshResult;

            }
            catch (System.Exception)
            {
                OnRefreshNewsBasesFinished(false);
                return;
            }
            OnRefreshNewsBasesFinished(true);
            OnPropertyChanged("NewsBases", NewsBases);
        }

        private void OnNewsMetaInitFinished(bool isSuccess)
        {
            NewsMetaInitFinished?.Invoke(isSuccess);
        }
        private void OnNewsBasesInitFinished(bool isSuccess)
        {
            NewsBasesInitFinished?.Invoke(isSuccess);
        }
        private void OnLoadMoreNewsBasesFinished(bool isSuccess, bool hasMore)
        {
            NewsBasesLoadMoreFinished?.Invoke(isSuccess, hasMore);
        }
        private void OnRefreshNewsBasesFinished(bool isSuccess)
        {
            NewsBasesRefreshFinished?.Invoke(isSuccess);
        }
        /// <summary>
        /// Handlers receive the property name and its new value directly rather than an event-args
        /// object.
        /// </summary>
        private void OnPropertyChanged(string propName, dynamic data)
        {
            PropertyChanged?.Invoke(propName, data);
        }
    }
}
