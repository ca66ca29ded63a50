// The device's side of the Android stand-in: what a phone's system does around an app (start it,
// stack its activities, show its dialogs, hand intents to other apps, deliver broadcasts) and
// what its user does (tap, type, go back). Used by the device program (stubs/Device):
//
//   Host.Start (dataDir);                  // App.OnCreate, then the MainLauncher activity
//   Host.WaitForIdle ();                   // until the UI thread, requests and async handlers rest
//   Host.Run (() => ...);                  // read or change views on the UI thread
//   Host.Screens / Host.IsOnScreen (view)  // windows shown (top activity, dialogs, popups) and their views
//   Host.Find ("id") / Host.IdName (id)    // a shown view by its R.id name, and back
//   Host.Tap (view, row) / Type (view, text) / Refresh (view) / ScrollToEnd (list) / Back ()
//                                          // as a finger would: disabled, hidden or covered views take nothing
//   Host.Touch (view, action, x0, y0, ...) // one touch event of one or more fingers on a view (charts)
//   Host.TakeEvents ()                     // "toast: ...", "start: X", "finish: X", "dialog: ...", "external: ..."
//   Host.ThrownByApp (exception)           // a call's exception came out of the app (a crash)
//   Host.Requests / Host.Answer (request, ok, file)      // intents for other apps (gallery, camera, crop ...)
//   Host.CompleteDownload (id, file)       // the download manager finishes a request
//   Host.GetJavaProperty (obj, "DropListener")           // a value a binding stored through JNIEnv
//
// Resources are read from Resources/, Assets/ and Properties/AndroidManifest.xml next to the app's
// assembly (the app's build copies them there); the app's files go to one data folder per run.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;

namespace Android.StandIn
{
	/// <summary>A window on the screen: the top activity's, a dialog or a popup.</summary>
	public class Screen
	{
		internal Screen (string kind, object owner, View root) { Kind = kind; Owner = owner; Root = root; }
		public string Kind { get; }
		public object Owner { get; }
		public View Root { get; }
	}

	/// <summary>An intent no activity of the app handles: another app's job.</summary>
	public class ExternalRequest
	{
		internal Java.Lang.Object Target;
		internal ExternalRequest (Intent intent, int requestCode, Java.Lang.Object target) { Intent = intent; RequestCode = requestCode; Target = target; }
		public Intent Intent { get; }
		public int RequestCode { get; }
		public bool WantsResult => RequestCode >= 0;
		public override string ToString () => Intent + (WantsResult ? " for result " + RequestCode : "");
	}

	public static class Host
	{
		static readonly List<Activity> stack = new List<Activity> ();
		static readonly List<Screen> windows = new List<Screen> ();
		static readonly List<(Context context, BroadcastReceiver receiver, IntentFilter filter)> receivers = new List<(Context, BroadcastReceiver, IntentFilter)> ();
		static readonly Dictionary<Type, Service> services = new Dictionary<Type, Service> ();
		static readonly Dictionary<string, Java.Lang.Object> systemServices = new Dictionary<string, Java.Lang.Object> {
			[Context.ConnectivityService] = new Android.Net.ConnectivityManager (),
			[Context.DownloadService] = new DownloadManager (),
			[Context.WindowService] = new WindowManager (),
		};
		static readonly ConcurrentQueue<string> events = new ConcurrentQueue<string> ();
		static readonly List<ExternalRequest> requests = new List<ExternalRequest> ();
		static View focused;

		internal static Application Application;
		public static string DataDir { get; private set; } = Path.Combine (Path.GetTempPath (), "android-standin");

		// ----- the device's calls

		/// <summary>Starts the app of the assembly (default: the one with an [Application] class
		/// next to the program): its Application class, then its MainLauncher activity.</summary>
		public static void Start (string dataDir = null, Assembly app = null)
		{
			var assemblies = app != null ? new [] { app } : Directory.GetFiles (AppContext.BaseDirectory, "*.dll").Select (Load).Where (a => a != null).ToArray ();
			var types = assemblies.SelectMany (JavaPeers.Loadable).ToList ();
			var application = types.First (t => t.GetCustomAttribute<ApplicationAttribute> () != null && typeof (Application).IsAssignableFrom (t));
			var launcher = types.First (t => t.GetCustomAttribute<ActivityAttribute> ()?.MainLauncher == true);
			DataDir = Path.GetFullPath (dataDir ?? Path.Combine (Path.GetTempPath (), "android-standin-" + Guid.NewGuid ().ToString ("N")));
			var files = Path.Combine (DataDir, "files");
			Directory.CreateDirectory (files);
			// Xamarin.Android points HOME and Environment.SpecialFolder.Personal at the files folder
			// (.NET on Linux takes Personal from XDG_DOCUMENTS_DIR).
			System.Environment.SetEnvironmentVariable ("HOME", files);
			System.Environment.SetEnvironmentVariable ("XDG_DOCUMENTS_DIR", files);
			Res.Load (application.Assembly);
			Ui.Start ();
			Run (() => {
				Application = (Application) JavaPeers.GetObject (JavaPeers.NewObject (JNIEnv.GetJniName (application)), application);
				Application.OnCreate ();
			});
			StartActivity (new Intent (Application, launcher), null, -1, null);
		}

