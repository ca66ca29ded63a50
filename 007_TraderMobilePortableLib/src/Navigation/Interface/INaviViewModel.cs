/*
 * Contract for building a NaviDataSet, the combined navigation data, exposed through NaviData.
 * WrapNaviDataSet assembles one from metadata, banner, news and calendar lists.
 * InitNaviDataSetAsync returns no result, which leaves the two events below to carry its outcome.
 */
using NewsAndCalendar.DataType;
using NewsAndCalendarCapture.DataType;
using System.Collections.Generic;
using System.Threading.Tasks;
using static TraderMobilePortableLib.DataType.EventHandlers;
using TraderMobilePortableLib.Navigation.DataType;
using Obneria.TraderMobilePortableDataType;

namespace TraderMobilePortableLib.Navigation.Interface
{
    public interface INaviViewModel
    {
        /// <summary>
        /// NaviDataSet
        /// </summary>
        NaviDataSet NaviData { get; }

        Task InitNaviDataSetAsync();
        /// <summary>
        /// 包装NaviDataSet
        /// </summary>
        /// <param name="meta"></param>
        /// <param name="banners"></param>
        /// <param name="news"></param>
        /// <param name="calendar"></param>
        /// <returns></returns>
        NaviDataSet WrapNaviDataSet(NaviMeta meta, IList<Banner> banners, IList<NewsBase> news, IList<CalendarDataAndEvent> calendar);

        event PropertyChangedEventHandler PropertyChanged;
        event NaviDataSetInitFinishedEventHandler NaviDataSetInitFinished;
    }
}
