using System;

using Android.Content;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace TraderMobileDroid.Views
{
	/// <summary>
	/// Banner view.
	/// </summary>
	public class BannerView : FrameLayout
	{
		/// <summary>
		/// The _view pager.
		/// </summary>
		private ViewPager _viewPager = null;

		/// <summary>
		/// The _indicator view.
		/// </summary>
		private IndicatorView _indicatorView = null;

		/// <summary>
		/// Gets the Duration.
		/// </summary>
		/// <value>The duration.</value>
		private int _duration { get; set; }

		/// <summary>
		/// Gets a value indicating whether this instance is playing.
		/// </summary>
		/// <value><c>true</c> if this instance is playing; otherwise, <c>false</c>.</value>
		public bool IsPlaying { get; private set; }

		public BannerView (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TraderMobileDroid.Views.BannerView"/> class.
		/// </summary>
		/// <param name="context">Context.</param>
		public BannerView(Context context) : this(context, null)
		{
		}
			
		/// <summary>
		/// Initializes a new instance of the <see cref="TraderMobileDroid.Views.BannerView"/> class.
		/// </summary>
		/// <param name="context">Context.</param>
		/// <param name="attrs">Attrs.</param>
		public BannerView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TraderMobileDroid.Views.BannerView"/> class.
		/// </summary>
		/// <param name="context">Context.</param>
		/// <param name="attrs">Attrs.</param>
		/// <param name="defStyle">Def style.</param>
		public BannerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			View.Inflate(context, Resource.Layout.view_indicator, this);
			_viewPager = this.FindViewById<ViewPager>(Resource.Id.view_pager);
			_indicatorView = this.FindViewById<IndicatorView>(Resource.Id.indicator_view);
			_indicatorView.SetupViewPager(_viewPager);
			// Milliseconds between automatic page moves.
			_duration = 5000;
		}
			
		/// <summary>
		/// Start this instance.
		/// </summary>
		public void Start()
		{
			// Only starts when there is at least one page; otherwise IsPlaying keeps its previous
			// value.
			if (_viewPager != null && _viewPager.Adapter != null && _viewPager.Adapter.Count > 0)
			{
				// Clearing a pending move first keeps repeated Start calls from queuing a second
				// loop that would advance pages twice as often.
				RemoveCallbacks(OnNextMove);
				PostDelayed(OnNextMove, _duration);
				IsPlaying = true;
			}
		}

		/// <summary>
		/// Stop this instance.
		/// </summary>
		public void Stop()
		{
			RemoveCallbacks(OnNextMove);
			IsPlaying = false;
		}

		/// <summary>
		/// Sets the adapter.
		/// </summary>
		/// <param name="adapter">Adapter.</param>
		public void SetAdapter(PagerAdapter adapter)
		{
			if (_viewPager != null)
			{
				_viewPager.Adapter = adapter;
				// The dots only resize when told, so they must follow every adapter change.
				_indicatorView.NotifySizeChanged();
			}
		}

		/// <summary>
		/// Notifies the data set changed.
		/// </summary>
		public void NotifyDataSetChanged()
		{
			if (_viewPager != null && _viewPager.Adapter != null)
			{
				_viewPager.Adapter.NotifyDataSetChanged();
			}
				
			if (_indicatorView != null)
			{
				_indicatorView.NotifySizeChanged();
			}
		}

		/// <summary>
		/// Raises the next move event.
		/// </summary>
		private void OnNextMove()
		{
			// Checked here too, so a move that still runs after Stop does nothing and does not
			// repost itself.
			if (!IsPlaying)
			{
				return;
			}
				
			if (_viewPager != null && _viewPager.Adapter != null && _viewPager.Adapter.Count > 0)
			{
				// Wraps to the first page: with 3 pages, item 2 moves to 0.
				int newPosition = (_viewPager.CurrentItem + 1) % _viewPager.Adapter.Count;
				_viewPager.SetCurrentItem(newPosition, true);
				// Reposts itself, giving one move every _duration ms; with no pages the loop ends
				// and Start must be called again.
				PostDelayed(OnNextMove, _duration);
			}
		}
	}
}
