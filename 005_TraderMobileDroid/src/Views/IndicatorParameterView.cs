/*
 * Builds a vertical editor of seek-bar rows for one indicator's parameters, using current values,
 * ranges and defaults from a file-backed parameter store. SetIndicatorParameter inflates a header,
 * then one row per parameter in each parameter group, and each bar's change handler records the
 * shown value in a per-group dictionary. After SetIndicatorParameter has run, callers read the
 * edited values through GetIndicatorParameterValue. Only the reset button writes to the store, and
 * it writes the defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Util;
using JavaObject = Java.Lang.Object;
using TraderMobileDroid.Utils;
using TraderMobilePortableLib.Indicator.Interface;
using TraderMobilePortableLib.Indicator.Model;
using PortableTechnicalAnalysis.Interface;
using TraderMobileDroid.Model;

namespace TraderMobileDroid.Views
{
	public class IndicatorParameterView : LinearLayout
	{
		private IIndicatorParamStore _indicatorParameterStore = null;
		/// <summary>
		/// One dictionary per parameter group returned by the store, in the same order, mapping
		/// each parameter name to the value the user has set.
		/// </summary>
		private IList<IDictionary<string, double>> _indicatorParameterValues = null;

		public IndicatorParameterView (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
			
		/// <summary>
		/// Initializes a new instance of the <see cref="IndicatorParameterView"/> class.
		/// </summary>
		/// <param name="context">Context.</param>
		public IndicatorParameterView(Context context) : base(context)
		{
			Init();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IndicatorParameterView"/> class.
		/// </summary>
		/// <param name="context">Context.</param>
		/// <param name="attr">Attr.</param>
		public IndicatorParameterView(Context context, IAttributeSet attr) : base(context, attr)
		{
			Init();
		}

		/// <summary>
		/// Init this instance.
		/// </summary>
		private void Init()
		{
			_indicatorParameterStore = IndicatorParamFileStore.GetInstance(FileOperationDroid.Instance(Context));
		}

		/// <summary>
		/// Sets the indicator parameter.
		/// </summary>
		/// <param name="indicatorName">Indicator name.</param>
		public void SetIndicatorParameter(string indicatorName)
		{
			this.Orientation = Android.Widget.Orientation.Vertical;
			SaveEnabled = true;

			var inflater = LayoutInflater.From(Context);
			var layoutView = inflater.Inflate(Resource.Layout.layout_indicator_parameter, this);

			var indicatorNameView = layoutView.FindViewById<TextView>(Resource.Id.indicator_name);
			indicatorNameView.Text = indicatorName;

			var resetView = layoutView.FindViewById(Resource.Id.reset);

			var currentVals = _indicatorParameterStore.GetCurrentParameters(indicatorName);

			_indicatorParameterValues = new List<IDictionary<string, double>>();

			// Kept per group and parameter so the reset handler can move each bar back to its
			// default.
			SeekBar[][] seekBars = new SeekBar[currentVals.Count][];
			for (int i = 0; i < currentVals.Count; ++i)
			{
				var dict = currentVals[i];
				seekBars[i] = new SeekBar[dict.Count];
				_indicatorParameterValues.Add(new Dictionary<string, double>());

				for (int j = 0; j < dict.Count; ++j)
				{
					View view = inflater.Inflate(Resource.Layout.layout_indicator_parameter_bar, this, false);
					this.AddView(view);

					var nameView = view.FindViewById<TextView>(Resource.Id.parameter_name);
					var indicatorValueView = view.FindViewById<TextView>(Resource.Id.parameter_val);
					var seekbar = view.FindViewById<SeekBar>(Resource.Id.seek_bar);
					seekBars[i][j] = seekbar;
					string paramName = dict.ElementAt(j).Key;
					var range = _indicatorParameterStore.GetRange(indicatorName, paramName);
					var paramDisplayNames = ChartIndicatorUtils.GetIndicatorParamDisplayName(Context, indicatorName);

					// Bars start at zero, so values are shifted by the range minimum. With range 2
					// to 50 and value 14, Max is 48 and Progress is 12; Progress 20 later reads
					// back as 22.
					seekbar.Max = range[1] - range[0];
					nameView.Text = string.Format(paramDisplayNames[j], i, range[0], range[1]);

					int val = (int)dict[dict.ElementAt(j).Key];
					indicatorValueView.Text = "" + val;
					_indicatorParameterValues[i].Add(paramName, val); 
					seekbar.Progress = val - range[0];

					int min = range[0];
					// The for-loop variable i is shared across iterations, so each handler
					// captures a copy; otherwise every handler would see i's final value.
					int index = i;
					seekbar.ProgressChanged += (sender, e) => {
						int newVal = e.Progress + min;
						indicatorValueView.Text = "" + newVal;
						_indicatorParameterValues[index][paramName] = newVal;
					};
				}
			}

			// Writes each default to the store, then sets the bar. Setting it raises
			// ProgressChanged when the progress changes, which also updates the label and the
			// edited values.
			resetView.Click += (sender, e) => {

				for (int i = 0; i < currentVals.Count; ++i)
				{
					for (int j = 0; j < currentVals[i].Count; ++j)
					{
						var key = currentVals[i].ElementAt(j).Key;
						var range = _indicatorParameterStore.GetRange(indicatorName, key);
						var def = _indicatorParameterStore.GetDefault(indicatorName, key);
						_indicatorParameterStore.Update(indicatorName, key, i, def);
						seekBars[i][j].Progress = def - range[0];

					}
				}
			};
		}

		/// <summary>
		/// index is the group position and key the parameter name as given by the store; the value
		/// is cast back to int.
		/// </summary>
		public int GetIndicatorParameterValue(int index, string key)
		{
			return (int)_indicatorParameterValues[index][key];
		}
	}
}
