// The device: plays the phone and its user for the app (there is no Android phone here). It starts
// the app through the Android stand-in's Host (its [Application] class, OnCreate, then the
// MainLauncher activity) and takes one command a line from standard input. Each command runs on
// the UI thread; then posted and network work settles and what happened is printed: toasts,
// dialogs, screens started and finished, other apps' requests. `screen` prints the top window,
// one line per shown view (type, id, text or image, [x] checked, disabled, selected, a text colour
// set by code), rows of lists, recyclers, pagers and tabs as "#N", indented under their view.
// Commands read from a pipe are echoed as "> command" before their output.
//   screen | tap ID [N] | type ID TEXT | back | refresh ID | scroll ID | drag ID FROM TO
//   pick FILE | cancel | wait MS | quit        (pick/cancel: answer the gallery, camera or crop)
//   download N FILE                            (the download manager finishes download #N with FILE)
//   press ID N | release ID | pan ID DX | pinch ID FACTOR | doubletap ID
//                                              (a finger on a chart: held at entry N, let go; drag DX
//                                               pixels; two fingers spread by FACTOR; two quick taps;
//                                               `screen` shows a chart's zoom, entries in view, highlight)
// Options: --data DIR, the app's data folder (default: a new temp folder per run).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.StandIn;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Com.Github.Mikephil.Charting.Charts;
using Com.Github.Mikephil.Charting.Components;
using Com.Selvanor.Android.Dslv;

