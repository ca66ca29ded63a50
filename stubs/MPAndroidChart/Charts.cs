// Stand-in for MPAndroidChart 2.x (com.github.mikephil.charting.charts, .highlight, .listener,
// .utils, .renderer, .interfaces.dataprovider): the parts that 001's binding lacks. A chart keeps
// its data, axes, legend, listeners, highlight and view port (offsets, zoom and position in its
// touch matrix), turns touches into the library's gestures and draws nothing; ToString tells what
// it shows.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Com.Github.Mikephil.Charting.Charts;
using Com.Github.Mikephil.Charting.Components;
using Com.Github.Mikephil.Charting.Data;
using Com.Github.Mikephil.Charting.Highlight;
using Com.Github.Mikephil.Charting.Interfaces.Dataprovider;
using Com.Github.Mikephil.Charting.Interfaces.Datasets;
using Com.Github.Mikephil.Charting.Listener;
using Com.Github.Mikephil.Charting.Utils;

namespace Com.Github.Mikephil.Charting.Interfaces.Dataprovider
{
	public interface IChartInterface : IJavaObject
	{
		ChartData Data { get; }
	}

	public interface IBarLineScatterCandleBubbleDataProvider : IChartInterface
	{
		Transformer GetTransformer (YAxis.AxisDependency axis);
	}
}

namespace Com.Github.Mikephil.Charting.Charts
{
	public abstract class Chart : ViewGroup, IChartInterface
	{
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref => JNIEnv.FindClass ("com/github/mikephil/charting/charts/Chart", ref java_class_handle);
		IOnChartValueSelectedListener selectionListener;

