/*
 * Binds the Java DragSortListener interface, which combines DragListener, DropListener and
 * RemoveListener. The managed interface declares nothing of its own and inherits Drag, Drop and
 * Remove from the three. IDragSortListenerInvoker wraps a Java object of that type and implements
 * all three calls itself through the object's own class. Its n_ callbacks cast the peer to the
 * single interface whose member they call.
 */
using System;
using Android.Runtime;

namespace Com.Selvanor.Android.Dslv
{
	public partial class DragSortListView
	{

		// Metadata.xml XPath interface reference: path="/api/package[@name='']/class[@name='DragSortListView']/interface[@name='DragSortListView.DragSortListener']"
		[Register ("com/selvanor/android/dslv/DragSortListView$DragSortListener", "", "Com.Selvanor.Android.Dslv.DragSortListView/IDragSortListenerInvoker")]
		public partial interface IDragSortListener : Com.Selvanor.Android.Dslv.DragSortListView.IDragListener, Com.Selvanor.Android.Dslv.DragSortListView.IDropListener, Com.Selvanor.Android.Dslv.DragSortListView.IRemoveListener, global::Android.Runtime.IJavaObject {

		}

		/// <summary>
		/// Registered under the DragSortListener class name, and marked so that no Java wrapper
		/// class is built for this invoker.
		/// </summary>
		[global::Android.Runtime.Register ("com/selvanor/android/dslv/DragSortListView$DragSortListener", DoNotGenerateAcw=true)]
		internal class IDragSortListenerInvoker : global::Java.Lang.Object, IDragSortListener
		{

			/// <summary>
			/// Used by Validate alone, so any object implementing the combined interface is
			/// accepted.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/selvanor/android/dslv/DragSortListView$DragSortListener");

			/// <summary>
			/// The wrapped object's class, kept as a global reference, so one invoker's method IDs
			/// fit that object.
			/// </summary>
			IntPtr class_ref;

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IDragSortListenerInvoker); }
			}

			public static IDragSortListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IDragSortListener> (handle, transfer);
			}

			/// <summary>
			/// Throws when the handle's object does not implement DragSortListener, before the base
			/// constructor stores it.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.selvanor.android.dslv.DragSortListView.DragSortListener"));
				return handle;
			}

			/// <summary>
			/// Frees the global class reference, then lets the base class release the object
			/// handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}
			
			/// <summary>
			/// Turns the local class reference from GetObjectClass into a global one for this
			/// invoker's lifetime, then deletes the local one.
			/// </summary>
			public IDragSortListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_drag_II;
#pragma warning disable 0169
			static Delegate GetDrag_IIHandler ()
			{
				if (cb_drag_II == null)
					cb_drag_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int>) n_Drag_II);
				return cb_drag_II;
			}

			/// <summary>
			/// The peer is fetched as IDragSortListener and cast to IDragListener. The cast picks
			/// which inherited interface's Drag is called.
			/// </summary>
			static void n_Drag_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
			{
				((Com.Selvanor.Android.Dslv.DragSortListView.IDragListener) global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.IDragSortListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)).Drag (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Kept per instance and looked up on the wrapped object's class.
			/// </summary>
			IntPtr id_drag_II;
			public unsafe void Drag (int p0, int p1)
			{
				if (id_drag_II == IntPtr.Zero)
					id_drag_II = JNIEnv.GetMethodID (class_ref, "drag", "(II)V");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (Handle, id_drag_II, __args);
			}

			static Delegate cb_drop_II;
#pragma warning disable 0169
			static Delegate GetDrop_IIHandler ()
			{
				if (cb_drop_II == null)
					cb_drop_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int>) n_Drop_II);
				return cb_drop_II;
			}

			/// <summary>
			/// The cast to IDropListener selects the Drop from that interface. The two ints pass
			/// through in order.
			/// </summary>
			static void n_Drop_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
			{
				((Com.Selvanor.Android.Dslv.DragSortListView.IDropListener) global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.IDragSortListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)).Drop (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// The ID for "(II)V" drop, found on the wrapped object's class the first time Drop
			/// runs.
			/// </summary>
			IntPtr id_drop_II;
			public unsafe void Drop (int p0, int p1)
			{
				if (id_drop_II == IntPtr.Zero)
					id_drop_II = JNIEnv.GetMethodID (class_ref, "drop", "(II)V");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (Handle, id_drop_II, __args);
			}

			static Delegate cb_remove_I;
#pragma warning disable 0169
			static Delegate GetRemove_IHandler ()
			{
				if (cb_remove_I == null)
					cb_remove_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_Remove_I);
				return cb_remove_I;
			}

			/// <summary>
			/// Casts to IRemoveListener so the Remove of that interface receives the int.
			/// </summary>
			static void n_Remove_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				((Com.Selvanor.Android.Dslv.DragSortListView.IRemoveListener) global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.IDragSortListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)).Remove (p0);
			}
#pragma warning restore 0169

			IntPtr id_remove_I;
			/// <summary>
			/// One int in, no result. Java's virtual dispatch picks remove on the wrapped object.
			/// </summary>
			public unsafe void Remove (int p0)
			{
				if (id_remove_I == IntPtr.Zero)
					id_remove_I = JNIEnv.GetMethodID (class_ref, "remove", "(I)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (Handle, id_remove_I, __args);
			}

		}
	}
}
