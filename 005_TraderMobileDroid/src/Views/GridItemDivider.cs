using Android.Content;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using System.Runtime.InteropServices;

namespace TraderMobileDroid.Views
{
	/// <summary>
	/// Grid item divider.
	/// </summary>
	class GridItemDivider : RecyclerView.ItemDecoration
	{
		/// <summary>
		/// The width.
		/// </summary>
		private int _width;

		/// <summary>
		/// The paint.
		/// </summary>
		private Paint _paint;

		/// <summary>
		/// Initializes a new instance of the <see cref="TraderMobileDroid.Views.GridItemDivider"/> class.
		/// </summary>
		/// <param name="width">Width.</param>
		/// <param name="color">Color.</param>
		public GridItemDivider(int width, Color color)
		{
			_width = width;
			_paint = new Paint();
			_paint.Color = color;
			_paint.StrokeWidth = _width;
		}

		/// <summary>
		/// Gets the item offsets.
		/// </summary>
		/// <param name="outRect">Out rect.</param>
		/// <param name="view">View.</param>
		/// <param name="parent">Parent.</param>
		/// <param name="state">State.</param>
		public override void GetItemOffsets (Rect outRect, Android.Views.View view, RecyclerView parent, RecyclerView.State state)
		{
			// Reserves _width pixels to the right of and below every item, and OnDraw draws its
			// lines into these gaps. With a width of 2, each cell gets a 2 px gap on both sides.
			outRect.Set(0, 0, _width, _width);
		}
			
		/// <summary>
		/// Ons the draw.
		/// </summary>
		/// <param name="c">C.</param>
		/// <param name="parent">Parent.</param>
		/// <param name="state">State.</param>
		public override void OnDraw (Canvas c, RecyclerView parent, RecyclerView.State state)
		{
			// Both passes cover only the children the RecyclerView currently has attached.
			drawHorizontal(c, parent);
			drawVertical(c, parent);
		}

		/// <summary>
		/// Draws the vertical.
		/// </summary>
		/// <param name="c">C.</param>
		/// <param name="parent">Parent.</param>
		private void drawVertical(Canvas c, RecyclerView parent)
		{
			for (int i = 0; i < parent.ChildCount; i++)
			{
				View child = parent.GetChildAt(i);

				RecyclerView.LayoutParams param = (RecyclerView.LayoutParams)child.LayoutParameters;

				int top = child.Top - param.TopMargin;
				int bottom = child.Bottom + param.BottomMargin;
				int left = child.Right + param.RightMargin;
				c.DrawLine(left, top, left, bottom, _paint);
			}
		}
			
		/// <summary>
		/// Draws the horizontal.
		/// </summary>
		/// <param name="c">C.</param>
		/// <param name="parent">Parent.</param>
		private void drawHorizontal(Canvas c, RecyclerView parent)
		{
			for (int i = 0; i < parent.ChildCount; i++)
			{
				View child = parent.GetChildAt(i);

				RecyclerView.LayoutParams param = (RecyclerView.LayoutParams)child.LayoutParameters;

				int left = child.Left - param.LeftMargin;
				// Extended by _width so the line also covers the corner where this item's right
				// gap meets its bottom gap.
				int right = child.Right + param.RightMargin + _width;
				int bottom = child.Bottom + param.BottomMargin;
				c.DrawLine(left, bottom, right, bottom, _paint);
			}
		}
	}
}
