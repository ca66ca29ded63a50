/*
 * Wraps the Java DragSortListView, a ListView subclass, and holds the partial class that the other
 * inner types extend. Its properties and methods forward to Java through cached JNI method IDs. An
 * exact DragSortListView uses virtual dispatch. A managed subclass goes non-virtually to the Java
 * implementation, so a base call from an override does not come back into itself. Listener setters
 * accept the managed interfaces, and the Drag, Drop and Remove events build on three of them. The
 * DRAG_ constants 1, 2, 4 and 8 are single bits: DragPosX | DragNegY is 9, and 9 & DragNegY is 8.
 */
using System;
using Android.Runtime;
using Android.Util;

namespace Com.Selvanor.Android.Dslv
{
	// Metadata.xml XPath class reference: path="/api/package[@name='']/class[@name='DragSortListView']"
	[global::Android.Runtime.Register("com/selvanor/android/dslv/DragSortListView", DoNotGenerateAcw = true)]
	public partial class DragSortListView : global::Android.Widget.ListView
	{

		// Metadata.xml XPath field reference: path="/api/package[@name='']/class[@name='DragSortListView']/field[@name='DRAG_NEG_X']"
		[Register("DRAG_NEG_X")]
		public const int DragNegX = (int)2;

		// Metadata.xml XPath field reference: path="/api/package[@name='']/class[@name='DragSortListView']/field[@name='DRAG_NEG_Y']"
		[Register("DRAG_NEG_Y")]
		public const int DragNegY = (int)8;

		// Metadata.xml XPath field reference: path="/api/package[@name='']/class[@name='DragSortListView']/field[@name='DRAG_POS_X']"
		[Register("DRAG_POS_X")]
		public const int DragPosX = (int)1;

		// Metadata.xml XPath field reference: path="/api/package[@name='']/class[@name='DragSortListView']/field[@name='DRAG_POS_Y']"
		[Register("DRAG_POS_Y")]
		public const int DragPosY = (int)4;
		/// <summary>
		/// The view's own class handle. The new modifier keeps it apart from ListView's field of
		/// the same name.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// The first read finds the class by name and stores it. Later reads return the
				// stored handle.
				return JNIEnv.FindClass ("com/selvanor/android/dslv/DragSortListView", ref java_class_handle);
			}
		}

		/// <summary>
		/// A managed subclass's non-virtual calls go to DragSortListView's Java methods through
		/// this class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Any managed subclass differs from this type, which is what routes its calls down the
		/// non-virtual branch.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (DragSortListView); }
		}

		/// <summary>
		/// Used when the runtime wraps a DragSortListView that Java already created, such as one
		/// built elsewhere and passed in.
		/// </summary>
		protected DragSortListView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='']/class[@name='DragSortListView']/constructor[@name='DragSortListView' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe DragSortListView (global::Android.Content.Context p0, global::Android.Util.IAttributeSet p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation if a Java peer is already attached to this object.
			if (Handle != IntPtr.Zero)
				return;

			// The Context and attribute set fill two object slots in the order of the Java
			// constructor.
			var __p = stackalloc JValue [2];
			__p [0] = new JValue (p0);
			__p [1] = new JValue (p1);
			// This class is not inner to another, so a subclass uses the same fixed
			// "(Landroid/content/Context;Landroid/util/AttributeSet;)V" signature with no
			// declaring-type lookup.
			if (GetType () != typeof (DragSortListView)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Landroid/util/AttributeSet;)V", __p), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Landroid/util/AttributeSet;)V", __p);
				return;
			}

			if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;)V");
			// Allocation, handle binding and then the Java constructor, so the managed peer exists
			// before the constructor body runs.
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, __p), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, __p);
		}

		/// <summary>
		/// One delegate for isDragEnabled, shared by every DragSortListView instance.
		/// </summary>
		static Delegate cb_isDragEnabled;
#pragma warning disable 0169
		static Delegate GetIsDragEnabledHandler ()
		{
			if (cb_isDragEnabled == null)
				cb_isDragEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsDragEnabled);
			return cb_isDragEnabled;
		}

		static bool n_IsDragEnabled (IntPtr jnienv, IntPtr native__this)
		{
			// Reads the DragEnabled getter, so a managed override of the getter answers Java's
			// isDragEnabled.
			return global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DragEnabled;
		}
#pragma warning restore 0169

		static Delegate cb_setDragEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetDragEnabled_ZHandler ()
		{
			if (cb_setDragEnabled_Z == null)
				cb_setDragEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetDragEnabled_Z);
			return cb_setDragEnabled_Z;
		}

		static void n_SetDragEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			// Java's setDragEnabled reaches the managed setter, including any override, with the
			// bool unchanged.
			global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DragEnabled = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Separate IDs, because the getter and setter are two distinct Java methods.
		/// </summary>
		static IntPtr id_isDragEnabled;
		static IntPtr id_setDragEnabled_Z;
		/// <summary>
		/// Each accessor carries its own Register attribute and method ID, so Java can reach an
		/// overridden getter and an overridden setter independently.
		/// </summary>
		public virtual unsafe bool DragEnabled {
			[Register ("isDragEnabled", "()Z", "GetIsDragEnabledHandler")]
			get {
				if (id_isDragEnabled == IntPtr.Zero)
					id_isDragEnabled = JNIEnv.GetMethodID (class_ref, "isDragEnabled", "()Z");
				// Virtual for an exact DragSortListView. Non-virtual to the Java isDragEnabled for
				// a managed subclass.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isDragEnabled);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isDragEnabled", "()Z"));
			}
			[Register ("setDragEnabled", "(Z)V", "GetSetDragEnabled_ZHandler")]
			set {
				if (id_setDragEnabled_Z == IntPtr.Zero)
					id_setDragEnabled_Z = JNIEnv.GetMethodID (class_ref, "setDragEnabled", "(Z)V");
				// The new value is packed as a JNI boolean for "(Z)V".
				var __p = stackalloc JValue [1];
				__p [0] = new JValue (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setDragEnabled_Z, __p);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDragEnabled", "(Z)V"), __p);
			}
		}

		static Delegate cb_getFloatAlpha;
