// Stand-in for the Android support libraries (v4 fragments, ViewPager, SwipeRefreshLayout, v7
// AppCompat and RecyclerView, design TabLayout): fragments follow their activity's lifecycle and
// put their views in their containers; pagers, recycler views and tab layouts build their pages,
// rows and tabs from their adapters and raise their selection events.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.StandIn;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace Android.Support.V4.App
{
	using View = Android.Views.View;

	public class Fragment : Java.Lang.Object
	{
		internal int State;               // 0 none, 1 created, 2 view created, 3 started, 4 resumed
		internal FragmentManager Manager;
		internal int ContainerId;
		internal bool Detached, Removed;

		public FragmentActivity Activity { get; internal set; }
		public Context Context => Activity;
		public Resources Resources => Activity?.Resources ?? throw new IllegalStateException ("Fragment " + this + " not attached to Activity");
		public Bundle Arguments { get; set; }
		public string Tag { get; internal set; }
		public View View { get; internal set; }
		public bool IsAdded => Activity != null && !Removed && !Detached;

		public virtual void OnCreate (Bundle savedInstanceState) { }
		public virtual View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
		public virtual void OnStart () { }
		public virtual void OnResume () { }
		public virtual void OnPause () { }
		public virtual void OnStop () { }
		public virtual void OnDestroyView () { }
		public virtual void OnDestroy () { }
		public virtual void OnActivityResult (int requestCode, int resultCode, Intent data) { }
		public virtual void OnRequestPermissionsResult (int requestCode, string [] permissions, [GeneratedEnum] Permission [] grantResults) { }

		public void StartActivity (Intent intent) => Host.StartActivity (intent, Activity, -1, null);
		public void StartActivityForResult (Intent intent, int requestCode) => Host.StartActivity (intent, Activity, requestCode, this);
		/// <summary>
		/// Only logs the request: OnRequestPermissionsResult is never called from here, unlike
		/// Android, which asks the user and then delivers the result to that callback.
		/// </summary>
		public void RequestPermissions (string [] permissions, int requestCode) => Host.Log ("permission", string.Join (",", permissions) + " requested");

		/// <summary>Steps the lifecycle up or down to a state.</summary>
		internal virtual void MoveTo (int target)
		{
			while (State < target) {
				switch (State) {
				case 0:
					OnCreate (null);
					break;
				case 1:
					// A container id that matches no view leaves container null here, so
					// OnCreateView gets null and its view is added nowhere; Android's
					// FragmentManager instead throws IllegalArgumentException, reporting that no
					// view was found for the id.
					var container = ContainerId == 0 ? null : Activity.FindViewById<ViewGroup> (ContainerId);
					View = OnCreateView (LayoutInflater.From (Activity), container, null);
					if (View != null && container != null)
						container.AddView (View);
					CreatedView ();
					break;
				case 2:
					OnStart ();
					break;
				case 3:
					OnResume ();
					break;
				}
				State++;
			}
			while (State > target) {
				switch (State) {
				case 4:
					OnPause ();
					break;
				case 3:
					OnStop ();
					break;
				case 2:
					OnDestroyView ();
					(View?.Parent as ViewGroup)?.RemoveView (View);
					View = null;
					break;
				case 1:
					OnDestroy ();
					break;
				}
				State--;
			}
		}

		internal virtual void CreatedView () { }
	}

	public class DialogFragment : Fragment
	{
		public const int StyleNoTitle = 1;
		bool dismissed;

		public int Style { get; private set; }
		public int Theme { get; private set; }
		public bool Cancelable { get; set; } = true;
		public Dialog Dialog { get; private set; }

		public void SetStyle (DialogFragmentStyle style, int theme) => SetStyle ((int) style, theme);
		public void SetStyle (int style, int theme) { Style = style; Theme = theme; }

		public void Show (FragmentManager manager, string tag)
		{
			dismissed = false;
			manager.BeginTransaction ().Add (this, tag).Commit ();
		}

		public void Dismiss ()
		{
			if (dismissed)
				return;
			dismissed = true;
			Dialog?.Dismiss ();
			Manager?.BeginTransaction ().Remove (this).Commit ();
		}

		internal override void CreatedView ()
		{
			Dialog = new Dialog (Activity, Theme) { Fragment = this };
			Dialog.SetCancelable (Cancelable);
			if (View != null)
				Dialog.SetContentView (View);
		}

		internal override void MoveTo (int target)
		{
			while (State != target) {
				bool up = State < target;
				base.MoveTo (up ? State + 1 : State - 1);
				if (up && State == 3)
					Dialog?.Show ();
				else if (!up && State == 2)
					Dialog?.Hide ();
				else if (!up && State == 1 && Dialog != null) {
					var d = Dialog;
					Dialog = null;
					d.Dismiss ();
				}
			}
		}

		/// <summary>The dialog went away (back key): the fragment goes too.</summary>
		internal void DialogDismissed ()
		{
			if (Dialog != null)
				Dismiss ();
		}
	}

	public class FragmentActivity : Android.App.Activity
	{
		FragmentManager manager;
		int fragmentState;
		public FragmentManager SupportFragmentManager => manager ?? (manager = new FragmentManager (this) { State = fragmentState });

		internal override void DispatchState (int state)
		{
			fragmentState = state;
			manager?.Dispatch (state);
		}
	}

	public class FragmentManager : Java.Lang.Object
	{
		readonly FragmentActivity activity;
		internal readonly List<Fragment> Fragments = new List<Fragment> ();
		internal int State;

		internal FragmentManager (FragmentActivity activity) { this.activity = activity; }

		public FragmentTransaction BeginTransaction () => new FragmentTransaction (this);
		public Fragment FindFragmentByTag (string tag) => Fragments.LastOrDefault (f => f.Tag == tag && !f.Removed);

		internal void Dispatch (int state)
		{
			State = state;
			foreach (var f in Fragments.ToList ())
				Move (f);
		}

		internal void Move (Fragment f) => f.MoveTo (f.Removed ? 0 : f.Detached ? System.Math.Min (State, 1) : State);

		internal void Add (Fragment f, int containerId, string tag)
		{
			if (Fragments.Contains (f))
				throw new IllegalStateException ("Fragment already added: " + f);
			f.Manager = this; f.Activity = activity; f.ContainerId = containerId; f.Tag = tag ?? f.Tag;
			f.Removed = false;
			Fragments.Add (f);
			Move (f);
		}

		internal void Remove (Fragment f)
		{
			f.Removed = true;
			Move (f);
			Fragments.Remove (f);
			f.Activity = null;
		}
	}

	public class FragmentTransaction : Java.Lang.Object
	{
		readonly FragmentManager manager;
		readonly List<Action> ops = new List<Action> ();
		internal FragmentTransaction (FragmentManager manager) { this.manager = manager; }

		FragmentTransaction Op (Action op) { ops.Add (op); return this; }
		public FragmentTransaction Add (int containerViewId, Fragment fragment, string tag) => Op (() => manager.Add (fragment, containerViewId, tag));
		public FragmentTransaction Add (Fragment fragment, string tag) => Op (() => manager.Add (fragment, 0, tag));
		public FragmentTransaction Remove (Fragment fragment) => Op (() => manager.Remove (fragment));
		public FragmentTransaction Attach (Fragment fragment) => Op (() => { fragment.Detached = false; manager.Move (fragment); });
		public FragmentTransaction Detach (Fragment fragment) => Op (() => { fragment.Detached = true; manager.Move (fragment); });
		public FragmentTransaction Replace (int containerViewId, Fragment fragment) => Op (() => {
			foreach (var f in manager.Fragments.Where (f => f.ContainerId == containerViewId && f != fragment).ToList ())
				manager.Remove (f);
			manager.Add (fragment, containerViewId, null);
		});

		/// <summary>Runs after the current work on the UI thread, as Android does.</summary>
		public int Commit ()
		{
			// Always returns 0, where Android returns the back stack entry id when AddToBackStack
			// was called and a negative number otherwise.
			Ui.Post (() => ops.ForEach (op => op ()));
			return 0;
		}
	}
}

