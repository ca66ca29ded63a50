using NewsAndCalendar.DataType;
using NewsAndCalendarCapture.DataType;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TraderMobilePortableLib.News.Interface
{
    /// <summary>
    /// News source with a cache and a server path; GetNewsBases chooses between them.
    /// </summary>
    public interface INewsDataModel
    {
        /// <summary>
        /// 获取分类元数据
        /// </summary>
        /// <returns></returns>
        Task<IList<NewsMetaItem>> GetNewsMeta(int timeout = 15000);
        /// <summary>
        /// 按照分类、数量、起止时间请求新闻数据
        /// </summary>
        /// <param name="categoryId"></param>
        /// <param name="maxCount"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="isCheckUpdate"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        Task<IList<NewsBase>> GetNewsBases(string categoryId, int maxCount, long startTime, long endTime, bool isCheckUpdate, int timeout = 15000);
        /// <summary>
        /// 从缓存中获取新闻数据
        /// </summary>
        /// <param name="categoryId"></param>
        /// <returns></returns>
        Task<IList<NewsBase>> GetNewsBasesFromCache(string categoryId);
        /// <summary>
        /// 从服务器获取新闻数据
        /// </summary>
        /// <param name="categoryId"></param>
        /// <param name="maxCount"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        Task<IList<NewsBase>> GetNewsBasesFromServer(string categoryId,int maxCount, long startTime, long endTime, int timeout = 15000);
    }
}