#pragma warning disable 0169
		static Delegate GetGetFloatAlphaHandler ()
		{
			if (cb_getFloatAlpha == null)
				cb_getFloatAlpha = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetFloatAlpha);
			return cb_getFloatAlpha;
		}

		static float n_GetFloatAlpha (IntPtr jnienv, IntPtr native__this)
		{
			// Returns the FloatAlpha getter's value to Java, so a managed override controls what
			// getFloatAlpha reports.
			return global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).FloatAlpha;
		}
#pragma warning restore 0169

		static Delegate cb_setFloatAlpha_F;
#pragma warning disable 0169
		static Delegate GetSetFloatAlpha_FHandler ()
		{
			if (cb_setFloatAlpha_F == null)
				cb_setFloatAlpha_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetFloatAlpha_F);
			return cb_setFloatAlpha_F;
		}

		static void n_SetFloatAlpha_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			// Java's setFloatAlpha float arrives unchanged in the managed setter.
			global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).FloatAlpha = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getFloatAlpha;
		static IntPtr id_setFloatAlpha_F;
		/// <summary>
		/// A float property over the Java getFloatAlpha and setFloatAlpha. No range is enforced on
		/// this side.
		/// </summary>
		public virtual unsafe float FloatAlpha {
			[Register ("getFloatAlpha", "()F", "GetGetFloatAlphaHandler")]
			get {
				if (id_getFloatAlpha == IntPtr.Zero)
					id_getFloatAlpha = JNIEnv.GetMethodID (class_ref, "getFloatAlpha", "()F");
				// The getter keeps the usual split, with a fresh method lookup on the non-virtual
				// branch.
				if (GetType () == ThresholdType)
					return JNIEnv.CallFloatMethod (Handle, id_getFloatAlpha);
				else
					return JNIEnv.CallNonvirtualFloatMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFloatAlpha", "()F"));
			}
			[Register ("setFloatAlpha", "(F)V", "GetSetFloatAlpha_FHandler")]
			set {
				if (id_setFloatAlpha_F == IntPtr.Zero)
					id_setFloatAlpha_F = JNIEnv.GetMethodID (class_ref, "setFloatAlpha", "(F)V");
				// One float slot for "(F)V". The value is passed as given.
				var __p = stackalloc JValue [1];
				__p [0] = new JValue (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setFloatAlpha_F, __p);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFloatAlpha", "(F)V"), __p);
			}
		}

		static Delegate cb_getInputAdapter;
#pragma warning disable 0169
		static Delegate GetGetInputAdapterHandler ()
		{
			if (cb_getInputAdapter == null)
				cb_getInputAdapter = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetInputAdapter);
			return cb_getInputAdapter;
		}

		static IntPtr n_GetInputAdapter (IntPtr jnienv, IntPtr native__this)
		{
			// The managed InputAdapter becomes a new local handle for the Java caller.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).InputAdapter);
		}
#pragma warning restore 0169

		/// <summary>
		/// Only a getter exists, because the Java side is bound only through getInputAdapter.
		/// </summary>
		static IntPtr id_getInputAdapter;
		public virtual unsafe global::Android.Widget.IListAdapter InputAdapter {
			[Register ("getInputAdapter", "()Landroid/widget/ListAdapter;", "GetGetInputAdapterHandler")]
			get {
				if (id_getInputAdapter == IntPtr.Zero)
					id_getInputAdapter = JNIEnv.GetMethodID (class_ref, "getInputAdapter", "()Landroid/widget/ListAdapter;");
				// The returned local reference is transferred to the IListAdapter wrapper.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.Widget.IListAdapter> (JNIEnv.CallObjectMethod (Handle, id_getInputAdapter), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.Widget.IListAdapter> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getInputAdapter", "()Landroid/widget/ListAdapter;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_cancelDrag;
#pragma warning disable 0169
		static Delegate GetCancelDragHandler ()
		{
			if (cb_cancelDrag == null)
				cb_cancelDrag = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_CancelDrag);
			return cb_cancelDrag;
		}

		static void n_CancelDrag (IntPtr jnienv, IntPtr native__this)
		{
			// Java's cancelDrag on a view with a managed peer reaches CancelDrag, which may be
			// overridden.
			global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).CancelDrag ();
		}
#pragma warning restore 0169

		static IntPtr id_cancelDrag;
		[Register ("cancelDrag", "()V", "GetCancelDragHandler")]
		public virtual unsafe void CancelDrag ()
		{
			if (id_cancelDrag == IntPtr.Zero)
				id_cancelDrag = JNIEnv.GetMethodID (class_ref, "cancelDrag", "()V");
			// No arguments, so only the choice of virtual or non-virtual call differs.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_cancelDrag);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "cancelDrag", "()V"));
		}

		static Delegate cb_listViewIntercepted;
#pragma warning disable 0169
		static Delegate GetListViewInterceptedHandler ()
		{
			if (cb_listViewIntercepted == null)
				cb_listViewIntercepted = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_ListViewIntercepted);
			return cb_listViewIntercepted;
		}

		static bool n_ListViewIntercepted (IntPtr jnienv, IntPtr native__this)
		{
			// The bool from ListViewIntercepted is returned to Java as is.
			return global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ListViewIntercepted ();
		}
#pragma warning restore 0169

		static IntPtr id_listViewIntercepted;
		[Register ("listViewIntercepted", "()Z", "GetListViewInterceptedHandler")]
		public virtual unsafe bool ListViewIntercepted ()
		{
			if (id_listViewIntercepted == IntPtr.Zero)
				id_listViewIntercepted = JNIEnv.GetMethodID (class_ref, "listViewIntercepted", "()Z");
			// A managed override that calls base gets here and goes non-virtually to Java's
			// listViewIntercepted.
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod (Handle, id_listViewIntercepted);
			else
				return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "listViewIntercepted", "()Z"));
		}

		static Delegate cb_moveCheckState_II;
#pragma warning disable 0169
		static Delegate GetMoveCheckState_IIHandler ()
		{
			if (cb_moveCheckState_II == null)
				cb_moveCheckState_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int>) n_MoveCheckState_II);
			return cb_moveCheckState_II;
		}

		static void n_MoveCheckState_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			// Both ints from Java's moveCheckState pass to MoveCheckState in the same order.
			global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).MoveCheckState (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_moveCheckState_II;
		[Register ("moveCheckState", "(II)V", "GetMoveCheckState_IIHandler")]
		public virtual unsafe void MoveCheckState (int p0, int p1)
		{
			if (id_moveCheckState_II == IntPtr.Zero)
				id_moveCheckState_II = JNIEnv.GetMethodID (class_ref, "moveCheckState", "(II)V");
			// Two int slots for "(II)V". Swapping them would swap the Java arguments.
			var __p = stackalloc JValue [2];
			__p [0] = new JValue (p0);
			__p [1] = new JValue (p1);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_moveCheckState_II, __p);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "moveCheckState", "(II)V"), __p);
		}

		static Delegate cb_moveItem_II;
