// Stand-in for Android.Views: views keep their state (id, tag, visibility, flags, frame,
// children), raise their events and post to the UI thread stand-in; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.StandIn;
using Android.Util;

namespace Android.Views
{
	/// <summary>
	/// Views keep their frame, visibility, listeners and children in plain fields. ViewGroup holds
	/// its children in a list, passes the attached state down to them, and routes a touch to the
	/// child whose subtree holds the event's target. Changes to visibility and to the child list
	/// ask the UI-thread helper for a new layout pass.
	/// </summary>
	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
	public enum MeasureSpecMode { Exactly = 1073741824, AtMost = -2147483648 }
	[Flags] public enum GravityFlags { Top = 48, Bottom = 80, Left = 3, CenterHorizontal = 1 }
	public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3, PointerDown = 5, PointerUp = 6 }
	[Flags] public enum SoftInput { AdjustNothing = 48 }
	[Flags] public enum WindowManagerFlags { Fullscreen = 1024 }

	public interface IViewParent : IJavaObject
	{
		void RequestDisallowInterceptTouchEvent (bool disallowIntercept);
	}

	public partial class View : Java.Lang.Object
	{
		Context context;
		ViewStates visibility;
		bool enabled = true, selected, activated;
		int left, top, right, bottom;
		ViewTreeObserver observer;
		IOnClickListener onClick;
		IOnTouchListener onTouch;
		internal ViewGroup parent;
		internal bool attached;

		public View (Context context) { this.context = context; }
		public View (Context context, IAttributeSet attrs) : this (context) { }
		public View (Context context, IAttributeSet attrs, int defStyleAttr) : this (context) { }
		protected View (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { context = Inflater.Creating ?? Host.Top ?? (Context) Host.Application; }

		internal void Attach (Context context) => this.context = context ?? this.context;
		internal View RootView () => parent == null ? this : parent.RootView ();

		/// <summary>Layout attributes (already resolved) that this view keeps.</summary>
		internal virtual void Apply (AttributeSet a)
		{
			if (a ["id"] is string id && id.Contains ("/"))
				Id = Res.Id ("id", id.Substring (id.IndexOf ('/') + 1));
			if (a ["visibility"] is string v)
				Visibility = v == "gone" ? ViewStates.Gone : v == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
			if (a ["enabled"] is string e)
				Enabled = e == "true";
			if (a ["tag"] is string tag)
				Tag = Res.Text (tag);
		}

		public Context Context => context;
		public Resources Resources => context?.Resources ?? Resources.System;
		public int Id { get; set; } = -1;
		public Java.Lang.Object Tag { get; set; }
		public bool Focusable { get; set; }
		public bool SaveEnabled { get; set; } = true;
		public bool VerticalScrollBarEnabled { get; set; } = true;
		public int ScrollX { get; set; }
		public int PaddingLeft { get; set; }
		public int PaddingRight { get; set; }
		public Drawable Background { get; set; }
		public ViewGroup.LayoutParams LayoutParameters { get; set; }
		public IViewParent Parent => parent;

		public ViewStates Visibility {
			get => visibility;
			set { if (visibility != value) { visibility = value; Ui.RequestLayout (); } }
		}

		public virtual bool Enabled { get => enabled; set => enabled = value; }
		public virtual bool Selected { get => selected; set => selected = value; }
		public virtual bool Activated { get => activated; set => activated = value; }

		/// <summary>Visible here and in every parent.</summary>
		public bool IsShown => visibility == ViewStates.Visible && (parent == null ? attached : parent.IsShown);

		public int Left => left;
		public int Top => top;
		public int Right => right;
		public int Bottom => bottom;
		public int Width => right - left;
		public int Height => bottom - top;
		public int MeasuredWidth { get; private set; }

		public ViewTreeObserver ViewTreeObserver => observer ?? (observer = new ViewTreeObserver ());
		internal ViewTreeObserver ViewTreeObserverIfAny => observer;

		public void SetBackgroundResource (int resid)
		{
			// Any nonzero id gives a blank ColorDrawable here, whereas Android loads the drawable
			// that the resource names.
			Background = resid == 0 ? null : new ColorDrawable ();
		}

		// events
		public event EventHandler Click;
		public event EventHandler<FocusChangeEventArgs> FocusChange;
		public void SetOnClickListener (IOnClickListener l) => onClick = l;
		public void SetOnTouchListener (IOnTouchListener l) => onTouch = l;

		public virtual bool PerformClick ()
		{
			// The click listener and the Click event are kept apart here, and both run. In
			// Xamarin.Android the Click event is carried by the click listener, so a later
			// SetOnClickListener replaces the Click handlers.
			var handled = onClick != null || Click != null;
			onClick?.OnClick (this);
			Click?.Invoke (this, EventArgs.Empty);
			return handled;
		}

		internal bool HasClickHandler => onClick != null || Click != null;

		internal void SetFocus (bool hasFocus) => FocusChange?.Invoke (this, new FocusChangeEventArgs (hasFocus));

		public virtual bool DispatchTouchEvent (MotionEvent e)
		{
			if (onTouch != null && enabled && onTouch.OnTouch (this, e))
				return true;
			return OnTouchEvent (e);
		}

		/// <summary>
		/// This always returns false here, so a touch is never consumed and never becomes a click.
		/// Android's View.OnTouchEvent performs clicks and returns true for clickable views.
		/// </summary>
		public virtual bool OnTouchEvent (MotionEvent e) => false;

		// tree
		public View FindViewById (int id) => Find (id);
		public T FindViewById<T> (int id) where T : View => (T) Find (id);

		internal virtual View Find (int id) => Id == id ? this : null;

		public static View Inflate (Context context, int resource, ViewGroup root) => LayoutInflater.From (context).Inflate (resource, root);

		// layout and drawing
		public void Invalidate () { }
		public void PostInvalidate () { }

		internal void Layout (int l, int t, int r, int b)
		{
			OnMeasure (MeasureSpec.MakeMeasureSpec (r - l, MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec (b - t, MeasureSpecMode.Exactly));
			bool changed = r - l != Width || b - t != Height;
			int oldWidth = Width, oldHeight = Height;
			left = l; top = t; right = r; bottom = b;
			if (changed)
				OnSizeChanged (r - l, b - t, oldWidth, oldHeight);
			OnLayout (changed, l, t, r, b);
		}

		protected virtual void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
			=> SetMeasuredDimension (MeasureSpec.GetSize (widthMeasureSpec), MeasureSpec.GetSize (heightMeasureSpec));
		/// <summary>
		/// Only the width is kept and the height is dropped; Android stores both measured
		/// dimensions.
		/// </summary>
		protected void SetMeasuredDimension (int measuredWidth, int measuredHeight) => MeasuredWidth = measuredWidth;
		protected virtual void OnSizeChanged (int w, int h, int oldw, int oldh) { }
		protected virtual void OnLayout (bool changed, int left, int top, int right, int bottom) { }
		protected virtual void OnAttachedToWindow () { }
		protected virtual void OnDetachedFromWindow () { }

		internal virtual void DispatchAttached (bool value)
		{
			if (attached == value)
				return;
			attached = value;
			if (value)
				OnAttachedToWindow ();
			else
				OnDetachedFromWindow ();
		}

		// UI thread
		public bool Post (Action action)
		{
			Ui.Post (action);
			return true;
		}

		public bool PostDelayed (Action action, long delayMillis)
		{
			Ui.Post (action, delayMillis);
			return true;
		}

		public bool RemoveCallbacks (Action action)
		{
			Ui.Remove (t => Equals (t, action));
			return true;
		}

		public interface IOnClickListener : IJavaObject
		{
			void OnClick (View v);
		}

		public interface IOnTouchListener : IJavaObject
		{
			bool OnTouch (View v, MotionEvent e);
		}

		public class FocusChangeEventArgs : EventArgs
		{
			public FocusChangeEventArgs (bool hasFocus) { HasFocus = hasFocus; }
			public bool HasFocus { get; }
		}

		public static class MeasureSpec
		{
			public static int MakeMeasureSpec (int size, MeasureSpecMode mode) => (size & 0x3fffffff) | (int) mode;
			public static int GetSize (int measureSpec) => measureSpec & 0x3fffffff;
		}
	}

	public abstract class ViewGroup : View, IViewParent
	{
		internal readonly List<View> Children = new List<View> ();

		public ViewGroup (Context context) : base (context) { }
		public ViewGroup (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public ViewGroup (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected ViewGroup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public int ChildCount => Children.Count;
		public View GetChildAt (int index) => index >= 0 && index < Children.Count ? Children [index] : null;
		public int IndexOfChild (View child) => Children.IndexOf (child);
		public void AddView (View child) => AddView (child, -1);

		public virtual void AddView (View child, int index)
		{
			if (child.parent != null)
				throw new Java.Lang.IllegalStateException ("The specified child already has a parent. You must call removeView() on the child's parent first.");
			child.LayoutParameters = Params (child.LayoutParameters);
			child.parent = this;
			// An index past the end appends the child here, whereas Android throws
			// IndexOutOfBoundsException.
			Children.Insert (index < 0 || index > Children.Count ? Children.Count : index, child);
			if (attached)
				child.DispatchAttached (true);
			Ui.RequestLayout ();
		}

		/// <summary>Layout params of this group's kind for a child.</summary>
		internal virtual LayoutParams Params (LayoutParams p) => p ?? new MarginLayoutParams (LayoutParams.MatchParent, LayoutParams.WrapContent);

		public void RemoveView (View view)
		{
			if (view != null && Children.Contains (view))
				RemoveViewAt (Children.IndexOf (view));
		}

		public void RemoveViewAt (int index)
		{
			var child = Children [index];
			Children.RemoveAt (index);
			child.parent = null;
			if (child.attached)
				child.DispatchAttached (false);
			Ui.RequestLayout ();
		}

		public void RemoveAllViews ()
		{
			while (Children.Count > 0)
				RemoveViewAt (Children.Count - 1);
		}

		public virtual void RequestDisallowInterceptTouchEvent (bool disallowIntercept) => parent?.RequestDisallowInterceptTouchEvent (disallowIntercept);

		/// <summary>Builds rows from the adapter (adapter views), before children are laid out.</summary>
		internal virtual void LayoutChildren () { }

		internal override View Find (int id)
		{
			if (Id == id)
				return this;
			foreach (var c in Children)
				if (c.Find (id) is View v)
					return v;
			return null;
		}

		internal override void DispatchAttached (bool value)
		{
			base.DispatchAttached (value);
			foreach (var c in Children.ToList ())
				c.DispatchAttached (value);
		}

		/// <summary>Passes the touch to the child on the way to its target, then handles it here.</summary>
		public override bool DispatchTouchEvent (MotionEvent e)
		{
			var child = Children.FirstOrDefault (c => e.Target != null && Contains (c, e.Target));
			if (child != null && child.DispatchTouchEvent (e))
				return true;
			return base.DispatchTouchEvent (e);
		}

		static bool Contains (View ancestor, View v)
		{
			for (; v != null; v = v.parent)
				if (v == ancestor)
					return true;
			return false;
		}

		public class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1;
			public const int WrapContent = -2;
			public LayoutParams (int width, int height) { Width = width; Height = height; }
			public int Width { get; set; }
			public int Height { get; set; }
		}

		public class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams (int width, int height) : base (width, height) { }
			public MarginLayoutParams (LayoutParams source) : base (source.Width, source.Height)
			{
				if (source is MarginLayoutParams m) {
					LeftMargin = m.LeftMargin; TopMargin = m.TopMargin; RightMargin = m.RightMargin; BottomMargin = m.BottomMargin;
				}
			}
			public int LeftMargin { get; set; }
			public int TopMargin { get; set; }
			public int RightMargin { get; set; }
			public int BottomMargin { get; set; }
		}
	}

	public sealed class MotionEvent : Java.Lang.Object
	{
		MotionEvent () { }
		float [] xy;
		public MotionEventActions Action { get; private set; }
		public float RawX => xy [0];
		public float RawY => xy [1];
		public int PointerCount => xy.Length / 2;
		/// <summary>
		/// This gives the raw coordinate of the first pointer, the same as RawX. On Android, GetX
		/// is relative to the view that receives the event.
		/// </summary>
		public float GetX () => RawX;
		public float GetY () => RawY;
		public float GetX (int pointerIndex) => xy [2 * pointerIndex];
		/// <summary>The view the touch is aimed at (the stand-in has no hit testing).</summary>
		internal View Target;

		/// <summary>
		/// The down time, event time and meta state are dropped here; Android keeps them in the
		/// event.
		/// </summary>
		public static MotionEvent Obtain (long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) => Obtain (action, x, y);

		/// <summary>One event of the fingers at x0, y0, x1, y1, …</summary>
		internal static MotionEvent Obtain (MotionEventActions action, params float [] xy) => new MotionEvent { Action = action, xy = xy };
	}

	public sealed class ViewTreeObserver : Java.Lang.Object
	{
		readonly List<IOnGlobalLayoutListener> listeners = new List<IOnGlobalLayoutListener> ();
		public event EventHandler GlobalLayout;
		public void AddOnGlobalLayoutListener (IOnGlobalLayoutListener l) => listeners.Add (l);
		public void RemoveOnGlobalLayoutListener (IOnGlobalLayoutListener l) => listeners.Remove (l);

		internal void DispatchGlobalLayout ()
		{
			foreach (var l in listeners.ToList ())
				l.OnGlobalLayout ();
			GlobalLayout?.Invoke (this, EventArgs.Empty);
		}

		public interface IOnGlobalLayoutListener : IJavaObject
		{
			void OnGlobalLayout ();
		}
	}

	public class LayoutInflater : Java.Lang.Object
	{
		readonly Context context;
		LayoutInflater (Context context) { this.context = context; }
		public static LayoutInflater From (Context context) => new LayoutInflater (context);
		public View Inflate (int resource, ViewGroup root) => Inflate (resource, root, root != null);
		public View Inflate (int resource, ViewGroup root, bool attachToRoot) => Inflater.Inflate (context, resource, root, attachToRoot);
	}

	public class InflateException : Exception
	{
		public InflateException (string message) : base (message) { }
	}

	public class ViewConfiguration : Java.Lang.Object
	{
		public static ViewConfiguration Get (Context context) => new ViewConfiguration ();
		public int ScaledTouchSlop => (int) (8 * Phone.Density);
		public static int LongPressTimeout => 500;
		public static int DoubleTapTimeout => 300;
	}

	/// <summary>An activity's or dialog's window: its flags, attributes and root view.</summary>
	public class Window : Java.Lang.Object
	{
		internal Window (Context context) { DecorView = new Widget.FrameLayout (context); }
		public View DecorView { get; }
		public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams ();
		public WindowManagerFlags Flags { get; private set; }
		public GravityFlags Gravity { get; private set; }
		public Drawable BackgroundDrawable { get; private set; }
		public void SetFlags (WindowManagerFlags flags, WindowManagerFlags mask) => Flags = (Flags & ~mask) | (flags & mask);
		public void SetGravity (GravityFlags gravity) => Gravity = gravity;
		public void SetBackgroundDrawable (Drawable drawable) => BackgroundDrawable = drawable;
	}

	public class WindowManagerLayoutParams : ViewGroup.LayoutParams
	{
		public WindowManagerLayoutParams () : base (MatchParent, MatchParent) { }
		public float HorizontalMargin { get; set; }
	}

	public interface IWindowManager : IJavaObject
	{
		Display DefaultDisplay { get; }
	}

	class WindowManager : Java.Lang.Object, IWindowManager
	{
		public Display DefaultDisplay { get; } = new Display ();
	}

	public class Display : Java.Lang.Object
	{
		public void GetMetrics (DisplayMetrics outMetrics)
		{
			outMetrics.Density = Phone.Density;
			outMetrics.WidthPixels = Phone.Width;
			outMetrics.HeightPixels = Phone.Height;
		}
	}

	public class GestureDetector : Java.Lang.Object
	{
		public interface IOnGestureListener : IJavaObject
		{
			bool OnDown (MotionEvent e);
			void OnLongPress (MotionEvent e);
			bool OnScroll (MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
			void OnShowPress (MotionEvent e);
			bool OnSingleTapUp (MotionEvent e);
		}
	}

	public class ContextThemeWrapper : ContextWrapper
	{
		public ContextThemeWrapper () : base (null) { }
		protected ContextThemeWrapper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Java.Lang
{
	public class IllegalStateException : RuntimeException
	{
		public IllegalStateException (string message) : base (message) { }
	}
}
