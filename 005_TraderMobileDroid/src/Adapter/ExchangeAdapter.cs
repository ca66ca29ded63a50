/*
 * Shows exchange names as single text rows and sets Activated on each row whose name is in
 * CheckedExchangeList, which the row's state styling can use. Both lists are set by the owner and
 * cannot be read from outside. Enable is applied to every row, so setting it false disables the
 * whole list on the next redraw.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System.Collections.Generic;

namespace TraderMobileDroid.Adapter
{
    public class ExchangeAdapter : BaseAdapter
    {
        Context _context;

        /// <summary>
        /// 交易所列表
        /// </summary>
        public List<string> ExchangeList { private get; set; }

        /// <summary>
        /// 已经选择的交易所列表
        /// </summary>
        public List<string> CheckedExchangeList { private get; set; }

        /// <summary>
        /// 高亮
        /// </summary>
        public bool Enable { get; set; }

        public ExchangeAdapter(Context context)
        {
            _context = context;
            // Rows start enabled until the owner sets Enable to false.
            this.Enable = true;
        }

        public override int Count
        {
            get
            {
                // Until ExchangeList is assigned the adapter reports no rows, so GetView and
                // GetItem are not asked for a position.
                if (ExchangeList == null)
                    return 0;
                return ExchangeList.Count;
            }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return ExchangeList[position];
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ExchangeHolder holder;
            if (convertView == null)
            {
                convertView = LayoutInflater.From(_context).Inflate(Resource.Layout.item_exchange, parent, false);
                holder = new ExchangeHolder();
                holder.ExchangeName = convertView.FindViewById<TextView>(Resource.Id.exchange);
                convertView.Tag = holder;
            }
            else
            {
                holder = convertView.Tag as ExchangeHolder;
            }
            holder.ExchangeName.Text = ExchangeList[position];

            // Matching is by exact string. Activated is set in both branches so that a recycled
            // row never keeps the checked state of the name it showed before.
            if (CheckedExchangeList != null && CheckedExchangeList.Contains(ExchangeList[position]))
            {
                holder.ExchangeName.Activated = true;
            }
            else
            {
                holder.ExchangeName.Activated = false;
            }

            holder.ExchangeName.Enabled = Enable;
            return convertView;
        }

        private class ExchangeHolder : Java.Lang.Object
        {
            internal TextView ExchangeName;
        }
    }
}
