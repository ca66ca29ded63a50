/*
 * Holds calendar entries from a server or a cache as one list per page, a page being a format and
 * category pair. The list-loading methods write that page's key to _listKey before touching
 * CalenarAndEvents, so the list a caller sees depends on the last such call.
 * GetCalendarAndEventFromServer decides whether a fetch is needed. GetCalendarDataAndEventList
 * then either replaces the page's list and saves it to the cache on a refresh, or appends a
 * further page to it in memory. Calendar metadata is loaded once and announced through
 * OnCalendarMetaDataReceived.
 */
using NewsAndCalendarCapture.DataType;
using System.Collections.Generic;
using System.Threading.Tasks;
using PortableCSharpLib;
using System;
using TraderMobilePortableLib.Calendar.Interface;
using NewsAndCalendar.DataType;
using LogInterface;
using static TraderMobilePortableLib.DataType.EventHandlers;
using TraderMobilePortableLib.DataType;
using PortableCSharpLib.WebApi;
using Newtonsoft.Json;
using PortableTechnicalAnalysis.Cache.Interface;

namespace TraderMobilePortableLib.Calendar.Model
{
    public class CalendarDataModel : ICalendarDataModel
    {
        private IApiRequest _request;
        /// <summary>
        /// Unix UTC time taken just before the last fetch started; compared with
        /// Constants.CALENDAR_REFRESH_TIME to decide whether the data has aged.
        /// </summary>
        private long _updateTimeStamp;
        /// <summary>
        /// "&lt;format&gt;-&lt;categoryId&gt;" of the page CalenarAndEvents belongs to; every page shares
        /// this model and keeps its own list in _lists.
        /// </summary>
        private string _listKey;
        private Dictionary<string, List<CalendarDataAndEvent>> _lists = new Dictionary<string, List<CalendarDataAndEvent>>();
        private ICache<string, List<CalendarDataAndEvent>> _cache;
        /// <summary>
        /// _categoryId and _format keep the arguments of the last fetch as one pair shared by all
        /// pages, so alternating between pages refetches on each call.
        /// </summary>
        private string _categoryId;
        private int _format;

        public List<CalendarDataAndEvent> CalenarAndEvents
        {
            get { return _listKey != null && _lists.TryGetValue(_listKey, out var list) ? list : null; }
            // A null _listKey would make the dictionary indexer throw, so each caller sets the key
            // before assigning.
            private set { _lists[_listKey] = value; }
        }
        public CalandarMetaData CalandarMetaData { get; private set; }

        public event CalendarMetaDataReceivedEventHandler OnCalendarMetaDataReceived;

        public CalendarDataModel(IApiRequest request, ICache<string, List<CalendarDataAndEvent>> cache)
        {
            _request = request;
            _cache = cache;
        }

        public List<CalendarDataAndEvent> LoadCacheByCategoryIdAndDate(string categoryId, long dayTime, int format)
        {
            // Cache key: format 0 uses the raw dayTime, e.g. 1700000000 with category "5" gives
            // "1700000000-5"; any other format uses the format number, e.g. "1-5", so those pages
            // keep one cache entry per category.
            string year = Convert.ToString(dayTime);
            if (format != 0)
            {
                year = format.ToString();
            }

            // Replaces the page's list even when the cache returns null, which drops any data
            // already held.
            _listKey = format + "-" + categoryId;
            CalenarAndEvents = _cache.Load(year + "-" + categoryId);
            return CalenarAndEvents;
        }

