using Android.Content;
using Android.Util;

namespace TraderMobileDroid.Utils
{
	class ConvertUtils
	{
		/// <summary>
		/// convert dp to its equivalent px
		/// 
		/// 将dp转换为与之相等的px
		/// </summary>
		public static int ConvertDpToPixel(Android.Content.Context context, float dp)
		{
			var metrics = context.Resources.DisplayMetrics;
			// Adding 0.5 before the int cast rounds to the nearest pixel, e.g. 10dp at density 1.5
			// gives 15px.
			int px = (int)(dp * ((float)metrics.Density) + 0.5);
			return px;
		}

		/**
		 * convert px to its equivalent dp
		 * 
		 * 将px转换为与之相等的dp
		 */
		public static float ConvertPixelToDp(Context context, int pixel)
		{
			var metrics = context.Resources.DisplayMetrics;
			// No rounding here, so the result can be fractional.
			float dp = pixel / ((float)metrics.Density);
			return dp;
		}

	}
}