static class Device
{
	static void Main (string [] args)
	{
		int data = Array.IndexOf (args, "--data");
		Host.Start (data >= 0 && data + 1 < args.Length ? args [data + 1] : null, typeof (TraderMobileDroid.App).Assembly);
		Settle ();
		string line;
		while ((line = Console.ReadLine ()?.Trim ()) != null && line != "quit") {
			if (line == "")
				continue;
			if (Console.IsInputRedirected)
				Console.WriteLine ("> " + line);
			try {
				Command (line);
			} catch (Exception e) when (Host.ThrownByApp (e)) {
				Console.WriteLine ("crash: " + e);
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
			Settle ();
		}
	}

	static void Settle ()
	{
		if (!Host.WaitForIdle ())
			Console.WriteLine ("(still busy)");
		foreach (var e in Host.TakeEvents ())
			Console.WriteLine (e.StartsWith ("crash: ") ? e : e.Replace ("\n", "\\n"));
	}

	static void Command (string line)
	{
		var w = line.Split (' ', 3, StringSplitOptions.RemoveEmptyEntries);
		string arg = w.Length > 1 ? w [1] : null, rest = w.Length > 2 ? w [2] : null;
		switch (w [0]) {
		case "screen":
			Host.Run (Screen);
			return;
		case "back":
			Host.Back ();
			return;
		case "wait":
			Thread.Sleep (int.Parse (arg));
			return;
		case "pick":
		case "cancel":
			var request = Host.Requests.LastOrDefault (r => r.WantsResult) ?? throw new ArgumentException ("no request to answer");
			Host.Answer (request, w [0] == "pick", w [0] == "pick" ? line.Substring (5).Trim () : null);
			return;
		case "download":
			Host.CompleteDownload (long.Parse (arg), rest);
			return;
		}
		var view = Host.Find (arg ?? "") ?? throw new ArgumentException ("no view " + arg);
		bool taken;
		switch (w [0]) {
		case "tap":
			taken = Host.Tap (view, rest == null ? (int?) null : int.Parse (rest));
			break;
		case "type":
			taken = Host.Type (view, rest ?? "");
			break;
		case "refresh":
			taken = Host.Refresh (view);
			break;
		case "scroll":
			Host.ScrollToEnd (view);
			return;
		case "drag":
			var n = (rest ?? "").Split (' ').Select (int.Parse).ToArray ();
			var listener = Host.GetJavaProperty (view, "DropListener") as DragSortListView.IDropListener;
			if (taken = listener != null)
				Host.Run (() => listener.Drop (n [0], n [1]));
			break;
		case "press":
		case "release":
		case "pan":
		case "pinch":
		case "doubletap":
			taken = TouchChart (w [0], view as BarLineChartBase ?? throw new ArgumentException (arg + " is not a chart"), rest);
			break;
		default:
			throw new ArgumentException ("unknown command " + w [0]);
		}
		if (!taken)
			Console.WriteLine ("nothing takes the " + w [0]);
	}

	static float [] finger;

	/// <summary>A finger or two on a chart, as a user touches it: held on entry N (the long-press
	/// time passes) until released, dragged dx pixels across the middle, two fingers a quarter of
	/// the width apart moved to factor times that, or two quick taps in the middle.</summary>
	static bool TouchChart (string command, BarLineChartBase chart, string rest)
	{
		float x = Host.Run (() => chart.Width) / 2f, y = Host.Run (() => chart.Height) / 2f, d = x / 4;
		switch (command) {
		case "press":
			var pts = new [] { int.Parse (rest ?? throw new ArgumentException ("press ID N")), 0f };
			if (Host.Run (() => chart.Data) == null)
				throw new ArgumentException ("the chart shows no entries");
			Host.Run (() => chart.GetTransformer (YAxis.AxisDependency.Left).PointValuesToPixel (pts));
			if (pts [0] < 0 || pts [0] > 2 * x)
				throw new ArgumentException ("entry " + rest + " is not in view");
			finger = new [] { pts [0], y };
			if (!Host.Touch (chart, MotionEventActions.Down, finger))
				return false;
			Thread.Sleep (ViewConfiguration.LongPressTimeout + 100);
			return true;
		case "release":
			return Host.Touch (chart, MotionEventActions.Up, finger ?? new [] { x, y });
		case "pan":
			float dx = float.Parse (rest ?? throw new ArgumentException ("pan ID DX"));
			return Host.Touch (chart, MotionEventActions.Down, x, y) && Host.Touch (chart, MotionEventActions.Move, x + dx, y)
				&& Host.Touch (chart, MotionEventActions.Up, x + dx, y);
		case "pinch":
			float f = float.Parse (rest ?? throw new ArgumentException ("pinch ID FACTOR"));
			return Host.Touch (chart, MotionEventActions.Down, x - d, y) && Host.Touch (chart, MotionEventActions.PointerDown, x - d, y, x + d, y)
				&& Host.Touch (chart, MotionEventActions.Move, x - d * f, y, x + d * f, y) && Host.Touch (chart, MotionEventActions.PointerUp, x - d * f, y, x + d * f, y)
				&& Host.Touch (chart, MotionEventActions.Up, x - d * f, y);
		default:
			return Host.Touch (chart, MotionEventActions.Down, x, y) && Host.Touch (chart, MotionEventActions.Up, x, y)
				&& Host.Touch (chart, MotionEventActions.Down, x, y) && Host.Touch (chart, MotionEventActions.Up, x, y);
		}
	}

	static void Screen ()
	{
		var top = Host.Screens.LastOrDefault ();
		Console.WriteLine (top == null ? "no screen" : top.Kind + " " + top.Owner.GetType ().Name);
		if (top != null)
			Print (top.Root, "  ", null);
	}

	static void Print (View v, string indent, string row)
	{
		if (!Host.IsOnScreen (v))
			return;
		var line = Describe (v);
		if (row != null || line != null) {
			Console.WriteLine (indent + (row + line).Trim ());
			indent += "  ";
		}
		if (v is TabLayout tabs) {
			for (int i = 0; i < tabs.TabCount; i++) {
				var tab = tabs.GetTabAt (i);
				Console.WriteLine (indent + "#" + i + (tab.CustomView == null ? " " + Quote (tab.Text) : "") + (i == tabs.SelectedTabPosition ? " selected" : ""));
				if (tab.CustomView != null)
					Print (tab.CustomView, indent + "  ", null);
			}
		} else if (v is ViewGroup g && !(v is Chart))
			for (int i = 0; i < g.ChildCount; i++) {
				var child = g.GetChildAt (i);
				int? n = g is AdapterView ? i : g is RecyclerView r ? r.GetChildAdapterPosition (child) : g is ViewPager p ? p.CurrentItem : (int?) null;
				Print (child, indent, n == null ? null : "#" + n + " ");
			}
	}

	/// <summary>Type, id and state of a view; null for a plain unnamed layout or picture.</summary>
	static string Describe (View v)
	{
		var s = new List<string> ();
		if (v.Id != -1 && Host.IdName (v.Id) is string id)
			s.Add (id);
		switch (v) {
		case Chart chart:
			s.Add ("[" + chart + "]" + ChartView (chart));
			break;
		case WebView web:
			s.Add (web.Url ?? "");
			break;
		case SeekBar seek:
			s.Add (seek.Progress + "/" + seek.Max);
			break;
		case ImageView image when image.ImageUri != null:
			s.Add ("<" + image.ImageUri + ">");
			break;
		case ImageView image when image.ImageResource != 0:
			s.Add ("@drawable/" + typeof (TraderMobileDroid.Resource.Drawable).GetFields ().FirstOrDefault (f => (int) f.GetValue (null) == image.ImageResource)?.Name);
			break;
		case EditText edit when edit.Text == "" && !string.IsNullOrEmpty (edit.Hint):
			s.Add ("hint " + Quote (edit.Hint));
			break;
		case TextView text when text.Text != "":
			s.Add (Quote (text.Text));
			break;
		}
		if (v is ICheckable c)
			s.Add (c.Checked ? "[x]" : "[ ]");
		if (!v.Enabled)
			s.Add ("disabled");
		if (v.Selected)
			s.Add ("selected");
		if (v.Activated)
			s.Add ("activated");
		if (v is TextView coloured && coloured.TextColors.DefaultColor.ToArgb () != Android.Graphics.Color.Black.ToArgb ())
			s.Add ("colour " + coloured.TextColors.DefaultColor);
		return s.Count == 0 ? null : v.GetType ().Name + " " + string.Join (" ", s);
	}

	/// <summary>What a user sees of a chart with data: its zoom (x and y), the entries in view,
	/// the highlighted one and the marker's text over it.</summary>
	static string ChartView (Chart chart)
	{
		if (!(chart is BarLineChartBase c) || c.Data == null)
			return "";
		var v = new float [9];
		c.ViewPortHandler.MatrixTouch.GetValues (v);
		var s = $" zoom {v [0]:0.##}x{v [4]:0.##} entries {c.LowestVisibleXIndex}-{c.HighestVisibleXIndex}";
		if (c.Highlighted != null)
			s += " highlight " + c.Highlighted.XIndex + (c.MarkerView == null ? "" : " marker " + Quote (string.Join (" ", Texts (c.MarkerView))));
		return s;
	}

	static IEnumerable<string> Texts (View v) => v is TextView t ? new [] { t.Text }
		: v is ViewGroup g ? Enumerable.Range (0, g.ChildCount).SelectMany (i => Texts (g.GetChildAt (i))) : Enumerable.Empty<string> ();

	static string Quote (string text) => "\"" + text?.Replace ("\n", "\\n") + "\"";
}