namespace Android.Support.V4.Content
{
	/// <summary>
	/// CheckSelfPermission here reads only the manifest, so a declared permission counts as
	/// granted; on Android 6.0 and later a dangerous permission is denied until the user grants it
	/// at run time.
	/// </summary>
	public class ContextCompat : Java.Lang.Object
	{
		/// <summary>Granted when the manifest asks for the permission.</summary>
		public static Permission CheckSelfPermission (Context context, string permission)
			=> Res.Manifest.Elements ("uses-permission").Any (e => (string) e.Attribute (Res.AndroidNs + "name") == permission) ? Permission.Granted : Permission.Denied;
	}
}

namespace Android.Support.V7.App
{
	public class AppCompatActivity : Android.Support.V4.App.FragmentActivity { }
}

namespace Android.Support.V4.View
{
	using View = Android.Views.View;

	public abstract class PagerAdapter : Java.Lang.Object
	{
		public const int PositionUnchanged = -1;
		public const int PositionNone = -2;
		internal readonly List<Action> Observers = new List<Action> ();

		protected PagerAdapter () { }
		public abstract int Count { get; }
		public abstract bool IsViewFromObject (View view, Java.Lang.Object @object);
		public virtual Java.Lang.Object InstantiateItem (ViewGroup container, int position) => throw new UnsupportedOperationException ("Required method instantiateItem was not overridden");
		public virtual void DestroyItem (ViewGroup container, int position, Java.Lang.Object @object) => throw new UnsupportedOperationException ("Required method destroyItem was not overridden");
		public virtual void SetPrimaryItem (ViewGroup container, int position, Java.Lang.Object @object) { }
		public virtual int GetItemPosition (Java.Lang.Object @object) => PositionUnchanged;
		public virtual ICharSequence GetPageTitleFormatted (int position) => null;
		public void NotifyDataSetChanged () => Ui.Run (() => Observers.ToList ().ForEach (o => o ()));
	}

