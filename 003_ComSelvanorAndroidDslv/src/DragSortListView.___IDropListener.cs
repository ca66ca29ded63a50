/*
 * Binds the Java DropListener interface of DragSortListView, whose drop method takes two ints.
 * IDropListener is the managed contract. IDropListenerInvoker wraps Java implementers that have no
 * managed peer. DropEventArgs and IDropListenerImplementor back the Drop event: the implementor is
 * the Java-visible listener, and each drop call becomes one invocation of its Handler with the
 * view as sender.
 */
using System;
using Android.Runtime;

namespace Com.Selvanor.Android.Dslv
{
	public partial class DragSortListView
	{

		// Metadata.xml XPath interface reference: path="/api/package[@name='']/class[@name='DragSortListView']/interface[@name='DragSortListView.DropListener']"
		[Register ("com/selvanor/android/dslv/DragSortListView$DropListener", "", "Com.Selvanor.Android.Dslv.DragSortListView/IDropListenerInvoker")]
		public partial interface IDropListener : IJavaObject {

			
			/// <summary>
			/// Java drop calls to a managed implementer are wired through GetDrop_IIHandler of
			/// IDropListenerInvoker.
			/// </summary>
			[Register ("drop", "(II)V", "GetDrop_IIHandler:Com.Selvanor.Android.Dslv.DragSortListView/IDropListenerInvoker, DragSortListViewLib")]
			void Drop (int p0, int p1);

		}

		[global::Android.Runtime.Register ("com/selvanor/android/dslv/DragSortListView$DropListener", DoNotGenerateAcw=true)]
		internal class IDropListenerInvoker : global::Java.Lang.Object, IDropListener
		{

			/// <summary>
			/// Interface class for the instance check in Validate.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/selvanor/android/dslv/DragSortListView$DropListener");

			/// <summary>
			/// Global reference to the concrete class of the wrapped object, released in Dispose.
			/// </summary>
			IntPtr class_ref;

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IDropListenerInvoker); }
			}

			/// <summary>
			/// Hands back a registered managed peer for the handle if there is one, otherwise a
			/// wrapper.
			/// </summary>
			public static IDropListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IDropListener> (handle, transfer);
			}

			/// <summary>
			/// The error message names the object's real Java class so a wrong listener is easy to
			/// find.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.selvanor.android.dslv.DragSortListView.DropListener"));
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
			/// Validate runs before the base constructor takes the handle. The body then promotes
			/// the object's class to a global reference.
			/// </summary>
			public IDropListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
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
			/// Java's drop on a managed implementer reaches Drop here with both ints unchanged.
			/// </summary>
			static void n_Drop_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
			{
				global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.IDropListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Drop (p0, p1);
			}
#pragma warning restore 0169

			IntPtr id_drop_II;
			public unsafe void Drop (int p0, int p1)
			{
				if (id_drop_II == IntPtr.Zero)
					id_drop_II = JNIEnv.GetMethodID (class_ref, "drop", "(II)V");
				// Two int slots for "(II)V". No dispatch test is needed, because an invoker wraps
				// only Java objects.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (Handle, id_drop_II, __args);
			}

		}

		/// <summary>
		/// Holds one drop call's two ints, exposed read-only as P0 and P1.
		/// </summary>
		public class DropEventArgs : global::System.EventArgs {

			public DropEventArgs (int p0, int p1)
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

		[global::Android.Runtime.Register ("mono/com/selvanor/android/dslv/DragSortListView_DropListenerImplementor")]
		internal sealed class IDropListenerImplementor : global::Java.Lang.Object, IDropListener {

			object sender;

			/// <summary>
			/// The Java peer is allocated and constructed with "()V". sender, which the Drop event
			/// sets to the view, is stored after the handle is bound.
			/// </summary>
			public IDropListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/selvanor/android/dslv/DragSortListView_DropListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

#pragma warning disable 0649
			/// <summary>
			/// Filled by the Drop event's add accessor. It starts out null.
			/// </summary>
			public EventHandler<DragSortListView.DropEventArgs> Handler;
#pragma warning restore 0649

			public void Drop (int p0, int p1)
			{
				// The snapshot keeps the null check and the call on the same delegate.
				var __h = Handler;
				if (__h != null)
					__h (sender, new DragSortListView.DropEventArgs (p0, p1));
			}

			/// <summary>
			/// True when no handler is left. The Drop event then clears the view's drop listener.
			/// </summary>
			internal static bool __IsEmpty (IDropListenerImplementor value)
			{
				return value.Handler == null;
			}
		}
	}
}
