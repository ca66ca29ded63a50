/*
 * Binds the Java FloatViewManager interface of DragSortListView, with onCreateFloatView(int)
 * returning a View, onDestroyFloatView(View) and onDragFloatView(View, Point, Point).
 * IFloatViewManager is the managed contract, and IFloatViewManagerInvoker wraps Java implementers.
 * The invoker's n_ callbacks wrap each incoming View and Point handle without taking ownership,
 * and they return a created View to Java as a fresh local reference. The wrappers add no meaning
 * to the positions or points; they pass them through.
 */
using System;
using Android.Runtime;

namespace Com.Selvanor.Android.Dslv
{
	public partial class DragSortListView
	{
		// Metadata.xml XPath interface reference: path="/api/package[@name='']/class[@name='DragSortListView']/interface[@name='DragSortListView.FloatViewManager']"
		[Register ("com/selvanor/android/dslv/DragSortListView$FloatViewManager", "", "Com.Selvanor.Android.Dslv.DragSortListView/IFloatViewManagerInvoker")]
		public partial interface IFloatViewManager : IJavaObject {

			
			/// <summary>
			/// onCreateFloatView from Java on a managed implementer is routed through
			/// GetOnCreateFloatView_IHandler of the invoker.
			/// </summary>
			[Register ("onCreateFloatView", "(I)Landroid/view/View;", "GetOnCreateFloatView_IHandler:Com.Selvanor.Android.Dslv.DragSortListView/IFloatViewManagerInvoker, DragSortListViewLib")]
			global::Android.Views.View OnCreateFloatView (int p0);

			/// <summary>
			/// Routed through the View-taking handler. The View argument reaches managed code as a
			/// wrapper.
			/// </summary>
			[Register ("onDestroyFloatView", "(Landroid/view/View;)V", "GetOnDestroyFloatView_Landroid_view_View_Handler:Com.Selvanor.Android.Dslv.DragSortListView/IFloatViewManagerInvoker, DragSortListViewLib")]
			void OnDestroyFloatView (global::Android.Views.View p0);

			/// <summary>
			/// The signature takes a View and two android.graphics.Point objects, in that order.
			/// </summary>
			[Register ("onDragFloatView", "(Landroid/view/View;Landroid/graphics/Point;Landroid/graphics/Point;)V", "GetOnDragFloatView_Landroid_view_View_Landroid_graphics_Point_Landroid_graphics_Point_Handler:Com.Selvanor.Android.Dslv.DragSortListView/IFloatViewManagerInvoker, DragSortListViewLib")]
			void OnDragFloatView (global::Android.Views.View p0, global::Android.Graphics.Point p1, global::Android.Graphics.Point p2);

		}

		[global::Android.Runtime.Register ("com/selvanor/android/dslv/DragSortListView$FloatViewManager", DoNotGenerateAcw=true)]
		internal class IFloatViewManagerInvoker : global::Java.Lang.Object, IFloatViewManager
		{

			/// <summary>
			/// Interface class used only to validate incoming handles.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/selvanor/android/dslv/DragSortListView$FloatViewManager");

			IntPtr class_ref;

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IFloatViewManagerInvoker); }
			}

			/// <summary>
			/// Returns the managed peer if the handle has one, otherwise a wrapper around the Java
			/// object.
			/// </summary>
			public static IFloatViewManager GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IFloatViewManager> (handle, transfer);
			}

			/// <summary>
			/// Rejects handles whose objects do not implement FloatViewManager, before construction
			/// stores them.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.selvanor.android.dslv.DragSortListView.FloatViewManager"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference once and then disposes the base.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}
			
			/// <summary>
			/// Runs Validate, then holds the object's class globally for later method lookups.
			/// </summary>
			public IFloatViewManagerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_onCreateFloatView_I;