	/// <summary>Keeps the pages next to the current one instantiated, as Android's default
	/// offscreen limit of one does. As on a phone, pages are built from the first layout after the
	/// pager is attached or given an adapter; before it a new current item is only noted.</summary>
	public class ViewPager : ViewGroup
	{
		PagerAdapter adapter;
		readonly List<(int position, Java.Lang.Object item)> items = new List<(int, Java.Lang.Object)> ();
		readonly List<IOnPageChangeListener> listeners = new List<IOnPageChangeListener> ();
		int current;
		bool laidOut;

		public ViewPager (Context context) : base (context) { }
		public ViewPager (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected ViewPager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		internal event Action AdapterChanged;

		public PagerAdapter Adapter {
			get => adapter;
			set {
				if (adapter != null) {
					adapter.Observers.Remove (DataSetChanged);
					foreach (var (position, item) in items)
						adapter.DestroyItem (this, position, item);
					items.Clear ();
				}
				adapter = value;
				current = 0;
				laidOut = false;
				adapter?.Observers.Add (DataSetChanged);
				Ui.RequestLayout ();
				AdapterChanged?.Invoke ();
			}
		}

		public int CurrentItem {
			get => current;
			set => SetCurrentItem (value, true);
		}

		public void SetCurrentItem (int item, bool smoothScroll)
		{
			if (adapter == null || adapter.Count == 0)
				return;
			item = System.Math.Max (0, System.Math.Min (adapter.Count - 1, item));
			bool changed = item != current;
			current = item;
			if (laidOut)
				Populate ();
			else
				Ui.RequestLayout ();
			if (changed)
				foreach (var l in listeners.ToList ())
					l.OnPageSelected (item);
		}

		public void AddOnPageChangeListener (IOnPageChangeListener listener) => listeners.Add (listener);

		void DataSetChanged ()
		{
			foreach (var entry in items.ToList ()) {
				var position = adapter.GetItemPosition (entry.item);
				if (position == PagerAdapter.PositionNone) {
					items.Remove (entry);
					adapter.DestroyItem (this, entry.position, entry.item);
				} else if (position >= 0)
					items [items.IndexOf (entry)] = (position, entry.item);
			}
			current = System.Math.Max (0, System.Math.Min (current, adapter.Count - 1));
			Ui.RequestLayout ();
			AdapterChanged?.Invoke ();
		}

		internal override void LayoutChildren ()
		{
			Populate ();
			laidOut = true;
		}

		internal override void DispatchAttached (bool value)
		{
			laidOut &= !value;
			base.DispatchAttached (value);
		}

		void Populate ()
		{
			if (adapter == null)
				return;
			int count = adapter.Count;
			foreach (var entry in items.Where (i => System.Math.Abs (i.position - current) > 1 || i.position >= count).ToList ()) {
				items.Remove (entry);
				adapter.DestroyItem (this, entry.position, entry.item);
			}
			for (int p = System.Math.Max (0, current - 1); p <= System.Math.Min (count - 1, current + 1); p++)
				if (!items.Any (i => i.position == p))
					items.Add ((p, adapter.InstantiateItem (this, p)));
			var primary = items.FirstOrDefault (i => i.position == current);
			if (primary.item != null)
				adapter.SetPrimaryItem (this, current, primary.item);
		}

		/// <summary>The view of the page shown.</summary>
		internal View CurrentPage => Children.FirstOrDefault (c => items.Any (i => i.position == current && adapter.IsViewFromObject (c, i.item)));

		public interface IOnPageChangeListener : IJavaObject
		{
			void OnPageSelected (int position);
		}
	}
}

namespace Android.Support.V4.Widget
{
	public class SwipeRefreshLayout : ViewGroup
	{
		public SwipeRefreshLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected SwipeRefreshLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public event EventHandler Refresh;
		public virtual bool Refreshing { get; set; }

