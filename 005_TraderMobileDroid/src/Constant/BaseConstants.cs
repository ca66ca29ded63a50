/*
 * Holds app-wide numeric settings and two account-opening page addresses as static readonly
 * fields, read through the class name. The numbers cover display and delay timings, a news page
 * size, and size limits for the news and calendar caches in file, weak-memory and memory tiers.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace TraderMobileDroid.Constant
{
    class BaseConstants
    {
        /// <summary>
        /// The instance has no state of its own, and nothing here depends on constructing it.
        /// </summary>
        public BaseConstants()
        { }

        public static readonly int CHANGE_SHOW_TIME = 1000;
        public static readonly int NEWS_LOAD_COUNT = 20;
        public static readonly int LAUNCHER_UI_SHOW_TIME = 400; //启动界面播放的最短时间
        public static readonly int SHOW_REAL_DATA_LIMIT = 10 * 60; //秒：15分及以上的K线不追加实时数据
        public static readonly int RESTART_APP_DELAY = 500;
        public static readonly int NEWSBASE_FILE_CACHE_LIMIT = 10;
        public static readonly int NEWSBASE_WEAK_MEMORY_CACHE_LIMIT = 100;
        public static readonly int NEWSBASE_MEMORY_CACHE_LIMIT = 10;
        public static readonly int CALENDAR_FILE_CACHE_LIMIT = 10;
        public static readonly int CALENDAR_WEAK_MEMORY_CACHE_LIMIT = 100;
        public static readonly int CALENDAR_MEMORY_CACHE_LIMIT = 10;

        // 开户跳转 (红)
        public static readonly string OPEN_ACCOUNT_RED = "http:\\203.0.113.10:90/account_new/index.jsp";
        // 开户跳转 (蓝)
        public static readonly string OPEN_ACCOUNT_BLUE = "http:\\203.0.113.11:90/wx/open/index.html";
    }
}
