/*
 * Lists the self-select categories held by the shared ProductMeta instance, one text row per
 * category. Count and each row's name are read live from ProductMeta, so the list matches its
 * state each time it is drawn. GetItem returns null, so callers work by position.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Database;
using Java.Lang;
using System;
using TraderMobilePortableLib.ProductMeta.Interface;
using TraderMobilePortableLib.ProductMeta.Model;

namespace TraderMobileDroid.Adapter
{
    /// <summary>
    /// 添加产品到自选的对话框列表适配器
    /// </summary>
    class AddToSelfSelectListAdapter : BaseAdapter
    {
        Context _context;
        IProductMeta _iProductMeta;

        /// <summary>
        /// 要添加到自选的交易产品标识
        /// </summary>
        private string _symbol;

        public AddToSelfSelectListAdapter(Context context, string symbol)
        {
            _context = context;
            _symbol = symbol;
            _iProductMeta = ProductMeta.Instance;
        }

        public override int Count
        {
            get
            {
                return _iProductMeta.SelfSelectCurrentCount;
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
            // A new row is inflated on every call and convertView is not reused. The cast needs
            // the layout's root to be the TextView itself, and FindViewById then finds that same
            // root by its id.
            View viewItem = LayoutInflater.From(_context)
                                               .Inflate(Resource.Layout.item_add_to_self_select, parent, false) as TextView;
            TextView itemNameView = viewItem.FindViewById<TextView>(Resource.Id.self_select_category_name);
            itemNameView.Text = _iProductMeta.GetCategoryByIndex(position);

            return viewItem;
        }
    }
}
