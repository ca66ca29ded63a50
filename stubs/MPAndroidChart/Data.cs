// Stand-in for MPAndroidChart 2.x (com.github.mikephil.charting.data, .interfaces.datasets): the
// parts of the library's data classes that 001's binding lacks. Entries and data sets keep their
// values, colours and labels and give their y range and counts from them; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Runtime;
using Com.Github.Mikephil.Charting.Components;
using Com.Github.Mikephil.Charting.Formatter;
using Com.Github.Mikephil.Charting.Interfaces.Datasets;

namespace Com.Github.Mikephil.Charting.Interfaces.Datasets
{
	public interface IDataSet : IJavaObject
	{
		string Label { get; }
		int EntryCount { get; }
		float YMin { get; }
		float YMax { get; }
		YAxis.AxisDependency AxisDependency { get; }
		bool HighlightEnabled { get; }
		float GetYValForXIndex (int xIndex);
		Java.Lang.Object GetEntryForXIndex (int xIndex);
	}

	public interface ILineScatterCandleRadarDataSet : IBarLineScatterCandleBubbleDataSet { }

	public interface ILineRadarDataSet : ILineScatterCandleRadarDataSet { }
}

namespace Com.Github.Mikephil.Charting.Data
{
	public class Entry : Java.Lang.Object
	{
		public Entry (float val, int xIndex) { Val = val; XIndex = xIndex; }
		public float Val { get; set; }
		public int XIndex { get; set; }
	}

	public class BarEntry : Entry
	{
		public BarEntry (float val, int xIndex) : base (val, xIndex) { }
	}

	/// <summary>A candle; its value is the middle of its shadow.</summary>
	public class CandleEntry : Entry
	{
		public CandleEntry (int xIndex, float shadowH, float shadowL, float open, float close) : base ((shadowH + shadowL) / 2, xIndex)
		{
			High = shadowH; Low = shadowL; Open = open; Close = close;
		}
		public float High { get; set; }
		public float Low { get; set; }
		public float Open { get; set; }
		public float Close { get; set; }
	}

	public abstract class BaseDataSet : Java.Lang.Object, IDataSet
	{
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref => JNIEnv.FindClass ("com/github/mikephil/charting/data/BaseDataSet", ref java_class_handle);

		protected BaseDataSet (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		protected BaseDataSet (string label) { Label = label; }

		public string Label { get; set; }
		/// <summary>
		/// Starts empty in this stub; the library starts every data set with one default colour, so
		/// a data set here has no colour until one is set.
		/// </summary>
		public IList<int> Colors { get; } = new List<int> ();
		public YAxis.AxisDependency AxisDependency { get; set; } = YAxis.AxisDependency.Left;
		public bool HighlightEnabled { get; set; } = true;
		public bool IsDrawValuesEnabled { get; private set; } = true;
		public void SetColor (int color, int alpha) { Colors.Clear (); Colors.Add (alpha << 24 | color & 0xffffff); }
		public void SetDrawValues (bool enabled) => IsDrawValuesEnabled = enabled;

		public abstract int EntryCount { get; }
		public abstract float YMin { get; }
		public abstract float YMax { get; }
		public abstract void CalcMinMax (int start, int end);
		public abstract bool AddEntry (Java.Lang.Object e);
		public abstract void AddEntryOrdered (Java.Lang.Object e);
		public abstract bool RemoveEntry (Java.Lang.Object e);
		public abstract void Clear ();
		public abstract Java.Lang.Object GetEntryForIndex (int index);
		public abstract Java.Lang.Object GetEntryForXIndex (int xIndex);
		public abstract Java.Lang.Object GetEntryForXIndex (int xIndex, DataSet.Rounding rounding);
		public abstract int GetEntryIndex (Java.Lang.Object e);
		public abstract int GetEntryIndex (int xIndex, DataSet.Rounding rounding);
		public abstract float GetYValForXIndex (int xIndex);
	}

	/// <summary>A data set holding its entries; its y range is that of the entries it was last
	/// computed over (all of them after each change).</summary>
	public abstract class DataSet : BaseDataSet
	{
		float yMin, yMax;

		protected DataSet (IEnumerable<Entry> yVals, string label) : base (label)
		{
			YVals = yVals.ToList ();
			Changed ();
		}

		public IList<Entry> YVals { get; }
		public override int EntryCount => YVals.Count;
		public override float YMin => yMin;
		public override float YMax => yMax;
		protected virtual float Low (Entry e) => e.Val;
		protected virtual float High (Entry e) => e.Val;
		void Changed () => CalcMinMax (0, YVals.Count - 1);

		public override void CalcMinMax (int start, int end)
		{
			var range = YVals.Skip (start).Take (end - start + 1).Where (e => !float.IsNaN (e.Val)).ToList ();
			yMin = range.Count == 0 ? 0 : range.Min (Low);
			yMax = range.Count == 0 ? 0 : range.Max (High);
		}

		public override bool AddEntry (Java.Lang.Object e) { YVals.Add ((Entry) e); Changed (); return true; }
		public override bool RemoveEntry (Java.Lang.Object e) { bool removed = YVals.Remove ((Entry) e); Changed (); return removed; }
		public override void Clear () { YVals.Clear (); Changed (); }

