/*
 * Shows news categories as a scrollable tab strip over a view pager, with an expandable grid of
 * the same tabs for picking a category directly. Init builds the news view model once, wiring an
 * API request into a data model over a memory LRU cache, constructed with a weak LRU cache, and a
 * file cache; it then loads the news meta. InitView connects the pager, the tab layout and the
 * grid adapter, and applies a pending category id once, after the pager's first layout.
 * OnDestroyView unsubscribes the page adapter and drops every view reference.
 */
namespace TraderMobileDroid.Fragment
{
    using System;
    using System.Collections.Generic;
    using Android.OS;
    using Android.Views;
    using Android.Widget;
    using TraderMobileDroid.Adapter;
    using LogInterface;
    using static LogInterface.Logs;
    using Android.Support.V7.Widget;
    using Android.Support.Design.Widget;
    using Android.Support.V4.View;
    using System.Threading.Tasks;
    using TraderMobileDroid.Model;
    using TraderMobilePortableLib.News.Interface;
    using TraderMobilePortableLib.News.DataModel;
    using TraderMobilePortableLib.News.ViewModel;
    using PortableCSharpLib.WebApi;
    using PortableTechnicalAnalysis.Cache.Model;
    using NewsAndCalendarCapture.DataType;
    using TraderMobileDroid.Constant;
    using TraderMobileDroid.Utils;
    using Android.Content;
    using NewsAndCalendar.DataType;

    public class NewsFragment : NeedInitFragmentBase
    {
        /// <summary>
        /// Number of columns in the expanded category grid; ten categories, for example, fill rows
        /// of 4, 4 and 2.
        /// </summary>
        private const int NEWS_CATEGORY_SPAN_COUNT = 4;

        private static ILogger _logger = LogFactory.GetLogger<NewsFragment>();

        private TabLayout _tabLayout;
        private ViewPager _viewPager;
        private ImageView _expandView;
        private ImageView _shrinkView;
        private RecyclerView _tabGridView;
        private View _expandedTabsView;
        private View _expandedHeaderView;

        private TextRecyclerAdapter _gridAdapter;

        private INewsViewModel _newsViewModel;

        /// <summary>
        /// Category to show when the view is next built. InitView consumes it and clears it whether
        /// or not the id was found.
        /// </summary>
        public string PenddingCategoryId { private get; set; }

        /// <summary>
        /// True only once the view model exists and its news meta has loaded, so an Init that fails
        /// at the API request leaves this false.
        /// </summary>
        protected override bool IsInited => _newsViewModel != null && _newsViewModel.NewsMeta != null;

        protected override View OnCreateViewBase(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.viewpager_tablayout_expandable, container, false);
            InitView(view);
            SetupListener();

            return view;
        }

        protected override async Task Init()
        {
            // 资讯初始化
            if (_newsViewModel == null)
            {
                IApiRequest apiRequest;
                try
                {
                    // On failure the toast goes through RunOnUiThread, so it works whichever
                    // thread the await resumes on. Returning leaves _newsViewModel null, so a
                    // later Init builds everything again.
                    apiRequest = await App.GetApiRequest();
                }
                catch (Exception)
                {
                    Activity.RunOnUiThread(() => ToastUtils.ShowToastShort(Activity, Resource.String.fail_login_please_retry, true));
                    return;
                }

                var newsBaseWeakMemoryCache = new LruWeakMemoryCache<string, IList<NewsBase>>(BaseConstants.NEWSBASE_WEAK_MEMORY_CACHE_LIMIT);
                var newsBaseMemoryCache = new LruMemoryCache<string, IList<NewsBase>>(BaseConstants.NEWSBASE_MEMORY_CACHE_LIMIT, newsBaseWeakMemoryCache);
                var newsBaseFileCache = new PortableTechnicalAnalysis.Cache.Model.FileCache<string, IList<NewsBase>>(FileOperationDroid.Instance(Context), "NewsBaseCache", BaseConstants.NEWSBASE_FILE_CACHE_LIMIT);

                var newsDataModel = new NewsDataModel(apiRequest, newsBaseMemoryCache, newsBaseFileCache);
                _newsViewModel = new NewsViewModel(newsDataModel);
            }

            // Runs on every Init call, including when the view model already exists, so a retry
            // reuses the same data model and caches.
            await _newsViewModel.InitNewsMeta(15000);
        }

