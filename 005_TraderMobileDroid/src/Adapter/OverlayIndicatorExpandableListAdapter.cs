/*
 * Shows a chart's overlay indicators as an expandable list. Each group is one indicator with a
 * name, an add-or-remove button and a restore-default button. Each child is one numeric parameter
 * with its value, a seek bar and a delete button. Group and child counts come from IndicatorDatas,
 * while displayed values and ranges come from the view model's IndicatorDataList, so the two must
 * stay aligned by index. Every bind creates new click and seek-bar listeners that carry the group
 * and child positions, so recycled rows act on the row they now show.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using TraderMobilePortableLib.Indicator.DataType;
using TraderMobilePortableLib.Indicator.Interface;
using TraderMobileDroid.Utils;
using Android.Runtime;

namespace TraderMobileDroid.Adapter {
    public class OverlayIndicatorExpandableListAdapter : BaseExpandableListAdapter {

        private Context _context;
        private LayoutInflater _layoutInflater;

        private IOverlayIndicatorViewModel _indicatorVm;

        public List<IndicatorData> IndicatorDatas {
            get; set;
        }

        public OverlayIndicatorExpandableListAdapter(Context context, List<IndicatorData> indicatorDatas, IOverlayIndicatorViewModel vm) {
            _context = context;
            IndicatorDatas = indicatorDatas;
            _indicatorVm = vm;
            _layoutInflater = LayoutInflater.From(_context);
        }

        public override int GroupCount => IndicatorDatas.Count;

        /// <summary>
        /// Ids are derived from positions, so they change when indicators are added or removed.
        /// </summary>
        public override bool HasStableIds => false;

        public override Java.Lang.Object GetChild(int groupPosition, int childPosition) {
            return null;
        }

        public override long GetChildId(int groupPosition, int childPosition) {
            // Unique while a group has fewer than 1000 children: group 2, child 5 gives 2005.
            return groupPosition * 1000 + childPosition;
        }

        public override int GetChildrenCount(int groupPosition) {
            // One child per parameter value, covering every repeated instance of the indicator.
            return IndicatorDatas[groupPosition].Current.Count;
        }

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild,
            View convertView, Android.Views.ViewGroup parent) {
            NoHeaderViewHolder viewHolder = null;
            if(convertView == null) {
                convertView = _layoutInflater.Inflate(Resource.Layout.item_chart_indicator_expandablelistview_child,
                    parent, false);
                viewHolder = new NoHeaderViewHolder();
                viewHolder.IndicatorParamDisplayName = convertView.FindViewById<TextView>(Resource.Id.tv_display_name);
                viewHolder.IndicatorParamValue = convertView.FindViewById<TextView>(Resource.Id.tv_value);
                viewHolder.ValueSeekBar = convertView.FindViewById<SeekBar>(Resource.Id.skbar_value);
                viewHolder.Delete = convertView.FindViewById<TextView>(Resource.Id.tv_delete);
                convertView.Tag = viewHolder;
            } else {
                viewHolder = (NoHeaderViewHolder)convertView.Tag;
            }
            // Every field is set again on each bind, for new and recycled rows alike, so the text,
            // listeners and seek bar match this position.
            viewHolder.IndicatorParamDisplayName.Text = GetOverlayIndicatorParamDisplayName(groupPosition, childPosition);
            viewHolder.IndicatorParamValue.Text = _indicatorVm.IndicatorDataList[groupPosition]
                .Current[childPosition] + "";
            // A new listener on each bind replaces the one left from the row's previous position.
            viewHolder.Delete.SetOnClickListener(new DeleteClickListener(_context, this,
                _indicatorVm, groupPosition, childPosition));
            int[] range = _indicatorVm.GetIndicatorParameterRange(groupPosition, childPosition);
            // The seek bar works from zero, so progress and max are offsets from the range
            // minimum. With range [2,50] and value 14, progress is 12 and max is 48. Max is set
            // first, as progress is clamped to the max it finds.
            viewHolder.ValueSeekBar.Max = range[1] - range[0];
            viewHolder.ValueSeekBar.Progress = (int)_indicatorVm.IndicatorDataList[groupPosition]
                .Current[childPosition] - range[0];
            viewHolder.ValueSeekBar.SetOnSeekBarChangeListener(new IndicatorSeekBarChangeListener(
                _indicatorVm, viewHolder.IndicatorParamValue, groupPosition, childPosition));
            return convertView;
        }

        private string GetOverlayIndicatorParamDisplayName(int groupPosition, int childPosition) {
            IndicatorData data = _indicatorVm.IndicatorDataList[groupPosition];
            string indicatorName = data.IndicatorName;
            string[] paramDisplays = ChartIndicatorUtils.GetOverlayIndicatorParamDisplayName(_context, indicatorName);
            int titleIndex = 0;
            // Current holds the parameters of all instances back to back, and paramDisplays holds
            // one template per parameter of one instance, so its length must be non-zero. With
            // more than one instance, titleIndex is child / length + 1: with 3 templates, 6 values
            // and child 4, titleIndex is (3+4)/3 = 2 and subIndex is 4 % 3 = 1. With one instance
            // titleIndex stays 0.
            if (data.Current.Count / paramDisplays.Length > 1) {
                titleIndex = (paramDisplays.Length + childPosition) / paramDisplays.Length;
            }
            int subIndex = childPosition % paramDisplays.Length;
            var range = _indicatorVm.GetIndicatorParameterRange(groupPosition, childPosition);
            // The template receives the instance number, then the range minimum and maximum.
            return string.Format(paramDisplays[subIndex], titleIndex, range[0], range[1]);
        }

        public override Java.Lang.Object GetGroup(int groupPosition) {
            return null;
        }

        public override long GetGroupId(int groupPosition) {
            return groupPosition;
        }

        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView,
            Android.Views.ViewGroup parent) {
            HeaderViewHolder headerHolder = null;
            if(convertView == null) {
                convertView = _layoutInflater.Inflate(Resource.Layout.item_chart_indicator_expandablelistview_hasheader,
                    parent, false);
                headerHolder = new HeaderViewHolder();
                headerHolder.AddOrDeleteIndicator = convertView.FindViewById<TextView>(Resource.Id.tv_add_delete);
                headerHolder.IndicatorName = convertView.FindViewById<TextView>(Resource.Id.tv_indicator_name);
                headerHolder.RestoreDefault = convertView.FindViewById<TextView>(Resource.Id.tv_restore_default);
                convertView.Tag = headerHolder;
            } else {
                headerHolder = (HeaderViewHolder)convertView.Tag;
            }
            headerHolder.IndicatorName.Text = IndicatorDatas[groupPosition].IndicatorName;
            // Values divided by parameters per instance gives the number of instances; at
            // LimitRepeatCount or more the button reads remove, otherwise add. With 3 parameters,
            // 6 values and a limit of 2, 6/3 = 2 gives remove.
            if (IndicatorDatas[groupPosition].Current.Count / ChartIndicatorUtils.GetOverlayIndicatorParamDisplayName(_context, IndicatorDatas[groupPosition].IndicatorName).Length >= IndicatorDatas[groupPosition].LimitRepeatCount) {
                // 删除
                headerHolder.AddOrDeleteIndicator.Text = _context.GetString(Resource.String.chart_remove_indicator);
            } else {
                // 添加
                headerHolder.AddOrDeleteIndicator.Text = _context.GetString(Resource.String.chart_add_indicator);
            }
            headerHolder.AddOrDeleteIndicator.SetOnClickListener(new AddOrDeleteIndicatorClickListener(this,
                _indicatorVm, groupPosition));
            headerHolder.RestoreDefault.SetOnClickListener(new RestoreDefaultClickListener(this, _indicatorVm,
                groupPosition));
            return convertView;
        }

        public override bool IsChildSelectable(int groupPosition, int childPosition) {
            // Children take no selection; input goes through their seek bar and delete button.
            return false;
        }
    }

    /// <summary>
    /// Resets one indicator's parameters to their defaults when its group's restore button is
    /// tapped; the group position is fixed when the group view is bound.
    /// </summary>
    internal class RestoreDefaultClickListener : Java.Lang.Object, View.IOnClickListener {

        private int _groupPosition;
        private OverlayIndicatorExpandableListAdapter _overlayIndicatorExpandableListAdapter;
        private IOverlayIndicatorViewModel _indicatorVm;

        public RestoreDefaultClickListener(OverlayIndicatorExpandableListAdapter overlayIndicatorExpandableListAdapter,
            IOverlayIndicatorViewModel _indicatorVm, int groupPosition) {
            this._overlayIndicatorExpandableListAdapter = overlayIndicatorExpandableListAdapter;
            this._indicatorVm = _indicatorVm;
            this._groupPosition = groupPosition;
        }

        public void OnClick(View v) {
            _indicatorVm.SetDefaultParameters(_groupPosition);
            // Redraws the list so the restored values and seek bar positions appear.
            _overlayIndicatorExpandableListAdapter.NotifyDataSetChanged();
        }
    }
}
