/*
 * Shows calendar countries as rows with a flag image and a name, reusing inflated rows through a
 * ViewHolder kept in the row's Tag. The flag resource comes from CountryFlagMap, keyed by the part
 * of each country's CategoryId after its last underscore. GetCalendarForPosition lets the owner
 * map a position back to its CalendarCountry.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

using Java.Lang;
using Android.Database;

using System.Collections.Generic;
using NewsAndCalendar.DataType;
using TraderMobileDroid.Model;

namespace TraderMobileDroid.Adapter
{
    class CalendarCountryListAdapter : BaseAdapter
    {
        private Context _context;
        private List<CalendarCountry> _countries;

        public CalendarCountryListAdapter(Context context, List<CalendarCountry> list)
        {
            this._context = context;
            this._countries = list;
        }

        public override int Count
        {
            get
            {
                // A null list counts as empty, so no rows are drawn and GetView is not asked for a
                // position.
                if (_countries == null)
                    return 0;
                return _countries.Count;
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
            ViewHolder holder = null;

            if (convertView == null)
            {
                convertView = LayoutInflater.From(this._context).Inflate(Resource.Layout.item_calendar_country, parent, false);
                holder = new ViewHolder();
                holder.CountryFlag = convertView.FindViewById<ImageView>(Resource.Id.icon_country_flag);
                holder.CountryName = convertView.FindViewById<TextView>(Resource.Id.text_country_name);
                convertView.Tag = holder;
            }
            else
            {
                holder = (ViewHolder)convertView.Tag;
            }

            CalendarCountry country = _countries[position];
            string countryId = country.CategoryId;
            // For a CategoryId of "abc_de", LastIndexOf gives 3, so the key starts at 4 with
            // length 2 and is "de". With no underscore LastIndexOf gives -1 and the whole id
            // becomes the key.
            int flagIndex = countryId.LastIndexOf("_") + 1;
            int flagLength = countryId.Length - flagIndex;
            holder.CountryFlag.SetImageResource(CountryFlagMap.GetResIdByCountryId(countryId.Substring(flagIndex, flagLength)));
            holder.CountryName.Text = country.Name;

            return convertView;
        }


        private class ViewHolder : Java.Lang.Object
        {
            public ImageView CountryFlag;
            public TextView CountryName;
        }

        public CalendarCountry GetCalendarForPosition(int pos)
        {
            // Any position outside the list falls back to the first country, so this needs at
            // least one entry in the list.
            if(pos < 0 || pos >= _countries.Count)
            {
                return _countries[0];
            }
            return _countries[pos];
        }
    }
}
