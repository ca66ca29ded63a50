/*
 * Supplies chart sizing settings to the portable chart code. Most settings are fixed counts, but
 * the on-screen counts scale with the screen width in dp. For example, 1080 px at density 3 gives
 * 360 dp, which yields 36 initial items and a minimum of 9.
 */
using Android.Content;
using TraderMobileDroid.Utils;
using TraderMobilePortableLib.Interface;

namespace TraderMobileDroid.Model
{
	/// <summary>
	/// 定义 分时／分K 的配置文件
	/// </summary>
	public class ChartConfigDroid : IChartConfig
	{
		private Context _context;

		public ChartConfigDroid(Context context)
		{
			_context = context;
		}

		public int ExtraNumbers
		{
			get
			{
				return 3;
			}
		}

		public int InitNumbersOnScreen
		{
			get
			{
				// The dp width is truncated before the integer division, so 359.7 dp becomes 359
				// and then 35.
				return (int)GetScreenWidthDp() / 10;
			}
		}

		public int MaxNumbersInChart
		{
			get
			{
				return 300;
			}
		}

		public int MinNumbersInChart
		{
			get
			{
				return 280;
			}
		}

		public int MinNumbersOnScreen
		{
			get
			{
				return (int)GetScreenWidthDp() / 40;
			}
		}

		public int NeededNumbers
		{
			get
			{
				return 500;
			}
		}

		/// <summary>
		/// Divides the pixel width from display metrics by the density.
		/// </summary>
		private float GetScreenWidthDp()
		{
			var screenWidth = ScreenUtils.GetScreenWidth(_context);
			var screeWidthDp = ConvertUtils.ConvertPixelToDp(_context, screenWidth);
			return screeWidthDp;
		}
	}
}
