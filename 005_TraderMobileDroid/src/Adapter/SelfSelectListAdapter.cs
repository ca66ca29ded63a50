/*
 * Lists the symbols of one product category from the shared product metadata as a checkable list
 * that can be sorted by dragging. A dictionary keyed by symbol remembers each row's checked state,
 * so the state follows the symbol rather than the row when rows are reordered or views are
 * recycled. Drops and promotion taps reorder the category in the metadata and then refresh the
 * list.
 */
using Android.Content;
using Android.Widget;
using Android.Views;
using TraderMobilePortableLib.ProductMeta.Model;
using TraderMobilePortableLib.ProductMeta.Interface;
using Java.Lang;
using System.Collections.Generic;

namespace TraderMobileDroid.Adapter
{
    public class SelfSelectListAdapter : BaseAdapter, Com.Selvanor.Android.Dslv.DragSortListView.IDropListener
    {
        private Context _context;
        private LayoutInflater _inflater;
        private ListView _listView;
        private int _categoryIndex;
        private IProductMeta _iProductMeta;
        /// <summary>
        /// Maps a symbol to its checked flag; symbols with no entry are drawn as unchecked.
        /// </summary>
        private Dictionary<string, bool> _checkedSymbol;

        public SelfSelectListAdapter(Context context, ListView listView, int categoryIndex)
        {
            _context = context;
            _inflater = LayoutInflater.From(context);
            _listView = listView;
            // Removing before adding keeps this instance's handler attached only once.
            _listView.ItemClick -= _listView_ItemClick;
            _listView.ItemClick += _listView_ItemClick;
            _categoryIndex = categoryIndex;
            _iProductMeta = ProductMeta.Instance;
            _checkedSymbol = new Dictionary<string, bool>();
        }

        private void _listView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            var symbol = _iProductMeta.GetSymbolByIndex(_categoryIndex, e.Position);
            // A symbol's first click always records true without reading the list; later clicks
            // copy the list's current checked state.
            if (!_checkedSymbol.ContainsKey(symbol))
            {
                _checkedSymbol.Add(symbol, true);
                return;
            }
            _checkedSymbol[symbol] = _listView.IsItemChecked(e.Position);
        }

        public override int Count
        {
            get
            {
                // Count, items and positions all come from the metadata for this category, so a
                // move there shows after the next refresh.
                return _iProductMeta.GetSymbolCountFromCategoryIndex(_categoryIndex);
            }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return _iProductMeta.GetSymbolByIndex(_categoryIndex, position);
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ViewHolder viewHolder;
            if (convertView == null)
            {
                convertView = _inflater.Inflate(Resource.Layout.item_self_select, parent, false);
                viewHolder = new ViewHolder();
                viewHolder.SymbolName = convertView.FindViewById<TextView>(Resource.Id.item_self_selection_symbol_name);
                viewHolder.Promotion = convertView.FindViewById<ImageView>(Resource.Id.item_self_selection_symbol_promotion_image);
                viewHolder.DragDrop = convertView.FindViewById<ImageView>(Resource.Id.drag_drop);
                convertView.Tag = viewHolder;
            }
            else
            {
                viewHolder = (ViewHolder)convertView.Tag;
            }
            var symbol = _iProductMeta.GetSymbolByIndex(_categoryIndex, position);

            // Check state is set on every bind because ListView keeps it by position; without
            // this, a recycled or moved row would show another symbol's state.
            if (_checkedSymbol.ContainsKey(symbol))
            {
                _listView.SetItemChecked(position, _checkedSymbol[symbol]);
            }
            else
            {
                _listView.SetItemChecked(position, false);
            }
            viewHolder.SymbolName.Text = _iProductMeta.GetSymbolDisplayName(symbol);
            // A new listener is made on each bind so it captures this row's current position.
            viewHolder.Promotion.SetOnClickListener(new PromotionClickListener( this,_categoryIndex, position));
            return convertView;
        }

        public void Drop(int p0, int p1)
        {
            // Dropping on the same position changes nothing and skips the refresh.
            if (p0 != p1)
            {
                // Moves the symbol from position p0 to p1 inside the category; for example,
                // Drop(4, 0) puts the fifth symbol first.
                _iProductMeta.MoveSymbol(_categoryIndex, p0, p1);
                NotifyDataSetChanged();
            }
        }

        private class ViewHolder : Java.Lang.Object
        {
            public TextView SymbolName;
            public ImageView Promotion;
            public ImageView DragDrop;
        }

        private class PromotionClickListener : Java.Lang.Object, View.IOnClickListener
        {
            private int _position;
            private SelfSelectListAdapter _adapter;
    
            public PromotionClickListener(SelfSelectListAdapter selfSelectListAdapter, int _categoryIndex, int position)
            {
                _adapter = selfSelectListAdapter;
                _position = position;
            }

            public void OnClick(View v)
            {
                // Promotion is a drop onto position 0, which moves this row to the top; a tap on
                // the first row does nothing.
                _adapter.Drop(_position, 0);
            }
        }
    }
}