		public override void AddEntryOrdered (Java.Lang.Object e)
		{
			var entry = (Entry) e;
			int i = YVals.Count;
			while (i > 0 && YVals [i - 1].XIndex > entry.XIndex)
				i--;
			YVals.Insert (i, entry);
			Changed ();
		}

		public override Java.Lang.Object GetEntryForIndex (int index) => YVals [index];
		public override int GetEntryIndex (Java.Lang.Object e) => YVals.IndexOf ((Entry) e);
		public override Java.Lang.Object GetEntryForXIndex (int xIndex) => GetEntryForXIndex (xIndex, Rounding.Closest);
		public override Java.Lang.Object GetEntryForXIndex (int xIndex, Rounding rounding) => GetEntryIndex (xIndex, rounding) is int i && i >= 0 ? YVals [i] : null;
		public override float GetYValForXIndex (int xIndex) => GetEntryForXIndex (xIndex) is Entry e && e.XIndex == xIndex ? e.Val : float.NaN;

		/// <summary>The entry at xIndex, else the nearest one on the side that rounding asks for.</summary>
		public override int GetEntryIndex (int xIndex, Rounding rounding)
		{
			int best = -1;
			for (int i = 0; i < YVals.Count; i++) {
				int d = YVals [i].XIndex - xIndex;
				if (d == 0)
					return i;
				if ((rounding == Rounding.Up ? d > 0 : rounding == Rounding.Down ? d < 0 : true) && (best < 0 || Math.Abs (d) < Math.Abs (YVals [best].XIndex - xIndex)))
					best = i;
			}
			return best;
		}

		public sealed class Rounding : Java.Lang.Enum
		{
			Rounding () { }
			public static Rounding Up { get; } = new Rounding ();
			public static Rounding Down { get; } = new Rounding ();
			public static Rounding Closest { get; } = new Rounding ();
		}
	}

	public abstract class BarLineScatterCandleBubbleDataSet : DataSet, IBarLineScatterCandleBubbleDataSet
	{
		protected BarLineScatterCandleBubbleDataSet (IEnumerable<Entry> yVals, string label) : base (yVals, label) { }
		/// <summary>
		/// Starts at 0 here, unlike the library, which starts it at a colour of its own.
		/// </summary>
		public int HighLightColor { get; set; }
	}

	public abstract class LineScatterCandleRadarDataSet : BarLineScatterCandleBubbleDataSet, ILineScatterCandleRadarDataSet
	{
		protected LineScatterCandleRadarDataSet (IEnumerable<Entry> yVals, string label) : base (yVals, label) { }
	}

	public abstract class LineRadarDataSet : LineScatterCandleRadarDataSet, ILineRadarDataSet
	{
		protected LineRadarDataSet (IEnumerable<Entry> yVals, string label) : base (yVals, label) { }
	}

	public class LineDataSet : LineRadarDataSet, ILineDataSet
	{
		public LineDataSet (IList<Entry> yVals, string label) : base (yVals, label) { }
		public int CircleColor { get; set; }
		public int CircleHoleColor { get; set; }
		/// <summary>
		/// Circle radius and cubic intensity start at 0 here; the library starts them at 8 and 0.2
		/// and clamps an intensity that is set to between 0.05 and 1.
		/// </summary>
		public float CircleRadius { get; set; }
		public float CubicIntensity { get; set; }
		public DashPathEffect DashPathEffect { get; set; }
		public IFillFormatter FillFormatter { get; set; }
		public bool IsDashedLineEnabled => DashPathEffect != null;
		public bool IsDrawCircleHoleEnabled { get; private set; } = true;
		public bool IsDrawCirclesEnabled { get; private set; } = true;
		public bool IsDrawCubicEnabled { get; private set; }
		public bool IsDrawSteppedEnabled { get; set; }
		/// <summary>
		/// The index is ignored here and one colour serves every circle; the library keeps a list
		/// of circle colours and picks one by index modulo its length.
		/// </summary>
		public int GetCircleColor (int index) => CircleColor;
		public void SetDrawCircleHole (bool enabled) => IsDrawCircleHoleEnabled = enabled;
		public void SetDrawCircles (bool enabled) => IsDrawCirclesEnabled = enabled;
		public void SetDrawCubic (bool enabled) => IsDrawCubicEnabled = enabled;
	}

	/// <summary>Candles; their y range runs from the lowest low to the highest high.</summary>
	public class CandleDataSet : LineScatterCandleRadarDataSet, ICandleDataSet
	{
		public CandleDataSet (IList<CandleEntry> yVals, string label) : base (yVals, label) { }
		public int IncreasingColor { get; set; }
		public int DecreasingColor { get; set; }
		public int NeutralColor { get; set; }
		public int ShadowColor { get; set; }
		public bool ShadowColorSameAsCandle { get; set; }
		/// <summary>
		/// Shadow width and bar space start at 0 here, where the library starts them at 3 and 0.1.
		/// </summary>
		public float ShadowWidth { get; set; }
		public float BarSpace { get; set; }
		public bool ShowCandleBar { get; set; } = true;
		public Paint.Style IncreasingPaintStyle { get; set; } = Paint.Style.Stroke;
		public Paint.Style DecreasingPaintStyle { get; set; } = Paint.Style.Fill;
		protected override float Low (Entry e) => ((CandleEntry) e).Low;
		protected override float High (Entry e) => ((CandleEntry) e).High;
	}