        /// <summary>
        /// Goes to the server only when the page's list is empty, CALENDAR_REFRESH_TIME has passed
        /// since the last fetch, or the requested day differs from the day of the last entry. An
        /// empty list is replaced, never paged on.
        /// </summary>
        public async Task GetCalendarAndEventFromServer(string categoryId, long time, int maxCount, int format, bool isRefresh)
        {
            long utcTimeStamp = DateTime.UtcNow.GetUnixTimeFromUTC();
            DateTime dateTime = time.GetUTCFromUnixTime();

            //是否需要从服务器刷新
            bool isRefreshEx = false;
            _listKey = format + "-" + categoryId;
            if (CalenarAndEvents == null || CalenarAndEvents.Count == 0)
            {
                // An empty page is also treated as a refresh, so the fetched list replaces it
                // instead of being appended to it.
                isRefreshEx = isRefresh = true;
            }
            else if (isRefresh || format != 0 || categoryId != _categoryId || format != _format)
            {
                isRefreshEx = true;
            }
            else if (utcTimeStamp - _updateTimeStamp > Constants.CALENDAR_REFRESH_TIME)
            {
                isRefreshEx = true;
            }
            else if (dateTime.Day != CalenarAndEvents[CalenarAndEvents.Count - 1].Time.GetUTCFromUnixTime().Day)
            {
                isRefreshEx = true;
            }

            if (isRefreshEx)
            {
                // Category, format and timestamp are recorded only after the await succeeds; a
                // fetch that throws leaves them unchanged, so the next call tries again.
                await GetCalendarDataAndEventList(categoryId, time, maxCount, format, isRefresh);
                _categoryId = categoryId;
                _format = format;
                _updateTimeStamp = utcTimeStamp;
            }
        }

        public async Task InitCalendarMeta()
        {
            if (CalandarMetaData == null)
            {
                // Once the metadata is stored, later calls skip both the request and the event.
                CalandarMetaData = await _request.GetCalendarMetaAsync(15000);
                OnCalendarMetaDataReceived?.Invoke(this, CalandarMetaData);
            }
        }

        private async Task GetCalendarDataAndEventList(string categoryId, long time, int maxCount, int format, bool isRefresh)
        {
            List<CalendarDataAndEvent> calendarAndEvents = new List<CalendarDataAndEvent>();

            if (format == 0)
            {
                var dateTime = time.GetUTCFromUnixTime();
                calendarAndEvents = await _request.GetCalendarDataAndEventAsync(dateTime.Year, dateTime.Month, dateTime.Day, categoryId, 15000);
            }
            else if (format == 1)
            {
                // Formats other than 0 take a time cursor: a refresh starts at the current time,
                // while paging uses the last held entry's Time minus 1 (e.g. 1000 gives 999) so
                // that entry is not fetched again. The list is non-empty when paging, since an
                // empty one forces a refresh.
                if (isRefresh)
                {
                    time = DateTime.UtcNow.GetUnixTimeFromUTC();
                }
                else
                {
                    time = CalenarAndEvents[CalenarAndEvents.Count - 1].Time - 1;
                }

                calendarAndEvents = await _request.GetCalendarReserveOrderAsync(categoryId, maxCount, 0, time, 10000);
            }
            else
            {
                if (isRefresh)
                {
                    time = DateTime.UtcNow.GetUnixTimeFromUTC();
                }
                else
                {
                    time = CalenarAndEvents[CalenarAndEvents.Count - 1].Time - 1;
                }

                calendarAndEvents = await _request.GetLatestCalendarDataReserveOrderAsync(categoryId, maxCount, 0, time, 10000);
            }

            // Paging appends to the page's list in memory without saving; only a refresh replaces
            // the list and writes it to the cache. Another page may have loaded during the await.
            _listKey = format + "-" + categoryId;
            if (!isRefresh)
            {
                CalenarAndEvents.AddRange(calendarAndEvents);
            }
            else
            {
                CalenarAndEvents = calendarAndEvents;

                // time is never reassigned for format 0, so this key matches the one
                // LoadCacheByCategoryIdAndDate builds from the same day time.
                string year = Convert.ToString(time);
                if (format != 0)
                {
                    year = format.ToString();
                }

                _cache.Save(year + "-" + categoryId, CalenarAndEvents);
            }
        }
    }

}
