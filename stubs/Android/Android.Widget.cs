// Stand-in for Android.Widget: text, buttons, images, layouts and adapter views. Adapter views
// build every row from their adapter in the layout pass and rebuild them when it notifies; list
// choice modes keep their check states; popups and toasts go to the device's screen and log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.StandIn;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Java.Lang;

namespace Android.Widget
{
	/// <summary>
	/// TextView and its subclasses keep text, checks and progress as plain state and raise their
	/// events when these change, and RadioGroup unchecks the other radio buttons when one is
	/// checked. AbsListView registers itself with a BaseAdapter as a client and marks itself dirty
	/// on each change. In LayoutChildren it rebuilds its header, row and footer children and
	/// applies the check states to them. ExpandableListView flattens its groups and the children of
	/// expanded groups through an inner adapter.
	/// </summary>
	public enum Orientation { Horizontal = 0, Vertical = 1 }
	public enum ChoiceMode { None = 0, Single = 1, Multiple = 2 }
	public enum ScrollState { Idle = 0 }
	public enum ToastLength { Short = 0, Long = 1 }

	public class TextView : View
	{
		string text = "";
		ICharSequence formatted;
		ColorStateList colors = ColorStateList.ValueOf (Color.Black);

		public TextView (Context context) : base (context) { }
		public TextView (Context context, IAttributeSet attrs) : base (context, attrs) { }

		internal override void Apply (AttributeSet a)
		{
			base.Apply (a);
			if (a.Has ("text"))
				Text = Res.Text (a ["text"]);
			if (a.Has ("hint"))
				Hint = Res.Text (a ["hint"]);
		}

		public event EventHandler<TextChangedEventArgs> TextChanged;

		public string Text {
			get => text;
			set {
				var old = text;
				text = value ?? "";
				formatted = null;
				TextChanged?.Invoke (this, new TextChangedEventArgs (text, 0, old.Length, text.Length));
			}
		}

		public ICharSequence TextFormatted {
			get => formatted ?? new Java.Lang.String (text);
			set { Text = value?.ToString (); formatted = value; }
		}

		public string Hint { get; set; }
		public InputTypes InputType { get; set; }
		public ITransformationMethod TransformationMethod { get; set; }
		public IMovementMethod MovementMethod { get; set; }
		/// <summary>
		/// This returns a fresh copy of the text on each call, so edits to it never reach the view.
		/// Android returns the view's live editable, or null for a TextView whose text is not
		/// editable.
		/// </summary>
		public IEditable EditableText => new SpannableStringBuilder (text);
		public ColorStateList TextColors => colors;
		public int Length () => text.Length;
		public void SetTextColor (Color color) => colors = ColorStateList.ValueOf (color);
		public void SetTextColor (ColorStateList colors) => this.colors = colors;
	}

	public class EditText : TextView
	{
		public EditText (Context context, IAttributeSet attrs) : base (context, attrs) { Focusable = true; }
		public int SelectionStart { get; private set; }
		public void SetSelection (int index)
		{
			if (index < 0 || index > Length ())
				throw new IndexOutOfBoundsException ($"setSpan ({index} ... {index}) ends beyond length {Length ()}");
			SelectionStart = index;
		}
	}

	public class Button : TextView
	{
		public Button (Context context) : base (context) { }
		public Button (Context context, IAttributeSet attrs) : base (context, attrs) { }
	}

	public interface ICheckable : IJavaObject
	{
		bool Checked { get; set; }
		void Toggle ();
	}

	public abstract class CompoundButton : Button, ICheckable
	{
		bool isChecked;
		protected CompoundButton (Context context, IAttributeSet attrs) : base (context, attrs) { }

		internal override void Apply (AttributeSet a)
		{
			base.Apply (a);
			if (a.Has ("checked"))
				Checked = a ["checked"] == "true";
		}

		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		public virtual bool Checked {
			get => isChecked;
			set {
				if (isChecked == value)
					return;
				isChecked = value;
				CheckedChange?.Invoke (this, new CheckedChangeEventArgs (value));
				(Parent as RadioGroup)?.ChildChecked (this);
			}
		}

		public virtual void Toggle () => Checked = !Checked;

		public override bool PerformClick ()
		{
			Toggle ();
			return base.PerformClick ();
		}