#pragma warning disable 0169
		static Delegate GetMoveItem_IIHandler ()
		{
			if (cb_moveItem_II == null)
				cb_moveItem_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int>) n_MoveItem_II);
			return cb_moveItem_II;
		}

		static void n_MoveItem_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			// Java's moveItem with two ints reaches MoveItem, which may be overridden.
			global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).MoveItem (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_moveItem_II;
		[Register ("moveItem", "(II)V", "GetMoveItem_IIHandler")]
		public virtual unsafe void MoveItem (int p0, int p1)
		{
			if (id_moveItem_II == IntPtr.Zero)
				id_moveItem_II = JNIEnv.GetMethodID (class_ref, "moveItem", "(II)V");
			// p0 goes in slot 0 and p1 in slot 1, as the Java method declares them.
			var __p = stackalloc JValue [2];
			__p [0] = new JValue (p0);
			__p [1] = new JValue (p1);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_moveItem_II, __p);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "moveItem", "(II)V"), __p);
		}

		static Delegate cb_onDragTouchEvent_Landroid_view_MotionEvent_;
#pragma warning disable 0169
		static Delegate GetOnDragTouchEvent_Landroid_view_MotionEvent_Handler ()
		{
			if (cb_onDragTouchEvent_Landroid_view_MotionEvent_ == null)
				cb_onDragTouchEvent_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_OnDragTouchEvent_Landroid_view_MotionEvent_);
			return cb_onDragTouchEvent_Landroid_view_MotionEvent_;
		}

		/// <summary>
		/// Wraps the motion event without taking ownership, since Java still owns that reference,
		/// then returns OnDragTouchEvent's bool to Java.
		/// </summary>
		static bool n_OnDragTouchEvent_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Selvanor.Android.Dslv.DragSortListView __this = global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.MotionEvent p0 = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.OnDragTouchEvent (p0);
		}
#pragma warning restore 0169

		static IntPtr id_onDragTouchEvent_Landroid_view_MotionEvent_;
		/// <summary>
		/// Protected and virtual, so a managed subclass can override it and Java's onDragTouchEvent
		/// calls will reach that override.
		/// </summary>
		[Register ("onDragTouchEvent", "(Landroid/view/MotionEvent;)Z", "GetOnDragTouchEvent_Landroid_view_MotionEvent_Handler")]
		protected virtual unsafe bool OnDragTouchEvent (global::Android.Views.MotionEvent p0)
		{
			if (id_onDragTouchEvent_Landroid_view_MotionEvent_ == IntPtr.Zero)
				id_onDragTouchEvent_Landroid_view_MotionEvent_ = JNIEnv.GetMethodID (class_ref, "onDragTouchEvent", "(Landroid/view/MotionEvent;)Z");
			var __p = stackalloc JValue [1];
			__p [0] = new JValue (p0);
			// Either branch stores the Java bool result, which the method then returns.
			bool __ret;
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod (Handle, id_onDragTouchEvent_Landroid_view_MotionEvent_, __p);
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onDragTouchEvent", "(Landroid/view/MotionEvent;)Z"), __p);
			return __ret;
		}

		static Delegate cb_removeCheckState_I;
#pragma warning disable 0169
		static Delegate GetRemoveCheckState_IHandler ()
		{
			if (cb_removeCheckState_I == null)
				cb_removeCheckState_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_RemoveCheckState_I);
			return cb_removeCheckState_I;
		}

		static void n_RemoveCheckState_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			// Java's removeCheckState with one int reaches RemoveCheckState.
			global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).RemoveCheckState (p0);
		}
#pragma warning restore 0169

		static IntPtr id_removeCheckState_I;
		[Register ("removeCheckState", "(I)V", "GetRemoveCheckState_IHandler")]
		public virtual unsafe void RemoveCheckState (int p0)
		{
			if (id_removeCheckState_I == IntPtr.Zero)
				id_removeCheckState_I = JNIEnv.GetMethodID (class_ref, "removeCheckState", "(I)V");
			// A single int slot for "(I)V".
			var __p = stackalloc JValue [1];
			__p [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_removeCheckState_I, __p);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeCheckState", "(I)V"), __p);
		}

		static Delegate cb_removeItem_I;
#pragma warning disable 0169
		static Delegate GetRemoveItem_IHandler ()
		{
			if (cb_removeItem_I == null)
				cb_removeItem_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_RemoveItem_I);
			return cb_removeItem_I;
		}

		static void n_RemoveItem_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			// Routes the one-int removeItem overload to RemoveItem(int).
			global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).RemoveItem (p0);
		}
#pragma warning restore 0169

		static IntPtr id_removeItem_I;
		/// <summary>
		/// Java overloads removeItem by signature, "(I)V" here and "(IF)V" below, so each overload
		/// keeps its own ID and handler.
		/// </summary>
		[Register ("removeItem", "(I)V", "GetRemoveItem_IHandler")]
		public virtual unsafe void RemoveItem (int p0)
		{
			if (id_removeItem_I == IntPtr.Zero)
				id_removeItem_I = JNIEnv.GetMethodID (class_ref, "removeItem", "(I)V");
			var __p = stackalloc JValue [1];
			__p [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_removeItem_I, __p);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeItem", "(I)V"), __p);
		}

		static Delegate cb_removeItem_IF;
