/*
 * Declares the contract of a news view model: read-only metadata and news lists, async calls that
 * initialize, extend or refresh the list for one category, and a completion event for each of the
 * three list calls plus a property-change event.
 */
using NewsAndCalendar.DataType;
using NewsAndCalendarCapture.DataType;
using System.Collections.Generic;
using System.Threading.Tasks;
using static TraderMobilePortableLib.DataType.EventHandlers;

namespace TraderMobilePortableLib.News.Interface
{
    public interface INewsViewModel
    {
        event NewsMetaInitFinishedEventHandler NewsMetaInitFinished;
        event NewsBasesInitFinishedEventHandler NewsBasesInitFinished;
        event NewsBasesLoadMoreFinishedEventHandler NewsBasesLoadMoreFinished;
        event NewsBasesRefreshFinishedEventHandler NewsBasesRefreshFinished;
        event PropertyChangedEventHandler PropertyChanged;

        IList<NewsMetaItem> NewsMeta { get; }
        IList<NewsBase> NewsBases { get; }

        Task InitNewsMeta(int timeout = 15000);
        /// <summary>
        /// Each call takes a timeout that defaults to 15000 unless the caller passes one.
        /// </summary>
        Task InitNewsBases(string categoryId, int maxCount, bool isFromServer = true, int timeout = 15000);
        Task LoadMoreNewsBases(string categoryId, int newMaxCount, int timeout = 15000);
        Task RefreshNewsBases(string categoryId, int maxCount, int timeout = 15000);
    }
}
