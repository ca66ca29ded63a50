/*
 * Spaces RecyclerView items and paints each gap a light grey.
 */
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;

namespace TraderMobileDroid.RVDecoration
{
	public class NaviItemDecoration : RecyclerView.ItemDecoration
	{
		private int _margin;
		private Paint _paint;

		public NaviItemDecoration(int margin)
		{
			_margin = margin;
			_paint = new Paint();
			_paint.Color = Color.ParseColor("#F3F3F3");
		}

		public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
		{
			// Uses the adapter position, so only the first item in the data gets no top gap, even
			// when scrolled off.
			var itemPosition = parent.GetChildAdapterPosition(view);
			if (itemPosition == 0)
			{
				// first one
			}
			else
			{
				// other
				outRect.Top = _margin;
			}
		}

		public override void OnDraw(Canvas canvas, RecyclerView parent, RecyclerView.State state)
		{
			var childCount = parent.ChildCount;
			if (childCount <= 1)
			{
				return;
			}
			var left = parent.PaddingLeft;
			var right = parent.MeasuredWidth - parent.PaddingRight;

			// Starts from the second visible child and fills the band just above its top, the gap
			// set by GetItemOffsets.
			for (int i = 1; i < childCount; i++)
			{
				var child = parent.GetChildAt(i);
				canvas.DrawRect(left, child.Top - _margin, right, child.Top, _paint);
			}
		}
	}
}