#pragma warning disable 0169
		static Delegate GetRemoveItem_IFHandler ()
		{
			if (cb_removeItem_IF == null)
				cb_removeItem_IF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, float>) n_RemoveItem_IF);
			return cb_removeItem_IF;
		}

		static void n_RemoveItem_IF (IntPtr jnienv, IntPtr native__this, int p0, float p1)
		{
			// Routes the int-and-float removeItem overload to RemoveItem(int, float).
			global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).RemoveItem (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_removeItem_IF;
		[Register ("removeItem", "(IF)V", "GetRemoveItem_IFHandler")]
		public virtual unsafe void RemoveItem (int p0, float p1)
		{
			if (id_removeItem_IF == IntPtr.Zero)
				id_removeItem_IF = JNIEnv.GetMethodID (class_ref, "removeItem", "(IF)V");
			// The int goes first and the float second, matching "(IF)V". Passing a float argument
			// from C# selects this overload.
			var __p = stackalloc JValue [2];
			__p [0] = new JValue (p0);
			__p [1] = new JValue (p1);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_removeItem_IF, __p);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeItem", "(IF)V"), __p);
		}

		static Delegate cb_setDragListener_Lcom_selvanor_android_dslv_DragSortListView_DragListener_;
#pragma warning disable 0169
		static Delegate GetSetDragListener_Lcom_selvanor_android_dslv_DragSortListView_DragListener_Handler ()
		{
			if (cb_setDragListener_Lcom_selvanor_android_dslv_DragSortListView_DragListener_ == null)
				cb_setDragListener_Lcom_selvanor_android_dslv_DragSortListView_DragListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDragListener_Lcom_selvanor_android_dslv_DragSortListView_DragListener_);
			return cb_setDragListener_Lcom_selvanor_android_dslv_DragSortListView_DragListener_;
		}

		static void n_SetDragListener_Lcom_selvanor_android_dslv_DragSortListView_DragListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Builds wrappers for the view and the listener without taking ownership. A Java
			// listener with no managed peer comes back wrapped in IDragListenerInvoker.
			Com.Selvanor.Android.Dslv.DragSortListView __this = global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Selvanor.Android.Dslv.DragSortListView.IDragListener p0 = global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.IDragListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetDragListener (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setDragListener_Lcom_selvanor_android_dslv_DragSortListView_DragListener_;
		/// <summary>
		/// The Drag event installs its implementor through this method, and its remove path calls
		/// it with null once the last handler is gone.
		/// </summary>
		[Register ("setDragListener", "(Lcom/selvanor/android/dslv/DragSortListView$DragListener;)V", "GetSetDragListener_Lcom_selvanor_android_dslv_DragSortListView_DragListener_Handler")]
		public virtual unsafe void SetDragListener (Com.Selvanor.Android.Dslv.DragSortListView.IDragListener p0)
		{
			if (id_setDragListener_Lcom_selvanor_android_dslv_DragSortListView_DragListener_ == IntPtr.Zero)
				id_setDragListener_Lcom_selvanor_android_dslv_DragSortListView_DragListener_ = JNIEnv.GetMethodID (class_ref, "setDragListener", "(Lcom/selvanor/android/dslv/DragSortListView$DragListener;)V");
			var __p = stackalloc JValue [1];
			// The listener's Java handle fills the one object slot.
			__p [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setDragListener_Lcom_selvanor_android_dslv_DragSortListView_DragListener_, __p);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDragListener", "(Lcom/selvanor/android/dslv/DragSortListView$DragListener;)V"), __p);
		}

		static Delegate cb_setDragScrollProfile_Lcom_selvanor_android_dslv_DragSortListView_DragScrollProfile_;
#pragma warning disable 0169
		static Delegate GetSetDragScrollProfile_Lcom_selvanor_android_dslv_DragSortListView_DragScrollProfile_Handler ()
		{
			if (cb_setDragScrollProfile_Lcom_selvanor_android_dslv_DragSortListView_DragScrollProfile_ == null)
				cb_setDragScrollProfile_Lcom_selvanor_android_dslv_DragSortListView_DragScrollProfile_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDragScrollProfile_Lcom_selvanor_android_dslv_DragSortListView_DragScrollProfile_);
			return cb_setDragScrollProfile_Lcom_selvanor_android_dslv_DragSortListView_DragScrollProfile_;
		}

		static void n_SetDragScrollProfile_Lcom_selvanor_android_dslv_DragSortListView_DragScrollProfile_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Selvanor.Android.Dslv.DragSortListView __this = global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A Java scroll profile without a managed peer comes back wrapped in
			// IDragScrollProfileInvoker.
			Com.Selvanor.Android.Dslv.DragSortListView.IDragScrollProfile p0 = global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.IDragScrollProfile> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetDragScrollProfile (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setDragScrollProfile_Lcom_selvanor_android_dslv_DragSortListView_DragScrollProfile_;
		/// <summary>
		/// Accepts any IDragScrollProfile, managed or wrapped, and passes its handle to Java.
		/// </summary>
		[Register ("setDragScrollProfile", "(Lcom/selvanor/android/dslv/DragSortListView$DragScrollProfile;)V", "GetSetDragScrollProfile_Lcom_selvanor_android_dslv_DragSortListView_DragScrollProfile_Handler")]
		public virtual unsafe void SetDragScrollProfile (Com.Selvanor.Android.Dslv.DragSortListView.IDragScrollProfile p0)
		{
			if (id_setDragScrollProfile_Lcom_selvanor_android_dslv_DragSortListView_DragScrollProfile_ == IntPtr.Zero)
				id_setDragScrollProfile_Lcom_selvanor_android_dslv_DragSortListView_DragScrollProfile_ = JNIEnv.GetMethodID (class_ref, "setDragScrollProfile", "(Lcom/selvanor/android/dslv/DragSortListView$DragScrollProfile;)V");
			var __p = stackalloc JValue [1];
			__p [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setDragScrollProfile_Lcom_selvanor_android_dslv_DragSortListView_DragScrollProfile_, __p);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDragScrollProfile", "(Lcom/selvanor/android/dslv/DragSortListView$DragScrollProfile;)V"), __p);
		}

		static Delegate cb_setDragScrollStart_F;
#pragma warning disable 0169
		static Delegate GetSetDragScrollStart_FHandler ()
		{
			if (cb_setDragScrollStart_F == null)
				cb_setDragScrollStart_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetDragScrollStart_F);
			return cb_setDragScrollStart_F;
		}

		static void n_SetDragScrollStart_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			// Java's setDragScrollStart float reaches SetDragScrollStart unchanged.
			global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetDragScrollStart (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setDragScrollStart_F;
		/// <summary>
		/// One float, "(F)V". SetDragScrollStarts below is the separate Java method that takes two.
		/// </summary>
		[Register ("setDragScrollStart", "(F)V", "GetSetDragScrollStart_FHandler")]
		public virtual unsafe void SetDragScrollStart (float p0)
		{
			if (id_setDragScrollStart_F == IntPtr.Zero)
				id_setDragScrollStart_F = JNIEnv.GetMethodID (class_ref, "setDragScrollStart", "(F)V");
			var __p = stackalloc JValue [1];
			__p [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setDragScrollStart_F, __p);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDragScrollStart", "(F)V"), __p);
		}

		static Delegate cb_setDragScrollStarts_FF;
#pragma warning disable 0169
		static Delegate GetSetDragScrollStarts_FFHandler ()
		{
			if (cb_setDragScrollStarts_FF == null)
				cb_setDragScrollStarts_FF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float>) n_SetDragScrollStarts_FF);
			return cb_setDragScrollStarts_FF;
		}

		static void n_SetDragScrollStarts_FF (IntPtr jnienv, IntPtr native__this, float p0, float p1)
		{
			// Both floats from setDragScrollStarts pass to SetDragScrollStarts in order.
			global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetDragScrollStarts (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_setDragScrollStarts_FF;
		/// <summary>
		/// Two float slots for "(FF)V", p0 first.
		/// </summary>
		[Register ("setDragScrollStarts", "(FF)V", "GetSetDragScrollStarts_FFHandler")]
		public virtual unsafe void SetDragScrollStarts (float p0, float p1)
		{
			if (id_setDragScrollStarts_FF == IntPtr.Zero)
				id_setDragScrollStarts_FF = JNIEnv.GetMethodID (class_ref, "setDragScrollStarts", "(FF)V");
			var __p = stackalloc JValue [2];
			__p [0] = new JValue (p0);
			__p [1] = new JValue (p1);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setDragScrollStarts_FF, __p);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDragScrollStarts", "(FF)V"), __p);
		}

		static Delegate cb_setDragSortListener_Lcom_selvanor_android_dslv_DragSortListView_DragSortListener_;
#pragma warning disable 0169
		static Delegate GetSetDragSortListener_Lcom_selvanor_android_dslv_DragSortListView_DragSortListener_Handler ()
		{
			if (cb_setDragSortListener_Lcom_selvanor_android_dslv_DragSortListView_DragSortListener_ == null)
				cb_setDragSortListener_Lcom_selvanor_android_dslv_DragSortListView_DragSortListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDragSortListener_Lcom_selvanor_android_dslv_DragSortListView_DragSortListener_);
			return cb_setDragSortListener_Lcom_selvanor_android_dslv_DragSortListView_DragSortListener_;
		}

		static void n_SetDragSortListener_Lcom_selvanor_android_dslv_DragSortListView_DragSortListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Selvanor.Android.Dslv.DragSortListView __this = global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A combined Java listener without a managed peer comes back as
			// IDragSortListenerInvoker, which answers drag, drop and remove.
			Com.Selvanor.Android.Dslv.DragSortListView.IDragSortListener p0 = global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.IDragSortListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetDragSortListener (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setDragSortListener_Lcom_selvanor_android_dslv_DragSortListView_DragSortListener_;
		/// <summary>
		/// Takes one object that implements all three listener interfaces.
		/// </summary>
		[Register ("setDragSortListener", "(Lcom/selvanor/android/dslv/DragSortListView$DragSortListener;)V", "GetSetDragSortListener_Lcom_selvanor_android_dslv_DragSortListView_DragSortListener_Handler")]
		public virtual unsafe void SetDragSortListener (Com.Selvanor.Android.Dslv.DragSortListView.IDragSortListener p0)
		{
			if (id_setDragSortListener_Lcom_selvanor_android_dslv_DragSortListView_DragSortListener_ == IntPtr.Zero)
				id_setDragSortListener_Lcom_selvanor_android_dslv_DragSortListView_DragSortListener_ = JNIEnv.GetMethodID (class_ref, "setDragSortListener", "(Lcom/selvanor/android/dslv/DragSortListView$DragSortListener;)V");
			var __p = stackalloc JValue [1];
			__p [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setDragSortListener_Lcom_selvanor_android_dslv_DragSortListView_DragSortListener_, __p);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDragSortListener", "(Lcom/selvanor/android/dslv/DragSortListView$DragSortListener;)V"), __p);
		}

		static Delegate cb_setDropListener_Lcom_selvanor_android_dslv_DragSortListView_DropListener_;
#pragma warning disable 0169
		static Delegate GetSetDropListener_Lcom_selvanor_android_dslv_DragSortListView_DropListener_Handler ()
		{
			if (cb_setDropListener_Lcom_selvanor_android_dslv_DragSortListView_DropListener_ == null)
				cb_setDropListener_Lcom_selvanor_android_dslv_DragSortListView_DropListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDropListener_Lcom_selvanor_android_dslv_DragSortListView_DropListener_);
			return cb_setDropListener_Lcom_selvanor_android_dslv_DragSortListView_DropListener_;
		}

		static void n_SetDropListener_Lcom_selvanor_android_dslv_DragSortListView_DropListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Selvanor.Android.Dslv.DragSortListView __this = global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming drop listener without taking its reference.
			Com.Selvanor.Android.Dslv.DragSortListView.IDropListener p0 = global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.IDropListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetDropListener (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setDropListener_Lcom_selvanor_android_dslv_DragSortListView_DropListener_;
		/// <summary>
		/// The Drop event installs its implementor through this method and passes null when its
		/// last handler goes.
		/// </summary>
		[Register ("setDropListener", "(Lcom/selvanor/android/dslv/DragSortListView$DropListener;)V", "GetSetDropListener_Lcom_selvanor_android_dslv_DragSortListView_DropListener_Handler")]
		public virtual unsafe void SetDropListener (Com.Selvanor.Android.Dslv.DragSortListView.IDropListener p0)
		{
			if (id_setDropListener_Lcom_selvanor_android_dslv_DragSortListView_DropListener_ == IntPtr.Zero)
				id_setDropListener_Lcom_selvanor_android_dslv_DragSortListView_DropListener_ = JNIEnv.GetMethodID (class_ref, "setDropListener", "(Lcom/selvanor/android/dslv/DragSortListView$DropListener;)V");
			var __p = stackalloc JValue [1];
			__p [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setDropListener_Lcom_selvanor_android_dslv_DragSortListView_DropListener_, __p);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDropListener", "(Lcom/selvanor/android/dslv/DragSortListView$DropListener;)V"), __p);
		}

		static Delegate cb_setFloatViewManager_Lcom_selvanor_android_dslv_DragSortListView_FloatViewManager_;
#pragma warning disable 0169
		static Delegate GetSetFloatViewManager_Lcom_selvanor_android_dslv_DragSortListView_FloatViewManager_Handler ()
		{
			if (cb_setFloatViewManager_Lcom_selvanor_android_dslv_DragSortListView_FloatViewManager_ == null)
				cb_setFloatViewManager_Lcom_selvanor_android_dslv_DragSortListView_FloatViewManager_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetFloatViewManager_Lcom_selvanor_android_dslv_DragSortListView_FloatViewManager_);
			return cb_setFloatViewManager_Lcom_selvanor_android_dslv_DragSortListView_FloatViewManager_;
		}

		static void n_SetFloatViewManager_Lcom_selvanor_android_dslv_DragSortListView_FloatViewManager_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Selvanor.Android.Dslv.DragSortListView __this = global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the manager. A Java implementer without a managed peer comes back as
			// IFloatViewManagerInvoker.
			Com.Selvanor.Android.Dslv.DragSortListView.IFloatViewManager p0 = global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.IFloatViewManager> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetFloatViewManager (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setFloatViewManager_Lcom_selvanor_android_dslv_DragSortListView_FloatViewManager_;
		/// <summary>
		/// The manager's handle is passed to Java, which then calls the three FloatViewManager
		/// methods on it.
		/// </summary>
		[Register ("setFloatViewManager", "(Lcom/selvanor/android/dslv/DragSortListView$FloatViewManager;)V", "GetSetFloatViewManager_Lcom_selvanor_android_dslv_DragSortListView_FloatViewManager_Handler")]
		public virtual unsafe void SetFloatViewManager (Com.Selvanor.Android.Dslv.DragSortListView.IFloatViewManager p0)
		{
			if (id_setFloatViewManager_Lcom_selvanor_android_dslv_DragSortListView_FloatViewManager_ == IntPtr.Zero)
				id_setFloatViewManager_Lcom_selvanor_android_dslv_DragSortListView_FloatViewManager_ = JNIEnv.GetMethodID (class_ref, "setFloatViewManager", "(Lcom/selvanor/android/dslv/DragSortListView$FloatViewManager;)V");
			var __p = stackalloc JValue [1];
			__p [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setFloatViewManager_Lcom_selvanor_android_dslv_DragSortListView_FloatViewManager_, __p);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFloatViewManager", "(Lcom/selvanor/android/dslv/DragSortListView$FloatViewManager;)V"), __p);
		}

		static Delegate cb_setMaxScrollSpeed_F;
#pragma warning disable 0169
		static Delegate GetSetMaxScrollSpeed_FHandler ()
		{
			if (cb_setMaxScrollSpeed_F == null)
				cb_setMaxScrollSpeed_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetMaxScrollSpeed_F);
			return cb_setMaxScrollSpeed_F;
		}

		static void n_SetMaxScrollSpeed_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			// Java's setMaxScrollSpeed float reaches SetMaxScrollSpeed unchanged.
			global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetMaxScrollSpeed (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setMaxScrollSpeed_F;
		/// <summary>
		/// One float, "(F)V". No bounds are checked on this side.
		/// </summary>
		[Register ("setMaxScrollSpeed", "(F)V", "GetSetMaxScrollSpeed_FHandler")]
		public virtual unsafe void SetMaxScrollSpeed (float p0)
		{
			if (id_setMaxScrollSpeed_F == IntPtr.Zero)
				id_setMaxScrollSpeed_F = JNIEnv.GetMethodID (class_ref, "setMaxScrollSpeed", "(F)V");
			var __p = stackalloc JValue [1];
			__p [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setMaxScrollSpeed_F, __p);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMaxScrollSpeed", "(F)V"), __p);
		}

		static Delegate cb_setRemoveListener_Lcom_selvanor_android_dslv_DragSortListView_RemoveListener_;
#pragma warning disable 0169
		static Delegate GetSetRemoveListener_Lcom_selvanor_android_dslv_DragSortListView_RemoveListener_Handler ()
		{
			if (cb_setRemoveListener_Lcom_selvanor_android_dslv_DragSortListView_RemoveListener_ == null)
				cb_setRemoveListener_Lcom_selvanor_android_dslv_DragSortListView_RemoveListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRemoveListener_Lcom_selvanor_android_dslv_DragSortListView_RemoveListener_);
			return cb_setRemoveListener_Lcom_selvanor_android_dslv_DragSortListView_RemoveListener_;
		}

		static void n_SetRemoveListener_Lcom_selvanor_android_dslv_DragSortListView_RemoveListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Selvanor.Android.Dslv.DragSortListView __this = global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the remove listener without taking ownership of its reference.
			Com.Selvanor.Android.Dslv.DragSortListView.IRemoveListener p0 = global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.IRemoveListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetRemoveListener (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setRemoveListener_Lcom_selvanor_android_dslv_DragSortListView_RemoveListener_;
		/// <summary>
		/// The Remove event installs its implementor here and clears it with null when empty.
		/// </summary>
		[Register ("setRemoveListener", "(Lcom/selvanor/android/dslv/DragSortListView$RemoveListener;)V", "GetSetRemoveListener_Lcom_selvanor_android_dslv_DragSortListView_RemoveListener_Handler")]
		public virtual unsafe void SetRemoveListener (Com.Selvanor.Android.Dslv.DragSortListView.IRemoveListener p0)
		{
			if (id_setRemoveListener_Lcom_selvanor_android_dslv_DragSortListView_RemoveListener_ == IntPtr.Zero)
				id_setRemoveListener_Lcom_selvanor_android_dslv_DragSortListView_RemoveListener_ = JNIEnv.GetMethodID (class_ref, "setRemoveListener", "(Lcom/selvanor/android/dslv/DragSortListView$RemoveListener;)V");
			var __p = stackalloc JValue [1];
			__p [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setRemoveListener_Lcom_selvanor_android_dslv_DragSortListView_RemoveListener_, __p);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRemoveListener", "(Lcom/selvanor/android/dslv/DragSortListView$RemoveListener;)V"), __p);
		}

		static Delegate cb_startDrag_ILandroid_view_View_III;
#pragma warning disable 0169
		static Delegate GetStartDrag_ILandroid_view_View_IIIHandler ()
		{
			if (cb_startDrag_ILandroid_view_View_III == null)
				cb_startDrag_ILandroid_view_View_III = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, int, int, int, bool>) n_StartDrag_ILandroid_view_View_III);
			return cb_startDrag_ILandroid_view_View_III;
		}

		static bool n_StartDrag_ILandroid_view_View_III (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, int p2, int p3, int p4)
		{
			Com.Selvanor.Android.Dslv.DragSortListView __this = global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The View argument is wrapped with DoNotTransfer. The other four ints pass through.
			global::Android.Views.View p1 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p1, JniHandleOwnership.DoNotTransfer);
			return __this.StartDrag (p0, p1, p2, p3, p4);
		}
