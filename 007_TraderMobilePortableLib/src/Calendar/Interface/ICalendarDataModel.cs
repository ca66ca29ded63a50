using NewsAndCalendar.DataType;
using NewsAndCalendarCapture.DataType;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TraderMobilePortableLib.Calendar.Interface
{
    /// <summary>
    /// The data source behind the calendar view model, holding the last fetched results and the
    /// category metadata.
    /// </summary>
    public interface ICalendarDataModel
    {
        /// <summary>
        /// 得到的经济日历和事件
        /// </summary>
        List<CalendarDataAndEvent> CalenarAndEvents { get; }
        /// <summary>
        /// 获取经济日历的大类和小类定义
        /// </summary>
        CalandarMetaData CalandarMetaData { get; }
        /// <summary>
        /// 通过种类，时间，格式获取本地缓存的数据
        /// </summary>
        /// <param name="categoryId"></param>
        /// <param name="dayTime"></param>
        /// <param name="format"></param>
        /// <returns></returns>
         List<CalendarDataAndEvent> LoadCacheByCategoryIdAndDate(string categoryId, long dayTime, int format);
        /// <summary>
        /// 从在线获取数据
        /// </summary>
        /// <param name="categoryId"></param>
        /// <param name="time"></param>
        /// <param name="maxCount"></param>
        /// <param name="format"></param>
        /// <param name="isRefresh"></param>
        /// <returns></returns>
        Task GetCalendarAndEventFromServer(string categoryId, long time, int maxCount, int format, bool isRefresh);
        /// <summary>
        /// 初始化经济日历的元数据
        /// </summary>
        /// <returns></returns>
        Task InitCalendarMeta();

    }
}
