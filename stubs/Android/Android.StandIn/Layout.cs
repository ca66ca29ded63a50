// Stand-in for Android's layout traversal: for each shown window, adapter views (re)build their
// rows, every visible view gets a frame inside its parent (size from its layout params, else the
// parent's), OnSizeChanged/OnMeasure/OnLayout run, then GlobalLayout listeners are told. Nothing is
// measured from content: positions are not meaningful, sizes are only non-zero.
using System.Collections.Generic;
using System.Linq;
using Android.Views;

namespace Android.StandIn
{
	static class Layout
	{
		internal static bool Running;

		internal static void Pass ()
		{
			var roots = Host.Roots ().ToList ();
			Running = true;
			try {
				foreach (var root in roots)
					Lay (root, 0, 0, Phone.Width, Phone.Height);
			} finally {
				Running = false;
			}
			foreach (var root in roots)
				foreach (var v in Tree (root).ToList ())
					v.ViewTreeObserverIfAny?.DispatchGlobalLayout ();
		}

		static void Lay (View v, int left, int top, int width, int height)
		{
			if (v.Visibility == ViewStates.Gone)
				return;
			var lp = v.LayoutParameters;
			int w = lp != null && lp.Width > 0 ? lp.Width : width;
			int h = lp != null && lp.Height > 0 ? lp.Height : lp != null && lp.Height == -2 && !(v is ViewGroup) ? (int) (48 * Phone.Density) : height;
			(v as ViewGroup)?.LayoutChildren ();
			v.Layout (left, top, left + w, top + h);
			if (v is ViewGroup g)
				foreach (var child in g.Children.ToList ())
					Lay (child, 0, 0, w, h);
		}

		internal static IEnumerable<View> Tree (View v)
		{
			yield return v;
			if (v is ViewGroup g)
				foreach (var child in g.Children.ToList ())
					foreach (var d in Tree (child))
						yield return d;
		}
	}
}