		static Assembly Load (string file)
		{
			try {
				return Assembly.LoadFrom (file);
			} catch (BadImageFormatException) {
				return null;
			}
		}

		/// <summary>Runs on the UI thread and waits; its exception comes back here.</summary>
		public static void Run (Action action) => Run<object> (() => { action (); return null; });

		public static T Run<T> (Func<T> func)
		{
			if (Ui.IsUiThread)
				return func ();
			T result = default;
			ExceptionDispatchInfo error = null;
			using (var done = new ManualResetEventSlim ()) {
				Ui.Post (() => {
					try {
						result = func ();
					} catch (Exception e) {
						error = ExceptionDispatchInfo.Capture (e);
					} finally {
						done.Set ();
					}
				});
				if (!done.Wait (TimeSpan.FromMinutes (1)))
					throw new TimeoutException ("the UI thread did not answer");
			}
			error?.Throw ();
			return result;
		}

		/// <summary>Waits until no work is due, nothing ran for quietMs and no HTTP request or async
		/// event handler of the app is under way; false when timeoutMs passed first.</summary>
		public static bool WaitForIdle (int quietMs = 200, int timeoutMs = 30000)
		{
			var end = Ui.Now + timeoutMs;
			while (!Ui.Idle (quietMs)) {
				if (Ui.Now > end)
					return false;
				Thread.Sleep (10);
			}
			return true;
		}

		public static IReadOnlyList<string> TakeEvents ()
		{
			var list = new List<string> ();
			while (events.TryDequeue (out var e))
				list.Add (e);
			return list;
		}

		/// <summary>The top activity's window, then dialogs and popups, top-most last.</summary>
		public static IReadOnlyList<Screen> Screens => Run (() => (Top == null ? new Screen [0] : new [] { new Screen ("activity", Top, Top.Window.DecorView) }).Concat (windows).ToList ());

		public static Activity Top => stack.LastOrDefault ();

		/// <summary>The name of an id: R.id's, or android:id/... for the framework's.</summary>
		public static string IdName (int id)
		{
			if (Res.KindOf (id) == "Id")
				return Res.Name (id);
			return typeof (Android.Resource.Id).GetFields ().FirstOrDefault (f => (int) f.GetValue (null) == id) is FieldInfo f ? "android:id/" + f.Name.ToLowerInvariant () : null;
		}

		/// <summary>The shown view with that id name in the top-most window that has one.</summary>
		public static View Find (string idName) => Run (() => {
			foreach (var screen in Screens.Reverse ())
				foreach (var v in Layout.Tree (screen.Root))
					if (v.Id != -1 && IdName (v.Id) == idName && IsOnScreen (v))
						return v;
			return null;
		});

		/// <summary>A tap: on a view (its click, a link in its text, a check box's toggle), on row,
		/// tab or page N of a list, recycler, tab layout, pager or radio group, or for a view inside
		/// a list's rows, on the view with its id in row N. False when the view is disabled or
		/// nothing takes the tap.</summary>
		public static bool Tap (View view, int? n = null) => Run (() => {
			if (!view.Enabled || !IsOnScreen (view) || !OnTop (view))
				return false;
			if (n is int i)
				switch (view) {
				case AbsListView list:
					return list.GetChildAt (i) is View row && Press (row);
				case RecyclerView recycler:
					return recycler.Row (i) is View item && (Press (item) || Click (item));
				case TabLayout tabs:
					tabs.GetTabAt (i)?.Select ();
					return tabs.GetTabAt (i) != null;
				case ViewPager pager:
					pager.SetCurrentItem (i, true);
					return true;
				case View inner when RowsAround (inner) is ViewGroup rows:
					var same = (rows is RecyclerView r ? r.Row (i) : rows.GetChildAt (i)) is View other ? Layout.Tree (other).FirstOrDefault (v => v.Id == inner.Id) : null;
					return same != null && same.Enabled && IsOnScreen (same) && Press (same);
				case ViewGroup group:
					return group.GetChildAt (i) is View child && Press (child);
				}
			if (view is ViewPager p && p.CurrentPage != null)
				return Press (p.CurrentPage) || Click (p.CurrentPage);
			if (view is TextView t && t.MovementMethod is LinkMovementMethod && t.TextFormatted is SpannableString s && s.Spans.FirstOrDefault (x => x.what is ClickableSpan).what is ClickableSpan span) {
				span.OnClick (t);
				return true;
			}
			return Press (view);
		});

