// Stand-in for Android.App: activities run their lifecycle as the device stand-in (Host) drives
// them; dialogs show on the device's screen with their views; the download manager records its
// requests until the device completes them; services start and stop in process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Database;
using Android.OS;
using Android.Runtime;
using Android.StandIn;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace Android.App
{
	public enum Result { Canceled = 0, Ok = -1 }
	public enum StartCommandResult { Sticky = 1 }
	[Flags] public enum StartCommandFlags { }
	public enum DialogFragmentStyle { NoTitle = 1 }
	public enum DownloadVisibility { Visible = 0 }

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public bool MainLauncher { get; set; }
		public ScreenOrientation ScreenOrientation { get; set; } = ScreenOrientation.Unspecified;
		public string Theme { get; set; }
		public SoftInput WindowSoftInputMode { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Assembly)]
	public sealed class ApplicationAttribute : Attribute
	{
		public string Label { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ServiceAttribute : Attribute { }

	public class Activity : ContextThemeWrapper
	{
		internal int State;                       // 0 new, 1 created, 2 started, 3 resumed
		internal Activity Caller;
		internal Java.Lang.Object ResultTarget;  // activity or fragment told of the result
		internal int RequestCode = -1;
		internal Result ResultCode = Result.Canceled;
		internal Intent ResultData;
		internal ScreenOrientation Orientation;
		Window window;

		public Intent Intent { get; set; }
		public bool IsFinishing { get; internal set; }
		public bool IsDestroyed { get; internal set; }
		public Window Window => window ?? (window = new Window (this));

		/// <summary>Turning the screen recreates the activity, as Android does.</summary>
		public ScreenOrientation RequestedOrientation {
			get => Orientation;
			set => Host.Orient (this, value);
		}

		public View FindViewById (int id) => Window.DecorView.FindViewById (id);
		public T FindViewById<T> (int id) where T : View => Window.DecorView.FindViewById<T> (id);

		public void SetContentView (int layoutResID)
		{
			var root = (ViewGroup) Window.DecorView;
			root.RemoveAllViews ();
			LayoutInflater.From (this).Inflate (layoutResID, root, true);
		}

		public void SetResult (Result resultCode) => SetResult (resultCode, null);
		public void SetResult (Result resultCode, Intent data) { ResultCode = resultCode; ResultData = data; }
		public virtual void Finish () => Host.Finish (this);
		public void RunOnUiThread (Action action) => Ui.Run (action);
		public override void StartActivity (Intent intent) => Host.StartActivity (intent, this, -1, null);
		public void StartActivityForResult (Intent intent, int requestCode) => Host.StartActivity (intent, this, requestCode, this);
		public virtual void OnBackPressed () => Finish ();

		protected virtual void OnCreate (Bundle savedInstanceState) { }
		protected virtual void OnStart () { }
		protected virtual void OnResume () { }
		protected virtual void OnPause () { }
		protected virtual void OnStop () { }
		protected virtual void OnDestroy () { }
		protected virtual void OnActivityResult (int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }

		/// <summary>The file behind a content or file URI, as the media store's _data column.</summary>
		public ICursor ManagedQuery (Android.Net.Uri uri, string [] projection, string selection, string [] selectionArgs, string sortOrder)
			=> new MatrixCursor (new [] { Provider.MediaStore.Images.Media.InterfaceConsts.Data }, new [] { new object [] { uri.Path } });

		internal void DeliverResult (int requestCode, Result resultCode, Intent data) => OnActivityResult (requestCode, resultCode, data);
		internal virtual void DispatchState (int state) { }

		/// <summary>Steps the lifecycle (and its fragments') up or down to a state.</summary>
		internal void MoveTo (int target)
		{
			while (State < target) {
				switch (State) {
				// OnCreate always gets a null bundle here, while Android passes the saved state
				// when it recreates an activity.
				case 0: OnCreate (null); DispatchState (2); break;
				case 1: OnStart (); DispatchState (3); break;
				case 2: OnResume (); DispatchState (4); break;
				}
				State++;
			}
			while (State > target) {
				switch (State) {
				case 3: DispatchState (3); OnPause (); break;
				case 2: DispatchState (2); OnStop (); break;
				case 1: DispatchState (0); OnDestroy (); IsDestroyed = true; break;
				}
				State--;
			}
		}
	}

	public class Application : ContextWrapper
	{
		protected Application (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public virtual void OnCreate () { }
		public virtual void OnTerminate () { }
	}

	public abstract class Service : ContextWrapper
	{
		internal int StartId;
		protected Service () : base (null) { }
		public virtual void OnCreate () { }
		public abstract IBinder OnBind (Intent intent);
		[return: GeneratedEnum]
		public virtual StartCommandResult OnStartCommand (Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
		public virtual void OnDestroy () { }
		public void StopSelf () => Host.StopService (this);
	}

	public class Dialog : Java.Lang.Object, IDialogInterface
	{
		internal Android.Support.V4.App.DialogFragment Fragment;

		public Dialog (Context context) : this (context, 0) { }
		public Dialog (Context context, int themeResId) { Context = context; Window = new Window (context); }

		public Context Context { get; }
		public Window Window { get; }
		public bool IsShowing { get; private set; }
		public bool Cancelable { get; private set; } = true;
		public bool CanceledOnTouchOutside { get; private set; } = true;
		public event EventHandler DismissEvent;

		public void SetCancelable (bool flag) => Cancelable = flag;
		public void SetCanceledOnTouchOutside (bool cancel) => CanceledOnTouchOutside = cancel;

		public void SetContentView (View view)
		{
			var root = (ViewGroup) Window.DecorView;
			root.RemoveAllViews ();
			(view.Parent as ViewGroup)?.RemoveView (view);
			root.AddView (view);
		}

		public void Show ()
		{
			if (IsShowing)
				return;
			IsShowing = true;
			Host.Show (this, Window.DecorView);
		}

		public void Hide ()
		{
			IsShowing = false;
			Host.Hide (this);
		}

		public void Dismiss ()
		{
			bool showing = IsShowing;
			Hide ();
			if (showing)
				DismissEvent?.Invoke (this, EventArgs.Empty);
			Fragment?.DialogDismissed ();
		}

		/// <summary>
		/// Cancel only dismisses here. Android's Dialog.cancel also calls the dialog's cancel
		/// listener.
		/// </summary>
		public void Cancel () => Dismiss ();
	}

	/// <summary>A dialog whose title, message and buttons are views (android:id/title, message,
	/// button1 positive, button2 negative) that the device can read and tap.</summary>
	public class AlertDialog : Dialog
	{
		internal readonly TextView Title, Message;
		readonly LinearLayout buttons;

		protected AlertDialog (Context context) : base (context)
		{
			var content = new LinearLayout (context) { Orientation = Orientation.Vertical };
			Title = new TextView (context) { Id = Android.Resource.Id.Title, Visibility = ViewStates.Gone };
			Message = new TextView (context) { Id = Android.Resource.Id.Message, Visibility = ViewStates.Gone };
			buttons = new LinearLayout (context);
			content.AddView (Title);
			content.AddView (Message);
			content.AddView (buttons);
			SetContentView (content);
		}

		internal void SetText (TextView view, string text)
		{
			view.Text = text;
			view.Visibility = string.IsNullOrEmpty (text) ? ViewStates.Gone : ViewStates.Visible;
		}

		internal void AddButton (int id, string text, EventHandler<DialogClickEventArgs> handler, int which)
		{
			var button = new Button (Context) { Id = id, Text = text };
			button.Click += (s, e) => {
				handler?.Invoke (this, new DialogClickEventArgs (which));
				Dismiss ();
			};
			buttons.AddView (button);
		}

		public class Builder : Java.Lang.Object
		{
			readonly Context context;
			string title, message;
			readonly List<(int id, string text, EventHandler<DialogClickEventArgs> handler, int which)> buttons = new List<(int, string, EventHandler<DialogClickEventArgs>, int)> ();

			public Builder (Context context) { this.context = context; }
			public Builder SetTitle (string title) { this.title = title; return this; }
			public Builder SetMessage (int messageId) { message = context.GetString (messageId); return this; }
			public Builder SetMessage (ICharSequence message) { this.message = message?.ToString (); return this; }
			public Builder SetPositiveButton (int textId, EventHandler<DialogClickEventArgs> handler) { buttons.Add ((Android.Resource.Id.Button1, context.GetString (textId), handler, -1)); return this; }
			public Builder SetNegativeButton (int textId, EventHandler<DialogClickEventArgs> handler) { buttons.Add ((Android.Resource.Id.Button2, context.GetString (textId), handler, -2)); return this; }

			public AlertDialog Create ()
			{
				var dialog = new AlertDialog (context);
				dialog.SetText (dialog.Title, title);
				dialog.SetText (dialog.Message, message);
				foreach (var b in buttons)
					dialog.AddButton (b.id, b.text, b.handler, b.which);
				return dialog;
			}
		}
	}

	public class ProgressDialog : AlertDialog
	{
		public ProgressDialog (Context context) : base (context) { }
		public void SetMessage (string message) => SetText (Message, message);

		public static ProgressDialog Show (Context context, string title, string message)
		{
			var dialog = new ProgressDialog (context);
			dialog.SetText (dialog.Title, title);
			dialog.SetText (dialog.Message, message);
			dialog.Show ();
			return dialog;
		}
	}

	/// <summary>Keeps the requests; the device completes them (Host.CompleteDownload), which
	/// broadcasts ACTION_DOWNLOAD_COMPLETE as Android does.</summary>
	public class DownloadManager : Java.Lang.Object
	{
		public const string ActionDownloadComplete = "android.intent.action.DOWNLOAD_COMPLETE";
		public const string ColumnLocalFilename = "local_filename";
		public const string ExtraDownloadId = "extra_download_id";

		internal readonly List<Request> Requests = new List<Request> ();

		public long Enqueue (Request request)
		{
			lock (Requests) {
				Requests.Add (request);
				request.Id = Requests.Count;
			}
			Host.Log ("download", $"#{request.Id} {request.Uri} -> {request.Destination}");
			return request.Id;
		}

		public ICursor InvokeQuery (Query query)
		{
			// Only finished requests are listed, with these four columns. Android's query also
			// returns rows for pending downloads and has a status column.
			lock (Requests)
				return new MatrixCursor (new [] { "_id", ColumnLocalFilename, "uri", "title" },
					Requests.Where (r => r.Done && query.Ids.Contains (r.Id)).Select (r => new object [] { r.Id, r.Destination, r.Uri.ToString (), r.Title }));
		}

		public class Query : Java.Lang.Object
		{
			internal long [] Ids = new long [0];
			public Query SetFilterById (params long [] ids) { Ids = ids; return this; }
		}

		public class Request : Java.Lang.Object
		{
			internal long Id;
			internal bool Done;
			internal string Destination;
			public Request (Android.Net.Uri uri) { Uri = uri; }
			public Android.Net.Uri Uri { get; }
			public string Title { get; private set; }
			public string MimeType { get; private set; }
			public DownloadVisibility NotificationVisibility { get; private set; }
			public Request SetTitle (string title) { Title = title; return this; }
			public Request SetMimeType (string mimeType) { MimeType = mimeType; return this; }
			public Request SetNotificationVisibility (DownloadVisibility visibility) { NotificationVisibility = visibility; return this; }

			public Request SetDestinationInExternalPublicDir (string dirType, string subPath)
			{
				Destination = Path.Combine (Host.DataDir, "external", dirType) + "/" + subPath.TrimStart ('/');
				return this;
			}
		}
	}
}

namespace Android
{
	/// <summary>The framework's own resource ids that the stand-in's views carry.</summary>
	public sealed class Resource
	{
		public sealed class Id
		{
			public const int Button1 = 16908313;
			public const int Button2 = 16908314;
			public const int Message = 16908299;
			public const int Title = 16908310;
		}
	}

	public sealed class Manifest : Java.Lang.Object
	{
		public sealed class Permission : Java.Lang.Object
		{
			public const string Camera = "android.permission.CAMERA";
		}
	}
}
