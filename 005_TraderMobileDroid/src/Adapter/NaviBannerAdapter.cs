/*
 * Feeds a ViewPager with exactly two fixed banner pages: a product banner at position 0 and an
 * account-opening banner at position 1. Each page is inflated on its first InstantiateItem and
 * kept in _bannerItemView. Later calls add that same view back to the pager after DestroyItem has
 * removed it. Taps go to the OnBannerItemClicked callback with the page position and the tapped
 * view.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;
using Obneria.TraderMobilePortableDataType;

namespace TraderMobileDroid.Adapter
{
    /// <summary>
    /// 定义导航条的适配器（因为是固定的两张图）
    /// </summary>
    public class NaviBannerAdapter : PagerAdapter
    {
        private Context _context;

        /// <summary>
        /// Two slots indexed by page position; a null slot means that page has not been inflated
        /// yet. GetViewForPosition returns the slot directly, so only positions 0 and 1 are valid,
        /// which a Count of 2 ensures.
        /// </summary>
        private IList<View> _bannerItemView = new List<View> { null, null }; // 缓存试图
        private IList<Banner> _list;

        private OnBannerItemClicked _onBannerClicked;

        public NaviBannerAdapter(Context context, IList<Banner> list, OnBannerItemClicked onBannerClicked)
        {
            this._context = context;
            this._list = list;

            _onBannerClicked = onBannerClicked;
        }

        public override int Count
        {
            get
            {
                return 2;
            }
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object objectValue)
        {
            // InstantiateItem returns the page view itself as the key object, so a reference
            // comparison is enough to pair them.
            return view == objectValue;
        }

        /// <summary>
        /// 实例化item
        /// </summary>
        /// <param name="container">item父容器</param>
        /// <param name="position">数据列表的下标</param>
        /// <returns></returns>
        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            View view = GetViewForPosition(position, container);
            container.AddView(view);

            return view as Java.Lang.Object;
        }

        /// <summary>
        /// 销毁item
        /// </summary>
        /// <param name="container">item父容器</param>
        /// <param name="position">数据列表的下标</param>
        /// <param name="objectValue">表示当前的view对象（应该等于view）</param>
        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object objectValue)
        {
            // The view leaves the container but stays cached. Removing it here is what lets
            // InstantiateItem add it again, since a view can have only one parent.
            container.RemoveView(objectValue as View);
        }

        /// <summary>
        /// 根据当前item的位置返回布局样式
        /// </summary>
        /// <param name="position">当前item的位置</param>
        /// <param name="container">父容器</param>
        /// <returns></returns>
        private View GetViewForPosition(int position, ViewGroup container)
        {
            View view = null;
            switch (position)
            {
                // 现货、期货的banner
                case 0:
                    if (_bannerItemView[0] == null)
                    {
                        view = LayoutInflater.From(_context).Inflate(Resource.Layout.fragment_navi_banner_product, container, false);
                        _bannerItemView[0] = view;
                        // Handlers are attached only when the view is first inflated, so each is
                        // wired once. The captured position is 0 here, and that is what the
                        // callback receives.
                        view.Click += (object sender, EventArgs arg) => {
                            _onBannerClicked?.Invoke(position, view);
                        };
                    }
                    break;
                // 开户的banner
                case 1:
                    if (_bannerItemView[1] == null)
                    {
                        view = LayoutInflater.From(_context).Inflate(Resource.Layout.fragment_navi_banner_open_account, container, false);
                        _bannerItemView[1] = view;
                        var accountRed = view.FindViewById<ImageView>(Resource.Id.account_red);
                        // Each account image gets its own handler and passes itself as the view,
                        // so the callback can tell the two buttons on page 1 apart.
                        accountRed.Click += (object sender, EventArgs arg) => {
                            _onBannerClicked?.Invoke(position, accountRed);
                        }; 
                        var accountBlue = view.FindViewById<ImageView>(Resource.Id.account_blue);
                        accountBlue.Click += (object sender, EventArgs arg) => {
                            _onBannerClicked?.Invoke(position, accountBlue);
                        };
                    }
                    break;
            }

            return _bannerItemView[position];
        }

        /// <summary>
        /// banner条目点击事件委托
        /// </summary>
        /// <param name="position">被点击的条目的位置（一般是 0 和 1)</param>
        /// <param name="view">被点击的视图对象</param>
        public delegate void OnBannerItemClicked(int position, View view);
    }
}
