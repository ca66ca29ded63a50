using NewsAndCalendar.DataType;
using NewsAndCalendarCapture.DataType;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TraderMobilePortableLib.Calendar.Interface
{
    /// <summary>
    /// Calendar data for the UI; categoryId, time and format have the same meaning in all methods.
    /// </summary>
    public interface ICalendarDataViewModel
    {
        /// <summary>
        /// 获取经济日历的数据
        /// </summary>
        /// <param name="categoryId">分类ID</param>
        /// <param name="time">时间</param>
        /// <param name="maxCount">最大计数</param>
        /// <param name="format">格式</param>
        /// <param name="isRefresh"></param>
        /// <returns></returns>
        Task<List<CalendarDataAndEvent>> GetCalendarByCategoryIdAndDate(string categoryId, long time, int maxCount, int format, bool isRefresh);
        /// <summary>
        /// 获取经济日历的事件数据
        /// </summary>
        /// <param name="categoryId"></param>
        /// <param name="time"></param>
        /// <param name="maxCount"></param>
        /// <param name="format"></param>
        /// <param name="isRefresh"></param>
        /// <returns></returns>
        Task<List<CalendarDataAndEvent>> GetEvents(string categoryId, long time, int maxCount, int format, bool isRefresh);
        /// <summary>
        /// 得到分类列表
        /// </summary>
        /// <returns></returns>
        Task<List<CalendarCategoryAndFormat>> GetCalendarCategoryAndFormatList();
        /// <summary>
        /// 得到国家的列表
        /// </summary>
        /// <returns></returns>
        Task<List<CalendarCountry>> GetCalendarCountryList();

        /// <summary>
        /// 通过分类，日期和格式来获取本地缓存的数据
        /// </summary>
        /// <param name="categoryId"></param>
        /// <param name="dayTime"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        List<CalendarDataAndEvent> LoadCacheByCategoryIdAndDate(string categoryId, long dayTime, int format);

        /// <summary>
        /// Number of days the calendar page shows at once.
        /// </summary>
        int DaysToDisplayForCalendar { get; }
    }
}