#pragma warning disable 0169
			static Delegate GetOnCreateFloatView_IHandler ()
			{
				if (cb_onCreateFloatView_I == null)
					cb_onCreateFloatView_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_OnCreateFloatView_I);
				return cb_onCreateFloatView_I;
			}

			static IntPtr n_OnCreateFloatView_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				// The View from OnCreateFloatView goes to Java as a new local reference that the
				// caller owns.
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.IFloatViewManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnCreateFloatView (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance ID taken from the wrapped object's class on first use.
			/// </summary>
			IntPtr id_onCreateFloatView_I;
			public unsafe global::Android.Views.View OnCreateFloatView (int p0)
			{
				if (id_onCreateFloatView_I == IntPtr.Zero)
					id_onCreateFloatView_I = JNIEnv.GetMethodID (class_ref, "onCreateFloatView", "(I)Landroid/view/View;");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Java's returned local reference is transferred to the View wrapper, so no
				// reference is leaked.
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (JNIEnv.CallObjectMethod (Handle, id_onCreateFloatView_I, __args), JniHandleOwnership.TransferLocalRef);
			}

			static Delegate cb_onDestroyFloatView_Landroid_view_View_;
#pragma warning disable 0169
			static Delegate GetOnDestroyFloatView_Landroid_view_View_Handler ()
			{
				if (cb_onDestroyFloatView_Landroid_view_View_ == null)
					cb_onDestroyFloatView_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnDestroyFloatView_Landroid_view_View_);
				return cb_onDestroyFloatView_Landroid_view_View_;
			}

			static void n_OnDestroyFloatView_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// The wrappers are built with DoNotTransfer because Java still owns both the
				// implementer and the view references.
				Com.Selvanor.Android.Dslv.DragSortListView.IFloatViewManager __this = global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.IFloatViewManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnDestroyFloatView (p0);
			}
#pragma warning restore 0169

			IntPtr id_onDestroyFloatView_Landroid_view_View_;
			/// <summary>
			/// One object slot carries the view to Java's onDestroyFloatView.
			/// </summary>
			public unsafe void OnDestroyFloatView (global::Android.Views.View p0)
			{
				if (id_onDestroyFloatView_Landroid_view_View_ == IntPtr.Zero)
					id_onDestroyFloatView_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "onDestroyFloatView", "(Landroid/view/View;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (Handle, id_onDestroyFloatView_Landroid_view_View_, __args);
			}

			static Delegate cb_onDragFloatView_Landroid_view_View_Landroid_graphics_Point_Landroid_graphics_Point_;
#pragma warning disable 0169
			static Delegate GetOnDragFloatView_Landroid_view_View_Landroid_graphics_Point_Landroid_graphics_Point_Handler ()
			{
				if (cb_onDragFloatView_Landroid_view_View_Landroid_graphics_Point_Landroid_graphics_Point_ == null)
					cb_onDragFloatView_Landroid_view_View_Landroid_graphics_Point_Landroid_graphics_Point_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnDragFloatView_Landroid_view_View_Landroid_graphics_Point_Landroid_graphics_Point_);
				return cb_onDragFloatView_Landroid_view_View_Landroid_graphics_Point_Landroid_graphics_Point_;
			}

			static void n_OnDragFloatView_Landroid_view_View_Landroid_graphics_Point_Landroid_graphics_Point_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
			{
				Com.Selvanor.Android.Dslv.DragSortListView.IFloatViewManager __this = global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.IFloatViewManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Both Points are wrapped without taking ownership. A managed implementer that
				// changes their fields changes the Java objects Java passed.
				global::Android.Graphics.Point p1 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Point> (native_p1, JniHandleOwnership.DoNotTransfer);
				global::Android.Graphics.Point p2 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Point> (native_p2, JniHandleOwnership.DoNotTransfer);
				__this.OnDragFloatView (p0, p1, p2);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per instance, and filled from the wrapped object's class the first time.
			/// </summary>
			IntPtr id_onDragFloatView_Landroid_view_View_Landroid_graphics_Point_Landroid_graphics_Point_;
			public unsafe void OnDragFloatView (global::Android.Views.View p0, global::Android.Graphics.Point p1, global::Android.Graphics.Point p2)
			{
				if (id_onDragFloatView_Landroid_view_View_Landroid_graphics_Point_Landroid_graphics_Point_ == IntPtr.Zero)
					id_onDragFloatView_Landroid_view_View_Landroid_graphics_Point_Landroid_graphics_Point_ = JNIEnv.GetMethodID (class_ref, "onDragFloatView", "(Landroid/view/View;Landroid/graphics/Point;Landroid/graphics/Point;)V");
				// Three object slots in the Java order: view, then the two points.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				JNIEnv.CallVoidMethod (Handle, id_onDragFloatView_Landroid_view_View_Landroid_graphics_Point_Landroid_graphics_Point_, __args);
			}

		}
	}
}