		public class CheckedChangeEventArgs : EventArgs
		{
			public CheckedChangeEventArgs (bool isChecked) { IsChecked = isChecked; }
			public bool IsChecked { get; }
		}
	}

	public class CheckBox : CompoundButton
	{
		public CheckBox (Context context, IAttributeSet attrs) : base (context, attrs) { }
	}

	public class RadioButton : CompoundButton
	{
		public RadioButton (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public override void Toggle () { if (!Checked) Checked = true; }
	}

	public class CheckedTextView : TextView, ICheckable
	{
		public CheckedTextView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		internal override void Apply (AttributeSet a)
		{
			base.Apply (a);
			if (a.Has ("checked"))
				Checked = a ["checked"] == "true";
		}
		public bool Checked { get; set; }
		public void Toggle () => Checked = !Checked;
	}

	public class ImageView : View
	{
		public ImageView (Context context) : base (context) { }
		public ImageView (Context context, IAttributeSet attrs) : base (context, attrs) { }

		/// <summary>The image shown: a drawable's id, a bitmap or the URI the image loader was
		/// asked to show here.</summary>
		public int ImageResource { get; private set; }
		public Bitmap ImageBitmap { get; private set; }
		public string ImageUri { get; internal set; }
		public int ImageLevel { get; private set; }
		ScaleType scaleType = ScaleType.FitCenter;
		public void SetImageResource (int resId) { ImageResource = resId; ImageBitmap = null; ImageUri = null; }
		public void SetImageBitmap (Bitmap bm) { ImageBitmap = bm; ImageResource = 0; ImageUri = null; }
		public void SetImageLevel (int level) => ImageLevel = level;
		public void SetScaleType (ScaleType scaleType) => this.scaleType = scaleType;

		public sealed class ScaleType : Java.Lang.Enum
		{
			ScaleType (string name) : base (name) { }
			public static ScaleType CenterInside { get; } = new ScaleType ("CENTER_INSIDE");
			public static ScaleType FitCenter { get; } = new ScaleType ("FIT_CENTER");
		}
	}

	public class ProgressBar : View
	{
		public ProgressBar (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public int Max { get; set; } = 100;
		/// <summary>
		/// Any value is stored unclamped here; Android's ProgressBar clamps progress to the range
		/// from its minimum to Max.
		/// </summary>
		public virtual int Progress { get; set; }
	}

	public abstract class AbsSeekBar : ProgressBar
	{
		protected AbsSeekBar (Context context, IAttributeSet attrs) : base (context, attrs) { }
	}

	public class SeekBar : AbsSeekBar
	{
		IOnSeekBarChangeListener listener;
		public SeekBar (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
		public void SetOnSeekBarChangeListener (IOnSeekBarChangeListener l) => listener = l;

		public override int Progress {
			get => base.Progress;
			set => SetProgress (value, false);
		}

		/// <summary>A move of the thumb: by the user (the device) or by code.</summary>
		internal void SetProgress (int value, bool fromUser)
		{
			value = System.Math.Max (0, System.Math.Min (Max, value));
			if (value == base.Progress)
				return;
			base.Progress = value;
			// Each change from the user gets its own start and stop tracking calls here. Android
			// calls them once, when the finger touches the thumb and when it leaves.
			if (fromUser)
				listener?.OnStartTrackingTouch (this);
			listener?.OnProgressChanged (this, value, fromUser);
			ProgressChanged?.Invoke (this, new ProgressChangedEventArgs (this, value, fromUser));
			if (fromUser)
				listener?.OnStopTrackingTouch (this);
		}

		public interface IOnSeekBarChangeListener : IJavaObject
		{
			void OnProgressChanged (SeekBar seekBar, int progress, bool fromUser);
			void OnStartTrackingTouch (SeekBar seekBar);
			void OnStopTrackingTouch (SeekBar seekBar);
		}

		public class ProgressChangedEventArgs : EventArgs
		{
			public ProgressChangedEventArgs (SeekBar seekBar, int progress, bool fromUser) { SeekBar = seekBar; Progress = progress; FromUser = fromUser; }
			public SeekBar SeekBar { get; }
			public int Progress { get; }
			public bool FromUser { get; }
		}
	}