        public override void OnDestroyView()
        {
            (_viewPager?.Adapter as NewsPageAdapter)?.Unsubscribe();
            _tabLayout = null;
            _viewPager = null;
            _expandView = null;
            _shrinkView = null;
            _tabGridView = null;
            _expandedTabsView = null;
            _expandedHeaderView = null;
            _gridAdapter = null;
            base.OnDestroyView();
        }

        /// <summary>
        /// 监听按钮端击
        /// </summary>
        private void SetupListener()
        {
            _expandView.Click += (sender, e) =>
            {
                // The expanded header takes the tab strip's current height, and the grid
                // highlights the tab selected now, so the panel lines up with the strip it covers.
                _expandedHeaderView.LayoutParameters.Height = _tabLayout.Height;
                _gridAdapter.SelectedPosition = _tabLayout.SelectedTabPosition;
                _expandedTabsView.Visibility = ViewStates.Visible;
            };

            _shrinkView.Click += (sender, e) =>
            {
                _expandedTabsView.Visibility = ViewStates.Gone;
            };
        }

        /// <summary>
        /// 监听全部按钮里的子项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGridItemClick(object sender, TextRecyclerAdapter.TextGridEventArgs e)
        {
            // The grid adapter is built from the same tab layout, so a grid position is used
            // directly as the page index.
            _viewPager.CurrentItem = e.Position;
            _expandedTabsView.Visibility = ViewStates.Gone;
        }

        private void InitView(View view)
        {
            _tabLayout = view.FindViewById<TabLayout>(Resource.Id.newsTabTv);
            _viewPager = view.FindViewById<ViewPager>(Resource.Id.newsViewPager);
            _expandView = view.FindViewById<ImageView>(Resource.Id.expandTabView);
            _shrinkView = view.FindViewById<ImageView>(Resource.Id.shrinkTabView);
            _expandedTabsView = view.FindViewById(Resource.Id.expandedTabsView);
            _tabGridView = view.FindViewById<RecyclerView>(Resource.Id.tabGridView);
            _expandedHeaderView = view.FindViewById(Resource.Id.expandedHeaderView);

            _tabLayout.TabMode = TabLayout.ModeScrollable;
            _tabLayout.TabGravity = TabLayout.GravityFill;
            _viewPager.Adapter = new NewsPageAdapter(Activity, _newsViewModel);
            _tabLayout.SetupWithViewPager(_viewPager);

            _tabGridView.SetLayoutManager(new GridLayoutManager(Activity, NEWS_CATEGORY_SPAN_COUNT, GridLayoutManager.Vertical, false));
            // The adapter is given the tab layout itself rather than a list of titles.
            _gridAdapter = new TextRecyclerAdapter(Activity, _tabLayout);
            _gridAdapter.ItemClick += OnGridItemClick;
            _tabGridView.SetAdapter(_gridAdapter);

            if (PenddingCategoryId != null)
            {
                var position = FindCategoryIdPos(PenddingCategoryId);
                if (position != -1)
                {
                    // The pager's pages are not laid out yet, so the jump waits for the next
                    // global layout pass.
                    _viewPager.ViewTreeObserver.AddOnGlobalLayoutListener(new PendingPositinGlobalListener(_viewPager, position));
                }
                PenddingCategoryId = null;
            }
        }

        /// <summary>
        /// Returns the index of the first category whose id equals categoryId, or -1 when none
        /// matches or the news meta is not loaded yet.
        /// </summary>
        private int FindCategoryIdPos(string categoryId)
        {
            if (_newsViewModel != null && _newsViewModel.NewsMeta != null)
            {
                for (var i = 0; i < _newsViewModel.NewsMeta.Count; ++i)
                {
                    if (_newsViewModel.NewsMeta[i].CategoryId.Equals(categoryId))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// One-shot layout listener that moves a pager to a fixed page.
        /// </summary>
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
                // Removing itself first makes this run once, although global layout fires again on
                // every later layout pass.
                _viewPager.ViewTreeObserver.RemoveOnGlobalLayoutListener(this);

                // false jumps straight to the page without the smooth-scroll animation.
                _viewPager.SetCurrentItem(_fixPos, false);
            }
        }
    }
}
