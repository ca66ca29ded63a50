/*
 * Contract for loading the navigation page's pieces separately: metadata, banners, a number of
 * news items for a category, and calendar entries for a category, count and date.
 */
using NewsAndCalendar.DataType;
using NewsAndCalendarCapture.DataType;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Obneria.TraderMobilePortableDataType;

namespace TraderMobilePortableLib.Navigation.Interface
{
    /// <summary>
    /// NaviData加载的Model
    /// </summary>
    public interface INaviDataModel
    {
        Task<NaviMeta> GetNaviMetaAsync();

        Task<IList<Banner>> GetBannerAsync();

        Task<IList<NewsBase>> GetNewsBasesAsync(string categoryId, int count);

        Task<IList<CalendarDataAndEvent>> GetCalendarAsync(string categoryId, int count, DateTime date);
    }
}