		/// <summary>The list or recycler whose rows hold the view.</summary>
		static ViewGroup RowsAround (View view)
		{
			for (var v = view.Parent as View; v != null; v = v.Parent as View)
				if (v is AbsListView || v is RecyclerView)
					return (ViewGroup) v;
			return null;
		}

		/// <summary>The touch goes to the view or the nearest parent that takes clicks (a list's
		/// row or footer that listens for clicks takes it itself), or to the list row it is in.</summary>
		static bool Press (View view)
		{
			for (var v = view; v != null; v = v.Parent as View) {
				if (v.HasClickHandler || v is CompoundButton)
					return v.PerformClick () || v is CompoundButton;
				if (v.Parent is AbsListView list) {
					int i = list.IndexOfChild (v);
					return list.PerformItemClick (v, i, list.Adapter?.GetItemId (i) ?? -1);
				}
			}
			return false;
		}

		/// <summary>Shown, and on the current page of any pager around it.</summary>
		public static bool IsOnScreen (View view)
		{
			if (!view.IsShown)
				return false;
			for (var v = view; v.Parent is View parent; v = parent)
				if (parent is ViewPager pager && pager.CurrentPage != v)
					return false;
			return true;
		}

		/// <summary>A touch outside the top-most window: a dialog or popup that allows it closes,
		/// and the touch goes no further.</summary>
		static bool OnTop (View view)
		{
			var top = Screens.Last ();
			if (view.RootView () == top.Root)
				return true;
			if (top.Owner is Dialog d && d.Cancelable && d.CanceledOnTouchOutside)
				d.Cancel ();
			else if (top.Owner is PopupWindow p && p.OutsideTouchable)
				p.Dismiss ();
			return false;
		}

		/// <summary>The first shown view inside a row that listens for clicks.</summary>
		static bool Click (View row)
		{
			var target = Layout.Tree (row).FirstOrDefault (v => v.HasClickHandler && IsOnScreen (v) && v.Enabled);
			return target != null && target.PerformClick ();
		}

		/// <summary>Focuses a text field and replaces its text (or moves a seek bar).</summary>
		public static bool Type (View view, string text) => Run (() => {
			if (!view.Enabled || !IsOnScreen (view) || !OnTop (view))
				return false;
			if (view is SeekBar seek)
				seek.SetProgress (int.Parse (text), true);
			else {
				Focus (view);
				((TextView) view).Text = text;
			}
			return true;
		});

		static void Focus (View view)
		{
			if (focused == view)
				return;
			var old = focused;
			focused = view;
			old?.SetFocus (false);
			view.SetFocus (true);
		}

		/// <summary>Pull to refresh on a SwipeRefreshLayout (or the one around a view).</summary>
		public static bool Refresh (View view) => Run (() => {
			if (!IsOnScreen (view) || !OnTop (view))
				return false;
			for (var v = view; v != null; v = v.Parent as View)
				if (v is SwipeRefreshLayout swipe) {
					if (!swipe.Enabled || swipe.Refreshing)
						return false;
					swipe.Pull ();
					return true;
				}
			return false;
		});

		/// <summary>The finger drags a list up to its end and lets go (load more).</summary>
		public static void ScrollToEnd (View view) => Run (() => {
			var list = (AbsListView) view;
			var root = list.RootView ();
			foreach (var (action, y) in new [] { (MotionEventActions.Down, 1500f), (MotionEventActions.Move, 1000f), (MotionEventActions.Up, 500f) }) {
				var e = MotionEvent.Obtain (0, 0, action, Phone.Width / 2, y, 0);
				e.Target = list;
				root.DispatchTouchEvent (e);
			}
			list.ScrolledToEnd ();
		});