#pragma warning restore 0169

		static IntPtr id_startDrag_ILandroid_view_View_III;
		/// <summary>
		/// "(ILandroid/view/View;III)Z": an int, a View and three ints in, a boolean out. It is an
		/// overload of the four-int startDrag below.
		/// </summary>
		[Register ("startDrag", "(ILandroid/view/View;III)Z", "GetStartDrag_ILandroid_view_View_IIIHandler")]
		public virtual unsafe bool StartDrag (int p0, global::Android.Views.View p1, int p2, int p3, int p4)
		{
			if (id_startDrag_ILandroid_view_View_III == IntPtr.Zero)
				id_startDrag_ILandroid_view_View_III = JNIEnv.GetMethodID (class_ref, "startDrag", "(ILandroid/view/View;III)Z");
			// Five slots in Java parameter order, with the View in slot 1.
			var __p = stackalloc JValue [5];
			__p [0] = new JValue (p0);
			__p [1] = new JValue (p1);
			__p [2] = new JValue (p2);
			__p [3] = new JValue (p3);
			__p [4] = new JValue (p4);
			bool __ret;
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod (Handle, id_startDrag_ILandroid_view_View_III, __p);
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startDrag", "(ILandroid/view/View;III)Z"), __p);
			return __ret;
		}

		static Delegate cb_startDrag_IIII;
