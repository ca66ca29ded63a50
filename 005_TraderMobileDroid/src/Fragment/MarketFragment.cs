/*
 * Shows market quotes in a tabbed pager with one page per product category, and keeps the visible
 * page subscribed to a realtime quote hub. The product meta and hub instances come from shared
 * singletons in OnCreate. View creation builds the tabs, wires meta and tab events, then
 * subscribes the current page on a background task. Switching tabs or changing the symbol list
 * first unsubscribes the previous symbols and then subscribes the new page's symbols. Each pushed
 * quote updates the adapter's data, then redraws the matching visible row on the UI thread and
 * briefly highlights its price.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using TraderMobileDroid.Adapter;
using Android.Support.V4.View;
using TraderMobileDroid.Activity;
using TraderMobileDroid.Constant;
using Android.Support.Design.Widget;
using Android.Content;
using TraderMobilePortableLib.ProductMeta.Model;
using TraderMobileDroid.Utils;
using PortableTechnicalAnalysis;
using TraderMobilePortableLib;
using PortableCSharpLib.Hub;
using Android.Graphics;
using static PortableCSharpLib.Hub.EventHandlers;
using PortableTechnicalAnalysis.Interface;
using PortableCSharpLib.WebApi;
using static LogInterface.Logs;
using TraderMobilePortableLib.ProductMeta.Interface;
using System.Threading;
using static TraderMobilePortableLib.DataType.EventHandlers;

namespace TraderMobileDroid.Fragment
{
    public class MarketFragment : NeedInitFragmentBase
    {
        const string STATE_TABLAYOUT_SCROLLX = "tablayout_scrollx";

        private static LogInterface.ILogger _logger = LogFactory.GetLogger<MarketFragment>();
      

        IProductMeta _productMeta;
        /// <summary>
        /// Both are assigned in OnCreate from ProductMeta.Instance and App.Hub; the other members
        /// assume they are set.
        /// </summary>
        IQuoteHubClient _hub;

        private TabLayout _tabLayout;
        private ViewPager _viewPager;
        private MarketPageAdapter _viewPagerAdapter;
        /// <summary>
        /// The tab strip's scroll offset is saved in OnPause and restored in OnResume.
        /// </summary>
        private int _tabLayoutScrollX;
        /// <summary>
        /// Holds the symbols of the latest subscribe attempt, and unsubscribing reuses this array.
        /// It must therefore be replaced only after the old set has been unsubscribed.
        /// </summary>
        private string[] _subscribedSymbols;

        /// <summary>
        /// Maps each price TextView to the token source of its pending highlight reset. A newer
        /// quote for the same row cancels the older reset, so only the latest one clears the
        /// highlight.
        /// </summary>
        private IDictionary<TextView, CancellationTokenSource> _updateViewAndCancelSource;

        #region inherited method

        /// <summary>
        /// Delegates to product meta, so OnResume and OnPause touch the hub only after the product
        /// metadata has been loaded.
        /// </summary>
        protected override bool IsInited
        {
            get
            {
                return _productMeta.IsInited;
            }
        }

        protected override async Task Init()
        {
            // Loads product metadata through the shared instance, passing a file helper bound to
            // this context and the app's API request.
            await _productMeta.Init( TraderMobileDroid.Model.FileOperationDroid.Instance(this.Context) , await App.GetApiRequest(), 5000);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _productMeta = ProductMeta.Instance;
            _hub = App.Hub;

            _updateViewAndCancelSource = new Dictionary<TextView, CancellationTokenSource>();
        }

        protected override View OnCreateViewBase(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.Fragment_Market, container, false);

            InitView(view);
            SetupListener();

            // The subscribe runs on a thread-pool task so the connect does not block view
            // creation. Its errors are logged and shown as a toast inside the called method.
            Task.Run(
                async () =>
                {
                    await SubscribeSymbolsByViewPagerIndexAndAttachEventHandlers();
                }
            );
            
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Subscribes the current page again on return, because OnPause disconnected the hub.
            if( IsInited )
            {
                _tabLayout.ScrollX = _tabLayoutScrollX;
                Subscribe();
            }
        }

        public override void OnPause()
        {
            base.OnPause();

            if( IsInited )
            {
                _tabLayoutScrollX = _tabLayout.ScrollX;
                // Passing true disconnects the hub after the quote handler is detached, so no
                // quotes are drawn while paused.
                UnSubcribe(true);
            }
        }

        public override void OnDestroyView()
        {
            // Detaches meta and hub events before the views are nulled below. Callbacks already in
            // flight check for the null adapter.
            _productMeta.OnSelfSelectChanged -= ProductMeta_OnSelfSelectChanged;
            _productMeta.OnSymbolChanged -= _productMeta_OnSymbolChanged;
            _hub.ReceiveBasicProductInfo -= Hub_ReceiveBasicProductInfo;

            _tabLayout = null;
            _viewPager = null;
            _viewPagerAdapter = null;

            base.OnDestroyView();
        }

        #endregion

        #region helper method

        private void InitView( View view )
        {
            _tabLayout = view.FindViewById<TabLayout>(Resource.Id.MarketPage_TabLayout);
            _viewPager = view.FindViewById<ViewPager>(Resource.Id.MarketPage_ViewPager);

            _tabLayout.TabMode = TabLayout.ModeScrollable;
            _tabLayout.TabGravity = TabLayout.GravityFill;

            _viewPagerAdapter = new MarketPageAdapter( this.Activity );
            _viewPager.Adapter = _viewPagerAdapter;
            // The tab titles come from the pager adapter through SetupWithViewPager.
            _tabLayout.SetupWithViewPager(_viewPager);
        }

        private void SetupListener()
        {
            // Removing each handler before adding it keeps a single subscription per handler when
            // the view is created again on the same singleton meta.
            _productMeta.OnSelfSelectChanged -= ProductMeta_OnSelfSelectChanged;
            _productMeta.OnSelfSelectChanged += ProductMeta_OnSelfSelectChanged;

            _productMeta.OnSymbolChanged -= _productMeta_OnSymbolChanged;
            _productMeta.OnSymbolChanged += _productMeta_OnSymbolChanged;
            
            _tabLayout.TabSelected -= TabLayout_TabSelected;
            _tabLayout.TabSelected += TabLayout_TabSelected;
        }

        private async void TabLayout_TabSelected(object sender, TabLayout.TabSelectedEventArgs e)
        {
            // The pager is moved first, because the subscribe step below reads
            // _viewPager.CurrentItem to choose its symbols.
            _viewPager.SetCurrentItem(e.Tab.Position, true);
            _viewPagerAdapter.SwitchPage();

            // Unsubscribes without disconnecting, then subscribes the selected page. This order
            // matters because subscribing overwrites _subscribedSymbols.
            await UnSubscribeSymbolsAndDetachEventHandler(false);
            await SubscribeSymbolsByViewPagerIndexAndAttachEventHandlers();
        }

        private async void _productMeta_OnSymbolChanged(object sender, string category)
        {
            // Refreshes the lists, then resubscribes, since the current page's symbol set may have
            // changed.
            _viewPagerAdapter.NotifyListDataChanged();

            await UnSubscribeSymbolsAndDetachEventHandler(false);
            await SubscribeSymbolsByViewPagerIndexAndAttachEventHandlers();
        }

        private void ProductMeta_OnSelfSelectChanged(object sender)
        {
            // Setting the same adapter again makes the pager populate its pages again before the
            // change notification.
            _viewPager.Adapter = _viewPagerAdapter;
            _viewPagerAdapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// A fire-and-forget wrapper so the synchronous OnResume can start the async subscribe.
        /// </summary>
        async void Subscribe()
        {
            await SubscribeSymbolsByViewPagerIndexAndAttachEventHandlers();
        }

        async Task SubscribeSymbolsByViewPagerIndexAndAttachEventHandlers()
        {
            // The symbols are read before the try block so the error log below can still report
            // them.
            _subscribedSymbols = _productMeta.GetSymbols(_viewPager.CurrentItem).ToArray();

            try
            {
                // Connects only when the hub reports no connection, so repeated calls reuse the
                // existing connection.
                if ( (await _hub.CheckIsConnected()) == false )
                {
                    await _hub.ConnectAsync();
                }

                //处理订阅推送信息 为了判断当前Position 
                _hub.ReceiveBasicProductInfo -= Hub_ReceiveBasicProductInfo;
                _hub.ReceiveBasicProductInfo += Hub_ReceiveBasicProductInfo;

                // The handler is attached before the subscribe call so the first pushed quotes are
                // not missed.
                await _hub.Subscribe(_subscribedSymbols);
            }
            catch ( Exception ex)
            {
                // Both connect and subscribe failures land here. The toast is posted to the UI
                // thread because this method may run on the thread-pool task started in
                // OnCreateViewBase.
                _logger.Error(ex, "Connect/Subscribe error, subscribe symbols: {0}", _subscribedSymbols);
                Activity.RunOnUiThread(() => ToastUtils.ShowToastShort( Activity, Resource.String.networkNotAvailable ));
            }
        }

        void Hub_ReceiveBasicProductInfo(object sender, string symbol, BasicProductInfo data)
        {
            // The field is copied to a local once, so OnDestroyView clearing it between the check
            // and the call cannot cause a null dereference.
            var adapter = _viewPagerAdapter;
            if ( adapter == null )
            {
                return;
            }
            // The adapter receives every quote; only the redraw below is limited to rows on
            // screen.
            adapter.AddOrUpdateSymbolData(symbol, data);

            UpdateUiByRealtimeData(symbol, data);
        }

        private async void UnSubcribe(bool isDisconnect)
        {
            await UnSubscribeSymbolsAndDetachEventHandler(isDisconnect);
        }

        async Task UnSubscribeSymbolsAndDetachEventHandler(bool isDisconnect)
        {
            // The handler is removed first so no quote can update the UI while unsubscribing or
            // after pausing.
            _hub.ReceiveBasicProductInfo -= Hub_ReceiveBasicProductInfo;

            try
            {
                if ( isDisconnect )
                {
                    await _hub.Disconnect(5000);
                }

                // UnSubscribe is sent only if the hub still reports a connection after the
                // optional disconnect above.
                if ( (await _hub.CheckIsConnected()) )
                {
                    await _hub.UnSubscribe(_subscribedSymbols);
                }
            }
            catch( Exception ex )
            {
                _logger.Error(ex, "UnSubscribe error. subscribe symbols: {0}", _subscribedSymbols );
                ToastUtils.ShowToastShort(Activity, Resource.String.networkNotAvailable);
            }
        }

        private void UpdateUiByRealtimeData(string symbol, BasicProductInfo data)
        {
            // All view work runs on the UI thread. The lambda is async so it can wait out the
            // highlight without blocking other UI work.
            this.Activity.RunOnUiThread(async () =>
            {
                // Quotes can still arrive after the fragment is detached or its views are
                // destroyed.
                if ( !this.IsAdded || _viewPagerAdapter == null )
                {
                    return;
                }

                // A current price within 0.00001 of zero is treated as no price, and the quote is
                // not drawn.
                if (Math.Abs(data.CurrentPrice - 0.0) < 0.00001)
                {
                    return;
                }

                var pagerView = _viewPagerAdapter.GetListView();
                if (pagerView == null)
                {
                    return;
                }

                var market_page_symbol_list_view = pagerView.FindViewById<ListView>(Resource.Id.market_page_list);
                // Stays at -1 when the list has no adapter, which fails the visibility test below,
                // so nothing is drawn.
                int position = -1;
                if (market_page_symbol_list_view.Adapter != null)
                {
                    position = ((market_page_symbol_list_view.Adapter) as MarketPageListAdapter).GetSymbolIndexInListView(symbol);
                }

                var firstVisibleItemsIndex = market_page_symbol_list_view.FirstVisiblePosition;
                var lastVisibleItemsIndex = market_page_symbol_list_view.LastVisiblePosition;

                // Only rows on screen have child views, and GetChildAt counts from the first
                // visible row. For example, position 12 with first visible row 10 uses child 2.
                if (position >= firstVisibleItemsIndex && position <= lastVisibleItemsIndex)
                {
                    var view = market_page_symbol_list_view.GetChildAt(position - firstVisibleItemsIndex);
                    var otherValueView = view.FindViewById<TextView>(Resource.Id.market_page_list_item_others);
                    var newestPriceView = view.FindViewById<TextView>(Resource.Id.market_page_list_item_price);

                    var symbolStringFormat = GetStringFormat(_productMeta, _viewPager.CurrentItem, _productMeta.GetSymbolIndexByName(_viewPager.CurrentItem, symbol));
                    // The list's ValueType chooses which statistic the secondary text shows.
                    var displayDataStr = ConvertDataToString(data, ((MarketPageListAdapter)market_page_symbol_list_view.Adapter).ValueType, symbolStringFormat);

                    otherValueView.Text = displayDataStr;

                    var newestPriceStr = data.CurrentPrice.ToString(symbolStringFormat);
                    // A price at or above the previous close is green and a price below it is red;
                    // an equal price counts as green.
                    bool isGreaterOrEqual = data.CurrentPrice >= data.YesterdayClose;
                    var textColor = Resources.GetColor(isGreaterOrEqual ? Resource.Color.bottomTextGreenColor : Resource.Color.bottomTextRedColor);
                    int bgResourceId = isGreaterOrEqual ? Resource.Drawable.MarketPage_ListItem_Bg_TextGreen : Resource.Drawable.MarketPage_ListItem_Bg_TextRed;

                    newestPriceView.Text = newestPriceStr;
                    
                    //slide to show background color
                    newestPriceView.SetTextColor(Color.White);
                    // The highlight shows white text over a colored background until the delay
                    // below ends.
                    newestPriceView.SetBackgroundResource(bgResourceId);

                    otherValueView.SetTextColor(textColor);
                    
                    CancellationTokenSource t = null;
                    // Cancels any reset still pending for this row, then starts a fresh one. For
                    // example, two quotes 100 ms apart leave only the second reset active, timed
                    // from the second quote.
                    _updateViewAndCancelSource.TryGetValue(newestPriceView, out t);
                    t?.Cancel();
                    _updateViewAndCancelSource[newestPriceView] = new System.Threading.CancellationTokenSource();

                    try
                    {
                        await Task.Delay(BaseConstants.CHANGE_SHOW_TIME, _updateViewAndCancelSource[newestPriceView].Token);
                    }
                    catch (TaskCanceledException)
                    {
                        // Cancellation means a newer quote took over this row, and that quote's
                        // reset will clear the highlight.
                        return;
                    }
                    catch (Exception ex)
                    {
                        _logger.Fatal(ex, "cancel price bg");
                    }

                    // The delay may outlast the fragment's attachment to its activity.
                    if (!this.IsAdded)
                    {
                        return;
                    }

                    // Restores the normal look by copying the secondary text's colors, which
                    // already carry the rise or fall color.
                    newestPriceView.SetTextColor(otherValueView.TextColors);
                    newestPriceView.Background = null;
                }
            });
        }

        /// <summary>
        /// The string format used to display symbol price.
        /// </summary>
        /// <param name="categoryIndex">The category page index.</param>
        /// <param name="symbolIndex">The symbol index in category page.</param>
        public static string GetStringFormat(IProductMeta productMeta, int categoryIndex, int symbolIndex )
        {
            // Default is two decimals; only the LANVIVIA_MSFX category changes it.
            string symbolStringFormat = "F2";
            // For this category, the last underscore-separated part of the symbol decides the
            // format. A part containing JPY keeps F2, so 1.5 shows as 1.50; any other part gives
            // 0.00000, so 1.5 shows as 1.50000.
            if (productMeta.GetCategoryByIndex(categoryIndex).Equals("LANVIVIA_MSFX"))
            {
                string symbol = productMeta.GetSymbolByIndex(categoryIndex, symbolIndex);
                // A null symbol, or a category other than the literal above, keeps F2.
                if (symbol != null)
                {
                    string[] symbolSplited = symbol.Split('_');
                    if (symbolSplited != null && symbolSplited.Length != 0)
                    {
                        if (!symbolSplited[symbolSplited.Length - 1].Contains("JPY"))
                        {
                            symbolStringFormat = "0.00000";
                        }
                    }
                }
            }

            return symbolStringFormat;
        }

        public static bool IsIFE(IProductMeta iProductMeta, int cateoryIndex )
        {
            // Tests the same category literal that GetStringFormat checks.
            return iProductMeta.GetCategoryByIndex(cateoryIndex).Equals( "LANVIVIA_MSFX" );
        }

        /// <summary>
        /// The index is the list's ValueType: 0 is the change, 1 and 2 the change ratio with a
        /// percent sign, 3 the open, 4 the previous close, 5 the high and 6 the low. Any other
        /// value returns null. Appending to the null result yields just the formatted text, so a
        /// ratio of 1.234 with F2 gives 1.23%.
        /// </summary>
        public static string ConvertDataToString(BasicProductInfo data, int index, string format)
        {
            string result = null;
            switch (index)
            {
                case 0:
                    result += data.PriceChange.ToString(format);
                    break;
                case 1:
                case 2:
                    result += data.PriceChangeRatio.ToString(format) + "%";
                    break;
                case 3:
                    result += data.DayOpen.ToString(format);
                    break;
                case 4:
                    result += data.YesterdayClose.ToString(format);
                    break;
                case 5:
                    result += data.DayHigh.ToString(format);
                    break;
                case 6:
                    result += data.DayLow.ToString(format);
                    break;
            }

            return result;
        }

        #endregion
    }
}