		/// <summary>The user pulls down: the spinner shows and listeners are told.</summary>
		internal void Pull ()
		{
			if (!Enabled || Refreshing)
				return;
			Refreshing = true;
			Refresh?.Invoke (this, EventArgs.Empty);
		}
	}
}

namespace Android.Support.V7.Widget
{
	using Android.Graphics;
	using View = Android.Views.View;

	public class RecyclerView : ViewGroup
	{
		public const int NoPosition = -1;
		Adapter adapter;
		readonly List<ViewHolder> holders = new List<ViewHolder> ();
		readonly List<ItemDecoration> decorations = new List<ItemDecoration> ();

		public RecyclerView (Context context, IAttributeSet attrs) : base (context, attrs) { }

		LayoutManager layoutManager;
		public void SetLayoutManager (LayoutManager layout) { layoutManager = layout; Ui.RequestLayout (); }
		public void AddItemDecoration (ItemDecoration decor) { decorations.Add (decor); Ui.RequestLayout (); }

		public void SetAdapter (Adapter adapter)
		{
			if (this.adapter != null)
				this.adapter.Views.Remove (this);
			foreach (var h in holders.ToList ())
				Drop (h);
			this.adapter = adapter;
			adapter?.Views.Add (this);
			Ui.RequestLayout ();
		}

		public int GetChildAdapterPosition (View child) => holders.FindIndex (h => h.ItemView == child);

		internal void Changed (int position)
		{
			foreach (var h in holders.Where ((h, i) => h != null && (position < 0 || i == position)))
				h.Bound = false;
			Ui.RequestLayout ();
		}

		/// <summary>
		/// Every position from 0 to ItemCount - 1 gets a holder, is bound and becomes a child, and
		/// the layout manager only has to be set, its orientation and span count going unused; a
		/// real RecyclerView creates and binds just the rows its layout manager places on screen
		/// and recycles holders through a pool.
		/// </summary>
		internal override void LayoutChildren ()
		{
			if (adapter == null || layoutManager == null)
				return;
			int count = adapter.ItemCount;
			while (holders.Count > count)
				Drop (holders [holders.Count - 1]);
			for (int i = 0; i < count; i++) {
				int type = adapter.GetItemViewType (i);
				if (i < holders.Count && holders [i].ItemViewType != type) {
					Drop (holders [i]);
				}
				if (i >= holders.Count || holders [i] == null) {
					var holder = adapter.OnCreateViewHolder (this, type);
					holder.ItemViewType = type;
					holder.Owner = this;
					if (i < holders.Count) holders [i] = holder; else holders.Add (holder);
				}
				var h = holders [i];
				if (!h.Bound) {
					h.Bound = true;
					adapter.OnBindViewHolder (h, i);
				}
				if (h.ItemView.Parent != this) {
					AddView (h.ItemView, i);
					adapter.OnViewAttachedToWindow (h);
				}
			}
			// Offsets are asked for with a fresh Rect that is then dropped, and drawing goes to a
			// blank Canvas, so decorations change no row; Android insets each child by its offsets
			// and draws on the view's own canvas.
			var state = new State ();
			foreach (var d in decorations)
				foreach (var h in holders)
					d.GetItemOffsets (new Rect (), h.ItemView, this, state);
			foreach (var d in decorations)
				d.OnDraw (new Canvas (), this, state);
		}