#pragma warning disable 0169
		static Delegate GetStartDrag_IIIIHandler ()
		{
			if (cb_startDrag_IIII == null)
				cb_startDrag_IIII = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, int, bool>) n_StartDrag_IIII);
			return cb_startDrag_IIII;
		}

		static bool n_StartDrag_IIII (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3)
		{
			// Java's four-int startDrag reaches StartDrag(int, int, int, int), and its bool is
			// returned.
			return global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).StartDrag (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		static IntPtr id_startDrag_IIII;
		/// <summary>
		/// "(IIII)Z" has four ints and no View, which is what separates it from the other startDrag
		/// overload.
		/// </summary>
		[Register ("startDrag", "(IIII)Z", "GetStartDrag_IIIIHandler")]
		public virtual unsafe bool StartDrag (int p0, int p1, int p2, int p3)
		{
			if (id_startDrag_IIII == IntPtr.Zero)
				id_startDrag_IIII = JNIEnv.GetMethodID (class_ref, "startDrag", "(IIII)Z");
			// Four int slots, p0 through p3 in order.
			var __p = stackalloc JValue [4];
			__p [0] = new JValue (p0);
			__p [1] = new JValue (p1);
			__p [2] = new JValue (p2);
			__p [3] = new JValue (p3);
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod (Handle, id_startDrag_IIII, __p);
			else
				return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startDrag", "(IIII)Z"), __p);
		}

		static Delegate cb_stopDrag_Z;
#pragma warning disable 0169
		static Delegate GetStopDrag_ZHandler ()
		{
			if (cb_stopDrag_Z == null)
				cb_stopDrag_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, bool>) n_StopDrag_Z);
			return cb_stopDrag_Z;
		}

		static bool n_StopDrag_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			// Routes Java's one-argument stopDrag to StopDrag(bool) and returns its result.
			return global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).StopDrag (p0);
		}
