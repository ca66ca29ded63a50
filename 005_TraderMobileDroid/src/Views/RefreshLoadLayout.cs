/*
 * Extends SwipeRefreshLayout with pull-up "load more" for the first ListView found among its
 * descendants during the first layout pass. DispatchTouchEvent records the raw Y of each touch
 * down and up. When the list's scroll state becomes idle, CanLoad checks that the last item is
 * visible, that the gesture moved up by at least the touch slop, and that no load is running or
 * finished. If so, LoadData sets IsLoading and raises Load. The IsLoading, IsNoMoreData and
 * IsLoadFailed setters swap the loading, no-more-data and load-failed footers on the list, and the
 * caller sets them once loading ends.
 */
using System;
using Android.Widget;
using Android.Views;
using Android.Content;
using Android.Util;
using Android.Runtime;
using Android.Support.V4.Widget;

namespace TraderMobileDroid.Views
{
    public class RefreshLoadLayout : SwipeRefreshLayout, AbsListView.IOnScrollListener
    {
        /// <summary>
        /// Scaled touch slop for this context, and the minimum upward travel IsPullUp accepts.
        /// </summary>
        private int _touchSlop;
        //listview的底部项
        private View _listviewFooterLoading;
        //需要获取数据的listview
        ListView _listView;
        //判断listview的滑动状态
        private int _yDown;
        /// <summary>
        /// Raw Y of the last touch up. It is zeroed with _yDown when loading ends, which keeps
        /// IsPullUp false until new touch values arrive, given a positive slop.
        /// </summary>
        private int _lastY;
        private bool _isLoading;
        //默认没有更多数据.是否全部加载完毕
        private bool _isNoMoreData;
        //否访加载数据失败
        private bool _isLoadFailed;

        private View _listviewFooterNoMoreData;
        private View _listViewFooterLoadFailed;

        /// <summary>
        /// Android.Support.V4.Widget.SwipeRefreshLayout的context
        /// </summary>
        Context _context;

        /// <summary>
        /// Gets or sets the load failed view.
        /// </summary>
        /// <value>The load failed view.</value>
        public View LoadFailedView
        {
            get
            {
                return _listViewFooterLoadFailed;
            }
            set
            {
                _listViewFooterLoadFailed = value;
            }
        }

