/*
 * Supplies the ViewPager pages, one per entry in the category-and-format list, and builds each
 * page's view by its numeric format: 1 is a calendar list with one tab per day, 2 is central bank
 * rows, 3 is country data rows, and 4 is a country picker beside the chosen country's values. Each
 * page wires its refresh gesture, load-more, fail-layout click and a first posted load to a
 * loader. The loader reads the view model's cache or fetches, then posts the result back to the
 * list view. Format 1 uses CalendarListAdapter and LoadAndShowCalendarDataAndEvent, which turn the
 * selected tab into a date through _calendarTime. The other formats fill a JavaList of
 * dictionaries through a DataBinder delegate, and LoadCalendarData hands it to a SimpleAdapter.
 */
using Android.OS;
using Android.App;
using Android.Runtime;
using Android.Content;
using Android.Database;
using Android.Support.V4.View;
using Android.Support.Design.Widget;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;

using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;

using TraderMobileDroid.Model;
using TraderMobileDroid.Utils;
using PortableCSharpLib;

using NewsAndCalendar.DataType;
using NewsAndCalendarCapture.DataType;
using TraderMobileDroid.Views;
using TraderMobileDroid.Listener;

using TraderMobilePortableLib.Calendar.Interface;

namespace TraderMobileDroid.Adapter
{
	/// <summary>
	/// Each page is its own inflated View, added to and removed from the container directly, and
	/// that View is also the key object the pager tracks.
	/// </summary>
	internal class CalendarPageAdapter : PagerAdapter
	{
		Context _context;
		ICalendarDataViewModel _calendarViewModel;
		List<CalendarCategoryAndFormat> _calendarCategoryAndFormat;
		/// <summary>
		/// Holds the midnight Unix times of the day tabs, with the index equal to the tab position.
		/// InitCalendarTab fills it, and LoadAndShowCalendarDataAndEvent reads it to turn the
		/// selected tab into a date.
		/// </summary>
		List<long> _calendarTime;

		public CalendarPageAdapter(Context context, ICalendarDataViewModel calendarViewModel, List<CalendarCategoryAndFormat> cateogoryAndFormat)
		{
			_context = context;
			_calendarViewModel = calendarViewModel;
			_calendarCategoryAndFormat = cateogoryAndFormat;
		}

		public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
		{
			var view = default(View);
			// The position indexes the category list directly, so Count and titles stay in step
			// with these pages.
			var format = _calendarCategoryAndFormat[position].Format;
			var categoryId = _calendarCategoryAndFormat[position].CategoryId;

			// Only formats 1 to 4 have a builder here.
			switch (format)
			{
				case 1:
					view = InitCalendarTab(categoryId, container);
					break;
				case 2:
					view = InitCentralBankTab(categoryId, container);
					break;
				case 3:
					view = InitCountryDataTab(categoryId, container);
					break;
				case 4:
					view = InitVariousCountryDataTab(categoryId, container);
					break;
			}

			// The returned view doubles as the page key, which IsViewFromObject matches by
			// reference.
			container.AddView(view);
			return view;
		}

		public override void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object objectValue)
		{
		}

