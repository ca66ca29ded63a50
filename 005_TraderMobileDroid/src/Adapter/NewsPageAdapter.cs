/*
 * Drives a ViewPager of news categories, with one page per entry in the view model's NewsMeta and
 * each page a pull-to-refresh list. Pages are built empty in InstantiateItem. When a page becomes
 * primary, SetPrimaryItem stores its refresh layout, list and list adapter and starts the initial
 * load. The view model's init, refresh, load-more and property-change events then update only that
 * current page through the stored references. The refresh, load-more and retry handlers are shared
 * by all pages and always request the category at _currentPosition.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;

using NewsAndCalendarCapture.DataType;

using LogInterface;
using static LogInterface.Logs;
using Com.Nostra13.Universalimageloader.Core;
using TraderMobilePortableLib.News.Interface;
using static TraderMobilePortableLib.DataType.EventHandlers;
using NewsAndCalendar.DataType;
using TraderMobileDroid.Views;
using TraderMobileDroid.Constant;
using TraderMobilePortableLib.DataType;
using TraderMobileDroid.Utils;
using System.Linq;

namespace TraderMobileDroid.Adapter {
    public class NewsPageAdapter : PagerAdapter {

        private static ILogger _logger = LogFactory.GetLogger<NewsPageAdapter>();

        private Context _context;
        private INewsViewModel _newsViewModel;
        /// <summary>
        /// One page per news category; the count is read again after a "NewsMeta" property change
        /// calls NotifyDataSetChanged.
        /// </summary>
        public override int Count => _newsViewModel.NewsMeta.Count;

        /// <summary>
        /// -1 matches no page, so the first SetPrimaryItem call, even for position 0, counts as a
        /// page change and starts the first load.
        /// </summary>
        private int _currentPosition = -1;
        private ListView _currentListView;
        private NewsPageListAdapter _currentListAdapter;
        private RefreshLoadLayout _currentRefreshLayout;
        /// <summary>
        /// Stays false until a page has been made primary; every view model handler returns early
        /// before then, since the current-page references are still null.
        /// </summary>
        private bool _isSetPrimaryItem = false;
        /// <summary>
        /// Set when the user pulls to load more, so the next NewsBases change can be recognised as
        /// the result of a load-more.
        /// </summary>
        private bool _propertyChangeByLoad;

        public NewsPageAdapter(Context context, INewsViewModel viewModel)
            :base() {
            this._context = context;
            _newsViewModel = viewModel;
            _newsViewModel.PropertyChanged += _newsViewModel_PropertyChanged;
            _newsViewModel.NewsBasesInitFinished += _newsViewModel_NewsBasesInitFinished;
            _newsViewModel.NewsBasesRefreshFinished += _newsViewModel_NewsBasesRefreshFinished;
            _newsViewModel.NewsBasesLoadMoreFinished += _newsViewModel_NewsBasesLoadMoreFinished;
        }

        /// <summary>
        /// The view model outlives the pager; its fragment calls this when the view goes.
        /// </summary>
        public void Unsubscribe() {
            _newsViewModel.PropertyChanged -= _newsViewModel_PropertyChanged;
            _newsViewModel.NewsBasesInitFinished -= _newsViewModel_NewsBasesInitFinished;
            _newsViewModel.NewsBasesRefreshFinished -= _newsViewModel_NewsBasesRefreshFinished;
            _newsViewModel.NewsBasesLoadMoreFinished -= _newsViewModel_NewsBasesLoadMoreFinished;
        }

        void _newsViewModel_NewsBasesLoadMoreFinished(bool isSuccess, bool hasMore) {
            if(_isSetPrimaryItem == false) {
                return;
            }
            // The load-more spinner ends whatever the result; hasMore false marks the list as
            // having no further pages.
            _currentRefreshLayout.IsLoading = false;
            if(hasMore == false) {
                _currentRefreshLayout.IsNoMoreData = true;
            }
            if(isSuccess == false) {
                _currentRefreshLayout.IsLoadFailed = true;
                // Removed before it is added, so repeated failures keep one handler and one tap
                // runs one load-more.
                _currentRefreshLayout.LoadFailedView.Click -= LoadFailedView_Click;
                _currentRefreshLayout.LoadFailedView.Click += LoadFailedView_Click;
                ToastUtils.ShowToastShort(_context, Resource.String.common_net_error_tip, true);
            } else {
                // A load that succeeds (such as a retry from the failure footer) drops that footer.
                _currentRefreshLayout.IsLoadFailed = false;
            }
        }

        void _newsViewModel_NewsBasesRefreshFinished(bool isSuccess) {
            if(_isSetPrimaryItem == false) {
                return;
            }
            // Stops the pull-to-refresh spinner; a failed refresh also shows a toast.
            _currentRefreshLayout.Refreshing = false;
            if( isSuccess == false) {
                ToastUtils.ShowToastShort(_currentRefreshLayout.Context, Resource.String.common_net_error_tip, true);
            }
        }

        private void _newsViewModel_NewsBasesInitFinished(bool isSuccess) {
            if(_isSetPrimaryItem == false) {
                return;
            }
            // The spinner is cleared only if a refresh layout is held; a failed initial load puts
            // the failure view in place as the list's empty view.
            if(_currentRefreshLayout != null) {
                _currentRefreshLayout.Refreshing = false;
            }
            if(isSuccess == false) {
                ShowInitNewsBasesFailedView();
            }
        }

        private void _newsViewModel_PropertyChanged(string propName, object value) {
            if(_isSetPrimaryItem == false) {
                return;
            }
            if(propName == "NewsBases") {
                // If a load-more ends with the same number of items the list already shows,
                // nothing was added: 20 items before and 20 after gives the no-more-data toast.
                // The flag is cleared only in that case.
                if(_currentListAdapter.NewsBases != null && value != null
                    && _currentListAdapter.NewsBases.Count == (value as List<NewsBase>).Count
                    && _propertyChangeByLoad) {
                    _propertyChangeByLoad = false;
                    ToastUtils.ShowToastShort(_context, Resource.String.common_no_more_data, true);
                }
                // The list adapter takes the view model's list (null if value is not an
                // IList<NewsBase>) and redraws its rows.
                _currentListAdapter.NewsBases = value as IList<NewsBase>;
                _currentListAdapter.NotifyDataSetChanged();
            }else if(propName == "NewsMeta") {
                NotifyDataSetChanged();
            }
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object objectValue) {
            // InstantiateItem returns the page view itself as the key, so an identity comparison
            // is enough.
            return view == objectValue;
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position) {
            // Each page starts with an empty list; its data arrives only after the page becomes
            // primary and InitLoad runs.
            View view = LayoutInflater.From(_context).Inflate(Resource.Layout.layout_newspage, null);
            RefreshLoadLayout refreshLayout = view.FindViewById<RefreshLoadLayout>(Resource.Id.rlly_refreshload);
            refreshLayout.Refresh += RefreshLoadLayout_Refresh;
            refreshLayout.Load += RefreshLoadLayout_Load;
            ListView listView = view.FindViewById<ListView>(Resource.Id.lv_newsbases);
            listView.SetOnTouchListener(new Listener.ListViewEmptyViewRefreshLayoutListener(listView, refreshLayout));
            listView.Adapter = new NewsPageListAdapter(_context, new List<NewsBase>());
            listView.ItemClick += ListView_ItemClick;
            container.AddView(view);
            return view;
        }

        public override void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object objectValue) {
            base.SetPrimaryItem(container, position, objectValue);
            // ViewPager calls this repeatedly for the same page; comparing with _currentPosition
            // limits the work to real page changes.
            if(position != _currentPosition) {
                _currentPosition = position;
                View parentView = (View)objectValue;
                _currentRefreshLayout = parentView.FindViewById<RefreshLoadLayout>(Resource.Id.rlly_refreshload);
                _currentListView = parentView.FindViewById<ListView>(Resource.Id.lv_newsbases);
                // Post queues the load on the UI thread, so it runs after the adapter lookup and
                // the flag below are set, and the finish handlers find them ready.
                _currentListView.Post(async () => {
                    await InitLoad();
                });
                _currentListAdapter = CastToNewsListAdapter(_currentListView.Adapter);
                _isSetPrimaryItem = true;
            }
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object objectValue) {
            // Only detaches the view; the handlers wired in InstantiateItem stay on it.
            container.RemoveView((View)objectValue);
        }

        public override Java.Lang.ICharSequence GetPageTitleFormatted(int position) {
            return new Java.Lang.String(_newsViewModel.NewsMeta[position].CategoryName);
        }

        private void ListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e) {
            ListView listview = e.Parent as ListView;
            // e.Position counts header rows, so the data index is the position minus the headers:
            // with one header, position 3 opens item 2. Positions past the data, such as a footer,
            // open nothing.
            int headerCount = listview.HeaderViewsCount;
            int footCount = listview.FooterViewsCount;
            NewsPageListAdapter listadapter = CastToNewsListAdapter((e.Parent as ListView).Adapter);
            if(e.Position - headerCount >= 0 && e.Position - headerCount < listadapter.Count) { // 点击底部loadmore加载失败
                NewsBase newsbase = listadapter.NewsBases[e.Position - headerCount];
                Activity.NewsDetailActivity.GoActivity(_context, newsbase.Id);
            }
        }

        // page选中时执行
        private async Task InitLoad() {
            if(_currentRefreshLayout != null) {
                _currentRefreshLayout.Refreshing = true;
            }
            // Requests NEWS_LOAD_COUNT items for the current page's category; this method only
            // awaits the call and changes no views after it.
            await _newsViewModel.InitNewsBases(_newsViewModel.NewsMeta[_currentPosition].CategoryId, BaseConstants.NEWS_LOAD_COUNT, true, 15000);
        }

        private async void RefreshLoadLayout_Load() {
            // The flag is set before the request so that the NewsBases change it causes is treated
            // as a load-more result.
            _propertyChangeByLoad = true;
            await PullLoadMore();
        }

        private async Task PullLoadMore() {
            // Load-more and its retry from the failure footer both send this same request for the
            // current category.
            await _newsViewModel.LoadMoreNewsBases(_newsViewModel.NewsMeta[_currentPosition].CategoryId, BaseConstants.NEWS_LOAD_COUNT, 15000);
        }

        private async void LoadFailedView_Click(object sender, EventArgs ev) {
            await PullLoadMore();
        }

        private async void FailedView_Click(object sender, EventArgs ev) {
            await InitLoad();
        }

        private async void RefreshLoadLayout_Refresh(object sender, EventArgs e) {
            // A pull-to-refresh requests the current category again; NewsBasesRefreshFinished
            // stops the spinner.
            await _newsViewModel.RefreshNewsBases(_newsViewModel.NewsMeta[_currentPosition].CategoryId, BaseConstants.NEWS_LOAD_COUNT, 15000);
        }

        private void ShowInitNewsBasesFailedView() {
            // The failure view is looked up in the list's parent and made the list's empty view,
            // so it shows only while the list has no items.
            View currentFailedView = (((View)_currentListView.Parent) as ViewGroup).FindViewById(Resource.Id.vs_failedview);
            _currentListView.EmptyView = currentFailedView;
            // Tapping retries the initial load; one handler however often it fails, as for
            // load-more.
            currentFailedView.Click -= FailedView_Click;
            currentFailedView.Click += FailedView_Click;
            ToastUtils.ShowToastShort(_context, Resource.String.common_net_error_tip, true);
        }

        // 底部加载会包装一层FooterViewListAdapter
        private static NewsPageListAdapter CastToNewsListAdapter(IListAdapter adapter) {
            NewsPageListAdapter newsadapter;
            // Returns null if the adapter is neither a NewsPageListAdapter nor one wrapped in a
            // HeaderViewListAdapter.
            if(adapter is HeaderViewListAdapter) {
                newsadapter = ((HeaderViewListAdapter)adapter).WrappedAdapter as NewsPageListAdapter;
            } else {
                newsadapter = adapter as NewsPageListAdapter;
            }
            return newsadapter;
        }
    }
}
