/*
 * Reports whether an active network connection exists and is available. It returns false when
 * there is no active network.
 */
using Android.Content;
using Android.Net;

namespace TraderMobileDroid.Utils
{
	class NetUtils
	{
		/**
	     * 判断网络是否有效。
	     * @param context
	     * @return true，可用；false，不可用。
	     */
		public static bool NetworkIsAvailable(Android.Content.Context context)
		{
			bool result = false;
			ConnectivityManager connectMgr = (ConnectivityManager)
							context.GetSystemService(Context.ConnectivityService);
			var networkInfo = connectMgr.ActiveNetworkInfo;    // 获取活动网络连接信息

			if (networkInfo != null)
			{
				result = networkInfo.IsAvailable;
			}

			return result;
		}
	}
}
