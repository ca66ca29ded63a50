/*
 * Builds the navigation screen as a recycler list of three rows in fixed order: a banner carousel,
 * a news block and a calendar block, all taken from the view model's NaviData. Each row's position
 * is its view type, so OnCreateViewHolder picks the holder type and OnBindViewHolder binds data
 * using that same number. Each holder owns a list that it hands by reference to an inner adapter,
 * and it refills that list on every bind before redrawing. Click callbacks are read from the
 * adapter's properties when a holder is created, so they have to be set before the list first lays
 * out.
 */
using Android.Animation;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using NewsAndCalendarCapture.DataType;
using System;
using System.Collections.Generic;
using TraderMobileDroid.Views;
using TraderMobilePortableLib.Navigation.Interface;
using TraderMobilePortableLib.ProductMeta.Interface;
using TraderMobilePortableLib.ProductMeta.Model;
using PortableCSharpLib;
using Obneria.TraderMobilePortableDataType;

namespace TraderMobileDroid.Adapter
{
	public class NaviRecyclerViewAdapter : RecyclerView.Adapter
	{
		/// <summary>
		/// These also serve as positions: GetItemViewType returns the position, so row 0 is the
		/// banner, row 1 the news and row 2 the calendar.
		/// </summary>
		private const int VIEW_TYPE_BANNER = 0;
		private const int VIEW_TYPE_NEWS = 1;
		private const int VIEW_TYPE_CALENDAR = 2;

		public class BannerHolder : RecyclerView.ViewHolder
		{
			private BannerView _bannerView;
			/// <summary>
			/// Shared with the NaviBannerAdapter created below, so BindData can refill it in place
			/// and only notify the banner view.
			/// </summary>
			private List<Banner> _banners = new List<Banner>();
			public BannerHolder(View itemView, NaviBannerAdapter.OnBannerItemClicked onBannerItemClicked) : base(itemView)
			{
				this._bannerView = itemView.FindViewById<BannerView>(Resource.Id.navi_fragment_banner_view);
				var adapter = new NaviBannerAdapter(itemView.Context, _banners, onBannerItemClicked);
				_bannerView.SetAdapter(adapter);
			}

			public void BindData(IList<Banner> list)
			{
				_banners.Clear();
				if (list != null)
				{
					_banners.AddRange(list);
				}
				_bannerView.NotifyDataSetChanged();
			}

			/// <summary>
			/// Called when the row attaches to the window, while Stop is called when it detaches,
			/// so the banner view is started and stopped with the row's attachment.
			/// </summary>
			public void Start()
			{
				if (_bannerView != null)
				{
					_bannerView.Start();
				}
			}

			public void Stop()
			{
				if (_bannerView != null)
				{
					_bannerView.Stop();
				}
			}
		}

		/// <summary>
		/// Read once, when the banner holder is created, so assigning it later does not reach an
		/// existing holder.
		/// </summary>
		public NaviBannerAdapter.OnBannerItemClicked BannerItemClicked;

		private class NewsHolder : RecyclerView.ViewHolder
		{
			private Action<View> _viewMoreAction;
			private Action<int> _itemClickAction;
			private TextView _viewMore;
			private ListView _newsListView;
			private NewsPageListAdapter _newsAdapter;
			private List<NewsBase> _news = new List<NewsBase>();
			/// <summary>
			/// Either action may be null; the click handlers use ?.Invoke and then do nothing.
			/// </summary>
			public NewsHolder(View itemView, Action<View> viewMoreAction, Action<int> itemClickAction) : base(itemView)
			{
				this._viewMoreAction = viewMoreAction;
				this._itemClickAction = itemClickAction;
				_viewMore = itemView.FindViewById<TextView>(Resource.Id.navi_news_view_more);
				_newsListView = itemView.FindViewById<ListView>(Resource.Id.navi_news_list);
				_viewMore.Click += ViewMoreClicked;
				_newsListView.ItemClick += ListViewItemClicked;
				_newsAdapter = new NewsPageListAdapter(itemView.Context, _news);
				_newsListView.Adapter = _newsAdapter;
			}

			private void ListViewItemClicked(object sender, AdapterView.ItemClickEventArgs arg)
			{
				// The position is the row within the inner news list, not within the recycler.
				_itemClickAction?.Invoke(arg.Position);
			}

			private void ViewMoreClicked(object sender, EventArgs arg)
			{
				_viewMoreAction?.Invoke(sender as View);
			}

			public void BindData(IList<NewsBase> list)
			{
				_news.Clear();
				if (list != null)
				{
					_news.AddRange(list);
				}
				_newsAdapter.NotifyDataSetChanged();
			}
		}

