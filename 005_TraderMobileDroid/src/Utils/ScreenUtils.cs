/*
 * Reads screen size in pixels. Height comes from the window manager's default display metrics, and
 * width comes from the context's resource display metrics.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace TraderMobileDroid.Utils
{
	/// <summary>
	/// 屏幕相关的辅助类
	/// </summary>
	public class ScreenUtils
	{
		/// <summary>
		/// 获取屏幕高度
		/// </summary>
		public static int GetScreenHeight(Context context)
		{
			IWindowManager windowManager = context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
			DisplayMetrics outMetrics = new DisplayMetrics();
			windowManager.DefaultDisplay.GetMetrics(outMetrics);
			return outMetrics.HeightPixels;
		}

		/// <summary>
		/// 获得屏幕宽度
		/// </summary>
		public static int GetScreenWidth(Context context)
		{
			return context.Resources.DisplayMetrics.WidthPixels;
		}
	}
}