	public class FrameLayout : ViewGroup
	{
		public FrameLayout (Context context) : base (context) { }
		public FrameLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public FrameLayout (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected FrameLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public class HorizontalScrollView : FrameLayout
	{
		public HorizontalScrollView (Context context, IAttributeSet attrs) : base (context, attrs) { }
	}

	public class RelativeLayout : ViewGroup
	{
		public RelativeLayout (Context context) : base (context) { }
	}

	public class LinearLayout : ViewGroup
	{
		public LinearLayout (Context context) : base (context) { }
		public LinearLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public LinearLayout (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected LinearLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		internal override void Apply (AttributeSet a)
		{
			base.Apply (a);
			if (a.Has ("orientation"))
				Orientation = a ["orientation"] == "vertical" ? Orientation.Vertical : Orientation.Horizontal;
		}

		public Orientation Orientation { get; set; }
		public GravityFlags Gravity { get; private set; }
		public void SetGravity (GravityFlags gravity) => Gravity = gravity;

		/// <summary>
		/// A missing params object becomes match-parent width and wrap-content height whatever the
		/// orientation. Android's LinearLayout gives the children of a horizontal layout
		/// wrap-content in both directions.
		/// </summary>
		internal override ViewGroup.LayoutParams Params (ViewGroup.LayoutParams p)
			=> p is LayoutParams ? p : p == null ? new LayoutParams (-1, -2) : new LayoutParams (p);

		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height) { }
			public LayoutParams (ViewGroup.LayoutParams source) : base (source) { }
		}
	}

	public class RadioGroup : LinearLayout
	{
		public RadioGroup (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public int CheckedRadioButtonId { get; private set; } = -1;
		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		public void Check (int id)
		{
			if (id != -1 && id == CheckedRadioButtonId)
				return;
			var button = FindViewById (id) as CompoundButton;
			if (button != null)
				button.Checked = true;
			else
				Select (id);
		}

		public override void AddView (View child, int index)
		{
			base.AddView (child, index);
			if (child is RadioButton r && r.Checked)
				ChildChecked (r);
		}

		internal void ChildChecked (CompoundButton button)
		{
			if (button.Checked)
				Select (button.Id);
		}

		void Select (int id)
		{
			CheckedRadioButtonId = id;
			foreach (var other in Children.OfType<RadioButton> ())
				if (other.Id != id && other.Checked)
					other.Checked = false;
			CheckedChange?.Invoke (this, new CheckedChangeEventArgs (id));
		}

		public new class CheckedChangeEventArgs : EventArgs
		{
			public CheckedChangeEventArgs (int checkedId) { CheckedId = checkedId; }
			public int CheckedId { get; }
		}
	}

	// ----- adapters

	public interface IAdapter : IJavaObject
	{
		int Count { get; }
		Java.Lang.Object GetItem (int position);
		long GetItemId (int position);
		View GetView (int position, View convertView, ViewGroup parent);
	}

	public interface IListAdapter : IAdapter { }

	/// <summary>Whoever shows an adapter's data: told when it changes.</summary>
	interface IAdapterClient
	{
		void Changed ();
	}

	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
	{
		internal readonly List<IAdapterClient> Clients = new List<IAdapterClient> ();
		protected BaseAdapter () { }
		protected BaseAdapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public abstract int Count { get; }
		public abstract Java.Lang.Object GetItem (int position);
		public abstract long GetItemId (int position);
		public abstract View GetView (int position, View convertView, ViewGroup parent);
		public void NotifyDataSetChanged () => Ui.Run (() => { foreach (var c in Clients.ToList ()) c.Changed (); });
	}

	public class ArrayAdapter : BaseAdapter
	{
		readonly Context context;
		readonly int resource, textViewResourceId;
		readonly IList objects;

		public ArrayAdapter (Context context, int resource, int textViewResourceId, IList objects)
		{
			this.context = context; this.resource = resource; this.textViewResourceId = textViewResourceId; this.objects = objects;
		}

		public override int Count => objects.Count;
		/// <summary>
		/// This returns the item's text, whereas Android's ArrayAdapter returns the item itself.
		/// </summary>
		public override Java.Lang.Object GetItem (int position) => objects [position]?.ToString ();
		public override long GetItemId (int position) => position;

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			var view = convertView ?? LayoutInflater.From (context).Inflate (resource, parent, false);
			var text = (TextView) (textViewResourceId == 0 ? view : view.FindViewById (textViewResourceId));
			text.Text = objects [position]?.ToString ();
			return view;
		}
	}