		void Drop (ViewHolder h)
		{
			if (h == null)
				return;
			int i = holders.IndexOf (h);
			if (h.ItemView.Parent == this) {
				RemoveView (h.ItemView);
				adapter?.OnViewDetachedFromWindow (h);
			}
			if (i >= 0)
				holders [i] = null;
			while (holders.Count > 0 && holders [holders.Count - 1] == null)
				holders.RemoveAt (holders.Count - 1);
		}

		internal override ViewGroup.LayoutParams Params (ViewGroup.LayoutParams p) => p is LayoutParams ? p : new LayoutParams (p ?? new ViewGroup.LayoutParams (-1, -2));

		internal override void DispatchAttached (bool value)
		{
			base.DispatchAttached (value);
			foreach (var h in holders.Where (h => h?.ItemView.Parent == this))
				if (value)
					adapter?.OnViewAttachedToWindow (h);
				else
					adapter?.OnViewDetachedFromWindow (h);
		}

		/// <summary>The row shown for a position (the device taps it).</summary>
		internal View Row (int position) => position >= 0 && position < holders.Count ? holders [position]?.ItemView : null;

		public abstract class Adapter : Java.Lang.Object
		{
			internal readonly List<RecyclerView> Views = new List<RecyclerView> ();
			protected Adapter () { }
			public abstract int ItemCount { get; }
			public virtual int GetItemViewType (int position) => 0;
			public abstract void OnBindViewHolder (ViewHolder holder, int position);
			public abstract ViewHolder OnCreateViewHolder (ViewGroup parent, int viewType);
			public virtual void OnViewAttachedToWindow (Java.Lang.Object holder) { }
			public virtual void OnViewDetachedFromWindow (Java.Lang.Object holder) { }
			public void NotifyDataSetChanged () => Ui.Run (() => Views.ForEach (v => v.Changed (-1)));
			public void NotifyItemChanged (int position) => Ui.Run (() => Views.ForEach (v => v.Changed (position)));
		}

		public abstract class ViewHolder : Java.Lang.Object
		{
			internal bool Bound;
			internal RecyclerView Owner;
			protected ViewHolder (View itemView) { ItemView = itemView ?? throw new IllegalArgumentException ("itemView may not be null"); }
			public View ItemView { get; }
			public int ItemViewType { get; internal set; }
			public int AdapterPosition => Owner == null ? NoPosition : Owner.holders.IndexOf (this);
		}

		public abstract class LayoutManager : Java.Lang.Object { }

		public abstract class ItemDecoration : Java.Lang.Object
		{
			protected ItemDecoration () { }
			public virtual void GetItemOffsets (Rect outRect, View view, RecyclerView parent, State state) { }
			public virtual void OnDraw (Canvas c, RecyclerView parent, State state) { }
		}

		public class State : Java.Lang.Object { }

		public new class LayoutParams : ViewGroup.MarginLayoutParams
		{
			public LayoutParams (ViewGroup.LayoutParams source) : base (source) { }
		}
	}

	public class LinearLayoutManager : RecyclerView.LayoutManager
	{
		/// <summary>
		/// Leaves Orientation at 0, Android's LinearLayoutManager.HORIZONTAL, while the real
		/// one-argument constructor lays out vertically (1).
		/// </summary>
		public LinearLayoutManager (Context context) { }
		public LinearLayoutManager (Context context, int orientation, bool reverseLayout) { Orientation = orientation; }
		public int Orientation { get; }
	}

	public class GridLayoutManager : LinearLayoutManager
	{
		public const int Vertical = 1;
		public GridLayoutManager (Context context, int spanCount, int orientation, bool reverseLayout) : base (context, orientation, reverseLayout) { SpanCount = spanCount; }
		public int SpanCount { get; }
	}
}

namespace Android.Support.Design.Widget
{
	using Android.Support.V4.View;
	using View = Android.Views.View;

	/// <summary>Tabs are child views (a text or the custom view); a click selects.</summary>
	public class TabLayout : HorizontalScrollView
	{
		public const int GravityFill = 0;
		public const int GravityCenter = 1;
		public const int ModeScrollable = 0;
		public const int ModeFixed = 1;

		readonly List<Tab> tabs = new List<Tab> ();
		readonly List<EventHandler<TabSelectedEventArgs>> selected = new List<EventHandler<TabSelectedEventArgs>> ();
		readonly LinearLayout strip;
		Tab current;
		ViewPager pager;

