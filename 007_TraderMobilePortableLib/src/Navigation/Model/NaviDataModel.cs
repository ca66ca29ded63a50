/*
 * Fetches navigation meta, banners, news and calendar through IApiRequest, each as one awaited
 * call with a fixed timeout argument. NaviViewModel calls these in turn and feeds the category ids
 * and counts from the meta into the news and calendar requests. Calendar results are trimmed
 * locally to the requested count.
 */
using NewsAndCalendarCapture.DataType;
using PortableCSharpLib.WebApi;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TraderMobilePortableLib.Navigation.Interface;
using Obneria.TraderMobilePortableDataType;

namespace TraderMobilePortableLib.Navigation.Model
{
    public class NaviDataModel : INaviDataModel
    {
        private IApiRequest _apiRequest;

        public NaviDataModel(IApiRequest apiRequest)
        {
            _apiRequest = apiRequest;
        }

        public async Task<NaviMeta> GetNaviMetaAsync()
        {
            return await _apiRequest.GetNavigationMetaAsync(15000);
        }

        public async Task<IList<Banner>> GetBannerAsync()
        {
            return await _apiRequest.GetNavigationBannerAsync(15000);
        }

        public async Task<IList<NewsBase>> GetNewsBasesAsync(string categoryId, int count)
        {
            // Only categoryId and count come from the caller; the time range is fixed at 0 to
            // int.MaxValue.
            return await _apiRequest.GetNewsBasesAsync(categoryId, count, 0, int.MaxValue, 10000);
        }

        public async Task<IList<CalendarDataAndEvent>> GetCalendarAsync(string categoryId, int count, DateTime date)
        {
            // Only the given date's calendar is requested; the caller passes the current local date.
            var calendarDataAndEvents = await _apiRequest.GetCalendarDataAndEventAsync(date.Year, date.Month, date.Day, categoryId, 15000);
            // A null result is returned unchanged, and a list no longer than count is left as is.
            if(calendarDataAndEvents != null && calendarDataAndEvents.Count > count)
            {
                // Removes from the end until count items remain: with 8 items and count 5, indexes
                // 7, 6 and 5 go and the first five stay.
                for (int i = calendarDataAndEvents.Count; i > count; i--)
                {
                    calendarDataAndEvents.RemoveAt(i - 1);
                }
            }
            return calendarDataAndEvents;
        }
    }
}
