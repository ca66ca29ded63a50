/*
 * Wraps the Java DragSortTracker inner class of DragSortListView. StartTracking, AppendState,
 * Flush and StopTracking are each a no-argument void call to the Java method of the same name.
 * Each has a method ID kept after the first use. An exact DragSortTracker uses virtual dispatch,
 * and a managed subclass uses non-virtual dispatch. Any order these calls need is set by the Java
 * class; the wrappers add no checks of their own. The constructor takes only the enclosing view.
 */
using System;
using Android.Runtime;

namespace Com.Selvanor.Android.Dslv
{
	public partial class DragSortListView
	{

		// Metadata.xml XPath class reference: path="/api/package[@name='']/class[@name='DragSortListView.DragSortTracker']"
		[global::Android.Runtime.Register("com/selvanor/android/dslv/DragSortListView$DragSortTracker", DoNotGenerateAcw = true)]
		public partial class DragSortTracker : global::Java.Lang.Object
		{
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					// The first read looks DragSortTracker up by name and stores the handle in
					// java_class_handle. Later reads return it directly.
					return JNIEnv.FindClass ("com/selvanor/android/dslv/DragSortListView$DragSortTracker", ref java_class_handle);
				}
			}

			/// <summary>
			/// Used only on the non-virtual path, where a managed subclass needs DragSortTracker's
			/// Java methods and not its own overrides.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (DragSortTracker); }
			}

			/// <summary>
			/// Wraps an existing Java DragSortTracker. This path creates no new Java object.
			/// </summary>
			protected DragSortTracker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor_Lcom_selvanor_android_dslv_DragSortListView_;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='']/class[@name='DragSortListView.DragSortTracker']/constructor[@name='DragSortListView.DragSortTracker' and count(parameter)=1 and parameter[1][@type='com.selvanor.android.dslv.DragSortListView']]"
			[Register (".ctor", "(Lcom/selvanor/android/dslv/DragSortListView;)V", "")]
			public unsafe DragSortTracker (Com.Selvanor.Android.Dslv.DragSortListView __self) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Returns early when a Java peer already exists, so construction never makes two
				// Java objects for one managed object.
				if (Handle != IntPtr.Zero)
					return;

				// The one argument, the enclosing view, is packed before the branch because both
				// creation paths pass the same block.
				var __p = stackalloc JValue [1];
				__p [0] = new JValue (__self);
				// For a subclass, the signature is built from the declaring type. For
				// DragSortListView it reads "(Lcom/selvanor/android/dslv/DragSortListView;)V".
				if (GetType () != typeof (DragSortTracker)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "(L" + JNIEnv.GetJniName (GetType ().DeclaringType) + ";)V", __p), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(L" + JNIEnv.GetJniName (GetType ().DeclaringType) + ";)V", __p);
					return;
				}

				if (id_ctor_Lcom_selvanor_android_dslv_DragSortListView_ == IntPtr.Zero)
					id_ctor_Lcom_selvanor_android_dslv_DragSortListView_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/selvanor/android/dslv/DragSortListView;)V");
				// The constructor ID is stored on first use. The local reference from allocation
				// becomes this wrapper's handle before the constructor runs.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_selvanor_android_dslv_DragSortListView_, __p), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_selvanor_android_dslv_DragSortListView_, __p);
			}

			/// <summary>
			/// One delegate for appendState, built on the first request and reused for every
			/// instance.
			/// </summary>
			static Delegate cb_appendState;
#pragma warning disable 0169
			static Delegate GetAppendStateHandler ()
			{
				if (cb_appendState == null)
					cb_appendState = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_AppendState);
				return cb_appendState;
			}

			/// <summary>
			/// Java's appendState() on an object with a managed peer arrives here and calls
			/// AppendState, which may be a managed override.
			/// </summary>
			static void n_AppendState (IntPtr jnienv, IntPtr native__this)
			{
				Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.DragSortTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).AppendState ();
			}
