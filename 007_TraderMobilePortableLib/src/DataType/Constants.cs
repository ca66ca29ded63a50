/*
 * Shared numeric limits for news loading and caching: page size, request timeout and per-category
 * cache cap.
 */
namespace TraderMobilePortableLib.DataType
{
    class Constants
    {
        public static readonly int CALENDAR_REFRESH_TIME = 0;
        public const int NEWS_LOAD_COUNT = 20;
        public const int NEWS_LOAD_TIMEOUT = 15000;
        public static readonly int NEWS_CACHE_COUNT_EACH_CATEGORY = 20;
    }
}
