/*
 * Shows economic-calendar categories as tabs, with one pager page per category. Init runs off the
 * UI thread through NeedInitFragmentBase. It builds a two-level in-memory cache, wraps it in the
 * calendar data and view models, and loads the category list. The fragment counts as initialised
 * only once both the view model and that list exist. After that, initView attaches a
 * CalendarPageAdapter to the pager, links the tabs to it, and picks the tab layout from the page
 * count.
 */
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Views;
using PortableCSharpLib.WebApi;
using PortableTechnicalAnalysis.Cache.Interface;
using PortableTechnicalAnalysis.Cache.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TraderMobileDroid.Adapter;
using TraderMobileDroid.Constant;
using TraderMobileDroid.Utils;
using TraderMobilePortableLib.Calendar;
using TraderMobilePortableLib.Calendar.Interface;
using TraderMobilePortableLib.Calendar.Model;
using TraderMobilePortableLib.Calendar.ViewModel;
using NewsAndCalendarCapture.DataType;
using NewsAndCalendar.DataType;

namespace TraderMobileDroid.Fragment
{
	public class CalendarFragment : NeedInitFragmentBase
	{
		private TabLayout _tabLayout;
		private ViewPager _viewPager;
		private CalendarDataViewModel _calendarDataViewModel;
		private List<CalendarCategoryAndFormat> _calendarCategoryAndFormat;
		/// <summary>
		/// Read and cleared inside initView. A non-null value makes the pager jump to a fixed page
		/// after its first layout.
		/// </summary>
		public string PenddingCategoryId { private get; set; }

		protected override bool IsInited
		{
			get
			{
				// Both fields outlive OnDestroyView, so a recreated view skips loading and builds
				// the pages at once.
				return _calendarDataViewModel != null && _calendarCategoryAndFormat != null;
			}
		}

		protected async override Task Init()
		{
			IApiRequest apiRequest;
			try
			{
				// If this fails, a toast is posted to the UI thread, because Init runs on a worker
				// thread. The method then returns with IsInited still false, so the base class
				// shows its retry view.
				apiRequest = await App.GetApiRequest();
			}
			catch (Exception)
			{
				Activity.RunOnUiThread(() => ToastUtils.ShowToastShort(Activity, Resource.String.NetworkRequestFailed, true));
				return;
			}
			var webMemoryCache = new LruWeakMemoryCache<string, List<CalendarDataAndEvent>>(
										BaseConstants.CALENDAR_WEAK_MEMORY_CACHE_LIMIT);
			// The weak LRU cache is handed to the constructor of the size-limited LRU cache. The
			// pair is then shared by the data model.
			var memoryCache = new LruMemoryCache<string, List<CalendarDataAndEvent>>(
										BaseConstants.CALENDAR_MEMORY_CACHE_LIMIT, webMemoryCache);
			var calendarDataModel = new CalendarDataModel(apiRequest, memoryCache);
			_calendarDataViewModel = new CalendarDataViewModel(calendarDataModel);
			_calendarCategoryAndFormat = await _calendarDataViewModel.GetCalendarCategoryAndFormatList();
		}

		protected override View OnCreateViewBase(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			//加载布局
			var view = inflater.Inflate(Resource.Layout.FragmentCalendar, container, false);

			initView(view);

			return view;
		}

		public override void OnDestroyView()
		{
			_tabLayout = null;
			_viewPager = null;
			base.OnDestroyView();
		}

		private void initView(View view)
		{
			_tabLayout = view.FindViewById<TabLayout>(Resource.Id.FragmentCalendar_TabLayout);
			_viewPager = view.FindViewById<ViewPager>(Resource.Id.FragmentCalendar_Pager);
			_viewPager.Adapter = new CalendarPageAdapter(Activity, _calendarDataViewModel, _calendarCategoryAndFormat);
			// Between one and four pages, the tabs share the width equally. Zero pages or more
			// than four, for example six, switch to centred scrolling tabs.
			if (_viewPager.Adapter.Count != 0 && _viewPager.Adapter.Count <= 4)
			{
				_tabLayout.TabGravity = TabLayout.GravityFill;
				_tabLayout.TabMode = TabLayout.ModeFixed;
			}
			else
			{
				_tabLayout.TabGravity = TabLayout.GravityCenter;
				_tabLayout.TabMode = TabLayout.ModeScrollable;
			}

			_tabLayout.SetupWithViewPager(_viewPager);

			if (PenddingCategoryId != null)
			{
				// Moving the pager before its first layout pass would not take effect, so the jump
				// waits for a global layout callback.
				_viewPager.ViewTreeObserver.AddOnGlobalLayoutListener(new PendingPositinGlobalListener(_viewPager, 0));
				PenddingCategoryId = null;
			}
		}

		private class PendingPositinGlobalListener : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener
		{
			private ViewPager _viewPager;
			private int _fixPos;

			public PendingPositinGlobalListener(ViewPager viewPager, int fixPos)
			{
				_viewPager = viewPager;
				_fixPos = fixPos;
			}

			public void OnGlobalLayout()
			{
				// Unregisters first so the jump happens only once, not on every later layout.
				_viewPager.ViewTreeObserver.RemoveOnGlobalLayoutListener(this);
				_viewPager.SetCurrentItem(_fixPos, false);
			}
		}
	}
}