	/// <summary>Bars of one value each (no stacks).</summary>
	public class BarDataSet : BarLineScatterCandleBubbleDataSet, IBarDataSet
	{
		public BarDataSet (IList<BarEntry> yVals, string label) : base (yVals, label) { }
		public int BarShadowColor { get; set; }
		/// <summary>
		/// Bar space and highlight alpha start at 0 here; the library starts them at 0.15 and 120.
		/// </summary>
		public float BarSpace { get; set; }
		public int HighLightAlpha { get; set; }
		/// <summary>
		/// Never stacked in this stub, with a stack size of 1 and no stack labels; the library
		/// stacks a bar data set whose entries hold several values.
		/// </summary>
		public bool IsStacked => false;
		public int StackSize => 1;
		public string [] GetStackLabels () => new string [0];
	}

	/// <summary>The x labels and the data sets of one kind of chart; its y range and entry count are
	/// those of its data sets.</summary>
	public abstract class ChartData : Java.Lang.Object
	{
		protected ChartData (IList<string> xVals, IEnumerable dataSets)
		{
			XVals = xVals;
			foreach (Java.Lang.Object d in dataSets ?? new object [0])
				AddDataSet (d);
		}

		public IList<string> XVals { get; }
		public int XValCount => XVals.Count;
		public virtual IList<Java.Lang.Object> DataSets { get; } = new List<Java.Lang.Object> ();
		public int DataSetCount => DataSets.Count;
		IEnumerable<IDataSet> Filled => DataSets.Cast<IDataSet> ().Where (s => s.EntryCount > 0);
		public float YMin => Filled.Select (s => s.YMin).DefaultIfEmpty ().Min ();
		public float YMax => Filled.Select (s => s.YMax).DefaultIfEmpty ().Max ();
		public void AddDataSet (Java.Lang.Object d) { if (d != null) DataSets.Add (d); }
		public Java.Lang.Object GetDataSetByIndex (int index) => index >= 0 && index < DataSetCount ? DataSets [index] : null;
		public Entry GetEntryForHighlight (Highlight.Highlight h) => (GetDataSetByIndex (h.DataSetIndex) as IDataSet)?.GetEntryForXIndex (h.XIndex) as Entry;
	}

	public abstract class BarLineScatterCandleBubbleData : ChartData
	{
		protected BarLineScatterCandleBubbleData (IList<string> xVals = null, IEnumerable dataSets = null) : base (xVals, dataSets) { }
	}

	public class LineData : BarLineScatterCandleBubbleData
	{
		public LineData (IList<string> xVals) : base (xVals) { }
		public LineData (IList<string> xVals, ILineDataSet dataSet) : base (xVals, new [] { dataSet }) { }
		public LineData (IList<string> xVals, IList<ILineDataSet> dataSets) : base (xVals, dataSets) { }
	}

	public class BarData : BarLineScatterCandleBubbleData
	{
		public BarData (IList<string> xVals) : base (xVals) { }
	}

	public class CandleData : BarLineScatterCandleBubbleData
	{
		public CandleData (IList<string> xVals, ICandleDataSet dataSet) : base (xVals, new [] { dataSet }) { }
	}

	public class BubbleData : BarLineScatterCandleBubbleData { }

	public class ScatterData : BarLineScatterCandleBubbleData { }

	/// <summary>Line, bar, candle and bubble data on one chart. Its data sets are theirs, in the
	/// order the data were set, so a highlight's data set index counts across them.</summary>
	public class CombinedData : BarLineScatterCandleBubbleData
	{
		readonly List<ChartData> all = new List<ChartData> ();

		public CombinedData (IList<string> xVals) : base (xVals) { }

		public IList<ChartData> AllData => all;
		public override IList<Java.Lang.Object> DataSets => all.SelectMany (d => d.DataSets).ToList ();
		public LineData LineData => all.OfType<LineData> ().FirstOrDefault ();
		public BarData BarData => all.OfType<BarData> ().FirstOrDefault ();
		public CandleData CandleData => all.OfType<CandleData> ().FirstOrDefault ();
		public BubbleData BubbleData => all.OfType<BubbleData> ().FirstOrDefault ();
		public void SetData (LineData data) => Set (LineData, data);
		public void SetData (BarData data) => Set (BarData, data);
		public void SetData (CandleData data) => Set (CandleData, data);
		public void SetData (BubbleData data) => Set (BubbleData, data);

		void Set (ChartData old, ChartData data)
		{
			if (old == null)
				all.Add (data);
			else
				all [all.IndexOf (old)] = data;
			all.Remove (null);
		}
	}
}