        //是否可以加载更多
        bool CanLoad
        {
            get
            {
                // The adapter-count test is false when the list or its adapter is null. For
                // example, with the last item visible, a 60px upward gesture against a 24px slop,
                // no load running and more data available, it is true.
                return IsBottom && !IsLoading && !IsNoMoreData && IsPullUp && _listView?.Adapter?.Count > 0;
            }
        }
        //两种情况需要考虑
        //1.先显示满整个屏幕以上的条目，上拉的结果底部刚好就等于底线
        //2.屏幕显示不满一屏幕的条目.
        bool IsBottom
        {
            get
            {
                // Compares adapter positions, so it also holds when all items fit on one screen.
                // With 20 adapter entries, a LastVisiblePosition of 19 counts as the bottom.
                return _listView != null && _listView.Adapter != null && _listView.LastVisiblePosition == _listView.Adapter.Count - 1;
            }
        }
        /**
	 * 判断是否是上拉操作
	 */
        bool IsPullUp
        {
            get
            {
                // Y shrinks as the finger moves up. A down at 900 and an up at 850 give 50, which
                // passes a slop of 24.
                return (_yDown - _lastY) >= _touchSlop;
            }
        }
        /// <summary>
        /// listview的数据是不是正在加载
        /// </summary>
        /// <value><c>true</c> if this instance is loading; otherwise, <c>false</c>.</value>
        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }
            set
            {
                // Before OnLayout has found the list, the value is discarded rather than stored.
                if (_listView == null) return;
                _isLoading = value;
                //开始
                if (_isLoading)
                {
                    _listView.RemoveFooterView(_listViewFooterLoadFailed);
                    // Selecting the last adapter entry scrolls the list so the footer at the end
                    // is shown while loading.
                    _listView.SetSelection(_listView.Adapter.Count - 1);
                }
                else
                {
                    _listView.RemoveFooterView(_listviewFooterLoading);
                    // Clearing the recorded gesture stops the finished pull from counting as a new
                    // pull-up.
                    _yDown = 0;
                    _lastY = 0;
                }
            }
        }
        public bool IsNoMoreData
        {
            get
            {
                return _isNoMoreData;
            }
            set
            {
                if (_listView == null) return;
                _isNoMoreData = value;
                if (_isNoMoreData)
                {
                    _listView.RemoveFooterView(_listviewFooterLoading);
                    _listView.RemoveFooterView(_listviewFooterNoMoreData);
                    _listView.RemoveFooterView(_listViewFooterLoadFailed);
                    // All three footers are removed first, so exactly one copy of the no-more-data
                    // footer remains attached.
                    _listView.AddFooterView(_listviewFooterNoMoreData);
                }
                else
                {
                    _listView.RemoveFooterView(_listviewFooterNoMoreData);
                }
            }
        }
        public bool IsLoadFailed
        {
            get
            {
                return _isLoadFailed;
            }
            set
            {
                if (_listView == null) return;
                _isLoadFailed = value;
                if (_isLoadFailed)
                {
                    _listView.RemoveFooterView(_listviewFooterLoading);
                    _listView.RemoveFooterView(_listviewFooterNoMoreData);
                    _listView.RemoveFooterView(_listViewFooterLoadFailed);
                    // Same swap as IsNoMoreData: the load-failed footer ends up as the only
                    // footer.
                    _listView.AddFooterView(_listViewFooterLoadFailed);
                }
                else
                {
                    _listView.RemoveFooterView(_listViewFooterLoadFailed);
                }
            }
        }
        public ListView ListView
        {
            get
            {
                return _listView;
            }
        }
        /// <summary>
        /// 加载回调
        /// </summary>
        /// <value>Load.</value>
        public event Action Load;

        /// <summary>
        /// Constructor used by the Android runtime when wrapping an existing Java instance. It
        /// skips reading the touch slop.
        /// </summary>
        public RefreshLoadLayout(IntPtr a, Android.Runtime.JniHandleOwnership b) : base(a, b) { }
        public RefreshLoadLayout(Context context) : this(context, null) { }
        public RefreshLoadLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            this._context = context;
            this._touchSlop = ViewConfiguration.Get(context).ScaledTouchSlop;
        }

        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            base.OnLayout(changed, left, top, right, bottom);
            //设置上拉加载更多
            if (_listView == null)
            {
                // Runs only on the first layout that finds a list, so the footers are inflated and
                // the listener is registered once.
                _listView = FindListView(this);
                if (_listView == null)
                {
                    throw new Exception("RefreshLoadLayout的children中应该包含一个ListView");
                }
                else
                {
                    // Inflating with the list as parent gives correct layout params, and passing
                    // false keeps the footer detached until a setter adds it.
                    _listviewFooterLoading = LayoutInflater.From(_context).Inflate(TraderMobileDroid.Resource.Layout.listview_footer_loading, _listView, false);
                    _listviewFooterNoMoreData = LayoutInflater.From(_context).Inflate(TraderMobileDroid.Resource.Layout.listview_footer_no_more_data, _listView, false);
                    _listViewFooterLoadFailed = LayoutInflater.From(_context).Inflate(TraderMobileDroid.Resource.Layout.listview_footer_load_failed, _listView, false);
                    // Makes OnScroll and OnScrollStateChanged drive footer insertion and loading.
                    _listView.SetOnScrollListener(this);
                }
            }
        }

        private ListView FindListView(ViewGroup v)
        {
            if (v is ListView)
            {
                return v as ListView;
            }
            // Depth-first search in child order. The first ListView met wins, including the root
            // itself.
            for (int i = 0; i < v.ChildCount; i++)
            {
                View child = v.GetChildAt(i);
                if (child is ListView)
                {
                    return child as ListView;
                }
                else if (child is ViewGroup)
                {
                    ListView found = FindListView(child as ViewGroup);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }
        public override bool DispatchTouchEvent(MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    // Only down and up are recorded, so IsPullUp compares the start and end of the
                    // last completed gesture. Every event still reaches the base refresh handling.
                    _yDown = (int)e.RawY;
                    break;
                case MotionEventActions.Up:
                    _lastY = (int)e.RawY;
                    break;
            }
            return base.DispatchTouchEvent(e);
        }
        public override bool Refreshing
        {
            get
            {
                return base.Refreshing;
            }
            set
            {
                if (!value)
                {
                    // Ending a refresh resets the no-more-data state and removes its footer, so
                    // paging can start again.
                    IsNoMoreData = false;
                }
                base.Refreshing = value;
            }
        }
        /// <summary>
        /// 加载回调
        /// </summary>
        void LoadData()
        {
            // With no subscriber the layout never enters the loading state.
            if (Load != null)
            {
                //正在加载数据
                IsLoading = true;
                Load();
            }
        }
        /// <summary>
        /// Detaches whichever footers have been inflated. The state flags are left unchanged.
        /// </summary>
        public void ResetFooterView()
        {
            if (_listviewFooterLoading != null)
            {
                _listView.RemoveFooterView(_listviewFooterLoading);
            }
            if (_listViewFooterLoadFailed != null)
            {
                _listView.RemoveFooterView(_listViewFooterLoadFailed);
            }
            if (_listviewFooterNoMoreData != null)
            {
                _listView.RemoveFooterView(_listviewFooterNoMoreData);
            }
        }
        public void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
        {
            // Adds the loading footer ahead of the bottom, while at least three items lie below
            // the visible window. For example, 30 total, first 10 and 8 visible leaves 12. It is
            // skipped when any footer is already attached or no more data exists.
            if ((totalItemCount - (firstVisibleItem + visibleItemCount) >= 3) && _listView.FooterViewsCount == 0 && !IsNoMoreData)
            {
                _listView.AddFooterView(_listviewFooterLoading);
            }
        }
        public void OnScrollStateChanged(AbsListView view, [GeneratedEnum] ScrollState scrollState)
        {
            //判断CanLoad的话，就加载数据
            if (scrollState == ScrollState.Idle && CanLoad)
            {
                LoadData();
            }

        }
    }
}
