/*
 * Exposes calendar data to views by passing each fetch or cache load to the model and then reading
 * the model's current page list. For format 1 the model's own list object is returned, so it may
 * grow when later pages are appended to it. For other formats a new list holding only entries
 * whose CategoryId is 0 is returned. Metadata lists are read after InitCalendarMeta has loaded
 * them.
 */
using NewsAndCalendarCapture.DataType;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PortableCSharpLib;
using System;
using TraderMobilePortableLib.Calendar.Interface;
using NewsAndCalendar.DataType;
using LogInterface;
using PortableTechnicalAnalysis.Cache.Interface;

namespace TraderMobilePortableLib.Calendar.ViewModel
{
    public class CalendarDataViewModel : ICalendarDataViewModel
    {
        private ICalendarDataModel _dataModel;
        private string _fullPath;

        /// <summary>
        /// Reads whichever page the model's last call selected, so it is read right after that
        /// call.
        /// </summary>
        private List<CalendarDataAndEvent> _calenarAndEvents => _dataModel.CalenarAndEvents;
        private CalandarMetaData _calandarMetaData => _dataModel.CalandarMetaData;
        /// <summary>
        /// The metadata stays null until InitCalendarMeta has completed, so reading this earlier
        /// throws a NullReferenceException.
        /// </summary>
        public int DaysToDisplayForCalendar => _calandarMetaData.DaysToDisplayForCalendar;

        public CalendarDataViewModel(ICalendarDataModel dataModel)
        {
            _dataModel = dataModel;
        }

        public async Task<List<CalendarDataAndEvent>> GetCalendarByCategoryIdAndDate(string categoryId, long time, int maxCount, int format, bool isRefresh)
        {
            await _dataModel.GetCalendarAndEventFromServer(categoryId, time, maxCount, format, isRefresh);

            // A missing or empty page yields a new empty list rather than null.
            if (_calenarAndEvents == null || _calenarAndEvents.Count == 0) return new List<CalendarDataAndEvent>();

            return format == 1
                ? _calenarAndEvents
                : GetCalendarAndEventByCategoryId(_calenarAndEvents, 0);
        }

        public async Task<List<CalendarDataAndEvent>> GetEvents(string categoryId, long time, int maxCount, int format, bool isRefresh)
        {
            await _dataModel.GetCalendarAndEventFromServer(categoryId, time, maxCount, format, isRefresh);

            if (_calenarAndEvents == null || _calenarAndEvents.Count == 0) return new List<CalendarDataAndEvent>();

            return GetCalendarAndEventByCategoryId(_calenarAndEvents, 0);
        }

        public List<CalendarDataAndEvent> LoadCacheByCategoryIdAndDate(string categoryId, long dayTime, int formart)
        {
            // Unlike the fetch methods, a cache miss returns null here; an empty cached list still
            // goes through to the filter.
            if (_dataModel.LoadCacheByCategoryIdAndDate(categoryId, dayTime, formart) == null) return null;

            return formart == 1
                ? _calenarAndEvents
                : GetCalendarAndEventByCategoryId(_calenarAndEvents, 0);
        }

        private List<CalendarDataAndEvent> GetCalendarAndEventByCategoryId(IList<CalendarDataAndEvent> calendars, int DataAndEventcategoryId)
        {
            return calendars.Where(c =>
            {
                return c.CategoryId == DataAndEventcategoryId;
            }).ToList();
        }

        public async Task<List<CalendarCategoryAndFormat>> GetCalendarCategoryAndFormatList()
        {
            await _dataModel.InitCalendarMeta();
            return _calandarMetaData.ListCalendarCategoryAndFormat;
        }

        public async Task<List<CalendarCountry>> GetCalendarCountryList()
        {
            await _dataModel.InitCalendarMeta();
            return _calandarMetaData.ListCalendarCountry;
        }
    }
}
