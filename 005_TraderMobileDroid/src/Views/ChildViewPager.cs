using System;

using Android.Content;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;

namespace TraderMobileDroid.Views
{
	/// <summary>
	/// Child view pager.
	/// </summary>
	public class ChildViewPager : ViewPager
	{
		public ChildViewPager (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TraderMobileDroid.Views.ChildViewPager"/> class.
		/// </summary>
		/// <param name="context">Context.</param>
		public ChildViewPager(Context context) : base(context)
		{			
		}
			
		/// <summary>
		/// Initializes a new instance of the <see cref="TraderMobileDroid.Views.ChildViewPager"/> class.
		/// </summary>
		/// <param name="context">Context.</param>
		/// <param name="attr">Attr.</param>
		public ChildViewPager(Context context, IAttributeSet attr) : base(context, attr)
		{			
		}

		/// <summary>
		/// Raises the touch event event.
		/// </summary>
		/// <param name="e">E.</param>
		public override bool OnTouchEvent(MotionEvent e)
		{
			// ChildCount counts attached page views; with one or none there is nothing to swipe,
			// so the parent may take the gesture.
			if (this.ChildCount <= 1)
			{
				return base.OnTouchEvent(e);
			}

			switch (e.Action)
			{
				case MotionEventActions.Down:
				{
					// Keeps the parent from taking horizontal swipes for the rest of this gesture.
					Parent.RequestDisallowInterceptTouchEvent(true);
				}
				break;

				case MotionEventActions.Cancel:
				case MotionEventActions.Up:
				{
					// Hands interception back to the parent once the gesture ends.
					Parent.RequestDisallowInterceptTouchEvent(false);
				}
				break;
			}

			base.OnTouchEvent(e);
			// Claims the event whatever the base returns, so later moves keep arriving here.
			return true;
		}
	}
}
