/*
 * Feeds a list view with trade-history rows built from one item layout; every row gets the same
 * fixed time and price text, and the row count is fixed, so no data source is read.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System;

namespace TraderMobileDroid.Adapter
{
	class MarketDetailTradeHistoryListAdapter : BaseAdapter
	{
		private Context _context;
		private LayoutInflater _layoutInflater;
		public MarketDetailTradeHistoryListAdapter(Context context)
		{
			_context = context;
			_layoutInflater = LayoutInflater.From(_context);
		}

		public override int Count
		{
			get
			{
				// The list always reports 30 rows, whatever the context holds.
				return 30;
			}
		}

		public override Java.Lang.Object GetItem(int position)
		{
			return null;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			// Rows are recycled: a freshly inflated row caches its two text views in a holder
			// stored on the view's Tag, and a reused row reads that holder back instead of
			// searching its views again.
			ViewHolder holder = null;
			if (convertView == null)
			{
				convertView = _layoutInflater.Inflate(Resource.Layout.layout_market_detail_trade_history_item, parent, false);
				holder = new ViewHolder();
				holder.TimeView = convertView.FindViewById<TextView>(Resource.Id.market_detail_trade_history_item_time);
				holder.PriceView = convertView.FindViewById<TextView>(Resource.Id.market_detail_trade_history_item_price);
				convertView.Tag = holder;
			}
			else
			{
				holder = (ViewHolder)convertView.Tag;
			}
			holder.TimeView.Text = "10:34:55";
			holder.PriceView.Text = "34.23";
			return convertView;
		}

		private class ViewHolder : Java.Lang.Object
		{
			public TextView TimeView;
			public TextView PriceView;
		}
	}
}
