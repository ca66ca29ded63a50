/*
 * Shows one market symbol's detail screen: a live price header, a price chart with overlay
 * indicators, and a separate indicator chart below it. OnCreate binds the views and styles both
 * charts, then loads history through QuoteBasicExt and computes chart data with
 * ChartDataViewModel. OnResume and OnPause subscribe to and unsubscribe from the hub's realtime
 * pushes. Each push updates the header and may append a point; data-updated events are debounced
 * through a main-looper Handler into a full redraw of both charts. The two CombinedCharts share
 * one viewport: gesture callbacks copy the moved chart's touch matrix onto the other, and a long
 * press on the price chart shows candle details.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using LogInterface;
using static LogInterface.Logs;
using PortableCSharpLib;
using TraderMobileDroid.Dialog;
using TraderMobileDroid.Helper;
using TraderMobileDroid.Model;
using TraderMobileDroid.Utils;
using TraderMobilePortableLib.Indicator.Interface;
using TraderMobilePortableLib.Indicator.Model;
using TraderMobilePortableLib.Interface;
using TraderMobilePortableLib.Model;
using TraderMobilePortableLib.ProductMeta.Interface;
using TraderMobilePortableLib.ProductMeta.Model;
using PortableTechnicalAnalysis;
using PortableTechnicalAnalysis.Interface;
using Hub_EventHandlers = PortableCSharpLib.Hub.EventHandlers;
using Com.Github.Mikephil.Charting.Charts;
using Com.Github.Mikephil.Charting.Components;
using Com.Github.Mikephil.Charting.Formatter;
using Com.Github.Mikephil.Charting.Data;
using Com.Github.Mikephil.Charting.Listener;

namespace TraderMobileDroid.Activity
{
	[Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class MarketDetailActivity : ActivityBase
    {
        /// <summary>
        /// Checks both indices against ProductMeta before building anything, so a bad index throws
        /// ArgumentOutOfRangeException in the caller rather than failing later in OnCreate. The
        /// indices travel as intent extras, and OnCreate reads them back with -1 as the default.
        /// </summary>
        public static void LaunchActivity(Android.Content.Context context, int categoryIndex, int symbolIndex)
        {
            Intent intent = new Intent(context, typeof(MarketDetailActivity));
            if (categoryIndex < 0 || categoryIndex >= ProductMeta.Instance.GetCategoryCount())
            {
                throw new ArgumentOutOfRangeException(string.Format("categoryIndex: {0} 无效\n", categoryIndex));
            }
            if (symbolIndex < 0 || symbolIndex >= ProductMeta.Instance.GetSymbolCountFromCategoryIndex(categoryIndex))
            {
                throw new ArgumentOutOfRangeException(string.Format("symbolIndex: {0} 无效\n", symbolIndex));
            }

            // These keys must match the GetIntExtra calls in OnCreate, which turn the indices back
            // into a symbol.
            intent.PutExtra(CATEGORY_INDEX, categoryIndex);
            intent.PutExtra(SYMBOL_INDEX, symbolIndex);

            context.StartActivity(intent);
        }

        /// <summary>
        /// What value of the Message marks a debounced chart refresh; QuoteBasicExt_OnDataUpdated
        /// posts it and UpdateChartHandler acts on it.
        /// </summary>
        private const int UPDATE_CHART_MSG = 110;
        /// <summary>
        /// Request codes for StartActivityForResult; OnActivityResult uses them to decide which
        /// charts need recomputing.
        /// </summary>
        private const int REQUEST_CODE_OVERLAY_INDICATOR_EDIT = 1;
        private const int REQUEST_CODE_INDICATOR_PARAM_SETTING = 2;

        /// <summary>
        /// The order matters. The handler exists before any data event can arrive. Views are bound
        /// before InitChartSettings touches the charts. _symbol and _chartConfig are set before the
        /// first await, so OnResume's subscription and the later global-layout zoom find them set.
        /// The indicator chart is computed only after the source data load, because it depends on
        /// _hasQuoteBasicValue.
        /// </summary>
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            bool isLandscape = IsScreenLandscape();
            // Landscape is reached through the rotate button, which recreates the activity; there
            // the status bar is hidden so the chart gets the full screen.
            if (isLandscape)
                Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);

            _handler = new UpdateChartHandler(MainLooper, this);
            SetContentView(Resource.Layout.activity_market_detail);
            BindViewsAndListener(isLandscape);
            InitChartSettings();

            // init data
            _chartConfig = new ChartConfigDroid(ApplicationContext);
            _productMeta = ProductMeta.Instance;
            _categoryIndex = Intent.GetIntExtra(CATEGORY_INDEX, -1);
            _symbolIndex = Intent.GetIntExtra(SYMBOL_INDEX, -1);
            _symbol = this._productMeta.GetSymbolByIndex(_categoryIndex, _symbolIndex);
            _indicatorParameterStore = IndicatorParamFileStore.GetInstance(FileOperationDroid.Instance(this));
            _overlayIndicators = _indicatorParameterStore.GetOverlayIndicatorNames();
            // QuoteBasicExt holds the price series and its computed indicators; the handler
            // subscribed next turns its update events into chart redraws.
            this._quoteBasicExt = new QuoteBasicExt(FileOperationDroid.Instance(this), await App.GetApiRequest(), _chartConfig);
            _quoteBasicExt.OnDataUpdated += QuoteBasicExt_OnDataUpdated;
            _chartDataHelper = new ChartDataViewModel(ApplicationContext, this._quoteBasicExt, _indicatorParameterStore, _chartConfig);
            // first update chart
            _symbolView.Text = _productMeta.GetSymbolDisplayName(_symbol);
            // Both charts show their progress bars until UpdateChartOnUiThread swaps them back to
            // visible.
            ChangeChartProgressState(true, _sourceChart, _indicatorChart);
            await GetDataAndUpdateSourceChart();
            await ComputeAndUpdateIndicatorChart();
            // init chart legend
            UpdateChartLegend(_sourceChart, _overlayIndicators.ToArray());
            UpdateChartLegend(_indicatorChart, _indicatorTabsTag[_indicatorTabLayout.SelectedTabPosition]);
            // scroll to bottom
            _sourceChart.MoveViewToX(int.MaxValue);
            _indicatorChart.MoveViewToX(int.MaxValue);
        }

        /// <summary>
        /// Subscribing on resume and unsubscribing on pause means realtime pushes arrive only while
        /// the screen is in the foreground.
        /// </summary>
        protected override async void OnResume()
        {
            base.OnResume();
            await SubscribeSymbols();
        }

        protected override async void OnPause()
        {
            base.OnPause();
            await UnSubscribeSymbols();
        }

        /// <summary>
        /// Persists cached quote data on a worker thread so file writes don't block the UI thread
        /// when the activity stops.
        /// </summary>
        protected override async void OnStop()
        {
            base.OnStop();
            await System.Threading.Tasks.Task.Run(() =>
            {
                _quoteBasicExt.Save();
            });
        }

        /// <summary>
        /// Only Result.Ok triggers a refresh. Editing overlays affects only the price chart.
        /// Changing indicator parameters can affect both the overlays and the lower chart, so both
        /// are rebuilt and the lower legend is redrawn.
        /// </summary>
        protected override async void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            if (resultCode == Result.Ok)
            {
                switch (requestCode)
                {
                    case REQUEST_CODE_OVERLAY_INDICATOR_EDIT:
                        _overlayIndicators = _indicatorParameterStore.GetOverlayIndicatorNames();
                        await GetDataAndUpdateSourceChart();
                        break;
                    case REQUEST_CODE_INDICATOR_PARAM_SETTING:
                        await GetDataAndUpdateSourceChart();
                        await ComputeAndUpdateIndicatorChart();
                        UpdateChartLegend(_indicatorChart, _indicatorTabsTag[_indicatorTabLayout.SelectedTabPosition]);
                        break;
                }
            }
        }

        /// <summary>
        /// Views shared by both orientations are bound here; the portrait-only header fields stay
        /// null in landscape. SetupViewsListener and UpdateUiByRealtime check for that null.
        /// </summary>
        public void BindViewsAndListener(bool isLandscape)
        {
            _symbolView = FindViewById<TextView>(Resource.Id.productName);
            _changeOrientationView = FindViewById<ImageView>(Resource.Id.changeOrientation);
            _curPriceView = FindViewById<TextView>(Resource.Id.currentPriceView);
            _priceFloatView = FindViewById<TextView>(Resource.Id.priceFloatView);
            _percentFloatView = FindViewById<TextView>(Resource.Id.percentFloatView);

            _timeTypeTabLayout = FindViewById<TabLayout>(Resource.Id.timeTypeTabs);
            _chartTypeView = FindViewById<ImageView>(Resource.Id.chartTypeSettingView);
            _sourceChartSettingView = FindViewById<ImageView>(Resource.Id.sourceChartSetting);
            _sourceChart = FindViewById<CombinedChart>(Resource.Id.sourceChart);
            _sourceChartProgress = FindViewById<ProgressBar>(Resource.Id.sourceChartProgress);
            _timeTypeTabLayout.TabMode = TabLayout.ModeScrollable;
            _timeTypeTabLayout.TabGravity = TabLayout.GravityFill;
            // Tab order follows _timeTypeTabsTag, which lines up position for position with
            // _timeTypeTabsSecond; the selected tab position is used as an index into both.
            InitTab(_timeTypeTabLayout, Resource.Array.time_type, _timeTypeTabsTag);

            _indicatorTabLayout = FindViewById<TabLayout>(Resource.Id.indicatorTypeTabs);
            _indicatorSettingView = FindViewById<ImageView>(Resource.Id.indicatorSetting);
            _indicatorChart = FindViewById<CombinedChart>(Resource.Id.indicatorChart);
            _indicatorChartProgress = FindViewById<ProgressBar>(Resource.Id.indicatorChartProgress);
            _indicatorTabLayout.TabMode = TabLayout.ModeScrollable;
            _indicatorTabLayout.TabGravity = TabLayout.GravityFill;
            InitTab(_indicatorTabLayout, Resource.Array.indicator_type, _indicatorTabsTag);
            _highlightInfoBlock = FindViewById<ViewGroup>(Resource.Id.highlightInfoBlock);
            _lightOpenPrice = FindViewById<TextView>(Resource.Id.openPrice);
            _lightClosePrice = FindViewById<TextView>(Resource.Id.closePrice);
            _lightTopPrice = FindViewById<TextView>(Resource.Id.topPrice);
            _lightBottomPrice = FindViewById<TextView>(Resource.Id.bottomPrice);
            _lightRangeFloat = FindViewById<TextView>(Resource.Id.floatRange);
            _lightTimestamp = FindViewById<TextView>(Resource.Id.timeStamp);

            if (!isLandscape)
            {
                BindPortraitViews();
            }
            SetupViewsListener();
        }

        /// <summary>
        /// These views exist only in the portrait layout. In landscape they keep their null
        /// default, which is why their listeners and updates are guarded.
        /// </summary>
        private void BindPortraitViews()
        {
            _backView = FindViewById<ImageView>(Resource.Id.searchProductView);
            _openPriceView = FindViewById<TextView>(Resource.Id.openPriceView);
            _topPriceView = FindViewById<TextView>(Resource.Id.topPriceView);
            _bottomPriceView = FindViewById<TextView>(Resource.Id.bottomPriceView);
            _inPriceView = FindViewById<TextView>(Resource.Id.inPriceView);
            _outPriceView = FindViewById<TextView>(Resource.Id.outPriceView);
            _floatRangeView = FindViewById<TextView>(Resource.Id.floatRangeView);
            _prevCloseView = FindViewById<TextView>(Resource.Id.prevCloseView);
            _turnoverView = FindViewById<TextView>(Resource.Id.turnoverView);
            _forwardView = FindViewById<ImageView>(Resource.Id.quoteInfoView);
            _selfSelectOpView = FindViewById<TextView>(Resource.Id.selfSelectOp);
        }

        /// <summary>
        /// Switches each listed chart between its loading and loaded state, showing exactly one of
        /// chart and progress bar. For example, loading=true hides the chart and shows its bar. A
        /// chart is matched to its own bar by reference, so only the two known charts are handled.
        /// </summary>
        private void ChangeChartProgressState(bool loading, params CombinedChart[] charts)
        {
            ViewStates progress = ViewStates.Gone, chart = ViewStates.Gone;
            if (loading)
                progress = ViewStates.Visible;
            else
                chart = ViewStates.Visible;
            foreach (var c in charts)
            {
                c.Visibility = chart;
                if (c == _sourceChart)
                    _sourceChartProgress.Visibility = progress;
                else if (c == _indicatorChart)
                    _indicatorChartProgress.Visibility = progress;
            }
        }

        /// <summary>
        /// Loops over the tag array, not the resource array, so the string array must have at least
        /// as many entries as tags. Each tab stores its tag for later lookups.
        /// </summary>
        private void InitTab(TabLayout tabLayout, int resourceId, string[] tabsTag)
        {
            string[] tabsName = Resources.GetStringArray(resourceId);
            for (int i = 0; i < tabsTag.Length; i++)
            {
                tabLayout.AddTab(tabLayout.NewTab().SetText(tabsName[i])
                    .SetTag(tabsTag[i]));
            }
        }

        /// <summary>
        /// Wires every control. Time-tab changes reload and recompute both charts. Indicator-tab
        /// changes recompute only the lower chart, because the price data itself is unchanged.
        /// </summary>
        private void SetupViewsListener()
        {
            if (_backView != null)
            {
                _backView.Click += (sender, e) =>
                {
                    OnBackPressed();
                };
            }
            // Changing RequestedOrientation recreates the activity, so OnCreate runs again with
            // the other layout.
            _changeOrientationView.Click += (sender, e) =>
            {
                if (IsScreenLandscape())
                    RequestedOrientation = ScreenOrientation.Portrait;
                else
                    RequestedOrientation = ScreenOrientation.Landscape;
            };
            _timeTypeTabLayout.TabSelected += async (sender, e) =>
            {
                ChangeChartProgressState(true, _sourceChart, _indicatorChart);
                await GetDataAndUpdateSourceChart();
                await ComputeAndUpdateIndicatorChart();
            };
            _chartTypeView.Click += (sender, e) =>
            {
                PopupChartTypeSelectionWindow();
            };
            _sourceChartSettingView.Click += (sender, e) =>
            {
                Intent intent = new Intent(this, typeof(OverlayIndicatorEditActivity));
                StartActivityForResult(intent, REQUEST_CODE_OVERLAY_INDICATOR_EDIT);
            };
            // Awaits the recompute before redrawing the legend, so the legend matches the newly
            // selected indicator.
            _indicatorTabLayout.TabSelected += async (sender, e) =>
            {
                await ComputeAndUpdateIndicatorChart();
                UpdateChartLegend(_indicatorChart, _indicatorTabsTag[_indicatorTabLayout.SelectedTabPosition]);
            };
            // The selected indicator's tag is passed so the settings screen knows which
            // indicator's parameters to edit.
            _indicatorSettingView.Click += (sender, e) =>
            {
                Intent intent = new Intent(this, typeof(IndicatorParamSettingActivity));
                intent.PutExtra(IndicatorParamSettingActivity.KEY_INDICATOR_TAG,
                    _indicatorTabsTag[_indicatorTabLayout.SelectedTabPosition]);
                StartActivityForResult(intent, REQUEST_CODE_INDICATOR_PARAM_SETTING);
            };

            if (_forwardView != null)
            {
                _forwardView.Click += (sender, e) =>
                {
                    ShowQuoteInfoDialog();
                };
            }

            if (_selfSelectOpView != null)
            {
                _selfSelectOpView.Click += (sender, e) =>
                {
                    AddToSelfSelectDialogFragment.NewInstance(_symbol).Show(SupportFragmentManager, "addToSelfSelect");
                };
            }
        }

        /// <summary>
        /// Builds the chart-type popup once and reuses it afterwards; each tap on the button
        /// toggles it between shown and dismissed.
        /// </summary>
        private void PopupChartTypeSelectionWindow()
        {
            if (_chartTypeSelectionWindow == null)
            {
                // init window
                View popupView = LayoutInflater.From(this).Inflate(Resource.Layout.chart_type_selection, null);
                _chartTypeSelectionWindow = new PopupWindow(popupView, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, true);
                _chartTypeSelectionWindow.OutsideTouchable = true;
                _chartTypeSelectionWindow.SetBackgroundDrawable(new BitmapDrawable());
                // init listView
                ListView chartListView = popupView.FindViewById<ListView>(Resource.Id.chartList);
                // Row order defines the chart type: position 0 is the line chart and position 1
                // the candle chart. That position is stored directly in _chartTypeInt and passed
                // to GetSourceChartDataByChartType.
                var data = new JavaList<IDictionary<string, object>>();
                data.Add(new JavaDictionary<string, object> {
                    { "image", Resource.Drawable.icon_line_chart }
                });
                data.Add(new JavaDictionary<string, object> {
                    { "image", Resource.Drawable.icon_candle_chart }
                });
                SimpleAdapter adapter = new SimpleAdapter(this, data, Resource.Layout.chart_type_selection_item, 
                    new string[] {"image"},
                    new int[] {Resource.Id.chartView});
                chartListView.Adapter = adapter;
                // The previous type is saved so the chart reloads only when the choice actually
                // changed; picking the current type just closes the popup.
                chartListView.ItemClick += async (sender2, e2) =>
                {
                    int originChartType = _chartTypeInt;
                    _chartTypeInt = e2.Position;
                    if (_chartTypeInt == 0)
                        _chartTypeView.SetImageResource(Resource.Drawable.icon_line_chart);
                    else if (_chartTypeInt == 1)
                        _chartTypeView.SetImageResource(Resource.Drawable.icon_candle_chart);
                    _chartTypeSelectionWindow.Dismiss();
                    if (originChartType != _chartTypeInt)
                        await GetDataAndUpdateSourceChart();
                };
            }
            if (_chartTypeSelectionWindow.IsShowing)
            {
                _chartTypeSelectionWindow.Dismiss();
            }
            else
            {
                _chartTypeSelectionWindow.ShowAsDropDown(_chartTypeView, 0, 0, GravityFlags.Bottom | GravityFlags.CenterHorizontal);
            }
        }

        /// <summary>
        /// Reuses one dialog instance and gives it the latest pushed quote. Before the first push
        /// that quote is still null.
        /// </summary>
        private void ShowQuoteInfoDialog()
        {
            if (_quoteInfoDialog == null)
            {
                _quoteInfoDialog = new QuoteInfoDialog();
            }
            _quoteInfoDialog.CurBasicProductInfo = _curBasicProductInfo;
            _quoteInfoDialog.Show(SupportFragmentManager, "quoteInfoDialog");
        }

        /// <summary>
        /// Sets up both charts in one place. The bottom chart hides its x axis and has zero
        /// viewport offsets so it lines up under the price chart. The y labels sit inside the plot,
        /// shifted up by half the text height. Tap highlighting is off, because highlighting is
        /// driven by long press in ChartGesture.
        /// </summary>
        private void InitChartSettings()
        {
            // Semi-transparent light grey used for all grid lines on both charts.
            int gridAndBorderColor = Color.Argb(0x88, 0xCC, 0xCC, 0xCC).ToArgb();
            _sourceChart.XAxis.GridColor = gridAndBorderColor;
            _sourceChart.AxisLeft.GridColor = gridAndBorderColor;
            _sourceChart.AxisRight.GridColor = gridAndBorderColor;

            _indicatorChart.AxisLeft.GridColor = gridAndBorderColor;
            _indicatorChart.AxisRight.GridColor = gridAndBorderColor;
            _indicatorChart.XAxis.GridColor = gridAndBorderColor;

            _sourceChart.XAxis.Position = XAxis.XAxisPosition.Bottom;
            _sourceChart.AxisLeft.SetPosition(YAxis.YAxisLabelPosition.InsideChart);
            _indicatorChart.AxisLeft.SetPosition(YAxis.YAxisLabelPosition.InsideChart);
            // Sizes are given in dp and converted to pixels; for example, at density 2.0 the
            // offset is 32 px and the text size 8 px.
            float density = Resources.DisplayMetrics.Density;
            float chartOffset = density * 16;
            _indicatorChart.SetViewPortOffsets(0, 0, 0, 0);
            _sourceChart.SetViewPortOffsets(0, chartOffset, 0, chartOffset);
            float textSize = density * 4.0f;
            _sourceChart.XAxis.TextSize = textSize;
            _sourceChart.AxisLeft.TextSize = textSize;
            _indicatorChart.AxisLeft.TextSize = textSize;
            _sourceChart.AxisLeft.YOffset = -(textSize / 2);
            _indicatorChart.AxisLeft.YOffset = -(textSize / 2);
            _sourceChart.AxisLeft.SetDrawTopYLabelEntry(false);
            _indicatorChart.AxisLeft.SetDrawTopYLabelEntry(false);
            _sourceChart.AxisRight.Enabled = false;
            _indicatorChart.AxisRight.Enabled = false;
            _indicatorChart.XAxis.Enabled = false;

            string noDataTextDescription = Resources.GetString(Resource.String.noDataDescription);
            _sourceChart.SetNoDataTextDescription(noDataTextDescription);
            _indicatorChart.SetNoDataTextDescription(noDataTextDescription);

            _sourceChart.Legend.Enabled = true;
            _sourceChart.Legend.Position = Legend.LegendPosition.AboveChartLeft;
            _sourceChart.Legend.Direction = Legend.LegendDirection.LeftToRight;

            _indicatorChart.Legend.Enabled = true;
            _indicatorChart.Legend.Position = Legend.LegendPosition.AboveChartLeft;
            _indicatorChart.Legend.Direction = Legend.LegendDirection.LeftToRight;

            _sourceChart.SetDescription("");
            _indicatorChart.SetDescription("");
            _sourceChart.DragDecelerationEnabled = false;
            _indicatorChart.DragDecelerationEnabled = false;

            // The forced label count uses Y_LABEL_COUNT, and UpdateChartOnUiThread compares
            // against the same constant to decide whether labels drop their decimals.
            _sourceChart.AxisLeft.SetLabelCount(Y_LABEL_COUNT, true);
            _yNumberFormatter = new YAxiFormatter();
            _sourceChart.AxisLeft.ValueFormatter = _yNumberFormatter;
            _sourceChart.AutoScaleMinMaxEnabled = true;
            _indicatorChart.AutoScaleMinMaxEnabled = true;

            _sourceChart.HighlightPerTapEnabled = false;
            // Both charts share the same listener types, told apart by the chart reference.
            // ChartGesture keeps them in sync, and ChartValueSelected only reacts to the price
            // chart.
            _sourceChart.SetOnChartValueSelectedListener(new ChartValueSelected(this, _sourceChart));
            _sourceChart.OnChartGestureListener = new ChartGesture(this, _sourceChart, this);

            _indicatorChart.HighlightPerTapEnabled = false;
            _indicatorChart.SetOnChartValueSelectedListener(new ChartValueSelected(this, _indicatorChart));
            _indicatorChart.OnChartGestureListener = new ChartGesture(this, _indicatorChart, this);
            // The custom highlighter snaps highlights to the candle series only, so the marker and
            // info block always describe a candle, not an overlay line.
            _sourceChart.Highlighter = new CandleHighlighter(_sourceChart);
            _sourceChart.MarkerView = new ChartMarkerView(this, Resource.Layout.market_detail_highlight_window, this);

            // delay to init
            _sourceChart.ViewTreeObserver.GlobalLayout += ViewTreeObserver_GlobalLayout_Source;
            _indicatorChart.ViewTreeObserver.GlobalLayout += ViewTreeObserver_GlobalLayout_Indicator;
        }

        /// <summary>
        /// Runs on every layout pass until the chart has a nonzero width. It then unhooks itself
        /// and sets the flag, so the initial zoom is applied only once.
        /// </summary>
        private void ViewTreeObserver_GlobalLayout_Indicator(object sender, EventArgs e)
        {
            if (!_indicatorChartInited && _indicatorChart.Width > 0)
            {                
                _indicatorChart.ViewTreeObserver.GlobalLayout -= ViewTreeObserver_GlobalLayout_Indicator;
                ViewTreeObserverGlobalLayoutInternal(_indicatorChart);
                _indicatorChartInited = true;
            }
        }

        private void ViewTreeObserver_GlobalLayout_Source(object sender, EventArgs e)
        {
            if (!_sourceChartInited && _sourceChart.Width > 0)
            {
                _sourceChart.ViewTreeObserver.GlobalLayout -= ViewTreeObserver_GlobalLayout_Source;
                ViewTreeObserverGlobalLayoutInternal(_sourceChart);
                _sourceChartInited = true;
            }
        }

        /// <summary>
        /// Applies the initial horizontal zoom around the chart's right edge and scrolls to the
        /// newest data. scaleX uses integer division; for example, a config of 300 and 100 gives 3,
        /// while 250 and 100 gives 2.
        /// </summary>
        private void ViewTreeObserverGlobalLayoutInternal(CombinedChart chart)
        {
            int numberOnScreen = (int)ConvertUtils.ConvertPixelToDp(this, _sourceChart.Width);
            int initNumberOnScreen = _chartConfig.InitNumbersOnScreen;
            float centerX = chart.Width;
            float centerY = chart.Height / 2;
            int scaleX = _chartConfig.MinNumbersInChart / initNumberOnScreen;
            chart.Zoom(scaleX, 1, centerX, centerY);
            chart.MoveViewToX(int.MaxValue);
        }

        /// <summary>
        /// Reconnects if needed and then subscribes. Removing the handler before adding it keeps
        /// repeated resume cycles from attaching it twice. Failures are logged and shown as a toast
        /// on the UI thread, and the screen still works from cached history.
        /// </summary>
        private async System.Threading.Tasks.Task SubscribeSymbols()
        {
            try
            {
                if (!await App.Hub.CheckIsConnected())
                {
                    await App.Hub.ConnectAsync();
                }
                App.Hub.ReceiveBasicProductInfo -= new Hub_EventHandlers.ReceiveBasicProductInfoEventHandler(Hub_ReceiveBasicProductInfo);
                App.Hub.ReceiveBasicProductInfo += new Hub_EventHandlers.ReceiveBasicProductInfoEventHandler(Hub_ReceiveBasicProductInfo);
                await App.Hub.Subscribe(_symbol, true);
            }
            catch (Exception e)
            {
                _logger.Error(e, "Connect/Subscribe error. symbol:{0}", this._symbol);
                RunOnUiThread(() =>
                {
                    ToastUtils.ShowToastShort(this, Resource.String.networkErrorCheckAgain, true);
                });
            }
        }

        /// <summary>
        /// The handler is removed after the try/catch, so pushes stop reaching this activity even
        /// when the server-side unsubscribe fails.
        /// </summary>
        private async System.Threading.Tasks.Task UnSubscribeSymbols()
        {
            try
            {
                await App.Hub.UnSubscribe(_symbol);
            }
            catch (Exception e)
            {
                _logger.Error(e, "unSubscribe error. symbol:{0}", _symbol);
                RunOnUiThread(() =>
                {
                    ToastUtils.ShowToastShort(this, Resource.String.networkErrorCheckAgain, true);
                });
            }
            App.Hub.ReceiveBasicProductInfo -= new Hub_EventHandlers.ReceiveBasicProductInfoEventHandler(Hub_ReceiveBasicProductInfo);
        }

        /// <summary>
        /// Pushes for other symbols are logged and dropped. For the current symbol, the quote is
        /// stored for the info dialog and the header is refreshed. The point is appended to the
        /// series only when the selected interval, in seconds, is below SHOW_REAL_DATA_LIMIT, so
        /// coarse intervals are not updated by live ticks.
        /// </summary>
        private void Hub_ReceiveBasicProductInfo(object sender, string symbol, BasicProductInfo data)
        {
            if (symbol != this._symbol)
            {
                _logger.Fatal("reveived symbol({0}) != current symbol({1})", symbol, _symbol);
                return;
            }

            _curBasicProductInfo = data;
            UpdateUiByRealtime(data);
            if (_timeTypeTabsSecond[_timeTypeTabLayout.SelectedTabPosition] 
                < TraderMobileDroid.Constant.BaseConstants.SHOW_REAL_DATA_LIMIT)
            {                    
                _quoteBasicExt.AppendRealtimeData(symbol, data.Time, data.CurrentPrice);
            }
        }

        /// <summary>
        /// Can be called from a hub thread, so all view work is posted to the UI thread and skipped
        /// if the activity has already been destroyed.
        /// </summary>
        private void UpdateUiByRealtime(BasicProductInfo data)
        {
            RunOnUiThread(() =>
            {
                if (IsDestroyed)
                {
                    return;
                }
                try
                {
                    // A "+" is added only for zero or positive changes, since negative values
                    // already carry their own minus. For example, current 10.5 and yesterday's
                    // close 10.0 gives "+0.5". The up/down colour uses the same comparison.
                    double priceFloat = data.CurrentPrice - data.YesterdayClose;
                    string sign = priceFloat >= 0 ? "+" : "";
                    _curPriceView.Text = string.Format("{0:0.##}", data.CurrentPrice);
                    _priceFloatView.Text = sign + string.Format("{0:0.##}", priceFloat);
                    _percentFloatView.Text = sign + string.Format("{0:0.00}%", data.PriceChangeRatio);
                    Color color = Resources.GetColor(data.CurrentPrice >= data.YesterdayClose
                                    ? Resource.Color.colorPriceUp : Resource.Color.colorPriceDown);
                    _curPriceView.SetTextColor(color);
                    _priceFloatView.SetTextColor(color);
                    _percentFloatView.SetTextColor(color);

                    // The portrait-only fields are null in landscape, so writing to them there
                    // would throw.
                    if (!IsScreenLandscape()) {                    
                        _topPriceView.Text = string.Format("{0:0.##}", data.DayHigh);
                        _bottomPriceView.Text = string.Format("{0:0.##}", data.DayLow);
                        _openPriceView.Text = string.Format("{0:0.##}", data.DayOpen);
                        _prevCloseView.Text = string.Format("{0:0.##}", data.YesterdayClose);
                        _inPriceView.Text = string.Format("{0:0.##}", data.BuyPrice);
                        _outPriceView.Text = string.Format("{0:0.##}", data.SellPrice);
                        _floatRangeView.Text = string.Format("{0:0.00}%", data.PecentageChange);
                    }
                    _beforeValue = data.CurrentPrice;
                }
                catch (Exception e)
                {
                    _logger.Fatal(e, "Update UI by real time data");
                }
            });
        }

        private double _beforeValue = 0;

        /// <summary>
        /// Debounces update events. A refresh is scheduled 400 ms out only if none is pending, so a
        /// burst of events within that window causes one reload of both charts.
        /// </summary>
        private void QuoteBasicExt_OnDataUpdated(object sender)
        {
            if (!_handler.HasMessages(UPDATE_CHART_MSG))
            {
                Message msg = Message.Obtain();
                msg.What = UPDATE_CHART_MSG;
                _handler.SendMessageDelayed(msg, 400);
            }
        }

        private bool IsScreenLandscape()
        {
            return Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape;
        }

        // synchronize two charts
        private void SyncChart(object sender, EventArgs e)
        {
            CombinedChart chartInAction = sender as CombinedChart;
            CombinedChart other = sender == _sourceChart ? _indicatorChart : _sourceChart;
            float[] actionValues = new float[9];
            float[] otherValues = new float[9];
            chartInAction.ViewPortHandler.MatrixTouch.GetValues(actionValues);
            Android.Graphics.Matrix matrix = other.ViewPortHandler.MatrixTouch;
            matrix.GetValues(otherValues);
            otherValues[0] = actionValues[0]; // scale x

            // drag and scale
            otherValues[2] = actionValues[2];
            otherValues[4] = actionValues[4];
            // move y
            otherValues[5] = actionValues[5];
            matrix.SetValues(otherValues);
            other.ViewPortHandler.Refresh(matrix, other, true);
        }

        /// <summary>
        /// Skips work until the source data has loaded, because the indicators are computed from
        /// that series. The selected tag is read on the calling thread before moving to a worker.
        /// Old indicator results under the INDICATOR_CHART key are cleared before recomputing. A
        /// tag with no case leaves combinedData null, which empties the lower chart.
        /// </summary>
        private async System.Threading.Tasks.Task ComputeAndUpdateIndicatorChart()
        {
            if (!_hasQuoteBasicValue)
            {
                return;
            }
            var indicatorTag = _indicatorTabsTag[_indicatorTabLayout.SelectedTabPosition];
            await System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    _quoteBasicExt.ClearIndicator(INDICATOR_CHART);
                    CombinedData combinedData = null;
                    switch (indicatorTag)
                    {
                        case "MACD":
                            combinedData = _chartDataHelper.GetMACDIndicatorChartData(INDICATOR_CHART);
                            break;
                        case "EMA":
                            combinedData = _chartDataHelper.GetEMAIndicatorChartData(INDICATOR_CHART);
                            break;
                        case "MA":
                            combinedData = _chartDataHelper.GetMAIndicatorChartData(INDICATOR_CHART);
                            break;
                        case "RSI":
                            combinedData = _chartDataHelper.GetRSIIndicatorChartData(INDICATOR_CHART);
                            break;
                        case "BIAS":
                            combinedData = _chartDataHelper.GetBIASIndicatorChartData(INDICATOR_CHART);
                            break;
                        case "BOLL":
                            combinedData = _chartDataHelper.GetBOLLIndicatorChartData(INDICATOR_CHART);
                            break;
                        case "PSY":
                            combinedData = _chartDataHelper.GetPSYIndicatorChartData(INDICATOR_CHART);
                            break;
                    }
                    UpdateChartOnUiThread(_indicatorChart, combinedData);
                }
                catch (Exception e)
                {
                    _logger.Fatal(e, "Update indicator error: {0}", indicatorTag);
                }
            });
        }

        /// <summary>
        /// The semaphore serializes refreshes started by OnCreate, tab changes, activity results
        /// and the debounced handler, so two loads never rebuild QuoteBasicExt's indicators at the
        /// same time.
        /// </summary>
        private async System.Threading.Tasks.Task GetDataAndUpdateSourceChart()
        {
            await System.Threading.Tasks.Task.Run(async () =>
            {
                await _sourceRefreshLock.WaitAsync();
                try
                {
                    var data = await GetQuoteBasic();
                    // With no data, _hasQuoteBasicValue is cleared so the indicator computation is
                    // skipped. The charts are emptied only while their progress bar is showing,
                    // which ends the loading state; a background refresh that comes back empty
                    // leaves the chart already on screen as it is.
                    if (data == null || data.Count == 0)
                    {
                        _hasQuoteBasicValue = false;
                        if (_sourceChartProgress.Visibility == ViewStates.Visible)
                        {
                            UpdateChartOnUiThread(_sourceChart, null);
                            UpdateChartOnUiThread(_indicatorChart, null);
                        }
                        return;
                    }
                    this._curQuoteBasic = data;
                    _hasQuoteBasicValue = true;
                    // Overlay indicators are recomputed from scratch under the INTERVAL_CHART key
                    // before being merged with the candle or line series into one CombinedData.
                    _quoteBasicExt.ClearIndicator(INTERVAL_CHART);
                    var sourceChartData = _chartDataHelper.GetSourceChartDataByChartType(_curQuoteBasic, _chartTypeInt);
                    var sourceOverlayIndicatorChartData = _chartDataHelper.GetOverlayIndicatorChartData(_overlayIndicators, INTERVAL_CHART);
                    var combinedChartData = ChartDataViewModel.MergeCombinedData(sourceChartData, sourceOverlayIndicatorChartData);
                    UpdateChartLegend(_sourceChart, _overlayIndicators.ToArray());
                    UpdateChartOnUiThread(_sourceChart, combinedChartData);
                }
                finally
                {
                    _sourceRefreshLock.Release();
                }
            });
        }

        /// <summary>
        /// Requests the series for the selected interval, given in seconds. A failure is logged and
        /// shown as a toast, then null is returned, which the caller treats the same as empty data.
        /// </summary>
        private async System.Threading.Tasks.Task<IQuoteBasic> GetQuoteBasic()
        {
            IQuoteBasic data = null;
            try
            {
                var result = await _quoteBasicExt.GetQuoteBasic(_symbol,
                                     _timeTypeTabsSecond[_timeTypeTabLayout.SelectedTabPosition], 10000);
                data = result;
            }
            catch (Exception e)
            {
                RunOnUiThread(() =>
                {
                    ToastUtils.ShowToastShort(this, Resource.String.networkErrorCheckAgain, true);
                });
                _logger.Error(e, "GetQuoteBasic network error. symbol:{0}, interval:{1}", _symbol, _timeTypeTabsSecond[_timeTypeTabLayout.SelectedTabPosition]);
            }
            return data;
        }

        /// <summary>
        /// Posts the data swap to the UI thread because the callers run on worker threads. It then
        /// hides this chart's progress bar.
        /// </summary>
        private void UpdateChartOnUiThread(CombinedChart chart, CombinedData combinedData)
        {
            RunOnUiThread(() =>
            {
                if (IsDestroyed)
                {
                    return;
                }
                chart.Data = combinedData;
                chart.SetVisibleXRangeMinimum(_chartConfig.MinNumbersOnScreen);
                // Chooses the y-label format from the data's span. If the span exceeds
                // Y_LABEL_COUNT, labels are whole numbers; for example, 100 to 120 spans 20, so
                // labels drop their decimals, while 1.10 to 1.15 keeps two. Candle data is checked
                // before line data.
                if (_yNumberFormatter != null && combinedData != null)
                {
                    bool clipValue = false;
                    if (combinedData.CandleData != null)
                    {
                        if (combinedData.CandleData.YMax - combinedData.CandleData.YMin > Y_LABEL_COUNT)
                            clipValue = true;
                    }
                    else if (combinedData.LineData != null)
                    {
                        if (combinedData.LineData.YMax - combinedData.LineData.YMin > Y_LABEL_COUNT)
                            clipValue = true;
                    }
                    _yNumberFormatter.ClipNumber = clipValue;
                }
                chart.NotifyDataSetChanged();
                chart.Invalidate();
                ChangeChartProgressState(false, chart);
            });
        }

        /// <summary>
        /// With no colors the legend is turned off instead of drawing an empty one. Colors and
        /// labels come from ChartDataViewModel in the same order as the indicator names passed in.
        /// </summary>
        private void UpdateChartLegend(CombinedChart chart, params string[] indicators)
        {
            RunOnUiThread(() =>
            {
                var colors = _chartDataHelper.GetLegendColors(indicators);
                var labels = _chartDataHelper.GetLegendLabels(indicators);
                if (IsDestroyed)
                {
                    return;
                }
                if (colors.Length == 0)
                {
                    chart.Legend.Enabled = false;
                    return;
                }
                chart.Legend.Enabled = true;
                chart.Legend.SetCustom(colors, labels.ToArray());
                chart.Invalidate();
            });
        }

        /// <summary>
        /// Fills the long-press info block from one candle. The range is the body size relative to
        /// the open; for example, open 10 and close 10.5 gives 0.05, shown as "5.00%". Red or green
        /// follows open above close.
        /// </summary>
        public void UpdateHighlightInfo(CandleEntry entry)
        {
            _lightOpenPrice.Text = "" + entry.Open;
            _lightClosePrice.Text = "" + entry.Close;
            _lightTopPrice.Text = "" + entry.High;
            _lightBottomPrice.Text = "" + entry.Low;
            float heightRatio = Math.Abs(entry.Close - entry.Open) / entry.Open;
            _lightRangeFloat.Text = (heightRatio * 100f).ToString("#0.00") + "%";
            _lightTimestamp.Text = GetTimestamp(entry);
            Color color = Resources.GetColor(entry.Open > entry.Close ? Resource.Color.colorPriceDown : Resource.Color.colorPriceUp);
            _lightOpenPrice.SetTextColor(color);
            _lightClosePrice.SetTextColor(color);
            _lightTopPrice.SetTextColor(color);
            _lightBottomPrice.SetTextColor(color);
            _lightRangeFloat.SetTextColor(color);
        }

        /// <summary>
        /// The entry's x index points into the loaded series' time array of Unix times, which are
        /// converted to local time. Before any data has loaded it returns an empty string.
        /// </summary>
        public string GetTimestamp(Entry entry)
        {
            if (_curQuoteBasic == null)
            {
                return "";
            }
            DateTime originTime = _curQuoteBasic.Time[entry.XIndex].GetUTCFromUnixTime();
            DateTime localTime = originTime.ToLocalTime();
            return localTime.ToString(GetHighlightTimeFormat());
        }

        /// <summary>
        /// Tab positions 0 to 4 are the 1 to 60 minute intervals, so they show month, day and time.
        /// Positions 5 to 7 are day, week and month, so they show only the date.
        /// </summary>
        private string GetHighlightTimeFormat()
        {
            switch (_timeTypeTabLayout.SelectedTabPosition)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                    return "MM-dd HH:mm";
                case 5:
                case 6:
                case 7:
                    return "yyyy-MM-dd";
                default:
                    return "yyyy-MM-dd HH:mm:ss";
            }
        }

        /// <summary>
        /// In landscape the back key returns to portrait instead of leaving the screen.
        /// </summary>
        public override void OnBackPressed()
        {
            if (IsScreenLandscape()) {
                RequestedOrientation = ScreenOrientation.Portrait;
            } else {
                base.OnBackPressed();
            }
        }

		/// <summary>
		/// Formats y-axis labels according to ClipNumber, which UpdateChartOnUiThread sets. For
		/// example, 12.3456 becomes "12" when clipped, and otherwise (int)(1234.56)/100.0, giving
		/// "12.34".
		/// </summary>
		private class YAxiFormatter : Java.Lang.Object, IYAxisValueFormatter
		{
			public bool ClipNumber { private get; set; }

			public string GetFormattedValue(float p0, YAxis p1)
			{
				if (ClipNumber)
				{
					return "" + (int)p0;
				}
				else
				{
					return "" + (int)(p0 * 100) / 100.0;
				}
			}
		}

		/// <summary>
		/// Passes selected candle entries from the price chart to UpdateHighlightInfo. Selections
		/// on the indicator chart, and non-candle entries, are ignored.
		/// </summary>
		private class ChartValueSelected : Java.Lang.Object, IOnChartValueSelectedListener
		{
			private MarketDetailActivity _activity;
			private CombinedChart _chart;

			public ChartValueSelected(MarketDetailActivity activity, CombinedChart chart)
			{
				_activity = activity;
				_chart = chart;
			}

			public void OnNothingSelected()
			{
			}

			public void OnValueSelected(Entry e, int p1, Com.Github.Mikephil.Charting.Highlight.Highlight p2)
			{
				if (_chart == _activity._sourceChart && e is CandleEntry)
				{
					_activity.UpdateHighlightInfo(e as CandleEntry);
				}
			}
		}

		/// <summary>
		/// Calls SyncChart after every pan, zoom, fling or double tap, so whichever chart the user
		/// moves drives the other. Long press opens the candle info block, and the end of a gesture
		/// closes it.
		/// </summary>
		private class ChartGesture : Java.Lang.Object, IOnChartGestureListener
		{
			private MotionEvent _startEvent;
			private int _touchSlop;
			private CombinedChart _chart;
			private MarketDetailActivity _activity;

			public ChartGesture(Context context, CombinedChart chart, MarketDetailActivity activity)
			{
				_touchSlop = ViewConfiguration.Get(context).ScaledTouchSlop;
				_chart = chart;
				_activity = activity;
			}

			public void OnChartDoubleTapped(MotionEvent p0)
			{
				_activity.SyncChart(_chart, null);
			}

			public void OnChartFling(MotionEvent p0, MotionEvent p1, float p2, float p3)
			{
				_activity.SyncChart(_chart, null);
			}

			/// <summary>
			/// Ending any gesture, including the long press itself, hides the info block and clears
			/// the highlight, so details show only while the finger is down.
			/// </summary>
			public void OnChartGestureEnd(MotionEvent p0, Com.Github.Mikephil.Charting.Listener.ChartTouchListener.ChartGesture p1)
			{
				_activity._highlightInfoBlock.Visibility = ViewStates.Gone;
				_chart.EndHighlight();
			}

			/// <summary>
			/// The start event is kept so a long press can check that the finger has barely moved.
			/// </summary>
			public void OnChartGestureStart(MotionEvent p0, Com.Github.Mikephil.Charting.Listener.ChartTouchListener.ChartGesture p1)
			{
				_startEvent = p0;
			}

			public void OnChartLongPressed(MotionEvent p0)
			{
				// Highlights only if the finger stayed within the system touch slop on both axes
				// since the gesture started, and only on the price chart. This way a slow drag
				// does not open the info block.
				if (Math.Abs(_startEvent.RawX - p0.RawX) <= _touchSlop && Math.Abs(_startEvent.RawY - p0.RawY) <= _touchSlop && _chart == _activity._sourceChart)
				{
					_activity._highlightInfoBlock.Visibility = ViewStates.Visible;
					_chart.StartHighlight(_chart.GetHighlightByTouchPoint(p0.GetX(), p0.GetY()));
				}
			}

			public void OnChartScale(MotionEvent p0, float p1, float p2)
			{
				_activity.SyncChart(_chart, null);
			}

			public void OnChartSingleTapped(MotionEvent p0)
			{
			}

			public void OnChartTranslate(MotionEvent p0, float p1, float p2)
			{
				_activity.SyncChart(_chart, null);
			}
		}

        /// <summary>
        /// Builds highlights only from candle datasets, so a long press always lands on a candle
        /// even when overlay lines are drawn on top.
        /// </summary>
        private class CandleHighlighter : Com.Github.Mikephil.Charting.Highlight.CombinedHighlighter
        {
            public CandleHighlighter(Com.Github.Mikephil.Charting.Interfaces.Dataprovider.IBarLineScatterCandleBubbleDataProvider chart)
                : base(chart)
            {
            }

            public override Com.Github.Mikephil.Charting.Highlight.Highlight GetHighlight(float x, float y)
            {
                int xIndex = GetXIndex(x);
                // -Int32.MaxValue is the sentinel for "no index"; in that case no highlight is
                // made.
                if (xIndex == -Int32.MaxValue) { return null; }
                int dataSetIndex = GetDataSetIndex(xIndex, x, y);
                if (dataSetIndex == -Int32.MaxValue) { return null; }
                return new Com.Github.Mikephil.Charting.Highlight.Highlight(xIndex, dataSetIndex);
            }

            /// <summary>
            /// Collects, for the given x index, the pixel y of each highlight-enabled candle
            /// dataset. Other chart data types and NaN values, whether from the data or from the
            /// conversion, are skipped.
            /// </summary>
            protected override IList<Com.Github.Mikephil.Charting.Utils.SelectionDetail> GetSelectionDetailsAtIndex(int p0)
            {
                List<Com.Github.Mikephil.Charting.Utils.SelectionDetail> details = new List<Com.Github.Mikephil.Charting.Utils.SelectionDetail>();
                var data = this.MChart.Data as Com.Github.Mikephil.Charting.Data.CombinedData;
                IList<ChartData> dataSets = data.AllData;
                float[] pts = new float[2];

                foreach (ChartData set in dataSets)
                {
                    if (!(set is Com.Github.Mikephil.Charting.Data.CandleData))
                        continue;
                    for (int i = 0; i < set.DataSetCount; i++)
                    {
                        var dataSet = set.GetDataSetByIndex(i) as Com.Github.Mikephil.Charting.Interfaces.Datasets.IDataSet;
                        if (!dataSet.HighlightEnabled)
                            continue;
                        float yVal = dataSet.GetYValForXIndex(p0);
                        if (float.IsNaN(yVal))
                            continue;
                        // Only the y slot is filled and converted; the x slot of the point array
                        // is not used here.
                        pts[1] = yVal;
                        MChart.GetTransformer(dataSet.AxisDependency).PointValuesToPixel(pts);
                        if (!float.IsNaN(pts[1]))
                        {
                            details.Add(new Com.Github.Mikephil.Charting.Utils.SelectionDetail(pts[1], i, dataSet));
                        }
                    }
                }

                return details;
            }
        }

		/// <summary>
		/// Time label shown at a highlighted candle. It is centred horizontally on the highlight
		/// and pinned to the bottom of the price chart.
		/// </summary>
		private class ChartMarkerView : Com.Github.Mikephil.Charting.Components.MarkerView
		{
			private MarketDetailActivity _activity;
			private TextView _timestamp;

			public ChartMarkerView(Context context, int layoutRes, MarketDetailActivity activity) : base(context, layoutRes)
			{
				_activity = activity;
				_timestamp = FindViewById<TextView>(Resource.Id.timestamp);
			}

			public override int GetXOffset(float p0)
			{
				return -(base.Width / 2);
			}

			/// <summary>
			/// The offset places the marker's bottom edge on the chart's bottom edge, whatever the
			/// highlight's y. For example, with a chart 800 px high, a marker 40 px high and p0
			/// 300, the offset is 460, so the marker spans 760 to 800.
			/// </summary>
			public override int GetYOffset(float p0)
			{
				return _activity._sourceChart.Height - (int)p0 - base.Height;
			}

			public override void RefreshContent(Entry entry, Com.Github.Mikephil.Charting.Highlight.Highlight p1)
			{
				_timestamp.Text = _activity.GetTimestamp(entry);
			}
		}

        /// <summary>
        /// Runs on the main looper, so a debounced refresh starts on the UI thread, where it can
        /// read the selected tabs before its work moves to worker threads.
        /// </summary>
        private class UpdateChartHandler : Handler
        {
            private MarketDetailActivity _activity;

            public UpdateChartHandler(Android.OS.Looper loop, MarketDetailActivity activity) : base(loop)
            {
                this._activity = activity;
            }

            public override void HandleMessage(Message msg)
            {
                if (msg.What == UPDATE_CHART_MSG)
                {
                    Update();
                }
            }

            /// <summary>
            /// The source chart is refreshed first, because the indicator computation needs the
            /// freshly loaded series.
            /// </summary>
            private async void Update()
            {
                await _activity.GetDataAndUpdateSourceChart();
                await _activity.ComputeAndUpdateIndicatorChart();
            }
        }

        /// <summary>
        /// Tags and interval lengths in seconds are parallel arrays indexed by time-tab position:
        /// 60 s for the first tab up to 2592000 s for the last.
        /// </summary>
        private string[] _timeTypeTabsTag = new string[] { "one", "five", "fifteen", "thirty", "sixty", "day", "week", "month" };
        private int[] _timeTypeTabsSecond = new int[] { 60, 300, 900, 1800, 3600, 86400, 604800, 2592000 };
        /// <summary>
        /// Order must match the indicator_type string array used for the tab labels, since tab
        /// position indexes this array.
        /// </summary>
        private string[] _indicatorTabsTag = new string[] { "MACD", "RSI", "BIAS", "PSY" };
        private static ILogger _logger = LogFactory.GetLogger<MarketDetailActivity>();
        private UpdateChartHandler _handler;
        /// <summary>
        /// Serves as both the price chart's y-label count and the span threshold for whole-number
        /// labels.
        /// </summary>
        private int Y_LABEL_COUNT = 6;

        private static string CATEGORY_INDEX = "category_index";
        private static string SYMBOL_INDEX = "symbol_index";
        /// <summary>
        /// Keys that keep overlay indicators on the price chart separate from those of the lower
        /// chart inside QuoteBasicExt, so each chart's ClearIndicator call leaves the other's
        /// results alone.
        /// </summary>
        private static string INTERVAL_CHART = "interval";
        private static string INDICATOR_CHART = "indicator";

        private TextView _symbolView;
        private ImageView _backView;
        private TextView _curPriceView;
        private TextView _priceFloatView;
        private TextView _percentFloatView;

		private TextView _openPriceView;
		private TextView _topPriceView;
		private TextView _bottomPriceView;
		private TextView _inPriceView;
		private TextView _outPriceView;
		private TextView _floatRangeView;
		private TextView _prevCloseView;
		private TextView _turnoverView;

		private ImageView _forwardView;

		private TabLayout _timeTypeTabLayout;
        private ImageView _chartTypeView;
        private ImageView _sourceChartSettingView;
        private CombinedChart _sourceChart;
        private ProgressBar _sourceChartProgress;

        private TabLayout _indicatorTabLayout;
        private ImageView _indicatorSettingView;
        private CombinedChart _indicatorChart;
        private ProgressBar _indicatorChartProgress;

		private TextView _selfSelectOpView;

        // landscape views
        private ImageView _changeOrientationView;
        private ViewGroup _highlightInfoBlock;
        private TextView _lightOpenPrice;
        private TextView _lightClosePrice;
        private TextView _lightTopPrice;
        private TextView _lightBottomPrice;
        private TextView _lightRangeFloat;
        private TextView _lightTimestamp;

        private YAxiFormatter _yNumberFormatter;
        private PopupWindow _chartTypeSelectionWindow;
        private QuoteInfoDialog _quoteInfoDialog;

        private int _categoryIndex;
        private int _symbolIndex;
        private string _symbol;
        private IProductMeta _productMeta;
        private IQuoteBasicExt _quoteBasicExt;
        private IIndicatorParamStore _indicatorParameterStore;
        private IChartDataViewModel _chartDataHelper;
        private IChartConfig _chartConfig;
        /// <summary>
        /// Set by the source load and read before computing indicators; false means there is no
        /// series to compute from.
        /// </summary>
        private bool _hasQuoteBasicValue;
        /// <summary>
        /// Set once the initial zoom has been applied, so later layout passes don't zoom again.
        /// </summary>
        private bool _indicatorChartInited;
        private bool _sourceChartInited;

        private IList<string> _overlayIndicators;
        /// <summary>
        /// Position in the chart-type popup: 0 is the line chart and 1 the candle chart.
        /// </summary>
        private int _chartTypeInt;
        /// <summary>
        /// Latest realtime quote, shown by the info dialog; null until the first push.
        /// </summary>
        private BasicProductInfo _curBasicProductInfo;
        /// <summary>
        /// Series currently plotted; GetTimestamp reads it to map entry indices to times.
        /// </summary>
        private IQuoteBasic _curQuoteBasic;
        /// <summary>
        /// Allows one source refresh at a time; GetDataAndUpdateSourceChart releases it in a
        /// finally block even when the load fails.
        /// </summary>
        private readonly System.Threading.SemaphoreSlim _sourceRefreshLock = new System.Threading.SemaphoreSlim(1, 1);
    }
}