		/// <summary>One touch event of fingers on a view, at x0, y0, x1, y1, … inside it: it goes
		/// through the view's window to the view. False when the view is hidden or covered or nothing
		/// takes the touch.</summary>
		public static bool Touch (View view, MotionEventActions action, params float [] xy) => Run (() => {
			if (!IsOnScreen (view) || !OnTop (view))
				return false;
			var e = MotionEvent.Obtain (action, xy);
			e.Target = view;
			return view.RootView ().DispatchTouchEvent (e);
		});

		/// <summary>The back key: a popup or cancelable dialog closes, else the activity's
		/// OnBackPressed.</summary>
		public static void Back () => Run (() => {
			var top = windows.LastOrDefault ();
			if (top?.Owner is PopupWindow popup) {
				if (popup.Focusable || popup.OutsideTouchable)
					popup.Dismiss ();
			} else if (top?.Owner is Dialog dialog) {
				if (dialog.Cancelable)
					dialog.Cancel ();
			} else
				Top?.OnBackPressed ();
		});

		public static IReadOnlyList<ExternalRequest> Requests => Run (() => requests.ToList ());

		/// <summary>Another app's answer: done (with a file: the picked, taken or cropped image) or
		/// cancelled.</summary>
		public static void Answer (ExternalRequest request, bool ok, string file = null) => Run (() => {
			requests.Remove (request);
			if (request.WantsResult)
				Deliver (request.Target, request.RequestCode, ok ? Result.Ok : Result.Canceled,
					file == null ? null : new Intent ().SetData (Android.Net.Uri.FromFile (new Java.IO.File (Path.GetFullPath (file)))));
		});

		/// <summary>The download manager finishes request id with the file's content.</summary>
		public static void CompleteDownload (long id, string file) => Run (() => {
			var manager = (DownloadManager) systemServices [Context.DownloadService];
			var request = manager.Requests.First (r => r.Id == id);
			Directory.CreateDirectory (Path.GetDirectoryName (request.Destination));
			File.Copy (file, request.Destination, true);
			request.Done = true;
			Broadcast (new Intent (DownloadManager.ActionDownloadComplete).PutExtra (DownloadManager.ExtraDownloadId, id));
		});

		/// <summary>Whether an exception came out of the app's own code (a crash), not the device's
		/// or the stand-in's refusal.</summary>
		public static bool ThrownByApp (Exception e)
			=> new System.Diagnostics.StackTrace (e).GetFrames ().Any (f => f.GetMethod ()?.DeclaringType?.Assembly == Application?.GetType ().Assembly);

		/// <summary>A value a generated binding stored on a Java object (a set... call or a field).</summary>
		public static object GetJavaProperty (IJavaObject obj, string name)
		{
			var bag = JavaPeers.BagOf (obj.Handle);
			if (bag == null || !bag.Values.TryGetValue (name, out var value))
				return null;
			return value is IntPtr h ? JavaPeers.GetObject (h, typeof (Java.Lang.Object)) ?? JavaPeers.PeerOf (h) : value;
		}

		// ----- the system's side, called by the stand-in classes (on the UI thread)

		internal static void Log (string kind, string text) => events.Enqueue (kind + ": " + text);

		internal static IEnumerable<View> Roots () => (Top == null ? new View [0] : new [] { Top.Window.DecorView }).Concat (windows.Select (w => w.Root));

		internal static void Show (object owner, View root)
		{
			windows.Add (new Screen (owner is PopupWindow ? "popup" : "dialog", owner, root));
			root.DispatchAttached (true);
			Ui.RequestLayout ();
			if (owner is AlertDialog alert)
				Log ("dialog", string.Join (" / ", new [] { alert.Title.Text, alert.Message.Text }.Where (s => s != "")));
			else if (owner is Dialog dialog)
				Log ("dialog", dialog.Fragment?.GetType ().Name ?? "Dialog");
			else
				Log ("popup", IdName (((PopupWindow) owner).Anchor.Id) ?? "");
		}

		internal static void Hide (object owner)
		{
			foreach (var w in windows.Where (w => w.Owner == owner).ToList ()) {
				windows.Remove (w);
				w.Root.DispatchAttached (false);
			}
			Ui.RequestLayout ();
		}

		internal static Java.Lang.Object Service (string name) => systemServices.TryGetValue (name, out var s) ? s : null;

