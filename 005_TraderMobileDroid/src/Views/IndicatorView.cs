using System;

using Android.Content;
using Android.Graphics;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;
using JavaObject = Java.Lang.Object;

namespace TraderMobileDroid.Views
{
	/// <summary>
	/// Indicator view.
	/// </summary>
	public class IndicatorView : LinearLayout
	{
		/// <summary>
		/// The indicator size.
		/// </summary>
		private readonly int INDICATOR_SIZE = 12;

		/// <summary>
		/// The indicator margin.
		/// </summary>
		private readonly int INDICATOR_MARGIN = 3;

		/// <summary>
		/// The _view pager.
		/// </summary>
		private ViewPager _viewPager;			 

		/// <summary>
		/// The _current indicator.
		/// </summary>
		private ImageView _currentIndicator;
			
		public IndicatorView (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{		
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TraderMobileDroid.Views.IndicatorView"/> class.
		/// </summary>
		/// <param name="context">Context.</param>
		public IndicatorView(Context context) : this(context, null)
		{			
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TraderMobileDroid.Views.IndicatorView"/> class.
		/// </summary>
		/// <param name="context">Context.</param>
		/// <param name="attr">Attr.</param>
		public IndicatorView(Context context, IAttributeSet attr) : this(context, attr, 0)
		{			
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="TraderMobileDroid.Views.IndicatorView"/> class.
		/// </summary>
		/// <param name="context">Context.</param>
		/// <param name="attr">Attr.</param>
		/// <param name="defStyle">Def style.</param>
		public IndicatorView(Context context, IAttributeSet attr, int defStyle) : base(context, attr, defStyle)
		{
			// Dots sit in one centered horizontal row.
			Orientation = Orientation.Horizontal;
			SetGravity(GravityFlags.CenterHorizontal);
		}
			
		/// <summary>
		/// Setups the view pager.
		/// </summary>
		/// <param name="viewPager">View pager.</param>
		public void SetupViewPager(ViewPager viewPager)
		{
			// The listener is added only when the pager changes, so passing the same pager again
			// does not attach a second one.
			if (_viewPager != viewPager)
			{
				_viewPager = viewPager;
				NotifySizeChanged();
					
				if (_viewPager != null)
				{
					_viewPager.AddOnPageChangeListener(new InternalPageChangeListener(this));
				}
			}			
		}

		/// <summary>
		/// Sets the current position.
		/// </summary>
		/// <param name="curPos">Current position.</param>
		public void SetCurrentPosition(int curPos)
		{
			// The position must match an existing dot, so callers resize the dots first.
			if (curPos < 0 || curPos >= this.ChildCount)
			{
				throw new ArgumentException("illeagal argument cusPos=" + curPos + " while ChildCount=" + this.ChildCount);
			}
				
			if (_currentIndicator != null)
			{
				// Only one dot is selected at a time; the selected state picks the image from
				// indicator_selector.
				_currentIndicator.Selected = false;
			}

			_currentIndicator = GetChildAt(curPos) as ImageView;
			_currentIndicator.Selected = true;
		}

		/// <summary>
		/// Notifies the size changed.
		/// </summary>
		public void NotifySizeChanged()
		{
			// Without a pager or adapter there are no pages, so all dots go.
			if (_viewPager == null || _viewPager.Adapter == null)
			{
				RemoveIndicators(this.ChildCount);
				return;
			}

			// Difference between pages and dots: 5 pages and 3 dots adds 2; 2 pages and 3 dots
			// removes 1.
			int data = _viewPager.Adapter.Count - this.ChildCount;
			if (data < 0)
			{
				RemoveIndicators(Math.Abs(data));
			}
			else if (data > 0)
			{
				AddIndicators(Math.Abs(data));
			}

			// Reselects the pager's current item so the right dot is marked after a resize;
			// skipped with no dots because SetCurrentPosition would throw.
			if (this.ChildCount > 0)
			{
				SetCurrentPosition(_viewPager.CurrentItem);
			}
		}

		/// <summary>
		/// Removes the indicators.
		/// </summary>
		/// <param name="count">Count.</param>
		private void RemoveIndicators(int count)
		{
			while (count-- > 0)
			{
				// Dots are identical, so which ones are removed does not matter.
				this.RemoveViewAt(0);
			}
		}

		/// <summary>
		/// Adds the indicators.
		/// </summary>
		/// <param name="count">Count.</param>
		private void AddIndicators(int count)
		{
			while (count-- > 0)
			{
				this.AddView(GenerateIndicatorImageView());
			}
		}

		/// <summary>
		/// Generates the indicator image view.
		/// </summary>
		/// <returns>The indicator image view.</returns>
		private ImageView GenerateIndicatorImageView()
		{
			var imageView = new ImageView(this.Context);
			imageView.SetScaleType(ImageView.ScaleType.CenterInside);
			imageView.SetImageResource(Resource.Drawable.indicator_selector);

			// Size and margin are given in dp and converted to pixels.
			int size = ApplyDpi(INDICATOR_SIZE);
			int margin = ApplyDpi(INDICATOR_MARGIN);
				
			LinearLayout.LayoutParams layout = new LinearLayout.LayoutParams(size, size);	
			layout.LeftMargin = margin;
			layout.RightMargin = margin;
			imageView.LayoutParameters = layout;

			return imageView;
		}

		/// <summary>
		/// Applies the dpi.
		/// </summary>
		/// <returns>The dpi.</returns>
		/// <param name="dp">Dp.</param>
		private int ApplyDpi(int dp)
		{
			var metrics = Resources.DisplayMetrics;
			// At a density of 2, 12 dp becomes 24 px.
			return (int)(metrics.Density) * dp;
		}

		/// <summary>
		/// Internal page change listener.
		/// </summary>
		private class InternalPageChangeListener : JavaObject, ViewPager.IOnPageChangeListener
		{
			/// <summary>
			/// The _indicator view.
			/// </summary>
			private IndicatorView _indicatorView;

			/// <summary>
			/// Initializes a new instance of the <see cref="TraderMobileDroid.Views.IndicatorView+InternalPageChangeListener"/> class.
			/// </summary>
			/// <param name="indicatorView">Indicator view.</param>
			public InternalPageChangeListener(IndicatorView indicatorView)
			{
				// Extends Java.Lang.Object because a Java listener interface needs a Java peer
				// before it can be passed to AddOnPageChangeListener.
				_indicatorView = indicatorView;
			}								

			/// <summary>
			/// Raises the page scrolled event.
			/// </summary>
			/// <param name="position">Position.</param>
			/// <param name="positionOffset">Position offset.</param>
			/// <param name="positionOffsetPixels">Position offset pixels.</param>
			public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
			{
			}

			/// <summary>
			/// Raises the page scroll state changed event.
			/// </summary>
			/// <param name="state">State.</param>
			public void OnPageScrollStateChanged(int state)
			{
			}

			/// <summary>
			/// Raises the page selected event.
			/// </summary>
			/// <param name="position">Position.</param>
			public void OnPageSelected(int position)
			{
				// Keeps the selected dot in step with the page, whether it changed by a swipe or
				// by SetCurrentItem from code.
				_indicatorView.SetCurrentPosition(position);
			}
		}
	}
}