#pragma warning restore 0169

		static IntPtr id_stopDrag_Z;
		/// <summary>
		/// "(Z)Z": one boolean in, a boolean out.
		/// </summary>
		[Register ("stopDrag", "(Z)Z", "GetStopDrag_ZHandler")]
		public virtual unsafe bool StopDrag (bool p0)
		{
			if (id_stopDrag_Z == IntPtr.Zero)
				id_stopDrag_Z = JNIEnv.GetMethodID (class_ref, "stopDrag", "(Z)Z");
			var __p = stackalloc JValue [1];
			__p [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod (Handle, id_stopDrag_Z, __p);
			else
				return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "stopDrag", "(Z)Z"), __p);
		}

		static Delegate cb_stopDrag_ZF;
#pragma warning disable 0169
		static Delegate GetStopDrag_ZFHandler ()
		{
			if (cb_stopDrag_ZF == null)
				cb_stopDrag_ZF = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, float, bool>) n_StopDrag_ZF);
			return cb_stopDrag_ZF;
		}

		static bool n_StopDrag_ZF (IntPtr jnienv, IntPtr native__this, bool p0, float p1)
		{
			// Routes the boolean-and-float stopDrag overload to StopDrag(bool, float).
			return global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).StopDrag (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_stopDrag_ZF;
		/// <summary>
		/// Same name as the one above with signature "(ZF)Z". The extra float gives it its own ID.
		/// </summary>
		[Register ("stopDrag", "(ZF)Z", "GetStopDrag_ZFHandler")]
		public virtual unsafe bool StopDrag (bool p0, float p1)
		{
			if (id_stopDrag_ZF == IntPtr.Zero)
				id_stopDrag_ZF = JNIEnv.GetMethodID (class_ref, "stopDrag", "(ZF)Z");
			var __p = stackalloc JValue [2];
			__p [0] = new JValue (p0);
			__p [1] = new JValue (p1);
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod (Handle, id_stopDrag_ZF, __p);
			else
				return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "stopDrag", "(ZF)Z"), __p);
		}

		static Delegate cb_stopDragWithVelocity_ZF;
