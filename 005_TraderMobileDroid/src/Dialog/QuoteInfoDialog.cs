/*
 * Shows one product's day quote figures in a dialog with a transparent window. The owner sets
 * CurBasicProductInfo before the dialog is shown. OnCreateView binds the text views and fills them
 * once from that object, so later changes to the property are not shown until the view is created
 * again.
 */
using Android.Views;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Graphics.Drawables;
using TraderMobileDroid.Utils;
using TraderMobilePortableLib.ProductMeta.Interface;
using TraderMobilePortableLib.ProductMeta.Model;
using TraderMobileDroid.Adapter;
using Obneria.TraderMobilePortableDataType;
using Android.Widget;
using Android.Graphics.Drawables.Shapes;
using Android.Graphics;
using Android.Support.V4.Widget;
using Android.Support.V4.Content;
using PortableCSharpLib.WebApi;
using static PortableCSharpLib.Extension;
using PortableTechnicalAnalysis;

namespace TraderMobileDroid.Dialog
{
    /// <summary>
    /// 报价详情对话框页
    /// </summary>
    public class QuoteInfoDialog : DialogFragmentBase
    {
        private TextView _openPriceView;
        private TextView _prevCloseView;
        private TextView _topPriceView;
        private TextView _bottomPriceView;
        private TextView _floatRangeView;
        private TextView _exchangeView;
        private TextView _averagePriceView;
        private TextView _turnoverView;
        /// <summary>
        /// 当前交易产品的基本信息
        /// </summary>
        public BasicProductInfo CurBasicProductInfo { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_dialog_quote_info, container, false);
            BindViews(view);
            // BindViews must run first because UpdateBasicInfoViews writes to the fields it sets.
            UpdateBasicInfoViews();
            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            // Clearing the window background lets the layout draw its own dialog shape.
            if (Dialog != null && Dialog.Window != null)
            {
                Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            }
        }

        private void BindViews(View baseView)
        {
            _openPriceView = baseView.FindViewById<TextView>(Resource.Id.open_price);
            _prevCloseView = baseView.FindViewById<TextView>(Resource.Id.prev_close_value);
            _topPriceView = baseView.FindViewById<TextView>(Resource.Id.top_price);
            _bottomPriceView = baseView.FindViewById<TextView>(Resource.Id.bottom_price);
            _floatRangeView = baseView.FindViewById<TextView>(Resource.Id.float_range);
            _exchangeView = baseView.FindViewById<TextView>(Resource.Id.exchange);
            _averagePriceView = baseView.FindViewById<TextView>(Resource.Id.average_price);
            _turnoverView = baseView.FindViewById<TextView>(Resource.Id.turnover);
        }

        private void UpdateBasicInfoViews()
        {
            // With no product info the views keep the text given by the layout.
            if (CurBasicProductInfo != null)
            {
                // The 0.## format rounds to at most two decimals and drops trailing zeros: 12.3456
                // shows as "12.35" and 12.0 as "12".
                _openPriceView.Text = string.Format("{0:0.##}", CurBasicProductInfo.DayOpen);
                _prevCloseView.Text = string.Format("{0:0.##}", CurBasicProductInfo.YesterdayClose);
                _topPriceView.Text = string.Format("{0:0.##}", CurBasicProductInfo.DayHigh);
                _bottomPriceView.Text = string.Format("{0:0.##}", CurBasicProductInfo.DayLow);
                // The percent sign sits outside the placeholder, so it is literal text and the
                // value is not scaled: 1.5 shows as "1.50%".
                _floatRangeView.Text = string.Format("{0:0.00}%", CurBasicProductInfo.PecentageChange);
            }
        }
    }
}