		public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object objectValue)
		{
			// Once removed, a page that comes back is rebuilt by InstantiateItem, and its first
			// load runs again.
			container.RemoveView((View)objectValue);
		}

		public override int Count
		{
			get
			{
				return _calendarCategoryAndFormat.Count;
			}
		}

		public override bool IsViewFromObject(View view, Java.Lang.Object objectValue)
		{
			// Reference equality works because InstantiateItem returns the very view it added.
			return view == objectValue;
		}

		public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
		{
			return new Java.Lang.String(_calendarCategoryAndFormat[position].CategoryName);
		}

		#region Calendar Tab （format: 1）
		/// <summary>
		/// Builds a row of day tabs centred on today above a list. Selecting a tab, refreshing,
		/// tapping the fail layout or the first posted load all reload the selected day.
		/// </summary>
		View InitCalendarTab(string categoryId, ViewGroup container)
		{
			var view = LayoutInflater.From(_context)
				.Inflate(Resource.Layout.viewpager_calendar_calendar, container, false);

			// add tabs with time
			var tabLayout = view.FindViewById<TabLayout>(Resource.Id.calendar_tab);
			var listView = view.FindViewById<ListView>(Resource.Id.calendar_listview);

			// Integer halving puts today in the middle. With 7 days, initPosition is 3 and the
			// tabs run from today-3 to today+3. With 6 days, they run from today-3 to today+2.
			var initPosition = _calendarViewModel.DaysToDisplayForCalendar / 2;
			// Rebuilt on every call, so it always matches the tabs of the page built last.
			_calendarTime = new List<long>();

			for (var i = 0; i < _calendarViewModel.DaysToDisplayForCalendar; i++)
			{
				var tab = tabLayout.NewTab();
				tab.SetCustomView(Resource.Layout.viewpager_calendar_calendar_tab);
				var dateText = tab.CustomView.FindViewById<TextView>(Resource.Id.calendar_tab_date);
				var dayWeekText = tab.CustomView.FindViewById<TextView>(Resource.Id.calendar_tab_day_of_week);

				var time = DateTime.Now.AddDays(i - initPosition);
				// Dropping the time of day makes each tab a midnight value, so the DateTime.Today
				// check below can match exactly.
				time = new DateTime(time.Year, time.Month, time.Day);

				dateText.Text = time.ToString("MM-dd");
				// DayOfWeek runs from Sunday = 0 to Saturday = 6 and indexes the seven-character
				// string one character at a time.
				dayWeekText.Text = "周" + "日一二三四五六".Substring((int)time.DayOfWeek, 1);
				if (time == DateTime.Today)
				{
					dayWeekText.Text = "今天";
				}

				// 设置 UTC 时间
				_calendarTime.Add(time.GetUnixTimeFromUTC());

				// The TabSelected handler is attached further down, so this first selection starts
				// no load. The first load comes from the posted refresh instead.
				if (i == initPosition)
				{
					tabLayout.AddTab(tab, true);
				}
				else
				{
					tabLayout.AddTab(tab, false);
				}
			}

			// 滚动到对应的tab页，需要先完成布局
			tabLayout.ViewTreeObserver.AddOnGlobalLayoutListener(new GlobalLayoutListener(tabLayout, initPosition));

			// InitListView
			var listAdapter = new CalendarListAdapter(_context);
			listView.Adapter = listAdapter;

			var allLayout = view.FindViewById(Resource.Id.calendar_all_layout);
			var allImageView = view.FindViewById(Resource.Id.calendar_all_iv);
			var allTextView = view.FindViewById(Resource.Id.calendar_all_tv);
			var importanceLayout = view.FindViewById(Resource.Id.calendar_importance_layout);
			var importanceImageView = view.FindViewById(Resource.Id.calendar_importance_iv);
			var importanceTextView = view.FindViewById(Resource.Id.calendar_importance_tv);
			var timeLayout = view.FindViewById(Resource.Id.calendar_time_layout);
			var timeImageView = view.FindViewById(Resource.Id.calendar_time_iv);

			var refreshLayout = view.FindViewById<SwipeRefreshLayout>(Resource.Id.refreshLayout);

			listView.SetOnTouchListener(new ListViewEmptyViewRefreshLayoutListener(listView, refreshLayout));

			// 选定默认值
			allImageView.Selected = true;
			// These defaults match the icons: "all" is selected, and the time icon is unselected,
			// which maps to IsIncrease true as in the time click handler.
			listAdapter.IsOnlyShowImportant = false;
			listAdapter.IsIncrease = true;

			// Refreshing is already true when this fires, so the loader skips the cache and
			// fetches.
			refreshLayout.Refresh += async (sender, e) =>
			{
				await LoadAndShowCalendarDataAndEvent(tabLayout, categoryId, listAdapter, refreshLayout, listView);
			};
			// Refreshing is usually false here, so the loader tries the cache before fetching.
			view.FindViewById(Resource.Id.layout_fail).Click += async (sender, ev) =>
			{
				await LoadAndShowCalendarDataAndEvent(tabLayout, categoryId, listAdapter, refreshLayout, listView);
			};
			// Posting waits until the view is attached. Setting Refreshing first makes the loader
			// bypass the cache on the first load.
			refreshLayout.Post(async () =>
			{
				refreshLayout.Refreshing = true;
				await LoadAndShowCalendarDataAndEvent(tabLayout, categoryId, listAdapter, refreshLayout, listView);
			});

			// Setting Refreshing before the load also makes the loader skip the cache, so
			// switching days always fetches.
			tabLayout.TabSelected += async (sender, e) =>
			{
				var dateText = e.Tab.CustomView.FindViewById(Resource.Id.calendar_tab_date);
				var dayWeekText = e.Tab.CustomView.FindViewById(Resource.Id.calendar_tab_day_of_week);
				dateText.Selected = dayWeekText.Selected = true;
				// The previous day's rows go before loading, so a failed load leaves the new day empty.
				listAdapter.AllCalendars = new List<CalendarDataAndEvent>();
				listAdapter.NotifyDataSetChanged();
				// 临时更改 Refresh状态，否则无法继续滚动
				refreshLayout.Refreshing = true;
				await LoadAndShowCalendarDataAndEvent(tabLayout, categoryId, listAdapter, refreshLayout, listView);
			};
			// Only the filter flag and the selection states change here; the list is neither
			// reloaded nor notified.
			allLayout.Click += (sender, e) =>
			{
				listAdapter.IsOnlyShowImportant = false;
				importanceImageView.Selected = false;
				importanceTextView.Selected = false;
				allImageView.Selected = true;
				allTextView.Selected = true;
			};
			importanceLayout.Click += (sendedr, e) =>
			{
				listAdapter.IsOnlyShowImportant = true;
				allImageView.Selected = false;
				allTextView.Selected = false;
				importanceImageView.Selected = true;
				importanceTextView.Selected = true;
			};
			timeLayout.Click += (sender, e) =>
			{
				// Toggles the sort order. With the icon unselected (IsIncrease true), a tap
				// selects it and sets IsIncrease to false.
				timeImageView.Selected = !timeImageView.Selected;
				listAdapter.IsIncrease = !timeImageView.Selected;
			};

			return view;
		}

		// 监听某个布局已经布置完毕
		class GlobalLayoutListener : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener
		{
			TabLayout _tabLayout;
			int _position;

			public GlobalLayoutListener(TabLayout tabLayout, int pos)
			{
				_tabLayout = tabLayout;
				_position = pos;
			}

			/// <summary>
			/// Removing itself first makes the scroll happen once. The tab widths are only known
			/// after layout, which is why the scroll waits for this callback.
			/// </summary>
			public void OnGlobalLayout()
			{
				_tabLayout.ViewTreeObserver.RemoveOnGlobalLayoutListener(this);
				_tabLayout.SetScrollPosition(_position, 0, false);
			}
		}

		/// <summary>
		/// Loads the selected day's calendar rows into the CalendarListAdapter, or shows the fail
		/// layout. The spinner is always cleared at the end.
		/// </summary>
		async Task LoadAndShowCalendarDataAndEvent(TabLayout tabLayout, string categoryId, CalendarListAdapter listAdapter, SwipeRefreshLayout refreshLayout, ListView listView)
		{

			// The date comes from the tab selected at call time and is captured for the staleness
			// check below.
			var time = _calendarTime[tabLayout.SelectedTabPosition];
			var cals = default(List<CalendarDataAndEvent>);
			try
			{
				// The cache (format index 0) is read only when no refresh is showing. A null cache
				// result falls through to a fetch of up to 20 items.
				cals = !refreshLayout.Refreshing ? _calendarViewModel.LoadCacheByCategoryIdAndDate(categoryId, time, 0) : null;
				cals = cals ??
				await _calendarViewModel.GetCalendarByCategoryIdAndDate(categoryId, time, 20, 0, true);

				// A null result changes nothing on screen, but the finally block still stops the
				// spinner.
				if(cals != null)
				listView.Post(() =>
					{
						// A slower answer for a day no longer selected is dropped.
						if (time != _calendarTime[tabLayout.SelectedTabPosition]) return;
						if (cals.Count == 0)
						{
							// The empty layout is looked up in the list's parent, so it belongs to
							// the same page.
							var emptyLayout = (((View)listView.Parent) as ViewGroup).FindViewById(Resource.Id.layout_empty);
							listView.EmptyView = emptyLayout;
						}
						// The whole list is replaced with this day's rows.
						listAdapter.AllCalendars = cals;
						listAdapter.NotifyDataSetChanged();
					});
			}
			catch (Exception)
			{
				listView.Post(() =>
					{
						var failLayout = (((View)listView.Parent) as ViewGroup).FindViewById(Resource.Id.layout_fail);
						// Its Click handler, a reload, is added once when the page is built.
						listView.EmptyView = failLayout;
						ToastUtils.ShowToastShort(_context, Resource.String.refresh_post_fail, true);
					});
			}
			finally
			{
				// Runs after success, failure or a null result, so the spinner never stays on.
				refreshLayout.Post(() =>
					{
						refreshLayout.Refreshing = false;
					});
			}
		}
		#endregion

		#region Central BanK tab （format: 2）
		/// <summary>
		/// Builds the central bank page. Refresh and load-more fetch directly, while the first load
		/// and the fail-layout click try the cache first. Format 2 becomes cache/fetch index 1
		/// inside LoadCalendarData.
		/// </summary>
		View InitCentralBankTab(string categoryId, ViewGroup container)
		{

			var view = LayoutInflater.From(_context).Inflate(Resource.Layout.viewpager_calendar_central_bank, container, false);

			var listView = view.FindViewById<ListView>(Resource.Id.calendar_listview);
			var refreshLoadLayout = view.FindViewById<RefreshLoadLayout>(Resource.Id.refreshLoadLayout);

			// Keys match the view ids in `to` by position. CentralBankBinder sets only the first
			// three.
			var from = new[] { "image", "name", "title", "current_value", "before_value", "basis_point", "next_publish", "next_prediction" };
			var to = new[] {
				Resource.Id.central_bank_country_image, 
				Resource.Id.central_bank_country_name,
				Resource.Id.central_bank_information,
				Resource.Id.central_bank_current_value, 
				Resource.Id.central_bank_before_value, 
				Resource.Id.central_bank_basis_point,
				Resource.Id.central_bank_next_publish,
				Resource.Id.central_bank_next_prediction
			};

			// The adapter shares this list with the binder. LoadCalendarData clears and refills
			// it, then notifies the adapter.
			var data = new Android.Runtime.JavaList<IDictionary<string, object>>();
			var listAdapter = new SimpleAdapter(_context, data, Resource.Layout.viewpager_calendar_central_bank_item, from, to);
			listView.Adapter = listAdapter;

			listView.SetOnTouchListener(new ListViewEmptyViewRefreshLayoutListener(listView, refreshLoadLayout));

			// Load and Refresh share the same call, and LoadCalendarData tells them apart through
			// refreshLoadLayout.Refreshing.
			refreshLoadLayout.Refresh += async (sender, arg) =>
			{
				await LoadCalendarData(categoryId, data, from, CentralBankBinder, listAdapter, listView, refreshLoadLayout, 2);
			};
			refreshLoadLayout.Load += async () =>
			{
				await LoadCalendarData(categoryId, data, from, CentralBankBinder, listAdapter, listView, refreshLoadLayout, 2);
			};
			view.FindViewById(Resource.Id.layout_fail).Click += async (sender, arg) =>
			{
				await LoadCalendarData(categoryId, data, from, CentralBankBinder, listAdapter, listView, refreshLoadLayout, 2, true);
			};

			// The first load is posted so it runs once the page is attached, with Refreshing set
			// and the cache allowed.
			refreshLoadLayout.Post(async () =>
			{
				refreshLoadLayout.Refreshing = true;
				await LoadCalendarData(categoryId, data, from, CentralBankBinder, listAdapter, listView, refreshLoadLayout, 2, true);
			});

			return view;
		}

		/// <summary>
		/// Appends one row per calendar item, holding its flag resource id, country name and
		/// description. The caller clears `data` beforehand.
		/// </summary>
		void CentralBankBinder(IList<CalendarDataAndEvent> calendars, Android.Runtime.JavaList<IDictionary<string, object>> data, string[] from)
		{
			for (var i = 0; i < calendars.Count; i++)
			{
				var calendar = calendars[i];
				var map = new Android.Runtime.JavaDictionary<string, object>();

				map.Add(from[0], CountryFlagMap.GetResIdByCountryId(calendar.CountryId));
				map.Add(from[1], CountryNameMap.GetCountryName(calendar.CountryId));
				map.Add(from[2], calendar.Description);

				data.Add(map);
			}
		}
		#endregion

		#region Country Data tab （format: 3）
		/// <summary>
		/// Builds the country data page the same way as the central bank page, with format 3, which
		/// becomes cache/fetch index 2.
		/// </summary>
		View InitCountryDataTab(string categoryId, ViewGroup container)
		{

			var view = LayoutInflater.From(_context).Inflate(Resource.Layout.viewpager_calendar_country_data, container, false);

			var listView = view.FindViewById<ListView>(Resource.Id.calendar_listview);
			var refreshLoadLayout = view.FindViewById<RefreshLoadLayout>(Resource.Id.refreshLayout);

			listView.SetOnTouchListener(new ListViewEmptyViewRefreshLayoutListener(listView, refreshLoadLayout));

			var from = new[] { "title", "before_value", "except_value", "actual_value", "publish_time", "next_pushlish_time" };
			var to = new[] {
				Resource.Id.country_data_title,
				Resource.Id.before_value,
				Resource.Id.expect_value,
				Resource.Id.actual_value,
				Resource.Id.publish_time,
				Resource.Id.next_publish_time
			};

			var data = new Android.Runtime.JavaList<IDictionary<string, object>>();
			var listAdapter = new SimpleAdapter(_context, data, Resource.Layout.viewpager_calendar_country_data_item, from, to);
			listView.Adapter = listAdapter;

			// 过滤Tab类型，用于「加载更多」「下拉刷新」
			refreshLoadLayout.Refresh += async (sender, arg) =>
			{
				await LoadCalendarData(categoryId, data, from, CountryDataBinder, listAdapter, listView, refreshLoadLayout, 3);
			};
			refreshLoadLayout.Load += async () =>
			{
				await LoadCalendarData(categoryId, data, from, CountryDataBinder, listAdapter, listView, refreshLoadLayout, 3);
			};
			view.FindViewById(Resource.Id.layout_fail).Click += async (sender, arg) =>
			{
				await LoadCalendarData(categoryId, data, from, CountryDataBinder, listAdapter, listView, refreshLoadLayout, 3, true);
			};

			refreshLoadLayout.Post(async () =>
			{
				refreshLoadLayout.Refreshing = true;
				await LoadCalendarData(categoryId, data, from, CountryDataBinder, listAdapter, listView, refreshLoadLayout, 3, true);
			});

			return view;
		}

		/// <summary>
		/// Appends one row per item. Concatenating with "" turns each value into a string, and a
		/// null value becomes an empty string.
		/// </summary>
		void CountryDataBinder(IList<CalendarDataAndEvent> calendars, Android.Runtime.JavaList<IDictionary<string, object>> data, string[] from)
		{
			for (var i = 0; i < calendars.Count; i++)
			{
				var map = new Android.Runtime.JavaDictionary<string, object>();
				var calendar = calendars[i];
				map.Add(from[0], calendar.Description);
				map.Add(from[1], calendar.BeforeValue + "");
				map.Add(from[2], calendar.PredictValue + "");
				map.Add(from[3], calendar.PublishValue + "");
				// The Unix time is converted with GetUTCFromUnixTime and then formatted with the
				// default DateTime.ToString.
				map.Add(from[4], calendar.Time.GetUTCFromUnixTime().ToString());
				map.Add(from[5], calendar.Time.GetUTCFromUnixTime().ToString());
				data.Add(map);
			}
		}

		#endregion

		#region Various Country Data Tab （format: 4）
		/// <summary>
		/// Builds a two-list page. The left list holds countries, and the right list shows the
		/// values of whichever country is checked, loaded under that country's own CategoryId.
		/// </summary>
		View InitVariousCountryDataTab(string categoryId, ViewGroup container)
		{
			var view = LayoutInflater.From(_context).Inflate(Resource.Layout.viewpager_calendar_various_country_data, null);

			var countryList = view.FindViewById<ListView>(Resource.Id.country_list);
			var countryValueList = view.FindViewById<ListView>(Resource.Id.country_value_list);

			var refreshLoadLayout = view.FindViewById<RefreshLoadLayout>(Resource.Id.refreshLoadLayout);
			countryValueList.SetOnTouchListener(new ListViewEmptyViewRefreshLayoutListener(countryValueList, refreshLoadLayout));

			countryList.VerticalScrollBarEnabled = false;
			var countries = new List<CalendarCountry>();
			var countryAdapter = new CalendarCountryListAdapter(_context, countries);

			countryList.Adapter = countryAdapter;
			// Single choice makes CheckedItemPosition name the one country whose values are shown.
			countryList.ChoiceMode = ChoiceMode.Single;

			var from = new[] { "data_name", "date", "value" };
			var to = new[] { Resource.Id.country_value_data_name, Resource.Id.time, Resource.Id.value };

			var data = new Android.Runtime.JavaList<IDictionary<string, object>>();
			var valueAdapter = new SimpleAdapter(_context, data, Resource.Layout.viewpager_calendar_various_country_data_item, from, to);
			countryValueList.Adapter = valueAdapter;

			countryList.ItemClick += async (sender, arg) =>
			{
				// Old values are cleared and the footer is reset before the load, so another
				// country's rows never stay visible while it loads.
				data.Clear();
				valueAdapter.NotifyDataSetChanged();
				refreshLoadLayout.ResetFooterView();
				refreshLoadLayout.Refreshing = true;

				// A tap has already updated CheckedItemPosition by the time ItemClick runs, so
				// this reads the tapped country.
				var actualCategoryId = (countryList.Adapter as CalendarCountryListAdapter).
					GetCalendarForPosition(countryList.CheckedItemPosition).CategoryId;

				await LoadCalendarData(actualCategoryId, data, from, MultiCountryDataBinder, valueAdapter, countryValueList, refreshLoadLayout, 4, true);
			};

			refreshLoadLayout.Refresh += async (sender, arg) =>
			{
				refreshLoadLayout.Refreshing = true;
				// With no country checked (an empty country list) there is nothing to reload.
				if (countryList.CheckedItemPosition < 0)
				{
					refreshLoadLayout.Refreshing = false;
					return;
				}
				var actualCategoryId = (countryList.Adapter as CalendarCountryListAdapter).
					GetCalendarForPosition(countryList.CheckedItemPosition).CategoryId;

				// No cache here: a refresh always fetches for the checked country.
				await LoadCalendarData(actualCategoryId, data, from, MultiCountryDataBinder, valueAdapter, countryValueList, refreshLoadLayout, 4);
			};
			refreshLoadLayout.Load += async () =>
			{
				var actualCategoryId = (countryList.Adapter as CalendarCountryListAdapter).
					GetCalendarForPosition(countryList.CheckedItemPosition).CategoryId;

				await LoadCalendarData(actualCategoryId, data, from, MultiCountryDataBinder, valueAdapter, countryValueList, refreshLoadLayout, 4);
			};
			view.FindViewById(Resource.Id.layout_fail).Click += async (sender, arg) =>
			{
				var actualCategoryId = (countryList.Adapter as CalendarCountryListAdapter).
					GetCalendarForPosition(countryList.CheckedItemPosition).CategoryId;

				await LoadCalendarData(actualCategoryId, data, from, MultiCountryDataBinder, valueAdapter, countryValueList, refreshLoadLayout, 4, true);
			};

			// The first load fetches the country list, checks the first country, then loads its
			// values with the cache allowed. An empty or null list only stops the spinner.
			refreshLoadLayout.Post(async () =>
			{
				refreshLoadLayout.Refreshing = true;
				List<CalendarCountry> cs = null;
				try
				{
					// 第一次刷新，数据为空
					cs = await _calendarViewModel.GetCalendarCountryList();

					if(cs != null && cs.Count > 0)
					{
						countries.AddRange(cs);
						countryList.SetItemChecked(0, true);
					}
					// Called even when nothing was added, so the list always reflects `countries`.
					countryAdapter.NotifyDataSetChanged();

					if(cs != null && cs.Count > 0)
					{
						await LoadCalendarData(cs[0].CategoryId, data, from, MultiCountryDataBinder, valueAdapter, countryValueList, refreshLoadLayout, 4, true);
					}
					else
					{
						refreshLoadLayout.Refreshing = false;
					}
				}
				catch (Exception)
				{
					// This catches a failure of the country list fetch. LoadCalendarData handles
					// its own exceptions.
					refreshLoadLayout.Refreshing = false;
					ToastUtils.ShowToastShort(_context, Resource.String.refresh_post_fail, true);
				}
			});

			return view;
		}

		/// <summary>
		/// Appends one row per item, holding the description, the formatted UTC time and the
		/// published value as a string.
		/// </summary>
		void MultiCountryDataBinder(IList<CalendarDataAndEvent> calendars, Android.Runtime.JavaList<IDictionary<string, object>> data, string[] from)
		{
			for (var i = 0; i < calendars.Count; i++)
			{
				var calendar = calendars[i];
				var map = new Android.Runtime.JavaDictionary<string, object>();

				map.Add(from[0], calendar.Description);
				map.Add(from[1], calendar.Time.GetUTCFromUnixTime().ToString());
				map.Add(from[2], calendar.PublishValue + "");

				data.Add(map);
			}
		}
		#endregion

		/// <summary>
		/// 加载新闻日历数据
		/// </summary>
		/// <param name="categoryId">分类Id</param>
		/// <param name="data">数据源</param>
		/// <param name="from">Adapter Map Key</param>
		/// <param name="binder">填充数据委托</param>
		/// <param name="listAdapter">ListView Data Adapter</param>
		/// <param name="listView">ListView</param>
		/// <param name="refreshLayout">ListView 的父级 LoadRefresh（或SwipRefresh）Layout  </param>
		/// <param name="needSearchCache">是否第一次加载数据。第一次加载数据时搜索缓存</param>
		/// <param name="format">数据类型，参考数据文档</param>
		async Task LoadCalendarData(string categoryId, Android.Runtime.JavaList<IDictionary<string, object>> data,
			string[] from, DataBinder binder, SimpleAdapter listAdapter, ListView listView, SwipeRefreshLayout refreshLayout, int format, bool needSearchCache = false)
		{
			// Fetches or reads the cache for a category as of now and rebuilds `data` through the
			// binder. The cache is read only when needSearchCache is set, and the fetch runs only
			// when the cache gives null or nothing. The cache/fetch index is format - 1, so format
			// 4 uses 3.
			var cals = default(List<CalendarDataAndEvent>);
			try
			{
				var time = PortableCSharpLib.Extension.GetUnixTimeFromUTC(DateTime.Now);
				cals = needSearchCache ? _calendarViewModel.LoadCacheByCategoryIdAndDate(categoryId, time, format - 1) : null;
				if (cals == null || cals.Count == 0)
				{
					// The current Refreshing flag is passed through, so a refresh and a load-more
					// reach the view model as different requests.
					cals = await _calendarViewModel.GetCalendarByCategoryIdAndDate(categoryId, time, 20, format - 1, refreshLayout.Refreshing);
				}

				// 无论post fail 还是post success ，都显示刷新结果
				listView.Post(() =>
				{
					// An empty result during a refresh shows the empty layout. During a load-more,
					// the rows already shown stay.
					if (cals == null || cals.Count == 0)
					{
						// Refreshing is still set here because the finally block clears it in a
						// later post on the same list view.
						if (refreshLayout.Refreshing)
						{
							listView.Post(() =>
								{
									var emptyLayout = refreshLayout.FindViewById(Resource.Id.layout_empty);
									listView.EmptyView = emptyLayout;
								});
						}
						// 没有跟新数据且不是第一次加载数据时，则不跟新界面
					}
					else
					{
						// A load-more that brings no new rows is nothing new; a refresh is shown
						// even with the same count, as its values may have changed.
						if (!refreshLayout.Refreshing && cals.Count == listAdapter.Count)
						{
							ToastUtils.ShowToastShort(_context, _context.Resources.GetString(Resource.String.no_update), true);
							return;
						}

						// The list is rebuilt from cals in full, so cals stands for the whole
						// list. That is why comparing its count with listAdapter.Count can tell
						// whether a load-more brought anything new.
						data.Clear();
						// A null binder leaves the list cleared.
						binder?.Invoke(cals, data, from);
						listAdapter.NotifyDataSetChanged();
					}
				});
			}
			catch (Exception)
			{
				listView.Post(() =>
					{
						// The fail layout is looked up inside the refresh layout, which keeps it
						// within this page.
						ToastUtils.ShowToastShort(_context, Resource.String.refresh_post_fail, true);

						// Its Click handler, a reload, is added once when the page is built.
						var failLayout = refreshLayout.FindViewById(Resource.Id.layout_fail);
						listView.EmptyView = failLayout;
					});
			}
			finally
			{
				// Posted after the result post, so the result handler above still sees the
				// Refreshing state that the load started with. IsLoading is reset so that the next
				// load-more can begin.
				listView.Post(() =>
					{
						refreshLayout.Refreshing = false;
						if (refreshLayout is RefreshLoadLayout)
						{
							(refreshLayout as RefreshLoadLayout).IsLoading = false;
						}
					});
			}
		}

		/// <summary>
		/// The shared signature of the three binders: each appends one dictionary per item to
		/// `data`, keyed by entries of `from`.
		/// </summary>
		delegate void DataBinder(IList<CalendarDataAndEvent> calendars, Android.Runtime.JavaList<IDictionary<string, object>> data, string[] from);
	}
}
