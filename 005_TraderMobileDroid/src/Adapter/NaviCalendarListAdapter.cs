/*
 * Draws economic calendar entries as list rows, each with a country flag, impact level,
 * description, previous, forecast and actual values, and a local time. The list it is given is
 * kept by reference, so the owner can refill that list and call NotifyDataSetChanged without
 * building a new adapter; a null list shows no rows.
 */
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;
using NewsAndCalendarCapture.DataType;
using System;
using System.Collections.Generic;
using TraderMobileDroid.Model;
using TraderMobilePortableLib.ProductMeta.Interface;
using TraderMobilePortableLib.ProductMeta.Model;
using PortableCSharpLib;

namespace TraderMobileDroid.Adapter
{
	public class NaviCalendarListAdapter : BaseAdapter
	{
		private Context _context;
		private IList<CalendarDataAndEvent> _calendars;
		/// <summary>
		/// Shown for any missing previous or forecast value, and for a missing actual value whose
		/// event time has passed.
		/// </summary>
		private string _noValueText;
		/// <summary>
		/// Shown as the actual value of an event that is still in the future.
		/// </summary>
		private string _noPublishValueText;
		public NaviCalendarListAdapter(Context context, IList<CalendarDataAndEvent> calendars)
		{
			_context = context;
			_calendars = calendars;
			_noValueText = _context.Resources.GetString(Resource.String.text_calendar_value_empty);
			_noPublishValueText = _context.Resources.GetString(Resource.String.text_calendar_no_value);
		}

		public override int Count
		{
			get
			{
				if (_calendars == null)
				{
					return 0;
				}
				return _calendars.Count;
			}
		}

		public override Java.Lang.Object GetItem(int position)
		{
			// Every position returns a new empty Java string, not the calendar entry.
			return new Java.Lang.String();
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
				convertView = LayoutInflater.From(_context).Inflate(Resource.Layout.layout_navi_calendar_item, parent, false);
				holder = new ViewHolder();
				holder.FlagView = convertView.FindViewById<ImageView>(Resource.Id.navi_calendar_item_flag);
				holder.ImportanceView = convertView.FindViewById<ImageView>(Resource.Id.navi_calendar_item_importance);
				holder.TitleView = convertView.FindViewById<TextView>(Resource.Id.navi_calendar_item_title);
				holder.BeforeValueView = convertView.FindViewById<TextView>(Resource.Id.navi_calender_item_valuebefore);
				holder.ExceptValueView = convertView.FindViewById<TextView>(Resource.Id.navi_calender_item_valueexcept);
				holder.ActualValueView = convertView.FindViewById<TextView>(Resource.Id.navi_calender_item_valueactual);
				holder.TimeView = convertView.FindViewById<TextView>(Resource.Id.navi_calendar_item_time);
				convertView.Tag = holder;
			}
			else
			{
				holder = (ViewHolder)convertView.Tag;
			}
			var data = _calendars[position];
			holder.FlagView.SetImageResource(CountryFlagMap.GetResIdByCountryId(data.CountryId));
			holder.ImportanceView.SetImageLevel(data.Impact);//这里会根据情况取重要性图片 0星 1星 2星
			holder.TitleView.Text = data.Description;
			holder.BeforeValueView.Text = (!data.BeforeValue.HasValue) ? _noValueText : data.BeforeValue.ToString();
			holder.ExceptValueView.Text = (!data.PredictValue.HasValue) ? _noValueText : data.PredictValue.ToString();
			string actualValues = "";
			// A missing actual value is decided by time: data.Time is compared as Unix time with
			// the current UTC time, so an event later than now shows the not-yet-published text
			// and an event already past shows the empty-value text.
			if (!data.PublishValue.HasValue)
			{
				if (data.Time > DateTime.UtcNow.GetUnixTimeFromUTC())
				{
					actualValues = _noPublishValueText;
				}
				else
				{
					actualValues = _noValueText;
				}
			}
			else
			{
				actualValues = data.PublishValue.ToString();
			}
			holder.ActualValueView.Text = actualValues;
			// The time is stored as Unix time in UTC and shown in the device's local time as
			// 24-hour hours and minutes.
			holder.TimeView.Text = Extension.GetUTCFromUnixTime(data.Time).ToLocalTime().ToString("HH:mm");
			return convertView;
		}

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