		protected Chart (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected Chart (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public ChartData Data { get; set; }
		public XAxis XAxis { get; } = new XAxis ();
		public Legend Legend { get; } = new Legend ();
		public ViewPortHandler ViewPortHandler { get; } = new ViewPortHandler ();
		public ChartHighlighter Highlighter { get; set; }
		public MarkerView MarkerView { get; set; }
		public IOnChartGestureListener OnChartGestureListener { get; set; }
		public bool DragDecelerationEnabled { get; set; } = true;
		public bool HighlightPerTapEnabled { get; set; } = true;
		public string Description { get; private set; }
		public string NoDataTextDescription { get; private set; }
		public Highlight.Highlight Highlighted { get; private set; }
		public void SetDescription (string desc) => Description = desc;
		public void SetNoDataTextDescription (string text) => NoDataTextDescription = text;
		public void SetOnChartValueSelectedListener (IOnChartValueSelectedListener l) => selectionListener = l;
		/// <summary>Nothing to recompute: data ranges are read from the data when asked.</summary>
		public virtual void NotifyDataSetChanged () { }

		/// <summary>Highlights the entry h points at (none for null or no entry), refreshes the marker
		/// view with it and, if asked, tells the selection listener.</summary>
		public void HighlightValue (Highlight.Highlight h, bool callListener)
		{
			var e = h == null ? null : Data?.GetEntryForHighlight (h);
			Highlighted = e == null ? null : h;
			if (e != null)
				MarkerView?.RefreshContent (e, h);
			if (!callListener || selectionListener == null)
				return;
			if (e == null)
				selectionListener.OnNothingSelected ();
			else
				selectionListener.OnValueSelected (e, h.DataSetIndex, h);
		}

		/// <summary>What the chart shows: per kind of data its data sets ("label:" and entry count),
		/// then its custom legend; without data, its no-data text.</summary>
		public override string ToString ()
		{
			if (Data == null)
				return NoDataTextDescription ?? "";
			var kinds = (Data is CombinedData c ? c.AllData : new [] { Data }).Select (d => d.GetType ().Name.Replace ("Data", "").ToLowerInvariant () + " "
				+ string.Join (", ", d.DataSets.Cast<IDataSet> ().Select (s => (string.IsNullOrEmpty (s.Label) ? "" : s.Label + ":") + s.EntryCount)));
			return string.Join ("; ", kinds) + (Legend.Enabled && Legend.Labels != null ? "; legend " + string.Join (" ", Legend.Labels) : "");
		}
	}

	public abstract partial class BarLineChartBase
	{
		internal static new IntPtr class_ref => JNIEnv.FindClass ("com/github/mikephil/charting/charts/BarLineChartBase", ref java_class_handle);

		protected BarLineChartBase (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public YAxis AxisLeft { get; } = new YAxis (YAxis.AxisDependency.Left);
		public YAxis AxisRight { get; } = new YAxis (YAxis.AxisDependency.Right);
		public bool AutoScaleMinMaxEnabled { get; set; }
		public float VisibleXRangeMinimum { get; private set; }
		public void SetVisibleXRangeMinimum (float minXRange) => VisibleXRangeMinimum = minXRange;
		public void SetViewPortOffsets (float left, float top, float right, float bottom) => ViewPortHandler.RestrainViewPort (left, top, right, bottom);
		public Transformer GetTransformer (YAxis.AxisDependency which) => new Transformer (this, which == YAxis.AxisDependency.Left ? AxisLeft : AxisRight);
		public Highlight.Highlight GetHighlightByTouchPoint (float x, float y) => Data == null ? null : Highlighter?.GetHighlight (x, y);
		public void StartHighlight (Highlight.Highlight h) => HighlightValue (h, true);
		public void EndHighlight () => HighlightValue (null, true);

		/// <summary>Scales the view port by scaleX, scaleY about the point (x, y).</summary>
		public void Zoom (float scaleX, float scaleY, float x, float y)
		{
			var v = ViewPortHandler.Values;
			v [0] *= scaleX; v [2] = x + (v [2] - x) * scaleX;
			v [4] *= scaleY; v [5] = y + (v [5] - y) * scaleY;
			ViewPortHandler.MatrixTouch.SetValues (v);
			Invalidate ();
		}

		/// <summary>Scrolls so that the view port starts at xIndex, as far as the data reaches.</summary>
		public void MoveViewToX (float xIndex) => ScrollTo (-xIndex * ViewPortHandler.Values [0] * new Transformer (this, AxisLeft).ContentWidth / Math.Max (1, Data?.XValCount - 1 ?? 1));

		/// <summary>Moves the view port to translation x, kept within the zoomed content.</summary>
		void ScrollTo (float x)
		{
			var v = ViewPortHandler.Values;
			v [2] = Math.Max (-new Transformer (this, AxisLeft).ContentWidth * (v [0] - 1), Math.Min (0, x));
			ViewPortHandler.MatrixTouch.SetValues (v);
			Invalidate ();
		}

		MotionEvent down;
		float downX, spacing;
		float [] saved;
		long lastTap;
		ChartTouchListener.ChartGesture gesture;
		Action longPress;

		/// <summary>The first x index whose place lies in the content area, and the last.</summary>
		public int LowestVisibleXIndex => (int) Math.Max (0, Math.Ceiling (VisibleX (ViewPortHandler.Offsets.Left)));
		public int HighestVisibleXIndex => (int) Math.Min (Data.XValCount - 1, VisibleX (Width - ViewPortHandler.Offsets.Right));

		float VisibleX (float pixel)
		{
			var pts = new [] { pixel, 0f };
			GetTransformer (YAxis.AxisDependency.Left).PixelsToValue (pts);
			return pts [0];
		}

		/// <summary>Touches make the library's gestures for the gesture listener: a touch held for
		/// the long-press time is a long press, one that moves drags the view port along x, a short
		/// one is a single tap, and a second one soon after a double tap (zooms in 1.4 times about
		/// it); a second finger that moves away or closer zooms x by the change of their distance.
		/// The view port changes before the listener is told.</summary>
		public override bool OnTouchEvent (MotionEvent e)
		{
			var l = OnChartGestureListener;
			if (e.Action == MotionEventActions.Down) {
				bool doubleTap = gesture == ChartTouchListener.ChartGesture.SingleTap && Environment.TickCount64 - lastTap < ViewConfiguration.DoubleTapTimeout;
				down = e;
				downX = ViewPortHandler.Values [2];
				l?.OnChartGestureStart (e, gesture = ChartTouchListener.ChartGesture.None);
				if (doubleTap) {
					gesture = ChartTouchListener.ChartGesture.DoubleTap;
					Zoom (1.4f, 1.4f, e.GetX (), e.GetY ());
					ScrollTo (ViewPortHandler.Values [2]);
					l?.OnChartDoubleTapped (e);
				} else
					PostDelayed (longPress = () => { gesture = ChartTouchListener.ChartGesture.LongPress; l?.OnChartLongPressed (down); }, ViewConfiguration.LongPressTimeout);
				return true;
			}
			if (down == null)
				return false;
			float dx = e.GetX () - down.GetX (), dy = e.GetY () - down.GetY ();
			if (e.Action == MotionEventActions.PointerDown && e.PointerCount == 2) {
				RemoveCallbacks (longPress);
				gesture = ChartTouchListener.ChartGesture.XZoom;
				spacing = Math.Abs (e.GetX (1) - e.GetX (0));
				saved = ViewPortHandler.Values;
			} else if (e.Action == MotionEventActions.PointerUp)
				saved = null;
			else if (e.Action == MotionEventActions.Move && gesture == ChartTouchListener.ChartGesture.XZoom) {
				if (saved == null || e.PointerCount < 2)
					return true;
				float scale = Math.Max (1, saved [0] * Math.Abs (e.GetX (1) - e.GetX (0)) / spacing) / saved [0];
				ViewPortHandler.MatrixTouch.SetValues (saved);
				Zoom (scale, 1, (e.GetX (0) + e.GetX (1)) / 2, 0);
				ScrollTo (ViewPortHandler.Values [2]);
				l?.OnChartScale (e, scale, 1);
			} else if (e.Action == MotionEventActions.Move && (gesture == ChartTouchListener.ChartGesture.Drag || gesture == ChartTouchListener.ChartGesture.None && Math.Abs (dx) > ViewConfiguration.Get (Context).ScaledTouchSlop)) {
				RemoveCallbacks (longPress);
				gesture = ChartTouchListener.ChartGesture.Drag;
				ScrollTo (downX + dx);
				l?.OnChartTranslate (e, dx, dy);
			} else if (e.Action == MotionEventActions.Up || e.Action == MotionEventActions.Cancel) {
				RemoveCallbacks (longPress);
				if (gesture == ChartTouchListener.ChartGesture.None && e.Action == MotionEventActions.Up) {
					gesture = ChartTouchListener.ChartGesture.SingleTap;
					lastTap = Environment.TickCount64;
					l?.OnChartSingleTapped (e);
				}
				l?.OnChartGestureEnd (e, gesture);
				down = null;
			}
			return true;
		}
	}

	public class CombinedChart : BarLineChartBase
	{
		public CombinedChart (Context context, IAttributeSet attrs) : base (context, attrs) { }
	}

	public abstract class PieRadarChartBase : Chart
	{
		protected PieRadarChartBase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public abstract float Radius { get; }
		protected abstract float RequiredBaseOffset { get; }
		protected abstract float RequiredLegendOffset { get; }
		public abstract int GetIndexForAngle (float angle);
		protected abstract float [] GetMarkerPosition (Entry e, Highlight.Highlight h);
	}
}

namespace Com.Github.Mikephil.Charting.Highlight
{
	public class Highlight : Java.Lang.Object
	{
		public Highlight (int xIndex, int dataSetIndex) { XIndex = xIndex; DataSetIndex = dataSetIndex; }
		public int XIndex { get; }
		public int DataSetIndex { get; }
	}

	/// <summary>Finds what a touch point highlights: the x index under it, then of the data sets with
	/// a value there the one nearest to it in y.</summary>
	public class ChartHighlighter : Java.Lang.Object
	{
		public ChartHighlighter (IBarLineScatterCandleBubbleDataProvider chart) { MChart = chart; }

		protected IBarLineScatterCandleBubbleDataProvider MChart { get; set; }

		public virtual Highlight GetHighlight (float x, float y)
		{
			int xIndex = GetXIndex (x);
			int dataSetIndex = xIndex == -int.MaxValue ? xIndex : GetDataSetIndex (xIndex, x, y);
			return dataSetIndex == -int.MaxValue ? null : new Highlight (xIndex, dataSetIndex);
		}

		protected virtual int GetXIndex (float x)
		{
			var pts = new [] { x, 0f };
			MChart.GetTransformer (YAxis.AxisDependency.Left).PixelsToValue (pts);
			return (int) Math.Round (pts [0]);
		}

		protected virtual int GetDataSetIndex (int xIndex, float x, float y)
			=> GetSelectionDetailsAtIndex (xIndex).OrderBy (d => Math.Abs (d.Val - y)).FirstOrDefault ()?.DataSetIndex ?? -int.MaxValue;

		protected virtual IList<SelectionDetail> GetSelectionDetailsAtIndex (int xIndex)
		{
			var details = new List<SelectionDetail> ();
			var sets = MChart.Data.DataSets;
			for (int i = 0; i < sets.Count; i++) {
				var set = (IDataSet) sets [i];
				var pts = new [] { xIndex, set.GetYValForXIndex (xIndex) };
				if (!set.HighlightEnabled || float.IsNaN (pts [1]))
					continue;
				MChart.GetTransformer (set.AxisDependency).PointValuesToPixel (pts);
				details.Add (new SelectionDetail (pts [1], i, set));
			}
			return details;
		}
	}

	public class CombinedHighlighter : ChartHighlighter
	{
		public CombinedHighlighter (IBarLineScatterCandleBubbleDataProvider chart) : base (chart) { }
	}
}

namespace Com.Github.Mikephil.Charting.Listener
{
	public abstract class ChartTouchListener : Java.Lang.Object
	{
		public sealed class ChartGesture : Java.Lang.Enum
		{
			ChartGesture () { }
			public static ChartGesture None { get; } = new ChartGesture ();
			public static ChartGesture Drag { get; } = new ChartGesture ();
			public static ChartGesture SingleTap { get; } = new ChartGesture ();
			public static ChartGesture LongPress { get; } = new ChartGesture ();
			public static ChartGesture XZoom { get; } = new ChartGesture ();
			public static ChartGesture DoubleTap { get; } = new ChartGesture ();
		}
	}

	public interface IOnChartGestureListener : IJavaObject
	{
		void OnChartDoubleTapped (MotionEvent me);
		void OnChartGestureEnd (MotionEvent me, ChartTouchListener.ChartGesture lastPerformedGesture);
		void OnChartGestureStart (MotionEvent me, ChartTouchListener.ChartGesture lastPerformedGesture);
		void OnChartLongPressed (MotionEvent me);
		void OnChartScale (MotionEvent me, float scaleX, float scaleY);
		void OnChartSingleTapped (MotionEvent me);
		void OnChartTranslate (MotionEvent me, float dX, float dY);
	}

	public interface IOnChartValueSelectedListener : IJavaObject
	{
		void OnNothingSelected ();
		void OnValueSelected (Entry e, int dataSetIndex, Highlight.Highlight h);
	}

	public interface IOnDrawListener : IJavaObject { }
}

namespace Com.Github.Mikephil.Charting.Renderer
{
	public abstract class Renderer : Java.Lang.Object { }

	public class YAxisRenderer : Renderer { }
}

namespace Com.Github.Mikephil.Charting.Utils
{
	public abstract class Utils : Java.Lang.Object
	{
		protected Utils (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	/// <summary>The chart's content offsets and its touch matrix (scale x [0], translation x [2],
	/// scale y [4], translation y [5]).</summary>
	public class ViewPortHandler : Java.Lang.Object
	{
		public Matrix MatrixTouch { get; } = new Matrix ();
		public RectF Offsets { get; } = new RectF ();
		internal float [] Values { get { var v = new float [9]; MatrixTouch.GetValues (v); return v; } }
		public void RestrainViewPort (float offsetLeft, float offsetTop, float offsetRight, float offsetBottom) => Offsets.Set (offsetLeft, offsetTop, offsetRight, offsetBottom);

		public Matrix Refresh (Matrix newMatrix, View chart, bool invalidate)
		{
			var v = new float [9];
			newMatrix.GetValues (v);
			MatrixTouch.SetValues (v);
			if (invalidate)
				chart.Invalidate ();
			return MatrixTouch;
		}
	}

	/// <summary>Maps values (x index, y) of one axis to pixels of the chart and back: the data's x
	/// range and the axis' y range fill the content area, which the touch matrix then scales and
	/// moves.</summary>
	public class Transformer : Java.Lang.Object
	{
		readonly BarLineChartBase chart;
		readonly YAxis axis;

		public Transformer (BarLineChartBase chart, YAxis axis) { this.chart = chart; this.axis = axis; }

		RectF Offsets => chart.ViewPortHandler.Offsets;
		internal float ContentWidth => Math.Max (1, chart.Width - Offsets.Left - Offsets.Right);
		float ContentHeight => Math.Max (1, chart.Height - Offsets.Top - Offsets.Bottom);
		float XRange => Math.Max (1, chart.Data.XValCount - 1);
		IEnumerable<IDataSet> Sets => chart.Data.DataSets.Cast<IDataSet> ().Where (s => s.AxisDependency == axis.Axis && s.EntryCount > 0);
		float YMin => Sets.Select (s => s.YMin).DefaultIfEmpty ().Min ();
		float YRange => Math.Max (float.Epsilon, Sets.Select (s => s.YMax).DefaultIfEmpty ().Max () - YMin);

		public void PointValuesToPixel (float [] pts)
		{
			var v = chart.ViewPortHandler.Values;
			for (int i = 0; i + 1 < pts.Length; i += 2) {
				pts [i] = Offsets.Left + pts [i] * ContentWidth / XRange * v [0] + v [2];
				pts [i + 1] = Offsets.Top + (1 - (pts [i + 1] - YMin) / YRange) * ContentHeight * v [4] + v [5];
			}
		}

		public void PixelsToValue (float [] pts)
		{
			var v = chart.ViewPortHandler.Values;
			for (int i = 0; i + 1 < pts.Length; i += 2) {
				pts [i] = (pts [i] - Offsets.Left - v [2]) / v [0] * XRange / ContentWidth;
				pts [i + 1] = YMin + (1 - (pts [i + 1] - Offsets.Top - v [5]) / v [4] / ContentHeight) * YRange;
			}
		}
	}
}