#pragma warning restore 0169

			static IntPtr id_appendState;
			// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='DragSortListView.DragSortTracker']/method[@name='appendState' and count(parameter)=0]"
			[Register ("appendState", "()V", "GetAppendStateHandler")]
			public virtual unsafe void AppendState ()
			{
				if (id_appendState == IntPtr.Zero)
					id_appendState = JNIEnv.GetMethodID (class_ref, "appendState", "()V");
				// Exact DragSortTracker objects let Java pick appendState virtually. Managed
				// subclasses go non-virtually to the Java implementation, so base.AppendState()
				// does not loop back into the override.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_appendState);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "appendState", "()V"));
			}

			static Delegate cb_flush;
#pragma warning disable 0169
			static Delegate GetFlushHandler ()
			{
				if (cb_flush == null)
					cb_flush = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Flush);
				return cb_flush;
			}

			/// <summary>
			/// Forwards Java's flush() to the managed Flush on the peer of native__this.
			/// </summary>
			static void n_Flush (IntPtr jnienv, IntPtr native__this)
			{
				Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.DragSortTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Flush ();
			}
#pragma warning restore 0169

			static IntPtr id_flush;
			// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='DragSortListView.DragSortTracker']/method[@name='flush' and count(parameter)=0]"
			[Register ("flush", "()V", "GetFlushHandler")]
			public virtual unsafe void Flush ()
			{
				// The ID for "()V" flush is looked up once on DragSortTracker's class.
				if (id_flush == IntPtr.Zero)
					id_flush = JNIEnv.GetMethodID (class_ref, "flush", "()V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_flush);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "flush", "()V"));
			}

			static Delegate cb_startTracking;
#pragma warning disable 0169
			static Delegate GetStartTrackingHandler ()
			{
				if (cb_startTracking == null)
					cb_startTracking = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartTracking);
				return cb_startTracking;
			}

			/// <summary>
			/// Routes Java's startTracking() to StartTracking, which may be overridden in managed
			/// code.
			/// </summary>
			static void n_StartTracking (IntPtr jnienv, IntPtr native__this)
			{
				Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.DragSortTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).StartTracking ();
			}
#pragma warning restore 0169

			static IntPtr id_startTracking;
			// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='DragSortListView.DragSortTracker']/method[@name='startTracking' and count(parameter)=0]"
			[Register ("startTracking", "()V", "GetStartTrackingHandler")]
			public virtual unsafe void StartTracking ()
			{
				if (id_startTracking == IntPtr.Zero)
					id_startTracking = JNIEnv.GetMethodID (class_ref, "startTracking", "()V");
				// The same split as the other members: virtual for the exact type, non-virtual
				// with a fresh method lookup for subclasses.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_startTracking);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startTracking", "()V"));
			}

			static Delegate cb_stopTracking;
#pragma warning disable 0169
			static Delegate GetStopTrackingHandler ()
			{
				if (cb_stopTracking == null)
					cb_stopTracking = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StopTracking);
				return cb_stopTracking;
			}

			/// <summary>
			/// Routes Java's stopTracking() to StopTracking on the managed peer.
			/// </summary>
			static void n_StopTracking (IntPtr jnienv, IntPtr native__this)
			{
				Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.DragSortTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).StopTracking ();
			}
#pragma warning restore 0169

			static IntPtr id_stopTracking;
			// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='DragSortListView.DragSortTracker']/method[@name='stopTracking' and count(parameter)=0]"
			[Register ("stopTracking", "()V", "GetStopTrackingHandler")]
			public virtual unsafe void StopTracking ()
			{
				if (id_stopTracking == IntPtr.Zero)
					id_stopTracking = JNIEnv.GetMethodID (class_ref, "stopTracking", "()V");
				// With no arguments, no JValue block is needed, and the call goes straight to the
				// Java stopTracking.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_stopTracking);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "stopTracking", "()V"));
			}

		}

	}
}
