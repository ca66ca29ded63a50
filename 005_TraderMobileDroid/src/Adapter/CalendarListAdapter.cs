/*
 * Feeds an Android list view with economic calendar entries, keeping a master list and a displayed
 * list that is either the same list object or a filtered copy holding only entries of impact 2 or
 * more. Direction is changed by reversing lists in place rather than by sorting, so
 * _allCalendarIncrease records which way the master list currently runs. The AllCalendars,
 * IsOnlyShowImportant and IsIncrease setters consult that flag to keep both lists in the direction
 * IsIncrease asks for. GetView then binds each displayed entry into a recycled row through a
 * ViewHolder.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using NewsAndCalendarCapture.DataType;
using TraderMobileDroid.Model;
using PortableCSharpLib;

namespace TraderMobileDroid.Adapter
{
    class CalendarListAdapter : BaseAdapter
    {
        /// <summary>
        /// An entry whose Impact is at or above this value counts as important.
        /// </summary>
        const int IMPORTANT_MIN = 2;
        Context _context;
        LayoutInflater _inflater;
        bool _isShowOnlyImportant;
        bool _isIncrease = true;
        /// <summary>
        /// True while _allCalendars runs in its original order; it is needed because reversing
        /// _currentCalendars while it is the same object also reverses _allCalendars.
        /// </summary>
        bool _allCalendarIncrease = true;

        List<CalendarDataAndEvent> _allCalendars;
        List<CalendarDataAndEvent> _currentCalendars;

        string _notPublishValue;
        string _noValue;

        public bool IsOnlyShowImportant
        {
            get
            {
                return _isShowOnlyImportant;
            }
            set
            {
                _isShowOnlyImportant = value;

                if (_isShowOnlyImportant)
                {
                    // Equal counts are taken to mean the full list is showing; otherwise the
                    // filter is taken as already applied and nothing changes.
                    if (_allCalendars.Count != _currentCalendars.Count) return;


                    // FindAll keeps the master list's current direction, so the copy is reversed
                    // only when that direction differs from IsIncrease. Example: a master list
                    // already reversed (flag false) with IsIncrease false yields a copy that is
                    // already descending, so no reverse happens.
                    _currentCalendars = _allCalendars.FindAll(o => o.Impact >= IMPORTANT_MIN);
                    if (_allCalendarIncrease != IsIncrease)
                    {
                        _currentCalendars.Reverse();
                    }

                    NotifyDataSetChanged();
                }
                else
                {
                    if (_allCalendars.Count == _currentCalendars.Count) return;

                    //normal status -> original order

                    _currentCalendars = _allCalendars;
                    // Here the displayed list is the master list itself, so reversing it flips the
                    // master too and the flag must follow.
                    if (_allCalendarIncrease != IsIncrease)
                    {
                        _currentCalendars.Reverse();
                        _allCalendarIncrease = !_allCalendarIncrease;
                    }

                    NotifyDataSetChanged();
                }
            }
        }

        public bool IsIncrease
        {
            get
            {
                return _isIncrease;
            }
            set
            {

                if (_isIncrease != value)
                {
                    // Reversal flips whatever order the displayed list has; the master flag
                    // changes only when the master list is the object being reversed.
                    _currentCalendars.Reverse();
                    if (_currentCalendars == _allCalendars)
                    {
                        _allCalendarIncrease = !_allCalendarIncrease;
                    }
                    NotifyDataSetChanged();
                }

                _isIncrease = value;
            }
        }

        public List<CalendarDataAndEvent> CurrentShowCalendars
        {
            get
            {
                return _currentCalendars;
            }
        }

        public List<CalendarDataAndEvent> AllCalendars
        {
            get
            {
                return _allCalendars;
            }
            set
            {
                // FindAll builds a new list, so later in-place reversals never reorder the
                // caller's list; only entries with CategoryId 0 are kept, and their incoming order
                // is treated as increasing.
                _allCalendars = value.FindAll(o => o.CategoryId == 0);
                _allCalendarIncrease = true;

                if (IsOnlyShowImportant)
                {
                    _currentCalendars = _allCalendars.FindAll(o => o.Impact >= IMPORTANT_MIN);
                }
                else
                {
                    _currentCalendars = _allCalendars;
                }


                // When descending is wanted, the new list is reversed once; if it is the master
                // list, the flag records that it now runs backwards.
                if (!IsIncrease)
                {
                    _currentCalendars.Reverse();
                    if (_currentCalendars == _allCalendars)
                    {
                        _allCalendarIncrease = false;
                    }
                }

                if (IsOnlyShowImportant || IsIncrease)
                {
                    NotifyDataSetChanged();
                }
            }
        }


        public CalendarListAdapter(Context _context)
        {
            this._context = _context;

            _inflater = LayoutInflater.From(_context);
            _currentCalendars = new List<CalendarDataAndEvent>();
            _allCalendars = new List<CalendarDataAndEvent>();

            _noValue = _context.Resources.GetString(Resource.String.none);
            _notPublishValue = _context.Resources.GetString(Resource.String.not_publish);
        }


        public override int Count
        {
            get
            {
                return CurrentShowCalendars.Count;
            }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return new Java.Lang.String();
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ViewHolder holder = null;

            // Child views are inflated and looked up only for a new row; a recycled row reuses the
            // holder stored in its Tag.
            if (convertView == null)
            {
                convertView = _inflater.Inflate(Resource.Layout.calendar_list_item, parent, false);

                holder = new ViewHolder();

                holder.FlagView = convertView.FindViewById<ImageView>(Resource.Id.country_flag);
                holder.ImportanceView = convertView.FindViewById<ImageView>(Resource.Id.importance);
                holder.TitleView = convertView.FindViewById<TextView>(Resource.Id.title);
                holder.BeforeValueView = convertView.FindViewById<TextView>(Resource.Id.pre_value);
                holder.ExceptValueView = convertView.FindViewById<TextView>(Resource.Id.except_value);
                holder.ActualValueView = convertView.FindViewById<TextView>(Resource.Id.actual_value);
                holder.TimeView = convertView.FindViewById<TextView>(Resource.Id.release_time);

                convertView.Tag = holder;
            }
            else
            {
                holder = (ViewHolder)convertView.Tag;
            }

            CalendarDataAndEvent item = CurrentShowCalendars[position];

            holder.FlagView.SetImageResource(CountryFlagMap.GetResIdByCountryId(item.CountryId));
            // Impact selects the drawable level of the importance icon.
            holder.ImportanceView.SetImageLevel(item.Impact);

            holder.TitleView.Text = item.Description;

            // A missing previous or forecast value shows the "none" resource string, while a
            // missing actual value below shows the "not published" string instead.
            holder.BeforeValueView.Text = item.BeforeValue == null ? _noValue : item.BeforeValue.ToString();
            holder.ExceptValueView.Text = item.PredictValue == null ? _noValue : item.PredictValue.ToString();
            string aValue = "";
            if (item.PublishValue == null)
            {
                aValue = _notPublishValue;
            }
            else
            {
                aValue = item.PublishValue.ToString();
            }
            holder.ActualValueView.Text = aValue;


            // Time is a Unix timestamp, converted to UTC and then to the device's local time, and
            // shown as 24-hour hours and minutes.
            holder.TimeView.Text = item.Time.GetUTCFromUnixTime().ToLocalTime().ToString("HH:mm");


            return convertView;
        }


        /// <summary>
        /// Derives from Java.Lang.Object so an instance can be stored in a view's Tag and recovered
        /// by cast.
        /// </summary>
        private class ViewHolder : Java.Lang.Object
        {
            public ImageView FlagView;
            public ImageView ImportanceView;
            public TextView TitleView;
            public TextView BeforeValueView;
            public TextView ExceptValueView;
            public TextView ActualValueView;
            public TextView TimeView;
        }
    }
}
