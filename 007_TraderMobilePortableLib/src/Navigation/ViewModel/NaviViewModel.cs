/*
 * Loads the navigation screen's data in one pass and exposes it as NaviData. InitNaviDataSetAsync
 * awaits the meta first, because its category ids and counts drive the news and calendar requests.
 * It then fetches banners, news and calendar in sequence, wraps them, and raises
 * NaviDataSetInitFinished before PropertyChanged. Any exception along the way is caught and
 * reported only as NaviDataSetInitFinished(false), and NaviData keeps its previous value.
 */
using NewsAndCalendarCapture.DataType;
using System.Threading.Tasks;
using TraderMobilePortableLib.Navigation.DataType;
using TraderMobilePortableLib.Navigation.Interface;
using TraderMobilePortableLib.DataType;
using System.Collections.Generic;
using Obneria.TraderMobilePortableDataType;
using System;

namespace TraderMobilePortableLib.Navigation.ViewModel
{
    public class NaviViewModel : INaviViewModel
    {
        private INaviDataModel _naviDataModel;

        /// <summary>
        /// 通知前台刷新
        /// </summary>
        public event EventHandlers.PropertyChangedEventHandler PropertyChanged;

        public event EventHandlers.NaviDataSetInitFinishedEventHandler NaviDataSetInitFinished;

        /// <summary>
        /// Only InitNaviDataSetAsync assigns this, and only after all four fetches succeed.
        /// </summary>
        public NaviDataSet NaviData { get; private set; }

        public NaviViewModel(INaviDataModel dataModel)
        {
            _naviDataModel = dataModel;
        }

        public async Task InitNaviDataSetAsync()
        {
            try
            {
                var meta = await _naviDataModel.GetNaviMetaAsync();
                var banners = await _naviDataModel.GetBannerAsync();
                var news = await _naviDataModel.GetNewsBasesAsync(meta.NewsCategoryId, meta.NewsCount);
                var calendar = await _naviDataModel.GetCalendarAsync(meta.CalendarCategoryId, meta.CalendarCount, DateTime.Now);
                // NaviData becomes null when all three lists came back null, and success is still
                // reported in that case.
                NaviData = WrapNaviDataSet(meta, banners, news, calendar);
                NaviDataSetInitFinished?.Invoke(true);
                PropertyChanged?.Invoke("NaviData", NaviData);
            }
            catch (System.Exception)
            {
                NaviDataSetInitFinished?.Invoke(false);
            }
        }

        public NaviDataSet WrapNaviDataSet(NaviMeta meta, IList<Banner> banners, IList<NewsBase> news, IList<CalendarDataAndEvent> calendar)
        {
            // Null only when every list is null; a partial set keeps null in its missing lists.
            if(banners == null && news == null && calendar == null)
            {
                return null;
            }

            var naviDataSet = new NaviDataSet()
            {
                NewsCategoryId = meta.NewsCategoryId,
                Banner = banners,
                NewsBase = news,
                Calendar = calendar
            };

            return naviDataSet;
        }
    }
}
