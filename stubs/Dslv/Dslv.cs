// Stand-in for DragSortListView (com.selvanor.android.dslv): the two library classes that 003's
// binding derives from but lacks, and the library's rule that an adapter which is also a drop
// listener becomes the list's drop listener when it is set. Nothing is drawn, so no float view.
using System;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Com.Selvanor.Android.Dslv
{
	public abstract class DragSortCursorAdapter : CursorAdapter
	{
		protected DragSortCursorAdapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public class SimpleFloatViewManager : Java.Lang.Object, DragSortListView.IFloatViewManager
	{
		protected SimpleFloatViewManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public virtual View OnCreateFloatView (int position) => null;
		public virtual void OnDragFloatView (View floatView, Point location, Point touch) { }
		public virtual void OnDestroyFloatView (View floatView) { }
	}

	public partial class DragSortListView
	{
		public override IListAdapter Adapter {
			get => base.Adapter;
			set {
				base.Adapter = value;
				if (value is IDropListener listener)
					SetDropListener (listener);
			}
		}
	}
}