	/// <summary>Binds each map's values (by the "from" keys) to the views with the "to" ids.</summary>
	public class SimpleAdapter : BaseAdapter
	{
		readonly Context context;
		readonly IList<IDictionary<string, object>> data;
		readonly int resource;
		readonly string [] from;
		readonly int [] to;

		public SimpleAdapter (Context context, IList<IDictionary<string, object>> data, int resource, string [] from, int [] to)
		{
			this.context = context; this.data = data; this.resource = resource; this.from = from; this.to = to;
		}

		public override int Count => data.Count;
		/// <summary>
		/// This is always null here; Android's SimpleAdapter returns the map at the position.
		/// </summary>
		public override Java.Lang.Object GetItem (int position) => null;
		public override long GetItemId (int position) => position;

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			var view = convertView ?? LayoutInflater.From (context).Inflate (resource, parent, false);
			for (int i = 0; i < to.Length; i++) {
				data [position].TryGetValue (from [i], out var value);
				var target = view.FindViewById (to [i]);
				if (target is ICheckable c)
					c.Checked = value is bool b && b;
				else if (target is TextView t)
					t.Text = value?.ToString () ?? "";
				else if (target is ImageView image && value is int res)
					image.SetImageResource (res);
				else if (target is ImageView uri)
					uri.ImageUri = value?.ToString ();
			}
			return view;
		}
	}

	/// <summary>Rows from a cursor; none is ever given here, so it has no rows.</summary>
	public abstract class CursorAdapter : BaseAdapter
	{
		protected CursorAdapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public abstract void BindView (View view, Context context, ICursor cursor);
		public abstract View NewView (Context context, ICursor cursor, ViewGroup parent);
		public override int Count => 0;
		public override Java.Lang.Object GetItem (int position) => null;
		public override long GetItemId (int position) => position;

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			var view = convertView ?? NewView (parent.Context, null, parent);
			BindView (view, parent.Context, null);
			return view;
		}
	}

	/// <summary>A list's adapter seen with its header and footer rows.</summary>
	public class HeaderViewListAdapter : Java.Lang.Object, IListAdapter
	{
		readonly IList<View> headers, footers;

		public HeaderViewListAdapter (IList<View> headers, IList<View> footers, IListAdapter adapter)
		{
			this.headers = headers; this.footers = footers; WrappedAdapter = adapter;
		}

		public IListAdapter WrappedAdapter { get; }
		int Inner => WrappedAdapter?.Count ?? 0;
		public int Count => headers.Count + Inner + footers.Count;
		public Java.Lang.Object GetItem (int position) => Row (position) is int i ? WrappedAdapter.GetItem (i) : null;
		public long GetItemId (int position) => Row (position) is int i ? WrappedAdapter.GetItemId (i) : -1;

		public View GetView (int position, View convertView, ViewGroup parent)
			=> position < headers.Count ? headers [position] : Row (position) is int i ? WrappedAdapter.GetView (i, convertView, parent) : footers [position - headers.Count - Inner];

		int? Row (int position) => position >= headers.Count && position < headers.Count + Inner ? position - headers.Count : (int?) null;
	}