		private class CalendarHolder : RecyclerView.ViewHolder
		{
			private Action<View> _viewMoreAction;
			private TextView _date;
			private TextView _viewMore;
			private ListView _calendarListView;
			private NaviCalendarListAdapter _calendarAdapter;
			private List<CalendarDataAndEvent> _calendars = new List<CalendarDataAndEvent>();
			public CalendarHolder(View itemView, Action<View> viewMoreAction) : base(itemView)
			{
				this._viewMoreAction = viewMoreAction;
				_date = itemView.FindViewById<TextView>(Resource.Id.navi_calendar_date);
				_viewMore = itemView.FindViewById<TextView>(Resource.Id.navi_calendar_view_more);
				_calendarListView = itemView.FindViewById<ListView>(Resource.Id.navi_calendar_list);
				_viewMore.Click += ViewMoreClicked;
				_calendarAdapter = new NaviCalendarListAdapter(itemView.Context, _calendars);
				_calendarListView.Adapter = _calendarAdapter;
			}

			public void BindData(IList<CalendarDataAndEvent> list)
			{
				// The header date is today's local date at bind time, in month-day form, and does
				// not come from the calendar data.
				var date = DateTime.Now;
				_date.Text = date.ToString("MM-dd");
				_calendars.Clear();
				if (list != null)
				{
					_calendars.AddRange(list);
				}
				this._calendarAdapter.NotifyDataSetChanged();
			}

			private void ViewMoreClicked(object sender, EventArgs arg)
			{
				_viewMoreAction?.Invoke(sender as View);
			}
		}


		//item点选响应
		public Action<int> NewsItemClickAction
		{
			private get;
			set;
		}

		//点击查看更多
		public Action<View> NewsViewMoreAction
		{
			private get;
			set;
		}

		//点击查看更多
		public Action<View> CalendarViewMoreAction
		{
			private get;
			set;
		}

		private Context _context;
		private INaviViewModel _viewModel;

		public NaviRecyclerViewAdapter(Context context, INaviViewModel viewModel)
		{
			_context = context;
			_viewModel = viewModel;
		}

		public override int ItemCount
		{
			get
			{
				// With no view model or no NaviData the recycler stays empty; otherwise all three
				// rows exist, and a row whose list is null is bound empty.
				if (_viewModel == null || _viewModel.NaviData == null)
				{
					return 0;
				}
				return 3;
			}
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			// Switching on position works because position equals view type, so the holder bound
			// at each position always has the matching type.
			switch (position)
			{
				case VIEW_TYPE_BANNER:
					{
						(holder as BannerHolder).BindData(_viewModel.NaviData.Banner);
						break;
					}
				case VIEW_TYPE_NEWS:
					{
						(holder as NewsHolder).BindData(_viewModel.NaviData.NewsBase);
						break;
					}
				case VIEW_TYPE_CALENDAR:
					{
						(holder as CalendarHolder).BindData(_viewModel.NaviData.Calendar);
						break;
					}
			}
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			RecyclerView.ViewHolder holder = null;

			switch (viewType)
			{
				case VIEW_TYPE_BANNER:
					{
						holder = new BannerHolder(LayoutInflater.From(_context).Inflate(Resource.Layout.layout_navi_banner_item, parent, false), BannerItemClicked);
						break;
					}
				case VIEW_TYPE_NEWS:
					{
						holder = new NewsHolder(LayoutInflater.From(_context).Inflate(Resource.Layout.layout_navi_news_item, parent, false), NewsViewMoreAction, NewsItemClickAction);
						break;
					}
				case VIEW_TYPE_CALENDAR:
					{
						holder = new CalendarHolder(LayoutInflater.From(_context).Inflate(Resource.Layout.layout_navi_calendar_item_container, parent, false), CalendarViewMoreAction);
						break;
					}
			}
			// GetItemViewType yields only 0, 1 or 2 because ItemCount is at most 3, so one of the
			// cases above always sets the holder.
			return holder;
		}

		public override int GetItemViewType(int position)
		{
			return position;
		}

		public override void OnViewAttachedToWindow(Java.Lang.Object holder)
		{
			base.OnViewAttachedToWindow(holder);
			// Only the banner row reacts to attach and detach.
			if (holder is BannerHolder)
			{
				(holder as BannerHolder).Start();
			}
		}

		public override void OnViewDetachedFromWindow(Java.Lang.Object holder)
		{
			base.OnViewDetachedFromWindow(holder);
			if (holder is BannerHolder)
			{
				(holder as BannerHolder).Stop();
			}
		}
	}
}