		internal static void StartActivity (Intent intent, Activity from, int requestCode, Java.Lang.Object resultTarget) => Ui.Post (() => {
			var type = intent.Component;
			if (type == null || !typeof (Activity).IsAssignableFrom (type)) {
				var request = new ExternalRequest (intent, requestCode, resultTarget);
				requests.Add (request);
				Log ("external", request.ToString ());
				return;
			}
			var previous = Top;
			previous?.MoveTo (2);
			var activity = (Activity) Activator.CreateInstance (type, true);
			activity.Intent = intent;
			activity.Caller = from;
			activity.RequestCode = requestCode;
			activity.ResultTarget = resultTarget;
			activity.Orientation = type.GetCustomAttribute<ActivityAttribute> ()?.ScreenOrientation ?? ScreenOrientation.Unspecified;
			Log ("start", type.Name);
			Launch (activity);
			if (previous != null && !previous.IsFinishing)
				previous.MoveTo (1);
		});

		static void Launch (Activity activity)
		{
			stack.Add (activity);
			Turn (activity);
			activity.MoveTo (3);
			activity.Window.DecorView.DispatchAttached (true);
			Ui.RequestLayout ();
		}

		static void Turn (Activity activity)
		{
			if (activity.Orientation != ScreenOrientation.Unspecified)
				Phone.Landscape = activity.Orientation == ScreenOrientation.Landscape;
		}

		internal static void Finish (Activity activity)
		{
			if (activity.IsFinishing)
				return;
			activity.IsFinishing = true;
			Ui.Post (() => {
				bool top = activity == Top;
				activity.MoveTo (System.Math.Min (activity.State, 2));
				stack.Remove (activity);
				foreach (var w in windows.Where (w => w.Root.Context == activity).ToList ())
					Hide (w.Owner);
				Log ("finish", activity.GetType ().Name);
				if (activity.RequestCode >= 0)
					Deliver (activity.ResultTarget, activity.RequestCode, activity.ResultCode, activity.ResultData);
				if (top && Top != null) {
					Turn (Top);
					Top.MoveTo (3);
				}
				activity.MoveTo (0);
				activity.Window.DecorView.DispatchAttached (false);
				Ui.RequestLayout ();
			});
		}

		static void Deliver (Java.Lang.Object target, int requestCode, Result result, Intent data)
		{
			if (target is Activity a && !a.IsDestroyed)
				a.DeliverResult (requestCode, result, data);
			else if (target is Android.Support.V4.App.Fragment f && f.IsAdded)
				f.OnActivityResult (requestCode, (int) result, data);
		}

		/// <summary>A new orientation for the top activity recreates it (same intent and caller).</summary>
		internal static void Orient (Activity activity, ScreenOrientation orientation)
		{
			activity.Orientation = orientation;
			if (activity != Top || orientation == ScreenOrientation.Unspecified || (orientation == ScreenOrientation.Landscape) == Phone.Landscape)
				return;
			Ui.Post (() => {
				if (activity != Top || activity.IsFinishing)
					return;
				activity.MoveTo (0);
				activity.Window.DecorView.DispatchAttached (false);
				foreach (var w in windows.Where (w => w.Root.Context == activity).ToList ())
					Hide (w.Owner);
				stack.Remove (activity);
				var again = (Activity) Activator.CreateInstance (activity.GetType (), true);
				again.Intent = activity.Intent;
				again.Caller = activity.Caller;
				again.RequestCode = activity.RequestCode;
				again.ResultTarget = activity.ResultTarget;
				again.Orientation = orientation;
				Log ("recreate", activity.GetType ().Name + " " + orientation);
				Launch (again);
			});
		}

		internal static ComponentName StartService (Intent intent)
		{
			Ui.Post (() => {
				if (!services.TryGetValue (intent.Component, out var service)) {
					services [intent.Component] = service = (Service) Activator.CreateInstance (intent.Component, true);
					Log ("service", intent.Component.Name + " started");
					service.OnCreate ();
				}
				service.OnStartCommand (intent, 0, ++service.StartId);
			});
			return new ComponentName (Res.PackageName, intent.Component.FullName);
		}

		internal static void StopService (Service service) => Ui.Post (() => {
			if (services.Remove (service.GetType ())) {
				service.OnDestroy ();
				Log ("service", service.GetType ().Name + " stopped");
			}
		});

		internal static void Register (Context context, BroadcastReceiver receiver, IntentFilter filter) => receivers.Add ((context, receiver, filter));
		internal static void Unregister (BroadcastReceiver receiver) => receivers.RemoveAll (r => r.receiver == receiver);

		internal static void Broadcast (Intent intent)
		{
			foreach (var r in receivers.Where (r => r.filter.Action == intent.Action).ToList ())
				Ui.Post (() => r.receiver.OnReceive (r.context, intent));
		}
	}
}
