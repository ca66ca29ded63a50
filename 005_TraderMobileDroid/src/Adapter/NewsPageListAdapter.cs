/*
 * Binds a list of news items to rows showing a title, a relative or dated time and an icon loaded
 * through Universal Image Loader. Rows are recycled through a ViewHolder kept in the view's Tag.
 * NewsPageAdapter replaces NewsBases and calls NotifyDataSetChanged when the data changes.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using NewsAndCalendarCapture.DataType;

using PortableCSharpLib;

using Com.Nostra13.Universalimageloader.Core;
using TraderMobileDroid.Constant;

namespace TraderMobileDroid.Adapter {
    public class NewsPageListAdapter : BaseAdapter {

        /// <summary>
        /// Derives from Java.Lang.Object so that it can be stored in a view's Tag.
        /// </summary>
        private class ViewHolder : Java.Lang.Object {
            public ImageView NewsImage;
            public TextView NewsTitle;
            public TextView NewsTime;
        }

        private Context _context;
        private LayoutInflater _inflater;
        public IList<NewsBase> NewsBases { get; set; }

        /// <summary>
        /// NewsBases must be non-null while the list is shown, since Count reads it directly.
        /// </summary>
        public override int Count => ((ICollection<NewsBase>)NewsBases).Count;

        private string _formatMinutes;
        private string _formatHours;

        public NewsPageListAdapter(Context context, IList<NewsBase> newBaseList) {
            this._context = context;
            this._inflater = LayoutInflater.From(context);
            this.NewsBases = newBaseList;
            _formatMinutes = _context.Resources.GetString(TraderMobileDroid.Resource.String.format_minutes);
            _formatHours = _context.Resources.GetString(TraderMobileDroid.Resource.String.format_hours);
        }

        public override Java.Lang.Object GetItem(int position) {
            return new Java.Lang.String();
        }

        public override long GetItemId(int position) {
            return NewsBases[position].Id.GetHashCode();
        }

        public override View GetView(int position, View convertView, ViewGroup parent) {
            ViewHolder holder = null;
            // Only new rows inflate a layout and look up their views; recycled rows reuse the
            // holder from Tag and only get new text and a new image.
            if(convertView == null) {
                convertView = _inflater.Inflate(TraderMobileDroid.Resource.Layout.item_newspage_list, parent, false);
                holder = new ViewHolder();
                holder.NewsImage = convertView.FindViewById<ImageView>(TraderMobileDroid.Resource.Id.iv_news);
                holder.NewsImage.SetScaleType(ImageView.ScaleType.FitCenter);
                holder.NewsTitle = convertView.FindViewById<TextView>(TraderMobileDroid.Resource.Id.tv_news_title);
                holder.NewsTime = convertView.FindViewById<TextView>(TraderMobileDroid.Resource.Id.tv_news_time);
                convertView.Tag = holder;
            } else {
                holder = (ViewHolder)convertView.Tag;
            }
            holder.NewsTitle.Text = NewsBases[position].Title;
            holder.NewsTime.Text = ConvertTimeToStr(NewsBases[position].Time);
            // The loading placeholder shows until the icon arrives, and the error drawable shows
            // both on failure and when the URL is empty; results are cached in memory and on disk.
            ImageLoader.Instance.DisplayImage(NewsBases[position].IconUrl, holder.NewsImage, new DisplayImageOptions.Builder().CacheInMemory(true).CacheOnDisk(true).ShowImageOnLoading(TraderMobileDroid.Resource.Drawable.imgloaderror6).ShowImageOnFail(TraderMobileDroid.Resource.Drawable.newpage_error).ShowImageForEmptyUri(TraderMobileDroid.Resource.Drawable.newpage_error).Build());
            return convertView;
        }

        private string ConvertTimeToStr(long utcTime) {
            long localTime = utcTime.GetUTCFromUnixTime().ToLocalTime().GetUnixTimeFromUTC();
            // Both times pass through the same helpers, and the thresholds treat the difference as
            // seconds. 150 gives 150/60 = 2 in the minutes format, 5400 gives 5400/60/60 = 1 in
            // the hours format by integer division, and a day or more gives a month/day time. A
            // time in the future gives a negative difference and takes the minutes branch.
            long deltaTime = DateTime.Now.GetUnixTimeFromUTC() - localTime;
            if(deltaTime < 3600) {
                return string.Format(_formatMinutes, deltaTime / 60);
            } else if(deltaTime < 86400) {
                return string.Format(_formatHours, deltaTime / 60 / 60);
            } else {
                return localTime.GetUTCFromUnixTime().ToString("MM/dd HH:mm");
            }
        }
    }
}