		public TabLayout (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			strip = new LinearLayout (context);
			AddView (strip);
		}

		public int TabMode { get; set; } = ModeFixed;
		public int TabGravity { get; set; } = GravityFill;
		public int TabCount => tabs.Count;
		public int SelectedTabPosition => current?.Position ?? -1;
		public Tab GetTabAt (int index) => index >= 0 && index < tabs.Count ? tabs [index] : null;
		public Tab NewTab () => new Tab (this);
		public void AddTab (Tab tab) => AddTab (tab, tabs.Count == 0);

		public void AddTab (Tab tab, bool setSelected)
		{
			tabs.Add (tab);
			strip.AddView (tab.View);
			if (setSelected)
				Select (tab);
		}

		public void RemoveAllTabs ()
		{
			tabs.Clear ();
			strip.RemoveAllViews ();
			current = null;
		}

		/// <summary>
		/// Does nothing here, while the real TabLayout moves its selection indicator and scrolls
		/// its tab strip to the position.
		/// </summary>
		public void SetScrollPosition (int position, float positionOffset, bool updateSelectedText) { }

		/// <summary>Listeners run in the order they came, the pager's first when set up.</summary>
		public event EventHandler<TabSelectedEventArgs> TabSelected {
			add => selected.Add (value);
			remove => selected.Remove (value);
		}

		internal void Select (Tab tab)
		{
			if (tab == current)
				return;
			if (current != null)
				current.View.Selected = false;
			current = tab;
			if (tab == null)
				return;
			tab.View.Selected = true;
			foreach (var h in selected.ToList ())
				h (this, new TabSelectedEventArgs (tab));
		}

		public void SetupWithViewPager (ViewPager viewPager)
		{
			if (pager == null)
				selected.Insert (0, (s, e) => pager?.SetCurrentItem (e.Tab.Position, true));
			pager = viewPager;
			viewPager.AddOnPageChangeListener (new PageListener (this));
			viewPager.AdapterChanged += Populate;
			Populate ();
		}

		void Populate ()
		{
			RemoveAllTabs ();
			var adapter = pager.Adapter;
			if (adapter == null)
				return;
			for (int i = 0; i < adapter.Count; i++)
				AddTab (NewTab ().SetText (adapter.GetPageTitleFormatted (i)?.ToString ()), false);
			if (tabs.Count > 0)
				Select (tabs [System.Math.Min (pager.CurrentItem, tabs.Count - 1)]);
		}

		class PageListener : Java.Lang.Object, ViewPager.IOnPageChangeListener
		{
			readonly TabLayout tabs;
			public PageListener (TabLayout tabs) { this.tabs = tabs; }
			public void OnPageSelected (int position) => tabs.Select (tabs.GetTabAt (position));
		}

		public sealed class Tab : Java.Lang.Object
		{
			readonly TabLayout parent;
			readonly TextView text;
			internal readonly LinearLayout View;

			internal Tab (TabLayout parent)
			{
				this.parent = parent;
				View = new LinearLayout (parent.Context);
				text = new TextView (parent.Context);
				View.AddView (text);
				View.Click += (s, e) => Select ();
			}

			public int Position => parent.tabs.IndexOf (this);
			public string Text => text.Text;
			public Java.Lang.Object Tag { get; private set; }
			public View CustomView { get; private set; }
			public void Select () => parent.Select (this);
			public Tab SetText (string value) { text.Text = value; return this; }
			public Tab SetTag (Java.Lang.Object tag) { Tag = tag; return this; }

			public Tab SetCustomView (int layoutResId)
			{
				View.RemoveAllViews ();
				CustomView = LayoutInflater.From (parent.Context).Inflate (layoutResId, View, false);
				View.AddView (CustomView);
				return this;
			}
		}

		public class TabSelectedEventArgs : EventArgs
		{
			public TabSelectedEventArgs (Tab tab) { Tab = tab; }
			public Tab Tab { get; }
		}
	}
}

namespace Java.Lang
{
	public class UnsupportedOperationException : RuntimeException
	{
		public UnsupportedOperationException (string message) : base (message) { }
	}

	public class IndexOutOfBoundsException : RuntimeException
	{
		public IndexOutOfBoundsException (string message) : base (message) { }
	}
}
