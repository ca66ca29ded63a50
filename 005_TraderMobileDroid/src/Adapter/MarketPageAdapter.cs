/*
 * Drives a horizontal pager with one page per product category from the shared product meta; each
 * page holds a list driven by its own MarketPageListAdapter. Live quotes arriving through
 * AddOrUpdateSymbolData go to the page currently shown. While no page is current, which is the
 * state after SwitchPage, they are held in a buffer and handed to the next page that
 * SetPrimaryItem makes current. The sort header and the drop-down filter act on whichever list is
 * current, and self-select or symbol-list changes refresh the self-select pages.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System;
using System.Collections.Generic;
using TraderMobilePortableLib.ProductMeta.Interface;
using TraderMobilePortableLib.ProductMeta.Model;

namespace TraderMobileDroid.Adapter
{
	class MarketPageAdapter : PagerAdapter
	{
		private static LogInterface.ILogger _logger = LogInterface.Logs.LogFactory.GetLogger<MarketPageAdapter>();

		private Context _context;
		private IProductMeta _iProductMeta;
		private int _currentSpinnerIndex;
		/// <summary>
		/// Set by SetPrimaryItem and cleared by SwitchPage; the sort header, the drop-down and
		/// quote updates all act through it.
		/// </summary>
		private ListView _currentListView;
		/// <summary>
		/// Keyed by each page's root view, which is the object InstantiateItem returns; entries are
		/// added there and removed in DestroyItem, so NotifyListDataChanged reaches only pages that
		/// still exist.
		/// </summary>
		private Dictionary<Java.Lang.Object, ListView> _existListView = new Dictionary<Java.Lang.Object, ListView>();
		/// <summary>
		/// The self-select pages' list adapters, keyed like _existListView; a self-select or symbol
		/// change refreshes them.
		/// </summary>
		private Dictionary<Java.Lang.Object, MarketPageListAdapter> _selfSelectAdapters = new Dictionary<Java.Lang.Object, MarketPageListAdapter>();
		/// <summary>
		/// Quotes held while no page is current; a later quote for the same symbol overwrites the
		/// earlier one, and the buffer is emptied once SetPrimaryItem hands it to a page.
		/// </summary>
		private Dictionary<string, PortableTechnicalAnalysis.BasicProductInfo> _symbolData = new Dictionary<string, PortableTechnicalAnalysis.BasicProductInfo>();
		public MarketPageAdapter(Context context)
		{
			_context = context;
			_iProductMeta = ProductMeta.Instance;
			// Both events end in NotifySelfSelectPages, so only self-select pages that still exist
			// redraw; the handlers stay attached for the adapter's lifetime.
			_iProductMeta.OnSelfSelectChanged += (object sender) => NotifySelfSelectPages();
			_iProductMeta.OnSymbolChanged += (sendeer, category) => NotifySelfSelectPages();
		}

		public override int Count
		{
			get
			{
				return _iProductMeta.GetCategoryCount();
			}
		}

		public override bool IsViewFromObject(View view, Java.Lang.Object objectValue)
		{
			// The page object is its root view itself, so a reference comparison is enough.
			return view == objectValue;
		}

		public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
		{
			return new Java.Lang.String(_iProductMeta.GetCategoryDisplayName(position));
		}

		//http://stackoverflow.com/questions/9052175/view-pagers-notifydatasetchanged-only-shows-initial-page-can-scroll-to-new
		public override int GetItemPosition(Java.Lang.Object objectValue)
		{
			return PositionNone;
		}

		public override Java.Lang.Object InstantiateItem(ViewGroup container, int categoryPosition)
		{
			// Each call builds a new page from scratch: the drop-down, list, sort header and edit
			// button all get fresh handlers that capture this category's position.
			View view = LayoutInflater.From(_context).Inflate(Resource.Layout.layout_market_page, container, false);
			//创建下筛选框
			BuildSpinnerWindow(view);

			ListView productListView = view.FindViewById<ListView>(Resource.Id.market_page_list);
			var listAdapter = new MarketPageListAdapter(_context, categoryPosition);
			//排序
			var sortView = view.FindViewById<FrameLayout>(Resource.Id.market_page_list_sort);
			// Acts on the current page's list, which is not necessarily this page's list. Each
			// click toggles the header's Selected state and passes the new state as the descending
			// flag, so the first click sorts by current price descending and the next sorts
			// ascending.
			sortView.Click += (object sender, EventArgs arg) =>
			{
				if (_currentListView != null && _currentListView.Adapter != null)
				{
					var adp = _currentListView.Adapter as MarketPageListAdapter;
					sortView.Selected = !sortView.Selected;
					adp.SortByCurrentPrice(sortView.Selected);
					adp.NotifyDataSetChanged();
				}
			};
			//初始化listview
			productListView.Adapter = listAdapter;
			// The clicked row maps to a symbol through the list's own, possibly sorted, order;
			// that symbol is then turned back into its index in the category before the detail
			// screen opens.
			productListView.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) =>
			{
				MarketPageListAdapter adp = (productListView.Adapter as MarketPageListAdapter);
				var sym = adp.GetSymbolByListIndex(e.Position);
				Activity.MarketDetailActivity.LaunchActivity(_context, categoryPosition, _iProductMeta.GetSymbolIndexByName(categoryPosition, sym));
			};

			//自选编辑按钮的处理
			var editView = view.FindViewById(Resource.Id.market_page_list_selfselect_edit);
			editView.Tag = "selfSelectEdit";
			editView.Click += (object sender, EventArgs e) =>
			{
				Activity.SelfSelectEditActivity.GotoActivity(_context, categoryPosition);
			};

			//是否是自选类目
			if (_iProductMeta.CheckIsSelfSelect(categoryPosition))
			{
				if (editView.Visibility != ViewStates.Visible)
				{
					editView.Visibility = ViewStates.Visible;
				}
				// Notified while it is registered here; it leaves in DestroyItem.
				_selfSelectAdapters[view] = listAdapter;
			}
			else
			{
				if (editView.Visibility == ViewStates.Visible)
				{
					editView.Visibility = ViewStates.Gone;
				}
			}

			container.AddView(view);
			// Each call inflates a new view, so the key passed to Add is never already present.
			_existListView.Add(view, productListView);
			return view;
		}

		public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object objectValue)
		{
			// Removing the page from both maps stops later notifications and symbol reloads from
			// reaching a page the pager has dropped.
			_existListView.Remove(objectValue);
			_selfSelectAdapters.Remove(objectValue);
			container.RemoveView((View)objectValue);
		}

		public override void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object obj)
		{
			// The pager calls this for the shown page, and can call it repeatedly; the work inside
			// runs only when the shown list actually changes.
			var listView = (obj as View).FindViewById<ListView>(Resource.Id.market_page_list);
			if (_currentListView != listView)
			{
				_currentListView = listView;
				var listAdapter = _currentListView.Adapter as MarketPageListAdapter;
				// Buffered quotes are replayed into the newly current list, which is redrawn once,
				// and then the buffer is discarded; quotes that arrived while another page was
				// current went to that page's adapter and are not replayed here.
				foreach (var sym in _symbolData.Keys)
				{
					listAdapter.AddOrUpdateSymbolData(sym, _symbolData[sym]);
				}
				listAdapter.NotifyDataSetChanged();
				_symbolData.Clear();
			}
		}

		#region private functions
		private void NotifySelfSelectPages()
		{
			foreach (var adp in _selfSelectAdapters.Values)
			{
				adp.NotifyDataSetChanged();
			}
		}

		//构建下筛选的选择框
		private void BuildSpinnerWindow(View view)
		{
			// The drop-down shows the first string of the resource array until the user picks
			// another; the chosen index is kept in _currentSpinnerIndex for GetSpinnerIndex.
			string[] items = _context.Resources.GetStringArray(Resource.Array.layout_market_page_spinner);
			var spinner = view.FindViewById(Resource.Id.market_page_list_spinner);
			var spinnerText = spinner.FindViewById<TextView>(Resource.Id.spinner_text);
			var spinnerImage = spinner.FindViewById<ImageView>(Resource.Id.spinner_img);
			spinnerText.Text = items[0];
			spinner.Click += (object sender, EventArgs e) =>
			{
				View popview = LayoutInflater.From(_context).Inflate(Resource.Layout.layout_market_page_spinner_popup, null);
				// -2 is WRAP_CONTENT for both width and height, and the last argument makes the
				// popup focusable.
				PopupWindow popupWindow = new PopupWindow(popview, -2, -2, true);
				// Setting a background together with OutsideTouchable lets a touch outside the
				// popup dismiss it.
				popupWindow.SetBackgroundDrawable(new BitmapDrawable());
				popupWindow.OutsideTouchable = true;
				ListView productListView = popview.FindViewById<ListView>(Resource.Id.market_page_list);

				var listAdapter = new ArrayAdapter(_context, Resource.Layout.layout_market_page_spinner_popup_item, Resource.Id.market_page_spinner_popup_item, items);
				productListView.Adapter = listAdapter;
				productListView.ItemClick += (object sender2, AdapterView.ItemClickEventArgs e2) =>
				{
					spinnerText.Text = items[e2.Position];
					_currentSpinnerIndex = e2.Position;
					popupWindow.Dismiss();
					//刷新列表
					OnSpinnerSelected(e2.Position);
				};
				// The arrow image is marked selected while the popup is open and cleared on any
				// dismissal, whether by a pick or by an outside touch.
				popupWindow.DismissEvent += (object sender2, EventArgs e2) =>
				{
					spinnerImage.Selected = false;
				};
				popupWindow.ShowAsDropDown(spinner, 0, 0, GravityFlags.Bottom | GravityFlags.CenterHorizontal);
				spinnerImage.Selected = true;
			};
		}

		private void OnSpinnerSelected(int pos)
		{
			if (_currentListView.Adapter != null)
			{
				var listAdapter = _currentListView.Adapter as MarketPageListAdapter;
				// Index 1 sorts by percentage change descending and index 2 ascending; any other
				// index restores the category's own order. The index is also stored as ValueType,
				// which chooses what the list's secondary column shows.
				if (pos == 1 || pos == 2)
				{
					listAdapter.SortByPercentageChange(pos == 1);
				}
				else
				{
					listAdapter.ResetSort();
				}
				listAdapter.ValueType = pos;

				listAdapter.NotifyDataSetChanged();
			}
		}
		#endregion

		//更新报价
		public void AddOrUpdateSymbolData(string symbol, PortableTechnicalAnalysis.BasicProductInfo data)
		{
			// With no current page the quote is buffered; otherwise it goes straight into the
			// current list's data, but without a redraw, so the caller has to trigger one.
			if (_currentListView == null)
			{
				if (_symbolData.ContainsKey(symbol))
				{
					_symbolData[symbol] = data;
				}
				else
				{
					_symbolData.Add(symbol, data);
				}
				return;
			}
			var adapter = _currentListView.Adapter as MarketPageListAdapter;
			adapter.AddOrUpdateSymbolData(symbol, data);
		}

		//切换页面
		internal void SwitchPage()
		{
			// From here on, quotes are buffered until SetPrimaryItem makes a page current again.
			_currentListView = null;
		}

		public ListView GetListView()
		{
			return _currentListView;
		}

		public int GetSpinnerIndex()
		{
			return _currentSpinnerIndex;
		}

		public void NotifyListDataChanged()
		{
			// Every live page reloads its symbols from the product meta and redraws, which also
			// drops any sort applied on that page.
			foreach (var list in _existListView.Values)
			{
				if (list.Adapter != null)
				{
					var adapter = list.Adapter as MarketPageListAdapter;
					adapter.NotifySymbolsChanged();
				}
			}
		}
	}
}
