/*
 * Shows the titles of a TabLayout's tabs as a recycler list and highlights one selected position.
 * The item count and titles are read from the tab layout at bind time, so tab changes appear after
 * a refresh. Setting SelectedPosition rebinds the old and new rows, and clicks are reported
 * through ItemClick with the row's position.
 */
using System;
using Android.Graphics;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace TraderMobileDroid.Adapter
{
    internal class TextRecyclerAdapter: RecyclerView.Adapter
    {
        public event EventHandler<TextGridEventArgs> ItemClick;
        
        private Android.Content.Context _context;
        /// <summary>
        /// Starts at 0, so the first tab is highlighted until a value is set.
        /// </summary>
        private int _selectedPosition;
        Android.Support.Design.Widget.TabLayout _tabLayout;

        public TextRecyclerAdapter(Android.Content.Context context, TabLayout _tabLayout)
        {
            _context = context;
            this._tabLayout = _tabLayout;
        }

        public int SelectedPosition
        {
            get
            {
                return _selectedPosition;
            }
            set
            {
                // Setting the same value does nothing; moving from 2 to 5 rebinds only rows 2 and
                // 5.
                if (_selectedPosition != value)
                {
                    int oldPosition = _selectedPosition;
                    _selectedPosition = value;
                    NotifyItemChanged(oldPosition);
                    NotifyItemChanged(_selectedPosition);
                }
            }
        }

        public override int ItemCount
        {
            get
            {
                return _tabLayout.TabCount;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ThisViewHolder thisHolder = holder as ThisViewHolder;
            // Expects a tab at each bound position, which holds while ItemCount matches TabCount.
            thisHolder.TitleView.Text = _tabLayout.GetTabAt(position).Text;
            if (position == _selectedPosition)
            {
                // The selected row gets a red fill and white text; other rows get the bordered
                // background and dark gray text.
                thisHolder.TitleView.SetBackgroundResource(Resource.Color.selected_red);
                thisHolder.TitleView.SetTextColor(Color.White);
            }
            else
            {
                thisHolder.TitleView.SetBackgroundResource(Resource.Drawable.red_border_button_bg);
                thisHolder.TitleView.SetTextColor(new Color(42, 42, 42));
            }

        }
        
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            ThisViewHolder thisHolder = new ThisViewHolder(LayoutInflater.From(_context).Inflate(Resource.Layout.item_pager_kline_tab, parent, false));
            // This handler is added once per holder and raises ItemClick with the holder's current position.
            thisHolder.TitleView.Click += (sender, e) => {
                // A holder is rebound to other rows over time, so a position captured at creation
                // would go stale.
                int position = thisHolder.AdapterPosition;
                // NoPosition means the holder is detached or waiting for layout; such clicks, and
                // clicks with no subscribers, are dropped.
                if (ItemClick != null && position != RecyclerView.NoPosition)
                {
                    ItemClick(thisHolder.TitleView, new TextGridEventArgs(position));
                }
            };
            return thisHolder;
        }

        class ThisViewHolder : RecyclerView.ViewHolder
        {
            public TextView TitleView { get; private set; }
            public ThisViewHolder(View view) : base(view) {
                TitleView = view.FindViewById<TextView>(Resource.Id.item_pager_kline_tab_text);
            }
        }

        /// <summary>
        /// Event data that holds only the clicked position, fixed at construction.
        /// </summary>
        public class TextGridEventArgs
        {
            private int _position;
            public int Position
            {
                get
                {
                    return _position;
                }
            }

            public TextGridEventArgs(int position)
            {
                this._position = position;
            }
        }
    }
}
