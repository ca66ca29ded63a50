// Stand-in for MPAndroidChart 2.x (com.github.mikephil.charting.components, .formatter): axes,
// legend and marker view keep the settings they are given; nothing is drawn.
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Github.Mikephil.Charting.Components;
using Com.Github.Mikephil.Charting.Data;

namespace Com.Github.Mikephil.Charting.Formatter
{
	public interface IYAxisValueFormatter : IJavaObject { }

	public interface IFillFormatter : IJavaObject { }
}

namespace Com.Github.Mikephil.Charting.Components
{
	public abstract class ComponentBase : Java.Lang.Object
	{
		public bool Enabled { get; set; } = true;
		/// <summary>
		/// Any size is kept as given and starts at 0 in this stub; the library clamps a size that
		/// is set to between 6 and 24, converts it from dp to pixels and starts it at 10 dp.
		/// </summary>
		public float TextSize { get; set; }
		public float YOffset { get; set; }
	}

	public abstract class AxisBase : ComponentBase
	{
		public int GridColor { get; set; }
	}

	public class XAxis : AxisBase
	{
		public XAxisPosition Position { get; set; } = XAxisPosition.Top;

		public sealed class XAxisPosition : Java.Lang.Enum
		{
			XAxisPosition () { }
			public static XAxisPosition Top { get; } = new XAxisPosition ();
			public static XAxisPosition Bottom { get; } = new XAxisPosition ();
		}
	}

	public class YAxis : AxisBase
	{
		public YAxis (AxisDependency axis) { Axis = axis; }
		public AxisDependency Axis { get; }
		public Formatter.IYAxisValueFormatter ValueFormatter { get; set; }
		public int LabelCount { get; private set; }
		public bool IsForceLabelsEnabled { get; private set; }
		public bool IsDrawTopYLabelEntryEnabled { get; private set; } = true;
		public YAxisLabelPosition LabelPosition { get; private set; } = YAxisLabelPosition.OutsideChart;
		/// <summary>
		/// Any count is kept as given here and LabelCount starts at 0, unlike the library, which
		/// clamps the count to between 2 and 25 and starts the y axis at 6.
		/// </summary>
		public void SetLabelCount (int count, bool force) { LabelCount = count; IsForceLabelsEnabled = force; }
		public void SetDrawTopYLabelEntry (bool enabled) => IsDrawTopYLabelEntryEnabled = enabled;
		public void SetPosition (YAxisLabelPosition pos) => LabelPosition = pos;

		public sealed class AxisDependency : Java.Lang.Enum
		{
			AxisDependency () { }
			public static AxisDependency Left { get; } = new AxisDependency ();
			public static AxisDependency Right { get; } = new AxisDependency ();
		}

		public sealed class YAxisLabelPosition : Java.Lang.Enum
		{
			YAxisLabelPosition () { }
			public static YAxisLabelPosition OutsideChart { get; } = new YAxisLabelPosition ();
			public static YAxisLabelPosition InsideChart { get; } = new YAxisLabelPosition ();
		}
	}

	public class Legend : ComponentBase
	{
		public LegendPosition Position { get; set; } = LegendPosition.BelowChartLeft;
		public LegendDirection Direction { get; set; } = LegendDirection.LeftToRight;
		public int [] Colors { get; private set; }
		public string [] Labels { get; private set; }

		/// <summary>Shows these entries instead of the data sets' own; one colour to a label.</summary>
		public void SetCustom (int [] colors, string [] labels)
		{
			if (colors.Length != labels.Length)
				throw new Java.Lang.IllegalArgumentException ("colors array and labels array need to be of same size");
			Colors = colors;
			Labels = labels;
		}

		public sealed class LegendPosition : Java.Lang.Enum
		{
			LegendPosition () { }
			public static LegendPosition BelowChartLeft { get; } = new LegendPosition ();
			public static LegendPosition AboveChartLeft { get; } = new LegendPosition ();
		}

		public sealed class LegendDirection : Java.Lang.Enum
		{
			LegendDirection () { }
			public static LegendDirection LeftToRight { get; } = new LegendDirection ();
		}
	}

	/// <summary>The view shown over a highlighted value, inflated from its layout.</summary>
	public abstract class MarkerView : RelativeLayout
	{
		public MarkerView (Context context, int layoutResource) : base (context) { LayoutInflater.From (context).Inflate (layoutResource, this); }
		public abstract int GetXOffset (float xpos);
		public abstract int GetYOffset (float ypos);
		public abstract void RefreshContent (Entry e, Highlight.Highlight highlight);
	}
}
