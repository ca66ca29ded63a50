/*
 * Binds the Java DragListener callback interface of DragSortListView to managed code in three
 * ways. IDragListener lets managed classes implement drag(int, int). IDragListenerInvoker wraps a
 * Java object that implements it but has no managed peer. IDragListenerImplementor is the Java
 * peer that the Drag event installs. The implementor turns each drag call into a DragEventArgs
 * raised on its Handler. The sender is the object that created it, which in DragSortListView is
 * the view itself.
 */
using System;
using Android.Runtime;

namespace Com.Selvanor.Android.Dslv
{
	public partial class DragSortListView
	{

		// Metadata.xml XPath interface reference: path="/api/package[@name='']/class[@name='DragSortListView']/interface[@name='DragSortListView.DragListener']"
		[Register ("com/selvanor/android/dslv/DragSortListView$DragListener", "", "Com.Selvanor.Android.Dslv.DragSortListView/IDragListenerInvoker")]
		public partial interface IDragListener : IJavaObject {

			
			/// <summary>
			/// The third argument names GetDrag_IIHandler in IDragListenerInvoker within the
			/// DragSortListViewLib assembly. Drag calls from Java to a managed implementer go
			/// through that invoker's n_Drag_II.
			/// </summary>
			[Register ("drag", "(II)V", "GetDrag_IIHandler:Com.Selvanor.Android.Dslv.DragSortListView/IDragListenerInvoker, DragSortListViewLib")]
			void Drag (int p0, int p1);

		}

		[global::Android.Runtime.Register ("com/selvanor/android/dslv/DragSortListView$DragListener", DoNotGenerateAcw=true)]
		internal class IDragListenerInvoker : global::Java.Lang.Object, IDragListener
		{

			/// <summary>
			/// Looked up when the type is first used. Validate checks incoming handles against it.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/selvanor/android/dslv/DragSortListView$DragListener");

			/// <summary>
			/// A global reference to the concrete class of the wrapped object, not the interface.
			/// Method IDs below are looked up on it.
			/// </summary>
			IntPtr class_ref;

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IDragListenerInvoker); }
			}

			/// <summary>
			/// Leaves the choice to GetObject, which reuses a registered managed peer for the
			/// handle or wraps it.
			/// </summary>
			public static IDragListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IDragListener> (handle, transfer);
			}

			/// <summary>
			/// Runs as the argument to the base constructor, so a handle that is not a DragListener
			/// is rejected before the wrapper takes it.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.selvanor.android.dslv.DragSortListView.DragListener"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference and zeroes it, so a second Dispose does not
			/// delete it again.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}
			
			public IDragListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass gives a local reference. It is promoted to a global one that
				// lives as long as this invoker, and the local one is released at once.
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

			static void n_Drag_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
			{
				global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.IDragListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Drag (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per instance and not static, because it comes from this object's own class and not
			/// from a shared class handle.
			/// </summary>
			IntPtr id_drag_II;
			public unsafe void Drag (int p0, int p1)
			{
				if (id_drag_II == IntPtr.Zero)
					id_drag_II = JNIEnv.GetMethodID (class_ref, "drag", "(II)V");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// Invoker calls are always virtual. Java's own dispatch picks drag on the wrapped
				// object.
				JNIEnv.CallVoidMethod (Handle, id_drag_II, __args);
			}

		}

		/// <summary>
		/// Carries the two ints of one drag call to event handlers, in the order Java passed them.
		/// </summary>
		public class DragEventArgs : global::System.EventArgs {

			public DragEventArgs (int p0, int p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			int p0;
			public int P0 {
				get { return p0; }
			}

			int p1;
			public int P1 {
				get { return p1; }
			}
		}

		[global::Android.Runtime.Register ("mono/com/selvanor/android/dslv/DragSortListView_DragListenerImplementor")]
		internal sealed class IDragListenerImplementor : global::Java.Lang.Object, IDragListener {

			/// <summary>
			/// The sender given to each handler. __CreateIDragListenerImplementor passes the
			/// DragSortListView.
			/// </summary>
			object sender;

			/// <summary>
			/// The base constructor allocates the Java peer by class name with a "()V" constructor.
			/// FinishCreateInstance then runs it once the handle is bound.
			/// </summary>
			public IDragListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/selvanor/android/dslv/DragSortListView_DragListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

#pragma warning disable 0649
			/// <summary>
			/// A multicast delegate. The Drag event adds and removes the user's handlers on it.
			/// </summary>
			public EventHandler<DragSortListView.DragEventArgs> Handler;
#pragma warning restore 0649

			public void Drag (int p0, int p1)
			{
				// The copy makes the null check and the call use the same delegate, even if a
				// handler is removed in between.
				var __h = Handler;
				if (__h != null)
					__h (sender, new DragSortListView.DragEventArgs (p0, p1));
			}

			/// <summary>
			/// Becomes true once the last handler is removed and the delegate returns to null. The
			/// event's remove path then clears the listener.
			/// </summary>
			internal static bool __IsEmpty (IDragListenerImplementor value)
			{
				return value.Handler == null;
			}
		}
	}
}