#pragma warning disable 0169
		static Delegate GetStopDragWithVelocity_ZFHandler ()
		{
			if (cb_stopDragWithVelocity_ZF == null)
				cb_stopDragWithVelocity_ZF = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, float, bool>) n_StopDragWithVelocity_ZF);
			return cb_stopDragWithVelocity_ZF;
		}

		static bool n_StopDragWithVelocity_ZF (IntPtr jnienv, IntPtr native__this, bool p0, float p1)
		{
			// Routes Java's stopDragWithVelocity to StopDragWithVelocity with the bool and float
			// unchanged.
			return global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).StopDragWithVelocity (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_stopDragWithVelocity_ZF;
		/// <summary>
		/// Shares the "(ZF)Z" signature with StopDrag(bool, float) but has a different Java name,
		/// so its ID is a separate lookup.
		/// </summary>
		[Register ("stopDragWithVelocity", "(ZF)Z", "GetStopDragWithVelocity_ZFHandler")]
		public virtual unsafe bool StopDragWithVelocity (bool p0, float p1)
		{
			if (id_stopDragWithVelocity_ZF == IntPtr.Zero)
				id_stopDragWithVelocity_ZF = JNIEnv.GetMethodID (class_ref, "stopDragWithVelocity", "(ZF)Z");
			var __p = stackalloc JValue [2];
			__p [0] = new JValue (p0);
			__p [1] = new JValue (p1);
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod (Handle, id_stopDragWithVelocity_ZF, __p);
			else
				return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "stopDragWithVelocity", "(ZF)Z"), __p);
		}

		/// <summary>
		/// Weakly holds the implementor that the Drag event installed, so this view does not keep
		/// it alive by itself. If it has been collected, the next add builds a new one.
		/// </summary>
		WeakReference weak_implementor_SetDragListener;

		public event EventHandler<Com.Selvanor.Android.Dslv.DragSortListView.DragEventArgs> Drag {
			add {
				// If no live implementor exists, EventHelper creates one, installs it with
				// SetDragListener and remembers it weakly. It then adds the handler to its
				// Handler.
				global::Java.Interop.EventHelper.AddEventHandler<Com.Selvanor.Android.Dslv.DragSortListView.IDragListener, Com.Selvanor.Android.Dslv.DragSortListView.IDragListenerImplementor>(
						ref weak_implementor_SetDragListener,
						__CreateIDragListenerImplementor,
						SetDragListener,
						__h => __h.Handler += value);
			}
			remove {
				// EventHelper removes the handler, and once __IsEmpty reports no handlers left, it
				// calls SetDragListener(null) to detach the implementor.
				global::Java.Interop.EventHelper.RemoveEventHandler<Com.Selvanor.Android.Dslv.DragSortListView.IDragListener, Com.Selvanor.Android.Dslv.DragSortListView.IDragListenerImplementor>(
						ref weak_implementor_SetDragListener,
						Com.Selvanor.Android.Dslv.DragSortListView.IDragListenerImplementor.__IsEmpty,
						__v => SetDragListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Passes this view as the sender that every Drag handler receives.
		/// </summary>
		Com.Selvanor.Android.Dslv.DragSortListView.IDragListenerImplementor __CreateIDragListenerImplementor ()
		{
			return new Com.Selvanor.Android.Dslv.DragSortListView.IDragListenerImplementor (this);
		}

		/// <summary>
		/// Weak link to the implementor that the Drop event installed through SetDropListener.
		/// </summary>
		WeakReference weak_implementor_SetDropListener;

		public event EventHandler<Com.Selvanor.Android.Dslv.DragSortListView.DropEventArgs> Drop {
			add {
				// The first add, or the first after collection, creates an implementor and
				// installs it. Later adds only grow its Handler.
				global::Java.Interop.EventHelper.AddEventHandler<Com.Selvanor.Android.Dslv.DragSortListView.IDropListener, Com.Selvanor.Android.Dslv.DragSortListView.IDropListenerImplementor>(
						ref weak_implementor_SetDropListener,
						__CreateIDropListenerImplementor,
						SetDropListener,
						__h => __h.Handler += value);
			}
			remove {
				// Removing the last Drop handler clears the Java drop listener through
				// SetDropListener(null).
				global::Java.Interop.EventHelper.RemoveEventHandler<Com.Selvanor.Android.Dslv.DragSortListView.IDropListener, Com.Selvanor.Android.Dslv.DragSortListView.IDropListenerImplementor>(
						ref weak_implementor_SetDropListener,
						Com.Selvanor.Android.Dslv.DragSortListView.IDropListenerImplementor.__IsEmpty,
						__v => SetDropListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// The view becomes the sender of each DropEventArgs.
		/// </summary>
		Com.Selvanor.Android.Dslv.DragSortListView.IDropListenerImplementor __CreateIDropListenerImplementor ()
		{
			return new Com.Selvanor.Android.Dslv.DragSortListView.IDropListenerImplementor (this);
		}

		/// <summary>
		/// Weak link to the implementor that the Remove event installed through SetRemoveListener.
		/// </summary>
		WeakReference weak_implementor_SetRemoveListener;

		public event EventHandler<Com.Selvanor.Android.Dslv.DragSortListView.RemoveEventArgs> Remove {
			add {
				// An implementor is created and installed only when none is alive. Otherwise the
				// handler is added to the existing one.
				global::Java.Interop.EventHelper.AddEventHandler<Com.Selvanor.Android.Dslv.DragSortListView.IRemoveListener, Com.Selvanor.Android.Dslv.DragSortListView.IRemoveListenerImplementor>(
						ref weak_implementor_SetRemoveListener,
						__CreateIRemoveListenerImplementor,
						SetRemoveListener,
						__h => __h.Handler += value);
			}
			remove {
				// Once __IsEmpty is true after a removal, the Java remove listener is cleared with
				// SetRemoveListener(null).
				global::Java.Interop.EventHelper.RemoveEventHandler<Com.Selvanor.Android.Dslv.DragSortListView.IRemoveListener, Com.Selvanor.Android.Dslv.DragSortListView.IRemoveListenerImplementor>(
						ref weak_implementor_SetRemoveListener,
						Com.Selvanor.Android.Dslv.DragSortListView.IRemoveListenerImplementor.__IsEmpty,
						__v => SetRemoveListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Supplies this view as the sender for every RemoveEventArgs.
		/// </summary>
		Com.Selvanor.Android.Dslv.DragSortListView.IRemoveListenerImplementor __CreateIRemoveListenerImplementor ()
		{
			return new Com.Selvanor.Android.Dslv.DragSortListView.IRemoveListenerImplementor (this);
		}

	}
}
