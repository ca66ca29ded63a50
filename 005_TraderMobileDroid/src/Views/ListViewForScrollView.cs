using System;
using Android.Content;
using Android.Widget;
using Android.Util;
using Android.Views;

namespace TraderMobileDroid.Views
{
	/// <summary>
	/// List view for scroll view.
	/// </summary>
	public class ListViewForScrollView : ListView
	{
		public ListViewForScrollView (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ListViewForScrollView"/> class.
		/// </summary>
		/// <param name="context">Context.</param>
		public ListViewForScrollView(Context context) : base (context)
		{			
		}
			
		/// <summary>
		/// Initializes a new instance of the <see cref="ListViewForScrollView"/> class.
		/// </summary>
		/// <param name="context">Context.</param>
		/// <param name="attrs">Attrs.</param>
		public ListViewForScrollView(Context context, IAttributeSet attrs) : base (context, attrs)
		{			
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ListViewForScrollView"/> class.
		/// </summary>
		/// <param name="context">Context.</param>
		/// <param name="attrs">Attrs.</param>
		/// <param name="def">Def.</param>
		public ListViewForScrollView(Context context, IAttributeSet attrs, int def) : base (context, attrs, def)
		{			
		}

		/// <summary>
		/// Lets the list take the full height of all its rows, so it can sit inside a ScrollView
		/// without collapsing to one row.
		/// </summary>
		protected override void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
			// A measure spec keeps its mode in the top two bits; shifting right by 2 gives a size
			// that still fits, 536870911, and AtMost lets the list grow up to it.
			int newSpec = MeasureSpec.MakeMeasureSpec(Int32.MaxValue >> 2, MeasureSpecMode.AtMost);

			//recalculate heightMeasureSpec with a bit shift
			base.OnMeasure (widthMeasureSpec, newSpec);
		}
	}
}
