/*
 * Backs one category page's list. It keeps the category's symbols in display order and the latest
 * quote per symbol, and draws each row with the symbol's name, its price and one chosen secondary
 * value. Sorting reorders only the symbol list: symbols without a quote are first moved to the
 * tail, and a bubble sort then orders the quoted prefix with one of two comparators. ResetSort and
 * NotifySymbolsChanged reload the order from the product meta.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Fragment = TraderMobileDroid.Fragment;
using Java.Lang;
using PortableTechnicalAnalysis;
using System;
using System.Collections.Generic;
using System.Linq;
using TraderMobilePortableLib.ProductMeta.Interface;
using TraderMobilePortableLib.ProductMeta.Model;
using static TraderMobilePortableLib.DataType.EventHandlers;
using NewsAndCalendarCapture.DataType;
using LogInterface;
using static LogInterface.Logs;

namespace TraderMobileDroid.Adapter
{
	//左右滑动pageview下对应的listview adapter
	class MarketPageListAdapter : BaseAdapter
	{
		//用于比较的排序器
		private delegate bool Comparator(BasicProductInfo left, BasicProductInfo right, bool desc);

		private Context _context;
		private int _categoryIndex;
		private IProductMeta _productMeta;
		/// <summary>
		/// Display order; sorts permute it, and reloads replace it with the product meta's order.
		/// </summary>
		private List<string> _symbols;
		/// <summary>
		/// Latest quote per symbol; a symbol has no key here until its first quote arrives, and
		/// sorting and drawing treat such symbols as empty.
		/// </summary>
		private Dictionary<string, BasicProductInfo> _symbolsData;

		/// <summary>
		/// Passed unchanged to MarketFragment.ConvertDataToString to choose the secondary column's
		/// content; MarketPageAdapter sets it from the drop-down index.
		/// </summary>
		public int ValueType { get; set; }

		public MarketPageListAdapter(Context context, int index)
		{
			_context = context;
			_categoryIndex = index;
			_productMeta = ProductMeta.Instance;
			_symbols = new List<string>();
			_symbolsData = new Dictionary<string, BasicProductInfo>();
			var symbols = _productMeta.GetSymbols(_categoryIndex);
			if (symbols != null)
			{
				_symbols.AddRange(symbols);
			}
		}

		public override int Count
		{
			get
			{
				return _symbols.Count;
			}
		}

		public override Java.Lang.Object GetItem(int symbolIndex)
		{
			// Looks the symbol up by index in the product meta's category order, not in the
			// possibly sorted _symbols order.
			return _productMeta.GetSymbolByIndex(_categoryIndex, symbolIndex);
		}


		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			ViewHolder holder = null;
			if (convertView == null)
			{
				convertView = LayoutInflater.From(_context).Inflate(Resource.Layout.layout_market_page_list_item, parent, false);
				holder = new ViewHolder();
				holder.TradeNameView = convertView.FindViewById<TextView>(Resource.Id.market_page_list_item_name);
				holder.NewestPriceView = convertView.FindViewById<TextView>(Resource.Id.market_page_list_item_price);
				holder.OtherValueView = convertView.FindViewById<TextView>(Resource.Id.market_page_list_item_others);
				convertView.Tag = holder;
			}
			else
			{
				holder = (ViewHolder)convertView.Tag;
			}
			var symbol = _symbols[position];
			holder.TradeNameView.Text = _productMeta.GetSymbolDisplayName(symbol);
			BasicProductInfo data = null;
			if (_symbolsData.ContainsKey(symbol))
			{
				data = _symbolsData[symbol];
			}
			if (data != null)
			{
				// A price at or above the previous close uses the normal price colour and a lower
				// price uses the down colour; for example, 1.20 against a close of 1.25 is drawn
				// in the down colour.
				bool defaultColor = data.CurrentPrice >= data.YesterdayClose;
				Color color = _context.Resources.GetColor(defaultColor ? Resource.Color.color_market_item_newest_price : Resource.Color.color_market_item_down_price);
				
				holder.NewestPriceView.SetTextColor(color);
				holder.OtherValueView.SetTextColor(color);

				var format = Fragment.MarketFragment.GetStringFormat(_productMeta, _categoryIndex, _productMeta.GetSymbolIndexByName(_categoryIndex, symbol));
				
				holder.NewestPriceView.Text = data.CurrentPrice.ToString(format);
				var formatValue = Fragment.MarketFragment.ConvertDataToString(data, ValueType, format);
				// The text is assigned only when it differs, so an unchanged value leaves the
				// view's text untouched.
				if (holder.OtherValueView.Text != formatValue)
				{
					holder.OtherValueView.Text = formatValue;
				}
			}
			else
			{
				// A symbol with no quote yet shows placeholder dashes in the normal colour.
				var color = _context.Resources.GetColor(Resource.Color.color_market_item_newest_price);
				holder.NewestPriceView.SetTextColor(color);
				holder.OtherValueView.SetTextColor(color);
				holder.NewestPriceView.Text = "--.--";
				holder.OtherValueView.Text = "--.--";
			}
			return convertView;
		}

		//更新报价
		public void AddOrUpdateSymbolData(string symbol, BasicProductInfo data)
		{
			if (_symbolsData.ContainsKey(symbol))
			{
				_symbolsData[symbol] = data;
			}
			else
			{
				_symbolsData.Add(symbol, data);
			}
		}

		public int GetSymbolIndexInListView(string symbol)
		{
			for (int i = 0; i < _symbols.Count; i++)
			{
				if (_symbols[i].Equals(symbol))
				{
					return i;
				}
			}
			// -1 means the symbol is not in the list.
			return -1;
		}

		public string GetSymbolByListIndex(int index)
		{
			return _symbols[index];
		}

		//变更交易品种
		public void NotifySymbolsChanged()
		{
			_symbols.Clear();
			var symbols = _productMeta.GetSymbols(_categoryIndex);
			if (symbols != null)
			{
				_symbols.AddRange(symbols);
			}
			// Unlike ResetSort, this redraws at once.
			NotifyDataSetChanged();
		}

		public void ResetSort()
		{
			// Restores the product meta's order without redrawing; OnSpinnerSelected calls
			// NotifyDataSetChanged afterwards.
			_symbols.Clear();
			var symbols = _productMeta.GetSymbols(_categoryIndex);
			if (symbols != null)
			{
				_symbols.AddRange(symbols);
			}
		}

		public void SortByCurrentPrice(bool desc)
		{
			// The bubble sort covers only the first Count minus the number of empty entries, which
			// after the move are exactly the quoted symbols, so every _symbolsData lookup inside
			// it finds a key.
			MoveEmptyDataSymbolToTail();
			BubbleSort(_symbols.Count - CalEmptyDataCount(), desc, CompareCurrentPrice);
		}

		public void SortByPercentageChange(bool desc)
		{
			MoveEmptyDataSymbolToTail();
			BubbleSort(_symbols.Count - CalEmptyDataCount(), desc, ComparePecentageChange);
		}

		//私有方法
		//将空值移动到队列尾部
		private void MoveEmptyDataSymbolToTail()
		{
			if (_symbols.Count == 0)
			{
				return;
			}
			// Two indices move toward each other: start stops on the first symbol without a quote
			// and end stops on the last symbol with one, and if start is still before end the two
			// swap and the scan goes on. For example, [A no quote, B quote, C no quote]: start
			// stops at 0 and end at 1, giving [B, A, C]; on the next pass start stops at 1 and end
			// at 0, so the loop ends.
			int start = 0, end = _symbols.Count - 1; 
			while (true)
			{
				if (_symbolsData.ContainsKey(_symbols[start++]))
				{
					if (start < _symbols.Count)//注意在这里start++了
					{
						continue;
					}
				}
				while (!_symbolsData.ContainsKey(_symbols[end--]))
				{
					if(end < 0)
					{
						break;
					}
				}
				// The post-increment and post-decrement left both indices one step past the
				// element they stopped on, so this moves them back onto it.
				start--;
				end++;
				if (start < end)
				{
					var temp = _symbols[start];
					_symbols[start] = _symbols[end];
					_symbols[end] = temp;
					continue;
				}
				break;
			}
		}

		private int CalEmptyDataCount()
		{
			int count = 0;
			for (int i = 0; i < _symbols.Count; i++)
			{
				if (!_symbolsData.ContainsKey(_symbols[i]))
				{
					count++;
				}
			}
			return count;
		}

		//使用前请确保已经排列产品好报价为空的而记录
		private void BubbleSort(int sortCount, bool desc, Comparator comparator)
		{
			for (int i = 0; i < sortCount; i++)
			{
				for (int j = 0; j < sortCount - i - 1; j++)
				{
					// A comparator result of true swaps the pair.
					if (comparator(_symbolsData[_symbols[j]], _symbolsData[_symbols[j + 1]], desc))
					{
						var temp = _symbols[j];
						_symbols[j] = _symbols[j + 1];
						_symbols[j + 1] = temp;
					}
				}
			}
		}

		private bool CompareCurrentPrice(BasicProductInfo left, BasicProductInfo right, bool desc)
		{
			// XOR with desc flips the test: ascending swaps when left is greater, and descending
			// swaps when left is not greater. With prices [3, 1], ascending gives [1, 3] and
			// descending keeps [3, 1]; equal prices are also swapped in descending mode.
			return (left.CurrentPrice > right.CurrentPrice) ^ desc;
		}

		private bool ComparePecentageChange(BasicProductInfo left, BasicProductInfo right, bool desc)
		{
			// Same rule as CompareCurrentPrice, applied to PriceChangeRatio.
			return (left.PriceChangeRatio > right.PriceChangeRatio) ^ desc;
		}

		#region class
		private class ViewHolder : Java.Lang.Object
		{
			public TextView TradeNameView { get; set; }
			public TextView NewestPriceView { get; set; }
			public TextView OtherValueView { get; set; }
		}
		#endregion
	}
}
