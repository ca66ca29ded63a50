/*
 * Enables the SwipeRefreshLayout only while a touch is moving and the ListView's first item sits
 * at the top without being scrolled past the list padding. Otherwise the layout is disabled, so an
 * upward drag scrolls the list instead of starting a refresh.
 */
using System;
using Android.Views;
using Android.Support.V4.Widget;
using Android.Widget;

namespace TraderMobileDroid.Listener
{
    public class ListViewEmptyViewRefreshLayoutListener : Java.Lang.Object, View.IOnTouchListener
    {
        ListView listView;
        SwipeRefreshLayout refreshLayout;
        public ListViewEmptyViewRefreshLayoutListener(ListView listView, SwipeRefreshLayout refreshLayout)
        {
            this.listView = listView;
            this.refreshLayout = refreshLayout;
        }
        public bool OnTouch(View v, MotionEvent e)
        {
            if (e.Action == MotionEventActions.Move)
            {
                //listview的第一个条目,位于顶部
                if (listView.FirstVisiblePosition == 0)
                {
                    //第一个条目距顶部的距离
                    if (listView.GetChildAt(0)?.Top >= listView.ListPaddingTop)
                    {
                        refreshLayout.Enabled = true;
                    }
                    else
                    {
                        // This branch also runs when the list has no child views, because the
                        // null-lifted comparison is then false.
                        refreshLayout.Enabled = false;
                    }
                }
                else
                {
                    refreshLayout.Enabled = false;
                }
            }
            // Returning false leaves the event unconsumed, so the ListView still scrolls normally.
            return false;
        }
    }
}
