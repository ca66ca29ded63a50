/*
 * Holds the row view holders and the click and seek-bar listeners used by an overlay indicator
 * expandable list. Each listener keeps the indexes of the row it was built for and changes the
 * overlay indicator view model at those indexes. It then refreshes the list or the value label so
 * the display follows the model.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using TraderMobilePortableLib.Indicator.Interface;
using Android.Support.V7.Widget;
using Java.Lang;
using Exception = System.Exception;
using TraderMobileDroid.Utils;
using Java.Util;
using TraderMobilePortableLib.Indicator.DataType;

namespace TraderMobileDroid.Adapter
{
    /// <summary>
    /// Derives from Java.Lang.Object so an instance can be stored in a view's Tag for reuse; it
    /// holds the header row's name and action views.
    /// </summary>
    internal class HeaderViewHolder : Java.Lang.Object
    {
        public TextView IndicatorName;
        public TextView AddOrDeleteIndicator;
        public TextView RestoreDefault;
    }

    /// <summary>
    /// Tag-storable holder for a parameter row: label, value text, delete control and slider.
    /// </summary>
    internal class NoHeaderViewHolder : Java.Lang.Object
    {
        public TextView IndicatorParamDisplayName;
        public TextView IndicatorParamValue;
        public TextView Delete;
        public SeekBar ValueSeekBar;
    }

    /// <summary>
    /// Toggles between adding a line to the indicator at the given index and deleting the whole
    /// indicator, based on how many lines it already has.
    /// </summary>
    internal class AddOrDeleteIndicatorClickListener : Java.Lang.Object, View.IOnClickListener
    {
        OverlayIndicatorExpandableListAdapter _adapter;
        private int _index;
        private IOverlayIndicatorViewModel _indicatorVm;

        public AddOrDeleteIndicatorClickListener(OverlayIndicatorExpandableListAdapter adapter, IOverlayIndicatorViewModel indicatorVm, int index)
        {
            this._indicatorVm = indicatorVm;
            this._index = index;
            _adapter = adapter;
        }

        public void OnClick(View v)
        {
            IndicatorData data = _indicatorVm.IndicatorDataList[_index];
            // At or above the limit no more lines can be added, so the click deletes instead. With
            // a limit of 3 and 3 current lines, the indicator is deleted. Current holds one value
            // per parameter of each line.
            if (data.Current.Count / ChartIndicatorUtils.GetOverlayIndicatorParamDisplayName(v.Context, data.IndicatorName).Length >= data.LimitRepeatCount)
            {
                _indicatorVm.DeleteIndicator(_index);
            }
            else
            {
                _indicatorVm.AddIndicatorLine(_index);
            }
            // Refreshes after either branch, since both change the rows shown.
            _adapter.NotifyDataSetChanged();
        }
    }

    internal class DeleteClickListener : Java.Lang.Object, View.IOnClickListener
    {
        private Context _context;
        private IOverlayIndicatorViewModel _indicatorViewModel;
        private int _indicatorIndex;
        private int _repeatIndex;
        private OverlayIndicatorExpandableListAdapter _adapter;

        public DeleteClickListener(Context context, OverlayIndicatorExpandableListAdapter adapter, IOverlayIndicatorViewModel vm, int indicatorIndex, int repeatIndex)
        {
            _context = context;
            _indicatorViewModel = vm;
            _adapter = adapter;
            _indicatorIndex = indicatorIndex;
            _repeatIndex = repeatIndex;
        }

        /// <summary>
        /// Removes only the line at the repeat index, not the whole indicator; the refresh then
        /// redraws the list.
        /// </summary>
        public void OnClick(View v)
        {
            _indicatorViewModel.DeleteIndicatorRepeat(_indicatorIndex, _repeatIndex);
            _adapter.NotifyDataSetChanged();
        }
    }

    internal class IndicatorSeekBarChangeListener : Java.Lang.Object, SeekBar.IOnSeekBarChangeListener
    {
        private int _childPosition;
        private int _groupPosition;
        private IOverlayIndicatorViewModel _indicatorVm;
        private TextView _value;

        public IndicatorSeekBarChangeListener(IOverlayIndicatorViewModel _indicatorVm, TextView value, int groupPosition, int childPosition)
        {
            this._indicatorVm = _indicatorVm;
            this._groupPosition = groupPosition;
            this._childPosition = childPosition;
            this._value = value;
        }

        /// <summary>
        /// Progress starts at zero while values start at the range minimum: with a minimum of 5,
        /// progress 7 stands for 12.
        /// </summary>
        public void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser)
        {
            if (fromUser)
            {
                // Only user drags write to the view model; progress set in code only updates the
                // label.
                _indicatorVm.UpdateIndicatorParameterValue(_groupPosition, _childPosition, progress + _indicatorVm.GetIndicatorParameterRange(_groupPosition, _childPosition)[0]);
            }
            // The label uses the same offset, so after a drag it matches the stored value.
            _value.Text = "" + (progress + _indicatorVm.GetIndicatorParameterRange(_groupPosition, _childPosition)[0]);
        }

        public void OnStartTrackingTouch(SeekBar seekBar)
        {
        }

        public void OnStopTrackingTouch(SeekBar seekBar)
        {
        }
    }
}