	public interface IExpandableListAdapter : IJavaObject
	{
		int GroupCount { get; }
		int GetChildrenCount (int groupPosition);
		Java.Lang.Object GetGroup (int groupPosition);
		Java.Lang.Object GetChild (int groupPosition, int childPosition);
		long GetGroupId (int groupPosition);
		long GetChildId (int groupPosition, int childPosition);
		View GetGroupView (int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
		View GetChildView (int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
	}

	public abstract class BaseExpandableListAdapter : Java.Lang.Object, IExpandableListAdapter
	{
		internal readonly List<IAdapterClient> Clients = new List<IAdapterClient> ();
		public abstract int GroupCount { get; }
		public abstract bool HasStableIds { get; }
		public abstract Java.Lang.Object GetChild (int groupPosition, int childPosition);
		public abstract long GetChildId (int groupPosition, int childPosition);
		public abstract View GetChildView (int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
		public abstract int GetChildrenCount (int groupPosition);
		public abstract Java.Lang.Object GetGroup (int groupPosition);
		public abstract long GetGroupId (int groupPosition);
		public abstract View GetGroupView (int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
		public abstract bool IsChildSelectable (int groupPosition, int childPosition);
		public void NotifyDataSetChanged () => Ui.Run (() => { foreach (var c in Clients.ToList ()) c.Changed (); });
	}

	// ----- adapter views

	public abstract class AdapterView : ViewGroup
	{
		View emptyView;
		protected AdapterView (Context context) : base (context) { }
		protected AdapterView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected AdapterView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public event EventHandler<ItemClickEventArgs> ItemClick;

		public View EmptyView {
			get => emptyView;
			set { emptyView = value; UpdateEmptyStatus (); }
		}

		public int FirstVisiblePosition => 0;
		public int LastVisiblePosition => ChildCount - 1;
		internal abstract int ItemCount { get; }

		/// <summary>An empty adapter shows the empty view instead of the list.</summary>
		internal void UpdateEmptyStatus ()
		{
			if (emptyView == null)
				return;
			bool empty = ItemCount == 0;
			emptyView.Visibility = empty ? ViewStates.Visible : ViewStates.Gone;
			Visibility = empty ? ViewStates.Gone : ViewStates.Visible;
		}

		public virtual bool PerformItemClick (View view, int position, long id)
		{
			var handled = ItemClick != null;
			ItemClick?.Invoke (this, new ItemClickEventArgs (this, view, position, id));
			return handled;
		}

		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs (AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}
	}

	public abstract class AbsListView : AdapterView, IAdapterClient
	{
		IListAdapter adapter;
		HeaderViewListAdapter wrapper;
		readonly SparseBooleanArray checkStates = new SparseBooleanArray ();
		IOnScrollListener scrollListener;
		internal readonly List<View> Headers = new List<View> (), Footers = new List<View> ();
		List<View> rows = new List<View> ();
		bool dirty;

		protected AbsListView (Context context) : base (context) { }
		protected AbsListView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected AbsListView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		internal override void Apply (AttributeSet a)
		{
			base.Apply (a);
			if (a ["choiceMode"] is string mode)
				ChoiceMode = mode == "singleChoice" ? ChoiceMode.Single : mode.StartsWith ("multipleChoice") ? ChoiceMode.Multiple : ChoiceMode.None;
		}

		/// <summary>The adapter, seen with the header and footer rows when there are any.</summary>
		public virtual IListAdapter Adapter {
			get => Headers.Count + Footers.Count == 0 || adapter == null ? adapter : wrapper ?? (wrapper = new HeaderViewListAdapter (Headers, Footers, adapter));
			set {
				(adapter as BaseAdapter)?.Clients.Remove (this);
				adapter = value;
				wrapper = null;
				(adapter as BaseAdapter)?.Clients.Add (this);
				checkStates.Clear ();
				Changed ();
			}
		}

		internal override int ItemCount => adapter?.Count ?? 0;

		public void Changed ()
		{
			dirty = true;
			UpdateEmptyStatus ();
			Ui.RequestLayout ();
		}

		internal void HeadersChanged ()
		{
			if (Headers.Count + Footers.Count == 0)
				wrapper = null;
			Changed ();
		}

		internal override void LayoutChildren ()
		{
			if (!dirty)
				return;
			dirty = false;
			var old = rows;
			rows = new List<View> ();
			for (int i = 0; i < ItemCount; i++)
				rows.Add (adapter.GetView (i, i < old.Count ? old [i] : null, this));
			var all = Headers.Concat (rows).Concat (Footers).Where (v => v != null).ToList ();
			if (!all.SequenceEqual (Children)) {
				RemoveAllViews ();
				foreach (var v in all)
					AddView (Detach (v));
			}
			ShowChecks ();
			scrollListener?.OnScroll (this, 0, ChildCount, ChildCount);
		}

		static View Detach (View v)
		{
			(v?.Parent as ViewGroup)?.RemoveView (v);
			return v;
		}

		// choices
		public ChoiceMode ChoiceMode { get; set; }
		public int CheckedItemCount => Enumerable.Range (0, checkStates.Size ()).Count (i => checkStates.ValueAt (i));
		public SparseBooleanArray CheckedItemPositions => ChoiceMode == ChoiceMode.None ? null : checkStates;
		public int CheckedItemPosition => ChoiceMode == ChoiceMode.Single && CheckedItemCount == 1 ? checkStates.KeyAt (Enumerable.Range (0, checkStates.Size ()).First (i => checkStates.ValueAt (i))) : -1;
		public bool IsItemChecked (int position) => ChoiceMode != ChoiceMode.None && checkStates.Get (position);

		public void SetItemChecked (int position, bool value)
		{
			if (ChoiceMode == ChoiceMode.None)
				return;
			if (ChoiceMode == ChoiceMode.Single) {
				if (value)
					checkStates.Clear ();
				if (value || IsItemChecked (position))
					checkStates.Put (position, value);
			} else
				checkStates.Put (position, value);
			ShowChecks ();
		}

		void ShowChecks ()
		{
			for (int i = 0; i < ChildCount; i++) {
				var row = GetChildAt (i);
				if (row is ICheckable c)
					c.Checked = checkStates.Get (i);
				else
					row.Activated = checkStates.Get (i);
			}
		}

		public override bool PerformItemClick (View view, int position, long id)
		{
			if (ChoiceMode == ChoiceMode.Multiple)
				SetItemChecked (position, !IsItemChecked (position));
			else if (ChoiceMode == ChoiceMode.Single)
				SetItemChecked (position, true);
			return base.PerformItemClick (view, position, id) || ChoiceMode != ChoiceMode.None;
		}

		// scrolling
		public int ListPaddingTop => 0;
		/// <summary>
		/// This does nothing here; Android selects the row and scrolls to it.
		/// </summary>
		public void SetSelection (int position) { }

		public void SetOnScrollListener (IOnScrollListener l)
		{
			scrollListener = l;
			l?.OnScroll (this, 0, ChildCount, ChildCount);
		}

		/// <summary>The user's finger leaves the list after a scroll to its end.</summary>
		internal void ScrolledToEnd ()
		{
			scrollListener?.OnScroll (this, 0, ChildCount, ChildCount);
			scrollListener?.OnScrollStateChanged (this, ScrollState.Idle);
		}

		public interface IOnScrollListener : IJavaObject
		{
			void OnScroll (AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount);
			void OnScrollStateChanged (AbsListView view, [GeneratedEnum] ScrollState scrollState);
		}
	}

	public class ListView : AbsListView
	{
		public ListView (Context context) : base (context) { }
		public ListView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public ListView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs) { }
		protected ListView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public int HeaderViewsCount => Headers.Count;
		public int FooterViewsCount => Footers.Count;

		public void AddFooterView (View v)
		{
			Footers.Add (v);
			HeadersChanged ();
		}

		public bool RemoveFooterView (View v)
		{
			if (!Footers.Remove (v))
				return false;
			RemoveView (v);
			HeadersChanged ();
			return true;
		}
	}

	public class ExpandableListView : ListView
	{
		readonly Connector connector;
		IOnGroupClickListener groupClick;

		public ExpandableListView (Context context, IAttributeSet attrs) : base (context, attrs) { connector = new Connector (this); }

		public Drawable GroupIndicator { get; private set; }
		public void SetGroupIndicator (Drawable d) => GroupIndicator = d;
		public void SetOnGroupClickListener (IOnGroupClickListener l) => groupClick = l;

		public void SetAdapter (IExpandableListAdapter adapter)
		{
			(connector.Adapter as BaseExpandableListAdapter)?.Clients.Remove (connector);
			connector.Adapter = adapter;
			connector.Expanded.Clear ();
			(adapter as BaseExpandableListAdapter)?.Clients.Add (connector);
			Adapter = connector;
		}

		public bool ExpandGroup (int groupPos) => Toggle (groupPos, true);
		public bool IsGroupExpanded (int groupPos) => connector.Expanded.Contains (groupPos);

		bool Toggle (int group, bool expand)
		{
			bool changed = expand ? connector.Expanded.Add (group) : connector.Expanded.Remove (group);
			if (changed)
				connector.NotifyDataSetChanged ();
			return changed;
		}

		/// <summary>A group row: its listener, else expand or collapse; a child row: item click.</summary>
		public override bool PerformItemClick (View view, int position, long id)
		{
			var (group, child) = connector.At (position);
			// Child rows raise the list's ItemClick here. Android's ExpandableListView sends child
			// clicks to its child-click listener and not to the item click listener.
			if (child >= 0)
				return base.PerformItemClick (view, position, id);
			if (groupClick != null && groupClick.OnGroupClick (this, view, group, connector.Adapter.GetGroupId (group)))
				return true;
			Toggle (group, !IsGroupExpanded (group));
			return true;
		}

		public interface IOnGroupClickListener : IJavaObject
		{
			bool OnGroupClick (ExpandableListView parent, View clickedView, int groupPosition, long id);
		}

		/// <summary>The groups and the children of expanded groups as one list.</summary>
		class Connector : BaseAdapter, IAdapterClient
		{
			readonly ExpandableListView list;
			internal IExpandableListAdapter Adapter;
			internal readonly HashSet<int> Expanded = new HashSet<int> ();
			internal Connector (ExpandableListView list) { this.list = list; }

			public void Changed () => NotifyDataSetChanged ();

			IEnumerable<(int group, int child)> Rows ()
			{
				for (int g = 0; g < (Adapter?.GroupCount ?? 0); g++) {
					yield return (g, -1);
					if (Expanded.Contains (g))
						for (int c = 0; c < Adapter.GetChildrenCount (g); c++)
							yield return (g, c);
				}
			}

			internal (int group, int child) At (int position) => Rows ().ElementAt (position);
			public override int Count => Rows ().Count ();
			public override Java.Lang.Object GetItem (int position) => At (position) is var r && r.child < 0 ? Adapter.GetGroup (r.group) : Adapter.GetChild (r.group, r.child);
			public override long GetItemId (int position) => At (position) is var r && r.child < 0 ? Adapter.GetGroupId (r.group) : Adapter.GetChildId (r.group, r.child);

			public override View GetView (int position, View convertView, ViewGroup parent)
			{
				var (g, c) = At (position);
				return c < 0 ? Adapter.GetGroupView (g, Expanded.Contains (g), null, parent)
					: Adapter.GetChildView (g, c, c == Adapter.GetChildrenCount (g) - 1, null, parent);
			}
		}
	}

	// ----- windows

	public class PopupWindow : Java.Lang.Object
	{
		public PopupWindow (View contentView, int width, int height, bool focusable)
		{
			ContentView = contentView; Width = width; Height = height; Focusable = focusable;
		}

		public View ContentView { get; }
		public int Width { get; }
		public int Height { get; }
		public bool Focusable { get; }
		public bool OutsideTouchable { get; set; }
		public Drawable Background { get; private set; }
		public bool IsShowing { get; private set; }
		/// <summary>The view the popup drops down from.</summary>
		public View Anchor { get; private set; }
		internal FrameLayout Root;
		public event EventHandler DismissEvent;

		public void SetBackgroundDrawable (Drawable background) => Background = background;
		public void ShowAsDropDown (View anchor, int xoff, int yoff) => ShowAsDropDown (anchor, xoff, yoff, GravityFlags.Top | GravityFlags.Left);

		public void ShowAsDropDown (View anchor, int xoff, int yoff, GravityFlags gravity)
		{
			if (IsShowing)
				return;
			// The offsets and gravity are ignored here; Android places the popup below the anchor
			// using them.
			Anchor = anchor;
			IsShowing = true;
			Root = new FrameLayout (anchor.Context);
			Root.AddView (ContentView);
			Host.Show (this, Root);
		}

		public void Dismiss ()
		{
			if (!IsShowing)
				return;
			IsShowing = false;
			Host.Hide (this);
			Root.RemoveView (ContentView);
			DismissEvent?.Invoke (this, EventArgs.Empty);
		}
	}

	public class Toast : Java.Lang.Object
	{
		Toast (string text, ToastLength duration) { Text = text; Duration = duration; }
		public string Text { get; }
		public ToastLength Duration { get; }
		public static Toast MakeText (Context context, string text, ToastLength duration) => new Toast (text, duration);
		public void Show () => Host.Log ("toast", Text);
		/// <summary>
		/// This has no effect here; Android hides the toast if it is showing.
		/// </summary>
		public void Cancel () { }
	}
}
