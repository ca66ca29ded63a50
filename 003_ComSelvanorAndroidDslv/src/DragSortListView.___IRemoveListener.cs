/*
 * Binds the Java RemoveListener interface of DragSortListView, whose remove method takes one int.
 * IRemoveListener is the managed contract, and IRemoveListenerInvoker wraps Java implementers
 * without a managed peer. RemoveEventArgs and IRemoveListenerImplementor back the Remove event:
 * the implementor is the Java-side listener, and each remove call raises its Handler once with the
 * stored sender and the int.
 */
using System;
using Android.Runtime;

namespace Com.Selvanor.Android.Dslv
{
	public partial class DragSortListView
	{

		// Metadata.xml XPath interface reference: path="/api/package[@name='']/class[@name='DragSortListView']/interface[@name='DragSortListView.RemoveListener']"
		[Register ("com/selvanor/android/dslv/DragSortListView$RemoveListener", "", "Com.Selvanor.Android.Dslv.DragSortListView/IRemoveListenerInvoker")]
		public partial interface IRemoveListener : IJavaObject {

			
			/// <summary>
			/// Java remove calls to a managed implementer are wired through GetRemove_IHandler of
			/// IRemoveListenerInvoker.
			/// </summary>
			[Register ("remove", "(I)V", "GetRemove_IHandler:Com.Selvanor.Android.Dslv.DragSortListView/IRemoveListenerInvoker, DragSortListViewLib")]
			void Remove (int p0);

		}

		[global::Android.Runtime.Register ("com/selvanor/android/dslv/DragSortListView$RemoveListener", DoNotGenerateAcw=true)]
		internal class IRemoveListenerInvoker : global::Java.Lang.Object, IRemoveListener
		{

			/// <summary>
			/// Interface class for Validate's instance check.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/selvanor/android/dslv/DragSortListView$RemoveListener");

			/// <summary>
			/// The wrapped object's own class, kept globally until Dispose.
			/// </summary>
			IntPtr class_ref;

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IRemoveListenerInvoker); }
			}

			public static IRemoveListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IRemoveListener> (handle, transfer);
			}

			/// <summary>
			/// An object that is not a RemoveListener throws InvalidCastException before the
			/// invoker stores it.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.selvanor.android.dslv.DragSortListView.RemoveListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}
			
			/// <summary>
			/// Validation precedes the base constructor. Then the object's class is promoted to a
			/// global reference.
			/// </summary>
			public IRemoveListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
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
			/// Java's remove on a managed implementer arrives here, and the int passes to Remove
			/// unchanged.
			/// </summary>
			static void n_Remove_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.IRemoveListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Remove (p0);
			}
#pragma warning restore 0169

			IntPtr id_remove_I;
			public unsafe void Remove (int p0)
			{
				if (id_remove_I == IntPtr.Zero)
					id_remove_I = JNIEnv.GetMethodID (class_ref, "remove", "(I)V");
				// A single int slot, matching "(I)V".
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (Handle, id_remove_I, __args);
			}

		}

		/// <summary>
		/// Holds the one int from a remove call, exposed as P0.
		/// </summary>
		public class RemoveEventArgs : global::System.EventArgs {

			public RemoveEventArgs (int p0)
			{
				this.p0 = p0;
			}

			int p0;
			public int P0 {
				get { return p0; }
			}
		}

		[global::Android.Runtime.Register ("mono/com/selvanor/android/dslv/DragSortListView_RemoveListenerImplementor")]
		internal sealed class IRemoveListenerImplementor : global::Java.Lang.Object, IRemoveListener {

			object sender;

			/// <summary>
			/// Allocates and constructs the Java peer with "()V". The sender is the view passed by
			/// __CreateIRemoveListenerImplementor.
			/// </summary>
			public IRemoveListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/selvanor/android/dslv/DragSortListView_RemoveListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

#pragma warning disable 0649
			public EventHandler<DragSortListView.RemoveEventArgs> Handler;
#pragma warning restore 0649

			public void Remove (int p0)
			{
				// The same delegate is checked and called, even if handlers change concurrently.
				var __h = Handler;
				if (__h != null)
					__h (sender, new DragSortListView.RemoveEventArgs (p0));
			}

			/// <summary>
			/// Signals that the last handler is gone, so the Remove event clears the view's remove
			/// listener.
			/// </summary>
			internal static bool __IsEmpty (IRemoveListenerImplementor value)
			{
				return value.Handler == null;
			}
		}
	}
}
